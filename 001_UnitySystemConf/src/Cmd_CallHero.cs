/*
 * Hero-call request that writes one hero id byte, and a hero-added reply that reads hero id then
 * quality, one byte each.
 */
using UnityEngine;

class C2SMsgCallHero_Req : Wrapper
{
    public byte 	m_ucHeroID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucHeroID);
    }

    public override void UnSerialize(Packet pack)
    {

    }
};

public class S2CMsgAddHero_Ret : Wrapper
{
    public byte 	m_ucHeroID;
    public byte 	m_ucQuality;

    public override void Serialize(Packet pack)
    {
        
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucHeroID = pack.GetByte();
        m_ucQuality = pack.GetByte();
    }
};
