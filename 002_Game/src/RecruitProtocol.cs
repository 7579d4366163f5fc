/// <summary>
/// Call-hero request sends one hero ID byte; S2CMsgAddHero_Ret reads the hero ID and then a quality
/// byte, nothing more.
/// </summary>
class C2SMsgCallHero_Req : Wrapper
{
	public byte m_ucHeroID;

	public C2SMsgCallHero_Req()
	{ 
	}

	public override void Serialize (Packet pack)
	{
		pack.PutByte(m_ucHeroID);
	}
	public override void UnSerialize (Packet pack)
	{
	}
};

public class S2CMsgAddHero_Ret : Wrapper
{	
	public byte m_ucHeroID;
	public byte m_ucQuality;
	
	public S2CMsgAddHero_Ret()
	{
	}

	public override void Serialize (Packet pack)
	{
	}
	
	public override void UnSerialize (Packet pack)
	{
		m_ucHeroID = pack.GetByte();
		m_ucQuality = pack.GetByte();
	}
}
