/*
 * Server notice of a hero data change, read as a type byte, a hero byte, an unsigned base value
 * and a signed change amount. The four-argument constructor fills the same fields directly.
 */
using UnityEngine;

class Receive_ChangeData : Wrapper
{
    public byte m_ucChangeType;
    public byte m_ucHeroID;
    public uint m_uiBaseNum;
    public int m_iChangeNum;

    public Receive_ChangeData(byte changeType, byte heroID, uint baseNum, int changeNum)
    {
        m_ucChangeType = changeType;
        m_ucHeroID = heroID;
        m_uiBaseNum = baseNum;
        m_iChangeNum = changeNum;
    }

    public Receive_ChangeData()
    {

    }

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_ucChangeType = pack.GetByte();
        m_ucHeroID = pack.GetByte();
        m_uiBaseNum = pack.GetUInt();
        // The change amount is signed, so decreases arrive as negative numbers.
        m_iChangeNum = pack.GetInt();
    }
}
