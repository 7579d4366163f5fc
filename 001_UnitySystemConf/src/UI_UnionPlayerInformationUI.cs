/*
 * Binds twenty controls by name one level below m_uipos: eleven buttons and two container objects
 * kept as GameObjects, plus seven UILabel or UISprite components. All the work happens in
 * InitView, and the public fields are only meaningful after it has run.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that CUnionPlayerInformation uses, by path under m_uipos.
/// </summary>
public class UI_UnionPlayerInformationUI : UIScriptInfo
{
	public GameObject m_Button_Appoint;
	public GameObject m_Button_Chat;
	public GameObject m_Button_Close;
	/// <summary>
	/// The Appoint and Expel names each recur across a close button, a confirm button, a container
	/// and a label (for example m_Button_CloseAppoint, m_Button_ConfirmAppoint,
	/// m_GameObject_Appoint, m_Label_AppointDec). Renaming one of them in the prefab means changing
	/// its path string below.
	/// </summary>
	public GameObject m_Button_CloseAppoint;
	public GameObject m_Button_CloseExpel;
	public GameObject m_Button_ConfirmAppoint;
	public GameObject m_Button_ConfirmExpel;
	public GameObject m_Button_Deputy;
	public GameObject m_Button_Expel;
	public GameObject m_Button_Leader;
	public GameObject m_Button_Member;
	public GameObject m_GameObject_Appoint;
	public GameObject m_GameObject_Expel;
	public UISprite m_Hero_HeadIcon;
	public UILabel m_Label_AppointDec;
	public UILabel m_Label_ExpelDec;
	public UILabel m_Label_lv;
	public UILabel m_Label_PlayerName;
	public UILabel m_Label_PowerNum;
	public UISprite m_Sprite_quality;

	public override void InitView()
	{
		if (null == base.gameObject)
		{
			return;
		}
		// FindChild returns null when no child has this exact path, and reading .gameObject from
		// null throws. A missing or renamed child therefore stops InitView here, and the later
		// fields stay unassigned.
		m_Button_Appoint = base.gameObject.transform.FindChild("m_uipos/m_Button_Appoint").gameObject;
		m_Button_Chat = base.gameObject.transform.FindChild("m_uipos/m_Button_Chat").gameObject;
		m_Button_Close = base.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		m_Button_CloseAppoint = base.gameObject.transform.FindChild("m_uipos/m_Button_CloseAppoint").gameObject;
		m_Button_CloseExpel = base.gameObject.transform.FindChild("m_uipos/m_Button_CloseExpel").gameObject;
		m_Button_ConfirmAppoint = base.gameObject.transform.FindChild("m_uipos/m_Button_ConfirmAppoint").gameObject;
		m_Button_ConfirmExpel = base.gameObject.transform.FindChild("m_uipos/m_Button_ConfirmExpel").gameObject;
		m_Button_Deputy = base.gameObject.transform.FindChild("m_uipos/m_Button_Deputy").gameObject;
		m_Button_Expel = base.gameObject.transform.FindChild("m_uipos/m_Button_Expel").gameObject;
		m_Button_Leader = base.gameObject.transform.FindChild("m_uipos/m_Button_Leader").gameObject;
		m_Button_Member = base.gameObject.transform.FindChild("m_uipos/m_Button_Member").gameObject;
		m_GameObject_Appoint = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Appoint").gameObject;
		m_GameObject_Expel = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Expel").gameObject;
		// m_Hero_HeadIcon has no Sprite_ part in its name yet is read as a UISprite. The component
		// type comes from the GetComponent call, not from the name.
		m_Hero_HeadIcon = base.gameObject.transform.FindChild("m_uipos/m_Hero_HeadIcon").GetComponent<UISprite>();
		m_Label_AppointDec = base.gameObject.transform.FindChild("m_uipos/m_Label_AppointDec").GetComponent<UILabel>();
		m_Label_ExpelDec = base.gameObject.transform.FindChild("m_uipos/m_Label_ExpelDec").GetComponent<UILabel>();
		m_Label_lv = base.gameObject.transform.FindChild("m_uipos/m_Label_lv").GetComponent<UILabel>();
		m_Label_PlayerName = base.gameObject.transform.FindChild("m_uipos/m_Label_PlayerName").GetComponent<UILabel>();
		m_Label_PowerNum = base.gameObject.transform.FindChild("m_uipos/m_Label_PowerNum").GetComponent<UILabel>();
		// A child that exists but carries no UISprite leaves this field null instead of throwing.
		m_Sprite_quality = base.gameObject.transform.FindChild("m_uipos/m_Sprite_quality").GetComponent<UISprite>();
	}
}
