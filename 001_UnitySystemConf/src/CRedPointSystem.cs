using System.Collections.Generic;

/// <summary>
/// The red dots of the friend screen: unread lines from friends or recent contacts, and friend
/// requests waiting for an answer.
/// </summary>
public static class CRedPointSystem
{
	public static bool BeRedByFriendMsg(uint accId)
	{
		return HasNewMsg(CFriendChatSystem.Instance.m_friendMsg, accId);
	}

	public static bool BeRedByFriendMsg()
	{
		return HasNewMsg(CFriendChatSystem.Instance.m_friendMsg);
	}

	public static bool BeRedByNearFriendMsg(uint accId)
	{
		return HasNewMsg(CFriendChatSystem.Instance.m_nearMsg, accId);
	}

	public static bool BeRedByNearFriendMsg()
	{
		return HasNewMsg(CFriendChatSystem.Instance.m_nearMsg);
	}

	public static bool BeRedByAddFriend()
	{
		return CFriendSystem.Instance.m_addFriendsList.Count > 0;
	}

	/// <summary>Any of the friend screen's dots.</summary>
	public static bool BeRedByFriends()
	{
		return BeRedByFriendMsg() || BeRedByNearFriendMsg() || BeRedByAddFriend();
	}

	private static bool HasNewMsg(Dictionary<uint, CFriendChatSystem.CPlayerTalkMsg> msgs, uint accId)
	{
		CFriendChatSystem.CPlayerTalkMsg msg;
		return msgs.TryGetValue(accId, out msg) && msg.m_beNewMsg;
	}

	private static bool HasNewMsg(Dictionary<uint, CFriendChatSystem.CPlayerTalkMsg> msgs)
	{
		foreach (CFriendChatSystem.CPlayerTalkMsg msg in msgs.Values)
		{
			if (msg.m_beNewMsg)
			{
				return true;
			}
		}
		return false;
	}
}
