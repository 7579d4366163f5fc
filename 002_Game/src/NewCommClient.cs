/*
 * Message bodies for the Final exchanges, each a Wrapper subclass. Serialize writes what a request
 * sends, and UnSerialize reads what a response or notification carries, in the exact order the
 * other side uses. Classes with both methods empty carry no body. Only the end report and the rank
 * query write bytes; the other classes with fields only read. Group names arrive as fixed-width
 * blocks of ClientComm.m_MAXNAMELENGTH bytes decoded as UTF-8, and hero lists travel as a count
 * byte followed by that many IDs.
 */
using System.Text;

internal class CCSMsgResponseFinalUsedHero : Wrapper
{
	public byte m_ucHeroNum;

	public byte[] m_auHeroID;

	public CCSMsgResponseFinalUsedHero()
	{
		// The buffer is sized once for 100 IDs. UnSerialize fills only the first m_ucHeroNum slots
		// and leaves the rest as they were.
		this.m_auHeroID = new byte[100];
	}

	public override void UnSerialize(Packet pack)
	{
		this.m_ucHeroNum = pack.GetByte();
		// The count byte alone decides how many IDs are read. A count of 0 reads none and leaves
		// m_auHeroID unchanged.
		for (int i = 0; i < (int)this.m_ucHeroNum; i++)
		{
			this.m_auHeroID[i] = pack.GetByte();
		}
	}

	public override void Serialize(Packet pack)
	{
	}
}
internal class CCSMsgRequestFinalEndVF : Wrapper
{
	public byte m_ucWin;

	public byte[] m_vecHeroID;

	public ClientVerifyInfo verifyinfo;

	public CCSMsgRequestFinalEndVF()
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}

	public override void Serialize(Packet pack)
	{
		pack.PutByte(this.m_ucWin);
		// The hero count goes out as a single byte ahead of the IDs. m_vecHeroID must be assigned
		// before Serialize, because its Length is read here.
		pack.PutByte((byte)this.m_vecHeroID.Length);
		pack.PutBytes(this.m_vecHeroID);
		// The verification info is appended last, after the hero IDs, by its own Pack method,
		// which receives the packet by reference.
		this.verifyinfo.Pack(ref pack);
	}
}
internal class CSMsgResFinalEnd : Wrapper
{
	public enum enumGroupFinalEnd
	{
		eGFE_Unknown,
		eGFE_Win,
		eGFE_Failed
	}

	public byte m_ucWin;

	public CSMsgResFinalEnd()
	{
	}

	public override void UnSerialize(Packet pack)
	{
		this.m_ucWin = pack.GetByte();
	}

	public override void Serialize(Packet pack)
	{
	}
}
internal class CSMsgReqFinalOppoGroup : Wrapper
{
	public CSMsgReqFinalOppoGroup()
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}

	public override void Serialize(Packet pack)
	{
	}
}
public class CSMsgResFinalOppoGroup : Wrapper
{
	public byte m_ucFinalType;

	public byte m_ucStage;

	public uint m_uiPoint;

	public byte m_ucIndex;

	public uint m_uiOppoGroupID;

	public uint m_uiOppoPoint;

	public byte m_ucOppoIndex;

	public string m_szOppoGroupName;

	public CSMsgResFinalOppoGroup()
	{
	}

	public override void UnSerialize(Packet pack)
	{
		this.m_ucFinalType = pack.GetByte();
		this.m_ucStage = pack.GetByte();
		this.m_uiPoint = pack.GetUInt();
		this.m_ucIndex = pack.GetByte();
		this.m_uiOppoGroupID = pack.GetUInt();
		this.m_uiOppoPoint = pack.GetUInt();
		this.m_ucOppoIndex = pack.GetByte();
		// The name is a fixed-width block: a buffer of ClientComm.m_MAXNAMELENGTH bytes is filled
		// from the packet and decoded as UTF-8 over its full length. The string is therefore not
		// cut at the first zero byte.
		byte[] array = new byte[ClientComm.m_MAXNAMELENGTH];
		array = pack.GetBytes(array);
		this.m_szOppoGroupName = Encoding.UTF8.GetString(array, 0, ClientComm.m_MAXNAMELENGTH);
	}

	public override void Serialize(Packet pack)
	{
	}
}
public class CSMsgNotifyFinalPosStatus : Wrapper
{
	public uint m_uiGroupID;

	public byte m_ucAreaIndex;

	public byte m_ucPosIndex;

	public byte m_ucStatus;

	public uint m_uiPointChange;

	public uint m_uiPoint;

	public CSMsgNotifyFinalPosStatus()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		this.m_uiGroupID = pack.GetUInt();
		this.m_ucAreaIndex = pack.GetByte();
		this.m_ucPosIndex = pack.GetByte();
		this.m_ucStatus = pack.GetByte();
		this.m_uiPointChange = pack.GetUInt();
		this.m_uiPoint = pack.GetUInt();
	}
}
internal class CSMsgNotifyFinalDispRole : Wrapper
{
	public uint m_uiDispAccountID;

