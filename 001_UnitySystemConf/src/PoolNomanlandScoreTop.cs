/// <summary>
/// Reads a ranking entry's five single-byte fields from a packet in fixed order; m_BaseInfo starts
/// empty, and SerializeInfo does not fill it.
/// </summary>
public class PoolNomanlandScoreTop
{
    public void SerializeInfo(Packet pack)
    {
        m_ucLevel = pack.GetByte();
        m_ucVIPLv = pack.GetByte();
        m_ucHeadID = pack.GetByte();
        m_ucFrameID = pack.GetByte();
        m_ucQuality = pack.GetByte();
    }

    public byte m_ucLevel;
    public byte m_ucVIPLv;
    public byte m_ucHeadID;
    public byte m_ucFrameID;
    public byte m_ucQuality;
    public NomanlandScoreBaseInfo m_BaseInfo = new NomanlandScoreBaseInfo();
}
