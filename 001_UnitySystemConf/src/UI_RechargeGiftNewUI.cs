/*
 * Resolves the parts of a list panel under m_uipos into fields: a top title group with its label,
 * sprite and close object, a background group with one sprite, and an item list group holding the
 * list node and a drag background sprite. InitView sets all of them in one pass and does nothing
 * if the attached object is null or destroyed.
 */
using UnityEngine;

public class UI_RechargeGiftNewUI : UIScriptInfo
{
    public GameObject m_uipos = null;
    public GameObject m_TopTitle = null;
    public UILabel m_Label_TopTitle = null;
    public UISprite m_Sprite_TopBG = null;
    public GameObject m_CloseButton = null;
    public GameObject m_GameObject_Bg = null;
    public UISprite m_Sprite_Bg6 = null;
    public GameObject m_GameObject_ItemList = null;
    public GameObject m_ItemList = null;
    public UISprite m_Sprite_DragBg = null;

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
        m_Label_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_TopTitle").GetComponent<UILabel>();
        m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
        m_CloseButton = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_CloseButton").gameObject;
        m_GameObject_Bg = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg").gameObject;
        m_Sprite_Bg6 = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Bg6").GetComponent<UISprite>();
        m_GameObject_ItemList = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemList").gameObject;
        // m_ItemList and m_Sprite_DragBg are siblings under m_GameObject_ItemList; the sprite is
        // not a child of the list node.
        m_ItemList = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemList/m_ItemList").gameObject;
        m_Sprite_DragBg = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemList/m_Sprite_DragBg").GetComponent<UISprite>();
    }
}
