/*
 * Drives two dialog panels and reads two score records from packets. UI_ShotTurntable_Push_Dlg
 * replays the tweens on one object and shows the player's diamond count. CNewServerActivity works
 * from the number of days since the server opened. It builds one side button for each activity
 * open on the current day of the current week. Opening a button destroys the old reward rows and
 * builds new ones, and each row shows a state from the player's progress, the row's condition and
 * a claim bit. Update refreshes a countdown about once a second. PoolNomanlandScoreTop and
 * NomanlandScoreBaseInfo fill their fields from a Packet in a fixed read order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using UnityEngine;
/// <summary>
/// Dialog that replays its position tweens and fills the diamond label each time activation
/// completes.
/// </summary>
public class UI_ShotTurntable_Push_Dlg : UIBasePanel
{
    public UI_ShotTurntable_PushUI m_UIInfo;
    public UI_ShotTurntable_Push_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }
    public override void DeActive()
    {
        base.DeActive();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowUI();
    }
    public override void RefreshView()
    {
        base.RefreshView();
    }

    public override void Update()
    {
        base.Update();
    }
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
    }
    protected override void InitView()
    {
        base.InitView();
        // ShowUI reads m_UIInfo, so InitView must run before ActiveComplete or ShowUI would
        // dereference null.
        m_UIInfo = FrameObj.GetComponent<UI_ShotTurntable_PushUI>();
        SetScreenAdapt();
    }
    void ShowUI()
    {
        UISceneLoading.Instance.bSceneChange = false;
        // GetComponents returns every tweener on that single object; each is re-enabled, reset and
        // played forward, so reopening restarts the animation from its first frame instead of
        // leaving it at its end state.
        UITweener[] uitweeners=m_UIInfo.m_uipos.GetComponents<UITweener>();
        foreach (UITweener ui in uitweeners)
        {
            if (null == ui)
                continue;
            ui.enabled = true;
            ui.gameObject.SetActive(true);
            ui.ResetToBeginning();
            ui.PlayForward();
        }
        // The looked-up m_Name is used as a format string with the diamond count as {0}; if the
        // lookup reports an error the label keeps its previous text.
        CData_AttributeName_Element Have = DataHelper.GetValue_ByIndex_AttributeName("UIShotTurntable_Have");
        if (!Have.GetError())
            m_UIInfo.m_Label_HaveGem.text = string.Format(Have.m_Name, UnitySystemConf.SystemData.m_uiDamond);
    }
}


/// <summary>
/// Panel for the weekly new-server activities: a left column of activity buttons, a right list of
/// reward rows for the selected activity, and a countdown to that activity's end.
/// </summary>
class CNewServerActivity : UIBasePanel
{
    #region Enum
    /// <summary>
    /// Values start at 1 because the activity type is used as type - 1 to index m_ucBusActFlag, so
    /// eSA_cash reads element 0 and eSA_HeroQ (8) reads element 7.
    /// </summary>
    enum eTypeServerActivity
    {
        eSA_cash = 1,    //金钱
        eSA_recharge,    //充值
        eSA_YongYe,      //勇者
        eSA_VIP,         //VIP
        eSA_Recharge,    //累计充值
        eSA_Bar,         //竞技场
        eSA_HeroNum,     //英雄数量
        eSA_HeroQ,       //英雄品质
        eSA_Max,
    }
    #endregion

    /// <summary>
    /// Ensures the title's original position is captured only once, so repeated SetScreenAdapt
    /// calls offset from the same base instead of stacking offsets.
    /// </summary>
    private bool bInitScreenAdapt = false;
	private Vector3 m_TopTitleVec3;
    /// <summary>
    /// Static, so it is shared by every instance of this panel; SetScreenAdapt checks it for null
    /// because it can run before InitView assigns it.
    /// </summary>
    public static UI_NewServerActivityUI m_UIinfo;
    /// <summary>
    /// Overwritten by each row AddUIListInfo builds, so after a rebuild it refers to the last row
    /// created.
    /// </summary>
    static UI_NewServerActivityInfoUI m_uiActInfo;
    /// <summary>
    /// Maps each cloned activity button to the activity type it opens; OpenAct and RefActBtnState
    /// read the type from here.
    /// </summary>
    public Dictionary<GameObject, int> m_BtnUIInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each reward row object to its well ID; CloseActUI destroys these keys.
    /// </summary>
    public Dictionary<GameObject, int> m_DayRewardUIInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each row's get button to its well ID, which OnBtnGet sends to the server.
    /// </summary>
    public Dictionary<GameObject, int> m_DayRewardBtnUIInfos = new Dictionary<GameObject, int>();

    public GameObject[] m_Panel;
    public UILabel[] m_ActInfoLabel;
    /// <summary>
    /// Count of rows in the current list, used to compute each new row's vertical offset; reset by
    /// CloseActUI.
    /// </summary>
    public int m_nUIListInfoNum;
    /// <summary>
    /// Count of side buttons, used for their vertical offset; reset by ShowUI.
    /// </summary>
    public int m_nBtnListInfoNum;

    /// <summary>
    /// Activity type of the open list; AddUIListInfo, OnBtnGet and RefBtnState depend on it
    /// matching the rows on screen.
    /// </summary>
    int m_nCurAct = 0;
    float fTimeTemp1s = 0f;
    /// <summary>
    /// Guard against re-entry, because the rebuild in CalTime1s reaches showDec, which calls
    /// CalTime1s again in the same second.
    /// </summary>
    bool bResetRebuilding = false;
    DateTime dt_End;
    /// <summary>
    /// Written only by IsInWeek, so ShowUI and IsRedAllAct call IsInWeek before anything reads this
    /// week number.
    /// </summary>
    int nCurWeek;

    int m_CurShopItemIndex = -1;
    bool bResetScrollView = true;

    GameObject SeclectBtnObj;

    string strDay = string.Empty;
    string strTimeText = string.Empty;

    /// <summary>
    /// Maps a get button to its row's completed sprite, so RefBtnState can swap one for the other
    /// after a claim.
    /// </summary>
    Dictionary<GameObject, GameObject> dicBtnObj = new Dictionary<GameObject, GameObject>();

    public CNewServerActivity(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }
    public override void Active(object arg)
    {
        base.Active(arg);
        // Starts the one-second timer from activation, so the first countdown refresh from Update
        // comes about a second later.
        fTimeTemp1s = Time.time;
    }

    /// <summary>
    /// 渲染UI界面
    /// </summary>
    protected override void InitView()
    {
        m_UIinfo = FrameObj.GetComponent<UI_NewServerActivityUI>();

        UIEventListener.Get(m_UIinfo.m_Button_close).onClick = Close;

        // The template button stays hidden and only clones are shown. The component added here
        // carries the four widget references that AddBtn reads from each clone.
        m_UIinfo.m_Button_ActInfo.SetActive(false);
        UINewServerActivityBtn uiInfoActBtn = m_UIinfo.m_Button_ActInfo.AddComponent<UINewServerActivityBtn>();
        uiInfoActBtn.m_Background_ActInfo = m_UIinfo.m_Background_ActInfo;
        uiInfoActBtn.m_Label_ActInfo = m_UIinfo.m_Label_ActInfo;
        uiInfoActBtn.m_Sprite_Point = m_UIinfo.m_Sprite_Point;
        uiInfoActBtn.m_Sprite_SelOn = m_UIinfo.m_Sprite_SelOn;
        if(m_UIinfo.m_Button_ActInfo.activeSelf)
            m_UIinfo.m_Button_ActInfo.SetActive(false);

        SetScreenAdapt();

        CData_AttributeName_Element attr = DataHelper.GetValue_ByIndex_AttributeName("Day");
        if (!attr.GetError())
            strDay = attr.m_Name;
        // "%d" is appended so CalTime1s can replace it with the formatted countdown; if either
        // lookup fails the string stays empty.
        attr = DataHelper.GetValue_ByIndex_AttributeName("BusActTurnText3");
        if (!attr.GetError())
            strTimeText = attr.m_Name + "%d";
    }

    /// <summary>
    /// Returns early when camera FOV adaptation is used. Otherwise it sets the title's y to the
    /// cached original plus m_fAdaptDeltaY, so an original y of 300 with a delta of 20 gives 320
    /// however many times it is called.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (m_UIinfo == null)
        {
            return;
        }
        ScreenAdapt sa = GUIRoot.Instance.GetScreenAdapt();
        if (sa.m_bUseCameraFov == true)
            return;
        if (!bInitScreenAdapt)
        {
			bInitScreenAdapt = true;
            m_TopTitleVec3 = m_UIinfo.m_TopTitle.transform.localPosition;
        }
				
		float x = m_TopTitleVec3.x;
        float y = m_TopTitleVec3.y + sa.m_fAdaptDeltaY;
        float z = m_TopTitleVec3.z;
        m_UIinfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);
    }
    protected override void ActiveComplete()
    {
        bResetScrollView = true;
        base.ActiveComplete();
        // ShowUI must rebuild m_BtnUIInfos before ShowFirstAct picks its first entry.
        ShowUI();
        ShowFirstAct();
    }
    public override void DeActive()
    {
        base.DeActive();
    }

    public void Close(GameObject go) 
    {
        // Refreshes the city screen's reward indicator before this panel is deactivated.
        UI_CityMainLogic.Instance().ShowCanGetReward();
        DeActive();
    }
    /// <summary>
    /// Compares the current week with the last week of the activity table, counting weeks as a
    /// ceiling of days / 7. An end date of 10 gives 1 + 1 = 2 weeks. Open day 14 gives week 2 (in
    /// range) and day 15 gives week 3 (out of range). If the (0, 0) row is missing, only day 0
    /// passes.
    /// </summary>
    public bool IsInWeek()
    {
        bool brt = false;
        int nSevWeek = 0;
        CData_NewServerDate_Element info = CData_NewServerDate.GetInstance().GetValue_ByWeekendAndType(0, 0);
        if (!info.GetError())
        {
            nSevWeek = info.m_EndDate / 7 + (info.m_EndDate % 7 == 0 ? 0 : 1);
        }

        nCurWeek = UnitySystemConf.SystemData.m_iOpenServerDayNum / 7 + (UnitySystemConf.SystemData.m_iOpenServerDayNum % 7 == 0 ? 0 : 1);
        if (nCurWeek <= nSevWeek)
        {
            brt = true;
        }
        return brt;
    }

    //刷新列表信息,不含具体数据
    public void ShowUI()
    {
        // Old buttons are destroyed and the counter reset, so rebuilt buttons start again at
        // offset 0.
        foreach (KeyValuePair<GameObject, int> info in m_BtnUIInfos)
        {
            UnityEngine.Object.Destroy(info.Key);
        }
        m_BtnUIInfos.Clear();
        m_nBtnListInfoNum = 0;
        if (IsInWeek())
        {
            // Buttons are added in the order this dictionary enumerates, and only for entries
            // whose day window contains today.
            Dictionary<int, CData_NewServerDate_Element> info = CData_NewServerDate.GetInstance().GetValue_ByWeekend(nCurWeek);
            foreach (var i in info)
            {
                if (IsCanOpenAct(i.Value.m_StartDate, i.Value.m_EndDate))
                {
                    AddBtn(i.Value.m_Weekend, i.Value.m_Type);
                }
            }
        }
    }
    /// <summary>
    /// Opens only the first button. With no buttons nothing opens, and the reward list is left as
    /// it was.
    /// </summary>
    public void ShowFirstAct()
    {
        foreach (KeyValuePair<GameObject, int> info in m_BtnUIInfos)
        {
            OpenAct(info.Key);
            break;
        }
    }

    /// <summary>
    /// Maps the open-day count to a weekday 1..7, with multiples of 7 becoming 7. v1 is the start
    /// day and v2 the length. On day 10 (weekday 3), start 2 with length 3 is open because 3 - 2 =
    /// 1 &lt; 3, while start 2 with length 1 is not. A start of 0 or less is never open.
    /// </summary>
    public bool IsCanOpenAct(int v1, int v2)
    {
        int nDate = UnitySystemConf.SystemData.m_iOpenServerDayNum % 7;
        if (nDate == 0) nDate = 7;
        bool bOk = (nDate >= v1 && nDate - v1 < v2&& v1>0);
        return bOk;
    }

    //添加按钮
    void AddBtn(int nWeek, int nSlk)
    {
        // Skips the button entirely when the table has no row for this week and type, so no button
        // count is used.
        CData_NewServerDate_Element info = CData_NewServerDate.GetInstance().GetValue_ByWeekendAndType(nWeek, nSlk);
        if (info.GetError())
            return;

        GameObject obj = (GameObject)GameObject.Instantiate(m_UIinfo.m_Button_ActInfo);
        UINewServerActivityBtn uiInfo = obj.GetComponent<UINewServerActivityBtn>();
        obj.transform.parent = m_UIinfo.m_Panel_Label.transform;
        obj.transform.localScale = Vector3.one;
        // Stacks buttons 105 units apart downward: 0, -105, -210.
        obj.transform.localPosition = new Vector3(0, -105 * m_nBtnListInfoNum, 0);
        m_BtnUIInfos.Add(obj, nSlk);
        UIEventListener.Get(obj).onClick = OpenAct;
        obj.SetActive(true);
        m_nBtnListInfoNum++;
        uiInfo.m_Label_ActInfo.text = info.m_LableName;
        uiInfo.m_Background_ActInfo.spriteName = info.m_PicLogo;
        // The red point and selection mark start hidden; RefActBtnState sets both when an activity
        // is opened.
        uiInfo.m_Sprite_Point.gameObject.SetActive(false);
        uiInfo.m_Sprite_SelOn.gameObject.SetActive(false);
    }

    void showDec(int nSlk)
    {
        CData_NewServerDate_Element info = CData_NewServerDate.GetInstance().GetValue_ByWeekendAndType(nCurWeek, nSlk);
        if (info.GetError())
            return;
        m_UIinfo.m_Label_bg1.text = info.m_LableName;
        m_UIinfo.m_Label_Dec1.text = info.m_ActivityDec;
        // Absolute day on which the activity ends, counting its length from its start. Week 2,
        // start 2, length 3 gives 7 + 2 - 1 + 3 = 11.
        int nDay = (nCurWeek - 1) * 7 + info.m_StartDate - 1 + info.m_EndDate;
        dt_End = CTools.Instance().CalTimeEnd(UnitySystemConf.SystemData.m_uiOpenServerTime, nDay);

        // Runs the countdown immediately, so the new end time shows without waiting for the next
        // Update tick.
        CalTime1s();
    }

    /// <summary>
    /// The order matters. Button states are refreshed, old rows are cleared, then m_nCurAct is set,
    /// because AddUIListInfo reads it to build the new rows. The lookup throws for an object that
    /// is not one of the side buttons.
    /// </summary>
    void OpenAct(GameObject go)
    {
        RefActBtnState(go);
        CloseActUI();
        int nSlkID = m_BtnUIInfos[go];
        showDec(nSlkID);
        m_nCurAct = nSlkID;

        // Only wells that the business-activity panel's IsVIPCanSee allows for this type get a
        // row.
        List<CData_BusActWell_Element> info = DataHelper.CData_BusActWell_GetValue_ByWellType(m_nCurAct);
        for (int i = 0; i < info.Count; i++)
        {
            if (Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).IsVIPCanSee(nSlkID, info[i].m_WellID))
            {
                AddUIListInfo(m_nCurAct, info[i].m_WellID);
            }
        }
    }

    //添加列表信息
    void AddUIListInfo(int nActType, int nSlkID)
    {
        // If either table lookup errors, the row is skipped without advancing m_nUIListInfoNum, so
        // the remaining rows close the gap.
        CData_BusActWell_Element info = CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID(nActType, nSlkID);
        if (info.GetError())
            return;

        CData_NewServerDate_Element info2 = CData_NewServerDate.GetInstance().GetValue_ByWeekendAndType(nCurWeek, nActType);
        if (info2.GetError())
            return;

        GameObject obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_NewServerActivityInfo, null);
        m_uiActInfo = obj.GetComponent<UI_NewServerActivityInfoUI>();
        obj.transform.parent = m_UIinfo.m_Panel.transform;
        obj.transform.localScale = Vector3.one;
        // Rows are 146 units apart, starting at 15: 15, -131, -277.
        obj.transform.localPosition = new Vector3(0, 15 - m_nUIListInfoNum * 146, 0);
        m_nUIListInfoNum++;
        obj.SetActive(true);

        m_DayRewardUIInfos.Add(obj, info.m_WellID);
        m_DayRewardBtnUIInfos.Add(m_uiActInfo.m_ButtonGet, info.m_WellID);
        dicBtnObj.Add(m_uiActInfo.m_ButtonGet, m_uiActInfo.m_Sprite_Complete.gameObject);

        UIEventListener.Get(m_uiActInfo.m_ButtonGet).onClick = OnBtnGet;
        UIEventListener.Get(m_uiActInfo.m_Button_charge).onClick = OnBtnRecharge;
        // Every state widget is hidden first, so the switch below turns on at most one of them per
        // row.
        m_uiActInfo.m_Button_noget.SetActive(false);
        m_uiActInfo.m_Sprite_Complete.gameObject.SetActive(false);
        m_uiActInfo.m_ButtonGet.SetActive(false);
        m_uiActInfo.m_Button_charge.SetActive(false);
        m_uiActInfo.m_Button_goplay.SetActive(false);

        m_uiActInfo.m_Label_RewardCondition.text = info2.m_RewardLabel;
        m_uiActInfo.m_Label_ConditionNum.text = info.m_ConNum.ToString();
        m_UIinfo.m_Label_count.text = info2.m_LabelCount;
        m_UIinfo.m_Label_count.gameObject.SetActive(true);
 
        //记录着的活动是否已领
        bool bFlag = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[m_nCurAct-1],(ulong)(info.m_WellID - 1));
        bool bMinusFlag = false;
        int nNumTop = 0;

        // The pattern for most cases: progress below the well's condition shows a no-get, recharge
        // or go-play button. Otherwise the row shows the get button while unclaimed and the
        // completed sprite once claimed. nNumTop holds the progress value shown in the panel
        // label.
        switch ((eTypeServerActivity)m_nCurAct)
        {
            case eTypeServerActivity.eSA_cash://金钱
                nNumTop = SystemGlobal.m_activity.m_iMinusGold;
                m_UIinfo.m_Sprite_diamond1.gameObject.SetActive(true);
                m_uiActInfo.m_Sprite_ConditionNum.gameObject.SetActive(true);
                bMinusFlag = info.m_ConNum > SystemGlobal.m_activity.m_iMinusGold;
                if (bMinusFlag)
                {
                    m_uiActInfo.m_Button_noget.SetActive(true);
                }
                else
                {
                    if (bFlag)
                    {
                        // Only this type adds a VIP check; when the business-activity panel
                        // refuses it, the recharge button replaces the get button.
                        if (Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).IsVIPCanBuy(nSlkID))
                            m_uiActInfo.m_ButtonGet.SetActive(true);//可领
                        else
                            m_uiActInfo.m_Button_charge.SetActive(true);//不可领
                    }
                    else
                    {
                        m_uiActInfo.m_Sprite_Complete.gameObject.SetActive(true);//已领
                    }
                }
                break;
            case eTypeServerActivity.eSA_recharge://充值
                nNumTop = SystemGlobal.m_activity.m_iAddGold;
                m_UIinfo.m_Sprite_diamond1.gameObject.SetActive(true);
                m_uiActInfo.m_Sprite_ConditionNum.gameObject.SetActive(true);
                if (info.m_ConNum > SystemGlobal.m_activity.m_iAddGold)
                {
                    m_uiActInfo.m_Button_charge.SetActive(true);
                }
                else
                {
                    if (bFlag)
                    {
                        m_uiActInfo.m_ButtonGet.SetActive(true);
                    }
                    else
                    {
                        m_uiActInfo.m_Sprite_Complete.gameObject.SetActive(true);//已领
                    }
                }
                break;
            case eTypeServerActivity.eSA_YongYe:
                nNumTop = SystemGlobal.m_activity.m_iMinusFatigue;
                m_UIinfo.m_Sprite_diamond1.gameObject.SetActive(false);
                m_uiActInfo.m_Sprite_ConditionNum.gameObject.SetActive(false);
                if (info.m_ConNum > SystemGlobal.m_activity.m_iMinusFatigue)
                {
                    m_uiActInfo.m_Button_goplay.SetActive(true);
                }
                else
                {
                    if (bFlag)
                    {
                        m_uiActInfo.m_ButtonGet.SetActive(true);
                    }
                    else
                    {
                        m_uiActInfo.m_Sprite_Complete.gameObject.SetActive(true);//已领
                    }
                }
                break;
            // Nothing is set, so nNumTop stays 0 and every state widget stays hidden for these
            // rows.
            case eTypeServerActivity.eSA_VIP:

                break;
            case eTypeServerActivity.eSA_Recharge://累计充值
                m_UIinfo.m_Sprite_diamond1.gameObject.SetActive(true);
                m_uiActInfo.m_Sprite_ConditionNum.gameObject.SetActive(true);
                nNumTop = (int)UnitySystemConf.SystemData.m_uiTotalCashAdd;
                // Comparing int with uint promotes both to long, so a negative condition still
                // compares correctly against the total.
                if (info.m_ConNum > UnitySystemConf.SystemData.m_uiTotalCashAdd)
                {
                    m_uiActInfo.m_Button_charge.SetActive(true);
                }
                else
                {
                    if (bFlag)
                    {
                        m_uiActInfo.m_ButtonGet.SetActive(true);
                    }
                    else
                    {
                        m_uiActInfo.m_Sprite_Complete.gameObject.SetActive(true);//已领
                    }
                }
                break;
            case eTypeServerActivity.eSA_Bar://竞技场
                nNumTop = (int)UnitySystemConf.SystemData.m_uiBarDiamandNum;
                m_UIinfo.m_Sprite_diamond1.gameObject.SetActive(false);
                m_uiActInfo.m_Sprite_ConditionNum.gameObject.SetActive(false);
                if (info.m_ConNum > UnitySystemConf.SystemData.m_uiBarDiamandNum)
                {
                    m_uiActInfo.m_Button_noget.SetActive(true);
                }
                else
                {
                    if (bFlag)
                    {
                        m_uiActInfo.m_ButtonGet.SetActive(true);
                    }
                    else
                    {
                        m_uiActInfo.m_Sprite_Complete.gameObject.SetActive(true);//已领
                    }
                }
                break;
            case eTypeServerActivity.eSA_HeroNum:
                nNumTop = UnitySystemConf.SystemData.m_heroInfos.Count;
                m_UIinfo.m_Sprite_diamond1.gameObject.SetActive(false);
                m_uiActInfo.m_Sprite_ConditionNum.gameObject.SetActive(false);
                if (info.m_ConNum > UnitySystemConf.SystemData.m_heroInfos.Count)
                {
                    m_uiActInfo.m_Button_noget.SetActive(true);
                }
                else
                {
                    if (bFlag)
                    {
                        m_uiActInfo.m_ButtonGet.SetActive(true);
                    }
                    else
                    {
                        m_uiActInfo.m_Sprite_Complete.gameObject.SetActive(true);//已领
                    }
                }

                break;
            case eTypeServerActivity.eSA_HeroQ:
                m_UIinfo.m_Sprite_diamond1.gameObject.SetActive(false);
                //根据名次上阵的英雄品质
                int nPos = info.m_ConNum / 10000;
                int nRankNum = info.m_ConNum % 10000;
                nNumTop = nPos;
                
                bool bRank = false;
                int nRankNumTemp = 0;
                foreach (var heroInfo in UnitySystemConf.SystemData.m_heroInfos)
                {
                    if(heroInfo.Value.m_heroQuality >= nRankNum)
                    {
                        nRankNumTemp++;
                    }
                    if (nRankNumTemp >= nPos)
                    {
                        bRank = true;
                        break;
                    }
                }
                if (!bRank)
                {
                    m_uiActInfo.m_Button_noget.SetActive(true);
                }
                else
                {
                    if (bFlag)
                    {
                        m_uiActInfo.m_ButtonGet.SetActive(true);
                    }
                    else
                    {
                        m_uiActInfo.m_Sprite_Complete.gameObject.SetActive(true);//已领
                    }
                }
                // The quality's colour name replaces "%s" in the reward label, and the condition
                // label shows the required hero count instead of the packed number.
                CData_AttributeName_Element qInfo = CData_AttributeName.GetInstance().GetValue_ByIndex("HeroColor" + nRankNum);
                string strTemp = "";
                strTemp = qInfo.m_Name;
                m_UIinfo.m_Label_count.gameObject.SetActive(false);
                m_uiActInfo.m_Label_RewardCondition.text = SystemTextManager.ModifyString(info2.m_RewardLabel, "%s", strTemp);
                m_uiActInfo.m_Sprite_ConditionNum.gameObject.SetActive(false);
                m_uiActInfo.m_Label_ConditionNum.text = nNumTop.ToString();
                break;
            case eTypeServerActivity.eSA_Max:
                break;
            default:
                break;
        }

        // This label belongs to the panel, not the row, so after all rows are built it shows the
        // last row's nNumTop; it is hidden for the hero-quality type.
        m_UIinfo.m_Label_num.text = nNumTop.ToString();
        m_UIinfo.m_Label_num.gameObject.SetActive(m_nCurAct == (int)eTypeServerActivity.eSA_HeroQ ? false : true);
 
        Dictionary<int, int> infos = new Dictionary<int, int>();
        // Reward items for this well, keyed by item ID with the amount as value.
        infos =Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).GetItemInfosByDay(m_nCurAct, nSlkID);

        int nNumTempX = 0;
        foreach (var i in infos)
        {
            // Item ID 0 is skipped without advancing nNumTempX, so the remaining icons stay 100
            // units apart with no gap.
            if (i.Key == 0)
                continue;
            GameObject item = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
            item.transform.parent = m_uiActInfo.m_RewardItemPos.transform;

            float fScale = 0.9f;
            item.transform.localScale = new Vector3(fScale, fScale, fScale);
            item.transform.localPosition = new Vector3(item.transform.position.x + 100 * nNumTempX, item.transform.position.y, 0);

            item.SetActive(true);

            item.AddComponent<UIEquipPro>().SetItemPro(i.Key);
            item.GetComponent<UIEquipPro>().ShowNum(i.Value, true);
            item.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(i.Key).m_ItemName;
            // Pressing an icon opens its item tip and releasing closes it.
            UIEventListener.Get(item).onPress = IconPress;
            nNumTempX++;
        }
    }
    /// <summary>
    /// 活动领取红点
    /// </summary>
    /// <returns></returns>
    public bool IsRedAllAct()
    {
        // Uses the same week and day filters as ShowUI and returns true as soon as any open
        // activity has a claimable reward. Calling IsInWeek also updates nCurWeek.
        bool bRed = false;
        if (IsInWeek())
        {
            Dictionary<int, CData_NewServerDate_Element> info = CData_NewServerDate.GetInstance().GetValue_ByWeekend(nCurWeek);
            foreach (var i in info)
            {
                if (IsCanOpenAct(i.Value.m_StartDate, i.Value.m_EndDate))
                {
                    bRed = IsRed(i.Value.m_Type);
                    if (bRed)
                    {
                        break;
                    }
                }
            }
        }
        return bRed;
    }
    /// <summary>
    /// Picks the progress value for the type, then checks every well of that type, not only the
    /// ones IsVIPCanSee shows. A well is claimable when its condition is met, its claim bit is
    /// clear, and its VIP limit is at or below the player's VIP level. For eSA_VIP, progress stays
    /// 0, so only wells with a condition of 0 or less qualify.
    /// </summary>
    bool IsRed(int nActType)
    {
        bool bRed = false;
        int nNumTemp = 0;
        switch ((eTypeServerActivity)nActType)
        {
            case eTypeServerActivity.eSA_cash://金钱
                nNumTemp = SystemGlobal.m_activity.m_iMinusGold;
                break;
            case eTypeServerActivity.eSA_recharge://充值
                nNumTemp = SystemGlobal.m_activity.m_iAddGold;
                break;
            case eTypeServerActivity.eSA_YongYe:
                nNumTemp = SystemGlobal.m_activity.m_iMinusFatigue;
                break;

            case eTypeServerActivity.eSA_VIP:

                break;

            case eTypeServerActivity.eSA_Recharge://累计充值
                nNumTemp = (int)UnitySystemConf.SystemData.m_uiTotalCashAdd;
                break;
            case eTypeServerActivity.eSA_Bar://竞技场
                nNumTemp = (int)UnitySystemConf.SystemData.m_uiBarDiamandNum;
                break;
            case eTypeServerActivity.eSA_HeroNum:
                nNumTemp = UnitySystemConf.SystemData.m_heroInfos.Count;
                break;
            case eTypeServerActivity.eSA_HeroQ:
                //根据名次上阵的英雄品质
                break;
            case eTypeServerActivity.eSA_Max:
                break;
            default:
                break;
        }

        if (nActType == (int)eTypeServerActivity.eSA_HeroQ)//英雄品质
        {
            // Hero quality needs the packed count-and-quality test from AddUIListInfo instead of a
            // single progress number.
            Dictionary<int, CData_BusActWell_Element> infos = CData_BusActWell.GetInstance().GetValue_ByWellType(nActType);
            foreach (var info in infos.Values)
            {
                int nPos = info.m_ConNum / 10000;
                int nRankNum = info.m_ConNum % 10000;
                bool bRank = false;
                int nRankNumTemp = 0;
                foreach (var heroInfo in UnitySystemConf.SystemData.m_heroInfos)
                {
                    if (heroInfo.Value.m_heroQuality >= nRankNum)
                    {
                        nRankNumTemp++;
                    }
                    if (nRankNumTemp >= nPos)
                    {
                        bRank = true;
                        break;
                    }
                }
                //记录着的活动是否已领
                bool bFlag = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[nActType - 1], (ulong)(info.m_WellID - 1));
                if (bRank && bFlag && info.m_BuyVipLimit <= UnitySystemConf.SystemData.m_ucVipLv)
                {
                    bRed = true;
                    break;
                }
            }
        }
        else
        {
            Dictionary<int, CData_BusActWell_Element> infos = CData_BusActWell.GetInstance().GetValue_ByWellType(nActType);
            foreach (var info in infos.Values)
            {
                //记录着的活动是否已领
                bool bFlag = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[nActType - 1], (ulong)(info.m_WellID - 1));
                if (info.m_ConNum <= nNumTemp && bFlag && info.m_BuyVipLimit <= UnitySystemConf.SystemData.m_ucVipLv)
                {
                    bRed = true;
                    break;
                }
            }
        }
        return bRed;
    }

    /// <summary>
    /// Hides the last pressed get button and shows its completed sprite in its place, using the
    /// mapping filled by AddUIListInfo.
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

    //ShowTip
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

    /// <summary>
    /// Closes the business-activity panel before opening the recharge/VIP frame.
    /// </summary>
    public void OnBtnCharge(GameObject go) 
    {
        Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).OnBtnClose(null);
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true);
    }

    /// <summary>
    /// Closes this panel through Close, which also refreshes the city reward indicator, then opens
    /// the recharge/VIP frame.
    /// </summary>
    public void OnBtnRecharge(GameObject go)
    {
        Close(null);
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true);
    }

    /// <summary>
    /// Remembers the pressed button for RefBtnState and sends the activity type and well ID as
    /// bytes, so values above 255 would wrap.
    /// </summary>
    public void OnBtnGet(GameObject go)
    {
        int nIndex = m_DayRewardBtnUIInfos[go];
        SeclectBtnObj = go;
        C2SMsgReqBusActReward cmd = new C2SMsgReqBusActReward();
        cmd.m_ucType = (byte)m_nCurAct;
        cmd.m_ucWellID = (byte)nIndex;
        AppInvoker.CallServer(1185, cmd);
    }

    private int GetFlagNum(uint uiFlag, int nIndex)
    {
        uiFlag >>= nIndex * 4;
        int ucNum = (int)uiFlag & 0xf;
        return ucNum;
    }

    /// <summary>
    /// Resets the reward list's scroll, marks only the clicked button as selected, and recomputes
    /// every button's red point with IsRed.
    /// </summary>
    void RefActBtnState(GameObject go)
    {
        UIScrollView uiScroll = m_UIinfo.m_Panel.GetComponent<UIScrollView>();
        if (uiScroll != null)
        {
            uiScroll.ResetPosition();
        }
        foreach (var i in m_BtnUIInfos)
        {
            UINewServerActivityBtn uiInfo = i.Key.GetComponent<UINewServerActivityBtn>();
            if (uiInfo != null)
            {
                uiInfo.m_Sprite_SelOn.gameObject.SetActive(i.Key == go);
                bool bRed = false;
                bRed = IsRed(i.Value);
                uiInfo.m_Sprite_Point.gameObject.SetActive(bRed);
            }
        }
    }

    /// <summary>
    /// Destroys the current rows and empties all three row dictionaries together, because OnBtnGet
    /// and RefBtnState look up buttons that must belong to live rows.
    /// </summary>
    void CloseActUI()
    {
        m_nUIListInfoNum = 0;
        foreach (var i in m_DayRewardUIInfos.Keys)
        {
            UnityEngine.Object.Destroy(i);
        }
        m_DayRewardUIInfos.Clear();
        m_DayRewardBtnUIInfos.Clear();
        dicBtnObj.Clear();
    }

    /// <summary>
    /// A missing or non-numeric ResetHour falls back to hour 0.
    /// </summary>
    void CalTime1s()
    {
        int nResetHour = 0;
        CData_ParameterConfig_Element cf = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ResetHour");
        if (cf.GetError() || !int.TryParse(cf.m_Value, out nResetHour))
        {
            //解析失败清零
            nResetHour = 0;
        }
        DateTime dtTemp = CTools.Instance().GetServerTm();
        // The rebuild fires only when server time reads exactly second 1 of the reset hour, which
        // the roughly once-a-second Update call can land on.
        if (!bResetRebuilding && dtTemp.Hour == nResetHour && dtTemp.Minute == 0 && dtTemp.Second == 1)
        {
            bResetRebuilding = true;
            ShowUI();
            ShowFirstAct();
            bResetRebuilding = false;
        }
        // span is now minus the end time, so its negated parts are the time remaining. With 1 day
        // 2:03:04 left, the text is "1 <day> 02:03:04".
        TimeSpan span = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime()).Subtract(dt_End);

        string strCountdown = string.Empty;
        int nH = -span.Hours;
        int nM = -span.Minutes;
        int nS = -span.Seconds;
        int nDasy = -span.Days;
        if (nS < 0)
        {
            m_UIinfo.m_Label_Countdown.text = "0";
            return;
        }
        if (nDasy >= 0  && -span.TotalSeconds >=0)
        {
            if (-span.Days > 0)
            {
                strCountdown = -span.Days + " " + strDay + " ";   
            }
            if (nH < 10)
                strCountdown += "0" + nH + ":";
            else
                strCountdown += nH + ":";

            if (nM < 10)
                strCountdown += "0" + nM + ":";
            else
                strCountdown += nM + ":";

            if (nS < 10)
                strCountdown += "0" + nS ;
            else
                strCountdown += nS ;
        }
        
        m_UIinfo.m_Label_Countdown.text = SystemTextManager.ModifyString(strTimeText, "%d", strCountdown);
    }

    /// <summary>
    /// Throttles the countdown to about one call per second using Time.time; base.Update is not
    /// called here.
    /// </summary>
    public override void Update()
    {
        if (Time.time - fTimeTemp1s > 1f)
        {
            CalTime1s();
            fTimeTemp1s = Time.time;
        }
    }
    #region Tips Helper

    /// <summary>
    /// Holds the widget references that AddBtn and RefActBtnState read from each cloned activity
    /// button.
    /// </summary>
    public class UINewServerActivityBtn : MonoBehaviour
    {
        public UISprite m_Background_ActInfo;
        public UILabel m_Label_ActInfo ;
        public UISprite m_Sprite_Point ;
        public UISprite m_Sprite_SelOn ;
    }

    #endregion
}


/// <summary>
/// Header of a score entry. SerializeInfo reads five bytes in declaration order, so the read order
/// must match the packet layout byte for byte.
/// </summary>
public class PoolNomanlandScoreTop
{
    public byte m_ucLevel;
    public byte m_ucVIPLv;
    public byte m_ucHeadID;
    public byte m_ucFrameID;
    public byte m_ucQuality;
    public NomanlandScoreBaseInfo m_BaseInfo = new NomanlandScoreBaseInfo();

    public void SerializeInfo(Packet pack)
    {
        m_ucLevel = pack.GetByte();
        m_ucVIPLv = pack.GetByte();
        m_ucHeadID = pack.GetByte();
        m_ucFrameID = pack.GetByte();
        m_ucQuality = pack.GetByte();
    }
}

public class NomanlandScoreBaseInfo
{
    public uint m_uiAccountID;
    public string m_szSrcName;
    public uint m_uiScore;

    /// <summary>
    /// Reads the account ID, the name and the score in that order from the same packet stream.
    /// </summary>
    public void SerializeInfo(Packet pack)
    {
        m_uiAccountID = pack.GetUInt();
        m_szSrcName = pack.GetString();
        m_uiScore = pack.GetUInt();
    }
}
