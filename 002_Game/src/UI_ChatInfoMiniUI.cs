/*
 * Binds a chat panel's widgets to public fields. InitView looks up children of this object's
 * transform by slash-separated path and stores either the GameObject itself or its UILabel or
 * UISprite component. Callers read these fields, so InitView has to run before they are used.
 */
using UnityEngine;

public class UI_ChatInfoMiniUI : UIScriptInfo {
    public UnityEngine.GameObject m_uipos;
    public UnityEngine.GameObject m_GameObject_ChatInfoMini;
    public UnityEngine.GameObject m_ChatInfoMinixx;
    public UILabel m_ChatInfoMini;
    public UISprite m_Sprite_ChannelBG;
    public UILabel m_ChatChannel;
    public UnityEngine.GameObject m_Button_Friend;
    public UILabel m_Label_Friend;
    public UISprite m_Sprite_Friend;
    public UnityEngine.GameObject m_Button_ChatAct;
    public override void InitView() {
        // With no GameObject there is nothing to search, so every field keeps whatever value it
        // already had.
        if (this.gameObject == null) {
            return;
        }
        // A missing path throws here, because .gameObject is read from the null FindChild returns;
        // renaming a child breaks every path beneath it.
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_GameObject_ChatInfoMini = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ChatInfoMini").gameObject;
        m_ChatInfoMinixx = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ChatInfoMini/m_ChatInfoMinixx").gameObject;
        // GetComponent gives null if the node lacks that component, so a wrong type fails later on
        // use.
        m_ChatInfoMini = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ChatInfoMini/m_ChatInfoMinixx/m_ChatInfoMini").gameObject.GetComponent<UILabel>();
        m_Sprite_ChannelBG = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ChatInfoMini/m_ChatInfoMinixx/m_Sprite_ChannelBG").gameObject.GetComponent<UISprite>();
        m_ChatChannel = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ChatInfoMini/m_ChatInfoMinixx/m_Sprite_ChannelBG/m_ChatChannel").gameObject.GetComponent<UILabel>();
        m_Button_Friend = this.gameObject.transform.FindChild("m_uipos/m_Button_Friend").gameObject;
        m_Label_Friend = this.gameObject.transform.FindChild("m_uipos/m_Button_Friend/m_Label_Friend").gameObject.GetComponent<UILabel>();
        m_Sprite_Friend = this.gameObject.transform.FindChild("m_uipos/m_Button_Friend/m_Sprite_Friend").gameObject.GetComponent<UISprite>();
        m_Button_ChatAct = this.gameObject.transform.FindChild("m_uipos/m_Button_ChatAct").gameObject;
    }
}
