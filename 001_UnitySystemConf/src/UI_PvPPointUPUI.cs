/*
 * Binds one results screen's widget references from the prefab hierarchy and groups some of them
 * into arrays. InitView looks up every child by a fixed slash-separated path under m_UI_Pos and
 * stores either the GameObject or a UISprite, UILabel, UISlider or UITexture component from it. It
 * then calls InitArray, which copies the sprite and effect references it has just bound into
 * indexed arrays. The arrays read the fields at that moment, so InitView has to finish binding
 * before they are built. Nothing here shows or hides widgets; the fields only hold references for
 * other code to use.
 */
using UnityEngine;

public class UI_PvPPointUPUI : UIScriptInfo
{
	// ******************** UI Variables ********************
	public GameObject m_UI_Pos = null;
	/// <summary>
	/// Anchor nodes under m_UI_Pos; InitView binds Top, TopLeft, TopRight and Middle first, and the
	/// other five at the end.
	/// </summary>
	public GameObject m_Anchor_Top = null;
	public GameObject m_Anchor_TopLeft = null;
	public GameObject m_Anchor_TopRight = null;
	public GameObject m_Anchor_Middle = null;
	/// <summary>
	/// Win branch under m_Anchor_Middle: m_Vectory holds m_ItemPos and m_uiWinPos, and the head
	/// background holds the light sprite, the title label and the star flash effect.
	/// </summary>
	public GameObject m_Vectory = null;
	public GameObject m_ItemPos = null;
	public GameObject m_uiWinPos = null;
	public GameObject m_WinHeadBG = null;
	public UISprite m_Sprite_lightBG = null;
	public UILabel m_Label_VictoryTitle = null;
	public GameObject m_Eff_3StarFlash = null;
	/// <summary>
	/// Lose branch, a sibling of m_Vectory under m_Anchor_Middle, with m_uiLosePos as its only
	/// bound child.
	/// </summary>
	public GameObject m_Lose = null;
	public GameObject m_uiLosePos = null;
	/// <summary>
	/// Stars subtree; the rank, count, ladder and close-button fields below all sit beneath this
	/// node.
	/// </summary>
	public GameObject m_GameObject_Stars = null;
	public GameObject m_GameObject_RankUp = null;
	public GameObject m_GameObject_RankChange = null;
	/// <summary>
	/// m_RankLose and m_RankWin each hold a pair of labels, the rank number and the added amount,
	/// and sit side by side under m_GameObject_RankChange.
	/// </summary>
	public GameObject m_RankLose = null;
	public UILabel m_Label_RankNumLose = null;
	public UILabel m_Label_RankAddNumLose = null;
	public GameObject m_RankWin = null;
	public UILabel m_Label_RankNumWin = null;
	public UILabel m_Label_RankAddNumWin = null;
	/// <summary>
	/// m_InRank holds its number label and the m_GameObject_Show panel, whose title label and title
	/// background sit one level deeper, under an intermediate node that has no field.
	/// </summary>
	public GameObject m_InRank = null;
	public UILabel m_Label_InRankNum = null;
	public GameObject m_GameObject_Show = null;
	public UISprite m_Sprite_ShowBG = null;
	public UILabel m_Label_ShowInfo = null;
	public UISprite m_Sprite_ShowTitleline1 = null;
	public UISprite m_Sprite_ShowTitleline2 = null;
	public UILabel m_Label_Title = null;
	public UISprite m_Sprite_ShowTitleBG = null;
	/// <summary>
	/// Sibling of m_InRank under m_GameObject_RankChange, with m_Label_Pity as its only bound
	/// label.
	/// </summary>
	public GameObject m_OutOfRank = null;
	public UILabel m_Label_Pity = null;
	public GameObject m_Button_RankClose = null;
	public GameObject m_Button_Close = null;
	/// <summary>
	/// Container for three count sprites; InitArray also places them in m_Sprite_Count.
	/// </summary>
	public GameObject m_GameObject_Count = null;
	public UISprite m_Sprite_Count1 = null;
	public UISprite m_Sprite_Count2 = null;
	public UISprite m_Sprite_Count3 = null;
	/// <summary>
	/// Ladder panel under the stars subtree; despite its name, m_GameObject_Ladding holds the
	/// UISprite component of its node, not the GameObject.
	/// </summary>
	public GameObject m_GameObject_PVPLadding = null;
	public UISprite m_GameObject_Ladding = null;
	public UISprite m_SpriteRankRoma = null;
	public UILabel m_Label_RankRoma = null;
	public UILabel m_Label_LaddingName = null;
	/// <summary>
	/// Slider plus its two textures, a grade label and two effect sprites, each effect sprite with
	/// an anchor object bound beneath it.
	/// </summary>
	public UISlider m_LaddingPointExp = null;
	public UITexture m_Background_LaddingPointExp = null;
	public UITexture m_Foreground_LaddingPointExp = null;
	public UILabel m_Label_LaddingGrade = null;
	public UISprite m_Sprite_PointEff = null;
	public GameObject m_LaddingPointExpEffPos = null;
	public UISprite m_Sprite_PointEffFload = null;
	public GameObject m_LaddingPointFloadEffPos = null;
	public UILabel m_Label_Point = null;
	public UILabel m_Label_Con = null;
	/// <summary>
	/// Four buttons under the ladder panel, stored as GameObjects with no component fetched.
	/// </summary>
	public GameObject m_Button_TweenA = null;
	public GameObject m_Button_TweenB = null;
	public GameObject m_Button_TweenC = null;
	public GameObject m_Button_TweenD = null;
	/// <summary>
	/// First-win branch under m_Anchor_Middle: reward container, item position and close button.
	/// </summary>
	public GameObject m_GameObject_FirstWin = null;
	public GameObject m_GameObject_FirstWinReward = null;
	public GameObject m_FirstWinItemPos = null;
	public GameObject m_Button_FirstWinClose = null;
	public GameObject m_Anchor_Left = null;
	public GameObject m_Anchor_Right = null;
	public GameObject m_Anchor_Bottom = null;
	public GameObject m_Anchor_BottomLeft = null;
	public GameObject m_Anchor_BottomRight = null;

