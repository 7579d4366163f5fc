/*
 * Shows a popup list of union members for the union PvP final and lets the player pick one to
 * dispatch. When activation completes, CreatePlayerList builds one row per member from
 * UnitySystemConf.SystemData.m_MemberList. Each row shows the member's name and level, plus up to
 * three hero power values when the shared CUnionPvpFinalData singleton holds a team for that
 * member. Each row's dispatch button is mapped to an account ID in m_dicbuttonDispatch. A click
 * looks up that ID, refuses it when three or more enemy positions already name it, and otherwise
 * has the CUnionPvpFinalMap panel send the dispatch request before the list closes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


class CUnionPvpFinalPlayerList : UIBasePanel
{
    // 玩家列表
    UI_UnionPvPFinalPlayerListUI m_uiPvpFinalPlayerList = null;

    // 点击玩家列表的派遣事件分配
    Dictionary<GameObject, UInt32> m_dicbuttonDispatch = null;

    // 玩家列表对象
    List<GameObject> m_lplayerList = new List<GameObject>();

    // y坐标的间距
    float posGapY = 60.0f;

    public CUnionPvpFinalPlayerList(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        this.m_lplayerList = new List<GameObject>();
        this.m_dicbuttonDispatch = new Dictionary<GameObject, uint>();
    }

    public override void Active(System.Object arg)
    {
        base.Active(arg);
    }


    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        // 创建玩家列表
        CreatePlayerList();
    }

    public override void DeActive()
    {
        base.DeActive();

        // Destroys the dispatch button objects and clears the button-to-account map before the
        // rows are destroyed, so a later CreatePlayerList starts with no stale keys.
        ResetButtonDispatch();

        ResetGameObjects(m_lplayerList);
    }


    protected override void InitView()
    {
        base.InitView();
        this.m_uiPvpFinalPlayerList = this.FrameObj.GetComponent<UI_UnionPvPFinalPlayerListUI>();

        UIEventListener.Get(m_uiPvpFinalPlayerList.m_Button_Close).onClick = OnCloseFinalPlayerListClicked;  
    }

    // 关闭联盟战玩家列表
    public void OnCloseFinalPlayerListClicked(GameObject go)
    {
        DeActive();
    }

    // 清除物体列表
    public void ResetGameObjects(List<GameObject> lGameObject)
    {
        foreach (GameObject goTmp in lGameObject)
        {
            GameObject.Destroy(goTmp);
        }

        lGameObject.Clear();
    }

    // 重置派遣分配
    public void ResetButtonDispatch()
    {
        foreach (KeyValuePair<GameObject, UInt32> info in m_dicbuttonDispatch)
        {
            GameObject.Destroy(info.Key);
        }

        m_dicbuttonDispatch.Clear();
    }

    public void CreatePlayerList()
    {
        // Old rows and their button mappings are removed first; otherwise new rows would be
        // stacked over them and stale buttons would stay in the map.
        if (this.m_lplayerList.Count > 0)
        {
            ResetGameObjects(m_lplayerList);
            ResetButtonDispatch();
        }

        CData_ParameterConfig_Element unionMaxTeam = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionCallOnTeamMax");

        // Without this parameter no rows are built and the list stays empty.
        if (unionMaxTeam.GetError())
        {
            return;
        }

        // 遍历显示人员列表
        int index = 0;
        foreach(CGroupPlayerDBData memInfo in UnitySystemConf.SystemData.m_MemberList)
        {
            GameObject goPlayerList = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_UnionPvPFinalPlayerInfo, m_uiPvpFinalPlayerList.m_PlayerListPos);
            Vector3 posTmp = goPlayerList.transform.localPosition;
            // Each row sits one gap below the previous one, starting one gap below the spawn
            // position: index 0 gets y - 60, index 1 gets y - 120, and so on.
            goPlayerList.transform.localPosition = new Vector3(posTmp.x, posTmp.y - posGapY * (index + 1));

            UI_UnionPvPFinalPlayerInfoUI playerFinalUI = goPlayerList.GetComponent<UI_UnionPvPFinalPlayerInfoUI>();
            CUnionPvpFinalData.CFinalTeamData teamData = GetTeamData(memInfo.m_uiAccountID);
            index++;

            m_lplayerList.Add(goPlayerList);
            // 注册按钮时间
            UIEventListener.Get(playerFinalUI.m_Button_Dispatch).onClick = OnButtonDispatchClicked;

            // Power labels are blanked and hidden first, so a member without a team, or with fewer
            // than three heroes, shows no stale values.
            playerFinalUI.m_Label_PowerNum1.text = "";
            playerFinalUI.m_Label_PowerNum2.text = "";
            playerFinalUI.m_Label_PowerNum3.text = "";

            playerFinalUI.m_GameObject_Power1.SetActive(false);
            playerFinalUI.m_GameObject_Power2.SetActive(false);
            playerFinalUI.m_GameObject_Power3.SetActive(false);

            // Members with no team entry still get a row and a dispatch mapping, using their own
            // account ID, member name and level.
            if (teamData == null)
            {
                
                // 防守队伍为空
                playerFinalUI.m_Label_PlayerName.text = memInfo.m_szName;
                playerFinalUI.m_Label_PlayerLv.text = memInfo.m_ucLvl.ToString();

                m_dicbuttonDispatch.Add(playerFinalUI.m_Button_Dispatch, memInfo.m_uiAccountID);
            }
            else
            {
                m_dicbuttonDispatch.Add(playerFinalUI.m_Button_Dispatch, teamData.m_stTeamBase.m_uiAccountID);

                playerFinalUI.m_Label_PlayerName.text = teamData.m_stTeamBase.m_strName;
                playerFinalUI.m_Label_PlayerLv.text = teamData.m_stTeamBase.m_ucLevel.ToString();
                
                // 显示宝可梦的能力值
                if (teamData.m_astTeamHero.Length > 0 && teamData.m_astTeamHero[0] != null)
                {
                    playerFinalUI.m_Label_PowerNum1.text = teamData.m_astTeamHero[0].m_uiPower.ToString();
                    playerFinalUI.m_GameObject_Power1.SetActive(true);
                }

                if (teamData.m_astTeamHero.Length > 1 && teamData.m_astTeamHero[1] != null)
                {
                    playerFinalUI.m_Label_PowerNum2.text = teamData.m_astTeamHero[1].m_uiPower.ToString();
                    playerFinalUI.m_GameObject_Power2.SetActive(true);
                }

                if (teamData.m_astTeamHero.Length > 2 && teamData.m_astTeamHero[2] != null)
                {
                    playerFinalUI.m_Label_PowerNum3.text = teamData.m_astTeamHero[2].m_uiPower.ToString();
                    playerFinalUI.m_GameObject_Power3.SetActive(true);
                }
            }
        }
    }

    public CUnionPvpFinalData.CFinalTeamData GetTeamData(UInt32 accountID)
    {
        // Scans the team map by key and returns null when the account has no team;
        // CreatePlayerList treats that as a member with no defending team.
        foreach (KeyValuePair<UInt32, CUnionPvpFinalData.CFinalTeamData> info in CUnionPvpFinalData.Instance().m_myPVPTeamList.m_mapTeamData)
        {
            if (info.Key == accountID)
            {
                return info.Value;
            }
        }

        return null;
    }

    // 点击派遣按钮
    public void OnButtonDispatchClicked(GameObject go)
    {
        // Stays 0 if the clicked object is not a mapped button.
        UInt32 accountID = 0;
        foreach (KeyValuePair<GameObject, UInt32> info in m_dicbuttonDispatch)
        {
            if(go ==  info.Key)
            {
                accountID = info.Value;
                break;
            }
        }

        // A member already named as the attack limit on three or more enemy positions is not
        // dispatched; a tip is shown and the list stays open.
        if(this.GetDesinatedNum(accountID) >= 3)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12022, null);
            return;
        }

        // The dispatch request goes through the map panel, and then the list closes itself.
        Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).SendReqFinalDisRole(accountID);

        OnCloseFinalPlayerListClicked(null);
    }

    public int GetDesinatedNum(UInt32 accountID)
    {
        int designatedCount = 0;
        // Walks the three enemy position groups and counts every non-null position whose attack
        // account limit equals the ID. For example, one match in group 0 and one in group 2 gives
        // 2, which still allows dispatch.
        for (int i = 0; i < 3; ++i)
        {
            foreach(CUnionPvpFinalData.CFinalPosData posData in CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_astPosInfo[i].m_astPosData)
            {
                if (null != posData && posData.m_uiAttAccountIDLimit == accountID)
                {
                    designatedCount++;
                }
            }
        }

        return designatedCount;
    }
}
