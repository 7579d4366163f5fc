/*
 * Sends a star award index as a four-byte uint, and reads a reply of a result byte followed by a
 * one-byte index.
 */
using UnityEngine;

internal class C2SMsgReceiveStarAward_Req : Wrapper
{
    public uint m_ucIndex;

	public C2SMsgReceiveStarAward_Req ()
	{

	}

	public override void Serialize (Packet pack)
    {
        pack.PutUInt(m_ucIndex);
	}

	public override void UnSerialize (Packet pack)
	{

	}
}

internal class S2CMsgReceiveStarAward_Ret: Wrapper
{
    public byte m_ucRet;
    public byte m_ucIndex;

	public S2CMsgReceiveStarAward_Ret ()
	{

	}

	public override void Serialize (Packet pack)
	{

	}

	public override void UnSerialize (Packet pack)
	{
        m_ucRet = pack.GetByte();
        m_ucIndex = pack.GetByte();
	}
}
