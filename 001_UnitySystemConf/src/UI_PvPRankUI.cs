/*
 * Caches the 60 controls of the PvP rank panel in public fields: buttons, container and marker
 * nodes, labels and sprites. InitView fetches each by its full path from this object's transform
 * through m_uipos, in the same order as the declarations. No lookup depends on an earlier one, so
 * the order only decides which fields are already set when a lookup fails. Until InitView has run,
 * or after an early return, the fields hold whatever they held before.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that CPVPRankAct uses, by path under m_uipos.
/// </summary>
public class UI_PvPRankUI : UIScriptInfo
{
	/// <summary>
	/// Fields typed GameObject hold the node itself rather than a component of it, so InitView
	/// reads .gameObject from the found transform for these. Such a field is filled whatever
	/// components its node carries.
	/// </summary>
	public GameObject m_AttackTeamGroup;
	/// <summary>
	/// The path string decides the lookup, not the field name. The string must spell the child's
	/// name exactly as it is in the hierarchy, unusual spellings included. A field can therefore be
	/// renamed freely, but a string cannot be changed without the hierarchy.
	/// </summary>
	public GameObject m_Button_AdjustTeaqm;
	public GameObject m_Button_BuyChange;
	public GameObject m_Button_Change;
	/// <summary>
	/// Numbered siblings such as m_Button_charge1 and m_Button_charge2 are looked up one by one
	/// like any other control. The digits are part of the node names, not indexes into any
	/// collection.
	/// </summary>
	public GameObject m_Button_charge1;
	public GameObject m_Button_charge2;
	public GameObject m_Button_ClearTime;
	public GameObject m_Button_Close;
	public GameObject m_Button_ClosePrice;
	public GameObject m_Button_Confirm;
	public GameObject m_Button_GetReward;
	public GameObject m_Button_LeagueHelp;
	public GameObject m_Button_MyDanConfirm;
	public GameObject m_Button_PvpShop1;
	public GameObject m_Button_PvpShop2;
	public GameObject m_Button_Rank;
	public GameObject m_Button_Rule;
	public GameObject m_Button_Share;
	public GameObject m_Button_ViewSeasonReward;
	public GameObject m_Button_WarDate;
	public GameObject m_GameObject_BuyNum;
	public GameObject m_GameObject_ChoseShop;
	public GameObject m_GameObject_ClearTime;
	public GameObject m_GameObject_DailyRewardPos;
	public GameObject m_GameObject_MyDanUp;
	public GameObject m_GameObject_MyDanUpEffPos;
	public GameObject m_GameObject_PeakRewardPos;
	public GameObject m_GameObject_Player;
	public GameObject m_GameObject_Player1;
	public GameObject m_GameObject_Price;
	public GameObject m_GameObject_VipTips;
	/// <summary>
	/// UILabel and UISprite fields are filled with GetComponent on the found node. A node that
	/// exists without that component leaves its field null with no error here; the failure shows
	/// only where the field is first used.
	/// </summary>
	public UILabel m_Label_AttackGunName;
	public UILabel m_Label_BuyNum;
	public UILabel m_Label_ClearTimePrice;
	public UILabel m_Label_Countdown;
	public UILabel m_Label_FightNum;
	public UILabel m_Label_LastTime;
	public UILabel m_Label_MyDanUpDanName;
	public UILabel m_Label_MyRankNum;
	public UILabel m_Label_NoRank;
	public UILabel m_Label_PeakRewardTips;
	public UILabel m_Label_Price;
	public UILabel m_Label_pvpcurrencyNum;
	public UILabel m_Label_PvpPvpShop1Name;
	public UILabel m_Label_PvpPvpShop2Name;
	public UILabel m_Label_SeasonScoreRankTopLvGroup;
	public UILabel m_Label_SeasonTimeNum;
	public UILabel m_Label_SummonLvNum;
	public GameObject m_LeftCenter;
	public GameObject m_RightCenter;
	public UISprite m_Sprite_AttackGun;
	public UISprite m_Sprite_AttackGunLock;
	public UISprite m_Sprite_ChoseShopBlackClose;
	public UISprite m_Sprite_MyDanUP;
	public UISprite m_Sprite_PShopRedPoint;
	public UISprite m_Sprite_RockPrice;
	public UISprite m_Sprite_SummonIcon;
	public UISprite m_Sprite_WarDateResPoint;
	public GameObject m_SummonPos;
	public GameObject m_TopTitle;

	/// <summary>
	/// Calling it again repeats every lookup and overwrites the fields with the same nodes, as long
	/// as the hierarchy has not changed.
	/// </summary>
	public override void InitView()
	{
		// Unity's overloaded == treats a destroyed game object as null, so that case assigns
		// nothing.
		if (null == base.gameObject)
		{
			return;
		}
		// FindChild returns null for a path that does not exist, and reading .gameObject or
		// calling GetComponent on that null throws. InitView then stops here, with this field and
		// every one below it unassigned.
		m_AttackTeamGroup = base.gameObject.transform.FindChild("m_uipos/m_AttackTeamGroup").gameObject;
		m_Button_AdjustTeaqm = base.gameObject.transform.FindChild("m_uipos/m_Button_AdjustTeaqm").gameObject;
		m_Button_BuyChange = base.gameObject.transform.FindChild("m_uipos/m_Button_BuyChange").gameObject;
		m_Button_Change = base.gameObject.transform.FindChild("m_uipos/m_Button_Change").gameObject;
		m_Button_charge1 = base.gameObject.transform.FindChild("m_uipos/m_Button_charge1").gameObject;
		m_Button_charge2 = base.gameObject.transform.FindChild("m_uipos/m_Button_charge2").gameObject;
		m_Button_ClearTime = base.gameObject.transform.FindChild("m_uipos/m_Button_ClearTime").gameObject;
		m_Button_Close = base.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		m_Button_ClosePrice = base.gameObject.transform.FindChild("m_uipos/m_Button_ClosePrice").gameObject;
		m_Button_Confirm = base.gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
		m_Button_GetReward = base.gameObject.transform.FindChild("m_uipos/m_Button_GetReward").gameObject;
		m_Button_LeagueHelp = base.gameObject.transform.FindChild("m_uipos/m_Button_LeagueHelp").gameObject;
		m_Button_MyDanConfirm = base.gameObject.transform.FindChild("m_uipos/m_Button_MyDanConfirm").gameObject;
		m_Button_PvpShop1 = base.gameObject.transform.FindChild("m_uipos/m_Button_PvpShop1").gameObject;
		m_Button_PvpShop2 = base.gameObject.transform.FindChild("m_uipos/m_Button_PvpShop2").gameObject;
		m_Button_Rank = base.gameObject.transform.FindChild("m_uipos/m_Button_Rank").gameObject;
		m_Button_Rule = base.gameObject.transform.FindChild("m_uipos/m_Button_Rule").gameObject;
		m_Button_Share = base.gameObject.transform.FindChild("m_uipos/m_Button_Share").gameObject;
		m_Button_ViewSeasonReward = base.gameObject.transform.FindChild("m_uipos/m_Button_ViewSeasonReward").gameObject;
		m_Button_WarDate = base.gameObject.transform.FindChild("m_uipos/m_Button_WarDate").gameObject;
		m_GameObject_BuyNum = base.gameObject.transform.FindChild("m_uipos/m_GameObject_BuyNum").gameObject;
		m_GameObject_ChoseShop = base.gameObject.transform.FindChild("m_uipos/m_GameObject_ChoseShop").gameObject;
		m_GameObject_ClearTime = base.gameObject.transform.FindChild("m_uipos/m_GameObject_ClearTime").gameObject;
		m_GameObject_DailyRewardPos = base.gameObject.transform.FindChild("m_uipos/m_GameObject_DailyRewardPos").gameObject;
		m_GameObject_MyDanUp = base.gameObject.transform.FindChild("m_uipos/m_GameObject_MyDanUp").gameObject;
		m_GameObject_MyDanUpEffPos = base.gameObject.transform.FindChild("m_uipos/m_GameObject_MyDanUpEffPos").gameObject;
		m_GameObject_PeakRewardPos = base.gameObject.transform.FindChild("m_uipos/m_GameObject_PeakRewardPos").gameObject;
		m_GameObject_Player = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Player").gameObject;
		m_GameObject_Player1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Player1").gameObject;
		m_GameObject_Price = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Price").gameObject;
		m_GameObject_VipTips = base.gameObject.transform.FindChild("m_uipos/m_GameObject_VipTips").gameObject;
		m_Label_AttackGunName = base.gameObject.transform.FindChild("m_uipos/m_Label_AttackGunName").GetComponent<UILabel>();
		m_Label_BuyNum = base.gameObject.transform.FindChild("m_uipos/m_Label_BuyNum").GetComponent<UILabel>();
		m_Label_ClearTimePrice = base.gameObject.transform.FindChild("m_uipos/m_Label_ClearTimePrice").GetComponent<UILabel>();
		m_Label_Countdown = base.gameObject.transform.FindChild("m_uipos/m_Label_Countdown").GetComponent<UILabel>();
		m_Label_FightNum = base.gameObject.transform.FindChild("m_uipos/m_Label_FightNum").GetComponent<UILabel>();
		m_Label_LastTime = base.gameObject.transform.FindChild("m_uipos/m_Label_LastTime").GetComponent<UILabel>();
		m_Label_MyDanUpDanName = base.gameObject.transform.FindChild("m_uipos/m_Label_MyDanUpDanName").GetComponent<UILabel>();
		m_Label_MyRankNum = base.gameObject.transform.FindChild("m_uipos/m_Label_MyRankNum").GetComponent<UILabel>();
		m_Label_NoRank = base.gameObject.transform.FindChild("m_uipos/m_Label_NoRank").GetComponent<UILabel>();
		m_Label_PeakRewardTips = base.gameObject.transform.FindChild("m_uipos/m_Label_PeakRewardTips").GetComponent<UILabel>();
		m_Label_Price = base.gameObject.transform.FindChild("m_uipos/m_Label_Price").GetComponent<UILabel>();
		m_Label_pvpcurrencyNum = base.gameObject.transform.FindChild("m_uipos/m_Label_pvpcurrencyNum").GetComponent<UILabel>();
		m_Label_PvpPvpShop1Name = base.gameObject.transform.FindChild("m_uipos/m_Label_PvpPvpShop1Name").GetComponent<UILabel>();
		m_Label_PvpPvpShop2Name = base.gameObject.transform.FindChild("m_uipos/m_Label_PvpPvpShop2Name").GetComponent<UILabel>();
		m_Label_SeasonScoreRankTopLvGroup = base.gameObject.transform.FindChild("m_uipos/m_Label_SeasonScoreRankTopLvGroup").GetComponent<UILabel>();
		m_Label_SeasonTimeNum = base.gameObject.transform.FindChild("m_uipos/m_Label_SeasonTimeNum").GetComponent<UILabel>();
		m_Label_SummonLvNum = base.gameObject.transform.FindChild("m_uipos/m_Label_SummonLvNum").GetComponent<UILabel>();
		// Every path here is exactly one level under m_uipos. A control moved into m_LeftCenter,
		// m_RightCenter or any other container needs that container added to its path string, as
		// in "m_uipos/m_LeftCenter/m_Button_Rank".
		m_LeftCenter = base.gameObject.transform.FindChild("m_uipos/m_LeftCenter").gameObject;
		m_RightCenter = base.gameObject.transform.FindChild("m_uipos/m_RightCenter").gameObject;
		m_Sprite_AttackGun = base.gameObject.transform.FindChild("m_uipos/m_Sprite_AttackGun").GetComponent<UISprite>();
		m_Sprite_AttackGunLock = base.gameObject.transform.FindChild("m_uipos/m_Sprite_AttackGunLock").GetComponent<UISprite>();
		m_Sprite_ChoseShopBlackClose = base.gameObject.transform.FindChild("m_uipos/m_Sprite_ChoseShopBlackClose").GetComponent<UISprite>();
		m_Sprite_MyDanUP = base.gameObject.transform.FindChild("m_uipos/m_Sprite_MyDanUP").GetComponent<UISprite>();
		m_Sprite_PShopRedPoint = base.gameObject.transform.FindChild("m_uipos/m_Sprite_PShopRedPoint").GetComponent<UISprite>();
		m_Sprite_RockPrice = base.gameObject.transform.FindChild("m_uipos/m_Sprite_RockPrice").GetComponent<UISprite>();
		m_Sprite_SummonIcon = base.gameObject.transform.FindChild("m_uipos/m_Sprite_SummonIcon").GetComponent<UISprite>();
		m_Sprite_WarDateResPoint = base.gameObject.transform.FindChild("m_uipos/m_Sprite_WarDateResPoint").GetComponent<UISprite>();
		m_SummonPos = base.gameObject.transform.FindChild("m_uipos/m_SummonPos").gameObject;
		// This is the last lookup; if every earlier path resolved, all 60 fields are set once it
		// returns.
		m_TopTitle = base.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
	}
}
