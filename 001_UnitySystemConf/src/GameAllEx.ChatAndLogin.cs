/*
 * Handles server packets for the guild sacred boss skill, periodic reset notices, crusade sweep
 * and restart results, account freezes, world and private chat, the new-chat flag, login and the
 * hero list. Most handlers unpack the packet with PackUtil.Unpack into a message type, check a
 * result or type byte, write the outcome into the static SystemData or SystemGlobal stores, and
 * then refresh panels fetched through Mgr.UI.GetPanel. The chat handlers share one path: they
 * build a SystemData.ChatMesasge, append it to the matching chat list, pass it to the
 * CreatePlayerChat panel, and echo the name-prefixed text to the mini chat box. The freeze notice
 * ends the session through OnExitSystemTip, which clears the login flag before it returns to the
 * login scene.
 */
using System;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.Zip;
using UnitySystemConf;
using MisaVia;


public partial class GameAllEx : GameBaseAll
{
    /// <summary>
    /// Applies a boss skill level-up result. Only result 0 is handled, and only while the sacred
    /// panel is active. When the panel is inactive, the cached skill level is not updated at all,
    /// so the stored level and the server can differ until other data arrives.
    /// </summary>
    public void ReceiveLevelUpBossSkill(Packet stPacket)
    {
        CSMsgResUpGroupBossSkill msg = (CSMsgResUpGroupBossSkill)PackUtil.Unpack(typeof(CSMsgResUpGroupBossSkill), stPacket);
        switch (msg.m_ucRes)
        {
            case 0:
                {
                    CunionSacred cunion = Mgr.UI.GetPanel<CunionSacred>(FrameID.FRAME_UNIONSACRED);
                    if (cunion.actived)
                    {
                        // This is an upsert: a known skill type gets its level overwritten, and
                        // any other type is added, so Add never meets a duplicate key.
                        if (SystemData.m_UnionSacredInfo.m_BossSkillIfo.ContainsKey(msg.m_usSkillType))
                        {
                            SystemData.m_UnionSacredInfo.m_BossSkillIfo[msg.m_usSkillType] = msg.m_usLevel;
                        }
                        else
                        {
                            SystemData.m_UnionSacredInfo.m_BossSkillIfo.Add(msg.m_usSkillType, msg.m_usLevel);
                        }
                        // The level is stored before both panel calls, so they run after
                        // m_BossSkillIfo already holds the new level.
                        cunion.ShowSkillUpUI(msg.m_usSkillType, msg.m_usLevel);
                        cunion.UpdateSkillInfo(msg.m_usSkillType, msg.m_usLevel, new object[] { false });
                    }
                    break;
                }
        }
    }

    public void ReceiveBossSkillInfo(Packet stPacket)
    {
    }

