/*
 * Sends the hero ID byte, then the skill ID byte, in that order; nothing is read back.
 */
#region Using System Libraries

#endregion

//====================================================
//客户端请求取消武将战术技能升级
//====================================================
class CSMsgReqCancelHeroCheat : Wrapper
{
    public byte m_ucHeroID;                     //武将ID
    public byte m_ucSkillID;
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucHeroID);
        pack.PutByte(m_ucSkillID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
