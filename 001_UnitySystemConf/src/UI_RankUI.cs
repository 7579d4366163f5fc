/*
 * Looks up the widgets of a ranking screen by fixed child paths and stores them in typed fields,
 * so other code can fill them in and show or hide them without searching the hierarchy. InitView
 * resolves every path from the root. InitArray then wraps some of the found objects in arrays, and
 * InitCloneObj gives each of the two row templates under m_Panel its own view component before
 * hiding it. The nested UI_RankRankInfo and UI_RankRankReward classes repeat the lookups for their
 * row using paths relative to that row, so a row object can resolve its own widgets. Every path
 * string must match the prefab exactly, and InitView must finish before any field or array is
 * read.
 */
using UnityEngine;

// 排行版
public class UI_RankUI : UIScriptInfo {

/// <summary>
/// Holds every other widget: each lookup path in InitView begins with this node's name, so renaming
/// it breaks all of them.
/// </summary>
public GameObject m_UI_Pos;
public GameObject m_Anchor_Top;
public UILabel m_Label_TitleServer;
public UILabel m_Label_TitleFriend;
public UILabel m_Label_RankNow;
/// <summary>
/// Buttons are kept as plain GameObjects, and no component is fetched for them; the tab buttons
/// keep their background sprite and label as separate fields.
/// </summary>
public GameObject m_Button_TapServer;
public UISprite m_Background_TapServer;
public UILabel m_Label_TapServer;
public GameObject m_Button_TapFriend;
public UISprite m_Background_TapFriend;
public UILabel m_Label_TapFriend;
public GameObject m_Button_RankNow;
public GameObject m_Anchor_TopLeft;
public GameObject m_Anchor_TopRight;
public GameObject m_Anchor_Middle;
/// <summary>
/// Typed UITexture despite its m_Sprite_ prefix, while m_Sprite_FullBG is a UISprite; the generic
/// argument to GetComponent must match the component actually on the node, or the field ends up
/// null.
/// </summary>
public UITexture m_Sprite_bg;
public UISprite m_Sprite_FullBG;
public GameObject m_Anchor_Left;
public GameObject m_Button_RankList;
/// <summary>
/// Holds the same kinds of widgets as the template row m_RankInfoxx (medals, head, name, level,
/// rank, points, get button) under different paths, and is bound only here, with no component of
/// its own.
/// </summary>
public GameObject m_RankInfoMySelf;
public UISprite m_Sprite_MyRankBg;
public GameObject m_GameObject_MyPVPRank;
public UILabel m_Label_UnInPlace;
/// <summary>
/// The three medal objects and m_MyRankNormal are siblings under one Rank node, next to
/// m_Label_UnInPlace; InitArray also wraps each medal object and its sprite in its own one-element
/// array.
/// </summary>
public GameObject m_MyRank1st;
public UISprite m_Sprite_MyPlace1st;
public GameObject m_MyRank2nd;
public UISprite m_Sprite_MyPlace2nd;
public GameObject m_MyRank3rd;
public UISprite m_Sprite_MyPlace3rd;
public GameObject m_MyRankNormal;
public UILabel m_Label_MyPlace;
public UISprite m_Sprite_MyPlace;
public GameObject m_MyHeadPos;
public UILabel m_Label_MyName;
public UILabel m_Label_MyLv;
public UILabel m_Label_MyLvNumb;
public UISprite m_Sprite_MyRankIcon;
public UISprite m_Sprite_MyRankRank;
public UILabel m_Label_MyRank;
public UILabel m_Label_MyRankPoint;
public GameObject m_Button_Myget;
public GameObject m_MyRankHead;
public UISprite m_Sprite_MyRankHead;
public UISprite m_Sprite_MyRankBaner;
public GameObject m_RankPanel;
public GameObject m_Panel;
public GameObject m_Playerpos;
/// <summary>
/// Template row for one list entry. The fields from here to m_Sprite_RankBgMyself point at its
/// children, and InitCloneObj binds the same objects a second time through a UI_RankRankInfo
/// component, so both sets of fields refer to the same widgets.
/// </summary>
public GameObject m_RankInfoxx;
public UISprite m_Sprite_RankBg;
public GameObject m_GameObject_PVPRank;
public GameObject m_RankNomal;
public UILabel m_Label_Place;
public UISprite m_Sprite_Place;
public GameObject m_Rank1st;
public GameObject m_Rank2nd;
public GameObject m_Rank3rd;
public GameObject m_PlayerHead;
public UISprite m_Sprite_PlayerHead;
public UISprite m_Sprite_Baner;
public UILabel m_Label_PlayerName;
public UILabel m_Label_Lv;
public UILabel m_Label_LvNumb;
public UILabel m_Label_TheirRegion;
public UILabel m_Label_Rank;
public UISprite m_Sprite_Rank;
public UISprite m_Sprite_RankIcon;
public UILabel m_Label_RankPoint;
public GameObject m_Button_get;
public UISprite m_Sprite_RankBgMyself;
/// <summary>
/// Second template, holding the reward line and instruction widgets; like m_RankInfoxx it is bound
/// here and again through UI_RankRankReward.
/// </summary>
public GameObject m_RankRewardxx;
public UILabel m_Label_RankReward;
public GameObject m_GameObject_ItemPos;
public UISprite m_Sprite_RankRewardBg;
public GameObject m_GameObject_Instruction;
public GameObject m_Button_Instruction;
public GameObject m_GameObject_Ins;
public UILabel m_Label_Ins1;
public UILabel m_Label_Ins2;
/// <summary>
/// m_Label_RankEmpty lives inside the reward template, while m_Label_NoInRank is a direct child of
/// m_Panel, so hiding the template hides the first label but not the second.
/// </summary>
public UILabel m_Label_RankEmpty;
public UILabel m_Label_NoInRank;
public GameObject m_ScrollBar;
public GameObject m_Anchor_Right;
public GameObject m_Anchor_Bottom;
public GameObject m_Anchor_BottomLeft;
public GameObject m_Anchor_BottomRight;

/// <summary>
/// InitArray fills these arrays from references taken after the lookups. m_Label_Ins has two
/// entries and each other array has exactly one.
/// </summary>
public GameObject[] m_MyRankst;
public UISprite[] m_Sprite_MyPlacest;
public GameObject[] m_MyRanknd;
public UISprite[] m_Sprite_MyPlacend;
public GameObject[] m_MyRankrd;
public UISprite[] m_Sprite_MyPlacerd;
public GameObject[] m_Rankst;
public GameObject[] m_Ranknd;
public GameObject[] m_Rankrd;
public UILabel[] m_Label_Ins;

