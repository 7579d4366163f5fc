/*
 * Reads three bytes in order: result code, hero ID, skill ID; Serialize writes nothing.
 */
#region Using System Libraries

#endregion

//====================================================
//后台返回取消武将战术升级技能消息
//====================================================
class CSMsgResCancelHeroCheat : Wrapper
{
    public enum   EnumCancelHeroCheatRes
    {
        eCHCR_SUCCESS,      //取消升级武将武技成功
    }

    /// <summary>
    /// Compare with EnumCancelHeroCheatRes, where only success, value 0, is named.
    /// </summary>
    public byte    m_ucRes;                         //结果
    public byte    m_ucHeroID;                      //被取消升级武将的ID
    public byte    m_ucSkillID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRes     = pack.GetByte();
        m_ucHeroID  = pack.GetByte();
        m_ucSkillID = pack.GetByte();
    }
}
