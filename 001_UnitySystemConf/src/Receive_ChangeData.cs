/*
 * Incoming change notice that reads a byte change type, a byte hero ID, a uint base number and an
 * int change amount, in that order.
 */
using UnityEngine;

internal class Receive_ChangeData : Wrapper
{
    public byte m_ucChangeType;
    public byte m_ucHeroID;
    public uint m_uiBaseNum;
    public int m_iChangeNum;

    /// <summary>
    /// Sets the same four fields directly, so an instance can be built without a packet.
    /// </summary>
    public Receive_ChangeData(byte changeType, byte heroID, uint baseNum, int changeNum)
    {
        this.m_ucChangeType = changeType;
        this.m_ucHeroID = heroID;
        this.m_uiBaseNum = baseNum;
        this.m_iChangeNum = changeNum;
    }
    public Receive_ChangeData()
    { }

    public override void Serialize(Packet pack)
    {
        
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucChangeType = pack.GetByte();
        m_ucHeroID = pack.GetByte();
        m_uiBaseNum = pack.GetUInt();
        m_iChangeNum = pack.GetInt();
    }
}
