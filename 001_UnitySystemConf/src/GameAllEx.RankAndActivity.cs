/*
 * Handles server replies for rankings, activities, recharge, gift codes, outfits and treasures.
 * Each handler unpacks its packet into a typed message with PackUtil.Unpack. Most then write the
 * result into shared static state (SystemData, SystemGlobal.m_activity) before refreshing UI, so
 * that panels redraw from the new values. Panels come from Mgr.UI.GetPanel and are usually redrawn
 * only while actived, so a closed panel rebuilds later from the stored state. Reward claims are
 * kept as bit flags, which are set through the CTools flag helpers at bit positions derived from
 * the reply.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnitySystemConf;

public partial class GameAllEx : GameBaseAll
{
    public void OneKeyCompound_ReceiveEvent(Packet stPacket)
    {
        S2CMsgOnKeyComposeEquip_Ret stRet = (S2CMsgOnKeyComposeEquip_Ret)PackUtil.Unpack(typeof(S2CMsgOnKeyComposeEquip_Ret), stPacket);
        // The unpacked reply goes to the one-key equipment panel unchanged, and that panel reads
        // and acts on its result.
        UIHeroEquipOneKey.Instance().S2COneKeyCompound(stRet);
    }

    public void DisConnect(Packet stPacket)
    {
        CSMsgNotifyServerKick stRet = (CSMsgNotifyServerKick)PackUtil.Unpack(typeof(CSMsgNotifyServerKick), stPacket);
        // The kick reason picks which text ID the tip shows. Any reason that is not listed falls
        // to the default text, so the player still sees a tip and is still sent to login.
        switch ((CSMsgNotifyServerKick.enRes)stRet.m_usReasonID)
        {
            case CSMsgNotifyServerKick.enRes.eSKT_ReLogin:// 被挤号
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10054, null);
                break;
            case CSMsgNotifyServerKick.enRes.eSKT_Cheat:// 外挂
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10055, null);
                break;
            case CSMsgNotifyServerKick.enRes.eSKT_GMKick:// 被管理员强制下线
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10057, null);
                break;
			case CSMsgNotifyServerKick.enRes.eSKT_CCOffLine:// CC服关闭
				MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10056, null);
				break;
            default:
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10058, null);
                break;
        }
        // The dialog ID is reset to -1 before GotoLoginScene is called, so no stale dialog ID
        // carries into the login flow.
        SystemData.shDialogID = -1;

        GotoLoginScene();
    }

    public void AddLordExpRet(Packet stPacket)
    {
        S2CMsgAddLordExp_Ret stRet = (S2CMsgAddLordExp_Ret)PackUtil.Unpack(typeof(S2CMsgAddLordExp_Ret), stPacket);
        // The added experience is cast to int and added to the running total. The total is updated
        // even when the rank panel is closed, so it stays current for the next time that panel
        // opens.
        SystemData.m_uiCommandExp += (int)stRet.m_uiAddExp;
		
		// The rank panel is told of the gain only while it is shown. A closed panel reads
		// m_uiCommandExp when it opens.
		if(Mgr.UI.GetPanel<LordRank>(FrameID.FRAME_LORDRANK).actived) {
			LordRank.GetInstance().AddLordExp(stRet);
		}        
    }

    public void GetPVPRet(Packet stPacket)
    {
        SCMsgGetPVP stRet = (SCMsgGetPVP)PackUtil.Unpack(typeof(SCMsgGetPVP), stPacket);
        CPVPEnter.Instance().S2CGetPVP(stRet);
    }

    public void GetBattlePointRankRet(Packet stPacket)
    {
        CCSMsgResPlayerGPRank stRet = (CCSMsgResPlayerGPRank)PackUtil.Unpack(typeof(CCSMsgResPlayerGPRank), stPacket);
        // The player list is stored on the union PVP panel whether or not it is open, so that
        // panel and the union rank panel can draw from it later.
        Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).m_UnionPointTopTenInfos = stRet.m_PlayerInfos;
		
        if (Mgr.UI.GetPanel<CUnionPvpRank>(FrameID.FRAME_UNITIONPVPRANK).actived)
        {
            Mgr.UI.GetPanel<CUnionPvpRank>(FrameID.FRAME_UNITIONPVPRANK).CreateUnionPersonRank();
        }
        // The common rank list is re-activated only for replies of type 2 and only while that list
        // is already showing, so the list never pops open unasked.
        if (stRet.m_ucType == 2 && Mgr.UI.GetPanel<CCommonRankList>(FrameID.FRAME_COMMONRANKLIST).actived)
        {
            Mgr.UI.Active(FrameID.FRAME_COMMONRANKLIST, CCommonRankList.RankType.RT_UnionPlayerUnionPerson);
        }
    }

    public void GetBattlePointRankRet_Simple(Packet stPacket)
    {
        CCSMsgResPlayerSimpleGPRank stRet = (CCSMsgResPlayerSimpleGPRank)PackUtil.Unpack(typeof(CCSMsgResPlayerSimpleGPRank), stPacket);
        // The list is cached first, so CreateUnionPointRankInfo below and any later opening of the
        // panel read this reply.
        Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).m_UnionPointTopTenInfos = stRet.m_PlayerInfos;
        if (Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived)
        {
            Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).CreateUnionPointRankInfo();
        }
    }

    public void GetRankRet(Packet stPacket)
    {
        S2CResRankInfo stRet = (S2CResRankInfo)PackUtil.Unpack(typeof(S2CResRankInfo), stPacket);
        // Only a success result goes on. Loading, wrong type and any unknown result all return at
        // once and leave every panel unchanged.
        switch ((S2CResRankInfo.eResult)stRet.m_ucResult)
        {
            case S2CResRankInfo.eResult.eResult_Suc:
                break;
            case S2CResRankInfo.eResult.eResult_Loading:
                return;
            case S2CResRankInfo.eResult.eResult_WrongType:
                return;
            default:
                return;
        }

        // Type 5 with at least one fame entry fills the hall-of-fame panel and opens it. Type 5
        // with ucFameSize of 0 falls through to the common rank list instead.
        if (stRet.m_ucType == 5 && stRet.ucFameSize > 0)
        {
            Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).m_PlayerInfos = stRet.m_PlayerInfos;
            Mgr.UI.Active(FrameID.FRAME_HALLFAME, null);
        }
        else
        {
            if (stRet.m_ucType == 7)
            {
                // bIsHallFame marks that a type-7 reply was requested for the hall of fame. It is
                // cleared right after use, so the next type-7 reply goes to the rank dialog or to
                // the common list.
                bool bIsHallFame = Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).bIsHallFame;
                if (bIsHallFame)
                {
                    Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).m_PlayerInfos = stRet.m_PlayerInfos;
                    if (Mgr.UI.GetPanel<CPVPEnter>(FrameID.FRAME_PVPENTER).actived)
                    {
                        Mgr.UI.GetPanel<CPVPEnter>(FrameID.FRAME_PVPENTER).RefTop5();
                    }
                    Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).bIsHallFame = false;
                    return;
                }
                else
                {
                    UI_Rank_Dlg rankPanel = Mgr.UI.GetPanel<UI_Rank_Dlg>(FrameID.UI_Rank);
                    // The rank dialog takes a type-7 reply only while it is showing. Otherwise the
                    // reply falls through to the common rank list below.
                    if (rankPanel.Actived)
                    {
                        rankPanel.m_PlayerInfos = stRet.m_PlayerInfos;
                        rankPanel.ShowUI();
                        return;
                    }
                }

            }
        
            Mgr.UI.GetPanel<CCommonRankList>(FrameID.FRAME_COMMONRANKLIST).m_PlayerInfos = stRet.m_PlayerInfos;
            // The list opens with m_ucType + 2 as its argument. For example, a reply of type 3
            // opens the list with 5.
            Mgr.UI.Active(FrameID.FRAME_COMMONRANKLIST, stRet.m_ucType + 2);
        }
    }

    public void GetBusActRewardRet(Packet stPacket)
    {
        S2CMsgResBusActReward stRet = (S2CMsgResBusActReward)PackUtil.Unpack(typeof(S2CMsgResBusActReward), stPacket);
        // The reply's type and well ID are 1-based, so both are shifted down by one. For example,
        // type 2 and well 3 set bit 2 of m_ucBusActFlag[1]. A type of 0 would index -1.
        SystemGlobal.m_activity.m_ucBusActFlag[stRet.m_ucType - 1] = CTools.Instance().SetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[stRet.m_ucType - 1], stRet.m_ucWellID - 1ul);
        if (Mgr.UI.GetPanel<CNewServerActivity>(FrameID.FRAME_NEWSERVERACTIVITY).actived)
        {
            Mgr.UI.GetPanel<CNewServerActivity>(FrameID.FRAME_NEWSERVERACTIVITY).RefBtnState();
        }

        // Reward checks on the main city UI run only after the activity data has arrived, as
        // bHasGetActivityPack shows.
        if (SystemGlobal.bHasGetActivityPack)
        {
            UI_CityMainLogic.Instance().CheckCanGetReward();
            UI_CityMainLogic.Instance().ShowRecharpeBtn();
        }

        UI_CityMainLogic.Instance().ShowRecharpeBtn();
        if (Mgr.UI.GetPanel<CBusActWell>(FrameID.FRAME_BUSINESSACTDAYWELL).actived)
        {
            CBusActWell.Instance().ShowbusActDayWellInfos();
        }

        //充值返利红点
        if (Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).actived)
        {
            Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).RefreshView();
            CBusAct.Instance().CheckGanGetReward();
        }

        if (Mgr.UI.GetPanel<CRechargeFirst>(FrameID.FRAME_RECHARGEFIRST).actived)
        {
            // The first-recharge panel is closed if it is open when this reward reply comes in.
            Mgr.UI.GetPanel<CRechargeFirst>(FrameID.FRAME_RECHARGEFIRST).Close(null);
        }

        // The reward check runs whether or not the recharge-rebate panel is open, so any state
        // that depends on it is updated either way.
        CBusAct.Instance().CheckGanGetReward();
        if (Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).actived)
        {
            Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).ShowUI();
            UI_CityMainLogic.Instance().ShowRecharpeBtn();
        }

        if (Mgr.UI.GetPanel<CBusActChallenge>(FrameID.FRAME_BUSINESSACTCHALLENGE).actived)
        {
            CBusActChallenge.Instance().ShowBusActChallengeInfos();
        }

        if (Mgr.UI.GetPanel<CBusActVIP>(FrameID.FRAME_BUSINESSACTVIP).actived)
        {
            // The VIP panel is refreshed with the well ID that the reply names, so only that
            // entry's bought state changes.
            CBusActVIP.Instance().ShowVIPValue(stRet.m_ucWellID);
            Mgr.UI.GetPanel<CBusActVIP>(FrameID.FRAME_BUSINESSACTVIP).RefHasBuyInfos(stRet.m_ucWellID);
        }

        if (Mgr.UI.GetPanel<UI_RechargePack_Dlg>(FrameID.UI_RechargePack).actived)
        {
            Mgr.UI.GetPanel<UI_RechargePack_Dlg>(FrameID.UI_RechargePack).RefreshView();
        }

        if (Mgr.UI.GetPanel<UI_RechargeHeroPack_Dlg>(FrameID.UI_RechargeHeroPack).actived)
        {
            Mgr.UI.GetPanel<UI_RechargeHeroPack_Dlg>(FrameID.UI_RechargeHeroPack).RefreshView();
        }
    }


    public void GetAchevementItemsInfo(Packet stPacket)
    {
        S2CMsgResBuyAchieveShopItem stRet = (S2CMsgResBuyAchieveShopItem)PackUtil.Unpack(typeof(S2CMsgResBuyAchieveShopItem), stPacket);
        // The purchase result goes to the achievement item panel, which handles it there.
        Mgr.UI.GetPanel<UIAchievementItemInfo>(FrameID.FRAME_ACHIEVEMENTITEMINFO).BuyAchievementGoods_ReceiveEvent(stRet);
    }

    public void GetTotalAddChangeRet(Packet stPacket)
    {
        // The old total is saved before the reply overwrites SystemData.m_uiTotalCashAdd, because
        // the achievement check below needs both values.
        int iOldTotalCashAdd = (int)SystemData.m_uiTotalCashAdd;
        S2CMsgNotifyTotalAddChange stRet = (S2CMsgNotifyTotalAddChange)PackUtil.Unpack(typeof(S2CMsgNotifyTotalAddChange), stPacket);
        SystemData.m_uiTotalCashAdd = stRet.m_uiTotalAdd;
        // Notifies the achievement tracker only when the int-cast old total is less than the
        // new one, passing old and new as they are.
        if (iOldTotalCashAdd < (int)SystemData.m_uiTotalCashAdd)
        {
            CAchievementCompleteTipMgr.onAchievementValueChanged((int)enAchieveType.enAchieveType_TouZi, iOldTotalCashAdd, (int)SystemData.m_uiTotalCashAdd);
        }

        // Today's amount is stored as an int on the activity state. The seven-day and festival
        // panels read it when they redraw.
        SystemGlobal.m_activity.m_iAddGold = (int)stRet.m_uiTodayAdd;
        if (Mgr.UI.GetPanel<CSevenDayAct>(FrameID.FRAME_SEVENDAYACT).actived)
        {
            Mgr.UI.GetPanel<CSevenDayAct>(FrameID.FRAME_SEVENDAYACT).ShowAct();
        }

        if (Mgr.UI.GetPanel<CBusActFestival>(FrameID.FRAME_BUSINESSACTFESTIVAL).actived)
        {
            Mgr.UI.GetPanel<CBusActFestival>(FrameID.FRAME_BUSINESSACTFESTIVAL).ShowUI();
        }
        
        //充值返利红点
        if (Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).actived)
        {
            Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).ShowUI();
        }
        // The recharge button on the main city is refreshed on every reply, not only when a panel
        // is open.
        UI_CityMainLogic.Instance().ShowRecharpeBtn();
    }

    public void Get7DayRet(Packet stPacket)
    {
        S2CMsgResSevenDay stRet = (S2CMsgResSevenDay)PackUtil.Unpack(typeof(S2CMsgResSevenDay), stPacket);
        S2CMsgResSevenDay.RetType eRet = (S2CMsgResSevenDay.RetType)stRet.m_ucResult;
        // Any result other than success is dropped without feedback, and the seven-day flags stay
        // as they were.
        if (eRet != S2CMsgResSevenDay.RetType.Ret_Success)
        {
            return;
        }

        Mgr.UI.GetPanel<CSevenDayAct>(FrameID.FRAME_SEVENDAYACT).SetFlag();
    }

    public void GetAllChargeRet(Packet stPacket)
    {
        CSMsgResponseAllChargeNum stRet = (CSMsgResponseAllChargeNum)PackUtil.Unpack(typeof(CSMsgResponseAllChargeNum), stPacket);
        // The all-time charge amount is stored first, so the growth-fund texts redrawn below read
        // the new value.
        SystemData.m_uiCashNum = stRet.m_uiAllChargeNum;
        if (Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).actived)
        {
            Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).ShowPage(true);
            GrowFund.Instance().ShowGrowFundTextUI();
            GrowFund.Instance().ShowBuyPeopleUI();
        }
    }

    public void GetPVPInfoRet(Packet stPacket)
    {
        // The reply body is unpacked but none of its fields are used. Arrival alone sets the flags
        // below.
        PackUtil.Unpack(typeof(S2CMsgResPvpInfo), stPacket);
        bStartTimeOK = true;
		// fTime records when the reply arrived, in Unity's seconds since startup, and bStartTimeOK
		// marks that this timestamp is set. Both are shared fields of this class.
		fTime = Time.time;
        UI_CityMainLogic.Instance().ShowCanGetReward();
        if (Mgr.UI.GetPanel<CPVPEnter>(FrameID.FRAME_PVPENTER).actived)
        {
            CPVPEnter.Instance().UpdateView();
        }
    }

    public void ReceiveGBuyGroupBattle(Packet stPacket)
    {
        CSMsgResBuyGroupBattle stRet = (CSMsgResBuyGroupBattle)PackUtil.Unpack(typeof(CSMsgResBuyGroupBattle), stPacket);
        // Only result 0 changes the counters. It moves one unit: m_ucBattleBuyNum goes up by one
        // and m_ucBattleNum goes down by one. Other results change neither counters nor UI.
        if (stRet.m_ucResult == 0)
        {
            SystemData.m_UnionPVPInfo.m_ucBattleBuyNum++;
            SystemData.m_UnionPVPInfo.m_ucBattleNum--;
            if (Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived)
            {
                Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).RefBuyNumUI();
                // After the counts are redrawn, the price popup is closed through its button
                // handler with a null sender.
                Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).OnBtnClosePrice(null);
            }
        }

    }

    public void ReceiveGroupPointChange(Packet stPacket)
    {
        CSMsgNotifyGPChange stRet = (CSMsgNotifyGPChange)PackUtil.Unpack(typeof(CSMsgNotifyGPChange), stPacket);
        // The base, extra and total points are all copied from the same reply, so the three always
        // match one another.
        SystemData.m_UnionPVPInfo.m_uiBasePoint = stRet.m_usGroupBasePoint;
        SystemData.m_UnionPVPInfo.m_iExtraPoint = stRet.m_iGroupPoint;
        SystemData.m_UnionPVPInfo.m_uiTotalPoint = stRet.m_uiGroupTotalPoint;
        if (Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived)
        {
            Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).ShowMyInfo();
        }
    }

    public void ReceiveGroupBattleInfo(Packet stPacket)
    {
        // The message is unpacked, but nothing from it is stored or shown.
        CSMsgResGroupBattleInfo stRet = (CSMsgResGroupBattleInfo)PackUtil.Unpack(typeof(CSMsgResGroupBattleInfo), stPacket);
    }

    public void GetOrderRet(Packet stPacket)
    {
		ILog.Warn ("Rec msg GetOrderRet");

        CSMsgResponseGetOrder stRet = (CSMsgResponseGetOrder)PackUtil.Unpack(typeof(CSMsgResponseGetOrder), stPacket);
        // Payment starts only on result 0, with a charge ID that is known in m_DicChargeInfo and a
        // recharge text entry without an error. Any other reply ends quietly.
        if (stRet.m_ucResultID == 0)
        {
            if (!SystemData.m_DicChargeInfo.ContainsKey(stRet.m_ucChargeID))
            {
                return;
            }

            SystemData.ChargeInfo info = SystemData.m_DicChargeInfo[stRet.m_ucChargeID];
            // The commodity name comes as UTF-8 bytes. It is decoded, then trimmed with
            // GetStrTextTrim before it goes to the SDK, which drops any padding in the byte field.
            string strText = System.Text.Encoding.UTF8.GetString(stRet.m_szCommodity);
            CData_RechargeText_Element element = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(info.m_ucType, info.m_ucChargeID);

            strText = CTools.Instance().GetStrTextTrim(strText);
            ILog.Warn("GetOrderRet strText: " + strText);
            if (!element.GetError())
            {
                string rechargeName = element.m_RechargeName;

                // The current recharge ID is recorded before the SDK call, so later purchase
                // handling can tell which charge was paid.
                SystemData.m_nCurRechargeID = stRet.m_ucChargeID;

                if (SdkConector.g_useAndroidAndIos)
                {
                    // The SDK payment starts only when the Android/iOS SDK is in use. On other
                    // platforms the order is logged and the recharge ID is set, but no payment
                    // begins.
                    SdkConector.SdkPay(stRet.m_ullOrderID, 
                        strText, 
                        stRet.m_iCash,
                        info.m_iBase, 
                        rechargeName);
                }
            }
        }
    }

    /// <summary>
    /// Gift code reply: each failure kind has its own tip. Unknown results are handled like a plain
    /// error. Success shows the items of the gift the reply names.
    /// </summary>
    public void CardVerifyRet(Packet stPacket)
    {
        S2CMsgResCardVerify stRet = (S2CMsgResCardVerify)PackUtil.Unpack(typeof(S2CMsgResCardVerify), stPacket);
        switch ((S2CMsgResCardVerify.RetType)stRet.ucResult)
        {
            case S2CMsgResCardVerify.RetType.eCR_Error:
                Mgr.UI.GetPanel<CBusPresentCode>(FrameID.FRAME_BUSPRESENTCODE).ShowErrorRet();
                return;
            case S2CMsgResCardVerify.RetType.eCR_NeedWait:
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10095, null);
                return;
            case S2CMsgResCardVerify.RetType.eCR_Have:
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10096, null);
                return;
            case S2CMsgResCardVerify.RetType.eCR_Invalid:
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10097, null);
                return;
            case S2CMsgResCardVerify.RetType.eCR_Success:
                Mgr.UI.GetPanel<CBusPresentCode>(FrameID.FRAME_BUSPRESENTCODE).ShowSuccessRet((int)stRet.m_uiID);
                return;
            default:
                Mgr.UI.GetPanel<CBusPresentCode>(FrameID.FRAME_BUSPRESENTCODE).ShowErrorRet();
                return;
        }
    }

    public void ActivityRet(Packet stPacket)
    {
        S2CMsgActivity stRet = (S2CMsgActivity)PackUtil.Unpack(typeof(S2CMsgActivity), stPacket);
        // On success the message type picks which flag array and bit to set. On failure a tip is
        // shown instead.
        if ((S2CMsgActivity.ActRes)stRet.m_usResultID == S2CMsgActivity.ActRes.AR_Sucess)
        {
            switch ((S2CMsgActivity.ActType)stRet.m_usType)
            {
                case S2CMsgActivity.ActType.AT_firstcash:
                    // Bit 0 of the forever flags records the first-cash reward. The first-recharge
                    // panel is closed and the recharge button refreshed, so that offer leaves the
                    // screen.
                    SystemGlobal.m_activity.m_ucForever = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, 0);
                    CRechargeFirst.Instance().Close(null);
                    UI_CityMainLogic.Instance().ShowRecharpeBtn();
                    break;
                case S2CMsgActivity.ActType.AT_cash:
                    TaskFrame taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
                    if (taskFrame.Actived)
                    {
                        // The task list is re-sorted only for positions 25 and 50, and only while
                        // the task frame is showing.
                        if (stRet.m_usPos == 25 || stRet.m_usPos == 50)
                        {
                            taskFrame.TaskSort();
                        }
                    }
                    break;
                case S2CMsgActivity.ActType.AT_smc:
                    // Bit 0 of the everyday flags is used for this month-card type and bit 1 for
                    // the next case. The bool passed to CompleteMonthCardEffect tells the two
                    // apart.
                    SystemGlobal.m_activity.m_ucEveryday = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, 0);
			        TaskFrame taskFrame1 = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
                    if (taskFrame1 != null)
                    {
                        taskFrame1.CompleteMonthCardEffect(true);
                    }
                    break;
                case S2CMsgActivity.ActType.AT_bmc:
                    SystemGlobal.m_activity.m_ucEveryday = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, 1);
			        TaskFrame taskFrame2 = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
                    if (taskFrame2 != null)
                    {
                        taskFrame2.CompleteMonthCardEffect(false);
                    }
                    break;
                case S2CMsgActivity.ActType.AT_vippack:
                    // The VIP pack bits start at 1 of the forever flags. For example, position 3
                    // sets bit 4.
                    SystemGlobal.m_activity.m_ucForever = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)(1 + stRet.m_usPos));
                    if (Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).actived)
                    {
                        Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).ShowPrivilegeByVIP();
                    }
                    // VIP单笔充值红点通知
                    if (Mgr.UI.GetPanel<CBusActVIPSingleGift>(FrameID.FRAME_BUSINESSACTSINGLEGIFT).actived)
                    {
                        Mgr.UI.GetPanel<CBusActVIPSingleGift>(FrameID.FRAME_BUSINESSACTSINGLEGIFT).ShowUI();
                    }
                
                    break;
                case S2CMsgActivity.ActType.AT_foundation:
                    // The fund bits start at 16 of the forever flags. For example, position 3 sets
                    // bit 19, and its recharge time is stored at index 2, because the index is
                    // position - 1.
                    SystemGlobal.m_activity.m_ucForever = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)(16 + stRet.m_usPos));
                    if (Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).actived)
                    {
                        // The stored state for key 11 gates the Adjust event. It is sent only
                        // while the state is "0", then set to "1", so repeated replies do not send
                        // it again.
                        if (SdkConector.GetAdustState(11).Equals("0"))
                        {
                            SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken11);
                            SdkConector.SetAdustState(11, "1");
                        }

                        GrowFund.Instance().ShowPage(true);
                        Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).SetRechargeTimeByIndex((stRet.m_usPos - 1), CTools.Instance().GenerateTimeStamp_Int64(System.DateTime.Now));
                        GrowFund.Instance().ShowGrowFundTextUI();
                        CBusAct.Instance().CheckGanGetReward();
                    }
                    break;
                case S2CMsgActivity.ActType.AT_cashcount:
                    // The cash-count bits start at 25 of the forever flags. For example, position
                    // 2 sets bit 27. The growth-fund page is redrawn with false.
                    SystemGlobal.m_activity.m_ucForever = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)(25 + stRet.m_usPos));
                    GrowFund.Instance().ShowPage(false);
                    break;
                case S2CMsgActivity.ActType.AT_vipweek:
                    // The weekly flags use the position itself as the bit index, with no offset.
                    SystemGlobal.m_activity.m_ucEveryweek = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryweek, stRet.m_usPos);
                    if (Mgr.UI.GetPanel<CBusActVIP>(FrameID.FRAME_BUSINESSACTVIP).actived)
                    {
                        CBusActVIP.Instance().ShowVIPValue(stRet.m_usPos);
                        Mgr.UI.GetPanel<CBusActVIP>(FrameID.FRAME_BUSINESSACTVIP).RefHasBuyInfos(stRet.m_usPos);
                    }
                
                    break;
                case S2CMsgActivity.ActType.AT_daycash:
                    // The daily double-recharge bits start at 2 of the everyday flags. For
                    // example, position 1 sets bit 3.
                    SystemGlobal.m_activity.m_ucEveryday = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, (ulong)(2 + stRet.m_usPos));
                    // 商业活动-充值双倍
                    CBusActWell.Instance().ShowbusActDayWellInfos();
                    break;
                case S2CMsgActivity.ActType.AT_dayconsume:
                    // The daily consume bits start at 8 of the everyday flags, and the daily
                    // fatigue bits below start at 13. For example, consume position 2 sets bit 10.
                    SystemGlobal.m_activity.m_ucEveryday = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, (ulong)(8 + stRet.m_usPos));
                    // 商业活动-今天消费
                    CBusActFestival.Instance().ShowBusActFestivalInfos();
                    // 充值返利红点通知
                    Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).ShowUI();
                    UI_CityMainLogic.Instance().ShowRecharpeBtn();
                    break;
                case S2CMsgActivity.ActType.AT_dayfatigue:
                    SystemGlobal.m_activity.m_ucEveryday = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, (ulong)(13 + stRet.m_usPos));
                    // 商业活动-今天挑战
                    CBusActChallenge.Instance().ShowBusActChallengeInfos();
                    break;
            }
            // These checks run after every successful type, known or not, so the reward indicators
            // always match the flags just set.
            UI_CityMainLogic.Instance().ShowCanGetReward();
            CBusAct.Instance().CheckGanGetReward();
        }
        else
        {
            // The failure text ID is 10059 plus the result ID. For example, result 2 shows text
            // 10061.
            ushort usTextID = (ushort)(10059 + stRet.m_usResultID);
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, usTextID, null);
        }


    }

    public void ReceiveTaskActivityAwardRet(Packet stPacket)
    {
        S2CMsgReceiveTaskActivityAward_Ret stRet = (S2CMsgReceiveTaskActivityAward_Ret)PackUtil.Unpack(typeof(S2CMsgReceiveTaskActivityAward_Ret), stPacket);
        //播放成功领取活跃宝箱提示音
        MusicPlayer.StartPlayMusic("openbox", false, 1f, true);
        // The award ID is used directly as the bit index in the task-activity award byte, marking
        // that box as claimed before the panels redraw.
        SystemGlobal.m_activity.m_ucTaskActivityAwardFlag = CTools.Instance().SetFlagStateForByte(SystemGlobal.m_activity.m_ucTaskActivityAwardFlag, stRet.m_ucAwardID);

        Mgr.UI.GetPanel<TaskDailyAward>(FrameID.FRAME_TASKDAILYAWARD).ShowUI(stRet.m_ucAwardID);
        Mgr.UI.GetPanel<TaskFrame>(FrameID.TASK_FRAME).RefreshDailyBoxUI();
        UI_CityMainLogic.Instance().ShowCanGetReward();
        // GetFrame with an as cast gives null when the frame is not a TaskFrame, which the check
        // below guards against.
        TaskFrame taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if (taskFrame != null)
        {
            taskFrame.ShowCanGetReward();
        }
    }
    public void SuitUp(Packet stPacket)
    {
        S2CMsgCallFashion_Ret stRet = (S2CMsgCallFashion_Ret)PackUtil.Unpack(typeof(S2CMsgCallFashion_Ret), stPacket);
        // The outfit panel gets the unpacked reply as is and applies the result there.
        Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).SuitUpBack(stRet);
    }

    public void ChangeSuit(Packet stPacket)
    {
        S2CMsgChangeFashion_Ret stRet = (S2CMsgChangeFashion_Ret)PackUtil.Unpack(typeof(S2CMsgChangeFashion_Ret), stPacket);
        Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).ChangeSuitBack(stRet);
    }

    public void CharmUp(Packet stPacket)
    {
        CSMsgResponseRandAttr stRet = (CSMsgResponseRandAttr)PackUtil.Unpack(typeof(CSMsgResponseRandAttr), stPacket);
        // Each pending attribute change is clamped so that the current value plus the pending
        // change is never below zero. For example, a current 10 with a pending -15 becomes a
        // pending -10. The loop stops at the shorter of the two arrays.
        for (int i = 0; i < SystemData.m_stFashion.m_vecRandAttr.Length && i < SystemData.m_stFashion.m_vecLastRandAttr.Length;i++ )
        {
            if(SystemData.m_stFashion.m_vecRandAttr[i] + SystemData.m_stFashion.m_vecLastRandAttr[i] < 0)
            {
                SystemData.m_stFashion.m_vecLastRandAttr[i] = (short)(0 - SystemData.m_stFashion.m_vecRandAttr[i]);
            }
        }
        Mgr.UI.GetPanel<CSuitCharm>(FrameID.FRAME_SUITCHARM).RefRandAttrUI();
    }

    public void CharmRandAttr(Packet stPacket)
    {
        CSMsgResponseUseRandAttr stRet = (CSMsgResponseUseRandAttr)PackUtil.Unpack(typeof(CSMsgResponseUseRandAttr), stPacket);
        if (stRet.m_ucResult == 0)
        {
            // On result 0, each pending change is added to its attribute, stored as ushort, then
            // cleared to 0. The panel is redrawn whatever the result.
            for (int i = 0; i < SystemData.m_stFashion.m_vecRandAttr.Length && i < SystemData.m_stFashion.m_vecLastRandAttr.Length; i++)
            {
                SystemData.m_stFashion.m_vecRandAttr[i] = (ushort)(SystemData.m_stFashion.m_vecRandAttr[i] + SystemData.m_stFashion.m_vecLastRandAttr[i]);
                SystemData.m_stFashion.m_vecLastRandAttr[i] = 0;
            }
        }
        Mgr.UI.GetPanel<CSuitCharm>(FrameID.FRAME_SUITCHARM).RefRandAttrUI();
    }

    public void GetGoldFlagRet(Packet stPacket)
    {
        S2CMsgGetGoldFlag stRet =  (S2CMsgGetGoldFlag)PackUtil.Unpack(typeof(S2CMsgGetGoldFlag), stPacket);
		// The gold flag and both card times are stored before any redraw, so the growth-fund, VIP
		// and month-card panels show this reply.
		SystemData.m_uiGoldFlag = stRet.m_uiGoldFlag;
        SystemData.m_uiSMCTime = stRet.m_uiSMCTime;
        SystemData.m_uiBMCTime = stRet.m_uiBMCTime;
        if (Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).actived)
        {
            Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).ShowPage(true);
            GrowFund.Instance().ShowGrowFundTextUI();
            GrowFund.Instance().ShowBuyPeopleUI();
        }

        //充值返利红点通知
        if (Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).actived)
        {
            CRechargeVip.Instance().ShowRechargeInfos(false);
        }

        if (Mgr.UI.GetPanel<UI_MonthCard_Dlg>(FrameID.UI_MonthCard).actived)
        {
            Mgr.UI.GetPanel<UI_MonthCard_Dlg>(FrameID.UI_MonthCard).ShowUI(false);
        }
        // The festival activity on the main city is redrawn only while the city panel is active.
        UI_CityMainLogic cityMainLogic = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        if (cityMainLogic.Actived)
        {
            cityMainLogic.ShowFestivalActivity();
        }
    }

    public void TreasureLevelUp(Packet stPacket)
    {
        S2CMsgUpTreasureLevel_Ret stRet = (S2CMsgUpTreasureLevel_Ret)PackUtil.Unpack(typeof(S2CMsgUpTreasureLevel_Ret), stPacket);
        // Treasure IDs are 1-based. The update runs only for IDs from 1 to m_vecTreasure.Count, so
        // that index ID - 1 stays in range.
        if (SystemData.m_vecTreasure.Count >= stRet.m_ucTreasureID && stRet.m_ucTreasureID != 0)
        {
            Treasure treasurePanel = Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE);
            if (SystemData.m_vecTreasure[stRet.m_ucTreasureID - 1] != stRet.m_ucTreasureLevel)
            {
                // The level is written before RefreshHeroByTreasureChange runs, so hero properties
                // are recomputed from the new level. This also happens when no treasure panel
                // exists.
                SystemData.m_vecTreasure[stRet.m_ucTreasureID - 1] = stRet.m_ucTreasureLevel;
                Data_HeroProperty.GetData().RefreshHeroByTreasureChange();
                if (null == treasurePanel) return;
                treasurePanel.ShowEffectTreasureLight(stRet.m_ucTreasureLevel);
                treasurePanel.ShowFlyNumber(stRet.m_ucTreasureID, stRet.m_ucTreasureLevel);
                MusicPlayer.StartPlayMusic("baowu", false, 1f, true);
            }

            // Without a treasure panel, the handler stops after storing the level, and no slider,
            // max-level or red-dot updates take place.
            if (null == treasurePanel) return;
            treasurePanel.ShowSliderTreasure(treasurePanel.m_curSelTreasure, true);
            Dictionary<int, CData_Treasure_Element> dic = CData_Treasure.GetInstance().GetValue_ByTreasureID(stRet.m_ucTreasureID);
            // A treasure counts as maxed when its stored level equals the number of config entries
            // for that ID. For example, 10 entries and level 10 play the full-level effect.
            if (SystemData.m_vecTreasure[stRet.m_ucTreasureID - 1] == dic.Count)
            {
                MusicPlayer.StartPlayMusic("baowuover", false, 1f, true);
                treasurePanel.CreateEffectTreasureFullKeep();
                if (stRet.m_ucTreasureID <= 8) //前八个宝物升满级之后，英雄拥有特殊技能
                {
                    // Maxed treasures with IDs 1 to 8 also open the get-item frame, passing the
                    // treasure ID.
                    Mgr.UI.Active(FrameID.FRAME_GETITEMNEW, (int)stRet.m_ucTreasureID);
                }
            }
            Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME).RefreshRedTreasure();
            treasurePanel.SetTreasureState();
        }
    }
}
