/*
 * Message bodies for ranking lists: group-point rankings in full and simple forms, plus a general
 * rank request and its response. Responses build dictionaries keyed by one-based rank position.
 * The local player's position is either found by matching UnitySystemConf.SystemData.uID or read
 * directly, then written to the shared SystemData.m_iRankTempNO, with 0 when the player is absent.
 * The general response may stop after its result byte, and only its leading entries carry an extra
 * fame block.
 */
using System.Collections.Generic;

//请求军团积分排行榜
class CSMsgReqPlayerGPRank : Wrapper
{
    /// <summary>
    /// Values are 0 simple, 1 complete and 2 rank; the chosen one is sent as a single byte.
    /// </summary>
    public enum EnumRankType
    {
        eSimple = 0,		//简版
        eComplete,			//完整版
        eRank,
    }

    public byte ucType;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(ucType);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

class CCSMsgResPlayerGPRank : Wrapper
{
    public Dictionary<int, PoolUnionPointTopTen> m_PlayerInfos = new Dictionary<int, PoolUnionPointTopTen>();

    public byte m_ucType;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucType = pack.GetByte();
        ushort rankCount = pack.GetUShort();
        // Stays 0 when no entry matches the local account, and that 0 is what gets stored.
        int iOwnOrder = 0;
        // Counting from 1 makes the key equal the rank: the third entry read is stored under key
        // 3.
        for (int i = 1; i <= rankCount; ++i)
        {
            PoolUnionPointTopTen topTen = new PoolUnionPointTopTen();
            topTen.m_uiAccountID = pack.GetUInt();
            if (UnitySystemConf.SystemData.uID == topTen.m_uiAccountID)
            {
                iOwnOrder = i;
            }
            topTen.m_szSrcName = pack.GetString();
            topTen.m_ucLevel = pack.GetByte();
            topTen.m_ucVIPLv = pack.GetByte();
            topTen.m_ucHeadID = pack.GetByte();
            topTen.m_ucFrameID = pack.GetByte();
            topTen.m_ucQuality = pack.GetByte();
            topTen.m_uiGroupID = pack.GetUInt();
            topTen.m_strGroupName = pack.GetString();
            topTen.m_ucIcon = pack.GetByte();
            topTen.m_ucGroupLevel = pack.GetByte();
            topTen.m_usGroupBattleBasePoint = pack.GetUShort();
            topTen.m_iGBattleExtraPoint = pack.GetInt();
            m_PlayerInfos.Add(i, topTen);
        }

        UnitySystemConf.SystemData.m_iRankTempNO = iOwnOrder;
    }
}

class CCSMsgResPlayerSimpleGPRank : Wrapper
{
    public Dictionary<int, PoolUnionPointTopTen> m_PlayerInfos = new Dictionary<int, PoolUnionPointTopTen>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Here the server sends the player's own rank directly, ahead of the list, instead of it
        // being found by scanning.
        UnitySystemConf.SystemData.m_iRankTempNO = pack.GetUShort();
        ushort rankCount = pack.GetUShort();
        for (int i = 1; i <= rankCount; ++i)
        {
            PoolUnionPointTopTen topTen = new PoolUnionPointTopTen();
            topTen.m_uiAccountID = pack.GetUInt();
            topTen.m_szSrcName = pack.GetString();
            // Only ID, name and extra points arrive per entry; the base points are set to 0 here.
            topTen.m_iGBattleExtraPoint = (int) pack.GetUInt();
            topTen.m_usGroupBattleBasePoint = 0;

            m_PlayerInfos.Add(i, topTen);
        }
    }
}

class C2SReqRankInfo : Wrapper
{
    /// <summary>
    /// Values are 0 rank, 1 fame, 2 all and 3 for eReqType_Cnt.
    /// </summary>
    public enum eReqType
    {
        eReqType_Rank,
        eReqType_Fame,
        eReqType_All,
        eReqType_Cnt,
    }

    public byte m_ucRankType;
    public byte m_ucReqType;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucRankType);
        pack.PutByte(m_ucReqType);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

class S2CResRankInfo : Wrapper
{
    public enum eResult
    {
        eResult_Suc,
        eResult_Loading,
        eResult_WrongType,
    }

    public Dictionary<int, PoolHeroDataDB_Simple> m_PlayerInfos = new Dictionary<int, PoolHeroDataDB_Simple>();

    public byte m_ucResult;
    public byte m_ucType;
    public byte ucFameSize;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
        // Any non-zero result (1 loading, 2 wrong type) returns after one byte, leaving the
        // dictionary empty and the shared rank fields untouched.
        if (0 != m_ucResult)
            return;
        m_ucType = pack.GetByte();
        UnitySystemConf.SystemData.m_uiRankTempValue = pack.GetUInt();
        ucFameSize = pack.GetByte();
        byte bCnt = pack.GetByte();
        int myRanking = 0;
        for (int i = 1; i <= bCnt; ++i)
        {
            PoolHeroDataDB_Simple sng = new PoolHeroDataDB_Simple();
            sng.m_uiAccountID = pack.GetUInt();
            if (UnitySystemConf.SystemData.uID == sng.m_uiAccountID)
            {
                myRanking = i;
            }
            sng.m_szSrcName = pack.GetString();
            sng.m_ucHeadID = pack.GetByte();
            sng.m_ucFrameID = pack.GetByte();
            sng.m_ucLevel = pack.GetByte();
            sng.m_ucVIPLv = pack.GetByte();

            sng.m_uiGuildID = pack.GetUInt();

            sng.m_uiVal = pack.GetUInt();

            sng.m_uiPower = pack.GetUInt();

            // Only the first ucFameSize entries carry the fame block: with a fame size of 3 and 10
            // entries, entries 1 to 3 read hero, fashion, kudos and sign, and entries 4 to 10 go
            // straight to the group name.
            if (i <= ucFameSize)
            {
                sng.m_ucHeroID = pack.GetByte();
                sng.m_ucFashionID = pack.GetByte();
                sng.m_uiKudoCnt = pack.GetUInt();
                sng.m_strFameSign = pack.GetString();
            }

            sng.m_strGroupName = pack.GetString();
            sng.m_ucLadderRankIndex = pack.GetByte();
            sng.m_uiLadderScore = pack.GetUInt();

            byte heroNum = pack.GetByte();
            for (int j = 0; j < heroNum; ++ j)
            {
                UnitySystemConf.SystemData.HeroInfo_Simple info = new UnitySystemConf.SystemData.HeroInfo_Simple();
                info.m_heroID = pack.GetByte();
                info.m_heroLevel = pack.GetByte();
                info.m_heroQuality = pack.GetByte();
                info.m_heroStage = pack.GetByte();
                if (!sng.m_heroInfos.ContainsKey(info.m_heroID))
                {
                    sng.m_heroInfos.Add(info.m_heroID, info);
                }
            }
            
            m_PlayerInfos.Add(i, sng);
            sng.m_uiRankInPool = 0;
        }
        // This is written after the loop, so a response without the local player sets the shared
        // rank to 0.
        UnitySystemConf.SystemData.m_iRankTempNO = myRanking;
    }
}
