/*
 * Holds one team layout row: an ID, a name and a description, plus an int array of team settings.
 * The name and description are passed through CLanguage.getLanStr when read from a packet, and
 * UnSerialize and Serialize handle the fields in the same order.
 */
using UnityEngine;

/// <summary>
/// 布阵配置表
/// </summary>
public class CData_HeroTeam_Element
{
	public int m_HeroTeamID;	//布阵ID
	public string m_TeamName;	//布阵名
	public string m_TeamDescript;	//布阵描述
	public int[] m_HeroCfg;	//阵容配置

	/// <summary>
	/// Starts true; only SetError changes it.
	/// </summary>
	public bool m_bError = true;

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
		m_HeroTeamID = sPack.GetInt();
		m_TeamName = sPack.GetString();
		m_TeamName = CLanguage.getLanStr(m_TeamName);
		m_TeamDescript = sPack.GetString();
		m_TeamDescript = CLanguage.getLanStr(m_TeamDescript);
		m_HeroCfg = sPack.GetIntAry1();
	}

	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_HeroTeamID);
		sPack.PutStringNoZeroEnd(m_TeamName);
		sPack.PutStringNoZeroEnd(m_TeamDescript);
		sPack.PutIntAry1(m_HeroCfg);
	}
}
