/*
 * Sends the aure type to level up as one byte, and reads back the type and its new level as two
 * bytes in that order.
 */
using UnityEngine;

internal class C2SMsgUpAureLevel_Req : Wrapper
{
    public byte m_ucAureType;

    public C2SMsgUpAureLevel_Req()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucAureType);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgUpAureLevel_Ret : Wrapper
{
    public byte m_ucAureType;
    public byte m_ucAureLevel;      

    public S2CMsgUpAureLevel_Ret()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucAureType = pack.GetByte();
        m_ucAureLevel = pack.GetByte();
    }
}
