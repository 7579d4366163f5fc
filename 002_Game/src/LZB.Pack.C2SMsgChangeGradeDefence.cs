/// <summary>
/// 请求更换防守阵容 Grade
/// filename : LZB.Pack.C2SMsgChangeGradeDefence
/// </summary>
using System.Runtime;
using UnityEngine;


/* 请求结构 */
class C2SMsgChangeGradeDefence : Wrapper
{
    /// <summary>
    /// Exactly five hero bytes are sent, in slot order. Serialize indexes 0 to 4, so an array
    /// shorter than five throws and any extra entries are ignored.
    /// </summary>
    public byte[] m_ucHeros = new byte[5];

    public C2SMsgChangeGradeDefence() { }

    // 封包
    public override void Serialize(Packet pack)
    {
        // 武将OID
        for (int i = 0; i < 5; i++)
            pack.PutByte(m_ucHeros[i]);
    }

    // 解包
    public override void UnSerialize(Packet pack)
    {

    }

}

/* 应答结构 */
class S2CMsgChangeGradeDefence : Wrapper
{
    public byte m_ucResult;      // 请求结果
    public byte[] m_ucHeros = new byte[5];

    public S2CMsgChangeGradeDefence() { }

    // 封包
    public override void Serialize(Packet pack)
    {

    }

    // 解包
    public override void UnSerialize(Packet pack)
    {
        // The reply is six bytes: the result byte, then the five hero bytes echoed in the same
        // slot order as the request.
        m_ucResult = pack.GetByte();
        for (int i = 0; i < 5; i++)
        {
            m_ucHeros[i] = pack.GetByte();
        }
    }

}
