/*
 * Drives a PvP reward list dialog with three tabs: season rewards, promotion rewards and box
 * rewards. Opening the dialog records the requested tab, and once activation completes ShowUI
 * sends it through the same click handler a user tap would use. Each handler destroys the
 * previously built rows, clones a hidden template row per table entry under m_RewardListPos, fills
 * it from the arena setting, reward and name tables, and then updates which tab button is
 * disabled. Screen adaptation pushes the eight edge anchors outward from their cached starting
 * positions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class UI_PVPRewardList_Dlg : UIBasePanel
{
    /// <summary>
    /// The implicit values are 0 season, 1 promotion and 2 box, and Active casts its int argument
    /// straight to this enum, so reordering these members changes which tab callers open.
    /// </summary>
    public enum RewardType
    {
        RT_SeasonReward,
        RT_PromtionReward,
        RT_BoxReward,
    }
    
    public UI_PVPRewardListUI m_UIInfo = null;


    /// <summary>
    /// The flag and the eight vectors cache each anchor's authored position on the first adapt, so
    /// later calls add the screen delta to the original position instead of stacking offsets.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopVec3;
    private Vector3 m_TopLeftVec3;
    private Vector3 m_TopRightVec3;
    private Vector3 m_BottomVec3;
    private Vector3 m_BottomLeftVec3;
    private Vector3 m_BottomRightVec3;
    private Vector3 m_LeftVec3;
    private Vector3 m_RightVec3;

    /// <summary>
    /// Holds the top-level rows cloned by the three Show methods; Clear destroys exactly these and
    /// empties the list before a tab rebuilds.
    /// </summary>
    private List<GameObject> m_RewardList = new List<GameObject>();
    private RewardType m_CurRewardType = RewardType.RT_PromtionReward;

    public UI_PVPRewardList_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.PRIO_PASSIVE)
        : base(id, resName, impower)
    {
        
    }
    

    //函数
    public override void Active(object arg)
    {
        if (null != arg)
        {
            // The argument must box an int or a RewardType, or the unboxing cast throws; it is
            // stored before base.Active runs so ShowUI later sees the requested tab.
            m_CurRewardType = (RewardType)(int)arg;
        }

        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();

        // Resetting to the promotion tab means that the next Active without an argument opens on
        // promotions rather than the last tab shown.
        m_CurRewardType = RewardType.RT_PromtionReward;
    }
    
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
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
        // Returns when InitView has not yet fetched the UI component, since the anchors below are
        // reached through it.
        if (m_UIInfo == null)
        {
            return;
        }

        ScreenAdapt sceen = GUIRoot.Instance.GetScreenAdapt();
        // Adaptation is skipped only when the screen is not full-screen and camera FOV scaling is
        // in use; in every other case the anchors get moved.
        if (!sceen.m_bUseFullScreen && sceen.m_bUseCameraFov)
        {
            return;
        }

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            //初始化
            m_TopVec3 = m_UIInfo.m_Anchor_Top.transform.localPosition;
            m_TopLeftVec3 = m_UIInfo.m_Anchor_TopLeft.transform.localPosition;
            m_TopRightVec3 = m_UIInfo.m_Anchor_TopRight.transform.localPosition;

            m_BottomVec3 = m_UIInfo.m_Anchor_Bottom.transform.localPosition;
            m_BottomLeftVec3 = m_UIInfo.m_Anchor_BottomLeft.transform.localPosition;
            m_BottomRightVec3 = m_UIInfo.m_Anchor_BottomRight.transform.localPosition;

            m_LeftVec3 = m_UIInfo.m_Anchor_Left.transform.localPosition;
            m_RightVec3 = m_UIInfo.m_Anchor_Right.transform.localPosition;
        }

        // Each anchor moves outward along its own edge: for example, with delta X 20 and delta Y
        // 10, TopLeft shifts by (-20, +10), Bottom by (0, -10) and Right by (+20, 0).
        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0.0f, sceen.m_fAdaptDeltaY, 0.0f);
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-sceen.m_fAdaptDeltaX, sceen.m_fAdaptDeltaY, 0.0f);
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(sceen.m_fAdaptDeltaX, sceen.m_fAdaptDeltaY, 0.0f);

        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0.0f, -sceen.m_fAdaptDeltaY, 0.0f);
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-sceen.m_fAdaptDeltaX, -sceen.m_fAdaptDeltaY, 0.0f);
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(sceen.m_fAdaptDeltaX, -sceen.m_fAdaptDeltaY, 0.0f);

        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-sceen.m_fAdaptDeltaX, 0.0f, 0.0f);
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(sceen.m_fAdaptDeltaX, 0.0f, 0.0f);

    }

 
    protected override void InitView()
    {
        base.InitView();
        // m_UIInfo has to be assigned before the listeners are wired and before SetScreenAdapt,
        // because both read the anchors and buttons from it.
        m_UIInfo = FrameObj.GetComponent<UI_PVPRewardListUI>();
        
        UIEventListener.Get(m_UIInfo.m_Button_PromtionReward.gameObject).onClick = UI_PVPRewardList_OnClick_Button_PromtionReward;
        UIEventListener.Get(m_UIInfo.m_Button_SeasonReward.gameObject).onClick = UI_PVPRewardList_OnClick_Button_SeasonReward;
        UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick = UI_PVPRewardList_OnClick_Button_Close;
        UIEventListener.Get(m_UIInfo.m_Button_BoxReward.gameObject).onClick = UI_PVPRewardList_OnClick_Button_BoxReward;
        SetScreenAdapt();
    }

    private void UI_PVPRewardList_OnClick_Button_BoxReward(GameObject go)
    {
        
        ShowBoxReward();
        RefBtnState(go);
    }



    private void UI_PVPRewardList_OnClick_Button_PromtionReward(GameObject go)
    {
        ShowAdvancedReward();
        RefBtnState(go);
    }

    private void UI_PVPRewardList_OnClick_Button_SeasonReward(GameObject go)
    {
        ShowSeasonReward();
        RefBtnState(go);
    }

    private void UI_PVPRewardList_OnClick_Button_Close(GameObject go)
    {
        DeActive();
    }

    private void ShowUI()
    {
        // Going through the click handlers, and not the Show methods directly, means the content,
        // the scroll reset, the button states and the tip all match a real tap on that tab.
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

    private void RefBtnState(GameObject go)
    {
        //找到UIScrollView
        UIScrollView sc = m_UIInfo.m_GameObject_Reward.GetComponent<UIScrollView>();
        // Resetting the scroll view brings the freshly rebuilt list back to its start position.
        if (sc != null)
        {
            sc.ResetPosition();
        }
        UIButton but = m_UIInfo.m_Button_PromtionReward.gameObject.GetComponent<UIButton>();
        if(but != null)
        {
            // Each tab button is disabled only when it is the one just chosen and enabled
            // otherwise, so the active tab cannot be tapped again while the other two stay
            // clickable.
            but.isEnabled = go != m_UIInfo.m_Button_PromtionReward;
        }
       
        but = m_UIInfo.m_Button_SeasonReward.gameObject.GetComponent<UIButton>();
        if (but != null)
        {
            but.isEnabled = go != m_UIInfo.m_Button_SeasonReward;
        }
        but = m_UIInfo.m_Button_BoxReward.gameObject.GetComponent<UIButton>();
        if (but != null)
        {
            but.isEnabled = go != m_UIInfo.m_Button_BoxReward;
        }

        ShowInt(go);
    }

    private void ShowInt(GameObject go)
    {
        // The tip group is hidden first and shown again only when the name lookup succeeds; only
        // the box tab picks a lookup key here.
        m_UIInfo.m_GameObject_TipInfoGroup.gameObject.SetActive(false); ;
        string name = string.Empty;
        if (go == m_UIInfo.m_Button_BoxReward)
        {
            name = "PvPBoxRewardInfo";
        }

        CData_AttributeName_Element element = CData_AttributeName.GetInstance().GetValue_ByIndex(name);
        if (!element.GetError())
        {
            m_UIInfo.m_GameObject_TipInfoGroup.gameObject.SetActive(true);
            m_UIInfo.m_Label_TipInfo.text = element.m_Name;
        }
    }

    private void ShowBoxReward()
    {
        Clear();
        int boxIndex = 0;
        Dictionary<int, CData_PVPArenaSetting_Element> arenaRefData = CData_PVPArenaSetting.GetInstance().GetAll();
        foreach (int nIndex in arenaRefData.Keys)
        {
            // Only setting keys that leave remainder 1 when divided by 3 get a row, such as 1, 4
            // and 7; boxIndex counts the rows actually built, so they stack 85 units apart with no
            // gaps.
            if((nIndex % 3) != 1)
            {
                continue;
            }
            GameObject go = UnityEngine.Object.Instantiate(m_UIInfo.m_BoxRewardlistxx.gameObject) as GameObject;
            go.transform.parent = m_UIInfo.m_RewardListPos.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(0, (float)(boxIndex * (-85)), 0);//count
            if (!go.activeSelf)
            {
                go.SetActive(true);
            }

            RefBoxRewardInfo(go, nIndex);
            m_RewardList.Add(go);
            boxIndex++;
        }
        
    }

    private void RefBoxRewardInfo(GameObject go, int nIndex)
    {
        // A rank ID with no setting entry leaves the cloned row active but unfilled.
        CData_PVPArenaSetting_Element element = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(nIndex);
        if (element.GetError())
        {
            return;
        }
        UI_PVPRewardListUI.UI_PVPRewardListBoxRewardlist boxRewardlist = go.GetComponent<UI_PVPRewardListUI.UI_PVPRewardListBoxRewardlist>();
        Dictionary<int, int> itemInfos = new Dictionary<int, int>();
        for (int nItemIndex = 0; nItemIndex < element.m_Boxlist.Length; nItemIndex++)
        {
            CData_MysteryBoxType_Element mysteryBoxElement = CData_MysteryBoxType.GetInstance().GetValue_ByMysteryBoxID(element.m_Boxlist[nItemIndex]);
            // Each box in the rank's list is turned into its item ID, and duplicates are dropped,
            // so a box item is shown once; the count of 0 is passed on to the icon.
            if (!itemInfos.ContainsKey(mysteryBoxElement.m_MysteryBoxItemID))
            {
                itemInfos.Add(mysteryBoxElement.m_MysteryBoxItemID, 0);
            }
        }
        string szTitleName = string.Empty;
        // The arena name index comes from integer division, so for example key 4 gives 4 / 3 + 1 =
        // 2 and the lookup key "PvPArenaName2".
        CData_AttributeName_Element attributeName = CData_AttributeName.GetInstance().GetValue_ByIndex("PvPArenaName" + (nIndex / 3 + 1 ));
        if (!attributeName.GetError())
        {
            szTitleName = attributeName.m_Name;
        }
        attributeName = CData_AttributeName.GetInstance().GetValue_ByIndex("PvPBoxRewardlist");
        if (!attributeName.GetError())
        {
            boxRewardlist.m_Label_BoxReward.text = string.Format(attributeName.m_Name, szTitleName);

        }
        ShowItem(boxRewardlist.m_GameObject_BoxRewardItemPos, itemInfos, new Vector3(100,0,0));
        boxRewardlist.m_Sprite_Rankpic.spriteName = element.m_RankPicture;

    }
    private void ShowSeasonReward()
    {
        Clear();
        List<int> arenaIDlist = new List<int>();
        // Lists the player's current ladder index, which is added unchecked, plus each of the next
        // three indices that has a setting entry; each check is independent, so a gap at +1 does
        // not stop +2 or +3 from being added.
        int nIndex = UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex;
        arenaIDlist.Add(nIndex);
        if (!CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(nIndex + 1).GetError())
        {
            arenaIDlist.Add(nIndex + 1);
        }
        if (!CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(nIndex + 2).GetError())
        {
            arenaIDlist.Add(nIndex + 2);
        }
        if (!CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(nIndex + 3).GetError())
        {
            arenaIDlist.Add(nIndex + 3);
        }
        for (int IDCount = 0; IDCount < arenaIDlist.Count; IDCount++)
        {
            GameObject go = UnityEngine.Object.Instantiate(m_UIInfo.m_SeasonRewardListxx.gameObject) as GameObject;
            go.transform.parent = m_UIInfo.m_RewardListPos.transform;
            go.transform.localScale = Vector3.one;
            // Season blocks sit 400 units apart, since each holds its own nested column of reward
            // rows.
            go.transform.localPosition = new Vector3(0, (float)(IDCount * (-400)), 0);//count
            if (!go.activeSelf)
            {
                go.SetActive(true);
            }

            RefSeasonRewardInfo(go, arenaIDlist[IDCount]);
            m_RewardList.Add(go);

        }
    }

    private void RefSeasonRewardInfo(GameObject go, int nIndex)
    {
        UI_PVPRewardListUI.UI_PVPRewardListSeasonRewardList seasonRewardList = go.GetComponent<UI_PVPRewardListUI.UI_PVPRewardListSeasonRewardList>();
        // Fetches every reward entry for pack type 1 and this arena, and builds one row per entry,
        // 80 units apart, under the block's own position node.
        Dictionary<int, CData_PVPArenaReward_Element> rewardInfo = CData_PVPArenaReward.GetInstance().GetValue_ByPackTypeAndArenaID(1, nIndex);
        int nCount = 0;
        string arenaName = string.Empty;
        foreach (KeyValuePair<int, CData_PVPArenaReward_Element> kv in rewardInfo)
        {

            GameObject go1 = UnityEngine.Object.Instantiate(m_UIInfo.m_SeasonRewardxx.gameObject) as GameObject;
            go1.transform.parent = seasonRewardList.m_GameObject_SeasonRewardPos.transform;
            go1.transform.localScale = Vector3.one;
            go1.transform.localPosition = new Vector3(0, (float)(nCount * (-80)), 0);//count
            if (!go1.activeSelf)
            {
                go1.SetActive(true);
            }
            RefRewardInfo(go1, kv.Value);
            nCount++;
            // The arena name kept for the title is the one from the last entry in enumeration
            // order.
            arenaName = kv.Value.m_ArenaName;
        }
        CData_AttributeName_Element value = CData_AttributeName.GetInstance().GetValue_ByIndex("PVPReward3");
        if (!value.GetError())
        {
            seasonRewardList.m_Label_SeasonGradeTitle.text = string.Format(value.m_Name, arenaName);
        }
        CData_PVPArenaSetting_Element element = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(nIndex);
        if (!element.GetError())
        {
            seasonRewardList.m_Sprite_SeasonRewardListRankPic.spriteName = element.m_RankPicture;
        }



    }

    private void RefRewardInfo(GameObject go, CData_PVPArenaReward_Element en)
    {
        UI_PVPRewardListUI.UI_PVPRewardListSeasonReward seasonReward = go.GetComponent<UI_PVPRewardListUI.UI_PVPRewardListSeasonReward>();
        Dictionary<int, int> itemInfos = new Dictionary<int, int>();
        if (en.m_DiamondReward > 0)
        {
            // A positive diamond amount is stored under item key 50 before the other items, so
            // ShowItem draws it first.
            itemInfos.Add(50, (int)en.m_DiamondReward);
        }
        // An item ID already present keeps its first count, so a later slot with the same ID is
        // dropped, not summed.
        if (!itemInfos.ContainsKey(en.m_ItemID1))
        {
            itemInfos.Add(en.m_ItemID1, en.m_ItemNums1);
        }
        if (!itemInfos.ContainsKey(en.m_ItemID2))
        {
            itemInfos.Add(en.m_ItemID2, en.m_ItemNums2);
        }
        if (!itemInfos.ContainsKey(en.m_ItemID3))
        {
            itemInfos.Add(en.m_ItemID3, en.m_ItemNums3);
        }

        ShowItem(seasonReward.m_GameObject_SeasonItemPos, itemInfos, new Vector3(100, 0, 0));
        string szname = en.m_ArenaRankPre.ToString();
        // A single rank shows as one number; a range shows as, for example, "11-20"; when the
        // upper bound equals 99999 and "RankReward1" exists, only the lower bound is formatted
        // into that text.
        if (en.m_ArenaRankPre != en.m_ArenaRank)
        {
            szname = en.m_ArenaRankPre + "-" + en.m_ArenaRank;
            if (en.m_ArenaRank == 99999)
            {
                CData_AttributeName_Element value = CData_AttributeName.GetInstance().GetValue_ByIndex("RankReward1");
                if (!value.GetError())
                {
                    szname = string.Format(value.m_Name, en.m_ArenaRankPre);
                }
            }
        }
            // Every label then goes through the "RankReward" format, with the rank text from above
            // as its argument.
            CData_AttributeName_Element value1 = CData_AttributeName.GetInstance().GetValue_ByIndex("RankReward");
            if (!value1.GetError())
            {
                seasonReward.m_Label_SeasonReward.text = string.Format(value1.m_Name, szname);

            }

    }

    private void Clear()
    {
        for(int nIndex = 0; nIndex < m_RewardList.Count; nIndex++)
        {
            // Only the top-level rows are tracked, so any nested icons or reward rows are not
            // destroyed here one by one.
            UnityEngine.Object.Destroy(m_RewardList[nIndex]);
        }
        m_RewardList.Clear();
    }

    private void ShowAdvancedReward()
    {
        Clear();
        Dictionary<int, CData_PVPArenaSetting_Element> arenaRefData = CData_PVPArenaSetting.GetInstance().GetAll();
        int nCount = 0;
        // Built in two passes so that rank IDs at or above the player's ladder index are listed
        // first and lower ones after; nCount continues across both loops, so all rows form one
        // column 90 units apart.
        foreach (CData_PVPArenaSetting_Element en in arenaRefData.Values)
        {
            if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex > en.m_PVPRankID)
            {
                continue;
            }
            // Rank IDs equal to or greater than the number of setting entries are left out of both
            // passes.
            if(en.m_PVPRankID>= arenaRefData.Count)
            {
                continue;
            }
            GameObject go = UnityEngine.Object.Instantiate(m_UIInfo.m_RewardListxx.gameObject) as GameObject;
            go.transform.parent = m_UIInfo.m_RewardListPos.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(0, (float)(nCount * (-90)), 0);//count
            if (!go.activeSelf)
            {
                go.SetActive(true);
            }
            
            RefAdvancedRewardInfo(go, en);
            m_RewardList.Add(go);
            nCount++;
        }

        foreach (CData_PVPArenaSetting_Element en in arenaRefData.Values)
        {
            if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex <= en.m_PVPRankID)
            {
                continue;
            }
            if (en.m_PVPRankID >= arenaRefData.Count)
            {
                continue;
            }
            GameObject go = UnityEngine.Object.Instantiate(m_UIInfo.m_RewardListxx.gameObject) as GameObject;
            go.transform.parent = m_UIInfo.m_RewardListPos.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(0, (float)(nCount * (-90)), 0);
            if (!go.activeSelf)
            {
                go.SetActive(true);
            }
            RefAdvancedRewardInfo(go, en);
            m_RewardList.Add(go);
            nCount++;
        }
    }

    private void RefAdvancedRewardInfo(GameObject go, CData_PVPArenaSetting_Element en)
    {
        // Labels and the rank picture come from the entry with the next rank ID, while the rewards
        // come from this entry.
        CData_PVPArenaSetting_Element lastEn = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(en.m_PVPRankID + 1);

        UI_PVPRewardListUI.UI_PVPRewardListRewardList rewardList = go.GetComponent<UI_PVPRewardListUI.UI_PVPRewardListRewardList>();
        Dictionary<int, int> itemInfos = new Dictionary<int, int>();
        if (en.m_AdvancedDiamondReward > 0)
        {
            itemInfos.Add(50, (int)en.m_AdvancedDiamondReward);
        }
        // The first reward is added unconditionally; the second and third are added only when
        // their count is nonzero and their ID is not already present.
        itemInfos.Add(en.m_AdvancedRewardID1, en.m_AdvancedRewardNum1);
        if (!itemInfos.ContainsKey(en.m_AdvancedRewardID2) && (en.m_AdvancedRewardNum2 != 0))
        {
            itemInfos.Add(en.m_AdvancedRewardID2, en.m_AdvancedRewardNum2);
        }
        if (!itemInfos.ContainsKey(en.m_AdvancedRewardID3) && (en.m_AdvancedRewardNum3 != 0))
        {
            itemInfos.Add(en.m_AdvancedRewardID3, en.m_AdvancedRewardNum3);
        }
        
        ShowItem(rewardList.m_GameObject_RewardItemPos, itemInfos, new Vector3(100,0,0)); 
        CData_AttributeName_Element element = CData_AttributeName.GetInstance().GetValue_ByIndex("PVPReward2");
        if(!element.GetError())
        {
            rewardList.m_Label_UnGotReward.text = string.Format(element.m_Name, lastEn.m_PVPRankName);
        }

        // Exactly one of the two state objects is active: "got" when the ladder index is above
        // this rank ID, and "not got" otherwise.
        rewardList.m_GameObject_GotReward.SetActive(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex > en.m_PVPRankID);
        rewardList.m_GameObject_UnGotReward.SetActive(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex <= en.m_PVPRankID);
        // This assignment runs after the formatted "PVPReward2" text and replaces it, so the label
        // ends up showing the plain name of the next rank.
        rewardList.m_Label_UnGotReward.text = lastEn.m_PVPRankName;
        rewardList.m_Sprite_Rankpic_RewardList.spriteName = lastEn.m_RankPicture;
    }

    private void ShowItem(GameObject parent, Dictionary<int, int> itemInfos, Vector3 posMove)
    {
        int nCount = 0;
        foreach (KeyValuePair<int, int> kv in itemInfos)
        {
            // Entries with item ID 0 are skipped without using up a slot, so for example IDs {50,
            // 0, 7} give icons at offsets (0,0,0) and (100,0,0).
            if (kv.Key == 0)
                continue;
            Vector3 posAdd = posMove * nCount;
            GameObject go = StaticMethod.CreateItemIcon(kv.Key, kv.Value, parent, posAdd, 1, true);
            nCount++;
        }
    }
}
