/// <summary>
/// Defines the friend-system packet bodies. Client requests write their fields into a Packet in
/// Serialize and leave UnSerialize empty. Server replies and notifications mostly read fields back
/// in the exact order the sender wrote them. Lists travel as a leading count followed by that many
/// entries; the count is one byte in most messages and a ushort for pending applications. Player
/// records are decoded through AccountCacheClient, either directly or wrapped by FriendClient,
/// CAddFriendApplication and ContacterClient, so a change to its layout shifts every message that
/// embeds it.
/// </summary>
public class C2SReqFriendsList : Wrapper
{
	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

/// <summary>
/// Full friends snapshot: friends keyed by account ID, plus two account-ID lists for fatigue given
/// and received. UnSerialize clears all three before refilling them, so a reused instance holds
/// only the latest message.
/// </summary>
public class S2CMsgResFriendsList : Wrapper
{
	public System.Collections.Generic.Dictionary<uint, FriendClient> m_vecFriends = new System.Collections.Generic.Dictionary<uint, FriendClient>();
	public System.Collections.Generic.List<uint> m_vecFatigueGave = new System.Collections.Generic.List<uint>();
	public System.Collections.Generic.List<uint> m_vecFatigueGot = new System.Collections.Generic.List<uint>();

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		m_vecFriends.Clear();
		// The count is one byte, so at most 255 friends arrive per message; a zero count leaves
		// the dictionary empty.
		int count = pack.GetByte();
		for (int i = 0; i < count; i++)
		{
			FriendClient stFriend = new FriendClient();
			stFriend.UnSerialize(pack);
			uint uiAccountID = stFriend.m_stCache.m_uiAccountID;
			// Keyed by the account ID inside the decoded cache. If the same ID appears twice, the
			// later entry overwrites the earlier one instead of Add throwing on a duplicate key.
			if (m_vecFriends.ContainsKey(uiAccountID))
			{
				m_vecFriends[uiAccountID] = stFriend;
			}
			else
			{
				m_vecFriends.Add(uiAccountID, stFriend);
			}
		}

		m_vecFatigueGave.Clear();
		// The two fatigue lists follow the friends block, gave before got, each with its own byte
		// count followed by four-byte IDs.
		count = pack.GetByte();
		for (int i = 0; i < count; ++i)
		{
			m_vecFatigueGave.Add(pack.GetUInt());
		}

		m_vecFatigueGot.Clear();
		count = pack.GetByte();
		for (int i = 0; i < count; ++i)
		{
			m_vecFatigueGot.Add(pack.GetUInt());
		}
	}
}
public class C2SMsgReqRecomNewFriends : Wrapper
{
	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

public class CCSMsgResRecomNewFriends : Wrapper
{
	public System.Collections.Generic.List<AccountCacheClient> m_vecAccounts = new System.Collections.Generic.List<AccountCacheClient>();

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		// m_vecAccounts is not cleared first, so decoded entries are appended to whatever the list
		// already holds.
		byte ucNum = pack.GetByte();
		for (int i = 0; i < ucNum; i++)
		{
			AccountCacheClient stCache = new AccountCacheClient();
			stCache.UnSerialize(pack);
			m_vecAccounts.Add(stCache);
		}
	}
}

public class C2SMsgReqAddNewFriend : Wrapper
{
	public uint m_uiAccountID;

	public override void Serialize(Packet pack)
	{
		// The body is only the four-byte target account ID.
		pack.PutUInt(m_uiAccountID);
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

public class CCSMsgResAddNewFriend : Wrapper
{
	public uint m_uiAccountID;

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		m_uiAccountID = pack.GetUInt();
	}
}

public class C2SMsgReqAddFriendsList : Wrapper
{
	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

/// <summary>
/// Reads the same leading fields as AccountCacheClient in the same order, but stops after the frame
/// ID. It has no offline time, guild or online flag, and it does not trim the name.
/// </summary>
public class AddFriendsInfoClient
{
	public uint m_uiAccountID;
	public string m_szName;
	public byte m_ucLevel;
	public uint m_uiVipExp;
	public byte m_ucHeadID;
	public byte m_ucFrameID;

	public void UnSerialize(Packet pack)
	{
		m_uiAccountID = pack.GetUInt();
		m_szName = pack.GetString();
		m_ucLevel = pack.GetByte();
		m_uiVipExp = pack.GetUInt();
		m_ucHeadID = pack.GetByte();
		m_ucFrameID = pack.GetByte();
	}
}

public class CAddFriendApplication
{
	public AccountCacheClient m_stCache = new AccountCacheClient();