	/// <summary>
	/// Built by InitArray from the single fields, not looked up in the hierarchy; each stays null
	/// until InitView runs past the binding block.
	/// </summary>
	public GameObject[] m_Eff_StarFlash = null;
	public UISprite[] m_Sprite_ShowTitleline = null;
	public UISprite[] m_Sprite_Count = null;

	// ******************** UI Functions ********************
	public override void InitView()
	{
		// When there is no game object, InitView returns before binding anything, so every field
		// and array keeps its null default.
		if (gameObject == null)
		{ return; }

		// 获得每一个UI的变量
		m_UI_Pos = gameObject.transform.FindChild("m_UI_Pos").gameObject;
		m_Anchor_Top = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top").gameObject;
		m_Anchor_TopLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopLeft").gameObject;
		m_Anchor_TopRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight").gameObject;
		m_Anchor_Middle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle").gameObject;
		// Paths are full from the root rather than relative to a parent field, so a parent can be
		// renamed in code without affecting its children, but a renamed node in the prefab breaks
		// every path that passes through it.
		m_Vectory = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Vectory").gameObject;
		m_ItemPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Vectory/m_ItemPos").gameObject;
		m_uiWinPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Vectory/m_uiWinPos").gameObject;
		m_WinHeadBG = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Vectory/m_uiWinPos/m_WinHeadBG").gameObject;
		m_Sprite_lightBG = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Vectory/m_uiWinPos/m_WinHeadBG/m_Sprite_lightBG").GetComponent<UISprite>();
		m_Label_VictoryTitle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Vectory/m_uiWinPos/m_WinHeadBG/m_Label_VictoryTitle").GetComponent<UILabel>();
		m_Eff_3StarFlash = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Vectory/m_uiWinPos/m_WinHeadBG/m_Eff_3StarFlash").gameObject;
		// m_Lose is a sibling of m_Vectory, so both are bound from m_Anchor_Middle rather than
		// nested.
		m_Lose = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Lose").gameObject;
		m_uiLosePos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Lose/m_uiLosePos").gameObject;
		// From here down to the ladder fields, every path runs through m_GameObject_Stars; paths
		// under m_GameObject_RankChange reach five levels below m_Anchor_Middle.
		m_GameObject_Stars = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars").gameObject;
		m_GameObject_RankUp = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_RankUp").gameObject;
		m_GameObject_RankChange = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_RankUp/m_GameObject_RankChange").gameObject;
		m_RankLose = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_RankUp/m_GameObject_RankChange/m_RankLose").gameObject;
		m_Label_RankNumLose = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_RankUp/m_GameObject_RankChange/m_RankLose/m_Label_RankNumLose").GetComponent<UILabel>();
		m_Label_RankAddNumLose = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_RankUp/m_GameObject_RankChange/m_RankLose/m_Label_RankAddNumLose").GetComponent<UILabel>();
		m_RankWin = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_RankUp/m_GameObject_RankChange/m_RankWin").gameObject;
		m_Label_RankNumWin = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_RankUp/m_GameObject_RankChange/m_RankWin/m_Label_RankNumWin").GetComponent<UILabel>();
		m_Label_RankAddNumWin = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_RankUp/m_GameObject_RankChange/m_RankWin/m_Label_RankAddNumWin").GetComponent<UILabel>();
		m_InRank = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_RankUp/m_GameObject_RankChange/m_InRank").gameObject;
		m_Label_InRankNum = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_RankUp/m_GameObject_RankChange/m_InRank/m_Label_InRankNum").GetComponent<UILabel>();
		m_GameObject_Show = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_RankUp/m_GameObject_RankChange/m_InRank/m_GameObject_Show").gameObject;
		m_Sprite_ShowBG = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_RankUp/m_GameObject_RankChange/m_InRank/m_GameObject_Show/m_Sprite_ShowBG").GetComponent<UISprite>();
		m_Label_ShowInfo = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_RankUp/m_GameObject_RankChange/m_InRank/m_GameObject_Show/m_Label_ShowInfo").GetComponent<UILabel>();
		m_Sprite_ShowTitleline1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_RankUp/m_GameObject_RankChange/m_InRank/m_GameObject_Show/m_Sprite_ShowTitleline1").GetComponent<UISprite>();
		m_Sprite_ShowTitleline2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_RankUp/m_GameObject_RankChange/m_InRank/m_GameObject_Show/m_Sprite_ShowTitleline2").GetComponent<UISprite>();
		// GameObject_ShowPos has no m_ prefix and no field; this label and the next sprite are
		// reached through it.
		m_Label_Title = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_RankUp/m_GameObject_RankChange/m_InRank/m_GameObject_Show/GameObject_ShowPos/m_Label_Title").GetComponent<UILabel>();
		m_Sprite_ShowTitleBG = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_RankUp/m_GameObject_RankChange/m_InRank/m_GameObject_Show/GameObject_ShowPos/m_Sprite_ShowTitleBG").GetComponent<UISprite>();
		m_OutOfRank = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_RankUp/m_GameObject_RankChange/m_OutOfRank").gameObject;
		m_Label_Pity = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_RankUp/m_GameObject_RankChange/m_OutOfRank/m_Label_Pity").GetComponent<UILabel>();
		m_Button_RankClose = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_RankUp/m_Button_RankClose").gameObject;
		m_Button_Close = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_Button_Close").gameObject;
		m_GameObject_Count = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_Count").gameObject;
		m_Sprite_Count1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_Count/m_Sprite_Count1").GetComponent<UISprite>();
		m_Sprite_Count2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_Count/m_Sprite_Count2").GetComponent<UISprite>();
		m_Sprite_Count3 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_Count/m_Sprite_Count3").GetComponent<UISprite>();
		m_GameObject_PVPLadding = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_PVPLadding").gameObject;
		// GetComponent returns null when the node has no UISprite, which leaves this field null
		// without throwing here; the same holds for every other GetComponent call.
		m_GameObject_Ladding = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_PVPLadding/m_GameObject_Ladding").GetComponent<UISprite>();
		m_SpriteRankRoma = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_PVPLadding/m_GameObject_Ladding/m_SpriteRankRoma").GetComponent<UISprite>();
		m_Label_RankRoma = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_PVPLadding/m_GameObject_Ladding/m_SpriteRankRoma/m_Label_RankRoma").GetComponent<UILabel>();
		m_Label_LaddingName = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_PVPLadding/m_Label_LaddingName").GetComponent<UILabel>();
		m_LaddingPointExp = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_PVPLadding/m_LaddingPointExp").GetComponent<UISlider>();
		m_Background_LaddingPointExp = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_PVPLadding/m_LaddingPointExp/m_Background_LaddingPointExp").GetComponent<UITexture>();
		m_Foreground_LaddingPointExp = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_PVPLadding/m_LaddingPointExp/m_Foreground_LaddingPointExp").GetComponent<UITexture>();
		m_Label_LaddingGrade = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_PVPLadding/m_LaddingPointExp/m_Label_LaddingGrade").GetComponent<UILabel>();
		m_Sprite_PointEff = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_PVPLadding/m_LaddingPointExp/m_Sprite_PointEff").GetComponent<UISprite>();
		m_LaddingPointExpEffPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_PVPLadding/m_LaddingPointExp/m_Sprite_PointEff/m_LaddingPointExpEffPos").gameObject;
		m_Sprite_PointEffFload = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_PVPLadding/m_LaddingPointExp/m_Sprite_PointEffFload").GetComponent<UISprite>();
		m_LaddingPointFloadEffPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_PVPLadding/m_LaddingPointExp/m_Sprite_PointEffFload/m_LaddingPointFloadEffPos").gameObject;
		m_Label_Point = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_PVPLadding/m_Label_Point").GetComponent<UILabel>();
		m_Label_Con = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_PVPLadding/m_Label_Con").GetComponent<UILabel>();
		m_Button_TweenA = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_PVPLadding/m_Button_TweenA").gameObject;
		m_Button_TweenB = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_PVPLadding/m_Button_TweenB").gameObject;
		m_Button_TweenC = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_PVPLadding/m_Button_TweenC").gameObject;
		m_Button_TweenD = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_GameObject_PVPLadding/m_Button_TweenD").gameObject;
		// First-win nodes are bound after the whole stars subtree, as siblings under
		// m_Anchor_Middle.
		m_GameObject_FirstWin = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FirstWin").gameObject;
		m_GameObject_FirstWinReward = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FirstWin/m_GameObject_FirstWinReward").gameObject;
		m_FirstWinItemPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FirstWin/m_GameObject_FirstWinReward/m_FirstWinItemPos").gameObject;
		m_Button_FirstWinClose = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FirstWin/m_Button_FirstWinClose").gameObject;
		// The remaining anchors are bound last; nothing nested under them is looked up.
		m_Anchor_Left = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left").gameObject;
		m_Anchor_Right = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right").gameObject;
		m_Anchor_Bottom = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Bottom").gameObject;
		m_Anchor_BottomLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomLeft").gameObject;
		m_Anchor_BottomRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomRight").gameObject;

		// 初始化数组
		InitArray();

		// 初始化复制品
		InitCloneObj();
	}

