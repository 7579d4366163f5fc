/// <summary>
/// Packs a hero's castle summary as five single-byte fields followed by two int lists, each sent as
/// a short count and then its elements. UnSerialize must read the fields in exactly the order
/// Serialize writes them, because the packet carries no field tags.
/// </summary>
internal class CastleHeroInfoWrap : Wrapper
{
	public byte m_ucHeroID;
	public byte m_ucHeroLevel;
	public byte m_ucHeroQuality;
	public byte m_ucStage;
	public byte m_ucEquip;
	public int[] m_vecGridLv;
	public int[] m_vecSkillLv;
	public override void Serialize(Packet pack)
	{
		pack.PutByte(m_ucHeroID);
		pack.PutByte(m_ucHeroLevel);
		pack.PutByte(m_ucHeroQuality);
		pack.PutByte(m_ucStage);
		pack.PutByte(m_ucEquip);
		// A null list is sent as count 0, so it reads back as an empty array rather than null, and
		// a list longer than 32767 does not fit the short count.
		if (m_vecGridLv == null)
		{
			pack.PutShort(0);
		}
		else
		{
			pack.PutShort((short)m_vecGridLv.Length);
			for (int i = 0; i < m_vecGridLv.Length; i++)
			{
				pack.PutInt(m_vecGridLv[i]);
			}
		}

		if (m_vecSkillLv == null)
		{
			pack.PutShort(0);
		}
		else
		{
			pack.PutShort((short)m_vecSkillLv.Length);
			for (int i = 0; i < m_vecSkillLv.Length; i++)
			{
				pack.PutInt(m_vecSkillLv[i]);
			}
		}

	}


	public override void UnSerialize(Packet pack)
	{
		m_ucHeroID = pack.GetByte();
		m_ucHeroLevel = pack.GetByte();
		m_ucHeroQuality = pack.GetByte();
		m_ucStage = pack.GetByte();
		m_ucEquip = pack.GetByte();
		m_vecGridLv = new int[pack.GetShort()];
		for (int i = 0; i < m_vecGridLv.Length; i++)
		{
			m_vecGridLv[i] = pack.GetInt();
		}
		m_vecSkillLv = new int[pack.GetShort()];
		for (int i = 0; i < m_vecSkillLv.Length; i++)
		{
			m_vecSkillLv[i] = pack.GetInt();
		}
	}
}
