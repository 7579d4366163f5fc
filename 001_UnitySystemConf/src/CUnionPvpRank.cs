/*
 * Shows a union PvP ranking panel with four views chosen by an int rank type from 0 to 3: union
 * ranking, player ranking, union rewards and player rewards. Active and the four tab buttons set
 * CurRankType and call BtnState, which greys out the current tab, toggles the view groups and
 * either sends a server request (types 0 and 1) or builds reward rows at once (types 2 and 3).
 * Ranking rows come later: ReceiveMsgGetRankList stores the union list and builds it, and
 * CreateUnionPersonRank builds from data held by the CUnionPVP panel; each returns early unless
 * its tab is still current. Every row clone is tracked in m_rankList and destroyed before each
 * rebuild and on DeActive.
 */
using System.Collections.Generic;
using UnityEngine;

class CUnionPvpRank : UIBasePanel
{
    /// <summary>
    /// The values match the ints kept in CurRankType, and BtnState casts the int straight to this
    /// enum, so the order 0 to 3 must stay as is.
    /// </summary>
    public enum enRankType
    {
        RT_Union = 0,
        RT_Player,
        RT_UnionReward,
        RT_PlayerReward,
    }

    public UI_UnionPvPRankUI m_UIInfo;
    /// <summary>
    /// Holder attached to the union row template in InitView; cloning the template copies it, so
    /// each row finds its labels with GetComponent&lt;RankInfo&gt;.
    /// </summary>
    public class RankInfo : MonoBehaviour
    {
        public UILabel m_Label_UnionName;
        public UILabel m_Label_UnionLvNum;
        public UILabel m_Label_UnionRankNum;
        public UILabel m_Label_UnionRankNum1;
        public UILabel m_Label_UnionRankNum2;
        public UILabel m_Label_UnionSDec;
        public UILabel m_Label_UnionScore;
        public UISprite m_Sprite_UnionIcon;
        public UISprite m_Sprite_UnionFrame;
        public UILabel m_Label_UnionLeader;
        public UILabel m_Label_UnionLeaderName;
    };

    /// <summary>
    /// Holder for the reward row template: three rank labels give three display styles, and the Pos
    /// object is the parent that item icons are laid out under.
    /// </summary>
    public class RankRewardInfo : MonoBehaviour
    {
        public UILabel m_Label_UnionRankMainRewardNum;
        public UILabel m_Label_UnionRankMainRewardNum1;
        public UILabel m_Label_UnionRankMainRewardNum2;
        public GameObject m_GameObject_UnionRankMainRewardPos;
    };

    /// <summary>
    /// Holder for the player row template; InitView points several of its fields at the same
    /// labels, so writes to those fields overwrite each other.
    /// </summary>
    public class RankInfo2 : MonoBehaviour
    {
        public UILabel m_Label_UnionPersonName;
        public UILabel m_Label_UnionPersonLvNum;
        public UILabel m_Label_UnionName;
        public UILabel m_Label_UnionLvNum;
        public UILabel m_Label_UnionRankNum;
        public UILabel m_Label_UnionRankNum1;
        public UILabel m_Label_UnionRankNum2;
        public UILabel m_Label_UnionSDec;
        public UILabel m_Label_UnionScore;
        public UISprite m_Sprite_UnionIcon;
        public UISprite m_Sprite_UnionFrame;
        public UILabel m_Label_UnionLeader;
        public UILabel m_Label_UnionLeaderName;
    };

    /// <summary>
    /// Every row clone made by the create methods; ClearrankListUI destroys them all and empties
    /// the list.
    /// </summary>
    public List<GameObject> m_rankList = new List<GameObject>();

    /// <summary>
    /// Replaced wholesale by each group rank response, whatever its type, and cleared on DeActive.
    /// </summary>
    public List<GroupSimpleInfo> m_UnionGroupInfo = new List<GroupSimpleInfo>();

    /// <summary>
    /// Read by the async builders to skip building when the user has moved to another tab before
    /// the reply arrived.
    /// </summary>
    public int CurRankType = 0;

