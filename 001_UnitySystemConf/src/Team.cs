
/// <summary>
/// Message bodies for changing the head and for group-point notices. The change request writes head
/// type then head ID, and the reply reads them back in the same order. The point notice reads base,
/// group and total points.
/// </summary>
class C2SMsgChangeHead_Req : Wrapper
{
    public byte m_ucHeadType;
    public byte m_ucHeadID;

	public override void Serialize(Packet pack)
	{
        pack.PutByte(m_ucHeadType);
        pack.PutByte(m_ucHeadID);

	}
	public override void UnSerialize(Packet pack)
	{
	}
}


public class S2CMsgChangeHead_Ret : Wrapper
{

    public byte m_ucHeadType;
    public byte m_ucHeadID;

	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
        m_ucHeadType = pack.GetByte();
        m_ucHeadID = pack.GetByte();        
	}
}

public class CSMsgNotifyGPChange : Wrapper
{
    public ushort m_usGroupBasePoint;	//红点积分
    public int m_iGroupPoint;			//黄点积分
    public uint m_uiGroupTotalPoint;	//总点积分

	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
        m_usGroupBasePoint = pack.GetUShort();
        m_iGroupPoint = pack.GetInt();
        m_uiGroupTotalPoint = pack.GetUInt();
	}
}
