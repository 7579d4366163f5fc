/*
 * Shows one of three reward popups after a ladder event: a defence-win summary, a season reward or
 * a rank-up reward. The packet handlers unserialize server data, set m_CurType and ask Mgr.UI to
 * activate UI_PvPDefendWin with a reward list. Active stores that list in itemInfos, and
 * ActiveComplete calls ShowUI to fill the matching group and lay out one icon per reward. Closing
 * chains the next request: a rank-up popup requests the season reward, and a season popup requests
 * defence info, whose handler may open the defence popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_PvPDefendWin_Dlg : UIBasePanel 
{
	public UI_PvPDefendWinUI m_UIInfo;

	/// <summary>
	/// Selects which group ShowUI makes visible and which follow-up request DeActive sends.
	/// </summary>
	public enum ShowType
    {
        ST_DefendWin,
        ST_SeasonReward,
        ST_AdvancedReward,
    }
    CCSMsgResLadderDefenceInfo m_DefenceInfo = new CCSMsgResLadderDefenceInfo();
    CCSMsgResLadderSeasonReward m_SeasonReward = new CCSMsgResLadderSeasonReward();
	public List<GameObject> ItemUIList = new List<GameObject>();
    private List<GameObject> m_effList = new List<GameObject>();
    public UI_PvPDefendWin_Dlg.ShowType m_CurType;
    
    /// <summary>
    /// Maps reward item ID to count. It arrives as the activation argument and ShowUI iterates it.
    /// </summary>
    private Dictionary<int, int> itemInfos = new Dictionary<int, int>();
    /// <summary>
    /// nW is the gap between icons and nItemW the width of each icon, both used by ShowUI's row
    /// layout.
    /// </summary>
    private int nW = 10;
    private int nItemW = 100;

   public UI_PvPDefendWin_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        :base (id, resName, impower)
   {

   }    
	
	public override void Active(object arg)
	{
		// A null argument keeps the previous dictionary, so the last rewards are shown again. A
		// non-null argument must be a Dictionary<int, int>, or the cast throws.
		if (arg != null)
			itemInfos = (Dictionary<int, int>)arg;
		
		base.Active(arg);
	}
	
	public override void DeActive()
    {
		base.DeActive();

        // A defence-win popup sends nothing on close, which ends the request chain.
        if (m_CurType == ShowType.ST_AdvancedReward)
        {
            GameAllEx.Instance.SendGetLadderSeasonReward();
        }
        else if (m_CurType == ShowType.ST_SeasonReward)
        {
            GameAllEx.Instance.SendGetLadderDefenceInfo();
        }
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
	}
	
	protected override void InitView()
    {
		 base.InitView();
		m_UIInfo = FrameObj.GetComponent<UI_PvPDefendWinUI>();
		UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick = UI_PvPDefendWin_OnClick_Button_Close;
        UIEventListener.Get(m_UIInfo.m_Button_TipsYes.gameObject).onClick = UI_PvPDefendWin_OnClick_Button_TipsYes;
		SetScreenAdapt();
	}

    private void ClearUI()
    {
		// Icons from the last showing are destroyed so that a reopened popup does not keep old
		// ones.
		foreach (GameObject var in ItemUIList)
		{
			Object.Destroy(var);
		}
		ItemUIList.Clear();

        foreach (GameObject var in m_effList)
        {
            if (var != null)
            {
                Object.Destroy(var);
            }
        }
        m_effList.Clear();
    }
	
	void UI_PvPDefendWin_OnClick_Button_Close(GameObject go)
    {
		DeActive();
	}

    void UI_PvPDefendWin_OnClick_Button_TipsYes(GameObject go)
    {
        DeActive();
    }

	private void ShowUI()
    {
        // The confirm button stays hidden while the view is rebuilt and is shown again at the end.
        m_UIInfo.m_Button_TipsYes.SetActive(false);

        TweenScale MapBGTween = m_UIInfo.m_Sprite_MapBG.GetComponent<TweenScale>();
        if (MapBGTween != null)
        {
            // Resetting before playing restarts the tween from its first frame each time the popup
            // opens.
            MapBGTween.ResetToBeginning();
            MapBGTween.PlayForward();
        }

        MapBGTween = m_UIInfo.m_Label_TipsName.GetComponent<TweenScale>();
        if (MapBGTween != null)
        {
            MapBGTween.ResetToBeginning();
            MapBGTween.PlayForward();
        }

        ClearUI();
        m_UIInfo.m_GameObject_Defend.SetActive(m_CurType == ShowType.ST_DefendWin);
        m_UIInfo.m_GameObject_SeasonReward.SetActive(m_CurType == ShowType.ST_SeasonReward);
        m_UIInfo.m_GameObject_RankUpReward.SetActive(m_CurType == ShowType.ST_AdvancedReward);

        GameObject posSob = null;
        switch (m_CurType)
        {
            case ShowType.ST_DefendWin:
                {
                    CData_AttributeName_Element ST_DefendWin = CData_AttributeName.GetInstance().GetValue_ByIndex("DefendWin");
                    if (ST_DefendWin.GetError() == false)
                    {
                        m_UIInfo.m_Label_DefDescription.text = string.Format(ST_DefendWin.m_Name, m_DefenceInfo.m_usWinNum);
                    }
                    posSob = m_UIInfo.m_GameObject_DefendPos;
                }
                break;
            case ShowType.ST_SeasonReward:
                {
                    StaticMethod.SetPlayHeadPic(m_UIInfo.m_Head_Avatar, UnitySystemConf.SystemData.m_ucHeadID);
                    StaticMethod.SetPlayHeadBoxPic(m_UIInfo.m_HeadQuality_Avatar, UnitySystemConf.SystemData.m_ucFrameID);

                    // The season view uses the ladder index from the received packet, while the
                    // rank-up case below uses the player's current match info.
                    CData_PVPArenaSetting_Element PvPArenaSeting = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(m_SeasonReward.m_ucLadderIndex);
                    if (PvPArenaSeting.GetError() == false)
                    {
                        m_UIInfo.m_Label_SeasonArenaGrade.text = PvPArenaSeting.m_PVPRankName;
                        m_UIInfo.m_Sprite_ArenaGrade.spriteName = PvPArenaSeting.m_RankPicture;
                        m_UIInfo.m_Label_RankRoma.text = PvPArenaSeting.m_RankPicRoma;
                    }

                    CData_AttributeName_Element ST_SeasonReward_1 = CData_AttributeName.GetInstance().GetValue_ByIndex("PvPSeasonEndText1");
                    if (ST_SeasonReward_1.GetError() == false)
                    {
                        m_UIInfo.m_Label_ArenaRank.text = string.Format(ST_SeasonReward_1.m_Name, m_SeasonReward.m_uiRank); ;
                    }

                    posSob = m_UIInfo.m_GameObject_SeasonRewardPos;
                }
                break;
            case ShowType.ST_AdvancedReward:
                {
                    CData_AttributeName_Element ST_SeasonReward_2 = CData_AttributeName.GetInstance().GetValue_ByIndex("RankUpReward");
                    if (ST_SeasonReward_2.GetError() == false)
                    {
                        CData_PVPArenaSetting_Element PvPArenaSeting = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
                        if (PvPArenaSeting.GetError() == false)
                        {
                            m_UIInfo.m_Label_RankUpReward.text = string.Format(ST_SeasonReward_2.m_Name, PvPArenaSeting.m_PVPRankName); ;
                        }
                        // posSob is only set when the RankUpReward text exists. Otherwise it stays
                        // null and is passed as the icons' parent.
                        posSob = m_UIInfo.m_GameObject_RankUpPos;
                        

                    }
                }
                break;
            default:
                break;
        }

        int ItemCount = itemInfos.Count;

        // Half the row width, used to centre the icons on the anchor. For example, 3 items give
        // 0.5*3*100 + 0.5*2*10 = 160, so the first centre is -160 + 50 = -110, and steps of 110
        // place the icons at -110, 0 and 110.
        float fStartW = 0.5f * ItemCount * nItemW + 0.5f * (ItemCount - 1) * nW;
        Vector3 startPos = new Vector3(-fStartW + nItemW/ 2, 0);
        foreach (var pair in itemInfos)
        {
            // An entry with ID 0 is skipped without advancing startPos, but it still counts in
            // ItemCount, so the row is sized as if it were present.
            if (pair.Key == 0)
                continue;

            GameObject pItemUI = StaticMethod.CreateItemIcon(pair.Key, pair.Value, posSob, startPos);
            startPos += new Vector3(nItemW + nW, 0, 0);
            ItemUIList.Add(pItemUI);
        }

        m_UIInfo.m_Button_TipsYes.SetActive(true);
    }

    public void ReceiveMsgLadderDefenceInfo(Packet stPacket)
    {
        m_DefenceInfo.UnSerialize(stPacket);
        // Only a positive win count opens the popup. With 0 wins the data is stored and nothing is
        // shown.
        if (m_DefenceInfo.m_usWinNum > 0)
        {
            m_CurType = ShowType.ST_DefendWin; 
            Mgr.UI.Active(FrameID.UI_PvPDefendWin, m_DefenceInfo.m_vecReward);
        }
    }

    public void ReceiveMsgLadderSeasonReward(Packet stPacket)
    {
        m_SeasonReward.UnSerialize(stPacket);
        // Any result other than 0 or 1 opens nothing and goes straight to the defence-info
        // request, the same step DeActive takes after a season popup.
        switch ((int)m_SeasonReward.m_ucRes)
        {
            case 0:
            case 1:             //0赛季结算 1升级
                {
                    m_CurType = ShowType.ST_SeasonReward; 
                    Mgr.UI.Active(FrameID.UI_PvPDefendWin, m_SeasonReward.m_vecReward);
                }
                break;
            default:            //赛季结束
                {
                    GameAllEx.Instance.SendGetLadderDefenceInfo();
                }
                break;
        }
    }
}
