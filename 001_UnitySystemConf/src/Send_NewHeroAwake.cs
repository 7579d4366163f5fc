/*
 * The send side has no payload. The receive side reads three bytes in order: hero ID, awake index
 * and awake ID.
 */
using UnityEngine;

internal class Send_NewHeroAwake : Wrapper
{
    public override void Serialize(Packet pack)
    {
        
    }

    public override void UnSerialize(Packet pack)
    {
        
    }
}

internal class Receive_NewHeroAwake : Wrapper
{
    public byte m_ucHeroID;
    public byte m_ucAwakeIndex;
    public byte m_ucAwakeID;

    public override void Serialize(Packet pack)
    {
        
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucHeroID = pack.GetByte();
        m_ucAwakeIndex = pack.GetByte();
        m_ucAwakeID = pack.GetByte();
    }
}
