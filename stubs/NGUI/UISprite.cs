// Stand-in for NGUI (the Unity widget kit): UISprite, UITexture, UIAtlas and UISpriteData (names and sizes kept, nothing drawn).
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UISpriteData
{
	public string name = "Sprite";
	public int width;
	public int height;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		for (int i = 0; i < spriteList.Count; ++i)
		{
			UISpriteData sd = spriteList[i];
			if (sd != null && sd.name == name) return sd;
		}
		return null;
	}
}

public class UISprite : UIBasicSprite
{
	[SerializeField] protected UIAtlas mAtlas;
	[SerializeField] protected string mSpriteName;

	// a sprite of a prefab has its atlas: one on a blank placeholder (missing art) has a blank atlas
	public UIAtlas atlas
	{
		get
		{
			if (mAtlas == null && gameObject != null && gameObject.m_Placeholder)
				mAtlas = GameObject.MakePlaceholder("Atlas", true).AddComponent<UIAtlas>();
			return mAtlas;
		}
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	public UISpriteData GetAtlasSprite()
	{
		return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
	}
}

public class UITexture : UIBasicSprite
{
	[SerializeField] protected Texture mTexture;

	public Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}
}
