/*
 * Sends the task activity award ID as one byte and reads the same one-byte layout back, so both
 * directions carry only the award ID.
 */
using UnityEngine;

public class C2SMsgReceiveTaskActivityAward_Req : Wrapper
{
	public byte m_ucAwardID;

	public C2SMsgReceiveTaskActivityAward_Req ()
	{

	}

	public override void Serialize (Packet pack)
    {
        pack.PutByte(m_ucAwardID);
	}

	public override void UnSerialize (Packet pack)
	{

	}
}

public class S2CMsgReceiveTaskActivityAward_Ret: Wrapper
{
    public byte m_ucAwardID;

	public S2CMsgReceiveTaskActivityAward_Ret ()
	{

	}

	public override void Serialize (Packet pack)
	{

	}

	public override void UnSerialize (Packet pack)
	{
        m_ucAwardID = pack.GetByte();
	}
}
