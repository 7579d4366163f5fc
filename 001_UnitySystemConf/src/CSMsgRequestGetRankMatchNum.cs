/// <summary>
/// Request with no payload; both overrides leave the packet untouched.
/// </summary>
class CSMsgRequestGetRankMatchNum : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Empty
    }
}
