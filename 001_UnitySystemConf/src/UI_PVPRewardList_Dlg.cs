/*
 * Shows a PVP rank reward panel with three tabs: season-end rewards, promotion rewards and rank
 * box rewards. Active stores which tab to open, and ActiveComplete calls ShowUI, which runs that
 * tab's click handler as if its button had been pressed. Each handler destroys the previous rows
 * through Clear, clones a template row per entry under m_RewardListPos, fills it from the config
 * tables, then RefBtnState disables the chosen tab's button, resets the scroll view and updates
 * the tip text. Every row is recorded in m_RewardList so the next tab switch can remove it, and
 * item icons are laid out in a row by ShowItem. All tab code reads m_UIInfo, which InitView
 * assigns.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// PVP段位奖励界面
/// </summary>
public class UI_PVPRewardList_Dlg : UIBasePanel
{
    /// <summary>
    /// Fetched from FrameObj in InitView; SetScreenAdapt returns early while it is still null.
    /// </summary>
    public UI_PVPRewardListUI m_UIInfo;
    /// <summary>
    /// Passed boxed to Active to pick the starting tab; ShowUI maps each value to its tab button.
    /// </summary>
    public enum RewardType
    {
        RT_SeasonReward,        //赛季结束奖励展示
        RT_PromtionReward,      //晋级奖励展示
        RT_BoxReward            //段位宝箱奖励展示
    }

    /// <summary>
    /// 是否初始化了适配屏幕属性
    /// </summary>
    private bool bInitScreenAdapt = false;
    /// <summary>
    /// Anchor positions as laid out, captured once on the first adapting call; offsets are always
    /// added to these saved values, so repeated calls never pile up.
    /// </summary>
    private Vector3 m_TopVec3;
    private Vector3 m_TopLeftVec3;
    private Vector3 m_TopRightVec3;
    private Vector3 m_BottomVec3;
    private Vector3 m_BottomLeftVec3;
    private Vector3 m_BottomRightVec3;
    private Vector3 m_LeftVec3;
    private Vector3 m_RightVec3;
    /// <summary>
    /// Rows created by the current tab; Clear destroys them before another tab fills the list.
    /// </summary>
    private List<GameObject> m_RewardList = new List<GameObject>();
    /// <summary>
    /// Default tab, restored by DeActive so an open without an argument shows promotion rewards.
    /// </summary>
    RewardType m_CurRewardType = RewardType.RT_PromtionReward;

    public UI_PVPRewardList_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }
    public override void Active(object arg)
    {
        // A null argument keeps the current tab; a non-null one is unboxed as RewardType, so
        // callers pass the enum value boxed.
        if (arg !=null)
        {
            m_CurRewardType = (RewardType)arg;
        }
        base.Active(arg);
    }
    public override void DeActive()
    {
        base.DeActive();
        // Reset after the base call so the next open without an argument falls back to the
        // promotion tab.
        m_CurRewardType = RewardType.RT_PromtionReward;
    }
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // The list is built only after activation completes, by which time InitView has bound
        // m_UIInfo.
        ShowUI();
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

        ScreenAdapt ScreenAdaptData = GUIRoot.Instance.GetScreenAdapt();
        // With neither full-screen mode nor a camera FOV off, the anchors are left where the
        // prefab placed them.
        if (ScreenAdaptData.m_bUseFullScreen == false && ScreenAdaptData.m_bUseCameraFov)
        {
            return;
        }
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
        // Top anchors move up by DeltaY and bottom ones down, left anchors move by -DeltaX and
        // right ones by +DeltaX; with DeltaX 20 and DeltaY 10, TopLeft ends at its saved position
        // plus (-20, 10, 0).
        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0, ScreenAdaptData.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-ScreenAdaptData.m_fAdaptDeltaX, ScreenAdaptData.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(ScreenAdaptData.m_fAdaptDeltaX, ScreenAdaptData.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0, -ScreenAdaptData.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-ScreenAdaptData.m_fAdaptDeltaX, -ScreenAdaptData.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(ScreenAdaptData.m_fAdaptDeltaX, -ScreenAdaptData.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-ScreenAdaptData.m_fAdaptDeltaX, 0, 0);
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(ScreenAdaptData.m_fAdaptDeltaX, 0, 0);
    }

    protected override void InitView()
    {
        base.InitView();
        // Must come first: the button bindings and SetScreenAdapt below all go through m_UIInfo.
        m_UIInfo = FrameObj.GetComponent<UI_PVPRewardListUI>();        
        UIEventListener.Get(m_UIInfo.m_Button_PromtionReward.gameObject).onClick = UI_PVPRewardList_OnClick_Button_PromtionReward;
        UIEventListener.Get(m_UIInfo.m_Button_SeasonReward.gameObject).onClick = UI_PVPRewardList_OnClick_Button_SeasonReward;
        UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick = UI_PVPRewardList_OnClick_Button_Close;
        UIEventListener.Get(m_UIInfo.m_Button_BoxReward.gameObject).onClick = UI_PVPRewardList_OnClick_Button_BoxReward;
        // Called here so the anchors are adapted once m_UIInfo exists; the null check in
        // SetScreenAdapt would skip it before this point.
        SetScreenAdapt();
      
    }
    /// <summary>
    /// Each tab handler rebuilds the list, then passes its button to RefBtnState to mark it as the
    /// active tab.
    /// </summary>
    void UI_PVPRewardList_OnClick_Button_BoxReward(GameObject go)
    {
        ShowBoxReward();
        RefBtnState(go);
    }
    void UI_PVPRewardList_OnClick_Button_PromtionReward(GameObject go)
    {
        ShowAdvancedReward();
        RefBtnState(go);
    }

    void UI_PVPRewardList_OnClick_Button_SeasonReward(GameObject go)
    {
        ShowSeasonReward();
        RefBtnState(go);
    }

    void UI_PVPRewardList_OnClick_Button_Close(GameObject go)
    {
        // Closing goes through DeActive, which also resets the tab for the next open.
        DeActive();
    }
    void ShowUI()
    {
        // Reuses the click handlers with the tab's own button, so the first display and later
        // clicks follow one path.
        switch (m_CurRewardType)
        {
            case RewardType.RT_SeasonReward:
                UI_PVPRewardList_OnClick_Button_SeasonReward(m_UIInfo.m_Button_SeasonReward);
                break;
            case RewardType.RT_PromtionReward:
                UI_PVPRewardList_OnClick_Button_PromtionReward(m_UIInfo.m_Button_PromtionReward);
                break;
                case RewardType.RT_BoxReward:
                UI_PVPRewardList_OnClick_Button_BoxReward(m_UIInfo.m_Button_BoxReward);
                break;
        }
    }
    void RefBtnState(GameObject go)
    {
        // Scrolls back to the start so a freshly built list is not shown at the old offset.
        UIScrollView view = m_UIInfo.m_GameObject_Reward.GetComponent<UIScrollView>();
        if (view != null)
        {
            view.ResetPosition();
        }

        // Each tab button is disabled only if it is the one just chosen, so the active tab cannot
        // be clicked again; buttons without a UIButton are skipped.
        UIButton button = m_UIInfo.m_Button_PromtionReward.gameObject.GetComponent<UIButton>();
        if (button != null)
        {
            button.isEnabled = (go != m_UIInfo.m_Button_PromtionReward);
        }

        button = m_UIInfo.m_Button_SeasonReward.gameObject.GetComponent<UIButton>();
        if (button != null)
        {
            button.isEnabled = (go != m_UIInfo.m_Button_SeasonReward);
        }

        button = m_UIInfo.m_Button_BoxReward.gameObject.GetComponent<UIButton>();
        if (button != null)
        {
            button.isEnabled = (go != m_UIInfo.m_Button_BoxReward);
        }

        ShowInt(go);
    }
    void ShowInt(GameObject go)
    {
        // Hidden first; it reappears only when the lookup below succeeds.
        m_UIInfo.m_GameObject_TipInfoGroup.gameObject.SetActive(false);
        string tIndex = string.Empty;
        // Only the box tab sets a tip key; for the other tabs the key stays empty and the tip
        // shows only if that lookup reports no error.
        if (go == m_UIInfo.m_Button_BoxReward)
        {
            tIndex = "PvPBoxRewardInfo";
        }

        CData_AttributeName_Element tAtk = CData_AttributeName.GetInstance().GetValue_ByIndex(tIndex);
        if (!tAtk.GetError())
        {
            m_UIInfo.m_GameObject_TipInfoGroup.gameObject.SetActive(true);
            m_UIInfo.m_Label_TipInfo.text = tAtk.m_Name;
        }
    }
    //显示段位宝箱
    void ShowBoxReward()
    {
        Clear();
        int index = 0;
        // One row per arena key with key % 3 == 1; with keys 1 to 9 rows come from 1, 4 and 7 at y
        // 0, -85 and -170.
        Dictionary<int, CData_PVPArenaSetting_Element> dict = CData_PVPArenaSetting.GetInstance().GetAll();
        foreach (int key in dict.Keys)
        {
            if (key % 3 == 1)
            {
                // Setting transform.parent keeps the world transform, so local scale and position
                // are set again right after.
                GameObject entry = Object.Instantiate(m_UIInfo.m_BoxRewardlistxx.gameObject) as GameObject;
                entry.transform.parent = m_UIInfo.m_RewardListPos.transform;
                entry.transform.localScale = Vector3.one;
                entry.transform.localPosition = new Vector3(0, index * (-85), 0);
                if (!entry.activeSelf)
                {
                    entry.SetActive(true);
                }
                RefBoxRewardInfo(entry, key);
                m_RewardList.Add(entry);
                index++;
            }
        }
    }
    //获取段位宝箱信息
    void RefBoxRewardInfo(GameObject go, int nIndex)
    {
        // The dictionary key is used as the rank ID; if that lookup fails the row keeps the
        // template's contents.
        CData_PVPArenaSetting_Element element = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(nIndex);
        if (element.GetError())
        {
            return;
        }
        UI_PVPRewardListUI.UI_PVPRewardListBoxRewardlist en = go.GetComponent<UI_PVPRewardListUI.UI_PVPRewardListBoxRewardlist>();
        Dictionary<int, int> tDic = new Dictionary<int, int>();

        // Collects the distinct item IDs of this rank's boxes, each with a count of 0 that
        // ShowItem hands on to CreateItemIcon.
        for (int i = 0; i < element.m_Boxlist.Length; i++)
        {
            CData_MysteryBoxType_Element box = CData_MysteryBoxType.GetInstance().GetValue_ByMysteryBoxID(element.m_Boxlist[i]);
            if (!tDic.ContainsKey(box.m_MysteryBoxItemID))
            {
                tDic.Add(box.m_MysteryBoxItemID, 0);
            }
        }

        string PvPArena = string.Empty;
        // Integer division groups ranks by three: nIndex 1 gives PvPArenaName1, 4 gives
        // PvPArenaName2, 7 gives PvPArenaName3.
        CData_AttributeName_Element tAtk = CData_AttributeName.GetInstance().GetValue_ByIndex("PvPArenaName" + (nIndex/3+1));
        if (!tAtk.GetError())
        {
            PvPArena = tAtk.m_Name;
        }
        tAtk = CData_AttributeName.GetInstance().GetValue_ByIndex("PvPBoxRewardlist");
        if (!tAtk.GetError())
        {
            en.m_Label_BoxReward.text = string.Format(tAtk.m_Name, PvPArena);
        }

        // Icons are placed 100 units apart along X, starting at the item anchor.
        ShowItem(en.m_GameObject_BoxRewardItemPos, tDic, new Vector3(100f, 0, 0));
        en.m_Sprite_Rankpic.spriteName = element.m_RankPicture;
    }
    //显示赛季奖励
    void ShowSeasonReward()
    {
        Clear();
        List<int> nameList = new List<int>();
        // The player's ladder index is used as a rank ID; the tab shows that rank and then the
        // next three if each exists in the arena settings.
        int playerID = UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex;
        nameList.Add(playerID);

        // Each check stands alone, so with ladder index 5 and rank 7 missing the rows are ranks 5,
        // 6 and 8, at y 0, -400 and -800.
        if (!CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(playerID + 1).GetError())
        {
            nameList.Add(playerID+1);
        }
        if (!CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(playerID + 2).GetError())
        {
            nameList.Add(playerID + 2);
        }
        if (!CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(playerID + 3).GetError())
        {
            nameList.Add(playerID + 3);
        }
        for (int i=0; i<nameList.Count;i++)
        {
            GameObject entry = Object.Instantiate(m_UIInfo.m_SeasonRewardListxx.gameObject) as GameObject;
            entry.transform.parent = m_UIInfo.m_RewardListPos.transform;
            entry.transform.localScale = Vector3.one;
            entry.transform.localPosition = new Vector3(0, i * (-400), 0);
            if (!entry.activeSelf)
            {
                entry.SetActive(true);
            }
            RefSeasonRewardInfo(entry, nameList[i]);
            m_RewardList.Add(entry);
        }

    }
    //获取赛季奖励信息
    void RefSeasonRewardInfo(GameObject go, int nIndex)
    {
        UI_PVPRewardListUI.UI_PVPRewardListSeasonRewardList en = go.GetComponent<UI_PVPRewardListUI.UI_PVPRewardListSeasonRewardList>();
        // Pack type 1 entries for this arena; each becomes a sub-row 80 units below the last,
        // under the season row's own anchor.
        Dictionary<int, CData_PVPArenaReward_Element> tDic = CData_PVPArenaReward.GetInstance().GetValue_ByPackTypeAndArenaID(1, nIndex);

        int index = 0;
        string PvPArena = string.Empty;
        foreach (KeyValuePair<int, CData_PVPArenaReward_Element> tdic in tDic)
        {

            GameObject entry = Object.Instantiate(m_UIInfo.m_SeasonRewardxx.gameObject) as GameObject;
            // Sub-rows are parented to the season row, not kept in m_RewardList, so they are
            // destroyed along with that row.
            entry.transform.parent = en.m_GameObject_SeasonRewardPos.transform;
            entry.transform.localScale = Vector3.one;
            entry.transform.localPosition = new Vector3(0, index * (-80), 0);
            if (!entry.activeSelf)
            {
                entry.SetActive(true);
            }
            RefRewardInfo(entry, tdic.Value);
            index++;
            // The title uses the arena name of the last entry read; with no entries it stays
            // empty.
            PvPArena = tdic.Value.m_ArenaName;
        }
        CData_AttributeName_Element tAtk = CData_AttributeName.GetInstance().GetValue_ByIndex("PVPReward3");
        if (!tAtk.GetError())
        {
            en.m_Label_SeasonGradeTitle.text = string.Format(tAtk.m_Name, PvPArena);
        }
        // The rank picture comes from the arena settings and is left as the template's when that
        // rank is missing.
        CData_PVPArenaSetting_Element tpvpArenaSetting = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(nIndex);
        if (!tpvpArenaSetting.GetError())
        {
            en.m_Sprite_SeasonRewardListRankPic.spriteName = tpvpArenaSetting.m_RankPicture;
        }
    }
    //显示赛季信息
    void RefRewardInfo(GameObject go, CData_PVPArenaReward_Element en)
    {
        UI_PVPRewardListUI.UI_PVPRewardListSeasonReward tRewardInfo = go.GetComponent<UI_PVPRewardListUI.UI_PVPRewardListSeasonReward>();
        Dictionary<int, int> tDic = new Dictionary<int, int>();
        if (en.m_DiamondReward > 0)
        {
            // The diamond amount goes in under key 50, the same key RefAdvancedRewardInfo uses.
            tDic.Add(50, (int)en.m_DiamondReward);
        }
        // An item whose ID is already present is skipped, so the first amount for an ID wins; an
        // ID of 0 is added but ShowItem never draws it.
        if (!tDic.ContainsKey(en.m_ItemID1))
        {
            tDic.Add(en.m_ItemID1, en.m_ItemNums1);
        }
        if (!tDic.ContainsKey(en.m_ItemID2))
        {
            tDic.Add(en.m_ItemID2, en.m_ItemNums2);
        }
        if (!tDic.ContainsKey(en.m_ItemID3))
        {
            tDic.Add(en.m_ItemID3, en.m_ItemNums3);
        }
        ShowItem(tRewardInfo.m_GameObject_SeasonItemPos, tDic, new Vector3(100f, 0, 0));

        // Shows one rank when both bounds match, otherwise a range such as "11-20" for ranks 11 to
        // 20.
        string RankNumber = en.m_ArenaRankPre.ToString();
        if (en.m_ArenaRankPre != en.m_ArenaRank)
        {
            RankNumber = en.m_ArenaRankPre + "-" + en.m_ArenaRank;
            // When the upper bound is 99999 and a RankReward1 text exists, that text formatted
            // with the lower bound replaces the range.
            if (en.m_ArenaRank == 99999)
            {
                CData_AttributeName_Element tAtk = CData_AttributeName.GetInstance().GetValue_ByIndex("RankReward1");
                if (!tAtk.GetError())
                {
                    RankNumber = string.Format(tAtk.m_Name, en.m_ArenaRankPre);
                }
            }
        }
        // The rank text is written only when the RankReward format is found; otherwise the label
        // keeps its template text.
        CData_AttributeName_Element tRankAtk = CData_AttributeName.GetInstance().GetValue_ByIndex("RankReward");
        if (!tRankAtk.GetError())
        {
            tRewardInfo.m_Label_SeasonReward.text = string.Format(tRankAtk.m_Name,RankNumber);
        }
    }
    void Clear()
    {
        // Destroying a row also removes every icon and sub-row parented under it.
        for (int i = 0; i < m_RewardList.Count; i++)
        {
            Object.Destroy(m_RewardList[i]);
        }
        m_RewardList.Clear();
    }
    //显示晋级奖励
    void ShowAdvancedReward()
    {
       Clear();
        // Two passes over the same ranks: first those at or above the player's ladder index, then
        // those below, so unreached ranks are listed first.
        Dictionary<int, CData_PVPArenaSetting_Element> dict = CData_PVPArenaSetting.GetInstance().GetAll();
        int index = 0;
        foreach (CData_PVPArenaSetting_Element key in dict.Values)
        {
            // Ranks with an ID not below the table size get no row; with 10 entries numbered 1 to
            // 10 and ladder index 4, rows are 4 to 9, then 1 to 3, each 90 units lower.
            if ((UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex <= key.m_PVPRankID) &&
                (key.m_PVPRankID < dict.Count))
            {
                GameObject entry = Object.Instantiate(m_UIInfo.m_RewardListxx.gameObject) as GameObject;
                entry.transform.parent = m_UIInfo.m_RewardListPos.transform;
                entry.transform.localScale = Vector3.one;
                entry.transform.localPosition = new Vector3(0, index * (-90), 0);
                if (!entry.activeSelf)
                {
                    entry.SetActive(true);
                }
                RefAdvancedRewardInfo(entry, key);
                m_RewardList.Add(entry);
                index++;
            }
        }
        foreach (CData_PVPArenaSetting_Element key in dict.Values)
        {
            if ((UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex > key.m_PVPRankID) &&
                (key.m_PVPRankID < dict.Count))
            {
                GameObject entry = Object.Instantiate(m_UIInfo.m_RewardListxx.gameObject) as GameObject;
                entry.transform.parent = m_UIInfo.m_RewardListPos.transform;
                entry.transform.localScale = Vector3.one;
                entry.transform.localPosition = new Vector3(0, index * (-90), 0);
                if (!entry.activeSelf)
                {
                    entry.SetActive(true);
                }
                RefAdvancedRewardInfo(entry, key);
                m_RewardList.Add(entry);
                index++;
            }
        }
    }
    //获取晋级奖励信息
    void RefAdvancedRewardInfo(GameObject go, CData_PVPArenaSetting_Element en)
    {
        // The next rank supplies the name and picture shown on this row; its error flag is not
        // checked.
        CData_PVPArenaSetting_Element nen = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(en.m_PVPRankID + 1);

        UI_PVPRewardListUI.UI_PVPRewardListRewardList tRewardInfo = go.GetComponent<UI_PVPRewardListUI.UI_PVPRewardListRewardList>();
        Dictionary<int, int> tDic = new Dictionary<int, int>();
        // Diamonds use key 50, as in RefRewardInfo.
        if (en.m_AdvancedDiamondReward > 0)
        {
            tDic.Add(50, (int)en.m_AdvancedDiamondReward);
        }

        // The first reward is always added; the second and third are added only if their ID is new
        // and their count is not zero.
        tDic.Add(en.m_AdvancedRewardID1, en.m_AdvancedRewardNum1);
        if (!tDic.ContainsKey(en.m_AdvancedRewardID2))
        {
            if (en.m_AdvancedRewardNum2 != 0)
            {
                tDic.Add(en.m_AdvancedRewardID2, en.m_AdvancedRewardNum2);
            }
        }
        if (!tDic.ContainsKey(en.m_AdvancedRewardID3))
        {
            if (en.m_AdvancedRewardNum3 != 0)
            {
                tDic.Add(en.m_AdvancedRewardID3, en.m_AdvancedRewardNum3);
            }
        }
        ShowItem(tRewardInfo.m_GameObject_RewardItemPos, tDic, new Vector3(100f, 0, 0));

        CData_AttributeName_Element tAtk = CData_AttributeName.GetInstance().GetValue_ByIndex("PVPReward2");
        if (!tAtk.GetError())
        {
            tRewardInfo.m_Label_UnGotReward.text = string.Format(tAtk.m_Name, nen.m_PVPRankName);
        }

        // The two groups are exclusive: the reached state shows once the ladder index is past this
        // rank, the unreached state otherwise.
        tRewardInfo.m_GameObject_GotReward.SetActive((UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex > en.m_PVPRankID));
        tRewardInfo.m_GameObject_UnGotReward.SetActive((UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex <= en.m_PVPRankID));
        // This plain rank name replaces the PVPReward2 text set just above, since it is assigned
        // later.
        tRewardInfo.m_Label_UnGotReward.text = nen.m_PVPRankName;
        tRewardInfo.m_Sprite_Rankpic_RewardList.spriteName = nen.m_RankPicture;
    }
    //显示物品图标
    void ShowItem(GameObject parent, Dictionary<int, int> itemInfos, Vector3 posMove)
    {
        // Counts only the icons drawn, so skipped zero IDs leave no gap: {50:100, 0:0, 1001:2}
        // puts icons at x 0 and 100.
        int index = 0;

        foreach (KeyValuePair<int, int> item in itemInfos)
        {
            if (item.Key != 0)
            {
                Vector3 GoldPos = posMove * index;
                StaticMethod.CreateItemIcon(item.Key, item.Value, parent, GoldPos, 1.0f, true);
                index++;
            }
        }
    }
}
