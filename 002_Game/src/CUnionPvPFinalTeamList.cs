/*
 * Shows the player's own union final-round teams as a three-column grid of pooled rows, ordered
 * from highest power down, and lets the player pick teams before handing the choice to the final
 * map panel. Active reads a PosInfo argument, then ActiveComplete calls InitViewData, which wires
 * the close and hide buttons, loads teams from CUnionPvpFinalData into m_allTeamsList and builds
 * the rows with SetTeamData. Two dictionaries link each row to its team and each row's show-team
 * button to its row, while m_SelectTeamId keeps picked team IDs per account and m_SelectTeamList
 * keeps picked rows. The add and delete buttons toggle picks through ChangeSelectedTeamID, and the
 * hide button rebuilds the grid with either only area-3 teams or all teams. Confirm passes
 * m_SelectTeamId to CUnionPvpFinalMap before DeActive clears all state.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Package;
using GameLogic;
using language;
using GameLoader.Utils;
using LitJson;
using UnitySystemConf;
using GameLoader.LoadingMgr;


class CUnionPvPFinalTeamList:UIBasePanel
{
    //主要为本层UI赋值
    private PosInfo m_posInfo;
    /// <summary>
    /// Flat copy of every team entry, filled by GetAllTeamDataByPower in descending power order. It
    /// is only appended to there and is emptied in DeActive, so loading twice without DeActive
    /// would duplicate rows.
    /// </summary>
    private List<CTeamHero> m_allTeamsList = new List<CTeamHero>();
    /// <summary>
    /// Maps each row object created in SetTeamData to its team. Its keys are also the objects that
    /// ClearFinalTeamList destroys.
    /// </summary>
    private Dictionary<GameObject, CTeamHero> m_FlagFinalTeamList = new Dictionary<GameObject, CTeamHero>();
    /// <summary>
    /// Maps a row's show-team button to the row, so OnTeamInfoClicked can go from the clicked
    /// button to the team through m_FlagFinalTeamList.
    /// </summary>
    private Dictionary<GameObject, GameObject> m_FlagFinalTeamListUI = new Dictionary<GameObject, GameObject>();
    /// <summary>
    /// Rows marked as picked. OnHide appends rebuilt rows while entries for destroyed rows remain,
    /// and OnDelTeam never removes entries, so readers must check membership in
    /// m_FlagFinalTeamList.
    /// </summary>
    private List<GameObject> m_SelectTeamList = new List<GameObject>();
    /// <summary>
    /// Picked team IDs grouped by account ID. An account key exists only while its list is
    /// non-empty, because ChangeSelectedTeamID removes emptied keys.
    /// </summary>
    private Dictionary<uint, List<int>> m_SelectTeamId = new Dictionary<uint, List<int>>();

    /// <summary>
    /// One team entry flattened together with its owner's profile fields, so a row and the detail
    /// view need no further lookup.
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
        /// GetAllTeamDataByPower replaces this with the source array; array assignment shares that
        /// array rather than copying its elements.
        /// </summary>
        public SystemData.HeroInfo_Simple[] m_astHero = new SystemData.HeroInfo_Simple[18];

    }
    /// <summary>
    /// Argument expected by Active: areaName fills the map name label and posLeft fills the second
    /// team count label.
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
   

    public CUnionPvPFinalTeamList(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        

    }

    /// <summary>
    /// Looks up the component on every access and returns null while FrameObj is absent, which is
    /// why callers test it first.
    /// </summary>
    public UI_UnionPvPFinalTeamListUI UnionPvpFinalTeamList
    {
        get
        {
            if (FrameObj)
            {
                return this.FrameObj.GetComponent<UI_UnionPvPFinalTeamListUI>();
            }

            return null;
        }
    }
    public override void Active(object arg)
    {
        base.Active(arg);
        // A null argument leaves the name and count labels unchanged, while an argument of another
        // type makes the cast throw.
        m_posInfo = (PosInfo)arg; 
        if(UnionPvpFinalTeamList)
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
        // Runs after Active, and InitViewData sets both team count labels to empty, replacing the
        // values Active wrote.
        InitViewData();
    }
    override public void DeActive()
    {
        base.DeActive();       
        // Every list and map is emptied so the next activation starts fresh, and
        // ClearFinalTeamList also destroys the row objects.
        m_allTeamsList.Clear();
        m_SelectTeamList.Clear();
        ClearFinalTeamList();
        m_SelectTeamId.Clear();
       
    }      
    private void InitViewData()
    { 
       if(UnionPvpFinalTeamList)
       {
            // Confirm and cancel stay hidden until a team is added in OnSelectTeam. The hide
            // toggle starts off, with the full list shown.
            UnionPvpFinalTeamList.m_Button_Confirm.SetActive(false);
            UnionPvpFinalTeamList.m_Button_Canel.SetActive(false);
            UnionPvpFinalTeamList.m_Background_Hide.gameObject.SetActive(true);
            UnionPvpFinalTeamList.m_Sprite_On.gameObject.SetActive(false);
            UIEventListener.Get(UnionPvpFinalTeamList.m_Button_Close).onClick = OnClosePanel;
            UIEventListener.Get(UnionPvpFinalTeamList.m_Button_Hide).onClick = OnHide;
            UnionPvpFinalTeamList.m_Label_TeamNum0.text = string.Empty;
            UnionPvpFinalTeamList.m_Label_TeamNum1.text = string.Empty;
            // Loading must come first because SetTeamData reads m_allTeamsList.
            GetAllTeamDataByPower();
            SetTeamData(m_allTeamsList, false);
       }      
    }
    /// <summary>
    /// Counts team IDs across all accounts; for example, {1001: [0, 2], 1002: [1]} gives 3.
    /// </summary>
    public int GetAlreadyDesignatedTeam()
    {
        int num = 0;
        foreach(KeyValuePair<uint,List<int>> item in m_SelectTeamId)
        {
            foreach(int trackID in item.Value)
            {
                num++;
            }
           
        }
        return num;
    }

    /// <summary>
    /// Rebuilds every row from scratch. With isRefresh set, only teams with area index 3 are
    /// created; those rows get the off background and no selected label, and only they react to the
    /// add button. Entries are read from m_allTeamsList by index, so list only sets the loop count.
    /// </summary>
    private void SetTeamData(List<CTeamHero> list,bool isRefresh = false)
    {
        ClearFinalTeamList();
        int offsetX =3;
        for (int i = 0; i < list.Count; i++)
        {
            CTeamHero teamHero = m_allTeamsList[i];
            bool state = true;
            if (teamHero.m_ucAreaIndex == 3)
                state = false;
            // Skipped entries keep their index, so in refresh mode the shown rows stay in their
            // full-list grid slots and leave gaps.
            if (isRefresh && state == true)
                continue;
            GameObject t = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_UnionPvPFinalTeamInfo);
            t.SetActive(true);
            t.transform.parent = UnionPvpFinalTeamList.m_TeamListPos.transform;
            t.transform.localScale = Vector3.one;
            // Three-column grid from i: i = 4 is column 1, row 1, so x = -315 + 315 = 0 and y =
            // 126 - 126 = 0.
            t.transform.localPosition = new Vector3(-315 + i % offsetX * 315, 126- (i / offsetX) * 126,0);
            UI_UnionPvPFinalTeamInfoUI go = t.GetComponent<UI_UnionPvPFinalTeamInfoUI>();
            go.m_Label_PowerNum.text = teamHero.m_uiPower.ToString();
            go.m_Label_PlayerName.text = teamHero.m_strName;
            // The shown team number is one-based; byte plus int is computed as int, so 255 shows
            // as 256.
            go.m_Label_TeamNum.text = (teamHero.m_ucClientTeamID +1).ToString();
            go.m_Label_Selected.gameObject.SetActive(state);
            go.m_Sprite_BgOff.gameObject.SetActive(!state);
            // Area indexes 0 to 2 each light one marker, and area 3 lights none.
            go.m_Sprite_ReadyArea0.gameObject.SetActive(0 == teamHero.m_ucAreaIndex);
            go.m_Sprite_ReadyArea1.gameObject.SetActive(1 == teamHero.m_ucAreaIndex);
            go.m_Sprite_ReadyArea2.gameObject.SetActive(2 == teamHero.m_ucAreaIndex);
            go.m_Button_DelTeam.SetActive(false);          
            // Handlers are bound on every row, but OnSelectTeam acts only on area-3 rows.
            UIEventListener.Get(go.m_Button_AddTeam).onClick = OnSelectTeam;
            UIEventListener.Get(go.m_Button_DelTeam).onClick = OnDelTeam;
            UIEventListener.Get(go.m_Button_ShowTeam).onClick = OnTeamInfoClicked;
            m_FlagFinalTeamList.Add(t, teamHero);
            m_FlagFinalTeamListUI.Add(go.m_Button_ShowTeam, t);
        }
        // The total is the full list count even in refresh mode.
        UnionPvpFinalTeamList.m_Label_TatalTeamNum.text = m_allTeamsList.Count.ToString();
       
    }
    /// <summary>
    /// 显示详细信息
    /// </summary>
    public PoolHeroDataDB_Simple SetupDetailInfo(CTeamHero teamHero)
    {
        // Builds the input for the detail frame. Heroes are keyed by hero ID, and when an ID
        // repeats the first entry wins.
        PoolHeroDataDB_Simple db = new PoolHeroDataDB_Simple();
        SystemData.HeroInfo_Simple[] HeroInfos = new SystemData.HeroInfo_Simple[18];
        HeroInfos = teamHero.m_astHero;
        for (int i = 0; i < HeroInfos.Length; i++)
        {
            if (!db.m_heroInfos.ContainsKey(HeroInfos[i].m_heroID))
            {
                db.m_heroInfos.Add(HeroInfos[i].m_heroID,HeroInfos[i]);
            }
        }     
        db.m_uiAccountID = teamHero.m_uiAccountID;
        db.m_szSrcName = teamHero.m_strName;
        db.m_ucHeadID = teamHero.m_ucHeadID;
        db.m_ucFrameID = teamHero.m_ucFrameID;
        db.m_ucGrade = 0;
        db.m_ucLevel = teamHero.m_ucLevel;
        db.m_ucCommandLv = teamHero.m_ucCommandLv;
        db.m_uiPower = teamHero.m_uiPower;
        db.m_ucPetID = teamHero.m_ucPetID;
        db.m_ucPetLv = teamHero.m_ucPetLv;
        db.m_ucVIPLv = teamHero.m_ucVipLv;
        db.m_ucGunID = teamHero.m_ucGunID;
        db.m_ucGunLv = teamHero.m_ucGunLv;
        db.m_ucGunLv = teamHero.m_ucGunLv;
        db.m_uiGuildID = 0;
        db.m_uiVal = 0;
        // The group ID comes from the enemy final position in CUnionPvpFinalData, not from
        // teamHero.m_uiGroupID.
        db.m_uiGroupID = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_uiGroupID; ;
        db.m_strGroupName = string.Empty;
        db.m_ucHeroID = 0;
        return db;
    }

    public void OnTeamInfoClicked(GameObject go)
    {
        // go is a show-team button. Both lookups must succeed, or the click does nothing.
        if (m_FlagFinalTeamListUI.ContainsKey(go))
        {
            if (m_FlagFinalTeamList.ContainsKey(m_FlagFinalTeamListUI[go]))
            {
                GameObject teamTp = m_FlagFinalTeamListUI[go];
                Mgr.UI.Active(FrameID.FRAME_UNIONPVPFINALDETAILINFORMATION, SetupDetailInfo(m_FlagFinalTeamList[teamTp]), true);
            }
        }
    }
    private void ClearFinalTeamList()
    {
        foreach (GameObject go in m_FlagFinalTeamList.Keys)
        {
            // Unity defers Destroy to the end of the frame, and both maps are cleared right after,
            // so they no longer reference these rows.
            UnityEngine.Object.Destroy(go);
        }
        m_FlagFinalTeamList.Clear();
        m_FlagFinalTeamListUI.Clear();
    }
    /// <summary>
    /// 有几队指派为几队,存在字典里面
    /// </summary>
    /// <param name="teamHero"></param>
    public void ChangeSelectedTeamID(CTeamHero teamHero)
    {

        // Toggles one team. If the account's list holds the team ID, the ID is removed and the
        // account key is dropped once the list is empty. The method then returns before either
        // loop advances, so editing the collections does not break the enumeration. Example: with
        // an empty map, account 1001 team 2 adds {1001: [2]} and the label shows 1; calling again
        // removes it and the label shows 0.
        foreach (KeyValuePair<uint, List<int>> item in m_SelectTeamId)
        {
            if(item.Key == teamHero.m_uiAccountID)
            {
                foreach(int trackID in item.Value)
                {
                    if(trackID == teamHero.m_ucTeamID)
                    {
                        item.Value.Remove(trackID);
                        if(item.Value.Count < 1)
                        {
                            m_SelectTeamId.Remove(item.Key);
                        }
                        UnionPvpFinalTeamList.m_Label_TeamNum0.text = GetAlreadyDesignatedTeam().ToString();
                        return;
                    }                
                }
                // Reached only when the account exists but lacks this ID. The inner loop has
                // already finished, so the list can be extended.
                item.Value.Add(teamHero.m_ucTeamID);
            }
        }
        // The first pick for an account creates its list.
        if(m_SelectTeamId.ContainsKey(teamHero.m_uiAccountID) == false)
        {
            List<int> trackID = new List<int>();
            trackID.Add(teamHero.m_ucTeamID);
            m_SelectTeamId.Add(teamHero.m_uiAccountID, trackID);
        }       
        UnionPvpFinalTeamList.m_Label_TeamNum0.text = GetAlreadyDesignatedTeam().ToString();
    }
    //添加队伍按钮
    void OnSelectTeam(GameObject go)
    {
        // The confirm and cancel handlers are bound only here, so they exist only after a first
        // add.
        UIEventListener.Get(UnionPvpFinalTeamList.m_Button_Confirm).onClick = OnConfirm;
        UIEventListener.Get(UnionPvpFinalTeamList.m_Button_Canel).onClick = OnCancle;
        foreach (KeyValuePair<GameObject, CTeamHero> item in m_FlagFinalTeamList)
        {
            UI_UnionPvPFinalTeamInfoUI listInfo = item.Key.GetComponent<UI_UnionPvPFinalTeamInfoUI>();
            // Acts only on the row that owns the clicked add button and has area index 3; other
            // rows are ignored.
            if (listInfo.m_Button_AddTeam == go && item.Value.m_ucAreaIndex == 3)
            {
                // The row is recorded so OnCancle can later reset its widgets.
                m_SelectTeamList.Add(item.Key);
                ChangeSelectedTeamID(item.Value);
                go.SetActive(false);              
                listInfo.m_Sprite_BgOn.gameObject.SetActive(true);
                listInfo.m_Sprite_BgOff.gameObject.SetActive(true);
                listInfo.m_Button_DelTeam.SetActive(true);
                UnionPvpFinalTeamList.m_Button_Confirm.SetActive(true);
                UnionPvpFinalTeamList.m_Button_Canel.SetActive(true);
            }
        }
       
    }
    private void OnDelTeam(GameObject go)
    {
        foreach (KeyValuePair<GameObject, CTeamHero> item in m_FlagFinalTeamList)
        {
            UI_UnionPvPFinalTeamInfoUI listInfo = item.Key.GetComponent<UI_UnionPvPFinalTeamInfoUI>();
            if (listInfo.m_Button_DelTeam == go)
            {
                // There is no area check here. The toggle removes the ID because a delete button
                // is shown only on picked rows.
                ChangeSelectedTeamID(item.Value);
                go.SetActive(false);
                listInfo.m_Sprite_BgOn.gameObject.SetActive(false);
                listInfo.m_Button_AddTeam.SetActive(true);
                // Confirm and cancel hide only when no account has a pick left, and the row stays
                // in m_SelectTeamList.
                if (m_SelectTeamId.Count < 1)
                {
                    UnionPvpFinalTeamList.m_Button_Confirm.SetActive(false);
                    UnionPvpFinalTeamList.m_Button_Canel.SetActive(false);
                }
                   
            }
        }
       
    }
    /// <summary>
    /// 隐藏按钮
    /// </summary>
    private void OnHide(GameObject go)
    {
        // state is the previous toggle value. The grid is rebuilt with isRefresh = !state, so
        // turning the toggle on shows only area-3 teams and turning it off shows all teams.
        bool state = UnionPvpFinalTeamList.m_Sprite_On.gameObject.activeSelf;
        UnionPvpFinalTeamList.m_Sprite_On.gameObject.SetActive(!state);
        UnionPvpFinalTeamList.m_Background_Hide.gameObject.SetActive(state);
        SetTeamData(m_allTeamsList, !state);
        // The rebuild destroyed the old rows, so picks are restored from m_SelectTeamId by account
        // and team ID, and the new rows are appended to m_SelectTeamList.
        foreach (KeyValuePair<GameObject, CTeamHero> item in m_FlagFinalTeamList)
        {
            List<int> pickedIds;
            if (m_SelectTeamId.TryGetValue(item.Value.m_uiAccountID, out pickedIds) && pickedIds.Contains(item.Value.m_ucTeamID))
            {
                UI_UnionPvPFinalTeamInfoUI listInfo = item.Key.GetComponent<UI_UnionPvPFinalTeamInfoUI>();
                listInfo.m_Button_AddTeam.SetActive(false);
                listInfo.m_Sprite_BgOn.gameObject.SetActive(true);
                listInfo.m_Button_DelTeam.SetActive(true);
                m_SelectTeamList.Add(item.Key);
            }
        }
    }
    //确认按钮
    private void OnConfirm(GameObject go)
    {
        CUnionPvpFinalMap finalMap = Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP);
        // The selection must be handed over before closing, since DeActive empties m_SelectTeamId.
        finalMap.GetSelectedTeam(m_SelectTeamId);
        OnClosePanel(null);
    }
    //取消按钮
    private void OnCancle(GameObject go)
    {
        for (int i = 0; i < m_SelectTeamList.Count;i++)
        {
            // Skips rows destroyed by an OnHide rebuild, because they are no longer keys.
            if (m_FlagFinalTeamList.ContainsKey(m_SelectTeamList[i]))
            {
                UI_UnionPvPFinalTeamInfoUI list = m_SelectTeamList[i].GetComponent<UI_UnionPvPFinalTeamInfoUI>();
                list.m_Button_AddTeam.SetActive(true);
                list.m_Button_DelTeam.SetActive(false);
                list.m_Sprite_BgOn.gameObject.SetActive(false);
            }
        }
        // All picks are dropped at once, so the count label then shows 0.
        m_SelectTeamId.Clear();
        m_SelectTeamList.Clear();
        UnionPvpFinalTeamList.m_Label_TeamNum0.text = GetAlreadyDesignatedTeam().ToString();
        UnionPvpFinalTeamList.m_Button_Confirm.SetActive(false);
        UnionPvpFinalTeamList.m_Button_Canel.SetActive(false);
    }
    private void OnClosePanel(GameObject go)
    {
       // Closing goes straight to DeActive, and the go argument is not used.
       DeActive();        
    }

    //排序
    static Comparison<CTeamHero> lh = delegate(CTeamHero rt1, CTeamHero rt2)
    {
        // Ascending comparison by power. GetAllTeamDataByPower reverses the list after sorting so
        // the highest power comes first.
        return rt1.m_uiPower.CompareTo(rt2.m_uiPower);
    };
    /// <summary>
    /// Flattens every team entry of the player's own group, skipping null slots and joining
    /// per-team values with the owner's base profile. Example: powers 500, 900 and 700 sort to 500,
    /// 700, 900, and the reverse gives 900, 700, 500.
    /// </summary>
    private void GetAllTeamDataByPower()
    {
        CUnionPvpFinalData.CGroupFinalTeam finalTeamLists = CUnionPvpFinalData.Instance().m_myPVPTeamList;
        foreach (KeyValuePair<uint, CUnionPvpFinalData.CFinalTeamData> item in finalTeamLists.m_mapTeamData)
        {

            CUnionPvpFinalData.CFinalTeamData teamData = item.Value;
            for (int inHeroIndex = 0; inHeroIndex < teamData.m_astTeamHero.Length; inHeroIndex++)
            {
                CTeamHero teamHero = new CTeamHero();
                CUnionPvpFinalData.CTeamHero CTeamHero = teamData.m_astTeamHero[inHeroIndex];
                if (CTeamHero == null)
                    continue;
                teamHero.m_uiGroupID = finalTeamLists.m_uiGroupID;
                teamHero.m_uiAccountID = teamData.m_stTeamBase.m_uiAccountID;
                teamHero.m_ucClientTeamID = CTeamHero.m_ucClientTeamID;
                teamHero.m_strName = teamData.m_stTeamBase.m_strName;
                teamHero.m_astHero = CTeamHero.m_astHero;
                teamHero.m_ucAreaIndex = CTeamHero.m_ucAreaIndex;
                teamHero.m_ucGunID = CTeamHero.m_ucGunID;
                teamHero.m_ucGunLv = CTeamHero.m_ucGunLv;
                teamHero.m_ucHeroNum = CTeamHero.m_ucHeroNum;
                teamHero.m_ucPetAuraLv = CTeamHero.m_ucPetAuraLv;
                teamHero.m_ucPetID = CTeamHero.m_ucPetID;
                teamHero.m_ucPetLv = CTeamHero.m_ucPetLv;
                teamHero.m_ucPosIndex = CTeamHero.m_ucPosIndex;
                teamHero.m_ucTeamID = CTeamHero.m_ucTeamID;
                teamHero.m_uiPower = CTeamHero.m_uiPower;

                teamHero.m_ucHeadID = teamData.m_stTeamBase.m_ucHeadID;
                teamHero.m_ucFrameID = teamData.m_stTeamBase.m_ucFrameID;
                teamHero.m_ucLevel = teamData.m_stTeamBase.m_ucLevel;
                teamHero.m_ucCommandLv = teamData.m_stTeamBase.m_ucCommandLv;
                teamHero.m_ucVipLv = teamData.m_stTeamBase.m_ucVipLv;
                // Entries are appended without clearing, relying on DeActive having emptied the
                // list.
                m_allTeamsList.Add(teamHero);
            }
        }
        //调用自定义方法和指定一个比较器比较然后排序
        m_allTeamsList.Sort(lh);
        //反转
        m_allTeamsList.Reverse();
    }
   
}
