/*
 * Keeps chat history per account in two maps, one for accounts CFriendSystem reports as friends
 * and one for all others, and stores each map through JsonMgr as a byte array packed into a
 * Packet. Init clears both maps and reloads them from storage. AddNewMsg and AddNewMsgOffLine
 * append to the map that matches the account's current friend status, then SaveMsgToLocal trims
 * that map and writes all of it back. GetHistoryChat and GetPlayerTalkMsg read from the maps and
 * return an empty record instead of null when an account is unknown. Saving and loading use the
 * same layout: an account count, then for each account its ID, its message count and each message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LitJson;

public class CFriendChatSystem
{
    public Dictionary<uint, CPlayerTalkMsg> m_friendMsg = new Dictionary<uint, CPlayerTalkMsg>();//已经是好友的聊天数据
    public Dictionary<uint, CPlayerTalkMsg> m_nearMsg = new Dictionary<uint, CPlayerTalkMsg>();//当前未添加好友的聊天数据
    static public CFriendChatSystem Instance = new CFriendChatSystem();
    public class CTalkMsgInfo
    {
        public uint m_uiTimeStamp;
        public byte m_ucChatFrom;
        public string m_szChatMsg = string.Empty;
        public CTalkMsgInfo() { }
        /// <summary>
        /// The field order here must match UnSerializeLocal exactly: text, then the uint timestamp,
        /// then the sender byte.
        /// </summary>
        public void SerializeLocal(Packet pack)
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

    public class CPlayerTalkMsg  // 玩家聊天的数据
    {
        public uint m_accId;        // 玩家账户ID
        public List<CTalkMsgInfo> m_vecOfflineMsgs = new List<CTalkMsgInfo>();
        /// <summary>
        /// AddNewMsg sets this, but it is not written by SerializeLocal, so every record reloaded
        /// from storage starts as false.
        /// </summary>
        public bool m_beNewMsg;
        public CPlayerTalkMsg()
        { }
        public void SerializeLocal(Packet pack)
        {


            pack.PutUInt(m_accId);
            // The count is cast to ushort; SaveMsgToLocal cuts each list to 50 before calling
            // this, so on that path no entries are lost.
            pack.PutUShort((ushort)m_vecOfflineMsgs.Count);
            for (int i = 0; i < m_vecOfflineMsgs.Count; i++)
            {
                m_vecOfflineMsgs[i].SerializeLocal(pack);
            }
        }
        public void UnSerialize(Packet pack)
        {
            m_accId = pack.GetUInt();
            // The list is replaced rather than appended to, so a reused object holds only the
            // stored messages afterwards.
            m_vecOfflineMsgs = new List<CTalkMsgInfo>();
            ushort count = pack.GetUShort();
            for (int i = 0; i < count; i++)
            {
                CTalkMsgInfo msg = new CTalkMsgInfo();
                msg.UnSerializeLocal(pack);
                m_vecOfflineMsgs.Add(msg);
            }

        }
    }

    /// <summary>
    /// Unlike AddNewMsgOffLine, the caller chooses the sender byte here, and nothing is added to
    /// either map.
    /// </summary>
    public CTalkMsgInfo TalkInfoByMsg(OfflineChatMsgClient msg, byte from)
    {
        CTalkMsgInfo talk = new CTalkMsgInfo();
        talk.m_uiTimeStamp = msg.m_uiTime;
        talk.m_szChatMsg = msg.m_strChat;
        talk.m_ucChatFrom = from;
        return talk;
    }
    public void Init()
    {
        // JsonMgr must be ready before InitHistoryChat reads from it. Clear runs first so that
        // accounts no longer in storage do not survive a second Init.
        JsonMgr.Init();
        Clear();
        InitHistoryChat(true);
        InitHistoryChat(false);


    }
    public void Clear()//重新进入游戏的时候清理聊天记录，除非主动刷新。
    {
        m_friendMsg.Clear();
        m_nearMsg.Clear();
    }
    public void SerializeLocal(Dictionary<uint, CPlayerTalkMsg> msgData, Packet pack)
    {
        pack.PutUShort((ushort)msgData.Count);
        foreach (var data in msgData)
        {
            data.Value.SerializeLocal(pack);
        }
    }
    /// <summary>
    /// A stored entry replaces an in-memory entry with the same account ID; other in-memory entries
    /// are kept.
    /// </summary>
    public void UnSerializeLocal(Dictionary<uint, CPlayerTalkMsg> msgData, Packet pack)
    {
        ushort index = pack.GetUShort();
        for (int i = 0; i < index; ++i)
        {
            CPlayerTalkMsg talkMsg = new CPlayerTalkMsg();
            talkMsg.UnSerialize(pack);
            uint accId = talkMsg.m_accId;
            if (msgData.ContainsKey(accId))
            {
                msgData[accId] = talkMsg;
            }
            else
                msgData.Add(accId, talkMsg);
        }
    }
   
    /// <summary>
    /// Offline messages keep their server timestamps and do not set m_beNewMsg. For a non-friend, a
    /// request for the nearby list is also sent.
    /// </summary>
    public void AddNewMsgOffLine(CPlayerTalkMsg msg, List<OfflineChatMsgClient> newChat)//离线聊天消息
    {
        uint iD = msg.m_accId;
        bool beFriend = CFriendSystem.Instance.BeFriend(iD);
        Dictionary<uint, CPlayerTalkMsg> _tUsedMsg = m_friendMsg;
        if (!beFriend)
        {
            _tUsedMsg = m_nearMsg;
            //获取临近的好友信息
            CFriendSystem.Instance.SendMsgNearFriendList();
        }

        if (!_tUsedMsg.ContainsKey(iD))
        {
            CPlayerTalkMsg _t_msg = new CPlayerTalkMsg();
            _t_msg.m_accId = iD;
            _t_msg.m_vecOfflineMsgs = new List<CTalkMsgInfo>();
            _tUsedMsg.Add(iD, _t_msg);
        }
        List<CTalkMsgInfo> talks_now = _tUsedMsg[iD].m_vecOfflineMsgs;
        foreach (OfflineChatMsgClient now in newChat)
        {
            CTalkMsgInfo _new_talk = new CTalkMsgInfo();
            _new_talk.m_uiTimeStamp = now.m_uiTime;
            _new_talk.m_szChatMsg = now.m_strChat;

            // The value depends only on the conversation's account: 0 when it equals the local
            // uID, otherwise 1. Every message in the batch gets the same byte.
            _new_talk.m_ucChatFrom = (byte)(iD == UnitySystemConf.SystemData.uID ? 0 : 1); ;
            talks_now.Add(_new_talk);
        }
        SaveMsgToLocal(_tUsedMsg, beFriend);
    }
    /// <summary>
    /// The timestamp is the server time at the moment the message is added, not a time carried by
    /// the message.
    /// </summary>
    public void AddNewMsg(uint accId, string talkStr, byte chatFrom)//正常消息
    {
        CTalkMsgInfo _new_talk = new CTalkMsgInfo();
        string msgContext = talkStr;
        _new_talk.m_szChatMsg = msgContext;
        _new_talk.m_uiTimeStamp = CTools.Instance().GetSeverTime();
        _new_talk.m_ucChatFrom = chatFrom;

        bool beFriend = CFriendSystem.Instance.BeFriend(accId);
        Dictionary<uint, CPlayerTalkMsg> _tUsedMsg = m_friendMsg;
        if (!beFriend)
        {
            //获取临近的好友信息
            CFriendSystem.Instance.SendMsgNearFriendList();
            _tUsedMsg = m_nearMsg;
        }

        if (!_tUsedMsg.ContainsKey(accId))
        {
            CPlayerTalkMsg _t_msg = new CPlayerTalkMsg();
            _t_msg.m_accId = accId;
            _tUsedMsg.Add(accId, _t_msg);
        }
        _tUsedMsg[accId].m_beNewMsg = true;
        _tUsedMsg[accId].m_vecOfflineMsgs.Add(_new_talk);
        SaveMsgToLocal(_tUsedMsg, beFriend);
    }
    /// <summary>
    /// Only the friend map is changed, and it is saved even when the account was not in it.
    /// </summary>
    public void DeleteFriend(uint accId)
    {
        if (m_friendMsg.ContainsKey(accId))
        {
            m_friendMsg.Remove(accId);
        }
        SaveMsgToLocal(m_friendMsg, true);
    }
    /// <summary>
    /// For an unknown account, a new empty record with accId 0 is returned and is not added to the
    /// map.
    /// </summary>
    public CPlayerTalkMsg GetHistoryChat(uint accId, bool beFriend)
    {
        Dictionary<uint, CPlayerTalkMsg> _tUsedMsg = m_friendMsg;
        if (!beFriend)
        {
            _tUsedMsg = m_nearMsg;
        }
        if (_tUsedMsg.ContainsKey(accId))
            return _tUsedMsg[accId];
        return new CPlayerTalkMsg();

    }
    void InitHistoryChat(bool beFriend)
    {
        // The storage key is FriendChat followed by the local uID, with "Near" added for the
        // non-friend map. It must match the key in SaveMsgToLocal.
        string chatContext = JsonHashIDs.FriendChat + UnitySystemConf.SystemData.uID;
        Dictionary<uint, CPlayerTalkMsg> _tUsedMsg = m_friendMsg;
        if (!beFriend)
        {
            chatContext += "Near";
            _tUsedMsg = m_nearMsg;
        }
        JsonData jd = JsonMgr.GetJsonData(chatContext);
        if (jd != null)
        {
            string jsonStr = jd["value"].ToString();

            // The "value" field holds the saved bytes as a JSON array, which is turned back into a
            // Packet.
            byte[] bb = JsonMapper.ToObject<byte[]>(jsonStr);
            Packet pack = new Packet(bb);
            UnSerializeLocal(_tUsedMsg, pack);
        }

    }
    /// <summary>
    /// At most one account is dropped per call: the first key in the dictionary's enumeration
    /// order, and only when the count is over the limit for that map. Each history is then cut to
    /// its latest 50 messages. For example, with 73 messages, start is 23 and indices 23 to 72 are
    /// kept.
    /// </summary>
    void SaveMsgToLocal(Dictionary<uint, CPlayerTalkMsg> _tUsedMsg, bool beFriend)
    {
        int maxFriendCount = beFriend ? CFriendSystem.Instance.MaxFriendCount : CFriendSystem.Instance.MaxNearFriendCount;
        if (_tUsedMsg.Count > maxFriendCount)
        {
            List<uint> iDs = new List<uint>(_tUsedMsg.Keys);
            uint iD = iDs[0];
            _tUsedMsg.Remove(iD);
        }
        foreach (var data in _tUsedMsg)
        {
            if (data.Value.m_vecOfflineMsgs.Count > 50)
            {
                List<CTalkMsgInfo> _new_list = new List<CTalkMsgInfo>();
                int start = data.Value.m_vecOfflineMsgs.Count - 50;
                for (int i = 0; i < 50; i++)
                {
                    _new_list.Add(data.Value.m_vecOfflineMsgs[start + i]);
                }
                data.Value.m_vecOfflineMsgs = _new_list;
            }
        }

        // The buffer is 1048576 bytes, and only the first Position bytes written by SerializeLocal
        // are copied out and saved.
        Packet pkg = new Packet(1048576);
        SerializeLocal(_tUsedMsg, pkg);

        byte[] bb = new byte[pkg.Position];

        Array.Copy(pkg.Buffer, bb, pkg.Position);

        string jsonStr = JsonMapper.ToJson(bb);


        // The bytes go to a JSON array string, which is parsed into JsonData and stored under the
        // same key that InitHistoryChat reads.
        JsonData jd = JsonMgr.StringToJsonData(jsonStr);
        string chatContext = JsonHashIDs.FriendChat + UnitySystemConf.SystemData.uID;
        if (!beFriend)
        {
            chatContext += "Near";
        }
        JsonMgr.SetJsonData(chatContext, jd);
    }
    public CPlayerTalkMsg GetPlayerTalkMsg(uint accId)
    {
        // The friend map is checked first, so if an ID is in both maps, the friend entry is
        // returned.
        if (m_friendMsg.ContainsKey(accId))
            return m_friendMsg[accId];
        if (m_nearMsg.ContainsKey(accId))
            return m_nearMsg[accId];
        return new CPlayerTalkMsg();
    }
}
