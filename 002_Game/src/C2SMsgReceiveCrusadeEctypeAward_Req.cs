/*
 * Sends a single progress ID byte to claim a crusade award; the reading side is left empty.
 */
using UnityEngine;

internal class C2SMsgReceiveCrusadeEctypeAward_Req : Wrapper
{
    public byte m_ucProgressID;

    public C2SMsgReceiveCrusadeEctypeAward_Req()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucProgressID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
