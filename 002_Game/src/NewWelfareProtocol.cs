/// <summary>
/// Has no payload; the message type alone makes the request. The VIP double and make-up sign
/// requests below follow the same pattern.
/// </summary>
class C2SMsgSign_Req : Wrapper
{
	public C2SMsgSign_Req()
	{ 
	}

	public override void Serialize (Packet pack)
	{
	}
	public override void UnSerialize (Packet pack)
	{
	}
};

class C2SMsgReceiveVipSignAward_Req : Wrapper
{
	public C2SMsgReceiveVipSignAward_Req()
	{ 
	}
	
	public override void Serialize (Packet pack)
	{
	}
	public override void UnSerialize (Packet pack)
	{
	}
};

class C2SMsgRetroactiveSign_Req : Wrapper
{
	public C2SMsgRetroactiveSign_Req()
	{ 
	}
	
	public override void Serialize (Packet pack)
	{
	}
	public override void UnSerialize (Packet pack)
	{
	}
};

public class C2SMsgSign_Ret : Wrapper
{
	/// <summary>
	/// 签到的类型
	/// </summary>
	enum SignType
	{
		/// <summary>
		/// 每日签到
		/// </summary>
		SignType_Sign,
		/// <summary>
		/// 领取VIP签到翻倍
		/// </summary>
		SignType_ReceiveVipSign,
		/// <summary>
		/// 补签
		/// </summary>
		SignType_RetroactiveSign,
	}

	/// <summary>
	/// 错误信息
	/// </summary>
	enum RetType
	{
		/// <summary>
		/// 成功
		/// </summary>
		Ret_Success,
		/// <summary>
		/// 已签到
		/// </summary>
		Ret_Already_Sign,
		/// <summary>
		/// 完全签到
		/// </summary>
		Ret_Sign_Full,
		/// <summary>
		/// 背包满了
		/// </summary>
		Ret_Bag_Full,
		/// <summary>
		/// 错误
		/// </summary>
		Ret_Error,
		/// <summary>
		/// 没有补签次数
		/// </summary>
		Ret_No_Offset,
		/// <summary>
		/// 已经完全补签
		/// </summary>
		Ret_Retroactive_Full,
	}

	public byte  		m_ucRet;
	public byte  		m_ucSignType;          	  // 签到类型
	public byte         m_ucDays;                 // 领的是第几个
	public byte         m_ucSignFlag;  			  // 签到标记位：值为1则已签到
	public byte         m_ucRetroactive;  		  // 补签次数
	/// <summary>
	/// Bit flags, one per day, in a uint that covers 32 days; 0b101 means two days were doubled.
	/// </summary>
	public uint         m_uiIsReceiveSignDouble;  // 是否领取过签到奖励翻倍：每一位表示某天的，1-领取过，反之

	public C2SMsgSign_Ret()
	{
	}

	public override void Serialize (Packet pack)
	{
	}
	
	/// <summary>
	/// m_ucSignType holds a SignType value and m_ucRet a RetType value, both zero-based.
	/// </summary>
	public override void UnSerialize(Packet pack)
	{
		m_ucRet	 					= pack.GetByte();
		m_ucSignType    			= pack.GetByte();
		m_ucDays 					= pack.GetByte();
		m_ucSignFlag    			= pack.GetByte();
		m_ucRetroactive     		= pack.GetByte();
		m_uiIsReceiveSignDouble		= pack.GetUInt();
	}
}
