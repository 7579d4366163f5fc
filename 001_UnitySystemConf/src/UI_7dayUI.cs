/*
 * Holds references to the widgets of a seven-day panel and fills them in one pass. InitView walks
 * the view's transform hierarchy using slash-separated paths that all start at m_uipos. It stores
 * each child it finds in a public field, either as a GameObject or as its NGUI UISprite or UILabel
 * component. The fields carry no logic of their own and stay null until InitView runs against a
 * hierarchy that holds every listed path. The seven day buttons share one layout, so their fields
 * and lookups repeat in seven blocks that differ only in the day number.
 */
using UnityEngine;
/// <summary>
/// Subclass of UIScriptInfo whose InitView override assigns the fields below; nothing in this class
/// reads them afterwards.
/// </summary>
public   class UI_7dayUI : UIScriptInfo
{
	/// <summary>
	/// Root container of the panel; every lookup in InitView goes through this node's name, so
	/// renaming it in the hierarchy means changing all of those path strings.
	/// </summary>
	public UnityEngine.GameObject m_uipos; 
	public UnityEngine.GameObject m_TopTitle; 
	/// <summary>
	/// Held as a GameObject rather than a component, and found one level below m_TopTitle.
	/// </summary>
	public UnityEngine.GameObject m_Close_7day; 
	public UISprite m_Sprite_TopBG; 
	public UISprite m_Sprite_bgblack; 
	public UISprite m_Sprite_bg; 
	public UISprite m_Sprite_NPC_yetong; 
	public UISprite m_Sprite_FrameBG1; 
	public UISprite m_Sprite_FrameBG2; 
	/// <summary>
	/// Each day button is kept as a GameObject, while its five children (two backgrounds, Besel,
	/// Mark and Lock) are kept as UISprite components. Days 2 to 7 follow the same pattern field
	/// for field.
	/// </summary>
	public UnityEngine.GameObject m_Button_day1; 
	public UISprite m_Button_day1_Background; 
	public UISprite m_Sprite_day1_Background; 
	public UISprite m_Button_day1_Besel; 
	public UISprite m_Button_day1_Mark; 
	public UISprite m_Button_day1_Lock; 
	public UnityEngine.GameObject m_Button_day2; 
	public UISprite m_Button_day2_Background; 
	public UISprite m_Sprite_day2_Background; 
	public UISprite m_Button_day2_Besel; 
	public UISprite m_Button_day2_Mark; 
	public UISprite m_Button_day2_Lock; 
	public UnityEngine.GameObject m_Button_day3; 
	public UISprite m_Button_day3_Background; 
	public UISprite m_Sprite_day3_Background; 
	public UISprite m_Button_day3_Besel; 
	public UISprite m_Button_day3_Mark; 
	public UISprite m_Button_day3_Lock; 
	public UnityEngine.GameObject m_Button_day4; 
	public UISprite m_Button_day4_Background; 
	public UISprite m_Sprite_day4_Background; 
	public UISprite m_Button_day4_Besel; 
	public UISprite m_Button_day4_Mark; 
	public UISprite m_Button_day4_Lock; 
	public UnityEngine.GameObject m_Button_day5; 
	public UISprite m_Button_day5_Background; 
	public UISprite m_Sprite_day5_Background; 
	public UISprite m_Button_day5_Besel; 
	public UISprite m_Button_day5_Mark; 
	public UISprite m_Button_day5_Lock; 
	public UnityEngine.GameObject m_Button_day6; 
	public UISprite m_Button_day6_Background; 
	public UISprite m_Sprite_day6_Background; 
	public UISprite m_Button_day6_Besel; 
	public UISprite m_Button_day6_Mark; 
	public UISprite m_Button_day6_Lock; 
	public UnityEngine.GameObject m_Button_day7; 
	public UISprite m_Button_day7_Background; 
	public UISprite m_Sprite_day7_Background; 
	public UISprite m_Button_day7_Besel; 
	public UISprite m_Button_day7_Mark; 
	public UISprite m_Button_day7_Lock; 
	/// <summary>
	/// Of the four type buttons, everyday and buy expose only a Mark sprite, while game and evo
	/// also expose a UILabel child.
	/// </summary>
	public UnityEngine.GameObject m_Button_everyday; 
	public UISprite m_Button_everyday_Mark; 
	public UnityEngine.GameObject m_Button_game; 
	public UILabel m_Button_game_Label; 
	public UISprite m_Button_game_Mark; 
	public UnityEngine.GameObject m_Button_evo; 
	public UILabel m_Button_evo_Label; 
	public UISprite m_Button_evo_Mark; 
	public UnityEngine.GameObject m_Button_buy; 
	public UISprite m_Button_buy_Mark; 
	/// <summary>
	/// The help open button and its background; the help content lives under m_day7HelpInfo, a
	/// sibling node also directly under m_uipos.
	/// </summary>
	public UnityEngine.GameObject m_Button_day7HelpOpen; 
	public UISprite m_Background_day7HelpOpen; 
	/// <summary>
	/// Resolved through 7dayNotice/7dayNoticePanel, two intermediate nodes that have no field of
	/// their own.
	/// </summary>
	public UILabel m_Label_7dayNoticeInfo; 
	/// <summary>
	/// Parent of m_day7HelpClose, m_day7HelpPanel and m_Label_HeroName, each reached through this
	/// node's path.
	/// </summary>
	public UnityEngine.GameObject m_day7HelpInfo; 
	public UnityEngine.GameObject m_day7HelpClose; 
	public UnityEngine.GameObject m_day7HelpPanel; 
	public UILabel m_Label_HeroName; 
	/// <summary>
	/// Container sprite whose children m_Panel and m_ScrollBar are cached as GameObjects rather
	/// than components.
	/// </summary>
	public UISprite m_Sprite_bg1; 
	public UnityEngine.GameObject m_Panel; 
	public UnityEngine.GameObject m_ScrollBar; 
	/// <summary>
	/// Root of the half-buy group; its HalfBuyItem subnode is only used as a path segment, and the
	/// sprites and effect positions below it are cached individually.
	/// </summary>
	public UnityEngine.GameObject m_HalfBuy; 
	public UISprite m_Sprite_Light; 
	public UISprite m_HalfBuyItemPos; 
	public UISprite m_Sprite_Circle; 
	/// <summary>
	/// The two Effpos entries are stored as GameObjects, not as sprite components, unlike their
	/// neighbours under HalfBuyItem.
	/// </summary>
	public UnityEngine.GameObject m_Effpos_Circle; 
	public UnityEngine.GameObject m_Effpos_Xing; 
	/// <summary>
	/// Groups the two price labels; the buy button and the bought label sit beside it directly
	/// under m_HalfBuy.
	/// </summary>
	public UnityEngine.GameObject m_HalfBuyPrice; 
	public UILabel m_Label_OriPrice; 
	public UILabel m_Label_CurPrice; 
	public UnityEngine.GameObject m_Button_HalfBuy; 
	public UILabel m_Label_HalfHadBuy; 
	public UnityEngine.GameObject m_GameObject_NoticeToday; 
	public UISprite m_Sprite_NoticeToday; 
	public UILabel m_Label_7dayTimeLeft; 
	/// <summary>
	/// Assigns every field by path lookup from this view's root. Entries ending in .gameObject keep
	/// the child object itself, and entries ending in GetComponent keep the named NGUI component on
	/// that child.
	/// </summary>
	public override void InitView()
	{
	// Without a root object there is nothing to search, so every field is left at its previous
	// value.
	if (null == base.gameObject)
	{ 
	return; }
		// FindChild resolves a multi-segment path relative to this transform and returns null when
		// no child matches. A missing path then throws NullReferenceException on .gameObject and
		// ends InitView, leaving every later field unassigned.
		m_uipos = base.gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = base.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_Close_7day = base.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Close_7day").gameObject;
		// GetComponent returns null when the child exists but has no UISprite, so this kind of
		// lookup does not throw and the field is simply null.
		m_Sprite_TopBG = base.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		// Bgs is a grouping node used only in paths; the three sprites after these two go one
		// level deeper, under Frame_Reward.
		m_Sprite_bgblack = base.gameObject.transform.FindChild("m_uipos/Bgs/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Sprite_bg = base.gameObject.transform.FindChild("m_uipos/Bgs/m_Sprite_bg").GetComponent<UISprite>();
		m_Sprite_NPC_yetong = base.gameObject.transform.FindChild("m_uipos/Bgs/Frame_Reward/m_Sprite_NPC_yetong").GetComponent<UISprite>();
		m_Sprite_FrameBG1 = base.gameObject.transform.FindChild("m_uipos/Bgs/Frame_Reward/m_Sprite_FrameBG1").GetComponent<UISprite>();
		m_Sprite_FrameBG2 = base.gameObject.transform.FindChild("m_uipos/Bgs/Frame_Reward/m_Sprite_FrameBG2").GetComponent<UISprite>();
		// Day 1 block: the button first, then its five sprite children, all resolved under
		// DayButtons. The six blocks that follow differ only in the digit in each path.
		m_Button_day1 = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day1").gameObject;
		m_Button_day1_Background = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day1/m_Button_day1_Background").GetComponent<UISprite>();
		m_Sprite_day1_Background = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day1/m_Sprite_day1_Background").GetComponent<UISprite>();
		m_Button_day1_Besel = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day1/m_Button_day1_Besel").GetComponent<UISprite>();
		m_Button_day1_Mark = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day1/m_Button_day1_Mark").GetComponent<UISprite>();
		m_Button_day1_Lock = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day1/m_Button_day1_Lock").GetComponent<UISprite>();
		m_Button_day2 = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day2").gameObject;
		m_Button_day2_Background = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day2/m_Button_day2_Background").GetComponent<UISprite>();
		m_Sprite_day2_Background = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day2/m_Sprite_day2_Background").GetComponent<UISprite>();
		m_Button_day2_Besel = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day2/m_Button_day2_Besel").GetComponent<UISprite>();
		m_Button_day2_Mark = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day2/m_Button_day2_Mark").GetComponent<UISprite>();
		m_Button_day2_Lock = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day2/m_Button_day2_Lock").GetComponent<UISprite>();
		m_Button_day3 = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day3").gameObject;
		m_Button_day3_Background = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day3/m_Button_day3_Background").GetComponent<UISprite>();
		m_Sprite_day3_Background = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day3/m_Sprite_day3_Background").GetComponent<UISprite>();
		m_Button_day3_Besel = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day3/m_Button_day3_Besel").GetComponent<UISprite>();
		m_Button_day3_Mark = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day3/m_Button_day3_Mark").GetComponent<UISprite>();
		m_Button_day3_Lock = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day3/m_Button_day3_Lock").GetComponent<UISprite>();
		m_Button_day4 = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day4").gameObject;
		m_Button_day4_Background = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day4/m_Button_day4_Background").GetComponent<UISprite>();
		m_Sprite_day4_Background = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day4/m_Sprite_day4_Background").GetComponent<UISprite>();
		m_Button_day4_Besel = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day4/m_Button_day4_Besel").GetComponent<UISprite>();
		m_Button_day4_Mark = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day4/m_Button_day4_Mark").GetComponent<UISprite>();
		m_Button_day4_Lock = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day4/m_Button_day4_Lock").GetComponent<UISprite>();
		m_Button_day5 = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day5").gameObject;
		m_Button_day5_Background = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day5/m_Button_day5_Background").GetComponent<UISprite>();
		m_Sprite_day5_Background = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day5/m_Sprite_day5_Background").GetComponent<UISprite>();
		m_Button_day5_Besel = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day5/m_Button_day5_Besel").GetComponent<UISprite>();
		m_Button_day5_Mark = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day5/m_Button_day5_Mark").GetComponent<UISprite>();
		m_Button_day5_Lock = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day5/m_Button_day5_Lock").GetComponent<UISprite>();
		m_Button_day6 = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day6").gameObject;
		m_Button_day6_Background = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day6/m_Button_day6_Background").GetComponent<UISprite>();
		m_Sprite_day6_Background = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day6/m_Sprite_day6_Background").GetComponent<UISprite>();
		m_Button_day6_Besel = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day6/m_Button_day6_Besel").GetComponent<UISprite>();
		m_Button_day6_Mark = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day6/m_Button_day6_Mark").GetComponent<UISprite>();
		m_Button_day6_Lock = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day6/m_Button_day6_Lock").GetComponent<UISprite>();
		// Last day block; after this line all 35 day-button fields have been attempted.
		m_Button_day7 = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day7").gameObject;
		m_Button_day7_Background = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day7/m_Button_day7_Background").GetComponent<UISprite>();
		m_Sprite_day7_Background = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day7/m_Sprite_day7_Background").GetComponent<UISprite>();
		m_Button_day7_Besel = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day7/m_Button_day7_Besel").GetComponent<UISprite>();
		m_Button_day7_Mark = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day7/m_Button_day7_Mark").GetComponent<UISprite>();
		m_Button_day7_Lock = base.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day7/m_Button_day7_Lock").GetComponent<UISprite>();
		// Type buttons are looked up under TypeButtons, with each Mark or Label resolved one level
		// below its own button.
		m_Button_everyday = base.gameObject.transform.FindChild("m_uipos/TypeButtons/m_Button_everyday").gameObject;
		m_Button_everyday_Mark = base.gameObject.transform.FindChild("m_uipos/TypeButtons/m_Button_everyday/m_Button_everyday_Mark").GetComponent<UISprite>();
		m_Button_game = base.gameObject.transform.FindChild("m_uipos/TypeButtons/m_Button_game").gameObject;
		m_Button_game_Label = base.gameObject.transform.FindChild("m_uipos/TypeButtons/m_Button_game/m_Button_game_Label").GetComponent<UILabel>();
		m_Button_game_Mark = base.gameObject.transform.FindChild("m_uipos/TypeButtons/m_Button_game/m_Button_game_Mark").GetComponent<UISprite>();
		m_Button_evo = base.gameObject.transform.FindChild("m_uipos/TypeButtons/m_Button_evo").gameObject;
		m_Button_evo_Label = base.gameObject.transform.FindChild("m_uipos/TypeButtons/m_Button_evo/m_Button_evo_Label").GetComponent<UILabel>();
		m_Button_evo_Mark = base.gameObject.transform.FindChild("m_uipos/TypeButtons/m_Button_evo/m_Button_evo_Mark").GetComponent<UISprite>();
		m_Button_buy = base.gameObject.transform.FindChild("m_uipos/TypeButtons/m_Button_buy").gameObject;
		m_Button_buy_Mark = base.gameObject.transform.FindChild("m_uipos/TypeButtons/m_Button_buy/m_Button_buy_Mark").GetComponent<UISprite>();
		m_Button_day7HelpOpen = base.gameObject.transform.FindChild("m_uipos/m_Button_day7HelpOpen").gameObject;
		m_Background_day7HelpOpen = base.gameObject.transform.FindChild("m_uipos/m_Button_day7HelpOpen/m_Background_day7HelpOpen").GetComponent<UISprite>();
		// This path runs through two nodes not cached anywhere, so renaming either of them breaks
		// only this lookup.
		m_Label_7dayNoticeInfo = base.gameObject.transform.FindChild("m_uipos/7dayNotice/7dayNoticePanel/m_Label_7dayNoticeInfo").GetComponent<UILabel>();
		m_day7HelpInfo = base.gameObject.transform.FindChild("m_uipos/m_day7HelpInfo").gameObject;
		m_day7HelpClose = base.gameObject.transform.FindChild("m_uipos/m_day7HelpInfo/m_day7HelpClose").gameObject;
		// The panel sits under Sprite_day7HelpItemBG, and the hero name label on the next line
		// sits under day7HelpItemPos; neither intermediate node is kept.
		m_day7HelpPanel = base.gameObject.transform.FindChild("m_uipos/m_day7HelpInfo/Sprite_day7HelpItemBG/m_day7HelpPanel").gameObject;
		m_Label_HeroName = base.gameObject.transform.FindChild("m_uipos/m_day7HelpInfo/day7HelpItemPos/m_Label_HeroName").GetComponent<UILabel>();
		m_Sprite_bg1 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_bg1").GetComponent<UISprite>();
		// Both children of m_Sprite_bg1 are kept as plain GameObjects.
		m_Panel = base.gameObject.transform.FindChild("m_uipos/m_Sprite_bg1/m_Panel").gameObject;
		m_ScrollBar = base.gameObject.transform.FindChild("m_uipos/m_Sprite_bg1/m_ScrollBar").gameObject;
		m_HalfBuy = base.gameObject.transform.FindChild("m_uipos/m_HalfBuy").gameObject;
		// The next five lookups all pass through HalfBuyItem, which itself has no field.
		m_Sprite_Light = base.gameObject.transform.FindChild("m_uipos/m_HalfBuy/HalfBuyItem/m_Sprite_Light").GetComponent<UISprite>();
		m_HalfBuyItemPos = base.gameObject.transform.FindChild("m_uipos/m_HalfBuy/HalfBuyItem/m_HalfBuyItemPos").GetComponent<UISprite>();
		m_Sprite_Circle = base.gameObject.transform.FindChild("m_uipos/m_HalfBuy/HalfBuyItem/m_Sprite_Circle").GetComponent<UISprite>();
		m_Effpos_Circle = base.gameObject.transform.FindChild("m_uipos/m_HalfBuy/HalfBuyItem/m_Effpos_Circle").gameObject;
		m_Effpos_Xing = base.gameObject.transform.FindChild("m_uipos/m_HalfBuy/HalfBuyItem/m_Effpos_Xing").gameObject;
		// The two price labels are looked up through this node's path, so they move with it in the
		// hierarchy.
		m_HalfBuyPrice = base.gameObject.transform.FindChild("m_uipos/m_HalfBuy/m_HalfBuyPrice").gameObject;
		m_Label_OriPrice = base.gameObject.transform.FindChild("m_uipos/m_HalfBuy/m_HalfBuyPrice/m_Label_OriPrice").GetComponent<UILabel>();
		m_Label_CurPrice = base.gameObject.transform.FindChild("m_uipos/m_HalfBuy/m_HalfBuyPrice/m_Label_CurPrice").GetComponent<UILabel>();
		m_Button_HalfBuy = base.gameObject.transform.FindChild("m_uipos/m_HalfBuy/m_Button_HalfBuy").gameObject;
		m_Label_HalfHadBuy = base.gameObject.transform.FindChild("m_uipos/m_HalfBuy/m_Label_HalfHadBuy").GetComponent<UILabel>();
		// The notice object and its sprite are found directly under m_uipos.
		m_GameObject_NoticeToday = base.gameObject.transform.FindChild("m_uipos/m_GameObject_NoticeToday").gameObject;
		m_Sprite_NoticeToday = base.gameObject.transform.FindChild("m_uipos/m_GameObject_NoticeToday/m_Sprite_NoticeToday").GetComponent<UISprite>();
		// Last lookup; reaching it means every path above resolved without an exception.
		m_Label_7dayTimeLeft = base.gameObject.transform.FindChild("m_uipos/m_Label_7dayTimeLeft").GetComponent<UILabel>();
	}

}
