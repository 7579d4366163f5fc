/*
 * Maps one recharge entry layout into fields: six icon sprites, name, amount and price labels, a
 * choose button, and the present, month card, recharge gift and sold out groups, each with the
 * labels or sprites beneath it. InitView fills every field in one pass by resolving a
 * slash-separated path from the attached object's transform, so the hierarchy must contain every
 * path listed. Groups are stored as GameObject nodes and the labels and sprites inside them as
 * components, which gives access to both the container and its contents without further lookups.
 */
using UnityEngine;

public class UI_RechargeInfoUI : UIScriptInfo
{
    public GameObject m_uipos = null;
    /// <summary>
    /// There is no indexed access here: each of the six icons is its own field, found at
    /// m_uipos/m_Sprite_IconN for N from 0 to 5.
    /// </summary>
    public UISprite m_Sprite_Icon0 = null;
    public UISprite m_Sprite_Icon1 = null;
    public UISprite m_Sprite_Icon2 = null;
    public UISprite m_Sprite_Icon3 = null;
    public UISprite m_Sprite_Icon4 = null;
    public UISprite m_Sprite_Icon5 = null;
    public UILabel m_Label_name = null;
    public GameObject m_Button_choose = null;
    public UILabel m_Label_moneynums = null;
    public UILabel m_Label_CardMoney = null;
    public UILabel m_Label_VIPEXP = null;
    public GameObject m_GameObject_Present = null;
    public UISprite m_Sprite_Frist = null;
    public UISprite m_Sprite_diamond2 = null;
    public GameObject m_GameObject_PresentInfo = null;
    public UISprite m_Sprite_diamond1 = null;
    public UILabel m_Label_FristCardreward = null;
    public UILabel m_Label_Cardreward = null;
    public GameObject m_GameObject_MonthCard = null;
    public UILabel m_Label_monthreward1 = null;
    public UILabel m_Label_monthreward2 = null;
    public UILabel m_Label_monthreward3 = null;
    public UILabel m_Label_monthdays = null;
    public GameObject m_GameObject_RechargeGift = null;
    public UILabel m_Label_RechargeGift = null;
    public UISprite m_Sprite_RechargeGift = null;
    public UILabel m_Label_RechargeGiftReward = null;
    public UILabel m_Label_TimeLimit = null;
    public GameObject m_GameObject_SoldOut = null;

