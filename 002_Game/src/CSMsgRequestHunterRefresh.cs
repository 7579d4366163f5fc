/*
 * A request with no body; neither method touches the packet.
 */
using UnityEngine;

public class CSMsgRequestHunterRefresh : Wrapper
{
    public CSMsgRequestHunterRefresh()
    {

    }

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
    }
}
