/// <summary>
/// Server notice that a module is disabled; UnSerialize reads a type byte, a signed duration, an
/// unsigned end time and a reason string, in that order.
/// </summary>
class CCSMsgNotifyForbid : Wrapper
{
	public byte		m_ucType;			// 禁用模块类型
	public int		m_iForbidTime;		// 禁用的时间
	public uint		m_uiEndTime;		// 结束时间
	public string	m_strReason;		// 禁用原因

	public CCSMsgNotifyForbid()
	{
	}
	
	public override void Serialize (Packet pack)
	{
	}
	
	public override void UnSerialize (Packet pack)
	{
		m_ucType		= pack.GetByte();
		m_iForbidTime	= pack.GetInt();
		m_uiEndTime		= pack.GetUInt();
		m_strReason		= pack.GetString();
	}
}
