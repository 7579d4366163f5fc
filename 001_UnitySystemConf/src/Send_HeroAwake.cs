/*
 * The request writes the hero ID and awake index as two bytes. The reply reads a result byte, then
 * the hero ID, awake index and awake ID.
 */
using UnityEngine;

internal class Send_HeroAwake : Wrapper
{
    public byte m_ucHeroID;
    public byte m_ucAwakeIndex;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucHeroID);
        pack.PutByte(m_ucAwakeIndex);
    }

    public override void UnSerialize(Packet pack)
    {

    }
}

internal class Receive_HeroAwake: Wrapper
{
    /// <summary>
    /// Numbered 0 to 5 in declaration order, matching the byte stored in m_ucRet.
    /// </summary>
    public enum RetType
    {
        Ret_Success = 0,
        Ret_No_Open,
        Ret_Enough_Money,
        Ret_NoHero,
        Ret_NoAwake_Type,
        Ret_Error,
    }

    public byte m_ucRet;
    public byte m_ucHeroID;
    public byte m_ucAwakeIndex;
    public byte m_ucAwakeID;

    public override void Serialize(Packet pack)
    {
        
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
        m_ucHeroID = pack.GetByte();
        m_ucAwakeIndex = pack.GetByte();
        m_ucAwakeID = pack.GetByte();
    }
}
