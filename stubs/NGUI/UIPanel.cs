// Stand-in for NGUI (the Unity widget kit): UIPanel (depth, alpha, clip region), UIRoot and UICamera.
using UnityEngine;

public class UIPanel : UIRect
{
	public enum Clipping
	{
		None,
		TextureMask,
		SoftClip,
		ConstrainButDontClip,
	}

	public Clipping clipping = Clipping.None;

	[SerializeField] protected float mAlpha = 1f;
	[SerializeField] protected int mDepth;
	[SerializeField] protected Vector2 mClipOffset = Vector2.zero;
	// Centre x, y and size z (width), w (height) of the clip area.
	[SerializeField] protected Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set { mClipOffset = value; }
	}

	public Vector4 finalClipRegion
	{
		get
		{
			if (clipping == Clipping.None)
			{
				Vector2 size = GetViewSize();
				return new Vector4(mClipOffset.x, mClipOffset.y, size.x, size.y);
			}
			return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
		}
	}

	public Vector2 GetViewSize()
	{
		if (clipping != Clipping.None) return new Vector2(mClipRange.z, mClipRange.w);
		return new Vector2(Screen.width, Screen.height);
	}

	// Draw calls are rebuilt from the widgets; nothing is drawn here, so there is nothing to mark.
	public void SetDirty() { }
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;

	// UI units per screen pixel.
	public float pixelSizeAdjustment
	{
		get { return Screen.height > 0 ? (float)manualHeight / Screen.height : 1f; }
	}
}

public class UICamera : MonoBehaviour
{
	// The object under the touch (set by the input console while it delivers a touch).
	public static GameObject hoveredObject;
}
