/// <summary>
/// AccountCacheClient carries one player's public summary and writes and reads it in the same field
/// order. The guild name is present on the wire only when the guild ID is nonzero, and received
/// names are trimmed through CTools. FriendClient wraps that cache with friend-specific bytes and
/// ladder data, and derives a combined sort key after reading.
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
		pack.PutUInt(m_uiAccountID);
		pack.PutString(m_strName);
		pack.PutByte(m_ucLevel);
		pack.PutUInt(m_uiVipExp);
		pack.PutByte(m_ucHeadID);
		pack.PutByte(m_ucFrameID);
		pack.PutUInt(m_uiOfflineTime);
		pack.PutUInt(m_uiGuildID);
		// A guild ID of 0 means no guild name follows. Both sides must apply the same test, or
		// every later field shifts.
		if (m_uiGuildID != 0)
		{
			pack.PutString(m_strGuildName);
		}
		pack.PutByte(m_bIsOnline);
	}

	public void UnSerialize(Packet pack)
	{
		m_uiAccountID = pack.GetUInt();
		m_strName = pack.GetString();
		m_strName = CTools.Instance().GetStrTextTrim(m_strName);
		m_ucLevel = pack.GetByte();
		m_uiVipExp = pack.GetUInt();
		m_ucHeadID = pack.GetByte();
		m_ucFrameID = pack.GetByte();
		m_uiOfflineTime = pack.GetUInt();
		m_uiGuildID = pack.GetUInt();
		if (m_uiGuildID != 0)
		{
			m_strGuildName = pack.GetString();
		}
		m_bIsOnline = pack.GetByte();
	}
}

public class FriendClient
{
	public AccountCacheClient m_stCache = new AccountCacheClient();
	public byte m_ucRecv;
	public byte m_ucCloseFriend;
	public byte m_ucOfflineMsgCount;
	public byte m_ucLadderRankIndex;
	public uint m_uiLadderScore;
	public uint m_uiLadderScoreSort;

	public void UnSerialize(Packet pack)
	{
		m_stCache = new AccountCacheClient();
		m_stCache.UnSerialize(pack);
		m_ucRecv = pack.GetByte();
		m_ucCloseFriend = pack.GetByte();
		m_ucOfflineMsgCount = pack.GetByte();
		m_ucLadderRankIndex = pack.GetByte();
		m_uiLadderScore = pack.GetUInt();
		// Each rank index step is worth 10000. For example, index 3 with score 2500 gives 32500.
		// While scores stay under 10000, a higher index therefore always yields a larger key than
		// a lower one.
		m_uiLadderScoreSort = m_ucLadderRankIndex * 10000u + m_uiLadderScore;
	}
}
