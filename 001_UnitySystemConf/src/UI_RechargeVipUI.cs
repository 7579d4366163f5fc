/*
 * Gathers references to a larger panel with three main branches under the attached object:
 * m_TopTitle with its background and close object; m_uipos with a progress slider, level labels, a
 * scrolling drag box and a tab group; and m_vipuipos with page buttons, labels, an item icon and
 * purchase-state nodes. A fourth root, uikuangjiapos, is only walked through to reach two frame
 * sprites. InitView sets every field in a single pass from root-relative paths, so the branches do
 * not depend on each other, and the fields stay null until it runs on a live object.
 */
using UnityEngine;

public class UI_RechargeVipUI : UIScriptInfo
{
    public GameObject m_TopTitle = null;
    public UISprite m_Sprite_TopBG = null;
    public GameObject m_Close_Recharge = null;
    public GameObject m_uipos = null;
    /// <summary>
    /// The only field typed as a slider; it is fetched from the m_vipschedulebar node, whose label
    /// child is stored separately in m_Label_vipschedulebar.
    /// </summary>
    public UISlider m_vipschedulebar = null;
    public UILabel m_Label_vipschedulebar = null;
    public GameObject m_Button_seevip = null;
    public UISprite m_Sprite_seevipMark = null;
    public GameObject m_Button_AtOncePay = null;
    public GameObject m_vipschedule = null;
    public UILabel m_Label_conditions1 = null;
    public UISprite m_VipLevel_BG = null;
    public GameObject m_VipEffPos = null;
    public UILabel m_Label_VipLevel1 = null;
    public UISprite m_VipLevel_BG1 = null;
    public UISprite m_Sprite_diamondbg2 = null;
    public UILabel m_Label_conditionsmax = null;
    public GameObject m_DragBox_Recharge = null;
    public GameObject m_Panel_Recharge = null;
    public UISprite m_Sprite_VIPLV = null;
    public UILabel m_noviplabel = null;
    public GameObject m_GameObject_RechargeTabGroup = null;
    /// <summary>
    /// Only this one named child of the tab group is looked up; any other children of the group get
    /// no field.
    /// </summary>
    public GameObject m_Button_RechargeTabButtonxx = null;
    public UILabel m_Label_RechargeTabName = null;
    public GameObject m_vipuipos = null;
    public UILabel m_Label_rebateold = null;
    public UILabel m_Label_rebatenew = null;
    public UISprite m_Sprite_ItemIcon = null;
    public GameObject m_Button_downpage = null;
    public UILabel m_Label_downpage = null;
    public UISprite m_Sprite_downpageMark = null;
    public GameObject m_Button_uppage = null;
    public UILabel m_Label_uppage = null;
    public UISprite m_Sprite_uppageMark = null;
    public UILabel m_Label_VipLevel = null;
    public UILabel m_Label_ItemName = null;
    public GameObject m_Button_sellvip = null;
    public UISprite m_Sprite_sellvipMark = null;
    public UILabel m_Label_VipText = null;
    public UISprite m_VipFlash2 = null;
    public UISprite m_Sprite_diamond1 = null;
    public GameObject m_complete_buy = null;
    public UISprite m_Sprite_bgm8left = null;
    public UISprite m_Sprite_bgm8right = null;

