/*
 * Looks up eight widgets of an activity info strip under m_uipos when InitView runs. They are
 * m_Sprite_BusActTimeLeftBG with its m_Label_Limit child, a time-left label, an info button with
 * its background and label, and a point sprite.
 */
using UnityEngine;
using Game;

public class UI_BusActInfoUI : UIScriptInfo {

    public GameObject m_uipos;
    public UISprite m_Sprite_BusActTimeLeftBG;
    public UILabel m_Label_Limit;
    public UILabel m_Label_BusActTimeLeft;
    public GameObject m_Button_BusActInfo;
    public UISprite m_Background_BusActInfo;
    public UILabel m_Label_BusActInfo;
    public UISprite m_Sprite_Point;

    public override void InitView() {
        if (this.gameObject == null)
            return;
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_Sprite_BusActTimeLeftBG = this.gameObject.transform.FindChild("m_uipos/m_Sprite_BusActTimeLeftBG").GetComponent<UISprite>();
        m_Label_Limit = this.gameObject.transform.FindChild("m_uipos/m_Sprite_BusActTimeLeftBG/m_Label_Limit").GetComponent<UILabel>();
        // This label is a sibling of the time-left background, not its child, so moving the
        // background leaves it in place.
        m_Label_BusActTimeLeft = this.gameObject.transform.FindChild("m_uipos/m_Label_BusActTimeLeft").GetComponent<UILabel>();
        m_Button_BusActInfo = this.gameObject.transform.FindChild("m_uipos/m_Button_BusActInfo").gameObject;
        // The button's background and label are its children and are fetched as components, while
        // the button itself is kept as a GameObject.
        m_Background_BusActInfo = this.gameObject.transform.FindChild("m_uipos/m_Button_BusActInfo/m_Background_BusActInfo").GetComponent<UISprite>();
        m_Label_BusActInfo = this.gameObject.transform.FindChild("m_uipos/m_Button_BusActInfo/m_Label_BusActInfo").GetComponent<UILabel>();
        m_Sprite_Point = this.gameObject.transform.FindChild("m_uipos/m_Sprite_Point").GetComponent<UISprite>();
    }
}
