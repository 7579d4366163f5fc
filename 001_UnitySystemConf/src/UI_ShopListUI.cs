/*
 * Caches the root, title bar, close button and two background sprites of a shop list window.
 * InitView finds each one by its fixed path under this transform.
 */
using UnityEngine;

public class UI_ShopListUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public GameObject m_Button_close;
	public UISprite m_Sprite_TopBG;
	public UISprite m_Sprite_bg;
	public override void InitView() {
		if (gameObject == null) {
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		// The close button lives inside m_TopTitle, so hiding the title bar also hides the close
		// button.
		m_Button_close = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_close").gameObject;
		m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
	}
}
