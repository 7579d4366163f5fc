/// <summary>
/// Reads world map state from a packet: the map type and a flag come first, and the flag decides
/// whether the award bytes and the normal and elite pass lists follow. The castle ID and the box ID
/// list are read in every case, after that optional block. Serialize writes nothing in either
/// class.
/// </summary>
internal class WorldMapWrap : Wrapper
{
	//地图状态位
	public byte[] m_vecPassData;
	public PassInfo[] m_vecElitePassData;
	//可翻地图状态位
	public uint[] m_vecBoxID;
	//星级奖励
	public byte m_ucAward;
	public byte m_ucEliteAward;
	//主城ID
	public int m_uiCasleID;
	public byte m_ucMapType;
	public bool m_bIsSendMapData;

	public override void Serialize(Packet pack)
	{

	}
	public override void UnSerialize(Packet pack)
	{
		m_ucMapType = pack.GetByte();
		m_bIsSendMapData = pack.GetBool();
		// When the flag is false, the award bytes and both pass arrays keep whatever values an
		// earlier read left in them.
		if (m_bIsSendMapData)
		{
			m_ucAward = pack.GetByte();
			m_ucEliteAward = pack.GetByte();
			m_vecPassData = new byte[pack.GetShort()];
			for (int i = 0; i < m_vecPassData.Length; i++)
			{
				m_vecPassData[i] = pack.GetByte();
			}
			m_vecElitePassData = new PassInfo[pack.GetShort()];
			for (int i = 0; i < m_vecElitePassData.Length; i++)
			{
				PassInfo passInfo = new PassInfo();
				passInfo.UnSerialize(pack);
				m_vecElitePassData[i] = passInfo;
			}
		}
		m_uiCasleID = pack.GetInt();
		//可翻地图状态位
		m_vecBoxID = new uint[pack.GetShort()];
		for (int i = 0; i < m_vecBoxID.Length; i++)
		{
			m_vecBoxID[i] = pack.GetUInt();
		}

	}
}



internal class PassInfo : Wrapper
{
	public byte m_ucStar;
	public byte m_ucBattleCount;
	public byte m_ucAchieve;

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		m_ucStar = pack.GetByte();
		m_ucBattleCount = pack.GetByte();
		m_ucAchieve = pack.GetByte();
	}
}
