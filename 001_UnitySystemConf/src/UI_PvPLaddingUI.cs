/*
 * Binds the widgets of a PvP ladder screen to fields by looking up fixed child paths under the
 * object this script is attached to. It then groups the numbered widgets into arrays and sets up a
 * nested component for the case sub-panel. InitView is the entry point: it fills every field from
 * the hierarchy, calls InitArray to copy the numbered fields into indexed arrays, and then calls
 * InitCloneObj, which attaches UI_PvPLaddingGameObject_Case to the case object, has it bind its
 * own children by relative paths, and hides that object. The order matters because the arrays and
 * the nested component read fields that only hold values once the lookups have run. The shown code
 * sets no text, values or handlers; it only gathers references.
 */
using System;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.BZip2;
using LitJson;
using UnityEngine;

/// <summary>
/// Extends UIScriptInfo and overrides its InitView. Every public widget field starts null and stays
/// null until InitView runs, so any code that reads these fields must run after it.
/// </summary>
public class UI_PvPLaddingUI : UIScriptInfo {

	/// <summary>
	/// Root container under the attached object. Every lookup path in InitView starts with this
	/// name, so renaming it in the prefab breaks all of them.
	/// </summary>
	public GameObject m_UI_Pos;
	public GameObject m_Anchor_Top;
	public GameObject m_TopTitle;
	public GameObject m_Button_Close;
	public UISprite m_Sprite_TopBG;
	public UILabel m_Label_Title;
	/// <summary>
	/// Several anchors (top-left, left, bottom, bottom-left) are bound but none of their children
	/// are looked up, so they are held only as references.
	/// </summary>
	public GameObject m_Anchor_TopLeft;
	public GameObject m_Anchor_TopRight;
	public GameObject m_Button_Shop;
	public GameObject m_Button_Rank;
	public GameObject m_Button_Result;
	/// <summary>
	/// This sprite is a child of m_Button_Result, so it moves with that button and is hidden along
	/// with it.
	/// </summary>
	public UISprite m_Sprite_RedPoint;
	public GameObject m_Anchor_Middle;
	public UISprite m_Sprite_FullBG;
	public GameObject m_PlayerInformation;
	/// <summary>
	/// m_Detail groups the level, name and power labels. m_PlayerHeadPos is its sibling under
	/// m_PlayerInformation, not its child.
	/// </summary>
	public GameObject m_Detail;
	public UILabel m_Label_Lv;
	public UILabel m_Label_Name;
	public UILabel m_Label_Power;
	public GameObject m_PlayerHeadPos;
	/// <summary>
	/// Container for the ladder block. Every field from here down to m_LaddingPointFloadEffPos lies
	/// beneath it in the hierarchy, so deactivating it hides all of them.
	/// </summary>
	public GameObject m_GameObject_PVPLadding;
	public UISprite m_GameObject_Ladding;
	public UISprite m_SpriteRankRoma;
	public UILabel m_Label_RankRoma;
	public UILabel m_Label_LaddingName;
	public GameObject m_PvPRank;
	public GameObject m_GameObject_RankPoint;
	/// <summary>
	/// The rank label and the no-rank label are bound side by side under m_GameObject_RankPoint,
	/// which is a sibling of m_Button_Rules.
	/// </summary>
	public UILabel m_Label_PvPRank;
	public UILabel m_Label_NoRank;
	public GameObject m_Button_Rules;
	public GameObject m_PvPPoint;
	public UILabel m_Label_PvPPoint;
	/// <summary>
	/// m_GameObject_AdvancedReward and m_GameObject_NextRank are siblings under m_PvPPoint,
	/// together with m_Label_PvPPoint and m_Label_PvPPointMax.
	/// </summary>
	public GameObject m_GameObject_AdvancedReward;
	public GameObject m_Button_Advance;
	public GameObject m_GameObject_NextRank;
	public UILabel m_Label_NextRank;
	public UILabel m_Label_PvPPointMax;
	/// <summary>
	/// The path segment must match this field's spelling exactly, because the three season labels
	/// are looked up through it.
	/// </summary>
	public GameObject m_SeansonTime;
	public UILabel m_Label_SeasonEnd;
	public UILabel m_Label_SeasonBegin;
	public UILabel m_Label_SeasonTime;
	/// <summary>
	/// The background and foreground of this slider are UITexture, unlike the UISprite pair on
	/// m_LaddingPointExp. Code that swaps their images must use the matching widget type.
	/// </summary>
	public UISlider m_LaddingExp;
	public UITexture m_Background_LaddingExp;
	public UITexture m_Foreground_LaddingExp;
	public UILabel m_Label_LaddingGrade;
	public UISprite m_Sprite_PointEff;
	/// <summary>
	/// These empty position objects are nested under the two point-effect sprites, so they follow
	/// those sprites' transforms and active state.
	/// </summary>
	public GameObject m_LaddingPointExpEffPos;
	public UISprite m_Sprite_PointEffFload;
	public GameObject m_LaddingPointFloadEffPos;
	/// <summary>
	/// Container for the reward track. The m_LaddingPointExp slider, the five numbered slots,
	/// m_GameObject_Reward and m_GameObject_FirstWinReward all sit beneath it.
	/// </summary>
	public GameObject m_RankRankReward;
	public UISlider m_LaddingPointExp;
	public UISprite m_Background_LaddingPointExp;
	public UISprite m_Foreground_LaddingPointExp;
	/// <summary>
	/// Slots 1 to 5 share one layout: a position object holding a reward object, a round sprite, a
	/// selected-round sprite and a label. Only the item position is nested inside the reward
	/// object. The sprites and the label are its siblings, so hiding the reward object leaves them
	/// visible.
	/// </summary>
	public GameObject m_GameObject_RankRewardPos1;
	public GameObject m_GameObject_RankReward1;
	public GameObject m_ItemPos1;
	public UISprite m_Sprite_Round1;
	public UISprite m_Sprite_SelectRound1;
	public UILabel m_Label_RankReward1;
	public GameObject m_GameObject_RankRewardPos2;
	public GameObject m_GameObject_RankReward2;
	public GameObject m_ItemPos2;
	public UISprite m_Sprite_Round2;
	public UISprite m_Sprite_SelectRound2;
	public UILabel m_Label_RankReward2;
	public GameObject m_GameObject_RankRewardPos3;
	public GameObject m_GameObject_RankReward3;
	public GameObject m_ItemPos3;
	public UISprite m_Sprite_Round3;
	public UISprite m_Sprite_SelectRound3;
	public UILabel m_Label_RankReward3;
	public GameObject m_GameObject_RankRewardPos4;
	public GameObject m_GameObject_RankReward4;
	public GameObject m_ItemPos4;
	public UISprite m_Sprite_Round4;
	public UISprite m_Sprite_SelectRound4;
	public UILabel m_Label_RankReward4;
	public GameObject m_GameObject_RankRewardPos5;
	public GameObject m_GameObject_RankReward5;
	public GameObject m_ItemPos5;
	public UISprite m_Sprite_Round5;
	public UISprite m_Sprite_SelectRound5;
	public UILabel m_Label_RankReward5;
	public GameObject m_GameObject_Reward;
	public GameObject m_RewardItemPos;
	public UILabel m_Label_NoneReward;
	public GameObject m_GameObject_FirstWinReward;
	public GameObject m_FirstWinItemPos;
	/// <summary>
	/// The exam button owns its label and an effect position, so hiding the button hides both.
	/// </summary>
	public GameObject m_Button_Exam;
	public UILabel m_Label_Exam;
	public GameObject m_ExamEffPos;
	public GameObject m_Button_LaddingMate;
	public GameObject m_Anchor_Left;
	public GameObject m_Anchor_Right;
	/// <summary>
	/// Case panel on the right anchor. It holds m_GameObject_Casexx, four numbered case positions
	/// with labels, and the count group.
	/// </summary>
	public GameObject m_GameObject_Case;
	/// <summary>
	/// This is the object that InitCloneObj gives a UI_PvPLaddingGameObject_Case component and then
	/// deactivates.
	/// </summary>
	public GameObject m_GameObject_Casexx;
	/// <summary>
	/// These seven references point at the same children that the nested component on
	/// m_GameObject_Casexx binds again in its own InitView, so the outer and inner fields name the
	/// same objects.
	/// </summary>
	public GameObject m_CaseIconPos;
	public UISprite m_Sprite_CaseIcon;
	public UILabel m_Label_CaseTime;
	public UILabel m_Label_CaseTimeOK;
	public UISprite m_Sprite_Box;
	public UISprite m_Sprite_Time;
	public UISprite m_Sprite_Lock;
	/// <summary>
	/// There are four case positions, each with one number label as its child. InitArray collects
	/// them into m_GameObject_CasePos and m_Label_No.
	/// </summary>
	public GameObject m_GameObject_CasePos1;
	public UILabel m_Label_No1;
	public GameObject m_GameObject_CasePos2;
	public UILabel m_Label_No2;
	public GameObject m_GameObject_CasePos3;
	public UILabel m_Label_No3;
	public GameObject m_GameObject_CasePos4;
	public UILabel m_Label_No4;
	/// <summary>
	/// This group holds three count sprites and two tip labels. Only the sprites are gathered into
	/// m_Sprite_Count.
	/// </summary>
	public GameObject m_GameObject_Count;
	public UISprite m_Sprite_Count1;
	public UISprite m_Sprite_Count2;
	public UISprite m_Sprite_Count3;
	public UILabel m_Label_CaseTip;
	public UILabel m_Label_CaseTipFull;
	public GameObject m_GameObject_Information;
	public UILabel m_Label_MatchTimes;
	public UILabel m_Label_Win;
	public UILabel m_Label_WinThrough;
	public GameObject m_Anchor_Bottom;
	public GameObject m_Anchor_BottomLeft;
	public GameObject m_Anchor_BottomRight;
	/// <summary>
	/// The only widget bound beneath the bottom-right anchor.
	/// </summary>
	public UILabel m_Label_RankSeasonT;
	/// <summary>
	/// These are indexed views of the numbered fields, built in InitArray. Index 0 holds slot 1, so
	/// slot n sits at n - 1. Each reward array has 5 entries, m_GameObject_CasePos and m_Label_No
	/// have 4, and m_Sprite_Count has 3. The same index across the six reward arrays refers to the
	/// same slot.
	/// </summary>
	public GameObject[] m_GameObject_RankRewardPos;
	public GameObject[] m_GameObject_RankReward;
	public GameObject[] m_ItemPos;
	public UISprite[] m_Sprite_Round;
	public UISprite[] m_Sprite_SelectRound;
	public UILabel[] m_Label_RankReward;
	public GameObject[] m_GameObject_CasePos;
	public UILabel[] m_Label_No;
	public UISprite[] m_Sprite_Count;
	
