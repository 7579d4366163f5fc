/// <summary>
/// Holds one event row, an ID and a description, read and written in that order. After reading, the
/// description is replaced by what CLanguage.getLanStr returns.
/// </summary>
public class CData_TerritoryEvent_Element
{
	public bool m_bError = true;
	public int m_EventID ; /* 事件ID */
	public string m_EventDis ; /* 描述 */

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
		m_EventID = sPack.GetInt();
		m_EventDis = sPack.GetString();
		m_EventDis = CLanguage.getLanStr(m_EventDis);
	}

	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_EventID); 
		sPack.PutStringNoZeroEnd(m_EventDis); 
	}
}
