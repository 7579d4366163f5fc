/*
 * Server-response handlers for territory patrols, gun upgrades, activity shops and turntables,
 * hot-hero draws, union and multi-player PVP battles, holiday gifts, field awards, sharing and a
 * few resource counters. Each handler unpacks the Packet into its typed response with
 * PackUtil.Unpack, writes the values into shared state (TerritoryData, GunSkillData, the static
 * SystemData, CPVPEnter) and then refreshes whichever Mgr.UI panels need it. Several handlers also
 * send a follow-up request, such as ReqForTerritoryInfo, C2SMsgChangePVPDefence or
 * SendLuckDrawHotInfo. ReceiveAwardBegin and ReceiveAwardEnd must arrive as a pair: the first
 * clears the shared m_ItemIDAndItemNumInfos_New buffer and raises bGetItemStart_New, and the
 * second lowers the flag, copies the buffer into the panel chosen by the award reason and clears
 * it again.
 */
using UnityEngine;
using System.Collections.Generic;
using UnitySystemConf;
public partial class GameAllEx:GameBaseAll
{
    #region 领土
    /// <summary>
    /// Stores the full territory state and marks it as loaded, then refreshes the city view. It
    /// only reconfigures the territory panel when that panel is active or openTerritory is already
    /// true. With openTerritory false and the panel closed, the first response only sets
    /// openTerritory to true and returns early. Every later response then runs the full panel
    /// refresh.
    /// </summary>
    public void ReceiveGetTerritoryInfo(Packet stPacket)
    {
        CCSMsgResponseGetTerritoryInfo rsp = (CCSMsgResponseGetTerritoryInfo)PackUtil.Unpack(typeof(CCSMsgResponseGetTerritoryInfo), stPacket);
        TerritoryData.GetInstance().SetTerritoryInfo(rsp);
        // The flag is set before any UI work, so it holds even when the method returns early
        // below.
        this.m_bHasTerritoryData = true;

        UI_CityMainLogic.Instance().SetWarPointState();
        UI_CityMainLogic.Instance().ShowTerritoryInfo();
        Territory territoryPanel = Mgr.UI.GetPanel<Territory>(FrameID.FRAME_TERRITORY);
        // Both conditions must hold to skip the panel. An active panel is always refreshed, even
        // on the first response.
        if (!TerritoryData.GetInstance().openTerritory && !territoryPanel.actived)
        {
            TerritoryData.GetInstance().openTerritory = true;
            return;
        }

        // The panel is rebuilt from the data stored above: map, explore heroes, object states,
        // territory objects and the reward count, in this sequence.
        territoryPanel.ConfigureExploreMap();
        territoryPanel.CreateExploreShowHero();
        territoryPanel.ConfigureTerritoryObjState();
        territoryPanel.SetTerritoryObj();
        territoryPanel.RefHeveRewardNum();
    }

    //收到结束探索
    public void ReceiveEndTerritoryPatrol(Packet stPacket)
    {
        // Ending a patrol on territory m_ucID clears its explore heroes, records its reward, marks
        // it as not patrolling and then asks the server for fresh territory info.
        CSMsgResponseEndTerritoryPatrol rsp = (CSMsgResponseEndTerritoryPatrol)PackUtil.Unpack(typeof(CSMsgResponseEndTerritoryPatrol), stPacket);
        TerritoryData.GetInstance().ClearExploreHeroList(rsp.m_ucID);
        TerritoryData.GetInstance().SetTerritoryReward(rsp.m_ucID);
        TerritoryData.GetInstance().SetTerritoryState(rsp.m_ucID, false);
        TerritoryData.GetInstance().ReqForTerritoryInfo();

        Territory territoryPanel = Mgr.UI.GetPanel<Territory>(FrameID.FRAME_TERRITORY);
        // The task frame is only refreshed when the panel reports a pending reward. The two arrays
        // pair one task ID with one count.
        if (territoryPanel.GetCurRewardNum() > 0)
        {
            TaskFrame taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
            if (taskFrame != null)
            {
                taskFrame.RefreshTask(new int[] { 18 }, new int[] { 1 }, true);
            }
        }
        // Passing false resets the request button, the reverse of the true set when a patrol
        // begins or a reward is taken.
        territoryPanel.SetReqButtonState(false);
        territoryPanel.SetTerritoryObj();

        territoryPanel.RefHeveRewardNum();
    }

