/*
 * Sends the chosen fashion ID as a single byte and reads back a single fashion ID byte; each class
 * implements only its own direction and leaves the other method empty.
 */
using UnityEngine;

internal class C2SMsgChangeFashion_Req : Wrapper
{
    public byte m_ucFashionID;

    public C2SMsgChangeFashion_Req()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucFashionID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgChangeFashion_Ret : Wrapper
{
    public byte m_ucFashionID;

    public S2CMsgChangeFashion_Ret()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucFashionID = pack.GetByte();
    }
}
