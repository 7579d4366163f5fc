/*
 * Requests a holiday reward by type and index bytes, then decodes the reply and a separate notice
 * into flag words and cash values. The reply carries a result, two holiday flags and a cash flag;
 * the notice carries the third flag, a cash amount and its own m_usCashFlag.
 */
using UnityEngine;

internal class CSMsgRequestGetHolidayReward : Wrapper
{
    /// <summary>
    /// Types are numbered from zero: eHIT_EveryDay is 0, eHIT_SingleCash is 1 and eHIT_TotalCash is
    /// 2.
    /// </summary>
    public enum enHolidayType
    {
        eHIT_EveryDay,
        eHIT_SingleCash,
        eHIT_TotalCash,
    };
    public byte ucType;
    public byte ucIndex;

    public CSMsgRequestGetHolidayReward()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(ucType);
        pack.PutByte(ucIndex);
    }
    public override void UnSerialize(Packet pack)
    {

    }
}

internal class CSMsgResponseGetHolidayReward : Wrapper
{
    public byte m_ucResult;
    public byte m_ucHolidayFlag1;
    public uint m_uiHolidayFlag2;
    public ushort m_usCashFlag;

    public CSMsgResponseGetHolidayReward()
    {
    }

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        // The read order is byte, byte, uint, ushort; since the widths differ, reordering would
        // misread every field after the change.
        m_ucResult = pack.GetByte();
        m_ucHolidayFlag1 = pack.GetByte();
        m_uiHolidayFlag2 = pack.GetUInt();
        m_usCashFlag = pack.GetUShort();
    }
}

internal class CSMsgNotifyHolidayFlag3 : Wrapper
{
    public uint m_uiHolidayFlag3;
    public uint m_uiHolidayCash;
    public ushort m_usCashFlag;

    public CSMsgNotifyHolidayFlag3()
    {
    }
    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        m_uiHolidayFlag3 = pack.GetUInt();
        m_uiHolidayCash = pack.GetUInt();
        m_usCashFlag = pack.GetUShort();
    }
}
