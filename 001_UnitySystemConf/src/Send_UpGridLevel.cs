/*
 * The request writes the hero ID and grid ID as two bytes. The reply reads a byte hero ID, a
 * signed short base number and a byte flag, with no result byte.
 */
using UnityEngine;

internal class Send_UpGridLevel : Wrapper
{
    public byte m_ucHeroID;
    public byte m_ucGridID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucHeroID);
        pack.PutByte(m_ucGridID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class Receive_UpGridLevel: Wrapper
{
    public enum RetType
    {
        Ret_Success = 0,
        Ret_Fail,
        Ret_Enough_Lv,
        Ret_Enough_Item,
        Ret_Enough_Money,
        Ret_NoHero,
        Ret_Level_Max,
        Ret_Enough_Stage,
        Ret_Error,
    }

    public byte m_ucHeroID;
    /// <summary>
    /// Signed and read with GetShort, so its range is -32768 to 32767.
    /// </summary>
    public short m_usBaseNum;
    public byte m_ucIsDouble;

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_ucHeroID = pack.GetByte();
        m_usBaseNum = pack.GetShort();
        m_ucIsDouble = pack.GetByte();
    }
}