    //收到开始探索
    public void ReceiveBeginTerritoryPatrol(Packet stPacket)
    {
        // Starting a patrol marks territory m_ucID as active and sets the request button. It then
        // re-requests territory info and clears the shown reward icons, so the panel no longer
        // shows items from the previous run.
        CSMsgResponseBeginTerritoryPatrol rsp = (CSMsgResponseBeginTerritoryPatrol)PackUtil.Unpack(typeof(CSMsgResponseBeginTerritoryPatrol), stPacket);

        //清空存储的休闲英雄ID
        TerritoryData.GetInstance().ClearExploreHeroList(rsp.m_ucID);

        // The same true state is set again in ReceiveGetTerritoryReward. Only
        // ReceiveEndTerritoryPatrol sets it back to false.
        TerritoryData.GetInstance().SetTerritoryState(rsp.m_ucID, true);

        Territory territoryPanel = Mgr.UI.GetPanel<Territory>(FrameID.FRAME_TERRITORY);

        territoryPanel.SetReqButtonState(true);
        territoryPanel.ChangeDay();

        TerritoryData.GetInstance().ReqForTerritoryInfo();
        territoryPanel.RemoveAllRewardItemIcon();
        territoryPanel.RefHeveRewardNum();
    }

    //收到获取奖励
    public void ReceiveGetTerritoryReward(Packet stPacket)
    {
        // Collecting a reward sets the territory state back to true and refreshes the fuel and day
        // display. It then re-requests territory info and clears the reward icons.
        CCSMsgResponseGetTerritoryReward rsp = (CCSMsgResponseGetTerritoryReward)PackUtil.Unpack(typeof(CCSMsgResponseGetTerritoryReward), stPacket);

        TerritoryData.GetInstance().SetTerritoryState(rsp.m_ucID, true);
        

        Territory territoryPanel = Mgr.UI.GetPanel<Territory>(FrameID.FRAME_TERRITORY);
        territoryPanel.SetReqButtonState(true);        
        territoryPanel.ShowFuleMax();
        territoryPanel.ChangeDay();

        TerritoryData.GetInstance().ReqForTerritoryInfo();
        territoryPanel.RemoveAllRewardItemIcon();

        // Unlike ReceiveEndTerritoryPatrol, this refreshes the task whenever the frame exists,
        // without checking the reward count.
        TaskFrame taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if (taskFrame != null)
        {
            taskFrame.RefreshTask(new int[] { 18 }, new int[] { 1 }, true);
        }
    }
    #endregion

    #region 火炮技能

