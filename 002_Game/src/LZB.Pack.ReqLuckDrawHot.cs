/// <summary>
/// 请求-热门抽卡
/// filename : LZB.Pack.ReqLuckDrawHot
/// </summary>
using UnityEngine;
/* 请求结构 */
internal class CSMsgReqLuckDrawHot : Wrapper
{
	/// <summary>
	/// 1 asks for a single draw and 2 for a ten-draw, sent as one byte.
	/// </summary>
	public byte	m_ucDrawType;//1 单抽 2十连
    public CSMsgReqLuckDrawHot() { }
    // 封包
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucDrawType);
    }

    // 解包
    public override void UnSerialize(Packet pack)
    {

    }
}

/* 应答结构 */
internal class CSMsgResLuckDrawHot : Wrapper
{
    public byte m_ucRes;

    public CSMsgResLuckDrawHot() { }
    // 封包
    public override void Serialize(Packet pack)
    {

    }

    // 解包
    public override void UnSerialize(Packet pack)
    {
        // The reply is only this result byte.
        m_ucRes = pack.GetByte();
    }
}
