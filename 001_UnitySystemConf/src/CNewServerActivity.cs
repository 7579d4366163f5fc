/*
 * Runs the new-server weekly activity panel. On activation it destroys and rebuilds one tab button
 * for each activity whose day window contains today within the current opening week, then opens
 * the first tab. Opening a tab clears the previous reward rows, shows the description and end
 * time, and adds one row for each reward tier that the VIP check allows. Each row turns on one
 * state widget from the player's progress and the claimed-flag bits. IsRed applies the same
 * progress and flag checks to decide each tab's red dot. Update refreshes the countdown about once
 * a second, and at the configured reset hour it rebuilds the tabs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class CNewServerActivity : UIBasePanel
{
    /// <summary>
    /// Set on the first adaptation, so the title's original position is captured once; repeated
    /// SetScreenAdapt calls then add the offset to that stored base instead of stacking it.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopTitleVec3;

    //开服活动ui
    public  static UI_NewServerActivityUI m_UIinfo;
    /// <summary>
    /// Holds only the row most recently created by AddUIListInfo, which fills that row through this
    /// field.
    /// </summary>
    private static UI_NewServerActivityInfoUI m_uiActInfo;
    public GameObject[] m_Panel;
    public UILabel[] m_ActInfoLabel;

    //当期活动UI
    public int m_nUIListInfoNum = 0;
    /// <summary>
    /// Tab count used by AddBtn to place tabs 105 units apart; ShowUI resets it to 0.
    /// </summary>
    public int m_nBtnListInfoNum = 0;


    /// <summary>
    /// Values are activity type ids from the tables, starting at 1, so eSA_HeroQ is 8, the literal
    /// tested in AddUIListInfo and IsRed. No switch here has a case for eSA_VIP (4), so a row of
    /// type 4 gets no state widget and a total of 0.
    /// </summary>
    private enum eTypeServerActivity
    {
        eSA_cash = 1,
        eSA_recharge,
        eSA_YongYe,
        eSA_VIP,
        eSA_Recharge,
        eSA_Bar,
        eSA_HeroNum,
        eSA_HeroQ,
        eSA_Max,
    }

    /// <summary>
    /// Activity type of the open tab. Claimed flags are read at m_ucBusActFlag[m_nCurAct - 1], so
    /// it must be at least 1 before rows are built.
    /// </summary>
    private int m_nCurAct = 0;
    private float fTimeTemp1s = 0.0f;
    /// <summary>
    /// Maps each tab button clone to its activity type; OpenAct reads the type back from the
    /// clicked object.
    /// </summary>
    public Dictionary<GameObject, int> m_BtnUIInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each reward row object to its tier id; CloseActUI destroys these keys.
    /// </summary>
    public Dictionary<GameObject, int> m_DayRewardUIInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each row's get button to its tier id, which OnBtnGet sends to the server.
    /// </summary>
    public Dictionary<GameObject, int> m_DayRewardBtnUIInfos = new Dictionary<GameObject, int>();
    private int m_CurShopItemIndex = -1;
    private bool bResetScrollView = true;
    /// <summary>
    /// Localized word for days, placed after the day count in the countdown; stays empty if the
    /// lookup fails.
    /// </summary>
    private string strDay = string.Empty;
    /// <summary>
    /// Countdown format ending in "%d"; CalTime1s replaces that placeholder with the time text.
    /// </summary>
    private string strTimeText = string.Empty;
    /// <summary>
    /// End moment of the open activity, computed in showDec and counted down in CalTime1s.
    /// </summary>
    private DateTime dt_End;
    /// <summary>
    /// Week number set as a side effect of IsInWeek; showDec and AddUIListInfo look up table rows
    /// with it.
    /// </summary>
    private int nCurWeek = 0;
    /// <summary>
    /// Maps a get button to its row's completed sprite, so RefBtnState can swap one for the other
    /// after a claim.
    /// </summary>
    private Dictionary<GameObject,GameObject> dicBtnObj = new Dictionary<GameObject,GameObject>();
    /// <summary>
    /// Guards against re-entry. The rebuild opens the first tab, and showDec calls CalTime1s again
    /// in the same second, which would otherwise start the rebuild again without end.
    /// </summary>
    private bool bRebuildingAct = false;

    public CNewServerActivity(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        :base(id,resName,impower)
    {
    }

    public override void Active(object arg)
    {
        base.Active(arg);
        // Starts the one-second timer for Update; showDec already draws the countdown once when
        // the first tab opens.
        fTimeTemp1s = Time.time;
    }

    /// <summary>
    /// The template tab button stays hidden and gets the UINewServerActivityBtn component here.
    /// Unity's Instantiate copies components and remaps references to the clone's own children, so
    /// every tab made by AddBtn carries a component already wired to its own sprites and label.
    /// </summary>
    protected override void InitView()
    {       
        m_UIinfo = FrameObj.GetComponent<UI_NewServerActivityUI>();

        UIEventListener.Get(m_UIinfo.m_Button_close).onClick = Close;

        m_UIinfo.m_Button_ActInfo.SetActive(false);
        UINewServerActivityBtn UICBusActBtn = m_UIinfo.m_Button_ActInfo.AddComponent<UINewServerActivityBtn>();
        UICBusActBtn.m_Background_ActInfo = m_UIinfo.m_Background_ActInfo;
        UICBusActBtn.m_Label_ActInfo = m_UIinfo.m_Label_ActInfo;
        UICBusActBtn.m_Sprite_Point = m_UIinfo.m_Sprite_Point;
        UICBusActBtn.m_Sprite_SelOn = m_UIinfo.m_Sprite_SelOn;

        if (UICBusActBtn.gameObject.activeSelf)
        {
            UICBusActBtn.gameObject.SetActive(false);
        }

        SetScreenAdapt();

        // If a lookup reports an error, the matching string keeps its empty default.
        CData_AttributeName_Element elementAttributename = DataHelper.GetValue_ByIndex_AttributeName("Day");
        if (!elementAttributename.GetError())
        {
            strDay = elementAttributename.m_Name;
        }

        elementAttributename = DataHelper.GetValue_ByIndex_AttributeName("BusActTurnText3");
        if (!elementAttributename.GetError())
        {
            // Appends "%d" to the looked-up text, so CalTime1s has a placeholder to replace.
            strTimeText = elementAttributename.m_Name + "%d";
        }
    }


    /// <summary>
    /// Moves the top title by m_fAdaptDeltaY from its captured original position. Nothing is done
    /// when camera-FOV adaptation is in use.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (m_UIinfo == null)
        {
            return;
        }

        ScreenAdapt data = GUIRoot.Instance.GetScreenAdapt();
        if (true == data.m_bUseCameraFov)
        {
            return;
        }

        if (false == bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_UIinfo.m_TopTitle.transform.localPosition;
        }

        float x = m_TopTitleVec3.x;
        float y = m_TopTitleVec3.y + data.m_fAdaptDeltaY;
        float z = m_TopTitleVec3.z;
        m_UIinfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);
    }

    protected override void ActiveComplete()
    {
        bResetScrollView = true;
        base.ActiveComplete();

        // ShowUI must run first, because ShowFirstAct opens the first entry of m_BtnUIInfos that
        // it fills.
        ShowUI();
        ShowFirstAct();
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public void Close(GameObject go)
    {
        // Refreshes the city screen's reward indicator before the panel deactivates.
        UI_CityMainLogic.Instance().ShowCanGetReward();
        DeActive();
    }
   
    /// <summary>
    /// Weeks are rounded up from day counts. The table row for week 0, type 0 gives the last day in
    /// m_EndDate; 14 gives 2 weeks and 15 gives 3. If that lookup fails, the week count stays 0 and
    /// only a day count of 0 passes. The method also stores the current week in nCurWeek.
    /// </summary>
    public bool IsInWeek()
    {
        bool bIn = false;
        int nMaxWeek = 0;
        CData_NewServerDate_Element element = CData_NewServerDate.GetInstance().GetValue_ByWeekendAndType(0, 0);
        if (!element.GetError())
        {
            nMaxWeek = element.m_EndDate / 7 + (element.m_EndDate % 7 == 0 ? 0 : 1); //算出一共有几周
        }

        // Day 7 is week 1 and day 8 is week 2; day 0 gives week 0.
        nCurWeek = UnitySystemConf.SystemData.m_iOpenServerDayNum / 7 + (UnitySystemConf.SystemData.m_iOpenServerDayNum % 7 == 0 ? 0 : 1); //算出今天在第几周

        if (nCurWeek <= nMaxWeek)
        {
            bIn = true;
        }
        return bIn;
    }

    /// <summary>
    /// Destroys all existing tabs, then adds one for each activity in the current week whose window
    /// includes today. Tab order follows the table dictionary's enumeration order.
    /// </summary>
    public void ShowUI()
    {
        foreach (KeyValuePair<GameObject, int> item in m_BtnUIInfos)
        {
            UnityEngine.Object.Destroy(item.Key);
        }

        m_BtnUIInfos.Clear();
        m_nBtnListInfoNum = 0;

        if (IsInWeek())
        {
            // This relies on the IsInWeek call just above having set nCurWeek.
            Dictionary<int, CData_NewServerDate_Element> dicElement = CData_NewServerDate.GetInstance().GetValue_ByWeekend((int)nCurWeek);
            foreach (var item in dicElement)
            {
                if (IsCanOpenAct(item.Value.m_StartDate, item.Value.m_EndDate))
                {
                    AddBtn(item.Value.m_Weekend, item.Value.m_Type);
                }
            }
        }
    }

    public void ShowFirstAct()
    {
        // Opens only the first tab in enumeration order; if there are no tabs, nothing is opened.
        foreach (KeyValuePair<GameObject, int> item in m_BtnUIInfos)
        {
            OpenAct(item.Key);
            break;
        }
    }

    /// <summary>
    /// v1 is the start day within the week (1 to 7) and v2 is the duration in days. The opening day
    /// maps to 1 to 7, with multiples of 7 mapped to 7. Example: day 10 gives 3. Start 2 with
    /// duration 2 passes because 3 &gt;= 2 and 1 &lt; 2; with duration 1 it fails. A start day of 0
    /// never opens.
    /// </summary>
    public bool IsCanOpenAct(int v1, int v2)
    {
        int nDay = UnitySystemConf.SystemData.m_iOpenServerDayNum % 7;
        if (nDay == 0)
        {
            nDay = 7;
        }

        bool b = nDay >= v1 && nDay-v1 < v2 && v1 > 0;
      
        return b;
    }

    /// <summary>
    /// Clones the template for the week and type row and stacks it under m_Panel_Label. No button
    /// is added if the row is missing.
    /// </summary>
    private void AddBtn(int nWeek, int nSlk)
    {
        CData_NewServerDate_Element element = CData_NewServerDate.GetInstance().GetValue_ByWeekendAndType(nWeek, nSlk);
        if (element.GetError())
        {
            return;
        }

        GameObject go = (GameObject)UnityEngine.Object.Instantiate(m_UIinfo.m_Button_ActInfo);
        UINewServerActivityBtn UICBusActBtn = go.GetComponent<UINewServerActivityBtn>();

        go.transform.parent = m_UIinfo.m_Panel_Label.transform;
        go.transform.localScale = Vector3.one;
        // Each tab sits 105 units below the previous one; the third tab, with a count of 2, lands
        // at y = -210.
        go.transform.localPosition = new Vector3(0.0f, (-105) * m_nBtnListInfoNum, 0.0f);

        // The clone itself is the key, so OpenAct can look up its activity type when it is
        // clicked.
        m_BtnUIInfos.Add(go, nSlk);
        UIEventListener.Get(go).onClick = OpenAct;

        go.SetActive(true);
        ++m_nBtnListInfoNum;

        UICBusActBtn.m_Label_ActInfo.text = element.m_LableName;
        UICBusActBtn.m_Background_ActInfo.spriteName = element.m_PicLogo;
        // The red dot and the selection sprite start hidden; RefActBtnState sets both when a tab
        // is opened.
        UICBusActBtn.m_Sprite_Point.gameObject.SetActive(false);
        UICBusActBtn.m_Sprite_SelOn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Fills the title and description and computes the end day counted from the server's opening.
    /// That is the days in earlier weeks, plus the start offset, plus the duration. Example: week
    /// 2, start 3, duration 2 gives 7 + 2 + 2 = 11.
    /// </summary>
    private void showDec(int nSlk)
    {
        CData_NewServerDate_Element element = CData_NewServerDate.GetInstance().GetValue_ByWeekendAndType(nCurWeek, nSlk);
        if (element.GetError())
        {
            return;
        }

        m_UIinfo.m_Label_bg1.text = element.m_LableName;
        m_UIinfo.m_Label_Dec1.text = element.m_ActivityDec;
        int nDayEnd = (nCurWeek - 1) * 7 + element.m_StartDate - 1 + element.m_EndDate;
        dt_End = CTools.Instance().CalTimeEnd(UnitySystemConf.SystemData.m_uiOpenServerTime, nDayEnd);
        // Draws the countdown right away instead of waiting for the next Update tick.
        CalTime1s();     
    }

    private void OpenAct(GameObject go)
    {
        // Tab highlights and red dots are refreshed before the old rows are destroyed, and the new
        // rows are built after the description and m_nCurAct are set.
        RefActBtnState(go);
        CloseActUI();

        int nSlk = m_BtnUIInfos[go];
        showDec(nSlk);
        // AddUIListInfo reads m_nCurAct, so it has to be assigned before the loop below.
        m_nCurAct = nSlk;

        List<CData_BusActWell_Element> listElement = DataHelper.CData_BusActWell_GetValue_ByWellType(m_nCurAct);
        for (int i = 0; i < listElement.Count; i++)
        {
            // Tier visibility by VIP level is decided by the CBusAct panel.
            if (Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).IsVIPCanSee(nSlk, (int)listElement[i].m_WellID))
            {
                AddUIListInfo(m_nCurAct, (int)listElement[i].m_WellID);
            }
        }
    }

    //不固定个数固定格式活动
    private void AddUIListInfo(int nActType, int nSlkID)
    {
        //奖励领取条件
        CData_BusActWell_Element wellElement = CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID(nActType, nSlkID);
        // Both the reward tier row and this week's activity row must exist; if either lookup
        // fails, no row is added and the layout counter is left unchanged.
        if (wellElement.GetError())
        {
            return;
        }
        //文本和标题变量绑定
        CData_NewServerDate_Element element = CData_NewServerDate.GetInstance().GetValue_ByWeekendAndType(nCurWeek, nActType);
        if (element.GetError())
        {
            return;
        }

        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_NewServerActivityInfo, null);
        m_uiActInfo = go.GetComponent<UI_NewServerActivityInfoUI>();

        go.transform.parent = m_UIinfo.m_Panel.transform;
        go.transform.localScale = Vector3.one;
        // Rows step down 146 units from y = 15: the first at 15, the second at -131, the third at
        // -277.
        go.transform.localPosition = new Vector3(0f, 15 - m_nUIListInfoNum * 146, 0);
        m_nUIListInfoNum++;

        go.SetActive(true);

        // All three maps get entries here, and CloseActUI clears all three together, so re-adding
        // the same tier after a tab switch does not meet an old key.
        m_DayRewardUIInfos.Add(go, wellElement.m_WellID);
        m_DayRewardBtnUIInfos.Add(m_uiActInfo.m_ButtonGet, wellElement.m_WellID);

        dicBtnObj.Add(m_uiActInfo.m_ButtonGet,m_uiActInfo.m_Sprite_Complete.gameObject);

        UIEventListener.Get(m_uiActInfo.m_ButtonGet).onClick = OnBtnGet;
        UIEventListener.Get(m_uiActInfo.m_Button_charge).onClick = OnBtnRecharge;

        // All five state widgets are hidden first; each case below turns on one of them.
        m_uiActInfo.m_Button_noget.SetActive(false);
        m_uiActInfo.m_Sprite_Complete.gameObject.SetActive(false);
        m_uiActInfo.m_ButtonGet.SetActive(false);
        m_uiActInfo.m_Button_charge.SetActive(false);
        m_uiActInfo.m_Button_goplay.SetActive(false);

        m_uiActInfo.m_Label_RewardCondition.text = element.m_RewardLabel;
        m_uiActInfo.m_Label_ConditionNum.text = wellElement.m_ConNum.ToString();
     
        // This label lives on the panel, not the row, so the last row built sets its text.
        m_UIinfo.m_Label_count.text = element.m_LabelCount;
        m_UIinfo.m_Label_count.gameObject.SetActive(true);

        // The claimed state of tier N is flag index N - 1 in the activity's entry at
        // m_ucBusActFlag[type - 1]; tier 3 checks index 2. Following the inline note, a false flag
        // means claimable, so true here means not yet claimed.
        bool bIsCanGet = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[m_nCurAct - 1], (ulong)wellElement.m_WellID - 1);//false 代表该奖励可领取

        bool bCanNotGet = false;
        int nTotal = 0;

        eTypeServerActivity eTypeServerA = (eTypeServerActivity)m_nCurAct;
        // Each case compares the tier threshold m_ConNum with the player's progress. Below the
        // threshold it shows a not-reached, recharge or go-play widget; when reached and unclaimed
        // it shows get; otherwise it shows completed.
        switch (eTypeServerA)
        {
            case eTypeServerActivity.eSA_cash:

                nTotal = (int)SystemGlobal.m_activity.m_iMinusGold;
                m_UIinfo.m_Sprite_diamond1.gameObject.SetActive(true);
                m_uiActInfo.m_Sprite_ConditionNum.gameObject.SetActive(true);
            

                bCanNotGet = wellElement.m_ConNum > SystemGlobal.m_activity.m_iMinusGold;
                if (bCanNotGet)
                {
                    m_uiActInfo.m_Button_noget.SetActive(true);                  
                }
                else if (bIsCanGet)
                {
                    // For the cash activity, a claimable tier also needs the CBusAct VIP purchase
                    // check; if that fails, the recharge button is shown instead of get.
                    if (Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).IsVIPCanBuy(nSlkID))
                    {
                        m_uiActInfo.m_ButtonGet.SetActive(true);                    
                    }
                    else
                    {
                        m_uiActInfo.m_Button_charge.SetActive(true);                
                    }
                }
                else
                {
                    m_uiActInfo.m_Sprite_Complete.gameObject.SetActive(true);                 
                }
                
                break;
            case eTypeServerActivity.eSA_recharge:

                nTotal = (int)SystemGlobal.m_activity.m_iAddGold;
                m_UIinfo.m_Sprite_diamond1.gameObject.SetActive(true);
                m_uiActInfo.m_Sprite_ConditionNum.gameObject.SetActive(true);


                if (wellElement.m_ConNum > SystemGlobal.m_activity.m_iAddGold)
                {
                    m_uiActInfo.m_Button_charge.SetActive(true);
                }
                else if (bIsCanGet)
                {
                    m_uiActInfo.m_ButtonGet.SetActive(true);
                }
                else
                {
                    m_uiActInfo.m_Sprite_Complete.gameObject.SetActive(true);                  
                }
                break;
            case eTypeServerActivity.eSA_YongYe:

                nTotal = (int)SystemGlobal.m_activity.m_iMinusFatigue;
                m_UIinfo.m_Sprite_diamond1.gameObject.SetActive(false);
                m_uiActInfo.m_Sprite_ConditionNum.gameObject.SetActive(false);

                if (wellElement.m_ConNum > SystemGlobal.m_activity.m_iMinusFatigue)
                {
                    m_uiActInfo.m_Button_goplay.SetActive(true);
                }
                else if (bIsCanGet)
                {
                    m_uiActInfo.m_ButtonGet.SetActive(true);                    
                }
                else
                {
                    m_uiActInfo.m_Sprite_Complete.gameObject.SetActive(true);                  
                }
                break;
            case eTypeServerActivity.eSA_Recharge:

                m_UIinfo.m_Sprite_diamond1.gameObject.SetActive(true);
                m_uiActInfo.m_Sprite_ConditionNum.gameObject.SetActive(true);

                nTotal = (int)UnitySystemConf.SystemData.m_uiTotalCashAdd;
                if (wellElement.m_ConNum > UnitySystemConf.SystemData.m_uiTotalCashAdd)
                {
                    m_uiActInfo.m_Button_charge.SetActive(true);
                }
                else if (bIsCanGet)
                {
                    m_uiActInfo.m_ButtonGet.SetActive(true);
                }
                else
                {
                    m_uiActInfo.m_Sprite_Complete.gameObject.SetActive(true);
                }
                break;
            case eTypeServerActivity.eSA_Bar:

                nTotal = (int)UnitySystemConf.SystemData.m_uiBarDiamandNum;
                m_UIinfo.m_Sprite_diamond1.gameObject.SetActive(false);
                m_uiActInfo.m_Sprite_ConditionNum.gameObject.SetActive(false);

                if (wellElement.m_ConNum > UnitySystemConf.SystemData.m_uiBarDiamandNum)
                {
                    m_uiActInfo.m_Button_noget.SetActive(true);
                }
                else if (bIsCanGet)
                {
                    m_uiActInfo.m_ButtonGet.SetActive(true);
                }
                else
                {
                    m_uiActInfo.m_Sprite_Complete.gameObject.SetActive(true);
                }
                break;
            case eTypeServerActivity.eSA_HeroNum:

                nTotal = UnitySystemConf.SystemData.m_heroInfos.Count;
                m_UIinfo.m_Sprite_diamond1.gameObject.SetActive(false);
                m_uiActInfo.m_Sprite_ConditionNum.gameObject.SetActive(false);

                if (wellElement.m_ConNum > UnitySystemConf.SystemData.m_heroInfos.Count)
                {
                    m_uiActInfo.m_Button_noget.SetActive(true);
                }
                else if (bIsCanGet)
                {
                    m_uiActInfo.m_ButtonGet.SetActive(true);
                }
                else
                {
                    m_uiActInfo.m_Sprite_Complete.gameObject.SetActive(true);
                }
                break;
            case eTypeServerActivity.eSA_HeroQ:

                m_UIinfo.m_Sprite_diamond1.gameObject.SetActive(false);

                // For hero quality, m_ConNum packs two values: count * 10000 + quality. Example:
                // 30004 means 3 heroes of quality 4 or higher.
                int nCurNum = wellElement.m_ConNum / 10000;
                int nQua = wellElement.m_ConNum % 10000;

                nTotal = nCurNum;

                bool bCanGet = false;
                int n = 0;
                // Counts heroes at or above the quality and stops once enough are found. The count
                // is checked only after a hero is visited, so with no heroes the tier is never
                // reached, even when the required count is 0.
                foreach (var item in UnitySystemConf.SystemData.m_heroInfos)
                {
                    if (item.Value.m_heroQuality >= nQua)
                    {
                        n++;
                    }
                    
                    if (n >= nCurNum)
                    {
                        bCanGet = true;
                        break;
                    }
                }

                if (!bCanGet)
                {
                    m_uiActInfo.m_Button_noget.SetActive(true);
                }
                else if (bIsCanGet)
                {
                    m_uiActInfo.m_ButtonGet.SetActive(true);
                }
                else
                {
                    m_uiActInfo.m_Sprite_Complete.gameObject.SetActive(true);
                }

                //英雄品质
                CData_AttributeName_Element elementAttributename = CData_AttributeName.GetInstance().GetValue_ByIndex("HeroColor" + nQua);
                string strHeroQ = string.Empty;
                strHeroQ = elementAttributename.m_Name;

                // Hides the panel count label and shows the required hero count in the row's
                // condition label.
                m_UIinfo.m_Label_count.gameObject.SetActive(false);
                m_uiActInfo.m_Label_RewardCondition.text = SystemTextManager.ModifyString(element.m_RewardLabel,"%s",strHeroQ);

                m_uiActInfo.m_Sprite_ConditionNum.gameObject.SetActive(false);
                m_uiActInfo.m_Label_ConditionNum.text = nTotal.ToString();
                break;
        }

        // Shows the progress total; it is hidden for type 8, where nTotal holds the required count
        // rather than progress.
        m_UIinfo.m_Label_num.text = nTotal.ToString();
        m_UIinfo.m_Label_num.gameObject.SetActive(m_nCurAct != 8);

        //奖励显示
        Dictionary<int, int> itemInfos = new Dictionary<int, int>();
        // Reward items come from the CBusAct panel as item id to amount; entries with id 0 are
        // skipped.
        itemInfos = Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).GetItemInfosByDay(m_nCurAct, nSlkID);

        int nIndex = 0;
        foreach (var item in itemInfos)
        {
            if (item.Key == 0)
            {
                continue;
            }

            GameObject goItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
            goItem.transform.parent = m_uiActInfo.m_RewardItemPos.transform;
            float value = 0.9f;
            goItem.transform.localScale = new Vector3(value, value, value);
            // Each icon is shifted 100 units further along x than the one before it.
            goItem.transform.localPosition = new Vector3(goItem.transform.position.x + 100*nIndex, goItem.transform.position.y, 0f);   
            goItem.SetActive(true);

            goItem.AddComponent<UIEquipPro>().SetItemPro(item.Key);
            goItem.GetComponent<UIEquipPro>().ShowNum(item.Value, true);
            goItem.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_ItemName;
            // A press opens the item tip and a release closes it, through IconPress.
            UIEventListener.Get(goItem).onPress = IconPress;

            nIndex++;
        }
    }

    /// <summary>
    /// Uses the same week and day filter as ShowUI and returns true at the first open activity that
    /// has a claimable tier. Calling it also updates nCurWeek.
    /// </summary>
    public bool IsRedAllAct()
    {
        bool bIsRed = false;//该商店是否有刷新需要玩家关注

        if (IsInWeek())
        {
            Dictionary<int, CData_NewServerDate_Element> dicElement = CData_NewServerDate.GetInstance().GetValue_ByWeekend((int)nCurWeek);
            foreach (var item in dicElement)
            {
                if (IsCanOpenAct(item.Value.m_StartDate, item.Value.m_EndDate))
                {
                    bIsRed = IsRed(item.Value.m_Type);
                    if (bIsRed)
                    {
                        break;
                    }
                }
            }
        }

        return bIsRed;
    }
   
    /// <summary>
    /// A tier is claimable when its threshold is met, its flag marks it unclaimed, and its
    /// m_BuyVipLimit is at most the player's VIP level. The result is true at the first such tier.
    /// </summary>
    private bool IsRed(int nActType)
    {
        bool bIsRed = false;
        int nTotal = 0;
        switch ((eTypeServerActivity)nActType)
        {
            case eTypeServerActivity.eSA_cash:
                nTotal = (int)SystemGlobal.m_activity.m_iMinusGold;
                break;
            case eTypeServerActivity.eSA_recharge:
                nTotal = (int)SystemGlobal.m_activity.m_iAddGold;
                break;
            case eTypeServerActivity.eSA_YongYe:
                nTotal = (int)SystemGlobal.m_activity.m_iMinusFatigue;
                break;
            case eTypeServerActivity.eSA_Recharge:
                nTotal = (int)UnitySystemConf.SystemData.m_uiTotalCashAdd;
                break;
            case eTypeServerActivity.eSA_Bar:
                nTotal = (int)UnitySystemConf.SystemData.m_uiBarDiamandNum;
                break;
            case eTypeServerActivity.eSA_HeroNum:
                nTotal = UnitySystemConf.SystemData.m_heroInfos.Count;
                break;
            case eTypeServerActivity.eSA_HeroQ:
                // Hero quality has no single total; the branch below decodes the count and quality
                // from each tier instead.
                break;
        }

        if (nActType == 8)
        {
            Dictionary<int, CData_BusActWell_Element> dicElement = CData_BusActWell.GetInstance().GetValue_ByWellType(nActType);
            foreach (var item in dicElement.Values)
            {
                int nCurNum = item.m_ConNum / 10000;
                int nQua = item.m_ConNum % 10000;

                bool bCanGet = false;
                int n = 0;
                foreach (var item1 in UnitySystemConf.SystemData.m_heroInfos)
                {
                    if (item1.Value.m_heroQuality >= nQua)
                    {
                        n++;
                    }

                    if (n >= nCurNum)
                    {
                        bCanGet = true;
                        break;
                    }
                }

                // Despite its name, bCanNotGet is true when the flag is false, which the inline
                // note says means claimable.
                bool bCanNotGet = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[nActType - 1], (ulong)item.m_WellID - 1);//false 代表该奖励可领取
                if (bCanGet)
                {
                    if (bCanNotGet && item.m_BuyVipLimit <= UnitySystemConf.SystemData.m_ucVipLv)
                    {
                        bIsRed = true;
                        break;
                    }
                }
            }
        }
        else
        {
            Dictionary<int, CData_BusActWell_Element> dicElement = CData_BusActWell.GetInstance().GetValue_ByWellType(nActType);
            //该活动是否有可领取的
            foreach (var item in dicElement.Values)
            {
                bool bCanNotGet = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[nActType - 1], (ulong)item.m_WellID - 1);//false 代表该奖励可领取

                if (item.m_ConNum <= nTotal)
                {
                    if (bCanNotGet && item.m_BuyVipLimit <= UnitySystemConf.SystemData.m_ucVipLv)
                    {
                        bIsRed = true;
                        break;
                    }
                }
            }
        }

        return bIsRed;
    }

    /// <summary>
    /// Acts on the get button that OnBtnGet last stored: it hides that button and shows the
    /// completed sprite of the same row. The IsRed result for the current activity is not used.
    /// </summary>
    public void RefBtnState()
    {
        if (SeclectBtnObj != null)
        {
            SeclectBtnObj.SetActive(false);
            if (dicBtnObj.ContainsKey(SeclectBtnObj))
            {
                dicBtnObj[SeclectBtnObj].SetActive(true);
            }
        }

        IsRed(m_nCurAct);
    }

    /// <summary>
    /// Holds a tab's background, label, red-dot and selection sprites; InitView wires it on the
    /// template, and AddBtn and RefActBtnState read it from the clones.
    /// </summary>
    public class UINewServerActivityBtn : MonoBehaviour
    {
        public UISprite m_Background_ActInfo;
        public UILabel m_Label_ActInfo;
        public UISprite m_Sprite_Point;
        public UISprite m_Sprite_SelOn;
    }


    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    public void OnBtnCharge(GameObject go)
    {
        Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).OnBtnClose(null);
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null);
    }

    /// <summary>
    /// Closes this panel, which also refreshes the city reward indicator, and then opens the
    /// recharge frame.
    /// </summary>
    public void OnBtnRecharge(GameObject go)
    {
        Close(null);
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null);
    }

    /// <summary>
    /// Sends the activity type and tier id to the server, each cast to a byte. The button is kept
    /// so RefBtnState can mark its row as completed.
    /// </summary>
    public void OnBtnGet(GameObject go)
    {
        int nFlagIndex = m_DayRewardBtnUIInfos[go];

        SeclectBtnObj = go;
        C2SMsgReqBusActReward msgInfo = new C2SMsgReqBusActReward();
        msgInfo.m_ucType = (byte)m_nCurAct;
        msgInfo.m_ucWellID = (byte)nFlagIndex;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_BUS_ACT_REWARD, msgInfo);
    }

    private GameObject SeclectBtnObj;
    /// <summary>
    /// Extracts the 4-bit field at position nIndex. Example: 0x321 with index 1 shifts to 0x32, and
    /// the mask gives 2. C# masks a uint shift count to 5 bits, so index 8 shifts by 0.
    /// </summary>
    private int GetFlagNum(uint uiFlag, int nIndex)
    {
        uiFlag = uiFlag >> nIndex * 4;
        int iFlag = (int)(uiFlag & 0xf);
        return iFlag;
    }

    private void RefActBtnState(GameObject go)
    {
        // Scrolls the reward list back to its start before the rows are rebuilt.
        UIScrollView uiscorllVie = m_UIinfo.m_Panel.GetComponent<UIScrollView>();
        if(uiscorllVie != null)
        {
            uiscorllVie.ResetPosition();
        }

        foreach (var item in m_BtnUIInfos)
        {
            UINewServerActivityBtn uicBusActBtn = item.Key.GetComponent<UINewServerActivityBtn>();
            if (uicBusActBtn != null)
            {
                // Only the clicked tab shows the selection sprite, and each tab's red dot is
                // recomputed through IsRed.
                uicBusActBtn.m_Sprite_SelOn.gameObject.SetActive(item.Key == go);

                bool bIsRed = false;
                bIsRed = IsRed(item.Value);

                uicBusActBtn.m_Sprite_Point.gameObject.SetActive(bIsRed);
            }
        }
    }

    /// <summary>
    /// Destroys the rows and resets the layout counter. The three maps are cleared so the next
    /// tab's rows register without old keys.
    /// </summary>
    void CloseActUI()
    {      
        m_nUIListInfoNum = 0;

        foreach (var item in m_DayRewardUIInfos.Keys)
        {
            UnityEngine.Object.Destroy(item);
        }

        m_DayRewardUIInfos.Clear();
        m_DayRewardBtnUIInfos.Clear();
        dicBtnObj.Clear();
    }

    void CalTime1s()
    {
        int nTimeHour = 0;
        // Reads the reset hour from the "ResetHour" parameter and falls back to 0 when the entry
        // is missing or does not parse.
        CData_ParameterConfig_Element tempCData_ParameterConfig_Element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ResetHour");
        if (tempCData_ParameterConfig_Element.GetError() || !int.TryParse(tempCData_ParameterConfig_Element.m_Value, out nTimeHour))
        {
            nTimeHour = 0;
        }

        DateTime tempDateTime = CTools.Instance().GetServerTm();
        // Rebuilds the tabs and reopens the first one when server time reads exactly
        // reset-hour:00:01.
        if (!bRebuildingAct && tempDateTime.Hour == nTimeHour && tempDateTime.Minute == 0 && tempDateTime.Second == 1)
        {
            bRebuildingAct = true;
            try
            {
                ShowUI();
                ShowFirstAct();
            }
            finally
            {
                bRebuildingAct = false;
            }
        }

        // cha is now minus the end time, so it is negative before the end. Negating its parts
        // gives the remaining time. Example: 1 day 2 h 3 min 4 s left gives D = 1, H = 2, M = 3, S
        // = 4, shown as "1 <day> 02:03:04".
        TimeSpan cha = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime()).Subtract(dt_End);
        string strTime = string.Empty;
        int nTimeAllH = -cha.Hours;
        int nTimeAllM = -cha.Minutes;
        int nTimeAllS = -cha.Seconds;
        int nTimeAllD = -cha.Days;

        // Past the end, the seconds part is usually negative and the label shows "0". The
        // TotalSeconds test below covers a zero seconds part, leaving the time text empty.
        if (nTimeAllS < 0)
        {
            m_UIinfo.m_Label_Countdown.text = "0";
            return;
        }

        if (nTimeAllD >= 0 && -cha.TotalSeconds >= 0)
        {

            if (-cha.Days > 0)
            {
                strTime = -cha.Days + " " + strDay + " ";
            }

            // Hours, minutes and seconds are each padded to two digits.
            if (nTimeAllH < 10)
            {
                strTime = strTime + "0" + nTimeAllH.ToString() + ":";
            }
            else
            {
                strTime = strTime + nTimeAllH.ToString() + ":";
            }

            if (nTimeAllM < 10)
            {
                strTime = strTime + "0" + nTimeAllM.ToString() + ":";
            }
            else
            {
                strTime = strTime + nTimeAllM.ToString() + ":";
            }

            if (nTimeAllS < 10)
            {
                strTime = strTime + "0" + nTimeAllS.ToString();
            }
            else
            {
                strTime = strTime + nTimeAllS;
            }
        }
        // Places the time text where strTimeText has "%d".
        m_UIinfo.m_Label_Countdown.text = SystemTextManager.ModifyString(strTimeText, "%d", strTime);
    }

    public override void Update()
    {
        // Refreshes the countdown only after more than one second of Time.time has passed since
        // the last refresh.
        if (Time.time - fTimeTemp1s > 1f)
        {
            CalTime1s();
            fTimeTemp1s = Time.time;
        }
    }
}
