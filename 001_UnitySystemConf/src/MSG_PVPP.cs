/*
 * Decodes the arena ranking query. The request names a list type and an account id. The reply's
 * first byte selects how many records follow: one for self or a ranked player, four for attackable
 * opponents, or a 16-bit count for the top-ten and point top-ten lists. Each record starts with a
 * 16-bit position id, and records are kept by that id. With the local flag set as it is, records
 * are parsed as short summaries; a full-profile layout with optional treasure and fashion blocks
 * sits in the other branch.
 */
using System.Collections.Generic;
using UnityEngine;

class C2SMsgGetPVP : Wrapper
{
    public byte m_ucType;
    public uint m_uiAccountID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucType);
        pack.PutUInt(m_uiAccountID);
    }

    public override void UnSerialize(Packet pack)
    {

    }
};
    
class SCMsgGetPVP : Wrapper
{
    public enum PVPType
    {
        /// <summary>
        /// Values run from 1 to 13: eGPT_Self is 1, eGPT_PlayerInRank 2, eGPT_CanAttack 3, TopTen0
        /// to TopTen4 are 4 to 8, and PointTopTen0 to PointTopTen4 are 9 to 13. The decoder tests
        /// the raw numbers 3 and 9 to 13.
        /// </summary>
        eGPT_Self = 1,
        eGPT_PlayerInRank,
        eGPT_CanAttack,
        eGPT_TopTen0,
        eGPT_TopTen1,
        eGPT_TopTen2,
        eGPT_TopTen3,
        eGPT_TopTen4,
        eGPT_PointTopTen0,
        eGPT_PointTopTen1,
        eGPT_PointTopTen2,
        eGPT_PointTopTen3,
        eGPT_PointTopTen4,
    };
    public static int MAX_RELATION_COUNT     =    3;                            //装备缘分的最大数量
	public static int MAX_AURA_NUM           =    4;												  //阵法个数


    public static int MAX_GRID_NUM           =     5;                                 //点亮等级装备上限
    public static int	MAX_SKILL_NUM         =	   4;												//装备技能的最大数量

    public static byte HERO_VERSION           =     1;
    public static byte SHOW_VERSION           =     2;																	//展示数据的版本

    /// <summary>
    /// Cheat slots per hero in the full-profile layout; 18 bytes are read per hero.
    /// </summary>
    public static byte Hero_CHEATSNUM         =    18;		         //秘籍数量上限
    public Dictionary<int,PoolHeroDataDB> m_PlayerInfos=new Dictionary<int,PoolHeroDataDB>();  //竞技场玩家信息
    public Dictionary<int,PoolHeroDataDB_Simple> m_PlayerInfosB_Simple=new Dictionary<int,PoolHeroDataDB_Simple>();

