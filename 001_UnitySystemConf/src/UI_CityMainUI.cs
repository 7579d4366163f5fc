/*
 * Binds the city main screen's widgets to fields by looking up fixed child paths under the
 * script's own GameObject. The fields hold UISprite and UILabel components or plain GameObjects.
 * They stay null until InitView, an override of the UIScriptInfo base, fills them all in one pass.
 * Each lookup starts again from this.gameObject.transform with the full slash-separated path, so
 * no assignment depends on another and their order only follows the hierarchy layout. The path
 * strings mirror a hierarchy rooted at uipos_CityMain, so renaming or moving a node there means
 * changing the matching string here as well.
 */
using UnityEngine;

/// <summary>
/// Holds one reference per widget the screen uses. No field has an initializer and there is no
/// constructor, so each one stays null until InitView assigns it or other code sets it directly.
/// </summary>
public class UI_CityMainUI : UIScriptInfo
{
	/// <summary>
	/// Avatar group: m_Avatar is the container node, and the fields from here down to m_Label_Rank
	/// are found under the path uipos_CityMain/m_Avatar. Sprite and label fields hold the component
	/// itself rather than its GameObject, so the node must be reached through the component's
	/// gameObject property when needed.
	/// </summary>
	public GameObject m_Avatar;
	public UISprite m_Sprite_Duke;
	public GameObject m_Button_AvatarMain;
	public UISprite m_Head_Avatar;
	public UILabel m_Label_AvatarLevel;
	public UILabel m_Label_AvatarName;
	public UILabel m_Label_AvatarTitle;
	public UISprite m_Sprite_AvatarTitle;
	public UISprite m_Sprite_PowerBG;
	/// <summary>
	/// Effect anchor kept as a GameObject. Its node sits inside m_Sprite_PowerBG, one level deeper
	/// than the neighbouring avatar widgets, so it moves with that sprite in the transform
	/// hierarchy.
	/// </summary>
	public GameObject m_PowerEffPos;
	public UILabel m_Label_PowerNum;
	public UISprite m_VipLevel_Avatar;
	public UISprite m_VipLevel_BG;
	/// <summary>
	/// Like m_PowerEffPos, this anchor is a child of a background sprite, m_VipLevel_BG, rather
	/// than a direct child of m_Avatar.
	/// </summary>
	public GameObject m_VipEffPos;
	public UILabel m_Label_VipLevel;
	public UISprite m_HeadQuality_Avatar;
	/// <summary>
	/// The mail and rank buttons are also inside m_Avatar. Their point sprite and labels are
	/// children of each button node, not of m_Avatar directly.
	/// </summary>
	public GameObject m_Button_Mail;
	public UISprite m_Sprite_MailPoint;
	public UILabel m_Label_Mail;
	public GameObject m_Button_Rank;
	public UILabel m_Label_Rank;
	/// <summary>
	/// Activity area: m_Activitypos is the outer container and m_Panel is its child. Every entry
	/// from m_Button_Bar down to m_Sprite_FestivalActivityPoint sits somewhere under
	/// m_Panel/Buttonpos. Buttonpos itself has no field and only appears as a segment in the paths.
	/// </summary>
	public GameObject m_Activitypos;
	public GameObject m_Panel;
	public GameObject m_Button_Bar;
	public UISprite m_Background_Bar;
	public UISprite m_Sprite_BarPoint;
	public GameObject m_BarEffPos;
	/// <summary>
	/// Typed as a UISprite, yet its node is also the parent of the next three lookups, whose paths
	/// go through m_HotHeroNotice.
	/// </summary>
	public UISprite m_HotHeroNotice;
	public UISprite m_Background_HotHeroNotice;
	public UILabel m_Label_HotHeroNoticeText;
	public UISprite m_HotHeroNotice_chosen_pos;
	public UILabel m_Label_Bar;
	public GameObject m_Button_Shop;
	public UISprite m_Sprite_ShopGroupPoint;
	public UILabel m_Label_Shop;
	public GameObject m_Button_MonthCard;
	public UILabel m_Label_MonthCard;
	public UISprite m_Sprite_RedPointMonthCard;
	public GameObject m_Signin;
	public UISprite m_Background_Signin;
	public UISprite m_Sprite_SigninPoint;
	public GameObject m_SigninEffPos;
	public UILabel m_Label_Signin;
	/// <summary>
	/// The new-server entry has two separate effect anchor nodes, each stored as its own GameObject
	/// field.
	/// </summary>
	public GameObject m_Button_NewSever;
	public UISprite m_Sprite_SeverPoint;
	public GameObject m_NewSeverEffPos;
	public GameObject m_NewSeverEffPos2;
	public UILabel m_Label_NewSever;
	public UISprite m_Background_NewSever;
	public GameObject m_Button_TurnTable;
	public UILabel m_Label_TurnTableTime;
	public UILabel m_Label_TurnTable;
	/// <summary>
	/// The push-pop node sits under the turn-table button, and m_GameObject_opentip is nested one
	/// level further inside it.
	/// </summary>
	public GameObject m_GameObject_TurnTablePushPop;
	public GameObject m_GameObject_opentip;
	/// <summary>
	/// The first-recharge entry is found by the name m_FirstRecharge, without the m_Button_ prefix
	/// most sibling entries use, and carries three distinct effect anchor nodes.
	/// </summary>
	public GameObject m_FirstRecharge;
	public UISprite m_Background_FirstRecharge;
	public GameObject m_FirstRechargeEffPos;
	public GameObject m_FirstRechargeEffPos2;
	public GameObject m_FirstRechargeEffPos3;
	public UISprite m_Sprite_FirstRecharge;
	public UILabel m_Label_FirstRecharge;
	public GameObject m_Button_RechargePack;
	public UILabel m_Label_RechargePackTime;
	public UISprite m_Sprite_RechargePackPoint;
	public UILabel m_Label_RechargePack;
	public UISprite m_Background_RechargePackEffPos;
	/// <summary>
	/// The hierarchy node for this button is named m_Button_RechargheroPack while its children use
	/// RechargeHeroPack. Lookups compare names exactly, so each path must keep the spelling of the
	/// node it targets.
	/// </summary>
	public GameObject m_Button_RechargheroPack;
	public UILabel m_Label_RechargeHeroPackTime;
	public UISprite m_Sprite_RechargeHeroPackPoint;
	public UILabel m_Label_RechargeHeroPack;
	public GameObject m_Button_Activity;
	public UISprite m_Background_Activity;
	public UISprite m_Sprite_ActivityPoint;
	public UILabel m_Label_Activity;
	public UILabel m_Label_ActivityTime;
	/// <summary>
	/// Three shop slots and two labels live under GameObject_ActShopGroup, a node with no field of
	/// its own. The time and name labels are children of the group rather than of any single slot.
	/// </summary>
	public GameObject m_ActShopID3;
	public UISprite m_Sprite_ActShopID3;
	public GameObject m_ActShopID4;
	public UISprite m_Sprite_ActShopID4;
	public GameObject m_ActShopID5;
	public UISprite m_Sprite_ActShopID5;
	public UILabel m_Label_ActShopTime;
	public UILabel m_Label_ActShopName;
	public GameObject m_Button_NewServerActivity;
	public UISprite m_Background_NewServerActivity;
	public UILabel m_Label_NewServerActivity;
	public UISprite m_Sprite_NewServerActivity;
	public UILabel m_Label_NewServerActivityTime;
	public GameObject m_Button_RechargeGift;
	public UISprite m_Background_RechargeGift;
	public UILabel m_Label_RechargeGift;
	public UILabel m_Label_RechargeGiftTime;
	public GameObject m_Button_LevelGift;
	public UISprite m_Background_LevelGift;
	public UILabel m_Label_LevelGift;
	public UILabel m_Label_LevelGiftTime;
	public GameObject m_Button_FestivalActivity;
	public UILabel m_Label_FestivalActivity;
	public UISprite m_Sprite_FestivalActivityPoint;
	/// <summary>
	/// These four widgets are found under m_Activitypos/OpenStatus, a sibling of m_Panel, so they
	/// are not descendants of m_Panel in the hierarchy.
	/// </summary>
	public GameObject m_Button_MainCityAcitivity;
	public UISprite m_Sprite_MainCityAcitivityplus;
	public UISprite m_Sprite_MainCityAcitivityblackbg;
	public UISprite m_Sprite_MainCityAcitivityRed;
	/// <summary>
	/// The chat entry hangs directly under uipos_CityMain. m_Sprite_chatPoint2 and
	/// m_Label_unionchatPointNum are children of m_Sprite_chatPoint, not of the button.
	/// </summary>
	public GameObject m_Button_chatinto;
	public UISprite m_Sprite_chatPoint;
	public UISprite m_Sprite_chatPoint2;
	public UILabel m_Label_unionchatPointNum;
	/// <summary>
	/// m_Buttonallpos groups the mission, PvP and hard-challenge nodes. m_HardChallenge is stored
	/// only as a GameObject, and InitView looks up no children beneath it.
	/// </summary>
	public GameObject m_Buttonallpos;
	public GameObject m_MissionEnter;
	public UILabel m_Label_MajorCityFrame;
	public GameObject m_Pvp;
	public UISprite m_Sprite_PvPPoint;
	public UILabel m_Label_CaseTime;
	public UILabel m_Label_Pvp;
	public GameObject m_HardChallenge;
	/// <summary>
	/// m_ConsumePos is the container for the lead, hero list, army group, task and main city
	/// entries and the war-choice anchor, each found one level below it.
	/// </summary>
	public GameObject m_ConsumePos;
	public GameObject m_Lead;
	public UISprite m_Background_Lead;
	public UISprite m_Sprite_LeadPoint;
	public UILabel m_Label_Lead;
	public GameObject m_HeroList;
	public UISprite m_Sprite_HeroListPoint;
	public UILabel m_Label_HeroList;
	public GameObject m_Button_ArmyGroup;
	public UISprite m_Sprite_ArmyGroupPoint;
	public UILabel m_Label_ArmyGroup;
	public GameObject m_Task;
	public UISprite m_Background_Task;
	public UISprite m_Sprite_TaskPoint;
	public UILabel m_Label_Task;
	public GameObject m_Button_MainCity;
	public UISprite m_Background_MainCity;
	public UISprite m_Sprite_plus;
	public UISprite m_Sprite_MainCityRed;
	public GameObject m_GameObject_WarChoicePos;
	/// <summary>
	/// The two notice anchors and the two sprites that follow are direct children of
	/// uipos_CityMain, outside every container group above.
	/// </summary>
	public GameObject m_NoticeCityPos;
	public GameObject m_NoticeWorldPos;
	public UISprite m_Sprite_BlackEdg;
	public UISprite m_Background_blackbg;
	 