    public override void InitView()
    {
        if (gameObject == null)
        {
            // Returning before any lookup means a null or destroyed object leaves every field null
            // rather than partly filled.
            return;
        }
        // If a path is absent, FindChild returns null and the chained .gameObject or GetComponent
        // call throws, so fields after the failing line stay null while earlier ones are already
        // set.
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Sprite_Icon0 = gameObject.transform.FindChild("m_uipos/m_Sprite_Icon0").GetComponent<UISprite>();
        m_Sprite_Icon1 = gameObject.transform.FindChild("m_uipos/m_Sprite_Icon1").GetComponent<UISprite>();
        m_Sprite_Icon2 = gameObject.transform.FindChild("m_uipos/m_Sprite_Icon2").GetComponent<UISprite>();
        m_Sprite_Icon3 = gameObject.transform.FindChild("m_uipos/m_Sprite_Icon3").GetComponent<UISprite>();
        m_Sprite_Icon4 = gameObject.transform.FindChild("m_uipos/m_Sprite_Icon4").GetComponent<UISprite>();
        m_Sprite_Icon5 = gameObject.transform.FindChild("m_uipos/m_Sprite_Icon5").GetComponent<UISprite>();
        m_Label_name = gameObject.transform.FindChild("m_uipos/m_Label_name").GetComponent<UILabel>();
        m_Button_choose = gameObject.transform.FindChild("m_uipos/m_Button_choose").gameObject;
        m_Label_moneynums = gameObject.transform.FindChild("m_uipos/m_Label_moneynums").GetComponent<UILabel>();
        // GameObject_Bg is a container that gets no field; both labels are reached through it, so
        // renaming it in the prefab breaks both lookups.
        m_Label_CardMoney = gameObject.transform.FindChild("m_uipos/GameObject_Bg/m_Label_CardMoney").GetComponent<UILabel>();
        m_Label_VIPEXP = gameObject.transform.FindChild("m_uipos/GameObject_Bg/m_Label_VIPEXP").GetComponent<UILabel>();
        m_GameObject_Present = gameObject.transform.FindChild("m_uipos/m_GameObject_Present").gameObject;
        m_Sprite_Frist = gameObject.transform.FindChild("m_uipos/m_GameObject_Present/m_Sprite_Frist").GetComponent<UISprite>();
        m_Sprite_diamond2 = gameObject.transform.FindChild("m_uipos/m_GameObject_Present/m_Sprite_diamond2").GetComponent<UISprite>();
        // m_GameObject_PresentInfo is nested inside m_GameObject_Present, and its sprite and two
        // labels sit one level deeper still, so all of them share the outer group's active state.
        m_GameObject_PresentInfo = gameObject.transform.FindChild("m_uipos/m_GameObject_Present/m_GameObject_PresentInfo").gameObject;
        m_Sprite_diamond1 = gameObject.transform.FindChild("m_uipos/m_GameObject_Present/m_GameObject_PresentInfo/m_Sprite_diamond1").GetComponent<UISprite>();
        m_Label_FristCardreward = gameObject.transform.FindChild("m_uipos/m_GameObject_Present/m_GameObject_PresentInfo/m_Label_FristCardreward").GetComponent<UILabel>();
        m_Label_Cardreward = gameObject.transform.FindChild("m_uipos/m_GameObject_Present/m_GameObject_PresentInfo/m_Label_Cardreward").GetComponent<UILabel>();
        // The month card group holds three reward labels and a days label, all of them direct
        // children.
        m_GameObject_MonthCard = gameObject.transform.FindChild("m_uipos/m_GameObject_MonthCard").gameObject;
        m_Label_monthreward1 = gameObject.transform.FindChild("m_uipos/m_GameObject_MonthCard/m_Label_monthreward1").GetComponent<UILabel>();
        m_Label_monthreward2 = gameObject.transform.FindChild("m_uipos/m_GameObject_MonthCard/m_Label_monthreward2").GetComponent<UILabel>();
        m_Label_monthreward3 = gameObject.transform.FindChild("m_uipos/m_GameObject_MonthCard/m_Label_monthreward3").GetComponent<UILabel>();
        m_Label_monthdays = gameObject.transform.FindChild("m_uipos/m_GameObject_MonthCard/m_Label_monthdays").GetComponent<UILabel>();
        // The recharge gift group pairs a label and sprite with a reward label and
        // m_Label_TimeLimit, all found one level below the group.
        m_GameObject_RechargeGift = gameObject.transform.FindChild("m_uipos/m_GameObject_RechargeGift").gameObject;
        m_Label_RechargeGift = gameObject.transform.FindChild("m_uipos/m_GameObject_RechargeGift/m_Label_RechargeGift").GetComponent<UILabel>();
        m_Sprite_RechargeGift = gameObject.transform.FindChild("m_uipos/m_GameObject_RechargeGift/m_Sprite_RechargeGift").GetComponent<UISprite>();
        m_Label_RechargeGiftReward = gameObject.transform.FindChild("m_uipos/m_GameObject_RechargeGift/m_Label_RechargeGiftReward").GetComponent<UILabel>();
        m_Label_TimeLimit = gameObject.transform.FindChild("m_uipos/m_GameObject_RechargeGift/m_Label_TimeLimit").GetComponent<UILabel>();
        // m_GameObject_SoldOut is kept as a bare node; no component is fetched from it.
        m_GameObject_SoldOut = gameObject.transform.FindChild("m_uipos/m_GameObject_SoldOut").gameObject;
    }
}
