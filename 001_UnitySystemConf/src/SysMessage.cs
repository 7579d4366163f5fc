/// <summary>
/// Ladder-mode packets: requests for battle and season records, ladder info, matching, battle start
/// and end, and defence rewards. The record replies clear and refill the shared lists in
/// UnitySystemConf.SystemData instead of fields of their own. The match reply unpacks the opponent
/// straight into the shared enemy data, so readers of that state see the update once UnSerialize
/// returns. Other replies read fixed-order fields into their own members. The battle-end request
/// carries the result, the chosen heroes, the gun and a verification block packed by
/// ClientVerifyInfo.
/// </summary>
public class C2SMsgReqLadderBattleRecord : Wrapper
{
	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

public class CCSMsgResLadderBattleRecord : Wrapper
{
	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		UnitySystemConf.SystemData.m_vecBattleRecords.Clear();
		// A two-byte record count, then that many records, each decoded by
		// LadderBattleRecordClient; a zero count leaves the shared list empty.
		ushort ucNum = pack.GetUShort();
		for (int i = 0; i < ucNum; ++i)
		{
			UnitySystemConf.SystemData.LadderBattleRecordClient stRecord = new UnitySystemConf.SystemData.LadderBattleRecordClient();
			stRecord.UnSerialize(pack);
			UnitySystemConf.SystemData.m_vecBattleRecords.Add(stRecord);
		}
	}
}

public class C2SReqLadderSeasonRecord : Wrapper
{
	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

class CCSMsgResLadderSeasonRecord : Wrapper
{
	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		UnitySystemConf.SystemData.m_vecSeasonRecords.Clear();
		// Same pattern as battle records, but filling the shared season list.
		ushort ucNum = pack.GetUShort();
		for (int i = 0; i < ucNum; ++i)
		{
			UnitySystemConf.SystemData.LadderSeasonRecordClient stRecord = new UnitySystemConf.SystemData.LadderSeasonRecordClient();
			stRecord.UnSerialize(pack);
			UnitySystemConf.SystemData.m_vecSeasonRecords.Add(stRecord);
		}
	}
}

public class C2SMsgReqLadderInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

class S2CMsgResLadderInfo : Wrapper
{
    public ushort m_usSeasonNo;                             // 第几赛季
    public uint m_uiScore;                                  // 当前积分
    public byte m_ucLadderIndex;                            // 当前所在的天梯段位
    public byte m_ucHistoryLadderIndex;                     // 历史天梯段位
    public uint m_uiRank;                                   // 当前Rank名次
    public byte m_ucHistoryRankPoolIndex;                   // 历史名次所在的Rank段位
    public uint m_uiHistoryRank;                            // 历史名次
    public uint m_uiTotalBattleNum;
    public uint m_uiWinNum;                                 // 胜场
    public uint m_uiWinStreakNum;                           // 当前连胜 负场清零
    public byte m_uiFirstWinDaily;                          // 今日首胜开启
    public byte m_ucExamStatus;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Fields are read in wire order; inserting or moving one shifts every later field.
        m_usSeasonNo = pack.GetUShort();
        m_uiScore = pack.GetUInt();
        m_ucLadderIndex = pack.GetByte();
        m_ucHistoryLadderIndex = pack.GetByte();
        m_uiRank = pack.GetUInt();
        m_ucHistoryRankPoolIndex = pack.GetByte();
        m_uiHistoryRank = pack.GetUInt();
        m_uiTotalBattleNum = pack.GetUInt();
        m_uiWinNum = pack.GetUInt();
        m_uiWinStreakNum = pack.GetUInt();
        m_uiFirstWinDaily = pack.GetByte();
        m_ucExamStatus = pack.GetByte();
    }
}

public class C2SMsgReqLadderMatch : Wrapper
{
	public byte m_ucType; // EMatchType
	public uint m_uiExaminerID; // 当m_ucType为EMT_PLACEBOARD，其他时无效
	public uint m_uiBattleRecordID; // 当m_ucType为EMT_REVENGE，其他时无效