	/// <summary>
	/// Binds every field by its full path from this object. The paths mirror the prefab hierarchy
	/// and must match it exactly. All lookups must finish before InitArray and InitCloneObj, which
	/// read the results.
	/// </summary>
	public override void InitView()
	{
		// If the host object is gone, this returns before anything is bound, leaving every field
		// and array null and adding no nested component.
		if( gameObject == null )
			return;
		
		// FindChild takes a slash-separated path relative to this transform. If any segment is
		// missing it returns null, and the following .gameObject or GetComponent access throws.
		// The fields after that point then stay unbound.
		m_UI_Pos = gameObject.transform.FindChild("m_UI_Pos").gameObject as GameObject;
		            
		m_Anchor_Top = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top").gameObject as GameObject;
		            
		m_TopTitle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_TopTitle").gameObject as GameObject;
		            
		m_Button_Close = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_TopTitle/m_Button_Close").gameObject as GameObject;
		
		// Sprite and label fields keep the component rather than the GameObject. GetComponent
		// returns null when the child lacks that component, so the field becomes null without an
		// exception.
		m_Sprite_TopBG = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		            
		m_Label_Title = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_TopTitle/m_Label_Title").GetComponent<UILabel>();
		        
		m_Anchor_TopLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopLeft").gameObject as GameObject;
		            
		m_Anchor_TopRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight").gameObject as GameObject;
		            
		m_Button_Shop = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight/m_Button_Shop").gameObject as GameObject;
		            
		m_Button_Rank = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight/m_Button_Rank").gameObject as GameObject;
		            
		m_Button_Result = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight/m_Button_Result").gameObject as GameObject;
		
		m_Sprite_RedPoint = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight/m_Button_Result/m_Sprite_RedPoint").GetComponent<UISprite>();
		        
		m_Anchor_Middle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle").gameObject as GameObject;
		
		// The path passes through a child named BG that has no field of its own, so that
		// intermediate object must keep that exact name.
		m_Sprite_FullBG = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/BG/m_Sprite_FullBG").GetComponent<UISprite>();
		            
		m_PlayerInformation = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_PlayerInformation").gameObject as GameObject;
		            
		m_Detail = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_PlayerInformation/m_Detail").gameObject as GameObject;
		
		m_Label_Lv = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_PlayerInformation/m_Detail/m_Label_Lv").GetComponent<UILabel>();
		
		m_Label_Name = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_PlayerInformation/m_Detail/m_Label_Name").GetComponent<UILabel>();
		
		m_Label_Power = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_PlayerInformation/m_Detail/m_Label_Power").GetComponent<UILabel>();
		            
		m_PlayerHeadPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_PlayerInformation/m_PlayerHeadPos").gameObject as GameObject;
		            
		m_GameObject_PVPLadding = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding").gameObject as GameObject;
		
		// Despite the GameObject prefix in its name, this field holds the UISprite on that child.
		m_GameObject_Ladding = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_GameObject_Ladding").GetComponent<UISprite>();
		
		m_SpriteRankRoma = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_SpriteRankRoma").GetComponent<UISprite>();
		
		m_Label_RankRoma = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_SpriteRankRoma/m_Label_RankRoma").GetComponent<UILabel>();
		
		m_Label_LaddingName = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_Label_LaddingName").GetComponent<UILabel>();
		            
		m_PvPRank = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_PvPRank").gameObject as GameObject;
		            
		m_GameObject_RankPoint = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_PvPRank/m_GameObject_RankPoint").gameObject as GameObject;
		
		m_Label_PvPRank = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_PvPRank/m_GameObject_RankPoint/m_Label_PvPRank").GetComponent<UILabel>();
		
		m_Label_NoRank = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_PvPRank/m_GameObject_RankPoint/m_Label_NoRank").GetComponent<UILabel>();
		            
		m_Button_Rules = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_PvPRank/m_Button_Rules").gameObject as GameObject;
		            
		m_PvPPoint = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_PvPPoint").gameObject as GameObject;
		
		m_Label_PvPPoint = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_PvPPoint/m_Label_PvPPoint").GetComponent<UILabel>();
		            
		m_GameObject_AdvancedReward = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_PvPPoint/m_GameObject_AdvancedReward").gameObject as GameObject;
		            
		m_Button_Advance = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_PvPPoint/m_GameObject_AdvancedReward/m_Button_Advance").gameObject as GameObject;
		            
		m_GameObject_NextRank = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_PvPPoint/m_GameObject_NextRank").gameObject as GameObject;
		
		m_Label_NextRank = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_PvPPoint/m_GameObject_NextRank/m_Label_NextRank").GetComponent<UILabel>();
		
		m_Label_PvPPointMax = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_PvPPoint/m_Label_PvPPointMax").GetComponent<UILabel>();
		            
		m_SeansonTime = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_SeansonTime").gameObject as GameObject;
		
		m_Label_SeasonEnd = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_SeansonTime/m_Label_SeasonEnd").GetComponent<UILabel>();
		
		m_Label_SeasonBegin = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_SeansonTime/m_Label_SeasonBegin").GetComponent<UILabel>();
		
		m_Label_SeasonTime = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_SeansonTime/m_Label_SeasonTime").GetComponent<UILabel>();
		
		// The bar itself is fetched as a UISlider, and its two children as UITexture.
		m_LaddingExp = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_LaddingExp").GetComponent<UISlider>();
		
		m_Background_LaddingExp = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_LaddingExp/m_Background_LaddingExp").GetComponent<UITexture>();
		
		m_Foreground_LaddingExp = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_LaddingExp/m_Foreground_LaddingExp").GetComponent<UITexture>();
		
		m_Label_LaddingGrade = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_LaddingExp/m_Label_LaddingGrade").GetComponent<UILabel>();
		
		m_Sprite_PointEff = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_LaddingExp/m_Sprite_PointEff").GetComponent<UISprite>();
		            
		m_LaddingPointExpEffPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_LaddingExp/m_Sprite_PointEff/m_LaddingPointExpEffPos").gameObject as GameObject;
		            
		m_Sprite_PointEffFload = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_LaddingExp/m_Sprite_PointEffFload").GetComponent<UISprite>();
		            
		m_LaddingPointFloadEffPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_PVPLadding/m_LaddingExp/m_Sprite_PointEffFload/m_LaddingPointFloadEffPos").gameObject as GameObject;
		            
		m_RankRankReward = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward").gameObject as GameObject;
		
		m_LaddingPointExp = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/m_LaddingPointExp").GetComponent<UISlider>();
		
		m_Background_LaddingPointExp = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/m_LaddingPointExp/m_Background_LaddingPointExp").GetComponent<UISprite>();
		
		m_Foreground_LaddingPointExp = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/m_LaddingPointExp/m_Foreground_LaddingPointExp").GetComponent<UISprite>();
		
		// Every slot path passes through an intermediate GameObject_RankReward, which has no m_
		// prefix and no field, so renaming it breaks all thirty slot lookups.
		m_GameObject_RankRewardPos1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos1").gameObject as GameObject;
		
		m_GameObject_RankReward1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos1/m_GameObject_RankReward1").gameObject as GameObject;
		
		// The item position sits one level deeper, inside the reward object rather than beside it.
		m_ItemPos1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos1/m_GameObject_RankReward1/m_ItemPos1").gameObject as GameObject;
		
		m_Sprite_Round1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos1/m_Sprite_Round1").GetComponent<UISprite>();
		
		m_Sprite_SelectRound1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos1/m_Sprite_SelectRound1").GetComponent<UISprite>();
		
		m_Label_RankReward1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos1/m_Label_RankReward1").GetComponent<UILabel>();
		
		m_GameObject_RankRewardPos2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos2").gameObject as GameObject;
		
		m_GameObject_RankReward2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos2/m_GameObject_RankReward2").gameObject as GameObject;
		
		m_ItemPos2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos2/m_GameObject_RankReward2/m_ItemPos2").gameObject as GameObject;
		
		m_Sprite_Round2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos2/m_Sprite_Round2").GetComponent<UISprite>();
		
		m_Sprite_SelectRound2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos2/m_Sprite_SelectRound2").GetComponent<UISprite>();
		
		m_Label_RankReward2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos2/m_Label_RankReward2").GetComponent<UILabel>();
		
		m_GameObject_RankRewardPos3 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos3").gameObject as GameObject;
		
		m_GameObject_RankReward3 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos3/m_GameObject_RankReward3").gameObject as GameObject;
		
		m_ItemPos3 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos3/m_GameObject_RankReward3/m_ItemPos3").gameObject as GameObject;
		
		m_Sprite_Round3 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos3/m_Sprite_Round3").GetComponent<UISprite>();
		
		m_Sprite_SelectRound3 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos3/m_Sprite_SelectRound3").GetComponent<UISprite>();
		
		m_Label_RankReward3 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos3/m_Label_RankReward3").GetComponent<UILabel>();
		
		m_GameObject_RankRewardPos4 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos4").gameObject as GameObject;
		
		m_GameObject_RankReward4 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos4/m_GameObject_RankReward4").gameObject as GameObject;
		
		m_ItemPos4 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos4/m_GameObject_RankReward4/m_ItemPos4").gameObject as GameObject;
		
		m_Sprite_Round4 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos4/m_Sprite_Round4").GetComponent<UISprite>();
		
		m_Sprite_SelectRound4 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos4/m_Sprite_SelectRound4").GetComponent<UISprite>();
		
		m_Label_RankReward4 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos4/m_Label_RankReward4").GetComponent<UILabel>();
		
		m_GameObject_RankRewardPos5 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos5").gameObject as GameObject;
		
		m_GameObject_RankReward5 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos5/m_GameObject_RankReward5").gameObject as GameObject;
		
		m_ItemPos5 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos5/m_GameObject_RankReward5/m_ItemPos5").gameObject as GameObject;
		
		m_Sprite_Round5 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos5/m_Sprite_Round5").GetComponent<UISprite>();
		
		m_Sprite_SelectRound5 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos5/m_Sprite_SelectRound5").GetComponent<UISprite>();
		
		m_Label_RankReward5 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_RankRewardPos5/m_Label_RankReward5").GetComponent<UILabel>();
		            
		// The reward and first-win groups share the slot container as their parent but are not
		// numbered and are not added to any array.
		m_GameObject_Reward = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_Reward").gameObject as GameObject;
		            
		m_RewardItemPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_Reward/m_RewardItemPos").gameObject as GameObject;
		
		m_Label_NoneReward = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_Reward/m_Label_NoneReward").GetComponent<UILabel>();
		            
		m_GameObject_FirstWinReward = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_FirstWinReward").gameObject as GameObject;
		
		m_FirstWinItemPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RankRankReward/GameObject_RankReward/m_GameObject_FirstWinReward/m_FirstWinItemPos").gameObject as GameObject;
		            
		m_Button_Exam = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Exam").gameObject as GameObject;
		
		m_Label_Exam = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Exam/m_Label_Exam").GetComponent<UILabel>();
		            
		m_ExamEffPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Exam/m_ExamEffPos").gameObject as GameObject;
		            
		m_Button_LaddingMate = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_LaddingMate").gameObject as GameObject;
		            
		m_Anchor_Left = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left").gameObject as GameObject;
		            
		m_Anchor_Right = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right").gameObject as GameObject;
		            
		// The case paths run under the right anchor, not the middle one.
		m_GameObject_Case = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case").gameObject as GameObject;
		            
		// This object has its children bound here as outer fields, and in InitCloneObj it also
		// gets a nested component that binds the same children again by short relative paths.
		m_GameObject_Casexx = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case/m_GameObject_Casexx").gameObject as GameObject;
		            
		m_CaseIconPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case/m_GameObject_Casexx/m_CaseIconPos").gameObject as GameObject;
		
		m_Sprite_CaseIcon = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case/m_GameObject_Casexx/m_Sprite_CaseIcon").GetComponent<UISprite>();
		
		m_Label_CaseTime = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case/m_GameObject_Casexx/m_Label_CaseTime").GetComponent<UILabel>();
		
		m_Label_CaseTimeOK = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case/m_GameObject_Casexx/m_Label_CaseTimeOK").GetComponent<UILabel>();
		
		m_Sprite_Box = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case/m_GameObject_Casexx/m_Sprite_Box").GetComponent<UISprite>();
		
		m_Sprite_Time = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case/m_GameObject_Casexx/m_Sprite_Time").GetComponent<UISprite>();
		
		m_Sprite_Lock = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case/m_GameObject_Casexx/m_Sprite_Lock").GetComponent<UISprite>();
		            
		m_GameObject_CasePos1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case/m_GameObject_CasePos1").gameObject as GameObject;
		
		m_Label_No1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case/m_GameObject_CasePos1/m_Label_No1").GetComponent<UILabel>();
		            
		m_GameObject_CasePos2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case/m_GameObject_CasePos2").gameObject as GameObject;
		
		m_Label_No2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case/m_GameObject_CasePos2/m_Label_No2").GetComponent<UILabel>();
		            
		m_GameObject_CasePos3 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case/m_GameObject_CasePos3").gameObject as GameObject;
		
		m_Label_No3 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case/m_GameObject_CasePos3/m_Label_No3").GetComponent<UILabel>();
		            
		m_GameObject_CasePos4 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case/m_GameObject_CasePos4").gameObject as GameObject;
		
		m_Label_No4 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case/m_GameObject_CasePos4/m_Label_No4").GetComponent<UILabel>();
		            
		m_GameObject_Count = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case/m_GameObject_Count").gameObject as GameObject;
		
		m_Sprite_Count1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case/m_GameObject_Count/m_Sprite_Count1").GetComponent<UISprite>();
		
		m_Sprite_Count2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case/m_GameObject_Count/m_Sprite_Count2").GetComponent<UISprite>();
		
		m_Sprite_Count3 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case/m_GameObject_Count/m_Sprite_Count3").GetComponent<UISprite>();
		
		m_Label_CaseTip = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case/m_GameObject_Count/m_Label_CaseTip").GetComponent<UILabel>();
		
		m_Label_CaseTipFull = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Case/m_GameObject_Count/m_Label_CaseTipFull").GetComponent<UILabel>();
		            
		m_GameObject_Information = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Information").gameObject as GameObject;
		
		m_Label_MatchTimes = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Information/m_Label_MatchTimes").GetComponent<UILabel>();
		
		m_Label_Win = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Information/m_Label_Win").GetComponent<UILabel>();
		
		m_Label_WinThrough = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/m_GameObject_Information/m_Label_WinThrough").GetComponent<UILabel>();
		            
		m_Anchor_Bottom = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Bottom").gameObject as GameObject;
		            
		m_Anchor_BottomLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomLeft").gameObject as GameObject;
		            
		m_Anchor_BottomRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomRight").gameObject as GameObject;
		
		m_Label_RankSeasonT = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomRight/m_Label_RankSeasonT").GetComponent<UILabel>();
		        
		// This must run after all lookups because the arrays copy the field values at this moment.
		// Fields reassigned later are not reflected in the arrays.
		InitArray();
		// Runs last because it needs m_GameObject_Casexx already bound. If that lookup had failed,
		// InitView would have thrown before reaching this call.
		InitCloneObj();
	}
	
