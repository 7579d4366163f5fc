/*
 * Reward-claim request that writes type then index, one byte each. The reply reads result, type
 * and index in that order. eActivityRewardType defines only card, as 0.
 */
using UnityEngine;

public class CSMsgRequestActivityReward : Wrapper
{
	public enum eActivityRewardType
	{
		eART_Card = 0,
	}

    public byte m_ucType = 0;
	public byte m_ucIndex = 0;

    public override void Serialize(Packet pack)
    {
		pack.PutByte(m_ucType);
		pack.PutByte(m_ucIndex);
	}

    public override void UnSerialize(Packet pack)
    {

    }
};
public class CSMsgResponseActivityReward : Wrapper
{
    public byte m_ucResult = 0;
	public byte m_ucType = 0;
	public byte m_ucIndex = 0;

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
		m_ucType = pack.GetByte();
		m_ucIndex = pack.GetByte();
    }
};
