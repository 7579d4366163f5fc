/*
 * Reads a reason byte followed by a signed int gold value; nothing is sent.
 */
using UnityEngine;

internal class S2CMsgNtfAwardEnd : Wrapper
{
    //领取那种节日需要的大活动的结束通知

    public byte m_ucReason;
    public int m_iGold;

    public S2CMsgNtfAwardEnd()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucReason = pack.GetByte();
        m_iGold = pack.GetInt();
    }
}
