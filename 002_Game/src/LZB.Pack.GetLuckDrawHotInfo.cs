/// <summary>
/// 应答-功能开放信息
/// filename : LZB.Pack.GetLuckDrawHotInfo
/// </summary>
using System.Collections.Generic;
/// <summary>
/// Reads a notify byte followed by a list of function IDs with a two-byte length prefix.
/// </summary>
internal class CCSMsgResOpenFunctionInfo : Wrapper
{
    #region
    public enum EnumFunOpenMsgType
    {
        eFUN_OPEN_MSG_RESPONSE,//回复消息
        eFUN_OPEN_MSG_NOTIFY,//通知信息
    };

    /// <summary>
    /// eFUNCTION_ID_MAX takes the next value after 4, which is 5.
    /// </summary>
    public enum EnumFunctionID
    {
        eFUNCTION_ID_LUCK_DRAW_HOT = 4,   // 4-热门抽卡
        eFUNCTION_ID_MAX
    };
    #endregion
    public byte    m_ucNotify;     // 操作公告
    /// <summary>
    /// Each UnSerialize appends to this list and nothing here clears it, so reusing one instance
    /// accumulates IDs.
    /// </summary>
    public List<ushort>   m_vecFunctionIDs = new List<ushort>(); // 请求的功能

    public CCSMsgResOpenFunctionInfo()
    { }

    // 封包
    public override void Serialize(Packet pack)
    {
    }

    // 解包
    public override void UnSerialize(Packet pack)
    {
        m_ucNotify = pack.GetByte();
        // Two-byte count. With a count of 3 the body is 1 + 2 + 3×2 = 9 bytes; a count of 0 leaves
        // the list empty.
        ushort len = pack.GetUShort();
        for (int i = 0; i < len; ++i)
        {
            m_vecFunctionIDs.Add(pack.GetUShort());
        }
    }
}
