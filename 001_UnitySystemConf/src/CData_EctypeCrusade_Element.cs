/*
 * Holds one crusade row of three integers, m_ID, m_EctypeID and m_PackageID, which go through
 * Packet in that same order both ways.
 */
using ResMgr;

public class CData_EctypeCrusade_Element
{
	
	public CData_EctypeCrusade_Element()
	{
        m_ID = 0;
        m_EctypeID = 0;
        m_PackageID = 0;
	}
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
		m_ID = sPack.GetInt();
		m_EctypeID = sPack.GetInt();
		m_PackageID = sPack.GetInt();
	}

    public void	Serialize(ref Packet sPack)
    {
		sPack.PutInt(m_ID);
		sPack.PutInt(m_EctypeID);
		sPack.PutInt(m_PackageID);
    }			
    /// <summary>
    /// Stays true until SetError(false) is called.
    /// </summary>
    public bool m_bError = true;
	
	public int m_ID=0;
	public int m_EctypeID=0;//副本ID
	public int m_PackageID=0;//试炼包ID
	


}
