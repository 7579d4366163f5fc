/// <summary>
/// C2SMsgChangeHead_Req
/// </summary>
class C2SMsgChangeHead_Req : Wrapper
{
    public byte m_ucHeadType;
    public byte m_ucHeadID;
    public C2SMsgChangeHead_Req()
    {
    }

    public override void Serialize(Packet pack)
    {
        // The body is two bytes: the head type first, then the head ID.
        pack.PutByte(m_ucHeadType);
        pack.PutByte(m_ucHeadID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// S2CMsgChangeHead_Ret
/// </summary>
public class S2CMsgChangeHead_Ret : Wrapper
{
    public byte m_ucHeadType;
    public byte m_ucHeadID;
    public S2CMsgChangeHead_Ret()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The reply uses the same two-byte layout as the request, read in the same order: type,
        // then ID.
        m_ucHeadType = pack.GetByte();
        m_ucHeadID = pack.GetByte();
    }
}

/// <summary>
/// CSMsgNotifyGPChange
/// </summary>
public class CSMsgNotifyGPChange : Wrapper
{
    public ushort m_usGroupBasePoint;
    public int m_iGroupPoint;
    public uint m_uiGroupTotalPoint;

    public CSMsgNotifyGPChange()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Reads ten bytes in this order: a ushort base point, a signed int group point that can be
        // negative, then a uint total.
        m_usGroupBasePoint = pack.GetUShort();
        m_iGroupPoint = pack.GetInt();
        m_uiGroupTotalPoint = pack.GetUInt();
    }
}
