/*
 * Lists union members as pooled row objects, ordered by job and then by power or contribution, and
 * opens the member detail popup when a row's info button is clicked. ActiveComplete wires the two
 * sort buttons and the close button and resets the sort to ability. Rows appear only when
 * UpdateList runs, and it rebuilds them from the shared member list each time. Each row's info
 * button maps back to an account id through m_LookInfoList, which ClearData empties at the same
 * time as it destroys the rows.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 工会人员列表
/// </summary>
class CUnionPlayerList : UIBasePanel
{
    /// <summary>
    /// Chooses the key used to order ordinary members.
    /// </summary>
    private enum SortType
    {
        Ability = 0,
        Contribution = 1,
    }

    private SortType sortType;
    /// <summary>
    /// Row objects created by UpdateList and destroyed by ClearData.
    /// </summary>
    private List<GameObject> m_PlayerList = new List<GameObject>();
    /// <summary>
    /// Maps an account id to its row's info button, for the reverse lookup in GetSelectUID.
    /// </summary>
    private Dictionary<uint, GameObject> m_LookInfoList = new Dictionary<uint, GameObject>();
    /// <summary>
    /// The two sort buttons; SetBtnState disables the chosen one to show it as selected.
    /// </summary>
    private List<GameObject> btns;

    public CUnionPlayerList(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    private UI_UnionPlayerListUI UnionPlayerInfo
    {
        get
        {
            if (null == FrameObj)
                return null;
            return FrameObj.GetComponent<UI_UnionPlayerListUI>();
        }
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        // The member count labels stay blank until UpdateList fills them.
        UnionPlayerInfo.m_Label_PlayrerNum1.text = "";
        UnionPlayerInfo.m_Label_PlayrerNum2.text = "";

        if (null != UnionPlayerInfo)
        {
            btns = new List<GameObject>();
            btns.Add(UnionPlayerInfo.m_Button_AbilityRank);
            btns.Add(UnionPlayerInfo.m_Button_ContriRank);
            UIEventListener.Get(UnionPlayerInfo.m_Button_AbilityRank).onClick = SortByAbility;
            UIEventListener.Get(UnionPlayerInfo.m_Button_ContriRank).onClick = SortByContribution;
            UIEventListener.Get(UnionPlayerInfo.m_Button_Close).onClick = OnClosePanel;
            // This marks the ability button as selected and resets sortType to match, so a
            // reopened panel starts with ability as the chosen sort.
            sortType = SortType.Ability;
            SetBtnState(UnionPlayerInfo.m_Button_AbilityRank);
        }
    }

    public override void DeActive()
    {
        base.DeActive();
        ClearData();

        if (null != btns)
            btns.Clear();
    }

    public void ClearData()
    {
        for (int i = 0; i < m_PlayerList.Count; i++)
        {
            // Unity's bool conversion skips entries whose objects were already destroyed.
            if (m_PlayerList[i])
            {
                GameObject.Destroy(m_PlayerList[i]);
            }
        }
        m_PlayerList.Clear();
        m_LookInfoList.Clear();
    }

    public void UpdateList()
    {
        // Old rows are destroyed first, so repeated calls never leave duplicate rows.
        ClearData();

        if (null != UnionPlayerInfo)
        {
            List<CGroupPlayerDBData> pList = SortMemberList(sortType);

            for (int i = 0; i < pList.Count; i++)
            {
                CGroupPlayerDBData Info = pList[i];
                if (null != Info)
                {
                    GameObject Obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_UnionPlayerInfo, null);
                    Obj.SetActive(true);
                    Obj.transform.parent = UnionPlayerInfo.m_PlayerListPos.transform;
                    // Rows are laid out 70 units apart starting at y = 200, so row 0 sits at 200
                    // and row 3 at -10.
                    Obj.transform.localPosition = new Vector3(0, 200 - i * 70, 0);
                    Obj.transform.localScale = Vector3.one;
                    UI_UnionPlayerInfoUI UnionDetailInfo = Obj.GetComponent<UI_UnionPlayerInfoUI>();

                    // CUnionBuild fills the row's content, and the Bg3 highlight is shown only on
                    // the current player's row.
                    CUnionBuild build = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
                    if (Info.m_uiAccountID == UnitySystemConf.SystemData.uID)
                    {
                        UnionDetailInfo.m_Sprite_Bg3.gameObject.SetActive(true);
                    }
                    else
                    {
                        UnionDetailInfo.m_Sprite_Bg3.gameObject.SetActive(false);
                    }
                    build.SetUnionMemberData(Info, UnionDetailInfo, CUnionBuild.MemberListType.MLT_MemberList);
                    // Only the first row seen for an account id is registered for lookup.
                    if (!m_LookInfoList.ContainsKey(Info.m_uiAccountID))
                    {
                        m_LookInfoList.Add(Info.m_uiAccountID, UnionDetailInfo.m_Button_PlayerInfo);
                    }
                    UIEventListener.Get(UnionDetailInfo.m_Button_PlayerInfo).onClick = OnLookInfo;
                    m_PlayerList.Add(Obj);
                }
            }

            UnionPlayerInfo.m_Label_PlayrerNum1.text = UnitySystemConf.SystemData.m_UnionInfo.m_usMemNum.ToString();
            UnionPlayerInfo.m_Label_PlayrerNum2.text = UnitySystemConf.SystemData.m_UnionInfo.m_usMaxMemNum.ToString(); ;
        }
    }

    /// <summary>
    /// Copies the shared list into a working list, so the shared list keeps its order. It then
    /// appends to the result in stages: leader entries it finds, removed from the working copy;
    /// then Deputy entries; then the current player if an ordinary member; then the remaining
    /// ordinary members by the chosen key.
    /// </summary>
    private List<CGroupPlayerDBData> SortMemberList(SortType type)
    {
        List<CGroupPlayerDBData> cgplist = new List<CGroupPlayerDBData>();
        List<CGroupPlayerDBData> tempList = new List<CGroupPlayerDBData>();
        for (int i = 0; i < UnitySystemConf.SystemData.m_MemberList.Count; i++)
        {
            tempList.Add(UnitySystemConf.SystemData.m_MemberList[i]);
        }

        for (int i = 0; i < tempList.Count; i++)
        {
            if (tempList[i].m_ucJob == (byte)CUnion.UNION_POSITION.UP_Legatus)
            {
                cgplist.Add(tempList[i]);
                tempList.Remove(tempList[i]);
            }
        }

        for (int i = 0; i < tempList.Count; i++)
        {
            if (tempList[i].m_ucJob == (byte)CUnion.UNION_POSITION.UP_Deputy)
            {
                cgplist.Add(tempList[i]);
            }
        }

        for (int i = 0; i < tempList.Count; i++)
        {
            if (tempList[i].m_ucJob == (byte)CUnion.UNION_POSITION.UP_Deputy)
            {
                tempList.Remove(tempList[i]);
            }
        }

        for (int i = 0; i < tempList.Count; i++)
        {
            if (tempList[i].m_ucJob == (byte)CUnion.UNION_POSITION.UP_Member && UnitySystemConf.SystemData.uID == tempList[i].m_uiAccountID)
            {
                cgplist.Add(tempList[i]);
                tempList.Remove(tempList[i]);
            }
        }

        // Ascending sort followed by Reverse gives descending order, so powers 300, 900, 500
        // become 900, 500, 300. List.Sort is not stable, so ties may come out in any order.
        if (type == SortType.Ability)
        {
            tempList.Sort(delegate(CGroupPlayerDBData rt1, CGroupPlayerDBData rt2)
            {
                return rt1.m_uiPower.CompareTo(rt2.m_uiPower);
            });
        }
        else if (type == SortType.Contribution)
        {
            tempList.Sort(delegate(CGroupPlayerDBData rt1, CGroupPlayerDBData rt2)
            {
                return rt1.m_uiContribution.CompareTo(rt2.m_uiContribution);
            });
        }

        tempList.Reverse();
        // Only entries with the Member job are appended here; working entries with any other job
        // value are left out of the result.
        for (int i = 0; i < tempList.Count; i++)
        {
            if (tempList[i].m_ucJob == (byte)CUnion.UNION_POSITION.UP_Member)
            {
                cgplist.Add(tempList[i]);
            }
        }

        return cgplist;
    }

    private void OnLookInfo(GameObject go)
    {
        // GetSelectUID yields 0 when the button is not registered, and that 0 is passed on as the
        // popup argument.
        uint accountid = GetSelectUID(go);
        Mgr.UI.Active(FrameID.FREAME_UNIONPLAYERINFORMATION, accountid, true);
    }

    private uint GetSelectUID(GameObject go)
    {
        foreach (KeyValuePair<UInt32, GameObject> pair in m_LookInfoList)
        {
            if (pair.Value == go)
            {
                return pair.Key;
            }
        }
        return 0;
    }

    /// <summary>
    /// Clicking the sort that is already active does nothing; otherwise the buttons are updated and
    /// the rows rebuilt.
    /// </summary>
    private void SortByAbility(GameObject go)
    {
        if (sortType == SortType.Ability)
            return;

        sortType = SortType.Ability;
        SetBtnState(go);
        UpdateList();
    }

    private void SortByContribution(GameObject go)
    {
        if (sortType == SortType.Contribution)
            return;

        sortType = SortType.Contribution;
        SetBtnState(go);
        UpdateList();
    }

    private void SetBtnState(GameObject go)
    {
        foreach (GameObject gbj in btns)
        {
            if (gbj == go)
            {
                gbj.GetComponent<UIButton>().isEnabled = false;
            }
            else
            {
                gbj.GetComponent<UIButton>().isEnabled = true;
            }
        }
    }

    private void OnClosePanel(GameObject go)
    {
        DeActive();
    }
}
