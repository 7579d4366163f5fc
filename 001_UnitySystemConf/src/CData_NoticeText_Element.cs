/// <summary>
/// Holds one notice-text row. UnSerialize reads an int, two strings, a two-dimensional int array
/// and an int, in the same order Serialize writes them, and only m_NoticeDepict is passed through
/// CLanguage.getLanStr. m_bError stays true until SetError(false) is called.
/// </summary>
public class CData_NoticeText_Element
{
	public int m_NoticeType;
	public string m_NoticeDepict;
	public string m_NoticePic;
	public int[][] m_TypeVaule;
	public int m_IsEnabled;
	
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
        this.m_NoticeType = sPack.GetInt();
		
		this.m_NoticeDepict = sPack.GetString();
		this.m_NoticeDepict = CLanguage.getLanStr(this.m_NoticeDepict);
		this.m_NoticePic = sPack.GetString();
		this.m_TypeVaule = sPack.GetIntAry2();
        this.m_IsEnabled = sPack.GetInt();
	}

    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(this.m_NoticeType);
		
		sPack.PutStringNoZeroEnd(this.m_NoticeDepict);
		sPack.PutStringNoZeroEnd(this.m_NoticePic);
		sPack.PutIntAry2(this.m_TypeVaule);
        sPack.PutInt(this.m_IsEnabled);					
    }
}
