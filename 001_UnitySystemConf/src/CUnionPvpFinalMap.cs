/*
 * Drives the map view for one area of the union PvP final: a vertical column of point slots, one
 * per configured point, each showing a defending team, a designated attacker or a battle result.
 * What is shown depends on the progress state (setDef, prepare, battle, endBattle) and on whether
 * the own or the enemy camp is viewed, both read from the shared CUnionPvpFinalState singleton.
 * Per-point data lives in CUnionPvpFinalData arrays indexed by area and then by point. Button
 * handlers map the clicked GameObject back to its point index through per-slot dictionaries and
 * send requests with AppInvoker.CallServer. The response handlers write the result into
 * CUnionPvpFinalData and then re-run RefreshUnionTeam and RefreshPvpFinalMap, so the view is
 * always rebuilt from the stored data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// 1252 CSMsgReqFinalKeyDispTeam

internal class CUnionPvpFinalMap : UIBasePanel
{
    /// <summary>
    /// Selects what the shared confirm dialog will do. SetTip stores it in g_tipShow, and
    /// OnButtonConfirmClicked branches on it; with Null, confirming only hides the dialog.
    /// </summary>
    public enum TipShow
    {
        Null = 0,

        OneKeyDesignate = 1,

        AlreadyDesignate = 2,
    }

    public enum UnionType
    {
        MyUnion = 0,

        EnemeyUnion = 1
    }

    /// <summary>
    /// View component taken from the frame object in InitView; every refresh method writes through
    /// it, so InitView must have run first.
    /// </summary>
    private UI_UnionPvPFinalMapUI m_uiUnionPvpFinalMap;

    /// <summary>
    /// Slot widgets in point order: entry i is the slot for point i, and RefreshUnionTeam relies on
    /// this when it indexes the list with the loop counter.
    /// </summary>
    private List<GameObject> m_lUnionTeam;

    /// <summary>
    /// Assigned in Active from the singleton; the null check in RefreshUnionTeamInfo guards calls
    /// made before the first activation.
    /// </summary>
    private CUnionPvpFinalState m_unionPvpFinalState;

    /// <summary>
    /// Point index to button maps, filled by CreateUnionTeamInfo. The click handlers search the
    /// values for the clicked GameObject to recover which point was pressed.
    /// </summary>
    private Dictionary<int, GameObject> m_dicDispatchTeamButton;

    private Dictionary<int, GameObject> m_dicStartBattleButton;

    private Dictionary<int, GameObject> m_dicBackoutTeamButton;

    private Dictionary<int, GameObject> m_dicDelTeamButton;

    private Dictionary<int, GameObject> m_dicShowDetailInformationButton;

    private Dictionary<uint, List<int>> m_needSendToServerTeamID;

    /// <summary>
    /// Horizontal spacing of hero heads inside a slot: head k sits at x = k * 110, so five heads
    /// span x 0 to 440.
    /// </summary>
    private float teamHeroX = 110f;

    /// <summary>
    /// Vertical spacing of slots: slot pos is placed at y = 190 - 110 * pos, so point 0 is at 190
    /// and point 3 at -140.
    /// </summary>
    private float teamInfoGapY = 110f;

    /// <summary>
    /// Point index a designate or undesignate request applies to. -1 means none, and
    /// SendReqFinalDisRole sends nothing in that case.
    /// </summary>
    public int curSelDesignatedAttactIndex = -1;
	
	/// <summary>
	/// Snapshot of the progress state taken in Active. The refresh methods read these flags, not
	/// the live state, so they show the state as it was when the panel opened.
	/// </summary>
	private bool bPvpStatusDef;
	private bool bPvpStatusPrepare;
	private bool bPvpStatusBattle;
	private bool bPvpStatusendBattle;

    /// <summary>
    /// Pending confirm action together with the button that raised it. For AlreadyDesignate, g_obj
    /// is the battle button, and OnButtonConfirmClicked looks it up to find the point.
    /// </summary>
    public CUnionPvpFinalMap.TipShow g_tipShow;

    public GameObject g_obj;

    /// <summary>
    /// Only allocates the collections; nothing touches UI here because the frame object is bound
    /// later in InitView.
    /// </summary>
    public CUnionPvpFinalMap(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
        m_lUnionTeam = new List<GameObject>();
        m_dicDispatchTeamButton = new Dictionary<int, GameObject>();
        m_dicStartBattleButton = new Dictionary<int, GameObject>();
        m_dicBackoutTeamButton = new Dictionary<int, GameObject>();
        m_dicDelTeamButton = new Dictionary<int, GameObject>();
        m_needSendToServerTeamID = new Dictionary<uint, List<int>>();
        m_dicShowDetailInformationButton = new Dictionary<int, GameObject>();	
    }

    /// <summary>
    /// In setDef the view is forced to the own camp and the parent final panel is asked for
    /// position data; in prepare it is forced to the enemy camp. In battle and endBattle the camp
    /// flag keeps its existing value.
    /// </summary>
    public override void Active(object arg)
    {
        this.m_unionPvpFinalState = CUnionPvpFinalState.Instance();
        if (m_unionPvpFinalState.m_curPvpState == CUnionPvpFinalState.ProgressState.setDef)
        {
            m_unionPvpFinalState.m_curCampFlag = CUnionPvpFinalState.CampType.my;
            Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL).SendMsgGetFinalPos(0);
        }
        else if (m_unionPvpFinalState.m_curPvpState == CUnionPvpFinalState.ProgressState.prepare)
        {
            m_unionPvpFinalState.m_curCampFlag = CUnionPvpFinalState.CampType.enemy;
        }

        // Exactly one of the four flags is true when the state is one of these values; for any
        // other state all four stay false.
        this.bPvpStatusDef = this.m_unionPvpFinalState.m_curPvpState == CUnionPvpFinalState.ProgressState.setDef;

        this.bPvpStatusPrepare = this.m_unionPvpFinalState.m_curPvpState == CUnionPvpFinalState.ProgressState.prepare;

        this.bPvpStatusBattle = this.m_unionPvpFinalState.m_curPvpState == CUnionPvpFinalState.ProgressState.battle;

        this.bPvpStatusendBattle = this.m_unionPvpFinalState.m_curPvpState == CUnionPvpFinalState.ProgressState.endBattle;

        base.Active(arg);
    }

    /// <summary>
    /// CreateUnionTeam must run before RefreshUnionTeam, because the refresh indexes m_lUnionTeam
    /// by point. SendMsgGetAllTeam only sends the request and its reply arrives later, so this
    /// first refresh uses data already held in CUnionPvpFinalData.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        SendMsgGetAllTeam();
        CreateUnionTeam();
        RefreshPvpFinalMap();
        RefreshUnionTeam();
        this.m_uiUnionPvpFinalMap.m_GameObject_Tip.SetActive(false);
    }

    /// <summary>
    /// The dictionaries must be cleared here: CreateUnionTeamInfo adds a key only when it is
    /// absent, so a stale entry would keep pointing at a destroyed button and the click lookups
    /// would then fail.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        ResetUnionTeam(m_lUnionTeam);
        ResetTeamButton(m_dicDispatchTeamButton);
        ResetTeamButton(m_dicBackoutTeamButton);
        ResetTeamButton(m_dicDelTeamButton);
        ResetTeamButton(m_dicShowDetailInformationButton);
        ResetTeamButton(m_dicStartBattleButton);
    }

    /// <summary>
    /// Wires only the panel-level buttons. The per-slot buttons are wired each time a slot is
    /// created in CreateUnionTeamInfo.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        this.m_uiUnionPvpFinalMap = FrameObj.GetComponent<UI_UnionPvPFinalMapUI>();

        UIEventListener.Get(this.m_uiUnionPvpFinalMap.m_Button_AddTeam).onClick = new UIEventListener.VoidDelegate(this.OnManualAddTeamClicked);

        UIEventListener.Get(this.m_uiUnionPvpFinalMap.m_Button_OneAddTeam).onClick = new UIEventListener.VoidDelegate(this.OnAutomaticAddTeamClicked);

        UIEventListener.Get(this.m_uiUnionPvpFinalMap.m_Button_InputPower).onClick = new UIEventListener.VoidDelegate(this.OnInputPowerClicked);

        UIEventListener.Get(this.m_uiUnionPvpFinalMap.m_CloseButton).onClick = new UIEventListener.VoidDelegate(this.OnButtonCloseClicked);

        UIEventListener.Get(this.m_uiUnionPvpFinalMap.m_Button_Confirm).onClick = new UIEventListener.VoidDelegate(this.OnButtonConfirmClicked);

        UIEventListener.Get(this.m_uiUnionPvpFinalMap.m_Button_Canel).onClick = new UIEventListener.VoidDelegate(this.OnButtonCancelClicked);

        UIEventListener.Get(this.m_uiUnionPvpFinalMap.m_Button_EditPowerConfirm).onClick = new UIEventListener.VoidDelegate(this.OnButtonEditPowerConfirmClicked);

        UIEventListener.Get(this.m_uiUnionPvpFinalMap.m_Button_Close_EditPower).onClick = new UIEventListener.VoidDelegate(this.OnButtonEditPowerCloseClicked);
    }

    /// <summary>
    /// OneKeyDesignate sends the one-key dispatch request. AlreadyDesignate continues into hero
    /// selection for the stored battle button, the same way OnStartBattleButtonClicked does after
    /// its check passes. Null takes no action.
    /// </summary>
    public void OnButtonConfirmClicked(GameObject go)
    {
        TipShow curTipShow = this.g_tipShow;
        if (curTipShow != TipShow.OneKeyDesignate)
        {
            if (curTipShow == TipShow.AlreadyDesignate)
            {
                int posIndex = -1;
                // Reverse lookup of the stored button; each button is registered under a single
                // point key, so at most one entry matches.
                foreach (KeyValuePair<int, GameObject> keyValuePair in this.m_dicStartBattleButton)
                {
                    if (keyValuePair.Value == this.g_obj)
                    {
                        posIndex = keyValuePair.Key;
                    }
                }
                // If the stored button is not registered, this returns before the dialog is
                // hidden.
                if (posIndex == -1)
                {
                    return;
                }
                // Area and point are set on the hero-selection panel before the used-hero request
                // is sent, because ReceiveMsgUsedHero only activates that panel and relies on
                // these fields already being set.
                CSelHeroMorePvP panel = Mgr.UI.GetPanel<CSelHeroMorePvP>(FrameID.FRAME_SELHEROMOREPVP);
                panel.m_unionPvpFinalAreaIndex = (int)this.m_unionPvpFinalState.m_curAreaType;
                panel.m_unionPvpFinalPosIndex = posIndex;
                SendMsgGetUsedHero();
            }
        }
        else
        {
            // The packet is sent with no fields set.
            CSMsgReqFinalKeyDispTeam packet = new CSMsgReqFinalKeyDispTeam();
            object[] parameters = new object[]
            {
                packet
            };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_KEYDISPTEAM, parameters);
        }
        this.m_uiUnionPvpFinalMap.m_GameObject_Tip.SetActive(false);
    }

    public void OnButtonCancelClicked(GameObject go)
    {
        this.m_uiUnionPvpFinalMap.m_GameObject_Tip.SetActive(false);
    }

    /// <summary>
    /// The dialog is shown whatever bVisible holds. The label text is replaced only when the config
    /// lookup succeeds; for Null, or on a lookup error, the previous text stays.
    /// </summary>
    public void SetTip(bool bVisible, TipShow tipShow, GameObject targetObj = null)
    {
        this.g_tipShow = tipShow;
        this.g_obj = targetObj;
        switch (tipShow)
        {
            case TipShow.OneKeyDesignate:
            {
                CData_AttributeName_Element updateTipCfg = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionFinalPVPUpdateInfo");
                if (!updateTipCfg.GetError())
                {
                    this.m_uiUnionPvpFinalMap.m_Label_TipDec.text = updateTipCfg.m_Name;
                }
                break;
            }
            case TipShow.AlreadyDesignate:
            {
                CData_AttributeName_Element pointLockTipCfg = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionFinalPVPPointLock");
                if (!pointLockTipCfg.GetError())
                {
                    this.m_uiUnionPvpFinalMap.m_Label_TipDec.text = pointLockTipCfg.m_Name;
                }
                break;
            }
        }
        this.m_uiUnionPvpFinalMap.m_GameObject_Tip.SetActive(true);
    }

    public void OnButtonCloseClicked(GameObject go)
    {
        this.DeActive();
    }

    /// <summary>
    /// Input that does not parse as an int returns without sending anything and leaves the edit
    /// dialog open. After a send, the map label is not changed here; it is updated when
    /// OnInputPowerReceived handles the response.
    /// </summary>
    public void OnButtonEditPowerConfirmClicked(GameObject go)
    {
        CSMsgReqFinalDispPower packet = new CSMsgReqFinalDispPower();
        packet.m_ucAreaIndex = (byte)this.m_unionPvpFinalState.m_curAreaType;
        string powerText = this.m_uiUnionPvpFinalMap.m_Label_EditPower.text;
        int power = 0;
        if (!int.TryParse(powerText, out power))
        {
            return;
        }
        packet.m_uiDispPower = (uint)power;
        object[] parameters = new object[]
        {
            packet
        };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_DISPPOWER, parameters);
        // Closing also resets the edit label to "0", so the next open depends on
        // OnInputPowerClicked to prefill it.
        this.OnButtonEditPowerCloseClicked(null);
    }

    public void OnButtonEditPowerCloseClicked(GameObject go)
    {
        this.m_uiUnionPvpFinalMap.m_GameObject_EditPower.SetActive(false);
        this.m_uiUnionPvpFinalMap.m_Label_EditPower.text = "0";
    }

    /// <summary>
    /// Prefills the editor with the limit currently shown on the map, which may be the computed
    /// default rather than a stored value.
    /// </summary>
    public void OnInputPowerClicked(GameObject go)
    {
        this.m_uiUnionPvpFinalMap.m_Label_EditPower.text = this.m_uiUnionPvpFinalMap.m_Label_MapNeedPowerNum.text;
        this.m_uiUnionPvpFinalMap.m_GameObject_EditPower.SetActive(true);
    }

    /// <summary>
    /// The label is updated only when the response is for the area on screen. The stored limit is
    /// updated in the enemy position data for the responding area in every case, and
    /// GetUnderPowerLimit and RefreshPvpFinalMap read it from there.
    /// </summary>
    public void OnInputPowerReceived(CSMsgResFinalDispPower resFinalDispPower)
    {
        if ((int)this.m_unionPvpFinalState.m_curAreaType == resFinalDispPower.m_ucAreaIndex)
        {
            this.m_uiUnionPvpFinalMap.m_Label_MapNeedPowerNum.text = resFinalDispPower.m_uiDispPower.ToString();
        }
        CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_astPosInfo[(int)resFinalDispPower.m_ucAreaIndex].m_uiPowerLimit = resFinalDispPower.m_uiDispPower;
    }

    /// <summary>
    /// When the parent panel's BeFirstDef check is true, a message tip with id 12023 is shown and
    /// nothing opens. Otherwise the team list opens with the area name for the current position
    /// view and the number of empty points.
    /// </summary>
    public void OnManualAddTeamClicked(GameObject go)
    {
        if (Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL).BeFirstDef())
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12023, null);
            return;
        }

        int area = (int)m_unionPvpFinalState.m_curAreaType;
        CData_UnionFinalMatchMain_Element valueByAreaType = CData_UnionFinalMatchMain.GetInstance().GetValue_ByAreaType(area);
        if (valueByAreaType.GetError())
        {
            return;
        }
        string value = string.Empty;
        // A position flag that is neither pos nor pos2 leaves the name empty.
        if (m_unionPvpFinalState.m_curPosFlag == CUnionPvpFinalState.PosType.pos)
        {
            value = valueByAreaType.m_AreaName1;
        }
        else if (m_unionPvpFinalState.m_curPosFlag == CUnionPvpFinalState.PosType.pos2)
        {
            value = valueByAreaType.m_AreaName2;
        }
        CUnionPvPFinalTeamList.PosInfo data_send = new CUnionPvPFinalTeamList.PosInfo(value, GetAllEmptyUnionTeamPlaceNum(area));
        Mgr.UI.Active(FrameID.FRAME_UNIONPVPFINALTEAMLIST, data_send, true, eUIPrioType.Prio_Default);
    }

    /// <summary>
    /// Only sends the request; ReceiveMsgGetAllTeam stores the reply.
    /// </summary>
    public void SendMsgGetAllTeam()
    {
        CSMsgReqFinalGetAllTeam packet = new CSMsgReqFinalGetAllTeam();
        object[] parameters = new object[]
        {
            packet
        };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_GET_ALLTEAM, parameters);
    }

    /// <summary>
    /// The team list object is replaced with a new instance and then filled from the packet, not
    /// updated in place.
    /// </summary>
    public void ReceiveMsgGetAllTeam(Packet pack)
    {
        CUnionPvpFinalData.Instance().m_myPVPTeamList = new CUnionPvpFinalData.CGroupFinalTeam();
        CUnionPvpFinalData.Instance().m_myPVPTeamList.SerializeGroupTeam(pack);
    }

    /// <summary>
    /// Same BeFirstDef gate as the manual add. This only raises the confirm dialog; the request is
    /// sent from OnButtonConfirmClicked.
    /// </summary>
    public void OnAutomaticAddTeamClicked(GameObject go)
    {
        if (Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL).BeFirstDef())
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12023, null);
            return;
        }
        SetTip(true, TipShow.OneKeyDesignate, null);
    }

    /// <summary>
    /// Destroys every button GameObject in the map, then empties it.
    /// </summary>
    public void ResetTeamButton(Dictionary<int, GameObject> dicTeamButton)
    {
        foreach (KeyValuePair<int, GameObject> keyValuePair in dicTeamButton)
        {
            UnityEngine.Object.Destroy(keyValuePair.Value);
        }
        dicTeamButton.Clear();
    }

    /// <summary>
    /// Destroys every slot GameObject in the list, then empties it.
    /// </summary>
    public void ResetUnionTeam(List<GameObject> lUnion)
    {
        foreach (GameObject unionTeam in lUnion)
        {
            UnityEngine.Object.Destroy(unionTeam);
        }
        lUnion.Clear();
    }

    /// <summary>
    /// Rebuilds all slots from scratch for the current area. If the area config is missing, the
    /// list stays empty, and RefreshUnionTeam then returns on the same config error before indexing
    /// it.
    /// </summary>
    public void CreateUnionTeam()
    {
        if (m_lUnionTeam.Count > 0)
        {
            ResetUnionTeam(this.m_lUnionTeam);
        }
        CData_UnionFinalMatchMain_Element areaCfg = CData_UnionFinalMatchMain.GetInstance().GetValue_ByAreaType((int)this.m_unionPvpFinalState.m_curAreaType);
        if (areaCfg.GetError())
        {
            return;
        }
        for (int i = 0; i < areaCfg.m_PointNum; i++)
        {
            this.m_lUnionTeam.Add(this.CreateUnionTeamInfo(i));
        }
    }

    /// <summary>
    /// Expects m_lUnionTeam to hold at least m_PointNum slots, which holds when CreateUnionTeam
    /// last ran for the same area.
    /// </summary>
    public void RefreshUnionTeam()
    {
        CData_UnionFinalMatchMain_Element areaCfg = CData_UnionFinalMatchMain.GetInstance().GetValue_ByAreaType((int)this.m_unionPvpFinalState.m_curAreaType);
        if (areaCfg.GetError())
        {
            return;
        }
        for (int i = 0; i < areaCfg.m_PointNum; i++)
        {
            bool bIsEnemy = this.m_unionPvpFinalState.m_curCampFlag == CUnionPvpFinalState.CampType.enemy;
            this.RefreshUnionTeamInfo(this.m_lUnionTeam[i], this.GetUnionAtSepcIndexAndPos(i, bIsEnemy), bIsEnemy);
        }
    }

    /// <summary>
    /// Matches on the stored m_ucPosIndex, not on the array slot, and skips null entries. Returns
    /// null when no entry carries that point index.
    /// </summary>
    public CUnionPvpFinalData.CFinalPosData GetUnionAtSepcIndexAndPos(int pos, bool bEnemy)
    {
        CUnionPvpFinalData.CGroupFinalPos cgroupFinalPos = new CUnionPvpFinalData.CGroupFinalPos();
        if (!bEnemy)
        {
            cgroupFinalPos = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos;
        }
        else if (bEnemy)
        {
            cgroupFinalPos = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos;
        }
        int areaType = (int)this.m_unionPvpFinalState.m_curAreaType;

        foreach (CUnionPvpFinalData.CFinalPosData cfinalPosData in cgroupFinalPos.m_astPosInfo[areaType].m_astPosData)
        {
            if (cfinalPosData != null && (int)cfinalPosData.m_ucPosIndex == pos)
            {
                return cfinalPosData;
            }
        }
        return null;
        
    }

    /// <summary>
    /// Sets the visibility of every part of one slot from the camp, the progress flags, the captain
    /// check and the point's data. Then it either clears the hero heads, when there is no defender
    /// detail, or fills power, name and heroes.
    /// </summary>
    public void RefreshUnionTeamInfo(GameObject unionTeamInfo, CUnionPvpFinalData.CFinalPosData unionDataInfo, bool bIsEnemy = false)    
    {
        if (this.m_unionPvpFinalState == null)
        {
            return;
        }

        // 队长
        bool bCaptain = UnitySystemConf.SystemData.m_UnionInfo.m_ucJob == 10 /*帮主*/ || UnitySystemConf.SystemData.m_UnionInfo.m_ucJob == 5 /*副帮主*/;


        UI_UnionPvPFinalInfoUI data = unionTeamInfo.GetComponent<UI_UnionPvPFinalInfoUI>();

        data.m_GameObject_FirstLeader.SetActive(true);//一梯队 

        data.m_GameObject_SceondLeader.SetActive(bIsEnemy && bPvpStatusPrepare);//二梯队

        // A non-zero m_uiAttAccountIDLimit means an attacker account has been designated for this
        // enemy point.
        bool bLimitDesignatedAttack = unionDataInfo != null && unionDataInfo.m_uiAttAccountIDLimit != 0;

        // 指定攻击/取消指定按钮
        data.m_Button_BackoutTeam.SetActive (bIsEnemy && bLimitDesignatedAttack && bPvpStatusPrepare && bCaptain);
        // Dispatch shows only when no attacker is designated and backout only when one is. Both
        // also need the enemy camp, prepare and a captain, so at most one of the two buttons is
        // visible.
        data.m_Button_DispatchTeam.SetActive(bIsEnemy && unionDataInfo != null && !bLimitDesignatedAttack && bPvpStatusPrepare && bCaptain);

        // 胜负结果
        data.m_GameObject_WarResult.SetActive((bPvpStatusBattle || bPvpStatusendBattle) && unionDataInfo != null);

        // 胜负
        data.m_GameObject_Attlost.SetActive(bIsEnemy && (bPvpStatusBattle || bPvpStatusendBattle) && unionDataInfo != null && unionDataInfo.m_ucStatus == 3);
        // Status is read from the attacker's side on enemy points and mirrored on own points: on
        // an enemy point 2 shows attack win and 3 attack lost, while on an own point 2 shows
        // defence lost and 3 defence win.
        data.m_GameObject_AttWin.SetActive (bIsEnemy && (bPvpStatusBattle || bPvpStatusendBattle) && unionDataInfo != null && unionDataInfo.m_ucStatus == 2);
        data.m_GameObject_Deflost.SetActive(!bIsEnemy && (bPvpStatusBattle || bPvpStatusendBattle) && unionDataInfo != null && unionDataInfo.m_ucStatus == 2);
        data.m_GameObject_DefWin.SetActive (!bIsEnemy && (bPvpStatusBattle || bPvpStatusendBattle) && unionDataInfo != null && unionDataInfo.m_ucStatus == 3);

        // 战斗中
        data.m_GameObject_Battling.SetActive((bPvpStatusBattle || bPvpStatusendBattle) && unionDataInfo != null && unionDataInfo.m_ucStatus == 1); 

        // 挑战
        data.m_Button_Battle.SetActive(bIsEnemy && bPvpStatusBattle && ((unionDataInfo != null && unionDataInfo.m_ucStatus == 0) || unionDataInfo == null));
        

        // 下阵/战队名称
        // Account 0 is a point without a defender; account 1 is the entry CUnionPvpFinalData makes
        // from a status notify alone, with no team details to show.
        bool bNoStatus = unionDataInfo == null || (unionDataInfo != null && (unionDataInfo.m_stDefTeamBase.m_uiAccountID == 0u || unionDataInfo.m_stDefTeamBase.m_uiAccountID == 1u));
        // Detailed team content shows only when a real defender is present; the placeholder group
        // shows when none is present, except during setDef.
        data.m_GameObject_Common.SetActive(!bNoStatus && unionDataInfo != null);
        data.m_GameObject_Common_ai.SetActive(bNoStatus && !bPvpStatusDef);

        // 取消锁定
        data.m_Button_DelTeam.gameObject.SetActive(!bNoStatus && unionDataInfo != null && m_unionPvpFinalState.m_curPvpState == CUnionPvpFinalState.ProgressState.setDef && bCaptain);

        // 主动/被动
        data.m_GameObject_Fd.SetActive(bIsEnemy && !bPvpStatusDef && unionDataInfo != null && unionDataInfo.m_uiAttAccountIDLimit != 0u && unionDataInfo.m_ucStatus == 0 );

        // 指定队伍名称
        if (unionDataInfo != null && unionDataInfo.m_stAttTeamBase != null && unionDataInfo.m_uiAttAccountIDLimit != 0)
        {
            CData_AttributeName_Element callOnNameCfg = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionFinalPVPCallOnName");
            if (!callOnNameCfg.GetError())
            {
                data.m_Label_TeamName.text = string.Format(callOnNameCfg.m_Name, CTools.Instance().GetStrTextTrim(this.GetTeamMemberName(unionDataInfo.m_uiAttAccountIDLimit)));
            }
        }

        // 信息
        data.m_GameObject_InfoLogo.SetActive((!(bCaptain && bPvpStatusPrepare ) && (!bPvpStatusDef && (bLimitDesignatedAttack && unionDataInfo != null))) || (bPvpStatusBattle && unionDataInfo != null && unionDataInfo.m_ucStatus == 0));

        // 主动/被动
        data.m_Sprite_Attention.gameObject.SetActive(bIsEnemy && bLimitDesignatedAttack && unionDataInfo != null && unionDataInfo.m_uiAttAccountIDLimit == UnitySystemConf.SystemData.uID && unionDataInfo.m_ucStatus == 0);

        // 主动/被动
        data.m_Sprite_Noatt.gameObject.SetActive(bIsEnemy && bLimitDesignatedAttack && unionDataInfo != null && unionDataInfo.m_uiAttAccountIDLimit != UnitySystemConf.SystemData.uID && unionDataInfo.m_ucStatus == 0);

        // 底色设置
        string mapFlagImage = bIsEnemy ? "UnionFinalFlag01" : "UnionFinalFlag02";
        if (bIsEnemy && (bPvpStatusBattle || bPvpStatusendBattle) && unionDataInfo != null && unionDataInfo.m_ucStatus == 2)
        {
            mapFlagImage = "UnionFinalFlag02";
        }
        if (!bIsEnemy && (bPvpStatusBattle || bPvpStatusendBattle) && unionDataInfo != null && unionDataInfo.m_ucStatus == 2)
        {
            mapFlagImage = "UnionFinalFlag01";
        }
        data.m_Sprite_Point.spriteName = mapFlagImage;

        // 无队伍字样
        data.m_Label_Info0.gameObject.SetActive(bNoStatus && bPvpStatusDef);

        // With no defender detail, the hero head container is removed and the method returns
        // before the power and name labels are written.
        if (bNoStatus)
        {
            Transform heroParent = data.m_GameObject_HeroPos.transform.Find("heroParent");
            if (null != heroParent)
            {
                NGUITools.Destroy(heroParent);
            }
            return;
        }

        // 战斗力
        data.m_Label_PowerNum.text = unionDataInfo.m_stDefTeamHero.m_uiPower.ToString();
        
        // 战队名称及队伍
        CData_AttributeName_Element teamNameCfg = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionFinalPVPTeam" + (unionDataInfo.m_stDefTeamHero.m_ucClientTeamID + 1));
        string sz = string.Empty;
        if (!teamNameCfg.GetError())
        {
            sz = teamNameCfg.m_Name;
        }

        data.m_Label_PlayerName.text = CTools.Instance().GetStrTextTrim(unionDataInfo.m_stDefTeamBase.m_strName) + sz;
        // 英雄头像
        CreateUnionTeamHeros(data.m_GameObject_HeroPos, unionDataInfo.m_stDefTeamHero.m_astHero);
    }

    /// <summary>
    /// Linear search of the union member list; returns an empty string when the account is not
    /// found.
    /// </summary>
    public string GetTeamMemberName(uint accountID)
    {
        List<CGroupPlayerDBData> memberList = UnitySystemConf.SystemData.m_MemberList;

        foreach (CGroupPlayerDBData playerData in memberList)
        {
            if (playerData.m_uiAccountID == accountID)
            {
                return playerData.m_szName;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Replaces the child named "heroParent" with a new container, then places at most five heads
    /// along x at multiples of teamHeroX; any further heroes are not shown.
    /// </summary>
    public void CreateUnionTeamHeros(GameObject parentObj, UnitySystemConf.SystemData.HeroInfo_Simple[] heros)
    {
        Transform oldHeroParent = parentObj.transform.Find("heroParent");
        if (null != oldHeroParent)
        {
            NGUITools.Destroy(oldHeroParent);
        }
        GameObject heroParentObj = new GameObject("heroParent");
        heroParentObj.transform.parent = parentObj.transform;
        heroParentObj.transform.localPosition = Vector3.zero;
        heroParentObj.transform.localScale = new Vector3(1f, 1f, 1f);
        Vector3 localPosition = heroParentObj.transform.localPosition;
        int heroIndex = 0;

        foreach (UnitySystemConf.SystemData.HeroInfo_Simple heroData in heros)
        {
            if (heroIndex >= 5) // 最多显示5个英雄
                return;

            var heroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, heroParentObj);

            heroHead.transform.localPosition = new Vector3(localPosition.x + heroIndex * this.teamHeroX, localPosition.y);
            heroHead.transform.localScale = new Vector3(1f, 1f, 1f);

            var heroHead_2 = heroHead.AddComponent<UIherohead>();
            heroHead_2.SetHeroHeadEx_Simple(heroData);

            ++heroIndex;
        }
    }

    /// <summary>
    /// Takes a slot from the prefab pool under PointList1 and resets that list's position and clip
    /// offset on every call. It labels the slot with the 1-based point number, positions it, wires
    /// its five buttons and registers them under pos.
    /// </summary>
    public GameObject CreateUnionTeamInfo(int pos)
    {
        GameObject teamInfoObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_UnionPvPFinalInfo, this.m_uiUnionPvpFinalMap.m_GameObject_PointList1);
        UI_UnionPvPFinalInfoUI infoUI = teamInfoObj.GetComponent<UI_UnionPvPFinalInfoUI>();
        this.m_uiUnionPvpFinalMap.m_GameObject_PointList1.transform.localPosition = Vector3.zero;
        this.m_uiUnionPvpFinalMap.m_GameObject_PointList1.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        infoUI.m_Label_PointNum.text = (pos + 1).ToString();
        Vector3 localPosition = Vector3.zero;
        teamInfoObj.transform.localPosition = new Vector3(localPosition.x, localPosition.y - this.teamInfoGapY * pos + 190f);
        // 指定攻击
        UIEventListener.Get(infoUI.m_Button_DispatchTeam).onClick = new UIEventListener.VoidDelegate(this.OnDesignatedAttackClicked);
        // 取消指定
        UIEventListener.Get(infoUI.m_Button_BackoutTeam).onClick = new UIEventListener.VoidDelegate(this.OnUnDesignatedAttackClicked);
        // 取消锁定
        UIEventListener.Get(infoUI.m_Button_DelTeam).onClick = new UIEventListener.VoidDelegate(this.OnDelTeamClicked);
        // 详情
        UIEventListener.Get(infoUI.m_Button_Information).onClick = new UIEventListener.VoidDelegate(this.OnShowDetailInfomationButtonClicked);
        // 发起攻击
        UIEventListener.Get(infoUI.m_Button_Battle).onClick = new UIEventListener.VoidDelegate(this.OnStartBattleButtonClicked);

        // A pos that is already registered keeps its earlier button, which is why DeActive clears
        // these maps.
        if (!this.m_dicDispatchTeamButton.ContainsKey(pos))
        {
            this.m_dicDispatchTeamButton.Add(pos, infoUI.m_Button_DispatchTeam);
        }
        if (!this.m_dicBackoutTeamButton.ContainsKey(pos))
        {
            this.m_dicBackoutTeamButton.Add(pos, infoUI.m_Button_BackoutTeam);
        }
        if (!this.m_dicStartBattleButton.ContainsKey(pos))
        {
            this.m_dicStartBattleButton.Add(pos, infoUI.m_Button_Battle);
        }
        if (!this.m_dicDelTeamButton.ContainsKey(pos))
        {
            this.m_dicDelTeamButton.Add(pos, infoUI.m_Button_DelTeam);
        }
        if (!this.m_dicShowDetailInformationButton.ContainsKey(pos))
        {
            this.m_dicShowDetailInformationButton.Add(pos, infoUI.m_Button_Information);
        }

        return teamInfoObj;
    }

    /// <summary>
    /// When the enemy point is designated to another account, the confirm dialog is raised with
    /// this button stored; confirming it continues to hero selection. Otherwise hero selection
    /// starts at once.
    /// </summary>
    public void OnStartBattleButtonClicked(GameObject go)
    {
        int posIndex = -1;
        foreach (KeyValuePair<int, GameObject> keyValuePair in this.m_dicStartBattleButton)
        {
            if (keyValuePair.Value == go)
            {
                posIndex = keyValuePair.Key;
            }
        }
        if (posIndex == -1)
        {
            return;
        }
        int areaType = (int)this.m_unionPvpFinalState.m_curAreaType;
       
        if (!this.IsDesignatedAndNotShowTip(areaType, posIndex))
        {
            this.SetTip(true, TipShow.AlreadyDesignate, go);
            return;
        }
        CSelHeroMorePvP panel = Mgr.UI.GetPanel<CSelHeroMorePvP>(FrameID.FRAME_SELHEROMOREPVP);
        panel.m_unionPvpFinalAreaIndex = (int)this.m_unionPvpFinalState.m_curAreaType;
        panel.m_unionPvpFinalPosIndex = posIndex;
        SendMsgGetUsedHero();
    }

    /// <summary>
    /// Returns the area's stored enemy power limit, or the computed default when the stored value
    /// is zero.
    /// </summary>
    public uint GetUnderPowerLimit(int areaIndex)
    {
        uint uiPowerLimit = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_astPosInfo[areaIndex].m_uiPowerLimit;
        if (uiPowerLimit == 0u)
        {
            return this.GetDefaultPowerLimit();
        }
        return uiPowerLimit;
    }

    /// <summary>
    /// Looks up the local player's power in the union member list; returns 0 when the player is not
    /// listed.
    /// </summary>
    public uint GetPowerInUnion()
    {
        List<CGroupPlayerDBData> memberList = UnitySystemConf.SystemData.m_MemberList;

        foreach (CGroupPlayerDBData playerData in memberList)
        {
            if (playerData.m_uiAccountID == UnitySystemConf.SystemData.uID)
            {
                return playerData.m_uiPower;
            }
        }
        return 0u;
    }

    /// <summary>
    /// Indexes the enemy array directly by pos, unlike GetUnionAtSepcIndexAndPos, which matches
    /// m_ucPosIndex. Returns true when the slot is empty, has no designation, or is designated to
    /// the local player.
    /// </summary>
    public bool IsDesignatedAndNotShowTip(int areaIndex, int pos)
    {
        if (CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_astPosInfo[areaIndex].m_astPosData[pos] == null)
        {
            return true;
        }
        uint uiAttAccountIDLimit = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_astPosInfo[areaIndex].m_astPosData[pos].m_uiAttAccountIDLimit;
        return uiAttAccountIDLimit == 0u || (uiAttAccountIDLimit != 0u && uiAttAccountIDLimit == UnitySystemConf.SystemData.uID);
    }

    public void SendMsgGetUsedHero()
    {
        CSMsgReqFinalUsedHero packet = new CSMsgReqFinalUsedHero();
        object[] parameters = new object[]
        {
            packet
        };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_USEDHERO, parameters);
    }

    /// <summary>
    /// Stores the used hero ids on the hero-selection panel and sets the PvP activity type before
    /// activating that panel. The area and point were already set by the caller that sent the
    /// request.
    /// </summary>
    public void ReceiveMsgUsedHero(Packet pack)
    {
        CCSMsgResponseFinalUsedHero ccsmsgResponseFinalUsedHero = (CCSMsgResponseFinalUsedHero)PackUtil.Unpack(typeof(CCSMsgResponseFinalUsedHero), pack);
        CPVPEnter.Instance().m_nPVPActTyp = 7;
        CSelHeroMorePvP panel = Mgr.UI.GetPanel<CSelHeroMorePvP>(FrameID.FRAME_SELHEROMOREPVP);
        panel.m_unionFinalUsedHero = new List<byte>(ccsmsgResponseFinalUsedHero.m_auHeroID);
        Mgr.UI.Active(FrameID.FRAME_SELHEROMOREPVP, null, true, eUIPrioType.Prio_Default);
    }

    /// <summary>
    /// Sends a designation of account 0 for the matching point. When the response handler stores
    /// that 0 as the attacker limit, the refresh treats the point as undesignated.
    /// </summary>
    public void OnUnDesignatedAttackClicked(GameObject go)
    {
        foreach (KeyValuePair<int, GameObject> keyValuePair in this.m_dicBackoutTeamButton)
        {
            if (keyValuePair.Value == go)
            {
                this.curSelDesignatedAttactIndex = keyValuePair.Key;
                this.SendReqFinalDisRole(0u);
            }
        }
    }

    /// <summary>
    /// Opens the detail panel with data built from the stored entry for the clicked point, in the
    /// camp currently viewed.
    /// </summary>
    public void OnShowDetailInfomationButtonClicked(GameObject go)
    {
        foreach (KeyValuePair<int, GameObject> keyValuePair in this.m_dicShowDetailInformationButton)
        {
            if (keyValuePair.Value == go)
            {
                bool bIsEnemy = this.m_unionPvpFinalState.m_curCampFlag == CUnionPvpFinalState.CampType.enemy;
                Mgr.UI.Active(FrameID.FRAME_UNIONPVPFINALDETAILINFORMATION, this.SetupDetailInfo(keyValuePair.Key, bIsEnemy), true, eUIPrioType.Prio_Default);
            }
        }
    }

    /// <summary>
    /// Copies the defender's base info and team hero data for one point into a
    /// PoolHeroDataDB_Simple. Heroes are keyed by hero id, and for a duplicate id the first entry
    /// is kept.
    /// </summary>
    public PoolHeroDataDB_Simple SetupDetailInfo(int pos, bool bIsEnemy)
    {
        PoolHeroDataDB_Simple data = new PoolHeroDataDB_Simple();
        byte curAreaType = (byte)this.m_unionPvpFinalState.m_curAreaType;
        CUnionPvpFinalData.CFinalPosData fposData = new CUnionPvpFinalData.CFinalPosData();
        UnitySystemConf.SystemData.HeroInfo_Simple[] heroInfo = new UnitySystemConf.SystemData.HeroInfo_Simple[18];
        
        if (bIsEnemy)
        {
            fposData = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_astPosInfo[curAreaType].m_astPosData[pos];
            heroInfo = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_astPosInfo[curAreaType].m_astPosData[pos].m_stDefTeamHero.m_astHero;
        }
        else
        {
            fposData = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos.m_astPosInfo[curAreaType].m_astPosData[pos];
            heroInfo = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos.m_astPosInfo[curAreaType].m_astPosData[pos].m_stDefTeamHero.m_astHero;
        }

        foreach (UnitySystemConf.SystemData.HeroInfo_Simple tem in heroInfo)
        {
            if (!data.m_heroInfos.ContainsKey(tem.m_heroID))
            {
                data.m_heroInfos.Add(tem.m_heroID, tem);
            }
        }

        data.m_uiAccountID = fposData.m_stDefTeamBase.m_uiAccountID;
        data.m_szSrcName = fposData.m_stDefTeamBase.m_strName;
        data.m_ucHeadID = fposData.m_stDefTeamBase.m_ucHeadID;
        data.m_ucFrameID = fposData.m_stDefTeamBase.m_ucFrameID;
        data.m_ucGrade = 0;
        data.m_ucLevel = fposData.m_stDefTeamBase.m_ucLevel;
        data.m_ucCommandLv = fposData.m_stDefTeamBase.m_ucCommandLv;
        data.m_uiPower = fposData.m_stDefTeamHero.m_uiPower;
        data.m_ucPetID = fposData.m_stDefTeamHero.m_ucPetID;
        data.m_ucPetLv = fposData.m_stDefTeamHero.m_ucPetLv;
        data.m_ucVIPLv = fposData.m_stDefTeamBase.m_ucVipLv;
        data.m_ucGunID = fposData.m_stDefTeamHero.m_ucGunID;
        data.m_ucGunLv = fposData.m_stDefTeamHero.m_ucGunLv;
        data.m_ucGunLv = fposData.m_stDefTeamHero.m_ucGunLv;
        data.m_uiGuildID = 0u;
        data.m_uiVal = 0u;
        data.m_uiGroupID = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_uiGroupID;
        data.m_strGroupName = CUnionPvpFinalData.Instance().m_FinalOppoGroup.m_szOppoGroupName;
        data.m_ucHeroID = 0;
        return data;
    }

    /// <summary>
    /// Records the point before opening the player list; SendReqFinalDisRole later reads this
    /// index. If no button matches, the previous index is kept.
    /// </summary>
    public void OnDesignatedAttackClicked(GameObject go)
    {
        foreach (KeyValuePair<int, GameObject> keyValuePair in this.m_dicDispatchTeamButton)
        {
            if (keyValuePair.Value == go)
            {
                this.curSelDesignatedAttactIndex = keyValuePair.Key;
                break;
            }
        }
        Mgr.UI.Active(FrameID.FRAME_UNIONPVPFINALPLAYERLIST, null, true, eUIPrioType.Prio_Default);
    }

    /// <summary>
    /// An unmatched button leaves delPos at -1, and SendDelTeamInfo ignores that value.
    /// </summary>
    public void OnDelTeamClicked(GameObject go)
    {
        int delPos = -1;
        foreach (KeyValuePair<int, GameObject> keyValuePair in this.m_dicDelTeamButton)
        {
            if (keyValuePair.Value == go)
            {
                delPos = keyValuePair.Key;
                break;
            }
        }
        SendDelTeamInfo(delPos);
    }

    /// <summary>
    /// Collects the array indices of the null entries in the own area data, in ascending order;
    /// GetSelectedTeam fills points in this order.
    /// </summary>
    public List<int> GetEmptyUnionTeamPlace(int area)
    {
        List<int> emptyPlaces = new List<int>();
        int place = -1;
        CUnionPvpFinalData.CGroupFinalPos myUnionPvpFinalPos = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos;

        foreach (CUnionPvpFinalData.CFinalPosData tem in myUnionPvpFinalPos.m_astPosInfo[area].m_astPosData)
        {
            ++place;
            if (tem == null && !emptyPlaces.Contains(place))
            {
                emptyPlaces.Add(place);
            }
        }
        return emptyPlaces;
    }

    /// <summary>
    /// Counts the occupied entries in the given area and subtracts that count from the current
    /// area's point count; for example, 8 points with 3 occupied gives 5. If the config lookup
    /// fails, the occupied count is returned unchanged.
    /// </summary>
    public int GetAllEmptyUnionTeamPlaceNum(int area)
    {
        int num = 0;
        var cgroupFinalPos = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos;

        foreach (var p in cgroupFinalPos.m_astPosInfo[area].m_astPosData)
        {
            if (p != null)
            {
                ++num;
            }
        }

        CData_UnionFinalMatchMain_Element areaCfg = CData_UnionFinalMatchMain.GetInstance().GetValue_ByAreaType((int)this.m_unionPvpFinalState.m_curAreaType);
        if (!areaCfg.GetError())
        {
            num = (int)(areaCfg.m_PointNum - (byte)num);
        }
        return num;

    }

    /// <summary>
    /// Sends nothing when there is no free point, no account id or no team id.
    /// </summary>
    public void SendAddTeamInfo(uint uicurSendAccountID, int teamID, int emptyPos)
    {
        if (emptyPos == -1)
        {
            return;
        }
        if (uicurSendAccountID == 0u || teamID == -1)
        {
            return;
        }
        CSMsgReqFinalDispTeam packet = new CSMsgReqFinalDispTeam();
        packet.m_ucAreaIndex = (byte)this.m_unionPvpFinalState.m_curAreaType;
        packet.m_ucPosIndex = (byte)emptyPos;
        packet.m_ucTeamID = (byte)teamID;
        packet.m_uiAccountID = uicurSendAccountID;
        object[] parameters = new object[]
        {
            packet
        };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_DISPTEAM, parameters);
    }

    /// <summary>
    /// Reads the team id and account at that point from the own position data and sends nothing
    /// when either one is unset.
    /// </summary>
    public void SendDelTeamInfo(int index)
    {
        if (index == -1)
        {
            return;
        }
        byte area = (byte)this.m_unionPvpFinalState.m_curAreaType;
        int defTeamID = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos.GetDefTeamID(area, index);
        uint defAccountID = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos.GetDefAccountID(area, index);
        if (defTeamID == -1 || defAccountID == 0u)
        {
            return;
        }
        CSMsgReqFinalCancelTeam packet = new CSMsgReqFinalCancelTeam();
        packet.m_ucAreaIndex = area;
        packet.m_ucPosIndex = (byte)index;
        packet.m_ucTeamID = (byte)defTeamID;
        packet.m_uiAccountID = defAccountID;
        object[] parameters = new object[]
        {
            packet
        };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_CANCELTEAM, parameters);
    }

    /// <summary>
    /// Fills the map header for the current area and camp: name and background, point count,
    /// occupied count, description, power limit, attack and defence tallies, and the visibility of
    /// the action buttons.
    /// </summary>
    public void RefreshPvpFinalMap()
    {
        int areaType = (int)this.m_unionPvpFinalState.m_curAreaType;
        CData_UnionFinalMatchMain_Element areaCfg = CData_UnionFinalMatchMain.GetInstance().GetValue_ByAreaType(areaType);
        if (areaCfg.GetError())
        {
            return;
        }
        bool isPosView = CUnionPvpFinalState.Instance().m_curPosFlag == CUnionPvpFinalState.PosType.pos;
        bool isMyCamp = CUnionPvpFinalState.Instance().m_curCampFlag == CUnionPvpFinalState.CampType.my;
        string powerName = string.Empty;
        string areaPic = string.Empty;
        // Set 1 is used when viewing pos on the own camp or pos2 on the enemy camp, and set 2 in
        // the other two cases. So switching the camp alone swaps the picture.
        if ((isPosView && isMyCamp) || (!isPosView && !isMyCamp))
        {
            powerName = areaCfg.m_AreaName1;
            areaPic = areaCfg.m_AreaPic1;
        }
        else
        {
            powerName = areaCfg.m_AreaName2;
            areaPic = areaCfg.m_AreaPic2;
        }
        this.m_uiUnionPvpFinalMap.m_Label_MapName.text = powerName;
        this.m_uiUnionPvpFinalMap.m_Sprite_AreaBG.spriteName = areaPic;
        bool bIsEnemy = this.m_unionPvpFinalState.m_curCampFlag == CUnionPvpFinalState.CampType.enemy;
        CUnionPvpFinalData.CGroupFinalPos cgroupFinalPos = new CUnionPvpFinalData.CGroupFinalPos();
        if (bIsEnemy)
        {
            cgroupFinalPos = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos;
        }
        else
        {
            cgroupFinalPos = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos;
        }
        this.m_uiUnionPvpFinalMap.m_Label_MapDecNum0.text = areaCfg.m_PointNum.ToString();
        this.m_uiUnionPvpFinalMap.m_Label_MapAddNum.text = this.GetDistinctionWithTeam(bIsEnemy, areaType).ToString();
        string mapDecFormat = null;
        if (!bIsEnemy)
        {
            CData_AttributeName_Element myPointInfoCfg = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionFinalPVPPointInfoMy");
            if (!myPointInfoCfg.GetError())
            {
                mapDecFormat = myPointInfoCfg.m_Name;
            }
        }
        else
        {
            CData_AttributeName_Element targetPointInfoCfg = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionFinalPVPPointInfoTarget");
            if (!targetPointInfoCfg.GetError())
            {
                mapDecFormat = targetPointInfoCfg.m_Name;
            }
        }
        if (mapDecFormat != null)
        {
            this.m_uiUnionPvpFinalMap.m_Label_MapDec1.text = string.Format(mapDecFormat, areaCfg.m_PointValue);
        }
        this.m_uiUnionPvpFinalMap.m_Label_MapNeedPowerNum.text = cgroupFinalPos.m_astPosInfo[areaType].m_uiPowerLimit.ToString();
        // A stored limit of zero is replaced by half the weakest enemy defender's power outside
        // setDef; in setDef the zero is shown as it is.
        if (cgroupFinalPos.m_astPosInfo[areaType].m_uiPowerLimit == 0u && !this.bPvpStatusDef)
        {
            this.m_uiUnionPvpFinalMap.m_Label_MapNeedPowerNum.text = this.GetDefaultPowerLimit().ToString();
        }
        this.m_uiUnionPvpFinalMap.m_GameObject_UnionHostile.SetActive(this.bPvpStatusPrepare);
        this.m_uiUnionPvpFinalMap.m_Button_AddTeam.SetActive(this.bPvpStatusDef);
        this.m_uiUnionPvpFinalMap.m_Button_OneAddTeam.SetActive(this.bPvpStatusDef);
        this.m_uiUnionPvpFinalMap.m_Sprite_bg_my.gameObject.SetActive(!bIsEnemy);
        this.m_uiUnionPvpFinalMap.m_Sprite_bg_target.gameObject.SetActive(bIsEnemy);
        // UnionHostile, AddTeam, OneAddTeam and InputPower are each set more than once in this
        // method; the last call decides what is shown.
        this.m_uiUnionPvpFinalMap.m_GameObject_UnionHostile.SetActive(bIsEnemy && !bPvpStatusDef && !bPvpStatusendBattle);
        this.m_uiUnionPvpFinalMap.m_GameObject_Dec1.SetActive(this.bPvpStatusDef);
        this.m_uiUnionPvpFinalMap.m_GameObject_Dec2.SetActive(bIsEnemy && !bPvpStatusDef);

        // 队长
        bool bCaptain = UnitySystemConf.SystemData.m_UnionInfo.m_ucJob == 10 || UnitySystemConf.SystemData.m_UnionInfo.m_ucJob == 5;

        this.m_uiUnionPvpFinalMap.m_Button_InputPower.gameObject.SetActive(bCaptain);
        if (!this.bPvpStatusDef)
        {
            // Enemy-side tallies: wins, then initial and fighting points together, then losses,
            // each counted by GetSpecPosNum.
            this.m_uiUnionPvpFinalMap.m_Label_AttDecNum0.text = this.GetSpecPosNum(CUnionPvpFinalData.enumFinalPosStatus.eFPS_Win, true).ToString();
            this.m_uiUnionPvpFinalMap.m_Label_AttDecNum1.text = (this.GetSpecPosNum(CUnionPvpFinalData.enumFinalPosStatus.eFPS_Init, true) + this.GetSpecPosNum(CUnionPvpFinalData.enumFinalPosStatus.eFPS_Fighting, true)).ToString();
            this.m_uiUnionPvpFinalMap.m_Label_AttDecNum2.text = this.GetSpecPosNum(CUnionPvpFinalData.enumFinalPosStatus.eFPS_Lost, true).ToString();
        }
        this.m_uiUnionPvpFinalMap.m_Label_MyInfoDecNum0.text = this.GetSpecPosNum(CUnionPvpFinalData.enumFinalPosStatus.eFPS_Win, false).ToString();
        this.m_uiUnionPvpFinalMap.m_Label_MyInfoDecNum1.text = (this.GetSpecPosNum(CUnionPvpFinalData.enumFinalPosStatus.eFPS_Init, false) + this.GetSpecPosNum(CUnionPvpFinalData.enumFinalPosStatus.eFPS_Fighting, false)).ToString();
        this.m_uiUnionPvpFinalMap.m_Label_MyInfoDecNum2.text = this.GetSpecPosNum(CUnionPvpFinalData.enumFinalPosStatus.eFPS_Lost, false).ToString();
        this.m_uiUnionPvpFinalMap.m_GameObject_Dec2MyInfo.SetActive(!bIsEnemy && !bPvpStatusDef);
        // The add buttons show only for captains, and only when none of the prepare, battle or
        // endBattle flags is set.
        this.m_uiUnionPvpFinalMap.m_Button_AddTeam.SetActive(bCaptain && (!bPvpStatusPrepare && !bPvpStatusBattle && !bPvpStatusendBattle));
        this.m_uiUnionPvpFinalMap.m_Button_OneAddTeam.SetActive(bCaptain && (!bPvpStatusPrepare && !bPvpStatusBattle && !bPvpStatusendBattle));
        this.m_uiUnionPvpFinalMap.m_Button_InputPower.SetActive(bCaptain && (!Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL).BeFirstDef() && !bPvpStatusDef) && !bPvpStatusendBattle);
    }

    /// <summary>
    /// Counts the entries in the area whose defender account is non-zero; entries created from a
    /// status notify with account 1 are counted as well.
    /// </summary>
    public int GetDistinctionWithTeam(bool bIsEnemy, int curStep)
    {
        int occupiedCount = 0;
        CUnionPvpFinalData.CGroupFinalPos cgroupFinalPos = new CUnionPvpFinalData.CGroupFinalPos();

        if (bIsEnemy)
        {
            cgroupFinalPos = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos;
        }
        else
        {
            cgroupFinalPos = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos;
        }
        
        foreach (CUnionPvpFinalData.CFinalPosData cfinalPosData in cgroupFinalPos.m_astPosInfo[curStep].m_astPosData)
        {
            if (cfinalPosData != null && cfinalPosData.m_stDefTeamBase != null && cfinalPosData.m_stDefTeamBase.m_uiAccountID != 0u)
            {
                ++occupiedCount;
            }
        }
        return occupiedCount;
    }

    /// <summary>
    /// Assigns every selected (account, team id) pair, in dictionary order, to the lowest free
    /// point and sends one request for each. For example, free points [2, 5] with teams 0, 1 and 2
    /// of one account send team 0 to point 2 and team 1 to point 5; team 2 is not sent.
    /// </summary>
    public void GetSelectedTeam(Dictionary<uint, List<int>> selectedTeam)
    {
        List<int> emptyUnionTeamPlace = GetEmptyUnionTeamPlace((int)m_unionPvpFinalState.m_curAreaType);
        foreach (KeyValuePair<uint, List<int>> keyValuePair in selectedTeam)
        {
            foreach (int index in keyValuePair.Value)
            {
                if (emptyUnionTeamPlace.Count > 0)
                {
                    SendAddTeamInfo(keyValuePair.Key, index, emptyUnionTeamPlace[0]);
                    emptyUnionTeamPlace.RemoveAt(0);
                }
            }
        }
    }

    /// <summary>
    /// The own position data is updated first, so the refreshes that follow read the new team. The
    /// parent panel's RefreshPosInfo is called here unconditionally, and RefreshAllMapInfo calls it
    /// again when the parent is active.
    /// </summary>
    public void OnUnionPvpFinalDispTeamReceived(CSMsgResFinalDispTeam resFinalDispTeam)
    {
        CUnionPvpFinalData.enumChangeTeamType type = CUnionPvpFinalData.enumChangeTeamType.eChangeTeam_Add;
        CUnionPvpFinalData.CGroupFinalPos myUnionPvpFinalPos = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos;
        myUnionPvpFinalPos.ChangeTeamHero(resFinalDispTeam.m_ucAreaIndex, resFinalDispTeam.m_ucPosIndex, resFinalDispTeam.m_uiAccountID, resFinalDispTeam.m_ucTeamID, type);
        if (Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP))
        {
            this.RefreshUnionTeam();
            this.RefreshPvpFinalMap();
            this.RefreshAllMapInfo();
        }
        Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL).RefreshPosInfo();
    }

    /// <summary>
    /// Mirrors the dispatch handler, but applies the change as a cancel.
    /// </summary>
    public void OnUnionPvpFinalCancelTeamReceived(CSMsgResFinalCancelTeam resFinalCancelTeam)
    {
        CUnionPvpFinalData.enumChangeTeamType type = CUnionPvpFinalData.enumChangeTeamType.eChangeTeam_Cancel;
        CUnionPvpFinalData.CGroupFinalPos myUnionPvpFinalPos = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos;
        myUnionPvpFinalPos.ChangeTeamHero(resFinalCancelTeam.m_ucAreaIndex, resFinalCancelTeam.m_ucPosIndex, resFinalCancelTeam.m_uiAccountID, resFinalCancelTeam.m_ucTeamID, type);
        if (Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP))
        {
            this.RefreshUnionTeam();
            this.RefreshPvpFinalMap();
            this.RefreshAllMapInfo();
        }
        Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL).RefreshPosInfo();
    }

    /// <summary>
    /// Refreshes the parent final panel's position info only while that panel is active.
    /// </summary>
    private void RefreshAllMapInfo()
    {
        CUnionPvpFinal panel = Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL);
        if (panel.Actived)
        {
            panel.RefreshPosInfo();
        }
    }

    /// <summary>
    /// Sends a designation for the point held in curSelDesignatedAttactIndex; an account id of 0
    /// clears the designation.
    /// </summary>
    public void SendReqFinalDisRole(uint accountID)
    {
        if (this.curSelDesignatedAttactIndex == -1)
        {
            return;
        }
        CSMsgReqFinalDispRole packet = new CSMsgReqFinalDispRole();
        packet.m_ucAreaIndex = (byte)this.m_unionPvpFinalState.m_curAreaType;
        packet.m_ucPosIndex = (byte)this.curSelDesignatedAttactIndex;
        packet.m_uiDispAccountID = accountID;
        object[] parameters = new object[]
        {
            packet
        };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_DISPROLE, parameters);
    }

    /// <summary>
    /// Records the designated attacker and the own group id on the enemy point, then redraws the
    /// slots.
    /// </summary>
    public void OnResFinalDisRoleReceived(CSMsgResFinalDispRole resFinalDisRole)
    {
        CUnionPvpFinalData.CGroupFinalTeam cgroupFinalTeam = CUnionPvpFinalData.Instance().m_myPVPTeamList;
        CUnionPvpFinalData.CGroupFinalPos cgroupFinalPos = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos;
        CUnionPvpFinalData.CFinalPosData cfinalPosData = cgroupFinalPos.m_astPosInfo[(int)resFinalDisRole.m_ucAreaIndex].m_astPosData[(int)resFinalDisRole.m_ucPosIndex];
        if (cfinalPosData == null)
        {
            cfinalPosData = new CUnionPvpFinalData.CFinalPosData();
        }
        cfinalPosData.m_uiAttAccountIDLimit = resFinalDisRole.m_uiDispAccountID;
        cfinalPosData.m_uiAttGroupID = cgroupFinalTeam.m_uiGroupID;
        this.RefreshUnionTeam();
    }

    /// <summary>
    /// Counts the points in the current area whose status equals the given value. Outside setDef,
    /// points with no data are also counted toward eFPS_None.
    /// </summary>
    public int GetSpecPosNum(CUnionPvpFinalData.enumFinalPosStatus posStatus, bool bEnemy)
    {
        int posCount = 0;
        CData_UnionFinalMatchMain_Element areaCfg = CData_UnionFinalMatchMain.GetInstance().GetValue_ByAreaType((int)this.m_unionPvpFinalState.m_curAreaType);
        if (areaCfg.GetError())
        {
            return 0;
        }
        for (int i = 0; i < areaCfg.m_PointNum; i++)
        {
            CUnionPvpFinalData.CFinalPosData unionAtSepcIndexAndPos = this.GetUnionAtSepcIndexAndPos(i, bEnemy);
            if (unionAtSepcIndexAndPos != null && unionAtSepcIndexAndPos.m_ucStatus == (byte)posStatus)
            {
                posCount++;
            }
            if (unionAtSepcIndexAndPos == null && !this.bPvpStatusDef && posStatus == CUnionPvpFinalData.enumFinalPosStatus.eFPS_None)
            {
                posCount++;
            }
        }
        return posCount;
    }

    /// <summary>
    /// Gathers the distinct defender powers in the enemy area data, sorts them ascending and
    /// returns half of the smallest using integer division. For example, powers 9000, 5001 and 7000
    /// give 2500. Returns 0 when the area has no entries.
    /// </summary>
    public uint GetDefaultPowerLimit()
    {
        List<uint> powers = new List<uint>();
        CUnionPvpFinalData.CGroupFinalPos enemyUnionPvpFinalPos = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos;
        if (enemyUnionPvpFinalPos == null)
        {
            return 0u;
        }
        int areaType = (int)this.m_unionPvpFinalState.m_curAreaType;
        for (int i = 0; i < enemyUnionPvpFinalPos.m_astPosInfo[areaType].m_astPosData.Length; i++)
        {
            CUnionPvpFinalData.CFinalPosData cfinalPosData = enemyUnionPvpFinalPos.m_astPosInfo[areaType].m_astPosData[i];
            if (cfinalPosData != null)
            {
                if (!powers.Contains(cfinalPosData.m_stDefTeamHero.m_uiPower))
                {
                    powers.Add(cfinalPosData.m_stDefTeamHero.m_uiPower);
                }
            }
        }
        if (powers.Count == 0)
        {
            return 0u;
        }
        // Ascending bubble sort; only powers[0] is used afterwards.
        for (int j = 0; j < powers.Count - 1; j++)
        {
            for (int k = 0; k < powers.Count - j - 1; k++)
            {
                if (powers[k] > powers[k + 1])
                {
                    uint swapPower = powers[k];
                    powers[k] = powers[k + 1];
                    powers[k + 1] = swapPower;
                }
            }
        }

        /*
         * 按照策划案:
         * 设置限制战力中会有有一个默认值为当前本分区所有战队的最小值的1/2
         */
        return powers[0] / 2u;
    }
}
