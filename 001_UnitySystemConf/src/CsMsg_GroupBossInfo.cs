using System.Collections.Generic;

/// <summary>
/// One reward item: item id and count.
/// </summary>
public class ItemAward : Wrapper
{
    public uint m_uiItemID;
    public uint m_uiNum;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiItemID = pack.GetUInt();
        m_uiNum = pack.GetUInt();
    }
}

/// <summary>
/// One feed of the union boss: who fed it, when, the crit level (0 none, 1..3) and what it gave.
/// m_uiNo numbers the feeds, so the last one received tells the newest.
/// </summary>
public class GroupBossNews : Wrapper
{
    public uint m_uiNo;
    public uint m_uiTime;
    public string m_szName;
    public byte m_ucCrit;
    public uint m_uiExp;
    public uint m_uiContribution;
    public List<ItemAward> m_rewardItems = new List<ItemAward>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiNo = pack.GetUInt();
        m_uiTime = pack.GetUInt();
        m_szName = GroupMsgUtil.GetFixedString(pack, ClientComm.m_MAXNAMELENGTH);
        m_ucCrit = pack.GetByte();
        m_uiExp = pack.GetUInt();
        m_uiContribution = pack.GetUInt();
        m_rewardItems = GroupMsgUtil.GetList<ItemAward>(pack);
    }
}

/// <summary>
/// The level of one union boss skill.
/// </summary>
public class GroupSkillInfo : Wrapper
{
    public ushort m_usSkillType;
    public ushort m_usLevel;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_usSkillType = pack.GetUShort();
        m_usLevel = pack.GetUShort();
    }
}

public class CSMsgReqGroupBossInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// The union boss: level, exp, the recent feeds and the skill levels.
/// </summary>
public class CCSMsgResGroupBossInfo : Wrapper
{
    public byte m_ucLevel;
    public uint m_uiExp;
    public List<GroupBossNews> m_vecNews = new List<GroupBossNews>();
    public List<GroupSkillInfo> m_vecSkillInfos = new List<GroupSkillInfo>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucLevel = pack.GetByte();
        m_uiExp = pack.GetUInt();
        m_vecNews = GroupMsgUtil.GetList<GroupBossNews>(pack);
        m_vecSkillInfos = GroupMsgUtil.GetList<GroupSkillInfo>(pack);
    }
}
