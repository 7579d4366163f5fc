/*
 * Requests a page of the crusade ranking by start index and count, and decodes the reply as a
 * ushort entry count followed by that many rank records. Each record reads its player ID, name,
 * head, frame and progress in sequence, so the reply loop hands the same packet to every record in
 * turn.
 */
using System.Collections.Generic;
using UnityEngine;

public class CrusadeRankData : Wrapper
{
    public uint m_uiPlayerID;
    public string m_strName;
    public byte m_ucHeadID;
    public byte m_ucFrameID;
    public byte m_ucProgress;

    public CrusadeRankData()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiPlayerID = pack.GetUInt();
        m_strName = pack.GetString();
        m_ucHeadID = pack.GetByte();
        m_ucFrameID = pack.GetByte();
        m_ucProgress = pack.GetByte();
    }
}

public class C2SMsgGetCrusadeRank_Req : Wrapper
{
    public byte m_ucBeginIndex;
    public byte m_ucCount;

    public C2SMsgGetCrusadeRank_Req()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucBeginIndex);
        pack.PutByte(m_ucCount);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgGetCrusadeRank_Ret : Wrapper
{
    public List<CrusadeRankData> m_vecCrusadeRank = new List<CrusadeRankData>();

    public S2CMsgGetCrusadeRank_Ret()
    {
    }

    public override void Serialize(Packet pack)
    {

    }
    public override void UnSerialize(Packet pack)
    {
        // A count of zero leaves the list empty; entries are appended, so reusing an instance
        // keeps the earlier results.
        ushort value = pack.GetUShort();
        for (int i = 0; i < value; ++i)
        {
            CrusadeRankData tempData = new CrusadeRankData();
            tempData.UnSerialize(pack);
            m_vecCrusadeRank.Add(tempData);
        }
    }
}
