/*
 * Shows a ranking panel with two tabs: a score ranking requested from the server and a reward
 * table read from config. Active restores the last chosen tab through BtnState and fills in the
 * player's own score and rank from UnitySystemConf.SystemData. BtnState disables the current tab's
 * button, toggles the reward-only widgets, and either sends the rank request or builds the reward
 * rows. Rank rows are built by the public CreateUnionPersonRank from entries held by the
 * CNoManLand panel, and this class never calls it. Rows from both tabs share m_rankList and are
 * destroyed before each rebuild and on DeActive.
 */
using Game;
using System.Collections.Generic;
using UnityEngine;

internal class CNoManLandRankReward : UIBasePanel
{
    /// <summary>
    /// The values are cast to int and stored in CurRankType. RT_NoManLandRank is 0, which
    /// CreateUnionPersonRank compares against directly.
    /// </summary>
    public enum enRankType
    {
        RT_NoManLandRank,//À¸Ò°»ºïÊÁ÷…ÒÓíÆÄŽÖÐÐÄàÜ£¬ ÁÒ»º¦…ÒàÃ
        RT_NoManLandRankReward,//À¸Ò°»ºíÅËÛíÆÄŽÖÐÐÄàÜ£¬Á÷…ÒàÃ£¬
    }

    public UI_EctypeNoManLandRankRewardUI m_UIInfo;
    /// <summary>
    /// CurRankType is not reset in DeActive, so reopening the panel shows the tab chosen last.
    /// </summary>
    public int CurRankType = 0;
    /// <summary>
    /// Holds both rank rows and reward rows. ClearrankListUI destroys them whichever tab built
    /// them.
    /// </summary>
    public List<GameObject> m_rankList = new List<GameObject>();

    public CNoManLandRankReward(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
    }

    #region UI∫Ø ˝

    public override void Active(object arg)
    {
        base.Active(arg);
        BtnState(CurRankType);
        ShowMyInfo();
    }

    public override void DeActive()
    {
        base.DeActive();
        ClearrankListUI();
    }

    private void ClearrankListUI()
    {
        foreach (GameObject go in m_rankList)
        {
            GameObject.Destroy(go);
        }
        m_rankList.Clear();
    }
    #endregion

    #region UI≥ı ºªØ

    protected override void InitView()
    {
        base.InitView();

        m_UIInfo = FrameObj.GetComponent<UI_EctypeNoManLandRankRewardUI>();

        // The single rank row and the reward view get their holder components attached here and
        // are hidden. CreateUnionPersonRank and CreateRewardInfo then clone them, and the refresh
        // methods read labels through the component on each clone.
        RankInfo_NoManLand senceNode_RankInfo = m_UIInfo.m_RankSigle.AddComponent<RankInfo_NoManLand>();
        senceNode_RankInfo.m_Label_PersonName = m_UIInfo.m_Label_PersonName;
        senceNode_RankInfo.m_Label_PersonLvNum = m_UIInfo.m_Label_PersonLvNum;
        senceNode_RankInfo.m_Label_PersonScore = m_UIInfo.m_Label_PersonScore;
        senceNode_RankInfo.m_Label_UnionPersonRankNum = m_UIInfo.m_Label_UnionPersonRankNum;
        // A prototype is hidden only if it is active. Each clone is activated on its own after
        // instantiation.
        if (senceNode_RankInfo.gameObject.activeSelf)
        {
            senceNode_RankInfo.gameObject.SetActive(false);
        }

        RankRewardInfo_NoManLand senceNode_RankRewardInfo = m_UIInfo.m_GameObject_RankMainRewardView.AddComponent<RankRewardInfo_NoManLand>();
        senceNode_RankRewardInfo.m_Label_RankMainRewardNum = m_UIInfo.m_Label_RankMainRewardNum;
        senceNode_RankRewardInfo.m_Label_RankMainRewardNum1 = m_UIInfo.m_Label_RankMainRewardNum1;
        senceNode_RankRewardInfo.m_Label_RankMainRewardNum2 = m_UIInfo.m_Label_RankMainRewardNum2;
        senceNode_RankRewardInfo.m_GameObject_RankMainRewardPos1 = m_UIInfo.m_GameObject_RankMainRewardPos1;
        if (senceNode_RankRewardInfo.gameObject.activeSelf)
        {
            senceNode_RankRewardInfo.gameObject.SetActive(false);
        }

        UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = OnBtnClosed;
        UIEventListener.Get(m_UIInfo.m_Button_RankList).onClick = OnBtnChagneRanking;
        UIEventListener.Get(m_UIInfo.m_Button_RewardList).onClick = OnBtnChagneRankingReward;

        CData_AttributeName_Element attData = DataHelper.GetValue_ByIndex_AttributeName("NoManLandText3");
        if (attData.GetError() == false)
        {
            // The literal /n in the config text becomes a real line break.
            m_UIInfo.m_Label_ChagneRankingRewardText.text = attData.m_Name.Replace("/n", "\n");
        }

    }

