/*
 * Keeps chat histories per account in two stores, one for friends and one for everyone else, and
 * saves each store locally as a binary packet wrapped in JSON. Init loads both stores. AddNewMsg
 * and AddNewMsgOffLine ask CFriendSystem which store an account belongs to, append the messages,
 * then call SaveMsgToLocal. SaveMsgToLocal enforces the store's size limit, trims long
 * conversations and rewrites the whole store. The saved layout is a ushort conversation count,
 * then for each conversation its account id, a ushort message count, and each message's text, time
 * and origin byte.
 */
using System.Collections.Generic;
using LitJson;
public class CFriendChatSystem
{
    public static CFriendChatSystem Instance = new CFriendChatSystem();
    //好友的和非好友的分离开
    public Dictionary<uint, CPlayerTalkMsg> m_friendMsg = new Dictionary<uint, CPlayerTalkMsg>();
    public Dictionary<uint, CPlayerTalkMsg> m_nearMsg = new Dictionary<uint, CPlayerTalkMsg>();

    public class CTalkMsgInfo
    {
        public string m_szChatMsg = string.Empty;
        public uint m_uiTimeStamp;
        /// <summary>
        /// Origin flag: AddNewMsgOffLine writes 0 when the conversation's account id equals the
        /// local user id and 1 otherwise, while AddNewMsg stores whatever the caller passes.
        /// </summary>
        public byte m_ucChatFrom;

        /// <summary>
        /// Field order must match UnSerializeLocal exactly, or saved histories read back
        /// misaligned.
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

    public class CPlayerTalkMsg
    {
        public uint m_accId;
        /// <summary>
        /// Set only by AddNewMsg and never serialized, so every conversation loaded by Init starts
        /// with it false.
        /// </summary>
        public bool m_beNewMsg;

        public List<CTalkMsgInfo> m_vecOfflineMsgs = new List<CTalkMsgInfo>();

        public void SerializeLocal(Packet pack)
        {
            pack.PutUInt(m_accId);
            // Written as a ushort; SaveMsgToLocal trims each list to 50 messages before
            // serializing, so the count fits.
            pack.PutUShort((ushort)m_vecOfflineMsgs.Count);
            for (int i = 0; i < m_vecOfflineMsgs.Count; i++)
            {
                m_vecOfflineMsgs[i].SerializeLocal(pack);
            }
        }

        public void UnSerialize(Packet pack)
        {
            m_accId = pack.GetUInt();
            // Replaces any existing list rather than appending, so this object holds exactly what
            // the packet contained.
            m_vecOfflineMsgs = new List<CTalkMsgInfo>();
            int idx = pack.GetUShort();
            for (int i = 0; i < idx; i++)
            {
                var msgInfo = new CTalkMsgInfo();
                msgInfo.UnSerializeLocal(pack);
                m_vecOfflineMsgs.Add(msgInfo);
            }
        }

    }

    public CTalkMsgInfo TalkInfoByMsg(OfflineChatMsgClient msg, byte from)
    {
        return new CTalkMsgInfo { 
            m_uiTimeStamp = msg.m_uiTime,
            m_szChatMsg = msg.m_strChat,
            m_ucChatFrom = from
        };
    }

    /// <summary>
    /// JsonMgr must be initialised before the reads, and Clear runs first so a reload does not keep
    /// entries absent from the saved data.
    /// </summary>
    public void Init()
    {
        JsonMgr.Init();
        Clear();
        InitHistoryChat(true);
        InitHistoryChat(false);

    }

    public void Clear()
    {
        m_friendMsg.Clear();
        m_nearMsg.Clear();
    }

    //for local saving 
    public void SerializeLocal(Dictionary<uint, CPlayerTalkMsg> msgData, Packet pack)
    {
        pack.PutUShort((ushort)msgData.Count);
        foreach(var item in msgData)
        {
            item.Value.SerializeLocal(pack);
        }
    }

