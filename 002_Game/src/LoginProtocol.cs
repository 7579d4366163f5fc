/*
 * Both classes here are receive-only: UnSerialize walks one server packet in a fixed field order
 * and writes straight into static game state instead of message fields. C2SMsgLoginData fills
 * SystemData, bag, achievements, tasks, dragons, fashion, treasures and gun skills, then updates
 * UI and story line and sets the game state. C2SMsgHeroListRet replaces the hero dictionary. Every
 * read advances the packet, so adding, removing or resizing one read shifts every field after it.
 */
using System; 
using System.Collections.Generic; 
using UnityEngine;
class C2SMsgLoginData : Wrapper
{
	public C2SMsgLoginData()
	{
	}


	public override void Serialize (Packet pack)
	{
	}
	
	public override void UnSerialize (Packet pack)
	{
		//loginData
		short dataCount = pack.GetShort ();
		// The leading short read just above is kept in dataCount and only used near the end;
		// server time must be read before the derived start time below.
		UnitySystemConf.SystemData.m_uiServerTime = pack.GetUInt ();
		UnitySystemConf.SystemData.m_iTimeZone = pack.GetInt ();

		// Subtracts whole seconds since app launch from the server time, giving a fixed value for
		// the session: server time 1000000 with realtimeSinceStartup 42.7 gives 1000000 - 42 =
		// 999958.
		UnitySystemConf.SystemData.m_uiGameStartSeverTime = UnitySystemConf.SystemData.m_uiServerTime - (uint)Time.realtimeSinceStartup;
		UnitySystemConf.SystemData.m_strName = pack.GetString2 ();
		UnitySystemConf.SystemData.m_ucLevel = pack.GetByte ();
		UnitySystemConf.SystemData.m_uiExp = pack.GetInt ();
		UnitySystemConf.SystemData.m_ucCommandLv = pack.GetByte ();
		UnitySystemConf.SystemData.m_uiCommandExp = pack.GetInt ();
		UnitySystemConf.SystemData.m_ucVipLv = pack.GetByte ();
		UnitySystemConf.SystemData.m_ucVipExp = pack.GetInt ();
		UnitySystemConf.SystemData.m_uiDamond = pack.GetInt ();
		UnitySystemConf.SystemData.m_uiGold = pack.GetInt ();
		UnitySystemConf.SystemData.m_ucFatigue = pack.GetInt ();
		UnitySystemConf.SystemData.m_uiArenaGold = pack.GetInt ();
		UnitySystemConf.SystemData.m_uiCursadeGold = pack.GetInt ();
		UnitySystemConf.SystemData.m_uiMedalGold = pack.GetInt ();
		UnitySystemConf.SystemData.m_iKingMedal = pack.GetInt ();

		UnitySystemConf.SystemData.m_HunterMoney = pack.GetInt();

		UnitySystemConf.SystemData.m_usPVPHistoryMaxRank = pack.GetUShort ();
		UnitySystemConf.SystemData.m_ucPVPCount = pack.GetByte ();
		UnitySystemConf.SystemData.m_uiLastPVPTime = pack.GetUInt ();
		UnitySystemConf.SystemData.m_ucFreeTalkCount = pack.GetByte ();		
		UnitySystemConf.SystemData.m_ucNewMailFlag = pack.GetByte ();
		UnitySystemConf.SystemData.m_ucHeadID = pack.GetByte ();
		UnitySystemConf.SystemData.m_ucFrameID = pack.GetByte ();
		UnitySystemConf.SystemData.m_ucNowOrdinaryMapID = pack.GetByte ();
		UnitySystemConf.SystemData.m_ucNowEliteMapID = pack.GetByte ();
		UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex = pack.GetByte ();
		UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex = pack.GetByte ();
		UnitySystemConf.SystemData.m_uiGoldFlag = pack.GetUInt ();
		UnitySystemConf.SystemData.m_uiSMCTime = pack.GetUInt ();
		UnitySystemConf.SystemData.m_uiBMCTime = pack.GetUInt ();
		UnitySystemConf.SystemData.m_uiLimitFlag = pack.GetUInt ();
		
		// Main hero ID goes to Data_HeroProperty, not SystemData; the story-line branch near the
		// end passes it to PlayNextStoryLine.
		Data_HeroProperty.MainHeroID = pack.GetByte ();
		UnitySystemConf.SystemData.m_uiTotalCashAdd = pack.GetUInt();
		UnitySystemConf.SystemData.m_ucRookieStep = pack.GetByte();
		UnitySystemConf.SystemData.m_uiCreateTime = pack.GetUInt();
		UnitySystemConf.SystemData.m_uiBarDiamandNum = pack.GetUInt();
		UnitySystemConf.SystemData.m_ucAchieveEctpyePassNum = pack.GetByte();


		// Bag block: a ushort count, then for each item a short ID and a ushort count.
		// Dictionary.Add throws on a repeated item ID, which would end this method before the
		// later blocks are read.
		ushort byteNum = pack.GetUShort();
		UnitySystemConf.SystemData.m_BagData = new System.Collections.Generic.Dictionary<int, int>(byteNum);
		for (int i=0; i<byteNum; i++)
		{
			UnitySystemConf.UnityBasePackage.BagItems refItem;
			refItem = new UnitySystemConf.UnityBasePackage.BagItems();
			refItem.item_id = pack.GetShort();
			refItem.item_cout = pack.GetUShort();
			UnitySystemConf.SystemData.m_BagData.Add(refItem.item_id, refItem.item_cout);
		}
		// Achievements: a ushort count, then a byte index, byte received flag and int progress
		// each; a count of zero leaves an empty array.
		ushort achievesByteNum = pack.GetUShort();
		UnitySystemConf.SystemData.achievesInfo = new UnitySystemConf.SystemData.AchievesInfo[achievesByteNum];
		for (int i = 0; i < achievesByteNum; i++)
		{
			UnitySystemConf.SystemData.achievesInfo[i].ucIndex = pack.GetByte();
			UnitySystemConf.SystemData.achievesInfo[i].ucIsReceive = pack.GetByte();
			UnitySystemConf.SystemData.achievesInfo[i].uiNowNum = pack.GetInt();
		}



		ushort taskCount = pack.GetUShort();
		UnitySystemConf.SystemData.m_vecTasks = new Dictionary<int, UnitySystemConf.SystemData.TaskInfo>();
		for (int i = 0; i < taskCount; i++)
		{
			UnitySystemConf.SystemData.TaskInfo taskInfo = new UnitySystemConf.SystemData.TaskInfo();
			taskInfo.uiTaskID = pack.GetInt();
			taskInfo.uiConditionsNum = pack.GetInt();
			// A repeated task ID keeps its first entry; both ints were already read, so skipping
			// keeps the packet position correct.
			if (UnitySystemConf.SystemData.m_vecTasks.ContainsKey(taskInfo.uiTaskID))
			{
				continue;
			}
			UnitySystemConf.SystemData.m_vecTasks.Add(taskInfo.uiTaskID, taskInfo);
		}


		// Dragons: each record is byte ID, byte level, int exp, byte feed count and byte skill
		// level; Add throws on a repeated dragon ID.
		ushort dragonCount = pack.GetUShort ();
		UnitySystemConf.SystemData.dragonInfos = new Dictionary<int, UnitySystemConf.SystemData.DragonInfo>();
		for (int i=0; i<dragonCount; i++)
		{
			UnitySystemConf.SystemData.DragonInfo dragonInfo = new UnitySystemConf.SystemData.DragonInfo();
			dragonInfo.m_ucDragonID = pack.GetByte ();
			dragonInfo.m_ucDragonLevel = pack.GetByte ();
			dragonInfo.m_ucDragonExp = pack.GetInt ();
			dragonInfo.m_ucFeedCount = pack.GetByte ();
			dragonInfo.m_ucSkillLevel = pack.GetByte ();
			UnitySystemConf.SystemData.dragonInfos.Add(dragonInfo.m_ucDragonID, dragonInfo);
		}
		// Fashion block: ID byte and ownership uint first, then two count-prefixed arrays (ushort
		// values, then short values, reusing randAttrNum for the second count); the ID is stored
		// only after both arrays are read.
		byte fashionID = pack.GetByte ();
		UnitySystemConf.SystemData.m_stFashion.m_uiHaveFashion = pack.GetUInt ();
		ushort randAttrNum = pack.GetUShort ();
		ushort[] vecRandAttr = new ushort[randAttrNum];
		for (int m = 0; m < randAttrNum; ++m) 
		{
			vecRandAttr[m] = pack.GetUShort();			
		}
		randAttrNum = pack.GetUShort ();
		short[] vecLastRandAttr = new short[randAttrNum];
		for (int m = 0; m < randAttrNum; ++m) 
		{
			vecLastRandAttr[m] = pack.GetShort();
		}
		UnitySystemConf.SystemData.m_stFashion.m_ucFashionID = fashionID;
		UnitySystemConf.SystemData.m_stFashion.m_vecRandAttr = vecRandAttr;
		UnitySystemConf.SystemData.m_stFashion.m_vecLastRandAttr = vecLastRandAttr;
		//宝物图鉴
		UnitySystemConf.SystemData.m_vecTreasure.Clear();
		// m_vecTreasure was cleared just above, so a repeat login replaces rather than appends;
		// each entry is one byte.
		ushort treasureNum  = pack.GetUShort();
		for(int i=0;i<treasureNum;i++)
		{
			UnitySystemConf.SystemData.m_vecTreasure.Add(pack.GetByte());
		}
		//能力觉醒
		GunSkillData.GetInstance().gunData.Clear();
		// Gun entries are a byte level plus a uint skill ID, appended to the list cleared just
		// above.
		ushort gunNum  = pack.GetUShort();
		for (int i = 0; i < gunNum; i++)
		{
			GunInfo info = new GunInfo();
			info.m_ucGunLv=pack.GetByte();
			info.m_uiSkillID = pack.GetUInt();
			GunSkillData.GetInstance().gunData.Add(info);
		}         

		// Exactly 32 bytes with no count prefix; m_AchevementItemsInfo must already hold at least
		// 32 slots.
		for (int i = 0; i < 32; ++i)
		{
			UnitySystemConf.SystemData.m_AchevementItemsInfo[i]=pack.GetByte();
		}
		// dataCount picks the follow-up: 0 while isFirstSw is -1 sets it to 1; any nonzero value
		// calls StartLoginFiled; 0 with any other isFirstSw does neither.
		if (dataCount == 0 && GameAllEx.Instance.isFirstSw == -1)
		{
			GameAllEx.Instance.isFirstSw = 1;
		}
		else if (dataCount != 0)
		{
			GameAllEx.Instance.StartLoginFiled();
		}
		UIEmailPanel panle = Mgr.UI.GetPanel<UIEmailPanel>(FrameID.FRAME_SYSMAIL);
		// ReqFlag is true only when the mail flag is exactly 1; any other value gives false.
		panle.ReqFlag = UnitySystemConf.SystemData.m_ucNewMailFlag == 1 ? true : false;


		//关闭创角色界面(解决登入后出现创角色界面的Bug)
		Mgr.UI.DeActive(FrameID.FRAME_CREATEPLAYER);
        DateTime serverTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());

