/// <summary>
/// Writes and reads one account's cached profile to and from a Packet in a single field order that
/// both methods share, so a field added or moved must change in both. The guild name is on the wire
/// only when the guild ID is nonzero.
/// </summary>
public class AccountCacheClient
{
	public uint m_uiAccountID;

	public string m_strName;

	public byte m_ucLevel;

	public uint m_uiVipExp;

	public byte m_ucHeadID;

	public byte m_ucFrameID;

	public uint m_uiOfflineTime;

	public uint m_uiGuildID;

	public string m_strGuildName;

	public byte m_bIsOnline;

	public void Serialize(Packet pack)
	{
		pack.PutUInt(this.m_uiAccountID);
		pack.PutString(this.m_strName);
		pack.PutByte(this.m_ucLevel);
		pack.PutUInt(this.m_uiVipExp);
		pack.PutByte(this.m_ucHeadID);
		pack.PutByte(this.m_ucFrameID);
		pack.PutUInt(this.m_uiOfflineTime);
		pack.PutUInt(this.m_uiGuildID);
		// A zero guild ID means no name follows. UnSerialize makes the same check, and in that
		// case it leaves m_strGuildName as it was.
		if (this.m_uiGuildID != 0u)
		{
			pack.PutString(this.m_strGuildName);
		}
		pack.PutByte(this.m_bIsOnline);
	}

	public void UnSerialize(Packet pack)
	{
		this.m_uiAccountID = pack.GetUInt();
		this.m_strName = pack.GetString();
		this.m_strName = CTools.Instance().GetStrTextTrim(this.m_strName);
		this.m_ucLevel = pack.GetByte();
		this.m_uiVipExp = pack.GetUInt();
		this.m_ucHeadID = pack.GetByte();
		this.m_ucFrameID = pack.GetByte();
		this.m_uiOfflineTime = pack.GetUInt();
		this.m_uiGuildID = pack.GetUInt();
		if (this.m_uiGuildID != 0u)
		{
			this.m_strGuildName = pack.GetString();
		}
		this.m_bIsOnline = pack.GetByte();
	}
}
