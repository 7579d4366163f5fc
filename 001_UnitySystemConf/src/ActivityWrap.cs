/*
 * Holds a player's activity counters and flags and converts them to and from a Packet, each field
 * as a fixed-width value in a fixed order. UnSerialize also fills the shared static list
 * SystemData.m_vecDarkHunt. It places each received entry into one of six slots, chosen by the
 * difficulty that CData_EctypeCfg reports for the entry's ectype ID. Constructing an ActivityWrap
 * replaces that list with six zeroed entries, so a new instance discards slot data an earlier read
 * stored. The array fields have fixed lengths that the read and write loops index directly, so
 * each array's size and its loop bound must change together.
 */
using System.Collections.Generic;
using UnitySystemConf;

class ActivityWrap : Wrapper
{
	public byte m_ucHandGoldCount;
	public byte m_ucDragonLairCount;
    public byte m_ucSignCount;
    public byte m_ucIsSign;
    public byte m_ucRetroactiveSignCount;
    /// <summary>
    /// The only 4-byte value among the leading sign-in fields; it is written with PutUInt and read
    /// with GetUInt.
    /// </summary>
    public uint m_uiIsReceiveSignDouble;
	
	public byte[] m_ucEveryday = new byte[4];
	public byte[] m_ucEveryweek = new byte[2];
    public byte m_ucEveryMonth;
	public byte[] m_ucForever = new byte[6];
	public byte[] m_ucSevenDay = new byte[7];
	// 成就记录
	public byte[] m_ucAchieveMentIndex1 = new byte[7];
	public byte[] m_ucAchieveMentIndex2 = new byte[7];
	public byte m_ucBuyFatigueCount;
	public byte m_ucBuyResEctypeCount;
	// 购买竞技场次数
	public byte m_ucBuyPvpCount;
	// 购买竞技场CD
	public byte m_ucBuyPvpCDCount;
	public int m_iAddGold;
	public int m_iMinusGold;
	public int m_iMinusFatigue;
    // 玩家池每日活跃度领取
    public byte m_ucTaskActivityAwardFlag;
    public byte m_ucCompleteTaskCount;
    /// <summary>
    /// Each element is a ushort read with GetUShort, twenty per packet.
    /// </summary>
    public ushort[] m_ucBusActFlag = new ushort[20];
    public byte m_ucReceiveFatigueFlag;
    public byte m_HistoryMaxProgress;
    public byte m_NowProgress;
    public byte m_YesterdayProgress;
    public byte m_ucIsBuyYdayCursadeReward;
    public byte m_ucCrusadeRestartNum; //征讨重置次数。获得征讨副本星数后，可获得此道具。此道具可使已通过的征讨副本重新开启
	/// <summary>
	/// Filled here from a counted list. BattleBeginWrap.UnSerialize also reaches it through
	/// SystemGlobal.m_activity and replaces it with exactly six values when a battle reply carries
	/// hero damage records.
	/// </summary>
	public List<uint> m_vecHurtBlood = new List<uint>();
	public byte m_ucCrusadeEctypeAwardFlag;
	public byte m_ucGiveKudoCnt;            //点赞次数
    public byte m_ucActShootTimes;          //射击活动的吐槽次数

	/// <summary>
	/// Every construction resets the shared dark hunt list (see InitDarkHunt), not just this
	/// instance's fields.
	/// </summary>
	public ActivityWrap()
	{
		InitDarkHunt();
	}

	public enum eDayFlagType
	{
		eDFT_SCard,
		eDFT_ACard,
	};
	
	public override void Serialize(Packet pack)
	{
		pack.PutByte(m_ucHandGoldCount);
		pack.PutByte(m_ucDragonLairCount);
        pack.PutByte(m_ucSignCount);
        pack.PutByte(m_ucIsSign);
        pack.PutByte(m_ucRetroactiveSignCount);
        pack.PutUInt(m_uiIsReceiveSignDouble);
		for (int i = 0; i < 4; i++)
		{
			pack.PutByte(m_ucEveryday[i]);
		}
		for (int i = 0; i < 2; i++)
		{
			pack.PutByte(m_ucEveryweek[i]);
		}
        // m_ucEveryMonth
        pack.PutByte(m_ucEveryMonth);

		for (int i = 0; i < 6; i++)
		{
			pack.PutByte(m_ucForever[i]);
		}
		for (int i = 0; i < 7; i++)
		{
			pack.PutByte(m_ucSevenDay[i]);
		}
		pack.PutInt(m_iAddGold);
		pack.PutInt(m_iMinusGold);
		pack.PutInt(m_iMinusFatigue);
		pack.PutByte(m_ucTaskActivityAwardFlag);
		pack.PutByte(m_ucCompleteTaskCount);
		pack.PutByte(m_ucReceiveFatigueFlag);
	}

	/// <summary>
	/// Builds a new list of six entries with ectype ID 0 and flag 0. UnSerialize can then assign
	/// slots 0 to 5 by index without growing the list.
	/// </summary>
	public void InitDarkHunt()
	{
		SystemData.m_vecDarkHunt = new List<SystemData.DarkHunt>();
		for (int i = 0; i < 6; i++)
		{
			SystemData.DarkHunt _DarkHunt = new SystemData.DarkHunt();
			_DarkHunt.uiEctypeID = 0;
			_DarkHunt.ucFlag = 0;
			SystemData.m_vecDarkHunt.Add(_DarkHunt);
		}
	}
	
