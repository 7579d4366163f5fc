/*
 * Sends an award type byte followed by an award index byte, and this order is the wire layout.
 */
using UnityEngine;

internal class C2SMsgReceiveCrusadeProgressAward_Req : Wrapper
{
    public byte m_ucAwardType;
    public byte m_ucAwardIndex;

    public C2SMsgReceiveCrusadeProgressAward_Req()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucAwardType);
        pack.PutByte(m_ucAwardIndex);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
