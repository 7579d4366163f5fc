/*
 * Binds named child objects of a UI prefab to typed fields for four screens: a dungeon result
 * screen, a sweep summary, a mail reader and a mail list entry. Each class derives from
 * UIScriptInfo, declares one public field per widget and overrides InitView. InitView looks each
 * child up by its path from the root object and stores either the GameObject or its UISprite,
 * UILabel or UISlider component. Other code then reads the public fields directly. The fields stay
 * null until InitView has run, so it must be called first. Every path string has to match the
 * prefab's hierarchy exactly.
 */
using UnityEngine;


//ITEM UI SCRIPT
public  class UI_EctypeResultWinUI :UIScriptInfo
{
	/// <summary>
	/// The fields are filled only by InitView below. Each name matches the last segment of the path
	/// it is loaded from, so a field can be traced to its node in the prefab by name.
	/// </summary>
	public UnityEngine.GameObject m_BG; 
	public UISprite m_Sprite_BG; 
	public UnityEngine.GameObject m_ButtoneNext; 
	public UnityEngine.GameObject m_Button_BattleData; 
	public UnityEngine.GameObject m_HeroList; 
	public UnityEngine.GameObject m_HeroHead; 
	public UnityEngine.GameObject m_HPGroup; 
	public UISlider m_HeroHP; 
	public UILabel m_Label_HP; 
	public UILabel m_Label_HeroHP; 
	public UnityEngine.GameObject m_ExpGroup; 
	public UISlider m_HeroExp; 
	public UILabel m_Label_HeroExp; 
	public UILabel m_Label_EXP1; 
	public UILabel m_Label_HeroExpMax; 
	public UILabel m_Label_HeroLv; 
	public UISprite m_Sprite_LvS; 
	public UISprite m_Sprite_Head; 
	public UISprite m_Sprite_HeadQuality; 
	public UISprite m_Sprite_HeroStarLV; 
	public UnityEngine.GameObject m_HeroDead; 
	public UILabel m_Label_LvupText; 
	public UnityEngine.GameObject m_ItemList; 
	public UnityEngine.GameObject m_ItemGroup; 
	public UnityEngine.GameObject m_Offset; 
	public UnityEngine.GameObject m_Reward; 
	public UILabel m_Label_Reward1; 
	public UILabel m_Label_Name; 
	public UILabel m_Label_Reward2; 
	public UISlider m_AccountExp; 
	public UISlider m_AccountExp2; 
	public UILabel m_Label_EXP; 
	public UISprite m_Sprite_Star1; 
	public UISprite m_Sprite_Star2; 
	public UISprite m_Sprite_Star3; 
	public UnityEngine.GameObject m_WinHeadBG; 
	public UISprite m_Sprite_starBG3; 
	public UISprite m_Sprite_starBG4; 
	public UISprite m_Sprite_starBG5; 
	public UISprite m_Sprite_lightBG; 
	public UILabel m_Label_VictoryTitle1; 
	public UnityEngine.GameObject m_Eff_3StarFlash; 
	public UnityEngine.GameObject m_Eff_VictoryWing; 
	public UnityEngine.GameObject m_HeroPos; 
	public UnityEngine.GameObject m_Button_GoBackCityMain; 
	public UnityEngine.GameObject m_Hunter; 
	public UISlider m_HunterExp; 
	public UILabel m_Label_HunterTitleName; 
	public UILabel m_Label_HunterEXP; 
	public UILabel m_Label_HunterLvNum;
    public UnityEngine.GameObject m_GunEffPos;
/// <summary>
/// Each lookup starts again from the root transform and does not reuse a parent already found.
/// Renaming or reparenting a node therefore only means editing its own path string. If FindChild
/// finds no node it returns null, and reading .gameObject or calling GetComponent on that throws
/// NullReferenceException. That stops the method, and every field after the failing line stays
/// null.
/// </summary>
public override void InitView()
{
		// With no root object there is nothing to search. The method returns early and leaves
		// every field unassigned rather than throwing on the first lookup.
		if( this.gameObject == null )
			return;

		// A path with no slash names a direct child of the root. Each slash steps one level
		// deeper, for example m_BG/m_Sprite_BG is the sprite inside m_BG.
		m_BG= this.gameObject.transform.FindChild( "m_BG").gameObject;

		m_Sprite_BG= this.gameObject.transform.FindChild( "m_BG/m_Sprite_BG").GetComponent<UISprite>();

		m_ButtoneNext= this.gameObject.transform.FindChild( "m_ButtoneNext").gameObject;

		// This button's node sits inside m_ButtoneNext. Its path has to keep that parent segment
		// as long as the prefab nests it there.
		m_Button_BattleData= this.gameObject.transform.FindChild( "m_ButtoneNext/m_Button_BattleData").gameObject;

		m_HeroList= this.gameObject.transform.FindChild( "m_HeroList").gameObject;

		m_HeroHead= this.gameObject.transform.FindChild( "m_HeroList/m_HeroHead").gameObject;

		// The HP and EXP groups and their sliders and labels all sit under m_HeroList/m_HeroHead.
		// The prefab has a single hero head slot, so the result screen has exactly one set of
		// these widgets.
		m_HPGroup= this.gameObject.transform.FindChild( "m_HeroList/m_HeroHead/m_HPGroup").gameObject;

		m_HeroHP= this.gameObject.transform.FindChild( "m_HeroList/m_HeroHead/m_HPGroup/m_HeroHP").GetComponent<UISlider>();

		m_Label_HP= this.gameObject.transform.FindChild( "m_HeroList/m_HeroHead/m_HPGroup/m_Label_HP").GetComponent<UILabel>();

		m_Label_HeroHP= this.gameObject.transform.FindChild( "m_HeroList/m_HeroHead/m_HPGroup/m_Label_HeroHP").GetComponent<UILabel>();

		m_ExpGroup= this.gameObject.transform.FindChild( "m_HeroList/m_HeroHead/m_ExpGroup").gameObject;

		m_HeroExp= this.gameObject.transform.FindChild( "m_HeroList/m_HeroHead/m_ExpGroup/m_HeroExp").GetComponent<UISlider>();

		m_Label_HeroExp= this.gameObject.transform.FindChild( "m_HeroList/m_HeroHead/m_ExpGroup/m_Label_HeroExp").GetComponent<UILabel>();

		// This label is a child of another label, m_Label_HeroExp, not of m_ExpGroup directly.
		// That is why its path is one segment longer than its neighbours'.
		m_Label_EXP1= this.gameObject.transform.FindChild( "m_HeroList/m_HeroHead/m_ExpGroup/m_Label_HeroExp/m_Label_EXP1").GetComponent<UILabel>();

		m_Label_HeroExpMax= this.gameObject.transform.FindChild( "m_HeroList/m_HeroHead/m_ExpGroup/m_Label_HeroExpMax").GetComponent<UILabel>();

		m_Label_HeroLv= this.gameObject.transform.FindChild( "m_HeroList/m_HeroHead/m_Label_HeroLv").GetComponent<UILabel>();

		m_Sprite_LvS= this.gameObject.transform.FindChild( "m_HeroList/m_HeroHead/m_Sprite_LvS").GetComponent<UISprite>();

		m_Sprite_Head= this.gameObject.transform.FindChild( "m_HeroList/m_HeroHead/m_Sprite_Head").GetComponent<UISprite>();

		m_Sprite_HeadQuality= this.gameObject.transform.FindChild( "m_HeroList/m_HeroHead/m_Sprite_HeadQuality").GetComponent<UISprite>();

		m_Sprite_HeroStarLV= this.gameObject.transform.FindChild( "m_HeroList/m_HeroHead/m_Sprite_HeroStarLV").GetComponent<UISprite>();

		m_HeroDead= this.gameObject.transform.FindChild( "m_HeroList/m_HeroHead/m_HeroDead").gameObject;

		m_Label_LvupText= this.gameObject.transform.FindChild( "m_HeroList/m_HeroHead/m_Label_LvupText").GetComponent<UILabel>();

		m_ItemList= this.gameObject.transform.FindChild( "m_ItemList").gameObject;

		m_ItemGroup= this.gameObject.transform.FindChild( "m_ItemList/m_ItemGroup").gameObject;

		m_Offset= this.gameObject.transform.FindChild( "m_Offset").gameObject;

		m_Reward= this.gameObject.transform.FindChild( "m_Offset/m_Reward").gameObject;

		m_Label_Reward1= this.gameObject.transform.FindChild( "m_Offset/m_Reward/m_Label_Reward1").GetComponent<UILabel>();

		m_Label_Name= this.gameObject.transform.FindChild( "m_Offset/m_Reward/m_Label_Name").GetComponent<UILabel>();

		m_Label_Reward2= this.gameObject.transform.FindChild( "m_Offset/m_Reward/m_Label_Reward2").GetComponent<UILabel>();

		m_AccountExp= this.gameObject.transform.FindChild( "m_Offset/m_Reward/m_AccountExp").GetComponent<UISlider>();

		m_AccountExp2= this.gameObject.transform.FindChild( "m_Offset/m_Reward/m_AccountExp2").GetComponent<UISlider>();

		m_Label_EXP= this.gameObject.transform.FindChild( "m_Offset/m_Reward/m_Label_EXP").GetComponent<UILabel>();

		// The Star1, Star2 and Star3 nodes carry no m_ prefix and have no field. They are only
		// passed through on the way to the star sprites. Moving a sprite out of its Star node
		// changes its path.
		m_Sprite_Star1= this.gameObject.transform.FindChild( "m_Offset/Star1/m_Sprite_Star1").GetComponent<UISprite>();

		m_Sprite_Star2= this.gameObject.transform.FindChild( "m_Offset/Star2/m_Sprite_Star2").GetComponent<UISprite>();

		m_Sprite_Star3= this.gameObject.transform.FindChild( "m_Offset/Star3/m_Sprite_Star3").GetComponent<UISprite>();

		m_WinHeadBG= this.gameObject.transform.FindChild( "m_WinHeadBG").gameObject;

		// Sprite_starBG1 is likewise an intermediate node with no field of its own. All five
		// lookups from here through m_Label_VictoryTitle1 depend on it staying under m_WinHeadBG.
		m_Sprite_starBG3= this.gameObject.transform.FindChild( "m_WinHeadBG/Sprite_starBG1/m_Sprite_starBG3").GetComponent<UISprite>();

		m_Sprite_starBG4= this.gameObject.transform.FindChild( "m_WinHeadBG/Sprite_starBG1/m_Sprite_starBG4").GetComponent<UISprite>();

		m_Sprite_starBG5= this.gameObject.transform.FindChild( "m_WinHeadBG/Sprite_starBG1/m_Sprite_starBG5").GetComponent<UISprite>();

		m_Sprite_lightBG= this.gameObject.transform.FindChild( "m_WinHeadBG/Sprite_starBG1/m_Sprite_lightBG").GetComponent<UISprite>();

		m_Label_VictoryTitle1= this.gameObject.transform.FindChild( "m_WinHeadBG/Sprite_starBG1/m_Label_VictoryTitle1").GetComponent<UILabel>();

		m_Eff_3StarFlash= this.gameObject.transform.FindChild( "m_WinHeadBG/m_Eff_3StarFlash").gameObject;

		m_Eff_VictoryWing= this.gameObject.transform.FindChild( "m_Eff_VictoryWing").gameObject;

		m_HeroPos= this.gameObject.transform.FindChild( "m_HeroPos").gameObject;

		m_Button_GoBackCityMain= this.gameObject.transform.FindChild( "m_Button_GoBackCityMain").gameObject;

		m_Hunter= this.gameObject.transform.FindChild( "m_Hunter").gameObject;

		m_HunterExp= this.gameObject.transform.FindChild( "m_Hunter/m_HunterExp").GetComponent<UISlider>();

		m_Label_HunterTitleName= this.gameObject.transform.FindChild( "m_Hunter/m_Label_HunterTitleName").GetComponent<UILabel>();

		m_Label_HunterEXP= this.gameObject.transform.FindChild( "m_Hunter/m_Label_HunterEXP").GetComponent<UILabel>();

		m_Label_HunterLvNum= this.gameObject.transform.FindChild( "m_Hunter/m_Label_HunterLvNum").GetComponent<UILabel>();

        // This is the last lookup, so it runs only if all earlier paths resolved. A missing node
        // anywhere above leaves this field null.
        m_GunEffPos = this.gameObject.transform.FindChild("m_GunEffPos").gameObject;

}

}



