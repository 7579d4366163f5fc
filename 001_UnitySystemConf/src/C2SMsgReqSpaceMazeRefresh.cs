/*
 * Request with no fields: Serialize writes nothing and UnSerialize reads nothing.
 */
#region Using System Libraries

#endregion

class C2SMsgReqSpaceMazeRefresh : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
