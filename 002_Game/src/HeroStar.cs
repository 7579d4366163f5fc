/*
 * Hero star-grid upgrade. The request writes the hero ID and grid index as two bytes. The reply
 * reads the hero ID, a signed 16-bit base number and a flag byte.
 */
using UnityEngine;

class Send_UpGridLevel : Wrapper
{
    public byte m_ucHeroID;                     // 英雄类型
    public byte m_ucGridID;                     // 星级索引

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucHeroID);
        pack.PutByte(m_ucGridID);
    }

    public override void UnSerialize(Packet pack)
    {

    }
}

public class Receive_UpGridLevel : Wrapper
{
    /// <summary>
    /// Implicit values run from 0 for Ret_Success to 8 for Ret_Error.
    /// </summary>
    public enum RetType
    {
        Ret_Success = 0,                // 英雄升星成功
        Ret_Fail,                       // 英雄升星失败
        Ret_Enough_Lv,                  // 英雄当前等级达到星相约定的等级
        Ret_Enough_Item,                // 道具不足
        Ret_Enough_Money,               // 金钱不足
        Ret_NoHero,                     // 无英雄
        Ret_Level_Max,                  // 待升星级别已达最大级
        Ret_Enough_Stage,               //章节不足
        Ret_Error                       //出错
    }

    public byte m_ucHeroID;
    public short m_usBaseNum;
    public byte m_ucIsDouble;

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_ucHeroID = pack.GetByte();
        // Reads two bytes as a signed short, between the hero byte and the flag byte.
        m_usBaseNum = pack.GetShort();
        m_ucIsDouble = pack.GetByte();
    }
}
