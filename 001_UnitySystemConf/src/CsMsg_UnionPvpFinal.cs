/*
 * Messages for the final stage of a union PvP event: fetching your own team and all teams,
 * committing a team, dispatching and cancelling teams and roles at area and position slots,
 * setting a power value per area, a key dispatch and a start request. Requests only write in
 * Serialize and replies only read in UnSerialize. Several request and reply pairs, such as the
 * dispatch-team and cancel-team ones, share the same layout: an account ID uint, then team, area
 * and position bytes. CSMsgReqFinalCommitMyTeam hands its whole body to
 * CFinalTeamData.SerializeTeamClient.
 */
using System.Collections.Generic;

class CSMsgReqFinalGetMyTeam : Wrapper
{
    public override void UnSerialize(Packet pack)
    {
    }

    public override void Serialize(Packet pack)
    {
    }
}

class CSMsgReqFinalGetAllTeam : Wrapper
{
    public override void UnSerialize(Packet pack)
    {
    }

    public override void Serialize(Packet pack)
    {
    }
}

class CSMsgReqFinalCommitMyTeam : Wrapper
{
    /// <summary>
    /// The team object is created along with the message, so Serialize does not meet a null
    /// m_TeamData unless the field is reassigned.
    /// </summary>
    public CUnionPvpFinalData.CFinalTeamData m_TeamData = new CUnionPvpFinalData.CFinalTeamData();

    public override void UnSerialize(Packet pack)
    {
    }

    public override void Serialize(Packet pack)
    {
        // The body layout is whatever SerializeTeamClient writes; this class adds nothing around
        // it.
        m_TeamData.SerializeTeamClient(pack);
    }
}

class CSMsgResFinalSignTeam : Wrapper
{
    public byte m_ucResult;

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }

    public override void Serialize(Packet pack)
    {
    }
}

class CSMsgReqFinalPos : Wrapper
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

class CSMsgReqFinalDispTeam : Wrapper
{
    public uint m_uiAccountID;
    public byte m_ucTeamID;
    public byte m_ucAreaIndex;
    public byte m_ucPosIndex;

    public override void UnSerialize(Packet pack)
    {
    }

    public override void Serialize(Packet pack)
    {
        // Layout: account ID uint, then team, area and position bytes; CSMsgResFinalDispTeam reads
        // the same four fields in the same order.
        pack.PutUInt(m_uiAccountID);
        pack.PutByte(m_ucTeamID);
        pack.PutByte(m_ucAreaIndex);
        pack.PutByte(m_ucPosIndex);
    }
}

class CSMsgResFinalDispTeam : Wrapper
{
    public uint m_uiAccountID;
    public byte m_ucTeamID;
    public byte m_ucAreaIndex;
    public byte m_ucPosIndex;

    public override void UnSerialize(Packet pack)
    {
        m_uiAccountID = pack.GetUInt();
        m_ucTeamID = pack.GetByte();
        m_ucAreaIndex = pack.GetByte();
        m_ucPosIndex = pack.GetByte();
    }

    public override void Serialize(Packet pack)
    {
    }
}

class CSMsgReqFinalCancelTeam : Wrapper
{
    public uint m_uiAccountID;
    public byte m_ucTeamID;
    public byte m_ucAreaIndex;
    public byte m_ucPosIndex;

    public override void UnSerialize(Packet pack)
    {
    }

    public override void Serialize(Packet pack)
    {
        // Same four-field layout as the dispatch-team request; only the class differs.
        pack.PutUInt(m_uiAccountID);
        pack.PutByte(m_ucTeamID);
        pack.PutByte(m_ucAreaIndex);
        pack.PutByte(m_ucPosIndex);
    }
}

class CSMsgResFinalCancelTeam : Wrapper
{
    public uint m_uiAccountID;
    public byte m_ucTeamID;
    public byte m_ucAreaIndex;
    public byte m_ucPosIndex;

    public override void UnSerialize(Packet pack)
    {
        m_uiAccountID = pack.GetUInt();
        m_ucTeamID = pack.GetByte();
        m_ucAreaIndex = pack.GetByte();
        m_ucPosIndex = pack.GetByte();
    }

    public override void Serialize(Packet pack)
    {
    }
}

class CSMsgReqFinalDispRole : Wrapper
{
    public uint m_uiDispAccountID;
    public byte m_ucAreaIndex;
    public byte m_ucPosIndex;

    public override void UnSerialize(Packet pack)
    {
    }

    public override void Serialize(Packet pack)
    {
        // Role dispatch has no team byte: account ID uint, then area and position bytes.
        pack.PutUInt(m_uiDispAccountID);
        pack.PutByte(m_ucAreaIndex);
        pack.PutByte(m_ucPosIndex);
    }
}

class CSMsgResFinalDispRole : Wrapper
{
    public uint m_uiDispAccountID;
    public byte m_ucAreaIndex;
    public byte m_ucPosIndex;

    public override void UnSerialize(Packet pack)
    {
        m_uiDispAccountID = pack.GetUInt();
        m_ucAreaIndex = pack.GetByte();
        m_ucPosIndex = pack.GetByte();
    }

    public override void Serialize(Packet pack)
    {
    }
}

class CSMsgReqFinalDispPower : Wrapper
{
    public uint m_uiDispPower;
    public byte m_ucAreaIndex;

    public override void UnSerialize(Packet pack)
    {
    }

    public override void Serialize(Packet pack)
    {
        // The power value uint comes first, then the area index byte; the reply reads them back in
        // that order.
        pack.PutUInt(m_uiDispPower);
        pack.PutByte(m_ucAreaIndex);
    }
}

class CSMsgResFinalDispPower : Wrapper
{
    public uint m_uiDispPower;
    public byte m_ucAreaIndex;

    public override void UnSerialize(Packet pack)
    {
        m_uiDispPower = pack.GetUInt();
        m_ucAreaIndex = pack.GetByte();
    }

    public override void Serialize(Packet pack)
    {
    }
}

class CSMsgReqFinalKeyDispTeam : Wrapper
{
    public override void UnSerialize(Packet pack)
    {
    }

    public override void Serialize(Packet pack)
    {
    }
}

class CSMsgResFinalKeyDispTeam : Wrapper
{
    public byte m_ucResult;

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }

    public override void Serialize(Packet pack)
    {
    }
}

class CCSMsgRequestFinalStart : Wrapper
{
    public byte m_ucAreaIndex;
    public byte m_ucPosIndex;
    /// <summary>
    /// m_ucHeroNum, not m_auHeroID.Count, decides how many IDs are written. The list must hold at
    /// least m_ucHeroNum entries, or the indexer throws ArgumentOutOfRangeException, and any extra
    /// entries are not sent.
    /// </summary>
    public byte m_ucHeroNum;
    /// <summary>
    /// Hero IDs here are single bytes, unlike the uint hero IDs used by territory patrols.
    /// </summary>
    public List<byte> m_auHeroID = new List<byte>();

    public override void UnSerialize(Packet pack)
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucAreaIndex);
        pack.PutByte(m_ucPosIndex);
        pack.PutByte(m_ucHeroNum);
        for (int itor = 0; itor < m_ucHeroNum; itor++)
        {
            pack.PutByte(m_auHeroID[itor]);
        }
    }
}
