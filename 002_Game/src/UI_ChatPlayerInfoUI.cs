/*
 * Binds the chat player-info panel's widgets to public fields. InitView resolves each child by
 * path relative to this object's transform and stores the GameObject for buttons and the UISprite
 * or UILabel component for images and text. Callers depend on these fields, so it must run first.
 */
using UnityEngine;

public class UI_ChatPlayerInfoUI : UIScriptInfo {
    public UnityEngine.GameObject m_Button_close;
    public UISprite m_Playerinfo_HeadIcon;
    public UISprite m_Playerinfo_HeadWide;
    public UISprite m_Playerinfo_Vippos;
    public UISprite m_VipFlash2;
    public UISprite m_Sprite_diamondbg2;
    public UILabel m_Label_theplayername;
    public UILabel m_Label_theplayerlevel;
    public UILabel m_Label_theplayerjuntuan;
    public UnityEngine.GameObject m_Button_FriendAdd;
    public UnityEngine.GameObject m_Button_siliao;
    public UnityEngine.GameObject m_Button_lahei;
    public override void InitView() {
        // Leaves every field at its existing value when the component has no GameObject.
        if (this.gameObject == null) {
            return;
        }
        // The close button and the three action buttons are direct children, while the portrait
        // and text widgets sit under a Playerinfo node.
        m_Button_close = this.gameObject.transform.FindChild("m_Button_close").gameObject;
        m_Playerinfo_HeadIcon = this.gameObject.transform.FindChild("Playerinfo/m_Playerinfo_HeadIcon").gameObject.GetComponent<UISprite>();
        // Nested paths repeat each parent's name, so renaming m_Playerinfo_HeadIcon or
        // m_Playerinfo_Vippos means editing every path below it.
        m_Playerinfo_HeadWide = this.gameObject.transform.FindChild("Playerinfo/m_Playerinfo_HeadIcon/m_Playerinfo_HeadWide").gameObject.GetComponent<UISprite>();
        m_Playerinfo_Vippos = this.gameObject.transform.FindChild("Playerinfo/m_Playerinfo_HeadIcon/m_Playerinfo_Vippos").gameObject.GetComponent<UISprite>();
        m_VipFlash2 = this.gameObject.transform.FindChild("Playerinfo/m_Playerinfo_HeadIcon/m_Playerinfo_Vippos/m_VipFlash2").gameObject.GetComponent<UISprite>();
        m_Sprite_diamondbg2 = this.gameObject.transform.FindChild("Playerinfo/m_Playerinfo_HeadIcon/m_Playerinfo_Vippos/m_Sprite_diamondbg2").gameObject.GetComponent<UISprite>();
        m_Label_theplayername = this.gameObject.transform.FindChild("Playerinfo/m_Label_theplayername").gameObject.GetComponent<UILabel>();
        m_Label_theplayerlevel = this.gameObject.transform.FindChild("Playerinfo/m_Label_theplayerlevel").gameObject.GetComponent<UILabel>();
        m_Label_theplayerjuntuan = this.gameObject.transform.FindChild("Playerinfo/m_Label_theplayerjuntuan").gameObject.GetComponent<UILabel>();
        // A missing child throws at this line, because .gameObject is read from a null result.
        m_Button_FriendAdd = this.gameObject.transform.FindChild("m_Button_FriendAdd").gameObject;
        m_Button_siliao = this.gameObject.transform.FindChild("m_Button_siliao").gameObject;
        m_Button_lahei = this.gameObject.transform.FindChild("m_Button_lahei").gameObject;
    }
}
