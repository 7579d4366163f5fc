/*
 * A purchase popup for one achievement shop item. The activation argument carries the goods index
 * and a shop id, which selects the table type. When activation completes, the confirm and close
 * buttons are wired once. OpenPanel then finds the matching table entry and shows the reward icon,
 * name, description and up to two prices. Confirm sends a buy request to the server with the goods
 * index. The response handler forwards the result to the shop message handler and closes the
 * popup. Every close destroys the spawned icon.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class UIAchievementItemInfo : UIBasePanel
{
    public struct AchievementItemData
    {
        /// <summary>
        /// Compared with m_GoodsID in the shop table and sent as the goods id of the buy request.
        /// </summary>
        public int index;
        public int shopId;
    }
    public AchievementItemData m_ItemData;

    //UI脚本
    public UI_ShopGetItemUI m_ShopGetItemUIScript;
    public GameObject m_ItemIcon;

    public UIAchievementItemInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }

    public override void Active(System.Object arg)
    {
        // A null argument keeps the data from the previous opening.
        if (arg != null)
        {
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
        // The reward icon is spawned on each opening, so it is destroyed on each close; OpenPanel
        // also destroys any leftover icon before spawning a new one.
        GameObject.Destroy(m_ItemIcon);
        base.DeActive();
    }

    void Create()
    {
        if (!BeCreate)
        {
            // If the frame object or its UI script is missing, the method returns and the buttons
            // stay unwired.
            if (frameObj == null)
            {
                return;
            }

            m_ShopGetItemUIScript = frameObj.GetComponent<UI_ShopGetItemUI>();
            if (m_ShopGetItemUIScript == null)
            {
                return;
            }

            UIEventListener.Get(m_ShopGetItemUIScript.m_Button_Confirm).onClick = BuyAchievementGoods;
            UIEventListener.Get(m_ShopGetItemUIScript.m_Button_Close).onClick = Closed;
        }
    }

    public void OpenPanel()
    {
        //获取成就商店表信息
        CData_ShopAchevement_Element achievementItem = null;
        Dictionary<int, CData_ShopAchevement_Element> achievementGoodsDict = new Dictionary<int, CData_ShopAchevement_Element>();
        // Shop ids 101–104 map to table types 1–4; any other id leaves the dictionary empty, so no
        // item is matched.
        if (m_ItemData.shopId == 101)
        {
            achievementGoodsDict = CData_ShopAchevement.GetInstance().GetValue_ByType(1);
        }
        else if (m_ItemData.shopId == 102)
        {
            achievementGoodsDict = CData_ShopAchevement.GetInstance().GetValue_ByType(2);
        }
        else if (m_ItemData.shopId == 103)
        {
            achievementGoodsDict = CData_ShopAchevement.GetInstance().GetValue_ByType(3);
        }
        else if (m_ItemData.shopId == 104)
        {
            achievementGoodsDict = CData_ShopAchevement.GetInstance().GetValue_ByType(4);
        }
        foreach (CData_ShopAchevement_Element item in achievementGoodsDict.Values)
        {
            // The first entry whose goods id equals the index is used.
            if (item.m_GoodsID == m_ItemData.index)
            {
                achievementItem = item;
                break;
            }
        }

        CData_Item_Element itemData = null;
        int itemNum = 0;
        // A diamond reward takes precedence and is shown as item 50 with the diamond count;
        // otherwise the reward item and its count are shown.
        if (achievementItem.m_RewardDiamond > 0)
        {
            itemData = CData_Item.GetInstance().GetValue_ByItemID(50);
            itemNum = achievementItem.m_RewardDiamond;
        }
        else
        {
            itemData = CData_Item.GetInstance().GetValue_ByItemID(achievementItem.m_RewardItem);
            itemNum = achievementItem.m_RewardItemNum;
        }

        GameObject.Destroy(m_ItemIcon); m_ItemIcon = null;
        //根据ID显示装备Icon
        m_ItemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_ShopGetItemUIScript.m_GameObject_ItemPos);
        if (null == m_ItemIcon)
        {
            return;
        }
        
        UIEquipPro _uiitem = m_ItemIcon.AddComponent<UIEquipPro>();
        if (null == _uiitem)
        {
            return;
        }
        _uiitem.SetItemPro(itemData.m_ItemID);
        // The count badge appears only for a positive quantity.
        if (itemNum > 0)
        {
            _uiitem.ShowNum(itemNum, true);
        }

        m_ItemIcon.SetActive(true);
        
        m_ShopGetItemUIScript.m_Label_ItemName.text = itemData.m_ItemName;
        // The table text stores line breaks as the literal characters "/n", which are turned into
        // real newlines here.
        m_ShopGetItemUIScript.m_Label_ItemDec.text = itemData.m_Description.Replace("/n" , "\n");

        //价格显示
        string _Sprite = "";
        string _Money = "";
        int moneyCount = 0;
        int _Money1 = 0;
        int _Money2 = 0;
        int _moneyType1 = 0;
        int _moneyType2 = 0;

        //获取要扣的钱
        if (achievementItem.m_NeedDiamond > 0)
        {
            moneyCount++;
            _moneyType1 = 50;
            _Money1 = achievementItem.m_NeedDiamond;
        }
        if (achievementItem.m_NeedCoin1 > 0)
        {
            moneyCount++;
            if (moneyCount == 1)
            {
                _moneyType1 = achievementItem.m_NeedCoin1;
                _Money1 = achievementItem.m_NeedCoinNum1;
            }
            else if (moneyCount == 2)
            {
                _moneyType2 = achievementItem.m_NeedCoin1;
                _Money2 = achievementItem.m_NeedCoinNum1;
            }
        }
        if (moneyCount < 2 && achievementItem.m_NeedCoin2 > 0)
        {
            moneyCount++;
            if (moneyCount == 1)
            {
                _moneyType1 = achievementItem.m_NeedCoin2;
                _Money1 = achievementItem.m_NeedCoinNum2;
            }
            else if (moneyCount == 2)
            {
                _moneyType2 = achievementItem.m_NeedCoin2;
                _Money2 = achievementItem.m_NeedCoinNum2;
            }
        }

        // With a single price, the second price group is hidden; when no price is set, both groups
        // are left as they were.
        if (moneyCount == 1)
        {
            CData_Item_Element _moneyTypeData = CData_Item.GetInstance().GetValue_ByItemID(_moneyType1);
            ChangeMoneyIcon(_moneyTypeData.m_Icon, _Money1.ToString(), out _Sprite, out _Money);

            m_ShopGetItemUIScript.m_Sprite_Buy.spriteName = _Sprite;
            m_ShopGetItemUIScript.m_Label_Buy.text = _Money;
            m_ShopGetItemUIScript.m_Buy2.SetActive(false);
        }
        else if (moneyCount == 2)
        {
            m_ShopGetItemUIScript.m_Buy1.SetActive(true);
            CData_Item_Element _moneyTypeData = CData_Item.GetInstance().GetValue_ByItemID(_moneyType1);
            ChangeMoneyIcon(_moneyTypeData.m_Icon, _Money1.ToString(), out _Sprite, out _Money);

            m_ShopGetItemUIScript.m_Sprite_Buy.spriteName = _Sprite;
            m_ShopGetItemUIScript.m_Label_Buy.text = _Money;

            m_ShopGetItemUIScript.m_Buy2.SetActive(true);
            _moneyTypeData = CData_Item.GetInstance().GetValue_ByItemID(_moneyType2);
            ChangeMoneyIcon(_moneyTypeData.m_Icon, _Money2.ToString(), out _Sprite, out _Money);

            m_ShopGetItemUIScript.m_Sprite_Buy2.spriteName = _Sprite;
            m_ShopGetItemUIScript.m_Label_Buy2.text = _Money;
        }
    }

    /// <summary>
    /// Maps a currency icon name to a sprite and an NGUI colour-tagged label. For example, "item51"
    /// with "20" gives the sprite item_gold and the label "[FFFF00]20[-]". Unknown names keep the
    /// icon name as the sprite and the plain amount as the label.
    /// </summary>
    void ChangeMoneyIcon(string tName, string tMoney, out string tSprite, out string tLbabel)
    {
        switch (tName)
        {
            case "item50":
                tSprite = "item_diamond";
                tLbabel = "[FF00FF]" + tMoney + "[-]";
                break;
            case "item51":
                tSprite = "item_gold";
                tLbabel = "[FFFF00]" + tMoney + "[-]";
                break;
            case "item53":
                tSprite = "item_pvpcurrency";
                tLbabel = "[FFFF00]" + tMoney + "[-]";
                break;
            case "item54":
                tSprite = "item_springcurrency";
                tLbabel = "[00FFFF]" + tMoney + "[-]";
                break;
            default:
                tSprite = tName;
                tLbabel = tMoney;
                break;
        }
    }

    public void BuyAchievementGoods(GameObject go)
    {
        //发协议
        C2SMsgReqBuyAchieveShopItem _info = new C2SMsgReqBuyAchieveShopItem();
        // The index is narrowed to a byte, so values above 255 wrap; 300, for example, is sent as
        // 44.
        _info.m_ucGoodsId = (byte)m_ItemData.index;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_BUY_ACHIEVE_SHOP_ITEM, new object[] { _info });
    }

    public void BuyAchievementGoods_ReceiveEvent(S2CMsgResBuyAchieveShopItem tempWrap)
    {
        //返回
        UishopMessage.GetInstance().AchevementItemsInfo_ReceiveEvent(tempWrap);
        DeActive();
    }

    public void Closed(GameObject go)
    {
        DeActive();
    }
}
