/*
 * Message bodies for group battles: finding opponents, changing the defence lineup, starting a
 * fight, reporting its end, buying and info requests. Requests write fields into the Packet in a
 * fixed order, and responses read the server's layout back into player and hero records. Hero
 * counts come partly from the packet and partly from fixed class constants. The opponent parse
 * also stores two group-battle bytes in the shared UnitySystemConf.SystemData. Changing any read
 * or write order shifts every later field.
 */
using System.Collections.Generic;

class CSMsgRequestGroupBattleOpponent : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

class CSMsgResponseGroupBattleOpponent : Wrapper
{
    public Dictionary<int, PoolHeroDataDB_Simple> m_PlayerInfosB_Simple = new Dictionary<int, PoolHeroDataDB_Simple>();	

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Opponents are keyed by their zero-based position in the packet, so three entries become
        // keys 0, 1 and 2.
        ushort cnt = pack.GetUShort();
        for (int i = 0; i < cnt; ++i)
        {
            PoolHeroDataDB_Simple sng = new PoolHeroDataDB_Simple();
            sng.m_uiGroupID = pack.GetUInt();
            sng.m_strGroupName = pack.GetString();
            sng.m_uiGroupBattlePoint = pack.GetUInt();
            sng.m_uiAccountID = pack.GetUInt();
            sng.m_szSrcName = pack.GetString();
            sng.m_ucHeadID = pack.GetByte();
            sng.m_ucFrameID = pack.GetByte();
            sng.m_ucLevel = pack.GetByte();
            sng.m_ucCommandLv = pack.GetByte();
            sng.m_uiPower = pack.GetUInt();

            sng.m_ucPetID = pack.GetByte();
            sng.m_ucPetLv = pack.GetByte();
            sng.m_ucVIPLv = pack.GetByte();

            sng.m_ucGunID = pack.GetByte();
            sng.m_ucGunLv = pack.GetByte();

            // Each opponent carries its own hero count byte, followed by four bytes per hero: ID,
            // level, quality and stage.
            byte heroNum = pack.GetByte();
            for (int j = 0; j < heroNum; j++)
            {
                UnitySystemConf.SystemData.HeroInfo_Simple info = new UnitySystemConf.SystemData.HeroInfo_Simple();
                info.m_heroID = pack.GetByte();
                info.m_heroLevel = pack.GetByte();
                info.m_heroQuality = pack.GetByte();
                info.m_heroStage = pack.GetByte();
                // A repeated hero ID keeps the first entry, but its four bytes are still consumed,
                // so later fields stay aligned.
                if (!sng.m_heroInfos.ContainsKey(info.m_heroID))
                {
                    sng.m_heroInfos.Add(info.m_heroID, info);
                }
            }
        
            if (!m_PlayerInfosB_Simple.ContainsKey(i))
            {
                m_PlayerInfosB_Simple.Add(i, sng);
            }
        }
        // These two bytes come after the whole list and are written to the shared SystemData
        // rather than to this message.
        UnitySystemConf.SystemData.m_ucGroupBattleReportFlag = pack.GetByte();
        UnitySystemConf.SystemData.m_ucGroupBattleMultiple = pack.GetByte();
    }
}



class CCSMsgRequestGroupBattleEnd : Wrapper
{
    public byte m_ucWin;
    public byte m_ucGunID;
    public byte m_ucHeroNum;
    public byte[] m_arrHeros;

    public ClientVerifyInfo verifyinfo;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucWin);
        pack.PutByte(m_ucGunID);
        pack.PutByte(m_ucHeroNum);
        // m_ucHeroNum decides how many entries of m_arrHeros are written, so the array must hold
        // at least that many.
        for (int i = 0; i < m_ucHeroNum; i++)
        {
            pack.PutByte(m_arrHeros[i]);
        }
        // The verification block is appended after the heroes and is the last part of this
        // message.
        verifyinfo.Pack(ref pack);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

class CSMsgReqGroupBattleChangeDef : Wrapper
{
    public byte[] m_arrHeros = new byte[18];
    public byte m_ucPetID;
    public byte m_ucGunID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucPetID);
        pack.PutByte(m_ucGunID);

        // Eighteen hero bytes always follow pet and gun, so m_arrHeros must keep length 18; empty
        // slots go out as whatever value the array holds, 0 by default.
        for (int i = 0; i < 18; i++)
        {
            pack.PutByte(m_arrHeros[i]);
        }
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

class CSMsgResGroupBattleChangeDef : Wrapper
{
    public byte m_ucResult;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }
}

class CSMsgRequestGroupBattleStart : Wrapper
{
    public byte m_ucIndex;
    public byte m_ucHeroNum;
    public byte[] m_arrHeros;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucIndex);
        pack.PutByte(m_ucHeroNum);
        // As in the battle-end request, the count byte sets how many array entries are sent.
        for (int i = 0; i < m_ucHeroNum; i++)
        {
            pack.PutByte(m_arrHeros[i]);
        }
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

