/*
 * Server-response handlers for the hall of fame, summon and elite data, hunting, PvP battle
 * reports and the union (group) system. Each handler unpacks its packet with PackUtil.Unpack into
 * the matching message type. It then writes the shared static caches (SystemData, SystemGlobal,
 * Mgr.Prop) and refreshes whichever panels Mgr.UI returns, usually only when they are active. The
 * success code is not uniform: fame, gift, boss feed and boss skill responses treat 0 as success,
 * while most union responses treat 1 as success. SystemData.m_UnionInfo holds the union state:
 * ReceivePlayGroupInfo sets it, and a group list, quit, kick or disband sets it back to null.
 */
using UnityEngine;
using UnitySystemConf;
using GameFramework;
using System;
using System.IO;
using System.Text;
using JaldeLio;

public partial class GameAllEx: GameBaseAll//all 开头的代表游戏可以跟服务器交互处理，只有system包内的系统才能能用
{
    #region 大厅名人堂女神

    /// <summary>
    /// On result 0, redraws the player's own signature line only when the hall-fame panel is
    /// active, and always shows the tip with id 209. Any other result changes nothing and shows
    /// nothing.
    /// </summary>
    public void ReceiveEditFameSign(Packet stPacket)
    {
        CSMsgResponseEditFameSign msgResult = (CSMsgResponseEditFameSign)PackUtil.Unpack(typeof(CSMsgResponseEditFameSign), stPacket);
        if (msgResult.m_ucResult == 0)
        {
            if (Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).actived)
            {
                Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).SetMyTalk();
            }

            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 209, null);
        }
    }

    /// <summary>
    /// Same flow as ReceiveAddKudoToFame, with one extra step: CPVPEnter also refreshes its hall
    /// red point on every successful response.
    /// </summary>
    public void ReceiveAddKudoToFame_New(Packet stPacket)
    {
        CSMsgResponseAddKudo msgResult = (CSMsgResponseAddKudo)PackUtil.Unpack(typeof(CSMsgResponseAddKudo), stPacket);
        if (msgResult.m_ucResult == 0)
        {
            if (Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).actived)
            {
                // The local kudo counter is bumped only while the hall-fame panel is active. If
                // the panel is closed, the red-point refreshes below read an unchanged
                // SystemGlobal.m_activity count.
                SystemGlobal.m_activity.m_ucGiveKudoCnt++;
                Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).RefKudoNu();
            }
            if (Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).actived)
            {
                Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshHallFrameRed();
            }
            // Runs on every success, whether or not either panel is open.
            CPVPEnter.Instance().RefreshHallFrameRed();
        }
    }
    /// <summary>
    /// Success path: the counter increment and kudo redraw are tied to the hall-fame panel being
    /// active, and the main-city red point to the city panel being active.
    /// </summary>
    public void ReceiveAddKudoToFame(Packet stPacket)
    {
        CSMsgResponseAddKudoToFame msgResult = (CSMsgResponseAddKudoToFame)PackUtil.Unpack(typeof(CSMsgResponseAddKudoToFame), stPacket);
        if (msgResult.m_ucResult == 0)
        {
            if (Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).actived)
            {
                SystemGlobal.m_activity.m_ucGiveKudoCnt++;
                Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).RefKudoNu();
            }
            if(Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).actived)
            {
                Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshHallFrameRed();
            }
        }
    }
    #endregion

    #region 召唤兽引导
    public void ReceiveSummonInfo(Packet stPacket)
    {
        CCSMsgResponsePetInfo stMsg = (CCSMsgResponsePetInfo)PackUtil.Unpack(typeof(CCSMsgResponsePetInfo), stPacket);
        // The whole unpacked message goes to LeadSummon, which does its own parsing.
        LeadSummon.Instance().InitSummonInfo(stMsg);
    }
    public void ReceiveEliteFlag(Packet stPacket)
    {
        // Stores the unpacked response object itself, so readers of WorldMap.m_EliteAchFlag see
        // every field the server sent.
        Mgr.Prop.WorldMap.m_EliteAchFlag = (CSMsgResponseEliteFlag)PackUtil.Unpack(typeof(CSMsgResponseEliteFlag), stPacket);
    }
    #endregion

    //购买礼包特殊处理
    [PacketHandler(1277)]//个性化礼包返回
    public void ReceiveSpringHuntingCrusadeAward(Packet stPacket)
    {
        CSMsgResponseBuyYdayCrusadeReward stResult = (CSMsgResponseBuyYdayCrusadeReward)PackUtil.Unpack(typeof(CSMsgResponseBuyYdayCrusadeReward), stPacket);
        // Only result 0 reaches the discount confirm UI; other results are dropped without
        // feedback.
        if (stResult.m_ucResult == 0)
        {
            DisCountBuyConfirmUI.GetInstance().OnDisCountBuyRet();
        }
    }

    //服务器时间类下发，用于主界面领奖通知
    [PacketHandler(1302)]//服务器通知开服时间、合服的时间
    public void ReceiveNotifyServerOpenTime(Packet stPacket)
    {
        CSMsgNotifyServerOpenTime stNotify = (CSMsgNotifyServerOpenTime)PackUtil.Unpack(typeof(CSMsgNotifyServerOpenTime), stPacket);
        // No field of the notification is read here; its arrival alone makes the main city recheck
        // which rewards can be claimed.
        UI_CityMainLogic.Instance().ShowCanGetReward();
    }

    /// <summary>
    /// 狩猎（conf：8G1-200）
    /// </summary>
    #region 狩猎
    public void ReceiveHunterInfo(Packet stPacket)
    {
        CSMsgResponseHunterInfo stInfo = (CSMsgResponseHunterInfo)PackUtil.Unpack(typeof(CSMsgResponseHunterInfo), stPacket);
        // Overwrites refresh count, level and experience, then rebuilds the dungeon list, so the
        // cache mirrors this response exactly.
        SystemData.m_HunterRefreshTime = stInfo.ucRefreshTimes;
        SystemData.m_HunterLv = stInfo.ucHunterLevel;
        // In C#'s default unchecked context, an experience value above int.MaxValue becomes
        // negative after this cast.
        SystemData.m_HunterExp = (int)stInfo.uiHunterExp;
        // Clearing first stops repeated info responses from appending duplicate entries.
        SystemData.m_HunterEctypeInfo.Clear();
        for (int i = 0; i < stInfo.hunterEctypeInfo.Count; i++)
        {
            // Each entry is copied into SystemData's own type, keeping only the dungeon id and
            // reward index.
            SystemData.HunterEctypeInfo temp = new SystemData.HunterEctypeInfo();
            HunterEctypeInfo info = stInfo.hunterEctypeInfo[i];
            temp.uiEctypeId = info.uiEctypeId;
            temp.uiRewardIndex = info.uiRewardIndex;
            SystemData.m_HunterEctypeInfo.Add(temp);
        }
        UI_HunterHome hunterHome = Mgr.UI.GetPanel<UI_HunterHome>(FrameID.FRAME_HUNTERHOME);
        if (hunterHome.actived)
        {
            // The info path passes false, the refresh path passes true, so the panel can tell a
            // full load from a refresh.
            hunterHome.HunterHome(false);
        }
    }

    /// <summary>
    /// Replaces only the dungeon list; level, experience and refresh count keep the values from the
    /// last ReceiveHunterInfo.
    /// </summary>
    public void ReceiveRefreshHunterInfo(Packet stPacket)
    {
        CSMsgResponseHunterRefresh stInfo = (CSMsgResponseHunterRefresh)PackUtil.Unpack(typeof(CSMsgResponseHunterRefresh), stPacket);
        SystemData.m_HunterEctypeInfo.Clear();
        for (int i = 0; i < stInfo.hunterEctypeInfo.Count; i++)
        {
            SystemData.HunterEctypeInfo temp = new SystemData.HunterEctypeInfo();
            HunterEctypeInfo info = stInfo.hunterEctypeInfo[i];
            temp.uiEctypeId = info.uiEctypeId;
            temp.uiRewardIndex = info.uiRewardIndex;
            SystemData.m_HunterEctypeInfo.Add(temp);
        }
        UI_HunterHome hunterHome = Mgr.UI.GetPanel<UI_HunterHome>(FrameID.FRAME_HUNTERHOME);
        // Unlike ReceiveHunterInfo, this calls the panel without checking actived, so it assumes
        // GetPanel returns a panel.
        hunterHome.HunterHome(true);
    }

    #endregion

    #region 名将堂留言录音
    private void RetuUploadFrameVoice(Packet stPacket)
    {
        CSMsgResponseUploadFameVoice Ret = (CSMsgResponseUploadFameVoice)PackUtil.Unpack(typeof(CSMsgResponseUploadFameVoice), stPacket);
        CHallFame HallFame = Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME);
        // The response fields are not inspected; every arrival is reported to the panel as a
        // successful upload.
        HallFame.UpVoiceSuccess();
    }
    private void RetuDownLoadFrameVoice(Packet stPacket)
    {
        CCSMsgResponseDownloadFameVoice Ret = (CCSMsgResponseDownloadFameVoice)PackUtil.Unpack(typeof(CCSMsgResponseDownloadFameVoice), stPacket);
        CHallFame HallFame = Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME);
        // The cache key comes from the panel's current account id, so the panel must already hold
        // the account whose voice was requested.
        int uAccoutID = HallFame.GetAccoutUID();
        SystemData.HallVoiceInfo VoiceInfo = new SystemData.HallVoiceInfo();
        VoiceInfo.m_uiVoiceSize = Ret.m_uiVoiceSize;
        VoiceInfo.m_szVoiceData = Ret.m_szVoiceData;
        // Add-or-replace: a second download for the same account overwrites the entry instead of
        // making Dictionary.Add throw.
        if (SystemData.m_VoiceData.ContainsKey(uAccoutID) == false)
        {
            SystemData.m_VoiceData.Add(uAccoutID, VoiceInfo);
        }
        else
        {
            SystemData.m_VoiceData[uAccoutID] = VoiceInfo;
        }

        // 播放语音
        string pathVoice = string.Format("{0}/{1}.amr", Application.persistentDataPath, DateTime.Now.ToFileTime());
        // A zero size still caches the entry above but skips writing and playback.
        if (Ret.m_uiVoiceSize > 0)
        {
            FileStream fs = new FileStream(pathVoice, FileMode.Create, FileAccess.ReadWrite);
            try
            {
                // Writes only the first m_uiVoiceSize bytes; if that size exceeds the array
                // length, Write throws and the exception leaves this handler after the finally
                // block runs.
                fs.Write(Ret.m_szVoiceData, 0, (int)Ret.m_uiVoiceSize);
            }
            finally
            {
                // Closing in finally releases the file handle even when Write throws.
                fs.Close();
            }

            // Playback is asynchronous. The callback only logs, treating data.result 0 as success.
            VoiceManager.RecordStartPlayRequest(pathVoice, string.Empty, string.Empty,
                data =>
                {
                    if (data.result == 0)
                    {
                        ILog.Debug("play success");
                    }
                    else
                    {
                        ILog.Debug("play failure");
                    }
                });
        }
    }
    #endregion

    private void ReceiveBattleReport(Packet stPacket)
    {
        // Any exception while unpacking, sorting or opening the panel is logged as a warning and
        // swallowed.
        try
        {
            CCSMsgResponseGetBattleReport getMsg = (CCSMsgResponseGetBattleReport)PackUtil.Unpack(typeof(CCSMsgResponseGetBattleReport), stPacket);

            // Clear empties the old list object before the reference is swapped, so any other
            // holder of that object now sees it empty.
            SystemData.m_PvpRankWarDate.Clear();
            // The cache becomes the message's own vector, so later inserts in NoticeBattleReport
            // modify this same list.
            SystemData.m_PvpRankWarDate = getMsg.m_vecReport;
            ListSort();

            // The raw m_ucType byte is cast to WarDateType and passed to the panel to pick which
            // report view opens.
            Mgr.UI.Active(FrameID.FRAME_PVPRANKWARDATE, (CPvpRankWarDate.WarDateType)getMsg.m_ucType, true);
        }
        catch (Exception e)
        {
            ILog.Warn(e.Message);
        }
    }

    private void NoticeBattleReport(Packet stPacket)
    {
        try
        {
            CCSMsgNotifyNewBattleReport notifyMsg = (CCSMsgNotifyNewBattleReport)PackUtil.Unpack(typeof(CCSMsgNotifyNewBattleReport), stPacket);

            CBattleReport temp = notifyMsg.m_stReport;
            // A pushed report is stored only when the cache is empty. With 0 cached it is added,
            // giving one entry; with 3 cached the notification is ignored.
            if (SystemData.m_PvpRankWarDate.Count < 1)
            {
                SystemData.m_PvpRankWarDate.Add(temp);
                ListSort();
            }
        }
        catch (Exception e)
        {
            ILog.Warn(e.Message);
        }
    }

    private void ReceiveUnionGroupList(Packet stPacket)
    {
        CCSMsgResponseGetGroupList getUnionListMsg = (CCSMsgResponseGetGroupList)PackUtil.Unpack(typeof(CCSMsgResponseGetGroupList), stPacket);
        CUnion UnionUI = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
        // Search mode needs a non-null panel, its UnionInfo and isSearch; then results go only to
        // the search list and cached union state is left untouched.
        if (UnionUI != null && UnionUI.UnionInfo != null && UnionUI.isSearch)
        {
            UnionUI.SearchUnionList(getUnionListMsg.m_GroupInfo);
        }
        else
        {
            // Outside search, the list replaces the cached group list, and union info and members
            // are reset.
            SystemData.m_UnionGroupInfo = getUnionListMsg.m_GroupInfo;
            SystemData.m_UnionInfo = null;     //只要请求到公会列表 即代表没有公会
            SystemData.m_MemberList.Clear();
            if (UnionUI != null)
            {
                // Passes ucPage so the panel knows which page of the list it received.
                UnionUI.UpdateUnionData(getUnionListMsg.m_GroupInfo, getUnionListMsg.ucPage);
            }
        }

        //更新界面红点（军团）
        CheckLocalNotifications();
    }

    private void ReceivePlayGroupInfo(Packet stPacket)
    {
        // Builds a fresh UnionInfo and replaces the cache wholesale. Notifications and the final
        // flag are then sent, and the first matching panel in a fixed order is refreshed.
        CSMsgResponseGetGroupInfo infoMsg = (CSMsgResponseGetGroupInfo)PackUtil.Unpack(typeof(CSMsgResponseGetGroupInfo), stPacket);
        SystemData.UnionInfo unionInfo = new SystemData.UnionInfo();

        // Decodes exactly MAX_GROUP_DECLARE_LENGTH bytes. UTF8.GetString does not stop at zero
        // bytes, so padding stays in the string as U+0000 characters, and a shorter buffer throws.
        string tempStr = Encoding.UTF8.GetString(infoMsg.m_szDeclare, 0, CUnionCreate.MAX_GROUP_DECLARE_LENGTH);
        // Declaration and notice pass through CheckUndueWord; the union name and commander name do
        // not.
        unionInfo.m_szDeclare = GameUtility.GetInstance().CheckUndueWord(tempStr);

        unionInfo.m_szName = Encoding.UTF8.GetString(infoMsg.m_szName, 0, ClientComm.m_MAXNAMELENGTH);

        tempStr = Encoding.UTF8.GetString(infoMsg.m_szNotice, 0, CUnionCreate.MAX_GROUP_NOTICE_LENGTH);
        unionInfo.m_szNotice = GameUtility.GetInstance().CheckUndueWord(tempStr);

        unionInfo.m_szCmderName = Encoding.UTF8.GetString(infoMsg.m_szCmderName, 0, ClientComm.m_MAXNAMELENGTH);

        unionInfo.m_ucIcon = infoMsg.m_ucIcon;
        unionInfo.m_ucJob = infoMsg.m_ucJob;
        unionInfo.m_ucLevel = infoMsg.m_ucLevel;

        unionInfo.m_uiContribution = infoMsg.m_uiContribution;
        unionInfo.m_uiExp = infoMsg.m_uiExp;

        unionInfo.m_usID = infoMsg.m_usID;
        unionInfo.m_usMaxMemNum = infoMsg.m_usMaxMemNum;
        unionInfo.m_usMemNum = infoMsg.m_usMemNum;
        unionInfo.m_usProgress = infoMsg.m_usProgress;
        unionInfo.m_uiBitFlag = infoMsg.m_uiBitFlag;
        unionInfo.m_uiBattlePoint = infoMsg.m_uiBattlePoint;
        unionInfo.m_usRank = infoMsg.m_usRank;

        // Assigned before any UI call, so the refreshed panels read the new data.
        SystemData.m_UnionInfo = unionInfo;

        CheckLocalNotifications();
        // Sent on every info response, whatever panel is open.
        SendUnionFinalFlag();

        CUnionLevelup lvlupUI = Mgr.UI.GetPanel<CUnionLevelup>(FrameID.FRAME_UNIONLEVELUP);
        if (lvlupUI!=null && lvlupUI.actived)
        {
            lvlupUI.UpdateInfo(true);
            // Returning here skips all other panel refreshes while the level-up panel is active.
            return;
        }

        CUnion unionUI = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
        if (unionUI!=null)
        {
            if (unionUI.actived)
            {
                // An active union list panel is swapped for the build panel, since the player now
                // has a union.
                Mgr.UI.DeActive(FrameID.FRAME_UNION);
                Mgr.UI.Active(FrameID.FRAME_UNIONBUILD);
                return;
            }else
            {
                CSMsgReqGetGroupTip tempMsg = new CSMsgReqGetGroupTip();
                // When the union panel exists but is inactive, an empty tip request goes out under
                // command 1256 and the checks continue.
                AppInvoker.CallServer(1256, tempMsg);
            }
        }

        CUnionBuild unionBuild = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
        // The build panel is checked only for non-null, not actived, so the PvP refresh below runs
        // only when GetPanel returns null here.
        if (unionBuild!=null)
        {
            unionBuild.UpdateBuildInfo();
            return;
        }

        CUnionPVP pvp = Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP);
        if (pvp!=null && pvp.actived)
        {
            pvp.RefUnionScoreNum();
        }
    }

    private void ReceiveCreateGroup(Packet stPacket)
    {
        CSMsgResponseCreateGroup m_msg = (CSMsgResponseCreateGroup)PackUtil.Unpack(typeof(CSMsgResponseCreateGroup), stPacket);
        // Only result 1 closes the creation panel; other codes leave it open.
        if (m_msg.m_ucRes == 1)
        {
            Mgr.UI.DeActive(FrameID.FRAME_UNIONCREATE);
        }
    }

    private void ReceiveJoinGroup(Packet stPacket)
    {
        CSMsgResponseJoinGroup m_msg = (CSMsgResponseJoinGroup)PackUtil.Unpack(typeof(CSMsgResponseJoinGroup), stPacket);

        // On success, finds the list row GameObject of the union applied to and passes it to
        // ApplySuccess with the id.
        if (m_msg.m_ucRes == 1)
        {
            CUnion m_union = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
            GameObject temp = null;

            // Assumes the union panel exists. If no row matches, temp stays null and ApplySuccess
            // receives null.
            if (m_union.UnionInfo != null && m_union.isSearch)
            {
                if (m_union.m_searchList.ContainsKey(m_msg.m_uiID))
                {
                    temp = m_union.m_searchList[m_msg.m_uiID];
                }
            }
            else
            {
                // Linear scan over the displayed list; the last pair whose key matches m_uiID
                // wins.
                foreach (var i in m_union.m_UnionList)
                {
                    if (i.Key == m_msg.m_uiID)
                    {
                        temp = i.Value;
                    }
                }
            }
            
            m_union.ApplySuccess(temp, m_msg.m_uiID);
        }
    }

    private void ReceiveGroupMember(Packet stPacket)
    {
        CCSMsgResponseGetGroupMembers m_msg = (CCSMsgResponseGetGroupMembers)PackUtil.Unpack(typeof(CCSMsgResponseGetGroupMembers), stPacket);
        // Replaces the cached member list with the message's list, even if the player-list panel
        // is closed.
        SystemData.m_MemberList = m_msg.m_GroupMemberInfo;

        CUnionPlayerList temp = Mgr.UI.GetPanel<CUnionPlayerList>(FrameID.FRAME_UNIONPLAYERLIST);
        if (temp != null && temp.actived)
        {
            temp.UpdateList();
        }
    }

    private void ReceiveJoinGroupList(Packet stPacket)
    {
        CCSMsgResponseGetGroupJoinList m_msg = (CCSMsgResponseGetGroupJoinList)PackUtil.Unpack(typeof(CCSMsgResponseGetGroupJoinList), stPacket);
        CUnionBuild temp = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
        // Applications are not cached; if the build panel is inactive they are dropped and must be
        // fetched again.
        if (temp != null && temp.actived)
        {
            temp.UpdateApplyList(m_msg.m_GroupJoinListInfo);
        }
    }

    private void ReceiveApplyProcess(Packet stPacket)
    {
        CSMsgResponseJoinGroupApplyProcRes m_msg = (CSMsgResponseJoinGroupApplyProcRes)PackUtil.Unpack(typeof(CSMsgResponseJoinGroupApplyProcRes), stPacket);
        if (m_msg.m_ucRes == 1)
        {
            CUnionBuild temp = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
            if (temp != null && temp.actived)
            {
                // m_ucFull 1 gives full true, and m_ucOp 0 gives enter true. For example, full 0
                // and op 1 give false, false.
                bool full = (m_msg.m_ucFull == 1) ? true : false;
                bool enter = (m_msg.m_ucOp == 0) ? true : false;
                temp.RemoveApplyList(m_msg.m_ucAccountID, full, enter);
            }
        }
        else if (m_msg.m_ucRes == 3)
        {
            CSMsgRequestJoinGroupApplyProc m_ApplyMsg = new CSMsgRequestJoinGroupApplyProc();
            AppInvoker.CallServer(1225, m_ApplyMsg);
        }
    }

    private void ReceiveApplyProcessOther(Packet stPacket)
    {
        // The packet body is not unpacked; arrival alone shows the join-success object. This
        // assumes UnionInfo is non-null when the union panel is active.
        CUnion unionTemp = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
        if (unionTemp != null && unionTemp.actived)
        {
            unionTemp.UnionInfo.m_GameObject_UnionJoinSuccess.SetActive(true);
        }
    }

    private void ReceiveModifyDeclare(Packet stPacket)
    {
        CSMsgResponseModifyGroupDeclare m_msg = (CSMsgResponseModifyGroupDeclare)PackUtil.Unpack(typeof(CSMsgResponseModifyGroupDeclare), stPacket);
        // Only result 1 counts as success, and the build panel is told only when active.
        if (m_msg.ucRes == 1)
        {
            CUnionBuild temp = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
            if (temp != null && temp.actived)
            {
                temp.ChangeDeclareSucess();
            }
        }
    }

    private void ReceiveModifyNotice(Packet stPacket)
    {
        CSMsgRequireModifyGroupNotice m_msg = (CSMsgRequireModifyGroupNotice)PackUtil.Unpack(typeof(CSMsgRequireModifyGroupNotice), stPacket);
        // Same pattern as the declaration change: result 1 and an active build panel trigger
        // NoticeSucess.
        if (m_msg.ucRes == 1)
        {
            CUnionBuild temp = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
            if (temp != null && temp.actived)
            {
                temp.NoticeSucess();
            }
        }
    }

    private void ReceiveQuitGroup(Packet stPacket)
    {
        CSMsgResponseQuitGroup m_msg = (CSMsgResponseQuitGroup)PackUtil.Unpack(typeof(CSMsgResponseQuitGroup), stPacket);
        if (m_msg.ucRes == 1)
        {
            // Reads the cached job before the union info is nulled below, so m_UnionInfo must be
            // set when this runs. The leader-quit data is cleared only when job equals 10 and that
            // object is showing.
            if (SystemData.m_UnionInfo.m_ucJob == 10)
            {
                CUnionBuild unionBuild = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
                if (unionBuild!=null && unionBuild.actived && unionBuild.UnionBuildInfo.m_GameObject_UnionLeaderQuit.activeSelf)
                {
                    unionBuild.ClearData();
                }
            }
            // Teardown order: close the build panel, drop union and member caches, reopen the
            // union list, clear repeat timers, hide the city red point and recompute local
            // notifications.
            Mgr.UI.DeActive(FrameID.FRAME_UNIONBUILD);
            SystemData.m_UnionInfo = null;
            SystemData.m_MemberList.Clear();
            Mgr.UI.Active(FrameID.FRAME_UNION);
            GameTimeMgr.Instance.ClearRepeatTime();
            UI_CityMainLogic.Instance().ShowUnionRedPoint(false);
            CheckLocalNotifications();
        }
    }

    private void ReceiveAppointGroup(Packet stPacket)
    {
        CSMsgResponseAppointGroupJob m_msg = (CSMsgResponseAppointGroupJob)PackUtil.Unpack(typeof(CSMsgResponseAppointGroupJob), stPacket);
        // Both the appoint and kick responses only forward success (1) to the player-info panel
        // when it is active.
        if (m_msg.ucRes == 1)
        {
            CUnionPlayerInformation unionPlayer = Mgr.UI.GetPanel<CUnionPlayerInformation>(FrameID.FREAME_UNIONPLAYERINFORMATION);
            if (unionPlayer!=null && unionPlayer.actived)
            {
                unionPlayer.OnAppointSuccess();
            }
        }
    }

    private void ReceiveKickMember(Packet stPacket)
    {
        CSMsgResponseKickGroupMember m_msg = (CSMsgResponseKickGroupMember)PackUtil.Unpack(typeof(CSMsgResponseKickGroupMember), stPacket);
        // This is the response to the player's own kick request; ReceiveKickGroupMember handles
        // the player being removed.
        if (m_msg.ucRes==1)
        {
            CUnionPlayerInformation unionPlayer = Mgr.UI.GetPanel<CUnionPlayerInformation>(FrameID.FREAME_UNIONPLAYERINFORMATION);
            if (unionPlayer!=null && unionPlayer.actived)
            {
                unionPlayer.OnExpelSuccess();
            }
        }
    }

    private void ReceiveKickGroupMember(Packet stPacket)
    {
        // 被踢出后，转移视野
        SystemData.m_UnionInfo = null;
        SystemData.m_MemberList.Clear();
        GameTimeMgr.Instance.ClearRepeatTime();

        // Every GetPanel call below is read without a null check, so each panel is assumed to
        // exist. Sub-panels close only inside an active build panel.
        if (Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD).actived)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12004);
            Mgr.UI.DeActive(FrameID.FRAME_UNIONBUILD);

            // The player-info panel is closed only when the player list above it is also active.
            if (Mgr.UI.GetPanel<CUnionPlayerList>(FrameID.FRAME_UNIONPLAYERLIST).actived)
            {
                Mgr.UI.DeActive(FrameID.FRAME_UNIONPLAYERLIST);

                if (Mgr.UI.GetPanel<CUnionPlayerInformation>(FrameID.FREAME_UNIONPLAYERINFORMATION).actived)
                {
                    Mgr.UI.DeActive(FrameID.FREAME_UNIONPLAYERINFORMATION);
                }
            }

            if (Mgr.UI.GetPanel<CUnionLevelup>(FrameID.FRAME_UNIONLEVELUP).actived)
            {
                Mgr.UI.DeActive(FrameID.FRAME_UNIONLEVELUP);
            }

            if (Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).actived)
            {
                Mgr.UI.DeActive(FrameID.FRAME_UNIONSHOP);
            }

            if (Mgr.UI.GetPanel<CCommonRankList>(FrameID.FRAME_COMMONRANKLIST).actived)
            {
                Mgr.UI.DeActive(FrameID.FRAME_COMMONRANKLIST);
            }
        }

        // The union PvP panel is closed whether or not the build panel was open.
        if (Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived)
        {
            Mgr.UI.DeActive(FrameID.FRAME_UNITIONPVP);
        }

        UI_CityMainLogic.Instance().ShowUnionRedPoint(false);
        CheckLocalNotifications();
    }

    private void ReceiveDisbandGroup(Packet stPacket)
    {
        CSMsgResponseDisbandGroup m_msg = (CSMsgResponseDisbandGroup)PackUtil.Unpack(typeof(CSMsgResponseDisbandGroup), stPacket);
        // Unlike quit, disband nulls only the union info; the member list and repeat timers are
        // left as they were.
        if (m_msg.ucRes == 1)
        {
            SystemData.m_UnionInfo = null;
            Mgr.UI.Active(FrameID.FRAME_UNION);
        }
    }

    private void ReceiveGroupPray(Packet stPacket)
    {
        CSMsgResponseGroupPray m_msg = (CSMsgResponseGroupPray)PackUtil.Unpack(typeof(CSMsgResponseGroupPray), stPacket);
        // Result 1 only; the level-up panel shows the prayer as done when active.
        if (m_msg.ucRes == 1)
        {
            CUnionLevelup unionLvlup = Mgr.UI.GetPanel<CUnionLevelup>(FrameID.FRAME_UNIONLEVELUP);
            if (unionLvlup!=null && unionLvlup.actived)
            {
                unionLvlup.SetPraySucess();
            }
        }
    }

    private void ReceivePrayReward(Packet stPacket)
    {
        CSMsgResponseGetGroupPrayReward m_msg = (CSMsgResponseGetGroupPrayReward)PackUtil.Unpack(typeof(CSMsgResponseGetGroupPrayReward), stPacket);
        if (m_msg.ucRes == 1)
        {
            CUnionLevelup unionLvlup = Mgr.UI.GetPanel<CUnionLevelup>(FrameID.FRAME_UNIONLEVELUP);
            if (unionLvlup!=null && unionLvlup.actived)
            {
                // m_ucRewardType tells the level-up panel which reward was taken.
                unionLvlup.UpdateGetRewardSucess(m_msg.m_ucRewardType);
            }

            CUnionBuild union = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
            // The shop red point refreshes whenever the build panel exists, active or not.
            if(union != null)
            {
                union.RefreshUnionShopRedPoint();
            }
        }
    }

    /// <summary>
    /// Orders the cached reports newest first: ascending sort by create time, then reversed. Times
    /// 5, 9, 7 sort to 5, 7, 9 and reverse to 9, 7, 5. List.Sort is unstable, so reports with equal
    /// times have no fixed order.
    /// </summary>
    private static void ListSort()
    {
        SystemData.m_PvpRankWarDate.Sort((CBattleReport rt1, CBattleReport rt2) => {
            return (rt1.m_uiCreateTime.CompareTo(rt2.m_uiCreateTime));
        });
        SystemData.m_PvpRankWarDate.Reverse();
    }
    [PacketHandler((ushort)CSMsgCmd.TYPE_RESPONSE_GET_GROUP_NEWLIST)]
    public void ReceiveGroupNews(Packet stPacket)
    {
        CCSMsgResponseGetGroupNewsList stNewList = (CCSMsgResponseGetGroupNewsList)PackUtil.Unpack(typeof(CCSMsgResponseGetGroupNewsList), stPacket);
        CUnionBuild unionFrame = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
        // News is not cached; it reaches the build panel only if GetPanel returns it.
        if (unionFrame != null)
        {
            unionFrame.SetUnionDynNews(stNewList.m_GroupNewsList);
        }
    }

    [PacketHandler((ushort)CSMsgCmd.TYPE_SERVER_TIP)]
    public void ReceiveGroupRedPoint(Packet stPacket)
    {
        CSMsgResGetGroupTip msg = (CSMsgResGetGroupTip)PackUtil.Unpack(typeof(CSMsgResGetGroupTip), stPacket);

        bool enableRed = false;
        bool bossRed = false;
        bool skillRed = false;
        // Flag index 0 sets the apply point, 1 the boss point and 2 the skill point, each as read
        // by GetBitFlag_UInt32. If indices 0 and 2 read true, the city and level-up button dots
        // show and so does the apply dot.
        for (int i =0; i < 3; ++i)
        {
            bool enable = CTools.Instance().GetBitFlag_UInt32(msg.m_uiTipFlag, i);
            if (i == 1)
            {
                bossRed = enable;
            }
            else if (i == 2)
            {
                skillRed = enable;
            }
            else
            {
                enableRed = enable;
            }
        }
        // The main-city dot shows when any of the three flags is set.
        UI_CityMainLogic.Instance().ShowUnionRedPoint(enableRed || bossRed || skillRed);

        CUnionBuild unionFrame = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
        if (unionFrame != null)
        {
            unionFrame.ShowLvlupBtnRedPoint(bossRed || skillRed);
            unionFrame.ShowApplyBtnRedPoint(enableRed);
        }
    }

    [PacketHandler((ushort)CSMsgCmd.TYPE_RESPONSE_FINAL_TOP)]
    public void ReceiveUnionFinalTop(Packet stPacket)
    {
        CSMsgResponseFinalTop msg = (CSMsgResponseFinalTop)PackUtil.Unpack(typeof(CSMsgResponseFinalTop), stPacket);
        CUnionBuild unionFrame = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
        // No null or active check: the build panel is assumed to exist when this response arrives.
        unionFrame.SetTopInfo(msg.m_astFinalTopInfo);
    }

    [PacketHandler((ushort)CSMsgCmd.TYPE_RESPONSE_GROUP_BOSS_INFO)]
    public void ReceiveUnionBossInfo(Packet stPacket)
    {
        CCSMsgResGroupBossInfo bossInfoMsg = (CCSMsgResGroupBossInfo)PackUtil.Unpack(typeof(CCSMsgResGroupBossInfo), stPacket);
        // A fresh object replaces the sacred-boss cache, so nothing from the previous state
        // carries over.
        SystemData.UnionSacredInfo unionSacred = new SystemData.UnionSacredInfo();
        unionSacred.m_ucLevel = bossInfoMsg.m_ucLevel;
        unionSacred.m_uiExp = bossInfoMsg.m_uiExp;
        // m_uiNo is the number of the last news entry, or 0 when the news list is empty.
        unionSacred.m_uiNo = bossInfoMsg.m_vecNews.Count > 0 ? bossInfoMsg.m_vecNews[bossInfoMsg.m_vecNews.Count - 1].m_uiNo : 0;
        unionSacred.m_FeedNews = bossInfoMsg.m_vecNews;

        for (int i = 0; i < bossInfoMsg.m_vecSkillInfos.Count; ++i)
        {
            GroupSkillInfo skillInfo = bossInfoMsg.m_vecSkillInfos[i];
            // Add-or-overwrite keeps the last level per skill type. Types 1, 2, 1 with levels 3,
            // 4, 5 give {1: 5, 2: 4}.
            if (!unionSacred.m_BossSkillIfo.ContainsKey(skillInfo.m_usSkillType))
            {
                unionSacred.m_BossSkillIfo.Add(skillInfo.m_usSkillType, skillInfo.m_usLevel);
            }
            else
            {
                unionSacred.m_BossSkillIfo[skillInfo.m_usSkillType] = skillInfo.m_usLevel;
            }
        }

        SystemData.m_UnionSacredInfo = unionSacred;
        // The panel opens after the cache is assigned, so it reads the new data.
        Mgr.UI.Active(FrameID.FRAME_UNIONSACRED);
    }

    [PacketHandler((ushort)CSMsgCmd.TYPE_RESPONSE_GROUP_BOSS_FEED)]
    public void ReceiveFeedBossInfo(Packet stPacket)
    {
        CCSMsgResFeedGroupBoss bossInfoMsg = (CCSMsgResFeedGroupBoss)PackUtil.Unpack(typeof(CCSMsgResFeedGroupBoss), stPacket);
        // On result 0, m_uiNo advances to the last new entry. The news list, crit effect and
        // experience update only while the sacred panel is active; otherwise those entries are not
        // merged.
        if (bossInfoMsg.m_ucRes == 0)
        {
            if (bossInfoMsg.m_vecFeedNews.Count > 0)
            {
                SystemData.m_UnionSacredInfo.m_uiNo = bossInfoMsg.m_vecFeedNews.Count > 0 ? bossInfoMsg.m_vecFeedNews[bossInfoMsg.m_vecFeedNews.Count - 1].m_uiNo : 0;
            }
            
            CunionSacred sacredUI = Mgr.UI.GetPanel<CunionSacred>(FrameID.FRAME_UNIONSACRED);
            if (sacredUI.actived)
            {
                if (bossInfoMsg.m_vecFeedNews.Count > 0)
                {
                    // A batch of exactly 20 entries replaces the cached news instead of appending
                    // to it.
                    if (bossInfoMsg.m_vecFeedNews.Count == 20)
                    {
                        SystemData.m_UnionSacredInfo.m_FeedNews.Clear();
                    }

                    for (int i = 0; i < bossInfoMsg.m_vecFeedNews.Count; ++i)
                    {
                        SystemData.m_UnionSacredInfo.m_FeedNews.Add(bossInfoMsg.m_vecFeedNews[i]);
                    }

                    // Trims from the front, oldest first. 18 cached plus 5 new gives 23; three
                    // removals bring it to 20, and later passes hit the continue.
                    if (SystemData.m_UnionSacredInfo.m_FeedNews.Count > 20)
                    {
                        for (int i = 0; i < SystemData.m_UnionSacredInfo.m_FeedNews.Count; ++i)
                        {
                            if (SystemData.m_UnionSacredInfo.m_FeedNews.Count == 20)
                            {
                                continue;
                            }
                            SystemData.m_UnionSacredInfo.m_FeedNews.Remove(SystemData.m_UnionSacredInfo.m_FeedNews[0]);
                        }
                    }
                }

                for (int i = 0; i < bossInfoMsg.m_vecFeedNews.Count; ++i)
                {
                    GroupBossNews news = bossInfoMsg.m_vecFeedNews[i];
                    // ShowCrit fires once for each new entry by the player, matched by name, with
                    // a nonzero crit value.
                    if (news.m_szName.Equals(SystemData.m_strName) && news.m_ucCrit > 0)
                    {
                        sacredUI.ShowCrit();
                    }
                }

                sacredUI.UpdateFeedNews();
                // Experience, level and crit level come from this response, not from the cache.
                sacredUI.UpdateExp2(bossInfoMsg.m_uiExp, bossInfoMsg.m_ucLevel, bossInfoMsg.m_ucCritLevel);
            }
        }
    }

    [PacketHandler((ushort)CSMsgCmd.TYPE_RESPONSE_GROUP_BOSS_LEVEL_UP_SKILL)]
    public void ReceiveLevelUpBossSkill(Packet stPacket)
    {
        CSMsgResUpGroupBossSkill levelUpMsg = (CSMsgResUpGroupBossSkill)PackUtil.Unpack(typeof(CSMsgResUpGroupBossSkill), stPacket);
        // On result 0 and only while the sacred panel is active, the cached skill level is added
        // or overwritten; with the panel closed the cache keeps the old level.
        if (levelUpMsg.m_ucRes == 0)
        {
            CunionSacred sacredUI = Mgr.UI.GetPanel<CunionSacred>(FrameID.FRAME_UNIONSACRED);
            if (sacredUI.actived)
            {
                if (SystemData.m_UnionSacredInfo.m_BossSkillIfo.ContainsKey(levelUpMsg.m_usSkillType))
                {
                    SystemData.m_UnionSacredInfo.m_BossSkillIfo[levelUpMsg.m_usSkillType] = levelUpMsg.m_usLevel;
                }
                else
                {
                    SystemData.m_UnionSacredInfo.m_BossSkillIfo.Add(levelUpMsg.m_usSkillType, levelUpMsg.m_usLevel);
                }
                sacredUI.ShowSkillUpUI(levelUpMsg.m_usSkillType, levelUpMsg.m_usLevel);
                // The one-element array holding false is passed through as extra arguments to
                // UpdateSkillInfo.
                sacredUI.UpdateSkillInfo(levelUpMsg.m_usSkillType, levelUpMsg.m_usLevel, new object[1] { false });
            }
        }
    }

    [PacketHandler((ushort)CSMsgCmd.TYPE_RESPONSE_GROUP_BOSS_SKILL_INFO)]
    public void ReceiveBossSkillInfo(Packet stPacket)
    {

    }
}
