/*
 * Lists the player's own union's teams for the PvP final as a grid of entry widgets, sorted by
 * power, and lets the player pick unassigned teams to send to the final map panel. When the panel
 * becomes ready, GetAllTeamDataByPower flattens the shared CUnionPvpFinalData into m_allTeamsList,
 * and SetTeamData builds one pooled widget per team. Button handlers find their team through two
 * dictionaries keyed by GameObject. ChangeSelectedTeamID toggles each pick in m_SelectTeamId
 * (account ID to team IDs), and OnConfirm passes that dictionary to CUnionPvpFinalMap. DeActive
 * clears every list and map, so each opening starts empty.
 */
using UnityEngine;
using System.Collections.Generic;
using UnitySystemConf;

class CUnionPvPFinalTeamList : UIBasePanel//团队列表
{
    /// <summary>
    /// Flat copy of one team: account-level fields such as name, head, frame and levels are
    /// repeated on every team of the same account, and the rest come from that team's own slot.
    /// </summary>
    public class CTeamHero
    {
        public uint m_uiGroupID;
        public uint m_uiAccountID;
        public string m_strName;
        public byte m_ucTeamID;
        public byte m_ucClientTeamID;
        public byte m_ucAreaIndex;
        public byte m_ucPosIndex;
        public byte m_ucPetID;
        public byte m_ucPetLv;
        public byte m_ucGunID;
        public byte m_ucGunLv;
        public byte m_ucPetAuraLv;
        public uint m_uiPower;
        public byte m_ucHeroNum;

        public byte m_ucHeadID;
        public byte m_ucFrameID;
        public byte m_ucLevel;
        public byte m_ucCommandLv;
        public byte m_ucVipLv;
        /// <summary>
        /// GetAllTeamDataByPower replaces this array with the slot's array, so the entry shares
        /// that array reference rather than holding its own copy.
        /// </summary>
        public UnitySystemConf.SystemData.HeroInfo_Simple[]	m_astHero = new UnitySystemConf.SystemData.HeroInfo_Simple[18];
    }
    /// <summary>
    /// Argument expected by Active: the map area's name and the count shown in the second
    /// team-count label.
    /// </summary>
    public class PosInfo
    {
        public string areaName;
        public int posLeft;
        public PosInfo(string areaName,int posLeft)
        {
            this.areaName = areaName;
            this.posLeft = posLeft;
        }
    }

    PosInfo m_posInfo;

    /// <summary>
    /// Every team of every account, strongest first, rebuilt from CUnionPvpFinalData on each
    /// opening.
    /// </summary>
    List<CUnionPvPFinalTeamList.CTeamHero> m_allTeamsList = new List<CUnionPvPFinalTeamList.CTeamHero>();
    /// <summary>
    /// Widget root to the team it shows; handlers search this to turn a clicked button into a team.
    /// </summary>
    Dictionary<GameObject, CUnionPvPFinalTeamList.CTeamHero> m_FlagFinalTeamList = new Dictionary<GameObject, CUnionPvPFinalTeamList.CTeamHero>();
    /// <summary>
    /// ShowTeam button to its widget root, so OnTeamInfoClicked can reach the team in two lookups.
    /// </summary>
    Dictionary<GameObject, GameObject> m_FlagFinalTeamListUI = new Dictionary<GameObject, GameObject>();
    /// <summary>
    /// Widget roots whose add button was pressed or that OnHide re-marked; OnCancle resets their
    /// visuals, skipping any no longer in m_FlagFinalTeamList.
    /// </summary>
    List<GameObject> m_SelectTeamList = new List<GameObject>();
    /// <summary>
    /// Picked teams as account ID to team IDs, the form handed to the final map panel on confirm.
    /// </summary>
    Dictionary<uint, List<int>> m_SelectTeamId = new Dictionary<uint, List<int>>();

    public CUnionPvPFinalTeamList(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower) { }