	/// <summary>
	/// Copies the numbered fields into arrays in ascending order, so slot n lands at index n - 1.
	/// For example, m_ItemPos[2] is m_ItemPos3. The arrays hold the references themselves, so
	/// pointing m_ItemPos3 at another object afterwards leaves m_ItemPos[2] on the old one. A null
	/// field, such as a sprite whose GetComponent found nothing, becomes a null element.
	/// </summary>
	private void InitArray()
	{
		m_GameObject_RankRewardPos = new GameObject[]
		{
			m_GameObject_RankRewardPos1,
			m_GameObject_RankRewardPos2,
			m_GameObject_RankRewardPos3,
			m_GameObject_RankRewardPos4,
			m_GameObject_RankRewardPos5,
			
		};
		m_GameObject_RankReward = new GameObject[]
		{
			m_GameObject_RankReward1,
			m_GameObject_RankReward2,
			m_GameObject_RankReward3,
			m_GameObject_RankReward4,
			m_GameObject_RankReward5,
			
		};
		m_ItemPos = new GameObject[]
		{
			m_ItemPos1,
			m_ItemPos2,
			m_ItemPos3,
			m_ItemPos4,
			m_ItemPos5,
			
		};
		m_Sprite_Round = new UISprite[]
		{
			m_Sprite_Round1,
			m_Sprite_Round2,
			m_Sprite_Round3,
			m_Sprite_Round4,
			m_Sprite_Round5,
			
		};
		m_Sprite_SelectRound = new UISprite[]
		{
			m_Sprite_SelectRound1,
			m_Sprite_SelectRound2,
			m_Sprite_SelectRound3,
			m_Sprite_SelectRound4,
			m_Sprite_SelectRound5,
			
		};
		m_Label_RankReward = new UILabel[]
		{
			m_Label_RankReward1,
			m_Label_RankReward2,
			m_Label_RankReward3,
			m_Label_RankReward4,
			m_Label_RankReward5,
			
		};
		// Case positions and labels come in fours and count sprites in threes. Loops over these
		// should use each array's own Length, not the reward arrays' 5.
		m_GameObject_CasePos = new GameObject[]
		{
			m_GameObject_CasePos1,
			m_GameObject_CasePos2,
			m_GameObject_CasePos3,
			m_GameObject_CasePos4,
			
		};
		m_Label_No = new UILabel[]
		{
			m_Label_No1,
			m_Label_No2,
			m_Label_No3,
			m_Label_No4,
			
		};
		m_Sprite_Count = new UISprite[]
		{
			m_Sprite_Count1,
			m_Sprite_Count2,
			m_Sprite_Count3,
			
		};
		
		InitArray2();
	}
	