	/// <summary>
	/// Assigns each field with Transform.FindChild on a slash-separated path relative to this
	/// object. If a path matches no child, FindChild returns null and the following .gameObject or
	/// GetComponent access throws NullReferenceException, leaving every later field unassigned. If
	/// the child exists but lacks the requested component, GetComponent returns null, and that
	/// shows up only when the field is used.
	/// </summary>
	public override void InitView() {
		// Returning here also skips InitArray and InitCloneObj, so fields and arrays keep whatever
		// values they had before.
		if(null == gameObject) { return; }
		// Each lookup starts again from this object's transform instead of from a parent found
		// earlier, so the lookups do not depend on one another's order.
		m_UI_Pos = gameObject.transform.FindChild("m_UI_Pos").gameObject;
		m_Anchor_Top = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top").gameObject;
		// Intermediate nodes such as Title, RankList, Rank and GameObjectRank appear only inside
		// paths; none of them gets a field.
		m_Label_TitleServer = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/Title/m_Label_TitleServer").GetComponent<UILabel>();
		m_Label_TitleFriend = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/Title/m_Label_TitleFriend").GetComponent<UILabel>();
		m_Label_RankNow = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/Title/m_Label_RankNow").GetComponent<UILabel>();
		m_Button_TapServer = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_Button_TapServer").gameObject;
		m_Background_TapServer = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_Button_TapServer/m_Background_TapServer").GetComponent<UISprite>();
		m_Label_TapServer = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_Button_TapServer/m_Label_TapServer").GetComponent<UILabel>();
		m_Button_TapFriend = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_Button_TapFriend").gameObject;
		m_Background_TapFriend = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_Button_TapFriend/m_Background_TapFriend").GetComponent<UISprite>();
		m_Label_TapFriend = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_Button_TapFriend/m_Label_TapFriend").GetComponent<UILabel>();
		m_Button_RankNow = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_Button_RankNow").gameObject;
		m_Anchor_TopLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopLeft").gameObject;
		m_Anchor_TopRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight").gameObject;
		m_Anchor_Middle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle").gameObject;
		m_Sprite_bg = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/UIBg/m_Sprite_bg").GetComponent<UITexture>();
		m_Sprite_FullBG = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Sprite_FullBG").GetComponent<UISprite>();
		m_Anchor_Left = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left").gameObject;
		m_Button_RankList = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_Button_RankList").gameObject;
		m_RankInfoMySelf = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf").gameObject;
		m_Sprite_MyRankBg = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_Sprite_MyRankBg").GetComponent<UISprite>();
		m_GameObject_MyPVPRank = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank").gameObject;
		m_Label_UnInPlace = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank/Rank/m_Label_UnInPlace").GetComponent<UILabel>();
		m_MyRank1st = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank/Rank/m_MyRank1st").gameObject;
		m_Sprite_MyPlace1st = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank/Rank/m_MyRank1st/m_Sprite_MyPlace1st").GetComponent<UISprite>();
		m_MyRank2nd = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank/Rank/m_MyRank2nd").gameObject;
		m_Sprite_MyPlace2nd = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank/Rank/m_MyRank2nd/m_Sprite_MyPlace2nd").GetComponent<UISprite>();
		m_MyRank3rd = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank/Rank/m_MyRank3rd").gameObject;
		m_Sprite_MyPlace3rd = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank/Rank/m_MyRank3rd/m_Sprite_MyPlace3rd").GetComponent<UISprite>();
		m_MyRankNormal = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank/Rank/m_MyRankNormal").gameObject;
		m_Label_MyPlace = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank/Rank/m_MyRankNormal/m_Label_MyPlace").GetComponent<UILabel>();
		// Here the place sprite is a child of the place label, whereas in the list row
		// m_Sprite_Place is a sibling of m_Label_Place; the two blocks cannot share one path
		// pattern.
		m_Sprite_MyPlace = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank/Rank/m_MyRankNormal/m_Label_MyPlace/m_Sprite_MyPlace").GetComponent<UISprite>();
		m_MyHeadPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank/m_MyHeadPos").gameObject;
		m_Label_MyName = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank/m_Label_MyName").GetComponent<UILabel>();
		m_Label_MyLv = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank/m_Label_MyLv").GetComponent<UILabel>();
		m_Label_MyLvNumb = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank/m_Label_MyLvNumb").GetComponent<UILabel>();
		m_Sprite_MyRankIcon = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank/GameObjectRank/m_Sprite_MyRankIcon").GetComponent<UISprite>();
		m_Sprite_MyRankRank = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank/GameObjectRank/m_Sprite_MyRankRank").GetComponent<UISprite>();
		m_Label_MyRank = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank/GameObjectRank/m_Label_MyRank").GetComponent<UILabel>();
		m_Label_MyRankPoint = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank/GameObjectRank/m_Label_MyRankPoint").GetComponent<UILabel>();
		m_Button_Myget = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank/m_Button_Myget").gameObject;
		m_MyRankHead = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank/m_MyRankHead").gameObject;
		m_Sprite_MyRankHead = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank/m_MyRankHead/m_Sprite_MyRankHead").GetComponent<UISprite>();
		m_Sprite_MyRankBaner = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/RankList/m_RankInfoMySelf/m_GameObject_MyPVPRank/m_MyRankHead/m_Sprite_MyRankBaner").GetComponent<UISprite>();
		// m_RankPanel contains m_Panel, which holds m_Playerpos, both row templates and
		// m_Label_NoInRank; m_ScrollBar is a sibling of m_RankPanel, not inside it.
		m_RankPanel = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel").gameObject;
		m_Panel = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel").gameObject;
		m_Playerpos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_Playerpos").gameObject;
		m_RankInfoxx = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx").gameObject;
		m_Sprite_RankBg = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx/m_Sprite_RankBg").GetComponent<UISprite>();
		m_GameObject_PVPRank = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx/m_GameObject_PVPRank").gameObject;
		m_RankNomal = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx/m_GameObject_PVPRank/Rank/m_RankNomal").gameObject;
		m_Label_Place = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx/m_GameObject_PVPRank/Rank/m_RankNomal/m_Label_Place").GetComponent<UILabel>();
		m_Sprite_Place = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx/m_GameObject_PVPRank/Rank/m_RankNomal/m_Sprite_Place").GetComponent<UISprite>();
		m_Rank1st = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx/m_GameObject_PVPRank/Rank/m_Rank1st").gameObject;
		m_Rank2nd = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx/m_GameObject_PVPRank/Rank/m_Rank2nd").gameObject;
		m_Rank3rd = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx/m_GameObject_PVPRank/Rank/m_Rank3rd").gameObject;
		m_PlayerHead = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx/m_GameObject_PVPRank/m_PlayerHead").gameObject;
		m_Sprite_PlayerHead = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx/m_GameObject_PVPRank/m_PlayerHead/m_Sprite_PlayerHead").GetComponent<UISprite>();
		m_Sprite_Baner = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx/m_GameObject_PVPRank/m_PlayerHead/m_Sprite_Baner").GetComponent<UISprite>();
		m_Label_PlayerName = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx/m_GameObject_PVPRank/m_Label_PlayerName").GetComponent<UILabel>();
		m_Label_Lv = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx/m_GameObject_PVPRank/m_Label_Lv").GetComponent<UILabel>();
		m_Label_LvNumb = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx/m_GameObject_PVPRank/m_Label_LvNumb").GetComponent<UILabel>();
		m_Label_TheirRegion = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx/m_GameObject_PVPRank/m_Label_TheirRegion").GetComponent<UILabel>();
		m_Label_Rank = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx/m_GameObject_PVPRank/GameObjectRank/m_Label_Rank").GetComponent<UILabel>();
		m_Sprite_Rank = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx/m_GameObject_PVPRank/GameObjectRank/m_Sprite_Rank").GetComponent<UISprite>();
		m_Sprite_RankIcon = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx/m_GameObject_PVPRank/GameObjectRank/m_Sprite_RankIcon").GetComponent<UISprite>();
		m_Label_RankPoint = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx/m_GameObject_PVPRank/GameObjectRank/m_Label_RankPoint").GetComponent<UILabel>();
		m_Button_get = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx/m_GameObject_PVPRank/m_Button_get").gameObject;
		// Direct child of the template row, not of m_GameObject_PVPRank; the nested class resolves
		// it with the one-segment path m_Sprite_RankBgMyself.
		m_Sprite_RankBgMyself = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx/m_Sprite_RankBgMyself").GetComponent<UISprite>();
		m_RankRewardxx = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankRewardxx").gameObject;
		m_Label_RankReward = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankRewardxx/m_Label_RankReward").GetComponent<UILabel>();
		m_GameObject_ItemPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankRewardxx/m_GameObject_ItemPos").gameObject;
		m_Sprite_RankRewardBg = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankRewardxx/m_Sprite_RankRewardBg").GetComponent<UISprite>();
		m_GameObject_Instruction = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankRewardxx/m_GameObject_Instruction").gameObject;
		m_Button_Instruction = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankRewardxx/m_GameObject_Instruction/m_Button_Instruction").gameObject;
		m_GameObject_Ins = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankRewardxx/m_GameObject_Instruction/m_GameObject_Ins").gameObject;
		m_Label_Ins1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankRewardxx/m_GameObject_Instruction/m_GameObject_Ins/m_Label_Ins1").GetComponent<UILabel>();
		m_Label_Ins2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankRewardxx/m_GameObject_Instruction/m_GameObject_Ins/m_Label_Ins2").GetComponent<UILabel>();
		m_Label_RankEmpty = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankRewardxx/m_Label_RankEmpty").GetComponent<UILabel>();
		m_Label_NoInRank = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_Label_NoInRank").GetComponent<UILabel>();
		m_ScrollBar = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_ScrollBar").gameObject;
		m_Anchor_Right = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right").gameObject;
		m_Anchor_Bottom = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Bottom").gameObject;
		m_Anchor_BottomLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomLeft").gameObject;
		m_Anchor_BottomRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomRight").gameObject;

		// Must come after the lookups: array initializers copy the references the fields hold at
		// that moment, so calling it earlier would store nulls, and assigning a field later does
		// not change the arrays.
		InitArray();
		// Comes last because it reads m_RankInfoxx and m_RankRewardxx, which the lookups above
		// assign.
		InitCloneObj();
	}

