/*
 * One row of the talk table (model, zoom, rotation, position, action, name and text) that moves to
 * and from a Packet in one fixed field order, with name and text passed through
 * CLanguage.getLanStr after reading.
 */
using UnityEngine;

public class CData_Talk_Element
{
	public bool GetError()
	{
		return m_bError;
	}
	public void SetError(bool bError)
	{
		m_bError = bError;
	}
	/// <summary>
	/// Starts true until a loader calls SetError(false).
	/// </summary>
	public bool m_bError = true;
	//数据
	public int m_TalkID;
	public int m_TalkStage;
	public string m_Model;
	public float m_ModelZoom;
	public float m_RotateValue;
	public int m_ModelPos;
	public string m_Action;
	public int m_ActionType;
	public string m_Name;
	public string m_TalkString;
	
	#region 二进制
	//根据buffer解析二进制和数据
	public void UnSerialize(Packet sPack)
	{
		// Read order must match Serialize: two ints, a string, two floats, an int, a string, an
		// int, then two strings.
		m_TalkID =  sPack.GetInt();
		m_TalkStage =  sPack.GetInt();
		m_Model =  sPack.GetString();
		m_ModelZoom =  sPack.GetFloat();
		m_RotateValue =  sPack.GetFloat();
		m_ModelPos =  sPack.GetInt();
		m_Action =  sPack.GetString();
		m_ActionType =  sPack.GetInt();
		m_Name =  sPack.GetString();
	// Name and TalkString hold getLanStr's result, and Serialize writes that result back out.
	m_Name = CLanguage.getLanStr(m_Name);
		m_TalkString =  sPack.GetString();
	m_TalkString = CLanguage.getLanStr(m_TalkString);
	}
	//序列化二进制
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_TalkID);
		sPack.PutInt(m_TalkStage);
		sPack.PutStringNoZeroEnd(m_Model);
		sPack.PutFloat(m_ModelZoom);
		sPack.PutFloat(m_RotateValue);
		sPack.PutInt(m_ModelPos);
		sPack.PutStringNoZeroEnd(m_Action);
		sPack.PutInt(m_ActionType);
		sPack.PutStringNoZeroEnd(m_Name);
		sPack.PutStringNoZeroEnd(m_TalkString);
	}
	#endregion
}
