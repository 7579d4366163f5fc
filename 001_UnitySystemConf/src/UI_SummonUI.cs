/*
 * Caches references to the nodes and components of a summon screen's UI hierarchy so other code
 * can read them as fields. InitView walks slash-separated child paths from this object's
 * transform, all rooted at "m_uipos", and stores each node's GameObject or its label, sprite or
 * slider component. The fields are grouped by screen region: help panel, title bar, left, right,
 * bottom-left and center anchors, and a background group. The class only fills the fields; it
 * reads none of them, so InitView must run before any code uses them.
 */
using UnityEngine;

/// <summary>
/// Every public field below holds a reference that InitView assigns, and nothing in this class
/// assigns them anywhere else.
/// </summary>
public class UI_SummonUI : UIScriptInfo
{
    /// <summary>
    /// Root node of the screen; every path in InitView starts with "m_uipos/", so renaming this
    /// node breaks every lookup.
    /// </summary>
    public GameObject m_uipos;

    /// <summary>
    /// Help panel group: the panel itself plus its close button, description label and dark
    /// backdrop sprite, all direct children of the panel node.
    /// </summary>
    public GameObject m_GameObject_Help;
    public GameObject m_Button_CloseHelp;
    public UILabel m_Label_HelpDec;
    public UISprite m_Sprite_bgblack;

    /// <summary>
    /// Title bar group; the close button is a direct child of m_TopTitle, while the title label
    /// sits one level lower inside m_GameObject_TopTitle1.
    /// </summary>
    public GameObject m_TopTitle;
    public GameObject m_GameObject_TopTitle1;
    public UILabel m_Label_Title;
    public GameObject m_Button_Close2;

    /// <summary>
    /// Left anchor group, holding the model area and the name, level, info, no-pet and get-text
    /// labels; the level number label is a child of the level label.
    /// </summary>
    public GameObject m_Anchor_Left;

    public GameObject m_GameObject_SummonModel;
    public UILabel m_Label_ObserveModel;
    public UILabel m_Label_SummonName;
    public UILabel m_Label_SummonLevel;
    public UILabel m_Label_SummonLevelNum;
    public UILabel m_Label_SummonInfo;
    public UILabel m_Label_SummonNoPet;
    public UILabel m_Label_SummonGetText;

    /// <summary>
    /// m_Sprite_BGEffPos is not under m_GameObject_SummonEffPos but under a sibling node,
    /// GameObject_BGEffPos, which has no field of its own.
    /// </summary>
    public GameObject m_GameObject_SummonEffPos;
    public UISprite m_Sprite_BGEffPos;
    public UISprite m_Sprite_SummonSkillIcon;
    public UILabel m_Label_SummonSkillIconName;

    /// <summary>
    /// Only one attribute number and name pair, suffix 1, is cached; any further pairs in the
    /// hierarchy have no field here.
    /// </summary>
    public GameObject m_GameObject_SummonAtt;
    public UILabel m_Label_SAttNum1;
    public UILabel m_Label_SAttName1;

    /// <summary>
    /// Skill tip group; its text and skill-name labels are both direct children of
    /// m_GameObject_summonskilltip.
    /// </summary>
    public GameObject m_GameObject_summonskilltip;
    public UILabel m_Label_summonskilltipText;
    public UILabel m_Label_SummonSkillName;

    public GameObject m_Anchor_Right;

    /// <summary>
    /// Lock group under the right anchor; the item-need block, the need-hero label and the summon
    /// button all sit beneath it.
    /// </summary>
    public GameObject m_GameObject_SummonLock;

    public GameObject m_GameObject_SummonNeedItem;
    public GameObject m_SummonNeedItem;
    public UISprite m_Sprite_ItemIconPos;
    public UILabel m_Label_ItemNum;
    /// <summary>
    /// Unlike the item fields above, this label is not inside m_GameObject_SummonNeedItem; it is
    /// reached through GameObject_SummonNeedHero and Label_NeedHeroDec, two nodes with no fields.
    /// </summary>
    public UILabel m_Label_NeedHeroNum;

    public GameObject m_Button_Summon;
    public UILabel m_Label_Summon;

