/*
 * Holds one mystery box row (ID, icon item ID, model name, opening time and random award count)
 * and an error flag that stays true until a loader clears it.
 */
using UnityEngine;

/// <summary>
/// 神秘宝箱配置表
/// </summary>
public class CData_MysteryBoxType_Element
{
    //读表是否出错
    public bool m_bError = true;
    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    //宝箱ID
    public int m_MysteryBoxID;
    //宝箱图标
    public int m_MysteryBoxItemID;
    //神秘宝箱模型
    public string m_MysteryBoxModel;
    //开箱时间
    public int m_BoxOpenNeedTime;
    //奖励随机次数
    public int m_RandomAward;

    /// <summary>
    /// Reads the five fields in the order Serialize writes them, so both methods must change
    /// together to keep packets readable.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_MysteryBoxID = sPack.GetInt();
		m_MysteryBoxItemID = sPack.GetInt();
		m_MysteryBoxModel = sPack.GetString();
		m_BoxOpenNeedTime = sPack.GetInt();
		m_RandomAward = sPack.GetInt();
    }
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_MysteryBoxID);
		sPack.PutInt(m_MysteryBoxItemID);
		sPack.PutStringNoZeroEnd(m_MysteryBoxModel);
		sPack.PutInt(m_BoxOpenNeedTime);
		sPack.PutInt(m_RandomAward);
    }
}
