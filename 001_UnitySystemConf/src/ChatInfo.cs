/// <summary>
/// Carries the fields of one chat message, filled from a Packet in separate pieces: level, VIP and
/// two flag bytes; talk ID, sender account and name; content length and text; union ID and name.
/// Each method reads its fields in packet order, so reordering the reads shifts every later field.
/// </summary>
public class ChatInfo
{
    public byte type;       //聊天类型
    public uint m_iSrcServerID;       //源服务器ID
    public byte m_ucSrcLvl; //来源角色等级
    public byte m_ucSrcVIP; //源VIP等级
    public byte m_ucFlag1;//选择的等级标志
    public byte m_ucFlag2;//头像
    public uint m_uiTalkID; //聊天ID -- 首次发送传0
    public uint m_uiSrcAccountID;//发送方的account_id
    public string m_szSrcName;//发送者姓名
    public ushort m_usContentLen; //聊天消息长度
    public string m_szContent; //聊天消息
    public string m_Time;      //2014/07/28 09:42:09
    public byte m_ucIsVoice; //是否是语音
    public uint m_uiUnionID;
    public string m_unionName;
    
    public void Serialize_1(Packet pack)
    {
        m_ucSrcLvl = pack.GetByte();
        m_ucSrcVIP = pack.GetByte();
        m_ucFlag1 = pack.GetByte();
        m_ucFlag2 = pack.GetByte();
    }

    public void Serialize(Packet pack)
    {
        m_uiTalkID = pack.GetUInt();
        m_uiSrcAccountID = pack.GetUInt();
        m_szSrcName = pack.GetString();
    }

    public void Serialize_Text(Packet pack)
    {
        // The length is read as its own field before the string.
        m_usContentLen = pack.GetUShort();
        m_szContent = pack.GetString();
    }

    public void Serialize_Union(Packet pack)
    {
        m_uiUnionID = pack.GetUInt();
        m_unionName = pack.GetString();
    }
}
