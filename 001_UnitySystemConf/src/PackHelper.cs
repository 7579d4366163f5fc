/*
 * Serializes hero pool data into a Packet and reads it back. packHeroDataDB writes eight byte
 * fields, the hero info map, the treasure list, the gun skills and the fashion info.
 * unpackHeroDataDB reads them in that same order, using the helpers for heroes and fashion. Each
 * unpack method must read exactly the widths its pack method writes, or every later field is
 * misread. Most list lengths are ushort; the gun skill count is a single byte.
 */
using System.Collections.Generic;

using UnitySystemConf;

public class PackHelper
{
	public static void packHeroDataDB(ref Packet pack, PoolHeroDataDB db)
	{
		pack.PutByte(db.m_ucLevel);
		pack.PutByte(db.m_ucCommandLv);
		pack.PutByte(db.m_ucPetID);
		pack.PutByte(db.m_ucPetLv);
		pack.PutByte(db.m_ucPetAuraLv);
		pack.PutByte(db.m_ucGunID);
		pack.PutByte(db.m_ucGunLv);
		pack.PutByte(db.m_ucGunMasterLv);

		packHeroInfos(ref pack, db.m_heroInfos);

		// The treasure count is a ushort, followed by one byte per treasure.
		pack.PutUShort((ushort)db.m_vecTreasure.Count);
		for (int i = 0; i < db.m_vecTreasure.Count; i++)
		{
			pack.PutByte(db.m_vecTreasure[i]);
		}

		// Unlike the other lists, the gun skill count is one byte, followed by four bytes per
		// skill.
		pack.PutByte((byte)db.m_vecGunSkill.Count);
		for (int i = 0; i < db.m_vecGunSkill.Count; i++)
		{
			pack.PutUInt(db.m_vecGunSkill[i]);
		}

		packFashionInfo(ref pack, db.m_stFashion);
	}

	public static PoolHeroDataDB unpackHeroDataDB(ref Packet pack)
	{
		PoolHeroDataDB db = new PoolHeroDataDB();

		db.m_ucLevel = pack.GetByte();
		db.m_ucCommandLv = pack.GetByte();
		db.m_ucPetID = pack.GetByte();
		db.m_ucPetLv = pack.GetByte();
		db.m_ucPetAuraLv = pack.GetByte();
		db.m_ucGunID = pack.GetByte();
		db.m_ucGunLv = pack.GetByte();
		db.m_ucGunMasterLv = pack.GetByte();

		// Passed by ref so the helper fills the new object's map; an entry with a repeated hero ID
		// replaces the earlier one.
		unpackHeroInfos(ref pack, ref db.m_heroInfos);

		ushort len = pack.GetUShort();
		for (ushort i = 0; i < len; i++)
		{
			// Appends to the list on the new object rather than creating one.
			db.m_vecTreasure.Add(pack.GetByte());
		}

		byte gunSkillCount = pack.GetByte();
		for (int i = 0; i < gunSkillCount; i++)
		{
			db.m_vecGunSkill.Add(pack.GetUInt());
		}

		unpackFashionInfo(ref pack, ref db.m_stFashion);

		return db;
	}

	public static void packFashionInfo(ref Packet pack, SystemData.FashionInfo fashion)
	{
		pack.PutByte(fashion.m_ucFashionID);
		pack.PutUInt(fashion.m_uiHaveFashion);
		// A null array is written as length zero with no elements.
		ushort len = (ushort)(null == fashion.m_vecAura ? 0 : fashion.m_vecAura.Length);
		pack.PutUShort(len);
		for (ushort i = 0; i < len; ++i)
		{
			pack.PutByte(fashion.m_vecAura[i]);
		}

		len = (ushort)(null == fashion.m_vecRandAttr ? 0 : fashion.m_vecRandAttr.Length);
		pack.PutUShort(len);
		for (ushort i = 0; i < len; ++i)
		{
			pack.PutUShort(fashion.m_vecRandAttr[i]);
		}

		len = (ushort)(null == fashion.m_vecLastRandAttr ? 0 : fashion.m_vecLastRandAttr.Length);
		pack.PutUShort(len);
		for (ushort i = 0; i < len; ++i)
		{
			// These values are signed shorts, unlike the unsigned random attributes above.
			pack.PutShort(fashion.m_vecLastRandAttr[i]);
		}
	}

