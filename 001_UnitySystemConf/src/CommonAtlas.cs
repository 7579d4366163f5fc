using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on the common atlas prefab and holds the icon atlases; screens look an icon's atlas up by
/// the name a table row gives (m_IconAtlas[row.m_atlas]).
/// </summary>
public class CommonAtlas : MonoBehaviour
{
	public UIAtlas[] atlas = new UIAtlas[0];
	public Dictionary<string, UIAtlas> m_IconAtlas = new Dictionary<string, UIAtlas>();

	/// <summary>
	/// Indexes the atlases by name.
	/// </summary>
	public void InitIconAtlas()
	{
		m_IconAtlas.Clear();
		for (int i = 0; i < atlas.Length; ++i)
		{
			if (atlas[i] != null)
			{
				m_IconAtlas[atlas[i].name] = atlas[i];
			}
		}
	}
}
