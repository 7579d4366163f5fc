/*
 * Equip request and reply. The request writes the hero ID and equipment index. The reply reads the
 * result, hero ID and index, one byte each.
 */
using UnityEngine;

class Send_WearHeroEquip : Wrapper
{
    public byte m_ucHeroID;         //英雄
    public byte m_ucIndex;          //装备索引

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucHeroID);
        pack.PutByte(m_ucIndex);
    }

    public override void UnSerialize(Packet pack)
    {

    }
}

public class Receive_WearHeroEquip : Wrapper
{
    /// <summary>
    /// Values are implicit, running from 0 for Ret_Success to 4 for Ret_Error.
    /// </summary>
    public enum RetType
    {
        Ret_Success,                 // 可以武装
        Ret_HasEquip,                // 改位置已装备，客户端做切换
        Ret_NoHero,
        Ret_NoEquip,
        Ret_Error,                    //出错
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