//ITEM UI SCRIPT
public  class UI_EctypeSweepInfoUI :UIScriptInfo
{
	/// <summary>
	/// Every widget of the sweep summary lives under m_uipos. These fields are filled by InitView
	/// and are null until then.
	/// </summary>
	public UnityEngine.GameObject m_uipos; 
	public UnityEngine.GameObject m_GameObject_SweepFinish; 
	public UnityEngine.GameObject m_Button_Close; 
	public UnityEngine.GameObject m_GameObject_SweepListPanel; 
	public UnityEngine.GameObject m_GameObject_SweepPoint; 
	public UISprite m_Sprite_bg; 
	public UISprite m_Sprite_bg1; 
	public UISprite m_Sprite_bg2; 
	public UISprite m_Sprite_bg4; 
	public UISprite m_Sprite_title; 
	public UISprite m_Sprite_bgblack; 
	public UnityEngine.GameObject m_GameObject_ItemDec; 
	public UILabel m_Label_ItemNum1; 
	public UILabel m_Label_ItemNowNum1; 
	public UILabel m_Label_ItemDec; 
/// <summary>
/// The same per-path lookup applies here. The first path that does not resolve throws and leaves
/// all later fields unassigned.
/// </summary>
public override void InitView()
{
		if( this.gameObject == null )
			return;

		m_uipos= this.gameObject.transform.FindChild( "m_uipos").gameObject;

		m_GameObject_SweepFinish= this.gameObject.transform.FindChild( "m_uipos/m_GameObject_SweepFinish").gameObject;

		m_Button_Close= this.gameObject.transform.FindChild( "m_uipos/m_Button_Close").gameObject;

		m_GameObject_SweepListPanel= this.gameObject.transform.FindChild( "m_uipos/m_GameObject_SweepListPanel").gameObject;

		// The sweep point node is nested inside the sweep list panel. Its path includes both
		// segments.
		m_GameObject_SweepPoint= this.gameObject.transform.FindChild( "m_uipos/m_GameObject_SweepListPanel/m_GameObject_SweepPoint").gameObject;

		// bgpos is an intermediate node with no field. The six background and title sprites all
		// hang from it under m_uipos.
		m_Sprite_bg= this.gameObject.transform.FindChild( "m_uipos/bgpos/m_Sprite_bg").GetComponent<UISprite>();

		m_Sprite_bg1= this.gameObject.transform.FindChild( "m_uipos/bgpos/m_Sprite_bg1").GetComponent<UISprite>();

		m_Sprite_bg2= this.gameObject.transform.FindChild( "m_uipos/bgpos/m_Sprite_bg2").GetComponent<UISprite>();

		m_Sprite_bg4= this.gameObject.transform.FindChild( "m_uipos/bgpos/m_Sprite_bg4").GetComponent<UISprite>();

		m_Sprite_title= this.gameObject.transform.FindChild( "m_uipos/bgpos/m_Sprite_title").GetComponent<UISprite>();

		m_Sprite_bgblack= this.gameObject.transform.FindChild( "m_uipos/bgpos/m_Sprite_bgblack").GetComponent<UISprite>();

		m_GameObject_ItemDec= this.gameObject.transform.FindChild( "m_uipos/m_GameObject_ItemDec").gameObject;

		// The two count labels and the description label sit under m_GameObject_ItemDec. They can
		// be shown or hidden together through that one GameObject.
		m_Label_ItemNum1= this.gameObject.transform.FindChild( "m_uipos/m_GameObject_ItemDec/m_Label_ItemNum1").GetComponent<UILabel>();

		m_Label_ItemNowNum1= this.gameObject.transform.FindChild( "m_uipos/m_GameObject_ItemDec/m_Label_ItemNowNum1").GetComponent<UILabel>();

		m_Label_ItemDec= this.gameObject.transform.FindChild( "m_uipos/m_GameObject_ItemDec/m_Label_ItemDec").GetComponent<UILabel>();

}

}




