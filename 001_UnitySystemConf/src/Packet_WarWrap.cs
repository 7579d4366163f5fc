/*
 * Decodes the start-of-battle reply: a result byte, a pass ID, reward items, per-hero attribute
 * lists and optional damage records. The damage records are not kept on the wrapper. They are
 * written into shared state instead: SystemData.m_heroInfos per hero, and
 * SystemGlobal.m_activity.m_vecHurtBlood. BattleHeroAttrWrap turns the received integers back into
 * floats by dividing by ten.
 */
using System;
using System.Collections.Generic;
using UnitySystemConf;

class STBattleHeroBlood : Wrapper
{
	public byte m_ucHeroID;
	public uint m_uiHurtHP;
	
	public override void Serialize(Packet pack)
	{}
	
	public override void UnSerialize(Packet pack)
	{
		// Each record is five bytes: a byte hero ID, then a uint damage value.
		m_ucHeroID = pack.GetByte();
		m_uiHurtHP = pack.GetUInt();
	}
}

class BattleBeginWrap : Wrapper
{
	public byte m_ucRet;
	public Int32 m_uiPassID;
	public AwardItemInfoWrap[] m_itemInfo;
	public BattleHeroAttrWrap[] m_battleHero;
	public List<STBattleHeroBlood>	m_vecHeroBlood = new List<STBattleHeroBlood>();
	public List<uint> m_vecMonsterBlood = new List<uint>();

	/// <summary>
	/// Writes the result, the pass ID and the two counted lists, with a null list written as count
	/// zero; damage records are not written.
	/// </summary>
	public override void Serialize(Packet pack)
	{
		pack.PutByte(m_ucRet);
		pack.PutInt(m_uiPassID);
		if (null != m_itemInfo)
		{
			pack.PutShort((short)m_itemInfo.Length);
			for (int i = 0; i < m_itemInfo.Length; i++)
			{
				m_itemInfo[i].Serialize(pack);
			}
		}
		else
		{
			pack.PutShort(0);
		}

		if (null != m_battleHero)
		{
			pack.PutShort((short)m_battleHero.Length);
			for (int i = 0; i < m_battleHero.Length; i++)
			{
				m_battleHero[i].Serialize(pack);
			}
		}
		else
		{
			pack.PutShort(0);
		}
	}

	public override void UnSerialize(Packet pack)
	{
		m_ucRet = pack.GetByte();
		m_uiPassID = pack.GetInt();
		m_itemInfo = new AwardItemInfoWrap[pack.GetShort()];
		for (int i = 0; i < m_itemInfo.Length; i++)
		{
			AwardItemInfoWrap Item = new AwardItemInfoWrap();
			Item.UnSerialize(pack);
			m_itemInfo[i] = Item;
		}
		m_battleHero = new BattleHeroAttrWrap[pack.GetShort()];
		for (int i = 0; i < m_battleHero.Length; i++)
		{
			BattleHeroAttrWrap Item = new BattleHeroAttrWrap();
			Item.UnSerialize(pack);
			m_battleHero[i] = Item;
		}

		//记录英雄掉血
		ushort HeroBloodCount = pack.GetUShort();
		// Each record is read before the ID check, so a record for a hero missing from
		// SystemData.m_heroInfos is skipped without shifting the read position.
		for (int i = 0; i < HeroBloodCount; i++)
		{
			STBattleHeroBlood _BattleHeroBlood = new STBattleHeroBlood();
			_BattleHeroBlood.UnSerialize(pack);
			
			if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(_BattleHeroBlood.m_ucHeroID))
			{
				UnitySystemConf.SystemData.m_heroInfos[_BattleHeroBlood.m_ucHeroID].m_uiBossTowerHurtHP = (int)_BattleHeroBlood.m_uiHurtHP;
			}
		}
		if (HeroBloodCount > 0) // 只有组队battle才有记录
		{
			SystemGlobal.m_activity.m_vecHurtBlood.Clear(); // 只有塔房和战队占星才有掉血记录
			// Exactly six uints follow the records, and only when at least one record was sent.
			// With zero records nothing more is read, and m_vecHurtBlood keeps its old contents.
			for (int i = 0; i < 6; i++)
			{
				SystemGlobal.m_activity.m_vecHurtBlood.Add(pack.GetUInt());
			}
		}
	}
}

class BattleHeroAttrWrap : Wrapper
{
	public float[] m_heroAtt;
	
	public override void Serialize(Packet pack)
	{
		if (null != m_heroAtt)
		{
			pack.PutShort((short)m_heroAtt.Length);
			for (int i = 0; i < m_heroAtt.Length; i++)
			{
				pack.PutFloat(m_heroAtt[i]);
			}
		}
		else
		{
			pack.PutShort(0);
		}
	}
	
	public override void UnSerialize(Packet pack)
	{
		// Reads a short count, then that many ints, each divided by ten; for example, a received
		// 1234 becomes 123.4. A negative count makes the array allocation throw.
		m_heroAtt = new float[pack.GetShort()];
		for (int i = 0; i < m_heroAtt.Length; i++)
		{
			// 乘过10，所有数字
			m_heroAtt[i] = pack.GetInt() / 10.0F;
		}
	}
}
