/*
 * Binds the rank list window's widgets to public fields. InitView walks fixed slash-separated
 * paths under the component's own GameObject and stores each node either as a GameObject or as its
 * UILabel or UISprite component. The hierarchy it expects has a title bar with a close button and
 * a panel of eleven rank-type buttons. It also has a rank view and two further lists, one for
 * union rows and one for union-war rows. In the rank view, a MyRank summary and a row under
 * m_Panel carry parallel King and Tianti sub-groups. The class only assigns these fields, so any
 * code that reads them depends on InitView having run first against a hierarchy containing every
 * path.
 */
using UnityEngine;

/// <summary>
/// Overrides InitView from UIScriptInfo. The public fields below start as null and point at live
/// widgets only once InitView has got through its lookups.
/// </summary>
public class UI_RankListUI : UIScriptInfo  {
    /// <summary>
    /// Root container of the window; every path looked up in InitView starts with this name, so it
    /// must be a direct child of the object.
    /// </summary>
    public GameObject m_uipos;
    public UISprite m_Sprite_bgblack;
	public GameObject m_TopTitle;
	public GameObject m_Button_close;
	public UISprite m_Sprite_TopBG;
	public UILabel m_Label_Title;
	public UISprite m_Sprite_BG;
	/// <summary>
	/// The eleven rank-type buttons all sit under RankType/TypePanel; only the buttons are stored,
	/// and the two container nodes exist solely as path segments.
	/// </summary>
	public GameObject m_Button_TiantiRank;
	public GameObject m_Button_Union;
	public GameObject m_Button_PVPRank3;
	public GameObject m_Button_Lord;
	public GameObject m_Button_BossTower;
	public GameObject m_Button_Star;
	public GameObject m_Button_PVPRank2;
	public GameObject m_Button_PVPRank1;
	public GameObject m_Button_King;
	public GameObject m_Button_UnionWar;
	public GameObject m_Button_TotalPower;
	/// <summary>
	/// m_RankView holds both the player's own summary (the MyRank fields from m_Label_TodayRank
	/// through m_Label_MyTiantiPoint) and the panel that contains the bound rank row.
	/// </summary>
	public GameObject m_RankView;
	public UILabel m_Label_TodayRank;
	public UISprite m_MyRankHeadPos;
	public UILabel m_Label_MyRankName;
	public UILabel m_Label_MyUnionName;
	public GameObject m_GameObject_MyPower;
	public UILabel m_Label_MyPowerBg;
	public GameObject m_GameObject_MyPlayerPoint;
	public UILabel m_Label_MyPointNum;
	public GameObject m_GameObject_MyStar;
	public UILabel m_Label_MyStarNum;
	public GameObject m_GameObject_MyLord;
	public UILabel m_Label_MyLordName;
	public UILabel m_Label_MyLordNum;
	public UISprite m_Sprite_MyLord;
	public GameObject m_GameObject_MyTotalPower;
	public UILabel m_Label_MyTotalPowerBg;
	public GameObject m_GameObject_MySpringHunt;
	public UILabel m_Label_MySpringHuntNum;
	public GameObject m_GameObject_MyrMercenary;
	public UILabel m_Label_MyMercenaryNum;
	/// <summary>
	/// MyKingMain groups four numbered sub-objects with one label each; the row's KingMain group
	/// further down repeats this same four-slot layout with King1 to King4.
	/// </summary>
	public GameObject m_GameObject_MyKingMain;
	public GameObject m_GameObject_MyKing1;
	public UILabel m_Label_MyKing1;
	public GameObject m_GameObject_MyKing2;
	public UILabel m_Label_MyKing2;
	public GameObject m_GameObject_MyKing3;
	public UILabel m_Label_MyKing3;
	public GameObject m_GameObject_MyKing4;
	public UILabel m_Label_MyKing4;
	public GameObject m_GameObject_MyTianti;
	public UILabel m_Label_MyTianti;
	public UISprite m_Sprite_MyTiantiIcon;
	public UILabel m_Label_MyTiantiPoint;
	/// <summary>
	/// m_Panel holds m_RankPos and m_UI_PvPRankInfo side by side, and every field from
	/// m_GameObject_PlayerPower through m_Sprite_bg5 lies inside m_UI_PvPRankInfo.
	/// </summary>
	public GameObject m_Panel;
	public GameObject m_RankPos;
	public GameObject m_UI_PvPRankInfo;
	public GameObject m_GameObject_PlayerPower;
	public UISprite m_Sprite_PlayerLord;
	public GameObject m_GameObject_KingMain;
	public GameObject m_GameObject_King1;
	public UILabel m_Label_King1;
	public GameObject m_GameObject_King2;
	public UILabel m_Label_King2;
	public GameObject m_GameObject_King3;
	public UILabel m_Label_King3;
	public GameObject m_GameObject_King4;
	public UILabel m_Label_King4;
	public GameObject m_GameObject_Tianti;
	public UILabel m_Label_Rank;
	public UISprite m_Sprite_RankIcon;
	public UILabel m_Label_RankPoint;
	public UISprite m_Sprite_Rank;
	public UISprite m_Sprite_bg1;
	public GameObject m_PlayerIcon;
	public UISprite m_Sprite_NoPlayerIcon;
	public UILabel m_Label_PlayerName;
	public UILabel m_Label_PlayerUnionName;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_bg4;
	public UILabel m_Label_RankNum;
	public UISprite m_Sprite_bg5;
	public GameObject m_ScrollBar;
	/// <summary>
	/// Union list fields: one row object, m_UnionRankInfo, and the name, level, rank and leader
	/// labels plus the icon and frame sprites inside it.
	/// </summary>
	public GameObject m_UnionList;
	public GameObject m_UnionRankInfo;
	public UILabel m_Label_UnionName;
	public UILabel m_Label_UnionLvNum;
	public UILabel m_Label_UnionRankNum;
	public UILabel m_Label_UnionLeader;
	public UILabel m_Label_UnionLeaderName;
	public UISprite m_Sprite_UnionIcon;
	public UISprite m_Sprite_UnionFrame;
	/// <summary>
	/// Union-war list fields carry a W suffix so they stay apart from the union list fields with
	/// the same role; the four WarNum labels are also part of this row.
	/// </summary>
	public GameObject m_UnionWarList;
	public GameObject m_UnionWarInfo;
	public UILabel m_Label_UnionNameW;
	public UILabel m_Label_UnionWarRankNum;
	public UILabel m_Label_UnionLeaderNameW;
	public UILabel m_Label_UnionLeaderW;
	public UISprite m_Sprite_UnionIconW;
	public UISprite m_Sprite_UnionFrameW;
	public UILabel m_Label_WarNum1;
	public UILabel m_Label_WarNum2;
	public UILabel m_Label_WarNum3;
	public UILabel m_Label_WarNum4;

