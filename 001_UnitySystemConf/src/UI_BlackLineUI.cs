using UnityEngine;
using Game;

/// <summary>
/// Binds the top, bottom and full background bars of a plain black-line overlay.
/// </summary>
public class UI_BlackLineUI : UIScriptInfo {

    public UISprite m_Sprite_topbg;
    public UISprite m_Sprite_downbg;
    public UISprite m_Sprite_bg;

    public override void InitView() {
        if (this.gameObject == null)
            return;
        // All three sprites are direct children of the root, so each path is a single name.
        m_Sprite_topbg = this.gameObject.transform.FindChild("m_Sprite_topbg").GetComponent<UISprite>();
        m_Sprite_downbg = this.gameObject.transform.FindChild("m_Sprite_downbg").GetComponent<UISprite>();
        m_Sprite_bg = this.gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
    }
}
