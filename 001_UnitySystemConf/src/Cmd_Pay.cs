/*
 * Charge and order messages. The charge-list request and reply carry no fields, and the order
 * request sends one charge id byte. The order reply reads a result, the charge id, a ulong order
 * id, an int cash amount and commodity bytes.
 */
using System.Text;
using UnityEngine;

public class CSMsgRequestGetChargeList : Wrapper
{
    public override void Serialize(Packet pack)
    {
        
    }

    public override void UnSerialize(Packet pack)
    {
        
    }
};
public class CCSMsgResGetChargeList : Wrapper
{
	public byte m_ucResultID = 0;    
    
    public override void Serialize(Packet pack)
    {
        
    }

    public override void UnSerialize(Packet pack)
    {
        
    }
};
public class CSMsgRequestGetOrder : Wrapper
{
	public byte m_ucChargeID = 0;
    
    public override void Serialize(Packet pack)
    {
		pack.PutByte(m_ucChargeID);
    }

    public override void UnSerialize(Packet pack)
    {
        
    }
};
public class CSMsgResponseGetOrder : Wrapper
{
	public byte m_ucResultID = 0;
	public byte m_ucChargeID = 0;
	public ulong m_ullOrderID = 0;
	public int m_iCash = 0;
	public byte[] m_szCommodity = new byte[50];
	
	public override void Serialize(Packet pack)
	{
		
	}
	
	public override void UnSerialize(Packet pack)
	{
		m_ucResultID = pack.GetByte();
		m_ucChargeID = pack.GetByte();
		m_ullOrderID = pack.GetULong();
		m_iCash = pack.GetInt();
		// The 50-byte array is passed to GetBytes, and the field is replaced by what GetBytes
		// returns.
		m_szCommodity = pack.GetBytes(m_szCommodity);
	}
};
