/*
 * Binds the result popup's scene objects to typed fields by looking each one up under the panel
 * root by its hierarchy path. InitView returns early when there is no gameObject. Otherwise it
 * fills the fields in parent-before-child order, then runs InitArray and InitCloneObj. The fields
 * fall into a root, a shared info block with close and confirm buttons, and four groups: defend,
 * season reward, rank-up and RankXiajiang. The dialog class shows or hides the first three groups
 * as a whole.
 */
using UnityEngine;

public class UI_PvPDefendWinUI : UIScriptInfo
{
	/// <summary>
	/// InitView fills these public fields, and each name matches the child object it is read from.
	/// </summary>
	public GameObject m_UI_Pos;
	public GameObject m_GameObject_BG;
	public GameObject m_GameObject_DInfo;
	public GameObject m_Button_Close;
	public GameObject m_Button_TipsYes;
	public UILabel m_Label_TipsYes;
	public UISprite m_Background_close;
	public UISprite m_Sprite_MapBG;
	public UILabel m_Effect_WinToGetPos;
	public UILabel m_Effect_WinToGetBGPos;
	public GameObject m_GameObject_Defend;
	public UILabel m_Label_TipsName;
	public UILabel m_Label_DefDescription;
	public GameObject m_GameObject_DefendPos;
	public GameObject m_GameObject_SeasonReward;
	public GameObject m_GameObject_HeroHead;
	public UISprite m_HeadQuality_Avatar;
	public UISprite m_Head_Avatar;
	public UISprite m_Sprite_ArenaGrade;
	public UISprite m_SpriteRankRoma;
	public UILabel m_Label_RankRoma;
	public UILabel m_Label_SeasonArenaGrade;
	public UISprite m_Sprite_lightBG;
	public UILabel m_Label_ArenaRank;
	public GameObject m_GameObject_SeasonRewardPos;
	public GameObject m_GameObject_RankUpReward;
	public UILabel m_Label_RankUpRewardTitle;
	public UILabel m_Label_RankUpReward;
	public GameObject m_GameObject_RankUpPos;
	public GameObject m_GameObject_RankXiajiang;
	public UILabel m_Label_RankXiajiangTitle;
	public UILabel m_Label_RankXiajiang;
	public UILabel m_Label_RankNumLose;
	public UILabel m_Label_RankAddNumLose;
	public GameObject m_GameObject_RankXiajiangPos;
	
