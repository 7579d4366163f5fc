/*
 * Holds one row of the spring hunting route group table (an ID, an animation group name and ten
 * float-array positions) and moves it to and from a Packet. UnSerialize reads fields in the same
 * order Serialize writes them, so the two must change together. m_bError starts true and the
 * loaders clear it.
 */
using System.Text;
using UnityEngine;

public class CData_SpringHuntingRoadGroup_Element
{
    /// <summary>
    /// Stays true on an element built outside the loaders, such as the one GetValue_ByID returns
    /// for an unknown ID.
    /// </summary>
    public bool m_bError = true;
    public int m_ID;                                    // 唯一ID
    public string m_AnimationGroup;                                    // 动画播放组
    /// <summary>
    /// Each position is the float array parsed from a ';'-separated cell or read with GetFloatAry1.
    /// It is null until loaded, and its length is whatever the source held.
    /// </summary>
    public float[] m_PlayerNode0;                                    // 玩家初始化站位置0
    public float[] m_PlayerNode1;                                    // 玩家索敌位置1
    public float[] m_PlayerNode2;                                    // 玩家战斗位置2
    public float[] m_PlayerNode3;                                    // 玩家结算位置3
    public float[] m_PlayerNode4;                                    // 机关结算位置4
    public float[] m_PlayerNode5;                                    // 跳转2号场景位置5
    public float[] m_MonsterPos1;                                    // 怪物配置位置1
    public float[] m_MonsterPos2;                                    // 怪物配置位置2
    public float[] m_MonsterPos3;                                    // 怪物配置位置3
    public float[] m_ChestPos;                                    // 宝箱死亡状态跳转位置6
    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    // 反序列化
    public void UnSerialize(Packet sPack)
    {
        // Reads by position only: ID, animation group, then the six player nodes, three monster
        // positions and the chest position, matching Serialize line for line.
        m_ID = sPack.GetInt();                                    // 唯一ID
        // GetString here pairs with PutStringNoZeroEnd in Serialize; the two have to agree on the
        // string layout.
        m_AnimationGroup = sPack.GetString();                                    // 动画播放组
        m_PlayerNode0 = sPack.GetFloatAry1();                                    // 玩家初始化站位置0
        m_PlayerNode1 = sPack.GetFloatAry1();                                    // 玩家索敌位置1
        m_PlayerNode2 = sPack.GetFloatAry1();                                    // 玩家战斗位置2
        m_PlayerNode3 = sPack.GetFloatAry1();                                    // 玩家结算位置3
        m_PlayerNode4 = sPack.GetFloatAry1();                                    // 机关结算位置4
        m_PlayerNode5 = sPack.GetFloatAry1();                                    // 跳转2号场景位置5
        m_MonsterPos1 = sPack.GetFloatAry1();                                    // 怪物配置位置1
        m_MonsterPos2 = sPack.GetFloatAry1();                                    // 怪物配置位置2
        m_MonsterPos3 = sPack.GetFloatAry1();                                    // 怪物配置位置3
        m_ChestPos = sPack.GetFloatAry1();                                    // 宝箱死亡状态跳转位置6
    }
    // 序列化
    public void Serialize(ref Packet sPack)
    {
        // Writes nothing besides these fields, so consecutive elements sit back to back and
        // UnSerialize finds each boundary only by reading the same field sequence.
        sPack.PutInt(m_ID);                                    // 唯一ID
        sPack.PutStringNoZeroEnd(m_AnimationGroup);                                    // 动画播放组
        sPack.PutFloatAry1(m_PlayerNode0);                                    // 玩家初始化站位置0
        sPack.PutFloatAry1(m_PlayerNode1);                                    // 玩家索敌位置1
        sPack.PutFloatAry1(m_PlayerNode2);                                    // 玩家战斗位置2
        sPack.PutFloatAry1(m_PlayerNode3);                                    // 玩家结算位置3
        sPack.PutFloatAry1(m_PlayerNode4);                                    // 机关结算位置4
        sPack.PutFloatAry1(m_PlayerNode5);                                    // 跳转2号场景位置5
        sPack.PutFloatAry1(m_MonsterPos1);                                    // 怪物配置位置1
        sPack.PutFloatAry1(m_MonsterPos2);                                    // 怪物配置位置2
        sPack.PutFloatAry1(m_MonsterPos3);                                    // 怪物配置位置3
        sPack.PutFloatAry1(m_ChestPos);                                    // 宝箱死亡状态跳转位置6
    }
}