    /// <summary>
    /// Reacts to the server's periodic reset notice. Only the day reset has its own work.
    /// Everything after the switch runs for every reset type, including week, month and any
    /// unlisted value. That shared part covers the pray flag, the PVP, guild battle and ladder
    /// requests, the weekly task counters, the task panel, the activity refresh, the rank match
    /// count, the share flag, the open-server day count and the gift countdown.
    /// </summary>
    public void ReceiveNotifyResetData(Packet stPacket)
    {
        CSMsgNotifyResetData msg = (CSMsgNotifyResetData)PackUtil.Unpack(typeof(CSMsgNotifyResetData), stPacket);
        // The reset type arrives as a byte and is cast to the enum. A value with no matching case
        // skips the switch and goes straight to the common steps below.
        switch ((CSMsgNotifyResetData.ResetType)(msg.m_ucResetType))
        {
            case CSMsgNotifyResetData.ResetType.eRT_Day:
                {
                    foreach (SystemData.HeroKeyInfo hero in SystemData.m_heroInfos.Values)
                    {
                        // Assigning through the loop variable compiles only because HeroKeyInfo is
                        // a reference type, so each stored hero is updated in place without
                        // changing the dictionary during enumeration.
                        hero.m_uiBossTowerHurtHP = 0;
                    }
                    SystemData.m_ucPVPCount = 0;

                    CData_Luckdraw_Element luckElement = CData_Luckdraw.GetInstance().GetValue_ByLuckdrawType(1);            // 每日重置时, 重置免费次数
                    // If the draw table has no entry for type 1, the free draw count keeps its old
                    // value.
                    if (!luckElement.GetError())
                    {
                        Mgr.UI.GetPanel<UI_HeroLuckDraw>(FrameID.FRAME_BAR).NormalFreeCount = (byte)luckElement.m_Freetime;
                    }

                    Mgr.Prop.WorldMap.InitEctypeCount();

                    // 商店重置
                    SystemData.m_ActShopListInfo.Clear();
                    // The cached list is emptied before the shop info is requested again with
                    // argument 0, so no entries from before the reset stay in m_ActShopListInfo.
                    Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).SendGetActShopInfo(0);
                    // If the exchange shop is open, the business activity panel is closed and the
                    // month sign-in view is opened instead.
                    if (Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).actived)
                    {
                        Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).OnBtnClose(null);
                        UI_CityMainLogic.Instance().OpenMonthSignin(null);
                    }

                }
                break;
            case CSMsgNotifyResetData.ResetType.eRT_Week:
                break;
            case CSMsgNotifyResetData.ResetType.eRT_Month:
                break;
        }

        // 每周工会祈福次数
        Mgr.UI.GetPanel<CUnionLevelup>(FrameID.FRAME_UNIONLEVELUP).IsResetPray = true;

        // PVP 请求匹配
        SendGetPvpInfoMsg();

        // 工会战请求
        SendGetGroupBattleInfoMsg();

        // PVP界面刷新
        Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).SendMsgLaddingInfo();

        // 重置本周多次使用类型任务
        var all = CData_task.GetInstance().GetAll();
        // Every task of type 1 ends with a condition count of 0. A type-1 task that is not yet in
        // m_vecTasks is added with count 0, so afterwards each one is present.
        foreach (CData_task_Element element in all.Values)
        {
            if (element.m_TaskType == 1)
            {
                if (SystemData.m_vecTasks.ContainsKey(element.m_TaskID))
                {
                    // The entry is read into a local, changed and stored again under the same key.
                    // If TaskInfo is a value type, this write-back is what keeps the change.
                    SystemData.TaskInfo taskInfo = SystemData.m_vecTasks[element.m_TaskID];
                    taskInfo.uiConditionsNum = 0;
                    SystemData.m_vecTasks[element.m_TaskID] = taskInfo;
                }
                else
                {
                    SystemData.TaskInfo task = new SystemData.TaskInfo();
                    task.uiTaskID = element.m_TaskID;
                    task.uiConditionsNum = 0;
                    SystemData.m_vecTasks.Add(task.uiTaskID, task);
                }
            }

        }

        // 实时刷新任务
        if (Mgr.UI.GetPanel<TaskFrame>(FrameID.TASK_FRAME).actived)
        {
            // Deactivating and then activating the task frame rebuilds it with the reset counters
            // while it is on screen. A closed frame is left alone.
            Mgr.UI.GetPanel<TaskFrame>(FrameID.TASK_FRAME).DeActive();
            Mgr.UI.Active(FrameID.TASK_FRAME, null, true, eUIPrioType.Prio_Default);
        }

        // 实时刷新苏醒活动  活动事件以周为单位刷新
        Mgr.RPC.Remote.activity();

        // 请求排名赛次数
        SendGetRankMatchNum();

        //周期重置时重置重江山分享
        SystemData.m_ucShareFlag = 0;

        // 重置【开服活动充值豪礼】
        int nOpenDayNum = CTools.Instance().GetOpenServerDayNums();                         // 开服天数
        // The open-server day count is stored in SystemData before the share panel redraws below.
        SystemData.m_iOpenServerDayNum = nOpenDayNum;

        if (Mgr.UI.GetPanel<CBusActShare>(FrameID.FRAME_BUSACTSHARE).actived)
        {
            Mgr.UI.GetPanel<CBusActShare>(FrameID.FRAME_BUSACTSHARE).ShowUI();
        }

        // 重置【豪礼】倒计时
        Mgr.UI.GetPanel<UI_RechargeHeroPack_Dlg>(FrameID.UI_RechargeHeroPack).CalEndTime(CTools.Instance().GetResetHour());
    }

    /// <summary>
    /// Applies a sweep result. A sweep entry that is a box raises the crusade award flag by one,
    /// and any other entry raises progress by one. For example, three entries with one box add 1 to
    /// the flag and 2 to progress. The task frame then gets id 10 with the entry count, and the
    /// sweep frame opens with the message.
    /// </summary>
    public void ReceiveSpringHuntingSweep(Packet stPacket)
    {
        // 活动界面的扫荡
        CCSMsgResponseCrusadeSweep msg = (CCSMsgResponseCrusadeSweep)PackUtil.Unpack(typeof(CCSMsgResponseCrusadeSweep), stPacket);
        foreach (SpringHuntingSweepInfo info in msg.m_vecSweepInfo)
        {
            if (info.m_bIsBox)
            {
                SystemGlobal.m_activity.m_ucCrusadeEctypeAwardFlag++;
            }
            else
            {
                SystemGlobal.m_activity.m_NowProgress++;
            }
        }

        // The as cast yields null when the frame is not a TaskFrame, and the check below handles
        // that case.
        TaskFrame task = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if (task != null)
        {
            task.RefreshTask(new int[] { 10 }, new int[] { msg.m_vecSweepInfo.Count }, true);
        }

        Mgr.UI.Active(FrameID.FRAME_SPRINGHUNTINGSWEEP, msg, true, eUIPrioType.Prio_Default);
    }

    #region 账号冻结信息
    /// <summary>
    /// 账号冻结信息
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveNotifyForbid(Packet stPacket)
    {
        CCSMsgNotifyForbid msg = (CCSMsgNotifyForbid)PackUtil.Unpack(typeof(CCSMsgNotifyForbid), stPacket);
        // Only type 0 builds the freeze dialog. The switch has no branch for any other type, so
        // those produce no dialog.
        switch (msg.m_ucType)
        {
            case (byte)0:
                CSystemTip.Instance.ResetView();
                // The text is built in this order: frozen text, trimmed reason, duration label,
                // duration, end label, end time, help text. A text entry that is missing from the
                // table is skipped, but the reason, duration and end time are always appended.
                string stChatChannel = string.Empty;

                CData_AttributeName_Element AccountFrozenTextValue = DataHelper.GetValue_ByIndex_AttributeName("AccountFrozenText");
                if (!AccountFrozenTextValue.GetError())
                {
                    stChatChannel = AccountFrozenTextValue.m_Name;
                }

                stChatChannel += CTools.Instance().GetStrTextTrim(msg.m_strReason);

                AccountFrozenTextValue = DataHelper.GetValue_ByIndex_AttributeName("AccountFrozenDuring");
                if (!AccountFrozenTextValue.GetError())
                {
                    stChatChannel += AccountFrozenTextValue.m_Name;
                }

                stChatChannel += CTools.Instance().GetTimeTextByTotalSec(msg.m_iForbidTime);

                AccountFrozenTextValue = DataHelper.GetValue_ByIndex_AttributeName("AccountFrozenOver");
                if (!AccountFrozenTextValue.GetError())
                {
                    stChatChannel += AccountFrozenTextValue.m_Name;
                }

                // The end time is cast to int and converted to the server zone, then formatted as
                // year.month.day hour:minute.
                DateTime endTime = CTools.Instance().TransTimeToServerZone((int)msg.m_uiEndTime);
                stChatChannel += endTime.ToString("yyyy.MM.dd HH:mm");

                AccountFrozenTextValue = DataHelper.GetValue_ByIndex_AttributeName("AccountFrozenHelp");
                if (!AccountFrozenTextValue.GetError())
                {
                    stChatChannel += AccountFrozenTextValue.m_Name;
                }

                // 系统提示
                SystemTipData sytemData = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, stChatChannel, OnExitSystemTip, null);
                Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, sytemData, true, eUIPrioType.Prio_Default);
                break;
        }
    }

    /// <summary>
    /// Clears the login flag and sets the dialog id to -1 before switching scenes, so the login
    /// scene does not start with the old session still marked as logged in.
    /// </summary>
    private void OnExitSystemTip(System.Object obj)
    {
        SystemData.isLogin = false;
        SystemData.shDialogID = -1;
        Instance.GotoLoginScene();
    }
    #endregion

    #region 世界聊天
    /// <summary>
    /// 世界聊天自己的回复消息
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveKTalk(Packet stPacket)
    {
        CCSMsgResponseKTalk msg = (CCSMsgResponseKTalk)PackUtil.Unpack(typeof(CCSMsgResponseKTalk), stPacket);

        // Handles the server's echo of the player's own world chat. A nonzero result id is
        // ignored.
        if (msg.m_usResultID == (ushort)0)
        {
            // Type 2 goes to the friend system with the target account and flag 0, and it never
            // reaches the world list.
            if (2 == msg.m_ucType)
            {
                CFriendSystem.Instance.ReceiveMsgTalkToPlayer(msg.m_uiDstAccID, msg.m_szContent, 0);
                return;
            }
            // A message whose target account passes IsLaHei is dropped.
            if (CreatePlayerChat.GetInstance().IsLaHei(msg.m_uiDstAccID) && 2 != msg.m_ucType)
            {
                return;
            }

            SystemData.ChatMesasge chat = new SystemData.ChatMesasge();
            chat.m_ucFlag1 = 0;
            chat.m_ucFlag2 = 0;
            chat.m_ucSrcLvl = (byte)SystemData.m_ucLevel;
            chat.m_ucSrcVIP = (byte)SystemData.m_ucVipLv;

            // The destination account id is stored as the source, while the name, level and VIP
            // come from the local player's own SystemData.
            chat.m_uiSrcAccountID = msg.m_uiDstAccID;
            chat.m_szSrcName = SystemData.m_strName;
            chat.m_usContentLen = msg.m_usContentLen;
            chat.m_szContent = msg.m_szContent.ToString();

            // The mini box line is the formatted player name followed by the content.
            string newszContent = CChatNew.Instance().GetPlayerName(chat.m_szSrcName) + chat.m_szContent;


            string stChatChannel = CChatNew.Instance().GetChatChannelName((ChatInfoType)msg.m_ucType, 0);

            Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);
            // Time stamps use the local clock, not a server time, formatted as hours and minutes.
            chat.m_Time = System.DateTime.Now.ToString("HH:mm");
            SystemData.m_lWorldChatInfo.m_ChatMsg.Add(chat);
            CreatePlayerChat.GetInstance().AddChatMsg(chat, CreatePlayerChat.ChatOwner.MyChat, CreatePlayerChat.ChatType.WorldChat);

            // 添加到小聊天框
            Mgr.UI.GetPanel<CChatMiniNew>(FrameID.FRAME_CHATMININEW).AddchatinfoMiniui(stChatChannel, newszContent);
        }
    }

    /// <summary>
    /// 世界聊天其他玩家的聊天消息
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveNotifyKTalk(Packet stPacket)
    {
        // Handles another player's world chat. Unlike the own-message path, the IsLaHei check runs
        // before the type-2 check, so a type-2 message from such an account is dropped too.
        CCSMsgNotifyKTalk msg = (CCSMsgNotifyKTalk)PackUtil.Unpack(typeof(CCSMsgNotifyKTalk), stPacket);
        if (msg.m_usResultID == (ushort)0)
        {
            // 屏蔽或不屏蔽世界聊天信息
            if (CreatePlayerChat.GetInstance().IsLaHei(msg.m_uiSrcAccID))
            {
                return;
            }

            SystemData.ChatMesasge chat = new SystemData.ChatMesasge();
            chat.m_ucFlag1 = msg.m_ucSrcHeadID;
            chat.m_ucFlag2 = msg.m_ucSrcFrameID;
            chat.m_ucSrcLvl = msg.m_ucSrcLevel;
            chat.m_ucSrcVIP = msg.m_ucSrcVipLevel;
            // 聊天ID
            chat.m_uiTalkID = 0;

            chat.m_uiSrcAccountID = msg.m_uiSrcAccID;
            chat.m_szSrcName = msg.m_sSrcName;
            chat.m_usContentLen = msg.m_usContentLen;
            chat.m_szContent = msg.m_szContent;
            // The union id and name are reset to 0 and an empty string.
            chat.m_uiUnionID = 0;
            chat.m_unionName = "";
            chat.m_Time = System.DateTime.Now.ToString("HH:mm");
            chat.m_iSrcServerID = msg.m_iSrcServerID;

            string newszContent = CChatNew.Instance().GetPlayerName(chat.m_szSrcName) + chat.m_szContent;
            // Unlike the own-message path, the source server id is passed to the channel name
            // instead of 0.
            string stChatChannel = CChatNew.Instance().GetChatChannelName((ChatInfoType)msg.m_ucType, (int)chat.m_iSrcServerID);

            Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);

            // Type 2 is routed to the friend system with flag 1 after the chat object is built,
            // and it is not stored in the world list.
            if (2 == msg.m_ucType)
            {
                CFriendSystem.Instance.ReceiveMsgTalkToPlayer(msg.m_uiSrcAccID, msg.m_szContent, 1);
                return;
            }

            SystemData.m_lWorldChatInfo.m_ChatMsg.Add(chat);
            Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT).AddChatMsg(chat, CreatePlayerChat.ChatOwner.OtherPeopleChat, CreatePlayerChat.ChatType.WorldChat);

            // 添加到小聊天框
            Mgr.UI.GetPanel<CChatMiniNew>(FrameID.FRAME_CHATMININEW).AddchatinfoMiniui(stChatChannel, newszContent);
        }
    }
    #endregion

    #region 私聊
    /// <summary>
    /// 单人聊天回复
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveNotifyTalk(Packet stPacket)
    {
        CCSMsgNotifyTalk msg = (CCSMsgNotifyTalk)PackUtil.Unpack(typeof(CCSMsgNotifyTalk), stPacket);
        // Handles private and army chat notices. The result id must be 0, and a sender that passes
        // IsLaHei is dropped.
        if (msg.m_usResultID == (ushort)0)
        {
            if (CreatePlayerChat.GetInstance().IsLaHei(msg.m_uiSrcAccID))
            {
                return;
            }

            SystemData.ChatMesasge chat = new SystemData.ChatMesasge();
            chat.m_ucFlag1 = msg.m_ucSrcHeadID;
            chat.m_ucFlag2 = msg.m_ucSrcFrameID;
            chat.m_ucSrcLvl = msg.m_ucSrcLevel;
            chat.m_ucSrcVIP = msg.m_ucSrcVipLevel;
            chat.m_uiTalkID = 0;
            chat.m_uiSrcAccountID = msg.m_uiSrcAccID;
            chat.m_szSrcName = msg.m_sSrcName;
            chat.m_usContentLen = msg.m_usContentLen;
            chat.m_szContent = msg.m_szContent;
            chat.m_Time = System.DateTime.Now.ToString("HH:mm");

            string newszContent = CChatNew.Instance().GetPlayerName(chat.m_szSrcName) + chat.m_szContent;

            string stChatChannel = CChatNew.Instance().GetChatChannelName((ChatInfoType)msg.m_ucType, 0);

            CreatePlayerChat createPlayer = Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);

            // Type 1 is a one-to-one talk and goes to the friend system. It is never added to the
            // mini chat box; it is kept unread for the private-chat bubble of the next scene.
            if (msg.m_ucType == (byte)1)
            {
                SystemData.m_lPrivateChatInfo.m_ChatMsg.Add(chat);
                SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum++;
                CFriendSystem.Instance.ReceiveMsgTalkToPlayer(msg.m_uiSrcAccID, msg.m_szContent, 1);
                return;
            }
            // Type 7 is army chat. The Contains check keeps an entry equal to one already in the
            // list from being added again.
            if (msg.m_ucType == (byte)7 && !SystemData.m_lArmyChatInfo.m_ChatMsg.Contains(chat))
            {
                SystemData.m_lArmyChatInfo.m_ChatMsg.Add(chat);
                if (createPlayer != null)
                {
                    // While the army tab is closed, the unread count rises by one, up to
                    // m_ARMYCHATMAXCHATNUM, and the army chat marker is set. With a maximum of 50,
                    // a count of 49 becomes 50 and then stays at 50.
                    if (!createPlayer.IsChatOpen(CreatePlayerChat.ChatType.Armychat))
                    {
                        if (SystemData.m_lArmyChatInfo.m_unReadChatMsgNum < createPlayer.m_ARMYCHATMAXCHATNUM)
                        {
                            SystemData.m_lArmyChatInfo.m_unReadChatMsgNum++;
                        }
                        createPlayer.SetArmyChat(true);
                    }
                }
                CreatePlayerChat.GetInstance().AddChatMsg(chat, CreatePlayerChat.ChatOwner.OtherPeopleChat, CreatePlayerChat.ChatType.Armychat);
            }

            // 添加到小聊天框
            Mgr.UI.GetPanel<CChatMiniNew>(FrameID.FRAME_CHATMININEW).AddchatinfoMiniui(stChatChannel, newszContent);
        }
    }
    #endregion

    public void SpringHuntingCrusadeRestart(Packet stPacket)
    {
        CSMsgResponseCrusadeRestart msg = (CSMsgResponseCrusadeRestart)PackUtil.Unpack(typeof(CSMsgResponseCrusadeRestart), stPacket);
        // Only result 0 counts: the restart number rises by one, and the hunting panel is notified
        // if it exists.
        if (msg.m_ucResult == 0)
        {
            SystemGlobal.m_activity.m_ucCrusadeRestartNum++;

            SpringHunting spring = Mgr.UI.GetPanel<SpringHunting>(FrameID.FRAME_SPRINGHUNTING);
            if (spring != null)
            {
                spring.CrusadeRestartSucceed();
            }
        }
    }

    #region 新消息提示
    /// <summary>
    /// 发送新消息提示通知
    /// </summary>
    /// <param name="stPacket"></param>
    public void OnNewChatFlag_ReceiveEvent(Packet stPacket)
    {
        // The flag is set even when the chat panel is missing or hidden.
        SystemData.m_bChatPoint = true;

        CreatePlayerChat panelChat = Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);
        if (panelChat != null)
        {
            // Unity's bool conversion is false for a null or destroyed object, so the request is
            // sent only when the panel object exists and is active.
            if (panelChat.FrameObj && panelChat.FrameObj.activeSelf)
            {
                panelChat.SendMsg(CreatePlayerChat.ChatType.NewGet);
            }
        }

    }
    #endregion

    public void CheckLocalNotifications()
    {
        // Existing notifications are removed before new ones are scheduled, and the scheduling
        // runs as a coroutine on this component.
        if (LocalNotificationForAll.GetInstance().IsNeedSetNotification())
        {
            LocalNotificationForAll.GetInstance().RemoveAndroidNotification();
            StartCoroutine(LocalNotificationForAll.GetInstance().SetLocalNotification());
        }
    }

    /// <summary>
    /// Marks the login as done and resets the guide and line views. It then unpacks the login data,
    /// starts the hello timer, requests elite dungeon data, reports user info, saves the account
    /// and token locally, and starts the patch.
    /// </summary>
    public void Login_ReceiveEvent(Packet stPacket)
    {
        ILog.Warn("GameAllEx.cs......Login_ReceiveEvent");
        UnitySystemConf.SystemData.isLogin = true;

        LeadSummon.Instance().Reset();
        UI_BlackLinePanel.Instance.ResetView();
        // The returned object is not kept here.
        PackUtil.Unpack(typeof(C2SMsgLoginData), stPacket);

        //登陆成功五分钟，发送hello包
        bStartSendHelloOK = true;
        // realtimeSinceStartup keeps counting while the game is paused or time-scaled, so the
        // hello timing does not depend on the time scale.
        fHelloTime = Time.realtimeSinceStartup;

        // 副本Id
        Mgr.Prop.WorldMap.Send_EctypeEliteAchData();

        // 标记大厅登陆完成
        SystemData.g_bIsBigLoginOk = true;

        // uID is copied to the log after the login data has been unpacked.
        ILog.m_guID = SystemData.uID;

        // 屏蔽
        if (InitServerConfig.bIosReview)
        {
            // When the review flag is set, rookie step 255 is written.
            SystemData.m_ucRookieStep = 255;
        }

        sdkSetUserInfo();

        // 顶顶网登陆
        saveLocalAccount(SdkConector.g_strGameUid, SdkConector.g_AccountType);

        // token
        saveLocalToken(SdkConector.g_strOgrToken, SdkConector.g_AccountType);

        LanraTra.SAY("Login Succ");
        LanraTra.SAY("Account_Info#" + UnitySystemConf.SystemData.uID + "#" + UnitySystemConf.SystemData.m_ucLevel + "#" + UnitySystemConf.SystemData.m_ucVipExp + "#" + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + "#" + UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex + "#" + InitServerConfig.BuildAppVersion + "#" + InitServerConfig.LocalVersion);
        LittlePackage.startSilencePatch();
    }
    private void sdkSetUserInfo()
    {
        // Any exception while gathering user info or calling the SDK is caught and only its
        // message is logged, so login goes on.
        try
        {
            string userName = SystemData.m_strName;
            uint uiID = SystemData.uID;
            int iLv = SystemData.m_ucLevel;
            int iSvrId = UnitySystemConf.GameBaseAll.g_nServerZoneID;
            // The server name stays "none" when the selected server id is not in the game server
            // dictionary.
            string strSvrName = "none";
            int serverID = Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).GetServerID();
            if (Mgr.Instance.initServer.serverConfig.GetGameServerDic().ContainsKey(serverID))
            {
                strSvrName = Mgr.Instance.initServer.serverConfig.GetGameServerDic()[serverID].ser_name;
            }
            SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken130);
            SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken143);
            SdkConector.SendUserInfo(uiID, userName, iLv, iSvrId, strSvrName);
        }
        catch (Exception ex) { ILog.Warn(ex.Message); }
    }

    public void GetHeroList_ReceiveEvent(Packet stPacket)
    {
        // The hero list is unpacked before the summon info call, so that call comes after the list
        // has been processed.
        PackUtil.Unpack(typeof(C2SMsgHeroListRet), stPacket);

        LeadSummon.Instance().CallSummonInfo();
    }
}