    /// <summary>
    /// «–ªª≈≈––∞Ò
    /// </summary>
    /// <param name="go"></param>
    void OnBtnChagneRanking(GameObject go)
    {
        CurRankType = (int)enRankType.RT_NoManLandRank;
        BtnState(CurRankType);
    }
    /// <summary>
    /// «–ªªΩ±¿¯–∞Ò
    /// </summary>
    /// <param name="go"></param>
    void OnBtnChagneRankingReward(GameObject go)
    {
        CurRankType = (int)enRankType.RT_NoManLandRankReward;
        BtnState(CurRankType);
    }

    /// <summary>
    /// The button for the shown tab is disabled and the other one is enabled. A value outside the
    /// enum enables both buttons, hides the reward widgets, and neither sends a request nor builds
    /// rows.
    /// </summary>
    void BtnState(int nRankType)
    {
        {
            //≈≈––∞Ò
            UIButton button = m_UIInfo.m_Button_RankList.GetComponent<UIButton>();
            if (button != null)
            {
                button.isEnabled = !(nRankType == (int)enRankType.RT_NoManLandRank);
            }
        }
        {
            //Ω±¿¯–∞Ò
            UIButton button = m_UIInfo.m_Button_RewardList.GetComponent<UIButton>();
            if (button != null)
            {
                button.isEnabled = !(nRankType == (int)enRankType.RT_NoManLandRankReward);
            }
        }

        //rankµƒ Ù–‘≤ªŒ™ø’æÕÀµ√˜Œ™rankReward//“≤æÕ «…Ë÷√Ω±¿¯Ãÿ–‘
        m_UIInfo.m_GameObject_RankMainRewardPos.SetActive((nRankType == (int)enRankType.RT_NoManLandRankReward));
        m_UIInfo.m_Label_ChagneRankingRewardText.gameObject.SetActive((nRankType == (int)enRankType.RT_NoManLandRankReward));
        // The rank tab only sends a request here, and its rows are built by CreateUnionPersonRank
        // rather than in this method. The reward tab builds its rows at once from config.
        switch ((enRankType)nRankType)
        {
            case enRankType.RT_NoManLandRank:
                {
                    SendMsgGetRankList();
                }
                break;
            case enRankType.RT_NoManLandRankReward:
                {
                    CreateRewardInfo((int)enRankType.RT_NoManLandRankReward);
                }
                
                break;
        }

        //πˆ∂Øÿƒ◊Ó¥ˆ
        UIScrollView scrollView = m_UIInfo.m_GameObject_RankMainRewardPos.GetComponent<UIScrollView>();
        if (scrollView != null)
        {
            scrollView.ResetPosition();
        }

    }
    void OnBtnClosed(GameObject go)
    {
        DeActive();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }

