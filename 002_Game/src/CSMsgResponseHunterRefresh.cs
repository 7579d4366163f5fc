/*
 * Decodes exactly three hunter ectype entries, with no count read from the packet; each
 * HunterEctypeInfo reads its own fields in turn and is appended to the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class CSMsgResponseHunterRefresh : Wrapper
{
    public List<HunterEctypeInfo> hunterEctypeInfo = new List<HunterEctypeInfo>();
    public CSMsgResponseHunterRefresh()
    {

    }

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        for (int i = 0; i < 3; ++i)
        {
            HunterEctypeInfo tempEctypeInfo = new HunterEctypeInfo();
            tempEctypeInfo.UnSerialize(pack);
            hunterEctypeInfo.Add(tempEctypeInfo);
        }
    }
}
