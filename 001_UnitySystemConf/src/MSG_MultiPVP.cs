/*
 * Message classes for the multi-player arena: ending a fight, fetching opponents, starting a fight
 * and editing the line-up. Requests write hero ids as a byte count followed by that many bytes.
 * Replies read opponents either as short summaries kept by list position or as one full competitor
 * record with per-hero equipment, skills, relations and cheat slots. The opponent reply also
 * refreshes the shared remaining-attempt counters in UnitySystemConf.SystemData.
 */
using System.Collections.Generic;

//////////////////////////////////////////////////////////////////////////
// 
//发送对战结果请求
class CCSMsgRequestMultiPvpEnd : Wrapper
{
    public byte m_ucWin;
    public byte m_ucHeroNum;
    public byte[] m_arrHeros;

    public ClientVerifyInfo verifyinfo;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucWin);
        pack.PutByte(m_ucHeroNum);

        // Writes exactly m_ucHeroNum entries, so m_arrHeros must hold at least that many or
        // indexing throws. With a count of zero, only the two leading bytes come before the verify
        // info.
        for (int i = 0; i < m_ucHeroNum; ++i)
        {
            pack.PutByte(m_arrHeros[i]);
        }

        // The verify info is appended last, after the hero bytes.
        verifyinfo.Pack(ref pack);
    }

    public override void UnSerialize(Packet pack)
    {

    }
};

//	
///////////////////////////////////////////////////////////////////////////
// 
// 6	发送对战对手请求
class CSMsgRequestMultiPvpOpponent:Wrapper 
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {

    }
}

//7	发送对战对手回应
class CSMsgResponseMultiPvpOpponent:Wrapper 
{	
    //对手信息
    public Dictionary<int,PoolHeroDataDB_Simple>m_PlayerInfosB_Simple=new Dictionary<int,PoolHeroDataDB_Simple>();


    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        // Each opponent is keyed by its position in the reply (0, 1, 2 ...), not by account id, so
        // callers look opponents up by slot.
        System.UInt16 uNum = pack.GetUShort();
        for (int i = 0; i < uNum; i++)
        {
            PoolHeroDataDB_Simple PoolInfo = new PoolHeroDataDB_Simple();
            PoolInfo.m_uiAccountID = pack.GetUInt();
            PoolInfo.m_szSrcName = pack.GetString();
            PoolInfo.m_ucHeadID = pack.GetByte();
            PoolInfo.m_ucFrameID = pack.GetByte();
            PoolInfo.m_ucLevel = pack.GetByte();
            PoolInfo.m_ucCommandLv = pack.GetByte();
            PoolInfo.m_uiPower = pack.GetUInt();
            PoolInfo.m_ucPetID = pack.GetByte();
            PoolInfo.m_ucPetLv = pack.GetByte();
            PoolInfo.m_ucVIPLv = pack.GetByte();
            PoolInfo.m_ucGunID = pack.GetByte();
            PoolInfo.m_ucGunLv = pack.GetByte();

	        byte HeroNum = pack.GetByte();
            for (int j = 0; j < HeroNum; j++)
            {
                UnitySystemConf.SystemData.HeroInfo_Simple heroinfo = new UnitySystemConf.SystemData.HeroInfo_Simple();
                heroinfo.m_heroID = pack.GetByte();
                heroinfo.m_heroLevel = pack.GetByte();
                heroinfo.m_heroQuality = pack.GetByte();
                heroinfo.m_heroStage = pack.GetByte();
                // A repeated hero id within one opponent is still read off the packet, but only
                // the first copy is kept.
                if (!PoolInfo.m_heroInfos.ContainsKey(heroinfo.m_heroID))
                {
                    PoolInfo.m_heroInfos.Add(heroinfo.m_heroID, heroinfo);
                }
            }

            if (!m_PlayerInfosB_Simple.ContainsKey(i))
            {
                m_PlayerInfosB_Simple.Add(i, PoolInfo);
            }

		    // The has-fight byte follows the hero list; only the value 1 counts as true.
		    bool _hasfight = (pack.GetByte()==1)?true:false;
		    PoolInfo.m_bHasFight = _hasfight;
        }

        // After all opponents come the remaining-attempt count and the reward record byte; the
        // count is copied into m_PVPInfo.ucRestNum as well.
        UnitySystemConf.SystemData.m_ucRestNum = pack.GetByte();
        UnitySystemConf.SystemData.m_ucGetRewardRecord = pack.GetByte();
        UnitySystemConf.SystemData.m_PVPInfo.ucRestNum = UnitySystemConf.SystemData.m_ucRestNum;
    }
};

// 10	对战请求
class CSMsgRequestMultiPvpStart : Wrapper
{
    public byte m_ucIndex;
    public byte m_ucHeroNum;
    public byte[] m_arrHeros;

    public override void Serialize(Packet pack)
    {
        // Same layout as the end request minus the verify info: target index, hero count, then
        // m_ucHeroNum hero bytes.
        pack.PutByte(m_ucIndex);
        pack.PutByte(m_ucHeroNum);
        for (int i = 0; i < m_ucHeroNum; ++i)
        {
            pack.PutByte(m_arrHeros[i]);
        }
    }

    public override void UnSerialize(Packet pack)
    {

    }
}
    
