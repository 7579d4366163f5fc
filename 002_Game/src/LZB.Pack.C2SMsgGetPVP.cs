/// <summary>
/// 请求进入PVP返回对手
/// filename : LZB.Pack.C2SMsgGetPVP
/// </summary>
using System.Runtime;
using System.Collections.Generic;
using UnityEngine;


/* 请求结构 */
//PVP 角色信息
class C2SMsgGetPVP : Wrapper
{
    public byte m_ucType;
    public uint m_uiAccountID;
    public C2SMsgGetPVP() { }

    // 封包
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucType);
        // The request body is five bytes: the query type, then the four-byte account ID.
        pack.PutUInt(m_uiAccountID);
    }

    // 解包
    public override void UnSerialize(Packet pack)
    {

    }

}

/// <summary>
/// Decodes a ranked list of players whose length depends on the query type. Entries are stored in
/// summary form keyed by rank, and a can-attack reply also updates the global battle report flag.
/// </summary>
class SCMsgGetPVP : Wrapper
{
    public static int MAX_RELATION_COUNT = 3;

    public static int MAX_AURA_NUM = 4;

    public static int MAX_GRID_NUM = 5;

    public static int MAX_SKILL_NUM = 4;

    // 武将版本号 客户端使用
    public static byte HERO_VERSION = 1;

    // 展示版本号 服务端使用
    public static byte SHOW_VERSION = 2;

    public static byte Hero_CHEATSNUM = 18;

    public Dictionary<int, PoolHeroDataDB> m_PlayerInfos = new Dictionary<int, PoolHeroDataDB>();
    /// <summary>
    /// Holds the summary records, keyed by the rank read just before each one. A rank that appears
    /// twice keeps the first record.
    /// </summary>
    public Dictionary<int, PoolHeroDataDB_Simple> m_PlayerInfosB_Simple = new Dictionary<int, PoolHeroDataDB_Simple>();
    public byte m_ucType;
    public byte m_ucBattleReportFlag;
    /// <summary>
    /// The numeric values matter: UnSerialize treats 9 to 13, the PointTopTen members, as the range
    /// where the local player's own rank is recorded.
    /// </summary>
    public enum PVPType
    {
        eGPT_Self               = 1,
        eGPT_PlayerInRank       = 2,
        eGPT_CanAttack          = 3,
        eGPT_TopTen0            = 4,
        eGPT_TopTen1            = 5,
        eGPT_TopTen2            = 6,
        eGPT_TopTen3            = 7,
        eGPT_TopTen4            = 8,
        eGPT_PointTopTen0     = 9,
        eGPT_PointTopTen1     = 10,
        eGPT_PointTopTen2     = 11,
        eGPT_PointTopTen3     = 12,
        eGPT_PointTopTen4     = 13,
    }

    public SCMsgGetPVP() { }

    // 封包
    public override void Serialize(Packet pack)
    {

    }

