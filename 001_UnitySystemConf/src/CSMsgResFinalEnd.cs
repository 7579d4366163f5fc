/*
 * Reads a single byte, the battle result, into m_ucWin; Serialize writes nothing.
 */
#region Using System Libraries

#endregion

//==================================================================
//客户端请求战役结束 GsMsgRequestFinalEnd         : Wrapper 
//后台返回战役结束消息 GsMsgNotifyFinalEndRes      : Wrapper
//==================================================================
class CSMsgResFinalEnd : Wrapper
{
    public enum enumGroupFinalEnd
    {
        eGFE_Unknown,              // 未知结果
        eGFE_Win,                  // 胜利
        eGFE_Failed,               // 失败
    };
    /// <summary>
    /// enumGroupFinalEnd numbers its members 0 unknown, 1 win, 2 failed, the scale this byte can be
    /// compared against.
    /// </summary>
    public byte m_ucWin;
	public override void UnSerialize(Packet pack)
	{
		m_ucWin = pack.GetByte();
	}

	public override void Serialize(Packet pack)
	{
		// Empty
	}
}
