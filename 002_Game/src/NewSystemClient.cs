/*
 * Message bodies for the Maelstrom, rank-match, hero-cheat, Nomanland and SpaceMaze exchanges,
 * each a Wrapper. Serialize writes a request and UnSerialize reads a reply, in the exact field
 * order the other side uses. Most replies fill their own fields, but the Nomanland info and
 * refresh replies write straight into the static UnitySystemConf.SystemData. The Nomanland rank
 * detail reply also stores the local player's position there. Variable parts are read as a count
 * followed by that many entries. Other sizes, such as the 64 Maelstrom records and the 4 treasure
 * counts, are fixed in code and must match the sender.
 */
using System.Collections.Generic;

internal class CSMsgReqMaelstromInfo : Wrapper
{
	public CSMsgReqMaelstromInfo()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}
}
internal class CSMsgResMaelstromInfo : Wrapper
{
	/// <summary>
	/// Each Maelstrom record carries this many star bytes, between its pass count and its reward
	/// byte.
	/// </summary>
	private const int ONE_MAELSTROM_BYTE = 3;

	private const int MAX_MAELSTROM_NUM = 64;

	public byte m_ucPassWorldCnt;

	public byte m_ucDayPassCnt;

	public byte m_ucDayBuyCnt;

	public CSMsgResMaelstromInfo.MaelstromBitInfo[] m_astBitInfo = new CSMsgResMaelstromInfo.MaelstromBitInfo[64];

	public CSMsgResMaelstromInfo()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		this.m_ucPassWorldCnt = pack.GetByte();
		this.m_ucDayPassCnt = pack.GetByte();
		this.m_ucDayBuyCnt = pack.GetByte();
		// The reply always holds 64 records of 5 bytes each (pass count, 3 stars, reward), which
		// is 320 bytes after the three leading count bytes. The loop bounds are the literals 64
		// and 3, so changing MAX_MAELSTROM_NUM or ONE_MAELSTROM_BYTE alone does not change the
		// layout read.
		for (int i = 0; i < 64; i++)
		{
			this.m_astBitInfo[i] = new CSMsgResMaelstromInfo.MaelstromBitInfo();
			this.m_astBitInfo[i].m_ucPassCnt = pack.GetByte();
			for (int j = 0; j < 3; j++)
			{
				this.m_astBitInfo[i].m_btMaelstromStar[j] = pack.GetByte();
			}
			this.m_astBitInfo[i].m_btMaelstromReward = pack.GetByte();
		}
	}

	public class MaelstromBitInfo
	{
		public byte m_ucPassCnt;

		/// <summary>
		/// The star array is allocated per record with room for exactly three bytes, which
		/// UnSerialize fills in order.
		/// </summary>
		public byte[] m_btMaelstromStar = new byte[3];

		public byte m_btMaelstromReward;
	}
}
internal class CSMsgReqBuyMaelstromCnt : Wrapper
{
	public CSMsgReqBuyMaelstromCnt()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}
}
internal class CSMsgResBuyMaelstromCnt : Wrapper
{
	public byte ucResult;

	public CSMsgResBuyMaelstromCnt()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		this.ucResult = pack.GetByte();
	}
}
internal class CSMsgRequestGetRankMatchNum : Wrapper
{
	public CSMsgRequestGetRankMatchNum()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}
}
internal class CSMsgResponseGetRankMatchNum : Wrapper
{
	public byte m_ucResult;

	public uint m_uiRankMatchNum;

	public byte m_ucFlag;

	public byte m_ucRank;

	public CSMsgResponseGetRankMatchNum()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		this.m_ucResult = pack.GetByte();
		this.m_uiRankMatchNum = pack.GetUInt();
		this.m_ucFlag = pack.GetByte();
		this.m_ucRank = pack.GetByte();
	}
}
internal class CSMsgReqUpHeroCheat : Wrapper
{
	public enum EnumUpCheatType
	{
		eUpSkill,
		eUpOrder
	}

	public byte m_ucUpType;

	public byte m_ucHeroID;

	public byte m_ucSkillID;

	public CSMsgReqUpHeroCheat()
	{
	}

