/// <summary>
/// Holds one row of the TerritoryReward table, which the owning table stores under m_ID and
/// m_HeroNum, and moves it to and from a Packet. Serialize and UnSerialize cover the same ten
/// fields in the same order, with m_DropItem carried as an int array through PutIntAry1 and
/// GetIntAry1. The name and description pass through CLanguage.getLanStr when read, and m_bError
/// stays true until a loader clears it.
/// </summary>
public class CData_TerritoryReward_Element
{
	public bool m_bError = true;
	public int m_ID ; 
	public int m_HeroNum ; /* 侠客数量 */
	public string m_Name ; 
	public string m_Picture ; /* 图案 */
	public int m_NeedLord ; 
	public int m_NeedLv ; /* 需要领地等级 */
	public int[] m_DropItem ; /* 产物 */
	public int m_Efficiency ; /* 产物效率 */
	public int m_DropPackage ; /* 产生宝箱 */
	public string m_TerritoryDec ; /* 描述 */

	public bool GetError ()
	{
		return m_bError;
	}

	public void SetError (bool bError)
	{
		m_bError = bError;
	}

	public void UnSerialize(Packet sPack)
	{
		m_ID = sPack.GetInt();
		m_HeroNum = sPack.GetInt();
		m_Name = sPack.GetString();
		m_Name = CLanguage.getLanStr(m_Name);
		m_Picture = sPack.GetString();
		m_NeedLord = sPack.GetInt();
		m_NeedLv = sPack.GetInt();
		m_DropItem = sPack.GetIntAry1();
		m_Efficiency = sPack.GetInt();
		m_DropPackage = sPack.GetInt();
		m_TerritoryDec = sPack.GetString();
		m_TerritoryDec = CLanguage.getLanStr(m_TerritoryDec);
	}

	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_ID); 
		sPack.PutInt(m_HeroNum); 
		sPack.PutStringNoZeroEnd(m_Name); 
		sPack.PutStringNoZeroEnd(m_Picture); 
		sPack.PutInt(m_NeedLord); 
		sPack.PutInt(m_NeedLv); 
		sPack.PutIntAry1(m_DropItem); 
		sPack.PutInt(m_Efficiency); 
		sPack.PutInt(m_DropPackage); 
		sPack.PutStringNoZeroEnd(m_TerritoryDec); 
	}
}
