/// <summary>
/// Holds one row of a shop opening-time table. UnSerialize reads its fields from a Packet in a
/// fixed order and replaces the name and description with their CLanguage.getLanStr text. Serialize
/// writes the same fields back in the same order, with the two int arrays going through PutIntAry1
/// to match GetIntAry1.
/// </summary>
public class CData_ShopActiveOpenTime_Element
{
	public int m_ShopType;

	public string m_ShopName;

	public string m_ShopDis;

	public string m_ShopPicture;

	public int m_TimeLimit;

	public int m_OpenType;

	public int[] m_OpenDay;

	public int[] m_LastTime;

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
		this.m_ShopType = sPack.GetInt();
		this.m_ShopName = sPack.GetString();
		this.m_ShopName = CLanguage.getLanStr(this.m_ShopName);
		this.m_ShopDis = sPack.GetString();
		this.m_ShopDis = CLanguage.getLanStr(this.m_ShopDis);
		// The picture string is kept exactly as read, unlike the two strings before it.
		this.m_ShopPicture = sPack.GetString();
		this.m_TimeLimit = sPack.GetInt();
		this.m_OpenType = sPack.GetInt();
		this.m_OpenDay = sPack.GetIntAry1();
		this.m_LastTime = sPack.GetIntAry1();
	}

	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(this.m_ShopType);
		sPack.PutStringNoZeroEnd(this.m_ShopName);
		sPack.PutStringNoZeroEnd(this.m_ShopDis);
		sPack.PutStringNoZeroEnd(this.m_ShopPicture);
		sPack.PutInt(this.m_TimeLimit);
		sPack.PutInt(this.m_OpenType);
		sPack.PutIntAry1(this.m_OpenDay);
		sPack.PutIntAry1(this.m_LastTime);
	}
}
