/*
 * Keeps the client-side state of a union PvP final: the position maps of both groups, the player's
 * own team roster, the group's team list and a point summary, all reached through one lazily
 * created shared instance. Server packets fill the nested types in a fixed read order:
 * SerializeGroupPos calls SerializePosData, which calls SerializeTeamBase and
 * SerializeSimpleTeamHero, and SerializeGroupTeam calls SerializeSimpleTeam. Each reader's field
 * order must therefore match the wire layout. A position notify patches one slot of either map by
 * group ID, then refreshes whichever of two panels is active. Placement edits go from
 * CGroupFinalPos.ChangeTeamHero down to STGroupFinalPosInfo and CFinalPosData, which read the team
 * from the shared instance's m_myPVPTeamList, so that list must be filled before any add.
 */
using System.Collections.Generic;
using UnityEngine;

public class CUnionPvpFinalData
{
    private const int MAX_FINAL_GROUP_NUM = 4;
    /// <summary>
    /// Serves both as the number of areas in a position map (High, Middle, Low) and as the number
    /// of teams one player holds; every area bound check in this file compares against it.
    /// </summary>
    private const int MAX_TEAM_NUM_PER = 3;
    /// <summary>
    /// Slots per area; a server position whose index is at or past this is still read from the
    /// packet but is not stored.
    /// </summary>
    private const int MAX_GROUP_POS_NUM = 50;
    /// <summary>
    /// Every team base reads exactly this many treasure-level bytes, so the wire layout must carry
    /// all of them.
    /// </summary>
    private const int MAX_TREASURE_NUM = 16;
    /// <summary>
    /// Starting size of each hero array; SerializeSimpleTeamHero replaces m_astHero with one sized
    /// to the received hero count.
    /// </summary>
    public const int MAX_MULTIPVP_HERO_COUNT = 18;
    private static CUnionPvpFinalData _Instance;

    /// <summary>
    /// Own and enemy position maps; ReceiveNotifyFinalPosStatus picks between them by matching the
    /// notify's group ID against m_uiGroupID.
    /// </summary>
    public CUnionPvpFinalData.CGroupFinalPos m_myUnionPvpFinalPos = new CUnionPvpFinalData.CGroupFinalPos();
    public CUnionPvpFinalData.CGroupFinalPos m_enemyUnionPvpFinalPos = new CUnionPvpFinalData.CGroupFinalPos();
    /// <summary>
    /// Teams keyed by account ID; placement adds and cancels look teams up here.
    /// </summary>
    public CUnionPvpFinalData.CGroupFinalTeam m_myPVPTeamList = new CUnionPvpFinalData.CGroupFinalTeam();
    /// <summary>
    /// The local player's own teams, scanned by GetHeroTeam.
    /// </summary>
    public CUnionPvpFinalData.CFinalTeamData m_myTeamData = new CUnionPvpFinalData.CFinalTeamData();
    /// <summary>
    /// Point summary: a notify for the own map writes m_uiOppoPoint, and a notify for the enemy map
    /// writes m_uiPoint.
    /// </summary>
    public CSMsgResFinalOppoGroup m_FinalOppoGroup = new CSMsgResFinalOppoGroup();

    /// <summary>
    /// Creates the instance on the first call and returns that same object until Init replaces it.
    /// </summary>
    public static CUnionPvpFinalData Instance()
    {
        if (_Instance == null)
        {
            _Instance = new CUnionPvpFinalData();
        }
        return _Instance;
    }

    /// <summary>
    /// Swaps in a fresh shared instance, dropping every map and list; references taken earlier from
    /// Instance() still point at the old object.
    /// </summary>
    public void Init()
    {
        _Instance = new CUnionPvpFinalData();
    }