    /// <summary>
    /// Assigns every field in declaration order. Transform.FindChild returns null for a path it
    /// cannot find, so the chained .gameObject or GetComponent call then throws a
    /// NullReferenceException, and every field after the failing line keeps its earlier value. A
    /// node that is found but lacks the requested component gives null from GetComponent instead,
    /// which shows up only when that field is used.
    /// </summary>
    public override void InitView() {
		// The comparison uses Unity's overloaded == operator, so a destroyed GameObject also
		// counts as null here; in that case no field is touched.
		if(this.gameObject == null){
			return;
		}
        // Paths are relative to this object's transform, with one '/' per level:
        // "m_uipos/m_TopTitle/m_Button_close" needs m_uipos as a direct child, m_TopTitle under it
        // and m_Button_close under that.
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		// Sprite and label fields store the component taken from the found node, while GameObject
		// fields store the node itself. Renaming or reparenting a node breaks its path, but
		// removing only the component leaves the field null without throwing.
		m_Sprite_bgblack = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bgblack").GetComponent<UISprite>();
		m_TopTitle = this.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_Button_close = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_close").gameObject;
		m_Sprite_TopBG = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		m_Label_Title = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_Title").GetComponent<UILabel>();
		// BGs has no field of its own, yet it must still exist under m_uipos for this path to
		// resolve.
		m_Sprite_BG = this.gameObject.transform.FindChild("m_uipos/BGs/m_Sprite_BG").GetComponent<UISprite>();
		// Each button path goes through the unstored RankType and TypePanel nodes; renaming either
		// one breaks all eleven lookups at the first button.
		m_Button_TiantiRank = this.gameObject.transform.FindChild("m_uipos/RankType/TypePanel/m_Button_TiantiRank").gameObject;
		m_Button_Union = this.gameObject.transform.FindChild("m_uipos/RankType/TypePanel/m_Button_Union").gameObject;
		m_Button_PVPRank3 = this.gameObject.transform.FindChild("m_uipos/RankType/TypePanel/m_Button_PVPRank3").gameObject;
		m_Button_Lord = this.gameObject.transform.FindChild("m_uipos/RankType/TypePanel/m_Button_Lord").gameObject;
		m_Button_BossTower = this.gameObject.transform.FindChild("m_uipos/RankType/TypePanel/m_Button_BossTower").gameObject;
		m_Button_Star = this.gameObject.transform.FindChild("m_uipos/RankType/TypePanel/m_Button_Star").gameObject;
		m_Button_PVPRank2 = this.gameObject.transform.FindChild("m_uipos/RankType/TypePanel/m_Button_PVPRank2").gameObject;
		m_Button_PVPRank1 = this.gameObject.transform.FindChild("m_uipos/RankType/TypePanel/m_Button_PVPRank1").gameObject;
		m_Button_King = this.gameObject.transform.FindChild("m_uipos/RankType/TypePanel/m_Button_King").gameObject;
		m_Button_UnionWar = this.gameObject.transform.FindChild("m_uipos/RankType/TypePanel/m_Button_UnionWar").gameObject;
		m_Button_TotalPower = this.gameObject.transform.FindChild("m_uipos/RankType/TypePanel/m_Button_TotalPower").gameObject;
		m_RankView = this.gameObject.transform.FindChild("m_uipos/m_RankView").gameObject;
		// The MyRank node is not stored, but every summary lookup from here through
		// m_Label_MyTiantiPoint passes through it.
		m_Label_TodayRank = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_Label_TodayRank").GetComponent<UILabel>();
		m_MyRankHeadPos = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_MyRankHeadPos").GetComponent<UISprite>();
		m_Label_MyRankName = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_Label_MyRankName").GetComponent<UILabel>();
		m_Label_MyUnionName = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_Label_MyUnionName").GetComponent<UILabel>();
		m_GameObject_MyPower = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyPower").gameObject;
		// Child labels are found by full path from the root rather than from the GameObject stored
		// on the line before. Each lookup therefore stands alone, and order matters only for which
		// fields stay unset after a throw.
		m_Label_MyPowerBg = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyPower/m_Label_MyPowerBg").GetComponent<UILabel>();
		m_GameObject_MyPlayerPoint = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyPlayerPoint").gameObject;
		m_Label_MyPointNum = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyPlayerPoint/m_Label_MyPointNum").GetComponent<UILabel>();
		m_GameObject_MyStar = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyStar").gameObject;
		m_Label_MyStarNum = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyStar/m_Label_MyStarNum").GetComponent<UILabel>();
		m_GameObject_MyLord = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyLord").gameObject;
		m_Label_MyLordName = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyLord/m_Label_MyLordName").GetComponent<UILabel>();
		m_Label_MyLordNum = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyLord/m_Label_MyLordNum").GetComponent<UILabel>();
		m_Sprite_MyLord = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyLord/m_Sprite_MyLord").GetComponent<UISprite>();
		m_GameObject_MyTotalPower = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyTotalPower").gameObject;
		m_Label_MyTotalPowerBg = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyTotalPower/m_Label_MyTotalPowerBg").GetComponent<UILabel>();
		m_GameObject_MySpringHunt = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MySpringHunt").gameObject;
		m_Label_MySpringHuntNum = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MySpringHunt/m_Label_MySpringHuntNum").GetComponent<UILabel>();
		m_GameObject_MyrMercenary = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyrMercenary").gameObject;
		m_Label_MyMercenaryNum = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyrMercenary/m_Label_MyMercenaryNum").GetComponent<UILabel>();
		// The four MyKing slots and their labels are all resolved below MyKingMain, so that node
		// has to stay their shared parent.
		m_GameObject_MyKingMain = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyKingMain").gameObject;
		m_GameObject_MyKing1 = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyKingMain/m_GameObject_MyKing1").gameObject;
		m_Label_MyKing1 = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyKingMain/m_GameObject_MyKing1/m_Label_MyKing1").GetComponent<UILabel>();
		m_GameObject_MyKing2 = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyKingMain/m_GameObject_MyKing2").gameObject;
		m_Label_MyKing2 = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyKingMain/m_GameObject_MyKing2/m_Label_MyKing2").GetComponent<UILabel>();
		m_GameObject_MyKing3 = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyKingMain/m_GameObject_MyKing3").gameObject;
		m_Label_MyKing3 = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyKingMain/m_GameObject_MyKing3/m_Label_MyKing3").GetComponent<UILabel>();
		m_GameObject_MyKing4 = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyKingMain/m_GameObject_MyKing4").gameObject;
		m_Label_MyKing4 = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyKingMain/m_GameObject_MyKing4/m_Label_MyKing4").GetComponent<UILabel>();
		// The Tianti summary group holds two labels and an icon sprite, matching the
		// m_GameObject_Tianti group in the row.
		m_GameObject_MyTianti = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyTianti").gameObject;
		m_Label_MyTianti = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyTianti/m_Label_MyTianti").GetComponent<UILabel>();
		m_Sprite_MyTiantiIcon = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyTianti/m_Sprite_MyTiantiIcon").GetComponent<UISprite>();
		m_Label_MyTiantiPoint = this.gameObject.transform.FindChild("m_uipos/m_RankView/MyRank/m_GameObject_MyTianti/m_Label_MyTiantiPoint").GetComponent<UILabel>();
		// m_Panel and m_RankPos are stored as plain GameObjects; no component is fetched from
		// either.
		m_Panel = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel").gameObject;
		m_RankPos = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_RankPos").gameObject;
		// From here on, the row lookups all go through m_UI_PvPRankInfo, so moving that object out
		// of m_Panel breaks every field down to m_Sprite_bg5.
		m_UI_PvPRankInfo = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo").gameObject;
		m_GameObject_PlayerPower = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_GameObject_PlayerPower").gameObject;
		// GameObject_PlayerLord appears only in this path; just the sprite inside it is bound.
		m_Sprite_PlayerLord = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/GameObject_PlayerLord/m_Sprite_PlayerLord").GetComponent<UISprite>();
		m_GameObject_KingMain = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_GameObject_KingMain").gameObject;
		m_GameObject_King1 = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_GameObject_KingMain/m_GameObject_King1").gameObject;
		m_Label_King1 = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_GameObject_KingMain/m_GameObject_King1/m_Label_King1").GetComponent<UILabel>();
		m_GameObject_King2 = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_GameObject_KingMain/m_GameObject_King2").gameObject;
		m_Label_King2 = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_GameObject_KingMain/m_GameObject_King2/m_Label_King2").GetComponent<UILabel>();
		m_GameObject_King3 = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_GameObject_KingMain/m_GameObject_King3").gameObject;
		m_Label_King3 = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_GameObject_KingMain/m_GameObject_King3/m_Label_King3").GetComponent<UILabel>();
		m_GameObject_King4 = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_GameObject_KingMain/m_GameObject_King4").gameObject;
		m_Label_King4 = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_GameObject_KingMain/m_GameObject_King4/m_Label_King4").GetComponent<UILabel>();
		// The row's Tianti group binds two labels and two sprites, one more sprite than the
		// MyTianti summary group above.
		m_GameObject_Tianti = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_GameObject_Tianti").gameObject;
		m_Label_Rank = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_GameObject_Tianti/m_Label_Rank").GetComponent<UILabel>();
		m_Sprite_RankIcon = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_GameObject_Tianti/m_Sprite_RankIcon").GetComponent<UISprite>();
		m_Label_RankPoint = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_GameObject_Tianti/m_Label_RankPoint").GetComponent<UILabel>();
		m_Sprite_Rank = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_GameObject_Tianti/m_Sprite_Rank").GetComponent<UISprite>();
		// The bg sprites are direct children of m_UI_PvPRankInfo, except that m_Label_RankNum is
		// nested under m_Sprite_bg4.
		m_Sprite_bg1 = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_Sprite_bg1").GetComponent<UISprite>();
		m_PlayerIcon = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_PlayerIcon").gameObject;
		// m_Sprite_NoPlayerIcon is a child of m_PlayerIcon, which is itself stored as a
		// GameObject.
		m_Sprite_NoPlayerIcon = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_PlayerIcon/m_Sprite_NoPlayerIcon").GetComponent<UISprite>();
		m_Label_PlayerName = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_Label_PlayerName").GetComponent<UILabel>();
		m_Label_PlayerUnionName = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_Label_PlayerUnionName").GetComponent<UILabel>();
		m_Sprite_bg2 = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_Sprite_bg2").GetComponent<UISprite>();
		m_Sprite_bg4 = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_Sprite_bg4").GetComponent<UISprite>();
		// This label's path runs through m_Sprite_bg4, so moving that sprite elsewhere in the
		// hierarchy also breaks this lookup.
		m_Label_RankNum = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_Sprite_bg4/m_Label_RankNum").GetComponent<UILabel>();
		m_Sprite_bg5 = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_Panel/m_UI_PvPRankInfo/m_Sprite_bg5").GetComponent<UISprite>();
		// m_ScrollBar is a child of m_RankView next to m_Panel, not inside it.
		m_ScrollBar = this.gameObject.transform.FindChild("m_uipos/m_RankView/m_ScrollBar").gameObject;
		// The union list lives directly under m_uipos, separate from m_RankView, and its row
		// lookups all pass through the unstored UnionPanel node.
		m_UnionList = this.gameObject.transform.FindChild("m_uipos/m_UnionList").gameObject;
		m_UnionRankInfo = this.gameObject.transform.FindChild("m_uipos/m_UnionList/UnionPanel/m_UnionRankInfo").gameObject;
		m_Label_UnionName = this.gameObject.transform.FindChild("m_uipos/m_UnionList/UnionPanel/m_UnionRankInfo/m_Label_UnionName").GetComponent<UILabel>();
		m_Label_UnionLvNum = this.gameObject.transform.FindChild("m_uipos/m_UnionList/UnionPanel/m_UnionRankInfo/m_Label_UnionLvNum").GetComponent<UILabel>();
		m_Label_UnionRankNum = this.gameObject.transform.FindChild("m_uipos/m_UnionList/UnionPanel/m_UnionRankInfo/m_Label_UnionRankNum").GetComponent<UILabel>();
		m_Label_UnionLeader = this.gameObject.transform.FindChild("m_uipos/m_UnionList/UnionPanel/m_UnionRankInfo/m_Label_UnionLeader").GetComponent<UILabel>();
		m_Label_UnionLeaderName = this.gameObject.transform.FindChild("m_uipos/m_UnionList/UnionPanel/m_UnionRankInfo/m_Label_UnionLeaderName").GetComponent<UILabel>();
		// UnionIcon is only a path segment; the icon and frame sprites must both stay directly
		// under it.
		m_Sprite_UnionIcon = this.gameObject.transform.FindChild("m_uipos/m_UnionList/UnionPanel/m_UnionRankInfo/UnionIcon/m_Sprite_UnionIcon").GetComponent<UISprite>();
		m_Sprite_UnionFrame = this.gameObject.transform.FindChild("m_uipos/m_UnionList/UnionPanel/m_UnionRankInfo/UnionIcon/m_Sprite_UnionFrame").GetComponent<UISprite>();
		m_UnionWarList = this.gameObject.transform.FindChild("m_uipos/m_UnionWarList").gameObject;
		// The union-war row sits under the unstored UnionWarPanel node, mirroring the union list's
		// layout.
		m_UnionWarInfo = this.gameObject.transform.FindChild("m_uipos/m_UnionWarList/UnionWarPanel/m_UnionWarInfo").gameObject;
		m_Label_UnionNameW = this.gameObject.transform.FindChild("m_uipos/m_UnionWarList/UnionWarPanel/m_UnionWarInfo/m_Label_UnionNameW").GetComponent<UILabel>();
		m_Label_UnionWarRankNum = this.gameObject.transform.FindChild("m_uipos/m_UnionWarList/UnionWarPanel/m_UnionWarInfo/m_Label_UnionWarRankNum").GetComponent<UILabel>();
		m_Label_UnionLeaderNameW = this.gameObject.transform.FindChild("m_uipos/m_UnionWarList/UnionWarPanel/m_UnionWarInfo/m_Label_UnionLeaderNameW").GetComponent<UILabel>();
		m_Label_UnionLeaderW = this.gameObject.transform.FindChild("m_uipos/m_UnionWarList/UnionWarPanel/m_UnionWarInfo/m_Label_UnionLeaderW").GetComponent<UILabel>();
		// As in the union row, the icon and frame sprites share a parent, here UnionIconW, which
		// is not stored.
		m_Sprite_UnionIconW = this.gameObject.transform.FindChild("m_uipos/m_UnionWarList/UnionWarPanel/m_UnionWarInfo/UnionIconW/m_Sprite_UnionIconW").GetComponent<UISprite>();
		m_Sprite_UnionFrameW = this.gameObject.transform.FindChild("m_uipos/m_UnionWarList/UnionWarPanel/m_UnionWarInfo/UnionIconW/m_Sprite_UnionFrameW").GetComponent<UISprite>();
		// Each WarNum label has its own unstored parent, GameObject_NoW1 to GameObject_NoW4; the
		// label fields are bound directly, and those parents get no field.
		m_Label_WarNum1 = this.gameObject.transform.FindChild("m_uipos/m_UnionWarList/UnionWarPanel/m_UnionWarInfo/GameObject_NoW1/m_Label_WarNum1").GetComponent<UILabel>();
		m_Label_WarNum2 = this.gameObject.transform.FindChild("m_uipos/m_UnionWarList/UnionWarPanel/m_UnionWarInfo/GameObject_NoW2/m_Label_WarNum2").GetComponent<UILabel>();
		m_Label_WarNum3 = this.gameObject.transform.FindChild("m_uipos/m_UnionWarList/UnionWarPanel/m_UnionWarInfo/GameObject_NoW3/m_Label_WarNum3").GetComponent<UILabel>();
		// Last lookup; if it completes without throwing, every field declared above has been
		// assigned.
		m_Label_WarNum4 = this.gameObject.transform.FindChild("m_uipos/m_UnionWarList/UnionWarPanel/m_UnionWarInfo/GameObject_NoW4/m_Label_WarNum4").GetComponent<UILabel>();
	}
}