    /// <summary>
    /// Null until the frame object exists, so every caller checks it or runs only after the frame
    /// is built.
    /// </summary>
    public UI_UnionPvPFinalTeamListUI UnionPvpFinalTeamList
    {
        get
        {
            if (FrameObj == null)
            {
                return null;
            }
            return FrameObj.GetComponent<UI_UnionPvPFinalTeamListUI>();
        }
    }
    /// <summary>
    /// A null or missing argument leaves the second count and map name labels unchanged; a
    /// non-PosInfo argument throws on the cast.
    /// </summary>
    public override void Active(object arg)
    {
        base.Active(arg);
        m_posInfo = (PosInfo)arg;
        if (UnionPvpFinalTeamList != null)
        {
            UnionPvpFinalTeamList.m_Label_TeamNum0.text = "0";
            if (m_posInfo != null)
            {
                UnionPvpFinalTeamList.m_Label_TeamNum1.text = m_posInfo.posLeft.ToString();
                UnionPvpFinalTeamList.m_Label_MapName.text = m_posInfo.areaName;
            }
        }
    }
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Team data is loaded here rather than in Active, so the widgets are built once the panel
        // has finished activating.
        InitViewData();
    }
    public override void DeActive()
    {
        base.DeActive();

        // All selection state goes here; GetAllTeamDataByPower appends without clearing, so
        // skipping this would duplicate every team on the next opening.
        m_allTeamsList.Clear();
        m_SelectTeamList.Clear();
        ClearFinalTeamList();
        m_SelectTeamId.Clear();
    }
    /// <summary>
    /// Starts with Confirm and Cancel hidden, since nothing is picked yet, and the full list
    /// visible (m_Sprite_On off, which OnHide reads as "showing all").
    /// </summary>
    private void InitViewData()
    {
        if (UnionPvpFinalTeamList != null)
        {
            UnionPvpFinalTeamList.m_Button_Confirm.SetActive(false);
            UnionPvpFinalTeamList.m_Button_Canel.SetActive(false);
            UnionPvpFinalTeamList.m_Background_Hide.gameObject.SetActive(true);
            UnionPvpFinalTeamList.m_Sprite_On.gameObject.SetActive(false);

            UIEventListener.Get(UnionPvpFinalTeamList.m_Button_Close).onClick = OnClosePanel;
            UIEventListener.Get(UnionPvpFinalTeamList.m_Button_Hide).onClick = OnHide;

            // Both count labels are blanked here, including the values Active wrote.
            UnionPvpFinalTeamList.m_Label_TeamNum0.text = "";
            UnionPvpFinalTeamList.m_Label_TeamNum1.text = "";
            GetAllTeamDataByPower();
            SetTeamData(m_allTeamsList);
        }
    }
    //已指派队伍
    public int GetAlreadyDesignatedTeam()
    {
        // Sums the lengths of all per-account lists; for example, account A with [0, 2] and
        // account B with [1] gives 3.
        int designatedCount = 0;
        foreach (var item in m_SelectTeamId)
        {
            foreach (var vItem in item.Value)
            {
                designatedCount ++;
            }
        }
        return designatedCount;
    }
    private void SetTeamData(List<CUnionPvPFinalTeamList.CTeamHero> list,bool isRefresh = false)
    {
        // Destroys the previous widgets first, so the two lookup maps hold only live entries and
        // the adds below never meet an old key.
        ClearFinalTeamList();
        int maxPerRow = 3;
        //全部队伍展示
        //先删掉全部，再刷新
        for (int i = 0; i < list.Count; ++i)
        {
            CUnionPvPFinalTeamList.CTeamHero vFinalTeam = m_allTeamsList[i];
            bool isSelected = true;
            // Only teams with area index 3 are shown as pickable (not selected, background off);
            // every other index counts as already placed.
            if (vFinalTeam.m_ucAreaIndex == 3)
            {
                isSelected = false;
            }
            // With isRefresh the already-placed teams are skipped, leaving only pickable ones;
            // positions still use index i in the full list, so skipped teams leave their grid
            // slots empty.
            if (isRefresh && isSelected)
            {
                continue;
            }
            GameObject UI = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_UnionPvPFinalTeamInfo, null);
            UI.SetActive(true);
            UI.transform.parent = UnionPvpFinalTeamList.m_TeamListPos.transform;
            UI.transform.localScale = Vector3.one;
            // Three columns 315 apart, rows 126 apart going down; for example, i = 4 gives column
            // 1, row 1, which is position (0, 0).
            UI.transform.localPosition = new Vector3(-315 + (i%maxPerRow) * 315, 126 - (i/maxPerRow) * 126, 0);
            UI_UnionPvPFinalTeamInfoUI uiFT = UI.GetComponent<UI_UnionPvPFinalTeamInfoUI>();
            uiFT.m_Label_PowerNum.text = vFinalTeam.m_uiPower.ToString();
            uiFT.m_Label_PlayerName.text = vFinalTeam.m_strName;
            // Team IDs are shown one-based, so client team ID 0 displays as 1.
            uiFT.m_Label_TeamNum.text = (vFinalTeam.m_ucClientTeamID + 1).ToString();
            uiFT.m_Label_Selected.gameObject.SetActive(isSelected);
            uiFT.m_Sprite_BgOff.gameObject.SetActive(!isSelected);
            // At most one of the three area sprites is lit, and none for area index 3.
            uiFT.m_Sprite_ReadyArea0.gameObject.SetActive((0 == vFinalTeam.m_ucAreaIndex));
            uiFT.m_Sprite_ReadyArea1.gameObject.SetActive((1 == vFinalTeam.m_ucAreaIndex));
            uiFT.m_Sprite_ReadyArea2.gameObject.SetActive((2 == vFinalTeam.m_ucAreaIndex));
            uiFT.m_Button_DelTeam.SetActive(false);
            UIEventListener.Get(uiFT.m_Button_AddTeam).onClick = OnSelectTeam;
            UIEventListener.Get(uiFT.m_Button_DelTeam).onClick = OnDelTeam;
            UIEventListener.Get(uiFT.m_Button_ShowTeam).onClick = OnTeamInfoClicked;
            m_FlagFinalTeamList.Add(UI, vFinalTeam);
            m_FlagFinalTeamListUI.Add(uiFT.m_Button_ShowTeam, UI);
        }

        // Shows the full team count even when isRefresh hides some entries.
        UnionPvpFinalTeamList.m_Label_TatalTeamNum.text = m_allTeamsList.Count.ToString();
    }

    public void OnTeamInfoClicked(GameObject go)
    {
        // Both lookups are checked because a click can arrive for a button whose widget was
        // rebuilt away.
        if (m_FlagFinalTeamListUI.ContainsKey(go) &&  m_FlagFinalTeamList.ContainsKey(m_FlagFinalTeamListUI[go] ))
        {
            GameObject ui = m_FlagFinalTeamListUI[go];
            Mgr.UI.Active(FrameID.FRAME_UNIONPVPFINALDETAILINFORMATION, SetupDetailInfo(m_FlagFinalTeamList[ui]));
        }
    }

    void ClearFinalTeamList()
    {
        foreach (GameObject go in  m_FlagFinalTeamList.Keys)
        {
            // The widgets are destroyed here rather than handed back to UIPrefabPool.
            Object.Destroy(go);
        }
        m_FlagFinalTeamList.Clear();
        m_FlagFinalTeamListUI.Clear();
    }
    //改变选中的TeamID 
    public void ChangeSelectedTeamID(CTeamHero teamHero)
    {
        // Toggles the (account, team ID) pair: if the account's list holds the team ID, it is
        // removed, an emptied list drops the account, and the method returns right away, because
        // both the list and the dictionary were changed while being enumerated. If the account
        // exists without that ID, the ID is appended to its list. The block after the loop creates
        // a list only for an unknown account, so an append is never done twice. The count label is
        // refreshed on both paths.
        foreach (var item in m_SelectTeamId)
        {
            if (item.Key == teamHero.m_uiAccountID)
            {
                foreach (var vItem in item.Value)
                {
                    if (vItem == teamHero.m_ucTeamID)
                    {
                        item.Value.Remove(vItem);
                        if (item.Value.Count < 1)
                        {
                            m_SelectTeamId.Remove(item.Key);
                        }
                        UnionPvpFinalTeamList.m_Label_TeamNum0.text = GetAlreadyDesignatedTeam().ToString();
                        return;
                    }
                }
                item.Value.Add(teamHero.m_ucTeamID);
                
            }
        }
        {
            if (!m_SelectTeamId.ContainsKey(teamHero.m_uiAccountID))
            {
                List<int> groupTeamID = new List<int>();
                groupTeamID.Add(teamHero.m_ucTeamID);
                m_SelectTeamId.Add(teamHero.m_uiAccountID, groupTeamID);
            }
            UnionPvpFinalTeamList.m_Label_TeamNum0.text = GetAlreadyDesignatedTeam().ToString();
        }
    }
    //选择队伍  // 添加
    private void OnSelectTeam(GameObject go)
    {
        // Confirm and Cancel handlers are rebound on every pick. Only an entry with area index 3
        // can be added; it is recorded, its add button is swapped for the delete button, and
        // Confirm and Cancel appear.
        UIEventListener.Get(UnionPvpFinalTeamList.m_Button_Confirm).onClick = OnConfirm;
        UIEventListener.Get(UnionPvpFinalTeamList.m_Button_Canel).onClick = OnCancle;
        foreach (KeyValuePair< GameObject, CUnionPvPFinalTeamList.CTeamHero> vTeam in m_FlagFinalTeamList)
        {
            UI_UnionPvPFinalTeamInfoUI uiFT = vTeam.Key.GetComponent<UI_UnionPvPFinalTeamInfoUI>();
            if (uiFT.m_Button_AddTeam == go)
            {
                if (vTeam.Value.m_ucAreaIndex == 3)
                {
                    m_SelectTeamList.Add(vTeam.Key);
                    ChangeSelectedTeamID(vTeam.Value);
                    go.SetActive(false);
                    uiFT.m_Sprite_BgOn.gameObject.SetActive(true);
                    uiFT.m_Sprite_BgOff.gameObject.SetActive(true);
                    uiFT.m_Button_DelTeam.SetActive(true);
                    UnionPvpFinalTeamList.m_Button_Confirm.SetActive(true);
                    UnionPvpFinalTeamList.m_Button_Canel.SetActive(true);
                }
            }
        }
    }
    // 摘除
    private void OnDelTeam(GameObject go)
    {
        // The team is already in m_SelectTeamId here, so ChangeSelectedTeamID removes it. The
        // entry stays in m_SelectTeamList, and Confirm and Cancel hide once no account has any
        // pick left.
        foreach (KeyValuePair<GameObject, CUnionPvPFinalTeamList.CTeamHero> vTeam in m_FlagFinalTeamList)
        {
            UI_UnionPvPFinalTeamInfoUI uiFT = vTeam.Key.GetComponent<UI_UnionPvPFinalTeamInfoUI>();
            if (uiFT.m_Button_DelTeam == go)
            {
                ChangeSelectedTeamID(vTeam.Value);
                go.SetActive(false);
                uiFT.m_Sprite_BgOn.gameObject.SetActive(false);
                uiFT.m_Button_AddTeam.SetActive(true);
                if (m_SelectTeamId.Count < 1)
                {
                    UnionPvpFinalTeamList.m_Button_Confirm.SetActive(false);
                    UnionPvpFinalTeamList.m_Button_Canel.SetActive(false);
                }
            }
        }
    }
    
    // 隐藏
    private void OnHide(GameObject go)
    {
        // visable is the state before the toggle: if the full list was showing, the widgets are
        // rebuilt with isRefresh true so only pickable teams remain, and the other way round. The
        // rebuild loses the picked look, so the loop below reapplies it from m_SelectTeamId, which
        // survives the rebuild.
        bool visable = UnionPvpFinalTeamList.m_Sprite_On.gameObject.activeSelf;
        UnionPvpFinalTeamList.m_Sprite_On.gameObject.SetActive(!visable);
        UnionPvpFinalTeamList.m_Background_Hide.gameObject.SetActive(visable);
        SetTeamData(m_allTeamsList, !visable);
        foreach (KeyValuePair<GameObject, CUnionPvPFinalTeamList.CTeamHero> vTeam in m_FlagFinalTeamList)
        {
            List<int> pickedIds;
            if (m_SelectTeamId.TryGetValue(vTeam.Value.m_uiAccountID, out pickedIds) && pickedIds.Contains(vTeam.Value.m_ucTeamID))
            {
                UI_UnionPvPFinalTeamInfoUI uiFT = vTeam.Key.GetComponent<UI_UnionPvPFinalTeamInfoUI>();
                uiFT.m_Button_AddTeam.SetActive(false);
                uiFT.m_Sprite_BgOn.gameObject.SetActive(true);
                uiFT.m_Button_DelTeam.SetActive(true);
                m_SelectTeamList.Add(vTeam.Key);
            }
        }
    }
    // 确认按钮
    private void OnConfirm(GameObject go)
    {
        // The picks go to the final map panel before closing, and closing runs DeActive, which
        // clears m_SelectTeamId.
        CUnionPvpFinalMap finalMap = Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP);
        finalMap.GetSelectedTeam(m_SelectTeamId);
        OnClosePanel(null);
    }

    // 取消按钮
    private void OnCancle(GameObject go)
    {
        // Keys missing from m_FlagFinalTeamList belong to widgets destroyed by a rebuild and are
        // skipped; after clearing, the count label reads 0.
        for (int i = 0; i < m_SelectTeamList.Count; ++i)
        {
            if (m_FlagFinalTeamList.ContainsKey(m_SelectTeamList[i]))
            {
                UI_UnionPvPFinalTeamInfoUI uiFT = m_SelectTeamList[i].GetComponent<UI_UnionPvPFinalTeamInfoUI>();
                uiFT.m_Button_AddTeam.SetActive(true);
                uiFT.m_Button_DelTeam.SetActive(false);
                uiFT.m_Sprite_BgOn.gameObject.SetActive(false);
            }
        }
        m_SelectTeamId.Clear();
        m_SelectTeamList.Clear();
        UnionPvpFinalTeamList.m_Label_TeamNum0.text = GetAlreadyDesignatedTeam().ToString();
        UnionPvpFinalTeamList.m_Button_Confirm.SetActive(false);
        UnionPvpFinalTeamList.m_Button_Canel.SetActive(false);
    }
    // 点取消关闭
    private void OnClosePanel(GameObject go)
    {
        DeActive();
    }
    /// <summary>
    /// Builds the detail-panel record from a list entry. Heroes are keyed by m_heroID and the first
    /// one with a given ID wins. Fields this list does not track, such as grade, guild, value and
    /// hero ID, are zeroed, and the group ID comes from the enemy position in CUnionPvpFinalData.
    /// </summary>
    public PoolHeroDataDB_Simple SetupDetailInfo(CUnionPvPFinalTeamList.CTeamHero teamHero)
    {
        PoolHeroDataDB_Simple simpleHeroData = new PoolHeroDataDB_Simple();
        UnitySystemConf.SystemData.HeroInfo_Simple[] astHeroData = new UnitySystemConf.SystemData.HeroInfo_Simple[18];
        astHeroData = teamHero.m_astHero;
        
        for (int i = 0; i < astHeroData.Length; ++i)
	    {
	        if (!simpleHeroData.m_heroInfos.ContainsKey(astHeroData[i].m_heroID))
	        {
	            simpleHeroData.m_heroInfos.Add(astHeroData[i].m_heroID, astHeroData[i]);
	        }
	    }
        simpleHeroData.m_uiAccountID = teamHero.m_uiAccountID;
        simpleHeroData.m_szSrcName = teamHero.m_strName; 
        simpleHeroData.m_ucHeadID = teamHero.m_ucHeadID;
        simpleHeroData.m_ucFrameID = teamHero.m_ucFrameID;
        simpleHeroData.m_ucGrade = 0;
        simpleHeroData.m_ucLevel = teamHero.m_ucLevel;
        simpleHeroData.m_ucCommandLv = teamHero.m_ucCommandLv;
        simpleHeroData.m_uiPower = teamHero.m_uiPower;
        simpleHeroData.m_ucPetID = teamHero.m_ucPetID;
        simpleHeroData.m_ucPetLv = teamHero.m_ucPetLv;
        simpleHeroData.m_ucVIPLv = teamHero.m_ucVipLv;
        simpleHeroData.m_ucGunID = teamHero.m_ucGunID;
        simpleHeroData.m_ucGunLv = teamHero.m_ucGunLv;
        simpleHeroData.m_ucGunLv = teamHero.m_ucGunLv;
        simpleHeroData.m_uiGuildID = 0;
        simpleHeroData.m_uiVal = 0;
        simpleHeroData.m_uiGroupID = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_uiGroupID;
        simpleHeroData.m_strGroupName = "";
        simpleHeroData.m_ucHeroID = 0;
       
        return simpleHeroData;
    }

    //按照战斗力所有的
    private void GetAllTeamDataByPower()
    {
        // Walks each account in m_myPVPTeamList and each of its team slots, skipping null slots,
        // and appends one entry per team. It then sorts by power ascending and reverses, so the
        // strongest comes first; for example, powers 500, 900, 700 become 900, 700, 500. List.Sort
        // is not stable, so teams with equal power have no fixed order.
        CUnionPvpFinalData.CGroupFinalTeam unionPVPTeamData = CUnionPvpFinalData.Instance().m_myPVPTeamList;
        foreach (KeyValuePair<uint, CUnionPvpFinalData.CFinalTeamData> item in unionPVPTeamData.m_mapTeamData)
        {
            CUnionPvpFinalData.CFinalTeamData UPVP = item.Value;
            for (int j = 0; j < UPVP.m_astTeamHero.Length; ++j)
            {
               CUnionPvPFinalTeamList.CTeamHero teamEntry = new CUnionPvPFinalTeamList.CTeamHero();
               CUnionPvpFinalData.CTeamHero serverTeamHero = UPVP.m_astTeamHero[j];
               if (serverTeamHero != null)
               {
                   teamEntry.m_uiGroupID = unionPVPTeamData.m_uiGroupID;
                   teamEntry.m_uiAccountID = UPVP.m_stTeamBase.m_uiAccountID; //账号ID
                   teamEntry.m_ucClientTeamID = serverTeamHero.m_ucClientTeamID;
                   teamEntry.m_strName = UPVP.m_stTeamBase.m_strName;
                   teamEntry.m_astHero = serverTeamHero.m_astHero;
                   teamEntry.m_ucAreaIndex = serverTeamHero.m_ucAreaIndex;
                   teamEntry.m_ucGunID = serverTeamHero.m_ucGunID;
                   teamEntry.m_ucGunLv = serverTeamHero.m_ucGunLv;
                   teamEntry.m_ucHeroNum = serverTeamHero.m_ucHeroNum;
                   teamEntry.m_ucPetAuraLv = serverTeamHero.m_ucPetAuraLv;
                   teamEntry.m_ucPetID = serverTeamHero.m_ucPetID;
                   teamEntry.m_ucPetLv = serverTeamHero.m_ucPetLv;
                   teamEntry.m_ucPosIndex  = serverTeamHero.m_ucPosIndex;
                   teamEntry.m_ucTeamID = serverTeamHero.m_ucTeamID;
                   teamEntry.m_uiPower = serverTeamHero.m_uiPower;
                   teamEntry.m_ucHeadID = UPVP.m_stTeamBase.m_ucHeadID;
                   teamEntry.m_ucFrameID = UPVP.m_stTeamBase.m_ucFrameID;
                   teamEntry.m_ucLevel = UPVP.m_stTeamBase.m_ucLevel;
                   teamEntry.m_ucCommandLv = UPVP.m_stTeamBase.m_ucCommandLv;
                   teamEntry.m_ucVipLv = UPVP.m_stTeamBase.m_ucVipLv;
                   // Appended without clearing, so the list must already be empty; DeActive
                   // guarantees that.
                   m_allTeamsList.Add(teamEntry);
               }
            }

        }
        //战斗力排序
        m_allTeamsList.Sort((CUnionPvPFinalTeamList.CTeamHero rt1, CUnionPvPFinalTeamList.CTeamHero rt2) => { return rt1.m_uiPower.CompareTo(rt2.m_uiPower); }); ;
        //倒序
        m_allTeamsList.Reverse();
    }
}
