/// <summary>
/// SCMsgResponseDelMail
/// </summary>
public class SCMsgResponseDelMail : Wrapper
{
    public byte m_usResultID;
    public uint m_uiMailID;

    public SCMsgResponseDelMail()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_usResultID = pack.GetByte();
        // The mail ID follows only when the result is 0. Otherwise m_uiMailID keeps its previous
        // value, 0 on a new object.
        if (m_usResultID != 0 /*_ERROR_SUCCESS*/)
        {
            return;
        }
        m_uiMailID = pack.GetUInt();
    }
}
