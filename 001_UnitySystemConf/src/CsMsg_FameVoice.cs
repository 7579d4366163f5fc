/// <summary>
/// Asks for the hall-of-fame voice of the player at m_usRank in the m_ucRankType list.
/// </summary>
public class CSMsgResDownloadFameVoice : Wrapper
{
    public byte m_ucRankType;
    public short m_usRank;
    public uint m_uiAccountID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucRankType);
        pack.PutShort(m_usRank);
        pack.PutUInt(m_uiAccountID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
