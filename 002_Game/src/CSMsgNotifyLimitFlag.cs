/// <summary>
/// Server notice read as one uint into m_uiLimitFlag; nothing else is done with it here.
/// </summary>
public class CSMsgNotifyLimitFlag : Wrapper
{
	public CSMsgNotifyLimitFlag()
	{
	}
	
	public override void Serialize(Packet pack)
	{
	}
	
	public override void UnSerialize(Packet pack)
	{
		m_uiLimitFlag	=	pack.GetUInt();
	}

	// 限制标记位:按位表示
	public uint		m_uiLimitFlag;
}
