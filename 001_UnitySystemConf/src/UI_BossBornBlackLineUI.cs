/*
 * Looks up the top and bottom bar sprites and the m_SkipAnimation_lable label, each a direct child
 * of the root, when InitView runs. A missing child throws on its line.
 */
using UnityEngine;
using Game;

public class UI_BossBornBlackLineUI : UIScriptInfo {

    public UISprite m_Sprite_topbg;
    public UISprite m_Sprite_downbg;
    public UILabel m_SkipAnimation_lable;

    public override void InitView() {
        if (this.gameObject == null)
            return;
        m_Sprite_topbg = this.gameObject.transform.FindChild("m_Sprite_topbg").GetComponent<UISprite>();
        m_Sprite_downbg = this.gameObject.transform.FindChild("m_Sprite_downbg").GetComponent<UISprite>();
        m_SkipAnimation_lable = this.gameObject.transform.FindChild("m_SkipAnimation_lable").GetComponent<UILabel>();
    }
}
