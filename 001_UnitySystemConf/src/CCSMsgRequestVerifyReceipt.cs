//后台请求校验Apple的receipt
public class CCSMsgRequestVerifyReceipt : Wrapper
{
    public byte ucDeviceType;
    /// <summary>
    /// Strings start empty so Serialize has a value to write even when a field is never set.
    /// </summary>
    public string strPackageName = string.Empty;
    public string strProductID = string.Empty;
    public string strReceiptData = string.Empty;
    public string strExt = string.Empty;

    public CCSMsgRequestVerifyReceipt()
    {
        ucDeviceType = 0;
    }

    /// <summary>
    /// Wire order is package name, product ID, device type byte, receipt data, extension, which
    /// differs from declaration order; keep it when editing.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        pack.PutString(strPackageName);
        pack.PutString(strProductID);

        pack.PutByte(ucDeviceType);
        pack.PutString(strReceiptData);
        pack.PutString(strExt);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