    /// <summary>
    /// Description group under the right anchor; the buff subtree and the buff title nodes both
    /// hang below it.
    /// </summary>
    public GameObject m_GameObject_SummonDec;
    public GameObject m_GameObject_SummonBuff;//乾坤化生谱
    public UILabel m_Label_HeroTotalValue;//英雄总价值
    public GameObject m_BuffAtt;
    /// <summary>
    /// Only the first attribute row, m_Att1, is cached; its name and number labels come from a
    /// GameObject_Att child and the add labels from a GameObject_AttAdd child.
    /// </summary>
    public GameObject m_Att1;
    public UILabel m_Label_AttName1;
    public UILabel m_Label_AttNum1;
    public UILabel m_Label_AttAddNum1;
    public UILabel m_Label_AttAddName1;

    public UILabel m_Label_BuffNextLvNeedValue;
    /// <summary>
    /// Current and next level labels come in number and name pairs, each pair under its own
    /// uncached GameObject_UpBuffLevelNum node.
    /// </summary>
    public UILabel m_Label_UpBuffLevelNumNow;
    public UILabel m_Label_UpBuffLevelNameNow;

    public UILabel m_Label_UpBuffLevelNumNext;
    public UILabel m_Label_UpBuffLevelNameNext;

    /// <summary>
    /// Hero quality value group inside m_GameObject_SummonBuff, holding a number label and a text
    /// label.
    /// </summary>
    public GameObject m_GameObject_HeroQualityValueMain;
    public UILabel m_Label_HeroQualityValueNum;
    public UILabel m_Label_HeroQualityValue;

    /// <summary>
    /// Both level labels are children of an uncached Label_SummonBuffLevel node inside
    /// GameObject_SummonBuffTitle.
    /// </summary>
    public UILabel m_Label_SummonBuffLevelNum;
    public UILabel m_Label_SummonBuffLevelNumMax;

    /// <summary>
    /// The light sprite is a child of the buff icon, while the front, middle and behind sprites
    /// share an uncached GameObject_SummonBuffUsePos parent.
    /// </summary>
    public UISprite m_Sprite_SummonBuffIcon;
    public UILabel m_Label_SummonBuffName;
    public UISprite m_Sprite_Light;
    public UISprite m_Sprite_Front;
    public UISprite m_Sprite_Middle;
    public UISprite m_Sprite_Behind;
    /// <summary>
    /// The help button sits directly under the right anchor, not inside the help panel it sits
    /// beside in this list.
    /// </summary>
    public GameObject m_Button_Help;

    /////////////封印view//////////////
    public GameObject m_GameObject_HeroSignMain;
    /// <summary>
    /// Sign group; the star sprite and all twelve head background and line sprites are direct
    /// children of m_GameObject_HeroSign.
    /// </summary>
    public GameObject m_GameObject_HeroSign;
    public UISprite m_Sprite_StarPic;
    public UISprite m_Sprite_HeroHeadBG1;
    public UISprite m_Sprite_HeroHeadBG2;
    public UISprite m_Sprite_HeroHeadBG3;

    /// <summary>
    /// These are declared and assigned in the order 6, 5, 4; each field is tied to its node by the
    /// numeral in its name, not by its position here.
    /// </summary>
    public UISprite m_Sprite_HeroHeadBG6;
    public UISprite m_Sprite_HeroHeadBG5;
    public UISprite m_Sprite_HeroHeadBG4;

    /// <summary>
    /// Line sprites follow the same split into threes, 1, 4, 5 then 2, 3, 6, both here and in
    /// InitView.
    /// </summary>
    public UISprite m_Sprite_HeroHeadBGline1;
    public UISprite m_Sprite_HeroHeadBGline4;
    public UISprite m_Sprite_HeroHeadBGline5;

    public UISprite m_Sprite_HeroHeadBGline2;
    public UISprite m_Sprite_HeroHeadBGline3;
    public UISprite m_Sprite_HeroHeadBGline6;

    /// <summary>
    /// Bottom-left group: the level-up button and a point sprite that is a child of that button.
    /// </summary>
    public GameObject m_Anchor_BottomLeft;
    public GameObject m_Button_SummonLevelup;
    public UISprite m_Sprite_LevelUpPoint;

    /// <summary>
    /// Center group; the list panel and everything beneath it are reached through an uncached
    /// GameObject_SummonList node.
    /// </summary>
    public GameObject m_Anchor_Center;
    public GameObject m_SummonListPanel;
    /// <summary>
    /// Only the single list entry named m_Summon1 is looked up, so these fields point into that one
    /// entry and no other.
    /// </summary>
    public GameObject m_Summon1;
    public GameObject m_Button_Summon1;
    public UISprite m_Background_Summon1;
    /// <summary>
    /// The select background sits under an uncached GameObject_SummonHead node inside the button,
    /// not beside m_Background_Summon1.
    /// </summary>
    public UISprite m_Background_Summonselect;
    public GameObject m_GameObject_ModelPos;
    public GameObject m_GameObject_SummonTop;
    public UILabel m_Label_Summon1;

