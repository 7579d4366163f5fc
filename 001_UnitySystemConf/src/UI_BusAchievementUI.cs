/*
 * Looks up eight widgets of an achievement panel by fixed paths under m_uipos when InitView runs.
 * Three background pieces sit beneath m_Sprite_bg, and a panel sits inside the reward box.
 */
using UnityEngine;
using Game;

public class UI_BusAchievementUI : UIScriptInfo {

    public GameObject m_uipos;
    public UISprite m_Sprite_bg;
    public UILabel m_Label_bg1;
    public UISprite m_Sprite_bg2;
    public UISprite m_Sprite_bg4;
    public GameObject m_RewardBox;
    public GameObject m_Panel;
    public UILabel m_Label_ShopDec;

    public override void InitView() {
        // Skips all lookups for an absent or destroyed GameObject.
        if (this.gameObject == null)
            return;
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_Sprite_bg = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
        m_Label_bg1 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Label_bg1").GetComponent<UILabel>();
        m_Sprite_bg2 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bg2").GetComponent<UISprite>();
        m_Sprite_bg4 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bg4").GetComponent<UISprite>();
        m_RewardBox = this.gameObject.transform.FindChild("m_uipos/m_RewardBox").gameObject;
        // m_Panel is fetched as a GameObject from inside the reward box. If this path is missing,
        // the line throws before m_Label_ShopDec is assigned.
        m_Panel = this.gameObject.transform.FindChild("m_uipos/m_RewardBox/m_Panel").gameObject;
        m_Label_ShopDec = this.gameObject.transform.FindChild("m_uipos/m_Label_ShopDec").GetComponent<UILabel>();
    }
}
