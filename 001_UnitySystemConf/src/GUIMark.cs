using System;
using UnityEngine;

/// <summary>
/// Marks the root of a UI prefab. When Open is set, UIPrefabPool.InitUIScript adds and binds the
/// view script named after the prefab plus "UI", and BaseFrame counts the frame as loaded only once
/// that script is there.
/// </summary>
public class GUIMark : MonoBehaviour
{
	private bool m_bOpen;
	private bool m_bOpenKnown;

	/// <summary>
	/// A mark is open when its prefab has a view script: "UI_Bag" opens because UI_BagUI
	/// is a UIScriptInfo, an atlas holder such as "CommonAtlas" stays closed. It is worked out at the
	/// first read, so a copy of the prefab keeps the value of its original.
	/// </summary>
	public bool Open
	{
		get
		{
			if (!m_bOpenKnown)
			{
				Type type = Type.GetType(gameObject.name + "UI");
				m_bOpen = type != null && typeof(UIScriptInfo).IsAssignableFrom(type);
				m_bOpenKnown = true;
			}
			return m_bOpen;
		}
	}
}
