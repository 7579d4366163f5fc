/*
 * Shows a ladder PvP reward popup in one of three modes: defence wins, season-end reward, or
 * rank-up reward, each with a centred row of item icons. The two Receive methods unpack a server
 * message into a field, set m_CurType, and ask the UI manager to activate this frame with the
 * reward dictionary. Active stores that dictionary, and ActiveComplete then calls ShowUI to build
 * the view. Closing sends a follow-up request that depends on the mode, so the popups can chain
 * one after another.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_PvPDefendWin_Dlg : UIBasePanel
{
    public enum ShowType
    {
        ST_DefendWin,
        ST_SeasonReward,
        ST_AdvancedReward,
    }

    /// <summary>
    /// Filled in InitView from the frame object, so ShowUI and the button handlers rely on InitView
    /// having run first.
    /// </summary>
    public UI_PvPDefendWinUI m_UIInfo;

    private CCSMsgResLadderDefenceInfo m_DefenceInfo = new CCSMsgResLadderDefenceInfo();  //! 防守成功的奖励
    private CCSMsgResLadderSeasonReward m_SeasonReward = new CCSMsgResLadderSeasonReward(); //! 赛季奖励
    public ShowType m_CurType = ShowType.ST_DefendWin; //! 当前显示的类型
    public List<GameObject> ItemUIList = new List<GameObject>();  //! 物品list

    private List<GameObject> m_effList = new List<GameObject>();

    /// <summary>
    /// Reward entries handed in through Active; each pair is passed to CreateItemIcon as its two
    /// arguments, and entries with key 0 produce no icon.
    /// </summary>
    private Dictionary<int, int> itemInfos = new Dictionary<int, int>();

    /// <summary>
    /// Layout constants in UI units: nW is the gap between icons and nItemW is the width of each
    /// icon slot.
    /// </summary>
    private int nW = 10;
    private int nItemW = 100;


    public UI_PvPDefendWin_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
    }

    //---------------------------------------------------
    public override void Active(object arg)
    {
        // A null argument keeps the previous dictionary, so the last rewards would be shown again.
        if (null != arg)
        {
            // A direct cast, so any argument that is not a Dictionary<int, int> throws here before
            // base activation runs.
            itemInfos = (Dictionary<int, int>)arg;
        }

        base.Active(arg);
    }

    //---------------------------------------------------
    public override void DeActive()
    {
        base.DeActive();

        // Chains requests on close: a rank-up popup asks for the season reward, and a season popup
        // asks for defence info; a defence popup ends the chain.
        if (ShowType.ST_AdvancedReward == m_CurType)
        {
            GameAllEx.Instance.SendGetLadderSeasonReward();
        }
        else if (ShowType.ST_SeasonReward == m_CurType)
        {
            GameAllEx.Instance.SendGetLadderDefenceInfo();
        }
    }

    //! 激活面板完成后显示界面
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowUI();
    }

    //---------------------------------------------------
    public override void RefreshView()
    {
        base.RefreshView();

    }

    //---------------------------------------------------
    public override void Update()
    {
        base.Update();
    }

    //---------------------------------------------------
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
    }

    //---------------------------------------------------
    protected override void InitView()
    {
        base.InitView();

        m_UIInfo = FrameObj.GetComponent<UI_PvPDefendWinUI>();

        //! 取消模块
        UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick = UI_PvPDefendWin_OnClick_Button_Close;
        UIEventListener.Get(m_UIInfo.m_Button_TipsYes.gameObject).onClick = UI_PvPDefendWin_OnClick_Button_TipsYes;

        SetScreenAdapt();
    }

    private void ClearUI()
    {
        // Icons from the previous showing are destroyed here, so reopening the panel does not
        // stack a second row.
        foreach (GameObject goItem in ItemUIList)
        {
            GameObject.Destroy(goItem);
        }
        ItemUIList.Clear();

        foreach(GameObject goItem in m_effList)
        {
            if (goItem != null)
            {
                GameObject.Destroy(goItem);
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
        // The confirm button stays hidden while the view is rebuilt and is shown again at the end
        // of ShowUI.
        m_UIInfo.m_Button_TipsYes.SetActive(false);
        TweenScale tweenScale = m_UIInfo.m_Sprite_MapBG.GetComponent<TweenScale>();
        if (null != tweenScale)
        {
            // Resetting before playing makes the scale animation replay from the start on every
            // showing, not just the first.
            tweenScale.ResetToBeginning();
            tweenScale.PlayForward();
        }

        tweenScale = m_UIInfo.m_Label_TipsName.GetComponent<TweenScale>();
        if (null != tweenScale)
        {
            tweenScale.ResetToBeginning();
            tweenScale.PlayForward();
        }
        
        //! 有物品，需要删除原来的物品
        ClearUI();

        // Exactly one of the three mode panels is visible, matching m_CurType.
        m_UIInfo.m_GameObject_Defend.SetActive(m_CurType == ShowType.ST_DefendWin);
        m_UIInfo.m_GameObject_SeasonReward.SetActive(m_CurType == ShowType.ST_SeasonReward);
        m_UIInfo.m_GameObject_RankUpReward.SetActive(m_CurType == ShowType.ST_AdvancedReward);
        // Stays null when the rank-up text lookup fails, and icons are then created with a null
        // parent.
        GameObject parentGo = null;
        switch (m_CurType)
        {
            case ShowType.ST_DefendWin:
                //! 防守成功，显示描述，类型是物品
                {
                    //! 描述
                    CData_AttributeName_Element stcAttr = CData_AttributeName.GetInstance().GetValue_ByIndex("DefendWin");
                    if (stcAttr.GetError() == false)
                    {
                        // The table text is used as a format string, and its placeholder receives
                        // the defence win count from the last defence message.
                        m_UIInfo.m_Label_DefDescription.text = string.Format(stcAttr.m_Name, m_DefenceInfo.m_usWinNum);
                    }
                    parentGo = m_UIInfo.m_GameObject_DefendPos;
                }
                break;

            case ShowType.ST_SeasonReward:
                //! 赛季结束奖励
                //! 设置头像，描述，显示位置在m_UIInfo.m_GameObject_SeasonRewardPos
                {
                    StaticMethod.SetPlayHeadPic(m_UIInfo.m_Head_Avatar, UnitySystemConf.SystemData.m_ucHeadID);
                    StaticMethod.SetPlayHeadBoxPic(m_UIInfo.m_HeadQuality_Avatar, UnitySystemConf.SystemData.m_ucFrameID);

                    // The rank row is looked up by the ladder index that came with the season
                    // reward message.
                    CData_PVPArenaSetting_Element stSetting = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(m_SeasonReward.m_ucLadderIndex);
                    if (false == stSetting.GetError())
                    {
                        m_UIInfo.m_Label_SeasonArenaGrade.text = stSetting.m_PVPRankName;
                        m_UIInfo.m_Sprite_ArenaGrade.spriteName = stSetting.m_RankPicture;
                        m_UIInfo.m_Label_RankRoma.text = stSetting.m_RankPicRoma;
                    }

                    CData_AttributeName_Element stcAttr = CData_AttributeName.GetInstance().GetValue_ByIndex("PvPSeasonEndText1");
                    if (stcAttr.GetError() == false)
                    {
                        m_UIInfo.m_Label_ArenaRank.text = string.Format(stcAttr.m_Name, m_SeasonReward.m_uiRank);
                    }
                    parentGo = m_UIInfo.m_GameObject_SeasonRewardPos;
                }
                break;

            case ShowType.ST_AdvancedReward:
                {
                    CData_AttributeName_Element stcAttr = CData_AttributeName.GetInstance().GetValue_ByIndex("RankUpReward");
                    if (stcAttr.GetError() == false)
                    {                     
                        // Unlike the season case, this uses the player's current match info ladder
                        // index, not a message field.
                        CData_PVPArenaSetting_Element stSetting = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
                        if (false == stSetting.GetError())
                        {
                            m_UIInfo.m_Label_RankUpReward.text = string.Format(stcAttr.m_Name, stSetting.m_PVPRankName);
                        }
                        parentGo = m_UIInfo.m_GameObject_RankUpPos;
                    }
                }
                
                break;     
        }

        //! 物品列表
        int nItemNum = itemInfos.Count;
        // Half the row width. For 3 items this is 0.5*3*100 + 0.5*2*10 = 160, so the first centre
        // is -160+50 = -110, followed by 0 and 110. With 0 items it is -5 and no icons are placed.
        float totalWith = 0.5f * nItemNum * nItemW + 0.5f*(nItemNum - 1) * nW;
        Vector3 pos = new Vector3(-totalWith + nItemW/2, 0, 0);

        foreach (KeyValuePair<int, int> item in itemInfos)
        {
            if(item.Key == 0)
            {
                // A skipped entry does not advance pos, so the following icon takes its slot.
                continue;
            }
            GameObject goItem = StaticMethod.CreateItemIcon(item.Key, item.Value, parentGo, pos, 1f, true);     
            // Each step moves one icon width plus one gap (110).
            pos += new Vector3(nItemW + nW, 0, 0);
            ItemUIList.Add(goItem);
        }

        m_UIInfo.m_Button_TipsYes.SetActive(true);
    }
    public void ReceiveMsgLadderDefenceInfo(Packet stPacket)
    {
        m_DefenceInfo.UnSerialize(stPacket);

        // The popup opens only when at least one defence was won; otherwise the message is stored
        // and nothing is shown.
        if (m_DefenceInfo.m_usWinNum > 0)
        {
            m_CurType = ShowType.ST_DefendWin;
            Mgr.UI.Active(FrameID.UI_PvPDefendWin, m_DefenceInfo.m_vecReward, true, eUIPrioType.Prio_Default);
        }
    }

    public void ReceiveMsgLadderSeasonReward(Packet stPacket)
    {
        m_SeasonReward.UnSerialize(stPacket);

        // For a result code of 1 or less, the season popup is shown. For any higher code, it is
        // skipped and the chain moves straight on to the defence info request.
        if(m_SeasonReward.m_ucRes <= 1)
        {
            m_CurType = ShowType.ST_SeasonReward;
            Mgr.UI.Active(FrameID.UI_PvPDefendWin, m_SeasonReward.m_vecReward, true, eUIPrioType.Prio_Default);
        }
        else
        {
            GameAllEx.Instance.SendGetLadderDefenceInfo();
        }
    }
   
}
