/*
 * Inbound reset notice carrying one raw byte; ResetType lists day, week and month as 1 to 3.
 */
using UnityEngine;

class CSMsgNotifyResetData : Wrapper
{
	public enum ResetType
	{
		eRT_Day = 1,
		eRT_Week,
		eRT_Month,
	}
    
	public byte             m_ucResetType;

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResetType = pack.GetByte();
    }
};
