/*
 * Shows a purchase dialog for one achievement shop item and sends the buy request. Active takes an
 * AchievementItemData holding a shop id and a goods id. ActiveComplete wires the confirm and close
 * buttons, then OpenPanel finds the matching shop entry, builds the reward icon and fills the
 * name, description and up to two price slots. Confirm sends the goods id to the server; the
 * response handler forwards the reply to the shop message handler and closes the dialog. The
 * reward icon is destroyed on close and before each rebuild.
 */
using System.Collections.Generic;
using UnityEngine;

class UIAchievementItemInfo : UIBasePanel
{
    public AchievementItemData m_ItemData;
    /// <summary>
    /// index is matched against the shop entry's goods id and sent as a byte in the buy request.
    /// shopId selects the entry type.
    /// </summary>
    public struct AchievementItemData
    {
        public int index;
        public int shopId;
    }
    
    public UI_ShopGetItemUI m_ShopGetItemUIScript;
    public GameObject m_ItemIcon = null;  

    //Variables
    static Dictionary<string, int> kv = null; 

    public UIAchievementItemInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }

    public override void Active(object arg)
    {
        if (arg != null)
        {
            // A null argument keeps the previous item data.
            m_ItemData = (AchievementItemData)arg;
        }
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        Create();
        base.ActiveComplete();
        OpenPanel();
    }
     
    public override void DeActive()
    {
        // Destroys the reward icon so it does not remain in the item slot after closing.
        Destroy(m_ItemIcon);
        base.DeActive();
    }

    void Create()
    {
        // The handlers are wired only when the panel is not yet created and the frame object
        // exists and carries UI_ShopGetItemUI.
        if (BeCreate) return;
        if (frameObj == null) return;
        m_ShopGetItemUIScript = frameObj.GetComponent<UI_ShopGetItemUI>();
        if (m_ShopGetItemUIScript == null) return;
        UIEventListener.Get(m_ShopGetItemUIScript.m_Button_Confirm).onClick = BuyAchievementGoods;
        UIEventListener.Get(m_ShopGetItemUIScript.m_Button_Close).onClick = Closed;
    }

    public void OpenPanel()
    {
        CData_ShopAchevement_Element tempAchievementElement = null;

        Dictionary<int, CData_ShopAchevement_Element> tempDictAchievementElement = new Dictionary<int, CData_ShopAchevement_Element>();
        // Shop ids 101 to 104 map to entry types 1 to 4. Any other id leaves the empty dictionary,
        // so no entry is found.
        if (m_ItemData.shopId == 101)
        {
            tempDictAchievementElement = CData_ShopAchevement.GetInstance().GetValue_ByType(1);
        }
        else if (m_ItemData.shopId == 102)
        {
            tempDictAchievementElement = CData_ShopAchevement.GetInstance().GetValue_ByType(2);
        }
        else if (m_ItemData.shopId == 103)
        {
            tempDictAchievementElement = CData_ShopAchevement.GetInstance().GetValue_ByType(3);
        }
        else if (m_ItemData.shopId == 104)
        {
            tempDictAchievementElement = CData_ShopAchevement.GetInstance().GetValue_ByType(4);
        }
        // The first entry whose goods id equals index is used.
        foreach (var pEle in tempDictAchievementElement.Values)
        {
            if (pEle.m_GoodsID == m_ItemData.index)
            {
                tempAchievementElement = pEle;
                break;
            }
        }
        CData_Item_Element tempItemElement = null;
        int tempRewardItemNum = 0;
        // A positive diamond reward takes precedence: the icon shows fixed item 50 with the
        // diamond amount. Otherwise the entry's reward item and count are shown.
        if (tempAchievementElement.m_RewardDiamond>0)
        {
            tempItemElement = CData_Item.GetInstance().GetValue_ByItemID(50);
            tempRewardItemNum = tempAchievementElement.m_RewardDiamond;
        } 
        else 
        {
            tempItemElement = CData_Item.GetInstance().GetValue_ByItemID(tempAchievementElement.m_RewardItem);
            tempRewardItemNum = tempAchievementElement.m_RewardItemNum;
        }

        // The previous icon is destroyed before a new one is created, so reopening the dialog does
        // not stack icons.
        Destroy(m_ItemIcon);
        m_ItemIcon = null;
        m_ItemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_ShopGetItemUIScript.m_GameObject_ItemPos);
        if (null == m_ItemIcon)
        {
            return;
        } 

        UIEquipPro icon = m_ItemIcon.AddComponent<UIEquipPro>();
        if (null == icon)
        {
            return;
        }
        icon.SetItemPro(tempItemElement.m_ItemID); 
        // A count badge is shown only when the reward count is positive.
        if (tempRewardItemNum > 0)
        {
            icon.ShowNum(tempRewardItemNum, true);
        }
        m_ItemIcon.SetActive(true);

        m_ShopGetItemUIScript.m_Label_ItemName.text = tempItemElement.m_ItemName;
        // The description stores line breaks as the two characters "/n", which are replaced with
        // real newlines.
        m_ShopGetItemUIScript.m_Label_ItemDec.text = tempItemElement.m_Description.Replace("/n", "\n");
      
        string strSprite = string.Empty, strLabel = string.Empty;
        
        int nMoneyCost = 0, nNeedCoinId = 0, Coin2= 0,Coin2Id = 0;
        int nMoneyCostCount = 0;
        // At most two price slots are filled, in the order diamond, coin1, coin2. For example,
        // with diamond 100 and coin1 set, slot 1 is item 50 for 100 and slot 2 is coin1; coin2 is
        // then ignored. With only coin2 set, coin2 fills slot 1.
        if (tempAchievementElement.m_NeedDiamond > 0)
        {
            nNeedCoinId = 50;
            nMoneyCostCount = tempAchievementElement.m_NeedDiamond;
            nMoneyCost++;
        }

        if (tempAchievementElement.m_NeedCoin1> 0)
        {
            nMoneyCost++;
            if (nMoneyCost == 1)
            {   
                nNeedCoinId = tempAchievementElement.m_NeedCoin1;
                nMoneyCostCount = tempAchievementElement.m_NeedCoinNum1;

            }
            else if (nMoneyCost == 2)
            {
                Coin2Id = tempAchievementElement.m_NeedCoin1;
                Coin2 = tempAchievementElement.m_NeedCoinNum1;
            }
        }
        // coin2 is only considered while a slot is still free.
        if (nMoneyCost < 2)
        {
            if (tempAchievementElement.m_NeedCoin2 > 0)
            {
                nMoneyCost++;
                if (nMoneyCost == 1)
                {
                    nNeedCoinId = tempAchievementElement.m_NeedCoin2;
                    nMoneyCostCount = tempAchievementElement.m_NeedCoinNum2;

                }
                else if (nMoneyCost == 2)
                {
                    Coin2Id = tempAchievementElement.m_NeedCoin2;
                    Coin2 = tempAchievementElement.m_NeedCoinNum2;
                }
            }
        }
       
        // One price hides the second slot, and two prices show both. With no price, neither branch
        // runs.
        if (nMoneyCost == 1)
        {
            CData_Item_Element tempItemCost1 = CData_Item.GetInstance().GetValue_ByItemID(nNeedCoinId);
            ChangeMoneyIcon(tempItemCost1.m_Icon, nMoneyCostCount.ToString(), out strSprite, out strLabel);
            m_ShopGetItemUIScript.m_Sprite_Buy.spriteName = strSprite;
            m_ShopGetItemUIScript.m_Label_Buy.text = strLabel;
            m_ShopGetItemUIScript.m_Buy2.SetActive(false);
        }
        else if(nMoneyCost ==2)
        {
            m_ShopGetItemUIScript.m_Buy1.SetActive(true);
            CData_Item_Element tempItemCost1 = CData_Item.GetInstance().GetValue_ByItemID(nNeedCoinId);
            ChangeMoneyIcon(tempItemCost1.m_Icon, nMoneyCostCount.ToString(), out strSprite, out strLabel);
            m_ShopGetItemUIScript.m_Sprite_Buy.spriteName = strSprite;
            m_ShopGetItemUIScript.m_Label_Buy.text = strLabel;
            m_ShopGetItemUIScript.m_Buy2.SetActive(true);

            tempItemCost1 = CData_Item.GetInstance().GetValue_ByItemID(Coin2Id);
            ChangeMoneyIcon(tempItemCost1.m_Icon, Coin2.ToString(), out strSprite, out strLabel);
            m_ShopGetItemUIScript.m_Sprite_Buy2.spriteName = strSprite;
            m_ShopGetItemUIScript.m_Label_Buy2.text = strLabel;
        }
       
    }

    /// <summary>
    /// Maps an item icon name to a currency sprite and an NGUI color-tagged amount. For example,
    /// item51 with "200" gives the sprite item_gold and the text "[FFFF00]200[-]". Unknown names
    /// pass the icon name and plain amount through.
    /// </summary>
    void ChangeMoneyIcon(string tName, string tMoney, out string tSprite, out string tLbabel)
    {
        switch (tName)
        {
            case "item50": tSprite = "item_diamond"; tLbabel = "[FF00FF]" + tMoney + "[-]"; break;
            case "item51": tSprite = "item_gold"; tLbabel = "[FFFF00]" + tMoney + "[-]"; break;
            case "item53": tSprite = "item_pvpcurrency"; tLbabel = "[FFFF00]" + tMoney + "[-]"; break;
            case "item54": tSprite = "item_springcurrency"; tLbabel = "[00FFFF]" + tMoney + "[-]"; break;
            default: tSprite = tName; tLbabel = tMoney; break;
        }
    }


    public void BuyAchievementGoods(GameObject go)
    {        
        //向服务器发送购买物品信息
        C2SMsgReqBuyAchieveShopItem tempWrap = new C2SMsgReqBuyAchieveShopItem();
        // The goods id is narrowed to a byte, so ids above 255 lose their high bits in the
        // unchecked cast.
        tempWrap.m_ucGoodsId = (byte)m_ItemData.index;
        object[] parms = new object[] { tempWrap };
        // Sent with message id 1187. The dialog stays open until the response handler runs.
        AppInvoker.CallServer(1187, parms);
    }
    public void BuyAchievementGoods_ReceiveEvent(S2CMsgResBuyAchieveShopItem tempWrap)
    {         
        // The server reply goes to the shop message handler first, then the dialog closes.
        UishopMessage.GetInstance().AchevementItemsInfo_ReceiveEvent(tempWrap);
        DeActive();
    }

   
    public void Closed(GameObject go)
    {
        DeActive();
    }
}
