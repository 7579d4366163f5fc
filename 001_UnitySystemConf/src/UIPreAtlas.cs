using UnityEngine;

/// <summary>
/// Sits on the root prefab (UI_PreAtlas) and holds the atlases and fonts of the first screens;
/// UIMgr.OnRootLoadComplete hands them to GUIRoot.
/// </summary>
public class UIPreAtlas : MonoBehaviour
{
	public UIAtlas[] atlas = new UIAtlas[0];
	/// <summary>One font per language index; the first is the default font.</summary>
	public Font[] ambfont = new Font[0];
}
