/*
 * Request that writes a type byte and a well id byte, and a reply that reads the same two bytes in
 * the same order.
 */
using UnityEngine;
class C2SMsgReqBusActReward : Wrapper
{
    public byte m_ucType = 0;
    public byte m_ucWellID = 0;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucType);
        pack.PutByte(m_ucWellID);
    }

    public override void UnSerialize(Packet pack)
    {

    }
};
public class S2CMsgResBusActReward : Wrapper
{
    public byte m_ucType = 0;
    public byte m_ucWellID = 0;

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_ucType = pack.GetByte();
        m_ucWellID = pack.GetByte();
    }
};