	public override void UnSerialize(Packet pack)
	{
		m_ucHandGoldCount = pack.GetByte();
		m_ucDragonLairCount = pack.GetByte();
        m_ucSignCount = pack.GetByte();
        m_ucIsSign = pack.GetByte();
        m_ucRetroactiveSignCount = pack.GetByte();
        m_uiIsReceiveSignDouble = pack.GetUInt();
		// In the incoming layout, four purchase counters follow directly after the sign-in uint.
		m_ucBuyFatigueCount = pack.GetByte();
		m_ucBuyResEctypeCount = pack.GetByte();
		m_ucBuyPvpCount = pack.GetByte();
		m_ucBuyPvpCDCount = pack.GetByte();

		for (int i = 0; i < 4; i++)
		{
			m_ucEveryday[i] = pack.GetByte();
		}
		for (int i = 0; i < 2; i++)
		{
			m_ucEveryweek[i] = pack.GetByte();
		}
        // m_ucEveryMonth
        m_ucEveryMonth = pack.GetByte();

		for (int i = 0; i < 6; i++)
		{
			m_ucForever[i] = pack.GetByte();
		}
		for (int i = 0; i < 20; i++)
		{
			m_ucBusActFlag[i] = pack.GetUShort();
		}
		// Each of the seven passes reads three bytes, one per array, so the data arrives
		// interleaved by day: day 0's seven-day, achievement 1 and achievement 2 bytes, then day
		// 1's, and so on.
		for (int i = 0; i < 7; i++)
		{
			m_ucSevenDay[i] = pack.GetByte();
			m_ucAchieveMentIndex1[i] = pack.GetByte();
			m_ucAchieveMentIndex2[i] = pack.GetByte();
		}

		m_ucTaskActivityAwardFlag = pack.GetByte();
		m_ucCompleteTaskCount = pack.GetByte();
		m_ucReceiveFatigueFlag = pack.GetByte();

		// Recreates the six slots if the shared list was emptied; otherwise any slot this packet
		// does not name keeps its previous value.
		if (SystemData.m_vecDarkHunt.Count == 0)
		{
			InitDarkHunt();
		}
		ushort DarkHuntCount = pack.GetUShort();
		// These per-call counters decide which of the two Nightmare and two Hell slots an entry
		// takes.
		int m_iNightmareCount = 0;
		int m_iHellCount = 0;
		// Every entry consumes a flag byte and then a uint ID, even when it is not stored, which
		// keeps the read position aligned. An entry is dropped if its ID lookup reports an error
		// or its difficulty is none of the four below.
		for(ushort i = 0; i < DarkHuntCount; i++)
		{
			// DarkHunt is a struct, so each assignment below stores a copy in the list slot.
			SystemData.DarkHunt _DarkHunt;
			_DarkHunt.ucFlag = pack.GetByte();
			_DarkHunt.uiEctypeID = pack.GetUInt();
			CData_EctypeCfg_Element _EctypeItem = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID((int)_DarkHunt.uiEctypeID);
			if(!_EctypeItem.GetError())
			{
				// Slot map: Normal goes to 0 and Hard to 1. The first Nightmare goes to 2 and any
				// later one to 3; the first Hell goes to 4 and any later one to 5. Example:
				// Nightmare, Hell, Nightmare fills slots 2, 4 and 3, and a third Nightmare would
				// overwrite slot 3.
				switch(_EctypeItem.m_EctypeDifficulty)
				{
				case (byte)EctypeDifficulty.ECT_Normal:
					SystemData.m_vecDarkHunt[0] = _DarkHunt;
					break;
				case (byte)EctypeDifficulty.ECT_Hard:
					SystemData.m_vecDarkHunt[1] = _DarkHunt;
					break;
				case (byte)EctypeDifficulty.ECT_Nightmare:
					if(m_iNightmareCount == 0)
					{
						SystemData.m_vecDarkHunt[2] = _DarkHunt;
						m_iNightmareCount++;
					}
					else
					{
						SystemData.m_vecDarkHunt[3] = _DarkHunt;
					}
					break;
				case (byte)EctypeDifficulty.ECT_Hell:
					if(m_iHellCount == 0)
					{
						SystemData.m_vecDarkHunt[4] = _DarkHunt;
						m_iHellCount++;
					}
					else
					{
						SystemData.m_vecDarkHunt[5] = _DarkHunt;
					}
					break;
				}
			}
		}

		m_iAddGold = pack.GetInt();
		m_iMinusGold = pack.GetInt();
		m_iMinusFatigue = pack.GetInt();

		m_HistoryMaxProgress = pack.GetByte();
		m_NowProgress = pack.GetByte();
		m_YesterdayProgress = pack.GetByte();
		m_ucIsBuyYdayCursadeReward = pack.GetByte();
		m_ucCrusadeRestartNum = pack.GetByte();

		// A ushort count is followed by that many uint values, which are appended to
		// m_vecHurtBlood.
		ushort HurtBloodCount = pack.GetUShort();
		for(int i=0;i<HurtBloodCount;i++)
		{
			m_vecHurtBlood.Add(pack.GetUInt());
		}	
		m_ucCrusadeEctypeAwardFlag = pack.GetByte();
		m_ucGiveKudoCnt = pack.GetByte();
        m_ucActShootTimes = pack.GetByte();
	}
}
