using System;
using UnityEngine;

/// <summary>
/// Marks the root of a UI prefab. When Open is set, UIPrefabPool.InitUIScript adds and binds the
/// view script named after the prefab plus "UI", and BaseFrame counts the frame as loaded only once
/// that script is there.
/// </summary>
public class GUIMark : MonoBehaviour
{
	public bool Open;

	void Awake()
	{
		// A mark made for a prefab is open when the prefab has a view script: "UI_Bag" opens
		// because UI_BagUI is a UIScriptInfo, an atlas holder such as "CommonAtlas" stays closed.
		// A copy keeps the value of its original.
		if (!Open)
		{
			Type type = Type.GetType(gameObject.name + "UI");
			Open = type != null && typeof(UIScriptInfo).IsAssignableFrom(type);
		}
	}
}