    public override void InitView()
    {
        // Unity's null check also catches a destroyed object, and the early return then leaves all
        // fields null.
        if (gameObject == null)
        {
            return;
        }
        // m_TopTitle is a sibling of m_uipos here, not under it, unlike the title group in the
        // gift list layout above.
        m_TopTitle = gameObject.transform.FindChild("m_TopTitle").gameObject;
        m_Sprite_TopBG = gameObject.transform.FindChild("m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
        m_Close_Recharge = gameObject.transform.FindChild("m_TopTitle/m_Close_Recharge").gameObject;
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        // GetComponent must find a slider on m_vipschedulebar; if the node has none, the field is
        // set to null without an error, unlike a missing path, which throws.
        m_vipschedulebar = gameObject.transform.FindChild("m_uipos/m_vipschedulebar").GetComponent<UISlider>();
        m_Label_vipschedulebar = gameObject.transform.FindChild("m_uipos/m_vipschedulebar/m_Label_vipschedulebar").GetComponent<UILabel>();
        m_Button_seevip = gameObject.transform.FindChild("m_uipos/m_Button_seevip").gameObject;
        m_Sprite_seevipMark = gameObject.transform.FindChild("m_uipos/m_Button_seevip/m_Sprite_seevipMark").GetComponent<UISprite>();
        m_Button_AtOncePay = gameObject.transform.FindChild("m_uipos/m_Button_AtOncePay").gameObject;
        m_vipschedule = gameObject.transform.FindChild("m_uipos/m_vipschedule").gameObject;
        m_Label_conditions1 = gameObject.transform.FindChild("m_uipos/m_vipschedule/m_Label_conditions1").GetComponent<UILabel>();
        m_VipLevel_BG = gameObject.transform.FindChild("m_uipos/m_vipschedule/m_VipLevel_BG").GetComponent<UISprite>();
        // m_VipEffPos is a child of the m_VipLevel_BG sprite node, so it follows that sprite's
        // transform.
        m_VipEffPos = gameObject.transform.FindChild("m_uipos/m_vipschedule/m_VipLevel_BG/m_VipEffPos").gameObject;
        m_Label_VipLevel1 = gameObject.transform.FindChild("m_uipos/m_vipschedule/m_Label_VipLevel1").GetComponent<UILabel>();
        m_VipLevel_BG1 = gameObject.transform.FindChild("m_uipos/m_vipschedule/m_VipLevel_BG1").GetComponent<UISprite>();
        m_Sprite_diamondbg2 = gameObject.transform.FindChild("m_uipos/m_vipschedule/m_Sprite_diamondbg2").GetComponent<UISprite>();
        m_Label_conditionsmax = gameObject.transform.FindChild("m_uipos/m_vipschedule/m_Label_conditionsmax").GetComponent<UILabel>();
        m_DragBox_Recharge = gameObject.transform.FindChild("m_uipos/m_DragBox_Recharge").gameObject;
        // m_Panel_Recharge lives inside m_DragBox_Recharge, so its position is relative to the
        // drag box.
        m_Panel_Recharge = gameObject.transform.FindChild("m_uipos/m_DragBox_Recharge/m_Panel_Recharge").gameObject;
        m_Sprite_VIPLV = gameObject.transform.FindChild("m_uipos/m_Sprite_VIPLV").GetComponent<UISprite>();
        m_noviplabel = gameObject.transform.FindChild("m_uipos/m_noviplabel").GetComponent<UILabel>();
        // GameObject_RechargeTabPos is a container with no field; the tab group, its button and
        // the button's name label are reached through it at three nested depths.
        m_GameObject_RechargeTabGroup = gameObject.transform.FindChild("m_uipos/GameObject_RechargeTabPos/m_GameObject_RechargeTabGroup").gameObject;
        m_Button_RechargeTabButtonxx = gameObject.transform.FindChild("m_uipos/GameObject_RechargeTabPos/m_GameObject_RechargeTabGroup/m_Button_RechargeTabButtonxx").gameObject;
        m_Label_RechargeTabName = gameObject.transform.FindChild("m_uipos/GameObject_RechargeTabPos/m_GameObject_RechargeTabGroup/m_Button_RechargeTabButtonxx/m_Label_RechargeTabName").GetComponent<UILabel>();
        // From here the paths switch to the separate m_vipuipos root, which holds rebate labels,
        // an item icon, page buttons that each have a label and mark sprite, and a sell button.
        m_vipuipos = gameObject.transform.FindChild("m_vipuipos").gameObject;
        m_Label_rebateold = gameObject.transform.FindChild("m_vipuipos/m_Label_rebateold").GetComponent<UILabel>();
        m_Label_rebatenew = gameObject.transform.FindChild("m_vipuipos/m_Label_rebatenew").GetComponent<UILabel>();
        m_Sprite_ItemIcon = gameObject.transform.FindChild("m_vipuipos/m_Sprite_ItemIcon").GetComponent<UISprite>();
        m_Button_downpage = gameObject.transform.FindChild("m_vipuipos/m_Button_downpage").gameObject;
        m_Label_downpage = gameObject.transform.FindChild("m_vipuipos/m_Button_downpage/m_Label_downpage").GetComponent<UILabel>();
        m_Sprite_downpageMark = gameObject.transform.FindChild("m_vipuipos/m_Button_downpage/m_Sprite_downpageMark").GetComponent<UISprite>();
        m_Button_uppage = gameObject.transform.FindChild("m_vipuipos/m_Button_uppage").gameObject;
        m_Label_uppage = gameObject.transform.FindChild("m_vipuipos/m_Button_uppage/m_Label_uppage").GetComponent<UILabel>();
        m_Sprite_uppageMark = gameObject.transform.FindChild("m_vipuipos/m_Button_uppage/m_Sprite_uppageMark").GetComponent<UISprite>();
        m_Label_VipLevel = gameObject.transform.FindChild("m_vipuipos/m_Label_VipLevel").GetComponent<UILabel>();
        m_Label_ItemName = gameObject.transform.FindChild("m_vipuipos/m_Label_ItemName").GetComponent<UILabel>();
        m_Button_sellvip = gameObject.transform.FindChild("m_vipuipos/m_Button_sellvip").gameObject;
        m_Sprite_sellvipMark = gameObject.transform.FindChild("m_vipuipos/m_Button_sellvip/m_Sprite_sellvipMark").GetComponent<UISprite>();
        // DragBox_VipText and Panel_VipText get no field; only the label at the end of the path is
        // stored, as is the case for Sprite_Tbg2 and VipLevel2_BG in the next lookup.
        m_Label_VipText = gameObject.transform.FindChild("m_vipuipos/DragBox_VipText/Panel_VipText/m_Label_VipText").GetComponent<UILabel>();
        m_VipFlash2 = gameObject.transform.FindChild("m_vipuipos/Sprite_Tbg2/VipLevel2_BG/m_VipFlash2").GetComponent<UISprite>();
        m_Sprite_diamond1 = gameObject.transform.FindChild("m_vipuipos/m_Sprite_diamond1").GetComponent<UISprite>();
        m_complete_buy = gameObject.transform.FindChild("m_vipuipos/m_complete_buy").gameObject;
        // uikuangjiapos is another root with no field of its own; m_Sprite_bgm8right is nested
        // inside m_Sprite_bgm8left, so it moves with the left sprite.
        m_Sprite_bgm8left = gameObject.transform.FindChild("uikuangjiapos/m_Sprite_bgm8left").GetComponent<UISprite>();
        m_Sprite_bgm8right = gameObject.transform.FindChild("uikuangjiapos/m_Sprite_bgm8left/m_Sprite_bgm8right").GetComponent<UISprite>();
    }
}
