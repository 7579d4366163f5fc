/*
 * Builds and drives a full-screen recharge panel with two views: a tabbed list of purchasable
 * recharge cards and a pager through VIP levels showing each level's gift pack. Active records
 * whether to send a reload-version request, and ActiveComplete either sends it or calls OpenView,
 * which groups charge entries by tab, builds the tab buttons and shows the list. Selecting a tab
 * clears every card widget and rebuilds them from the tab's entries, registering each card's buy
 * button against its charge ID for OnBtnChoose. The shown VIP level is a static field shared by
 * all instances. Update refreshes the time-limit labels about once a second.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnitySystemConf;
using UnityEngine;

internal class CRechargeVip : UIBasePanel
{
    /// <summary>
    /// Set by every constructor call, so Instance returns the most recently constructed panel, not
    /// only the one it created itself.
    /// </summary>
    public static CRechargeVip rechargeVip;
    /// <summary>
    /// Count of cards placed in the current tab; it sets each new card's x position and is reset to
    /// 0 before each rebuild.
    /// </summary>
    private int m_nRecharpeInfoNum;
    /// <summary>
    /// Tab last selected in OnBtnTabEx. It starts at 0, and no tab button is ever made for tab 0,
    /// so the first ShowRechargeInfos falls back to the first button.
    /// </summary>
    private byte m_ucCurTabID;
    private UI_RechargeVipUI m_GetRechargeVipInfo;
    /// <summary>
    /// Static and overwritten by each AddRechargeInfo call, so it only ever refers to the most
    /// recently built card.
    /// </summary>
    private static UI_RechargeInfoUI m_uiRechargeInfo;
    public GameObject mUI_GetRechargeVip;
    /// <summary>
    /// Time.time of the last countdown refresh, compared in Update.
    /// </summary>
    private float fTimeTemp;
    /// <summary>
    /// Set once the title's first position is saved, so SetScreenAdapt offsets from that saved
    /// position and repeated calls do not stack the shift.
    /// </summary>
    private bool bInitScreenAdapt;
    private Vector3 m_TopTitleVec3;
    /// <summary>
    /// Replaced in InitView by the VIP table size minus one; 12 is only the value before InitView
    /// runs.
    /// </summary>
    private int nVIPMax = 12;
    /// <summary>
    /// Horizontal spacing between tab buttons, also used by SortBtn to centre the group.
    /// </summary>
    private int nLen = 190;
    /// <summary>
    /// When true, ActiveComplete sends the reload-version request instead of opening the view. It
    /// stays true unless Active is given a bool.
    /// </summary>
    private bool bSendMsg = true;
    /// <summary>
    /// Card root object to charge ID. ClearRechargeInfos destroys every key here.
    /// </summary>
    public Dictionary<GameObject, int> m_GetRechargeInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Card buy button to charge ID. OnBtnChoose reads the ID from here, so a button missing from
    /// this map throws KeyNotFoundException when clicked.
    /// </summary>
    public Dictionary<GameObject, int> m_GetRechargeBtns = new Dictionary<GameObject, int>();
    /// <summary>
    /// Tab ID to the type 1 and type 5 charge entries on that tab, rebuilt by InitChargeInfos.
    /// </summary>
    public Dictionary<byte, List<SystemData.ChargeInfo>> _dicChargeInfo = new Dictionary<byte, List<SystemData.ChargeInfo>>();
    /// <summary>
    /// Cloned tab buttons in creation order. ClearRechargeInfos leaves them alone; only
    /// InitChargeInfoBtn destroys them.
    /// </summary>
    public List<GameObject> m_BtnList = new List<GameObject>();
    /// <summary>
    /// Time-limit label to end time, rewritten once a second by CalTime1s and cleared with the
    /// cards.
    /// </summary>
    private Dictionary<UILabel, uint> m_dicTimeLabels = new Dictionary<UILabel, uint>();
    /// <summary>
    /// VIP level shown on the privilege page. Paging moves it between 0 and nVIPMax, and
    /// ShowPage(true) resets it to the player's level.
    /// </summary>
    private static int m_nCurVipPrivilegeNO = 12;

    /// <summary>
    /// Registers the new panel as the static instance and marks it full-screen.
    /// </summary>
    public CRechargeVip(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
        rechargeVip = this;
        base.bFullScreenUI = true;
    }

    /// <summary>
    /// A non-null arg is cast to bool, so any other type throws InvalidCastException. A null arg
    /// keeps whatever bSendMsg held before.
    /// </summary>
    public override void Active(object arg)
    {
        if (arg != null)
        {
            this.bSendMsg = (bool) arg;
        }
        base.Active(arg);
    }

    /// <summary>
    /// When bSendMsg is true, only the reload-version request is sent and OpenView is not called
    /// here.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        if (this.bSendMsg)
        {
            GameAllEx.Instance.SendGetReloadVerMsg();
        }
        else
        {
            this.OpenView();
        }
    }

    /// <summary>
    /// Order matters: InitChargeInfos fills _dicChargeInfo, InitChargeInfoBtn reads it to build
    /// m_BtnList, and Creat then selects a tab from m_BtnList.
    /// </summary>
    public void OpenView()
    {
        this.InitChargeInfos();
        this.InitChargeInfoBtn();
        this.Creat();
        base.frameObj.transform.localPosition = new Vector3(0f, 0f, -2000f);
    }

    public static int GetCurVipPrivilegeNO()
    {
        return m_nCurVipPrivilegeNO;
    }

    /// <summary>
    /// Creates the panel lazily. The constructor itself stores the instance in rechargeVip.
    /// </summary>
    public static CRechargeVip Instance()
    {
        if (rechargeVip == null)
        {
            rechargeVip = new CRechargeVip(FrameID.FRAME_RECHARGEVIP, Enum_PrefabName.UI_RechargeVip, eUIPrioType.Prio_Default);
        }
        return rechargeVip;
    }

    /// <summary>
    /// The template tab button receives the UIRechargeTabButton component and is hidden. Clones
    /// made in InitChargeInfoBtn carry that component, and RefreshBtnInfo looks it up on each
    /// clone.
    /// </summary>
    protected override void InitView()
    {
        this.mUI_GetRechargeVip = base.FrameObj;
        this.m_GetRechargeVipInfo = this.mUI_GetRechargeVip.GetComponent<UI_RechargeVipUI>();
        // Loads the VIP effect asynchronously; EffectCallBack attaches it to the effect anchor
        // when it arrives.
        Game.ResourceManager.Instance.AddTaskLoad("common_ui_vip", new Action<UnityEngine.Object>(this.EffectCallBack));
        this.SetScreenAdapt();
        // Assumes VIP levels are numbered from 0. For example, a table of 13 rows gives a highest
        // level of 12.
        this.nVIPMax = CData_Vip.GetInstance().GetAll().Count - 1;
        UIRechargeTabButton component = this.m_GetRechargeVipInfo.m_Button_RechargeTabButtonxx.gameObject.AddComponent<UIRechargeTabButton>();
        component.m_Label_RechargeTabName = this.m_GetRechargeVipInfo.m_Label_RechargeTabName;
        if (component.gameObject.activeSelf)
        {
            component.gameObject.SetActive(false);
        }
        base.InitView();
        UIEventListener.Get(this.m_GetRechargeVipInfo.m_Close_Recharge).onClick = new UIEventListener.VoidDelegate(this.Close);
        UIEventListener.Get(this.m_GetRechargeVipInfo.m_Button_seevip).onClick = new UIEventListener.VoidDelegate(this.OnBtnSeeVip);
        UIEventListener.Get(this.m_GetRechargeVipInfo.m_Button_AtOncePay).onClick = new UIEventListener.VoidDelegate(this.OnBtnAtOncePay);
        UIEventListener.Get(this.m_GetRechargeVipInfo.m_Button_uppage).onClick = new UIEventListener.VoidDelegate(this.OnBtnUpPage);
        UIEventListener.Get(this.m_GetRechargeVipInfo.m_Button_downpage).onClick = new UIEventListener.VoidDelegate(this.OnBtnDownPage);
        UIEventListener.Get(this.m_GetRechargeVipInfo.m_Sprite_ItemIcon.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnBtnShowPresent);
    }

    /// <summary>
    /// Rebuilds the tab map from scratch. Entries of any type other than 1 and 5 never appear on a
    /// tab.
    /// </summary>
    private void InitChargeInfos()
    {
        this._dicChargeInfo.Clear();
        foreach (KeyValuePair<byte, SystemData.ChargeInfo> pair in SystemData.m_DicChargeInfo)
        {
            // Diamond tiers (type 1) and the tiered gifts (type 5, listed by AddRechargeInfo_ForType5).
            if (pair.Value.m_ucType == 1 || pair.Value.m_ucType == 5)
            {
                // The first entry for a tab creates its list. Order inside a list follows the
                // source dictionary's enumeration.
                if (this._dicChargeInfo.ContainsKey(pair.Value.m_ucTabID))
                {
                    this._dicChargeInfo[pair.Value.m_ucTabID].Add(pair.Value);
                }
                else
                {
                    this._dicChargeInfo.Add(pair.Value.m_ucTabID, new List<SystemData.ChargeInfo>());
                    this._dicChargeInfo[pair.Value.m_ucTabID].Add(pair.Value);
                }
            }
        }
    }

    /// <summary>
    /// Destroys the previous tab clones, then creates buttons for the sorted tab IDs, skipping 0
    /// and 1. A button for tab 1 is always appended last, even when _dicChargeInfo has no key 1;
    /// clicking that button then shows no cards. For example, keys {0,1,2,3} produce buttons 2 at
    /// x=0, 3 at x=190 and 1 at x=380.
    /// </summary>
    private void InitChargeInfoBtn()
    {
        for (int i = 0; i < this.m_BtnList.Count; i++)
        {
            // Unity's Destroy takes effect at the end of the frame, so the list is cleared right
            // away rather than waiting on it.
            UnityEngine.Object.Destroy(this.m_BtnList[i]);
        }
        this.m_BtnList.Clear();
        int tabIndex = 0;
        GameObject go = null;
        List<byte> list = new List<byte>(this._dicChargeInfo.Keys);
        list.Sort();
        foreach (byte tabID in list)
        {
            if ((tabID != 0) && (tabID != 1))
            {
                go = UnityEngine.Object.Instantiate(this.m_GetRechargeVipInfo.m_Button_RechargeTabButtonxx.gameObject) as GameObject;
                go.transform.parent = this.m_GetRechargeVipInfo.m_GameObject_RechargeTabGroup.transform;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = new Vector3((float) (this.nLen * tabIndex), 0f, 0f);
                tabIndex++;
                if (!go.activeSelf)
                {
                    go.SetActive(true);
                }
                this.m_BtnList.Add(go);
                this.RefreshBtnInfo(go, tabID);
            }
        }
        go = UnityEngine.Object.Instantiate(this.m_GetRechargeVipInfo.m_Button_RechargeTabButtonxx.gameObject) as GameObject;
        go.transform.parent = this.m_GetRechargeVipInfo.m_GameObject_RechargeTabGroup.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3((float) (this.nLen * tabIndex), 0f, 0f);
        tabIndex++;
        this.m_BtnList.Add(go);
        if (!go.activeSelf)
        {
            go.SetActive(true);
        }
        // RefreshBtnInfo names this clone "1", which is how ShowRechargeInfos finds it again by
        // name.
        this.RefreshBtnInfo(go, 1);
        this.SortBtn();
    }

    /// <summary>
    /// Returns from the VIP page to the recharge list.
    /// </summary>
    public void OnBtnAtOncePay(GameObject go)
    {
        this.ShowPage(false);
    }

    /// <summary>
    /// If the IsRecharge parameter is found and equals "0", the message tip is shown and no order
    /// is requested. A missing parameter falls through to the order path.
    /// </summary>
    public void OnBtnChoose(GameObject go)
    {
        ILog.Warn("CRechargeVip OnBtnChoose.....................1");
        CData_ParameterConfig_Element value = CData_ParameterConfig.GetInstance().GetValue_ByIndex("IsRecharge");
        if (!value.GetError() && (value.m_Value == "0"))
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 0x4e20, null);
        }
        else
        {
            int num = this.m_GetRechargeBtns[go];
            // The charge ID is cast to byte and re-checked against the live charge table before
            // the order request is sent.
            if (SystemData.m_DicChargeInfo.ContainsKey((byte) num))
            {
                StaticMethod.SendRequestGetOrderMsg((byte) num);
            }
        }
    }

    /// <summary>
    /// Fills the privilege page for the level held in m_nCurVipPrivilegeNO: gift item name and
    /// icon, both prices, the level, and the description text. It then sets up the buy button or
    /// the completed marker, the page buttons and the red-point marks.
    /// </summary>
    public void ShowPrivilegeByVIP()
    {
        int shownVipLv = m_nCurVipPrivilegeNO;
        CData_AttributeName_Element value_ByIndex_AttributeName = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip5");
        int itemId = CData_Vip.GetInstance().GetValue_ByVipLv(shownVipLv).m_ItemId;
        this.m_GetRechargeVipInfo.m_Label_ItemName.text = CData_Item.GetInstance().GetValue_ByItemID(itemId).m_ItemName;
        value_ByIndex_AttributeName = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip9");
        this.m_GetRechargeVipInfo.m_Label_rebatenew.text = SystemTextManager.ModifyString(value_ByIndex_AttributeName.m_Name, "%d", new object[] { CData_Vip.GetInstance().GetValue_ByVipLv(shownVipLv).m_Costprice });
        value_ByIndex_AttributeName = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip10");
        this.m_GetRechargeVipInfo.m_Label_rebateold.text = SystemTextManager.ModifyString(value_ByIndex_AttributeName.m_Name, "%d", new object[] { CData_Vip.GetInstance().GetValue_ByVipLv(shownVipLv).m_Agioprice });
        value_ByIndex_AttributeName = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip11");
        this.m_GetRechargeVipInfo.m_Label_VipLevel.text = SystemTextManager.ModifyString(value_ByIndex_AttributeName.m_Name, "%d", new object[] { shownVipLv });
        this.m_GetRechargeVipInfo.m_Sprite_ItemIcon.spriteName = CData_Item.GetInstance().GetValue_ByItemID(itemId).m_Icon;
        CData_Item_Element value_ByItemID = CData_Item.GetInstance().GetValue_ByItemID(itemId);
        if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(value_ByItemID.m_atlas))
        {
            this.m_GetRechargeVipInfo.m_Sprite_ItemIcon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[value_ByItemID.m_atlas];
        }
        // The description stores the two-character sequence "/n", which is turned into real line
        // breaks here.
        string str = CData_Vip.GetInstance().GetValue_ByVipLv(shownVipLv).m_Description.Replace(@"/n", "\n");
        // During iOS review, every "VIP" in the description is replaced by the VipTempName text
        // when that entry exists.
        if (InitServerConfig.bIosReview)
        {
            CData_AttributeName_Element element2 = CData_AttributeName.GetInstance().GetValue_ByIndex("VipTempName");
            if (!element2.GetError())
            {
                str = str.Replace("VIP", element2.m_Name);
            }
        }
        this.m_GetRechargeVipInfo.m_Label_VipText.text = str;
        // Assigning onClick rather than adding to it keeps repeated page renders from stacking
        // handlers.
        UIEventListener.Get(this.m_GetRechargeVipInfo.m_Button_sellvip).onClick = new UIEventListener.VoidDelegate(this.OnBtnSellVIP);
        // When this flag is set, the buy button is hidden and the completed marker is shown.
        bool canBuy = this.GetCanBuyVipPack();
        this.m_GetRechargeVipInfo.m_Button_sellvip.SetActive(!canBuy);
        this.m_GetRechargeVipInfo.m_complete_buy.SetActive(canBuy);
        string str2 = string.Empty;
        CData_AttributeName_Element element3 = DataHelper.GetValue_ByIndex_AttributeName("VipString");
        if (!element3.GetError())
        {
            str2 = element3.m_Name;
        }
        // Next-page appears only below nVIPMax and below the player's level plus 3. For example,
        // with the player at VIP 2, page 4 shows next and page 5 does not.
        bool hasPrevPage = shownVipLv != 0;
        bool hasNextPage = (shownVipLv != this.nVIPMax) && (shownVipLv < (SystemData.m_ucVipLv + 3));
        this.m_GetRechargeVipInfo.m_Button_downpage.SetActive(hasPrevPage);
        // The page labels are written even when their button is hidden. At level 0 the down label
        // ends in -1 but stays invisible.
        this.m_GetRechargeVipInfo.m_Label_downpage.text = str2 + (shownVipLv - 1);
        this.m_GetRechargeVipInfo.m_Button_uppage.SetActive(hasNextPage);
        this.m_GetRechargeVipInfo.m_Label_uppage.text = str2 + (shownVipLv + 1);
        this.ShowBuyVipPackRedPoint();
    }

    /// <summary>
    /// Tests flag number level+1 in the activity's permanent byte array, so level 0 checks flag 1.
    /// </summary>
    public bool GetCanBuyVipPack()
    {
        return CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong) (m_nCurVipPrivilegeNO + 1));
    }

    /// <summary>
    /// Cannot go below level 0. The button is also hidden at 0 by ShowPrivilegeByVIP.
    /// </summary>
    public void OnBtnDownPage(GameObject go)
    {
        if (m_nCurVipPrivilegeNO > 0)
        {
            m_nCurVipPrivilegeNO--;
            this.ShowPrivilegeByVIP();
        }
    }

    /// <summary>
    /// AddRechargeInfo_ForType5 names this button after the charge slot ID. That name is parsed
    /// back here; a name that is not numeric does nothing.
    /// </summary>
    private void OnBtnShowItem(GameObject go)
    {
        int result = 0;
        if (int.TryParse(go.name, out result))
        {
            Mgr.UI.Active(FrameID.FRAME_RECHARGEGIFT, result, true);
        }
    }

    /// <summary>
    /// Opens the package preview for the shown level's gift item, outside the bag, if the level row
    /// exists.
    /// </summary>
    public void OnBtnShowPresent(GameObject go)
    {
        CData_Vip_Element value_ByVipLv = CData_Vip.GetInstance().GetValue_ByVipLv(m_nCurVipPrivilegeNO);
        if (!value_ByVipLv.GetError())
        {
            CPackageView.PackageShowInfo info = new CPackageView.PackageShowInfo {
                itemId = value_ByVipLv.m_ItemId,
                bBag = false
            };
            Mgr.UI.Active(FrameID.FRAME_PACKAGEVIEW, info, true);
        }
    }

    /// <summary>
    /// A null prefab is ignored. Otherwise the effect is parented under the effect anchor at local
    /// zero.
    /// </summary>
    private void EffectCallBack(UnityEngine.Object effectPrefab)
    {
        if (effectPrefab != null)
        {
            GameObject vipEffect = UnityEngine.Object.Instantiate(effectPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            vipEffect.transform.parent = this.m_GetRechargeVipInfo.m_VipEffPos.transform;
            vipEffect.transform.localScale = Vector3.one;
            vipEffect.transform.localPosition = Vector3.zero;
            vipEffect.transform.localScale = Vector3.one;
            // Unity's bool conversion is false when the background is null or destroyed, in which
            // case the render-order step is skipped.
            if (this.m_GetRechargeVipInfo.m_VipLevel_BG)
            {
                ChangeRenderQueue.SetGoBeforeTarget(vipEffect, this.m_GetRechargeVipInfo.m_VipLevel_BG);
            }
        }
    }

    public void OnBtnSeeVip(GameObject go)
    {
        this.ShowPage(true);
    }

    /// <summary>
    /// A click on a tab always resets the scroll position of the card panel.
    /// </summary>
    private void OnBtnTab(GameObject go)
    {
        this.OnBtnTabEx(go, true);
    }

    /// <summary>
    /// This bound only checks nVIPMax. The button itself is hidden earlier once the page reaches
    /// the player's level plus 3.
    /// </summary>
    public void OnBtnUpPage(GameObject go)
    {
        if (m_nCurVipPrivilegeNO < this.nVIPMax)
        {
            m_nCurVipPrivilegeNO++;
            this.ShowPrivilegeByVIP();
        }
    }

    /// <summary>
    /// Takes the big or small month-card expiry (bSMC picks the small one), moves it 86400 seconds
    /// earlier, and returns whole days from server now until that point. For example, 2.5 days
    /// ahead gives 2, 0.5 days ahead gives 1, and a point already passed gives 0.
    /// </summary>
    public int NotMonthCard(bool bSMC)
    {
        uint num = !bSMC ? SystemData.m_uiBMCTime : SystemData.m_uiSMCTime;
        int num2 = 0;
        num -= 0x15180;
        DateTime time = CTools.Instance().TransTimeToServerZone((int) CTools.Instance().GetSeverTime());
        DateTime time2 = CTools.Instance().TransTimeToServerZone((int) num);
        TimeSpan span = time.Subtract(time2);
        if (span.TotalSeconds < 0.0)
        {
            if (-span.Days > 0)
            {
                num2 = -span.Days;
            }
            else
            {
                num2 = 1;
            }
        }
        return num2;
    }

    /// <summary>
    /// Builds one pooled card for a charge ID and fills it by type: 2 month card, 1 diamonds, 5
    /// gift, 4 gift. It then registers the card and its button, sets the price for the current
    /// language, the VIP-exp text and the click handler. Unknown IDs add nothing.
    /// </summary>
    public void AddRechargeInfo(byte ucSlkID)
    {
        if (SystemData.m_DicChargeInfo.ContainsKey(ucSlkID))
        {
            SystemData.ChargeInfo info = SystemData.m_DicChargeInfo[ucSlkID];
            GameObject obj3 = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_RechargeInfo, null);
            m_uiRechargeInfo = obj3.GetComponent<UI_RechargeInfoUI>();
            obj3.transform.parent = this.m_GetRechargeVipInfo.m_Panel_Recharge.transform;
            obj3.transform.localScale = Vector3.one;
            // x = 118 + (n-2)*262, so cards land at -406, -144, 118, 380 for n = 0 to 3.
            obj3.transform.localPosition = new Vector3((float) (0x76 + ((this.m_nRecharpeInfoNum - 2) * 0x106)), 0f, 0f);
            this.m_nRecharpeInfoNum++;
            // True when bit (ucSlkID-1) of the gold flags is clear. For example, slot 3 tests mask
            // 4.
            bool flag = (SystemData.m_uiGoldFlag & (1 << (ucSlkID - 1))) == 0L;
            // The first-purchase badge needs both a clear bit and a nonzero double flag.
            m_uiRechargeInfo.m_Sprite_Frist.gameObject.SetActive(flag && 0 != info.m_ucDoubleFlag);
            // If there is no text row for this exact charge ID, the row with charge ID 0 of the
            // same type is used. If that is also missing, the name label is left as it was.
            CData_RechargeText_Element value_ByTypeAndChargeID = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(info.m_ucType, info.m_ucChargeID);
            if (value_ByTypeAndChargeID.GetError())
            {
                value_ByTypeAndChargeID = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(info.m_ucType, 0);
            }
            if (!value_ByTypeAndChargeID.GetError())
            {
                m_uiRechargeInfo.m_Label_name.text = value_ByTypeAndChargeID.m_RechargeName;
            }
            // Only slot IDs 1 to 6 light an icon; other IDs show none.
            m_uiRechargeInfo.m_Sprite_Icon0.gameObject.SetActive(1 == ucSlkID);
            m_uiRechargeInfo.m_Sprite_Icon1.gameObject.SetActive(2 == ucSlkID);
            m_uiRechargeInfo.m_Sprite_Icon2.gameObject.SetActive(3 == ucSlkID);
            m_uiRechargeInfo.m_Sprite_Icon3.gameObject.SetActive(4 == ucSlkID);
            m_uiRechargeInfo.m_Sprite_Icon4.gameObject.SetActive(5 == ucSlkID);
            m_uiRechargeInfo.m_Sprite_Icon5.gameObject.SetActive(6 == ucSlkID);
            // Every optional part is hidden first, so a pooled card keeps nothing from its
            // previous use before the type branch turns on what it needs.
            m_uiRechargeInfo.m_Label_monthdays.gameObject.SetActive(false);
            m_uiRechargeInfo.m_Label_monthreward1.gameObject.SetActive(false);
            m_uiRechargeInfo.m_Label_monthreward2.gameObject.SetActive(false);
            m_uiRechargeInfo.m_Label_monthreward3.gameObject.SetActive(false);
            m_uiRechargeInfo.m_Label_FristCardreward.gameObject.SetActive(false);
            m_uiRechargeInfo.m_Label_Cardreward.gameObject.SetActive(false);
            m_uiRechargeInfo.m_GameObject_Present.SetActive(false);
            m_uiRechargeInfo.m_GameObject_MonthCard.SetActive(false);
            m_uiRechargeInfo.m_GameObject_RechargeGift.gameObject.SetActive(false);
            m_uiRechargeInfo.m_GameObject_SoldOut.gameObject.SetActive(false);
            // Entries with index 2 read the big month-card time; all others read the small one.
            uint num2 = SystemData.m_uiSMCTime;
            if (2 == info.m_ucIndex)
            {
                num2 = SystemData.m_uiBMCTime;
            }
            if (2 == info.m_ucType)
            {
                DateTime time2;
                TimeSpan span;
                m_uiRechargeInfo.m_GameObject_MonthCard.SetActive(true);
                // A time of 0 or iOS review shows the reward text instead of remaining days.
                if ((num2 == 0) || InitServerConfig.bIosReview)
                {
                    m_uiRechargeInfo.m_Label_monthreward1.gameObject.SetActive(true);
                }
                else
                {
                    // Treats the stored time as seconds since 1970-01-01. ToLocalTime takes the
                    // unspecified-kind DateTime as UTC.
                    time2 = new DateTime(0x7b2, 1, 1);
                    DateTime time = time2.AddSeconds(num2);
                    time2 = time.ToLocalTime();
                    DateTime time3 = CTools.Instance().TransTimeToServerZone((int) CTools.Instance().GetSeverTime());
                    span = time3.Subtract(time2);
                    CData_AttributeName_Element value_ByIndex_AttributeName = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip4");
                    // Shows the remaining whole days when at least one full day is left, for
                    // example 3.4 days left shows 3. Less than a day left shows 1. Otherwise the
                    // reward label is shown.
                    if ((DateTime.Now.CompareTo(time2) < 0) && (-span.Days > 0))
                    {
                        m_uiRechargeInfo.m_Label_monthdays.gameObject.SetActive(true);
                        m_uiRechargeInfo.m_Label_monthdays.text = SystemTextManager.ModifyString(value_ByIndex_AttributeName.m_Name, "%d", new object[] { -span.Days });
                    }
                    else if ((DateTime.Now.CompareTo(time2) <= 0) && (-span.TotalSeconds > 0.0))
                    {
                        m_uiRechargeInfo.m_Label_monthdays.gameObject.SetActive(true);
                        m_uiRechargeInfo.m_Label_monthdays.text = SystemTextManager.ModifyString(value_ByIndex_AttributeName.m_Name, "%d", new object[] { 1 });
                    }
                    else
                    {
                        m_uiRechargeInfo.m_Label_monthreward1.gameObject.SetActive(true);
                    }
                }
                string str = string.Empty;
                // The number written into the extra reward text: 120 for index-2 cards, 100 for
                // the rest.
                int num3 = 100;
                if (2 == info.m_ucIndex)
                {
                    num3 = 120;
                    if (InitServerConfig.bIosReview)
                    {
                        // During review the extra reward line and diamond sprite appear only when
                        // the card has never been bought.
                        m_uiRechargeInfo.m_Label_monthreward3.gameObject.SetActive(0 == num2);
                        m_uiRechargeInfo.m_Sprite_diamond1.gameObject.SetActive(0 == num2);
                    }
                    else
                    {
                        m_uiRechargeInfo.m_Label_monthreward3.gameObject.SetActive(true);
                        m_uiRechargeInfo.m_Sprite_diamond1.gameObject.SetActive(true);
                    }
                    CData_AttributeName_Element element3 = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip12");
                    if (!element3.GetError())
                    {
                        m_uiRechargeInfo.m_Label_monthreward3.text = SystemTextManager.ModifyString(element3.m_Name, "%d", new object[] { num3 });
                    }
                    // Index-2 cards show the first-item count in the main reward line; other month
                    // cards show base plus extra.
                    str = SystemTextManager.ModifyString(DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip5_2").m_Name, "%d", new object[] { info.m_uiFirstItemNum });
                }
                else
                {
                    if (InitServerConfig.bIosReview)
                    {
                        m_uiRechargeInfo.m_Label_monthreward2.gameObject.SetActive(0 == num2);
                        m_uiRechargeInfo.m_Sprite_diamond1.gameObject.SetActive(0 == num2);
                    }
                    else
                    {
                        m_uiRechargeInfo.m_Label_monthreward2.gameObject.SetActive(true);
                        m_uiRechargeInfo.m_Sprite_diamond1.gameObject.SetActive(true);
                    }
                    CData_AttributeName_Element element4 = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip6");
                    if (!element4.GetError())
                    {
                        m_uiRechargeInfo.m_Label_monthreward2.text = SystemTextManager.ModifyString(element4.m_Name, "%d", new object[] { num3 });
                    }
                    str = SystemTextManager.ModifyString(DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip5").m_Name, "%d", new object[] { info.m_iBase + info.m_iExtra });
                }
                m_uiRechargeInfo.m_Label_monthreward1.text = str;
            }
            else if (1 == info.m_ucType)
            {
                m_uiRechargeInfo.m_GameObject_Present.SetActive(true);
                // The first-purchase label shows base × double flag / 10. For example, base 60
                // with flag 20 shows 120, and with flag 10 shows 60. The extra label shows only
                // after the first purchase.
                m_uiRechargeInfo.m_Label_FristCardreward.gameObject.SetActive(flag);
                m_uiRechargeInfo.m_Label_Cardreward.gameObject.SetActive(!flag);
                m_uiRechargeInfo.m_Label_FristCardreward.text = (info.m_iBase * (((float) info.m_ucDoubleFlag) / 10f)).ToString();
                m_uiRechargeInfo.m_Label_Cardreward.text = info.m_iExtra.ToString();
                // The extra block is hidden when extra is 0 after the first purchase, or when the
                // double flag is 0.
                if (((info.m_iExtra == 0) && !flag) || (info.m_ucDoubleFlag == 0))
                {
                    m_uiRechargeInfo.m_Label_Cardreward.gameObject.SetActive(false);
                    m_uiRechargeInfo.m_GameObject_PresentInfo.gameObject.SetActive(false);
                }
                m_uiRechargeInfo.m_Label_monthreward1.gameObject.SetActive(true);
                CData_AttributeName_Element element5 = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip5");
                m_uiRechargeInfo.m_Label_monthreward1.text = SystemTextManager.ModifyString(element5.m_Name, "%d", new object[] { info.m_iCash });
            }
            else if (5 == info.m_ucType)
            {
                CData_AttributeName_Element element6 = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip5");
                m_uiRechargeInfo.m_Label_RechargeGiftReward.text = SystemTextManager.ModifyString(element6.m_Name, "%d", new object[] { info.m_iBase + info.m_iExtra });
                // The sold-out marker shows when flag 14 of the cash flags is set.
                bool f = !CTools.Instance().GetFlagStateForUShort(SystemData.m_usCashFlag, 14L);
                m_uiRechargeInfo.m_GameObject_RechargeGift.gameObject.SetActive(true);
                m_uiRechargeInfo.m_GameObject_SoldOut.gameObject.SetActive(!f);
            }
            else if (4 == info.m_ucType)
            {
                m_uiRechargeInfo.m_GameObject_RechargeGift.gameObject.SetActive(true);
                CData_AttributeName_Element element7 = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip5");
                m_uiRechargeInfo.m_Label_RechargeGiftReward.text = SystemTextManager.ModifyString(element7.m_Name, "%d", new object[] { info.m_iBase + info.m_iExtra });
            }
            obj3.SetActive(true);
            // Dictionary.Add throws on a key that is already present, so both maps must be cleared
            // before a rebuild; ClearRechargeInfos does this.
            this.m_GetRechargeBtns.Add(m_uiRechargeInfo.m_Button_choose, info.m_ucChargeID);
            this.m_GetRechargeInfos.Add(obj3, info.m_ucChargeID);
            CData_LanguageChange_Element value_ByLanguageID = CData_LanguageChange.GetInstance().GetValue_ByLanguageID(CLanguage.m_CurLanguageID);
            if (!value_ByLanguageID.GetError())
            {
                // Reads a public field named m_RMB_ plus the language's currency code and shows it
                // in hundredths, so 600 shows "6". If the field is absent, the price is "USD" plus
                // m_iCash/100. A non-int field value makes the cast throw.
                string name = "m_RMB_" + value_ByLanguageID.m_Money;
                FieldInfo field = info.GetType().GetField(name);
                if (field != null)
                {
                    object obj2 = field.GetValue(info);
                    if (obj2 != null)
                    {
                        m_uiRechargeInfo.m_Label_moneynums.text = (((int) obj2) / 100f).ToString();
                    }
                }
                else
                {
                    m_uiRechargeInfo.m_Label_moneynums.text = "USD " + (info.m_iCash / 100f).ToString();
                }
                // A non-empty display string replaces the computed price and clears the currency
                // label. With no language row, the price label is not touched.
                if (!string.IsNullOrEmpty(info.m_strMoneyShow))
                {
                    m_uiRechargeInfo.m_Label_CardMoney.text = string.Empty;
                    m_uiRechargeInfo.m_Label_moneynums.text = info.m_strMoneyShow;
                }
            }
            CData_AttributeName_Element value_ByIndex = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechargeVIPExpAddVaule");
            if (!value_ByIndex.GetError())
            {
                m_uiRechargeInfo.m_Label_VIPEXP.text = string.Format(value_ByIndex.m_Name, info.m_uiVipExp);
            }
            UIEventListener.Get(m_uiRechargeInfo.m_Button_choose).onClick = new UIEventListener.VoidDelegate(this.OnBtnChoose);
        }
    }

    /// <summary>
    /// Slot 250 is skipped. Otherwise a gift card is built only when the ID is in both charge
    /// tables, is within its date window, and passes IsCanSeeRecharge.
    /// </summary>
    public void AddRechargeInfo_ForType5(byte ucSlkID)
    {
        SystemData.ChargeInfo info;
        if (ucSlkID != 250)
        {
            bool flag = !SystemData.m_DicChargeInfo.ContainsKey(ucSlkID);
            if (!flag)
            {
                flag = !SystemData.m_DicChargedata.ContainsKey(ucSlkID);
            }
            if (!flag && (!this.IsOverTime(ucSlkID) && StaticMethod.IsCanSeeRecharge(ucSlkID)))
            {
                info = SystemData.m_DicChargeInfo[ucSlkID];
                int num = info.m_ucBuyNum;
                // Purchased count for this entry's index. The card is left out when the count
                // equals a positive buy limit. For example, limit 3 with 3 bought is hidden, 1
                // bought shows "1/3", and limit 0 always shows with the limit labels hidden.
                uint num2 = CTools.Instance().GetNumFromInt32_4(SystemData.m_uiLimitFlag, info.m_ucIndex - 1);
                if ((num2 != num) || (num <= 0))
                {
                    GameObject obj3 = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_RechargeGiftInfo, null);
                    UI_RechargeGiftInfoUI component = obj3.GetComponent<UI_RechargeGiftInfoUI>();
                    obj3.transform.parent = this.m_GetRechargeVipInfo.m_Panel_Recharge.transform;
                    obj3.transform.localScale = Vector3.one;
                    obj3.transform.localPosition = new Vector3((float) (0x76 + ((this.m_nRecharpeInfoNum - 2) * 0x106)), 0f, 0f);
                    this.m_nRecharpeInfoNum++;
                    obj3.SetActive(true);
                    // Registers the label so CalTime1s keeps its countdown current. It is hidden
                    // when the end date is 0, meaning no end.
                    this.m_dicTimeLabels.Add(component.m_Label_TimeLimit, info.m_uiEndDate);
                    component.m_Label_TimeLimit.text = CTools.Instance().GetCalTimeText(info.m_uiEndDate, true);
                    component.m_Label_TimeLimit.gameObject.SetActive(info.m_uiEndDate != 0);
                    CData_RechargeText_Element value_ByTypeAndChargeID = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(info.m_ucType, info.m_ucChargeID);
                    if (value_ByTypeAndChargeID.GetError())
                    {
                        value_ByTypeAndChargeID = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(info.m_ucType, 0);
                    }
                    if (!value_ByTypeAndChargeID.GetError())
                    {
                        if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(value_ByTypeAndChargeID.m_atlas))
                        {
                            component.m_Sprite_Icon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[value_ByTypeAndChargeID.m_atlas];
                        }
                        component.m_Sprite_Icon.spriteName = value_ByTypeAndChargeID.m_Icon;
                        component.m_Label_name.text = value_ByTypeAndChargeID.m_RechargeName;
                        component.m_Sprite_IconFram.spriteName = "iconquality_" + value_ByTypeAndChargeID.m_Quality;
                        component.m_GameObject_ValueAddGroup.SetActive(value_ByTypeAndChargeID.m_Discount > 0);
                        component.m_Label_ValueAdd.text = value_ByTypeAndChargeID.m_Discount + "%";
                    }
                    component.m_Label_BuyTimeLimitValue.text = num2 + "/" + num;
                    component.m_Label_BuyTimeLimitValue.gameObject.SetActive(num > 0);
                    component.m_Label_BuyTimeLimit.gameObject.SetActive(num > 0);
                    CData_AttributeName_Element value_ByIndex = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechargeGiftInfoBuyTimeLimit");
                    if (!value_ByIndex.GetError())
                    {
                        component.m_Label_BuyTimeLimit.text = string.Format(value_ByIndex.m_Name, num);
                    }
                    // The base amount is listed under item 50 ahead of the entry's items. If the
                    // item list also holds key 50 while the base is nonzero, Add throws
                    // ArgumentException.
                    Dictionary<int, int> dictionary2 = new Dictionary<int, int>();
                    dictionary2.Clear();
                    if (info.m_iBase != 0)
                    {
                        dictionary2.Add(50, info.m_iBase);
                    }
                    foreach (KeyValuePair<uint, uint> pair in info.m_ItemList)
                    {
                        dictionary2.Add((int) pair.Key, (int) pair.Value);
                    }
                    int num3 = 0;
                    // Rows stack 25 units apart downward, so the third row sits at y=-50. Items
                    // whose lookup fails are skipped without leaving a gap.
                    foreach (KeyValuePair<int, int> pair2 in dictionary2)
                    {
                        CData_Item_Element element4 = CData_Item.GetInstance().GetValue_ByItemID(pair2.Key);
                        if (!element4.GetError())
                        {
                            GameObject go = UnityEngine.Object.Instantiate(component.m_GameObject_ItemNamexx.gameObject) as GameObject;
                            go.transform.parent = component.m_GameObject_ItemNamePos.transform;
                            go.transform.localScale = Vector3.one;
                            go.transform.localPosition = new Vector3(0f, (float) (-25 * num3), 0f);
                            num3++;
                            if (!go.activeSelf)
                            {
                                go.SetActive(true);
                            }
                            this.RefreshItemNameInfo(go, element4.m_ItemName, pair2.Value);
                        }
                    }
                    this.m_GetRechargeBtns.Add(component.m_Button_choose, info.m_ucChargeID);
                    this.m_GetRechargeInfos.Add(obj3, info.m_ucChargeID);
                    CData_LanguageChange_Element element5 = CData_LanguageChange.GetInstance().GetValue_ByLanguageID(CLanguage.m_CurLanguageID);
                    if (!element5.GetError())
                    {
                        string str3 = "m_RMB_" + element5.m_Money;
                        FieldInfo info2 = info.GetType().GetField(str3);
                        if (info2 != null)
                        {
                            object obj2 = info2.GetValue(info);
                            if (obj2 != null)
                            {
                                component.m_Label_moneynums.text = (((int) obj2) / 100f).ToString();
                            }
                        }
                        else
                        {
                            component.m_Label_moneynums.text = "USD " + (info.m_iCash / 100f).ToString();
                        }
                        if (!string.IsNullOrEmpty(info.m_strMoneyShow))
                        {
                            component.m_Label_CardMoney.text = string.Empty;
                            component.m_Label_moneynums.text = info.m_strMoneyShow;
                        }
                    }
                    // Must follow the price assignment above, because the original price is
                    // derived from the displayed price text and the discount.
                    string str2 = component.m_Label_moneynums.text;
                    string str = CTools.Instance().GetNewPrice(str2, value_ByTypeAndChargeID.m_Discount);
                    component.m_Label_OriginalPriceMoneynums.text = str;
                    // The slot ID is stored in the button's name for OnBtnShowItem to parse.
                    component.m_Button_ShowItem.name = ucSlkID.ToString();
                    UIEventListener.Get(component.m_Button_choose).onClick = new UIEventListener.VoidDelegate(this.OnBtnChoose);
                    UIEventListener.Get(component.m_Button_ShowItem).onClick = new UIEventListener.VoidDelegate(this.OnBtnShowItem);
                    value_ByIndex = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechargeVIPExpAddVaule");
                    if (!value_ByIndex.GetError())
                    {
                        component.m_Label_VIPEXP.text = string.Format(value_ByIndex.m_Name, info.m_uiVipExp);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the tab caption from the UIRechargeGiftTab_ parameter for this tab, falling back to the
    /// default entry or an empty string. It then names the button after the tab ID, which
    /// ShowRechargeInfos and OnBtnTabEx parse. Without the component, nothing is set.
    /// </summary>
    private void RefreshBtnInfo(GameObject go, byte ucTabID)
    {
        UIRechargeTabButton component = go.GetComponent<UIRechargeTabButton>();
        if (component != null)
        {
            string str = "UIRechargeGiftTab_" + ucTabID;
            string str2 = string.Empty;
            CData_ParameterConfig_Element value_ByIndex = CData_ParameterConfig.GetInstance().GetValue_ByIndex(str);
            if (!value_ByIndex.GetError())
            {
                str2 = value_ByIndex.m_Value;
            }
            else
            {
                value_ByIndex = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UIRechargeGiftTab_Default");
                if (!value_ByIndex.GetError())
                {
                    str2 = value_ByIndex.m_Value;
                }
            }
            component.m_Label_RechargeTabName.text = str2;
            go.name = ucTabID.ToString();
            UIEventListener.Get(go).onClick = new UIEventListener.VoidDelegate(this.OnBtnTab);
        }
    }

    /// <summary>
    /// Writes name and count into the item-name format text. Without the component or the format
    /// entry, the row keeps its template text.
    /// </summary>
    private void RefreshItemNameInfo(GameObject go, string strName, int nNum)
    {
        UI_RechargeGiftInfoUI.UI_RechargeGiftInfoGameObject_ItemName component = go.GetComponent<UI_RechargeGiftInfoUI.UI_RechargeGiftInfoGameObject_ItemName>();
        if (component != null)
        {
            CData_AttributeName_Element value_ByIndex = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechargeGiftInfoItemName");
            if (!value_ByIndex.GetError())
            {
                component.m_Label_ItemName.text = string.Format(value_ByIndex.m_Name, strName, nNum);
            }
        }
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    /// <summary>
    /// Shows the experience bar, then the recharge list.
    /// </summary>
    public void Creat()
    {
        this.ShowUI(1);
    }

    /// <summary>
    /// Does nothing when the camera-FOV mode is used without full screen. Otherwise it sets the
    /// title's y to its first captured y plus the adapt delta. For example, 300 with delta 40 gives
    /// 340 on every call.
    /// </summary>
    public override void SetScreenAdapt()
    {
        // Null until InitView assigns the component, which then calls this method.
        if (this.m_GetRechargeVipInfo != null)
        {
            ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
            if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
            {
                return;
            }
            if (!this.bInitScreenAdapt)
            {
                this.bInitScreenAdapt = true;
                this.m_TopTitleVec3 = this.m_GetRechargeVipInfo.m_TopTitle.transform.localPosition;
            }
            float x = this.m_TopTitleVec3.x;
            float y = this.m_TopTitleVec3.y + screenAdapt.m_fAdaptDeltaY;
            float z = this.m_TopTitleVec3.z;
            this.m_GetRechargeVipInfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);
        }
    }

    /// <summary>
    /// At or above nVIPMax the bar reads "Max" and is full. Otherwise it shows exp over the next
    /// level's recharge value: exp 300 against 500 shows "300/500", fill 0.6, and 200 still needed
    /// for the next level. iOS review hides the bar and shows the no-VIP label.
    /// </summary>
    public void ShowVIPExpUI()
    {
        bool flag;
        int ucVipLv = SystemData.m_ucVipLv;
        this.m_GetRechargeVipInfo.m_Label_VipLevel1.text = ucVipLv.ToString();
        int ucVipExp = SystemData.m_ucVipExp;
        if (ucVipLv >= this.nVIPMax)
        {
            flag = true;
        }
        else
        {
            flag = false;
        }
        if (flag)
        {
            this.m_GetRechargeVipInfo.m_Label_vipschedulebar.text = "Max";
            this.m_GetRechargeVipInfo.m_vipschedulebar.value = 1f;
        }
        else
        {
            int num3 = CData_Vip.GetInstance().GetValue_ByVipLv(ucVipLv + 1).m_RechargeValue;
            string str = ucVipExp + "/" + num3.ToString();
            this.m_GetRechargeVipInfo.m_Label_vipschedulebar.text = str;
            float num4 = ((float) ucVipExp) / ((float) num3);
            this.m_GetRechargeVipInfo.m_vipschedulebar.value = num4;
            CData_AttributeName_Element value_ByIndex_AttributeName = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip1");
            float num5 = num3 - ucVipExp;
            this.m_GetRechargeVipInfo.m_Label_conditions1.text = SystemTextManager.ModifyString(value_ByIndex_AttributeName.m_Name, "%d", new object[] { num5, ucVipLv + 1 });
        }
        this.m_GetRechargeVipInfo.m_VipLevel_BG1.gameObject.SetActive(!flag);
        this.m_GetRechargeVipInfo.m_Label_conditionsmax.gameObject.SetActive(flag);
        this.m_GetRechargeVipInfo.m_vipschedule.SetActive(!InitServerConfig.bIosReview);
        this.m_GetRechargeVipInfo.m_vipschedulebar.gameObject.SetActive(!InitServerConfig.bIosReview);
        this.m_GetRechargeVipInfo.m_noviplabel.gameObject.SetActive(InitServerConfig.bIosReview);
    }

    public void ShowUI(int nVipLv)
    {
        this.ShowVIPExpUI();
        this.ShowPage(false);
    }

    /// <summary>
    /// Refreshes the countdowns once more than a second has passed since the last refresh. Because
    /// fTimeTemp starts at 0, the first refresh happens as soon as Time.time passes 1.
    /// </summary>
    public override void Update()
    {
        if ((Time.time - this.fTimeTemp) > 1f)
        {
            this.CalTime1s();
            this.fTimeTemp = Time.time;
        }
    }

    /// <summary>
    /// If the achievement panel is active, it is refreshed, then the cards are removed and the
    /// panel is deactivated.
    /// </summary>
    public void Close(GameObject go)
    {
        if (Mgr.UI.GetPanel<CBusAchievement>(FrameID.FRAME_BUSACHIEVEMENT).actived)
        {
            Mgr.UI.GetPanel<CBusAchievement>(FrameID.FRAME_BUSACHIEVEMENT).ShowUI();
        }
        this.ClearRechargeInfos();
        this.DeActive();
    }

    /// <summary>
    /// Destroys only the card roots and clears the three per-card maps. Tab buttons survive, so a
    /// tab switch keeps them.
    /// </summary>
    public void ClearRechargeInfos()
    {
        Dictionary<GameObject, int>.KeyCollection keys = this.m_GetRechargeInfos.Keys;
        foreach (GameObject obj2 in keys)
        {
            UnityEngine.Object.Destroy(obj2);
        }
        this.m_GetRechargeInfos.Clear();
        this.m_GetRechargeBtns.Clear();
        this.m_dicTimeLabels.Clear();
    }

    /// <summary>
    /// Recomputes each label's text from its stored end time rather than counting down locally.
    /// </summary>
    private void CalTime1s()
    {
        foreach (KeyValuePair<UILabel, uint> pair in this.m_dicTimeLabels)
        {
            pair.Key.text = CTools.Instance().GetCalTimeText(pair.Value, true);
        }
    }

    /// <summary>
    /// Unknown IDs and entries with end date 0 never expire. Otherwise both ends of the window are
    /// inclusive: with start 100 and end 200, time 50 or 250 is over, and 150 or 200 is not.
    /// </summary>
    private bool IsOverTime(byte ucSlkID)
    {
        if (!SystemData.m_DicChargeInfo.ContainsKey(ucSlkID))
        {
            return false;
        }
        SystemData.ChargeInfo info = SystemData.m_DicChargeInfo[ucSlkID];
        if (info.m_uiEndDate == 0)
        {
            return false;
        }
        uint severTime = CTools.Instance().GetSeverTime();
        return ((info.m_uiStartDate > severTime) || (severTime > info.m_uiEndDate));
    }

    /// <summary>
    /// Scans levels 0 up to the lower of nVIPMax and the player's level, and is true if any of
    /// those levels has its pack flag clear. For example, a player at VIP 2 checks levels 0, 1 and
    /// 2.
    /// </summary>
    public bool RefBuyVipPackRedPoint()
    {
        bool flag = false;
        for (int i = 0; i <= this.nVIPMax; i++)
        {
            if (SystemData.m_ucVipLv < i)
            {
                break;
            }
            bool flag2 = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong) (i + 1));
            if (!flag2)
            {
                flag = true;
                break;
            }
        }
        return flag;
    }

    /// <summary>
    /// Same check, but only for levels below nVIPLV that the player has reached; it drives the
    /// previous-page mark.
    /// </summary>
    public bool RefBuyVipPackRedPoint_Last(int nVIPLV)
    {
        bool flag = false;
        for (int i = 0; i < nVIPLV; i++)
        {
            if (SystemData.m_ucVipLv < i)
            {
                break;
            }
            bool flag2 = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong) (i + 1));
            if (!flag2)
            {
                flag = true;
                break;
            }
        }
        return flag;
    }

    /// <summary>
    /// Walks down from level 12 to nVIPLV+1, checking only levels the player has reached. It is
    /// true if any of them has its flag clear, and it drives the next-page mark.
    /// </summary>
    public bool RefBuyVipPackRedPoint_Next(int nVIPLV)
    {
        bool flag = false;
        for (int i = 12; i > nVIPLV; i--)
        {
            if (SystemData.m_ucVipLv >= i)
            {
                bool flag2 = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong) (i + 1));
                if (!flag2)
                {
                    flag = true;
                    break;
                }
            }
        }
        return flag;
    }

    /// <summary>
    /// The sell mark needs the shown level's flag clear and the player's level strictly above the
    /// shown level. On the player's own level it stays off.
    /// </summary>
    public void ShowBuyVipPackRedPoint()
    {
        bool flag = this.RefBuyVipPackRedPoint_Last(m_nCurVipPrivilegeNO);
        bool flag2 = !CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong) (m_nCurVipPrivilegeNO + 1));
        flag2 &= SystemData.m_ucVipLv > m_nCurVipPrivilegeNO;
        bool flag3 = this.RefBuyVipPackRedPoint_Next(m_nCurVipPrivilegeNO);
        this.m_GetRechargeVipInfo.m_Sprite_downpageMark.gameObject.SetActive(flag);
        this.m_GetRechargeVipInfo.m_Sprite_uppageMark.gameObject.SetActive(flag3);
        this.m_GetRechargeVipInfo.m_Sprite_sellvipMark.gameObject.SetActive(flag2);
    }

    /// <summary>
    /// Compares the level's discounted price with the player's diamonds. If short, it opens the
    /// not-enough-money confirmation. Otherwise it sends an activity event of type 5 with the level
    /// as position.
    /// </summary>
    public void OnBtnSellVIP(GameObject go)
    {
        int nCurVipPrivilegeNO = m_nCurVipPrivilegeNO;
        CData_Vip_Element value_ByVipLv = CData_Vip.GetInstance().GetValue_ByVipLv(nCurVipPrivilegeNO);
        if (!value_ByVipLv.GetError())
        {
            if (value_ByVipLv.m_Agioprice > SystemData.m_uiDamond)
            {
                Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney, true);
            }
            else
            {
                C2SMsgActivity obj = new C2SMsgActivity {
                    m_usType = 5
                };
                obj.m_usPos = (ushort) m_nCurVipPrivilegeNO;
                object[] objArray1 = new object[] { obj };
                AppInvoker.CallServer((int)MessageKind.ID_C2S_ACTIVITYEVENT, objArray1);
            }
        }
    }

    /// <summary>
    /// True shows the VIP page starting at the player's level, after removing the cards. False
    /// rebuilds the recharge list and updates the see-VIP mark. The see-VIP button stays hidden
    /// during iOS review.
    /// </summary>
    public void ShowPage(bool bIsSeeVip)
    {
        this.m_GetRechargeVipInfo.m_Button_seevip.SetActive(!bIsSeeVip && !InitServerConfig.bIosReview);
        this.m_GetRechargeVipInfo.m_Button_AtOncePay.SetActive(bIsSeeVip);
        this.m_GetRechargeVipInfo.m_DragBox_Recharge.SetActive(!bIsSeeVip);
        this.m_GetRechargeVipInfo.m_vipuipos.SetActive(bIsSeeVip);
        this.m_GetRechargeVipInfo.m_Sprite_bgm8left.gameObject.SetActive(!bIsSeeVip);
        this.m_GetRechargeVipInfo.m_GameObject_RechargeTabGroup.SetActive(!bIsSeeVip);
        if (bIsSeeVip)
        {
            this.ClearRechargeInfos();
            m_nCurVipPrivilegeNO = SystemData.m_ucVipLv;
            this.ShowPrivilegeByVIP();
        }
        else
        {
            this.ShowRechargeInfos(true);
            this.m_GetRechargeVipInfo.m_Sprite_seevipMark.gameObject.SetActive(this.RefBuyVipPackRedPoint());
        }
    }

    /// <summary>
    /// Reselects the tab whose button name matches m_ucCurTabID, or the first button if none
    /// matches. The tab bar shows only with more than two tab keys, so keys {0,1} hide it even
    /// though a tab-1 button exists.
    /// </summary>
    public void ShowRechargeInfos(bool bRestPos = false)
    {
        this.ClearRechargeInfos();
        this.m_nRecharpeInfoNum = 0;
        this.m_GetRechargeVipInfo.m_GameObject_RechargeTabGroup.SetActive(this._dicChargeInfo.Count > 2);
        bool bPath = false;
        for (int i = 0; i < this.m_BtnList.Count; i++)
        {
            byte result = 0;
            if (byte.TryParse(this.m_BtnList[i].name, out result) && (result == this.m_ucCurTabID))
            {
                this.OnBtnTabEx(this.m_BtnList[i], bRestPos);
                bPath = true;
                break;
            }
        }
        if (!bPath && (this.m_BtnList.Count > 0))
        {
            this.OnBtnTabEx(this.m_BtnList[0], bRestPos);
        }
    }

    /// <summary>
    /// Clears the cards and disables the chosen button. If its name parses to a known tab, it
    /// records that tab, sends an SDK event for tab 2, and builds a card per entry: AddRechargeInfo
    /// for type 1, the gift builder for anything else. Otherwise the tab is left unchanged and no
    /// cards appear.
    /// </summary>
    private void OnBtnTabEx(GameObject go, bool bRestPos = true)
    {
        this.ClearRechargeInfos();
        this.RefTabBtnState(go);
        byte result = 0;
        this.m_nRecharpeInfoNum = 0;
        if (byte.TryParse(go.name, out result) && this._dicChargeInfo.ContainsKey(result))
        {
            this.m_ucCurTabID = result;
            if (2 == this.m_ucCurTabID)
            {
                SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken103);
            }
            for (int i = 0; i < this._dicChargeInfo[result].Count; i++)
            {
                if (this._dicChargeInfo[result][i].m_ucType == 1)
                {
                    this.AddRechargeInfo(this._dicChargeInfo[result][i].m_ucChargeID);
                }
                else
                {
                    this.AddRechargeInfo_ForType5(this._dicChargeInfo[result][i].m_ucChargeID);
                }
            }
        }
        if (bRestPos)
        {
            UIScrollView component = this.m_GetRechargeVipInfo.m_Panel_Recharge.GetComponent<UIScrollView>();
            if (component != null)
            {
                component.ResetPosition();
            }
        }
    }

    /// <summary>
    /// Disables only the selected button so it cannot be clicked again; every other tab stays
    /// clickable.
    /// </summary>
    private void RefTabBtnState(GameObject go)
    {
        for (int i = 0; i < this.m_BtnList.Count; i++)
        {
            UIButton component = this.m_BtnList[i].GetComponent<UIButton>();
            if (component != null)
            {
                component.isEnabled = this.m_BtnList[i] != go;
            }
        }
    }

    /// <summary>
    /// Centres the tab row. For example, 4 buttons spaced 190 span 0 to 570, so the group moves to
    /// -285.
    /// </summary>
    private void SortBtn()
    {
        int count = this.m_BtnList.Count;
        float x = ((this.nLen * (count - 1)) / 2f);
        this.m_GetRechargeVipInfo.m_GameObject_RechargeTabGroup.transform.localPosition = new Vector3(-x, 0f, 0f);
    }

    /// <summary>
    /// Holds the caption label reference so each cloned tab button can have its text set.
    /// </summary>
    public class UIRechargeTabButton : MonoBehaviour
    {
        public UILabel m_Label_RechargeTabName;
    }
}
