/*
 * Reply with no fields: both overrides leave the packet untouched.
 */
#region Using System Libraries

#endregion

class S2CMsgResNomanlandBuyTimes : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
