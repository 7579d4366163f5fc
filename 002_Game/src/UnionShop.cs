/*
 * Builds and runs a union shop panel with two tabs. The common tab shows goods from server data in
 * SystemGlobal.ShopData. The achievement tab shows goods from config tables, which unlock by union
 * level and are bought once. Opening goes through ReqForOpenUnionShop and then OnShopDataReceived,
 * which after a short coroutine delay activates the frame, shows the next refresh time and builds
 * the common tab; each tab click rebuilds that tab's list. The builders, click handlers and
 * refresh dialog all read m_shopID, the shared button map m_BtnObj and the two item lists. Update
 * polls about once a second and asks for fresh shop data once a configured refresh hour has
 * passed, using m_bIsSend so only one request is pending at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Conflux;
using UnityEngine;

class UnionShop : UIBasePanel
{
    /// <summary>
    /// Set to UnionCommon by OpenCommonShop and CreateCommonShopItem and to 104 by
    /// CreateAchievementShopItem; the click handlers and the refresh confirm read whichever value
    /// was set last.
    /// </summary>
    byte m_shopID;                                          //商店ID
    List<GameObject> m_lcommonShopItem;                     //商店item.
    List<GameObject> m_lachievementShopItem;                //成就item.
    UI_UnionShopUI m_uiUnionShop;                           //商店UI

    Vector2 m_commonShopItemBasePos;                        //第一个item 位置
    Vector2 m_commonShopItemGapPos;                         //物品间隔

    Vector2 m_achievementShopItemBasePos;                   //第一个成就item位置
    Vector2 m_achievementShopItemGapPos;                    //物品间隔

    /// <summary>
    /// Maps each item's choose button to a value: the list index for common items and the goods ID
    /// for achievement items. Both tabs add to this one map, so resetting it destroys and drops
    /// buttons registered by either tab.
    /// </summary>
    Dictionary<GameObject, int> m_BtnObj = new Dictionary<GameObject, int>();
    /// <summary>
    /// Local time derived from server seconds when shop data last arrived;
    /// IsNeedRefreshCommonShopItem reads only its hour. Until data arrives it holds the default
    /// DateTime, whose hour is 0.
    /// </summary>
    DateTime m_lastRefreshTime;

    /// <summary>
    /// True while an open request is pending. ReqForOpenUnionShop and Update set it before sending
    /// and OnShopDataReceived clears it; while it is set, IsNeedRefreshCommonShopItem returns
    /// false.
    /// </summary>
    bool m_bIsSend = false;

    bool bInitScreenAdapt;
    /// <summary>
    /// Original title position, captured on the first SetScreenAdapt call so later calls offset
    /// from it rather than from an already shifted position.
    /// </summary>
    Vector3 m_TopBGVec3;

    public string entershopAudio = "shopgirl_v1";
    public string buydiamandAudio = "shopgirl_v2";
    public string buygoldAudio = "shopgirl_v3";
    public string refreshshopAudio = "shopgirl_v4";

    public UnionShop(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = true;
        bFullScreenUI = true;

        m_lachievementShopItem = new List<GameObject>();
        m_lcommonShopItem = new List<GameObject>();

        // Common items form two rows: even indices at y 110 and odd ones at 110 + (-230) = -120,
        // with a new column 210 to the right every two items.
        m_commonShopItemBasePos = new Vector2(-320f, 110f);
        m_commonShopItemGapPos = new Vector2(210f, -230f);

        // Achievement items sit in one row starting at x -300, with 280 between slots.
        m_achievementShopItemBasePos = new Vector2(-300f, 0f);
        m_achievementShopItemGapPos = new Vector2(280f, 0f);

        m_bIsSend = false;
    }

    public override void SetScreenAdapt()
    {
        // The UI component is only fetched in InitView; before that there is nothing to move.
        if (m_uiUnionShop == null)
        {
            return;
        }

        ScreenAdapt screenAdapt = Conflux.GUIRoot.Instance.GetScreenAdapt();
        // 如果不是全屏幕，而是用摄像机fov来自适应的话，就不用处理了
        {
            if (screenAdapt.m_bUseFullScreen == false && screenAdapt.m_bUseCameraFov)
            {
                return;
            }
        }

        if (bInitScreenAdapt == false)
        {
            bInitScreenAdapt = true;
            m_TopBGVec3 = m_uiUnionShop.m_TopTitle.transform.localPosition;
        }

        // 顶部向下
        {
            float fx = m_TopBGVec3.x;
            // The title moves by m_fAdaptDeltaY from its cached original y; for example, an
            // original y of 300 and a delta of -40 gives 260.
            float fy = m_TopBGVec3.y + screenAdapt.m_fAdaptDeltaY;
            float fz = m_TopBGVec3.z;
            m_uiUnionShop.m_TopTitle.transform.localPosition = new Vector3(fx, fy, fz);
        }

        // 底部向上
        {
            float fx = m_uiUnionShop.m_Sprite_Bg6.transform.localPosition.x;
            // No original is cached for the bottom background, so the subtraction is applied to
            // its current y on each call.
            float fy = m_uiUnionShop.m_Sprite_Bg6.transform.localPosition.y - screenAdapt.m_fAdaptDeltaY;
            float fz = m_uiUnionShop.m_Sprite_Bg6.transform.localPosition.z;
            m_uiUnionShop.m_Sprite_Bg6.transform.localPosition = new Vector3(fx, fy, fz);
        }
    }

    protected override void InitView()
    {
        base.InitView();

        //初始化
        m_uiUnionShop = FrameObj.GetComponent<UI_UnionShopUI>();
        // Must come after the GetComponent call, because SetScreenAdapt returns early while
        // m_uiUnionShop is null.
        SetScreenAdapt();

        //添加事件
        UIEventListener.Get(m_uiUnionShop.m_Button_Shop1).onClick = this.OnCommonUnionShopClicked;
        UIEventListener.Get(m_uiUnionShop.m_Button_Shop2).onClick = this.OnAchievementUnionShopClicked;

        UIEventListener.Get(m_uiUnionShop.m_CloseButton).onClick = this.OnCloseUnionShopClicked;

        UIEventListener.Get(m_uiUnionShop.m_Button_Refresh).onClick = this.OnRefreshShopClicked;
        // BuyConfirm2 and BuyClose only hide the refresh dialog; only BuyConfirm sends a refresh
        // request.
        UIEventListener.Get(m_uiUnionShop.m_Button_BuyConfirm2).onClick = this.OnCloseBuyConfirmClicked;
        UIEventListener.Get(m_uiUnionShop.m_Button_BuyConfirm).onClick = this.OnConfirmRefreshCommonShopItemClicked;
        UIEventListener.Get(m_uiUnionShop.m_Button_BuyClose).onClick = this.OnCloseRefreshCommonShopItemClicked;
        UIEventListener.Get(m_uiUnionShop.m_Button_GoToCharge).onClick = this.OnButtonGoToChargeClicked;
        UIEventListener.Get(m_uiUnionShop.m_Button_GoToChargeClose).onClick = this.OnCloseGoToChargelicked;

        // Tab captions come from the shop-brush row's title text ID, looked up in the
        // attribute-name table.
        m_uiUnionShop.m_Label_Shop1.text = GetShopTextByShopType(UIShop.ShopID.UnionCommon);
        m_uiUnionShop.m_Label_Shop2.text = GetShopTextByShopType(UIShop.ShopID.UnionAchievement);
    }

    public void OnButtonGoToChargeClicked(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true);
        // Hides the go-to-charge prompt after opening the recharge frame; null is passed because
        // the close handler ignores its argument.
        OnCloseGoToChargelicked(null);
    }

    public void OnCloseGoToChargelicked(GameObject go)
    {
        m_uiUnionShop.m_GameObject_GoToCharge.SetActive(false);
    }

    public string GetShopTextByShopType(UIShop.ShopID shopID)
    {
        string content = string.Empty;
        // Returns an empty string when either the shop-brush row or the attribute-name row reports
        // an error.
        CData_ShopBrush_Element typeElement = CData_ShopBrush.GetInstance().GetValue_ByShopType((int)shopID);
        if (!typeElement.GetError())
        {
            CData_AttributeName_Element nameElement = CData_AttributeName.GetInstance().GetValue_ByIndex(typeElement.m_TitlePaperText);
            if (!nameElement.GetError())
                content = nameElement.m_Name;
        }
        return content;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
       
        UIShop uishop = Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP);
        // Calls GetNeedItemID on the UIShop panel, the same panel CreateCommonShopItem later asks
        // through CheckItem whether to show each item's need label.
        uishop.GetNeedItemID();
        m_uiUnionShop.m_GameObject_ShopTips.SetActive(true);

        // The achievement tab's red dot is recomputed on every activation.
        RefreshAchievementRedPoint();
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    private void OnCloseRefreshCommonShopItemClicked(GameObject go)
    {
        m_uiUnionShop.m_UI_BuyShopRefresh.SetActive(false);
    }

    private void OnConfirmRefreshCommonShopItemClicked(GameObject go)
    {
        // Sends with the current m_shopID: UnionCommon after the common tab was built, 104 after
        // the achievement tab was. The voice plays right away, without waiting for any reply.
        UishopMessage.GetInstance().SendShopInfo(C2SMsgOpenPlayerShop_Req.ReqType.ReqType_Refresh, m_shopID);
        if (!string.IsNullOrEmpty(refreshshopAudio))
            MusicPlayer.StartPlayMusic(refreshshopAudio, false, 1.0f);
    
        this.OnCloseRefreshCommonShopItemClicked(null);
    }

    public void RefMoney()
    {
    }

    public void OnCommonUnionShopClicked(GameObject go)
    {
        // The disabled button marks the active tab; each click rebuilds that tab's items from
        // scratch.
        m_uiUnionShop.m_GameObject_ShopList1.SetActive(true);
        m_uiUnionShop.m_GameObject_ShopList2.SetActive(false);
        m_uiUnionShop.m_Button_Shop1.GetComponent<UIButton>().isEnabled = false;
        m_uiUnionShop.m_Button_Shop2.GetComponent<UIButton>().isEnabled = true;

        OpenCommonShop();
    }

    public void OnAchievementUnionShopClicked(GameObject go)
    {
        m_uiUnionShop.m_GameObject_ShopList1.SetActive(false);
        m_uiUnionShop.m_GameObject_ShopList2.SetActive(true);
        m_uiUnionShop.m_Button_Shop1.GetComponent<UIButton>().isEnabled = true;
        m_uiUnionShop.m_Button_Shop2.GetComponent<UIButton>().isEnabled = false;

        // The achievement list is built from config tables and locally held purchase flags, so no
        // server request is made here.
        CreateAchievementShopItem();
    }

    public void ReqForOpenUnionShop()
    {
        // Set before sending so that Update's poll does not send a second open request while this
        // one is pending.
        m_bIsSend = true;
        UishopMessage.GetInstance().SendShopInfo(C2SMsgOpenPlayerShop_Req.ReqType.ReqType_Open, (byte)UIShop.ShopID.UnionCommon);
    }

    void OnCloseBuyConfirmClicked(GameObject go)
    {
        m_uiUnionShop.m_UI_BuyShopRefresh.SetActive(false);
    }

    public void RefreshBuyGoods(int index)
    {
        // index must be a valid position in m_lcommonShopItem, or the list indexer throws. Only
        // the sold-out marker is turned on; the rest of the item is not rebuilt.
        UI_ShopItemCommonUI uiItem = m_lcommonShopItem[index].GetComponent<UI_ShopItemCommonUI>();
        if (uiItem)
        {
            uiItem.m_Sprite_SellOut.gameObject.SetActive(true);
        }
    }

    public void OnCloseUnionShopClicked(GameObject go)
    {
        // Deactivates this panel first, then asks the UI manager to show the previously linked
        // panel and close this frame.
        DeActive();

        Mgr.UI.ShowLastLinkAndClosePanel(frameID);
    }

    public void OnShopDataReceived(ShopReceiveWrap temp)
    {
        m_shopID = temp.m_ucShopID;

        // The custom format holds only literal digits and separators, so this parses to 1970-01-01
        // midnight with an unspecified kind. ToLocalTime treats that kind as UTC, so the result is
        // GetSeverTime's seconds turned into local time.
        DateTime dtStart = DateTime.Parse(DateTime.Now.ToString("1970-01-01 00:00:00"));
        m_lastRefreshTime = dtStart.AddSeconds(CTools.Instance().GetSeverTime()).ToLocalTime();
        m_bIsSend = false;

        // The rebuild runs 0.5 seconds later as a coroutine hosted by MonoMethodUtil.Instance, not
        // inside this handler.
        MonoMethodUtil.Instance.StartCoroutine(WaitAndRefresh(0.5f));
    }

    IEnumerator WaitAndRefresh(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        // Activates this same frame, so the panel appears even if the data arrived while it was
        // closed; the lines below then reset the tabs to the common one.
        Mgr.UI.Active(FrameID.FRAME_UNIONSHOP, null, true);

        m_uiUnionShop.m_GameObject_ShopList1.SetActive(true);
        m_uiUnionShop.m_GameObject_ShopList2.SetActive(false);
        m_uiUnionShop.m_Button_Shop1.GetComponent<UIButton>().isEnabled = false;
        m_uiUnionShop.m_Button_Shop2.GetComponent<UIButton>().isEnabled = true;

        ShowTime();

        OpenCommonShop();
    }

    public void OpenCommonShop()
    {
        // Uses only the cached server data. With no UnionCommon entry, or an empty item array, the
        // common items already on screen are left as they are.
        m_shopID = (byte)UIShop.ShopID.UnionCommon;

        if (!SystemGlobal.ShopData.ContainsKey(m_shopID))
        {
            return;
        }

        ShopReceiveWrap.ShopItem[] t_List_SaleItem = SystemGlobal.ShopData[m_shopID].m_vecShopItem;
        if (t_List_SaleItem.Length > 0)
        {
            CreateCommonShopItem(t_List_SaleItem);
        }
    }

    public void ResetShopItem(List<GameObject> lShopItem)
    {
        // Destroys every object, then empties the list so the builders start again from index 0.
        foreach (GameObject obj in lShopItem)
        {
            GameObject.Destroy(obj);
        }

        lShopItem.Clear();
    }

    public void ResetShopItem(Dictionary<GameObject, int> lShopItem)
    {
        foreach (var v in lShopItem)
        {
            GameObject.Destroy(v.Key);
        }

        lShopItem.Clear();
    }

    private void CreateCommonShopItem(ShopReceiveWrap.ShopItem[] lshopItem)
    {
        m_shopID = (byte)UIShop.ShopID.UnionCommon;

        // m_BtnObj is cleared along with the common list so that the index values in the map match
        // the new list; this only runs when common items already exist.
        if (m_lcommonShopItem.Count > 0)
        {
            ResetShopItem(m_lcommonShopItem);
            ResetShopItem(m_BtnObj);
        }

        for (int i = 0; i < lshopItem.Length; i++)
        {
            // Each entry is taken from UIPrefabPool as a child of the first list container.
            GameObject uiItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ShopItemCommon, m_uiUnionShop.m_ItemList1);

            UI_ShopItemCommonUI scriptCommonShopItem = uiItem.GetComponent<UI_ShopItemCommonUI>();
            // Integer division picks the column. For example, i = 5 gives column 2, so x = -320 +
            // 210 * 2 = 100, and being odd it sits in the lower row at y = -120.
            float itemPos_x = m_commonShopItemBasePos.x + m_commonShopItemGapPos.x * (i / 2);
            float itemPos_y = (i % 2 == 0) ? (m_commonShopItemBasePos.y) : (m_commonShopItemBasePos.y + m_commonShopItemGapPos.y);

            uiItem.transform.localPosition = new Vector3(itemPos_x, itemPos_y);

            UIEventListener.Get(scriptCommonShopItem.m_Button_choose).onClick = this.OnCommonShopItemClicked;
            // The value i is used by OnCommonShopItemClicked to index both the server item array
            // and m_lcommonShopItem, so each iteration adds uiItem to the list exactly once on
            // every path.
            m_BtnObj.Add(scriptCommonShopItem.m_Button_choose, i);

            // Items from index 32 on get a position, a button and a list entry, but skip all
            // content setup, including the bit lookup below, which only runs for indices 0 to 31.
            if (i >= 32)
            {
                m_lcommonShopItem.Add(uiItem);
                continue;
            }
            // Bit i of m_uiTime, read through GetBitFlag_UInt32, decides whether item i shows the
            // sold-out marker.
            bool bflagSold = CTools.Instance().GetBitFlag_UInt32(SystemGlobal.ShopData[m_shopID].m_uiTime, i);
            scriptCommonShopItem.m_Sprite_SellOut.gameObject.SetActive(bflagSold);

            CData_Item_Element tItemElement = CData_Item.GetInstance().GetValue_ByItemID((int)lshopItem[i].uiItemID);
            // If the item ID is missing from the item table, the entry keeps only its position,
            // sold marker and button.
            if (!tItemElement.GetError())
            {
                scriptCommonShopItem.m_Label_ItemName.text = tItemElement.m_ItemName;

                GameObject ItemIOJB = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, scriptCommonShopItem.m_ItemIconPos.gameObject);
                // A new UIEquipPro is added to each pooled icon object and given the item ID and
                // count.
                UIEquipPro equipEntry = ItemIOJB.AddComponent<UIEquipPro>();
                if (equipEntry)
                {
                    equipEntry.SetItemPro((int)lshopItem[i].uiItemID);
                    equipEntry.ShowNum(lshopItem[i].usItemNum, true);
                }

                string moneySpriteName = string.Empty;
                string strMoneyNum = string.Empty;

                // The price text starts as the raw amount; the switch below may wrap it in an NGUI
                // color tag and sets the currency sprite and its size.
                strMoneyNum = SystemGlobal.ShopData[m_shopID].m_vecShopItem[i].uiMoneyNum.ToString();

                // CheckItem on the UIShop panel decides, per item ID, whether the need label
                // shows.
                bool need = Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).CheckItem((int)SystemGlobal.ShopData[m_shopID].m_vecShopItem[i].uiItemID);
                scriptCommonShopItem.m_Label_Need.gameObject.SetActive(need);
                CData_Item_Element buytTypeItemElement = CData_Item.GetInstance().GetValue_ByItemID(SystemGlobal.ShopData[m_shopID].m_vecShopItem[i].ucMoneyID);
                if (!buytTypeItemElement.GetError())
                {
                    // The currency is chosen by the money item's icon name. An icon not listed
                    // leaves the sprite name empty and the amount uncolored, unlike
                    // ChangeMoneyIcon, which falls back to the icon name.
                    switch (buytTypeItemElement.m_Icon)
                    {
                        case "item50":
							moneySpriteName = "item_diamond";
							((UIWidget)scriptCommonShopItem.m_Sprite_Buy).SetDimensions(46, 39);
                            strMoneyNum = "[FF00FF]" + strMoneyNum + "[-]";
                            break;
                        case "item51":
                            moneySpriteName = "item_gold";
                            ((UIWidget)scriptCommonShopItem.m_Sprite_Buy).SetDimensions(37, 37);
                            strMoneyNum = "[FFFF00]" + strMoneyNum + "[-]";
                            break;
                        case "item53":
                            moneySpriteName = "item_pvpcurrency";
                            ((UIWidget)scriptCommonShopItem.m_Sprite_Buy).SetDimensions(40, 40);
                            strMoneyNum = "[FFFF00]" + strMoneyNum + "[-]";
                            break;
                        case "item54":
                            moneySpriteName = "item_springcurrency";
                            ((UIWidget)scriptCommonShopItem.m_Sprite_Buy).SetDimensions(40, 40);
                            strMoneyNum = "[00FFFF]" + strMoneyNum + "[-]";
                            break;
                        case "item55":
                            moneySpriteName = "item_coin_55";
                            ((UIWidget)scriptCommonShopItem.m_Sprite_Buy).SetDimensions(40, 40);
                            strMoneyNum = "[00FFFF]" + strMoneyNum + "[-]";
                            break;
                        case "item56":
                            moneySpriteName = "item_coin_56";
                            ((UIWidget)scriptCommonShopItem.m_Sprite_Buy).SetDimensions(40, 40);
                            strMoneyNum = "[00FFFF]" + strMoneyNum + "[-]";
                            break;
                        case "item58":
                            moneySpriteName = "item_coin_58";
                            ((UIWidget)scriptCommonShopItem.m_Sprite_Buy).SetDimensions(40, 40);
                            strMoneyNum = "[00FFFF]" + strMoneyNum + "[-]";
                            break;
                        case "item62":
                            moneySpriteName = "item_coin_59";
                            ((UIWidget)scriptCommonShopItem.m_Sprite_Buy).SetDimensions(40, 40);
                            strMoneyNum = "[00FFFF]" + strMoneyNum + "[-]";
                            break;
                        default:
                            break;
                    }
                }

                scriptCommonShopItem.m_Sprite_Buy.spriteName = moneySpriteName;
                scriptCommonShopItem.m_Label_Buy.text = strMoneyNum;

                //打折部分
                {
                    // The discount compares the sale price with the item table's unit buy price
                    // for the same currency times the quantity, expressed in tenths.
                    float ItemOriginPrice = GetItemOriginPrice((int)SystemGlobal.ShopData[m_shopID].m_vecShopItem[i].uiItemID, SystemGlobal.ShopData[m_shopID].m_vecShopItem[i].ucMoneyID);
                    if (ItemOriginPrice > 0f)
                    {
                        int ItemNum = SystemGlobal.ShopData[m_shopID].m_vecShopItem[i].usItemNum;
                        // Example: a price of 80 for 5 items with a unit price of 20 gives 80 /
                        // (20 * 5) * 10 = 8.
                        float PriceX = ((float)SystemGlobal.ShopData[m_shopID].m_vecShopItem[i].uiMoneyNum) / (ItemOriginPrice * ItemNum) * 10f;
                        // Values at or below 0.1 are raised to 0.1, so the rounded value below
                        // becomes 0.
                        if (PriceX <= 0.1)
                        {
                            PriceX = 0.1f;
                        }
                        else if (PriceX >= 10f)
                        {
                            // The sale badge is hidden, but the label text below is still
                            // computed.
                            scriptCommonShopItem.m_GameObject_Sale.SetActive(false);
                        }
                        // Rounds half up by hand; for example, 7.5 truncates to 7, and the
                        // remainder 0.5 lifts it to 8.
                        int SaleV = (int)PriceX;
                        if (PriceX - SaleV >= 0.5f)
                        {
                            SaleV++;
                        }
                        scriptCommonShopItem.m_Label_SaleNum.text = SaleV.ToString();
                        scriptCommonShopItem.m_Label_Sale.gameObject.SetActive(false);
                        // For language ID 6 the label keeps the rounded tenths value and the extra
                        // sale label is shown. For other languages that label stays hidden and the
                        // number is replaced by a percent off.
                        if (CLanguage.m_CurLanguageID == 6)
                        {
                            scriptCommonShopItem.m_Label_Sale.gameObject.SetActive(true);
                        }
                        else
                        {
                            //非该语言时，折扣在1折到10折之间才显示百分比
                            if (PriceX >= 0.1 && PriceX <= 10f)
                            {
                                // Example: SaleV 8 gives 100 - 80, shown as "- 20 %"; a clamped
                                // 0.1 gives SaleV 0 and "- 100 %".
                                scriptCommonShopItem.m_Label_SaleNum.text = "- " + (100 - SaleV * 10).ToString() + " %";
                            }
                        }
                    }
                    else
                    {
                        // A zero origin price, from an unknown currency or a missing item row,
                        // means no discount badge.
                        scriptCommonShopItem.m_GameObject_Sale.SetActive(false);
                    }
                }  
            }

            m_lcommonShopItem.Add(uiItem);
        }
    }

    public void ReqForUnionMoney()
    {
        object[] objs = new object[] { };
		// Requests the union money with server call ID 1236 and an empty argument array.
		AppInvoker.CallServer(1236, objs);
    }

    public void ReceiveMessageForUnionMoney(CSMsgResponseGetGroupMoney responseMoney)
    {
        // Stores the group money as an int in the shared system data, then has the resource bar
        // redraw its union currency.
        UnitySystemConf.SystemData.m_iUnionMoney = (int)responseMoney.m_iGroupMoney;
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetUnion();
    }

    /// <summary>
    /// Returns the item's unit buy price in the column matching the money item ID, or 0 when the
    /// item row is missing.
    /// </summary>
    float GetItemOriginPrice(int itemID, int moneyID)
    {
        CData_Item_Element origin = CData_Item.GetInstance().GetValue_ByItemID(itemID);
        if (origin.GetError())
        {
            return 0f;
        }

        float tOriginM = 0f;

        switch (moneyID)
        {
            case 50:
                tOriginM = origin.m_BuyMoney50;
                break;
            case 51:
                tOriginM = origin.m_BuyMoney51;
                break;
            case 53:
                tOriginM = origin.m_BuyMoney53;
                break;
            case 54:
                tOriginM = origin.m_BuyMoney54;
                break;
            case 55:
                tOriginM = origin.m_BuyMoney55;
                break;
            case 56:
                tOriginM = origin.m_BuyMoney56;
                break;

            case 58:
                tOriginM = origin.m_BuyMoney58;
                break;
            case 62:
                tOriginM = origin.m_BuyMoney62;
                break;
            // Any other money ID returns 0, which CreateCommonShopItem treats as no discount.
            default:

                break;
        }
        return tOriginM;
    }

    /// <summary>
    /// Rebuilds the achievement tab from the goods for the achievement type of shop 104, placing
    /// unsold goods first and sold ones from the right end, and sets price, reward, lock and click
    /// state for each.
    /// </summary>
    void CreateAchievementShopItem()
    {
        // The shop-brush row for this ID gives the achievement type used to fetch goods; if that
        // row is missing, nothing is rebuilt.
        m_shopID = 104;
        CData_ShopBrush_Element tElement = CData_ShopBrush.GetInstance().GetValue_ByShopType((int)m_shopID);
        if (tElement.GetError())
        {
            return;
        }

        // The shared button map is reset together with this list, which also removes any
        // common-tab buttons it still holds.
        if (m_lachievementShopItem.Count > 0)
        {
            ResetShopItem(m_lachievementShopItem);
            ResetShopItem(m_BtnObj);
        }

        CData_Item_Element buyTypeItemElement = null;
        // Goods are visited in the order of the dictionary's Values, which sets their
        // left-to-right order among unsold and among sold goods.
        Dictionary<int, CData_ShopAchevement_Element> lAchievement = CData_ShopAchevement.GetInstance().GetValue_ByType(tElement.m_ShopAchievementType);
        int posIndex = 0;
        int soldIndex = 0;
        foreach (CData_ShopAchevement_Element tAchievement in lAchievement.Values)
        {
            buyTypeItemElement = null;

            GameObject uiItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ShopItemBig, m_uiUnionShop.m_ItemList2);
            // A null pool object or missing component stops the whole build, and the goods created
            // so far stay in place.
            if (null == uiItem)
            {
                return;
            }

            UI_ShopItemBigUI scriptAchievementItem = uiItem.GetComponent<UI_ShopItemBigUI>();
            if (null == scriptAchievementItem)
            {
                return;
            }

            scriptAchievementItem.m_Label_DescTip.text = tAchievement.m_GoodsName;
            scriptAchievementItem.m_Label_Desc.text = tAchievement.m_UnlockDescribe;

            string moneySpriteName = string.Empty;
            string strMoneyNum = string.Empty;

            int paytype = 0;
            int tCoid = 0;
            int tCoinNum = 0;
            int tCoid2 = 0;
            int tCoinNum2 = 0;

            // Up to two currencies are shown, taken in the order diamond, coin 1, coin 2. For
            // example, with no diamond cost and both coins set, coin 1 fills the first slot and
            // coin 2 the second; with a diamond cost, coin 2 is ignored.
            if (tAchievement.m_NeedDiamond > 0)
            {
                paytype++;
                tCoid = (int)Items.ITEM_TAG_DAIMOND;
                tCoinNum = tAchievement.m_NeedDiamond;
            }
            if(tAchievement.m_NeedCoin1 > 0)
            {
                paytype++;

                if(paytype == 1)
                {
                    tCoid = tAchievement.m_NeedCoin1;
                    tCoinNum = tAchievement.m_NeedCoinNum1;
                }
                else if(paytype == 2)
                {
                    tCoid2 = tAchievement.m_NeedCoin1;
                    tCoinNum2 = tAchievement.m_NeedCoinNum1;
                }
            }
            // Coin 2 is only considered while fewer than two currencies have been taken.
            if(paytype < 2 &&  tAchievement.m_NeedCoin2 > 0)
            {
                paytype++;
                if (paytype == 1)
                {
                    tCoid = tAchievement.m_NeedCoin2;
                    tCoinNum = tAchievement.m_NeedCoinNum2;
                }
                else if (paytype == 2)
                {
                    tCoid2 = tAchievement.m_NeedCoin2;
                    tCoinNum2 = tAchievement.m_NeedCoinNum2;
                }
            }

            // With no positive cost at all, neither price group is toggled and the prefab's
            // defaults stay.
            if(paytype == 1)
            {
                scriptAchievementItem.m_Price.SetActive(false);
                scriptAchievementItem.m_PriceOne.SetActive(true);
        
                // The currency item is looked up by the chosen ID, and ChangeMoneyIcon turns its
                // icon name into a sprite name and colored text.
                buyTypeItemElement = CData_Item.GetInstance().GetValue_ByItemID(tCoid);
                this.ChangeMoneyIcon(buyTypeItemElement.m_Icon, tCoinNum.ToString(),out moneySpriteName,out strMoneyNum);
                scriptAchievementItem.m_Sprite_BuyOne.spriteName = moneySpriteName;
                scriptAchievementItem.m_Label_BuyOne.text = strMoneyNum;
            }
            else if(paytype == 2)
            {
                scriptAchievementItem.m_Price.SetActive(true);
                scriptAchievementItem.m_PriceOne.SetActive(false);

                buyTypeItemElement = CData_Item.GetInstance().GetValue_ByItemID(tCoid);
                this.ChangeMoneyIcon(buyTypeItemElement.m_Icon, tCoinNum.ToString(), out moneySpriteName, out strMoneyNum);
                scriptAchievementItem.m_Sprite_Buy.spriteName = moneySpriteName;
                scriptAchievementItem.m_Label_Buy.text = strMoneyNum;

                buyTypeItemElement = CData_Item.GetInstance().GetValue_ByItemID(tCoid2);
                this.ChangeMoneyIcon(buyTypeItemElement.m_Icon, tCoinNum2.ToString(), out moneySpriteName, out strMoneyNum);
                scriptAchievementItem.m_Sprite_Buy2.spriteName = moneySpriteName;
                scriptAchievementItem.m_Label_Buy2.text = strMoneyNum;
            }

            GameObject ItemIOJB = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, scriptAchievementItem.m_ItemIconPos.gameObject);
            if (null == ItemIOJB)
            {
                return;
            }

            UIEquipPro itemEntry = ItemIOJB.AddComponent<UIEquipPro>();
            if (null == itemEntry)
            {
                return;
            }

            CData_Item_Element itemElement;
            // A positive diamond reward takes precedence; m_RewardItem is only shown when no
            // diamonds are rewarded.
            if (tAchievement.m_RewardDiamond > 0)
            {
                itemEntry.SetItemPro((int)Items.ITEM_TAG_DAIMOND);
                itemElement = CData_Item.GetInstance().GetValue_ByItemID((int)Items.ITEM_TAG_DAIMOND);
                if (itemElement != null)
                {
                    scriptAchievementItem.m_Label_ItemName.text = itemElement.m_ItemName + "x" + tAchievement.m_RewardDiamond.ToString();
                }
                scriptAchievementItem.m_Label_ItemNum.text = tAchievement.m_RewardDiamond.ToString();
            }
            else
            {
                itemEntry.SetItemPro(tAchievement.m_RewardItem);
                itemElement = CData_Item.GetInstance().GetValue_ByItemID(tAchievement.m_RewardItem);
                if (itemElement != null)
                {
                    scriptAchievementItem.m_Label_ItemName.text = itemElement.m_ItemName + "x" + tAchievement.m_RewardItemNum.ToString();
                }
                scriptAchievementItem.m_Label_ItemNum.text = tAchievement.m_RewardItemNum.ToString();       
            }

            //商品已购买
            bool bSoldOut = CTools.Instance().GetFlagStateForByteArray(UnitySystemConf.SystemData.m_AchevementItemsInfo, (ulong)tAchievement.m_GoodsID);
            // Purchase state is one flag per goods ID in m_AchevementItemsInfo, read with the
            // goods ID as the bit index.
            if(bSoldOut)
            {
                soldIndex++;
                // Sold goods fill from the right. For example, with 4 goods the first sold one
                // takes slot 4 - 1 = 3, at x = -300 + 280 * 3 = 540, and the next sold one takes
                // slot 2.
                float itemPos_x = m_achievementShopItemBasePos.x + m_achievementShopItemGapPos.x * (lAchievement.Count - soldIndex);
                uiItem.transform.localPosition = new Vector3(itemPos_x, m_achievementShopItemBasePos.y, 0);

                scriptAchievementItem.m_Sprite_SellOut.gameObject.SetActive(true);
            }
            else        // 未购买
            {
                posIndex++;
                // Unsold goods fill from the left: the first takes slot 0 at x -300, the second
                // slot 1 at x -20.
                float itemPos_x = m_achievementShopItemBasePos.x + m_achievementShopItemGapPos.x * (posIndex - 1); 
                uiItem.transform.localPosition = new Vector3(itemPos_x, m_achievementShopItemBasePos.y, 0);

                scriptAchievementItem.m_Sprite_SellOut.gameObject.SetActive(false);
            }

            // m_shopID was set to 104 at the top, so this branch runs for every goods.
            if (m_shopID == 104)
            {
                // Goods unlock once the union level reaches m_Value. A click handler is attached
                // only to unlocked, unsold goods, while locked ones show the lock sprite.
                if (UnitySystemConf.SystemData.m_UnionInfo.m_ucLevel >= tAchievement.m_Value)
                {
                    scriptAchievementItem.m_Sprite_SellLock.gameObject.SetActive(false);
                    if (!bSoldOut)
                    {
                        UIEventListener.Get(scriptAchievementItem.m_Button_choose).onClick = this.OnAchievementShopItemClicked;
                    }
                }
                else
                {
                    scriptAchievementItem.m_Sprite_SellLock.gameObject.SetActive(true);
                }
            }

            uiItem.SetActive(true);

            // Every goods registers its button under its goods ID, including locked and sold ones,
            // which get no click handler.
            m_BtnObj.Add(scriptAchievementItem.m_Button_choose, (int)tAchievement.m_GoodsID);
            m_lachievementShopItem.Add(uiItem);
        }
    }

    public void AchevementItemsInfo_ReceiveEvent(S2CMsgResBuyAchieveShopItem temp)
    {
        // Rebuilds only while the panel is active; otherwise the next tab click or activation
        // shows the new state.
        if (Actived)
        {
            CreateAchievementShopItem();
            RefreshAchievementRedPoint();
        }
    }
    /// <summary>
    /// Instance flags, so each shop voice plays only on the first diamond or coin purchase during
    /// this panel's life; nothing shown resets them.
    /// </summary>
    bool isFirstbuydiamand = false;
    bool isFirstbuygold = false;
    public void PlayBuySucAni(MoneyType mnyType)
    {
        switch (mnyType)
        {
            case MoneyType.diamond:
                if (!isFirstbuydiamand)
                {
                    isFirstbuydiamand = true;
                    if (!string.IsNullOrEmpty(buydiamandAudio))
                        MusicPlayer.StartPlayMusic(buydiamandAudio, false, 1.0f);
                }
                break;
            case MoneyType.coin:
                if (!isFirstbuygold)
                {
                    isFirstbuygold = true;
                    if (!string.IsNullOrEmpty(buygoldAudio))
                        MusicPlayer.StartPlayMusic(buygoldAudio, false, 1.0f);
                }
                break;
            default:
                break;
        }
    }

    #region 普通商店
    void OnCommonShopItemClicked(GameObject go)
    {
        // Ignores buttons not registered by the current build.
        if (!m_BtnObj.ContainsKey(go))
        {
            return;
        }

        int index = m_BtnObj[go];

        // Entries with a quantity of 0 are ignored unless m_shopID is 1.
        if (SystemGlobal.ShopData[m_shopID].m_vecShopItem[index].usItemNum == 0 && m_shopID != 1)
        {
            return;
        }

        // Sold state is read from the UI marker, so a marker set by RefreshBuyGoods also blocks
        // later clicks.
        bool bIsSellOut = m_lcommonShopItem[index].GetComponent<UI_ShopItemCommonUI>().m_Sprite_SellOut.gameObject.activeSelf;
        if (bIsSellOut)
        {
            return;
        }

        //钻石不足
        if (SystemGlobal.ShopData[m_shopID].m_vecShopItem[index].ucMoneyID == (int)Items.ITEM_TAG_DAIMOND)
        {
            // Only diamond prices are checked here. For example, a price of 300 while holding 250
            // opens the go-to-charge prompt and stops; other currencies go straight to the item
            // info frame.
            int needD = (int)SystemGlobal.ShopData[m_shopID].m_vecShopItem[index].uiMoneyNum;
            if (needD > UnitySystemConf.SystemData.m_uiDamond)
            {
                m_uiUnionShop.m_GameObject_GoToCharge.SetActive(true);
                return;
            }
        }
    
        // The item info frame gets the shop ID and the entry index, which point back into
        // SystemGlobal.ShopData.
        UIItemInfo.ItemShowInfo _itemShowInfo = new UIItemInfo.ItemShowInfo()
        {
            _openFrom = UIItemInfo.OpenFrom.shop,
            shopId = m_shopID,
            index = index
        };

        // Opened at dialog priority, above this full-screen panel.
        Mgr.UI.Active(FrameID.FRAME_ITEMINFO, _itemShowInfo,true, eUIPrioType.Prio_Dialog);
    }
    #endregion

    #region 成就商店

    void OnAchievementShopItemClicked(GameObject go)
    {
        if (m_BtnObj.ContainsKey(go))
        {
            // The index field receives the goods ID stored in m_BtnObj, not a list position.
            UIAchievementItemInfo.AchievementItemData itemData = new UIAchievementItemInfo.AchievementItemData()
            {
                index = m_BtnObj[go],
                shopId = m_shopID
            };

            Mgr.UI.Active(FrameID.FRAME_ACHIEVEMENTITEMINFO, itemData, true,eUIPrioType.Prio_Default);
        }
    }

    #endregion

    //显示刷新时间
    void ShowTime()
    {
        // Finds the first configured refresh hour later than the current server hour and shows it,
        // or shows the first hour with the next-day text when none is left today.
        DateTime serverTm = CTools.Instance().GetServerTm();
        int ucHour = serverTm.Hour;

        CData_ShopBrush_Element brushELe = CData_ShopBrush.GetInstance().GetValue_ByShopType((int)UIShop.ShopID.UnionCommon);
        int[] tTime = brushELe.m_Time;
        int timeIndex = 0;
        bool bCanrefresh = false;

        // Example with hours {9, 12, 21} at 14:00: slots 9 and 12 are passed, 21 is later, so
        // timeIndex is 2 and the same-day text is used. At 22:00 nothing is later, so timeIndex
        // returns to 0 and the next-day text shows 9.
        for (int c = 0; c < brushELe.m_Time.Length; ++c)
        {
            timeIndex = c;
            if (ucHour < tTime[c])
            {
                bCanrefresh = false;
                break;
            }
            bCanrefresh = true;
            timeIndex = 0;
        }
        int tDay = 0;
        if (bCanrefresh)
        {
            tDay = 1;
        }

        string tTextHour = string.Empty;
        if (tDay == 0)
        {
            tTextHour = DataHelper.GetValue_ByIndex_AttributeName("ShopRefreshTime").m_Name;
        }
        else
        {
            tTextHour = DataHelper.GetValue_ByIndex_AttributeName("ShopRefreshDay").m_Name;
        }

        // The chosen hour goes through ChangeTimeByTimeZoneEx before it replaces %d in the text.
        string ssthours = CTools.Instance().ChangeTimeByTimeZoneEx(tTime[timeIndex]);

        m_uiUnionShop.m_Label_RefreshTime.text = tTextHour.Replace("%d", ssthours.ToString());
    }

    /// <summary>
    /// Turns a currency item's icon name into a sprite name and an amount wrapped in an NGUI color
    /// tag. An unlisted icon name is used as the sprite itself, with the amount left plain.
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
            case "item55":
                tSprite = "item_coin_55";
                tLbabel = "[00FFFF]" + tMoney + "[-]";
                break;
            case "item56":
                tSprite = "item_coin_56";
                tLbabel = "[00FFFF]" + tMoney + "[-]";
                break;
            case "item58":
                tSprite = "item_coin_58";
                tLbabel = "[00FFFF]" + tMoney + "[-]";
                break;
            case "item62":
                tSprite = "item_coin_59";
                tLbabel = "[00FFFF]" + tMoney + "[-]";
                break;
            default:
                tSprite = tName;
                tLbabel = tMoney;
                break;
        }
    }

    #region //刷新商店 UI界面

    void OnRefreshShopClicked(GameObject go)
    {
        CData_ShopBrush_Element tElement = CData_ShopBrush.GetInstance().GetValue_ByShopType((int)UIShop.ShopID.UnionCommon);
        int[] tMoneyEle = tElement.m_Money;
        int tTMoney = 0;

		if (!SystemGlobal.ShopData.ContainsKey((int)UIShop.ShopID.UnionCommon))
        {
			return;
        }
		int tCount = SystemGlobal.ShopData[(int)UIShop.ShopID.UnionCommon].m_ucRefreshCount;
        // m_Money holds triples of min count, max count and cost. For example, {0, 2, 10, 3, 5,
        // 20} with 4 refreshes used gives a cost of 20. When ranges overlap the last match wins,
        // and a count outside every range costs 0.
        for (int i = 0; i < tMoneyEle.Length / 3; i++)
        {
            if (tCount >= tMoneyEle[i * 3] && tCount <= tMoneyEle[i * 3 + 1])
            {
                tTMoney = tMoneyEle[i * 3 + 2];
            }
        }

        string tName = string.Empty;
        CData_Item_Element tItemElement = CData_Item.GetInstance().GetValue_ByItemID(tElement.m_MoneyID);
        // The currency's display name, used in both dialog texts; it stays empty if the item row
        // lookup returns null.
        if (tItemElement != null)
        {
            tName = tItemElement.m_ItemName;
        }

        int currentMoney = 0;
        // Reads the player's balance of the refresh currency. Money IDs not handled here leave the
        // balance at 0, so any positive cost takes the insufficient branch.
        switch ((MoneyID)tElement.m_MoneyID)
        {
            case MoneyID.Money_ID_None:
                break;
            case MoneyID.Money_ID_Diamond:
                currentMoney = UnitySystemConf.SystemData.m_uiDamond;
                break;
            case MoneyID.Money_ID_Gold:
                currentMoney = UnitySystemConf.SystemData.m_uiGold;
                break;
            case MoneyID.Money_ID_Fatigue:
                currentMoney = UnitySystemConf.SystemData.m_ucFatigue;
                break;
            case MoneyID.Money_ID_ArenaGold:
                currentMoney = UnitySystemConf.SystemData.m_uiArenaGold;
                break;
            case MoneyID.Money_ID_BossGold:
                currentMoney = UnitySystemConf.SystemData.m_uiCursadeGold;
                break;
            case MoneyID.Money_ID_MedalGold:
                currentMoney = UnitySystemConf.SystemData.m_uiMedalGold;
                break;
            case MoneyID.Money_ID_HunterMoney:
                currentMoney = UnitySystemConf.SystemData.m_HunterMoney;
                break;
            case MoneyID.Money_ID_KingMedal:
                currentMoney = UnitySystemConf.SystemData.m_iKingMedal;
                break;
            case MoneyID.Money_ID_Union:
                currentMoney = UnitySystemConf.SystemData.m_iUnionMoney;
                break;
            default:
                break;
        }

        // Not enough money: the dialog shows the charge group and hides its refresh button, so no
        // refresh can be confirmed.
        if (currentMoney < tTMoney)
        {
            CData_AttributeName_Element tElement2 = DataHelper.GetValue_ByIndex_AttributeName("ShopRefreshText3");
            if (tElement2 != null)
            {
                m_uiUnionShop.m_Label_BuyConfirmText2.text = tElement2.m_Name.Replace("%d", tName);
            }
            string strNum = tCount.ToString();
            tElement2 = DataHelper.GetValue_ByIndex_AttributeName(tElement.m_ShopRefreshTips);
            if (tElement2 != null)
            {
                m_uiUnionShop.m_Label_BuyConfirmnums2.text = tElement2.m_Name.Replace("%d", strNum);
            }

            m_uiUnionShop.m_UI_BuyShopRefresh.SetActive(true);
            m_uiUnionShop.m_GameObject_charge.SetActive(true);
            m_uiUnionShop.m_button_BuyShopRefresh.SetActive(false);
        }
        else
        {
            // Example: a cost of 20 gives "20" followed by the currency name, placed into the
            // confirm text at %d.
            string text = tTMoney.ToString() + tName;
            CData_AttributeName_Element tElement2 = DataHelper.GetValue_ByIndex_AttributeName(tElement.m_ShopConfirmTips);
            if (tElement2 != null)
            {
                m_uiUnionShop.m_Label_BuyConfirmText.text = tElement2.m_Name.Replace("%d", text);
            }

            string strNum = tCount.ToString();
            tElement2 = DataHelper.GetValue_ByIndex_AttributeName(tElement.m_ShopRefreshTips);
            if (tElement2 != null)
            {
                m_uiUnionShop.m_Label_BuyConfirmnums.text = tElement2.m_Name.Replace("%d", strNum);
            }

            m_uiUnionShop.m_UI_BuyShopRefresh.SetActive(true);
            m_uiUnionShop.m_GameObject_charge.SetActive(false);
            m_uiUnionShop.m_button_BuyShopRefresh.SetActive(true);
            // Called only on the affordable path, so the max-count text can replace the count
            // label shown in this branch.
            RefreshState();
        }
    }

    void RefreshState()
    {
        int tCount = SystemGlobal.ShopData[(int)UIShop.ShopID.UnionCommon].m_ucRefreshCount;
        // A refresh count of 9999 or more hides the refresh button and replaces the count label
        // with the max-refresh text.
        if (tCount < 9999)
        {
            m_uiUnionShop.m_Button_Refresh.SetActive(true);
        }
        else
        {
            m_uiUnionShop.m_Button_Refresh.SetActive(false);
            m_uiUnionShop.m_Label_BuyConfirmnums.text = DataHelper.GetValue_ByIndex_AttributeName("ShopRefreshTextMax").m_Name;
        }
    }

    #endregion

    public void RefreshAchievementRedPoint()
    {
        // Unity's object test also treats a destroyed UI component as absent, so calling this
        // before InitView or after teardown does nothing.
        if (!m_uiUnionShop)
        {
            return;
        }

        m_uiUnionShop.m_Sprite_ShopRed2.gameObject.SetActive(IsAchievementRedPointShow());
    }

    public bool IsAchievementRedPointShow()
    {
        bool bIsShow = false;

        // With no union info there is no level to compare against, so no red dot shows.
        if (UnitySystemConf.SystemData.m_UnionInfo == null)
        {
            return false;
        }

        CData_ShopBrush_Element tElement = CData_ShopBrush.GetInstance().GetValue_ByShopType(104);
        if (tElement.GetError())
        {
            return bIsShow;
        }

        Dictionary<int, CData_ShopAchevement_Element> lAchievement = CData_ShopAchevement.GetInstance().GetValue_ByType(tElement.m_ShopAchievementType);
        foreach (CData_ShopAchevement_Element tAchievement in lAchievement.Values)
        {
            bool bSoldOut = CTools.Instance().GetFlagStateForByteArray(UnitySystemConf.SystemData.m_AchevementItemsInfo, (ulong)tAchievement.m_GoodsID);
            // Shows the dot as soon as one goods is unlocked by union level and not yet bought,
            // using the same checks CreateAchievementShopItem uses to attach click handlers.
            if (UnitySystemConf.SystemData.m_UnionInfo.m_ucLevel >= tAchievement.m_Value && !bSoldOut)
            {
                bIsShow = true;
                break;
            }
        }

        return bIsShow;
    }

    public bool IsNeedRefreshCommonShopItem()
    {
        CData_ShopBrush_Element brushELe = CData_ShopBrush.GetInstance().GetValue_ByShopType((int)UIShop.ShopID.UnionCommon);
        if (brushELe.GetError())
        {
            return false;
        }

        // Same conversion from server seconds to local time as in OnShopDataReceived.
        DateTime dtStart = DateTime.Parse(DateTime.Now.ToString("1970-01-01 00:00:00"));
        DateTime dt = dtStart.AddSeconds(CTools.Instance().GetSeverTime()).ToLocalTime();

        int lastrefreshHour = m_lastRefreshTime.Hour;   //上次刷新小时
        int needRefreshHour = brushELe.m_Time[0];       //下次刷新小时
        // Picks the first configured hour later than the last refresh hour; if there is none, it
        // keeps m_Time[0]. For example, m_Time {9, 21} with a last refresh at 10:00 gives 21
        // today.
        for (int i = 0; i < brushELe.m_Time.Length; i++)
        {
            if (lastrefreshHour < brushELe.m_Time[i])
            {
                needRefreshHour = brushELe.m_Time[i];
                break;
            }
        }

        int refreshCount = brushELe.m_Time.Length;

        int refreshDay = dt.Day;
        int refreshMonth = dt.Month;
        int refreshYear = dt.Year;

        // Rolls to the next day only when no later slot exists today: the last refresh was at or
        // after the final configured hour and the current hour has not wrapped below it. The
        // target is then the first slot of the next day, whatever hour that slot is.
        if (needRefreshHour == brushELe.m_Time[0] && lastrefreshHour >= brushELe.m_Time[refreshCount - 1] && dt.Hour >= lastrefreshHour)
        {
            refreshDay = dt.Day + 1;

            int maxDay = MaxDayInMonth(dt.Year, dt.Month);
            if (refreshDay > maxDay)
            {
                refreshDay = 1;
                refreshMonth = dt.Month + 1;
                if (refreshMonth > 12)
                {
                    refreshMonth = 1;
                    refreshYear = dt.Year + 1;
                }
            }
        }

        // Builds the target refresh time on the whole hour, using the date that may have rolled to
        // the next day, month or year above.
        DateTime dtNeedEndTime = new DateTime(refreshYear, refreshMonth, refreshDay, needRefreshHour, 0, 0);

        uint needEndStamp = CTools.Instance().GenerateTimeStamp_Int64(dtNeedEndTime);
        uint nowStamp = CTools.Instance().GenerateTimeStamp_Int64(dt);
        // Returns true only when the current stamp is more than 3 past the target stamp and no
        // open request is pending.
        if (nowStamp > needEndStamp + 3u && !m_bIsSend)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Leap years are taken as any year divisible by 4; a month outside 1 to 12 returns 31.
    /// </summary>
    public int MaxDayInMonth(int year, int month)
    {
        bool isLeapYear = false;
        if (year % 4 == 0)
        {
            isLeapYear = true;
        }

        switch (month)
        {
            case 1:
            case 3:
            case 5:
            case 7:
            case 8:
            case 10:
            case 12:
                {
                    return 31;
                }

            case 4:
            case 6:
            case 9:
            case 11:
                {
                    return 30;
                }

            case 2:
                {
                    if (isLeapYear)
                    {
                        return 29;
                    }
                    else
                    {
                        return 28;
                    }
                }

            default:
                return 31;
        }
    }

    /// <summary>
    /// timeGapNow collects frame time; once it passes timeGap, one second, the refresh check runs
    /// and the counter restarts.
    /// </summary>
    private float timeGapNow = 0f;
    private float timeGap = 1f;

    public override void Update()
    {
        base.Update();

        timeGapNow += Time.deltaTime;

        // The check runs only after more than one second has built up, not every frame.
        if (timeGapNow <= timeGap)
        {
            return;
        }
        timeGapNow = 0;
        
        if (IsNeedRefreshCommonShopItem())
        {
            // The flag is set before sending so later polls return false until OnShopDataReceived
            // clears it.
            m_bIsSend = true;
            UishopMessage.GetInstance().SendShopInfo(C2SMsgOpenPlayerShop_Req.ReqType.ReqType_Open, (byte)UIShop.ShopID.UnionCommon);
        }
    }
}
