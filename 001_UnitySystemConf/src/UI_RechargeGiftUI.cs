/*
 * Looks up a close object, an item name label, a button anchor and a value-add group with its
 * label under m_uipos and keeps them in fields, leaving all of them null when there is no live
 * object.
 */
using UnityEngine;

public class UI_RechargeGiftUI : UIScriptInfo
{
    public GameObject m_uipos = null;
    public GameObject m_RechargeBgm = null;
    public GameObject m_Button_Close = null;
    public UILabel m_Label_ItemName = null;
    public GameObject m_Buttonpos = null;
    public GameObject m_GameObject_ValueAddGroup = null;
    public UILabel m_Label_ValueAdd = null;

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_RechargeBgm = gameObject.transform.FindChild("m_uipos/m_RechargeBgm").gameObject;
        m_Button_Close = gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
        m_Label_ItemName = gameObject.transform.FindChild("m_uipos/m_Label_ItemName").GetComponent<UILabel>();
        // GameObject_ItemPos is only a path step; its m_Buttonpos child is stored, not the
        // container.
        m_Buttonpos = gameObject.transform.FindChild("m_uipos/GameObject_ItemPos/m_Buttonpos").gameObject;
        m_GameObject_ValueAddGroup = gameObject.transform.FindChild("m_uipos/m_GameObject_ValueAddGroup").gameObject;
        m_Label_ValueAdd = gameObject.transform.FindChild("m_uipos/m_GameObject_ValueAddGroup/m_Label_ValueAdd").GetComponent<UILabel>();
    }
}
