/// <summary>
/// 请求进入PVP 
/// filename : LZB.Pack.C2SMsgEnterPVP
/// </summary>
using System.Runtime;
using System.Collections.Generic;
using UnityEngine;


/* 请求结构 */
class C2SMsgEnterPVP : Wrapper
{
    public ushort m_usRank;
    public C2SMsgEnterPVP() { }

    // 封包
    public override void Serialize(Packet pack)
    {
        // The request body is just this two-byte rank.
        pack.PutUShort(m_usRank);
    }

    // 解包
    public override void UnSerialize(Packet pack)
    {

    }

}

/* 应答结构 */
class S2CMsgEnterPVP : Wrapper
{
    /// <summary>
    /// These limits fix how many bytes each hero record takes in UnSerialize, so they must match
    /// the sender's layout; changing one shifts every later read.
    /// </summary>
    public static int MAX_RELATION_COUNT = 3;

    public static int MAX_AURA_NUM = 4;

    public static int MAX_GRID_NUM = 5;

    public static int MAX_SKILL_NUM = 4;

    // 武将版本号 客户端使用
    public static byte HERO_VERSION = 1;

    // 展示版本号 服务端使用
    public static byte SHOW_VERSION = 2;

    /// <summary>
    /// Eighteen bytes per hero are read for the cheat-skill list here, while the multi-PvP start
    /// reply reads twenty for the same field.
    /// </summary>
    public static byte Hero_CHEATSNUM = 18;

    /// <summary>
    /// Keyed by the rank read from the reply. After one UnSerialize it holds at most one entry, and
    /// it stays empty when the result is not success.
    /// </summary>
    public Dictionary<int, PoolHeroDataDB> m_PlayerInfos = new Dictionary<int, PoolHeroDataDB>();

    public byte m_ucRet;    // 请求结果
    public ushort m_usRank;
    /// <summary>
    /// Only EP_Success (0) is followed by an opponent record. Any other result ends the message
    /// after the result byte and the rank.
    /// </summary>
    public enum emEnterPVPRet
    {
        EP_Success = 0,     // 成功
        EP_Failed,          // 失败
        EP_NoCount,         // 竞技点不足
        EP_RankChange,      // 排名变化
        EP_InCD,            // 冷却
        EP_BeAttacking,     // 被攻击
    }

    public S2CMsgEnterPVP() { }

    // 封包
    public override void Serialize(Packet pack)
    {

    }

    // 解包
    public override void UnSerialize(Packet pack)
    {
        // 结果
        m_ucRet = pack.GetByte();
        // 对战玩家排名
        m_usRank = pack.GetUShort();
        // For a non-success result only three bytes are consumed: the result byte plus the
        // two-byte rank.
        if (m_ucRet == (byte)emEnterPVPRet.EP_Success)
        {
            PoolHeroDataDB newPoolHeroDataDB = new PoolHeroDataDB();
            // 对战玩家ID
            newPoolHeroDataDB.m_uiAccountID = pack.GetUInt();
            // 昵称
            newPoolHeroDataDB.m_szSrcName = pack.GetString();
            // 对战玩家头像
            newPoolHeroDataDB.m_ucHeadID = pack.GetByte();
            // 对战玩家头像框
            newPoolHeroDataDB.m_ucFrameID = pack.GetByte();
            // 对战玩家等级
            newPoolHeroDataDB.m_ucLevel = pack.GetByte();
            // 指挥官等级
            newPoolHeroDataDB.m_ucCommandLv = pack.GetByte();
            // 主将ID
            newPoolHeroDataDB.m_ucPetID = pack.GetByte();
            // 主将等级
            newPoolHeroDataDB.m_ucPetLv = pack.GetByte();
            // 神炮光环等级
            newPoolHeroDataDB.m_ucPetAuraLv = pack.GetByte();
            // 火炮ID
            newPoolHeroDataDB.m_ucGunID = pack.GetByte();
            // 火炮等级
            newPoolHeroDataDB.m_ucGunLv = pack.GetByte();
            // 铳魂等级
            newPoolHeroDataDB.m_ucGunMasterLv = pack.GetByte();

            // 武将信息
            byte HeroNumber = pack.GetByte();
            // Each hero record is a fixed 40 bytes: 9 bytes for id, level, four-byte experience,
            // quality, stage and equips, then 5 equip-intensify bytes, 4 skill bytes, 3 relation
            // bytes, 18 cheat-skill bytes and 1 order byte. With HeroNumber 5 the list spans 200
            // bytes.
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

                int equipCnt = S2CMsgEnterPVP.MAX_GRID_NUM;
                newKeyInfo.m_heroEquipIntensify = new List<int>();
                for (int k = 0; k < equipCnt; ++k)
                {
                    int equipIntensify = pack.GetByte();
                    newKeyInfo.m_heroEquipIntensify.Add(equipIntensify);
                }

                int skillCount = S2CMsgEnterPVP.MAX_SKILL_NUM;
                newKeyInfo.m_heroSkills = new List<int>();
                for (int k = 0; k < skillCount; ++k)
                {
                    int skillId = pack.GetByte();
                    newKeyInfo.m_heroSkills.Add(skillId);
                }

                for (int k = 0; k < S2CMsgEnterPVP.MAX_RELATION_COUNT; ++k)
                {
                    // The values are written by index rather than added, so m_ucRelationLevel must
                    // already have at least MAX_RELATION_COUNT slots when the record is built.
                    newKeyInfo.m_ucRelationLevel[k] = pack.GetByte();
                }

                for (int k = 0; k < S2CMsgEnterPVP.Hero_CHEATSNUM; ++k)
                {
                    byte ucSkillStageID = pack.GetByte();
                    newKeyInfo.m_vecCheatSkill.Add(ucSkillStageID);
                }

                newKeyInfo.m_ucCheatOrder = pack.GetByte();

                // A repeated hero ID keeps the first record. The duplicate's 40 bytes are still
                // consumed, so the read position stays aligned.
                if (!newPoolHeroDataDB.m_heroInfos.ContainsKey(newKeyInfo.m_heroID))
                {
                    newPoolHeroDataDB.m_heroInfos.Add(newKeyInfo.m_heroID, newKeyInfo);
                }
            }
            // 名将
            byte bvecTreasure = pack.GetByte();

            // A one-byte count precedes the treasure bytes, so at most 255 entries follow.
            for (int i = 0; i < bvecTreasure; ++i)
            {
                newPoolHeroDataDB.m_vecTreasure.Add(pack.GetByte());
            }
            //换乘随机部分
            newPoolHeroDataDB.m_stFashion.m_ucFashionID = pack.GetByte();
            newPoolHeroDataDB.m_stFashion.m_uiHaveFashion = pack.GetUInt();
            // A fresh four-slot array is assigned before reading. The fashion block is 13 bytes:
            // one ID byte, a four-byte value and four two-byte attributes.
            newPoolHeroDataDB.m_stFashion.m_vecRandAttr = new ushort[4];
            for (int i = 0; i < 4; i++)
            {
                newPoolHeroDataDB.m_stFashion.m_vecRandAttr[i] = pack.GetUShort();
            }

            if (!m_PlayerInfos.ContainsKey(m_usRank))
            {
                m_PlayerInfos.Add(m_usRank, newPoolHeroDataDB);
            }
        }
    }
}
