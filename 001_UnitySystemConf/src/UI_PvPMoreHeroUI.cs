/*
 * Binds the widgets of one PvP panel to public fields by walking a fixed node hierarchy under this
 * script's GameObject. InitView is the only method. It looks up each node by a slash-separated
 * path that starts from the root transform. It then stores either the GameObject itself or its
 * NGUI UISprite, UILabel or UISlider component. Code that reads these fields must call InitView
 * first; before that, the fields keep their default or previously set values. Each lookup starts
 * again from the root, so the order of the assignments does not matter.
 */
using UnityEngine;

/// <summary>
/// View holder for the panel. It has no logic of its own beyond resolving references in the
/// InitView override.
/// </summary>
public class UI_PvPMoreHeroUI : UIScriptInfo {
	/// <summary>
	/// Main panel container. Every path except the two reward popups starts with this node.
	/// </summary>
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public UISprite m_Sprite_Title;
	public UILabel m_Label_Title;
	public GameObject m_Button_Close;
	public GameObject m_GameObject_Bg;
	public UISprite m_Sprite_Bg;
	public UILabel m_Label_HeroNum;
	public UILabel m_Label_HeroDec2;
	public UILabel m_Label_ChallengeNum;
	public GameObject m_GameObject_PlayerPos;
	/// <summary>
	/// Single opponent entry under m_GameObject_PlayerPos; the challenge button and difficulty
	/// label below are its children.
	/// </summary>
	public GameObject m_GameObject_Player0;
	public GameObject m_Button_Challenge1;
	public UILabel m_Label_difficulty;
	public UILabel m_Label_HeroDecNextLv;
	public GameObject m_Button_Shop;
	/// <summary>
	/// Slider inside GameObject_MoreHeroTime; the four point sprites and the remaining-time group
	/// that follow share that parent.
	/// </summary>
	public UISlider m_MoreHeroTime;
	/// <summary>
	/// Four point sprites, numbered 0 to 3, placed beside the m_MoreHeroTime slider.
	/// </summary>
	public UISprite m_Sprite_Point0;
	public UISprite m_Sprite_Point1;
	public UISprite m_Sprite_Point2;
	public UISprite m_Sprite_Point3;
	public UILabel m_Label_DoubleMarkDec;
	/// <summary>
	/// Group node holding the three remaining-time labels that follow, so they can be shown or
	/// hidden together.
	/// </summary>
	public GameObject m_GameObject_LastTimeMain;
	public UILabel m_Label_LastTimeDay;
	public UILabel m_Label_LastTimeNum;
	public UILabel m_Label_LastTimeNight;
	/// <summary>
	/// First of four reward slots, numbered 0 to 3. Each slot node holds one box sprite and one
	/// first-win sprite, named with the same index.
	/// </summary>
	public GameObject m_GameObject_Reward0;
	public UISprite m_Sprite_RewardBox0;
	public UISprite m_Sprite_FirstWin0;
	public GameObject m_GameObject_Reward1;
	public UISprite m_Sprite_RewardBox1;
	public UISprite m_Sprite_FirstWin1;
	public GameObject m_GameObject_Reward2;
	public UISprite m_Sprite_RewardBox2;
	public UISprite m_Sprite_FirstWin2;
	public GameObject m_GameObject_Reward3;
	public UISprite m_Sprite_RewardBox3;
	public UISprite m_Sprite_FirstWin3;
	public UISprite m_Sprite_OpenEffect;
	public GameObject m_Button_Help;
	public UISprite m_Sprite_Title3;
	public UISprite m_Sprite_Title2;
	public UISprite m_Sprite_Title1;
	public UISprite m_Sprite_Num;
	public UILabel m_Label_Title2;
	public UILabel m_Label_Waitingtime;
	/// <summary>
	/// Reward result popup. It sits directly under the root rather than under m_uipos, so it can be
	/// toggled apart from the main panel.
	/// </summary>
	public GameObject m_GameObject_GetReward;
	public GameObject m_Button_Confirm;
	public UISprite m_Background_BuyConfirm;
	public GameObject m_RewardPos;
	public UILabel m_Label_Title1;
	public UISprite m_Sprite_Titlebg2;
	public UILabel m_Label_WinNumTitle;
	/// <summary>
	/// Preview variant of the reward popup, also directly under the root. It mirrors the confirm
	/// button, reward anchor and title label of m_GameObject_GetReward.
	/// </summary>
	public GameObject m_GameObject_GetRewardPreview;
	public GameObject m_Button_ConfirmPreview;
	public GameObject m_RewardPosPreview;
	public UILabel m_Label_Title1Preview;
	
