/*
 * Runs the union home screen panel. ActiveComplete calls InitViewData, which builds the button
 * pairs, binds click handlers, picks the starting PvP tab and fills every label from the shared
 * UnitySystemConf.SystemData union record through UpdateBuildInfo. Most handlers only build a
 * request object and send it through AppInvoker.CallServer. The public methods such as
 * UpdateApplyList, RemoveApplyList, SetUnionDynNews, SetTopInfo, NoticeSucess and
 * ChangeDeclareSucess take lists or flags from outside and rebuild the matching widgets. Three
 * dictionaries keyed by account ID tie each applicant to its row and to its agree and refuse
 * buttons, so a clicked button leads back to an account. DeActive destroys the rows and news
 * labels created while the panel was open.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

internal class CUnionBuild : UIBasePanel
{
    /// <summary>
    /// Account ID to the applicant row that UpdateApplyList instantiated. ClearApplyList and
    /// RemoveApplyList destroy rows from here, and RemoveApplyList lays the remaining rows out
    /// again in the order this map enumerates them.
    /// </summary>
    private Dictionary<uint, GameObject> m_ApplyList = new Dictionary<uint, GameObject>();
    /// <summary>
    /// Account ID to that applicant's agree button. OnAgree searches it by value to find which
    /// account was clicked. It is cleared together with m_ApplyList.
    /// </summary>
    private Dictionary<uint, GameObject> m_AgreeList = new Dictionary<uint, GameObject>();
    /// <summary>
    /// Account ID to that applicant's refuse button. OnRefuse searches it by value, the same way
    /// OnAgree uses m_AgreeList.
    /// </summary>
    private Dictionary<uint, GameObject> m_RefuseList = new Dictionary<uint, GameObject>();
    /// <summary>
    /// Account ID to the successor button in the leader-quit dialog. LeaderQuitUnionUI fills it and
    /// OnSelect reads it back to set nextLeaderId.
    /// </summary>
    private Dictionary<uint, GameObject> m_SelectInfoList = new Dictionary<uint, GameObject>();
    /// <summary>
    /// News labels cloned by SetUnionDynNews. OnCloseDyn destroys them and empties this list.
    /// </summary>
    private List<GameObject> m_DyncList = new List<GameObject>();
    /// <summary>
    /// Each entry is [tab button, tab content] for the two PvP tabs. InitViewData builds it and
    /// DeActive clears it, so OnUnionPVP only works after InitViewData has run for the current
    /// activation.
    /// </summary>
    private List<GameObject[]> m_PVPBtnFight;
    /// <summary>
    /// Each entry is [successor button, name label object]. Index k is matched to candidate k in
    /// LeaderQuitUnionUI, and InitViewData fills two slots.
    /// </summary>
    private List<GameObject[]> m_NextLeaderMem;
    /// <summary>
    /// Account ID of the chosen successor. OnSelect sets it, OnLeaderSureQuit sends it, and
    /// ClearData resets it to 0.
    /// </summary>
    private uint nextLeaderId;
    /// <summary>
    /// Remembers the applicant red-dot state even while the frame is absent, so SetUI can show it
    /// again when the management controls appear.
    /// </summary>
    public bool canShowApplayRedPoint;
    /// <summary>
    /// Base date that SetUnionTime adds a logout time in seconds to.
    /// </summary>
    private DateTime dt_smc = new DateTime(0x7b2, 1, 1);
    /// <summary>
    /// Time.time of the last CalTime run. Update compares against it so CalTime runs at most about
    /// once per second.
    /// </summary>
    private float fTimeTemp;
    /// <summary>
    /// Hour read from the UnionDayMatchEndTime config in InitViewData. It stays 0 if that entry is
    /// missing.
    /// </summary>
    private int nUnionActEndTime;
    /// <summary>
    /// Last computed level-up red-dot state. It starts true until UnionLvlupBtnRedPoint recomputes
    /// it.
    /// </summary>
    public bool canShowPrayRedPoint = true;
    /// <summary>
    /// The four labels that SetTopInfo fills in order. Entries of its input beyond this count are
    /// ignored.
    /// </summary>
    private List<UILabel> m_TopInfos;
    /// <summary>
    /// Set once the top title's starting position has been captured, so later SetScreenAdapt calls
    /// reuse that base position.
    /// </summary>
    private bool bInitScreenAdapt;
    /// <summary>
    /// Starting local position of the top title. SetScreenAdapt always offsets from this value, so
    /// repeated calls do not add up.
    /// </summary>
    private Vector3 m_TopBGVec3;
    /// <summary>
    /// Starting local position of the news scroll list. OnCloseDyn restores it after
    /// SetUnionDynNews or scrolling has moved the list.
    /// </summary>
    private Vector3 resetPos = Vector3.zero;
    /// <summary>
    /// Latches true when any RemoveApplyList call passes option true. OnCloseApplyList then asks
    /// the CUnion panel to reload union data.
    /// </summary>
    private bool isNeedRefresh;

    /// <summary>
    /// Sets the base flags bHistory and bFullScreenUI. The other arguments go unchanged to
    /// UIBasePanel.
    /// </summary>
    public CUnionBuild(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
        base.bHistory = true;
        base.bFullScreenUI = true;
    }

    /// <summary>
    /// Order matters here. The news list position is saved before anything moves it. The view is
    /// built next. The resource bar is activated before it is told to show the union coin. Then the
    /// red dots, the top-info request and the chat badge are refreshed.
    /// </summary>
    protected override void ActiveComplete()
    {
        // Must run before SetUnionDynNews can move the list to zero, otherwise OnCloseDyn would
        // restore the wrong position.
        this.resetPos = this.UnionBuildInfo.m_DynList.transform.localPosition;
        // Starts Update's one-second interval from the moment of activation.
        this.fTimeTemp = Time.time;
        base.ActiveComplete();
        this.InitViewData();
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_Union);
        this.RefreshUnionShopRedPoint();
        this.UnionLvlupBtnRedPoint();
        this.SendTopInfo();
        this.SetUnionChat(true);
    }

    /// <summary>
    /// Re-requests union info when the server-zone clock reads exactly nUnionActEndTime:00:01. For
    /// example, with an end hour of 20 the trigger time is 20:00:01. Hour, minute and second must
    /// all match, so the request is sent only when an Update-driven call falls within that single
    /// second.
    /// </summary>
    private void CalTime()
    {
        DateTime time = CTools.Instance().TransTimeToServerZone((int) CTools.Instance().GetSeverTime());
        if (((time.Hour == this.nUnionActEndTime) && (time.Minute == 0)) && (time.Second == 1))
        {
            GameAllEx.Instance.SendUnionInfoMsg();
        }
    }

    /// <summary>
    /// Destroys each applicant row that still exists, then empties all three applicant maps
    /// together so the agree and refuse maps stay in step with m_ApplyList.
    /// </summary>
    private void ClearApplyList()
    {
        using (Dictionary<uint, GameObject>.Enumerator enumerator = this.m_ApplyList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<uint, GameObject> pair = enumerator.Current;
                // Unity's overloaded equality treats a destroyed object as null, so rows that were
                // already destroyed are skipped.
                if (pair.Value != null)
                {
                    UnityEngine.Object.Destroy(pair.Value);
                }
            }
        }
        // The agree and refuse maps hold buttons, not rows, so they are only cleared and their
        // buttons are not destroyed here.
        this.m_ApplyList.Clear();
        this.m_AgreeList.Clear();
        this.m_RefuseList.Clear();
    }

    /// <summary>
    /// Resets the leader-quit dialog: forgets the chosen successor and the candidate map, then
    /// hides the dialog. OnLeaderCancleQuit uses it.
    /// </summary>
    public void ClearData()
    {
        this.nextLeaderId = 0;
        this.m_SelectInfoList.Clear();
        this.UnionBuildInfo.m_GameObject_UnionLeaderQuit.SetActive(false);
    }

    /// <summary>
    /// Undoes activation. It switches the resource bar back to no special coin, destroys the
    /// applicant rows, drops the PvP tab pairs, closes the news list and destroys its labels, and
    /// clears the top-info labels. InitViewData rebuilds the pairs and the top-info labels on the
    /// next activation.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
        this.ClearApplyList();
        // InitViewData creates this list again on every activation, so clearing it here loses
        // nothing.
        this.m_PVPBtnFight.Clear();
        this.OnCloseDyn(null);
        if (this.m_TopInfos != null)
        {
            this.m_TopInfos.Clear();
        }
    }

    /// <summary>
    /// Finds a clicked button by comparing it against each value and returns that entry's key. It
    /// returns 0 when the button is not in the map. Example: for {1001: A, 1002: B}, passing B
    /// returns 1002.
    /// </summary>
    private uint GetApplyUserID(GameObject go, Dictionary<uint, GameObject> dicList)
    {
        using (Dictionary<uint, GameObject>.Enumerator enumerator = dicList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<uint, GameObject> pair = enumerator.Current;
                if (pair.Value == go)
                {
                    return pair.Key;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Maps the three union positions to the config keys UnionPosition1, UnionPosition2 and
    /// UnionPosition3, then returns the localized name for that key. Any other position leaves the
    /// key empty.
    /// </summary>
    private string GetUnionPositionByNum(CUnion.UNION_POSITION position)
    {
        string index = string.Empty;
        string textTips = string.Empty;
        switch (position)
        {
            case CUnion.UNION_POSITION.UP_Legatus:
                index = "UnionPosition1";
                break;

            case CUnion.UNION_POSITION.UP_Deputy:
                index = "UnionPosition2";
                break;

            case CUnion.UNION_POSITION.UP_Member:
                index = "UnionPosition3";
                break;
        }
        // The lookup result is read without the GetError check that other config reads in this
        // class use.
        return DataHelper.GetValue_ByIndex_AttributeName(index).m_Name;
    }

    /// <summary>
    /// Builds the view for one activation. It groups the paired widgets, binds the fixed buttons,
    /// hides the sub-dialogs, fills the labels, opens the default PvP tab, requests the member list
    /// and reads the daily end hour for CalTime.
    /// </summary>
    private void InitViewData()
    {
        // In each pair, element 0 is the clickable object that OnSelect and OnUnionPVP compare
        // clicks against, and element 1 is the object it controls.
        List<GameObject[]> list = new List<GameObject[]>();
        list.Add(new GameObject[] { this.UnionBuildInfo.m_Button_NextLeader1, this.UnionBuildInfo.m_Label_NextLeader1.gameObject });
        list.Add(new GameObject[] { this.UnionBuildInfo.m_Button_NextLeader2, this.UnionBuildInfo.m_Label_NextLeader2.gameObject });
        this.m_NextLeaderMem = list;
        list = new List<GameObject[]>();
        list.Add(new GameObject[] { this.UnionBuildInfo.m_Button_PvP1, this.UnionBuildInfo.m_GameObject_PvP1 });
        list.Add(new GameObject[] { this.UnionBuildInfo.m_Button_PvP2, this.UnionBuildInfo.m_GameObject_PvP2 });
        this.m_PVPBtnFight = list;
        List<UILabel> list2 = new List<UILabel>();
        list2.Add(this.UnionBuildInfo.m_Label_NoName1);
        list2.Add(this.UnionBuildInfo.m_Label_NoName2);
        list2.Add(this.UnionBuildInfo.m_Label_NoName3);
        list2.Add(this.UnionBuildInfo.m_Label_NoName4);
        this.m_TopInfos = list2;
        // Assigning onClick replaces any earlier handler, so binding again on each activation does
        // not stack handlers.
        UIEventListener.Get(this.UnionBuildInfo.m_CloseButton).onClick = new UIEventListener.VoidDelegate(this.OnBack);
        UIEventListener.Get(this.UnionBuildInfo.m_Button_UnionDyn).onClick = new UIEventListener.VoidDelegate(this.OnUnionDyn);
        UIEventListener.Get(this.UnionBuildInfo.m_Button_UnionPlayerList).onClick = new UIEventListener.VoidDelegate(this.OnUnionMember);
        UIEventListener.Get(this.UnionBuildInfo.m_Button_Quit).onClick = new UIEventListener.VoidDelegate(this.OnQuit);
        UIEventListener.Get(this.UnionBuildInfo.m_Button_UnionRankList).onClick = new UIEventListener.VoidDelegate(this.OnRankList);
        UIEventListener.Get(this.UnionBuildInfo.m_Button_UnionSacred).onClick = new UIEventListener.VoidDelegate(this.OnUnionSacred);
        UIEventListener.Get(this.UnionBuildInfo.m_Button_CloseUpl).onClick = new UIEventListener.VoidDelegate(this.OnCloseApplyList);
        UIEventListener.Get(this.UnionBuildInfo.m_Button_UnionLevelup).onClick = new UIEventListener.VoidDelegate(this.OnLvlUpUnion);
        UIEventListener.Get(this.UnionBuildInfo.m_Button_UnionShop).onClick = new UIEventListener.VoidDelegate(this.OnUnionShop);
        UIEventListener.Get(this.UnionBuildInfo.m_Button_Top10).onClick = new UIEventListener.VoidDelegate(this.OnTop10);
        UIEventListener.Get(this.UnionBuildInfo.m_Button_UnionHelp).onClick = new UIEventListener.VoidDelegate(this.OnHelp);
        UIEventListener.Get(this.UnionBuildInfo.m_Button_UnionChat).onClick = new UIEventListener.VoidDelegate(this.OnUnionChat);
        // Both PvP tab buttons share OnUnionPVP, which tells them apart by the GameObject passed
        // in.
        for (int i = 0; i < this.m_PVPBtnFight.Count; i++)
        {
            UIEventListener.Get(this.m_PVPBtnFight[i][0]).onClick = new UIEventListener.VoidDelegate(this.OnUnionPVP);
        }
        this.UnionBuildInfo.m_GameObject_UnionPlayerList.SetActive(false);
        this.UnionBuildInfo.m_Button_Manifeste.SetActive(false);
        this.UnionBuildInfo.m_GameObject_UnionQuit.SetActive(false);
        this.UnionBuildInfo.m_GameObject_UnionDyn.SetActive(false);
        this.UpdateBuildInfo();
        // The daily tab is the default. The final tab is preselected only when the final-open flag
        // is 1, the union rank is 1 to 4, and the local day is Saturday or Sunday. Example: flag
        // 1, rank 3, Saturday selects PvP2. Rank 0 or a weekday keeps PvP1.
        GameObject key = this.UnionBuildInfo.m_Button_PvP1;
        bool flag2 = UnitySystemConf.SystemData.m_unionPvpFinalOpenFlag == 1;
        // Rank 0 is excluded explicitly, so the accepted range is 1 through 4.
        bool flag3 = (UnitySystemConf.SystemData.m_UnionInfo.m_usRank != 0) && (UnitySystemConf.SystemData.m_UnionInfo.m_usRank < 5);
        uint severTime = CTools.Instance().GetSeverTime();
        DateTime time = new DateTime(0x7b2, 1, 1);
        // Server seconds are added to the fixed base date and converted with ToLocalTime, so this
        // weekday follows the device's time zone. CalTime and OpenActDay use TransTimeToServerZone
        // instead.
        time = time.AddSeconds((double) severTime).ToLocalTime();
        bool flag4 = (time.DayOfWeek == DayOfWeek.Saturday) || (time.DayOfWeek == DayOfWeek.Sunday);
        if ((flag2 && flag3) && flag4)
        {
            key = this.UnionBuildInfo.m_Button_PvP2;
        }
        // Called directly with the chosen button so the tab state, labels and enter button are set
        // before the player clicks anything.
        this.OnUnionPVP(key);
        // Passing null sends the member request without opening FRAME_UNIONPLAYERLIST, because
        // OnUnionMember opens that frame only for a non-null sender.
        this.OnUnionMember(null);
        // int.Parse throws if the config value is not an integer. If the entry is missing,
        // nUnionActEndTime keeps the value it already had.
        CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchEndTime");
        if (!element.GetError())
        {
            this.nUnionActEndTime = int.Parse(element.m_Value);
        }
    }

    /// <summary>
    /// Runs the base view setup and adjusts the top title for the screen. It then shows the
    /// double-reward mark for active ID 5 and fills the PvP level-limit notice text.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        this.SetScreenAdapt();
        // The mark shows when any configured weekday equals today and the multiplier is not 1.
        // Example: m_Week {6, 7}, today 6 and m_Multiple 2 give true. The |= keeps true once a day
        // has matched.
        int weekDayToday = GameUtility.GetInstance().GetWeekDayToday();
        CData_ActiveDouble_Element element = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(5);
        bool active = false;
        if (!element.GetError())
        {
            for (int i = 0; i < element.m_Week.Length; i++)
            {
                active |= (element.m_Week[i] == weekDayToday) && (element.m_Multiple != 1);
            }
        }
        this.UnionBuildInfo.m_GameObject_DoubleMark.SetActive(active);
        CData_AttributeName_Element element2 = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionTextPvpNeedLv");
        if (!element2.GetError())
        {
            // Puts the level limit into the notice's %d. OnUnionPVP decides whether the notice is
            // visible. int.Parse throws if the limit entry is not an integer.
            int num3 = int.Parse(CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionPvpLevelLimit").m_Value);
            this.UnionBuildInfo.m_Label_UnionPvP1Notice.text = SystemTextManager.ModifyString(element2.m_Name, "%d", new object[] { num3 });
        }
    }

    /// <summary>
    /// Opens the leader's quit dialog. Members with job 5 become successor candidates, one per
    /// slot. When candidates exist, confirm is blocked until OnSelect picks one. When there are
    /// none, the text tells apart a leader who is alone from one whose members are all other jobs.
    /// </summary>
    private void LeaderQuitUnionUI()
    {
        UIEventListener.Get(this.UnionBuildInfo.m_Button_ULQuitConfirm).onClick = new UIEventListener.VoidDelegate(this.OnLeaderSureQuit);
        UIEventListener.Get(this.UnionBuildInfo.m_Button_ULQuitCanel).onClick = new UIEventListener.VoidDelegate(this.OnLeaderCancleQuit);
        this.UnionBuildInfo.m_GameObject_UnionLeaderQuit.SetActive(true);
        // Resets both slots to enabled and hidden, which undoes a selection left from an earlier
        // opening. Only slots that get a candidate below are shown again.
        for (int i = 0; i < this.m_NextLeaderMem.Count; i++)
        {
            this.m_NextLeaderMem[i][0].GetComponent<UIButton>().isEnabled = true;
            this.m_NextLeaderMem[i][0].SetActive(false);
        }
        List<CGroupPlayerDBData> list = new List<CGroupPlayerDBData>();
        // Only job value 5 qualifies. UpdateBuildInfo also treats job 5, together with 10, as able
        // to manage the union.
        for (int j = 0; j < UnitySystemConf.SystemData.m_MemberList.Count; j++)
        {
            if (UnitySystemConf.SystemData.m_MemberList[j].m_ucJob == 5)
            {
                list.Add(UnitySystemConf.SystemData.m_MemberList[j]);
            }
        }
        CData_AttributeName_Element element = null;
        // The confirm collider is switched off, so the leader cannot confirm until OnSelect
        // switches it back on after a successor is picked.
        if (list.Count > 0)
        {
            this.UnionBuildInfo.m_Button_ULQuitConfirm.GetComponent<BoxCollider>().enabled = false;
            element = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionLeaderQuit1");
            if (!element.GetError())
            {
                this.UnionBuildInfo.m_Label_ULQuitDec.text = element.m_Name;
            }
            this.UnionBuildInfo.m_NextLeaderList.SetActive(true);
        }
        else
        {
            this.UnionBuildInfo.m_NextLeaderList.SetActive(false);
            // A member count of 1 means the leader is the only member, which uses the
            // UnionLeaderQuit3 text. Otherwise UnionLeaderQuit2 is used. The confirm collider
            // keeps whatever state it already had.
            if (UnitySystemConf.SystemData.m_MemberList.Count == 1)
            {
                element = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionLeaderQuit3");
            }
            else
            {
                element = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionLeaderQuit2");
            }
            if (!element.GetError())
            {
                this.UnionBuildInfo.m_Label_ULQuitDec.text = element.m_Name;
            }
        }
        // Candidate k goes in slot k. Its name goes in element 1, and its account ID is stored
        // against the button so OnSelect can tell who was picked.
        this.m_SelectInfoList.Clear();
        for (int k = 0; k < list.Count; k++)
        {
            this.m_NextLeaderMem[k][0].SetActive(true);
            this.m_NextLeaderMem[k][1].GetComponent<UILabel>().text = list[k].m_szName;
            UIEventListener.Get(this.m_NextLeaderMem[k][0]).onClick = new UIEventListener.VoidDelegate(this.OnSelect);
            CGroupPlayerDBData local1 = list[k];
            // Add throws if the same account is already present. The map is emptied before this
            // loop so the dialog can be reopened.
            this.m_SelectInfoList.Add(local1.m_uiAccountID, this.m_NextLeaderMem[k][0]);
        }
    }

    /// <summary>
    /// Returns the day interval between the current server-zone time and a reference time that
    /// starts at a fixed offset after m_uiOpenServerTime. The reference time is moved forward until
    /// its server-zone day falls between Monday and Friday.
    /// </summary>
    private int OpenActDay()
    {
        int num = 0;
        DateTime time = CTools.Instance().TransTimeToServerZone((int) CTools.Instance().GetSeverTime());
        // Fixed offset applied to the open-server time before the weekday check.
        uint num2 = UnitySystemConf.SystemData.m_uiOpenServerTime + 0x93a80;
        // At most four fixed steps are taken. If none of them reaches Monday to Friday, the value
        // after the fourth step is used.
        for (int i = 0; i < 4; i++)
        {
            DateTime time2 = CTools.Instance().TransTimeToServerZone((int) num2);
            if ((time2.DayOfWeek >= DayOfWeek.Monday) && (time2.DayOfWeek <= DayOfWeek.Friday))
            {
                break;
            }
            num2 += 0x15180;
        }
        // GetDayInterval receives the current time as a stamp, the reference time and a further
        // constant, and its result is returned unchanged.
        num = (int) CTools.Instance().GetDayInterval(CTools.Instance().GenerateTimeStamp_Int64(time), num2, 0x4650);
        return num;
    }

    /// <summary>
    /// Looks up the account from the clicked agree button and sends the apply-processing request
    /// with m_ucOp 0. OnRefuse sends the same message with 1. This method does not remove the row;
    /// RemoveApplyList does that.
    /// </summary>
    private void OnAgree(GameObject go)
    {
        uint applyUserID = this.GetApplyUserID(go, this.m_AgreeList);
        CSMsgRequestJoinGroupApplyProc proc = new CSMsgRequestJoinGroupApplyProc();
        proc.m_uiAccountID = applyUserID;
        proc.m_ucOp = 0;
        object[] objArray1 = new object[] { proc };
        AppInvoker.CallServer(0x4ca, objArray1);
    }

    /// <summary>
    /// Sends an empty apply-processing request under a different message ID from OnAgree.
    /// UpdateApplyList builds the list from the data it is given.
    /// </summary>
    private void OnApplyList(GameObject go)
    {
        object[] objArray1 = new object[] { new CSMsgRequestJoinGroupApplyProc() };
        AppInvoker.CallServer(0x4c9, objArray1);
    }

    /// <summary>
    /// Sends the group-tip request only while the player still has a union record. It then closes
    /// this panel and the member-list frame that OnUnionMember may have opened.
    /// </summary>
    private void OnBack(GameObject go)
    {
        if (UnitySystemConf.SystemData.m_UnionInfo != null)
        {
            object[] objArray1 = new object[] { new CSMsgReqGetGroupTip() };
            AppInvoker.CallServer(0x4e8, objArray1);
        }
        this.DeActive();
        Mgr.UI.DeActive(FrameID.FRAME_UNIONPLAYERLIST);
    }

    private void OnCancleQuit(GameObject go)
    {
        this.UnionBuildInfo.m_GameObject_UnionQuit.SetActive(false);
    }

    private void OnCancleUnionDesc(GameObject go)
    {
        this.UnionBuildInfo.m_GameObject_UnionDec.SetActive(false);
    }

    /// <summary>
    /// If an earlier RemoveApplyList call set isNeedRefresh, this asks CUnion to reload union data.
    /// It then hides the list, destroys its rows and clears the applicant red dot.
    /// </summary>
    private void OnCloseApplyList(GameObject go)
    {
        if (this.isNeedRefresh)
        {
            Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION).SendReqUnionData();
        }
        this.UnionBuildInfo.m_GameObject_UnionPlayerList.SetActive(false);
        this.ClearApplyList();
        this.ShowApplyBtnRedPoint(false);
    }

    /// <summary>
    /// Puts the stored declaration back into the input label, so text that was typed but not
    /// confirmed is thrown away.
    /// </summary>
    private void OnCloseDeclareUI(GameObject go)
    {
        this.UnionBuildInfo.m_GameObject_UnionManifeste.SetActive(false);
        this.UnionBuildInfo.m_Label_InputManifeste.text = UnitySystemConf.SystemData.m_UnionInfo.m_szDeclare;
    }

    /// <summary>
    /// Stores the declaration typed in the input, passed through CheckUndueWord, on the shared
    /// union record. It then closes the dialog, which displays the newly stored value.
    /// </summary>
    public void ChangeDeclareSucess()
    {
        UnitySystemConf.SystemData.m_UnionInfo.m_szDeclare = GameUtility.GetInstance().CheckUndueWord(this.UnionBuildInfo.m_Label_InputManifeste.GetComponent<UIInput>().value);
        this.OnCloseDeclareUI(null);
    }

    /// <summary>
    /// Restores the scroll panel's clip offset and the list position saved in ActiveComplete, hides
    /// the dialog, then destroys every cloned news label so the next opening starts empty.
    /// </summary>
    private void OnCloseDyn(GameObject go)
    {
        this.UnionBuildInfo.m_DynList.transform.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        this.UnionBuildInfo.m_DynList.transform.localPosition = this.resetPos;
        this.UnionBuildInfo.m_GameObject_UnionDyn.SetActive(false);
        for (int i = 0; i < this.m_DyncList.Count; i++)
        {
            UnityEngine.Object.Destroy(this.m_DyncList[i].gameObject);
        }
        this.m_DyncList.Clear();
    }

    /// <summary>
    /// Opens the notice editor loaded with the displayed notice after word filtering. The editing
    /// collider is switched on for the time the editor is open.
    /// </summary>
    private void OnChangeUnionDesc(GameObject go)
    {
        string str = GameUtility.GetInstance().CheckUndueWord(this.UnionBuildInfo.m_Label_UnionDecWord.text);
        // The chained assignment puts the same filtered string into both the label and its
        // UIInput.
        this.UnionBuildInfo.m_Label_UnionDec.text = this.UnionBuildInfo.m_Label_UnionDec.GetComponent<UIInput>().value = str;
        this.UnionBuildInfo.m_Label_UnionDec.GetComponent<BoxCollider>().enabled = true;
        this.UnionBuildInfo.m_GameObject_UnionDec.SetActive(true);
    }

    /// <summary>
    /// Measures the trimmed text as UTF-8 bytes, not characters, and sends it only if it fits the
    /// fixed declaration buffer with at least one zero byte left at the end. Characters outside
    /// ASCII take two to four bytes each.
    /// </summary>
    private void OnConfirmDeclare(GameObject go)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(this.UnionBuildInfo.m_Label_InputManifeste.GetComponent<UIInput>().value.Trim());
        // Example with a limit of 64: 63 bytes are sent, and 64 bytes show tip 0x2ef0 instead.
        if (bytes.Length > (CUnionCreate.MAX_GROUP_DECLARE_LENGTH - 1))
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 0x2ef0, null);
        }
        else
        {
            CSMsgReqModifyGroupDeclare declare = new CSMsgReqModifyGroupDeclare();
            // The buffer always has the full fixed length. Bytes after the copied text stay zero.
            declare.m_szDeclare = new byte[CUnionCreate.MAX_GROUP_DECLARE_LENGTH];
            bytes.CopyTo(declare.m_szDeclare, 0);
            object[] objArray1 = new object[] { declare };
            AppInvoker.CallServer(0x4cb, objArray1);
        }
    }

    private void OnHelp(GameObject go)
    {
        int num = 10;
        Mgr.UI.Active(FrameID.FRAME_README, num, true, eUIPrioType.Prio_Default);
    }

    private void OnLeaderCancleQuit(GameObject go)
    {
        this.ClearData();
    }

    /// <summary>
    /// Sends the quit request with the successor's account ID in m_usID, where OnSureQuit puts the
    /// union ID. nextLeaderId stays 0 until OnSelect sets it, and ClearData sets it back to 0.
    /// </summary>
    private void OnLeaderSureQuit(GameObject go)
    {
        CSMsgRequestQuitGroup group = new CSMsgRequestQuitGroup();
        group.m_usID = this.nextLeaderId;
        object[] objArray1 = new object[] { group };
        AppInvoker.CallServer(0x4c5, objArray1);
    }

    private void OnLvlUpUnion(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_UNIONLEVELUP, null, true, eUIPrioType.Prio_Default);
    }

    /// <summary>
    /// Loads the stored declaration into both the input and its label, shows the dialog, and
    /// rebinds close and confirm on each opening. Assigning onClick replaces the earlier handler
    /// rather than adding another.
    /// </summary>
    private void OnModifyDeclare(GameObject go)
    {
        if (UnitySystemConf.SystemData.m_UnionInfo != null)
        {
            UILabel label = this.UnionBuildInfo.m_Label_InputManifeste;
            string str = this.UnionBuildInfo.m_Label_InputManifeste.GetComponent<UIInput>().value = UnitySystemConf.SystemData.m_UnionInfo.m_szDeclare;
            label.text = str;
            this.UnionBuildInfo.m_GameObject_UnionManifeste.SetActive(true);
            UIEventListener.Get(this.UnionBuildInfo.m_Button_Close_Manifeste).onClick = new UIEventListener.VoidDelegate(this.OnCloseDeclareUI);
            UIEventListener.Get(this.UnionBuildInfo.m_Button_ManifesteConfirm).onClick = new UIEventListener.VoidDelegate(this.OnConfirmDeclare);
        }
    }

    /// <summary>
    /// A job value of 10 goes to the leader path with a successor choice. Every other job gets a
    /// plain confirmation. Nothing happens without a union record.
    /// </summary>
    private void OnQuit(GameObject go)
    {
        if (UnitySystemConf.SystemData.m_UnionInfo != null)
        {
            // Job 10 alone takes this path. Job 5, which also gets the management controls, quits
            // like an ordinary member.
            if (UnitySystemConf.SystemData.m_UnionInfo.m_ucJob == 10)
            {
                this.LeaderQuitUnionUI();
            }
            else
            {
                CData_AttributeName_Element element = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionMemberQuit");
                if (!element.GetError())
                {
                    // The config text writes line breaks as the two characters "/n", and they are
                    // replaced here with real newlines.
                    this.UnionBuildInfo.m_Label_UQuitDec.text = element.m_Name.Replace("/n", "\n");
                }
                this.UnionBuildInfo.m_GameObject_UnionQuit.SetActive(true);
                UIEventListener.Get(this.UnionBuildInfo.m_Button_QuitConfirm).onClick = new UIEventListener.VoidDelegate(this.OnSureQuit);
                UIEventListener.Get(this.UnionBuildInfo.m_Button_QuitCanel).onClick = new UIEventListener.VoidDelegate(this.OnCancleQuit);
            }
        }
    }

    /// <summary>
    /// The union rank request goes through the CCommonRankList panel, which is passed the argument
    /// 2.
    /// </summary>
    private void OnRankList(GameObject go)
    {
        Mgr.UI.GetPanel<CCommonRankList>(FrameID.FRAME_COMMONRANKLIST).SendGetUnionRankInfoMsg(2);
    }

    /// <summary>
    /// Works like OnAgree, but looks up the account in m_RefuseList and sends m_ucOp 1.
    /// </summary>
    private void OnRefuse(GameObject go)
    {
        uint applyUserID = this.GetApplyUserID(go, this.m_RefuseList);
        CSMsgRequestJoinGroupApplyProc proc = new CSMsgRequestJoinGroupApplyProc();
        proc.m_uiAccountID = applyUserID;
        proc.m_ucOp = 1;
        object[] objArray1 = new object[] { proc };
        AppInvoker.CallServer(0x4ca, objArray1);
    }

    /// <summary>
    /// Shows the clicked slot as selected by disabling its button and enabling the others. It
    /// switches on the confirm collider and sets nextLeaderId to the account mapped to that button.
    /// Example: with A in slot 0 and B in slot 1, clicking slot 1 disables it, re-enables slot 0
    /// and sets nextLeaderId to B's account.
    /// </summary>
    private void OnSelect(GameObject go)
    {
        for (int i = 0; i < this.m_NextLeaderMem.Count; i++)
        {
            if (this.m_NextLeaderMem[i][0] == go)
            {
                this.UnionBuildInfo.m_Button_ULQuitConfirm.GetComponent<BoxCollider>().enabled = true;
                // Only a slot that holds a candidate stays disabled as the selection.
                if (this.m_SelectInfoList.ContainsValue(go))
                {
                    this.m_NextLeaderMem[i][0].GetComponent<UIButton>().isEnabled = false;
                }
                this.UnionBuildInfo.m_Button_QuitConfirm.SetActive(true);
            }
            else
            {
                this.m_NextLeaderMem[i][0].GetComponent<UIButton>().isEnabled = true;
            }
        }
        // If the clicked button is not in the map, nextLeaderId keeps its earlier value.
        using (Dictionary<uint, GameObject>.Enumerator enumerator = this.m_SelectInfoList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<uint, GameObject> pair = enumerator.Current;
                if (pair.Value == go)
                {
                    this.nextLeaderId = pair.Key;
                }
            }
        }
    }

    /// <summary>
    /// Hides the confirmation and sends the quit request carrying the union's own ID. Nothing is
    /// sent without a union record.
    /// </summary>
    private void OnSureQuit(GameObject go)
    {
        if (UnitySystemConf.SystemData.m_UnionInfo != null)
        {
            this.UnionBuildInfo.m_GameObject_UnionQuit.SetActive(false);
            CSMsgRequestQuitGroup group = new CSMsgRequestQuitGroup();
            group.m_usID = UnitySystemConf.SystemData.m_UnionInfo.m_usID;
            object[] objArray1 = new object[] { group };
            AppInvoker.CallServer(0x4c5, objArray1);
        }
    }

    /// <summary>
    /// Applies the same UTF-8 byte limit as OnConfirmDeclare, using MAX_GROUP_NOTICE_LENGTH. The
    /// editor closes only when the request is sent, so text that is too long stays open for editing
    /// after tip 0x2ef1.
    /// </summary>
    private void OnSureUnionDesc(GameObject go)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(this.UnionBuildInfo.m_Label_UnionDec.GetComponent<UIInput>().value.Trim());
        // Example with a limit of 128: up to 127 bytes pass.
        if (bytes.Length > (CUnionCreate.MAX_GROUP_NOTICE_LENGTH - 1))
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 0x2ef1, null);
        }
        else
        {
            CSMsgReqModifyGroupNotice notice = new CSMsgReqModifyGroupNotice();
            notice.m_szNotice = new byte[CUnionCreate.MAX_GROUP_NOTICE_LENGTH];
            bytes.CopyTo(notice.m_szNotice, 0);
            object[] objArray1 = new object[] { notice };
            AppInvoker.CallServer(0x4cc, objArray1);
            this.UnionBuildInfo.m_GameObject_UnionDec.SetActive(false);
        }
    }

    /// <summary>
    /// Stores the raw input text as the notice but displays the word-filtered version.
    /// UpdateBuildInfo filters the same stored value each time it refreshes.
    /// </summary>
    public void NoticeSucess()
    {
        UnitySystemConf.SystemData.m_UnionInfo.m_szNotice = this.UnionBuildInfo.m_Label_UnionDec.GetComponent<UIInput>().value;
        string str = GameUtility.GetInstance().CheckUndueWord(UnitySystemConf.SystemData.m_UnionInfo.m_szNotice);
        this.UnionBuildInfo.m_Label_UnionDecWord.text = str;
    }

    private void OnTop10(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_UNITIONPVPRANK, 0, true, eUIPrioType.Prio_Default);
    }

    private void OnUnionActivity(GameObject go)
    {
    }

    /// <summary>
    /// Activates the chat frame in army-chat mode only when GetPanel returns a panel for that
    /// frame.
    /// </summary>
    private void OnUnionChat(GameObject go)
    {
        CreatePlayerChat panel = Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);
        if (panel != null)
        {
            Mgr.UI.Active(FrameID.FRAME_CREATEPLAERCHAT, CreatePlayerChat.ChatType.Armychat, true, eUIPrioType.Prio_Default);
        }
    }

    /// <summary>
    /// Shows the news dialog with the template label hidden. SetUnionDynNews clones that template
    /// once per news item. The close button is bound again on each opening.
    /// </summary>
    private void OnUnionDyn(GameObject go)
    {
        this.UnionBuildInfo.m_GameObject_UnionDyn.SetActive(true);
        this.UnionBuildInfo.m_Label_DynDec.gameObject.SetActive(false);
        UIEventListener.Get(this.UnionBuildInfo.m_Button_CloseDyn).onClick = new UIEventListener.VoidDelegate(this.OnCloseDyn);
        CSMsgReqGetGroupNewsList msg = new CSMsgReqGetGroupNewsList();
        object[] objArray1 = new object[] { msg };
        AppInvoker.CallServer(0x4e6, objArray1);
    }

    /// <summary>
    /// Always sends the member request. A null sender, as InitViewData uses, skips opening the
    /// member-list frame.
    /// </summary>
    private void OnUnionMember(GameObject go)
    {
        object[] objArray1 = new object[] { new CSMsgRequestGetGroupMembers() };
        AppInvoker.CallServer(0x4c4, objArray1);
        if (go != null)
        {
            Mgr.UI.Active(FrameID.FRAME_UNIONPLAYERLIST, null, true, eUIPrioType.Prio_Default);
        }
    }

    /// <summary>
    /// Switches to tab go: the matching button is disabled as the current tab and its content is
    /// shown. The daily tab then chooses between its normal block and a not-yet-open block. The
    /// final tab chooses a tip and decides whether the enter button is visible.
    /// </summary>
    private void OnUnionPVP(GameObject go)
    {
        int num;
        for (num = 0; num < this.m_PVPBtnFight.Count; num++)
        {
            GameObject obj2 = this.m_PVPBtnFight[num][0];
            GameObject obj3 = this.m_PVPBtnFight[num][1];
            bool flag = obj2 == go;
            obj2.GetComponent<UIButton>().isEnabled = !flag;
            obj3.SetActive(flag);
        }
        num = CTools.Instance().UnionOpenActDay();
        bool flag2 = num > 0;
        // These two lines override the content toggle from the loop for PvP1. Example:
        // UnionOpenActDay returns 3 with PvP1 selected, so the PvP1 content hides, PvPNot7Day
        // shows and the label reads 3.
        this.UnionBuildInfo.m_GameObject_PvP1.SetActive(!flag2 && (go == this.UnionBuildInfo.m_Button_PvP1));
        this.UnionBuildInfo.m_GameObject_PvPNot7Day.SetActive(flag2 && (go == this.UnionBuildInfo.m_Button_PvP1));
        this.UnionBuildInfo.m_Label_LeftDayTime.text = num.ToString();
        if (go == this.UnionBuildInfo.m_Button_PvP1)
        {
            UIEventListener.Get(this.UnionBuildInfo.m_Button_UnionPvP1).onClick = new UIEventListener.VoidDelegate(this.OnUnionPVP1);
            // The limit is parsed again on each call, and int.Parse throws if the entry is missing
            // or not numeric. The notice shows only while the player is below the limit.
            if (UnitySystemConf.SystemData.m_ucLevel >= int.Parse(CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionPvpLevelLimit").m_Value))
            {
                this.UnionBuildInfo.m_Label_UnionPvP1Notice.gameObject.SetActive(false);
            }
            else
            {
                this.UnionBuildInfo.m_Label_UnionPvP1Notice.gameObject.SetActive(true);
            }
        }
        else
        {
            // Same top-four test and local-time weekday as in InitViewData.
            bool flag3 = (UnitySystemConf.SystemData.m_UnionInfo.m_usRank != 0) && (UnitySystemConf.SystemData.m_UnionInfo.m_usRank < 5);
            uint severTime = CTools.Instance().GetSeverTime();
            DateTime time = new DateTime(0x7b2, 1, 1);
            time = time.AddSeconds((double) severTime).ToLocalTime();
            float num3 = 0f;
            CData_ParameterConfig_Element element4 = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchEndTime");
            if (!element4.GetError())
            {
                num3 = float.Parse(element4.m_Value);
            }
            // Friday counts only from the configured end hour onward. With 20, Friday 19:59 gives
            // false and 20:00 gives true. The end hour is 0 when the config entry is missing.
            bool flag4 = (time.DayOfWeek == DayOfWeek.Friday) && (time.Hour >= num3);
            bool flag5 = (time.DayOfWeek == DayOfWeek.Saturday) || (time.DayOfWeek == DayOfWeek.Sunday);
            string str = string.Empty;
            CData_AttributeName_Element element = new CData_AttributeName_Element();
            string textTips = string.Empty;
            bool flag6 = UnitySystemConf.SystemData.m_unionPvpFinalOpenFlag == 1;
            // The branches are tested in order, so a closed final takes priority over rank: a
            // union ranked 2 on a Saturday with the flag at 0 gets UnionFinalPVPNotFull. An open
            // final with a top-four union on Saturday or Sunday matches none of them, and Monday
            // to Thursday never match, so textTips stays empty.
            if (!flag6 && (flag4 || flag5))
            {
                textTips = "UnionFinalPVPNotFull";
            }
            else if (!flag3 && (flag4 || flag5))
            {
                textTips = "UnionFinalPVPNotInFour";
            }
            else if (flag3 && flag4)
            {
                textTips = "UnionFinalPVPWaitEnter";
            }
            element = CData_AttributeName.GetInstance().GetValue_ByIndex(textTips);
            if (!element.GetError())
            {
                str = element.m_Name.Replace("/n", "\n");
            }
            this.UnionBuildInfo.m_Label_UnionFinalPvPInfo.text = str;
            // The enter button appears only when the final is open, the union is in the top four
            // and the day is a weekend. SetActive runs only when the state actually changes.
            bool flag7 = (flag6 && flag3) && flag5;
            if (this.UnionBuildInfo.m_Button_UnionPvP2.activeSelf != flag7)
            {
                this.UnionBuildInfo.m_Button_UnionPvP2.SetActive(flag7);
            }
            UIEventListener.Get(this.UnionBuildInfo.m_Button_UnionPvP2).onClick = new UIEventListener.VoidDelegate(this.OnUnionPVP2);
        }
    }

    /// <summary>
    /// Two gates run before opening the daily PvP frame. First, if the open-server day count is
    /// below UnionDayMatchOpenDelay, tip 0x2ef4 is shown. Second, if the player's level is below
    /// UnionPvpLevelLimit, tip 0x32dd is shown with the limit as its argument. A missing config
    /// entry skips its gate.
    /// </summary>
    private void OnUnionPVP1(GameObject go)
    {
        CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchOpenDelay");
        // Example: a delay of 3 on server day 2 shows the tip, and day 3 moves on to the level
        // gate.
        if (!element.GetError() && (CTools.Instance().GetOpenServerDayNums() < int.Parse(element.m_Value)))
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 0x2ef4, null);
        }
        else
        {
            // Example: limit 30 and player level 25 show the tip with 30. Level 30 opens the
            // frame.
            element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionPvpLevelLimit");
            if (!element.GetError())
            {
                int num4 = int.Parse(element.m_Value);
                if (UnitySystemConf.SystemData.m_ucLevel < num4)
                {
                    object[] args = new object[] { num4 };
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 0x32dd, args);
                    return;
                }
            }
            Mgr.UI.Active(FrameID.FRAME_UNITIONPVP, null, true, eUIPrioType.Prio_Default);
        }
    }

    /// <summary>
    /// Closes this panel before opening the final-match frame.
    /// </summary>
    private void OnUnionPVP2(GameObject go)
    {
        this.DeActive();
        Mgr.UI.Active(FrameID.FRAME_UNIONPVPFINAL, null, true, eUIPrioType.Prio_Default);
    }

    private void OnUnionSacred(GameObject go)
    {
        object[] objArray1 = new object[] { new CSMsgReqGroupBossInfo() };
        AppInvoker.CallServer(0x4f2, objArray1);
    }

    /// <summary>
    /// Asks the union shop panel to open and also sets the shop manager's red mark for entry 8.
    /// </summary>
    private void OnUnionShop(GameObject go)
    {
        Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).ReqForOpenUnionShop();
        Mgr.UI.GetPanel<CShopMgr>(FrameID.FRAME_SHOPMGR).ShowRed(8, true);
    }

    private void OnUnionTerritory(GameObject go)
    {
    }

    /// <summary>
    /// Does nothing when the frame is absent, because UnionBuildInfo then returns null. Otherwise
    /// the dot follows the union shop panel's own red-point check.
    /// </summary>
    public void RefreshUnionShopRedPoint()
    {
        if (this.UnionBuildInfo)
        {
            bool active = Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).IsAchievementRedPointShow();
            this.UnionBuildInfo.m_Sprite_UnionShopRed.gameObject.SetActive(active);
        }
    }

    /// <summary>
    /// isFull closes the whole list at once. Otherwise it destroys the row for accountId if one
    /// exists, lays the remaining rows out again, and closes the list when none are left.
    /// </summary>
    public void RemoveApplyList(uint accountId, bool isFull, bool option)
    {
        if (option)
        {
            // The flag is only ever raised here. Passing false never lowers it.
            this.isNeedRefresh = option;
        }
        if (isFull)
        {
            this.OnCloseApplyList(null);
        }
        else
        {
            if (this.m_ApplyList.ContainsKey(accountId))
            {
                UnityEngine.Object.Destroy(this.m_ApplyList[accountId]);
                this.m_ApplyList.Remove(accountId);
            }
            int num = 0;
            using (Dictionary<uint, GameObject>.Enumerator enumerator = this.m_ApplyList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<uint, GameObject> pair = enumerator.Current;
                    // Rows are spaced 80 units apart downward from y 200. Three remaining rows get
                    // y 200, 120 and 40.
                    pair.Value.transform.localPosition = new Vector3(0f, (float) (200 - (num * 80)), 0f);
                    num++;
                }
            }
            // Removing the last applicant closes the list through the same path as the close
            // button.
            if (this.m_ApplyList.Count == 0)
            {
                this.OnCloseApplyList(null);
            }
        }
    }

    /// <summary>
    /// Requests the final top-ranking data. SetTopInfo fills the four labels from a list of that
    /// kind.
    /// </summary>
    private void SendTopInfo()
    {
        object[] objArray1 = new object[] { new CSMsgReqFinalTop() };
        AppInvoker.CallServer(0x4ed, objArray1);
    }

    /// <summary>
    /// Moves the top title up or down by m_fAdaptDeltaY when the adapter uses full screen or does
    /// not use camera FOV. It does nothing before the frame exists.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (!(this.UnionBuildInfo == null))
        {
            ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
            if (screenAdapt.m_bUseFullScreen || !screenAdapt.m_bUseCameraFov)
            {
                if (!this.bInitScreenAdapt)
                {
                    this.bInitScreenAdapt = true;
                    this.m_TopBGVec3 = this.UnionBuildInfo.m_TopTitle.transform.localPosition;
                }
                // Example: base y 300 with delta 20 gives 320. A later call with delta 10 gives
                // 310, not 330, because the base is captured only once.
                float x = this.m_TopBGVec3.x;
                float num2 = this.m_TopBGVec3.y + screenAdapt.m_fAdaptDeltaY;
                float z = this.m_TopBGVec3.z;
                this.UnionBuildInfo.m_TopTitle.transform.localPosition = new Vector3(x, num2, z);
            }
        }
    }

    /// <summary>
    /// Fills labels in order up to the label count. Labels beyond the input's length keep their
    /// earlier text.
    /// </summary>
    public void SetTopInfo(STFinalTopInfo[] list)
    {
        for (int i = 0; i < list.Length; i++)
        {
            if (i >= this.m_TopInfos.Count)
            {
                return;
            }
            // Group ID 0 marks an empty place and shows the PVPNoPlayer text.
            if (list[i].m_uiGroupID == 0)
            {
                CData_AttributeName_Element element = CData_AttributeName.GetInstance().GetValue_ByIndex("PVPNoPlayer");
                if (!element.GetError())
                {
                    this.m_TopInfos[i].text = element.m_Name;
                }
            }
            else
            {
                // Decodes exactly m_MAXNAMELENGTH bytes as UTF-8, including any trailing zero
                // bytes in the name buffer.
                this.m_TopInfos[i].text = Encoding.UTF8.GetString(list[i].m_szName, 0, ClientComm.m_MAXNAMELENGTH);
            }
        }
    }

    /// <summary>
    /// Shows or hides the management controls: the apply list, the manifesto and notice editing,
    /// and the notice collider. Handlers are bound only when the controls are shown, and the saved
    /// applicant red-dot state is applied then.
    /// </summary>
    private void SetUI(bool isShow)
    {
        this.UnionBuildInfo.m_Button_ApplyList.SetActive(isShow);
        this.UnionBuildInfo.m_Button_Manifeste.SetActive(isShow);
        this.UnionBuildInfo.m_Button_ChangeUnionDec.SetActive(isShow);
        this.UnionBuildInfo.m_Label_UnionDec.GetComponent<BoxCollider>().enabled = isShow;
        if (isShow)
        {
            // Applies the state that ShowApplyBtnRedPoint recorded while these controls were
            // hidden.
            this.ShowApplyBtnRedPoint(this.canShowApplayRedPoint);
            UIEventListener.Get(this.UnionBuildInfo.m_Button_ApplyList).onClick = new UIEventListener.VoidDelegate(this.OnApplyList);
            UIEventListener.Get(this.UnionBuildInfo.m_Button_Manifeste).onClick = new UIEventListener.VoidDelegate(this.OnModifyDeclare);
            UIEventListener.Get(this.UnionBuildInfo.m_Button_ChangeUnionDec).onClick = new UIEventListener.VoidDelegate(this.OnChangeUnionDesc);
            UIEventListener.Get(this.UnionBuildInfo.m_Button_ChangeConfirm).onClick = new UIEventListener.VoidDelegate(this.OnSureUnionDesc);
            UIEventListener.Get(this.UnionBuildInfo.m_Button_ChangeCanel).onClick = new UIEventListener.VoidDelegate(this.OnCancleUnionDesc);
        }
    }

    /// <summary>
    /// Shows the unread army-chat count and hides the badge when the count is zero. It does nothing
    /// without the frame.
    /// </summary>
    public void SetUnionChat(bool bVisible)
    {
        if (this.UnionBuildInfo)
        {
            this.UnionBuildInfo.m_Label_UnionChatPointNum.text = UnitySystemConf.SystemData.m_lArmyChatInfo.m_unReadChatMsgNum.ToString();
            this.UnionBuildInfo.m_Label_UnionChatPointNum.gameObject.SetActive(0 != UnitySystemConf.SystemData.m_lArmyChatInfo.m_unReadChatMsgNum);
        }
    }

    /// <summary>
    /// Sorts the given list in place, oldest first by m_uiTime, then clones the hidden template
    /// once per item. The list is moved to zero so the first item is at the top, and OnCloseDyn
    /// later restores the saved position.
    /// </summary>
    public void SetUnionDynNews(List<GroupNews> newsList)
    {
        this.UnionBuildInfo.m_DynList.transform.localPosition = Vector3.zero;
        // Sort changes the caller's list, not a copy.
        newsList.Sort(delegate (GroupNews rt1, GroupNews rt2) {
            return rt1.m_uiTime.CompareTo(rt2.m_uiTime);
        });
        for (int i = 0; i < newsList.Count; i++)
        {
            GroupNews dbData = newsList[i];
            GameObject obj2 = (UnityEngine.Object.Instantiate(this.UnionBuildInfo.m_Label_DynDec.gameObject) as GameObject);
            obj2.SetActive(true);
            obj2.transform.parent = this.UnionBuildInfo.m_DynList.transform;
            obj2.transform.localScale = Vector3.one;
            // Items are spaced 90 units apart from y 181: 181, 91, 1, -89 and so on.
            obj2.transform.localPosition = new Vector3(0f, 181f - (i * 90), 0f);
            UILabel lab = obj2.GetComponent<UILabel>();
            this.SetDynTalk(lab, dbData);
            this.m_DyncList.Add(obj2);
        }
    }

    /// <summary>
    /// Builds a line that starts with "MM-dd HH:mm " followed by a text from ShowMessage filled
    /// with trimmed names for the news type. A news type not handled below leaves only the time
    /// prefix. Nothing happens for a null label.
    /// </summary>
    private void SetDynTalk(UILabel lab, GroupNews news)
    {
        if (lab != null)
        {
            DateTime time = GameTimeMgr.Instance.FormatTime(news.m_uiTime);
            // The time comes from GameTimeMgr.FormatTime applied to the news time field.
            string str = time.ToString("MM-dd HH:mm") + " ";
            CData_ShowMessage_Element element = null;
            switch (((CCSMsgResponseGetGroupNewsList.eGroupNewsType) news.uiNewsType))
            {
                case CCSMsgResponseGetGroupNewsList.eGroupNewsType.GNT_ENTER:
                    element = CData_ShowMessage.GetInstance().GetValue_ByID(0x2eea);
                    str = str + string.Format(element.m_Message, CTools.Instance().GetStrTextTrim(news.m_strEnterPlayer));
                    break;

                case CCSMsgResponseGetGroupNewsList.eGroupNewsType.GNT_QUIT:
                    element = CData_ShowMessage.GetInstance().GetValue_ByID(0x2eeb);
                    str = str + string.Format(element.m_Message, CTools.Instance().GetStrTextTrim(news.m_strQuitPlayer));
                    break;

                case CCSMsgResponseGetGroupNewsList.eGroupNewsType.GNT_KICK:
                    element = CData_ShowMessage.GetInstance().GetValue_ByID(0x2eec);
                    str = str + string.Format(element.m_Message, CTools.Instance().GetStrTextTrim(news.m_strKickPlayer));
                    break;

                case CCSMsgResponseGetGroupNewsList.eGroupNewsType.GNT_APPOINT:
                    element = CData_ShowMessage.GetInstance().GetValue_ByID(0x2eed);
                    // An appointment also includes the new position name from
                    // GetUnionPositionByNum.
                    str = str + string.Format(element.m_Message, CTools.Instance().GetStrTextTrim(news.m_strPlayerName), this.GetUnionPositionByNum((CUnion.UNION_POSITION) news.m_ucJob));
                    break;

                case CCSMsgResponseGetGroupNewsList.eGroupNewsType.GNT_PRAY:
                {
                    element = CData_ShowMessage.GetInstance().GetValue_ByID(0x2eee);
                    string textTips = string.Empty;
                    // A prayer shows the title configured for m_ucType, or an empty title if it is
                    // missing, followed by the experience gained.
                    CData_UnionAddExp_Element element2 = CData_UnionAddExp.GetInstance().GetValue_ByType(news.m_ucType);
                    if (!element2.GetError())
                    {
                        textTips = element2.m_Title;
                    }
                    str = str + string.Format(element.m_Message, CTools.Instance().GetStrTextTrim(news.m_strPlayerName), textTips, news.m_uiExp);
                    break;
                }
                // A feed line joins the feeder text, an optional crit text, the experience and
                // contribution text, and then one entry per reward item.
                case CCSMsgResponseGetGroupNewsList.eGroupNewsType.GNT_FEED:
                {
                    int num;
                    string format = string.Empty;
                    List<ItemAward> rewards = news.m_rewards;
                    element = CData_ShowMessage.GetInstance().GetValue_ByID(0x2ee9);
                    // Each reward is formatted as "[color]name[-]" with its count. An item or
                    // template that fails to load is skipped.
                    for (num = 0; num < rewards.Count; num++)
                    {
                        CData_Item_Element element3 = CData_Item.GetInstance().GetValue_ByItemID((int) rewards[num].m_uiItemID);
                        if (!element3.GetError() && !element.GetError())
                        {
                            string color = CTools.Instance().GetColorByQuality(element3.m_Quality);
                            format = format + string.Format(element.m_Message, "[" + color + "]" + element3.m_ItemName + "[-]", rewards[num].m_uiNum);
                        }
                    }
                    string str3 = string.Empty;
                    element = CData_ShowMessage.GetInstance().GetValue_ByID(0x2ee7);
                    if (!element.GetError())
                    {
                        // m_ucCrit values 1, 2 and 3 map to 2, 3 and 10 in the crit text. Any
                        // other positive value keeps 1. A value of 0 leaves the crit text empty.
                        num = 1;
                        if (news.m_feedInfo.m_ucCrit > 0)
                        {
                            switch (news.m_feedInfo.m_ucCrit)
                            {
                                case 1:
                                    num = 2;
                                    break;

                                case 2:
                                    num = 3;
                                    break;

                                case 3:
                                    num = 10;
                                    break;
                            }
                            str3 = string.Format(element.m_Message, num);
                        }
                    }
                    string str4 = string.Empty;
                    element = CData_ShowMessage.GetInstance().GetValue_ByID(0x2ee8);
                    if (!element.GetError())
                    {
                        str4 = string.Format(element.m_Message, news.m_feedInfo.m_uiExp, news.m_feedInfo.m_uiContribution);
                    }
                    string str5 = string.Empty;
                    element = CData_ShowMessage.GetInstance().GetValue_ByID(0x2ee6);
                    if (!element.GetError())
                    {
                        str5 = string.Format(element.m_Message, CTools.Instance().GetStrTextTrim(news.m_feedInfo.m_szName));
                    }
                    // With no crit text the crit part is left out. In both cases the order is
                    // name, crit, experience, items.
                    if (string.IsNullOrEmpty(str3))
                    {
                        str = ((str + str5) + str4) + format;
                    }
                    else
                    {
                        string str6 = str;
                        str = str6 + str5 + str3 + str4 + format;
                    }
                    break;
                }
            }
            lab.text = str;
        }
    }

    /// <summary>
    /// Records the state even when the frame is absent, so SetUI can apply it later.
    /// </summary>
    public void ShowApplyBtnRedPoint(bool showapply)
    {
        this.canShowApplayRedPoint = showapply;
        if (this.UnionBuildInfo)
        {
            this.UnionBuildInfo.m_Sprite_ApplyListRed.gameObject.SetActive(showapply);
        }
    }

    /// <summary>
    /// Records the state in canShowPrayRedPoint and shows it on the level-up button when the frame
    /// exists.
    /// </summary>
    public void ShowLvlupBtnRedPoint(bool isshow)
    {
        this.canShowPrayRedPoint = isshow;
        if (this.UnionBuildInfo)
        {
            this.UnionBuildInfo.m_Sprite_UnionLevelupRed.gameObject.SetActive(isshow);
        }
    }

    /// <summary>
    /// Runs CalTime once more than a second has passed since the last run, then restarts the
    /// interval.
    /// </summary>
    public override void Update()
    {
        if ((Time.time - this.fTimeTemp) > 1f)
        {
            this.CalTime();
            this.fTimeTemp = Time.time;
        }
    }

    /// <summary>
    /// Shows the level-up red dot when any progress threshold for the current level has been
    /// reached while its bit in m_uiBitFlag is still clear, or when bit 4 is clear.
    /// </summary>
    private void UnionLvlupBtnRedPoint()
    {
        bool flag = false;
        CData_UnionExp_Element element = CData_UnionExp.GetInstance().GetValue_ByUnionLevel(UnitySystemConf.SystemData.m_UnionInfo.m_ucLevel);
        if (!element.GetError())
        {
            int[] addExpProgress = element.m_AddExpProgress;
            for (int i = 0; i < addExpProgress.Length; i++)
            {
                // Example: thresholds {100, 200, 300}, progress 250, bits 0 and 4 set. Threshold 1
                // is reached and bit 1 is clear, so the dot shows.
                if (UnitySystemConf.SystemData.m_UnionInfo.m_usProgress >= addExpProgress[i])
                {
                    bool flag2 = CTools.Instance().GetBitFlag_UInt32(UnitySystemConf.SystemData.m_UnionInfo.m_uiBitFlag, i);
                    if (!flag2)
                    {
                        flag = true;
                    }
                }
            }
        }
        // Bit 4 is checked on its own, whatever the level config contains.
        bool flag3 = !CTools.Instance().GetBitFlag_UInt32(UnitySystemConf.SystemData.m_UnionInfo.m_uiBitFlag, 4);
        this.canShowPrayRedPoint = flag || flag3;
        this.ShowLvlupBtnRedPoint(this.canShowPrayRedPoint);
    }

    /// <summary>
    /// Opens the applicant panel. An empty list clears the rows and the red dot. Otherwise it adds
    /// one pooled row per applicant.
    /// </summary>
    public void UpdateApplyList(List<CGroupPlayerDBData> dataList)
    {
        if (!this.UnionBuildInfo.m_GameObject_UnionPlayerList.activeSelf)
        {
            this.UnionBuildInfo.m_GameObject_UnionPlayerList.SetActive(true);
        }
        if (dataList.Count == 0)
        {
            this.ClearApplyList();
            this.ShowApplyBtnRedPoint(false);
        }
        else
        {
            // Reverse changes the caller's list in place. Row i is then placed at y 200 - 80·i.
            dataList.Reverse();
            for (int i = 0; i < dataList.Count; i++)
            {
                CGroupPlayerDBData data = dataList[i];
                GameObject obj2 = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_UnionPlayerInfo, null);
                // A null from the pool skips that applicant, but its index still uses up a
                // position.
                if (obj2)
                {
                    obj2.SetActive(true);
                    obj2.transform.parent = this.UnionBuildInfo.m_playerList.transform;
                    obj2.transform.localPosition = new Vector3(0f, (float) (200 - (i * 80)), 0f);
                    obj2.transform.localScale = Vector3.one;
                    UI_UnionPlayerInfoUI component = obj2.GetComponent<UI_UnionPlayerInfoUI>();
                    this.SetUnionMemberData(data, component, MemberListType.MLT_ApplyList);
                    UIEventListener.Get(component.m_Button_Agree).onClick = new UIEventListener.VoidDelegate(this.OnAgree);
                    UIEventListener.Get(component.m_Button_Refuse).onClick = new UIEventListener.VoidDelegate(this.OnRefuse);
                    // Dictionary.Add throws if an account ID from an earlier call is still in
                    // these maps.
                    this.m_AgreeList.Add(data.m_uiAccountID, component.m_Button_Agree);
                    this.m_RefuseList.Add(data.m_uiAccountID, component.m_Button_Refuse);
                    this.m_ApplyList.Add(data.m_uiAccountID, obj2);
                }
            }
        }
    }

    /// <summary>
    /// Refreshes every field from the shared union record. It returns early without the frame.
    /// </summary>
    public void UpdateBuildInfo()
    {
        if (this.UnionBuildInfo == null)
        {
            return;
        }
        this.UnionLvlupBtnRedPoint();
        // Jobs 10 and 5 get the management controls. All other jobs have them hidden.
        if ((UnitySystemConf.SystemData.m_UnionInfo.m_ucJob == 10) || (UnitySystemConf.SystemData.m_UnionInfo.m_ucJob == 5))
        {
            this.SetUI(true);
        }
        else
        {
            this.SetUI(false);
        }
        CUnion panel = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
        if (panel != null)
        {
            panel.SetUnionLogoFrame(UnitySystemConf.SystemData.m_UnionInfo.m_ucLevel, this.UnionBuildInfo.m_Sprite_UnionFrame);
            panel.SetUnionLogo(UnitySystemConf.SystemData.m_UnionInfo.m_ucIcon, this.UnionBuildInfo.m_Sprite_UnionIcon);
        }
        this.UnionBuildInfo.m_Label_UnionName.text = UnitySystemConf.SystemData.m_UnionInfo.m_szName;
        this.UnionBuildInfo.m_Label_UnionIDNum.text = UnitySystemConf.SystemData.m_UnionInfo.m_usID.ToString();
        // m_usMaxMemNum fills the first number, and also the second if the level lookup fails.
        // Example: 18 and a level maximum of 30 give "18/30" with the fallback format.
        int num = UnitySystemConf.SystemData.m_UnionInfo.m_usMaxMemNum;
        int num2 = num;
        CData_UnionExp_Element element = CData_UnionExp.GetInstance().GetValue_ByUnionLevel(UnitySystemConf.SystemData.m_UnionInfo.m_ucLevel);
        if (!element.GetError())
        {
            num2 = element.m_MaxNum;
        }
        // Uses the config format string, or "{0}/{1}" if it is missing. A badly formed template
        // throws FormatException, which is logged, and the label keeps its earlier text.
        CData_AttributeName_Element element3 = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechagePrograssVaule");
        if (element3.GetError())
        {
            this.UnionBuildInfo.m_Label_UnionPlayerNum.text = string.Format("{0}/{1}", num, num2);
        }
        else
        {
            try
            {
                this.UnionBuildInfo.m_Label_UnionPlayerNum.text = string.Format(element3.m_Name, num, num2);
            }
            catch (Exception exception)
            {
                ILog.Warn(exception.Message);
            }
        }
        this.UnionBuildInfo.m_Label_UnionContributionNum.text = UnitySystemConf.SystemData.m_iUnionMoney.ToString();
        this.UnionBuildInfo.m_Label_UnionLvNum.text = UnitySystemConf.SystemData.m_UnionInfo.m_ucLevel.ToString();
        this.UnionBuildInfo.m_Label_UnionLeaderName.text = UnitySystemConf.SystemData.m_UnionInfo.m_szCmderName;
        this.UnionBuildInfo.m_Label_MyUnionGradeName.text = this.GetUnionPositionByNum((CUnion.UNION_POSITION) UnitySystemConf.SystemData.m_UnionInfo.m_ucJob);
        string str = GameUtility.GetInstance().CheckUndueWord(UnitySystemConf.SystemData.m_UnionInfo.m_szNotice);
        this.UnionBuildInfo.m_Label_UnionDecWord.text = str;
        str = GameUtility.GetInstance().CheckUndueWord(UnitySystemConf.SystemData.m_UnionInfo.m_szDeclare);
        this.UnionBuildInfo.m_Label_InputManifeste.text = str;
        // The experience bar is set only above level 0. Example: 450 experience with 1000 needed
        // fills 0.45.
        if (UnitySystemConf.SystemData.m_UnionInfo.m_ucLevel > 0)
        {
            int num4 = CData_UnionExp.GetInstance().GetValue_ByUnionLevel(UnitySystemConf.SystemData.m_UnionInfo.m_ucLevel).m_NeedExp;
            this.UnionBuildInfo.m_UnionEXP.value = ((float) UnitySystemConf.SystemData.m_UnionInfo.m_uiExp) / ((float) num4);
            this.UnionBuildInfo.m_Label_UnionEXPNum1.text = UnitySystemConf.SystemData.m_UnionInfo.m_uiExp.ToString();
            this.UnionBuildInfo.m_Label_UnionEXPNum2.text = "/" + num4;
        }
        int num5 = 0;
        CData_ParameterConfig_Element element2 = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchNum");
        if (!element2.GetError())
        {
            num5 = int.Parse(element2.m_Value);
        }
        // Remaining daily battles are the configured count minus the battles used. The configured
        // count is 0 when its entry is missing.
        int num6 = num5 - UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucBattleNum;
        element3 = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechagePrograssVaule");
        if (element3.GetError())
        {
            this.UnionBuildInfo.m_Label_UnionPvPBatlleNum1.text = string.Format("{0}/{1}", num6, num5);
        }
        else
        {
            try
            {
                this.UnionBuildInfo.m_Label_UnionPvPBatlleNum1.text = string.Format(element3.m_Name, num6, num5);
            }
            catch (Exception exception2)
            {
                ILog.Warn(exception2.Message);
            }
        }
        // The battle counter shows only during the daily activity time and at or above the level
        // limit.
        int num7 = int.Parse(CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionPvpLevelLimit").m_Value);
        this.UnionBuildInfo.m_GameObject_UnionPvPBatlleNum.SetActive(Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).IsInActTime() && (UnitySystemConf.SystemData.m_ucLevel >= num7));
        string str2 = string.Empty;
        CData_AttributeName_Element element4 = DataHelper.GetValue_ByIndex_AttributeName("UnionPvPUnionScoreRankOut10");
        if (!element4.GetError())
        {
            str2 = element4.m_Name;
        }
        // Ranks 1 to 50 show the in-rank text with %d replaced by the rank. Rank 0 or anything
        // above 50 keeps the out-of-rank text.
        if ((UnitySystemConf.SystemData.m_UnionInfo.m_usRank > 0) && (UnitySystemConf.SystemData.m_UnionInfo.m_usRank <= 50))
        {
            element4 = DataHelper.GetValue_ByIndex_AttributeName("UnionPvPUnionScoreRankIn10");
            if (!element4.GetError())
            {
                str2 = SystemTextManager.ModifyString(element4.m_Name, "%d", new object[] { UnitySystemConf.SystemData.m_UnionInfo.m_usRank });
            }
        }
        this.UnionBuildInfo.m_Label_UnionScoreNum.text = UnitySystemConf.SystemData.m_UnionInfo.m_uiBattlePoint.ToString();
        this.UnionBuildInfo.m_Label_UnionScoreRank.text = str2;
        // The daily PvP red dot needs activity time, plus either battles left or a pending PvP
        // reward.
        this.UnionBuildInfo.m_Sprite_PvP1Red.gameObject.SetActive(((num6 > 0) || StaticMethod.BeRedUnionPvpReward()) && Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).IsInActTime());
    }

    public void UpdateUnionMoney()
    {
        if (this.UnionBuildInfo)
        {
            this.UnionBuildInfo.m_Label_UnionContributionNum.text = UnitySystemConf.SystemData.m_iUnionMoney.ToString();
        }
    }

    /// <summary>
    /// The list type decides which of the four sub-objects show. The frame sprite, level, head,
    /// name, power, position, contribution and last-online text are then filled from playerData.
    /// </summary>
    public void SetUnionMemberData(CGroupPlayerDBData playerData, UI_UnionPlayerInfoUI itemInfo, MemberListType mlt)
    {
        string spriteName = string.Empty;
        if (mlt == MemberListType.MLT_ApplyList)
        {
            itemInfo.m_GameObject_Invite.SetActive(true);
            itemInfo.m_Button_PlayerInfo.SetActive(false);
            itemInfo.m_GameObject_UnionDec.SetActive(false);
            itemInfo.m_GameObject_NextLeaderChoice.SetActive(false);
        }
        else if (mlt == MemberListType.MLT_MemberList)
        {
            itemInfo.m_GameObject_Invite.SetActive(false);
            itemInfo.m_Button_PlayerInfo.SetActive(true);
            itemInfo.m_GameObject_UnionDec.SetActive(true);
            itemInfo.m_GameObject_NextLeaderChoice.SetActive(false);
        }
        else if (mlt == MemberListType.MLT_LeadQuitList)
        {
            itemInfo.m_GameObject_Invite.SetActive(false);
            itemInfo.m_Button_PlayerInfo.SetActive(false);
            itemInfo.m_GameObject_UnionDec.SetActive(false);
            itemInfo.m_GameObject_NextLeaderChoice.SetActive(true);
        }
        // Frame ID 1 uses the rim sprite for the player's quality. Any other value looks up a type
        // 2 head-frame icon using UnitySystemConf.SystemData.m_ucFrameID.
        if (playerData.m_ucFrameID == 1)
        {
            spriteName = StaticMethod.QualityRimName(playerData.m_ucQuality);
        }
        else
        {
            spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, UnitySystemConf.SystemData.m_ucFrameID).m_HeadIcon;
        }
        itemInfo.m_Sprite_quality.spriteName = spriteName;
        itemInfo.m_Label_lv.text = playerData.m_ucLvl.ToString();
        StaticMethod.SetPlayHeadPic(itemInfo.m_Hero_HeadIcon, playerData.m_ucHeadID);
        itemInfo.m_Label_PlayerName.text = playerData.m_szName;
        itemInfo.m_Label_PowerNum.text = playerData.m_uiPower.ToString();
        itemInfo.m_Label_UnionPositionName.text = this.GetUnionPositionByNum((CUnion.UNION_POSITION) playerData.m_ucJob);
        itemInfo.m_Label_ContributionNUm.text = playerData.m_uiContribution.ToString();
        // Cleared first because SetUnionTime adds to the existing text in the hour, minute and
        // second cases.
        itemInfo.m_Label_LastTimeNum.text = string.Empty;
        this.SetUnionTime(itemInfo.m_Label_LastTimeNum, playerData.m_uiLogoutTime);
    }

    /// <summary>
    /// A logout time of 0 shows the online text. Otherwise it measures the time since logout and
    /// shows only the largest non-zero unit, with its suffix taken from the TimeShow text split on
    /// '%'.
    /// </summary>
    public void SetUnionTime(UILabel timeLabel, uint logoutTime)
    {
        if (logoutTime == 0)
        {
            timeLabel.text = DataHelper.GetValue_ByIndex_AttributeName("UnionOnline").m_Name;
        }
        else
        {
            DateTime time = this.dt_smc;
            time = time.AddSeconds((double) logoutTime).ToLocalTime();
            // The logout time is converted with ToLocalTime, while the current time goes through
            // TransTimeToServerZone, and the result is their difference.
            TimeSpan span = CTools.Instance().TransTimeToServerZone((int) CTools.Instance().GetSeverTime()).Subtract(time);
            int num = (int) span.TotalHours;
            int minutes = span.Minutes;
            int seconds = span.Seconds;
            int days = span.Days;
            string[] strArray = null;
            CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("TimeShow");
            if (!element.GetError())
            {
                strArray = element.m_Name.Split(new char[] { '%' });
            }
            // Days come first. Otherwise TotalHours is used, then minutes, then seconds. Example:
            // 2 h 5 min gives "2" plus strArray[2]. A zero difference leaves the label unchanged.
            if (days > 0)
            {
                timeLabel.text = days + strArray[1];
            }
            else if (num > 0)
            {
                timeLabel.text = timeLabel.text + num + strArray[2];
            }
            else if (minutes > 0)
            {
                timeLabel.text = timeLabel.text + minutes + strArray[3];
            }
            else if (seconds > 0)
            {
                timeLabel.text = timeLabel.text + seconds + strArray[4];
            }
        }
    }

    /// <summary>
    /// Looks up the component on every access. It returns null when FrameObj is missing or
    /// destroyed, and many methods check for that before touching widgets.
    /// </summary>
    public UI_UnionBuildUI UnionBuildInfo
    {
        get
        {
            return (!this.FrameObj ? null : this.FrameObj.GetComponent<UI_UnionBuildUI>());
        }
    }

    /// <summary>
    /// Chooses which sub-objects SetUnionMemberData shows: invite controls for the apply list,
    /// player info and description for the member list, and the successor choice for the
    /// leader-quit list.
    /// </summary>
    public enum MemberListType
    {
        MLT_ApplyList,
        MLT_MemberList,
        MLT_LeadQuitList
    }
}
