/// <summary>
/// 请求多人PVP 
/// filename : LZB.Pack.RequestMultiPvpOpponent
/// </summary>
using System.Runtime;
using System.Collections.Generic;
using UnityEngine;


/* 请求结构 */
class CSMsgRequestMultiPvpOpponent : Wrapper
{
    /// <summary>
    /// Serialize writes nothing, so the request body is empty.
    /// </summary>
    public CSMsgRequestMultiPvpOpponent() { }

    // 封包
    public override void Serialize(Packet pack)
    {
       
    }

    // 解包
    public override void UnSerialize(Packet pack)
    {

    }
}


//PVP角色信息
class CSMsgResponseMultiPvpOpponent : Wrapper
{
    /// <summary>
    /// Keyed by position in the reply (0, 1, 2 and so on), not by rank as in the other PvP lists.
    /// </summary>
    public Dictionary<int, PoolHeroDataDB_Simple> m_PlayerInfosB_Simple = new Dictionary<int, PoolHeroDataDB_Simple>();
    public CSMsgResponseMultiPvpOpponent() { }

    // 封包
    public override void Serialize(Packet pack)
    {
       
    }

    // 解包
    public override void UnSerialize(Packet pack)
    {
        // Two-byte entry count. Each entry is a summary record with a four-byte power value, a
        // one-byte hero count with four bytes per hero, then a fight flag byte.
        ushort dwCount = pack.GetUShort();
        for (int i = 0; i < dwCount; ++i)
        {
            PoolHeroDataDB_Simple newPoolHeroDataDB = new PoolHeroDataDB_Simple();
            newPoolHeroDataDB.m_uiAccountID = pack.GetUInt();
            newPoolHeroDataDB.m_szSrcName = pack.GetString();
            newPoolHeroDataDB.m_ucHeadID = pack.GetByte();
            newPoolHeroDataDB.m_ucFrameID = pack.GetByte();
            newPoolHeroDataDB.m_ucLevel = pack.GetByte();
            newPoolHeroDataDB.m_ucCommandLv = pack.GetByte();
            newPoolHeroDataDB.m_uiPower = pack.GetUInt();
            newPoolHeroDataDB.m_ucPetID = pack.GetByte();
            newPoolHeroDataDB.m_ucPetLv = pack.GetByte();
            newPoolHeroDataDB.m_ucVIPLv = pack.GetByte();
            newPoolHeroDataDB.m_ucGunID = pack.GetByte();
            newPoolHeroDataDB.m_ucGunLv = pack.GetByte();

            byte HeroNumber = pack.GetByte();
            for (int j = 0; j < HeroNumber; ++j)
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
          
          
            // Keys are loop indexes, so they never repeat within one call.
            if (!m_PlayerInfosB_Simple.ContainsKey(i))
            {
                m_PlayerInfosB_Simple.Add(i, newPoolHeroDataDB);
            }

            // The fight flag is read after the hero list. Only the value 1 gives true; any other
            // byte gives false.
            byte _bHasFight = pack.GetByte();
            bool HasFight = (_bHasFight == 1) ? true : false;
            newPoolHeroDataDB.m_bHasFight = HasFight;
        }

        // After all entries two more bytes are read into the global SystemData; they are read even
        // when the count is 0.
        UnitySystemConf.SystemData.m_ucRestNum = pack.GetByte();
        UnitySystemConf.SystemData.m_ucGetRewardRecord = pack.GetByte();
        // The remaining count is copied into m_PVPInfo so both copies hold the same value.
        UnitySystemConf.SystemData.m_PVPInfo.ucRestNum = UnitySystemConf.SystemData.m_ucRestNum;
    }

}
