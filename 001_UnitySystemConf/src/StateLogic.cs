/*
 * Resolves skill effects in battle. StateLog takes a caster, a target, an effect ID, a level and a
 * skill ID, clones a cached effect template through GetStateAcc and, if CanStateIn admits it after
 * side, immunity, hit, probability and resistance checks, runs BreakState, StateIn, StateAffect
 * and DeathDispose in that order. Live effects are StateBase objects kept in a unit's
 * RoleStates.stateList, while RoleStates.specials and the flags beside it hold control states that
 * SpecialState sets and StateOut recomputes on removal. Many steps call StateLog again to start
 * follow-up effects, so one call can recurse several levels. Debuff and MoveTarget are not called
 * within this class and advance timed and displacement effects, and Initialization must run first
 * because it sets the accounting helper and the StateController that most paths use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;

/// <summary>
/// Shared through Instance(). Its own fields are the effect template cache and the references that
/// Initialization sets; every unit state it changes lives on the units' RoleStates, HeroProperty
/// and BaseUnitAI components.
/// </summary>
public class StateLogic
{
    /// <summary>
    /// Death kind that DeathDispose hands to BaseUnitAI.switch2DeadAction: crane when the target
    /// dies while holding special 50, flight when RoleStates.isFlight is set, and normal otherwise.
    /// Flight wins when both hold, because its test runs later.
    /// </summary>
    public enum Enum_Dead
    {
        normal = 0,
        flight = 1,//飞行致死
        crane = 2,//吊起致死
    }

    /// <summary>
    /// Special control kinds. Each value is both the m_Value0 of an OperEnum 9 effect and the key
    /// SpecialState adds to RoleStates.specials. The numbers are not contiguous, and specials also
    /// takes raw keys with no member here, such as 11 to 15, 21, 22, 31, 32, 41 and 51, which the
    /// code below tests as plain ints.
    /// </summary>
    public enum Enum_Special
    {
        flight = 30,//飞行
        down = 40,//放倒
        crane = 50,//吊起
        silence = 4,//沉默
        bound = 5,//定身
        charm = 17,//魅惑
        dizziness = 0,//目标眩晕
        frozen = 1,//目标冰冻
        knockout = 2,//目标击晕
        buckup = 3,//挑起
        imprison = 6,//目标静止
        banish = 7,
        hair = 8,
        changeBody = 18,//幻化
    }

    /// <summary>
    /// Values of BaseUnitAIBase.unit_statues.
    /// </summary>
    public static class Enum_State
    {
        /// <summary>
        /// Takes its value from BaseUnitAIBase.UNIT_DEAD, so the two always agree whatever that
        /// constant is.
        /// </summary>
        public const int S_Dead = BaseUnitAIBase.UNIT_DEAD;
    }

    /// <summary>
    /// Kinds of state BaseUnitAIBase.isOwnState asks about.
    /// </summary>
    public static class Behavior
    {
        public const int B_Action = 0;
    }

    /// <summary>
    /// Action states: keys of RoleStates.specials (Enum_Special) that hold a unit's action.
    /// </summary>
    public static class Action
    {
        /// <summary>
        /// Each action constant borrows the number of an Enum_Special member, so A_Idle is 0, A_2h
        /// is 1, A_Skill is 2 and A_GetProp is 18. Renumbering Enum_Special silently changes these
        /// as well.
        /// </summary>
        public const int A_Idle = (int)Enum_Special.dizziness;
        public const int A_2h = (int)Enum_Special.frozen;
        public const int A_Skill = (int)Enum_Special.knockout;
        public const int A_GetProp = (int)Enum_Special.changeBody;
    }

    /// <summary>
    /// Creates the instance on the first call and returns that same one afterwards. Nothing here
    /// resets it between battles, so per-battle data is cleared by Initialization instead.
    /// </summary>
    public static StateLogic Instance()
    {
        if (_Script == null)//单例
        {
            _Script = new StateLogic();
        }
        return _Script;
    }

    private static StateLogic _Script;

    #region 成员变量
    /// <summary>
    /// Transform whose rotation orients the effects that StateOut plays when a changeBody state
    /// ends. Initialization takes it from BetterMain.s_BattleInst.blood_camar when that exists.
    /// </summary>
    public Transform effCamera;
    /// <summary>
    /// Combo counter that StateAffect feeds on damage against a flying, knocked-down or craned
    /// non-player target. No code in this class assigns it, so it has to be set before such hits
    /// land.
    /// </summary>
    public Combo m_Combo;

    /// <summary>
    /// Accounting helper that turns formula IDs and parameters into numbers for StateAccount and
    /// ChangeProperty. It stays null until Initialization sets it.
    /// </summary>
    private AccountBase acc = null;
    /// <summary>
    /// Template cache keyed by effect ID, filled lazily by GetStateAcc with one StateBase that
    /// holds the loaded effect row. Templates are only cloned, never applied, and Initialization
    /// empties the cache. It is separate from RoleStates.stateList, which holds the live effects on
    /// a unit.
    /// </summary>
    public Dictionary<int, StateBase> stateList = new Dictionary<int, StateBase>();//效果ID，state
    /// <summary>
    /// Battle controller used for team life totals, the settlement hitValues table, camera shake
    /// and the BetterMain component. Several damage paths return early or skip work when it is
    /// null.
    /// </summary>
    public StateController m_StateController;
    public GameAllEx m_GameAllEx;

    #endregion

    #region 方法


    /// <summary>
    /// 获取技能效果信息并初始化参数
    /// </summary>
    /// <param name="id">效果ID</param>
    /// <param name="level">层级</param>
    /// <returns>state</returns>
    public StateBase GetStateAcc(int id, int level)
    {
        // Returns a fresh copy of the effect's template, or null when the effect row reports an
        // error. The first call for an ID loads the row and caches the template. A failing ID is
        // not cached, so each later call retries the lookup. Every caller gets its own clone with
        // ID, level and timing filled in: for example m_ChanTatolTime 2500 becomes chanTatolTime
        // 2.5, while m_ChanIntTime is copied without scaling.
        StateBase stateAcc;
        if (!stateList.ContainsKey(id))
        {
            stateAcc = new StateBase();
            stateAcc.m_effectInfo = CData_effect.GetInstance().GetValue_ByEffectID(id);
            if (stateAcc.m_effectInfo.GetError()) return null;
            stateList.Add(id, stateAcc);
        }
        // Per-use values are written to the clone, so the cached template keeps the values it was
        // loaded with.
        StateBase stateCopy = (StateBase)stateList[id].Clone();
        stateCopy.effectID = id;
        stateCopy.effectLevel = level;
        stateCopy.chanTatolTime = stateCopy.m_effectInfo.m_ChanTatolTime * 0.001f;
        stateCopy.chanIntTime = stateCopy.m_effectInfo.m_ChanIntTime;
        return stateCopy;
    }

    /// <summary>
    /// 进入效果逻辑
    /// </summary>
    /// <param name="player">施法者</param>
    /// <param name="enemy">受术者</param>
    /// <param name="id">效果id</param>
    /// <param name="level">技能等级</param>
    /// <param name="skillId">技能ID</param>
    public void StateLog(HeroProperty player, HeroProperty enemy, int id, int level, int skillId)
    {
        // Entry point for applying one effect. A null template or an error row ends the call with
        // nothing changed. The skill row is looked up on every call. It later drives the BeProb
        // slot lookup, the super-armor breaking type and the skill ID passed to follow-up effects.
        StateBase curStateAcc = GetStateAcc(id, level);

        if (curStateAcc == null || curStateAcc.m_effectInfo.GetError()) return;

        curStateAcc.player = player;
        curStateAcc.enemy = enemy;
        curStateAcc.m_skillInfo = CData_Skill.GetInstance().GetValue_BySkillID(skillId);
        // Once the effect is admitted, order matters. BreakState clears interrupted states before
        // StateIn stacks or replaces. StateAffect then applies the effect to the updated list.
        // DeathDispose runs last so it sees the HP left by the effect and all of its follow-ups.
        if (CanStateIn(curStateAcc))
        {

            BreakState(curStateAcc);//打断
            StateIn(curStateAcc);//进入
            StateAffect(curStateAcc);//状态作用
            DeathDispose(curStateAcc);
            // The dungeon team-hit counter counts only hits of this one configured effect ID, and
            // only on targets whose AI is on the eEnemy team. The condition view is refreshed
            // right after each increment.
            if (id == EctypeCondition.s_TeamHitEffectID)
            {
                BaseUnitAI eemyAi = enemy.GetComponent<BaseUnitAI>();
                if (eemyAi.myTeam == eTEAM.eEnemy)
                {
                    EctypeCondition.s_TeamHitEffCount += 1;
                    EctypeCondition.freshView(EctypeConditionType.TeamHitEffectMax);
                }
            }
        }
        else//是否有依赖位移的效果
        {
            // A refused displacement still records the caster's current position as savePos. It
            // goes on the move target or, when none is set, on the caster itself. A later OperEnum
            // 7 effect with Value0 4 then moves back to where the caster stood when this one was
            // refused.
            if (curStateAcc.m_effectInfo.m_OperEnum == 7)
            {
                if (curStateAcc.movetarget == null) curStateAcc.movetarget = curStateAcc.player.transform;
                if (curStateAcc.movetarget != null)
                {
                    RoleStates state = curStateAcc.movetarget.GetComponent<RoleStates>();
                    if (state != null)
                    {
                        state.savePos = curStateAcc.player.gameObject.transform.position;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 死亡判断
    /// </summary>
    /// <param name="curStateAcc">包含效果的参数信息</param>
    public void DeathDispose(StateBase curStateAcc)
    {
        // Runs the death sequence only once HP is at or below zero, and does nothing above that.
        // It first ends a crane hold, then updates team life, the settlement row and halos, and
        // finally asks the AI to die. ChanInterHit and ReboundHurt also call it; ReboundHurt
        // passes a clone whose roles are swapped so the attacker is the one tested.
        if (curStateAcc.enemy.curHP <= 0)
        {
            Enum_Dead isFlight = Enum_Dead.normal;
            RoleStates stateEnemy = curStateAcc.enemy.GetComponent<RoleStates>();
            // Only the first OperEnum 9 state with Value0 50 is ended. StateOut's crane branch
            // restores the normal model, and because HP is not positive it skips the follow-up
            // effect it starts for a living unit.
            if (stateEnemy.specials.ContainsKey(50))
            {
                StateBase stateBase = null;
                foreach (var state in stateEnemy.stateList)
                {
                    if (state.m_effectInfo.m_OperEnum == 9)
                    {
                        if (state.m_effectInfo.m_Value0 == 50)
                        {
                            stateBase = state;
                            break;
                        }
                    }
                }
                if (stateBase != null)
                    StateOut(stateBase);
                // Crane is chosen here, but the isFlight test further down can still overwrite it
                // with flight.
                isFlight = Enum_Dead.crane;
            }

            //----------------------------计算总血量begin-------------------------
            //获得血量信息
            if (m_StateController.m_RoleStates.Count > 1)
            {
                // Team totals are adjusted only when the battle has more than one RoleStates.
                // curHP is zero or negative here, so subtracting it adds back the overkill: a unit
                // left at −30 raises its team's total by 30. ShowhurtNumLogic has already
                // subtracted the whole hit, so the total ends up falling only by the HP the unit
                // actually had.
                if (stateEnemy.isplayer)
                {
                    m_StateController.curPlayerTotalLife -= (int)curStateAcc.enemy.curHP;
                }
                else
                {
                    m_StateController.curMonsterTotalLife -= (int)curStateAcc.enemy.curHP;
                }
            }
            //----------------------------计算总血量end---------------------------



            //记录战斗结算画面需要的血量信息begin
            string[] strValue = new string[3];
            // Settlement row for the dying unit: its picture, the total damage it dealt and its
            // name. The row is stored under the unit's index in m_RoleStates. IndexOf yields −1
            // for a unit not in that list, and −1 is then used as the key like any other.
            strValue[0] = curStateAcc.enemy.heroPic;
            strValue[1] = stateEnemy.hitTotalValue.ToString();
            strValue[2] = curStateAcc.enemy.heroName;
            int index = m_StateController.m_RoleStates.IndexOf(curStateAcc.enemy.GetComponent<RoleStates>());
            // Remove followed by Add replaces an earlier row for the same index, so only the
            // latest death record per unit is kept.
            if (!m_StateController.hitValues.ContainsKey(index))
            {
                m_StateController.hitValues.Add(index, strValue);
            }
            else
            {
                m_StateController.hitValues.Remove(index);
                m_StateController.hitValues.Add(index, strValue);
            }
            //记录结算画面需要的血量信息end

            //光环死亡逻辑begin-------------
            if (stateEnemy.haveHalo.Count > 0)
            {
                // A dying unit takes back every attribute change its halos gave, through
                // DeleHaloSkill, and its halo position list is replaced with an empty one.
                DeleHaloSkill(curStateAcc.enemy.gameObject);
                stateEnemy.haveHalo = new List<Vector3>();
            }
            //光环死亡逻辑end
            BaseUnitAI aiEnemy = curStateAcc.enemy.GetComponent<BaseUnitAI>();
            if (stateEnemy.isFlight)
            {
                isFlight = Enum_Dead.flight;
            }
            // The death animation plays only when DeadMe reports that the unit died. The caster's
            // object is passed along to DeadMe.
            if (aiEnemy.DeadMe(0f, curStateAcc.player.gameObject))//死亡触发梯队buff--------
            {
                aiEnemy.switch2DeadAction(isFlight);//播放死亡动作
            }
        }
    }//死亡判断

    /// <summary>
    /// 状态作用
    /// </summary>
    /// <param name="curStateAcc">包含效果的参数信息</param>
    private void StateAffect(StateBase curStateAcc)
    {
        // Applies an admitted effect to its target. Super armor can first veto effects from the
        // other side. The shared hit feedback then plays (sound, effects, shake, text), and
        // running knock-down and crane timers are extended. The method then branches on
        // m_OperEnum, whose case labels name each operation, and a final check can chain effect 11
        // on a flying target.
        RoleStates statesEnemy = curStateAcc.enemy.GetComponent<RoleStates>();
        RoleStates statesPlayer = curStateAcc.player.GetComponent<RoleStates>();
        BaseUnitAI aiEnemy = curStateAcc.enemy.GetComponent<BaseUnitAI>();

        bool affect = true;//可否作用

        //霸体判断
        if (curStateAcc.m_effectInfo.m_IsStopSkill != 0 && statesPlayer.isplayer != statesEnemy.isplayer)//如果为魔法or混合or物理伤害效果and来自敌人的伤害
        {
            // Super armor is tested only for effects that have m_IsStopSkill set and come from the
            // other side. CheckInteruptSkill gets breaking type 2 for control effects. Otherwise
            // the skill's m_SpellEffType decides: 1 gives 3, and 2 or 3 give 4. The type stays 0
            // when none of these applies.
            int type = 0;
            if (curStateAcc.m_effectInfo.m_IsControlEff != 0)
            {
                type = 2;//位移打断
            }
            else if (curStateAcc.m_skillInfo.m_SpellEffType == 1)
            {
                type = 3;//击飞打断
            }
            else if (curStateAcc.m_skillInfo.m_SpellEffType == 2 || curStateAcc.m_skillInfo.m_SpellEffType == 3)
            {
                type = 4;//击退打断
            }
            affect = curStateAcc.enemy.GetComponent<BaseUnitAI>().CheckInteruptSkill(type);
        }
        // When armor holds against a control effect, the state that StateIn already added is taken
        // straight out of the target's list and nothing else runs. SpecialState and the other case
        // handlers below have not run at that point. A blocked effect that is not a control effect
        // still runs everything below.
        if (!affect && curStateAcc.m_effectInfo.m_IsControlEff != 0)//如果效果不生效且是控制类的buffer，直接移除，不然可能会卡死保险
        {
            statesEnemy.stateList.Remove(curStateAcc);
            return;
        }

        //命中音效
        if (curStateAcc.m_effectInfo.m_HitSound != "0")
        {
            // The string "0" marks "no hit sound"; m_EffectText below uses the same convention.
            MusicPlayer.StartPlayMusic(StaticMethod.AdjustSoundResName(curStateAcc.m_effectInfo.m_HitSound), false);
        }

        //命中特效
        PlayEff(curStateAcc);
        //抖屏
        if (curStateAcc.m_effectInfo.m_Shake != 0)
        {
            // Shake needs a ShakeCamera on the StateController object. Without the controller or
            // the component, the shake is skipped silently.
            ShakeCamera shakeObj = null;
            if (m_StateController) shakeObj = m_StateController.GetComponent<ShakeCamera>();
            if (shakeObj)
                shakeObj.StartShake(curStateAcc.m_effectInfo.m_Shake);
        }
        //文本
        if (curStateAcc.m_effectInfo.m_EffectText != "0")
        {
            // The floating text is anchored at the target's chest, and bPlayer carries the
            // caster's side.
            FightEffectText.TextStruct effectText = new FightEffectText.TextStruct();
            effectText.showText = curStateAcc.m_effectInfo.m_EffectText;
            effectText.bPlayer = statesPlayer.isplayer;
            effectText.orgPos = aiEnemy.PosDef2Transform((UnitySystemConf.PosEff)PARTPOS.Chest).position;
            Mgr.UI.Active(FrameID.FRAME_FIGHTEFFECTTEXT, effectText, true, eUIPrioType.Prio_Default);
        }

        if (statesEnemy.isplayer)
        {
            // When the target is a player unit, its trigger-skill component is told which
            // operation kind it just received.
            BaseUnitAI sAI = curStateAcc.enemy.GetComponent<BaseUnitAI>();
            if (sAI)
                sAI.trigerSkill.SetStateTypeList(curStateAcc.m_effectInfo.m_OperEnum);
        }

        int time;
        //放倒
        time = curStateAcc.m_effectInfo.m_KoAddTime;
        // Knock-down extension: m_KoAddTime milliseconds are added to the first OperEnum 9 state
        // with Value0 40, capped at that state's Value1. For example, 1.2 s left plus 500 ms gives
        // 1.7 s, which is cut back to 1.5 s when Value1 is 1500.
        if (time > 0)
        {
            foreach (StateBase state in statesEnemy.stateList)
            {
                if (state.m_effectInfo.m_OperEnum == 9)
                {
                    if (state.m_effectInfo.m_Value0 == 40)
                    {
                        state.chanTatolTime += time * 0.001f;
                        if (state.chanTatolTime > state.m_effectInfo.m_Value1 * 0.001f)
                        {
                            state.chanTatolTime = state.m_effectInfo.m_Value1 * 0.001f;
                        }
                        break;
                    }
                }
            }
        }
        //吊起
        time = curStateAcc.m_effectInfo.m_CraneAddTime;
        // Crane extension works the same way on the first state with Value0 50, using
        // m_CraneAddTime and the same Value1 cap.
        if (time > 0)
        {
            foreach (StateBase state in statesEnemy.stateList)
            {
                if (state.m_effectInfo.m_OperEnum == 9)
                {
                    if (state.m_effectInfo.m_Value0 == 50)
                    {
                        state.chanTatolTime += time * 0.001f;
                        if (state.chanTatolTime > state.m_effectInfo.m_Value1 * 0.001f)
                        {
                            state.chanTatolTime = state.m_effectInfo.m_Value1 * 0.001f;
                        }
                        break;
                    }
                }
            }
        }


        switch (curStateAcc.m_effectInfo.m_OperEnum)
        {
            case 1://血量变更
                // A target with a shield that covers this attack type hands the whole hit to
                // DeductProtect, which deals any overflow itself. This path skips the element
                // factor, the combo, the hit animation and the win check below.
                if (statesEnemy.haveProtect && GetProtect(curStateAcc).Count > 0)
                {
                    DeductProtect(curStateAcc);
                }
                else
                {
                    float element = 0;
                    int hurt = 0;
                    int hurtAdd = 0;
                    int deathHurt = 0;
                    int afterDeathHurt = 0;
                    int hurtExtra = 0;
                    // m_beHurtType 1 makes every admitted hit deal exactly 1, with no element
                    // factor and no carrier-state restart.
                    if (curStateAcc.enemy.m_beHurtType == 1)//特殊受伤类型，固定1点伤害
                    {
                        hurtExtra = 1;
                    }
                    else
                    {
                        // hurtExtra is the formula result times the element factor, and hurtAdd is
                        // the share above 1. Hurt 200 with factor 1.25 gives hurtExtra 250 and
                        // hurtAdd 50 and plays the element hit effect. A factor at or below 1
                        // leaves hurtAdd at 0.
                        element = ElementDerate(curStateAcc);
                        hurt = StateAccount(curStateAcc);
                        hurtExtra = (int)(hurt * element);
                        if (element > 1)
                        {
                            hurtAdd = (int)(hurt * (element - 1));
                            PlayElementEff(curStateAcc);
                        }
                        //---伤害处理begin：
                        if (statesEnemy.isFlight)//击飞中的怪物
                        {
                            // On a flying target, the state with effect ID 1 is ended and started
                            // again through StateLog, unless the hit is that effect itself;
                            // SpecialState starts ID 1 when flight begins. StateAccount runs again
                            // after the removal, and the drop from the first result becomes
                            // deathHurt. deathHurt feeds the floating number and the combo count,
                            // while hurtExtra keeps the first result.
                            for (int i = 0; i < statesEnemy.stateList.Count; ++i)
                            {
                                StateBase stateAcc = statesEnemy.stateList[i];

                                if (stateAcc.effectID == 1 && curStateAcc.effectID != 1)
                                {
                                    StateOut(stateAcc);
                                    afterDeathHurt = StateAccount(curStateAcc);//真实计算后的伤害
                                    deathHurt = hurt - afterDeathHurt;
                                    StateLog(stateAcc.player, stateAcc.enemy, stateAcc.effectID, stateAcc.effectLevel, stateAcc.m_skillInfo.m_SkillID);//新的效果
                                    break;
                                }
                            }
                        }
                        // Knock-down (40) and crane (50) do the same with effect IDs 2 and 3, the
                        // IDs SpecialState starts for those states. More than one of the three
                        // blocks can run on one hit, and each one overwrites deathHurt.
                        if (statesEnemy.specials.ContainsKey(40))
                        {
                            for (int i = 0; i < statesEnemy.stateList.Count; ++i)
                            {
                                StateBase stateAcc = statesEnemy.stateList[i];
                                if (stateAcc.effectID == 2 && curStateAcc.effectID != 2)
                                {
                                    StateOut(stateAcc);
                                    afterDeathHurt = StateAccount(curStateAcc);//真实计算后的伤害
                                    deathHurt = hurt - afterDeathHurt;
                                    StateLog(stateAcc.player, stateAcc.enemy, stateAcc.effectID, stateAcc.effectLevel, stateAcc.m_skillInfo.m_SkillID);//新的效果
                                    break;
                                }
                            }
                        }
                        if (statesEnemy.specials.ContainsKey(50))
                        {
                            for (int i = 0; i < statesEnemy.stateList.Count; ++i)
                            {
                                StateBase stateAcc = statesEnemy.stateList[i];
                                if (stateAcc.effectID == 3 && curStateAcc.effectID != 3)
                                {
                                    StateOut(stateAcc);
                                    afterDeathHurt = StateAccount(curStateAcc);//真实计算后的伤害
                                    deathHurt = hurt - afterDeathHurt;
                                    StateLog(stateAcc.player, stateAcc.enemy, stateAcc.effectID, stateAcc.effectLevel, stateAcc.m_skillInfo.m_SkillID);//新的效果
                                    break;
                                }
                            }
                        }
                    }
                    // HP drops by the final amount, and hurtValue keeps that amount for
                    // SpecialLogic's life steal, rebound and stored damage. The caster's
                    // hitTotalValue grows by the same amount for the settlement screen.
                    curStateAcc.enemy.curHP -= hurtExtra;
                    curStateAcc.hurtValue = hurtExtra;
                    statesPlayer.hitTotalValue += curStateAcc.hurtValue;
                    // Without a StateController the damage path stops here: HP has already
                    // changed, but numbers, combo, hit animation and win check are skipped.
                    if (m_StateController == null) return;
                    BetterMain mainCtl = m_StateController.GetComponent<BetterMain>();
                    BossFightBase bossScript = null;
                    if (mainCtl)    bossScript = mainCtl.bossFight;
                    if (bossScript != null)
                    {
                        // The boss safe value drops only outside beating mode, and only when this
                        // target is the boss that BossFightBase tracks.
                        if (!mainCtl.beatingMode && curStateAcc.enemy.gameObject == bossScript.targetBoss)
                        {
                            bossScript.UpdateBossSafeValueByHurt(hurtExtra);
                        }
                    }
                    //---伤害处理end：

                    //---攻击飘字处理begin：
                    if (deathHurt != 0)//积累伤害
                    {
                        // Both calls in effect pass deathHurt, since it is 0 whenever the else
                        // branch runs.
                        ShowhurtNumLogic(curStateAcc, curStateAcc.enemy, hurtExtra, hurtAdd, curStateAcc.m_effectInfo.m_Element, deathHurt);
                    }
                    else
                    {
                        ShowhurtNumLogic(curStateAcc, curStateAcc.enemy, hurtExtra, hurtAdd, curStateAcc.m_effectInfo.m_Element, 0);
                    }
                    //---攻击飘字处理end：

                    //---连击处理begin：
                    bool isCombo = (statesEnemy.isFlight || statesEnemy.specials.ContainsKey(40) || statesEnemy.specials.ContainsKey(50)) && !statesEnemy.isplayer;
                    // isCombo needs a non-player target that is in flight, knocked down or craned.
                    // The combo UI appears only for a player caster and picks sky, break or crane
                    // hit in that order of precedence. m_Combo counts every such hit whoever cast
                    // it.
                    if (statesPlayer.isplayer)//玩家技能的连击场景
                    {
                        if (isCombo)
                        {
                            FlightComboShow.ComboType t = FlightComboShow.ComboType.none;
                            if (statesEnemy.isFlight)
                                t = FlightComboShow.ComboType.skyHit;
                            else if (statesEnemy.specials.ContainsKey(40))
                                t = FlightComboShow.ComboType.breakHit;
                            else if (statesEnemy.specials.ContainsKey(50))
                                t = FlightComboShow.ComboType.craneHit;
                            FlightCombo.Instance().CreatComboUI(curStateAcc.effectID, curStateAcc.player.gameObject, curStateAcc.enemy.gameObject, t);
                        }
                    }
                    if (isCombo)
                    {
                        m_Combo.PlusCombo(deathHurt);
                        if (bossScript != null)
                        {
                            if (!mainCtl.beatingMode && curStateAcc.enemy.gameObject == bossScript.targetBoss)
                            {
                                bossScript.UpdateBossSafeValueByCombo();
                            }
                        }
                    }
                    //---连击处理end：

                    //---技能吸血，反弹处理begin：
                    SpecialLogic(curStateAcc);
                    // Hit animations play only on this damage path, not for heals or for periodic
                    // ticks.
                    PlayHitAnimation(curStateAcc);
                    //---技能吸血，反弹处理end：

                    //---副本通关条件检查
                    EctypeConditionType combCond = EctypeCondition.CheckCombCond();//当前连击条件检测
                    // A combo-based clear condition met by this hit ends the battle as a win at
                    // once. mainCtl is the BetterMain read above.
                    if (EctypeCondition.OnEcCondReched(Mgr.Prop.WorldMap.Config.m_Condition, combCond))//在该战斗中连击条件达成，且是通关条件的一部分
                    {
                        mainCtl.ForceTerminate(SituationType.Req_Win);//令其马上成功通关
                    }
                }
                break;
            case 2://治疗状态
                // Heal: the formula value is added to HP and shown as a negative number.
                // ShowhurtNumLogic treats a negative number as healing and raises the team life
                // total instead of lowering it.
                int healValue = StateAccount(curStateAcc);
                curStateAcc.enemy.curHP += healValue;
                ShowhurtNumLogic(curStateAcc, curStateAcc.enemy, -healValue, 0, curStateAcc.m_effectInfo.m_Element);
                break;
            case 3://蓝量增加
                // Cases 3 and 4 add or subtract the formula value on MP, with no number shown.
                int beforeValueMpAdd = StateAccount(curStateAcc);
                curStateAcc.enemy.curMP += beforeValueMpAdd;
                break;
            case 4://蓝量变更
                int beforeValue = StateAccount(curStateAcc);
                curStateAcc.enemy.curMP -= beforeValue;
                break;
            case 5://属性变更  效果5
                // Attribute change: ChangeProperty edits m_originalPro and records each amount, so
                // StateOut can undo it through RebackPro.
                ChangeProperty(curStateAcc);
                break;
            case 6://持续时间作用
                // A periodic effect takes its first tick here when it enters; Debuff drives the
                // later ticks.
                ChanInterHit(curStateAcc);
                break;
            case 7://位移
                // Displacement only sets up the move here. MoveTarget carries it out step by step
                // and ends the state on arrival.
                StateMove(curStateAcc);
                break;
            case 8://护盾
                // The shield's capacity is the formula result, and DeductProtect uses it up later.
                AddProtect(curStateAcc);
                break;
            case 9://特殊状态
                // Special control state: SpecialState sets the flags and the specials key, and
                // StateShow then plays the matching visuals.
                SpecialState(curStateAcc);
                StateShow(curStateAcc);
                break;
            case 10://反弹
                // Rebound states are listed by attack type, 1 and 2, as matched against m_AttType
                // in SpecialLogic. StateOut removes them again.
                if (curStateAcc.m_effectInfo.m_Value0 == 1) statesEnemy.phyReboundList.Add(curStateAcc);
                if (curStateAcc.m_effectInfo.m_Value0 == 2) statesEnemy.magReboundList.Add(curStateAcc);
                break;
            case 11://保存伤害
                SaveHurt(curStateAcc);
                break;
            case 14://效果触发
                // Trigger effect: Value0 and Value1 hold effect IDs that are applied in turn with
                // this effect's caster, target, level and skill; 0 means none. Each one goes
                // through the full StateLog checks.
                if (curStateAcc.m_effectInfo.m_Value0 != 0) StateLog(curStateAcc.player, curStateAcc.enemy, (int)curStateAcc.m_effectInfo.m_Value0, curStateAcc.effectLevel, curStateAcc.m_skillInfo.m_SkillID);
                if (curStateAcc.m_effectInfo.m_Value1 != 0) StateLog(curStateAcc.player, curStateAcc.enemy, (int)curStateAcc.m_effectInfo.m_Value1, curStateAcc.effectLevel, curStateAcc.m_skillInfo.m_SkillID);
                break;
            default: break;
        }
        // After any operation, an effect with m_IsHover that hits a flying target chains effect 11
        // on it with the same caster, level and skill.
        if (statesEnemy.isFlight)//控制状态下防止控制
        {
            if (curStateAcc.m_effectInfo.m_IsHover != 0)
            {
                StateLog(curStateAcc.player, curStateAcc.enemy, 11, curStateAcc.effectLevel, curStateAcc.m_skillInfo.m_SkillID);
            }
        }
    }

    /// <summary>
    /// 播放一些受击动作时的其它方面的表现
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void PlayHitAnimation(StateBase curStateAcc)
    {
        // Plays a short hit reaction for knocked-down or craned targets, then queues the matching
        // looping idle. Each block acts only when its clip exists. A target holding both states
        // runs both blocks, and the crane block's Stop replaces the knock-down reaction.
        RoleStates statesEnemy = curStateAcc.enemy.GetComponent<RoleStates>();
        BaseUnitAI aiEnemy = curStateAcc.enemy.GetComponent<BaseUnitAI>();
        Animation m_Animation = aiEnemy.getAnimation();
        if (null == m_Animation) return;
        if (statesEnemy.specials.ContainsKey(40))
        {
            AnimationClip clip = m_Animation.GetClip("break_beattack");
            if (clip)
            {
                m_Animation.Stop();
                m_Animation.Play("break_beattack");
                // The idle is set to loop before it is queued, so it repeats after the reaction
                // until something else plays.
                AnimationState anis = m_Animation["break_idle"];
                if (anis)
                {
                    anis.wrapMode = WrapMode.Loop;
                    m_Animation.PlayQueued("break_idle");
                }
            }
        }
        if (statesEnemy.specials.ContainsKey(50))
        {
            AnimationClip clip = m_Animation.GetClip("beattack");
            if (clip)
            {
                m_Animation.Stop();
                m_Animation.Play("beattack");
                AnimationState anis = m_Animation["fight_idle"];
                if (anis)
                {
                    anis.wrapMode = WrapMode.Loop;
                    m_Animation.PlayQueued("fight_idle");
                }
            }
        }
    }
    /// <summary>
    /// 效果伤害值计算
    /// </summary>
    /// <param name="curStateAcc"></param>
    /// <returns>参数值</returns>
    private int StateAccount(StateBase curStateAcc)
    {
        // Computes the formula value for damage, heals, mana, shields and periodic ticks. The
        // current layer (curEffLayer 1 to 3) picks which three parameters go in; any other layer
        // leaves all three at 0. m_OperType selects the formula inside AccountBase, which also
        // receives level growth, the last hurtValue, the caster's saveHurt and the crit flag.
        // BeCrit must therefore run before this for a crit to count.
        float[] tempValue = new float[3];
        int tempType = curStateAcc.curEffLayer;
        switch (tempType)
        {
            case 1:
                tempValue = new float[] { curStateAcc.m_effectInfo.m_Layer1Para1, curStateAcc.m_effectInfo.m_Layer1Para2, curStateAcc.m_effectInfo.m_Layer1Para3 };
                break;
            case 2:
                tempValue = new float[] { curStateAcc.m_effectInfo.m_Layer2Para1, curStateAcc.m_effectInfo.m_Layer2Para2, curStateAcc.m_effectInfo.m_Layer2Para3 };
                break;
            case 3:
                tempValue = new float[] { curStateAcc.m_effectInfo.m_Layer3Para1, curStateAcc.m_effectInfo.m_Layer3Para2, curStateAcc.m_effectInfo.m_Layer3Para3 };
                break;
            default: break;
        }

        AccountBase.CAccountArg arg = new AccountBase.CAccountArg
        {
            m_player = curStateAcc.player,
            m_enemy = curStateAcc.enemy,
            m_id = curStateAcc.m_effectInfo.m_OperType,
            m_v1 = tempValue[0],
            m_v2 = tempValue[1],
            m_v3 = tempValue[2],
            m_baseNum = curStateAcc.m_effectInfo.m_BaseNum,
            m_lvup = curStateAcc.m_effectInfo.m_LvupNum,
            m_level = curStateAcc.effectLevel,
            m_effHurt = curStateAcc.hurtValue,
            m_saveHurt = curStateAcc.player.GetComponent<RoleStates>().saveHurt,
            m_beCrit = curStateAcc.beCrit,
        };

        return acc.GetAccountFun(arg);
    }//伤害值计算
    /// <summary>
    /// Turns a per-mille reduction into a factor: 200 gives 0.8, and a negative value raises
    /// damage, −300 giving 1.3.
    /// </summary>
    private float ElementChange(float f)
    {
        return 1 - f / 1000.0f;
    }
    /// <summary>
    /// 属性伤害减免系数
    /// </summary>
    /// <param name="curStateAcc"></param>
    /// <returns>伤害系数</returns>
    private float ElementDerate(StateBase curStateAcc)
    {
        // Element 0 is neutral at 1.0, and elements 1 to 6 read the target's matching reduction
        // stat. Any other element value returns the initial 0.0.
        float derate = 0.0f;
        switch (curStateAcc.m_effectInfo.m_Element)
        {
            case 0:
                derate = 1.0f;
                break;
            case 1:
                derate = ElementChange(curStateAcc.enemy.m_HumanHurtSub);
                break;
            case 2:
                derate = ElementChange(curStateAcc.enemy.m_BloodHurtSub);
                break;
            case 3:
                derate = ElementChange(curStateAcc.enemy.m_WolfHurtSub);
                break;
            case 4:
                derate = ElementChange(curStateAcc.enemy.m_DevilHurtSub);
                break;
            case 5:
                derate = ElementChange(curStateAcc.enemy.m_LightHurtSub);
                break;
            case 6:
                derate = ElementChange(curStateAcc.enemy.m_DarkHurtSub);
                break;
            default: break;
        }
        return derate;
    }
    #region 属性效果
    /// <summary>
    /// 属性效果
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void ChangeProperty(StateBase curStateAcc)
    {
        // Applies up to three attribute changes from the current layer. Each slot has an attribute
        // ID, turned into an emAttr name with the EA_ prefix, plus a formula ID and the shared
        // layer parameters. A slot whose ID is 0 becomes "EA_0" and is skipped. All three amounts
        // are computed first and then applied to the target's m_originalPro.
        string[] strValue = new string[3];
        float[] oriValue = new float[3];
        float[] changeValues = new float[3];
        float[] typeValue = new float[3];
        float[] tempValue = new float[3];
        int layerType = curStateAcc.curEffLayer;
        switch (layerType)
        {
            case 1:
                strValue = new string[] { "EA_" + curStateAcc.m_effectInfo.m_Layer1AttrID1, "EA_" + curStateAcc.m_effectInfo.m_Layer1AttrID2, "EA_" + curStateAcc.m_effectInfo.m_Layer1AttrID3 };
                typeValue = new float[] { curStateAcc.m_effectInfo.m_Layer1AttrValue1, curStateAcc.m_effectInfo.m_Layer1AttrValue2, curStateAcc.m_effectInfo.m_Layer1AttrValue3 };
                tempValue = new float[] { curStateAcc.m_effectInfo.m_Layer1Para1, curStateAcc.m_effectInfo.m_Layer1Para2, curStateAcc.m_effectInfo.m_Layer1Para3 };
                break;
            case 2:
                strValue = new string[] { "EA_" + curStateAcc.m_effectInfo.m_Layer2AttrID1, "EA_" + curStateAcc.m_effectInfo.m_Layer2AttrID2, "EA_" + curStateAcc.m_effectInfo.m_Layer2AttrID3 };
                typeValue = new float[] { curStateAcc.m_effectInfo.m_Layer2AttrValue1, curStateAcc.m_effectInfo.m_Layer2AttrValue2, curStateAcc.m_effectInfo.m_Layer2AttrValue3 };
                tempValue = new float[] { curStateAcc.m_effectInfo.m_Layer2Para1, curStateAcc.m_effectInfo.m_Layer2Para2, curStateAcc.m_effectInfo.m_Layer2Para3 };
                break;
            case 3:
                strValue = new string[] { "EA_" + curStateAcc.m_effectInfo.m_Layer3AttrID1, "EA_" + curStateAcc.m_effectInfo.m_Layer3AttrID2, "EA_" + curStateAcc.m_effectInfo.m_Layer3AttrID3 };
                typeValue = new float[] { curStateAcc.m_effectInfo.m_Layer3AttrValue1, curStateAcc.m_effectInfo.m_Layer3AttrValue2, curStateAcc.m_effectInfo.m_Layer3AttrValue3 };
                tempValue = new float[] { curStateAcc.m_effectInfo.m_Layer3Para1, curStateAcc.m_effectInfo.m_Layer3Para2, curStateAcc.m_effectInfo.m_Layer3Para3 };
                break;
            default: break;
        }
        for (int i = 0; i < 3; i++)
        {
            // Unlike StateAccount, the formula ID here comes from each slot's attribute value, not
            // from m_OperType.
            AccountBase.CAccountArg arg = new AccountBase.CAccountArg
            {
                m_player = curStateAcc.player,
                m_enemy = curStateAcc.enemy,
                m_id = (int)typeValue[i],
                m_v1 = tempValue[0],
                m_v2 = tempValue[1],
                m_v3 = tempValue[2],
                m_baseNum = curStateAcc.m_effectInfo.m_BaseNum,
                m_lvup = curStateAcc.m_effectInfo.m_LvupNum,
                m_level = curStateAcc.effectLevel,
                m_effHurt = curStateAcc.hurtValue,
                m_saveHurt = curStateAcc.player.GetComponent<RoleStates>().saveHurt,
                m_beCrit = curStateAcc.beCrit,
            };
            changeValues[i] = acc.GetAccountFun(arg);
        }

        for (int i = 0; i < 3; i++)
        {
            //属性变更------------begin
            if (strValue[i] != "EA_0")
            {
                // Enum.Parse throws for a name that is not an emAttr member, so attribute IDs in
                // effect data must match those member names after the EA_ prefix.
                int index = (int)Enum.Parse(typeof(CData_Hero_Element.emAttr), strValue[i]);
                oriValue[i] = curStateAcc.enemy.m_originalPro[index];
                // Value0 1 lowers the attribute and anything else raises it. changeRecord keeps
                // the amount so RebackPro reverses exactly that much: an original 500 lowered by
                // 80 becomes 420, and removal adds the 80 back even if the base changed in the
                // meantime.
                if (curStateAcc.m_effectInfo.m_Value0 == 1)
                {
                    curStateAcc.changeRecord[i] = changeValues[i];
                    curStateAcc.enemy.m_originalPro[index] = oriValue[i] - curStateAcc.changeRecord[i];
                }
                else
                {
                    curStateAcc.changeRecord[i] = changeValues[i];
                    curStateAcc.enemy.m_originalPro[index] = oriValue[i] + curStateAcc.changeRecord[i];
                }
            }
        }
        // enemy.Count runs once, after all slots are written. Player units then let their trigger
        // skills re-read attributes.
        curStateAcc.enemy.Count();
        TrigerSkillBase script = curStateAcc.enemy.GetComponent<TrigerSkillBase>();
        RoleStates myState = curStateAcc.enemy.GetComponent<RoleStates>();
        if (script && myState && myState.isplayer)
        {
            script.GetTrigerSkillAttri(TrigerSkillBase.TrigerType.TT_1, curStateAcc.enemy.gameObject, false);
        }
        // The health-bar control icons are refreshed through ShowUIByChangeData, which reads the
        // float, knock-down and crane resistances.
        ShowUIByChangeData(curStateAcc);
    }
    #endregion

    #region 特效播放
    /// <summary>
    /// 特效播放
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void PlayEff(StateBase curStateAcc)
    {
        // Spawns hit effects on the target every time, and keep effects only when this state is
        // not taking over an earlier copy. Each row of m_HitEff and m_KeepEff holds a resource
        // name and an optional lifetime string, parsed with the invariant culture and defaulting
        // to 1 second. With m_LayerEff 1 the layer number is appended to the name, so a name "x"
        // at layer 2 loads "x2".
        string[][] strList = curStateAcc.m_effectInfo.m_HitEff;
        // Only the list of references is cleared; earlier hit effect objects are left untouched.
        curStateAcc.hitEffobj.Clear();

        if (strList != null && strList.Length > 0)
        {
            for (int i = 0; i < strList.Length; i++)
            {
                string strRes = strList[i][0];
                if (curStateAcc.m_effectInfo.m_LayerEff == 1) strRes += curStateAcc.curEffLayer;

                if (ComFunc.isStringValued(strRes))
                {
                    GameObject effPrefab = Game.ResourceManager.Instance.TryGetResObj(strRes, null, null, true, true, ResMgr.Resource.UFResUseType.BattleStuff) as GameObject;
                    if (effPrefab)
                    {
                        float fTm = 1f;
                        if (strList[i].Length >= 2)
                            fTm = float.Parse(strList[i][1], System.Globalization.CultureInfo.InvariantCulture);
                        GameObject hitEffObj = StaticMethod.playEffectAtGobj(effPrefab, curStateAcc.enemy.gameObject, Quaternion.identity, fTm);
                        if (hitEffObj != null)
                        {
                            StaticMethod.AddGOjb2List(hitEffObj, curStateAcc.hitEffobj);
                            Vector3 rota = curStateAcc.player.transform.rotation.eulerAngles;
                            // Hit effects face the caster's yaw minus 90 degrees, ignoring its
                            // pitch and roll.
                            hitEffObj.transform.rotation = Quaternion.Euler(new Vector3(0, rota.y - 90, 0));
                        }
                    }
                }
            }
        }//命中特效

        // StateIn sets haveSame when this state replaces one with the same ID and m_LayerEff 0,
        // and it has already moved the old keep effects onto this state. So no keep effects are
        // spawned here, and the flag is cleared so the next removal destroys them.
        if (!curStateAcc.haveSame)
        {
            float time;
            for (int i = 0; i < curStateAcc.m_effectInfo.m_KeepEff.Length; i++)
            {
                string strRes = curStateAcc.m_effectInfo.m_KeepEff[i][0];
                // Keep effects are not spawned for a target already at 0 HP or below.
                if (strRes != "0" && (curStateAcc.enemy.curHP > 0.0f))
                {
                    if (curStateAcc.m_effectInfo.m_LayerEff == 1) strRes += curStateAcc.curEffLayer;

                    GameObject effPrefab = Game.ResourceManager.Instance.TryGetResObj(strRes, null, null, true, true, ResMgr.Resource.UFResUseType.BattleStuff) as GameObject;
                    if (effPrefab)
                    {
                        time = 1f;
                        if (curStateAcc.m_effectInfo.m_KeepEff[i].Length >= 2)
                            time = float.Parse(curStateAcc.m_effectInfo.m_KeepEff[i][1], System.Globalization.CultureInfo.InvariantCulture);
                        GameObject keepEffObj = StaticMethod.playEffectAtGobj(effPrefab, curStateAcc.enemy.gameObject, Quaternion.identity, time);
                        if (curStateAcc.enemy.curHP <= 0.0)
                        {
                            if (keepEffObj != null)
                            {
                                keepEffObj.SetActive(false);
                            }
                        }
                        else
                        {
                            if (keepEffObj != null)
                                StaticMethod.AddGOjb2List(keepEffObj, curStateAcc.keepEffobj);
                        }
                    }
                }
            }//持续特效处理
        }
        else curStateAcc.haveSame = false;
        return;
    }

    private Vector3 GetPos(StateBase curStateAcc, GameObject effObj, out Transform bindTo)
    {
        // Finds the spawn point from the prefab's PartoceSystemManager.EffPosSet, mapped to a
        // body-part transform of the target. That same transform is also returned through bindTo.
        BaseUnitAI aiEnemy = curStateAcc.enemy.GetComponent<BaseUnitAI>();
        Vector3 pos = Vector3.zero;
        PosEff eff = effObj.GetComponent<PartoceSystemManager>().EffPosSet;
        Transform trs = aiEnemy.PosDef2Transform(eff);
        pos = trs.position;
        bindTo = trs;
        return pos;
    }

    /// <summary>
    /// 属性伤害特效播放
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void PlayElementEff(StateBase curStateAcc)
    {
        // Loads the element hit effect named "common_spellhit_" followed by the element number. It
        // is instantiated unparented at the target's body part, with render queue 3333.
        string effectName = "common_spellhit_" + curStateAcc.m_effectInfo.m_Element + "";
        GameObject eff = Game.ResourceManager.Instance.TryGetResObj(effectName, null, null, true, true, ResMgr.Resource.UFResUseType.BattleStuff) as GameObject;
        if (eff)
        {
            Transform bindTo;
            var tempObj = UnityEngine.GameObject.Instantiate(eff, GetPos(curStateAcc, eff, out bindTo), Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetTargetRenderQueue(tempObj, 3333);
        }
    }
    #endregion

    #region 状态进入
    /// <summary>
    /// 状态进入
    /// </summary>
    private bool CanStateIn(StateBase curStateAcc)
    {

        //玩家位移，忽视颤抖检测
        if (curStateAcc.m_effectInfo.m_OperEnum == 7)
        {
            // Decides whether an effect may land, checking in order and returning at the first
            // decisive test. Caster-side displacement (OperEnum 7 with Value0 3 or 4) always
            // passes, even against a dead target. Otherwise a target whose AI is really dead
            // refuses. A stored trigger (OperEnum 14) is refused while one is already held.
            // Same-side effects are accepted except displacement on a moving unit. Effects from
            // the other side pass hurt-type, immunity and control filters before BeHit rolls.
            if (curStateAcc.m_effectInfo.m_Value0 == 3 || curStateAcc.m_effectInfo.m_Value0 == 4)
            {
                return true;
            }
        }


        bool isPositionEff = curStateAcc.m_effectInfo.m_OperEnum == 7 && curStateAcc.m_effectInfo.m_Value0 == 3;
        GameObject enemyObj = curStateAcc.enemy.gameObject;
        if (!isPositionEff && enemyObj != null)
        {
            BaseUnitAI aiEnemy = enemyObj.GetComponent<BaseUnitAI>();
            if (aiEnemy != null && aiEnemy.isRealDead())
            {
                return false;
            }
        }

        if (curStateAcc.m_effectInfo.m_OperEnum == 14)
        {
            RoleStates statesEnemy = curStateAcc.enemy.GetComponent<RoleStates>();
            // Only one stored trigger may sit in state_14_Auto at a time; StateIn follows the same
            // rule.
            if (statesEnemy.state_14_Auto.Count > 0) return false;
        }
        else
        {
            RoleStates statesEnemy = curStateAcc.enemy.GetComponent<RoleStates>();
            // Same-side effects skip every immunity and every roll. The only refusal is
            // displacement on a unit that is already being moved.
            if (curStateAcc.player.GetComponent<RoleStates>().isplayer == statesEnemy.isplayer)
            {
                if (statesEnemy.isMoving)
                {
                    if (curStateAcc.m_effectInfo.m_OperEnum == 7)
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                bool refuse = false;
                // m_beHurtType limits what can touch the target. Type 1 refuses HurtType 1. Types
                // 2 to 5 accept only HurtType 0 or, respectively, HurtType 1, 2, 3 or 4. Type 0
                // and any other value accept everything.
                switch (curStateAcc.enemy.m_beHurtType)
                {
                    case 1:
                        refuse = curStateAcc.m_effectInfo.m_HurtType == 1;
                        break;
                    case 2:
                        refuse = !((curStateAcc.m_effectInfo.m_HurtType == 1) || (curStateAcc.m_effectInfo.m_HurtType == 0));
                        break;
                    case 3:
                        refuse = !((curStateAcc.m_effectInfo.m_HurtType == 2) || (curStateAcc.m_effectInfo.m_HurtType == 0));
                        break;
                    case 4:
                        refuse = !((curStateAcc.m_effectInfo.m_HurtType == 3) || (curStateAcc.m_effectInfo.m_HurtType == 0));
                        break;
                    case 5:
                        refuse = !((curStateAcc.m_effectInfo.m_HurtType == 4) || (curStateAcc.m_effectInfo.m_HurtType == 0));
                        break;
                    default: break;
                }
                if (refuse)
                {
                    return false;
                }

                // stateNulity is set by specials 6, 7, 8, 13 and 15, and it refuses every effect
                // from the other side, damage included.
                if (statesEnemy.stateNulity)
                {
                    return false;
                }
                // Physical and magic immunity block only damage and periodic effects (OperEnum 1
                // or 6) whose m_AttType is 1 and 2 respectively.
                if (statesEnemy.phyNullity)
                {
                    if (curStateAcc.m_effectInfo.m_OperEnum == 1 || curStateAcc.m_effectInfo.m_OperEnum == 6)
                    {
                        if (curStateAcc.m_effectInfo.m_AttType == 1)
                        {
                            return false;
                        }
                    }
                }
                if (statesEnemy.magNullity)
                {
                    if (curStateAcc.m_effectInfo.m_OperEnum == 1 || curStateAcc.m_effectInfo.m_OperEnum == 6)
                    {
                        if (curStateAcc.m_effectInfo.m_AttType == 2)
                        {
                            return false;
                        }
                    }
                }
                if (statesEnemy.moveNullity)
                {
                    if (curStateAcc.m_effectInfo.m_OperEnum == 7)
                    {
                        return false;
                    }
                }
                // Control immunity refuses any effect flagged as control. For flight, down and
                // crane in PVE, the battle UI is also told the state was resisted; other kinds are
                // refused silently.
                if (statesEnemy.controlNulity)
                {
                    if (curStateAcc.m_effectInfo.m_IsControlEff != 0)
                    {
                        if (curStateAcc.m_effectInfo.m_OperEnum == 9 && SystemGlobal.isPVE())
                        {
                            switch ((Enum_Special)(int)curStateAcc.m_effectInfo.m_Value0)
                            {
                                case Enum_Special.flight://飞行
                                case Enum_Special.down://放倒
                                case Enum_Special.crane://吊起
                                    {
                                        UIBattleMain.Instance().showSpecStateRes((Enum_Special)(int)curStateAcc.m_effectInfo.m_Value0);
                                    }
                                    break;
                                default: break;
                            }
                        }
                        return false;
                    }
                }
                // A flying target can be neither moved nor given buckup, down or crane.
                if (statesEnemy.isFlight)//控制状态下防止控制
                {
                    if (curStateAcc.m_effectInfo.m_OperEnum == 7)//不能被拉动
                    {
                        return false;
                    }
                    if (curStateAcc.m_effectInfo.m_OperEnum == 9)//不能触发控制
                    {
                        if (curStateAcc.m_effectInfo.m_Value0 == (int)Enum_Special.buckup
                            || curStateAcc.m_effectInfo.m_Value0 == (int)Enum_Special.down
                            || curStateAcc.m_effectInfo.m_Value0 == (int)Enum_Special.crane)
                        {
                            return false;
                        }
                    }
                }
                if (statesEnemy.specials.ContainsKey(40))//-倒地
                {
                    // While the target is knocked down, a second knock-down is refused by Value0
                    // alone, whatever the operation kind. Displacement and buckup, flight or crane
                    // are refused as well. The crane block below mirrors this.
                    if (curStateAcc.m_effectInfo.m_Value0 == 40)//放倒
                    {
                        return false;
                    }
                    if (curStateAcc.m_effectInfo.m_OperEnum == 7)//不能被拉动
                    {
                        return false;
                    }
                    if (curStateAcc.m_effectInfo.m_OperEnum == 9)//不能触发控制
                    {
                        if (curStateAcc.m_effectInfo.m_Value0 == (int)Enum_Special.buckup
                            || curStateAcc.m_effectInfo.m_Value0 == (int)Enum_Special.flight
                            || curStateAcc.m_effectInfo.m_Value0 == 50)//吊起
                        {
                            return false;
                        }
                    }
                }
                if (statesEnemy.specials.ContainsKey(50))
                {
                    if (curStateAcc.m_effectInfo.m_Value0 == 50)//吊起
                    {
                        return false;
                    }
                    if (curStateAcc.m_effectInfo.m_OperEnum == 7)//不能被拉动
                    {
                        return false;
                    }
                    if (curStateAcc.m_effectInfo.m_OperEnum == 9)//不能触发控制
                    {
                        if (curStateAcc.m_effectInfo.m_Value0 == (int)Enum_Special.buckup
                            || curStateAcc.m_effectInfo.m_Value0 == (int)Enum_Special.flight
                            || curStateAcc.m_effectInfo.m_Value0 == 40)//放倒
                        {
                            return false;
                        }
                    }
                }
                // A moving target refuses displacement and every special state from the other
                // side.
                if (statesEnemy.isMoving)//是否在移动状态
                {
                    if (curStateAcc.m_effectInfo.m_OperEnum == 7 || curStateAcc.m_effectInfo.m_OperEnum == 9)//不受位移与控制效果
                    {
                        return false;
                    }
                }
                // BeHit makes the final random decisions and also sets beCrit on a hit.
                if (BeHit(curStateAcc))
                {
                    return true;
                }
                return false;
            }
        }

        return true;
    }//逻辑1
    private bool BeHit(StateBase curStateAcc)
    {
        // Rolls the hit, probability and resistance checks in that order and shows the matching
        // floating text. Only damage effects (OperEnum 1) can miss. totalHit is HitOdds minus
        // Dodge, kept within 0 to 1000, and rolls at or below it hit: HitOdds 850 against Dodge
        // 100 hits on rolls up to 750.
        bool hit = false;

        RoleStates statesPlayer = curStateAcc.player.GetComponent<RoleStates>();
        RoleStates statesEnemy = curStateAcc.enemy.GetComponent<RoleStates>();
        BaseUnitAI aiEnemy = curStateAcc.enemy.GetComponent<BaseUnitAI>();


        if (curStateAcc.m_effectInfo.m_OperEnum != 1)//只有伤害buff才计算命中
        {
            hit = true;
        }
        else
        {
            float totalHit = statesPlayer.m_HeroProperty.m_HitOdds - statesEnemy.m_HeroProperty.m_Dodge;
            totalHit = Mathf.Clamp(totalHit, 0, 1000);
            int randHit = GameRandom.Random(1, 1000);
            hit = randHit <= totalHit;
        }

        if (hit)
        {
            // A failed probability roll refuses silently, with no text, unlike a resist or a
            // dodge.
            if (BeProb(curStateAcc))//概率判断
            {
                // On a resist, flight, down and crane in PVE also report to the battle UI, as in
                // the control immunity case.
                if (BeResist(curStateAcc))//反抗判断
                {
                    //反抗提示
                    FightEffectText.TextStruct effectText = new FightEffectText.TextStruct();
                    effectText.showText = StateController.s_strDiKang;
                    effectText.bPlayer = statesEnemy.isplayer;
                    effectText.orgPos = aiEnemy.PosDef2Transform((UnitySystemConf.PosEff)UnitySystemConf.PARTPOS.Chest).position;
                    Mgr.UI.Active(FrameID.FRAME_FIGHTEFFECTTEXT, effectText, true, eUIPrioType.Prio_Default);
                    hit = false;
                    if (curStateAcc.m_effectInfo.m_OperEnum == 9 && SystemGlobal.isPVE())//如果为特殊状态且处于PVE
                    {
                        switch ((Enum_Special)(int)curStateAcc.m_effectInfo.m_Value0)
                        {
                            case Enum_Special.flight://飞行
                            case Enum_Special.down://放倒
                            case Enum_Special.crane://吊起
                                {
                                    UIBattleMain.Instance().showSpecStateRes((StateLogic.Enum_Special)(int)curStateAcc.m_effectInfo.m_Value0);
                                }
                                break;
                            default: break;
                        }
                    }
                }
                else//命中判
                {
                    hit = true;
                    // Crit is rolled only after hit, probability and resistance have all passed.
                    BeCrit(curStateAcc);
                }
            }
            else//状态不进入
            {
                return false;
            }
        }
        else//闪避
        {
            hit = false;
            FightEffectText.TextStruct effectText = new FightEffectText.TextStruct();
            effectText.showText = StateController.s_strShanBi;
            effectText.bPlayer = statesPlayer.isplayer;
            effectText.orgPos = aiEnemy.PosDef2Transform((UnitySystemConf.PosEff)UnitySystemConf.PARTPOS.Chest).position;
            Mgr.UI.Active(FrameID.FRAME_FIGHTEFFECTTEXT, effectText, true, eUIPrioType.Prio_Default);
            BaseUnitAI ai = curStateAcc.enemy.GetComponent<BaseUnitAI>();
            // Escape counts are recorded only when a player unit's attack misses a target on the
            // eEnemy team.
            if (statesPlayer.isplayer && ai != null && ai.myTeam == eTEAM.eEnemy)
            {
                ai.trigerSkill.SetBeAttackEscapeCnt();
            }
        }
        return hit;
    }//逻辑2
    private bool BeResist(StateBase curStateAcc)
    {
        // Returns true when the target shrugs the effect off. Only special states and displacement
        // can be resisted. Other operations return false, and so do special values that have no
        // Enum_Special member. The local named player is the target's HeroProperty, and its stat
        // chosen by kind is the resistance.
        bool ifResist = false;

        float resist = 0.0f;
        HeroProperty player = curStateAcc.enemy.GetComponent<RoleStates>().m_HeroProperty;

        if (curStateAcc.m_effectInfo.m_OperEnum == 9)//特殊状态效果
        {
            switch ((Enum_Special)(int)curStateAcc.m_effectInfo.m_Value0)
            {
                case Enum_Special.flight://飞行
                    resist = player.m_FloatRes;
                    break;
                case Enum_Special.down://放倒
                    resist = player.KickOffRes;
                    break;
                case Enum_Special.crane://吊起
                    resist = player.BitOffRes;
                    break;
                case Enum_Special.silence:
                case Enum_Special.bound:
                case Enum_Special.charm://魅惑  
                    resist = player.m_SilenceRes;
                    break;
                case Enum_Special.dizziness:
                case Enum_Special.frozen:
                case Enum_Special.knockout:
                case Enum_Special.buckup:
                case Enum_Special.imprison:
                case Enum_Special.banish:
                case Enum_Special.hair:
                case Enum_Special.changeBody:
                    resist = player.m_DizzyRes;
                    break;
                default: return false;
            }
        }
        else if (curStateAcc.m_effectInfo.m_OperEnum == 7)//推拉类效果
        {
            resist = player.m_PushRes;
        }
        else
        {
            return false;
        }

        // trueResist is the per-mille chance that the effect lands: 1000 plus m_BaseHit plus 50
        // per level of difference, scaled by the share of 1000 not covered by resistance. With
        // resistance 300, BaseHit 0 and an effect level 2 above the target's level, (1000 + 100) ×
        // 700 / 1000 = 770, so rolls above 770 resist. Resistance of 1000 or more makes the chance
        // 0.
        float tempR = 1000.0f - resist < 0 ? 0 : 1000.0f - resist;
        float differLevel = (curStateAcc.effectLevel - player.heroLevel);
        // The level difference is ignored when the caster is level 20 or lower, so low-level
        // casters get neither bonus nor penalty.
        if (curStateAcc.player.GetComponent<HeroProperty>().heroLevel <= 20.0f)
        {
            differLevel = 0;
        }

        float trueResist = ((1000.0f + curStateAcc.m_effectInfo.m_BaseHit + (differLevel) * 50.0f) * tempR) / 1000.0f;
        trueResist = Mathf.Clamp(trueResist, 0.0f, 1000.0f);
        int randResist = GameRandom.Random(1, 1000);
        if (randResist <= trueResist)
        {
            ifResist = false;
        }
        else
        {
            ifResist = true;
        }
        return ifResist;
    }//逻辑2_1
    /// <summary>
    /// Reports whether sb.player carries any special state 14, the key that StateShow and StateOut
    /// tie to the outline and to SetBossStateUI.
    /// </summary>
    bool IsHaveBossState(StateBase sb)
    {
        List<StateBase> stateList = sb.player.GetComponent<RoleStates>().stateList;

        for (int i = 0; i < stateList.Count; i++)
        {
            if (stateList[i].m_effectInfo.m_OperEnum == 9)
            {
                if (stateList[i].m_effectInfo.m_Value0 == 14)
                {
                    return true;
                }
            }
        }

        return false;
    }
    /// <summary>
    /// 刷新血条下控制效果显示
    /// </summary>
    /// <param name="sb"></param>
    private void ShowUIByChangeData(StateBase sb, bool isShow = true)
    {
        // Updates the three control icons on a monster's health bar for sb.player. It returns
        // early unless that unit's heroID is a monster row whose model shows a blood bar.
        CData_Monster_Element monster = CData_Monster.GetInstance().GetValue_ByID(sb.player.heroID);
        if (monster.GetError())
            return;
        CData_MonsterModle_Element monsterModel = CData_MonsterModle.GetInstance().GetValue_ByModleID(monster.m_ModleID);
        if (monsterModel.GetError() || monsterModel.m_IsShowBlood != 1)
            return;


        // With state 14 present, isShow true lights all three icons. isShow false, which StateOut
        // passes when state 14 ends, lights an icon only where that resistance has reached 1000.
        if (IsHaveBossState(sb))
        {

            UIBattleMain.Instance().SetBossStateUI(StateLogic.Enum_Special.flight, isShow ? isShow : 1000.0f - sb.player.m_FloatRes <= 0.0f);
            UIBattleMain.Instance().SetBossStateUI(StateLogic.Enum_Special.down, isShow ? isShow : 1000.0f - sb.player.KickOffRes <= 0.0f);
            UIBattleMain.Instance().SetBossStateUI(StateLogic.Enum_Special.crane, isShow ? isShow : 1000.0f - sb.player.BitOffRes <= 0.0f);
            return;
        }

        // Without state 14, each icon follows its resistance: lit at 1000 or more, unlit below
        // that, and left unchanged when the resistance is negative.
        if (sb.player.m_FloatRes >= 0)
        {
            UIBattleMain.Instance().SetBossStateUI(StateLogic.Enum_Special.flight, 1000.0f - sb.player.m_FloatRes <= 0.0f);
        }
        if (sb.player.KickOffRes >= 0)
        {
            UIBattleMain.Instance().SetBossStateUI(StateLogic.Enum_Special.down, 1000.0f - sb.player.KickOffRes <= 0.0f);
        }
        if (sb.player.BitOffRes >= 0)
        {
            UIBattleMain.Instance().SetBossStateUI(StateLogic.Enum_Special.crane, 1000.0f - sb.player.BitOffRes <= 0.0f);
        }

    }
    /// <summary>
    /// 暴击
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void BeCrit(StateBase curStateAcc)
    {
        // Crit applies only to damage and heals. totalCrit is Crit minus CritSub, kept within 0 to
        // 1000, and a roll at or below it sets beCrit to 1, which StateAccount and the floating
        // number then use. This method never resets beCrit, so the flag stays on this clone.
        if (curStateAcc.m_effectInfo.m_OperEnum == 1 || curStateAcc.m_effectInfo.m_OperEnum == 2)//伤害或者回血,需要计算暴击
        {
            HeroProperty player = curStateAcc.player.GetComponent<RoleStates>().m_HeroProperty;
            HeroProperty enemy = curStateAcc.enemy.GetComponent<RoleStates>().m_HeroProperty;
            float totalCrit = player.m_Crit - enemy.m_CritSub;
            totalCrit = Mathf.Clamp(totalCrit, 0, 1000);
            int randCrit = GameRandom.Random(1, 1000);
            if (randCrit <= totalCrit)
            {
                curStateAcc.beCrit = 1;

                BaseUnitAI aiPlayer = curStateAcc.player.GetComponent<BaseUnitAI>();
                BaseUnitAI aiEnemy = curStateAcc.enemy.GetComponent<BaseUnitAI>();

                // Crit counters are kept for both sides in PVP, and otherwise only for units on
                // the eEnemy team.
                if (SystemGlobal.s_BattleType == BattleType.BaType_PVP || aiPlayer.myTeam == eTEAM.eEnemy)
                {
                    aiPlayer.trigerSkill.SetAttackCritCnt();
                }
                if (SystemGlobal.s_BattleType == BattleType.BaType_PVP || aiEnemy.myTeam == eTEAM.eEnemy)
                {
                    aiEnemy.trigerSkill.SetBeAttackCritCnt();
                }

            }
        }
    }//逻辑3-暴击计算
    private bool BeProb(StateBase curStateAcc)
    {
        // Picks the per-mille probability by which of the skill's three effect slots holds this
        // effect ID. An ID found in none of them, as with follow-up effects started under the same
        // skill, uses slot 1. A probability of 1000 passes any roll up to 1000.
        int randProb = GameRandom.Random(1, 1000);
        int effectProb = 0;
        if (curStateAcc.effectID == curStateAcc.m_skillInfo.m_EffectID1)
        {
            effectProb = curStateAcc.m_skillInfo.m_Probability1;
        }
        else if (curStateAcc.effectID == curStateAcc.m_skillInfo.m_EffectID2)
        {
            effectProb = curStateAcc.m_skillInfo.m_Probability2;
        }
        else if (curStateAcc.effectID == curStateAcc.m_skillInfo.m_EffectID3)
        {
            effectProb = curStateAcc.m_skillInfo.m_Probability3;
        }
        else
        {
            effectProb = curStateAcc.m_skillInfo.m_Probability1;
        }

        if (randProb <= effectProb)
        {
            return true;
        }
        else
        {
            return false;
        }
    }//逻辑4-概率判断

    private void StateIn(StateBase curStateAcc)
    {
        //玩家位移，忽视颤抖检测
        if (curStateAcc.m_effectInfo.m_OperEnum == 7)
        {
            // Adds an admitted state to the right list and resolves stacking against an earlier
            // copy of the same effect ID. Caster-side displacement goes to the caster's list,
            // since the caster is the unit that moves. A stored trigger goes to state_14_Auto,
            // never to stateList. Afterwards, a held trigger may clear listed states when the new
            // state matches its condition.
            if (curStateAcc.m_effectInfo.m_Value0 == 3 || curStateAcc.m_effectInfo.m_Value0 == 4)
            {
                curStateAcc.player.GetComponent<RoleStates>().stateList.Add(curStateAcc);
                return;
            }
        }


        List<StateBase> stateList = curStateAcc.enemy.GetComponent<RoleStates>().stateList;

        // An empty list takes the state directly, with no stacking search.
        if (stateList.Count == 0 || curStateAcc.m_effectInfo.m_OperEnum == 14)
        {
            if (curStateAcc.m_effectInfo.m_OperEnum == 14)
            {
                RoleStates statesEnemy = curStateAcc.enemy.GetComponent<RoleStates>();
                // A second stored trigger is dropped while one is already held.
                if (statesEnemy.state_14_Auto.Count == 0) statesEnemy.state_14_Auto.Add(curStateAcc);
            }
            else stateList.Add(curStateAcc);
        }
        else
        {
            int stateListCount = stateList.Count;
            int match = -1;
            int action = 0;
            int layer = 0;

            // Only the first earlier copy with the same ID is examined. action records the
            // outcome: 1 when the new level is higher, 2 for the same level with m_OverMax 1, 3
            // for the same level below the maximum layers, and 4 for the same level at the
            // maximum. When the earlier copy has the higher level, action stays 0.
            for (int i = 0; i < stateListCount; i++)//检测是否有相同类型的效果
            {
                if (stateList[i].effectID == curStateAcc.effectID)
                {
                    match = i;
                    // With m_LayerEff 0, the keep effects of every copy with this ID are copied
                    // onto the new state and both are marked haveSame. StateOut below then leaves
                    // those objects alive, and PlayEff does not spawn duplicates.
                    if (curStateAcc.m_effectInfo.m_LayerEff == 0)
                    {
                        curStateAcc.haveSame = stateList[i].haveSame = true;
                        foreach (StateBase state in stateList)
                        {
                            if (state.effectID == curStateAcc.effectID)
                            {
                                foreach (GameObject key in state.keepEffobj)
                                {
                                    StaticMethod.AddGOjb2List(key, curStateAcc.keepEffobj);
                                }
                            }
                        }
                    }

                    if (stateList[i].effectLevel < curStateAcc.effectLevel)//等级比你小，抹除低级效果重新添加
                    {
                        action = 1;
                        break;
                    }
                    else if (stateList[i].effectLevel == curStateAcc.effectLevel)//等级匹配
                    {
                        if (stateList[i].m_effectInfo.m_OverMax == 1)//一级效果可重复进入
                        {
                            action = 2;//进入新效果
                            break;
                        }
                        else if (stateList[i].curEffLayer < stateList[i].m_effectInfo.m_OverMax)//叠加层数小于最大层数时
                        {
                            action = 3;//叠加层数
                            break;
                        }
                        else//叠加层数达到最大层数
                        {
                            action = 4;//刷新时间
                            break;
                        }
                    }
                    else//等级比自己大
                    {
                        break;
                    }
                }
            }

            if (match != -1)
            {
                // Applying effect 10 with Value0 30 again to a unit already in flight keeps the
                // old state. In case 5 only the new total time is copied onto it.
                if (curStateAcc.effectID == 10 && curStateAcc.m_effectInfo.m_Value0 == 30 && curStateAcc.enemy.GetComponent<RoleStates>().isFlight)//如果是飞行并且当前处于飞行状态
                {
                    action = 5;
                }
                else
                {
                    // In every other match the new state takes the old layer, and the old state is
                    // removed with beReplace true. For special states this updates the flags but
                    // skips StateOut's end-of-state visuals and follow-ups. The removal happens at
                    // action 0 too, so a lower-level copy still replaces a stored higher-level
                    // one.
                    layer = stateList[match].curEffLayer;
                    curStateAcc.curEffLayer = layer;
                    StateOut(stateList[match], true);
                }
            }

            switch (action)
            {
                case 0://添加新状态
                case 1:
                case 2:
                    stateList.Add(curStateAcc);
                    break;
                case 3://添加层数
                    // Stacking adds one layer to the inherited count: an old state at layer 2 with
                    // m_OverMax 3 is replaced by one at layer 3, which then reads the layer 3
                    // parameters.
                    layer++;
                    curStateAcc.curEffLayer = layer;
                    stateList.Add(curStateAcc);
                    break;
                case 4://刷新buff 
                    // At the maximum layer the state is replaced with the same layer, so the fresh
                    // clone's times take over.
                    stateList.Add(curStateAcc);
                    break;
                case 5://不添加新的，只刷新时间
                    stateList[match].chanTatolTime = curStateAcc.chanTatolTime;
                    break;
            }
        }

        //存储御剑术
        RoleStates targetState = curStateAcc.enemy.GetComponent<RoleStates>();
        // Stored trigger check. The held trigger's Value0 and Value1 (x and y) name effect IDs to
        // clear, Value2 (z) picks the condition and Value3 is the value it compares. With z 1,
        // Value3 must equal the new effect ID; with z 2, it must equal the new m_EffType. When the
        // condition is met, every state whose ID is x or y is ended. StateOut's matching block
        // starts x and y again once nothing that fits the condition remains.
        if (targetState.state_14_Auto.Count > 0)
        {
            List<StateBase> target = targetState.state_14_Auto;
            Vector4 triger = new Vector4(target[0].m_effectInfo.m_Value0, target[0].m_effectInfo.m_Value1, target[0].m_effectInfo.m_Value2, target[0].m_effectInfo.m_Value3);
            int[] shiftValue = new int[] { (int)targetState.state_14_Auto[0].m_effectInfo.m_Value3 };
            List<int> delStates = new List<int>();
            for (int i = 0; i < stateList.Count; ++i)
            {
                if (triger.x == stateList[i].effectID || triger.y == stateList[i].effectID)
                {
                    delStates.Add(i);
                }
            }


            bool canDel = false;
            for (int i = 0; i < shiftValue.Length; i++)
            {
                if (triger.z == 1)//判断依赖效果可用
                {
                    if (shiftValue[i] != curStateAcc.effectID) continue;
                    canDel = true;
                    break;
                }
                else if (triger.z == 2 && shiftValue[i] == curStateAcc.m_effectInfo.m_EffType)
                {
                    canDel = true;
                    break;
                }
            }

            if (canDel)
            {
                // Indices were collected before removal. The entries are taken first, because
                // each StateOut shortens stateList and later stored indices would shift.
                List<StateBase> delObjs = delStates.ConvertAll(idx => stateList[idx]);
                for (int i = 0; i < delObjs.Count; ++i)
                    if (stateList.Contains(delObjs[i])) StateOut(delObjs[i]);
            }
        }//存储御剑术
    }

    /// <summary>
    /// 变更属性持续作用效果
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void ChanInterHit(StateBase curStateAcc)
    {
        // Applies one tick of a periodic effect and plays its hit effects. Only OperEnum 6 changes
        // values; m_OperAttrID names curHP, curMP or an emAttr member in m_CurPro. Value0 1 lowers
        // that value and anything else raises it. A death check closes every call.
        int value = 0;
        if (curStateAcc.m_effectInfo.m_OperEnum == 6)
        {
            value = StateAccount(curStateAcc);
            int type = 0;
            float oriValue = 0.0f;
            if (curStateAcc.m_effectInfo.m_OperAttrID == "curHP")
            {
                oriValue = curStateAcc.enemy.curHP;
            }
            else if (curStateAcc.m_effectInfo.m_OperAttrID == "curMP")
            {
                oriValue = curStateAcc.enemy.curMP;
            }
            else
            {
                // Any name other than curHP or curMP is parsed as an emAttr member, and the parse
                // throws when no member has that name.
                type = (int)Enum.Parse(typeof(CData_Hero_Element.emAttr), "EA_" + curStateAcc.m_effectInfo.m_OperAttrID + "");
                oriValue = curStateAcc.enemy.m_CurPro[type];
            }


            if (curStateAcc.m_effectInfo.m_Value0 == 1)
            {
                if (curStateAcc.m_effectInfo.m_OperAttrID == "curHP")
                {
                    // A shield matching the attack type, or an all-type shield, takes ticks to HP
                    // while one is left.
                    if (curStateAcc.enemy.GetComponent<RoleStates>().haveProtect && GetProtect(curStateAcc).Count > 0)
                    {
                        DeductProtect(curStateAcc);
                    }
                    else
                    {
                        // Periodic damage uses the same element factor as direct damage but skips
                        // the airborne restarts, the combo and the hit animation.
                        float element = ElementDerate(curStateAcc);
                        int hurtExtra = (int)(value * element);
                        int hurtAdd = 0;
                        if (element > 1)
                        {
                            hurtAdd = (int)(value * (element - 1));
                            PlayElementEff(curStateAcc);
                        }
                        curStateAcc.enemy.curHP -= hurtExtra;
                        RoleStates statesPlayer = curStateAcc.player.GetComponent<RoleStates>();
                        if (statesPlayer != null)
                        {
                            statesPlayer.hitTotalValue += hurtExtra;
                        }
                        ShowhurtNumLogic(curStateAcc, curStateAcc.enemy, hurtExtra, hurtAdd, curStateAcc.m_effectInfo.m_Element);
                        SpecialLogic(curStateAcc);
                    }
                }
                else if (curStateAcc.m_effectInfo.m_OperAttrID == "curMP")
                {
                    curStateAcc.enemy.curMP -= value;
                }
                else
                {
                    // Lowered attributes stop at 0 and the unit is recounted; MP has no such floor
                    // here.
                    float data = oriValue - value;
                    if (data < 0)
                    {
                        data = 0;
                    }
                    curStateAcc.enemy.m_CurPro[type] = data;
                    curStateAcc.enemy.Count();
                }
            }
            else
            {
                // The raise path negates value and then subtracts it, so a formula value of 50
                // adds 50. The display gets −50, which ShowhurtNumLogic treats as healing.
                value = -value;

                if (curStateAcc.m_effectInfo.m_OperAttrID == "curHP")
                {
                    curStateAcc.enemy.curHP = oriValue - value;
                }
                else if (curStateAcc.m_effectInfo.m_OperAttrID == "curMP")
                {
                    curStateAcc.enemy.curMP = oriValue - value;
                }
                else
                {
                    curStateAcc.enemy.m_CurPro[type] = oriValue - value;
                }
                if (curStateAcc.m_effectInfo.m_OperAttrID != "curHP" && curStateAcc.m_effectInfo.m_OperAttrID != "curMP")
                {
                    curStateAcc.enemy.Count();
                }
                ShowhurtNumLogic(curStateAcc, curStateAcc.enemy, value, 0, curStateAcc.m_effectInfo.m_Element);
            }
        }
        else
        {
            value = 0;
        }

        // Hit effects play on every call, whatever the operation, using the same row format as
        // PlayEff but without layer suffixes or rotation.
        string[][] hitEff = curStateAcc.m_effectInfo.m_HitEff;
        if (hitEff.Length > 0)//护盾类播放抵消特效
        {
            float time = 1.0f;
            for (int i = 0; i < hitEff.Length; i++)
            {
                string strRes = hitEff[i][0];
                if (ComFunc.isStringValued(strRes))
                {
                    GameObject effPrefab = Game.ResourceManager.Instance.TryGetResObj(strRes, null, null, true, true, ResMgr.Resource.UFResUseType.BattleStuff) as GameObject;
                    if (effPrefab == null) continue;
                    time = 1.0f;
                    if (hitEff[i].Length >= 2)
                        time = float.Parse(hitEff[i][1], System.Globalization.CultureInfo.InvariantCulture);
                    StaticMethod.playEffectAtGobj(effPrefab, curStateAcc.enemy.gameObject, Quaternion.identity, time);
                }
            }
        }

        if (curStateAcc.enemy.curHP <= 0)
        {
            DeathDispose(curStateAcc);
        }
    }

    /// <summary>
    /// 效果持续作用及结束逻辑
    /// </summary>
    public void Debuff(StateBase curStateAcc)
    {
        // Advances a timed state. Dead targets are skipped. While both the interval and the
        // remaining total time are positive, one tick runs each time the accumulated
        // CurEffExistTime reaches the interval, and only the interval is subtracted, so the
        // remainder carries over: 2.3 with interval 1 ticks once and leaves 1.3, and the next call
        // ticks again. Once either value is not positive, the keep effects are hidden, but the
        // state stays in its list.
        if (curStateAcc.enemy.curHP <= 0)
        {
            return;
        }
        if (curStateAcc.chanIntTime > 0 && curStateAcc.chanTatolTime > 0)
        {
            if (curStateAcc.CurEffExistTime >= curStateAcc.chanIntTime)
            {
                curStateAcc.CurEffExistTime -= curStateAcc.chanIntTime;
                if (curStateAcc.player && curStateAcc.enemy)
                    ChanInterHit(curStateAcc);
            }
        }
        else
        {//结束效果
            destroyKeepEff(curStateAcc);
        }

    }//效果buff结束逻辑

    /// <summary>
    /// 打断
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void BreakState(StateBase curStateAcc)
    {
        // Ends the target's states that this effect interrupts: first every state whose m_EffType
        // is in m_InterType, then every state whose effect ID is in m_InterIDList. A list whose
        // first entry is 0 counts as empty. j steps back after each StateOut because the removal
        // shifts later entries down one place.
        List<StateBase> stateList = curStateAcc.enemy.GetComponent<RoleStates>().stateList;
        if (curStateAcc.m_effectInfo.GetError()) return;

        int[] interType = curStateAcc.m_effectInfo.m_InterType;
        if (interType != null && interType.Length > 0 && interType[0] != 0)
        {
            for (int i = 0; i < interType.Length; i++)
            {
                for (int j = 0; j < stateList.Count; j++)
                {
                    if (stateList[j].m_effectInfo.m_EffType == interType[i])
                    {
                        StateOut(stateList[j]);
                        j--;
                    }
                }
            }
        }
        int[] skill = curStateAcc.m_effectInfo.m_InterIDList;
        if (skill != null && skill.Length > 0 && skill[0] != 0)//打断技能
        {
            for (int i = 0; i < skill.Length; i++)
            {
                for (int j = 0; j < stateList.Count; j++)
                {
                    if (stateList[j].effectID == skill[i])
                    {
                        StateOut(stateList[j]);
                        j--;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 状态移除
    /// </summary>
    /// <param name="curStateAcc"></param>
    public void StateOut(StateBase curStateAcc, bool beReplace = false)
    {
        // Removes a state from its unit and undoes what the state set up. isMoving and canotSkill
        // are read first, so the skill buttons are refreshed only if this removal changed them.
        // beReplace true, which StateIn passes when it swaps in a newer copy, keeps the flag
        // updates but skips the end-of-state visuals and follow-up effects of special states.
        RoleStates statesEnemy = curStateAcc.enemy.GetComponent<RoleStates>();
        bool curStatesIsMoved = statesEnemy.isMoving;
        bool curStatesCanotSkill = statesEnemy.canotSkill;
        BaseUnitAI aiEnemy = curStateAcc.enemy.GetComponent<BaseUnitAI>();
        Animation aiAnimation = aiEnemy.getAnimation();

        switch (curStateAcc.m_effectInfo.m_OperEnum)
        {
            case 5://属性变更
                // Attribute changes are reversed from changeRecord.
                RebackPro(curStateAcc);
                break;
            case 7://位移
                // Displacement puts the moved unit back at its start height, resumes its AI and
                // clears isMoving. A Value0 3 move also turns the caster back toward the target.
                // The state is removed from the moved unit's list, which for caster moves is the
                // caster's own list.
                if (curStateAcc.movetarget)
                {
                    RoleStates state = curStateAcc.movetarget.GetComponent<RoleStates>();
                    BaseUnitAI ai = curStateAcc.movetarget.GetComponent<BaseUnitAI>();
                    curStateAcc.movetarget.position = new Vector3(curStateAcc.movetarget.position.x, curStateAcc.origPos.y, curStateAcc.movetarget.position.z);
                    ai.isPaused = false;
                    ai.RestAIMov();
                    state.isMoving = false;

                    if (curStateAcc.m_effectInfo.m_Value0 == 3)//取消行者移动引起的朝向改变
                    {
                        ai.faceTarget(curStateAcc.enemy.gameObject);
                    }
                    state.stateList.Remove(curStateAcc);
                }
                break;
            case 9://特殊状态
                int edErrType = (int)curStateAcc.m_effectInfo.m_Value0;
                bool overlay = false;
                // The specials key is kept while another state with a different ID holds the same
                // special value, so two sources of one control do not cancel each other early. Two
                // states with the same ID do not count as overlapping.
                foreach (StateBase s in statesEnemy.stateList)
                {
                    if (curStateAcc.effectID != s.effectID && s.m_effectInfo.m_OperEnum == curStateAcc.m_effectInfo.m_OperEnum && s.m_effectInfo.m_Value0 == curStateAcc.m_effectInfo.m_Value0)
                    {
                        overlay = true;
                        break;
                    }
                }
                if (!overlay)
                {
                    statesEnemy.specials.Remove(edErrType);
                }

                // Each flag below is cleared only when none of the keys that can set it remain in
                // specials; flags are recomputed from the keys, not counted. A new special value
                // that sets a flag in SpecialState must also be added to the matching list here,
                // or the flag will never clear. canotMoving is left alone for monsterType 2.
                if (curStateAcc.enemy.monsterType != 2)
                {
                    if (!statesEnemy.specials.ContainsKey((int)Enum_Special.dizziness) &&
                        !statesEnemy.specials.ContainsKey((int)Enum_Special.frozen) &&
                        !statesEnemy.specials.ContainsKey((int)Enum_Special.knockout) &&
                        !statesEnemy.specials.ContainsKey((int)Enum_Special.buckup) &&
                        !statesEnemy.specials.ContainsKey((int)Enum_Special.bound) &&
                        !statesEnemy.specials.ContainsKey((int)Enum_Special.imprison) &&
                        !statesEnemy.specials.ContainsKey((int)Enum_Special.banish) &&
                        !statesEnemy.specials.ContainsKey((int)Enum_Special.hair) &&
                        !statesEnemy.specials.ContainsKey((int)Enum_Special.changeBody) &&
                        !statesEnemy.specials.ContainsKey(30) &&
                        !statesEnemy.specials.ContainsKey(31) &&
                        !statesEnemy.specials.ContainsKey(32) &&
                        !statesEnemy.specials.ContainsKey(40) &&
                        !statesEnemy.specials.ContainsKey(41) &&
                        !statesEnemy.specials.ContainsKey(50) &&
                        !statesEnemy.specials.ContainsKey(51))
                    {
                        statesEnemy.canotMoving = false;
                    }
                }

                //何种特殊效果中不能普攻？
                if (!statesEnemy.specials.ContainsKey((int)Enum_Special.dizziness) &&
                    !statesEnemy.specials.ContainsKey((int)Enum_Special.frozen) &&
                    !statesEnemy.specials.ContainsKey((int)Enum_Special.knockout) &&
                    !statesEnemy.specials.ContainsKey((int)Enum_Special.buckup) &&
                    !statesEnemy.specials.ContainsKey((int)Enum_Special.imprison) &&
                    !statesEnemy.specials.ContainsKey((int)Enum_Special.banish) &&
                    !statesEnemy.specials.ContainsKey((int)Enum_Special.hair) &&
                    !statesEnemy.specials.ContainsKey((int)Enum_Special.changeBody) &&
                    !statesEnemy.specials.ContainsKey(30) &&
                    !statesEnemy.specials.ContainsKey(31) &&
                    !statesEnemy.specials.ContainsKey(32) &&
                    !statesEnemy.specials.ContainsKey(40) &&
                    !statesEnemy.specials.ContainsKey(41) &&
                    !statesEnemy.specials.ContainsKey(50) &&
                    !statesEnemy.specials.ContainsKey(51))
                {
                    statesEnemy.canotNurmalAtt = false;
                }
                // Skills stay locked under silence (4) and key 22 as well; these block skills
                // without blocking movement.
                if (!statesEnemy.specials.ContainsKey((int)Enum_Special.dizziness) &&
                    !statesEnemy.specials.ContainsKey((int)Enum_Special.frozen) &&
                    !statesEnemy.specials.ContainsKey((int)Enum_Special.knockout) &&
                    !statesEnemy.specials.ContainsKey((int)Enum_Special.buckup) &&
                    !statesEnemy.specials.ContainsKey((int)Enum_Special.silence) &&
                    !statesEnemy.specials.ContainsKey((int)Enum_Special.imprison) &&
                    !statesEnemy.specials.ContainsKey((int)Enum_Special.banish) &&
                    !statesEnemy.specials.ContainsKey((int)Enum_Special.hair) &&
                    !statesEnemy.specials.ContainsKey((int)Enum_Special.changeBody) &&
                    !statesEnemy.specials.ContainsKey(30) &&
                    !statesEnemy.specials.ContainsKey(31) &&
                    !statesEnemy.specials.ContainsKey(32) &&
                    !statesEnemy.specials.ContainsKey(40) &&
                    !statesEnemy.specials.ContainsKey(41) &&
                    !statesEnemy.specials.ContainsKey(50) &&
                    !statesEnemy.specials.ContainsKey(51) &&
                    !statesEnemy.specials.ContainsKey(22))
                {
                    statesEnemy.canotSkill = false;
                }
                if (!statesEnemy.specials.ContainsKey((int)Enum_Special.imprison) &&
                    !statesEnemy.specials.ContainsKey((int)Enum_Special.banish) &&
                    !statesEnemy.specials.ContainsKey((int)Enum_Special.hair) &&
                    !statesEnemy.specials.ContainsKey(15))
                {
                    statesEnemy.canotBeTarget = false;
                }
                if (!statesEnemy.specials.ContainsKey((int)Enum_Special.banish) &&
                    !statesEnemy.specials.ContainsKey(15) &&
                    !statesEnemy.specials.ContainsKey(18))
                {
                    statesEnemy.canotShowModel = false;
                }
                if (!statesEnemy.specials.ContainsKey((int)Enum_Special.imprison) &&
                    !statesEnemy.specials.ContainsKey((int)Enum_Special.banish) &&
                    !statesEnemy.specials.ContainsKey((int)Enum_Special.hair) &&
                    !statesEnemy.specials.ContainsKey(13) &&
                    !statesEnemy.specials.ContainsKey(15))
                {
                    statesEnemy.stateNulity = false;
                }
                // Keys 11 and 14 give control immunity. Key 11 also gives move and magic immunity,
                // and key 12 gives physical immunity.
                if (!statesEnemy.specials.ContainsKey(11) && !statesEnemy.specials.ContainsKey(14))
                {
                    statesEnemy.controlNulity = false;
                }
                if (!statesEnemy.specials.ContainsKey(11) &&
                    !statesEnemy.specials.ContainsKey(30) &&
                    !statesEnemy.specials.ContainsKey(31) &&
                    !statesEnemy.specials.ContainsKey(32) &&
                    !statesEnemy.specials.ContainsKey(40) &&
                    !statesEnemy.specials.ContainsKey(41) &&
                    !statesEnemy.specials.ContainsKey(50) &&
                    !statesEnemy.specials.ContainsKey(51))
                {
                    statesEnemy.moveNullity = false;
                }
                if (!statesEnemy.specials.ContainsKey(11))
                {
                    statesEnemy.magNullity = false;
                }
                if (!statesEnemy.specials.ContainsKey(12))
                {
                    statesEnemy.phyNullity = false;
                }

                if (!beReplace)
                {
                    switch (edErrType)//移除特殊状态动作效果
                    {
                        case (int)Enum_Special.dizziness://目标眩晕
                            // The idle pose returns only if no heavier hold (32, 40, 41 or 51) is
                            // still in place.
                            if (!statesEnemy.specials.ContainsKey(32) && !statesEnemy.specials.ContainsKey(40) && !statesEnemy.specials.ContainsKey(41) && !statesEnemy.specials.ContainsKey(51))
                            {
                                aiEnemy.idle(false);
                            }
                            break;
                        case (int)Enum_Special.frozen://目标冰冻
                            aiEnemy.showIceState(false);
                            statesEnemy.isIce = false;
                            break;
                        case (int)Enum_Special.buckup:
                            {
                                // Ending buckup stops the lift tween and puts the unit back at
                                // height 0.
                                TweenPosition finishingT0 = curStateAcc.enemy.GetComponent<TweenPosition>();
                                if (finishingT0 != null)
                                {
                                    finishingT0.enabled = false;
                                    Vector3 origPos0 = curStateAcc.enemy.transform.position;
                                    origPos0.y = 0.0f;
                                    curStateAcc.enemy.transform.position = origPos0;
                                }
                            }
                            break;
                        case (int)Enum_Special.banish:
                            aiEnemy.showRender(true);
                            break;
                        case 14:
                            ShowUIByChangeData(curStateAcc, false);
                            aiEnemy.setOutlineAnim(0, 0, 0);
                            break;
                        case 15:
                            aiEnemy.showRender(true);
                            break;
                        case (int)Enum_Special.changeBody:
                            string[][] strHitList = curStateAcc.m_effectInfo.m_HitEff;
                            if (strHitList.Length > 0)
                            {
                                for (int i = 0; i < strHitList.Length; i++)
                                {
                                    string strRes = strHitList[i][0];
                                    if (ComFunc.isStringValued(strRes))
                                    {

                                        GameObject effPrefab = Game.ResourceManager.Instance.TryGetResObj(strRes, null, null, true, true, ResMgr.Resource.UFResUseType.BattleStuff) as GameObject;
                                        if (effPrefab == null) continue;
                                        // The changeBody end effects are turned to effCamera's
                                        // rotation, which Initialization must have found.
                                        StaticMethod.playEffectAtGobj(effPrefab, curStateAcc.enemy.gameObject, Quaternion.Euler(effCamera.rotation.eulerAngles), 1f);
                                    }
                                }
                            }
                            aiEnemy.showRender(true);
                            break;
                        case 21:
                        case 22:
                            {
                                // Keys 21 and 22 forced an AI target. Ending them clears it and
                                // lets the AI pick the nearest enemy.
                                aiEnemy.tagob = null;
                                aiEnemy.FindNearestEmy(0);
                            }
                            break;
                        case (int)Enum_Special.flight://飞行
                            // A flight that ends with the unit alive starts effect 12 on it. A
                            // dead unit plays break_dead held on its last frame, or logs a warning
                            // when the clip is missing. The effect 1 state started with the flight
                            // is then ended too.
                            aiEnemy.OnFlyEnd();
                            statesEnemy.isFlight = false;
                            if (curStateAcc.enemy.curHP > 0)
                            {
                                StateLog(curStateAcc.enemy, curStateAcc.enemy, 12, curStateAcc.effectLevel, curStateAcc.m_skillInfo.m_SkillID);
                            }
                            else if (null != aiAnimation && aiAnimation["break_dead"] != null)
                            {
                                aiAnimation["break_dead"].wrapMode = WrapMode.ClampForever;
                                aiAnimation.CrossFade("break_dead");
                            }
                            else
                            {
                                HeroProperty heroProp = curStateAcc.enemy.GetComponent<HeroProperty>();
                                int heroId = 0;
                                if (null != heroProp)
                                {
                                    heroId = heroProp.heroID;
                                }
                                ILog.WarnFormat("cannot find slkid< {0} > animation break_dead", new object[] { heroId });
                            }
                            foreach (StateBase childState in statesEnemy.stateList)
                            {
                                if (childState.effectID == 1)
                                {
                                    // The break right after the nested StateOut matters: that call
                                    // removes an entry from the list this foreach walks, and
                                    // advancing the enumerator after such a change would throw.
                                    StateOut(childState);
                                    break;
                                }
                            }
                            break;
                        case 31:
                            aiEnemy.OnPausedEnd();
                            statesEnemy.isFlightPause = false;
                            break;
                        case (int)Enum_Special.down://放倒
                            // Down and crane follow the same pattern, with follow-up effects 14
                            // and 16, child effects 2 and 3, and their own state UI. Crane also
                            // restores the unit's normal model and scale before its follow-up.
                            if (curStateAcc.enemy.curHP > 0)
                            {
                                StateLog(curStateAcc.enemy, curStateAcc.enemy, 14, curStateAcc.effectLevel, curStateAcc.m_skillInfo.m_SkillID);
                            }
                            foreach (StateBase childState in statesEnemy.stateList)
                            {
                                if (childState.effectID == 2)
                                {
                                    StateOut(childState);
                                    break;
                                }
                            }
                            DownStateUI.Instance().DeActive(curStateAcc.enemy.gameObject);
                            break;
                        case (int)Enum_Special.crane://吊起
                            aiEnemy.changeUnit(curStateAcc.enemy.heroUnitName, aiEnemy.BodyScale);
                            if (curStateAcc.enemy.curHP > 0)
                            {
                                StateLog(curStateAcc.enemy, curStateAcc.enemy, 16, curStateAcc.effectLevel, curStateAcc.m_skillInfo.m_SkillID);
                            }
                            foreach (StateBase childState in statesEnemy.stateList)
                            {
                                if (childState.effectID == 3)
                                {
                                    StateOut(childState);
                                    break;
                                }
                            }
                            CraneStateUI.Instance().DeActive(curStateAcc.enemy.gameObject);
                            break;
                        default: break;
                    }
                }
                break;
            case 10://反弹
                if (curStateAcc.m_effectInfo.m_Value0 == 1) statesEnemy.phyReboundList.Remove(curStateAcc);
                if (curStateAcc.m_effectInfo.m_Value0 == 2) statesEnemy.magReboundList.Remove(curStateAcc);
                break;
            case 11://保存伤害
                // Ending a stored-damage state stops collecting but leaves saveHurt as it is.
                statesEnemy.isSavingHurt = false;
                break;
            default: break;
        }


        // For caster moves this second removal finds nothing, since the state sat in the caster's
        // list. Keep effects are hidden unless haveSame says a replacing copy has taken them over.
        statesEnemy.stateList.Remove(curStateAcc);
        if (!curStateAcc.haveSame) destroyKeepEff(curStateAcc);

        //存储御剑术
        if (statesEnemy.state_14_Auto.Count > 0)
        {
            // Stored trigger release. The removed state may match the held trigger's condition:
            // Value2 1 compares its effect ID with Value3, and Value2 2 compares its m_EffType. If
            // it matches and no remaining state matches, the trigger's Value0 and Value1 effects
            // start again on this unit. This pairs with StateIn, which clears those effects when a
            // matching state arrives.
            StateBase target = statesEnemy.state_14_Auto[0];
            int[] shiftValue = new int[] { (int)target.m_effectInfo.m_Value3 };
            bool canDel = false;
            for (int i = 0; i < shiftValue.Length; i++)
            {
                if (target.m_effectInfo.m_Value2 == 1)//判断依赖效果可用
                {
                    if (shiftValue[i] != curStateAcc.effectID) continue;
                    canDel = true;
                    break;
                }
                else if (target.m_effectInfo.m_Value2 == 2 && shiftValue[i] == curStateAcc.m_effectInfo.m_EffType)
                {
                    canDel = true;
                    break;
                }
            }

            if (canDel)
            {
                bool back = false;
                for (int i = 0; i < statesEnemy.stateList.Count; ++i)
                {
                    for (int j = 0; j < shiftValue.Length; j++)
                    {
                        if (target.m_effectInfo.m_Value2 == 1)//判断依赖效果可用
                        {
                            if (shiftValue[j] != statesEnemy.stateList[i].effectID) continue;
                            back = true;
                            break;
                        }
                        else if (target.m_effectInfo.m_Value2 == 2 && shiftValue[j] == statesEnemy.stateList[i].m_effectInfo.m_EffType)
                        {
                            back = true;
                            break;
                        }
                    }
                    if (back) break;
                }
                if (!back)
                {
                    if (target.m_effectInfo.m_Value0 != 0) StateLog(curStateAcc.player, curStateAcc.enemy, (int)target.m_effectInfo.m_Value0, curStateAcc.effectLevel, curStateAcc.m_skillInfo.m_SkillID);
                    if (target.m_effectInfo.m_Value1 != 0) StateLog(curStateAcc.player, curStateAcc.enemy, (int)target.m_effectInfo.m_Value1, curStateAcc.effectLevel, curStateAcc.m_skillInfo.m_SkillID);
                }
            }
        }//存储御剑术


        //移动状态下防止控制
        if ((curStatesIsMoved != statesEnemy.isMoving)
        || (curStatesCanotSkill != statesEnemy.canotSkill))
        {
            // The refresh targets the skill buttons of the unit that lost the state.
            RoleStates playerState = aiEnemy.gameObject.GetComponent<RoleStates>();
            UIBattleMain.Instance().CheckSkillBtnState(playerState.m_UIButton);
        }


    }

    private void RebackPro(StateBase curStateAcc)
    {
        // Reverses ChangeProperty using the amounts in changeRecord, with the opposite sign for
        // each Value0. The attribute names come from the current curEffLayer, so it must be the
        // same layer the change was made at. A layer outside 1 to 3 leaves the names null, and
        // nothing is reversed.
        int layerType = curStateAcc.curEffLayer;
        string[] strValue = new string[3];
        switch (layerType)
        {
            case 1:
                strValue = new string[] { "EA_" + curStateAcc.m_effectInfo.m_Layer1AttrID1, "EA_" + curStateAcc.m_effectInfo.m_Layer1AttrID2, "EA_" + curStateAcc.m_effectInfo.m_Layer1AttrID3 };
                break;
            case 2:
                strValue = new string[] { "EA_" + curStateAcc.m_effectInfo.m_Layer2AttrID1, "EA_" + curStateAcc.m_effectInfo.m_Layer2AttrID2, "EA_" + curStateAcc.m_effectInfo.m_Layer2AttrID3 };
                break;
            case 3:
                strValue = new string[] { "EA_" + curStateAcc.m_effectInfo.m_Layer3AttrID1, "EA_" + curStateAcc.m_effectInfo.m_Layer3AttrID2, "EA_" + curStateAcc.m_effectInfo.m_Layer3AttrID3 };
                break;
            default: break;
        }
        for (int i = 0; i < 3; i++)
        {
            if (strValue[i] != null && strValue[i] != "EA_0")
            {
                int index = (int)Enum.Parse(typeof(CData_Hero_Element.emAttr), strValue[i]);
                if (curStateAcc.m_effectInfo.m_Value0 == 1)//减属性
                {
                    curStateAcc.enemy.m_originalPro[index] += curStateAcc.changeRecord[i];
                }
                else
                {
                    curStateAcc.enemy.m_originalPro[index] -= curStateAcc.changeRecord[i];
                }
            }
        }
        curStateAcc.enemy.Count();
        ShowUIByChangeData(curStateAcc);
    }
    /// <summary>
    /// 移动
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void StateMove(StateBase curStateAcc)
    {
        // Sets up a displacement, which MoveTarget then performs. chanTatolTime is set to the
        // largest float so the state never times out and ends only on arrival. Value0 selects the
        // mode, Value2 the distance in grid cells of 0.3 units, and Value3 the speed. The start x
        // is rounded to three decimals through a string round trip.
        curStateAcc.chanTatolTime = System.Single.MaxValue;
        float gridMov = 0.3f;
        int origGrid = Mathf.CeilToInt(curStateAcc.enemy.GetComponent<BaseUnitAI>().currentGrid);
        curStateAcc.origPos = curStateAcc.enemy.transform.position;
        curStateAcc.origPos.x = float.Parse(curStateAcc.origPos.x.ToString("#0.000"));
        Vector4 stateMesg = new Vector4(curStateAcc.m_effectInfo.m_Value0, curStateAcc.m_effectInfo.m_Value1, curStateAcc.m_effectInfo.m_Value2, curStateAcc.m_effectInfo.m_Value3);

        // Value0 0 returns here after the start position is stored, with no move target set.
        if (stateMesg.x == 0) return;
        if (curStateAcc.player.gameObject != curStateAcc.enemy.gameObject)
        {
            // targetForward ends up +1 when the caster is at or left of the target on x, and −1
            // otherwise. A self-applied move measures against the caster's current AI target
            // instead, and does nothing without one.
            curStateAcc.targetForward = (curStateAcc.player.transform.position.x - curStateAcc.enemy.transform.position.x);
        }
        else
        {
            GameObject tagObject = curStateAcc.player.GetComponent<BaseUnitAI>().tagob;
            if (!tagObject)
                return;
            curStateAcc.targetForward = (curStateAcc.player.transform.position.x - tagObject.transform.position.x);
        }
        curStateAcc.targetForward = curStateAcc.targetForward <= 0.0f ? 1.0f : -1.0f;//计算方向

        //防止敌人离开场地
        int mi = Mathf.CeilToInt(BetterMain.s_vGridBound.x);
        // The distance is shortened so that the start cell plus direction times distance stays
        // inside the grid bounds. Start cell 3, direction −1, distance 5 and lower bound 0 give 3
        // − 5 = −2, so the distance becomes 3.
        int ma = Mathf.CeilToInt(BetterMain.s_vGridBound.y);
        if ((origGrid + curStateAcc.targetForward * stateMesg.z) <= mi)
        {
            stateMesg.z = origGrid - mi;
        }
        else if ((origGrid + curStateAcc.targetForward * stateMesg.z) >= ma)
        {
            stateMesg.z = ma - origGrid;
        }
        switch ((int)stateMesg.x)
        {
            case 1://朝玩家拉X格
                curStateAcc.movetarget = curStateAcc.enemy.transform;
                // Mode 1 shifts the target along targetForward and mode 2 the opposite way, both
                // from its rounded start.
                curStateAcc.targetPos = curStateAcc.origPos + new Vector3((stateMesg.z * gridMov) * curStateAcc.targetForward, 0, 0);
                break;
            case 2://朝玩家推X格
                curStateAcc.movetarget = curStateAcc.enemy.transform;
                curStateAcc.targetPos = curStateAcc.origPos - new Vector3(stateMesg.z * gridMov * curStateAcc.targetForward, 0, 0);
                break;
            case 3://行者无疆效果
                curStateAcc.movetarget = curStateAcc.player.transform;
                // Mode 3 moves the caster to a point beside the target, stepping 0.5 on z toward
                // the caster's side if another unit occupies that point. The start becomes the
                // caster's position. A goal on the wrong side of the start collapses to the start,
                // and MoveTarget ends such a move at once.
                curStateAcc.targetPos = curStateAcc.enemy.transform.position + new Vector3(curStateAcc.targetForward * stateMesg.z * 0.3f, 0, 0);

                BaseUnitAI moveAi = curStateAcc.movetarget.GetComponent<BaseUnitAI>();
                if (moveAi != null && moveAi.isTargetPosOccupied(curStateAcc.targetPos, 0.5f))
                {
                    if (moveAi.transform.position.z > curStateAcc.targetPos.z)
                    {
                        curStateAcc.targetPos = new Vector3(curStateAcc.targetPos.x, curStateAcc.targetPos.y, curStateAcc.targetPos.z + 0.5f);
                    }
                    else
                    {
                        curStateAcc.targetPos = new Vector3(curStateAcc.targetPos.x, curStateAcc.targetPos.y, curStateAcc.targetPos.z - 0.5f);
                    }
                    moveAi.faceTarget(curStateAcc.targetPos);
                }


                curStateAcc.origPos = curStateAcc.player.transform.position;
                if (curStateAcc.targetForward == 1)//行者向右走，目标点X必须小于原来玩家X
                {
                    if (curStateAcc.targetPos.x < curStateAcc.origPos.x) curStateAcc.targetPos = curStateAcc.origPos;
                }
                else
                {
                    if (curStateAcc.targetPos.x > curStateAcc.origPos.x) curStateAcc.targetPos = curStateAcc.origPos;
                }

                break;
            case 4://复位
                // Mode 4 returns the caster to the savePos recorded earlier and turns it to face
                // away from that point.
                curStateAcc.movetarget = curStateAcc.player.transform;
                curStateAcc.targetPos = curStateAcc.movetarget.GetComponent<RoleStates>().savePos;
                curStateAcc.origPos = curStateAcc.player.transform.position;

                BaseUnitAI ai = curStateAcc.movetarget.GetComponent<BaseUnitAI>();
                if (ai != null)
                {
                    Vector3 awayDir = curStateAcc.origPos - curStateAcc.targetPos;
                    awayDir = Vector3.Normalize(awayDir);
                    ai.faceTarget(curStateAcc.origPos + awayDir * 2);
                }

                break;
        }
        if (curStateAcc.m_effectInfo.m_IsPosition != 0)
        {
            // With m_IsPosition set, the start is saved as savePos on the moved unit, and a later
            // mode 4 move returns there.
            curStateAcc.movetarget.GetComponent<RoleStates>().savePos = curStateAcc.origPos;
        }
        // The arc path first climbs to this midpoint, 0.3 above halfway, and then descends to the
        // goal.
        curStateAcc.midTargetPos = (curStateAcc.targetPos + curStateAcc.origPos) / 2 + new Vector3(0, 0.3f, 0);
        // The moved unit's AI stays paused and isMoving stays set until StateOut reverses both.
        curStateAcc.movetarget.GetComponent<BaseUnitAI>().isPaused = true;
        curStateAcc.movetarget.GetComponent<BaseUnitAI>().RestAIMov();
        curStateAcc.movetarget.GetComponent<RoleStates>().isMoving = true;

        // Afterimages need m_MoveAfterimage above 0, a snapshot interval of at least 0.04, and a
        // color of at least four values ordered alpha, red, green, blue; an optional fifth value
        // above 0.5 makes them additive. Travel time is distance over speed, and the count is time
        // over interval: 2 units at speed 4 take 0.5, giving 4 snapshots at interval 0.125.
        if (curStateAcc.m_effectInfo.m_MoveAfterimage > 0 &&
            curStateAcc.m_effectInfo.m_AfterimageInfo >= 0.04f &&
            curStateAcc.m_effectInfo.m_AfterimageColor.Length >= 4)
        {
            float origDistance = Vector3.Distance(curStateAcc.movetarget.position, curStateAcc.targetPos);
            float tempLocate = origDistance / curStateAcc.m_effectInfo.m_Value3;
            BaseUnitAI tempAi = curStateAcc.movetarget.GetComponent<BaseUnitAI>();
            tempAi.SnapColor = new Color(curStateAcc.m_effectInfo.m_AfterimageColor[1],
                                            curStateAcc.m_effectInfo.m_AfterimageColor[2],
                                            curStateAcc.m_effectInfo.m_AfterimageColor[3],
                                            curStateAcc.m_effectInfo.m_AfterimageColor[0]);

            int snapshotCount = (int)(tempLocate / curStateAcc.m_effectInfo.m_AfterimageInfo);

            tempAi.SnapAddtive = false;
            if (curStateAcc.m_effectInfo.m_AfterimageColor.Length >= 5)
            {
                tempAi.SnapAddtive = curStateAcc.m_effectInfo.m_AfterimageColor[4] > 0.5f;
            }


            tempAi.snapshoots(snapshotCount, tempLocate);
        }
    }
    private bool isReachMovPos(Vector3 v0, Vector3 v1)
    {
        // Arrival is judged on x alone, within 0.005; y and z offsets are ignored.
        return Mathf.Abs(v0.x - v1.x) < 0.005f;
    }
    /// <summary>
    /// 移动目标
    /// </summary>
    /// <param name="curStateAcc"></param>
    /// <param name="dt"></param>
    public void MoveTarget(StateBase curStateAcc, float dt)
    {
        // Advances a displacement by dt. The state ends when the mover's x reaches the goal, or at
        // once when start and goal share an x, and the mover then returns to idle.
        if (!curStateAcc.movetarget) return;

        BaseUnitAI ai = curStateAcc.movetarget.GetComponent<BaseUnitAI>();

        if (isReachMovPos(curStateAcc.movetarget.position, curStateAcc.targetPos)//已经达成移动目标
            || isReachMovPos(curStateAcc.origPos, curStateAcc.targetPos))//未移动
        {
            StateOut(curStateAcc);
            ai.idle(false);
            return;
        }
        // Value1 1 moves in a straight line at Value3 per unit of dt, keeping the mover's current
        // height. Any other value follows the arc through midTargetPos.
        if (curStateAcc.m_effectInfo.m_Value1 == 1)//直线移动
        {
            float distance = Vector3.Distance(curStateAcc.movetarget.position, curStateAcc.targetPos);
            float posdata = curStateAcc.m_effectInfo.m_Value3 * dt;
            if (distance < posdata)
            {
                posdata = distance;
            }
            Vector3 targer = curStateAcc.targetPos;
            targer.y = curStateAcc.movetarget.position.y;
            curStateAcc.movetarget.position = Vector3.MoveTowards(curStateAcc.movetarget.position, targer, posdata);
        }
        else//抛物线移位
        {
            if (curStateAcc.firstTarget)
            {
                // MoveTowards lands exactly on its target when that target is within one step, so
                // the equality test does fire and switches the move to its second leg.
                if (Vector3.Distance(curStateAcc.movetarget.position, curStateAcc.midTargetPos) == 0.0f ||
                    curStateAcc.movetarget.position == curStateAcc.midTargetPos)
                    curStateAcc.firstTarget = false;
                else
                    curStateAcc.movetarget.position = Vector3.MoveTowards(curStateAcc.movetarget.position, curStateAcc.midTargetPos, curStateAcc.m_effectInfo.m_Value3 * dt);
            }
            else
            {
                curStateAcc.movetarget.position = Vector3.MoveTowards(curStateAcc.movetarget.position, curStateAcc.targetPos, curStateAcc.m_effectInfo.m_Value3 * dt);
            }
        }
        // The mover's grid cell is refreshed after every step.
        ai.GetGridSelf();
    }//移动目标

    private void AddProtect(StateBase curStateAcc)
    {
        // Shield capacity is the formula result. haveProtect tells the damage paths to look for
        // shields.
        curStateAcc.protect = StateAccount(curStateAcc);
        curStateAcc.enemy.GetComponent<RoleStates>().haveProtect = true;
    }
    private List<StateBase> GetProtect(StateBase curStateAcc)
    {
        // Collects the target's shields that cover this attack type (Value0 equal to m_AttType, or
        // 3 for any type). They are sorted by remaining time, ascending, so the shield closest to
        // running out absorbs first.
        List<StateBase> moreStateAccs = curStateAcc.enemy.GetComponent<RoleStates>().stateList;
        List<StateBase> states = new List<StateBase>();
        for (int i = 0; i < moreStateAccs.Count; i++)
        {
            if (moreStateAccs[i].m_effectInfo.m_OperEnum == 8)
            {
                if (moreStateAccs[i].m_effectInfo.m_Value0 == curStateAcc.m_effectInfo.m_AttType || moreStateAccs[i].m_effectInfo.m_Value0 == 3)
                {
                    states.Add(moreStateAccs[i]);
                }
            }
        }
        for (int i = 0; i < states.Count; i++)
        {
            for (int j = i + 1; j < states.Count; j++)
            {
                if (states[i].chanTatolTime > states[j].chanTatolTime)
                {
                    StateBase tempState = states[i];
                    states[i] = states[j];
                    states[j] = tempState;
                }
            }
        }

        return states;
    }
    private void DeductProtect(StateBase curStateAcc)
    {
        // Spends a hit's damage on the covering shields in that order. A shield larger than the
        // remaining damage keeps the difference; otherwise the damage falls by the shield's
        // capacity and the shield is ended. Damage left after the last shield goes to HP with its
        // own number: shields 50 and 80 against 100 end the first and leave the second at 30,
        // while against 150 both end and 20 reaches HP.
        List<StateBase> state = GetProtect(curStateAcc);
        float hurt = StateAccount(curStateAcc);
        int j = 0;
        for (int i = 0; i < state.Count; i++)
        {
            if (state[j].protect > hurt)
            {
                state[j].protect -= hurt;
                hurt = 0;
                break;
            }
            else
            {
                hurt -= state[j].protect;
                if (hurt < 0)
                {
                    state[j].protect = -hurt;
                    StateOut(state[j]);
                    break;
                }
                else
                {
                    StateOut(state[j]);
                    j++;
                    if (j > state.Count - 1)
                    {
                        curStateAcc.enemy.curHP -= hurt;
                        RoleStates statesPlayer = curStateAcc.player.GetComponent<RoleStates>();
                        if (statesPlayer != null)
                        {
                            statesPlayer.hitTotalValue += (int)hurt;
                        }
                        ShowhurtNumLogic(curStateAcc, curStateAcc.enemy, (int)hurt, 0, curStateAcc.m_effectInfo.m_Element);
                    }
                }
            }
        }
        // state is the local list built at entry, so its Count is the number of shields found
        // then. haveProtect is cleared only when none were found.
        if (state.Count == 0)
        {
            curStateAcc.enemy.GetComponent<RoleStates>().haveProtect = false;
        }
        // Leftover damage goes through SpecialLogic on a clone carrying that amount. A hit the
        // shields absorb completely triggers no life steal or rebound.
        if (hurt != 0)
        {
            StateBase addData = curStateAcc.Clone();
            addData.hurtValue = (int)hurt;
            SpecialLogic(addData);
        }
    }//消耗护盾

    private void SpecialState(StateBase curStateAcc)
    {
        // Applies a special control state. mark, the effect's Value0, chooses which RoleStates
        // flags to set, and it is then added to specials once. Some marks also start a follow-up
        // on the unit itself: 30 starts effect 1, 40 effect 2 and 50 effect 3. These are the IDs
        // that StateAffect restarts on later hits and that StateOut ends along with the state.
        RoleStates statesEnemy = curStateAcc.enemy.GetComponent<RoleStates>();
        BaseUnitAI aiEnemy = curStateAcc.enemy.GetComponent<BaseUnitAI>();
        int mark = (int)curStateAcc.m_effectInfo.m_Value0;
        bool curStatesIsMoved = statesEnemy.isMoving;
        bool curStatesCanotSkill = statesEnemy.canotSkill;
        switch (mark)
        {
            case 0:
                statesEnemy.canotMoving = true;
                statesEnemy.canotNurmalAtt = true;
                statesEnemy.canotSkill = true;//停止普
                break;
            case 1:
                statesEnemy.canotMoving = true;
                statesEnemy.canotNurmalAtt = true;
                statesEnemy.canotSkill = true;//停止普
                statesEnemy.isIce = true;
                break;
            case 2:
                statesEnemy.canotMoving = true;
                statesEnemy.canotNurmalAtt = true;
                statesEnemy.canotSkill = true;//停止普
                break;
            case 3:
                statesEnemy.canotMoving = true;
                statesEnemy.canotNurmalAtt = true;
                statesEnemy.canotSkill = true;//停止普
                break;
            case 4:
                statesEnemy.canotSkill = true;//停止技能 
                break;
            case 5:
                statesEnemy.canotMoving = true;//停止移动规则 
                break;
            case 6:
                statesEnemy.canotMoving = true;//停止普 
                statesEnemy.canotNurmalAtt = true;//停止普 
                statesEnemy.canotSkill = true;//停止普 
                statesEnemy.canotBeTarget = true;//不能成为目标
                statesEnemy.stateNulity = true;//状态无敌
                break;
            case 7:
                statesEnemy.canotMoving = true;//停止普 
                statesEnemy.canotNurmalAtt = true;//停止普 
                statesEnemy.canotSkill = true;//停止普 
                statesEnemy.canotBeTarget = true;//不能成为目标
                statesEnemy.canotShowModel = true;
                statesEnemy.stateNulity = true;
                break;
            case 8:
                statesEnemy.canotMoving = true;//停止普 
                statesEnemy.canotNurmalAtt = true;//停止普 
                statesEnemy.canotSkill = true;//停止普 
                statesEnemy.canotBeTarget = true;//不能成为目标
                statesEnemy.stateNulity = true;//状态无敌8
                break;
            case 11:
                statesEnemy.magNullity = true;//魔防无敌 
                statesEnemy.moveNullity = true;
                statesEnemy.controlNulity = true;//受控制无敌 
                break;
            case 12:
                statesEnemy.phyNullity = true;//物防无敌 
                break;
            case 13:
                statesEnemy.stateNulity = true;//状态无敌 
                break;
            case 14:
                statesEnemy.controlNulity = true;//受控制无敌 
                break;
            case 15:
                statesEnemy.stateNulity = true;//状态无敌 
                statesEnemy.canotShowModel = true;//隐身
                break;
            case 18:
                statesEnemy.canotMoving = true;//停止普 
                statesEnemy.canotNurmalAtt = true;//停止普 
                statesEnemy.canotSkill = true;//停止普 
                statesEnemy.canotShowModel = true;//隐身
                break;
            case 21:
                // Mark 21 points the target's AI at the caster unless mark 22 is already in place.
                // Mark 22 always does so and also blocks skills.
                if (!statesEnemy.specials.ContainsKey(22))
                {
                    aiEnemy.tagob = curStateAcc.player.gameObject;
                }
                break;
            case 22:
                {
                    aiEnemy.tagob = curStateAcc.player.gameObject;
                    statesEnemy.canotSkill = true;//停止普 
                }
                break;
            case 30://飞行
                {
                    statesEnemy.canotMoving = true;//停止普
                    statesEnemy.canotNurmalAtt = true;//停止普
                    statesEnemy.canotSkill = true;//停止普
                    statesEnemy.moveNullity = true;//不能被位移
                    statesEnemy.isFlight = true;

                    // Flight and knock-down cast by a player on a non-player unit show the combo
                    // UI, and may end the battle as a win when a combo clear condition is met.
                    if (curStateAcc.player.GetComponent<RoleStates>().isplayer && !statesEnemy.isplayer)
                    {
                        FlightCombo.Instance().CreatComboUI(curStateAcc.effectID, curStateAcc.player.gameObject, curStateAcc.enemy.gameObject, FlightComboShow.ComboType.flight);
                        EctypeConditionType combCond = EctypeCondition.CheckCombCond();//当前连击条件检测
                        if (EctypeCondition.OnEcCondReched(Mgr.Prop.WorldMap.Config.m_Condition, combCond)//在该战斗中连击条件达成，且是通关条件的一部分
                            && null != m_StateController)
                        {
                            BetterMain tempMaster = m_StateController.GetComponent<BetterMain>();
                            tempMaster.ForceTerminate(SituationType.Req_Win);//令其马上成功通关
                        }
                    }
                    aiEnemy.OnFloatingEvent();
                    StateLog(curStateAcc.enemy, curStateAcc.enemy, 1, curStateAcc.effectLevel, curStateAcc.m_skillInfo.m_SkillID);
                }
                break;

            case 31:
                {
                    statesEnemy.canotMoving = true;//停止普
                    statesEnemy.canotNurmalAtt = true;//停止普
                    statesEnemy.canotSkill = true;//停止普
                    statesEnemy.moveNullity = true;//不能被位移
                    statesEnemy.isFlightPause = true;
                    aiEnemy.OnPausedStart();
                }
                break;

            case 32://击飞状态
                {
                    statesEnemy.canotMoving = true;//停止移动
                    statesEnemy.canotNurmalAtt = true;//停止普 
                    statesEnemy.canotSkill = true;//停止普 
                    statesEnemy.moveNullity = true;//不能被位移
                }
                break;
            case 40://放倒 
                {
                    statesEnemy.canotMoving = true;//停止移动
                    statesEnemy.canotNurmalAtt = true;//停止普 
                    statesEnemy.canotSkill = true;//停止普 
                    statesEnemy.moveNullity = true;//不能被位移
                    StateLog(curStateAcc.enemy, curStateAcc.enemy, 2, curStateAcc.effectLevel, curStateAcc.m_skillInfo.m_SkillID);

                    if (curStateAcc.player.GetComponent<RoleStates>().isplayer && !statesEnemy.isplayer)
                    {
                        FlightCombo.Instance().CreatComboUI(curStateAcc.effectID, curStateAcc.player.gameObject, curStateAcc.enemy.gameObject, FlightComboShow.ComboType.breakDown);
                        BetterMain tempMaster = m_StateController.GetComponent<BetterMain>();
                        EctypeConditionType combCond = EctypeCondition.CheckCombCond();//当前连击条件检测
                        if (EctypeCondition.OnEcCondReched(Mgr.Prop.WorldMap.Config.m_Condition, combCond))//在该战斗中连击条件达成，且是通关条件的一部分
                        {
                            tempMaster.ForceTerminate(SituationType.Req_Win);//令其马上成功通关
                        }
                    }
                }
                break;

            case 41:
                {
                    statesEnemy.canotMoving = true;//停止移动
                    statesEnemy.canotNurmalAtt = true;//停止普 
                    statesEnemy.canotSkill = true;//停止普 
                    statesEnemy.moveNullity = true;//不能被位移
                }
                break;

            case 50://吊起状态
                {
                    statesEnemy.canotMoving = true;//停止移动
                    statesEnemy.canotNurmalAtt = true;//停止普 
                    statesEnemy.canotSkill = true;//停止普 
                    statesEnemy.moveNullity = true;//不能被位移
                    StateLog(curStateAcc.enemy, curStateAcc.enemy, 3, curStateAcc.effectLevel, curStateAcc.m_skillInfo.m_SkillID);

                    if (curStateAcc.player.GetComponent<RoleStates>().isplayer && !statesEnemy.isplayer)
                    {
                        FlightCombo.Instance().CreatComboUI(curStateAcc.effectID, curStateAcc.player.gameObject, curStateAcc.enemy.gameObject, FlightComboShow.ComboType.crane);
                    }
                }
                break;

            case 51:
                {
                    statesEnemy.canotMoving = true;//停止移动
                    statesEnemy.canotNurmalAtt = true;//停止普 
                    statesEnemy.canotSkill = true;//停止普 
                    statesEnemy.moveNullity = true;//不能被位移

                }
                break;

            default: break;
        }


        // specials maps each mark to itself, and a mark already present is not added again.
        if (!statesEnemy.specials.ContainsKey(mark)) statesEnemy.specials.Add(mark, mark);

        // The trigger-skill record is made only when the unit's own baseRs is a player unit and
        // its AI is on the eEnemy team.
        if (aiEnemy.baseRs.isplayer && aiEnemy.myTeam == eTEAM.eEnemy)//只有在玩家打怪物的情况下才记录怪物吃到控制效果情况
        {
            aiEnemy.trigerSkill.SetSpecialStateList(mark);
        }

        //移动状态下防止控制
        if ((statesEnemy.canotSkill != curStatesCanotSkill)
        || (statesEnemy.isMoving != curStatesIsMoved))
        {
            // Skill buttons are refreshed only when this call changed canotSkill or isMoving.
            RoleStates playerState = aiEnemy.gameObject.GetComponent<RoleStates>();
            UIBattleMain.Instance().CheckSkillBtnState(playerState.m_UIButton);
        }

        // A unit that can no longer move has its run state reset to 0.
        if (statesEnemy.canotMoving && aiEnemy.isRunSt != 0)
        {
            aiEnemy.isRunSt = 0;
        }

    }//特殊状态
    private void StateShow(StateBase curStateAcc)
    {
        // Plays the visuals for a special state on a living target. Dead targets, and units
        // without AI or animation, get none. StateOut undoes most of these when beReplace is
        // false.
        if (curStateAcc.enemy.curHP > 0)
        {
            BaseUnitAI aiEnemy = curStateAcc.enemy.GetComponent<BaseUnitAI>();
            if (aiEnemy == null) return;
            Animation m_Animation = aiEnemy.getAnimation();
            if (m_Animation == null) return;
            switch ((int)curStateAcc.m_effectInfo.m_Value0)
            {
                case (int)Enum_Special.dizziness://目标眩晕
                    var s = curStateAcc.enemy.GetComponent<RoleStates>().specials;
                    // The dizzy animation is skipped while a heavier hold (32, 40, 41 or 51) is in
                    // place.
                    if (!s.ContainsKey(32) && !s.ContainsKey(40) && !s.ContainsKey(41) && !s.ContainsKey(51))
                    {
                        aiEnemy.switch2VerigoAction();
                    }
                    break;
                case (int)Enum_Special.frozen://目标冰冻
                    aiEnemy.showIceState(true);
                    break;
                case (int)Enum_Special.knockout://目标击晕
                    if (!curStateAcc.enemy.GetComponent<RoleStates>().specials.ContainsKey(40) && null != m_Animation)
                    {
                        if (m_Animation["break"] != null)
                        {
                            m_Animation["break"].wrapMode = WrapMode.Once;
                            m_Animation.CrossFade("break");
                        }
                        else ILog.Warn("break空值");
                    }
                    break;
                case (int)Enum_Special.buckup://挑起
                    Vector3 origPos = curStateAcc.enemy.transform.position;
                    origPos.y = 0.0f;
                    // Buckup lifts the unit 0.7 above the ground over 0.42 along an easing curve.
                    // PlayReverse on finish then brings it back down.
                    Vector3 targetPos = origPos + new Vector3(0.0f, 0.7f, 0.0f);
                    TweenPosition.Begin(curStateAcc.enemy.gameObject, 0.42f,
                        targetPos);

                    TweenPosition finishingT = curStateAcc.enemy.gameObject.GetComponent<TweenPosition>();
                    if (!finishingT.gameObject.activeSelf)
                        finishingT.enabled = true;
                    finishingT.from = origPos;
                    finishingT.animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.1f, 0.19f), new Keyframe(0.2f, 0.36f), new Keyframe(0.25f, 0.45f), new Keyframe(0.3f, 0.508f), new Keyframe(0.4f, 0.64f), new Keyframe(0.5f, 0.75f), new Keyframe(0.6f, 0.84f), new Keyframe(0.7f, 0.909f), new Keyframe(0.75f, 0.94f), new Keyframe(0.8f, 0.96f), new Keyframe(0.9f, 0.99f), new Keyframe(1f, 1f));
                    finishingT.AddOnFinished(new EventDelegate(finishingT, "PlayReverse"));

                    if (null != m_Animation)
                    {
                        if (m_Animation["fight_idle"] != null)
                        {
                            m_Animation["fight_idle"].wrapMode = WrapMode.Loop;
                            m_Animation.CrossFade("fight_idle");
                        }
                        else ILog.Warn("fight_idle空值");
                    }
                    break;
                case (int)Enum_Special.silence:
                    break;
                case (int)Enum_Special.bound:
                    break;
                case (int)Enum_Special.imprison://目标静止
                    if (null != m_Animation) m_Animation.Stop();
                    break;
                case (int)Enum_Special.banish:
                    aiEnemy.showRender(false);
                    break;
                case (int)Enum_Special.hair:
                    break;
                // Mark 14 refreshes the health-bar icons, starts the outline and shows the tip
                // text at the chest.
                case 14:
                    ShowUIByChangeData(curStateAcc);
                    aiEnemy.circleOutSnap(0.8f, 1.3f);
                    aiEnemy.setOutlineAnim(0, 1, 0.5f);
                    UIBattleMain.Instance().showBatiTip(true);
                    Mgr.UI.Active(FrameID.FRAME_UI_BATIACTIVETEXT, aiEnemy.PosDef2Transform((UnitySystemConf.PosEff)UnitySystemConf.PARTPOS.Chest).position, true, eUIPrioType.Prio_Default);
                    break;
                case 15:
                    aiEnemy.showRender(false);
                    break;
                case (int)Enum_Special.changeBody:
                    aiEnemy.showRender(false);
                    break;
                case (int)Enum_Special.down://放倒 
                    if (null != m_Animation)
                    {
                        // Knock-down plays break_down and then loops break_idle, and DownStateUI
                        // is started for the unit; StateOut deactivates it.
                        AnimationClip tempClip = m_Animation.GetClip("break_down");
                        if (tempClip)
                        {
                            m_Animation.clip = tempClip;
                            m_Animation.Play();
                            AnimationState anis = m_Animation["break_idle"];
                            if (anis)
                            {
                                anis.wrapMode = WrapMode.Loop;
                                m_Animation.PlayQueued("break_idle");
                            }
                        }
                    }
                    DownStateUI.Instance().Init(curStateAcc.enemy.gameObject, curStateAcc);
                    break;
                case 41:
                    if (null != m_Animation)
                    {
                        AnimationClip tempClip = m_Animation.GetClip("break_getup");
                        if (tempClip)
                        {
                            m_Animation.clip = tempClip;
                            m_Animation.Play();
                        }
                    }
                    break;
                case (int)Enum_Special.crane://吊起 
                    // Crane swaps the unit's model for its crane prefab and scale. The animation
                    // is fetched again from the new model before born and a looping fight_idle
                    // play.
                    aiEnemy.changeUnit(curStateAcc.enemy.m_CraneProfeb, curStateAcc.enemy.m_CraneScale);
                    m_Animation = aiEnemy.getAnimation();
                    if (null != m_Animation)
                    {
                        AnimationState ass1 = m_Animation["born"];
                        if (ass1)
                        {
                            m_Animation.Stop();
                            ass1.wrapMode = WrapMode.Once;
                            m_Animation.Play("born");
                            AnimationState anis = m_Animation["fight_idle"];
                            if (anis)
                            {
                                anis.wrapMode = WrapMode.Loop;
                                m_Animation.PlayQueued("fight_idle");
                            }
                        }
                    }

                    CraneStateUI.Instance().Init(curStateAcc.enemy.gameObject, curStateAcc);
                    break;
                case 51:
                    if (null != m_Animation)
                    {
                        AnimationClip tempClip = m_Animation.GetClip("break");
                        if (tempClip)
                        {
                            m_Animation.Stop();
                            m_Animation.Play("break");
                            AnimationState anis = m_Animation["fight_idle"];
                            if (anis)
                            {
                                anis.wrapMode = WrapMode.Loop;
                                m_Animation.PlayQueued("fight_idle");
                            }
                        }
                    }
                    break;
                default: break;
            }
        }
    }
    #endregion
    private void SpecialLogic(StateBase curStateAcc)
    {
        // Runs on-damage side effects for positive damage only: life steal for the caster, rebound
        // from the first matching entry of the target's type 1 or type 2 rebound list, and
        // stored-damage collection on the target.
        if (curStateAcc.hurtValue > 0)
        {
            SuckLife(curStateAcc);
            RoleStates statesEnemy = curStateAcc.enemy.GetComponent<RoleStates>();
            if (curStateAcc.m_effectInfo.m_AttType == 1 && statesEnemy.phyReboundList.Count > 0)
            {
                ReboundHurt(curStateAcc, statesEnemy.phyReboundList[0]);
            }
            if (curStateAcc.m_effectInfo.m_AttType == 2 && statesEnemy.magReboundList.Count > 0)
            {
                ReboundHurt(curStateAcc, statesEnemy.magReboundList[0]);
            }
            if (statesEnemy.isSavingHurt)
            {
                statesEnemy.saveHurt += curStateAcc.hurtValue;
            }
        }
    }

    /// <summary>
    /// 技能吸血
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void SuckLife(StateBase curStateAcc)
    {
        // m_Sorb is per mille of the damage dealt: 400 damage with m_Sorb 150 heals 60, shown as
        // −60 so it reads as healing.
        int sorbValue = (int)(curStateAcc.hurtValue * curStateAcc.player.m_Sorb / 1000.0f);
        if (sorbValue != 0)
        {
            curStateAcc.player.curHP += sorbValue;
            ShowhurtNumLogic(curStateAcc, curStateAcc.player, -sorbValue, 0, curStateAcc.m_effectInfo.m_Element);
        }
    }

    /// <summary>
    /// 技能反弹伤害
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void ReboundHurt(StateBase curStateAcc, StateBase reboundState)
    {
        // The rebounded amount comes from the rebound state's own formula, with that state's
        // caster and holder as inputs, and is taken from the attacker's HP. The defender's
        // hitTotalValue grows by it. An attacker brought to 0 goes through DeathDispose on a clone
        // with caster and target swapped.
        int hurt = StateAccount(reboundState);
        if (hurt != 0)
        {
            curStateAcc.player.curHP -= hurt;
            RoleStates statesEnemy = curStateAcc.enemy.GetComponent<RoleStates>();
            if (null != statesEnemy)
            {
                statesEnemy.hitTotalValue += hurt;
            }
            ShowhurtNumLogic(curStateAcc, curStateAcc.player, hurt, 0, curStateAcc.m_effectInfo.m_Element);
            //反弹提示
            FightEffectText.TextStruct effectText = new FightEffectText.TextStruct();
            effectText.showText = StateController.s_strFanTan;
            effectText.bPlayer = curStateAcc.enemy.GetComponent<RoleStates>().isplayer;
            effectText.orgPos = curStateAcc.enemy.GetComponent<BaseUnitAI>().PosDef2Transform((UnitySystemConf.PosEff)UnitySystemConf.PARTPOS.Chest).position;
            Mgr.UI.Active(FrameID.FRAME_FIGHTEFFECTTEXT, effectText, true, eUIPrioType.Prio_Default);
            curStateAcc.enemy.GetComponent<BaseUnitAI>().circleOutSnap(0.4f, 1.1f);
            if (curStateAcc.player.curHP <= 0.0f)
            {
                StateBase data = curStateAcc.Clone();
                data.player = curStateAcc.enemy;
                data.enemy = curStateAcc.player;
                DeathDispose(data);
            }
        }
    }
    /// <summary>
    /// 保存伤害
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void SaveHurt(StateBase curStateAcc)
    {
        //开始储存伤害
        if (curStateAcc.m_effectInfo.m_Value0 == 1)
        {
            // Value0 1 starts collecting damage on the target from zero; SpecialLogic adds each
            // later positive hit while isSavingHurt holds. Value0 2 ends every state of m_EffType
            // 1 on the caster, using a temporary state that has only enemy and the interrupt lists
            // set, and then zeroes the caster's saveHurt.
            RoleStates role = curStateAcc.enemy.GetComponent<RoleStates>();
            role.saveHurt = 0;
            role.isSavingHurt = true;
        }
        else if (curStateAcc.m_effectInfo.m_Value0 == 2)
        {
            StateBase breakState = new StateBase();
            //临时构建的对象，只用于打断施法者身上的伤害类效果
            breakState.enemy = curStateAcc.player;
            breakState.m_effectInfo = new CData_effect_Element
            {
                m_InterType = new int[] { 1 },
                m_InterIDList = new int[0]
            };
            BreakState(breakState);
            curStateAcc.player.GetComponent<RoleStates>().saveHurt = 0;
        }
    }
    /// <summary>
    /// 被动技能效果
    /// </summary>
    /// <param name="player"></param>
    /// <param name="enemy"></param>
    /// <param name="id"></param>
    /// <param name="level"></param>
    public void PassiveEffect(HeroProperty player, HeroProperty enemy, int id, int level)
    {
        // Applies an attribute change directly, with no admission checks, no list entry and no
        // visuals. The state is not stored, so StateOut never reverses it.
        StateBase curStateAcc = GetStateAcc(id, level);
        curStateAcc.player = player;
        curStateAcc.enemy = enemy;
        ChangeProperty(curStateAcc);
    }
    /// <summary>
    /// 增加光环技能
    /// </summary>
    /// <param name="id">效果ID</param>
    public void AddHaloSkill(HeroProperty player, List<HeroProperty> enemyList, int id, int level)
    {
        // Gives every unit in enemyList its own clone of the halo effect from player. Each clone
        // is recorded in the caster's HaloInfo before the HP check, so units already at 0 HP are
        // listed but unchanged. curHP is saved before ChangeProperty and written back afterwards,
        // so recounting attributes cannot change current HP.
        if (id == 0) return;
        StateBase stateAcc = GetStateAcc(id, level);
        for (int i = 0; i < enemyList.Count; i++)
        {
            StateBase stateAccTemp = stateAcc.Clone();
            stateAccTemp.player = player;
            stateAccTemp.enemy = enemyList[i];
            stateAccTemp.player.GetComponent<RoleStates>().HaloInfo.Add(stateAccTemp);
            float tempHp = stateAccTemp.enemy.curHP;
            if (tempHp <= 0)
            {
                continue;
            }
            ChangeProperty(stateAccTemp);
            PlayEff(stateAccTemp);
            stateAccTemp.enemy.curHP = tempHp;
        }
    }
    /// <summary>
    /// 移除光环技能
    /// </summary>
    public void DeleHaloSkill(GameObject deathRole)
    {
        // Reverses every halo change the dying unit gave and hides its effects; HaloInfo itself is
        // left as it is.
        List<StateBase> list = deathRole.GetComponent<RoleStates>().HaloInfo;
        for (int i = 0; i < list.Count; i++)
        {
            RebackPro(list[i]);
            destroyKeepEff(list[i]);
        }
    }
    /// <summary>
    /// 对应效果的数字显示方法
    /// </summary>
    /// <param name="curStateAcc"></param>
    /// <param name="target"></param>
    /// <param name="hurt"></param>
    /// <param name="hurtAdd"></param>
    /// <param name="elementType"></param>
    /// <param name="hurtExtra"></param>
    public void ShowhurtNumLogic(StateBase curStateAcc, HeroProperty target, int hurt, int hurtAdd, int elementType, int hurtExtra = 0)
    {
        // Shared display for HP changes: a positive hurt is damage and a negative one is healing.
        // The target side's life total falls by hurt, so healing raises it. The bars are
        // refreshed, and a floating number appears when hurt is not 0, with failures logged
        // instead of thrown. hurtAdd is the element bonus part, and the last argument carries
        // deathHurt from StateAffect.
        UIBattleMain.Instance().LifeChange(target);
        if (target.GetComponent<RoleStates>().isplayer)
        {
            m_StateController.curPlayerTotalLife -= hurt;
            UIBattleMain.Instance().ShowPlayerBar(target.curHP, hurt);
        }
        else
        {
            m_StateController.curMonsterTotalLife -= hurt;
            UIBattleMain.Instance().ShowEnemyBar(target.curHP, hurt);
        }
        MonsterHpBar.Instance().InitShow(target);




        if (hurt != 0)//受击飘字
        {
            try
            {
                BattleNumberPool.Instance().NumPos(target.gameObject, hurt, hurtAdd, elementType, curStateAcc.beCrit, hurtExtra);
            }
            catch (Exception e)
            {
                ILog.Warn(e.Message);
            }
        }
        // Only positive amounts count toward m_AllHurtNum. They are credited to curStateAcc.player
        // even when the target is that same unit, as with rebound damage.
        if (hurt > 0)//玩家伤害数统计
        {
            curStateAcc.player.GetComponent<RoleStates>().m_AllHurtNum += hurt;
        }
    }
    public void ShowHitText()
    {
    }
    public void Initialization(StateController cont)
    {
        // Must run before any effect is applied: it sets the accounting helper and the controller
        // and empties the template cache so effect data is loaded fresh. effCamera is updated only
        // when a battle instance with blood_camar exists, and otherwise keeps its earlier value.
        this.acc = AccountBase.Instance();
        m_StateController = cont;
        stateList.Clear();

        if (null != BetterMain.s_BattleInst)
        {
            GameObject wujinInst = BetterMain.s_BattleInst.blood_camar;
            if (null != wujinInst)
            {
                effCamera = wujinInst.transform;
            }
        }
    }//逻辑处理类初始化
    private void destroyKeepEff(StateBase state)
    {
        // Keep effects are deactivated, not destroyed, and the list is emptied, so a second call
        // does nothing.
        for (int i = 0; i < state.keepEffobj.Count; i++)
        {
            GameObject tempObj = state.keepEffobj[i];
            if (tempObj != null)
            {
                tempObj.SetActive(false);
            }
        }
        state.keepEffobj.Clear();
    }

    //获取目前战斗进行时间
    public float getBattleTm()
    {
        // Returns 0 when there is no controller or no BetterMain, and otherwise BetterMain's time
        // since the fight began.
        if (null == m_StateController) return 0.0f;
        BetterMain bm = m_StateController.GetComponent<BetterMain>();
        if (null == bm) return 0.0f;
        return bm.m_fTmSinceFight;
    }

    #endregion
}
