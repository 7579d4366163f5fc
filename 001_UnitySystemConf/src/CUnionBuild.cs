/*
 * Drives the union main screen. It fills labels from the shared union state in
 * UnitySystemConf.SystemData, wires button handlers, and turns clicks into server requests through
 * AppInvoker.CallServer. No method here reads a server reply directly; public methods such as
 * UpdateBuildInfo, UpdateApplyList, RemoveApplyList, SetUnionDynNews and SetTopInfo redraw parts
 * of the screen from data passed in. ActiveComplete captures layout state and calls InitViewData,
 * which builds the button/content pairs and wires handlers before any tab or dialog code indexes
 * them; DeActive destroys the rows and clones made since. Update polls about once a second so
 * CalTime can ask for fresh union info at the configured hour.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Most handlers take the clicked GameObject because NGUI's UIEventListener.VoidDelegate passes it.
/// Several handlers compare it against stored buttons to decide what was pressed, and some are
/// called directly with null or a chosen button.
/// </summary>
internal class CUnionBuild : UIBasePanel
{
    /// <summary>
    /// Kept so SetUI can restore the apply-list badge when the officer buttons are shown again.
    /// ShowApplyBtnRedPoint writes it even when the UI is absent.
    /// </summary>
    public bool canShowApplayRedPoint;
    /// <summary>
    /// Starts true. UnionLvlupBtnRedPoint recomputes it from the exp thresholds and bit flags, and
    /// ShowLvlupBtnRedPoint applies it.
    /// </summary>
    public bool canShowPrayRedPoint = true;
    /// <summary>
    /// Time.time of the last CalTime poll, compared against in Update.
    /// </summary>
    private float fTimeTemp;
    /// <summary>
    /// Two rows, each a pair: [0] is a successor slot button and [1] the object holding its name
    /// label. Built in InitViewData, then indexed by LeaderQuitUnionUI and OnSelect.
    /// </summary>
    private List<GameObject[]> m_NextLeaderMem;
    /// <summary>
    /// Two tab pairs: [0] is the tab button and [1] the content shown while that tab is current.
    /// DeActive clears it and InitViewData rebuilds it on the next activation.
    /// </summary>
    private List<GameObject[]> m_PVPBtnFight;
    /// <summary>
    /// Account ID of the chosen successor, sent by OnLeaderSureQuit. It stays 0 until OnSelect
    /// finds a match, and ClearData resets it.
    /// </summary>
    private uint nextLeaderId;
    /// <summary>
    /// Hour of day parsed from UnionDayMatchEndTime. CalTime compares the server-zone hour with it.
    /// </summary>
    private int nUnionActEndTime;
    /// <summary>
    /// Local position of the news scroll list at activation. SetUnionDynNews moves the list to
    /// zero, and OnCloseDyn restores this position.
    /// </summary>
    private Vector3 resetPos = Vector3.zero;
    /// <summary>
    /// The four labels for the final ranking, filled by SetTopInfo.
    /// </summary>
    private List<UILabel> m_TopInfos;
    /// <summary>
    /// Set once the top title's original position has been captured. SetScreenAdapt then offsets
    /// from that original, never from a position it has already shifted.
    /// </summary>
    private bool bInitScreenAdapt;
    private Vector3 m_TopBGVec3;
    /// <summary>
    /// Set by RemoveApplyList when its option argument is true. OnCloseApplyList then asks the
    /// union panel to request fresh data.
    /// </summary>
    private bool isNeedRefresh;
    /// <summary>
    /// Maps an applicant account ID to the row object created for it. ClearApplyList and
    /// RemoveApplyList destroy these rows.
    /// </summary>
    private Dictionary<uint, GameObject> m_ApplyList = new Dictionary<uint, GameObject>();
    /// <summary>
    /// Maps an account ID to that row's agree button; the refuse map below works the same way.
    /// OnAgree and OnRefuse search these maps by button to recover the ID.
    /// </summary>
    private Dictionary<uint, GameObject> m_AgreeList = new Dictionary<uint, GameObject>();
    private Dictionary<uint, GameObject> m_RefuseList = new Dictionary<uint, GameObject>();
    /// <summary>
    /// Maps an account ID to a successor slot button. LeaderQuitUnionUI rebuilds it and OnSelect
    /// reads it.
    /// </summary>
    private Dictionary<uint, GameObject> m_SelectInfoList = new Dictionary<uint, GameObject>();
    /// <summary>
    /// Cloned news labels, destroyed and cleared by OnCloseDyn.
    /// </summary>
    private List<GameObject> m_DyncList = new List<GameObject>();
    /// <summary>
    /// Base date for logout timestamps in SetUnionTime. Its Kind is Unspecified, which ToLocalTime
    /// treats as UTC.
    /// </summary>
    private DateTime dt_smc = new DateTime(1970, 1, 1);

    public CUnionBuild(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
        base.bHistory = true;
        base.bFullScreenUI = true;
    }

    /// <summary>
    /// Order matters here. The news list position is captured before anything can move it. The poll
    /// clock starts now, so the first CalTime waits about a second. InitViewData wires the buttons
    /// and draws the data only after the base activation. The resource bar is activated before its
    /// coin type is switched to the union coin. SendTopInfo requests the final ranking, whose
    /// labels SetTopInfo fills.
    /// </summary>
    protected override void ActiveComplete()
    {
        this.resetPos = this.UnionBuildInfo.m_DynList.transform.localPosition;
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
    /// Sends an empty final-ranking request and draws nothing itself.
    /// </summary>
    private void SendTopInfo()
    {
        object[] serverArgs = new object[] { new CSMsgReqFinalTop() };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_TOP, serverArgs);
    }

    /// <summary>
    /// Runs the screen adaption, then decides the double mark and the PvP level notice. Activity
    /// entry 5 shows the mark when any weekday in its m_Week list equals today and its multiplier
    /// differs from 1. For example, m_Week {6, 7} with today 6 and multiple 2 shows it, while
    /// multiple 1 never does.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        this.SetScreenAdapt();
        int weekDay = GameUtility.GetInstance().GetWeekDayToday();
        CData_ActiveDouble_Element element = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(5);
        bool isDoubleToday = false;
        if (!element.GetError())
        {
            for (int i = 0; i < element.m_Week.Length; i++)
            {
                isDoubleToday |= (element.m_Week[i] == weekDay) && (element.m_Multiple != 1f);
            }
        }
        this.UnionBuildInfo.m_GameObject_DoubleMark.SetActive(isDoubleToday);
        // The notice text gets %d replaced by the configured level limit. If the text entry is
        // missing, the label keeps its prefab text. The limit goes through int.Parse, so a
        // non-numeric value throws.
        CData_AttributeName_Element pvpNeedLvCfg = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionTextPvpNeedLv");
        if (!pvpNeedLvCfg.GetError())
        {
            int pvpLevelLimit = int.Parse(CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionPvpLevelLimit").m_Value);
            this.UnionBuildInfo.m_Label_UnionPvP1Notice.text = SystemTextManager.ModifyString(pvpNeedLvCfg.m_Name, "%d", new object[] { pvpLevelLimit });
        }
    }

    /// <summary>
    /// Undoes what activation built. The resource bar goes back to no special coin, applicant rows
    /// and news clones are destroyed, and the PvP tab list and top labels are emptied. These lists
    /// stay empty until InitViewData rebuilds them on the next ActiveComplete.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
        this.ClearApplyList();
        this.m_PVPBtnFight.Clear();
        this.OnCloseDyn(null);
        if (this.m_TopInfos != null)
        {
            this.m_TopInfos.Clear();
        }
    }

    /// <summary>
    /// Shows the unread union chat count and hides the badge when the count is zero.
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
    /// Fires only when the server-zone clock reads exactly hour nUnionActEndTime, minute 0, second
    /// 1, and then asks for fresh union info. With nUnionActEndTime at 22 it triggers at 22:00:01.
    /// Update calls this at most about once a second.
    /// </summary>
    private void CalTime()
    {
        DateTime time = CTools.Instance().TransTimeToServerZone((int) CTools.Instance().GetSeverTime());
        if ((time.Hour == this.nUnionActEndTime) && (time.Minute == 0) && (time.Second == 1))
        {
            GameAllEx.Instance.SendUnionInfoMsg();
        }
    }

    /// <summary>
    /// Stores the declaration after CheckUndueWord filtering, then closes the dialog.
    /// OnCloseDeclareUI copies the stored text back into the input label.
    /// </summary>
    public void ChangeDeclareSucess()
    {
        UnitySystemConf.SystemData.m_UnionInfo.m_szDeclare = GameUtility.GetInstance().CheckUndueWord(this.UnionBuildInfo.m_Label_InputManifeste.GetComponent<UIInput>().value);
        this.OnCloseDeclareUI(null);
    }

    /// <summary>
    /// Destroys each applicant row still alive; Unity's bool check skips rows already destroyed. It
    /// then empties all three maps together, so no agree or refuse entry outlives its row's entry.
    /// </summary>
    private void ClearApplyList()
    {
        if (this.m_ApplyList != null)
        {
            foreach (KeyValuePair<uint, GameObject> pair in this.m_ApplyList)
            {
                if (pair.Value)
                {
                    UnityEngine.Object.Destroy(pair.Value);
                }
            }
            this.m_ApplyList.Clear();
            if (this.m_AgreeList != null)
            {
                this.m_AgreeList.Clear();
            }
            if (this.m_RefuseList != null)
            {
                this.m_RefuseList.Clear();
            }
        }
    }

    /// <summary>
    /// Resets the successor choice and hides the leader-quit dialog. OnLeaderCancleQuit uses it as
    /// the cancel action.
    /// </summary>
    public void ClearData()
    {
        this.nextLeaderId = 0;
        this.m_SelectInfoList.Clear();
        this.UnionBuildInfo.m_GameObject_UnionLeaderQuit.SetActive(false);
    }

    /// <summary>
    /// Searches dicList linearly for the entry whose value is go. applyId ends as that key, or 0
    /// when nothing matches. Values are buttons, so the agree button of the row keyed 1001 yields
    /// 1001.
    /// </summary>
    private void GetApplyUserID(GameObject go, ref uint applyId, Dictionary<uint, GameObject> dicList)
    {
        applyId = 0;
        using (Dictionary<uint, GameObject>.Enumerator enumerator = dicList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<uint, GameObject> current = enumerator.Current;
                if (current.Value == go)
                {
                    applyId = current.Key;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Maps a union position to its display-name key and returns the configured name. News lines,
    /// member rows and the player's own position all use it.
    /// </summary>
    private string GetUnionPositionByNum(CUnion.UNION_POSITION position)
    {
        string key = "";
        string positionName = "";
        switch (position)
        {
            case CUnion.UNION_POSITION.UP_Deputy:
                key = "UnionPosition2";
                break;

            case CUnion.UNION_POSITION.UP_Legatus:
                key = "UnionPosition1";
                break;

            case CUnion.UNION_POSITION.UP_Member:
                key = "UnionPosition3";
                break;
        }
        positionName = DataHelper.GetValue_ByIndex_AttributeName(key).m_Name;
        return positionName;
    }

    /// <summary>
    /// Builds the slot and tab pairs that later code indexes, then wires the buttons before the
    /// first tab is drawn. UpdateBuildInfo runs before OnUnionPVP, so the labels it fills are
    /// ready. The starting tab is the final-PvP tab only when the final is open, the union rank is
    /// 1 to 4, and the local date is a Saturday or Sunday; otherwise it is the daily-PvP tab.
    /// </summary>
    private void InitViewData()
    {
        List<GameObject[]> nextLeaderRows = new List<GameObject[]> {
            new GameObject[] { this.UnionBuildInfo.m_Button_NextLeader1, this.UnionBuildInfo.m_Label_NextLeader1.gameObject },
            new GameObject[] { this.UnionBuildInfo.m_Button_NextLeader2, this.UnionBuildInfo.m_Label_NextLeader2.gameObject }
        };
        this.m_NextLeaderMem = nextLeaderRows;
        List<GameObject[]> pvpFightRows = new List<GameObject[]> {
            new GameObject[] { this.UnionBuildInfo.m_Button_PvP1, this.UnionBuildInfo.m_GameObject_PvP1 },
            new GameObject[] { this.UnionBuildInfo.m_Button_PvP2, this.UnionBuildInfo.m_GameObject_PvP2 }
        };
        this.m_PVPBtnFight = pvpFightRows;
        List<UILabel> topLabels = new List<UILabel> {
            this.UnionBuildInfo.m_Label_NoName1,
            this.UnionBuildInfo.m_Label_NoName2,
            this.UnionBuildInfo.m_Label_NoName3,
            this.UnionBuildInfo.m_Label_NoName4
        };
        this.m_TopInfos = topLabels;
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
        // Both PvP tabs share OnUnionPVP, which tells them apart by the clicked object.
        for (int i = 0; i < this.m_PVPBtnFight.Count; i++)
        {
            UIEventListener.Get(this.m_PVPBtnFight[i][0]).onClick = new UIEventListener.VoidDelegate(this.OnUnionPVP);
        }
        // The dialogs and the applicant list start hidden. The declaration button stays hidden
        // until SetUI shows it for officers.
        this.UnionBuildInfo.m_GameObject_UnionPlayerList.SetActive(false);
        this.UnionBuildInfo.m_Button_Manifeste.SetActive(false);
        this.UnionBuildInfo.m_GameObject_UnionQuit.SetActive(false);
        this.UnionBuildInfo.m_GameObject_UnionDyn.SetActive(false);
        this.UpdateBuildInfo();
        GameObject go = this.UnionBuildInfo.m_Button_PvP1;
        bool isFinalOpen = UnitySystemConf.SystemData.m_unionPvpFinalOpenFlag == 1;
        // Rank 0 counts as unranked, so only ranks 1 to 4 pass: rank 4 passes, rank 5 fails.
        bool isTopFour = (UnitySystemConf.SystemData.m_UnionInfo.m_usRank != 0) && (UnitySystemConf.SystemData.m_UnionInfo.m_usRank < 5);
        uint seconds = CTools.Instance().GetSeverTime();
        // Server seconds are added to a fixed base date and converted with ToLocalTime, which
        // treats the Unspecified base as UTC. The weekday is therefore in the device's local zone,
        // not the server zone used by CalTime.
        DateTime time = new DateTime(0x7b2, 1, 1);
        time = time.AddSeconds((double) seconds);
        time = time.ToLocalTime();
        bool isWeekend = (time.DayOfWeek == DayOfWeek.Saturday) || (time.DayOfWeek == DayOfWeek.Sunday);
        if (isFinalOpen && (isTopFour && isWeekend))
        {
            go = this.UnionBuildInfo.m_Button_PvP2;
        }
        this.OnUnionPVP(go);
        // With null, only the member list request is sent; the player list frame stays closed.
        this.OnUnionMember(null);
        // If UnionDayMatchEndTime is missing, nUnionActEndTime keeps its previous value, which is
        // 0 on first use.
        CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchEndTime");
        if (!element.GetError())
        {
            this.nUnionActEndTime = int.Parse(element.m_Value);
        }
    }

    /// <summary>
    /// Opens the leader's quit dialog, with members whose job code is 5 as successor candidates.
    /// With candidates, the confirm button's collider is turned off so the leader must pick a slot
    /// first; OnSelect turns it back on. Without candidates, the list is hidden and the text
    /// depends on whether the leader is the only member.
    /// </summary>
    private void LeaderQuitUnionUI()
    {
        UIEventListener.Get(this.UnionBuildInfo.m_Button_ULQuitConfirm).onClick = new UIEventListener.VoidDelegate(this.OnLeaderSureQuit);
        UIEventListener.Get(this.UnionBuildInfo.m_Button_ULQuitCanel).onClick = new UIEventListener.VoidDelegate(this.OnLeaderCancleQuit);
        this.UnionBuildInfo.m_GameObject_UnionLeaderQuit.SetActive(true);
        // Every slot is re-enabled and hidden first, so a slot left from an earlier opening cannot
        // show a stale name.
        for (int i = 0; i < this.m_NextLeaderMem.Count; i++)
        {
            this.m_NextLeaderMem[i][0].GetComponent<UIButton>().isEnabled = true;
            this.m_NextLeaderMem[i][0].SetActive(false);
        }
        List<CGroupPlayerDBData> deputyList = new List<CGroupPlayerDBData>();
        for (int j = 0; j < UnitySystemConf.SystemData.m_MemberList.Count; j++)
        {
            if (UnitySystemConf.SystemData.m_MemberList[j].m_ucJob == 5)
            {
                deputyList.Add(UnitySystemConf.SystemData.m_MemberList[j]);
            }
        }
        CData_AttributeName_Element element = null;
        if (deputyList.Count > 0)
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
        // Candidate k fills slot k. It shows the name and keys m_SelectInfoList by account ID, so
        // OnSelect can map the pressed button back to an account.
        for (int k = 0; k < deputyList.Count; k++)
        {
            this.m_NextLeaderMem[k][0].SetActive(true);
            this.m_NextLeaderMem[k][1].GetComponent<UILabel>().text = deputyList[k].m_szName;
            UIEventListener.Get(this.m_NextLeaderMem[k][0]).onClick = new UIEventListener.VoidDelegate(this.OnSelect);
            CGroupPlayerDBData data = deputyList[k];
            // The map is emptied before the first slot is filled, so reopening the dialog starts
            // from a clean map.
            if (k == 0)
            {
                this.m_SelectInfoList.Clear();
            }
            this.m_SelectInfoList.Add(data.m_uiAccountID, this.m_NextLeaderMem[k][0]);
        }
    }

    /// <summary>
    /// Stores the raw input as the notice and shows the filtered version. Unlike
    /// ChangeDeclareSucess, the stored text is not filtered.
    /// </summary>
    public void NoticeSucess()
    {
        UnitySystemConf.SystemData.m_UnionInfo.m_szNotice = this.UnionBuildInfo.m_Label_UnionDec.GetComponent<UIInput>().value;
        string noticeText = GameUtility.GetInstance().CheckUndueWord(UnitySystemConf.SystemData.m_UnionInfo.m_szNotice);
        this.UnionBuildInfo.m_Label_UnionDecWord.text = noticeText;
    }

    /// <summary>
    /// Starts from the server opening time plus a fixed offset and tries at most four candidates,
    /// each one fixed step apart. It stops at the first candidate that falls Monday to Friday in
    /// the server zone; if none does, the value after four steps is used. It returns GetDayInterval
    /// from now to that time, with a fixed third argument.
    /// </summary>
    private int OpenActDay()
    {
        DateTime time = CTools.Instance().TransTimeToServerZone((int) CTools.Instance().GetSeverTime());
        int dayInterval = 0;
        uint iTimeTemp = UnitySystemConf.SystemData.m_uiOpenServerTime + 0x93a80;
        for (int i = 0; i < 4; i++)
        {
            DateTime candidateTime = CTools.Instance().TransTimeToServerZone((int) iTimeTemp);
            // DayOfWeek numbers Sunday as 0 and Saturday as 6, so this range leaves out both
            // weekend days.
            if ((candidateTime.DayOfWeek >= DayOfWeek.Monday) && (candidateTime.DayOfWeek <= DayOfWeek.Friday))
            {
                break;
            }
            iTimeTemp += 0x15180;
        }
        dayInterval = CTools.Instance().GetDayInterval(CTools.Instance().GenerateTimeStamp_Int64(time), iTimeTemp, 0x4650);
        return dayInterval;
    }

    /// <summary>
    /// Agree sends op 0 with the applicant's ID, recovered from the clicked button through
    /// m_AgreeList. OnRefuse sends op 1 in the same message.
    /// </summary>
    private void OnAgree(GameObject go)
    {
        uint applyId = 0;
        this.GetApplyUserID(go, ref applyId, this.m_AgreeList);
        CSMsgRequestJoinGroupApplyProc proc = new CSMsgRequestJoinGroupApplyProc {
            m_uiAccountID = applyId,
            m_ucOp = 0
        };
        object[] serverArgs = new object[] { proc };
        AppInvoker.CallServer(0x4ca, serverArgs);
    }

    /// <summary>
    /// Requests the applicant list with an empty proc message. UpdateApplyList is the method here
    /// that draws an applicant list.
    /// </summary>
    private void OnApplyList(GameObject go)
    {
        CSMsgRequestJoinGroupApplyProc proc = new CSMsgRequestJoinGroupApplyProc();
        object[] serverArgs = new object[] { proc };
        AppInvoker.CallServer(0x4c9, serverArgs);
    }

    /// <summary>
    /// The group tip request is sent only while the player has union info. The panel and the member
    /// list frame close either way.
    /// </summary>
    private void OnBack(GameObject go)
    {
        if (UnitySystemConf.SystemData.m_UnionInfo != null)
        {
            CSMsgReqGetGroupTip tip = new CSMsgReqGetGroupTip();
            object[] serverArgs = new object[] { tip };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_TIP, serverArgs);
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
    /// Seeds the notice editor from the displayed, already filtered notice. It sets both the label
    /// and its UIInput so they agree, and enables typing through the collider.
    /// </summary>
    private void OnChangeUnionDesc(GameObject go)
    {
        string noticeText = GameUtility.GetInstance().CheckUndueWord(this.UnionBuildInfo.m_Label_UnionDecWord.text);
        this.UnionBuildInfo.m_Label_UnionDec.text = this.UnionBuildInfo.m_Label_UnionDec.GetComponent<UIInput>().value = noticeText;
        this.UnionBuildInfo.m_Label_UnionDec.GetComponent<BoxCollider>().enabled = true;
        this.UnionBuildInfo.m_GameObject_UnionDec.SetActive(true);
    }

    /// <summary>
    /// Hides the applicant list and destroys its rows. When RemoveApplyList has flagged a change,
    /// the union panel is first asked to request fresh union data.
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
    /// Discards an unsent edit by restoring the stored declaration into the input label.
    /// </summary>
    private void OnCloseDeclareUI(GameObject go)
    {
        this.UnionBuildInfo.m_GameObject_UnionManifeste.SetActive(false);
        this.UnionBuildInfo.m_Label_InputManifeste.text = UnitySystemConf.SystemData.m_UnionInfo.m_szDeclare;
    }

    /// <summary>
    /// Resets the news panel's clip offset and position so the next opening starts at the top. Then
    /// it destroys each cloned news label.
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
    /// The limit counts UTF-8 bytes, not characters. A text is accepted only if it leaves at least
    /// one byte of the fixed buffer free, and the new array keeps that byte zero. With a limit of
    /// 64, 63 bytes pass and 64 fail, and 21 characters of three bytes each already take 63. A text
    /// that is too long shows tip 12016 and nothing is sent.
    /// </summary>
    private void OnConfirmDeclare(GameObject go)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(this.UnionBuildInfo.m_Label_InputManifeste.GetComponent<UIInput>().value.Trim());
        if (bytes.Length > (CUnionCreate.MAX_GROUP_DECLARE_LENGTH - 1))
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12016, null);
        }
        else
        {
            CSMsgReqModifyGroupDeclare declare = new CSMsgReqModifyGroupDeclare {
                m_szDeclare = new byte[CUnionCreate.MAX_GROUP_DECLARE_LENGTH]
            };
            bytes.CopyTo(declare.m_szDeclare, 0);
            object[] serverArgs = new object[] { declare };
            AppInvoker.CallServer(0x4cb, serverArgs);
        }
    }

    private void OnHelp(GameObject go)
    {
        int enLarge = 10;
        Mgr.UI.Active(FrameID.FRAME_README, enLarge, true, eUIPrioType.Prio_Default);
    }

    private void OnLeaderCancleQuit(GameObject go)
    {
        this.ClearData();
    }

    /// <summary>
    /// Sends the quit request with the chosen successor's account ID in m_usID, which is 0 if no
    /// slot was picked. OnSureQuit sends the same message with the union ID in that field.
    /// </summary>
    private void OnLeaderSureQuit(GameObject go)
    {
        CSMsgRequestQuitGroup group = new CSMsgRequestQuitGroup {
            m_usID = this.nextLeaderId
        };
        object[] serverArgs = new object[] { group };
        AppInvoker.CallServer(0x4c5, serverArgs);
    }

    private void OnLvlUpUnion(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_UNIONLEVELUP, null, true, eUIPrioType.Prio_Default);
    }

    /// <summary>
    /// Runs only with union info. It loads the stored declaration into both the label and its
    /// UIInput, opens the dialog, and wires its close and confirm buttons on each opening.
    /// </summary>
    private void OnModifyDeclare(GameObject go)
    {
        if (UnitySystemConf.SystemData.m_UnionInfo != null)
        {
            this.UnionBuildInfo.m_Label_InputManifeste.text = this.UnionBuildInfo.m_Label_InputManifeste.GetComponent<UIInput>().value = UnitySystemConf.SystemData.m_UnionInfo.m_szDeclare;
            this.UnionBuildInfo.m_GameObject_UnionManifeste.SetActive(true);
            UIEventListener.Get(this.UnionBuildInfo.m_Button_Close_Manifeste).onClick = new UIEventListener.VoidDelegate(this.OnCloseDeclareUI);
            UIEventListener.Get(this.UnionBuildInfo.m_Button_ManifesteConfirm).onClick = new UIEventListener.VoidDelegate(this.OnConfirmDeclare);
        }
    }

    /// <summary>
    /// Job code 10 takes the leader path with successor selection, and any other job gets the plain
    /// confirmation. In the configured text, the two characters /n become real line breaks.
    /// </summary>
    private void OnQuit(GameObject go)
    {
        if (UnitySystemConf.SystemData.m_UnionInfo != null)
        {
            if (UnitySystemConf.SystemData.m_UnionInfo.m_ucJob == 10)
            {
                this.LeaderQuitUnionUI();
            }
            else
            {
                CData_AttributeName_Element element = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionMemberQuit");
                if (!element.GetError())
                {
                    this.UnionBuildInfo.m_Label_UQuitDec.text = element.m_Name.Replace("/n", "\n");
                }
                this.UnionBuildInfo.m_GameObject_UnionQuit.SetActive(true);
                UIEventListener.Get(this.UnionBuildInfo.m_Button_QuitConfirm).onClick = new UIEventListener.VoidDelegate(this.OnSureQuit);
                UIEventListener.Get(this.UnionBuildInfo.m_Button_QuitCanel).onClick = new UIEventListener.VoidDelegate(this.OnCancleQuit);
            }
        }
    }

    private void OnRankList(GameObject go)
    {
        Mgr.UI.GetPanel<CCommonRankList>(FrameID.FRAME_COMMONRANKLIST).SendGetUnionRankInfoMsg(2);
    }

    private void OnRefuse(GameObject go)
    {
        uint applyId = 0;
        this.GetApplyUserID(go, ref applyId, this.m_RefuseList);
        CSMsgRequestJoinGroupApplyProc proc = new CSMsgRequestJoinGroupApplyProc {
            m_uiAccountID = applyId,
            m_ucOp = 1
        };
        object[] serverArgs = new object[] { proc };
        AppInvoker.CallServer(0x4ca, serverArgs);
    }

    /// <summary>
    /// Marks the pressed slot as chosen. Its button is disabled so it looks selected, the other
    /// slots are re-enabled, and the leader confirm collider is turned on. The map scan then stores
    /// the pressed slot's account ID in nextLeaderId. With candidates keyed 1001 and 1002, pressing
    /// the second slot sets 1002.
    /// </summary>
    private void OnSelect(GameObject go)
    {
        for (int i = 0; i < this.m_NextLeaderMem.Count; i++)
        {
            if (this.m_NextLeaderMem[i][0] == go)
            {
                this.UnionBuildInfo.m_Button_ULQuitConfirm.GetComponent<BoxCollider>().enabled = true;
                if (this.m_SelectInfoList.ContainsValue(go))
                {
                    this.m_NextLeaderMem[i][0].GetComponent<UIButton>().isEnabled = false;
                }
                this.UnionBuildInfo.m_Button_QuitConfirm.SetActive(true);
                continue;
            }
            this.m_NextLeaderMem[i][0].GetComponent<UIButton>().isEnabled = true;
        }
        using (Dictionary<uint, GameObject>.Enumerator enumerator = this.m_SelectInfoList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<uint, GameObject> current = enumerator.Current;
                if (current.Value == go)
                {
                    this.nextLeaderId = current.Key;
                }
            }
        }
    }

    /// <summary>
    /// Hides the dialog and sends the quit request with the union ID.
    /// </summary>
    private void OnSureQuit(GameObject go)
    {
        if (UnitySystemConf.SystemData.m_UnionInfo != null)
        {
            this.UnionBuildInfo.m_GameObject_UnionQuit.SetActive(false);
            CSMsgRequestQuitGroup group = new CSMsgRequestQuitGroup {
                m_usID = UnitySystemConf.SystemData.m_UnionInfo.m_usID
            };
            object[] serverArgs = new object[] { group };
            AppInvoker.CallServer(0x4c5, serverArgs);
        }
    }

    /// <summary>
    /// Follows the same byte rule as OnConfirmDeclare, with the notice limit and tip 12017. The
    /// dialog closes only after the request is sent, so a notice that is too long stays open for
    /// editing.
    /// </summary>
    private void OnSureUnionDesc(GameObject go)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(this.UnionBuildInfo.m_Label_UnionDec.GetComponent<UIInput>().value.Trim());
        if (bytes.Length > (CUnionCreate.MAX_GROUP_NOTICE_LENGTH - 1))
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12017, null);
        }
        else
        {
            CSMsgReqModifyGroupNotice notice = new CSMsgReqModifyGroupNotice {
                m_szNotice = new byte[CUnionCreate.MAX_GROUP_NOTICE_LENGTH]
            };
            bytes.CopyTo(notice.m_szNotice, 0);
            object[] serverArgs = new object[] { notice };
            AppInvoker.CallServer(0x4cc, serverArgs);
            this.UnionBuildInfo.m_GameObject_UnionDec.SetActive(false);
        }
    }

    private void OnTop10(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_UNITIONPVPRANK, 0, true, eUIPrioType.Prio_Default);
    }

    private void OnUnionActivity(GameObject go)
    {
    }

    /// <summary>
    /// Opens the union chat only when the chat panel can be fetched.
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
    /// Opens the news view, hides the template label that SetUnionDynNews clones, and requests the
    /// news list.
    /// </summary>
    private void OnUnionDyn(GameObject go)
    {
        this.UnionBuildInfo.m_GameObject_UnionDyn.SetActive(true);
        this.UnionBuildInfo.m_Label_DynDec.gameObject.SetActive(false);
        UIEventListener.Get(this.UnionBuildInfo.m_Button_CloseDyn).onClick = new UIEventListener.VoidDelegate(this.OnCloseDyn);
        CSMsgReqGetGroupNewsList list = new CSMsgReqGetGroupNewsList();
        object[] serverArgs = new object[] { list };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_NEWS_LIST, serverArgs);
    }

    /// <summary>
    /// Always requests the member list. The player list frame opens only for a real click, since
    /// InitViewData passes null.
    /// </summary>
    private void OnUnionMember(GameObject go)
    {
        CSMsgRequestGetGroupMembers members = new CSMsgRequestGetGroupMembers();
        object[] serverArgs = new object[] { members };
        AppInvoker.CallServer(0x4c4, serverArgs);
        if (go)
        {
            Mgr.UI.Active(FrameID.FRAME_UNIONPLAYERLIST, null, true, eUIPrioType.Prio_Default);
        }
    }

    /// <summary>
    /// Selects a PvP tab. The pressed tab button is disabled so it reads as current, and only its
    /// content is shown. For the daily tab, the days-left check then overrides that content. If
    /// UnionOpenActDay returns 3, the PvP1 content is hidden and the not-yet-open view shows 3. At
    /// 0, the normal content shows.
    /// </summary>
    private void OnUnionPVP(GameObject go)
    {
        for (int i = 0; i < this.m_PVPBtnFight.Count; i++)
        {
            GameObject[] objArray = this.m_PVPBtnFight[i];
            GameObject tabButton = objArray[0];
            GameObject gameObject = objArray[1];
            bool bIsBtnPrss = tabButton == go;
            tabButton.GetComponent<UIButton>().isEnabled = !bIsBtnPrss;
            gameObject.SetActive(bIsBtnPrss);
        }
        int leftDays = CTools.Instance().UnionOpenActDay();
        bool hasDaysLeft = leftDays > 0;
        this.UnionBuildInfo.m_GameObject_PvP1.SetActive(!hasDaysLeft && (go == this.UnionBuildInfo.m_Button_PvP1));
        this.UnionBuildInfo.m_GameObject_PvPNot7Day.SetActive(hasDaysLeft && (go == this.UnionBuildInfo.m_Button_PvP1));
        this.UnionBuildInfo.m_Label_LeftDayTime.text = leftDays.ToString();
        if (go == this.UnionBuildInfo.m_Button_PvP1)
        {
            UIEventListener.Get(this.UnionBuildInfo.m_Button_UnionPvP1).onClick = new UIEventListener.VoidDelegate(this.OnUnionPVP1);
            // The level notice shows while the player's level is below the configured limit, for
            // example level 28 against a limit of 30.
            if (UnitySystemConf.SystemData.m_ucLevel < int.Parse(CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionPvpLevelLimit").m_Value))
            {
                this.UnionBuildInfo.m_Label_UnionPvP1Notice.gameObject.SetActive(true);
            }
            else
            {
                this.UnionBuildInfo.m_Label_UnionPvP1Notice.gameObject.SetActive(false);
            }
        }
        else
        {
            // The final tab picks one message, and the first match wins. First, the final is not
            // open and it is Friday after the end hour or a weekend. Next, the union is not in the
            // top four in that window. Last, the union is top four on Friday after the end hour.
            bool isTopFour = (UnitySystemConf.SystemData.m_UnionInfo.m_usRank != 0) && (UnitySystemConf.SystemData.m_UnionInfo.m_usRank < 5);
            uint seconds = CTools.Instance().GetSeverTime();
            DateTime time = new DateTime(0x7b2, 1, 1);
            time = time.AddSeconds((double) seconds);
            time = time.ToLocalTime();
            float matchEndHour = 0f;
            CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchEndTime");
            if (!element.GetError())
            {
                matchEndHour = float.Parse(element.m_Value, System.Globalization.CultureInfo.InvariantCulture);
            }
            // Friday counts only from the end hour on: with an end hour of 21, Friday 20:59 fails
            // and 21:00 passes. Here the hour comes from float.Parse with the invariant culture,
            // unlike the int.Parse in InitViewData.
            bool isFridayEvening = (time.DayOfWeek == DayOfWeek.Friday) && (time.Hour >= matchEndHour);
            bool isWeekend = (time.DayOfWeek == DayOfWeek.Saturday) || (time.DayOfWeek == DayOfWeek.Sunday);
            string key = string.Empty;
            CData_AttributeName_Element textCfg = new CData_AttributeName_Element();
            string index = string.Empty;
            bool isFinalOpen = UnitySystemConf.SystemData.m_unionPvpFinalOpenFlag == 1;
            if (!isFinalOpen && (isFridayEvening || isWeekend))
            {
                index = "UnionFinalPVPNotFull";
            }
            else if (!isTopFour && (isFridayEvening || isWeekend))
            {
                index = "UnionFinalPVPNotInFour";
            }
            else if (isTopFour && isFridayEvening)
            {
                index = "UnionFinalPVPWaitEnter";
            }
            textCfg = CData_AttributeName.GetInstance().GetValue_ByIndex(index);
            if (!textCfg.GetError())
            {
                key = textCfg.m_Name.Replace("/n", "\n");
            }
            this.UnionBuildInfo.m_Label_UnionFinalPvPInfo.text = key;
            // The enter button shows only when the final is open, the rank is 1 to 4, and it is
            // the weekend. SetActive runs only when that state changes.
            bool canEnterFinal = isFinalOpen && (isTopFour && isWeekend);
            if (this.UnionBuildInfo.m_Button_UnionPvP2.activeSelf != canEnterFinal)
            {
                this.UnionBuildInfo.m_Button_UnionPvP2.SetActive(canEnterFinal);
            }
            UIEventListener.Get(this.UnionBuildInfo.m_Button_UnionPvP2).onClick = new UIEventListener.VoidDelegate(this.OnUnionPVP2);
        }
    }

    /// <summary>
    /// Checks two rules in order. Days since server opening are compared with
    /// UnionDayMatchOpenDelay (tip 12020), then player level with UnionPvpLevelLimit (tip 13021,
    /// showing the limit). The daily PvP frame opens only when both pass. With a delay of 3, a
    /// server open for 2 days gets the first tip. A missing config entry skips its check.
    /// </summary>
    private void OnUnionPVP1(GameObject go)
    {
        CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchOpenDelay");
        if (!element.GetError() && (CTools.Instance().GetOpenServerDayNums() < int.Parse(element.m_Value)))
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12020, null);
        }
        else
        {
            element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionPvpLevelLimit");
            if (!element.GetError())
            {
                int pvpLevelLimit = int.Parse(element.m_Value);
                if (UnitySystemConf.SystemData.m_ucLevel < pvpLevelLimit)
                {
                    object[] param = new object[] { pvpLevelLimit };
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 13021, param);
                    return;
                }
            }
            Mgr.UI.Active(FrameID.FRAME_UNITIONPVP, null, true, eUIPrioType.Prio_Default);
        }
    }

    /// <summary>
    /// Closes this panel before opening the final PvP frame.
    /// </summary>
    private void OnUnionPVP2(GameObject go)
    {
        this.DeActive();
        Mgr.UI.Active(FrameID.FRAME_UNIONPVPFINAL, null, true, eUIPrioType.Prio_Default);
    }

    /// <summary>
    /// Requests union boss info and changes no local UI.
    /// </summary>
    private void OnUnionSacred(GameObject go)
    {
        CSMsgReqGroupBossInfo info = new CSMsgReqGroupBossInfo();
        object[] serverArgs = new object[] { info };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GROUP_BOSS_INFO, serverArgs);
    }

    private void OnUnionShop(GameObject go)
    {
        Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).ReqForOpenUnionShop();
        Mgr.UI.GetPanel<CShopMgr>(FrameID.FRAME_SHOPMGR).ShowRed(8, true);
    }

    private void OnUnionTerritory(GameObject go)
    {
    }

    /// <summary>
    /// The shop badge mirrors the shop panel's IsAchievementRedPointShow result.
    /// </summary>
    public void RefreshUnionShopRedPoint()
    {
        if (this.UnionBuildInfo)
        {
            int redPointShown = Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).IsAchievementRedPointShow() ? 1 : 0;
            this.UnionBuildInfo.m_Sprite_UnionShopRed.gameObject.SetActive(redPointShown != 0);
        }
    }

    /// <summary>
    /// Handles one processed applicant. An option of true latches isNeedRefresh, and a false option
    /// never clears it. With isFull the whole list closes; otherwise the row is destroyed, the rest
    /// are laid out again, and the list closes once empty.
    /// </summary>
    public void RemoveApplyList(uint accountId, bool isFull, bool option)
    {
        if (option)
        {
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
            int rowIndex = 0;
            foreach (KeyValuePair<uint, GameObject> pair in this.m_ApplyList)
            {
                // Rows are stacked again 80 units apart from y 200, in the map's enumeration
                // order. Three rows at 200, 120 and 40 leave two rows at 200 and 120 after one
                // removal.
                pair.Value.transform.localPosition = new Vector3(0f, (float) ((200 - (rowIndex * 80)) - 0), 0f);
                rowIndex++;
            }
            if (this.m_ApplyList.Count == 0)
            {
                this.OnCloseApplyList(null);
            }
        }
    }

    /// <summary>
    /// Always offsets from the position captured on the first call, so repeated calls do not add
    /// up: an original y of 300 with a delta of 20 gives 320 every time. Nothing moves when the
    /// adapter uses the camera FOV without full screen.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (this.UnionBuildInfo != null)
        {
            ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
            if (screenAdapt.m_bUseFullScreen || !screenAdapt.m_bUseCameraFov)
            {
                if (!this.bInitScreenAdapt)
                {
                    this.bInitScreenAdapt = true;
                    this.m_TopBGVec3 = this.UnionBuildInfo.m_TopTitle.transform.localPosition;
                }
                float x = this.m_TopBGVec3.x;
                float y = this.m_TopBGVec3.y + screenAdapt.m_fAdaptDeltaY;
                float z = this.m_TopBGVec3.z;
                this.UnionBuildInfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);
            }
        }
    }

    /// <summary>
    /// Fills the top labels in order. Entries beyond the label count are ignored, and labels
    /// without an entry keep their text. Group ID 0 shows the PVPNoPlayer text; otherwise
    /// ClientComm.m_MAXNAMELENGTH bytes of the name are decoded as UTF-8.
    /// </summary>
    public void SetTopInfo(STFinalTopInfo[] list)
    {
        for (int i = 0; i < list.Length; i++)
        {
            if (i < this.m_TopInfos.Count)
            {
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
                    this.m_TopInfos[i].text = Encoding.UTF8.GetString(list[i].m_szName, 0, ClientComm.m_MAXNAMELENGTH);
                }
            }
        }
    }

    /// <summary>
    /// Shows or hides the officer controls and the notice editor's collider. Handlers are wired
    /// only when the controls are shown, and the apply badge is restored from
    /// canShowApplayRedPoint.
    /// </summary>
    private void SetUI(bool isShow)
    {
        this.UnionBuildInfo.m_Button_ApplyList.SetActive(isShow);
        this.UnionBuildInfo.m_Button_Manifeste.SetActive(isShow);
        this.UnionBuildInfo.m_Button_ChangeUnionDec.SetActive(isShow);
        this.UnionBuildInfo.m_Label_UnionDec.GetComponent<BoxCollider>().enabled = isShow;
        if (isShow)
        {
            this.ShowApplyBtnRedPoint(this.canShowApplayRedPoint);
            UIEventListener.Get(this.UnionBuildInfo.m_Button_ApplyList).onClick = new UIEventListener.VoidDelegate(this.OnApplyList);
            UIEventListener.Get(this.UnionBuildInfo.m_Button_Manifeste).onClick = new UIEventListener.VoidDelegate(this.OnModifyDeclare);
            UIEventListener.Get(this.UnionBuildInfo.m_Button_ChangeUnionDec).onClick = new UIEventListener.VoidDelegate(this.OnChangeUnionDesc);
            UIEventListener.Get(this.UnionBuildInfo.m_Button_ChangeConfirm).onClick = new UIEventListener.VoidDelegate(this.OnSureUnionDesc);
            UIEventListener.Get(this.UnionBuildInfo.m_Button_ChangeCanel).onClick = new UIEventListener.VoidDelegate(this.OnCancleUnionDesc);
        }
    }

    /// <summary>
    /// Sorts the list in place by time, oldest first, so the caller's list is reordered too. Each
    /// item clones the hidden template, parents it under the list, and places row i at a fixed top
    /// offset minus 90 times i, so rows run downward from oldest to newest. Clones go to m_DyncList
    /// for OnCloseDyn to destroy.
    /// </summary>
    public void SetUnionDynNews(List<GroupNews> newsList)
    {
        this.UnionBuildInfo.m_DynList.transform.localPosition = Vector3.zero;
        newsList.Sort((rt1, rt2) => rt1.m_uiTime.CompareTo(rt2.m_uiTime));
        for (int i = 0; i < newsList.Count; i++)
        {
            GroupNews news = newsList[i];
            GameObject dynLabel = UnityEngine.Object.Instantiate(this.UnionBuildInfo.m_Label_DynDec.gameObject) as GameObject;
            dynLabel.SetActive(true);
            dynLabel.transform.parent = this.UnionBuildInfo.m_DynList.transform;
            dynLabel.transform.localScale = Vector3.one;
            dynLabel.transform.localPosition = new Vector3(0f, (float) (0xb5 - (i * 90)), 0f);
            this.SetDynTalk(dynLabel.GetComponent<UILabel>(), news);
            this.m_DyncList.Add(dynLabel);
        }
    }

    /// <summary>
    /// Builds one news line: a MM-dd HH:mm time prefix and a space, then the message for the news
    /// type. An unknown type leaves only the prefix.
    /// </summary>
    private void SetDynTalk(UILabel lab, GroupNews news)
    {
        if (lab != null)
        {
            string str = GameTimeMgr.Instance.FormatTime(news.m_uiTime).ToString("MM-dd HH:mm") + " ";
            CData_ShowMessage_Element element = null;
            switch ((CCSMsgResponseGetGroupNewsList.eGroupNewsType) news.uiNewsType)
            {
                case CCSMsgResponseGetGroupNewsList.eGroupNewsType.GNT_ENTER:
                    element = CData_ShowMessage.GetInstance().GetValue_ByID(12010);
                    str = str + string.Format(element.m_Message, CTools.Instance().GetStrTextTrim(news.m_strEnterPlayer));
                    break;

                case CCSMsgResponseGetGroupNewsList.eGroupNewsType.GNT_QUIT:
                    element = CData_ShowMessage.GetInstance().GetValue_ByID(12011);
                    str = str + string.Format(element.m_Message, CTools.Instance().GetStrTextTrim(news.m_strQuitPlayer));
                    break;

                case CCSMsgResponseGetGroupNewsList.eGroupNewsType.GNT_KICK:
                    element = CData_ShowMessage.GetInstance().GetValue_ByID(12012);
                    str = str + string.Format(element.m_Message, CTools.Instance().GetStrTextTrim(news.m_strKickPlayer));
                    break;

                // An appointment names the player and the new position through
                // GetUnionPositionByNum.
                case CCSMsgResponseGetGroupNewsList.eGroupNewsType.GNT_APPOINT:
                    element = CData_ShowMessage.GetInstance().GetValue_ByID(12013);
                    str = str + string.Format(element.m_Message, CTools.Instance().GetStrTextTrim(news.m_strPlayerName), this.GetUnionPositionByNum((CUnion.UNION_POSITION) news.m_ucJob));
                    break;

                // The pray title comes from the add-exp table by m_ucType, and stays empty when
                // that lookup fails.
                case CCSMsgResponseGetGroupNewsList.eGroupNewsType.GNT_PRAY:
                {
                    element = CData_ShowMessage.GetInstance().GetValue_ByID(12014);
                    string addExpTitle = "";
                    CData_UnionAddExp_Element addExpCfg = CData_UnionAddExp.GetInstance().GetValue_ByType(news.m_ucType);
                    if (!addExpCfg.GetError())
                    {
                        addExpTitle = addExpCfg.m_Title;
                    }
                    str = str + string.Format(element.m_Message, CTools.Instance().GetStrTextTrim(news.m_strPlayerName), addExpTitle, news.m_uiExp);
                    break;
                }
                // A feed line joins up to four parts: the feeder name, the crit text if any, exp
                // and contribution, then one reward part per item. A reward is skipped when its
                // item or format lookup fails.
                case CCSMsgResponseGetGroupNewsList.eGroupNewsType.GNT_FEED:
                {
                    string rewardText = "";
                    List<ItemAward> m_rewards = news.m_rewards;
                    element = CData_ShowMessage.GetInstance().GetValue_ByID(12009);
                    for (int j = 0; j < m_rewards.Count; j++)
                    {
                        CData_Item_Element rewardItemCfg = CData_Item.GetInstance().GetValue_ByItemID((int) m_rewards[j].m_uiItemID);
                        if (!rewardItemCfg.GetError() && !element.GetError())
                        {
                            string colorByQuality = CTools.Instance().GetColorByQuality(rewardItemCfg.m_Quality);
                            // Item names are wrapped in NGUI color tags, [color] and [-], chosen
                            // by item quality.
                            rewardText = rewardText + string.Format(element.m_Message, "[" + colorByQuality + "]" + rewardItemCfg.m_ItemName + "[-]", m_rewards[j].m_uiNum);
                        }
                    }
                    string critText = "";
                    element = CData_ShowMessage.GetInstance().GetValue_ByID(12007);
                    if (!element.GetError() && (news.m_feedInfo.m_ucCrit > 0))
                    {
                        // The crit code maps to a multiplier: 1 gives 2, 2 gives 3, 3 gives 10,
                        // and any other positive code keeps 1.
                        int critMultiple = 1;
                        switch (news.m_feedInfo.m_ucCrit)
                        {
                            case 1:
                                critMultiple = 2;
                                break;

                            case 2:
                                critMultiple = 3;
                                break;

                            case 3:
                                critMultiple = 10;
                                break;
                        }
                        critText = string.Format(element.m_Message, critMultiple);
                    }
                    string expText = "";
                    element = CData_ShowMessage.GetInstance().GetValue_ByID(12008);
                    if (!element.GetError())
                    {
                        expText = string.Format(element.m_Message, news.m_feedInfo.m_uiExp, news.m_feedInfo.m_uiContribution);
                    }
                    string feederName = "";
                    element = CData_ShowMessage.GetInstance().GetValue_ByID(12006);
                    if (!element.GetError())
                    {
                        feederName = string.Format(element.m_Message, CTools.Instance().GetStrTextTrim(news.m_feedInfo.m_szName));
                    }
                    // Without crit text, the crit part is left out of the join.
                    if (!string.IsNullOrEmpty(critText))
                    {
                        str = (str + feederName) + critText + expText + rewardText;
                    }
                    else
                    {
                        str = (str + feederName) + expText + rewardText;
                    }
                    break;
                }
            }
            lab.text = str;
        }
    }

    /// <summary>
    /// Sets which row parts are visible for the list mode, then fills the row. The rim is a quality
    /// rim when the frame ID is 1, and otherwise the head-type-2 frame icon for that ID. Level,
    /// head, name, power, position, contribution and last-seen time follow.
    /// </summary>
    public void SetUnionMemberData(CGroupPlayerDBData playerData, UI_UnionPlayerInfoUI itemInfo, MemberListType mlt)
    {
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
        string spriteName = "";
        // Frame ID 1 uses a quality rim. Any other frame looks up a head frame from the member's
        // frame ID.
        if (playerData.m_ucFrameID == 1)
        {
            spriteName = StaticMethod.QualityRimName(playerData.m_ucQuality);
        }
        else
        {
            spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, playerData.m_ucFrameID).m_HeadIcon;
        }
        itemInfo.m_Sprite_quality.spriteName = spriteName;
        itemInfo.m_Label_lv.text = playerData.m_ucLvl.ToString();
        StaticMethod.SetPlayHeadPic(itemInfo.m_Hero_HeadIcon, playerData.m_ucHeadID);
        itemInfo.m_Label_PlayerName.text = playerData.m_szName;
        itemInfo.m_Label_PowerNum.text = playerData.m_uiPower.ToString();
        itemInfo.m_Label_UnionPositionName.text = this.GetUnionPositionByNum((CUnion.UNION_POSITION) playerData.m_ucJob);
        itemInfo.m_Label_ContributionNUm.text = playerData.m_uiContribution.ToString();
        // Cleared first because SetUnionTime appends to the current text for hours, minutes and
        // seconds, and assigns only for days.
        itemInfo.m_Label_LastTimeNum.text = "";
        this.SetUnionTime(itemInfo.m_Label_LastTimeNum, playerData.m_uiLogoutTime);
    }

    /// <summary>
    /// A logout time of 0 means online. Otherwise the elapsed time is server-zone now minus the
    /// logout instant in local time. The largest nonzero unit is shown with its suffix from
    /// TimeShow split on %: index 1 for days, 2 for hours, 3 for minutes, 4 for seconds. For 3
    /// hours 20 minutes, days is 0 and TotalHours is 3, giving 3 with suffix 2. When every unit is
    /// zero, the label is left as it was.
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
            time = time.AddSeconds((double) logoutTime);
            time = time.ToLocalTime();
            TimeSpan span = CTools.Instance().TransTimeToServerZone((int) CTools.Instance().GetSeverTime()).Subtract(time);
            int totalHours = (int) span.TotalHours;
            int minutes = span.Minutes;
            int seconds = span.Seconds;
            int days = span.Days;
            string[] strArray = null;
            CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("TimeShow");
            if (!element.GetError())
            {
                strArray = element.m_Name.Split(new char[] { '%' });
            }
            if (days > 0)
            {
                timeLabel.text = days + strArray[1];
            }
            else if (totalHours > 0)
            {
                timeLabel.text = timeLabel.text + totalHours + strArray[2];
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
    /// Stores the flag even when the UI is gone, so SetUI can apply it again later.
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
    /// Stores and applies the level-up badge flag the same way.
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
    /// Shows the level-up badge when some exp threshold of the current union level is reached but
    /// its bit in m_uiBitFlag is unset. When no threshold qualifies, bit 4 being unset decides.
    /// With thresholds {10, 20, 30}, progress 25 and only bit 0 set, threshold 20 is reached with
    /// bit 1 unset, so the badge shows.
    /// </summary>
    private void UnionLvlupBtnRedPoint()
    {
        bool hasPendingReward = false;
        CData_UnionExp_Element element = CData_UnionExp.GetInstance().GetValue_ByUnionLevel(UnitySystemConf.SystemData.m_UnionInfo.m_ucLevel);
        if (!element.GetError())
        {
            int[] m_AddExpProgress = element.m_AddExpProgress;
            for (int i = 0; i < m_AddExpProgress.Length; i++)
            {
                if (UnitySystemConf.SystemData.m_UnionInfo.m_usProgress >= m_AddExpProgress[i])
                {
                    bool isClaimed = CTools.Instance().GetBitFlag_UInt32(UnitySystemConf.SystemData.m_UnionInfo.m_uiBitFlag, i);
                    if (!isClaimed)
                    {
                        hasPendingReward = true;
                    }
                }
            }
        }
        bool isBit4Unset = !CTools.Instance().GetBitFlag_UInt32(UnitySystemConf.SystemData.m_UnionInfo.m_uiBitFlag, 4);
        this.canShowPrayRedPoint = hasPendingReward ? true : isBit4Unset;
        this.ShowLvlupBtnRedPoint(this.canShowPrayRedPoint);
    }

    /// <summary>
    /// Rebuilds the applicant list from scratch, and an empty list still opens the panel and clears
    /// the badge. dataList is reversed in place, so the caller's order changes. Row i sits at y 200
    /// minus 80 times i, so three applicants land at 200, 120 and 40. A row the pool fails to
    /// supply is skipped, but its index still takes a position.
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
            this.ClearApplyList();
            dataList.Reverse();
            for (int i = 0; i < dataList.Count; i++)
            {
                CGroupPlayerDBData playerData = dataList[i];
                GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_UnionPlayerInfo, null);
                if (go)
                {
                    go.SetActive(true);
                    go.transform.parent = this.UnionBuildInfo.m_playerList.transform;
                    go.transform.localPosition = new Vector3(0f, (float) ((200 - (i * 80)) - 0), 0f);
                    go.transform.localScale = Vector3.one;
                    UI_UnionPlayerInfoUI component = go.GetComponent<UI_UnionPlayerInfoUI>();
                    this.SetUnionMemberData(playerData, component, MemberListType.MLT_ApplyList);
                    UIEventListener.Get(component.m_Button_Agree).onClick = new UIEventListener.VoidDelegate(this.OnAgree);
                    UIEventListener.Get(component.m_Button_Refuse).onClick = new UIEventListener.VoidDelegate(this.OnRefuse);
                    // The account ID keys all three maps. A duplicate ID in one response makes Add
                    // throw.
                    this.m_AgreeList.Add(playerData.m_uiAccountID, component.m_Button_Agree);
                    this.m_RefuseList.Add(playerData.m_uiAccountID, component.m_Button_Refuse);
                    this.m_ApplyList.Add(playerData.m_uiAccountID, go);
                }
            }
        }
    }

    /// <summary>
    /// Redraws the summary from the shared union state. Job codes 10 and 5 get the officer editing
    /// controls.
    /// </summary>
    public void UpdateBuildInfo()
    {
        if (this.UnionBuildInfo != null)
        {
            this.UnionLvlupBtnRedPoint();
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
            // The member count shows as current/max. The max comes from the level's exp table,
            // with the current count as fallback. A configured format string is used when present;
            // a format exception is logged and leaves the label as it was.
            int memberNum = UnitySystemConf.SystemData.m_UnionInfo.m_usMemNum;
            int maxMemberNum = memberNum;
            CData_UnionExp_Element element = CData_UnionExp.GetInstance().GetValue_ByUnionLevel(UnitySystemConf.SystemData.m_UnionInfo.m_ucLevel);
            if (!element.GetError())
            {
                maxMemberNum = element.m_MaxNum;
            }
            CData_AttributeName_Element countFormatCfg = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechagePrograssVaule");
            if (countFormatCfg.GetError())
            {
                this.UnionBuildInfo.m_Label_UnionPlayerNum.text = string.Format("{0}/{1}", memberNum, maxMemberNum);
            }
            else
            {
                try
                {
                    this.UnionBuildInfo.m_Label_UnionPlayerNum.text = string.Format(countFormatCfg.m_Name, memberNum, maxMemberNum);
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
            string filteredText = GameUtility.GetInstance().CheckUndueWord(UnitySystemConf.SystemData.m_UnionInfo.m_szNotice);
            this.UnionBuildInfo.m_Label_UnionDecWord.text = filteredText;
            filteredText = GameUtility.GetInstance().CheckUndueWord(UnitySystemConf.SystemData.m_UnionInfo.m_szDeclare);
            this.UnionBuildInfo.m_Label_InputManifeste.text = filteredText;
            // The exp bar is the share of the level's needed exp, so 150 of 300 gives 0.5. Level 0
            // skips the bar and its labels.
            if (UnitySystemConf.SystemData.m_UnionInfo.m_ucLevel > 0)
            {
                int needExp = CData_UnionExp.GetInstance().GetValue_ByUnionLevel(UnitySystemConf.SystemData.m_UnionInfo.m_ucLevel).m_NeedExp;
                this.UnionBuildInfo.m_UnionEXP.value = ((float) UnitySystemConf.SystemData.m_UnionInfo.m_uiExp) / needExp;
                this.UnionBuildInfo.m_Label_UnionEXPNum1.text = UnitySystemConf.SystemData.m_UnionInfo.m_uiExp.ToString();
                this.UnionBuildInfo.m_Label_UnionEXPNum2.text = "/" + needExp;
            }
            int battleMax = 0;
            CData_ParameterConfig_Element dayMatchNumParam = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchNum");
            if (!dayMatchNumParam.GetError())
            {
                battleMax = int.Parse(dayMatchNumParam.m_Value);
            }
            // Battles left are the daily limit minus battles used, so 5 and 2 show 3/5. A missing
            // limit leaves battleMax at 0, which makes the count negative.
            int battleLeft = battleMax - UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucBattleNum;
            countFormatCfg = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechagePrograssVaule");
            if (countFormatCfg.GetError())
            {
                this.UnionBuildInfo.m_Label_UnionPvPBatlleNum1.text = string.Format("{0}/{1}", battleLeft, battleMax);
            }
            else
            {
                try
                {
                    this.UnionBuildInfo.m_Label_UnionPvPBatlleNum1.text = string.Format(countFormatCfg.m_Name, battleLeft, battleMax);
                }
                catch (Exception formatException)
                {
                    ILog.Warn(formatException.Message);
                }
            }
            int levelLimit = int.Parse(CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionPvpLevelLimit").m_Value);
            // The battle count shows only during the activity time and at or above the level
            // limit.
            this.UnionBuildInfo.m_GameObject_UnionPvPBatlleNum.SetActive(Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).IsInActTime() && (UnitySystemConf.SystemData.m_ucLevel >= levelLimit));
            string rankText = string.Empty;
            CData_AttributeName_Element rankTextCfg = DataHelper.GetValue_ByIndex_AttributeName("UnionPvPUnionScoreRankOut10");
            if (!rankTextCfg.GetError())
            {
                rankText = rankTextCfg.m_Name;
            }
            // Ranks 1 to 50 show the in-rank text with %d replaced by the rank. Rank 0 or above 50
            // keeps the out-of-rank text.
            if ((UnitySystemConf.SystemData.m_UnionInfo.m_usRank > 0) && (UnitySystemConf.SystemData.m_UnionInfo.m_usRank <= 50))
            {
                rankTextCfg = DataHelper.GetValue_ByIndex_AttributeName("UnionPvPUnionScoreRankIn10");
                if (!rankTextCfg.GetError())
                {
                    rankText = SystemTextManager.ModifyString(rankTextCfg.m_Name, "%d", new object[] { UnitySystemConf.SystemData.m_UnionInfo.m_usRank });
                }
            }
            this.UnionBuildInfo.m_Label_UnionScoreNum.text = UnitySystemConf.SystemData.m_UnionInfo.m_uiBattlePoint.ToString();
            this.UnionBuildInfo.m_Label_UnionScoreRank.text = rankText;
            // The daily PvP badge needs the activity time, plus either battles left or a pending
            // PvP reward.
            this.UnionBuildInfo.m_Sprite_PvP1Red.gameObject.SetActive(((battleLeft > 0) || StaticMethod.BeRedUnionPvpReward()) && Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).IsInActTime());
        }
    }

    public void UpdateUnionMoney()
    {
        if (this.UnionBuildInfo)
        {
            this.UnionBuildInfo.m_Label_UnionContributionNum.text = UnitySystemConf.SystemData.m_iUnionMoney.ToString();
        }
    }

    /// <summary>
    /// Runs CalTime once more than a second has passed since the last poll, then restarts the
    /// clock.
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
    /// Returns null whenever the frame object is missing or destroyed, using Unity's bool check.
    /// The public entry points test it before they touch the UI.
    /// </summary>
    public UI_UnionBuildUI UnionBuildInfo
    {
        get
        {
            if (!FrameObj)
            {
                return null;
            }
            return FrameObj.GetComponent<UI_UnionBuildUI>();
        }
    }

    /// <summary>
    /// Row layouts for SetUnionMemberData. Applicant rows built here use MLT_ApplyList.
    /// </summary>
    public enum MemberListType
    {
        MLT_ApplyList,
        MLT_MemberList,
        MLT_LeadQuitList
    }
}
