/*
 * Uploads a voice clip as a rank type byte, a uint size and the raw bytes. It decodes a download
 * reply whose size is checked against a cap before the buffer is allocated, and a separate reply
 * carries a one-byte upload result.
 */
using UnityEngine;

#region  语音上传
public class CCSMsgRequestUploadFameVoice : Wrapper
{
    public byte m_ucRankType = 0;
    public uint m_uiVoiceSize = 0;
    public byte[] m_szVoiceData = null;
    private int maxlength = 7 * 1024;

    public CCSMsgRequestUploadFameVoice()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucRankType);
        pack.PutUInt(m_uiVoiceSize);
        pack.PutBytes(m_szVoiceData);
    }
    public override void UnSerialize(Packet pack)
    {

    }
}

public class CCSMsgResponseDownloadFameVoice : Wrapper
{
    public uint m_uiVoiceSize = 0;
    public byte[] m_szVoiceData = null;
    private int maxlength = 7 * 1024;

    public CCSMsgResponseDownloadFameVoice()
    {
    }

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        m_uiVoiceSize = pack.GetUInt();
        // Sizes above 7 * 1024 = 7168 bytes clear both fields and stop reading, so no buffer is
        // allocated; a size of exactly 7168 is accepted.
        if (m_uiVoiceSize > maxlength)
        {
            m_uiVoiceSize = 0;
            m_szVoiceData = null;
            return;
        }
        // The buffer is sized from the header value and then filled in place by GetBytes.
        m_szVoiceData = new byte[m_uiVoiceSize];
        pack.GetBytes(m_szVoiceData);
    }
}


public class CSMsgResponseUploadFameVoice : Wrapper
{
    public byte m_ucResult;

    public CSMsgResponseUploadFameVoice()
    {
    }

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }
}

#endregion
