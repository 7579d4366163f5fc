// Stand-in for NGUI (the Unity widget kit): UIScrollView, UIDragScrollView and SpringPanel (content moved under its panel's clip area).
using System;
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
		Unrestricted,
		Custom,
	}

	public delegate void OnDragNotification();

	public Movement movement = Movement.Horizontal;
	public bool restrictWithinPanel = true;
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
	public UIProgressBar verticalScrollBar;
	[NonSerialized] public OnDragNotification onDragFinished;

	UIPanel panel
	{
		get
		{
			UIPanel[] panels = GetComponents<UIPanel>();
			return panels.Length > 0 ? panels[0] : null;
		}
	}

	// The widgets below the view, in the view's space.
	Bounds bounds
	{
		get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); }
	}

	bool MovesX { get { return movement != Movement.Vertical; } }
	bool MovesY { get { return movement != Movement.Horizontal; } }

	// Moves the content by this much; the clip area moves back by as much, so it stays where it was.
	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		UIPanel p = panel;
		if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - relative.x, p.clipOffset.y - relative.y);
		UpdateScrollbars();
	}

	public void MoveAbsolute(Vector3 absolute)
	{
		MoveRelative(transform.InverseTransformPoint(absolute) - transform.InverseTransformPoint(Vector3.zero));
	}

	// The view's place along the content on each axis: 0 = left / top edge, 1 = right / bottom edge.
	Vector2 GetDragAmount()
	{
		Bounds b = bounds;
		Vector4 clip = panel != null ? panel.finalClipRegion : Vector4.zero;
		float rx = b.size.x - clip.z;
		float ry = b.size.y - clip.w;
		float x = rx > 0f ? (clip.x - clip.z * 0.5f - b.min.x) / rx : 0f;
		float y = ry > 0f ? (b.max.y - clip.w * 0.5f - clip.y) / ry : 0f;
		return new Vector2(x, y);
	}

	void SetDragAmount(float x, float y)
	{
		UIPanel p = panel;
		if (p == null) return;
		Bounds b = bounds;
		if (b.size.x == 0f && b.size.y == 0f) return;
		Vector4 clip = p.finalClipRegion;
		float cx = Mathf.Lerp(b.min.x + clip.z * 0.5f, b.max.x - clip.z * 0.5f, x);
		float cy = Mathf.Lerp(b.max.y - clip.w * 0.5f, b.min.y + clip.w * 0.5f, y);
		Vector3 move = new Vector3(MovesX ? clip.x - cx : 0f, MovesY ? clip.y - cy : 0f, 0f);
		if (move.x != 0f || move.y != 0f) MoveRelative(move);
	}

	// Puts the content's pivot corner at the same corner of the view.
	public void ResetPosition()
	{
		Vector2 pv = NGUIMath.GetPivotOffset(contentPivot);
		SetDragAmount(pv.x, 1f - pv.y);
		UpdateScrollbars();
	}

	// Moves the content to where the scroll bars say.
	public void UpdatePosition()
	{
		Vector2 pv = NGUIMath.GetPivotOffset(contentPivot);
		float y = verticalScrollBar != null ? verticalScrollBar.value : 1f - pv.y;
		SetDragAmount(GetDragAmount().x, y);
		UpdateScrollbars();
	}

	public void OnScrollBar()
	{
		UpdatePosition();
	}

	// Sets the scroll bars from where the view is (value) and how much of the content it shows (bar size).
	public void UpdateScrollbars()
	{
		UIPanel p = panel;
		if (verticalScrollBar == null || p == null) return;
		float content = bounds.size.y;
		verticalScrollBar.value = GetDragAmount().y;
		UIScrollBar sb = verticalScrollBar as UIScrollBar;
		if (sb != null) sb.barSize = content > 0f ? p.finalClipRegion.w / content : 1f;
	}

	public bool RestrictWithinBounds(bool instant)
	{
		return RestrictWithinBounds(instant, true, true);
	}

	// Brings the view back inside the content (content smaller than the view sits at its pivot corner).
	public bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
	{
		UIPanel p = panel;
		if (p == null) return false;
		Bounds b = bounds;
		Vector4 clip = p.finalClipRegion;
		Vector2 pv = NGUIMath.GetPivotOffset(contentPivot);
		Vector2 amount = GetDragAmount();
		Vector2 want = new Vector2(b.size.x > clip.z ? Mathf.Clamp01(amount.x) : pv.x, b.size.y > clip.w ? Mathf.Clamp01(amount.y) : 1f - pv.y);
		if (!horizontal || !MovesX) want.x = amount.x;
		if (!vertical || !MovesY) want.y = amount.y;
		if (Mathf.Abs(want.x - amount.x) < 0.001f && Mathf.Abs(want.y - amount.y) < 0.001f) return false;
		SetDragAmount(want.x, want.y);
		return true;
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}

public class SpringPanel : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	// Moves the panel to the target at once (its clip area kept in place).
	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		Vector3 delta = pos - go.transform.localPosition;
		go.transform.localPosition = pos;
		UIPanel[] panels = go.GetComponents<UIPanel>();
		if (panels.Length > 0) panels[0].clipOffset = new Vector2(panels[0].clipOffset.x - delta.x, panels[0].clipOffset.y - delta.y);
		return sp;
	}
}
