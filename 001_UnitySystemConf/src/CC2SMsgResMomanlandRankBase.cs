/*
 * Reads a one-byte current rank, a one-byte entry count, then that many NomanlandScoreBaseInfo
 * records, each filling itself from the packet.
 */
using System.Collections.Generic;

#region Using System Libraries

#endregion

class CC2SMsgResMomanlandRankBase : Wrapper
{
    public byte m_usRank;  //当前排名

    public Dictionary<int, NomanlandScoreBaseInfo> m_Infos = new Dictionary<int, NomanlandScoreBaseInfo>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // This byte is the current rank.
        m_usRank = pack.GetByte();

        byte usCnt = pack.GetByte();

        // Keys start at 1, so a count of 3 yields keys 1, 2 and 3 in packet order.
        for (int i = 1; i <= usCnt; ++i)
        {
            NomanlandScoreBaseInfo data = new NomanlandScoreBaseInfo();
            data.SerializeInfo(pack);
            m_Infos.Add(i, data);
        }
    }
}
