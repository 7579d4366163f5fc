/*
 * Caches references to a panel built under m_uipos: a close object, a background group under uibg
 * holding sprites, labels and two effect anchors, a value-add group, and several buttons. InitView
 * resolves every path from the attached object's root rather than from fields already found, so
 * the assignments do not depend on one another and any one can be moved. Until InitView runs, or
 * if the object is gone, all fields are null.
 */
using UnityEngine;

public class UI_RechargeFristUI : UIScriptInfo
{
    /// <summary>
    /// Fields typed GameObject hold only the node; fields typed as a sprite or label hold the
    /// component fetched from that node, which is null if the node lacks it.
    /// </summary>
    public GameObject m_uipos = null;
    public GameObject m_Close_Recharge = null;
    public UISprite m_Sprite_bgblack = null;
    public UISprite m_Sprite_title = null;
    public GameObject m_TitleEffPos = null;
    public UISprite m_Sprite_bgframemini = null;
    public UILabel m_Label_FristRecharge3 = null;
    public GameObject m_VipEffPos = null;
    public UILabel m_Label_FristRecharge4 = null;
    public UILabel m_Label_FirstRecharge10 = null;
    public UILabel m_Label_FirstRecharge11 = null;
    public UISprite m_Sprite_Diamond = null;
    public UILabel m_Label_FirstRecharge13 = null;
    public GameObject m_GameObject_ValueAddGroup = null;
    public UILabel m_Label_ValueAdd = null;
    public GameObject m_Iconpos = null;
    public GameObject m_Button_ShowVIP = null;
    public GameObject m_GameObject_NoticeToday = null;
    public UISprite m_Sprite_NoticeToday = null;
    public GameObject m_Button_BuyConfirm = null;
    public UISprite m_Background_BuyConfirm = null;
    public GameObject m_Button_GetConfirm = null;

    public override void InitView()
    {
        // This early exit leaves every field null, so readers must check a field before using it.
        if (gameObject == null)
        {
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Close_Recharge = gameObject.transform.FindChild("m_uipos/m_Close_Recharge").gameObject;
        // The uibg node itself is not stored; only its children are, each addressed through it.
        m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/uibg/m_Sprite_bgblack").GetComponent<UISprite>();
        m_Sprite_title = gameObject.transform.FindChild("m_uipos/uibg/m_Sprite_title").GetComponent<UISprite>();
        // m_TitleEffPos sits under the title sprite and m_VipEffPos under m_Label_FristRecharge3,
        // so moving or deleting those parents in the prefab breaks these lookups too.
        m_TitleEffPos = gameObject.transform.FindChild("m_uipos/uibg/m_Sprite_title/m_TitleEffPos").gameObject;
        m_Sprite_bgframemini = gameObject.transform.FindChild("m_uipos/uibg/m_Sprite_bgframemini").GetComponent<UISprite>();
        m_Label_FristRecharge3 = gameObject.transform.FindChild("m_uipos/uibg/m_Label_FristRecharge3").GetComponent<UILabel>();
        m_VipEffPos = gameObject.transform.FindChild("m_uipos/uibg/m_Label_FristRecharge3/m_VipEffPos").gameObject;
        m_Label_FristRecharge4 = gameObject.transform.FindChild("m_uipos/uibg/m_Label_FristRecharge4").GetComponent<UILabel>();
        m_Label_FirstRecharge10 = gameObject.transform.FindChild("m_uipos/uibg/m_Label_FirstRecharge10").GetComponent<UILabel>();
        m_Label_FirstRecharge11 = gameObject.transform.FindChild("m_uipos/uibg/m_Label_FirstRecharge11").GetComponent<UILabel>();
        m_Sprite_Diamond = gameObject.transform.FindChild("m_uipos/uibg/m_Sprite_Diamond").GetComponent<UISprite>();
        m_Label_FirstRecharge13 = gameObject.transform.FindChild("m_uipos/uibg/m_Label_FirstRecharge13").GetComponent<UILabel>();
        // GameObject_ValueAddGroup, without the m_ prefix, is only a parent container; the stored
        // node is its child named with m_, and m_Label_ValueAdd is found beneath that child.
        m_GameObject_ValueAddGroup = gameObject.transform.FindChild("m_uipos/uibg/GameObject_ValueAddGroup/m_GameObject_ValueAddGroup").gameObject;
        m_Label_ValueAdd = gameObject.transform.FindChild("m_uipos/uibg/GameObject_ValueAddGroup/m_GameObject_ValueAddGroup/m_Label_ValueAdd").GetComponent<UILabel>();
        m_Iconpos = gameObject.transform.FindChild("m_uipos/m_Iconpos").gameObject;
        m_Button_ShowVIP = gameObject.transform.FindChild("m_uipos/m_Button_ShowVIP").gameObject;
        m_GameObject_NoticeToday = gameObject.transform.FindChild("m_uipos/m_GameObject_NoticeToday").gameObject;
        m_Sprite_NoticeToday = gameObject.transform.FindChild("m_uipos/m_GameObject_NoticeToday/m_Sprite_NoticeToday").GetComponent<UISprite>();
        m_Button_BuyConfirm = gameObject.transform.FindChild("m_uipos/m_Button_BuyConfirm").gameObject;
        // The background sprite lives inside the buy button node, so it moves and deactivates with
        // that button.
        m_Background_BuyConfirm = gameObject.transform.FindChild("m_uipos/m_Button_BuyConfirm/m_Background_BuyConfirm").GetComponent<UISprite>();
        m_Button_GetConfirm = gameObject.transform.FindChild("m_uipos/m_Button_GetConfirm").gameObject;
    }
}
