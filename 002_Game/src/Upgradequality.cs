/*
 * Quality upgrade for a hero or its equipment. The request writes the UpType byte and the hero ID.
 * The reply reads the type, hero ID, result and new quality, one byte each.
 */
using UnityEngine;

class Send_UpdateQuality : Wrapper
{
    public enum UpType
    {
        Type_Hero = 0,              // 英雄进阶
        Type_HeroEquip          // 英雄装备进阶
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

public class Receive_UpdateQuality : Wrapper
{
    /// <summary>
    /// Ret_Enough_Money is declared last, so its value is 5, after Ret_Error at 4.
    /// </summary>
    public enum RetType
    {
        Ret_Success,                // 操作成功
        Ret_Enough_Equip,           // 道具不足
        Ret_NoHero,
        Ret_LvFull,                 // 品阶到顶
        Ret_Error,                  //出错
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
