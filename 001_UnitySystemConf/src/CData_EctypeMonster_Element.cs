/*
 * Describes one monster row: an index, a script delay, two script paths, six monster IDs and a
 * backup integer list. UnSerialize reads these from a Packet in the order Serialize writes them.
 * It also copies each of the six IDs into m_EnumAttr at the slot of its emAttr value, so
 * GetEnumAttr returns the same IDs by number.
 */
using UnityEngine;
using System.Xml.Serialization;
using ResMgr;
public class CData_EctypeMonster_Element
{
    /// <summary>
    /// EA_MonsterID1 to EA_MonsterID6 are slots 0 to 5, and emAttr_Max, which is 6, sizes
    /// m_EnumAttr; a new slot must go before emAttr_Max to be covered.
    /// </summary>
    public enum emAttr
    {
        EA_MonsterID1,
        EA_MonsterID2,
        EA_MonsterID3,
        EA_MonsterID4,
        EA_MonsterID5,
        EA_MonsterID6,


        emAttr_Max,
    };
    public bool m_bError = true;
    public int m_Index;
    public int m_ScriptDelay;
    public string m_ScriptPath;
    public string m_ScriptPathEnd;
    public int m_MonsterID1;
    public int m_MonsterID2;
    public int m_MonsterID3;
    public int m_MonsterID4;
    public int m_MonsterID5;
    public int m_MonsterID6;
    public int[] m_BackUp;
    //属性分组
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
    /// nType indexes the array directly, so a value outside 0 to 5 throws IndexOutOfRangeException.
    /// </summary>
    public void AddEnumAttr(int nType, int nValue)
    {
        m_EnumAttr[nType] = nValue;
    }

    public int GetEnumAttr(int nType)
    {
        return m_EnumAttr[nType];
    }

    public void UnSerialize(Packet sPack)
    {
        m_Index = sPack.GetInt();
        m_ScriptDelay = sPack.GetInt();
        m_ScriptPath = sPack.GetString();
        m_ScriptPathEnd = sPack.GetString();
        m_MonsterID1 = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_MonsterID1, m_MonsterID1);
        m_MonsterID2 = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_MonsterID2, m_MonsterID2);
        m_MonsterID3 = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_MonsterID3, m_MonsterID3);
        m_MonsterID4 = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_MonsterID4, m_MonsterID4);
        m_MonsterID5 = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_MonsterID5, m_MonsterID5);
        m_MonsterID6 = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_MonsterID6, m_MonsterID6);
        m_BackUp = sPack.GetIntAry1();
    }

    /// <summary>
    /// m_EnumAttr is not written, because UnSerialize rebuilds it from the six IDs; the field order
    /// here must match UnSerialize.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_Index);
        sPack.PutInt(m_ScriptDelay);
        sPack.PutStringNoZeroEnd(m_ScriptPath);
        sPack.PutStringNoZeroEnd(m_ScriptPathEnd);
        sPack.PutInt(m_MonsterID1);
        sPack.PutInt(m_MonsterID2);
        sPack.PutInt(m_MonsterID3);
        sPack.PutInt(m_MonsterID4);
        sPack.PutInt(m_MonsterID5);
        sPack.PutInt(m_MonsterID6);
        sPack.PutIntAry1(m_BackUp);
    }

}
