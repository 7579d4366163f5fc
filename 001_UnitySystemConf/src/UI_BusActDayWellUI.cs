/*
 * Looks up twelve widgets of an activity panel when InitView runs. Buttons, a diamond sprite, a
 * count label and a reward panel sit under m_uipos, and a background sprite with four children
 * sits directly under the root. Lookups run in declaration order, so a missing path leaves every
 * later field untouched.
 */
using UnityEngine;
using Game;

public class UI_BusActDayWellUI : UIScriptInfo {

    public GameObject m_uipos;
    public UILabel m_Label_num;
    public UISprite m_Sprite_diamond1;
    public GameObject m_Button_vip;
    public GameObject m_Button_diamond;
    public GameObject m_RewardBox;
    public GameObject m_Panel;
    public UISprite m_Sprite_bg;
    public UILabel m_Label_bg1;
    public UISprite m_Sprite_bg2;
    public UISprite m_Sprite_bg4;
    public UISprite m_Sprite_bgblack;

    public override void InitView() {
        // Unity's == overload makes a destroyed GameObject count as null here, so no lookup runs
        // on it.
        if (this.gameObject == null)
            return;
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_Label_num = this.gameObject.transform.FindChild("m_uipos/m_Label_num").GetComponent<UILabel>();
        m_Sprite_diamond1 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_diamond1").GetComponent<UISprite>();
        m_Button_vip = this.gameObject.transform.FindChild("m_uipos/m_Button_vip").gameObject;
        m_Button_diamond = this.gameObject.transform.FindChild("m_uipos/m_Button_diamond").gameObject;
        m_RewardBox = this.gameObject.transform.FindChild("m_uipos/m_RewardBox").gameObject;
        m_Panel = this.gameObject.transform.FindChild("m_uipos/m_RewardBox/m_Panel").gameObject;
        // This uses the same root-level background layout as the challenge and festival views,
        // with the path starting at the root rather than m_uipos.
        m_Sprite_bg = this.gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
        m_Label_bg1 = this.gameObject.transform.FindChild("m_Sprite_bg/m_Label_bg1").GetComponent<UILabel>();
        m_Sprite_bg2 = this.gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg2").GetComponent<UISprite>();
        m_Sprite_bg4 = this.gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg4").GetComponent<UISprite>();
        m_Sprite_bgblack = this.gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bgblack").GetComponent<UISprite>();
    }
}
