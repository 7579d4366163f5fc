/*
 * Holds one suit row and moves it to and from a Packet. UnSerialize reads fields in the order
 * Serialize writes them and passes name and description through CLanguage.getLanStr. It also
 * mirrors the six attribute numbers into m_EnumAttr, which Serialize does not write. AddEnumAttr
 * and GetEnumAttr give indexed access to those six numbers, and m_bError starts true until the
 * loaders clear it.
 */
using System.Text;
using UnityEngine;

public class CData_Suit_Element
{
    /// <summary>
    /// Stays true until a loader calls SetError(false), so GetError() returning true marks an
    /// element that did not come from the table, such as one returned for an unknown suit ID.
    /// </summary>
    public bool m_bError = true;
    public int m_SuitID;                                    // 套装编号
    public int m_HeroID;                                    // 对应英雄编号
    public string m_SuitName;                                    // 套装名称
    public string m_SuitInfo;                                    // 套装描述
    public string m_SuitIcon;                                    // 套装图标
    public int m_SuitUnlockItem;                                    // 解锁消耗道具ID
    public int m_ItemNum;                                    // 消耗道具数量
    public string m_UnitName;                                    // 模型名称
    public float[] m_UnitRotation;                                    // 模型旋转
    public int m_AttrType1;                                    // 属性1填写对应枚举属性编号
    public int m_Val1;                                    // 属性1数值
    public int m_AttrType2;                                    // 属性2填写对应枚举属性编号
    public int m_Val2;                                    // 属性2数值
    public int m_AttrType3;                                    // 属性3填写对应枚举属性编号
    public int m_Val3;                                    // 属性3数值
    /// <summary>
    /// Six slots sized by emAttr.emAttr_Max, rebuilt from the attribute fields on every load rather
    /// than serialized themselves.
    /// </summary>
    public int[] m_EnumAttr = new int[(int)emAttr.emAttr_Max];
    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    /// <summary>
    /// No bounds check: nType must be 0 to 5, and any other index throws IndexOutOfRangeException.
    /// A later write to a slot overwrites the earlier one.
    /// </summary>
    public void AddEnumAttr(int nType, int nValue)
    {
        m_EnumAttr[nType] = nValue;
    }
    /// <summary>
    /// Reads a slot directly: after UnSerialize, GetEnumAttr((int)emAttr.EA_Val2), which is index
    /// 3, returns m_Val2.
    /// </summary>
    public int GetEnumAttr(int nType)
    {
        return m_EnumAttr[nType];
    }
    // 反序列化
    public void UnSerialize(Packet sPack)
    {
        m_SuitID = sPack.GetInt();                                    // 套装编号
        m_HeroID = sPack.GetInt();                                    // 对应英雄编号
        m_SuitName = sPack.GetString();                                    // 套装名称
        // The stored name is the converted text, not the string read from the packet.
        m_SuitName = CLanguage.getLanStr(m_SuitName);
        m_SuitInfo = sPack.GetString();                                    // 套装描述
        m_SuitInfo = CLanguage.getLanStr(m_SuitInfo);
        m_SuitIcon = sPack.GetString();                                    // 套装图标
        m_SuitUnlockItem = sPack.GetInt();                                    // 解锁消耗道具ID
        m_ItemNum = sPack.GetInt();                                    // 消耗道具数量
        m_UnitName = sPack.GetString();                                    // 模型名称
        m_UnitRotation = sPack.GetFloatAry1();                                    // 模型旋转
        m_AttrType1 = sPack.GetInt();                                    // 属性1填写对应枚举属性编号
        // Each AddEnumAttr here uses the emAttr slot matching the field just read, so slots 0 to 5
        // hold type 1, value 1, type 2, value 2, type 3, value 3.
        AddEnumAttr((int)emAttr.EA_AttrType1, m_AttrType1);                                    // 属性1填写对应枚举属性编号
        m_Val1 = sPack.GetInt();                                    // 属性1数值
        AddEnumAttr((int)emAttr.EA_Val1, m_Val1);                                    // 属性1数值
        m_AttrType2 = sPack.GetInt();                                    // 属性2填写对应枚举属性编号
        AddEnumAttr((int)emAttr.EA_AttrType2, m_AttrType2);                                    // 属性2填写对应枚举属性编号
        m_Val2 = sPack.GetInt();                                    // 属性2数值
        AddEnumAttr((int)emAttr.EA_Val2, m_Val2);                                    // 属性2数值
        m_AttrType3 = sPack.GetInt();                                    // 属性3填写对应枚举属性编号
        AddEnumAttr((int)emAttr.EA_AttrType3, m_AttrType3);                                    // 属性3填写对应枚举属性编号
        m_Val3 = sPack.GetInt();                                    // 属性3数值
        AddEnumAttr((int)emAttr.EA_Val3, m_Val3);                                    // 属性3数值
    }
    // 序列化
    public void Serialize(ref Packet sPack)
    {
        // Writes the fields in the same order UnSerialize reads them. m_EnumAttr is left out
        // because UnSerialize rebuilds it from the six attribute fields.
        sPack.PutInt(m_SuitID);                                    // 套装编号
        sPack.PutInt(m_HeroID);                                    // 对应英雄编号
        sPack.PutStringNoZeroEnd(m_SuitName);                                    // 套装名称
        sPack.PutStringNoZeroEnd(m_SuitInfo);                                    // 套装描述
        sPack.PutStringNoZeroEnd(m_SuitIcon);                                    // 套装图标
        sPack.PutInt(m_SuitUnlockItem);                                    // 解锁消耗道具ID
        sPack.PutInt(m_ItemNum);                                    // 消耗道具数量
        sPack.PutStringNoZeroEnd(m_UnitName);                                    // 模型名称
        sPack.PutFloatAry1(m_UnitRotation);                                    // 模型旋转
        sPack.PutInt(m_AttrType1);                                    // 属性1填写对应枚举属性编号
        sPack.PutInt(m_Val1);                                    // 属性1数值
        sPack.PutInt(m_AttrType2);                                    // 属性2填写对应枚举属性编号
        sPack.PutInt(m_Val2);                                    // 属性2数值
        sPack.PutInt(m_AttrType3);                                    // 属性3填写对应枚举属性编号
        sPack.PutInt(m_Val3);                                    // 属性3数值
    }

    /// <summary>
    /// Slot indices into m_EnumAttr for the three attribute type/value pairs, in field order;
    /// emAttr_Max is the slot count, not a slot.
    /// </summary>
    public enum emAttr
    {
        EA_AttrType1 = 0,
        EA_Val1 = 1,
        EA_AttrType2 = 2,
        EA_Val2 = 3,
        EA_AttrType3 = 4,
        EA_Val3 = 5,
        emAttr_Max = 6,
    }

}
