/*
 * Messages for the union point rankings and the general ranking lists. CSMsgReqPlayerGPRank sends
 * a type byte. CCSMsgResPlayerGPRank fills m_PlayerInfos with keys from 1 and finds the local
 * player's position itself, while CCSMsgResPlayerSimpleGPRank reads that position straight from
 * the stream. C2SReqRankInfo asks for a rank list, and S2CResRankInfo parses it only when the
 * result byte is success, with an extra fame block on the leading entries. The parsers that use
 * the local account's position store it in the shared m_iRankTempNO, 0 when the player is absent.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// CSMsgReqPlayerGPRank
/// </summary>
class CSMsgReqPlayerGPRank : Wrapper
{
    public byte ucType;        // 简易版，完全版， 排行榜版

    public CSMsgReqPlayerGPRank()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(ucType);
    }

    public override void UnSerialize(Packet pack)
    {
    }

    /// <summary>
    /// Implicit values: eSimple is 0, eComplete is 1 and eRank is 2.
    /// </summary>
    public enum EnumRankType
    {
        eSimple = 0,
        eComplete,
        eRank,
    }
}

/// <summary>
/// CCSMsgResPlayerGPRank
/// </summary>
class CCSMsgResPlayerGPRank : Wrapper
{
    public byte m_ucType;
    public Dictionary<int, PoolUnionPointTopTen> m_PlayerInfos = new Dictionary<int, PoolUnionPointTopTen>();

    public CCSMsgResPlayerGPRank()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucType = pack.GetByte();
        UInt16 num = pack.GetUShort();
        int index = 0;
        // Keys start at 1, so a num of 3 fills keys 1, 2 and 3.
        for (int i = 1; i <= num; ++i)
        {
            PoolUnionPointTopTen playerInfo = new PoolUnionPointTopTen();
            playerInfo.m_uiAccountID = pack.GetUInt();
            // If the local account appears more than once, the last match wins. If it never
            // appears, index stays 0.
            if (UnitySystemConf.SystemData.uID == playerInfo.m_uiAccountID)
            {
                index = i;
            }
            playerInfo.m_szSrcName = pack.GetString();
            playerInfo.m_ucLevel = pack.GetByte();
            playerInfo.m_ucVIPLv = pack.GetByte();
            playerInfo.m_ucHeadID = pack.GetByte();
            playerInfo.m_ucFrameID = pack.GetByte();
            playerInfo.m_ucQuality = pack.GetByte();
            playerInfo.m_uiGroupID = pack.GetUInt();
            playerInfo.m_strGroupName = pack.GetString();
            playerInfo.m_ucIcon = pack.GetByte();
            playerInfo.m_ucGroupLevel = pack.GetByte();
            // The base point is a ushort, and the extra point below is signed.
            playerInfo.m_usGroupBattleBasePoint = pack.GetUShort();
            playerInfo.m_iGBattleExtraPoint = pack.GetInt();
            // Keys 1 to num must not already be present; a second UnSerialize on this object would
            // make Add throw.
            m_PlayerInfos.Add(i, playerInfo);
        }
        UnitySystemConf.SystemData.m_iRankTempNO = index;
    }
}

/// <summary>
/// CCSMsgResPlayerSimpleGPRank
/// </summary>
class CCSMsgResPlayerSimpleGPRank : Wrapper
{
    public Dictionary<int, PoolUnionPointTopTen> m_PlayerInfos = new Dictionary<int, PoolUnionPointTopTen>();

    public CCSMsgResPlayerSimpleGPRank()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The local rank comes directly from the stream as a ushort, rather than from a search of
        // the list.
        UnitySystemConf.SystemData.m_iRankTempNO = pack.GetUShort();
        UInt16 size = pack.GetUShort();
        for (int i = 1; i <= size; ++i)
        {
            PoolUnionPointTopTen playerInfo = new PoolUnionPointTopTen();
            playerInfo.m_uiAccountID = pack.GetUInt();
            playerInfo.m_szSrcName = pack.GetString();
            // This format sends the extra point as a uint, cast to int here, and carries no base
            // point.
            playerInfo.m_iGBattleExtraPoint = (int)pack.GetUInt();
            playerInfo.m_usGroupBattleBasePoint = 0;
            m_PlayerInfos.Add(i, playerInfo);
        }
    }
}

/// <summary>
/// C2SReqRankInfo
/// </summary>
class C2SReqRankInfo : Wrapper
{
    /// <summary>
    /// Values run from 0 to 3 in declaration order, and the enum is sent as a byte.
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

    public C2SReqRankInfo()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucRankType);
        pack.PutByte(m_ucReqType);
    }

    public override void UnSerialize(Packet pack)
    {
    }
};

/// <summary>
/// S2CResRankInfo
/// </summary>
class S2CResRankInfo : Wrapper
{
    /// <summary>
    /// eResult_Suc is 0. Only that value lets UnSerialize go past the first byte.
    /// </summary>
    public enum eResult
    {
        eResult_Suc,
        eResult_Loading,
        eResult_WrongType,
    }

    public byte m_ucResult;
    public byte m_ucType;
    public byte ucFameSize;
    public Dictionary<int, PoolHeroDataDB_Simple> m_PlayerInfos = new Dictionary<int, PoolHeroDataDB_Simple>();

    public S2CResRankInfo()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
        // On any other result just one byte is consumed, and every other field keeps its earlier
        // value.
        if (m_ucResult != (byte)eResult.eResult_Suc)
        {
            return;
        }
        m_ucType = pack.GetByte();
        UnitySystemConf.SystemData.m_uiRankTempValue = pack.GetUInt();
        ucFameSize = pack.GetByte();
        // The entry count is a byte here, so at most 255 entries, unlike the ushort in the GP rank
        // reply.
        byte num = pack.GetByte();
        //C# 客户端拷贝服务器的数据时第一名为"0",现在需求修改，将第一名修改成"1"
        int index = 0;
        for (int i = 1; i <= num; ++i)
        {
            PoolHeroDataDB_Simple playerInfo = new PoolHeroDataDB_Simple();
            playerInfo.m_uiAccountID = pack.GetUInt();
            if (UnitySystemConf.SystemData.uID == playerInfo.m_uiAccountID)
            {
                index = i;
            }
            playerInfo.m_szSrcName = pack.GetString();
            playerInfo.m_ucHeadID = pack.GetByte();
            playerInfo.m_ucFrameID = pack.GetByte();
            playerInfo.m_ucLevel = pack.GetByte();
            playerInfo.m_ucVIPLv = pack.GetByte();
            playerInfo.m_uiGuildID = pack.GetUInt();
            playerInfo.m_uiVal = pack.GetUInt();
            playerInfo.m_uiPower = pack.GetUInt();
            // The fame fields appear only for the first ucFameSize entries. With ucFameSize 3 and
            // num 10, entries 1 to 3 carry hero ID, fashion, kudo count and sign, while entries 4
            // to 10 go straight to the group name.
            if(i <= ucFameSize)
            {
                playerInfo.m_ucHeroID = pack.GetByte();
                playerInfo.m_ucFashionID = pack.GetByte();
                playerInfo.m_uiKudoCnt = pack.GetUInt();
                playerInfo.m_strFameSign = pack.GetString();
            }
            playerInfo.m_strGroupName = pack.GetString();
            playerInfo.m_ucLadderRankIndex = pack.GetByte();
            playerInfo.m_uiLadderScore = pack.GetUInt();
            byte heroInfoSize = pack.GetByte();
            for (int j = 0; j < heroInfoSize; j++)
            {
                UnitySystemConf.SystemData.HeroInfo_Simple heroInfo = new UnitySystemConf.SystemData.HeroInfo_Simple();
                heroInfo.m_heroID     = pack.GetByte();
                heroInfo.m_heroLevel  = pack.GetByte();
                heroInfo.m_heroQuality= pack.GetByte();
                heroInfo.m_heroStage = pack.GetByte();
                // The four bytes of a duplicate hero ID are already consumed, so skipping it keeps
                // the stream aligned.
                if (!playerInfo.m_heroInfos.ContainsKey(heroInfo.m_heroID))
                {
                    playerInfo.m_heroInfos.Add(heroInfo.m_heroID, heroInfo);
                }
            }
            
            m_PlayerInfos.Add(i, playerInfo);
            playerInfo.m_uiRankInPool = 0;
        }

        // The position uses the same 1-based numbering as the dictionary keys.
        UnitySystemConf.SystemData.m_iRankTempNO = index;
    }
};
