/// <summary>
/// C2SMsgGradeInit
/// </summary>
class C2SMsgGradeInit : Wrapper
{
    public C2SMsgGradeInit()
    {
    }

    /// <summary>
    /// Writes nothing: the grade init request has no fields.
    /// </summary>
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// S2CMsgGradeInit
/// </summary>
class S2CMsgGradeInit : Wrapper
{
    public byte m_ucRet;
    public S2CMsgGradeInit()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // A single result byte; nothing else follows.
        m_ucRet = pack.GetByte();
    }
}

/// <summary>
/// C2SMsgGetGradeInfo
/// </summary>
class C2SMsgGetGradeInfo : Wrapper
{
    public C2SMsgGetGradeInfo()
    {
    }

    /// <summary>
    /// The info request carries no fields, like the matcher request below.
    /// </summary>
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// C2SMsgGetGradeMatcher
/// </summary>
class C2SMsgGetGradeMatcher : Wrapper
{
    public C2SMsgGetGradeMatcher()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// C2SMsgEnterGradeMatch
/// </summary>
class C2SMsgEnterGradeMatch : Wrapper
{
    public uint m_uiAccountID;

    public C2SMsgEnterGradeMatch()
    {
    }

    public override void Serialize(Packet pack)
    {
        // The body is only the 4-byte account ID of the opponent being matched.
        pack.PutUInt(m_uiAccountID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// C2SMsgGradeMatchEnd
/// </summary>
class C2SMsgGradeMatchEnd : Wrapper
{
    public byte m_ucWin;
    public uint m_uiAccountID;
    /// <summary>
    /// The lineup is fixed at five slots.
    /// </summary>
    public byte[] m_arrHeros = new byte[5];

    public C2SMsgGradeMatchEnd()
    {
    }

    /// <summary>
    /// Writes 10 bytes in all: the win byte, the 4-byte account ID and five hero bytes.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucWin);
        pack.PutUInt(m_uiAccountID);
        // All five slots are always sent, including any left at 0.
        for (int i = 0; i < 5; i++)
        {
            pack.PutByte(m_arrHeros[i]);
        }
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
