/// <summary>
/// PVP info and hello exchanges. The empty PVP request is paired with a reply whose UnSerialize
/// writes rank, points, five defending hero bytes, gun and pet choices, the remaining count and the
/// reward record straight into the shared UnitySystemConf.SystemData. The hello pair carries only a
/// ushort result code.
/// </summary>
public class C2SMsgReqPvpInfo : Wrapper
{
    public C2SMsgReqPvpInfo()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgResPvpInfo : Wrapper
{
    public S2CMsgResPvpInfo()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Values go straight into global state as they are read, and the reads are sequential, so
        // this order must match the sender's field order.
        UnitySystemConf.SystemData.m_PVPInfo.usRank          = pack.GetUShort();
        UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint      = pack.GetUInt();
        UnitySystemConf.SystemData.m_PVPInfo.uiLastWeekPvpPoint  = pack.GetUInt();
        UnitySystemConf.SystemData.m_uiHistoryPvpPoint        = pack.GetUInt();
        // Exactly five defending hero bytes are read, so ucDefHero must hold at least five
        // entries.
        for (int i = 0; i < 5; ++i)
        {
            UnitySystemConf.SystemData.m_PVPInfo.ucDefHero[i]   = pack.GetByte();
        }

        UnitySystemConf.SystemData.m_GurPVPDefGunID         = pack.GetByte();
        UnitySystemConf.SystemData.m_GurPVPDefPetID         = pack.GetByte();

        UnitySystemConf.SystemData.m_PVPInfo.ucRestNum       = pack.GetByte();
        UnitySystemConf.SystemData.m_ucGetRewardRecord      = pack.GetByte();
    }
}

public class CSMsgRequestHello : Wrapper
{
    public CSMsgRequestHello()
    {

    }

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {

    }
}

public class CSMsgResponseHello : Wrapper
{
    public enum RetType
    {
        eCR_Success = 0,
        eCR_Error = 1,
    }

    public ushort m_usResultID;
    public CSMsgResponseHello()
    {

    }

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        // Compare this value with RetType: 0 means success and 1 means error.
        m_usResultID = pack.GetUShort();
    }
} 
