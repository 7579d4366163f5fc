/// <summary>
/// Small messages for a new-horn notice, an achievement-shop purchase, chat notifications and
/// sharing. Each request writes one byte in Serialize, each reply or notice reads fixed fields in
/// UnSerialize, and no message here both reads and writes.
/// </summary>
public class CSMsgNotifyNewHorn : Wrapper
{
    public byte m_ucNewFlag;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucNewFlag = pack.GetByte();
    }
}

public class S2CMsgResBuyAchieveShopItem : Wrapper
{
    public byte m_Num;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_Num = pack.GetByte();
    }
}

public class C2SMsgReqBuyAchieveShopItem : Wrapper
{
    public byte m_ucGoodsId;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucGoodsId);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

class CCSMsgNotifyTalk : Wrapper
{
    public ushort m_usResultID;
    public byte m_ucType;
    public uint m_uiSrcAccID;
    public byte m_ucSrcLevel;
    public byte m_ucSrcVipLevel;
    public byte m_ucSrcHeadID;
    public byte m_ucSrcFrameID;
    public ushort m_usContentLen;
    public string m_szContent;
    public string m_sSrcName;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Wire order differs from declaration order: the sender name follows the account ID and
        // comes before the four single-byte profile fields.
        m_usResultID = pack.GetUShort();
        m_ucType = pack.GetByte();
        m_uiSrcAccID = pack.GetUInt();
        m_sSrcName = pack.GetString();
        m_ucSrcLevel = pack.GetByte();
        m_ucSrcVipLevel = pack.GetByte();
        m_ucSrcHeadID = pack.GetByte();
        m_ucSrcFrameID = pack.GetByte();
        // The length arrives as its own ushort ahead of the content string; m_usContentLen is
        // stored as sent and is not used to read m_szContent.
        m_usContentLen = pack.GetUShort();
        m_szContent = pack.GetString();
    }
}

public class CSMsgRequestShare : Wrapper
{
    public byte m_ucType;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucType);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgResponseShare : Wrapper
{
    public byte m_ucResult;
    public byte m_ucType;
    public byte m_ucShareFlag;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Result, share type and flag, one byte each, in that order.
        m_ucResult = pack.GetByte();
        m_ucType = pack.GetByte();
        m_ucShareFlag = pack.GetByte();
    }
}