    //通知站位简略信息
    public void ReceiveNotifyFinalPosStatus(CSMsgNotifyFinalPosStatus notifyFinalPosStatus)
    {
        // Rejects indexes outside the 3 areas × 50 slots before any array access below.
        if ((int)notifyFinalPosStatus.m_ucAreaIndex < 0 || (int)notifyFinalPosStatus.m_ucAreaIndex >= MAX_TEAM_NUM_PER
            || (int)notifyFinalPosStatus.m_ucPosIndex < 0 || (int)notifyFinalPosStatus.m_ucPosIndex >= MAX_GROUP_POS_NUM)
        {
            return;
        }

        // Placeholder until the matching side's slot is read; a notify whose group ID matches
        // neither side is dropped.
        CUnionPvpFinalData.CFinalPosData TargetPosData = new CUnionPvpFinalData.CFinalPosData();
        // The own map is tested first, so if both maps carry the same group ID the notify is
        // applied to the own map.
        if (m_myUnionPvpFinalPos.m_uiGroupID == notifyFinalPosStatus.m_uiGroupID)
        {
            // Requires SerializeGroupPos to have filled this map's area array; the slot itself may
            // still be null if it was never sent or was cancelled.
            TargetPosData = m_myUnionPvpFinalPos.m_astPosInfo[(int)notifyFinalPosStatus.m_ucAreaIndex].m_astPosData[(int)notifyFinalPosStatus.m_ucPosIndex];

            //出征目标积分
            m_FinalOppoGroup.m_uiOppoPoint = notifyFinalPosStatus.m_uiPoint;
        }
        else if (m_enemyUnionPvpFinalPos.m_uiGroupID == notifyFinalPosStatus.m_uiGroupID)
        {
            TargetPosData = m_enemyUnionPvpFinalPos.m_astPosInfo[(int)notifyFinalPosStatus.m_ucAreaIndex].m_astPosData[(int)notifyFinalPosStatus.m_ucPosIndex];

            //防守队伍积分
            m_FinalOppoGroup.m_uiPoint = notifyFinalPosStatus.m_uiPoint;
        }
        else
        {
            return;
        }

        //数据未初始化，退出
        if (TargetPosData != null && TargetPosData.m_stDefTeamBase == null)
        {
            return;
        }

        // An empty slot gets a new position object whose account ID is set to 1, so
        // GetPosNumByDispTeam, which counts non-zero account IDs, counts it as occupied.
        if (TargetPosData == null)
        {
            TargetPosData = new CUnionPvpFinalData.CFinalPosData();
            TargetPosData.m_stDefTeamBase.m_uiAccountID = 1U;
            TargetPosData.m_ucPosIndex = notifyFinalPosStatus.m_ucPosIndex;
        }

        // Status is the only field taken from the notify; the rest of an existing slot keeps what
        // was last read.
        TargetPosData.m_ucStatus = notifyFinalPosStatus.m_ucStatus;

        //赋值
        if (m_myUnionPvpFinalPos.m_uiGroupID == notifyFinalPosStatus.m_uiGroupID)
        {
            // Writing back makes a newly created slot part of the map; for an existing slot it
            // stores the same reference again.
            m_myUnionPvpFinalPos.m_astPosInfo[(int)notifyFinalPosStatus.m_ucAreaIndex].m_astPosData[(int)notifyFinalPosStatus.m_ucPosIndex] = TargetPosData;
        }
        else
        {
            // Reaching this branch means the enemy map matched, because a match with neither map
            // has already returned.
            m_enemyUnionPvpFinalPos.m_astPosInfo[(int)notifyFinalPosStatus.m_ucAreaIndex].m_astPosData[(int)notifyFinalPosStatus.m_ucPosIndex] = TargetPosData;
        }


        //刷新界面
        if (Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).Actived)
        {

            // Only panels that are currently active are refreshed.
            Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).RefreshUnionTeam();

        }

        if (Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL).Actived)
        {
            // The final panel redraws both the positions and the point view, since the notify may
            // have changed a point value.
            CUnionPvpFinal finalPanel = Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL);
            finalPanel.RefreshPosInfo();
            finalPanel.RefreshFinalOppoGroupView();
        }

    }


    //获取英雄队伍序号
    public int GetHeroTeam(int heroId)
    {
        // Returns the client team ID plus one, so the result lines up with enumTeamId (team1 = 1),
        // or 0 when no team holds the hero. For example, a hero in client team 0 gives 1. The
        // first match wins.
        CUnionPvpFinalData.CTeamHero[] teams = m_myTeamData.m_astTeamHero;
        for (int i = 0; i < teams.Length; i++)
        {
            if (teams[i] != null)
            {
                foreach (UnitySystemConf.SystemData.HeroInfo_Simple stHero in teams[i].m_astHero)
                {
                    if (stHero.m_heroID == heroId)
                    {
                        return teams[i].m_ucClientTeamID + 1;
                    }
                }
            }
        }
        return 0;
    }


    //获取队伍人数
    public int GetPosNumByDispTeam(CUnionPvpFinalData.CGroupFinalPos data, CUnionPvpFinalData.enumGroupAreaType area)
    {
        // Counts the slots in one area that hold a defence team, meaning a non-zero account ID. A
        // missing map, an out-of-range area or an empty area gives 0.
        int teamCount = 0;
        if (data.m_astPosInfo == null)
        {
            return teamCount;
        }

        if (((int)area < 0) || ((int)area) >= data.m_astPosInfo.Length)
        {
            return teamCount;
        }
        //区域内为空
        if (data.m_astPosInfo[(int)area] == null || data.m_astPosInfo[(int)area].m_astPosData == null)
        {
            return teamCount;
        }

        foreach (CUnionPvpFinalData.CFinalPosData posData in data.m_astPosInfo[(int)area].m_astPosData)
        {
            if (posData != null)
            {
                // Slots cleared by a cancel are null and are skipped above; slots reset by
                // ChangeDefTeamInfo have account ID 0 and are not counted.
                if (posData.m_stDefTeamBase.m_uiAccountID != 0)
                {
                    teamCount++;
                }
            }
        }

        return teamCount;
    }


    //获取战胜队伍人数
    public int GetPosNumByBattleWin(CUnionPvpFinalData.CGroupFinalPos data, CUnionPvpFinalData.enumGroupAreaType area)
    {
        // Uses the same guards as GetPosNumByDispTeam, but counts the slots whose status byte
        // equals eFPS_Win (2).
        int winCount = 0;
        if (data.m_astPosInfo == null)
        {
            return winCount;
        }

        if (((int)area < 0) || ((int)area) >= data.m_astPosInfo.Length)
        {
            return winCount;
        }
        //区域内为空
        if (data.m_astPosInfo[(int)area] == null || data.m_astPosInfo[(int)area].m_astPosData == null)
        {
            return winCount;
        }

        foreach (CUnionPvpFinalData.CFinalPosData posData in data.m_astPosInfo[(int)area].m_astPosData)
        {
            if (posData != null)
            {
                if (posData.m_ucStatus == (byte)CUnionPvpFinalData.enumFinalPosStatus.eFPS_Win)
                {
                    winCount++;
                }
            }
        }

        return winCount;
    }


    //获取失败队伍人数
    public int GetPosNumByBattleLose(CUnionPvpFinalData.CGroupFinalPos data, CUnionPvpFinalData.enumGroupAreaType area)
    {
        // Counts the slots whose status byte equals eFPS_Lost (3), with the same zero results for
        // a missing map, area or slot array.
        int loseCount = 0;
        if (data.m_astPosInfo == null)
        {
            return loseCount;
        }

        if (((int)area < 0) || ((int)area) >= data.m_astPosInfo.Length)
        {
            return loseCount;
        }
        //区域内为空
        if (data.m_astPosInfo[(int)area] == null || data.m_astPosInfo[(int)area].m_astPosData == null)
        {
            return loseCount;
        }

        foreach (CUnionPvpFinalData.CFinalPosData posData in data.m_astPosInfo[(int)area].m_astPosData)
        {
            if (posData != null)
            {
                if (posData.m_ucStatus == (byte)CUnionPvpFinalData.enumFinalPosStatus.eFPS_Lost)
                {
                    loseCount++;
                }
            }
        }

        return loseCount;
    }


    //是否需要攻击
    public bool BeNeedAttack(CUnionPvpFinalData.CGroupFinalPos data, CUnionPvpFinalData.enumGroupAreaType area)
    {
        // True once any slot in the area is reserved for the local account (its attack limit
        // equals UnitySystemConf.SystemData.uID) and still has status eFPS_Init. The scan stops at
        // the first such slot.
        bool need = false;

        if (data.m_astPosInfo == null)
        {
            return need;
        }

        if (((int)area < 0) || ((int)area) >= data.m_astPosInfo.Length)
        {
            return need;
        }
        //区域内为空
        if (data.m_astPosInfo[(int)area] == null || data.m_astPosInfo[(int)area].m_astPosData == null)
        {
            return need;
        }

        foreach (CUnionPvpFinalData.CFinalPosData posData in data.m_astPosInfo[(int)area].m_astPosData)
        {
            if (posData != null)
            {
                if (posData.m_uiAttAccountIDLimit == UnitySystemConf.SystemData.uID && posData.m_ucStatus == (byte)CUnionPvpFinalData.enumFinalPosStatus.eFPS_Init)
                {
                    need = true;
                    break;
                }
            }
        }

        return need;
    }

    /// <summary>
    /// Player profile attached to a team or to a position's defender or attacker.
    /// </summary>
    public class CTeamBase
    {
        public uint m_uiAccountID;
        public string m_strName = string.Empty;
        public byte m_ucHeadID;
        public byte m_ucFrameID;
        public byte m_ucLevel;
        public byte m_ucCommandLv;
        public byte m_ucVipLv;
        public byte m_ucGunMasterLv;
        public byte[] m_ucTreasureLv = new byte[MAX_TREASURE_NUM];
        public UnitySystemConf.SystemData.FashionInfo m_stFashion = new UnitySystemConf.SystemData.FashionInfo();
        /// <summary>
        /// Reads the fields in declaration order: account ID, name, six level and appearance bytes,
        /// 16 treasure bytes, then the fashion block.
        /// </summary>
        public void SerializeTeamBase(Packet pack)
        {
            m_uiAccountID = pack.GetUInt();
            m_strName = pack.GetString();
            m_ucHeadID = pack.GetByte();
            m_ucFrameID = pack.GetByte();
            m_ucLevel = pack.GetByte();
            m_ucCommandLv = pack.GetByte();
            m_ucVipLv = pack.GetByte();
            m_ucGunMasterLv = pack.GetByte();
            for (int i = 0; i < MAX_TREASURE_NUM; ++i)
            {
                m_ucTreasureLv[i] = pack.GetByte();
            }
            m_stFashion.Serialize(pack);
        }
    }

    /// <summary>
    /// One team of heroes, with its pet and gun, and where it is placed (area and slot).
    /// </summary>
    public class CTeamHero
    {
        public byte m_ucTeamID;
        public byte m_ucClientTeamID;
        public byte m_ucAreaIndex;
        public byte m_ucPosIndex;
        public byte m_ucPetID;
        public byte m_ucPetLv;
        public byte m_ucGunID;
        public byte m_ucGunLv;
        public byte m_ucPetAuraLv;
        public uint m_uiPower;
        public byte m_ucHeroNum;
        public UnitySystemConf.SystemData.HeroInfo_Simple[] m_astHero = new UnitySystemConf.SystemData.HeroInfo_Simple[MAX_MULTIPVP_HERO_COUNT];
        public UnitySystemConf.SystemData.HeroKeyInfo[] m_heroInfo = new UnitySystemConf.SystemData.HeroKeyInfo[MAX_MULTIPVP_HERO_COUNT];

        /// <summary>
        /// Both values are stored as bytes; ChangeTeamHero uses this to record a placement, or
        /// eGAT_Max with slot 0 for a cancel.
        /// </summary>
        public void SetPosIndexAndAreaType(int index, int areaType)
        {
            m_ucPosIndex = (byte)index;
            m_ucAreaIndex = (byte)areaType;
        }

        public void SerializeSimpleTeamHero(Packet pack)
        {
            m_ucTeamID = pack.GetByte();
            m_ucClientTeamID = pack.GetByte();
            m_ucAreaIndex = pack.GetByte();
            m_ucPosIndex = pack.GetByte();
            m_ucPetID = pack.GetByte();
            m_ucPetLv = pack.GetByte();
            m_ucGunID = pack.GetByte();
            m_ucGunLv = pack.GetByte();
            m_ucPetAuraLv = pack.GetByte();
            m_uiPower = pack.GetUInt();
            m_ucHeroNum = pack.GetByte();
            // After a read, m_astHero.Length equals the received count (0–255) rather than
            // MAX_MULTIPVP_HERO_COUNT.
            m_astHero = new UnitySystemConf.SystemData.HeroInfo_Simple[m_ucHeroNum];
            for (int i = 0; i < m_ucHeroNum; ++i)
            {
                m_astHero[i] = new UnitySystemConf.SystemData.HeroInfo_Simple();
                m_astHero[i].SerializeSimple(pack);
            }
        }

        /// <summary>
        /// Writes a shorter layout than SerializeSimpleTeamHero reads: both team IDs, pet, gun, the
        /// hero count and one byte per hero ID. Area, slot, levels and power are not written.
        /// </summary>
        public void SerializeHeroClient(Packet pack)
        {
            pack.PutByte(m_ucTeamID);
            pack.PutByte(m_ucClientTeamID);
            pack.PutByte(m_ucPetID);
            pack.PutByte(m_ucGunID);
            pack.PutByte(m_ucHeroNum);
            for (int i = 0; i < m_ucHeroNum; ++i)
            {
                pack.PutByte((byte)m_astHero[i].m_heroID);
            }
            
        }
    }

    /// <summary>
    /// A player's profile plus up to three teams.
    /// </summary>
    public class CFinalTeamData
    {
        public CUnionPvpFinalData.CTeamBase m_stTeamBase = new CUnionPvpFinalData.CTeamBase();
        public CUnionPvpFinalData.CTeamHero[] m_astTeamHero = new CUnionPvpFinalData.CTeamHero[MAX_TEAM_NUM_PER];
        public byte m_ucTeamNum;

        //获取上阵队伍数量
        public int GetDesignatedTeamNum()
        {
            // Counts teams whose area is not eGAT_Max; a cancel in ChangeTeamHero sets eGAT_Max,
            // so the team stops being counted.
            int teamNum = 0;
            foreach (CUnionPvpFinalData.CTeamHero heroInfo in m_astTeamHero)
            {
                if (heroInfo != null && heroInfo.m_ucAreaIndex != (byte)CUnionPvpFinalData.enumGroupAreaType.eGAT_Max)
                {
                    ++teamNum;
                }
            }
            return teamNum;
        }

        public void SerializeSimpleTeam(Packet pack)
        {
            m_stTeamBase.SerializeTeamBase(pack);
            m_ucTeamNum = pack.GetByte();
            // Every team in the packet is read so the stream stays aligned, but only the first
            // three are kept. For example, a count of 5 reads 5 teams, stores 3 and ends with
            // m_ucTeamNum = 3.
            for (int i = 0; i < m_ucTeamNum; ++i)
            {
                CUnionPvpFinalData.CTeamHero teamHero = new CUnionPvpFinalData.CTeamHero();
                teamHero.SerializeSimpleTeamHero(pack);
                if (i < m_astTeamHero.Length)
                {
                    m_astTeamHero[i] = teamHero;
                }
            }
            if (m_ucTeamNum > m_astTeamHero.Length)
            {
                m_ucTeamNum = (byte)m_astTeamHero.Length;
            }
        }

        /// <summary>
        /// Writes m_ucTeamNum teams, so the first m_ucTeamNum array entries must be filled.
        /// </summary>
        public void SerializeTeamClient(Packet pack)
        {
            pack.PutByte(m_ucTeamNum);
            for (int i = 0; i < m_ucTeamNum; ++i)
            {
                m_astTeamHero[i].SerializeHeroClient(pack);
            }
        }
    }

    public class CGroupFinalTeam
    {
        public uint m_uiGroupID;
        public System.Collections.Generic.Dictionary<uint, CUnionPvpFinalData.CFinalTeamData> m_mapTeamData = new System.Collections.Generic.Dictionary<uint, CUnionPvpFinalData.CFinalTeamData>();

        /// <summary>
        /// Returns null for an account that is not in the map.
        /// </summary>
        public CUnionPvpFinalData.CFinalTeamData GetTeamData(uint accountID)
        {
            if (m_mapTeamData.ContainsKey(accountID))
            {
                return m_mapTeamData[accountID];
            }
            return null;
        }

        /// <summary>
        /// Entries from earlier reads are not cleared: accounts missing from this packet stay in
        /// the map, and a repeated account ID keeps the last team read.
        /// </summary>
        public void SerializeGroupTeam(Packet pack)
        {
            m_uiGroupID = pack.GetUInt();
            byte teamNum = pack.GetByte();
            for (uint i = 0; i < teamNum; ++i)
            {
                CUnionPvpFinalData.CFinalTeamData teamData = new CUnionPvpFinalData.CFinalTeamData();
                teamData.SerializeSimpleTeam(pack);
                uint accountID = teamData.m_stTeamBase.m_uiAccountID;

                if (!m_mapTeamData.ContainsKey(accountID))
                {
                    m_mapTeamData.Add(accountID, teamData);
                }
                else
                {
                    m_mapTeamData[accountID] = teamData;
                }
            }
        }
    }

    /// <summary>
    /// One slot of a position map: its defender, its status and which account may attack it.
    /// </summary>
    public class CFinalPosData
    {
        public byte m_ucPosIndex;
        public uint m_uiDefGroupID;
        public byte m_ucStatus;
        public uint m_uiAttAccountIDLimit;
        public uint m_uiAttGroupID;
        public CUnionPvpFinalData.CTeamBase m_stDefTeamBase = new CUnionPvpFinalData.CTeamBase();
        public CUnionPvpFinalData.CTeamHero m_stDefTeamHero = new CUnionPvpFinalData.CTeamHero();
        public CUnionPvpFinalData.CTeamBase m_stAttTeamBase = new CUnionPvpFinalData.CTeamBase();
        public CUnionPvpFinalData.CTeamHero m_stAttTeamHero = new CUnionPvpFinalData.CTeamHero();

        /// <summary>
        /// Reads in wire order: the slot index and defending group, the defender's base and heroes,
        /// then the status, the attack limit and attacking group, and finally the attacker's base
        /// and heroes.
        /// </summary>
        public void SerializePosData(Packet pack)
        {
            m_ucPosIndex = pack.GetByte();
            m_uiDefGroupID = pack.GetUInt();
            m_stDefTeamBase.SerializeTeamBase(pack);
            m_stDefTeamHero.SerializeSimpleTeamHero(pack);
            m_ucStatus = pack.GetByte();
            m_uiAttAccountIDLimit = pack.GetUInt();
            m_uiAttGroupID = pack.GetUInt();
            m_stAttTeamBase.SerializeTeamBase(pack);
            m_stAttTeamHero.SerializeSimpleTeamHero(pack);
        }

        /// <summary>
        /// An add stores references to the listed team's base and hero entry, not copies, so later
        /// edits to either object show through both. An unknown account, or a teamID of 3 or more,
        /// leaves the slot unchanged.
        /// </summary>
        public void ChangeDefTeamInfo(uint accountID, int teamID, CUnionPvpFinalData.enumChangeTeamType changeTeamType)
        {
            switch (changeTeamType)
            {
                case CUnionPvpFinalData.enumChangeTeamType.eChangeTeam_Add:
                    {
                        CUnionPvpFinalData.CFinalTeamData team = CUnionPvpFinalData.Instance().m_myPVPTeamList.GetTeamData(accountID);
                        if (team == null || teamID >= MAX_TEAM_NUM_PER)
                        {
                            return;
                        }
                        m_stDefTeamBase = team.m_stTeamBase;
                        m_stDefTeamHero = team.m_astTeamHero[teamID];
                        break;
                    }
                case CUnionPvpFinalData.enumChangeTeamType.eChangeTeam_Cancel:
                    // A cancel resets the defender to empty objects, so GetDefAccountID then
                    // returns 0.
                    m_stDefTeamBase = new CUnionPvpFinalData.CTeamBase();
                    m_stDefTeamHero = new CUnionPvpFinalData.CTeamHero();
                    break;
                default:
                    break;
            }
        }

        public int GetDefTeamID()
        {
            return m_stDefTeamHero.m_ucTeamID;
        }

        public uint GetDefAccountID()
        {
            return m_stDefTeamBase.m_uiAccountID;
        }
    }

    /// <summary>
    /// One area of a position map, holding its power limit and its 50 slots.
    /// </summary>
    public class STGroupFinalPosInfo
    {
        public byte m_ucAreaIndex;
        public uint m_uiPowerLimit;
        public byte m_ucPosNum;
        public CUnionPvpFinalData.CFinalPosData[] m_astPosData = new CUnionPvpFinalData.CFinalPosData[MAX_GROUP_POS_NUM];

        /// <summary>
        /// An add replaces the slot with a new position filled from the team list and stamps its
        /// index. A cancel sets the slot to null, which the counting helpers skip. A pos of 50 or
        /// more is ignored.
        /// </summary>
        public void ChangeFinalPosData(int pos, uint accountID, int teamID, CUnionPvpFinalData.enumChangeTeamType changeTeamType)
        {
            if (pos >= MAX_GROUP_POS_NUM)
            {
                return;
            }
            switch (changeTeamType)
            {
                case CUnionPvpFinalData.enumChangeTeamType.eChangeTeam_Add:
                    m_astPosData[pos] = new CUnionPvpFinalData.CFinalPosData();
                    m_astPosData[pos].ChangeDefTeamInfo(accountID, teamID, changeTeamType);
                    m_astPosData[pos].m_ucPosIndex = (byte)pos;
                    break;
                case CUnionPvpFinalData.enumChangeTeamType.eChangeTeam_Cancel:
                    m_astPosData[pos] = null;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns -1 for a pos of 50 or more; otherwise reads the defender's team ID from the
        /// stored slot.
        /// </summary>
        public int GetDefTeamID(int pos)
        {
            if (pos >= MAX_GROUP_POS_NUM)
            {
                return -1;
            }
            return m_astPosData[pos].GetDefTeamID();
        }

        public uint GetDefAccountID(int pos)
        {
            if (pos >= MAX_GROUP_POS_NUM)
            {
                return 0;
            }
            return m_astPosData[pos].GetDefAccountID();
        }
    }

    /// <summary>
    /// A group's position map: three areas, each holding a slot array.
    /// </summary>
    public class CGroupFinalPos
    {
        public uint m_uiGroupID;
        public CUnionPvpFinalData.STGroupFinalPosInfo[] m_astPosInfo = new CUnionPvpFinalData.STGroupFinalPosInfo[MAX_TEAM_NUM_PER];

        /// <summary>
        /// Updates the team's own area and slot first, then the map slot. An add requires the
        /// account to be in m_myPVPTeamList, because the Dictionary indexer throws
        /// KeyNotFoundException for a missing key. A cancel is skipped when the list is empty.
        /// </summary>
        public void ChangeTeamHero(int areaType, int posIndex, uint accountID, int teamID, CUnionPvpFinalData.enumChangeTeamType changeTeamType)
        {
            if (areaType >= MAX_TEAM_NUM_PER)
            {
                return;
            }

            switch (changeTeamType)
            {
                case CUnionPvpFinalData.enumChangeTeamType.eChangeTeam_Add:
                    {
                        CUnionPvpFinalData.Instance().m_myPVPTeamList.m_mapTeamData[accountID].m_astTeamHero[teamID].SetPosIndexAndAreaType(posIndex, areaType);
                    }
                    break;
                case CUnionPvpFinalData.enumChangeTeamType.eChangeTeam_Cancel:
                    {
                        if (CUnionPvpFinalData.Instance().m_myPVPTeamList.m_mapTeamData.Count != 0)
                        {
                            CUnionPvpFinalData.Instance().m_myPVPTeamList.m_mapTeamData[accountID].m_astTeamHero[teamID].SetPosIndexAndAreaType(0, (int)CUnionPvpFinalData.enumGroupAreaType.eGAT_Max);
                        }
                    }    
                    break;
                default:
                    break;
            }

            // Runs for every change type and needs m_astPosInfo[areaType] to have been created by
            // SerializeGroupPos.
            m_astPosInfo[areaType].ChangeFinalPosData(posIndex, accountID, teamID, changeTeamType);
        }

        /// <summary>
        /// Returns -1 when areaType is 3 or more.
        /// </summary>
        public int GetDefTeamID(int areaType, int pos)
        {
            int teamID = -1;
            if (areaType >= MAX_TEAM_NUM_PER)
            {
                return teamID;
            }
            return m_astPosInfo[areaType].GetDefTeamID(pos);
        }

        /// <summary>
        /// Returns 0 when areaType is 3 or more.
        /// </summary>
        public uint GetDefAccountID(int areaType, int pos)
        {
            if (areaType >= MAX_TEAM_NUM_PER)
            {
                return 0;
            }
            return m_astPosInfo[areaType].GetDefAccountID(pos);
        }

        /// <summary>
        /// Rebuilds all three areas on each read. Each area reads its index, power limit and slot
        /// count, then that many positions. Each position is stored at its own index rather than
        /// the loop counter, so slots that were not sent stay null.
        /// </summary>
        public void SerializeGroupPos(Packet pack)
        {
            m_uiGroupID = pack.GetUInt();
            for (int i = 0; i < MAX_TEAM_NUM_PER; ++i)
            {
                m_astPosInfo[i] = new CUnionPvpFinalData.STGroupFinalPosInfo();
                m_astPosInfo[i].m_ucAreaIndex = (byte)i;
                m_astPosInfo[i].m_ucAreaIndex = pack.GetByte();
                m_astPosInfo[i].m_uiPowerLimit = pack.GetUInt();
                m_astPosInfo[i].m_ucPosNum = pack.GetByte();
                for (int k = 0; k < m_astPosInfo[i].m_ucPosNum; ++k)
                {
                    CUnionPvpFinalData.CFinalPosData posData = new CUnionPvpFinalData.CFinalPosData();
                    posData.SerializePosData(pack);
                    if (posData.m_ucPosIndex < m_astPosInfo[i].m_astPosData.Length)
                    {
                        m_astPosInfo[i].m_astPosData[posData.m_ucPosIndex] = posData;
                    }
                }
            }
        }
    }

    public enum enumChangeTeamType
    {
        eChangeTeam_Add,
        eChangeTeam_Cancel,
    };

    /// <summary>
    /// Compared as a byte against m_ucStatus: Init is 0, Win is 2 and Lost is 3.
    /// </summary>
    public enum enumFinalPosStatus
    {
        eFPS_Init,
        eFPS_Fighting,
        eFPS_Win,
        eFPS_Lost,
        // No status: a point nobody holds; the server sends only the statuses above.
        eFPS_None,
    };


    //占点类型(区域类型)
    public enum enumGroupAreaType
    {
        eGAT_High,
        eGAT_Middle,
        eGAT_Low,
        /// <summary>
        /// Has the value 3, the same as MAX_TEAM_NUM_PER, so it fails every area bound check; teams
        /// use it to mark that they are not placed.
        /// </summary>
        eGAT_Max,
    };

    /// <summary>
    /// Matches the values returned by GetHeroTeam, where none (0) means no team holds the hero.
    /// </summary>
    public enum enumTeamId
    { 
        none,
        team1,
        team2,
        team3,
    }
}
