/*
 * Holds one EctypeNoManLandCfg row, a level with three ectype ID lists and three values, and reads
 * and writes it in one fixed field order that UnSerialize and Serialize must both keep.
 */
using UnityEngine;
public class CData_EctypeNoManLandCfg_Element
{
    /// <summary>
    /// True until a loader clears it.
    /// </summary>
    public bool m_bError = true;

    public int m_LV;
    public int[] m_Ectype1ID;
    public int[] m_Ectype2ID;
    public int[] m_Ectype3ID;
    public int m_Ectype1Value;
    public int m_Ectype2Value;
    public int m_Ectype3Value;

    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }

	public void UnSerialize(Packet sPack)
	{
		m_LV = sPack.GetInt();
		m_Ectype1ID = sPack.GetIntAry1();
		m_Ectype2ID = sPack.GetIntAry1();
		m_Ectype3ID = sPack.GetIntAry1();
		m_Ectype1Value = sPack.GetInt();
		m_Ectype2Value = sPack.GetInt();
		m_Ectype3Value = sPack.GetInt();
	}

	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_LV);
		sPack.PutIntAry1(m_Ectype1ID);
		sPack.PutIntAry1(m_Ectype2ID);
		sPack.PutIntAry1(m_Ectype3ID);
		sPack.PutInt(m_Ectype1Value);
		sPack.PutInt(m_Ectype2Value);
		sPack.PutInt(m_Ectype3Value);
	}
}
