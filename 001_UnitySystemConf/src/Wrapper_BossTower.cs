/// <summary>
/// Three boss tower messages share one wire pattern: leading byte fields, then a list written as a
/// short count followed by its items, read back in the same order. The award message nests
/// AwardItemInfoWrap entries, and each entry serializes itself into the same packet. The reset and
/// unlock messages carry plain int pass IDs instead.
/// </summary>
internal class BossTowerAwardWrap : Wrapper
{
	public byte ucRet;
	public AwardItemInfoWrap[] m_itemInfo;

	public override void Serialize(Packet pack)
	{
		pack.PutByte(ucRet);
		// The early return only works because the list is the last field, so any field added after
		// it would be skipped whenever the list is null.
		if (m_itemInfo == null)
		{
			pack.PutShort(0);
			return;
		}
		pack.PutShort((short)m_itemInfo.Length);
		for (int i = 0; i < m_itemInfo.Length; i++)
		{
			m_itemInfo[i].Serialize(pack);
		}
	}

	public override void UnSerialize(Packet pack)
	{
		ucRet = pack.GetByte();
		// Each entry is built fresh and reads its own fields, so this count must match the number
		// of entries the sender wrote, or every later read shifts.
		m_itemInfo = new AwardItemInfoWrap[pack.GetShort()];
		for (int i = 0; i < m_itemInfo.Length; i++)
		{
			AwardItemInfoWrap wrap = new AwardItemInfoWrap();
			wrap.UnSerialize(pack);
			m_itemInfo[i] = wrap;
		}
	}
}


internal class ResetBossTowerWrap : Wrapper
{
	public byte m_ucRet;
	public byte m_ucBossTowerRefeshCount;
	public byte m_ucBossTowerDifficulty;
	public int[] m_vecBossTowerPassID;

	public override void Serialize(Packet pack)
	{
		pack.PutByte(m_ucRet);
		pack.PutByte(m_ucBossTowerRefeshCount);
		pack.PutByte(m_ucBossTowerDifficulty);
		if (m_vecBossTowerPassID == null)
		{
			pack.PutShort(0);
			return;
		}
		pack.PutShort((short)m_vecBossTowerPassID.Length);
		for (int i = 0; i < m_vecBossTowerPassID.Length; i++)
		{
			pack.PutInt(m_vecBossTowerPassID[i]);
		}

	}

	public override void UnSerialize(Packet pack)
	{
		m_ucRet = pack.GetByte();
		m_ucBossTowerRefeshCount = pack.GetByte();
		m_ucBossTowerDifficulty = pack.GetByte();
		m_vecBossTowerPassID = new int[pack.GetShort()];
		for (int i = 0; i < m_vecBossTowerPassID.Length; i++)
		{
			m_vecBossTowerPassID[i] = pack.GetInt();
		}
	}
}



internal class UnlockBossTowerWrap : Wrapper
{
	public byte m_ucBossTowerRefeshCount;
	public int[] m_vecBossTowerPassID;

	public override void Serialize(Packet pack)
	{
		pack.PutByte(m_ucBossTowerRefeshCount);
		if (m_vecBossTowerPassID == null)
		{
			pack.PutShort(0);
			return;
		}
		pack.PutShort((short)m_vecBossTowerPassID.Length);
		for (int i = 0; i < m_vecBossTowerPassID.Length; i++)
		{
			pack.PutInt(m_vecBossTowerPassID[i]);
		}

	}

	public override void UnSerialize(Packet pack)
	{		
		m_ucBossTowerRefeshCount = pack.GetByte();
		m_vecBossTowerPassID = new int[pack.GetShort()];
		for (int i = 0; i < m_vecBossTowerPassID.Length; i++)
		{
			m_vecBossTowerPassID[i] = pack.GetInt();
		}
	}
}