	public byte m_ucAreaIndex;

	public byte m_ucPosIndex;

	public CSMsgNotifyFinalDispRole()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		this.m_uiDispAccountID = pack.GetUInt();
		this.m_ucAreaIndex = pack.GetByte();
		this.m_ucPosIndex = pack.GetByte();
	}
}
internal class CSMsgNotifyFinalDispPower : Wrapper
{
	public uint m_uiDispPower;

	public byte m_ucAreaIndex;

	public CSMsgNotifyFinalDispPower()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		this.m_uiDispPower = pack.GetUInt();
		this.m_ucAreaIndex = pack.GetByte();
	}
}
internal class CSMsgNotifyFinalDispTeam : Wrapper
{
	public uint m_uiAccountID;

	public byte m_ucTeamID;

	public byte m_ucAreaIndex;

	public byte m_ucPosIndex;

	public CSMsgNotifyFinalDispTeam()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		this.m_uiAccountID = pack.GetUInt();
		this.m_ucTeamID = pack.GetByte();
		this.m_ucAreaIndex = pack.GetByte();
		this.m_ucPosIndex = pack.GetByte();
	}
}
internal class CSMsgNotifyFinalKeyDispTeam : Wrapper
{
	public byte m_ucResult;

	public CSMsgNotifyFinalKeyDispTeam()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		this.m_ucResult = pack.GetByte();
	}
}
internal class CSMsgNotifyFinalCancelTeam : Wrapper
{
	public uint m_uiAccountID;

	public byte m_ucTeamID;

	public byte m_ucAreaIndex;

	public byte m_ucPosIndex;

	public CSMsgNotifyFinalCancelTeam()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		this.m_uiAccountID = pack.GetUInt();
		this.m_ucTeamID = pack.GetByte();
		this.m_ucAreaIndex = pack.GetByte();
		this.m_ucPosIndex = pack.GetByte();
	}
}
internal class CSMsgReqFinalRank : Wrapper
{
	public byte m_ucType;

	public CSMsgReqFinalRank()
	{
	}

	public override void Serialize(Packet pack)
	{
		pack.PutByte(this.m_ucType);
	}

	public override void UnSerialize(Packet pack)
	{
	}
}
internal class CSMsgResFinalRank : Wrapper
{
	public class FinalUnionInfo
	{
		public uint m_gId;

		/// <summary>
		/// m_name starts empty, not null.
		/// </summary>
		public string m_name = string.Empty;
	}

	public byte m_ucType;

	/// <summary>
	/// Both rank arrays hold exactly four entries, and each slot stays null until UnSerialize
	/// creates it.
	/// </summary>
	public CSMsgResFinalRank.FinalUnionInfo[] m_uiBeforeRank = new CSMsgResFinalRank.FinalUnionInfo[4];

	public CSMsgResFinalRank.FinalUnionInfo[] m_uiAfterRank = new CSMsgResFinalRank.FinalUnionInfo[4];

	public CSMsgResFinalRank()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		this.m_ucType = pack.GetByte();
		// The body is the type byte, then four before-rank entries, then four after-rank entries.
		// Each entry is a uint ID followed by a fixed-width UTF-8 name, and the entry counts are
		// fixed here rather than read from the packet.
		for (int i = 0; i < 4; i++)
		{
			this.m_uiBeforeRank[i] = new CSMsgResFinalRank.FinalUnionInfo();
			this.m_uiBeforeRank[i].m_gId = pack.GetUInt();
			byte[] array = new byte[ClientComm.m_MAXNAMELENGTH];
			array = pack.GetBytes(array);
			this.m_uiBeforeRank[i].m_name = Encoding.UTF8.GetString(array, 0, ClientComm.m_MAXNAMELENGTH);
		}
		for (int j = 0; j < 4; j++)
		{
			this.m_uiAfterRank[j] = new CSMsgResFinalRank.FinalUnionInfo();
			this.m_uiAfterRank[j].m_gId = pack.GetUInt();
			byte[] array2 = new byte[ClientComm.m_MAXNAMELENGTH];
			array2 = pack.GetBytes(array2);
			this.m_uiAfterRank[j].m_name = Encoding.UTF8.GetString(array2, 0, ClientComm.m_MAXNAMELENGTH);
		}
	}
}
internal class CSMsgReqFinalOpenFlag : Wrapper
{
	public CSMsgReqFinalOpenFlag()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}
}
internal class CSMsgResFinalOpenFlag : Wrapper
{
	public byte m_ucOpenFlag;

	public CSMsgResFinalOpenFlag()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		this.m_ucOpenFlag = pack.GetByte();
	}
}
