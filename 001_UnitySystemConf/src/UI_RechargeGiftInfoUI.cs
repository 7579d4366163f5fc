/*
 * Looks up a recharge gift entry's widgets by fixed paths under m_uipos and caches them in public
 * fields. After that, InitCloneObj attaches the nested item-name component to
 * m_GameObject_ItemNamexx, lets it bind its own label and then hides that object. The nested class
 * searches relative to its own game object instead of the entry root. InitView must run before any
 * field is read, and a child that is missing from the prefab makes the lookup that follows throw.
 */
using UnityEngine;
using System;

public class UI_RechargeGiftInfoUI : UIScriptInfo
{
    public GameObject m_uipos;
    public UISprite m_Sprite_Icon;
    public UISprite m_Sprite_IconFram;
    public UILabel m_Label_name;
    public GameObject m_Button_choose;
    public UILabel m_Label_moneynums;
    public UILabel m_Label_OriginalPriceMoneynums;
    public UILabel m_Label_CardMoney;
    public UILabel m_Label_VIPEXP;
    public GameObject m_GameObject_SoldOut;
    public UILabel m_Label_TimeLimit;
    public UILabel m_Label_BuyTimeLimit;
    public UILabel m_Label_BuyTimeLimitValue;
    public GameObject m_GameObject_ItemNamePos;
    public GameObject m_GameObject_ItemNamexx;
    public UILabel m_Label_ItemName;
    public GameObject m_Button_ShowItem;
    public GameObject m_GameObject_ValueAddGroup;
    public UILabel m_Label_ValueAdd;
    public override void InitView()
    {
        // Without a game object there is nothing to search, so the fields stay unset.
        if((null == gameObject))
        {
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Sprite_Icon = gameObject.transform.FindChild("m_uipos/m_Sprite_Icon").GetComponent<UISprite>();
        // The frame sprite is a child of the icon sprite, so moving the icon also moves the frame
        // in the hierarchy.
        m_Sprite_IconFram = gameObject.transform.FindChild("m_uipos/m_Sprite_Icon/m_Sprite_IconFram").GetComponent<UISprite>();
        m_Label_name = gameObject.transform.FindChild("m_uipos/m_Label_name").GetComponent<UILabel>();
        m_Button_choose = gameObject.transform.FindChild("m_uipos/m_Button_choose").gameObject;
        m_Label_moneynums = gameObject.transform.FindChild("m_uipos/m_Label_moneynums").GetComponent<UILabel>();
        m_Label_OriginalPriceMoneynums = gameObject.transform.FindChild("m_uipos/m_Label_OriginalPriceMoneynums").GetComponent<UILabel>();
        // The card money and VIP exp labels sit under GameObject_Bg rather than directly under
        // m_uipos.
        m_Label_CardMoney = gameObject.transform.FindChild("m_uipos/GameObject_Bg/m_Label_CardMoney").GetComponent<UILabel>();
        m_Label_VIPEXP = gameObject.transform.FindChild("m_uipos/GameObject_Bg/m_Label_VIPEXP").GetComponent<UILabel>();
        m_GameObject_SoldOut = gameObject.transform.FindChild("m_uipos/m_GameObject_SoldOut").gameObject;
        m_Label_TimeLimit = gameObject.transform.FindChild("m_uipos/m_Label_TimeLimit").GetComponent<UILabel>();
        m_Label_BuyTimeLimit = gameObject.transform.FindChild("m_uipos/m_Label_BuyTimeLimit").GetComponent<UILabel>();
        m_Label_BuyTimeLimitValue = gameObject.transform.FindChild("m_uipos/m_Label_BuyTimeLimitValue").GetComponent<UILabel>();
        // Both item-name objects live under GameObject_ItemNameGroup. The m_Label_ItemName on the
        // next lines is the label inside m_GameObject_ItemNamexx.
        m_GameObject_ItemNamePos = gameObject.transform.FindChild("m_uipos/GameObject_ItemNameGroup/m_GameObject_ItemNamePos").gameObject;
        m_GameObject_ItemNamexx = gameObject.transform.FindChild("m_uipos/GameObject_ItemNameGroup/m_GameObject_ItemNamexx").gameObject;
        m_Label_ItemName = gameObject.transform.FindChild("m_uipos/GameObject_ItemNameGroup/m_GameObject_ItemNamexx/m_Label_ItemName").GetComponent<UILabel>();
        m_Button_ShowItem = gameObject.transform.FindChild("m_uipos/m_Button_ShowItem").gameObject;
        m_GameObject_ValueAddGroup = gameObject.transform.FindChild("m_uipos/m_GameObject_ValueAddGroup").gameObject;
        m_Label_ValueAdd = gameObject.transform.FindChild("m_uipos/m_GameObject_ValueAddGroup/m_Label_ValueAdd").GetComponent<UILabel>();
        InitArray();
        InitCloneObj();
    }
    private void InitArray()
    {
        InitArray2();
    }
    private void InitArray2()
    {
    }
    private void InitCloneObj()
    {
        // The component has to be added before its InitView is called, because that method
        // searches from the object the component is attached to.
        UI_RechargeGiftInfoUI.UI_RechargeGiftInfoGameObject_ItemName GameObject_ItemNamexx = m_GameObject_ItemNamexx.gameObject.AddComponent<UI_RechargeGiftInfoUI.UI_RechargeGiftInfoGameObject_ItemName>();
        GameObject_ItemNamexx.InitView();
        // The object is hidden only after its label has been bound.
        m_GameObject_ItemNamexx.gameObject.SetActive(false);
    }
    /// <summary>
    /// Component for one item-name object. It holds its own root and label, plus the public
    /// m_nUserData and m_arg fields.
    /// </summary>
    public class UI_RechargeGiftInfoGameObject_ItemName : MonoBehaviour
    {
        public GameObject m_GameObject_ItemNamexx;
        public UILabel m_Label_ItemName;
        public int m_nUserData;
        public System.Object m_arg;
        public void InitView()
        {
            // Without a game object, no lookup is done and the fields stay unset.
            if((null == gameObject))
            {
                return;
            }
            // The root field points at the object this component is attached to.
            m_GameObject_ItemNamexx = gameObject;
            // The path is relative to this object, so it is just the label's own name.
            m_Label_ItemName = gameObject.transform.FindChild("m_Label_ItemName").GetComponent<UILabel>();
            InitArray();
        }
        private void InitArray()
        {
            InitArray2();
        }
        private void InitArray2()
        {
        }
    }
}
