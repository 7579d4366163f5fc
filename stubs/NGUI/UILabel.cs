// Stand-in for NGUI (the Unity widget kit): UILabel (text and its size worked out from the font size) and NGUIText, with the project's onAddEmoj.
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public static class NGUIText
{
	public enum Alignment
	{
		Automatic,
		Left,
		Center,
		Right,
		Justified,
	}

	static readonly Regex mSymbols = new Regex(@"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[bisuc]|/?sub|/?sup|url=[^\]]*|/url)\]");

	// The text without NGUI's colour and style codes.
	internal static string StripSymbols(string text)
	{
		return string.IsNullOrEmpty(text) ? "" : mSymbols.Replace(text, "");
	}
}

public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Shadow,
		Outline,
		Outline8,
	}

	public enum Overflow
	{
		ShrinkContent,
		ClampContent,
		ResizeFreely,
		ResizeHeight,
	}

	// The project's addition: asks for the atlas that holds the emoji sprites ("#eNN" in the text).
	public delegate void EmojAtlasDelegate(ref UIAtlas atlas);

	static readonly Regex mEmoj = new Regex(@"#e(\d\d)");

	[NonSerialized] public EmojAtlasDelegate onAddEmoj;

	public bool applyGradient;
	public Color gradientTop = Color.white;
	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
	public Effect effectStyle = Effect.None;
	public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
	public int spacingX;
	public int spacingY;

	[SerializeField] protected string mText = "";
	[SerializeField] protected int mFontSize = 16;
	[SerializeField] protected Overflow mOverflow = Overflow.ShrinkContent;
	[SerializeField] protected Font mTrueTypeFont;

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
			ProcessText();
		}
	}

	public int fontSize
	{
		get { return mFontSize; }
		set
		{
			mFontSize = value;
			ProcessText();
		}
	}

	public Overflow overflowMethod
	{
		get { return mOverflow; }
		set
		{
			mOverflow = value;
			ProcessText();
		}
	}

	public Font trueTypeFont
	{
		get { return mTrueTypeFont; }
		set { mTrueTypeFont = value; }
	}

	public UnityEngine.Object ambigiousFont
	{
		get { return mTrueTypeFont; }
		set { mTrueTypeFont = value as Font; }
	}

	// Sizes the label to its text where the overflow method says so: each character is
	// fontSize + spacingX wide, each line fontSize + spacingY high.
	public void ProcessText()
	{
		if (mOverflow != Overflow.ResizeFreely && mOverflow != Overflow.ResizeHeight) return;
		string[] lines = NGUIText.StripSymbols(mText).Split('\n');
		int charWidth = Math.Max(1, mFontSize + spacingX);
		int lineHeight = Math.Max(1, mFontSize + spacingY);
		if (mOverflow == Overflow.ResizeFreely)
		{
			int longest = 0;
			foreach (string line in lines) longest = Math.Max(longest, line.Length);
			width = longest * charWidth;
			height = lines.Length * lineHeight;
		}
		else
		{
			int count = 0;
			foreach (string line in lines) count += Math.Max(1, (line.Length * charWidth + mWidth - 1) / mWidth);
			height = count * lineHeight;
		}
	}

	// Brings the size up to date and puts an emoji sprite (child "EmotionNN") on each "#eNN" of the text,
	// from the atlas onAddEmoj gives.
	public void UpdateNGUIText()
	{
		ProcessText();
		if (onAddEmoj == null) return;
		MatchCollection found = mEmoj.Matches(mText);
		if (found.Count == 0) return;
		UIAtlas atlas = null;
		onAddEmoj(ref atlas);
		Vector2 offset = pivotOffset;
		foreach (Match m in found)
		{
			int lineStart = mText.LastIndexOf('\n', Math.Max(0, m.Index - 1)) + 1;
			int row = 0;
			for (int i = 0; i < m.Index; ++i) if (mText[i] == '\n') ++row;
			string name = "Emotion" + m.Groups[1].Value;
			GameObject go = new GameObject(name);
			go.transform.parent = transform;
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = new Vector3(-offset.x * mWidth + (m.Index - lineStart) * (mFontSize + spacingX),
				(1f - offset.y) * mHeight - row * (mFontSize + spacingY), 0f);
			UISprite sprite = go.AddComponent<UISprite>();
			sprite.atlas = atlas;
			sprite.spriteName = name;
			sprite.depth = depth + 1;
			sprite.SetDimensions(mFontSize, mFontSize);
		}
	}
}
