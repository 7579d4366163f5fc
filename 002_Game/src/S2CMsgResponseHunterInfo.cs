using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One entry, shared by the info and refresh replies. Reads ectype ID, then reward index.
/// </summary>
public class HunterEctypeInfo : Wrapper
{
    public uint uiEctypeId = 0;
    public uint uiRewardIndex = 0;

    public HunterEctypeInfo()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        uiEctypeId = pack.GetUInt();
        uiRewardIndex = pack.GetUInt();
    }
}

public class CSMsgResponseHunterInfo : Wrapper
{
    public byte ucRefreshTimes = 0;
    public byte ucHunterLevel = 0;
    public uint uiHunterExp = 0;

    public List<HunterEctypeInfo> hunterEctypeInfo = new List<HunterEctypeInfo>();

    public CSMsgResponseHunterInfo()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        ucRefreshTimes = pack.GetByte();
        ucHunterLevel = pack.GetByte();
        uiHunterExp = pack.GetUInt();
        // Always exactly three entries with no count on the wire. Each is two uints, so six uints
        // follow the header fields.
        for (int i = 0; i < 3; ++i)
        {
            HunterEctypeInfo tempEctypeInfo = new HunterEctypeInfo();
            tempEctypeInfo.UnSerialize(pack);
            hunterEctypeInfo.Add(tempEctypeInfo);
        }
    }
}
