/*
 * Holds one row of the spring hunting map table and moves it to and from a Packet. UnSerialize
 * reads the fields in exactly the order Serialize writes them: ID, route group, map name, player
 * scale and facing, three monster slots, then the chest. The two methods must therefore change
 * together. m_bError starts true and the loaders clear it, which separates table entries from the
 * blank element returned for an unknown ID.
 */
using System.Text;
using UnityEngine;

public class CData_SpringHuntingMapCfg_Element
{
    /// <summary>
    /// Stays true until a loader calls SetError(false), so GetError() returning true marks an
    /// element that was not loaded from the table.
    /// </summary>
    public bool m_bError = true;
    public int m_ID;                                    // 唯一ID
    public int m_RoadGroup;                                    // 使用路线组
    public string m_RoadMapName;                                    // 游戏内容地图
    public float m_PlayerScale;                                    // 玩家模型缩放
    /// <summary>
    /// Filled from a ';'-separated cell or a Packet float array; null on an element that was never
    /// loaded.
    /// </summary>
    public float[] m_PlayerFaceTo;                                    // 玩家面向方向
    /// <summary>
    /// Monster slots 1 to 3 each have the same four fields, and both loaders fill them in slot
    /// order.
    /// </summary>
    public string m_MonModel1;                                    // 怪物模型
    public float m_MonScale1;                                    // 怪物模型缩放
    public float[] m_MonFaceTo1;                                    // 怪物面向方向
    public float m_MonBaseScale1;                                    // 怪物基础缩放
    public string m_MonModel2;                                    // 怪物模型
    public float m_MonScale2;                                    // 怪物模型缩放
    public float[] m_MonFaceTo2;                                    // 怪物面向方向
    public float m_MonBaseScale2;                                    // 怪物基础缩放
    public string m_MonModel3;                                    // 怪物模型
    public float m_MonScale3;                                    // 怪物模型缩放
    public float[] m_MonFaceTo3;                                    // 怪物面向方向
    public float m_MonBaseScale3;                                    // 怪物基础缩放
    public string m_ChestModel;                                    // 宝箱模型
    public float m_ChestScale;                                    // 宝箱模型缩放
    public float[] m_ChestFaceTo;                                    // 宝箱面向方向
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
        // Each Get call must match the Put call at the same position in Serialize. Values are read
        // purely by position, so swapping two reads shifts every later value.
        m_ID = sPack.GetInt();                                    // 唯一ID
        m_RoadGroup = sPack.GetInt();                                    // 使用路线组
        // Strings are read here with GetString but written in Serialize with PutStringNoZeroEnd;
        // those two Packet calls have to agree on how a string is laid out.
        m_RoadMapName = sPack.GetString();                                    // 游戏内容地图
        m_PlayerScale = sPack.GetFloat();                                    // 玩家模型缩放
        m_PlayerFaceTo = sPack.GetFloatAry1();                                    // 玩家面向方向
        m_MonModel1 = sPack.GetString();                                    // 怪物模型
        m_MonScale1 = sPack.GetFloat();                                    // 怪物模型缩放
        m_MonFaceTo1 = sPack.GetFloatAry1();                                    // 怪物面向方向
        m_MonBaseScale1 = sPack.GetFloat();                                    // 怪物基础缩放
        m_MonModel2 = sPack.GetString();                                    // 怪物模型
        m_MonScale2 = sPack.GetFloat();                                    // 怪物模型缩放
        m_MonFaceTo2 = sPack.GetFloatAry1();                                    // 怪物面向方向
        m_MonBaseScale2 = sPack.GetFloat();                                    // 怪物基础缩放
        m_MonModel3 = sPack.GetString();                                    // 怪物模型
        m_MonScale3 = sPack.GetFloat();                                    // 怪物模型缩放
        m_MonFaceTo3 = sPack.GetFloatAry1();                                    // 怪物面向方向
        m_MonBaseScale3 = sPack.GetFloat();                                    // 怪物基础缩放
        m_ChestModel = sPack.GetString();                                    // 宝箱模型
        m_ChestScale = sPack.GetFloat();                                    // 宝箱模型缩放
        m_ChestFaceTo = sPack.GetFloatAry1();                                    // 宝箱面向方向
    }
    // 序列化
    public void Serialize(ref Packet sPack)
    {
        // Writes nothing besides these fields. The table-level Serialize can therefore place
        // elements back to back, and the reader finds each element's end only by reading the same
        // field sequence.
        sPack.PutInt(m_ID);                                    // 唯一ID
        sPack.PutInt(m_RoadGroup);                                    // 使用路线组
        sPack.PutStringNoZeroEnd(m_RoadMapName);                                    // 游戏内容地图
        sPack.PutFloat(m_PlayerScale);                                    // 玩家模型缩放
        sPack.PutFloatAry1(m_PlayerFaceTo);                                    // 玩家面向方向
        sPack.PutStringNoZeroEnd(m_MonModel1);                                    // 怪物模型
        sPack.PutFloat(m_MonScale1);                                    // 怪物模型缩放
        sPack.PutFloatAry1(m_MonFaceTo1);                                    // 怪物面向方向
        sPack.PutFloat(m_MonBaseScale1);                                    // 怪物基础缩放
        sPack.PutStringNoZeroEnd(m_MonModel2);                                    // 怪物模型
        sPack.PutFloat(m_MonScale2);                                    // 怪物模型缩放
        sPack.PutFloatAry1(m_MonFaceTo2);                                    // 怪物面向方向
        sPack.PutFloat(m_MonBaseScale2);                                    // 怪物基础缩放
        sPack.PutStringNoZeroEnd(m_MonModel3);                                    // 怪物模型
        sPack.PutFloat(m_MonScale3);                                    // 怪物模型缩放
        sPack.PutFloatAry1(m_MonFaceTo3);                                    // 怪物面向方向
        sPack.PutFloat(m_MonBaseScale3);                                    // 怪物基础缩放
        sPack.PutStringNoZeroEnd(m_ChestModel);                                    // 宝箱模型
        sPack.PutFloat(m_ChestScale);                                    // 宝箱模型缩放
        // Last field of an element; the next element, if any, starts right after it in the stream.
        sPack.PutFloatAry1(m_ChestFaceTo);                                    // 宝箱面向方向
    }
}