	public static void unpackFashionInfo(ref Packet pack, ref SystemData.FashionInfo fashn)
	{
		fashn.m_ucFashionID = pack.GetByte();
		fashn.m_uiHaveFashion = pack.GetUInt();

		// A length of zero leaves the array as it was. An existing array is reused, and a new one
		// of that length is made only when the field is null.
		ushort len = pack.GetUShort();
		if (len > 0)
		{
			if (null == fashn.m_vecAura)
			{
				fashn.m_vecAura = new byte[len];
			}
			for (ushort i = 0; i < len; ++i)
			{
				fashn.m_vecAura[i] = pack.GetByte();
			}
		}

		len = pack.GetUShort();
		if (len > 0)
		{
			if (null == fashn.m_vecRandAttr)
			{
				fashn.m_vecRandAttr = new ushort[len];
			}
			for (ushort i = 0; i < len; ++i)
			{
				fashn.m_vecRandAttr[i] = pack.GetUShort();
			}
		}

		len = pack.GetUShort();
		if (len > 0)
		{
			if (null == fashn.m_vecLastRandAttr)
			{
				fashn.m_vecLastRandAttr = new short[len];
			}
			for (ushort i = 0; i < len; ++i)
			{
				fashn.m_vecLastRandAttr[i] = pack.GetShort();
			}
		}
	}

    public static void packHeroInfos(ref Packet pack, Dictionary<int, SystemData.HeroKeyInfo> heroinfos)
    {
        // Entries follow the dictionary's value order; the reader keys them by the hero ID stored
        // in each entry.
        pack.PutUShort((ushort)(heroinfos.Count));
        foreach (SystemData.HeroKeyInfo info in heroinfos.Values)
        {
            // ID, level, quality, stage and equips are cast to byte, so only the low 8 bits are
            // written.
            pack.PutByte((byte)info.m_heroID);
            pack.PutByte((byte)info.m_heroLevel);
            // Exp goes out as a uint and comes back through GetInt; both are four bytes, so the
            // bits match.
            pack.PutUInt((uint)info.m_heroExp);
            pack.PutByte((byte)info.m_heroQuality);
            pack.PutByte((byte)info.m_heroStage);
            pack.PutByte((byte)info.m_heroEquips);

            ushort cnt = (ushort)(null == info.m_heroAwakes ? 0 : info.m_heroAwakes.Count);
            pack.PutUShort(cnt);
            for (ushort i = 0; i < cnt; ++i)
            {
                // Awakes are written as ushort, while equip intensify and skills are written as
                // bytes.
                pack.PutUShort((ushort)info.m_heroAwakes[i]);
            }

            cnt = (ushort)(null == info.m_heroEquipIntensify ? 0 : info.m_heroEquipIntensify.Count);
            pack.PutUShort(cnt);
            for (ushort i = 0; i < cnt; ++i)
            {
                pack.PutByte((byte)info.m_heroEquipIntensify[i]);
            }

            cnt = (ushort)(null == info.m_heroSkills ? 0 : info.m_heroSkills.Count);
            pack.PutUShort(cnt);
            for (ushort i = 0; i < cnt; ++i)
            {
                pack.PutByte((byte)info.m_heroSkills[i]);
            }

            pack.PutUInt(info.m_uiSkillID);


			// Written with PutInt and read back with GetInt.
			pack.PutInt(info.m_uiBossTowerHurtHP);
        }
    }

    public static void unpackHeroInfos(ref Packet pack, ref Dictionary<int, SystemData.HeroKeyInfo> heroinfo)
    {
        ushort cnt = pack.GetUShort();
        for (ushort wx = 0; wx < cnt; ++wx)
        {
            //英雄信息
            SystemData.HeroKeyInfo heroInfo = new SystemData.HeroKeyInfo();
            heroInfo.Init();
            heroInfo.m_heroID = pack.GetByte();
            heroInfo.m_heroLevel = pack.GetByte();
            heroInfo.m_heroExp = pack.GetInt();
            heroInfo.m_heroQuality = pack.GetByte();
            heroInfo.m_heroStage = pack.GetByte();
            heroInfo.m_heroEquips = pack.GetByte();

            //英雄觉醒表
            ushort awakeCnt = pack.GetUShort();
            // The awake and intensify lists are created here, but skills are appended to the list
            // already on the object.
            heroInfo.m_heroAwakes = new List<int>();
            for (int i = 0; i < awakeCnt; i++)
            {
                ushort awake = pack.GetUShort();
                heroInfo.m_heroAwakes.Add(awake);
            }
            //英雄武器强化
            ushort intensifyCnt = pack.GetUShort();
            heroInfo.m_heroEquipIntensify = new List<int>();
            for (int i = 0; i < intensifyCnt; i++)
            {
                int inten = pack.GetByte();
                heroInfo.m_heroEquipIntensify.Add(inten);
            }
            //英雄技能
            ushort skillCnt = pack.GetUShort();
            for (int j = 0; j < skillCnt; ++j)
            {
                int curSkillID = pack.GetByte();
                heroInfo.m_heroSkills.Add(curSkillID);
            }

            heroInfo.m_uiSkillID = pack.GetUInt();

			heroInfo.m_uiBossTowerHurtHP = pack.GetInt();

            // A hero ID already in the map is overwritten. Entries not in the packet stay in the
            // map.
            if (!heroinfo.ContainsKey(heroInfo.m_heroID))
            {
                heroinfo.Add(heroInfo.m_heroID, heroInfo);
            }
            else
            {
                heroinfo[heroInfo.m_heroID] = heroInfo;
            }
        }
    }
}
