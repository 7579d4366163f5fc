/// <summary>
/// 当前融化数请求 
/// filename : LZB.Pack.NowNum
/// </summary>
using System.Runtime;
using UnityEngine;


/* 请求结构 */
public class CSMsgRequestAllChargeNum : Wrapper
{

    /// <summary>
    /// Serialize writes nothing, so the request body is empty.
    /// </summary>
    public CSMsgRequestAllChargeNum() { }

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
public class CSMsgResponseAllChargeNum : Wrapper
{
    public uint m_uiAllChargeNum;
    public CSMsgResponseAllChargeNum() { }

    // 封包
    public override void Serialize(Packet pack)
    {

    }

    // 解包
    public override void UnSerialize(Packet pack)
    {
        // The reply consists of this single four-byte unsigned value and nothing else.
        m_uiAllChargeNum = pack.GetUInt();
    }
}
