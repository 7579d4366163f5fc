/*
 * Sends one hero ID byte as the one-key equip request and reads back a single hero ID byte in the
 * reply.
 */
using UnityEngine;

public class C2SMsgOneKeyEquip_Req : Wrapper
{
    public byte m_HeroID;

	public C2SMsgOneKeyEquip_Req ()
	{

	}

	public override void Serialize (Packet pack)
    {
        pack.PutByte(m_HeroID);
	}

	public override void UnSerialize (Packet pack)
	{

	}
}

public class S2CMsgOneKeyEquip_Ret: Wrapper
{
    public byte m_HeroID;

	public S2CMsgOneKeyEquip_Ret ()
	{

	}

	public override void Serialize (Packet pack)
	{

	}

	public override void UnSerialize (Packet pack)
	{
        m_HeroID = pack.GetByte();
	}
}
