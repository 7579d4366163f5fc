/// <summary>
/// Request that writes a shop ID byte, then a type byte; ReqType gives 0 for open and 1 for
/// refresh.
/// </summary>
public class C2SMsgOpenPlayerShop_Req : Wrapper
{
    public enum ReqType
    {
        ReqType_Open,
        ReqType_Refresh,
    }

    public byte m_ucShopID;
    public byte m_ucType;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucShopID);
        pack.PutByte(m_ucType);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}//OpenShop