	public void UnSerialize(Packet pack)
	{
		// Replaces the cache object rather than overwriting its fields, so any reference handed
		// out earlier keeps the previous data.
		m_stCache = new AccountCacheClient();
		m_stCache.UnSerialize(pack);
	}
}

public class S2CMsgResAddFriendsList : Wrapper
{
	public System.Collections.Generic.List<CAddFriendApplication> m_vecAddFriendsInfo = new System.Collections.Generic.List<CAddFriendApplication>();

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		// Pending applications use a two-byte count, unlike the one-byte counts elsewhere here, so
		// up to 65535 can arrive. The list is not cleared first.
		ushort ucNum = pack.GetUShort();
		for (int i = 0; i < ucNum; ++i)
		{
			CAddFriendApplication stApply = new CAddFriendApplication();
			stApply.UnSerialize(pack);
			m_vecAddFriendsInfo.Add(stApply);
		}
	}
}

public class S2CMsgNtfAddFriendApplication : Wrapper
{
	public CAddFriendApplication m_stApplication = new CAddFriendApplication();

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		m_stApplication = new CAddFriendApplication();
		m_stApplication.UnSerialize(pack);
	}
}

public class C2SMsgReqAcceptAddFriend : Wrapper
{
	public System.Collections.Generic.List<uint> m_vecAccountIDs = new System.Collections.Generic.List<uint>();

