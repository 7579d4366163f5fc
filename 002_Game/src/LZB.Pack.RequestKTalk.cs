/// <summary>
/// K话聊天
/// filename : LZB.Pack.RequestKTalk
/// </summary>
using UnityEngine;

/* 请求结构 */
public class CCSMsgRequestKTalk : Wrapper
{
    #region 数据定义
    private const int MAXCHATCONTENTLEN = 60;

    public byte     m_ucType;                                   // 0-接受聊天方的ID 1-直通车

    public uint     m_iDstServerID;                             // 目的地图ID
    public uint     m_uiDstAccID;                               // 聊天目的

    public ushort   m_usContentLen;                             // 聊天内容的长度

    public string   m_szContent;                                // 聊天内容
    #endregion

    public CCSMsgRequestKTalk() 
    { }

    // 封包
    public override void Serialize(Packet pack)
    {
        // The fixed prefix is eleven bytes: the type byte, the four-byte server ID, the four-byte
        // account ID and the two-byte length. The content string follows it.
        pack.PutByte(m_ucType);
        pack.PutUInt(m_iDstServerID);
        pack.PutUInt(m_uiDstAccID);
        // The length is sent from m_usContentLen as the caller set it. Serialize does not compute
        // it from m_szContent, so the two values are sent independently.
        pack.PutUShort(m_usContentLen);
        pack.PutString(m_szContent);
    }

    // 解包
    public override void UnSerialize(Packet pack)
    {
    }
}
