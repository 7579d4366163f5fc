/*
 * Runs the monthly sign-in reward panel. Creat builds one grid object per reward day, and each
 * object's name holds its day number. Show and ShowItem mark the items from
 * SystemGlobal.m_activity: the sign count, today's sign flag, the retroactive signs used, and a
 * bitmask whose lowest bit is day 1 and whose set bit means that day's VIP double is already
 * claimed. Clicks send sign, retroactive-sign or VIP-claim requests, and MonthReward_ReceiveEvent
 * copies the server reply back into that shared state before it redraws. ActiveComplete must run
 * Creat before Show, because Show indexes m_ItemList and relies on temp_time, which Show sets for
 * IsCanReSign and ShowItem.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 创建月奖励
/// </summary>	
class CreatMonthReward:UIBasePanel
{
    /// <summary>
    /// UI
    /// </summary>
    protected UILabel Lab_SignTime = null;
    /// <summary>
    /// The label fields below are copied from the UI_MonthRewardUI component in InitView and stay
    /// null until then; ShowItem and MonthReward_ReceiveEvent write them without null checks.
    /// </summary>
    protected UILabel Lab_ItemShow_ItemName = null; //物品名称
    protected UILabel Lab_ItemShow_NomalGet = null; //一般领取
    protected UILabel Lab_ItemShow_VipGet = null; //VIP翻倍领取

    protected UISprite Spr_ItemShow_ItemIcon = null; //物品Icon
    protected UILabel Lab_ItemShow_GetNum = null; //物品个数
    protected UISprite Spr_ItemShow_Quality = null;//物品品质
    protected UISprite Spr_ItemShow_QualityEff = null; //物品品质特效

    protected UILabel Lab_MonthRewardVIPHint = null;//MonthRewardVIPHint

    /// <summary>
    /// 属性
    /// </summary>
    private float fTimeTemp = 0f;
    /// <summary>
    /// Update reads this flag together with fTimeTemp; a pending press opens the tip only while no
    /// tip is showing.
    /// </summary>
    private bool bIsShowTip = false;//是否显示tip
    /// <summary>
    /// Set on press-down in OnPressBtn; CreaterTip opens a tip only when this is greater than 0.
    /// </summary>
    private int iCurItemID = 0;//ItemID

    /// <summary>
    /// 标记本次签到是否是补签
    /// </summary>
    public byte mbyt_ucSignType = 0;

    /// <summary>
    /// 静态
    /// </summary>	
    public static CreatMonthReward m_CreatMonthReward=null;

    /// <summary>
    /// Assigned FrameObj once in Creat; while it is non-null, Creat does not register the click
    /// listeners again, and OnClose never clears it.
    /// </summary>
    GameObject gocloneUI_MonthReward = null;
    /// <summary>
    /// Index i holds the object for day i + 1, whose name is "i + 1"; several methods index this
    /// list directly with the sign count.
    /// </summary>
    public List<GameObject> m_ItemList = new List<GameObject>();
    /// <summary>
    /// Static server time refreshed at the start of Show; IsCanReSign and ShowItem compare its Day
    /// and month length against the sign count.
    /// </summary>
    public static System.DateTime temp_time = new System.DateTime();
    public UI_MonthRewardUI m_monthReward = null;

    public int IsClose = 0;
    /// <summary>
    /// Created lazily by MonthRewardVIPGet and destroyed by ClickVIPGet; Unity's overloaded null
    /// check treats the destroyed object as null, so the next claim builds it again.
    /// </summary>
    public GameObject vipGetObj = null;
    public UI_MonthRewardVIPGetUI monthRewardVipGet = null;
    /// <summary>
    /// Set to false after a successful normal or type-2 sign reply.
    /// </summary>
    public bool IsClick = true;

    /// <summary>
    /// 构造函数
    /// </summary>		
    public CreatMonthReward(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // The static points at the most recently constructed panel, not at whichever panel is
        // active.
        m_CreatMonthReward = this;
    }

    /// <summary>
    /// 激活界面
    /// </summary>		
    public override void Active(object arg)
    {
        base.Active(arg);
    }

    /// <summary>
    /// 激活界面完成后要做的剩下的事
    /// </summary>		
    protected override void ActiveComplete()
    {
        // Creat needs m_monthReward from InitView and must fill m_ItemList before Show indexes it
        // by sign count.
        Creat();
        base.ActiveComplete();

        Show(); 	//要刷新, IsActive 才往里放 
    }

    #region 界面

    protected override void InitView()
    {
        base.InitView();

        // Every later UI access goes through this component, so the frame prefab must carry
        // UI_MonthRewardUI.
        m_monthReward = FrameObj.GetComponent<UI_MonthRewardUI>();

        Lab_SignTime = m_monthReward.m_Label_SignTime;
        Lab_ItemShow_ItemName = m_monthReward.m_Label_ItemName;
        Lab_ItemShow_NomalGet = m_monthReward.m_Label_NomalGet;//一般领取
        Lab_ItemShow_VipGet = m_monthReward.m_Label_VipGet;//VIP翻倍领取
        Spr_ItemShow_ItemIcon = m_monthReward.m_UI_ShowItemIcon;
        Lab_ItemShow_GetNum = m_monthReward.m_num;
        Spr_ItemShow_Quality = m_monthReward.m_quality;
        Spr_ItemShow_QualityEff = m_monthReward.m_Sprite_qualityeffect;

        Lab_MonthRewardVIPHint = m_monthReward.m_Label_VIPHinttext;

        // Both button captions come from the attribute-name table by key, not from the prefab.
        m_monthReward.m_Label3.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardHelpButton").m_Name;
        m_monthReward.m_Label_GetVipItem.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardVipButton").m_Name;

        // Both start hidden; the help click shows the document, and Show or ShowItem shows the VIP
        // button when some signed day has an unclaimed double.
        m_monthReward.m_MonthRewardDoc.SetActive(false);
        m_monthReward.m_Button_GetVipItem.SetActive(false);
    }

    public override void DeInitView()
    {
        base.DeInitView();
    }

    private void Creat()
    {
        if (null == gocloneUI_MonthReward)
        {
            gocloneUI_MonthReward = FrameObj;
            // The detail panel "ItemShow" is hidden, yet ShowItem and MonthReward_ReceiveEvent
            // still write its labels.
            gocloneUI_MonthReward.transform.FindChild("ItemShow").gameObject.SetActive(false);

            UIEventListener.Get(m_monthReward.m_TipPosition).onClick = ClickTip;
            UIEventListener.Get(m_monthReward.m_Close3).onClick = CloseMonthRewardDoc;

            UIEventListener.Get(m_monthReward.m_Close4).onClick = CloseMonthRewardVIPHint;
            //里面图片按钮
            UIEventListener.Get(m_monthReward.m_Button_GetVipItem).onClick = ClickMonthRewardVIPGetVip; //领取VIP奖励

            //帮助按钮
            UIEventListener.Get(m_monthReward.m_Help).onClick = ClickMonthHelp;
        }

        // Items are built only when the list is empty, which holds on first activation and after
        // OnClose has cleared it.
        if (0 == m_ItemList.Count)
        {
            // Loops over days 1 to MonthRewardMaxNum inclusive, so the object names are day
            // numbers, not zero-based indices.
            for (int i = 1; i <= CTools.Instance().MonthRewardMaxNum(); i++)
            {
                GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonthRewardItem);
                go.SetActive(true);
                go.name = i.ToString();
                go.transform.FindChild("m_TodayItem").gameObject.SetActive(false);
                // The parent is found by scene-wide name lookup, so a "UIGrid" object must exist
                // when this runs.
                go.transform.parent = GameObject.Find("UIGrid").transform;
                go.transform.localScale = new Vector3(1f, 1f, 1f);
                // Lays items out 5 per row, 155 apart horizontally and 171 apart vertically,
                // starting at (-340, 69). Example: i = 7 gives column 1 and row 1, so the position
                // is (-185, -102).
                go.transform.localPosition = new Vector3(-340 + ((i - 1) % 5) * 155, 69 - (((i - 1) / 5) * 171), 0);

                // Adding the item before InitMonthRewardItem matters, because ShowGetComplate
                // walks m_ItemList and must include this item.
                m_ItemList.Add(go);
                InitMonthRewardItem(go);

                UIEventListener.Get(go.gameObject).onClick = OnClickBtn;
                UIEventListener.Get(go.gameObject).onPress = OnPressBtn;
            }
        }
    }

    //清除月奖励Item
    public void ClearmonthRewardItemUI()
    {
        for (int i = 0; i < m_ItemList.Count; i++)
        {
            // Unity destroys these at the end of the frame; clearing the list makes the next Creat
            // rebuild the grid.
            Object.Destroy(m_ItemList[i]);
        }
        m_ItemList.Clear();
    }

    //帮助
    private void ClickMonthHelp(GameObject go)
    {
        m_monthReward.m_MonthRewardDoc.SetActive(true);
        // The configured text carries a literal "/n", which is turned into real line breaks here.
        m_monthReward.m_Label_document.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardDocument").m_Name.Replace("/n", "\n");
    }

    private void ClickMonthRewardVIPGetVip(GameObject go)
    {
        MonthRewardVIPGet();
    }

    //关闭领取VIP奖励提示
    private void CloseMonthRewardVIPHint(GameObject go)
    {
        // Restores the city screen's buttons, chat, money and player displays when the VIP hint
        // closes.
        UI_CityMainLogic.Instance().ShowButton();
        UI_CityMainLogic.Instance().ShowChat();
        UI_CityMainLogic.Instance().ShowMoney();
        UI_CityMainLogic.Instance().ShowPlayer();

        ShowTip.Instance.Close();
        bIsShowTip = false;
        fTimeTemp = 0f;
        m_monthReward.m_UI_MonthRewardVIPHint.SetActive(false);
        // On close, the text of m_Label_bg4 is reset to the same attribute entry that labels the
        // help button.
        m_monthReward.m_Label_bg4.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardHelpButton").m_Name;
    }

    //关闭月奖励提示
    public void CloseMonthRewardDoc(GameObject go)
    {
        m_monthReward.m_MonthRewardDoc.SetActive(false);
    }

    private void ClickTip(GameObject go)
    {

    }

    //月奖励Item初始化
    public void InitMonthRewardItem(GameObject go)
    {
        // Clears the today, retroactive and VIP markers first; the checks below and ShowItem turn
        // back on whichever apply.
        UI_MonthRewardItemUI ui = go.GetComponent<UI_MonthRewardItemUI>();
        ui.m_TodayItem.SetActive(false);
        ui.m_Sprite_ReplaceSign.gameObject.SetActive(false);
        ui.m_Sprite_GetVipItem.gameObject.SetActive(false);

        //显示已领标记
        int nIndex = int.Parse(go.name);

        // Signed days call ShowGetComplate, which refreshes every item built so far. Because items
        // are created in day order and this only runs while the list holds no more items than the
        // sign count, each item it touches is a signed day.
        if (nIndex <= SystemGlobal.m_activity.m_ucSignCount)
        {
            ShowGetComplate();
        }
        else
        {
            ui.m_Sprite_GetComplatevip.enabled = false;
            ui.m_Sprite_GetComplate.enabled = false;
        }

        // The today marker goes on the first unsigned day, and only when today's sign is not done
        // yet. Example: 4 days signed and not signed today marks item "5".
        if (SystemGlobal.m_activity.m_ucIsSign == 0 && SystemGlobal.m_activity.m_ucSignCount + 1 == nIndex)
        {
            ui.m_TodayItem.SetActive(true);
        }
        //ShowItem显示数量   
        ShowItem(ui);
    }

    //点击Item
    private void OnClickBtn(GameObject go)
    {
        // The clicked object's name is its day number, as set in Creat.
        int nIndex = int.Parse(go.name);

        // While the tutorial is unfinished, the click is also passed to the tutorial handler.
        if (!CTutorial.IsFinishGuide()) CTutorial.OnButtonClickEvent(go);

        CData_MonthReward_Element item = CTools.Instance().GetValue_ByDays(nIndex);
        // True when the clicked day is the first unsigned one, which is day sign count + 1.
        bool bIsDaoQi = (SystemGlobal.m_activity.m_ucSignCount + 1) == nIndex ? true : false;

        //当天签到
        if (SystemGlobal.m_activity.m_ucIsSign == 0 && bIsDaoQi == true)
        {
            // A normal sign is sent only for that day while today is unsigned; the server reply
            // arrives in MonthReward_ReceiveEvent.
            C2SMsgSign_Req signreq = new C2SMsgSign_Req();
            object[] nmparams = new object[] { signreq };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_SIGN_REQ, nmparams);
        }
        else if (IsCanReSign())//补签
        {
            // Otherwise a retroactive sign is requested whenever IsCanReSign allows it, whichever
            // day was clicked.
            C2SMsgRetroactiveSign_Req req = new C2SMsgRetroactiveSign_Req();
            object[] ns_params = new object[] { req };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_RETROACTIVE_SIGN_REQ, ns_params);  //补签
        }
        else if (IsCanReSign() == false)
        {
            // Diamond and item days run the same check. The mask is halved once per signed day, so
            // bit i matches day i + 1. The hint opens when the clicked day's bit is 0, the
            // player's VIP level is below that day's nonzero limit. Example: mask 5 (binary 101),
            // 3 days signed, click day 2: at i = 1 the bit is 0, so the hint appears if the VIP
            // level is too low.
            if (item.m_DiamondReward <= 0)
            {
                //已经领取的道具 没有领取VIP翻倍
                uint uiReceiveSignVip = SystemGlobal.m_activity.m_uiIsReceiveSignDouble;
                for (int i = 0; i < SystemGlobal.m_activity.m_ucSignCount; i++)
                {
                    CData_MonthReward_Element itemSign = CTools.Instance().GetValue_ByDays(i + 1);
                    uint bitFlag = uiReceiveSignVip % 2;
                    if ((i + 1).ToString() == go.name && bitFlag == 0 && UnitySystemConf.SystemData.m_ucVipLv < itemSign.m_VipLimit && itemSign.m_VipLimit != 0)
                    {
                        //弹出VIP领取界面
                        ShowMonthRewardVIPHint(nIndex);
                    }
                    uiReceiveSignVip /= 2;
                }
            }
            else if (item.m_DiamondReward > 0)
            {
                uint uiReceiveSignVip = SystemGlobal.m_activity.m_uiIsReceiveSignDouble;
                for (int i = 0; i < SystemGlobal.m_activity.m_ucSignCount; i++)
                {
                    uint bitFlag = uiReceiveSignVip % 2;
                    CData_MonthReward_Element itemclick = CTools.Instance().GetValue_ByDays(i + 1);
                    if ((i + 1).ToString() == go.name && bitFlag == 0 && UnitySystemConf.SystemData.m_ucVipLv < itemclick.m_VipLimit && itemclick.m_VipLimit != 0)
                    {
                        //弹出VIP领取界面
                        ShowMonthRewardVIPHint(nIndex);
                    }
                    uiReceiveSignVip /= 2;
                }
            }
        }

        //点击直接领取VIP双倍奖励
        int dicIndex = nIndex - 1;
        // This runs after every branch above. If the clicked item shows its VIP marker (set by
        // Show or ShowItem when the VIP level qualifies), the double reward is claimed at once.
        if (m_ItemList.Count > dicIndex && dicIndex >= 0)
        {
            UI_MonthRewardItemUI tempui = m_ItemList[dicIndex].GetComponent<UI_MonthRewardItemUI>();
            if (null != tempui && tempui.m_Sprite_GetVipItem.gameObject.activeSelf)
            {
                MonthRewardVIPGet();
            }
        }
    }

    //是否可以当天补签判定
    private bool IsCanReSign()
    {
        // Retroactive signs left = the VIP level's allowance minus those already used.
        int itotalRetroactive = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_Retroactive;
        int nTemp = itotalRetroactive - SystemGlobal.m_activity.m_ucRetroactiveSignCount;
        // The conditional operator binds last, so this returns false while today is unsigned;
        // otherwise it is true only if fewer days are signed than temp_time's day of month and at
        // least one retroactive sign is left. Example: signed today, day 20, 17 signed, allowance
        // 3, used 1 gives true.
        bool bIsReSign = SystemGlobal.m_activity.m_ucIsSign == 0 ? false : true  //当天已签
            && SystemGlobal.m_activity.m_ucSignCount < temp_time.Day
            && nTemp > 0;
        return bIsReSign;
    }

    //显示Tip
    private void CreaterTip()
    {
        if (iCurItemID > 0)
        {
            // The tip is anchored at m_TipPosition; bIsShowTip stops Update from opening it again.
            ShowTip.Instance.Start(iCurItemID, DescTipType.Item, m_monthReward.m_TipPosition.transform, false);
            bIsShowTip = true;
        }
    }

    //需要显示的物品
    private void OnPressBtn(GameObject go, bool isDown)
    {
        // Press-down only records the item and the time; Update opens the tip after 0.3 s of
        // holding. Release closes any tip and cancels the pending one.
        if (isDown)
        {
            int nIndex = int.Parse(go.name);
            CData_MonthReward_Element item = CTools.Instance().GetValue_ByDays(nIndex);
            if (!item.GetError())
            {
                // Diamond days show item ID 50, the same ID ShowItem looks up for diamond rewards;
                // other days use their configured item. If the day lookup errors, nothing is
                // recorded and any earlier iCurItemID stays.
                iCurItemID = item.m_DiamondReward > 0 ? 50 : item.m_ItemID; //显示物品ID 道具
                fTimeTemp = Time.time;
            }
        }
        else
        {
            ShowTip.Instance.Close();
            bIsShowTip = false;
            fTimeTemp = 0f;
        }
    }

    //显示月奖励界面
    private void Show()
    {
        // Must come first: the retroactive checks here and in ShowItem read temp_time.
        temp_time = CTools.Instance().GetServerTm();

        //已签天数进度条
        float f = 0f;
        // The progress bar moves in steps: 0 to 9 signed days give 0, 10 to 14 give 0.26, 15 to 19
        // give 0.49, 20 to 24 give 0.72, and 25 or more fill it. Example: 17 days gives 0.49.
        if (SystemGlobal.m_activity.m_ucSignCount >= 0 && SystemGlobal.m_activity.m_ucSignCount < 5)
        {
            f = 0f;
        }
        else if (SystemGlobal.m_activity.m_ucSignCount >= 5 && SystemGlobal.m_activity.m_ucSignCount < 10)
        {
            f = 0f;
        }
        else if (SystemGlobal.m_activity.m_ucSignCount >= 10 && SystemGlobal.m_activity.m_ucSignCount < 15)
        {
            f = 0.26f;
        }
        else if (SystemGlobal.m_activity.m_ucSignCount >= 15 && SystemGlobal.m_activity.m_ucSignCount < 20)
        {
            f = 0.49f;
        }
        else if (SystemGlobal.m_activity.m_ucSignCount >= 20 && SystemGlobal.m_activity.m_ucSignCount < 25)
        {
            f = 0.72f;
        }
        else
        {
            f = 1f;
        }
        m_monthReward.m_ScrollBar.GetComponent<UIScrollBar>().value = f;

        int itotalRetroactive = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_Retroactive;
        gocloneUI_MonthReward.SetActive(true);

        //判断补签
        if (itotalRetroactive - SystemGlobal.m_activity.m_ucRetroactiveSignCount != 0)
        {
            m_monthReward.m_Label_ReplaceSign.enabled = false;
            CData_AttributeName_Element replaceSignCfg = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardReplaceSign1");
            //可以补签，方便提示UI，给加一个按钮
            if (!replaceSignCfg.GetError())
            {
                m_monthReward.m_Label_ReplaceSign1.text = string.Format(replaceSignCfg.m_Name, itotalRetroactive - SystemGlobal.m_activity.m_ucRetroactiveSignCount);
            }
            m_monthReward.m_Label_ReplaceSign1.gameObject.SetActive(true);
            m_monthReward.m_Label_ReplaceSign2.enabled = false;
        }
        else
        {
            m_monthReward.m_Label_ReplaceSign.enabled = false;
            m_monthReward.m_Label_ReplaceSign1.gameObject.SetActive(false);
            m_monthReward.m_Label_ReplaceSign2.enabled = false;
        }

        //显示是否有领VIP的按钮和标记
        uint uiReSign = SystemGlobal.m_activity.m_uiIsReceiveSignDouble;
        // Any signed day with its bit at 0, a nonzero VIP limit the player meets shows the shared
        // VIP button and that day's marker. The list is indexed by i, so it must hold at least the
        // signed-day count.
        for (int i = 0; i < SystemGlobal.m_activity.m_ucSignCount; i++)
        {
            CData_MonthReward_Element item = CTools.Instance().GetValue_ByDays(i + 1);
            if (uiReSign % 2 == 0 && UnitySystemConf.SystemData.m_ucVipLv >= item.m_VipLimit && item.m_VipLimit != 0)
            {
                m_monthReward.m_Button_GetVipItem.SetActive(true);

                if (m_ItemList.Count > 0)
                {
                    m_ItemList[i].GetComponent<UI_MonthRewardItemUI>().m_Sprite_GetVipItem.gameObject.SetActive(true);
                }
            }
            // Halving moves the next day's flag into the lowest bit.
            uiReSign /= 2;//右移左边高位补零
        }

        bool bisHaveSign = SystemGlobal.m_activity.m_ucIsSign == 0 ? false : true; //当天是否已签
        bool bisReSign = (itotalRetroactive - SystemGlobal.m_activity.m_ucRetroactiveSignCount == 0) ? false : true;//是否有补签次数
        //替换补签前刷新
        for (int i = 0; i < m_ItemList.Count; i++)
        {
            UI_MonthRewardItemUI itemui = m_ItemList[i].GetComponent<UI_MonthRewardItemUI>();
            itemui.m_Sprite_ReplaceSign.gameObject.SetActive(false);
            itemui.m_TodayItem.SetActive(false);
        }

        // While today is unsigned, the item at index sign count (day count + 1) gets the today
        // marker and is redrawn. The 31 limit keeps the index within a month of days.
        if (m_ItemList.Count > 0 && false == bisHaveSign && SystemGlobal.m_activity.m_ucSignCount < 31)
        {
            UI_MonthRewardItemUI ndeitemui = m_ItemList[SystemGlobal.m_activity.m_ucSignCount].GetComponent<UI_MonthRewardItemUI>();
            ndeitemui.m_TodayItem.SetActive(true);
            ShowItem(ndeitemui);
        }

        //已签完才显示补签
        if (bisHaveSign)
        {
            if (bisReSign && IsCanReSign())
            {
                if (m_ItemList.Count > 0 && SystemGlobal.m_activity.m_ucSignCount < 31)
                {
                    UI_MonthRewardItemUI itemui = m_ItemList[SystemGlobal.m_activity.m_ucSignCount].GetComponent<UI_MonthRewardItemUI>();
                    itemui.m_Sprite_ReplaceSign.gameObject.SetActive(true);
                    itemui.m_TodayItem.SetActive(true);
                    ShowItem(itemui);
                }
            }
        }

    }

    //具体物品Icon
    public void ShowItem(UI_MonthRewardItemUI rewarditem)
    {
        // The VIP row for the player's level supplies the retroactive allowance used below.
        CData_Vip_Element item = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv);
        //具体显示第几天 label
        int nDay = 0;
        if (rewarditem != null)
        {
            // The day comes from the object's name. The day label uses the MonthRewardText1
            // format, falls back to the bare name if that entry is missing, and logs a warning if
            // formatting throws.
            nDay = int.Parse(rewarditem.name);
            CData_AttributeName_Element attName = CData_AttributeName.GetInstance().GetValue_ByIndex("MonthRewardText1");
            if (attName.GetError())
            {
                rewarditem.m_Label_day.text = rewarditem.name;
            }
            else
            {
                try
                {
                    rewarditem.m_Label_day.text = string.Format(attName.m_Name, nDay);
                }
                catch (System.Exception Ex)
                {
                    ILog.Warn(Ex.Message);
                }
            }
         }

        //补签次数，用当前VIPLv 次数减去已补签次数
        int itotalRetroactive = item.m_Retroactive;
        //漏签的天数，当天排除
        int nTemp = temp_time.Day - SystemGlobal.m_activity.m_ucSignCount - (itotalRetroactive - SystemGlobal.m_activity.m_ucRetroactiveSignCount);
        //漏签的第几个Item
        int nLeftSon = CTools.Instance().MonthRewardMaxNum() - temp_time.Day;
        bool bIsRight = nTemp > nLeftSon;

        // bIsRight ends up true only when retroactive signs remain. The days left in the month
        // plus those signs must also be positive. Example: a 30-day month on day 12 with 2 signs
        // left gives nRight = 20, so it is true.
        int nDays = System.DateTime.DaysInMonth(temp_time.Year, temp_time.Month);
        int retroactiveLeft = itotalRetroactive - SystemGlobal.m_activity.m_ucRetroactiveSignCount;
        int nRight = nDays - temp_time.Day + retroactiveLeft;
        bIsRight = nRight > 0 && retroactiveLeft > 0 ? true : false;

        //当月没签到有剩余补签次数
        if (SystemGlobal.m_activity.m_ucIsSign != 0 && itotalRetroactive - SystemGlobal.m_activity.m_ucRetroactiveSignCount != 0)
        {
            //可以补签 给Item加上标记
            if (bIsRight && IsCanReSign() && null != rewarditem)
            {
                rewarditem.m_Sprite_ReplaceSign.gameObject.SetActive(true);
                rewarditem.m_TodayItem.SetActive(true);
            }
        }

        //判断补签 有没有补签次数
        if (itotalRetroactive - SystemGlobal.m_activity.m_ucRetroactiveSignCount != 0)
        {
            if (null != m_monthReward)
            {
                m_monthReward.m_Label_ReplaceSign.enabled = false;

                CData_AttributeName_Element replaceSignCfg = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardReplaceSign1");
                //可以补签，方便提示UI，给加一个按钮
                if (!replaceSignCfg.GetError())
                {
                    m_monthReward.m_Label_ReplaceSign1.text = string.Format(replaceSignCfg.m_Name, itotalRetroactive - SystemGlobal.m_activity.m_ucRetroactiveSignCount);
                }
                m_monthReward.m_Label_ReplaceSign1.gameObject.SetActive(true);
                m_monthReward.m_Label_ReplaceSign2.enabled = false;
            }

        }
        else
        {
            if (null != m_monthReward)
            {
                m_monthReward.m_Label_ReplaceSign.enabled = false;
                m_monthReward.m_Label_ReplaceSign1.gameObject.SetActive(false);
                m_monthReward.m_Label_ReplaceSign2.enabled = false;
                m_monthReward.m_UI_MonthRewardVIPHint.SetActive(false);
                m_monthReward.m_Button_GetVipItem.SetActive(false);
            }
        }

        //显示补签部分和VIP部分
        uint uiReceiveSignVip = SystemGlobal.m_activity.m_uiIsReceiveSignDouble;
        // Both markers are reset before the mask walk, so a claimed or ineligible day ends with
        // its VIP marker hidden.
        m_monthReward.m_Sprite_ReplaceSignbg.gameObject.SetActive(false);
        rewarditem.m_Sprite_GetVipItem.gameObject.SetActive(false);

        for (int i = 0; i < SystemGlobal.m_activity.m_ucSignCount; i++)
        {
            CData_MonthReward_Element itemGet = CTools.Instance().GetValue_ByDays(i + 1);

            // The shared button reacts to every signed day's bit, while this item's own marker
            // reacts only to the bit whose day equals nDay.
            if (uiReceiveSignVip % 2 == 0 && UnitySystemConf.SystemData.m_ucVipLv >= itemGet.m_VipLimit && itemGet.m_VipLimit != 0 && null != m_monthReward)
            {
                m_monthReward.m_Button_GetVipItem.SetActive(true);
            }
            //这里是打钩的操作
            if (uiReceiveSignVip % 2 == 0 && i + 1 == nDay && UnitySystemConf.SystemData.m_ucVipLv >= itemGet.m_VipLimit && itemGet.m_VipLimit != 0)
            {
                rewarditem.m_Sprite_GetVipItem.gameObject.SetActive(true);
            }
            uiReceiveSignVip /= 2;//右移左边高位补零
        }

        //底部物品显示
        CData_MonthReward_Element dayReward = CTools.Instance().GetValue_ByDays(nDay);

        // Diamond days draw item 50's icon and quality with the diamond amount. The atlas is
        // changed only when the shared icon atlas table has its key; otherwise the sprite name is
        // set on the current atlas.
        if (dayReward.m_DiamondReward > 0)
        {
            CData_Item_Element item_temp = CData_Item.GetInstance().GetValue_ByItemID(50); //钻石为50
            if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(item_temp.m_atlas))
            {
                rewarditem.m_ItemIcon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[item_temp.m_atlas];
            }
            rewarditem.m_ItemIcon.spriteName = item_temp.m_Icon;
            rewarditem.m_num.text = "×" + dayReward.m_DiamondReward.ToString();
            rewarditem.m_quality.spriteName = "iconquality_" + item_temp.m_Quality.ToString();

            Lab_ItemShow_ItemName.text = item_temp.m_ItemName;
            Spr_ItemShow_ItemIcon.spriteName = item_temp.m_Icon;
            Lab_ItemShow_NomalGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardNomalGet").m_Name.Replace("%d", dayReward.m_DiamondReward.ToString());//一般领取

            // The doubled figure depends on the VIP limit of day sign count + 1, not of nDay.
            // Example: a 20-diamond day with that limit met shows 40, otherwise 20.
            CData_MonthReward_Element nextDayReward = CTools.Instance().GetValue_ByDays(SystemGlobal.m_activity.m_ucSignCount + 1);
            if (UnitySystemConf.SystemData.m_ucVipLv >= nextDayReward.m_VipLimit)
            {
                Lab_ItemShow_VipGet.enabled = true;
                Lab_ItemShow_VipGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardVipGet").m_Name.Replace("%d", dayReward.m_DiamondReward.ToString());//VIP翻倍领取
                Lab_ItemShow_GetNum.text = (dayReward.m_DiamondReward * 2).ToString();//物品个数
            }
            else
            {
                Lab_ItemShow_VipGet.enabled = false;
                Lab_ItemShow_GetNum.text = dayReward.m_DiamondReward.ToString();//物品个数
            }

            //物品角标
            GameObject goBottomIcon = rewarditem.m_corner.gameObject;
            // Diamond rewards never show a corner badge.
            goBottomIcon.SetActive(false);

        }
        else
        {
            CData_Item_Element item_temp = CData_Item.GetInstance().GetValue_ByItemID(dayReward.m_ItemID);
            if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(item_temp.m_atlas))
            {
                rewarditem.m_ItemIcon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[item_temp.m_atlas];
            }
            rewarditem.m_ItemIcon.spriteName = item_temp.m_Icon;
            rewarditem.m_quality.spriteName = "iconquality_" + item_temp.m_Quality.ToString();


            #region 物品角标

            //碎片
            if (item_temp.m_Type == 3)
            {
                rewarditem.m_corner.spriteName = "Iconlogo_suipian";
                rewarditem.m_corner.gameObject.SetActive(true);
            }
            else if (item_temp.m_Type == 5)
            {
                // Type-5 items map to hero ID item ID − 100. The star badge is hidden for the main
                // hero. The quality frame is hidden and the icon is resized to the frame's size.
                int nHeroID = dayReward.m_ItemID - 100;
                CData_Hero_Element heroElement = CData_Hero.GetInstance().GetValue_ByID(nHeroID);

                if (!heroElement.GetError())
                {
                    rewarditem.m_corner.spriteName = "HeroLogoStar" + heroElement.m_StarHeroLogo;
                    rewarditem.m_corner.gameObject.SetActive(nHeroID != Data_HeroProperty.MainHeroID);
                }
                rewarditem.m_quality.gameObject.SetActive(false);
                rewarditem.m_ItemIcon.SetDimensions(rewarditem.m_quality.width, rewarditem.m_quality.height);
            }
            else
            {
                rewarditem.m_corner.gameObject.SetActive(false);
            }
            #endregion

            Lab_ItemShow_ItemName.text = item_temp.m_ItemName;
            Spr_ItemShow_Quality.spriteName = "iconquality_" + item_temp.m_Quality.ToString();
            Spr_ItemShow_ItemIcon.spriteName = item_temp.m_Icon;
            rewarditem.m_num.text = "×" + dayReward.m_ItemNum.ToString();
            Lab_ItemShow_NomalGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardNomalGet").m_Name.Replace("%d", dayReward.m_ItemNum.ToString());//一般领取

            // As in the diamond branch, the VIP check uses day sign count + 1, and the count shown
            // doubles when that limit is met.
            CData_MonthReward_Element nextDayReward = CTools.Instance().GetValue_ByDays(SystemGlobal.m_activity.m_ucSignCount + 1);
            if (UnitySystemConf.SystemData.m_ucVipLv >= nextDayReward.m_VipLimit)
            {
                Lab_ItemShow_VipGet.enabled = true;
                Lab_ItemShow_VipGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardVipGet").m_Name.Replace("%d", dayReward.m_ItemNum.ToString());//VIP翻倍领取
                Lab_ItemShow_GetNum.text = (dayReward.m_ItemNum * 2).ToString();//物品个数
            }
            else
            {
                Lab_ItemShow_VipGet.enabled = false;
                Lab_ItemShow_GetNum.text = dayReward.m_ItemNum.ToString();//物品个数
            }
        }

        // "%d" in the configured text is replaced with the number of days signed.
        Lab_SignTime.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardSignTime").m_Name.Replace("%d", SystemGlobal.m_activity.m_ucSignCount.ToString());

        // During iOS review the VIP requirement is always hidden; otherwise it shows only for days
        // with a positive limit.
        bool isShowLimit = InitServerConfig.bIosReview == true ? false : dayReward.m_VipLimit > 0;
        rewarditem.m_Label_VipNeed.text = dayReward.m_VipLimit.ToString();
        rewarditem.m_Sprite_VipNeed.enabled = isShowLimit;
        rewarditem.m_Label_VipNeedText.gameObject.SetActive(isShowLimit);
        rewarditem.m_Label_VipNeed.gameObject.SetActive(isShowLimit);
    }

    //显示今日已经领取过月奖励的Item的已领取标记	
    public void ShowGetComplate()
    {
        // Walks the claim mask one bit per item. The && binds before ||, so an item gets both
        // marks when its name matches and its bit is 1, or when its day has no VIP limit;
        // otherwise it gets only the normal mark.
        uint isGeted = SystemGlobal.m_activity.m_uiIsReceiveSignDouble;
        for (int i = 0; i < m_ItemList.Count; i++)
        {
            UI_MonthRewardItemUI itemui = m_ItemList[i].GetComponent<UI_MonthRewardItemUI>();

            CData_MonthReward_Element itemCheck = CTools.Instance().GetValue_ByDays(i + 1);

            //显示已领标记
            if ((i + 1).ToString() == m_ItemList[i].name && isGeted % 2 == 1 || (itemCheck.m_VipLimit == 0))
            {
                itemui.m_Sprite_GetComplate.enabled = true;
                itemui.m_Sprite_GetComplatevip.enabled = true;
            }
            else
            {
                itemui.m_Sprite_GetComplate.enabled = true;
                itemui.m_Sprite_GetComplatevip.enabled = false;
            }
            isGeted /= 2;
        }
    }

    //收到月奖励返回信息
    public void MonthReward_ReceiveEvent(C2SMsgSign_Ret temp)
    {
        // Server state is copied first, so the helpers below index items with the updated sign
        // count.
        SystemGlobal.m_activity.m_ucIsSign = temp.m_ucSignFlag;
        SystemGlobal.m_activity.m_ucSignCount = temp.m_ucDays;
        SystemGlobal.m_activity.m_ucRetroactiveSignCount = temp.m_ucRetroactive;
        SystemGlobal.m_activity.m_uiIsReceiveSignDouble = temp.m_uiIsReceiveSignDouble;
        mbyt_ucSignType = temp.m_ucSignType;

        // A result of 0 with type 0 is a normal sign. It updates the signed-days label, clears the
        // today marker, sets the claim marks from the sign flag, and fills the detail panel for
        // the day just signed.
        if (temp.m_ucRet == 0 && temp.m_ucSignType == 0)
        {
            CData_AttributeName_Element attributeName = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardSignTime");
            Lab_SignTime.text = attributeName.m_Name.Replace("%d", temp.m_ucDays.ToString());

            IsClick = false;
            CloseEffect();

            ShowGetComplate(temp.m_ucSignFlag);

            CData_MonthReward_Element dayReward = CTools.Instance().GetValue_ByDays(SystemGlobal.m_activity.m_ucSignCount);
            //钻石
            if (dayReward.m_DiamondReward > 0)
            {
                CData_Item_Element item_temp = CData_Item.GetInstance().GetValue_ByItemID(50);  //钻石是 50
                Lab_ItemShow_ItemName.text = item_temp.m_ItemName;
                Spr_ItemShow_ItemIcon.spriteName = item_temp.m_Icon;
                Lab_ItemShow_NomalGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardNomalGet").m_Name;//一般领取

                // The VIP double text shows only when the day has a nonzero limit the player
                // meets.
                if (UnitySystemConf.SystemData.m_ucVipLv >= dayReward.m_VipLimit && dayReward.m_VipLimit != 0)
                {
                    Lab_ItemShow_VipGet.enabled = true;
                    Lab_ItemShow_VipGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardVipGet").m_Name.Replace("%d", dayReward.m_DiamondReward.ToString());//VIP翻倍领取
                }
                else
                {
                    Lab_ItemShow_VipGet.enabled = false;
                }

                if (UnitySystemConf.SystemData.m_ucVipLv >= dayReward.m_VipLimit && dayReward.m_VipLimit != 0)
                {
                    Lab_ItemShow_GetNum.text = "X" + dayReward.m_DiamondReward.ToString();//物品个数
                }
                else
                {
                    Lab_ItemShow_GetNum.text = "X" + dayReward.m_DiamondReward.ToString();
                }
                Spr_ItemShow_QualityEff.spriteName = "iconqualitybg_" + item_temp.m_Quality.ToString();
            }
            else
            {
                int nItemID = dayReward.m_ItemID;
                CData_Item_Element item_temp = CData_Item.GetInstance().GetValue_ByItemID(nItemID);
                Lab_ItemShow_ItemName.text = item_temp.m_ItemName;
                Spr_ItemShow_Quality.spriteName = "iconquality_" + item_temp.m_Quality.ToString();
                Spr_ItemShow_ItemIcon.spriteName = item_temp.m_Icon;
                Lab_ItemShow_NomalGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardNomalGet").m_Name;//一般领取

                if (UnitySystemConf.SystemData.m_ucVipLv >= dayReward.m_VipLimit && dayReward.m_VipLimit != 0)
                {
                    Lab_ItemShow_VipGet.enabled = true;
                    Lab_ItemShow_VipGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardVipGet").m_Name.Replace("%d", dayReward.m_ItemNum.ToString());//VIP翻倍领取

                }
                else
                {
                    Lab_ItemShow_VipGet.enabled = false;
                }

                if (UnitySystemConf.SystemData.m_ucVipLv >= dayReward.m_VipLimit && dayReward.m_VipLimit != 0)
                {
                    Lab_ItemShow_GetNum.text = "X" + dayReward.m_ItemNum.ToString();//物品个数
                }
                else
                {
                    Lab_ItemShow_GetNum.text = "X" + dayReward.m_ItemNum.ToString();
                }
                Spr_ItemShow_QualityEff.spriteName = "iconqualitybg_" + item_temp.m_Quality.ToString();
            }
        }
        else if (temp.m_ucRet == 0 && temp.m_ucSignType == 1)
        {
            // Type 1 only hides the shared VIP claim button.
            m_monthReward.m_Button_GetVipItem.SetActive(false);
        }
        else if (temp.m_ucRet == 0 && temp.m_ucSignType == 2)
        {
            CData_AttributeName_Element attributeName = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardSignTime");
            Lab_SignTime.text = attributeName.m_Name.Replace("%d", temp.m_ucDays.ToString());

            // Type 2 clears the retroactive marker on the day just signed, reads that day's claim
            // bit from the returned mask, and refreshes the retroactive label. It returns early
            // when the day has no item.
            if ((SystemGlobal.m_activity.m_ucSignCount - 1) >= m_ItemList.Count)
            {
                return;
            }
            UI_MonthRewardItemUI itemui = m_ItemList[SystemGlobal.m_activity.m_ucSignCount - 1].GetComponent<UI_MonthRewardItemUI>();
            itemui.m_Sprite_ReplaceSign.gameObject.SetActive(false);

            IsClick = false;
            CloseEffect();

            ShowGetReComplate(temp.m_uiIsReceiveSignDouble);

            CData_MonthReward_Element dayReward = CTools.Instance().GetValue_ByDays(SystemGlobal.m_activity.m_ucSignCount);
            //钻石
            if (dayReward.m_DiamondReward > 0)
            {
                CData_Item_Element item_temp = CData_Item.GetInstance().GetValue_ByItemID(50);  //钻石是 50
                Lab_ItemShow_ItemName.text = item_temp.m_ItemName;
                Spr_ItemShow_ItemIcon.spriteName = item_temp.m_Icon;
                Lab_ItemShow_NomalGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardNomalGet").m_Name;//一般领取

                if (UnitySystemConf.SystemData.m_ucVipLv >= dayReward.m_VipLimit && dayReward.m_VipLimit != 0)
                {
                    Lab_ItemShow_VipGet.enabled = true;
                    Lab_ItemShow_VipGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardVipGet").m_Name.Replace("%d", dayReward.m_DiamondReward.ToString());//VIP翻倍领取

                }
                else
                {
                    Lab_ItemShow_VipGet.enabled = false;
                }

                if (UnitySystemConf.SystemData.m_ucVipLv >= dayReward.m_VipLimit && dayReward.m_VipLimit != 0)
                {
                    Lab_ItemShow_GetNum.text = "X" + dayReward.m_DiamondReward.ToString();//物品个数
                }
                else
                {
                    Lab_ItemShow_GetNum.text = "X" + dayReward.m_DiamondReward.ToString();
                }

                Spr_ItemShow_QualityEff.spriteName = "iconqualitybg_" + item_temp.m_Quality.ToString();
            }
            else
            {
                int nItemID = dayReward.m_ItemID;
                CData_Item_Element item_temp = CData_Item.GetInstance().GetValue_ByItemID(nItemID);
                Lab_ItemShow_ItemName.text = item_temp.m_ItemName;
                Spr_ItemShow_Quality.spriteName = "iconquality_" + item_temp.m_Quality.ToString();
                Spr_ItemShow_ItemIcon.spriteName = item_temp.m_Icon;
                Lab_ItemShow_NomalGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardNomalGet").m_Name;//一般领取

                if (UnitySystemConf.SystemData.m_ucVipLv >= dayReward.m_VipLimit && dayReward.m_VipLimit != 0)
                {
                    Lab_ItemShow_VipGet.enabled = true;
                    Lab_ItemShow_VipGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardVipGet").m_Name.Replace("%d", dayReward.m_ItemNum.ToString());//VIP翻倍领取

                }
                else
                {
                    Lab_ItemShow_VipGet.enabled = false;
                }

                if (UnitySystemConf.SystemData.m_ucVipLv >= dayReward.m_VipLimit && dayReward.m_VipLimit != 0)
                {
                    Lab_ItemShow_GetNum.text = "X" + dayReward.m_ItemNum.ToString();//物品个数

                }
                else
                {
                    Lab_ItemShow_GetNum.text = "X" + dayReward.m_ItemNum.ToString();
                }
                Spr_ItemShow_QualityEff.spriteName = "iconqualitybg_" + item_temp.m_Quality.ToString();
            }

#region 替换补签后刷新
            RefishReplaceSign();
#endregion
        }

        //补签完了之后补一个动态按钮
        int itotalRetroactive = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_Retroactive;
        // After any reply, the next item gets the retroactive marker again if today is signed,
        // signs remain, and IsCanReSign passes.
        if (temp.m_ucSignFlag > 0 && itotalRetroactive - temp.m_ucRetroactive != 0 && IsCanReSign())
        {
            ShowReplace();
        }

        // Each successful reply, whatever its type, asks CBusAct to recheck its reward state.
        if (temp.m_ucRet == 0)
        {
            //更新月奖励提示
            CBusAct.Instance().CheckGanGetReward();
        }
    }

    public void CloseEffect()
    {
        // Item index sign count − 1 is the day just signed; its today marker is switched off.
        if ((SystemGlobal.m_activity.m_ucSignCount - 1) >= m_ItemList.Count)
        {
            return;
        }

        GameObject signitem = m_ItemList[SystemGlobal.m_activity.m_ucSignCount - 1];
        if (signitem != null)
        {
            UI_MonthRewardItemUI itemui = signitem.GetComponent<UI_MonthRewardItemUI>();
            itemui.m_TodayItem.SetActive(false);
        }
    }

    //显示今日已经领取过月奖励的Item的已领取标记	
    public void ShowGetComplate(byte signflag)
    {
        if ((SystemGlobal.m_activity.m_ucSignCount - 1) >= m_ItemList.Count)
        {
            return;
        }
        UI_MonthRewardItemUI itemui = m_ItemList[SystemGlobal.m_activity.m_ucSignCount - 1].GetComponent<UI_MonthRewardItemUI>();

        //显示已领标记
        CData_MonthReward_Element itemCheck = CTools.Instance().GetValue_ByDays(SystemGlobal.m_activity.m_ucSignCount);
        // Flag 2 or a day with no VIP limit gets both marks, and flag 1 gets only the normal mark.
        // Any other flag leaves the marks as they were.
        if (signflag == 2 || itemCheck.m_VipLimit == 0)
        {
            itemui.m_Sprite_GetComplatevip.enabled = true;
            itemui.m_Sprite_GetComplate.enabled = true;
        }
        else
        {
            if (signflag == 1)
            {
                itemui.m_Sprite_GetComplatevip.enabled = false;
                itemui.m_Sprite_GetComplate.enabled = true;
            }
        }
    }

    //显示补签从多少天算已领 1 2 4 8.....
    public void ShowGetReComplate(uint IsDouble)
    {
        if ((SystemGlobal.m_activity.m_ucSignCount - 1) >= m_ItemList.Count)
        {
            return;
        }
        UI_MonthRewardItemUI itemui = m_ItemList[SystemGlobal.m_activity.m_ucSignCount - 1].GetComponent<UI_MonthRewardItemUI>();

        // Halving sign count − 1 times brings day sign count's bit to the lowest place. Example: 4
        // days signed and mask 8 (binary 1000) leaves 1, so both marks show.
        int nRetroactiveSignCount = SystemGlobal.m_activity.m_ucSignCount;
        for (int i = 0; i < nRetroactiveSignCount - 1; i++)
        {
            IsDouble /= 2;//右移左边高位补零
        }

        //显示已领标记
        CData_MonthReward_Element itemCheck = CTools.Instance().GetValue_ByDays(SystemGlobal.m_activity.m_ucSignCount);
        if (IsDouble % 2 == 1 || itemCheck.m_VipLimit == 0)
        {
            if (null != itemui)
            {
                itemui.m_Sprite_GetComplatevip.enabled = true;
                itemui.m_Sprite_GetComplate.enabled = true;
            }
        }
        else
        {
            if (IsDouble % 2 == 0 && null != itemui)
            {
                itemui.m_Sprite_GetComplatevip.enabled = false;
                itemui.m_Sprite_GetComplate.enabled = true;
            }
        }

    }

    //领取月奖励里面的VIP奖励
    public void MonthRewardVIPGet()
    {
        //点击领取按钮再加载物品奖励
        if (vipGetObj == null)
        {
            // The claim popup is built once and reused. It sits under m_TipPosition, and its
            // confirm button sends the claim.
            vipGetObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonthRewardVIPGet);
            vipGetObj.SetActive(true);
            monthRewardVipGet = vipGetObj.GetComponent<UI_MonthRewardVIPGetUI>();


            vipGetObj.transform.parent = m_monthReward.m_TipPosition.transform;
            vipGetObj.transform.localPosition = Vector3.zero;
            vipGetObj.transform.localScale = Vector3.one;
            UIEventListener.Get(monthRewardVipGet.m_Button_Confirm).onClick = ClickVIPGet;

        }

        // Before the server has answered, every signed day already shows both marks, and its VIP
        // marker and the shared button are hidden.
        for (int i = 0; i < SystemGlobal.m_activity.m_ucSignCount; i++)
        {
            UI_MonthRewardItemUI itemui = m_ItemList[i].GetComponent<UI_MonthRewardItemUI>();
            itemui.m_Sprite_GetVipItem.gameObject.SetActive(false);
            itemui.m_Sprite_GetComplate.enabled = true;
            itemui.m_Sprite_GetComplatevip.enabled = true;
        }
        m_monthReward.m_Button_GetVipItem.SetActive(false);

        ShowMonthRewardVIPGet();
    }

    //显示VIP领取奖励
    public void ShowMonthRewardVIPGet()
    {
        // Reads the mask before it is updated, so the popup lists the days still unclaimed. One
        // icon is made per item ID for qualifying non-diamond days, so a repeated ID shows once,
        // with the first day's amount.
        uint uiReSign = SystemGlobal.m_activity.m_uiIsReceiveSignDouble;

        Dictionary<int, GameObject> dic = new Dictionary<int, GameObject>();
        Dictionary<int, GameObject> dicIndex = new Dictionary<int, GameObject>();
        int nIndex = 0;

        for (int i = 0; i < SystemGlobal.m_activity.m_ucSignCount; i++)
        {
            CData_MonthReward_Element item = CTools.Instance().GetValue_ByDays(i + 1);
            if (uiReSign % 2 == 0 && item.m_VipLimit != 0 && UnitySystemConf.SystemData.m_ucVipLv >= item.m_VipLimit && item.m_DiamondReward <= 0)
            {
                if (!dic.ContainsKey(item.m_ItemID))
                {
                    GameObject shopItemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
                    shopItemIcon.SetActive(true);
                    shopItemIcon.AddComponent<UIDragScrollView>();
                    UIEquipPro award = shopItemIcon.AddComponent<UIEquipPro>();
                    UnityEngine.Object.Destroy(shopItemIcon.GetComponent<UIButton>());

                    shopItemIcon.transform.parent = monthRewardVipGet.m_GameObject_ItemPos.transform;

                    //获得动态图标的显示，放在背景图的上层。 代码动态设置UIpanel Depth的相对高度
                    UIPanel VIPPanel = vipGetObj.GetComponent<UIPanel>();
                    if (VIPPanel != null)
                    {
                        UIPanel child = monthRewardVipGet.m_GameObject_GetItem.GetComponent<UIPanel>();
                        if (child != null)
                        {
                            child.depth = VIPPanel.depth + 1;
                        }

                    }

                    shopItemIcon.transform.localScale = new Vector3(1f, 1f, 1f);
                    // This first position uses the day index and may leave gaps; the loop at the
                    // end lays the icons out again in order.
                    shopItemIcon.transform.localPosition = new Vector3(1 + (i % 4) * 145, -(i / 4) * (110), 0);

                    award.ShowAwardItem(item.m_ItemID, item.m_ItemNum);
                    dic.Add(item.m_ItemID, shopItemIcon);
                    dicIndex.Add(nIndex, shopItemIcon);
                    ++nIndex;//补签领取VIP双倍后，显示重合问题解决。
                }
            }
            uiReSign /= 2;//右移左边高位补零
        }

        //重新摆放图标位置
        for(int i=0; i < dic.Count; i++)
        {
            // Icons are packed by creation order, 4 per row, 145 apart across and 150 down.
            // Example: if only days 3 and 7 qualify, they go to (1, 0) and (146, 0).
            dicIndex[i].transform.localPosition = new Vector3(1 + (i % 4) * 145, -((i / 4) * 150), 0);
        }
    }

    //请求领取VIP奖励
    public void ClickVIPGet(GameObject go)
    {
        // Sends the claim request and destroys the popup at once; the server's reply is handled
        // elsewhere.
        C2SMsgReceiveVipSignAward_Req reqmsg = new C2SMsgReceiveVipSignAward_Req();
        object[] nmparams = new object[] { reqmsg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_RECEIVE_VIP_SIGN_AWARD_REQ, nmparams);
        Object.Destroy(vipGetObj);
    }

    //替换补签后刷新
    public void RefishReplaceSign()
    {
        // Repeats the retroactive label logic from Show for use after a retroactive sign reply.
        int itotalRetroactive = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_Retroactive;
        if (itotalRetroactive - SystemGlobal.m_activity.m_ucRetroactiveSignCount != 0)
        {
            //可以补签，方便提示UI，给加一个按钮
            m_monthReward.m_Label_ReplaceSign.enabled = false;
            CData_AttributeName_Element replaceSignCfg = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardReplaceSign1");
            if (!replaceSignCfg.GetError())
            {
                m_monthReward.m_Label_ReplaceSign1.text = string.Format(replaceSignCfg.m_Name, itotalRetroactive - SystemGlobal.m_activity.m_ucRetroactiveSignCount);
            }
            m_monthReward.m_Label_ReplaceSign1.gameObject.SetActive(true);
            m_monthReward.m_Label_ReplaceSign2.enabled = false;
        }
        else
        {
            m_monthReward.m_Label_ReplaceSign.enabled = false;
            m_monthReward.m_Label_ReplaceSign1.gameObject.SetActive(false);
            m_monthReward.m_Label_ReplaceSign2.enabled = false;
        }
    }

    //显示VIP领奖提示
    public void ShowMonthRewardVIPHint(int nIndex)
    {
        // The hint shows the VIP level the clicked day needs. If the day lookup fails, "%d"
        // becomes empty text, and if the hint entry is missing, the label is not changed.
        Transform tf = m_monthReward.m_UI_MonthRewardVIPHint.transform;
        tf.gameObject.SetActive(true);

        if (null != Lab_MonthRewardVIPHint)
        {
            string strVipNeed = string.Empty;
            CData_AttributeName_Element vipHintCfg = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardVIPHint");
            if (!vipHintCfg.GetError())
            {
                CData_MonthReward_Element itemclick = CTools.Instance().GetValue_ByDays(nIndex);
                if (!itemclick.GetError())
                {
                    strVipNeed = itemclick.m_VipLimit.ToString();
                }
                Lab_MonthRewardVIPHint.text = vipHintCfg.m_Name.Replace("%d", strVipNeed);
            }
        }

        //向上提升充值快捷按钮
        UIEventListener.Get(tf.FindChild("Pay").gameObject).onClick = Recharge;
    }
    //快速充值
    private void Recharge(GameObject go)
    {
        // Closes the business activity panel, opens the VIP recharge frame, and hides the hint
        // that holds the Pay button.
        CBusAct temp = Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT);
        temp.OnBtnClose(null);
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null);
        go.transform.parent.gameObject.SetActive(false);
    }
    //显示补签动态按钮
    public void ShowReplace()
    {
        // Stops at 31 signed days so the index never goes past a month's items.
        if (SystemGlobal.m_activity.m_ucSignCount >= 31)
            return;

        UI_MonthRewardItemUI itemui = m_ItemList[SystemGlobal.m_activity.m_ucSignCount].GetComponent<UI_MonthRewardItemUI>();
        if (null != itemui)
        {
            itemui.m_Sprite_ReplaceSign.gameObject.SetActive(true);
            itemui.m_TodayItem.SetActive(true);
        }
    }

    //关闭
    public void OnClose()
    {
        // Clears the pending and shown tip before deactivating. Destroying the items makes the
        // next activation's Creat build a fresh grid.
        ShowTip.Instance.Close();
        bIsShowTip = false;
        fTimeTemp = 0f;
        this.DeActive();
        this.ClearmonthRewardItemUI();
    }

    //Update
    public override void Update()
    {
        // Long-press timer: after 0.3 s since press-down with no tip shown, the tip opens once and
        // the timer resets to 0.
        if (bIsShowTip == false && fTimeTemp > 0f)
        {
            if (Time.time - fTimeTemp > 0.3f)
            {
                CreaterTip();
                fTimeTemp = 0f;
            }
        }
    }

    #endregion
}
