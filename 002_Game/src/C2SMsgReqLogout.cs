/// <summary>
/// Logout request whose Serialize and UnSerialize write and read no fields, so its body is empty.
/// </summary>
public class C2SMsgReqLogout : Wrapper
{
    public C2SMsgReqLogout()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
