/*
 * Builds and reads the network messages for friends, private chat, mystery slots and ladder
 * battles. Requests write their fields into a Packet in Serialize, and responses and notifications
 * read them back in UnSerialize. The Get and Put calls take no offsets, so the order of calls in
 * each method is the wire layout and must match the other side field for field. Nested records
 * such as AccountCacheClient, CAddFriendApplication, ContacterClient and OfflineChatMsgClient are
 * read inline by the message that holds them. The ladder record and match responses store what
 * they read in static UnitySystemConf.SystemData members instead of in their own fields.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

// 好友
public class S2CMsgResFriendsList:Wrapper
{
	/// <summary>
	/// Keyed by the account ID inside each friend's cache, so callers can look a friend up by ID
	/// directly; the whole map is rebuilt on every UnSerialize.
	/// </summary>
	public Dictionary<uint, FriendClient> m_vecFriends = new Dictionary<uint, FriendClient>();
	/// <summary>
	/// This list and the next hold bare account IDs read from the second and third sections of the
	/// message, after the friend records.
	/// </summary>
	public List<uint> m_vecFatigueGave = new List<uint>();
	public List<uint> m_vecFatigueGot = new List<uint>();

	public S2CMsgResFriendsList():base(){}
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		// Clearing first means the map reflects only this packet, so friends missing from a fresh
		// list drop out instead of lingering.
		m_vecFriends.Clear();

		// The count is a single byte, so one message carries at most 255 friends; it is widened to
		// int only for the loop.
		int iCount = (int)pack.GetByte();
		for (int i = 0; i < iCount; ++i)
		{
			FriendClient kFriend = new FriendClient();
			kFriend.UnSerialize(pack);

			// When two records share an account ID, the later one wins: IDs 7, 9, 7 leave two
			// keys, and key 7 holds the third record. The ContainsKey branch is needed because
			// Dictionary.Add throws on a duplicate key.
			uint uiID = kFriend.m_stCache.m_uiAccountID;
			if(m_vecFriends.ContainsKey(uiID))
			{
				m_vecFriends[uiID] = kFriend;
			}
			else
			{
				m_vecFriends.Add(uiID,kFriend);
			}
			
		}

		// Each ID list has its own one-byte count and is read strictly after the friend records;
		// reordering these three sections would misread every field that follows.
		m_vecFatigueGave.Clear();
		iCount = (int)pack.GetByte();
		for (int i = 0; i < iCount; ++i)
		{
			m_vecFatigueGave.Add(pack.GetUInt());
		}

		m_vecFatigueGot.Clear();
		iCount = (int)pack.GetByte();
		for (int i = 0; i < iCount; ++i)
		{
			m_vecFatigueGot.Add(pack.GetUInt());
		}
	}
}

// 拉取推荐好友列表
public class C2SMsgReqRecomNewFriends : Wrapper
{
	public C2SMsgReqRecomNewFriends() : base() { }
	
	/// <summary>
	/// Empty because this request carries no payload beyond its message type.
	/// </summary>
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
public class CCSMsgResRecomNewFriends:Wrapper
{
	public List<AccountCacheClient> m_vecAccounts = new List<AccountCacheClient>();
	public CCSMsgResRecomNewFriends():base(){}
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		// Entries are appended without clearing, so an instance that is reused accumulates
		// accounts from earlier packets.
		int iCount = (int)pack.GetByte();
		for (int i = 0; i < iCount; ++i)
		{
			AccountCacheClient kCache = new AccountCacheClient();
			kCache.UnSerialize(pack);
			
			m_vecAccounts.Add(kCache);
		}
	}
}

// 添加新好友
public class C2SMsgReqAddNewFriend : Wrapper
{
	public uint m_uiAccountID;
	public C2SMsgReqAddNewFriend():base(){}
	
	public override void Serialize(Packet pack)
	{
		// The target account ID is the only payload.
		pack.PutUInt(m_uiAccountID);
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
public class CCSMsgResAddNewFriend:Wrapper
{
	public uint m_uiAccountID;//申请的对方Accountid
	public CCSMsgResAddNewFriend():base(){}
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		m_uiAccountID = pack.GetUInt();
	}
}

// 拉取添加好友列表
public class C2SMsgReqAddFriendsList : Wrapper
{
	public C2SMsgReqAddFriendsList():base(){}
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
/// <summary>
/// Reads one flat record of six fields in fixed order: ID, name, level, VIP experience, head ID and
/// frame ID. It is not a Wrapper, so the caller passes in a packet already positioned at the
/// record.
/// </summary>
public class AddFriendsInfoClient
{
	public uint m_uiAccountID;
	public string m_szName;
	public byte m_ucLevel;
	public uint m_uiVipExp;
	public byte m_ucHeadID;
	public byte m_ucFrameID;

	public AddFriendsInfoClient()
	{
	}
	public void UnSerialize( Packet pack)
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
	public CAddFriendApplication (){}
	
	/// <summary>
	/// A fresh cache object is created before reading, so an application that is reused never mixes
	/// values from an older packet with the new ones.
	/// </summary>
	public void UnSerialize(Packet pack)
	{
		m_stCache =new AccountCacheClient();
		m_stCache.UnSerialize(pack);
	}
}
public class S2CMsgResAddFriendsList:Wrapper
{
	public List <CAddFriendApplication> m_vecAddFriendsInfo = new List <CAddFriendApplication>();
	public S2CMsgResAddFriendsList():base(){}
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		// Unlike the friend lists, this count is two bytes (up to 65535). The list is not cleared,
		// so repeated reads append.
		int iCount = (int)pack.GetUShort();
		for (int i =0;i<iCount ; ++i)
		{
			CAddFriendApplication Info = new CAddFriendApplication();
			Info.UnSerialize(pack);	
			m_vecAddFriendsInfo.Add(Info);
		}		
	}
}

// 接收添加好友请求
public class S2CMsgNtfAddFriendApplication:Wrapper
{
	public CAddFriendApplication m_stApplication = new CAddFriendApplication();
	public S2CMsgNtfAddFriendApplication():base(){}
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		// Replaces the application object instead of refilling it, so references taken from an
		// earlier notification keep their old data.
		m_stApplication =new CAddFriendApplication();
		m_stApplication.UnSerialize(pack);
	}
}

// 同意添加好友
public class C2SMsgReqAcceptAddFriend : Wrapper
{
	public List<uint> m_vecAccountIDs = new List<uint>();
	public C2SMsgReqAcceptAddFriend():base(){}
	
	public override void Serialize(Packet pack)
	{
		// The count is cast to one byte, so the list must hold at most 255 IDs for the header to
		// match the number of IDs written after it.
		pack.PutByte((byte)m_vecAccountIDs.Count);
		foreach(uint id in m_vecAccountIDs)
		{
			pack.PutUInt(id);
		}
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
/// <summary>
/// Not derived from Wrapper, so Serialize and UnSerialize here are plain methods that callers
/// invoke directly rather than through an override.
/// </summary>
public class S2CMsgResAcceptAddFriend
{
	public List<AccountCacheClient> m_vecCaches = new List<AccountCacheClient>();
	public S2CMsgResAcceptAddFriend(){}
	
	public void Serialize(Packet pack)
	{
	}
	public void UnSerialize(Packet pack)
	{
		// Cleared before reading, so the list holds only the accounts accepted in this reply; the
		// count is one byte.
		m_vecCaches.Clear();
		byte vecCount = pack.GetByte();
		for (int m=0; m<vecCount; m++)
		{
			AccountCacheClient kAccount = new AccountCacheClient();
			kAccount.UnSerialize(pack);
			m_vecCaches.Add(kAccount);
		}
	}	
}
public class S2CMsgNtfAcceptAddFriend
{
	public AccountCacheClient m_stCache = new AccountCacheClient();
	public S2CMsgNtfAcceptAddFriend(){}
	
	public void Serialize(Packet pack)
	{
	}
	public void UnSerialize(Packet pack)
	{
		// A new cache instance is filled on each read, so callers holding the previous m_stCache
		// are not affected.
		m_stCache = new AccountCacheClient();
		m_stCache.UnSerialize(pack);
	}
}
// 拒绝添加好友
public class C2SMsgReqDenyAddFriend : Wrapper
{
	public List<uint> m_vecAccountIDs = new List<uint>();
	public C2SMsgReqDenyAddFriend():base(){}
	
	/// <summary>
	/// Same layout as the accept request: a one-byte count, then that many 4-byte IDs, limited to
	/// 255 entries.
	/// </summary>
	public override void Serialize(Packet pack)
	{
		pack.PutByte((byte)m_vecAccountIDs.Count);
		foreach(uint id in m_vecAccountIDs)
		{
			pack.PutUInt(id);
		}
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
public class S2CMsgResDenyAddFriend
{
	public List<uint> m_vecAccountIDs = new List<uint>();	
	
	public S2CMsgResDenyAddFriend(){}
	
	public void Serialize(Packet pack)
	{
	}
	public void UnSerialize(Packet pack)
	{
		// Reads back the IDs the server reports as denied, replacing any from an earlier reply.
		m_vecAccountIDs.Clear();
		byte vecCount = pack.GetByte();
		for (int m=0; m<vecCount; m++)
		{
			m_vecAccountIDs.Add(pack.GetUInt());
		}
	}	
}

// 删除好友
public class C2SMsgReqDeleteFriend : Wrapper
{
	public uint m_uiAccountID;
	public C2SMsgReqDeleteFriend() : base() { }
	public override void Serialize(Packet pack)
	{
		pack.PutUInt(m_uiAccountID);
	}
	public override void UnSerialize(Packet pack)
	{
	}
}

/// <summary>
/// The response and the notification below share one layout, a single account ID. Which class is
/// used decides whether the deletion is read as a reply to this client or as news from the other
/// side.
/// </summary>
public class S2CMsgResDeleteFriend:Wrapper
{
	public uint m_uiAccountID;
	public S2CMsgResDeleteFriend():base(){}
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		m_uiAccountID = pack.GetUInt();
	}
}

public class S2CMsgNtfDeleteFriend:Wrapper
{
	public uint m_uiAccountID;
	public S2CMsgNtfDeleteFriend():base(){}
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		m_uiAccountID = pack.GetUInt();
	}
}

// 拉取离在线时间, 联系人列表
public class C2SMsgReqOfflineFriendMsg : Wrapper
{
	public uint m_uiAccountID;
	public C2SMsgReqOfflineFriendMsg() { }
	
	public override void Serialize(Packet pack)
	{
		// Only the target account ID is sent.
		pack.PutUInt(m_uiAccountID);
	}
	public override void UnSerialize(Packet pack)
	{
	}
}

/// <summary>
/// Holds one chat line in two encodings: the network form without a source byte, and a local form
/// that stores the source byte as well.
/// </summary>
public class ChatMsgClient
{
	public string m_szChatMsg;
	public uint m_uiTimeStamp;
	public byte m_ucChatFrom;	// ChatFrom
	public ChatMsgClient()
	{
		
	}
	
	/// <summary>
	/// The network form carries only text and timestamp, so the source byte comes from the caller
	/// and defaults to 0 when omitted.
	/// </summary>
	public void UnSerialize(Packet pack,byte ucChatFrom = 0)
	{
		m_szChatMsg = pack.GetString();
		m_uiTimeStamp = pack.GetUInt();
		m_ucChatFrom = ucChatFrom;
	}

	/// <summary>
	/// Writes the m_ucChatFrom field after the text and timestamp, which is exactly the three-field
	/// order UnSerializeLocal reads back, so a local round trip preserves the source byte.
	/// </summary>
	public void SerializeLocal(Packet pack,byte ucChatFrom = 0)
	{
		pack.PutString(m_szChatMsg);
		pack.PutUInt(m_uiTimeStamp);
		pack.PutByte(m_ucChatFrom);
	}

	public void UnSerializeLocal(Packet pack)
	{
		m_szChatMsg = pack.GetString();
		m_uiTimeStamp = pack.GetUInt();
		m_ucChatFrom = pack.GetByte();
	}
}

// 发送私聊消息
public class CCSMsgReqSendMsgToFriend : Wrapper
{
	public uint m_uiAccountID;
	public string m_szChatMsg;
	
	public CCSMsgReqSendMsgToFriend() 
	{
	}
	
	public override void Serialize(Packet pack)
	{
		// The account ID goes first and the text second; the matching response below reads its ID
		// and text in the same relative order, after a result byte.
		pack.PutUInt((uint)m_uiAccountID);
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
	
	public CCSMsgResSendMsgToFriend()
	{
	}
	
	/// <summary>
	/// Serialize and UnSerialize here mirror each other: result byte, account ID, then text.
	/// </summary>
	public void Serialize(Packet pack)
	{
		pack.PutByte(m_ucRes);
		pack.PutUInt(m_uiAccountID);
		pack.PutString(m_szChatMsg);
	}
	public void UnSerialize(Packet pack)
	{
		m_ucRes = pack.GetByte();
		m_uiAccountID = pack.GetUInt();
		m_szChatMsg = pack.GetString();
	}
}

// 好友赠送疲劳-------发送
public class C2SReqSendFriendFatigue : Wrapper
{
	public uint m_uiAccountID;
	public C2SReqSendFriendFatigue() : base() { }
	public override void Serialize(Packet pack)
	{
		// Sends the account ID of the friend to give to.
		pack.PutUInt(m_uiAccountID);
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
//好友赠送疲劳---------返回
public class S2CResSendFriendFatigue
{
	public byte m_ucRes;
	public uint m_uiAccountID;
	public S2CResSendFriendFatigue() { }
	
	public void Serialize(Packet pack)
	{
	}
	public void UnSerialize(Packet pack)
	{
		// The result byte precedes the account ID, so the ID identifies which give or take the
		// result refers to.
		m_ucRes = pack.GetByte();
		m_uiAccountID = pack.GetUInt();
		
	}
}
//对方通知--------------
public class S2CNtfFriendSendFatigue
{
	public uint m_uiAccountID;
	public S2CNtfFriendSendFatigue() { }
	
	public void Serialize(Packet pack)
	{
	}
	public void UnSerialize(Packet pack)
	{
		// Carries only the account ID of the friend who gave.
		m_uiAccountID = pack.GetUInt();
		
	}
}
// 好友赠送疲劳-------领取
public class C2SReqGetFriendFatigue : Wrapper
{
	public uint m_uiAccountID;
	public C2SReqGetFriendFatigue() : base() { }
	public override void Serialize(Packet pack)
	{
		// Sends the account ID whose gift is being taken.
		pack.PutUInt(m_uiAccountID);
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
//好友赠送疲劳---------返回
public class S2CResGetFriendFatigue
{
	public byte m_ucRes;
	public uint m_uiAccountID;
	public S2CResGetFriendFatigue() { }
	
	public void Serialize(Packet pack)
	{
	}
	public void UnSerialize(Packet pack)
	{
		// Same layout as the give response: result byte, then account ID.
		m_ucRes = pack.GetByte();
		m_uiAccountID = pack.GetUInt();

	}
}

// 拉取指定玩家的基本信息
public class C2SMsgReqGetAccountInfo : Wrapper
{
	public List<string> m_vecSearch = new List<string>();
	public C2SMsgReqGetAccountInfo() : base() { }
	
	public override void Serialize(Packet pack)
	{
		// A one-byte count is followed by that many strings, so at most 255 search terms fit.
		pack.PutByte((byte)m_vecSearch.Count);
		foreach(string str in m_vecSearch)
		{
			pack.PutString(str);
		}
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
public class C2SMsgReqGetAccountInfoByID : Wrapper
{
	public List<uint> m_vecAccountIDs = new List<uint>();
	public C2SMsgReqGetAccountInfoByID() : base() { }

	public override void Serialize(Packet pack)
	{
		// The by-ID lookup uses the same count-then-items layout with 4-byte IDs instead of
		// strings.
		pack.PutByte((byte)m_vecAccountIDs.Count);
		foreach(uint id in m_vecAccountIDs)
		{
			pack.PutUInt(id);
		}
	}
	public override void UnSerialize(Packet pack)
	{
	}
}

public class C2SMsgReqGetAccountInfoByName : Wrapper
{
	public List<string> m_vecNames = new List<string>();
	public C2SMsgReqGetAccountInfoByName() : base() { }
	
	public override void Serialize(Packet pack)
	{
		// The by-name variant matches the generic search request on the wire, differing only in
		// its message class.
		pack.PutByte((byte)m_vecNames.Count);
		foreach(string name in m_vecNames)
		{
			pack.PutString(name);
		}
	}
	public override void UnSerialize(Packet pack)
	{
	}
}

public class S2CMsgResGetAcccountInfo
{
	public List<AccountCacheClient> m_vecAccounts = new List<AccountCacheClient>();
	public S2CMsgResGetAcccountInfo(){}
	
	public void Serialize(Packet pack)
	{
	}
	public void UnSerialize(Packet pack)
	{
		// The list is not cleared before reading, so a reused instance appends the new accounts
		// after any earlier ones.
		byte ucLen = pack.GetByte();
		for (int i = 0; i < ucLen ; ++i)
		{
			AccountCacheClient st = new AccountCacheClient();
			st.UnSerialize(pack);
			m_vecAccounts.Add(st);
		}
	}
}

// 拉取好友的历史聊天记录
public class C2SMsgReqFriendOfflineChatMsg : Wrapper
{
	public uint m_uiAccountID;
	public C2SMsgReqFriendOfflineChatMsg() { }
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
	public C2SMsgReqContacterOfflineChatMsg() { }
	public override void Serialize(Packet pack)
	{
		pack.PutUInt(m_uiAccountID);
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
public class S2CMsgResOfflineChatMsg
{
	public uint m_uiAccountID;
	public List<OfflineChatMsgClient> m_vecChatMsgs = new List<OfflineChatMsgClient>();
	public S2CMsgResOfflineChatMsg(){}
	public void Serialize(Packet pack)
	{
	}
	public void UnSerialize(Packet pack)
	{
		// The account ID comes before the message count, so the whole history belongs to that one
		// peer.
		m_uiAccountID = pack.GetUInt();

		m_vecChatMsgs.Clear();
		// Cleared before reading, with a one-byte count, so one reply holds at most 255 lines.
		byte ucCount = pack.GetByte();
		for (int i = 0; i < ucCount; ++i )
		{
			OfflineChatMsgClient msg = new OfflineChatMsgClient();
			msg.UnSerialize(pack);
			m_vecChatMsgs.Add(msg);
		}
	}
}

// 拉取最近联系人
public class C2SMsgReqContactersList : Wrapper
{
	public C2SMsgReqContactersList(){}
	public override void Serialize(Packet pack)
	{
		
	}
	public override void UnSerialize(Packet pack)
	{
		
	}
}

public class S2CMsgResContactersList
{
	public Dictionary<uint, ContacterClient> m_vecContacters = new Dictionary<uint, ContacterClient>();
	public S2CMsgResContactersList(){}
	public void Serialize(Packet pack)
	{
	}
	public void UnSerialize(Packet pack)
	{
		m_vecContacters.Clear();
		byte ucCount = pack.GetByte();
		for (int i = 0; i < ucCount; ++i )
		{
			ContacterClient contacter = new ContacterClient();
			contacter.UnSerialize(pack);
			
			// Same keying as the friend list: a repeated account ID replaces the earlier contact
			// instead of throwing from Add.
			uint uiID = contacter.m_stCache.m_uiAccountID;
			if(m_vecContacters.ContainsKey(uiID))
			{
				m_vecContacters[uiID] = contacter;
			}
			else
			{
				m_vecContacters.Add(uiID,contacter);
			}
		}
	}
}

public class ContacterClient
{
	public byte m_ucOfflineMsgCount = 0;
	public AccountCacheClient m_stCache = new AccountCacheClient();
	public ContacterClient()
	{

	}
	public void Serialize(Packet pack)
	{
		
	}
	public void UnSerialize(Packet pack)
	{
		// The account cache comes first on the wire and the unread-message count byte after it;
		// swapping these reads would shift every later contact.
		m_stCache = new AccountCacheClient();
		m_stCache.UnSerialize(pack);
		m_ucOfflineMsgCount = pack.GetByte();
	}
}

public class OfflineChatMsgClient
{
	public uint m_uiTime;
	public string m_strChat;

	public OfflineChatMsgClient()
	{

	}
	public void Serialize(Packet pack)
	{
	    
	}
	public void UnSerialize(Packet pack)
	{
		// Time is read before text, the reverse of ChatMsgClient, so the two records cannot share
		// a reader.
		m_uiTime = pack.GetUInt();
		m_strChat = pack.GetString();
	}
}

// OpenMystery
public class C2SMsgReqGetMysteryList : Wrapper
{
	public C2SMsgReqGetMysteryList() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
	}
}

public class S2CMsgResGetMysteryList : Wrapper
{
	public byte m_ucLadderWinCounter;
	public List<byte> m_aucMysteryIDs = new List<byte>();
	public byte m_ucOpenMask;
	public byte m_ucOpenIndex;
	public uint m_uiOpenTime;
	private int INIT_MYSTERSLOT_COUNT = 4;
	private int MAX_MYSTERYSLOT_COUNT = 8;
	
	public S2CMsgResGetMysteryList():base(){}
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		// Layout is one counter byte, eight slot-ID bytes, the mask byte, the index byte, then a
		// uint time.
		m_ucLadderWinCounter = pack.GetByte();

		m_aucMysteryIDs.Clear();
		// The loop is bounded by the fixed slot maximum rather than a count from the packet, so
		// exactly eight slot bytes are always consumed.
		for (int i = 0; i < MAX_MYSTERYSLOT_COUNT; ++i)
		{
			m_aucMysteryIDs.Add(pack.GetByte());
		}

		m_ucOpenMask = pack.GetByte();
		m_ucOpenIndex = pack.GetByte();
		m_uiOpenTime = pack.GetUInt();
	}
}

public class C2SMsgReqStartOpenMystery : Wrapper
{
	public byte m_ucIndex;
	public C2SMsgReqStartOpenMystery() : base() { }
	public override void Serialize(Packet pack)
	{
		// The slot index is the only payload.
		pack.PutByte(m_ucIndex);
	}
	public override void UnSerialize(Packet pack)
	{
	}
}

public class S2CMsgResOpenMystery : Wrapper
{
	public byte m_ucResult;
	public S2CMsgResOpenMystery() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		m_ucResult = pack.GetByte();
	}
}

public class C2SMsgReqTakeMysteryReward : Wrapper
{
	public byte m_ucIndex;
	public byte m_ucForceOpen;
	public C2SMsgReqTakeMysteryReward() : base() { }
	public override void Serialize(Packet pack)
	{
		// Index first, then the force flag byte; both are single bytes.
		pack.PutByte(m_ucIndex);
		pack.PutByte(m_ucForceOpen);
	}
	public override void UnSerialize(Packet pack)
	{
	}
}

public class S2CMsgResTakeMysteryReward : Wrapper
{
	public byte m_ucResult;
	public byte m_ucIndex;
	public S2CMsgResTakeMysteryReward() : base() { }
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		m_ucResult = pack.GetByte();
		m_ucIndex = pack.GetByte();
	}
}

public class S2CMsgNtfNewMystery : Wrapper
{
	public byte m_ucNewOne;
	public byte m_ucIndex;
	public byte m_ucMysteryID;
	public S2CMsgNtfNewMystery() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		// Three bytes in order: the new-one flag, the slot index, then the slot's ID.
		m_ucNewOne = pack.GetByte();
		m_ucIndex = pack.GetByte();
		m_ucMysteryID = pack.GetByte();
	}
}

public class S2CMsgNtfOpeningMystery : Wrapper
{
	public byte m_ucIndex;
	public uint m_uiOpenTime;
	public byte m_ucOpenMask;
	public S2CMsgNtfOpeningMystery() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		// Order here is index, time, mask, which differs from the list response, where the mask
		// precedes the index.
		m_ucIndex = pack.GetByte();
		m_uiOpenTime = pack.GetUInt();
		m_ucOpenMask = pack.GetByte();
	}
}

public class S2CMsgNtfDecsMysteryOpening : Wrapper
{
	public uint m_uiDecsSecs;
	public byte m_ucIndex;
	public uint m_uiOpenTime;
	public byte m_ucOpenMask;

	public S2CMsgNtfDecsMysteryOpening() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		// A uint of seconds comes first; after it, the fields follow the same index, time and mask
		// order as the opening notification.
		m_uiDecsSecs = pack.GetUInt();
		m_ucIndex = pack.GetByte();
		m_uiOpenTime = pack.GetUInt();
		m_ucOpenMask = pack.GetByte();
	}
}

// 对战记录
public class C2SMsgReqLadderBattleRecord : Wrapper
{
	public C2SMsgReqLadderBattleRecord() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
public class CCSMsgResLadderBattleRecord : Wrapper
{
	public CCSMsgResLadderBattleRecord() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		// Results go into the shared static record list, which is cleared first, so every holder
		// of that list sees it replaced by this reply; the count is two bytes.
		UnitySystemConf.SystemData.m_vecBattleRecords.Clear();
		ushort iCount = pack.GetUShort();
		for (int i = 0; i < iCount; ++i)
		{
			UnitySystemConf.SystemData.LadderBattleRecordClient record = new UnitySystemConf.SystemData.LadderBattleRecordClient();
			record.UnSerialize(pack);
			UnitySystemConf.SystemData.m_vecBattleRecords.Add(record);
		}
	}
}
//赛季记录
public class C2SReqLadderSeasonRecord : Wrapper
{
	public C2SReqLadderSeasonRecord() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
class CCSMsgResLadderSeasonRecord : Wrapper
{
	public CCSMsgResLadderSeasonRecord() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		// Same pattern as the battle records: clear the shared static season list, then read a
		// two-byte count of records.
		UnitySystemConf.SystemData.m_vecSeasonRecords.Clear();
		ushort iCount = pack.GetUShort();
		for (int i = 0; i < iCount; ++i)
		{
			UnitySystemConf.SystemData.LadderSeasonRecordClient record = new UnitySystemConf.SystemData.LadderSeasonRecordClient();
			record.UnSerialize(pack);
			UnitySystemConf.SystemData.m_vecSeasonRecords.Add(record);
		}
	}
}
//查看天梯信息
public class C2SMsgReqLadderInfo : Wrapper
{
	public C2SMsgReqLadderInfo() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
class S2CMsgResLadderInfo : Wrapper
{
	public ushort m_usSeasonNo;				//	当前赛季数
	public uint m_uiScore;					//	当前天梯分数
	public byte	m_ucLadderIndex;			//	当前赛季结束时天梯索引
	public byte m_ucHistoryLadderIndex;		//	当前的赛季中达到的最高天梯索引
	public uint m_uiRank;					//	当前顶尖排名
	public byte m_ucHistoryRankPoolIndex;	//	历史奖杯的分池索引
	public uint m_uiHistoryRank;			//	历史分池中的排名
	public uint m_uiTotalBattleNum;			//	总场数
	public uint m_uiWinNum;					//	胜场数
	public uint m_uiWinStreakNum;			//	连胜场数
	public byte	m_uiFirstWinDaily;			//	是否是当日首胜标志
	public byte m_ucExamStatus;				//	出师状态信息
	public S2CMsgResLadderInfo() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		// Fields are read in declaration order: season number, score, two ladder indices, rank,
		// pool index, pool rank, three battle counters, the first-win byte and the exam status
		// byte.
		m_usSeasonNo = pack.GetUShort();
		m_uiScore = pack.GetUInt();
		m_ucLadderIndex = pack.GetByte();
		m_ucHistoryLadderIndex = pack.GetByte();
		m_uiRank = pack.GetUInt();
		m_ucHistoryRankPoolIndex = pack.GetByte();
		m_uiHistoryRank = pack.GetUInt();
		m_uiTotalBattleNum = pack.GetUInt();
		m_uiWinNum = pack.GetUInt();
		m_uiWinStreakNum = pack.GetUInt();
		m_uiFirstWinDaily = pack.GetByte();
		m_ucExamStatus = pack.GetByte();
	}
}





// 请求查看对手信息
public class C2SMsgReqLadderMatch : Wrapper
{
	public byte m_ucType;
	public uint m_uiExaminerID;
	public uint m_uiBattleRecordID;
	public C2SMsgReqLadderMatch() : base() { }
	
	public override void Serialize(Packet pack)
	{
		// The type byte goes first, then the two uints in the order shown.
		pack.PutByte(m_ucType);
		pack.PutUInt(m_uiExaminerID);
		pack.PutUInt(m_uiBattleRecordID);
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
//返回查看对手的查看信息
class S2CMsgResLadderMatch : Wrapper
{
	public byte m_ucType;
	public S2CMsgResLadderMatch() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		m_ucType = pack.GetByte();
		// After the type byte, the rest of the packet is handed by ref to the static enemy record,
		// which reads the remaining fields and keeps the result there instead of in this message.
		UnitySystemConf.SystemData.s_AccountDB_PVP_Enemy.unPack(ref pack);
	}
	
}


public class C2SMsgReqLadderBattleBegin : Wrapper
{
	public C2SMsgReqLadderBattleBegin() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
public class S2CMsgResLadderBattleBegin : Wrapper
{
	public byte m_ucRes;
	public S2CMsgResLadderBattleBegin() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		// The single result byte is the whole reply.
		m_ucRes = pack.GetByte();
	}
}


public class CCSMsgReqLadderBattleEnd:Wrapper
{
	public byte m_ucWin;
	public byte	m_ucHeroNum;
	public byte[] m_arrHeros;
	public byte	m_ucGunID;
	public ClientVerifyInfo verifyinfo;

	public CCSMsgReqLadderBattleEnd() : base() { }
	
	public override void Serialize(Packet pack)
	{
		// Requires m_arrHeros to hold at least m_ucHeroNum entries (otherwise
		// IndexOutOfRangeException) and verifyinfo to be non-null (otherwise
		// NullReferenceException). The hero bytes sit between the count and the gun ID, and the
		// verify info is written last.
		pack.PutByte(m_ucWin);
		pack.PutByte(m_ucHeroNum);
		for (int i = 0; i < m_ucHeroNum; i ++ )
		{
			pack.PutByte(m_arrHeros[i]);
		}
		pack.PutByte(m_ucGunID);
		verifyinfo.Pack(ref pack);
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
public class S2CMsgResLadderBattleEnd : Wrapper
{
	public byte m_ucType;
	public byte			m_ucWin;				//	是否胜利
	public uint		m_uiScore;				//	当前天梯分数
	public byte			m_ucLadderIndex;		//	当前赛季结束时天梯索引
	public byte			m_ucHistoryLadderIndex; //	当前的赛季中达到的索引
	public uint		m_uiRank;				//	当前顶尖排名
	public byte			m_ucHistoryRankPoolIndex;	//	历史奖杯的分池索引
	public uint		m_uiHistoryRankInPool;	//	历史分池中的排名
	public uint		m_uiTotalBattleNum;		//	总场数
	public uint		m_uiWinNum;				//	胜场数
	public uint		m_uiWinStreakNum;		//	连胜场数

	public S2CMsgResLadderBattleEnd() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		// Starts with type and win bytes, then repeats the ladder info layout from score through
		// win streak, without the first-win and exam status bytes.
		m_ucType = pack.GetByte();
		m_ucWin = pack.GetByte();
		m_uiScore = pack.GetUInt();
		m_ucLadderIndex = pack.GetByte();
		m_ucHistoryLadderIndex = pack.GetByte();
		m_uiRank = pack.GetUInt();
		m_ucHistoryRankPoolIndex = pack.GetByte();
		m_uiHistoryRankInPool = pack.GetUInt();
		m_uiTotalBattleNum = pack.GetUInt();
		m_uiWinNum = pack.GetUInt();
		m_uiWinStreakNum = pack.GetUInt();
	}
}
//--------------天梯周奖励--------------

public class C2SReqLadderDefenceInfo : Wrapper
{
	public C2SReqLadderDefenceInfo() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
public class CCSMsgResLadderDefenceInfo : Wrapper
{
	public ushort				m_usWinNum;			//	当前晶魄数
	/// <summary>
	/// Maps item type to total count; repeated types are summed while reading.
	/// </summary>
	public Dictionary< int, int > m_vecReward = new Dictionary<int, int>();			//	整个赛季应该领取的奖励(道具类型，道具数量)
	
	public CCSMsgResLadderDefenceInfo() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		m_usWinNum = pack.GetUShort();
		// Each entry is a ushort type widened to int, followed by an int count. Entries (3,10) and
		// (3,5) yield a single key 3 holding 15. The dictionary is not cleared, so a reused
		// instance keeps adding to earlier totals.
		ushort usCount = pack.GetUShort();
		for (int i = 0; i < usCount; i++)
		{
			int type = pack.GetUShort();
			int count = pack.GetInt();
			if (m_vecReward.ContainsKey(type))
			{
				m_vecReward[type] += count;
			}
			else
			{
				m_vecReward.Add(type, count);
			}
		}
	}
}

public class C2SMsgReqLadderSeasonReward : Wrapper
{
	public C2SMsgReqLadderSeasonReward() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
public class CCSMsgResLadderSeasonReward:Wrapper
{
	private enum EnumSeasonRewardSt
	{
		eSRS_ThisSeason,
		eSRS_LastSeason,
		eSRS_NoRecord,
		eSRS_HasGet,
	};

	public byte					m_ucRes;				//	成功与否
	public byte					m_ucLadderIndex;	//	最大天梯索引
	public uint				m_uiRank;			//	最大天梯排名
	public Dictionary< int, int > m_vecReward = new Dictionary<int, int>();
	
	public CCSMsgResLadderSeasonReward() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		// Three header fields come before the reward list, which uses the same ushort-count, type
		// and count layout and summing rule as the defence info.
		m_ucRes = pack.GetByte();
		m_ucLadderIndex = pack.GetByte();
		m_uiRank = pack.GetUInt();

		ushort usCount = pack.GetUShort();
		for (int i = 0; i < usCount; i++)
		{
			int type = pack.GetUShort();
			int count = pack.GetInt();
			if (m_vecReward.ContainsKey(type))
			{
				m_vecReward[type] += count;
			}
			else
			{
				m_vecReward.Add(type, count);
			}
		}
	}
}
// 出师相关
public class C2SReqLadderExamInfo : Wrapper
{
	public C2SReqLadderExamInfo() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
public class CCSMsgResLadderExamInfo : Wrapper
{
	public byte				m_ucRes;			//	返回成功与否
	public List<UnitySystemConf.SystemData.STExaminerInfo> m_vecExaminer = new List<UnitySystemConf.SystemData.STExaminerInfo>();		//	等级相当的玩家数据
	
	public CCSMsgResLadderExamInfo() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		m_ucRes = pack.GetByte();

		// The count is read before the list is cleared; the clear does not touch the packet, so
		// this order has no effect on parsing.
		ushort iCount = pack.GetUShort();
		m_vecExaminer.Clear();
		for (int i = 0; i < iCount; ++i)
		{
			UnitySystemConf.SystemData.STExaminerInfo ExaminerInfo = new UnitySystemConf.SystemData.STExaminerInfo();
			ExaminerInfo.UnSerialize(pack);
			m_vecExaminer.Add(ExaminerInfo);
		}
	}
}
//结束出师吧
public class C2SReqLadderQuitExam : Wrapper
{
	public C2SReqLadderQuitExam() : base() { }
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
public class S2CResLadderQuitExam : Wrapper
{
	public byte m_ucRes;
	public S2CResLadderQuitExam() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		// The reply is a single result byte.
		m_ucRes = pack.GetByte();
	}
}

public class S2CResLadderAttacked : Wrapper
{
	public byte m_ucResult;
	public S2CResLadderAttacked() : base() { }
	
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		// Like the quit-exam reply, this carries only one result byte.
		m_ucResult = pack.GetByte();
	}
}
public class C2SReqLadderRankInPool : Wrapper
{
	public C2SReqLadderRankInPool() : base() { }
	/// <summary>
	/// No payload; only the message type is sent.
	/// </summary>
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
