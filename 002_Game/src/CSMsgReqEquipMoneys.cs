/*
 * A request with no body; both methods are empty.
 */
using UnityEngine;

public class CSMsgReqEquipMoneys : Wrapper
{
    public CSMsgReqEquipMoneys()
    {
    }

    public override void Serialize(Packet pack)
    {        
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