	/// <summary>
	/// Fills every field from the live hierarchy. A missing node makes FindChild return null, and
	/// the following .gameObject or GetComponent call then throws NullReferenceException, which
	/// stops the method part way. A node without the requested component instead leaves that field
	/// null without an error.
	/// </summary>
	public override void InitView(){
		// Unity's overloaded == also treats a destroyed object as null. In that case, and when
		// there is no object at all, the fields are left as they were.
		if( gameObject == null) {
			return;
        }
		// Paths must match the node names exactly. Renaming or moving a node means editing the
		// string here.
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_Sprite_Title = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_Title").GetComponent<UISprite>();
		m_Label_Title = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_Title").GetComponent<UILabel>();
		m_Button_Close = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_Close").gameObject;
		m_GameObject_Bg = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg").gameObject;
		m_Sprite_Bg = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Bg").GetComponent<UISprite>();
		// Intermediate nodes such as GameObject_RightCenter are only passed through in the path
		// and are not stored.
		m_Label_HeroNum = gameObject.transform.FindChild("m_uipos/GameObject_RightCenter/m_Label_HeroNum").GetComponent<UILabel>();
		m_Label_HeroDec2 = gameObject.transform.FindChild("m_uipos/GameObject_RightCenter/m_Label_HeroDec2").GetComponent<UILabel>();
		m_Label_ChallengeNum = gameObject.transform.FindChild("m_uipos/GameObject_RightCenter/m_Label_ChallengeNum").GetComponent<UILabel>();
		m_GameObject_PlayerPos = gameObject.transform.FindChild("m_uipos/GameObject_RightCenter/m_GameObject_PlayerPos").gameObject;
		m_GameObject_Player0 = gameObject.transform.FindChild("m_uipos/GameObject_RightCenter/m_GameObject_PlayerPos/m_GameObject_Player0").gameObject;
		m_Button_Challenge1 = gameObject.transform.FindChild("m_uipos/GameObject_RightCenter/m_GameObject_PlayerPos/m_GameObject_Player0/m_Button_Challenge1").gameObject;
		m_Label_difficulty = gameObject.transform.FindChild("m_uipos/GameObject_RightCenter/m_GameObject_PlayerPos/m_GameObject_Player0/m_Label_difficulty").GetComponent<UILabel>();
		m_Label_HeroDecNextLv = gameObject.transform.FindChild("m_uipos/GameObject_RightCenter/m_Label_HeroDecNextLv").GetComponent<UILabel>();
		m_Button_Shop = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/m_Button_Shop").gameObject;
		m_MoreHeroTime = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MoreHeroTime/m_MoreHeroTime").GetComponent<UISlider>();
		m_Sprite_Point0 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MoreHeroTime/m_Sprite_Point0").GetComponent<UISprite>();
		m_Sprite_Point1 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MoreHeroTime/m_Sprite_Point1").GetComponent<UISprite>();
		m_Sprite_Point2 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MoreHeroTime/m_Sprite_Point2").GetComponent<UISprite>();
		m_Sprite_Point3 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MoreHeroTime/m_Sprite_Point3").GetComponent<UISprite>();
		m_Label_DoubleMarkDec = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MoreHeroTime/m_Label_DoubleMarkDec").GetComponent<UILabel>();
		m_GameObject_LastTimeMain = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MoreHeroTime/m_GameObject_LastTimeMain").gameObject;
		m_Label_LastTimeDay = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MoreHeroTime/m_GameObject_LastTimeMain/m_Label_LastTimeDay").GetComponent<UILabel>();
		m_Label_LastTimeNum = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MoreHeroTime/m_GameObject_LastTimeMain/m_Label_LastTimeNum").GetComponent<UILabel>();
		m_Label_LastTimeNight = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MoreHeroTime/m_GameObject_LastTimeMain/m_Label_LastTimeNight").GetComponent<UILabel>();
		// Each reward slot is resolved by its full path, including the GameObject_MorreHeroReward
		// segment exactly as spelled in the hierarchy.
		m_GameObject_Reward0 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward0").gameObject;
		m_Sprite_RewardBox0 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward0/m_Sprite_RewardBox0").GetComponent<UISprite>();
		m_Sprite_FirstWin0 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward0/m_Sprite_FirstWin0").GetComponent<UISprite>();
		m_GameObject_Reward1 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward1").gameObject;
		m_Sprite_RewardBox1 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward1/m_Sprite_RewardBox1").GetComponent<UISprite>();
		m_Sprite_FirstWin1 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward1/m_Sprite_FirstWin1").GetComponent<UISprite>();
		m_GameObject_Reward2 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward2").gameObject;
		m_Sprite_RewardBox2 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward2/m_Sprite_RewardBox2").GetComponent<UISprite>();
		m_Sprite_FirstWin2 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward2/m_Sprite_FirstWin2").GetComponent<UISprite>();
		m_GameObject_Reward3 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward3").gameObject;
		m_Sprite_RewardBox3 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward3/m_Sprite_RewardBox3").GetComponent<UISprite>();
		m_Sprite_FirstWin3 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward3/m_Sprite_FirstWin3").GetComponent<UISprite>();
		// Open-effect sprite is a direct child of the reward group, not of any single slot.
		m_Sprite_OpenEffect = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_Sprite_OpenEffect").GetComponent<UISprite>();
		m_Button_Help = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/m_Button_Help").gameObject;
		m_Sprite_Title3 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/m_Sprite_Title3").GetComponent<UISprite>();
		m_Sprite_Title2 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/m_Sprite_Title2").GetComponent<UISprite>();
		m_Sprite_Title1 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/m_Sprite_Title1").GetComponent<UISprite>();
		m_Sprite_Num = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/m_Sprite_Num").GetComponent<UISprite>();
		m_Label_Title2 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/m_Label_Title2").GetComponent<UILabel>();
		// Waiting-time label lives under its own GameObject_Waitingtime node inside m_uipos.
		m_Label_Waitingtime = gameObject.transform.FindChild("m_uipos/GameObject_Waitingtime/m_Label_Waitingtime").GetComponent<UILabel>();
		// From here the paths no longer start with m_uipos, because the popups hang directly off
		// the root.
		m_GameObject_GetReward = gameObject.transform.FindChild("m_GameObject_GetReward").gameObject;
		m_Button_Confirm = gameObject.transform.FindChild("m_GameObject_GetReward/m_Button_Confirm").gameObject;
		// Background sprite nested inside the confirm button node, not beside it.
		m_Background_BuyConfirm = gameObject.transform.FindChild("m_GameObject_GetReward/m_Button_Confirm/m_Background_BuyConfirm").GetComponent<UISprite>();
		m_RewardPos = gameObject.transform.FindChild("m_GameObject_GetReward/m_RewardPos").gameObject;
		m_Label_Title1 = gameObject.transform.FindChild("m_GameObject_GetReward/GameObject_titletext/m_Label_Title1").GetComponent<UILabel>();
		m_Sprite_Titlebg2 = gameObject.transform.FindChild("m_GameObject_GetReward/GameObject_titletext/m_Sprite_Titlebg2").GetComponent<UISprite>();
		m_Label_WinNumTitle = gameObject.transform.FindChild("m_GameObject_GetReward/GameObject_titletext/m_Label_WinNumTitle").GetComponent<UILabel>();
		// Preview popup is resolved with its own set of paths, all ending in Preview, so it never
		// shares a node with the popup above.
		m_GameObject_GetRewardPreview = gameObject.transform.FindChild("m_GameObject_GetRewardPreview").gameObject;
		m_Button_ConfirmPreview = gameObject.transform.FindChild("m_GameObject_GetRewardPreview/m_Button_ConfirmPreview").gameObject;
		m_RewardPosPreview = gameObject.transform.FindChild("m_GameObject_GetRewardPreview/m_RewardPosPreview").gameObject;
		m_Label_Title1Preview = gameObject.transform.FindChild("m_GameObject_GetRewardPreview/GameObject_titletextPreview/m_Label_Title1Preview").GetComponent<UILabel>();
	}
}