    /// <summary>
    /// An account id already in the dictionary is overwritten and new ones are added; entries not
    /// in the packet stay untouched.
    /// </summary>
    public void UnSerializeLocal(Dictionary<uint, CPlayerTalkMsg> msgData, Packet pack)
    {
        var count = pack.GetUShort();
        for(int i = 0; i < count; i++)
        {
            var item = new CPlayerTalkMsg();
            item.UnSerialize(pack);
            var accId = item.m_accId;
            if (msgData.ContainsKey(accId))
                msgData[accId] = item;
            else
                msgData.Add(accId, item);
        }
    }

    /// <summary>
    /// Only m_accId is taken from msg; its own message list is ignored and the new-message flag is
    /// not set.
    /// </summary>
    public void AddNewMsgOffLine(CPlayerTalkMsg msg, List<OfflineChatMsgClient> newChat)
    {
        var accId = msg.m_accId;
        bool beFriend = CFriendSystem.Instance.BeFriend(accId);
        var msgData = m_friendMsg;
        if(!beFriend)
        {
            msgData = m_nearMsg;
            //主动同步下临近好友 
            CFriendSystem.Instance.SendMsgNearFriendList();
        }

        if (!msgData.ContainsKey(accId))
        {
            var newMsg = new CPlayerTalkMsg() { 
                  m_accId = accId,
                  m_vecOfflineMsgs = new List<CTalkMsgInfo>()
            };
            msgData.Add(accId, newMsg);
        }

        var oldList = msgData[accId].m_vecOfflineMsgs;
        foreach(var item in newChat)
        {
            var newInfo = new CTalkMsgInfo { 
                m_uiTimeStamp = item.m_uiTime,
                m_szChatMsg = item.m_strChat,
                m_ucChatFrom = accId == UnitySystemConf.SystemData.uID ? (byte)0 : (byte)1
            };
            oldList.Add(newInfo);
        }

        SaveMsgToLocal(msgData, beFriend, accId);
    }

    /// <summary>
    /// The timestamp comes from the server clock at call time, not from the sender.
    /// </summary>
    public void AddNewMsg(uint accId, string talkStr, byte chatFrom)
    {
        var msgInfo = new CTalkMsgInfo
        {
            m_szChatMsg = talkStr,
            m_uiTimeStamp = CTools.Instance().GetSeverTime(),
            m_ucChatFrom = chatFrom
        };

        bool beFriend = CFriendSystem.Instance.BeFriend(accId);
        var msgData = m_friendMsg;
        if (!beFriend)
        {
            //主动同步下临近好友 
            CFriendSystem.Instance.SendMsgNearFriendList();
            msgData = m_nearMsg;
        }

        if (!msgData.ContainsKey(accId))
        {
            var newMsg = new CPlayerTalkMsg();
            newMsg.m_accId = accId;
            msgData.Add(accId, newMsg);
        }
        msgData[accId].m_beNewMsg = true;
        msgData[accId].m_vecOfflineMsgs.Add(msgInfo);

        SaveMsgToLocal(msgData, beFriend, accId);
    }

    
    /// <summary>
    /// no need to sync with server
    /// </summary>
    public void DeleteFriend(uint accId)
    {
        if (m_friendMsg.ContainsKey(accId))
        {
            m_friendMsg.Remove(accId);
        }
        // Saves even when nothing was removed, and with newAccId left at 0 any conversation may be
        // evicted if the store is over its limit.
        SaveMsgToLocal(m_friendMsg, true);
    }

    /// <summary>
    /// A missing conversation yields a fresh object that is not stored, so changes to it are not
    /// kept.
    /// </summary>
    public CPlayerTalkMsg GetHistoryChat(uint accId ,bool beFriend)
    {
        if(beFriend)
        {
            if (m_friendMsg.ContainsKey(accId))
            {
                return m_friendMsg[accId];
            }
        }
        else
        {
            if (m_nearMsg.ContainsKey(accId))
            {
                return m_nearMsg[accId];
            }
        }

        return new CPlayerTalkMsg();
    }

