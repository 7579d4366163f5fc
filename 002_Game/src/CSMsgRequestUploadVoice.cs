/// <summary>
/// CSMsgRequestUploadVoice
/// </summary>
class CSMsgRequestUploadVoice : Wrapper
{
    private const int MAXVOICECONTENTLEN = 7*1024;
    public uint m_uiVoiceSize;
    public uint m_uiDstAccID;
    public byte[] m_szVoiceData;

    public CSMsgRequestUploadVoice()
    {

    }

    public override void Serialize(Packet pack)
    {
        // Writes the destination account, the size and then the raw bytes. m_uiVoiceSize goes out
        // as set; nothing here derives it from the array length.
        pack.PutUInt(m_uiDstAccID);
        pack.PutUInt(m_uiVoiceSize);
        pack.PutBytes(m_szVoiceData);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
