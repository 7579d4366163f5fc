/*
 * Skill-upgrade request that writes one dragon id byte, and a reply that reads the dragon id and
 * the skill level, one byte each.
 */
using UnityEngine;

class C2SMsgUpDragonSkill_Req : Wrapper
{
    public byte m_ucDragonID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucDragonID);
    }

    public override void UnSerialize(Packet pack)
    {

    }
};

class S2CMsgUpDragonSkill_Ret : Wrapper
{
    public byte m_ucDragonID;
    public byte m_ucSkillLevel;

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_ucDragonID = pack.GetByte();
        m_ucSkillLevel = pack.GetByte();
    }
};
