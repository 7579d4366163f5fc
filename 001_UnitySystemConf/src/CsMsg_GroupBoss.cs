/*
 * Request and reply messages for a group boss: feeding it, upgrading its skills, listing skills,
 * reading group money, claiming a point reward and fetching a group ranking. Requests write their
 * fields in declaration order in Serialize and read nothing, and replies do the reverse. Each list
 * payload starts with a ushort count, and each element is decoded by its own type's reader:
 * GroupBossNews.UnSerialize, GroupSkillInfo.UnSerialize or GroupSimpleInfo.UnSerializeRank.
 */
using System.Collections.Generic;

public class CSMsgReqFeedGroupBoss : Wrapper
{
    public uint m_uiLastNo;
    public uint m_uiTime;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiLastNo);
        pack.PutUInt(m_uiTime);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CCSMsgResFeedGroupBoss : Wrapper
{
    /// <summary>
    /// Values carried in m_ucCritLevel: 0 means no crit, and 1 to 3 name the three crit tiers.
    /// </summary>
    public enum EnumCritLevel
    {
        eFEED_CRIT_NONE = 0,
        eFEED_CRIT_LV1 = 1,
        eFEED_CRIT_LV2 = 2,
        eFEED_CRIT_LV3 = 3,
    }

    public enum EnumFeedRes
    {
        /// <summary>
        /// A value of 0 in m_ucRes means success; no other result codes are named.
        /// </summary>
        eFEED_RES_SUCCESS = 0,
    }

    public byte m_ucRes;
    public byte m_ucCritLevel;
    public byte m_ucLevel;
    public uint m_uiExp;
    public List<GroupBossNews> m_vecFeedNews = new List<GroupBossNews>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Wire order is result, crit level, level, experience, then the news list; m_ucCritLevel
        // holds an EnumCritLevel value stored as a byte.
        m_ucRes = pack.GetByte();
        m_ucCritLevel = pack.GetByte();
        m_ucLevel = pack.GetByte();
        m_uiExp = pack.GetUInt();
        // This count is a ushort, so up to 65535 news entries can arrive; entries are appended, so
        // a reused instance keeps older ones.
        ushort newsCount = pack.GetUShort();
        for (int itor = 0; itor < newsCount; itor++)
        {
            GroupBossNews news = new GroupBossNews();
            news.UnSerialize(pack);
            m_vecFeedNews.Add(news);
        }
    }
}

public class CSMsgReqUpGroupBossSkill : Wrapper
{
    public ushort m_usSkillType;

    public override void Serialize(Packet pack)
    {
        pack.PutUShort(m_usSkillType);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgResUpGroupBossSkill : Wrapper
{
    public enum EnumUpGroupBossSkill
    {
        eUP_GB_SKILL_SUCCESS = 0,
    }

    public byte m_ucRes;
    public ushort m_usSkillType;
    public ushort m_usLevel;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Result first, then the skill type and its resulting level, both ushorts.
        m_ucRes = pack.GetByte();
        m_usSkillType = pack.GetUShort();
        m_usLevel = pack.GetUShort();
    }
}

public class CSMsgReqGroupSkillInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CCSMsgResGroupSkillInfo : Wrapper
{
    public List<GroupSkillInfo> m_vecSkillInfos = new List<GroupSkillInfo>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // A ushort count followed by that many GroupSkillInfo records, each read by its own
        // UnSerialize.
        ushort skillCount = pack.GetUShort();
        for (int itor = 0; itor < skillCount; itor++)
        {
            GroupSkillInfo skill = new GroupSkillInfo();
            skill.UnSerialize(pack);
            m_vecSkillInfos.Add(skill);
        }
    }
}

public class CSMsgResponseGetGroupMoney : Wrapper
{
    /// <summary>
    /// Despite the m_i prefix this field is unsigned and is read with GetUInt.
    /// </summary>
    public uint m_iGroupMoney;

    public override void UnSerialize(Packet pack)
    {
        m_iGroupMoney = pack.GetUInt();
    }

    public override void Serialize(Packet pack)
    {
    }
}

public class CSMsgRequireGetGroupMoney : Wrapper
{
    public override void UnSerialize(Packet pack)
    {
    }

    public override void Serialize(Packet pack)
    {
    }
}

public class CSMsgReqGetGBPointReward : Wrapper
{
    public byte m_ucIndex;

    public override void UnSerialize(Packet pack)
    {
    }

    public override void Serialize(Packet pack)
    {
        // The whole request body is this one index byte; the reply carries an index byte of its
        // own after its result byte.
        pack.PutByte(m_ucIndex);
    }
}

public class CSMsgResGetGBPointReward : Wrapper
{
    public byte m_ucResult;
    public byte m_ucIndex;

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
        m_ucIndex = pack.GetByte();
    }

    public override void Serialize(Packet pack)
    {
    }
}

class CSMsgReqGetGroupRank : Wrapper
{
    public byte m_ucType;

    public override void UnSerialize(Packet pack)
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucType);
    }
}

class CCSMsgResponseGetGroupRank : Wrapper
{
    public enum GroupRankType
    {
        eGRNT_Unkonw = 0,
        eGRNT_Point = 1,
        eGRNT_Lv = 2,
        eGRNT_War = 3,
    }

    public byte m_ucType;
    public uint m_uiSelfVal;
    public List<GroupSimpleInfo> m_vecGroupSimpleInfos = new List<GroupSimpleInfo>();

    public override void UnSerialize(Packet pack)
    {
        // Layout: the rank type as a byte (compare GroupRankType), m_uiSelfVal as a uint, a ushort
        // count, then the entries.
        m_ucType = pack.GetByte();
        m_uiSelfVal = pack.GetUInt();
        ushort groupCount = pack.GetUShort();
        for (int itor = 0; itor < groupCount; itor++)
        {
            GroupSimpleInfo group = new GroupSimpleInfo();
            // Entries are read with UnSerializeRank, not UnSerialize, so GroupSimpleInfo uses a
            // rank-specific layout here.
            group.UnSerializeRank(pack);
            m_vecGroupSimpleInfos.Add(group);
        }
    }

    public override void Serialize(Packet pack)
    {
    }
}