    /// <summary>
    /// Parent of the experience group, the lock node, the buff-level group and the red point
    /// sprite.
    /// </summary>
    public GameObject m_GameObject_SummonButton;

    public GameObject m_GameObject_SummonExp;
    /// <summary>
    /// Fetched as a slider component, not a sprite or label; its background sprite is a child of
    /// the slider node.
    /// </summary>
    public UISlider m_SummonExp;
    public UISprite m_SummonExp_Background;
    public UILabel m_Label_SummonNextExp;
    public UILabel m_Label_SummonExp;
    public UILabel m_Label_SummonLv;

    public GameObject m_GameObject_LockSummon;

    public GameObject m_GameObject_SummonLBuff;
    public UILabel m_Label_LBuffLv;

    public UISprite m_Sprite_RedPoint;

    /// <summary>
    /// This sprite is a direct child of the list panel, a sibling of m_Summon1 rather than part of
    /// it.
    /// </summary>
    public UISprite m_Sprite_DrogBox;//拖拽框

    /// <summary>
    /// Background group; its sprites sit under an uncached GameObject_SummonBg node directly below
    /// m_uipos, outside every anchor.
    /// </summary>
    public UISprite m_Sprite_bg1;
    public UISprite m_Sprite_bg4;
    public UISprite m_Sprite_Lineb;
    public UISprite m_Sprite_Line0;
    public UISprite m_Sprite_Line1;
    public UISprite m_Sprite_Line2;
    public UISprite m_Sprite_Line3;
    public UISprite m_Sprite_Line4;
    public UISprite m_Sprite_Line5;
    public UISprite m_Sprite_Line6;
    public UISprite m_Sprite_Line7;

