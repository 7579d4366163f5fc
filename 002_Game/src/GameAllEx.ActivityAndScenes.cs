/*
 * Handles server replies for activities, daily rewards, outfits, treasures, dungeons, mail,
 * account creation, scene changes, the world map and battles, and starts the Lua runtime. Each
 * handler unpacks a Packet into a typed message with PackUtil.Unpack or reads raw fields. It then
 * writes the result into the shared static state in SystemGlobal.m_activity or SystemData, and
 * refreshes the panels it gets from Mgr.UI, often only when they are active. Most activity flags
 * are single bits that CTools sets in byte arrays, at offsets chosen by activity type. Battle and
 * task updates are passed straight to Mgr.RPC.Client, and the Lua runtime must be set up by
 * initLuaGameMain before getLuaGameMain returns it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LitJson;
using LuaInterface;
using SG;
using UnitySystemConf;

//游戏过程中的通讯处理
public partial class GameAllEx : GameBaseAll
{
    //--------------------------------------------------------------------------
    #region 接收的通讯
    
    // 官职、活动激活
    public void ActivityRet(Packet stPacket)
    {
        // The result is checked before the type. Any non-success result only shows a tip and
        // returns, so no flag is set and the reward indicators at the end are not refreshed.
        S2CMsgActivity pstText = (S2CMsgActivity)PackUtil.Unpack(typeof(S2CMsgActivity), stPacket);
        if ((ushort)S2CMsgActivity.ActRes.ACT_SUCC != pstText.m_usResultID)
        {
            // The tip ID is the result code plus 10059, truncated to ushort. For example, result 3
            // shows message 10062.
            ushort msgid = (ushort)(10059 + pstText.m_usResultID);
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, msgid, null);
            return;
        }

        // Each case sets one bit at a fixed offset plus m_usPos. Forever array: first recharge at
        // bit 0, VIP packs from 1, foundation from 16, gold return from 25. Everyday array: AT_smc
        // at 0, AT_bmc at 1, daily cash from 2, daily consume from 8, daily fatigue from 13.
        // Weekly VIP uses the weekly array from bit 0.
        switch ((S2CMsgActivity.ActType)pstText.m_usType)
        {
            case S2CMsgActivity.ActType.AT_firstcash:       // 首冲激活
                {
                    // First recharge uses bit 0 of the forever array and takes no position. After
                    // it is set, the first-recharge panel is closed and the recharge button on the
                    // city screen is redrawn.
                    SystemGlobal.m_activity.m_ucForever = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, 0);

                    CRechargeFirst.Instance().Close();
                    UI_CityMainLogic.Instance().ShowRecharpeBtn();
                }
                break;
            case S2CMsgActivity.ActType.AT_cash:
                {
                    // AT_cash stores no flag. It only re-sorts the task list, and only when the
                    // task frame exists and is active and the position names the single-recharge
                    // or cumulative-recharge task type.
                    TaskFrame task = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
                    if (task != null && task.Actived)
                    {
                        if (pstText.m_usPos == (ushort)TASK_TYPE.Enum_TASK_TYPE_RECHARGE_SINGLE || pstText.m_usPos == (ushort)TASK_TYPE.Enum_TASK_TYPE_RECHARGE_SUM)
                        {
                            task.TaskSort();
                        }
                    }
                }
                break;
            case S2CMsgActivity.ActType.AT_smc:
                {
                    // AT_smc sets everyday bit 0 and AT_bmc below sets bit 1. The only other
                    // difference is the flag given to CompleteMonthCardEffect: true here, false
                    // there.
                    SystemGlobal.m_activity.m_ucEveryday = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, 0);
                    TaskFrame task = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
                    if (task != null)
                    {
                        task.CompleteMonthCardEffect(true);
                    }
                }
                break;
            case S2CMsgActivity.ActType.AT_bmc:
                {
                    SystemGlobal.m_activity.m_ucEveryday = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, 1);
                    TaskFrame task = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
                    if (task != null)
                    {
                        task.CompleteMonthCardEffect(false);
                    }
                }
                break;
            case S2CMsgActivity.ActType.AT_vippack:
                {
                    //  激活VIP礼包
                    SystemGlobal.m_activity.m_ucForever = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, 1 + pstText.m_usPos);
                    // The VIP pack bit is 1 plus the position, so position 0 sets bit 1. The two
                    // VIP panels are redrawn only when already active, and the panel is looked up
                    // again for each call.
                    if (Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).actived)
                        Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).ShowPrivilegeByVIP();
                    // VIP浮动
                    if (Mgr.UI.GetPanel<CBusActVIPSingleGift>(FrameID.FRAME_BUSINESSACTSINGLEGIFT).actived)
                        Mgr.UI.GetPanel<CBusActVIPSingleGift>(FrameID.FRAME_BUSINESSACTSINGLEGIFT).ShowUI();
                }
                break;
            case S2CMsgActivity.ActType.AT_foundation:
                {
                    // The foundation bit is 16 plus the position, while the recharge-time slot is
                    // the position minus 1. Position 2, for example, sets bit 18 and stores the
                    // current timestamp in slot 1. All of the panel work that follows runs only
                    // when the grow-fund panel is active.
                    SystemGlobal.m_activity.m_ucForever = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, 16 + pstText.m_usPos);
                    if (Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).actived)
                    {
                        #region 【Adjust开始】 7、首次购买基金
                        // Tracking state 11 reads "0" until the first foundation purchase is seen.
                        // It is then set to "1", so the event is sent only while the stored state
                        // is still "0".
                        if (SdkConector.GetAdustState(11).Equals("0"))
                        {
                            SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken11);
                            SdkConector.SetAdustState(11, "1");
                        } 
                        #endregion
                        GrowFund.Instance().ShowPage();
                        Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).
                        SetRechargeTimeByIndex(pstText.m_usPos - 1, CTools.Instance().GenerateTimeStamp_Int64(System.DateTime.Now));
                        GrowFund.Instance().ShowGrowFundTextUI();
                        CBusAct.Instance().CheckGanGetReward();
                    }
                }
                break;
            case S2CMsgActivity.ActType.AT_cashcount://返还元宝激活
                {
                    // The gold-return bit is 25 plus the position. ShowPage is called with false
                    // here, unlike the foundation case.
                    SystemGlobal.m_activity.m_ucForever = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, 25 + pstText.m_usPos);

                    GrowFund.Instance().ShowPage(false);
                }
                break;
            case S2CMsgActivity.ActType.AT_vipweek:
                {
                    // The weekly VIP bit equals the position, and the same position is passed to
                    // both VIP panel calls when that panel is active.
                    SystemGlobal.m_activity.m_ucEveryweek = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryweek, 0 + pstText.m_usPos);
                    if (Mgr.UI.GetPanel<CBusActVIP>(FrameID.FRAME_BUSINESSACTVIP).actived)
                    {
                        CBusActVIP.Instance().ShowVIPValue(pstText.m_usPos);
                        Mgr.UI.GetPanel<CBusActVIP>(FrameID.FRAME_BUSINESSACTVIP).RefHasBuyInfos(pstText.m_usPos);
                    }
                }
                break;
            case S2CMsgActivity.ActType.AT_daycash:
                {
                    SystemGlobal.m_activity.m_ucEveryday = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, 2 + pstText.m_usPos);
                    CBusActWell.Instance().ShowbusActDayWellInfos();
                }
                break;
            case S2CMsgActivity.ActType.AT_dayconsume:
                {
                    SystemGlobal.m_activity.m_ucEveryday = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, 8 + pstText.m_usPos);
                    CBusActFestival.Instance().ShowBusActFestivalInfos();
                    Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).ShowUI();
                    UI_CityMainLogic.Instance().ShowRecharpeBtn();
                }
                break;
            case S2CMsgActivity.ActType.AT_dayfatigue:
                {
                    SystemGlobal.m_activity.m_ucEveryday = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, 13 + pstText.m_usPos);
                    CBusActChallenge.Instance().ShowBusActChallengeInfos();
                }
                break;
            default:
                    break;
        }
        // Every successful packet reaches these two refreshes, including unknown activity types
        // that the switch ignores.
        UI_CityMainLogic.Instance().ShowCanGetReward();
        CBusAct.Instance().CheckGanGetReward();
    }

    /// <summary>
    /// 领取每日宝箱（普通或高级）
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveTaskActivityAwardRet(Packet stPacket)
    {
        // No result field is checked. The sound plays and the award ID is used directly as the bit
        // to set in the one-byte award flag, before the box panels are redrawn.
        S2CMsgReceiveTaskActivityAward_Ret stRet = (S2CMsgReceiveTaskActivityAward_Ret)PackUtil.Unpack(typeof(S2CMsgReceiveTaskActivityAward_Ret), stPacket);
        MusicPlayer.StartPlayMusic("openbox");

        SystemGlobal.m_activity.m_ucTaskActivityAwardFlag = 
            CTools.Instance().SetFlagStateForByte(SystemGlobal.m_activity.m_ucTaskActivityAwardFlag, stRet.m_ucAwardID);
        Mgr.UI.GetPanel<TaskDailyAward>(FrameID.FRAME_TASKDAILYAWARD).ShowUI(stRet.m_ucAwardID);
        Mgr.UI.GetPanel<TaskFrame>(FrameID.TASK_FRAME).RefreshDailyBoxUI();
        UI_CityMainLogic.Instance().ShowCanGetReward();
        // The task frame is fetched a second time as a nullable cast, so the reward marker is
        // shown only when the frame exists.
        TaskFrame task = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if (task != null)
        {
            task.ShowCanGetReward();
        }
    }

    public void SuitUp(Packet stPacket)
    {
        S2CMsgCallFashion_Ret stRet = (S2CMsgCallFashion_Ret)PackUtil.Unpack(typeof(S2CMsgCallFashion_Ret), stPacket);
        // The outfit panel handles the whole reply. The same pattern follows for changing outfits.
        Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).SuitUpBack(stRet);
    }

    public void ChangeSuit(Packet stPacket)           //T布置外观
    {
        S2CMsgChangeFashion_Ret stRet = (S2CMsgChangeFashion_Ret)PackUtil.Unpack(typeof(S2CMsgChangeFashion_Ret), stPacket);
        Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).ChangeSuitBack(stRet);
    }

    /// <summary>
    /// 属性重置
    /// </summary>
    /// <param name="stPacket"></param>
    public void CharmUp(Packet stPacket)
    {
        // The unpacked reply is not read. The loop works only on the stored current and pending
        // attribute arrays, up to the length of the shorter one.
        CSMsgResponseRandAttr stRet = (CSMsgResponseRandAttr)PackUtil.Unpack(typeof(CSMsgResponseRandAttr), stPacket);

        //内外功值都不会小于0（0表示没精进）
        for (int i = 0; i < SystemData.m_stFashion.m_vecRandAttr.Length 
            && i < SystemData.m_stFashion.m_vecLastRandAttr.Length; ++i)
        {
            // Pending values are clamped so that current plus pending never goes below 0. For
            // example, current 5 with pending -8 sums to -3, so pending becomes -5.
            if (SystemData.m_stFashion.m_vecRandAttr[i] + SystemData.m_stFashion.m_vecLastRandAttr[i] < 0)
            {
                SystemData.m_stFashion.m_vecLastRandAttr[i] = (short)(0 - SystemData.m_stFashion.m_vecRandAttr[i]);
            }
        }
        Mgr.UI.GetPanel<CSuitCharm>(FrameID.FRAME_SUITCHARM).RefRandAttrUI();
    }

    /// <summary>
    /// 属性精进
    /// </summary>
    /// <param name="stPacket"></param>
    public void CharmRandAttr(Packet stPacket)
    {
        CSMsgResponseUseRandAttr stRet = (CSMsgResponseUseRandAttr)PackUtil.Unpack(typeof(CSMsgResponseUseRandAttr), stPacket);
        // Result 0 commits the pending values: each one is added to its current value and then
        // cleared. For example, 10 with pending -4 becomes 6 with pending 0. Any other result
        // leaves both arrays as they are, but the panel is redrawn either way.
        if (stRet.m_ucResult == 0)
        {
            for (int i = 0; i < SystemData.m_stFashion.m_vecRandAttr.Length && i < SystemData.m_stFashion.m_vecLastRandAttr.Length; i++)
            {
                SystemData.m_stFashion.m_vecRandAttr[i] = (ushort)(SystemData.m_stFashion.m_vecRandAttr[i] + SystemData.m_stFashion.m_vecLastRandAttr[i]);
                SystemData.m_stFashion.m_vecLastRandAttr[i] = 0;
            }
        }
        Mgr.UI.GetPanel<CSuitCharm>(FrameID.FRAME_SUITCHARM).RefRandAttrUI();
    }

    /// <summary>
    /// 返还元宝
    /// </summary>
    /// <param name="stPacket"></param>
    public void GetGoldFlagRet(Packet stPacket)
    {
        S2CMsgGetGoldFlag ret = (S2CMsgGetGoldFlag)PackUtil.Unpack(typeof(S2CMsgGetGoldFlag), stPacket);
        // The gold flag and both month-card times are replaced from the server. After that, only
        // the panels that are active are redrawn.
        SystemData.m_uiGoldFlag = ret.m_uiGoldFlag;
        SystemData.m_uiSMCTime = ret.m_uiSMCTime;
        SystemData.m_uiBMCTime = ret.m_uiBMCTime;
        if (Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).actived)
        {
            Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).ShowPage();
            GrowFund.Instance().ShowGrowFundTextUI();
            GrowFund.Instance().ShowBuyPeopleUI();
        }
        if (Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).actived)
        {
            CRechargeVip.Instance().ShowRechargeInfos(false);
        }
        if (Mgr.UI.GetPanel<UI_MonthCard_Dlg>(FrameID.UI_MonthCard).actived)
        {
            Mgr.UI.GetPanel<UI_MonthCard_Dlg>(FrameID.UI_MonthCard).ShowUI(false);
        }
        UI_CityMainLogic instance = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        if (instance.Actived)
        {
            instance.ShowFestivalActivity();
        }
    }

    /// <summary>
    /// 升级宝物的回复
    /// </summary>
    /// <param name="stPacket"></param>
    public void TreasureLevelUp(Packet stPacket)
    {        
        /// 更新客户端数据
        S2CMsgUpTreasureLevel_Ret ret = (S2CMsgUpTreasureLevel_Ret)PackUtil.Unpack(typeof(S2CMsgUpTreasureLevel_Ret),stPacket);
        // Treasure IDs are 1-based, so only IDs from 1 up to the list count are handled, and ID n
        // lives in slot n-1. ID 0 or a larger ID is ignored.
        if (SystemData.m_vecTreasure.Count >= ret.m_ucTreasureID && ret.m_ucTreasureID!=0)
        {

            Treasure panel = Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE);
            byte oldLevel = SystemData.m_vecTreasure[ret.m_ucTreasureID-1];
            // The level, hero stats and upgrade effects change only when the level differs. If the
            // treasure panel does not exist, the handler returns after storing the new level.
            if (oldLevel != ret.m_ucTreasureLevel)
            {
                SystemData.m_vecTreasure[ret.m_ucTreasureID - 1] = ret.m_ucTreasureLevel;
                Data_HeroProperty.GetData().RefreshHeroByTreasureChange();

                if (panel == null)
                    return;
                else
                {
                    panel.ShowEffectTreasureLight(ret.m_ucTreasureLevel);
                    panel.ShowFlyNumber(ret.m_ucTreasureID, ret.m_ucTreasureLevel);
                    MusicPlayer.StartPlayMusic("baowu");
                }
            }
            
            #region 大音效
            // This part also runs when the level did not change, so the slider and state are
            // refreshed on every valid reply.
            if (panel == null)
                return;
            panel.ShowSliderTreasure(panel.m_curSelTreasure, true);

            var temp_dic = CData_Treasure.GetInstance().GetValue_ByTreasureID(ret.m_ucTreasureID);

            // A treasure counts as full when its level equals the number of config entries for its
            // ID. For example, a treasure with 10 entries at level 10 plays the full effect, and
            // only IDs 1 to 8 also open the item-obtained frame.
            if (SystemData.m_vecTreasure[ret.m_ucTreasureID-1] == temp_dic.Count)
            {
                MusicPlayer.StartPlayMusic("baowuover");
                panel.CreateEffectTreasureFullKeep();
                if (ret.m_ucTreasureID <= 8)
                    Mgr.UI.Active(FrameID.FRAME_GETITEMNEW, (int)ret.m_ucTreasureID);
            }
            #endregion
            Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME).RefreshRedTreasure();
            panel.SetTreasureState();
        }
    }

    /// <summary>
    /// 添加2个随机的黑暗副本信息
    /// </summary>
    public void AddDarkHuntEctype(Packet stPacket)
    {
        S2CMsgAddDrakTuntRandEctype ret = (S2CMsgAddDrakTuntRandEctype)(PackUtil.Unpack(typeof(S2CMsgAddDrakTuntRandEctype), stPacket));
        // darkHunt is a struct local that is reused for both IDs, and each field is assigned
        // before it is stored.
        SystemData.DarkHunt darkHunt;
        if (ret.m_uiEctypeID1 != 0)
        {
            darkHunt.ucFlag = 0;
            darkHunt.uiEctypeID = ret.m_uiEctypeID1;
            // A failed config lookup returns at once, which skips the second ID and the guide-talk
            // flag.
            CData_EctypeCfg_Element tempEctypeInfo = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID((int)darkHunt.uiEctypeID);
            if (true == tempEctypeInfo.GetError())
                return;
            // Only difficulties from ONE to FOUR are stored. The base slot is the difficulty minus
            // ONE. From difficulty THREE up, an occupied base slot sends the first ID one slot
            // further along.
            if (tempEctypeInfo.m_EctypeDifficulty >= CDefinGS.ECTYPE_DIFFICULTY_ONE && tempEctypeInfo.m_EctypeDifficulty <= CDefinGS.ECTYPE_DIFFICULTY_FOUR)
            {
                if (tempEctypeInfo.m_EctypeDifficulty >= CDefinGS.ECTYPE_DIFFICULTY_THREE && SystemData.m_vecDarkHunt[tempEctypeInfo.m_EctypeDifficulty - CDefinGS.ECTYPE_DIFFICULTY_ONE].uiEctypeID != 0)
                    SystemData.m_vecDarkHunt[tempEctypeInfo.m_EctypeDifficulty - CDefinGS.ECTYPE_DIFFICULTY_ONE + 1] = darkHunt;
                else
                    SystemData.m_vecDarkHunt[tempEctypeInfo.m_EctypeDifficulty - CDefinGS.ECTYPE_DIFFICULTY_ONE] = darkHunt;
            }
        }

        if (ret.m_uiEctypeID2 != 0)
        {
            darkHunt.ucFlag = 0;
            darkHunt.uiEctypeID = ret.m_uiEctypeID2;
            CData_EctypeCfg_Element tempEctypeInfo = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID((int)darkHunt.uiEctypeID);
            if (true == tempEctypeInfo.GetError())
                return;
            if (tempEctypeInfo.m_EctypeDifficulty >= CDefinGS.ECTYPE_DIFFICULTY_ONE && tempEctypeInfo.m_EctypeDifficulty <= CDefinGS.ECTYPE_DIFFICULTY_FOUR)
            {
                // The second ID is stored one slot past the base, or two slots past it when the
                // base is occupied at difficulty THREE or higher. This check sees any slot just
                // written for the first ID, so two IDs of the same high difficulty on an empty
                // base end up at base and base+2.
                if (tempEctypeInfo.m_EctypeDifficulty >= CDefinGS.ECTYPE_DIFFICULTY_THREE && SystemData.m_vecDarkHunt[tempEctypeInfo.m_EctypeDifficulty - CDefinGS.ECTYPE_DIFFICULTY_ONE].uiEctypeID != 0)
                    SystemData.m_vecDarkHunt[tempEctypeInfo.m_EctypeDifficulty - CDefinGS.ECTYPE_DIFFICULTY_ONE + 2] = darkHunt;
                else
                    SystemData.m_vecDarkHunt[tempEctypeInfo.m_EctypeDifficulty - CDefinGS.ECTYPE_DIFFICULTY_ONE + 1] = darkHunt;
            }
        }

        GuideTalk panel = Mgr.UI.GetPanel<GuideTalk>(FrameID.FRAME_GUIDETALK);
        if (panel != null)
        {
            // The guide-talk panel is told that a talk is pending once both IDs have been handled.
            panel.m_IsHaveGuildTalk = true;
        }
    }

    /// <summary>
    /// 解锁技能
    /// </summary>
    /// <param name="stPacket"></param>
    void UnlockNewSkill(Packet stPacket)
    {
        S2CMsgUnlockNewSkill pstText = (S2CMsgUnlockNewSkill)(PackUtil.Unpack(typeof(S2CMsgUnlockNewSkill), stPacket));
        UIHeroEvolutionNew.Instance().UnlockNewSkill(pstText);
    }

    /// <summary>
    /// 接收增加体力奖励的返回
    /// </summary>
    void AddPower(Packet stPacket)
    {
        // Only a success result changes anything. The reply ID becomes the bit set in the fatigue
        // flag byte, and the task frame plays its effect for that ID. Failures are silent.
        S2CMsgReceiveFatigue_Ret pstText = (S2CMsgReceiveFatigue_Ret)(PackUtil.Unpack(typeof(S2CMsgReceiveFatigue_Ret), stPacket));
        S2CMsgReceiveFatigue_Ret.ActRes ret = (S2CMsgReceiveFatigue_Ret.ActRes)pstText.m_ucRet;
        if (ret == S2CMsgReceiveFatigue_Ret.ActRes.ACT_SUCC)
        {
            /// 刷新客户端的标记
            SystemGlobal.m_activity.m_ucReceiveFatigueFlag =
                CTools.Instance().SetFlagStateForByte(SystemGlobal.m_activity.m_ucReceiveFatigueFlag, pstText.m_ucID);
            TaskFrame task = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
            if (task != null)
            {
                task.CompleteAddPowerEffect(pstText.m_ucID);
            }
        }
    }

    /// <summary>
    /// 接收新邮件的通知
    /// </summary>
    /// <param name="stPacket"></param>
    void OnReceiveNewMail(Packet stPacket)
    {
        // The notice has no content that is read. Setting ReqFlag marks the mail panel to request
        // mail again, and the mail dot is shown only when the city UI info exists.
        PackUtil.Unpack(typeof(CSMsgNotifyNewMail), stPacket);
        Mgr.UI.GetPanel<UIEmailPanel>(FrameID.FRAME_SYSMAIL).ReqFlag = true;
        if (null != UI_CityMainLogic.Instance().m_UIinfo)
        {
            UI_CityMainLogic.Instance().m_UIinfo.m_Sprite_MailPoint.gameObject.SetActive(true);
        }
        JsonMgr.Init();
    }

    /// <summary>
    /// 检查副本是否有剧情对白
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool IsEctypeHaveStoryLine(int id)
    {
        // The check returns false when the dungeon config lookup fails. Otherwise it reads only
        // the first monster config of the dungeon and returns true when that entry loads and has a
        // nonzero script delay.
        var tempEctype = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(id);
        if (CDefinGS.IS_TRUE(tempEctype.GetError()))
            return false;
        var tempEctypeMonster = CData_EctypeMonster.GetInstance().GetValue_ByIndex(tempEctype.m_MonsterCfg[0]);
        if (!CDefinGS.IS_TRUE(tempEctypeMonster.GetError()) && tempEctypeMonster.m_ScriptDelay != 0)
            return true;
        return false;
    }
    
    public void GoToCreatePlayer()
    {
        // The story line is flagged to pause and the pass ID is set to 3, the same dungeon checked
        // for a story line during account creation, before the StartGame coroutine begins.
        CLuaFightStoryLine.GetInstance().StoryLineWillPause = true;
        Mgr.Prop.WorldMap.SetPassID(3);
        StartCoroutine(StartGame());
        LanraTra.SAY("GoToCreatePlayer");
    }

    /// 显示消息，收到1时创建角色
    void ShowMsg2_ReceiveEvent(Packet stPacket)
    {
        CSMsgNotifyShowMsg msgInfo = (CSMsgNotifyShowMsg)PackUtil.Unpack(typeof(CSMsgNotifyShowMsg), stPacket);
        // Only result 1 takes the new-account path. Result 0 and any other code fall through to
        // the message tip below.
        switch (msgInfo.m_usResultID)
        {
            case 0:
                break;
            case 1:
                #region 【Adjust开始】 4、注册时提示创建角色
                SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken138);
                #endregion
                // The loading, first-login and hello-sent state is reset and the game state is set
                // to NotCreatePlayer, so login continues as character creation.
                UISceneLoading.Instance.bInitLoadingEnd = false;
                firstLogIn = 0;
                IsNewAccount = true;
                bStartSendHelloOK = false;
                #region 如果是新账号，先创建角色
                SystemData.m_curGameState = GameState.NotCreatePlayer;

                bCreateRole = true;
                // If dungeon 3 has scripted dialogue, the game-start frame and the login camera
                // animation are shown and the handler returns. Otherwise the create-player scene
                // is loaded directly.
                if (IsEctypeHaveStoryLine(3))
                {
                    Mgr.UI.Active(FrameID.FRAME_GAMESTART);
                    Mgr.UI.DeActive(FrameID.FRAME_LOGINSERVER);

                    var cameraView = StaticMethod.GetMain3DCamera();
                    if (null != cameraView)
                    {
                        GameObject target = cameraView.gameObject;
                        // Each Unity object test fails on a missing camera, animation component or
                        // animation clip, so the animation is played once only when all three
                        // exist.
                        if (target && target.animation && target.animation["Login_animation"])
                        {
                            target.animation["Login_animation"].wrapMode = WrapMode.Once;
                            target.animation.Play("Login_animation", PlayMode.StopAll);
                        }
                    }
                    return;
                }
                else
                {
                    #region 【Adjust开始】 5、未注册跳过剧情
                    SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken139);
                    #endregion
                    UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.CreatPlayerSceneName, true);
                    LanraTra.SAY("Notf CreateNew");
                }
                #endregion
                break;
            default:
                break;
        }

        // The tip ID is 11000 plus the result, so result 0 looks up 11000 and result 5 looks up
        // 11005. This return is still needed for result 1, because the scene-loading branch breaks
        // instead of returning.
        uint msgID = 11000 + msgInfo.m_usResultID;
        if (1 == msgInfo.m_usResultID)
        {
            return;
        }

        #region 【Adjust开始】 6、注册失败提示
        // The registration-failure event is sent before the message lookup, so it is sent even
        // when no message config exists and no tip appears.
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken140);
        #endregion

        CSystemTip.Instance.ResetView();
        StringBuilder sbMessage = new StringBuilder();
        var messageCfg = CData_ShowMessage.GetInstance().GetValue_ByID((int)msgID);
        if (!CDefinGS.IS_TRUE(messageCfg.GetError()))
        {
            sbMessage.Append(messageCfg.m_Message);
            // The message is shown as a confirm-only system tip, and OnExitSystemTip runs when the
            // player confirms it.
            SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, sbMessage.ToString(),OnExitSystemTip);
            Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data);
        }
    }

    /// <summary>
    /// 切换场景将要开始
    /// </summary>
    /// <param name="type"></param>
    public  void SwitchSceneStart(SceneType type)
    {
        // Time scale is set back to 1 so that any slow motion or pause from the previous scene
        // does not carry into the next one.
        Time.timeScale = 1;
    }
    /// <summary>
    /// 切换场景完成
    /// </summary>
    /// <param name="type"></param>
    public  void SwitchSceneComplete(SceneType type)
    {
        // The mini chat is closed first and reopened only for the main city and the map. The
        // create-player, bar and battle scenes run without it.
        Mgr.UI.DeActive(FrameID.FRAME_CHATMININEW);
        switch (type)
        {
            case SceneType.CreatPlayer:
                {
                    Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).Close();
                    Mgr.UI.Active(FrameID.FRAME_CREATEPLAYER);
                }
                break;
            case SceneType.mainCity:
                {
                    Mgr.UI.Active(FrameID.FRAME_CHATMININEW);
                    UI_CityMainLogic.Instance().GuideStart();
                    // cameraAnima is optional, so its animation starts only when it is set.
                    if (cameraAnima != null)
                        cameraAnima.Active();
                    // The pop-up sequence runs as a coroutine so it can wait before opening the
                    // first pop-up.
                    StartCoroutine(PopOutStep());
                    Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).RefreshChatIconShow();
                    //私信信息提示
                    if (SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum != 0)
                    {
                        Mgr.UI.Active(FrameID.FRAME_CHATSOLEACT);
                    }
                }
                break;
            case SceneType.map:
                {
                    Mgr.UI.Active(FrameID.FRAME_CHATMININEW);
                    Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).GuideStart();
                    Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).RefreshChatIconShow();
                    //私信信息提示
                    if (SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum != 0)
                    {
                        Mgr.UI.Active(FrameID.FRAME_CHATSOLEACT);
                    }
                }
                break;
            case SceneType.BarScene:
                {
                    Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).RefreshChatIconShow();
                    //私信信息提示
                    if (SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum != 0)
                    {
                        Mgr.UI.Active(FrameID.FRAME_CHATSOLEACT);
                    }
                    break;
                }
            case SceneType.battle:
                {
                    //私信信息提示
                    if (SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum != 0)
                    {
                        Mgr.UI.Active(FrameID.FRAME_CHATSOLEACT);
                    }
                    break;
                }
            default:
                break;
        }
    }

    public IEnumerator PopOutStep()
    {
        // Below level 15 the three pop-up flags are set to true before the sequence starts. At
        // level 15 and above they keep their current values.
        if (SystemData.m_ucLevel < 15)
        {
            SystemData.m_bHasGetMonthReward = true;
            SystemData.m_bHasBuyGrowFound = true;
            SystemData.m_bPop7DayAct = true;
        }
        // The first step of the city pop-up sequence starts half a second after the scene
        // completes.
        yield return new WaitForSeconds(0.5f);

        Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).PopOutStep(0);
    }

    /// <summary>
    /// 注册昵称服务器到本地返回的处理
    /// </summary>
    /// <param name="stPacket"></param>
    void RegistName_ReceiveEvent(Packet stPacket)
    {        
        CSMsgResponseRegister msgInfo = (CSMsgResponseRegister)PackUtil.Unpack(typeof(CSMsgResponseRegister), stPacket);
        
        // The create-player panel is unlocked before the result is handled, so it is released for
        // every result code.
        Mgr.UI.GetPanel<CreatePlayer>(FrameID.FRAME_CREATEPLAYER).Unlock();
        switch (msgInfo.m_usResultID)
        {
            // Result 0 closes the create-player panel, and each known error code shows its own
            // tip. Result 2 opens the not-enough-money confirmation. Unknown codes show nothing,
            // but they are still logged below with the code.
            case 0:
                CreatePlayer.GetInstance().DeActive();
                break;
            case 1:
                MessageTip.Instance().Creat(Enum_MessageTipType.NameLengthWrong, 0);
                break;
            case 2:
                Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney);
                break;
            case 1000:
                MessageTip.Instance().Creat(Enum_MessageTipType.NameExist, 0);
                break;
            case 1001:
                MessageTip.Instance().Creat(Enum_MessageTipType.NameInvalid, 0);
                break;
            case 1002:
                MessageTip.Instance().Creat(Enum_MessageTipType.SystemError, 0);
                break;
            case 1003:
                MessageTip.Instance().Creat(Enum_MessageTipType.OutOfTime, 0);
                break;
            case 1004:
                MessageTip.Instance().Creat(Enum_MessageTipType.NameLengthNotEnough, 0);
                break;
            default:
                break;
        }

        if (msgInfo.m_usResultID == 0)
        {
            LanraTra.SAY("RegistName_ReceiveEvent Succ");
        }
        else
        {
            LanraTra.SAY("RegistName_ReceiveEvent Failed " + msgInfo.m_usResultID);
        }
    }

    /// <summary>
    /// 购买PVP次数的返回消息
    /// </summary>
    void BuyPVPCount(Packet stPacket)
    {
        // The reply is unpacked but not read. A success is assumed, so the bought count goes up by
        // one and the PVP count is set back to 0.
        PackUtil.Unpack(typeof(S2CMsgBuyPVPCount), stPacket);
        SystemGlobal.m_activity.m_ucBuyPvpCount++;
        SystemData.m_ucPVPCount = 0;
        
    }

    private bool initLuaGameMain()
    {        
        // The Lua host is added as a component of this object and stored in s_Lua. getLuaGameMain
        // returns that stored component, so callers depend on this having run first.
        s_Lua = gameObject.AddComponent<LuaGameMain>();
        s_Lua.m_luaResLoadProcessCallback = new LuaGameMain.OnLuaResLoadProcessCallback(luaResLoadProcessCallback);
        s_Lua.m_luaReadyCallback = new LuaGameMain.OnLuaReadyCallback(luaReadyCallback);
        return true;
    }

    private void luaReadyCallback()
    {
        // Once the Lua host reports it is ready, the bindings are registered on its raw Lua state.
        System.IntPtr luaState = s_Lua.m_uluaMgr.lua.L;
        LuaBinder.Bind(luaState);
    }

    private void luaResLoadProcessCallback(string strType, string strLoad)
    {
        // Lua resource loading progress is passed unchanged to the preload screen.
        UIPreLoading.Instance.LoadProcessInfo(strType, strLoad);
    }

    public static LuaGameMain getLuaGameMain()
    {
        return s_Lua;
    }

    /// <summary>
    /// 进入世界地图
    /// </summary>
    /// <param name="stPacket"></param>
    /// <returns></returns>
    public void Enter_WorldMap(Packet stPacket)
    {
        CCSMsgResponseWorld stWrap = (CCSMsgResponseWorld)PackUtil.Unpack(typeof(CCSMsgResponseWorld), stPacket);      

        // The world data is stored before the dispatch, so each path reads the new map state. The
        // path is chosen by where the map request came from.
        Mgr.Prop.WorldMap.SetWorldMapWrap(stWrap);

        switch (Mgr.Prop.WorldMap.BeEnterMap)
        {
            // 功能引导进入初始大地图
            case MapSource.mainCity:
                // Requests from the main city and from the map both enter the battle map.
                StaticMethod.BattleMapEnter();                
                break;
            case MapSource.map:

                StaticMethod.BattleMapEnter();
                break;
            case MapSource.task:
                {
                    // A task request opens the dungeon pass view only when the task frame is
                    // active.
                    TaskFrame frame = (TaskFrame)Mgr.UI.GetFrame(FrameID.TASK_FRAME);
                    if (frame.Actived)
                    {
                        frame.OpenEctypePassView();
                    }
                    break;
                }
            case MapSource.item:    //物品用来展示副本，不用进入副本
                {
                    // An item request only displays the dungeon whose pass ID the item-source
                    // panel holds, and does not enter it.
                    UIItemFrom panel = Mgr.UI.GetPanel<UIItemFrom>(FrameID.FRAME_ITEMFROM);
                    StaticMethod.OpenEctypeView((int)panel.m_PassID);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 随机到宝箱血战派对
    /// </summary>
    void WorldRand(Packet stPacket)
    {        
        /// 配置的章节数，从1起始（自动降级）
        int chapterID = SystemData.m_ucNowOrdinaryMapID;
        // The chapter moves back one when the current dungeon index is 0, except in chapter 1. Map
        // 4 at index 0 uses chapter 3, and map 1 at index 0 stays chapter 1.
        if (1 != chapterID && 0 == SystemData.m_ucNowOrdinaryEctypeIndex)
            --chapterID;

        MapFrame world = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
        CSMsgResponseWorldRand ret = (CSMsgResponseWorldRand)PackUtil.Unpack(typeof(CSMsgResponseWorldRand), stPacket);
        int[] curPos = world.GetRandPos(JsonHashIDs.BloodPartyPos);
        // If the saved blood-party and box positions already match the server IDs, nothing is
        // changed. In the string written below, each entry has three fields, so index 3 holds the
        // second box ID.
        if (curPos != null && curPos[0] == ret.m_uiBloodParty)
        {
            curPos = world.GetRandPos(JsonHashIDs.WorldBoxPos);
            if ((curPos != null) && (curPos[0] == ret.m_uiBoxID[0] && curPos[3] == ret.m_uiBoxID[1]))
            {
                return;
            }
        }

        SystemData.m_WorldRand = ret;

        // 随机两个宝箱位置
        List<int> list = new List<int>();
        // The candidate positions are the keys of world dungeons with ability 100 in the chosen
        // chapter.
        var needList = CData_EctypeWorldCfg.GetInstance().GetAll();
        foreach (var kvp in needList)
        {
            if (100 == kvp.Value.m_EctypeAbility && kvp.Value.m_ChapterID == chapterID)
                list.Add(kvp.Key);
        }
        // Random.Range with int bounds excludes the upper bound, so the index runs from 0 to count
        // minus 1.
        int randIndex = UnityEngine.Random.Range(0, list.Count);
        // The blood party is saved as "ID/position/chapter/" under a key that includes the user
        // ID. For example, party 7 at position 120 in chapter 3 saves "7/120/3/".
        string value = SystemData.m_WorldRand.m_uiBloodParty + "/" + list[randIndex] + "/" + chapterID + "/";
        string key = JsonHashIDs.BloodPartyPos;
        key = key + SystemData.uID;
        PlayerPrefs.SetString(key, value);

        string data = string.Empty;
        foreach (var item in SystemData.m_WorldRand.m_uiBoxID)
        {
            // Each box takes the next candidate after the previous one, wrapping with modulo. With
            // 4 candidates and a start of 3, the party gets entry 3 and the boxes get entries 0
            // and 1.
            ++randIndex;
            int index = randIndex % list.Count;
            data = data + item + "/" + list[index] + "/" + chapterID + "/";
        }
        key = JsonHashIDs.WorldBoxPos;
        key = key + SystemData.uID;
        PlayerPrefs.SetString(key, data);

        // The map redraws its random markers only when it exists and is active.
        if ((null != world) && world.Actived)
        {
            world.UpgradeRandomInfo();
        }
    }

    #region 战斗相关

    void Battle_Begin(Packet stPacket)
    {
        BattleBeginWrap pstBegin = (BattleBeginWrap)PackUtil.Unpack(typeof(BattleBeginWrap), stPacket);       
        // Battle start data is unpacked here, and the RPC client handles all battle logic.
        Mgr.RPC.Client.BattleBegin(pstBegin);
    }

    void Battle_Over(Packet stPacket)
    {
        //重置golddungeon次数
        CPVPEnter.Instance().Clear();
        // The PVP entry state is cleared before the battle result is handled.
        BattleOverWrap pstEnd = (BattleOverWrap)PackUtil.Unpack(typeof(BattleOverWrap), stPacket);
        Mgr.RPC.Client.BattleOver(pstEnd);

        //检测是否跳过新手引导
        CTutorial.checkJmpRookie();
    }

    #endregion

    /// <summary>
    /// 星级奖励领取
    /// </summary>
    /// <param name="stPacket"></param>
    void StarAwardAddOrUpdate(Packet stPacket)
    {
        // The raw fields are read in order, a byte and then a uint, so the order must match how
        // the server writes them. The two handlers below read fields the same way.
        Mgr.RPC.Client.StarAwardAddOrUpdate(stPacket.GetByte(), stPacket.GetUInt());
    }

    void AchieveAwardAddOrUpdate(Packet stPacket)
    {
        Mgr.RPC.Client.AchieveAwardAddOrUpdate(stPacket.GetByte(), stPacket.GetByte());
    }

    void ComleteTaskAddOrUpdate(Packet stPacket)
    {
        Mgr.RPC.Client.ComleteTaskAddOrUpdate(stPacket.GetByte(), stPacket.GetInt());
    }

    void AcceptTaskAddOrUpdate(Packet stPacket)
    {
        // Accepted-task data comes as a structured message, not as raw fields, and is passed whole
        // to the RPC client.
        AcceptTaskWrap pAccept = (AcceptTaskWrap)PackUtil.Unpack(typeof(AcceptTaskWrap), stPacket);
        Mgr.RPC.Client.AcceptTaskAddOrUpdate(pAccept);
    }
    #endregion
    //--------------------------------------------------------------------------
}
