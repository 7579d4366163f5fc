/*
 * Binds thirty-one controls, each by its name one level below m_uipos: fifteen GameObjects,
 * thirteen UILabel components and three UISprite components. InitView assigns them in the same
 * name order as the fields. It stops at the first missing child, because .gameObject and
 * GetComponent are called on whatever FindChild returns. The public fields hold usable references
 * only after a complete run.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that CUnionPvpFinalMap uses, by path under m_uipos.
/// </summary>
public class UI_UnionPvPFinalMapUI : UIScriptInfo
{
	public GameObject m_Button_AddTeam;
	/// <summary>
	/// m_Button_Canel and m_Button_Confirm are looked up by these exact names. The path strings
	/// must match the prefab spelling character for character.
	/// </summary>
	public GameObject m_Button_Canel;
	/// <summary>
	/// Four controls carry the EditPower name: m_Button_Close_EditPower, m_Button_EditPowerConfirm,
	/// m_GameObject_EditPower and m_Label_EditPower. Renaming any of them in the prefab means
	/// changing its path string as well.
	/// </summary>
	public GameObject m_Button_Close_EditPower;
	public GameObject m_Button_Confirm;
	public GameObject m_Button_EditPowerConfirm;
	public GameObject m_Button_InputPower;
	public GameObject m_Button_OneAddTeam;
	/// <summary>
	/// m_CloseButton puts Button last in its name, unlike the m_Button_ fields. Its path in
	/// InitView uses this exact name.
	/// </summary>
	public GameObject m_CloseButton;
	public GameObject m_GameObject_Dec1;
	public GameObject m_GameObject_Dec2;
	/// <summary>
	/// m_GameObject_Dec2 and m_GameObject_Dec2MyInfo are separate children. FindChild matches whole
	/// names, so one is never mistaken for the other.
	/// </summary>
	public GameObject m_GameObject_Dec2MyInfo;
	public GameObject m_GameObject_EditPower;
	public GameObject m_GameObject_PointList1;
	public GameObject m_GameObject_Tip;
	public GameObject m_GameObject_UnionHostile;
	/// <summary>
	/// m_Label_AttDecNum and m_Label_MyInfoDecNum each come in three labels with suffixes 0 to 2.
	/// m_Label_MapDecNum has only suffix 0.
	/// </summary>
	public UILabel m_Label_AttDecNum0;
	public UILabel m_Label_AttDecNum1;
	public UILabel m_Label_AttDecNum2;
	public UILabel m_Label_EditPower;
	public UILabel m_Label_MapAddNum;
	public UILabel m_Label_MapDec1;
	public UILabel m_Label_MapDecNum0;
	public UILabel m_Label_MapName;
	public UILabel m_Label_MapNeedPowerNum;
	public UILabel m_Label_MyInfoDecNum0;
	public UILabel m_Label_MyInfoDecNum1;
	public UILabel m_Label_MyInfoDecNum2;
	public UILabel m_Label_TipDec;
	/// <summary>
	/// Three background sprites close the list. m_Sprite_AreaBG sorts before m_Sprite_bg_my because
	/// the order ignores case.
	/// </summary>
	public UISprite m_Sprite_AreaBG;
	public UISprite m_Sprite_bg_my;
	public UISprite m_Sprite_bg_target;

	public override void InitView()
	{
		if (null == base.gameObject)
		{
			// If gameObject is null, InitView returns before any lookup and the fields keep their
			// earlier values.
			return;
		}
		// Every path starts at m_uipos. A control placed directly under the root, or deeper than
		// one level, is not found, and the .gameObject read on the null result throws.
		m_Button_AddTeam = base.gameObject.transform.FindChild("m_uipos/m_Button_AddTeam").gameObject;
		m_Button_Canel = base.gameObject.transform.FindChild("m_uipos/m_Button_Canel").gameObject;
		m_Button_Close_EditPower = base.gameObject.transform.FindChild("m_uipos/m_Button_Close_EditPower").gameObject;
		m_Button_Confirm = base.gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
		m_Button_EditPowerConfirm = base.gameObject.transform.FindChild("m_uipos/m_Button_EditPowerConfirm").gameObject;
		m_Button_InputPower = base.gameObject.transform.FindChild("m_uipos/m_Button_InputPower").gameObject;
		m_Button_OneAddTeam = base.gameObject.transform.FindChild("m_uipos/m_Button_OneAddTeam").gameObject;
		// This lookup uses m_CloseButton, matching the field name rather than the m_Button_
		// pattern the other buttons follow.
		m_CloseButton = base.gameObject.transform.FindChild("m_uipos/m_CloseButton").gameObject;
		m_GameObject_Dec1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Dec1").gameObject;
		m_GameObject_Dec2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Dec2").gameObject;
		m_GameObject_Dec2MyInfo = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Dec2MyInfo").gameObject;
		m_GameObject_EditPower = base.gameObject.transform.FindChild("m_uipos/m_GameObject_EditPower").gameObject;
		m_GameObject_PointList1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_PointList1").gameObject;
		m_GameObject_Tip = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Tip").gameObject;
		m_GameObject_UnionHostile = base.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionHostile").gameObject;
		// Each label lookup needs a UILabel on the found child. If it is absent, the field is set
		// to null and the method carries on.
		m_Label_AttDecNum0 = base.gameObject.transform.FindChild("m_uipos/m_Label_AttDecNum0").GetComponent<UILabel>();
		m_Label_AttDecNum1 = base.gameObject.transform.FindChild("m_uipos/m_Label_AttDecNum1").GetComponent<UILabel>();
		m_Label_AttDecNum2 = base.gameObject.transform.FindChild("m_uipos/m_Label_AttDecNum2").GetComponent<UILabel>();
		m_Label_EditPower = base.gameObject.transform.FindChild("m_uipos/m_Label_EditPower").GetComponent<UILabel>();
		m_Label_MapAddNum = base.gameObject.transform.FindChild("m_uipos/m_Label_MapAddNum").GetComponent<UILabel>();
		m_Label_MapDec1 = base.gameObject.transform.FindChild("m_uipos/m_Label_MapDec1").GetComponent<UILabel>();
		m_Label_MapDecNum0 = base.gameObject.transform.FindChild("m_uipos/m_Label_MapDecNum0").GetComponent<UILabel>();
		m_Label_MapName = base.gameObject.transform.FindChild("m_uipos/m_Label_MapName").GetComponent<UILabel>();
		m_Label_MapNeedPowerNum = base.gameObject.transform.FindChild("m_uipos/m_Label_MapNeedPowerNum").GetComponent<UILabel>();
		m_Label_MyInfoDecNum0 = base.gameObject.transform.FindChild("m_uipos/m_Label_MyInfoDecNum0").GetComponent<UILabel>();
		m_Label_MyInfoDecNum1 = base.gameObject.transform.FindChild("m_uipos/m_Label_MyInfoDecNum1").GetComponent<UILabel>();
		m_Label_MyInfoDecNum2 = base.gameObject.transform.FindChild("m_uipos/m_Label_MyInfoDecNum2").GetComponent<UILabel>();
		m_Label_TipDec = base.gameObject.transform.FindChild("m_uipos/m_Label_TipDec").GetComponent<UILabel>();
		m_Sprite_AreaBG = base.gameObject.transform.FindChild("m_uipos/m_Sprite_AreaBG").GetComponent<UISprite>();
		m_Sprite_bg_my = base.gameObject.transform.FindChild("m_uipos/m_Sprite_bg_my").GetComponent<UISprite>();
		// m_Sprite_bg_target is the last binding and is set only once all thirty earlier lookups
		// have found their children.
		m_Sprite_bg_target = base.gameObject.transform.FindChild("m_uipos/m_Sprite_bg_target").GetComponent<UISprite>();
	}
}
