/*
 * Sends a hero ID byte followed by the name as raw bytes, and reads a ushort result ID in the
 * response.
 */
using UnityEngine;

public class CSMsgRequestRegister:Wrapper
{
    public byte m_ucHeroID;
    /// <summary>
    /// Must be set before Serialize, because it is passed straight to PutBytes.
    /// </summary>
    public byte[] m_szName;

    public CSMsgRequestRegister()
    {

    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucHeroID);
        pack.PutBytes(m_szName);

    }
    public override void UnSerialize(Packet pack)
    {
        m_szName = pack.GetBytes(m_szName);
    }
}

public class CSMsgResponseRegister : Wrapper
{
    public ushort m_usResultID = 0;

    public CSMsgResponseRegister()
    {

    }

    public override void Serialize(Packet pack)
    {
        
    }
    public override void UnSerialize(Packet pack)
    {
        m_usResultID = pack.GetUShort();
    }
}
