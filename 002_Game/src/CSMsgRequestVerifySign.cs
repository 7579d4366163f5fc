/*
 * Sends a signature as raw bytes and reads back a ushort result; a separate notice delivers a
 * signature string and two uint time values.
 */
using UnityEngine;

public class CSMsgRequestVerifySign : Wrapper
{
    public byte[] m_szSign = null;

    public CSMsgRequestVerifySign()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutBytes(m_szSign);
    }
    public override void UnSerialize(Packet pack)
    {

    }
}
public class CSMsgResponseVerifySign : Wrapper
{
    public ushort m_usResultID = 0;

    /// <summary>
    /// eCR_Success is 0 and eCR_Error is 1, while the result field they describe is a ushort.
    /// </summary>
    public enum RetType
    {
        eCR_Success,
        eCR_Error,
    }

    public CSMsgResponseVerifySign()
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

public class CSMsgNotifySign:Wrapper
{
    public string m_szSign = null;
    public uint m_uiTimeOut = 0; 
    public uint m_uiValidTime = 0;
    public CSMsgNotifySign()
    {
    }

    public override void Serialize(Packet pack)
    {

    }
    public override void UnSerialize(Packet pack)
    {
        // The string read is given a fixed length of 33, and the two uints come after it.
        m_szSign = pack.GetString(33);
        m_uiTimeOut = pack.GetUInt();
        m_uiValidTime = pack.GetUInt();
    }
}
