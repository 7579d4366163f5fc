/*
 * Client messages for the union group battle. Each request writes its fields to a Packet, and each
 * response reads the server's fields back in a fixed order. A battle runs in this order: request
 * opponents, which fills m_PlayerInfosB_Simple by slot; a start request naming an opponent index
 * and lineup, which fills Competitor; an end request with the win flag, lineup and verifyinfo;
 * then an end response with the points. Several responses write straight into shared
 * UnitySystemConf.SystemData instead of their own fields. Any read out of step with the stream
 * shifts every field after it.
 */
using System;
using System.Collections.Generic;
using System.Text;


/// <summary>
/// CSMsgRequestGroupBattleOpponent
/// </summary>
class CSMsgRequestGroupBattleOpponent : Wrapper
{
    public CSMsgRequestGroupBattleOpponent()
    {
    }

    /// <summary>
    /// Writes nothing: the opponent request has no fields.
    /// </summary>
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// CSMsgResponseGroupBattleOpponent
/// </summary>
class CSMsgResponseGroupBattleOpponent : Wrapper
{
    //准备选择的对手信息  4个位置
    public Dictionary<int, PoolHeroDataDB_Simple> m_PlayerInfosB_Simple = new Dictionary<int, PoolHeroDataDB_Simple>();

    public CSMsgResponseGroupBattleOpponent()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    /// <summary>
    /// The layout is a ushort opponent count. Each opponent has group ID, group name, battle point,
    /// player fields and a byte hero count followed by four bytes per hero. Two global bytes follow
    /// the whole list. With a count of 4, entries land at keys 0, 1, 2 and 3.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        // The count is a ushort, and nothing here caps it at four slots.
        UInt16 size = pack.GetUShort();
        for (int i = 0; i < size; i++)
        {
            PoolHeroDataDB_Simple singleInfo = new PoolHeroDataDB_Simple();

            singleInfo.m_uiGroupID = pack.GetUInt();
            singleInfo.m_strGroupName = pack.GetString();
            singleInfo.m_uiGroupBattlePoint = pack.GetUInt();

            singleInfo.m_uiAccountID = pack.GetUInt();
            singleInfo.m_szSrcName = pack.GetString();
            singleInfo.m_ucHeadID = pack.GetByte();
            singleInfo.m_ucFrameID = pack.GetByte();
            singleInfo.m_ucLevel = pack.GetByte();
            singleInfo.m_ucCommandLv = pack.GetByte();
            singleInfo.m_uiPower = pack.GetUInt();
            singleInfo.m_ucPetID = pack.GetByte();
            singleInfo.m_ucPetLv = pack.GetByte();
            singleInfo.m_ucVIPLv = pack.GetByte();
            singleInfo.m_ucGunID = pack.GetByte();
            singleInfo.m_ucGunLv = pack.GetByte();
            // The hero count is a single byte, so at most 255 heroes of four bytes each.
            byte heroInfoSize = pack.GetByte();
            for (int j = 0; j < heroInfoSize; j++)
            {
                UnitySystemConf.SystemData.HeroInfo_Simple heroInfo = new UnitySystemConf.SystemData.HeroInfo_Simple();
                heroInfo.m_heroID    = pack.GetByte();
                heroInfo.m_heroLevel = pack.GetByte();
                heroInfo.m_heroQuality   = pack.GetByte();
                heroInfo.m_heroStage = pack.GetByte();
                // 去重
                if (!singleInfo.m_heroInfos.ContainsKey(heroInfo.m_heroID))
                {
                    // All four bytes of a duplicate hero ID are already read, which keeps the
                    // stream aligned. Only the first hero with each ID is kept.
                    singleInfo.m_heroInfos.Add(heroInfo.m_heroID, heroInfo);
                }
            }

            // The key i is new on each pass. The check only skips an entry when this object's
            // dictionary already holds that slot from an earlier UnSerialize; the old entry then
            // stays.
            if (!m_PlayerInfosB_Simple.ContainsKey(i))
            {
                m_PlayerInfosB_Simple.Add(i, singleInfo);
            }
        }

