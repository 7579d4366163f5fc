/*
 * Looks up twelve parts of a victory screen by fixed paths and stores them in public fields when
 * InitView runs. Every path goes through m_uipos and is grouped under the next button, the win
 * background or the reward box. Each call that passes the null check reassigns every field.
 */
using UnityEngine;
using Game;

public class UI_BloodFeastWinUI : UIScriptInfo {

    public GameObject m_uipos;
    public GameObject m_ButtoneNext;
    public GameObject m_Button_BattleData;
    public GameObject m_BattleWinBG;
    public UISprite m_Sprite_WinlightBG;
    public UILabel m_Label_VictoryTitle1;
    public UILabel m_Label_VictoryNomanland;
    public GameObject m_RewardBox;
    public UISprite m_Sprite_RewardBoxBG;
    public GameObject m_Eff_VictoryWing;
    public GameObject m_ItemGroup;
    public GameObject m_Button_GoBackCityMain;

    public override void InitView() {
        // A destroyed or absent GameObject ends the call before any lookup, so the fields keep
        // whatever they held.
        if (this.gameObject == null)
            return;
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_ButtoneNext = this.gameObject.transform.FindChild("m_uipos/m_ButtoneNext").gameObject;
        m_Button_BattleData = this.gameObject.transform.FindChild("m_uipos/m_ButtoneNext/m_Button_BattleData").gameObject;
        m_BattleWinBG = this.gameObject.transform.FindChild("m_uipos/m_BattleWinBG").gameObject;
        m_Sprite_WinlightBG = this.gameObject.transform.FindChild("m_uipos/m_BattleWinBG/m_Sprite_WinlightBG").GetComponent<UISprite>();
        m_Label_VictoryTitle1 = this.gameObject.transform.FindChild("m_uipos/m_BattleWinBG/m_Label_VictoryTitle1").GetComponent<UILabel>();
        m_Label_VictoryNomanland = this.gameObject.transform.FindChild("m_uipos/m_BattleWinBG/m_Label_VictoryNomanland").GetComponent<UILabel>();
        m_RewardBox = this.gameObject.transform.FindChild("m_uipos/m_RewardBox").gameObject;
        m_Sprite_RewardBoxBG = this.gameObject.transform.FindChild("m_uipos/m_RewardBox/m_Sprite_RewardBoxBG").GetComponent<UISprite>();
        m_Eff_VictoryWing = this.gameObject.transform.FindChild("m_uipos/m_Eff_VictoryWing").gameObject;
        m_ItemGroup = this.gameObject.transform.FindChild("m_uipos/m_ItemGroup").gameObject;
        // Unlike in the black hunt win screen, the return button here lives under m_uipos.
        m_Button_GoBackCityMain = this.gameObject.transform.FindChild("m_uipos/m_Button_GoBackCityMain").gameObject;
    }
}
