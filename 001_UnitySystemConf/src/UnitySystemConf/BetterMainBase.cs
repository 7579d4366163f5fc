/*
 * Battle-state component that holds the player units, one enemy team per wave and a list of hit
 * effects, along with scene objects and wave settings. The constructor calls initMain, which
 * replaces the lists made by the field initializers with new empty ones. GetMaxPos1 and SetTeamPos
 * both count units whose player_pos is 1, but SetTeamPos also skips dead units and summons and
 * passes its count to a sibling BetterCreaterBase. hasPlayerObj looks for a unit first among the
 * players and then in the current wave's enemy team.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace UnitySystemConf
{
    public class BetterMainBase : MonoBehaviour
    {
        public bool isDebug = false;

        public bool isClear = false;
        
        public bool isOverOnec = false;

        public int isOver = 0;//设置胜利失败 1胜利 2失败
        public GameObject blood_camar = null;
        public List<GameObject> skill_lizis = null;
        public int skilltime = 0;
        public int skilltime_temp = -10000;
        [System.NonSerialized]
        public bool isStartBetter = false;//是否开始巅峰对决模式

        public GameObject blackgroud = null;//黑罩
        public GameObject tggb = null;//透光罩
        public GameObject nextWavebutton = null;//下一波出现按钮
        public GameObject waveFont = null;//本小关几英雄传
        public GameObject win_plane = null;//胜利飞机
        public GameObject beStart = null;//关卡开始指示
        public GameObject beEnd = null;//关卡结束指示
        public int totleWave = 3;//总共多少波
        public int curreWave = 1;//当前操作波
        public float office_sce = 10f;//人物开始距离
        public float office_speed = 1f;//人物开始速度
        public float office_pos = 10f;//巅峰队长移动到设定距离多远的位置，执行正常的战斗指令
        public List<BaseUnitAI> playerList = new List<BaseUnitAI>();
        public List<UnitySystemConf.EmenyTeams> emenyAllList = new List<UnitySystemConf.EmenyTeams>();
        //场上的敌人，  把动态怪也添加进去
        public List<UnitySystemConf.EmenyTeams> emenyAllList2 = new List<UnitySystemConf.EmenyTeams>();
        public List<GameObject> m_ListHitEffects = new List<GameObject>();
        protected List<GameObject> m_SummonList = null;// 召唤物（基于战斗的）数组

        public float playerx;

        public bool isLocked = false;

        public GameObject firstPrson;

        public GameObject daduanPra;//波之间的过场视频方式五的

        public GameObject Warning_bossfab;//boss预警的特效

        public float Warning_bossfab_time = 5.5f;//boss预警提前时间

        public float Warning_bossfab_endtime = 0f ;

        public GameObject trace_bt;

        public bool m_Fighting;
        public GameObject[] BattleSurface;//如果存在这个物体则镜头聚焦
        static public float s_fBattleStartPos;

        public bool m_bAllPauseAI = false;

        /// <summary>
        /// Because initMain runs here, the lists start empty and m_bNextFStartFight starts false.
        /// Any values set on the lists before this point are dropped.
        /// </summary>
        public BetterMainBase()
        {
            initMain();
        }

        public void initMain()
        {
            playerList = new List<BaseUnitAI>();
            emenyAllList = new List<EmenyTeams>();
            emenyAllList2 = new List<EmenyTeams>();
            m_ListHitEffects = new List<GameObject>();
            this.m_bNextFStartFight = false;
        }

        protected bool m_bNextFStartFight = false;
        /// <summary>
        /// Null input is ignored, and the list is created if it is missing. A linear scan keeps
        /// each effect only once, so adding the same object twice leaves one entry.
        /// </summary>
        public void addGlobalHitEffs(GameObject hitEffect )
        {
            if (null == hitEffect)
            {
                return;
            }
            if (null == m_ListHitEffects)
            {
                m_ListHitEffects = new List<GameObject>();
            }
            int count = m_ListHitEffects.Count;
            for (var i = 0; i < count; ++i)
            {
                if (m_ListHitEffects[i] == hitEffect)
                {
                    return;
                }
            }
            m_ListHitEffects.Add(hitEffect);
        }

        // 获取第一排队伍人数
        public int GetMaxPos1()
        {
            int aliveNum = 0;
            // Counts every entry with player_pos 1, including dead units and summons. This differs
            // from SetTeamPos.
            foreach (BaseUnitAI child in playerList)
            {
                if (1 == child.player_pos)
                {
                    ++aliveNum;
                }
            }
            return aliveNum;
        }

        // 设置在站位的时候真正的玩家人数
        public void SetTeamPos()
        {
            int playerCountAtPos1 = 0;
            BaseUnitAI _base;
            // Null entries are skipped. For example, if three non-summon units stand at position 1
            // and one is dead, the count is 2.
            foreach (BaseUnitAI child in playerList)
            {
                if (null != child)
                {
                    _base = (BaseUnitAI)child;
                    if (!_base.isDead()
                        && _base.IsSummon == false
                        && 1 == _base.player_pos)
                        playerCountAtPos1++;
                }

            }
            // Needs a BetterCreaterBase on the same GameObject, because the count is passed to its
            // ZhengDuiPos.
            this.GetComponent<BetterCreaterBase>().ZhengDuiPos(playerCountAtPos1);

        }


        /// <summary>
        /// Returns false for null input or for an object that has no BaseUnitAI.
        /// </summary>
        public bool hasPlayerObj(GameObject unitObj)
        {
            if (null == unitObj)
            {
                return false;
            }
            BaseUnitAI ai = unitObj.GetComponent<BaseUnitAI>();
            if (null == ai)
            {
                return false;
            }
            if (playerList.Contains(ai))
            {
                return true;
            }
            // curreWave is 1-based, so wave 1 reads index 0. curreWave must stay between 1 and
            // emenyAllList.Count. Only the current wave's team is searched, and emenyAllList2 is
            // not searched.
            if (emenyAllList[curreWave-1].emenyList.Contains(ai))
            {
                return true;
            }
            return false;
        }
    }
}
