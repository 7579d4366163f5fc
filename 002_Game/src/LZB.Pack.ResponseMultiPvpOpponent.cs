/// <summary>
/// 应答编辑多人PVP武将
/// filename : LZB.Pack.ResponseMultiPvpOpponent
/// </summary>
using System.Runtime;
using UnityEngine;

/* 应答结构 */
class CSMsgResponseEditMultiPvpHero : Wrapper
{
    public byte m_ucResult;

    public CSMsgResponseEditMultiPvpHero() { }

    // 封包
    public override void Serialize(Packet pack)
    {
        
    }

    // 解包
    public override void UnSerialize(Packet pack)
    {
        // The reply is this single result byte; nothing else is read.
        m_ucResult = pack.GetByte();
    }
}