    public CUnionPvpRank(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    { 
           bHistory = false;
           bFullScreenUI = false;
        
    }
    public override void Active(object arg)
    {
        // The argument must be a boxed int; null or another boxed type throws on this unboxing.
        // BtnState then runs after base.Active, which may send a request at once.
        CurRankType = (int)arg;
        base.Active(arg);
        BtnState(CurRankType);
    }
    public override void DeActive()
    {
        base.DeActive();
        // Rows and cached data are dropped so that a reopened panel does not show stale entries
        // before the new reply arrives.
        ClearrankListUI();
        m_UnionGroupInfo.Clear();
    }
    void ClearrankListUI()
    {
        foreach(GameObject _Go in m_rankList)
        {
            GameObject.Destroy(_Go);
        }
        m_rankList.Clear();
    }
    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_UnionPvPRankUI>();

        // Templates get their holder component once here; clones made later carry it, so rows
        // never call AddComponent for these.
        RankInfo _UnionRankTemp = m_UIInfo.m_UnionRank.AddComponent<RankInfo>();
        _UnionRankTemp.m_Label_UnionLeader = m_UIInfo.m_Label_UnionLeader;
        _UnionRankTemp.m_Label_UnionLeaderName = m_UIInfo.m_Label_UnionLeaderName;
        _UnionRankTemp.m_Label_UnionLvNum = m_UIInfo.m_Label_UnionLvNum;
        _UnionRankTemp.m_Label_UnionName = m_UIInfo.m_Label_UnionName;
        _UnionRankTemp.m_Label_UnionRankNum = m_UIInfo.m_Label_UnionRankNum;
        _UnionRankTemp.m_Label_UnionRankNum1 = m_UIInfo.m_Label_UnionRankNum1;
        _UnionRankTemp.m_Label_UnionRankNum2 = m_UIInfo.m_Label_UnionRankNum2;
        _UnionRankTemp.m_Label_UnionScore = m_UIInfo.m_Label_UnionScore;
        _UnionRankTemp.m_Sprite_UnionFrame = m_UIInfo.m_Sprite_UnionFrame;
        _UnionRankTemp.m_Sprite_UnionIcon = m_UIInfo.m_Sprite_UnionIcon;
        // Templates stay hidden; each create loop activates its clones explicitly.
        if (_UnionRankTemp.gameObject.activeSelf)
        {
            _UnionRankTemp.gameObject.SetActive(false);
        }

        RankInfo2 _UnionRankTemp2 = m_UIInfo.m_UnionPersonRank.AddComponent<RankInfo2>();
        _UnionRankTemp2.m_Label_UnionPersonName = m_UIInfo.m_Label_UnionPersonName;
        _UnionRankTemp2.m_Label_UnionPersonLvNum = m_UIInfo.m_Label_UnionPersonLvNum;
        // The leader name field is pointed at the person leader name label, and
        // RefreshUnionPersonInfo writes the group name into it.
        _UnionRankTemp2.m_Label_UnionLeaderName = m_UIInfo.m_Label_UnionPersonLeaderName;
        // Both level fields and, below, both name fields share one label each.
        _UnionRankTemp2.m_Label_UnionLvNum = m_UIInfo.m_Label_UnionPersonLvNum;
        _UnionRankTemp2.m_Label_UnionName = m_UIInfo.m_Label_UnionPersonName;
        _UnionRankTemp2.m_Label_UnionRankNum = m_UIInfo.m_Label_UnionPersonRankNum;
        _UnionRankTemp2.m_Label_UnionRankNum1 = m_UIInfo.m_Label_UnionPersonRankNum1;
        _UnionRankTemp2.m_Label_UnionRankNum2 = m_UIInfo.m_Label_UnionPersonRankNum2;
        _UnionRankTemp2.m_Label_UnionScore = m_UIInfo.m_Label_UnionPersonScore;
        _UnionRankTemp2.m_Sprite_UnionFrame = m_UIInfo.m_Sprite_UnionPersonFrame;
        _UnionRankTemp2.m_Sprite_UnionIcon = m_UIInfo.m_Sprite_UnionPersonIcon;
        if (_UnionRankTemp2.gameObject.activeSelf)
        {
            _UnionRankTemp2.gameObject.SetActive(false);
        }
         RankRewardInfo _RankRewardTemp = m_UIInfo.m_GameObject_UnionRankMainReward.AddComponent<RankRewardInfo>();
        _RankRewardTemp.m_Label_UnionRankMainRewardNum = m_UIInfo.m_Label_UnionRankMainRewardNum;
        _RankRewardTemp.m_Label_UnionRankMainRewardNum1 = m_UIInfo.m_Label_UnionRankMainRewardNum1;
        _RankRewardTemp.m_Label_UnionRankMainRewardNum2= m_UIInfo.m_Label_UnionRankMainRewardNum2;
        // The icon parent comes from the Pos1 object, while BtnState resets the scroll view found
        // on m_GameObject_UnionRankMainRewardPos.
        _RankRewardTemp.m_GameObject_UnionRankMainRewardPos = m_UIInfo.m_GameObject_UnionRankMainRewardPos1;
        if (_RankRewardTemp.gameObject.activeSelf)
        {
            _RankRewardTemp.gameObject.SetActive(false);
        }
        
        UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = OnBtnClosed;
        UIEventListener.Get(m_UIInfo.m_Button_ChagneRanking).onClick = OnBtnChagneRanking;
        UIEventListener.Get(m_UIInfo.m_Button_ChagneRanking2).onClick = OnBtnChagneRanking2;
        // The handler names cross over, but the result matches BtnState:
        // m_Button_ChagneRankingReward selects type 2 and m_Button_ChagneRanking2Reward selects
        // type 3.
        UIEventListener.Get(m_UIInfo.m_Button_ChagneRankingReward).onClick = OnBtnChagneRanking2Reward;
        UIEventListener.Get(m_UIInfo.m_Button_ChagneRanking2Reward).onClick = OnBtnChagneRankingReward;

        // Table text marks line breaks as a literal "/n", which is turned into a real newline; on
        // a lookup error the label keeps its prefab text.
        CData_AttributeName_Element _TempDate0 = DataHelper.GetValue_ByIndex_AttributeName("UnionText124");
        if(!_TempDate0.GetError())
        {
            m_UIInfo.m_Label_ChagneRankingRewardText.text = _TempDate0.m_Name.Replace("/n", "\n");
        }

        _TempDate0 = DataHelper.GetValue_ByIndex_AttributeName("UnionText125");
        if (!_TempDate0.GetError())
        {
            m_UIInfo.m_Label_ChagneRankingReward2Text.text = _TempDate0.m_Name.Replace("/n", "\n");
        }
    }


