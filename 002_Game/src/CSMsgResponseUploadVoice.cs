/// <summary>
/// CSMsgResponseUploadVoice
/// </summary>
class CSMsgResponseUploadVoice : Wrapper
{
    //语音数据的长度的最大值  单位是byte
    private const int MAXVOICECONTENTLEN = 40 * 1024;
    public uint m_uiVoiceID;
    public uint m_uiDstAccID;

    public CSMsgResponseUploadVoice()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The wire order is destination account, then voice ID, the reverse of the field
        // declarations.
        m_uiDstAccID = pack.GetUInt();
        m_uiVoiceID = pack.GetUInt();
    }
}
