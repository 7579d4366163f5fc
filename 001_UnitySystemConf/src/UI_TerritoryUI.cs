/*
 * Binds one UI prefab's nodes to typed fields so other code can reach its widgets without
 * searching the hierarchy again. The caller runs InitView once the prefab's root object exists.
 * InitView walks from the root transform by fixed path strings. It stores the GameObject for
 * container, button and position nodes, and the UISprite, UILabel or UISlider component for
 * widgets. The paths split into three trees: the main panel under m_uipos, the hero-selection
 * panel under m_GameObject_AddHero, and two background sprites that sit directly under the root.
 */
using UnityEngine;

/// <summary>
/// The base class UIScriptInfo is where InitView is declared as overridable. This subclass only
/// fills fields and holds no behaviour of its own.
/// </summary>
public class UI_TerritoryUI : UIScriptInfo {


	/// <summary>
	/// Root of the main panel. Every field declared before m_GameObject_AddHero is found under this
	/// node.
	/// </summary>
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public GameObject m_CloseButton;
	public UISprite m_Sprite_topbg;
	public UILabel m_Label_Title;
	/// <summary>
	/// Container for the map view. The fields from m_Sprite_bgc1 through m_GameObject_SoulInfo and
	/// its timer widgets are all looked up under this node.
	/// </summary>
	public GameObject m_GameObject_ExploreMap;
	public UISprite m_Sprite_bgc1;
	public UISprite m_Sprite_bgc2;
	public UISprite m_Sprite_bgc5;
	public UISprite m_Sprite_bg2;
	public UILabel m_Label_MapTitle;
	/// <summary>
	/// Groups the explore-state widgets: the panel with its label, a description label, the reward
	/// button and the next-reward-time label.
	/// </summary>
	public GameObject m_GameObject_Exploring;
	public GameObject m_MapExplorPanel;
	public UILabel m_Label_MapExploring;
	public UILabel m_Label_ExploreDec3;
	public GameObject m_Button_GetReward;
	public UILabel m_Label_TerritoryRewardNextTime;
	public GameObject m_Button_Help;
	/// <summary>
	/// Three background groups follow, found under GameObject_day, GameObject_night and
	/// GameObject_dusk. Each has one sprite and some effect position objects: three for day, three
	/// for night and two for dusk.
	/// </summary>
	public UISprite m_Sprite_daybg;
	public GameObject m_GameObject_EffectPosDay1;
	public GameObject m_GameObject_EffectPosDay2;
	public GameObject m_GameObject_EffectPosDay3;
	public GameObject m_GameObject_EffectPosNight1;
	public UISprite m_Sprite_nightbg;
	public GameObject m_GameObject_EffectPosNight2;
	public GameObject m_GameObject_EffectPosNight3;
	public UISprite m_Sprite_duskbg;
	public GameObject m_GameObject_EffectPosDusk1;
	public GameObject m_GameObject_EffectPosDusk2;
	/// <summary>
	/// Both of these nodes sit deep under Sprite_Ship inside the ship position nodes. A change to
	/// any node along that chain breaks both lookups.
	/// </summary>
	public UISprite m_Sprite_Tri1;
	public GameObject m_GameObject_heroheadPos;
	public GameObject m_GameObject_ExploreDec;
	public GameObject m_Button_AddHero;
	public GameObject m_GameObject_MapReward;
	public GameObject m_RewardPos;
	public UILabel m_Label_MapInt;
	/// <summary>
	/// These two reward positions live under GameObject_ExploreReward, which has no field of its
	/// own.
	/// </summary>
	public GameObject m_GotRewardPos;
	public GameObject m_GotRewardPos1;
	public UILabel m_Label_RewardTitle;
	public UISprite m_Sprite_bg4;
	public GameObject m_TopTitleExplore;
	public UILabel m_Label_Title2;
	public GameObject m_Button_CloseMap;
	public GameObject m_GameObject_SoulInfo;
	public GameObject m_Button_StopTerritory;
	public GameObject m_GameObject_FuleMaxGroup;
	public GameObject m_GameObject_FuleMaxAct;
	/// <summary>
	/// Declared and fetched as a UISlider component, whatever its name suggests.
	/// </summary>
	public UISlider m_ProgressBar_times;
	public GameObject m_Button_TerritoryFlyTimeInfo;
	public GameObject m_GameObject_TerritoryFlyTimeInfoGroup;
	public UILabel m_Label_MapTime;
	public UILabel m_Label_FlyStop;
	/// <summary>
	/// These five points sit under GameObject_ExploreP, a direct child of m_uipos, not under the
	/// map container.
	/// </summary>
	public GameObject m_GameObject_ExplorePoint0;
	public GameObject m_GameObject_ExplorePoint1;
	public GameObject m_GameObject_ExplorePoint2;
	public GameObject m_GameObject_ExplorePoint3;
	public GameObject m_GameObject_ExplorePoint4;
	/// <summary>
	/// Root of the hero-selection panel. It is a direct child of the prefab root, a sibling of
	/// m_uipos, and the fields from m_CloseButton2 through m_Button_PvPMoreHelp1 are found under
	/// it.
	/// </summary>
	public GameObject m_GameObject_AddHero;
	public GameObject m_CloseButton2;
	/// <summary>
	/// Five hero slot sprites, all under GameObject_HeroPoint.
	/// </summary>
	public UISprite m_Sprite_Hero1;
	public UISprite m_Sprite_Hero2;
	public UISprite m_Sprite_Hero3;
	public UISprite m_Sprite_Hero4;
	public UISprite m_Sprite_Hero5;
	public GameObject m_Button_Confirm;
	public UISprite m_Background_Confirm;
	public UILabel m_Label_Confirm;
	public GameObject m_HeroList;
	public GameObject m_HeroListPos0;
	public GameObject m_HeroListPos1;
	/// <summary>
	/// Four duration buttons under GameObject_SelTimeType. Only the two-hour button has a child
	/// label bound to a field.
	/// </summary>
	public GameObject m_Button_OneHour;
	public GameObject m_Button_TwoHour;
	public UILabel m_Label_TwoHourVip;
	public GameObject m_Button_ThreeHour;
	public GameObject m_Button_FourHour;
	public UILabel m_Label_NeedPower;
	public UILabel m_Label_RewardQuality;
	public UILabel m_Label_VipBuff;
	public GameObject m_Button_PvPMoreHelp1;
	/// <summary>
	/// These two sprites are direct children of the prefab root, outside both panels.
	/// </summary>
	public UISprite m_Sprite_bg;
	public UISprite m_Sprite_bgblack;

