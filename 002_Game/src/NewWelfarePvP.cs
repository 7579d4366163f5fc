/// <summary>
/// Activity shop purchase: the request writes the shop ID byte and then the item index byte, and
/// the response reads one result byte.
/// </summary>
class CSMsgRequestBuyActShop : Wrapper
{
	public byte		m_ucShopID;
	public byte		m_ucIndex;
	
	public CSMsgRequestBuyActShop()
	{
	}

	public override void Serialize (Packet pack)
	{
		pack.PutByte(m_ucShopID);
		pack.PutByte(m_ucIndex);
	}

	public override void UnSerialize(Packet pack)
	{
	}
}

class CSMsgResponseBuyActShop : Wrapper
{
	public byte m_ucResult;
	
	public CSMsgResponseBuyActShop()
	{
	}

	public override void Serialize (Packet pack)
	{
	}
	
	public override void UnSerialize(Packet pack)
	{
		m_ucResult = pack.GetByte();
	}
}