		// The creation day counts as day 1: GetDayInterval gets the create time, the current
		// server-zone timestamp and 300 * 60 = 18000, and one is added to its result.
		UnitySystemConf.SystemData.m_iCreateDayNum = CTools.Instance().GetDayInterval(UnitySystemConf.SystemData.m_uiCreateTime, CTools.Instance().GenerateTimeStamp_Int64(serverTime), 300 * 60) + 1;
		CLuaFightStoryLine.GetInstance().StoryLineWillPause = false;
		Mgr.UI.DeActive(FrameID.FRAME_CREATEPLAYER);
        GameAllEx.Instance.firstLogIn = 1;

        // Only when a story line is running: show the battle frame, set up BossBornBlackLine, drop
        // the former animation and continue with the main hero ID read earlier.
        if(CLuaFightStoryLine.GetInstance().UpdateRun)
        {
            Mgr.UI.Active(FrameID.FRAME_BATTELMAIN);
            
            BossBornBlackLine.GetInstance().SetPosPlay(BossBornBlackLine.TweenGroup.NoSequence);
            BossBornBlackLine.GetInstance().PlaySkipLabelAnim();
            BossBornBlackLine.GetInstance().SetSkipButtonVisible(false);
            CLuaFightStoryLine.GetInstance().DelFemaleFormerAnim();
            CLuaFightStoryLine.GetInstance().PlayNextStoryLine(Data_HeroProperty.MainHeroID);
        }
		

