// 请求修改天下第一签名
class CSMsgRequestEditFameSign : Wrapper
{
	public byte	m_ucType;
	/// <summary>
	/// Written with PutBytes after the type byte; any length framing is left to Packet.
	/// </summary>
	public byte[]	m_szFameSign;		
	
	public CSMsgRequestEditFameSign()
	{
	}
	
	public override void Serialize(Packet pack)
	{
		pack.PutByte(m_ucType);
		pack.PutBytes(m_szFameSign);
	}
	
	public override void UnSerialize(Packet pack)
	{
	}
}

// 请求为天下第一增加鼓舞
class CSMsgRequestAddKudoToFame : Wrapper
{
	public byte	m_ucType;
	public uint	m_uiAccountID;

	public CSMsgRequestAddKudoToFame()
	{
	}
	
	/// <summary>
	/// Writes the type byte then the account ID; this class reads nothing back.
	/// </summary>
	public override void Serialize(Packet pack)
	{
		pack.PutByte(m_ucType);
		pack.PutUInt(m_uiAccountID);
	}
	
	public override void UnSerialize(Packet pack)
	{

	}
}

// 发送修改天下第一签名回执给客户端
class CSMsgResponseEditFameSign : Wrapper
{
	public byte m_ucResult;	// 处理结果
	
	public CSMsgResponseEditFameSign()
	{
	}
	
	public override void Serialize(Packet pack)
	{
	}
	
	/// <summary>
	/// Each response in this file is a single result byte; its values are not defined here.
	/// </summary>
	public override void UnSerialize(Packet pack)
	{
		m_ucResult = pack.GetByte();
	}
}

// 发送为天下第一鼓舞回执给客户端
class CSMsgResponseAddKudoToFame : Wrapper
{
	public byte m_ucResult;	// 处理结果
	
	public CSMsgResponseAddKudoToFame()
	{
	}
	
	public override void Serialize(Packet pack)
	{
	}
	
	public override void UnSerialize(Packet pack)
	{
		m_ucResult = pack.GetByte();
	}
}

// 请求为玩家增加鼓舞
class CSMsgRequestAddKudo : Wrapper
{
	/// <summary>
	/// Unlike CSMsgRequestAddKudoToFame, this request sends only the account ID, with no type byte.
	/// </summary>
	public uint	m_uiAccountID;		// 被鼓舞的玩家ID

	public CSMsgRequestAddKudo()
	{
	}
	
	public override void Serialize(Packet pack)
	{
		pack.PutUInt(m_uiAccountID);
	}
	
	public override void UnSerialize(Packet pack)
	{
		
	}
}

// 发送鼓舞回执给客户端
class CSMsgResponseAddKudo : Wrapper
{
	public byte m_ucResult;	// 处理结果
	
	public CSMsgResponseAddKudo()
	{
	}
	
	public override void Serialize(Packet pack)
	{
	}
	
	/// <summary>
	/// Reads only the result byte, the same layout as the two fame responses above.
	/// </summary>
	public override void UnSerialize(Packet pack)
	{
		m_ucResult = pack.GetByte();
	}
}
