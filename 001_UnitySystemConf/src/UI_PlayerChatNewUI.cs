/*
 * Caches the controls of one chat entry so later code can set texts, sprites and visibility
 * without searching the hierarchy again. InitView resolves m_uipos first and then each of the
 * other 14 controls by its full path from this object's transform. Each lookup stands alone, so
 * their order does not matter. Until InitView has run, or when it returns early, the fields hold
 * whatever they held before.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that cplayerchatnew uses, by path under m_uipos.
/// </summary>
public class UI_PlayerChatNewUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UISprite m_ChatInfo_HeadIcon;
	public UISprite m_ChatInfo_HeadWide;
	public UISprite m_ChatMy_HeadIcon;
	public UISprite m_ChatMy_HeadWide;
	public UISprite m_ChatMyBG;
	public UISprite m_ChatOtherBG;
	public GameObject m_GameObject_ChatMy;
	public GameObject m_GameObject_ChatOther;
	public UILabel m_Label_ChatInfo;
	public UILabel m_Label_ChatMyInfo;
	public UILabel m_Label_Mylevel;
	public UILabel m_Label_Myname;
	public UILabel m_Label_playerlevel;
	public UILabel m_Label_playername;

	public override void InitView()
	{
		// Unity's overloaded == makes a destroyed game object compare equal to null, so in that
		// case no field is assigned.
		if (null == base.gameObject)
		{
			return;
		}
		// If a path is absent, FindChild gives null, and reading .gameObject or calling
		// GetComponent on it throws, leaving this field and all later ones unassigned. A node that
		// is found but lacks the requested component leaves only its own field null.
		m_uipos = base.gameObject.transform.FindChild("m_uipos").gameObject;
		m_ChatInfo_HeadIcon = base.gameObject.transform.FindChild("m_uipos/m_ChatInfo_HeadIcon").GetComponent<UISprite>();
		m_ChatInfo_HeadWide = base.gameObject.transform.FindChild("m_uipos/m_ChatInfo_HeadWide").GetComponent<UISprite>();
		m_ChatMy_HeadIcon = base.gameObject.transform.FindChild("m_uipos/m_ChatMy_HeadIcon").GetComponent<UISprite>();
		m_ChatMy_HeadWide = base.gameObject.transform.FindChild("m_uipos/m_ChatMy_HeadWide").GetComponent<UISprite>();
		m_ChatMyBG = base.gameObject.transform.FindChild("m_uipos/m_ChatMyBG").GetComponent<UISprite>();
		m_ChatOtherBG = base.gameObject.transform.FindChild("m_uipos/m_ChatOtherBG").GetComponent<UISprite>();
		m_GameObject_ChatMy = base.gameObject.transform.FindChild("m_uipos/m_GameObject_ChatMy").gameObject;
		m_GameObject_ChatOther = base.gameObject.transform.FindChild("m_uipos/m_GameObject_ChatOther").gameObject;
		m_Label_ChatInfo = base.gameObject.transform.FindChild("m_uipos/m_Label_ChatInfo").GetComponent<UILabel>();
		m_Label_ChatMyInfo = base.gameObject.transform.FindChild("m_uipos/m_Label_ChatMyInfo").GetComponent<UILabel>();
		m_Label_Mylevel = base.gameObject.transform.FindChild("m_uipos/m_Label_Mylevel").GetComponent<UILabel>();
		m_Label_Myname = base.gameObject.transform.FindChild("m_uipos/m_Label_Myname").GetComponent<UILabel>();
		m_Label_playerlevel = base.gameObject.transform.FindChild("m_uipos/m_Label_playerlevel").GetComponent<UILabel>();
		m_Label_playername = base.gameObject.transform.FindChild("m_uipos/m_Label_playername").GetComponent<UILabel>();
	}
}
