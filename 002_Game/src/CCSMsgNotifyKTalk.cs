/*
 * Decodes a chat notice: a result ID and a type, then the sender's server ID, account ID, name,
 * level, VIP level, head and frame, and finally a content length and the content string.
 */
using UnityEngine;

internal class CCSMsgNotifyKTalk : Wrapper
{
    public ushort m_usResultID;
    public byte m_ucType;
    public uint m_iSrcServerID;
    public uint m_uiSrcAccID;
    public string m_sSrcName;
    public byte m_ucSrcLevel;
    public byte m_ucSrcVipLevel;
    public byte m_ucSrcHeadID;
    public byte m_ucSrcFrameID;
    public ushort m_usContentLen;
    public string m_szContent;

    public CCSMsgNotifyKTalk()
    {

    }

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        this.m_usResultID = pack.GetUShort();
        this.m_ucType = pack.GetByte();
        this.m_iSrcServerID = pack.GetUInt();
        this.m_uiSrcAccID = pack.GetUInt();
        this.m_sSrcName = pack.GetString();
        this.m_ucSrcLevel = pack.GetByte();
        this.m_ucSrcVipLevel = pack.GetByte();
        this.m_ucSrcHeadID = pack.GetByte();
        this.m_ucSrcFrameID = pack.GetByte();
        // The length is read as its own ushort before the string, but GetString is still called
        // without it.
        this.m_usContentLen = pack.GetUShort();
        this.m_szContent = pack.GetString();
    }
}
