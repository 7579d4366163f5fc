/*
 * Holds process-wide battle and menu state in static fields, resets that state to its defaults
 * through Init, and answers skill-level lookups for the player's heroes and the PVP enemy's
 * heroes. getMySkillLv searches m_BattleHero, then falls back to the active pet's hero skill, and
 * finally to level 1. initPvpEnemySkills builds a map from skill id to level out of the enemy
 * heroes' born skills, which getPvpEnemySklLv reads, returning 0 for unknown skills. The isPVE
 * family of helpers derives the battle mode from s_BattleType, s_IsMorePvp and the enemy second
 * team.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;

namespace Utopia
{
    class SystemGlobal : SystemInterface
    {
        public const uint s_PvpEctypeID = 0;
        public const uint s_MultPvpEctypeID = 10;
        public const uint s_GroupBattleEctypeID = 4;
        public const uint s_GroupFinalEctypeID = 5;

        public const uint s_TutorialID = 1;    //新手引导教程
        public const uint s_TutorialID2 = 2;   //第二个教程
        public const uint s_TutorialID3 = 3;   //第三个教程
        public const uint s_TutorialID4 = 4;   //第四个教程

        public const float c_fDefaultTs = 1.3f;//默认时间缩放

        /// <summary>
        /// Created on the first GetInstance call.
        /// </summary>
        private static SystemGlobal systemGlobal;
        /// <summary>
        /// Searched by getMySkillLv; each entry pairs a hero id with the levels of that hero's
        /// skills.
        /// </summary>
        public            List<stBattleHero>            m_BattleHero = new List<stBattleHero>();                  //战场英雄列表
        public            List<int>                     m_comBattleHero = new List<int>();                        //战场历史出现英雄列表
        /// <summary>
        /// Null until initPvpEnemySkills first runs; getPvpEnemySklLv returns 0 while it is null.
        /// </summary>
        private           Dictionary<int, int>          m_PvpEnemySkillLv;                                        //战场最后被使用技能列表

        //只为了记录备用
        public static     int                           m_FinishEctypeID = 7;                                     //当前完成副本ID
        /// <summary>
        /// The initializers on these statics are repeated in Init, so a default changed here must
        /// also be changed there.
        /// </summary>
        public static     int                           m_MaxChapterID = 1;                                       //目前最多到达的章节
        public static     int                           m_LvLimit = 1;                                            //系统等级不开放
        public static     int                           m_EctypeTypeID = 1;                                       //副本类型ID
        public static     int                           m_RemainderNum = 2;                                       //剩余多少次
        public static     bool                          m_CollegeTouchMove = false;                               //军团界面触屏滚动
        public static     int                           m_SecondMenuID = 1;                                       //设置选择哪一个二级菜单
        public static     int                           m_SceneTypeID = 0;                                        //场景类型ID
        public static     BattleAtttible                m_battleAtt = new BattleAtttible();                       //战场属性
        public static     ActivityWrap                  m_activity = new ActivityWrap();                          //活动属性
        public static     int                           m_HeroQualityLv = 10;                                     //英雄品质等级限制
        public static     int                           m_PlayerlvLimit = 1;                                      //玩家等级限制
        public static     bool                          bHasGetActivityPack = false;                              //buff数据包是否已收到

        public static     Dictionary<int, ShopReceiveWrap> ShopData = new Dictionary<int, ShopReceiveWrap>();      //商店数据
        public static     Dictionary<int, uint>         ShopLastRefreshTime = new Dictionary<int, uint>();        //不同商店上次刷新时间
        public static     BattleType                    s_BattleType = BattleType.BaType_PVE;                     //战场类型(PVE,PVP,神血战争)
        public static     subMorePvpBattleType          s_morePvpBattleType = subMorePvpBattleType.BaType_NONE;   //多人竞技类型(阵营战，精英战)
        public static     bool                          s_IsMorePvp = false;                                      //是多人竞技场
        public static     bool                          s_IsGroupBattle = false;                                  //是军团战
        /// <summary>
        /// Index 4 holds the main hero id cast to byte; Init rebuilds these arrays with the same
        /// values.
        /// </summary>
        public static     byte[]                        s_Tutor1Heros = new byte[] { 8, 16, 27, 31, (byte)Data_HeroProperty.MainHeroID };          //教程1上场15个英雄ID
        public static     byte[]                        s_Tutor2Heros = new byte[] { 8, 16, 27, 31, (byte)Data_HeroProperty.MainHeroID };          //教程2上场15个英雄ID
        public static     byte[]                        s_Tutor3Heros = new byte[] { 1, 2 };                      //教程3上场15个英雄ID
        public static     byte[]                        s_Tutor4Heros = new byte[] { 8, 16, 27, 31, (byte)Data_HeroProperty.MainHeroID };          //教程4上场15个英雄ID
        public static     int                           s_TutorialMainHeroLv = 18;                                //主角进入战场等级(新手教程)
        public static     ushort                        s_PvpEnemyRank = 0;                                       //PVP中打击敌人的排名
        public static     List<int>                     s_PvpBenchHeros = new List<int>();                        //PVP中观战出售的英雄ID
        public static     Dictionary<int, int>          s_TutorIDS = new Dictionary<int, int>();                  //同屏显示所有新手教程为一个id
        public static     BattleState                   s_BattleState = BattleState.BaType_None;                  //战场状态
        public static     EDeviceType                   s_DeviceType = EDeviceType.Android;                       //平台类型

        public static SystemGlobal GetInstance() { if (systemGlobal == null) { systemGlobal = new SystemGlobal(); } return systemGlobal; }
        /// <summary>
        /// A value type, so entries read from m_BattleHero are copies, though their listSkil still
        /// refers to the same list.
        /// </summary>
        public struct stBattleHero
        {
            public int                  nHeroId;
            public List<stHeroSkillInfo> listSkil;
        }
        public struct stHeroSkillInfo
        {
            public int nSkillId;
            public int nSkillLevel;
        }
        public int getMySkillLv(int heroid, int sklid)
        {
            // The first matching hero and skill win; a hero that is present but lacks the skill
            // falls through to the checks below.
            for (int i = 0; i < m_BattleHero.Count; i++)
            {
                if (m_BattleHero[i].nHeroId == heroid)
                {
                    for (int j = 0; j < m_BattleHero[i].listSkil.Count; j++)
                    {
                        if (m_BattleHero[i].listSkil[j].nSkillId == sklid)
                        {
                            return m_BattleHero[i].listSkil[j].nSkillLevel;
                        }
                    }
                }
            }

            int petId = StaticMethod.GetCurPetID();
            // Fallback: when the main hero asks for the skill that the active pet adds at its
            // current level, the main hero's first stored skill level is returned.
            if (heroid == Data_HeroProperty.MainHeroID && petId != 0)
            {
                int petLv = LeadSummon.Instance().GetSummonLv(petId);
                if (sklid == CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(petId, petLv).m_AddHeroSkill)
                {
                    return UnitySystemConf.SystemData.m_heroInfos[heroid].m_heroSkills[0];
                }
            }

            // Any other unknown hero or skill counts as level 1.
            return 1;
        }
        public int getPvpEnemySklLv(int sklid)
        {
            if (null == m_PvpEnemySkillLv)
                return 0;
            if (!m_PvpEnemySkillLv.ContainsKey(sklid))
                return 0;
            else
                return m_PvpEnemySkillLv[sklid];
        }
        public void initPvpEnemySkills(Dictionary<int, SystemData.HeroKeyInfo> heroInfos)
        {
            if (null == m_PvpEnemySkillLv)
                 m_PvpEnemySkillLv = new Dictionary<int, int>();

            // Clearing makes each call rebuild the map from heroInfos alone.
            m_PvpEnemySkillLv.Clear();
            int hid, sid;
            CData_Hero_Element hero;
            int lv;

            foreach(SystemData.HeroKeyInfo item in heroInfos.Values)
            {
                hid = item.m_heroID;
                sid = 0;
                hero = CData_Hero.GetInstance().GetValue_ByID(hid);
                if (hero.GetError())
                    continue;

                for (int idx = 0; idx < hero.m_BornSkill.Length; idx++)
                {
                    sid = hero.m_BornSkill[idx];
                    // Tests the unshifted born id, and the first hero to claim an id keeps its
                    // level, so the order of heroInfos.Values decides which hero wins a shared
                    // skill.
                    if (m_PvpEnemySkillLv.ContainsKey(sid))
                        continue;
                    lv = 0;
                    if (idx > 0)
                    {
                        // For slot 1 of any hero whose id is not 1 or 2 and whose quality is 40 or
                        // more, the skill id becomes m_UseSkill + 40. Example: m_UseSkill 12 gives
                        // skill 52. The shifted id is checked again before it is added.
                        if (idx == 1 && item.m_heroID != 1 && item.m_heroID != 2 && item.m_heroQuality >= 40)
                        {
                            //如果当前为主角二技能，且敌方应该获得的二技能不是大招，则此处修改为修改为大招
                            sid = hero.m_UseSkill + 40;
                        }
                        // Born skill idx takes level m_heroSkills[idx-1]: born skills [a, b, c]
                        // with m_heroSkills [3, 5] give a 1, b 3 and c 5, and a level missing from
                        // the list stays 0.
                        if ((idx-1) < item.m_heroSkills.Count)
                            lv = item.m_heroSkills[idx-1];
                    }
                    else 
                    {
                        //默认技能等级为1
                        lv = 1;
                    }
                    if (!m_PvpEnemySkillLv.ContainsKey(sid))
                        m_PvpEnemySkillLv.Add(sid, lv);
                }
            }
        }
        public static bool isPVE() { return SystemGlobal.s_BattleType == BattleType.BaType_PVE; }
        /// <summary>
        /// isNormalPVP and isMorePVP split PVP on s_IsMorePvp, while isMorePVE counts a PVE battle
        /// that has an enemy second team.
        /// </summary>
        public static bool isNormalPVP() { return SystemGlobal.s_BattleType == BattleType.BaType_PVP && !SystemGlobal.s_IsMorePvp; }
        public static bool isMorePVP() { return SystemGlobal.s_BattleType == BattleType.BaType_PVP && SystemGlobal.s_IsMorePvp; }
        public static bool isMorePVE() { return s_BattleType == BattleType.BaType_PVE && CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Count > 0; }
        public SystemGlobal(){ }

        public static void Init()
        {
            // Restores the static state to the same defaults as the field initializers;
            // s_DeviceType, the singleton and its instance lists are left unchanged.
            m_FinishEctypeID = 7;                                     //当前完成副本ID
            m_MaxChapterID = 1;                                       //目前最多到达的章节
            m_LvLimit = 1;                                            //系统等级不开放
            m_EctypeTypeID = 1;                                       //副本类型ID
            m_RemainderNum = 2;                                       //剩余多少次
            m_CollegeTouchMove = false;                               //军团界面触屏滚动
            m_SecondMenuID = 1;                                       //设置选择哪一个二级菜单
            m_SceneTypeID = 0;                                        //场景类型ID
            m_battleAtt = new BattleAtttible();                       //战场属性
            m_activity = new ActivityWrap();                          //活动属性
            m_HeroQualityLv = 10;                                     //英雄品质等级限制
            m_PlayerlvLimit = 1;                                      //玩家等级限制
            bHasGetActivityPack = false;                              //buff数据包是否已收到

            // New collections are created rather than cleared, so references held elsewhere keep
            // the old contents.
            ShopData = new Dictionary<int, ShopReceiveWrap>();        //商店数据
            ShopLastRefreshTime = new Dictionary<int, uint>();        //不同商店上次刷新时间
            s_BattleType = BattleType.BaType_PVE;                     //战场类型(PVE,PVP,神血战争)
            s_morePvpBattleType = subMorePvpBattleType.BaType_NONE;   //多人竞技类型(阵营战，精英战)
            s_IsMorePvp = false;                                      //是多人竞技场
            s_IsGroupBattle = false;                                  //是军团战
            s_Tutor1Heros = new byte[] { 8, 16, 27, 31, 0 };          //教程1上场15个英雄ID
            // Index 4 is overwritten with the main hero id, giving the same contents as the field
            // initializer.
            s_Tutor1Heros[4] = (byte)Data_HeroProperty.MainHeroID;

            s_Tutor2Heros = new byte[] { 8, 16, 27, 31, 0 };          //教程2上场15个英雄ID
            s_Tutor2Heros[4] = (byte)Data_HeroProperty.MainHeroID;

            s_Tutor3Heros = new byte[] { 1, 2 };                      //教程3上场15个英雄ID
            
            s_Tutor4Heros = new byte[] { 8, 16, 27, 31, 0 };          //教程4上场15个英雄ID
            s_Tutor4Heros[4] = (byte)Data_HeroProperty.MainHeroID;

            s_TutorialMainHeroLv = 18;                                //主角进入战场等级(新手教程)
            s_PvpEnemyRank = 0;                                       //PVP中打击敌人的排名
            s_PvpBenchHeros = new List<int>();                        //PVP中观战出售的英雄ID
            s_TutorIDS = new Dictionary<int, int>();                  //同屏显示所有新手教程为一个id
            s_BattleState = BattleState.BaType_None;                  //战场状态
        }
    }
}