	/// <summary>
	/// Each assignment searches from the root transform with a full slash-separated path. If a node
	/// is missing, FindChild returns null and the following .gameObject or GetComponent call throws
	/// NullReferenceException. Every field after that line is then left unassigned. If the node
	/// exists but lacks the requested component, GetComponent returns null and the field is simply
	/// left empty.
	/// </summary>
	public override void InitView () {
		// With no root object, the method returns at once and leaves every field at whatever value
		// it already had.
		if (gameObject == null) {
			return; 
		}
		// Lookups do not reuse fields found earlier, so each path repeats its full ancestry.
		// Renaming a node such as m_uipos means editing every path string that contains it.
		m_uipos = gameObject.transform.FindChild ("m_uipos").gameObject;
		m_TopTitle = gameObject.transform.FindChild ("m_uipos/m_TopTitle").gameObject;
		m_CloseButton = gameObject.transform.FindChild ("m_uipos/m_TopTitle/m_CloseButton").gameObject;
		m_Sprite_topbg = gameObject.transform.FindChild ("m_uipos/m_TopTitle/m_Sprite_topbg").GetComponent<UISprite>();
		m_Label_Title = gameObject.transform.FindChild ("m_uipos/m_TopTitle/m_Label_Title").GetComponent<UILabel>();
		m_GameObject_ExploreMap = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap").gameObject;
		// Intermediate nodes like GameObject_EMBg have no field, but they must still exist under
		// exactly this name for the lookup to succeed.
		m_Sprite_bgc1 = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_EMBg/m_Sprite_bgc1").GetComponent<UISprite>();
		m_Sprite_bgc2 = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_EMBg/m_Sprite_bgc2").GetComponent<UISprite>();
		m_Sprite_bgc5 = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_EMBg/m_Sprite_bgc5").GetComponent<UISprite>();
		m_Sprite_bg2 = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_EMBg/m_Sprite_bg2").GetComponent<UISprite>();
		m_Label_MapTitle = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/m_Label_MapTitle").GetComponent<UILabel>();
		m_GameObject_Exploring = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/m_GameObject_Exploring").gameObject;
		m_MapExplorPanel = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/m_GameObject_Exploring/m_MapExplorPanel").gameObject;
		m_Label_MapExploring = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/m_GameObject_Exploring/m_MapExplorPanel/m_Label_MapExploring").GetComponent<UILabel>();
		m_Label_ExploreDec3 = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/m_GameObject_Exploring/m_Label_ExploreDec3").GetComponent<UILabel>();
		m_Button_GetReward = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/m_GameObject_Exploring/m_Button_GetReward").gameObject;
		m_Label_TerritoryRewardNextTime = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/m_GameObject_Exploring/m_Label_TerritoryRewardNextTime").GetComponent<UILabel>();
		m_Button_Help = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/m_Button_Help").gameObject;
		// The day, night and dusk groups all sit under GameObject_ExploreMapShow, whose name
		// appears in each of these paths.
		m_Sprite_daybg = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_day/m_Sprite_daybg").GetComponent<UISprite>();
		m_GameObject_EffectPosDay1 = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_day/m_GameObject_EffectPosDay1").gameObject;
		m_GameObject_EffectPosDay2 = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_day/m_GameObject_EffectPosDay2").gameObject;
		m_GameObject_EffectPosDay3 = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_day/m_GameObject_EffectPosDay3").gameObject;
		m_GameObject_EffectPosNight1 = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_night/m_GameObject_EffectPosNight1").gameObject;
		m_Sprite_nightbg = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_night/m_Sprite_nightbg").GetComponent<UISprite>();
		m_GameObject_EffectPosNight2 = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_night/m_GameObject_EffectPosNight2").gameObject;
		m_GameObject_EffectPosNight3 = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_night/m_GameObject_EffectPosNight3").gameObject;
		m_Sprite_duskbg = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_dusk/m_Sprite_duskbg").GetComponent<UISprite>();
		m_GameObject_EffectPosDusk1 = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_dusk/m_GameObject_EffectPosDusk1").gameObject;
		m_GameObject_EffectPosDusk2 = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_dusk/m_GameObject_EffectPosDusk2").gameObject;
		m_Sprite_Tri1 = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_ShipModPosMain/GameObject_ShipModPos/Sprite_Ship/m_Sprite_Tri1").GetComponent<UISprite>();
		m_GameObject_heroheadPos = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_ShipModPosMain/GameObject_ShipModPos/Sprite_Ship/m_GameObject_heroheadPos").gameObject;
		m_GameObject_ExploreDec = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/m_GameObject_ExploreDec").gameObject;
		m_Button_AddHero = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/m_GameObject_ExploreDec/m_Button_AddHero").gameObject;
		m_GameObject_MapReward = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/m_GameObject_ExploreDec/m_GameObject_MapReward").gameObject;
		m_RewardPos = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/m_GameObject_ExploreDec/m_GameObject_MapReward/m_RewardPos").gameObject;
		m_Label_MapInt = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/m_GameObject_ExploreDec/m_GameObject_MapReward/m_Label_MapInt").GetComponent<UILabel>();
		// The got-reward positions are stored as GameObjects, so callers get the node itself, not
		// a widget component.
		m_GotRewardPos = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreReward/m_GotRewardPos").gameObject;
		m_GotRewardPos1 = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreReward/m_GotRewardPos1").gameObject;
		m_Label_RewardTitle = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreReward/GameObject_Title1/m_Label_RewardTitle").GetComponent<UILabel>();
		m_Sprite_bg4 = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreReward/m_Sprite_bg4").GetComponent<UISprite>();
		m_TopTitleExplore = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/m_TopTitleExplore").gameObject;
		m_Label_Title2 = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/m_TopTitleExplore/m_Label_Title2").GetComponent<UILabel>();
		m_Button_CloseMap = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/m_TopTitleExplore/m_Button_CloseMap").gameObject;
		m_GameObject_SoulInfo = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/m_GameObject_SoulInfo").gameObject;
		m_Button_StopTerritory = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/m_Button_StopTerritory").gameObject;
		m_GameObject_FuleMaxGroup = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/m_GameObject_FuleMaxGroup").gameObject;
		m_GameObject_FuleMaxAct = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/m_GameObject_FuleMaxGroup/m_GameObject_FuleMaxAct").gameObject;
		// The timer widgets share the unbound parent GameObject_ExploTime.
		m_ProgressBar_times = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_ExploTime/m_ProgressBar_times").GetComponent<UISlider>();
		m_Button_TerritoryFlyTimeInfo = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_ExploTime/m_Button_TerritoryFlyTimeInfo").gameObject;
		m_GameObject_TerritoryFlyTimeInfoGroup = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_ExploTime/m_GameObject_TerritoryFlyTimeInfoGroup").gameObject;
		m_Label_MapTime = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_ExploTime/m_Label_MapTime").GetComponent<UILabel>();
		m_Label_FlyStop = gameObject.transform.FindChild ("m_uipos/m_GameObject_ExploreMap/GameObject_ExploTime/m_Label_FlyStop").GetComponent<UILabel>();
		// The explore points skip the map container: their path goes from m_uipos straight to
		// GameObject_ExploreP.
		m_GameObject_ExplorePoint0 = gameObject.transform.FindChild ("m_uipos/GameObject_ExploreP/m_GameObject_ExplorePoint0").gameObject;
		m_GameObject_ExplorePoint1 = gameObject.transform.FindChild ("m_uipos/GameObject_ExploreP/m_GameObject_ExplorePoint1").gameObject;
		m_GameObject_ExplorePoint2 = gameObject.transform.FindChild ("m_uipos/GameObject_ExploreP/m_GameObject_ExplorePoint2").gameObject;
		m_GameObject_ExplorePoint3 = gameObject.transform.FindChild ("m_uipos/GameObject_ExploreP/m_GameObject_ExplorePoint3").gameObject;
		m_GameObject_ExplorePoint4 = gameObject.transform.FindChild ("m_uipos/GameObject_ExploreP/m_GameObject_ExplorePoint4").gameObject;
		// From here on, paths begin at the prefab root because the hero panel is not inside
		// m_uipos.
		m_GameObject_AddHero = gameObject.transform.FindChild ("m_GameObject_AddHero").gameObject;
		m_CloseButton2 = gameObject.transform.FindChild ("m_GameObject_AddHero/TopTitle2/m_CloseButton2").gameObject;
		m_Sprite_Hero1 = gameObject.transform.FindChild ("m_GameObject_AddHero/GameObject_HeroPoint/m_Sprite_Hero1").GetComponent<UISprite>();
		m_Sprite_Hero2 = gameObject.transform.FindChild ("m_GameObject_AddHero/GameObject_HeroPoint/m_Sprite_Hero2").GetComponent<UISprite>();
		m_Sprite_Hero3 = gameObject.transform.FindChild ("m_GameObject_AddHero/GameObject_HeroPoint/m_Sprite_Hero3").GetComponent<UISprite>();
		m_Sprite_Hero4 = gameObject.transform.FindChild ("m_GameObject_AddHero/GameObject_HeroPoint/m_Sprite_Hero4").GetComponent<UISprite>();
		m_Sprite_Hero5 = gameObject.transform.FindChild ("m_GameObject_AddHero/GameObject_HeroPoint/m_Sprite_Hero5").GetComponent<UISprite>();
		m_Button_Confirm = gameObject.transform.FindChild ("m_GameObject_AddHero/m_Button_Confirm").gameObject;
		// The confirm button's background and label are its own children, fetched as UISprite and
		// UILabel.
		m_Background_Confirm = gameObject.transform.FindChild ("m_GameObject_AddHero/m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
		m_Label_Confirm = gameObject.transform.FindChild ("m_GameObject_AddHero/m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
		m_HeroList = gameObject.transform.FindChild ("m_GameObject_AddHero/m_HeroList").gameObject;
		m_HeroListPos0 = gameObject.transform.FindChild ("m_GameObject_AddHero/m_HeroList/m_HeroListPos0").gameObject;
		m_HeroListPos1 = gameObject.transform.FindChild ("m_GameObject_AddHero/m_HeroList/m_HeroListPos1").gameObject;
		m_Button_OneHour = gameObject.transform.FindChild ("m_GameObject_AddHero/GameObject_SelTimeType/m_Button_OneHour").gameObject;
		m_Button_TwoHour = gameObject.transform.FindChild ("m_GameObject_AddHero/GameObject_SelTimeType/m_Button_TwoHour").gameObject;
		// This label is found inside the two-hour button's node, so moving that button moves this
		// path too.
		m_Label_TwoHourVip = gameObject.transform.FindChild ("m_GameObject_AddHero/GameObject_SelTimeType/m_Button_TwoHour/m_Label_TwoHourVip").GetComponent<UILabel>();
		m_Button_ThreeHour = gameObject.transform.FindChild ("m_GameObject_AddHero/GameObject_SelTimeType/m_Button_ThreeHour").gameObject;
		m_Button_FourHour = gameObject.transform.FindChild ("m_GameObject_AddHero/GameObject_SelTimeType/m_Button_FourHour").gameObject;
		// These description labels and the help button share the unbound parent
		// GameObject_AddHeroDec.
		m_Label_NeedPower = gameObject.transform.FindChild ("m_GameObject_AddHero/GameObject_AddHeroDec/m_Label_NeedPower").GetComponent<UILabel>();
		m_Label_RewardQuality = gameObject.transform.FindChild ("m_GameObject_AddHero/GameObject_AddHeroDec/m_Label_RewardQuality").GetComponent<UILabel>();
		m_Label_VipBuff = gameObject.transform.FindChild ("m_GameObject_AddHero/GameObject_AddHeroDec/m_Label_VipBuff").GetComponent<UILabel>();
		m_Button_PvPMoreHelp1 = gameObject.transform.FindChild ("m_GameObject_AddHero/GameObject_AddHeroDec/m_Button_PvPMoreHelp1").gameObject;
		// These lookups run last, so an exception in any earlier line leaves both background
		// sprites unset.
		m_Sprite_bg = gameObject.transform.FindChild ("m_Sprite_bg").GetComponent<UISprite>();
		m_Sprite_bgblack = gameObject.transform.FindChild ("m_Sprite_bgblack").GetComponent<UISprite>();
	
	}

}
