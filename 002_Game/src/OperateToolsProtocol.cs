/// <summary>
/// Two request and response pairs for charging. The charge-list request has no body and its
/// response reads nothing, leaving m_ucResultID at 0. The order request sends one charge ID byte;
/// its response reads result, charge ID, ulong order ID, int cash and commodity bytes.
/// </summary>
public class CSMsgRequestGetChargeList : Wrapper
{
	public CSMsgRequestGetChargeList()
	{
	}
	
	public override void Serialize(Packet pack)
	{
	}
	
	public override void UnSerialize(Packet pack)
	{
	}
}

public class CCSMsgResGetChargeList : Wrapper
{
	public byte		m_ucResultID;		// 请求充值信息
	
	public CCSMsgResGetChargeList()
	{
	}

	public override void Serialize(Packet pack)
	{
	}
	
	public override void UnSerialize(Packet pack)
	{
	}
}


public class CSMsgRequestGetOrder : Wrapper
{
	public byte		m_ucChargeID;		// 充值ID（送过来换一个FlashID）
	
	public CSMsgRequestGetOrder()
	{
	}

	public override void Serialize(Packet pack)
	{
		pack.PutByte(m_ucChargeID);
	}
	
	public override void UnSerialize(Packet pack)
	{
	}
}

public class CSMsgResponseGetOrder : Wrapper
{
	public byte		m_ucResultID;		// 充值结果
	public byte		m_ucChargeID;		// 充值ID
	public ulong	m_ullOrderID;		// 订单ID
	public int		m_iCash;			// 现金
	public byte[]	m_szCommodity = new byte[50];	// 商品描述
	
	public CSMsgResponseGetOrder()
	{
	}

	public override void Serialize(Packet pack)
	{
	}
	
	public override void UnSerialize(Packet pack)
	{
		m_ucResultID	=	pack.GetByte();
		m_ucChargeID    =   pack.GetByte();
		m_ullOrderID	=	pack.GetULong();
		m_iCash			=	pack.GetInt();
		// The preset 50-byte buffer is handed to GetBytes and replaced by whatever it returns.
		m_szCommodity	=	pack.GetBytes(m_szCommodity);
	}
}
