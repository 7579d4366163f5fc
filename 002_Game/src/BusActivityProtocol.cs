/// <summary>
/// Bus activity reward exchange: the request writes the activity type and then the prize number as
/// bytes, and S2CMsgResBusActReward reads the same two bytes back in the same order.
/// </summary>
class C2SMsgReqBusActReward : Wrapper
{
	public byte m_ucType;		// 活动类型
	public byte m_ucWellID;		// 奖品编号

	public C2SMsgReqBusActReward()
	{ 
	}

	public override void Serialize (Packet pack)
	{
		pack.PutByte(m_ucType);
		pack.PutByte(m_ucWellID);
	}
	public override void UnSerialize (Packet pack)
	{
	}
}

public class S2CMsgResBusActReward : Wrapper
{
	public byte m_ucType;		// 活动类型
	public byte m_ucWellID;		// 奖品编号

	public S2CMsgResBusActReward()
	{
	}
	public override void Serialize (Packet pack)
	{
	}
	
	public override void UnSerialize (Packet pack)
	{
		m_ucType = pack.GetByte();
		m_ucWellID = pack.GetByte();
	}
}