    // 解包
    public override void UnSerialize(Packet pack)
    {
    
        // Reset before parsing, so a value from an earlier reply does not survive one in which the
        // local player is absent.
        UnitySystemConf.SystemData.m_iRankTempNO = 0;
        // 查询类型
        m_ucType = pack.GetByte();
        bool arena = true;
        int num = 1;
        // The type decides how many entries follow: 1 for Self and PlayerInRank, 4 for CanAttack,
        // and a two-byte count for every TopTen and PointTopTen type. An unlisted type keeps the
        // default of 1.
        switch ( (SCMsgGetPVP.PVPType)m_ucType ) {
            case SCMsgGetPVP.PVPType.eGPT_Self:
            case SCMsgGetPVP.PVPType.eGPT_PlayerInRank:
                num = 1;
                break;
            case SCMsgGetPVP.PVPType.eGPT_CanAttack:
                num = 4;
                break;
            case SCMsgGetPVP.PVPType.eGPT_TopTen0:
            case SCMsgGetPVP.PVPType.eGPT_TopTen1:
            case SCMsgGetPVP.PVPType.eGPT_TopTen2:
            case SCMsgGetPVP.PVPType.eGPT_TopTen3:
            case SCMsgGetPVP.PVPType.eGPT_TopTen4:
            case SCMsgGetPVP.PVPType.eGPT_PointTopTen0:
            case SCMsgGetPVP.PVPType.eGPT_PointTopTen1:
            case SCMsgGetPVP.PVPType.eGPT_PointTopTen2:
            case SCMsgGetPVP.PVPType.eGPT_PointTopTen3:
            case SCMsgGetPVP.PVPType.eGPT_PointTopTen4:
                // This count is read only for the ranking types, so in those replies it sits
                // between the type byte and the first entry.
                num = pack.GetUShort( );
                break;
            default:
                break;
        }
        if ( arena ) {
            // Each entry starts with a two-byte rank.
            for (int i = 0; i < num; ++i)
            {
                // 玩家排名
                int Ranknum = pack.GetUShort();
                // A rank of 0 ends parsing at once. The remaining entries are not read, and for a
                // CanAttack reply neither is the battle report flag byte, so the global flag keeps
                // its previous value.
                if (0 == Ranknum)
                {
                    // 这个位置没有人
                    return;
                }
                PoolHeroDataDB_Simple newPoolHeroDataDB = new PoolHeroDataDB_Simple();
                newPoolHeroDataDB.m_uiAccountID = pack.GetUInt();
                // When the local player's account ID appears in a PointTopTen reply (type 9 to
                // 13), its rank is copied to the global m_iRankTempNO. For example, finding it at
                // rank 7 leaves 7 there; otherwise the value stays 0.
                if (UnitySystemConf.SystemData.uID == newPoolHeroDataDB.m_uiAccountID && m_ucType>=9 && m_ucType <=13)
                {
                   UnitySystemConf.SystemData.m_iRankTempNO = Ranknum; 
                }
                newPoolHeroDataDB.m_szSrcName = pack.GetString();
                newPoolHeroDataDB.m_ucHeadID = pack.GetByte();
                newPoolHeroDataDB.m_ucFrameID = pack.GetByte();
                newPoolHeroDataDB.m_ucLevel = pack.GetByte();
                newPoolHeroDataDB.m_ucCommandLv = pack.GetByte();
                // In this summary layout a four-byte power value sits between the command level
                // and the pet ID.
                newPoolHeroDataDB.m_uiPower = pack.GetUInt();
                newPoolHeroDataDB.m_ucPetID = pack.GetByte();
                newPoolHeroDataDB.m_ucPetLv = pack.GetByte();
                newPoolHeroDataDB.m_ucVIPLv = pack.GetByte();
                newPoolHeroDataDB.m_ucGunID = pack.GetByte();
                newPoolHeroDataDB.m_ucGunLv = pack.GetByte();

                // Each summary hero takes four bytes: id, level, quality and stage. A repeated
                // hero ID keeps the first record, though its bytes are still consumed.
                byte _heroNum = pack.GetByte();
                for (int j = 0; j < _heroNum; ++j)
                {
                    UnitySystemConf.SystemData.HeroInfo_Simple newKeyInfo = new UnitySystemConf.SystemData.HeroInfo_Simple();
                    newKeyInfo.m_heroID = pack.GetByte();
                    newKeyInfo.m_heroLevel = pack.GetByte();
                    newKeyInfo.m_heroQuality = pack.GetByte();
                    newKeyInfo.m_heroStage = pack.GetByte();
                    if (!newPoolHeroDataDB.m_heroInfos.ContainsKey(newKeyInfo.m_heroID))
                    {
                        newPoolHeroDataDB.m_heroInfos.Add(newKeyInfo.m_heroID, newKeyInfo);
                    }
                }
                // After the hero list come a group name string, one hero byte, one fashion byte
                // and a four-byte count.
                newPoolHeroDataDB.m_strGroupName = pack.GetString();
                newPoolHeroDataDB.m_ucHeroID = pack.GetByte();
                newPoolHeroDataDB.m_ucFashionID = pack.GetByte();
                newPoolHeroDataDB.m_uiKudoCnt = pack.GetUInt();
                if (!m_PlayerInfosB_Simple.ContainsKey(Ranknum))
                {
                    m_PlayerInfosB_Simple.Add(Ranknum, newPoolHeroDataDB);
                }
            }
            // Only a CanAttack reply carries one trailing byte after its four entries. It is
            // stored both on this message and in the global SystemData.
            if ( m_ucType == (byte)SCMsgGetPVP.PVPType.eGPT_CanAttack ) {
                m_ucBattleReportFlag = pack.GetByte( );
                UnitySystemConf.SystemData.m_BattleReportFlag = m_ucBattleReportFlag;   // 保存战报是否开启
            }
        } else {
            for (int i = 0; i < num; ++i)
            {
                // 玩家排名
                int Ranknum = pack.GetUShort();
                if (0 == Ranknum)
                {
                    // 这个位置没有人
                    return;
					
                }
                
                PoolHeroDataDB newPoolHeroDataDB = new PoolHeroDataDB();
                newPoolHeroDataDB.m_uiAccountID = pack.GetUInt();
                newPoolHeroDataDB.m_szSrcName = pack.GetString();
                newPoolHeroDataDB.m_ucHeadID = pack.GetByte();
                newPoolHeroDataDB.m_ucFrameID = pack.GetByte();
                newPoolHeroDataDB.m_ucLevel = pack.GetByte();
                newPoolHeroDataDB.m_ucCommandLv = pack.GetByte();
                newPoolHeroDataDB.m_ucPetID = pack.GetByte();
                newPoolHeroDataDB.m_ucPetLv = pack.GetByte();
                newPoolHeroDataDB.m_ucPetAuraLv = pack.GetByte();
                newPoolHeroDataDB.m_ucGunID = pack.GetByte();
                newPoolHeroDataDB.m_ucGunLv = pack.GetByte();
                newPoolHeroDataDB.m_ucGunMasterLv = pack.GetByte();

                byte HeroNumber = pack.GetByte();
                for (int j = 0; j < HeroNumber; ++j)
                {
                    UnitySystemConf.SystemData.HeroKeyInfo newKeyInfo = new UnitySystemConf.SystemData.HeroKeyInfo();
                    newKeyInfo.Init();    // 推荐自动初始化为0
                    newKeyInfo.m_heroID = pack.GetByte();
                    newKeyInfo.m_heroLevel = pack.GetByte();
                    newKeyInfo.m_heroExp = (int)pack.GetUInt();
                    newKeyInfo.m_heroQuality = pack.GetByte();
                    newKeyInfo.m_heroStage = pack.GetByte();
                    newKeyInfo.m_heroEquips = pack.GetByte();

                    int equipCnt = SCMsgGetPVP.MAX_GRID_NUM;
                    newKeyInfo.m_heroEquipIntensify = new List<int>();
                    for (int k = 0; k < equipCnt; ++k)
                    {
                        int equipIntensify = pack.GetByte();
                        newKeyInfo.m_heroEquipIntensify.Add(equipIntensify);
                    }

                    int skillCount = SCMsgGetPVP.MAX_SKILL_NUM;
                    newKeyInfo.m_heroSkills = new List<int>();
                    for (int k = 0; k < skillCount; ++k)
                    {
                        int skillId = pack.GetByte();
                        newKeyInfo.m_heroSkills.Add(skillId);
                    }

                    for (int k = 0; k < SCMsgGetPVP.MAX_RELATION_COUNT; ++k)
                    {
                        newKeyInfo.m_ucRelationLevel[k] = pack.GetByte();
                    }

                    for (int k = 0; k < SCMsgGetPVP.Hero_CHEATSNUM; ++k)
                    {
                        byte ucSkillStageID = pack.GetByte();
                        newKeyInfo.m_vecCheatSkill.Add(ucSkillStageID);
                    }

                    newKeyInfo.m_ucCheatOrder = pack.GetByte();

                    if (!newPoolHeroDataDB.m_heroInfos.ContainsKey(newKeyInfo.m_heroID))
                    {
                        newPoolHeroDataDB.m_heroInfos.Add(newKeyInfo.m_heroID, newKeyInfo);
                    }
                }

                uint Treasure = pack.GetUInt();
                if (Treasure > 0)
                {
                    pack.GetByte();
                    byte numVec = pack.GetByte();
                    for (int k = 0; k < numVec; ++k)
                    {
                        newPoolHeroDataDB.m_vecTreasure.Add(pack.GetByte());
                    }
                }
                // 换乘
                uint Fashion = pack.GetUInt();
                if (Fashion > 0)
                {
                    pack.GetByte();
                    newPoolHeroDataDB.m_stFashion.m_ucFashionID = pack.GetByte();
                    newPoolHeroDataDB.m_stFashion.m_uiHaveFashion = pack.GetUInt();
                    for (int i1 = 0; i1 < 4; ++i1)
                    {
                        newPoolHeroDataDB.m_stFashion.m_vecRandAttr[i1] = pack.GetByte();
                    }
                }
                if (!m_PlayerInfos.ContainsKey(Ranknum))
                {
                    m_PlayerInfos.Add(Ranknum, newPoolHeroDataDB);
                }
            }
        }
    }
}