//ITEM UI SCRIPT
public  class UI_EMailContentUI :UIScriptInfo
{
	/// <summary>
	/// Widgets of the mail reader, all loaded from under m_uipos by InitView.
	/// </summary>
	public UnityEngine.GameObject m_uipos; 
	public UnityEngine.GameObject m_Button_CloseEmail; 
	public UILabel m_Label_MailWriter; 
	public UILabel m_Label_MailMyName; 
	public UILabel m_Label_MailContents; 
	public UILabel m_Label_MailCreateTime; 
	public UILabel m_Label_MailTitle; 
	public UnityEngine.GameObject m_ui_mailgetitem; 
	public UnityEngine.GameObject m_Button_GetItem; 
	public UILabel m_Label_GetItem; 
	public UISprite m_Sprite_NoGetItem; 
	public UISprite m_Sprite_bgblack; 
	public UnityEngine.GameObject m_Itempos1; 
	public UnityEngine.GameObject m_Itempos2; 
	public UnityEngine.GameObject m_Itempos3; 
	public UnityEngine.GameObject m_Itempos4; 
	public UnityEngine.GameObject m_Itempos5; 
	public UnityEngine.GameObject m_Itempos6; 
/// <summary>
/// The same rules as the other InitView methods apply. Lookups run in declaration order and a
/// missing node throws at its line.
/// </summary>
public override void InitView()
{
		if( this.gameObject == null )
			return;

		m_uipos= this.gameObject.transform.FindChild( "m_uipos").gameObject;

		m_Button_CloseEmail= this.gameObject.transform.FindChild( "m_uipos/m_Button_CloseEmail").gameObject;

		// The writer, recipient, body and time labels sit under the unstored node
		// Sprite_MailContentbg. The title label sits under Sprite_MailTitle.
		m_Label_MailWriter= this.gameObject.transform.FindChild( "m_uipos/Sprite_MailContentbg/m_Label_MailWriter").GetComponent<UILabel>();

		m_Label_MailMyName= this.gameObject.transform.FindChild( "m_uipos/Sprite_MailContentbg/m_Label_MailMyName").GetComponent<UILabel>();

		m_Label_MailContents= this.gameObject.transform.FindChild( "m_uipos/Sprite_MailContentbg/m_Label_MailContents").GetComponent<UILabel>();

		m_Label_MailCreateTime= this.gameObject.transform.FindChild( "m_uipos/Sprite_MailContentbg/m_Label_MailCreateTime").GetComponent<UILabel>();

		m_Label_MailTitle= this.gameObject.transform.FindChild( "m_uipos/Sprite_MailTitle/m_Label_MailTitle").GetComponent<UILabel>();

		m_ui_mailgetitem= this.gameObject.transform.FindChild( "m_uipos/m_ui_mailgetitem").gameObject;

		m_Button_GetItem= this.gameObject.transform.FindChild( "m_uipos/m_ui_mailgetitem/m_Button_GetItem").gameObject;

		// The label is a child of the button node, so its path runs through m_Button_GetItem.
		m_Label_GetItem= this.gameObject.transform.FindChild( "m_uipos/m_ui_mailgetitem/m_Button_GetItem/m_Label_GetItem").GetComponent<UILabel>();

		m_Sprite_NoGetItem= this.gameObject.transform.FindChild( "m_uipos/m_ui_mailgetitem/m_Sprite_NoGetItem").GetComponent<UISprite>();

		// The black background sprite is reached through GameObject_MailBg, a node that has no
		// field.
		m_Sprite_bgblack= this.gameObject.transform.FindChild( "m_uipos/GameObject_MailBg/m_Sprite_bgblack").GetComponent<UISprite>();

		// The six item slots are separate fields, all under AllItemPos. The prefab offers exactly
		// these six positions, and any other count needs new fields and paths.
		m_Itempos1= this.gameObject.transform.FindChild( "m_uipos/AllItemPos/m_Itempos1").gameObject;

		m_Itempos2= this.gameObject.transform.FindChild( "m_uipos/AllItemPos/m_Itempos2").gameObject;

		m_Itempos3= this.gameObject.transform.FindChild( "m_uipos/AllItemPos/m_Itempos3").gameObject;

		m_Itempos4= this.gameObject.transform.FindChild( "m_uipos/AllItemPos/m_Itempos4").gameObject;

		m_Itempos5= this.gameObject.transform.FindChild( "m_uipos/AllItemPos/m_Itempos5").gameObject;

		m_Itempos6= this.gameObject.transform.FindChild( "m_uipos/AllItemPos/m_Itempos6").gameObject;

}

}




