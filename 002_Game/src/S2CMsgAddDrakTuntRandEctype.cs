/*
 * Reads two ectype IDs as consecutive uints and has nothing to send.
 */
using UnityEngine;

internal class S2CMsgAddDrakTuntRandEctype : Wrapper
{
    public uint m_uiEctypeID1;
    public uint m_uiEctypeID2;

    public S2CMsgAddDrakTuntRandEctype()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiEctypeID1 = pack.GetUInt();
        m_uiEctypeID2 = pack.GetUInt();
    }
}
