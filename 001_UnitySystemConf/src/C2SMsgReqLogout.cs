/*
 * Message with no payload: Serialize writes nothing and UnSerialize reads nothing.
 */
using UnityEngine;

public class C2SMsgReqLogout: Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
