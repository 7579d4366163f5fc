/*
 * Groups the message types for the group final: opponent group info, position status and dispatch
 * notifications, team register and cancel notifications, the rank request and reply pair, and the
 * open-flag request and reply pair. Every reply type's UnSerialize reads its fields in declaration
 * order, so field order is the wire layout. Group names arrive as fixed-length blocks of
 * ClientComm.m_MAXNAMELENGTH bytes decoded as UTF-8 over the whole block, so any padding bytes
 * remain as characters in the resulting string.
 */
using System;
using System.Text;

#region Using System Libraries

#endregion

#region Begin Final Fight UnLock Notify
/// <summary>
/// Reply describing this group and its opponent: type, stage, both points, both positions, opponent
/// ID and name.
/// </summary>
public class CSMsgResFinalOppoGroup : Wrapper
{
    public Byte m_ucFinalType;                               //战役类型1 予备队 2 总决赛
    public Byte m_ucStage;                                  // 总决赛阶段：19进8  5进4  半决赛 决赛 季军队
    public UInt32 m_uiPoint;                                //本队的积分数0
    public Byte m_ucIndex;                                  //本队的位置
    public UInt32 m_uiOppoGroupID;                              // 对手带ID  
    public UInt32 m_uiOppoPoint;                            //对手的积分数
    public Byte m_ucOppoIndex;                              //对手的位置  
    public String m_szOppoGroupName;
    public override void UnSerialize(Packet pack)
    {
        m_ucFinalType = pack.GetByte();
        m_ucStage = pack.GetByte();
        m_uiPoint = pack.GetUInt();
        m_ucIndex = pack.GetByte();
        m_uiOppoGroupID = pack.GetUInt();
        m_uiOppoPoint = pack.GetUInt();
        m_ucOppoIndex = pack.GetByte();
        // The buffer is passed to GetBytes and replaced by its return value; decoding then always
        // takes m_MAXNAMELENGTH bytes, so the returned array must be at least that long.
        byte[] szTempBuf = new byte[ClientComm.m_MAXNAMELENGTH];
        szTempBuf = pack.GetBytes(szTempBuf);
        m_szOppoGroupName = System.Text.Encoding.UTF8.GetString(szTempBuf, 0, ClientComm.m_MAXNAMELENGTH);
    }

    public override void Serialize(Packet pack)
    {
        // Empty
    }
}
#endregion

#region 30 Seconds After Final Fight Begin Group All Position Info Notify

/// <summary>
/// Notification of one group position's status, point change and resulting points.
/// </summary>
public class CSMsgNotifyFinalPosStatus : Wrapper
{
    public UInt32 m_uiGroupID;
    public byte m_ucAreaIndex;
    public byte m_ucPosIndex;
    public byte m_ucStatus;
    /// <summary>
    /// Read as an unsigned value, so this field itself cannot carry a negative change.
    /// </summary>
    public UInt32 m_uiPointChange;
    public UInt32 m_uiPoint;
    public override void Serialize(Packet pack)
    {
        // Empty
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiGroupID = pack.GetUInt();
        m_ucAreaIndex = pack.GetByte();
        m_ucPosIndex = pack.GetByte();
        m_ucStatus = pack.GetByte();
        m_uiPointChange = pack.GetUInt();
        m_uiPoint = pack.GetUInt();
    }
}

#endregion

#region Add after check in group candidates

/// <summary>
/// Notification naming the account placed at an area and position.
/// </summary>
class CSMsgNotifyFinalDispRole : Wrapper
{
    public UInt32 m_uiDispAccountID;
    public byte m_ucAreaIndex;
    public byte m_ucPosIndex;

    public override void Serialize(Packet pack)
    {
        // Empty
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiDispAccountID = pack.GetUInt();
        m_ucAreaIndex = pack.GetByte();
        m_ucPosIndex = pack.GetByte();
    }
}

/// <summary>
/// Notification of a power figure for one area.
/// </summary>
class CSMsgNotifyFinalDispPower : Wrapper
{
    public UInt32 m_uiDispPower;
    public byte m_ucAreaIndex;

    public override void Serialize(Packet pack)
    {
        // Empty
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiDispPower = pack.GetUInt();
        m_ucAreaIndex = pack.GetByte();
    }
}