        // These two bytes come after the whole opponent list. They are stored globally, not on
        // this message.
        UnitySystemConf.SystemData.m_ucGroupBattleReportFlag    = pack.GetByte();
        UnitySystemConf.SystemData.m_ucGroupBattleMultiple      = pack.GetByte();
    }
}

/// <summary>
/// CCSMsgRequestGroupBattleEnd
/// </summary>
class CCSMsgRequestGroupBattleEnd : Wrapper
{
    public byte m_ucWin;        //自己是否胜利
    public byte m_ucGunID;      //我攻防都用的枪ID（怪物的攻防枪ID一样）
    public byte m_ucHeroNum;    //我攻防阵型的个数  
    public byte[] m_arrHeros;   //攻防都是用的同一个指针，不同的size，申请的变量
	public ClientVerifyInfo verifyinfo = null;


    public CCSMsgRequestGroupBattleEnd()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucWin);
        pack.PutByte(m_ucGunID);
        pack.PutByte(m_ucHeroNum);
        // Only the first m_ucHeroNum entries are written, so m_arrHeros must hold at least that
        // many or indexing throws IndexOutOfRangeException.
        for (int i = 0; i < m_ucHeroNum; i++)
        {
            pack.PutByte(m_arrHeros[i]);
        }
        
		// verifyinfo starts out null and must be assigned before Serialize. Its data follows the
		// hero bytes.
		this.verifyinfo.Pack(ref pack);

    }

    public override void UnSerialize(Packet pack)
    {

    }

}


/// <summary>
/// CSMsgReqGroupBattleChangeDef
/// </summary>
class CSMsgReqGroupBattleChangeDef : Wrapper
{
    public byte m_ucPetID;
    public byte m_ucGunID;
    /// <summary>
    /// A fixed lineup of 18 slots.
    /// </summary>
    public byte[] m_arrHeros = new byte[18];

    public CSMsgReqGroupBattleChangeDef()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucPetID);
        pack.PutByte(m_ucGunID);
        // All 18 bytes are always written, empty slots included, so the body is 2 + 18 = 20 bytes.
        for (int i = 0; i < 18; i++)
        {
            pack.PutByte(m_arrHeros[i]);
        }
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// CSMsgResGroupBattleChangeDef
/// </summary>
class CSMsgResGroupBattleChangeDef : Wrapper
{
    public byte m_ucResult;

    public CSMsgResGroupBattleChangeDef()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }
}

/// <summary>
/// CSMsgRequestGroupBattleStart
/// </summary>
class CSMsgRequestGroupBattleStart : Wrapper
{
    public byte  m_ucIndex;         //对手下标
    public byte  m_ucHeroNum;
    public byte[] m_arrHeros;
    
    public CSMsgRequestGroupBattleStart()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucIndex);
        pack.PutByte(m_ucHeroNum);
        // As in the end request, m_arrHeros must have at least m_ucHeroNum entries.
        for (int i = 0; i < m_ucHeroNum; i++)
        {
            pack.PutByte(m_arrHeros[i]);
        }
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// CSMsgResponseGroupBattleStart
/// </summary>
class CSMsgResponseGroupBattleStart : Wrapper
{
    /// <summary>
    /// These counts fix how many bytes each competitor hero record takes in UnSerialize. Changing
    /// one shifts every read after it.
    /// </summary>
    public static int MAX_RELATION_COUNT = 3;
    public static int MAX_AURA_NUM = 4;
	public static int MAX_GRID_NUM = 5;
	public static int MAX_SKILL_NUM = 4;
	public static byte HERO_VERSION = 1;
	public static byte SHOW_VERSION = 2;
	public static byte Hero_CHEATSNUM = 18;

    public PoolHeroDataDB Competitor = new PoolHeroDataDB();//对手的具体信息，进入战斗才收到
    
