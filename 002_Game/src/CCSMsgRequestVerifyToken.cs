/// <summary>
/// Token verification request, send-only. Serialize writes version, platform ID, account name,
/// account ID, token, machine description, OS and extra info, an order that differs from the field
/// order here.
/// </summary>
class CCSMsgRequestVerifyToken : Wrapper
{
	public uint m_uiClientVersion;

	public uint m_uiPlatformID;

	public ulong m_ullPlatformAccID;

	public uint m_uiOS;

	/// <summary>
	/// Strings start empty rather than null before they reach PutString.
	/// </summary>
	public string m_strPlatformAccName = string.Empty;

	public string m_strToken = string.Empty;

	public string m_strMachineDesc = string.Empty;

	public string m_strExtInfo = string.Empty;

	public CCSMsgRequestVerifyToken()
	{
	}

	public override void Serialize (Packet pack)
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
	public override void UnSerialize (Packet pack)
	{
	}
};
