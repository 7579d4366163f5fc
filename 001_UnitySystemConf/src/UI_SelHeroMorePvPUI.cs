using UnityEngine;

/// <summary>
/// Binds the multi-team PvP hero-selection screen by child path: hero slots 1 to 5 under the
/// bottom-center anchor, slots 6 to 17 in the second-team panel, the companion slot, the far,
/// middle, near and all buttons, and a battle-value tip. No field is bound until InitView runs.
/// </summary>
public class UI_SelHeroMorePvPUI : UIScriptInfo
{
	/// <summary>
	/// The path in each field comment is the same string InitView passes to FindChild. A node
	/// renamed or moved in the screen's hierarchy has to be changed in both places.
	/// </summary>
	public GameObject m_uipos; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos
	public GameObject m_Anchor_BottomCenter; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_Anchor_BottomCenter
	public GameObject m_Enter; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_Anchor_BottomCenter/m_Enter
	/// <summary>
	/// This m_Parent is a child of m_SelectionHero. Do not confuse it with m_Parent_MorePvP, which
	/// sits under m_GameObject_MoreHeroPvP.
	/// </summary>
	public GameObject m_SelectionHero; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_Anchor_BottomCenter/m_SelectionHero
	public GameObject m_Parent; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_Anchor_BottomCenter/m_SelectionHero/m_Parent
	/// <summary>
	/// GameObject_HeroPoint has no field of its own. All ten slot and index-background lookups
	/// below run through it, so renaming that node breaks all ten.
	/// </summary>
	public UISprite m_Sprite_Hero1; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero1
	public UISprite m_Sprite_Hero2; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero2
	public UISprite m_Sprite_Hero3; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero3
	public UISprite m_Sprite_Hero4; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero4
	public UISprite m_Sprite_Hero5; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero5
	public UISprite m_Sprite_Hero1IndexBG; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero1IndexBG
	public UISprite m_Sprite_Hero2IndexBG; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero2IndexBG
	public UISprite m_Sprite_Hero3IndexBG; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero3IndexBG
	public UISprite m_Sprite_Hero4IndexBG; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero4IndexBG
	public UISprite m_Sprite_Hero5IndexBG; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero5IndexBG
	/// <summary>
	/// Sprite_BattleValue appears only as a step in this path. The label is reached through it.
	/// </summary>
	public UILabel m_Label_BattleValue; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/m_Anchor_BottomCenter/Sprite_BattleValue/m_Label_BattleValue
	public GameObject m_Button_SelSummon; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_Button_SelSummon
	/// <summary>
	/// m_SelSummonIcon is the parent of the lock sprite, icon, name and level below, so hiding it
	/// hides all four. m_Button_SelSummon is a sibling and stays visible.
	/// </summary>
	public GameObject m_SelSummonIcon; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon
	public UISprite m_Sprite_SummonIconLock; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Sprite_SummonIconLock
	public UISprite m_Sprite_SummonIcon; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Sprite_SummonIcon
	public UILabel m_Label_SummonName; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Label_SummonName
	public UILabel m_Label_SummonLevel; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Label_SummonLevel
	public UILabel m_Label_SecondTeamMemberNum; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/m_Anchor_BottomCenter/m_Label_SecondTeamMemberNum
	public GameObject m_Button_UnionWarConfirm; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_Anchor_BottomCenter/m_Button_UnionWarConfirm
    /// <summary>
    /// Slots 6 to 17 make twelve sprites, all under this object. Deactivating it also hides every
    /// second-team slot and m_Sprite_HeroLock.
    /// </summary>
    public GameObject m_GameObject_MoreHeroPvP;   //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_GameObject_MoreHeroPvP
    public UISprite m_Sprite_Hero6;   //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero6
    public UISprite m_Sprite_Hero7;   //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero7
    public UISprite m_Sprite_Hero8;   //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero8
    public UISprite m_Sprite_Hero9;   //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero9
    public UISprite m_Sprite_Hero10;  //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero10
    public UISprite m_Sprite_Hero11;  //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero11
    public UISprite m_Sprite_Hero12;  //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero12
    public UISprite m_Sprite_Hero13;  //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero13
    public UISprite m_Sprite_Hero14;  //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero14
    public UISprite m_Sprite_Hero15;  //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero15
    public UISprite m_Sprite_Hero16;  //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero16
    public UISprite m_Sprite_Hero17;  //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero17
	public UISprite m_Sprite_HeroLock; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_HeroLock
    public GameObject m_Parent_MorePvP;   //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_GameObject_MoreHeroPvP/m_Parent_MorePvP
	public UILabel m_Label_Recommend; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/Button_Recommend/m_Label_Recommend
	/// <summary>
	/// Each of the four buttons has one selection-background child. Their names do not follow the
	/// button names: m_Button_far holds m_BackButtonSelBG and m_Button_near holds m_ForButtonSelBG.
	/// Pair them by path.
	/// </summary>
	public GameObject m_Button_far; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_Button_far
	public GameObject m_BackButtonSelBG; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_Button_far/m_BackButtonSelBG
	public GameObject m_Button_Middle; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_Button_Middle
	public GameObject m_MidButtonSelBG; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_Button_Middle/m_MidButtonSelBG
	public GameObject m_Button_near; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_Button_near
	public GameObject m_ForButtonSelBG; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_Button_near/m_ForButtonSelBG
	public GameObject m_Button_all; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_Button_all
	public GameObject m_AllButtonSelBG; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_Button_all/m_AllButtonSelBG
	public UISprite m_Back; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_Back
	public UILabel m_Label_Back; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/m_Back/m_Label_Back
	/// <summary>
	/// m_HeroGroup sits inside m_AllHero, so hiding m_AllHero hides the group too.
	/// </summary>
	public GameObject m_AllHero; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_AllHero
	public GameObject m_HeroGroup; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_AllHero/m_HeroGroup
	public GameObject m_Button_FirstTeam; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_Button_FirstTeam
	public GameObject m_Button_SecondTeam; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_Button_SecondTeam
	public GameObject m_GameObject_UnionWar; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_GameObject_UnionWar
	/// <summary>
	/// These are declared and bound from 5 down to 1. The number in the name tells the slots apart,
	/// not the order here.
	/// </summary>
	public UISprite m_Sprite_UnionPvP5; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_UnionWar/GameObject_UnionPvP/GameObject_UnionPvPPanel/m_Sprite_UnionPvP5
	public UISprite m_Sprite_UnionPvP4; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_UnionWar/GameObject_UnionPvP/GameObject_UnionPvPPanel/m_Sprite_UnionPvP4
	public UISprite m_Sprite_UnionPvP3; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_UnionWar/GameObject_UnionPvP/GameObject_UnionPvPPanel/m_Sprite_UnionPvP3
	public UISprite m_Sprite_UnionPvP2; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_UnionWar/GameObject_UnionPvP/GameObject_UnionPvPPanel/m_Sprite_UnionPvP2
	public UISprite m_Sprite_UnionPvP1; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_UnionWar/GameObject_UnionPvP/GameObject_UnionPvPPanel/m_Sprite_UnionPvP1
	public UISprite m_Sprite_EctypeHeroLock; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_UnionWar/GameObject_UnionPvP/GameObject_UnionPvPPanel/m_Sprite_EctypeHeroLock
	public GameObject m_GameObject_SelGun; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_GameObject_SelGun
	/// <summary>
	/// The button owns its background, both labels and the sprite. m_Label_SelGunLevel sits beside
	/// the button, not inside it.
	/// </summary>
	public GameObject m_Button_SelGun; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_GameObject_SelGun/m_Button_SelGun
	public UISprite m_Background_SelGun; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_SelGun/m_Button_SelGun/m_Background_SelGun
	public UILabel m_Label_SelGunB; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/m_GameObject_SelGun/m_Button_SelGun/m_Label_SelGunB
	public UILabel m_Label_SelGun; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/m_GameObject_SelGun/m_Button_SelGun/m_Label_SelGun
	public UISprite m_Sprite_SelGun; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_SelGun/m_Button_SelGun/m_Sprite_SelGun
	public UILabel m_Label_SelGunLevel; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/m_GameObject_SelGun/m_Label_SelGunLevel
	/// <summary>
	/// This tip sits directly under the root, outside m_uipos, so its paths have no "m_uipos/"
	/// prefix.
	/// </summary>
	public GameObject m_GameObject_BattleValueTip; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_GameObject_BattleValueTip
	public UILabel m_Label_VtBattleValueNum; //UILabel auto create by ui tools. type:UILabel, path:m_GameObject_BattleValueTip/m_Label_VtBattleValueNum
	public GameObject m_Button_CanelVt; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_GameObject_BattleValueTip/m_Button_CanelVt
	public GameObject m_Button_ConfirmVt; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_GameObject_BattleValueTip/m_Button_ConfirmVt


