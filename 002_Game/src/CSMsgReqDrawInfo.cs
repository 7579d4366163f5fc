/*
 * Covers the lucky draw: an empty info request; an info reply with a free-draw count, two
 * last-free times and a next-lucky count; a draw request with a draw ID and a free flag; and a
 * one-byte draw result.
 */
using UnityEngine;

public class CSMsgReqDrawInfo : Wrapper
{
    public CSMsgReqDrawInfo()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgResLuckDrawInfo : Wrapper
{
    public byte m_ucNormalFreeCount;
    public uint m_uiNormalFreeLastTime;
    public uint m_uiGoldFreeLastTIme;
    public byte m_ucGoldNextLuckyCnt;

    public S2CMsgResLuckDrawInfo()
    {
    }

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        // The widths alternate byte, uint, uint, byte, so these reads must keep this order.
        m_ucNormalFreeCount = pack.GetByte();
        m_uiNormalFreeLastTime = pack.GetUInt();
        m_uiGoldFreeLastTIme = pack.GetUInt();
        m_ucGoldNextLuckyCnt = pack.GetByte();
    }
}

public class CSMsgReqLuckDraw : Wrapper
{
    public byte m_ucDrawID;
    public bool m_bFree;
    public CSMsgReqLuckDraw()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucDrawID);
        // The free flag is written after the draw ID.
        pack.PutBool(m_bFree);
    }
    public override void UnSerialize(Packet pack)
    {

    }
}

public class S2CMsgResLuckDraw : Wrapper
{
    public byte m_ucResult;

    public S2CMsgResLuckDraw()
    {
    }

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }
}
