/// <summary>
/// 多人PVP结束 
/// filename : LZB.Pack.RequestMultiPvpEnd
/// </summary>
using System.Runtime;
using UnityEngine;


/* 请求结构 */
class CCSMsgRequestMultiPvpEnd : Wrapper
{
    public byte m_ucWin;
    public byte m_ucHeroNum;
	public byte[] m_arrHeros;
    public ClientVerifyInfo verifyinfo;
    public CCSMsgRequestMultiPvpEnd() { }

    // 封包
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucWin);
        pack.PutByte(m_ucHeroNum);
        // Sends m_ucHeroNum bytes from m_arrHeros, which has no initializer and must hold at least
        // that many entries. With 3 heroes the body before verifyinfo is 5 bytes.
        for (int i = 0; i < m_ucHeroNum; i++)
            pack.PutByte(m_arrHeros[i]);
        verifyinfo.Pack(ref pack);
    }

    // 解包
    public override void UnSerialize(Packet pack)
    {

    }

}
