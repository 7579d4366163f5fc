/*
 * Feed request that writes one dragon id byte, and a reply that reads a result byte, the dragon id
 * byte and a ushort experience gain; RetType lists values 0 to 4.
 */
using UnityEngine;class C2SMsgFeedDragon_Req : Wrapper
{
    public byte 	m_ucDragonID;
	public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucDragonID);
    }

    public override void UnSerialize(Packet pack)
    {

    }
};

class S2CMsgFeedDragon_Ret : Wrapper 
{
	public enum RetType
	{
		Ret_Success = 0,
		Ret_No_Count,
		Ret_No_Item,
		Ret_No_Money,
		Ret_Exp_Full
	}
	
	public byte 	m_ucRet;
	public byte m_ucDragonID;
	public ushort m_usAddDragonExp;

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
		m_ucDragonID = pack.GetByte();
		m_usAddDragonExp = pack.GetUShort();
    }
}
