/*
 * Message bodies for the grading matches: initialization, info, matcher and enter requests, plus
 * the end-of-match report. Requests with empty bodies write no fields, and the init response reads
 * a single result byte. The end report writes the win flag, the account ID and five hero bytes, in
 * that order.
 */
using LitJson;

/// <summary>
/// 评级赛初始化请求
/// </summary>
class C2SMsgGradeInit : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// 评级赛初始化返回
/// </summary>
class S2CMsgGradeInit : Wrapper
{
    public byte m_ucRet;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
    }
}

/// <summary>
/// 获取评级信息请求
/// </summary>
class C2SMsgGetGradeInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

class C2SMsgGetGradeMatcher : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

class C2SMsgEnterGradeMatch : Wrapper
{
    public uint m_uiAccountID;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiAccountID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

class C2SMsgGradeMatchEnd : Wrapper
{
    public byte m_ucWin;
    public uint m_uiAccountID;
    public byte[] m_arrHeros = new byte[5];

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucWin);
        pack.PutUInt(m_uiAccountID);
        // Exactly five hero bytes are written regardless of what the array holds, so m_arrHeros
        // must keep at least five entries.
        for (int i = 0; i < 5; i++)
        {
            pack.PutByte(m_arrHeros[i]);
        }
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
