/*
 * Sends an empty request and reads back three uints in fixed order: the gold flag word, then
 * m_uiSMCTime and m_uiBMCTime.
 */
using UnityEngine;

public class C2SMsgGetGoldFlag : Wrapper
{
    public C2SMsgGetGoldFlag()
    {
    }

    public override void Serialize(Packet pack)
    {

    }
    public override void UnSerialize(Packet pack)
    {

    }
}

public class S2CMsgGetGoldFlag : Wrapper
{
    public uint m_uiGoldFlag;
    public uint m_uiSMCTime;
    public uint m_uiBMCTime;

    public S2CMsgGetGoldFlag()
    {
    }

    public override void Serialize(Packet pack)
    {

    }
    public override void UnSerialize(Packet pack)
    {
        m_uiGoldFlag = pack.GetUInt();
        m_uiSMCTime = pack.GetUInt();
        m_uiBMCTime = pack.GetUInt();
    }
}
