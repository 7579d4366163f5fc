/// <summary>
/// 请求更换防守阵容 
/// filename : LZB.Pack.C2SMsgChangePVPDefence
/// </summary>
using System.Runtime;
using UnityEngine;


/* 请求结构 */
class C2SMsgChangePVPDefence : Wrapper
{
    /// <summary>
    /// The request body is seven bytes: these five hero bytes in slot order, then the gun byte,
    /// then the pet byte. An array shorter than five makes Serialize throw.
    /// </summary>
    public byte[] m_ucHeros = new byte[5];
    public byte m_ucGunID;
    public byte m_ucPetID;

    public C2SMsgChangePVPDefence() { }

    // 封包
    public override void Serialize(Packet pack)
    {
        // 武将OID
        for (int i = 0; i < 5; i++)
            pack.PutByte(m_ucHeros[i]);
        // 火炮OID(-1为没有火炮)
        pack.PutByte(m_ucGunID);
        // The pet byte goes after the gun byte, and the reply reads them back in this same order.
        pack.PutByte(m_ucPetID);
    }

    // 解包
    public override void UnSerialize(Packet pack)
    {

    }

}

/* 应答结构 */
class S2CMsgChangePVPDefence : Wrapper
{
    public byte m_ucResult;      // 请求结果
    public byte[] m_ucHeros = new byte[5];
    public byte m_ucGunID;
    public byte m_ucPetID;

    public S2CMsgChangePVPDefence() { }

    // 封包
    public override void Serialize(Packet pack)
    {

    }

    // 解包
    public override void UnSerialize(Packet pack)
    {
        // The reply is eight bytes: the result first, then the same seven-byte layout the request
        // writes.
        m_ucResult = pack.GetByte();
        for (int i = 0; i < 5; i++)
        {
            m_ucHeros[i] = pack.GetByte();
        }
        m_ucGunID = pack.GetByte();
        m_ucPetID = pack.GetByte();
    }

}