	public override void Serialize(Packet pack)
	{
		pack.PutByte(this.m_ucUpType);
		pack.PutByte(this.m_ucHeroID);
		pack.PutByte(this.m_ucSkillID);
	}

	public override void UnSerialize(Packet pack)
	{
	}
}
internal class CSMsgResUpHeroCheat : Wrapper
{
	public enum EnumUpHeroCheatRes
	{
		eUHCR_SUCCESS
	}

	public byte m_ucRes;

	public byte m_ucIsSkill;

	public byte m_ucHeroID;

	public byte m_ucSkillID;

	public byte m_ucLevel;

	public CSMsgResUpHeroCheat()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		this.m_ucRes = pack.GetByte();
		this.m_ucIsSkill = pack.GetByte();
		this.m_ucHeroID = pack.GetByte();
		this.m_ucSkillID = pack.GetByte();
		this.m_ucLevel = pack.GetByte();
	}
}
internal class CSMsgReqCancelHeroCheat : Wrapper
{
	public byte m_ucHeroID;

	public byte m_ucSkillID;

	public CSMsgReqCancelHeroCheat()
	{
	}

	public override void Serialize(Packet pack)
	{
		pack.PutByte(this.m_ucHeroID);
		pack.PutByte(this.m_ucSkillID);
	}

	public override void UnSerialize(Packet pack)
	{
	}
}
internal class CSMsgResCancelHeroCheat : Wrapper
{
	public enum EnumCancelHeroCheatRes
	{
		eCHCR_SUCCESS
	}

	public byte m_ucRes;

	public byte m_ucHeroID;

	public byte m_ucSkillID;

	public CSMsgResCancelHeroCheat()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		this.m_ucRes = pack.GetByte();
		this.m_ucHeroID = pack.GetByte();
		this.m_ucSkillID = pack.GetByte();
	}
}
internal class C2SMsgReqNomanlandInfo : Wrapper
{
	public C2SMsgReqNomanlandInfo()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}
}
internal class S2CMsgResNomanlandInfo : Wrapper
{
	public S2CMsgResNomanlandInfo()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		// This reply has no fields of its own. Every value goes into the static
		// UnitySystemConf.SystemData, so reading it overwrites that shared state.
		UnitySystemConf.SystemData.m_ucNoManLandEnterTimes = pack.GetByte();
		UnitySystemConf.SystemData.m_uiNoManLandRefreshTimes = pack.GetUInt();
		UnitySystemConf.SystemData.m_ucNoManLandBuyTime = pack.GetByte();
		UnitySystemConf.SystemData.m_uiNoManLandScore = pack.GetUInt();
		int i = 0;
		// At most three entries are read, and fewer if SystemData.m_NomanlandEctypeInfo is
		// shorter. NomanlandEctypeInfo.SerializeInfo parses each one into a new object that
		// replaces the slot.
		while (i < 3 && i < UnitySystemConf.SystemData.m_NomanlandEctypeInfo.Length)
		{
			UnitySystemConf.SystemData.NomanlandEctypeInfo nomanlandEctypeInfo = new UnitySystemConf.SystemData.NomanlandEctypeInfo();
			nomanlandEctypeInfo.SerializeInfo(pack);
			UnitySystemConf.SystemData.m_NomanlandEctypeInfo[i] = nomanlandEctypeInfo;
			i++;
		}
	}
}
internal class C2SMsgReqNomanlandRefresh : Wrapper
{
	public C2SMsgReqNomanlandRefresh()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}
}
internal class S2CMsgResNomanlandRefresh : Wrapper
{
	public S2CMsgResNomanlandRefresh()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		// The refresh reply carries only the entry list, parsed the same way as the tail of the
		// info reply.
		int i = 0;
		while (i < 3 && i < UnitySystemConf.SystemData.m_NomanlandEctypeInfo.Length)
		{
			UnitySystemConf.SystemData.NomanlandEctypeInfo nomanlandEctypeInfo = new UnitySystemConf.SystemData.NomanlandEctypeInfo();
			nomanlandEctypeInfo.SerializeInfo(pack);
			UnitySystemConf.SystemData.m_NomanlandEctypeInfo[i] = nomanlandEctypeInfo;
			i++;
		}
	}
}
internal class C2SMsgReqNomanlandBuyTimes : Wrapper
{
	public C2SMsgReqNomanlandBuyTimes()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}
}
internal class S2CMsgResNomanlandBuyTimes : Wrapper
{
	public S2CMsgResNomanlandBuyTimes()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}
}
internal class CC2SMsgResMomanlandRankBase : Wrapper
{
	public byte m_usRank;

