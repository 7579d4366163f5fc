/// <summary>
/// 返回响应K话聊天
/// filename : LZB.Pack.ResponseKTalk
/// </summary>
using UnityEngine;

/* 应答结构 */
internal
class CCSMsgResponseKTalk : Wrapper
{
    #region 数据定义
    private const int MAXCHATCONTENTLEN = 60;

    public ushort   m_usResultID;           // 返回结果

    public byte     m_ucType;               // 0-接受聊天方的ID 1-直通车
    public uint     m_iDstServerID;         // 目的地图ID
    public uint     m_uiDstAccID;           // 聊天目的

    public ushort   m_usContentLen;         // 聊天内容的长度

    public string   m_szContent;            // 聊天内容
    #endregion

    public CCSMsgResponseKTalk() 
    { }
   
    // 封包
    public override void Serialize(Packet pack)
    {
    }

    // 解包
    public override void UnSerialize(Packet pack)
    {
        // The reply starts with a two-byte result, then repeats the request layout in the same
        // order: type, server ID, account ID, content length and the content string.
        m_usResultID = pack.GetUShort();

        m_ucType = pack.GetByte();
        m_iDstServerID = pack.GetUInt();
        m_uiDstAccID = pack.GetUInt();

        // The length is stored as sent; GetString reads m_szContent independently of it.
        m_usContentLen = pack.GetUShort();

        m_szContent = pack.GetString();
    }
}
