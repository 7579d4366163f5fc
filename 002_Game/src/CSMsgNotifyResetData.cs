/*
 * Reset notice holding one byte read into m_ucResetType, whose ResetType numbers run 1 to 3;
 * nothing is sent.
 */
using UnityEngine;
using ProtoCmd;

class CSMsgNotifyResetData : Wrapper
{
	public enum ResetType
	{
		eRT_Day   = 1, 		// 24点重置数据
		eRT_Week  = 2,		// 周一重置数据
		eRT_Month = 3,		// 月初重置数据
	}
	
	public byte		m_ucResetType;		// 重置类型

	public CSMsgNotifyResetData()
	{
	}

	public override void Serialize(Packet pack)
	{
	}
	
	public override void UnSerialize(Packet pack)
	{
		m_ucResetType = pack.GetByte();
	}
}
