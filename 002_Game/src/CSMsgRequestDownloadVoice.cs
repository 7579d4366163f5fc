/// <summary>
/// CSMsgRequestDownloadVoice
/// </summary>
class CSMsgRequestDownloadVoice : Wrapper
{
    public uint m_uiVoiceID;
    public CSMsgRequestDownloadVoice()
    {
    }

    public override void Serialize(Packet pack)
    {
        // The body is only the 4-byte ID of the voice clip to fetch.
        pack.PutUInt(m_uiVoiceID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
