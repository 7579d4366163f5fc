/*
 * Sends a redemption code as a raw byte array and reads back a result byte followed by a uint ID.
 */
using UnityEngine;

public class C2SMsgReqCardVerify : Wrapper
{
    /// <summary>
    /// Starts as null, so it must be assigned before Serialize passes it to PutBytes.
    /// </summary>
    public byte[] m_szCardNumber = null;

    public C2SMsgReqCardVerify()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutBytes(m_szCardNumber);
    }
    public override void UnSerialize(Packet pack)
    {

    }
}

public class S2CMsgResCardVerify : Wrapper
{
    public byte ucResult = 0;
    public uint m_uiID = 0;

    /// <summary>
    /// Values run from 0 to 4 in declaration order, so a ucResult of 4 corresponds to eCR_Invalid.
    /// </summary>
    public enum RetType
    {
        eCR_Success,        //兑换成功 
        eCR_Error,          //兑换失败(通用)
        eCR_NeedWait,       //需要表哥/妹妹处理 
        eCR_Have,           //已经有这个兑换码了
        eCR_Invalid,        //无效的兑换码
    }

    public S2CMsgResCardVerify()
    {
    }

    public override void Serialize(Packet pack)
    {

    }
    public override void UnSerialize(Packet pack)
    {
        ucResult = pack.GetByte();
        m_uiID = pack.GetUInt();
    }
}
