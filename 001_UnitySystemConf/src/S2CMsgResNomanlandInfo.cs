/*
 * Writes the reply straight into static SystemData fields rather than instance fields: enter,
 * refresh and buy counts and the score, then up to three NomanlandEctypeInfo entries.
 */
using UnitySystemConf;

#region Using System Libraries

#endregion

class S2CMsgResNomanlandInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        SystemData.m_ucNoManLandEnterTimes = pack.GetByte();  //进入次数
        SystemData.m_uiNoManLandRefreshTimes = pack.GetUInt(); //刷新次数
        SystemData.m_ucNoManLandBuyTime = pack.GetByte();     //购买次数
        SystemData.m_uiNoManLandScore = pack.GetUInt();       //积分

        // At most three entries are read; if the array is shorter, the remaining entries are left
        // unread in the packet.
        for (int i = 0; i < 3 && i < SystemData.m_NomanlandEctypeInfo.Length; ++i)
        {
            SystemData.NomanlandEctypeInfo data = new SystemData.NomanlandEctypeInfo();
            data.SerializeInfo(pack);
            SystemData.m_NomanlandEctypeInfo[i] = data;
        }
    }
}
