/*
 * Player-side battle AI built on BaseUnitAI: it takes enemies from the current wave and teammates
 * from the player list. DeadMe does its work once per death, guarded by state 25. It may start the
 * bench-hero timer and resets surviving teammates' skill cooldowns by how many remain. It also
 * sets how long the body stays and counts the death toward the team-death limit, failing the
 * battle when that limit is reached. Revive brings back only the main hero from state 25.
 */
using System.Collections.Generic;
using Lang;
using UnityEngine;
using UnitySystemConf;

public class PlayerTeamAI : BaseUnitAI
{
    public enum AI_Type
    {
        AI_default = 0,
        AI_FindLessHp = 1,
    };


    public AI_Type  aitype = AI_Type.AI_default;

    public override List<BaseUnitAI> getEnemyList()
    {
        // curreWave is 1-based, so wave 1 reads index 0.
        return baseBt.emenyAllList[baseBt.curreWave - 1].emenyList;
    }

    public override List<BaseUnitAI> getTeamateList()
    {
        return baseBt.playerList;
    }

    private void recalCD(GameObject killer)
    {
        List<BaseUnitAI> listPlaerTeam = getTeamateList();
        if (listPlaerTeam.Count > 0)
        {
            // 死亡英雄CD减少。
            int alive = 0;
            for (int idx = 0; idx < listPlaerTeam.Count; idx++)
            {
                // Unity's Object-to-bool conversion skips destroyed or missing entries.
                if ((listPlaerTeam[idx]) == true)
                {
                    BaseUnitAI p = listPlaerTeam[idx] as BaseUnitAI;
                    if (p != null && p.isDead() == false && p.IsSummon == false)
                    {
                        ++alive;
                    }
                }
            }
            // In PVP, cooldowns are left untouched.
            if (SystemGlobal.s_BattleType != BattleType.BaType_PVP)
            {
                int cd = 0;
                // With 3 or fewer living non-summon heroes each cooldown is cut by 1800, with
                // exactly 4 it is cut by 1200, and with 5 or more nothing changes.
                if (alive <= 3)
                {
                    cd = -1800;
                }
                else if (alive <= 4)
                {
                    cd = -1200;
                }

                if (cd < 0)
                {
                    foreach (BaseUnitAI p in listPlaerTeam)
                    {
                        if (p == null)
                        {
                            continue;
                        }

                        if (p == null || p.isDead() == true || p.IsSummon == true)
                        {
                            continue;
                        }

                        // Only the first totem action and the first action of each action list are
                        // adjusted.
                        BaseAttack attck = p.GetComponent<BaseAttack>();
                        // 图腾
                        UnitySystemConf.RoleAttackBase skill_pt = attck.m_Actions_pt[0];
                        CData_Skill_Element elem = CData_Skill.GetInstance().GetValue_BySkillID(skill_pt.skill_id);
                        if (elem.GetError() == false)
                        {
                            // The cooldown is recomputed from the config value rather than the
                            // current one, so repeated deaths don't stack: a skill configured at
                            // 6000 becomes 4200 whenever 3 or fewer remain.
                            skill_pt.attack_cd = elem.m_SkillCD + cd;
                        }
                        // 技能
                        for (int idx = 0; idx < attck.m_ActionsList.Count; idx++)
                        {
                            if (attck.m_ActionsList[idx].m_Actions.Count > 0)
                            {
                                skill_pt = attck.m_ActionsList[idx].m_Actions[0];
                                elem = CData_Skill.GetInstance().GetValue_BySkillID(skill_pt.skill_id);
                                if (elem.GetError() == false)
                                {
                                    skill_pt.attack_cd = elem.m_SkillCD + cd;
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
        // State 25 marks a dead unit; a call while in that state does nothing and still returns
        // true.
        if (unit_statues != 25)
        {
            m_bRealDead = true;
            base.DeadMe(hit, killer);
            SetStates(25);

            if(IsSummon == false)
            {
                // A positive index means a substitute is available; the timer starts only when the
                // player is not already choosing one.
                int idx = baseBt.getNextBenchHero(TeamType.PlayerTeam);
                if (idx > 0)
                {
                    UIBattleMain.Instance().catcheBench();
                    if (!(UIBattleMain.Instance().isBenchHeroSelecting()))
                    {
                        baseBt.startBenchTm();
                        UIBattleMain.Instance().RefreshMorePvpBackUpTitle(m_Pro.heroID);
                    }
                }
            }
            recalCD(killer);
            baseRs.DeleteState();
            m_fDeadBodyStayTm = 3.0f;
            enableRunEff(false);
            HeroProperty mHeroProperty_ = this.GetComponent<HeroProperty>();
            if (mHeroProperty_.heroID == Data_HeroProperty.MainHeroID && SystemGlobal.s_BattleType == BattleType.BaType_PVE && hasMoreFriend())
            {
                // The main hero in PVE gets a negative stay time while hasMoreFriend holds,
                // instead of the 3.0 that other units get.
                m_fDeadBodyStayTm = -100.0f;
            }
            if(IsSummon == false)
            {
                baseBt.onSomeoneDead(this.gameObject);
                StateLogic.Instance().m_StateController.RageAddKill(this.gameObject);

                // Only non-summon deaths raise the team count, and reaching s_TeamDeadMaxCount
                // forces a failure.
                EctypeCondition.s_TeamDeadCount++;
                EctypeCondition.freshView(EctypeConditionType.TeamDeadMaxCount);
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
        HeroProperty mHeroProperty_ = this.GetComponent<HeroProperty>();
        // Only the main hero can be revived, and only from state 25; it returns at 20% of max HP,
        // for example 200 of 1000.
        if (mHeroProperty_.heroID == Data_HeroProperty.MainHeroID && unit_statues == 25)
        {
            unit_statues = 0;
            mHeroProperty_.curHP = mHeroProperty_.maxHp * 0.2f;
            UIBattleMain.Instance().LifeChange(mHeroProperty_);
            
            Animation ani = getAnimation();
            if (ani != null)
            {
                ani.CrossFade("fight_idle", animi_xi);
            }
            
            UIBattleMain.Instance().resetHeroButtons();
        }
    }

    void Start()
    {
        // Set before base.Start so the base setup runs with the flag on.
        m_NewAILogic = true;
        m_Pro = GetComponent<HeroProperty>();
        base.Start();

		// Turns the unit to a 90-degree Y rotation after the base setup.
		RotTform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
    }
}
