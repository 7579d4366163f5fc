using System.Collections.Generic;

/// <summary>
/// The opponent of a battle report: name, level, head, quality rim, gun and pet.
/// </summary>
public class CBRAccountInfo : Wrapper
{
    public string m_szName;
    public byte m_ucLevel;
    public byte m_ucHeadID;
    public byte m_ucQualityLvl;
    public byte m_ucGunID;
    public byte m_ucGunLv;
    public byte m_ucPetID;
    public byte m_ucPetLv;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_szName = GroupMsgUtil.GetFixedString(pack, ClientComm.m_MAXNAMELENGTH);
        m_ucLevel = pack.GetByte();
        m_ucHeadID = pack.GetByte();
        m_ucQualityLvl = pack.GetByte();
        m_ucGunID = pack.GetByte();
        m_ucGunLv = pack.GetByte();
        m_ucPetID = pack.GetByte();
        m_ucPetLv = pack.GetByte();
    }
}

/// <summary>
/// One hero of the opponent's team in a battle report.
/// </summary>
public class CBRHeroInfo : Wrapper
{
    public byte m_ucHeroID;
    public byte m_ucLevel;
    public byte m_ucQuality;
    public byte m_ucStage;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucHeroID = pack.GetByte();
        m_ucLevel = pack.GetByte();
        m_ucQuality = pack.GetByte();
        m_ucStage = pack.GetByte();
    }
}

/// <summary>
/// One battle report: when it was fought (seconds since 1970), the rank before and after, the
/// opponent's power, union, account and heroes (the first five the main team, the rest the bench).
/// </summary>
public class CBattleReport : Wrapper
{
    public uint m_uiCreateTime;
    public ushort m_usOldRank;
    public ushort m_usNewRank;
    public uint m_uiPower;
    public string m_unionName;
    public CBRAccountInfo m_stAccountInfo = new CBRAccountInfo();
    public List<CBRHeroInfo> m_vecHeroInfo = new List<CBRHeroInfo>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiCreateTime = pack.GetUInt();
        m_usOldRank = pack.GetUShort();
        m_usNewRank = pack.GetUShort();
        m_uiPower = pack.GetUInt();
        m_unionName = pack.GetString();
        m_stAccountInfo.UnSerialize(pack);
        m_vecHeroInfo = GroupMsgUtil.GetList<CBRHeroInfo>(pack);
    }
}

/// <summary>
/// m_ucType picks the report list: a CPvpRankWarDate.WarDateType value.
/// </summary>
public class CSMsgRequestGetBattleReport : Wrapper
{
    public byte m_ucType;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucType);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CCSMsgResponseGetBattleReport : Wrapper
{
    public byte m_ucType;
    public List<CBattleReport> m_vecReport = new List<CBattleReport>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucType = pack.GetByte();
        m_vecReport = GroupMsgUtil.GetList<CBattleReport>(pack);
    }
}

/// <summary>
/// Pushed by the server when a new battle report is made.
/// </summary>
public class CCSMsgNotifyNewBattleReport : Wrapper
{
    public CBattleReport m_stReport = new CBattleReport();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_stReport.UnSerialize(pack);
    }
}