    public CSMsgResponseGroupBattleStart()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    /// <summary>
    /// Layout: account ID, name, then ten single bytes for head, frame, level, command level, pet,
    /// pet level, pet aura, gun, gun level and gun master level. Next comes a byte hero count. Each
    /// hero record is 40 bytes: ID, level, 4-byte exp, quality, stage and equips (9), 5 intensify
    /// bytes, 4 skill bytes, 3 relation bytes, 18 cheat bytes and 1 order byte. Then come a byte
    /// treasure count with that many bytes, and a 13-byte fashion block.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        this.Competitor.m_uiAccountID = pack.GetUInt();
        this.Competitor.m_szSrcName = pack.GetString();
        this.Competitor.m_ucHeadID = pack.GetByte();
        this.Competitor.m_ucFrameID = pack.GetByte();
        this.Competitor.m_ucLevel = pack.GetByte();
        this.Competitor.m_ucCommandLv = pack.GetByte();
        this.Competitor.m_ucPetID = pack.GetByte();
        this.Competitor.m_ucPetLv = pack.GetByte();
        this.Competitor.m_ucPetAuraLv = pack.GetByte();
        this.Competitor.m_ucGunID = pack.GetByte();
        this.Competitor.m_ucGunLv = pack.GetByte();
        this.Competitor.m_ucGunMasterLv = pack.GetByte();
        byte heroInfoSize = pack.GetByte();
        for (int j = 0; j < heroInfoSize; j++)
        {
            UnitySystemConf.SystemData.HeroKeyInfo heroInfo = new UnitySystemConf.SystemData.HeroKeyInfo();
            // Init runs first. The relation array and cheat list used below are not allocated in
            // this method.
            heroInfo.Init();
            heroInfo.m_heroID         = pack.GetByte();
            heroInfo.m_heroLevel      = pack.GetByte();
            heroInfo.m_heroExp        = (int)pack.GetUInt();
            heroInfo.m_heroQuality    = pack.GetByte();
            heroInfo.m_heroStage      = pack.GetByte();
            heroInfo.m_heroEquips     = pack.GetByte();
			int gridsize = MAX_GRID_NUM;
			heroInfo.m_heroEquipIntensify = new List<int>();
			for(int i = 0; i < gridsize; ++i)
			{
				int c = (int)pack.GetByte();
				heroInfo.m_heroEquipIntensify.Add(c);
			}
			
			int skillsize = MAX_SKILL_NUM;
		    heroInfo.m_heroSkills = new List<int>();
			for(int i=0; i < skillsize; ++i)
			{
				int c = (int)pack.GetByte();
				heroInfo.m_heroSkills.Add(c);
			}
            for (int k = 0; k < MAX_RELATION_COUNT; k++)
            {
                // This writes by index, so m_ucRelationLevel needs at least MAX_RELATION_COUNT
                // elements.
                heroInfo.m_ucRelationLevel[k] = pack.GetByte();
            }

            for (int i = 0; i < Hero_CHEATSNUM; i++)
            {
                byte selectStatus = pack.GetByte();
                // This appends, so each hero gains Hero_CHEATSNUM entries from this message.
                heroInfo.m_vecCheatSkill.Add(selectStatus);
            }
           
            heroInfo.m_ucCheatOrder = pack.GetByte();

            // The 40 bytes of a duplicate hero ID are still consumed, but that record is dropped
            // and the first one kept.
            if (!this.Competitor.m_heroInfos.ContainsKey(heroInfo.m_heroID))
            {
                this.Competitor.m_heroInfos.Add(heroInfo.m_heroID, heroInfo);
            }
        }
		// A byte count of treasure IDs, each one byte, appended to m_vecTreasure.
		byte earingsize = pack.GetByte();
		for(int i = 0; i < earingsize; ++i)
		{
			byte earing = pack.GetByte();
			this.Competitor.m_vecTreasure.Add(earing);
		}
		
		this.Competitor.m_stFashion.m_ucFashionID = pack.GetByte();
		this.Competitor.m_stFashion.m_uiHaveFashion = pack.GetUInt();
        // Always four random attribute values, each a ushort: 8 bytes after the fashion ID byte
        // and the uint owned-fashion value.
        this.Competitor.m_stFashion.m_vecRandAttr = new ushort[4];
		for(int i = 0; i < 4; ++i)
		{
			this.Competitor.m_stFashion.m_vecRandAttr[i] = pack.GetUShort();
		}
    }
}

