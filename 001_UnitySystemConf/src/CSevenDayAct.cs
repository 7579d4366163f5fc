/*
 * Runs a full-screen seven-day event panel. For the selected day it shows four tabs: a free daily
 * reward, two achievement lists and a half-price purchase, plus a rotating notice line and a
 * countdown to the event end. InitView wires the buttons and caches config text, and
 * ActiveComplete computes the end time and calls ShowUI. ShowUI selects a day through
 * GhangeDayBtn, which calls ShowDayAct and then ShowAct; ShowAct dispatches to one ShowActN that
 * rebuilds the rows through CloseActUI and AddActInfo. Claim buttons only send a request to the
 * server; SetFlag, when called, writes the claimed bit or advanced achievement count into
 * SystemGlobal.m_activity and redraws. Red points are recomputed from that shared state and the
 * creation-day count, and Update refreshes the timer every second and the notice every fifteen
 * seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
internal class CSevenDayAct : UIBasePanel
{
    /// <summary>
    /// Set once the title and background positions have been cached, so later adapts offset from
    /// the original layout instead of stacking offsets on top of each other.
    /// </summary>
    bool bInitScreenAdapt;
    Vector3 m_TopTitleVec3;
    Vector3 m_Sprite_FrameBG1Vec3;
    Vector3 m_Sprite_FrameBG2Vec3;

    /// <summary>
    /// Zero-based day index requested through Active's argument; ShowUI opens on this day. It keeps
    /// its last value when Active receives null.
    /// </summary>
    int nDay = 0;

    /// <summary>
    /// Points at the most recently constructed instance of this panel.
    /// </summary>
    public static CSevenDayAct _Script;

    /// <summary>
    /// Static view component fetched in InitView; SetScreenAdapt returns early while it is still
    /// null.
    /// </summary>
    public static UI_7dayUI m_UIinfo;
    /// <summary>
    /// Selected tab: 0 daily reward, 1 and 2 the two achievement lists, 3 the half-price buy.
    /// ShowAct draws tab 0 for any other value.
    /// </summary>
    public int nCurActIndex;
    /// <summary>
    /// Grows by one on each notice change; PlayDayNoticeInfo takes it modulo the list size, so it
    /// can keep counting without being reset.
    /// </summary>
    public int nCurNoticeNum = 0;
    /// <summary>
    /// Selected day index 0 to 6. It also indexes the per-day arrays of SystemGlobal.m_activity and
    /// is the config day minus one.
    /// </summary>
    public int nCurDay = -1;
    /// <summary>
    /// Reward kind (an eTypeSevenDayReward value) that SetFlag applies. It is set by the tab and
    /// claim handlers, so it must still match the last request sent when SetFlag runs.
    /// </summary>
    public int nCurType = -1;
    /// <summary>
    /// Achievement type of the last claimed row; SetFlag advances the first progress array for odd
    /// types and the second for even types.
    /// </summary>
    public int nCurAchIndex = -1;

    /// <summary>
    /// Number of rows built since the last CloseActUI; AddActInfo uses it as the vertical slot of
    /// the next row.
    /// </summary>
    public int m_nUIListInfoNum = 0;

    public UISprite[] m_7DayMark;
    public UISprite[] m_7DayBesel;
    public GameObject[] m_7DayBtn;
    public UISprite[] m_7DayBackground;
    public UISprite[] m_7DayLock;
    public UISprite[] m_7DayBackground_NoOpen;

    /// <summary>
    /// Maps each day button to its day index, so one click handler serves all seven buttons.
    /// </summary>
    public Dictionary<GameObject, int> m_BtnUIInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Notice text per day read from config, where index 0 is day 1; an entry stays empty when the
    /// config lookup fails.
    /// </summary>
    private string[] strDayNoticeInfos = new string[7];

    /// <summary>
    /// Notices shown in rotation, filled by InitDayNoticeInfo for the current creation day.
    /// </summary>
    private List<string> m_listTempDayNoticeInfos = new List<string>();

    /// <summary>
    /// Free and cash rows (value 0 or 1) are kept here so CloseActUI can destroy them; the Btn map
    /// holds their get buttons.
    /// </summary>
    public Dictionary<GameObject, int> m_DayRewardUIInfos = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_DayRewardBtnUIInfos = new Dictionary<GameObject, int>();

    /// <summary>
    /// Achievement rows (value 3) are kept for destruction. The two button maps give the
    /// achievement type to the get and goto click handlers.
    /// </summary>
    public Dictionary<GameObject, int> m_DayAchievementUIInfos = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_DayAchievementBtnUIInfos = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_DayGotoAchievementBtnUIInfos = new Dictionary<GameObject, int>();

    /// <summary>
    /// Reward item id to count for the daily free row, rebuilt on every ShowAct1.
    /// </summary>
    public Dictionary<int, int> m_ItemInfos = new Dictionary<int, int>();

    /// <summary>
    /// Icon in the half-price section; ShowAct4 destroys it and creates a new one each time it
    /// runs.
    /// </summary>
    public GameObject HalfBuyItem;

    /// <summary>
    /// Time.time of the last 1 s and 15 s refresh. Active resets both, so the first tick after
    /// activation waits a full interval.
    /// </summary>
    float fTimeTemp1s = 0f;
    float fTimeTemp15s = 0f;
    /// <summary>
    /// Event end time, derived from the creation time and the configured day limit; CalTime1s
    /// counts down to it.
    /// </summary>
    DateTime dt_End;

    /// <summary>
    /// One-based count of days since account creation. Day index i is unlocked when i is below this
    /// count.
    /// </summary>
    int nCreateDay;

    /// <summary>
    /// Localised label fragments loaded in InitView; each stays empty when its lookup fails.
    /// </summary>
    string strDay = string.Empty;
    string strHour = string.Empty;
    string strMin = string.Empty;
    string strSec = string.Empty;
    string strText = string.Empty;

    /// <summary>
    /// Effect resources loaded once in ShowUI and instantiated by PlayEffStart1 and PlayEffStart2.
    /// </summary>
    public string _keepEffectName1 = "common_ui_guangquan";
    public string _keepEffectName2 = "common_ui_7day_Halfbuy_Fire";

    /// <summary>
    /// Per day, whether the buy tab still earns a red point. Viewing that day's buy tab clears it,
    /// and InitView sets all seven back to true.
    /// </summary>
    bool[] bCanSeebuyMarkRedPoint = new bool[7];

    /// <summary>
    /// Registers the new instance as _Script and sets the base flags bHistory and bFullScreenUI.
    /// </summary>
    public CSevenDayAct(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        _Script = this;
        bHistory = true;
        bFullScreenUI = true;
    }

    public override void Active(object arg)
    {
        // A non-null arg must be a boxed int or the cast throws. It is stored before base.Active
        // runs.
        if (arg != null)
        {
            nDay = (int)arg;
        }

        base.Active(arg);

        // Both timers restart from the current time, so Update waits one and fifteen seconds
        // before its first refreshes.
        fTimeTemp15s = Time.time;
        fTimeTemp1s = Time.time;
    }

    protected override void InitView()
    {
        m_UIinfo = this.FrameObj.GetComponent<UI_7dayUI>();
        UIEventListener.Get(m_UIinfo.m_Close_7day).onClick = Close_7day;
        // Every run of InitView re-arms the buy red point for all seven days.
        for (int i = 0; i < bCanSeebuyMarkRedPoint.Length; ++i)
        {
            bCanSeebuyMarkRedPoint[i] = true;
        }

        // Each array lists the per-day widgets in day order, so index i means day i+1 across
        // locks, marks, bezels, buttons and backgrounds.
        m_7DayLock = new UISprite[] { m_UIinfo.m_Button_day1_Lock,  m_UIinfo.m_Button_day2_Lock,  m_UIinfo.m_Button_day3_Lock,
                                                    m_UIinfo.m_Button_day4_Lock,m_UIinfo.m_Button_day5_Lock,m_UIinfo.m_Button_day6_Lock,m_UIinfo.m_Button_day7_Lock };

        m_7DayMark = new UISprite[] { m_UIinfo.m_Button_day1_Mark,  m_UIinfo.m_Button_day2_Mark,  m_UIinfo.m_Button_day3_Mark,
                                                    m_UIinfo.m_Button_day4_Mark,m_UIinfo.m_Button_day5_Mark,m_UIinfo.m_Button_day6_Mark,m_UIinfo.m_Button_day7_Mark };

        m_7DayBesel = new UISprite[] { m_UIinfo.m_Button_day1_Besel, m_UIinfo.m_Button_day2_Besel, m_UIinfo.m_Button_day3_Besel,
                                                     m_UIinfo.m_Button_day4_Besel,m_UIinfo.m_Button_day5_Besel,m_UIinfo.m_Button_day6_Besel,m_UIinfo.m_Button_day7_Besel};

        m_7DayBtn = new GameObject[] { m_UIinfo.m_Button_day1,  m_UIinfo.m_Button_day2,  m_UIinfo.m_Button_day3,
                                                    m_UIinfo.m_Button_day4,m_UIinfo.m_Button_day5,m_UIinfo.m_Button_day6,m_UIinfo.m_Button_day7};

        m_7DayBackground = new UISprite[] { m_UIinfo.m_Button_day1_Background,  m_UIinfo.m_Button_day2_Background,  m_UIinfo.m_Button_day3_Background,
                                                              m_UIinfo.m_Button_day4_Background,m_UIinfo.m_Button_day5_Background,m_UIinfo.m_Button_day6_Background,m_UIinfo.m_Button_day7_Background};

        m_7DayBackground_NoOpen = new UISprite[] { m_UIinfo.m_Sprite_day1_Background,  m_UIinfo.m_Sprite_day2_Background,  m_UIinfo.m_Sprite_day3_Background,
                                                                m_UIinfo.m_Sprite_day4_Background,m_UIinfo.m_Sprite_day5_Background,m_UIinfo.m_Sprite_day6_Background,m_UIinfo.m_Sprite_day7_Background};

        // Destroys every object still held as a key and empties the map before the seven buttons
        // are registered again, so the Add calls below never meet an existing key.
        foreach (GameObject go in m_BtnUIInfos.Keys)
        {
            GameObject.Destroy(go);
        }
        m_BtnUIInfos.Clear();
        for (int i = 0; i < m_7DayBtn.Length; i++)
        {
            UIEventListener.Get(m_7DayBtn[i]).onClick = this.GhangeDayBtn;
            m_BtnUIInfos.Add(m_7DayBtn[i], i);
        }

        // Config days are 1-based, so index i reads day i+1.
        for (int i = 0; i < strDayNoticeInfos.Length; i++)
        {
            string strTemp = string.Empty;
            CData_SevenDayCfg_Element cItem = CData_SevenDayCfg.GetInstance().GetValue_ByDay(i + 1);
            if (!cItem.GetError())
            {
                strTemp = cItem.m_NoticeInfo;
            }
            strDayNoticeInfos[i] = strTemp;
        }

        // All day marks start hidden; RefRedPoint turns on those with pending rewards.
        for (int i = 0; i < m_7DayMark.Length; i++)
        {
            m_7DayMark[i].gameObject.SetActive(false);
        }
        UIEventListener.Get(m_UIinfo.m_Button_everyday).onClick = OnBtnChangeAct1;
        UIEventListener.Get(m_UIinfo.m_Button_game).onClick = OnBtnChangeAct2;
        UIEventListener.Get(m_UIinfo.m_Button_evo).onClick = OnBtnChangeAct3;
        UIEventListener.Get(m_UIinfo.m_Button_buy).onClick = OnBtnChangeAct4;
        UIEventListener.Get(m_UIinfo.m_Button_day7HelpOpen).onClick = Openday7Help;
        UIEventListener.Get(m_UIinfo.m_day7HelpClose).onClick = Closeday7Help;
        UIEventListener.Get(m_UIinfo.m_Button_HalfBuy).onClick = OnBtnGet_HalfBuy;

        UIEventListener.Get(m_UIinfo.m_GameObject_NoticeToday).onClick = OnBtnNoticeToday;

        // The half-buy section, help info and tab marks start hidden; ShowAct4 and
        // RefActBtnRedPoint show them again when they apply.
        m_UIinfo.m_HalfBuy.SetActive(false);
        m_UIinfo.m_day7HelpInfo.SetActive(false);
        m_UIinfo.m_Button_everyday_Mark.gameObject.SetActive(false);
        m_UIinfo.m_Button_game_Mark.gameObject.SetActive(false);
        m_UIinfo.m_Button_evo_Mark.gameObject.SetActive(false);
        m_UIinfo.m_Button_buy_Mark.gameObject.SetActive(false);

        // Each fragment is replaced only when its lookup succeeds, otherwise the empty default
        // stays.
        CData_AttributeName_Element cItemData_AttributeName = DataHelper.GetValue_ByIndex_AttributeName("Day");
        if (!cItemData_AttributeName.GetError()) strDay = cItemData_AttributeName.m_Name;

        cItemData_AttributeName = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeHour");
        if (!cItemData_AttributeName.GetError()) strHour = cItemData_AttributeName.m_Name;

        cItemData_AttributeName = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeMin");
        if (!cItemData_AttributeName.GetError()) strMin = cItemData_AttributeName.m_Name;

        cItemData_AttributeName = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeSecond");
        if (!cItemData_AttributeName.GetError()) strSec = cItemData_AttributeName.m_Name;

        cItemData_AttributeName = DataHelper.GetValue_ByIndex_AttributeName("ActLeftTimeText");
        if (!cItemData_AttributeName.GetError()) strText = cItemData_AttributeName.m_Name;

        // Applies the layout offset as soon as the view is bound.
        this.SetScreenAdapt();
    }

    /// <summary>
    /// Moves the title up and both frame backgrounds down by the adapt delta. It does nothing when
    /// there is no view, or when full screen is off and camera FOV is in use. Example: cached title
    /// y 300, frame y 0 and delta 20 give title y 320 and frame y -20.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (m_UIinfo == null) return;
        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov) return;
        // Positions are cached only on the first call, so repeated calls always offset from the
        // original layout.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_UIinfo.m_TopTitle.transform.localPosition;
            m_Sprite_FrameBG1Vec3 = m_UIinfo.m_Sprite_FrameBG1.transform.localPosition;
            m_Sprite_FrameBG2Vec3 = m_UIinfo.m_Sprite_FrameBG2.transform.localPosition;
        }
        float posX = m_TopTitleVec3.x;
        float posY = m_TopTitleVec3.y + screenAdapt.m_fAdaptDeltaY;
        float posZ = m_TopTitleVec3.z;
        m_UIinfo.m_TopTitle.transform.localPosition = new Vector3(posX, posY, posZ);
        posX = m_Sprite_FrameBG1Vec3.x;
        posY = m_Sprite_FrameBG1Vec3.y - screenAdapt.m_fAdaptDeltaY;
        posZ = m_Sprite_FrameBG1Vec3.z;
        m_UIinfo.m_Sprite_FrameBG1.transform.localPosition = new Vector3(posX, posY, posZ);
        posX = m_Sprite_FrameBG2Vec3.x;
        posY = m_Sprite_FrameBG2Vec3.y - screenAdapt.m_fAdaptDeltaY;
        posZ = m_Sprite_FrameBG2Vec3.z;
        m_UIinfo.m_Sprite_FrameBG2.transform.localPosition = new Vector3(posX, posY, posZ);
    }

    void Openday7Help(GameObject go)
    {
        // Opens the hero list panel on hero id 27 with SevenDay as the source.
        int heroId = 27;
        CHerolistInt.ShowArg arg = new CHerolistInt.ShowArg();
        arg.m_heroId = heroId;
        arg.m_openFrom = CHerolistInt.OpenFrom.SevenDay;
        Mgr.UI.Active(FrameID.FRAME_HEROLISTINT, arg, true); 
    }

    void Closeday7Help(GameObject go)
    {
    }

    /// <summary>
    /// Toggles the visible state of the sprite. If the sprite is showing, pop-out slot 3 is set to
    /// 1, and ShowNoticeTodayBtnState then hides it. If it is hidden, the slot is set to 0 and the
    /// sprite is shown again.
    /// </summary>
    public void OnBtnNoticeToday(GameObject go)
    {
        bool bPopOut = m_UIinfo.m_Sprite_NoticeToday.gameObject.activeSelf;
        UI_CityMainLogic.Instance().RestPopOutFlag(3, bPopOut ? 1 : 0);

        this.ShowNoticeTodayBtnState();
    }

    /// <summary>
    /// The sprite is visible exactly when pop-out flag slot 3 is false.
    /// </summary>
    public void ShowNoticeTodayBtnState()
    {
        bool bPopOut = UI_CityMainLogic.Instance().GetPopOutFlag(3);
        m_UIinfo.m_Sprite_NoticeToday.gameObject.SetActive(!bPopOut);
    }

    /// <summary>
    /// Enables all four tab buttons, then disables the one at nActIndex so the open tab cannot be
    /// pressed again. Any other index leaves all four enabled, and nothing changes if any button
    /// lacks a UIButton.
    /// </summary>
    void RefActBtnState(int nActIndex)
    {
        UIButton everydayBtn = m_UIinfo.m_Button_everyday.GetComponent<UIButton>();
        UIButton gameBtn = m_UIinfo.m_Button_game.GetComponent<UIButton>();
        UIButton evoBtn = m_UIinfo.m_Button_evo.GetComponent<UIButton>();
        UIButton buyBtn = m_UIinfo.m_Button_buy.GetComponent<UIButton>();
        if (everydayBtn == null || gameBtn == null || evoBtn == null || buyBtn == null)
        {
            return;
        }
        everydayBtn.isEnabled = true;
        gameBtn.isEnabled = true;
        evoBtn.isEnabled = true;
        buyBtn.isEnabled = true;
        switch (nActIndex)
        {
            case 0:
                {
                    everydayBtn.isEnabled = false;
                }
                break;
            case 1:
                {
                    gameBtn.isEnabled = false;
                }
                break;
            case 2:
                {
                    evoBtn.isEnabled = false;
                }
                break;
            case 3:
                {
                    buyBtn.isEnabled = false;
                }
                break;
            default:
                break;
        }
    }

    public void ShowAct()
    {
        // The tab state is set first, then the content is drawn, then the day marks and the
        // current day's tab marks are refreshed.
        RefActBtnState(nCurActIndex);
        switch (nCurActIndex)
        {
            case 0:
                {
                    ShowAct1();
                }
                break;
            case 1:
                {
                    ShowAct2(); ;
                }
                break;
            case 2:
                {
                    ShowAct3();
                }
                break;
            case 3:
                {
                    ShowAct4();
                }
                break;
            default:
                {
                    ShowAct1();
                }
                break;
        }

        // m_iCreateDayNum is written in ShowUI; calls before ShowUI use whatever value SystemData
        // already holds.
        RefRedPoint(UnitySystemConf.SystemData.m_iCreateDayNum);
        RefActBtnRedPoint(nCurDay);
    }

    void OnBtnChangeAct1(GameObject go)
    {
        //活动设置滚动条
        m_UIinfo.m_ScrollBar.GetComponent<UIScrollBar>().value = 0f;
        // nCurType is not set here; OnBtnGet_Free and OnBtnGet_Cash set it when a reward is
        // claimed.
        nCurActIndex = 0;
        ShowAct();
    }
    void OnBtnChangeAct2(GameObject go)
    {
        m_UIinfo.m_ScrollBar.GetComponent<UIScrollBar>().value = 0f;
        // Both achievement tabs set nCurType, so SetFlag advances a progress count after a claim.
        // OnBtnGet_Achievement relies on this, because it does not set nCurType itself.
        nCurType = (int)CSevenDayAct.eTypeSevenDayReward.eSDR_Achievement;
        nCurActIndex = 1;
        ShowAct();
    }
    void OnBtnChangeAct3(GameObject go)
    {
        m_UIinfo.m_ScrollBar.GetComponent<UIScrollBar>().value = 0f;
        nCurType = (int)CSevenDayAct.eTypeSevenDayReward.eSDR_Achievement;
        nCurActIndex = 2;
        ShowAct();
    }
    void OnBtnChangeAct4(GameObject go)
    {
        // This tab does not reset the scroll bar. nCurType is set here because OnBtnGet_HalfBuy
        // does not set it.
        nCurType = (int)CSevenDayAct.eTypeSevenDayReward.eSDR_HalfBuy;
        nCurActIndex = 3;
        ShowAct();
    }

    /// <summary>
    /// Collects the notices of the days after nDay, and on the last day (6) wraps to day 0's notice
    /// instead. Example: nDay 2 gives indices 3, 4, 5, 6, and nDay 6 gives only index 0. A value
    /// above 6 leaves the list empty, so no notice is shown.
    /// </summary>
    void InitDayNoticeInfo(int nDay)
    {
        m_listTempDayNoticeInfos.Clear();

        for (int i = 0; i < strDayNoticeInfos.Length; ++i)
        {
            if (i > nDay)
            {
                m_listTempDayNoticeInfos.Add(strDayNoticeInfos[i]);
            }
        }
        if (nDay == 6 && strDayNoticeInfos.Length > 0)
        {
            m_listTempDayNoticeInfos.Add(strDayNoticeInfos[0]);
        }
    }

    /// <summary>
    /// Shows entry nCurNoticeNum modulo the count; for example, count 4 and counter 9 give entry 1.
    /// An empty list leaves the label unchanged.
    /// </summary>
    void PlayDayNoticeInfo()
    {
        int nCount = m_listTempDayNoticeInfos.Count;
        if (nCount > 0)
        {
            m_UIinfo.m_Label_7dayNoticeInfo.text = m_listTempDayNoticeInfos[nCurNoticeNum % nCount];
        }
    }

    void ChangeNotice()
    {
        // Shows the notice first and then advances, so a counter of 0 shows entry 0 on the first
        // call.
        PlayDayNoticeInfo();
        nCurNoticeNum++;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        // Defaults to 30 days and is replaced by the SevenDayLimit parameter when it exists.
        // int.Parse throws if that value is not an integer.
        int nMaxDay = 30;
        {
            CData_ParameterConfig_Element cItem = CData_ParameterConfig.GetInstance().GetValue_ByIndex("SevenDayLimit");
            if (!cItem.GetError())
            {
                nMaxDay = int.Parse(cItem.m_Value);
            }
        }

        dt_End = CTools.Instance().GetTimeCreate(nMaxDay);

        // The countdown label is filled once here, so it has text before the first Update tick.
        CalTime1s();
        ShowUI();

        // Binds the event atlas for the NPC sprite; DeActive releases the same atlas.
        UIDyAtlas.Instance.SetAtlas(m_UIinfo.m_Sprite_NPC_yetong, Enum_PrefabName.UI_Atlas_Act, "", null);
    }

    public override void DeActive()
    {
        // The atlas is released only when the panel was active, which matches the SetAtlas call in
        // ActiveComplete.
        if (this.actived)
        {
            UIDyAtlas.Instance.DeactiveAtlas(Enum_PrefabName.UI_Atlas_Act, null, true);
        }
        base.DeActive();
    }

    public void Close()
    {
        //设置滚动条
        m_UIinfo.m_ScrollBar.GetComponent<UIScrollBar>().value = 0f;

        UI_CityMainLogic.Instance().ShowCanGetReward();
        this.DeActive();

        //OpenHeroInfo展示的时候屏蔽掉通用资源条(处理(OpenHeroInfo打开7日活动关闭的时候2种界面一起弹出).
        if (Mgr.UI.GetPanel<CHerolistInt>(FrameID.FRAME_HEROLISTINT).actived)
        {
            Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
        }

        Mgr.UI.ShowLastLinkAndClosePanel(this.frameID, "");
    }

    /// <summary>
    /// Refreshes the today toggle, opens the resource bar, recomputes the creation-day count and
    /// notices, restarts the notice tween, selects the requested day, starts the effects and locks
    /// the days not yet reached.
    /// </summary>
    void ShowUI()
    {
        ShowNoticeTodayBtnState();

        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);

        // The day count is the CTools day interval between creation time and server time plus one,
        // so the creation day itself is day 1. The result is stored in the shared SystemData that
        // ShowAct passes to RefRedPoint.
        UnitySystemConf.SystemData.m_iCreateDayNum = CTools.Instance().GetDayInterval(UnitySystemConf.SystemData.m_uiCreateTime, CTools.Instance().GetSeverTime(), 18000) + 1;
        nCreateDay = UnitySystemConf.SystemData.m_iCreateDayNum;

        // The notice list uses the zero-based current day. A count of zero or less leaves the
        // previous list in place.
        if (nCreateDay > 0)
        {
            InitDayNoticeInfo(nCreateDay - 1);
        }

        // Restarts the notice tween and shows a notice now, instead of waiting for the first
        // fifteen-second tick.
        CalTime15s();

        // A requested day beyond the seven buttons falls back to GhangeDayBtn(null), which selects
        // day 0 and tab 0.
        if (nDay < m_7DayBtn.Length)
        {
            GhangeDayBtn(m_7DayBtn[nDay]);
        }
        else
        {
            GhangeDayBtn(null);
        }

        // Each effect is loaded only while its field is null, so activating this panel again keeps
        // the instances already created.
        if (eff2 == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad(_keepEffectName2, PlayEffStart2);
        }

        if (eff1 == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad(_keepEffectName1, PlayEffStart1);
        }

        {
            // The help panel gets a fixed depth of 3006 whenever the UI is shown.
            UIPanel m_UIPanel_7dayHelpPanel = m_UIinfo.m_day7HelpPanel.GetComponent<UIPanel>();
            if (m_UIPanel_7dayHelpPanel != null)
            {
                m_UIPanel_7dayHelpPanel.depth = 3006;
            }
        }

        // Indices at or past the creation-day count show the lock and the not-open background.
        // Example: a count of 3 locks indices 3 to 6 and leaves 0 to 2 open.
        for (int i = 0; i < m_7DayBackground_NoOpen.Length; i++)
        {
            m_7DayBackground_NoOpen[i].gameObject.SetActive(i >= nCreateDay);
        }
        for (int i = 0; i < m_7DayLock.Length; i++)
        {
            m_7DayLock[i].gameObject.SetActive(i >= nCreateDay);

        }
    }

    GameObject eff1;
    /// <summary>
    /// Instantiates the loaded object at the m_Effpos_Xing anchor, orders its rendering in front of
    /// m_Sprite_Light, then parents it there at unit scale. A null load result is ignored.
    /// </summary>
    void PlayEffStart2(UnityEngine.Object obj)
    {
        if (null == obj) return;
        eff2 = GameObject.Instantiate(obj, m_UIinfo.m_Effpos_Xing.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(eff2, m_UIinfo.m_Sprite_Light);
        eff2.transform.parent = m_UIinfo.m_Effpos_Xing.transform;
        eff2.transform.localScale = Vector3.one;
    }

    GameObject eff2;
    /// <summary>
    /// Instantiates the loaded object at m_Effpos_Circle, orders it behind m_Sprite_Circle and
    /// parents it there at unit scale; a null load result is ignored.
    /// </summary>
    void PlayEffStart1(UnityEngine.Object obj)
    {
        if (null == obj) return;
        eff1 = GameObject.Instantiate(obj, m_UIinfo.m_Effpos_Circle.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBehindTarget(eff1, m_UIinfo.m_Sprite_Circle);
        eff1.transform.parent = m_UIinfo.m_Effpos_Circle.transform;
        eff1.transform.localScale = Vector3.one;
    }

    void Close_7day(GameObject go)
    {
        this.Close();
    }

    #region 红点

    /// <summary>
    /// Day index nDay is unlocked when the creation-day count exceeds it. Example: a count of 1
    /// unlocks only index 0.
    /// </summary>
    bool IsCanSee(int nDay)
    {
        bool b = nCreateDay > nDay;
        return b;
    }

    /// <summary>
    /// Destroys every row built by AddActInfo, empties the row and button maps, and resets the row
    /// counter so the next row starts at the top. It also hides the half-buy section, which only
    /// ShowAct4 shows again.
    /// </summary>
    void CloseActUI()
    {
        m_nUIListInfoNum = 0;
        foreach (GameObject go in m_DayRewardUIInfos.Keys)
        {
            GameObject.Destroy(go);
        }
        m_DayRewardUIInfos.Clear();
        m_DayRewardBtnUIInfos.Clear();
        foreach (GameObject go in m_DayAchievementUIInfos.Keys)
        {
            GameObject.Destroy(go);
        }
        m_DayAchievementUIInfos.Clear();
        m_DayAchievementBtnUIInfos.Clear();
        m_DayGotoAchievementBtnUIInfos.Clear();
        m_UIinfo.m_HalfBuy.SetActive(false);
    }

    /// <summary>
    /// Returns the player's current progress for an achievement type, read from shared player
    /// state. Types without a case return 0, including Gun and Pet, which AddActInfo and the
    /// red-point checks handle separately.
    /// </summary>
    private int GetAchievementActValue(int nAchievementAct)
    {
        int nTempValue = 0;

        switch ((AchType)nAchievementAct)
        {
            case AchType.PassEctype:
                {
                    // Folds map and stage into one number so they compare against one target; for
                    // example, map 3 and stage 12 give 312.
                    nTempValue = (int)UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 100 + (int)UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex;
                }
                break;
            case AchType.m_ucLevel:
                {
                    nTempValue = (int)UnitySystemConf.SystemData.m_ucLevel;
                }
                break;
            case AchType.pvpRank:
                {
                    nTempValue = (int)UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex;
                }
                break;
            case AchType.yuanli:
                {
                    // Takes the smallest intensify level across the main hero's equipment. The
                    // value is 0 when the main hero is absent, and an empty list leaves
                    // int.MaxValue.
                    if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(Data_HeroProperty.m_MainHeroID))
                    {
                        int[] LocalIntensify = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.m_MainHeroID].m_heroEquipIntensify.ToArray();
                        int nMinIntensify = int.MaxValue;
                        for (int i = 0; i < LocalIntensify.Length; i++)
                        {
                            if (nMinIntensify > LocalIntensify[i])
                                nMinIntensify = LocalIntensify[i];
                        }
                        nTempValue = nMinIntensify;
                    }
                }
                break;
            case AchType.springhunt:
                {
                    nTempValue = (int)SystemGlobal.m_activity.m_HistoryMaxProgress;
                }
                break;
            case AchType.quality:
                {
                    if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(Data_HeroProperty.m_MainHeroID))
                    {
                        nTempValue = (int)UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.m_MainHeroID].m_heroQuality;
                    }
                }
                break;
            case AchType.checkpoint:
                {
                    nTempValue = (int)UnitySystemConf.SystemData.m_ucAchieveEctpyePassNum;
                }
                break;
            case AchType.m_ucCommandLv:
                {
                    nTempValue = (int)UnitySystemConf.SystemData.m_ucCommandLv;
                }
                break;
            case AchType.Bar:
                {
                    nTempValue = (int)UnitySystemConf.SystemData.m_uiBarDiamandNum;
                }
                break;
            case AchType.SuitCharmLv:
                {
                    nTempValue = GunSkillData.GetInstance().GetAllGunLV();
                }
                break;
            case AchType.SkillLv:
                {
                    // Sums the main hero's skill levels, giving 0 when the main hero is absent.
                    int nSkillsLvSum = 0;
                    if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(Data_HeroProperty.m_MainHeroID))
                    {
                        List<int> arrSkills = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.m_MainHeroID].m_heroSkills;
                        for (int i = 0; i < arrSkills.Count; i++)
                        {
                            nSkillsLvSum += arrSkills[i];
                        }
                    }
                    nTempValue = nSkillsLvSum;
                }
                break;
            case AchType.ability:
                {
                    nTempValue = Data_HeroProperty.GetData().TopAbility();
                }
                break;
            default:
                {

                }
                break;
        }

        return nTempValue;
    }
    //天按钮切换
    void GhangeDayBtn(GameObject go)
    {

        int nTempValue = 0;
        if (go != null)
        {
            // The indexer throws if go is not one of the registered day buttons.
            nTempValue = m_BtnUIInfos[go];
        }
        else
        {
            nCurActIndex = 0;
        }

        this.nCurDay = nTempValue;
        for (int i = 0; i < m_7DayBesel.Length; i++)
        {
            m_7DayBesel[i].gameObject.SetActive(nTempValue == i);
        }
        ShowDayAct(nCurDay);
        RefActBtnRedPoint(nCurDay);
    }

    /// <summary>
    /// Reads the 1-based config for the day, puts the two achievement tab titles into their labels
    /// and redraws the current tab. A missing config row changes nothing, so the previous day's
    /// content stays.
    /// </summary>
    void ShowDayAct(int nDay)
    {
        CData_SevenDayCfg_Element cItem = CData_SevenDayCfg.GetInstance().GetValue_ByDay(nDay + 1);
        if (cItem.GetError())
        {
            return;
        }
        m_UIinfo.m_Button_evo_Label.text = cItem.m_EvoAchievement;
        m_UIinfo.m_Button_game_Label.text = cItem.m_PlayAchievement;
        ShowAct();
    }
    void ShowAct1()
    {
        // Builds the daily free row: key 50 always holds m_FreeRewardDiamond, plus up to two
        // configured (id, count) pairs. A pair is skipped when its id is 0 or already present. The
        // dictionary instance itself is passed to AddActInfo, which draws it as icons.
        CData_SevenDayCfg_Element cItem = CData_SevenDayCfg.GetInstance().GetValue_ByDay(nCurDay + 1);
        if (cItem.GetError())
        {
            return;
        }
        CloseActUI();
        //每日奖励
        m_ItemInfos.Clear();
        m_ItemInfos.Add(50, cItem.m_FreeRewardDiamond);
        if (!m_ItemInfos.ContainsKey(cItem.m_FreeReward1[0]) && cItem.m_FreeReward1[0] != 0)
        {
            m_ItemInfos.Add(cItem.m_FreeReward1[0], cItem.m_FreeReward1[1]);
        }
        if (!m_ItemInfos.ContainsKey(cItem.m_FreeReward2[0]) && cItem.m_FreeReward2[0] != 0)
        {
            m_ItemInfos.Add(cItem.m_FreeReward2[0], cItem.m_FreeReward2[1]);
        }
        AddActInfo(eTypeSevenDayReward.eSDR_Free, 0, 0, m_ItemInfos);
    }


    void ShowAct2()
    {
        // Achievement types are laid out two per day: this tab uses day*2+1 and ShowAct3 uses
        // day*2+2, so day index 2 gives types 5 and 6. The same number is compared against AchType
        // later, so day index 6's type 13 takes the Pet branch.
        CData_SevenDayCfg_Element cItem = CData_SevenDayCfg.GetInstance().GetValue_ByDay(nCurDay + 1);
        if (cItem.GetError())
        {
            return;
        }
        CloseActUI();
        //游戏内成就
        int nType = nCurDay * 2 + 1;
        AchievementAct(nType);
    }
    void ShowAct3()
    {
        CData_SevenDayCfg_Element cItem = CData_SevenDayCfg.GetInstance().GetValue_ByDay(nCurDay + 1);
        if (cItem.GetError())
        {
            return;
        }
        CloseActUI();
        //进化相关成就
        int nType = nCurDay * 2 + 2;
        AchievementAct(nType);
    }

    /// <summary>
    /// Builds rows in two passes over the config entries of this type. Unclaimed entries go first
    /// and claimed ones last, so finished entries sink to the bottom. Odd types read the first
    /// progress array and even types the second.
    /// </summary>
    void AchievementAct(int nType)
    {
        Dictionary<int, CData_SevenDayAchievement_Element> DictAchievement = CData_SevenDayAchievement.GetInstance().GetValue_ByType(nType);
        foreach (CData_SevenDayAchievement_Element item in DictAchievement.Values)
        {
            byte ucTempIndex = 0;
            if (item.m_Type % 2 != 0)
            {
                ucTempIndex = SystemGlobal.m_activity.m_ucAchieveMentIndex1[nCurDay];
            }
            else
            {
                ucTempIndex = SystemGlobal.m_activity.m_ucAchieveMentIndex2[nCurDay];
            }
            // With a stored count n, entries with index up to n count as claimed. Example: n = 2
            // puts indices 1 and 2 in the second pass and index 3 onwards in the first.
            ucTempIndex++;
            bool bViceAchive = item.m_Index < ucTempIndex;
            if (!bViceAchive)
            {
                AddActInfo(eTypeSevenDayReward.eSDR_Achievement, item.m_Type, item.m_Index, null);
            }
            
        }
        foreach (CData_SevenDayAchievement_Element item in DictAchievement.Values)
        {
            byte ucTempIndex = 0;
            if (item.m_Type % 2 != 0)
            {
                ucTempIndex = SystemGlobal.m_activity.m_ucAchieveMentIndex1[nCurDay];
            }
            else
            {
                ucTempIndex = SystemGlobal.m_activity.m_ucAchieveMentIndex2[nCurDay];
            }
            ucTempIndex++;
            bool bViceAchive = item.m_Index < ucTempIndex;
            if (bViceAchive)
            {
                AddActInfo(eTypeSevenDayReward.eSDR_Achievement, item.m_Type, item.m_Index, null);
            }

        }

    }

    /// <summary>
    /// Draws the half-price tab. Viewing it clears the day's buy red point, and the label shows the
    /// config price with twice that amount as the original price. The item icon is rebuilt from the
    /// pool each time, and the purchased bit swaps the buy button for the bought label.
    /// </summary>
    void ShowAct4()
    {
        CData_SevenDayCfg_Element cItem = CData_SevenDayCfg.GetInstance().GetValue_ByDay(nCurDay + 1);
        if (cItem.GetError())
        {
            return;
        }
        if (nCurDay < bCanSeebuyMarkRedPoint.Length)
        {
            bCanSeebuyMarkRedPoint[nCurDay] = false;
        }
        CloseActUI();
        m_UIinfo.m_HalfBuy.SetActive(true);
        m_UIinfo.m_Label_CurPrice.text = cItem.m_HalfBuyPrice.ToString();
        m_UIinfo.m_Label_OriPrice.text = (cItem.m_HalfBuyPrice * 2).ToString();
        int nItemID = cItem.m_HalfBuy[0];
        int nItemNum = cItem.m_HalfBuy[1];

        //销毁物件
        GameObject.Destroy(HalfBuyItem);
        HalfBuyItem = null;
        //显示物件
        if (HalfBuyItem == null)
        {
            GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
            go.transform.parent = m_UIinfo.m_HalfBuyItemPos.transform;
            float fScale = 1f;
            go.transform.localScale = new Vector3(fScale, fScale, fScale);
            go.transform.localPosition = Vector3.zero;
            go.SetActive(true);
            go.AddComponent<UIEquipPro>();
            go.GetComponent<UIEquipPro>().ShowAwardItem(nItemID, nItemNum);
            //显示道具名称
            go.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(nItemID).m_ItemName;
            //显示道具背景
            go.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName =
                "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(nItemID).m_Quality.ToString();
            //绑定触摸功能
            UIEventListener.Get(go).onPress = IconPress;
            go.transform.FindChild("qualityeffect").gameObject.SetActive(true);
            HalfBuyItem = go;
        }

        // HalfBuy is value 2, so the purchase is recorded in bit mask 4 of the day's flag byte.
        bool bHadBuy = (SystemGlobal.m_activity.m_ucSevenDay[nCurDay] & ((byte)(1 << (int)CSevenDayAct.eTypeSevenDayReward.eSDR_HalfBuy))) != 0;
        m_UIinfo.m_Button_HalfBuy.SetActive(!bHadBuy);
        m_UIinfo.m_Label_HalfHadBuy.gameObject.SetActive(bHadBuy);
    }

    /// <summary>
    /// Builds one list row. For achievements the reward map is replaced by the diamond amount under
    /// key 50 or one item and count pair. The row sits at -120 times the row counter with every
    /// control hidden; the branch for its kind then shows what applies. Controls are hidden for
    /// locked days and icons are placed 100 apart. An achievement without a config entry adds no
    /// row and does not advance the counter.
    /// </summary>
    void AddActInfo(eTypeSevenDayReward type, int nType, int nIndex, Dictionary<int, int> ItemInfos)
    {
        Dictionary<int, int> m_AwardItemLit = new Dictionary<int, int>();
        if (ItemInfos != null)
        {
            m_AwardItemLit = ItemInfos;
        }
        CData_SevenDayAchievement_Element cItem = null;
        if(type == eTypeSevenDayReward.eSDR_Achievement)
        {
            m_AwardItemLit.Clear();
            cItem = CData_SevenDayAchievement.GetInstance().GetValue_ByTypeAndIndex(nType, nIndex);
            if (cItem.GetError())
            {
                return;
            }
            if (cItem.m_RewardDiamond != 0)
            {
                m_AwardItemLit.Add(50, cItem.m_RewardDiamond);
            }
            else
            {
                m_AwardItemLit.Add(cItem.m_RewardItem, cItem.m_RewardItemNum);
            }
        }

        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_7dayInfo);

        UI_7dayInfoUI cls = go.GetComponent<UI_7dayInfoUI>();
        go.transform.parent = m_UIinfo.m_Panel.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(0, -m_nUIListInfoNum * 120, 0);
        go.SetActive(true);
        cls.m_Label_name.gameObject.SetActive(true);
        cls.m_ButtonGet.SetActive(false);
        cls.m_ButtonRecharge.SetActive(false);
        cls.m_ButtonGoto.SetActive(false);
        cls.m_Sprite_Complete.gameObject.SetActive(false);
        cls.m_Label_value.gameObject.SetActive(false);
        cls.m_Achievemening.gameObject.SetActive(false);
        cls.m_NeedPre.SetActive(false);
        if (type == eTypeSevenDayReward.eSDR_Free)
        {
            UIEventListener.Get(cls.m_ButtonGet).onClick = OnBtnGet_Free;
            m_DayRewardUIInfos.Add(go, 0);
            m_DayRewardBtnUIInfos.Add(cls.m_ButtonGet.gameObject, 0);
            // The free reward is claimed when bit mask 1 of the day's byte is set; a claimed row
            // shows the completed sprite instead of the get button.
            bool bIsHave = (SystemGlobal.m_activity.m_ucSevenDay[nCurDay] & ((byte)(1 << (int)CSevenDayAct.eTypeSevenDayReward.eSDR_Free))) != 0;
            cls.m_ButtonGet.SetActive(!bIsHave);
            cls.m_Sprite_Complete.gameObject.SetActive(bIsHave);

            CData_AttributeName_Element cItemName = DataHelper.GetValue_ByIndex_AttributeName("SevenDayDailyFreeGet");
            if (!cItemName.GetError())
            {
                cls.m_Label_name.text = string.Format(cItemName.m_Name, nCurDay + 1);
            }
        }
        else if (type == eTypeSevenDayReward.eSDR_Cash)
        {
            // Get is shown when the total recharge reaches the config threshold and bit mask 2 is
            // clear. Below the threshold, the recharge button and a progress label such as
            // "60/100" are shown instead.
            int nTempCash = (int)UnitySystemConf.SystemData.m_uiTotalCashAdd;
            UIEventListener.Get(cls.m_ButtonGet).onClick = OnBtnGet_Cash;
            m_DayRewardUIInfos.Add(go, 1);
            m_DayRewardBtnUIInfos.Add(cls.m_ButtonGet.gameObject, 1);
            bool bIsHave = (SystemGlobal.m_activity.m_ucSevenDay[nCurDay] & ((byte)(1 << (int)CSevenDayAct.eTypeSevenDayReward.eSDR_Cash))) != 0;
            bool bCanGet = false;
            CData_SevenDayCfg_Element cItemCfg = CData_SevenDayCfg.GetInstance().GetValue_ByDay(nCurDay + 1);
            if (!cItemCfg.GetError())
            {
                bCanGet = nTempCash >= (int)cItemCfg.m_RechargeRewardCon;
            }
            cls.m_ButtonGet.SetActive(bCanGet && !bIsHave);
            cls.m_ButtonRecharge.SetActive(!bCanGet && !bIsHave);
            cls.m_Sprite_Complete.gameObject.SetActive(bIsHave);

            CData_AttributeName_Element cItemTemp = DataHelper.GetValue_ByIndex_AttributeName("SevenDayRechargeText");
            if (!cItemTemp.GetError())
            {
                cls.m_Label_name.text = SystemTextManager.ModifyString(cItemTemp.m_Name, "%d", cItemCfg.m_RechargeRewardCon);
            }
            cls.m_Label_value.gameObject.SetActive(!bCanGet && !bIsHave);
            string strTemp = nTempCash.ToString() + "/" + cItemCfg.m_RechargeRewardCon.ToString();
            cls.m_Label_value.text = strTemp;
        }
        else if (type == eTypeSevenDayReward.eSDR_Achievement)
        {
            cls.m_Label_name.text = cItem.m_Describe;
            // The get button maps to the achievement type, so OnBtnGet_Achievement knows what to
            // request.
            m_DayAchievementUIInfos.Add(go, 3);
            m_DayAchievementBtnUIInfos.Add(cls.m_ButtonGet.gameObject, nType);
            UIEventListener.Get(cls.m_ButtonGet).onClick = OnBtnGet_Achievement;
            UIEventListener.Get(cls.m_ButtonGoto).onClick = OnBtnGoto_Achievement;
            
            // The goto button maps to the type as well, and OnBtnGoto_Achievement uses it to pick
            // the screen to open.
            m_DayGotoAchievementBtnUIInfos.Add(cls.m_ButtonGoto, nType);
            byte ucTempIndex;
            if (nType % 2 != 0)
            {
                ucTempIndex = SystemGlobal.m_activity.m_ucAchieveMentIndex1[nCurDay];
            }
            else
            {
                ucTempIndex = SystemGlobal.m_activity.m_ucAchieveMentIndex2[nCurDay];
            }
            ucTempIndex++;
            // bCurOpenAchive marks the entry as the next one to claim; bViceAchive marks it as
            // already claimed.
            bool bCurOpenAchive = cItem.m_Index == ucTempIndex;
            bool bViceAchive = cItem.m_Index < ucTempIndex;
            if (nType == (int)CSevenDayAct.AchType.Pet)
            {
                cls.m_ButtonGoto.SetActive(true);

                int nIntensifyLevel = 0;
                // The Pet target packs a pet id and a level: m_Value 1205 means pet 12 at level 5.
                // The level counts only when the pet is active and its config exists, otherwise it
                // is 0.
                bool bPetState = LeadSummon.Instance().GetPetActive(cItem.m_Value / 100);
                CData_Pet_Element petItem = LeadSummon.Instance().Pet(cItem.m_Value / 100);
                if (!petItem.GetError())
                {
                    if (bPetState)
                    {
                        nIntensifyLevel = petItem.m_AttLv;
                    }
                }
                bool bCompleted = nIntensifyLevel >= cItem.m_Value % 100;
                bool bCanGet = bCompleted;
                // Get appears only when the entry is complete and next in line. NeedPre appears
                // when it is complete but earlier entries are unclaimed, goto when it is
                // incomplete and unclaimed, and the completed sprite once it is claimed.
                cls.m_ButtonGet.SetActive(bCanGet ? bCurOpenAchive : false);
                cls.m_NeedPre.SetActive(bCanGet && !bCurOpenAchive && !bViceAchive);
                cls.m_ButtonGoto.SetActive(!bCanGet && !bViceAchive);
                cls.m_Sprite_Complete.gameObject.SetActive(bViceAchive);
            }
            else if (nType == (int)CSevenDayAct.AchType.Gun)
            {
                // Gun entries are complete when the Treasure panel reports owning gun m_Value.
                bool bCompleted = Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE).IsGunHave(cItem.m_Value);
                bool bCanGet = bCompleted;
                cls.m_ButtonGet.SetActive(bCanGet ? bCurOpenAchive : false);
                cls.m_NeedPre.SetActive(bCanGet && !bCurOpenAchive && !bViceAchive);
                cls.m_ButtonGoto.SetActive(!bCanGet && !bViceAchive);
                cls.m_Sprite_Complete.gameObject.SetActive(bViceAchive);
            }
            else
            {
                // Other types compare the GetAchievementActValue progress with the target value.
                int nTempValue = GetAchievementActValue(nType);
                bool bCompleted = nTempValue >= cItem.m_Value;
                //如果已经完成就可以领取(刷新)
                cls.m_ButtonGet.SetActive(bCompleted ? bCurOpenAchive : false);
                cls.m_Sprite_Complete.gameObject.SetActive(bViceAchive);
                cls.m_ButtonGoto.SetActive(!bCompleted && !bViceAchive);
                cls.m_NeedPre.SetActive(bCompleted && !bCurOpenAchive && !bViceAchive);
                //显示进度
                if (cItem.m_ValueVisiable != 0)
                {
                    // Progress is shown only when m_ValueVisiable is nonzero, and it is hidden
                    // once the entry is complete or claimed. The label caps the numerator at the
                    // target, so 150 of 100 reads "100/100". The bar gets the raw ratio, so 7 of
                    // 10 gives 0.7.
                    cls.m_Label_value.gameObject.SetActive(!bViceAchive && !bCompleted);
                    string strTemp = string.Empty;
                    if (nTempValue >= cItem.m_Value)
                    {
                        strTemp = cItem.m_Value.ToString() + "/" + cItem.m_Value.ToString();
                    }
                    else
                    {
                        strTemp = nTempValue.ToString() + "/" + cItem.m_Value.ToString();
                    }

                    cls.m_Label_value.text = strTemp;
                    float fTemp = (float)(nTempValue) / (float)(cItem.m_Value);
                    cls.m_Achievemening.value = fTemp;
                }
            }
        }
        // Whatever a branch enabled, action controls are hidden on days not yet unlocked, so
        // locked days list their rewards without buttons. The completed sprite is not affected.
        cls.m_ButtonGet.SetActive(cls.m_ButtonGet.activeSelf && IsCanSee(nCurDay));
        cls.m_ButtonRecharge.SetActive(cls.m_ButtonRecharge.activeSelf && IsCanSee(nCurDay));
        cls.m_ButtonGoto.SetActive(cls.m_ButtonGoto.activeSelf && IsCanSee(nCurDay));
        cls.m_NeedPre.SetActive(cls.m_NeedPre.activeSelf && IsCanSee(nCurDay));
        // The recharge handler is wired on every row, even where the button stays hidden.
        UIEventListener.Get(cls.m_ButtonRecharge).onClick = OnBtnCharge;
        //每个icon设置
        int nTempIconIndex = 0;
        // Draws one icon per nonzero item id. Each icon's x is its current world x plus 100 for
        // every icon already drawn in the row.
        foreach (var i in m_AwardItemLit)
        {
            if (i.Key != 0)
            {
                GameObject goTemp = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
                goTemp.transform.parent = cls.m_RewardItemPos.transform;
                float fScale = 1f;
                goTemp.transform.localScale = new Vector3(fScale, fScale, fScale);
                goTemp.transform.localPosition = new Vector3(goTemp.transform.position.x + 100 * nTempIconIndex, goTemp.transform.position.y, 0);
                goTemp.SetActive(true);
                goTemp.AddComponent<UIEquipPro>();
                goTemp.GetComponent<UIEquipPro>().SetItemPro(i.Key);
                goTemp.GetComponent<UIEquipPro>().ShowNum(i.Value, true);
                //显示道具名称
                goTemp.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(i.Key).m_ItemName;
                //显示道具背景
                goTemp.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName =
                    "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(i.Key).m_Quality.ToString();
                //绑定触摸功能
                UIEventListener.Get(goTemp).onPress = IconPress;
                goTemp.transform.FindChild("qualityeffect").gameObject.SetActive(true);

                nTempIconIndex++;
            }
        }

        // The counter advances only after a row has been fully built.
        m_nUIListInfoNum++;
    }

    //按住道具图标后显示  
    public void IconPress(GameObject go, bool bIsPress)
    {
        // On press, an item of type 7 opens the hero list for hero id item id minus 1000 (item
        // 1027 gives hero 27) instead of a tooltip. Any other item shows its tooltip, and release
        // closes the tooltip.
        if (bIsPress)
        {
            int itemid = go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID;
            CData_Item_Element cItem = CData_Item.GetInstance().GetValue_ByItemID(itemid);
            if (!cItem.GetError() && cItem.m_Type == 7)
            {
                int nHeroID = itemid - 1000;
                CHerolistInt.ShowArg arg = new CHerolistInt.ShowArg();
                arg.m_heroId = nHeroID;
                arg.m_openFrom = CHerolistInt.OpenFrom.LuckDarw;//特殊情况
                Mgr.UI.Active(FrameID.FRAME_HEROLISTINT, arg, true);
                return;
            }
            ShowTip.Instance.Start(itemid, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }
    /// <summary>
    /// Sets the tab marks for one day. The daily tab lights on a pending free or cash reward, each
    /// achievement tab on a claimable next entry, and the buy tab when unbought and unviewed. All
    /// are off for locked days.
    /// </summary>
    public void RefActBtnRedPoint(int nTempCurDay)
    {
        m_UIinfo.m_Button_everyday_Mark.gameObject.SetActive(
            (GetRedPoint_Free_Mark(nTempCurDay) || GetRedPoint_Cash_Mark(nTempCurDay)) && IsCanSee(nTempCurDay));
        m_UIinfo.m_Button_game_Mark.gameObject.SetActive(GetRedPoint_Achievement1_Mark(nTempCurDay) && IsCanSee(nTempCurDay));
        m_UIinfo.m_Button_evo_Mark.gameObject.SetActive(GetRedPoint_Achievement2_Mark(nTempCurDay) && IsCanSee(nTempCurDay));
        m_UIinfo.m_Button_buy_Mark.gameObject.SetActive(GetRedPoint_buy_Mark(nTempCurDay) && IsCanSee(nTempCurDay));
    }

    /// <summary>
    /// Checks every day index below nDay for any pending reward and returns true if one has one.
    /// Marks are updated only while the registered seven-day panel is active, and days at or past
    /// nDay then stay hidden. Example: nDay 3 checks days 0 to 2.
    /// </summary>
    public bool RefRedPoint(int nDay)
    {
        bool bReturnValue = false;
        for (int i = 0; i < 7; i++)
        {
            if (Mgr.UI.GetPanel<CSevenDayAct>(FrameID.FRAME_SEVENDAYACT).actived)
            {
                m_7DayMark[i].gameObject.SetActive(false);
            }
            if (i < nDay)
            {
                bool bTempValue = GetRedPoint_Free_Mark(i) || GetRedPoint_Cash_Mark(i) ||
                    GetRedPoint_Achievement1_Mark(i) || GetRedPoint_Achievement2_Mark(i) || GetRedPoint_buy_Mark(i);

                if (Mgr.UI.GetPanel<CSevenDayAct>(FrameID.FRAME_SEVENDAYACT).actived)
                {
                    m_7DayMark[i].gameObject.SetActive(bTempValue);
                }
                if (!bReturnValue)
                {
                    if (bTempValue)
                    {
                        bReturnValue = true;
                    }
                }
            }
        }
        return bReturnValue;
    }

    /// <summary>
    /// Uses the same test without touching the UI. It returns the highest day index below nDay with
    /// a pending reward, or -1 when there is none; pending days 0 and 2 give 2.
    /// </summary>
    public int RefRedPointShowDay(int nDay)
    {
         int nReturnValue = -1;
        for (int i = 0; i < 7; i++)
        {
            if (i < nDay)
            {
                bool bTempValue = GetRedPoint_Free_Mark(i) || GetRedPoint_Cash_Mark(i) ||
                    GetRedPoint_Achievement1_Mark(i) || GetRedPoint_Achievement2_Mark(i) || GetRedPoint_buy_Mark(i);
                if (bTempValue)
                {
                    nReturnValue = i;
                }
            }
        }
        return nReturnValue;
    }

    /// <summary>
    /// Pending while bit mask 4 is clear, and only until that day's buy tab has been viewed since
    /// the last InitView.
    /// </summary>
    public bool GetRedPoint_buy_Mark(int nDay)
    {
        bool bTempValue1 = (SystemGlobal.m_activity.m_ucSevenDay[nDay] & ((byte)(1 << (int)CSevenDayAct.eTypeSevenDayReward.eSDR_HalfBuy))) != 0;
        return !bTempValue1 && bCanSeebuyMarkRedPoint[nDay];
    }
    /// <summary>
    /// Pending while bit mask 1 is clear. This does not check the lock; callers add IsCanSee or the
    /// nDay bound.
    /// </summary>
    public bool GetRedPoint_Free_Mark(int nDay)
    {
        bool isFreeTaken = (SystemGlobal.m_activity.m_ucSevenDay[nDay] & ((byte)(1 << (int)CSevenDayAct.eTypeSevenDayReward.eSDR_Free))) != 0;
        return !isFreeTaken;
    }
    /// <summary>
    /// Returns false for every day, so cash never lights a mark.
    /// </summary>
    public bool GetRedPoint_Cash_Mark(int nDay)
    {
        return false;
    }
    /// <summary>
    /// Looks at the next unclaimed entry (stored count plus one) of the day's odd type, and returns
    /// false when there is no such entry. Pet uses completion alone, while Gun and the other types
    /// also require the entry's index to match.
    /// </summary>
    public bool GetRedPoint_Achievement1_Mark(int nDay)
    {
        bool bReturnValue = false;
        byte ucTempIndex = SystemGlobal.m_activity.m_ucAchieveMentIndex1[nDay];
        ucTempIndex++;
        int nType = nDay * 2 + 1;
        CData_SevenDayAchievement_Element cItem = CData_SevenDayAchievement.GetInstance().GetValue_ByTypeAndIndex(nType, ucTempIndex);
        if (cItem.GetError())
        {
            return false;
        }
        if (nType == (int)CSevenDayAct.AchType.Pet)
        {
            int nIntensifyLevel = 0;
            bool bPetState = LeadSummon.Instance().GetPetActive(cItem.m_Value / 100);
            CData_Pet_Element petItem = LeadSummon.Instance().Pet(cItem.m_Value / 100);
            if (!petItem.GetError())
            {
                if (bPetState)
                {
                    nIntensifyLevel = petItem.m_AttLv;
                }
            }
            bool bCompleted = nIntensifyLevel >= cItem.m_Value % 100;
            bReturnValue = bCompleted;
        }
        else if (nType == (int)CSevenDayAct.AchType.Gun)
        {
            bool bCompleted = Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE).IsGunHave(cItem.m_Value);
            bReturnValue = bCompleted && cItem.m_Index == ucTempIndex;
        }
        else
        {
            int nTempValue = GetAchievementActValue(nType);
            //如果已经完成(刷新)
            bReturnValue = nTempValue >= cItem.m_Value && cItem.m_Index == ucTempIndex;
        }
        return bReturnValue;
    }
    /// <summary>
    /// Even-type counterpart of the check above. The Pet branch assigns nothing, so that case stays
    /// false.
    /// </summary>
    public bool GetRedPoint_Achievement2_Mark(int nDay)
    {
        bool bReturnValue = false;
        byte ucTempIndex = SystemGlobal.m_activity.m_ucAchieveMentIndex2[nDay];
        ucTempIndex++;
        int nType = nDay * 2 + 2;
        CData_SevenDayAchievement_Element cItem = CData_SevenDayAchievement.GetInstance().GetValue_ByTypeAndIndex(nType, ucTempIndex);
        if (cItem.GetError())
        {
            return false;
        }
        if (nType == (int)CSevenDayAct.AchType.Pet)
        {
        }
        else if (nType == (int)CSevenDayAct.AchType.Gun)
        {
            bool bCompleted = Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE).IsGunHave(cItem.m_Value);
            bReturnValue = bCompleted && cItem.m_Index == ucTempIndex;
        }
        else
        {
            int nTempValue = GetAchievementActValue(nType);
            //如果已经完成(刷新)
            bReturnValue = nTempValue >= cItem.m_Value && cItem.m_Index == ucTempIndex;
        }
        return bReturnValue;
    }
    #endregion

    #region 设置奖励

    /// <summary>
    /// Applies the last claim to local state. An achievement claim advances the day's count in the
    /// array chosen by nCurAchIndex parity; other kinds set their bit in the day's flag byte. The
    /// current tab is then redrawn. nCurType, nCurAchIndex and nCurDay must still describe the
    /// request that was sent.
    /// </summary>
    public void SetFlag()
    {
        switch (nCurType)
        {
            case (int)CSevenDayAct.eTypeSevenDayReward.eSDR_Achievement:
                if (nCurAchIndex % 2 != 0)
                {
                    // For example, a count of 2 becomes 3, so entry 3 shows as claimed and entry 4
                    // becomes the next one.
                    SystemGlobal.m_activity.m_ucAchieveMentIndex1[this.nCurDay]++;
                }
                else
                {
                    SystemGlobal.m_activity.m_ucAchieveMentIndex2[this.nCurDay]++;
                }
                break;
            case (int)CSevenDayAct.eTypeSevenDayReward.eSDR_Cash:
                SystemGlobal.m_activity.m_ucSevenDay[this.nCurDay] |= ((byte)(1 << (int)CSevenDayAct.eTypeSevenDayReward.eSDR_Cash));
                break;
            case (int)CSevenDayAct.eTypeSevenDayReward.eSDR_Free:
                SystemGlobal.m_activity.m_ucSevenDay[this.nCurDay] |= ((byte)(1 << (int)CSevenDayAct.eTypeSevenDayReward.eSDR_Free));
                break;
            case (int)CSevenDayAct.eTypeSevenDayReward.eSDR_HalfBuy:
                SystemGlobal.m_activity.m_ucSevenDay[this.nCurDay] |= ((byte)(1 << (int)CSevenDayAct.eTypeSevenDayReward.eSDR_HalfBuy));
                break;
            default:
                break;
        }
        ShowAct();
    }

    /// <summary>
    /// Closes this panel first, then opens the screen where the achievement type is progressed;
    /// types without a case only close the panel. The lookup throws if go is not a registered goto
    /// button.
    /// </summary>
    public void OnBtnGoto_Achievement(GameObject go)
    {
        Close();
        int nType = m_DayGotoAchievementBtnUIInfos[go];
        switch ((CSevenDayAct.AchType)nType)
        {
            case (CSevenDayAct.AchType.PassEctype):
            case (CSevenDayAct.AchType.m_ucLevel):
               UI_CityMainLogic.Instance().OpenMissionScreen(null);
                break;
            case (CSevenDayAct.AchType.pvpRank):
                UI_CityMainLogic.Instance().ShowFightPlace();
                break;
            case (CSevenDayAct.AchType.yuanli):
                OpenHeroInfo.Instance().OpenHeroView(Data_HeroProperty.MainHeroID);
                UIHeroDetailInfo.GetInstance().OpenHeroIntensify();
                break;
            case (CSevenDayAct.AchType.springhunt):
                UI_CityMainLogic.Instance().ShowWar();
                if (Mgr.UI.GetPanel<WarEnter>(FrameID.FRAME_WARENTER).actived)
                {
                    Mgr.UI.GetPanel<WarEnter>(FrameID.FRAME_WARENTER).OpenSpringHunt(null);
                }
                break;
            case (CSevenDayAct.AchType.quality):
                {
                    OpenHeroInfo.Instance().OpenHeroView(Data_HeroProperty.MainHeroID);
                    UIHeroDetailInfo.GetInstance().OpenHeroEvolution();
                }
                break;
            case (CSevenDayAct.AchType.checkpoint):
                {
                    // The challenge screen opens only when the war panel reports check 1013
                    // finished; otherwise message tip 10079 is shown.
                    if (Mgr.UI.GetPanel<WarEnter>(FrameID.FRAME_WARENTER).CheckFinished(1013))
                    {
                        Mgr.UI.Active(FrameID.FRAME_HARDCHALLENGEMAIN);
                    }
                    else
                    {
                        MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10079);
                    }

                }break;
            case (CSevenDayAct.AchType.m_ucCommandLv):
                Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, eRoleFrameSubType.Type_Lord);
                break;
            case (CSevenDayAct.AchType.Bar):
                UI_CityMainLogic.Instance().ShowBar();
                break;
            case (CSevenDayAct.AchType.SuitCharmLv):
                Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, eRoleFrameSubType.Type_Gun);
                break;
            case (CSevenDayAct.AchType.Gun):
                Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, eRoleFrameSubType.Type_Tresure);
                //我的藏品中枪械
                break;
            case (CSevenDayAct.AchType.SkillLv):
                {
                    OpenHeroInfo.Instance().OpenHeroView(Data_HeroProperty.MainHeroID);
                    UIHeroDetailInfo.GetInstance().OpenHeroSkills();
                }
                break;
            case (CSevenDayAct.AchType.Pet):
                //宠物
                Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, eRoleFrameSubType.Type_Summon);
                break;
            case (CSevenDayAct.AchType.ability):
                {
                    OpenHeroInfo.Instance().OpenHeroView(Data_HeroProperty.MainHeroID);
                    UIHeroDetailInfo.GetInstance().OpenHeroEvolution();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Sends the claim for this row's type and stores the type for SetFlag. nCurType is taken from
    /// the achievement tab handler, which must have run first.
    /// </summary>
    public void OnBtnGet_Achievement(GameObject go)
    {
        //发送领取成就
        int nType = m_DayAchievementBtnUIInfos[go];
        nCurAchIndex = nType;
        C2SMsgReqSevenDay msg = new C2SMsgReqSevenDay();
        msg.m_ucDay = (byte)nCurDay;
        msg.m_ucRewardType = (byte)CSevenDayAct.eTypeSevenDayReward.eSDR_Achievement;
        msg.m_ucAchieveType = (byte)nType;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SENVEN_DAY, msg);
    }
    public void OnBtnGet_Free(GameObject go)
    {
        //发送领取成就
        nCurType = (int)CSevenDayAct.eTypeSevenDayReward.eSDR_Free;
        C2SMsgReqSevenDay msg = new C2SMsgReqSevenDay();
        msg.m_ucDay = (byte)nCurDay;
        msg.m_ucRewardType = (byte)CSevenDayAct.eTypeSevenDayReward.eSDR_Free;
        msg.m_ucAchieveType = 0;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SENVEN_DAY, msg);
    }
    public void OnBtnGet_Cash(GameObject go)
    {
        // nCurType is set before sending, so SetFlag marks the cash bit.
        nCurType = (int)CSevenDayAct.eTypeSevenDayReward.eSDR_Cash;
        //发送领取成就
        C2SMsgReqSevenDay msg = new C2SMsgReqSevenDay();
        msg.m_ucDay = (byte)nCurDay;
        msg.m_ucRewardType = (byte)CSevenDayAct.eTypeSevenDayReward.eSDR_Cash;
        msg.m_ucAchieveType = 0;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SENVEN_DAY, msg);
    }
    public void OnBtnGet_HalfBuy(GameObject go)
    {
        // Checks the diamond balance against the config price before sending. If it is short, the
        // not-enough-money confirm panel opens and no request is sent; a missing config row does
        // nothing.
        CData_SevenDayCfg_Element cItem = CData_SevenDayCfg.GetInstance().GetValue_ByDay(nCurDay + 1);
        if (cItem.GetError())
        {
            return;
        }
        if (UnitySystemConf.SystemData.m_uiDamond < cItem.m_HalfBuyPrice)
        {
            //提示弹窗
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney);
            return;
        }
        //发送领取成就
        C2SMsgReqSevenDay msg = new C2SMsgReqSevenDay();
        msg.m_ucDay = (byte)nCurDay;
        msg.m_ucRewardType = (byte)CSevenDayAct.eTypeSevenDayReward.eSDR_HalfBuy;
        msg.m_ucAchieveType = 0;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SENVEN_DAY, msg);
    }

    public void OnBtnCharge(GameObject go)
    {
        // Closes this panel before opening the VIP recharge panel.
        Close();
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP);
    }

    #endregion

    #region  7日活动计时
    /// <summary>
    /// These values are also the config achievement types: day index d uses types 2d+1 and 2d+2.
    /// Each value therefore also belongs to one day and tab, e.g. Gun 11 to day index 5's first
    /// achievement tab.
    /// </summary>
    public enum AchType
    {
        PassEctype = 1,
        m_ucLevel = 2,
        pvpRank = 3,
        yuanli = 4,
        springhunt = 5,
        quality = 6,
        checkpoint = 7,
        m_ucCommandLv = 8,
        Bar = 9,
        SuitCharmLv = 10,
        Gun = 11,
        SkillLv = 12,
        Pet = 13,
        ability = 14,
    }
    /// <summary>
    /// Each value is the reward type sent to the server and the bit position in the day's flag
    /// byte: Free 0, Cash 1 and HalfBuy 2 give masks 1, 2 and 4. Achievement 3 is tracked by
    /// progress counts instead of a bit.
    /// </summary>
    private enum eTypeSevenDayReward
    {
        eSDR_Free = 0,        //免费礼包
        eSDR_Cash = 1,        //充值礼包
        eSDR_HalfBuy,         //打折物品
        eSDR_Achievement,
        eSDR_Max,
    };


    /// <summary>
    /// Restarts the notice tween from its start and shows the next notice; nothing happens if the
    /// label has no TweenPosition.
    /// </summary>
    void CalTime15s()
    {
        TweenPosition cTP = m_UIinfo.m_Label_7dayNoticeInfo.GetComponent<TweenPosition>();
        if (cTP != null)
        {
            cTP.ResetToBeginning();
            cTP.PlayForward();
            ChangeNotice();
        }
    }

    void CalTime1s()
    {
        // The span is the current server-zone time minus the end time, so it stays negative while
        // the event runs.
        DateTime dt_Cur = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        TimeSpan ts = dt_Cur.Subtract(dt_End);
        string str7Day = string.Empty;
        // The time text is wrapped in NGUI colour markup opened here and closed with [-].
        str7Day = str7Day + strText + "[4ff0ff]";
        // Each component is negated to get the time remaining. Example: 1 day 3 h 4 m 5 s left
        // gives "1 <day> 03:04:05" after the prefix text.
        int nHour = -ts.Hours;
        int nMin = -ts.Minutes;
        int nSec = -ts.Seconds;
        int nDay = -ts.Days;
        // A positive span means the end has passed; the label then shows 0 and the rest is
        // skipped.
        if (ts.TotalSeconds > 0)
        {
            m_UIinfo.m_Label_7dayTimeLeft.text = "0";
            return;
        }
        if (nDay >= 0 && -ts.TotalSeconds >= 0)
        {
            // The day part appears only when at least one whole day remains.
            if (-ts.Days > 0)
            {
                str7Day = str7Day + (-ts.Days) + " " + strDay + " ";
            }
            if (nHour < 10)
            {
                str7Day = str7Day + "0" + nHour.ToString() + ":";
            }
            else
            {
                str7Day = str7Day + nHour.ToString() + ":";
            }
            if (nMin < 10)
            {
                str7Day = str7Day + "0" + nMin.ToString() + ":";
            }
            else
            {
                str7Day = str7Day + nMin.ToString() + ":";
            }
            if (nSec < 10)
            {
                str7Day = str7Day + "0" + nSec.ToString();
            }
            else
            {
                str7Day = str7Day + nSec.ToString();
            }
        }
        str7Day += "[-]";
        m_UIinfo.m_Label_7dayTimeLeft.text = str7Day;
    }

    /// <summary>
    /// Uses a strict greater-than, so each refresh fires on the first frame past its interval. The
    /// timestamp resets to the current time, so slow frames never trigger extra catch-up refreshes.
    /// </summary>
    public override void Update()
    {
        if ((Time.time - fTimeTemp15s) > 15)
        {
            CalTime15s();
            fTimeTemp15s = Time.time;
        }

        if ((Time.time - fTimeTemp1s) > 1)
        {
            CalTime1s();
            fTimeTemp1s = Time.time;
        }
    }
    #endregion
}
