/*
 * Reads a single result byte into ucResult; Serialize writes nothing.
 */
#region Using System Libraries
    
#endregion

//后台校验Apple的receipt，并返回结果
public class CSMsgResponseVerifyReceipt : Wrapper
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