    public override void RefreshView()
    {
        base.RefreshView();

        // Restarts the panel's scale tween from its beginning on each refresh. A panel without a
        // TweenScale skips this step.
        TweenScale ts = m_UIInfo.GetComponent<TweenScale>();
        if (ts != null)
        {
            ts.ResetToBeginning();
            ts.PlayForward();
        }
    }

    /// <summary>
    /// Starts from the out-of-range text and replaces it with the formatted rank only when
    /// m_iRankTempNO is from 1 to 50. For example, 7 is put in place of %d, while 0 or 51 keep the
    /// default text.
    /// </summary>
    private void ShowMyInfo()
    {
        m_UIInfo.m_Label_MyScore.text = UnitySystemConf.SystemData.m_uiNoManLandScore.ToString();
        string sMyRank = string.Empty;
        CData_AttributeName_Element attData = DataHelper.GetValue_ByIndex_AttributeName("UnionPvPUnionScoreRankOut10");
        if (attData.GetError() == false)
        {
            sMyRank = attData.m_Name;
        }
        if (UnitySystemConf.SystemData.m_iRankTempNO > 0
            && UnitySystemConf.SystemData.m_iRankTempNO <= 50)
        {
            attData = DataHelper.GetValue_ByIndex_AttributeName("UnionPvPUnionScoreRankIn10");
            if (attData.GetError() == false)
            {
                sMyRank = SystemTextManager.ModifyString(attData.m_Name, "%d", UnitySystemConf.SystemData.m_iRankTempNO);
            }
        }
        m_UIInfo.m_Label_MyRank.text = sMyRank;
    }

