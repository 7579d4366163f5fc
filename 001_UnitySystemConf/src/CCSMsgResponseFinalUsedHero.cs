/*
 * Reads a one-byte count of hero IDs into a fixed 100-slot array, storing at most 100 while still
 * reading every ID so later reads stay aligned.
 */
#region Using System Libraries

#endregion

//====================================================
//后台返回是否有已报名的武将消息
//====================================================
class CCSMsgResponseFinalUsedHero : Wrapper
{
	public byte m_ucHeroNum;
    public byte[] m_auHeroID = new byte[100];
	public override void UnSerialize(Packet pack)
	{
		byte ucHeroNum = pack.GetByte();
		// With a count of 120, m_ucHeroNum becomes 100 and IDs 101 to 120 are read and dropped.
		m_ucHeroNum = ucHeroNum < m_auHeroID.Length ? ucHeroNum : (byte)m_auHeroID.Length;
		for (int i = 0; i < ucHeroNum; i++)
		{
            byte ucHeroID = pack.GetByte();
            if (i < m_auHeroID.Length)
            {
                m_auHeroID[i] = ucHeroID;
            }
		}
	}

	public override void Serialize(Packet pack)
	{
		// Empty
	}
}
