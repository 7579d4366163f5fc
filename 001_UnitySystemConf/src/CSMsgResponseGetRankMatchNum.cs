/*
 * Reads a result byte, a UInt32 match count, a flag byte and a rank byte, in that order; nothing
 * is written.
 */
using System;

#region Using System Libraries

#endregion

class CSMsgResponseGetRankMatchNum : Wrapper
{
    public byte m_ucResult;
    public UInt32 m_uiRankMatchNum;
    public byte m_ucFlag;
    public byte m_ucRank;
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
        m_uiRankMatchNum = pack.GetUInt();
        m_ucFlag = pack.GetByte();
        m_ucRank = pack.GetByte();
    }
}
