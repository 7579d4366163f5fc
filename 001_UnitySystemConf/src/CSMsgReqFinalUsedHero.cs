/*
 * Request with no payload in either direction; both overrides leave the packet untouched.
 */
#region Using System Libraries

#endregion

//====================================================
//客户端请求是否有已报名的武将消息
//====================================================
class CSMsgReqFinalUsedHero : Wrapper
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
