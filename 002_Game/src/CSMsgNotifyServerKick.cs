/*
 * Reads one ushort reason ID and has nothing to send.
 */
using UnityEngine;

public class CSMsgNotifyServerKick : Wrapper
{
    public ushort m_usReasonID = 0;

    /// <summary>
    /// Values start at 1, so a reason of 0 matches no named entry.
    /// </summary>
    public enum enRes
    {
        eSKT_ReLogin = 1,           // 服务器断开外挂连接
        eSKT_Cheat = 2,             // CC检测出终端作弊，请求服务器踢人
        eSKT_CCOffLine = 3,         // CC和终端连接断开，请求服务器踢人
        eSKT_GMKick = 4,
    }

    public CSMsgNotifyServerKick()
    {
    }

    public override void Serialize(Packet pack)
    {

    }
    public override void UnSerialize(Packet pack)
    {
        m_usReasonID = pack.GetUShort();
    }

}
