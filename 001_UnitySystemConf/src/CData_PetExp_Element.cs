/*
 * Holds one pet-level row of three ints, which UnSerialize and Serialize read and write in the
 * same order.
 */
using UnityEngine;

//CData_PetExp.cs
//客户端资源表

public class CData_PetExp_Element
{
	public int m_PetLv;
	public int m_PetExp;
	public int m_AccountLvLimit;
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
		m_PetLv = sPack.GetInt(); 
		m_PetExp = sPack.GetInt(); 
		m_AccountLvLimit = sPack.GetInt(); 
	}
	public void Serialize(ref Packet sPack)
	{ 
		sPack.PutInt(m_PetLv); 
		sPack.PutInt(m_PetExp); 
		sPack.PutInt(m_AccountLvLimit); 
	}


	/// <summary>
	/// Defaults to true until SetError(false) is called.
	/// </summary>
	public bool m_bError = true;
};