class CSMsgResponseGroupBattleStart : Wrapper
{
    public PoolHeroDataDB Competitor = new PoolHeroDataDB();
    /// <summary>
    /// These public static values set the per-hero field counts used in UnSerialize; they are not
    /// readonly, so changing one changes how every later response is parsed.
    /// </summary>
    public static int MAX_RELATION_COUNT = 3;
    public static int MAX_AURA_NUM = 4;
    public static int MAX_GRID_NUM = 5;
    public static int MAX_SKILL_NUM = 4;

    public static byte HERO_VERSION = 1;
    public static byte SHOW_VERSION = 2;

    public static byte Hero_CHEATSNUM = 18;  

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {                
        Competitor.m_uiAccountID = pack.GetUInt();
        Competitor.m_szSrcName = pack.GetString();
        Competitor.m_ucHeadID = pack.GetByte();
        Competitor.m_ucFrameID = pack.GetByte();
        Competitor.m_ucLevel = pack.GetByte();
        Competitor.m_ucCommandLv = pack.GetByte();
        Competitor.m_ucPetID = pack.GetByte();
        Competitor.m_ucPetLv = pack.GetByte();
        Competitor.m_ucPetAuraLv = pack.GetByte();
        Competitor.m_ucGunID = pack.GetByte();
        Competitor.m_ucGunLv = pack.GetByte();
        Competitor.m_ucGunMasterLv = pack.GetByte();

        // Each hero record is 40 bytes: 9 bytes for ID, level, 4-byte experience, quality, stage
        // and equips, then 5 equip, 4 skill, 3 relation and 18 cheat bytes, then the cheat order;
        // two heroes take 80 bytes after the count.
        byte heroCount = pack.GetByte();
        for (int i = 0; i < heroCount; i++)
        {
            UnitySystemConf.SystemData.HeroKeyInfo sng = new UnitySystemConf.SystemData.HeroKeyInfo();
            // Init runs before any read; the relation array and cheat list are filled in place,
            // while the equip and skill lists are created fresh below.
            sng.Init();
            sng.m_heroID = pack.GetByte();
            sng.m_heroLevel = pack.GetByte();
            sng.m_heroExp = (int)pack.GetUInt();
            sng.m_heroQuality = pack.GetByte();
            sng.m_heroStage = pack.GetByte();
            sng.m_heroEquips = pack.GetByte();
            int equipNum = MAX_GRID_NUM;
            sng.m_heroEquipIntensify = new List<int>();
            for (int j = 0; j < equipNum; ++j)
            {
                int equip = pack.GetByte();
                sng.m_heroEquipIntensify.Add(equip);
            }

            int skillNum = MAX_SKILL_NUM;
            sng.m_heroSkills = new List<int>();
            for (int j = 0; j < skillNum; ++j)
            {
                int skill = pack.GetByte();
                sng.m_heroSkills.Add(skill);
            }

            for (int j = 0; j < MAX_RELATION_COUNT; ++ j)
            {
                sng.m_ucRelationLevel[j] = pack.GetByte();
            }

            for (int j = 0; j < Hero_CHEATSNUM; j ++ )
            {
                byte cheatsid = pack.GetByte();
                sng.m_vecCheatSkill.Add(cheatsid);
            }
            sng.m_ucCheatOrder = pack.GetByte();

            // A duplicate hero ID keeps the first record, but its 40 bytes have already been read.
            if (!Competitor.m_heroInfos.ContainsKey(sng.m_heroID))
            {
                Competitor.m_heroInfos.Add(sng.m_heroID, sng);
            }
        }

        // A count byte precedes the treasure IDs, which are one byte each.
        byte treasureNum = pack.GetByte();
        for (int i = 0; i < treasureNum; ++i )
        {
            Competitor.m_vecTreasure.Add(pack.GetByte());
        }

        Competitor.m_stFashion.m_ucFashionID = pack.GetByte();
        Competitor.m_stFashion.m_uiHaveFashion = pack.GetUInt();

        // The random attributes are always four ushort values and replace any earlier array.
        Competitor.m_stFashion.m_vecRandAttr = new ushort[4];

        for(int i=0;i<4;++i)
        {
            Competitor.m_stFashion.m_vecRandAttr[i] = pack.GetUShort();
        }
    }
}

class CSMsgResponseGroupBattleEnd : Wrapper
{
    /// <summary>
    /// Values start at 1: win 1, failed 2, timeout 3, no hero 4, wrong target 5.
    /// </summary>
    public enum emMultiPVPEnd
    {
        MPE_Win = 1,
        MPE_Failed,
        MPE_TimeOut,
        MPE_NoHero,
        MPE_WrongTarget,
    };

    public byte m_ucIndex;
    public byte m_ucWin;
    public uint m_uiExtraPointAdd;
    public uint m_uiTotalPoint;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucIndex = pack.GetByte();
        m_ucWin = pack.GetByte();
        m_uiExtraPointAdd = pack.GetUInt();
        m_uiTotalPoint = pack.GetUInt();
    }
}

class CSMsgReqBuyGroupBattle : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

class CSMsgResBuyGroupBattle : Wrapper
{
    public byte m_ucResult;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }
}

class CSMsgReqGroupBattleInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
