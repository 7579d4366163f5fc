/*
 * Drives the PVP ladder rank-up dialog: it shows the local player's portrait, name, team power and
 * ladder rank, asks the server for the examiner list and builds one row per examiner from the
 * hidden template row. ActiveComplete sends the request. The reply arrives later through
 * ReceiveMsgLadderExamInfo, which stores the data and rebuilds the rows only when the view exists
 * and the frame is active. m_LadderExamInfo ties each row copy to its examiner ID so a challenge
 * click can send a match request for that examiner. The resource bar is hidden while the dialog is
 * up and reactivated when it closes or the exam is quit.
 */
#define USE_NEW_PATH_SYSTEM
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_PVPRankUp_Dlg : UIBasePanel
{
    public UI_PVPRankUpUI m_UIInfo;

    /// <summary>
    /// Set once the anchors' original positions are captured, which keeps repeated adaptation from
    /// stacking offsets.
    /// </summary>
    bool bInitScreenAdapt = false;
    Vector3 m_TopVec3;
    Vector3 m_TopLeftVec3;
    Vector3 m_TopRightVec3;
    Vector3 m_BottomVec3;
    Vector3 m_BottomLeftVec3;
    Vector3 m_BottomRightVec3;
    Vector3 m_LeftVec3;
    Vector3 m_RightVec3;

    /// <summary>
    /// Latest examiner list from the server; filled by ReceiveMsgLadderExamInfo and emptied on
    /// quit.
    /// </summary>
    public CCSMsgResLadderExamInfo m_LadderExamInfoData = new CCSMsgResLadderExamInfo();

    /// <summary>
    /// Maps each visible row copy to the examiner ID it shows; cleared and refilled whenever the
    /// rows are rebuilt.
    /// </summary>
    private Dictionary<GameObject, uint> m_LadderExamInfo = new Dictionary<GameObject, uint>();

    public UI_PVPRankUp_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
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
    /// <summary>
    /// Hides the resource bar while this dialog is up; the close button and the quit reply turn it
    /// back on.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowUI();
        Mgr.UI.DeActive(FrameID.FRAME_RESOURCEBAR);
        return;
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

        if (m_UIInfo == null)
        {
            return;
        }
        ScreenAdapt stScreenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // No anchor offsets are applied when the screen is not full screen but camera FOV
        // adaptation is in use.
        if ((!stScreenAdapt.m_bUseFullScreen) && (stScreenAdapt.m_bUseCameraFov))
        {
            return;
        }
        // Originals are captured on the first pass only, so each call adds the delta to the base
        // position. An anchor at y=300 with m_fAdaptDeltaY=20 lands at 320 on every call, instead
        // of 320 and then 340.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopVec3 = m_UIInfo.m_Anchor_Top.transform.localPosition;
            m_TopLeftVec3 = m_UIInfo.m_Anchor_TopLeft.transform.localPosition;
            m_TopRightVec3 = m_UIInfo.m_Anchor_TopRight.transform.localPosition;
            m_BottomVec3 = m_UIInfo.m_Anchor_Bottom.transform.localPosition;
            m_BottomLeftVec3 = m_UIInfo.m_Anchor_BottomLeft.transform.localPosition;
            m_BottomRightVec3 = m_UIInfo.m_Anchor_BottomRight.transform.localPosition;
            m_LeftVec3 = m_UIInfo.m_Anchor_Left.transform.localPosition;
            m_RightVec3 = m_UIInfo.m_Anchor_Right.transform.localPosition;
        }

        // Top anchors move up by the Y delta and bottom ones down; left anchors move by minus the
        // X delta and right ones by plus it, pushing edge anchors outward.
        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0, stScreenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-stScreenAdapt.m_fAdaptDeltaX, stScreenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(stScreenAdapt.m_fAdaptDeltaX, stScreenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0, -stScreenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-stScreenAdapt.m_fAdaptDeltaX, -stScreenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(stScreenAdapt.m_fAdaptDeltaX, -stScreenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-stScreenAdapt.m_fAdaptDeltaX, 0, 0);
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(stScreenAdapt.m_fAdaptDeltaX, 0, 0);
    }
    protected override void InitView()
    {
        base.InitView();
        // The view script must already be on the frame object. The challenge binding below targets
        // the template row's button, while each copy's button is rebound in RefExamInfo.
        m_UIInfo = FrameObj.GetComponent<UI_PVPRankUpUI>();
        UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick = UI_PVPRankUp_OnClick_Button_Close;
        UIEventListener.Get(m_UIInfo.m_Button_Challenge.gameObject).onClick = UI_PVPRankUp_OnClick_Button_Challenge;
        UIEventListener.Get(m_UIInfo.m_Button_Abandon.gameObject).onClick = UI_PVPRankUp_OnClick_Button_Abandon;
        SetScreenAdapt();
    }

    void UI_PVPRankUp_OnClick_Button_Close(GameObject go)
    {
        DeActive();
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
    }
    void UI_PVPRankUp_OnClick_Button_Challenge(GameObject go)
    {
        
    }

    void UI_PVPRankUp_OnClick_Button_Abandon(GameObject go)
    {
        // Opens the shared confirmation frame with the give-up tip as its argument.
        Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.PVPLaddingGiveupTips1, true, eUIPrioType.Prio_Default);
    }

    void ShowUI()
    {
        // The request is sent before the local info is drawn; examiner rows appear only when the
        // reply arrives.
        SendMsgGetLadderExamInfo();
        ShowMyInfo();
    }

    void ShowMyInfo()
    {
        StaticMethod.SetPlayHeadPic(m_UIInfo.m_Sprite_MyPlayerHead, UnitySystemConf.SystemData.m_ucHeadID);
        m_UIInfo.m_Label_MyPlayerName.text = UnitySystemConf.SystemData.m_strName;
        // The power shown is the team ability computed from the hero list saved under ID 0.
        m_UIInfo.m_Label_MyPlayerNum.text = StaticMethod.GetTeamAbility(StaticMethod.GetSaveHeroListById(0, PVPActType.Unkonwn)).ToString();
        CData_PVPArenaSetting_Element stPVPArenaSetting = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        // When the rank lookup fails, the label keeps whatever text it already had.
        if (!stPVPArenaSetting.GetError())
        {
            m_UIInfo.m_Label_MyRank.text = stPVPArenaSetting.m_PVPRankName;
        }
    }

    void ShowExamInfo()
    {
        // Old row copies are destroyed before rebuilding. Destroy takes effect at the end of the
        // frame, so the map is cleared here rather than relying on the objects vanishing.
        foreach (KeyValuePair<GameObject, uint> balls in m_LadderExamInfo)
        {
            UnityEngine.Object.Destroy(balls.Key);
        }
        m_LadderExamInfo.Clear();

        int nIndex = 0;
        foreach (UnitySystemConf.SystemData.STExaminerInfo mExaminer in m_LadderExamInfoData.m_vecExaminer)
        {
            GameObject go = UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_Playerxx.gameObject) as GameObject;
            go.transform.parent = m_UIInfo.m_ChallengePlayerPos.transform;
            go.transform.localScale = Vector3.one;
            // Rows stack downward 140 units apart: indexes 0, 1 and 2 sit at y=0, -140 and -280
            // under m_ChallengePlayerPos.
            go.transform.localPosition = new Vector3(0, -140 * nIndex, 0);
            // Copies of the hidden template start inactive and are switched on here.
            if (go.activeSelf == false)
            {
                go.SetActive(true);
            }
            RefExamInfo(go, mExaminer);
            ++nIndex;

        }
    }

    /// <summary>
    /// Fills one row copy from an examiner entry, records its examiner ID and binds its challenge
    /// button. It expects the copy to carry the row component cloned from the template.
    /// </summary>
    void RefExamInfo(GameObject go, UnitySystemConf.SystemData.STExaminerInfo info)
    {
        UI_PVPRankUpUI.UI_PVPRankUpGameObject_Player mgo = go.GetComponent<UI_PVPRankUpUI.UI_PVPRankUpGameObject_Player>();
        StaticMethod.SetPlayHeadPic(mgo.m_Sprite_PlayerHead, info.m_ucHeadID);
        mgo.m_Label_PlayerName.text = info.m_szName;
        mgo.m_Label_EnemyPowerNum.text = info.m_uiPower.ToString();
        CData_PVPArenaSetting_Element stPVPArenaSetting = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        if (!stPVPArenaSetting.GetError())
        {
            mgo.m_Label_Rank.text = stPVPArenaSetting.m_PVPRankName;
        }

        // Each copy is a fresh object, so Add meets no duplicate key once ShowExamInfo has cleared
        // the map.
        m_LadderExamInfo.Add(go, info.m_uiExaminerID);

        UIEventListener.Get(mgo.m_Button_Challenge).onClick = OnSelExaminer;

        // An m_ucPass of 0 shows the challenge button and 1 shows the success marker; any other
        // value hides both.
        mgo.m_Button_Challenge.SetActive(info.m_ucPass == 0);
        mgo.m_ChallengeSuccess.SetActive(info.m_ucPass == 1);
    }

    void OnSelExaminer(GameObject go)
    {
        // The clicked object is the challenge button, whose parent is the row copy keyed in
        // m_LadderExamInfo. A button outside a tracked row would throw KeyNotFoundException.
        uint uiExaminerId = m_LadderExamInfo[go.transform.parent.gameObject];
        C2SMsgReqLadderMatch req = new C2SMsgReqLadderMatch();
        req.m_ucType = 1;
        req.m_uiBattleRecordID = 0;
        req.m_uiExaminerID = uiExaminerId;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_LADDER_MATCH, req);
    }

    void SendMsgGetLadderExamInfo()
    {
        C2SReqLadderExamInfo req = new C2SReqLadderExamInfo();
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_LADDER_EXAM_INFO, req);
    }

    public void ReceiveMsgLadderExamInfo(Packet stPacket)
    {
        // The reply is stored even when the dialog is hidden; rows are rebuilt only for a live,
        // active frame.
        m_LadderExamInfoData.UnSerialize(stPacket);

        if (m_UIInfo != null && FrameObj.activeSelf)
        {
            ShowExamInfo();
        }
    }

    public void ReceiveMsgLadderquitExam(Packet stPacket)
    {
        S2CResLadderQuitExam req = (S2CResLadderQuitExam)PackUtil.Unpack(typeof(S2CResLadderQuitExam), stPacket);
        // Closes the dialog, drops the cached examiner list and restores the resource bar.
        DeActive();
        m_LadderExamInfoData.m_vecExaminer.Clear();
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
    }
}
