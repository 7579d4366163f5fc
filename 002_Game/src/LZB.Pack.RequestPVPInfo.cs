/// <summary>
/// 请求开始进行多人PVP
/// filename : LZB.Pack.RequestPVPInfo
/// </summary>
using System.Runtime;
using System.Collections.Generic;
using UnityEngine;


/* 请求结构 */
class CSMsgRequestMultiPvpStart : Wrapper
{
    /// <summary>
    /// The request is the index byte, a hero count byte, then that many hero bytes from m_arrHeros.
    /// With 2 heroes it is 4 bytes.
    /// </summary>
    public byte m_ucIndex;
    public byte m_ucHeroNum;
	/// <summary>
	/// Has no initializer, so it must be assigned with at least m_ucHeroNum entries before
	/// Serialize.
	/// </summary>
	public byte[] m_arrHeros;

    public CSMsgRequestMultiPvpStart() { }

    // 封包
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucIndex);
        pack.PutByte(m_ucHeroNum);
        for (int i = 0; i < m_ucHeroNum; i++)
            pack.PutByte(m_arrHeros[i]);
    }

    // 解包
    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// Decodes one full opponent record into Competitor. The layout matches the successful enter-PvP
/// reply, except that each hero has a larger cheat-skill block.
/// </summary>
class CSMsgResponseMultiPvpStart : Wrapper
{
    public static int MAX_RELATION_COUNT = 3;

    public static int MAX_AURA_NUM  = 4;

    public static int MAX_GRID_NUM = 5;

    public static int MAX_SKILL_NUM = 4;

    // 武将版本号 客户端使用
    public static byte HERO_VERSION = 1;

    // 展示版本号 服务端使用
    public static byte SHOW_VERSION = 2;

    /// <summary>
    /// Twenty here versus eighteen in the other PvP replies, so each hero record is 42 bytes: 9
    /// bytes for id, level, four-byte experience, quality, stage and equips, then 5 intensify, 4
    /// skill, 3 relation, 20 cheat-skill and 1 order byte.
    /// </summary>
    public static byte Hero_CHEATSNUM = 20;

    /// <summary>
    /// Created once with the message; UnSerialize fills it in place and adds to its hero and
    /// treasure collections.
    /// </summary>
    public PoolHeroDataDB Competitor = new PoolHeroDataDB();

    public CSMsgResponseMultiPvpStart() { }

    // 封包
    public override void Serialize(Packet pack)
    {

    }

    // 解包
    public override void UnSerialize(Packet pack)
    {
        // No result byte comes first: the reply starts directly with the four-byte account ID.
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
        
       byte HeroNumber =  pack.GetByte();
       for (int i = 0; i < HeroNumber; ++i)
       {
           UnitySystemConf.SystemData.HeroKeyInfo newKeyInfo = new UnitySystemConf.SystemData.HeroKeyInfo();
           newKeyInfo.Init();    // 推荐自动初始化为0
           newKeyInfo.m_heroID = pack.GetByte();
           newKeyInfo.m_heroLevel = pack.GetByte();
           newKeyInfo.m_heroExp = (int)pack.GetUInt();
           newKeyInfo.m_heroQuality = pack.GetByte();
           newKeyInfo.m_heroStage = pack.GetByte();
           newKeyInfo.m_heroEquips = pack.GetByte();

           int equipCnt = CSMsgResponseMultiPvpStart.MAX_GRID_NUM;
           newKeyInfo.m_heroEquipIntensify = new List<int>();
           for (int j = 0; j < equipCnt; ++j)
           {
               int equipIntensify = pack.GetByte();
               newKeyInfo.m_heroEquipIntensify.Add(equipIntensify);
           }

           int skillCount = CSMsgResponseMultiPvpStart.MAX_SKILL_NUM;
           newKeyInfo.m_heroSkills = new List<int>();
           for (int k = 0; k < skillCount; ++k)
           {
               int skillId = pack.GetByte();
             newKeyInfo.m_heroSkills.Add(skillId);
           }

           for (int k = 0; k < CSMsgResponseMultiPvpStart.MAX_RELATION_COUNT; ++k)
           {
               // Written by index, so m_ucRelationLevel must already have MAX_RELATION_COUNT
               // slots.
               newKeyInfo.m_ucRelationLevel[k] = pack.GetByte();
           }


           for (int k = 0; k < CSMsgResponseMultiPvpStart.Hero_CHEATSNUM; ++k)
           {
               byte ucSkillStageID = pack.GetByte();
               newKeyInfo.m_vecCheatSkill.Add(ucSkillStageID);
           }

           newKeyInfo.m_ucCheatOrder = pack.GetByte();

           // A duplicate hero ID keeps the first record, and its 42 bytes are still consumed.
           if (!Competitor.m_heroInfos.ContainsKey(newKeyInfo.m_heroID))
           {
               Competitor.m_heroInfos.Add(newKeyInfo.m_heroID, newKeyInfo);
           }
       }


       // A one-byte treasure count, then one byte per treasure.
       byte bvecTreasure = pack.GetByte();

       for (int i = 0; i < bvecTreasure; ++i)
       {
           Competitor.m_vecTreasure.Add(pack.GetByte());
       }
       //换乘随机部分
       Competitor.m_stFashion.m_ucFashionID = pack.GetByte();
       Competitor.m_stFashion.m_uiHaveFashion = pack.GetUInt();
       // A new four-slot array replaces any earlier one before the 13-byte fashion block is read:
       // an ID byte, a four-byte value and four two-byte attributes.
       Competitor.m_stFashion.m_vecRandAttr = new ushort[4];
       for (int i = 0; i < 4; i++)
       {
           Competitor.m_stFashion.m_vecRandAttr[i] = pack.GetUShort();
       }
    }
}
