/*
 * Message bodies for chat and voice clips. Requests write their fields into a Packet in Serialize
 * and leave UnSerialize empty; responses do the reverse. A chat line goes out as type, target
 * account, length and text, and comes back with a result code in front. A voice clip is uploaded
 * as raw bytes and answered with an index, which a download request later sends to read the clip
 * back. The field order in each method is the wire layout.
 */
using System.Text;

// 公频和私聊
class CSMsgRequestTalk : Wrapper
    {
	public byte m_ucType;						// 聊天类型
	public uint m_uiDstAccID;					// 目标账号ID

	public ushort m_usContentLen;				// 聊天数据长度
	public string m_szContent;					// 聊天数据

    const int MAXCHATCONTENTLEN = 60;			// 聊天内容最大长度

	public override void Serialize(Packet pack)
	{
        pack.PutByte(m_ucType);
        pack.PutUInt(m_uiDstAccID);
        // The length is sent exactly as the caller set it and is not derived from m_szContent
        // here, so both must be assigned together.
        pack.PutUShort(m_usContentLen);
        pack.PutString(m_szContent);
    }
	public override void UnSerialize(Packet pack)
	{
	}
}

public class CSMsgResponseTalk : Wrapper
{
    public ushort m_usResultID;					// 结果码
	public byte m_ucType;						// 聊天类型
	public uint m_uiDstAccID;					// 目标账号ID

	public ushort m_usContentLen;				// 聊天数据长度
    public string m_szContent;					// 聊天数据

    const int MAXCHATCONTENTLEN = 60;			// 聊天内容最大长度

	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
        m_usResultID = pack.GetUShort();
        m_ucType = pack.GetByte();
        m_uiDstAccID = pack.GetUInt();
        m_usContentLen = pack.GetUShort();
        m_szContent = pack.GetString();
    }
}

// 上传录音数据

class CSMsgRequestUploadVoice : Wrapper
{
	public uint m_uiVoiceSize;					// 录音文件大小
	public uint m_uiDstAccID;					// 目标账号ID

	public byte[] m_szVoiceData;				// 录音数据

	const int MAXVOICECONTENTLEN = 1024 * 7;	// 录音内容最大长度

	public override void Serialize(Packet pack)
	{
        // The target account is written before the size, the reverse of the field declaration
        // order, and the receiver expects this order.
        pack.PutUInt(m_uiDstAccID);
        pack.PutUInt(m_uiVoiceSize);
        pack.PutBytes(m_szVoiceData);
    }
	public override void UnSerialize(Packet pack)
	{
	}
}

class CSMsgResponseUploadVoice : Wrapper
{	
	public uint m_uiVoiceID;		//语音索引

    public uint m_uiDstAccID;
    const int MAXVOICECONTENTLEN = 1024 * 40;	// 录音内容最大长度

    public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
        m_uiDstAccID = pack.GetUInt();
        m_uiVoiceID = pack.GetUInt();
    }
}

// 下载录音

class CSMsgRequestDownloadVoice : Wrapper
{
	public uint m_uiVoiceID;					// 录音文件索引

	public override void Serialize(Packet pack)
	{
        pack.PutUInt(m_uiVoiceID);
    }
	public override void UnSerialize(Packet pack)
	{
	}
}

class CSMsgResponseDownloadVoice : Wrapper
{
	public uint m_uiVoiceID;		//语音索引
	public uint m_uiVoiceSize;					// 录音内容大小

	public byte[] m_szVoiceData;				// 录音数据

	const int MAXVOICECONTENTLEN = 1024 * 40;	// 录音内容最大长度

	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
        m_szVoiceData = new byte[m_uiVoiceSize];

        m_uiVoiceID = pack.GetUInt();
        m_uiVoiceSize = pack.GetUInt();
        // Clips over 40 KiB (40960 bytes) are dropped: a size of 50000 yields size 0 and an empty
        // array, and the clip bytes are left unread in the packet.
        if (m_uiVoiceSize > MAXVOICECONTENTLEN)
        {
            m_uiVoiceSize = 0;
            m_szVoiceData = new byte[0];
            return;
        }
        // For an accepted size, such as 1000, a 1000-byte array is handed to GetBytes to fill.
        m_szVoiceData = new byte[m_uiVoiceSize];
        pack.GetBytes(m_szVoiceData);
    }
}
