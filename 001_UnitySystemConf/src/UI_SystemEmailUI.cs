/*
 * Binds the mail window's widgets, all nested under m_uipos, by child-path lookup into public
 * fields when InitView runs. It only stores references and sets no text, sprite or visibility.
 */
using UnityEngine;

public class UI_SystemEmailUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_Back_SystemEmail;
	public GameObject m_Panel;
	public UILabel m_Label_NoMail;
	public UISprite m_Sprite_Title;
	public UISprite m_Sprite_bg1;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_bg4;
	public UISprite m_Sprite_bgblack;
	public GameObject m_Button_GetAll;
	public GameObject m_GameObject_WaitTime;
	
	public override void InitView()
	{
		if(gameObject == null)
			return ;
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Back_SystemEmail = gameObject.transform.FindChild("m_uipos/m_Back_SystemEmail").gameObject;
		// The m_Panel path passes through Emailinfo_panel, which has no field of its own, so
		// renaming that node in the hierarchy breaks only this lookup.
		m_Panel = gameObject.transform.FindChild("m_uipos/Emailinfo_panel/m_Panel").gameObject;
		m_Label_NoMail = gameObject.transform.FindChild("m_uipos/m_Label_NoMail").GetComponent<UILabel>();
		// The five background sprites share the GameObject_bg parent. If a node exists but carries
		// no UISprite, GetComponent yields null rather than throwing.
		m_Sprite_Title = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_Title").GetComponent<UISprite>();
		m_Sprite_bg1 = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bg1").GetComponent<UISprite>();
		m_Sprite_bg2 = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bg2").GetComponent<UISprite>();
		m_Sprite_bg4 = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bg4").GetComponent<UISprite>();
		m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Button_GetAll = gameObject.transform.FindChild("m_uipos/m_Button_GetAll").gameObject;
		m_GameObject_WaitTime = gameObject.transform.FindChild("m_uipos/m_GameObject_WaitTime").gameObject;
	}
}
