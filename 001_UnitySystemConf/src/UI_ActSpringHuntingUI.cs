/*
 * Caches references to child objects and UI components of a prefab so other code can reach them
 * through public fields. InitView overrides the UIScriptInfo hook and does all the work. It
 * resolves fixed slash-separated paths under this object's transform and stores each result in the
 * field named after the path's last segment. Until InitView has run, nothing in this class fills
 * the fields, and the class keeps no other state.
 */
using UnityEngine;

/// <summary>
/// The fields are declared in the same order InitView fills them, which makes it easy to check that
/// a field and its lookup stay paired.
/// </summary>
public class UI_ActSpringHuntingUI : UIScriptInfo
{
	/// <summary>
	/// Every other lookup path in InitView starts with "m_uipos/", so renaming this node in the
	/// prefab breaks every lookup below it.
	/// </summary>
	public GameObject m_uipos;
	public GameObject m_GameObject_Top;
	public GameObject m_Button_close;
	public UISprite m_Sprite_TopBG;
	public GameObject m_Button_Help;
	public UILabel m_Label_Title;
	public UISprite m_Sprite_bg;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_RaiseBG;
	public UISprite m_Sprite_bgblack;
	/// <summary>
	/// This label sits under an intermediate "CurStep" node that gets no field of its own, so that
	/// node's name exists only inside the lookup path.
	/// </summary>
	public UILabel m_Label_CurStepNum;
	public GameObject m_Button_Sweep;
	public UILabel m_Label_Sweep;
	public GameObject m_Button_Reward;
	public GameObject m_RewardItemPos;
	public UILabel m_Label_Reward;
	public GameObject m_Button_Shop;
	public UISprite m_Sprite_AcShopRedPoint;
	public GameObject m_Button_RankView;
	public UISprite m_RoadMap;
	/// <summary>
	/// These sweep fields are nested, with the labels and item position under
	/// m_GameObject_SweepList, which is itself under m_GameObject_SweepListPanel; moving the list
	/// node in the prefab changes eight lookup paths at once.
	/// </summary>
	public GameObject m_GameObject_SweepListPanel;
	public GameObject m_GameObject_SweepList;
	public GameObject m_GameObject_ItemRewardPos;
	public UILabel m_Label_GoldReward;
	public UILabel m_Label_text1;
	public UILabel m_Label_PowerCrystalReward;
	public UILabel m_Label_SweepRound;
	public UILabel m_Label_text2;
	public UILabel m_Label_text3;
	public UISprite m_PlayerPos;
	/// <summary>
	/// The six player nodes are separate fields numbered 0 to 5 rather than an array, so adding a
	/// node needs both a new field and a new lookup line.
	/// </summary>
	public GameObject m_PlayerNode0;
	public GameObject m_PlayerNode1;
	public GameObject m_PlayerNode2;
	public GameObject m_PlayerNode3;
	public GameObject m_PlayerNode4;
	public GameObject m_PlayerNode5;
	/// <summary>
	/// Monster positions are numbered from 1 to 3, while the player nodes start at 0.
	/// </summary>
	public GameObject m_MonsterPos1;
	public GameObject m_MonsterPos2;
	public GameObject m_MonsterPos3;
	public GameObject m_ChestPos;
	public GameObject m_ClickEffPos;
	/// <summary>
	/// Each offset object is a child of its matching position object, so moving a position node
	/// moves its offset with it.
	/// </summary>
	public GameObject m_ClickEffOffset;
	public GameObject m_ChestClickEffPos;
	public GameObject m_ChestClickEffOffset;
	public GameObject m_Button_Battle;
	public GameObject m_Button_Chest;
	public UISprite m_Sprite_MapChangeCurtain;
	public GameObject m_Button_Reset;
	public GameObject m_SpringEnd;
	public UILabel m_Label_DoubleMarkDec;

public override void InitView () 
{
	// Returning here skips every lookup and leaves all fields as they were; Unity's overloaded
	// null check also treats a destroyed object as null.
	if(gameObject == null)
	{
		return;
	}
	// FindChild takes a path relative to this transform; if a node is missing it returns null,
	// reading .gameObject then throws a NullReferenceException, and InitView stops with the later
	// fields unassigned.
	m_uipos = gameObject.transform.FindChild ("m_uipos").gameObject;
	m_GameObject_Top = gameObject.transform.FindChild ("m_uipos/m_GameObject_Top").gameObject;
	m_Button_close = gameObject.transform.FindChild ("m_uipos/m_GameObject_Top/m_Button_close").gameObject;
	// GetComponent on a found node returns null, rather than throwing, when the node lacks that
	// component, so a wrong component type only surfaces when the field is used.
	m_Sprite_TopBG = gameObject.transform.FindChild ("m_uipos/m_GameObject_Top/m_Sprite_TopBG").GetComponent<UISprite>();
	m_Button_Help = gameObject.transform.FindChild ("m_uipos/m_GameObject_Top/m_Button_Help").gameObject;
	m_Label_Title = gameObject.transform.FindChild ("m_uipos/m_GameObject_Top/m_Label_Title").GetComponent<UILabel>();
	// GameObject_BG, BGFrontPanel and BGBackPanel are only path segments here, so renaming them
	// breaks these three background lookups.
	m_Sprite_bg = gameObject.transform.FindChild ("m_uipos/GameObject_BG/BGFrontPanel/m_Sprite_bg").GetComponent<UISprite>();
	m_Sprite_bg2 = gameObject.transform.FindChild ("m_uipos/GameObject_BG/BGFrontPanel/m_Sprite_bg2").GetComponent<UISprite>();
	m_Sprite_RaiseBG = gameObject.transform.FindChild ("m_uipos/GameObject_BG/BGBackPanel/m_Sprite_RaiseBG").GetComponent<UISprite>();
	m_Sprite_bgblack = gameObject.transform.FindChild ("m_uipos/GameObject_BG/m_Sprite_bgblack").GetComponent<UISprite>();
	m_Label_CurStepNum = gameObject.transform.FindChild ("m_uipos/CurStep/m_Label_CurStepNum").GetComponent<UILabel>();
	m_Button_Sweep = gameObject.transform.FindChild ("m_uipos/m_Button_Sweep").gameObject;
	m_Label_Sweep = gameObject.transform.FindChild ("m_uipos/m_Button_Sweep/m_Label_Sweep").GetComponent<UILabel>();
	m_Button_Reward = gameObject.transform.FindChild ("m_uipos/m_Button_Reward").gameObject;
	m_RewardItemPos = gameObject.transform.FindChild ("m_uipos/m_Button_Reward/m_RewardItemPos").gameObject;
	m_Label_Reward = gameObject.transform.FindChild ("m_uipos/m_Button_Reward/m_Label_Reward").GetComponent<UILabel>();
	m_Button_Shop = gameObject.transform.FindChild ("m_uipos/m_Button_Shop").gameObject;
	m_Sprite_AcShopRedPoint = gameObject.transform.FindChild ("m_uipos/m_Button_Shop/m_Sprite_AcShopRedPoint").GetComponent<UISprite>();
	m_Button_RankView = gameObject.transform.FindChild ("m_uipos/m_Button_RankView").gameObject;
	m_RoadMap = gameObject.transform.FindChild ("m_uipos/m_RoadMap").GetComponent<UISprite>();
	m_GameObject_SweepListPanel = gameObject.transform.FindChild ("m_uipos/SpringSweep/Sweepuipos/m_GameObject_SweepListPanel").gameObject;
	m_GameObject_SweepList = gameObject.transform.FindChild ("m_uipos/SpringSweep/Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList").gameObject;
	// For example, this lookup walks six levels: m_uipos, SpringSweep, Sweepuipos,
	// m_GameObject_SweepListPanel, m_GameObject_SweepList and finally m_GameObject_ItemRewardPos.
	m_GameObject_ItemRewardPos = gameObject.transform.FindChild ("m_uipos/SpringSweep/Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_GameObject_ItemRewardPos").gameObject;
	m_Label_GoldReward = gameObject.transform.FindChild ("m_uipos/SpringSweep/Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_Label_GoldReward").GetComponent<UILabel>();
	m_Label_text1 = gameObject.transform.FindChild ("m_uipos/SpringSweep/Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_Label_text1").GetComponent<UILabel>();
	m_Label_PowerCrystalReward = gameObject.transform.FindChild ("m_uipos/SpringSweep/Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_Label_PowerCrystalReward").GetComponent<UILabel>();
	m_Label_SweepRound = gameObject.transform.FindChild ("m_uipos/SpringSweep/Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_Label_SweepRound").GetComponent<UILabel>();
	m_Label_text2 = gameObject.transform.FindChild ("m_uipos/SpringSweep/Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_Label_text2").GetComponent<UILabel>();
	m_Label_text3 = gameObject.transform.FindChild ("m_uipos/SpringSweep/Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_Label_text3").GetComponent<UILabel>();
	m_PlayerPos = gameObject.transform.FindChild ("m_uipos/AllPoint/m_PlayerPos").GetComponent<UISprite>();
	m_PlayerNode0 = gameObject.transform.FindChild ("m_uipos/AllPoint/m_PlayerNode0").gameObject;
	m_PlayerNode1 = gameObject.transform.FindChild ("m_uipos/AllPoint/m_PlayerNode1").gameObject;
	m_PlayerNode2 = gameObject.transform.FindChild ("m_uipos/AllPoint/m_PlayerNode2").gameObject;
	m_PlayerNode3 = gameObject.transform.FindChild ("m_uipos/AllPoint/m_PlayerNode3").gameObject;
	m_PlayerNode4 = gameObject.transform.FindChild ("m_uipos/AllPoint/m_PlayerNode4").gameObject;
	m_PlayerNode5 = gameObject.transform.FindChild ("m_uipos/AllPoint/m_PlayerNode5").gameObject;
	m_MonsterPos1 = gameObject.transform.FindChild ("m_uipos/AllPoint/m_MonsterPos1").gameObject;
	m_MonsterPos2 = gameObject.transform.FindChild ("m_uipos/AllPoint/m_MonsterPos2").gameObject;
	m_MonsterPos3 = gameObject.transform.FindChild ("m_uipos/AllPoint/m_MonsterPos3").gameObject;
	m_ChestPos = gameObject.transform.FindChild ("m_uipos/AllPoint/m_ChestPos").gameObject;
	m_ClickEffPos = gameObject.transform.FindChild ("m_uipos/AllPoint/m_ClickEffPos").gameObject;
	// The offset lookups repeat their parent's path, so a rename of m_ClickEffPos must be made in
	// two places.
	m_ClickEffOffset = gameObject.transform.FindChild ("m_uipos/AllPoint/m_ClickEffPos/m_ClickEffOffset").gameObject;
	m_ChestClickEffPos = gameObject.transform.FindChild ("m_uipos/AllPoint/m_ChestClickEffPos").gameObject;
	m_ChestClickEffOffset = gameObject.transform.FindChild ("m_uipos/AllPoint/m_ChestClickEffPos/m_ChestClickEffOffset").gameObject;
	m_Button_Battle = gameObject.transform.FindChild ("m_uipos/AllPoint/m_Button_Battle").gameObject;
	m_Button_Chest = gameObject.transform.FindChild ("m_uipos/AllPoint/m_Button_Chest").gameObject;
	m_Sprite_MapChangeCurtain = gameObject.transform.FindChild ("m_uipos/m_Sprite_MapChangeCurtain").GetComponent<UISprite>();
	m_Button_Reset = gameObject.transform.FindChild ("m_uipos/m_Button_Reset").gameObject;
	m_SpringEnd = gameObject.transform.FindChild ("m_uipos/m_SpringEnd").gameObject;
	// Reaching this last lookup means every path above resolved.
	m_Label_DoubleMarkDec = gameObject.transform.FindChild ("m_uipos/m_Label_DoubleMarkDec").GetComponent<UILabel>();

	}

}
