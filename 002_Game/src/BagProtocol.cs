/// <summary>
/// Dragon feeding exchange: the request sends one dragon ID byte, and the reply reads a result
/// byte, the dragon ID byte and a ushort experience gain, in that order.
/// </summary>
class C2SMsgFeedDragon_Req : Wrapper
{
	public byte m_ucDragonID;

	public C2SMsgFeedDragon_Req()
	{ 
	}

	public override void Serialize (Packet pack)
	{
		pack.PutByte(m_ucDragonID);
	}
	public override void UnSerialize (Packet pack)
	{
	}
};


class S2CMsgFeedDragon_Ret : Wrapper
{
	public enum RetType
	{
		/// <summary>
		/// Values run from 0 for Ret_Success to 4 for Ret_Exp_Full, in declaration order.
		/// </summary>
		Ret_Success,
		Ret_No_Count,
		Ret_No_Item,
		Ret_No_Money,
		Ret_Exp_Full,
	}

	public byte 	m_ucRet;
	public byte 	m_ucDragonID;
	public ushort 	m_usAddDragonExp;

	public S2CMsgFeedDragon_Ret()
	{
	}

	public override void Serialize (Packet pack)
	{
	}
	
	public override void UnSerialize (Packet pack)
	{
		m_ucRet	= pack.GetByte();
		m_ucDragonID = pack.GetByte();
		m_usAddDragonExp = pack.GetUShort();
	}
}
