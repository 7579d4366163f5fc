/*
 * Request with no fields of its own: both Serialize and UnSerialize leave the packet untouched.
 */
#region Using System Libraries

#endregion

//====================================================
//客户端请求购买漩涡本次数消息
//====================================================
class CSMsgReqBuyMaelstromCnt : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
