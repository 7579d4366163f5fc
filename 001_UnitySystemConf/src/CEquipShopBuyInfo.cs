/*
 * Shows the buy dialog for one shop goods entry and sends the purchase request. Active takes the
 * item, goods and shop ids from a ShowEquipShopBuyInfo struct. ShowUI then reads the goods row,
 * collects up to two currency costs into dicMoneyAndNum, and works out how many the player can
 * afford. Every change to the quantity goes through changeNeedNum, which clamps and checks it
 * against those costs before RefNeedNum shows the count and the totals. OnBtnConfirm sends the
 * chosen quantity to the server.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 
/// 装备商城
/// </summary>
class CEquipShopBuyInfo : UIBasePanel
{
    public UI_ItemBuyInfoUI m_UIInfo;
    int nItemID = 0;
    int nGoodsID = 0;
    int nShopType = 0;
    /// <summary>
    /// Upper bound for the quantity, set by InitMaxBuyNum from the currency the player holds.
    /// </summary>
    int nItemNumMax = 0; // 最大购买数量
    /// <summary>
    /// Quantity currently chosen; it is 1 when the dialog opens and at least 1 after each accepted
    /// change.
    /// </summary>
    int nItemNeedNum = 1; // 需要的数量

    /// <summary>
    /// Unit costs of the first and second shown currency, which RefNeedNum multiplies by the
    /// quantity.
    /// </summary>
    int nPrice1 = 0;
    int nPrice2 = 0;

    // (物品id, 需要物品数量)
    Dictionary<int, int> dicMoneyAndNum = new Dictionary<int, int>();

    public struct ShowEquipShopBuyInfo
    {
        public int nItemID;
        public int nGoodsID;
        public int EquipShopType;
    }

    public CEquipShopBuyInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }
    public override void Active(object arg)
    {
        // Unboxing cast: arg must be a boxed ShowEquipShopBuyInfo, and a null arg throws.
        ShowEquipShopBuyInfo info = (ShowEquipShopBuyInfo)arg;
        nItemID = info.nItemID;
        nGoodsID = info.nGoodsID;
        nShopType = info.EquipShopType;
        base.Active(arg);
    }
    public override void DeActive()
    {
        base.DeActive();
    }
    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_ItemBuyInfoUI>();

        // 点击确认
        UIEventListener.Get(m_UIInfo.m_Button_confirm).onClick = OnBtnConfirm;
        UIEventListener.Get(m_UIInfo.m_Button_cancel).onClick = OnBtnCancel;

        // The add buttons raise the quantity by 1 or 10 through the OnBtnSubNum handlers, and the
        // reduce buttons lower it through the OnBtnMovNum handlers.
        UIEventListener.Get(m_UIInfo.m_Button_add).onClick = OnBtnSubNum_1;
        UIEventListener.Get(m_UIInfo.m_Button_add10).onClick = OnBtnSubNum_10;
        UIEventListener.Get(m_UIInfo.m_Button_reduce).onClick = OnBtnMovNum_1;
        UIEventListener.Get(m_UIInfo.m_Button_reduce10).onClick = OnBtnMovNum_10;

        UIEventListener.Get(m_UIInfo.m_Button_close).onClick = OnBtnCancel;
    }

    public void OnBtnCancel(GameObject go)
    {
        DeActive();
        ClearData();

        // After the dialog closes, the PVP shop panel is redrawn only if it is active.
        CPVPShopNew shop = Mgr.UI.GetPanel<CPVPShopNew>(FrameID.FRAME_PVPSHOPNEW);
        if (shop.actived)
        {
            shop.ShowUI();
        }

    }

    private void ClearData()
    {
        nItemID = 0;
        nShopType = 0;
        nItemNeedNum = 1;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowUI();
    }

    public void ShowUI()
    {
        // Runs before the goods row is read, so the labels first show nPrice1 and nPrice2 from the
        // previous opening. changeNeedNum at the end redraws them.
        RefNeedNum();

        CData_ShopGoods_Element element = CData_ShopGoods.GetInstance()
            .GetValue_ByShopTypeAndGoodsID(nShopType, nGoodsID);
        if (element.GetError())
        {
            return;
        }

        CData_AttributeName_Element attrElem = DataHelper.GetValue_ByIndex_AttributeName("ItemMonSampleTipNums");
        // Passes the bag count of the bought item together with the "%d" token and the
        // "ItemMonSampleTipNums" text.
        m_UIInfo.m_Label_ItemBagNum.text = SystemTextManager.ModifyString(attrElem.m_Name,
            "%d", StaticMethod.GetItemNumInBag(nItemID));

        CData_Item_Element itemElement = CData_Item.GetInstance().GetValue_ByItemID(nItemID);
        m_UIInfo.m_Label_ItemName.text = itemElement.m_ItemName;
        if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(itemElement.m_atlas))
        {
            m_UIInfo.m_ItemIcon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[itemElement.m_atlas];
        }
        m_UIInfo.m_ItemIcon.spriteName = itemElement.m_Icon;

        string numStr = string.Empty;
        // The stack size is shown only when more than one unit is sold per purchase.
        if (element.m_ItemNum > 1)
        {
            numStr = element.m_ItemNum.ToString();
        }
        m_UIInfo.m_num.text = numStr;
        m_UIInfo.m_quality.spriteName = "iconquality_" + itemElement.m_Quality; 

        UIEventListener.Get(m_UIInfo.m_ItemIcon.gameObject).onPress = IconPress;

        // Rebuilt on each ShowUI, keyed by currency item id, with the diamond price stored under
        // 50. Dictionary.Add throws if two of these keys are equal.
        dicMoneyAndNum.Clear();
        if (element.m_NeedItem1 != 0)
        {
            dicMoneyAndNum.Add(element.m_NeedItem1, element.m_NeedNum1);
        }
        if (element.m_NeedItem2 != 0)
        {
            dicMoneyAndNum.Add(element.m_NeedItem2, element.m_NeedNum2);
        }
        if (element.m_NeedDiamond != 0)
        {
            dicMoneyAndNum.Add(50, element.m_NeedDiamond);
        }

        int nNum = 0;
        m_UIInfo.m_GameObject_Price1.SetActive(false);
        m_UIInfo.m_GameObject_Price2.SetActive(false);
        foreach (KeyValuePair<int, int> kvPair in dicMoneyAndNum)
        {
            nNum++;
            if (nNum> 2)
            {
                break;
            }

            CData_Item_Element itemElem = CData_Item.GetInstance().GetValue_ByItemID(kvPair.Key);
            if (!itemElem.GetError())
            {
                if (1 == nNum)
                {
                    m_UIInfo.m_GameObject_Price1.SetActive(true);
                    m_UIInfo.m_Sprite_moneybg1.spriteName = CTools.Instance().ChangeMoneyIcon(kvPair.Key);
                    // This unit price is overwritten when changeNeedNum calls RefNeedNum with the
                    // quantity times the price.
                    m_UIInfo.m_Label_BuyPrice1.text = kvPair.Value.ToString();
                    nPrice1 = kvPair.Value;
                }
                else
                {
                    m_UIInfo.m_GameObject_Price2.SetActive(true);
                    m_UIInfo.m_Sprite_moneybg2.spriteName =CTools.Instance().ChangeMoneyIcon(kvPair.Key);
                    m_UIInfo.m_Label_BuyPrice2.text = kvPair.Value.ToString();
                    nPrice2 = kvPair.Value;
                }
            }
        }

        nItemNumMax = InitMaxBuyNum();
        // bShowTip false applies the quantity without the 60000 or currency checks returning
        // early, so the dialog always opens at quantity 1. It stays at 1 even when the maximum is
        // 0.
        changeNeedNum(1, false);
    }

    private bool IsCanBuyNextStep()
    {
        bool isExist = false;


        return isExist;
    }

    void RefNeedNum()
    {
        // Totals are the quantity times the unit price: 3 items at 100 show 300.
        m_UIInfo.m_Label_BuyNum.text = nItemNeedNum.ToString();
        m_UIInfo.m_Label_BuyPrice1.text = (nItemNeedNum * nPrice1).ToString();
        m_UIInfo.m_Label_BuyPrice2.text = (nItemNeedNum * nPrice2).ToString();
    }

    void OnBtnSubNum_1(GameObject go)
    {
        changeNeedNum(nItemNeedNum + 1);
    }

    void OnBtnSubNum_10(GameObject go)
    {
        changeNeedNum(nItemNeedNum + 10);
    }

    void OnBtnMovNum_1(GameObject go)
    {
        changeNeedNum(nItemNeedNum - 1);
    }

    void OnBtnMovNum_10(GameObject go)
    {
        changeNeedNum(nItemNeedNum - 10);
    }

    void changeNeedNum(int nNum, bool bShowTip = true)
    {
        // Clamps to the maximum first: with nItemNumMax 2, pressing +10 from 1 asks for 11 and is
        // cut to 2.
        if (nNum > nItemNumMax)
        {
            nNum = nItemNumMax;
        }

        int buyNum = 1;
        CData_ShopGoods_Element element = CData_ShopGoods.GetInstance()
            .GetValue_ByShopTypeAndGoodsID(nShopType, nGoodsID);

        if (!element.GetError())
        {
            buyNum = element.m_ItemNum;
        }

        int nCurItemNum = StaticMethod.GetItemNumInBag(nItemID);
        // The bag limit counts stacks: 59,990 held plus 2 purchases of 10 each gives 60,010, which
        // is over 60000. It rejects the change only when bShowTip is true.
        if (nCurItemNum + nNum * buyNum > 60000)
        {
            if (bShowTip)
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 13022, null);
                return;
            }
        }

        // The lower bound is applied after the upper one, so a maximum of 0 still leaves a request
        // of 1.
        if (nNum < 1)
        {
            nNum = 1;
        }

        int nShowCheckTipIndex = 0; // 显示货币不足 提示 次数
        // -1 marks a slot with no currency, and the checks below skip it.
        int nFirstCanBuyCount = -1;
        int nSecondCanBuyCount = -1;

        int nFirstMoney = -1;
        int nSecondMoney = -1;
        foreach (KeyValuePair<int, int> kvPair in dicMoneyAndNum)
        {
            nShowCheckTipIndex++;
            if (nShowCheckTipIndex > 2)
            {
                break;
            }

            int nHaveCount = 0;
            CData_Item_Element itemElem = CData_Item.GetInstance().GetValue_ByItemID(kvPair.Key);
            if (!itemElem.GetError())
            {
                // Items of type 6 are counted through GetMoneyNumById and all others through the
                // bag. An item row that is missing counts as 0 held.
                if (6 == itemElem.m_Type)
                {
                    nHaveCount = StaticMethod.GetMoneyNumById(kvPair.Key);
                }
                else
                {
                    nHaveCount = StaticMethod.GetItemNumInBag(kvPair.Key);
                }
            }

            if (1 == nShowCheckTipIndex)
            {
                // Integer division gives how many the held amount covers: 250 held at 100 each
                // gives 2. A need count of 0 would throw DivideByZeroException.
                nFirstCanBuyCount = nHaveCount / kvPair.Value;
                nFirstMoney = kvPair.Key;
            }
            else
            {
                nSecondCanBuyCount = nHaveCount / kvPair.Value;
                nSecondMoney = kvPair.Key;
            }
        }

        // With tips on, asking for more than either currency covers shows that currency's tip and
        // keeps the old quantity.
        if (nNum > nFirstCanBuyCount && nFirstCanBuyCount >= 0 && bShowTip)
        {
            ShowNoMoneyTip(nFirstMoney);
            return;
        }

        if (nNum > nSecondCanBuyCount && nSecondCanBuyCount >= 0 && bShowTip)
        {
            ShowNoMoneyTip(nSecondMoney);
            return;
        }

        nItemNeedNum = nNum;
        RefNeedNum();
    }

    void ShowNoMoneyTip(int nMoneyID)
    {
        // Only currency ids 63 and 64 have a message, so any other currency is rejected without
        // one.
        switch (nMoneyID)
        {
            case 63:
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 11019, null);      
                }
                break;
            case 64:
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 11020, null);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Same per-currency affordability count as changeNeedNum. It also colours each price label red
    /// when that currency covers less than one purchase.
    /// </summary>
    int InitMaxBuyNum()
    {
        int nShowCheckTipIndex = 0; // 显示货币不足 提示 次数
        int nFirstCanBuyCount = -1;
        int nSecondCanBuyCount = -1;
        foreach (KeyValuePair<int, int> kvPair in dicMoneyAndNum)
        {
            nShowCheckTipIndex++;
            if (nShowCheckTipIndex > 2)
            {
                break;
            }

            int nHaveCount = 0;
            CData_Item_Element itemElem = CData_Item.GetInstance().GetValue_ByItemID(kvPair.Key);
            if (!itemElem.GetError())
            {
                if (6 == itemElem.m_Type)
                {
                    nHaveCount = StaticMethod.GetMoneyNumById(kvPair.Key);
                }
                else
                {
                    nHaveCount = StaticMethod.GetItemNumInBag(kvPair.Key);
                }
            }

            if (1 == nShowCheckTipIndex)
            {
                nFirstCanBuyCount = nHaveCount / kvPair.Value;
            }
            else
            {
                nSecondCanBuyCount = nHaveCount / kvPair.Value;
            }
        }

        m_UIInfo.m_Label_BuyPrice1.color = (nFirstCanBuyCount > 0) ? UnityEngine.Color.white : UnityEngine.Color.red;
        m_UIInfo.m_Label_BuyPrice2.color = (nSecondCanBuyCount > 0) ? UnityEngine.Color.white : UnityEngine.Color.red;

        int nMaxCanBuyCount = 0;
        // The maximum is the smaller count of the currencies present: 2 and 3 give 2. With no
        // currencies it stays 0.
        if (nFirstCanBuyCount >= 0 && nSecondCanBuyCount >= 0)
        {
            nMaxCanBuyCount = (nFirstCanBuyCount > nSecondCanBuyCount) ? nSecondCanBuyCount : nFirstCanBuyCount;
        }
        else if (nFirstCanBuyCount >= 0)
        {
            nMaxCanBuyCount = nFirstCanBuyCount;
        }
        else if (nSecondCanBuyCount >= 0)
        {
            nMaxCanBuyCount = nSecondCanBuyCount;
        }

        return nMaxCanBuyCount;
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            // The tip uses the stored nItemID and not a component on the icon.
            ShowTip.Instance.Start(nItemID, DescTipType.Item, go.transform, true);

        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    void OnBtnConfirm(GameObject go)
    {
        // Sends the request without closing the dialog or changing the quantity. Each id and the
        // quantity are cast to the message's byte and uint fields.
        CSMsgReqBuyMallItem buyItem = new CSMsgReqBuyMallItem();
        buyItem.m_ucShopType = (byte)nShopType;
        buyItem.m_uiGoodsID = (uint)nGoodsID;
        buyItem.m_uiItemID = (uint)nItemID;
        buyItem.m_uiNum = (uint)nItemNeedNum;

        object[] arg;
        arg = new object[] { buyItem};
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_BUY_MALL_ITEM, arg);
    }
}
