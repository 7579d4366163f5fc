/// <summary>
/// 请求-获取热门抽卡信息
/// filename : LZB.Pack.ReqLuckDrawHotInfo
/// </summary>
using System.Collections.Generic;
using UnityEngine;

/* 请求结构 */
internal class CSMsgReqLuckDrawHotInfo : Wrapper
{
    /// <summary>
    /// Serialize writes nothing, so the request body is empty.
    /// </summary>
    public CSMsgReqLuckDrawHotInfo() { }
    // 封包
    public override void Serialize(Packet pack)
    {

    }

    // 解包
    public override void UnSerialize(Packet pack)
    {

    }
}

/* 应答结构 */
internal class CCSMsgResLuckDrawHotInfo : Wrapper
{
    public ushort   m_usSoulNum;    // 换出的铳魂数量
    public uint     m_uiOneMoneyType;    // 单抽所需道具
    public uint     m_uiOneMoneyNum;     // 单抽所需数量
    public uint     m_uiTenMoneyType;    // 十连抽所需道具
    public uint     m_uiTenMoneyNum;     // 十连抽所需数量
    public List<uint> m_vecHeros = new List<uint>();    // 武将(减去Heroid基数1000)
    public List<uint> m_vecSouls = new List<uint>();    // 铳魂

    public CCSMsgResLuckDrawHotInfo() { }

    // 封包
    public override void Serialize(Packet pack)
    {

    }

    // 解包
    public override void UnSerialize(Packet pack)
    {
        // The wire order differs from the field order: the hero list, then the soul list, then the
        // soul count and the four cost values. Each list has its own two-byte count.
        ushort num = pack.GetUShort();
        for (int i = 0; i < num; ++i)
        {
            // The server value is offset by 1000, so 1023 is stored as 23.
            uint heroid = pack.GetUInt() - 1000;
            m_vecHeros.Add(heroid);
        }

        // num is reused for the second list, and a count of 0 skips straight to the trailing
        // fields.
        num = pack.GetUShort();
        for (int i = 0; i < num; ++i)
        {
            uint gunId = pack.GetUInt();
            m_vecSouls.Add(gunId);
        }

        // The message closes with 18 fixed bytes: the two-byte soul count and four four-byte
        // values.
        m_usSoulNum = pack.GetUShort();
        m_uiOneMoneyType  = pack.GetUInt();
        m_uiOneMoneyNum   = pack.GetUInt();
        m_uiTenMoneyType  = pack.GetUInt();
        m_uiTenMoneyNum   = pack.GetUInt();
    }
}
