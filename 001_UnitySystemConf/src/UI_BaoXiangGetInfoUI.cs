/*
 * Caches a close button, its label, a box icon with a light and eight star sprites, and a few
 * other nodes into public fields when InitView, the UIScriptInfo override, runs. Each lookup
 * resolves a fixed path under this object's transform. A missing node throws and stops the
 * remaining lookups.
 */
using UnityEngine;

public class UI_BaoXiangGetInfoUI : UIScriptInfo
{
	public GameObject m_Button_Close;
	public UILabel m_Label;
	public GameObject m_BoxIcon;
	public UISprite m_Sprite_Light;
	/// <summary>
	/// The eight stars are separate fields numbered 1 to 8 rather than an array, so changing their
	/// count needs both field and lookup edits.
	/// </summary>
	public UISprite m_Sprite_Star1;
	public UISprite m_Sprite_Star2;
	public UISprite m_Sprite_Star3;
	public UISprite m_Sprite_Star4;
	public UISprite m_Sprite_Star5;
	public UISprite m_Sprite_Star6;
	public UISprite m_Sprite_Star7;
	public UISprite m_Sprite_Star8;
	public GameObject m_BoxPos;
	public GameObject m_ItemGroup;
	public UISprite m_Sprite_BlackBG;

public override void InitView () 
{
	if(gameObject == null)
	{
		// A null or destroyed gameObject returns before any lookup.
		return;
	}
	m_Button_Close = gameObject.transform.FindChild ("m_Button_Close").gameObject;
	// m_Label is a child of the close button, so it moves with that button.
	m_Label = gameObject.transform.FindChild ("m_Button_Close/m_Label").GetComponent<UILabel>();
	m_BoxIcon = gameObject.transform.FindChild ("m_BoxIcon").gameObject;
	m_Sprite_Light = gameObject.transform.FindChild ("m_BoxIcon/m_Sprite_Light").GetComponent<UISprite>();
	m_Sprite_Star1 = gameObject.transform.FindChild ("m_BoxIcon/m_Sprite_Star1").GetComponent<UISprite>();
	m_Sprite_Star2 = gameObject.transform.FindChild ("m_BoxIcon/m_Sprite_Star2").GetComponent<UISprite>();
	m_Sprite_Star3 = gameObject.transform.FindChild ("m_BoxIcon/m_Sprite_Star3").GetComponent<UISprite>();
	m_Sprite_Star4 = gameObject.transform.FindChild ("m_BoxIcon/m_Sprite_Star4").GetComponent<UISprite>();
	m_Sprite_Star5 = gameObject.transform.FindChild ("m_BoxIcon/m_Sprite_Star5").GetComponent<UISprite>();
	m_Sprite_Star6 = gameObject.transform.FindChild ("m_BoxIcon/m_Sprite_Star6").GetComponent<UISprite>();
	m_Sprite_Star7 = gameObject.transform.FindChild ("m_BoxIcon/m_Sprite_Star7").GetComponent<UISprite>();
	m_Sprite_Star8 = gameObject.transform.FindChild ("m_BoxIcon/m_Sprite_Star8").GetComponent<UISprite>();
	m_BoxPos = gameObject.transform.FindChild ("m_BoxPos").gameObject;
	m_ItemGroup = gameObject.transform.FindChild ("m_ItemGroup").gameObject;
	m_Sprite_BlackBG = gameObject.transform.FindChild ("m_Sprite_BlackBG").GetComponent<UISprite>();

	}

}
