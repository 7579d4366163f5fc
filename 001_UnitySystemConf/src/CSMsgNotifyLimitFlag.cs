/*
 * Inbound notice that reads one uint into m_uiLimitFlag; nothing is sent.
 */
using UnityEngine;

public class CSMsgNotifyLimitFlag : Wrapper
{
	public uint m_uiLimitFlag = 0;

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_uiLimitFlag = pack.GetUInt();
    }
};
