/*
 * Keeps the client's per-player game state in public static fields of SystemData, and defines
 * nested record types that fill themselves from a received Packet. Any code in the program can
 * read and write these statics directly. Init puts them back to zero, false, empty or null: some
 * collections get new instances and others are cleared in place. Several fields start as null
 * until Init runs, so Init has to run before they are first read. Each nested reader pulls a fixed
 * sequence of values from the packet, and some take their repeat counts from the MAX_* and
 * Hero_CHEATSNUM statics, so field order and those counts must match the sender's layout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;

namespace UnitySystemConf
{
	/// <summary>
	/// All data lives in static fields, so there is one copy per process that every caller shares;
	/// an instance of SystemData carries no state of its own.
	/// </summary>
	public class SystemData
	{
        /// <summary>
        /// TaskInfo is a value type, so one read from m_vecTasks is a copy; changing its fields has
        /// no effect until the copy is stored back under its key.
        /// </summary>
        public struct TaskInfo
        {
            public int uiTaskID;
            public int uiConditionsNum;

        }

        public static uint uID;
        public static string m_strName;
        /// <summary>
        /// These level, experience and currency counters are plain ints with no range checks here.
        /// Init zeroes each one in this run except m_iUnionMoney, which keeps its value across an
        /// Init.
        /// </summary>
        public static int m_ucLevel;
        public static int m_uiExp;
        public static int m_ucCommandLv;
        public static int m_uiCommandExp;
        public static int m_ucVipLv;
        public static int m_HunterLv;
        public static int m_HunterExp;
        public static int m_uiDamond;
        public static int m_uiGold;
        public static int m_ucFatigue;
        public static int m_uiArenaGold;
        public static int m_uiCursadeGold;
        public static int m_uiMedalGold;
        public static int m_iKingMedal;
        public static int m_HunterMoney;
        public static int m_iUnionMoney;
        public static int m_ucVipExp;
        /// <summary>
        /// Held as a ushort, so the best rank it can record runs from 0 to 65535.
        /// </summary>
        public static ushort m_usPVPHistoryMaxRank;
        public static uint m_uiHistoryPvpPoint;
        public static int m_ucPVPCount;
        public static uint m_uiLastPVPTime;
        public static int m_ucFreeTalkCount;
        public static int m_ucNewMailFlag;
        /// <summary>
        /// Head and frame ids are single bytes, the same width that the rank and record readers
        /// below use for m_ucHeadID and m_ucFrameID.
        /// </summary>
        public static byte m_ucHeadID;
        public static byte m_ucFrameID;
        
        /// <summary>
        /// Map ids are bytes while the dungeon indices below are ints; Init zeroes all four.
        /// </summary>
        public static byte m_ucNowOrdinaryMapID;
        public static byte m_ucNowEliteMapID;
        public static int m_ucNowOrdinaryEctypeIndex;
        public static int m_ucNowEliteEctypeIndex;
        public static uint m_uiGoldFlag;
        public static uint m_uiSMCTime;
        public static uint m_uiBMCTime;
        public static uint m_uiTotalCashAdd;

        public static uint m_uiBarDiamandNum;
        public static byte m_ucPetID;
        public static byte m_ucPetLv;
        public static byte m_ucRookieStep;
        public static uint m_uiCreateTime;
        public static int m_iCreateDayNum;
        public static uint m_uiOpenServerTime;
        public static int m_iOpenServerDayNum;
        public static uint m_uiCashNum;
        public static uint m_uiServerTime;
        public static int m_iTimeZone;
        public static uint m_uiGameStartSeverTime;
        public static byte m_ucAchieveEctpyePassNum;
        /// <summary>
        /// These two temporary rank values start at 0 from their initializers, and Init returns
        /// them to 0.
        /// </summary>
        public static uint m_uiRankTempValue = 0;
        public static int m_iRankTempNO = 0;

        /// <summary>
        /// These are public mutable statics, not constants, and HeroKeyInfo.SerializePVP uses them
        /// as loop counts. Changing one changes how many bytes that method consumes. Raising
        /// MAX_RELATION_COUNT above 3 would index past the three-element m_ucRelationLevel array.
        /// </summary>
        public static int MAX_RELATION_COUNT = 3;
        public static int MAX_AURA_NUM = 4;
        /// <summary>
        /// HeroKeyInfo.SerializePVP reads this many intensify bytes, so m_heroEquipIntensify holds
        /// 5 entries after a read, and GetEquipIntensifyMinLv scans those entries.
        /// </summary>
        public static int MAX_GRID_NUM = 5;
        /// <summary>
        /// HeroKeyInfo.SerializePVP reads this many skill-level bytes into m_heroSkills.
        /// </summary>
        public static int MAX_SKILL_NUM = 4;

        public static byte HERO_VERSION = 1;
        public static byte SHOW_VERSION = 2;
        /// <summary>
        /// HeroKeyInfo.SerializePVP reads this many cheat-skill bytes, which it appends to
        /// m_vecCheatSkill.
        /// </summary>
        public static byte Hero_CHEATSNUM = 18;

		public static bool isLogin = false;
        /// <summary>
        /// Init swaps in a new queue instead of emptying this one. Code that kept a reference to
        /// the old queue goes on seeing the old queue and its contents.
        /// </summary>
        public static MsgRecvQueue m_msgQueue = new MsgRecvQueue();
        /// <summary>
        /// -1 is both the starting value and the value Init restores, so it marks the state where
        /// no dialog id has been stored.
        /// </summary>
        public static short shDialogID = -1;

        public static int m_MyOldPVPRank;
        public static int m_CurEnemyRank;
        public static bool m_PVPWinUp;
        public static bool m_PVPWin;

        // 碎片抽奖时间
        public static uint m_uiTurnCardCDServerTime;

        /// <summary>
        /// Init sets this back to false together with isLogin.
        /// </summary>
        public static bool g_bIsBigLoginOk = false;

        public static uint m_uiPVPOldPoint = 0;

        public static int m_GurPVPSelGun = 0;
        public static int m_TempSelGun = 0;

        public static bool m_bPVPMoreHeroGetRew = false;
        /// <summary>
        /// Init resets this gun id to 0. The neighbouring m_bPVPMoreHeroGetRew flag is not touched
        /// by Init.
        /// </summary>
        public static int m_PVPMoreHeroGunID = 0;

        public static int m_GurPVPDefGunID = 0;
        public static int m_GurPVPDefPetID = 0;

        public static uint m_uiBasePoint;
        public static int m_iExtraPoint;

        // 工会对战阵容
        public static int m_CurUnionPVPDefPetID = 0;
        /// <summary>
        /// These union PvP, final and vortex selections all start at 0, and Init returns them to 0.
        /// </summary>
        public static int m_CurUnionPVPAttGunID = 0;
        public static int m_CurFinalAttGunID = 0;
        public static int m_CurVortexGunID = 0;
		public static int m_CurVortexPetID = 0;


        public static uint m_uiRechargelistVer;
        public static int m_nCurRechargeID;
        /// <summary>
        /// Init zeroes this byte and the holiday money and flag fields that follow.
        /// </summary>
        public static byte m_ucRestNum = 0;
        public static byte m_ucGetRewardRecord = 0;
        public static int m_iHolidayMoney1 = 0;
        public static int m_iHolidayMoney2 = 0;
        public static byte m_ucHolidayFlag1 = 0;
        public static uint m_uiHolidayFlag2 = 0;
        public static uint m_uiHolidayFlag3 = 0;
        public static uint m_uiLimitFlag = 0;
        public static uint m_uiHolidayCash = 0;
        public static ushort m_usCashFlag = 0;
        public static uint m_uiEquipMoney1 = 0;
        public static uint m_uiEquipMoney2 = 0;
        public static byte m_ucNoManLandEnterTimes;
        public static uint m_uiNoManLandRefreshTimes;
        /// <summary>
        /// Init sets these four reward and activity flags back to false.
        /// </summary>
        public static bool m_bHasGetMonthReward = false;
        public static bool m_bHasGetRechargeFirst = false;
        public static bool m_bHasBuyGrowFound = false;
        public static bool m_bPop7DayAct = false;
        public static byte m_ucGroupBattleReportFlag = 0;
        public static byte m_ucGroupBattleMultiple;
        public static uint m_uiRankMatchNum = 0;
        public static byte m_ucRankMatchFlag = 0;
        public static byte m_ucRankMatch = 0;
        public static byte m_ucNoManLandBuyTime = 0;

        public static uint m_uiNoManLandScore;
		/// <summary>
		/// There is no initializer, so this is null until Init creates an empty dictionary.
		/// </summary>
		public static Dictionary<int, int> m_BagData;
        public static byte m_ucShareFlag = 0;
        public static bool m_bLoseFlag;
        // 成就Info
		public static AchievesInfo[] achievesInfo;
        /// <summary>
        /// This is null until Init runs. Its values are TaskInfo structs, so an update must assign
        /// the whole struct back through the indexer.
        /// </summary>
        public static Dictionary<int, SystemData.TaskInfo> m_vecTasks;
		/// <summary>
		/// This is null until Init runs. DragonInfo is a class, so editing a fetched entry changes
		/// the stored one.
		/// </summary>
		public static Dictionary<int, DragonInfo> dragonInfos;
        // 英雄Info
        public static Dictionary<int, HeroKeyInfo> m_heroInfos = new Dictionary<int, HeroKeyInfo>();
        /// <summary>
        /// This is a struct held in a static field. Init replaces it with a new all-zero
        /// PVPMatchInfo.
        /// </summary>
        public static PVPMatchInfo m_PVPMatchInfo;
        /// <summary>
        /// Init empties these two record lists with Clear rather than replacing them, so any
        /// reference taken earlier sees the emptied list.
        /// </summary>
        public static List<LadderBattleRecordClient> m_vecBattleRecords = new List<LadderBattleRecordClient>();
        public static List<LadderSeasonRecordClient> m_vecSeasonRecords = new List<LadderSeasonRecordClient>();

        /// <summary>
        /// These three are value-type results. A write has to target the static field itself, such
        /// as SystemData.m_heroeq.m_ucRet, because a copy taken into a local is not written back.
        /// Init replaces each with a zeroed struct.
        /// </summary>
        public static HeroEq m_heroeq;
        public static HeroLU m_heroUp;
        public static BagLU m_bagUp;
        /// <summary>
        /// Init does not touch this struct, so settings survive an Init. Until SystemSetting.Init
        /// is called on this field, all three flags are false and m_nRunEffect is 0. Calling Init
        /// on a local copy leaves the field unchanged.
        /// </summary>
        public static SystemSetting m_SystemSetting;
        public static LuckDrawHotInfo m_LuckDrawHotInfo = new LuckDrawHotInfo();
        /// <summary>
        /// Init replaces this list with a new empty one, and it does the same for the chat,
        /// fashion, treasure and dark-hunt fields that follow.
        /// </summary>
        public static List<UInt16> m_vecFunctionIDs = new List<UInt16>();

        public static CSMsgResponseWorldRand m_WorldRand = new CSMsgResponseWorldRand();

        /// <summary>
        /// The world, army and private channels each have their own ChatInfo, holding a message
        /// list and an unread counter.
        /// </summary>
        public static ChatInfo m_lWorldChatInfo = new ChatInfo();
        public static ChatInfo m_lArmyChatInfo = new ChatInfo();
        public static ChatInfo m_lPrivateChatInfo = new ChatInfo();
        // 时装信息
        public static FashionInfo m_stFashion = new FashionInfo();
        // 当前开启的宝箱
        public static List<byte> m_vecTreasure = new List<byte>();
        // 成就信息
        public static byte[] m_AchevementItemsInfo = new byte[32];
        // 暗金猎场难度信息
        public static List<DarkHunt> m_vecDarkHunt = new List<DarkHunt>();
        // 远征排行榜
        public static S2CMsgGetCrusadeRank_Ret m_cCrusadeRankData = new S2CMsgGetCrusadeRank_Ret();


        /// <summary>
        /// Four ItemShowInfo structs that start with every field 0. Init replaces the array with a
        /// new zeroed one of the same length.
        /// </summary>
        public static ItemShowInfo[] TurnCardItemInfos = new ItemShowInfo[4];
		// 猎人据点
		public static byte m_HunterRefreshTime = 0;
		/// <summary>
		/// Init empties this list in place with Clear, so references held elsewhere see it emptied.
		/// </summary>
		public static List<HunterEctypeInfo> m_HunterEctypeInfo = new List<HunterEctypeInfo>();
        /// <summary>
        /// An array of three references, all null after construction or after Init. Each slot needs
        /// a NomanlandEctypeInfo assigned before its Init or SerializeInfo can be called.
        /// </summary>
        public static NomanlandEctypeInfo[] m_NomanlandEctypeInfo = new NomanlandEctypeInfo[3];
        public static HeroPVPInfo m_PVPInfo = new HeroPVPInfo();
        public static UnionPVPInfo m_UnionPVPInfo = new UnionPVPInfo();
        /// <summary>
        /// Init clears this list in place, along with the two RechargeData dictionaries below.
        /// m_DicChargeInfo, by contrast, is replaced with a new dictionary.
        /// </summary>
        public static List<ActShopInfo> m_ActShopListInfo = new List<ActShopInfo>();

        public static Dictionary<byte, ChargeInfo> m_DicChargeInfo = new Dictionary<byte, ChargeInfo>();

        public static Dictionary<byte, RechargeData> m_DicChargedata = new Dictionary<byte, RechargeData>();

        public static Dictionary<byte, RechargeData> m_DicHeroPackData = new Dictionary<byte, RechargeData>();

        
        // hallsys
        public static bool m_bChatPoint = true;
        /// <summary>
        /// Starts empty and goes back to string.Empty in Init.
        /// </summary>
        public static string m_StoryLineLog = string.Empty;
        public static byte m_BattleReportFlag;
        public static List<CBattleReport> m_PvpRankWarDate = new List<CBattleReport>();
        public static Dictionary<int, HallVoiceInfo> m_VoiceData = new Dictionary<int, HallVoiceInfo>();

        /// <summary>
        /// This has no initializer and Init sets it to null, so readers must handle null until a
        /// UnionInfo is assigned.
        /// </summary>
        public static UnionInfo m_UnionInfo;
        public static List<CGroupPlayerDBData> m_MemberList = new List<CGroupPlayerDBData>();
        public static List<GroupSimpleInfo> m_UnionGroupInfo = new List<GroupSimpleInfo>();
        //当前工会跨服1v1决赛开启的那轮

        public static byte m_unionPvpFinalOpenFlag = 0;

        public static PoolHeroDataDB_PVP s_AccountDB_PVP_Enemy = new PoolHeroDataDB_PVP();

        // 判断远征失败弹窗是否是在战斗中弹出的
        public static GameState m_curGameState = GameState.NotInGame;

        /// <summary>
        /// Init also sets this back to null, so callers check it before reading the temple data.
        /// </summary>
        public static UnionSacredInfo m_UnionSacredInfo;

        /// <summary>
        /// Returns every field it names to its starting value. Scalars become 0, false or empty;
        /// shDialogID becomes -1; m_bChatPoint becomes true; m_uiRankMatchNum becomes 1; and the
        /// two union records become null. Collections are reset in two ways. m_vecBattleRecords,
        /// m_vecSeasonRecords, m_HunterEctypeInfo, m_ActShopListInfo, m_DicChargedata and
        /// m_DicHeroPackData are cleared in place. The other collections are replaced, so old
        /// references to them keep their old contents.
        /// </summary>
        public static void Init()
        {
            isLogin = false;
            m_msgQueue = new MsgRecvQueue();
            g_bIsBigLoginOk = false;
            uID = 0;
            shDialogID = -1;
            m_strName = string.Empty;
            m_ucLevel = 0;
            m_uiExp = 0;
            m_ucCommandLv = 0;
            m_uiCommandExp = 0;
            m_ucVipLv = 0;
            m_HunterLv = 0;
            m_HunterExp = 0;
            m_uiDamond = 0;
            m_uiGold = 0;
            m_ucFatigue = 0;
            m_uiArenaGold = 0;
            m_uiCursadeGold = 0;
            m_uiMedalGold = 0;
            m_iKingMedal = 0;
            m_HunterMoney = 0;
            m_ucVipExp = 0;
            m_usPVPHistoryMaxRank = 0;
            m_nCurRechargeID = 0;
            m_uiHistoryPvpPoint = 0;
            m_ucPVPCount = 0;
            m_uiLastPVPTime = 0;
            m_ucFreeTalkCount = 0;
            m_ucNewMailFlag = 0;
            m_ucHeadID = 0;
            m_ucFrameID = 0;
            m_ucNowOrdinaryMapID = 0;
            m_ucNowEliteMapID = 0;
            m_ucNowOrdinaryEctypeIndex = 0;
            m_ucNowEliteEctypeIndex = 0;
            m_uiGoldFlag = 0;
            m_uiSMCTime = 0;
            m_uiBMCTime = 0;
            m_uiTotalCashAdd = 0;
            m_iTimeZone = 0;
            m_uiBarDiamandNum = 0;
            m_ucPetID = 0;
            m_ucPetLv = 0;
            m_ucRookieStep = 0;
            m_uiCreateTime = 0;
            m_iCreateDayNum = 0;
            m_uiOpenServerTime = 0;
            m_iOpenServerDayNum = 0;
            m_uiCashNum = 0;
            m_uiRankMatchNum = 0;
            m_uiServerTime = 0;
            m_uiGameStartSeverTime = 0;
            m_ucAchieveEctpyePassNum = 0;
            m_uiRankTempValue = 0;
            m_iRankTempNO = 0;
            m_MyOldPVPRank = 0;
            m_CurEnemyRank = 0;
            m_PVPWinUp = false;
            m_PVPWin = false;
            m_uiTurnCardCDServerTime = 0;
            m_uiPVPOldPoint = 0;
            m_GurPVPSelGun = 0;
            m_GurPVPDefGunID = 0;
            m_GurPVPDefPetID = 0;
            m_CurUnionPVPDefPetID = 0;
            m_CurUnionPVPAttGunID = 0;
            m_CurVortexGunID = 0;
            m_CurVortexPetID = 0;
            m_CurFinalAttGunID = 0;
            m_TempSelGun = 0;
            m_PVPMoreHeroGunID = 0;
            m_uiRechargelistVer = 0;
            m_ucRestNum = 0;
            m_ucGetRewardRecord = 0;
            m_iHolidayMoney1 = 0;
            m_iHolidayMoney2 = 0;
            m_ucHolidayFlag1 = 0;
            m_uiHolidayFlag2 = 0;
            m_uiHolidayFlag3 = 0;
            m_uiEquipMoney1 = 0;
            m_uiEquipMoney2 = 0;
            m_bHasGetMonthReward = false;
            m_bHasGetRechargeFirst = false;
            m_bHasBuyGrowFound = false;
            m_bPop7DayAct = false;
            m_ucGroupBattleReportFlag = 0;
            m_bLoseFlag = false;
            // This overrides the earlier m_uiRankMatchNum = 0 in this method, so the value after
            // Init is 1, not 0.
            m_uiRankMatchNum = 1;
            m_ucRankMatchFlag = 0;
            m_ucRankMatch = 0;
            m_BagData = new Dictionary<int, int>();
            // A zero-length array rather than null, so a loop over achievesInfo after Init runs
            // zero times instead of throwing.
            achievesInfo = new AchievesInfo[0];
            m_vecTasks = new Dictionary<int, SystemData.TaskInfo>();
            dragonInfos = new Dictionary<int, DragonInfo>();
            // GetHeroInfoById and GetEquipIntensifyMinLv read this dictionary, so after Init both
            // treat every hero as absent.
            m_heroInfos = new Dictionary<int, HeroKeyInfo>();
            m_PVPMatchInfo = new PVPMatchInfo();
            m_vecBattleRecords.Clear();
            m_vecSeasonRecords.Clear();
            m_heroeq = new HeroEq();
            m_heroUp = new HeroLU();
            m_bagUp = new BagLU();
            m_LuckDrawHotInfo = new LuckDrawHotInfo();
            m_vecFunctionIDs = new List<UInt16>();
            m_WorldRand = new CSMsgResponseWorldRand();
            m_lWorldChatInfo = new ChatInfo();
            m_lArmyChatInfo = new ChatInfo();
            m_lPrivateChatInfo = new ChatInfo();
            m_stFashion = new FashionInfo();
            m_vecTreasure = new List<byte>();
            // A fresh array of 32 zero bytes, the same size as the initializer's.
            m_AchevementItemsInfo = new byte[32];
            m_vecDarkHunt = new List<DarkHunt>();
            m_cCrusadeRankData = new S2CMsgGetCrusadeRank_Ret();
            m_DicChargeInfo = new Dictionary<byte, ChargeInfo>();
            m_HunterRefreshTime = 0;
            m_HunterEctypeInfo.Clear();
            TurnCardItemInfos = new ItemShowInfo[4];
            m_NomanlandEctypeInfo = new NomanlandEctypeInfo[3];
            m_PVPInfo = new HeroPVPInfo();
            m_UnionPVPInfo = new UnionPVPInfo();
            m_ActShopListInfo.Clear();
            m_DicChargedata.Clear();
            m_DicHeroPackData.Clear();
            m_bChatPoint = true;
            m_StoryLineLog = string.Empty;
            m_BattleReportFlag = 0;
            m_PvpRankWarDate = new List<CBattleReport>();
            m_VoiceData = new Dictionary<int, HallVoiceInfo>();
            m_UnionInfo = null;
            m_MemberList = new List<CGroupPlayerDBData>();
            m_UnionGroupInfo = new List<GroupSimpleInfo>();
            m_curGameState = GameState.NotInGame;
            m_unionPvpFinalOpenFlag = 0;
            m_UnionSacredInfo = null;
            m_ucShareFlag = 0;
        }

        /// <summary>
        /// Finds the hero by the full int id and returns the smallest entry in its
        /// m_heroEquipIntensify list, or 0 when the hero is absent. For example, with the five
        /// entries [3, 1, 5, 2, 4], the scan lowers minLevel from int.MaxValue to 3 and then to 1,
        /// and returns 1. An empty list never lowers minLevel, so int.MaxValue is returned.
        /// </summary>
        public static int GetEquipIntensifyMinLv(int heroid)
        {
            if (!m_heroInfos.ContainsKey(heroid))
            {
                return 0;
            }
            // ToArray copies the list, so the loop scans a snapshot that later changes to the list
            // cannot affect.
            int[] intensifyLevels = m_heroInfos[heroid].m_heroEquipIntensify.ToArray();
            int minLevel = int.MaxValue;
            for (int i = 0; i < intensifyLevels.Length; ++i)
            {
                if (minLevel > intensifyLevels[i])
                {
                    minLevel = intensifyLevels[i];
                }
            }
            return minLevel;
        }

        /// <summary>
        /// Returns the stored HeroKeyInfo reference, so changes made through it update the cached
        /// hero, or returns null when there is no entry.
        /// </summary>
        public static HeroKeyInfo GetHeroInfoById(int heroid)
        {
            // Casting to byte keeps only the low 8 bits in the default unchecked context: 3 looks
            // up key 3, 259 also looks up key 3, and -1 looks up key 255. GetEquipIntensifyMinLv
            // does not apply this cast.
            int key = (byte)heroid;
            if (!m_heroInfos.ContainsKey(key))
            {
                return null;
            }
            return m_heroInfos[key];
        }

        /// <summary>
        /// Value type, so entries read from m_vecDarkHunt by index are copies, and an edit must be
        /// assigned back into the list.
        /// </summary>
        public struct DarkHunt
        { 
            public byte ucFlag;
            public uint uiEctypeID;
        }
        /// <summary>
        /// 装备上下阵
        /// </summary>
        public struct HeroEq
        { 
            //0:锁定0:佩戴SUCC01:卸下SUCC2:佩戴FAIL 英雄身上不存在此类型装备 3:卸下FAIL 无此装备 4:等级不足5:已经佩戴
            public int m_ucRet;
            //英雄ID 
            public int m_ucHeroID;
            // 装备类型
            public int m_ucIndex;
        }
        /// <summary>
        /// 英雄上下阵
        /// </summary>
        public struct HeroLU
        { 
            // 0上阵 1 下阵
            public int m_ucType;
            public int m_ucHeroID;
            // 0ok 1 needVip 2 前阵人数已满 3前阵无该英雄 4后阵人数已满 
            //5 后阵无该英雄 -6等级不足
            public int m_ucRet;
        }
        /// <summary>
        /// 背包上下锁
        /// </summary>
        public struct BagLU
        { 
            // 0锁定 1解锁
            public int m_ucHeroID;
            public int m_usBaseNum;
            // 0成功1无该背包装备
            public int m_ucRet;
        }

        /// <summary>
        /// A reference type, unlike the small result structs above, so entries in dragonInfos can
        /// be edited in place.
        /// </summary>
        public class DragonInfo
        {
            public int m_ucDragonID;
            public int m_ucDragonLevel;
            public int m_ucDragonExp;
            public int m_ucFeedCount;
            public int m_ucSkillLevel;
        }

        public class Castles
        { 
            public int ucLevel;
            public int ucIsAttack;
            public String strName = string.Empty;
        }
        /// <summary>
        /// m_BuyCnt has no initializer, so it is null until something assigns a list.
        /// </summary>
        public class ActShopInfo
        {
            public byte m_ucShopID;
            public List<UInt16> m_BuyCnt;
        }
        public class HeroInfo_Simple
        {
            public int m_heroID;
            public int m_heroLevel;
            public int m_heroQuality;
            public int m_heroStage; // 精灵碎片

            /// <summary>
            /// Ignores ucHeroVersion and performs the same four reads as SerializeSimple, so both
            /// entry points consume the same part of the packet.
            /// </summary>
            public void SerializePVP(Packet pack, byte ucHeroVersion)
            {
                SerializeSimple(pack);
            }
            /// <summary>
            /// Four byte reads, in the order id, level, quality and stage, each widened to int, so
            /// every field ends up between 0 and 255.
            /// </summary>
            public void SerializeSimple(Packet pack)
            {
                m_heroID = pack.GetByte();
                m_heroLevel = pack.GetByte();
                m_heroQuality = pack.GetByte();
                m_heroStage = pack.GetByte();
            }
        }
        public struct AchievesInfo
        {
            public int ucIndex;
            public int ucIsReceive;
            public int uiNowNum;
            /// <summary>
            /// The constructor sets all three fields. A default AchievesInfo, such as one in a new
            /// array, has all three at 0.
            /// </summary>
            public AchievesInfo(int index, int receive,int nowNum)
            {
                ucIndex = index;
                ucIsReceive = receive;
                uiNowNum = nowNum;            
            }
        }
        public class HeroPVPInfo
        {
            public UInt16 usRank;
            public UInt32 uiPvpPoint;
            public UInt32 uiLastWeekPvpPoint;
            public byte ucRestNum;
            /// <summary>
            /// Each instance gets its own five-byte defence array, all zeros at construction.
            /// </summary>
            public byte[] ucDefHero = new byte[5];
        }
        public class NomanlandEctypeInfo
        {
            public uint m_uiEctypeId;
            public byte m_ucAddValueID;
            public uint m_uiScore;

            /// <summary>
            /// Zeroes all three fields. It does not allocate the object, so the array slot must
            /// already hold an instance.
            /// </summary>
            public void Init()
            {
                m_uiEctypeId = 0;
                m_ucAddValueID = 0;
                m_uiScore = 0;
            }

            /// <summary>
            /// Reads the ectype id, the add-value id and the score in that order, so the sender
            /// must write them in the same order.
            /// </summary>
            public void SerializeInfo(Packet pack)
            {
                m_uiEctypeId = pack.GetUInt();
                m_ucAddValueID = pack.GetByte();
                m_uiScore = pack.GetUInt();
            }
        }
        public class UnionPVPInfo
        {
            public byte m_ucGunID;
            public byte m_ucPetID;
            public uint m_uiBasePoint; 
            public byte m_ucBattleNum;
            public byte m_ucBattleBuyNum;
            public int m_iExtraPoint; 
            public uint m_uiTotalPoint;
            /// <summary>
            /// Each instance has its own 18-byte defence array, independent of HeroPVPInfo's
            /// five-byte array.
            /// </summary>
            public byte[] ucDefHero = new byte[18];
        }
        /// <summary>
        /// The three List&lt;int&gt; fields have no initializer, so they are null until Init or
        /// SerializePVP assigns them. m_ucRelationLevel and m_vecCheatSkill are allocated at
        /// construction.
        /// </summary>
        public class HeroKeyInfo
        {
            public int m_heroID;
            public int m_heroLevel;
            public int m_heroExp;
            public int m_heroQuality;
            public int m_heroStage;
            public int m_heroEquips;

            // 技能列表
            public List<int> m_heroSkills;
            // 芯片列表
            public List<int> m_heroEquipIntensify;
            // 觉醒
            public List<int> m_heroAwakes;

            public uint m_uiSkillID;
            public int m_uiBossTowerHurtHP;
            public byte[] m_ucRelationLevel = new byte[3];
            public List<byte> m_vecCheatSkill = new List<byte>();
            public byte m_ucCheatOrder;

            /// <summary>
            /// Resets every field except m_uiSkillID to zero or to a new empty collection.
            /// SerializePVP only appends to m_vecCheatSkill, so running Init before each read keeps
            /// that list at Hero_CHEATSNUM entries.
            /// </summary>
            public void Init()
            {
                m_heroID = 0;
                m_heroLevel = 0;
                m_heroExp = 0;
                m_heroQuality = 0;
                m_heroStage = 0;
                m_heroEquips = 0;
                m_heroSkills = new List<int>();
                m_heroEquipIntensify = new List<int>();
                m_heroAwakes = new List<int>();
                m_uiBossTowerHurtHP = 0;
                m_ucRelationLevel = new byte[3];
                m_vecCheatSkill = new List<byte>();
                m_ucCheatOrder = 0;
            }

            /// <summary>
            /// Reads a hero's fixed record. It first reads six scalars, then MAX_GRID_NUM intensify
            /// bytes, MAX_SKILL_NUM skill bytes, MAX_RELATION_COUNT relation bytes and
            /// Hero_CHEATSNUM cheat bytes, then one order byte. With the default counts that is 5 +
            /// 4 + 3 + 18 = 30 bytes between the scalars and the final byte. The intensify and
            /// skill lists are rebuilt, and the relation array is overwritten in place.
            /// </summary>
            public void SerializePVP(Packet pack)
            {
                m_heroID = pack.GetByte();
                m_heroLevel = pack.GetByte();
                // Experience arrives as a uint and is cast to int. In the default unchecked
                // context a value above int.MaxValue turns negative; for example, 4294967295
                // becomes -1.
                m_heroExp = (int)pack.GetUInt();
                m_heroQuality = pack.GetByte();
                m_heroStage = pack.GetByte();
                m_heroEquips = pack.GetByte();

                // 芯片列表
                int heroEquipNum = MAX_GRID_NUM;
                // A new list on each call, so a reference to the previous m_heroEquipIntensify
                // keeps its old levels.
                m_heroEquipIntensify = new List<int>();
                for (int i = 0; i < heroEquipNum; ++i)
                {
                    int intensifyLevel = pack.GetByte();
                    m_heroEquipIntensify.Add(intensifyLevel);
                }

                // 技能列表
                int heroSkillNum = MAX_SKILL_NUM;
                m_heroSkills = new List<int>();
                for (int i = 0; i < heroSkillNum; ++i)
                {
                    int skillLevel = pack.GetByte();
                    m_heroSkills.Add(skillLevel);
                }

                // Writes into the array created at construction or by Init, which has three
                // elements.
                for (int i = 0; i < MAX_RELATION_COUNT; i++)
                {
                    m_ucRelationLevel[i] = pack.GetByte();
                }

                for (int i = 0; i < Hero_CHEATSNUM; i++)
                {
                    byte ucValue = pack.GetByte();
                    // This appends rather than replacing entries, so a second call on the same
                    // object without Init leaves 36 entries.
                    m_vecCheatSkill.Add(ucValue);
                }
                m_ucCheatOrder = pack.GetByte();
            }
        }

        public class PlayerActivityRankInfo
        {
            public UInt32 m_uiAccountID;
            public String m_strName;
            public byte m_ucHeadID;
            public byte m_ucFrameID;
            public byte m_ucLevel;
            public byte m_ucIsVip;
            public UInt32 m_uiValue;
            /// <summary>
            /// Reads seven values in this order, including the name string, so the whole entry must
            /// be present in the packet.
            /// </summary>
            public void Serialize(Packet pack)
            {
                m_uiAccountID = pack.GetUInt();
                m_strName = pack.GetString();
                m_ucHeadID = pack.GetByte();
                m_ucFrameID = pack.GetByte();
                m_ucLevel = pack.GetByte();
                m_ucIsVip = pack.GetByte();
                m_uiValue = pack.GetUInt();
            }
        }

        public class RechargeData
        {
            public byte m_ucChargeID;
            public byte m_ucReChargeCount;
            public uint m_uiExpiredTime;

            /// <summary>
            /// Reads the charge id, count and expiry time in order; no other field is touched.
            /// </summary>
            public void Serialize(Packet pack)
            {
                m_ucChargeID = pack.GetByte();
                m_ucReChargeCount = pack.GetByte();
                m_uiExpiredTime = pack.GetUInt();
            }
        }
		public class ChargeInfo
		{
			public byte m_ucChargeID;
			public byte m_ucType;
			public byte m_ucIndex;
			public uint m_uiStartDate;
			public uint m_uiEndDate;
			public byte m_ucDuration;
			public byte m_ucLvMin;
			public byte m_ucLvMax;
			public int m_iCash;
			public int m_iBase;
			public int m_iExtra;
			public byte m_ucDoubleFlag;
			public byte m_ucRecommend;
			/// <summary>
			/// Serialize does not read this field, so it keeps whatever was assigned elsewhere, 0
			/// by default.
			/// </summary>
			public byte m_ucNeedLevel;
			public uint m_uiFirstItemID;
			public uint m_uiFirstItemNum;
			public byte m_ucBuyNum;
			public uint m_uiVipExp;
			public uint m_uiPoint;
			public byte m_ucNum;
			public byte m_ucTabID;
			/// <summary>
			/// Serialize adds to this dictionary without clearing it first, so reusing a ChargeInfo
			/// for a second record merges the item lists.
			/// </summary>
			public Dictionary<uint, uint> m_ItemList = new Dictionary<uint, uint>();
			public string m_Commodity = string.Empty;
            /// <summary>
            /// Serialize does not fill this string, so it stays empty unless set elsewhere.
            /// </summary>
            public string m_strMoneyShow = string.Empty;

			/// <summary>
			/// Reads in wire order, which differs from the declaration order. The tab id comes
			/// third, and the first-item id and count come after the VIP experience and point
			/// values. Then come m_ucNum pairs of two uints each, and finally the commodity string.
			/// </summary>
			public void Serialize(Packet pack)
			{
				this.m_ucChargeID = pack.GetByte();
				this.m_ucType = pack.GetByte();
				this.m_ucTabID = pack.GetByte();
				this.m_ucIndex = pack.GetByte();
				this.m_uiStartDate = pack.GetUInt();
				this.m_uiEndDate = pack.GetUInt();
				this.m_ucDuration = pack.GetByte();
				this.m_ucLvMin = pack.GetByte();
				this.m_ucLvMax = pack.GetByte();
				this.m_iCash = pack.GetInt();
				this.m_iBase = pack.GetInt();
				this.m_iExtra = pack.GetInt();
				this.m_ucDoubleFlag = pack.GetByte();
				this.m_ucRecommend = pack.GetByte();
				this.m_ucBuyNum = pack.GetByte();
				this.m_uiVipExp = pack.GetUInt();
				this.m_uiPoint = pack.GetUInt();
				this.m_uiFirstItemID = pack.GetUInt();
				this.m_uiFirstItemNum = pack.GetUInt();
				this.m_ucNum = pack.GetByte();
				// m_ucNum is a byte, so at most 255 pairs are read, and a count of 0 goes straight
				// to the commodity string.
				for (int i = 0; i < (int)this.m_ucNum; i++)
				{
					uint key = pack.GetUInt();
					uint value = pack.GetUInt();
					// The check stops Add from throwing on a repeated key. Both uints were already
					// read, so the packet position stays right. With keys 7 and 7, only the first
					// value is kept.
					if (!this.m_ItemList.ContainsKey(key))
					{
						this.m_ItemList.Add(key, value);
					}
				}
				this.m_Commodity = pack.GetString();
			}
			/// <summary>
			/// Numbering starts at 1 and runs S = 1, A = 2, B = 3, so the default value 0 matches
			/// no named member.
			/// </summary>
			public enum enumChargeCardIndex
			{
				eCCI_S = 1,
				eCCI_A,
				eCCI_B
			}
		}

        public class BattleRecordHeroClient
        {
            public byte m_ucHeroID;
            public byte m_ucLevel;

            /// <summary>
            /// Two byte reads per hero. LadderBattleRecordClient calls this once for each counted
            /// entry.
            /// </summary>
            public void SerializeInfo(Packet pack)
            {
                m_ucHeroID = pack.GetByte();
                m_ucLevel = pack.GetByte();
            }
        }

        public class LadderSeasonRecordClient
        {
            public ushort m_usSeasonNo;
            public byte m_ucBestRankPoolIndex;
            /// <summary>
            /// Reads a ushort season number and then one byte, in that order.
            /// </summary>
            public void UnSerialize(Packet pack)
            {
                m_usSeasonNo = pack.GetUShort();
                m_ucBestRankPoolIndex = pack.GetByte();
            }
        }

        public class LadderBattleRecordClient
        {
            public UInt32 m_uiRecordID;
            public byte m_ucBattleType;
            public byte m_ucRes;
            public byte m_bRevenge;
            public UInt32 m_uiAccountID;
            public String m_szName;
            public byte m_ucHeadID;
            public byte m_ucFrameID;
            public byte m_ucLevel;
            public List<BattleRecordHeroClient> m_vecHeros = new List<BattleRecordHeroClient>();
            public UInt32 m_uiPower;
            public List<BattleRecordHeroClient> m_vecSelfHeros = new List<BattleRecordHeroClient>();
            public UInt32 m_uiSelfPower;
            public UInt32 m_uiTime;

            /// <summary>
            /// Reads the header, then a ushort-counted list of opponent heroes and their power,
            /// then a second ushort-counted list of the player's own heroes and power, then the
            /// time. Both lists are appended to and never cleared, so each call should run on a
            /// fresh object.
            /// </summary>
            public void UnSerialize(Packet pack)
            {
                m_uiRecordID = pack.GetUInt();
                m_ucBattleType = pack.GetByte();
                m_ucRes = pack.GetByte();
                m_bRevenge = pack.GetByte();
                m_uiAccountID = pack.GetUInt();
                m_szName = pack.GetString();
                m_ucHeadID = pack.GetByte();
                m_ucFrameID = pack.GetByte();
                m_ucLevel = pack.GetByte();
                UInt16 usHeroCount = pack.GetUShort();
                // The loop variable is a UInt16, like the count, so it covers every count from 0
                // to 65535; a count of 0 reads no hero entries.
                for (UInt16 i = 0; i < usHeroCount; ++i)
                {
                    BattleRecordHeroClient rd = new BattleRecordHeroClient();
                    rd.SerializeInfo(pack);
                    m_vecHeros.Add(rd);
                }
                m_uiPower = pack.GetUInt();
                usHeroCount = pack.GetUShort();
                for (UInt16 i = 0; i < usHeroCount; ++i)
                {
                    BattleRecordHeroClient rd = new BattleRecordHeroClient();
                    rd.SerializeInfo(pack);
                    m_vecSelfHeros.Add(rd);
                }
                m_uiSelfPower = pack.GetUInt();
                m_uiTime = pack.GetUInt();
            }
        }

        public class STExaminerInfo
        {
            public UInt32 m_uiExaminerID;
            public String m_szName;
            public byte m_ucHeadID;
            public byte m_ucFrameID;
            public byte m_ucLevel;
            public UInt32 m_uiPower;
            public byte m_ucPass;

            /// <summary>
            /// Seven reads in fixed order, two of them strings. No list is involved, so a second
            /// call on the same object simply overwrites every field.
            /// </summary>
            public void UnSerialize(Packet pack)
            {
                m_uiExaminerID = pack.GetUInt();
                m_szName = pack.GetString();
                m_ucHeadID = pack.GetByte();
                m_ucFrameID = pack.GetByte();
                m_ucLevel = pack.GetByte();
                m_uiPower = pack.GetUInt();
                m_ucPass = pack.GetByte();
            }
        }

        /// <summary>
        /// No reader is defined for this class, so its fields are filled by direct assignment.
        /// </summary>
        public class PlayerHeadInfo
        {
            public UInt32 m_uiAccountID;
            public String m_szName;
            public int m_ucLevel;
            public int m_ucHeadID;
            public int m_ucFrameID;
            public UInt32 m_uiGuildID;
            public String m_szGuildName;
        }

        /// <summary>
        /// Has three readers with different layouts (Serialize, UnSerialize and UnSerialize_Fame).
        /// Each must be matched to the packet that was actually sent, and any field a reader skips
        /// keeps its previous value.
        /// </summary>
        public class PlayerRankInfo
        {
            public UInt32 m_uiAccountID;
            public String m_strName;
            public byte m_ucHeadID;
            public byte m_ucFrameID;
            public byte m_ucLevel;
            public byte m_ucVipLv;
            public UInt32 m_uiGuildID;
            public UInt32 m_uiVal;
            public UInt32 m_uiPower;
            public byte m_ucHeroID;
            public byte m_ucFashionID;
            public UInt32 m_uiKudoCnt;
            public String m_strFameSign;
            public String m_strGroupName;
            public byte m_ucLadderRank;
            public UInt32 m_uiLadderScore;
            public byte m_ucLadderRankIndex;
            public byte m_ucHeroCount;
            public UInt32 m_uiRankInPool;
            public List<HeroInfo_Simple> m_astHeroes = new List<HeroInfo_Simple>();

            /// <summary>
            /// Clears m_astHeroes first, so the object can be reused. Unlike the other two readers,
            /// it reads power and stores the ladder value in m_ucLadderRankIndex.
            /// </summary>
            public void Serialize(Packet pack)
            {
                m_astHeroes.Clear();
                m_uiAccountID = pack.GetUInt();
                m_strName = pack.GetString();
                m_ucHeadID = pack.GetByte();
                m_ucFrameID = pack.GetByte();
                m_ucLevel = pack.GetByte();
                m_ucVipLv = pack.GetByte();
                m_uiGuildID = pack.GetUInt();
                m_uiVal = pack.GetUInt();
                m_uiPower = pack.GetUInt();
                m_strGroupName = pack.GetString();
                m_ucLadderRankIndex = pack.GetByte();
                m_uiLadderScore = pack.GetUInt();
                m_ucHeroCount = pack.GetByte();
                // The hero count is a byte, so there are between 0 and 255 heroes, each taking
                // four byte reads through SerializeSimple.
                for (int i = 0; i < m_ucHeroCount; ++i)
                {
                    HeroInfo_Simple hero = new HeroInfo_Simple();
                    hero.SerializeSimple(pack);
                    m_astHeroes.Add(hero);
                }
                m_uiRankInPool = pack.GetUInt();
            }

            /// <summary>
            /// Reads no power and no hero list, and it stores the ladder byte in m_ucLadderRank
            /// rather than m_ucLadderRankIndex.
            /// </summary>
            public void UnSerialize(Packet pack)
            {
                m_uiAccountID = pack.GetUInt();
                m_strName = pack.GetString();
                m_ucHeadID = pack.GetByte();
                m_ucFrameID = pack.GetByte();
                m_ucLevel = pack.GetByte();
                m_ucVipLv = pack.GetByte();
                m_uiGuildID = pack.GetUInt();
                m_uiVal = pack.GetUInt();
                m_strGroupName = pack.GetString();
                m_ucLadderRank = pack.GetByte();
                m_uiLadderScore = pack.GetUInt();
            }

            /// <summary>
            /// Adds hero id, fashion id, kudos count and fame sign between the value and the group
            /// name, then ends with the ladder rank and score.
            /// </summary>
            public void UnSerialize_Fame(Packet pack)
            {
                m_uiAccountID = pack.GetUInt();
                m_strName = pack.GetString();
                m_ucHeadID = pack.GetByte();
                m_ucFrameID = pack.GetByte();
                m_ucLevel = pack.GetByte();
                m_ucVipLv = pack.GetByte();
                m_uiGuildID = pack.GetUInt();
                m_uiVal = pack.GetUInt();
                m_ucHeroID = pack.GetByte();
                m_ucFashionID = pack.GetByte();
                m_uiKudoCnt = pack.GetUInt();
                m_strFameSign = pack.GetString();
                m_strGroupName = pack.GetString();
                m_ucLadderRank = pack.GetByte();
                m_uiLadderScore = pack.GetUInt();
            }
        }

        public class PlayerRankHero
        {
            public byte m_ucHeroID;
            public byte m_ucLevel;
            public byte m_ucQuality;
            public byte m_ucStage;

            /// <summary>
            /// Same four-byte order as HeroInfo_Simple.SerializeSimple, but the values stay bytes
            /// instead of being widened to int.
            /// </summary>
            public void UnSerialize(Packet pack)
            {
                m_ucHeroID = pack.GetByte();
                m_ucLevel = pack.GetByte();
                m_ucQuality = pack.GetByte();
                m_ucStage = pack.GetByte();
            }
        }


		public struct ItemShowInfo
		{
			public int itemId;
			public int itemNum;
			public int itemMin;
			public int itemMax;
		}

        /// <summary>
        /// A struct assigned to m_PVPMatchInfo, so field writes must go through the static field
        /// itself to stick.
        /// </summary>
        public struct PVPMatchInfo
        {
            public UInt16 m_usSeasonNo;
            public UInt32 m_uiScore;
            public byte m_ucLadderIndex;
            public byte m_ucHistoryLadderIndex;
            public UInt32 m_uiRank;
            public UInt32 m_uiTotalBattleNum;
            public UInt32 m_uiWinNum;
            public UInt32 m_uiWinStreakNum;
            public UInt32 m_uiScoreTemp;
            public byte m_ucLadderIndexTemp;
            public UInt32 m_uiRankTemp;
            public byte m_uiFirstWinDaily;
        }

        public struct SystemSetting
        {
            public bool m_bPlayMusic;
            public bool m_bPlaySound;
            public bool m_bPushMsg;
            public int m_nRunEffect;

            /// <summary>
            /// Default settings: music, sound and push all on, and run effect 3. Until this is
            /// called the struct holds false, false, false and 0.
            /// </summary>
            public void Init()
            {
                m_bPlayMusic = true;
                m_bPlaySound = true;
                m_bPushMsg = true;
                m_nRunEffect = 3;
            }
        }
        public class FashionInfo
        {
            public byte m_ucFashionID;
            public UInt32 m_uiHaveFashion;
            public byte[] m_vecAura;
            public UInt16[] m_vecRandAttr;
            // 保存上次的数据,用于提交洗炼时切换数据
            public Int16[] m_vecLastRandAttr;

            /// <summary>
            /// Reads the fashion id, the m_uiHaveFashion uint and four ushort attributes. m_vecAura
            /// and m_vecLastRandAttr are not filled here.
            /// </summary>
            public void Serialize(Packet pack)
            {
                m_ucFashionID = pack.GetByte();
                m_uiHaveFashion = pack.GetUInt();

                int randAttrNum = 4;
                // A new array on each call, so anything still holding the previous m_vecRandAttr
                // keeps the old four values.
                m_vecRandAttr = new UInt16[randAttrNum];
                for (int i = 0; i < randAttrNum; ++i)
                {
                    m_vecRandAttr[i] = pack.GetUShort();
                }
            }
        }
        public class ChatMesasge

        {
            public UInt32 m_iSrcServerID;
            public byte m_ucSrcLvl;
            public byte m_ucSrcVIP;
            public byte m_ucFlag1; // reserved
            public byte m_ucFlag2;
            public UInt32 m_uiTalkID;
            public UInt32 m_uiSrcAccountID;
            public String m_szSrcName;
            public UInt16 m_usContentLen;
            public String m_szContent;
            public String m_Time;
            public byte m_ucIsVoice;
            public UInt32 m_uiUnionID;
            public string m_unionName;
        }

        public class ChatInfo

        {
            /// <summary>
            /// This unread counter is stored separately, and nothing shown updates it from the
            /// message list.
            /// </summary>
            public UInt16 m_unReadChatMsgNum;
            public List<ChatMesasge> m_ChatMsg = new List<ChatMesasge>();
        }

        public class HunterEctypeInfo
        {
            public uint uiEctypeId;
            public uint uiRewardIndex;
        }

        //活动商店英雄抽奖热度信息
        public class LuckDrawHotInfo
        {
            public UInt16 m_usSoulNum; //抽卡消发神队魂数量
            public UInt32 m_uiOneMoneyType; //单抽 消耗货币类型 对应AccountData
            public UInt32 m_uiOneMoneyNum;//单抽 消耗货币数量
            public UInt32 m_uiTenMoneyType;//十连抽 消耗货币类型 对应AccountData
            public UInt32 m_uiTenMoneyNum;//十连抽 消耗货币数量
            public List<UInt32> m_vecHeros = new List<UInt32>();//英雄热度数据 heroID，抽取英雄次数
            public List<UInt32> m_vecSouls = new List<UInt32>();//神队之魂热度数据 itemID，抽取次数
        }
		public class HallVoiceInfo
		{
			public uint m_uiVoiceSize;
			/// <summary>
			/// m_uiVoiceSize is its own field, not taken from the array's Length, so the two can
			/// differ.
			/// </summary>
			public byte[] m_szVoiceData;
		}

        public class UnionInfo
        {
            public UInt32 m_usID;
            public byte m_ucLevel;
            public byte m_ucIcon;
            public UInt32 m_uiExp;
            // 当前成员数
            public UInt16 m_usMemNum;
            // 最大成员数
            public UInt16 m_usMaxMemNum;
            // 进度
            public UInt16 m_usProgress;
            /// <summary>
            /// Stored as a 32-bit value, alongside the member counts and progress fields declared
            /// around it.
            /// </summary>
            public UInt32 m_uiBitFlag;
            // 帮派名字
            public String m_szName;
            // 宣言
            public String m_szNotice;
            // 简介
            public String m_szDeclare;
            // 会长名字
            public String m_szCmderName;
            public byte m_ucJob;
            // 个人排名
            public UInt32 m_uiContribution;
            // 战力
            public UInt32 m_uiBattlePoint;
            // 工会排名
            public UInt16 m_usRank;
        }
        //工会神殿信息
        public class UnionSacredInfo
        {
            public uint m_uiNo;
            public uint m_uiExp;
            /// <summary>
            /// A new temple record starts at level 1, not 0, while the number and experience start
            /// at 0.
            /// </summary>
            public byte m_ucLevel = 1;
            /// <summary>
            /// Maps boss skill id to skill level. A new instance starts empty.
            /// </summary>
            public Dictionary<int, int> m_BossSkillIfo = new Dictionary<int, int>();//key:skillid , value:skilllv
            public List<GroupBossNews> m_FeedNews = new List<GroupBossNews>();
        }
	}
}
