/*
 * Reads five bytes in order: result, skill flag, hero ID, skill ID and new level.
 */
#region Using System Libraries

#endregion

//====================================================
//后台返回升级武将战术技能或出招顺序消息
//====================================================
class CSMsgResUpHeroCheat : Wrapper
{
    public enum EnumUpHeroCheatRes
    {
        eUHCR_SUCCESS,      //升级武将武技成功
    }
    /// <summary>
    /// Compare with EnumUpHeroCheatRes, where only success, value 0, is named.
    /// </summary>
    public byte m_ucRes;                //结果
    public byte m_ucIsSkill;            //是否成功升级技能
    public byte m_ucHeroID;             //被升级武将的ID
    public byte m_ucSkillID;
    public byte m_ucLevel;              //被升级的等级
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRes = pack.GetByte();
        m_ucIsSkill = pack.GetByte();
        m_ucHeroID = pack.GetByte();
        m_ucSkillID = pack.GetByte();
        m_ucLevel = pack.GetByte();
    }
}
