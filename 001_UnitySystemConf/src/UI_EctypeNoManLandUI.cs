/*
 * Resolves this view's widgets into public fields by walking fixed child paths under m_uipos, one
 * lookup per field in declaration order. Most widgets are direct children of m_uipos. The entry
 * button, the Monster labels, the DiffFram sprites and the head sprite are fetched inside
 * m_GameObject_EctypeEnter, and the three rank labels inside m_Sprite_ScoreRankSinglePlayer. Those
 * nested fields therefore point at the template's own widgets. A copy of the template has its own
 * children, which must be found through the copy's transform. A missing path throws and leaves
 * every later field unassigned.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that CNoManLand uses, by path under m_uipos; a foe's widgets sit in the entry template
/// m_GameObject_EctypeEnter and a rank row's in m_Sprite_ScoreRankSinglePlayer, which CNoManLand clones.
/// </summary>
public class UI_EctypeNoManLandUI : UIScriptInfo
{
	public GameObject m_Button_BuyTime;
	public GameObject m_Button_ClosePrice;
	public GameObject m_Button_Confirm;
	/// <summary>
	/// m_Button_EctypeEnter lives inside the entry template, unlike the other buttons, which sit
	/// directly under m_uipos.
	/// </summary>
	public GameObject m_Button_EctypeEnter;
	public GameObject m_Button_Readme;
	public GameObject m_Button_Refresh;
	public GameObject m_Button_UnionPvPAllRank;
	public GameObject m_CloseButton;
	public GameObject m_GameObject_BuyNum;
	public GameObject m_GameObject_EctypeEnter;
	public GameObject m_GameObject_EctypeEnterPos;
	/// <summary>
	/// Nine nodes named by two indices from 1 to 3. All are direct children of m_uipos and lie
	/// outside the entry template, so copying the template does not copy them.
	/// </summary>
	public GameObject m_GameObject_pos_diff1_1;
	public GameObject m_GameObject_pos_diff1_2;
	public GameObject m_GameObject_pos_diff1_3;
	public GameObject m_GameObject_pos_diff2_1;
	public GameObject m_GameObject_pos_diff2_2;
	public GameObject m_GameObject_pos_diff2_3;
	public GameObject m_GameObject_pos_diff3_1;
	public GameObject m_GameObject_pos_diff3_2;
	public GameObject m_GameObject_pos_diff3_3;
	public GameObject m_GameObject_Refresh;
	public GameObject m_GameObject_RefreshFreeTime;
	public GameObject m_GameObject_RefreshPrice;
	public GameObject m_GameObject_Score;
	public GameObject m_GameObject_ScoreRankList;
	public GameObject m_GameObject_Time;
	public UILabel m_Label_BuyNum;
	/// <summary>
	/// The three MonsterDiffText labels pair by suffix with m_Sprite_DiffFram_1 to 3. Both sets are
	/// found inside m_GameObject_EctypeEnter.
	/// </summary>
	public UILabel m_Label_MonsterDiffText_1;
	public UILabel m_Label_MonsterDiffText_2;
	public UILabel m_Label_MonsterDiffText_3;
	public UILabel m_Label_MonsterLv;
	public UILabel m_Label_MonsterName;
	public UILabel m_Label_Price;
	public UILabel m_Label_PriceNum;
	public UILabel m_Label_RefreshFreeTimeNum;
	public UILabel m_Label_RefreshPriceNum;
	/// <summary>
	/// These three labels are read from inside m_Sprite_ScoreRankSinglePlayer, so they address that
	/// row's widgets and not the widgets of any other row.
	/// </summary>
	public UILabel m_Label_ScoreRanking;
	public UILabel m_Label_ScoreRankPlayerName;
	public UILabel m_Label_ScoreRankPlayerNum;
	public UILabel m_Label_TodayLeftOverTime;
	public UILabel m_Label_TotalScore;
	/// <summary>
	/// m_NoManland_OutTime breaks the naming pattern of the other fields. The path below uses the
	/// same spelling, so the field name and the node name must change together.
	/// </summary>
	public GameObject m_NoManland_OutTime;
	public UISprite m_Sprite_DiffFram_1;
	public UISprite m_Sprite_DiffFram_2;
	public UISprite m_Sprite_DiffFram_3;
	public UISprite m_Sprite_MonsterHead;
	public UISprite m_Sprite_ScoreRankSinglePlayer;
	public UISprite m_Sprite_ScoreRankTOP10;
	public GameObject m_TopTitle;

	public override void InitView()
	{
		// If gameObject is missing or already destroyed, which Unity's == also reports as null,
		// InitView returns before any lookup and every field keeps its previous value.
		if (null == base.gameObject)
		{
			return;
		}
		// Each path is relative to this object's transform, and the slash makes FindChild descend
		// into m_uipos first. If any step is missing it returns null, so reading .gameObject then
		// throws NullReferenceException.
		m_Button_BuyTime = base.gameObject.transform.FindChild("m_uipos/m_Button_BuyTime").gameObject;
		m_Button_ClosePrice = base.gameObject.transform.FindChild("m_uipos/m_Button_ClosePrice").gameObject;
		m_Button_Confirm = base.gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
		// First nested lookup. The path passes through m_GameObject_EctypeEnter, so renaming that
		// node breaks this lookup, the nine other lookups that go through it, and the lookup of
		// the node itself.
		m_Button_EctypeEnter = base.gameObject.transform.FindChild("m_uipos/m_GameObject_EctypeEnter/m_Button_EctypeEnter").gameObject;
		m_Button_Readme = base.gameObject.transform.FindChild("m_uipos/m_Button_Readme").gameObject;
		m_Button_Refresh = base.gameObject.transform.FindChild("m_uipos/m_Button_Refresh").gameObject;
		m_Button_UnionPvPAllRank = base.gameObject.transform.FindChild("m_uipos/m_Button_UnionPvPAllRank").gameObject;
		m_CloseButton = base.gameObject.transform.FindChild("m_uipos/m_CloseButton").gameObject;
		m_GameObject_BuyNum = base.gameObject.transform.FindChild("m_uipos/m_GameObject_BuyNum").gameObject;
		m_GameObject_EctypeEnter = base.gameObject.transform.FindChild("m_uipos/m_GameObject_EctypeEnter").gameObject;
		m_GameObject_EctypeEnterPos = base.gameObject.transform.FindChild("m_uipos/m_GameObject_EctypeEnterPos").gameObject;
		m_GameObject_pos_diff1_1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_pos_diff1_1").gameObject;
		m_GameObject_pos_diff1_2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_pos_diff1_2").gameObject;
		m_GameObject_pos_diff1_3 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_pos_diff1_3").gameObject;
		m_GameObject_pos_diff2_1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_pos_diff2_1").gameObject;
		m_GameObject_pos_diff2_2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_pos_diff2_2").gameObject;
		m_GameObject_pos_diff2_3 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_pos_diff2_3").gameObject;
		m_GameObject_pos_diff3_1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_pos_diff3_1").gameObject;
		m_GameObject_pos_diff3_2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_pos_diff3_2").gameObject;
		m_GameObject_pos_diff3_3 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_pos_diff3_3").gameObject;
		m_GameObject_Refresh = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Refresh").gameObject;
		m_GameObject_RefreshFreeTime = base.gameObject.transform.FindChild("m_uipos/m_GameObject_RefreshFreeTime").gameObject;
		m_GameObject_RefreshPrice = base.gameObject.transform.FindChild("m_uipos/m_GameObject_RefreshPrice").gameObject;
		m_GameObject_Score = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Score").gameObject;
		m_GameObject_ScoreRankList = base.gameObject.transform.FindChild("m_uipos/m_GameObject_ScoreRankList").gameObject;
		m_GameObject_Time = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Time").gameObject;
		// GetComponent returns null instead of throwing when a found node lacks a UILabel. Only
		// missing paths stop this method; a node with the wrong component shows up later, when the
		// field is used.
		m_Label_BuyNum = base.gameObject.transform.FindChild("m_uipos/m_Label_BuyNum").GetComponent<UILabel>();
		m_Label_MonsterDiffText_1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_EctypeEnter/m_Label_MonsterDiffText_1").GetComponent<UILabel>();
		m_Label_MonsterDiffText_2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_EctypeEnter/m_Label_MonsterDiffText_2").GetComponent<UILabel>();
		m_Label_MonsterDiffText_3 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_EctypeEnter/m_Label_MonsterDiffText_3").GetComponent<UILabel>();
		m_Label_MonsterLv = base.gameObject.transform.FindChild("m_uipos/m_GameObject_EctypeEnter/m_Label_MonsterLv").GetComponent<UILabel>();
		m_Label_MonsterName = base.gameObject.transform.FindChild("m_uipos/m_GameObject_EctypeEnter/m_Label_MonsterName").GetComponent<UILabel>();
		m_Label_Price = base.gameObject.transform.FindChild("m_uipos/m_Label_Price").GetComponent<UILabel>();
		m_Label_PriceNum = base.gameObject.transform.FindChild("m_uipos/m_Label_PriceNum").GetComponent<UILabel>();
		m_Label_RefreshFreeTimeNum = base.gameObject.transform.FindChild("m_uipos/m_Label_RefreshFreeTimeNum").GetComponent<UILabel>();
		m_Label_RefreshPriceNum = base.gameObject.transform.FindChild("m_uipos/m_Label_RefreshPriceNum").GetComponent<UILabel>();
		// These three labels depend on the name m_Sprite_ScoreRankSinglePlayer, which is also
		// looked up on its own further down.
		m_Label_ScoreRanking = base.gameObject.transform.FindChild("m_uipos/m_Sprite_ScoreRankSinglePlayer/m_Label_ScoreRanking").GetComponent<UILabel>();
		m_Label_ScoreRankPlayerName = base.gameObject.transform.FindChild("m_uipos/m_Sprite_ScoreRankSinglePlayer/m_Label_ScoreRankPlayerName").GetComponent<UILabel>();
		m_Label_ScoreRankPlayerNum = base.gameObject.transform.FindChild("m_uipos/m_Sprite_ScoreRankSinglePlayer/m_Label_ScoreRankPlayerNum").GetComponent<UILabel>();
		m_Label_TodayLeftOverTime = base.gameObject.transform.FindChild("m_uipos/m_Label_TodayLeftOverTime").GetComponent<UILabel>();
		m_Label_TotalScore = base.gameObject.transform.FindChild("m_uipos/m_Label_TotalScore").GetComponent<UILabel>();
		m_NoManland_OutTime = base.gameObject.transform.FindChild("m_uipos/m_NoManland_OutTime").gameObject;
		m_Sprite_DiffFram_1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_EctypeEnter/m_Sprite_DiffFram_1").GetComponent<UISprite>();
		m_Sprite_DiffFram_2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_EctypeEnter/m_Sprite_DiffFram_2").GetComponent<UISprite>();
		m_Sprite_DiffFram_3 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_EctypeEnter/m_Sprite_DiffFram_3").GetComponent<UISprite>();
		m_Sprite_MonsterHead = base.gameObject.transform.FindChild("m_uipos/m_GameObject_EctypeEnter/m_Sprite_MonsterHead").GetComponent<UISprite>();
		// Fetched as a UISprite, so the rank row node must carry one. The row and its three labels
		// are bound separately and stay consistent only while the hierarchy keeps this shape.
		m_Sprite_ScoreRankSinglePlayer = base.gameObject.transform.FindChild("m_uipos/m_Sprite_ScoreRankSinglePlayer").GetComponent<UISprite>();
		m_Sprite_ScoreRankTOP10 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_ScoreRankTOP10").GetComponent<UISprite>();
		// Last lookup. Reaching it means every path above resolved, though any GetComponent result
		// can still be null.
		m_TopTitle = base.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
	}
}
