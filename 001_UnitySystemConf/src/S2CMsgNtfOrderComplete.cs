/// <summary>
/// Decodes a completed-order notice: an eight-byte order ID, a one-byte charge ID and a signed
/// four-byte cash amount.
/// </summary>
public class S2CMsgNtfOrderComplete : Wrapper
{
	private const short MAX_COMMODITY_LENGTH = 50;
	public ulong m_u64OrderID;
	public byte m_ucChargeID;
	public int m_iCash;

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		m_u64OrderID = pack.GetULong();
		m_ucChargeID = pack.GetByte();
		m_iCash = pack.GetInt();
	}
}
