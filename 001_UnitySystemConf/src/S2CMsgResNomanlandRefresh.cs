/*
 * Replaces up to three entries of SystemData.m_NomanlandEctypeInfo with fresh records read from
 * the packet, leaving any further slots unchanged.
 */
using UnitySystemConf;

#region Using System Libraries

#endregion

class S2CMsgResNomanlandRefresh : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        for (int i = 0; i < 3 && i < SystemData.m_NomanlandEctypeInfo.Length; ++i)
        {
            SystemData.NomanlandEctypeInfo data = new SystemData.NomanlandEctypeInfo();
            data.SerializeInfo(pack);
            SystemData.m_NomanlandEctypeInfo[i] = data;
        }
    }
}
