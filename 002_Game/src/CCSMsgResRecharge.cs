/*
 * Reads recharge replies; both requests have empty bodies. The full-info reply replaces the shared
 * charge table in system data, while the active-data reply fills two dictionaries of its own, each
 * keyed by charge ID.
 */
using System;
using System.Collections.Generic;

public class C2SMsgReqRechargeGetAllInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgResRechargeGetAllInfo : Wrapper
{
    public uint m_uiVer;

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        // Cleared before reading, so afterwards the shared table holds only this reply's entries.
        UnitySystemConf.SystemData.m_DicChargeInfo.Clear();

        m_uiVer = pack.GetUInt();
        byte size = pack.GetByte();
        for (int i = 0; i < size; i++)
        {
            UnitySystemConf.SystemData.ChargeInfo data = new UnitySystemConf.SystemData.ChargeInfo();
            data.Serialize(pack);

            // A repeated charge ID keeps the first entry read, and the later one is still read
            // from the packet so the stream stays aligned.
            if (!UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey(data.m_ucChargeID))
            {
                UnitySystemConf.SystemData.m_DicChargeInfo.Add(data.m_ucChargeID, data);
            }
        }
    }
}

public class C2SMsgReqRechargeGetActiveData : Wrapper
{
    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgResRechargeGetActiveData : Wrapper
{
    public Dictionary<byte, UnitySystemConf.SystemData.RechargeData> m_vecInfo = new Dictionary<byte, UnitySystemConf.SystemData.RechargeData>();
    public Dictionary<byte, UnitySystemConf.SystemData.RechargeData> m_vecHeroPackData = new Dictionary<Byte, UnitySystemConf.SystemData.RechargeData>();

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        byte size = pack.GetByte();
        for (int i = 0; i < size; i++)
        {
            UnitySystemConf.SystemData.RechargeData data = new UnitySystemConf.SystemData.RechargeData();
            data.Serialize(pack);

            // This reply has no duplicate check, so a repeated charge ID would make Add throw.
            m_vecInfo.Add(data.m_ucChargeID, data);
        }

        // The second byte-counted list follows directly after the first and goes into
        // m_vecHeroPackData.
        size = pack.GetByte();
        for (int i = 0; i < size; i++)
        {
            UnitySystemConf.SystemData.RechargeData data = new UnitySystemConf.SystemData.RechargeData();
            data.Serialize(pack);

            m_vecHeroPackData.Add(data.m_ucChargeID, data);
        }
    }
}
