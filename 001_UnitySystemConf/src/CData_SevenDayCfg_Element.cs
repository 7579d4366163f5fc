/*
 * Holds one row of the seven-day table: integer and int-array reward fields, plus three strings
 * translated through CLanguage.getLanStr when read from a packet. UnSerialize and Serialize walk
 * the same thirteen fields in the same order, so the two must be changed together.
 */
using System.Text;
using UnityEngine;

//七日配置表
public class CData_SevenDayCfg_Element
{
    public int m_Day;
    public int m_FreeRewardDiamond;
    public int[] m_FreeReward1;
    public int[] m_FreeReward2;
    public int m_RechargeRewardCon;
    public int[] m_RechargeReward1;
    public int[] m_RechargeReward2;
    public int[] m_RechargeReward3;
    public string m_PlayAchievement;
    public string m_EvoAchievement;
    public int m_HalfBuyPrice;
    public int[] m_HalfBuy;
    public string m_NoticeInfo;
    /// <summary>
    /// Starts true, so a directly constructed instance reports GetError() true until
    /// SetError(false) is called.
    /// </summary>
    public bool m_bError = true;
    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    
    /// <summary>
    /// Translation happens after each string is read, so m_PlayAchievement, m_EvoAchievement and
    /// m_NoticeInfo hold looked-up text, and Serialize writes that text back out.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_Day = sPack.GetInt();
        m_FreeRewardDiamond = sPack.GetInt();
        m_FreeReward1 = sPack.GetIntAry1();
        m_FreeReward2 = sPack.GetIntAry1();
        m_RechargeRewardCon = sPack.GetInt();
        m_RechargeReward1 = sPack.GetIntAry1();
        m_RechargeReward2 = sPack.GetIntAry1();
        m_RechargeReward3 = sPack.GetIntAry1();
        m_PlayAchievement = sPack.GetString();
        m_PlayAchievement = CLanguage.getLanStr(m_PlayAchievement);
        m_EvoAchievement = sPack.GetString();
        m_EvoAchievement = CLanguage.getLanStr(m_EvoAchievement);
        m_HalfBuyPrice = sPack.GetInt();
        m_HalfBuy = sPack.GetIntAry1();
        m_NoticeInfo = sPack.GetString();
        m_NoticeInfo = CLanguage.getLanStr(m_NoticeInfo);
    }
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_Day);
        sPack.PutInt(m_FreeRewardDiamond);
        sPack.PutIntAry1(m_FreeReward1);
        sPack.PutIntAry1(m_FreeReward2);
        sPack.PutInt(m_RechargeRewardCon);
        sPack.PutIntAry1(m_RechargeReward1);
        sPack.PutIntAry1(m_RechargeReward2);
        sPack.PutIntAry1(m_RechargeReward3);
        sPack.PutStringNoZeroEnd(m_PlayAchievement);
        sPack.PutStringNoZeroEnd(m_EvoAchievement);
        sPack.PutInt(m_HalfBuyPrice);
        sPack.PutIntAry1(m_HalfBuy);
        sPack.PutStringNoZeroEnd(m_NoticeInfo);
    }
}