	public override void InitView()
	{
		// Without a root object no lookups are possible, so every field keeps its prior value.
		if(gameObject==null)
		{
			return;
		}
		// Each path is relative to the panel root and must match the prefab hierarchy exactly.
		// FindChild returns null for a missing child, so the following .gameObject or GetComponent
		// access throws and stops the remaining lookups.
		m_UI_Pos = gameObject.transform.FindChild("m_UI_Pos").gameObject;
		m_GameObject_BG = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_BG").gameObject;
		m_GameObject_DInfo = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_DInfo").gameObject;
		m_Button_Close = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_DInfo/m_Button_Close").gameObject;
		m_Button_TipsYes = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_DInfo/m_Button_TipsYes").gameObject;
		// These lines fetch a widget component on the child. If the child exists but lacks that
		// component, the field becomes null without an error.
		m_Label_TipsYes = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_DInfo/m_Button_TipsYes/m_Label_TipsYes").GetComponent<UILabel>();
		m_Background_close = gameObject.transform.FindChild("m_UI_Pos/m_Background_close").GetComponent<UISprite>();
		m_Sprite_MapBG = gameObject.transform.FindChild("m_UI_Pos/m_Sprite_MapBG").GetComponent<UISprite>();
        // These two anchors are read as UILabel components, so the objects at these paths need a
        // UILabel for the fields to be non-null.
        m_Effect_WinToGetPos = gameObject.transform.FindChild("m_UI_Pos/m_Effect_WinToGetPos").GetComponent<UILabel>();
		m_Effect_WinToGetBGPos = gameObject.transform.FindChild("m_UI_Pos/m_Effect_WinToGetBGPos").GetComponent<UILabel>();
		// Defend group: a name label, a description label and an anchor for reward icons.
		m_GameObject_Defend = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Defend").gameObject;
		m_Label_TipsName = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Defend/m_Label_TipsName").GetComponent<UILabel>();
		m_Label_DefDescription = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Defend/m_Label_DefDescription").GetComponent<UILabel>();
		m_GameObject_DefendPos = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Defend/m_GameObject_DefendPos").gameObject;
		// Season reward group: a head avatar and frame, an arena grade sprite with its numeral
		// sprite and label, a grade name, rank text and an anchor for reward icons.
		m_GameObject_SeasonReward = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_SeasonReward").gameObject;
		m_GameObject_HeroHead = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_SeasonReward/m_GameObject_HeroHead").gameObject;
		m_HeadQuality_Avatar = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_SeasonReward/m_GameObject_HeroHead/m_HeadQuality_Avatar").GetComponent<UISprite>();
		m_Head_Avatar = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_SeasonReward/m_GameObject_HeroHead/m_Head_Avatar").GetComponent<UISprite>();
		m_Sprite_ArenaGrade = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_SeasonReward/m_Sprite_ArenaGrade").GetComponent<UISprite>();
		m_SpriteRankRoma = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_SeasonReward/m_Sprite_ArenaGrade/m_SpriteRankRoma").GetComponent<UISprite>();
		m_Label_RankRoma = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_SeasonReward/m_Sprite_ArenaGrade/m_SpriteRankRoma/m_Label_RankRoma").GetComponent<UILabel>();
		m_Label_SeasonArenaGrade = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_SeasonReward/m_Label_SeasonArenaGrade").GetComponent<UILabel>();
		m_Sprite_lightBG = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_SeasonReward/m_Sprite_lightBG").GetComponent<UISprite>();
		m_Label_ArenaRank = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_SeasonReward/m_Label_ArenaRank").GetComponent<UILabel>();
		m_GameObject_SeasonRewardPos = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_SeasonReward/m_GameObject_SeasonRewardPos").gameObject;
		// Rank-up group: a title, a text label and an icon anchor.
		m_GameObject_RankUpReward = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_RankUpReward").gameObject;
		m_Label_RankUpRewardTitle = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_RankUpReward/m_Label_RankUpRewardTitle").GetComponent<UILabel>();
		m_Label_RankUpReward = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_RankUpReward/m_Label_RankUpReward").GetComponent<UILabel>();
		m_GameObject_RankUpPos = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_RankUpReward/m_GameObject_RankUpPos").gameObject;
		// RankXiajiang group: a title, a text label, two numeric labels and an icon anchor.
		m_GameObject_RankXiajiang = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_RankXiajiang").gameObject;
		m_Label_RankXiajiangTitle = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_RankXiajiang/m_Label_RankXiajiangTitle").GetComponent<UILabel>();
		m_Label_RankXiajiang = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_RankXiajiang/m_Label_RankXiajiang").GetComponent<UILabel>();
		m_Label_RankNumLose = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_RankXiajiang/m_Label_RankNumLose").GetComponent<UILabel>();
		m_Label_RankAddNumLose = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_RankXiajiang/m_Label_RankAddNumLose").GetComponent<UILabel>();
		m_GameObject_RankXiajiangPos = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_RankXiajiang/m_GameObject_RankXiajiangPos").gameObject;
		
		// These run only after every lookup above has completed, so code in these helpers can rely
		// on the bound fields.
		InitArray();
		
		InitCloneObj();
	}
	
	/*****UIHelper生成的克隆方法请勿修改****/
	private void InitArray()
	{
		InitArray2();
	}
	
	
	//UIHelper克隆代码请不要修改这行代码以下的东西
	private void InitArray2()
	{
	}
	
	private void InitCloneObj()
	{
	}
	
}
