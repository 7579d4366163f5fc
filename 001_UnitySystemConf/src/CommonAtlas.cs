using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on the common atlas prefab and holds the icon atlases; screens look an icon's atlas up by
/// the number a table row gives (m_IconAtlas[row.m_atlas]), the number the atlas name ends with
/// ("newUIsource_Icon6" is 6).
/// </summary>
public class CommonAtlas : MonoBehaviour
{
	public UIAtlas[] atlas = new UIAtlas[0];
	public Dictionary<int, UIAtlas> m_IconAtlas = new Dictionary<int, UIAtlas>();

	/// <summary>
	/// Indexes the atlases by the number their names end with; an atlas whose name ends in no
	/// number is no icon atlas.
	/// </summary>
	public void InitIconAtlas()
	{
		m_IconAtlas.Clear();
		for (int i = 0; i < atlas.Length; ++i)
		{
			if (atlas[i] == null)
			{
				continue;
			}
			string name = atlas[i].name;
			int start = name.Length;
			while (start > 0 && char.IsDigit(name[start - 1]))
			{
				--start;
			}
			int number;
			if (start < name.Length && int.TryParse(name.Substring(start), out number))
			{
				m_IconAtlas[number] = atlas[i];
			}
		}
	}
}
