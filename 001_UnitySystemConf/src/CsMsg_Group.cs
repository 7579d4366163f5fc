using System.Collections.Generic;

/// <summary>
/// Union (group) messages and the union records they carry. Names are fixed-width fields of
/// ClientComm.m_MAXNAMELENGTH bytes; lists are a ushort count followed by the entries.
/// </summary>
public class GroupSimpleInfo : Wrapper
{
    public uint m_usID;
    public byte m_ucLevel;
    public byte m_ucIcon;
    public ushort m_usMemNum;
    public ushort m_usMaxMemNum;
    /// <summary>
    /// The player's relation to this union, compared with CUnion.UnionMemRelation.
    /// </summary>
    public byte m_ucRelation;
    public uint m_uiBattlePoint;
    public string m_szName;
    public string m_szLeader;
    public string m_szDeclare;

    public override void Serialize(Packet pack)
    {
    }

    /// <summary>
    /// The union list layout: id, level, icon, member counts, relation, battle point, then the
    /// name, leader and declaration texts.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_usID = pack.GetUInt();
        m_ucLevel = pack.GetByte();
        m_ucIcon = pack.GetByte();
        m_usMemNum = pack.GetUShort();
        m_usMaxMemNum = pack.GetUShort();
        m_ucRelation = pack.GetByte();
        m_uiBattlePoint = pack.GetUInt();
        m_szName = GroupMsgUtil.GetFixedString(pack, ClientComm.m_MAXNAMELENGTH);
        m_szLeader = GroupMsgUtil.GetFixedString(pack, ClientComm.m_MAXNAMELENGTH);
        m_szDeclare = GroupMsgUtil.GetFixedString(pack, CUnionCreate.MAX_GROUP_DECLARE_LENGTH);
    }

    /// <summary>
    /// The rank list layout: only what a rank row shows (id, level, icon, battle point, name and
    /// leader).
    /// </summary>
    public void UnSerializeRank(Packet pack)
    {
        m_usID = pack.GetUInt();
        m_ucLevel = pack.GetByte();
        m_ucIcon = pack.GetByte();
        m_uiBattlePoint = pack.GetUInt();
        m_szName = GroupMsgUtil.GetFixedString(pack, ClientComm.m_MAXNAMELENGTH);
        m_szLeader = GroupMsgUtil.GetFixedString(pack, ClientComm.m_MAXNAMELENGTH);
    }
}

/// <summary>
/// One union member, or one applicant in the join list.
/// </summary>
public class CGroupPlayerDBData : Wrapper
{
    public uint m_uiAccountID;
    public string m_szName;
    public byte m_ucLvl;
    public byte m_ucHeadID;
    /// <summary>
    /// 1 means the quality rim (m_ucQuality) is shown instead of a head frame.
    /// </summary>
    public byte m_ucFrameID;
    public byte m_ucQuality;
    /// <summary>
    /// A CUnion.UNION_POSITION value: 10 leader, 5 deputy.
    /// </summary>
    public byte m_ucJob;
    public uint m_uiPower;
    public uint m_uiContribution;
    /// <summary>
    /// Seconds since 1970 of the last logout; 0 while online.
    /// </summary>
    public uint m_uiLogoutTime;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiAccountID = pack.GetUInt();
        m_szName = GroupMsgUtil.GetFixedString(pack, ClientComm.m_MAXNAMELENGTH);
        m_ucLvl = pack.GetByte();
        m_ucHeadID = pack.GetByte();
        m_ucFrameID = pack.GetByte();
        m_ucQuality = pack.GetByte();
        m_ucJob = pack.GetByte();
        m_uiPower = pack.GetUInt();
        m_uiContribution = pack.GetUInt();
        m_uiLogoutTime = pack.GetUInt();
    }
}

/// <summary>
/// One entry of the union news list. Which fields are filled depends on uiNewsType
/// (CCSMsgResponseGetGroupNewsList.eGroupNewsType).
/// </summary>
public class GroupNews : Wrapper
{
    public uint m_uiTime;
    public uint uiNewsType;
    public string m_strEnterPlayer;
    public string m_strQuitPlayer;
    public string m_strKickPlayer;
    public string m_strPlayerName;
    public byte m_ucJob;
    public byte m_ucType;
    public uint m_uiExp;
    public GroupBossNews m_feedInfo;
    public List<ItemAward> m_rewards = new List<ItemAward>();