	/// <summary>
	/// Groups widgets so they can be reached by index: each medal object and each medal sprite gets
	/// its own one-element array, and the two instruction labels share m_Label_Ins.
	/// </summary>
	private void InitArray() {
		m_MyRankst = new GameObject[]{m_MyRank1st};
		m_Sprite_MyPlacest = new UISprite[]{m_Sprite_MyPlace1st};
		m_MyRanknd = new GameObject[]{m_MyRank2nd};
		m_Sprite_MyPlacend = new UISprite[]{m_Sprite_MyPlace2nd};
		m_MyRankrd = new GameObject[]{m_MyRank3rd};
		m_Sprite_MyPlacerd = new UISprite[]{m_Sprite_MyPlace3rd};
		m_Rankst = new GameObject[]{m_Rank1st};
		m_Ranknd = new GameObject[]{m_Rank2nd};
		m_Rankrd = new GameObject[]{m_Rank3rd};
		// Index 0 is m_Label_Ins1 and index 1 is m_Label_Ins2; the nested reward class builds its
		// array in the same order, so an index picks the same label in both.
		m_Label_Ins = new UILabel[]{m_Label_Ins1, m_Label_Ins2};

		// Runs after every array above exists.
		InitArray2();
	}

	private void InitArray2() {
	}
	/// <summary>
	/// Gives each template row its own view component and then hides the row. Because the
	/// component's paths are relative to the row, its fields land on the same widgets this class
	/// has already bound.
	/// </summary>
	private void InitCloneObj() {
		// AddComponent attaches a new component on every call, so calling InitCloneObj again on
		// the same view adds a second UI_RankRankInfo to the template.
		UI_RankRankInfo um_rankrankinfo = m_RankInfoxx.gameObject.AddComponent<UI_RankRankInfo>();
		// InitView is called directly here, so the component's fields are filled before the
		// template is hidden.
		um_rankrankinfo.InitView();
		// SetActive(false) hides the template and everything under it; the fields already bound
		// keep their references, and only visibility changes.
		m_RankInfoxx.gameObject.SetActive(false);
		UI_RankRankReward um_rankrankreward = m_RankRewardxx.gameObject.AddComponent<UI_RankRankReward>();
		um_rankrankreward.InitView();
		// Hiding the reward template also hides m_GameObject_Instruction and m_Label_RankEmpty
		// inside it.
		m_RankRewardxx.gameObject.SetActive(false);
	}

//clone class
public class UI_RankRankInfo : MonoBehaviour {
	/// <summary>
	/// InitView sets this to the host object itself, so the row's root is reachable through the
	/// component like any other widget.
	/// </summary>
	public GameObject m_RankInfoxx;
	public UISprite m_Sprite_RankBg;
	public GameObject m_GameObject_PVPRank;
	public GameObject m_RankNomal;
	public UILabel m_Label_Place;
	public UISprite m_Sprite_Place;
	public GameObject m_Rank1st;
	public GameObject m_Rank2nd;
	public GameObject m_Rank3rd;
	public GameObject m_PlayerHead;
	public UISprite m_Sprite_PlayerHead;
	public UISprite m_Sprite_Baner;
	public UILabel m_Label_PlayerName;
	public UILabel m_Label_Lv;
	public UILabel m_Label_LvNumb;
	public UILabel m_Label_TheirRegion;
	public UILabel m_Label_Rank;
	public UISprite m_Sprite_Rank;
	public UISprite m_Sprite_RankIcon;
	public UILabel m_Label_RankPoint;
	public GameObject m_Button_get;
	public UISprite m_Sprite_RankBgMyself;

