/*
 * Both classes declare no fields and leave Serialize and UnSerialize empty, so the request and the
 * reply add nothing to the packet body.
 */
using UnityEngine;

internal class C2SMsgBuyPVPCount : Wrapper
{
    public C2SMsgBuyPVPCount()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

internal class S2CMsgBuyPVPCount : Wrapper
{
    public S2CMsgBuyPVPCount()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