    public override void Serialize(Packet pack)
    {
    }

    /// <summary>
    /// Time and type come first; the rest is the part of the news that its type uses. A feed
    /// entry carries a whole GroupBossNews, whose rewards are the news rewards.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_uiTime = pack.GetUInt();
        uiNewsType = pack.GetUInt();
        switch ((CCSMsgResponseGetGroupNewsList.eGroupNewsType)uiNewsType)
        {
            case CCSMsgResponseGetGroupNewsList.eGroupNewsType.GNT_ENTER:
                m_strEnterPlayer = GroupMsgUtil.GetFixedString(pack, ClientComm.m_MAXNAMELENGTH);
                break;
            case CCSMsgResponseGetGroupNewsList.eGroupNewsType.GNT_QUIT:
                m_strQuitPlayer = GroupMsgUtil.GetFixedString(pack, ClientComm.m_MAXNAMELENGTH);
                break;
            case CCSMsgResponseGetGroupNewsList.eGroupNewsType.GNT_KICK:
                m_strKickPlayer = GroupMsgUtil.GetFixedString(pack, ClientComm.m_MAXNAMELENGTH);
                break;
            case CCSMsgResponseGetGroupNewsList.eGroupNewsType.GNT_APPOINT:
                m_strPlayerName = GroupMsgUtil.GetFixedString(pack, ClientComm.m_MAXNAMELENGTH);
                m_ucJob = pack.GetByte();
                break;
            case CCSMsgResponseGetGroupNewsList.eGroupNewsType.GNT_PRAY:
                m_strPlayerName = GroupMsgUtil.GetFixedString(pack, ClientComm.m_MAXNAMELENGTH);
                m_ucType = pack.GetByte();
                m_uiExp = pack.GetUInt();
                break;
            case CCSMsgResponseGetGroupNewsList.eGroupNewsType.GNT_FEED:
                m_feedInfo = new GroupBossNews();
                m_feedInfo.UnSerialize(pack);
                m_rewards = m_feedInfo.m_rewardItems;
                break;
        }
    }
}

/// <summary>
/// One union of the union battle top list.
/// </summary>
public class STFinalTopInfo
{
    /// <summary>
    /// 0 means the place is empty.
    /// </summary>
    public uint m_uiGroupID;
    public byte[] m_szName = new byte[ClientComm.m_MAXNAMELENGTH];

    public void UnSerialize(Packet pack)
    {
        m_uiGroupID = pack.GetUInt();
        pack.GetBytes(m_szName);
    }
}

/// <summary>
/// Reads the fixed-width text fields and ushort-counted lists shared by the union messages.
/// </summary>
public class GroupMsgUtil
{
    /// <summary>
    /// Decodes a fixed-width field of len bytes; the zero padding after the text is dropped.
    /// </summary>
    public static string GetFixedString(Packet pack, int len)
    {
        byte[] buf = new byte[len];
        pack.GetBytes(buf);
        return System.Text.Encoding.UTF8.GetString(buf, 0, len).TrimEnd('\0');
    }

    public static List<T> GetList<T>(Packet pack) where T : Wrapper, new()
    {
        List<T> list = new List<T>();
        ushort count = pack.GetUShort();
        for (int i = 0; i < count; i++)
        {
            T item = new T();
            item.UnSerialize(pack);
            list.Add(item);
        }
        return list;
    }
}

#region 请求

