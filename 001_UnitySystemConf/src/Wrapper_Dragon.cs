/// <summary>
/// Defines small fixed-order messages for tasks, dragons, drops, hero hall data and star awards,
/// each writing its fields to a Packet and reading them back in the same order. Most are flat
/// sequences of bytes and ints. HeroHallWrap adds three count-prefixed lists, and OpenDropItemWrap
/// nests a count-prefixed list of DropAwardWrap pairs that serialize themselves into the same
/// packet.
/// </summary>
internal class ComleteTaskWrap : Wrapper
{
	private byte m_ucRet;
	private int m_uiTaskID;

	public override void Serialize(Packet pack)
	{
		pack.PutByte(m_ucRet);
		pack.PutInt(m_uiTaskID);
	}

	public override void UnSerialize(Packet pack)
	{
		m_ucRet = pack.GetByte();
		m_uiTaskID = pack.GetInt();
	}		
}


internal class DragonInfoWrap : Wrapper
{
	public byte m_ucDragonID;
	public byte m_ucDragonLevel;
	public byte m_ucDragonSkillLevel;
	public byte m_ucIsSelect;

	public override void Serialize(Packet pack)
	{
		pack.PutByte(m_ucDragonID);
		pack.PutByte(m_ucDragonLevel);
		pack.PutByte(m_ucDragonSkillLevel);
		pack.PutByte(m_ucIsSelect);
	}

	public override void UnSerialize(Packet pack)
	{
		m_ucDragonID = pack.GetByte();
		m_ucDragonLevel = pack.GetByte();
		m_ucDragonSkillLevel = pack.GetByte();
		m_ucIsSelect = pack.GetByte();
	}
}



internal class DropAwardWrap : Wrapper
{
	/// <summary>
	/// Each drop entry is two unsigned ints, an ID and then a count, so a list of n entries follows
	/// its short count with 2n uints.
	/// </summary>
	public uint uiID;
	public uint uiNum;

	public override void Serialize(Packet pack)
	{
		pack.PutUInt(uiID);
		pack.PutUInt(uiNum);
	}

	public override void UnSerialize(Packet pack)
	{
		uiID = pack.GetUInt();
		uiNum = pack.GetUInt();
	}
}


internal class HeroHallWrap : Wrapper
{
	public byte m_ucHeroID;
	public byte m_ucLevel;
	/// <summary>
	/// Experience is the only unsigned int scalar here, and it sits between the level and quality
	/// bytes, so that position must match on both sides.
	/// </summary>
	public uint m_uiExp;
	public byte m_ucQuality;
	public byte m_ucStage;
	public byte m_ucEquip;
	public ushort[] m_vecAwakeID;
	/// <summary>
	/// Unlike in CastleHeroInfoWrap, grid and skill levels here travel as one byte each, so values
	/// above 255 cannot be represented.
	/// </summary>
	public byte[] m_vecGridLv;
	public byte[] m_vecSkillLv;

	public override void Serialize(Packet pack)
	{
		pack.PutByte(m_ucHeroID);
		pack.PutByte(m_ucLevel);
		pack.PutUInt(m_uiExp);
		pack.PutByte(m_ucQuality);
		pack.PutByte(m_ucStage);
		pack.PutByte(m_ucEquip);
		// Each of the three lists is handled on its own: a null list writes count 0 and reads back
		// as an empty array, and awake IDs go out as unsigned 16-bit values.
		if (m_vecAwakeID == null)
		{
			pack.PutShort(0);
		}
		else
		{
			pack.PutShort((short)m_vecAwakeID.Length);
			for (int i = 0; i < m_vecAwakeID.Length; i++)
			{
				pack.PutUShort(m_vecAwakeID[i]);
			}
		}
		if (m_vecGridLv == null)
		{
			pack.PutShort(0);
		}
		else
		{
			pack.PutShort((short)m_vecGridLv.Length);
			for (int i = 0; i < m_vecGridLv.Length; i++)
			{
				pack.PutByte(m_vecGridLv[i]);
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
				pack.PutByte(m_vecSkillLv[i]);
			}
		}
	}
	public override void UnSerialize(Packet pack)
	{
		m_ucHeroID = pack.GetByte();
		m_ucLevel = pack.GetByte();
		m_uiExp = pack.GetUInt();
		m_ucQuality = pack.GetByte();
		m_ucStage = pack.GetByte();
		m_ucEquip = pack.GetByte();
		m_vecAwakeID = new ushort[pack.GetShort()];
		for (int i = 0; i < m_vecAwakeID.Length; i++)
		{
			m_vecAwakeID[i] = pack.GetUShort();
		}
		m_vecGridLv = new byte[pack.GetShort()];
		for (int i = 0; i < m_vecGridLv.Length; i++)
		{
			m_vecGridLv[i] = pack.GetByte();
		}
		m_vecSkillLv = new byte[pack.GetShort()];
		for (int i = 0; i < m_vecSkillLv.Length; i++)
		{
			m_vecSkillLv[i] = pack.GetByte();
		}
	}
}




internal class OpenDropItemWrap : Wrapper
{
	public byte ucRet;
	public DropAwardWrap[] m_vecItem;

	public override void Serialize(Packet pack)
	{
		pack.PutByte(ucRet);
		if (m_vecItem == null)
		{
			pack.PutShort(0);
			return;
		}
		pack.PutShort((short)m_vecItem.Length);
		for (int i = 0; i < m_vecItem.Length; i++)
		{
			m_vecItem[i].Serialize(pack);
		}
	}

	public override void UnSerialize(Packet pack)
	{
		ucRet = pack.GetByte();
		// The count is read before allocation, and a negative short here would make the array
		// allocation throw.
		short sSize = pack.GetShort();
		m_vecItem = new DropAwardWrap[sSize];
		for (int i = 0; i < m_vecItem.Length; i++)
		{
			DropAwardWrap dropAwardwrap = new DropAwardWrap();
			dropAwardwrap.UnSerialize(pack);
			m_vecItem[i] = dropAwardwrap;
		}
	}
}



internal class StarAwardWrap : Wrapper
{
	public byte m_ucRet;
	public byte m_ucIndex;

	public override void Serialize(Packet pack)
	{
		pack.PutByte(m_ucRet);
		pack.PutByte(m_ucIndex);
	}

	public override void UnSerialize(Packet pack)
	{
		m_ucRet = pack.GetByte();
		m_ucIndex = pack.GetByte();
	}
}


internal class TaskInfoWrap : Wrapper
{
	public int uiTaskID;
	public int uiConditionsNum;

	/// <summary>
	/// Task ID and condition count are both signed ints, written and read as two consecutive ints.
	/// </summary>
	public override void Serialize(Packet pack)
	{
		pack.PutInt(uiTaskID);
		pack.PutInt(uiConditionsNum);
	}

	public override void UnSerialize(Packet pack)
	{
		uiTaskID = pack.GetInt();
		uiConditionsNum = pack.GetInt();
	}
}
