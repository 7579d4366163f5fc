/*
 * Holds one EctypeMonster row: the key, a script delay, two script paths, six monster IDs and a
 * backup int list. m_EnumAttr mirrors the six IDs by emAttr slot. UnSerialize and Serialize walk
 * the fields in the same fixed order, and only UnSerialize refills m_EnumAttr, since the array
 * itself is never written to the packet.
 */
using UnityEngine;
public class CData_EctypeMonster_Element
{
    /// <summary>
    /// Slots 0 to 5 hold the six IDs; emAttr_Max (6) sizes m_EnumAttr, so any new slot must come
    /// before it.
    /// </summary>
    public enum emAttr
    {
        EA_MonsterID1=0,
        EA_MonsterID2,
        EA_MonsterID3,
        EA_MonsterID4,
        EA_MonsterID5,
        EA_MonsterID6,
        emAttr_Max
    };

    /// <summary>
    /// True until a loader clears it; placeholder elements returned for missing keys keep it.
    /// </summary>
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
    /// An nType outside 0 to 5 throws IndexOutOfRangeException from the array access.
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
		m_MonsterID1 = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_MonsterID1,m_MonsterID1);
		m_MonsterID2 = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_MonsterID2,m_MonsterID2);
		m_MonsterID3 = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_MonsterID3,m_MonsterID3);
		m_MonsterID4 = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_MonsterID4,m_MonsterID4);
		m_MonsterID5 = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_MonsterID5,m_MonsterID5);
		m_MonsterID6 = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_MonsterID6,m_MonsterID6);
		m_BackUp = sPack.GetIntAry1();
	}

	/// <summary>
	/// Must stay in step with UnSerialize field for field, since nothing in the stream names the
	/// fields.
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
