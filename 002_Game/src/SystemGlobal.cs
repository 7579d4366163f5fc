/*
 * Holds process-wide game state in static fields: progress counters, the current battle type
 * flags, shop caches, tutorial team lists and the PvP enemy rank. Init resets these fields to the
 * same defaults their declarations give. A lazily created singleton carries per-battle skill data.
 * getMySkillLv resolves the player's hero skill levels from m_BattleHero, with a pet fallback.
 * initPvpEnemySkills builds the enemy skill-to-level map that getPvpEnemySklLv reads. The static
 * predicates classify the battle from s_BattleType combined with s_IsMorePvp or the enemy second
 * team.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

/// <summary>
/// 全局配置
/// </summary>
class SystemGlobal : SystemInterface
{
    /// <summary>
    /// A skill id paired with its level, as stored in stBattleHero.listSkil.
    /// </summary>
    public struct stHeroSkillInfo
    {
        public int nSkillId;
        public int nSkillLevel;
    }
    //某个武将对应的技能等级
    public struct stBattleHero
    {
        public int nHeroId;
        public List<stHeroSkillInfo> listSkil;
    } 

    // 玩家进度
	public static int m_FinishEctypeID = 7;
	public static int m_MaxChapterID = 1;

	public static int m_LvLimit = 1;

	public static int m_EctypeTypeID = 1;
	public static int m_RemainderNum = 2;
	public static bool m_CollegeTouchMove=false;
	public static int m_SecondMenuID = 1;
	public static int m_SceneTypeID = 0;


	public static BattleAtttible m_battleAtt = new BattleAtttible();

	public static ActivityWrap m_activity = new ActivityWrap();
	public static int m_HeroQualityLv = 10;

	public static int m_PlayerlvLimit = 1;

    public const uint s_PvpEctypeID = 0;					//pvp副本id  用来判断是否为pvp战斗，及其他相关用法
    public const uint s_MultPvpEctypeID = 10;					//多人竞技场的副本id  用来判断是否为pvp战斗，及其他相关用法 
    public const uint s_GroupBattleEctypeID = 4;				//跨服组队战盟副本的EctypeID
    public const uint s_GroupFinalEctypeID = 5;					//跨服组队战总决战EctypeID
    public const uint s_TutorialID = 1;						//教学副本id     用于判断是否为教学	
    public const uint s_TutorialID2 = 2;						//教学副本id2    用于判断是否为教学	
    public const uint s_TutorialID3 = 3;						//教学副本id3    用于判断是否为教学	
    public const uint s_TutorialID4 = 4;						//教学副本id4    用于判断是否为教学	
	public static bool bHasGetActivityPack = false;				//是否已经领取过活动礼包数据
	//是否有商店信息
	public static Dictionary<int, ShopReceiveWrap> ShopData = new Dictionary<int, ShopReceiveWrap>();
	//最后一次商店刷新时间
	public static Dictionary<int, uint> ShopLastRefreshTime = new Dictionary<int, uint>();

	public static BattleType s_BattleType = BattleType.BaType_PVE;		//战斗类型
    public static subMorePvpBattleType s_morePvpBattleType = subMorePvpBattleType.BaType_NONE;	//多人竞技子战斗类型
    public static bool s_IsMorePvp = false;
    public static bool s_IsGroupBattle = false;
    public const float c_fDefaultTs = 1.3f;					//默认时速度

    // 教学引导战
    public static byte[] s_Tutor1Heros = { 8, 16, 27, 31, (byte)Data_HeroProperty.MainHeroID };	//教学引导战玩家队友
    public static byte[] s_Tutor2Heros = { 8, 16, 27, 31, (byte)Data_HeroProperty.MainHeroID };	//教学引导战2玩家队友
    public static byte[] s_Tutor3Heros = { 1, 2 };											//教学引导战3玩家队友 （教学3暂定用主角战士&弓神）
    public static byte[] s_Tutor4Heros = { 8, 16, 27, 31, (byte)Data_HeroProperty.MainHeroID };	//教学引导战4玩家队友 暂定那些武将

    public static int s_TutorialMainHeroLv = 18;		//教学新手引导战主角等级 追加指引设定为18级

    // 竞技场 竞彩场
    public static ushort s_PvpEnemyRank = 0;						//获取PVP的敌人排名

    public static List<int> s_PvpBenchHeros = new List<int>();
    /// <summary>
    /// Stays null until initPvpEnemySkills runs; getPvpEnemySklLv returns 0 in that case.
    /// </summary>
    private Dictionary<int, int> m_PvpEnemySkillLv;

    // 组队
    public List<stBattleHero> m_BattleHero = new List<stBattleHero>();			//战棋技能加成
    public List<int> m_comBattleHero = new List<int>();							//战棋技能加成

    // 新手引导
    public static Dictionary<int, int> s_TutorIDS = new Dictionary<int, int>();

    // 副本动态播放
    public static BattleState s_BattleState = BattleState.BaType_None;

    // 设备类型
    public static EDeviceType s_DeviceType = EDeviceType.Android;

    private static SystemGlobal systemGlobal = null;

    public SystemGlobal()
    { 
    }

    public static SystemGlobal GetInstance()
    {
        if (systemGlobal == null)
        {
            systemGlobal = new SystemGlobal();				
        }
        return systemGlobal;
    }

    /// <summary>
    /// Returns the level from the first m_BattleHero entry with this hero id that lists the skill.
    /// Failing that, if the hero is the main hero, a pet is active, and the pet at its summon level
    /// adds this skill, it returns the first entry of the main hero's m_heroSkills. Any other case
    /// returns 1.
    /// </summary>
    public int getMySkillLv( int heroid, int sklid )
    {
		for (int j = 0; j < m_BattleHero.Count; j++)
		{
			if (m_BattleHero[j].nHeroId == heroid)
			{
				for (int k = 0; k < m_BattleHero[j].listSkil.Count; k++)
				{
					if (m_BattleHero[j].listSkil[k].nSkillId == sklid)
					{
						return m_BattleHero[j].listSkil[k].nSkillLevel;
					}
				}
			}
		}

        // 跟随宠物的技能
        int curpet = StaticMethod.GetCurPetID();
        if (heroid == Data_HeroProperty.MainHeroID && 0 != curpet)
        {
            int level = LeadSummon.Instance().GetSummonLv(curpet);
            if (sklid == CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(curpet, level).m_AddHeroSkill)
            {
                return UnitySystemConf.SystemData.m_heroInfos[heroid].m_heroSkills[0];
            }
        }

        return 1;
    }

	public int getPvpEnemySklLv(int sklid)
	{
		if (null == m_PvpEnemySkillLv)
		{
			return 0;
		}

		if (!m_PvpEnemySkillLv.ContainsKey(sklid))
		{
			return 0;
		}

		return m_PvpEnemySkillLv[sklid];
	}

	/// <summary>
	/// Rebuilds the enemy map from scratch. Born skill 0 gets level 1, and born skill i &gt; 0 gets
	/// m_heroSkills[i - 1], or 0 when the list is too short. For example, born skills {100,200,300}
	/// with heroSkills {5,7} give 100:1, 200:5, 300:7. When heroes share a skill id, the first hero
	/// enumerated keeps its level.
	/// </summary>
	public void initPvpEnemySkills(Dictionary<int, UnitySystemConf.SystemData.HeroKeyInfo> heroInfos)
	{
		if (null == m_PvpEnemySkillLv)
		{
			m_PvpEnemySkillLv = new Dictionary<int, int>();
		}

		m_PvpEnemySkillLv.Clear();

		foreach (UnitySystemConf.SystemData.HeroKeyInfo hinfo in heroInfos.Values)
		{
			int heroId = hinfo.m_heroID;
			int sklId = 0;

			CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(heroId);
			if (element.GetError())
				continue;

			for (int i = 0; i < element.m_BornSkill.Length; i++)
			{
				sklId = element.m_BornSkill[i];
				if (!m_PvpEnemySkillLv.ContainsKey(sklId))
				{

					int sklLv = 0;
					if (i > 0)
					{
						//技能洗点
						if (i == 1 && hinfo.m_heroID != 1 && hinfo.m_heroID != 2 && hinfo.m_heroQuality >= 40)
						{
							// For the second born skill of heroes other than 1 and 2 at quality 40
							// or more, the entry is stored under m_UseSkill + 40 instead, e.g. use
							// skill 1200 stores as 1240. The duplicate check above tested the
							// original id, so the shifted id is checked again before adding.
							sklId = element.m_UseSkill + 40;
						}

						if (i - 1 < hinfo.m_heroSkills.Count)
						{
							sklLv = hinfo.m_heroSkills[i - 1];
						}
					}
					else
					{
						sklLv = 1;
					}

					if (!m_PvpEnemySkillLv.ContainsKey(sklId))
						m_PvpEnemySkillLv.Add(sklId, sklLv);
				}
			}		
		}
	}

	// 是否为pve  除pve外其他都为pvp
	public static bool isPVE()
	{
		return s_BattleType == BattleType.BaType_PVE;
	}

    public static bool isNormalPVP()
    {
        return s_BattleType == BattleType.BaType_PVP && !s_IsMorePvp;
    }

	public static bool isMorePVP()
	{
		return s_BattleType == BattleType.BaType_PVP && s_IsMorePvp;
	}

	public static bool isMorePVE()
	{
		// Counts as multi-team PvE when the battle type is PvE and the enemy second team list is
		// not empty.
		return s_BattleType == BattleType.BaType_PVE && CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Count > 0;
	}

	/// <summary>
	/// Assigns new collections rather than clearing the old ones, so references taken earlier keep
	/// their old contents. s_DeviceType and the instance fields of the singleton are left as they
	/// are.
	/// </summary>
	public static void Init()
	{
		//玩家进度
		m_FinishEctypeID = 7;
		//章节副本限制
		m_MaxChapterID = 1;
		//等级限制
		m_LvLimit = 1;
		//打开副本列表
		m_EctypeTypeID = 1;
		//剩余挑战次数
		m_RemainderNum = 2;
		m_CollegeTouchMove=false;
		//关卡副本列表
		m_SecondMenuID = 1;
		//场景类型
		m_SceneTypeID = 0;

		m_battleAtt = new BattleAtttible();

		m_activity = new ActivityWrap();
		m_HeroQualityLv = 10;
		m_PlayerlvLimit = 1;
		bHasGetActivityPack = false;
		ShopData = new Dictionary<int, ShopReceiveWrap>();
		ShopLastRefreshTime = new Dictionary<int, uint>();
		s_BattleType = BattleType.BaType_PVE;

		s_morePvpBattleType = subMorePvpBattleType.BaType_NONE;
		s_IsMorePvp = false;
		s_IsGroupBattle = false;
		s_Tutor1Heros = new byte[] { 8, 16, 27, 31, (byte)Data_HeroProperty.MainHeroID };
		s_Tutor2Heros = new byte[] { 8, 16, 27, 31, (byte)Data_HeroProperty.MainHeroID };
		s_Tutor3Heros = new byte[] { 1, 2 };
		s_Tutor4Heros = new byte[] { 8, 16, 27, 31, (byte)Data_HeroProperty.MainHeroID };

		s_TutorialMainHeroLv = 18;		//教学新手引导战主角等级 追加指引设定为18级

		s_PvpEnemyRank = 0; //获取PVP的敌人排名
		s_PvpBenchHeros = new List<int>();

		s_TutorIDS = new Dictionary<int, int>();
		s_BattleState = BattleState.BaType_None;
	}
}
