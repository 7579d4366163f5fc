/*
 * Keeps the client's player and session state in static fields that every part of the program
 * reads and writes, and defines the nested record types that fill themselves from server packets.
 * Each packet reader pulls values from a Packet one by one in a fixed order, so that order must
 * match the sender's layout exactly. Init returns the shared state to its defaults: it replaces
 * most collections with new instances, but clears a few in place, so references held elsewhere to
 * those few stay valid. GetEquipIntensifyMinLv and GetHeroInfoById read the m_heroInfos table that
 * Init empties.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace UnitySystemConf
{
    // pc端使用的数据.
    public class SystemData
    {
        /// <summary>
        /// Starts at -1, and Init restores -1 rather than 0.
        /// </summary>
        public static short shDialogID = -1;

        /// <summary>
        /// Together with MAX_GRID_NUM, MAX_SKILL_NUM and Hero_CHEATSNUM, this sets how many bytes
        /// HeroKeyInfo.SerializePVP reads for each list. These are mutable statics, so changing one
        /// changes the packet layout the client expects.
        /// </summary>
        public static int MAX_RELATION_COUNT = 3;
        public static int MAX_AURA_NUM = 4;
        public static int MAX_GRID_NUM = 5;
        public static int MAX_SKILL_NUM = 4;
		
		public static byte HERO_VERSION = 1;
		public static byte SHOW_VERSION = 2;
		/// <summary>
		/// Sets how many cheat-skill bytes HeroKeyInfo.SerializePVP reads for each hero: 18 by
		/// default.
		/// </summary>
		public static byte Hero_CHEATSNUM = 18;
        
        
        /// <summary>
        /// Init resets both login flags to false.
        /// </summary>
        public static bool isLogin = false;
        public static bool g_bIsBigLoginOk = false;
        
        /// <summary>
        /// 消息队列
        /// </summary>
        public static MsgRecvQueue m_msgQueue = new MsgRecvQueue();

        /// <summary>
        /// Puts the shared state back to defaults, field by field. It leaves these fields
        /// untouched: m_iUnionMoney, m_SystemSetting, m_uiLimitFlag, m_uiHolidayCash, m_usCashFlag,
        /// the NoManLand counters, m_ucGroupBattleMultiple, m_uiBasePoint, m_iExtraPoint,
        /// m_bPVPMoreHeroGetRew and s_AccountDB_PVP_Enemy, so they keep their earlier values.
        /// </summary>
        public static void Init()
        {
            SystemData.isLogin = false;
            // A new queue replaces the old one, so messages still waiting in the old instance can
            // no longer be reached through this field.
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

            // This second assignment wins, so after Init m_uiRankMatchNum is 1, not the 0 set a
            // few lines above.
            m_uiRankMatchNum = 1;
            m_ucRankMatchFlag = 0;
            m_ucRankMatch = 0;
            // m_BagData has no field initializer, so it stays null until Init runs at least once.
            m_BagData = new Dictionary<int, int>();
            // A zero-length array rather than null, so loops over achievesInfo simply do nothing
            // after a reset.
            achievesInfo = new AchievesInfo[0];
            m_vecTasks = new Dictionary<int, SystemData.TaskInfo>();
            dragonInfos = new Dictionary<int, SystemData.DragonInfo>();
            m_heroInfos = new Dictionary<int, HeroKeyInfo>();
            m_PVPMatchInfo = new PVPMatchInfo();
            // Cleared in place instead of replaced, so any code holding this list object sees it
            // empty.
            m_vecBattleRecords.Clear();
            m_vecSeasonRecords.Clear();
            m_heroeq = new HeroEq();
            m_heroUp = new HeroLU();
            m_bagUp = new BagLU();
            m_LuckDrawHotInfo = new LuckDrawHotInfo();
            m_vecFunctionIDs = new List<ushort>();
            m_WorldRand = new CSMsgResponseWorldRand();

            m_lWorldChatInfo = new ChatInfo();
            m_lArmyChatInfo = new ChatInfo();
            m_lPrivateChatInfo = new ChatInfo();
            m_stFashion = new FashionInfo();
            m_vecTreasure = new List<byte>();
            // Thirty-two zero bytes.
            m_AchevementItemsInfo = new byte[32];
            m_vecDarkHunt = new List<DarkHunt>();
            m_cCrusadeRankData = new S2CMsgGetCrusadeRank_Ret();
            m_DicChargeInfo = new Dictionary<byte, ChargeInfo>();
            m_HunterRefreshTime = 0;

            // Also cleared in place, as are m_ActShopListInfo, m_DicChargedata and
            // m_DicHeroPackData below.
            m_HunterEctypeInfo.Clear();
            // ItemShowInfo is a struct, so the four slots hold zeroed values, not nulls.
            TurnCardItemInfos = new ItemShowInfo[4];

            // NomanlandEctypeInfo is a class, so the three slots are null until each is created.
            // Calling Init or SerializeInfo on a slot needs a new instance there first.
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
            // The union record is null after a reset, so readers must check for null before use;
            // m_UnionSacredInfo below works the same way.
            m_UnionInfo = null;
            m_MemberList = new List<CGroupPlayerDBData>();
            m_UnionGroupInfo = new List<GroupSimpleInfo>();
            // Marks the session as out of game.
            m_curGameState = GameState.NotInGame;
            m_unionPvpFinalOpenFlag = 0;
            m_UnionSacredInfo = null;
            m_ucShareFlag = 0;
        }

        public static uint uID;
        public static string m_strName;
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
        /// <summary>
        /// Init never resets this field.
        /// </summary>
        public static int m_iUnionMoney;
        public static int m_ucVipExp;
        public static ushort m_usPVPHistoryMaxRank;
        public static uint m_uiHistoryPvpPoint;
        public static int m_ucPVPCount;
        public static uint m_uiLastPVPTime;
        public static int m_ucFreeTalkCount;
        public static int m_ucNewMailFlag;

        public static byte m_ucHeadID;
        public static byte m_ucFrameID;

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

        // 本服开服时间.
        public static uint m_uiOpenServerTime;
        /// <summary>
        /// Paired with m_uiOpenServerTime above; Init zeroes both.
        /// </summary>
        public static int m_iOpenServerDayNum;

        public static uint m_uiCashNum;

        public static uint m_uiServerTime;
        public static int m_iTimeZone;

        public static uint m_uiGameStartSeverTime;
        public static byte m_ucAchieveEctpyePassNum = 0;

        public static uint m_uiRankTempValue;
        public static int m_iRankTempNO;

        /// <summary>
        /// A struct stored in a static field. Calling SystemData.m_SystemSetting.Init() changes the
        /// stored value in place, but calling Init on a local copy leaves the static unchanged.
        /// </summary>
        public struct SystemSetting
        {
            public bool m_bPlayMusic;
            public bool m_bPlaySound;
            public bool m_bPushMsg;
            public int m_nRunEffect;

            /// <summary>
            /// Turns music, sound and push messages on and sets m_nRunEffect to 3.
            /// </summary>
            public void Init()
            {
                m_bPlayMusic = true;
                m_bPlaySound = true;
                m_bPushMsg = true;
                m_nRunEffect = 3;
            }
        }
        /// <summary>
        /// Built with the default struct constructor, so every flag is false and m_nRunEffect is 0
        /// until Init is called on this field.
        /// </summary>
        public static SystemSetting m_SystemSetting = new SystemSetting();

        public static int m_MyOldPVPRank;
        public static int m_CurEnemyRank;
        public static bool m_PVPWinUp;
        public static bool m_PVPWin;

        public static uint m_uiTurnCardCDServerTime;
        /// <summary>
        /// Four zeroed entries; Init replaces this with a new four-entry array.
        /// </summary>
        public static ItemShowInfo[] TurnCardItemInfos = new ItemShowInfo[4];

        public static AchievesInfo[] achievesInfo;
        public static Dictionary<int, SystemData.TaskInfo> m_vecTasks;
        public static Dictionary<int, DragonInfo> dragonInfos;

        public static uint m_uiPVPOldPoint;

        public static  int m_GurPVPSelGun;
        public static int m_TempSelGun;
        public static int m_PVPMoreHeroGunID;
        public static bool m_bPVPMoreHeroGetRew = false;
        public static int m_GurPVPDefGunID;
        public static int m_GurPVPDefPetID;

        public static int m_CurUnionPVPDefPetID;
        public static int m_CurUnionPVPAttGunID;
        public static int m_CurFinalAttGunID;
        public static int m_CurVortexGunID;
        public static int m_CurVortexPetID;

        /// <summary>
        /// From here through m_uiNoManLandScore, none of these fields is reset by SystemData.Init.
        /// </summary>
        public static uint m_uiLimitFlag;
        public static uint m_uiHolidayCash;
        public static ushort m_usCashFlag;

        public static byte m_ucNoManLandEnterTimes;
        public static uint m_uiNoManLandRefreshTimes;
        public static byte m_ucNoManLandBuyTime;
        public static uint m_uiNoManLandScore;

        public static byte m_ucGroupBattleReportFlag;
        public static byte m_ucGroupBattleMultiple;
        public static uint m_uiRankMatchNum;
        public static byte m_ucRankMatchFlag;
        public static byte m_ucRankMatch;
        public static byte m_ucShareFlag;
        public static int m_nCurRechargeID;
        public static uint m_uiRechargelistVer;
        public static bool m_bLoseFlag;
        public static byte m_HunterRefreshTime;
        
        /// <summary>
        /// Plain dragon record. The dragonInfos table, which Init empties, holds these by int key.
        /// </summary>
        public class DragonInfo
        {
            public int m_ucDragonID;
            public int m_ucDragonLevel;
            public int m_ucDragonExp;
            public int m_ucFeedCount;
            public int m_ucSkillLevel;
        }

        /// <summary>
        /// Value type, so copying one out of achievesInfo and changing it does not change the array
        /// element.
        /// </summary>
        public struct AchievesInfo
        {
            public int ucIndex;
            public int ucIsReceive;
            public int uiNowNum;

            /// <summary>
            /// Lets a caller set all three fields in one expression.
            /// </summary>
            public AchievesInfo(int index, int receive, int nowNum)
            {
                ucIndex = index;
                ucIsReceive = receive;
                uiNowNum = nowNum;
            }
        }

        /// <summary>
        /// Neither m_uiBasePoint nor m_iExtraPoint is reset by Init; UnionPVPInfo carries fields
        /// with the same names of its own.
        /// </summary>
        public static uint m_uiBasePoint;
        public static int m_iExtraPoint;

        /// <summary>
        /// Short hero record: four single bytes widened to int.
        /// </summary>
        public class HeroInfo_Simple
        {
            public int m_heroID;
            public int m_heroLevel;
            public int m_heroQuality;
            public int m_heroStage;

            /// <summary>
            /// The version argument is ignored, and the call reads exactly the same four bytes as
            /// SerializeSimple.
            /// </summary>
            public void SerializePVP(Packet pack, byte ucHeroVersion)
            {
                this.SerializeSimple(pack);
            }

            /// <summary>
            /// Reads id, level, quality and stage, one byte each, in that order: 4 bytes in all.
            /// </summary>
            public void SerializeSimple(Packet pack)
            {
                this.m_heroID = pack.GetByte();
                this.m_heroLevel = pack.GetByte();
                this.m_heroQuality = pack.GetByte();
                this.m_heroStage = pack.GetByte();
            }
        }

        /// <summary>
        /// Full hero record kept in m_heroInfos. Its lists start null unless Init or SerializePVP
        /// fills them.
        /// </summary>
        public class HeroKeyInfo
        {
            public int m_heroID;
            public int m_heroLevel;
            public int m_heroExp;
            public int m_heroQuality;
            public int m_heroStage;
            public int m_heroEquips;
            public List<int> m_heroSkills;
            public List<int>  m_heroEquipIntensify;
            public List<int> m_heroAwakes;
            /// <summary>
            /// Three slots, matching MAX_RELATION_COUNT's default. SerializePVP writes by index, so
            /// a larger count would run past the end of this array.
            /// </summary>
            public byte[] m_ucRelationLevel = new byte[3];
            public uint m_uiSkillID;
            public int m_uiBossTowerHurtHP;
            /// <summary>
            /// SerializePVP appends to this list rather than replacing it. Reading twice without
            /// Init leaves 36 entries with the default count of 18.
            /// </summary>
            public List<byte> m_vecCheatSkill = new List<byte>();
            public byte m_ucCheatOrder;
            

            /// <summary>
            /// Resets the record for reuse with fresh, empty lists. It does not touch m_uiSkillID.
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
            /// Reads one hero in a fixed layout: id, level, exp (uint), quality, stage and equips,
            /// then 5 intensify bytes, 4 skill bytes, 3 relation bytes, 18 cheat bytes and one
            /// order byte. With the default counts that is 1+1+4+1+1+1+5+4+3+18+1 = 40 bytes.
            /// m_heroAwakes, m_uiSkillID and m_uiBossTowerHurtHP are not read.
            /// </summary>
            public void SerializePVP(Packet pack)
            {
                this.m_heroID = pack.GetByte();
                this.m_heroLevel = pack.GetByte();
                this.m_heroExp = (int)pack.GetUInt();
                this.m_heroQuality = pack.GetByte();
                this.m_heroStage = pack.GetByte();
                this.m_heroEquips = pack.GetByte();

                // This count comes from MAX_GRID_NUM and fills the equip-intensify list; the skill
                // count follows from MAX_SKILL_NUM.
                int nSkillCount = MAX_GRID_NUM;
                // A new list on each call, so earlier intensify values are discarded, unlike the
                // cheat-skill list.
                this.m_heroEquipIntensify = new List<int>();
                for (int i = 0; i < nSkillCount; i++)
                {
                    int nlv = (int)pack.GetByte();
                    m_heroEquipIntensify.Add(nlv);
                }
                int nEquipCount = MAX_SKILL_NUM;
                this.m_heroSkills = new List<int>();
                for (int i = 0; i < nEquipCount; i++)
                {
                    int nEquips = (int)pack.GetByte();
                    this.m_heroSkills.Add(nEquips);
                }

                // Writes into the existing three-byte array by index.
                for (int i = 0; i < MAX_RELATION_COUNT; ++i)
                {
                    this.m_ucRelationLevel[i] = pack.GetByte();
                }

                for (int j = 0; j < Hero_CHEATSNUM; j++)
                {
                    byte ucSkillID = pack.GetByte();

                    this.m_vecCheatSkill.Add(ucSkillID);
                }

                // The order byte comes last and follows all the cheat-skill bytes.
                m_ucCheatOrder = pack.GetByte();
            }      
        }

        /// <summary>
        /// Returns the lowest equip-intensify level of one hero. An unknown id returns 0. A known
        /// hero with an empty list returns int.MaxValue, because the loop never lowers the starting
        /// value. For levels [3, 1, 5] the minimum drops from MaxValue to 3, then to 1, and 1 is
        /// returned. The hero's list must not be null.
        /// </summary>
        public static int GetEquipIntensifyMinLv(int heroid)
        {
            if (!m_heroInfos.ContainsKey(heroid))
            {
                return 0;
            }
            int[] intensifyLvs = m_heroInfos[heroid].m_heroEquipIntensify.ToArray();
            // Starts at int.MaxValue so that the first element always replaces it.
            int nMinLv = int.MaxValue;
            for (int i = 0; i < intensifyLvs.Length; i++)
            {
                if (nMinLv > intensifyLvs[i])
                {
                    nMinLv = intensifyLvs[i];
                }
            }
            return nMinLv;
        }

        /// <summary>
        /// Looks up a hero by id and returns null when it is missing.
        /// </summary>
        public static HeroKeyInfo GetHeroInfoById(int heroid)
        {
            // The id is cut to a byte before the lookup, so it wraps modulo 256: 300 looks up key
            // 44, and -1 looks up 255. Only keys 0 to 255 can ever be found.
            byte id = (byte)heroid;
            if (!m_heroInfos.ContainsKey(id))
            {
                return null;
            }
            return m_heroInfos[id];

        }
        /// <summary>
        /// Entry of an activity ranking list.
        /// </summary>
        public class PlayerActivityRankInfo
        {
            public uint m_uiAccountID;
            public string m_strName;
            public byte m_ucHeadID;
            public byte m_ucFrameID;
            public byte m_ucLevel;
            public byte m_ucIsVip;
            public uint m_uiValue;

            /// <summary>
            /// Reads account id (uint), name (string), head, frame, level and VIP flag (one byte
            /// each), then the value (uint).
            /// </summary>
            public void Serialize(Packet pack)
            {
                this.m_uiAccountID = pack.GetUInt();
                this.m_strName = pack.GetString();
                this.m_ucHeadID = pack.GetByte();
                this.m_ucFrameID = pack.GetByte();
                this.m_ucLevel = pack.GetByte();
                this.m_ucIsVip = pack.GetByte();
                this.m_uiValue = pack.GetUInt();
            }
        }
        /// <summary>
        /// Recharge state read from the server: id and count bytes, then a uint time, 6 bytes in
        /// all.
        /// </summary>
        public class RechargeData
        {
            public byte m_ucChargeID;
            public byte m_ucReChargeCount;
            public uint m_uiExpiredTime;

            public void Serialize(Packet pack)
            {
                this.m_ucChargeID = pack.GetByte();
                this.m_ucReChargeCount = pack.GetByte();
                this.m_uiExpiredTime = pack.GetUInt();
            }
        }

        /// <summary>
        /// One charge offer. Serialize fills it, and the static m_DicChargeInfo keys these by byte.
        /// </summary>
        public class ChargeInfo
        {
            public byte m_ucChargeID;
            public byte m_ucType;                       // 1.首充 2.日常 3.节日 4.VIP
            public byte m_ucIndex;                      // class的序列号.
            public uint m_uiStartDate;                  // 起始日期.
            public uint m_uiEndDate;                    // 结束日期
            public byte m_ucDuration;                       // 持续时间.
            public byte m_ucLvMin;                          // 角色准则最小等级.
            public byte m_ucLvMax;                         // 角色准则最大等级.
            public int m_iCash;                             // 现金数值.
            public int m_iBase;                            // 基础反馈.
            public int m_iExtra;                            // 额外反馈.
            public byte m_ucDoubleFlag;                     // 是否拥有双倍反馈.
            public byte m_ucRecommend;                      // 是否推荐.
            public byte m_ucNeedLevel;                      // 限购等级。.
            public uint m_uiFirstItemID;                    // 首次获得的道具ID.
            public uint m_uiFirstItemNum;                   // 首次获得的道具数量.
            public byte m_ucBuyNum;                         // 可购买次数类型.
            public uint m_uiVipExp;                         // Vip经验值
            public uint m_uiPoint;                          // 招财猫点数
            public string m_strMoneyShow = string.Empty;    // 真实货币价格.

            public Dictionary<uint, uint> m_ItemList = new Dictionary<uint, uint>();    // 礼包的道具. 
            public byte m_ucNum;                                                        // 道具种类数量.
            public string m_Commodity = string.Empty;                                   // 商品信息.

			public byte m_ucTabID;			//标签ID.

            public enum enumChargeCardIndex
            {
                eCCI_S = 1,
                eCCI_A = 2,
                eCCI_B = 3,
            }

            // 序列化.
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

                // m_ucNum is a byte, so at most 255 item pairs are read.
                for (int i = 0; i < this.m_ucNum; i++)
                {
                    // Both uints are read before the duplicate check, so the stream stays aligned
                    // even when an entry is skipped.
                    uint uiTypeID = pack.GetUInt();
                    uint uiItemNumber = pack.GetUInt();
                    // The first entry for a type id wins, and later duplicates are dropped. The
                    // dictionary is never cleared, so calling Serialize again on the same instance
                    // merges in the new items.
                    if (!this.m_ItemList.ContainsKey(uiTypeID))
                    {
                        this.m_ItemList.Add(uiTypeID, uiItemNumber);
                    }
                }

                this.m_Commodity = pack.GetString();
            }
        }

        /// <summary>
        /// Hero entry of a battle record: id and level, 2 bytes.
        /// </summary>
        public class BattleRecordHeroClient
        {
            public byte     m_ucHeroID;
            public byte		m_ucLevel;
            /// <summary>
            /// Reads id, then level.
            /// </summary>
            public void SerializeInfo(Packet pack)
            {
                this.m_ucHeroID = pack.GetByte();
                this.m_ucLevel = pack.GetByte();
            }
        }

        /// <summary>
        /// Value type held in a static field. Init replaces it with an all-zero value, and
        /// assigning through SystemData.m_PVPMatchInfo changes the field directly.
        /// </summary>
        public struct PVPMatchInfo
        {
            public ushort m_usSeasonNo;
            public uint m_uiScore;
            public byte m_ucLadderIndex;             // 阶位.
            public byte m_ucHistoryLadderIndex;      // 历史最高阶位.
            public uint m_uiRank;
            public uint m_uiTotalBattleNum;
            public uint m_uiWinNum;
            public uint m_uiWinStreakNum;
            public uint m_uiScoreTemp;
            public byte m_ucLadderIndexTemp;
            public uint m_uiRankTemp;
            public byte m_uiFirstWinDaily;       // 每日是否第一次胜利.
        }

        public class LadderSeasonRecordClient
        {
            public ushort m_usSeasonNo;
            public byte m_ucBestRankPoolIndex;

            /// <summary>
            /// Reads a ushort season number, then one byte: 3 bytes.
            /// </summary>
            public void UnSerialize(Packet pack)
            {
                this.m_usSeasonNo = pack.GetUShort();
                this.m_ucBestRankPoolIndex = pack.GetByte();
            }
        }

        /// <summary>
        /// 对战记录
        /// </summary>
        public class LadderBattleRecordClient
        {
            public uint m_uiRecordID;
            public byte m_ucBattleType;
            public byte m_ucRes;
            public byte m_bRevenge;
            public uint m_uiAccountID;
            public string m_szName;
            public byte m_ucHeadID;
            public byte m_ucFrameID;
            public byte m_ucLevel;
            public uint m_uiPower;
            public uint m_uiSelfPower;
            public uint m_uiTime;

            public List<BattleRecordHeroClient> m_vecHeros = new List<BattleRecordHeroClient>();
            public List<BattleRecordHeroClient> m_vecSelfHeros = new List<BattleRecordHeroClient>();

            /// <summary>
            /// 序列化
            /// </summary>
            /// <param name="pack"></param>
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

                // The count is a ushort, so a list can hold up to 65535 heroes. Entries are
                // appended to the existing list, not put in its place.
                ushort usHeros = pack.GetUShort();
                for (int i = 0; i < usHeros; i++)
                {
                    BattleRecordHeroClient client = new BattleRecordHeroClient();
                    client.SerializeInfo(pack);
                    m_vecHeros.Add(client);
                }

                m_uiPower = pack.GetUInt();

                // The same variable is reused for the player's own hero count.
                usHeros = pack.GetUShort();
                for (int i = 0; i < usHeros; i++)
                {
                    BattleRecordHeroClient client = new BattleRecordHeroClient();
                    client.SerializeInfo(pack);
                    m_vecSelfHeros.Add(client);
                }

                m_uiSelfPower = pack.GetUInt();
                m_uiTime = pack.GetUInt();
            }

        }

        public class STExaminerInfo
        {
            public uint m_uiExaminerID;
            public string m_szName;
            public byte m_ucHeadID;
            public byte m_ucFrameID;
            public byte m_ucLevel;
            public uint m_uiPower;
            public byte m_ucPass;

            /// <summary>
            /// Reads id, name, head, frame and level, then a uint power and a pass byte.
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
        /// Holds player header data only; it has no packet reader of its own.
        /// </summary>
        public class PlayerHeadInfo
        {
            public uint m_uiAccountID;
            public string m_szName;
            public int m_ucLevel;
            public int m_ucHeadID;
            public int m_ucFrameID;
            public uint m_uiGuildID;
            public string m_szGuildName;
        }

        /// <summary>
        /// Ranking entry with three packet layouts; the caller must choose the one that matches the
        /// message it received.
        /// </summary>
        public class PlayerRankInfo
        {
            public uint m_uiAccountID;
            public string m_strName;
            public byte m_ucHeadID;
            public byte m_ucFrameID;
            public byte m_ucLevel;
            public byte m_ucVipLv;
            public uint m_uiGuildID;
            public uint m_uiVal;
            public uint m_uiPower;
            public byte m_ucHeroID;
            public byte m_ucFashionID;
            public uint m_uiKudoCnt;
            public string m_strFameSign;
            public string m_strGroupName;
            public byte m_ucLadderRank;
            public uint m_uiLadderScore;
            public byte m_ucLadderRankIndex;
            public byte m_ucHeroCount;
            public List<HeroInfo_Simple> m_astHeroes = new List<HeroInfo_Simple>();
            public uint m_uiRankInPool;

            /// <summary>
            /// The full layout: power after the value, then a byte-counted list of short hero
            /// records (4 bytes each) and a trailing uint rank-in-pool. The ladder byte goes into
            /// m_ucLadderRankIndex, not m_ucLadderRank.
            /// </summary>
            public void Serialize(Packet pack)
            {
                // Cleared first, so reusing the instance does not keep heroes from the last read.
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
                // m_ucHeroCount is a byte, so at most 255 heroes are read.
                for (int i = 0; i < m_ucHeroCount; i++)
                {
                    HeroInfo_Simple simple = new HeroInfo_Simple();
                    simple.SerializeSimple(pack);
                    m_astHeroes.Add(simple);
                }

                m_uiRankInPool = pack.GetUInt();
            }

            /// <summary>
            /// A shorter layout with no power and no hero list. Here the ladder byte goes into
            /// m_ucLadderRank.
            /// </summary>
            public void UnSerialize(Packet pack)
            {
                this.m_uiAccountID = pack.GetUInt();
				m_strName = pack.GetString();
				this.m_ucHeadID = pack.GetByte();
                this.m_ucFrameID = pack.GetByte();
                this.m_ucLevel = pack.GetByte();
                this.m_ucVipLv = pack.GetByte();

                this.m_uiGuildID = pack.GetUInt();
                this.m_uiVal = pack.GetUInt();
                this.m_strGroupName = pack.GetString();
                m_ucLadderRank = pack.GetByte();
                m_uiLadderScore = pack.GetUInt();

            }

            /// <summary>
            /// Like UnSerialize, but hero id, fashion id, kudo count and sign come between the
            /// value and the group name.
            /// </summary>
            public void UnSerialize_Fame(Packet pack)
            {
                this.m_uiAccountID = pack.GetUInt();
                m_strName = pack.GetString();
                this.m_ucHeadID = pack.GetByte();
                this.m_ucFrameID = pack.GetByte();
                this.m_ucLevel = pack.GetByte();
                this.m_ucVipLv = pack.GetByte();

                this.m_uiGuildID = pack.GetUInt();
                this.m_uiVal = pack.GetUInt();
                this.m_ucHeroID = pack.GetByte();
                this.m_ucFashionID = pack.GetByte();
                this.m_uiKudoCnt = pack.GetUInt();
                this.m_strFameSign = pack.GetString();
                this.m_strGroupName = pack.GetString();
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
            /// Reads id, level, quality and stage, one byte each.
            /// </summary>
            public void UnSerialize(Packet pack)
            {
                m_ucHeroID = pack.GetByte();
                m_ucLevel = pack.GetByte();
                m_ucQuality = pack.GetByte();
                m_ucStage = pack.GetByte();
            }
        }

        public class FashionInfo
        {
            public byte m_ucFashionID;
            public uint m_uiHaveFashion;
            public byte[] m_vecAura = null;
            public ushort[] m_vecRandAttr = null;
            public short[] m_vecLastRandAttr = null;

            /// <summary>
            /// Reads the fashion id and owned mask, then a fixed 4 ushorts into a new attribute
            /// array; the 4 is set in code, not read from the packet. m_vecAura and
            /// m_vecLastRandAttr are not read here.
            /// </summary>
            public void Serialize(Packet pack)
            {
                m_ucFashionID = pack.GetByte();
                m_uiHaveFashion = pack.GetUInt();
                int nNum = 4;
                m_vecRandAttr = new ushort[nNum];
                for (int i = 0; i < nNum; ++i)
                {
                    m_vecRandAttr[i] = pack.GetUShort();
                }
            }
        }

        public class Castles
        {
            public string strName = "";
            public int      ucLevel;
            public int           ucIsAttack;
        }

        public class ChatMesasge
        {
            public uint m_iSrcServerID;
            public byte m_ucSrcLvl;
            public byte m_ucSrcVIP;
            public byte m_ucFlag1;
            public byte m_ucFlag2;
            public uint m_uiTalkID;
            public uint m_uiSrcAccountID;
            public string m_szSrcName;
            public ushort m_usContentLen;
            public string m_szContent;
            public string m_Time;
            public byte m_ucIsVoice;
            public uint m_uiUnionID;
            public string m_unionName;
        }

        /// <summary>
        /// One chat channel: an unread counter plus its message list. Init gives each of the three
        /// channels a new one.
        /// </summary>
        public class ChatInfo
        {
            public ushort m_unReadChatMsgNum;
            public List<ChatMesasge> m_ChatMsg = new List<ChatMesasge>();
        }

        /// <summary>
        /// Small value records (BagLU, HeroEq, HeroLU) held in static fields. Init replaces each
        /// with an all-zero value.
        /// </summary>
        public struct BagLU
        {
            public int m_ucHeroID;
            public int m_usBaseNum;
            public int m_ucRet;
        }

        public struct HeroEq
        {
            public int m_ucRet;
            public int m_ucHeroID;
            public int m_ucIndex;
        }

        public struct HeroLU
        {
            public int m_ucType;
            public int m_ucHeroID;
            public int m_ucRet;
        }

        public struct DarkHunt
        {
            public byte ucFlag;
            public uint uiEctypeID;
        }

        public struct TaskInfo
        {
            public int uiTaskID;
            public int uiConditionsNum;
        }

        public class HunterEctypeInfo
        {
            public uint uiEctypeId;
            public uint uiRewardIndex;
        }

        public class LuckDrawHotInfo
        {
            public ushort m_usSoulNum = 0;
            public uint m_uiOneMoneyType = 0;
            public uint m_uiOneMoneyNum = 0;
            public uint m_uiTenMoneyType = 0;
            public uint m_uiTenMoneyNum = 0;

            public List<uint> m_vecHeros = new List<uint>();
            public List<uint> m_vecSouls = new List<uint>();
        }

        public class HallVoiceInfo
        {
            public uint m_uiVoiceSize;
            public byte[] m_szVoiceData;
        }

        public struct ItemShowInfo
        {
            public int itemId;
            public int itemNum;
            public int itemMin;
            public int itemMax;
        }

        /// <summary>
        /// One no-man's-land stage entry. The static array keeps three of them.
        /// </summary>
        public class NomanlandEctypeInfo
        {
            public uint m_uiEctypeId;
            public byte m_ucAddValueID;
            public uint m_uiScore;
            /// <summary>
            /// Zeroes the three fields of an existing instance.
            /// </summary>
            public void Init()
            {
                m_uiEctypeId = 0;
                m_ucAddValueID = 0;
                m_uiScore = 0;
            }
            /// <summary>
            /// Reads a uint id, a byte and a uint score: 9 bytes.
            /// </summary>
            public void SerializeInfo(Packet pack)
            {
                this.m_uiEctypeId      = pack.GetUInt();
                this.m_ucAddValueID    = pack.GetByte();
                this.m_uiScore         = pack.GetUInt();
            }
        }

        /// <summary>
        /// Five defence-hero bytes, zeroed when the object is created.
        /// </summary>
        public class HeroPVPInfo
        {
            public ushort usRank;
            public uint uiPvpPoint;
            public uint uiLastWeekPvpPoint;
            public byte ucRestNum;
            public byte[] ucDefHero = new byte[5];
        };

        public class UnionPVPInfo
        {
            public byte m_ucGunID;
            public byte m_ucPetID;
            public uint m_uiBasePoint;
            public int m_iExtraPoint;
            public uint m_uiTotalPoint;
            public byte m_ucBattleNum;
            public byte m_ucBattleBuyNum;
            /// <summary>
            /// Eighteen defence-hero bytes, zeroed when the object is created.
            /// </summary>
            public byte[] ucDefHero = new byte[18];
        };

        /// <summary>
        /// 活动商店商品数据
        /// </summary>
        public class ActShopInfo
        {
            public byte m_ucShopID;
            /// <summary>
            /// Null until something assigns it; the type has no constructor that creates the list.
            /// </summary>
            public List<ushort> m_BuyCnt;
        }

        /// <summary>
        /// 累计充值数据
        /// </summary>
        public static Dictionary<byte, ChargeInfo> m_DicChargeInfo = new Dictionary<byte, ChargeInfo>();

        /// <summary>
        /// Keyed by int, but GetHeroInfoById looks keys up only after cutting them to a byte.
        /// </summary>
        public static Dictionary<int, HeroKeyInfo> m_heroInfos = new Dictionary<int, HeroKeyInfo>();
        public static PVPMatchInfo m_PVPMatchInfo = new PVPMatchInfo();
        public static List<LadderBattleRecordClient> m_vecBattleRecords = new List<LadderBattleRecordClient>();
        public static List<LadderSeasonRecordClient> m_vecSeasonRecords = new List<LadderSeasonRecordClient>();
        public static HeroEq m_heroeq = new HeroEq();
        public static HeroLU m_heroUp = new HeroLU();
        public static BagLU m_bagUp = new BagLU();

        public static LuckDrawHotInfo m_LuckDrawHotInfo = new LuckDrawHotInfo();
        public static List<ushort> m_vecFunctionIDs = new List<ushort>();
        public static CSMsgResponseWorldRand m_WorldRand = new CSMsgResponseWorldRand();

        public static HeroPVPInfo m_PVPInfo = new HeroPVPInfo();
        /// <summary>
        /// Slots start null, and Init replaces the array with three new null slots.
        /// </summary>
        public static NomanlandEctypeInfo[] m_NomanlandEctypeInfo = new NomanlandEctypeInfo[3];
        public static UnionPVPInfo m_UnionPVPInfo = new UnionPVPInfo();
        public static List<ActShopInfo> m_ActShopListInfo = new List<ActShopInfo>();
        /// <summary>
        /// Not reset by Init, so it keeps its contents across a reset.
        /// </summary>
        public static PoolHeroDataDB_PVP s_AccountDB_PVP_Enemy = new PoolHeroDataDB_PVP();

        public static Dictionary<int, int> m_BagData;
        public static byte m_ucRestNum = 0;
        public static byte m_ucGetRewardRecord = 0;
        public static int m_iHolidayMoney1 = 0; //节日充值1档金额
        public static int m_iHolidayMoney2 = 0; //节日充值2档金额
        public static byte m_ucHolidayFlag1 = 0; //节日奖励标记1档
        public static uint m_uiHolidayFlag2 = 0; //节日奖励标记2档
        public static uint m_uiHolidayFlag3 = 0; //节日奖励标记3档
        public static uint m_uiEquipMoney1 = 0; //节日装备积分金额
        public static uint m_uiEquipMoney2 = 0; //节日时装积分金额
        /// <summary>
        /// Both recharge tables are cleared in place by Init, not replaced.
        /// </summary>
        public static Dictionary<byte, RechargeData> m_DicChargedata = new Dictionary<byte, RechargeData>();
        public static Dictionary<byte, RechargeData> m_DicHeroPackData = new Dictionary<byte, RechargeData>();

        public static bool m_bHasGetMonthReward = false;
        public static bool m_bHasGetRechargeFirst = false;
        public static bool m_bHasBuyGrowFound = false;//购买成长基金
        public static bool m_bPop7DayAct = false;//是否过了7天

        public static ChatInfo m_lWorldChatInfo = new ChatInfo();
        public static ChatInfo m_lArmyChatInfo = new ChatInfo();
        public static ChatInfo m_lPrivateChatInfo = new ChatInfo();
        public static bool m_bChatPoint = true;
        public static FashionInfo m_stFashion = new FashionInfo();
        public static List<byte> m_vecTreasure = new List<byte>();

        /// <summary>
        /// Init swaps in a new 32-byte array of zeros.
        /// </summary>
        public static byte[] m_AchevementItemsInfo = new byte[32];

        public static List<DarkHunt> m_vecDarkHunt = new List<DarkHunt>();
        public static S2CMsgGetCrusadeRank_Ret m_cCrusadeRankData = new S2CMsgGetCrusadeRank_Ret();
        public static List<HunterEctypeInfo> m_HunterEctypeInfo = new List<HunterEctypeInfo>();
        public static string m_StoryLineLog = string.Empty;

        public static byte m_BattleReportFlag = 0;
        public static List<CBattleReport> m_PvpRankWarDate = new List<CBattleReport>();

        public static Dictionary<int, HallVoiceInfo> m_VoiceData = new Dictionary<int, HallVoiceInfo>(); 

        /// <summary>
        /// 工会信息
        /// </summary>
        public class UnionInfo
        {
            public uint m_usID;
            public byte m_ucLevel;
            public byte m_ucIcon;
            public uint m_uiExp;
            public ushort m_usMemNum;
            public ushort m_usMaxMemNum;
            public ushort m_usProgress;
            public uint m_uiBitFlag;
            public string m_szName;
            public string m_szNotice;
            public string m_szDeclare;
            public string m_szCmderName;
            public byte m_ucJob;
            public uint m_uiContribution;
            public uint m_uiBattlePoint;
            public ushort m_usRank;
        };
        //仙盟信息
        public static UnionInfo m_UnionInfo;
        public static global::GameState m_curGameState ;
        public static List<CGroupPlayerDBData> m_MemberList = new List<CGroupPlayerDBData>();
        public static List<GroupSimpleInfo> m_UnionGroupInfo = new List<GroupSimpleInfo>();


        /// <summary>
        /// 公会神兽信息
        /// </summary>
        public class UnionSacredInfo
        {
            /// <summary>
            /// Creates both collections up front, so a new instance never holds null for them.
            /// </summary>
            public UnionSacredInfo()
            {
                m_BossSkillIfo = new Dictionary<int, int>();
                m_FeedNews = new List<GroupBossNews>();
            }
            public uint m_uiNo;
            public uint m_uiExp;
            /// <summary>
            /// The level starts at 1, while the number and exp start at 0.
            /// </summary>
            public byte m_ucLevel = 1;
            public Dictionary<int, int> m_BossSkillIfo;
            public List<GroupBossNews> m_FeedNews;
        };

        /// <summary>
        /// Null until assigned, and Init sets it back to null.
        /// </summary>
        public static UnionSacredInfo m_UnionSacredInfo;
        /// <summary>
        /// Init resets this flag to 0.
        /// </summary>
        public static byte m_unionPvpFinalOpenFlag = 0;
    }

}