	//extent field
	public int m_nUserData;
	/// <summary>
	/// InitView sets neither m_nUserData nor m_arg, so they stay 0 and null until something assigns
	/// them.
	/// </summary>
	public object m_arg;

	/// <summary>
	/// Built by InitArray from m_Rank1st, m_Rank2nd and m_Rank3rd, one object each, matching the
	/// arrays of the same names in the outer class.
	/// </summary>
	public GameObject[] m_Rankst;
	public GameObject[] m_Ranknd;
	public GameObject[] m_Rankrd;

	/// <summary>
	/// Each path is the outer class's path for the same widget with the prefix
	/// m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankInfoxx/ removed, so a change to the row
	/// layout has to be made in both places. Because the paths are relative, this component
	/// resolves correctly on any object with the same child layout.
	/// </summary>
	public void InitView() {
		// An early return also leaves the three arrays null.
		if(null == gameObject) { return; }
		// The row's root is its host, so it needs no lookup.
		m_RankInfoxx = gameObject;
		m_Sprite_RankBg = gameObject.transform.FindChild("m_Sprite_RankBg").GetComponent<UISprite>();
		m_GameObject_PVPRank = gameObject.transform.FindChild("m_GameObject_PVPRank").gameObject;
		m_RankNomal = gameObject.transform.FindChild("m_GameObject_PVPRank/Rank/m_RankNomal").gameObject;
		m_Label_Place = gameObject.transform.FindChild("m_GameObject_PVPRank/Rank/m_RankNomal/m_Label_Place").GetComponent<UILabel>();
		m_Sprite_Place = gameObject.transform.FindChild("m_GameObject_PVPRank/Rank/m_RankNomal/m_Sprite_Place").GetComponent<UISprite>();
		m_Rank1st = gameObject.transform.FindChild("m_GameObject_PVPRank/Rank/m_Rank1st").gameObject;
		m_Rank2nd = gameObject.transform.FindChild("m_GameObject_PVPRank/Rank/m_Rank2nd").gameObject;
		m_Rank3rd = gameObject.transform.FindChild("m_GameObject_PVPRank/Rank/m_Rank3rd").gameObject;
		m_PlayerHead = gameObject.transform.FindChild("m_GameObject_PVPRank/m_PlayerHead").gameObject;
		m_Sprite_PlayerHead = gameObject.transform.FindChild("m_GameObject_PVPRank/m_PlayerHead/m_Sprite_PlayerHead").GetComponent<UISprite>();
		m_Sprite_Baner = gameObject.transform.FindChild("m_GameObject_PVPRank/m_PlayerHead/m_Sprite_Baner").GetComponent<UISprite>();
		m_Label_PlayerName = gameObject.transform.FindChild("m_GameObject_PVPRank/m_Label_PlayerName").GetComponent<UILabel>();
		m_Label_Lv = gameObject.transform.FindChild("m_GameObject_PVPRank/m_Label_Lv").GetComponent<UILabel>();
		m_Label_LvNumb = gameObject.transform.FindChild("m_GameObject_PVPRank/m_Label_LvNumb").GetComponent<UILabel>();
		m_Label_TheirRegion = gameObject.transform.FindChild("m_GameObject_PVPRank/m_Label_TheirRegion").GetComponent<UILabel>();
		m_Label_Rank = gameObject.transform.FindChild("m_GameObject_PVPRank/GameObjectRank/m_Label_Rank").GetComponent<UILabel>();
		m_Sprite_Rank = gameObject.transform.FindChild("m_GameObject_PVPRank/GameObjectRank/m_Sprite_Rank").GetComponent<UISprite>();
		m_Sprite_RankIcon = gameObject.transform.FindChild("m_GameObject_PVPRank/GameObjectRank/m_Sprite_RankIcon").GetComponent<UISprite>();
		m_Label_RankPoint = gameObject.transform.FindChild("m_GameObject_PVPRank/GameObjectRank/m_Label_RankPoint").GetComponent<UILabel>();
		m_Button_get = gameObject.transform.FindChild("m_GameObject_PVPRank/m_Button_get").gameObject;
		m_Sprite_RankBgMyself = gameObject.transform.FindChild("m_Sprite_RankBgMyself").GetComponent<UISprite>();

		// Follows the same rule as the outer InitView: arrays are built only after every field
		// they copy has been assigned.
		InitArray();

	}