	public Dictionary<int, NomanlandScoreBaseInfo> m_Infos;

	public CC2SMsgResMomanlandRankBase()
	{
		this.m_Infos = new Dictionary<int, NomanlandScoreBaseInfo>();
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		// The first byte is consumed only to reach the entry count that follows it.
		byte b = pack.GetByte();
		byte b2 = pack.GetByte();
		// Entries are keyed by their 1-based position in the packet, so a count of 3 yields keys
		// 1, 2 and 3.
		for (int i = 1; i <= (int)b2; i++)
		{
			NomanlandScoreBaseInfo nomanlandScoreBaseInfo = new NomanlandScoreBaseInfo();
			nomanlandScoreBaseInfo.SerializeInfo(pack);
			this.m_Infos.Add(i, nomanlandScoreBaseInfo);
		}
	}
}
internal class CC2SMsgResMomanlandRankDetail : Wrapper
{
	public Dictionary<int, PoolNomanlandScoreTop> m_Infos;

	public CC2SMsgResMomanlandRankDetail()
	{
		this.m_Infos = new Dictionary<int, PoolNomanlandScoreTop>();
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		byte b = pack.GetByte();
		for (int i = 1; i <= (int)b; i++)
		{
			NomanlandScoreBaseInfo nomanlandScoreBaseInfo = new NomanlandScoreBaseInfo();
			nomanlandScoreBaseInfo.SerializeInfo(pack);
			// When an entry belongs to the local account (SystemData.uID), its 1-based position is
			// stored in SystemData.m_iRankTempNO. If no entry matches, that value is left as it
			// was.
			if (nomanlandScoreBaseInfo.m_uiAccountID == UnitySystemConf.SystemData.uID)
			{
				UnitySystemConf.SystemData.m_iRankTempNO = i;
			}
			PoolNomanlandScoreTop poolNomanlandScoreTop = new PoolNomanlandScoreTop();
			// Each entry is its base info followed by the extra data that
			// PoolNomanlandScoreTop.SerializeInfo reads. The base info is parsed first and handed
			// over before that call.
			poolNomanlandScoreTop.m_BaseInfo = nomanlandScoreBaseInfo;
			poolNomanlandScoreTop.SerializeInfo(pack);
			this.m_Infos.Add(i, poolNomanlandScoreTop);
		}
	}
}
internal class C2SMsgReqNomanlandRank : Wrapper
{
	public bool m_bBaseInfo;

	public C2SMsgReqNomanlandRank()
	{
	}

	public override void Serialize(Packet pack)
	{
		pack.PutBool(this.m_bBaseInfo);
	}

	public override void UnSerialize(Packet pack)
	{
	}
}
public class SpaceMazeMapBlock
{
	public enum EnumSpaceMazeBlockCategory
	{
		eSMBTC_Fog,
		eSMBTC_Dug,
		eSMBTC_ExploredNormal,
		eSMBTC_ExploredTreasure,
		eSMBTC_ExploredMonster,
		eSMBTC_ExploredMystery,
		eSMBTC_ExploredFountain,
		eSMBTC_LightedNormal,
		eSMBTC_LightedTreasure,
		eSMBTC_LightedMonster,
		eSMBTC_LightedMystery,
		eSMBTC_LightedFountain,
		eSMBTC_End
	}

	public byte m_ucValue;

	/// <summary>
	/// Despite the name, this reads: it takes one byte from the packet into m_ucValue.
	/// </summary>
	public void Serialize(Packet pack)
	{
		this.m_ucValue = pack.GetByte();
	}
}
internal class C2SMsgReqSpaceMazeMap : Wrapper
{
	public C2SMsgReqSpaceMazeMap()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}
}
internal class S2CMsgResSpaceMazeMap : Wrapper
{
	public static int MAX_SPACEMAZE_MAP_ROW = 60;

