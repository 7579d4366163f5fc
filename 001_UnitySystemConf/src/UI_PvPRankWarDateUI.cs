/*
 * Binds a titled window's nodes to fields. When the root object exists, InitView looks up a title
 * label, a panel, a close button and three background sprites by full paths from the root.
 */
using UnityEngine;

public class UI_PvPRankWarDateUI : UIScriptInfo
{
    public GameObject m_uipos;
    public UILabel m_Label_Title;
    public GameObject m_Panel;
    public GameObject m_Button_Close;
    public UISprite m_Sprite_bgc1;
    public UISprite m_Sprite_bgc2;
    public UISprite m_Sprite_bgc5;

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Label_Title = gameObject.transform.FindChild("m_uipos/m_Label_Title").GetComponent<UILabel>();
        // m_Panel sits under DragBox, a node with no field of its own, so the path must include
        // it.
        m_Panel = gameObject.transform.FindChild("m_uipos/DragBox/m_Panel").gameObject;
        m_Button_Close = gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
        m_Sprite_bgc1 = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bgc1").GetComponent<UISprite>();
        m_Sprite_bgc2 = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bgc2").GetComponent<UISprite>();
        m_Sprite_bgc5 = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bgc5").GetComponent<UISprite>();
    }
}