		UnitySystemConf.SystemData.m_curGameState = GameState.AlreadyInGame;
	}
}

class C2SMsgHeroListRet : Wrapper
{
	public C2SMsgHeroListRet()
	{
	}

	public override void Serialize (Packet pack)
	{
	}
	
	public override void UnSerialize (Packet pack)
	{
		ushort heroNum = pack.GetUShort();
		// A new dictionary replaces the old one, so heroes absent from this packet are dropped;
		// for a repeated ID within the packet, the later record wins through the else branch.
		UnitySystemConf.SystemData.m_heroInfos = new System.Collections.Generic.Dictionary<int, UnitySystemConf.SystemData.HeroKeyInfo>();
		for (int i=0; i<heroNum; i++)
		{
			UnitySystemConf.SystemData.HeroKeyInfo userInfo = new UnitySystemConf.SystemData.HeroKeyInfo();
			// m_heroSkills and m_vecCheatSkill are added to below without being created here, so
			// Init or the type's own initializer must make them non-null.
			userInfo.Init();
			userInfo.m_heroID = pack.GetByte();
			userInfo.m_heroLevel = pack.GetByte();
			userInfo.m_heroExp = pack.GetInt();
			userInfo.m_heroQuality = pack.GetByte();
			userInfo.m_heroStage = pack.GetByte();
			userInfo.m_heroEquips = pack.GetByte();

			ushort awakeNum = pack.GetUShort();
			userInfo.m_heroAwakes = new System.Collections.Generic.List<int>();
			for (int j=0; j<awakeNum; j++)
			{
				ushort curSkill = pack.GetUShort();
				userInfo.m_heroAwakes.Add(curSkill);
			}

			ushort intensifyNum = pack.GetUShort();
			userInfo.m_heroEquipIntensify = new System.Collections.Generic.List<int>();
			for (int j=0; j<intensifyNum; j++)
			{
				byte curIntensifyLevel = pack.GetByte();
				userInfo.m_heroEquipIntensify.Add(curIntensifyLevel);
			}
			
			//技能
			ushort skillCount = pack.GetUShort ();
			for(int k=0; k<skillCount; k++)
			{
				byte skillLevel = pack.GetByte();
				userInfo.m_heroSkills.Add(skillLevel);
			}
			// After the skill levels come a uint skill ID, an int boss tower damage, a
			// ushort-counted byte list and one order byte.
			userInfo.m_uiSkillID = pack.GetUInt ();
			userInfo.m_uiBossTowerHurtHP = pack.GetInt ();
			ushort cheatNum = pack.GetUShort ();
			for(int j=0;j<cheatNum;j++)
			{
				byte eSkill =  pack.GetByte();
				userInfo.m_vecCheatSkill.Add(eSkill);
			}
			userInfo.m_ucCheatOrder = pack.GetByte();
			if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(userInfo.m_heroID))
			{
				UnitySystemConf.SystemData.m_heroInfos.Add(userInfo.m_heroID, userInfo);
			}
			else 
			{
				UnitySystemConf.SystemData.m_heroInfos[userInfo.m_heroID] = userInfo;
			}
		}
		// Overwrites isFirstSw every time, including any value the login data handler set.
		GameAllEx.Instance.isFirstSw = 5014;
	}
}