	/// <summary>
	/// Copies the bound references into arrays, so it must run after the lookups; called earlier,
	/// each slot would hold null. The arrays keep the references they were given, so later
	/// rebinding a single field doesn't change the matching slot.
	/// </summary>
	private void InitArray()
	{
		// Holds one element, so m_Eff_StarFlash[0] is the same object as m_Eff_3StarFlash.
		m_Eff_StarFlash = new GameObject[] {
			m_Eff_3StarFlash
		};

		m_Sprite_ShowTitleline = new UISprite[] {
			m_Sprite_ShowTitleline1,
			m_Sprite_ShowTitleline2
		};

		// Order follows the names: index 0 is m_Sprite_Count1 and index 2 is m_Sprite_Count3, so
		// count n maps to index n - 1, e.g. count 3 gives index 2.
		m_Sprite_Count = new UISprite[] {
			m_Sprite_Count1,
			m_Sprite_Count2,
			m_Sprite_Count3
		};
		// Runs after all three arrays are assigned, as the last step of InitArray.
		InitArray2();
	}
	/// <summary>
	/// Has an empty body, so calling it changes no field.
	/// </summary>
	private void InitArray2()
	{
	}

	/// <summary>
	/// Has an empty body; InitView calls it after InitArray, so by then every field and array is
	/// already set.
	/// </summary>
	private void InitCloneObj()
	{
	}
}
