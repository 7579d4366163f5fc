/*
 * Outbound token-verification request that writes its eight fields in declared order. The string
 * fields start as empty strings rather than null, so any left unset still go out as empty strings.
 * Nothing is read back.
 */
using UnityEngine;

class CCSMsgRequestVerifyToken : Wrapper
{
	public uint       m_uiClientVersion;
	public uint	   m_uiPlatformID;
	public string     m_strPlatformAccName = string.Empty;
	public ulong      m_ullPlatformAccID;
	public string     m_strToken = string.Empty;
	public string     m_strMachineDesc = string.Empty;
	public uint       m_uiOS;
	public string 	   m_strExtInfo = string.Empty;

	public override void Serialize(Packet pack)
	{
		pack.PutUInt(m_uiClientVersion);
		pack.PutUInt(m_uiPlatformID);
		pack.PutString(m_strPlatformAccName);
		pack.PutULong(m_ullPlatformAccID);
		pack.PutString(m_strToken);
		pack.PutString(m_strMachineDesc);
        pack.PutUInt(m_uiOS);
        pack.PutString(m_strExtInfo);
	}

    public override void UnSerialize(Packet pack)
    {

    }
};
