/*
 * Reads three bytes in order: the result code, the claimed ID and the amount added.
 */
using UnityEngine;

internal class S2CMsgReceiveFatigue_Ret : Wrapper
{
    /// <summary>
    /// AR_Sucess is 0 and AR_Failed is 1.
    /// </summary>
    public enum ActRes
    {
        AR_Sucess,
        AR_Failed,
    }

    public byte m_ucRet;
    public byte m_ucID;
    public byte m_ucAddNum;

	public S2CMsgReceiveFatigue_Ret ()
	{
	}

	public override void Serialize (Packet pack)
	{
	}

	public override void UnSerialize (Packet pack)
    {
        m_ucRet = pack.GetByte();
        m_ucID = pack.GetByte();
        m_ucAddNum = pack.GetByte();
	}
}
