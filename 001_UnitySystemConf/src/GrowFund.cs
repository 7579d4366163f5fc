/*
 * Builds and drives the growth-fund panel. After the frame activates, Creat wires the buy,
 * want-buy and recharge buttons, then loads localized time strings, saved deadlines and the VIP
 * threshold. ShowUI then resets the tween and scroll bar, fills the summary labels and calls
 * ShowPage, which destroys the old rows and builds one row per config entry of the current page
 * type through AddGrowFundInfo. Row state comes from bits in SystemGlobal.m_activity.m_ucForever
 * and UnitySystemConf.SystemData.m_uiGoldFlag, and the dictionaries map row objects back to config
 * IDs for the click handlers. Per-slot deadlines live in uiRechargeTimeList, are persisted per
 * user ID, and Update redraws their countdowns through CalTime.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

class GrowFund : UIBasePanel
{
    /// <summary>
    /// Set by the constructor, so Instance() returns whichever panel was constructed last.
    /// </summary>
    public static GrowFund growfund;

    /// <summary>
    /// Values match CData_Growfund_Element.m_Type: type 1 entries go on the level page and type 2
    /// entries on the people page.
    /// </summary>
    private enum PageType:int 
    {
        PT_Level = 1,
        PT_People = 2,
    }
    
    /// <summary>
    /// Holds a PageType as an int. ShowPage sets it and compares it with each entry's m_Type to
    /// choose which rows to build.
    /// </summary>
    public int m_nCurPageType = (int)PageType.PT_Level;  //当前页面的类型 1为等级, 2为人数 ,3 为vip
    /// <summary>
    /// Row counter for the current page. AddGrowFundInfo uses it to stack rows 105 units apart, and
    /// ShowPage resets it to 0.
    /// </summary>
    public int m_nGrowFundInfoNum = 0;
    /// <summary>
    /// Sum of m_Diamond over all type 1 entries, computed by InitValue and used as the total for
    /// the remaining-diamond label.
    /// </summary>
    public int m_nMaxGetGrowFundNum = 0;

    /// <summary>
    /// Maps each row's choose button to its config ID so OnBtnChoose can tell which entry was
    /// clicked.
    /// </summary>
    public Dictionary<GameObject, int> m_GetGrowFunds = new Dictionary<GameObject, int>(); 
    /// <summary>
    /// Maps each row's root object to its config ID. clearGetGrowFundUIs destroys these keys and
    /// empties the map.
    /// </summary>
    public Dictionary<GameObject, int> m_GetGrowFundUIs = new Dictionary<GameObject, int>(); 
    /// <summary>
    /// Maps each level row's double-recharge button to 7 plus its config ID, so ID 3 is stored as
    /// 10.
    /// </summary>
    public Dictionary<GameObject, int> m_GetGrowFundDoubleRecharges = new Dictionary<GameObject, int>(); 
    /// <summary>
    /// Keyed by config ID minus 1, the same index CalTime uses into uiRechargeTimeList. It holds
    /// each level row's countdown label.
    /// </summary>
    public Dictionary<int, UILabel> m_GetGrowFundCalTimeUIs = new Dictionary<int, UILabel>();
    /// <summary>
    /// Has the same keys as m_GetGrowFundCalTimeUIs. CalTime draws a countdown only when both maps
    /// contain the index.
    /// </summary>
    public Dictionary<int, GameObject> m_GetGrowFundDoubleRechargeUIs = new Dictionary<int, GameObject>(); //双倍充值的按钮
    /// <summary>
    /// strDay to strSec are templates whose "%d" CalTime replaces with a count. strText is the
    /// prefix placed before them. Each stays empty if its lookup fails.
    /// </summary>
    string strDay = string.Empty;
    string strHour = string.Empty;
    string strMin = string.Empty;
    string strSec = string.Empty;
    string strText = string.Empty;

    /// <summary>
    /// Time.time of the last CalTime run. Update compares against it to run the countdown about
    /// once per second.
    /// </summary>
    float fTimeTemp = 0f; 
	/// <summary>
	/// Minimum VIP level for the buy button. It stays 3 unless Creat reads GrowthfundViplimit from
	/// the parameter config.
	/// </summary>
	private int nGrowthfundViplimit = 3;
    
    UI_growfundUI m_GetGrowFundInfo;
    /// <summary>
    /// Static and overwritten by every AddGrowFundInfo call, so after a rebuild it points at the
    /// last row built.
    /// </summary>
    static UI_growfundInfoUI m_uigrowfundInfo;
    public GameObject mUI_GetGrowFund;

    private bool bInitScreenAdapt = false ;
    private Vector3 m_TopTitleVec3;

    /// <summary>
    /// One deadline per slot in Unix seconds, where 0 means no deadline. InitRechargeTimes may
    /// replace the array with one whose length follows the saved string.
    /// </summary>
    public uint[] uiRechargeTimeList = new uint[8] ;

    /// <summary>
    /// Stores itself in growfund so the static accessor reaches this panel.
    /// </summary>
    public GrowFund(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName,impower)
    {
        growfund = this;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        // Creat runs before base.ActiveComplete, so every activation rebuilds the page content.
        Creat();
        base.ActiveComplete();
    }

    /// <summary>
    /// Lazily constructs the panel with its fixed frame ID and prefab the first time it is
    /// requested.
    /// </summary>
    public static GrowFund Instance()
    {
        if (null == growfund)
        {
            growfund = new GrowFund(FrameID.FRFRAME_GROWFUND, Enum_PrefabName.UI_GrowFund);
        }
        return growfund;
    }

    public void Creat()
    {
        // One-time setup guarded by BeCreate. InitValue, ShowUI and the money-info move after the
        // block run on every call.
        if (false == BeCreate)
        {
            mUI_GetGrowFund = FrameObj;

            m_GetGrowFundInfo = mUI_GetGrowFund.GetComponent<UI_growfundUI>();
            UIEventListener.Get(m_GetGrowFundInfo.m_Button_buy).onClick = OnBtnBuy;
            UIEventListener.Get(m_GetGrowFundInfo.m_Button_wantbuy).onClick = OnBtnWantBuy;
            UIEventListener.Get(m_GetGrowFundInfo.m_Button_Recharge).onClick = OnBtnRecharge;

            // Saved deadlines are loaded before any rows are built, so CalTime has them on its
            // first pass.
            InitRechargeTimes();
#region 字符串显示
            // Each lookup leaves the previous string in place when the key is missing.
            CData_AttributeName_Element sCdataAttributeNameTemple = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeDay");
            if (sCdataAttributeNameTemple.GetError() == false)
            {
                strDay = sCdataAttributeNameTemple.m_Name;
            }

            sCdataAttributeNameTemple = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeHour");
            if (sCdataAttributeNameTemple.GetError() == false)
            {
                strHour = sCdataAttributeNameTemple.m_Name;
            }

            sCdataAttributeNameTemple = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeMin");
            if (sCdataAttributeNameTemple.GetError() == false)
            {
                strMin = sCdataAttributeNameTemple.m_Name;
            }

            sCdataAttributeNameTemple = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeSecond");
            if (sCdataAttributeNameTemple.GetError() == false)
            {
                strSec = sCdataAttributeNameTemple.m_Name;
            }

            sCdataAttributeNameTemple = DataHelper.GetValue_ByIndex_AttributeName("UIGrowFundDoubleTimeLeft");
            if (sCdataAttributeNameTemple.GetError() == false)
            {
                strText = sCdataAttributeNameTemple.m_Name;
            }
#endregion
            SetScreenAdapt();

			CData_ParameterConfig_Element ele = CData_ParameterConfig.GetInstance().GetValue_ByIndex("GrowthfundViplimit");
			if(ele.GetError() == false)
			{
				// int.Parse throws if the configured value is not an integer.
				nGrowthfundViplimit = int.Parse(ele.m_Value);
			}
        }

        // Recomputed on each call because ShowUI's remaining-diamond label depends on
        // m_nMaxGetGrowFundNum.
        InitValue();
        ShowUI();
        // Hands this panel's m_uipos transform to the city main UI's MoveMoneyInfo.
        UI_CityMainLogic.Instance().MoveMoneyInfo ( m_GetGrowFundInfo . m_uipos . transform ) ;
    }
    
    public override void SetScreenAdapt()
    {
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public void ShowUI()
    {
        //初始化成长基金动画
        TweenScale _ts = m_GetGrowFundInfo.GetComponent<TweenScale>();
        if (_ts != null)
        {
            _ts.ResetToBeginning();
            _ts.PlayForward();
        }

        UIScrollBar scrollBar = m_GetGrowFundInfo.m_ScrollBar.GetComponent<UIScrollBar>();
        if (scrollBar != null)
        {
            // Resetting the scroll bar to 0 makes the rebuilt list start from its first row.
            scrollBar.value = 0;
        }

        ShowGrowFundTextUI();

        //显示当前购买人数
        ShowBuyPeopleUI();
        ShowPage(true);
        // Sends an empty CSMsgRequestAllChargeNum request. Nothing in this method waits for a
        // reply.
        SendGetAllChargeNum();
    }

    void SendGetAllChargeNum()
    {
        CSMsgRequestAllChargeNum msgRequestAllChargeNum = new CSMsgRequestAllChargeNum();
        object[] vParams = { msgRequestAllChargeNum };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_ALLCHARGENUM, vParams);
    }

    //初始化部分数据
    public void InitValue()
    {
        // Reset before summing so repeated calls do not accumulate. For example, level entries
        // worth 100, 200 and 300 diamonds give 600.
        m_nMaxGetGrowFundNum = 0;
        
        Dictionary<int, CData_Growfund_Element> allTemple = CData_Growfund.GetInstance().GetAll();
        foreach (CData_Growfund_Element tpl in allTemple.Values)
        {
            if (tpl.m_Type == 1)
            {
                m_nMaxGetGrowFundNum += tpl.m_Diamond;
            }
        }
        
        
    }

    public void Close(GameObject go)
    {
        if (go != null)
        {
            // The back-button sound plays only when a GameObject is passed in.
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false);
        }

        // Row objects are destroyed before deactivating, so the next ShowPage starts with none.
        clearGetGrowFundUIs();

        DeActive();

        UI_CityMainLogic.Instance().ShowGrowPoint();
    }
    
    //显示文字部分
    public void ShowGrowFundTextUI()
    {
        // The claimed sum counts only level entries that are both reached and flagged, at bit 16
        // plus the ID. ID 3 reads bit 19, the same bit AddGrowFundInfo reads as 17+3-1. The
        // remaining label shows m_nMaxGetGrowFundNum minus this sum, so 600 minus 300 gives 300.
        int nCurLevel = UnitySystemConf.SystemData.m_ucLevel;

        int nGetDiamond = 0;
        bool bState = false;
        Dictionary<int, CData_Growfund_Element> allTemple = CData_Growfund.GetInstance().GetAll();
        foreach (CData_Growfund_Element tpl in allTemple.Values)
        {
            if (tpl.m_Type == 1)
            {
                bState = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, 16ul + (ulong)tpl.m_ID);
                if (nCurLevel >= tpl.m_Level)
                {
                    if (bState == true)
                        nGetDiamond += tpl.m_Diamond;
                }
            }
        }

        CData_AttributeName_Element sCdataAttributeNameTemple = DataHelper.GetValue_ByIndex_AttributeName("UIgrowfundbutton7");
        m_GetGrowFundInfo.m_Label_havednums.text = SystemTextManager.ModifyString(sCdataAttributeNameTemple.m_Name, "%d", nGetDiamond);
        sCdataAttributeNameTemple = DataHelper.GetValue_ByIndex_AttributeName("UIgrowfundbutton8");
        m_GetGrowFundInfo.m_Label_overplusnums.text = SystemTextManager.ModifyString(sCdataAttributeNameTemple.m_Name, "%d", m_nMaxGetGrowFundNum - nGetDiamond);
    }

    //显示美欧购买人数
    public void ShowBuyPeopleUI()
    {
        // Both labels show the same m_uiCashNum through two different text templates.
        uint uiPeopleNum = UnitySystemConf.SystemData.m_uiCashNum;
        CData_AttributeName_Element sCdataAttributeNameTemple = DataHelper.GetValue_ByIndex_AttributeName("UIgrowfundbutton6");
        m_GetGrowFundInfo.m_Label_buypeoplesbg.text = SystemTextManager.ModifyString(sCdataAttributeNameTemple.m_Name, "%d", uiPeopleNum);
        sCdataAttributeNameTemple = DataHelper.GetValue_ByIndex_AttributeName("UIgrowfundbutton10");
        m_GetGrowFundInfo.m_Label_peoplebuynums.text = SystemTextManager.ModifyString(sCdataAttributeNameTemple.m_Name, "%d", uiPeopleNum);
    }

    public void OnBtnRecharge(GameObject go)
    {
        // Opens the VIP recharge frame and reports an SDK key event.
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null);
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken123);
    }

    //返回 当前播放的动画是等级动画还是 人数动画
    public void ShowPage(bool bUPLvAward)
    {
        // Only the page container matching bUPLvAward stays visible.
        m_GetGrowFundInfo.m_uipos_pagelevel.SetActive(true == bUPLvAward);
        m_GetGrowFundInfo.m_uipos_pagepeople.SetActive(!bUPLvAward);
		// OnBtnChoose treats bit 16 being clear as not bought. While it is clear, want-buy is
		// shown and the collected, remaining and bought labels are hidden. The buy button
		// additionally needs a VIP level of at least nGrowthfundViplimit.
		bool bState = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, 16ul);
		m_GetGrowFundInfo.m_Button_buy.SetActive(!bState && UnitySystemConf.SystemData.m_ucVipLv >= nGrowthfundViplimit);
		m_GetGrowFundInfo.m_Button_wantbuy.SetActive(!bState);
		m_GetGrowFundInfo.m_Label_havednums.gameObject.SetActive(bState);
		m_GetGrowFundInfo.m_Label_overplusnums.gameObject.SetActive(bState);
		m_GetGrowFundInfo.m_Label_hadbuy.gameObject.SetActive(bState);

        // Every row map must be emptied before the rebuild, because AddGrowFundInfo uses Add,
        // which throws on a key already present.
        clearGetGrowFundUIs();
        m_GetGrowFunds.Clear();
        m_GetGrowFundDoubleRecharges.Clear();
        m_GetGrowFundCalTimeUIs.Clear();
        m_GetGrowFundDoubleRechargeUIs.Clear();
        m_nGrowFundInfoNum = 0;
        if (true == bUPLvAward)
        {
            m_nCurPageType = (int)PageType.PT_Level;
        }
        else
        {
            m_nCurPageType = (int)PageType.PT_People;
        }

        Dictionary<int, CData_Growfund_Element> allTemple = CData_Growfund.GetInstance().GetAll();
        
        // Rows are added in the dictionary's enumeration order, and that order sets each row's
        // vertical position.
        foreach (CData_Growfund_Element tpl in allTemple.Values)
        {
            if (tpl.m_Type == m_nCurPageType)
            {
                AddGrowFundInfo(tpl.m_ID);
            }
        }
		// The recharge button appears only on the level page, and only while the VIP level is
		// below the limit that hides the buy button.
		m_GetGrowFundInfo.m_Button_Recharge.SetActive(UnitySystemConf.SystemData.m_ucVipLv >= nGrowthfundViplimit?false:bUPLvAward);
    }

    public bool RefRedPoint()
    {
        // Returns true at the first claimable entry: fund bought, requirement met and its claimed
        // bit clear.
        bool bStateBuy = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, 16ul);
        bool bRet = false;
        
        Dictionary<int, CData_Growfund_Element> allTemple = CData_Growfund.GetInstance().GetAll();
        foreach (CData_Growfund_Element tpl in allTemple.Values)
        {
            // The claimed bit is 17+ID-1 for both types. ID 3 reads bit 19 and ID 10 reads bit 26,
            // which matches AddGrowFundInfo's 25+10-9 for people rows.
            bool bStateGet = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)(17 + tpl.m_ID - 1));
            bool bState = false;
            // IDs above 8 are checked against the buyer count m_uiCashNum, and IDs 1 to 8 against
            // player level. The entry's m_Type is not consulted here.
            if (tpl.m_ID > 8)
            {
                if (UnitySystemConf.SystemData.m_uiCashNum >= tpl.m_People)
                {
                    bState = !bStateGet;
                }
            }
            else
            {
                if (UnitySystemConf.SystemData.m_ucLevel >= tpl.m_Level)
                {
                    bState = !bStateGet;
                }
            }

            if (bStateBuy == true)
            {
                if (bState == true)
                {
                    bRet = true;
                    break;
                }
            }
        }
        return bRet;
    }

    public void AddGrowFundInfo(int nSlkID)
    {
        CData_Growfund_Element tpl = CData_Growfund.GetInstance().GetValue_ByID(nSlkID);
        // Entries missing from the config return without creating a row.
        if (tpl.GetError() == true)
        {
            return;
        }

        bool m_bIsLevelGfund = (1 == tpl.m_Type);//类型 1为等级，2为人数

        GameObject goTemp = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_GrowFundInfo);
        m_uigrowfundInfo = goTemp.GetComponent<UI_growfundInfoUI>();
        goTemp.transform.parent = m_GetGrowFundInfo.m_Panel.transform;
        goTemp.transform.localScale = Vector3.one;
        // Rows stack downward 105 units apart, so the third row (counter 2) sits at y = -210.
        goTemp.transform.localPosition = new Vector3(0, -m_nGrowFundInfoNum * 105, 0);
        m_nGrowFundInfoNum++;
        goTemp.SetActive(true);

        m_uigrowfundInfo.m_Label_name.text = tpl.m_Description;  //成长基金名称

        m_uigrowfundInfo.m_Label_PeopleNums.gameObject.SetActive(!m_bIsLevelGfund);

        m_uigrowfundInfo.m_Label_LevelNums.gameObject.SetActive(m_bIsLevelGfund);

        //领取等级 
        CData_AttributeName_Element sCdataAttributeNameTemple = DataHelper.GetValue_ByIndex_AttributeName("UIgrowfundbutton11");
        m_uigrowfundInfo.m_Label_LevelNums.text = SystemTextManager.ModifyString(sCdataAttributeNameTemple.m_Name, "%d", tpl.m_Level);
        //领取人数
        sCdataAttributeNameTemple = DataHelper.GetValue_ByIndex_AttributeName("UIgrowfundbutton12");
        m_uigrowfundInfo.m_Label_PeopleNums.text = SystemTextManager.ModifyString(sCdataAttributeNameTemple.m_Name, "%d", tpl.m_People);


        
        GameObject goIconTemp = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
        goIconTemp.transform.parent = m_uigrowfundInfo.m_ItemPos.transform;
        goIconTemp.transform.localScale = Vector3.one;
        goIconTemp.transform.localPosition = Vector3.zero;
        goIconTemp.transform.FindChild("m_name").gameObject.SetActive(true);
        goIconTemp.transform.FindChild("qualityeffect").gameObject.SetActive(true);
        goIconTemp.SetActive(true);


        int nItemID = tpl.m_ItemID;
        int nNum = tpl.m_ItemNums;
        // When m_ItemID is 0, the icon falls back to item ID 50 and shows the entry's m_Diamond
        // instead of m_ItemNums.
        if (nItemID == 0)
        {
            nItemID = 50;
            nNum = tpl.m_Diamond;
        }
        
        goIconTemp.AddComponent<UIEquipPro>().SetItemPro(nItemID);//传入物品ID
        goIconTemp.GetComponent<UIEquipPro>().ShowNum(nNum, true);//nNum为物品数量,Include为0时，显示固定的nNum，为1时显示 “包含nNum”
        goIconTemp.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(nItemID).m_ItemName;
        goIconTemp.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(nItemID).m_Quality.ToString();
        // Pressing shows the item tip and releasing closes it, as handled by IconPress.
        UIEventListener.Get(goIconTemp).onPress = IconPress;
        

        UIEventListener.Get(m_uigrowfundInfo.m_Button_choose).onClick = OnBtnChoose;
        // Add throws on a duplicate button key, which is why ShowPage clears this map first.
        m_GetGrowFunds.Add(m_uigrowfundInfo.m_Button_choose, tpl.m_ID);

        m_GetGrowFundUIs.Add(goTemp, tpl.m_ID); 

        bool bStateBuy = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, 16ul);
        bool bEnable = false;
        //双倍充值
        if (m_bIsLevelGfund)//类型 1为等级，
        {
            m_uigrowfundInfo.m_Button_DoubleRecharge.SetActive(false);
            // Level rows read claimed bit 17+ID-1, so ID 1 uses bit 17 and ID 8 uses bit 24.
            bool bStateGet = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever , (ulong)(17 + nSlkID - 1));
            if (UnitySystemConf.SystemData.m_ucLevel >= tpl.m_Level)
            {
                bEnable = !bStateGet;
            }
            
            // Choose is clickable only when the level is reached and the reward is unclaimed.
            // Before purchase the button stays visible. After purchase it hides once claimed, and
            // the drawn sprite appears instead.
            m_uigrowfundInfo.m_Button_choose.GetComponent<UIButton>().isEnabled = bEnable;
            m_uigrowfundInfo.m_Sprite_haveddraw.gameObject.SetActive(bStateBuy == true ? bStateGet : false);
            m_uigrowfundInfo.m_Button_choose.SetActive(bStateBuy == false ? true : !bStateGet);
                   
            //显示双倍充值按钮
            bool DoubleRchargeCheck = false;
            // A clear gold-flag bit at 7+ID-1 keeps double recharge available for this slot. ID 3
            // tests bit 9, which is mask 512.
            DoubleRchargeCheck = ((UnitySystemConf.SystemData.m_uiGoldFlag & ((1) << (7 + nSlkID - 1))) == 0);
            // The double-recharge button needs all three conditions: fund bought, reward claimed
            // and the gold-flag bit clear.
            bool bstate = (bStateBuy == false ? false : (bStateGet == false ? false : DoubleRchargeCheck));
            m_uigrowfundInfo.m_Button_DoubleRecharge.SetActive(bstate);

            //非双倍充值状态下显示双倍充值按钮
            m_uigrowfundInfo.m_Label_LevelNums.gameObject.SetActive(!bstate);
            UIEventListener.Get(m_uigrowfundInfo.m_Button_DoubleRecharge).onClick = OnBtnDoubleRecharge;
            m_GetGrowFundDoubleRecharges.Add(m_uigrowfundInfo.m_Button_DoubleRecharge, 7 + nSlkID);

            //是最高档的双倍充值并且领取后，显示已领取
            m_uigrowfundInfo.m_Label_DoubleRecharged.gameObject.SetActive(bstate == true ? false : bStateGet);
            //倒计时间偏移
            m_GetGrowFundCalTimeUIs.Add(tpl.m_ID - 1, m_uigrowfundInfo.m_Label_DoubleResetTime);
            m_GetGrowFundDoubleRechargeUIs.Add(tpl.m_ID - 1, m_uigrowfundInfo.m_Button_DoubleRecharge);

            // Hidden here; CalTime turns it on while a deadline is pending.
            m_uigrowfundInfo.m_Label_DoubleResetTime.gameObject.SetActive(false);

            return;
        }
        else
        {
            m_uigrowfundInfo.m_Button_DoubleRecharge.gameObject.SetActive(false);

            
            // People rows map IDs from 9 upward onto claimed bits from 25 upward, so ID 9 uses bit
            // 25 and ID 10 uses bit 26.
            bool bStateGet = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)(25 + nSlkID - 9));
            if (UnitySystemConf.SystemData.m_uiCashNum >= tpl.m_People)
            {
                bEnable = !bStateGet;
            }
            
            m_uigrowfundInfo.m_Button_choose.GetComponent<UIButton>().isEnabled = bEnable;
            m_uigrowfundInfo.m_Sprite_haveddraw.gameObject.SetActive(bStateBuy == true ? bStateGet : false);
            m_uigrowfundInfo.m_Button_choose.SetActive(bStateBuy == false ? true : !bStateGet);
        }
    }

    public void IconPress (GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            // Reads the item ID that AddGrowFundInfo set through SetItemPro.
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }
    
    public void InitRechargeTimes()
    {
        string uiRechargeKey = string.Empty;
        string uiRechargeValue = string.Empty;
        
        uiRechargeKey = JsonHashIDs.GrowFundCalTime;
        if (uiRechargeKey != string.Empty)
        {
            // The user ID is appended to the key, so each account has its own saved deadlines.
            uiRechargeValue = PlayerPrefs.GetString(uiRechargeKey + UnitySystemConf.SystemData.uID);
        }
        if (!string.IsNullOrEmpty(uiRechargeValue))
        {
            // Splits the stored "a/b/c/" string on '/' and converts the parts to uint, so the
            // array length follows the stored data.
            uiRechargeTimeList = SystemOperation.StringToUIntArr(SystemTextManager.OnGetStringArray(uiRechargeValue, '/')) ;
        }
    }
    public void SetRechargeTimeByIndex(int nIndex, uint uiTime)
    {
        // An index of -1 is ignored, and indexes past the array end are dropped without saving.
        if (-1 == nIndex)
        {
            return;
        }
        // 604800 seconds is 7×86400. For example, a time of 1000 becomes a deadline of 605800.
        uiTime += 604800u;		//+7天
        if (nIndex < uiRechargeTimeList.Length)
        {
            uiRechargeTimeList[nIndex] = uiTime;
            SaveRechargeTime();
        }
    }

    public void SaveRechargeTime()
    {
        string uiRechargeKey = JsonHashIDs.GrowFundCalTime;
        string uiRechargeValue = string.Empty;

        // Writes each value followed by '/', so {5,0} gives "5/0/", the format InitRechargeTimes
        // splits.
        for (int i = 0; i < uiRechargeTimeList.Length; i++)
        {
            uiRechargeValue += uiRechargeTimeList[i].ToString() + '/';
        }
        if (uiRechargeKey != string.Empty)
        {
            uiRechargeKey += UnitySystemConf.SystemData.uID;
            PlayerPrefs.SetString(uiRechargeKey, uiRechargeValue);
        }
    }

  

    public void OnBtnDoubleRecharge(GameObject go)
    {
    }

    public void clearGetGrowFundUIs()
    {
        // Destroys each row root and empties the map. ShowPage clears the other maps itself.
        foreach (GameObject go in m_GetGrowFundUIs.Keys)
        {
            UnityEngine.Object.Destroy(go);
        }
        
        m_GetGrowFundUIs.Clear();
    }
    
    public void OnBtnChoose(GameObject go)
    {
        bool bState = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, 16ul);
        // Without the bought flag, a click shows message 10027 and sends nothing to the server.
        if (bState == false)//未购买
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10027, null);
            return;
        }

        // The indexer throws KeyNotFoundException if go was not registered by AddGrowFundInfo.
        int nSlkID = m_GetGrowFunds[go];
        ushort type = (ushort)EM_BUY_STATE.EM_BUY_STATE_GrowFund1;
        CData_Growfund_Element tpl = CData_Growfund.GetInstance().GetValue_ByID(nSlkID);
        if (tpl.GetError() == true)
        {
            return;
        }
        // IDs 9 and up are sent as GrowFund2 with position ID-9, so ID 10 becomes position 1.
        // Lower IDs go as GrowFund1 with the ID itself.
        if (nSlkID >= 9)
        {
            nSlkID -= 9;
            type = (ushort)EM_BUY_STATE.EM_BUY_STATE_GrowFund2;
        }

        C2SMsgActivity msg = new C2SMsgActivity();
        msg.m_usType = type;  //成长基金
        msg.m_usPos = (ushort)nSlkID;
        object[] vParams = { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_ACTIVITYEVENT, vParams);

    }

    //升级奖励 
    public void OnBtnPageLevel(GameObject go)
    {
        //复位滚动条
        UIScrollBar scrollBar = m_GetGrowFundInfo.m_ScrollBar.GetComponent<UIScrollBar>();
        if (scrollBar != null)
        {
            // The scroll bar is reset before the level page is rebuilt.
            scrollBar.value = 0;
        }
        ShowPage(true);
    }

    //人数奖励
    public void OnBtnPagePeople(GameObject go)
    {
        //复位滚动条
        UIScrollBar scrollBar = m_GetGrowFundInfo.m_ScrollBar.GetComponent<UIScrollBar>();
        if (scrollBar != null)
        {
                // The scroll bar is reset before the people page is rebuilt.
                scrollBar.value = 0;
        }
        ShowPage(false);
    }

    public void OnBtnBuy(GameObject go)
    {
        // Sends the purchase as type GrowFund at position 0. This handler does not refresh the
        // page itself.
        C2SMsgActivity msg = new C2SMsgActivity();
        msg.m_usType = (ushort)EM_BUY_STATE.EM_BUY_STATE_GrowFund;  //成长基金
        msg.m_usPos = 0;
        object[] vParams = { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_ACTIVITYEVENT, vParams);
    }

    public void OnBtnWantBuy(GameObject go)
    {
        // Want-buy only switches to the level page and sends nothing.
        ShowPage(true);
    }
    /// <summary>
    /// 计算时间
    /// </summary>
    private void CalTime()
    {
        // There is nothing to draw until the level page has registered countdown labels.
        if (m_GetGrowFundCalTimeUIs.Count == 0)
        {
            return;
        }

        for (int i = 0; i < uiRechargeTimeList.Length; i++)
        {
            // A countdown runs only while gold-flag bit 7+i is still clear, the same bit
            // AddGrowFundInfo tests as 7+ID-1.
            bool bStateBuy = ((UnitySystemConf.SystemData.m_uiGoldFlag & ((1) << (7 + i))) == 0);
            uint uiTime = uiRechargeTimeList[i];
            {
                // The index needs a label, a button (level rows only) and a nonzero deadline.
                if (m_GetGrowFundCalTimeUIs.ContainsKey(i) && m_GetGrowFundDoubleRechargeUIs.ContainsKey(i) && uiTime != 0)
                {
                    if (bStateBuy)
                    {
                        m_GetGrowFundCalTimeUIs[i].gameObject.SetActive(true);
                        // The stored value is Unix seconds, converted to local time before it
                        // is compared against DateTime.Now.
                        System.DateTime dt = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
                        dt = dt.AddSeconds(uiTime).ToLocalTime();
                        TimeSpan sp;

                        // sp is negative while the deadline is ahead, so each component is negated
                        // for display. With 1 day 2 hours 30 seconds left, Days is -1, Hours -2,
                        // Minutes 0 and Seconds -30. The text becomes prefix, 1 day, 2 hours, 30
                        // seconds, and the zero minutes are skipped.
                        sp = DateTime.Now.Subtract(dt);

                        string textTemp = string.Empty;
                        textTemp += strText;
                        if (System.DateTime.Now.CompareTo(dt) < 0 && -sp.Days > 0)
                        { textTemp += SystemTextManager.ModifyString(strDay, "%d", -sp.Days); }//天
                        if ((System.DateTime.Now.CompareTo(dt) < 0) && (-sp.Hours > 0))
                        { textTemp += SystemTextManager.ModifyString(strHour, "%d", -sp.Hours); } //小时
                        if ((System.DateTime.Now.CompareTo(dt) < 0) && (-sp.Minutes > 0))
                        { textTemp += SystemTextManager.ModifyString(strMin, "%d", -sp.Minutes); }//分
                        // Seconds always show while time remains, even when 0. Once now passes dt,
                        // both the label and the button hide.
                        if ((System.DateTime.Now.CompareTo(dt) < 0) && (-sp.Seconds >= 0))
                        {
                            m_GetGrowFundCalTimeUIs[i].text = textTemp + SystemTextManager.ModifyString(strSec, "%d", -sp.Seconds);
                        }
                        else //时间到了
                        {
                            m_GetGrowFundCalTimeUIs[i].gameObject.SetActive(false);
                            m_GetGrowFundDoubleRechargeUIs[i].gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
    }


    public override void Update()
    {
        {
            // Limits CalTime to about once per second of game time.
            if (Time.time - fTimeTemp > 1)
            {
                CalTime();
                fTimeTemp = Time.time;
            }
        }
    }
}