	/// <summary>
	/// InitArray calls this after building every array, so anything placed here can rely on all of
	/// them existing.
	/// </summary>
	private void InitArray2()
	{
	}
	
	/// <summary>
	/// Attaches UI_PvPLaddingGameObject_Case to the case object, has it bind its children, and then
	/// deactivates the object.
	/// </summary>
	private void InitCloneObj()
	{
		//GameObject UI_PvPLaddingGameObject_Case

		UI_PvPLaddingGameObject_Case obj_m_GameObject_Casexx = m_GameObject_Casexx.gameObject.AddComponent<UI_PvPLaddingGameObject_Case>();
		obj_m_GameObject_Casexx.InitView();
		// Deactivation comes after binding. The case object and everything beneath it, including
		// the children that the outer fields m_CaseIconPos through m_Sprite_Lock point at, stay
		// hidden until some caller activates it.
		m_GameObject_Casexx.gameObject.SetActive(false);

	}
	
	/// <summary>
	/// Nested component that binds the case object's children by paths relative to itself, so it
	/// works on any object with the same direct children. Its public fields start null until
	/// InitView runs.
	/// </summary>
	public class UI_PvPLaddingGameObject_Case : MonoBehaviour 
	{
		public GameObject m_GameObject_Casexx;
		public GameObject m_CaseIconPos;
		public UISprite m_Sprite_CaseIcon;
		public UILabel m_Label_CaseTime;
		public UILabel m_Label_CaseTimeOK;
		public UISprite m_Sprite_Box;
		public UISprite m_Sprite_Time;
		public UISprite m_Sprite_Lock;
		
