/*
 * Reads ladder, reload-version, recharge and activity-rank replies from a Packet, and defines the
 * matching requests. Each class overrides Wrapper's Serialize and UnSerialize. Requests write
 * their fields in Serialize, and only the rank-data request writes any. Replies read their fields
 * in UnSerialize in a fixed order and width, so moving or retyping one Get call shifts every later
 * field. Two replies also write into shared SystemData while reading: the rank-pool reply sets the
 * local player's temporary rank, and the recharge-info reply replaces the global charge table.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Season reward reply: a result byte, the ladder index and the rank at reward time, then a ushort
/// count of item entries.
/// </summary>
public class CCSMsgResLadderSeasonReward : Wrapper
{

    enum EnumSeasonRewardSt
    {
        eSRS_ThisSeason=0,
        eSRS_LastSeason=1,
        eSRS_NoRecord=2,
        eSRS_HasGet=3
    }
    
    public byte m_ucRes;
    public byte m_ucLadderIndex;
    public uint m_uiRank;//奖励时的排名 0-表示无排名信息
    public Dictionary<int, int> m_vecReward = new Dictionary<int, int>();

    public override void Serialize(Packet pack)
    {

    }
    public override void UnSerialize(Packet pack)
    {
        m_ucRes = pack.GetByte();
        m_ucLadderIndex = pack.GetByte();
        m_uiRank = pack.GetUInt();
        ushort count = pack.GetUShort();
        for (int i = 0; i < count; ++i)
        {
            // The ID arrives as a ushort and is widened to an int key; the amount is a signed
            // 32-bit int.
            int dataid = (int)pack.GetUShort();
            int itemCount = pack.GetInt();
            // The same data ID may arrive more than once, and its amounts are summed; e.g. entries
            // (7, 10) and (7, 3) leave m_vecReward[7] = 13.
            if (m_vecReward.ContainsKey(dataid))
            {
                m_vecReward[dataid] = m_vecReward[dataid] + itemCount;
            }
            else
            {
                m_vecReward.Add(dataid, itemCount);
            }
        }
    }

}

/// <summary>
/// Serialize writes no fields, so this request carries no body; several requests below are the
/// same.
/// </summary>
public class C2SReqLadderExamInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {

    }
    public override void UnSerialize(Packet pack)
    {
    
    }
}

public class CCSMsgResLadderExamInfo : Wrapper
{
    public byte m_ucRes;
    public List<UnitySystemConf.SystemData.STExaminerInfo> m_vecExaminer = new List<UnitySystemConf.SystemData.STExaminerInfo>();

    public override void Serialize(Packet pack)
    {

    }
    public override void UnSerialize(Packet pack)
    {
        m_ucRes = pack.GetByte();
        ushort count = pack.GetUShort();

        // Cleared before the loop so a reused instance holds only this reply's examiners.
        m_vecExaminer.Clear();

        for (int i = 0; i < count; i++)
		{
            UnitySystemConf.SystemData.STExaminerInfo pd = new UnitySystemConf.SystemData.STExaminerInfo();
            // Each examiner reads its own fields from the same packet, and the next one starts
            // where it stopped.
            pd.UnSerialize(pack);

            m_vecExaminer.Add(pd);
		}
     
    }



}

public class C2SReqLadderQuitExam : Wrapper
{
    public override void Serialize(Packet pack)
    {

    }
    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CResLadderQuitExam : Wrapper
{
    public byte m_ucRes;  //0- OK 

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        m_ucRes = pack.GetByte();
    }
}


public class S2CResLadderAttacked : Wrapper
{
    public byte m_ucResult; //0-平手 1-失败 2-胜利

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }

}


public class C2SReqLadderRankInPool : Wrapper
{
    public override void Serialize(Packet pack)
    {

    }
    public override void UnSerialize(Packet pack)
    {

    }

}

public class CCSMsgResLadderRankInPool : Wrapper
{

    /// <summary>
    /// Keyed by each player's rank within the pool, not by the order in which entries arrive.
    /// </summary>
    public Dictionary<int, UnitySystemConf.SystemData.PlayerRankInfo> m_vecPlayers = new Dictionary<int, UnitySystemConf.SystemData.PlayerRankInfo>();

    public override void Serialize(Packet pack)
    {

    }
    public override void UnSerialize(Packet pack)
    {
        m_vecPlayers.Clear();

        ushort playerCount = pack.GetUShort();

        // Stays 0 when the local account is not in the list, and that 0 is what gets published
        // below.
        int myrank = 0;

        for (int i = 0; i < playerCount; ++i)
        {
            UnitySystemConf.SystemData.PlayerRankInfo roleSimpleInfo = new UnitySystemConf.SystemData.PlayerRankInfo();
            roleSimpleInfo.Serialize(pack);

            // Matches the entry against the local account ID held in SystemData to find the
            // player's own rank.
            if (UnitySystemConf.SystemData.uID == roleSimpleInfo.m_uiAccountID)
            {
                myrank = (int)roleSimpleInfo.m_uiRankInPool;
            }
            
           
            // Dictionary.Add throws ArgumentException if two entries carry the same rank.
            m_vecPlayers.Add((int)roleSimpleInfo.m_uiRankInPool, roleSimpleInfo);
        }

        // Published after every entry is read; e.g. if the local account arrives with rank 12 the
        // value becomes 12, otherwise 0.
        UnitySystemConf.SystemData.m_iRankTempNO = myrank;

    }
}

public class  C2SMsgReqGetReloadVer : Wrapper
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

public class  C2SMsgReqRechargeGetAllInfo : Wrapper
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
        // Empties the global charge table first, so afterwards it holds only the charges in this
        // reply.
        UnitySystemConf.SystemData.m_DicChargeInfo.Clear();

        m_uiVer = pack.GetUInt();
        // The count is one byte, so at most 255 charges per reply.
        byte chargeCount = pack.GetByte();
        for (int i = 0; i < chargeCount; ++i)
        {
            UnitySystemConf.SystemData.ChargeInfo info = new UnitySystemConf.SystemData.ChargeInfo();
            info.Serialize(pack);
            // When a charge ID repeats, the first entry is kept and later ones are read and
            // dropped.
            if (!UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey(info.m_ucChargeID))
            {
                UnitySystemConf.SystemData.m_DicChargeInfo.Add(info.m_ucChargeID,info);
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
    public Dictionary<byte, UnitySystemConf.SystemData.RechargeData> m_vecHeroPackData = new Dictionary<byte, UnitySystemConf.SystemData.RechargeData>();

    public override void Serialize(Packet pack)
    {

    }

    /// <summary>
    /// Two byte-counted lists follow one another: general recharge entries, then hero-pack entries,
    /// each keyed by charge ID.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        byte chargeCount = pack.GetByte();
        for (int i = 0; i < chargeCount; i++)
        {
            UnitySystemConf.SystemData.RechargeData rechargeData = new UnitySystemConf.SystemData.RechargeData();
            rechargeData.Serialize(pack);
            // Add throws on a repeated charge ID, including one left in this instance by an
            // earlier read.
            m_vecInfo.Add(rechargeData.m_ucChargeID, rechargeData);
        }

        // The same variable is reused for the second count, which is read only after the first
        // list is fully consumed.
        chargeCount = pack.GetByte();
        for (int i = 0; i < chargeCount; i++)
        {
            UnitySystemConf.SystemData.RechargeData rechargeData = new UnitySystemConf.SystemData.RechargeData();
            rechargeData.Serialize(pack);
            m_vecHeroPackData.Add(rechargeData.m_ucChargeID, rechargeData);
        }
    }


}


public class C2SMsgReqActivityRankGetActive : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgResActivityRankGetActive : Wrapper
{
    public List<byte> m_vecTypes = new List<byte>();
    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        m_vecTypes.Clear();
        // One byte per active rank type follows this count.
        byte typeCount = pack.GetByte();
        for (int i = 0; i < typeCount; i++)
        {
            m_vecTypes.Add(pack.GetByte());
        }
    }

}

public class C2SMsgReqActivityRankGetRankData : Wrapper
{
    public byte m_ucRankType; // EnumActivityRankType

    public override void Serialize(Packet pack)
    {
        // One byte naming which rank type's data is wanted.
        pack.PutByte(m_ucRankType);
    }
    public override void UnSerialize(Packet pack)
    {

    }
}

public class S2CMsgResActivityRankGetRankData : Wrapper
{
    public byte m_ucResult; // 0-Ok,1-活动不存在
    public byte m_ucRankType; // EnumActivityRankType
    public byte m_ucRank; // 自己的排名
    public uint m_uiValue; // 自己的分数
    public Dictionary<int, UnitySystemConf.SystemData.PlayerActivityRankInfo> m_vecRankData = new Dictionary<int, UnitySystemConf.SystemData.PlayerActivityRankInfo>();

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_vecRankData.Clear();

        // Header fields in wire order: result, rank type, own rank, own score.
        m_ucResult = pack.GetByte();
        m_ucRankType = pack.GetByte();
        m_ucRank = pack.GetByte();
        m_uiValue = pack.GetUInt();

        byte rankCount = pack.GetByte();
        // Counting from 1 makes the key the 1-based position, e.g. the third entry read is stored
        // under key 3.
        for (int i = 1; i <= rankCount; i++)
        {
            UnitySystemConf.SystemData.PlayerActivityRankInfo info = new UnitySystemConf.SystemData.PlayerActivityRankInfo();
            info.Serialize(pack);

            m_vecRankData.Add(i, info);
        }
    }
}

public class S2CMsgNtfActivityRankRankChanged : Wrapper
{
    public byte m_ucRankType;// EnumActivityRankType
    public uint m_uiAccountID;
    public byte m_ucRankLast;//之前的排名
    public byte m_ucRankCur;


    public override void Serialize(Packet pack)
    {

    }

    /// <summary>
    /// Four fields in wire order: rank type, account ID, previous rank, current rank.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_ucRankType = pack.GetByte();
        m_uiAccountID = pack.GetUInt();
        m_ucRankLast = pack.GetByte();
        m_ucRankCur = pack.GetByte();
    }
}
