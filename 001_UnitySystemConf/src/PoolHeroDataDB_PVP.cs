/*
 * Reads a PVP opponent's record from a Packet into this object. The fields come in a fixed order:
 * account identity, head, frame and level bytes, pet and gun stats, a counted hero list, a counted
 * treasure list, fashion data, then score, power and rank pool index. The Get calls must match the
 * sender's layout, since moving any one read shifts every field after it.
 */
using System.Collections.Generic;
using UnityEngine;
using static UnitySystemConf.SystemData;

public class PoolHeroDataDB_PVP
{
    public void unPack(ref Packet pack)
    {
        s_AccountInfo.m_uiAccountID = pack.GetUInt();
        s_AccountInfo.m_szSrcName = pack.GetString();

        s_AccountInfo.m_ucHeadID = pack.GetByte();
        s_AccountInfo.m_ucFrameID = pack.GetByte();
        s_AccountInfo.m_ucLevel = pack.GetByte();
        s_AccountInfo.m_ucCommandLv = pack.GetByte();

        s_AccountInfo.m_ucPetID = pack.GetByte();
        s_AccountInfo.m_ucPetLv = pack.GetByte();
        s_AccountInfo.m_ucPetAuraLv = pack.GetByte();

        s_AccountInfo.m_ucGunID = pack.GetByte();
        s_AccountInfo.m_ucGunLv = pack.GetByte();
        s_AccountInfo.m_ucGunMasterLv = pack.GetByte();

        // The list is cleared and a new dictionary is built on each call, so calling unPack again
        // replaces the heroes instead of adding to them.
        m_HeroList.Clear();

        Dictionary<int, HeroKeyInfo> HerolistInfo = new Dictionary<int, HeroKeyInfo>();
        byte butListCount = pack.GetByte();//集合长度   
        for (int j = 0; j < butListCount; j++)
        {
            HeroKeyInfo tempHero = new HeroKeyInfo();
            tempHero.SerializePVP(pack);
            // A duplicate hero ID is still read in full, which keeps the packet position right,
            // but only the first copy is kept. For example, IDs 3, 5, 3 give m_HeroList {3, 5}.
            if (!HerolistInfo.ContainsKey(tempHero.m_heroID))
            {
                HerolistInfo.Add(tempHero.m_heroID, tempHero);
                m_HeroList.Add((byte)tempHero.m_heroID);
            }
        }
        s_AccountInfo.m_heroInfos = HerolistInfo;


        //获得宝物信息列表
        byte butListCount1 = pack.GetByte();
        {
            s_AccountInfo.m_vecTreasure.Clear();
            for (int j = 0; j < butListCount1; j++)
            {
                // m_vecTreasure is cleared before this loop, so calling unPack twice on one
                // object does not accumulate treasures.
                s_AccountInfo.m_vecTreasure.Add(pack.GetByte());
            }
        }

        s_AccountInfo.m_stFashion.m_ucFashionID = pack.GetByte();
        s_AccountInfo.m_stFashion.m_uiHaveFashion = pack.GetUInt();
        // Exactly four ushorts are always read here, since the packet carries no count for this
        // array.
        s_AccountInfo.m_stFashion.m_vecRandAttr = new ushort[4];
        for (int j = 0; j < 4; j++)
            s_AccountInfo.m_stFashion.m_vecRandAttr[j] = pack.GetUShort();

        m_uiScore = pack.GetUInt();
        m_uiPower = pack.GetUInt();
        m_ucRankPoolIndex = pack.GetByte();
    }
    public PoolHeroDataDB s_AccountInfo = new PoolHeroDataDB();
    public List<byte> m_HeroList = new List<byte>();
    public uint m_uiScore;
    public uint m_uiPower;
    public byte m_ucRankPoolIndex;
}
