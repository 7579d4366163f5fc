/*
 * Caches references to an entry screen's objects. These are a top title bar with a close button, a
 * bottom-centre area holding two backgrounds and a choice box, and two backgrounds directly under
 * m_uipos. Lookups follow fixed child paths, so the object tree must match them, and a missing
 * node makes the chained call throw.
 */
using UnityEngine;

public class UI_WarEnterUI : UIScriptInfo
{
    public GameObject m_uipos;
    public GameObject m_TopTitle;
    public UISprite m_Sprite_TopBG;
    public GameObject m_Button_close;
    public GameObject m_Anchor_BottomCenter;
    public GameObject m_GameObject_bg1;
    public UISprite m_Sprite_bgc1;
    public UISprite m_Sprite_bgc2;
    public GameObject m_ChoiceBox;
    public GameObject m_Panel;
    public GameObject m_FirstChoicePos;
    public GameObject m_SecondChoicePos;
    public UISprite m_Sprite_bg;
    public UISprite m_Sprite_bgblack;

    public override void InitView()
    {
        // With no root object nothing is looked up, and the fields keep their previous values.
        if ((null == gameObject))
        {
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
        m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
        m_Button_close = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_close").gameObject;
        m_Anchor_BottomCenter = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter").gameObject;
        m_GameObject_bg1 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_bg1").gameObject;
        m_Sprite_bgc1 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_bg1/m_Sprite_bgc1").GetComponent<UISprite>();
        m_Sprite_bgc2 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_bg1/m_Sprite_bgc2").GetComponent<UISprite>();
        // m_FirstChoicePos and m_SecondChoicePos sit inside m_Panel within m_ChoiceBox, three
        // levels under the bottom-centre anchor, so moving any of those nodes changes both paths.
        m_ChoiceBox = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_ChoiceBox").gameObject;
        m_Panel = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_ChoiceBox/m_Panel").gameObject;
        m_FirstChoicePos = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_ChoiceBox/m_Panel/m_FirstChoicePos").gameObject;
        m_SecondChoicePos = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_ChoiceBox/m_Panel/m_SecondChoicePos").gameObject;
        m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
        m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/m_Sprite_bgblack").GetComponent<UISprite>();
    }
}
