/*
 * Reads the refresh count and hunter level as bytes and hunter experience as a uint. It then reads
 * exactly three hunter ectype entries with no count prefix, each decoded by HunterEctypeInfo and
 * appended to the list.
 */
using System.Collections.Generic;
using UnityEngine;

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
        for (int i = 0; i < 3; ++i)
        {
            HunterEctypeInfo tempEctypeInfo = new HunterEctypeInfo();
            tempEctypeInfo.UnSerialize(pack);
            hunterEctypeInfo.Add(tempEctypeInfo);
        }
    }
}
