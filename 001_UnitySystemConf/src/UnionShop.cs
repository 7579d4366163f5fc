/*
 * Runs the union shop panel, which has two tabs: a server-supplied common shop laid out in a
 * two-row grid, and an achievement shop built from config tables whose items unlock by union
 * level. Server data arrives through OnShopDataReceived, which records the refresh time and then
 * activates the panel and builds the common tab after a short coroutine delay. Update polls about
 * once a second and asks the server for the common shop again once the next configured refresh
 * hour has passed. Both tabs share m_BtnObj, which maps buttons to the values click handlers read,
 * and m_shopID, which each tab builder overwrites.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal class UnionShop : UIBasePanel
{
    /// <summary>
    /// Shop that the click handlers and the refresh confirm act on. Incoming shop data overwrites
    /// it, and so does each tab builder, so it names whichever tab was built last.
    /// </summary>
    private byte m_shopID;
    public string entershopAudio = "shopgirl_v1";
    public string buydiamandAudio = "shopgirl_v2";
    public string buygoldAudio = "shopgirl_v3";
    public string refreshshopAudio = "shopgirl_v4";
    /// <summary>
    /// Common tab item objects in server order. The index that m_BtnObj stores for a button also
    /// indexes this list in RefreshBuyGoods and in the sold-out check.
    /// </summary>
    private List<GameObject> m_lcommonShopItem;
    private List<GameObject> m_lachievementShopItem;
    private UI_UnionShopUI m_uiUnionShop;
    /// <summary>
    /// Common grid layout: the base is the top-left cell, the gap's x steps one column, and the
    /// gap's y drops to the second row.
    /// </summary>
    private Vector2 m_commonShopItemBasePos;
    private Vector2 m_commonShopItemGapPos;
    /// <summary>
    /// Achievement layout is a single row at the base y, with slots gap.x apart.
    /// </summary>
    private Vector2 m_achievementShopItemBasePos;
    private Vector2 m_achievementShopItemGapPos;
    //记录刷新时间  
    private DateTime m_lastRefreshTime;
    /// <summary>
    /// True while an open request for the common shop is outstanding. It is set when a request is
    /// sent and cleared in OnShopDataReceived, so the timed check in Update does not resend every
    /// second.
    /// </summary>
    private bool m_bIsSend;
    /// <summary>
    /// Guards the one-time capture of the original title and background positions in
    /// SetScreenAdapt.
    /// </summary>
    private bool bInitScreenAdapt;
    /// <summary>
    /// Maps each item's choose button to the value read on click: its index in the common tab or
    /// its goods ID in the achievement tab. A builder clears it and destroys its keys when it
    /// rebuilds over existing items.
    /// </summary>
    private Dictionary<GameObject, int> m_BtnObj = new Dictionary<GameObject, int>();
    //定时检测刷新时间  
    private float timeGap = 1f;
    private Vector3 m_TopBGVec3;
    private Vector3 m_Bg6Vec3;
    /// <summary>
    /// Each purchase voice plays only on the first purchase of that kind. These flags are set on
    /// first play and not cleared anywhere in this class.
    /// </summary>
    private bool isFirstbuydiamand = false;
    private bool isFirstbuygold = false;
    /// <summary>
    /// Seconds accumulated since the last refresh check in Update; compared against timeGap.
    /// </summary>
    private float timeGapNow = 0f;
    public UnionShop(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
	{
		m_lachievementShopItem = new List<GameObject>();
		m_lcommonShopItem = new List<GameObject>();
		m_commonShopItemBasePos = new Vector2(-320, 110);
		m_commonShopItemGapPos = new Vector2(210, -230);
		m_achievementShopItemBasePos = new Vector2(-300, 0);
		m_achievementShopItemGapPos = new Vector2(280, 0);
		m_bIsSend = false;
		bFullScreenUI = true;
		bHistory = true;
	}

    /// <summary>
    /// Moves the top title up and the bottom background down by the adapter's vertical delta,
    /// measured from their first-seen positions. Does nothing before InitView has found the UI
    /// component, or when the screen is not full-screen but adapts by camera field of view.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (m_uiUnionShop == null)
        {
            return;
        }
        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
        if (!adapt.m_bUseFullScreen && adapt.m_bUseCameraFov) return;

        // The title's and the bottom background's starting positions are cached once, so repeated
        // calls apply the offset to the original spot instead of stacking it.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            this.m_TopBGVec3 = m_uiUnionShop.m_TopTitle.transform.localPosition;
            this.m_Bg6Vec3 = m_uiUnionShop.m_Sprite_Bg6.transform.localPosition;
        }
        float vec3_x = this.m_TopBGVec3.x;
        float vec3_y = this.m_TopBGVec3.y + adapt.m_fAdaptDeltaY;
        float vec3_z = this.m_TopBGVec3.z;
        //上方条屏幕适配
        m_uiUnionShop.m_TopTitle.transform.localPosition = new Vector3(vec3_x, vec3_y, vec3_z);

        vec3_x = this.m_Bg6Vec3.x;
        vec3_y = this.m_Bg6Vec3.y - adapt.m_fAdaptDeltaY;
        vec3_z = this.m_Bg6Vec3.z;
        m_uiUnionShop.m_Sprite_Bg6.transform.localPosition = new Vector3(vec3_x, vec3_y, vec3_z);


    }

    //初始化界面  
    protected override void InitView()
    {
        base.InitView();
        m_uiUnionShop = FrameObj.GetComponent<UI_UnionShopUI>();
        // Must come after m_uiUnionShop is assigned, since SetScreenAdapt returns early while it
        // is null.
        SetScreenAdapt();
        UIEventListener.Get(m_uiUnionShop.m_Button_Shop1).onClick = OnCommonUnionShopClicked;
        UIEventListener.Get(m_uiUnionShop.m_Button_Shop2).onClick = OnAchievementUnionShopClicked;
        UIEventListener.Get(m_uiUnionShop.m_CloseButton).onClick = OnCloseUnionShopClicked;
        UIEventListener.Get(m_uiUnionShop.m_Button_Refresh).onClick = OnRefreshShopClicked;

        UIEventListener.Get(m_uiUnionShop.m_Button_BuyConfirm2).onClick = OnCloseBuyConfirmClicked;
        UIEventListener.Get(m_uiUnionShop.m_Button_BuyConfirm).onClick = OnConfirmRefreshCommonShopItemClicked;
        UIEventListener.Get(m_uiUnionShop.m_Button_BuyClose).onClick = OnCloseRefreshCommonShopItemClicked;

        //另增加去充值按钮
        UIEventListener.Get(m_uiUnionShop.m_Button_GoToCharge).onClick = OnButtonGoToChargeClicked;
        UIEventListener.Get(m_uiUnionShop.m_Button_GoToChargeClose).onClick = OnCloseGoToChargelicked;

        // Tab labels come from each shop's configured title text and are empty if either table
        // lookup fails.
        m_uiUnionShop.m_Label_Shop1.text = GetShopTextByShopType(UIShop.ShopID.UnionCommon);
        m_uiUnionShop.m_Label_Shop2.text = GetShopTextByShopType(UIShop.ShopID.UnionAchievement);
    }

    /// <summary>
    /// Opens the recharge frame, then hides the go-to-charge popup that OnCommonShopItemClicked
    /// shows when diamonds fall short.
    /// </summary>
    public void OnButtonGoToChargeClicked(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP);
        OnCloseGoToChargelicked(null);
    }
    public void OnCloseGoToChargelicked(GameObject go)
    {
        m_uiUnionShop.m_GameObject_GoToCharge.SetActive(false);
    }

    public string GetShopTextByShopType(UIShop.ShopID shopID)
    {
        string retString = string.Empty;
        // Looks up the shop type's config row, then the attribute-name row its title index points
        // to. An error in either lookup leaves the result as an empty string.
        CData_ShopBrush_Element element = CData_ShopBrush.GetInstance().GetValue_ByShopType((int)shopID);
        if (element.GetError() == false)
        {
            CData_AttributeName_Element attriElement = CData_AttributeName.GetInstance().GetValue_ByIndex(element.m_TitlePaperText);
            if (attriElement.GetError() == false)
            {
                retString = attriElement.m_Name;
            }
        }

        return retString;
    }
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Asks the main shop panel for GetNeedItemID before showing the tips object and updating
        // the achievement red point; the same panel's CheckItem drives the need marker on common
        // items.
        Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).GetNeedItemID();
        m_uiUnionShop.m_GameObject_ShopTips.SetActive(true);
        RefreshAchievementRedPoint();

    }
    public override void DeActive()
    {
        base.DeActive();
    }

    void OnCloseRefreshCommonShopItemClicked(GameObject go)
    {
        m_uiUnionShop.m_UI_BuyShopRefresh.SetActive(false);
    }
    void OnConfirmRefreshCommonShopItemClicked(GameObject go)
    {
        // Refreshes whatever shop m_shopID names, which is the last tab built. It plays the
        // refresh voice if one is set and then closes the confirm popup.
        UishopMessage.GetInstance().SendShopInfo(C2SMsgOpenPlayerShop_Req.ReqType.ReqType_Refresh, m_shopID);
        //播放刷新声音
        if (!string.IsNullOrEmpty(refreshshopAudio))
        {
            MusicPlayer.StartPlayMusic(refreshshopAudio, false, 1f, true);
        }
        OnCloseRefreshCommonShopItemClicked(null);
    }
    public void RefMoney()
    {
    }
    public void OnCommonUnionShopClicked(GameObject go)
    {
        //Show com shop list, hide Achievement shop list  
        m_uiUnionShop.m_GameObject_ShopList1.SetActive(true);
        m_uiUnionShop.m_GameObject_ShopList2.SetActive(false);
        // The selected tab's button is disabled and the other one enabled, so only the inactive
        // tab can be clicked.
        m_uiUnionShop.m_Button_Shop1.GetComponent<UIButton>().isEnabled = false;
        m_uiUnionShop.m_Button_Shop2.GetComponent<UIButton>().isEnabled = true;

        // Rebuilds the common items from the cached shop data on every switch.
        OpenCommonShop();
    }

    public void OnAchievementUnionShopClicked(GameObject go)
    {
        //Show Achievement shop list, hide com shop list  
        m_uiUnionShop.m_GameObject_ShopList1.SetActive(false);
        m_uiUnionShop.m_GameObject_ShopList2.SetActive(true);
        m_uiUnionShop.m_Button_Shop1.GetComponent<UIButton>().isEnabled = true;
        m_uiUnionShop.m_Button_Shop2.GetComponent<UIButton>().isEnabled = false;

        // Rebuilds the achievement items from config on every switch.
        CreateAchievementShopItem();
    }
    public void ReqForOpenUnionShop()
    {
        // Marks a request pending so Update does not send another open request until
        // OnShopDataReceived clears the flag.
        m_bIsSend = true;
        UishopMessage.GetInstance().SendShopInfo(C2SMsgOpenPlayerShop_Req.ReqType.ReqType_Open, (int)UIShop.ShopID.UnionCommon);
    }

    void OnCloseBuyConfirmClicked(GameObject go)
    {
        m_uiUnionShop.m_UI_BuyShopRefresh.SetActive(false);
    }
    public void RefreshBuyGoods(int index)
    {
        // Marks the common item at index as sold out. The index is the value m_BtnObj holds for
        // that item's button and must be within m_lcommonShopItem.
        UI_ShopItemCommonUI sic = m_lcommonShopItem[index].GetComponent<UI_ShopItemCommonUI>();
        if (sic)
        {
            sic.m_Sprite_SellOut.gameObject.SetActive(true);
        }
    }
    public void OnCloseUnionShopClicked(GameObject go)
    {
        // Deactivates the panel, then asks the UI manager to show the last linked panel and close
        // this frame.
        DeActive();
        Mgr.UI.ShowLastLinkAndClosePanel(frameID, string.Empty);
    }
    //数据到达，设置商店信息数据  
    public void OnShopDataReceived(ShopReceiveWrap shopData)
    {
        // Takes the shop ID from the data, although OpenCommonShop resets it to the common shop
        // once the view is rebuilt.
        m_shopID = shopData.m_ucShopID;
        //记录当前刷新时间  
        DateTime dtStart;
        DateTime dtNow = DateTime.Now;
        //Unity使用的是通用时间，通过下面方法将当前时间格式化  
        dtStart = DateTime.Parse(dtNow.ToString("1970-01-01 00:00:00"));
        // Server time is seconds since 1970. Adding it to the parsed epoch and converting to local
        // time gives the refresh moment whose hour IsNeedRefreshCommonShopItem compares against.
        m_lastRefreshTime = dtStart.AddSeconds(CTools.Instance().GetSeverTime()).ToLocalTime();
        m_bIsSend = false;

        // The view is rebuilt half a second later through a coroutine hosted on MonoMethodUtil
        // rather than here.
        MonoMethodUtil.Instance.StartCoroutine(WaitAndRefresh(0.5f));
    }

    /// <summary>
    /// After the delay, activates this frame, selects the common tab, updates the refresh-time
    /// label and builds the common items. It relies on m_uiUnionShop being set once the frame is
    /// active.
    /// </summary>
    System.Collections.IEnumerator WaitAndRefresh(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Mgr.UI.Active(FrameID.FRAME_UNIONSHOP);
        //Show com shop list, hide Achievement shop list  
        m_uiUnionShop.m_GameObject_ShopList1.SetActive(true);
        m_uiUnionShop.m_GameObject_ShopList2.SetActive(false);
        m_uiUnionShop.m_Button_Shop1.GetComponent<UIButton>().isEnabled = false;
        m_uiUnionShop.m_Button_Shop2.GetComponent<UIButton>().isEnabled = true;
        ShowTime();
        OpenCommonShop();
    }

    public void OpenCommonShop()
    {
        m_shopID = (byte)UIShop.ShopID.UnionCommon;
        // Builds nothing when the cached data lacks the common shop or has no items, so any
        // existing items stay as they are.
        if (!SystemGlobal.ShopData.ContainsKey(m_shopID))
            return;
        ShopReceiveWrap.ShopItem[] vec = SystemGlobal.ShopData[m_shopID].m_vecShopItem;
        if (vec.Length > 0)
        {
            CreateCommonShopItem(vec);
        }
    }
    /// <summary>
    /// Destroys every object in the list and empties it. Used before a tab is rebuilt.
    /// </summary>
    public void ResetShopItem(List<GameObject> lShopItem)
    {
        foreach (GameObject item in lShopItem)
        {
            UnityEngine.Object.Destroy(item);
        }
        lShopItem.Clear();
    }

    /// <summary>
    /// Destroys every key object and empties the map, dropping the stored values.
    /// </summary>
    public void ResetShopItem(Dictionary<GameObject, int> lShopItem)
    {
        foreach (KeyValuePair<GameObject, int> item in lShopItem)
        {
            UnityEngine.Object.Destroy(item.Key);
        }
        lShopItem.Clear();
    }

    //创建物品  
    private void CreateCommonShopItem(ShopReceiveWrap.ShopItem[] lshopItem)
    {
        m_shopID = (byte)UIShop.ShopID.UnionCommon;
        // Existing items and all button mappings are discarded first, so the indexes in m_BtnObj
        // match the new list.
        if (m_lcommonShopItem.Count > 0)
        {
            ResetShopItem(m_lcommonShopItem);
            ResetShopItem(m_BtnObj);
        }

        for (int i = 0; i < lshopItem.Length; i++)
        {
            GameObject shopitem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ShopItemCommon, m_uiUnionShop.m_ItemList1);
            UI_ShopItemCommonUI sic = shopitem.GetComponent<UI_ShopItemCommonUI>();
            // Items fill the grid column by column, with i / 2 as the column and i % 2 as the row.
            // Example: i = 3 gives x = -320 + 210 * 1 = -110 and y = 110 - 230 = -120.
            float offset_x = m_commonShopItemBasePos.x + m_commonShopItemGapPos.x * (i / 2);
            float offset_y = (i % 2 == 0) ? m_commonShopItemBasePos.y : (m_commonShopItemBasePos.y + m_commonShopItemGapPos.y);
            shopitem.transform.localPosition = new Vector3(offset_x, offset_y);
            UIEventListener.Get(sic.m_Button_choose).onClick = OnCommonShopItemClicked;
            m_BtnObj.Add(sic.m_Button_choose, i);
            // Sold-out state is bit i of the 32-bit m_uiTime field, so only the first 32 items get
            // details filled in. Later items are still placed and given buttons.
            if (i < 32)
            {
                bool soldOut = CTools.Instance().GetBitFlag_UInt32(SystemGlobal.ShopData[(byte)m_shopID].m_uiTime, i);
                sic.m_Sprite_SellOut.gameObject.SetActive(soldOut);

                // Name, icon, price and discount are filled only when the item ID exists in the
                // item table.
                CData_Item_Element element = CData_Item.GetInstance().GetValue_ByItemID((int)lshopItem[i].uiItemID);
                if (element.GetError() == false)
                {
                    sic.m_Label_ItemName.text = element.m_ItemName;
                    GameObject item = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, sic.m_ItemIconPos.gameObject);
                    UIEquipPro itemProCmp = item.AddComponent<UIEquipPro>();
                    if (itemProCmp)
                    {
                        itemProCmp.SetItemPro((int)lshopItem[i].uiItemID);
                        itemProCmp.ShowNum(lshopItem[i].usItemNum, true);
                    }

                    string moneyImage = string.Empty;
                    string BuyText = string.Empty;
                    BuyText = SystemGlobal.ShopData[m_shopID].m_vecShopItem[i].uiMoneyNum.ToString();
                    // The need marker shows when the main shop panel's CheckItem reports this item
                    // ID.
                    var ischeckitem = Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).CheckItem((int)SystemGlobal.ShopData[m_shopID].m_vecShopItem[i].uiItemID);
                    sic.m_Label_Need.gameObject.SetActive(ischeckitem);

                    // The currency's icon name picks the price sprite, its size and an NGUI color
                    // tag around the amount, with the same cases as ChangeMoneyIcon. An unknown
                    // icon here leaves the sprite name empty and the amount uncolored.
                    CData_Item_Element moneyElem = CData_Item.GetInstance().GetValue_ByItemID(SystemGlobal.ShopData[m_shopID].m_vecShopItem[i].ucMoneyID);
                    if (moneyElem.GetError() == false)
                    {
                        switch (moneyElem.m_Icon)
                        {
                            case "item50":
                                moneyImage = "item_diamond";
                                sic.m_Sprite_Buy.SetDimensions(46, 39);
                                BuyText = "[FF00FF]" + BuyText + "[-]";
                                break;
                            case "item51":
                                moneyImage = "item_gold";
                                sic.m_Sprite_Buy.SetDimensions(37, 37);
                                BuyText = "[FFFF00]" + BuyText + "[-]";
                                break;
                            case "item53":
                                moneyImage = "item_pvpcurrency";
                                sic.m_Sprite_Buy.SetDimensions(40, 40);
                                BuyText = "[FFFF00]" + BuyText + "[-]";
                                break;
                            case "item54":
                                moneyImage = "item_springcurrency";
                                sic.m_Sprite_Buy.SetDimensions(40, 40);
                                BuyText = "[00FFFF]" + BuyText + "[-]";
                                break;
                            case "item55":
                                moneyImage = "item_coin_55";
                                sic.m_Sprite_Buy.SetDimensions(40, 40);
                                BuyText = "[00FFFF]" + BuyText + "[-]";
                                break;
                            case "item56":
                                moneyImage = "item_coin_56";
                                sic.m_Sprite_Buy.SetDimensions(40, 40);
                                BuyText = "[00FFFF]" + BuyText + "[-]";
                                break;
                            case "item58":
                                moneyImage = "item_coin_58";
                                sic.m_Sprite_Buy.SetDimensions(40, 40);
                                BuyText = "[00FFFF]" + BuyText + "[-]";
                                break;
                            case "item62":
                                moneyImage = "item_coin_59";
                                sic.m_Sprite_Buy.SetDimensions(40, 40);
                                BuyText = "[00FFFF]" + BuyText + "[-]";
                                break;
                        }
                    }
                    
                    sic.m_Sprite_Buy.spriteName = moneyImage;
                    sic.m_Label_Buy.text = BuyText;

                    // Compares the sale price with the configured unit price in the same currency
                    // times the quantity, on a 0 to 10 scale. Example: 80 paid for 10 items priced
                    // 10 each gives 80 / 100 * 10 = 8, shown as "- 20 %". A ratio of 10 or more
                    // hides the sale badge, and a configured price of 0 hides it too.
                    float originPrice = GetItemOriginPrice((int)SystemGlobal.ShopData[m_shopID].m_vecShopItem[i].uiItemID, SystemGlobal.ShopData[m_shopID].m_vecShopItem[i].ucMoneyID);
                    if (originPrice > 0)
                    {
                        int itemNum = SystemGlobal.ShopData[m_shopID].m_vecShopItem[i].usItemNum;
                        float flo = (float)SystemGlobal.ShopData[m_shopID].m_vecShopItem[i].uiMoneyNum / (originPrice * itemNum) * 10;
                        // Ratios at or below 0.1 are clamped to 0.1, which then rounds to a ratio
                        // of 0.
                        if (flo <= 0.1)
                            flo = 0.1f;
                        else if (flo >= 10)
                        {
                            sic.m_GameObject_Sale.SetActive(false);
                        }
                        int saleRatio = (int)flo;
                        // Rounds half up: 7.5 becomes 8 and 7.4 becomes 7.
                        if (flo - saleRatio >= 0.5f)
                            saleRatio += 1;
                        sic.m_Label_SaleNum.text = saleRatio.ToString();
                        sic.m_Label_Sale.gameObject.SetActive(false);

                        // For language ID 6 the number label keeps the bare ratio and the separate
                        // sale label is shown. Other languages get the percent-off form instead.
                        if (CLanguage.m_CurLanguageID == 6)
                        {
                            sic.m_Label_Sale.gameObject.SetActive(true);
                        }
                        else
                        {
                            if (flo >= 0.1 && flo <= 10)
                            {
                                sic.m_Label_SaleNum.text = "- " + (100 - saleRatio * 10).ToString() + " %";
                            }
                        }
                    }
                    else
                    {
                        sic.m_GameObject_Sale.SetActive(false);
                    }
                }
            }
            // Every item is added, including those past 32, so list positions stay equal to server
            // indexes.
            m_lcommonShopItem.Add(shopitem);
        }
    }

    public void ReqForUnionMoney()
    {
        object[] _params = new object[] { };
        // Sends the union money request with no parameters; ReceiveMessageForUnionMoney handles
        // the reply.
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_MONEY, _params);
    }

    public void ReceiveMessageForUnionMoney(CSMsgResponseGetGroupMoney responseMoney)
    {
        // Stores the union money in the global player data and refreshes the resource bar's union
        // display.
        UnitySystemConf.SystemData.m_iUnionMoney = (int)responseMoney.m_iGroupMoney;
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetUnion();
    }
    /// <summary>
    /// Returns the item's configured price in the given currency by choosing the matching
    /// m_BuyMoney column. A missing item or an unlisted currency gives 0, which the caller treats
    /// as no discount information.
    /// </summary>
    private float GetItemOriginPrice(int itemID, int moneyID)
    {
        CData_Item_Element element = CData_Item.GetInstance().GetValue_ByItemID(itemID);
        if (element.GetError())
            return 0;

        float retCode = 0;
        if ((int)MoneyID.Money_ID_Diamond == moneyID)
            retCode = element.m_BuyMoney50;
        else if ((int)MoneyID.Money_ID_Gold == moneyID)
            retCode = element.m_BuyMoney51;
        else if (53 == moneyID)
            retCode = element.m_BuyMoney53;
        else if (54 == moneyID)
            retCode = element.m_BuyMoney54;
        else if (55 == moneyID)
            retCode = element.m_BuyMoney55;
        else if (56 == moneyID)
            retCode = element.m_BuyMoney56;
        else if (58 == moneyID)
            retCode = element.m_BuyMoney58;
        else if (62 == moneyID)
            retCode = element.m_BuyMoney62;
        return retCode;
    }

    private void CreateAchievementShopItem()
    {
        // Builds from config rows of the shop's achievement type rather than from server item
        // data. The loop stops at the first missing prefab, component or icon.
        m_shopID = (byte)UIShop.ShopID.UnionAchievement;
        CData_ShopBrush_Element ele = CData_ShopBrush.GetInstance().GetValue_ByShopType((int)UIShop.ShopID.UnionAchievement);
        if (ele.GetError())
            return;

        if (m_lachievementShopItem.Count > 0)
        {
            ResetShopItem(m_lachievementShopItem);
            ResetShopItem(m_BtnObj);
        }

        CData_Item_Element element = null;
        Dictionary<int, CData_ShopAchevement_Element> dict = CData_ShopAchevement.GetInstance().GetValue_ByType(ele.m_ShopAchievementType);
        int unlockCount = 0;
        int achievedCount = 0;
        foreach (CData_ShopAchevement_Element eachItem in dict.Values)
        {
            element = null;
            GameObject shopitem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ShopItemBig, m_uiUnionShop.m_ItemList2);
            if (null == shopitem)
                return;
            UI_ShopItemBigUI sic = shopitem.GetComponent<UI_ShopItemBigUI>();
            if (null == sic)
                return;

            sic.m_Label_DescTip.text = eachItem.m_GoodsName;
            sic.m_Label_Desc.text = eachItem.m_UnlockDescribe;

            string sprite = "";
            string mnemonic = "";
            int buyTimes = 0;
            int MoneyTyepID = 0;
            int MoneyNum = 0;
            int MoneyTyepID2 = 0;
            // Collects up to two prices in a fixed order: diamonds, then coin 1, then coin 2. Coin
            // 2 is considered only when fewer than two prices were found. Example: with diamonds
            // and coin 1 set, diamonds become the first price, coin 1 the second, and coin 2 is
            // ignored.
            int MoneyNum2 = 0;
            if (eachItem.m_NeedDiamond > 0)
            {
                buyTimes++;
                MoneyTyepID = (byte)MoneyID.Money_ID_Diamond;
                MoneyNum = eachItem.m_NeedDiamond;
            }
            if (eachItem.m_NeedCoin1 > 0)
            {
                buyTimes++;
                if (buyTimes == 1)
                {
                    MoneyTyepID = eachItem.m_NeedCoin1;
                    MoneyNum = eachItem.m_NeedCoinNum1;
                }
                else if (buyTimes == 2)
                {
                    MoneyTyepID2 = eachItem.m_NeedCoin1;
                    MoneyNum2 = eachItem.m_NeedCoinNum1;
                }
            }
            if (buyTimes < 2 && eachItem.m_NeedCoin2 > 0)
            {
                buyTimes++;
                if (buyTimes == 1)
                {
                    MoneyTyepID = eachItem.m_NeedCoin2;
                    MoneyNum = eachItem.m_NeedCoinNum2;
                }
                else if (buyTimes == 2)
                {
                    MoneyTyepID2 = eachItem.m_NeedCoin2;
                    MoneyNum2 = eachItem.m_NeedCoinNum2;
                }
            }
            // One price uses the single-price widget and two use the double one. With no price,
            // neither widget is toggled.
            if (buyTimes == 1)
            {
                sic.m_Price.SetActive(false);
                sic.m_PriceOne.SetActive(true);
                element = CData_Item.GetInstance().GetValue_ByItemID(MoneyTyepID);
                ChangeMoneyIcon(element.m_Icon, MoneyNum.ToString(), out sprite, out mnemonic);
                sic.m_Sprite_BuyOne.spriteName = sprite;
                sic.m_Label_BuyOne.text = mnemonic;
            }
            else if (buyTimes == 2)
            {
                sic.m_Price.SetActive(true);
                sic.m_PriceOne.SetActive(false);
                element = CData_Item.GetInstance().GetValue_ByItemID(MoneyTyepID);
                ChangeMoneyIcon(element.m_Icon, MoneyNum.ToString(), out sprite, out mnemonic);
                sic.m_Sprite_Buy.spriteName = sprite;
                sic.m_Label_Buy.text = mnemonic;
                element = CData_Item.GetInstance().GetValue_ByItemID(MoneyTyepID2);
                ChangeMoneyIcon(element.m_Icon, MoneyNum2.ToString(), out sprite, out mnemonic);
                sic.m_Sprite_Buy2.spriteName = sprite;
                sic.m_Label_Buy2.text = mnemonic;
            }
            

            //设置itemIcon  
            GameObject item = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, sic.m_ItemIconPos.gameObject);
            if (null == item)
                return;
            UIEquipPro itemProCmp = item.AddComponent<UIEquipPro>();
            if (null == itemProCmp)
                return;
            // A diamond reward takes precedence over the reward item. The name label reads the
            // name, then "x", then the count.
            if (eachItem.m_RewardDiamond > 0)
            {
                itemProCmp.SetItemPro((int)MoneyID.Money_ID_Diamond);
                element = CData_Item.GetInstance().GetValue_ByItemID((int)MoneyID.Money_ID_Diamond);
                if (element != null)
                {
                    sic.m_Label_ItemName.text = element.m_ItemName + "x" + eachItem.m_RewardDiamond.ToString();
                }
                sic.m_Label_ItemNum.text = eachItem.m_RewardDiamond.ToString();
            }
            else
            {
                itemProCmp.SetItemPro(eachItem.m_RewardItem);
                element = CData_Item.GetInstance().GetValue_ByItemID(eachItem.m_RewardItem);
                if (element != null)
                {
                    sic.m_Label_ItemName.text = element.m_ItemName + "x" + eachItem.m_RewardItemNum.ToString();
                }
                sic.m_Label_ItemNum.text = eachItem.m_RewardItemNum.ToString();
            }
            //设置成就物品是否已经购买, 已购买将放至下排
            bool achieved = CTools.Instance().GetFlagStateForByteArray(UnitySystemConf.SystemData.m_AchevementItemsInfo, (ulong)eachItem.m_GoodsID);
            if (achieved)
            {
                achievedCount++;
                // Bought items fill slots from the right end, with the nth bought item at slot
                // dict.Count - n. Unbought items fill slots from the left, so the two groups meet
                // without overlap. Example: with 5 items, the first bought one sits at slot 4, x =
                // -300 + 280 * 4 = 820.
                float offset_x = m_achievementShopItemBasePos.x + m_achievementShopItemGapPos.x * (dict.Count - achievedCount);
                shopitem.transform.localPosition = new Vector3(offset_x, m_achievementShopItemBasePos.y, 0);
                sic.m_Sprite_SellOut.gameObject.SetActive(true);
            }
            else
            {
                unlockCount++;
                float offset_x = m_achievementShopItemBasePos.x + m_achievementShopItemGapPos.x * (unlockCount - 1);
                shopitem.transform.localPosition = new Vector3(offset_x, m_achievementShopItemBasePos.y, 0);
                sic.m_Sprite_SellOut.gameObject.SetActive(false);
            }
            
            //成就物品所需联盟等级设置
            if (m_shopID == (int)UIShop.ShopID.UnionAchievement)
            {
                // An item unlocks when the union level reaches its m_Value. Only items that are
                // unlocked and not yet bought get a click handler.
                if (UnitySystemConf.SystemData.m_UnionInfo.m_ucLevel >= eachItem.m_Value)
                {
                    sic.m_Sprite_SellLock.gameObject.SetActive(false);
                    if (!achieved)
                        UIEventListener.Get(sic.m_Button_choose).onClick = OnAchievementShopItemClicked;
                }
                else
                {
                    sic.m_Sprite_SellLock.gameObject.SetActive(true);
                }
            }
            

            shopitem.SetActive(true);
            // Maps the button to the goods ID rather than a list position.
            // OnAchievementShopItemClicked passes this ID on as the index.
            m_BtnObj.Add(sic.m_Button_choose, eachItem.m_GoodsID);
            m_lachievementShopItem.Add(shopitem);
        }
    }

    public void AchevementItemsInfo_ReceiveEvent(S2CMsgResBuyAchieveShopItem temp)
    {
        // Rebuilds the achievement tab and its red point after a purchase result, but only while
        // the panel is active.
        if (Actived)
        {
            CreateAchievementShopItem();
            RefreshAchievementRedPoint();
        }
    }

    public void PlayBuySucAni(MoneyType mnyType)
    {
        // Plays the diamond or coin purchase voice only on the first purchase of that kind. Other
        // money types play nothing.
        switch (mnyType)
        {
            case MoneyType.diamond:
                if (!isFirstbuydiamand)
                {
                    isFirstbuydiamand = true;
                    if (!string.IsNullOrEmpty(buydiamandAudio))
                    {
                        MusicPlayer.StartPlayMusic(buydiamandAudio, false, 1f, true);
                    }
                }
                break;

            case MoneyType.coin:
                if (!isFirstbuygold)
                {
                    isFirstbuygold = true;
                    if (!string.IsNullOrEmpty(buygoldAudio))
                    {
                        MusicPlayer.StartPlayMusic(buygoldAudio, false, 1f, true);
                    }
                }
                break;
        }
    }

    void OnCommonShopItemClicked(GameObject go)
    {
        // Ignores clicks on unknown buttons, on zero-quantity items unless the shop ID is 1, and
        // on items already shown as sold out.
        if (!m_BtnObj.ContainsKey(go))
            return;

        int index = m_BtnObj[go];
        if (SystemGlobal.ShopData[m_shopID].m_vecShopItem[index].usItemNum == 0 && m_shopID != 1)
            return;

        if (m_lcommonShopItem[index].GetComponent<UI_ShopItemCommonUI>().m_Sprite_SellOut.gameObject.activeSelf == true)
            return;

        //判断是否还有足够的支付  
        if (SystemGlobal.ShopData[m_shopID].m_vecShopItem[index].ucMoneyID == (int)MoneyID.Money_ID_Diamond)
        {
            int needMoney = (int)SystemGlobal.ShopData[m_shopID].m_vecShopItem[index].uiMoneyNum;
            if (needMoney > UnitySystemConf.SystemData.m_uiDamond)
            {
                m_uiUnionShop.m_GameObject_GoToCharge.SetActive(true);
                return;
            }
        }
        UIItemInfo.ItemShowInfo _param = new UIItemInfo.ItemShowInfo
        {
            _openFrom = UIItemInfo.OpenFrom.shop,
            shopId = (int)m_shopID,
            index = index
        };
        // Opens the item-info dialog at dialog priority with the shop ID and the item index.
        Mgr.UI.Active(FrameID.FRAME_ITEMINFO, _param, true, eUIPrioType.Prio_Dialog); 
    }

    void OnAchievementShopItemClicked(GameObject go)
    {
        // Passes the goods ID stored for the button as the index.
        if (m_BtnObj.ContainsKey(go))
        {
            UIAchievementItemInfo.AchievementItemData _param = new UIAchievementItemInfo.AchievementItemData
            {
                index = m_BtnObj[go],
                shopId = (int)m_shopID
            };
            Mgr.UI.Active(FrameID.FRAME_ACHIEVEMENTITEMINFO, _param);
        }
    }
    void ShowTime()
    {
        // Picks the first configured refresh hour later than the current server hour. If none is
        // later, it uses the first hour with the next-day text. Example: hours [9, 21] show 21
        // with ShopRefreshTime at 10:00, and 9 with ShopRefreshDay at 22:00.
        DateTime time = CTools.Instance().GetServerTm();

        int curHour = time.Hour;
        CData_ShopBrush_Element ele = CData_ShopBrush.GetInstance().GetValue_ByShopType((int)UIShop.ShopID.UnionCommon);
        int[] t = ele.m_Time;
        int index = 0;
        bool refreshNextDay = false;
        for (int i = 0; i < ele.m_Time.Length; i++)
        {
            index = i;
            if (curHour < t[i])
            {
                refreshNextDay = false;
                break;
            }
            else
                refreshNextDay = true;
            // Reset after each non-matching hour, so a loop that never breaks ends on the first
            // hour.
            index = 0;
        }

        int iType = 0;
        if (refreshNextDay)
            iType = 1;

        string strTime = string.Empty;
        if (iType == 0)
            strTime = DataHelper.GetValue_ByIndex_AttributeName("ShopRefreshTime").m_Name;
        else
            strTime = DataHelper.GetValue_ByIndex_AttributeName("ShopRefreshDay").m_Name;

        string nTime = CTools.Instance().ChangeTimeByTimeZoneEx(t[index]);
        //商店刷新时间下一天的提示  
        m_uiUnionShop.m_Label_RefreshTime.text = strTime.Replace("%d", (nTime).ToString() + "");
    }

    /// <summary>
    /// Maps a currency icon name to a sprite and an amount wrapped in an NGUI color tag. An unknown
    /// name passes through as the sprite name, with the amount left uncolored.
    /// </summary>
    private void ChangeMoneyIcon(string tName, string tMoney, out string tSprite, out string tLbabel)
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

    private void OnRefreshShopClicked(GameObject go)
    {
        CData_ShopBrush_Element ele = CData_ShopBrush.GetInstance().GetValue_ByShopType(((int)UIShop.ShopID.UnionCommon));
        int[] vec = ele.m_Money;
        int needMoney = 0;
        if (!SystemGlobal.ShopData.ContainsKey((int)UIShop.ShopID.UnionCommon))
            return;
        int times = SystemGlobal.ShopData[((int)UIShop.ShopID.UnionCommon)].m_ucRefreshCount;
        // m_Money holds triples of (min count, max count, cost). The last triple whose range
        // contains the refresh count sets the cost, and the cost is 0 if none does. Example: [0,
        // 2, 20, 3, 5, 50] with count 4 gives 50.
        for (int i = 0; i < vec.Length / 3; i++)
        {
            if (times >= vec[i * 3] && times <= vec[i * 3 + 1])
            {
                needMoney = vec[i * 3 + 2];
            }
        }
        string itemName = "";
        CData_Item_Element itemElem = CData_Item.GetInstance().GetValue_ByItemID(ele.m_MoneyID);
        if (itemElem != null)
        {
            itemName = itemElem.m_ItemName;
        }
        int currency = 0;
        // Reads the player's balance in the configured refresh currency. Any other currency ID
        // leaves the balance at 0, which is enough only when the cost is also 0.
        switch (ele.m_MoneyID)
        {
            case (byte)MoneyID.Money_ID_Diamond:
                currency = UnitySystemConf.SystemData.m_uiDamond;
                break;
            case (byte)MoneyID.Money_ID_Gold:
                currency = UnitySystemConf.SystemData.m_uiGold;
                break;
            case (byte)MoneyID.Money_ID_Fatigue:
                currency = UnitySystemConf.SystemData.m_ucFatigue;
                break;
            case (byte)MoneyID.Money_ID_ArenaGold:
                currency = UnitySystemConf.SystemData.m_uiArenaGold;
                break;
            case (byte)MoneyID.Money_ID_BossGold:
                currency = UnitySystemConf.SystemData.m_uiCursadeGold;
                break;
            case (byte)MoneyID.Money_ID_MedalGold:
                currency = UnitySystemConf.SystemData.m_uiMedalGold;
                break;
            case (byte)MoneyID.Money_ID_HunterMoney:
                currency = UnitySystemConf.SystemData.m_HunterMoney;
                break;
            case (byte)MoneyID.Money_ID_KingMedal:
                currency = UnitySystemConf.SystemData.m_iKingMedal;
                break;
            case (byte)MoneyID.Money_ID_Union:
                currency = UnitySystemConf.SystemData.m_iUnionMoney;
                break;
            default:
                break;
        }
        CData_AttributeName_Element attriElement;

        // When money is short, the popup shows the insufficiency text and the charge section and
        // hides the confirm button. Otherwise it shows the cost with the currency name and the
        // refresh count, then applies RefreshState.
        if (currency < needMoney)
        {
            attriElement = DataHelper.GetValue_ByIndex_AttributeName("ShopRefreshText3");
            if (attriElement != null)
            {
                m_uiUnionShop.m_Label_BuyConfirmText2.text = attriElement.m_Name.Replace("%d", itemName);
            }

            string tipValue = times.ToString();
            attriElement = DataHelper.GetValue_ByIndex_AttributeName(ele.m_ShopRefreshTips);
            if (attriElement != null)
            {
                m_uiUnionShop.m_Label_BuyConfirmnums2.text = attriElement.m_Name.Replace("%d", tipValue);
            }

            m_uiUnionShop.m_UI_BuyShopRefresh.SetActive(true);
            m_uiUnionShop.m_GameObject_charge.SetActive(true);
            m_uiUnionShop.m_button_BuyShopRefresh.SetActive(false);
        }
        else
        {
            string tipValue = needMoney.ToString() + itemName;
            attriElement = DataHelper.GetValue_ByIndex_AttributeName(ele.m_ShopConfirmTips);
            if (attriElement != null)
            {
                m_uiUnionShop.m_Label_BuyConfirmText.text = attriElement.m_Name.Replace("%d", tipValue);
            }
            

            tipValue = times.ToString();
            attriElement = DataHelper.GetValue_ByIndex_AttributeName(ele.m_ShopRefreshTips);
            if (attriElement != null)
            {
                m_uiUnionShop.m_Label_BuyConfirmnums.text = attriElement.m_Name.Replace("%d", tipValue);
            }
            m_uiUnionShop.m_UI_BuyShopRefresh.SetActive(true);
            m_uiUnionShop.m_GameObject_charge.SetActive(false);
            m_uiUnionShop.m_button_BuyShopRefresh.SetActive(true);
            RefreshState();
        }
    }

    void RefreshState()
    {
        // A refresh count of 9999 or more hides the refresh button and replaces the count text
        // with the max text.
        int times = SystemGlobal.ShopData[(int)UIShop.ShopID.UnionCommon].m_ucRefreshCount;
        if (times >= 9999)
            m_uiUnionShop.m_Button_Refresh.SetActive(false);
        else
            m_uiUnionShop.m_Button_Refresh.SetActive(true);

        if (times >= 9999)
        {
            m_uiUnionShop.m_Label_BuyConfirmnums.text = DataHelper.GetValue_ByIndex_AttributeName("ShopRefreshTextMax").m_Name;
        }
    }
    //联盟成就商店红点提示  
    public void RefreshAchievementRedPoint()
    {
        // Skips when the view has not been built; UnityEngine.Object's bool check also treats a
        // destroyed component as missing.
        if (!m_uiUnionShop)
            return;
        m_uiUnionShop.m_Sprite_ShopRed2.gameObject.SetActive(IsAchievementRedPointShow());
    }
    public bool IsAchievementRedPointShow()
    {

        bool haveRedPoint = false;
        // Returns false without union info or shop config. Otherwise returns true as soon as one
        // item is unlocked by union level and not yet bought.
        if (UnitySystemConf.SystemData.m_UnionInfo == null)
            return haveRedPoint;
        CData_ShopBrush_Element ele = CData_ShopBrush.GetInstance().GetValue_ByShopType((int)UIShop.ShopID.UnionAchievement);
        if (ele.GetError())
            return haveRedPoint;
        Dictionary<int, CData_ShopAchevement_Element> dict =
             CData_ShopAchevement.GetInstance().GetValue_ByType(ele.m_ShopAchievementType);
        foreach (CData_ShopAchevement_Element eachItem in dict.Values)
        {
            bool AAA = CTools.Instance().GetFlagStateForByteArray(UnitySystemConf.SystemData.m_AchevementItemsInfo, (ulong)eachItem.m_GoodsID);
            if (UnitySystemConf.SystemData.m_UnionInfo.m_ucLevel >= eachItem.m_Value
                && !AAA)
            {
                haveRedPoint = true;
                break;
            }
        }

        return haveRedPoint;
    }

    //检测是否需要刷新  
    public bool IsNeedRefreshCommonShopItem()
    {

        // Takes the first configured hour after the last refresh's hour as the next refresh,
        // wrapping to the first hour if none is later. The wrap moves to the next day only when
        // the last refresh was at or after the final hour and the current hour is at or past it.
        // Example: hours [9, 21], last refresh 22:10, now 23:00 gives tomorrow 9:00; at 01:00 it
        // gives today 9:00.
        CData_ShopBrush_Element ele = CData_ShopBrush.GetInstance().GetValue_ByShopType((int)UIShop.ShopID.UnionCommon);
        if (ele.GetError())
            return false;
        //当前时间  
        DateTime dtStart;
        DateTime dtNow = DateTime.Now;
        dtStart = DateTime.Parse(dtNow.ToString("1970-01-01 00:00:00"));
        DateTime tmNow = dtStart.AddSeconds(CTools.Instance().GetSeverTime()).ToLocalTime();
        //记录的时间  
        int hourRecore = m_lastRefreshTime.Hour;
        //次日刷新的时间  
        int hourNow = ele.m_Time[0];
        for (int i = 0; i < ele.m_Time.Length; i++)
        {
            if (hourRecore < ele.m_Time[i])
            {
                hourNow = ele.m_Time[i];
                break;
            }
        }
        int len = ele.m_Time.Length;
        int day = tmNow.Day;
        int month = tmNow.Month;
        int year = tmNow.Year;
        //下一天的处理  
        if (hourNow == ele.m_Time[0] && (hourRecore >= ele.m_Time[len - 1]) && tmNow.Hour >= hourRecore)
        {
            // Rolls the day, then the month and the year, using MaxDayInMonth for the month
            // length.
            day = tmNow.Day + 1;
            int maxDay = MaxDayInMonth(tmNow.Year, tmNow.Month);
            if (day > maxDay)
            {
                day = 1;
                month = tmNow.Month + 1;
                if (month > 12)
                {
                    month = 1;
                    year = tmNow.Year + 1;
                }
            }
        }
        DateTime tmLast = new DateTime(year, month, day, hourNow, 0, 0);
        //转换为时间戳整数后进行比较  
        uint timestampLast = CTools.Instance().GenerateTimeStamp_Int64(tmLast);
        uint timestampNow = CTools.Instance().GenerateTimeStamp_Int64(tmNow);
        // Due once now is more than 3 seconds past the computed refresh moment and no request is
        // pending.
        if (timestampNow > (timestampLast + 3) && !m_bIsSend)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the days in a month. Any year divisible by 4 counts as leap, and months outside 1 to
    /// 12 return 31.
    /// </summary>
    public int MaxDayInMonth(int year, int month)
    {
        bool isLeap = false;
        if ((year % 4) == 0)
            isLeap = true;

        switch (month)
        {
            case 1:
            case 3:
            case 5:
            case 7:
            case 8:
            case 10:
            case 12:
                return 31;
            case 4:
            case 6:
            case 9:
            case 11:
                return 30;
            case 2:
                if (!isLeap)
                    return 28;
                else
                    return 29;
            default:
                return 31;
        }
    }
    //定时触发刷新  
    public override void Update()
    {
        base.Update();
        // Checks at most about once per second of frame time. A due refresh marks a request
        // pending and sends an open request for the common shop.
        timeGapNow += Time.deltaTime;
        if (timeGapNow <= timeGap)
            return;
        timeGapNow = 0;
        if (IsNeedRefreshCommonShopItem())
        {
            m_bIsSend = true;
            UishopMessage.GetInstance().SendShopInfo(C2SMsgOpenPlayerShop_Req.ReqType.ReqType_Open, (int)UIShop.ShopID.UnionCommon);
        }
    }
}
