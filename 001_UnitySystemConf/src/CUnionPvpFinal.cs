/*
 * Runs the panel for the union final PvP. Once activation completes, it sends requests for the
 * opponent group, both sides' positions, the final rank and the map panel's teams. Each ReceiveMsg
 * handler stores its result in the CUnionPvpFinalData and CUnionPvpFinalState singletons, then
 * redraws if the panel is visible. The server stage decides which camp is shown, which progress
 * marker is lit, whether the result view appears, and which countdown runs in GameTimeMgr; each
 * countdown is keyed by stage index. When a countdown ends, every request is sent again, so stage,
 * timers and view rebuild themselves from fresh server data.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

class CUnionPvpFinal : UIBasePanel
{
    public UI_UnionPvPFinalUI m_UIInfo = null;
    public GameObject[] m_mapPos = null;
    public GameObject[] m_processObj = null;
    public UILabel[] m_LastTime = null;
    /// <summary>
    /// Keyed by index 0..2, in the same order as m_mapPos; the key is also cast to
    /// enumGroupAreaType. Areas in the config that have no entry here are skipped when refreshing.
    /// </summary>
    public Dictionary<int, UI_UnionPvPFinalMapInfoUI> m_mapInfoObj = new Dictionary<int, UI_UnionPvPFinalMapInfoUI>();
    /// <summary>
    /// Clock times written as fractional hours: the integer part is the hour and the fraction times
    /// 60 is the minute, so 18.5 becomes 18:30. InitTime indexes this by stage and clamps to the
    /// last entry, and BeFirstDef uses entry 0.
    /// </summary>
    private float[] timeStage = new float[] { 18.5f, 19.0f, 20f, 22f };

    public CUnionPvpFinal(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = true; bFullScreenUI = true;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();

        // Destroys the widgets built by CreateMapPos and empties the dictionary, so the next
        // activation builds them again; CreateMapPos only builds when the dictionary is empty.
        foreach (KeyValuePair<int, UI_UnionPvPFinalMapInfoUI> ent in m_mapInfoObj)
            GameObject.Destroy(ent.Value.gameObject);
        m_mapInfoObj.Clear();
        // Removes the stage countdowns registered on this frame object, so their tick and expiry
        // callbacks stop after the panel closes.
        ClearTime();
        _beDelayStage = false;
    }
	private void ClearTime()
	{
		// Timers are registered with the stage index as their id, so one clear per ProgressState
		// value covers every id InitTime can use.
		int stageCount = System.Enum.GetValues(typeof(CUnionPvpFinalState.ProgressState)).Length;
		for (int i = 0; i < stageCount; ++i)
			GameTimeMgr.Instance.ClearTime(FrameObj, i);
	}

    protected override void  ActiveComplete()
    {
        base.ActiveComplete();
        // Requests go out after activation completes. Their responses arrive later and are handled
        // by the ReceiveMsg methods, which check that the frame is still shown.
        GetDataBySendMsg();
        // Hides the resource bar while this panel is open; OnBtnClosed shows it again.
        Mgr.UI.DeActive(FrameID.FRAME_RESOURCEBAR);
    }
    void GetDataBySendMsg()
    {
        SendMsgGetOppoUnion();
        SendMsgGetFinalPos(0);
        SendMsgGetFinalPos(1);
        SendMsgGetFinalRank();
        Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).SendMsgGetAllTeam();
    }
    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_UnionPvPFinalUI>();

        // Order matters: position i hosts the widget stored under key i, and key i is treated as
        // area type i.
        m_mapPos = new GameObject[] { 
            m_UIInfo.m_GameObject_WarMapPos0,
            m_UIInfo.m_GameObject_WarMapPos1,
            m_UIInfo.m_GameObject_WarMapPos2 
        };
        m_processObj = new GameObject[]{
            m_UIInfo.m_GameObject_ProcessFirst,
            m_UIInfo.m_GameObject_ProcessSceond,
            m_UIInfo.m_GameObject_ProcessThird
        };
        // Four labels, one per countdown indexed by stage. InitTime and OnTime check the index
        // against this length before writing.
        m_LastTime = new UILabel[]
        {
            m_UIInfo.m_Label_PrLastTime0,
            m_UIInfo.m_Label_PrLastTime1,
            m_UIInfo.m_Label_PrLastTime2,
            m_UIInfo.m_Label_PrLastTime3
        };

        UIEventListener.Get(m_UIInfo.m_CloseButton).onClick = OnBtnClosed;
        // The cancel button only hides the quick-dispatch tip.
        UIEventListener.Get(m_UIInfo.m_Button_Canel).onClick = ClosedShowTip;
        UIEventListener.Get(m_UIInfo.m_Button_Readme).onClick = ShowReadme;
        // Runs after m_UIInfo is assigned; SetScreenAdapt returns early while m_UIInfo is null.
        SetScreenAdapt();
    }
    ///<屏幕分辨率适配>
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopVec3 = new Vector3();
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
        if (m_UIInfo == null)
            return;
        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
        // No offset is applied when the camera field of view is used without full-screen mode.
        if (!adapt.m_bUseFullScreen && adapt.m_bUseCameraFov)
            return;
        // The top anchor's original position is captured only on the first call. Later calls
        // offset from that base instead of adding the delta again to an already moved position.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopVec3 = m_UIInfo.m_Anchor_Top.transform.localPosition;
        }
        float x = m_TopVec3.x;
        float y = m_TopVec3.y + adapt.m_fAdaptDeltaY;
        float z = m_TopVec3.z;
        m_UIInfo.m_Anchor_Top.transform.localPosition = new Vector3(x, y, z);
        // The title keeps the adjusted y but is also moved left by the horizontal delta.
        x = m_TopVec3.x - adapt.m_fAdaptDeltaX;
        m_UIInfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);
    }
    public override void RefreshView()
    {
        base.RefreshView();
        // Shows the main view and hides the result view; ReceiveMsgFinalRank later calls
        // InitShow(false) to do the reverse.
        InitShow(true);
        _beDelayStage = false;
    }
    void InitShow(bool beShowMain)
    {
        // The main view and result view are always set to opposite states, and SetActive is called
        // only when a state actually changes.
        if (m_UIInfo.m_GameObject_PrMain.activeSelf != beShowMain)
            m_UIInfo.m_GameObject_PrMain.SetActive(beShowMain);
        if (m_UIInfo.m_GameObject_PVPResult.activeSelf == beShowMain)
            m_UIInfo.m_GameObject_PVPResult.SetActive(!beShowMain);
    }

    public void ShowReadme(GameObject go)
    {
        int id = 12;
        Mgr.UI.Active(FrameID.FRAME_README, id);
    }

    void OnBtnClosed(GameObject go)
    {
        DeActive();
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
        //链接回去
        Mgr.UI.ShowLastLinkAndClosePanel(this.frameID, "");
    }
    void OnBtnOpenAddTeam(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_UNIONPVPFINALSHOWTEAM);
    }

    void OnBtnOpenTip(GameObject go)
    {
        // During setDef before the first stage time, quick dispatch is refused with tip 12023 and
        // the tip panel stays hidden.
        if (BeFirstDef())
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12023);//首日不允许快速调兵
            return;
        }

        if (!m_UIInfo.m_GameObject_Tip.activeSelf)
            m_UIInfo.m_GameObject_Tip.SetActive(true);

        CData_AttributeName_Element data = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionFinalPVPUpdateInfo");
        // The config text stores line breaks as the literal two characters "/n", which are turned
        // into real newlines here.
        string strText = data.m_Name.Replace("/n", "\n");
        m_UIInfo.m_Label_TipDec.text = strText;

    }

    void OnBtnOpenOneKeyAddTeam(GameObject go)
    {
        SendMsgKeyAddTeam();
    }

    void ClosedShowTip(GameObject go)
    {
        if (m_UIInfo.m_GameObject_Tip.activeSelf)
            m_UIInfo.m_GameObject_Tip.SetActive(false);
    }

    void SendMsgKeyAddTeam()
    {
        CSMsgResFinalKeyDispTeam data = new CSMsgResFinalKeyDispTeam();
        object[] param = { data };
        AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_FINAL_KEYDISPTEAM, param);
    }

    public void ReceiveMsgKeyAddTeam(Packet pack)
    {
        // After a one-key dispatch, only the own side's positions (type 0) are requested again.
        // The map panel reloads its teams only if it is open.
        ClosedShowTip(null);
        SendMsgGetFinalPos(0);
        MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12021);//调兵完成

        var panel = Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP);
        if (panel.Actived)
        {
            panel.SendMsgGetAllTeam();
        }
    }

    void OnBtnOpenOpenMyTeam(GameObject go)
    {
        // The chosen camp is written to the shared state first, because InitBtnCampFlag and
        // RefreshPosInfo read it from there.
        CUnionPvpFinalState.Instance().m_curCampFlag = CUnionPvpFinalState.CampType.my;
        InitBtnCampFlag(CUnionPvpFinalState.Instance().m_curCampFlag);
        RefreshPosInfo();
    }
    void OnBtnOpenOpenEnemyTeam(GameObject go)
    {
        CUnionPvpFinalState.Instance().m_curCampFlag = CUnionPvpFinalState.CampType.enemy;
        InitBtnCampFlag(CUnionPvpFinalState.Instance().m_curCampFlag);
        RefreshPosInfo();
    }

    void InitBtnCampFlag(CUnionPvpFinalState.CampType campFlag)
    {
        UIButton myBtn = m_UIInfo.m_Button_MyUnion.GetComponent<UIButton>();
        UIButton enemyBtn = m_UIInfo.m_Button_UnionHostile.GetComponent<UIButton>();
        bool beMy = campFlag == CUnionPvpFinalState.CampType.my;
        // The selected camp's button is disabled and the other is enabled: for the "my" camp,
        // myBtn becomes disabled and enemyBtn enabled. Each flag is written only when it differs.
        if (myBtn && myBtn.isEnabled == beMy)
            myBtn.isEnabled = !beMy;
        if (enemyBtn && enemyBtn.isEnabled != beMy)
            enemyBtn.isEnabled = beMy;
    }
	//请求对手公会
    void SendMsgGetOppoUnion()
    {
        CSMsgReqFinalOppoGroup data = new CSMsgReqFinalOppoGroup();
        object[] param = { data };
        AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_FINAL_OPPOGROUP, param);
    }
    public void RefreshFinalOppoGroupView()
    {
        CSMsgResFinalOppoGroup FinalOppoGroup = CUnionPvpFinalData.Instance().m_FinalOppoGroup;
        string[] strGroup = new string[2];
        uint[] iPoint = new uint[2];

        // Index 0 is the player's own union and index 1 is the opponent; the opponent's name and
        // both points come from the stored response.
        strGroup[0] = UnitySystemConf.SystemData.m_UnionInfo.m_szName;
        iPoint[0] = FinalOppoGroup.m_uiPoint;
        strGroup[1] = FinalOppoGroup.m_szOppoGroupName;
        iPoint[1] = FinalOppoGroup.m_uiOppoPoint;
        m_UIInfo.m_Label_UnionName0.text = strGroup[0];
        m_UIInfo.m_Label_UnionNum0.text = iPoint[0].ToString();
        m_UIInfo.m_Label_UnionName1.text = strGroup[1];
        m_UIInfo.m_Label_UnionNum1.text = iPoint[1].ToString();

        string FinalType = "UnionFinalPVPType";
        int iType = 0;
        // Chooses the config key suffix. A final type other than 1 gives 1. Final type 1 gives 2
        // when the group index is 0 or 1, otherwise 3; for example, type 1 with index 1 reads
        // "UnionFinalPVPType2".
        if (FinalOppoGroup.m_ucFinalType != 1)
            iType = 1;
        else
        {
            iType = 3;
            if (FinalOppoGroup.m_ucIndex < 2)
                iType = 2;
        }

        FinalType = string.Format(FinalType + "{0}", iType);
        CData_AttributeName_Element TypeData = CData_AttributeName.GetInstance().GetValue_ByIndex(FinalType);
        m_UIInfo.m_Label_PvPFinalType.text = TypeData.m_Name;
    }
    public bool BeFirstDef()
    {
        //是否是第一天防守阶段
        bool beFirst = false;
        // Only the setDef stage can count as first defense.
        bool beDef = CUnionPvpFinalState.Instance().m_curPvpState == CUnionPvpFinalState.ProgressState.setDef;
        if (beDef)
        {
            DateTime now = GetCurTime();
            // With entry 18.5, hour is 18 and min is 30. The result is true only while the current
            // server time is earlier than 18:30 today.
            int hour = (int)timeStage[0];
            int min = (int)((timeStage[0] - hour) * 60);
            DateTime timeZero = new DateTime(now.Year, now.Month, now.Day, hour, min, 0);
            double dur = (now - timeZero).TotalSeconds;
            beFirst = dur< 0;
        }
        return beFirst;
    }

    int CurShowStage()
    {
        bool beDef = CUnionPvpFinalState.Instance().m_curPvpState == CUnionPvpFinalState.ProgressState.setDef;
        int iStage = (int)CUnionPvpFinalState.Instance().m_curPvpState;
        // During setDef before that time, the shown stage becomes firstDef, so InitTime runs that
        // stage's countdown and label instead.
        if (beDef && BeFirstDef())
            iStage = (int)CUnionPvpFinalState.ProgressState.firstDef;
        return iStage;
    }
    public void ReceiveMsgOppoUnion(Packet pack)
    {
        // A response that arrives while the panel is unbuilt or hidden is dropped before anything
        // is stored, unlike ReceiveMsgFinalPos, which stores first.
        if (!m_UIInfo || !FrameObj.activeSelf) return;
        // The team and camp buttons get their handlers here, once opponent data has arrived.
        UIEventListener.Get(m_UIInfo.m_Button_EditTeam).onClick = OnBtnOpenAddTeam;
        UIEventListener.Get(m_UIInfo.m_Button_OneAddTeam).onClick = OnBtnOpenTip;
        UIEventListener.Get(m_UIInfo.m_Button_Confirm).onClick = OnBtnOpenOneKeyAddTeam;
        UIEventListener.Get(m_UIInfo.m_Button_MyUnion).onClick = OnBtnOpenOpenMyTeam;
        UIEventListener.Get(m_UIInfo.m_Button_UnionHostile).onClick = OnBtnOpenOpenEnemyTeam;

        CSMsgResFinalOppoGroup data = (CSMsgResFinalOppoGroup)PackUtil.Unpack(typeof(CSMsgResFinalOppoGroup), pack);
        CUnionPvpFinalState.Instance().InitMyPosFlag(data.m_ucIndex, data.m_ucOppoIndex);
        CUnionPvpFinalData.Instance().m_FinalOppoGroup = data;
        // The stage byte from the server is cast directly to ProgressState. Every later view
        // decision reads this shared value.
        CUnionPvpFinalState.Instance().m_curPvpState = (CUnionPvpFinalState.ProgressState)data.m_ucStage;

        CUnionPvpFinalState.CampType campFlag = CUnionPvpFinalState.CampType.my;
        // Defense stages show the player's own camp. Prepare, battle and endBattle show the enemy.
        // Any other value keeps the default "my".
        switch (CUnionPvpFinalState.Instance().m_curPvpState)
        {
            case CUnionPvpFinalState.ProgressState.firstDef:
                campFlag = CUnionPvpFinalState.CampType.my;
                break;
            case CUnionPvpFinalState.ProgressState.setDef:
                campFlag = CUnionPvpFinalState.CampType.my;
                break;
            case CUnionPvpFinalState.ProgressState.prepare:
                campFlag = CUnionPvpFinalState.CampType.enemy;
                break;
            case CUnionPvpFinalState.ProgressState.battle:
                campFlag = CUnionPvpFinalState.CampType.enemy;
                break;
            case CUnionPvpFinalState.ProgressState.endBattle:
                campFlag = CUnionPvpFinalState.CampType.enemy;
                break;
        }
        CUnionPvpFinalState.Instance().m_curCampFlag = campFlag;

        // The camp and stage must be stored before these calls, because all three read them from
        // the shared state.
        RefreshFinalOppoGroupView();
        RefreshProView();
        InitBtnCampFlag(CUnionPvpFinalState.Instance().m_curCampFlag);
    }
    //请求所有阵型地图数据
    public void SendMsgGetFinalPos(int posType)//0我，1敌
    {
        CSMsgReqFinalPos data = new CSMsgReqFinalPos();
        data.m_ucType =(byte) posType;
        object[] param = { data };
        AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_FINAL_POS, param);
    }
    public void ReceiveMsgFinalPos(Packet pack)
    {
        // A player with no union ignores position data.
        if (UnitySystemConf.SystemData.m_UnionInfo == null)
            return;

        CUnionPvpFinalData.CGroupFinalPos data = new CUnionPvpFinalData.CGroupFinalPos();
        data.SerializeGroupPos(pack);

        // The position data is filed by its group id rather than by which type was requested: it
        // goes to the own-union slot when the id matches the player's union, and otherwise to the
        // enemy slot.
        if (data.m_uiGroupID == UnitySystemConf.SystemData.m_UnionInfo.m_usID)
        {
            CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos = data;
        }
        else
        {
            CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos = data;
        }

        // Data is stored even when hidden; widgets and the map panel are refreshed only while this
        // panel is visible.
        if (!m_UIInfo || !FrameObj.activeSelf) return;
        CreateMapPos();
        RefreshPosInfo();
 		CUnionPvpFinalMap panel = Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP);
		if(panel!=null && panel.Actived)
		{
            panel.RefreshPvpFinalMap();
            panel.RefreshUnionTeam();
		}
    }
    void CreateMapPos()
    {
        // Widgets are created once per activation; DeActive empties the dictionary so they can be
        // created again.
        if (m_mapInfoObj.Count != 0)
            return;
        for (int i = 0; i < m_mapPos.Length; i++)
        {
            GameObject mapObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_UnionPvPFinalMapInfo, m_mapPos[i]);
            UI_UnionPvPFinalMapInfoUI mapInfoUI = mapObj.GetComponent<UI_UnionPvPFinalMapInfoUI>();
            m_mapInfoObj.Add(i, mapInfoUI);
        }
    }
    void RefreshProView()
    {
        bool beShowResult = CUnionPvpFinalState.Instance().m_curPvpState == CUnionPvpFinalState.ProgressState.endBattle;

        bool iShowAddTeam = false;
        int job = UnitySystemConf.SystemData.m_UnionInfo.m_ucJob;
        // Only a chairman or chairman assistant sees the one-key dispatch button, and only during
        // setDef or prepare.
        if (job == (int)RelationBaseData.UnionJob.CHAIRMAN || job == (int)RelationBaseData.UnionJob.CHAIRMAN_ASSISTANT)
        {
            //主席或副主席显示一键操作
            bool beAddTeamTime = (CUnionPvpFinalState.Instance().m_curPvpState == CUnionPvpFinalState.ProgressState.setDef
                 || CUnionPvpFinalState.Instance().m_curPvpState == CUnionPvpFinalState.ProgressState.prepare);
            iShowAddTeam = beAddTeamTime;
        }
        if (m_UIInfo.m_Button_OneAddTeam.activeSelf != iShowAddTeam)
            m_UIInfo.m_Button_OneAddTeam.SetActive(iShowAddTeam);
        // The lit marker is the stage value minus this offset: 1 normally and 2 for endBattle. For
        // example, stage value 3 lights marker 2 with offset 1 and marker 1 with offset 2. Results
        // outside 0..2 light no marker.
        int iStageIndex = 1;
        if (beShowResult)
            iStageIndex = 2;
        for (int i = 0; i < m_processObj.Length; i++)
        {
            bool be = i == (int)CUnionPvpFinalState.Instance().m_curPvpState - iStageIndex;
            m_processObj[i].gameObject.SetActive(be);
        }
        if (m_UIInfo.m_GameObject_PrMain.activeSelf == beShowResult)
            m_UIInfo.m_GameObject_PrMain.SetActive(!beShowResult);
        if (m_UIInfo.m_GameObject_PVPResult.activeSelf != beShowResult)
            m_UIInfo.m_GameObject_PVPResult.SetActive(beShowResult);

        // InitTime sets _beDelayStage, so it has to run before the accounting object below reads
        // that flag.
        InitTime();

        if (m_UIInfo.m_GameObject_Accounting.gameObject.activeSelf != _beDelayStage)
            m_UIInfo.m_GameObject_Accounting.gameObject.SetActive(_beDelayStage);
    }
    public void RefreshPosInfo()
    {
        // The edit-team button is shown only during setDef before the first stage time.
        bool beShowEdit = CUnionPvpFinalState.Instance().m_curPvpState == CUnionPvpFinalState.ProgressState.setDef;
        bool beFirst = beShowEdit && BeFirstDef();
        if (m_UIInfo.m_Button_EditTeam.activeSelf != beFirst)
            m_UIInfo.m_Button_EditTeam.SetActive(beFirst);

        // Walks every area key in the match config; the overload skips keys that have no widget.
        Dictionary<int, CData_UnionFinalMatchMain_Element> data = CData_UnionFinalMatchMain.GetInstance().GetAll();
        foreach (KeyValuePair<int, CData_UnionFinalMatchMain_Element> ent in data)
        RefreshPosInfo(ent.Key);
    }
    void RefreshPosInfo(int area)
    {
        if (m_mapInfoObj.Count <= 0 || !m_mapInfoObj.ContainsKey(area))
            return;
        CData_UnionFinalMatchMain_Element mapData = (CData_UnionFinalMatchMain_Element)CData_UnionFinalMatchMain.GetInstance().GetValue_ByAreaType(area);
        bool beDef = CUnionPvpFinalState.Instance().m_curPvpState == CUnionPvpFinalState.ProgressState.setDef;
        // During battle or endBattle, the third section with win and loss figures replaces the
        // first and second sections.
        bool bePorce = (CUnionPvpFinalState.Instance().m_curPvpState == CUnionPvpFinalState.ProgressState.battle
            || CUnionPvpFinalState.Instance().m_curPvpState == CUnionPvpFinalState.ProgressState.endBattle);
        if (m_mapInfoObj[area].m_GameObject_MapFirstSceond.activeSelf == bePorce)
        {
            m_mapInfoObj[area].m_GameObject_MapFirstSceond.SetActive(!bePorce);
        }
        if (m_mapInfoObj[area].m_GameObject_MapThird.activeSelf != bePorce)
        {
            m_mapInfoObj[area].m_GameObject_MapThird.SetActive(bePorce);
        }

        //初始化胜负
        bool isPos = CUnionPvpFinalState.Instance().m_curPosFlag == CUnionPvpFinalState.PosType.pos;//是否阵型
        bool isMy = (CUnionPvpFinalState.Instance().m_curCampFlag == CUnionPvpFinalState.CampType.my);//是否我的公会

        string spName = string.Empty;
        string areaName = string.Empty;
        string bgName = string.Empty;
        // Picture set 1 is used when the formation flag and the own-camp flag are both true or
        // both false; otherwise set 2 is used.
        if ((isPos && isMy) || (!isPos && !isMy))
        {
            spName = mapData.m_AreaButtonPic1;
            areaName = mapData.m_AreaName1;
            bgName = mapData.m_AreaPic1;
        }
        else
        {
            spName = mapData.m_AreaButtonPic2;
            areaName = mapData.m_AreaName2;
            bgName = mapData.m_AreaPic2;
        }
        m_mapInfoObj[area].m_Sprite_Map.spriteName = spName;
        m_mapInfoObj[area].m_Label_Map.text = areaName;
        m_mapInfoObj[area].m_Sprite_AreaBGPic.spriteName = bgName;

        CUnionPvpFinalData.CGroupFinalPos posInfo = isMy ? CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos : CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos;

        if (bePorce)
        {
            int winNum = CUnionPvpFinalData.Instance().GetPosNumByBattleWin(posInfo, (CUnionPvpFinalData.enumGroupAreaType)area);
            int loseNum = CUnionPvpFinalData.Instance().GetPosNumByBattleLose(posInfo, (CUnionPvpFinalData.enumGroupAreaType)area);
            // The share of the area's points that were won: 3 wins out of 10 points gives 0.3, and
            // the label shows "30%" after truncating to int.
            float allLeftValue = (float)winNum / (float)mapData.m_PointNum;
            if (m_mapInfoObj[area].m_GameObject_EnemyArea.activeSelf == isMy)
                m_mapInfoObj[area].m_GameObject_EnemyArea.SetActive(!isMy);
            if (m_mapInfoObj[area].m_GameObject_MyArea.activeSelf != isMy)
                m_mapInfoObj[area].m_GameObject_MyArea.SetActive(isMy);

            if (m_UIInfo.m_Label_UnionHostileDec.gameObject.activeSelf == isMy)
                m_UIInfo.m_Label_UnionHostileDec.gameObject.SetActive(!isMy);
            if (m_UIInfo.m_Label_MyUnionDec.gameObject.activeSelf != isMy)
                m_UIInfo.m_Label_MyUnionDec.gameObject.SetActive(isMy);

            if (isMy)
            {
                m_mapInfoObj[area].m_Label_MapThirdAttNumMy.text = winNum.ToString();
                m_mapInfoObj[area].m_Label_MapThirdDefLostNumMy.text = loseNum.ToString();
                // Points not yet attacked are the total minus losses minus wins; for example, 10 -
                // 2 - 3 = 5.
                m_mapInfoObj[area].m_Label_MapThirdNullAttNumMy.text = ((int)mapData.m_PointNum - loseNum - winNum).ToString();

                m_mapInfoObj[area].m_Progress_Bar_My.value = allLeftValue;
                m_mapInfoObj[area].m_Label_MapAttackPreNum_My.text = ((int)(allLeftValue * 100)).ToString() + "%";
            }
            else
            {
                m_mapInfoObj[area].m_Label_MapThirdAttNumEnemy.text = winNum.ToString();
                m_mapInfoObj[area].m_Label_MapThirdDefLostNumEnemy.text = loseNum.ToString();
                m_mapInfoObj[area].m_Label_MapThirdNullAttNumEnemy.text = ((int)mapData.m_PointNum - loseNum - winNum).ToString();
                m_mapInfoObj[area].m_Progress_Bar_enemy.value = allLeftValue;
                m_mapInfoObj[area].m_Label_MapAttackPreNum_enemy.text = ((int)(allLeftValue * 100)).ToString() + "%";
            }
        }
        else
        {
            // Outside battle, the remaining count is the area's points minus the teams already
            // dispatched there. That label row is visible only in setDef.
            if (m_mapInfoObj[area].m_Label_MapLast.gameObject.activeSelf != beDef)
                m_mapInfoObj[area].m_Label_MapLast.gameObject.SetActive(beDef);
            m_mapInfoObj[area].m_Label_MapFsNum.text = mapData.m_PointNum.ToString();
            int iDisPatchNum = CUnionPvpFinalData.Instance().GetPosNumByDispTeam(posInfo, (CUnionPvpFinalData.enumGroupAreaType)area);
            m_mapInfoObj[area].m_Label_MapLastNum.text = (mapData.m_PointNum - iDisPatchNum).ToString();
        }
        bool iShowAtk = false;
        // The attention marker is never shown during setDef; in other stages BeNeedAttack decides
        // it.
        if (!beDef)//不是防守状态
        {
            iShowAtk = CUnionPvpFinalData.Instance().BeNeedAttack(posInfo, (CUnionPvpFinalData.enumGroupAreaType)area);
        }
        if (m_mapInfoObj[area].m_Sprite_MapAttention.gameObject.activeSelf != iShowAtk)
            m_mapInfoObj[area].m_Sprite_MapAttention.gameObject.SetActive(iShowAtk);

        string strDec = "UnionFinalPVPPointInfoMy";
        if (!isMy)
            strDec = "UnionFinalPVPPointInfoTarget";
        CData_AttributeName_Element desInfo = CData_AttributeName.GetInstance().GetValue_ByIndex(strDec);
        // If the lookup reports an error, the label shows the config key itself.
        if (!desInfo.GetError())
            strDec = string.Format(desInfo.m_Name, mapData.m_PointValue);
        m_mapInfoObj[area].m_Label_MapDec.text = strDec;

        // The handler is assigned rather than added, so repeated refreshes leave exactly one click
        // handler.
        UIEventListener.Get(m_mapInfoObj[area].m_Button_Map).onClick = OnBtnOpenMapInfo;
    }
    void OnBtnOpenMapInfo(GameObject go)
    {
        // Finds the area whose button was clicked. If none matches, the previously stored
        // m_curAreaType is passed on.
        foreach (KeyValuePair<int, UI_UnionPvPFinalMapInfoUI> ent in m_mapInfoObj)
        {
            if (ent.Value.m_Button_Map == go)
            {
                CUnionPvpFinalState.Instance().m_curAreaType = (CUnionPvpFinalData.enumGroupAreaType)ent.Key;
                break;
            }
        }
        Mgr.UI.Active(FrameID.FRAME_UNIONPVPFINALMAP, CUnionPvpFinalState.Instance().m_curAreaType);
    }

    DateTime GetCurTime()
    {
        // The server time is taken as seconds since 1970. The start date has unspecified kind, so
        // ToLocalTime treats it as UTC before converting to local time.
        uint curTime = CTools.Instance().GetSeverTime();
        DateTime dtStart = new DateTime(1970, 1, 1);
        dtStart = dtStart.AddSeconds(curTime).ToLocalTime();
        return dtStart;
    }
	/// <summary>
	/// True while stage 4 has not yet passed its start time plus 15 seconds. InitTime sets it,
	/// RefreshProView reads it, and RefreshView and DeActive reset it.
	/// </summary>
	private bool _beDelayStage=false;
    void InitTime()
	{
		int iStage = CurShowStage();
		DateTime now = GetCurTime();
		// Every stage label is rewritten: the current stage gets its target time and the others
		// are set to empty.
		int itemCount = System.Enum.GetNames(typeof(CUnionPvpFinalState.ProgressState)).Length;
		ClearTime();
		for(int i=0; i<itemCount; ++i)
		{
		    string timeText = string.Empty;
            if (i == iStage)
            {
                int nIndex = i;
                // Stages past the end of timeStage use the last entry: stage 4 clamps to index 3,
                // which is 22:00.
                if( nIndex >= timeStage.Length )
                    nIndex = timeStage.Length - 1;

                int hour = (int)timeStage[nIndex];
                int min = (int)((timeStage[nIndex] - hour) * 60);
                DateTime timeZero = new DateTime(now.Year, now.Month, now.Day, hour, min, 0);
                TimeSpan dur = now.Subtract(timeZero);

                int delaySec = 15;
                // For stage 4 the target is 22:00:00. If now is earlier than 22:00:15, the flag is
                // set and the target moves to 22:00:15.
                _beDelayStage = iStage == 4 && dur.TotalSeconds < delaySec;
                if(_beDelayStage)
                {
                    timeZero = timeZero.AddSeconds(delaySec);
                }

                // The label first shows the target clock time; OnTime later replaces it with the
                // remaining span.
                timeText = timeZero.ToString("HH:mm:ss");
                // Every shown stage except 4 always gets a countdown with the stage as its id.
                // Stage 4 gets one only during the 15-second delay.
                if (iStage!=4 || _beDelayStage)
				GameTimeMgr.Instance.SetTimeBase(frameObj, OnTime, OnTimeOver, iStage, timeZero);

            }
            if (i < m_LastTime.Length)
            {
                m_LastTime[i].text = timeText;
            }
		}
    }

    void OnTime(object arg)
    {
        // The timer passes an array holding the TimeSpan first and the timer id, equal to the
        // stage index, second.
        object[] param = (object[])arg;
        TimeSpan span = (TimeSpan)param[0];
        int timeId = (int)param[1];
        if (timeId < m_LastTime.Length)
            m_LastTime[timeId].text = span.ToString();
    }

    void OnTimeOver(object arg)
    {
        // When a stage countdown ends, all data is requested again, and the responses recompute
        // stage, camp and timers.
        GetDataBySendMsg();
    }

    //跨服战排名
    void SendMsgGetFinalRank()
    {
        CSMsgReqFinalRank data = new CSMsgReqFinalRank();
        object[] param = { data };
        AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_FINAL_RANK, param);
    }
    public void ReceiveMsgFinalRank(Packet pack)
    {
        if (!m_UIInfo || !FrameObj.activeSelf) return;
        CSMsgResFinalRank data = (CSMsgResFinalRank)PackUtil.Unpack(typeof(CSMsgResFinalRank), pack);
        // A rank response switches the panel to the result view.
        InitShow(false);
        int iMyIndex = 0;
        string strSPName = "UnionFinalPVPNextTargetType";
        string strResult = "UnionFinalPVPResultWinName";
        CData_AttributeName_Element desData = new CData_AttributeName_Element();

        bool beInternal = data.m_ucType == 1;//是否内部淘汰赛晋级
        int iType = 0;
        string strWin = string.Empty;
        string strTarget = string.Empty;
        int iEnemyIndex = 0;

        // Finds the positions of both unions in the ranking; either index stays 0 if its id is not
        // found.
        for (int i = 0; i < data.m_uiAfterRank.Length; i++)
        {
            if (data.m_uiAfterRank[i].m_gId == UnitySystemConf.SystemData.m_UnionInfo.m_usID)
            {
                iMyIndex = i;
            }
            else if (data.m_uiAfterRank[i].m_gId == CUnionPvpFinalData.Instance().m_FinalOppoGroup.m_uiOppoGroupID)
            {
                iEnemyIndex = i;
            }
        }
        string myName = data.m_uiAfterRank[iMyIndex].m_name;
        string enemyName = data.m_uiAfterRank[iEnemyIndex].m_name;
        // A lower index means a higher rank, so whichever of the two unions appears first is named
        // winner. If neither is found, both indices are 0 and the player's union is named.
        if (iEnemyIndex < iMyIndex)
        {
            strWin = enemyName;
        }
        else
        {
            strWin = myName;
        }

        if (beInternal)
        {

            // In an internal elimination, finishing at index 0 or 1 gives result type 2; any lower
            // position gives 3.
            if (iMyIndex < 2)
            {
                iType = 2;
            }
            else
                iType = 3;
        }
        else
        {
            iType = 1;
            int myEnemyID = 0;
            // In an external round, ranks are paired: an even index faces the next index and an
            // odd index faces the previous one. For example, index 4 faces 5, index 5 faces 4, and
            // both read the text key with suffix 4/2+1 = 3.
            for (int i = 0; i < data.m_uiAfterRank.Length; i++)
            {
                if (data.m_uiAfterRank[i].m_gId == UnitySystemConf.SystemData.m_UnionInfo.m_usID)
                {
                    myEnemyID = i;
                    break;
                }
            }
            int iTargetIndex = 0;
            if (myEnemyID % 2 == 0)
                iTargetIndex = myEnemyID + 1;
            else
                iTargetIndex = myEnemyID - 1;
            strTarget = data.m_uiAfterRank[iTargetIndex].m_name;
            m_UIInfo.m_Label_NextTargetNameEnemy.text = strTarget;
            m_UIInfo.m_Label_NextTargetNameMy.text = UnitySystemConf.SystemData.m_UnionInfo.m_szName;
            desData = CData_AttributeName.GetInstance().GetValue_ByIndex(strSPName + ((myEnemyID / 2) + 1));
            m_UIInfo.m_Label_NextTargetText.text = desData.m_Name;
        }
        // The next-target section is shown only for external rounds.
        if (m_UIInfo.m_GameObject_NextTarget.activeSelf == beInternal)
            m_UIInfo.m_GameObject_NextTarget.SetActive(!beInternal);
        // The result text key ends with the type, for example "UnionFinalPVPResultWinName1" for an
        // external round.
        desData = CData_AttributeName.GetInstance().GetValue_ByIndex(strResult + iType);
        m_UIInfo.m_Label_PVPResultText.text = desData.m_Name;
        m_UIInfo.m_Label_PVPResultWinName.text = strWin;
    }
}
