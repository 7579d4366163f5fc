/*
 * Sends an empty request and decodes a reply made of a result byte, two signed int holiday money
 * values, three holiday flags, a cash value and a cash flag.
 */
using UnityEngine;

internal class CSMsgRequestGetHoliday:Wrapper
{ 

    public CSMsgRequestGetHoliday()
    {
    }

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
    }
}

internal class CSMsgResponseGetHoliday : Wrapper
{
    public byte m_ucResult;
    public int m_iHolidayMoney1;
    public int m_iHolidayMoney2;
    public byte m_ucHolidayFlag1;
    public uint m_uiHolidayFlag2;
    public uint m_uiHolidayFlag3;
    public uint m_uiHolidayCash;
    public ushort m_usCashFlag;

    public CSMsgResponseGetHoliday()
    {
    }

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        // There are eight reads in fixed order; the two money fields use signed GetInt, while the
        // flags and cash use unsigned reads.
        m_ucResult = pack.GetByte();
        m_iHolidayMoney1 = pack.GetInt();
        m_iHolidayMoney2 = pack.GetInt();
        m_ucHolidayFlag1 = pack.GetByte();
        m_uiHolidayFlag2 = pack.GetUInt();
        m_uiHolidayFlag3 = pack.GetUInt();
        m_uiHolidayCash = pack.GetUInt();
        m_usCashFlag = pack.GetUShort();
    }
}
