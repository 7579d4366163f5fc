/*
 * Binds fifty-one controls, each found by its name one level below m_uipos: eighteen are kept as
 * GameObjects, thirteen as UILabel components and twenty as UISprite components. Every lookup
 * reads its result without a null check, so the prefab must contain all fifty-one names for
 * InitView to finish. The field list and the lookup list follow the same name order, which makes
 * it easy to match each field with its path.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that CUnionPvPFinalEditTeam uses, by path under m_uipos.
/// </summary>
public class UI_UnionPvPFinalEditTeamUI : UIScriptInfo
{
	/// <summary>
	/// The two anchor objects are stored as plain GameObjects. Only their presence under m_uipos is
	/// required here, not any component on them.
	/// </summary>
	public GameObject m_Anchor_BottomCenter;
	public GameObject m_Anchor_Top;
	public UISprite m_Back;
	/// <summary>
	/// In this list the names sort without regard to case. That is why m_Button_all, m_Button_far,
	/// m_Button_Middle and m_Button_near appear in that order even though they mix upper and lower
	/// case.
	/// </summary>
	public GameObject m_Button_all;
	public GameObject m_Button_far;
	public GameObject m_Button_Middle;
	public GameObject m_Button_near;
	public GameObject m_Button_SelGun;
	public GameObject m_Button_SelSummon;
	/// <summary>
	/// The three team buttons share the suffixes 0 to 2 with m_Label_MainTeamNum,
	/// m_Label_HelpTeamNum, m_Sprite_TeamRed and m_Sprite_TeamSelOn. Each suffix has one control of
	/// each kind, so each of these groups has exactly three members.
	/// </summary>
	public GameObject m_Button_Team0;
	public GameObject m_Button_Team1;
	public GameObject m_Button_Team2;
	/// <summary>
	/// These three buttons, m_GameObject_TeamUpdateInfo, m_Label_TeamUpdateInfo and
	/// m_TeamUpdateInfoType1 all carry TeamUpdate in their names. Their path strings must match the
	/// prefab exactly, including the spelling Canel.
	/// </summary>
	public GameObject m_Button_TeamUpdateAllErrorConfirm;
	public GameObject m_Button_TeamUpdateInfoCanel;
	public GameObject m_Button_TeamUpdateInfoConfirm;
	public GameObject m_Enter;
	public GameObject m_GameObject_TeamUpdateInfo;
	public GameObject m_HeroGroup;
	/// <summary>
	/// The thirteen label fields run from here to m_Label_TeamUpdateInfo. Each of them needs a
	/// UILabel on its child, or the field is left null.
	/// </summary>
	public UILabel m_Label_BattleValue;
	public UILabel m_Label_HelpTeamNum0;
	public UILabel m_Label_HelpTeamNum1;
	public UILabel m_Label_HelpTeamNum2;
	public UILabel m_Label_MainTeamNum0;
	public UILabel m_Label_MainTeamNum1;
	public UILabel m_Label_MainTeamNum2;
	/// <summary>
	/// Three labels share the SelGun name: m_Label_SelGun, m_Label_SelGunB and m_Label_SelGunLevel.
	/// They sit alongside m_Sprite_SelGun and m_Button_SelGun.
	/// </summary>
	public UILabel m_Label_SelGun;
	public UILabel m_Label_SelGunB;
	public UILabel m_Label_SelGunLevel;
	public UILabel m_Label_SummonLevel;
	public UILabel m_Label_SummonName;
	public UILabel m_Label_TeamUpdateInfo;
	/// <summary>
	/// The hero sprites are numbered 1 to 10 and sorted as text, so Hero10 comes right after Hero1
	/// and before Hero2. When looking for a given hero slot, go by the number in the name, not by
	/// position in the list.
	/// </summary>
	public UISprite m_Sprite_Hero1;
	public UISprite m_Sprite_Hero10;
	public UISprite m_Sprite_Hero2;
	public UISprite m_Sprite_Hero3;
	public UISprite m_Sprite_Hero4;
	public UISprite m_Sprite_Hero5;
	public UISprite m_Sprite_Hero6;
	public UISprite m_Sprite_Hero7;
	public UISprite m_Sprite_Hero8;
	public UISprite m_Sprite_Hero9;
	public UISprite m_Sprite_SelGun;
	public UISprite m_Sprite_SummonIcon;
	public UISprite m_Sprite_SummonIconLock;
	/// <summary>
	/// The TeamRed and TeamSelOn sprites use the suffixes 0 to 2, so they line up one-to-one with
	/// m_Button_Team0 to m_Button_Team2.
	/// </summary>
	public UISprite m_Sprite_TeamRed0;
	public UISprite m_Sprite_TeamRed1;
	public UISprite m_Sprite_TeamRed2;
	public UISprite m_Sprite_TeamSelOn0;
	public UISprite m_Sprite_TeamSelOn1;
	public UISprite m_Sprite_TeamSelOn2;
	public GameObject m_TeamUpdateInfoType1;

	public override void InitView()
	{
		// When gameObject is null, the method returns before any lookup, and all fifty-one fields
		// keep their previous values.
		if (null == base.gameObject)
		{
			return;
		}
		// Each path is exactly one level deep under m_uipos. A control moved deeper in the prefab
		// is not found, and reading .gameObject on the null result throws, which stops the
		// remaining lookups.
		m_Anchor_BottomCenter = base.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter").gameObject;
		m_Anchor_Top = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Top").gameObject;
		// m_Back is read as a UISprite even though its name has no Sprite part. The child must
		// carry that component, or the field ends up null.
		m_Back = base.gameObject.transform.FindChild("m_uipos/m_Back").GetComponent<UISprite>();
		m_Button_all = base.gameObject.transform.FindChild("m_uipos/m_Button_all").gameObject;
		m_Button_far = base.gameObject.transform.FindChild("m_uipos/m_Button_far").gameObject;
		m_Button_Middle = base.gameObject.transform.FindChild("m_uipos/m_Button_Middle").gameObject;
		m_Button_near = base.gameObject.transform.FindChild("m_uipos/m_Button_near").gameObject;
		m_Button_SelGun = base.gameObject.transform.FindChild("m_uipos/m_Button_SelGun").gameObject;
		m_Button_SelSummon = base.gameObject.transform.FindChild("m_uipos/m_Button_SelSummon").gameObject;
		m_Button_Team0 = base.gameObject.transform.FindChild("m_uipos/m_Button_Team0").gameObject;
		m_Button_Team1 = base.gameObject.transform.FindChild("m_uipos/m_Button_Team1").gameObject;
		m_Button_Team2 = base.gameObject.transform.FindChild("m_uipos/m_Button_Team2").gameObject;
		// The long button names must match the prefab character for character, because FindChild
		// compares names exactly.
		m_Button_TeamUpdateAllErrorConfirm = base.gameObject.transform.FindChild("m_uipos/m_Button_TeamUpdateAllErrorConfirm").gameObject;
		m_Button_TeamUpdateInfoCanel = base.gameObject.transform.FindChild("m_uipos/m_Button_TeamUpdateInfoCanel").gameObject;
		m_Button_TeamUpdateInfoConfirm = base.gameObject.transform.FindChild("m_uipos/m_Button_TeamUpdateInfoConfirm").gameObject;
		m_Enter = base.gameObject.transform.FindChild("m_uipos/m_Enter").gameObject;
		m_GameObject_TeamUpdateInfo = base.gameObject.transform.FindChild("m_uipos/m_GameObject_TeamUpdateInfo").gameObject;
		m_HeroGroup = base.gameObject.transform.FindChild("m_uipos/m_HeroGroup").gameObject;
		m_Label_BattleValue = base.gameObject.transform.FindChild("m_uipos/m_Label_BattleValue").GetComponent<UILabel>();
		// The HelpTeamNum and MainTeamNum labels are looked up in suffix order 0, 1, 2. A child
		// lacking a UILabel leaves its field null without throwing.
		m_Label_HelpTeamNum0 = base.gameObject.transform.FindChild("m_uipos/m_Label_HelpTeamNum0").GetComponent<UILabel>();
		m_Label_HelpTeamNum1 = base.gameObject.transform.FindChild("m_uipos/m_Label_HelpTeamNum1").GetComponent<UILabel>();
		m_Label_HelpTeamNum2 = base.gameObject.transform.FindChild("m_uipos/m_Label_HelpTeamNum2").GetComponent<UILabel>();
		m_Label_MainTeamNum0 = base.gameObject.transform.FindChild("m_uipos/m_Label_MainTeamNum0").GetComponent<UILabel>();
		m_Label_MainTeamNum1 = base.gameObject.transform.FindChild("m_uipos/m_Label_MainTeamNum1").GetComponent<UILabel>();
		m_Label_MainTeamNum2 = base.gameObject.transform.FindChild("m_uipos/m_Label_MainTeamNum2").GetComponent<UILabel>();
		m_Label_SelGun = base.gameObject.transform.FindChild("m_uipos/m_Label_SelGun").GetComponent<UILabel>();
		m_Label_SelGunB = base.gameObject.transform.FindChild("m_uipos/m_Label_SelGunB").GetComponent<UILabel>();
		m_Label_SelGunLevel = base.gameObject.transform.FindChild("m_uipos/m_Label_SelGunLevel").GetComponent<UILabel>();
		m_Label_SummonLevel = base.gameObject.transform.FindChild("m_uipos/m_Label_SummonLevel").GetComponent<UILabel>();
		m_Label_SummonName = base.gameObject.transform.FindChild("m_uipos/m_Label_SummonName").GetComponent<UILabel>();
		m_Label_TeamUpdateInfo = base.gameObject.transform.FindChild("m_uipos/m_Label_TeamUpdateInfo").GetComponent<UILabel>();
		m_Sprite_Hero1 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Hero1").GetComponent<UISprite>();
		// Hero10 is looked up second, following the text ordering of the fields. This order has no
		// effect on the result, since every lookup is independent.
		m_Sprite_Hero10 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Hero10").GetComponent<UISprite>();
		m_Sprite_Hero2 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Hero2").GetComponent<UISprite>();
		m_Sprite_Hero3 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Hero3").GetComponent<UISprite>();
		m_Sprite_Hero4 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Hero4").GetComponent<UISprite>();
		m_Sprite_Hero5 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Hero5").GetComponent<UISprite>();
		m_Sprite_Hero6 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Hero6").GetComponent<UISprite>();
		m_Sprite_Hero7 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Hero7").GetComponent<UISprite>();
		m_Sprite_Hero8 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Hero8").GetComponent<UISprite>();
		m_Sprite_Hero9 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Hero9").GetComponent<UISprite>();
		m_Sprite_SelGun = base.gameObject.transform.FindChild("m_uipos/m_Sprite_SelGun").GetComponent<UISprite>();
		m_Sprite_SummonIcon = base.gameObject.transform.FindChild("m_uipos/m_Sprite_SummonIcon").GetComponent<UISprite>();
		// m_Sprite_SummonIconLock is a separate child from m_Sprite_SummonIcon, and each is found
		// by its own full name.
		m_Sprite_SummonIconLock = base.gameObject.transform.FindChild("m_uipos/m_Sprite_SummonIconLock").GetComponent<UISprite>();
		m_Sprite_TeamRed0 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_TeamRed0").GetComponent<UISprite>();
		m_Sprite_TeamRed1 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_TeamRed1").GetComponent<UISprite>();
		m_Sprite_TeamRed2 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_TeamRed2").GetComponent<UISprite>();
		m_Sprite_TeamSelOn0 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_TeamSelOn0").GetComponent<UISprite>();
		m_Sprite_TeamSelOn1 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_TeamSelOn1").GetComponent<UISprite>();
		m_Sprite_TeamSelOn2 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_TeamSelOn2").GetComponent<UISprite>();
		// m_TeamUpdateInfoType1 is the last binding. It is reached only if all fifty earlier
		// lookups found their child.
		m_TeamUpdateInfoType1 = base.gameObject.transform.FindChild("m_uipos/m_TeamUpdateInfoType1").gameObject;
	}
}
