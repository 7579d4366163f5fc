/// <summary>
///Others.CMailData
/// </summary>
public class CMailData : Wrapper
{
    public CMail[] m_arrMails; //所有邮件信息

    public CMailData()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    /// <summary>
    /// Reads nothing. SCMsgResponseGetMail allocates m_arrMails and fills it directly.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
    }
}
