/// <summary>
/// 使用 随机属性
/// </summary>
using System.Runtime;
using UnityEngine;


/* 请求结构 */
public class CSMsgRequestUseRandAttr : Wrapper
{
    /// <summary>
    /// Serialize writes nothing, so the request body is empty.
    /// </summary>
    public CSMsgRequestUseRandAttr() { }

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
public class CSMsgResponseUseRandAttr : Wrapper
{
    public byte m_ucResult;
    public CSMsgResponseUseRandAttr() { }

    // 封包
    public override void Serialize(Packet pack)
    {

    }

    // 解包
    public override void UnSerialize(Packet pack)
    {
        // The whole reply is this one result byte; nothing else is read, and no fashion data is
        // updated here.
        m_ucResult = pack.GetByte(); 
    }
}
