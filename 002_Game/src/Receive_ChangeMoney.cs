/*
 * Server notice of a money change, read in order as the money type byte, unsigned base amount,
 * signed change and reason byte.
 */
using UnityEngine;

class Receive_ChangeMoney : Wrapper
{
    public byte m_ucMoneyID;                            // 金钱块类型
    public uint m_uiBaseMoneyNum;
    public int m_iChangeNum;
    public byte m_ucReason;

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_ucMoneyID = pack.GetByte();
        m_uiBaseMoneyNum = pack.GetUInt();
        m_iChangeNum = pack.GetInt();
        m_ucReason = pack.GetByte();
    }
}
