/*
 * Reads sweep results: a pass ID, then a short count of sweep rounds, each round holding its own
 * short-counted list of AwardItemInfoWrap entries. Only UnSerialize does any work, and both
 * Serialize methods write nothing.
 */
using System.Collections.Generic;

public class SweepWrap : Wrapper
{
	public int m_uiPassID;
	public SweepAwardWrap[] sweepAward;

	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		m_uiPassID = pack.GetInt();
		sweepAward = new SweepAwardWrap[pack.GetShort()];
		for (int i = 0; i < sweepAward.Length; i++)
		{
			SweepAwardWrap sweepAwardWrap = new SweepAwardWrap();
			sweepAwardWrap.UnSerialize(pack);
			sweepAward[i] = sweepAwardWrap;
		}
	}
	
}

public class SweepAwardWrap : Wrapper
{
	public List<AwardItemInfoWrap> vecAwardItem;
	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		// A new list is created on every read, so items from an earlier UnSerialize call never
		// build up.
		vecAwardItem = new List<AwardItemInfoWrap>();
		int iSize = pack.GetShort();
		for (int i = 0; i < iSize; i++)
		{
			AwardItemInfoWrap awardItemInfoWrap = new AwardItemInfoWrap();
			awardItemInfoWrap.UnSerialize(pack);
			vecAwardItem.Add(awardItemInfoWrap);
		}
	}
}
