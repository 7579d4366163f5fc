/// <summary>
/// Item-use request, send-only: it writes the hero ID byte, then the item ID and use count, each
/// with PutUInt.
/// </summary>
class C2SMsgUseItem : Wrapper
{
	public byte		m_ucHeroID;
	public uint		m_uiItemID;	// item id（暂定）
	public ushort	m_usUseCount;

	public C2SMsgUseItem()
	{
	}
	
	public override void Serialize(Packet pack)
	{
		pack.PutByte(m_ucHeroID);
		pack.PutUInt(m_uiItemID);
		pack.PutUInt(m_usUseCount);
	}
	
	public override void UnSerialize(Packet pack)
	{
	}
}
