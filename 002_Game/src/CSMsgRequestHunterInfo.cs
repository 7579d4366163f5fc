/*
 * A request with no body; neither method touches the packet.
 */
using UnityEngine;

public class CSMsgRequestHunterInfo : Wrapper
{
    public CSMsgRequestHunterInfo()
    {

    }

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
    }
}
