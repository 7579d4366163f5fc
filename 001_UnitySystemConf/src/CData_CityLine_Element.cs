/*
 * FileName:        CData_CityLine.cs
 * CreateTime:      2015/4/21 15:52:33
 * Description:     CData_CityLine 配置表
*/

using UnityEngine;

/// <summary>
/// One row of the CityLine table: a line ID, a float facing, a loop value and three int arrays.
/// UnSerialize and Serialize use the same field order, with m_Facing read and written as a float in
/// second place, so they must change together.
/// </summary>
public class CData_CityLine_Element
{
    public int m_LineID;
    public float m_Facing;
    public int m_Loop;
    public int[] m_SpacePass;
    public int[] m_StopTime;
    public int[] m_CreatePosition;

	public bool GetError() { return m_bError; }
	public void SetError(bool bError) { m_bError = bError; }
    public void UnSerialize(Packet sPack)
    {
        m_LineID = sPack.GetInt();
        m_Facing = sPack.GetFloat();
        m_Loop = sPack.GetInt();
        m_SpacePass = sPack.GetIntAry1();
        m_StopTime = sPack.GetIntAry1();
        m_CreatePosition = sPack.GetIntAry1();
    }
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_LineID);
        sPack.PutFloat(m_Facing);
        sPack.PutInt(m_Loop);
        sPack.PutIntAry1(m_SpacePass);
        sPack.PutIntAry1(m_StopTime);
        sPack.PutIntAry1(m_CreatePosition);
    }

    /// <summary>
    /// True until a loader calls SetError(false), so an element that was only constructed reads as
    /// an error.
    /// </summary>
    public bool m_bError = true;
}
