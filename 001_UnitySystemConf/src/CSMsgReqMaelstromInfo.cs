/*
 * Request with no payload; both overrides leave the packet untouched.
 */
#region Using System Libraries

#endregion

//====================================================
//客户端请求获取漩涡本信息消息
//====================================================
class CSMsgReqMaelstromInfo : Wrapper
{
	public override void Serialize(Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
	}
}
