/// <summary>
/// 名将宣言 
/// filename : LZB.Pack.RegisterName
/// </summary>
using System.Runtime;
using UnityEngine;


/* 请求结构 */
public class C2SMsgRegisterName : Wrapper
{
    public byte[] m_Username;
    public C2SMsgRegisterName() { }

    // 封包
    public override void Serialize(Packet pack)
    {
        // The name is written from the byte array as given. m_Username has no initializer, so it
        // is null until the caller assigns it.
        pack.PutBytes(m_Username);
    }

    // 解包
    public override void UnSerialize(Packet pack)
    {

    }

}

/* 应答结构 */
public class S2CMsgRegisterName : Wrapper
{
    /// <summary>
    /// Preallocated to ClientComm.m_MAXNAMELENGTH and passed to GetBytes, whose return value then
    /// replaces the field.
    /// </summary>
    public byte[] m_Username = new byte[ClientComm.m_MAXNAMELENGTH];
    public ushort m_usResultID;
    public S2CMsgRegisterName() { }

    // 封包
    public override void Serialize(Packet pack)
    {

    }

    // 解包
    public override void UnSerialize(Packet pack)
    {
        m_Username = pack.GetBytes(m_Username);
        // The two-byte result ID comes after the name bytes.
        m_usResultID = pack.GetUShort();
    }
}
