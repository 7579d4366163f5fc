/*
 * Parses server broadcast messages into CHornInfo records, whose own Serialize and UnSerialize do
 * nothing. Both notify messages read a count, allocate that many records, then fill them in order.
 * The second format appends a union ID and name to each entry, and the first leaves those fields
 * at their default values.
 */
using System.Text;

class CHornInfo : Wrapper
{
    public byte m_ucSrcLvl;				// 等级
    public byte m_ucSrcVIP;				// VIP
    public byte m_ucFlag1;						// 非VIP10提高次数
    public byte m_ucFlag2;						// 非VIP16提高次数

	public uint m_uiTalkID;
	public uint m_uiSrcAccountID;				// 广播者账号ID

	public string m_szSrcName;					// 广播者昵称

    public ushort m_usContentLen;				// 内容长度
	public string m_szContent;					// 广播内容

    public uint m_uiUnionID;
    public string m_unionName;

    public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
	}
}

class CSMsgNotifyHorn : Wrapper
{
	public ushort m_usHornNum;					// 广播信息数量

	public CHornInfo[] m_astHornInfo;   // 具体信息

	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
        // With a count of 0 the array is empty and both loops are skipped.
        m_usHornNum = pack.GetUShort();
        m_astHornInfo = new CHornInfo[m_usHornNum];
        for (int i = 0; i < m_usHornNum; ++i)
        {
            m_astHornInfo[i] = new CHornInfo();

        }
        for (int i = 0; i < m_usHornNum; ++i )
        {
            m_astHornInfo[i].m_ucSrcLvl = pack.GetByte();
            m_astHornInfo[i].m_ucSrcVIP = pack.GetByte();
            m_astHornInfo[i].m_ucFlag1 = pack.GetByte();
            m_astHornInfo[i].m_ucFlag2 = pack.GetByte();
            m_astHornInfo[i].m_uiTalkID = pack.GetUInt();
            m_astHornInfo[i].m_uiSrcAccountID = pack.GetUInt();
            m_astHornInfo[i].m_szSrcName = pack.GetString();
            // The length arrives as its own ushort ahead of the text and is stored as read, not
            // taken from the string.
            m_astHornInfo[i].m_usContentLen = pack.GetUShort();
            m_astHornInfo[i].m_szContent = pack.GetString();
        }
    }
}

class CSMsgNotifyHorn2 : Wrapper
{
	public ushort m_usHornNum;					// 广播信息数量

	public CHornInfo[] m_astHornInfo;   // 具体信息

	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
        m_usHornNum = pack.GetUShort();
        m_astHornInfo = new CHornInfo[m_usHornNum];
        for (int i = 0; i < m_usHornNum; ++i)
        {
            m_astHornInfo[i] = new CHornInfo();

        }
        for (int i = 0; i < m_usHornNum; ++i)
        {
            m_astHornInfo[i].m_ucSrcLvl = pack.GetByte();
            m_astHornInfo[i].m_ucSrcVIP = pack.GetByte();
            m_astHornInfo[i].m_ucFlag1 = pack.GetByte();
            m_astHornInfo[i].m_ucFlag2 = pack.GetByte();
            m_astHornInfo[i].m_uiTalkID = pack.GetUInt();
            m_astHornInfo[i].m_uiSrcAccountID = pack.GetUInt();
            m_astHornInfo[i].m_szSrcName = pack.GetString();
            m_astHornInfo[i].m_usContentLen = pack.GetUShort();
            m_astHornInfo[i].m_szContent = pack.GetString();
            // These two union fields end every entry in this format; the rest of the entry layout
            // matches CSMsgNotifyHorn.
            m_astHornInfo[i].m_uiUnionID = pack.GetUInt();
            m_astHornInfo[i].m_unionName = pack.GetString();
        }
    }
}
