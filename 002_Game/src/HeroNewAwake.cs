/*
 * New awakening exchange. The request carries no fields, and the reply reads the hero ID, awake
 * index and awake ID as three bytes, with no result code.
 */
using UnityEngine;

//发送
class Send_NewHeroAwake : Wrapper
{
    

    public override void Serialize(Packet pack)
    {
        
    }

    public override void UnSerialize(Packet pack)
    {

    }
}

//接受
class Receive_NewHeroAwake : Wrapper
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
