/*
 * Hero awakening request and reply. The request writes the hero ID and then the awake index as two
 * bytes. The reply reads the result, hero, index and resulting awake ID as four bytes in that
 * order.
 */
using UnityEngine;

class Send_HeroAwake : Wrapper
{
    public byte m_ucHeroID;                     // 英雄类型
    public byte m_ucAwakeIndex;                 // 觉醒索引

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucHeroID);
        pack.PutByte(m_ucAwakeIndex);
    }

    public override void UnSerialize(Packet pack)
    {

    }
}

class Receive_HeroAwake : Wrapper
{
    public enum RetType
    {
        Ret_Success = 0,                // 觉醒成功
        Ret_No_Open,                    // 觉醒界面未开放
        Ret_Enough_Money,               // 金钱不足
        Ret_NoHero,                     // 无英雄
        Ret_NoAwake_Type,               // 觉醒类型错误
        Ret_Error                       //出错
    }

    /// <summary>
    /// Holds a RetType value; after Ret_Success = 0, the implicit values run from 1 for Ret_No_Open
    /// to 5 for Ret_Error.
    /// </summary>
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