// 11	对战响应
class CSMsgResponseMultiPvpStart:Wrapper {
    /// <summary>
    /// The relation, grid, skill and cheat counts in this block fix how many bytes each hero entry
    /// consumes on the wire, so changing any of them shifts every later field.
    /// </summary>
    public static int  MAX_RELATION_COUNT     =  3;                                         //装备缘分的最大数量
    public static int MAX_AURA_NUM = 4;										 //宠物光环数量
    public static int MAX_GRID_NUM = 5;
    public static int  MAX_SKILL_NUM             =    4;                                         //装备技能的最大数量
    public static byte HERO_VERSION = 1;
    public static byte SHOW_VERSION = 2;													//展示数据的版本
    /// <summary>
    /// This reply reads 20 cheat bytes per hero, while the PVP enter and get replies read 18.
    /// </summary>
    public static byte Hero_CHEATSNUM     =    20;	//秘籍数量上限
	
    public  PoolHeroDataDB Competitor=new PoolHeroDataDB();                                //对手

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        Competitor.m_uiAccountID = pack.GetUInt();
        Competitor.m_szSrcName = pack.GetString();
        Competitor.m_ucHeadID = pack.GetByte();
        Competitor.m_ucFrameID = pack.GetByte();
        Competitor.m_ucLevel = pack.GetByte();
        Competitor.m_ucCommandLv = pack.GetByte();

        Competitor.m_ucPetID = pack.GetByte();
        Competitor.m_ucPetLv = pack.GetByte();
        Competitor.m_ucPetAuraLv = pack.GetByte();

        Competitor.m_ucGunID = pack.GetByte();
        Competitor.m_ucGunLv = pack.GetByte();
        Competitor.m_ucGunMasterLv = pack.GetByte();

        // Per hero: id, level, a 32-bit experience, quality, stage and equip byte, then fixed runs
        // of 5 intensify bytes, 4 skill bytes, 3 relation levels and 20 cheat bytes, ending with
        // the cheat order byte, for 42 bytes each.
        byte HeroNum = pack.GetByte();
        for (int i = 0; i < HeroNum; i++)
        {
            UnitySystemConf.SystemData.HeroKeyInfo heroinfo = new UnitySystemConf.SystemData.HeroKeyInfo();
            heroinfo.Init();

            heroinfo.m_heroID = pack.GetByte();
            heroinfo.m_heroLevel = pack.GetByte();
            heroinfo.m_heroExp = (int)pack.GetUInt();
            heroinfo.m_heroQuality = pack.GetByte();
            heroinfo.m_heroStage = pack.GetByte();
            heroinfo.m_heroEquips = pack.GetByte();

            int nIDNum = MAX_GRID_NUM;
            heroinfo.m_heroEquipIntensify = new List<int>();
            for (int j = 0; j < nIDNum; j++)
            {
                int nID = pack.GetByte();
                heroinfo.m_heroEquipIntensify.Add(nID);
            }

            int nSkillNum = MAX_SKILL_NUM;
            heroinfo.m_heroSkills = new List<int>();
            for (int j = 0; j < nSkillNum; j++)
            {
                int nID = pack.GetByte();
                heroinfo.m_heroSkills.Add(nID);
            }

            for (int j = 0; j < MAX_RELATION_COUNT; j++)
            {
                // m_ucRelationLevel is written by index, so it needs at least MAX_RELATION_COUNT
                // slots here, otherwise indexing throws.
                heroinfo.m_ucRelationLevel[j] = pack.GetByte();
            }

            for (int j = 0; j < Hero_CHEATSNUM; j++)
            {
                byte cheat_skillid = pack.GetByte();
                heroinfo.m_vecCheatSkill.Add(cheat_skillid); 
            }

            heroinfo.m_ucCheatOrder = pack.GetByte();

            if (!Competitor.m_heroInfos.ContainsKey(heroinfo.m_heroID))
            {
                Competitor.m_heroInfos.Add(heroinfo.m_heroID, heroinfo);
            }
        }
        // Treasures are a byte count followed by that many bytes, appended to the competitor's
        // list.
        byte treasureNum = pack.GetByte();
        for (int i = 0; i < treasureNum; i++)
        {
            Competitor.m_vecTreasure.Add(pack.GetByte());
        }

        //时装信息
        Competitor.m_stFashion.m_ucFashionID = pack.GetByte();
        Competitor.m_stFashion.m_uiHaveFashion = pack.GetUInt();
        // A fresh four-element array is allocated before the four unsigned-short random attributes
        // are read into it.
        Competitor.m_stFashion.m_vecRandAttr = new System.UInt16[4];
        for (int i = 0; i < 4; ++i)
        {
            Competitor.m_stFashion.m_vecRandAttr[i] = pack.GetUShort();
        }
    }
};

// 12	对战结果
class CSMsgResponseMultiPvpEnd:Wrapper {
    public enum emMultiPVPEnd
    {
        MPE_Win         = 1,                                        //胜利
        MPE_Failed        = 2,
        MPE_TimeOut       = 3,                                        //request中的超时结果会重发request，response中的超时为数据错误
        MPE_NoHero        = 4,
        MPE_WrongTarget   = 5,                                        //选中的目标错误（可能已经挑战过了）
    };

    public byte m_ucIndex;
    public byte m_ucWin;

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        // The reply carries the target index first and the win byte second.
        m_ucIndex = pack.GetByte();
        m_ucWin = pack.GetByte();
    }
};

// 15	编辑多人竞技场阵位响应
class CSMsgResponseEditMultiPvpHero:Wrapper 
{
    public byte m_ucResult;

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        // The reply is a single result byte; the edited line-up itself is not echoed.
        m_ucResult = pack.GetByte();
    }
}