//ITEM UI SCRIPT
public  class UI_EmailInfoUI :UIScriptInfo
{
	/// <summary>
	/// Unlike the other fields, this one is the UISprite on the root object itself and not on a
	/// child.
	/// </summary>
	public UISprite m_UI_EmailInfo; 
	public UnityEngine.GameObject m_uipos; 
	public UnityEngine.GameObject m_ButtonGo; 
	public UILabel m_Label_MailInfoTop20; 
	public UILabel m_Label_MailTime; 
	public UILabel m_Label_MailTimebg; 
	public UnityEngine.GameObject m_Sprite_BgOldMail; 
	public UILabel m_Label_OldMailTitle; 
	public UnityEngine.GameObject m_Sprite_BgNewMail; 
	public UILabel m_Label_NewMailTitle; 
	public UISprite m_Sprite_Icon; 
	public UISprite m_Sprite_Iconquality; 
public override void InitView()
{
		if( this.gameObject == null )
			return;

		// GetComponent is called on the root directly, with no FindChild. If the root has no
		// UISprite this field compares equal to null, and no exception is thrown.
		m_UI_EmailInfo= this.gameObject.GetComponent<UISprite>();

		m_uipos= this.gameObject.transform.FindChild( "m_uipos").gameObject;

		m_ButtonGo= this.gameObject.transform.FindChild( "m_uipos/m_ButtonGo").gameObject;

		m_Label_MailInfoTop20= this.gameObject.transform.FindChild( "m_uipos/m_Label_MailInfoTop20").GetComponent<UILabel>();

		m_Label_MailTime= this.gameObject.transform.FindChild( "m_uipos/m_Label_MailTime").GetComponent<UILabel>();

		m_Label_MailTimebg= this.gameObject.transform.FindChild( "m_uipos/m_Label_MailTimebg").GetComponent<UILabel>();

		// The old-mail and new-mail backgrounds are stored as GameObjects, while each title label
		// is loaded by its own path beneath them. Both the background and its label stay reachable
		// separately.
		m_Sprite_BgOldMail= this.gameObject.transform.FindChild( "m_uipos/m_Sprite_BgOldMail").gameObject;

		m_Label_OldMailTitle= this.gameObject.transform.FindChild( "m_uipos/m_Sprite_BgOldMail/m_Label_OldMailTitle").GetComponent<UILabel>();

		m_Sprite_BgNewMail= this.gameObject.transform.FindChild( "m_uipos/m_Sprite_BgNewMail").gameObject;

		m_Label_NewMailTitle= this.gameObject.transform.FindChild( "m_uipos/m_Sprite_BgNewMail/m_Label_NewMailTitle").GetComponent<UILabel>();

		m_Sprite_Icon= this.gameObject.transform.FindChild( "m_uipos/m_Sprite_Icon").GetComponent<UISprite>();

		// The quality sprite is nested inside the icon sprite's node, so its path includes
		// m_Sprite_Icon.
		m_Sprite_Iconquality= this.gameObject.transform.FindChild( "m_uipos/m_Sprite_Icon/m_Sprite_Iconquality").GetComponent<UISprite>();

}

}
