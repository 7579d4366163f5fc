/*
 * Builds activity-ranking requests and reads their replies: which rank types are active, one rank
 * type's table with the player's own standing, and a notice when a rank changes. Requests carry at
 * most the chosen rank type byte, and replies are read field by field in wire order.
 */
using System;
using System.Collections.Generic;

public class C2SMsgReqActivityRankGetActive : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgResActivityRankGetActive : Wrapper
{
    public List<byte> m_vecTypes = new List<byte>();

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_vecTypes.Clear();

        // The count is one byte, so at most 255 types follow, each one byte long.
        byte count = pack.GetByte();
        for (int i = 0; i < count; i++)
        {
            m_vecTypes.Add(pack.GetByte());
        }
    }
}

public class C2SMsgReqActivityRankGetRankData:Wrapper
{
    public byte m_ucRankType;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucRankType);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgResActivityRankGetRankData:Wrapper
{
    public byte m_ucResult;
    public byte m_ucRankType;
    public byte m_ucRank;
    public uint m_uiValue;
    public Dictionary<Int32, UnitySystemConf.SystemData.PlayerActivityRankInfo> m_vecRankData = new Dictionary<Int32, UnitySystemConf.SystemData.PlayerActivityRankInfo>();

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_vecRankData.Clear();

        m_ucResult = pack.GetByte();
        m_ucRankType = pack.GetByte();
        m_ucRank = pack.GetByte();
        m_uiValue = pack.GetUInt();

        byte size = pack.GetByte();
        // Keys run from 1 to size, so each entry's key is its position in the list; with size 3
        // the keys are 1, 2 and 3.
        for (int i = 1; i <= size; i++)
        {
            UnitySystemConf.SystemData.PlayerActivityRankInfo data = new UnitySystemConf.SystemData.PlayerActivityRankInfo();
            data.Serialize(pack);

            m_vecRankData.Add(i, data);
        }
    }
}

public class S2CMsgNtfActivityRankRankChanged:Wrapper
{
    public byte m_ucRankType;
    public uint m_uiAccountID;
    public byte m_ucRankLast;
    public byte m_ucRankCur;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The body is a fixed seven bytes: type 1, account ID 4, previous rank 1, current rank 1.
        m_ucRankType = pack.GetByte();
        m_uiAccountID = pack.GetUInt();
        m_ucRankLast = pack.GetByte();
        m_ucRankCur = pack.GetByte();
    }
}
