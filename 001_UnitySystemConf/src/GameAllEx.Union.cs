/*
 * Turns server packets into client state and screen updates for holiday flags, fame-hall kudos and
 * voice, hunter missions, battle reports, and the union and its shrine. Each handler unpacks its
 * Packet with PackUtil.Unpack, copies the needed fields into the static SystemData or SystemGlobal
 * stores, and then redraws the panels that Mgr.UI reports, mostly only when they are active. Union
 * handlers share SystemData.m_UnionInfo and m_MemberList. Quit and kick clear both, disband clears
 * only the union info, and most of these paths end with CheckLocalNotifications. Battle reports
 * live in SystemData.m_PvpRankWarDate, which ListSort keeps newest first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnitySystemConf;

public partial class GameAllEx : GameBaseAll
{
	/// <summary>
	/// Copies the three holiday and cash fields first, so any open festival, limited-charge or VIP
	/// panel redraws from the new values.
	/// </summary>
	public void ReceiveNotifyHolidayFlag3(Packet stPacket)
		{
			CSMsgNotifyHolidayFlag3 info = (CSMsgNotifyHolidayFlag3)PackUtil.Unpack(typeof(CSMsgNotifyHolidayFlag3), stPacket);
			SystemData.m_uiHolidayFlag3     = info.m_uiHolidayFlag3;
			SystemData.m_uiHolidayCash      = info.m_uiHolidayCash;
			SystemData.m_usCashFlag         = info.m_usCashFlag;

			if(Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).actived == true)
			{
				Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).ShowUI();
			}
		
			if(Mgr.UI.GetPanel<CBusLimitCharge>(FrameID.FRAME_BUSLIMITCHARGE).actived == true)
			{
				Mgr.UI.GetPanel<CBusLimitCharge>(FrameID.FRAME_BUSLIMITCHARGE).ShowUI();
			}

			// The null check on mUI_GetRechargeVip is evaluated first, so the panel lookup runs
			// only once the singleton's UI exists.
			if(CRechargeVip.Instance().mUI_GetRechargeVip != null && Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).actived == true)
			{
				CRechargeVip.Instance().ShowVIPExpUI();
				CRechargeVip.Instance().ShowRechargeInfos(false);
			}
		}

	/// <summary>
	/// A result of 0 means success. The player's own sign text is refreshed only if the fame hall
	/// is open, and the tip is shown in every success case.
	/// </summary>
	public void ReceiveEditFameSign(Packet stPacket)
	{
		CSMsgResponseEditFameSign info = (CSMsgResponseEditFameSign)PackUtil.Unpack(typeof(CSMsgResponseEditFameSign), stPacket);
		if(info.m_ucResult == 0)
		{
			if(Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).actived == true)
			{
				Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).SetMyTalk();
			}
			MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success,209);
		}
	}
	
	/// <summary>
	/// On result 0, the local count of kudos given is raised only while the fame hall is active.
	/// The city and PVP-entry red points are then refreshed, the PVP one unconditionally.
	/// </summary>
	public void ReceiveAddKudoToFame_New(Packet stPacket)
	{
		CSMsgResponseAddKudo info = (CSMsgResponseAddKudo)PackUtil.Unpack(typeof(CSMsgResponseAddKudo), stPacket);
		if(info.m_ucResult == 0)
		{
			if(Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).actived == true)
			{
				SystemGlobal.m_activity.m_ucGiveKudoCnt++;
				Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).RefKudoNu();
			}
			if(Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).actived == true)
			{
				Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshHallFrameRed();
			}
			CPVPEnter.Instance().RefreshHallFrameRed();
		}
	}
	
	/// <summary>
	/// Same flow as ReceiveAddKudoToFame_New, but it does not refresh the PVP-entry red point.
	/// </summary>
	public void ReceiveAddKudoToFame(Packet stPacket)
		{
			CSMsgResponseAddKudoToFame info = (CSMsgResponseAddKudoToFame)PackUtil.Unpack(typeof(CSMsgResponseAddKudoToFame), stPacket);
			if(info.m_ucResult == 0)
			{
				if(Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).actived == true)
				{
					SystemGlobal.m_activity.m_ucGiveKudoCnt++;
					Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).RefKudoNu();
				}
				if(Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).actived == true)
				{
					Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshHallFrameRed();
				}
			}
		}
	
	public void ReceiveSummonInfo(Packet stPacket)
		{
			CCSMsgResponsePetInfo info = (CCSMsgResponsePetInfo)PackUtil.Unpack(typeof(CCSMsgResponsePetInfo), stPacket);
			LeadSummon.Instance().InitSummonInfo(info);
		}
	
	public void ReceiveEliteFlag(Packet stPacket)
	{
		CSMsgResponseEliteFlag info = (CSMsgResponseEliteFlag)PackUtil.Unpack(typeof(CSMsgResponseEliteFlag), stPacket);

		// Stores the whole unpacked message as the world map's elite flag data, replacing the
		// previous object.
		Mgr.Prop.WorldMap.m_EliteAchFlag = info;

	}
	
	public void ReceiveSpringHuntingCrusadeAward(Packet stPacket)
		{
			CSMsgResponseBuyYdayCrusadeReward info = (CSMsgResponseBuyYdayCrusadeReward)PackUtil.Unpack(typeof(CSMsgResponseBuyYdayCrusadeReward), stPacket);
	
			// Only result 0 reaches the discount purchase UI; other results are dropped without
			// feedback here.
			if(info.m_ucResult == 0)
			{
				DisCountBuyConfirmUI.GetInstance().OnDisCountBuyRet();
			}
		}
	
	public void ReceiveNotifyServerOpenTime(Packet stPacket)
		{
			// Only the arrival of this packet matters; none of the unpacked fields are read.
			CSMsgNotifyServerOpenTime info = (CSMsgNotifyServerOpenTime)PackUtil.Unpack(typeof(CSMsgNotifyServerOpenTime), stPacket);
	
			//此包用来判断每日首次进入游戏是否领取奖品，若有则弹窗提示领取
			UI_CityMainLogic.Instance().ShowCanGetReward();
		}
	
	#region 猎人公会内容
		/// <summary>
		/// Overwrites the refresh count, level and experience, then rebuilds the mission list from
		/// scratch. Each entry's ID and reward index is copied into SystemData's own type, so an
		/// empty vector leaves an empty list. The panel is redrawn with false only when it is
		/// active.
		/// </summary>
		public void ReceiveHunterInfo(Packet stPacket)
		{
			CSMsgResponseHunterInfo stMsgRes = (CSMsgResponseHunterInfo)PackUtil.Unpack(typeof(CSMsgResponseHunterInfo), stPacket);
	    	SystemData.m_HunterRefreshTime = stMsgRes.ucRefreshTimes;
			SystemData.m_HunterLv = stMsgRes.ucHunterLevel;
			SystemData.m_HunterExp = (int)stMsgRes.uiHunterExp;
			SystemData.m_HunterEctypeInfo.Clear();
			for(int i=0;i<stMsgRes.hunterEctypeInfo.Count;i++)
			{
				SystemData.HunterEctypeInfo stInfo = new SystemData.HunterEctypeInfo();
				HunterEctypeInfo stCliInfo = stMsgRes.hunterEctypeInfo[i];
				stInfo.uiEctypeId = stCliInfo.uiEctypeId;
				stInfo.uiRewardIndex = stCliInfo.uiRewardIndex;
				SystemData.m_HunterEctypeInfo.Add(stInfo);
			}
			UI_HunterHome panel = Mgr.UI.GetPanel<UI_HunterHome>(FrameID.FRAME_HUNTERHOME);
			if(panel.actived == true)
			{
				panel.HunterHome(false);
			}
		}
		
		/// <summary>
		/// A refresh replaces only the mission list; level, experience and refresh count keep their
		/// earlier values. HunterHome(true) is called without checking whether the panel is active.
		/// </summary>
		public void ReceiveRefreshHunterInfo(Packet stPacket)
		{
			CSMsgResponseHunterRefresh stMsgRes = (CSMsgResponseHunterRefresh)PackUtil.Unpack(typeof(CSMsgResponseHunterRefresh), stPacket);
			SystemData.m_HunterEctypeInfo.Clear();
			for(int i=0;i<stMsgRes.hunterEctypeInfo.Count;i++)
			{
		    	SystemData.HunterEctypeInfo stInfo = new SystemData.HunterEctypeInfo();
		    	HunterEctypeInfo stCliInfo = stMsgRes.hunterEctypeInfo[i];
		    	stInfo.uiEctypeId = stCliInfo.uiEctypeId;
		    	stInfo.uiRewardIndex = stCliInfo.uiRewardIndex;
		    	SystemData.m_HunterEctypeInfo.Add(stInfo);
			}
		    UI_HunterHome panel = Mgr.UI.GetPanel<UI_HunterHome>(FrameID.FRAME_HUNTERHOME);
		    panel.HunterHome(true);
		}
	#endregion
		
	#region 显示语音
	
	private void RetuUploadFrameVoice(Packet stPacket)
	{
		// The unpacked response is not inspected; its arrival alone triggers the upload-success
		// display.
		CSMsgResponseUploadFameVoice stMsgRes = (CSMsgResponseUploadFameVoice)PackUtil.Unpack(typeof(CSMsgResponseUploadFameVoice), stPacket);
		CHallFame panel = Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME);
		panel.UpVoiceSuccess();
	}
	
	/// <summary>
	/// Caches the downloaded clip under the account ID the fame-hall panel currently reports,
	/// overwriting any earlier entry. It then writes non-empty clips to a file and starts playback.
	/// </summary>
	private void RetuDownLoadFrameVoice(Packet stPacket)
	{
		CCSMsgResponseDownloadFameVoice stMsgRes = (CCSMsgResponseDownloadFameVoice)PackUtil.Unpack(typeof(CCSMsgResponseDownloadFameVoice), stPacket);
			
		CHallFame panel = Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME);
			
		int uiAccoutID = panel.GetAccoutUID();
		SystemData.HallVoiceInfo stInof = new SystemData.HallVoiceInfo();
		stInof.m_uiVoiceSize = stMsgRes.m_uiVoiceSize;
		stInof.m_szVoiceData = stMsgRes.m_szVoiceData;
		if (!SystemData.m_VoiceData.ContainsKey(uiAccoutID))
			SystemData.m_VoiceData.Add(uiAccoutID, stInof);
		else
			SystemData.m_VoiceData[uiAccoutID] = stInof;



		
		// The name is the current local time as a Windows file time (100-nanosecond ticks), so
		// successive downloads normally get distinct .amr files. This method does not delete them.
		string filePath = string.Format("{0}/{1}.amr", Application.persistentDataPath, System.DateTime.Now.ToFileTime());
		if (stMsgRes.m_uiVoiceSize > 0)
		{
			// The finally block closes the stream even if Write throws. Write uses m_uiVoiceSize
			// as the byte count, which must not exceed the data array's length.
			FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite);
			try 
			{ 
			  fs.Write(stMsgRes.m_szVoiceData, 
			         0, (int)stMsgRes.m_uiVoiceSize); 
			} 
			finally 
			{ 
			  fs.Close(); 
			} 

			VoiceManager.RecordStartPlayRequest(filePath, "", "", delegate(VoiceRecordFinishPlayResp data) 
			{
				// A result of 0 from the play callback counts as success; any other value is
				// logged as a failure.
				if (data.result == 0)
					ILog.Debug("play success");
				else
					ILog.Debug("play failure");
			});

		}		
	}
	#endregion
	
	#region 战报系统
	/// <summary>
	/// The whole body sits in a try block, so a bad packet or a frame error is logged as a warning
	/// instead of propagating out of the handler.
	/// </summary>
	private void ReceiveBattleReport(Packet stPacket)
	{
		try 
		{
			CCSMsgResponseGetBattleReport stMsgRes = (CCSMsgResponseGetBattleReport)PackUtil.Unpack(typeof(CCSMsgResponseGetBattleReport), stPacket);
			// Empties the previous list object before the field is pointed at the new report
			// vector. The new list is then sorted newest first, and the report frame opens with
			// m_ucType cast to its WarDateType.
			SystemData.m_PvpRankWarDate.Clear();
			SystemData.m_PvpRankWarDate = stMsgRes.m_vecReport;		//上次个人对战战报

			ListSort();
			Mgr.UI.Active(FrameID.FRAME_PVPRANKWARDATE, (CPvpRankWarDate.WarDateType)stMsgRes.m_ucType);
		}
		catch(Exception e)
		{
			ILog.Warn(e.Message);
		}
	}
	
	private void NoticeBattleReport(Packet stPacket)
	{
		try 
		{
			CCSMsgNotifyNewBattleReport stMsgNotifyNewBattleReport = (CCSMsgNotifyNewBattleReport)PackUtil.Unpack(typeof(CCSMsgNotifyNewBattleReport), stPacket);
			CBattleReport stReport = stMsgNotifyNewBattleReport.m_stReport;
			// A pushed report is stored only while the list is empty; once any reports are held,
			// new notifications are ignored.
			if (SystemData.m_PvpRankWarDate.Count < 1)
			{
				SystemData.m_PvpRankWarDate.Add(stReport);
				ListSort();
			}
		}
		catch(Exception e)
		{
			ILog.Warn(e.Message);
		}
	}
	
	#endregion
	
	#region 公会系统
	
	
	/// <summary>
	/// If the union panel is in search mode, the results go only to the search view and SystemData
	/// is left unchanged. Otherwise the list is stored, the cached union info and member list are
	/// dropped, and the panel is given the list with its page number.
	/// </summary>
	private void ReceiveUnionGroupList(Packet stPacket) // 请求公会列表包
	{
		CCSMsgResponseGetGroupList stMsgRes = (CCSMsgResponseGetGroupList)PackUtil.Unpack(typeof(CCSMsgResponseGetGroupList), stPacket);


		CUnion panel = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
		if (panel.UnionInfo != null && panel.isSearch)
		{
			panel.SearchUnionList(stMsgRes.m_GroupInfo);
		}
		else
		{
			SystemData.m_UnionGroupInfo = stMsgRes.m_GroupInfo;
			SystemData.m_UnionInfo     = null;
			SystemData.m_MemberList.Clear();
			if (panel != null)
				panel.UpdateUnionData(stMsgRes.m_GroupInfo, stMsgRes.ucPage);
		}
		
		CheckLocalNotifications();
	}
	
	/// <summary>
	/// Builds a fresh UnionInfo from the response. The declaration and notice pass through
	/// CheckUndueWord, while the names are decoded as they are.
	/// </summary>
	private void ReceivePlayGroupInfo(Packet stPacket) // 请求公会信息包
	{
		CSMsgResponseGetGroupInfo stMsgRes = (CSMsgResponseGetGroupInfo)PackUtil.Unpack(typeof(CSMsgResponseGetGroupInfo), stPacket);

		SystemData.UnionInfo info = new SystemData.UnionInfo();
		// Decodes the full fixed-length buffer, so any zero padding stays in the string as '\0'
		// characters.
		string rawText = System.Text.Encoding.UTF8.GetString(stMsgRes.m_szDeclare, 0, CUnionCreate.MAX_GROUP_DECLARE_LENGTH);
		info.m_szDeclare = GameUtility.GetInstance().CheckUndueWord(rawText);
		info.m_szName = System.Text.Encoding.UTF8.GetString(stMsgRes.m_szName, 0, ClientComm.m_MAXNAMELENGTH);
		rawText = System.Text.Encoding.UTF8.GetString(stMsgRes.m_szNotice, 0, CUnionCreate.MAX_GROUP_NOTICE_LENGTH);
		info.m_szNotice = GameUtility.GetInstance().CheckUndueWord(rawText);
		info.m_szCmderName = System.Text.Encoding.UTF8.GetString(stMsgRes.m_szCmderName, 0, ClientComm.m_MAXNAMELENGTH);
		info.m_ucIcon = stMsgRes.m_ucIcon;
		info.m_ucJob = stMsgRes.m_ucJob;
		info.m_ucLevel = stMsgRes.m_ucLevel;
		info.m_uiContribution = stMsgRes.m_uiContribution;
		info.m_uiExp = stMsgRes.m_uiExp;
		info.m_usID = stMsgRes.m_usID;
		info.m_usMaxMemNum = stMsgRes.m_usMaxMemNum;
		info.m_usMemNum = stMsgRes.m_usMemNum;
		info.m_usProgress = stMsgRes.m_usProgress;
		info.m_uiBitFlag = stMsgRes.m_uiBitFlag;
		info.m_uiBattlePoint = stMsgRes.m_uiBattlePoint;
		info.m_usRank = stMsgRes.m_usRank;

		// The info is stored before notifications and the final-flag request are sent, so both see
		// the new union state.
		SystemData.m_UnionInfo = info;

		CheckLocalNotifications();

		SendUnionFinalFlag();//发包

		// The panel checks below run in order, and several of them return early. An active
		// level-up panel is updated and ends processing. An active union list is swapped for the
		// build frame. Otherwise a tip request is sent and the build or PVP panel is refreshed.
		CUnionLevelup panelLevelup = Mgr.UI.GetPanel<CUnionLevelup>(FrameID.FRAME_UNIONLEVELUP);
		if (panelLevelup != null && panelLevelup.actived)
		{
			panelLevelup.UpdateInfo(true);
			return;
		}

		CUnion panelUnion = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
		if (panelUnion != null)
		{

            if (panelUnion.actived)
            {
                Mgr.UI.DeActive(FrameID.FRAME_UNION);
                Mgr.UI.Active(FrameID.FRAME_UNIONBUILD);
                return;
            }

			//公会提示红点包
            CSMsgReqGetGroupTip tipReq = new CSMsgReqGetGroupTip();
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_TIP, tipReq);
		}

		// Only null is tested here, not whether the panel is active, so any existing build panel
		// ends processing before the PVP check.
		CUnionBuild panelBuild = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
		if (panelBuild != null)
		{
            panelBuild.UpdateBuildInfo();
            return;
		}
		
		CUnionPVP panelPVP = Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP);
		if (panelPVP != null && panelPVP.actived)
		{
			panelPVP.RefUnionScoreNum();
		}
	}
	
	private void ReceiveCreateGroup(Packet stPacket) // 创建公会返回包
	{
		CSMsgResponseCreateGroup stMsgRes = (CSMsgResponseCreateGroup)PackUtil.Unpack(typeof(CSMsgResponseCreateGroup), stPacket);
		// For this and the other union handlers, a result of 1 means success; other values are
		// ignored.
		if (stMsgRes.m_ucRes == (byte)1)
		{
			Mgr.UI.DeActive(FrameID.FRAME_UNIONCREATE);
		}
	}
	
	private void ReceiveJoinGroup(Packet stPacket) // 请求加入公会返回包
	{
		CSMsgResponseJoinGroup stMsgRes = (CSMsgResponseJoinGroup)PackUtil.Unpack(typeof(CSMsgResponseJoinGroup), stPacket);
		// On success, finds the row object for the joined union and passes it to ApplySuccess. The
		// search dictionary is used in search mode, and m_UnionList is scanned otherwise. If no
		// row matches, null is passed.
		if (stMsgRes.m_ucRes == (byte)1)
		{
			CUnion panel = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);

			GameObject dropObject = null;
			if (panel.UnionInfo != null && panel.isSearch)
			{
				if (panel.m_searchList.ContainsKey(stMsgRes.m_uiID))
				{
					dropObject = panel.m_searchList[stMsgRes.m_uiID];
				}
			}
			else
			{
				foreach (KeyValuePair<uint, GameObject> kvp in panel.m_UnionList)
				{
					if (kvp.Key == stMsgRes.m_uiID)
					{
						dropObject = kvp.Value;
					}
				}
			}

			panel.ApplySuccess(dropObject, stMsgRes.m_uiID);
		}
	}
	
	private void ReceiveGroupMember(Packet stPacket) // 请求公会成员返回包
	{
		CCSMsgResponseGetGroupMembers stMsgRes = (CCSMsgResponseGetGroupMembers)PackUtil.Unpack(typeof(CCSMsgResponseGetGroupMembers), stPacket);
		// Replaces the member list wholesale with the server's vector; the player list redraws
		// only if it is active.
		SystemData.m_MemberList = stMsgRes.m_GroupMemberInfo;
		CUnionPlayerList panel = Mgr.UI.GetPanel<CUnionPlayerList>(FrameID.FRAME_UNIONPLAYERLIST);
		if (panel != null && panel.actived)
		{
			panel.UpdateList();
		}
	}
	
	private void ReceiveJoinGroupList(Packet stPacket) // 请求加入公会列表返回包
	{
		CCSMsgResponseGetGroupJoinList stMsgRes = (CCSMsgResponseGetGroupJoinList)PackUtil.Unpack(typeof(CCSMsgResponseGetGroupJoinList), stPacket);
		CUnionBuild panel = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
		if (panel != null && panel.actived)
		{
			panel.UpdateApplyList(stMsgRes.m_GroupJoinListInfo);
		}
	}
	
	private void ReceiveApplyProcess(Packet stPacket) // 请求加入申请处理包
	{
		CSMsgResponseJoinGroupApplyProcRes info = (CSMsgResponseJoinGroupApplyProcRes)PackUtil.Unpack(typeof(CSMsgResponseJoinGroupApplyProcRes), stPacket);
		// Result 1 removes the applicant's row: bDeny is set when m_ucFull is 1, and bApply when
		// m_ucOp is 0. Result 3 sends a request for the join list again, and other results are
		// ignored.
		if (info.m_ucRes == 1)
		{
			CUnionBuild unionBuildPanel = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
			if (unionBuildPanel != null && unionBuildPanel.actived)
			{
				bool bDeny = (info.m_ucFull == 1);
				bool bApply = (info.m_ucOp == 0);
				unionBuildPanel.RemoveApplyList(info.m_ucAccountID, bDeny, bApply);
			}
		}
		else if (info.m_ucRes == 3)
		{
			CSMsgRequestJoinGroupApplyProc req = new CSMsgRequestJoinGroupApplyProc();
			AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_JOIN_LIST, req);
		}
	}
	
	private void ReceiveApplyProcessOther(Packet stPacket) // 加入申请处理结果通知结果包
	{
		// The packet is not unpacked; its arrival alone shows the join-success object on an active
		// union panel.
		CUnion unionPanel = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
		if (unionPanel != null && unionPanel.actived)
		{
			unionPanel.UnionInfo.m_GameObject_UnionJoinSuccess.SetActive(true);
		}
	}
	
	private void ReceiveModifyDeclare(Packet stPacket) // 修改宣言返回包
	{
		CSMsgResponseModifyGroupDeclare info = (CSMsgResponseModifyGroupDeclare)PackUtil.Unpack(typeof(CSMsgResponseModifyGroupDeclare), stPacket);
		if (info.ucRes == 1)
		{
			CUnionBuild panel = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
			if (panel != null && panel.actived)
			{
				panel.ChangeDeclareSucess();
			}
		}
	}
	
	private void ReceiveModifyNotice(Packet stPacket) // 修改公告返回包
	{
		CSMsgRequireModifyGroupNotice info = (CSMsgRequireModifyGroupNotice)PackUtil.Unpack(typeof(CSMsgRequireModifyGroupNotice), stPacket);
		if (info.ucRes == 1)
		{
			CUnionBuild panel = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
			if (panel != null && panel.actived)
			{
				panel.NoticeSucess();
			}
		}
	}
	
	/// <summary>
	/// The leader check reads m_UnionInfo.m_ucJob, so it must run before m_UnionInfo is set to null
	/// below. Reordering these steps would make that read throw.
	/// </summary>
	private void ReceiveQuitGroup(Packet stPacket) // 退出公会返回包
	{
		CSMsgResponseQuitGroup info = (CSMsgResponseQuitGroup)PackUtil.Unpack(typeof(CSMsgResponseQuitGroup), stPacket);
		if (info.ucRes == 1)
		{
			if (SystemData.m_UnionInfo.m_ucJob == 10) //会长
			{
				CUnionBuild panelLeaderToMember = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
				if (panelLeaderToMember != null && panelLeaderToMember.actived && panelLeaderToMember.UnionBuildInfo.m_GameObject_UnionLeaderQuit.activeSelf)
				{
					panelLeaderToMember.ClearData();
				}
			}
			
			// Closes the build frame, drops the union and member data, and returns to the union
			// list. It then stops the repeating timer and hides the city red point.
			Mgr.UI.DeActive(FrameID.FRAME_UNIONBUILD);
			SystemData.m_UnionInfo = null;
			SystemData.m_MemberList.Clear();
			Mgr.UI.Active(FrameID.FRAME_UNION);
	
			//退出公会结束测试任务倒计时
			GameTimeMgr.Instance.ClearRepeatTime();
			UI_CityMainLogic.Instance().ShowUnionRedPoint(false);
			
			CheckLocalNotifications();
		}
	}
	
	private void ReceiveAppointGroup(Packet stPacket) // 任命返回包
	{
		CSMsgResponseAppointGroupJob info = (CSMsgResponseAppointGroupJob)PackUtil.Unpack(typeof(CSMsgResponseAppointGroupJob), stPacket);
		if (info.ucRes == 1)
		{
			CUnionPlayerInformation playerPanel = Mgr.UI.GetPanel<CUnionPlayerInformation>(FrameID.FREAME_UNIONPLAYERINFORMATION);
			if (playerPanel != null && playerPanel.actived)
			{
				playerPanel.OnAppointSuccess();
			}
		}
	}
	
	private void ReceiveKickMember(Packet stPacket) // 踢出成员返回包
	{
		CSMsgResponseKickGroupMember info = (CSMsgResponseKickGroupMember)PackUtil.Unpack(typeof(CSMsgResponseKickGroupMember), stPacket);
		if (info.ucRes == 1)
		{
			CUnionPlayerInformation playerPanel = Mgr.UI.GetPanel<CUnionPlayerInformation>(FrameID.FREAME_UNIONPLAYERINFORMATION);
			if (playerPanel != null && playerPanel.actived)
			{
				playerPanel.OnExpelSuccess();
			}
		}
	}

	private void ReceiveKickGroupMember(Packet stPacket) // 踢出成功通知
	{
		// State is cleared whether or not any union screen is open. The message tip and frame
		// closing happen only when the build frame is active.
		SystemData.m_UnionInfo = null;
		SystemData.m_MemberList.Clear();
		GameTimeMgr.Instance.ClearRepeatTime();
		if(Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD).actived == true)
		{
			MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success,12004);
			Mgr.UI.DeActive(FrameID.FRAME_UNIONBUILD);
			// The player information frame is closed only when the player list was also active,
			// matching the order in which these frames stack.
			if(Mgr.UI.GetPanel<CUnionPlayerList>(FrameID.FRAME_UNIONPLAYERLIST).actived == true)
			{
				Mgr.UI.DeActive(FrameID.FRAME_UNIONPLAYERLIST);
				if(Mgr.UI.GetPanel<CUnionPlayerInformation>(FrameID.FREAME_UNIONPLAYERINFORMATION).actived == true)
				{
					Mgr.UI.DeActive(FrameID.FREAME_UNIONPLAYERINFORMATION);
				}
			}
			
			if(Mgr.UI.GetPanel<CUnionLevelup>(FrameID.FRAME_UNIONLEVELUP).actived == true)
			{
				Mgr.UI.DeActive(FrameID.FRAME_UNIONLEVELUP);
			}
			
			if(Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).actived == true)
			{
				Mgr.UI.DeActive(FrameID.FRAME_UNIONSHOP);
			}
			if(Mgr.UI.GetPanel<CCommonRankList>(FrameID.FRAME_COMMONRANKLIST).actived == true)
			{
				Mgr.UI.DeActive(FrameID.FRAME_COMMONRANKLIST);
			}
		}

		// The union PVP frame is closed independently of the build frame's state.
		if(Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived == true)Mgr.UI.DeActive(FrameID.FRAME_UNITIONPVP);
		UI_CityMainLogic.Instance().ShowUnionRedPoint(false);
		CheckLocalNotifications();
	}

	private void ReceiveDisbandGroup(Packet stPacket) // 会长解散公会返回包
	{
		CSMsgResponseDisbandGroup info = (CSMsgResponseDisbandGroup)PackUtil.Unpack(typeof(CSMsgResponseDisbandGroup), stPacket);
		if (info.ucRes == 1)
		{
			// Only the union info is cleared here; the member list, timer and red point are left
			// unchanged.
			SystemData.m_UnionInfo = null;
			Mgr.UI.Active(FrameID.FRAME_UNION);
		}
	}
	
	private void ReceiveGroupPray(Packet stPacket) // 请求祈祷返回包
    {
        CSMsgResponseGroupPray info = (CSMsgResponseGroupPray)PackUtil.Unpack(typeof(CSMsgResponseGroupPray), stPacket);
        if (info.ucRes == 1)
        {
            CUnionLevelup panel = Mgr.UI.GetPanel<CUnionLevelup>(FrameID.FRAME_UNIONLEVELUP);
            if (panel != null && panel.actived)
            {
                panel.SetPraySucess();
            }
        }
    }

    private void ReceivePrayReward(Packet stPacket) // 领取祈祷奖励返回包
    {
        CSMsgResponseGetGroupPrayReward info = (CSMsgResponseGetGroupPrayReward)PackUtil.Unpack(typeof(CSMsgResponseGetGroupPrayReward), stPacket);
        
	if (info.ucRes == 1)
	{
		CUnionLevelup panel = Mgr.UI.GetPanel<CUnionLevelup>(FrameID.FRAME_UNIONLEVELUP);
		if (panel != null && panel.actived)
		{
			// Updates the level-up panel with the reward type just claimed. The shop red point on
			// the build panel is refreshed whenever that panel exists, even when it is inactive.
			panel.UpdateGetRewardSucess(info.m_ucRewardType);
		}

		CUnionBuild unionBuildPanel = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
		if (unionBuildPanel != null)
		{
			unionBuildPanel.RefreshUnionShopRedPoint();
		}
	}
    }
	
	private static void ListSort()
	{
		// Sorts ascending by creation time, then reverses, giving newest first. For example, times
		// 5, 9, 7 sort to 5, 7, 9 and reverse to 9, 7, 5. List.Sort is not stable, so reports with
		// equal times may end up in any order.
		SystemData.m_PvpRankWarDate.Sort(delegate (CBattleReport rt1, CBattleReport rt2) 
			{ return rt1.m_uiCreateTime.CompareTo(rt2.m_uiCreateTime);});
		
		SystemData.m_PvpRankWarDate.Reverse();
	}
	
	/// <summary>
	///  Receives the group news.（公会动态消息）
	/// </summary>
	public void ReceiveGroupNews(Packet stPacket)
	{
		// The news list is handed to the build panel whenever that panel exists, even if it is not
		// active.
		CCSMsgResponseGetGroupNewsList stMsgRes = (CCSMsgResponseGetGroupNewsList)PackUtil.Unpack(typeof(CCSMsgResponseGetGroupNewsList), stPacket);
		CUnionBuild panel = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
		if (panel != null)
		{
			panel.SetUnionDynNews(stMsgRes.m_GroupNewsList);
		}
	}
	
	
	/// <summary>
	///  Receives the group red point.(接收公会红点)
	/// </summary>
	/// <param name="stPacket">STPacket.</param>
	public void ReceiveGroupRedPoint(Packet stPacket)
	{
		// Reads three flag indices from m_uiTipFlag through CTools. The city red point shows if
		// any flag is set, the level-up button shows for index 1 or 2, and the apply button shows
		// for index 0. For example, if only index 2 is set, the city and level-up red points
		// appear and the apply one does not.
		CSMsgResGetGroupTip stMsgRes = (CSMsgResGetGroupTip)PackUtil.Unpack(typeof(CSMsgResGetGroupTip), stPacket);
        bool bFlag1 = false;
        bool bFlag2 = false;
        bool bFlag3 = false;

        for (int i = 0; i < 3; i++) //有3种不同类型红点状态
        {
            bool tag = CTools.Instance().GetBitFlag_UInt32(stMsgRes.m_uiTipFlag, i);
            if (i == 1) //祈祷等级红点
            {
                bFlag2 = tag;
            }
            else if (i == 2) //祈祷值红点
            {
                bFlag3 = tag;
            }
            else //申请红点
            {
                bFlag1 = tag;
            }
        }
        
        UI_CityMainLogic.Instance().ShowUnionRedPoint(bFlag1 || bFlag2 || bFlag3);

        CUnionBuild panel = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
        panel.ShowLvlupBtnRedPoint(bFlag2 || bFlag3);
        panel.ShowApplyBtnRedPoint(bFlag1);
	}
    #endregion
	
	#region 公会关卡内容
	
	/// <summary>
	///  Receives the union final top.
	/// </summary>
	/// <param name="stPacket">STPacket.</param>
	public void ReceiveUnionFinalTop(Packet stPacket)
	{
		CSMsgResponseFinalTop stMsgRes = (CSMsgResponseFinalTop)PackUtil.Unpack(typeof(CSMsgResponseFinalTop), stPacket);

		// The top entries are passed straight to the build panel without checking whether it
		// exists or is active.
		CUnionBuild panel = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
		panel.SetTopInfo(stMsgRes.m_astFinalTopInfo);
	}
	
	#endregion
	
	#region 公会神殿
	public void ReceiveUnionBossInfo(Packet stPacket)
	{
		// m_uiNo comes from the last news entry, or 0 when there is no news. Skill levels are
		// keyed by skill type, so a later duplicate overwrites an earlier one: entries (1,3) then
		// (1,5) give {1: 5}. The info is stored before the shrine frame opens, so the frame can
		// read it.
		CCSMsgResGroupBossInfo stMsgRes = (CCSMsgResGroupBossInfo)PackUtil.Unpack(typeof(CCSMsgResGroupBossInfo), stPacket);
		SystemData.UnionSacredInfo info = new SystemData.UnionSacredInfo();
		info.m_ucLevel = stMsgRes.m_ucLevel;
		info.m_uiExp = stMsgRes.m_uiExp;
		info.m_uiNo = stMsgRes.m_vecNews.Count > 0 ? stMsgRes.m_vecNews[stMsgRes.m_vecNews.Count -1].m_uiNo : 0;
		info.m_FeedNews = stMsgRes.m_vecNews;
		for (int i = 0; i < stMsgRes.m_vecSkillInfos.Count; i ++)
		{
			GroupSkillInfo skillTemp = stMsgRes.m_vecSkillInfos[i];
			if (!info.m_BossSkillIfo.ContainsKey(skillTemp.m_usSkillType))
				info.m_BossSkillIfo.Add(skillTemp.m_usSkillType, skillTemp.m_usLevel);
			else
				info.m_BossSkillIfo[skillTemp.m_usSkillType] = skillTemp.m_usLevel;
		}
		SystemData.m_UnionSacredInfo = info;
		Mgr.UI.Active(FrameID.FRAME_UNIONSACRED);
	}
	
	public void ReceiveFeedBossInfo(Packet stPacket)
	{
		CCSMsgResFeedGroupBoss stMsgRes = (CCSMsgResFeedGroupBoss)PackUtil.Unpack(typeof(CCSMsgResFeedGroupBoss), stPacket);
		// On result 0, the last news number is always updated, but the cached news, crit effect
		// and experience change only while the shrine panel is active.
		if (stMsgRes.m_ucRes == 0)
		{
			if (stMsgRes.m_vecFeedNews.Count > 0)
			{
				SystemData.m_UnionSacredInfo.m_uiNo = stMsgRes.m_vecFeedNews.Count > 0 ? stMsgRes.m_vecFeedNews[stMsgRes.m_vecFeedNews.Count -1].m_uiNo : 0;
			}
			CunionSacred panel = Mgr.UI.GetPanel<CunionSacred>(FrameID.FRAME_UNIONSACRED);
			if (panel.actived)
			{
				if (stMsgRes.m_vecFeedNews.Count > 0)
				{
					// A batch of exactly 20 entries replaces the cached news, and a smaller batch
					// is appended. Either way the list is then trimmed from the front to its 20
					// newest entries. For example, 15 cached plus 8 new gives 23, so the 3 oldest
					// are removed.
					if (stMsgRes.m_vecFeedNews.Count == 20)
					{
						SystemData.m_UnionSacredInfo.m_FeedNews.Clear();
					}
					for (int i = 0; i < stMsgRes.m_vecFeedNews.Count; i ++)
					{
						SystemData.m_UnionSacredInfo.m_FeedNews.Add(stMsgRes.m_vecFeedNews[i]);
					}
					if (SystemData.m_UnionSacredInfo.m_FeedNews.Count > 20)
					{
						while (SystemData.m_UnionSacredInfo.m_FeedNews.Count > 20)
						{
							SystemData.m_UnionSacredInfo.m_FeedNews.RemoveAt(0);
						}
					}
				}
				// A crit effect is shown for each new entry made by this player with a nonzero
				// crit value. The feed and the experience bar are then redrawn from the server's
				// level and crit level.
				for (int i = 0; i < stMsgRes.m_vecFeedNews.Count; i ++)
				{
					GroupBossNews newsTemp = stMsgRes.m_vecFeedNews[i];
					if (newsTemp.m_szName.Equals(SystemData.m_strName) && newsTemp.m_ucCrit > 0)
					{
						panel.ShowCrit();
					}
				}
				panel.UpdateFeedNews();
				panel.UpdateExp2(stMsgRes.m_uiExp, stMsgRes.m_ucLevel, stMsgRes.m_ucCritLevel);
			}
		}
	}
	
	#endregion
	
	}