    /// <summary>
    /// The tab handlers only set the type and defer to BtnState, so a click re-sends the request or
    /// rebuilds the rewards.
    /// </summary>
    void OnBtnChagneRanking(GameObject go)
    {
        CurRankType = 0;
        BtnState(CurRankType);
    }
    void OnBtnChagneRanking2(GameObject go)
    {
        CurRankType = 1;
        BtnState(CurRankType);
    }
    void OnBtnChagneRanking2Reward(GameObject go)
    {
        CurRankType = 2;
        BtnState(CurRankType);
    }
    void OnBtnChagneRankingReward(GameObject go)
    {
        CurRankType = 3;
        BtnState(CurRankType);
    }
    /// <summary>
    /// Drives all view state from one type value; the fetch or build step runs last, after the
    /// right containers are shown.
    /// </summary>
    void BtnState(int nRankType)
    {
        UIButton _BtnTemp = m_UIInfo.m_Button_ChagneRanking.GetComponent<UIButton>();
        if (_BtnTemp != null)
        {
            // The current tab's button is disabled and the other three are enabled, so only other
            // tabs can be clicked.
            _BtnTemp.isEnabled = nRankType == 0 ? false : true;
        }
        _BtnTemp = m_UIInfo.m_Button_ChagneRanking2.GetComponent<UIButton>();
        if (_BtnTemp != null)
        {
            _BtnTemp.isEnabled = nRankType == 1 ? false : true;
        }
        _BtnTemp = m_UIInfo.m_Button_ChagneRankingReward.GetComponent<UIButton>();
        if (_BtnTemp != null)
        {
            _BtnTemp.isEnabled = nRankType == 2 ? false : true;
        }
        _BtnTemp = m_UIInfo.m_Button_ChagneRanking2Reward.GetComponent<UIButton>();
        if (_BtnTemp != null)
        {
            _BtnTemp.isEnabled = nRankType == 3 ? false : true;
        }
        // Union containers show for types 0 and 2 and player containers for 1 and 3, so each
        // reward view shares the layout of its ranking view.
        m_UIInfo.m_GameObject_UnionRankMain.SetActive(nRankType == 0 || nRankType == 2);
        m_UIInfo.m_GameObject_UnionPersonRankMain.SetActive(nRankType == 1 || nRankType == 3);

        m_UIInfo.m_GameObject_MyUnion.SetActive(nRankType == 0 || nRankType == 2);
        m_UIInfo.m_GameObject_Myself.SetActive(nRankType == 1 || nRankType == 3);

        m_UIInfo.m_Label_ChagneRankingRewardText.gameObject.SetActive(nRankType == 2);
        m_UIInfo.m_Label_ChagneRankingReward2Text.gameObject.SetActive(nRankType == 3);

        m_UIInfo.m_Label_UrDec11.gameObject.SetActive(nRankType == 2);
        m_UIInfo.m_Label_UrDec1.gameObject.SetActive(nRankType == 0);

        m_UIInfo.m_Label_UrDec3.gameObject.SetActive(nRankType == 1);
        m_UIInfo.m_Label_UrDec31.gameObject.SetActive(nRankType == 3);
        // Types 0 and 1 only send a request; their rows are built when data arrives, and the old
        // rows stay until then.
        switch ((enRankType)nRankType)
        {
            case enRankType.RT_Union:
                SendMsgGetRankList();
                break;
            case enRankType.RT_Player:
                SendBattlePointRank();
                break;
            case enRankType.RT_UnionReward:
                // The value is passed on as the match type for reward lookup: 1 for union rewards,
                // 3 for player rewards.
                CreateRewardInfo(1);
                break;
            case enRankType.RT_PlayerReward:
                CreateRewardInfo(3);
                break;
        }

        // Returns the reward scroll view to its start so a new list is not shown from an old
        // scroll offset.
        UIScrollView _view = m_UIInfo.m_GameObject_UnionRankMainRewardPos.GetComponent<UIScrollView>();
        if (_view != null)
        {
            _view.ResetPosition();
        }
    }

