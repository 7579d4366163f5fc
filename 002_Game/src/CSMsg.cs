/*
 * Defines client-server messages for group point rewards, group rankings and a final-stage team
 * contest. Every class derives from Wrapper and overrides Serialize and UnSerialize on a Packet.
 * Request classes fill public fields and write them in Serialize, and leave UnSerialize empty.
 * Response classes read their fields back in UnSerialize and leave Serialize empty. Reads are
 * sequential, so the order and width of each Put or Get call is the wire layout, and one skipped
 * or extra read shifts every later field. Variable-length parts arrive as a count followed by that
 * many entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using GameFramework;
using Module.Log;
using Network;
using TABLE;
using ComponentAbout;
/// <summary>
/// 军团点位奖励领取
/// </summary>
public class CSMsgReqGetGBPointReward : Wrapper
{
    /// <summary>
    /// Written as the whole request body; the matching result class reads back a result byte and
    /// then an index byte.
    /// </summary>
    public byte m_ucIndex;
    public override void UnSerialize(Packet pack)
    {
    }
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucIndex);
    }
}
/// <summary>
/// 军团点位奖励领取结果
/// </summary>
public class CSMsgResGetGBPointReward : Wrapper
{
    public byte m_ucResult;
    public byte m_ucIndex;
    public override void UnSerialize(Packet pack)
    {
        // Result is read before the index, matching the order the bytes arrive; swapping these two
        // reads would exchange the values.
        m_ucResult = pack.GetByte();
        m_ucIndex = pack.GetByte();
    }
    public override void Serialize(Packet pack)
    {
    }
}
/// <summary>
/// 军团排名请求
/// </summary>
class CSMsgReqGetGroupRank : Wrapper
{
    public byte m_ucType;
    public override void UnSerialize(Packet pack)
    {
    }
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucType);
    }
}
/// <summary>
/// 军团排名返回
/// </summary>
class CCSMsgResponseGetGroupRank : Wrapper
{
    /// <summary>
    /// Numbered rank categories, with 0 kept for the unknown case.
    /// </summary>
    public enum GroupRankType
    {
        eGRNT_Unkonw = 0,
        /// <summary>
        /// 点数排名
        /// </summary>
        eGRNT_Point = 1,
        /// <summary>
        /// 等级排名
        /// </summary>
        eGRNT_Lv = 2,
        /// <summary>
        /// 战力排名
        /// </summary>
        eGRNT_War = 3,
    }
    public byte m_ucType;
    public uint m_uiSelfVal;
    public List<GroupSimpleInfo> m_vecGroupSimpleInfos = new List<GroupSimpleInfo>();
    /// <summary>
    /// Reads the rank type byte, the caller's own value as a uint, then a ushort count and that
    /// many entries. For a count of 3, three GroupSimpleInfo reads follow the count back to back. A
    /// count of 0 adds nothing. Entries are appended to the list created at construction, so a
    /// second call on the same instance adds to the earlier ones.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_ucType = pack.GetByte();
        m_uiSelfVal = pack.GetUInt();
        UInt16 uiGroupNum = pack.GetUShort();
        for (int i = 0; i < uiGroupNum; ++i)
        {
            GroupSimpleInfo groupSimpleInfo = new GroupSimpleInfo();
            // The loop relies on UnSerializeRank leaving the packet positioned at the start of the
            // next entry.
            groupSimpleInfo.UnSerializeRank(pack);
            m_vecGroupSimpleInfos.Add(groupSimpleInfo);
        }
    }
    public override void Serialize(Packet pack)
    {
    }
}
/// <summary>
/// 给军团长报名
/// </summary>
class CSMsgReqFinalGetMyTeam : Wrapper
{
    /// <summary>
    /// Neither method touches the packet, so this request has no body.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
    }

    public override void Serialize(Packet pack)
    {
    }
}
/// <summary>
/// 给军团长报名
/// </summary>
class CSMsgReqFinalGetAllTeam : Wrapper
{
    public override void UnSerialize(Packet pack)
    {
    }

    public override void Serialize(Packet pack)
    {
    }
}
/// <summary>
/// 给军团长提交
/// </summary>
class CSMsgReqFinalCommitMyTeam : Wrapper
{
    /// <summary>
    /// Created at construction so callers can fill it before sending; Serialize hands the whole
    /// body to its SerializeTeamClient.
    /// </summary>
    public CUnionPvpFinalData.CFinalTeamData m_TeamData = new CUnionPvpFinalData.CFinalTeamData();
    public override void UnSerialize(Packet pack)
    {}

    public override void Serialize(Packet pack)
    {
        m_TeamData.SerializeTeamClient(pack);
    }
}
/// <summary>
/// 报名结果
/// </summary>
class CSMsgResFinalSignTeam : Wrapper
{
    public byte m_ucResult;

    public override void UnSerialize(Packet pack)
    {
        // A single result byte is the whole body.
        m_ucResult = pack.GetByte();
    }
    public override void Serialize(Packet pack)
    {
    }
}
/// <summary>
/// 请求种族排名
/// </summary>
class CSMsgReqFinalPos:Wrapper
{
    public byte m_ucType;
    public override void UnSerialize(Packet pack)
    {
    }
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucType);
    }
}
/// <summary>
/// 请求排
/// </summary>
class CSMsgReqFinalDispTeam : Wrapper
{
    public uint m_uiAccountID;
    public byte m_ucTeamID;
    public byte m_ucAreaIndex;
    public byte m_ucPosIndex;

    public override void UnSerialize(Packet pack)
    {
    }
    /// <summary>
    /// Layout is the account ID as a uint followed by team, area and position bytes;
    /// CSMsgResFinalDispTeam reads the same four fields in this order.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiAccountID);
        pack.PutByte(m_ucTeamID);
        pack.PutByte(m_ucAreaIndex);
        pack.PutByte(m_ucPosIndex);
    }
}
class CSMsgResFinalDispTeam : Wrapper
{
    public uint m_uiAccountID;
    public byte m_ucTeamID;
    public byte m_ucAreaIndex;
    public byte m_ucPosIndex;

    /// <summary>
    /// Mirrors the placement request field for field: uint account ID, then team, area and position
    /// bytes.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_uiAccountID = pack.GetUInt();
        m_ucTeamID = pack.GetByte();
        m_ucAreaIndex = pack.GetByte();
        m_ucPosIndex = pack.GetByte();
    }
    public override void Serialize(Packet pack)
    {
    }
}
/// <summary>
/// 请求取消
/// </summary>
class CSMsgReqFinalCancelTeam : Wrapper
{
    public uint m_uiAccountID;
    public byte m_ucTeamID;
    public byte m_ucAreaIndex;
    public byte m_ucPosIndex;
    public override void UnSerialize(Packet pack)
    {
    }
    /// <summary>
    /// Same four-field layout as the placement request: uint account ID, then team, area and
    /// position bytes.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiAccountID);
        pack.PutByte(m_ucTeamID);
        pack.PutByte(m_ucAreaIndex);
        pack.PutByte(m_ucPosIndex);
    }
}

class CSMsgResFinalCancelTeam : Wrapper
{
    public uint m_uiAccountID;
    public byte m_ucTeamID;
    public byte m_ucAreaIndex;
    public byte m_ucPosIndex;
    public override void UnSerialize(Packet pack)
    {
        // Reads the cancellation back in the same order the request wrote it.
        m_uiAccountID = pack.GetUInt();
        m_ucTeamID = pack.GetByte();
        m_ucAreaIndex = pack.GetByte();
        m_ucPosIndex = pack.GetByte();
    }
    public override void Serialize(Packet pack)
    {
    }
}
class CSMsgReqFinalDispRole : Wrapper
{
    public uint m_uiDispAccountID;
    public byte m_ucAreaIndex;
    public byte m_ucPosIndex;
    public override void UnSerialize(Packet pack)
    {
    }
    /// <summary>
    /// Account ID first, then area and position; unlike the team messages there is no team byte.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiDispAccountID);
        pack.PutByte(m_ucAreaIndex);
        pack.PutByte(m_ucPosIndex);
    }
}

class CSMsgResFinalDispRole : Wrapper
{
    public uint m_uiDispAccountID;
    public byte m_ucAreaIndex;
    public byte m_ucPosIndex;
    public override void UnSerialize(Packet pack)
    {
        m_uiDispAccountID = pack.GetUInt();
        m_ucAreaIndex = pack.GetByte();
        m_ucPosIndex = pack.GetByte();
    }
    public override void Serialize(Packet pack)
    {
    }
}

class CSMsgReqFinalDispPower : Wrapper
{
    public uint m_uiDispPower;
    public byte m_ucAreaIndex;
    public override void UnSerialize(Packet pack)
    {
    }
    public override void Serialize(Packet pack)
    {
        // Power value as a uint, then the area index byte.
        pack.PutUInt(m_uiDispPower);
        pack.PutByte(m_ucAreaIndex);
    }
}

class CSMsgResFinalDispPower : Wrapper
{
    public uint m_uiDispPower;
    public byte m_ucAreaIndex;
    public override void UnSerialize(Packet pack)
    {
        m_uiDispPower = pack.GetUInt();
        m_ucAreaIndex = pack.GetByte();
    }
    public override void Serialize(Packet pack)
    {
    }
}

/// <summary>
/// Neither method touches the packet, so this request has no body.
/// </summary>
class CSMsgReqFinalKeyDispTeam : Wrapper
{
    public override void UnSerialize(Packet pack)
    {
    }
    public override void Serialize(Packet pack)
    {
    }
}

class CSMsgResFinalKeyDispTeam : Wrapper
{
    public byte m_ucResult;
    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }
    public override void Serialize(Packet pack)
    {
    }
}
class CCSMsgRequestFinalStart : Wrapper
{
   
    public byte m_ucAreaIndex;
    public byte m_ucPosIndex;
    public byte m_ucHeroNum;
    /// <summary>
    /// Hero IDs to send; only the first m_ucHeroNum entries are written.
    /// </summary>
    public List<byte> m_auHeroID = new List<byte>();

    public override void UnSerialize(Packet pack)
    {
    }
    /// <summary>
    /// The count written is m_ucHeroNum, not the list's Count, and the loop indexes the list up to
    /// that count. The list must therefore hold at least m_ucHeroNum entries, or the indexer throws
    /// ArgumentOutOfRangeException. With m_ucHeroNum = 3, the body is area, position, 3, then three
    /// ID bytes.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucAreaIndex);
        pack.PutByte(m_ucPosIndex);
        pack.PutByte(m_ucHeroNum);
        for (int i = 0; i < m_ucHeroNum; ++i)
        {
            pack.PutByte(m_auHeroID[i]);
        }
    }
}
class CCSMsgResFinalStart : Wrapper
{
    /// <summary>
    /// Fixed number of treasure bytes read for the competitor; the sender must supply exactly this
    /// many.
    /// </summary>
    private const int MAX_TREASURE_NUM = 16;
    public byte m_ucPosIndex;
    public uint m_uiDefGroupID;
    public PoolHeroDataDB Competitor = new PoolHeroDataDB();//正在战斗的人，比如怪是状态变化的
    public static int MAX_RELATION_COUNT = 3;//羁绊个数
    public static int MAX_AURA_NUM = 4;//光环个数
    public static int MAX_GRID_NUM = 5;//强化格子个数
    public static int MAX_SKILL_NUM = 4;//技能格子个数
    public static byte HERO_VERSION = 1;//英雄数据保存版本
    public static byte SHOW_VERSION = 2;//英雄外显版本
    /// <summary>
    /// MAX_GRID_NUM, MAX_SKILL_NUM, MAX_RELATION_COUNT and this field fix how many bytes each hero
    /// consumes in UnSerialize. They are public static rather than const, so changing one at
    /// runtime changes the layout expected for every hero.
    /// </summary>
    public static byte Hero_CHEATSNUM = 18;
    
    public override void Serialize(Packet pack)
    {
    }

    /// <summary>
    /// Reads the position index and defender group ID, then the competitor's profile, treasures,
    /// fashion, pet and gun data, and finally a byte count of heroes. Each hero takes 36 byte reads
    /// and one uint read. The treasure list and hero dictionary are appended to rather than
    /// cleared.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_ucPosIndex = pack.GetByte();
        m_uiDefGroupID = pack.GetUInt();
        Competitor.m_uiAccountID = pack.GetUInt();
        Competitor.m_szSrcName = pack.GetString();
        Competitor.m_ucHeadID = pack.GetByte();
        Competitor.m_ucFrameID = pack.GetByte();
        Competitor.m_ucLevel = pack.GetByte();
        Competitor.m_ucCommandLv = pack.GetByte();
        // This byte is read and discarded; it must still be consumed so the following fields line
        // up.
        pack.GetByte();
        Competitor.m_ucGunMasterLv = pack.GetByte();
        for (int i = 0; i < MAX_TREASURE_NUM; ++i)
        {
            Competitor.m_vecTreasure.Add(pack.GetByte());
        }
        Competitor.m_stFashion.m_ucFashionID = pack.GetByte();
        Competitor.m_stFashion.m_uiHaveFashion = pack.GetUInt();
        // A new four-slot array replaces any earlier one, and exactly four ushorts are read into
        // it.
        Competitor.m_stFashion.m_vecRandAttr = new UInt16[4];
        for (int j = 0; j < 4; ++j)
        {
            Competitor.m_stFashion.m_vecRandAttr[j] = pack.GetUShort();
        }
        Competitor.m_ucPetID = pack.GetByte();//宠物id
        Competitor.m_ucPetLv = pack.GetByte();//宠物lv
        Competitor.m_ucGunID = pack.GetByte();//枪械id
        Competitor.m_ucGunLv = pack.GetByte();//枪械lv
        Competitor.m_ucPetAuraLv = pack.GetByte();//宠物光环等级
        // The uint is read and dropped only to advance past it.
        pack.GetUInt();//宠物id掩码
        byte ucHeroNum = pack.GetByte();
		    // Logs the hero count before the loop that consumes that many hero records.
		    ILog.Debug("herosize="+ucHeroNum);
        for (int i = 0; i < ucHeroNum; ++i)
        {
            UnitySystemConf.SystemData.HeroKeyInfo stHeroInfo = new UnitySystemConf.SystemData.HeroKeyInfo();
            stHeroInfo.Init();
            stHeroInfo.m_heroID = pack.GetByte();
            stHeroInfo.m_heroLevel = pack.GetByte();
            // Experience arrives as a uint and is cast to int; in the default unchecked context a
            // value above int.MaxValue becomes negative.
            stHeroInfo.m_heroExp = (int)pack.GetUInt();
            stHeroInfo.m_heroQuality = pack.GetByte();
            stHeroInfo.m_heroStage = pack.GetByte();
            stHeroInfo.m_heroEquips = pack.GetByte();
            // Per hero the order is ID, level, experience, quality, stage, equips, 5 intensify
            // bytes, 4 skill bytes, 3 relation bytes, 18 cheat bytes and the cheat order.
            int nGirdNum = MAX_GRID_NUM;
            stHeroInfo.m_heroEquipIntensify = new List<int>();
            for (int j = 0; j < nGirdNum; ++j)
            {
                int Val = (int)pack.GetByte();
                stHeroInfo.m_heroEquipIntensify.Add(Val);
            }

            int nSkillNum = MAX_SKILL_NUM;
            stHeroInfo.m_heroSkills = new List<int>();
            for (int j = 0; j < nSkillNum; ++j)
            {
                int SkillLv = (int)pack.GetByte();
                stHeroInfo.m_heroSkills.Add(SkillLv);
            }
            for (int j = 0; j < MAX_RELATION_COUNT; ++j)
            {
                // Written by index, so m_ucRelationLevel must already have at least
                // MAX_RELATION_COUNT slots after Init.
                stHeroInfo.m_ucRelationLevel[j] = pack.GetByte();
            }
            for (int j = 0; j < Hero_CHEATSNUM; j++)
            {
                byte ucCheats = pack.GetByte();
                stHeroInfo.m_vecCheatSkill.Add(ucCheats);
            }
            stHeroInfo.m_ucCheatOrder = pack.GetByte();
            // A duplicate hero ID keeps the first record. The later record's bytes are still fully
            // consumed above, so the reads that follow stay aligned.
            if (!Competitor.m_heroInfos.ContainsKey(stHeroInfo.m_heroID))
                Competitor.m_heroInfos.Add(stHeroInfo.m_heroID, stHeroInfo);
        }
    }
}

class CSMsgReqFinalUsedHero : Wrapper
{
    /// <summary>
    /// Neither method touches the packet, so this request has no body.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
    }

    public override void Serialize(Packet pack)
    {
    }
}
