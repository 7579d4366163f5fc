/// <summary>
/// Message bodies for account binding, purchase receipt checks and order completion notices.
/// Requests write strings and bytes in a fixed order. Replies and the order notice read a result,
/// or the order's ID, charge ID and cash amount.
/// </summary>
public class CCSMsgRequestBindAccount : Wrapper
{
	public string m_strNewUserIdentity;

	public string m_strToken;

	public CCSMsgRequestBindAccount()
	{
	}

	public override void Serialize(Packet pack)
	{
		pack.PutString(this.m_strNewUserIdentity);
		pack.PutString(this.m_strToken);
	}

	public override void UnSerialize(Packet pack)
	{
	}
}
public class CSMsgResponseBindAccount : Wrapper
{
	public ushort m_usResult;

	public CSMsgResponseBindAccount()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		this.m_usResult = pack.GetUShort();
	}
}
public class CCSMsgRequestVerifyReceipt : Wrapper
{
	public byte ucDeviceType;

	/// <summary>
	/// These strings start empty rather than null, so any left unset go out as empty strings.
	/// </summary>
	public string strPackageName = string.Empty;

	public string strProductID = string.Empty;

	public string strReceiptData = string.Empty;

	public string strExt = string.Empty;

	public CCSMsgRequestVerifyReceipt()
	{
		this.ucDeviceType = 0;
	}

	public override void Serialize(Packet pack)
	{
		pack.PutString(this.strPackageName);
		pack.PutString(this.strProductID);
		// On the wire, the device type byte sits between the product ID and the receipt data.
		pack.PutByte(this.ucDeviceType);
		pack.PutString(this.strReceiptData);
		pack.PutString(this.strExt);
	}

	public override void UnSerialize(Packet pack)
	{
	}
}
public class CSMsgResponseVerifyReceipt : Wrapper
{
	public byte ucResult;

	public CSMsgResponseVerifyReceipt()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		this.ucResult = pack.GetByte();
	}
}
public class S2CMsgNtfOrderComplete : Wrapper
{
	private const short MAX_COMMODITY_LENGTH = 50;

	public ulong m_u64OrderID;

	public byte m_ucChargeID;

	public int m_iCash;

	public S2CMsgNtfOrderComplete()
	{
	}

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		// The read order is a ulong order ID, a byte charge ID, then a signed int cash amount.
		this.m_u64OrderID = pack.GetULong();
		this.m_ucChargeID = pack.GetByte();
		this.m_iCash = pack.GetInt();
	}
}