    void OnBtnClosed(GameObject go)
    {
        // The resource bar that RefreshView closed is turned back on, and an open CUnionPVP panel
        // refreshes its score display.
        DeActive();
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
        if(Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived)
             Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).RefUnionScoreNum();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }
    public override void RefreshView()
    {
        base.RefreshView();
        // The open tween is rewound and replayed on every refresh, so the panel scales in each
        // time it is shown.
        TweenScale _TweenScale = m_UIInfo.GetComponent<TweenScale>();
        if (_TweenScale != null)
        {
            _TweenScale.ResetToBeginning();
            _TweenScale.PlayForward();
        }
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
    }

    /// <summary>
    /// Fills the own union's score and rank text: the "out" text by default, or the "in" text with
    /// %d replaced by the rank when the rank is 1 to 50. Rank 7 gives the "in" text with 7; rank 0
    /// or 51 keeps the "out" text; if both lookups fail the label is emptied.
    /// </summary>
    void ShowMyInfo()
    {
        m_UIInfo.m_Label_UnionScoreNum.text = UnitySystemConf.SystemData.m_UnionInfo.m_uiBattlePoint.ToString();

        string _strTextRank = string.Empty;
        CData_AttributeName_Element _TempDate0 = DataHelper.GetValue_ByIndex_AttributeName("UnionPvPUnionScoreRankOut10");
        if (!_TempDate0.GetError())
        {
            _strTextRank = _TempDate0.m_Name;
        }

        if (UnitySystemConf.SystemData.m_UnionInfo.m_usRank > 0 && UnitySystemConf.SystemData.m_UnionInfo.m_usRank <= 50)
        {
            _TempDate0 = DataHelper.GetValue_ByIndex_AttributeName("UnionPvPUnionScoreRankIn10");
            if (!_TempDate0.GetError())
            {
                _strTextRank = SystemTextManager.ModifyString(_TempDate0.m_Name, "%d", UnitySystemConf.SystemData.m_UnionInfo.m_usRank);
            }
        }
        m_UIInfo.m_Label_MuDec3.text = _strTextRank;
    }
    /// <summary>
    /// Called from outside once the player ranking data is ready; it returns at once unless the
    /// player tab is current, so a late reply cannot draw over another view.
    /// </summary>
    public void CreateUnionPersonRank()
    {
        if (CurRankType != 1)
            return;

        ClearrankListUI();

        m_UIInfo.m_Label_UnionMyselfScoreNum.text = Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).GetMyScore().ToString();
        string _strTextRank = string.Empty;
        CData_AttributeName_Element _TempDate0 = DataHelper.GetValue_ByIndex_AttributeName("UnionPvPUnionScoreRankOut10");
        if (!_TempDate0.GetError())
        {
            _strTextRank = _TempDate0.m_Name;
        }
        // Unlike ShowMyInfo, any positive rank uses the "in" text; there is no upper limit of 50
        // here.
        if (UnitySystemConf.SystemData.m_iRankTempNO > 0)
        {
            _TempDate0 = DataHelper.GetValue_ByIndex_AttributeName("UnionPvPUnionScoreRankIn10");
            if (!_TempDate0.GetError())
            {
                _strTextRank = SystemTextManager.ModifyString(_TempDate0.m_Name, "%d", UnitySystemConf.SystemData.m_iRankTempNO);
            }
        }
        m_UIInfo.m_Label_MYMuDec3.text = _strTextRank;

        int _iIndex = 0;
        // The rank shown is the row's position in this enumeration, not the dictionary key.
        foreach (KeyValuePair<int, PoolUnionPointTopTen> _info in Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).m_UnionPointTopTenInfos)
        {
            GameObject go = (GameObject)GameObject.Instantiate((UnityEngine.Object)m_UIInfo.m_UnionPersonRank) as GameObject;
            go.transform.parent = m_UIInfo.m_GameObject_UnionPersonRank.transform;
            go.transform.localScale = m_UIInfo.m_GameObject_UnionPersonRank.transform.localScale;
            // The post-increment places the first row at y 0 and then passes 1 as its rank; the
            // third row sits at y -90 and shows rank 3.
            go.transform.localPosition = new Vector3(0, (-45 * _iIndex++), 0);
            m_rankList.Add(go);

            if (!go.activeSelf)
                go.SetActive(true);

            RankInfo2 _UI = go.GetComponent<RankInfo2>();
            RefreshUnionPersonInfo(_UI, _info.Value, _iIndex);
        }
    }
    /// <summary>
    /// Rank tiers follow the row's position: ranks 1 to 4 use the first label, 5 to 10 the second
    /// and 11 upward the third, and the other two stay hidden.
    /// </summary>
    void RefreshUnionPersonInfo(RankInfo2 uiInfo, PoolUnionPointTopTen data, int rankIndex)
    {
        uiInfo.m_Label_UnionPersonName.text = data.m_szSrcName;
        uiInfo.m_Label_UnionPersonLvNum.text = data.m_ucLevel.ToString();
        // Writes the same label as the line above because of the aliasing set up in InitView.
        uiInfo.m_Label_UnionLvNum.text = data.m_ucLevel.ToString(); ;
        uiInfo.m_Label_UnionLeaderName.text = data.m_strGroupName;

        uiInfo.m_Label_UnionRankNum.gameObject.SetActive(false);
        uiInfo.m_Label_UnionRankNum1.gameObject.SetActive(false);
        uiInfo.m_Label_UnionRankNum2.gameObject.SetActive(false);

        UILabel _UILabel = null;
        if (rankIndex <= 4)
        {
            _UILabel = uiInfo.m_Label_UnionRankNum.GetComponent<UILabel>();
        }
        else if (rankIndex <= 10)
        {
            _UILabel = uiInfo.m_Label_UnionRankNum1.GetComponent<UILabel>();
        }
        else
        {
            _UILabel = uiInfo.m_Label_UnionRankNum2.GetComponent<UILabel>();
        }

        if (_UILabel != null)
        {
            _UILabel.gameObject.SetActive(true);
            _UILabel.text = rankIndex.ToString();
        }
        // The score shown is the sum of the base and extra points, for example 120 and 30 give
        // 150.
        uiInfo.m_Label_UnionScore.text = (data.m_usGroupBattleBasePoint + data.m_iGBattleExtraPoint).ToString();

        // Logo helpers come from the union panel; if it is not found, the sprites keep the
        // template's look.
        CUnion _Uinfo = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
        if (_Uinfo != null)
        {
            _Uinfo.SetUnionLogoFrame(data.m_ucGroupLevel, uiInfo.m_Sprite_UnionFrame);
            _Uinfo.SetUnionLogo(data.m_ucIcon, uiInfo.m_Sprite_UnionIcon);
        }
    }

    /// <summary>
    /// Runs ShowMyInfo for both reward types, so the own union's figures are shown on the player
    /// reward tab too. Rows are spaced 100 apart, and the rank passed runs from 1.
    /// </summary>
    void CreateRewardInfo(int nSklID)
    {
        ShowMyInfo();
        ClearrankListUI();

        int _iIndex = 0;
        Dictionary<int, CData_UnionMatchReward_Element> _listReward = CData_UnionMatchReward.GetInstance().GetValue_ByMatchType(nSklID);
        foreach (KeyValuePair<int, CData_UnionMatchReward_Element> _info in _listReward)
        {
            GameObject go = (GameObject)GameObject.Instantiate((UnityEngine.Object)m_UIInfo.m_GameObject_UnionRankMainReward) as GameObject;
            go.transform.parent = m_UIInfo.m_GameObject_UnionRankMainRewardPos.transform;
            go.transform.localScale = m_UIInfo.m_GameObject_UnionRankMainRewardPos.transform.localScale;
            go.transform.localPosition = new Vector3(0, (-100 * _iIndex++), 0);
            m_rankList.Add(go);

            if (!go.activeSelf)
                go.SetActive(true);

            RankRewardInfo _UI = go.GetComponent<RankRewardInfo>();
            RefreshRewardInfo(_UI, _info.Value, _iIndex);
        }
    }
    /// <summary>
    /// Rows 1 to 10 show the entry's rank alone; from row 11 on it shows a ten-wide range ending at
    /// that rank, so m_Rank 20 becomes "11 - 20". The tier follows the row position, not m_Rank.
    /// The text then replaces %d in the UnionText126 template.
    /// </summary>
    void RefreshRewardInfo(RankRewardInfo uiInfo, CData_UnionMatchReward_Element data, int rankIndex)
    {
        uiInfo.m_Label_UnionRankMainRewardNum.gameObject.SetActive(false);
        uiInfo.m_Label_UnionRankMainRewardNum1.gameObject.SetActive(false);
        uiInfo.m_Label_UnionRankMainRewardNum2.gameObject.SetActive(false);

        UILabel _UILabel = null;
        string strRange = data.m_Rank.ToString();
        if (rankIndex <= 4)
        {
            _UILabel = uiInfo.m_Label_UnionRankMainRewardNum.GetComponent<UILabel>();
        }
        else if (rankIndex <= 10)
        {
            _UILabel = uiInfo.m_Label_UnionRankMainRewardNum1.GetComponent<UILabel>();
        }
        else
        {
            _UILabel = uiInfo.m_Label_UnionRankMainRewardNum2.GetComponent<UILabel>();
            strRange = (data.m_Rank - 9) + " - " +data.m_Rank;
        }

        CData_AttributeName_Element _TempDate0 = DataHelper.GetValue_ByIndex_AttributeName("UnionText126");
        if (!_TempDate0.GetError())
        {
            strRange = _TempDate0.m_Name.Replace("%d", strRange);
        }

        if (_UILabel != null)
        {
            _UILabel.gameObject.SetActive(true);
            _UILabel.text = strRange;
        }

        // Flat list of pairs, id then amount; diamonds and money use the fixed ids 50 and 51, and
        // an item slot is skipped when its id is 0.
        List<int> _rewardInfoList = new List<int>();

        if (data.m_RewardDiamond != 0)
        {
            _rewardInfoList.Add(50);
            _rewardInfoList.Add(data.m_RewardDiamond);
        }

        if (data.m_RewardMoney51 != 0)
        {
            _rewardInfoList.Add(51);
            _rewardInfoList.Add(data.m_RewardMoney51);
        }
       
        if (data.m_RewardItem1[0] != 0)
        {
            _rewardInfoList.Add(data.m_RewardItem1[0]);
            _rewardInfoList.Add(data.m_RewardItem1[1]);
        }
        if (data.m_RewardItem2[0] != 0)
        {
            _rewardInfoList.Add(data.m_RewardItem2[0]);
            _rewardInfoList.Add(data.m_RewardItem2[1]);
        }
        if (data.m_RewardItem3[0] != 0)
        {
            _rewardInfoList.Add(data.m_RewardItem3[0]);
            _rewardInfoList.Add(data.m_RewardItem3[1]);
        }

        // i steps by 2 over the pairs, so x = 60 * i puts icons 120 apart: 0, 120, 240.
        for (int i = 0; i < _rewardInfoList.Count; i = i + 2)
        {
            // Icons become children of the row, so they are destroyed along with it in
            // ClearrankListUI.
            GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
            if (!go.activeSelf)
                go.SetActive(true);

            go.transform.parent = uiInfo.m_GameObject_UnionRankMainRewardPos.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(60 * i, 0, 0);
            UIEquipPro _UIInfo = go.AddComponent<UIEquipPro>();
            _UIInfo.SetItemPro(_rewardInfoList[i]);
            _UIInfo.ShowNum(_rewardInfoList[i + 1], true);
            // Pressing shows the item tip and releasing closes it.
            UIEventListener.Get(go).onPress = OnBtnPress_ShowItem;
        }
    }
    void OnBtnPress_ShowItem(GameObject go, bool bePress)
    {
        if(bePress)
        {
            // Reads the item id that SetItemPro stored on the icon's UIEquipPro.
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    /// <summary>
    /// Builds union rows from the last reply, cloned beside the template under its parent, 45
    /// apart, with rank 1 for the first list entry.
    /// </summary>
    void CreateUninInfo()
    {
        ShowMyInfo();
        ClearrankListUI();

        int _iIndex = 0;
        foreach (GroupSimpleInfo _info in m_UnionGroupInfo)
        {
            GameObject go = (GameObject)GameObject.Instantiate((UnityEngine.Object)m_UIInfo.m_UnionRank) as GameObject;
            go.transform.parent = m_UIInfo.m_UnionRank.transform.parent;
            go.transform.localScale = m_UIInfo.m_UnionRank.transform.localScale;
            go.transform.localPosition = new Vector3(0, (-45 * _iIndex++), 0);
            m_rankList.Add(go);

            if (!go.activeSelf)
                go.SetActive(true);

            RankInfo _UI = go.GetComponent<RankInfo>();
            RefreshUnionInfo(_UI, _info, _iIndex);
        }
    }
    /// <summary>
    /// Uses the same rank tiers as the player rows; the logo frame here is chosen by the union's
    /// level.
    /// </summary>
    void RefreshUnionInfo(RankInfo uiInfo, GroupSimpleInfo data, int rankIndex)
    {
        uiInfo.m_Label_UnionLeaderName.text = data.m_szLeader;
        uiInfo.m_Label_UnionLvNum.text = data.m_ucLevel.ToString();
        uiInfo.m_Label_UnionName.text = data.m_szName;

        uiInfo.m_Label_UnionRankNum.gameObject.SetActive(false);
        uiInfo.m_Label_UnionRankNum1.gameObject.SetActive(false);
        uiInfo.m_Label_UnionRankNum2.gameObject.SetActive(false);

        UILabel _UILabel = null;
        if (rankIndex <= 4)
        {
            _UILabel = uiInfo.m_Label_UnionRankNum.GetComponent<UILabel>();
        }
        else if (rankIndex <= 10)
        {
            _UILabel = uiInfo.m_Label_UnionRankNum1.GetComponent<UILabel>();
        }
        else
        {
            _UILabel = uiInfo.m_Label_UnionRankNum2.GetComponent<UILabel>();
        }

        if (_UILabel != null)
        {
            _UILabel.gameObject.SetActive(true);
            _UILabel.text = rankIndex.ToString();
        }
        uiInfo.m_Label_UnionScore.text = data.m_uiBattlePoint.ToString();

        CUnion _Uinfo = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
        if (_Uinfo != null)
        {
            _Uinfo.SetUnionLogoFrame(data.m_ucLevel, uiInfo.m_Sprite_UnionFrame);
            _Uinfo.SetUnionLogo(data.m_ucIcon, uiInfo.m_Sprite_UnionIcon);
        }
    }
    /// <summary>
    /// Asks for the player ranking; this panel's rows for it are drawn by CreateUnionPersonRank.
    /// </summary>
    void SendBattlePointRank()
    {
        CSMsgReqPlayerGPRank _Msg = new CSMsgReqPlayerGPRank();
        _Msg.ucType = 1;
        object[] param = { _Msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_PLAYER_GP_RANK, param);
    }
    /// <summary>
    /// Type 1 is the only response type that ReceiveMsgGetRankList turns into rows on this panel.
    /// </summary>
    void SendMsgGetRankList()
    {
        CSMsgReqGetGroupRank _Msg = new CSMsgReqGetGroupRank();
        _Msg.m_ucType = 1;
        object[] param = { _Msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_RANK, param);
    }
    /// <summary>
    /// The same response serves several rankings: types 2 and 3 open the common rank list panel,
    /// and type 1 updates this panel. The stored list is replaced before branching, whatever the
    /// type.
    /// </summary>
    public void ReceiveMsgGetRankList(Packet stPacket)
    {
        CCSMsgResponseGetGroupRank _cs = (CCSMsgResponseGetGroupRank)PackUtil.Unpack(typeof(CCSMsgResponseGetGroupRank), stPacket);
        m_UnionGroupInfo = _cs.m_vecGroupSimpleInfos;
        if (_cs.m_ucType == 2)
        {
            Mgr.UI.Active(FrameID.FRAME_COMMONRANKLIST, CCommonRankList.RankType.RT_UnionRankLv);
        }
        else if (_cs.m_ucType == 3)
        {
            Mgr.UI.Active(FrameID.FRAME_COMMONRANKLIST, CCommonRankList.RankType.RT_UnionRankWar);
        }
        else if (_cs.m_ucType == 1)
        {
            // Must be set before CreateUninInfo, whose ShowMyInfo call reads this value for the
            // score label.
            UnitySystemConf.SystemData.m_UnionInfo.m_uiBattlePoint = (uint)_cs.m_uiSelfVal;
            if (CurRankType == (int)enRankType.RT_Union)
                CreateUninInfo();
        }
    }
}
