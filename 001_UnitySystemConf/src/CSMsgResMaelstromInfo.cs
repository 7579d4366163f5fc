/*
 * Reads three count bytes, then exactly 64 fixed-size records of five bytes each: pass count,
 * three star bytes and a reward byte, so the record block is always 320 bytes.
 */
#region Using System Libraries

#endregion

//====================================================
//后台返回漩涡本信息消息
//====================================================
class CSMsgResMaelstromInfo : Wrapper
{
    /// <summary>
    /// Size of each record's star array; changing it changes the per-record byte count read.
    /// </summary>
    private const int   ONE_MAELSTROM_BYTE      = 3;
    private const int   MAX_MAELSTROM_NUM       = 64;
    public byte         m_ucPassWorldCnt;
    public byte         m_ucDayPassCnt;
    public byte         m_ucDayBuyCnt;
	/// <summary>
	/// Slots stay null until UnSerialize fills all 64.
	/// </summary>
	public MaelstromBitInfo[] m_astBitInfo = new MaelstromBitInfo[MAX_MAELSTROM_NUM];
	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		m_ucPassWorldCnt = pack.GetByte();
        m_ucDayPassCnt = pack.GetByte();
        m_ucDayBuyCnt = pack.GetByte();
		for (int i = 0; i < MAX_MAELSTROM_NUM; i++)
		{
			m_astBitInfo[i] = new MaelstromBitInfo();
			m_astBitInfo[i].m_ucPassCnt = pack.GetByte();
			for (int j = 0; j < ONE_MAELSTROM_BYTE; j++)
			{
				m_astBitInfo[i].m_btMaelstromStar[j] = pack.GetByte(); 
			}
			m_astBitInfo[i].m_btMaelstromReward = pack.GetByte();
		}
	}

	public class MaelstromBitInfo
	{
		public byte m_ucPassCnt;
		public byte[] m_btMaelstromStar = new byte[ONE_MAELSTROM_BYTE];
		public byte m_btMaelstromReward;
	}
}
