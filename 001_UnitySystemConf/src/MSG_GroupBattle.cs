/*
 * Defines the open-function query and the hot lucky-draw messages. Both query requests send empty
 * bodies, and their replies are lists whose length is an unsigned 16-bit count. The draw request
 * sends one byte naming the draw type and is answered by a one-byte result. Reply objects append
 * to their lists, so each instance should decode only one packet.
 */
using System.Collections.Generic;


class CSMsgReqOpenFunctionInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {

    }
}

class CCSMsgResOpenFunctionInfo : Wrapper
{
    public enum EnumFunOpenMsgType
    {
        eFUN_OPEN_MSG_RESPONSE,
        eFUN_OPEN_MSG_NOTIFY
    };

    public enum EnumFunctionID
    {
        eFUNCTION_ID_LUCK_DRAW_HOT = 4,	//发送下一次允许幸运抽取的倒计时

        eFUNCTION_ID_MAX,
    };
    public List<System.UInt16> m_vecFunctionIDs = new List<System.UInt16>();
    public byte m_ucNotify;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The notify byte comes before the id count; a count of zero leaves m_vecFunctionIDs
        // empty.
        m_ucNotify = pack.GetByte();
        System.UInt16 uNum = pack.GetUShort();
        for (int i = 0; i < uNum; i++)
        {
            m_vecFunctionIDs.Add(pack.GetUShort());
        }
    }
}

class CSMsgReqLuckDrawHotInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {

    }
}

class CCSMsgResLuckDrawHotInfo : Wrapper
{
    public List<System.UInt32> m_vecHeros = new List<System.UInt32>();
    public List<System.UInt32> m_vecSouls = new List<System.UInt32>();

    public System.UInt16 m_usSoulNum;
    public System.UInt32 m_uiOneMoneyType;
    public System.UInt32 m_uiOneMoneyNum;
    public System.UInt32 m_uiTenMoneyType;
    public System.UInt32 m_uiTenMoneyNum;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        System.UInt16 nHeroNum = pack.GetUShort();
        for (int i = 0; i < nHeroNum; i++)
        {
            // Each hero id is stored as the wire value minus 1000, so 1005 becomes 5.
            m_vecHeros.Add(pack.GetUInt()-1000);
        }

        System.UInt16 nSoulNum = pack.GetUShort();
        for (int i = 0; i < nSoulNum; i++)
        {
            m_vecSouls.Add(pack.GetUInt());
        }

        // After the two lists come a separate soul count, then the money type and amount for the
        // single draw and for the ten-draw, in that order.
        m_usSoulNum = pack.GetUShort();
        m_uiOneMoneyType = pack.GetUInt();
        m_uiOneMoneyNum = pack.GetUInt();
        m_uiTenMoneyType = pack.GetUInt();
        m_uiTenMoneyNum = pack.GetUInt();
    }
}

//发卡请求
class CSMsgReqLuckDrawHot : Wrapper
{
    public byte m_ucDrawType;
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucDrawType);
    }

    public override void UnSerialize(Packet pack)
    {

    }
}

class CSMsgResLuckDrawHot : Wrapper
{
    public byte m_ucRes;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRes = pack.GetByte();
    }
}
