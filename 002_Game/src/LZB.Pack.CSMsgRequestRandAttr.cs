/// <summary>
/// 请求换 随机属性
/// </summary>
using System.Runtime;
using UnityEngine;


/* 请求结构 */
public class CSMsgRequestRandAttr : Wrapper
{
    /// <summary>
    /// The request body is this single byte.
    /// </summary>
    public byte m_ucUseType;
    public CSMsgRequestRandAttr() { }

    // 封包
    public override void Serialize(Packet pack)
    { pack.PutByte(m_ucUseType);
    }

    // 解包
    public override void UnSerialize(Packet pack)
    {

    }
}

/* 应答结构 */
public class CSMsgResponseRandAttr : Wrapper
{
    public CSMsgResponseRandAttr() { }

    // 封包
    public override void Serialize(Packet pack)
    {

    }

    // 解包
    public override void UnSerialize(Packet pack)
    {
        for (int i = 0; i < 4; i++) {
            // Writes straight into the global SystemData fashion state instead of into this
            // message. Four signed two-byte values fill slots 0 to 3, so m_vecLastRandAttr must
            // already hold four slots.
            UnitySystemConf.SystemData.m_stFashion.m_vecLastRandAttr[i] = pack.GetShort();
        }
    }
}
