/*
 * Looks up eleven widgets of an activity panel by fixed paths when InitView runs. m_uipos holds
 * the reward box and its panel, a vip button, a diamond sprite and a count label. A background
 * sprite and its four children sit directly under the root.
 */
using UnityEngine;
using Game;

public class UI_BusActFestivalUI : UIScriptInfo {

    public GameObject m_uipos;
    public GameObject m_RewardBox;
    public GameObject m_Panel;
    public GameObject m_Button_vip;
    public UISprite m_Sprite_diamond1;
    public UILabel m_Label_num;
    public UISprite m_Sprite_bg;
    public UILabel m_Label_bg1;
    public UISprite m_Sprite_bg2;
    public UISprite m_Sprite_bg4;
    public UISprite m_Sprite_bgblack;

    public override void InitView() {
        // With no live GameObject, the method returns before touching any field.
        if (this.gameObject == null)
            return;
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_RewardBox = this.gameObject.transform.FindChild("m_uipos/m_RewardBox").gameObject;
        m_Panel = this.gameObject.transform.FindChild("m_uipos/m_RewardBox/m_Panel").gameObject;
        m_Button_vip = this.gameObject.transform.FindChild("m_uipos/m_Button_vip").gameObject;
        m_Sprite_diamond1 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_diamond1").GetComponent<UISprite>();
        m_Label_num = this.gameObject.transform.FindChild("m_uipos/m_Label_num").GetComponent<UILabel>();
        // This path is relative to the root. Only this branch and m_uipos are found from the root;
        // every other path runs through one of them.
        m_Sprite_bg = this.gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
        m_Label_bg1 = this.gameObject.transform.FindChild("m_Sprite_bg/m_Label_bg1").GetComponent<UILabel>();
        m_Sprite_bg2 = this.gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg2").GetComponent<UISprite>();
        m_Sprite_bg4 = this.gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg4").GetComponent<UISprite>();
        m_Sprite_bgblack = this.gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bgblack").GetComponent<UISprite>();
    }
}
