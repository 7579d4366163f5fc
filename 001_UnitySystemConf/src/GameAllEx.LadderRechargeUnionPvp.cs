/*
 * Routes server replies and notifications for activity rank, mystery cards, ladder PvP, recharge,
 * horn chat, vortex and union PvP finals into UI panels and shared state. Most handlers either
 * pass the raw Packet to a panel fetched with Mgr.UI.GetPanel, which unpacks it itself, or unpack
 * it with PackUtil.Unpack and write fields into SystemData or a singleton before refreshing
 * whichever panels are active. The recharge handlers form a chain: a version reply leads either to
 * a charge-list request or straight to an active-data request, and the charge-list reply also ends
 * by requesting active data. Union PvP final notifications are dropped unless the final map or
 * final panel is active, and for union job 10 or 5 they also re-request all teams.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.XPath;
using UnitySystemConf; //程序集UnitySystemConf

/// <summary>
/// 网络消息处理函数类，所有的网络消息处理都增加到此类里面
/// </summary>
public partial class GameAllEx : GameBaseAll
{
    //------------------------竞技场王者相关内容-----------------
    //有人超越通知
    private void ReceiveNtfActivitRankChanged(Packet stPacket)
    {
        // The notification carries the rank board type and the player's current rank.
        S2CMsgNtfActivityRankRankChanged SendStr =
            (S2CMsgNtfActivityRankRankChanged)PackUtil.Unpack(typeof(S2CMsgNtfActivityRankRankChanged), stPacket);

        // Rank type 1 and 2 each show a tip with its own text ID and the current rank as the
        // argument. Any other type shows nothing.
        if (SendStr.m_ucRankType == 1)//竞技场
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, (ushort)14009, new object[] { SendStr.m_ucRankCur });
        }
        else if (SendStr.m_ucRankType == 2)//塔
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, (ushort)14010, new object[] { SendStr.m_ucRankCur });
        }

    }

    //触发的活动
    private void ReceiveMsgActivitRankGetActive(Packet stPacket)
    {
        // Unpacks the list of rank types the server reports for this player.
        S2CMsgResActivityRankGetActive SendStr =
            (S2CMsgResActivityRankGetActive)PackUtil.Unpack(typeof(S2CMsgResActivityRankGetActive), stPacket);

        // Only the first entry of m_vecTypes is requested. An empty list sends nothing.
        if (SendStr.m_vecTypes.Count > 0)
        {
            C2SMsgReqActivityRankGetRankData vArg = new C2SMsgReqActivityRankGetRankData();
            // The entry is narrowed to a byte for the request's rank-type field.
            vArg.m_ucRankType = (byte)SendStr.m_vecTypes[0];
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_ACTIVITYRANK_GET_RANKDATA, new object[] { vArg });
        }
    }

    //返回列表
    private void ReceiveMsgActivitRankGetRankData(Packet stPacket)
    {
        // The raw packet goes to the activity panel, which does its own unpacking.
        Mgr.UI.GetPanel<UI_Activity_Dlg>(FrameID.UI_Activity).ReceiveMsgRank(stPacket);
    }


    //神秘卡牌相关接口
    private void ReceiveMsgDecsMyMysteryOpening(Packet stPacket)
    {
        // Each mystery card handler passes the packet unchanged to the ladder panel, fetching the
        // panel again on every call.
        Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).ReceiveMsgDecsMyMysteryOpening(stPacket);
    }
    private void ReceiveMsgNewMysteryRet(Packet stPacket)
    {
        Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).ReceiveMsgNewMysteryRet(stPacket);
    }

    private void ReceiveMsgOpeningMysteryRet(Packet stPacket)
    {
        Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).ReceiveMsgOpeningMysteryRet(stPacket);
    }

    private void ReceiveMsgGetMysteryList(Packet stPacket)
    {
        Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).GetMysteryListInfoRet(stPacket);
    }

    private void ReceiveMsgGetStartOpenMysteryRet(Packet stPacket)
    {
        Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).ReceiveMsgGetStartOpenMysteryRet(stPacket);
    }

    private void ReceiveMsgTakeMysteryrewardRet(Packet stPacket)
    {
        Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).ReceiveMsgTakeMysteryrewardRet(stPacket);
    }

    //天梯相关接口
    //防御战报
    private void ReceiveMsgLadderDefenceInfo(Packet stPacket)
    {
        // Defence reports and season rewards (below) both go to the defend-win panel.
        Mgr.UI.GetPanel<UI_PvPDefendWin_Dlg>(FrameID.UI_PvPDefendWin).ReceiveMsgLadderDefenceInfo(stPacket);
    }


    private void ReceiveMsgLadderRankInPool(Packet stPacket)
    {
        // Rank-in-pool data is shown by the rank panel, not the ladder panel.
        Mgr.UI.GetPanel<UI_Rank_Dlg>(FrameID.UI_Rank).ReceiveMsgLadderRankInPool(stPacket);
    }

    private void ReceiveMsgLadderSeasonReward(Packet stPacket)
    {
        Mgr.UI.GetPanel<UI_PvPDefendWin_Dlg>(FrameID.UI_PvPDefendWin).ReceiveMsgLadderSeasonReward(stPacket);
    }

    public void ReceiveMsgLadderInfo(Packet stPacket)
    {
        // Ladder info, match, battle begin and battle end replies all go to the same ladder panel,
        // each through its own method.
        Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).GetLaddingInfoRet(stPacket);
    }

    public void ReceiveMsgLadderMatch(Packet stPacket)
    {
        Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).GetLaddingMateRet(stPacket);
    }

    public void ReceiveMsgLadderBattleRecord(Packet stPacket)
    {
        // Battle records and season records (below) both go to the fight-history panel.
        Mgr.UI.GetPanel<UI_PVPFightHistory_Dlg>(FrameID.UI_PVPFightHistory).GetLaddingBattleRecordRet(stPacket);
    }

    //天梯晋级相关
    private void ReceiveMsgLadderExamInfo(Packet stPacket)
    {
        // Exam info and exam quit replies both go to the rank-up panel.
        Mgr.UI.GetPanel<UI_PVPRankUp_Dlg>(FrameID.UI_PVPRankUp).ReceiveMsgLadderExamInfo(stPacket);
    }


    private void ReceiveMsgLadderquitExam(Packet stPacket)
    {
        Mgr.UI.GetPanel<UI_PVPRankUp_Dlg>(FrameID.UI_PVPRankUp).ReceiveMsgLadderquitExam(stPacket);
    }


    public void ReceiveMsgLadderSeasonRecord(Packet stPacket)
    {
        Mgr.UI.GetPanel<UI_PVPFightHistory_Dlg>(FrameID.UI_PVPFightHistory).GetLaddingSeasonRecordRet(stPacket);
    }

    public void ReceiveMsgLadderBattleBegin(Packet stPacket)
    {
        Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).GetLaddingBeginRet(stPacket);
    }

    public void ReceiveMsgLadderBattleEnd(Packet stPacket)
    {
        Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).GetLaddingEndRet(stPacket);
    }

    //------------------------充值相关内容-----------------
    /// <summary>
    /// 充值列表
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveMsgGetReloadVer(Packet stPacket)
    {
        // The server sends its current recharge list version, which is compared with the cached
        // one.
        S2CMsgResGetReloadVer SendStr = (S2CMsgResGetReloadVer)PackUtil.Unpack(typeof(S2CMsgResGetReloadVer), stPacket);

        // A different version means the cached list is out of date, so the full list is fetched
        // first. ReceiveMsgGetChargelist_New stores the new version and then calls
        // SendGetActiveDataMsg, so both branches end with an active-data request.
        if (SendStr.m_uiVer != SystemData.m_uiRechargelistVer)
        {
            SendGetsGetChargeListMsg();//充值map列表
        }
        else
        {
            SendGetActiveDataMsg();
        }
    }

    public void ReceiveMsgGetActiveData(Packet stPacket)
    {
        // Receives the per-item charge data and hero pack data for the recharge screens.
        S2CMsgResRechargeGetActiveData SendStr = (S2CMsgResRechargeGetActiveData)PackUtil.Unpack(typeof(S2CMsgResRechargeGetActiveData), stPacket);
        // Both SystemData fields are replaced by the collections from the message.
        SystemData.m_DicChargedata = SendStr.m_vecInfo;
        SystemData.m_DicHeroPackData = SendStr.m_vecHeroPackData;
        // Without a price map no display strings are rebuilt, and each m_strMoneyShow keeps its
        // earlier value.
        if (SdkConector.g_priceMap != null)
        {
            string strMoney;
            //添加格式化判断：
            int index;
            // Walks every charge entry and rebuilds its display price from the price map, keyed by
            // the entry's m_Commodity.
            foreach (KeyValuePair<byte, SystemData.ChargeInfo> DicCharge in SystemData.m_DicChargeInfo)
            {
                if (SdkConector.g_priceMap.ContainsKey(DicCharge.Value.m_Commodity))
                {
                    // The source string is always read fresh from the map, so running this again
                    // does not stack extra spaces.
                    strMoney = SdkConector.g_priceMap[DicCharge.Value.m_Commodity];
                    index = 0;

                    // Counts the leading characters before the first numeric one. For "US$4.99"
                    // the loop stops at '4', so index is 3.
                    foreach (char ch in strMoney)
                    {
                        if (Char.IsNumber(ch))
                        {
                            break;
                        }
                        index++;
                    }

                    // For "US$4.99" this gives "US$ 4.99". A string that starts with a digit gets
                    // a leading space. A string with no digit gets the space at the end, because
                    // index then equals its length.
                    strMoney = strMoney.Insert(index, " ");
                    DicCharge.Value.m_strMoneyShow = strMoney;
                }
            }
        }

        // The VIP recharge view is rebuilt only if it is already open.
        if (Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).actived)
        {
            Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).OpenView();
        }

        // At most one of the two pack panels is refreshed. When neither is open, m_bLoseFlag is
        // set instead.
        if (Mgr.UI.GetPanel<UI_RechargePack_Dlg>(FrameID.UI_RechargePack).actived)
        {
            Mgr.UI.GetPanel<UI_RechargePack_Dlg>(FrameID.UI_RechargePack).ShowUI();
        }
        else if (Mgr.UI.GetPanel<UI_RechargeHeroPack_Dlg>(FrameID.UI_RechargeHeroPack).actived)
        {
            Mgr.UI.GetPanel<UI_RechargeHeroPack_Dlg>(FrameID.UI_RechargeHeroPack).ShowUI();
        }
        else
        {
            SystemData.m_bLoseFlag = true;
        }

        // Set last, once all data is stored and the panels are refreshed.
        m_bCanSendGetRechargeData = true;
    }

    /// <summary>
    /// 充值列表
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveMsgGetChargelist_New(Packet stPacket)
    {
        // Reply to the charge-list request issued when the versions differ.
        S2CMsgResRechargeGetAllInfo SendStr = (S2CMsgResRechargeGetAllInfo)PackUtil.Unpack(typeof(S2CMsgResRechargeGetAllInfo), stPacket);

        // Storing the version lets the next version check compare equal and skip this fetch.
        SystemData.m_uiRechargelistVer = SendStr.m_uiVer;

        // ReceiptVerify is cleared whenever a new list arrives.
        ReceiptVerify.clear();
        m_bHasRechargeList = true;
        // Continues the chain so the active data is loaded after the list.
        SendGetActiveDataMsg();

    }

    /// <summary>
    /// 充值列表
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveMsgGetChargelist(Packet stPacket)
    {
        // Uses the same price-formatting pass as ReceiveMsgGetActiveData, but stores no charge
        // data and touches only the VIP panel.
        CCSMsgResGetChargeList SendStr = (CCSMsgResGetChargeList)PackUtil.Unpack(typeof(CCSMsgResGetChargeList), stPacket);

        if (SdkConector.g_priceMap != null)
        {
            string strMoney;
            //添加格式化判断：
            int index;
            foreach (KeyValuePair<byte, SystemData.ChargeInfo> DicCharge in SystemData.m_DicChargeInfo)
            {
                if (SdkConector.g_priceMap.ContainsKey(DicCharge.Value.m_Commodity))
                {
                    strMoney = SdkConector.g_priceMap[DicCharge.Value.m_Commodity];
                    index = 0;
                    // Finds the first numeric character. The space goes in front of it, or at the
                    // end if the string has no digit.
                    foreach (char ch in strMoney)
                    {
                        if (Char.IsNumber(ch))
                        {
                            break;
                        }
                        index++;
                    }

                    strMoney = strMoney.Insert(index, " ");
                    DicCharge.Value.m_strMoneyShow = strMoney;
                }
            }
        }

        // Refreshes the VIP recharge view only when it is open.
        if (Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).actived)
        {
            Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).OpenView();
        }
    }


    /// <summary>
    /// 领取充值返回
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveMsgActivityReward(Packet stPacket)
    {
        CSMsgResponseActivityReward SendStr = (CSMsgResponseActivityReward)PackUtil.Unpack(typeof(CSMsgResponseActivityReward), stPacket);
        // The response's type byte is read as the request's reward-type enum.
        CSMsgRequestActivityReward.eActivityRewardType eType = (CSMsgRequestActivityReward.eActivityRewardType)SendStr.m_ucType;

        // Only card rewards are handled. Every other type leaves state unchanged.
        switch (eType)
        {
            case CSMsgRequestActivityReward.eActivityRewardType.eART_Card:

                // A reward index that is not a key in m_DicChargeInfo is ignored.
                if (SystemData.m_DicChargeInfo.ContainsKey(SendStr.m_ucIndex))
                {
                    // The A-card flag is the default, so a card index other than S or A also sets
                    // the A-card flag.
                    ActivityWrap.eDayFlagType eType2 = ActivityWrap.eDayFlagType.eDFT_ACard;

                    // Maps the charge entry's own m_ucIndex, not the reply index, to the daily
                    // flag for that card.
                    switch ((SystemData.ChargeInfo.enumChargeCardIndex)SystemData.m_DicChargeInfo[SendStr.m_ucIndex].m_ucIndex)
                    {
                        case SystemData.ChargeInfo.enumChargeCardIndex.eCCI_S:
                            eType2 = ActivityWrap.eDayFlagType.eDFT_SCard;
                            break;
                        case SystemData.ChargeInfo.enumChargeCardIndex.eCCI_A:
                            eType2 = ActivityWrap.eDayFlagType.eDFT_ACard;
                            break;
                    }
                    // Marks the card's daily reward as taken in the everyday flag array, so views
                    // that read this array see it as taken.
                    CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, (ulong)eType2);

                    // Redraws the month card panel if open, passing false to ShowUI.
                    if (Mgr.UI.GetPanel<UI_MonthCard_Dlg>(FrameID.UI_MonthCard).actived)
                    {
                        Mgr.UI.GetPanel<UI_MonthCard_Dlg>(FrameID.UI_MonthCard).ShowUI(false);
                    }
                }
                break;
        }
    }


    /// <summary>
    /// 限时标识
    /// </summary>
    /// <param name="stPacket"></param>
    public void GetLimitFlagRet(Packet stPacket)
    {
        // Stores the server's limit flag in SystemData before any panel redraw, so the redraws
        // read the new value.
        CSMsgNotifyLimitFlag SendStr = (CSMsgNotifyLimitFlag)PackUtil.Unpack(typeof(CSMsgNotifyLimitFlag), stPacket);
        SystemData.m_uiLimitFlag = SendStr.m_uiLimitFlag;

        // The VIP refresh needs both its UI object present and the panel active.
        if (CRechargeVip.Instance().mUI_GetRechargeVip != null)
        {
            if (Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).actived)
            {
                CRechargeVip.Instance().ShowVIPExpUI();
                CRechargeVip.Instance().ShowRechargeInfos(false);
            }
        }

        // Unlike the active-data handler, each pack panel is checked on its own, so several open
        // panels can all be refreshed.
        if (Mgr.UI.GetPanel<UI_RechargePack_Dlg>(FrameID.UI_RechargePack).actived)
        {
            Mgr.UI.GetPanel<UI_RechargePack_Dlg>(FrameID.UI_RechargePack).ShowFirstOrAddReward();
        }

        if (Mgr.UI.GetPanel<UI_RechargeHeroPack_Dlg>(FrameID.UI_RechargeHeroPack).actived)
        {
            Mgr.UI.GetPanel<UI_RechargeHeroPack_Dlg>(FrameID.UI_RechargeHeroPack).ShowFirstOrAddReward();
        }

        if (Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).actived)
        {
            Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).RefreshView();
            // CheckGanGetReward runs only when the add-reward panel is open.
            CBusAct.Instance().CheckGanGetReward();
        }
    }


    /// <summary>
    /// 取消作弊返回
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveMsgCancelCheats(Packet stPacket)
    {
        // Cancel and upgrade replies both go to the same cheats panel.
        CHeroCheats cheats = Mgr.UI.GetPanel<CHeroCheats>(FrameID.FRAME_HEROCHEATS);
        cheats.ReceiveMsgCancelCheats(stPacket);
    }


    /// <summary>
    /// 升级作弊返回
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveMsgUpCheats(Packet stPacket)
    {
        CHeroCheats cheats = Mgr.UI.GetPanel<CHeroCheats>(FrameID.FRAME_HEROCHEATS);
        cheats.ReceiveMsgUpCheats(stPacket);
    }

    public void ReceiveNotifyHorn2(Packet stPacket)
    {
        // A horn notification may carry several messages at once.
        CSMsgNotifyHorn2 rcf = (CSMsgNotifyHorn2)PackUtil.Unpack(typeof(CSMsgNotifyHorn2), stPacket);

        // Loops m_usHornNum times, so that count must not exceed the m_astHornInfo array.
        for (int i = 0; i < rcf.m_usHornNum; i++)
        {
            SystemData.ChatMesasge chatMessage = new SystemData.ChatMesasge();
            // Messages from the player's own account are skipped.
            if (rcf.m_astHornInfo[i].m_uiSrcAccountID == SystemData.uID)
            {
                continue;
            }
            // Messages from senders for which IsLaHei returns true are also skipped.
            if (CreatePlayerChat.GetInstance().IsLaHei(rcf.m_astHornInfo[i].m_uiSrcAccountID))
            {
                continue;
            }
            chatMessage.m_ucFlag1 = rcf.m_astHornInfo[i].m_ucFlag1;
            chatMessage.m_ucFlag2 = rcf.m_astHornInfo[i].m_ucFlag2;
            chatMessage.m_ucSrcLvl = rcf.m_astHornInfo[i].m_ucSrcLvl;
            chatMessage.m_ucSrcVIP = rcf.m_astHornInfo[i].m_ucSrcVIP;
            chatMessage.m_uiTalkID = rcf.m_astHornInfo[i].m_uiTalkID;
            chatMessage.m_uiSrcAccountID = rcf.m_astHornInfo[i].m_uiSrcAccountID;
            chatMessage.m_szSrcName = rcf.m_astHornInfo[i].m_szSrcName;
            chatMessage.m_usContentLen = rcf.m_astHornInfo[i].m_usContentLen;
            chatMessage.m_szContent = rcf.m_astHornInfo[i].m_szContent;
            chatMessage.m_uiUnionID = rcf.m_astHornInfo[i].m_uiUnionID;
            chatMessage.m_unionName = rcf.m_astHornInfo[i].m_unionName;
            // The time shown is the local receive time in HH:mm, not a time sent by the server.
            chatMessage.m_Time = System.DateTime.Now.ToString("HH:mm");
            // A message is both stored in the world chat list and passed to the chat UI only when
            // Contains reports it is not already listed.
            if (SystemData.m_lWorldChatInfo.m_ChatMsg.Contains(chatMessage) == false)
            {
                SystemData.m_lWorldChatInfo.m_ChatMsg.Add(chatMessage);
                CreatePlayerChat.GetInstance().AddChatMsg(chatMessage, CreatePlayerChat.ChatOwner.OtherPeopleChat, CreatePlayerChat.ChatType.WorldChat);
            }
        }
    }

    public void ReceiveVortexBuyBattleCount(Packet stPacket)
    {
        // Battle-count purchase and pass-info replies both go to the vortex panel.
        CVortex vortex = Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX);
        vortex.ReceiveMsgBuyBattleCount(stPacket);
    }

    public void ReceiveVortexPassInfo(Packet stPacket)
    {
        CVortex vortex = Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX);
        vortex.ReceiveMsgPassData(stPacket);
    }

    //------------------------联盟pvp相关内容-----------------

    public void ReceiveUnionPvpFinalFlag(Packet stPacket)
    {
        CSMsgResFinalOpenFlag rcf = (CSMsgResFinalOpenFlag)PackUtil.Unpack(typeof(CSMsgResFinalOpenFlag), stPacket);
        // Stores the union PvP final open flag for later checks.
        SystemData.m_unionPvpFinalOpenFlag = rcf.m_ucOpenFlag;
    }

    public void ReceiveUnionPvpFinalRank(Packet stPacket)
    {
        // Final rank, opponent union, key-team and position replies go to the final panel.
        CUnionPvpFinal UnionPvpFinal = Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL);
        UnionPvpFinal.ReceiveMsgFinalRank(stPacket);
    }

    public void ReceiveNotifyNotifyFinalDispTeam(Packet stPacket)
    {
        // Both union final panels closed means there is nothing to update, so the notification is
        // ignored.
        if (!Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP) && !Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINAL))
        {
            return;
        }
        CSMsgNotifyFinalDispTeam rcf = (CSMsgNotifyFinalDispTeam)PackUtil.Unpack(typeof(CSMsgNotifyFinalDispTeam), stPacket);
        // The notification's fields are copied into a response message so the map panel can use
        // the same handler as the reply to the player's own request.
        CSMsgResFinalDispTeam msg = new CSMsgResFinalDispTeam();
        msg.m_ucAreaIndex = rcf.m_ucAreaIndex;
        msg.m_ucPosIndex = rcf.m_ucPosIndex;
        msg.m_ucTeamID = rcf.m_ucTeamID;
        msg.m_uiAccountID = rcf.m_uiAccountID;

        // The map panel is called even when only the final panel is active.
        Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).OnUnionPvpFinalDispTeamReceived(msg);

        // Only union job values 10 and 5 also re-request the full team list.
        bool bKeyPlayer = SystemData.m_UnionInfo.m_ucJob == 10 || SystemData.m_UnionInfo.m_ucJob == 5;
        if (bKeyPlayer)
        {
            Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).SendMsgGetAllTeam();
        }
    }

    public void ReceiveNotifyNotifyFinalCancelTeam(Packet stPacket)
    {
        if (!Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP) && !Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINAL))
        {
            return;
        }
        CSMsgNotifyFinalCancelTeam rcf = (CSMsgNotifyFinalCancelTeam)PackUtil.Unpack(typeof(CSMsgNotifyFinalCancelTeam), stPacket);
        // Same copy pattern as team dispatch, reusing the map panel's cancel-reply handler.
        CSMsgResFinalCancelTeam msg = new CSMsgResFinalCancelTeam();
        msg.m_ucAreaIndex = rcf.m_ucAreaIndex;
        msg.m_ucPosIndex = rcf.m_ucPosIndex;
        msg.m_ucTeamID = rcf.m_ucTeamID;
        msg.m_uiAccountID = rcf.m_uiAccountID;

        Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).OnUnionPvpFinalCancelTeamReceived(msg);

        // The same job check as for team dispatch decides whether all teams are requested again.
        bool bKeyPlayer = SystemData.m_UnionInfo.m_ucJob == 10 || SystemData.m_UnionInfo.m_ucJob == 5;
        if (bKeyPlayer)
        {
            Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).SendMsgGetAllTeam();
        }
    }

    public void ReceiveNotifyNotifyKeyDispTeam(Packet stPacket)
    {
        if (!Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP) && !Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINAL))
        {
            return;
        }
        // Re-requests the final positions with argument 0 instead of reading data from this
        // notification.
        Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL).SendMsgGetFinalPos(0);

        bool bKeyPlayer = SystemData.m_UnionInfo.m_ucJob == 10 || SystemData.m_UnionInfo.m_ucJob == 5;
        if (bKeyPlayer)
        {
            Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).SendMsgGetAllTeam();
        }
    }

    public void ReceiveNotifyFinalDispRole(Packet stPacket)
    {
        if (!Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP) && !Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINAL))
        {
            return;
        }
        CSMsgNotifyFinalDispRole rcf = (CSMsgNotifyFinalDispRole)PackUtil.Unpack(typeof(CSMsgNotifyFinalDispRole), stPacket);

        // Area and position indexes are taken from the message as they are, so they must fall
        // inside the enemy position arrays.
        CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_astPosInfo[rcf.m_ucAreaIndex].m_astPosData[rcf.m_ucPosIndex].m_uiAttAccountIDLimit = rcf.m_uiDispAccountID;
        // Each open panel is redrawn. The map also refreshes its union team list.
        if (Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP))
        {
            Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).RefreshPvpFinalMap();
            Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).RefreshUnionTeam();
        }
        if (Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINAL))
        {
            Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL).RefreshPosInfo();
        }

    }

    public void ReceiveNotifyNotifyFinalDispPower(Packet stPacket)
    {
        if (!Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP) && !Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINAL))
        {
            return;
        }
        CSMsgNotifyFinalDispPower msg = (CSMsgNotifyFinalDispPower)PackUtil.Unpack(typeof(CSMsgNotifyFinalDispPower), stPacket);

        // Updates the power limit for a whole area. Only the map panel is redrawn.
        CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_astPosInfo[msg.m_ucAreaIndex].m_uiPowerLimit = msg.m_uiDispPower;
        if (Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP))
        {
            Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).RefreshPvpFinalMap();
        }

    }

    public void ReceiveUnionPvpFinalUsedHero(Packet stPacket)
    {
        CUnionPvpFinalMap UnionPvpFinalMap = Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP);
        UnionPvpFinalMap.ReceiveMsgUsedHero(stPacket);
    }
    public void ReceiveNotifyFinalPosStatus(Packet stPacket)
    {
        if (!Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP) && !Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINAL))
        {
            return;
        }
        CSMsgNotifyFinalPosStatus msg = (CSMsgNotifyFinalPosStatus)PackUtil.Unpack(typeof(CSMsgNotifyFinalPosStatus), stPacket);
        // The data singleton applies the position status change itself.
        CUnionPvpFinalData.Instance().ReceiveNotifyFinalPosStatus(msg);
    }

    public void ReceiveUnionPvpFinalOppoUnion(Packet stPacket)
    {
        CUnionPvpFinal UnionPvpFinal = Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL);
        UnionPvpFinal.ReceiveMsgOppoUnion(stPacket);
    }

    public void ReceiveUnionPvpFinalKeyDispTeam(Packet stPacket)
    {
        CUnionPvpFinal UnionPvpFinal = Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL);
        UnionPvpFinal.ReceiveMsgKeyAddTeam(stPacket);
    }

    public void ReceiveUnionPvpFinalSignTeam(Packet stPacket)
    {
        CUnionPvpFinalEditTeam UnionPvpFinalEditTeam = Mgr.UI.GetPanel<CUnionPvpFinalEditTeam>(FrameID.FRAME_UNIONPVPFINALEDITTEAM);
        UnionPvpFinalEditTeam.ReceiveMsgSetMyTeam(stPacket);
    }

    public void ReceiveUnionPvpFinalCancelTeam(Packet stPacket)
    {
        // The reply to the player's own cancel goes to the same map handler as a cancel
        // notification.
        CSMsgResFinalCancelTeam msg = (CSMsgResFinalCancelTeam)PackUtil.Unpack(typeof(CSMsgResFinalCancelTeam), stPacket);
        Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).OnUnionPvpFinalCancelTeamReceived(msg);
    }

    public void ReceiveUnionPvpFinalAllTeam(Packet stPacket)
    {
        CUnionPvpFinalMap UnionPvpFinalMap = Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP);
        // Full team list replies go to the map panel, which also receives the re-requests sent by
        // the notification handlers.
        UnionPvpFinalMap.ReceiveMsgGetAllTeam(stPacket);
    }

    public void ReceiveUnionPvpFinalGetMyTeam(Packet stPacket)
    {
        CUnionPvpFinalShowTeam UnionPvpFinalShowTeam = Mgr.UI.GetPanel<CUnionPvpFinalShowTeam>(FrameID.FRAME_UNIONPVPFINALSHOWTEAM);
        // The player's own team reply goes to the show-team panel.
        UnionPvpFinalShowTeam.ReceiveMsgMyTeam(stPacket);
    }

    public void ReceiveUnionPvpFinalEnd(Packet stPacket)
    {
        // The PvP entry state is cleared before the result is read.
        CPVPEnter.Instance().Clear();
        
        CSMsgResFinalEnd msg = (CSMsgResFinalEnd)PackUtil.Unpack(typeof(CSMsgResFinalEnd), stPacket);

        // Searches the scene for the battle object. The result can be null and is checked only in
        // the failed branch.
        BetterMain betterMain = UnityEngine.Object.FindObjectOfType<BetterMain>();

        // A win opens the win frame and reports BattleWin(0) to the task frame if one exists. A
        // loss calls OnBattleOver(1). Any other value does nothing beyond the clear above.
        switch (msg.m_ucWin)
        {
            case (byte)CSMsgResFinalEnd.enumGroupFinalEnd.eGFE_Win:

                Mgr.UI.Active(FrameID.FRAME_UNIONPVPFINALWIN); 

                TaskFrame tp = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
                if (tp != null)
                {
                    tp.BattleWin(0);
                }
                break;
            case (byte)CSMsgResFinalEnd.enumGroupFinalEnd.eGFE_Failed:

                if (betterMain != null)
                {
                    betterMain.OnBattleOver(1);
                }
                break;
        }
    }

    public void ReceiveUnionPvpFinalStart(Packet stPacket)
    {
        CCSMsgResFinalStart rcf = (CCSMsgResFinalStart)PackUtil.Unpack(typeof(CCSMsgResFinalStart), stPacket);

        // The PvP activity type is set to -1 for a union final battle.
        CPVPEnter.Instance().m_nPVPActTyp = -1;

        CPVPEnter.Instance().m_CompetitorInfo_MoreHero = rcf.Competitor;
        // Both enemy team lists are cleared before they are refilled from the competitor's heroes.
        CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy.Clear();
        CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Clear();
        // Splits heroes in the order Keys returns them: indexes 0-4 go to the first team and 5-19
        // to the second. With 22 heroes that gives 5, 15, and 2 left out.
        int nIndex = 0;
        foreach (int heroID in CPVPEnter.Instance().m_CompetitorInfo_MoreHero.m_heroInfos.Keys)
        {
            if (nIndex < 5)
            {
                CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy.Add(heroID);
            }
            else if (nIndex < 20)
            {
                CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Add(heroID);
            }
            nIndex++;
        }

        // The world map pass ID is set to 5 before the battle globals are set.
        Mgr.Prop.WorldMap.SetPassID(5);

        // The battle type, multi-PvP flag and sub-type are all set before SetRandScene is called.
        SystemGlobal.s_BattleType = BattleType.BaType_PVP;
        SystemGlobal.s_IsMorePvp = true;
        SystemGlobal.s_morePvpBattleType = subMorePvpBattleType.BaType_GroupFinal;
        SetRandScene();

        SelHeroFrame selHero = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
        // Without a hero selection frame the battle is not begun and the resource bar stays open.
        if (selHero != null)
        {
            selHero.OnBattleBegin(true);
            Mgr.UI.DeActive(FrameID.FRAME_RESOURCEBAR);
        }
    }

    public void ReceiveUnionPvpFinalDispPower(Packet stPacket)
    {
        CSMsgResFinalDispPower rcf = (CSMsgResFinalDispPower)PackUtil.Unpack(typeof(CSMsgResFinalDispPower), stPacket);
        // Power and role dispatch replies are unpacked here and passed typed to the map panel.
        Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).OnInputPowerReceived(rcf);
    }

    public void ReceiveUnionPvpFinalDispRole(Packet stPacket)
    {
        CSMsgResFinalDispRole rcf = (CSMsgResFinalDispRole)PackUtil.Unpack(typeof(CSMsgResFinalDispRole), stPacket);
        Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).OnResFinalDisRoleReceived(rcf);
    }

    public void ReceiveUnionPvpFinalDispTeam(Packet stPacket)
    {
        CSMsgResFinalDispTeam rcf = (CSMsgResFinalDispTeam)PackUtil.Unpack(typeof(CSMsgResFinalDispTeam), stPacket);
        // The reply to the player's own team dispatch goes to the same handler as the notification
        // above.
        Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).OnUnionPvpFinalDispTeamReceived(rcf);
    }

    public void ReceiveUnionPvpFinalPos(Packet stPacket)
    {
        CUnionPvpFinal UnionPvpFinal = Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL);
        // Final position data is unpacked by the final panel itself.
        UnionPvpFinal.ReceiveMsgFinalPos(stPacket);
    }

    public void ReceiveUnionPvpRankGet(Packet stPacket)
    {
        CUnionPvpRank UnionPvpRank = Mgr.UI.GetPanel<CUnionPvpRank>(FrameID.FRAME_UNITIONPVPRANK);
        // Rank list and reward replies go to their own union PvP panels.
        UnionPvpRank.ReceiveMsgGetRankList(stPacket);
    }

    public void ReceiveUnionPvpRewardGet(Packet stPacket)
    {
        CUnionPvpReward UnionPvpReward = Mgr.UI.GetPanel<CUnionPvpReward>(FrameID.FRAME_UNITIONPVPREWARD);
        UnionPvpReward.ReceiveUnionPvpRewardGet(stPacket);
    }

    public void ReceiveUnionMoney(Packet stPacket)
    {
        // Union money is unpacked here and passed typed to the union shop.
        CSMsgResponseGetGroupMoney rcf = (CSMsgResponseGetGroupMoney)PackUtil.Unpack(typeof(CSMsgResponseGetGroupMoney), stPacket);
        Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).ReceiveMessageForUnionMoney(rcf);
    }
}
