/// <summary>
/// Server notice read as two uints, the total first and then today's; Serialize writes nothing.
/// </summary>
class S2CMsgNotifyTotalAddChange : Wrapper
{
    public uint m_uiTotalAdd;
    public uint m_uiTodayAdd;

    public S2CMsgNotifyTotalAddChange()
	{
	}

	public override void Serialize (Packet pack)
	{
	}

    public override void UnSerialize(Packet pack)
    {
        m_uiTotalAdd = pack.GetUInt();
        m_uiTodayAdd = pack.GetUInt();
    }
}