    /// <summary>
    /// Fills every field by path lookup from this object's transform. Each lookup goes through
    /// Transform.FindChild, which returns null when a path is absent; the following .gameObject or
    /// GetComponent access then throws, and the fields after it stay unassigned. When the node
    /// exists but lacks the requested component, GetComponent returns null and only that field is
    /// left null. The paths must match the prefab exactly, including the uncached intermediate
    /// nodes whose names lack the m_ prefix.
    /// </summary>
    public override void InitView()
    {
        // With no object to search from, the method assigns nothing and every field keeps the
        // value it already had.
        if (gameObject == null)
        {
            return;
        }

        // The root is looked up first, although later lookups do not use it; each one repeats the
        // full path from this object's transform.
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;

        // Help panel lookups; all four use the m_GameObject_Help prefix, so moving that panel
        // means changing four paths.
        m_GameObject_Help = gameObject.transform.FindChild("m_uipos/m_GameObject_Help").gameObject;
        m_Button_CloseHelp = gameObject.transform.FindChild("m_uipos/m_GameObject_Help/m_Button_CloseHelp").gameObject;
        m_Label_HelpDec = gameObject.transform.FindChild("m_uipos/m_GameObject_Help/m_Label_HelpDec").GetComponent<UILabel>();
        m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/m_GameObject_Help/m_Sprite_bgblack").GetComponent<UISprite>();

        // Title bar lookups; the title label path runs through m_GameObject_TopTitle1, the close
        // button path does not.
        m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
        m_GameObject_TopTitle1 = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_GameObject_TopTitle1").gameObject;
        m_Label_Title = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_GameObject_TopTitle1/m_Label_Title").GetComponent<UILabel>();
        m_Button_Close2 = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_Close2").gameObject;

        m_Anchor_Left = gameObject.transform.FindChild("m_uipos/m_Anchor_Left").gameObject;

        // Left anchor lookups; the observe-model label is the only child cached under the model
        // node.
        m_GameObject_SummonModel = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_SummonModel").gameObject;
        m_Label_ObserveModel = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_SummonModel/m_Label_ObserveModel").GetComponent<UILabel>();
        m_Label_SummonName = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_Label_SummonName").GetComponent<UILabel>();
        m_Label_SummonLevel = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_Label_SummonLevel").GetComponent<UILabel>();
        m_Label_SummonLevelNum = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_Label_SummonLevel/m_Label_SummonLevelNum").GetComponent<UILabel>();
        m_Label_SummonInfo = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_Label_SummonInfo").GetComponent<UILabel>();
        m_Label_SummonNoPet = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_Label_SummonNoPet").GetComponent<UILabel>();
        m_Label_SummonGetText = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_Label_SummonGetText").GetComponent<UILabel>();

        m_GameObject_SummonEffPos = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_SummonEffPos").gameObject;
        // This path leaves m_GameObject_SummonEffPos and goes through the sibling
        // GameObject_BGEffPos instead.
        m_Sprite_BGEffPos = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/GameObject_BGEffPos/m_Sprite_BGEffPos").GetComponent<UISprite>();
        m_Sprite_SummonSkillIcon = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_Sprite_SummonSkillIcon").GetComponent<UISprite>();
        m_Label_SummonSkillIconName = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_Sprite_SummonSkillIcon/m_Label_SummonSkillIconName").GetComponent<UILabel>();

        m_GameObject_SummonAtt = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_SummonAtt").gameObject;
        m_Label_SAttNum1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_SummonAtt/m_Label_SAttNum1").GetComponent<UILabel>();
        m_Label_SAttName1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_SummonAtt/m_Label_SAttName1").GetComponent<UILabel>();

        m_GameObject_summonskilltip = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_summonskilltip").gameObject;
        m_Label_summonskilltipText = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_summonskilltip/m_Label_summonskilltipText").GetComponent<UILabel>();
        m_Label_SummonSkillName = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_summonskilltip/m_Label_SummonSkillName").GetComponent<UILabel>();

        m_Anchor_Right = gameObject.transform.FindChild("m_uipos/m_Anchor_Right").gameObject;

        m_GameObject_SummonLock = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonLock").gameObject;

        // Right anchor lookups; every path here runs through m_GameObject_SummonLock.
        m_GameObject_SummonNeedItem = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonLock/m_GameObject_SummonNeedItem").gameObject;
        m_SummonNeedItem = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonLock/m_GameObject_SummonNeedItem/m_SummonNeedItem").gameObject;
        m_Sprite_ItemIconPos = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonLock/m_GameObject_SummonNeedItem/m_SummonNeedItem/m_Sprite_ItemIconPos").GetComponent<UISprite>();
        m_Label_ItemNum = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonLock/m_GameObject_SummonNeedItem/m_SummonNeedItem/m_Label_ItemNum").GetComponent<UILabel>();
        // This path goes through GameObject_SummonNeedHero and Label_NeedHeroDec, neither of which
        // has a field, so renaming either breaks only this lookup.
        m_Label_NeedHeroNum = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonLock/GameObject_SummonNeedHero/Label_NeedHeroDec/m_Label_NeedHeroNum").GetComponent<UILabel>();

        m_Button_Summon = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonLock/m_Button_Summon").gameObject;
        m_Label_Summon = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonLock/m_Button_Summon/m_Label_Summon").GetComponent<UILabel>();

        // Buff lookups; everything from here to the help button shares the m_GameObject_SummonDec
        // prefix.
        m_GameObject_SummonDec = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec").gameObject;
        m_GameObject_SummonBuff = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff").gameObject;
        m_Label_HeroTotalValue = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_Label_HeroTotalValue").GetComponent<UILabel>();
        m_BuffAtt = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt").gameObject;
        m_Att1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt/m_Att1").gameObject;
        // Name and number labels come from GameObject_Att, the two add labels from
        // GameObject_AttAdd, both under m_Att1.
        m_Label_AttName1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt/m_Att1/GameObject_Att/m_Label_AttName1").GetComponent<UILabel>();
        m_Label_AttNum1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt/m_Att1/GameObject_Att/m_Label_AttNum1").GetComponent<UILabel>();
        m_Label_AttAddNum1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt/m_Att1/GameObject_AttAdd/m_Label_AttAddNum1").GetComponent<UILabel>();
        m_Label_AttAddName1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt/m_Att1/GameObject_AttAdd/m_Label_AttAddName1").GetComponent<UILabel>();

        m_Label_BuffNextLvNeedValue = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt/m_Label_BuffNextLvNeedValue").GetComponent<UILabel>();

        // The now and next label pairs each resolve through their own GameObject_UpBuffLevelNum
        // parent inside m_BuffAtt.
        m_Label_UpBuffLevelNumNow = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt/GameObject_UpBuffLevelNumNow/m_Label_UpBuffLevelNumNow").GetComponent<UILabel>();
        m_Label_UpBuffLevelNameNow = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt/GameObject_UpBuffLevelNumNow/m_Label_UpBuffLevelNameNow").GetComponent<UILabel>();

        m_Label_UpBuffLevelNumNext = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt/GameObject_UpBuffLevelNumNext/m_Label_UpBuffLevelNumNext").GetComponent<UILabel>();
        m_Label_UpBuffLevelNameNext = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt/GameObject_UpBuffLevelNumNext/m_Label_UpBuffLevelNameNext").GetComponent<UILabel>();

        m_GameObject_HeroQualityValueMain = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_GameObject_HeroQualityValueMain").gameObject;
        m_Label_HeroQualityValueNum = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_GameObject_HeroQualityValueMain/m_Label_HeroQualityValueNum").GetComponent<UILabel>();
        m_Label_HeroQualityValue = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_GameObject_HeroQualityValueMain/m_Label_HeroQualityValue").GetComponent<UILabel>();

        // From here the paths switch from m_GameObject_SummonBuff to its sibling
        // GameObject_SummonBuffTitle.
        m_Label_SummonBuffLevelNum = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/GameObject_SummonBuffTitle/Label_SummonBuffLevel/m_Label_SummonBuffLevelNum").GetComponent<UILabel>();
        m_Label_SummonBuffLevelNumMax = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/GameObject_SummonBuffTitle/Label_SummonBuffLevel/m_Label_SummonBuffLevelNumMax").GetComponent<UILabel>();

        m_Sprite_SummonBuffIcon = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/GameObject_SummonBuffTitle/m_Sprite_SummonBuffIcon").GetComponent<UISprite>();
        m_Label_SummonBuffName = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/GameObject_SummonBuffTitle/m_Sprite_SummonBuffIcon/m_Label_SummonBuffName").GetComponent<UILabel>();
        m_Sprite_Light = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/GameObject_SummonBuffTitle/m_Sprite_SummonBuffIcon/m_Sprite_Light").GetComponent<UISprite>();
        m_Sprite_Front = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/GameObject_SummonBuffTitle/GameObject_SummonBuffUsePos/m_Sprite_Front").GetComponent<UISprite>();
        m_Sprite_Middle = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/GameObject_SummonBuffTitle/GameObject_SummonBuffUsePos/m_Sprite_Middle").GetComponent<UISprite>();
        m_Sprite_Behind = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/GameObject_SummonBuffTitle/GameObject_SummonBuffUsePos/m_Sprite_Behind").GetComponent<UISprite>();
        m_Button_Help = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_Button_Help").gameObject;

        /////////////封印view//////////////
        m_GameObject_HeroSignMain = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain").gameObject;
        // Sign lookups; all fifteen share the path through m_GameObject_HeroSignMain, and all but
        // the first two go one level lower, through m_GameObject_HeroSign.
        m_GameObject_HeroSign = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain/m_GameObject_HeroSign").gameObject;
        m_Sprite_StarPic = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain/m_GameObject_HeroSign/m_Sprite_StarPic").GetComponent<UISprite>();

        m_Sprite_HeroHeadBG1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain/m_GameObject_HeroSign/m_Sprite_HeroHeadBG1").GetComponent<UISprite>();
        m_Sprite_HeroHeadBG2 = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain/m_GameObject_HeroSign/m_Sprite_HeroHeadBG2").GetComponent<UISprite>();
        m_Sprite_HeroHeadBG3 = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain/m_GameObject_HeroSign/m_Sprite_HeroHeadBG3").GetComponent<UISprite>();

        // Assigned 6, 5, 4, matching the field declarations; the order has no effect because each
        // lookup stands alone.
        m_Sprite_HeroHeadBG6 = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain/m_GameObject_HeroSign/m_Sprite_HeroHeadBG6").GetComponent<UISprite>();
        m_Sprite_HeroHeadBG5 = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain/m_GameObject_HeroSign/m_Sprite_HeroHeadBG5").GetComponent<UISprite>();
        m_Sprite_HeroHeadBG4 = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain/m_GameObject_HeroSign/m_Sprite_HeroHeadBG4").GetComponent<UISprite>();

        m_Sprite_HeroHeadBGline1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain/m_GameObject_HeroSign/m_Sprite_HeroHeadBGline1").GetComponent<UISprite>();
        m_Sprite_HeroHeadBGline4 = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain/m_GameObject_HeroSign/m_Sprite_HeroHeadBGline4").GetComponent<UISprite>();
        m_Sprite_HeroHeadBGline5 = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain/m_GameObject_HeroSign/m_Sprite_HeroHeadBGline5").GetComponent<UISprite>();

        m_Sprite_HeroHeadBGline2 = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain/m_GameObject_HeroSign/m_Sprite_HeroHeadBGline2").GetComponent<UISprite>();
        m_Sprite_HeroHeadBGline3 = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain/m_GameObject_HeroSign/m_Sprite_HeroHeadBGline3").GetComponent<UISprite>();
        m_Sprite_HeroHeadBGline6 = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain/m_GameObject_HeroSign/m_Sprite_HeroHeadBGline6").GetComponent<UISprite>();

        // Bottom-left lookups; the point sprite path goes through the level-up button.
        m_Anchor_BottomLeft = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomLeft").gameObject;
        m_Button_SummonLevelup = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomLeft/m_Button_SummonLevelup").gameObject;
        m_Sprite_LevelUpPoint = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomLeft/m_Button_SummonLevelup/m_Sprite_LevelUpPoint").GetComponent<UISprite>();

        m_Anchor_Center = gameObject.transform.FindChild("m_uipos/m_Anchor_Center").gameObject;
        // Center lookups; every list path includes the uncached GameObject_SummonList node.
        m_SummonListPanel = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel").gameObject;
        m_Summon1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1").gameObject;
        m_Button_Summon1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_Button_Summon1").gameObject;
        m_Background_Summon1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_Button_Summon1/m_Background_Summon1").GetComponent<UISprite>();
        // The select background resolves through GameObject_SummonHead inside m_Button_Summon1.
        m_Background_Summonselect = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_Button_Summon1/GameObject_SummonHead/m_Background_Summonselect").GetComponent<UISprite>();
        m_GameObject_ModelPos = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_ModelPos").gameObject;
        m_GameObject_SummonTop = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonTop").gameObject;
        m_Label_Summon1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonTop/m_Label_Summon1").GetComponent<UILabel>();

        m_GameObject_SummonButton = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonButton").gameObject;

        m_GameObject_SummonExp = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonButton/m_GameObject_SummonExp").gameObject;
        // Fetched with GetComponent of the slider type; a node without that component leaves the
        // field null without throwing.
        m_SummonExp = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonButton/m_GameObject_SummonExp/m_SummonExp").GetComponent<UISlider>();
        m_SummonExp_Background = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonButton/m_GameObject_SummonExp/m_SummonExp/m_SummonExp_Background").GetComponent<UISprite>();
        m_Label_SummonNextExp = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonButton/m_GameObject_SummonExp/m_Label_SummonNextExp").GetComponent<UILabel>();
        m_Label_SummonExp = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonButton/m_GameObject_SummonExp/m_Label_SummonExp").GetComponent<UILabel>();
        m_Label_SummonLv = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonButton/m_GameObject_SummonExp/m_Label_SummonLv").GetComponent<UILabel>();

        // Lock, buff-level and red point nodes are all children of m_GameObject_SummonButton.
        m_GameObject_LockSummon = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonButton/m_GameObject_LockSummon").gameObject;

        m_GameObject_SummonLBuff = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonButton/m_GameObject_SummonLBuff").gameObject;
        m_Label_LBuffLv = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonButton/m_GameObject_SummonLBuff/m_Label_LBuffLv").GetComponent<UILabel>();

        m_Sprite_RedPoint = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonButton/m_Sprite_RedPoint").GetComponent<UISprite>();
        // The drag box path stops at the list panel and does not enter m_Summon1.
        m_Sprite_DrogBox = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Sprite_DrogBox").GetComponent<UISprite>();

        // Background lookups use GameObject_SummonBg directly under m_uipos; these are the last
        // assignments, so a missing path earlier leaves all of them unset.
        m_Sprite_bg1 = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_bg1").GetComponent<UISprite>();
        m_Sprite_bg4 = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_bg4").GetComponent<UISprite>();
        m_Sprite_Lineb = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Lineb").GetComponent<UISprite>();
        m_Sprite_Line0 = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Line0").GetComponent<UISprite>();
        m_Sprite_Line1 = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Line1").GetComponent<UISprite>();
        m_Sprite_Line2 = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Line2").GetComponent<UISprite>();
        m_Sprite_Line3 = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Line3").GetComponent<UISprite>();
        m_Sprite_Line4 = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Line4").GetComponent<UISprite>();
        m_Sprite_Line5 = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Line5").GetComponent<UISprite>();
        m_Sprite_Line6 = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Line6").GetComponent<UISprite>();
        m_Sprite_Line7 = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Line7").GetComponent<UISprite>();
    }
}
