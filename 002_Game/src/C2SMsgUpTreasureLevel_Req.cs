/*
 * Sends a treasure ID byte, and reads back the treasure ID, its level and a gun skill ID as byte,
 * byte, uint in that order.
 */
using UnityEngine;

internal class C2SMsgUpTreasureLevel_Req : Wrapper
{
    public byte m_ucTreasureID;

    public C2SMsgUpTreasureLevel_Req()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucTreasureID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

internal class S2CMsgUpTreasureLevel_Ret : Wrapper
{
    public byte m_ucTreasureID;
    public byte m_ucTreasureLevel;
    /// <summary>
    /// This is the only four-byte field, and it is read last, after the two single bytes.
    /// </summary>
    public uint m_uiGunSkillID;

    public S2CMsgUpTreasureLevel_Ret()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
       m_ucTreasureID = pack.GetByte();
       m_ucTreasureLevel = pack.GetByte();
       m_uiGunSkillID = pack.GetUInt();
    }
}
