// Stand-in for NGUI (the Unity widget kit): UIWidgetContainer, UIButtonColor, UIButton and UIInput.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
	public enum State
	{
		Normal,
		Hover,
		Pressed,
		Disabled,
	}

	public GameObject tweenTarget;

	protected State mState = State.Normal;
	protected bool mInitDone;

	public State state
	{
		get { return mState; }
		set { SetState(value, false); }
	}

	protected virtual void OnInit()
	{
		mInitDone = true;
		if (tweenTarget == null) tweenTarget = gameObject;
	}

	protected virtual void Awake()
	{
		if (!mInitDone) OnInit();
	}

	/// <summary>
	/// Here the state is only stored, while NGUI's UIButtonColor also tweens the colour of
	/// tweenTarget toward the new state.
	/// </summary>
	public virtual void SetState(State state, bool instant)
	{
		if (!mInitDone) OnInit();
		mState = state;
	}
}

public class UIButton : UIButtonColor
{
	// The button whose onClick list is running.
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;

	[SerializeField] protected string mNormalSprite;
	protected UISprite mSprite;

	// Enabled, and its collider (if it has one) takes touches.
	public bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider[] cols = GetComponents<Collider>();
			return cols.Length == 0 || cols[0].enabled;
		}
		set
		{
			if (isEnabled == value) return;
			Collider[] cols = GetComponents<Collider>();
			if (cols.Length > 0)
			{
				cols[0].enabled = value;
				SetState(value ? State.Normal : State.Disabled, false);
			}
			else enabled = value;
		}
	}

	public string normalSprite
	{
		get
		{
			if (!mInitDone) OnInit();
			return mNormalSprite;
		}
		set
		{
			if (!mInitDone) OnInit();
			mNormalSprite = value;
			if (mState == State.Normal) SetSprite(value);
		}
	}

	protected override void OnInit()
	{
		base.OnInit();
		if (tweenTarget != null)
		{
			UISprite[] sprites = tweenTarget.GetComponents<UISprite>();
			if (sprites.Length > 0) mSprite = sprites[0];
		}
		if (mSprite != null && mNormalSprite == null) mNormalSprite = mSprite.spriteName;
	}

	void OnEnable()
	{
		if (!mInitDone) OnInit();
		if (!isEnabled) SetState(State.Disabled, true);
		else if (mState == State.Disabled) SetState(State.Normal, true);
	}

	// Shows the sprite named for the state (the normal one where that name is empty).
	public override void SetState(State state, bool instant)
	{
		base.SetState(state, instant);
		string name = null;
		switch (state)
		{
			case State.Hover: name = hoverSprite; break;
			case State.Pressed: name = pressedSprite; break;
			case State.Disabled: name = disabledSprite; break;
		}
		SetSprite(string.IsNullOrEmpty(name) ? mNormalSprite : name);
	}

	protected void SetSprite(string name)
	{
		if (mSprite != null && !string.IsNullOrEmpty(name)) mSprite.spriteName = name;
	}

	protected virtual void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try
		{
			EventDelegate.Execute(onClick);
		}
		finally
		{
			current = null;
		}
	}
}

public class UIInput : MonoBehaviour
{
	// The label that shows the value (the first label below the input when none is set).
	public UILabel label;

	[SerializeField] protected string mValue = "";
	protected bool mSelected;

	public string value
	{
		get { return mValue; }
		set
		{
			mValue = value ?? "";
			if (label == null) label = GetComponentInChildren<UILabel>();
			if (label != null) label.text = mValue;
		}
	}

	public bool isSelected
	{
		get { return mSelected; }
		set { mSelected = value; }
	}
}
