/*
 * Incoming notice that reads a byte hero ID, then a uint skill ID.
 */
using UnityEngine;

public class S2CMsgUnlockNewSkill: Wrapper 
{
    public byte m_ucHeroID;
    public uint m_uiSkillID;

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_ucHeroID = pack.GetByte();
        m_uiSkillID = pack.GetUInt();
    }
}