#endregion

#region Register for Group Competition notify

/// <summary>
/// Notification that an account joined a team at an area and position; CSMsgNotifyFinalCancelTeam
/// reads the same layout.
/// </summary>
class CSMsgNotifyFinalDispTeam : Wrapper
{
    public UInt32 m_uiAccountID;
    public byte m_ucTeamID;
    public byte m_ucAreaIndex;
    public byte m_ucPosIndex;

    public override void Serialize(Packet pack)
    {
        // Empty
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiAccountID = pack.GetUInt();
        m_ucTeamID = pack.GetByte();
        m_ucAreaIndex = pack.GetByte();
        m_ucPosIndex = pack.GetByte();
    }
}

/// <summary>
/// Notification carrying only a result byte.
/// </summary>
class CSMsgNotifyFinalKeyDispTeam : Wrapper
{
    public byte m_ucResult;

    public override void Serialize(Packet pack)
    {
        // Empty
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }
}

/// <summary>
/// Same four fields and order as CSMsgNotifyFinalDispTeam.
/// </summary>
class CSMsgNotifyFinalCancelTeam : Wrapper
{
    public UInt32 m_uiAccountID;
    public byte m_ucTeamID;
    public byte m_ucAreaIndex;
    public byte m_ucPosIndex;

    public override void Serialize(Packet pack)
    {
        // Empty
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiAccountID = pack.GetUInt();
        m_ucTeamID = pack.GetByte();
        m_ucAreaIndex = pack.GetByte();
        m_ucPosIndex = pack.GetByte();
    }
}

#endregion

#region Group Final Rank

/// <summary>
/// Rank request whose single payload byte is m_ucType.
/// </summary>
class CSMsgReqFinalRank : Wrapper
{
    public byte m_ucType;
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucType);
    }
    public override void UnSerialize(Packet pack)
    {
        // Empty
    }
}

class CSMsgResFinalRank : Wrapper
{
    public byte m_ucType;
    /// <summary>
    /// Both arrays hold exactly four entries, and UnSerialize replaces every slot with a new
    /// FinalUnionInfo on each call.
    /// </summary>
    public FinalUnionInfo[] m_uiBeforeRank = new FinalUnionInfo[4];
    public FinalUnionInfo[] m_uiAfterRank = new FinalUnionInfo[4];
    public class FinalUnionInfo
    {
        /// <summary>
        /// new UInt32() is simply 0 until a value is read.
        /// </summary>
        public UInt32 m_gId = new UInt32();
        public String m_name = String.Empty;
    };
    public override void Serialize(Packet pack)
    {
        // Empty
    }
    public override void UnSerialize(Packet pack)
    {
        m_ucType = pack.GetByte();

        // The packet holds four before-rank entries, then four after-rank entries, each a UInt
        // group ID followed by a fixed-length name block.
        for (int i = 0; i < 4; ++i)
        {
            m_uiBeforeRank[i] = new FinalUnionInfo();

            m_uiBeforeRank[i].m_gId = pack.GetUInt();

            byte[] szTempBuf = new byte[ClientComm.m_MAXNAMELENGTH];
            szTempBuf = pack.GetBytes(szTempBuf);
            m_uiBeforeRank[i].m_name = System.Text.Encoding.UTF8.GetString(szTempBuf, 0, ClientComm.m_MAXNAMELENGTH);
        }
        for (int i = 0; i < 4; ++i)
        {
            m_uiAfterRank[i] = new FinalUnionInfo();

            m_uiAfterRank[i].m_gId = pack.GetUInt();

            byte[] szTempBuf = new byte[ClientComm.m_MAXNAMELENGTH];
            szTempBuf = pack.GetBytes(szTempBuf);
            m_uiAfterRank[i].m_name = System.Text.Encoding.UTF8.GetString(szTempBuf, 0, ClientComm.m_MAXNAMELENGTH);
        }

    }
}

#endregion

#region Check Open Flag

/// <summary>
/// Open-flag request with no payload.
/// </summary>
class CSMsgReqFinalOpenFlag : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

class CSMsgResFinalOpenFlag : Wrapper
{
    public byte m_ucOpenFlag;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Single byte whose values are not interpreted here.
        m_ucOpenFlag = pack.GetByte();
    }
}

#endregion
