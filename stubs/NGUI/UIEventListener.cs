// Stand-in for NGUI (the Unity widget kit): UIEventListener with the project's own additions (bPlayBtnMusic, bEnableBtnCD, m_EvnetOgrObj, onClickEvent).
using System;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);

	// Called on every click of a listener whose bPlayBtnMusic is set (the game plays the click sound there).
	public static VoidDelegate onClickEvent;

	public bool bPlayBtnMusic = true;
	// Whether the button keeps a cool-down between clicks; only held here.
	public bool bEnableBtnCD = true;
	// The object the handlers are told about instead of this one (set on the tutorial's copies).
	public GameObject m_EvnetOgrObj;

	[NonSerialized] public VoidDelegate onClick;
	[NonSerialized] public BoolDelegate onPress;
	[NonSerialized] public VectorDelegate onDrag;
	[NonSerialized] public VoidDelegate onDragEnd;

	GameObject Sender
	{
		get { return m_EvnetOgrObj != null ? m_EvnetOgrObj : gameObject; }
	}

	void OnClick()
	{
		if (onClick == null) return;
		if (bPlayBtnMusic && onClickEvent != null) onClickEvent(gameObject);
		onClick(Sender);
	}

	void OnPress(bool isPressed)
	{
		if (onPress != null) onPress(Sender, isPressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (onDrag != null) onDrag(Sender, delta);
	}

	void OnDragEnd()
	{
		if (onDragEnd != null) onDragEnd(Sender);
	}

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}