    //升炮
    public void ReceiveUpGun(Packet stPacket)
    {
        // m_ucGunID is 1-based: the entry at index ID−1 is replaced with a new GunInfo whose level
        // is one higher. The check only rejects IDs above the list count. Worked case: gun ID 2 at
        // level 3 with skill 700 and a response skill of 0 gives gunData[1] = level 4, skill 700.
        CSMsgResponseUpGun rsp = (CSMsgResponseUpGun)PackUtil.Unpack(typeof(CSMsgResponseUpGun), stPacket);
        if (rsp.m_ucGunID <= GunSkillData.GetInstance().gunData.Count)
        {
            // The total level is read before and after the replacement, so the achievement update
            // gets both values. After a normal upgrade they differ by one.
            int iBeforeLv = GunSkillData.GetInstance().GetAllGunLV();
            GunInfo gun = new GunInfo();
            // The byte cast wraps, so an old level of 255 would become 0.
            gun.m_ucGunLv = (byte)(GunSkillData.GetInstance().gunData[rsp.m_ucGunID - 1].m_ucGunLv + 1);
            // A skill ID of 0 in the response means the gun keeps its current skill.
            if (rsp.m_uiSkillID == 0)
            {
                gun.m_uiSkillID = GunSkillData.GetInstance().gunData[rsp.m_ucGunID - 1].m_uiSkillID;
            }
            else
            {
                gun.m_uiSkillID = rsp.m_uiSkillID;
            }
            // The whole entry is replaced, so any GunInfo fields other than level and skill take
            // the values the constructor gives them, not the old ones.
            GunSkillData.GetInstance().gunData[rsp.m_ucGunID - 1] = gun;

            int iAfterLv = GunSkillData.GetInstance().GetAllGunLV();
            CAchievementCompleteTipMgr.onAchievementValueChanged(15, iBeforeLv, iAfterLv);

            MusicPlayer.StartPlayMusic("gunlvup", false);

            // When the master level goes up, the master-up frame opens for this gun and hero stats
            // are recalculated from gun mastery.
            if (GunSkillData.GetInstance().IsMasterUp())
            {
                Mgr.UI.Active(FrameID.FRAME_GUNMASTERUP, rsp.m_ucGunID);


                Data_HeroProperty.GetData().RefreshHeroByGunMaster();

                MusicPlayer.StartPlayMusic("baowuover", false);
            }

            Mgr.UI.GetPanel<GunSkillUp>(FrameID.FRAME_GUNSKILLUP).Refresh(true);

            // A level of exactly 1 means the gun has just been unlocked from level 0, so the
            // displayed gun model is rebuilt.
            if (1 == gun.m_ucGunLv)
            {
                Mgr.UI.GetPanel<GunSkillMain>(FrameID.FRAME_GUNSKILLMAIN).CleanModel();
                Mgr.UI.GetPanel<GunSkillMain>(FrameID.FRAME_GUNSKILLMAIN).CreateModel();

                // If no PVP defence gun is set yet, the newly unlocked gun becomes the defence
                // gun. The saved defence heroes are re-sent with it.
                if (SystemData.m_GurPVPDefGunID == 0)
                {
                    int[] arrHeroes = new int[0];
                    string sDefHero = JsonHashIDs.PVPRankDef;
                    string sData = string.Empty;
                    // The saved heroes are read from PlayerPrefs under the key PVPRankDef plus the
                    // user ID, as a '/'-separated list. An empty key or an empty stored value
                    // leaves arrHeroes empty.
                    if (sDefHero != string.Empty)
                        sData = PlayerPrefs.GetString(sDefHero + SystemData.uID);
                    if (!string.IsNullOrEmpty(sData))
                        arrHeroes = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(sData, '/'));

                    // The request always carries five slots. Worked case: "3/7/12" gives
                    // [3,7,12,0,0], and an empty string gives five zeros.
                    byte[] heros = new byte[5];
                    // Entries after the fifth are ignored, and each ID is truncated to a byte.
                    for (int i = 0; i < arrHeroes.Length && i < 5; i++)
                        heros[i] = (byte)arrHeroes[i];
                    // The static defence gun ID is set before the request is sent, so later
                    // upgrades see it as nonzero and skip this block.
                    SystemData.m_GurPVPDefGunID = rsp.m_ucGunID;
                    C2SMsgChangePVPDefence req = new C2SMsgChangePVPDefence();
                    req.m_ucHeros = heros;
                    req.m_ucGunID = (byte)SystemData.m_GurPVPDefGunID;
                    AppInvoker.CallServer((int)MessageKind.ID_C2S_ChangePVPDefence, req);
                }
            }

            Mgr.UI.GetPanel<GunSkillMain>(FrameID.FRAME_GUNSKILLMAIN).Refresh();
            Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshGunRedPoint();
        }
    }
    #endregion

    #region 活动，商铺
    //获取商铺信息
    public void ReceiveActShopInfo(Packet stPacket)
    {
        CCSMsgResponseActShopInfo rsp =
             (CCSMsgResponseActShopInfo)PackUtil.Unpack(typeof(CCSMsgResponseActShopInfo), stPacket);
        // The response fields are not read. The exchange shop is redrawn only if it is open, while
        // the city-main shop indicator is always refreshed.
        if (Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).actived)
        {
            Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).ShowUI();
        }

        Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefActShop();
    }
    //活动商铺购买
    public void ReceiveBuyActShop(Packet stPacket)
    {
        CSMsgResponseBuyActShop rsp = (CSMsgResponseBuyActShop)PackUtil.Unpack(typeof(CSMsgResponseBuyActShop), stPacket);
        // A result of 0 means the purchase succeeded. Either open shop panel then updates its item
        // counts, and the exchange shop also plays the purchase animation.
        if (rsp.m_ucResult == 0)
        {
            if (Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).actived)
            {
                Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).RefItemNum();
                Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).ShowUI();
                Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).PlayBuySucAni();
            }
            if (Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).actived)
            {

                Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).RefItemNum();
                Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).ShowUI();
            }
        }
    }
    //获取转盘信息
    public void ReceiveBuyActShootInfo(Packet stPacket)
    {
        // Turntable data is applied only while the turntable panel is active. The reward check
        // runs only in that case too.
        CCSMsgResponseActShootInfo rsp = (CCSMsgResponseActShootInfo)PackUtil.Unpack(typeof(CCSMsgResponseActShootInfo), stPacket);
        if (Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).actived)
        {
            Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).SetData(rsp.m_uiCostGold,rsp.m_ucShootTimes,rsp.m_uiTotalGetGold,rsp.m_vecItems);
            CBusAct.Instance().CheckGanGetReward();
            
        }
    }

    /// <summary>
    /// Compares whether function 4 is open before and after the server's function list replaces the
    /// stored one. If it went from open to closed, an open luck-draw panel is sent back to the main
    /// city. If it is open afterwards, the hot-draw info is requested, whether or not it was open
    /// before.
    /// </summary>
    public void ReceiveOpenFunctionInfo(Packet stPacket)
    {
        CCSMsgResOpenFunctionInfo rsp = (CCSMsgResOpenFunctionInfo)PackUtil.Unpack(typeof(CCSMsgResOpenFunctionInfo), stPacket);

        bool IsOpenHotFunction = CTools.Instance().IsOpenFunction(4);
        // This assignment must sit between the two IsOpenFunction calls. Otherwise both would read
        // the same list and no change could be detected.
        UnitySystemConf.SystemData.m_vecFunctionIDs=rsp.m_vecFunctionIDs;
        bool IsOpenHotFunction2 = CTools.Instance().IsOpenFunction(4);

        if (IsOpenHotFunction&&!IsOpenHotFunction2)//隐藏热点功能
        {
            if(Mgr.UI.GetPanel<UI_HeroLuckDraw>(FrameID.FRAME_BAR).actived)
              Mgr.UI.GetPanel<UI_HeroLuckDraw>(FrameID.FRAME_BAR).ReturnMainCity(null);
        }
        if (IsOpenHotFunction2)
        {
            SendLuckDrawHotInfo();
        }
        // The red point is refreshed in every case, including when the function list did not
        // change.
        UI_HeroLuckDraw.GetInstance().ShowRedPoint();
    }
    /// <summary>
    ///  收到热点英雄抽取免费次数时间信息
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveLuckDrawhotInfo(Packet stPacket)
    {
        // Overwrites the stored hot-draw state field by field: hero and soul lists, soul count,
        // and the currency type and amount for single and ten-draw pulls.
        CCSMsgResLuckDrawHotInfo rsp = (CCSMsgResLuckDrawHotInfo)PackUtil.Unpack(typeof(CCSMsgResLuckDrawHotInfo), stPacket);
        UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_vecHeros = rsp.m_vecHeros;
        UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_usSoulNum = rsp.m_usSoulNum;
        UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_vecSouls = rsp.m_vecSouls;
        UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_uiTenMoneyType = rsp.m_uiTenMoneyType;
        UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_uiTenMoneyNum = rsp.m_uiTenMoneyNum;
        UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_uiOneMoneyType = rsp.m_uiOneMoneyType;
        UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_uiOneMoneyNum = rsp.m_uiOneMoneyNum;
    }
    public void ReceiveLuckDrawhot(Packet stPacket)
    {
        CSMsgResLuckDrawHot rsp = (CSMsgResLuckDrawHot)PackUtil.Unpack(typeof(CSMsgResLuckDrawHot), stPacket);
        // Only a result of 0 plays the draw. Any other result leaves the draw UI untouched.
        if (rsp.m_ucRes == 0)
        {
            UI_HeroLuckDraw.GetInstance().ChangeModelShow(false);
            UI_HeroLuckDraw.GetInstance().S2CluckDraw(true,false);
        }
    }

    //活动转盘请求
    public void ReceiveBuyActShoot(Packet stPacket)
    {
        // Applies the gold won, the gold spent and the items from one spin, but only while the
        // turntable panel is active.
        CCSMsgResponseActShoot rsp = (CCSMsgResponseActShoot)PackUtil.Unpack(typeof(CCSMsgResponseActShoot), stPacket);
        if (Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).actived)
        {
            Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).RefData(rsp.m_uiGetGold, rsp.m_uiCostGold,
                rsp.m_vecItems);
        }

    }
    #endregion

    /// <summary>
    /// 接受联盟战对手信息(有小队名字)
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveGroupBattleOppnent(Packet stPacket)
    {
        // The opponent data goes to CPVPEnter first, so the union PVP panel, if open, redraws from
        // the updated data.
        CSMsgResponseGroupBattleOpponent rsp = (CSMsgResponseGroupBattleOpponent)PackUtil.Unpack(typeof(CSMsgResponseGroupBattleOpponent), stPacket);

        CPVPEnter.Instance().S2CMsgGetGroupBattle(rsp);

        if (Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived)
        {
            Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).ShowUI();
            Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).ShowEnemy();
        }

    }

    /// <summary>
    /// 接受联盟战战斗信息（英雄血量）
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveGroupBattleStart(Packet stPacket)
    {
        // The battle counter is increased on every start message, before the packet is even
        // unpacked.
        SystemData.m_UnionPVPInfo.m_ucBattleNum++;

        Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).ClearData();

        CSMsgResponseGroupBattleStart rsp = (CSMsgResponseGroupBattleStart)PackUtil.Unpack(typeof(CSMsgResponseGroupBattleStart), stPacket);

        // The value -1 is written to m_nPVPActTyp for union battles and also in
        // ReceiveMultiPVPStart.
        CPVPEnter.Instance().m_nPVPActTyp = -1;

        CPVPEnter.Instance().m_CompetitorInfo_MoreHero = rsp.Competitor;

        SystemData.m_PVPWin = false;

        CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy.Clear();
        CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Clear();

        // Splits the competitor's hero IDs in dictionary enumeration order: the first five go to
        // the first enemy team, the next fifteen to the second, and any beyond twenty are dropped.
        // Worked case: 8 heroes give teams of 5 and 3.
        int iTemp = 0;
        foreach (int nID in CPVPEnter.Instance().m_CompetitorInfo_MoreHero.m_heroInfos.Keys)
        {
            if (iTemp < 5)
            {
                CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy.Add(nID);
            }
            else if (iTemp < 20)
            {
                CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Add(nID);
            }
            iTemp++;
        }

        // The group battle uses pass ID 4 where ReceiveMultiPVPStart uses 10. Both set the PVP
        // battle type and the multi-PVP flag, and differ only in the sub-type.
        Mgr.Prop.WorldMap.SetPassID(4);
        SystemGlobal.s_BattleType = BattleType.BaType_PVP;
        SystemGlobal.s_IsMorePvp = true;
        SystemGlobal.s_morePvpBattleType = subMorePvpBattleType.BaType_GroupBattle;

        // A random scene is picked before the battle begins, so the world map already has its
        // scene ID when OnBattleBegin runs.
        SetRandScene();

        SelHeroFrame selPanel = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
        // If the hero-selection panel is missing, all the battle state above stays set but no
        // battle is started.
        if (selPanel == null)
            return;
        selPanel.OnBattleBegin(true);
    }

    /// <summary>
    /// 联盟战防守
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveGroupBattleChangeDef(Packet stPacket)
    {
        // On a result of 0, the chosen union defence is saved from the hero-selection panel. The
        // defence heroes are then redrawn if the union PVP panel is open.
        CSMsgResGroupBattleChangeDef rsp = (CSMsgResGroupBattleChangeDef)PackUtil.Unpack(typeof(CSMsgResGroupBattleChangeDef), stPacket);
        if (rsp.m_ucResult == 0)
        {
            Mgr.UI.GetPanel<CSelHeroMorePvP>(FrameID.FRAME_SELHEROMOREPVP).SaveUnionDef();
            if (Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived)
            {
                Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).ShowDefHero();
            }
        }
    }

    /// <summary>
    /// 联盟战战斗结束
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveGroupBattleEnd(Packet stPacket)
    {
        // The PVP state is cleared before the result is read. Extra points grow by the server's
        // bonus plus the fixed points for the player's level from the match table, and a level
        // with no table row adds 0. Worked case: bonus 30 and fixed 10 add 40. The total point
        // value is replaced, not added to.
        CPVPEnter.Instance().Clear();
        CSMsgResponseGroupBattleEnd rsp = (CSMsgResponseGroupBattleEnd)PackUtil.Unpack(typeof(CSMsgResponseGroupBattleEnd), stPacket);
        int nAddCoin = 0 ;
        CData_UnionMatchNum_Element coinElement = CData_UnionMatchNum.GetInstance().GetValue_ByMainLv(SystemData.m_ucLevel);
        if (coinElement != null)
        {
            nAddCoin = coinElement.m_FixIntegral;
        }
        SystemData.m_UnionPVPInfo.m_iExtraPoint += (int)rsp.m_uiExtraPointAdd + nAddCoin;
        SystemData.m_UnionPVPInfo.m_uiTotalPoint = rsp.m_uiTotalPoint;

        bool bIsWin = rsp.m_ucWin == 1;
        if (bIsWin)
        {
            // The win frame is given only the server's bonus, not the level-based fixed points
            // added above.
            Mgr.UI.Active(FrameID.FRAME_UNIONPOINTPVPWIN, (int)rsp.m_uiExtraPointAdd);
        }
        else
        {
            BetterMain betterMain = GameObject.FindObjectOfType<BetterMain>();
            if (betterMain != null)
            {
                betterMain.OnBattleOver(1);
            }
        }
        // The extra-times popup flag is reset after both wins and losses.
        Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).bHasPopMoreTimesWindow = false;
    }

    /// <summary>
    /// 接受消息1129：对手组队信息，工会PVP
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveMultiPVPOppnent(Packet stPacket)
    {
        // The opponent is stored in CPVPEnter before the multi-hero PVP panel, if open, is
        // redrawn.
        CSMsgResponseMultiPvpOpponent rsp = (CSMsgResponseMultiPvpOpponent)PackUtil.Unpack(typeof(CSMsgResponseMultiPvpOpponent), stPacket);

        CPVPEnter.Instance().S2CMsgGetMoreHeroPVP(rsp);

        if (Mgr.UI.GetPanel<CPvPMoreHero>(FrameID.FRAME_PVPMOREHERO).actived)
        {
            Mgr.UI.GetPanel<CPvPMoreHero>(FrameID.FRAME_PVPMOREHERO).ShowUI();
        }
    }

    /// <summary>
    /// 接受消息1131：战斗开始多人PVP。
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveMultiPVPStart(Packet stPacket)
    {
        // Same setup as ReceiveGroupBattleStart, except there is no battle counter or data
        // clearing, and it uses pass ID 10 with the multi-PVP sub-type.
        CSMsgResponseMultiPvpStart rsp = (CSMsgResponseMultiPvpStart)PackUtil.Unpack(typeof(CSMsgResponseMultiPvpStart), stPacket);

        CPVPEnter.Instance().m_nPVPActTyp = -1;

        CPVPEnter.Instance().m_CompetitorInfo_MoreHero = rsp.Competitor;

        SystemData.m_PVPWin = false;

        CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy.Clear();
        CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Clear();

        int iTemp = 0;
        foreach (int nID in CPVPEnter.Instance().m_CompetitorInfo_MoreHero.m_heroInfos.Keys)
        {
            if (iTemp < 5)
            {
                CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy.Add(nID);
            }
            else if (iTemp < 20)
            {
                CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Add(nID);
            }
            iTemp++;
        }

        Mgr.Prop.WorldMap.SetPassID(10);
        SystemGlobal.s_BattleType = BattleType.BaType_PVP;
        SystemGlobal.s_IsMorePvp = true;
        SystemGlobal.s_morePvpBattleType = subMorePvpBattleType.BaType_MOREPVP;

        SetRandScene();

        SelHeroFrame selPanel = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
        if (selPanel == null)
            return;
        selPanel.OnBattleBegin(true);
    }

    /// <summary>
    /// 设置多人PVP的场景
    /// </summary>
    private void SetRandScene()
    {
        // Collects every scene whose m_StaticCamera is 0 and picks one at random. UnityEngine's
        // int Random.Range excludes its upper bound, so the index always stays inside the list. If
        // no scene qualifies, the current scene ID is left unchanged.
        List<CData_EctypeScene_Element> cElementList = new List<CData_EctypeScene_Element>();

        Dictionary<int, CData_EctypeScene_Element> dicAll = CData_EctypeScene.GetInstance().GetAll();

        foreach (var item in dicAll.Values)
        {
            if (item.m_StaticCamera == 0)
                cElementList.Add(item);
        }

        if (cElementList.Count >= 1)
        {
            int nRandom = Random.Range(0, cElementList.Count);
            Mgr.Prop.WorldMap.SetSceneID(cElementList[nRandom].m_ID);
        }
    }

    /// <summary>
    /// 接受消息1133：多人PVP战斗结束。
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveMultiPVPEnd(Packet stPacket)
    {
        // On a win, the reward frame opens, the multi-hero panel shows the win and the reward
        // record count rises. The remaining PVP counts are decreased in both outcomes.
        CPVPEnter.Instance().Clear();

        CSMsgResponseMultiPvpEnd rsp = (CSMsgResponseMultiPvpEnd)PackUtil.Unpack(typeof(CSMsgResponseMultiPvpEnd), stPacket);

        if (rsp.m_ucWin == 1)
        {
            SystemData.m_PVPWin = true;
            Mgr.UI.Active(FrameID.FRAME_RANDOMREWARD);
            Mgr.UI.GetPanel<CPvPMoreHero>(FrameID.FRAME_PVPMOREHERO).ShowWinUI();
            Mgr.UI.GetPanel<CPvPMoreHero>(FrameID.FRAME_PVPMOREHERO).RefUI();

            SystemData.m_ucGetRewardRecord++;

            int iAchieveNum = 3;
            // iAchieveNum is fixed at 3, so this check only requires achievesInfo to have at least
            // three entries. The old and new values are reported before the stored count is
            // increased.
            if (iAchieveNum - 1 >= 0 && iAchieveNum - 1 < SystemData.achievesInfo.Length)
            {
                CAchievementCompleteTipMgr.onAchievementValueChanged((short)iAchieveNum, SystemData.achievesInfo[iAchieveNum - 1].uiNowNum, SystemData.achievesInfo[iAchieveNum - 1].uiNowNum + 1);
                SystemData.achievesInfo[iAchieveNum - 1].uiNowNum++;
            }

            // The task win is recorded only when a BetterMain object exists in the scene.
            BetterMain betterMain = GameObject.FindObjectOfType<BetterMain>();
            if (betterMain != null)
            {
                TaskFrame taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
                if (taskFrame != null)
                {
                    taskFrame.BattleWin(0);
                }
            }
        }
        else
        {
            BetterMain betterMain = GameObject.FindObjectOfType<BetterMain>();
            if (betterMain != null)
            {
                betterMain.OnBattleOver(1);
            }
        }

        // Both counters are decreased, so the count in SystemData and the one in the PVP info stay
        // in step.
        SystemData.m_ucRestNum--;
        SystemData.m_PVPInfo.ucRestNum--;
    }

    #region 充值界面，获取限时充值礼包
    /// <summary>
    /// 获取限时礼包信息
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveGetHolidayInfo(Packet stPacket)
    {
        // Every holiday money, flag and cash field is overwritten with the server's values.
        CSMsgResponseGetHoliday rsp =
           (CSMsgResponseGetHoliday)PackUtil.Unpack(typeof(CSMsgResponseGetHoliday), stPacket);
        
        SystemData.m_iHolidayMoney1 = rsp.m_iHolidayMoney1;
        SystemData.m_iHolidayMoney2 = rsp.m_iHolidayMoney2;
        SystemData.m_ucHolidayFlag1 = rsp.m_ucHolidayFlag1;
        SystemData.m_uiHolidayFlag2 = rsp.m_uiHolidayFlag2;
        SystemData.m_uiHolidayFlag3 = rsp.m_uiHolidayFlag3;
        SystemData.m_uiHolidayCash = rsp.m_uiHolidayCash;
        SystemData.m_usCashFlag = rsp.m_usCashFlag;
    }
    #endregion

    #region 限时兑换商店，成功购买物品后，
    /// <summary>
    /// 活动兑换商店成功购买物品后，减商品库存物品个数
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveBuyMallItem(Packet stPacket)
    {
        CSMsgResBuyMallItem rsp =
            (CSMsgResBuyMallItem)PackUtil.Unpack(typeof(CSMsgResBuyMallItem), stPacket);

        // The item panel is redrawn and then closed only when the purchase result is 0 and the
        // panel is active.
        if (rsp.m_ucRes == 0&&Mgr.UI.GetPanel<CEquipShopBuyInfo>(FrameID.FRAME_EQUIOSHOPITEMINFO).actived)
        {
            Mgr.UI.GetPanel<CEquipShopBuyInfo>(FrameID.FRAME_EQUIOSHOPITEMINFO).ShowUI();
            Mgr.UI.GetPanel<CEquipShopBuyInfo>(FrameID.FRAME_EQUIOSHOPITEMINFO).OnBtnCancel(null);
        }
    } 
    #endregion

    #region 野地获取物品
	/// <summary>
	/// Starts a new award batch by emptying the shared buffer and raising the collecting flag.
	/// </summary>
	public void ReceiveAwardBegin(Packet stPacket)
	{
		m_ItemIDAndItemNumInfos_New.Clear();
		bGetItemStart_New = true;
	}

	public void ReceiveAwardEnd(Packet stPacket)
	{
		S2CMsgNtfAwardEnd rsp = (S2CMsgNtfAwardEnd)PackUtil.Unpack(typeof(S2CMsgNtfAwardEnd), stPacket);

		// The gold is cast to int, and only a positive amount is merged below.
		int iTempGold = (int)rsp.m_iGold;

		bGetItemStart_New = false;
		switch ((eAwardReason)rsp.m_ucReason)
		{
			case eAwardReason.eARC_PVPRankUp://原来的竞技登场
				// A new Dictionary copies the entries, so clearing the shared buffer at the end
				// does not empty the panel's items.
				Mgr.UI.GetPanel<CPVPFirstRankUp>(FrameID.FRAME_PVPFIRSTRANKUP).dicItems = new Dictionary<int, int>(m_ItemIDAndItemNumInfos_New);

				// Positive gold is added under item key 50 and merged with any existing amount.
				// Worked case: buffer {50:100, 7:2} with 30 gold gives {50:130, 7:2}.
				if (iTempGold > 0)
				{
					if (Mgr.UI.GetPanel<CPVPFirstRankUp>(FrameID.FRAME_PVPFIRSTRANKUP).dicItems.ContainsKey(50))
					{
						Mgr.UI.GetPanel<CPVPFirstRankUp>(FrameID.FRAME_PVPFIRSTRANKUP).dicItems[50] = Mgr.UI.GetPanel<CPVPFirstRankUp>(FrameID.FRAME_PVPFIRSTRANKUP).dicItems[50] + iTempGold;
					}
					else
					{
						Mgr.UI.GetPanel<CPVPFirstRankUp>(FrameID.FRAME_PVPFIRSTRANKUP).dicItems.Add(50, iTempGold);
					}
				}

				break;
			// Mystery rewards get a copy of the buffered items, and the case-get dialog is opened.
			// Gold is not merged here.
			case eAwardReason.eARC_MysteryReward://神器包
				Mgr.UI.GetPanel<UI_PVPCaseGet_Dlg>(FrameID.UI_PVPCaseGet).bGetMysteryBoxUI = false;
				Mgr.UI.GetPanel<UI_PVPCaseGet_Dlg>(FrameID.UI_PVPCaseGet).dicItems = new Dictionary<int, int>(m_ItemIDAndItemNumInfos_New);
				Mgr.UI.Active(FrameID.UI_PVPCaseGet);

				break;
			// PVP battle rewards follow the same copy-and-merge rule as the rank-up case, but go
			// into the random-reward panel.
			case eAwardReason.eARC_PvPBattle://pvp战斗结束
				Mgr.UI.GetPanel<CRandomReward>(FrameID.FRAME_RANDOMREWARD).m_ItemIDAndItemNumInfos = new Dictionary<int, int>(m_ItemIDAndItemNumInfos_New);
				if (iTempGold > 0)
				{
					if (Mgr.UI.GetPanel<CRandomReward>(FrameID.FRAME_RANDOMREWARD).m_ItemIDAndItemNumInfos.ContainsKey(50))
					{
						Mgr.UI.GetPanel<CRandomReward>(FrameID.FRAME_RANDOMREWARD).m_ItemIDAndItemNumInfos[50] = Mgr.UI.GetPanel<CRandomReward>(FrameID.FRAME_RANDOMREWARD).m_ItemIDAndItemNumInfos[50] + iTempGold;
					}
					else
					{
						Mgr.UI.GetPanel<CRandomReward>(FrameID.FRAME_RANDOMREWARD).m_ItemIDAndItemNumInfos.Add(50, iTempGold);
					}
				}

				break;

			// Any other reason hands the items to no panel, and the clear below discards them.
			default:
				break;
		}

		// The buffer is emptied after every end message, so the next batch starts empty even if no
		// Begin arrives.
		m_ItemIDAndItemNumInfos_New.Clear();
	}
    #endregion

    #region 分享
    public void ReceiveShare(Packet stPacket)
    {
        CSMsgResponseShare rsp =
            (CSMsgResponseShare)PackUtil.Unpack(typeof(CSMsgResponseShare), stPacket);
        // The share flag is stored for every type. Types 1 and 2 also refresh the download
        // activity dialog if it is open.
        SystemData.m_ucShareFlag = rsp.m_ucShareFlag;
        switch (rsp.m_ucType)
        {
            case 1://分享
            case 2://评分
                UI_BusActDownload_Dlg activeDlg = Mgr.UI.GetFrame(FrameID.UI_BusActDownload) as UI_BusActDownload_Dlg;
                if (activeDlg != null && activeDlg.actived)
                {
                    activeDlg.freshView();
                }
               
                break;
        }
        // The reward checks run for every type, including those not matched above.
        UI_CityMainLogic.Instance().CheckCanGetReward();
        CBusAct.Instance().CheckGanGetRewardByType(CBusAct.ActType.AT_Share);
    } 
    #endregion

    #region 竞技比赛次数
    public void ReceiveRankMatchNum(Packet stPacket)
    {
        CSMsgResponseGetRankMatchNum rsp =
            (CSMsgResponseGetRankMatchNum)PackUtil.Unpack(typeof(CSMsgResponseGetRankMatchNum), stPacket);
        // Replaces the stored rank-match count, flag and rank with the server's values.
        SystemData.m_uiRankMatchNum = rsp.m_uiRankMatchNum;
        SystemData.m_ucRankMatchFlag = rsp.m_ucFlag;
        SystemData.m_ucRankMatch = rsp.m_ucRank;
    } 
    #endregion
    /// <summary>
    /// 收到装备兵进化的资源
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveEquipMoney(Packet stPacket)
    {
        CSMsgResEquipMoneys rsp =
            (CSMsgResEquipMoneys)PackUtil.Unpack(typeof(CSMsgResEquipMoneys), stPacket);
        // After both equipment currency values are stored, the resource bar refreshes its
        // equipment shop and field displays.
        UnitySystemConf.SystemData.m_uiEquipMoney1 = rsp.m_uiEquipMoney1;
        UnitySystemConf.SystemData.m_uiEquipMoney2 = rsp.m_uiEquipMoney2;
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetEquipShop();
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetNoManLand();
    }
    /// <summary>
    /// 收到限时礼包领取状态
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveGetHolidayReward(Packet stPacket)
    {
        CSMsgResponseGetHolidayReward rsp =
            (CSMsgResponseGetHolidayReward)PackUtil.Unpack(typeof(CSMsgResponseGetHolidayReward), stPacket);
        // Only three of the holiday fields are updated here, not the money values, flag 3 or cash.
        // The two holiday panels are redrawn only if open.
        UnitySystemConf.SystemData.m_ucHolidayFlag1 = rsp.m_ucHolidayFlag1;
        UnitySystemConf.SystemData.m_uiHolidayFlag2 = rsp.m_uiHolidayFlag2;
        UnitySystemConf.SystemData.m_usCashFlag = rsp.m_usCashFlag;
        if (Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).actived)
            Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).ShowUI();
        if (Mgr.UI.GetPanel<CBusLimitCharge>(FrameID.FRAME_BUSLIMITCHARGE).actived)
            Mgr.UI.GetPanel<CBusLimitCharge>(FrameID.FRAME_BUSLIMITCHARGE).ShowUI();
    }
}
