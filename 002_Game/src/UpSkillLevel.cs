/*
 * Skill level-up request and reply. The request writes the hero ID, a 32-bit skill ID and a
 * level-to-max flag. The reply reads the result, hero ID, skill ID and new skill level, using the
 * same widths.
 */
using UnityEngine;


//发送
class Send_UpSkillLevel : Wrapper
{
    public byte m_ucHeroID;             //武将ID 
    public uint m_uiSkillID;            //前端传技能ID，然后服务端处理
    public byte m_ucIsLevelToMax;       //是否1级升到max 1是 0否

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

//接受
public class Receive_UpSkillLevel : Wrapper
{
    /// <summary>
    /// Implicit values run from 0 for Ret_Success to 7 for Ret_Error; m_ucRet carries one of them
    /// as a byte.
    /// </summary>
    public enum RetType
    {
        Ret_Success = 0,            //操作成功
        Ret_Enough_HeroLv,          //英雄如果到达当前技能等级，需要解锁下一级技能
        Ret_Enough_Money,           //金钱不足
        Ret_Enough_Item,            //道具不足
        Ret_Enough_Stage,           //章节不足
        Ret_No_Skill_ID,            //没有该技能                   
        Ret_Enough_SKill_Points,    //属性点不足
        Ret_Error                   //出错
    }

    public byte m_ucRet;        //检查出错返回信息
    public byte m_ucHeroID;     //英雄ID
    public uint m_uiSkillID;    //技能ID
    public byte m_ucSkillLv;    //技能等级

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
