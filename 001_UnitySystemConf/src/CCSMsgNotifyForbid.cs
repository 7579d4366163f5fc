/*
 * Inbound notice, read in this order: a type byte, an int forbid time, a uint end time and a
 * reason string. Nothing is sent.
 */
using UnityEngine;

class CCSMsgNotifyForbid : Wrapper
{
	public byte m_ucType = 0;
	public int m_iForbidTime = 0;
	public uint m_uiEndTime = 0;
	public string m_strReason;

    public override void Serialize(Packet pack)
    {
        
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucType = pack.GetByte();
        m_iForbidTime = pack.GetInt();
        m_uiEndTime = pack.GetUInt();
        m_strReason = pack.GetString();
    }
};
