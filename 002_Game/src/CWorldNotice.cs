/*
 * Reads a world notice: a type byte, a source name, exactly three uint values, then the content
 * string. It writes nothing when sent.
 */
using System.Text;
/// <summary>
/// CSMsgNotifyWorldNotice
/// </summary>

class CWorldNotice : Wrapper
{
    public byte m_ucNoticeType;
    public string m_szSrcName;
    public uint[] m_uiValue = new uint[3];
    public string m_strContent;

    public CWorldNotice()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucNoticeType = pack.GetByte();
        m_szSrcName = pack.GetString();
        m_uiValue[0] = pack.GetUInt();
        m_uiValue[1] = pack.GetUInt();
        m_uiValue[2] = pack.GetUInt();
        m_strContent = pack.GetString();
    }
}