    /// <summary>
    /// Fills every field from the screen's hierarchy. Each lookup starts again at the root
    /// transform, so every path is spelled out in full. FindChild gives null for a path that is not
    /// found, and the following .gameObject or GetComponent call then throws a
    /// NullReferenceException. Every field below that line is then left unbound. A node that exists
    /// but lacks the component does not throw: GetComponent yields null, and the failure only shows
    /// where the field is used.
    /// </summary>
    public override void InitView()
    {
        // Unity's overloaded equality also treats a destroyed object as null. A torn-down screen
        // returns here with all fields left as they were.
        if (gameObject == null)
       	{
       		return;
       	}

		// m_uipos is bound first and holds everything except the battle-value tip.
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Anchor_BottomCenter = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter").gameObject;
		m_Enter = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_Enter").gameObject;
		m_SelectionHero = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero").gameObject;
		m_Parent = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero/m_Parent").gameObject;
		// Sprite and label fields take the component from the found node. The GameObject fields
		// above take the node itself.
		m_Sprite_Hero1 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero1").GetComponent<UISprite>();
		m_Sprite_Hero2 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero2").GetComponent<UISprite>();
		m_Sprite_Hero3 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero3").GetComponent<UISprite>();
		m_Sprite_Hero4 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero4").GetComponent<UISprite>();
		m_Sprite_Hero5 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero5").GetComponent<UISprite>();
		m_Sprite_Hero1IndexBG = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero1IndexBG").GetComponent<UISprite>();
		m_Sprite_Hero2IndexBG = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero2IndexBG").GetComponent<UISprite>();
		m_Sprite_Hero3IndexBG = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero3IndexBG").GetComponent<UISprite>();
		m_Sprite_Hero4IndexBG = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero4IndexBG").GetComponent<UISprite>();
		m_Sprite_Hero5IndexBG = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero5IndexBG").GetComponent<UISprite>();
		m_Label_BattleValue = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/Sprite_BattleValue/m_Label_BattleValue").GetComponent<UILabel>();
		m_Button_SelSummon = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_Button_SelSummon").gameObject;
		m_SelSummonIcon = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon").gameObject;
		m_Sprite_SummonIconLock = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Sprite_SummonIconLock").GetComponent<UISprite>();
		m_Sprite_SummonIcon = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Sprite_SummonIcon").GetComponent<UISprite>();
		m_Label_SummonName = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Label_SummonName").GetComponent<UILabel>();
		m_Label_SummonLevel = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Label_SummonLevel").GetComponent<UILabel>();
		m_Label_SecondTeamMemberNum = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_Label_SecondTeamMemberNum").GetComponent<UILabel>();
		m_Button_UnionWarConfirm = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_Button_UnionWarConfirm").gameObject;
        // From here on the paths leave the bottom-center anchor; only m_uipos is shared.
        m_GameObject_MoreHeroPvP = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP").gameObject;
        m_Sprite_Hero6 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero6").GetComponent<UISprite>();
		m_Sprite_Hero7 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero7").GetComponent<UISprite>();
		m_Sprite_Hero8 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero8").GetComponent<UISprite>();
		m_Sprite_Hero9 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero9").GetComponent<UISprite>();
		m_Sprite_Hero10 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero10").GetComponent<UISprite>();
		m_Sprite_Hero11 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero11").GetComponent<UISprite>();
		m_Sprite_Hero12 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero12").GetComponent<UISprite>();
		m_Sprite_Hero13 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero13").GetComponent<UISprite>();
		m_Sprite_Hero14 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero14").GetComponent<UISprite>();
		m_Sprite_Hero15 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero15").GetComponent<UISprite>();
       	m_Sprite_Hero16 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero16").GetComponent<UISprite>();
		m_Sprite_Hero17 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero17").GetComponent<UISprite>();
		m_Sprite_HeroLock = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_HeroLock").GetComponent<UISprite>();
        m_Parent_MorePvP = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/m_Parent_MorePvP").gameObject;
		m_Label_Recommend = gameObject.transform.FindChild("m_uipos/Button_Recommend/m_Label_Recommend").GetComponent<UILabel>();
		m_Button_far = gameObject.transform.FindChild("m_uipos/m_Button_far").gameObject;
		m_BackButtonSelBG = gameObject.transform.FindChild("m_uipos/m_Button_far/m_BackButtonSelBG").gameObject;
		m_Button_Middle = gameObject.transform.FindChild("m_uipos/m_Button_Middle").gameObject;
		m_MidButtonSelBG = gameObject.transform.FindChild("m_uipos/m_Button_Middle/m_MidButtonSelBG").gameObject;
		m_Button_near = gameObject.transform.FindChild("m_uipos/m_Button_near").gameObject;
		m_ForButtonSelBG = gameObject.transform.FindChild("m_uipos/m_Button_near/m_ForButtonSelBG").gameObject;
		m_Button_all = gameObject.transform.FindChild("m_uipos/m_Button_all").gameObject;
		m_AllButtonSelBG = gameObject.transform.FindChild("m_uipos/m_Button_all/m_AllButtonSelBG").gameObject;
		m_Back = gameObject.transform.FindChild("m_uipos/m_Back").GetComponent<UISprite>();
		m_Label_Back = gameObject.transform.FindChild("m_uipos/m_Back/m_Label_Back").GetComponent<UILabel>();
		m_AllHero = gameObject.transform.FindChild("m_uipos/m_AllHero").gameObject;
		m_HeroGroup = gameObject.transform.FindChild("m_uipos/m_AllHero/m_HeroGroup").gameObject;
		m_Button_FirstTeam = gameObject.transform.FindChild("m_uipos/m_Button_FirstTeam").gameObject;
		m_Button_SecondTeam = gameObject.transform.FindChild("m_uipos/m_Button_SecondTeam").gameObject;
		m_GameObject_UnionWar = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionWar").gameObject;
		// Each lookup is independent, so the 5-to-1 order has no effect on the result.
		m_Sprite_UnionPvP5 = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionWar/GameObject_UnionPvP/GameObject_UnionPvPPanel/m_Sprite_UnionPvP5").GetComponent<UISprite>();
		m_Sprite_UnionPvP4 = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionWar/GameObject_UnionPvP/GameObject_UnionPvPPanel/m_Sprite_UnionPvP4").GetComponent<UISprite>();
		m_Sprite_UnionPvP3 = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionWar/GameObject_UnionPvP/GameObject_UnionPvPPanel/m_Sprite_UnionPvP3").GetComponent<UISprite>();
		m_Sprite_UnionPvP2 = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionWar/GameObject_UnionPvP/GameObject_UnionPvPPanel/m_Sprite_UnionPvP2").GetComponent<UISprite>();
		m_Sprite_UnionPvP1 = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionWar/GameObject_UnionPvP/GameObject_UnionPvPPanel/m_Sprite_UnionPvP1").GetComponent<UISprite>();
		m_Sprite_EctypeHeroLock = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionWar/GameObject_UnionPvP/GameObject_UnionPvPPanel/m_Sprite_EctypeHeroLock").GetComponent<UISprite>();
		m_GameObject_SelGun = gameObject.transform.FindChild("m_uipos/m_GameObject_SelGun").gameObject;
		m_Button_SelGun = gameObject.transform.FindChild("m_uipos/m_GameObject_SelGun/m_Button_SelGun").gameObject;
		m_Background_SelGun = gameObject.transform.FindChild("m_uipos/m_GameObject_SelGun/m_Button_SelGun/m_Background_SelGun").GetComponent<UISprite>();
		m_Label_SelGunB = gameObject.transform.FindChild("m_uipos/m_GameObject_SelGun/m_Button_SelGun/m_Label_SelGunB").GetComponent<UILabel>();
		m_Label_SelGun = gameObject.transform.FindChild("m_uipos/m_GameObject_SelGun/m_Button_SelGun/m_Label_SelGun").GetComponent<UILabel>();
		m_Sprite_SelGun = gameObject.transform.FindChild("m_uipos/m_GameObject_SelGun/m_Button_SelGun/m_Sprite_SelGun").GetComponent<UISprite>();
		m_Label_SelGunLevel = gameObject.transform.FindChild("m_uipos/m_GameObject_SelGun/m_Label_SelGunLevel").GetComponent<UILabel>();
		// These are root-level paths, matching the field declarations.
		m_GameObject_BattleValueTip = gameObject.transform.FindChild("m_GameObject_BattleValueTip").gameObject;
		m_Label_VtBattleValueNum = gameObject.transform.FindChild("m_GameObject_BattleValueTip/m_Label_VtBattleValueNum").GetComponent<UILabel>();
		m_Button_CanelVt = gameObject.transform.FindChild("m_GameObject_BattleValueTip/m_Button_CanelVt").gameObject;
		m_Button_ConfirmVt = gameObject.transform.FindChild("m_GameObject_BattleValueTip/m_Button_ConfirmVt").gameObject;
	}
	
	/// <summary>
	/// Binds nothing; InitView does the binding.
	/// </summary>
	public UI_SelHeroMorePvPUI () {}
}
