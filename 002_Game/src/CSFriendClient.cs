/// <summary>
/// Reads a friend entry from a Packet: the account cache block first, then the friend bytes and
/// ladder score. It then derives a sort key that is not on the wire.
/// </summary>
public class FriendClient
{
	public byte m_ucRecv;

	public byte m_ucCloseFriend;

	public byte m_ucOfflineMsgCount;

	public byte m_ucLadderRankIndex;

	public uint m_uiLadderScore;

	public uint m_uiLadderScoreSort;

	public AccountCacheClient m_stCache = new AccountCacheClient();

	public void UnSerialize(Packet pack)
	{
		this.m_stCache = new AccountCacheClient();
		this.m_stCache.UnSerialize(pack);
		this.m_ucRecv = pack.GetByte();
		this.m_ucCloseFriend = pack.GetByte();
		this.m_ucOfflineMsgCount = pack.GetByte();
		this.m_ucLadderRankIndex = pack.GetByte();
		this.m_uiLadderScore = pack.GetUInt();
		// Each rank index step weighs 10000. Index 2 with score 1500 gives 21500, so the rank
		// index decides order as long as scores stay below 10000.
		this.m_uiLadderScoreSort = (uint)(this.m_ucLadderRankIndex * 10000) + this.m_uiLadderScore;
	}
}
public class C2SReqFriendsList : Wrapper
{
	public C2SReqFriendsList()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}
}
