/*
 * An empty hello request, paired with a reply that reads one ushort result code; eCR_Success is 0
 * and eCR_Error is 1.
 */
using UnityEngine;

public class CSMsgRequestHello : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {

    }
}

public class CSMsgResponseHello : Wrapper
{
    public enum RetType
    {
        eCR_Success,
        eCR_Error,
    }

    public ushort m_usResultID;
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_usResultID = pack.GetUShort();
    }
}
