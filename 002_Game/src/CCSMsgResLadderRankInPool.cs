/*
 * Reads server replies about ladder ranks and the reload version, and the rank reply also stores
 * the local player's rank in shared system data. Each reply class only reads its fields from the
 * packet, in a fixed order, and writes nothing.
 */
using System;
using System.Collections.Generic;

public class CCSMsgResLadderRankInPool : Wrapper
{
    public Dictionary<Int32, UnitySystemConf.SystemData.PlayerRankInfo> m_vecPlayers = new Dictionary<Int32, UnitySystemConf.SystemData.PlayerRankInfo>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_vecPlayers.Clear();
        ushort count = pack.GetUShort();
        // Stays 0 when no entry carries the local account ID, so the stored rank is then 0.
        int iSelfNo = 0;

        for (int i = 0; i < count; i++)
        {
            UnitySystemConf.SystemData.PlayerRankInfo player = new UnitySystemConf.SystemData.PlayerRankInfo();
            player.Serialize(pack);

            if (UnitySystemConf.SystemData.uID == player.m_uiAccountID)
            {
                iSelfNo = (int)player.m_uiRankInPool;
            }

            // Keyed by rank in the pool, so two entries with the same rank would make Add throw.
            m_vecPlayers.Add((Int32)player.m_uiRankInPool, player);
        }

        // 记录从服务器发送来的排位赛名次
        UnitySystemConf.SystemData.m_iRankTempNO = iSelfNo;
    }
};

public class C2SMsgReqGetReloadVer : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgResGetReloadVer : Wrapper
{
    public uint m_uiVer;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiVer = pack.GetUInt();
    }
}
