/*
 * Looks up nine widgets of a challenge activity view when InitView runs. m_uipos holds the reward
 * box, its panel and a label. A background sprite with four children hangs straight off the root.
 */
using UnityEngine;
using Game;

public class UI_BusActChallengeUI : UIScriptInfo {

    public GameObject m_uipos;
    public GameObject m_RewardBox;
    public GameObject m_Panel;
    public UILabel m_Label_GlorySum;
    public UISprite m_Sprite_bg;
    public UILabel m_Label_bg1;
    public UISprite m_Sprite_bg2;
    public UISprite m_Sprite_bg4;
    public UISprite m_Sprite_bgblack;

    public override void InitView() {
        if (this.gameObject == null)
            return;
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_RewardBox = this.gameObject.transform.FindChild("m_uipos/m_RewardBox").gameObject;
        m_Panel = this.gameObject.transform.FindChild("m_uipos/m_RewardBox/m_Panel").gameObject;
        m_Label_GlorySum = this.gameObject.transform.FindChild("m_uipos/m_Label_GlorySum").GetComponent<UILabel>();
        // The background branch is addressed from the root, not from m_uipos. If it were moved
        // under m_uipos in the prefab, these five lookups would throw.
        m_Sprite_bg = this.gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
        m_Label_bg1 = this.gameObject.transform.FindChild("m_Sprite_bg/m_Label_bg1").GetComponent<UILabel>();
        m_Sprite_bg2 = this.gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg2").GetComponent<UISprite>();
        m_Sprite_bg4 = this.gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg4").GetComponent<UISprite>();
        m_Sprite_bgblack = this.gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bgblack").GetComponent<UISprite>();
    }
}
