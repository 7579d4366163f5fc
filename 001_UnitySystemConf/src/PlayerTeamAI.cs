/*
 * Battle AI for the player's side: enemies are the current wave's enemy list and teammates are the
 * player list. DeadMe marks the unit dead and may start a bench replacement. Outside PVP it then
 * shortens surviving teammates' skill cooldowns, sets corpse time, and counts team deaths toward a
 * forced defeat. Revive brings only the main hero back, at 20% HP. Start must assign m_Pro before
 * base.Start and then turns the unit to face 90 degrees on the y axis.
 */
using UnityEngine;
using System.Collections.Generic;
using UnitySystemConf;
using Game;
using LuaInterface;


public class PlayerTeamAI : BaseUnitAI
{
    public enum AI_Type
    {
        AI_default = 0,
        AI_FindLessHp,
    }

    public AI_Type aitype = AI_Type.AI_default;

    //override
    public override List<BaseUnitAI> getEnemyList()
    {
        // curreWave is 1-based, so wave 1 reads emenyAllList[0].
        return baseBt.emenyAllList[baseBt.curreWave - 1].emenyList;
    }

    //override
    public override List<BaseUnitAI> getTeamateList()
    {
        return baseBt.playerList;
    }

    private void recalCD(GameObject killer)
    {
        // Counts living, non-summon teammates, then sets their cooldowns from the skill table plus
        // a bonus; the killer argument is not read.
        List<BaseUnitAI> teamad = getTeamateList();
        if (teamad.Count > 0)
        {
            int liveCount = 0;
            foreach (BaseUnitAI ua in teamad)
            {
                if (ua)
                {
                    BaseUnitAI eai = ua as BaseUnitAI;
                    if (null != eai && !eai.isDead() && !eai.IsSummon)
                    {
                        ++liveCount;
                    }
                }
            }

            if (SystemGlobal.s_BattleType != BattleType.BaType_PVP)
            {
                int bitBonus = 0;
                // Three or fewer survivors give -1800, exactly four give -1200, and five or more
                // leave cooldowns unchanged.
                if (liveCount <= 3)
                {
                    bitBonus = -1800;

                }
                else if (liveCount <= 4)
                {
                    bitBonus = -1200;
                }
                if (bitBonus < 0)
                {
                    foreach (BaseUnitAI ua in teamad)
                    {
                        if (null == ua)
                            continue;

                        BaseUnitAI eai = ua as BaseUnitAI;
                        if (null == eai || eai.isDead() || eai.IsSummon)
                            continue;

                        BaseAttack bas = ua.GetComponent<BaseAttack>();

                        // Only the first action of m_Actions_pt and of each m_ActionsList entry is
                        // changed.
                        UnitySystemConf.RoleAttackBase rab = bas.m_Actions_pt[0];
                        CData_Skill_Element skillInfo = CData_Skill.GetInstance().GetValue_BySkillID(rab.skill_id);

                        if (!skillInfo.GetError())
                        {
                            // Cooldown is recomputed from the table value, not from the current
                            // one, so repeated deaths do not stack. Example: a table cooldown of
                            // 5000 with three survivors becomes 3200.
                            rab.attack_cd = skillInfo.m_SkillCD + bitBonus;
                        }

                        for (int j = 0, len_j = bas.m_ActionsList.Count; j < len_j; j++)
                        {
                            if (bas.m_ActionsList[j].m_Actions.Count > 0)
                            {
                                rab = bas.m_ActionsList[j].m_Actions[0];
                                skillInfo = CData_Skill.GetInstance().GetValue_BySkillID(rab.skill_id);
                                if (!skillInfo.GetError())
                                {
                                    rab.attack_cd = skillInfo.m_SkillCD + bitBonus;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public override bool DeadMe(float hit, GameObject killer = null)
    {
        // Only the first call per death does the work; every call returns true.
        if (unit_statues != (int)UnitStatues.eDie)
        {
            // Set before base.DeadMe, so the base method already sees the unit as fully dead.
            m_bRealDead = true;
            base.DeadMe(hit, killer);

            SetStates((int)UnitStatues.eDie);

            // For a non-summon with a bench hero available, the bench is cached, and the bench
            // timer starts only when no bench selection is already in progress.
            if (!IsSummon && baseBt.getNextBenchHero(TeamType.PlayerTeam) > 0)
            {
                UIBattleMain.Instance().catcheBench();
                if (!UIBattleMain.Instance().isBenchHeroSelecting())
                {
                    baseBt.startBenchTm();
                    UIBattleMain.Instance().RefreshMorePvpBackUpTitle(m_Pro.heroID);
                }
            }

            recalCD(killer);

            baseRs.DeleteState();

            // Default corpse time is 3 seconds; in PVE the main hero gets -100 instead while
            // hasMoreFriend is true.
            m_fDeadBodyStayTm = 3f;
            enableRunEff(false);

            HeroProperty heroPro = GetComponent<HeroProperty>();
            if (heroPro.heroID == Data_HeroProperty.MainHeroID && SystemGlobal.s_BattleType == BattleType.BaType_PVE && hasMoreFriend())
            {
                m_fDeadBodyStayTm = -100f;
            }

            if (false == IsSummon)
            {
                baseBt.onSomeoneDead(gameObject, false);

                StateLogic.Instance().m_StateController.RageAddKill(gameObject);

                EctypeCondition.s_TeamDeadCount++;
                EctypeCondition.freshView(EctypeConditionType.TeamDeadMaxCount);

                // Reaching the team's death limit forces a defeat; both branches still return
                // true.
                if (EctypeCondition.s_TeamDeadCount >= EctypeCondition.s_TeamDeadMaxCount)
                {
                    baseBt.ForceTerminate(SituationType.Req_Failure);
                    return true;
                }
            }

            return true;
        }
        return true;
    }

    public void Revive()
    {
        HeroProperty heroInfo = GetComponent<HeroProperty>();
        // Only the main hero can revive, and only while in the die state.
        if (heroInfo.heroID == Data_HeroProperty.MainHeroID && unit_statues == (int)UnitStatues.eDie)
        {
            unit_statues = (int)UnitStatues.eStand;
            // HP comes back at 20% of the computed maximum, so maxHp 1000 gives 200.
            heroInfo.curHP = heroInfo.maxHp * 0.2f;
            UIBattleMain.Instance().LifeChange(heroInfo);
            Animation anim = getAnimation();
            if (anim != null)
                anim.CrossFade("fight_idle", animi_xi);
            UIBattleMain.Instance().resetHeroButtons();
        }
    }

    void Start()
    {
        // 策划要求从始至终使用新的AI代码，原则上只会在战斗一开始或出现新召唤物的时候执行一次AI检查
        m_NewAILogic = true;
        // m_Pro is assigned before base.Start runs.
        m_Pro = GetComponent<HeroProperty>();
        base.Start();
        RotTform.rotation = Quaternion.Euler(new Vector3(0, 90f, 0));
    }

 
}//