	public override void Serialize(Packet pack)
	{
		// The count is cast to a byte, so callers must keep at most 255 IDs; the IDs follow as
		// four-byte values in list order.
		pack.PutByte((byte)m_vecAccountIDs.Count);
		foreach (uint uiAccountID in m_vecAccountIDs)
		{
			pack.PutUInt(uiAccountID);
		}
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

public class S2CMsgResAcceptAddFriend
{
	public System.Collections.Generic.List<AccountCacheClient> m_vecCaches = new System.Collections.Generic.List<AccountCacheClient>();

	public void Serialize(Packet pack)
	{
	}

	public void UnSerialize(Packet pack)
	{
		// Cleared before decoding; each accepted player arrives as a full account cache.
		m_vecCaches.Clear();
		byte ucNum = pack.GetByte();
		for (int i = 0; i < ucNum; i++)
		{
			AccountCacheClient stCache = new AccountCacheClient();
			stCache.UnSerialize(pack);
			m_vecCaches.Add(stCache);
		}
	}
}

public class S2CMsgNtfAcceptAddFriend
{
	public AccountCacheClient m_stCache = new AccountCacheClient();

	public void Serialize(Packet pack)
	{
	}

	public void UnSerialize(Packet pack)
	{
		m_stCache = new AccountCacheClient();
		m_stCache.UnSerialize(pack);
	}
}

public class C2SMsgReqDenyAddFriend : Wrapper
{
	public System.Collections.Generic.List<uint> m_vecAccountIDs = new System.Collections.Generic.List<uint>();

	public override void Serialize(Packet pack)
	{
		// Same layout as the accept request: a one-byte count, then four-byte IDs, so at most 255
		// entries.
		pack.PutByte((byte)m_vecAccountIDs.Count);
		foreach (uint uiAccountID in m_vecAccountIDs)
		{
			pack.PutUInt(uiAccountID);
		}
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

public class S2CMsgResDenyAddFriend
{
	public System.Collections.Generic.List<uint> m_vecAccountIDs = new System.Collections.Generic.List<uint>();

	public void Serialize(Packet pack)
	{
	}

	public void UnSerialize(Packet pack)
	{
		// The reply carries only the denied account IDs, as a one-byte count followed by four-byte
		// IDs.
		m_vecAccountIDs.Clear();
		byte ucNum = pack.GetByte();
		for (int i = 0; i < ucNum; i++)
		{
			m_vecAccountIDs.Add(pack.GetUInt());
		}
	}
}

public class C2SMsgReqDeleteFriend : Wrapper
{
	public uint m_uiAccountID;

	public override void Serialize(Packet pack)
	{
		pack.PutUInt(m_uiAccountID);
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

public class S2CMsgResDeleteFriend : Wrapper
{
	public uint m_uiAccountID;

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		m_uiAccountID = pack.GetUInt();
	}
}

public class S2CMsgNtfDeleteFriend : Wrapper
{
	public uint m_uiAccountID;

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		m_uiAccountID = pack.GetUInt();
	}
}

public class C2SMsgReqOfflineFriendMsg : Wrapper
{
	public uint m_uiAccountID;

	public override void Serialize(Packet pack)
	{
		pack.PutUInt(m_uiAccountID);
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

/// <summary>
/// A chat line with two encodings. The wire form carries text and timestamp only, and the sender
/// flag is supplied by the caller. The Local pair also stores the flag byte, so a saved record
/// round-trips through SerializeLocal and UnSerializeLocal.
/// </summary>
public class ChatMsgClient
{
	public string m_szChatMsg;
	public uint m_uiTimeStamp;
	public byte m_ucChatFrom;

	public void UnSerialize(Packet pack, byte ucChatFrom = 0)
	{
		m_szChatMsg = pack.GetString();
		m_uiTimeStamp = pack.GetUInt();
		// Not read from the packet; the caller's argument, 0 by default, becomes the flag.
		m_ucChatFrom = ucChatFrom;
	}

	public void SerializeLocal(Packet pack, byte ucChatFrom = 0)
	{
		pack.PutString(m_szChatMsg);
		pack.PutUInt(m_uiTimeStamp);
		pack.PutByte(m_ucChatFrom);
	}

	/// <summary>
	/// Must read in the order SerializeLocal writes: text, timestamp, then the flag byte.
	/// </summary>
	public void UnSerializeLocal(Packet pack)
	{
		m_szChatMsg = pack.GetString();
		m_uiTimeStamp = pack.GetUInt();
		m_ucChatFrom = pack.GetByte();
	}
}

public class CCSMsgReqSendMsgToFriend : Wrapper
{
	public uint m_uiAccountID;
	public string m_szChatMsg;

	public override void Serialize(Packet pack)
	{
		// Target account ID first, then the message text.
		pack.PutUInt(m_uiAccountID);
		pack.PutString(m_szChatMsg);
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

public class CCSMsgResSendMsgToFriend
{
	public byte m_ucRes;
	public uint m_uiAccountID;
	public string m_szChatMsg;

	public void Serialize(Packet pack)
	{
		pack.PutByte(m_ucRes);
		pack.PutUInt(m_uiAccountID);
		pack.PutString(m_szChatMsg);
	}

	/// <summary>
	/// Reads a result byte, then the account ID and text. Serialize writes the same three fields in
	/// the same order, so this class round-trips.
	/// </summary>
	public void UnSerialize(Packet pack)
	{
		m_ucRes = pack.GetByte();
		m_uiAccountID = pack.GetUInt();
		m_szChatMsg = pack.GetString();
	}
}

public class C2SReqSendFriendFatigue : Wrapper
{
	public uint m_uiAccountID;

	public override void Serialize(Packet pack)
	{
		pack.PutUInt(m_uiAccountID);
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

public class S2CResSendFriendFatigue
{
	public byte m_ucRes;
	public uint m_uiAccountID;

	public void Serialize(Packet pack)
	{
	}

	public void UnSerialize(Packet pack)
	{
		// The result byte comes before the friend's account ID, as in the get-fatigue reply.
		m_ucRes = pack.GetByte();
		m_uiAccountID = pack.GetUInt();
	}
}

public class S2CNtfFriendSendFatigue
{
	public uint m_uiAccountID;

	public void Serialize(Packet pack)
	{
	}

	public void UnSerialize(Packet pack)
	{
		m_uiAccountID = pack.GetUInt();
	}
}

public class C2SReqGetFriendFatigue : Wrapper
{
	public uint m_uiAccountID;

	public override void Serialize(Packet pack)
	{
		pack.PutUInt(m_uiAccountID);
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

public class S2CResGetFriendFatigue
{
	public byte m_ucRes;
	public uint m_uiAccountID;

	public void Serialize(Packet pack)
	{
	}

	public void UnSerialize(Packet pack)
	{
		m_ucRes = pack.GetByte();
		m_uiAccountID = pack.GetUInt();
	}
}

public class C2SMsgReqGetAccountInfo : Wrapper
{
	public System.Collections.Generic.List<string> m_vecSearch = new System.Collections.Generic.List<string>();

	public override void Serialize(Packet pack)
	{
		// Search strings go out as a one-byte count followed by each string, so the list must stay
		// at or below 255 entries.
		pack.PutByte((byte)m_vecSearch.Count);

		foreach (string strSearch in m_vecSearch)
		{
			pack.PutString(strSearch);
		}
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

public class C2SMsgReqGetAccountInfoByID : Wrapper
{
	public System.Collections.Generic.List<uint> m_vecAccountIDs = new System.Collections.Generic.List<uint>();

	public override void Serialize(Packet pack)
	{
		// One-byte count, then four-byte IDs; at most 255 IDs fit the count.
		pack.PutByte((byte)m_vecAccountIDs.Count);
		foreach (uint uiAccountID in m_vecAccountIDs)
		{
			pack.PutUInt(uiAccountID);
		}
	}
	public override void UnSerialize(Packet pack)
	{
	}
}

public class C2SMsgReqGetAccountInfoByName : Wrapper
{
	public System.Collections.Generic.List<string> m_vecNames = new System.Collections.Generic.List<string>();

	public override void Serialize(Packet pack)
	{
		pack.PutByte((byte)m_vecNames.Count);
		foreach (string szName in m_vecNames)
		{
			pack.PutString(szName);
		}
	}
	public override void UnSerialize(Packet pack)
	{
	}
}

public class S2CMsgResGetAcccountInfo
{
	public System.Collections.Generic.List<AccountCacheClient> m_vecAccounts = new System.Collections.Generic.List<AccountCacheClient>();

	public void Serialize(Packet pack)
	{
	}

	public void UnSerialize(Packet pack)
	{
		// Decoded caches are appended without clearing m_vecAccounts first.
		byte count = pack.GetByte();
		for (int i = 0; i < count; ++i)
		{
			AccountCacheClient stCache = new AccountCacheClient();
			stCache.UnSerialize(pack);
			m_vecAccounts.Add(stCache);
		}
	}
}

public class C2SMsgReqFriendOfflineChatMsg : Wrapper
{
	public uint m_uiAccountID;

	public override void Serialize(Packet pack)
	{
		pack.PutUInt(m_uiAccountID);
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

public class C2SMsgReqContacterOfflineChatMsg : Wrapper
{
	public uint m_uiAccountID;

	public override void Serialize(Packet pack)
	{
		pack.PutUInt(m_uiAccountID);
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

/// <summary>
/// Offline chat history for one account. The account ID comes first, then a one-byte count of
/// entries. OfflineChatMsgClient reads the time before the text, the reverse of ChatMsgClient's
/// wire order.
/// </summary>
public class S2CMsgResOfflineChatMsg
{
	public uint m_uiAccountID;
	public System.Collections.Generic.List<OfflineChatMsgClient> m_vecChatMsgs = new System.Collections.Generic.List<OfflineChatMsgClient>();

	public void Serialize(Packet pack)
	{
	}

	public void UnSerialize(Packet pack)
	{
		m_uiAccountID = pack.GetUInt();

		m_vecChatMsgs.Clear();
		byte ucNum = pack.GetByte();
		for (int i = 0; i < ucNum; i++)
		{
			OfflineChatMsgClient stChatMsg = new OfflineChatMsgClient();
			stChatMsg.UnSerialize(pack);
			m_vecChatMsgs.Add(stChatMsg);
		}
	}
}

public class C2SMsgReqContactersList : Wrapper
{
	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

public class S2CMsgResContactersList
{
	public System.Collections.Generic.Dictionary<uint, ContacterClient> m_vecContacters = new System.Collections.Generic.Dictionary<uint, ContacterClient>();

	public void Serialize(Packet pack)
	{
	}

	public void UnSerialize(Packet pack)
	{
		m_vecContacters.Clear();
		byte ucNum = pack.GetByte();
		for (int i = 0; i < ucNum; ++i)
		{
			ContacterClient stChatPlayer = new ContacterClient();
			stChatPlayer.UnSerialize(pack);
			// Same keying as the friends list: a repeated account ID replaces the earlier contact.
			uint uiAccountID = stChatPlayer.m_stCache.m_uiAccountID;
			if (m_vecContacters.ContainsKey(uiAccountID))
			{
				m_vecContacters[uiAccountID] = stChatPlayer;
			}
			else
			{
				m_vecContacters.Add(uiAccountID, stChatPlayer);
			}
		}
	}
}

/// <summary>
/// A contact entry: a full account cache followed by one byte holding an offline message count.
/// </summary>
public class ContacterClient
{
	public AccountCacheClient m_stCache = new AccountCacheClient();
	public byte m_ucOfflineMsgCount;

	public void Serialize(Packet pack)
	{
	}

	public void UnSerialize(Packet pack)
	{
		m_stCache = new AccountCacheClient();
		m_stCache.UnSerialize(pack);
		m_ucOfflineMsgCount = pack.GetByte();
	}
}

public class OfflineChatMsgClient
{
	public uint m_uiTime;
	public string m_strChat;

	public void Serialize(Packet pack)
	{
	}

	public void UnSerialize(Packet pack)
	{
		// Time is read before text; both sides must keep this order.
		m_uiTime = pack.GetUInt();
		m_strChat = pack.GetString();
	}
}