	public static int MAX_SPACEMAZE_MAP_COL = 40;

	/// <summary>
	/// 60 rows by 40 columns gives 2400. Static fields are assigned in declaration order, so ROW
	/// and COL must stay above this line or the product is taken from zeros.
	/// </summary>
	public static int MAX_SPACEMAZE_MAP_BLOCK_NUM = S2CMsgResSpaceMazeMap.MAX_SPACEMAZE_MAP_ROW * S2CMsgResSpaceMazeMap.MAX_SPACEMAZE_MAP_COL;

	public static int MAX_SPACEMAZE_TREASURE_QUALITY_NUM = 4;

	public static int MAX_SPACEMAZE_MONSTER_QUALITY_NUM = 1;

	public byte m_ucMazeQuality;

	public uint m_uiEndTime;

	public ushort m_usMapIdxAttacking;

	public ushort m_usMapBlockSize;

	public byte m_ucRestLights;

	public byte m_ucRestRevivals;

	public byte m_ucRestHPRecoveries;

	public byte m_ucRestAdjugements;

	public ushort m_usMapIdxLastDig;

	public List<byte> m_vecAreaEndRows = new List<byte>();

	public List<ushort> m_vecRestTreasures = new List<ushort>();

	public List<ushort> m_vecMonsterLostHPProportions = new List<ushort>();

	public Dictionary<byte, ushort> m_mapHeroLostHPProportions = new Dictionary<byte, ushort>();

	public Dictionary<int, SpaceMazeMapBlock> m_astMapBlocks = new Dictionary<int, SpaceMazeMapBlock>();

	public Dictionary<ushort, uint> m_mapMontsersExplored = new Dictionary<ushort, uint>();

	public S2CMsgResSpaceMazeMap()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		// The layout starts with a ushort count and that many area end-row bytes, then the maze
		// quality byte, 4 ushort treasure counts and a uint end time. The rest follows only when
		// the end time is nonzero.
		ushort uShort = pack.GetUShort();
		for (int i = 0; i < (int)uShort; i++)
		{
			this.m_vecAreaEndRows.Add(pack.GetByte());
		}
		this.m_ucMazeQuality = pack.GetByte();
		for (int j = 0; j < S2CMsgResSpaceMazeMap.MAX_SPACEMAZE_TREASURE_QUALITY_NUM; j++)
		{
			this.m_vecRestTreasures.Add(pack.GetUShort());
		}
		this.m_uiEndTime = pack.GetUInt();
		// An end time of 0 ends the body here, leaving every later field, list and map at its
		// default or earlier value.
		if (this.m_uiEndTime == 0u)
		{
			return;
		}
		this.m_usMapIdxAttacking = pack.GetUShort();
		// An attacking index of 65535 (ushort.MaxValue) means no monster HP-proportion list
		// follows. Any other value is followed by a ushort count and that many ushort values.
		if (this.m_usMapIdxAttacking != 65535)
		{
			uShort = pack.GetUShort();
			for (int k = 0; k < (int)uShort; k++)
			{
				this.m_vecMonsterLostHPProportions.Add(pack.GetUShort());
			}
		}
		uShort = pack.GetUShort();
		for (int l = 0; l < (int)uShort; l++)
		{
			byte key = pack.GetByte();
			ushort value = pack.GetUShort();
			// A repeated hero key keeps its first value, but the entry is still fully read so the
			// stream stays aligned.
			if (!this.m_mapHeroLostHPProportions.ContainsKey(key))
			{
				this.m_mapHeroLostHPProportions.Add(key, value);
			}
		}
		this.m_usMapBlockSize = pack.GetUShort();
		// Blocks are keyed by position, one byte each; a size of 2400 gives keys 0 to 2399.
		for (int m = 0; m < (int)this.m_usMapBlockSize; m++)
		{
			SpaceMazeMapBlock spaceMazeMapBlock = new SpaceMazeMapBlock();
			spaceMazeMapBlock.Serialize(pack);
			this.m_astMapBlocks.Add(m, spaceMazeMapBlock);
		}
		uShort = pack.GetUShort();
		for (int n = 0; n < (int)uShort; n++)
		{
			ushort key2 = pack.GetUShort();
			uint value2 = pack.GetUInt();
			// A repeated monster key keeps its first value, while its bytes are still consumed.
			if (!this.m_mapMontsersExplored.ContainsKey(key2))
			{
				this.m_mapMontsersExplored.Add(key2, value2);
			}
		}
		// These five trailing values are read only on the nonzero end-time path.
		this.m_ucRestLights = pack.GetByte();
		this.m_ucRestRevivals = pack.GetByte();
		this.m_ucRestHPRecoveries = pack.GetByte();
		this.m_ucRestAdjugements = pack.GetByte();
		this.m_usMapIdxLastDig = pack.GetUShort();
	}
}
internal class C2SMsgReqSpaceMazeRefresh : Wrapper
{
	public C2SMsgReqSpaceMazeRefresh()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}
}
internal class S2CMsgResSpaceMazeRefresh : Wrapper
{
	public byte m_ucMazeQuality;

