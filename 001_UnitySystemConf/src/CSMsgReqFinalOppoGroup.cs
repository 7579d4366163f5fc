/*
 * Request with no payload in either direction; both overrides leave the packet untouched.
 */
#region Using System Libraries

#endregion

//====================================================
//客户端获取对手信息请求消息
//====================================================
class CSMsgReqFinalOppoGroup : Wrapper
{
	public override void UnSerialize(Packet pack)
	{
		// Empty
	}

	public override void Serialize(Packet pack)
	{
		// Empty
	}
}