		/// <summary>
		/// Public slots initialized to 0 and null. InitView leaves them untouched, so they hold
		/// whatever a caller assigns.
		/// </summary>
		public int m_nUserData = 0;
		public System.Object m_arg;
		
		/// <summary>
		/// Binds the seven case widgets by direct child name. Unlike the outer InitView, each name
		/// is one level deep, so the children must sit directly under the object this component is
		/// on. A missing child throws at its lookup and stops the remaining assignments.
		/// </summary>
		public void InitView()
		{
			if( gameObject == null )
				return;
		    
		    // Stores the host object itself. When InitCloneObj adds this component, this field
		    // refers to the same object as the outer class's m_GameObject_Casexx.
		    m_GameObject_Casexx = gameObject;
		    m_CaseIconPos = gameObject.transform.FindChild("m_CaseIconPos").gameObject as GameObject;
		    
		    m_Sprite_CaseIcon = gameObject.transform.FindChild("m_Sprite_CaseIcon").GetComponent<UISprite>();
		    
		    m_Label_CaseTime = gameObject.transform.FindChild("m_Label_CaseTime").GetComponent<UILabel>();
		    
		    m_Label_CaseTimeOK = gameObject.transform.FindChild("m_Label_CaseTimeOK").GetComponent<UILabel>();
		    
		    m_Sprite_Box = gameObject.transform.FindChild("m_Sprite_Box").GetComponent<UISprite>();
		    
		    m_Sprite_Time = gameObject.transform.FindChild("m_Sprite_Time").GetComponent<UISprite>();
		    
		    m_Sprite_Lock = gameObject.transform.FindChild("m_Sprite_Lock").GetComponent<UISprite>();
		    

			// The nested InitArray only forwards to InitArray2, which is empty, so this class
			// builds no arrays.
			InitArray();

		}
		
		private void InitArray()
		{
			
			InitArray2();
		}
		
		private void InitArray2()
		{
		}
	}
}
