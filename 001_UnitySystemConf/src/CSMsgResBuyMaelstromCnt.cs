/*
 * Reply holding a single result byte read by UnSerialize; Serialize writes nothing.
 */
#region Using System Libraries

#endregion

//====================================================
//后台返回购买漩涡本次数消息
//====================================================
class CSMsgResBuyMaelstromCnt : Wrapper
{
    public byte ucResult;
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        ucResult = pack.GetByte();
    }
}
