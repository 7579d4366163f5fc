/// <summary>
/// 请求重置Pvp CD 
/// filename : LZB.Pack.C2SMsgPvpCD
/// </summary>
using System.Runtime;
using UnityEngine;


/* 请求结构 */
public class CSMsgRequestBuyPvpCD : Wrapper
{
    /// <summary>
    /// The request carries no payload.
    /// </summary>
    public CSMsgRequestBuyPvpCD() { }

    // 封包
    public override void Serialize(Packet pack)
    {

    }

    // 解包
    public override void UnSerialize(Packet pack)
    {

    }

}

/* 应答结构 */
public class CSMsgResponseBuyPvpCD : Wrapper
{
    public byte m_ucRet;    // 请求结果

    public CSMsgResponseBuyPvpCD() { }

    // 封包
    public override void Serialize(Packet pack)
    {

    }

    // 解包
    public override void UnSerialize(Packet pack)
    {
        // The reply is one result byte.
        m_ucRet = pack.GetByte();
    }
}