public class CSMsgRequestGetGroupInfo : Wrapper
{
    /// <summary>
    /// 0 asks for the player's union (or page 0 of the list when there is none), 1 for page ucPage.
    /// </summary>
    public byte ucType;
    public byte ucPage;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(ucType);
        pack.PutByte(ucPage);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgRequestCreateGroup : Wrapper
{
    public byte[] m_szName;
    public byte[] m_szDeclare;
    public byte m_ucIcon;

    public override void Serialize(Packet pack)
    {
        pack.PutBytes(m_szName);
        pack.PutBytes(m_szDeclare);
        pack.PutByte(m_ucIcon);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgRequestSearchGroup : Wrapper
{
    public byte[] m_szName;

    public override void Serialize(Packet pack)
    {
        pack.PutBytes(m_szName);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgRequestJoinGroup : Wrapper
{
    public uint m_usID;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_usID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgRequestGetGroupMembers : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// m_usID is the member who takes over when the leader quits, or the union's own id otherwise.
/// </summary>
public class CSMsgRequestQuitGroup : Wrapper
{
    public uint m_usID;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_usID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgRequestKickGroupMember : Wrapper
{
    public uint m_uiAccountID;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiAccountID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgRequestAppointGroupJob : Wrapper
{
    public uint uiAccountID;
    public byte m_ucJob;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(uiAccountID);
        pack.PutByte(m_ucJob);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// m_ucOp 0 accepts the applicant, 1 refuses.
/// </summary>
public class CSMsgRequestJoinGroupApplyProc : Wrapper
{
    public uint m_uiAccountID;
    public byte m_ucOp;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiAccountID);
        pack.PutByte(m_ucOp);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgReqModifyGroupDeclare : Wrapper
{
    public byte[] m_szDeclare;

    public override void Serialize(Packet pack)
    {
        pack.PutBytes(m_szDeclare);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgReqModifyGroupNotice : Wrapper
{
    public byte[] m_szNotice;

    public override void Serialize(Packet pack)
    {
        pack.PutBytes(m_szNotice);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgRequireGroupPray : Wrapper
{
    public byte ucType;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(ucType);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgRequireGetGroupPrayReward : Wrapper
{
    public byte m_ucRewardType;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucRewardType);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgReqGetGroupNewsList : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgReqGetGroupTip : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgReqFinalTop : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

#endregion

#region 回包

public class CCSMsgResponseGetGroupList : Wrapper
{
    public byte ucPage;
    public List<GroupSimpleInfo> m_GroupInfo = new List<GroupSimpleInfo>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        ucPage = pack.GetByte();
        m_GroupInfo = GroupMsgUtil.GetList<GroupSimpleInfo>(pack);
    }
}

/// <summary>
/// The player's own union. The texts stay raw fixed-width buffers; the receiver decodes them.
/// </summary>
public class CSMsgResponseGetGroupInfo : Wrapper
{
    public uint m_usID;
    public byte m_ucLevel;
    public byte m_ucIcon;
    public uint m_uiExp;
    public ushort m_usMemNum;
    public ushort m_usMaxMemNum;
    public ushort m_usProgress;
    public uint m_uiBitFlag;
    public byte[] m_szName = new byte[ClientComm.m_MAXNAMELENGTH];
    public byte[] m_szNotice = new byte[CUnionCreate.MAX_GROUP_NOTICE_LENGTH];
    public byte[] m_szDeclare = new byte[CUnionCreate.MAX_GROUP_DECLARE_LENGTH];
    public byte[] m_szCmderName = new byte[ClientComm.m_MAXNAMELENGTH];
    public byte m_ucJob;
    public uint m_uiContribution;
    public uint m_uiBattlePoint;
    public ushort m_usRank;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_usID = pack.GetUInt();
        m_ucLevel = pack.GetByte();
        m_ucIcon = pack.GetByte();
        m_uiExp = pack.GetUInt();
        m_usMemNum = pack.GetUShort();
        m_usMaxMemNum = pack.GetUShort();
        m_usProgress = pack.GetUShort();
        m_uiBitFlag = pack.GetUInt();
        pack.GetBytes(m_szName);
        pack.GetBytes(m_szNotice);
        pack.GetBytes(m_szDeclare);
        pack.GetBytes(m_szCmderName);
        m_ucJob = pack.GetByte();
        m_uiContribution = pack.GetUInt();
        m_uiBattlePoint = pack.GetUInt();
        m_usRank = pack.GetUShort();
    }
}

/// <summary>
/// The union replies below use 1 for success in m_ucRes / ucRes.
/// </summary>
public class CSMsgResponseCreateGroup : Wrapper
{
    public byte m_ucRes;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRes = pack.GetByte();
    }
}

public class CSMsgResponseJoinGroup : Wrapper
{
    public byte m_ucRes;
    public uint m_uiID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRes = pack.GetByte();
        m_uiID = pack.GetUInt();
    }
}

public class CCSMsgResponseGetGroupMembers : Wrapper
{
    public List<CGroupPlayerDBData> m_GroupMemberInfo = new List<CGroupPlayerDBData>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_GroupMemberInfo = GroupMsgUtil.GetList<CGroupPlayerDBData>(pack);
    }
}

public class CCSMsgResponseGetGroupJoinList : Wrapper
{
    public List<CGroupPlayerDBData> m_GroupJoinListInfo = new List<CGroupPlayerDBData>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_GroupJoinListInfo = GroupMsgUtil.GetList<CGroupPlayerDBData>(pack);
    }
}

/// <summary>
/// m_ucRes 1 is done and 3 asks for the join list again; m_ucFull 1 means the union was full.
/// </summary>
public class CSMsgResponseJoinGroupApplyProcRes : Wrapper
{
    public byte m_ucRes;
    public byte m_ucOp;
    public uint m_ucAccountID;
    public byte m_ucFull;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRes = pack.GetByte();
        m_ucOp = pack.GetByte();
        m_ucAccountID = pack.GetUInt();
        m_ucFull = pack.GetByte();
    }
}

public class CSMsgResponseModifyGroupDeclare : Wrapper
{
    public byte ucRes;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        ucRes = pack.GetByte();
    }
}

/// <summary>
/// The reply to CSMsgReqModifyGroupNotice.
/// </summary>
public class CSMsgRequireModifyGroupNotice : Wrapper
{
    public byte ucRes;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        ucRes = pack.GetByte();
    }
}

public class CSMsgResponseQuitGroup : Wrapper
{
    public byte ucRes;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        ucRes = pack.GetByte();
    }
}

public class CSMsgResponseAppointGroupJob : Wrapper
{
    public byte ucRes;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        ucRes = pack.GetByte();
    }
}

public class CSMsgResponseKickGroupMember : Wrapper
{
    public byte ucRes;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        ucRes = pack.GetByte();
    }
}

public class CSMsgResponseDisbandGroup : Wrapper
{
    public byte ucRes;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        ucRes = pack.GetByte();
    }
}

public class CSMsgResponseGroupPray : Wrapper
{
    public byte ucRes;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        ucRes = pack.GetByte();
    }
}

