/*
 * Resolves the main frame of this screen in InitView using Transform.FindChild path lookups, all
 * under m_uipos. The nodes are the title bar with its close button, a left-anchored list panel, a
 * frame position node and two backgrounds.
 */
using UnityEngine;

public class UI_BusActUI : UIScriptInfo 
{
	public GameObject m_uipos;	// Auto Generated
	public GameObject m_TopTitle;	// Auto Generated
	public GameObject m_Button_close;	// Auto Generated
	public UISprite m_Sprite_TopBG;	// Auto Generated
	public GameObject m_Anchor_Left;	// Auto Generated
	public GameObject m_Panel_list;	// Auto Generated
	public GameObject m_FramePos;	// Auto Generated
	public UISprite m_Sprite_bgblack;	// Auto Generated
	public UISprite m_Sprite_bg;	// Auto Generated

	public override  void InitView ()
	{
		// Returns with no field assigned when gameObject is null.
		if (null == gameObject) 
		{
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_Button_close = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_close").gameObject;
		m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		m_Anchor_Left = gameObject.transform.FindChild("m_uipos/m_Anchor_Left").gameObject;
		// GameObject_list is only a path step and gets no field. If it is renamed or removed,
		// FindChild returns null and this line throws.
		m_Panel_list = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/GameObject_list/m_Panel_list").gameObject;
		m_FramePos = gameObject.transform.FindChild("m_uipos/m_FramePos").gameObject;
		m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
	}
}
