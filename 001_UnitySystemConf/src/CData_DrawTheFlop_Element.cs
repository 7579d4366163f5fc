/*
 * Describes one DrawTheFlop row: six integer fields followed by nine integer arrays, which
 * UnSerialize and Serialize convert to and from a Packet. Both methods walk the fields in
 * declaration order, so that order is the packet layout, and any new field must be placed the same
 * way in both methods.
 */
using UnityEngine;

public class CData_DrawTheFlop_Element
{
	public int m_RewordType;
	public int m_Lv;
	public int m_CoinNeed2;
	public int m_DiamondNeed3;
	public int m_DiamondNeed4;
	public int m_SpecDiamondNeed;
	public int[] m_DropPackage1;
	public int[] m_DropChance1;
	public int[] m_DropPackage2;
	public int[] m_DropChance2;
	public int[] m_DropPackage3;
	public int[] m_DropChance3;
	public int[] m_DropPackage4;
	public int[] m_DropChance4;
	public int[] m_LastChance;


	public bool GetError()
	{
	    return m_bError;
	}

	public void SetError(bool bError)
	{
	    m_bError = bError;
	}
	/// <summary>
	/// The six GetInt reads come before the nine GetIntAry1 reads. A mismatch with Serialize would
	/// shift every later value.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_RewordType = sPack.GetInt();
		m_Lv = sPack.GetInt();
		m_CoinNeed2 = sPack.GetInt();
		m_DiamondNeed3 = sPack.GetInt();
		m_DiamondNeed4 = sPack.GetInt();
		m_SpecDiamondNeed = sPack.GetInt();
		m_DropPackage1 = sPack.GetIntAry1();
		m_DropChance1 = sPack.GetIntAry1();
		m_DropPackage2 = sPack.GetIntAry1();
		m_DropChance2 = sPack.GetIntAry1();
		m_DropPackage3 = sPack.GetIntAry1();
		m_DropChance3 = sPack.GetIntAry1();
		m_DropPackage4 = sPack.GetIntAry1();
		m_DropChance4 = sPack.GetIntAry1();
		m_LastChance = sPack.GetIntAry1();
	}
	public void Serialize(ref Packet sPack)	
	{
		sPack.PutInt(m_RewordType);
		sPack.PutInt(m_Lv);
		sPack.PutInt(m_CoinNeed2);
		sPack.PutInt(m_DiamondNeed3);
		sPack.PutInt(m_DiamondNeed4);
		sPack.PutInt(m_SpecDiamondNeed);
		sPack.PutIntAry1(m_DropPackage1);
		sPack.PutIntAry1(m_DropChance1);
		sPack.PutIntAry1(m_DropPackage2);
		sPack.PutIntAry1(m_DropChance2);
		sPack.PutIntAry1(m_DropPackage3);
		sPack.PutIntAry1(m_DropChance3);
		sPack.PutIntAry1(m_DropPackage4);
		sPack.PutIntAry1(m_DropChance4);
		sPack.PutIntAry1(m_LastChance);
	}

	/// <summary>
	/// Starts true until SetError(false) is called, so GetError reports true on a
	/// default-constructed element.
	/// </summary>
	public bool m_bError = true;	
}
