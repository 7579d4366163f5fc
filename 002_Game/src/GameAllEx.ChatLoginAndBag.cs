/*
 * Handles server packets for daily resets, sweeps, account freezes, chat, login, hero lists and
 * bag changes. Each handler unpacks its packet with PackUtil.Unpack into a typed message, updates
 * static state in SystemData and SystemGlobal, and then refreshes only the panels that Mgr.UI
 * reports as active. ChangeBag_ReceiveEvent shares a running item tally (m_ItemIDAndItemNumInfos)
 * with the GetItemTime coroutine and with playItemNumEffect, and bGetItemStart keeps that
 * coroutine to a single start. Login_ReceiveEvent sets SystemData.isLogin and starts the hello
 * timer. The confirm callback of the freeze notice clears isLogin and returns to the login scene.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

using System.Linq;
using ProtoBuf;
using MisaVia;
using UnitySystemConf;
using LitJson;
using System;
using System.Linq;


public partial class GameAllEx
	: UnitySystemConf.GameBaseAll
{
	/// <summary>
	/// Only the day reset changes data inside the switch. Month, week and unknown types skip
	/// straight past it. Every step after the switch runs for all reset types: the PVP, group
	/// battle, ladder and rank-match requests, the task counter reset, the share flag and the
	/// open-server day count.
	/// </summary>
	public void ReceiveNotifyResetData(Packet stPacket)
	{
		CSMsgNotifyResetData msg = (CSMsgNotifyResetData)PackUtil.Unpack(typeof(CSMsgNotifyResetData), stPacket);

		switch ((CSMsgNotifyResetData.ResetType)msg.m_ucResetType)
		{
		case CSMsgNotifyResetData.ResetType.eRT_Day:
			// Clears the stored boss tower damage on every hero in m_heroInfos, so the new day
			// starts each hero at 0.
			foreach (SystemData.HeroKeyInfo pHero in SystemData.m_heroInfos.Values)
			{
				pHero.m_uiBossTowerHurtHP = 0;
			}

			//每日重置竞技场次数
			SystemData.m_ucPVPCount = 0;

			//每日自由招唤次数
			CData_Luckdraw_Element pLuckdrawValue = CData_Luckdraw.GetInstance().GetValue_ByLuckdrawType(1);
			// The free draw count for luckdraw type 1 changes only when its config row exists;
			// otherwise the panel keeps its old value. The byte cast means a configured m_Freetime
			// above 255 would wrap.
			if (pLuckdrawValue.GetError() == false)
			{
				Mgr.UI.GetPanel<UI_HeroLuckDraw>(FrameID.FRAME_BAR).NormalFreeCount = (byte)pLuckdrawValue.m_Freetime;
			}

			Mgr.Prop.WorldMap.InitEctypeCount();
            //每日重置活动兑换的数据
            SystemData.m_ActShopListInfo.Clear();
            // The cached activity shop list is cleared before fresh data is requested with
            // argument 0. If the exchange shop is on screen at that moment, the business activity
            // panel is closed and the month sign-in view is opened in its place.
            Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).SendGetActShopInfo(0);
            if (Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).actived)
            {
                Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).OnBtnClose(null);
                UI_CityMainLogic.Instance().OpenMonthSignin(null);
            }
			break;

		// Month and week resets change nothing here, but they still reach the shared steps below.
		case CSMsgNotifyResetData.ResetType.eRT_Month:
			break;

		case CSMsgNotifyResetData.ResetType.eRT_Week:
			break;

		default:
			break;
		}
        //客户端每日重制通工会祈福界面主动弹出的状态
        Mgr.UI.GetPanel<CUnionLevelup>(FrameID.FRAME_UNIONLEVELUP).IsResetPray = true;

		// These requests go out for every reset type, not only the daily one.
		SendGetPvpInfoMsg();
		SendGetGroupBattleInfoMsg();
		Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).SendMsgLaddingInfo();

		// For every task config row with m_TaskType 1, the local condition counter goes back to 0.
		// A task missing from m_vecTasks is added with its ID and a zero count, so afterwards
		// every type-1 task has an entry.
		Dictionary<int, CData_task_Element> table = CData_task.GetInstance().GetAll();
		
		foreach(CData_task_Element tasktable in table.Values)
		{
			if (tasktable.m_TaskType == 1)
			{		
				if(SystemData.m_vecTasks.ContainsKey(tasktable.m_TaskID))
				{
					// The entry is read into a local, changed, then assigned back under the same
					// key, which stores the zero count whether TaskInfo is a class or a struct.
					SystemData.TaskInfo newtask = SystemData.m_vecTasks[tasktable.m_TaskID];
					newtask.uiConditionsNum = 0;
					
					SystemData.m_vecTasks[tasktable.m_TaskID] = newtask;
				}
				else
				{
					SystemData.TaskInfo newtask = new SystemData.TaskInfo();
					newtask.uiTaskID = tasktable.m_TaskID;
					newtask.uiConditionsNum = 0;
					SystemData.m_vecTasks.Add(newtask.uiTaskID, newtask);
				}
			}
		}
		
		// An open task frame is deactivated and activated again, so it is rebuilt from the
		// counters reset above.
		if (Mgr.UI.GetPanel<TaskFrame>(FrameID.TASK_FRAME).actived)
		{
			Mgr.UI.GetPanel<TaskFrame>(FrameID.TASK_FRAME).DeActive();
			Mgr.UI.Active(FrameID.TASK_FRAME, null, true, eUIPrioType.Prio_Default);
		}
        //更新排行榜查询信息
        Mgr.RPC.Remote.activity();

		//获取排行比赛次数
		SendGetRankMatchNum();
        //分享玩家弹窗次数
        SystemData.m_ucShareFlag = 0;
        // The open-server day count is recomputed after the reset and stored. An open share panel
        // is redrawn so it uses the new values.
        int iDayNum = CTools.Instance().GetOpenServerDayNums();
        SystemData.m_iOpenServerDayNum = iDayNum;
        if (Mgr.UI.GetPanel<CBusActShare>(FrameID.FRAME_BUSACTSHARE).actived)
        {
            Mgr.UI.GetPanel<CBusActShare>(FrameID.FRAME_BUSACTSHARE).ShowUI();
        }

        // The recharge hero pack end time is recalculated from the server's reset hour.
        Mgr.UI.GetPanel<UI_RechargeHeroPack_Dlg>(FrameID.UI_RechargeHeroPack).CalEndTime(CTools.Instance().GetResetHour());
    }
	
	/// <summary>
	/// Each sweep entry counts either toward the box award flag (m_bIsBox) or toward stage
	/// progress. For example, entries [box, stage, stage] add 1 to the flag and 2 to m_NowProgress.
	/// The task frame then gets the total entry count, and the sweep frame opens with the whole
	/// message.
	/// </summary>
	public void ReceiveSpringHuntingSweep(Packet stPacket)
	{
		CCSMsgResponseCrusadeSweep msg = (CCSMsgResponseCrusadeSweep)PackUtil.Unpack(typeof(CCSMsgResponseCrusadeSweep), stPacket);
		foreach (SpringHuntingSweepInfo v in msg.m_vecSweepInfo)
		{
			if (v.m_bIsBox)
				SystemGlobal.m_activity.m_ucCrusadeEctypeAwardFlag += 1;
			else
				SystemGlobal.m_activity.m_NowProgress += 1;
		}
		// The 'as' cast yields null when the frame is missing or of another type, and the task
		// refresh is then skipped.
		TaskFrame task = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
		if (task != null)
			task.RefreshTask(new int[]{10}, new int[]{msg.m_vecSweepInfo.Count}, true);

		Mgr.UI.Active(FrameID.FRAME_SPRINGHUNTINGSWEEP, msg, true, eUIPrioType.Prio_Default);
	}
	
	/// <summary>
	/// Only type 0 (account frozen) is handled; every other type is ignored. The notice is built by
	/// appending four optional config texts around the reason, the duration and the end time. A
	/// missing config row just drops its piece, while the reason, duration and end time are always
	/// appended.
	/// </summary>
	public void ReceiveNotifyForbid(Packet stPacket)
	{
		CCSMsgNotifyForbid msg = (CCSMsgNotifyForbid)PackUtil.Unpack(typeof(CCSMsgNotifyForbid), stPacket);
		switch (msg.m_ucType)
		{
		case 0:             //账号冻结
			{
				// Resets the system tip view before the new notice is shown, so the notice starts
				// from a clean view.
				CSystemTip.Instance.ResetView();

				string strContent = string.Empty;
				CData_AttributeName_Element tmpData = DataHelper.GetValue_ByIndex_AttributeName("AccountFrozenText");
				if (!tmpData.GetError())
				{
					strContent = tmpData.m_Name;
				}
				// The reason string from the server is trimmed before it is appended.
				strContent += CTools.Instance().GetStrTextTrim(msg.m_strReason);
				tmpData = DataHelper.GetValue_ByIndex_AttributeName("AccountFrozenDuring");
				if (!tmpData.GetError())
				{
					strContent += tmpData.m_Name;
				}
				strContent += CTools.Instance().GetTimeTextByTotalSec(msg.m_iForbidTime);
				tmpData = DataHelper.GetValue_ByIndex_AttributeName("AccountFrozenOver");
				if (!tmpData.GetError())
				{
					strContent += tmpData.m_Name;
				}
				// The end time is converted to the server time zone and printed as "yyyy.MM.dd
				// HH:mm", for example 2024.03.05 14:30.
				DateTime endTime = CTools.Instance().TransTimeToServerZone((int)msg.m_uiEndTime);
				strContent += endTime.ToString("yyyy.MM.dd HH:mm");
				tmpData = DataHelper.GetValue_ByIndex_AttributeName("AccountFrozenHelp");
				if (!tmpData.GetError())
				{
					strContent += tmpData.m_Name;
				}

				// The tip has only a confirm button, and OnExitSystemTip runs when it is
				// confirmed. The frozen player therefore leaves the session through the login
				// scene.
				SystemTipData tipdata = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, strContent, OnExitSystemTip);
				Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, tipdata, true, eUIPrioType.Prio_Default);
			}break;
		default:
			break;
		}
	}

    /// <summary>
    /// Ignores its argument. It marks the player as logged out, resets shDialogID to -1, and sends
    /// the game back to the login scene.
    /// </summary>
    private void OnExitSystemTip(System.Object obj)
    	{
        SystemData.isLogin = false;
    		SystemData.shDialogID = -1;
        	Instance.GotoLoginScene();       
    }
	
	/// <summary>
	/// Response to the player's own KTalk send, so name, level and VIP come from the local player
	/// rather than the message. A non-zero result drops it. Private messages go to the friend
	/// system under the destination account and skip the world list. Other types are stored in
	/// world chat as MyChat and echoed to the mini chat with server ID 0.
	/// </summary>
	public void ReceiveKTalk(Packet stPacket)
	{
		CCSMsgResponseKTalk msg = (CCSMsgResponseKTalk)PackUtil.Unpack(typeof(CCSMsgResponseKTalk), stPacket);
		if (msg.m_usResultID != 0) return;
		
		if (msg.m_ucType == (byte)ChatInfoType.ePrivate)
		{
			CFriendSystem.Instance.ReceiveMsgTalkToPlayer(msg.m_uiDstAccID, msg.m_szContent);
			return;
		}
		// When IsLaHei reports the account, the message is dropped before anything is stored or
		// shown.
		if (CreatePlayerChat.GetInstance().IsLaHei(msg.m_uiDstAccID) &&
			msg.m_ucType != (byte)ChatInfoType.ePrivate)
			return;
		
		SystemData.ChatMesasge msgnew = new SystemData.ChatMesasge();
        	msgnew.m_ucFlag1 = 0;
        	msgnew.m_ucFlag2 = 0;
        	msgnew.m_ucSrcLvl = (byte)SystemData.m_ucLevel;
        	msgnew.m_ucSrcVIP = (byte)SystemData.m_ucVipLv;
		msgnew.m_uiSrcAccountID = msg.m_uiDstAccID;
		msgnew.m_szSrcName = SystemData.m_strName;
		msgnew.m_usContentLen = msg.m_usContentLen;
		msgnew.m_szContent = msg.m_szContent.ToString();
        // The mini chat line is the formatted player name followed directly by the content, with
        // no separator added here.
        string content = CChatNew.Instance().GetPlayerName( msgnew.m_szSrcName ) + msgnew.m_szContent;
        string channelname = CChatNew.Instance().GetChatChannelName( (ChatInfoType)msg.m_ucType, 0 );

        CreatePlayerChat createplayerchat = Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);
        // The timestamp is the device's local clock formatted as hours and minutes, not a server
        // time.
        msgnew.m_Time = DateTime.Now.ToString("HH:mm");
		SystemData.m_lWorldChatInfo.m_ChatMsg.Add(msgnew);
        CreatePlayerChat.GetInstance().AddChatMsg(msgnew, CreatePlayerChat.ChatOwner.MyChat, CreatePlayerChat.ChatType.WorldChat);
        Mgr.UI.GetPanel<CChatMiniNew>(FrameID.FRAME_CHATMININEW).AddchatinfoMiniui(channelname, content);
    }
	
	/// <summary>
	/// KTalk notice from another player. The result check and the IsLaHei check both return before
	/// any message is built. Private messages go to the friend system with a third argument of 1
	/// and return before the mini chat line. Every other type is filed under world chat as
	/// OtherPeopleChat.
	/// </summary>
	public void ReceiveNotifyKTalk(Packet stPacket)
	{
		CCSMsgNotifyKTalk msg = (CCSMsgNotifyKTalk)PackUtil.Unpack(typeof(CCSMsgNotifyKTalk), stPacket);
		if (msg.m_usResultID != 0) return;
		if( CreatePlayerChat.GetInstance().IsLaHei(msg.m_uiSrcAccID) )
			return;
		
		SystemData.ChatMesasge msgnew = new SystemData.ChatMesasge();
		msgnew.m_ucFlag1 = msg.m_ucSrcHeadID;
		msgnew.m_ucFlag2 = msg.m_ucSrcFrameID;
		msgnew.m_ucSrcLvl = msg.m_ucSrcLevel;
		msgnew.m_ucSrcVIP = msg.m_ucSrcVipLevel;
		msgnew.m_uiTalkID = 0;
		msgnew.m_uiSrcAccountID = msg.m_uiSrcAccID;
		msgnew.m_szSrcName = msg.m_sSrcName;
		msgnew.m_usContentLen = msg.m_usContentLen;
		msgnew.m_szContent = msg.m_szContent;
		// The union ID and name are cleared, so these messages carry no union information.
		msgnew.m_uiUnionID = 0;
		msgnew.m_unionName = string.Empty;
		msgnew.m_Time = DateTime.Now.ToString("HH:mm");
		msgnew.m_iSrcServerID = msg.m_iSrcServerID;
        string content = CChatNew.Instance().GetPlayerName(msgnew.m_szSrcName) + msgnew.m_szContent;
        // The channel name here includes the sender's server ID, unlike ReceiveKTalk, which always
        // passes 0.
        string channelname = CChatNew.Instance().GetChatChannelName( (ChatInfoType)msg.m_ucType, (int)msgnew.m_iSrcServerID );

        CreatePlayerChat createplayerchat = Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);
		if (msg.m_ucType == (byte)ChatInfoType.ePrivate)
		{
			CFriendSystem.Instance.ReceiveMsgTalkToPlayer(msg.m_uiSrcAccID, msg.m_szContent, 1);
			return;
		}
		else
		{
			{
				SystemData.m_lWorldChatInfo.m_ChatMsg.Add(msgnew);
                Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT).AddChatMsg(msgnew, CreatePlayerChat.ChatOwner.OtherPeopleChat, CreatePlayerChat.ChatType.WorldChat);
			}
		}
        Mgr.UI.GetPanel<CChatMiniNew>(FrameID.FRAME_CHATMININEW).AddchatinfoMiniui(channelname, content);
    }


    /// <summary>
    /// Plain talk notice. Private messages go to the friend system and return. Army messages are
    /// stored and shown in the army tab. Any other type is not stored anywhere and only reaches the
    /// mini chat line at the end.
    /// </summary>
    public void ReceiveNotifyTalk(Packet stPacket)
    {
        CCSMsgNotifyTalk msg = (CCSMsgNotifyTalk)PackUtil.Unpack(typeof(CCSMsgNotifyTalk), stPacket);
        if (msg.m_usResultID != 0) return;
        if (CreatePlayerChat.GetInstance().IsLaHei(msg.m_uiSrcAccID))
            return;

        SystemData.ChatMesasge msgnew = new SystemData.ChatMesasge();
        msgnew.m_ucFlag1 = msg.m_ucSrcHeadID;
        msgnew.m_ucFlag2 = msg.m_ucSrcFrameID;
        msgnew.m_ucSrcLvl = msg.m_ucSrcLevel;
        msgnew.m_ucSrcVIP = msg.m_ucSrcVipLevel;
        msgnew.m_uiTalkID = 0;
        msgnew.m_uiSrcAccountID = msg.m_uiSrcAccID;
        msgnew.m_szSrcName = msg.m_sSrcName;
        msgnew.m_usContentLen = msg.m_usContentLen;
        msgnew.m_szContent = msg.m_szContent;
        msgnew.m_Time = DateTime.Now.ToString("HH:mm");
        string content = CChatNew.Instance().GetPlayerName(msgnew.m_szSrcName) + msgnew.m_szContent;
        string channelname = CChatNew.Instance().GetChatChannelName((ChatInfoType)msg.m_ucType, 0);

        CreatePlayerChat createplayerchat = Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);
        if (msg.m_ucType == (byte)ChatInfoType.ePrivate)
        {
            CFriendSystem.Instance.ReceiveMsgTalkToPlayer(msg.m_uiSrcAccID, msg.m_szContent, 1);
            return;
        }
        else if (msg.m_ucType == (byte)ChatInfoType.eArmy)
        {
            // The message is added only when the army list does not already contain it, as judged
            // by the list's Contains comparison. A matching message is neither stored nor added to
            // the panel, but it still reaches the mini chat.
            if (!SystemData.m_lArmyChatInfo.m_ChatMsg.Contains(msgnew))
            {
                SystemData.m_lArmyChatInfo.m_ChatMsg.Add(msgnew);
                // Unread messages are counted only while the army tab is closed, and the count
                // stops at m_ARMYCHATMAXCHATNUM. With a cap of 50 and a count of 50, the count
                // stays at 50, but SetArmyChat(true) is still called.
                if (createplayerchat != null && !createplayerchat.IsChatOpen(CreatePlayerChat.ChatType.Armychat))
                {
                    if (SystemData.m_lArmyChatInfo.m_unReadChatMsgNum < createplayerchat.m_ARMYCHATMAXCHATNUM)
                    {
                        SystemData.m_lArmyChatInfo.m_unReadChatMsgNum++;
                    }
                    createplayerchat.SetArmyChat(true);
                }
                CreatePlayerChat.GetInstance().AddChatMsg(msgnew, CreatePlayerChat.ChatOwner.OtherPeopleChat, CreatePlayerChat.ChatType.Armychat);
            }
        }
        Mgr.UI.GetPanel<CChatMiniNew>(FrameID.FRAME_CHATMININEW).AddchatinfoMiniui(channelname, content);
    }
	
	/// <summary>
	/// A result of 0 counts as success: the crusade restart counter goes up by one and the panel,
	/// if there is one, is notified. Any other result changes nothing.
	/// </summary>
	public void SpringHuntingCrusadeRestart(Packet stPacket)
	{
		CSMsgResponseCrusadeRestart msg = (CSMsgResponseCrusadeRestart)PackUtil.Unpack(typeof(CSMsgResponseCrusadeRestart), stPacket);
		if (msg.m_ucResult == 0)
		{
			SystemGlobal.m_activity.m_ucCrusadeRestartNum += 1;
			SpringHunting panel = Mgr.UI.GetPanel<SpringHunting>(FrameID.FRAME_SPRINGHUNTING);
			if (panel != null)
				panel.CrusadeRestartSucceed();
		}
	}

    /// <summary>
    /// Always sets the chat point flag. A NewGet request goes out only when the chat frame's game
    /// object exists and is active.
    /// </summary>
    public void OnNewChatFlag_ReceiveEvent(Packet stPacket)
    {
        SystemData.m_bChatPoint = true;
        CreatePlayerChat panel = Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);
        if (panel != null && panel.FrameObj != null && panel.FrameObj.activeSelf)
        {
            panel.SendMsg(CreatePlayerChat.ChatType.NewGet);
        }
    }

    /// <summary>
    /// Existing Android notifications are removed before the coroutine schedules new ones, so the
    /// old and new schedules don't pile up. Nothing happens unless IsNeedSetNotification is true.
    /// </summary>
    public void CheckLocalNotifications()
    {
        if (LocalNotificationForAll.GetInstance().IsNeedSetNotification())
        {
            LocalNotificationForAll.GetInstance().RemoveAndroidNotification();
            StartCoroutine(LocalNotificationForAll.GetInstance().SetLocalNotification());
        }
    }

    /// <summary>
    /// Runs in a fixed order: mark logged in, reset the summon and black-line views, unpack the
    /// login data (the result is not kept), start the hello timer, request elite ectype data, then
    /// set g_bIsBigLoginOk, tag logs with the user ID, send SDK info, save credentials, report and
    /// start the silent patch.
    /// </summary>
    public void Login_ReceiveEvent(Packet stPacket)
    {
        ILog.Warn("GameAllEx.cs......Login_ReceiveEvent");
        SystemData.isLogin = true;
		LeadSummon.Instance().Reset();
		UI_BlackLinePanel.Instance.ResetView();
        PackUtil.Unpack(typeof(C2SMsgLoginData), stPacket);

        // The hello timer starts from Time.realtimeSinceStartup, which keeps counting while the
        // game is paused or time-scaled.
        bStartSendHelloOK = true;
        fHelloTime = Time.realtimeSinceStartup;

        Mgr.Prop.WorldMap.Send_EctypeEliteAchData();

        SystemData.g_bIsBigLoginOk = true;

        ILog.m_guID = SystemData.uID;

        // Under the iOS review flag, m_ucRookieStep is forced to 255, the largest byte value.
        if (InitServerConfig.bIosReview)
        {
            SystemData.m_ucRookieStep = 255;
        }

        sdkSetUserInfo();
        // The game UID and the token are saved with the same account type from SdkConector.
        saveLocalAccount(SdkConector.g_strGameUid, SdkConector.g_AccountType);
        saveLocalToken(SdkConector.g_strOgrToken, SdkConector.g_AccountType);
        LanraTra.SAY("Login Succ");
        // Sends one '#'-separated line: user ID, level, VIP exp, ordinary ectype index, elite
        // ectype index, build app version and local version, in that order.
        LanraTra.SAY("Account_Info#" + SystemData.uID + "#" + SystemData.m_ucLevel + "#" + SystemData.m_ucVipExp + "#" + SystemData.m_ucNowOrdinaryEctypeIndex + "#" + SystemData.m_ucNowEliteEctypeIndex + "#" + InitServerConfig.BuildAppVersion + "#" + InitServerConfig.LocalVersion);

        //启动静默打包模式
        MisaVia.LittlePackage.startSilencePatch();
    }

    /// <summary>
    /// Any exception while gathering or sending the info is caught and logged as a warning, so
    /// login continues. The server name stays "none" when the selected server ID is not in the game
    /// server dictionary.
    /// </summary>
    private void sdkSetUserInfo()
    {
        try
        {
            string userName = SystemData.m_strName;
            uint userId = SystemData.uID;
            int userLv = SystemData.m_ucLevel;
            int serverId = GameBaseAll.g_nServerZoneID;
            string serverName = "none";
            int curServerId = Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).GetServerID();
            if (Mgr.Instance.initServer.serverConfig.GetGameServerDic().ContainsKey(curServerId))
            {
                serverName = Mgr.Instance.initServer.serverConfig.GetGameServerDic()[curServerId].ser_name;
            }

            // Two Adjust key events are sent before the user info.
            SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken130);
            SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken143);
            SdkConector.SendUserInfo(userId, userName, userLv, serverId, serverName);
        }
        catch (Exception e)
        {
            ILog.Warn(e.Message);
        }
    }
    //武将召唤
    public void GetHeroList_ReceiveEvent(Packet stPacket)
    {
        // The unpacked hero list is not read here; the packet only triggers a refresh of the
        // summon info.
        C2SMsgHeroListRet msg = (C2SMsgHeroListRet)PackUtil.Unpack(typeof(C2SMsgHeroListRet), stPacket);

         LeadSummon.Instance().CallSummonInfo();
    }

    /// <summary>
    /// isGetItemStatic is false for the box, battle, crusade, share and mystery reasons, and those
    /// gains stay out of the pickup tally. isGunShot is set only for hot luck draws and changes the
    /// type sent with hero items. The per-entry loop then applies every entry: hero items are used
    /// at once, and all other items are added to the bag.
    /// </summary>
    public void ChangeBag_ReceiveEvent(Packet stPacket)
    {
        bool isGunShot = false;
        bool isGetItemStatic = true;
        ChangeBagWrap changeBagWrap = (ChangeBagWrap)PackUtil.Unpack(typeof(ChangeBagWrap), stPacket);

        switch ((ChangeBagWrap.eItemAddReason)changeBagWrap.ucReason)
        {
            case ChangeBagWrap.eItemAddReason.eIAR_TurnCard:
            // A turn-card change with exactly one entry shows a single reward, passing -1 as the
            // third argument. More entries show the full list.
            if (changeBagWrap.m_bagMsgs.Length == 1)
            {
                Mgr.UI.GetPanel<CRandomReward>(FrameID.FRAME_RANDOMREWARD).ShowOneReward(changeBagWrap.m_bagMsgs[0].usItemID, changeBagWrap.m_bagMsgs[0].iItemNum, -1);
            }
            else
            {
                Mgr.UI.GetPanel<CRandomReward>(FrameID.FRAME_RANDOMREWARD).ShowAllReward(changeBagWrap.m_bagMsgs);
            }
                break;
            case ChangeBagWrap.eItemAddReason.eIAR_Box:

                isGetItemStatic = false;
                break;
            case ChangeBagWrap.eItemAddReason.eIAR_Battle:
              isGetItemStatic = false;
                break;
            case ChangeBagWrap.eItemAddReason.eIAR_Crusade:
                isGetItemStatic = false;
                break;
            case ChangeBagWrap.eItemAddReason.eIAR_LuckDraw:

                if (UI_HeroLuckDraw.GetInstance() != null)
                {
                    UI_HeroLuckDraw.GetInstance().GetGoods(changeBagWrap);
                }
                break;
            case ChangeBagWrap.eItemAddReason.eIAR_MultiPvpTotalWin:
                Mgr.UI.GetPanel<CPvPMoreHero>(FrameID.FRAME_PVPMOREHERO).ShowAllReward(changeBagWrap.m_bagMsgs);
                SystemData.m_bPVPMoreHeroGetRew = true;
                break;
            case ChangeBagWrap.eItemAddReason.eIAR_LuckDrawHot:

                isGunShot = true;
                if (UI_HeroLuckDraw.GetInstance() != null)
                {
                    UI_HeroLuckDraw.GetInstance().GetGoods(changeBagWrap);
                }
                break;
            case ChangeBagWrap.eItemAddReason.eIAR_Share:
                isGetItemStatic = false;
                break;
            case ChangeBagWrap.eItemAddReason.eIAR_MysteryReward:
                isGetItemStatic = false;
                break;
            default:
                break;
        }

        // needRefreshBag is set even while the bag is closed, so the bag can refresh the next time
        // it opens.
        UIBagPanel frame_bagPanel = Mgr.UI.GetFrame(FrameID.FRAME_BAG) as UIBagPanel;
        frame_bagPanel.needRefreshBag = true;

        // bGetItemStart stops a second GetItemTime coroutine from starting. This method only ever
        // sets the flag to true.
        if (bGetItemStart == false)
        {
            bGetItemStart = true;
            StartCoroutine(GetItemTime());
        }

        for (int i = 0; i < changeBagWrap.m_bagMsgs.Length; i++)
        {
            CData_Item_Element itemItem = CData_Item.GetInstance().GetValue_ByItemID(changeBagWrap.m_bagMsgs[i].usItemID);
            // A hero-type item with a positive count is never added to m_BagData; a use request is
            // sent for it instead. Entries that fail the lookup, are not heroes, or have a count
            // of 0 or less take the else path.
            if (!itemItem.GetError() && itemItem.m_Type == (int)CData_Item.ItemType.HERO_TYPE && changeBagWrap.m_bagMsgs[i].iItemNum > 0)
            {
                int nType = isGunShot ? (int)eUSE_ITEM_TYPE.UIT_HOTGUN_ITEM : 0;
                SendUseHero(changeBagWrap.m_bagMsgs[i].usItemID, nType);

                // The hero ID is the item ID minus 1000, so item 1012 gives hero 12. It is
                // recorded on the battle win frame only while the loading scene type is battle.
                int iHeroID = changeBagWrap.m_bagMsgs[i].usItemID - 1000;
                if (UISceneLoading.Instance.m_SceneType == SceneType.battle)
                {
                    BattleWinFrame battlewinPanel = Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME);
                    battlewinPanel.m_beShowGetHero = true;
                    battlewinPanel.m_getHeroId = iHeroID;
                }
            }
            else
            {
                // Positive gains are summed per item for the pickup display. For example, +3 and
                // then +2 of the same item makes 5. Removals and reasons with isGetItemStatic
                // false are left out.
                if (changeBagWrap.m_bagMsgs[i].iItemNum > 0 && isGetItemStatic == true)
                {
                    if (m_ItemIDAndItemNumInfos.ContainsKey(changeBagWrap.m_bagMsgs[i].usItemID))
                    {
                        m_ItemIDAndItemNumInfos[changeBagWrap.m_bagMsgs[i].usItemID] += changeBagWrap.m_bagMsgs[i].iItemNum;
                    }
                    else
                    {
                        m_ItemIDAndItemNumInfos.Add(changeBagWrap.m_bagMsgs[i].usItemID, changeBagWrap.m_bagMsgs[i].iItemNum);
                    }
                }
                //新手统计
                if (changeBagWrap.m_bagMsgs[i].iItemNum > 0 && bGetItemStart_New == true)
                {
                    int nItemID = changeBagWrap.m_bagMsgs[i].usItemID;
                    if (nItemID == 910) //910两用符相当于909聚心符
                        nItemID = 909;

                    if (m_ItemIDAndItemNumInfos_New.ContainsKey(nItemID))
                    {
                        m_ItemIDAndItemNumInfos_New[nItemID] += changeBagWrap.m_bagMsgs[i].iItemNum;
                    }
                    else
                    {
                        m_ItemIDAndItemNumInfos_New.Add(nItemID, changeBagWrap.m_bagMsgs[i].iItemNum);
                    }
                }
                // Counts are signed deltas. A bag holding 3 of an item that gets -3 ends at 0. The
                // info view is closed if the bag is open, and the entry is removed. An unknown
                // item with a negative delta is added and then removed at once.
                if (SystemData.m_BagData.ContainsKey(changeBagWrap.m_bagMsgs[i].usItemID))
                {
                    SystemData.m_BagData[changeBagWrap.m_bagMsgs[i].usItemID] += changeBagWrap.m_bagMsgs[i].iItemNum;
                }
                else
                {
                    SystemData.m_BagData.Add(changeBagWrap.m_bagMsgs[i].usItemID, changeBagWrap.m_bagMsgs[i].iItemNum);
                }

                if (SystemData.m_BagData[changeBagWrap.m_bagMsgs[i].usItemID] <= 0)
                {
                    if (frame_bagPanel.Actived)
                    {
                        UIItemInfo frame_ItemInfo = Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO);
                        if (frame_ItemInfo.Actived)
                        {
                            frame_ItemInfo.ClosedItemView(null);
                        }
                    }
                    SystemData.m_BagData.Remove(changeBagWrap.m_bagMsgs[i].usItemID);
                }

           
            }
        }

        //玩家购买并使用体力道具后，刷新购买体力框
        if (changeBagWrap.m_bagMsgs[0].usItemID == 2002 && Mgr.UI.GetPanel<BuyConfirm>(FrameID.FRFRAME_BUYCONFIRM).actived)
        {
            Mgr.UI.GetPanel<BuyConfirm>(FrameID.FRFRAME_BUYCONFIRM).RefFatigueItemNum();
        }

        //连续获取分享奖励
        CData_ParameterConfig_Element rewItemID = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ShareReward");
        if (!rewItemID.GetError() && int.Parse(rewItemID.m_Value) == changeBagWrap.m_bagMsgs[0].usItemID)
        {
            C2SMsgUseItem msgUseGoods = new C2SMsgUseItem();
            msgUseGoods.m_ucHeroID = (byte)Data_HeroProperty.MainHeroID;
            msgUseGoods.m_usUseCount = 1;
            msgUseGoods.m_uiItemID = changeBagWrap.m_bagMsgs[0].usItemID;
            AppInvoker.CallServer((uint)INetCmdMsg.MSG_USE_ITEM, msgUseGoods);
        }
        // While the hero exp panel is open, every changed item is refreshed in it. If items have
        // been queued (m_usedItemNum greater than 0), the eat-exp request is sent.
        ShowHeroExpList changePanel = Mgr.UI.GetPanel<ShowHeroExpList>(FrameID.FRFRAME_HEROEATEXP);
        if (changePanel.Actived)
        {
            for (int i = 0; i < changeBagWrap.m_bagMsgs.Length; i++)
            {
                changePanel.RefreshItemInfo(changeBagWrap.m_bagMsgs[i].usItemID);
            }

            if (changePanel.m_usedItemNum > 0)
            {
                changePanel.SendEatExp();
            }
        }

        StaticMethod.RefreshRedLead();
        StaticMethod.RefreshRedHeroList();

        // An open gift panel reloads its data. Otherwise the panel is opened only when the city
        // main or map frame is active, and in any other case nothing happens.
        UIOpenGift openGiftPanel = Mgr.UI.GetFrame(FrameID.FRAME_OPENGIFT) as UIOpenGift;
        if (openGiftPanel != null && openGiftPanel.Actived)
        {
            openGiftPanel.UpdateGiftData();
            openGiftPanel.RefreshPanel();
        }
        else if (Mgr.UI.GetFrame(FrameID.FRAME_CITYMAIN).Actived || Mgr.UI.GetFrame(FrameID.MAP_FRAME).Actived)
        {
			Mgr.UI.Active(FrameID.FRAME_OPENGIFT, null, true, eUIPrioType.Prio_Default);
        }

        UISummonLvUp uiSummonLv = Mgr.UI.GetPanel<UISummonLvUp>(FrameID.FRAME_SUMMONLEVELUP);
        if (uiSummonLv.Actived)
        {
            uiSummonLv.ReceiveLvUp();
        }
        // The gun red point is refreshed whether or not the city main frame is showing. The summon
        // red point is refreshed only when it is.
        Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshGunRedPoint();
        UI_CityMainLogic cityMap = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        if (cityMap.Actived)
        {
            cityMap.RefreshRedSummon();
        }

        //刷新合成界面
        UIHeroEvolutionNew uiSoulCompoundNew = Mgr.UI.GetPanel<UIHeroEvolutionNew>(FrameID.FRAME_HEROEVOLUTIONNEW);
        if (uiSoulCompoundNew.Actived)
            uiSoulCompoundNew.FreshBagItem();
        if (frame_bagPanel.Actived)
        {
            frame_bagPanel.RefreshPanel();
        }

        if (Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).actived)
        {
            Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).RefNum();
        }

        	// The same reason byte is read again, this time as a removal reason. Only eIRR_Use
        	// does anything, and only while the evolution panel is open.
        	switch ((ChangeBagWrap.eItemOrMoneyRemoveReason)changeBagWrap.ucReason)
		{
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_Unknow:
			break;
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_Use:
        		UIHeroEvolutionNew compoundui = Mgr.UI.GetPanel<UIHeroEvolutionNew>(FrameID.FRAME_HEROEVOLUTIONNEW);
            			if (compoundui.Actived)
            			{
                			compoundui.RefreshSoulCompound();
                			// The tally is copied before it is cleared, so playItemNumEffect works
                			// on its own dictionary. Gains that arrive later then start a fresh
                			// tally.
                			Dictionary<int, int> itemNumBackUp = new Dictionary<int, int>(m_ItemIDAndItemNumInfos);
                			m_ItemIDAndItemNumInfos.Clear();
                			playItemNumEffect(itemNumBackUp, false);
           			 }
			break;
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_Equip:
			break;
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_Sel:
			break;
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_Compose:
			break; 
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_TurnCard:
			break;
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_UpHeroQuality:
			break;
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_UpHeroGrid:
			break;
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_HeroAwake:
			break;
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_SkillUp:
			break;
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_CallHero:
			break;
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_Dragon:
			break;
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_Castle:
			break;
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_UpAura:
			break;
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_CrusadeBuy:
			break;
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_LuckDraw:
			break;
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_BuyItem:
			break;
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_OpenPet:
			break;
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_UpGun:
			break;
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_RandAttr:
			break;
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_GroupPray:
			break;
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_GroupFeedBoss:
			break;
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_UpGroupSkill:
			break;
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_UpHeroCheat:
			break;
		default:
			break;
		}
	}

    /// <summary>
    /// Builds a use request for one unit of the item, and the type value travels in the m_ucHeroID
    /// field. Hero items from the bag loop pass either 0 or the hot gun type, and the byte cast
    /// keeps only the low 8 bits of nType.
    /// </summary>
    private void SendUseHero(int nItemID, int nType = (int)eUSE_ITEM_TYPE.UIT_COMMON_ITEM)
    {
        C2SMsgUseItem msg = new C2SMsgUseItem();
        msg.m_ucHeroID = (byte)nType;
        msg.m_usUseCount = 1;
        msg.m_uiItemID = (uint)nItemID;
        AppInvoker.CallServer((uint)INetCmdMsg.MSG_USE_ITEM, msg);
    }
}
