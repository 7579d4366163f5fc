/// <summary>
/// Carries a battle result as three bytes (result code, win flag, diamond reward multiple), written
/// and read back in that same order.
/// </summary>
internal class BattleOverWrap : Wrapper
{
	public byte m_ucRet;
	public byte m_ucIsWin;
	public byte ucRewardDiamondMultiple;

	public override void Serialize(Packet pack)
	{
		pack.PutByte(m_ucRet);
		pack.PutByte(m_ucIsWin);
		pack.PutByte(ucRewardDiamondMultiple);
	}

	public override void UnSerialize(Packet pack)
	{
		m_ucRet = pack.GetByte();
		m_ucIsWin = pack.GetByte();
		ucRewardDiamondMultiple = pack.GetByte();
	}
	
}
