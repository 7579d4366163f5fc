
/// <summary>
/// Handles the fashion random-attribute exchange. The request sends only the one-byte use type, and
/// the reply overwrites the four entries of the shared m_vecLastRandAttr with signed shorts.
/// </summary>
public class CSMsgRequestRandAttr : Wrapper
{
    public byte m_ucUseType;//0 查看 1 随机洗练 2 应用随机查看

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucUseType);
    }

    public override void UnSerialize(Packet pack)
    {

    }
}

public class CSMsgResponseRandAttr : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        for (int i = 0; i < 4; ++i)
        {
            UnitySystemConf.SystemData.m_stFashion.m_vecLastRandAttr[i] = pack.GetShort();
        }
    }
}
