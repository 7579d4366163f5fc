/*
 * Battle AI for units that can sit on either side: its enemy and teammate lists swap according to
 * myTeam, choosing between the current wave's enemy list and the player list. DeadMe acts once per
 * death. It spawns the death effect, updates boss and kill-count conditions (possibly forcing a
 * win) and sets the die state. It then either calls real2Die at once or leaves the unit for its
 * killer to check later. real2Die completes the death with item drops, corpse time and the death
 * animation, and m_bRealDead keeps it from running twice.
 */
using UnityEngine;
using System.Collections.Generic;
using UnitySystemConf;
using Game;
using LuaInterface;



public class EmenyTeamAI : BaseUnitAI
{
    /// <summary>
    /// Resource name looked up in DeadMe; if the resource manager returns nothing, no effect is
    /// spawned.
    /// </summary>
    public string deadEffName = "Death_glow_sjh01";  
        public enum AI_Type
    {
        AI_default = 0,
        AI_FindLessHp,
    }

    public AI_Type aitype = AI_Type.AI_default;
    void Start()
    {
        //策划要求直接使用新的AI逻辑
        m_NewAILogic = true;
        OnInitFloatingData();
        base.Start();
    }
    //override
    public override List<BaseUnitAI> getEnemyList()
    {
        // curreWave is 1-based, so wave 1 reads emenyAllList[0].
        if (myTeam == TeamType.EmenyTeam)//敌人
        {
            return baseBt.playerList;
        }
        else
        {
            return baseBt.emenyAllList[baseBt.curreWave - 1].emenyList;
        }
    }
    //override
    public override List<BaseUnitAI> getTeamateList()
    {
        if (myTeam == TeamType.EmenyTeam)//敌人
        {
            return baseBt.emenyAllList[baseBt.curreWave - 1].emenyList;
        }
        else
        {
            return baseBt.playerList;
        }
    }
    
    public override void real2Die()
    {
        // Only a unit already marked dead gets here, and m_bRealDead stops a second run.
        if (!isDead())
            return;
        if (m_bRealDead)
            return;

        // Drops happen only for units on the enemy team, outside PVP, and only while the drop
        // switch is on.
        if (myTeam == TeamType.EmenyTeam && SystemGlobal.s_BattleType != BattleType.BaType_PVP && CGMCmd.s_EnableDropItem)//敌人
        {
            byte dropItemCount = getDropitemCount();
            baseBt.perDropitem(this.gameObject, dropItemCount, m_byDropIdxBegin);
        }

        base.real2Die();
        HeroProperty headproNew = GetComponent<HeroProperty>();
        // Units with BodyRetain get -100 instead of the 3-second default corpse time.
        if (headproNew != null && headproNew.BodyRetain)
        {
            m_fDeadBodyStayTm = -100f;
        }
        else
        {
            m_fDeadBodyStayTm = 3f;
        }

        // The death animation plays only for non-flying units whose Animation has that clip.
        if (!baseRs.isFlight)
        {
            Animation anim = getAnimation();
            if (null != anim)
            {
                AnimationState animState = anim[UNIT_DEAD_ANIMA];
                if (animState)
                {
                    anim.Play(UNIT_DEAD_ANIMA);
                }
            }
        }

        // Set after all the steps above, so any later call returns early at the guard.
        m_bRealDead = true;

        if (!IsSummon&& CGMCmd.s_EnableKillEff)
        {
            StateLogic.Instance().m_StateController.CreatRageKillEffect(gameObject);  
        }
    }
    public override bool DeadMe(float hit, GameObject killer = null)
    {
        // The tracked monster id is cleared when this unit is the one being tracked.
        if (EctypeCondition.s_DeadMonsID == m_Pro.heroID)
            EctypeCondition.s_DeadMonsID = 0;

        // Only the first call per death does the work below; repeat calls just return m_bRealDead.
        if (unit_statues != (int)UnitStatues.eDie)
        {
            base.DeadMe(hit,killer);

            // 怪物死亡特效
            GameObject deadEff = Game.ResourceManager.Instance.TryGetResObj(deadEffName) as GameObject;
            if (deadEff)
            {
                GameObject deadEffIns = GameObject.Instantiate(deadEff) as GameObject;
                deadEffIns.transform.parent = gameObject.transform;
                deadEffIns.transform.localPosition = Vector3.zero;
            }

            // If this unit was the boss being fought, the boss fight's beating mode is reset.
            if (baseBt.bossFight.targetBoss == gameObject)
            {
                baseBt.bossFight.ResetBeatingMode(true);
            }

            if (null != killer)
            {
                HeroProperty pro = killer.GetComponent<HeroProperty>();
                // The count grows only when the killer's heroID matches s_KillerHeroID. Reaching
                // the goal count and meeting the map's condition forces a win.
                if (null != pro && pro.heroID == EctypeCondition.s_KillerHeroID)
                {
                    EctypeCondition.s_KilledCount++;
                    EctypeCondition.freshView(EctypeConditionType.HeroIDKillCount);

                    if (EctypeCondition.s_KilledCount >= EctypeCondition.s_GoalKilledCount
                        && EctypeCondition.OnEcCondReched(Mgr.Prop.WorldMap.Config.m_Condition, EctypeConditionType.HeroIDKillCount))
                    {
                        baseBt.ForceTerminate(SituationType.Req_Win);
                    }
                }
            }

            SetStates((int)UnitStatues.eDie);
            baseRs.DeleteState();

            if (isOnceLife)
            {
                // Once-life units get no corpse time and are moved to y = -100 out of view. They
                // do not wait on the killer below.
                m_fDeadBodyStayTm = 0;
                this.transform.position = new Vector3(this.transform.position.x, -100, this.transform.position.z);
            }

            // Summons finish dying at once and return whatever real2Die left in m_bRealDead.
            if (false == IsSummon)
            {
                StateLogic.Instance().m_StateController.RageAddKill(gameObject);

                baseBt.onSomeoneDead(gameObject, true);
            }
            else
            {
                real2Die();
                return m_bRealDead;
            }

            // With a killer, death finishes now only if the killer allows it. Otherwise this unit
            // is queued on the killer and only plays its hit reaction, and the call returns
            // m_bRealDead, which is still false. Without a killer, real2Die runs at once.
            if (false == isOnceLife && null != killer)
            {
                BaseUnitAI killerBtAI = killer.GetComponent<BaseUnitAI>();
                if (killerBtAI.canYourEnemyReal2Die())
                {
                    real2Die();
                    return true;
                }
                else
                {
                    killerBtAI.addDeadBeChecked(GetComponent<BaseUnitAI>());

                    //此时只要肉体和ai动作就可以了
                    Hitme();
                }
            }
            else
            {
                real2Die();
                return true;
            }
        }

        return m_bRealDead;
    }

}//end of class EmenyTeamAI
