/*
 * The request carries no payload. The reply's UnSerialize writes each value it reads straight into
 * UnitySystemConf.SystemData, so decoding it updates shared PVP state rather than fields on the
 * message.
 */
using UnityEngine;

public class C2SMsgReqPvpInfo : Wrapper
{
    public C2SMsgReqPvpInfo()
    {
    }
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgResPvpInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        UnitySystemConf.SystemData.m_PVPInfo.usRank = pack.GetUShort();
        UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint = pack.GetUInt();
        UnitySystemConf.SystemData.m_PVPInfo.uiLastWeekPvpPoint = pack.GetUInt();
        UnitySystemConf.SystemData.m_uiHistoryPvpPoint = pack.GetUInt();

        //防守阵型
        for (int i = 0; i < 5; ++i)
        {
            // Exactly five defence-formation bytes are read, so ucDefHero needs at least five
            // slots.
            UnitySystemConf.SystemData.m_PVPInfo.ucDefHero[i] = pack.GetByte();
        }
        UnitySystemConf.SystemData.m_GurPVPDefGunID = pack.GetByte();
		UnitySystemConf.SystemData.m_GurPVPDefPetID = pack.GetByte();
        UnitySystemConf.SystemData.m_PVPInfo.ucRestNum = pack.GetByte();
        UnitySystemConf.SystemData.m_ucGetRewardRecord = pack.GetByte();
    }
}