	public override void Serialize(Packet pack)
	{
		// All three fields are always written, whatever the match type, so the two IDs are sent
		// even when the type does not use them.
		pack.PutByte(m_ucType);
		pack.PutUInt(m_uiExaminerID);
		pack.PutUInt(m_uiBattleRecordID);
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

class S2CMsgResLadderMatch : Wrapper
{
	public byte m_ucType;
	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		m_ucType = pack.GetByte();
        // The opponent data that follows the type byte is decoded by the shared enemy object's
        // unPack, which takes the packet by reference.
        UnitySystemConf.SystemData.s_AccountDB_PVP_Enemy.unPack(ref pack);
    }
}

public class C2SMsgReqLadderBattleBegin : Wrapper
{
	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

public class S2CMsgResLadderBattleBegin : Wrapper
{
	public byte m_ucRes; // EBattleBeginRes
	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		m_ucRes = pack.GetByte();
	}
}

public class CCSMsgReqLadderBattleEnd : Wrapper
{
	public byte m_ucWin;
	public byte m_ucHeroNum;
	public byte[] m_arrHeros;
	public byte m_ucGunID;
	public ClientVerifyInfo verifyinfo;

	public override void Serialize(Packet pack)
	{
		pack.PutByte(m_ucWin);
		pack.PutByte(m_ucHeroNum);
        // m_arrHeros must hold at least m_ucHeroNum entries. The count byte goes first so the
        // reader knows how many hero bytes follow.
        for (byte i = 0; i < m_ucHeroNum; ++i)
        {
            pack.PutByte(m_arrHeros[i]);
        }
		pack.PutByte(m_ucGunID);
        // verifyinfo must be set before Serialize is called; its block goes last, after the gun
        // ID.
        verifyinfo.Pack(ref pack);
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

public class S2CMsgResLadderBattleEnd : Wrapper
{
	public byte m_ucType; // EMatchType 该值表示选择对手栏，直到打完当前比赛，该值都不会改变
	public byte m_ucWin;
	public uint m_uiScore;
	public byte m_ucLadderIndex;
	public byte m_ucHistoryLadderIndex;
	public uint m_uiRank;
	public byte m_ucHistoryRankPoolIndex;
	public uint m_uiHistoryRankInPool;
	public uint m_uiTotalBattleNum;
	public uint m_uiWinNum;
	public uint m_uiWinStreakNum;

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		// Fields from score through win streak follow the same order as S2CMsgResLadderInfo. This
		// reply is prefixed by type and win bytes and has no season, daily first-win or exam
		// status.
		m_ucType = pack.GetByte();
		m_ucWin = pack.GetByte();
		m_uiScore = pack.GetUInt();
		m_ucLadderIndex = pack.GetByte();
		m_ucHistoryLadderIndex = pack.GetByte();
		m_uiRank = pack.GetUInt();
		m_ucHistoryRankPoolIndex = pack.GetByte();
		m_uiHistoryRankInPool = pack.GetUInt();
		m_uiTotalBattleNum = pack.GetUInt();
		m_uiWinNum = pack.GetUInt();
		m_uiWinStreakNum = pack.GetUInt();
	}
}

public class C2SReqLadderDefenceInfo : Wrapper
{
	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

public class CCSMsgResLadderDefenceInfo : Wrapper
{
	public ushort m_usWinNum;
	public System.Collections.Generic.Dictionary<int, int> m_vecReward = new System.Collections.Generic.Dictionary<int, int>();

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		// The win count comes first, then a two-byte count of reward pairs. Each pair is a
		// two-byte ID widened to int and a signed four-byte amount.
		m_usWinNum = pack.GetUShort();
		ushort ucNum = pack.GetUShort();
		for (int i = 0; i < ucNum; ++i)
		{
			int iID = pack.GetUShort();
			int iCount = pack.GetInt();
			// A repeated ID adds its amount to the running total: pairs (7,10) then (7,5) leave 7
			// mapped to 15. The dictionary is not cleared first, so a reused instance keeps
			// accumulating.
			if (m_vecReward.ContainsKey(iID))
			{
				m_vecReward[iID] += iCount;
			}
			else
			{
				m_vecReward.Add(iID, iCount);
			}
		}
	}
}

public class C2SMsgReqLadderSeasonReward : Wrapper
{
	/// <summary>
	/// Sends no payload fields.
	/// </summary>
	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}
}
