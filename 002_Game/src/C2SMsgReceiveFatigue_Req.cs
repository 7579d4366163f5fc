/*
 * Sends one byte, meant to be one of the nested ReceiveType values 1 through 4, to claim a fatigue
 * reward; the byte is written without a range check.
 */
using UnityEngine;

internal class C2SMsgReceiveFatigue_Req : Wrapper
{
    public enum ReceiveType
    {
        Receive_ID_Moon = 1,            //领取月光奖励   
        Receive_ID_Night = 2,           //领取夜晚奖励
        Receive_ID_Moon_Replace = 3,    //欧皇领取月光奖励   
        Receive_ID_Supper = 4,          //领取超级奖励
    }

    public byte m_ucID;

	public C2SMsgReceiveFatigue_Req ()
	{
	}

	public override void Serialize (Packet pack)
    {
        pack.PutByte(m_ucID);
	}

	public override void UnSerialize (Packet pack)
	{
	}
}
