/*
 * Carries one reward item through a Packet as two uints: the item ID, then the item count.
 */
using UnityEngine;

public class AwardItemInfoWrap : Wrapper
{
    public uint	m_uiItemID;
	public uint	m_uiItemNum;
	
	public override void Serialize(Packet pack)
	{
		pack.PutUInt(m_uiItemID);
		pack.PutUInt(m_uiItemNum);
	}

	public override void UnSerialize(Packet pack)
	{
		m_uiItemID = pack.GetUInt();
		m_uiItemNum = pack.GetUInt();
	}
}
