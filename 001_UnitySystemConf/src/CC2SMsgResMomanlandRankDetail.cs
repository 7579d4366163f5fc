/*
 * Reads a counted list of ranked entries, each a NomanlandScoreBaseInfo followed by the rest of a
 * PoolNomanlandScoreTop, and stores the 1-based position of the entry whose account ID equals
 * SystemData.uID in SystemData.m_iRankTempNO.
 */
using System.Collections.Generic;
using UnitySystemConf;

#region Using System Libraries

#endregion

class CC2SMsgResMomanlandRankDetail : Wrapper
{
    public Dictionary<int, PoolNomanlandScoreTop> m_Infos = new Dictionary<int, PoolNomanlandScoreTop>();
#region implemented abstract members of Wrapper

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        byte usCnt = pack.GetByte();

        for (int i = 1; i <= usCnt; ++i)
        {
            NomanlandScoreBaseInfo Baseinfo = new NomanlandScoreBaseInfo();
            Baseinfo.SerializeInfo(pack);
            // If no entry matches, m_iRankTempNO keeps whatever value it had before this call.
            if (Baseinfo.m_uiAccountID == SystemData.uID)
            {
                SystemData.m_iRankTempNO = i;
            }
            PoolNomanlandScoreTop data = new PoolNomanlandScoreTop();
            data.m_BaseInfo = Baseinfo;
            // Reads the bytes that follow the base info, so the base info must be read first to
            // keep the packet position right.
            data.SerializeInfo(pack);
            m_Infos.Add(i, data);
        }
    }
#endregion
}
