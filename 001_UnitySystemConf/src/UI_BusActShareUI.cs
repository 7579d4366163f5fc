/*
 * Caches the nodes of a share panel. InitView finds each child by path and keeps GameObjects for
 * the buttons and the item anchor, and NGUI components for the sprites and labels. Five lookups go
 * through m_uipos, and four go through a background sprite that sits beside it at the root.
 */
using UnityEngine;

public class UI_BusActShareUI : UIScriptInfo 
{
	public GameObject m_uipos;	// Auto Generated
	public GameObject m_Button_Get;	// Auto Generated
	public GameObject m_Button_Share;	// Auto Generated
	public GameObject m_GetItem_Pos;	// Auto Generated
	public UISprite m_Sprite_Got;	// Auto Generated
	public UISprite m_Sprite_bg;	// Auto Generated
	public UILabel m_Label_bg1;	// Auto Generated
	public UISprite m_Sprite_bg2;	// Auto Generated
	public UISprite m_Sprite_bg4;	// Auto Generated

	public override  void InitView ()
	{
		// A null gameObject ends the method before any lookup, leaving every field as it was.
		if (null == gameObject) 
		{
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Button_Get = gameObject.transform.FindChild("m_uipos/m_Button_Get").gameObject;
		m_Button_Share = gameObject.transform.FindChild("m_uipos/m_Button_Share").gameObject;
		m_GetItem_Pos = gameObject.transform.FindChild("m_uipos/m_GetItem_Pos").gameObject;
		m_Sprite_Got = gameObject.transform.FindChild("m_uipos/m_Sprite_Got").GetComponent<UISprite>();
		// This path has no m_uipos prefix because the background is a direct child of the root, so
		// its three children are addressed through m_Sprite_bg.
		m_Sprite_bg = gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
		m_Label_bg1 = gameObject.transform.FindChild("m_Sprite_bg/m_Label_bg1").GetComponent<UILabel>();
		m_Sprite_bg2 = gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg2").GetComponent<UISprite>();
		m_Sprite_bg4 = gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg4").GetComponent<UISprite>();
	}
}