    public byte m_ucType;
    public byte m_ucBattleReportFlag;


    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {

        // Reset before parsing, so the player's point-ranking position stays 0 unless a point
        // top-ten record below matches the local account.
        UnitySystemConf.SystemData.m_iRankTempNO = 0;

        m_ucType = pack.GetByte();

        bool Flag = true;
        // An unknown type keeps nNum at 1, so one record is still read.
        int nNum = 1;
        switch ((PVPType)m_ucType)
        {
                case PVPType.eGPT_Self:
                case PVPType.eGPT_PlayerInRank:
                    nNum = 1;
                    break;
                case PVPType.eGPT_CanAttack:
                    nNum = 4;
                    break;
                case PVPType.eGPT_TopTen0:
                case PVPType.eGPT_TopTen1:
                case PVPType.eGPT_TopTen2:
                case PVPType.eGPT_TopTen3:
                case PVPType.eGPT_TopTen4:
                case PVPType.eGPT_PointTopTen0:
                case PVPType.eGPT_PointTopTen1:
                case PVPType.eGPT_PointTopTen2:
                case PVPType.eGPT_PointTopTen3:
                case PVPType.eGPT_PointTopTen4:
                {
                    // List types read their record count from the packet; a count of zero reads no
                    // records.
                    nNum = pack.GetUShort();
                }
                break;

            default:
                break;
        }

        if (Flag)
        {
            for (int i = 0; i < nNum; i++)
            {
                System.UInt16 uID = pack.GetUShort();
                // A position id of 0 ends decoding at once: the remaining records are not read
                // and, for type 3, the trailing battle-report flag is left unread.
                if (uID == 0)
                    return;
                PoolHeroDataDB_Simple PoolInfo = new PoolHeroDataDB_Simple();
                PoolInfo.m_uiAccountID = pack.GetUInt();
                // Types 9 to 13 are the point top-ten lists. If the local account appears there,
                // its position id is saved to m_iRankTempNO; a record with id 7 for this account
                // sets it to 7.
                if (UnitySystemConf.SystemData.uID == PoolInfo.m_uiAccountID && m_ucType >= 9 && m_ucType <= 13)
                {
                    UnitySystemConf.SystemData.m_iRankTempNO = uID;
                }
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
                    if (!PoolInfo.m_heroInfos.ContainsKey(heroinfo.m_heroID))
                    {
                        PoolInfo.m_heroInfos.Add(heroinfo.m_heroID, heroinfo);
                    }
                }

                // Summary records end with a group name string, a hero id, a fashion id and a
                // 32-bit kudo count, after the per-hero id, level, quality and stage quadruples.
                PoolInfo.m_strGroupName = pack.GetString();
		        PoolInfo.m_ucHeroID = pack.GetByte();
                PoolInfo.m_ucFashionID = pack.GetByte();
                PoolInfo.m_uiKudoCnt = pack.GetUInt();

                // Records are keyed by position id; a repeated id is parsed, but the first record
                // is kept.
                if (!m_PlayerInfosB_Simple.ContainsKey((int)uID))
                {
                    m_PlayerInfosB_Simple.Add((int)uID, PoolInfo);
                }
            }

            // Only the attackable-opponents reply (type 3) carries a trailing battle-report byte,
            // stored both on the message and in SystemData.
            if (m_ucType == 3)
            {
                //这个字段之后，服务端不再给对手的战报数据
                m_ucBattleReportFlag = pack.GetByte();
                UnitySystemConf.SystemData.m_BattleReportFlag = m_ucBattleReportFlag;
            }
        }
        else
        {
            for (int i = 0; i < nNum; i++)
            {
                System.UInt16 uID = pack.GetUShort();
                if (uID == 0)
                    return;

                // Full profiles carry pet aura and gun master levels instead of power and VIP
                // level, along with the heavier per-hero layout.
                PoolHeroDataDB PoolInfo = new PoolHeroDataDB();

                PoolInfo.m_uiAccountID = pack.GetUInt();
                PoolInfo.m_szSrcName = pack.GetString();
                PoolInfo.m_ucHeadID = pack.GetByte();
                PoolInfo.m_ucFrameID = pack.GetByte();
                PoolInfo.m_ucLevel = pack.GetByte();
                PoolInfo.m_ucCommandLv = pack.GetByte();
                PoolInfo.m_ucPetID = pack.GetByte();
                PoolInfo.m_ucPetLv = pack.GetByte();
                PoolInfo.m_ucPetAuraLv = pack.GetByte();

                PoolInfo.m_ucGunID = pack.GetByte();
                PoolInfo.m_ucGunLv = pack.GetByte();
                PoolInfo.m_ucGunMasterLv = pack.GetByte();

                byte HeroNum = pack.GetByte();
                for (int j = 0; j < HeroNum; j++)
                {
                    UnitySystemConf.SystemData.HeroKeyInfo heroinfo = new UnitySystemConf.SystemData.HeroKeyInfo();
                    heroinfo.Init();

                    // Each hero reads header bytes with a 32-bit experience, then 5 intensify, 4
                    // skill, 3 relation and 18 cheat bytes, then the cheat order byte.
                    heroinfo.m_heroID = pack.GetByte();
                    heroinfo.m_heroLevel = pack.GetByte();
                    heroinfo.m_heroExp = (int)pack.GetUInt();
                    heroinfo.m_heroQuality = pack.GetByte();
                    heroinfo.m_heroStage = pack.GetByte();
                    heroinfo.m_heroEquips = pack.GetByte();


                    int nIDNum = MAX_GRID_NUM;
                    heroinfo.m_heroEquipIntensify = new List<int>();
                    for (int k = 0; k < nIDNum; k++)
                    {
                        int nID = pack.GetByte();
                        heroinfo.m_heroEquipIntensify.Add(nID);
                    }

                    int nSkillNum = MAX_SKILL_NUM;
                    heroinfo.m_heroSkills = new List<int>();
                    for (int k = 0; k < nSkillNum; k++)
                    {
                        int nID = pack.GetByte();
                        heroinfo.m_heroSkills.Add(nID);
                    }

                    for (int k = 0; k < MAX_RELATION_COUNT; k++)
                    {
                        heroinfo.m_ucRelationLevel[k] = pack.GetByte();
                    }

                    for (int k = 0; k < Hero_CHEATSNUM; k++)
                    {
                        byte cheat_skillid = pack.GetByte();
                        heroinfo.m_vecCheatSkill.Add(cheat_skillid);
                    }

                    heroinfo.m_ucCheatOrder = pack.GetByte();

                    if (!PoolInfo.m_heroInfos.ContainsKey(heroinfo.m_heroID))
                    {
                        PoolInfo.m_heroInfos.Add(heroinfo.m_heroID, heroinfo);
                    }
                }

                //开始秘宝系统
                System.UInt32 uiExistTreasure = pack.GetUInt();
                // A non-zero 32-bit presence value means the treasure block follows: one byte read
                // and discarded, a count byte, then that many treasure bytes. A zero value means
                // no treasure data follows.
                if (uiExistTreasure > 0)
                {
                    pack.GetByte();
                    byte ucNumForIn = pack.GetByte();
                    for (int j = 0; j < ucNumForIn; j++)
                    {
                        PoolInfo.m_vecTreasure.Add(pack.GetByte());
                    }
                }

                //开始时装系统信息
                System.UInt32 uiExistFashion = pack.GetUInt();
                // The fashion block uses the same presence test: a discarded byte, the fashion id,
                // a 32-bit m_uiHaveFashion, then four attributes read one byte each into
                // m_vecRandAttr, which must already exist.
                if (uiExistFashion > 0)
                {
                    pack.GetByte();
                    PoolInfo.m_stFashion.m_ucFashionID = pack.GetByte();
                    PoolInfo.m_stFashion.m_uiHaveFashion = pack.GetUInt();
                    for (int k = 0; k < 4; ++k)
                    {
                        PoolInfo.m_stFashion.m_vecRandAttr[k] = pack.GetByte();
                    }
                }

                // Full profiles are keyed by the same position id as summaries.
                if (!m_PlayerInfos.ContainsKey(uID))
                {
                    m_PlayerInfos.Add(uID, PoolInfo);
                }
            }
        }

    }
};
  
public class CSMsgRequestBuyPvpCD : Wrapper
{
    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {

    }
}

public class CSMsgResponseBuyPvpCD : Wrapper
{
    /// <summary>
    /// The buy-CD request has an empty body; its reply is this single result byte.
    /// </summary>
    public byte m_ucRet;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
    }
}
