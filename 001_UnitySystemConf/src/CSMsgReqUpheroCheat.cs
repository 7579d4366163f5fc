/*
 * Sends three bytes in order: the upgrade type, the hero ID, then the skill ID; nothing is read
 * back.
 */
#region Using System Libraries

#endregion

//====================================================
//客户端请求升级武将战术技能或出招顺序
//====================================================
class CSMsgReqUpHeroCheat : Wrapper
{
    //客户端请求升级武将战术技能或出招顺序消息
    public enum EnumUpCheatType
    {
        eUpSkill = 0,//升级技能
        eUpOrder = 1,//升级出招顺序
    }

    /// <summary>
    /// Holds an EnumUpCheatType value cast to byte, 0 for a skill upgrade and 1 for an order
    /// upgrade.
    /// </summary>
    public byte m_ucUpType;      //升级类型
    public byte m_ucHeroID;      //被升级战术武将的ID
    public byte m_ucSkillID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucUpType);
        pack.PutByte(m_ucHeroID);
        pack.PutByte(m_ucSkillID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
