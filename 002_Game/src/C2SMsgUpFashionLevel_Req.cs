/*
 * Both classes hold no fields and leave Serialize and UnSerialize empty, so the level-up request
 * and its reply have no body.
 */
using UnityEngine;

internal class C2SMsgUpFashionLevel_Req : Wrapper
{
    public C2SMsgUpFashionLevel_Req()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

internal class S2CMsgUpFashionLevel_Ret : Wrapper
{
    public S2CMsgUpFashionLevel_Ret()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
