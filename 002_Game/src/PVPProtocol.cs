/// <summary>
/// Dragon skill upgrade exchange: the request sends one dragon ID byte, and the reply reads the
/// dragon ID and then a skill level byte.
/// </summary>
class C2SMsgUpDragonSkill_Req : Wrapper
{
	public byte m_ucDragonID;

	public C2SMsgUpDragonSkill_Req()
	{ 
	}
	
	public override void Serialize (Packet pack)
	{
		pack.PutByte(m_ucDragonID);
	}
	public override void UnSerialize (Packet pack)
	{
	}
};


class S2CMsgUpDragonSkill_Ret : Wrapper
{
	
	public byte m_ucDragonID;
	public byte  m_ucSkillLevel;

	public S2CMsgUpDragonSkill_Ret()
	{
	}
	
	public override void Serialize (Packet pack)
	{
	}
	
	public override void UnSerialize (Packet pack)
	{
		m_ucDragonID = pack.GetByte();
		m_ucSkillLevel = pack.GetByte();
	}
}