 	/// <summary>
 	/// Fills the fields from the hierarchy under this object in declaration order. If a path
 	/// matches no node, FindChild returns null and the following .gameObject or GetComponent call
 	/// throws NullReferenceException. That ends the method at that point and leaves every later
 	/// field as it was. A node that exists but lacks the requested component does not throw:
 	/// GetComponent returns null and the field is quietly set to null. Calling InitView again
 	/// repeats every lookup and overwrites each field with the new result.
 	/// </summary>
 	public override void InitView()
	{
		// Unity overloads == for its objects, so this guard also returns when the GameObject has
		// been destroyed, not only when the reference is null. In either case no field is
		// assigned.
		if (null == this.gameObject)
		{
			// Returning here leaves every field with its previous value, which is null unless
			// something assigned it earlier.
			return;
		}
		// Each path is resolved relative to this.gameObject.transform, with every '/' stepping
		// down one level. For example, "uipos_CityMain/m_Avatar" first finds the child
		// uipos_CityMain and then its child m_Avatar. Names are compared exactly, including case.
		m_Avatar = this.gameObject.transform.FindChild("uipos_CityMain/m_Avatar").gameObject;
		// For component fields the node is found first and GetComponent<UISprite>() is then called
		// on that same node. The component must be attached to that exact node, because
		// GetComponent does not search its children.
		m_Sprite_Duke = this.gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Sprite_Duke").GetComponent<UISprite>();
		m_Button_AvatarMain = this.gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Button_AvatarMain").gameObject;
		m_Head_Avatar = this.gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Head_Avatar").GetComponent<UISprite>();
		m_Label_AvatarLevel = this.gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Label_AvatarLevel").GetComponent<UILabel>();
		m_Label_AvatarName = this.gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Label_AvatarName").GetComponent<UILabel>();
		m_Label_AvatarTitle = this.gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Label_AvatarTitle").GetComponent<UILabel>();
		m_Sprite_AvatarTitle = this.gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Sprite_AvatarTitle").GetComponent<UISprite>();
		m_Sprite_PowerBG = this.gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Sprite_PowerBG").GetComponent<UISprite>();
		// The path passes through m_Sprite_PowerBG, so moving m_PowerEffPos elsewhere in the
		// hierarchy also requires editing this string.
		m_PowerEffPos = this.gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Sprite_PowerBG/m_PowerEffPos").gameObject;
		m_Label_PowerNum = this.gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Label_PowerNum").GetComponent<UILabel>();
		m_VipLevel_Avatar = this.gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_VipLevel_Avatar").GetComponent<UISprite>();
		m_VipLevel_BG = this.gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_VipLevel_BG").GetComponent<UISprite>();
		// Resolved through m_VipLevel_BG in the same way as the power anchor above.
		m_VipEffPos = this.gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_VipLevel_BG/m_VipEffPos").gameObject;
		m_Label_VipLevel = this.gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Label_VipLevel").GetComponent<UILabel>();
		m_HeadQuality_Avatar = this.gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_HeadQuality_Avatar").GetComponent<UISprite>();
		// The mail button and its two children share the prefix
		// uipos_CityMain/m_Avatar/m_Button_Mail. Renaming the button node breaks all three lookups
		// at once.
		m_Button_Mail = this.gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Button_Mail").gameObject;
		m_Sprite_MailPoint = this.gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Button_Mail/m_Sprite_MailPoint").GetComponent<UISprite>();
		m_Label_Mail = this.gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Button_Mail/m_Label_Mail").GetComponent<UILabel>();
		m_Button_Rank = this.gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Button_Rank").gameObject;
		m_Label_Rank = this.gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Button_Rank/m_Label_Rank").GetComponent<UILabel>();
		m_Activitypos = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos").gameObject;
		// Both the container and m_Panel get fields, but the later activity lookups do not start
		// from either one. Each still walks from the root through m_Activitypos/m_Panel.
		m_Panel = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel").gameObject;
		// From here on every activity lookup repeats the full prefix down to Buttonpos. Each call
		// walks all of those levels again instead of reusing a stored parent transform.
		m_Button_Bar = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_Bar").gameObject;
		m_Background_Bar = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_Bar/m_Background_Bar").GetComponent<UISprite>();
		m_Sprite_BarPoint = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_Bar/m_Sprite_BarPoint").GetComponent<UISprite>();
		m_BarEffPos = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_Bar/m_BarEffPos").gameObject;
		m_HotHeroNotice = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_Bar/m_HotHeroNotice").GetComponent<UISprite>();
		// Resolved through m_HotHeroNotice, so these three children depend on that sprite's node
		// keeping its name and place under m_Button_Bar.
		m_Background_HotHeroNotice = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_Bar/m_HotHeroNotice/m_Background_HotHeroNotice").GetComponent<UISprite>();
		m_Label_HotHeroNoticeText = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_Bar/m_HotHeroNotice/m_Label_HotHeroNoticeText").GetComponent<UILabel>();
		m_HotHeroNotice_chosen_pos = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_Bar/m_HotHeroNotice/m_HotHeroNotice_chosen_pos").GetComponent<UISprite>();
		m_Label_Bar = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_Bar/m_Label_Bar").GetComponent<UILabel>();
		m_Button_Shop = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_Shop").gameObject;
		m_Sprite_ShopGroupPoint = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_Shop/m_Sprite_ShopGroupPoint").GetComponent<UISprite>();
		m_Label_Shop = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_Shop/m_Label_Shop").GetComponent<UILabel>();
		m_Button_MonthCard = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_MonthCard").gameObject;
		m_Label_MonthCard = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_MonthCard/m_Label_MonthCard").GetComponent<UILabel>();
		m_Sprite_RedPointMonthCard = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_MonthCard/m_Sprite_RedPointMonthCard").GetComponent<UISprite>();
		m_Signin = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Signin").gameObject;
		m_Background_Signin = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Signin/m_Background_Signin").GetComponent<UISprite>();
		m_Sprite_SigninPoint = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Signin/m_Sprite_SigninPoint").GetComponent<UISprite>();
		m_SigninEffPos = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Signin/m_SigninEffPos").gameObject;
		m_Label_Signin = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Signin/m_Label_Signin").GetComponent<UILabel>();
		m_Button_NewSever = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_NewSever").gameObject;
		m_Sprite_SeverPoint = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_NewSever/m_Sprite_SeverPoint").GetComponent<UISprite>();
		m_NewSeverEffPos = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_NewSever/m_NewSeverEffPos").gameObject;
		m_NewSeverEffPos2 = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_NewSever/m_NewSeverEffPos2").gameObject;
		m_Label_NewSever = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_NewSever/m_Label_NewSever").GetComponent<UILabel>();
		m_Background_NewSever = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_NewSever/m_Background_NewSever").GetComponent<UISprite>();
		m_Button_TurnTable = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_TurnTable").gameObject;
		m_Label_TurnTableTime = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_TurnTable/m_Label_TurnTableTime").GetComponent<UILabel>();
		m_Label_TurnTable = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_TurnTable/m_Label_TurnTable").GetComponent<UILabel>();
		m_GameObject_TurnTablePushPop = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_TurnTable/m_GameObject_TurnTablePushPop").gameObject;
		// Needs both m_Button_TurnTable and m_GameObject_TurnTablePushPop in its path. A failure
		// at either level throws here and stops the remaining lookups.
		m_GameObject_opentip = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_TurnTable/m_GameObject_TurnTablePushPop/m_GameObject_opentip").gameObject;
		m_FirstRecharge = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_FirstRecharge").gameObject;
		m_Background_FirstRecharge = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_FirstRecharge/m_Background_FirstRecharge").GetComponent<UISprite>();
		m_FirstRechargeEffPos = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_FirstRecharge/m_FirstRechargeEffPos").gameObject;
		m_FirstRechargeEffPos2 = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_FirstRecharge/m_FirstRechargeEffPos2").gameObject;
		m_FirstRechargeEffPos3 = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_FirstRecharge/m_FirstRechargeEffPos3").gameObject;
		m_Sprite_FirstRecharge = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_FirstRecharge/m_Sprite_FirstRecharge").GetComponent<UISprite>();
		m_Label_FirstRecharge = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_FirstRecharge/m_Label_FirstRecharge").GetComponent<UILabel>();
		m_Button_RechargePack = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_RechargePack").gameObject;
		m_Label_RechargePackTime = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_RechargePack/m_Label_RechargePackTime").GetComponent<UILabel>();
		m_Sprite_RechargePackPoint = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_RechargePack/m_Sprite_RechargePackPoint").GetComponent<UISprite>();
		m_Label_RechargePack = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_RechargePack/m_Label_RechargePack").GetComponent<UILabel>();
		// This lookup asks for a UISprite component even though the node name ends in EffPos; the
		// field is null if that node carries no UISprite.
		m_Background_RechargePackEffPos = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_RechargePack/m_Background_RechargePackEffPos").GetComponent<UISprite>();
		m_Button_RechargheroPack = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_RechargheroPack").gameObject;
		m_Label_RechargeHeroPackTime = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_RechargheroPack/m_Label_RechargeHeroPackTime").GetComponent<UILabel>();
		m_Sprite_RechargeHeroPackPoint = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_RechargheroPack/m_Sprite_RechargeHeroPackPoint").GetComponent<UISprite>();
		m_Label_RechargeHeroPack = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_RechargheroPack/m_Label_RechargeHeroPack").GetComponent<UILabel>();
		m_Button_Activity = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_Activity").gameObject;
		m_Background_Activity = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_Activity/m_Background_Activity").GetComponent<UISprite>();
		m_Sprite_ActivityPoint = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_Activity/m_Sprite_ActivityPoint").GetComponent<UISprite>();
		m_Label_Activity = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_Activity/m_Label_Activity").GetComponent<UILabel>();
		m_Label_ActivityTime = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_Activity/m_Label_ActivityTime").GetComponent<UILabel>();
		// The shop slots are resolved through GameObject_ActShopGroup. Because that group has no
		// field, its name exists only inside these six path strings.
		m_ActShopID3 = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/GameObject_ActShopGroup/m_ActShopID3").gameObject;
		m_Sprite_ActShopID3 = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/GameObject_ActShopGroup/m_ActShopID3/m_Sprite_ActShopID3").GetComponent<UISprite>();
		m_ActShopID4 = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/GameObject_ActShopGroup/m_ActShopID4").gameObject;
		m_Sprite_ActShopID4 = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/GameObject_ActShopGroup/m_ActShopID4/m_Sprite_ActShopID4").GetComponent<UISprite>();
		m_ActShopID5 = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/GameObject_ActShopGroup/m_ActShopID5").gameObject;
		m_Sprite_ActShopID5 = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/GameObject_ActShopGroup/m_ActShopID5/m_Sprite_ActShopID5").GetComponent<UISprite>();
		// The time and name labels are looked up directly under the group node, so they are shared
		// by all three slots.
		m_Label_ActShopTime = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/GameObject_ActShopGroup/m_Label_ActShopTime").GetComponent<UILabel>();
		m_Label_ActShopName = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/GameObject_ActShopGroup/m_Label_ActShopName").GetComponent<UILabel>();
		m_Button_NewServerActivity = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_NewServerActivity").gameObject;
		m_Background_NewServerActivity = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_NewServerActivity/m_Background_NewServerActivity").GetComponent<UISprite>();
		m_Label_NewServerActivity = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_NewServerActivity/m_Label_NewServerActivity").GetComponent<UILabel>();
		m_Sprite_NewServerActivity = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_NewServerActivity/m_Sprite_NewServerActivity").GetComponent<UISprite>();
		m_Label_NewServerActivityTime = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_NewServerActivity/m_Label_NewServerActivityTime").GetComponent<UILabel>();
		m_Button_RechargeGift = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_RechargeGift").gameObject;
		m_Background_RechargeGift = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_RechargeGift/m_Background_RechargeGift").GetComponent<UISprite>();
		m_Label_RechargeGift = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_RechargeGift/m_Label_RechargeGift").GetComponent<UILabel>();
		m_Label_RechargeGiftTime = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_RechargeGift/m_Label_RechargeGiftTime").GetComponent<UILabel>();
		m_Button_LevelGift = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_LevelGift").gameObject;
		m_Background_LevelGift = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_LevelGift/m_Background_LevelGift").GetComponent<UISprite>();
		m_Label_LevelGift = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_LevelGift/m_Label_LevelGift").GetComponent<UILabel>();
		m_Label_LevelGiftTime = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_LevelGift/m_Label_LevelGiftTime").GetComponent<UILabel>();
		m_Button_FestivalActivity = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_FestivalActivity").gameObject;
		m_Label_FestivalActivity = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_FestivalActivity/m_Label_FestivalActivity").GetComponent<UILabel>();
		m_Sprite_FestivalActivityPoint = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_FestivalActivity/m_Sprite_FestivalActivityPoint").GetComponent<UISprite>();
		// OpenStatus is a sibling of m_Panel under m_Activitypos, so this path leaves out
		// m_Panel/Buttonpos.
		m_Button_MainCityAcitivity = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/OpenStatus/m_Button_MainCityAcitivity").gameObject;
		m_Sprite_MainCityAcitivityplus = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/OpenStatus/m_Button_MainCityAcitivity/m_Sprite_MainCityAcitivityplus").GetComponent<UISprite>();
		m_Sprite_MainCityAcitivityblackbg = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/OpenStatus/m_Button_MainCityAcitivity/m_Sprite_MainCityAcitivityblackbg").GetComponent<UISprite>();
		m_Sprite_MainCityAcitivityRed = this.gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/OpenStatus/m_Button_MainCityAcitivity/m_Sprite_MainCityAcitivityRed").GetComponent<UISprite>();
		// The chat button is a direct child of uipos_CityMain, outside both the avatar and
		// activity containers.
		m_Button_chatinto = this.gameObject.transform.FindChild("uipos_CityMain/m_Button_chatinto").gameObject;
		m_Sprite_chatPoint = this.gameObject.transform.FindChild("uipos_CityMain/m_Button_chatinto/m_Sprite_chatPoint").GetComponent<UISprite>();
		// These two lookups go through m_Sprite_chatPoint, so they succeed only while that sprite
		// node keeps its children.
		m_Sprite_chatPoint2 = this.gameObject.transform.FindChild("uipos_CityMain/m_Button_chatinto/m_Sprite_chatPoint/m_Sprite_chatPoint2").GetComponent<UISprite>();
		m_Label_unionchatPointNum = this.gameObject.transform.FindChild("uipos_CityMain/m_Button_chatinto/m_Sprite_chatPoint/m_Label_unionchatPointNum").GetComponent<UILabel>();
		m_Buttonallpos = this.gameObject.transform.FindChild("uipos_CityMain/m_Buttonallpos").gameObject;
		// The mission entry and its frame label are found one level and two levels below
		// m_Buttonallpos.
		m_MissionEnter = this.gameObject.transform.FindChild("uipos_CityMain/m_Buttonallpos/m_MissionEnter").gameObject;
		m_Label_MajorCityFrame = this.gameObject.transform.FindChild("uipos_CityMain/m_Buttonallpos/m_MissionEnter/m_Label_MajorCityFrame").GetComponent<UILabel>();
		m_Pvp = this.gameObject.transform.FindChild("uipos_CityMain/m_Buttonallpos/m_Pvp").gameObject;
		m_Sprite_PvPPoint = this.gameObject.transform.FindChild("uipos_CityMain/m_Buttonallpos/m_Pvp/m_Sprite_PvPPoint").GetComponent<UISprite>();
		m_Label_CaseTime = this.gameObject.transform.FindChild("uipos_CityMain/m_Buttonallpos/m_Pvp/m_Label_CaseTime").GetComponent<UILabel>();
		m_Label_Pvp = this.gameObject.transform.FindChild("uipos_CityMain/m_Buttonallpos/m_Pvp/m_Label_Pvp").GetComponent<UILabel>();
		// Only the node is fetched here; no child of m_HardChallenge is looked up.
		m_HardChallenge = this.gameObject.transform.FindChild("uipos_CityMain/m_Buttonallpos/m_HardChallenge").gameObject;
		// Consume group: each following entry path starts with uipos_CityMain/m_ConsumePos, and
		// the child widgets are one level below their entry node.
		m_ConsumePos = this.gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos").gameObject;
		m_Lead = this.gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Lead").gameObject;
		m_Background_Lead = this.gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Lead/m_Background_Lead").GetComponent<UISprite>();
		m_Sprite_LeadPoint = this.gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Lead/m_Sprite_LeadPoint").GetComponent<UISprite>();
		m_Label_Lead = this.gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Lead/m_Label_Lead").GetComponent<UILabel>();
		m_HeroList = this.gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_HeroList").gameObject;
		m_Sprite_HeroListPoint = this.gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_HeroList/m_Sprite_HeroListPoint").GetComponent<UISprite>();
		m_Label_HeroList = this.gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_HeroList/m_Label_HeroList").GetComponent<UILabel>();
		m_Button_ArmyGroup = this.gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_ArmyGroup").gameObject;
		m_Sprite_ArmyGroupPoint = this.gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_ArmyGroup/m_Sprite_ArmyGroupPoint").GetComponent<UISprite>();
		m_Label_ArmyGroup = this.gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_ArmyGroup/m_Label_ArmyGroup").GetComponent<UILabel>();
		m_Task = this.gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Task").gameObject;
		m_Background_Task = this.gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Task/m_Background_Task").GetComponent<UISprite>();
		m_Sprite_TaskPoint = this.gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Task/m_Sprite_TaskPoint").GetComponent<UISprite>();
		m_Label_Task = this.gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Task/m_Label_Task").GetComponent<UILabel>();
		m_Button_MainCity = this.gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_MainCity").gameObject;
		m_Background_MainCity = this.gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_MainCity/m_Background_MainCity").GetComponent<UISprite>();
		m_Sprite_plus = this.gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_MainCity/m_Sprite_plus").GetComponent<UISprite>();
		m_Sprite_MainCityRed = this.gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_MainCity/m_Sprite_MainCityRed").GetComponent<UISprite>();
		// The war-choice anchor is stored as a bare GameObject under m_ConsumePos, with no child
		// lookups.
		m_GameObject_WarChoicePos = this.gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_GameObject_WarChoicePos").gameObject;
		// The two notice anchors are fetched as GameObjects directly under uipos_CityMain.
		m_NoticeCityPos = this.gameObject.transform.FindChild("uipos_CityMain/m_NoticeCityPos").gameObject;
		m_NoticeWorldPos = this.gameObject.transform.FindChild("uipos_CityMain/m_NoticeWorldPos").gameObject;
		m_Sprite_BlackEdg = this.gameObject.transform.FindChild("uipos_CityMain/m_Sprite_BlackEdg").GetComponent<UISprite>();
		// Last assignment. Reaching the end means every path resolved to a node, though any sprite
		// or label field may still be null if its node lacked that component.
		m_Background_blackbg = this.gameObject.transform.FindChild("uipos_CityMain/m_Background_blackbg").GetComponent<UISprite>();
	}
}
