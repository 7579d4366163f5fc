/// <summary>
/// Mystery-slot packets. The client asks for the slot list, starts opening one slot by index and
/// claims its reward. The server answers with the full slot state, or sends notifications about a
/// new item, an opening countdown or a shortened countdown. The list reply always reads exactly
/// eight slot IDs, so the server must send eight bytes even when fewer slots are filled.
/// </summary>
public class C2SMsgReqGetMysteryList : Wrapper
{
	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

public class S2CMsgResGetMysteryList : Wrapper
{
	private int INIT_MYSTERSLOT_COUNT = 4;					// 结束界面神秘格子初始为空，这里会填充默认物品缺省的客户端
	private int MAX_MYSTERYSLOT_COUNT = 8;					// 神秘格子最多

	public byte m_ucLadderWinCounter;							// 待开启神秘格子个数			
	public System.Collections.Generic.List<byte> m_aucMysteryIDs = new System.Collections.Generic.List<byte>();			/// 神秘条目ID
	public byte m_ucOpenMask;									/// 当前开启掩码	            1--第一个格子正在开
	public byte m_ucOpenIndex;									/// 当前正在开启的格子     当m_ucOpenMask非0才有效
	public uint m_uiOpenTime;									/// 当前格子开始计时的时戳   继续上次倒计时

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		m_ucLadderWinCounter = pack.GetByte();
		m_aucMysteryIDs.Clear();
		// This loop runs a fixed MAX_MYSTERYSLOT_COUNT times rather than using a count from the
		// packet, so changing the constant changes the wire layout the client expects.
		for (int i = 0; i < MAX_MYSTERYSLOT_COUNT; ++i)
		{
			m_aucMysteryIDs.Add(pack.GetByte());
		}

		// The open mask, index and start time come after the eight IDs; the existing field
		// comments treat index and time as meaningful only when the mask is nonzero.
		m_ucOpenMask = pack.GetByte();
		m_ucOpenIndex = pack.GetByte();
		m_uiOpenTime = pack.GetUInt();
	}
}

// 打开某个格子
public class C2SMsgReqStartOpenMystery : Wrapper
{
	public byte m_ucIndex;							/// 开启的格子索引

	public override void Serialize(Packet pack)
	{
		pack.PutByte(m_ucIndex);
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

public class S2CMsgResOpenMystery : Wrapper
{
	public byte m_ucResult;         /// 结果，0-成功  EOPMysteryResult_OpenCost--不够币 

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		m_ucResult = pack.GetByte();
	}
}

public class C2SMsgReqTakeMysteryReward : Wrapper
{
	public byte m_ucIndex;
	public byte m_ucForceOpen;

	public override void Serialize(Packet pack)
	{
		// Two single bytes: the slot index, then the force-open flag.
		pack.PutByte(m_ucIndex);
		pack.PutByte(m_ucForceOpen);
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

public class S2CMsgResTakeMysteryReward : Wrapper
{
	public byte m_ucResult; ///<  EOPMysteryResult_Completed 已领取
	public byte m_ucIndex;

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		m_ucResult = pack.GetByte();
		m_ucIndex = pack.GetByte();
	}
}

public class S2CMsgNtfNewMystery : Wrapper
{
	public byte m_ucNewOne;                                  ///< 新生成的条目
	public byte m_ucIndex;                                   ///< 条目格子序号，NewOne打开才使用
	public byte m_ucMysteryID;

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		// Three bytes in fixed order: new-item flag, slot index, mystery ID.
		m_ucNewOne = pack.GetByte();
		m_ucIndex = pack.GetByte();
		m_ucMysteryID = pack.GetByte();
	}
}

public class S2CMsgNtfOpeningMystery : Wrapper
{
	public byte m_ucIndex;                                  ///< 开启的格子索引 对应S2CMsgResGetMysteryList.paucMysteryIDs
	public uint m_uiOpenTime;                               ///< 该格子从0秒开始倒计时，当时间为0时该格子开启	
	public byte m_ucOpenMask;                               ///< 开启掩码，只有非0时才生效

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		m_ucIndex = pack.GetByte();
		m_uiOpenTime = pack.GetUInt();
		m_ucOpenMask = pack.GetByte();
	}
}

public class S2CMsgNtfDecsMysteryOpening : Wrapper
{
	public uint m_uiDecsSecs;                                       ///< 剩下多少秒
	public byte m_ucIndex;                                          ///< 开启的格子索引 对应S2CMsgResGetMysteryList.paucMysteryIDs
	public uint m_uiOpenTime;                                       ///< 该格子从0秒开始倒计时，当时间为0时该格子开启	
	public byte m_ucOpenMask;                                       ///< 开启掩码，只有非0时才生效

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		// Remaining seconds come first here, ahead of the same index, time and mask fields that
		// S2CMsgNtfOpeningMystery reads in that order.
		m_uiDecsSecs = pack.GetUInt();
		m_ucIndex = pack.GetByte();
		m_uiOpenTime = pack.GetUInt();
		m_ucOpenMask = pack.GetByte();
	}
}
