/// <summary>
/// 进入PVP战斗结果 
/// filename : LZB.Pack.C2SMsgPVPEnd
/// </summary>
using System.Runtime;
using UnityEngine;


/* 请求结构 */
class C2SMsgPVPEnd : Wrapper
{
    public byte m_ucWin;
    /// <summary>
    /// Fixed at five slots, and Serialize writes all five bytes in order.
    /// </summary>
    public byte[] m_arrHeros = new byte[5];
    public byte m_ucGunID;
    public ClientVerifyInfo verifyinfo;
    public C2SMsgPVPEnd() { }

    // 封包
    public override void Serialize(Packet pack)
    {
        // The fixed part of the body is seven bytes: the win flag, five heroes and the gun ID. The
        // verification data follows it.
        pack.PutByte(m_ucWin);
        // 武将OID
        for (int i = 0; i < 5; i++)
            pack.PutByte(m_arrHeros[i]);
        // 火炮ID
        pack.PutByte(m_ucGunID);
        // The packet is passed by ref to ClientVerifyInfo.Pack, which is called after the gun byte
        // has been written.
        verifyinfo.Pack(ref pack);
    }

    // 解包
    public override void UnSerialize(Packet pack)
    {

    }

}

/* 应答结构 */
class S2CMsgPVPEnd : Wrapper
{
    public byte m_ucRet;    // 请求结果
    public byte m_ucWin;
    public ushort m_usRank;

    /// <summary>
    /// Results 0 to 4 are numbered in order; PE_Win is then set to 101, so PE_Lost takes 102.
    /// </summary>
    public enum emPVPEnd
    {
        PE_Success = 0,     // 成功
        PE_Failed,          // 失败
        PE_TimeOut,         // 超时(战斗前超时,某些战斗中的超时)
        PE_NoHero,          // 没有武将(通常是武将血量为0,或数据错误)
        PE_WrongTarget,     // 对战目标不正确(目标血量为0,不应该发此协议,胜负始终以客户端为准)
        PE_Win = 101,      // 胜利,用于客户端方便读取
        PE_Lost,            // 失败,为失败客户端方便读取
    }

    public S2CMsgPVPEnd() { }

    // 封包
    public override void Serialize(Packet pack)
    {

    }

    // 解包
    public override void UnSerialize(Packet pack)
    {
        // The reply is four bytes: the result, the win flag, then the two-byte rank.
        m_ucRet = pack.GetByte();
        m_ucWin = pack.GetByte();
        m_usRank = pack.GetUShort();
    }
}
