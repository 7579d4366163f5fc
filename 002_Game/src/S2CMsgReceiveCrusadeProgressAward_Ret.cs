/*
 * Reads back an award type byte and then an award index byte, the same two fields in the same
 * order that C2SMsgReceiveCrusadeProgressAward_Req writes.
 */
using UnityEngine;

internal class S2CMsgReceiveCrusadeProgressAward_Ret : Wrapper
{
    public byte m_ucAwardType;
    public byte m_ucAwardIndex;

    public S2CMsgReceiveCrusadeProgressAward_Ret()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucAwardType = pack.GetByte();
        m_ucAwardIndex = pack.GetByte();
    }
}
