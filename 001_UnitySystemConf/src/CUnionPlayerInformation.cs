/*
 * Shows one union member's details in a popup opened with that member's account id, and lets the
 * viewer chat with, appoint or expel that member depending on the viewer's own job. Active stores
 * the id before the base activation runs, and ActiveComplete then fills the labels and wires the
 * buttons from the matching entry in the shared member list. Appoint and expel each open a
 * sub-panel whose confirm button sends a request to the server. OnAppointSuccess and
 * OnExpelSuccess are the public entry points that close the panels and ask the union panel to
 * reload its data.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 工会玩家信息界面
/// </summary>
class CUnionPlayerInformation : UIBasePanel
{
    /// <summary>
    /// Account id of the member being shown, taken from Active's argument and reset to zero on
    /// DeActive; GetPlayerData and the expel request both read it.
    /// </summary>
    private UInt32 accountid = 0;
    /// <summary>
    /// The three appoint option buttons, rebuilt on each open, used to toggle which option looks
    /// selected.
    /// </summary>
    private List<GameObject> m_AppontList;
    /// <summary>
    /// Job picked in the appoint sub-panel, read by OnConfirmAppoint when building the request.
    /// </summary>
    private CUnion.UNION_POSITION unionPosition;

    public CUnionPlayerInformation(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        // The argument must be a boxed UInt32, since unboxing any other type throws; it is stored
        // before base.Active so the member lookup in ActiveComplete sees the new id.
        accountid = (UInt32)arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        InitViewData();
    }

    public override void DeActive()
    {
        base.DeActive();

        m_AppontList.Clear();
        accountid = 0;
        UnionPlayerInfo.m_Label_lv.text = "";
        UnionPlayerInfo.m_Label_PlayerName.text = "";
        UnionPlayerInfo.m_Label_PowerNum.text = "";
        UnionPlayerInfo.m_Sprite_quality.spriteName = "";
    }

    /// <summary>
    /// Fetched from FrameObj on every access and null while no frame object exists.
    /// </summary>
    private UI_UnionPlayerInformationUI UnionPlayerInfo
    {
        get
        {
            if (null == FrameObj)
                return null;
            return FrameObj.GetComponent<UI_UnionPlayerInformationUI>();
        }
    }

    private void InitViewData()
    {
        m_AppontList = new List<GameObject>();
        m_AppontList.Add(UnionPlayerInfo.m_Button_Deputy);
        m_AppontList.Add(UnionPlayerInfo.m_Button_Member);
        m_AppontList.Add(UnionPlayerInfo.m_Button_Leader);

        // The member entry drives every label and the button visibility below.
        CGroupPlayerDBData playerdata = GetPlayerData();

        UnionPlayerInfo.m_Label_lv.text = playerdata.m_ucLvl.ToString();

        string reqstr = "";
        // Frame id 1 turns the member's quality into a rim sprite name; any other id looks up the
        // head-frame table entry for that id and uses its icon name.
        if (playerdata.m_ucFrameID == 1)//证明是使用的品阶框
        {
            reqstr = StaticMethod.QualityRimName(playerdata.m_ucQuality);
        }
        else
        {
            reqstr = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID((int)EHeadType.Head_HeadFrame, playerdata.m_ucFrameID).m_HeadIcon;
        }
        UnionPlayerInfo.m_Sprite_quality.spriteName = reqstr;
        StaticMethod.SetPlayHeadPic(UnionPlayerInfo.m_Hero_HeadIcon, playerdata.m_ucHeadID);

        UnionPlayerInfo.m_Label_PlayerName.text = playerdata.m_szName;
        UnionPlayerInfo.m_Label_ExpelDec.text = playerdata.m_szName;
        UnionPlayerInfo.m_Label_PowerNum.text = playerdata.m_uiPower.ToString();

        UIEventListener.Get(UnionPlayerInfo.m_Button_Close).onClick = CloseInformationPanel;
        // Viewing your own entry hides chat, appoint and expel.
        if (playerdata.m_uiAccountID.Equals(UnitySystemConf.SystemData.uID))
        {
            UnionPlayerInfo.m_Button_Chat.SetActive(false);
            UnionPlayerInfo.m_Button_Appoint.SetActive(false);
            UnionPlayerInfo.m_Button_Expel.SetActive(false);
        }
        else
        {
            UnionPlayerInfo.m_Button_Chat.SetActive(true);
            // A Legatus viewer gets both appoint and expel; a Deputy never gets appoint and gets
            // expel only when the viewer's job byte is greater than or equal to the target's; any
            // other job gets neither.
            if (UnitySystemConf.SystemData.m_UnionInfo.m_ucJob == (byte)CUnion.UNION_POSITION.UP_Legatus)
            {
                UnionPlayerInfo.m_Button_Appoint.SetActive(true);
                UnionPlayerInfo.m_Button_Expel.SetActive(true);
            }
            else if (UnitySystemConf.SystemData.m_UnionInfo.m_ucJob == (byte)CUnion.UNION_POSITION.UP_Deputy)
            {
                UnionPlayerInfo.m_Button_Appoint.SetActive(false);
                if (UnitySystemConf.SystemData.m_UnionInfo.m_ucJob >= playerdata.m_ucJob)
                {
                    UnionPlayerInfo.m_Button_Expel.SetActive(true);
                }
                else
                {
                    UnionPlayerInfo.m_Button_Expel.SetActive(false);
                }
            }
            else
            {
                UnionPlayerInfo.m_Button_Appoint.SetActive(false);
                UnionPlayerInfo.m_Button_Expel.SetActive(false);
            }
        }

        // Plain assignment to onClick replaces any earlier handler, so reopening the panel does
        // not stack handlers.
        UIEventListener.Get(UnionPlayerInfo.m_Button_Chat).onClick = OnChat;
        UIEventListener.Get(UnionPlayerInfo.m_Button_Appoint).onClick = OnAppoint;
        UIEventListener.Get(UnionPlayerInfo.m_Button_Expel).onClick = OnExpel;
    }

    private void OnChat(GameObject go)
    {
        // Opens the chat panel in army chat mode, starts a whisper to this member by name and
        // account id, then closes this popup.
        Mgr.UI.Active(FrameID.FRAME_CREATEPLAERCHAT, CreatePlayerChat.ChatType.Armychat, true);
        Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT).WisperToArmyMember(GetPlayerData().m_szName, accountid);
        DeActive();
    }

    /// <summary>
    /// Linear search of the shared member list for the first entry with the stored account id;
    /// returns null when none matches.
    /// </summary>
    private CGroupPlayerDBData GetPlayerData()
    {
        foreach (CGroupPlayerDBData member in UnitySystemConf.SystemData.m_MemberList)
        {
            if (member.m_uiAccountID == accountid)
            {
                return member;
            }
        }
        return null;
    }

    /// <summary>
    /// Closes the appoint sub-panel and this popup first, then asks the union panel to request
    /// fresh union data.
    /// </summary>
    public void OnAppointSuccess()
    {
        OnCloseAppointPnl(null);
        CloseInformationPanel(null);

        Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION).SendReqUnionData();
    }

    public void OnExpelSuccess()
    {
        OnCloseExpelPnl(null);
        CloseInformationPanel(null);

        Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION).SendReqUnionData();
    }

    private void CloseInformationPanel(GameObject go)
    {
        DeActive();
    }

    private void OnAppoint(GameObject go)
    {
        // Each open re-enables all three options, clears the description, and resets unionPosition
        // to the target's current job, so confirming without picking an option changes nothing.
        UnionPlayerInfo.m_GameObject_Appoint.SetActive(true);
        unionPosition = (CUnion.UNION_POSITION)GetPlayerData().m_ucJob;
        for (int i = 0; i < m_AppontList.Count; i++)
        {
            m_AppontList[i].GetComponent<UIButton>().isEnabled = true;
        }
        UnionPlayerInfo.m_Label_AppointDec.text = "";
        UIEventListener.Get(UnionPlayerInfo.m_Button_CloseAppoint).onClick = OnCloseAppointPnl;
        UIEventListener.Get(UnionPlayerInfo.m_Button_ConfirmAppoint).onClick = OnConfirmAppoint;

        for (int i = 0; i < m_AppontList.Count; i++)
        {
            UIEventListener.Get(m_AppontList[i]).onClick = OnAppointOption;
        }
    }

    /// <summary>
    /// The clicked option is disabled to mark it as selected and the others are enabled; then
    /// unionPosition is set and the description comes from the attribute-name table, and when a
    /// lookup reports an error the label keeps its previous text.
    /// </summary>
    private void OnAppointOption(GameObject go)
    {
        for (int i = 0; i < m_AppontList.Count; i++)
        {
            if (m_AppontList[i] == go)
            {
                m_AppontList[i].GetComponent<UIButton>().isEnabled = false;
            }
            else
            {
                m_AppontList[i].GetComponent<UIButton>().isEnabled = true;
            }
        }

        CData_AttributeName_Element element = null;
        if (go == UnionPlayerInfo.m_Button_Deputy)
        {
            unionPosition = CUnion.UNION_POSITION.UP_Deputy;
            element = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionAssistLeaderRight");
            if (element.GetError() == false)
            {
                UnionPlayerInfo.m_Label_AppointDec.text = element.m_Name;
            }
        }
        else if (go == UnionPlayerInfo.m_Button_Member)
        {
            unionPosition = CUnion.UNION_POSITION.UP_Member;
            element = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionMeberrRight");
            if (element.GetError() == false)
            {
                UnionPlayerInfo.m_Label_AppointDec.text = element.m_Name;
            }
        }
        else if (go == UnionPlayerInfo.m_Button_Leader)
        {
            unionPosition = CUnion.UNION_POSITION.UP_Legatus;
            element = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionLeaderRight");
            if (element.GetError() == false)
            {
                UnionPlayerInfo.m_Label_AppointDec.text = element.m_Name;
            }
        }
    }

    private void OnExpel(GameObject go)
    {
        UnionPlayerInfo.m_GameObject_Expel.SetActive(true);
        UIEventListener.Get(UnionPlayerInfo.m_Button_CloseExpel).onClick = OnCloseExpelPnl;
        UIEventListener.Get(UnionPlayerInfo.m_Button_ConfirmExpel).onClick = OnConfirmExpel;
    }

    private void OnConfirmAppoint(GameObject go)
    {
        CGroupPlayerDBData playerdata = GetPlayerData();
        // Appointing a member to the job they already hold closes the panels without a request.
        // unionPosition starts at the member's current job each time the appoint panel opens.
        if (playerdata.m_ucJob == (byte)unionPosition)
        {
            OnCloseAppointPnl(null);
            CloseInformationPanel(null);
            return;
        }

        // Counts members whose job is Deputy; when the count equals CUnion.MaxDeputyNum a message
        // tip is shown and no request is sent.
        if (unionPosition == CUnion.UNION_POSITION.UP_Deputy)
        {
            int nNum = 0;
            for (int i = 0; i < UnitySystemConf.SystemData.m_MemberList.Count; i++)
            {
                if (UnitySystemConf.SystemData.m_MemberList[i].m_ucJob == (byte)CUnion.UNION_POSITION.UP_Deputy)
                {
                    nNum++;
                }
            }

            if (nNum == CUnion.MaxDeputyNum)
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12001);
                return;
            }
        }

        // The request carries the target's account id and the chosen job byte; the panels stay
        // open until OnAppointSuccess is called.
        CSMsgRequestAppointGroupJob m_SSMsgRequestAppointGroupJob = new CSMsgRequestAppointGroupJob();
        m_SSMsgRequestAppointGroupJob.uiAccountID = playerdata.m_uiAccountID;
        m_SSMsgRequestAppointGroupJob.m_ucJob = (byte)unionPosition;
        object[] parameters = new object[] { m_SSMsgRequestAppointGroupJob };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_APPOINT_GROUP_JOB, parameters);
    }

    private void OnConfirmExpel(GameObject go)
    {
        // Sends the stored account id; nothing changes locally until OnExpelSuccess is called.
        CSMsgRequestKickGroupMember m_SSMsgRequestKickGroupMember = new CSMsgRequestKickGroupMember();
        m_SSMsgRequestKickGroupMember.m_uiAccountID = accountid;
        object[] parameters = new object[] { m_SSMsgRequestKickGroupMember };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_KICK_GROUP_MEMBER, parameters);
    }

    /// <summary>
    /// Hides only the appoint sub-panel; the information popup stays open.
    /// </summary>
    private void OnCloseAppointPnl(GameObject go)
    {
        UnionPlayerInfo.m_GameObject_Appoint.SetActive(false);
    }

    private void OnCloseExpelPnl(GameObject go)
    {
        UnionPlayerInfo.m_GameObject_Expel.SetActive(false);
    }
}
