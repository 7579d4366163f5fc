/*
 * The request writes the hero ID and equipment index as two bytes. The reply reads a result byte,
 * then the hero ID and index; RetType values run from 0 to 4.
 */
using UnityEngine;

internal class Send_WearHeroEquip: Wrapper 
{
    public byte m_ucHeroID;
    public byte m_ucIndex;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucHeroID);
        pack.PutByte(m_ucIndex);
    }

    public override void UnSerialize(Packet pack)
    {

    }
}

public class Receive_WearHeroEquip: Wrapper
{
    public enum RetType
    {
        Ret_Success = 0,
        Ret_HasEquip,
        Ret_NoHero,
        Ret_NoEquip,
        Ret_Error,
    }

    public byte m_ucRet;
    public byte m_ucHeroID;
    public byte m_ucIndex;

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
        m_ucHeroID = pack.GetByte();
        m_ucIndex = pack.GetByte();
    }
}
