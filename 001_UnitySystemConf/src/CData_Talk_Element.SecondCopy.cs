/// <summary>
/// Holds one row of the Talk table and moves it to and from a Packet. UnSerialize and Serialize
/// handle the same ten fields in the same order, and the table's byte load and save rely on that
/// order. After reading, the name and talk text are replaced by what CLanguage.getLanStr returns
/// for them. m_bError starts true until a loader calls SetError(false).
/// </summary>
public class CData_Talk_Element
{
	public bool m_bError = true;
	public int m_TalkID ; 
	public int m_TalkStage ; 
	public string m_Model ; 
	public float m_ModelZoom ; /* 大小 */
	public float m_RotateValue ; /* 旋转值 */
	public int m_ModelPos ; 
	public string m_Action ; /* 对话动作 */
	public int m_ActionType ; /* 动作类型 */
	public string m_Name ; /* 名称 */
	public string m_TalkString ; /* 对话内容 */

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
		m_TalkID = sPack.GetInt();
		m_TalkStage = sPack.GetInt();
		m_Model = sPack.GetString();
		m_ModelZoom = sPack.GetFloat();
		m_RotateValue = sPack.GetFloat();
		m_ModelPos = sPack.GetInt();
		m_Action = sPack.GetString();
		m_ActionType = sPack.GetInt();
		m_Name = sPack.GetString();
		m_Name = CLanguage.getLanStr(m_Name);
		m_TalkString = sPack.GetString();
		m_TalkString = CLanguage.getLanStr(m_TalkString);
	}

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
}