/// <summary>
/// CSMsgResponseGroupBattleEnd
/// </summary>
class CSMsgResponseGroupBattleEnd : Wrapper
{

	//战斗胜利
	//战斗失败
	//超时(保证战斗双方等待逻辑复杂度相同)
	//玩家没有英雄
	//玩家攻击目标阵型不对
	public enum emMultiPVPEnd
	{
		MPE_Win = 1,
		MPE_Failed = 2,
		MPE_TimeOut = 3,
		MPE_NoHero = 4,
		MPE_WrongTarget = 5,
	}


    public byte      m_ucIndex;          //对手下标
    public byte      m_ucWin;            //自己是否胜利
    public uint    m_uiExtraPointAdd;  // 本场获取的额外的战场积分
    public uint       m_uiTotalPoint;     // 联盟总分(下发玩家得到战场积分后，联盟总分最终值)

    public CSMsgResponseGroupBattleEnd()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    /// <summary>
    /// The body is exactly 10 bytes: index, win flag, then two uints.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_ucIndex           = pack.GetByte();
        m_ucWin             = pack.GetByte();
        m_uiExtraPointAdd   = pack.GetUInt();
        m_uiTotalPoint      = pack.GetUInt();
    }
}


//--------------------NEW---------------------

/// <summary>
/// CSMsgReqBuyGroupBattle
/// </summary>
class CSMsgReqBuyGroupBattle : Wrapper
{


    public CSMsgReqBuyGroupBattle()
    {
    }

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
    }

}

/// <summary>
/// CSMsgResBuyGroupBattle
/// </summary>
class CSMsgResBuyGroupBattle : Wrapper
{
    public byte m_ucResult;

    public CSMsgResBuyGroupBattle()
    {
    }

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        // A single result byte; this class reads nothing else.
        m_ucResult    = pack.GetByte();
    }
}

/// <summary>
/// CSMsgReqGroupBattleInfo
/// </summary> 
class CSMsgReqGroupBattleInfo : Wrapper
{

    public CSMsgReqGroupBattleInfo()
    {
    }

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// CSMsgResGroupBattleInfo
/// </summary>
class CSMsgResGroupBattleInfo : Wrapper
{

    public CSMsgResGroupBattleInfo()
    {
    }

    public override void Serialize(Packet pack)
    {

    }

    /// <summary>
    /// Reads 18 defence hero bytes, gun, pet, a uint base point, a signed extra point, a uint
    /// total, then battle count and bought count. Everything goes into the shared m_UnionPVPInfo,
    /// so this object keeps no fields of its own.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        for (int i = 0; i < 18; i++)
        {
            UnitySystemConf.SystemData.m_UnionPVPInfo.ucDefHero[i] = pack.GetByte();
        }
        UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucGunID         = pack.GetByte();
        UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucPetID         = pack.GetByte();
        // The current defence pet starts out equal to the pet the server reports.
        UnitySystemConf.SystemData.m_CurUnionPVPDefPetID            = UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucPetID;
        UnitySystemConf.SystemData.m_UnionPVPInfo.m_uiBasePoint     = pack.GetUInt();
        // The extra point is signed, unlike the base and total points, so it may be negative.
        UnitySystemConf.SystemData.m_UnionPVPInfo.m_iExtraPoint     = pack.GetInt();
        UnitySystemConf.SystemData.m_UnionPVPInfo.m_uiTotalPoint    = pack.GetUInt();
        UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucBattleNum     = pack.GetByte();
        UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucBattleBuyNum  = pack.GetByte();
    }
}

/// <summary>
/// CSMsgReqOpenFunctionInfo
/// </summary>
class CSMsgReqOpenFunctionInfo : Wrapper
{
    public CSMsgReqOpenFunctionInfo()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
