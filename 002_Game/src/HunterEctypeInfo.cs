/*
 * A record read from a packet as two unsigned ints, ectype id then reward index; Serialize writes
 * nothing.
 */
using System.Collections.Generic;
using UnityEngine;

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
