/*
 * Parses the login snapshot and the hero list into UnitySystemConf.SystemData and other
 * singletons, and builds the login request. C2SMsgLoginData first reads a long run of fixed
 * fields. It then reads counted blocks for bag, achievements, tasks, dragons, fashion, treasures
 * and guns, followed by 32 achievement bytes. Only after all that data is stored does it drive the
 * login flow and UI and set the game state. C2SMsgHeroListRet replaces the hero dictionary
 * wholesale. Every Get call consumes the next bytes, so adding, removing or reordering any read
 * shifts everything after it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only UnSerialize has a body; it consumes the whole login snapshot.
/// </summary>
class C2SMsgLoginData : Wrapper
{
    public override void Serialize(Packet pack)
    {
        
    }

    public override void UnSerialize(Packet pack)
    {
        // Read first but used only at the end, to choose between the first-start path and
        // StartLoginFiled.
        short defaultShoutHero = pack.GetShort();
        UnitySystemConf.SystemData.m_uiServerTime = pack.GetUInt();
        UnitySystemConf.SystemData.m_iTimeZone = pack.GetInt();
        // Estimated server time at app start: server time minus seconds since startup, truncated
        // to whole seconds. With server time 1,000,000 and 12.7 s since startup it stores 999,988.
        UnitySystemConf.SystemData.m_uiGameStartSeverTime = UnitySystemConf.SystemData.m_uiServerTime - (uint)Time.realtimeSinceStartup;
        // Read with GetString2, whereas the other messages here read strings with GetString.
        UnitySystemConf.SystemData.m_strName = pack.GetString2();
        UnitySystemConf.SystemData.m_ucLevel = pack.GetByte();
        UnitySystemConf.SystemData.m_uiExp = pack.GetInt();
        UnitySystemConf.SystemData.m_ucCommandLv = pack.GetByte();
        UnitySystemConf.SystemData.m_uiCommandExp = pack.GetInt();
        UnitySystemConf.SystemData.m_ucVipLv = pack.GetByte();
        UnitySystemConf.SystemData.m_ucVipExp = pack.GetInt();
        UnitySystemConf.SystemData.m_uiDamond = pack.GetInt();
        UnitySystemConf.SystemData.m_uiGold = pack.GetInt();
        UnitySystemConf.SystemData.m_ucFatigue = pack.GetInt();
        UnitySystemConf.SystemData.m_uiArenaGold = pack.GetInt();
        UnitySystemConf.SystemData.m_uiCursadeGold = pack.GetInt();
        UnitySystemConf.SystemData.m_uiMedalGold = pack.GetInt();
        UnitySystemConf.SystemData.m_iKingMedal = pack.GetInt();
        UnitySystemConf.SystemData.m_HunterMoney = pack.GetInt();
        UnitySystemConf.SystemData.m_usPVPHistoryMaxRank = pack.GetUShort();
        UnitySystemConf.SystemData.m_ucPVPCount = pack.GetByte();
        UnitySystemConf.SystemData.m_uiLastPVPTime = pack.GetUInt();
        UnitySystemConf.SystemData.m_ucFreeTalkCount = pack.GetByte();
        UnitySystemConf.SystemData.m_ucNewMailFlag = pack.GetByte();
        UnitySystemConf.SystemData.m_ucHeadID = pack.GetByte();
        UnitySystemConf.SystemData.m_ucFrameID = pack.GetByte();
        UnitySystemConf.SystemData.m_ucNowOrdinaryMapID = pack.GetByte();
        UnitySystemConf.SystemData.m_ucNowEliteMapID = pack.GetByte();
        UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex = pack.GetByte();
        UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex = pack.GetByte();
        UnitySystemConf.SystemData.m_uiGoldFlag = pack.GetUInt();
		UnitySystemConf.SystemData.m_uiSMCTime = pack.GetUInt();
		UnitySystemConf.SystemData.m_uiBMCTime = pack.GetUInt();
		UnitySystemConf.SystemData.m_uiLimitFlag = pack.GetUInt();

        // Stored on Data_HeroProperty rather than SystemData; the story-line call near the end
        // passes this value, so it must be read before that call.
        Data_HeroProperty.MainHeroID = pack.GetByte();
        UnitySystemConf.SystemData.m_uiTotalCashAdd = pack.GetUInt();
        UnitySystemConf.SystemData.m_ucRookieStep = pack.GetByte();
        UnitySystemConf.SystemData.m_uiCreateTime = pack.GetUInt();
        UnitySystemConf.SystemData.m_uiBarDiamandNum = pack.GetUInt();
      
		UnitySystemConf.SystemData.m_ucAchieveEctpyePassNum = pack.GetByte();

        //包裹物品
        ushort bagCount = pack.GetUShort();
        // Rebuilt with exactly bagCount capacity. Dictionary.Add throws on a repeated item id,
        // unlike the task loop below, which skips repeats.
        UnitySystemConf.SystemData.m_BagData = new Dictionary<int, int>(bagCount);
        for (int i = 0; i < bagCount; ++i)
        {
            UnitySystemConf.UnityBasePackage.BagItems nItemFirst = new UnitySystemConf.UnityBasePackage.BagItems();
            // The item id is read signed and the count unsigned; both are widened to int for the
            // dictionary.
            nItemFirst.item_id = pack.GetShort();
            nItemFirst.item_cout = pack.GetUShort();
            UnitySystemConf.SystemData.m_BagData.Add(nItemFirst.item_id, nItemFirst.item_cout);
        }

        //成就信息
        ushort achievesNum = pack.GetUShort();
        // Replaced by an array sized exactly to the count. Each entry is a byte index, a byte
        // received flag and an int progress value.
        UnitySystemConf.SystemData.achievesInfo = new UnitySystemConf.SystemData.AchievesInfo[achievesNum];
        for (int index = 0; index < achievesNum; ++index)
        {
            UnitySystemConf.SystemData.achievesInfo[index].ucIndex = pack.GetByte();
            UnitySystemConf.SystemData.achievesInfo[index].ucIsReceive = pack.GetByte();
            UnitySystemConf.SystemData.achievesInfo[index].uiNowNum = pack.GetInt();
        }

        //任务信息
        ushort taskTotalNum = pack.GetUShort();
        // Keyed by task id. A repeated id keeps the first entry, but its two ints are still
        // consumed, so later reads stay aligned.
        UnitySystemConf.SystemData.m_vecTasks = new Dictionary<int, UnitySystemConf.SystemData.TaskInfo>();
        for (int index = 0; index < taskTotalNum; ++index)
        {
            UnitySystemConf.SystemData.TaskInfo taskTemp = new UnitySystemConf.SystemData.TaskInfo();
            taskTemp.uiTaskID = pack.GetInt();
            taskTemp.uiConditionsNum = pack.GetInt();
            if (!UnitySystemConf.SystemData.m_vecTasks.ContainsKey(taskTemp.uiTaskID))
            {
                UnitySystemConf.SystemData.m_vecTasks.Add(taskTemp.uiTaskID, taskTemp);
            }
            
        }

        //龙信息
        ushort dragonTotalNum = pack.GetUShort();
        // Keyed by dragon id with Add, so a repeated id throws. Each dragon has five values:
        // experience as an int and the other four as bytes.
        UnitySystemConf.SystemData.dragonInfos = new Dictionary<int, UnitySystemConf.SystemData.DragonInfo>();
        for (int index = 0; index < dragonTotalNum; ++index)
        {
            UnitySystemConf.SystemData.DragonInfo tempDragonInfo = new UnitySystemConf.SystemData.DragonInfo();
            tempDragonInfo.m_ucDragonID = pack.GetByte();
            tempDragonInfo.m_ucDragonLevel = pack.GetByte();
            tempDragonInfo.m_ucDragonExp = pack.GetInt();
            tempDragonInfo.m_ucFeedCount = pack.GetByte();
            tempDragonInfo.m_ucSkillLevel = pack.GetByte();
            UnitySystemConf.SystemData.dragonInfos.Add(tempDragonInfo.m_ucDragonID, tempDragonInfo);
        }

        // The fashion id is read here but stored only after the m_uiHaveFashion uint and both
        // attribute arrays have been read.
        byte fashionID = pack.GetByte();
        UnitySystemConf.SystemData.m_stFashion.m_uiHaveFashion = (uint)(pack.GetUInt());
        ushort attrNum = pack.GetUShort();
        ushort[] vec_attrParamID = new ushort[attrNum];
        for (int index = 0; index < attrNum; ++index)
        {
            vec_attrParamID[index] = (ushort)(pack.GetUShort());
        }
        // The value array has its own count, so its length need not match the id array's.
        attrNum = pack.GetUShort();
        short[] vec_attrValue = new short[attrNum];
        for (int index = 0; index < attrNum; ++index)
        {
            vec_attrValue[index] = (short)(pack.GetShort());
        }
        UnitySystemConf.SystemData.m_stFashion.m_ucFashionID = fashionID;
        // Ids go to m_vecRandAttr and values go to m_vecLastRandAttr.
        UnitySystemConf.SystemData.m_stFashion.m_vecRandAttr = vec_attrParamID;
        UnitySystemConf.SystemData.m_stFashion.m_vecLastRandAttr = vec_attrValue;

        // Cleared before reading, so the list holds only this packet's entries, one byte each.
        UnitySystemConf.SystemData.m_vecTreasure.Clear();
        ushort treasureCnt = pack.GetUShort();
        for(int index = 0; index < treasureCnt; ++index)
        {
            UnitySystemConf.SystemData.m_vecTreasure.Add(pack.GetByte());
        }

		// Gun entries are likewise cleared and refilled, each a byte level and a uint skill id.
		GunSkillData.GetInstance().gunData.Clear();
		ushort gunCount = pack.GetUShort();
		for (int i = 0; i < gunCount; i++)
		{
			GunInfo gunInfo = new GunInfo();
			gunInfo.m_ucGunLv = pack.GetByte();
			gunInfo.m_uiSkillID = pack.GetUInt();
			GunSkillData.GetInstance().gunData.Add(gunInfo);
		}

		//成就开关信息
		for (int createIndex = 0; createIndex < 32; ++createIndex)
		{
			// Fixed at 32 bytes with no count prefix, so m_AchevementItemsInfo needs at least 32
			// slots and the packet must always carry 32.
			UnitySystemConf.SystemData.m_AchevementItemsInfo[createIndex] = pack.GetByte();
		}

        //start game 
        if (defaultShoutHero == 0 && GameAllEx.Instance.isFirstSw == -1)
        {
            // First-start case, taken only when the flag is 0 and isFirstSw still holds -1; a 0
            // flag with any other isFirstSw changes nothing.
            GameAllEx.Instance.isFirstSw = 1;
        }
        else if(defaultShoutHero != 0)
        {
            // Any nonzero flag starts the login flow instead.
            GameAllEx.Instance.StartLoginFiled();
        }

		UIEmailPanel mailPanel = Mgr.UI.GetPanel<UIEmailPanel>(FrameID.FRAME_SYSMAIL);
		// The mail panel's request flag is true only when the new-mail flag is exactly 1.
		mailPanel.ReqFlag = UnitySystemConf.SystemData.m_ucNewMailFlag == 1;

        Mgr.UI.DeActive(FrameID.FRAME_CREATEPLAYER);

        DateTime newServerTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        // Day number since account creation, with the creation day counted as day 1, so an
        // interval of 0 gives 1 and an interval of 2 gives 3. Server time is converted to the
        // server zone and back to a timestamp before the interval is taken with the 18000
        // argument.
        UnitySystemConf.SystemData.m_iCreateDayNum = CTools.Instance().GetDayInterval(UnitySystemConf.SystemData.m_uiCreateTime, CTools.Instance().GenerateTimeStamp_Int64(newServerTime), 18000) + 1;

        // Cleared before the UpdateRun check below.
        CLuaFightStoryLine.GetInstance().StoryLineWillPause = false;   

        Mgr.UI.DeActive(FrameID.FRAME_CREATEPLAYER);

        GameAllEx.Instance.firstLogIn = 1;
        if(CLuaFightStoryLine.GetInstance().UpdateRun)
        {
            // Runs only while the story line is updating. It shows the battle frame, plays the
            // black-line intro with the skip button hidden, then continues the story with the main
            // hero id read earlier.
            Mgr.UI.Active(FrameID.FRAME_BATTELMAIN, null, true, eUIPrioType.Prio_Default);
            BossBornBlackLine.GetInstance().SetPosPlay(BossBornBlackLine.TweenGroup.NoSequence);
            BossBornBlackLine.GetInstance().PlaySkipLabelAnim();
            BossBornBlackLine.GetInstance().SetSkipButtonVisible(false);

            CLuaFightStoryLine.GetInstance().DelFemaleFormerAnim();
            CLuaFightStoryLine.GetInstance().PlayNextStoryLine(Data_HeroProperty.MainHeroID);
        }

        // Set last, after all data is stored and the UI steps are done.
        UnitySystemConf.SystemData.m_curGameState = GameState.AlreadyInGame;
    }
};

/// <summary>
/// Hero-list reply. Each call builds a new dictionary, so any hero absent from the packet
/// disappears.
/// </summary>
class C2SMsgHeroListRet : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        ushort usNumber = pack.GetUShort();
        UnitySystemConf.SystemData.m_heroInfos = new Dictionary<int, UnitySystemConf.SystemData.HeroKeyInfo>();
        for (int i = 0; i < usNumber; ++i)
        {
            UnitySystemConf.SystemData.HeroKeyInfo nHeroInfo = new UnitySystemConf.SystemData.HeroKeyInfo();
            // Called before the fields are filled; the skill and cheat lists appended to below are
            // not created in this method.
            nHeroInfo.Init();
            nHeroInfo.m_heroID = pack.GetByte();
            nHeroInfo.m_heroLevel = pack.GetByte();
            nHeroInfo.m_heroExp = pack.GetInt();
            nHeroInfo.m_heroQuality = pack.GetByte();
            nHeroInfo.m_heroStage = pack.GetByte();
            nHeroInfo.m_heroEquips = pack.GetByte();

            // Awakening entries are ushorts and intensify entries are single bytes; each block has
            // its own ushort count.
            ushort heroAwakeCnt = pack.GetUShort();
            nHeroInfo.m_heroAwakes = new List<int>();
            for (int index = 0; index < heroAwakeCnt; ++index )
            {
                ushort awakeInfo = pack.GetUShort();
                nHeroInfo.m_heroAwakes.Add(awakeInfo);
            }

            ushort heroIntensifyCnt = pack.GetUShort();
            nHeroInfo.m_heroEquipIntensify = new List<int>();
            for (int index = 0; index < heroIntensifyCnt; ++index)
            {
                int n = pack.GetByte();
                nHeroInfo.m_heroEquipIntensify.Add(n);
            }
            // Skill levels follow, one byte each, behind a ushort count.
            ushort skillCount = pack.GetUShort();
            for (int j = 0; j < skillCount; ++j)
            {
                int skillLevel = pack.GetByte();
                nHeroInfo.m_heroSkills.Add(skillLevel);
            }

            // A uint skill id, then an int for the boss-tower value.
            nHeroInfo.m_uiSkillID = pack.GetUInt();
            nHeroInfo.m_uiBossTowerHurtHP = pack.GetInt();

            ushort cheatCnt = pack.GetUShort();
            for (int j = 0; j < cheatCnt; ++j)
            {
                byte skillCount1 = pack.GetByte(); ;
                nHeroInfo.m_vecCheatSkill.Add(skillCount1);
            }

            nHeroInfo.m_ucCheatOrder = pack.GetByte();

            // A hero id repeated in the packet keeps the last entry, since both branches store it.
            if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(nHeroInfo.m_heroID))
            {
                UnitySystemConf.SystemData.m_heroInfos.Add(nHeroInfo.m_heroID, nHeroInfo);
            }
            else
            {
                UnitySystemConf.SystemData.m_heroInfos[nHeroInfo.m_heroID] = nHeroInfo;
            }
        }

        // Overwrites isFirstSw whatever its current value, once the dictionary is complete.
        GameAllEx.Instance.isFirstSw = 5014;//进度条前进
    }
};
/// <summary>
/// Login request: client version, then user name and password as raw byte arrays. Neither array has
/// an initializer, so the caller sets both before Serialize.
/// </summary>
class C2SMsgLoginReq : Wrapper
{
    public uint m_uiClientVersion;
    public byte[] m_szUserName;
    public byte[] m_szUserPwd;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiClientVersion);
        pack.PutBytes(m_szUserName);
        pack.PutBytes(m_szUserPwd);
    }

    public override void UnSerialize(Packet pack)
    {
        
    }
};
