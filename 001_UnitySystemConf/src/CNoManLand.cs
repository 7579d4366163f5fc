/*
 * Drives a timed challenge panel: it shows an enemy list and a score ranking, and tracks entry,
 * purchase and refresh counters. InitView wires the buttons and builds a 3x3 grid of slot anchors,
 * then replaces the default limits with parameter-config values. ActiveComplete requests the enemy
 * info and the rank list from the server. ShowUI refreshes the counters from
 * UnitySystemConf.SystemData and starts a coroutine that spawns one entry per enemy record into
 * the grid. CreateNomanlandRankInfo builds one row per entry of m_NomanlandScoreBaseInfos. Update
 * runs CalTime about once a second, which switches between the open and closed layouts using
 * server time.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// 无垠沙海
/// </summary>
class CNoManLand : UIBasePanel
{
    /// <summary>
    /// Filled from FrameObj in InitView; SetScreenAdapt does nothing while this is still null.
    /// </summary>
    public UI_EctypeNoManLandUI m_UIInfo;
    /// <summary>
    /// Maps each spawned enemy entry to its zero-based spawn order. Clear destroys every key, and
    /// ActiveComplete only requests fresh info while this is empty.
    /// </summary>
    private Dictionary<GameObject, int> m_GetNoManLandInfoInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each spawned entry's enter button to its zero-based grid row, which OnBtnEnter passes
    /// to the detail frame.
    /// </summary>
    private Dictionary<GameObject, int> m_GetNoManLandBtnInfos = new Dictionary<GameObject, int>();

    /// <summary>
    /// Chooses the grid column for each spawned entry in ShowNoManLandInfo.
    /// </summary>
    public System.Random ro = new System.Random();
    /// <summary>
    /// Next grid row to fill. It rises by one per spawn and is reset by Clear; once it reaches
    /// pos.Length (3), further spawns are refused.
    /// </summary>
    private int EctypeNoManLandInfoIndex = 0;

    /// <summary>
    /// Three rows of three slot anchors. The row comes from spawn order and the column is chosen at
    /// random.
    /// </summary>
    private GameObject[][] pos;
    private GameObject[] pos1;
    private GameObject[] pos2;
    private GameObject[] pos3;
    /// <summary>
    /// Time.time of the last CalTime run, used by Update to throttle it.
    /// </summary>
    float fTimeTemp = 0;

    /// <summary>
    /// Seconds between successive entry pop-ins, and also the pause before the refresh button is
    /// re-enabled.
    /// </summary>
    private float fPopUpTime = 0.25f;
    /// <summary>
    /// Set on the first SetScreenAdapt, which caches the title's original position so that later
    /// calls offset from that origin and don't add up.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopTitleVec3;
    /// <summary>
    /// These defaults hold only when the matching parameter-config entry is missing; InitView
    /// overrides each one. Start and end are hours in the server time zone.
    /// </summary>
    int NoManLandRefreshFreeTimes = 5;
    int NoManLandFreeTimes = 10;
    int NoManLandBuyTimes = 6;

    int NoManLandStartTime = 12;

    int NoManLandEndTime = 22;
    int NoManLandRankAwardDelaySec = 300;

    public CNoManLand(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public override void Active(System.Object arg)
    {
        base.Active(arg);
    }

    /// <summary>
    /// Re-enables the refresh button, in case a spawn sequence left it disabled. Info is requested
    /// only when no entries are shown, and the rank list is requested on every activation.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NoManLand);
        UIButton ui = m_UIInfo.m_Button_Refresh.GetComponent<UIButton>();
        if (ui != null) ui.isEnabled = true;
        if (m_GetNoManLandInfoInfos.Count == 0)
        {
            SendGetNomanlandInfoMsg();
        }
        SendMsgGetRankList();
    }
    /// <summary>
    /// Switches the resource bar's special coin off again.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
    }

    /// <summary>
    /// Destroys the spawned entries and resets the row counter, so the next spawn starts again at
    /// row 0.
    /// </summary>
    public void Clear()
    {
        foreach (GameObject go in m_GetNoManLandInfoInfos.Keys)
        {
            GameObject.Destroy(go);
        }
        m_GetNoManLandInfoInfos.Clear();
        EctypeNoManLandInfoIndex = 0;
    }


    /// <summary>
    /// Binds the buttons, builds the slot grid, equips the two hidden templates with view
    /// components, and loads the limits from config.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_EctypeNoManLandUI>();
        SetScreenAdapt();
        UIEventListener.Get(m_UIInfo.m_CloseButton).onClick = OnBtnClose;
        UIEventListener.Get(m_UIInfo.m_Button_Refresh).onClick = OnBtnRefresh;
        UIEventListener.Get(m_UIInfo.m_Button_BuyTime).onClick = OnBtnOpenBuyTime;
        UIEventListener.Get(m_UIInfo.m_Button_UnionPvPAllRank).onClick = OnBtnGotoRank;
        UIEventListener.Get(m_UIInfo.m_Button_ClosePrice).onClick = OnBtnClosePrice;
        UIEventListener.Get(m_UIInfo.m_Button_Confirm).onClick = OnBtnBuyTime;
        UIEventListener.Get(m_UIInfo.m_Button_Readme).onClick = OnBtnReadMe;

        pos1 = new GameObject[] { m_UIInfo.m_GameObject_pos_diff1_1, m_UIInfo.m_GameObject_pos_diff1_2, m_UIInfo.m_GameObject_pos_diff1_3 };
        pos2 = new GameObject[] { m_UIInfo.m_GameObject_pos_diff2_1, m_UIInfo.m_GameObject_pos_diff2_2, m_UIInfo.m_GameObject_pos_diff2_3 };
        pos3 = new GameObject[] { m_UIInfo.m_GameObject_pos_diff3_1, m_UIInfo.m_GameObject_pos_diff3_2, m_UIInfo.m_GameObject_pos_diff3_3 };
        pos = new GameObject[3][] { pos1, pos2, pos3 };

        // 创建 UINoManLandInfo 组件
        UINoManLandInfo info = m_UIInfo.m_GameObject_EctypeEnter.AddComponent<UINoManLandInfo>();
        // ShowNoManLandInfo clones this template and reads these references from the clone's
        // component, so they must be assigned here before any clone is made.
        info.m_Label_MonsterName = m_UIInfo.m_Label_MonsterName;
        info.m_Label_MonsterDiffText_1 = m_UIInfo.m_Label_MonsterDiffText_1;
        info.m_Label_MonsterDiffText_2 = m_UIInfo.m_Label_MonsterDiffText_2;
        info.m_Label_MonsterDiffText_3 = m_UIInfo.m_Label_MonsterDiffText_3;
        info.m_Sprite_MonsterHead = m_UIInfo.m_Sprite_MonsterHead;
        info.m_Sprite_DiffFram_1 = m_UIInfo.m_Sprite_DiffFram_1;
        info.m_Sprite_DiffFram_2 = m_UIInfo.m_Sprite_DiffFram_2;
        info.m_Sprite_DiffFram_3 = m_UIInfo.m_Sprite_DiffFram_3;
        info.m_Button_EctypeEnter = m_UIInfo.m_Button_EctypeEnter;
        info.m_Label_MonsterLv = m_UIInfo.m_Label_MonsterLv;

        // 设置初始状态为隐藏
        if (info.gameObject.activeSelf)
            info.gameObject.SetActive(false);

        // Same pattern for the rank row template that CreateNomanlandRankInfo clones; the template
        // itself stays hidden.
        UINoManLandRankInfo UiInfo = m_UIInfo.m_Sprite_ScoreRankSinglePlayer.gameObject.AddComponent<UINoManLandRankInfo>();
        UiInfo.m_Label_ScoreRankPlayerName = m_UIInfo.m_Label_ScoreRankPlayerName;
        UiInfo.m_Label_ScoreRankPlayerNum = m_UIInfo.m_Label_ScoreRankPlayerNum;
        UiInfo.m_Label_ScoreRanking = m_UIInfo.m_Label_ScoreRanking;
        // 设置初始状态为隐藏
        if (UiInfo.gameObject.activeSelf)
            UiInfo.gameObject.SetActive(false);

        // Each limit is replaced only when its config entry exists; int.Parse throws if the stored
        // value is not numeric.
        CData_ParameterConfig_Element value = CData_ParameterConfig.GetInstance().GetValue_ByIndex("NoManLandRefreshFreeTimes");
        if (!value.GetError())
        {
            NoManLandRefreshFreeTimes = int.Parse(value.m_Value);
        }

        value = CData_ParameterConfig.GetInstance().GetValue_ByIndex("NoManLandFreeTimes");
        if (!value.GetError())
        {
            NoManLandFreeTimes = int.Parse(value.m_Value);
        }
        value = CData_ParameterConfig.GetInstance().GetValue_ByIndex("NoManLandBuyTimes");
        if (!value.GetError())
        {
            NoManLandBuyTimes = int.Parse(value.m_Value);
        }

        value = CData_ParameterConfig.GetInstance().GetValue_ByIndex("NoManLandEndTime");
        if (!value.GetError())
        {
            NoManLandEndTime = int.Parse(value.m_Value);
        }

        value = CData_ParameterConfig.GetInstance().GetValue_ByIndex("NoManLandStartTime");
        if (!value.GetError())
        {
            NoManLandStartTime = int.Parse(value.m_Value);
        }

        value = CData_ParameterConfig.GetInstance().GetValue_ByIndex("NoManLandRankAwardDelaySec");
        if (!value.GetError())
        {
            NoManLandRankAwardDelaySec = int.Parse(value.m_Value);
        }
    }

    /// <summary>
    /// Returns early when the layout is not full screen and uses camera FOV. Otherwise it moves the
    /// top title by m_fAdaptDeltaY from its cached origin: with an origin y of 300 and a delta of
    /// 20 the title sits at 320, and calling again keeps it at 320.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (m_UIInfo == null)
        {
            return;
        }
        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        if (!screenAdapt.m_bUseFullScreen)
        {
            if (screenAdapt.m_bUseCameraFov)
            {
                return;
            }
        }
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            this.m_TopTitleVec3 = this.m_UIInfo.m_TopTitle.transform.localPosition;
        }
        float x = this.m_TopTitleVec3.x;
        float y = this.m_TopTitleVec3.y + screenAdapt.m_fAdaptDeltaY;
        float z = this.m_TopTitleVec3.z;
        this.m_UIInfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);

    }
    void OnBtnClose(GameObject go)
    {
        DeActive();
    }

    void OnBtnRefresh(GameObject go)
    {
        SendNomanlandRefreshMsg();
    }

    void OnBtnReadMe(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_README, (int)CReadMe.eType.EctypeNoManLand, true, eUIPrioType.Prio_Default);
    }

    void OnBtnBuyTime(GameObject go)
    {
        SendNomanlandBuyTimesMsg();
    }

    void OnBtnOpenBuyTime(GameObject go)
    {
        // Only opens the purchase popup; the purchase request is sent by the confirm button
        // (OnBtnBuyTime).
        m_UIInfo.m_GameObject_BuyNum.SetActive(true);
    }

    public void OnBtnClosePrice(GameObject go)
    {
        m_UIInfo.m_GameObject_BuyNum.SetActive(false);
    }

    void OnBtnGotoRank(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_ECTYPENOMANLANDRANKREWARD, null, true, eUIPrioType.Prio_Default);
    }

    public void SendGetNomanlandInfoMsg()
    {
        C2SMsgReqNomanlandInfo msg = new C2SMsgReqNomanlandInfo();
        object[] param = { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_NOMANLAND_INFO, param);
    }

    public void SendNomanlandRefreshMsg()
    {
        C2SMsgReqNomanlandRefresh msg = new C2SMsgReqNomanlandRefresh();
        object[] param = { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_NOMANLAND_REFRESH, param);
    }

    public void SendNomanlandBuyTimesMsg()
    {
        C2SMsgReqNomanlandBuyTimes msg = new C2SMsgReqNomanlandBuyTimes();
        object[] param = { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_NOMANLAND_BUY_TIMES, param);
    }

    public List<GameObject> m_rankList = new List<GameObject>();

    /// <summary>
    /// Destroys the previous rows, then clones the template once per entry of
    /// m_NomanlandScoreBaseInfos in the dictionary's enumeration order. The displayed rank is the
    /// row's position in that order, not a value taken from the data.
    /// </summary>
    public void CreateNomanlandRankInfo()
    {
        foreach (GameObject go in m_rankList)
        {
            GameObject.Destroy(go);
        }
        m_rankList.Clear();
        int iCount = 0;
        foreach (var kvp in m_NomanlandScoreBaseInfos)
        {
            GameObject go = GameObject.Instantiate(m_UIInfo.m_Sprite_ScoreRankSinglePlayer.gameObject) as GameObject;
            go.transform.parent = m_UIInfo.m_GameObject_ScoreRankList.transform;
            go.transform.localScale = Vector3.one;
            // Rows step 55 units downward; the third row (iCount 2) sits at y = -110. iCount is
            // incremented before RefreshUnionInfo, so the first row shows rank 1.
            go.transform.localPosition = new Vector3(0, -55 * iCount, 0);
            iCount++;
            m_rankList.Add(go);
            if (!go.activeSelf)
                go.SetActive(true);
            // UI赋值
            UINoManLandRankInfo UiInfo = go.GetComponent<UINoManLandRankInfo>();
            RefreshUnionInfo(UiInfo, kvp.Value, iCount);

        }
        // Resets the scroll view so the rebuilt list starts scrolled to its top.
        UIScrollView view = m_UIInfo.m_Sprite_ScoreRankTOP10.GetComponent<UIScrollView>();
        if (view != null)
        {
            view.ResetPosition();
        }
    }
    void RefreshUnionInfo(UINoManLandRankInfo uiInfo, NomanlandScoreBaseInfo data, int rankIndex)
    {
        uiInfo.m_Label_ScoreRanking.text = rankIndex.ToString();
        uiInfo.m_Label_ScoreRankPlayerName.text = data.m_szSrcName;
        uiInfo.m_Label_ScoreRankPlayerNum.text = data.m_uiScore.ToString();
        // Clicking any row opens the rank-reward frame, just like the rank button.
        UIEventListener.Get(uiInfo.gameObject).onClick = OnBtnGotoRank;
    }


    /// <summary>
    /// Remaining entries = free + bought - entered; for example 10 + 2 - 7 shows 5. The purchase
    /// price is looked up by how many purchases have already been made, and turns red when diamonds
    /// fall short.
    /// </summary>
    public void RefNumUI()
    {
        CData_AttributeName_Element AttributeName = DataHelper.GetValue_ByIndex_AttributeName("EctypeNomanLandTime");
        if (!AttributeName.GetError())
        {
            m_UIInfo.m_Label_TodayLeftOverTime.text = SystemTextManager.ModifyString(AttributeName.m_Name, "%d", NoManLandFreeTimes
                + UnitySystemConf.SystemData.m_ucNoManLandBuyTime - UnitySystemConf.SystemData.m_ucNoManLandEnterTimes);
        }
        m_UIInfo.m_Label_TotalScore.text = UnitySystemConf.SystemData.m_uiNoManLandScore.ToString();

        int iMoney = CTools.Instance().GetMoneyByTypeAndBuyCount((int)EMoneyType.NOMANLAND_TIME_BUY_BY_DIAMMOND, UnitySystemConf.SystemData.m_ucNoManLandBuyTime);
        m_UIInfo.m_Label_PriceNum.text = iMoney.ToString();
        m_UIInfo.m_Label_BuyNum.text = UnitySystemConf.SystemData.m_ucNoManLandBuyTime + "/" + NoManLandBuyTimes;
        m_UIInfo.m_Label_Price.text = iMoney.ToString();
        m_UIInfo.m_Label_Price.color = UnitySystemConf.SystemData.m_uiDamond >= iMoney ? Color.white : Color.red;

        // The free-refresh and paid-refresh nodes are mutually exclusive: the free node shows
        // while the refresh count is below the free allowance.
        m_UIInfo.m_GameObject_RefreshFreeTime.SetActive(UnitySystemConf.SystemData.m_uiNoManLandRefreshTimes < NoManLandRefreshFreeTimes);
        m_UIInfo.m_GameObject_RefreshPrice.SetActive(UnitySystemConf.SystemData.m_uiNoManLandRefreshTimes >= NoManLandRefreshFreeTimes);

        // Looks up the paid price by how many refreshes exceed the free allowance: 7 refreshes
        // with 5 free gives 2. Below the allowance the value is negative, but the price node is
        // hidden then.
        iMoney = CTools.Instance().GetMoneyByTypeAndBuyCount((int)EMoneyType.NOMANLAND_REFRESH_BY_DIAMMOND, 
            (int)UnitySystemConf.SystemData.m_uiNoManLandRefreshTimes - NoManLandRefreshFreeTimes);//uint UnitySystemConf
        m_UIInfo.m_Label_RefreshPriceNum.text = iMoney.ToString();

        // Free refreshes left; 5 free with 3 used shows 2.
        m_UIInfo.m_Label_RefreshFreeTimeNum.text = (NoManLandRefreshFreeTimes - UnitySystemConf.SystemData.m_uiNoManLandRefreshTimes).ToString();

        // The buy-entries button appears only once all free entries are used.
        m_UIInfo.m_Button_BuyTime.SetActive(UnitySystemConf.SystemData.m_ucNoManLandEnterTimes >= NoManLandFreeTimes);
    }

    /// <summary>
    /// True only when at least one entry remains and server time is inside the daily window.
    /// </summary>
    public bool IsCanNoManLand()
    {
        return NoManLandFreeTimes + UnitySystemConf.SystemData.m_ucNoManLandBuyTime - UnitySystemConf.SystemData.m_ucNoManLandEnterTimes > 0 && IsInActTime();
    }

    /// <summary>
    /// Order matters: counters first, then Clear resets the row counter before the coroutine spawns
    /// again. Refresh is disabled until the coroutine finishes, so the sequences cannot overlap.
    /// </summary>
    public void ShowUI()
    {
        RefNumUI();

        Clear();

        UIButton ui = m_UIInfo.m_Button_Refresh.GetComponent<UIButton>();
        if (ui != null) ui.isEnabled = false;

        Mgr.Instance.StartCoroutine(StartPlayEnemyList());
    }

    /// <summary>
    /// Waits before each entry and once more at the end. With three records, entries appear at
    /// 0.25, 0.5 and 0.75 s, and refresh is re-enabled at 1.0 s.
    /// </summary>
    public IEnumerator StartPlayEnemyList()
    {
        foreach (UnitySystemConf.SystemData.NomanlandEctypeInfo info in UnitySystemConf.SystemData.m_NomanlandEctypeInfo)
        {
            yield return new WaitForSeconds(fPopUpTime);
            ShowNoManLandInfo(info.m_ucAddValueID, (int)info.m_uiEctypeId);
        }
        yield return new WaitForSeconds(fPopUpTime);

        UIButton ui = m_UIInfo.m_Button_Refresh.GetComponent<UIButton>();
        if (ui != null) ui.isEnabled = true;
    }

    /// <summary>
    /// n is an add-value config ID used for the name prefix; nEctypeID selects the enemy's ectype
    /// config. The clone goes into row EctypeNoManLandInfoIndex of pos, in a randomly chosen
    /// column.
    /// </summary>
    public void ShowNoManLandInfo(int n, int nEctypeID)
    {
        if (ro == null) return;
        GameObject go = (GameObject)GameObject.Instantiate(m_UIInfo.m_GameObject_EctypeEnter);
        UINoManLandInfo info = go.GetComponent<UINoManLandInfo>();
        // Next(0, 2) returns 0 or 1, so only the first two slots of a row receive entries.
        int index = ro.Next(0, 2);
        if (EctypeNoManLandInfoIndex >= pos.Length)
        {
            ILog.Warn("EctypeNoManLandInfoIndex = " + EctypeNoManLandInfoIndex);
            return;
        }
        go.transform.parent = pos[EctypeNoManLandInfoIndex][index].transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.SetActive(true);

        // Stored before the increment, so the value is zero-based. After the increment,
        // EctypeNoManLandInfoIndex is one-based for the colour key and difficulty frames below.
        m_GetNoManLandInfoInfos.Add(go, EctypeNoManLandInfoIndex);
        EctypeNoManLandInfoIndex++;

        CData_EctypeCfg_Element value = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(nEctypeID);
        if (!value.GetError())
        {
            int monsterId = 0;
            if (value.m_EctypeDifficulty == (byte)EEctypeType.EET_NOMANLAND)
            {
                // For the challenge ectype type, the group description is split on '=' and '>'.
                // Its first part is then split on ';', and the first token is parsed as the
                // monster ID when there are at least two tokens. In any other case monsterId stays
                // 0.
                string[] totalSplit = value.m_EctypeGroupDescript.Split(new char[] { '=', '>' });
                if (totalSplit.Length >= 2)
                {
                    string[] conditionSplit = totalSplit[0].Split(new char[] { ';' });
                    if (conditionSplit.Length >= 2)
                    {
                        monsterId = int.Parse(conditionSplit[0]);
                    }
                }
            }
            CData_Monster_Element mEle = CData_Monster.GetInstance().GetValue_ByID(monsterId);
            if (!mEle.GetError())
            {
                CData_MonsterModle_Element mdEle = CData_MonsterModle.GetInstance().GetValue_ByModleID(mEle.m_ModleID);
                if (mdEle.GetError())
                {
                    ILog.WarnFormat("error---cannot find id=<{0}> monster", monsterId);
                    return;
                }
                string headIconAtlasName = string.Empty;
                // The head atlas is chosen by the sprite-name pattern. If neither pattern matches,
                // the name stays empty and the loop below normally leaves the atlas unchanged.
                if (mdEle.m_HeadPic.Contains("mon_"))// mon_enemy_101
                {
                    headIconAtlasName = "newUIsource_Icon6";
                }
                else if (mdEle.m_HeadPic.Contains("HeroHead"))//HeroHead_37_1
                {
                    headIconAtlasName = "newUIsource_Icon4";
                }
                foreach (UIAtlas go2 in Mgr.UI.CommAtlas.m_IconAtlas.Values)
                {
                    if (go2 && go2.name == headIconAtlasName)
                    {
                        info.m_Sprite_MonsterHead.atlas = go2;
                        break;
                    }
                }
                info.m_Sprite_MonsterHead.spriteName = mdEle.m_HeadPic;
                info.m_Label_MonsterLv.text = mEle.m_Level.ToString();
            }

            CData_EctypeNoManLandAddValueCfg_Element addValueCfg = CData_EctypeNoManLandAddValueCfg.GetInstance().GetValue_ByAddValueID(n);
            if (!addValueCfg.GetError())
            {
                string str = addValueCfg.m_AddValueText + mEle.m_Name;

                // The colour key uses the one-based index, so the third entry reads
                // NoManLandEctypeNameCalar3. The value is wrapped as an NGUI colour tag, and [-]
                // closes it.
                string name = "NoManLandEctypeNameCalar" + EctypeNoManLandInfoIndex;
                CData_ParameterConfig_Element elem = CData_ParameterConfig.GetInstance().GetValue_ByIndex(name);
                if (!elem.GetError())
                {
                    str = "[" + elem.m_Value + "]" + str + "[-]";
                }

                info.m_Label_MonsterName.text = str;
            }
            //显示难度
            info.m_Sprite_DiffFram_1.gameObject.SetActive(1 == EctypeNoManLandInfoIndex);
            info.m_Sprite_DiffFram_2.gameObject.SetActive(2 == EctypeNoManLandInfoIndex);
            info.m_Sprite_DiffFram_3.gameObject.SetActive(3 == EctypeNoManLandInfoIndex);
            info.m_Label_MonsterDiffText_1.gameObject.SetActive(1 == EctypeNoManLandInfoIndex);
            info.m_Label_MonsterDiffText_2.gameObject.SetActive(2 == EctypeNoManLandInfoIndex);
            info.m_Label_MonsterDiffText_3.gameObject.SetActive(3 == EctypeNoManLandInfoIndex);

            UIEventListener.Get(info.m_Button_EctypeEnter).onClick = OnBtnEnter;
            // Stores the zero-based row for the detail frame; it matches the value stored in
            // m_GetNoManLandInfoInfos for the same entry.
            m_GetNoManLandBtnInfos.Add(info.m_Button_EctypeEnter, EctypeNoManLandInfoIndex - 1);
        }
    }

    void OnBtnEnter(GameObject go)
    {
        int nIndex = m_GetNoManLandBtnInfos[go];
        Mgr.UI.Active(FrameID.FRAME_ECTYPENOMANLANDINFO, nIndex, true, eUIPrioType.Prio_Default);
    }

    private void SendMsgGetRankList()
    {
        //消息结构
        C2SMsgReqNomanlandRank msg = new C2SMsgReqNomanlandRank();
        // Asks for the base ranking info in this request.
        msg.m_bBaseInfo = true;
        object[] param = { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_NOMANLAND_RANK, param);
    }

    /// <summary>
    /// At exactly the start hour, minute 0, second 1, it re-requests the enemy info. Out of the
    /// window it switches to the closed layout and calls Clear on every tick.
    /// </summary>
    void CalTime()//注意时间的真实性
    {
        DateTime tmpTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        if (tmpTime.Hour == NoManLandStartTime && tmpTime.Minute == 0 && tmpTime.Second == 1)
        {
            SendGetNomanlandInfoMsg();
        }
        if (IsInActTime())
        {
            m_UIInfo.m_NoManland_OutTime.SetActive(false);
            m_UIInfo.m_GameObject_Time.SetActive(true);
            m_UIInfo.m_GameObject_Score.SetActive(true);
            m_UIInfo.m_GameObject_EctypeEnterPos.SetActive(true);
            m_UIInfo.m_GameObject_Refresh.SetActive(true);
        }
        else
        {
            m_UIInfo.m_NoManland_OutTime.SetActive(true);
            m_UIInfo.m_GameObject_Time.SetActive(false);
            m_UIInfo.m_GameObject_Score.SetActive(false);
            Clear();
            m_UIInfo.m_GameObject_EctypeEnterPos.SetActive(false);
            m_UIInfo.m_GameObject_Refresh.SetActive(false);
        }
    }

    /// <summary>
    /// The window is half-open, [start, end) in server-zone hours. With 12 and 22, 21:59 is open,
    /// while 22:00 and 11:59 are closed.
    /// </summary>
    public bool IsInActTime()
    {
        bool bInTime = true;

        DateTime tmpTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());

        if (bInTime)
        {
            if (tmpTime.Hour < NoManLandStartTime || tmpTime.Hour >= NoManLandEndTime)
            {
                bInTime = false;
            }
        }
        return bInTime;
    }
    public override void Update()
    {
        // Runs CalTime only after more than one second has passed since the last run.
        if (Time.time - fTimeTemp > 1f)
        {
            CalTime();
            fTimeTemp = Time.time;
        }
    }

    // 单个挑战者信息面板

    public class UINoManLandRankInfo : MonoBehaviour
    {
        /// <summary>
        /// Label references for one rank row, assigned on the template and read from each clone.
        /// </summary>
        public UILabel m_Label_ScoreRankPlayerName;
        public UILabel m_Label_ScoreRankPlayerNum;
        public UILabel m_Label_ScoreRanking;
    }
    /// <summary>
    /// Holds the references for one enemy entry: name, level, head sprite, enter button, and the
    /// three difficulty frames and texts, only one pair of which shows.
    /// </summary>
    public class UINoManLandInfo : MonoBehaviour
    {
        public UILabel m_Label_MonsterName;
        public UILabel m_Label_MonsterDiffText_1;
        public UILabel m_Label_MonsterDiffText_2;
        public UILabel m_Label_MonsterDiffText_3;
        public UISprite m_Sprite_MonsterHead;
        public UISprite m_Sprite_DiffFram_1;
        public UISprite m_Sprite_DiffFram_2;
        public UISprite m_Sprite_DiffFram_3;
        public GameObject m_Button_EctypeEnter;
        public UILabel m_Label_MonsterLv;
    }
    public Dictionary<int, PoolNomanlandScoreTop> m_NomanlandScoreTopInfos = new Dictionary<int, PoolNomanlandScoreTop>();
    /// <summary>
    /// Keyed by int, and enumerated in order by CreateNomanlandRankInfo to build the rank rows.
    /// </summary>
    public Dictionary<int, NomanlandScoreBaseInfo> m_NomanlandScoreBaseInfos = new Dictionary<int, NomanlandScoreBaseInfo>();
}
