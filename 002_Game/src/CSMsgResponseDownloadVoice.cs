/*
 * Reads a downloaded voice clip: a 4-byte voice ID, a 4-byte size, then the raw voice bytes.
 * Nothing is sent from this class.
 */
using System.Text;

/// <summary>
/// CSMsgResponseDownloadVoice
/// </summary>
class CSMsgResponseDownloadVoice : Wrapper
{
    //语音数据的长度的最大值  单位是byte
    private const int MAXVOICECONTENTLEN = 40 * 1024;
    public uint m_uiVoiceID;
    //语音的长度
    public uint m_uiVoiceSize;
    public byte[] m_szVoiceData;

    public CSMsgResponseDownloadVoice()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_szVoiceData = new byte[m_uiVoiceSize];
        m_uiVoiceID = pack.GetUInt();
        m_uiVoiceSize = pack.GetUInt();
        // The buffer is sized from the length just read, before the voice bytes are taken into it.
        m_szVoiceData = new byte[m_uiVoiceSize];
        pack.GetBytes(m_szVoiceData);
    }
}
