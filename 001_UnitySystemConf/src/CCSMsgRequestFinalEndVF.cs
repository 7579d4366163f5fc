/*
 * Writes the win byte, a one-byte hero count, the hero ID bytes, then the ClientVerifyInfo packed
 * by reference.
 */
#region Using System Libraries

#endregion

//====================================================
//客户端请求战役校验
//====================================================
class CCSMsgRequestFinalEndVF : Wrapper
{
    public byte m_ucWin;
	public byte[] m_vecHeroID;
	public ClientVerifyInfo verifyinfo;

	public override void UnSerialize(Packet pack)
	{
		// Empty
	}

	public override void Serialize(Packet pack)
	{
		pack.PutByte(m_ucWin);
		// Length is cast to byte, so m_vecHeroID must be non-null and hold fewer than 256 IDs.
		pack.PutByte((byte)(m_vecHeroID.Length));
		pack.PutBytes(m_vecHeroID);
		verifyinfo.Pack(ref pack);
	}
}