	private void InitArray() {
		m_Rankst = new GameObject[]{m_Rank1st};
		m_Ranknd = new GameObject[]{m_Rank2nd};
		m_Rankrd = new GameObject[]{m_Rank3rd};

		InitArray2();
	}

	private void InitArray2() {
	}
}
//clone class
public class UI_RankRankReward : MonoBehaviour {
	/// <summary>
	/// Set to the host object by InitView; every path below is resolved relative to it.
	/// </summary>
	public GameObject m_RankRewardxx;
	public UILabel m_Label_RankReward;
	public GameObject m_GameObject_ItemPos;
	public UISprite m_Sprite_RankRewardBg;
	public GameObject m_GameObject_Instruction;
	public GameObject m_Button_Instruction;
	public GameObject m_GameObject_Ins;
	public UILabel m_Label_Ins1;
	public UILabel m_Label_Ins2;
	public UILabel m_Label_RankEmpty;

	//extent field
	public int m_nUserData;
	/// <summary>
	/// Like the row info class, InitView leaves m_nUserData at 0 and m_arg at null.
	/// </summary>
	public object m_arg;

	public UILabel[] m_Label_Ins;

	/// <summary>
	/// Uses the same relative-path scheme for the reward row, with the prefix
	/// m_UI_Pos/m_Anchor_Left/m_RankPanel/m_Panel/m_RankRewardxx/ removed from the outer paths. A
	/// path missing from the row throws at that lookup and leaves the later fields unassigned.
	/// </summary>
	public void InitView() {
		if(null == gameObject) { return; }
		m_RankRewardxx = gameObject;
		m_Label_RankReward = gameObject.transform.FindChild("m_Label_RankReward").GetComponent<UILabel>();
		m_GameObject_ItemPos = gameObject.transform.FindChild("m_GameObject_ItemPos").gameObject;
		m_Sprite_RankRewardBg = gameObject.transform.FindChild("m_Sprite_RankRewardBg").GetComponent<UISprite>();
		m_GameObject_Instruction = gameObject.transform.FindChild("m_GameObject_Instruction").gameObject;
		// The instruction button and m_GameObject_Ins are siblings under m_GameObject_Instruction,
		// and both instruction labels sit under m_GameObject_Ins.
		m_Button_Instruction = gameObject.transform.FindChild("m_GameObject_Instruction/m_Button_Instruction").gameObject;
		m_GameObject_Ins = gameObject.transform.FindChild("m_GameObject_Instruction/m_GameObject_Ins").gameObject;
		m_Label_Ins1 = gameObject.transform.FindChild("m_GameObject_Instruction/m_GameObject_Ins/m_Label_Ins1").GetComponent<UILabel>();
		m_Label_Ins2 = gameObject.transform.FindChild("m_GameObject_Instruction/m_GameObject_Ins/m_Label_Ins2").GetComponent<UILabel>();
		// m_Label_RankEmpty is a direct child of the row, not of the instruction block.
		m_Label_RankEmpty = gameObject.transform.FindChild("m_Label_RankEmpty").GetComponent<UILabel>();

		InitArray();

	}

	private void InitArray() {
		// Built only after both labels have been looked up, so neither entry is null as long as
		// both paths resolved.
		m_Label_Ins = new UILabel[]{m_Label_Ins1, m_Label_Ins2};

		InitArray2();
	}

	private void InitArray2() {
	}
}
}
