/*
 * Decodes the group-battle info reply straight into the shared
 * UnitySystemConf.SystemData.m_UnionPVPInfo record rather than into fields of the message. The
 * order is 18 defence hero bytes, gun and pet ids, base, extra and total points, then battle and
 * buy counts. Sending writes nothing.
 */
using UnityEngine;

class CSMsgResGroupBattleInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        for (int i = 0; i < 18; ++i)
        {
            UnitySystemConf.SystemData.m_UnionPVPInfo.ucDefHero[i] = pack.GetByte();
        }

        UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucGunID = pack.GetByte();
        UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucPetID = pack.GetByte();
        // The pet id is also copied into m_CurUnionPVPDefPetID, so both values match after each
        // reply.
        UnitySystemConf.SystemData.m_CurUnionPVPDefPetID = UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucPetID;
        UnitySystemConf.SystemData.m_UnionPVPInfo.m_uiBasePoint = pack.GetUInt();
        UnitySystemConf.SystemData.m_UnionPVPInfo.m_iExtraPoint = pack.GetInt();
        UnitySystemConf.SystemData.m_UnionPVPInfo.m_uiTotalPoint = pack.GetUInt();
        UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucBattleNum = pack.GetByte();
        UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucBattleBuyNum = pack.GetByte();
    }
}
