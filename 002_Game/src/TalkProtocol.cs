/// <summary>
/// Chat request and reply. The request writes a channel byte, target account uint, content length
/// ushort and content string; the reply reads the same fields after a leading ushort result.
/// </summary>
class CSMsgRequestTalk :  Wrapper
{
	private const int MAXCHATCONTENTLEN	=	60;

	public byte m_ucType;					// 聊天频道
	public uint m_uiDstAccID;				// 目标玩家
	public ushort m_usContentLen;			// 聊天内容长度
	public string m_szContent;				// 聊天内容

	public CSMsgRequestTalk()
	{
	}
	
	public override void Serialize (Packet pack)
	{
		pack.PutByte(m_ucType);
		pack.PutUInt(m_uiDstAccID);
		pack.PutUShort(m_usContentLen);
		// The length is written separately from the string and nothing here derives one from the
		// other, so callers set both.
		pack.PutString(m_szContent);
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

public class CSMsgResponseTalk :  Wrapper
{ 
	private const int MAXCHATCONTENTLEN	=	60;
	
	public ushort m_usResultID;				// 请求结果
	public byte	  m_ucType;					// 聊天频道
	public uint   m_uiDstAccID;				// 目标玩家
	public ushort m_usContentLen;			// 聊天内容长度
	public string m_szContent;				// 聊天内容

	
	public CSMsgResponseTalk()
	{
	}

	public override void Serialize (Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{                                  		
		m_usResultID	=	pack.GetUShort();
		m_ucType		=	pack.GetByte();
		m_uiDstAccID	=	pack.GetUInt();
		m_usContentLen	=	pack.GetUShort();
		m_szContent		=	pack.GetString();
	}
}
