/*
 * Looks up twenty widgets of a win screen by fixed paths under its root and stores them in public
 * fields. InitView does the lookups once, in declaration order. Most paths sit under m_uipos, but
 * the m_WinHeadBG branch and the return button hang directly off the root.
 */
using UnityEngine;
using Game;

public class UI_BlackHuntWinUI : UIScriptInfo {

    public GameObject m_uipos;
    public GameObject m_TotalDamage;
    public UISprite m_Sprite_bg2;
    public UILabel m_Label_Destory;
    public UILabel m_DestoryNum;
    public UISprite m_Sprite_BG;
    public GameObject m_ButtoneNext;
    public GameObject m_Button_BattleData;
    public GameObject m_ItemGroup;
    public UISlider m_DestoryLine;
    public UILabel m_Label_DestoryPercent;
    public GameObject m_Evaluation;
    public UISprite m_Sprite_Evaluation;
    public GameObject m_Eff_VictoryWing;
    public GameObject m_HeroPos;
    public GameObject m_WinHeadBG;
    public UISprite m_Sprite_lightBG;
    public UILabel m_Label_VictoryTitle1;
    public GameObject m_Eff_3StarFlash;
    public GameObject m_Button_GoBackCityMain;

    public override void InitView() {
        // Returns early when the view has no GameObject. Unity's == overload also treats a
        // destroyed object as null. In either case every field keeps its prior value.
        if (this.gameObject == null)
            return;
        // If a path is missing, FindChild returns null and the .gameObject or GetComponent access
        // throws. Fields after the failing line are then left unassigned.
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_TotalDamage = this.gameObject.transform.FindChild("m_uipos/m_TotalDamage").gameObject;
        m_Sprite_bg2 = this.gameObject.transform.FindChild("m_uipos/m_TotalDamage/m_Sprite_bg2").GetComponent<UISprite>();
        m_Label_Destory = this.gameObject.transform.FindChild("m_uipos/m_TotalDamage/m_Label_Destory").GetComponent<UILabel>();
        m_DestoryNum = this.gameObject.transform.FindChild("m_uipos/m_TotalDamage/m_DestoryNum").GetComponent<UILabel>();
        m_Sprite_BG = this.gameObject.transform.FindChild("m_uipos/m_Sprite_BG").GetComponent<UISprite>();
        m_ButtoneNext = this.gameObject.transform.FindChild("m_uipos/m_ButtoneNext").gameObject;
        // This button is a child of m_ButtoneNext, so deactivating or moving that object also
        // hides or moves this button.
        m_Button_BattleData = this.gameObject.transform.FindChild("m_uipos/m_ButtoneNext/m_Button_BattleData").gameObject;
        m_ItemGroup = this.gameObject.transform.FindChild("m_uipos/m_ItemGroup").gameObject;
        m_DestoryLine = this.gameObject.transform.FindChild("m_uipos/m_DestoryLine").GetComponent<UISlider>();
        m_Label_DestoryPercent = this.gameObject.transform.FindChild("m_uipos/m_DestoryLine/m_Label_DestoryPercent").GetComponent<UILabel>();
        m_Evaluation = this.gameObject.transform.FindChild("m_uipos/m_Evaluation").gameObject;
        m_Sprite_Evaluation = this.gameObject.transform.FindChild("m_uipos/m_Evaluation/m_Sprite_Evaluation").GetComponent<UISprite>();
        m_Eff_VictoryWing = this.gameObject.transform.FindChild("m_uipos/m_Eff_VictoryWing").gameObject;
        m_HeroPos = this.gameObject.transform.FindChild("m_uipos/m_HeroPos").gameObject;
        // This branch is addressed from the root, outside m_uipos. Its Sprite_starBG1 node is
        // walked through in the paths but gets no field.
        m_WinHeadBG = this.gameObject.transform.FindChild("m_WinHeadBG").gameObject;
        m_Sprite_lightBG = this.gameObject.transform.FindChild("m_WinHeadBG/Sprite_starBG1/m_Sprite_lightBG").GetComponent<UISprite>();
        m_Label_VictoryTitle1 = this.gameObject.transform.FindChild("m_WinHeadBG/Sprite_starBG1/m_Label_VictoryTitle1").GetComponent<UILabel>();
        m_Eff_3StarFlash = this.gameObject.transform.FindChild("m_WinHeadBG/m_Eff_3StarFlash").gameObject;
        m_Button_GoBackCityMain = this.gameObject.transform.FindChild("m_Button_GoBackCityMain").gameObject;
    }
}
