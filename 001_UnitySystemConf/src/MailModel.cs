/// <summary>
/// Holds mail records filled by the get-mail response; the delete response reads a mail ID only
/// after a zero result byte.
/// </summary>
public class CMailData : Wrapper
{
	public CMail[] m_arrMails;

	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
public class SCMsgResponseDelMail : Wrapper
{
	public byte m_usResultID;
    public uint m_uiMailID;

	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
        m_usResultID = pack.GetByte();
        if (m_usResultID != 0)
        {
            return;
        }
        m_uiMailID = pack.GetUInt();
	}
}
