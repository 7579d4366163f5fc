/*
 * Reads a single reason byte from the notice and writes nothing.
 */
using UnityEngine;

internal class S2CMsgNtfAwardBegin : Wrapper
{
    //领取那种节日需要的大活动的开始通知

    public byte m_ucReason;
       
   
	public S2CMsgNtfAwardBegin ()
	{
	}

	public override void Serialize (Packet pack)
	{
	}

	public override void UnSerialize (Packet pack)
    {
        m_ucReason = pack.GetByte();
	}
}
