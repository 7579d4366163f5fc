/// <summary>
/// 多人PVP结束 
/// filename : LZB.Pack.ResponseMultiPvpEnd
/// </summary>
using System.Runtime;
using UnityEngine;

/* 应答结构 */
class CSMsgResponseMultiPvpEnd : Wrapper
{
    /// <summary>
    /// Numbering starts at 1 so that a win reads as 1.
    /// </summary>
    public enum emMultiPVPEnd
    {
        MPE_Win = 1,    // 胜利,为1,用于客户端方便读取  //上传结果
        MPE_Failed,     // 失败
        MPE_TimeOut,    // 超时(战斗前超时,某些战斗中的超时)
        MPE_NoHero,		// 没有武将(通常是武将血量为0,或数据错误)(类似血量为零)   //上传结果
        MPE_WrongTarget,// 对战目标不正确(目标血量为0,不应该发此协议,胜负始终以客户端为准)   //上传结果
    }
    public byte m_ucIndex;    // 位置
    public byte m_ucWin;

    public CSMsgResponseMultiPvpEnd() { }

    // 封包
    public override void Serialize(Packet pack)
    {
      
    }

    // 解包
    public override void UnSerialize(Packet pack)
    {
        // The position byte precedes the result byte.
        m_ucIndex = pack.GetByte();
        m_ucWin = pack.GetByte();
    }

}
