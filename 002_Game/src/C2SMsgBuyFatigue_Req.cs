/// <summary>
/// C2SMsgBuyFatigue_Req
/// </summary>
class C2SMsgBuyFatigue_Req : Wrapper
{
    public C2SMsgBuyFatigue_Req()
    {
    }

    /// <summary>
    /// This request has no payload and writes nothing.
    /// </summary>
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
