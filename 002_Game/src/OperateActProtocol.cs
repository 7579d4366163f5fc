/// <summary>
/// Activity reward exchange: the request writes type and index bytes, where type follows
/// eActivityRewardType whose only value is eART_Card = 0; the response reads result, type and index
/// bytes in that order.
/// </summary>
public class CSMsgRequestActivityReward : Wrapper
{
	public enum eActivityRewardType
	{
		eART_Card			= 0,	// 超级新手礼包（暂定）
	}

	public byte		m_ucType;		// 請求活動类型,對應eActivityRewardType
	public byte		m_ucIndex;		// 索引
	
	public CSMsgRequestActivityReward()
	{
	}
	
	public override void Serialize (Packet pack)
	{
		pack.PutByte(m_ucType);
		pack.PutByte(m_ucIndex);
	}
	
	public override void UnSerialize (Packet pack)
	{
	}
}

public class CSMsgResponseActivityReward : Wrapper
{
	public byte		m_ucResult;		// 请求结果
	public byte		m_ucType;		// 请求活动类型,对应eActivityRewardType
	public byte		m_ucIndex;		// 索引
	
	public CSMsgResponseActivityReward()
	{
	}

	public override void Serialize (Packet pack)
	{
	}

	public override void UnSerialize (Packet pack)
	{
		m_ucResult	=	pack.GetByte();
		m_ucType	=	pack.GetByte();
		m_ucIndex	=	pack.GetByte();
	}
}
