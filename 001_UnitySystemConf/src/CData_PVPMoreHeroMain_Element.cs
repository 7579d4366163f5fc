/*
 * Holds one row of the PVP multi-hero table: a level, a battle hero count, four reward and
 * diamond-reward integer pairs, and four display strings. UnSerialize reads the ten ints and then
 * the four strings in field order, and Serialize writes them back in that same order, so the two
 * methods must change together.
 */
using ResMgr;
using UnityEngine;
public class CData_PVPMoreHeroMain_Element
{
	public int m_MainLv;
	public int m_BattleHeroNum;
	public int m_TotalWinReward1;
	public int m_TotalWinDimonReward1;
	public int m_TotalWinReward2;
	public int m_TotalWinDimonReward2;
	public int m_TotalWinReward3;
	public int m_TotalWinDimonReward3;
	public int m_TotalWinReward4;
	public int m_TotalWinDimonReward4;
	public string m_TotalWinShowReward1;
	public string m_TotalWinShowReward2;
	public string m_TotalWinShowReward3;
	public string m_TotalWinShowReward4;
	/// <summary>
	/// Stays true until SetError(false) is called, as the other tables' loaders do for each element
	/// they fill, so true marks an element that was never loaded.
	/// </summary>
	public bool m_bError = true;
	public bool GetError()
	{
		return this.m_bError;
	}
	public void SetError(bool bError)
	{
		this.m_bError = bError;
	}
	public void UnSerialize(Packet sPack)
	{
		this.m_MainLv = sPack.GetInt();
		this.m_BattleHeroNum = sPack.GetInt();
		this.m_TotalWinReward1 = sPack.GetInt();
		this.m_TotalWinDimonReward1 = sPack.GetInt();
		this.m_TotalWinReward2 = sPack.GetInt();
		this.m_TotalWinDimonReward2 = sPack.GetInt();
		this.m_TotalWinReward3 = sPack.GetInt();
		this.m_TotalWinDimonReward3 = sPack.GetInt();
		this.m_TotalWinReward4 = sPack.GetInt();
		this.m_TotalWinDimonReward4 = sPack.GetInt();
		this.m_TotalWinShowReward1 = sPack.GetString();
		this.m_TotalWinShowReward2 = sPack.GetString();
		this.m_TotalWinShowReward3 = sPack.GetString();
		this.m_TotalWinShowReward4 = sPack.GetString();
	}
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(this.m_MainLv);
		sPack.PutInt(this.m_BattleHeroNum);
		sPack.PutInt(this.m_TotalWinReward1);
		sPack.PutInt(this.m_TotalWinDimonReward1);
		sPack.PutInt(this.m_TotalWinReward2);
		sPack.PutInt(this.m_TotalWinDimonReward2);
		sPack.PutInt(this.m_TotalWinReward3);
		sPack.PutInt(this.m_TotalWinDimonReward3);
		sPack.PutInt(this.m_TotalWinReward4);
		sPack.PutInt(this.m_TotalWinDimonReward4);
		// Strings are written with PutStringNoZeroEnd but read back with GetString, so the two
		// calls must agree on the packed string form for a round trip to restore these fields.
		sPack.PutStringNoZeroEnd(this.m_TotalWinShowReward1);
		sPack.PutStringNoZeroEnd(this.m_TotalWinShowReward2);
		sPack.PutStringNoZeroEnd(this.m_TotalWinShowReward3);
		sPack.PutStringNoZeroEnd(this.m_TotalWinShowReward4);
	}
}
