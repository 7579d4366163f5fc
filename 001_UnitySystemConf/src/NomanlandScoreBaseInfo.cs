/// <summary>
/// Reads one score entry from a packet: account id, name, then score, in the order the packet gives
/// them.
/// </summary>
public class NomanlandScoreBaseInfo
{
    public void SerializeInfo(Packet pack)
    {
        m_uiAccountID = pack.GetUInt();
        m_szSrcName = pack.GetString();
        m_uiScore = pack.GetUInt();
    }

    public uint m_uiAccountID;
    public string m_szSrcName;
    public uint m_uiScore;
}