	/// <summary>
	/// Exactly MAX_SPACEMAZE_TREASURE_QUALITY_NUM (4) ushort treasure counts follow, the same fixed
	/// count as in the map reply.
	/// </summary>
	public List<ushort> m_ausTotalTreasures = new List<ushort>();

	public S2CMsgResSpaceMazeRefresh()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		this.m_ucMazeQuality = pack.GetByte();
		for (int i = 0; i < S2CMsgResSpaceMazeMap.MAX_SPACEMAZE_TREASURE_QUALITY_NUM; i++)
		{
			this.m_ausTotalTreasures.Add(pack.GetUShort());
		}
	}
}
internal class C2SMsgReqSpaceMazeStart : Wrapper
{
	public List<byte> m_vecHeroIDs = new List<byte>();

	public C2SMsgReqSpaceMazeStart()
	{
	}

	public override void Serialize(Packet pack)
	{
		// Hero IDs are sent as a ushort count followed by one byte per hero.
		pack.PutUShort((ushort)this.m_vecHeroIDs.Count);
		for (int i = 0; i < this.m_vecHeroIDs.Count; i++)
		{
			pack.PutByte(this.m_vecHeroIDs[i]);
		}
	}

	public override void UnSerialize(Packet pack)
	{
	}
}
internal class S2CMsgResSpaceMazeStart : Wrapper
{
	public uint m_uiEndTime;

	public ushort m_usMapIdxStart;

	public byte m_ucRestLights;

	public byte m_ucRestRevivals;

	public byte m_ucRestHPRecoveries;

	public byte m_ucRestAdjudgements;

	public ushort m_usMapIdxLastDig;

	public Dictionary<int, SpaceMazeMapBlock> m_mapMapBlocksExplored = new Dictionary<int, SpaceMazeMapBlock>();

	public Dictionary<ushort, uint> m_mapMontsersExplored = new Dictionary<ushort, uint>();

	public S2CMsgResSpaceMazeStart()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		ushort uShort = 0;
		this.m_uiEndTime = pack.GetUInt();
		this.m_usMapIdxStart = pack.GetUShort();
		uShort = pack.GetUShort();
		for (int i = 0; i < (int)uShort; i++)
		{
			// Unlike the map reply, each explored block carries its own ushort map index as its
			// key ahead of the block byte.
			ushort key = pack.GetUShort();
			SpaceMazeMapBlock spaceMazeMapBlock = new SpaceMazeMapBlock();
			spaceMazeMapBlock.Serialize(pack);
			this.m_mapMapBlocksExplored.Add((int)key, spaceMazeMapBlock);
		}
		uShort = pack.GetUShort();
		for (int j = 0; j < (int)uShort; j++)
		{
			ushort key2 = pack.GetUShort();
			uint value = pack.GetUInt();
			// A repeated monster key keeps its first value, and the entry is still read in full.
			if (!this.m_mapMontsersExplored.ContainsKey(key2))
			{
				this.m_mapMontsersExplored.Add(key2, value);
			}
		}
		this.m_ucRestLights = pack.GetByte();
		this.m_ucRestRevivals = pack.GetByte();
		this.m_ucRestHPRecoveries = pack.GetByte();
		this.m_ucRestAdjudgements = pack.GetByte();
		this.m_usMapIdxLastDig = pack.GetUShort();
	}
}
