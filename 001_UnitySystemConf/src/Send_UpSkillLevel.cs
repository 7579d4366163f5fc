/*
 * The request writes a byte hero ID, a uint skill ID and a byte level-to-max flag. The reply reads
 * a result byte, the hero ID, the skill ID and the resulting skill level.
 */
using UnityEngine;

internal class Send_UpSkillLevel : Wrapper
{
    public byte m_ucHeroID;
    public uint m_uiSkillID;
    public byte m_ucIsLevelToMax;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucHeroID);
        pack.PutUInt(m_uiSkillID);
        pack.PutByte(m_ucIsLevelToMax);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class Receive_UpSkillLevel : Wrapper
{
    /// <summary>
    /// Implicit values run from Ret_Success at 0 to Ret_Error at 7.
    /// </summary>
    public enum RetType
    {
        Ret_Success = 0,
        Ret_Enough_HeroLv,
        Ret_Enough_Money,
        Ret_Enough_Item,
        Ret_Enough_Stage,
        Ret_No_Skill_ID,
        Ret_Enough_SKill_Points,
        Ret_Error,
    }
    public byte m_ucRet;
    public byte m_ucHeroID;
    public uint m_uiSkillID;
    public byte m_ucSkillLv;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
        m_ucHeroID = pack.GetByte();
        m_uiSkillID = pack.GetUInt();
        m_ucSkillLv = pack.GetByte();
    }
}
