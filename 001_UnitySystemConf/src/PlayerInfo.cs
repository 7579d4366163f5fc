/*
 * Plain data records for one player's profile. The full PoolHeroDataDB and the lighter
 * PoolHeroDataDB_Simple carry account, name, level, pet, gun, ladder and hero data. They hold no
 * behaviour, and the collection fields start out empty rather than null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/*
  现在竞技场和玩家信息用的同一个数据结构,约定只用于信息展示,不用于任何战斗逻辑
 */
public class PoolHeroDataDB
{
    public uint m_uiAccountID;
    public string m_szSrcName;
    public byte m_ucHeadID;
    public byte m_ucFrameID;
    public byte m_ucGrade;
    public byte m_ucLevel;
    public byte m_ucCommandLv;
    public byte m_ucPetID;
    public byte m_ucPetLv;
    public byte m_ucPetAuraLv;
    public byte m_ucGunID;
    public byte m_ucGunLv;
    public byte m_ucGunMasterLv;
    public static int MAX_RELATION_COUNT = 3;
    public byte m_ucLadderRankIndex;
    public Dictionary<int, UnitySystemConf.SystemData.HeroKeyInfo> m_heroInfos = new Dictionary<int, UnitySystemConf.SystemData.HeroKeyInfo>();  // heroID - heroInfo
    public UInt32 m_uiLadderScore;
    public List<byte> m_vecTreasure = new List<byte>();
	public List<UInt32> m_vecGunSkill = new List<UInt32>();
    public UInt32 m_uiVIPExp;
    public UnitySystemConf.SystemData.FashionInfo m_stFashion = new UnitySystemConf.SystemData.FashionInfo();
}; 

public class PoolHeroDataDB_Simple
{
    /// <summary>
    /// CPlayerInfo treats 0 as no account: it sends no friend request, opens no chat and hides both
    /// buttons.
    /// </summary>
    public UInt32 m_uiAccountID;
    public string m_szSrcName;
    public byte m_ucHeadID;
    public byte m_ucFrameID;
    public byte m_ucGrade;
    public byte m_ucLevel;
    public byte m_ucCommandLv;
    /// <summary>
    /// Shown as the total fight power, with the label hidden when it is 0.
    /// </summary>
    public UInt32 m_uiPower;
    public byte m_ucPetID;
    public byte m_ucPetLv;
    public byte m_ucVIPLv;
    public byte m_ucGunID;
    public byte m_ucGunLv;
    public UInt32 m_uiGuildID;
    public UInt32 m_uiVal;
    public Dictionary<int, UnitySystemConf.SystemData.HeroInfo_Simple> m_heroInfos = new Dictionary<int, UnitySystemConf.SystemData.HeroInfo_Simple>();  // heroID - heroInfo
    /// <summary>
    /// A value of 0 hides the rank number in the profile panel.
    /// </summary>
    public UInt32 m_uiRankInPool;
    public bool m_bHasFight;
    public UInt32 m_uiGroupID;
    /// <summary>
    /// If this is null, the profile panel skips the union label entirely.
    /// </summary>
    public string m_strGroupName;
    public UInt32 m_uiGroupBattlePoint;
    public byte m_ucLadderRankIndex;
    public UInt32 m_uiLadderScore;
    public byte m_ucHeroID;
    public byte m_ucFashionID;
    public UInt32 m_uiKudoCnt;
    public string m_strFameSign;
};
