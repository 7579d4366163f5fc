/*
 * Keeps the player's friend lists as the server reports them and turns the friend screen's actions
 * into requests. Each SendMsg method only sends; the ReceiveMsg handlers later replace or patch
 * the lists, then redraw the friend dialog if it is open (ActiveDialog) or else refresh the city
 * chat line's red dot. Some answers lead to another request: an accepted request, or a notice that
 * the other side accepted, asks for the whole friend list again. All state lives in the shared
 * Instance, and Init clears it for a new login. The lists are keyed or searched by account id.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The friend lists the server keeps for the player (friends, recent contacts, recommendations and
/// friend requests), the requests that change them and the answers that fill them. The friend
/// screen (UI_Friend_Dlg) draws from these lists and is refreshed when an answer arrives; the chat
/// history itself is kept by CFriendChatSystem.
/// </summary>
public class CFriendSystem
{
	/// <summary>
	/// The one shared instance; every handler, and CRedPointSystem's friend-request dot, read the
	/// lists through this field.
	/// </summary>
	public static CFriendSystem Instance = new CFriendSystem();

	/// <summary>
	/// SendMsgAddFriend sends nothing once m_vecFriends holds this many entries. For example, with
	/// 50 friends a 51st request is dropped on the client.
	/// </summary>
	public int MaxFriendCount = 50;
	public int MaxNearFriendCount = 20;

	/// <summary>
	/// Replaced whole by each friend-list answer. Besides m_vecFriends (keyed by account id), it
	/// carries the ids the player gave stamina to (m_vecFatigueGave) and got stamina from
	/// (m_vecFatigueGot).
	/// </summary>
	public S2CMsgResFriendsList m_friendsInfo = new S2CMsgResFriendsList();
	/// <summary>
	/// Recent contacts by account id. The contacts answer replaces the whole dictionary, and
	/// OpenViewToTalk adds a local row for a player who is neither a friend nor a contact.
	/// </summary>
	public Dictionary<uint, ContacterClient> m_nearFriendsList = new Dictionary<uint, ContacterClient>();
	/// <summary>
	/// Holds either the recommendations or the last search result, whichever answer came last.
	/// </summary>
	public List<AccountCacheClient> m_recomFriendsList = new List<AccountCacheClient>();
	/// <summary>
	/// Requests waiting for the player's answer, keyed by the applicant's account id, so one
	/// account has at most one pending entry.
	/// </summary>
	public Dictionary<uint, CAddFriendApplication> m_addFriendsList = new Dictionary<uint, CAddFriendApplication>();

	/// <summary>
	/// A new login: the lists of the last account are dropped, its chat history is read and the
	/// friend requests waiting for it are asked for.
	/// </summary>
	public void Init()
	{
		// A new object rather than a cleared one, so the last account's friends and both stamina
		// lists go together.
		m_friendsInfo = new S2CMsgResFriendsList();
		m_nearFriendsList.Clear();
		m_recomFriendsList.Clear();
		m_addFriendsList.Clear();
		CFriendChatSystem.Instance.Init();
		// Only pending requests are asked for here. The friend, contact and recommendation lists
		// fill only when their own SendMsg method is called.
		SendMsgAddFriendsList();
	}

	public bool BeFriend(uint accId)
	{
		return m_friendsInfo.m_vecFriends.ContainsKey(accId);
	}

	/// <summary>
	/// What is known of an account: from the lists, or the player's own data for the player.
	/// </summary>
	public AccountCacheClient GetPlayerInfo(uint accId)
	{
		// The player's own id is answered from SystemData before any list is searched. The object
		// is built anew on each call, so edits to it never reach SystemData.
		if (accId == UnitySystemConf.SystemData.uID)
		{
			AccountCacheClient self = new AccountCacheClient();
			self.m_uiAccountID = accId;
			self.m_strName = UnitySystemConf.SystemData.m_strName;
			self.m_ucLevel = (byte)UnitySystemConf.SystemData.m_ucLevel;
			self.m_uiVipExp = (uint)UnitySystemConf.SystemData.m_ucVipExp;
			self.m_ucHeadID = UnitySystemConf.SystemData.m_ucHeadID;
			self.m_ucFrameID = UnitySystemConf.SystemData.m_ucFrameID;
			self.m_bIsOnline = 1;
			return self;
		}
		// The lists are searched in the order friends, contacts, requests, recommendations, and
		// the first hit wins. The returned cache is the stored object itself, so a caller that
		// edits it (as the OpenViewToTalk overloads do with an empty name) changes the list entry.
		if (m_friendsInfo.m_vecFriends.ContainsKey(accId))
		{
			return m_friendsInfo.m_vecFriends[accId].m_stCache;
		}
		if (m_nearFriendsList.ContainsKey(accId))
		{
			return m_nearFriendsList[accId].m_stCache;
		}
		if (m_addFriendsList.ContainsKey(accId))
		{
			return m_addFriendsList[accId].m_stCache;
		}
		foreach (AccountCacheClient acc in m_recomFriendsList)
		{
			if (acc.m_uiAccountID == accId)
			{
				return acc;
			}
		}
		// An account found in no list gets a placeholder with an empty name. The OpenViewToTalk
		// overloads test for that empty name and fill in the name they were given.
		AccountCacheClient unknown = new AccountCacheClient();
		unknown.m_uiAccountID = accId;
		unknown.m_strName = string.Empty;
		return unknown;
	}

	/// <summary>
	/// The conversation with accId has been read; the lines it left while the player was away are
	/// asked for.
	/// </summary>
	public void SetIsReadMsg(uint accId)
	{
		CFriendChatSystem.CPlayerTalkMsg msg = CFriendChatSystem.Instance.GetPlayerTalkMsg(accId);
		// The local chat history may not exist yet for this account, hence the null test.
		if (msg != null)
		{
			msg.m_beNewMsg = false;
		}
		// Friends are tested before contacts, and each uses its own counter and message kind. The
		// counter is zeroed before the request goes out, so a second call for the same account
		// sends nothing until new offline lines are counted.
		if (BeFriend(accId) && m_friendsInfo.m_vecFriends[accId].m_ucOfflineMsgCount > 0)
		{
			m_friendsInfo.m_vecFriends[accId].m_ucOfflineMsgCount = 0;
			C2SMsgReqFriendOfflineChatMsg req = new C2SMsgReqFriendOfflineChatMsg();
			req.m_uiAccountID = accId;
			AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_FRIEND_OFFLINE_CHATMSG, req);
		}
		else if (m_nearFriendsList.ContainsKey(accId) && m_nearFriendsList[accId].m_ucOfflineMsgCount > 0)
		{
			m_nearFriendsList[accId].m_ucOfflineMsgCount = 0;
			C2SMsgReqContacterOfflineChatMsg req = new C2SMsgReqContacterOfflineChatMsg();
			req.m_uiAccountID = accId;
			AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_CONTACTER_OFFLINE_CHATMSG, req);
		}
		// Runs whether or not a request was sent, so the city dot follows the cleared new-line
		// flag at once.
		RefreshRedPointMainCity();
	}

	/// <summary>
	/// The friend red dot of the city's chat line.
	/// </summary>
	public void RefreshRedPointMainCity()
	{
		CChatMiniNew mini = Mgr.UI.GetFrame(FrameID.FRAME_CHATMININEW) as CChatMiniNew;
		if (mini != null && mini.frameObj != null)
		{
			mini.RefreshRedFriends();
		}
	}

	/// <summary>
	/// Opens the friend screen on the conversation with this player.
	/// </summary>
	public void OpenViewToTalk(AccountCacheClient acc)
	{
		OpenViewToTalk(acc.m_uiAccountID, acc);
	}

	public void OpenViewToTalk(PoolHeroDataDB_Simple player)
	{
		// The known lists come first; the pool data's name is used only when no list knows the
		// account.
		AccountCacheClient acc = GetPlayerInfo(player.m_uiAccountID);
		if (string.IsNullOrEmpty(acc.m_strName))
		{
			acc.m_strName = player.m_szSrcName;
		}
		OpenViewToTalk(player.m_uiAccountID, acc);
	}

	public void OpenViewToTalk(playerInfo player)
	{
		AccountCacheClient acc = GetPlayerInfo(player.m_accId);
		if (string.IsNullOrEmpty(acc.m_strName))
		{
			acc.m_strName = player.mName;
		}
		OpenViewToTalk(player.m_accId, acc);
	}

	private void OpenViewToTalk(uint accId, AccountCacheClient acc)
	{
		// Friends open on the friend page. Anyone else opens on the recent-contacts page and is
		// added there first, with the given cache, so the page has a row to select.
		UI_Friend_Dlg.PageBtnEnum page = BeFriend(accId) ? UI_Friend_Dlg.PageBtnEnum.FriendList : UI_Friend_Dlg.PageBtnEnum.Near;
		if (!BeFriend(accId) && !m_nearFriendsList.ContainsKey(accId))
		{
			ContacterClient contacter = new ContacterClient();
			contacter.m_stCache = acc;
			// Added only locally. The next contacts answer replaces the whole dictionary and drops
			// this row unless the server lists the account.
			m_nearFriendsList.Add(accId, contacter);
		}
		UI_Friend_Dlg dlg = Mgr.UI.GetPanel<UI_Friend_Dlg>(FrameID.UI_Friend);
		// The selection is set before the dialog is activated with the chosen page.
		dlg.m_curSeleAccId = accId;
		Mgr.UI.Active(FrameID.UI_Friend, page);
	}

	#region requests
	public void SendMsgGetFriendList()
	{
		AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_FRIENDS_LIST, new C2SReqFriendsList());
	}

	public void SendMsgNearFriendList()
	{
		AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_CONTACTERS_LIST, new C2SMsgReqContactersList());
	}

	public void SendMsgAddFriendsList()
	{
		AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_ADD_FRIENDS_LIST, new C2SMsgReqAddFriendsList());
	}

	public void SendMsgRecomNewFriends()
	{
		AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_RECOM_NEW_FRIENDS, new C2SMsgReqRecomNewFriends());
	}

	public void SendMsgSearchFriend(List<string> names)
	{
		C2SMsgReqGetAccountInfo msg = new C2SMsgReqGetAccountInfo();
		msg.m_vecSearch.AddRange(names);
		AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_GET_ACCOUNT_INFO, msg);
	}

	public void SendMsgAddFriend(uint accId)
	{
		// Only current friends are counted against the cap; requests still waiting for an answer
		// are not.
		if (m_friendsInfo.m_vecFriends.Count >= MaxFriendCount)
		{
			return;
		}
		C2SMsgReqAddNewFriend msg = new C2SMsgReqAddNewFriend();
		msg.m_uiAccountID = accId;
		AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_ADD_NEW_FRIEND, msg);
	}

	public void SendMsgAcceptAddFriend(List<uint> accIds)
	{
		C2SMsgReqAcceptAddFriend msg = new C2SMsgReqAcceptAddFriend();
		msg.m_vecAccountIDs.AddRange(accIds);
		AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_ACCEPT_ADD_FRIEND, msg);
	}

	public void SendMsgDenyAddFriend(List<uint> accIds)
	{
		C2SMsgReqDenyAddFriend msg = new C2SMsgReqDenyAddFriend();
		msg.m_vecAccountIDs.AddRange(accIds);
		AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_DENY_ADD_FRIEND, msg);
	}

	public void SendMsgDeleteFriend(uint accId)
	{
		C2SMsgReqDeleteFriend msg = new C2SMsgReqDeleteFriend();
		msg.m_uiAccountID = accId;
		AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_DEL_FRIEND, msg);
	}

	public void SendMsgSendFriendFatigue(uint accId)
	{
		C2SReqSendFriendFatigue msg = new C2SReqSendFriendFatigue();
		msg.m_uiAccountID = accId;
		AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_SEND_FRIEND_FATIGUE, msg);
	}

	public void SendMsgGetFriendFatigue(uint accId)
	{
		C2SReqGetFriendFatigue msg = new C2SReqGetFriendFatigue();
		msg.m_uiAccountID = accId;
		AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_GET_FRIEND_FATIGUE, msg);
	}

	/// <summary>
	/// A line to a player of this server goes as a private talk (CSMsgRequestTalk, as CreatePlayerChat
	/// sends one to a player of its own server); the answer's private type brings it back through
	/// ReceiveMsgTalkToPlayer.
	/// </summary>
	public void SendMsgToFriendMsg(uint accId, string text)
	{
		CSMsgRequestTalk msg = new CSMsgRequestTalk();
		msg.m_ucType = (byte)ChatInfoType.PrivateChat;
		msg.m_uiDstAccID = accId;
		// The length is the UTF-8 byte count, not the character count. For example, "hi" gives 2,
		// while three Chinese characters give 9.
		msg.m_usContentLen = (ushort)System.Text.Encoding.UTF8.GetByteCount(text);
		msg.m_szContent = text;
		AppInvoker.CallServer((short)MessageKind.ID_C2S_REQUESTTALK, msg);
	}
	#endregion

	#region answers
	public void ReceiveMsgFriendList(Packet stPacket)
	{
		// The whole friend data is replaced, including the stamina lists that the fatigue handlers
		// patch between answers.
		m_friendsInfo = (S2CMsgResFriendsList)PackUtil.Unpack(typeof(S2CMsgResFriendsList), stPacket);
		UI_Friend_Dlg dlg = ActiveDialog();
		if (dlg != null)
		{
			dlg.RefreshFriendsList();
			dlg.RefreshRedPoint();
		}
		RefreshRedPointMainCity();
	}

	public void ReceiveMsgNearFriendList(Packet stPacket)
	{
		S2CMsgResContactersList msg = new S2CMsgResContactersList();
		msg.UnSerialize(stPacket);
		// The answer's dictionary replaces the old one, dropping rows that OpenViewToTalk added
		// locally. The open dialog is redrawn only when it shows the contacts page.
		m_nearFriendsList = msg.m_vecContacters;
		UI_Friend_Dlg dlg = ActiveDialog();
		if (dlg != null && dlg.m_curPage == UI_Friend_Dlg.PageBtnEnum.Near)
		{
			dlg.RefreshNearFriendsList();
		}
	}

	public void ReceiveMsgOfflineFriendMsg(Packet stPacket)
	{
		S2CMsgResOfflineChatMsg msg = new S2CMsgResOfflineChatMsg();
		msg.UnSerialize(stPacket);
		// A fresh talk record carrying only the account id goes to AddNewMsgOffLine together with
		// the answer's lines.
		CFriendChatSystem.CPlayerTalkMsg talk = new CFriendChatSystem.CPlayerTalkMsg();
		talk.m_accId = msg.m_uiAccountID;
		CFriendChatSystem.Instance.AddNewMsgOffLine(talk, msg.m_vecChatMsgs);
		UI_Friend_Dlg dlg = ActiveDialog();
		if (dlg != null)
		{
			dlg.RefreshCurChat(msg.m_uiAccountID);
			dlg.RefreshRedPoint();
		}
	}

	public void ReceiveMsgRecomNewFriends(Packet stPacket)
	{
		CCSMsgResRecomNewFriends msg = (CCSMsgResRecomNewFriends)PackUtil.Unpack(typeof(CCSMsgResRecomNewFriends), stPacket);
		// Replaces any search result on show. Hiding the search tips and showing the refresh
		// button puts the dialog back into recommendation mode.
		m_recomFriendsList = msg.m_vecAccounts;
		UI_Friend_Dlg dlg = ActiveDialog();
		if (dlg != null)
		{
			dlg.ShowSearchTips(false);
			dlg.ShowRefreshBtn(true);
			dlg.RefreshRecomFriendList();
		}
	}

	/// <summary>
	/// The search answer takes the place of the recommendations.
	/// </summary>
	public void ReceiveMsgSearchFriend(Packet stPacket)
	{
		S2CMsgResGetAcccountInfo msg = new S2CMsgResGetAcccountInfo();
		msg.UnSerialize(stPacket);
		m_recomFriendsList = msg.m_vecAccounts;
		UI_Friend_Dlg dlg = ActiveDialog();
		if (dlg != null)
		{
			dlg.ShowRefreshBtn(false);
			dlg.ShowSearchTips(true);
			dlg.RefreshRecomFriendList();
		}
	}

	/// <summary>
	/// The friend request went out: the player leaves the recommendations.
	/// </summary>
	public void ReceiveMsgAddFriend(Packet stPacket)
	{
		CCSMsgResAddNewFriend msg = (CCSMsgResAddNewFriend)PackUtil.Unpack(typeof(CCSMsgResAddNewFriend), stPacket);
		// RemoveAll drops every entry with the answered id, not just the first.
		m_recomFriendsList.RemoveAll(delegate(AccountCacheClient acc) { return acc.m_uiAccountID == msg.m_uiAccountID; });
		UI_Friend_Dlg dlg = ActiveDialog();
		if (dlg != null)
		{
			dlg.RefreshRecomFriendList();
		}
	}

	public void ReceiveMsgNtfAddFriend(Packet stPacket)
	{
		S2CMsgNtfAddFriendApplication msg = (S2CMsgNtfAddFriendApplication)PackUtil.Unpack(typeof(S2CMsgNtfAddFriendApplication), stPacket);
		// Indexer assignment, so a second request from the same account overwrites the first
		// instead of throwing as Add would.
		m_addFriendsList[msg.m_stApplication.m_stCache.m_uiAccountID] = msg.m_stApplication;
		RefreshApplyView();
	}

	public void ReceiveMsgAddFriendsList(Packet stPacket)
	{
		S2CMsgResAddFriendsList msg = (S2CMsgResAddFriendsList)PackUtil.Unpack(typeof(S2CMsgResAddFriendsList), stPacket);
		// A full list: the old requests are cleared first, so only those in this answer remain.
		m_addFriendsList.Clear();
		foreach (CAddFriendApplication apply in msg.m_vecAddFriendsInfo)
		{
			m_addFriendsList[apply.m_stCache.m_uiAccountID] = apply;
		}
		RefreshApplyView();
	}

	/// <summary>
	/// The accepted players are friends now; the friend list is asked for again.
	/// </summary>
	public void ReceiveMsgAcceptAddFriend(Packet stPacket)
	{
		S2CMsgResAcceptAddFriend msg = new S2CMsgResAcceptAddFriend();
		msg.UnSerialize(stPacket);
		// Only the accounts named in the answer leave the request list. The friend list is asked
		// for again rather than patched, so the new friends show up once that answer arrives.
		foreach (AccountCacheClient acc in msg.m_vecCaches)
		{
			m_addFriendsList.Remove(acc.m_uiAccountID);
		}
		RefreshApplyView();
		SendMsgGetFriendList();
	}

	/// <summary>
	/// A player took the player's friend request.
	/// </summary>
	public void ReceiveMsgNtfAcceptAddFriend(Packet stPacket)
	{
		S2CMsgNtfAcceptAddFriend msg = new S2CMsgNtfAcceptAddFriend();
		msg.UnSerialize(stPacket);
		// The friend list is asked for again rather than patched from this notice.
		SendMsgGetFriendList();
	}

	public void ReceiveMsgDenyAddFriend(Packet stPacket)
	{
		S2CMsgResDenyAddFriend msg = new S2CMsgResDenyAddFriend();
		msg.UnSerialize(stPacket);
		foreach (uint accId in msg.m_vecAccountIDs)
		{
			m_addFriendsList.Remove(accId);
		}
		RefreshApplyView();
	}

	public void ReceiveMsgDeleteFriend(Packet stPacket)
	{
		S2CMsgResDeleteFriend msg = (S2CMsgResDeleteFriend)PackUtil.Unpack(typeof(S2CMsgResDeleteFriend), stPacket);
		// Deletion by the player and deletion by the other side (ReceiveMsgNtfDeleteFriend) both
		// end in RemoveFriend.
		RemoveFriend(msg.m_uiAccountID);
	}

	public void ReceiveMsgNtfDeleteFriend(Packet stPacket)
	{
		S2CMsgNtfDeleteFriend msg = (S2CMsgNtfDeleteFriend)PackUtil.Unpack(typeof(S2CMsgNtfDeleteFriend), stPacket);
		RemoveFriend(msg.m_uiAccountID);
	}

	public void ReceiveMsgSendFriendFatigue(Packet stPacket)
	{
		S2CResSendFriendFatigue msg = new S2CResSendFriendFatigue();
		msg.UnSerialize(stPacket);
		// Recorded only on success (m_ucRes 0) and only once per account; the row is redrawn
		// either way.
		if (msg.m_ucRes == 0 && !m_friendsInfo.m_vecFatigueGave.Contains(msg.m_uiAccountID))
		{
			m_friendsInfo.m_vecFatigueGave.Add(msg.m_uiAccountID);
		}
		RefreshFriendRow(msg.m_uiAccountID);
	}

	/// <summary>
	/// A friend sent the player stamina to collect.
	/// </summary>
	public void ReceiveMsgNtfSendFriendFatigue(Packet stPacket)
	{
		S2CNtfFriendSendFatigue msg = new S2CNtfFriendSendFatigue();
		msg.UnSerialize(stPacket);
		// No result code is checked here; each notice marks the friend at most once in
		// m_vecFatigueGot.
		if (!m_friendsInfo.m_vecFatigueGot.Contains(msg.m_uiAccountID))
		{
			m_friendsInfo.m_vecFatigueGot.Add(msg.m_uiAccountID);
		}
		RefreshFriendRow(msg.m_uiAccountID);
	}

	public void ReceiveMsgGetFriendFatigue(Packet stPacket)
	{
		S2CResGetFriendFatigue msg = new S2CResGetFriendFatigue();
		msg.UnSerialize(stPacket);
		// m_ucRecv is set only on success and only for a current friend. For an account no longer
		// in the list, the answer only redraws the row.
		if (msg.m_ucRes == 0 && m_friendsInfo.m_vecFriends.ContainsKey(msg.m_uiAccountID))
		{
			m_friendsInfo.m_vecFriends[msg.m_uiAccountID].m_ucRecv = 1;
		}
		RefreshFriendRow(msg.m_uiAccountID);
	}

	/// <summary>
	/// A private line, sent by the player (chatFrom 0) or to the player (1).
	/// </summary>
	public void ReceiveMsgTalkToPlayer(uint accId, string content, byte chatFrom)
	{
		CFriendChatSystem.Instance.AddNewMsg(accId, content, chatFrom);
		// The player's own line is read already.
		if (chatFrom == 0)
		{
			// Cleared after AddNewMsg stores the line, so a line the player sent raises no red
			// dot.
			CFriendChatSystem.Instance.GetPlayerTalkMsg(accId).m_beNewMsg = false;
		}
		UI_Friend_Dlg dlg = ActiveDialog();
		if (dlg != null)
		{
			dlg.RefreshCurChat(accId);
			dlg.RefreshRedPoint();
		}
		else
		{
			// With the dialog closed, only the city dot is refreshed.
			RefreshRedPointMainCity();
		}
	}
	#endregion

	private UI_Friend_Dlg ActiveDialog()
	{
		UI_Friend_Dlg dlg = Mgr.UI.GetFrame(FrameID.UI_Friend) as UI_Friend_Dlg;
		// A dialog counts as open only when it is active and its m_UIInfo exists, so no handler
		// redraws a dialog whose UI info is null.
		if (dlg != null && dlg.actived && dlg.m_UIInfo != null)
		{
			return dlg;
		}
		return null;
	}

	private void RemoveFriend(uint accId)
	{
		// Dictionary.Remove on a missing key just returns false, so a second report for the same
		// id leaves the friend list unchanged.
		m_friendsInfo.m_vecFriends.Remove(accId);
		CFriendChatSystem.Instance.DeleteFriend(accId);
		UI_Friend_Dlg dlg = ActiveDialog();
		if (dlg != null)
		{
			dlg.RefreshFriendsList();
			dlg.RefreshRedPoint();
		}
	}

	private void RefreshFriendRow(uint accId)
	{
		UI_Friend_Dlg dlg = ActiveDialog();
		if (dlg != null)
		{
			dlg.RefreshFriendInfoByID(accId);
		}
	}

	/// <summary>
	/// Shared by every change to the request list: it redraws the dialog's list and dots when the
	/// dialog is open, or otherwise the city dot.
	/// </summary>
	private void RefreshApplyView()
	{
		UI_Friend_Dlg dlg = ActiveDialog();
		if (dlg != null)
		{
			dlg.RefreshApplyFriendList();
			dlg.RefreshRedPoint();
		}
		else
		{
			RefreshRedPointMainCity();
		}
	}
}