    public void CreateUnionPersonRank()
    {
        // Returns unless the rank tab (value 0) is current, so rank data arriving while the reward
        // tab is shown builds no rows.
        if (CurRankType != 0)
        {
            return;
        }
        ShowMyInfo();
        ClearrankListUI();
        string sMyRank = string.Empty;
        CData_AttributeName_Element attData = DataHelper.GetValue_ByIndex_AttributeName("UnionPvPUnionScoreRankOut10");
        if (attData.GetError() == false)
        {
            sMyRank = attData.m_Name;
        }
        // This check has no upper bound, so any positive rank shows the formatted text and
        // overwrites what ShowMyInfo set. For example, rank 80 shows here as a formatted rank.
        if (UnitySystemConf.SystemData.m_iRankTempNO > 0)
        {
            attData = DataHelper.GetValue_ByIndex_AttributeName("UnionPvPUnionScoreRankIn10");
            if (attData.GetError() == false)
            {
                sMyRank = SystemTextManager.ModifyString(attData.m_Name, "%d", UnitySystemConf.SystemData.m_iRankTempNO);
            }
        }
        m_UIInfo.m_Label_MyRank.text = sMyRank;

        int nRow = 0;

        // Rows go down 45 units apart in dictionary enumeration order. The rank shown is nRow
        // after it is incremented, so the first row shows 1, and the third sits at y = -90 and
        // shows 3.
        foreach (KeyValuePair<int, PoolNomanlandScoreTop> value in Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).m_NomanlandScoreTopInfos)
        {
            GameObject UnionRobotObj = GameObject.Instantiate(m_UIInfo.m_RankSigle) as GameObject;
            UnionRobotObj.transform.parent = m_UIInfo.m_GameObject_Rank.transform;
            UnionRobotObj.transform.localScale = Vector3.one;
            UnionRobotObj.transform.localPosition = new Vector3(0, -45 * nRow, 0);
            nRow++;
            m_rankList.Add(UnionRobotObj);
            if (!UnionRobotObj.activeSelf)
            {
                UnionRobotObj.SetActive(true);
            }

            RankInfo_NoManLand uiInfo = UnionRobotObj.GetComponent<RankInfo_NoManLand>();
            RefreshNoManLandInfo(uiInfo, value.Value, nRow);
        }
    }

    private void RefreshNoManLandInfo(RankInfo_NoManLand uiInfo, PoolNomanlandScoreTop data, int rankIndex)
    {
        uiInfo.m_Label_PersonName.text = data.m_BaseInfo.m_szSrcName;
        uiInfo.m_Label_PersonLvNum.text = data.m_ucLevel.ToString();
        uiInfo.m_Label_PersonScore.text = data.m_BaseInfo.m_uiScore.ToString();
        uiInfo.m_Label_UnionPersonRankNum.text = rankIndex.ToString();
    }


    /// <summary>
    /// nSklID is passed straight to GetValue_ByMatchType. BtnState passes 1, the reward tab's enum
    /// value.
    /// </summary>
    private void CreateRewardInfo(int nSklID)
    {
        ClearrankListUI();

        int nRow = 0;
        // nLastRank carries the previous row's m_Rank so that each row can show a range. Rows go
        // down 100 units apart and copy the container's local scale.
        int nLastRank = 0;

        Dictionary<int, CData_EctypeNoManLandReward_Element> rewardList = CData_EctypeNoManLandReward.GetInstance().GetValue_ByMatchType(nSklID);
        foreach (KeyValuePair<int, CData_EctypeNoManLandReward_Element> value in rewardList)
        {
            GameObject UnionRobotObj = GameObject.Instantiate(m_UIInfo.m_GameObject_RankMainRewardView) as GameObject; 
            UnionRobotObj.transform.parent = m_UIInfo.m_GameObject_RankMainReward.transform;
            UnionRobotObj.transform.localScale = m_UIInfo.m_GameObject_RankMainReward.transform.localScale;
            UnionRobotObj.transform.localPosition = new Vector3(0, -100 * nRow, 0);
            nRow++;
            m_rankList.Add(UnionRobotObj);
            if (!UnionRobotObj.activeSelf)
            {
                UnionRobotObj.SetActive(true);
            }
            RankRewardInfo_NoManLand callInfo = UnionRobotObj.GetComponent<RankRewardInfo_NoManLand>();
            RefreshRewardInfo(callInfo, value.Value, nRow, nLastRank);
            nLastRank = value.Value.m_Rank;
        }
    }

    private void RefreshRewardInfo(RankRewardInfo_NoManLand uiInfo, CData_EctypeNoManLandReward_Element data, int rankIndex, int nLastRank)
    {
        uiInfo.m_Label_RankMainRewardNum.gameObject.SetActive(false);
        uiInfo.m_Label_RankMainRewardNum1.gameObject.SetActive(false);
        uiInfo.m_Label_RankMainRewardNum2.gameObject.SetActive(false);

        UILabel uiLabel;

        // A gap after the previous row's rank becomes a range. Previous 3 and current 10 give "4 -
        // 10", while previous 3 and current 4 give "4". The first row compares against 0, so a
        // first rank of 5 shows "1 - 5".
        int nCurRank = data.m_Rank;
        string sRankNum = data.m_Rank.ToString();
        if ((nCurRank - nLastRank) > 1)
        {
            sRankNum = (nLastRank + 1).ToString() + " - " + nCurRank;
        }

        // m_Colour picks one of three labels: 1 selects the first, 2 the second, and any other
        // value the third. All three were hidden above, and only the chosen one is shown again
        // below.
        if (1 == data.m_Colour)
        {
            uiLabel = uiInfo.m_Label_RankMainRewardNum.GetComponent<UILabel>();
        }
        else if (2 == data.m_Colour)
        {
            uiLabel = uiInfo.m_Label_RankMainRewardNum1.GetComponent<UILabel>();
        }
        else
        {
            uiLabel = uiInfo.m_Label_RankMainRewardNum2.GetComponent<UILabel>();
        }

        {
            // When UnionText126 exists, its %d is replaced with the rank text, which may be a
            // range such as "4 - 10".
            CData_AttributeName_Element attData = DataHelper.GetValue_ByIndex_AttributeName("UnionText126");
            if (attData.GetError() == false)
            {
                sRankNum = attData.m_Name.Replace("%d", sRankNum); ;
            }
        }

        if (uiLabel != null)
        {
            uiLabel.gameObject.SetActive(true);
            uiLabel.text = sRankNum;
        }

        //À¸Ò°»ºíÅËÛíÆÄŽÇøõ€¿„÷÷÷—£¬÷ß¥Ê¡Ï÷÷€¿
        List<int> ItemIdList = new List<int>();
        if (data.m_RewardDiamond != 0)
        {
            ItemIdList.Add(50);
            ItemIdList.Add(data.m_RewardDiamond);
        }
        if (data.m_RewardMoney51 != 0)
        {
            ItemIdList.Add(51);
            ItemIdList.Add(data.m_RewardMoney51);
        }
        if (data.m_RewardItem1[0] != 0)
        {
            ItemIdList.Add(data.m_RewardItem1[0]);
            ItemIdList.Add(data.m_RewardItem1[1]);
        }
        if (data.m_RewardItem2[0] != 0)
        {
            ItemIdList.Add(data.m_RewardItem2[0]);
            ItemIdList.Add(data.m_RewardItem2[1]);
        }
        if (data.m_RewardItem3[0] != 0)
        {
            ItemIdList.Add(data.m_RewardItem3[0]);
            ItemIdList.Add(data.m_RewardItem3[1]);
        }
        // The loop steps by two so ItemIdList[i] is the ID and ItemIdList[i + 1] its count.
        // Because x = 60 * i, icons sit 120 units apart, with the second pair at x = 120.
        for (int i = 0; i < ItemIdList.Count; i = i + 2)
        {
            GameObject item = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
            if (!item.activeSelf)
            {
                item.SetActive(true);
            }

            item.transform.parent = uiInfo.m_GameObject_RankMainRewardPos1.transform;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = new Vector3(60 * i, 0, 0);
            UIEquipPro uiItemIcon = item.AddComponent<UIEquipPro>();
            uiItemIcon.SetItemPro(ItemIdList[i]);
            uiItemIcon.ShowNum(ItemIdList[i + 1],true);
            // Pressing an icon opens its item tip, and releasing it closes the tip.
            UIEventListener.Get(item).onPress = OnBtnPress_ShowItem;
        }
    }

    private void OnBtnPress_ShowItem(GameObject go, bool bePress)
    {
        if (bePress)
        {
            // The tip reads the UIEquipPro added in RefreshRewardInfo, so the handler needs that
            // component on the pressed object.
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    /// <summary>
    /// Holder components only. InitView fills their label references on the prototypes so that the
    /// refresh methods can reach a row's labels through GetComponent.
    /// </summary>
    public class RankInfo_NoManLand : MonoBehaviour
    {
        public UILabel m_Label_PersonName;
        public UILabel m_Label_PersonLvNum;
        public UILabel m_Label_PersonScore;
        public UILabel m_Label_UnionPersonRankNum;
    }

    public class RankRewardInfo_NoManLand : MonoBehaviour
    {
        public UILabel m_Label_RankMainRewardNum;//≥»≤Œø±√ÝÕÊ÷ˆŒª
        public UILabel m_Label_RankMainRewardNum1;//≥»≤Œø±√ÝÕÊ÷ˆŒª
        public UILabel m_Label_RankMainRewardNum2;//≥»≤Œø±√ÝÕÊ÷ˆŒª
        public GameObject m_GameObject_RankMainRewardPos1;//–ƒÕ»ÕÚ∑Ω ±
    }
    #endregion

    /// <summary>
    /// «Î«Û≈≈––∞Ò
    /// </summary>
    private void SendMsgGetRankList()
    {
        // Sends the rank request with m_bBaseInfo set to false through AppInvoker.CallServer. No
        // rank rows exist until CreateUnionPersonRank builds them from the CNoManLand panel's
        // data.
        C2SMsgReqNomanlandRank exec = new C2SMsgReqNomanlandRank();
        exec.m_bBaseInfo = false;
        object[] _ParamList = { exec };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_NOMANLAND_RANK, _ParamList);
    }

}