public class CSMsgResponseGetGroupPrayReward : Wrapper
{
    public byte ucRes;
    public byte m_ucRewardType;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        ucRes = pack.GetByte();
        m_ucRewardType = pack.GetByte();
    }
}

public class CCSMsgResponseGetGroupNewsList : Wrapper
{
    /// <summary>
    /// The kind of a GroupNews entry, as the server sends it in uiNewsType.
    /// </summary>
    public enum eGroupNewsType
    {
        GNT_ENTER = 0,
        GNT_QUIT = 1,
        GNT_KICK = 2,
        GNT_APPOINT = 3,
        GNT_PRAY = 4,
        GNT_FEED = 5,
    }

    public List<GroupNews> m_GroupNewsList = new List<GroupNews>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_GroupNewsList = GroupMsgUtil.GetList<GroupNews>(pack);
    }
}

/// <summary>
/// Bit 0: applications waiting, bit 1: prayer level reward, bit 2: prayer value reward.
/// </summary>
public class CSMsgResGetGroupTip : Wrapper
{
    public uint m_uiTipFlag;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiTipFlag = pack.GetUInt();
    }
}

public class CSMsgResponseFinalTop : Wrapper
{
    public STFinalTopInfo[] m_astFinalTopInfo = new STFinalTopInfo[0];

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_astFinalTopInfo = new STFinalTopInfo[pack.GetUShort()];
        for (int i = 0; i < m_astFinalTopInfo.Length; i++)
        {
            m_astFinalTopInfo[i] = new STFinalTopInfo();
            m_astFinalTopInfo[i].UnSerialize(pack);
        }
    }
}

#endregion
