/// <summary>
/// Base of every network message and of the records they carry. Serialize writes the fields into
/// the packet in wire order; UnSerialize reads them back in the same order.
/// </summary>
public abstract class Wrapper
{
	public abstract void Serialize(Packet pack);
	public abstract void UnSerialize(Packet pack);
}
