/// <summary>
/// World-map messages that read fixed-size blocks with no counts on the wire. CCSMsgResponseWorld
/// fills four preallocated byte arrays after its header, CSMsgResponseEliteFlag fills a 3 by 6
/// grid, and CSMsgResponseWorldRand reads two box IDs. The lengths come from the client's own array
/// sizes, so any change to them must match the sender's layout exactly.
/// </summary>
public class CCSMsgResponseWorld : Wrapper
{
    public byte m_ucType;
    public uint m_uiNormalAward;
    public uint m_uiEliteAward;
    public byte[] m_ucNormalPass;
    public byte[] m_ucElitePass;
    public byte[] m_ucEliteCount;
    public byte[] m_ucEliteBuy;

    public CCSMsgResponseWorld()
    {
        m_ucType = 0;
        m_uiNormalAward = 0;
        m_uiEliteAward = 0;
        // These array lengths also serve as read counts in UnSerialize: 23 + 12 + 12 + 48 = 95
        // single-byte reads follow the three header fields.
        m_ucNormalPass = new byte[23];
        m_ucElitePass = new byte[12];
        m_ucEliteCount = new byte[12];
        m_ucEliteBuy = new byte[48];
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucType = pack.GetByte();
        m_uiNormalAward = pack.GetUInt();
        m_uiEliteAward = pack.GetUInt();
        // The arrays are filled in declaration order (normal pass, elite pass, elite count, elite
        // buy), overwriting in place rather than appending.
        for (int itor = 0; itor < m_ucNormalPass.Length; itor++)
        {
            m_ucNormalPass[itor] = pack.GetByte();
        }
        for (int itor = 0; itor < m_ucElitePass.Length; itor++)
        {
            m_ucElitePass[itor] = pack.GetByte();
        }
        for (int itor = 0; itor < m_ucEliteCount.Length; itor++)
        {
            m_ucEliteCount[itor] = pack.GetByte();
        }
        for (int itor = 0; itor < m_ucEliteBuy.Length; itor++)
        {
            m_ucEliteBuy[itor] = pack.GetByte();
        }
    }
}

public class S2CMsgBuyResEctypeCount_Ret : Wrapper
{
    public byte ucResult;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        ucResult = pack.GetByte();
    }
}

public class CSMsgRequestEliteFlag : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgResponseEliteFlag : Wrapper
{
    public byte[][] m_ucEliteFlag;

    public CSMsgResponseEliteFlag()
    {
        // Only the outer array exists here; each row stays null until UnSerialize allocates it.
        m_ucEliteFlag = new byte[3][];
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Row-major order: the 18 bytes at offsets 0 to 17 go to [offset / 6][offset % 6], so
        // offset 8 lands in row 1, column 2.
        for (int row = 0; row < 3; row++)
        {
            m_ucEliteFlag[row] = new byte[6];
            for (int col = 0; col < 6; col++)
            {
                m_ucEliteFlag[row][col] = pack.GetByte();
            }
        }
    }
}

public class CSMsgRequestWorldRand : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgResponseWorldRand : Wrapper
{
    public uint m_uiBloodParty;
    public uint[] m_uiBoxID;

    public CSMsgResponseWorldRand()
    {
        m_uiBloodParty = 0;
        m_uiBoxID = new uint[2];
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiBloodParty = pack.GetUInt();
        // Exactly two uints follow m_uiBloodParty, because the loop runs over the two-element
        // array made in the constructor.
        for (int itor = 0; itor < m_uiBoxID.Length; itor++)
        {
            m_uiBoxID[itor] = pack.GetUInt();
        }
    }
}
