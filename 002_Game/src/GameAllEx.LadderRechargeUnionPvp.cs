/*
 * Receives server packets for activity ranking, the mystery merchant, the ladder arena, recharge
 * data, horn chat, the vortex, the union war final and union war PVP, and hands each one to its
 * panel or to shared state. Most handlers fetch the owning panel with Mgr.UI.GetPanel and pass it
 * the raw Packet to unpack. The rest unpack here with PackUtil.Unpack and write to SystemData,
 * CPVPEnter or CUnionPvpFinalData before refreshing whichever panels are active. Recharge data
 * loads as a chain: ReceiveMsgGetReloadVer either asks for the full charge list or goes straight
 * to SendGetActiveDataMsg. ReceiveMsgGetChargelist_New also ends in SendGetActiveDataMsg, and
 * ReceiveMsgGetActiveData finishes the chain by setting m_bCanSendGetRechargeData. Most union-war
 * notifications are dropped unless the final map panel or the final panel is active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;
using System.Collections.Generic;
using LitJson;

public partial class GameAllEx : GameBaseAll
{
    #region 排行活动
    /// <summary>
    /// Shows a message tip with the current rank for the two rank types EMAR_NumberOne and
    /// EMAR_Pvp, using text id 14009 or 14010. Any other rank type is ignored and shows nothing.
    /// </summary>
    void ReceiveNtfActivitRankChanged(Packet stPacket)
    {
        S2CMsgNtfActivityRankRankChanged ntf = (S2CMsgNtfActivityRankRankChanged)PackUtil.Unpack(typeof(S2CMsgNtfActivityRankRankChanged), stPacket);
        if (ntf.m_ucRankType == (byte)EMActivityRankType.EMAR_NumberOne)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 14009, ntf.m_ucRankCur);
        }
        else if (ntf.m_ucRankType == (byte)EMActivityRankType.EMAR_Pvp)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 14010, ntf.m_ucRankCur);
        }
    }

    /// <summary>
    /// Follows up on the list of active rank activities by asking the server for rank data on the
    /// first type only. The reply comes back to ReceiveMsgActivitRankGetRankData. If the list is
    /// empty, no request is sent.
    /// </summary>
    void ReceiveMsgActivitRankGetActive(Packet stPacket)
    {
        S2CMsgResActivityRankGetActive ret = (S2CMsgResActivityRankGetActive)PackUtil.Unpack(typeof(S2CMsgResActivityRankGetActive), stPacket);
        // Count is checked first because m_vecTypes[0] would throw on an empty list.
        if (ret.m_vecTypes.Count > 0)
        {
            C2SMsgReqActivityRankGetRankData req = new C2SMsgReqActivityRankGetRankData();
            req.m_ucRankType = ret.m_vecTypes[0];
            AppInvoker.CallServer((ushort)ProtocolDefineServer.EMTYPE_ACTIVITY_RANK, req);
        }
    }

    /// <summary>
    /// Passes the raw packet to the activity dialog, which unpacks it itself.
    /// </summary>
    void ReceiveMsgActivitRankGetRankData(Packet stPacket)
    {
        Mgr.UI.GetPanel<UI_Activity_Dlg>(FrameID.UI_Activity).ReceiveMsgRank(stPacket);
    }

	#endregion 排行活动

	#region 神秘商人

	/// <summary>
	/// 用户获取 神秘商人 订阅的 显示信息
	/// </summary>
	/// <param name="stPacket"></param>
	void ReceiveMsgDecsMyMysteryOpening(Packet stPacket)
	{
		Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).ReceiveMsgDecsMyMysteryOpening(stPacket);
	}

    /// <summary>
    /// This handler and the others in this region all send their packet to UI_PVPLadding_Dlg. Each
    /// calls a different method on it, so any reply parsing is done in the dialog.
    /// </summary>
    void ReceiveMsgNewMysteryRet(Packet stPacket)
    {
        Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).ReceiveMsgNewMysteryRet(stPacket);
    }

	void ReceiveMsgOpeningMysteryRet(Packet stPacket)
	{
		Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).ReceiveMsgOpeningMysteryRet(stPacket);
	}

	void ReceiveMsgGetMysteryList(Packet stPacket)
	{
		Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).GetMysteryListInfoRet(stPacket);
	}

	void ReceiveMsgGetStartOpenMysteryRet(Packet stPacket)
	{
		Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).ReceiveMsgGetStartOpenMysteryRet(stPacket);
	}

	void ReceiveMsgTakeMysteryrewardRet(Packet stPacket)
	{
		Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).ReceiveMsgTakeMysteryrewardRet(stPacket);
	}

	#endregion 神秘商人

	#region 擂台赛
	/// <summary>
	/// Ladder handlers do no work of their own. Defence info and season reward go to the defend-win
	/// panel, rank-in-pool to the rank panel, and exam info and quit-exam to the rank-up panel.
	/// Battle and season records go to the fight-history panel. Info, match, battle begin and
	/// battle end go to the ladder dialog.
	/// </summary>
	void ReceiveMsgLadderDefenceInfo(Packet stPacket)
	{
		Mgr.UI.GetPanel<UI_PvPDefendWin_Dlg>(FrameID.UI_PvPDefendWin).ReceiveMsgLadderDefenceInfo(stPacket);
	}

	void ReceiveMsgLadderRankInPool(Packet stPacket)
	{
		Mgr.UI.GetPanel<UI_Rank_Dlg>(FrameID.UI_Rank).ReceiveMsgLadderRankInPool(stPacket);
	}

	void ReceiveMsgLadderSeasonReward(Packet stPacket)
	{
		Mgr.UI.GetPanel<UI_PvPDefendWin_Dlg>(FrameID.UI_PvPDefendWin).ReceiveMsgLadderSeasonReward(stPacket);
	}

    public void ReceiveMsgLadderInfo(Packet stPacket)
    {
        Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).GetLaddingInfoRet(stPacket);
    }

    public void ReceiveMsgLadderMatch(Packet stPacket)
    {
        Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).GetLaddingMateRet(stPacket);
    }

    public void ReceiveMsgLadderBattleRecord(Packet stPacket)
    {
        Mgr.UI.GetPanel<UI_PVPFightHistory_Dlg>(FrameID.UI_PVPFightHistory).GetLaddingBattleRecordRet(stPacket);
    }

    void ReceiveMsgLadderExamInfo(Packet stPacket)
    {
        Mgr.UI.GetPanel<UI_PVPRankUp_Dlg>(FrameID.UI_PVPRankUp).ReceiveMsgLadderExamInfo(stPacket);
    }

    void ReceiveMsgLadderquitExam(Packet stPacket)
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
	#endregion 擂台赛

	/// <summary>
	/// Compares the server's recharge-list version with the cached SystemData.m_uiRechargelistVer.
	/// If the two differ, it asks for the whole charge list, whose reply stores the new version and
	/// then requests active data. If they match, the list is skipped and active data is requested
	/// directly.
	/// </summary>
	public void ReceiveMsgGetReloadVer(Packet stPacket)
	{
		S2CMsgResGetReloadVer ret = (S2CMsgResGetReloadVer)PackUtil.Unpack(typeof(S2CMsgResGetReloadVer), stPacket);
		
		if(ret.m_uiVer != SystemData.m_uiRechargelistVer)
		{
			SendGetsGetChargeListMsg();
		}
		else
		{
			SendGetActiveDataMsg();
		}
	}

	/// <summary>
	/// Stores the active charge data and hero pack data in SystemData. It then rebuilds the display
	/// price of each known charge item from the SDK price map and refreshes whichever recharge
	/// panels are open.
	/// </summary>
	public void ReceiveMsgGetActiveData(Packet stPacket)
	{
		S2CMsgResRechargeGetActiveData ret = (S2CMsgResRechargeGetActiveData)PackUtil.Unpack(typeof(S2CMsgResRechargeGetActiveData), stPacket);
		SystemData.m_DicChargedata = ret.m_vecInfo;
		SystemData.m_DicHeroPackData = ret.m_vecHeroPackData;
		// g_priceMap can be null, for example before the store prices have arrived, so display
		// strings are only rebuilt when it exists.
		if(SdkConector.g_priceMap != null)
		{
			foreach(KeyValuePair<byte,SystemData.ChargeInfo> kvp in SystemData.m_DicChargeInfo)
			{
				if(SdkConector.g_priceMap.ContainsKey(kvp.Value.m_Commodity))
				{
					string moneyShow = SdkConector.g_priceMap[kvp.Value.m_Commodity];
					// begin ends at the index of the first numeric character, and a space is
					// inserted there to split the currency prefix from the amount. Example:
					// "$4.99" gives begin = 1 and becomes "$ 4.99". If the price has no digit at
					// all, begin equals the length and the space is added at the end.
					int begin=0;
					foreach(char c in moneyShow)
					{
						if(char.IsNumber(c))
							break;
						begin++;
					}
					moneyShow = moneyShow.Insert(begin," ");
					kvp.Value.m_strMoneyShow = moneyShow;
				}
			}	
		}

		if(Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).actived)
		{
			Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).OpenView();
		}

		// else-if makes the pack panel take priority: when it is active the hero pack panel is not
		// refreshed, even if that one is also open.
		if(Mgr.UI.GetPanel<UI_RechargePack_Dlg>(FrameID.UI_RechargePack).actived)
		{
			Mgr.UI.GetPanel<UI_RechargePack_Dlg>(FrameID.UI_RechargePack).ShowUI();
		}
		else if(Mgr.UI.GetPanel<UI_RechargeHeroPack_Dlg>(FrameID.UI_RechargeHeroPack).actived)
		{
			Mgr.UI.GetPanel<UI_RechargeHeroPack_Dlg>(FrameID.UI_RechargeHeroPack).ShowUI();
		}
		else
		{
			// Set only when neither pack panel is active to take the new data.
			SystemData.m_bLoseFlag = true;
		}

		// Set at the end of every reply, whatever happened with the panels above, so another
		// recharge-data request is allowed.
		m_bCanSendGetRechargeData = true;
	}

	/// <summary>
	/// Reply to the full charge-list request. It records the list version so later
	/// ReceiveMsgGetReloadVer checks can skip the download when nothing changed. It then clears
	/// ReceiptVerify, marks the list as present and goes on to request active data.
	/// </summary>
	public void ReceiveMsgGetChargelist_New(Packet stPacket)
	{
		S2CMsgResRechargeGetAllInfo ret = (S2CMsgResRechargeGetAllInfo)PackUtil.Unpack(typeof(S2CMsgResRechargeGetAllInfo), stPacket);
		SystemData.m_uiRechargelistVer = ret.m_uiVer;

		ReceiptVerify.clear();
		m_bHasRechargeList = true;

		SendGetActiveDataMsg();
	}
	
	/// <summary>
	/// Rebuilds the display prices of the charge entries already held in
	/// SystemData.m_DicChargeInfo, using the same first-digit space insertion as
	/// ReceiveMsgGetActiveData. It then reopens the recharge VIP view if that panel is active.
	/// </summary>
	public void ReceiveMsgGetChargelist(Packet stPacket)
	{
		CCSMsgResGetChargeList ret = (CCSMsgResGetChargeList)PackUtil.Unpack(typeof(CCSMsgResGetChargeList), stPacket);

		if(SdkConector.g_priceMap != null)
		{
			foreach(KeyValuePair<byte,SystemData.ChargeInfo> kvp in SystemData.m_DicChargeInfo)
			{
				if(SdkConector.g_priceMap.ContainsKey(kvp.Value.m_Commodity))
				{
					string moneyShow = SdkConector.g_priceMap[kvp.Value.m_Commodity];
					int begin=0;
					foreach(char c in moneyShow)
					{
						if(char.IsNumber(c))
							break;
						begin++;
					}
					moneyShow = moneyShow.Insert(begin," ");
					kvp.Value.m_strMoneyShow = moneyShow;
				}
			}	
		}
		if(Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).actived)
		{
			Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).OpenView();
		}
	}
	
	/// <summary>
	/// Only the eARV_Day reward type is handled. eARV_Activity, eARV_PurVip and any unknown type
	/// fall through and do nothing.
	/// </summary>
	public void ReceiveMsgActivityReward(Packet stPacket)
	{
		CSMsgResponseActivityReward msg = (CSMsgResponseActivityReward)PackUtil.Unpack(typeof(CSMsgResponseActivityReward), stPacket);
		switch((CSMsgRequestActivityReward.eActivityRewardType)msg.m_ucType)
		{
		case CSMsgRequestActivityReward.eActivityRewardType.eARV_Day:
		{
			// m_ucIndex from the message is a key into m_DicChargeInfo, and the stored entry's own
			// m_ucIndex decides the card type. An unknown key makes the reward reply do nothing.
			if(SystemData.m_DicChargeInfo.ContainsKey(msg.m_ucIndex))
			{
				// Defaults to eDFT_ACard, so a card index that is neither eCCI_S nor eCCI_A still
				// sets the A-card flag.
				ActivityWrap.eDayFlagType type = ActivityWrap.eDayFlagType.eDFT_ACard;
				switch( (SystemData.ChargeInfo.enumChargeCardIndex)SystemData.m_DicChargeInfo[msg.m_ucIndex].m_ucIndex )
				{
				case SystemData.ChargeInfo.enumChargeCardIndex.eCCI_S:
					{
						type = ActivityWrap.eDayFlagType.eDFT_SCard;
					}break;
				case SystemData.ChargeInfo.enumChargeCardIndex.eCCI_A:
					{
						type = ActivityWrap.eDayFlagType.eDFT_ACard;
					}break;
				default:
					break;
				}
				
				//更改标志数据
				CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, (ulong)((int)type));
				
				//刷新界面
				if(Mgr.UI.GetPanel<UI_MonthCard_Dlg>(FrameID.UI_MonthCard).actived)
				{
					// false is passed to ShowUI when refreshing the month card panel after the
					// daily flag changes.
					Mgr.UI.GetPanel<UI_MonthCard_Dlg>(FrameID.UI_MonthCard).ShowUI(false);
				}
			}
			break;
		}
		case CSMsgRequestActivityReward.eActivityRewardType.eARV_Activity:
		case CSMsgRequestActivityReward.eActivityRewardType.eARV_PurVip:
		default:
			break;
		}
	}
	
	/// <summary>
	/// Stores the new limit flag and then checks each of four panels on its own, not through
	/// else-if, so every open recharge-related panel redraws against the new flag.
	/// </summary>
	public void GetLimitFlagRet( Packet stPacket)
	{
		CSMsgNotifyLimitFlag msg = (CSMsgNotifyLimitFlag)PackUtil.Unpack(typeof(CSMsgNotifyLimitFlag), stPacket );
		SystemData.m_uiLimitFlag= msg.m_uiLimitFlag;
		
		// The VIP panel is refreshed only when its mUI_GetRechargeVip view exists and the frame is
		// active.
		if(CRechargeVip.Instance().mUI_GetRechargeVip != null && Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).actived)
		{
			CRechargeVip.Instance().ShowVIPExpUI();
			CRechargeVip.Instance().ShowRechargeInfos(false);
		}
		
		if(Mgr.UI.GetPanel<UI_RechargePack_Dlg>(FrameID.UI_RechargePack).actived)
		{
			Mgr.UI.GetPanel<UI_RechargePack_Dlg>(FrameID.UI_RechargePack).ShowFirstOrAddReward();
		}

		if(Mgr.UI.GetPanel<UI_RechargeHeroPack_Dlg>(FrameID.UI_RechargeHeroPack).actived)
		{
			Mgr.UI.GetPanel<UI_RechargeHeroPack_Dlg>(FrameID.UI_RechargeHeroPack).ShowFirstOrAddReward();
		}

		if(Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).actived)
		{
			Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).RefreshView();
			// CheckGanGetReward runs only when the add-reward panel is active, after that panel
			// has redrawn.
			CBusAct.Instance().CheckGanGetReward();
		}
	}
	
	// 消除作弊
	public void ReceiveMsgCancelCheats(Packet stPacket)
	{
		// GetPanel's result is used without a null check here, and the panel unpacks the packet.
		CHeroCheats heroCheats = Mgr.UI.GetPanel<CHeroCheats>(FrameID.FRAME_HEROCHEATS);
		heroCheats.ReceiveMsgCancelCheats(stPacket);
	}
	
	// 添加作弊
	public void ReceiveMsgUpCheats(Packet stPacket)
	{
		CHeroCheats heroCheats = Mgr.UI.GetPanel<CHeroCheats>(FrameID.FRAME_HEROCHEATS);
		heroCheats.ReceiveMsgUpCheats(stPacket);
	}
	
	/// <summary>
	/// Turns each horn (world broadcast) entry into a chat message and adds it to the world chat
	/// list and the chat display. Entries from the player's own account, and from accounts for
	/// which IsLaHei returns true, are skipped. The loop bound m_usHornNum must not exceed the
	/// length of m_astHornInfo.
	/// </summary>
	public void ReceiveNotifyHorn2(Packet stPacket)
	{
		CSMsgNotifyHorn2 msg = (CSMsgNotifyHorn2)PackUtil.Unpack(typeof(CSMsgNotifyHorn2), stPacket );
		for(int i = 0; i < msg.m_usHornNum; i ++)
		{
			SystemData.ChatMesasge chatMsg = new SystemData.ChatMesasge();
			if (msg.m_astHornInfo[i].m_uiSrcAccountID == SystemData.uID)			continue;
			if (CreatePlayerChat.GetInstance().IsLaHei(msg.m_astHornInfo[i].m_uiSrcAccountID))	continue;
			chatMsg.m_ucFlag1		=	msg.m_astHornInfo[i].m_ucFlag1;
			chatMsg.m_ucFlag2		=	msg.m_astHornInfo[i].m_ucFlag2;
			chatMsg.m_ucSrcLvl		=	msg.m_astHornInfo[i].m_ucSrcLvl;
			chatMsg.m_ucSrcVIP		=	msg.m_astHornInfo[i].m_ucSrcVIP;
			chatMsg.m_uiTalkID		=	msg.m_astHornInfo[i].m_uiTalkID;
			chatMsg.m_uiSrcAccountID=	msg.m_astHornInfo[i].m_uiSrcAccountID;
			chatMsg.m_szSrcName		=	msg.m_astHornInfo[i].m_szSrcName;
			chatMsg.m_usContentLen	=	msg.m_astHornInfo[i].m_usContentLen;
			chatMsg.m_szContent		=	msg.m_astHornInfo[i].m_szContent;
			chatMsg.m_uiUnionID		=	msg.m_astHornInfo[i].m_uiUnionID;
			chatMsg.m_unionName		=	msg.m_astHornInfo[i].m_unionName;
			// The timestamp is the local receive time as hours and minutes, not a time sent by the
			// server.
			chatMsg.m_Time			=	System.DateTime.Now.ToString("HH:mm");
			// Contains uses ChatMesasge's equality, so whether a repeat broadcast is kept out
			// depends on how that type compares instances. The message goes to the display only
			// when it was newly added to the list.
			if (!SystemData.m_lWorldChatInfo.m_ChatMsg.Contains(chatMsg))
			{
				SystemData.m_lWorldChatInfo.m_ChatMsg.Add(chatMsg);
				
				CreatePlayerChat.GetInstance().AddChatMsg(chatMsg, CreatePlayerChat.ChatOwner.OtherPeopleChat, CreatePlayerChat.ChatType.WorldChat);

			}
			
		}
	}

	/// <summary>
	/// 收到虚空试炼-使用的次数响应数据,打开购买次数
	/// </summary>
	/// <param name="stPacket"></param>
	/// <time>2015-5-14</time>
	public void ReceiveVortexBuyBattleCount(Packet stPacket)
	{
		// The vortex panel unpacks the packet itself.
		CVortex vortex = Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX);
		vortex.ReceiveMsgBuyBattleCount(stPacket);
	}

	/// <summary>
	/// 收到某关卡当前星数的响应信息，打开扫荡界面
	/// </summary>
	/// <param name="stPacket"></param>
	/// <time>2015-5-14</time>
	public void ReceiveVortexPassInfo(Packet stPacket)
	{
		CVortex vortex = Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX);
		vortex.ReceiveMsgPassData(stPacket);
	}

    #region 公会战
    #region pve
    /// <summary>
    /// 10002	获取公会战的开关信息		CSMsgResGetFlag 	返回玩家的隐身状态信息
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveUnionPvpFinalFlag(Packet stPacket)
    {
        // Only stores the open flag in SystemData.m_unionPvpFinalOpenFlag, with no UI refresh.
        CSMsgResFinalOpenFlag ret = (CSMsgResFinalOpenFlag)PackUtil.Unpack(typeof(CSMsgResFinalOpenFlag), stPacket);
        SystemData.m_unionPvpFinalOpenFlag = ret.m_ucOpenFlag;
    }

    /// <summary>
    /// 10069      获取成就排名        CSMsgResGetFinalArm     服务器返回成就排名
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveUnionPvpFinalRank(Packet stPacket)
    {
        CUnionPvpFinal Ret = Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL);
        Ret.ReceiveMsgFinalRank(stPacket);
    }
    /// <summary>
    ///    通知公会战对战表公会主动派遣角色 CSMsgNotifyFinalDispTeam 通知对战表上的公会布下了天罗地网
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveNotifyNotifyFinalDispTeam(Packet stPacket)
    {
        // Notifications are ignored unless the map or the final panel is open.
        if(!Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP) && !Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINAL))
        {
            return ;
        }
        CSMsgNotifyFinalDispTeam ntf = (CSMsgNotifyFinalDispTeam)PackUtil.Unpack(typeof(CSMsgNotifyFinalDispTeam), stPacket);
        // Copies the notification into a response-shaped message so the map panel handles other
        // players' deployments the same way as the player's own reply in
        // ReceiveUnionPvpFinalDispTeam.
        CSMsgResFinalDispTeam msg = new CSMsgResFinalDispTeam();
        msg.m_ucAreaIndex = ntf.m_ucAreaIndex;
        msg.m_ucPosIndex = ntf.m_ucPosIndex;
        msg.m_ucTeamID = ntf.m_ucTeamID;
        msg.m_uiAccountID = ntf.m_uiAccountID;
        Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).OnUnionPvpFinalDispTeamReceived(msg);
        
        // Chairman and vice-chairman then reload every team so their overview includes the change.
        // Other members rely only on the incremental update above.
        bool bIsLeader = SystemData.m_UnionInfo.m_ucJob == (byte)EMGJob.EMGJOB_CHAIRMAN || SystemData.m_UnionInfo.m_ucJob == (byte)EMGJob.EMGJOB_VCCHIARMAN;
        if (bIsLeader)
        {
            Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).SendMsgGetAllTeam();
        }
    }
    /// <summary>
    ///   通知公会战对战表公会主动撤退角色 CSMsgNotifyFinalCancelTeam 通知对战表上的公会撤回部署的角色
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveNotifyNotifyFinalCancelTeam(Packet stPacket)
    {
        if (!Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP) && !Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINAL))
        {
            return;
        }
        CSMsgNotifyFinalCancelTeam ntf = (CSMsgNotifyFinalCancelTeam)PackUtil.Unpack(typeof(CSMsgNotifyFinalCancelTeam), stPacket);
        // Same copy as the deploy notification, so withdrawals by others follow the path of the
        // player's own ReceiveUnionPvpFinalCancelTeam reply.
        CSMsgResFinalCancelTeam msg = new CSMsgResFinalCancelTeam();
        msg.m_ucAreaIndex = ntf.m_ucAreaIndex;
        msg.m_ucPosIndex = ntf.m_ucPosIndex;
        msg.m_ucTeamID = ntf.m_ucTeamID;
        msg.m_uiAccountID = ntf.m_uiAccountID;
        Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).OnUnionPvpFinalCancelTeamReceived(msg);

        bool bIsLeader = SystemData.m_UnionInfo.m_ucJob == (byte)EMGJob.EMGJOB_CHAIRMAN || SystemData.m_UnionInfo.m_ucJob == (byte)EMGJob.EMGJOB_VCCHIARMAN;
        if (bIsLeader)
        {
            Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).SendMsgGetAllTeam();
        }
    }
    /// <summary>
    ///     通知公会战所有所有部署 CSMsgNotifyFinalDispTeam 通知对战表上的公会布下了天罗地网
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveNotifyNotifyKeyDispTeam(Packet stPacket)
    {
        if (!Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP) && !Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINAL))
        {
            return;
        }
        // Re-requests final position data with argument 0 rather than applying a delta, then lets
        // leaders reload every team.
        Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL).SendMsgGetFinalPos(0);
        bool bIsLeader = SystemData.m_UnionInfo.m_ucJob == (byte)EMGJob.EMGJOB_CHAIRMAN || SystemData.m_UnionInfo.m_ucJob == (byte)EMGJob.EMGJOB_VCCHIARMAN;
        if (bIsLeader)
        {
            Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).SendMsgGetAllTeam();
        }        
    }
    
    /// <summary>
    ///   通知公会战对战表玩家指派的上场角色  CSMsgNotifyFinalDispRole
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveNotifyFinalDispRole(Packet stPacket)
    {
        if (!Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP) && !Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINAL))
        {
            return;
        }
        CSMsgNotifyFinalDispRole msg = (CSMsgNotifyFinalDispRole)PackUtil.Unpack(typeof(CSMsgNotifyFinalDispRole), stPacket);
        // Writes the assigned account straight into the cached enemy position table. Area and
        // position indices from the server must lie inside m_astPosInfo and m_astPosData, or this
        // throws.
        CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_astPosInfo[msg.m_ucAreaIndex].m_astPosData[msg.m_ucPosIndex].m_uiAttAccountIDLimit = msg.m_uiDispAccountID;
        // Each panel is refreshed only if it is active, because either one alone may have passed
        // the guard above.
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
    /// <summary>
    ///10330      通知公会战包围圈的战斗力       CSMsgNotifyFinalDispPower  通知公会战包围圈的战斗力
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveNotifyNotifyFinalDispPower(Packet stPacket)
    {
        if (!Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP) && !Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINAL))
        {
            return;
        }
        CSMsgNotifyFinalDispPower msg = (CSMsgNotifyFinalDispPower)PackUtil.Unpack(typeof(CSMsgNotifyFinalDispPower), stPacket);
        // Stores the power limit for the whole area in the enemy table. Only the map shows this
        // value, so only the map is refreshed.
        CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_astPosInfo[msg.m_ucAreaIndex].m_uiPowerLimit = msg.m_uiDispPower;
        if (Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP))
        {
            Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).RefreshPvpFinalMap();
        }        
    }

    /// <summary>
    ///10061	查询角色已使用的次数	CSMsgResGetUsedHero	角色已使用的次数
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveUnionPvpFinalUsedHero(Packet stPacket)
    {
        CUnionPvpFinalMap Ret = Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP);
        Ret.ReceiveMsgUsedHero(stPacket);
    }

    /// <summary>
    ///  10020	通知区域状态	CSMsgNotifyFinalPosStatus	通知包围圈状态，开始，结束等
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveNotifyFinalPosStatus(Packet stPacket)
    {
        // State changes go to CUnionPvpFinalData, which decides what to update.
        if (!Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP) && !Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINAL))
        {
            return;
        }
        CSMsgNotifyFinalPosStatus msg = (CSMsgNotifyFinalPosStatus)PackUtil.Unpack(typeof(CSMsgNotifyFinalPosStatus), stPacket);
        CUnionPvpFinalData.Instance().ReceiveNotifyFinalPosStatus(msg);
    }

    /// <summary>
    ///10059	查询对手的工会及信息	CSMsgResGetOppoUnion	查询对手的工会及信息
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveUnionPvpFinalOppoUnion(Packet stPacket)
    {
        CUnionPvpFinal Ret = Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL);
        Ret.ReceiveMsgOppoUnion(stPacket);
    }

    /// <summary>
    /// 10010	按键部署回复	CSMsgResGetDispTeam	按键部署回复
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveUnionPvpFinalKeyDispTeam(Packet stPacket)
    {
        CUnionPvpFinal Ret = Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL);
        Ret.ReceiveMsgKeyAddTeam(stPacket);
    }

    /// <summary>
    /// 10004	report point big officials receive hero data Hero_data CSMsgResGetSignTeam	Specify big data returned
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveUnionPvpFinalSignTeam(Packet stPacket)
    {
        CUnionPvpFinalEditTeam Ret = Mgr.UI.GetPanel<CUnionPvpFinalEditTeam>(FrameID.FRAME_UNIONPVPFINALEDITTEAM);
        Ret.ReceiveMsgSetMyTeam(stPacket);
    }

    /// <summary>
    /// 10021个人撤回武将、	CSMsgResFinalCancelTeam	撤回武将
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveUnionPvpFinalCancelTeam(Packet stPacket)
    {
        // Response to the player's own withdrawal. It has no active-panel guard and is applied to
        // the map panel directly.
        CSMsgResFinalCancelTeam msg = (CSMsgResFinalCancelTeam)PackUtil.Unpack(typeof(CSMsgResFinalCancelTeam), stPacket);
        Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).OnUnionPvpFinalCancelTeamReceived(msg);
    }
    
    /// <summary>
    /// 10002	查询所有上场武将	CSMsgResFinalAllTeam
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveUnionPvpFinalAllTeam(Packet stPacket)
    {
        CUnionPvpFinalMap Ret = Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP);
        Ret.ReceiveMsgGetAllTeam(stPacket);
    }

    /// <summary>
    /// 10017	返回对战表各区域角色配置信息	CSMsgResFinalDispRole
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveUnionPvpFinalGetMyTeam(Packet stPacket)
    {
        CUnionPvpFinalShowTeam Ret = Mgr.UI.GetPanel<CUnionPvpFinalShowTeam>(FrameID.FRAME_UNIONPVPFINALSHOWTEAM);
        Ret.ReceiveMsgMyTeam(stPacket);
    }


    /// <summary>
    ///10051	区域战斗结束	CSMsgNotifyFinalEnd	区域战结束广播给战斗双方
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveUnionPvpFinalEnd(Packet stPacket)
    {
        // CPVPEnter battle state is cleared before the result is read, on every outcome.
        CPVPEnter.Instance().Clear();        
		CSMsgResFinalEnd msg = (CSMsgResFinalEnd)PackUtil.Unpack(typeof(CSMsgResFinalEnd), stPacket);
        BetterMain bm = GameObject.FindObjectOfType<BetterMain>();
        // eGFE_Win opens the win frame and reports BattleWin(0) to the task frame if it exists.
        // eGFE_Failed ends the battle through BetterMain with 1, if one is in the scene.
        // eGFE_Unknown and other values do nothing beyond the clear above.
        switch ((CSMsgResFinalEnd.enumGroupFinalEnd)msg.m_ucWin)
        {
            case CSMsgResFinalEnd.enumGroupFinalEnd.eGFE_Unknown:
                break;
            case CSMsgResFinalEnd.enumGroupFinalEnd.eGFE_Win:
                Mgr.UI.Active(FrameID.FRAME_UNIONPVPFINALWIN, null, true, eUIPrioType.Prio_Default);
                TaskFrame taskframe = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
                if (taskframe != null)
                {
                    taskframe.BattleWin(0);
                }
                break;
            case CSMsgResFinalEnd.enumGroupFinalEnd.eGFE_Failed:
                if (bm != null)
                {
                    bm.OnBattleOver(1);
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 10050	开始战斗通知	CCSMsgResFinalStart
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveUnionPvpFinalStart(Packet stPacket)
    {
        // Sets up a multi-hero PVP battle against the union-war opponent. Enemy hero ids are split
        // by key enumeration order: the first 5 go to the first team and the next 15 to the
        // second. Any further ids are dropped, so 23 heroes give 5, 15 and 3 unused.
        CCSMsgResFinalStart msg = (CCSMsgResFinalStart)PackUtil.Unpack(typeof(CCSMsgResFinalStart), stPacket);
        // m_nPVPActTyp is reset to -1 and both enemy lists are cleared, so data left from an
        // earlier PVP cannot mix into this one.
        CPVPEnter.Instance().m_nPVPActTyp = -1;
        CPVPEnter.Instance().m_CompetitorInfo_MoreHero = msg.Competitor;
        CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy.Clear();
        CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Clear();
        int i = 0;
        foreach (int nheroID in CPVPEnter.Instance().m_CompetitorInfo_MoreHero.m_heroInfos.Keys)
        {
            if (i < 5)
            {
                CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy.Add(nheroID);
            }
            else if (i < 20)
            {
                CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Add(nheroID);
            }
            i++;
        }
        // Pass id 5 and the global battle type flags are set before SetRandScene and before the
        // hero-select frame starts the battle.
        Mgr.Prop.WorldMap.SetPassID(5);
        SystemGlobal.s_BattleType = BattleType.BaType_PVP;
        SystemGlobal.s_IsMorePvp = true;
        SystemGlobal.s_morePvpBattleType = subMorePvpBattleType.BaType_GroupFinal;
        SetRandScene();

        SelHeroFrame selHeroFr = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
        // Without the select-hero frame the battle never starts, and the resource bar stays
        // visible.
        if (selHeroFr == null) { return; }
        selHeroFr.OnBattleBegin(true);
        Mgr.UI.DeActive(FrameID.FRAME_RESOURCEBAR);
    }
    /// <summary>
    ///  10030	查询指派武将时的设定武力（包含自己派的武将及别人的武将）	CSMsgResFinalDispPower	查询指派武将时的设定武力（包含自己派的武将及别人的武将）
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveUnionPvpFinalDispPower(Packet stPacket)
    {
        CSMsgResFinalDispPower msg = (CSMsgResFinalDispPower)PackUtil.Unpack(typeof(CSMsgResFinalDispPower), stPacket);
        Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).OnInputPowerReceived(msg);
    }
    /// <summary>
    ///   10011	玩家主动指派武将	CSMsgResFinalDispRole	玩家主动指派武将....
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveUnionPvpFinalDispRole(Packet stPacket)
    {
        CSMsgResFinalDispRole msg = (CSMsgResFinalDispRole)PackUtil.Unpack(typeof(CSMsgResFinalDispRole), stPacket);
        Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).OnResFinalDisRoleReceived(msg);
    }
    
    /// <summary>
    ///   10008	玩家主动派遣武将与撤退	CSMsgResFinalDispTeam	玩家主动派遣武将与撤退 ....
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveUnionPvpFinalDispTeam(Packet stPacket)
    {
        CSMsgResFinalDispTeam msg = (CSMsgResFinalDispTeam)PackUtil.Unpack(typeof(CSMsgResFinalDispTeam), stPacket);
        Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).OnUnionPvpFinalDispTeamReceived(msg);
    }
    /// <summary>
    /// 10006	查询当前成就排名	CSMsgResTriggerArmRank	查询当前成就排名 
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveUnionPvpFinalPos(Packet stPacket)
    {
        CUnionPvpFinal ret = Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL);
        ret.ReceiveMsgFinalPos(stPacket);
    }
    #endregion

    #region pvp
    /// <summary>
    ///10063	获取公会战排在手段		CSMsgResGetRank		获取公会战排名情况
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveUnionPvpRankGet(Packet stPacket)
    {
        // The rank panel unpacks the packet itself.
        CUnionPvpRank ret = Mgr.UI.GetPanel<CUnionPvpRank>(FrameID.FRAME_UNITIONPVPRANK);
        ret.ReceiveMsgGetRankList(stPacket);
    }

    /// <summary>
    /// 10065	领取战功		CSMsgResGetReward		领取战功结果
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveUnionPvpRewardGet(Packet stPacket)
    {
        CUnionPvpReward ret = Mgr.UI.GetPanel<CUnionPvpReward>(FrameID.FRAME_UNITIONPVPREWARD);
        ret.ReceiveUnionPvpRewardGet(stPacket);
    }
    #endregion

    #region Union Money For UnionShop
    /// <summary>
    /// 联盟公会貂蝉币
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveUnionMoney(Packet stPacket)
    {
        // Unlike most handlers here, this one unpacks the message and passes the decoded object to
        // the shop panel.
        CSMsgResponseGetGroupMoney helper = (CSMsgResponseGetGroupMoney)PackUtil.Unpack(typeof(CSMsgResponseGetGroupMoney), stPacket);
        Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).ReceiveMessageForUnionMoney(helper);
    }
    #endregion
    #endregion
}
