/*
 * Server packet handlers and account login or bind logic for GameAllEx. Most handlers unpack a
 * Packet into a typed message with PackUtil.Unpack, then either forward it to Mgr.RPC.Client or
 * update shared counters in SystemData or SystemGlobal. They redraw the matching panel only while
 * it is active. LoginEX and ReqBindAccount start the VerifyAccountInfo coroutine. It builds a
 * verify URL from config, answers from a PlayerPrefs cache or an HTTP GET, then starts login or
 * sends a bind request. After a successful sign verification, ReceiveVerifySign calls
 * requstAccountInfo to refetch player state. Account ids and tokens are kept in PlayerPrefs, and
 * guest accounts also go to a file.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;
using GameSystem;
using GameCore;
using System;
using LitJson;
using System.Text;
using Game;
using GameSDKUtils;
using System.IO;
using AdjustDataBind;

public partial class GameAllEx : GameBaseAll
{
    /// <summary>
    /// Handlers of this shape only unpack and forward; the client RPC layer owns the resulting
    /// state and UI.
    /// </summary>
    private void OpenDrapItemAddOrUpdate(Packet stPacket)
    {
        OpenDropItemWrap wrap = (OpenDropItemWrap)PackUtil.Unpack(typeof(OpenDropItemWrap), stPacket);
        Mgr.RPC.Client.OpenDrapItemAddOrUpdate(wrap);
    }

    /// <summary>
    /// 活动更新
    /// </summary>
    /// <param name="stPacket"></param>
    private void ActivityAddOrUpdate(Packet stPacket)
    {
        ActivityWrap wrap = (ActivityWrap)PackUtil.Unpack(typeof(ActivityWrap), stPacket);
        Mgr.RPC.Client.ActivityAddOrUpdate(wrap);
    }
    /// <summary>
    /// 解锁魔王塔通知
    /// </summary>
    /// <param name="stPacket"></param>
    private void UnlockBossTowerUpdate(Packet stPacket)
    {
        UnlockBossTowerWrap wrap = (UnlockBossTowerWrap)PackUtil.Unpack(typeof(UnlockBossTowerWrap), stPacket);
        Mgr.RPC.Client.UnlockBossTowerUpdate(wrap);
    }

    /// <summary>
    /// 接受领取魔王塔奖励
    /// </summary>
    /// <param name="stPacket"></param>
    private void ReceiveBossTowerAwardUpdate(Packet stPacket)
    {
        BossTowerAwardWrap wrap = (BossTowerAwardWrap)PackUtil.Unpack(typeof(BossTowerAwardWrap), stPacket);
        Mgr.RPC.Client.ReceiveBossTowerAwardUpdate(wrap);
    }

    /// <summary>
    /// 重置魔王塔
    /// </summary>
    private void ResetBossTowerUpdate(Packet stPacket)
    {
        ResetBossTowerWrap wrap = (ResetBossTowerWrap)PackUtil.Unpack(typeof(ResetBossTowerWrap), stPacket);
        Mgr.RPC.Client.ResetBossTowerUpdate(wrap);
    }

    private void RetSweep(Packet stPacket)
    {
        SweepWrap wrap = (SweepWrap)PackUtil.Unpack(typeof(SweepWrap), stPacket);
        Mgr.RPC.Client.RetSweep(wrap);
    }
    /// <summary>
    /// 购买精英副本的回应
    /// </summary>
    private void RetBuEctypeCount(Packet stPacket)
    {
        // The packet body is not read; the pass comes from WorldMap.PassID. For example, a buy
        // count of 2 becomes 3 and the enter count for that pass goes back to 0. The pass frame
        // then redraws and any open confirm dialog closes.
        int passID = Mgr.Prop.WorldMap.PassID;

        int count = Mgr.Prop.WorldMap.GetEliteBuyCount(passID);
        Mgr.Prop.WorldMap.SetEctypeBuyCount(passID, count + 1);
        Mgr.Prop.WorldMap.SetEctypeEnterCount(passID, 0);
        EctypePassFrame frm = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);

        if (frm.Actived)
            frm.AddOrUpdateInfo(passID);

        MessageConfirm mc = Mgr.UI.GetPanel<MessageConfirm>(FrameID.FRFRAME_MESSAGECONFIRM);

        if (mc.Actived)
            Mgr.UI.DeActive(FrameID.FRFRAME_MESSAGECONFIRM);        
    }

    /// <summary>
    /// 无主之地相关刷新操作
    /// </summary>
    /// <param name="stPacket"></param>
    private void RetNomanLandInfo(Packet stPacket)
    {
        S2CMsgResNomanlandInfo stInfo = (S2CMsgResNomanlandInfo)PackUtil.Unpack(typeof(S2CMsgResNomanlandInfo), stPacket);
        // The panel is redrawn only while it is shown; the unpacked message itself is not passed
        // to it.
        if (Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).actived)
        {
            Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).ShowUI();
        }
    }

    private void RetNomanLandRefresh(Packet stPacket)
    {
        S2CMsgResNomanlandRefresh stInfo = (S2CMsgResNomanlandRefresh)PackUtil.Unpack(typeof(S2CMsgResNomanlandRefresh), stPacket);

        // The local refresh counter goes up once per server reply, so it counts only refreshes the
        // server has acknowledged.
        SystemData.m_uiNoManLandRefreshTimes++;
        if (Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).actived)
        {
            Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).ShowUI();
        }
    }

    private void RetNomanLandRankBase(Packet stPacket)
    {
        CC2SMsgResMomanlandRankBase stInfo = (CC2SMsgResMomanlandRankBase)PackUtil.Unpack(typeof(CC2SMsgResMomanlandRankBase), stPacket);
        // The rank data is stored on the panel even when the panel is hidden, so it is already
        // there when the panel opens later.
        Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).m_NomanlandScoreBaseInfos = stInfo.m_Infos;
        if (Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).actived)
        {
            Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).CreateNomanlandRankInfo();
        }
    }
    private void RetNomanLandRankDetail(Packet stPacket)
    {
        CC2SMsgResMomanlandRankDetail stInfo = (CC2SMsgResMomanlandRankDetail)PackUtil.Unpack(typeof(CC2SMsgResMomanlandRankDetail), stPacket);
        // The data is written onto the CNoManLand panel, but the panel that gets rebuilt here is
        // CNoManLandRankReward.
        Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).m_NomanlandScoreTopInfos = stInfo.m_Infos;
        if (Mgr.UI.GetPanel<CNoManLandRankReward>(FrameID.FRAME_ECTYPENOMANLANDRANKREWARD).actived)
        {
            Mgr.UI.GetPanel<CNoManLandRankReward>(FrameID.FRAME_ECTYPENOMANLANDRANKREWARD).CreateUnionPersonRank();
        }
    }
    private void RetNomanLandBuyTimes(Packet stPacket)
    {
        // The purchase counter is bumped before the unpack, once per reply. Only if the panel is
        // shown does it redraw its numbers and call its close handler with a null argument.
        SystemData.m_ucNoManLandBuyTime++;
        S2CMsgResNomanlandBuyTimes stInfo = (S2CMsgResNomanlandBuyTimes)PackUtil.Unpack(typeof(S2CMsgResNomanlandBuyTimes), stPacket);
        if (Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).actived)
        {
            Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).RefNumUI();
            Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).OnBtnClosePrice(null);
        }
    }
    private void RetBuyFatigue(Packet stPacket)
    {
        // When the BuyConfirm flag is false the reply is ignored and the counter stays as it is.
        // Otherwise the new count is pushed to BuyConfirm, and to the task frame if one exists.
        if (!BuyConfirm.Instance().mUI_BuyFatigueBrush)
            return;
        SystemGlobal.m_activity.m_ucBuyFatigueCount++;
        Mgr.UI.GetPanel<BuyConfirm>(FrameID.FRFRAME_BUYCONFIRM).RefBuyFatigueCount(); 
        TaskFrame frm = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;

        if (frm != null)
        {
            frm.RefreshTask(new int[] { 11 }, new int[] { SystemGlobal.m_activity.m_ucBuyFatigueCount }, false);
        }
    }

    private void ReceiveBarInfo(Packet stPacket)
    {
        S2CMsgResLuckDrawInfo msgInfo = PackUtil.Unpack(typeof(S2CMsgResLuckDrawInfo), stPacket) as S2CMsgResLuckDrawInfo;
        UI_HeroLuckDraw.GetInstance().S2CBarInfo(msgInfo);
    }

    private void ReceiveLuckDraw(Packet stPacket)
    {
        S2CMsgResLuckDraw msgInfo = PackUtil.Unpack(typeof(S2CMsgResLuckDraw), stPacket) as S2CMsgResLuckDraw;
        // A result code of 0 counts as success; any other value is passed on as failure.
        UI_HeroLuckDraw.GetInstance().S2CluckDraw(msgInfo.m_ucResult == 0, false);
    }

    private void ReceiveHelloRet(Packet stPacket)
    {
        CSMsgResponseHello msgData = PackUtil.Unpack(typeof(CSMsgResponseHello), stPacket) as CSMsgResponseHello;
        switch ((CSMsgResponseHello.RetType)msgData.m_usResultID)
        {
            case CSMsgResponseHello.RetType.eCR_Success:
                break;
            case CSMsgResponseHello.RetType.eCR_Error:
                break;
            default:
                break;
        }
    }
    private void ReceiveNotifySign(Packet stPacket)
    {
        CSMsgNotifySign msgData = PackUtil.Unpack(typeof(CSMsgNotifySign), stPacket) as CSMsgNotifySign;
        // The sign and its two time values are stored on the shared Instance so later verify and
        // reconnect steps can use them.
        Instance.m_szSign = msgData.m_szSign;
        Instance.m_uiTimeOut = msgData.m_uiTimeOut;
        Instance.m_uiValidTime = msgData.m_uiValidTime;
    }

    private void ReceiveVerifySign(Packet stPacket)
    {
        // These flags are set before the result is examined, so they change on both the success
        // and the error path.
        GameBaseAll.IsSignCD = false;
        SystemData.isLogin = true;
        CSMsgResponseVerifySign msgData = PackUtil.Unpack(typeof(CSMsgResponseVerifySign), stPacket) as CSMsgResponseVerifySign;
        switch ((CSMsgResponseVerifySign.RetType)msgData.m_usResultID)
        {
            case CSMsgResponseVerifySign.RetType.eCR_Success:
                Mgr.UI.GetPanel<CReconnection>(FrameID.FRAME_RECONNECTION).ReconnectionOK();
				// A message that was parked by the CD window is resent only if its id is nonzero,
				// its data is present and the current scene is battle. In any other scene it is
				// not resent. After that, account data is requested again.
				int resendMsgID = Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW).nSendMsgID;
				Packet resendData = Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW).stSendMsgData;
				if(resendMsgID != 0 && resendData != null)
				{
					if(UISceneLoading.Instance.m_SceneType == SceneType.battle)
					{
						SendData( (MessageKind)resendMsgID, resendData );
					}
				}
                requstAccountInfo();
                break;
            case CSMsgResponseVerifySign.RetType.eCR_Error:
                //连接失败，回登录界面
                Instance.m_szSign = string.Empty;
                SystemData.shDialogID = -1;
                GotoLoginScene();
                break;
            default:
                break;
        }
    }

    private void OpenPet(Packet stPacket)
    {
        Debug.Log("圣徒激活成功");
        UISummon SummonUI = Mgr.UI.GetPanel<UISummon>(FrameID.FRAME_SUMMON);

        // The pet id comes from the summon panel's current selection, not from the packet. A
        // level-1 entry is added only when that id is missing, so an existing entry is never
        // overwritten.
        int nPetID = SummonUI.m_CurSummonInfo.m_PetID;
        if (!LeadSummon.Instance().m_SummonInfo.ContainsKey(nPetID))
        {
            LeadSummon.Instance().m_SummonInfo.Add(nPetID, new CCSMsgResponsePetInfo.PetInfo { m_ucPetID = (byte)nPetID, m_ucPetLevel = 1 });
        }
        if (SummonUI.Actived)
        {
            SummonUI.CallSummonSucceed();
        }
        // If no pet is in use (id 0), the newly opened pet is switched in automatically.
        if (StaticMethod.GetCurPetID() == 0)
        {
            LeadSummon.Instance().SendChangeSummon(nPetID);
        }

        UI_CityMainLogic CityMain = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        if (CityMain.Actived)
        {
            CityMain.RefreshRedSummon();
        }
    }

    private void BuyPVPCDPet(Packet stPacket)
    {

    }

    private void ChangeSummon(Packet stPacket)
    {
        ILog.Debug("change pet");
        S2CMsgNotifyPetInfo msgdata = PackUtil.Unpack(typeof(S2CMsgNotifyPetInfo), stPacket) as S2CMsgNotifyPetInfo;

        LeadSummon.Instance().OnSelectSummon(msgdata.m_ucPetID, true);

        // This requires the current pet id to already be a key in m_SummonInfo, because the
        // dictionary indexer throws for a missing key.
        SystemData.m_ucPetLv = LeadSummon.Instance().m_SummonInfo[(int)StaticMethod.GetCurPetID()].m_ucPetLevel;
        SelHeroFrame heroFrame = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
        if (heroFrame.Actived)
            heroFrame.ChangeSummonRe();
    }

    /// <summary>
    /// 翻牌返回
    /// </summary>
    /// <param name="stPacket"></param>
    private void TurnCardRet(Packet stPacket)
    {
        S2CMsgResTurnCard getInfo = PackUtil.Unpack(typeof(S2CMsgResTurnCard), stPacket) as S2CMsgResTurnCard;
        switch ((S2CMsgResTurnCard.RetType)getInfo.ucResult)
        { 
            //成功
            case S2CMsgResTurnCard.RetType.Rt_Sucess:
                break;
            //失败
            case S2CMsgResTurnCard.RetType.RT_Failed:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 接收翻牌宝箱结果
    /// </summary>
    /// <param name="stPacket"></param>
    private void RecvNotifyChestItem(Packet stPacket)
    {
        // Nothing happens unless the CAnduyaBox panel is shown; in that case the items are neither
        // counted nor added to the bag.
        CCSMsgNotifyChestItem mInfo = PackUtil.Unpack(typeof(CCSMsgNotifyChestItem), stPacket) as CCSMsgNotifyChestItem;
        bool isHaveNewHero = false;
        if (Mgr.UI.GetPanel<CAnduyaBox>(FrameID.FRAME_ANDUYABOX).actived)
        {
            Dictionary<int, int> itemDic = new Dictionary<int, int>();
            // Duplicate item ids are summed for display. For example, entries (501, 2) and (501,
            // 3) become {501: 5}.
            for (int i = 0; i < mInfo.m_vecItem.Count; i++)
            {
                if (!itemDic.ContainsKey((int)mInfo.m_vecItem[i].uiItemID))
                {
                    itemDic.Add((int)mInfo.m_vecItem[i].uiItemID, (int)mInfo.m_vecItem[i].uiItemNum);
                }
                else
                {
                    itemDic[(int)mInfo.m_vecItem[i].uiItemID] += (int)mInfo.m_vecItem[i].uiItemNum;
                }
                CData_Item_Element stItem = CData_Item.GetInstance().GetValue_ByItemID((int)mInfo.m_vecItem[i].uiItemID);
                // Items of type 7 are sent through SendUseHero and are not added to BagMgr. Their
                // hero id is itemID minus 1000, so 1023 maps to 23. The get-hero frame opens,
                // marked not new, only when that hero is already owned.
                if (stItem.m_Type == 7)
                {
                    byte state = 0;
                    int itemID = (int)mInfo.m_vecItem[i].uiItemID;
                    SendUseHero(itemID, state);
                    isHaveNewHero = true;
                    int heroID = itemID - 1000;
                    if (SystemData.m_heroInfos.ContainsKey(heroID))
                    {
                        CData_Hero_Element stElement = CData_Hero.GetInstance().GetValue_ByID(heroID);
                        if (!stElement.GetError())
                        {
                            HeroGetInfo getHeroInfo = new HeroGetInfo();
                            getHeroInfo.m_nHeroID = heroID;
                            getHeroInfo.m_bIsNewHero = false;
                            Mgr.UI.Active(FrameID.FRAME_GETHERO, getHeroInfo, true, eUIPrioType.Prio_Default);
                            Mgr.UI.GetPanel<CGetHero>(FrameID.FRAME_GETHERO).BlackScreen(true);
                        }
                    }
                }
                else
                {
                    BagMgr.GetInstance().AddItem(mInfo.m_vecItem[i], true);
                }
            }
            Mgr.UI.GetPanel<CAnduyaBox>(FrameID.FRAME_ANDUYABOX).AddAnduyareward(itemDic, isHaveNewHero);
        }
    }

    private void NotifyTurnCard(Packet stPacket)
    {
        S2CMsgNotifyTurnCard rInfo = PackUtil.Unpack(typeof(S2CMsgNotifyTurnCard), stPacket) as S2CMsgNotifyTurnCard;
        // Only the current server time is recorded as the card cooldown start; the packet fields
        // are not read.
        SystemData.m_uiTurnCardCDServerTime = CTools.Instance().GetSeverTime();
    }

	public void ReceiveMsgBindAccount( Packet stPacket )
	{
		CSMsgResponseBindAccount stData = PackUtil.Unpack( typeof(CSMsgResponseBindAccount), stPacket) as CSMsgResponseBindAccount;
		// A result of 0 promotes the pending bind uid and token to the active account, saves both
		// locally and refreshes the bind button. Any other result is shown as a tip whose id is
		// the result code itself.
		if(stData.m_usResult == 0)
		{
			SdkConector.g_AccountType = eAccountType.eAccount_3rdPlat;
			SdkConector.g_strGameUid = SdkConector.g_strReqBindGameUid;
			SdkConector.g_strToken = SdkConector.g_strReqBindToken;
			saveLocalAccount(SdkConector.g_strGameUid, eAccountType.eAccount_3rdPlat);
			saveLocalToken(SdkConector.g_strToken, eAccountType.eAccount_3rdPlat);

			PlayerHead headFrm = Mgr.UI.GetFrame(FrameID.FRFRAME_PlAYERHEAD) as PlayerHead;
			if( headFrm != null )
			{
				headFrm.freshBindBtnState();
			}
			
		    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 1005);
			sdkSetUserInfo();
		}
		else
		{
			MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, (int)stData.m_usResult);
		}

		// The binding-in-progress flag is cleared on both the success and the failure path.
		SdkConector.g_IsBindAccount = false;
	}

	private void ReceiveMsgVerifyReceiptResult( Packet stPacket )
	{
		// Only the first byte of the packet is passed on, as the verify result.
		ReceiptVerify.OnNetMsgAckVerifyReceipt( stPacket.GetByte() );
	}

	private void ReceiveMsgNtfOrderCompleted( Packet stPacket )
	{
		ILog.Warn("vallanor ReceiveMsgNtfOrderCompleted0");
		ReceiptVerify.OnNetMsgNtfOrderCompleted( stPacket );
	}

    private void ExitGame()
    {
        CSystemTip.Instance.ResetView();
        string strInfo = DataHelper.LanguageFormat("ExitSupport", string.Empty);
        // Shows a confirm tip; OnExitGame runs only if the player confirms it.
        SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, strInfo, OnExitGame);
        data.strCmd = DataHelper.LanguageFormat("Downloadinfo6", string.Empty);
        Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data, true, eUIPrioType.Prio_Default);
    }

    private void OnExitGame(object obj)
    {
        Application.Quit();
    }

    public void LoginEX()
    {
        StartCoroutine(VerifyAccountInfo(1));
    }

	public void ReqBindAccount()
	{
		StartCoroutine(VerifyAccountInfo(2));
	}

	/// <summary>
	/// A type of 2 means bind and forces the third-party account type; any other value means login.
	/// The URL fills config placeholder 0 with a token or uid and placeholder 1 with the channel
	/// id. The cache key joins the same token, the channel, "_" and the enum name, so token "abc",
	/// channel "7" and a guest account give "abc7_eAccount_Guest".
	/// </summary>
	IEnumerator VerifyAccountInfo(int nVerifyType)
	{
        LanraTra.SAY("VerifyAccountInfo0");
		string PostUrl = string.Empty;
		eAccountType eAccType = SdkConector.g_AccountType;
		if(nVerifyType == 2)		//绑定账号
		{
			eAccType = eAccountType.eAccount_3rdPlat;
		}
		string strVerifyKey = string.Empty;
		switch( eAccType )
		{
		    case eAccountType.eAccount_3rdPlat:
			{
			    CData_ParameterConfig_Element enCfg = CData_ParameterConfig.GetInstance().GetValue_ByIndex("FBLoginServerAdd");
			    if (enCfg.GetError())
			    {
			        ILog.Warn("FBLoginServerAdd does not exist!");
			        // A missing config entry ends the coroutine before the wait UI is shown, so
			        // there is nothing to close.
			        yield break;
			    }
				if(nVerifyType == 2)		//绑定账号
				{
					PostUrl = string.Format(enCfg.m_Value, SdkConector.g_strReqBindToken, SdkConector.g_channelID);
					strVerifyKey = SdkConector.g_strReqBindToken + SdkConector.g_channelID + "_" + eAccType;
				}
				else
				{
					PostUrl = string.Format(enCfg.m_Value, SdkConector.g_strOgrToken, SdkConector.g_channelID);
				    strVerifyKey = SdkConector.g_strOgrToken + SdkConector.g_channelID + "_" + eAccType;
				}
			}
				break;
			case eAccountType.eAccount_Test:
			case eAccountType.eAccount_Guest:
			{
			    CData_ParameterConfig_Element enCfg = CData_ParameterConfig.GetInstance().GetValue_ByIndex("GuestLoginServerAdd");
			    if (enCfg.GetError())
			    {
			        ILog.Warn("GuestLoginServerAdd does not exist!");
			        yield break;
			    }
				if(nVerifyType == 2)		//绑定账号
				{
					PostUrl = string.Format(enCfg.m_Value, SdkConector.g_strReqBindGameUid, SdkConector.g_channelID);
					strVerifyKey = SdkConector.g_strReqBindGameUid + SdkConector.g_channelID + "_" + eAccType;
				}
				else
				{
					PostUrl = string.Format(enCfg.m_Value, SdkConector.g_strGameUid, SdkConector.g_channelID);
					strVerifyKey = SdkConector.g_strGameUid + SdkConector.g_channelID + "_" + eAccType;
				}
			    ILog.Debug("verify");
			}
				break;
		}
		
		// Other account types leave the URL empty and skip the HTTP step. Bind then sends its
		// request directly if a uid is pending, and login starts straight away.
		if(string.IsNullOrEmpty(PostUrl))
		{
			if(nVerifyType == 2)		//绑定账号
			{
				if(!string.IsNullOrEmpty(SdkConector.g_strReqBindGameUid))
				{
					PlayerHead frmPlayerHead = Mgr.UI.GetFrame(FrameID.FRFRAME_PlAYERHEAD) as PlayerHead;
					if(frmPlayerHead != null)
					{
						frmPlayerHead.SendRequestBindAccount(SdkConector.g_strReqBindGameUid);
					}
				}
			}
			else
			{
				Instance.StartLogin();
			}
			yield break;
		}

        ILog.Debug("vallanor verify");

		Mgr.UI.Active(FrameID.UI_OprateWait, null, true, eUIPrioType.Prio_Default);
		//cache
		CTools.LoginModel stLoginModel = null;
		string strVerifyRes = string.Empty;

		if(PlayerPrefs.HasKey(strVerifyKey))
		{
			strVerifyRes = PlayerPrefs.GetString(strVerifyKey);
		}
		// A cached answer is treated as a success with code 0, so the network request is skipped
		// completely.
		if(!string.IsNullOrEmpty(strVerifyRes))
		{
			ILog.Warn("use catch result to verify");
			stLoginModel = new CTools.LoginModel();
			stLoginModel.code = 0;
			stLoginModel.msg = strVerifyRes;
		}
		else
		{
		    // Spaces only are trimmed from both ends of the URL; other whitespace stays.
		    PostUrl = PostUrl.TrimStart(' ');
		    PostUrl = PostUrl.TrimEnd(' ');

		    SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken141);
			WWW getData = new WWW(PostUrl);
			yield return getData;

		    // On a transport error stLoginModel stays null, which the failure branch below reports
		    // as code 999.
		    if (string.IsNullOrEmpty(getData.error))
		    {
                stLoginModel = CTools.Instance().GetLoginInfo(getData.text);
		        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken142);
		    }
		    else
		    {
				if(getData.error != null)
				{
					ILog.Warn("vallanor http verify error:" + getData.error);
				}

		        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken100);
		    }
			
			getData.Dispose();
		}

		// The wait UI is closed on every path that opened it, before the result is handled.
		Mgr.UI.DeActive(FrameID.UI_OprateWait);

		LoginServer LoginSvrUI = Mgr.UI.GetFrame(FrameID.FRAME_LOGINSERVER) as LoginServer;
		if (LoginSvrUI != null)
		{
			LoginSvrUI.OnFinishVerify();
		}

		if( stLoginModel != null && stLoginModel.code == 0 )
		{
            LanraTra.SAY("VerifyAccountInfo succ");
			// A success with an empty msg changes nothing. A non-empty msg is cached under the
			// verify key, so the next call with the same token, channel and type skips HTTP.
			if(!string.IsNullOrEmpty(stLoginModel.msg))
			{
				//catch cache
				if(!string.IsNullOrEmpty(strVerifyKey))
				{
					PlayerPrefs.SetString(strVerifyKey, stLoginModel.msg);
				}

				if(nVerifyType == 2)		//绑定账号
				{
					SdkConector.g_strReqBindToken = stLoginModel.msg;
					PlayerHead frmPlayerHead = Mgr.UI.GetFrame(FrameID.FRFRAME_PlAYERHEAD) as PlayerHead;
					if(frmPlayerHead != null)
					{
						frmPlayerHead.SendRequestBindAccount(SdkConector.g_strReqBindGameUid);
					}
				}
				else
				{
					SdkConector.g_strToken = stLoginModel.msg;
					Instance.StartLogin();
				}
			}
		}
		else
		{
			// 999 is only the fallback code used when there is no parsed model. In that case no
			// tip is shown and only the log records the failure.
			int resultCode = 999;
			if(stLoginModel != null)
			{
				resultCode = stLoginModel.code;
				MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 13022, (int)stLoginModel.code);
			}

            LanraTra.SAY("VerifyAccountInfo error " + resultCode);
			ILog.Warn("vallanor http verify failed!");
		}
		yield return null;
	}

	/// <summary>
	/// The key is JsonHashIDs.AccoundID followed by the enum name. The token key in the next method
	/// adds "_token" between them, so the two keys never collide.
	/// </summary>
	string localAccountKey( eAccountType eAccType )
	{
		return JsonHashIDs.AccoundID + eAccType;
	}

	string localAccountTokenKey( eAccountType eAccType )
	{
		return JsonHashIDs.AccoundID + "_token" + eAccType;
	}

	/// <summary>
	/// PlayerPrefs is checked first. Guests then fall back to a file in a subfolder of the persist
	/// path, then to "&lt;key&gt;.txt" directly under that path, and the first line of the file is
	/// returned. Any exception is logged and the method returns an empty string.
	/// </summary>
	public string getLocalCatchAccount( eAccountType eAccType )
	{
		string catch_token_key = localAccountKey (eAccType);
		//先判断本地caceh
		if(PlayerPrefs.HasKey(catch_token_key))
		{
			string strGuestUid =  PlayerPrefs.GetString(catch_token_key);
			if(!string.IsNullOrEmpty(strGuestUid) && strGuestUid.Length > 0 )
			{
				return strGuestUid;
			}
		}
		//再判断文件catch
		if(eAccType == eAccountType.eAccount_Guest)
		{
			if(string.IsNullOrEmpty(SdkConector.g_strLocalPerssistPath))
			{
				ILog.Warn("vallanor SdkConector.g_strLocalPerssistPath is null");
			}
			else
			{
				try
				{
					//native catch acc
	            	string androidCatchPath = SdkConector.g_strLocalPerssistPath + "/HyperHunter/";
	            	// The directory is created even on this read path, so a later save can write
	            	// into it.
	            	if(!Directory.Exists(androidCatchPath))
	            	{
						ILog.Debug("vallanor read create catch dir " + androidCatchPath);
						//try to create catch dir
						Directory.CreateDirectory(androidCatchPath);
					}

					string strCatchPath = androidCatchPath + catch_token_key;
	                if ( !File.Exists (strCatchPath) ) {
	                    strCatchPath = SdkConector.g_strLocalPerssistPath + "/" + catch_token_key + ".txt";
	                }
	                if ( !File.Exists (strCatchPath) ) {
	                    ILog.Warn ("vallanor catch path not exist " + strCatchPath);
	                    return string.Empty;
	                }
	                ILog.Warn ("vallanor local catch file exist " + strCatchPath);
	                FileStream fs = new FileStream (strCatchPath, FileMode.Open, FileAccess.Read, FileShare.None);
	                StreamReader sr = new StreamReader (fs);
	                string strAccount = sr.ReadLine ();
	                sr.Close ();
	                sr.Dispose ();
	                sr = null;

	                if (!string.IsNullOrEmpty(strAccount))
					{
						ILog.Warn("vallanor read catch acc " + strAccount);
						return strAccount;
					}
				}catch(System.Exception err)
				{
					ILog.Warn(err.Message);
				}
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Only PlayerPrefs is consulted; a missing key gives an empty string.
	/// </summary>
	public string getLocalCatchToken( eAccountType eAccType )
	{
		string catch_token_key = localAccountTokenKey (eAccType);
		//先判断本地caceh
		if(PlayerPrefs.HasKey(catch_token_key))
		{
			return PlayerPrefs.GetString(catch_token_key);
		}
		return string.Empty;
	}

	/// <summary>
	/// The value always goes to PlayerPrefs. Guest accounts are also written to the subfolder file,
	/// overwriting it; the ".txt" fallback path that the reader checks is never written here.
	/// </summary>
	public void saveLocalAccount( string strAccount, eAccountType eAccType )
	{
		string catch_token_key = localAccountKey (eAccType);
		PlayerPrefs.SetString(catch_token_key, strAccount);
		//save to native file
		if(eAccType == eAccountType.eAccount_Guest)
		{
			ILog.Debug("vallanor try save local guest account to " + SdkConector.g_strLocalPerssistPath);
			if(string.IsNullOrEmpty(SdkConector.g_strLocalPerssistPath))
			{
				return;
			}
			try
			{

				string androidCatchPath = SdkConector.g_strLocalPerssistPath + "/HyperHunter/";
            	if(!Directory.Exists(androidCatchPath))
            	{
					ILog.Debug("vallanor create catch dir " + androidCatchPath);
					//try to create catch dir
					Directory.CreateDirectory(androidCatchPath);
				}

				string strCatchPath = androidCatchPath + catch_token_key;
				StreamWriter swLocalFile = new StreamWriter(strCatchPath);
				swLocalFile.WriteLine(strAccount);
				swLocalFile.Flush();
				swLocalFile.Close();
				swLocalFile.Dispose();
			}catch(System.Exception err)
			{
				ILog.Debug("vallanor try save local guest Exception " + err.Message);
				ILog.Warn(err.Message);
			}
		}
	}

	public void saveLocalToken( string strToken, eAccountType eAccType )
	{
		string catch_token_key = localAccountTokenKey (eAccType);
		PlayerPrefs.SetString(catch_token_key, strToken);
	}

	/// <summary>
	/// Only the PlayerPrefs entry is removed. A guest file stays in place, so getLocalCatchAccount
	/// can still return the old guest id from it.
	/// </summary>
	public void clearLocalCatchAccount( eAccountType eAccType )
	{
		string catch_token_key = localAccountKey (eAccType);
		if(PlayerPrefs.HasKey(catch_token_key))
		{
			PlayerPrefs.DeleteKey(catch_token_key);
		}
	}

	/// <summary>
	/// Runs after a successful sign verification and fires each request in turn. None of them waits
	/// for an earlier reply, so their replies may arrive in any order.
	/// </summary>
	void requstAccountInfo()
	{
		Mgr.RPC.Remote.activity();
        SendGetPvpInfoMsg();
		SendGetGroupBattleInfoMsg();
		Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).ReqForUnionMoney();
		SendBarInfoMsg();
        SendRequestHunterInfo();
		SendUnionInfoMsg();
		SendGetEquipMoney();
        SendGetWorldRand();
        SendOpenFunctionInfo();
        Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND). SendGetNomanlandInfoMsg();

        SendGetRankMatchNum();
        SendGetShareFlag();

        CPVPEnter.Instance().SendGetPVPMsg(1,0);
		Mgr.RPC.Remote.reqHeroList();
	}
}
