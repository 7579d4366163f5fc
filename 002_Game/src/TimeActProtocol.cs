/*
 * Shooting activity messages: both requests send empty bodies, and each response reads fixed
 * values followed by a byte count of ushort item IDs. The info response also copies the remaining
 * shoot count to SystemGlobal.m_activity as soon as it is read.
 */
using System.Collections.Generic; 


class CSMsgRequestActShootInfo :  Wrapper
{
	public CSMsgRequestActShootInfo()
	{
	}
	
	public override void Serialize (Packet pack)
	{
	}
	
	public override void UnSerialize(Packet pack)
	{
	}
}

class CSMsgRequestActShoot : Wrapper
{
	public CSMsgRequestActShoot()
	{

	}

		
	public override void Serialize (Packet pack)
	{

	}

	public override void UnSerialize(Packet pack)
	{
	}
}

class CCSMsgResponseActShootInfo : Wrapper
{
	public byte	m_ucShootTimes;		// 剩余抽取次数
	public uint m_uiCostGold;		// 消耗金币
	public uint m_uiTotalGetGold;	// 放大后的总金币数
	public List<ushort> m_vecItems = new List<ushort>();		// 用到的抽奖物品列表（下标是1-3，必须是有效的物品ID）
	
	public CCSMsgResponseActShootInfo()
	{
	}
	
	public override void Serialize(Packet pack)
	{
	}
	
	public override void UnSerialize(Packet pack)
	{
		m_ucShootTimes = pack.GetByte();
		SystemGlobal.m_activity.m_ucActShootTimes = m_ucShootTimes;
		m_uiCostGold = pack.GetUInt();
		m_uiTotalGetGold = pack.GetUInt();
		byte itemNum = pack.GetByte();
		 
		// Items are appended to a list that starts empty from its initializer, so reusing an
		// instance would accumulate entries.
		for (int i = 0; i < itemNum; i++)
		{
			m_vecItems.Add(pack.GetUShort());
		}
	}
}

class CCSMsgResponseActShoot : Wrapper
{
	public uint	   m_uiGetGold;		// 获得的金币数量
	public uint	   m_uiCostGold;	// 消耗金币数量
	public List<ushort>   m_vecItems = new List<ushort>();		// 获得的物品（物品ID的暂定）
	
	public CCSMsgResponseActShoot()
	{
	}
	
	public override void Serialize(Packet pack)
	{
	}
	
	public override void UnSerialize(Packet pack)
	{
		m_uiGetGold = pack.GetUInt();
		m_uiCostGold = pack.GetUInt();
		// After get gold and cost gold comes a byte count of ushort items, appended the same way
		// as in the info response.
		byte itemNum = pack.GetByte();
		for (int i = 0; i < itemNum; i++)
		{
			m_vecItems.Add(pack.GetUShort());
		}
	}
}
