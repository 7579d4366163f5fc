/*
 * Caches the gun selection view's objects: a list panel with one gun button and that button's
 * sprite, level label and evolution logo. It also caches the close and confirm buttons and a
 * background group with two line sprites. InitView assigns them all from fixed paths relative to
 * the root and returns early when the root is null.
 */
using System.Xml.Serialization;
using UnityEngine;
using LuaInterface;

public class UI_SelGunUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_GameObject_GunListPanel;
	public GameObject m_Button_Gun;
	public UISprite m_Sprite_Gun;
	public UILabel m_Label_GunLevel;
	public UISprite m_Sprite_GunEvoLogo;
	public GameObject m_Button_Close;
	public GameObject m_Button_confirm;
	public UILabel m_Label_confirm;
	public GameObject m_GameObject_Sbg;
	public UISprite m_Sprite_Line1;
	public UISprite m_Sprite_Line2;

	public override void InitView()
	{
	if(base.gameObject == null)
	{
		return;
	}
		m_uipos = base.gameObject.transform.FindChild("m_uipos").gameObject;
		// GameObject_GunList is passed through but not stored. The panel is its child, and
		// m_Button_Gun with its three parts lies one level further down, so exactly one button
		// found by that name is bound.
		m_GameObject_GunListPanel = base.gameObject.transform.FindChild("m_uipos/GameObject_GunList/m_GameObject_GunListPanel").gameObject;
		m_Button_Gun = base.gameObject.transform.FindChild("m_uipos/GameObject_GunList/m_GameObject_GunListPanel/m_Button_Gun").gameObject;
		m_Sprite_Gun = base.gameObject.transform.FindChild("m_uipos/GameObject_GunList/m_GameObject_GunListPanel/m_Button_Gun/m_Sprite_Gun").GetComponent<UISprite>();
		m_Label_GunLevel = base.gameObject.transform.FindChild("m_uipos/GameObject_GunList/m_GameObject_GunListPanel/m_Button_Gun/m_Label_GunLevel").GetComponent<UILabel>();
		m_Sprite_GunEvoLogo = base.gameObject.transform.FindChild("m_uipos/GameObject_GunList/m_GameObject_GunListPanel/m_Button_Gun/m_Sprite_GunEvoLogo").GetComponent<UISprite>();
		// Close and confirm are direct children of m_uipos and lie outside the list.
		m_Button_Close = base.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		m_Button_confirm = base.gameObject.transform.FindChild("m_uipos/m_Button_confirm").gameObject;
		m_Label_confirm = base.gameObject.transform.FindChild("m_uipos/m_Button_confirm/m_Label_confirm").GetComponent<UILabel>();
		m_GameObject_Sbg = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Sbg").gameObject;
		m_Sprite_Line1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Sbg/m_Sprite_Line1").GetComponent<UISprite>();
		m_Sprite_Line2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Sbg/m_Sprite_Line2").GetComponent<UISprite>();
	}
}
