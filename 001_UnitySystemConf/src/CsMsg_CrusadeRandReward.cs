/*
 * Message types for a sweep exchange and for two one-byte result replies. The sweep reply reads a
 * byte-counted list of SpringHuntingSweepInfo, and each of those reads a box flag and then its own
 * byte-counted list of AwardItemInfo ID and amount pairs. Every Serialize here writes nothing, and
 * CSMsgReqCrusadeSweep and CSMsgRequestCrusadeRestart have no body at all. Fields carry no tags on
 * the wire, so reads must keep the exact order shown.
 */
using System.Collections.Generic;

public class CCSMsgResponseCrusadeSweep : Wrapper
{
    public List<SpringHuntingSweepInfo> m_vecSweepInfo = new List<SpringHuntingSweepInfo>();

    public override void Serialize(Packet pack)
    {          
    }
    //protocol body
    public override void UnSerialize(Packet pack)
    {
        // The count is one byte, so a reply holds at most 255 sweeps; entries are appended, so
        // UnSerialize expects a fresh instance.
        byte sweepCount = pack.GetByte();
        for (int itor = 0; itor < sweepCount; itor++)
        {
            SpringHuntingSweepInfo sweep = new SpringHuntingSweepInfo();
            sweep.UnSerialize(pack);
            m_vecSweepInfo.Add(sweep);
        }
    }
}

public class CSMsgReqCrusadeSweep : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }
    //protocol body
    public override void UnSerialize(Packet pack)
    {

    }
}


public class SpringHuntingSweepInfo : Wrapper
{
    public bool m_bIsBox;//是否为宝箱信息
    public List<AwardItemInfo> m_vecItem = new List<AwardItemInfo>();
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_bIsBox = pack.GetBool();
        byte itemCount = pack.GetByte();
        for (int itor = 0; itor < itemCount; itor++)
        {
            AwardItemInfo reward = new AwardItemInfo();
            reward.UnSerialize(pack);
            m_vecItem.Add(reward);
        }
    }
}

public class AwardItemInfo : Wrapper
{
    public uint uiItemID;
    public uint uiItemNum;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The ID is read before the count; both are uints, so read order is the only thing that
        // tells them apart.
        uiItemID = pack.GetUInt();
        uiItemNum = pack.GetUInt();
    }
}

public class CSMsgResponseBuyYdayCrusadeReward : Wrapper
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

public class CSMsgRequestCrusadeRestart : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgResponseCrusadeRestart : Wrapper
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
