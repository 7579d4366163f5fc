/*
 * Holds one recharge display entry and its binary form. UnSerialize reads the ten fields from a
 * Packet in a fixed order and passes the name and description through CLanguage.getLanStr.
 * Serialize writes the same ten fields in the same order.
 */
using UnityEngine;
// Type -> 
// Using: 0为VIP钻石计费点,1为主城钻石充值界面计费点,2为月卡计费点，4为首冲专用
// 计费点类型

// ChargeID -> 
// 计费点ID

// RechargeName -> 
// 计费点名称

// Description -> 
// 描述

// Quality -> 
// 颜色品质

// atlas -> 
// 图集ID

// Icon -> 
// 图标名称

// FirstLogo -> 
// 首充标识


// PrimePrice -> Charge.csv::Point(ChargeID).LocalPrice	#Charge.csv中计费点的本地化价格


// Discount -> Charge.csv::Point(ChargeID).Diamond	#Charge.csv中计费点购买得到的钻石，VIP钻石计费点的钻石减半


public class CData_RechargeText_Element
{
	public int m_Type;
	public int m_ChargeID;
	public string m_RechargeName;
	public string m_Description;
	public int m_Quality;
	public int m_atlas;
	public string m_Icon;
	public string m_FirstLogo;
	public int m_PrimePrice;
	public int m_Discount;

	/// <summary>
	/// Starts true, so an element created with new reports GetError() true until SetError(false) is
	/// called.
	/// </summary>
	public bool m_bError = true;
	public bool GetError()
	{
		return m_bError;
	}

	public void SetError( bool bError)
	{
		m_bError = bError;
	}

	/// <summary>
	/// Reads the fields in the exact order Serialize writes them. Adding or moving a field means
	/// changing both methods together, or every later field is read from the wrong bytes.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
			m_Type = (System.Int32)sPack.GetInt();
			m_ChargeID = (System.Int32)sPack.GetInt();
			m_RechargeName = (System.String)sPack.GetString();
            m_RechargeName = CLanguage.getLanStr(m_RechargeName);
			m_Description = (System.String)sPack.GetString();
            m_Description = CLanguage.getLanStr(m_Description);
			m_Quality = (System.Int32)sPack.GetInt();
			m_atlas = (System.Int32)sPack.GetInt();
			m_Icon = (System.String)sPack.GetString();
			m_FirstLogo = (System.String)sPack.GetString();
			m_PrimePrice = (System.Int32)sPack.GetInt();
			m_Discount = (System.Int32)sPack.GetInt();
	}
	 
	public void Serialize(ref Packet sPack)
	{
			sPack.PutInt( (System.Int32)m_Type);
			sPack.PutInt( (System.Int32)m_ChargeID);
			sPack.PutStringNoZeroEnd( (System.String)m_RechargeName);
			sPack.PutStringNoZeroEnd( (System.String)m_Description);
			sPack.PutInt( (System.Int32)m_Quality);
			sPack.PutInt( (System.Int32)m_atlas);
			sPack.PutStringNoZeroEnd( (System.String)m_Icon);
			sPack.PutStringNoZeroEnd( (System.String)m_FirstLogo);
			sPack.PutInt( (System.Int32)m_PrimePrice);
			sPack.PutInt( (System.Int32)m_Discount);
	}

}
