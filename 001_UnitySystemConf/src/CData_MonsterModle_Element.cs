/*
 * Holds one monster model record and converts it to and from a Packet. UnSerialize reads the
 * fields in declaration order and Serialize writes them in the same order, so a new field has to
 * go in at the same position in both.
 */
using UnityEngine;


public class CData_MonsterModle_Element
{
	/// <summary>
	/// Starts true until SetError(false) is called.
	/// </summary>
	public bool m_bError = true;
	public int m_ModleID;
	public int m_ShaderType;
	public int m_IsShowBlood;
	public int m_MonsterPose;
	public int m_HeroSing;
	public int m_Sex;
	public int m_CampType;
	public int m_Nation;
	public int m_Family;
	public int m_Element;
	public int m_Weapon;
	public string m_Info;
	public string m_HeadPic;
	public string [] m_FootEffect;
	public string m_UnitName;
	public float m_Scale;
	public string m_CraneProfeb;
	public float m_CraneScale;
	
	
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
		m_ModleID = sPack.GetInt();
		m_ShaderType = sPack.GetInt();
		m_IsShowBlood = sPack.GetInt();
		m_MonsterPose = sPack.GetInt();
		m_HeroSing = sPack.GetInt();
		m_Sex = sPack.GetInt();
		m_CampType = sPack.GetInt();
		m_Nation = sPack.GetInt();
		m_Family = sPack.GetInt();
		m_Element = sPack.GetInt();
		m_Weapon = sPack.GetInt();
		m_Info = sPack.GetString();
		// m_Info is replaced by the text CLanguage.getLanStr returns for the packed string, and
		// Serialize later writes that replaced value, not the packed original.
		m_Info = CLanguage.getLanStr(m_Info);
		m_HeadPic = sPack.GetString();
		m_FootEffect = sPack.GetStringAry1();
		m_UnitName = sPack.GetString();
		m_Scale = sPack.GetFloat();
		m_CraneProfeb = sPack.GetString();
		m_CraneScale = sPack.GetFloat();
	}
	public void Serialize(ref Packet sPack) 
	{
		sPack.PutInt(m_ModleID);
		sPack.PutInt(m_ShaderType);
		sPack.PutInt(m_IsShowBlood);
		sPack.PutInt(m_MonsterPose);
		sPack.PutInt(m_HeroSing);
		sPack.PutInt(m_Sex);
		sPack.PutInt(m_CampType);
		sPack.PutInt(m_Nation);
		sPack.PutInt(m_Family);
		sPack.PutInt(m_Element);
		sPack.PutInt(m_Weapon);
		sPack.PutStringNoZeroEnd(m_Info);
		sPack.PutStringNoZeroEnd(m_HeadPic);
		sPack.PutStringAry1(m_FootEffect);
		sPack.PutStringNoZeroEnd(m_UnitName);
		sPack.PutFloat(m_Scale);
		sPack.PutStringNoZeroEnd(m_CraneProfeb);
		sPack.PutFloat(m_CraneScale);
	}
}