    void InitHistoryChat(bool beFriend)
    {
        // Friend store key is the chat prefix plus the local user id; the near store adds "Near",
        // matching SaveMsgToLocal.
        var key = string.Format("{0}{1}", JsonHashIDs.FriendChat, UnitySystemConf.SystemData.uID);
        var chatMsg = m_friendMsg;
        if(!beFriend)
        {
            key += "Near";
            chatMsg = m_nearMsg;
        }
        // With no saved data the store is simply left empty.
        var json = JsonMgr.GetJsonData(key);       
        if (json != null)
        {
            var str = json["value"].ToString();
            // The stored value is a JSON array of bytes, the reverse of the encoding in
            // SaveMsgToLocal.
            var bytes = JsonMapper.ToObject<byte[]>(str);
            var pack = new Packet(bytes);
            UnSerializeLocal(chatMsg, pack);
            return;
        }
    }

    void SaveMsgToLocal(Dictionary<uint, CPlayerTalkMsg> msgData, bool beFriend, uint newAccId = 0)
    {
        int maxCount =beFriend ?  CFriendSystem.Instance.MaxFriendCount : CFriendSystem.Instance.MaxNearFriendCount;

        //清理数量超过的
        if (msgData.Count > maxCount)
        {
            // Removes at most one conversation per call. A conversation's age is the timestamp of
            // its last message, and an empty conversation counts as 0, so it goes first. Example:
            // with a limit of 2 and last times A=100, B=50 (just written to), C=80, B is skipped
            // and C is removed. On a tie, strict less-than keeps the first one found.
            var keyList = new List<uint>(msgData.Keys);
            var deleteAccId = keyList[0];
            uint oldestTime = uint.MaxValue;
            foreach (var item in msgData)
            {
                var msgs = item.Value.m_vecOfflineMsgs;
                uint lastTime = msgs.Count > 0 ? msgs[msgs.Count - 1].m_uiTimeStamp : 0;
                // The conversation the new message went to is never the one evicted.
                if (item.Key != newAccId && lastTime < oldestTime)
                {
                    oldestTime = lastTime;
                    deleteAccId = item.Key;
                }
            }
            msgData.Remove(deleteAccId);
        }

        //每个人对话处理
        foreach(var item in msgData)
        {
            // Keeps the newest 50 messages; e.g. with 57 messages startIdx is 7, so indices 7 to
            // 56 are copied.
            if (item.Value.m_vecOfflineMsgs.Count > 50)
            {
                List<CTalkMsgInfo> talkList = new List<CTalkMsgInfo>();
                int startIdx = item.Value.m_vecOfflineMsgs.Count - 50;
                for (int i = 0; i < 50; i++)
                {
                    talkList.Add(item.Value.m_vecOfflineMsgs[startIdx + i]);
                }

                item.Value.m_vecOfflineMsgs = talkList;
            }
        }

        // The buffer is 1 MiB; Position afterwards is the number of bytes written, which is copied
        // into an exact-length array before JSON encoding.
        Packet pack = new Packet(1024 * 1024 * 1);
        SerializeLocal(msgData, pack);

        byte[] tempbuf = new byte[pack.Position];
        System.Array.Copy(pack.Buffer, tempbuf, pack.Position);

        var val = JsonMapper.ToJson(tempbuf);

        var saveData = JsonMgr.StringToJsonData(val);
        var key = string.Format("{0}{1}", JsonHashIDs.FriendChat, UnitySystemConf.SystemData.uID);
        if (!beFriend)
            key += "Near";
        // The whole store is rewritten under its key on every save.
        JsonMgr.SetJsonData(key, saveData);
    }

    /// <summary>
    /// The friend store is checked before the near store; if neither has the account, an unstored
    /// empty object is returned.
    /// </summary>
    public CPlayerTalkMsg GetPlayerTalkMsg(uint accId)
    {
        if (m_friendMsg.ContainsKey(accId))
        {
             return m_friendMsg[accId];
        }

        if (m_nearMsg.ContainsKey(accId))
        {
            return m_nearMsg[accId];
        }
        return new CPlayerTalkMsg();
    }

}
