/*
 * The request writes an upgrade-type byte and a hero ID byte. The reply reads the type, hero ID,
 * result and new quality, one byte each.
 */
using UnityEngine;

internal class Send_UpdateQuality : Wrapper
{
    public enum UpType
    {
        Type_Hero = 0,
        Type_HeroEquip,
    }

    public byte m_ucType;
    public byte m_ucHeroID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucType);
        pack.PutByte(m_ucHeroID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class Receive_UpdateQuality: Wrapper
{
    /// <summary>
    /// Members take values in declaration order, so Ret_Error is 4 and Ret_Enough_Money is 5.
    /// </summary>
    public enum RetType
    {
        Ret_Success = 0,
        Ret_Enough_Equip,
        Ret_NoHero,
        Ret_LvFull,
        Ret_Error,
        Ret_Enough_Money,
    }

    public byte m_ucType;
    public byte m_ucHeroID;
    public byte m_ucRet;
    public byte m_ucQuality;

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_ucType = pack.GetByte();
        m_ucHeroID = pack.GetByte();
        m_ucRet = pack.GetByte();
        m_ucQuality = pack.GetByte();
    }
}
