/*
 * Territory patrol messages: requests to begin or end a patrol, fetch all territory state and
 * collect a reward, plus their replies. The state reply is a byte-counted list of TerritoryInfo.
 * Each TerritoryInfo holds byte-counted lists of hero IDs, TerritoryEvent entries and
 * AwardItemInfo rewards. While decoding, TerritoryInfo also looks up the CData_TerritoryReward
 * table by territory ID and hero count to fill m_nGap, so reading a territory depends on that
 * table as well as on the packet.
 */
using System.Collections.Generic;

public class TerritoryEvent : Wrapper
{
    public byte m_ucID;
    public uint m_uiHeroID;
    public uint m_uiItemID;
    public uint m_uiItemCount;

    /// <summary>
    /// The explicit zeroing matches the C# defaults; the fields hold zeros until UnSerialize runs.
    /// </summary>
    public TerritoryEvent()
    {
        m_ucID = 0;
        m_uiHeroID = 0;
        m_uiItemID = 0;
        m_uiItemCount = 0;
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Fixed layout: an ID byte, then three uints for hero, item and item count.
        m_ucID = pack.GetByte();
        m_uiHeroID = pack.GetUInt();
        m_uiItemID = pack.GetUInt();
        m_uiItemCount = pack.GetUInt();
    }
}

public class TerritoryInfo : Wrapper
{
    public byte m_ucID;
    public byte m_ucPatrolType;
    public uint m_uiBeginTime;
    /// <summary>
    /// Not on the wire; UnSerialize sets it from the reward table, and it stays 0 when the lookup
    /// fails.
    /// </summary>
    public int m_nGap;
    public List<uint> m_vecHeroID = new List<uint>();
    public List<TerritoryEvent> m_vecEvent = new List<TerritoryEvent>();
    public List<AwardItemInfo> m_vecReward = new List<AwardItemInfo>();

    public TerritoryInfo()
    {
        m_ucID = 0;
        m_ucPatrolType = 0;
        m_uiBeginTime = 0;
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucID = pack.GetByte();
        m_ucPatrolType = pack.GetByte();
        m_uiBeginTime = pack.GetUInt();
        // Three lists follow in fixed order, each with a one-byte count: hero IDs as uints, then
        // events, then rewards.
        byte heroNum = pack.GetByte();
        for (int itor = 0; itor < heroNum; itor++)
        {
            m_vecHeroID.Add(pack.GetUInt());
        }
        byte eventNum = pack.GetByte();
        for (int itor = 0; itor < eventNum; itor++)
        {
            TerritoryEvent territoryEvent = new TerritoryEvent();
            territoryEvent.UnSerialize(pack);
            m_vecEvent.Add(territoryEvent);
        }
        byte rewardNum = pack.GetByte();
        for (int itor = 0; itor < rewardNum; itor++)
        {
            AwardItemInfo reward = new AwardItemInfo();
            reward.UnSerialize(pack);
            m_vecReward.Add(reward);
        }
        // The lookup key is the territory ID plus the hero count just read. For example, territory
        // 3 with 2 heroes looks up the (3, 2) element, and its m_Efficiency is copied into m_nGap.
        CData_TerritoryReward_Element element = CData_TerritoryReward.GetInstance().GetValue_ByIDAndHeroNum(m_ucID, heroNum);
        // When GetError reports failure, m_nGap keeps its prior value, which is 0 on a fresh
        // instance.
        if (!element.GetError())
        {
            m_nGap = element.m_Efficiency;
        }
    }
}

public class CSMsgRequestEndTerritoryPatrol : Wrapper
{
    public byte m_ucID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgResponseEndTerritoryPatrol : Wrapper
{
    public byte m_ucID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucID = pack.GetByte();
    }
}

public class CCSMsgResponseGetTerritoryInfo : Wrapper
{
    public List<TerritoryInfo> m_vecTerritory = new List<TerritoryInfo>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The count is one byte, so at most 255 territories arrive, and each TerritoryInfo does
        // its own table lookup as it is read.
        byte territoryCount = pack.GetByte();
        for (int itor = 0; itor < territoryCount; itor++)
        {
            TerritoryInfo territory = new TerritoryInfo();
            territory.UnSerialize(pack);
            m_vecTerritory.Add(territory);
        }
    }
}

public class CCSMsgRequestBeginTerritoryPatrol : Wrapper
{
    public byte m_ucID;
    public byte m_ucPatrolType;
    public List<uint> m_vecHeroID = new List<uint>();

    public override void UnSerialize(Packet pack)
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucID);
        pack.PutByte(m_ucPatrolType);
        // The hero count goes out as one byte, so the list must hold no more than 255 IDs for the
        // count to agree with the IDs that follow.
        pack.PutByte((byte)m_vecHeroID.Count);
        for (int itor = 0; itor < m_vecHeroID.Count; itor++)
        {
            pack.PutUInt(m_vecHeroID[itor]);
        }
    }
}

public class CCSMsgResponseGetTerritoryReward : Wrapper
{
    public byte m_ucID;

    public override void UnSerialize(Packet pack)
    {
        m_ucID = pack.GetByte();
    }

    public override void Serialize(Packet pack)
    {
    }
}

public class CSMsgRequestGetTerritoryInfo : Wrapper
{
    public override void UnSerialize(Packet pack)
    {
    }

    public override void Serialize(Packet pack)
    {
    }
}

public class CSMsgRequestGetTerritoryReward : Wrapper
{
    public byte m_ucID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgResponseBeginTerritoryPatrol : Wrapper
{
    public byte m_ucID;

    public override void UnSerialize(Packet pack)
    {
        m_ucID = pack.GetByte();
    }

    public override void Serialize(Packet pack)
    {
    }
}
