/*
 * Handles server responses for territory patrols, gun upgrades, activity shops and turntables,
 * feature unlocks and lucky draws, alliance and ranked multi-hero PVP, holiday events, reward
 * batches, sharing and several currency counters. Each Receive method unpacks its packet with
 * PackUtil.Unpack into the matching response type and copies fields into shared singletons such as
 * SystemData, TerritoryData, GunSkillData and CPVPEnter. It then refreshes panels, usually only
 * those whose actived flag is set. Several handlers send follow-up requests, such as re-requesting
 * territory info after a patrol changes. The two PVP start handlers share SetRandScene and set
 * battle globals before the hero-select frame begins the battle. ReceiveAwardBegin and
 * ReceiveAwardEnd bracket one reward batch through a shared dictionary and flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;

public partial class GameAllEx : GameBaseAll{

    #region 探索系统的消息
	/// <summary>
	/// Stores the territory snapshot, marks it loaded and updates the city main view. The territory
	/// panel is redrawn only if it is active or the openTerritory flag was already set. The first
	/// call that finds neither sets the flag and returns, so every later call redraws the panel.
	/// The patrol begin, end and reward handlers below all call ReqForTerritoryInfo after changing
	/// local territory state.
	/// </summary>
	public void ReceiveGetTerritoryInfo(Packet stPacket)
	{
		CCSMsgResponseGetTerritoryInfo p = (CCSMsgResponseGetTerritoryInfo)PackUtil.Unpack(typeof(CCSMsgResponseGetTerritoryInfo), stPacket);
        TerritoryData.GetInstance().SetTerritoryInfo(p);

		// Set on every reply, including the early-return case, so the data counts as loaded even
		// when the panel is not redrawn.
		m_bHasTerritoryData = true;

		UI_CityMainLogic.Instance().SetWarPointState();
		UI_CityMainLogic.Instance().ShowTerritoryInfo();
		Territory ter = Mgr.UI.GetPanel<Territory>(FrameID.FRAME_TERRITORY);
		if (!TerritoryData.GetInstance().openTerritory && !ter.actived)
        {
			TerritoryData.GetInstance().openTerritory = true;
			return;
        }
        ter.ConfigureExploreMap();
		ter.CreateExploreShowHero();
		ter.ConfigureTerritoryObjState();
		ter.SetTerritoryObj();
		ter.RefHeveRewardNum();
    }

	/// <summary>
	/// Ends patrol p.m_ucID locally: its explore heroes are cleared, its reward is recorded, it is
	/// marked inactive and a fresh territory snapshot is requested. The task refresh runs only when
	/// the panel reports unclaimed rewards, and the request button is switched off afterwards.
	/// </summary>
	public void ReceiveEndTerritoryPatrol(Packet stPacket)
	{
		CSMsgResponseEndTerritoryPatrol p = (CSMsgResponseEndTerritoryPatrol)PackUtil.Unpack(typeof(CSMsgResponseEndTerritoryPatrol), stPacket);
		TerritoryData.GetInstance().ClearExploreHeroList(p.m_ucID);
		
		TerritoryData.GetInstance().SetTerritoryReward(p.m_ucID);
		TerritoryData.GetInstance().SetTerritoryState(p.m_ucID, false);
		
		//req n reset no
		TerritoryData.GetInstance().ReqForTerritoryInfo();

		Territory ter = Mgr.UI.GetPanel<Territory>(FrameID.FRAME_TERRITORY);
		if(ter.GetCurRewardNum() > 0) //当前有未领取的奖励
		{
			TaskFrame m_TaskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
            if(m_TaskFrame != null)
            {
                m_TaskFrame.RefreshTask(new int[] { 18 }, new int[] { 1 }, true);
            }
		}
		
		ter.SetReqButtonState(false);
		ter.SetTerritoryObj();
		ter.RefHeveRewardNum();
    }
	
	/// <summary>
	/// Mirrors the end handler: the patrol state becomes true and the request button is enabled.
	/// Reward icons are removed after the info request is issued, and then the reward count is
	/// recomputed.
	/// </summary>
	public void ReceiveBeginTerritoryPatrol(Packet stPacket)
	{
		CSMsgResponseBeginTerritoryPatrol p = (CSMsgResponseBeginTerritoryPatrol)PackUtil.Unpack(typeof(CSMsgResponseBeginTerritoryPatrol), stPacket);
		TerritoryData.GetInstance().ClearExploreHeroList(p.m_ucID);
        TerritoryData.GetInstance().SetTerritoryState(p.m_ucID, true);
		
        Territory ter = Mgr.UI.GetPanel<Territory>(FrameID.FRAME_TERRITORY);
        ter.SetReqButtonState(true);
		ter.ChangeDay();
		TerritoryData.GetInstance().ReqForTerritoryInfo();
        ter.RemoveAllRewardItemIcon();
		ter.RefHeveRewardNum();
    }

	/// <summary>
	/// Claiming a reward puts the territory back into the active state with the button on, as a
	/// patrol start does, and also refreshes the fuel display. Unlike the end handler, the task
	/// refresh here does not depend on a pending reward count.
	/// </summary>
	public void ReceiveGetTerritoryReward(Packet stPacket)
	{

        CCSMsgResponseGetTerritoryReward p = (CCSMsgResponseGetTerritoryReward)PackUtil.Unpack(typeof(CCSMsgResponseGetTerritoryReward), stPacket);

		TerritoryData.GetInstance().SetTerritoryState(p.m_ucID, true);
		
		Territory ter = Mgr.UI.GetPanel<Territory>(FrameID.FRAME_TERRITORY);
		ter.SetReqButtonState(true);
		
        ter.ShowFuleMax();
		ter.ChangeDay();
		TerritoryData.GetInstance().ReqForTerritoryInfo();
		
		ter.RemoveAllRewardItemIcon();
		
		TaskFrame m_TaskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if(m_TaskFrame != null)
        {
            m_TaskFrame.RefreshTask(new int[] { 18 }, new int[] { 1 }, true);
        }
    }

    
    
    #endregion
	
	#region 火炮
	/// <summary>
	/// Applies a one-level gun upgrade. Gun IDs are one-based, so ID n lives at index n-1, and an
	/// ID above the list count makes the handler do nothing. The entry is replaced by a new GunInfo
	/// rather than edited, so the level has to be read from the old entry first.
	/// </summary>
	public void ReceiveUpGun(Packet stPacket)
	{
		CSMsgResponseUpGun p = (CSMsgResponseUpGun)PackUtil.Unpack(typeof(CSMsgResponseUpGun), stPacket);
        if(p.m_ucGunID <= GunSkillData.GetInstance().gunData.Count)
        {
            int n_iOldMaterialNum = GunSkillData.GetInstance().GetAllGunLV();

			GunInfo gunInfo= new GunInfo();
			// Example: an old level of 3 gives a new level of 4.
			gunInfo.m_ucGunLv = (byte)(GunSkillData.GetInstance().gunData[p.m_ucGunID - 1].m_ucGunLv + 1);
			
			// A skill ID of 0 means no change, so the old skill is carried over; any other value
			// replaces it.
			if(p.m_uiSkillID == 0)//火炮服务器返回技能没有改变的话，复制原有数据
			{
				gunInfo.m_uiSkillID = GunSkillData.GetInstance().gunData[p.m_ucGunID - 1].m_uiSkillID;
			}
			else
				gunInfo.m_uiSkillID = p.m_uiSkillID;
				
            GunSkillData.GetInstance().gunData[p.m_ucGunID - 1] = gunInfo;

            // The GetAllGunLV values from before and after the replacement go to the achievement
            // tracker as its old and new values.
            int n_iCurMaterialNum = GunSkillData.GetInstance().GetAllGunLV();

            CAchievementCompleteTipMgr.onAchievementValueChanged(15, n_iOldMaterialNum, n_iCurMaterialNum);

            MusicPlayer.StartPlayMusic("gunlvup", false, 1f, true);
			
			//如果是赤红战甲升级时，派发事件
			if (GunSkillData.GetInstance().IsMasterUp())
			{
				// IsMasterUp is checked after the new entry is stored, so it sees the upgraded
				// level. When it holds, the master-up frame opens with the gun ID and hero
				// properties are recomputed.
				Mgr.UI.Active(FrameID.FRAME_GUNMASTERUP, p.m_ucGunID);
				Data_HeroProperty.GetData().RefreshHeroByGunMaster();
				MusicPlayer.StartPlayMusic("baowuover", false, 1f, true);
			}

			Mgr.UI.GetPanel<GunSkillUp>(FrameID.FRAME_GUNSKILLUP).Refresh(true);

			// A new level of 1 means the gun was at level 0 before this upgrade, so the main
			// panel's model is rebuilt.
			if (gunInfo.m_ucGunLv == 1)
			{
				Mgr.UI.GetPanel<GunSkillMain>(FrameID.FRAME_GUNSKILLMAIN).CleanModel();
				Mgr.UI.GetPanel<GunSkillMain>(FrameID.FRAME_GUNSKILLMAIN).CreateModel();

                // If no PVP defence gun is set yet, this gun becomes it and the saved defence team
                // is resubmitted together with it.
                if (SystemData.m_GurPVPDefGunID == 0)
				{
					//是第一次解锁火炮的话，解锁后提交PVP防御编队
					string strSaveFileName = JsonHashIDs.PVPRankDef;
					int[] iHeroIDs = new int[]{};
					string strJson = string.Empty;
					if(strSaveFileName != string.Empty)
						strJson = PlayerPrefs.GetString(strSaveFileName+SystemData.uID);
					
					if(!string.IsNullOrEmpty(strJson))
						iHeroIDs = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strJson, '/'));
		
					// The message always carries five slots. For saved text "3/7/9" the slots are
					// 3,7,9,0,0, and IDs past the fifth are dropped.
					byte[] nHeroIDs = new byte[5];
					int i = 0;
					foreach(int iID in iHeroIDs)
					{
						if(i < 5)
						{
							nHeroIDs[i] = (byte)iID;
							i++;
						}
						else
							break;
					}
					
					// Must be set before the message is built, because m_ucGunID is read back from
					// this field.
					SystemData.m_GurPVPDefGunID = p.m_ucGunID;

					C2SMsgChangePVPDefence msg = new C2SMsgChangePVPDefence();
                    msg.m_ucHeros = nHeroIDs;
                    msg.m_ucGunID = (byte)SystemData.m_GurPVPDefGunID;
                    AppInvoker.CallServer(1154, msg);
				}
			}
			
			Mgr.UI.GetPanel<GunSkillMain>(FrameID.FRAME_GUNSKILLMAIN).Refresh();
			Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshGunRedPoint();

        }
       

	}
	#endregion
	
	#region 商店换
	
	//活动商店
	public void ReceiveActShopInfo(Packet stPacket)
	{
		// The exchange shop is redrawn only when open, while the city main activity shop entry
		// refreshes on every call.
		CCSMsgResponseActShopInfo p = (CCSMsgResponseActShopInfo)PackUtil.Unpack(typeof(CCSMsgResponseActShopInfo), stPacket);
		
		if(Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).actived)
		{
			Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).ShowUI();
		}

		Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefActShop();
	}
	
	//兑换商店兑换
	public void ReceiveBuyActShop(Packet stPacket)
	{
		CSMsgResponseBuyActShop p = (CSMsgResponseBuyActShop)PackUtil.Unpack(typeof(CSMsgResponseBuyActShop), stPacket);
		// Only result 0 triggers refreshes; any other result leaves all panels untouched. The
		// exchange shop and the festival panel are checked independently, so both update when both
		// are open.
		if(p.m_ucResult == 0)
		{
			if(Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).actived)
			{
				Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).RefItemNum();
				Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).ShowUI();
				//道具获得动画
				Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).PlayBuySucAni();
			}
			
			//节日活动兑换 窗口打开时 刷新窗口
			if (Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).actived)
			{
				Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).RefItemNum();
				Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).ShowUI();
			}

		}
	}
	#endregion
	
	#region 开拓幸运
	
	//开拓幸运
	public void ReceiveBuyActShootInfo(Packet stPacket)
	{
		// Turntable data is handed over only when that panel is open; otherwise this reply's data
		// is not stored.
		CCSMsgResponseActShootInfo p = (CCSMsgResponseActShootInfo)PackUtil.Unpack(typeof(CCSMsgResponseActShootInfo), stPacket);
		
		if(Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).actived)
		{
			Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).SetData(p.m_uiCostGold,p.m_ucShootTimes,p.m_uiTotalGetGold,p.m_vecItems);
			CBusAct.Instance().CheckGanGetReward();
		}
	}
	#endregion 
	
	#region 开启功能
	//开启功能
	public void ReceiveOpenFunctionInfo(Packet stPacket)
	{
		// Function 4's open state is sampled before and after the function ID list is replaced, so
		// the handler can react to a change in that state.
		CCSMsgResOpenFunctionInfo p =(CCSMsgResOpenFunctionInfo)PackUtil.Unpack(typeof(CCSMsgResOpenFunctionInfo), stPacket);
		
		bool isOpen1 = CTools.Instance().IsOpenFunction(4);//在关闭功能之前 功能是否开启了
		
		SystemData.m_vecFunctionIDs = p.m_vecFunctionIDs;
		
		bool isOpen2 = CTools.Instance().IsOpenFunction(4);//在关闭功能之后功能是否开启了
		
		//关闭
		if (isOpen1 && !isOpen2)
		{
			//幸运抽奖打开的话,跳转回主城界面
			if(Mgr.UI.GetPanel<UI_HeroLuckDraw>(FrameID.FRAME_BAR).actived){
				// Only the open-to-closed change sends an open lucky draw panel back to the main
				// city; a function that was already closed causes no navigation.
				Mgr.UI.GetPanel<UI_HeroLuckDraw>(FrameID.FRAME_BAR).ReturnMainCity(null);
			}
		}

		//打开幸运抽奖功能
		if (isOpen2)
		{
			// Runs whenever the function is open after the update, not only on the closed-to-open
			// change, so each such message sends another info request.
			SendLuckDrawHotInfo();
		}
		//红点显示与否
		UI_HeroLuckDraw.GetInstance().ShowRedPoint();
	}
	
	//幸运抽奖界面信息
	public void ReceiveLuckDrawhotInfo(Packet stPacket)
	{
		// Copies each field of the reply into SystemData.m_LuckDrawHotInfo one at a time instead
		// of replacing the object; nothing is redrawn here.
		CCSMsgResLuckDrawHotInfo p = (CCSMsgResLuckDrawHotInfo)PackUtil.Unpack(typeof(CCSMsgResLuckDrawHotInfo), stPacket);
	
		SystemData.m_LuckDrawHotInfo.m_vecHeros = p.m_vecHeros;
		SystemData.m_LuckDrawHotInfo.m_usSoulNum = p.m_usSoulNum;
		SystemData.m_LuckDrawHotInfo.m_vecSouls = p.m_vecSouls;
		SystemData.m_LuckDrawHotInfo.m_uiTenMoneyType = p.m_uiTenMoneyType;
		SystemData.m_LuckDrawHotInfo.m_uiTenMoneyNum = p.m_uiTenMoneyNum;
		SystemData.m_LuckDrawHotInfo.m_uiOneMoneyType = p.m_uiOneMoneyType;
		SystemData.m_LuckDrawHotInfo.m_uiOneMoneyNum = p.m_uiOneMoneyNum;
	}
	#endregion
	
	#region 幸运抽奖
	//幸运抽奖
	public void ReceiveLuckDrawhot(Packet stPacket)
	{
		CSMsgResLuckDrawHot p = (CSMsgResLuckDrawHot)PackUtil.Unpack(typeof(CSMsgResLuckDrawHot), stPacket);
		
		// Only result 0 updates the draw panel; other results are ignored.
		if(p.m_ucRes == 0)
		{
			UI_HeroLuckDraw.GetInstance().ChangeModelShow(false);
			UI_HeroLuckDraw.GetInstance().S2CluckDraw(true, false);
		}
	}
	#endregion 
	
	#region 开拓转盘

	//开拓转盘
	public void ReceiveBuyActShoot (Packet stPacket)
	{

		CCSMsgResponseActShoot p = (CCSMsgResponseActShoot)PackUtil.Unpack(typeof(CCSMsgResponseActShoot), stPacket);
		// Draw results reach the turntable only if it is open.
		if(Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).actived)
		{
			Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).RefData(p.m_uiGetGold,p.m_uiCostGold,p.m_vecItems);
		}	
		
	}
	#endregion 
	
	#region 联盟战
	
	//公会战对手信息
	public void ReceiveGroupBattleOppnent(Packet stPacket)
	{
		// Opponent data goes to CPVPEnter first, so ShowUI and ShowEnemy read the new data when
		// the alliance panel is open.
		CSMsgResponseGroupBattleOpponent p = (CSMsgResponseGroupBattleOpponent)PackUtil.Unpack(typeof(CSMsgResponseGroupBattleOpponent), stPacket);
		CPVPEnter.Instance().S2CMsgGetGroupBattle(p);
		//如果公会战界面开着着刷新
		if(Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived){
			Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).ShowUI();
			Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).ShowEnemy();
		}
	}
	
	//公会战开始
	public void ReceiveGroupBattleStart(Packet stPacket){
		// The battle counter is incremented and the alliance panel's data is cleared before the
		// packet is unpacked, so both happen for every start message.
		SystemData.m_UnionPVPInfo.m_ucBattleNum += 1;
		Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).ClearData();
		//开始战斗 切场景 切英雄 
		CSMsgResponseGroupBattleStart p = (CSMsgResponseGroupBattleStart)PackUtil.Unpack(typeof(CSMsgResponseGroupBattleStart), stPacket);
		CPVPEnter.Instance().m_nPVPActTyp = -1;
		CPVPEnter.Instance().m_CompetitorInfo_MoreHero = p.Competitor;
		SystemData.m_PVPWin = false;
		
		CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy.Clear();
		CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Clear();
		int i = 0;
		// Keys are split by position. The first five go to the first enemy team, the next fifteen
		// go to the second, and any past the twentieth are dropped. With 12 keys, 5 go to the
		// first team and 7 to the second, in the enumeration order of m_heroInfos.Keys.
		foreach(int ids in CPVPEnter.Instance().m_CompetitorInfo_MoreHero.m_heroInfos.Keys)
		{
			if (i < 5){
				//前五个是防守的英雄
				CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy.Add(ids);
			}else if (i < 20){
				//后15个是攻击方英雄
				CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Add(ids);
			}
			i++;
		}
		
		// Pass ID 4 and the group-battle sub-type set this start apart from ReceiveMultiPVPStart,
		// which otherwise follows the same steps with pass ID 10.
		Mgr.Prop.WorldMap.SetPassID(4);
		SystemGlobal.s_BattleType = BattleType.BaType_PVP;
		SystemGlobal.s_IsMorePvp = true;
		SystemGlobal.s_morePvpBattleType = subMorePvpBattleType.BaType_GroupBattle;
		// The scene is chosen before the hero-select frame starts the battle.
		SetRandScene();
		SelHeroFrame selheroframe = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
		// Without a hero-select frame the battle globals stay set, but no battle begins.
		if (null == selheroframe)
		{
			return;
		}
		selheroframe.OnBattleBegin(true);
	}
	
	//联盟战保存防守英雄
	public void ReceiveGroupBattleChangeDef(Packet stPacket)
	{
		// Only result 0 saves the defence team and refreshes the alliance panel's defence heroes.
		CSMsgResGroupBattleChangeDef p = (CSMsgResGroupBattleChangeDef)PackUtil.Unpack(typeof(CSMsgResGroupBattleChangeDef), stPacket);
		if(p.m_ucResult == 0){//成功了刷新UI
			//减去英雄数保存
			Mgr.UI.GetPanel<CSelHeroMorePvP>(FrameID.FRAME_SELHEROMOREPVP).SaveUnionDef();
			//如果公会战界面开着着刷新
			if(Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived){
				Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).ShowDefHero();
			}
		}
	}
	public void ReceiveGroupBattleEnd(Packet stPacket){
		// CPVPEnter is cleared before the result is read, whether the battle was won or lost.
		CPVPEnter.Instance().Clear();
		CSMsgResponseGroupBattleEnd p = (CSMsgResponseGroupBattleEnd)PackUtil.Unpack(typeof(CSMsgResponseGroupBattleEnd), stPacket);
		//刷新额外功勋的%！！！
		int extraOfLv = 0;
		// The level bonus comes from the table row for the player's level; if there is no row, the
		// bonus is 0.
		CData_UnionMatchNum_Element unile = CData_UnionMatchNum.GetInstance().GetValue_ByMainLv(SystemData.m_ucLevel);
		if(null != unile)
		{
			extraOfLv = unile.m_FixIntegral;
		}
		// Example: a server extra of 30 plus a level bonus of 10 adds 40 to m_iExtraPoint, while
		// the win frame receives only the 30. The total is replaced, not added to.
		SystemData.m_UnionPVPInfo.m_iExtraPoint += (int)p.m_uiExtraPointAdd + extraOfLv;//+等级额外奖励
		SystemData.m_UnionPVPInfo.m_uiTotalPoint = p.m_uiTotalPoint;//刷新总功勋
		
		bool win=p.m_ucWin == 1;
		if(win)
			Mgr.UI.Active(FrameID.FRAME_UNIONPOINTPVPWIN, (int)p.m_uiExtraPointAdd);
		else
		{
			//失败回到主城
			BetterMain bm = GameObject.FindObjectOfType<BetterMain>();
			// On a loss, the BetterMain object ends the battle if one is found; on a win the point
			// frame opens instead.
			if(null != bm)
				bm.OnBattleOver(1);
		}
	
		// Reset for both outcomes.
		Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).bHasPopMoreTimesWindow = false;
	}
	#endregion
	
	#region Rank多人PVP
	
	//多人PVP对手信息
	public void ReceiveMultiPVPOppnent(Packet stPacket)
	{
		// Stores the opponents in CPVPEnter and redraws the multi-hero PVP panel only if it is
		// open.
		CSMsgResponseMultiPvpOpponent p = (CSMsgResponseMultiPvpOpponent)PackUtil.Unpack(typeof(CSMsgResponseMultiPvpOpponent), stPacket);
		CPVPEnter.Instance().S2CMsgGetMoreHeroPVP(p);
		//如果多人PVP界面开着刷新
		if(Mgr.UI.GetPanel<CPvPMoreHero>(FrameID.FRAME_PVPMOREHERO).actived){
			Mgr.UI.GetPanel<CPvPMoreHero>(FrameID.FRAME_PVPMOREHERO).ShowUI();
		}
	}
	
	//多人PVP开始
	public void ReceiveMultiPVPStart(Packet stPacket){
		
		//开始战斗 切场景 切英雄 
		CSMsgResponseMultiPvpStart p = (CSMsgResponseMultiPvpStart)PackUtil.Unpack(typeof(CSMsgResponseMultiPvpStart), stPacket);
		// Follows the same steps as ReceiveGroupBattleStart, except for the battle counter and
		// panel clear, using pass ID 10 and the multi-PVP sub-type.
		CPVPEnter.Instance().m_nPVPActTyp = -1;
		CPVPEnter.Instance().m_CompetitorInfo_MoreHero = p.Competitor;
		SystemData.m_PVPWin = false;
		
		CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy.Clear();
		CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Clear();
		int i = 0;
		foreach(int ids in CPVPEnter.Instance().m_CompetitorInfo_MoreHero.m_heroInfos.Keys)
		{
			if (i < 5){
				//前五个是防守的英雄
				CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy.Add(ids);
			}else if (i < 20){
				//后15个是攻击方英雄
				CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Add(ids);
			}
			i++;
		}
		
		Mgr.Prop.WorldMap.SetPassID(10);
		SystemGlobal.s_BattleType = BattleType.BaType_PVP;
		SystemGlobal.s_IsMorePvp = true;
		SystemGlobal.s_morePvpBattleType = subMorePvpBattleType.BaType_MOREPVP;
		SetRandScene();
		SelHeroFrame selheroframe = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
		if (null == selheroframe)
		{
			return;
		}
		selheroframe.OnBattleBegin(true);
	}
	//随机Scene
	private void SetRandScene()
	{
		// Collects the scenes whose m_StaticCamera is 0 and picks one uniformly. Integer
		// Random.Range excludes its upper bound, so the index runs from 0 to Count-1. If there is
		// no such scene, the scene ID keeps its previous value.
		List<CData_EctypeScene_Element> listScene = new List<CData_EctypeScene_Element>();
		Dictionary<int, CData_EctypeScene_Element> dicAllSecene = CData_EctypeScene.GetInstance().GetAll();
		foreach(CData_EctypeScene_Element element in dicAllSecene.Values)
		{
			if(element.m_StaticCamera == 0)
				listScene.Add(element);
		}
		
		if(listScene.Count >= 1)
		{
			int iRan = UnityEngine.Random.Range(0, listScene.Count);
			Mgr.Prop.WorldMap.SetSceneID(listScene[iRan].m_ID);
		}
	}
	
	//多人PVP结束
	public void ReceiveMultiPVPEnd(Packet stPacket){
		// Clears CPVPEnter before the outcome is read.
		CPVPEnter.Instance().Clear();
		CSMsgResponseMultiPvpEnd p = (CSMsgResponseMultiPvpEnd)PackUtil.Unpack(typeof(CSMsgResponseMultiPvpEnd), stPacket);
		
		bool win=p.m_ucWin == 1;
		if(win)
		{
			// A win sets m_PVPWin, opens the random reward frame, updates the multi-hero panel and
			// counts one more reward record.
			SystemData.m_PVPWin = true;
			Mgr.UI.Active(FrameID.FRAME_RANDOMREWARD, null);
			Mgr.UI.GetPanel<CPvPMoreHero>(FrameID.FRAME_PVPMOREHERO).ShowWinUI();
			Mgr.UI.GetPanel<CPvPMoreHero>(FrameID.FRAME_PVPMOREHERO).RefUI();
			SystemData.m_ucGetRewardRecord++;
			
			//成就
			int achieveID = 3;
			// Achievement 3 is at index 2, and the bounds check skips it when the array is
			// shorter. The tracker receives the current count and that count plus one before the
			// stored count is raised.
			if((achieveID - 1 >= 0) && (achieveID - 1 < SystemData.achievesInfo.Length))
			{
				CAchievementCompleteTipMgr.onAchievementValueChanged((short)achieveID, SystemData.achievesInfo[achieveID - 1].uiNowNum, SystemData.achievesInfo[achieveID - 1].uiNowNum + 1);
			
				SystemData.achievesInfo[achieveID - 1].uiNowNum += 1;
			}
			
			//剧情战斗胜利才进行任务刷新 任务-----------
			BetterMain bm = GameObject.FindObjectOfType<BetterMain>();
			// Task win progress is reported only when a BetterMain object is found.
			if(null != bm)
			{
				TaskFrame m_TaskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
	            if(m_TaskFrame != null)
	            {
	                m_TaskFrame.BattleWin(0);
	            }
			}
			//任务---------------------------------------------
		}
		else
		{
			//失败回到主城
			BetterMain bm = GameObject.FindObjectOfType<BetterMain>();
			if(null != bm)
				bm.OnBattleOver(1);
		}
		
		// Both rest counters drop by one after every end message, win or loss.
		SystemData.m_ucRestNum -= 1;
		SystemData.m_PVPInfo.ucRestNum -= 1;
	}
	#endregion
	
	#region 节日活动
	//节日活动
	public void ReceiveGetHolidayInfo(Packet stPacket)
	{
		// Copies the holiday currencies, flags and cash values into SystemData; no panel is
		// refreshed.
		CSMsgResponseGetHoliday p =(CSMsgResponseGetHoliday)PackUtil.Unpack(typeof(CSMsgResponseGetHoliday), stPacket);

		SystemData.m_iHolidayMoney1 = p.m_iHolidayMoney1;
		SystemData.m_iHolidayMoney2 = p.m_iHolidayMoney2;
		SystemData.m_ucHolidayFlag1 = p.m_ucHolidayFlag1;
		SystemData.m_uiHolidayFlag2 = p.m_uiHolidayFlag2;

		SystemData.m_uiHolidayFlag3 = p.m_uiHolidayFlag3;
		SystemData.m_uiHolidayCash = p.m_uiHolidayCash;
		SystemData.m_usCashFlag = p.m_usCashFlag;
	}

	//购买装备商店物品
	public void ReceiveBuyMallItem(Packet stPacket)
	{
		CSMsgResBuyMallItem p =(CSMsgResBuyMallItem)PackUtil.Unpack(typeof(CSMsgResBuyMallItem), stPacket);
		// On result 0, an open purchase info panel redraws and then closes through its cancel
		// handler.
		if (p.m_ucRes == 0)
		{
			if (Mgr.UI.GetPanel<CEquipShopBuyInfo>(FrameID.FRAME_EQUIOSHOPITEMINFO).actived)
			{
				Mgr.UI.GetPanel<CEquipShopBuyInfo>(FrameID.FRAME_EQUIOSHOPITEMINFO).ShowUI();
				Mgr.UI.GetPanel<CEquipShopBuyInfo>(FrameID.FRAME_EQUIOSHOPITEMINFO).OnBtnCancel(null);
            }
		}
	}
	#endregion
	
	#region 获得奖励
	/// <summary>
	/// Starts a reward batch by clearing the shared item dictionary and setting bGetItemStart_New.
	/// ReceiveAwardEnd reads that dictionary, so a batch starts empty only when Begin arrives
	/// first.
	/// </summary>
	public void ReceiveAwardBegin(Packet stPacket)
	{
        #region 数据
           m_ItemIDAndItemNumInfos_New.Clear();

          //每个界面都有自己的一份数据
           bGetItemStart_New = true;
           #endregion
        
	}
	public void ReceiveAwardEnd(Packet stPacket)
	{
        #region 数据
        S2CMsgNtfAwardEnd p = (S2CMsgNtfAwardEnd)PackUtil.Unpack(typeof(S2CMsgNtfAwardEnd), stPacket);

        int nGold = p.m_iGold;

        // The flag is cleared before the handler dispatches on the reason.
        bGetItemStart_New = false;
		switch(p.m_ucReason)
		{
		case (byte)eAwardReason.eARC_Unkonw:
                break;
        
		// The batch is copied into a new dictionary owned by the panel, so the Clear at the end
		// does not empty what the panel holds.
		case (byte)eAwardReason.eARC_PVPRankUp:
            //修改方式2
            Mgr.UI.GetPanel<CPVPFirstRankUp>(FrameID.FRAME_PVPFIRSTRANKUP).dicItems = new Dictionary<int, int>(m_ItemIDAndItemNumInfos_New);
            if (nGold > 0)
            {
                // Gold is merged into key 50. An existing 100 with gold 20 becomes 120; otherwise
                // a new entry of 20 is added. Gold of 0 or less is not added.
                if (Mgr.UI.GetPanel<CPVPFirstRankUp>(FrameID.FRAME_PVPFIRSTRANKUP).dicItems.ContainsKey(50))
                {
                    Mgr.UI.GetPanel<CPVPFirstRankUp>(FrameID.FRAME_PVPFIRSTRANKUP).dicItems[50] += nGold;
                }
                else
                {
                    Mgr.UI.GetPanel<CPVPFirstRankUp>(FrameID.FRAME_PVPFIRSTRANKUP).dicItems.Add(50, nGold);
                }
            }
            
            break;
			
		// Copies the batch without adding gold, resets bGetMysteryBoxUI and opens the case panel.
		case (byte)eAwardReason.eARC_MysteryReward:

			//修改方式2
			Mgr.UI.GetPanel<UI_PVPCaseGet_Dlg>(FrameID.UI_PVPCaseGet).bGetMysteryBoxUI = false;
            Mgr.UI.GetPanel<UI_PVPCaseGet_Dlg>(FrameID.UI_PVPCaseGet).dicItems = new Dictionary<int, int>(m_ItemIDAndItemNumInfos_New);

            Mgr.UI.Active(FrameID.UI_PVPCaseGet);
			break;
			
		// Works like the rank-up case, but fills the random reward frame's dictionary.
		case (byte)eAwardReason.eARC_PvPBattle:

            //修改方式2
            Mgr.UI.GetPanel<CRandomReward>(FrameID.FRAME_RANDOMREWARD).m_ItemIDAndItemNumInfos = new Dictionary<int, int>(m_ItemIDAndItemNumInfos_New);
            if (nGold > 0)
            {
                if (Mgr.UI.GetPanel<CRandomReward>(FrameID.FRAME_RANDOMREWARD).m_ItemIDAndItemNumInfos.ContainsKey(50))
                {
                    Mgr.UI.GetPanel<CRandomReward>(FrameID.FRAME_RANDOMREWARD).m_ItemIDAndItemNumInfos[50] += nGold;
                }
                else
                {
                    Mgr.UI.GetPanel<CRandomReward>(FrameID.FRAME_RANDOMREWARD).m_ItemIDAndItemNumInfos.Add(50, nGold);
                }
            }
            break;
		case (byte)eAwardReason.eARCCount:
			break;
        }

        // Cleared for every reason, including the unknown and count values, which do nothing else.
        m_ItemIDAndItemNumInfos_New.Clear();
        #endregion
        
	}
	#endregion
	
	#region 分享
	public void ReceiveShare(Packet stPacket)
	{
		CSMsgResponseShare p = (CSMsgResponseShare)PackUtil.Unpack(typeof(CSMsgResponseShare), stPacket);
		// The share flag is stored for every type.
		SystemData.m_ucShareFlag = p.m_ucShareFlag;
		switch(p.m_ucType)//1微信二维码下载 2域名下载
		{
			// Types 1 and 2 both refresh the download panel when it is open; other types skip this
			// but still refresh the red points below.
			case 1:
			case 2:
				UI_BusActDownload_Dlg download = Mgr.UI.GetFrame(FrameID.UI_BusActDownload) as UI_BusActDownload_Dlg;
	            if(download != null && download.actived)
	            {
	               download.freshView();
	            }
				break;
		}
		//刷新红点显示
    	UI_CityMainLogic.Instance().CheckCanGetReward();
		CBusAct.Instance().CheckGanGetRewardByType(CBusAct.ActType.AT_Share);
	}
	#endregion
	
	//Rank赛已经进行的场次数
	public void ReceiveRankMatchNum(Packet stPacket)
	{
		CSMsgResponseGetRankMatchNum p = (CSMsgResponseGetRankMatchNum)PackUtil.Unpack(typeof(CSMsgResponseGetRankMatchNum), stPacket);
		// Copies the rank match counters and does not refresh any UI.
		SystemData.m_uiRankMatchNum = p.m_uiRankMatchNum;
		SystemData.m_ucRankMatchFlag = p.m_ucFlag;
		SystemData.m_ucRankMatch = p.m_ucRank;//玩家Rank赛等级
	}
	
	//装备商店积分
	public void ReceiveEquipMoney(Packet stPacket)
	{
		CSMsgResEquipMoneys p = (CSMsgResEquipMoneys)PackUtil.Unpack(typeof(CSMsgResEquipMoneys), stPacket);
		
		// Stores both equipment currencies, then calls SetEquipShop and SetNoManLand on the
		// resource bar.
		SystemData.m_uiEquipMoney1 = p.m_uiEquipMoney1;
		SystemData.m_uiEquipMoney2 = p.m_uiEquipMoney2;
		Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetEquipShop();

		Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetNoManLand();
	}
	public void ReceiveGetHolidayReward(Packet stPacket)
	{
		CSMsgResponseGetHolidayReward p = (CSMsgResponseGetHolidayReward)PackUtil.Unpack(typeof(CSMsgResponseGetHolidayReward), stPacket);

		// Updates only flags 1 and 2 and the cash flag, leaving the money values and flag 3
		// unchanged. The festival and limit-charge panels each redraw if open.
		SystemData.m_ucHolidayFlag1 = p.m_ucHolidayFlag1;
		SystemData.m_uiHolidayFlag2 = p.m_uiHolidayFlag2;

		SystemData.m_usCashFlag = p.m_usCashFlag;
	
		if(Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).actived){
			Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).ShowUI();
		}
		if(Mgr.UI.GetPanel<CBusLimitCharge>(FrameID.FRAME_BUSLIMITCHARGE).actived){
			Mgr.UI.GetPanel<CBusLimitCharge>(FrameID.FRAME_BUSLIMITCHARGE).ShowUI();
		}
	}

	//充值额更新通知
	public void ReceiveNotifyHolidayFlag3(Packet stPacket)
	{
		CSMsgNotifyHolidayFlag3 p = (CSMsgNotifyHolidayFlag3)PackUtil.Unpack(typeof(CSMsgNotifyHolidayFlag3), stPacket);

		// Updates flag 3, the cash total and the cash flag, then redraws whichever related panels
		// are open.
		SystemData.m_uiHolidayFlag3 = p.m_uiHolidayFlag3;
		SystemData.m_uiHolidayCash = p.m_uiHolidayCash;
		SystemData.m_usCashFlag = p.m_usCashFlag;
		
		if(Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).actived){
			Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).ShowUI();
		}
		if(Mgr.UI.GetPanel<CBusLimitCharge>(FrameID.FRAME_BUSLIMITCHARGE).actived){
			Mgr.UI.GetPanel<CBusLimitCharge>(FrameID.FRAME_BUSLIMITCHARGE).ShowUI();
		}
		// The recharge VIP refresh needs both the singleton's UI reference and an active panel; &&
		// skips the panel lookup when the reference is null.
		if (CRechargeVip.Instance().mUI_GetRechargeVip != null && Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).actived)
		{
			CRechargeVip.Instance().ShowVIPExpUI();
			CRechargeVip.Instance().ShowRechargeInfos(false);
		}
	}
}
