/*
 * Runs conditional trigger skills for one battle unit. Event methods such as SetAttackCnt,
 * SetBeAttackCnt, AddDeadCnt, UseSkillCnt and the state setters update per-unit counters or lists,
 * then call GetTrigerSkillAttri with their trigger kind. Each kind reads every matching
 * CData_TriggerSkill config, tests its condition, rolls against m_Percent, and on success adds a
 * TrigerBase cooldown entry and plays the skill through DoTrigerSkillEffect. myUpdate is called
 * from outside each frame; it advances the time trigger and lets OnTriger count down cooldowns,
 * calling Clear to reset the counter of each expired trigger. Start fills baseUnit, baseAttack and
 * baseBt, which later calls use, and sets the m_bStarted flag that myUpdate waits for.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;
using UnitySystemConf;
using System.Reflection;

/// <summary>
/// Keeps all trigger counters on the component, so they persist across calls and are shared by
/// every trigger config of the same kind.
/// </summary>
public class TrigerSkillBase : MonoBehaviour {
	/// <summary>
	/// Each value selects one check method in GetTrigerSkillAttri; the numbers match m_Type in the
	/// trigger config table, so they must not be renumbered.
	/// </summary>
	public enum TrigerType
	{
		TT_1 = 1,  // 生命值 
		TT_2 = 2,  //攻击次数
		TT_3 = 3,  //使用技能
		TT_4 = 4,  //被攻击
		TT_5 = 5,  //时间触发
		TT_6 = 6,  //状态触发 
		TT_7 = 7,  //死亡
	}
	/// <summary>
	/// One active trigger: the skill it fired and its remaining cooldown. While it sits in
	/// trigerSkillIdList, IsHaveSaveId blocks the same skill from firing again.
	/// </summary>
	public class TrigerBase
	{
        /// <summary>
        /// Remaining cooldown in seconds, set from the skill's m_SkillCD divided by 1000 and
        /// reduced by dt in OnTriger; it stays 0 when the skill lookup reports an error, so the
        /// entry is released on the next OnTriger tick.
        /// </summary>
        public float timeAll = 0;
        public int skillid;
       /// <summary>
       /// Guards DoTrigerSkillEffect so the same TrigerBase instance cannot play its effect twice.
       /// </summary>
       public bool isUsing = false;
	}
    public int m_TrigerSkillId = 0;  // 技能ID
    /// <summary>
    /// Scratch value holding m_Percent of the config currently being checked; it is overwritten for
    /// each config, so it only holds the value being tested right now.
    /// </summary>
    private float m_rangeValue = 0f; // 触发概率

    /// <summary>
    /// Interval of the time trigger in seconds, taken in Start from m_Value0 divided by 1000; 0
    /// turns the time check in myUpdate off.
    /// </summary>
    private float m_timeTirger = 0f;   // 时间触发
    /// <summary>
    /// Trigger skill ID of the time config, used to skip the time check while that skill is still
    /// on cooldown.
    /// </summary>
    private int m_timeId = 0;  //时间触发

    /// <summary>
    /// Keys 0 and 1 split hits by the skillidType passed to SetBeAttackCnt (1 goes to key 0,
    /// anything else to key 1), key 2 counts every hit, key 3 crits and key 4 escapes.
    /// </summary>
    public Dictionary<int, int> m_BeAttackCnt = new Dictionary<int, int>();  //被攻击次数计数
    public Dictionary<int, int> m_AttackCnt = new Dictionary<int, int>();  //攻击次数计数

    /// <summary>
    /// Keyed by the used skill ID; UseSkill compares the entry for m_Value0 with m_Value1.
    /// </summary>
    public Dictionary<int, int> m_SkillIdCnt = new Dictionary<int, int>();  //技能类型计数

    public Dictionary<int, int> m_DeadCnt = new Dictionary<int, int>();  //死亡次数计数

    /// <summary>
    /// Holds distinct state IDs reported through SetSpecialStateList. Entries are boxed ints, so
    /// Contains and Remove compare them by value.
    /// </summary>
    public ArrayList m_stateList = new ArrayList();//状态计数
    /// <summary>
    /// Holds distinct state types from SetStateTypeList; type 9 is never stored.
    /// </summary>
    public ArrayList m_stateTypeList = new ArrayList();//状态类型计数

    /// <summary>
    /// Active TrigerBase entries, each one on cooldown. Entries are added by the check methods
    /// before the effect plays and removed by OnTriger when they expire.
    /// </summary>
    public ArrayList trigerSkillIdList = new ArrayList();


	protected BaseUnitAI baseUnit;
    protected BaseAttack baseAttack;
    protected BetterMain baseBt;
	protected HeroProperty m_Pro;
	public int maxNum;
	/// <summary>
	/// Set by Start; until then myUpdate does nothing, because the component references it needs
	/// are still unassigned.
	/// </summary>
	protected bool m_bStarted = false;

	/// <summary>
	/// Fills the component references only when they are still null, so a subclass or caller may
	/// set them earlier. It then reads the time trigger configs; if several exist, each one
	/// overwrites the last, so only the last non-null config sets m_timeId and m_timeTirger.
	/// </summary>
	public void Start()
	{
        m_bStarted = true;
        if (baseUnit == null)
        {
            baseUnit = this.gameObject.GetComponent<BaseUnitAI>();
        }
        if (baseAttack == null)
        {
            baseAttack = this.gameObject.GetComponent<BaseAttack>();
        }
        baseBt = BetterMain.s_BattleInst;
        if (null == m_Pro)
        {
            m_Pro = this.GetComponent<HeroProperty>();
        }

        List<CData_TriggerSkill_Element> lValList = GetParamsByType((int)TrigerType.TT_5);
        CData_TriggerSkill_Element lVal = null;
        if (lValList == null)
        {
            return;
        }
        for (int i = 0; i < lValList.Count; ++i)
        {
            lVal = lValList[i];
            if (lVal != null)
            {
                m_timeId = lVal.m_TriggerSkillID;
                m_timeTirger = lVal.m_Value0/1000f;
            }
        }
	}

    /// <summary>
    /// Seconds counted toward the next time trigger; reset to 0 here when it passes the interval
    /// and also by Clear whenever any trigger expires.
    /// </summary>
    float timeTriger = 0f;

    /// <summary>
    /// Per-frame entry point. The time trigger runs first, then OnTriger always runs, even when the
    /// time check returns early from its own block only.
    /// </summary>
    public void myUpdate(float dt)
    {
        if (!m_bStarted)
        {
            return;
        }

        if (this.enabled && m_timeTirger > 0)
        {
            // While the time skill is still on cooldown, the method returns before OnTriger too,
            // so no cooldowns tick down during that time.
            if (IsHaveSaveId(m_timeId))
            {
                return;
            }
            // Time is added before the pause and moving checks, so the count keeps growing while
            // the unit is paused or moving; only the firing is held back.
            timeTriger += dt;
            if (baseUnit.isPaused)
            {
                return;
            }
            // Disabling does not return, so the rest of this call still runs; the enabled flag
            // only stops later frames.
            if (baseUnit.isDead()){
                this.enabled = false;
            }
            if (baseUnit.isMoving())
            {
                return;
            }
            if (baseBt.IsBattleOver)
            {
                this.enabled = false;
            }

            // The floor of the elapsed time is compared with the interval, so the check fires on
            // every frame within that whole second. With m_Value0 = 3000, the interval is 3 and
            // frames at 3.0 to 3.99 s each try the roll until one succeeds and puts the skill on
            // cooldown. At 4.0 the count is reset to 0.
            if (Mathf.FloorToInt(timeTriger) == m_timeTirger)
            {
                GetTrigerSkillAttri(TrigerType.TT_5);
            }
            else if (Mathf.FloorToInt(timeTriger) > m_timeTirger)
            {
                timeTriger = 0;
            }
        }

        OnTriger(dt);
    }

    /// <summary>
    /// Counts down every active cooldown by dt under the same pause, death, moving and battle-over
    /// checks as the time trigger.
    /// </summary>
    void OnTriger(float dt)
    {
        if (this.enabled && trigerSkillIdList.Count > 0) 
        {            
            if (baseUnit.isPaused)
            {
                return;
            }
            if (baseUnit.isDead())
            {
                this.enabled = false;
            }
            if (baseUnit.isMoving())
            {
                return;
            }
            if (baseBt.IsBattleOver)
            {
                this.enabled = false;
            }
            
            // The loop returns after the first expired entry, because removing from the ArrayList
            // while indexing forward would shift later entries. At most one trigger is released
            // per call; the rest wait for following frames.
            for (int i = 0; i < trigerSkillIdList.Count; i++) { 
                TrigerBase tb = (TrigerBase)trigerSkillIdList[i];
                tb.timeAll -= dt;
                if (tb.timeAll <= 0) {
//                     轮到还原                    
                    tb.isUsing = false;
					trigerSkillIdList.Remove(tb);
                    // Removal comes before Clear; Clear then resets the counter that fired this
                    // trigger so it can build up again.
                    Clear(tb); //恢复计数 
                    return;              
                }
            }
        }
    }

    
    /// <summary>
    /// Plays one trigger skill: it finds the RoleAttackBase whose skill_id matches, picks targets,
    /// plays sounds and effects, applies damage, then recursively plays every attack in
    /// m_Actions_triger whose m_ParentSkillID is this skill. Child skills get a fresh TrigerBase
    /// that is not added to trigerSkillIdList, so they have no cooldown entry of their own.
    /// </summary>
    public void DoTrigerSkillEffect(TrigerBase nowTrigerSkill, List<RoleAttackBase> attackbase = null)
    {
        if (nowTrigerSkill.isUsing)
        {
            return;
        }
        nowTrigerSkill.isUsing = true;
        List<RoleAttackBase> lBattleAttackList = baseAttack.m_Actions_triger;
        RoleAttackBase battleAttack = null;
       
        // After the loop this holds the 1-based position of the matched attack in attackbase,
        // which SetTargetList receives.
        int lAttackIndex = 0;
        foreach (var attack in attackbase)
        {
            lAttackIndex += 1;
            if (attack.skill_id == nowTrigerSkill.skillid)
            {
                battleAttack = attack;
                break;
            }
        }

        //目标
        GameObject theOneTg = baseUnit.GetTheOneTg(battleAttack);

        #region 特效，伤害
        if (theOneTg != null)
        {
            List<GameObject> tg = null;
            // A target list is only built when the attack belongs to this unit's m_Actions_triger;
            // otherwise tg stays null and the single target is hit below.
            if (lBattleAttackList.Contains(battleAttack))
            {
                tg = baseUnit.SetTargetList(battleAttack, lAttackIndex);
            }

            #region 指定目标播放特效
            // The double negation reduces to isStringValued returning true, so se1 plays under the
            // same condition as se2.
            if (!ComFunc.isStringValued(battleAttack.se1) == false)
            {
                MusicPlayer.StartPlayMusic(battleAttack.se1, false, 1f, true);
            }
            if (ComFunc.isStringValued(battleAttack.se2))
            {
                MusicPlayer.StartPlayMusic(battleAttack.se2, false, 1f, true);
            }
            {
                // Each effect group below destroys the unit's previous effects of that group, then
                // plays each new effect on this object. It turns each one about the Y axis to the
                // unit's yaw minus 90 degrees, and stores it in the unit's list so the next
                // destroy call finds it.
                if (baseUnit.m_StartEffs == null)
                    baseUnit.m_StartEffs = new List<GameObject>();
                baseUnit.DestoryEffs(baseUnit.m_StartEffs, false);
                if (battleAttack.firstEffs != null)
                {
                    for (int i = 0; i < battleAttack.firstEffs.Count; i++)
                    {
                        GameObject tempEffs = BaseUnitAI.playSkillEffect(battleAttack.firstEffs[i], 
                            this.gameObject, Quaternion.Euler(new Vector3(0, base.transform.rotation.eulerAngles.y - 90, 0)), false);
                        if (tempEffs != null)
                        {
                            StaticMethod.AddGOjb2List(tempEffs, baseUnit.m_StartEffs);
                            EffectsPool.OnEffectBind(this.gameObject, tempEffs);
                        }
                    }
                }
                if (battleAttack.singEffFst != null)
                {
                    // The body position is cached on the attack the first time, using the unit's
                    // ObjectOption pos_Body when it has one and the unit transform otherwise.
                    if (battleAttack.singEffFst_pos == null)
                    {
                        BaseUnitAI buaEx = this.baseUnit.gameObject.GetComponent<BaseUnitAI>();
                        ObjectOption OO = buaEx.getOOption();
                        if (OO != null)
                        {
                            battleAttack.singEffFst_pos = OO.pos_Body;
                        }
                        else
                        {
                            battleAttack.singEffFst_pos = this.baseUnit.transform;
                        }
                    }
                    baseUnit.DestoryEffs(baseUnit.effSing, false);
                    int singCnt = battleAttack.singEffFst.Count;
                    for (int i = 0; i < singCnt; i++)
                    {
                        GameObject tempEffs = BaseUnitAI.playSkillEffect(battleAttack.singEffFst[i], this.gameObject, Quaternion.Euler(new Vector3(0, base.transform.rotation.eulerAngles.y - 90, 0)), false);
                        if (tempEffs != null)
                        {
                            StaticMethod.AddGOjb2List(tempEffs, baseUnit.effSing);
                            EffectsPool.OnEffectBind(this.gameObject, tempEffs);
                        }
                    }
                }
                if (battleAttack.skillLoopAttackEffect != null)
                {
                    baseUnit.DestoryEffs(baseUnit.loopEffAtt, false);
                    int skillLoopAttackEffCnt = battleAttack.skillLoopAttackEffect.Count;
                    for (int i = 0; i < skillLoopAttackEffCnt; i++)
                    {
                        GameObject tempEffs = BaseUnitAI.playSkillEffect(battleAttack.skillLoopAttackEffect[i], this.gameObject, Quaternion.Euler(new Vector3(0, base.transform.rotation.eulerAngles.y - 90, 0)), false);
                        if (tempEffs != null)
                        {
                            StaticMethod.AddGOjb2List(tempEffs, baseUnit.loopEffAtt);
                            EffectsPool.OnEffectBind(this.gameObject, tempEffs);
                        }
                    }
                }
                if (battleAttack.eff_attack_hits != null)
                {
                    if (baseUnit.effAttStopTemp == null)
                    {
                        baseUnit.effAttStopTemp = new List<GameObject>();
                    }
                    baseUnit.DestoryEffs(baseUnit.effAttStopTemp, false);
                    for (int i = 0; i < battleAttack.eff_attack_hits.Count; i++)
                    {
                        GameObject tempEffs = BaseUnitAI.playSkillEffect(battleAttack.eff_attack_hits[i], this.gameObject, Quaternion.Euler(new Vector3(0, base.transform.rotation.eulerAngles.y - 90, 0)), false);
                        if (tempEffs != null)
                        {
                            StaticMethod.AddGOjb2List(tempEffs, baseUnit.effAttStopTemp);
                            EffectsPool.OnEffectBind(this.gameObject, tempEffs);
                        }
                    }
                }
                // With eff_attack_hit_isloop equal to 1, the hit effects are played a second time
                // on top of the first set, without destroying them, so two copies are alive
                // together.
                if (battleAttack.eff_attack_hits != null && battleAttack.eff_attack_hit_isloop == 1)
                {
                    for (int i = 0; i < battleAttack.eff_attack_hits.Count; i++)
                    {
                        GameObject tempEffs = BaseUnitAI.playSkillEffect(battleAttack.eff_attack_hits[i], this.gameObject, Quaternion.Euler(new Vector3(0, base.transform.rotation.eulerAngles.y - 90, 0)), false);
                        if (tempEffs != null)
                        {
                            StaticMethod.AddGOjb2List(tempEffs, baseUnit.effAttStopTemp);
                            EffectsPool.OnEffectBind(this.gameObject, tempEffs);
                        }
                    }
                }
            }
            #endregion

            #region 指定目标伤害
            // Every object in the target list takes the attack through BaseAttackUnit; with no
            // list, only the single target found earlier is hit.
            if (tg != null && tg.Count > 0)
            {
                foreach (GameObject one in tg)
                {
                    HeroProperty onePro = one.GetComponent<HeroProperty>();
                    baseBt.BaseAttackUnit(onePro, m_Pro, battleAttack.eff1, battleAttack.efflv1, battleAttack.eff2, battleAttack.effid3, battleAttack.skill_id, battleAttack.addpow);
                }
            }
            else
            {
                HeroProperty theOnePro = theOneTg.GetComponent<HeroProperty>();
                baseBt.BaseAttackUnit(theOnePro, m_Pro, battleAttack.eff1, battleAttack.efflv1, battleAttack.eff2, battleAttack.effid3, battleAttack.skill_id, battleAttack.addpow);
            }

            #endregion
        }
        #endregion


        #region 拆解为战斗状态,递归调用攻击

        // This runs even when no target was found, so child skills still get a chance to play. The
        // recursion ends when no attack names the current skill as its parent.
        foreach (var attack in lBattleAttackList)
        {
            if (attack != null && attack.m_ParentSkillID == nowTrigerSkill.skillid)
            {
                TrigerBase trs = new TrigerBase();
                trs.skillid = attack.skill_id;
                DoTrigerSkillEffect(trs, baseAttack.m_Actions_triger);
            }
        }
       
        #endregion
    }
    
    /// <summary>
    /// Used as an existence check: it returns the whole m_Actions_triger list when any entry has
    /// this skill_id, and null otherwise. SpecialState and RoleDead pass the returned list on as
    /// the attack list.
    /// </summary>
    public List<RoleAttackBase> IsTrigerAttackBase(int skillid)
    {
        List<RoleAttackBase> lBattleAttackList = baseAttack.m_Actions_triger;
        foreach (var attack in lBattleAttackList)
        {
            if (attack.skill_id == skillid)
            {
                return lBattleAttackList;
            }
        }
        return null;
    }

	/// <summary>
	/// Sends each trigger kind to its check. targetObj and param are used only by the attribute trigger.
	/// </summary>
	public void GetTrigerSkillAttri(TrigerType type, GameObject targetObj = null, bool param = false)
	{
		// Each case passes the enum's numeric value on, because the check methods select configs
		// by m_Type as an int.
		switch (type) {         
		case TrigerType.TT_1:
			AttributeTriger((int)type, targetObj, param);
			break;
		case TrigerType.TT_2:
			CalAttackCnt((int)type);
			break;
		case TrigerType.TT_3:
			UseSkill((int)type);
			break;
		case TrigerType.TT_4:
			CalBeAttackCnt((int)type);
			break;
		case TrigerType.TT_5:
			TimeTrigerSkill((int)type);
			break;
		case TrigerType.TT_6:
			SpecialState((int)type);
			break;
		case TrigerType.TT_7:
			RoleDead((int)type);
			break;
		default:
			break;
		}		
	}

    /// <summary>
    /// Counts one hit taken under key 0 or 1 by type and under the total key 2, then runs the
    /// hit-count triggers at once. The check sees the new count in the same call.
    /// </summary>
    public void SetBeAttackCnt(int skillidType)
    { 
        // 记录被攻击次数
        if (skillidType == 1)
        {
            if (m_BeAttackCnt.ContainsKey(0))
            {
                m_BeAttackCnt[0] += 1;
            }
            else
            {
                m_BeAttackCnt.Add(0, 1);
            }
        }
        else
        {
            if (m_BeAttackCnt.ContainsKey(1))
            {
                m_BeAttackCnt[1] += 1;
            }
            else
            {
                m_BeAttackCnt.Add(1, 1);
            }
        }

        if (m_BeAttackCnt.ContainsKey(2))
        {
            m_BeAttackCnt[2] += 1;
        }
        else
        {
            m_BeAttackCnt.Add(2, 1);
        }
        GetTrigerSkillAttri(TrigerType.TT_4);
    }

    /// <summary>
    /// Only the crit key 3 grows here; the total key 2 is left to SetBeAttackCnt.
    /// </summary>
    public void SetBeAttackCritCnt()
    { 
        // 记录被攻击暴击次数
        if (m_BeAttackCnt.ContainsKey(3))
        {
            m_BeAttackCnt[3] += 1;
        }
        else
        {
            m_BeAttackCnt.Add(3, 1);
        }
        GetTrigerSkillAttri(TrigerType.TT_4);
    }

    /// <summary>
    /// Counts an escape under key 4 and rechecks the hit-count triggers, since configs may watch
    /// that key too.
    /// </summary>
    public void SetBeAttackEscapeCnt()
    {
        // 记录被攻击闪避次数
        if (m_BeAttackCnt.ContainsKey(4))
        {
            m_BeAttackCnt[4] += 1;
        }
        else
        {
            m_BeAttackCnt.Add(4, 1);
        }
        GetTrigerSkillAttri(TrigerType.TT_4);
    }

    /// <summary>
    /// Same key layout as the hit counters: 1 goes to key 0, any other value to key 1, and every
    /// call adds to key 2 before the attack-count triggers run.
    /// </summary>
    public void SetAttackCnt(int skilltype)
    {
        //记录攻击次数，0 普通攻击 1 主动技能 2 总攻击次数
        if (skilltype == 1)
        {
            if (m_AttackCnt.ContainsKey(0))
            {
                m_AttackCnt[0] += 1;
            }
            else
            {
                m_AttackCnt.Add(0, 1);
            }
        }
        else
        {
            if (m_AttackCnt.ContainsKey(1))
            {
                m_AttackCnt[1] += 1;
            }
            else
            {
                m_AttackCnt.Add(1, 1);
            }
        }

        if (m_AttackCnt.ContainsKey(2))
        {
            m_AttackCnt[2] += 1;
        }
        else
        {
            m_AttackCnt.Add(2, 1);
        }
        GetTrigerSkillAttri(TrigerType.TT_2);
    }

    /// <summary>
    /// Adds to key 3 only, so a crit counted here is not added to the total in key 2.
    /// </summary>
    public void SetAttackCritCnt()
    { 
        // 记录暴击次数
        if (m_AttackCnt.ContainsKey(3))
        {
            m_AttackCnt[3] += 1;
        }
        else
        {
            m_AttackCnt.Add(3, 1);
        }
        GetTrigerSkillAttri(TrigerType.TT_2);
    }
  
    /// <summary>
    /// 1杀敌，2死亡，3同阵亡，4敌方阵亡，5总死亡
    /// </summary>
    public void AddDeadCnt(GameObject killer, GameObject dead)
    {
        // Both objects are needed: the killer check and the team comparison below read them.
        if (null == killer || dead == null)
        {
            return;
        }
        BaseUnitAI otherBaseAI = killer.GetComponent<BaseUnitAI>();
        BaseUnitAI baseUnit1 = this.gameObject.GetComponent<BaseUnitAI>();

        BaseUnitAI deadBaseAI = dead.GetComponent<BaseUnitAI>();
        // Self-kills add to both key 1 and key 2, because these checks are separate ifs rather
        // than else branches.
        if (killer == this.gameObject)
        { 
            if (!m_DeadCnt.ContainsKey(1))
            {
                m_DeadCnt.Add(1, 1);
            }
            else
            {
                m_DeadCnt[1] += 1;
            }
        }
        if (dead == this.gameObject)
        {
            if (!m_DeadCnt.ContainsKey(2))
            {
                m_DeadCnt.Add(2, 1);
            }
            else
            {
                m_DeadCnt[2] += 1;
            }
        }
        // Team keys compare the dead unit's myTeam with this unit's own, so a unit's own death
        // also counts under key 3.
        if (deadBaseAI.myTeam == baseUnit1.myTeam)
        {
            if (!m_DeadCnt.ContainsKey(3))
            {
                m_DeadCnt.Add(3, 1);
            }
            else
            {
                m_DeadCnt[3] += 1;
            }
        }
        else
        {
            if (!m_DeadCnt.ContainsKey(4))   
            {
                m_DeadCnt.Add(4, 1);
            }
            else
            {
                m_DeadCnt[4] += 1;
            }
        }

        if (!m_DeadCnt.ContainsKey(5))      // 总死亡5 
        {
            m_DeadCnt.Add(5, 1);
        }
        else
        {
            m_DeadCnt[5] += 1;
        }
        GetTrigerSkillAttri(TrigerType.TT_7);

    }

    /// <summary>
    /// Adds the state ID once and rechecks the state triggers on every call, even when the ID was
    /// already listed.
    /// </summary>
    public void SetSpecialStateList(int stateId)
    { 
        if (!m_stateList.Contains(stateId))
        {
            m_stateList.Add(stateId);
        }
        GetTrigerSkillAttri(TrigerType.TT_6);
    }
    /// <summary>
    /// Type 9 is dropped before it is stored or checked, matching SpecialState, which never fires
    /// on type 9.
    /// </summary>
    public void SetStateTypeList(int type)
    { 
        if (type == 9)
        {
            return;
        }
        if (!m_stateTypeList.Contains(type))
        {
            m_stateTypeList.Add(type);
        }
        GetTrigerSkillAttri(TrigerType.TT_6);
    }

    /// <summary>
    /// Counts uses per skill ID, then runs the skill-use triggers at once so an exact count match
    /// is seen in this call.
    /// </summary>
    public void UseSkillCnt(int skillid)
    { 
        if (!m_SkillIdCnt.ContainsKey(skillid))
        {
            m_SkillIdCnt.Add(skillid, 1);
        }
        else
        {
            m_SkillIdCnt[skillid] += 1;
        }
        GetTrigerSkillAttri(TrigerType.TT_3);
    }

       
	/// <summary>
	/// Resets the condition that fired the expired trigger, found again by its skill ID in the
	/// trigger config. For count kinds, the counter at key m_Value0 is set to 0; the indexer adds
	/// the key if it is missing. For state triggers, the type m_Value0 and the ID m_Value1 are
	/// removed from their lists.
	/// </summary>
	public void Clear(TrigerBase tb) {
		int skillId = tb.skillid;
		// The time trigger count is reset whatever the kind of the expired trigger, so any expiry
		// restarts the time interval from zero.
		timeTriger = 0;								
		CData_TriggerSkill_Element lValue = CData_TriggerSkill.GetInstance().GetValue_ByTriggerSkillID(skillId);
		if (lValue.m_Type == (int)TrigerType.TT_4) { 
			m_BeAttackCnt [lValue.m_Value0] = 0;			
		}
		if (lValue.m_Type == (int)TrigerType.TT_2) { 
			m_AttackCnt [lValue.m_Value0] = 0;		
		}
		if (lValue.m_Type == (int)TrigerType.TT_6) {
			if (m_stateTypeList.Contains(lValue.m_Value0))
            {
				m_stateTypeList.Remove(lValue.m_Value0);							
			}
			if (m_stateList.Contains(lValue.m_Value1))
            {
				m_stateList.Remove(lValue.m_Value1);
			}			
		}
		if (lValue.m_Type == (int)TrigerType.TT_7) { 
			m_DeadCnt[lValue.m_Value0] = 0;			
		}
		if (lValue.m_Type == (int)TrigerType.TT_3) { 
			m_SkillIdCnt[lValue.m_Value0] = 0;			
		}

       
	}
 

    /// <summary>
    /// Scans every trigger config and keeps those whose m_Type matches, in the table's enumeration
    /// order. It returns an empty list rather than null when none match.
    /// </summary>
    public List<CData_TriggerSkill_Element> GetParamsByType(int type)
    {
        Dictionary<int, CData_TriggerSkill_Element> valueList = CData_TriggerSkill.GetInstance().GetAll();
        List<CData_TriggerSkill_Element> lList = new List<CData_TriggerSkill_Element>();

        foreach (CData_TriggerSkill_Element lval in valueList.Values)
        {
            if (lval.m_Type == type)
            {
                lList.Add(lval);
            }
        }

       
        return lList;
    }

    /// <summary>
    /// True while a cooldown entry for this skill is in trigerSkillIdList; every check method uses
    /// it to keep a skill from firing twice before its cooldown ends.
    /// </summary>
    bool IsHaveSaveId(int skillid)
    {
        for (int i = 0; i < trigerSkillIdList.Count; i++)
        {
            TrigerBase tb = (TrigerBase)trigerSkillIdList[i];
            if (tb.skillid == skillid)
            {
                return true;
            }
        }
        return false;
    }



    /// <summary>
    /// Compares a HeroProperty field of targetObj, looked up by the name in m_Value3, against a
    /// threshold. It then fires by chance.
    /// </summary>
    private void AttributeTriger(int type, GameObject targetObj, bool param = false)
    {
		if (targetObj == null) {
			return;		
		}
        List<CData_TriggerSkill_Element> lValList = GetParamsByType(type);
        CData_TriggerSkill_Element lVal = null;

        if (lValList == null)
        {
            return;
        }
        for (int j = 0; j < lValList.Count; ++j)
        {
			lVal = lValList[j];
            if (lVal != null)
            {
                m_rangeValue = lVal.m_Percent;
                if (IsTrigerAttackBase(lVal.m_TriggerSkillID) != null)
                {
                    if (IsHaveSaveId(lVal.m_TriggerSkillID))
                    {
                        // Skips to the next config, so one attribute trigger on cooldown does not
                        // stop the configs after it from being checked in this call.
                        continue;
                    }

                    int lCompProps = lVal.m_Value0;   // 0相同 1小于 2大于
                    int lValueType = lVal.m_Value1;  //0 百分比 其他 绝对值
                    int lValue = lVal.m_Value2;   //绝对值或百分之几
                    string lValueStr = lVal.m_Value3;

                    HeroProperty lDstPro = targetObj.GetComponent<HeroProperty>();
                    
					if (lDstPro)
                    {
                        Type type1 = lDstPro.GetType();
						// GetField finds public fields only, and the cast unboxes the value, so
						// the named field must be a public float field.
						FieldInfo lfield = type1.GetField(lValueStr);
						float lPropertyVal = (float)lfield.GetValue (lDstPro);						
						float lDstPropVal = 0f; 
						// With param set, a percent threshold is taken of maxHp; otherwise it is
						// taken of the same field being compared, so a percent threshold without
						// param scales with the value itself.
						if (param)
						{
							lDstPropVal = lDstPro.maxHp;
						}
						else
						{
							lDstPropVal = lPropertyVal;
						}
                        bool isTirger = false;
                        // m_Value1 of 0 makes m_Value2 a percent of the base, any other value an
                        // absolute threshold. Example: m_Value2 = 30, param true, maxHp 1000 gives
                        // 300, and with m_Value0 = 1 the trigger fires when the field is below
                        // 300.
                        float lCompVal = lValueType == 0 ? lValue / 100f * lDstPropVal : lValue;
						// For curHP, the same comparison is first tested on curHP0, and the whole
						// method returns if that already holds. It ends the checks of the
						// remaining configs too, so the trigger fires only when curHP meets the
						// condition and curHP0 does not.
						if (lValueStr == "curHP") {
							float curHPDst = lDstPro.curHP0;
							if (lCompProps == 1 && curHPDst < lCompVal)
							{
								return;
							}
							if (lCompProps == 0 && Mathf.Abs(curHPDst - lCompVal) < 0.00001f)
							{
								return;
							}
							if (lCompProps == 2 && curHPDst > lCompVal)
							{
								return;
							}									
						}
                        if (lCompProps == 1)
                        {
                            isTirger = lPropertyVal < lCompVal;
                        }

                        else if (lCompProps == 0)
                        {
                            isTirger = Mathf.Abs(lPropertyVal - lCompVal) < 0.00001f;
                        }

                        else if (lCompProps == 2)
                        {
                            isTirger = lPropertyVal > lCompVal;
                        }
                        
                        if (isTirger)
                        {
                            // This roll divides GameRandom.Random(0, 110) by 100, unlike the other
                            // kinds, which use 100 as the upper argument.
                            float trigerRandom = GameRandom.Random(0, 110) / 100f;
                            if (trigerRandom <= m_rangeValue)
                            {
                                // The cooldown entry is added before the effect plays, so any
                                // trigger raised while the skill plays sees it as active.
                                TrigerBase trs = new TrigerBase();
                                trs.skillid = lVal.m_TriggerSkillID;

                                CData_Skill_Element lval = CData_Skill.GetInstance().GetValue_BySkillID(lVal.m_TriggerSkillID);				
                                if (!lval.GetError())
                                {
                                    trs.timeAll = lval.m_SkillCD / 1000f;
                                }
                                
                                trigerSkillIdList.Add(trs);
                                
                                DoTrigerSkillEffect(trs, baseAttack.m_Actions_triger);                            
                            }
                        }
                    }
                }            
            }
        }
    }

    /// <summary>
    /// Fires an attack-count trigger when the counter at key m_Value0 equals m_Value1 exactly, so a
    /// count that has already passed that value will not fire until Clear or a failed roll resets
    /// it.
    /// </summary>
    private void CalAttackCnt(int type)
    {
        List<CData_TriggerSkill_Element> lValList = GetParamsByType(type);
        CData_TriggerSkill_Element lVal = null;

        if (lValList == null)
        {
            return;
        }
        for (int j = 0; j < lValList.Count; ++j)
        {
			lVal = lValList[j];

            if (lVal != null)
            {
                int id = lVal.m_Value0;                  // 类型 
                int count = lVal.m_Value1;
                if (IsTrigerAttackBase(lVal.m_TriggerSkillID) != null)
                {
                    if (IsHaveSaveId(lVal.m_TriggerSkillID))
                    {
                        continue;
                    }
                    if (m_AttackCnt.ContainsKey(id) && m_AttackCnt[id] == count)
                    {
                        m_rangeValue = lVal.m_Percent;
                        float trigerRandom = GameRandom.Random(0, 100) / 100f;
                        if (trigerRandom <= m_rangeValue)
                        {
                            TrigerBase trs = new TrigerBase();
                            trs.skillid = lVal.m_TriggerSkillID;
                            CData_Skill_Element lval = CData_Skill.GetInstance().GetValue_BySkillID(lVal.m_TriggerSkillID);				
					        if (!lval.GetError())
					        {
                                trs.timeAll = lval.m_SkillCD / 1000f;
					        }                            
							trigerSkillIdList.Add(trs);
                            DoTrigerSkillEffect(trs, baseAttack.m_Actions_triger);
                            
                        }
                        else
                        {
                            m_AttackCnt[id] = 0;
                        }

                    }
                }
            }
        }
    }

    /// <summary>
    /// Same exact-count rule as CalAttackCnt, read from the hit-taken counters.
    /// </summary>
    private void CalBeAttackCnt(int type)
    {
        List<CData_TriggerSkill_Element> lValList = GetParamsByType(type);
        CData_TriggerSkill_Element lVal = null;

        if (lValList == null)
        {
            return;
        }

        for (int j = 0; j < lValList.Count; ++j)
        {
			lVal = lValList[j];
            if (lVal != null)
            {
                int id = lVal.m_Value0;                  // 类型 
                int count = lVal.m_Value1;
                if (IsTrigerAttackBase(lVal.m_TriggerSkillID) != null)
                {
                    if (IsHaveSaveId(lVal.m_TriggerSkillID))
                    {
                        continue;
                    }
                    if (m_BeAttackCnt.ContainsKey(id) && (m_BeAttackCnt[id] == count))
                    {
                        m_rangeValue = lVal.m_Percent;
                        float trigerRandom = GameRandom.Random(0, 100) / 100f;
                        if (trigerRandom <= m_rangeValue)
                        {
                            TrigerBase trs = new TrigerBase();
                            trs.skillid = lVal.m_TriggerSkillID;
                            CData_Skill_Element lval = CData_Skill.GetInstance().GetValue_BySkillID(lVal.m_TriggerSkillID);				
					        if (!lval.GetError())
					        {
                                trs.timeAll = lval.m_SkillCD / 1000f;
					        }
							trigerSkillIdList.Add(trs);							
                            DoTrigerSkillEffect(trs, baseAttack.m_Actions_triger);
                            
                            
                        }
                        else
                        {
                            m_BeAttackCnt[id] = 0;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The time kind has no condition of its own: each config whose skill is off cooldown fires on
    /// its roll alone. The time test itself is done in myUpdate.
    /// </summary>
    private void TimeTrigerSkill(int type)
    {
        List<CData_TriggerSkill_Element> lValList = GetParamsByType(type);
        CData_TriggerSkill_Element lVal = null;
        if (lValList == null)
        {
            return;
        }

        for (int j = 0; j < lValList.Count; ++j)
        {                  
			lVal = lValList[j];
           
            if (lVal != null)
            {
                m_rangeValue = lVal.m_Percent;

                if (IsTrigerAttackBase(lVal.m_TriggerSkillID) != null)
                {
                    if (IsHaveSaveId(lVal.m_TriggerSkillID))
                    {
                        continue;
                    }
                    float trigerRandom = GameRandom.Random(0, 100) / 100f;
                    if (trigerRandom <= m_rangeValue)
                    {
                        TrigerBase trs = new TrigerBase();
                        trs.skillid = lVal.m_TriggerSkillID;
                        CData_Skill_Element lval = CData_Skill.GetInstance().GetValue_BySkillID(lVal.m_TriggerSkillID);				
					    if (!lval.GetError())
					    {
                            trs.timeAll = lval.m_SkillCD / 1000f;
					    }
						trigerSkillIdList.Add(trs);						
                        DoTrigerSkillEffect(trs, baseAttack.m_Actions_triger);
                        	
                    }
                }              
            }
        }

    }

	/// <summary>
	/// The roll is taken before the state test; each config needs either its state type m_Value0
	/// (other than 9) in m_stateTypeList or its state ID m_Value1 in m_stateList. A failed roll
	/// clears nothing, so the next state report retries.
	/// </summary>
	public void SpecialState(int type)
    {
       
        List<CData_TriggerSkill_Element> lValList = GetParamsByType(type);
        CData_TriggerSkill_Element lVal = null;
        if (lValList == null)
        {
            return;
        }

        for (int j = 0; j < lValList.Count; ++j)
        {
			lVal = lValList[j];
            if (lVal != null)
            {
                m_rangeValue = lVal.m_Percent;
				List<RoleAttackBase> lst = IsTrigerAttackBase(lVal.m_TriggerSkillID);
				if (lst != null)
                {
                    if (IsHaveSaveId(lVal.m_TriggerSkillID))
                    {
                        continue;
                    }

                    float trigerRandom = GameRandom.Random(0, 100) / 100f;                
                    if (trigerRandom <= m_rangeValue)
                    {
                        
                        int type_s = lVal.m_Value0;
                        int id = lVal.m_Value1;
                        if ((m_stateTypeList.Contains(type_s) && type_s != 9) || m_stateList.Contains(id))
                        {
                            TrigerBase trs = new TrigerBase();
                            trs.skillid = lVal.m_TriggerSkillID;
                            CData_Skill_Element lval = CData_Skill.GetInstance().GetValue_BySkillID(lVal.m_TriggerSkillID);				
					        if (!lval.GetError())
					        {
                                trs.timeAll = lval.m_SkillCD / 1000f;
					        }
							trigerSkillIdList.Add(trs);							
                            DoTrigerSkillEffect(trs, lst);                           
                        }              
                    }
                }
            }
        }

    }

	/// <summary>
	/// Death triggers compare the counter at key m_Value0 with m_Value2, not m_Value1 as the count
	/// kinds do.
	/// </summary>
	public void RoleDead(int type)
    {
        List<CData_TriggerSkill_Element> lValList = GetParamsByType(type);
        CData_TriggerSkill_Element lVal = null;

        if (lValList == null)
        {
            return;
        }
        for (int j = 0; j < lValList.Count; ++j)
        {
			lVal = lValList[j];
            if (lVal != null)
            {
                m_rangeValue = lVal.m_Percent;
                int type_s = lVal.m_Value0;   //类型
				int count = lVal.m_Value2;   
				List<RoleAttackBase> lst = IsTrigerAttackBase(lVal.m_TriggerSkillID);
				if (lst != null)
                {
                    if (IsHaveSaveId(lVal.m_TriggerSkillID))
                    {
                        continue;
                    }

					if (m_DeadCnt.ContainsKey(type_s) && m_DeadCnt[type_s] == count)
                    {
                        float trigerRandom = GameRandom.Random(0, 100) / 100f;
                        if (trigerRandom <= m_rangeValue)
                        {
                            TrigerBase trs = new TrigerBase();
                            trs.skillid = lVal.m_TriggerSkillID;
                            CData_Skill_Element lval = CData_Skill.GetInstance().GetValue_BySkillID(lVal.m_TriggerSkillID);				
					        if (!lval.GetError())
					        {
                                trs.timeAll = lval.m_SkillCD / 1000f;
					        }
							trigerSkillIdList.Add(trs);							
                            DoTrigerSkillEffect(trs, lst);
                        }
                        else {
							 m_DeadCnt[type_s] = 0;													
						}
                    }
                }
            }
        }
    }

	/// <summary>
	/// The roll is taken for every config, before the cooldown and count checks; a config fires
	/// when the use count of skill m_Value0 equals m_Value1.
	/// </summary>
	public void UseSkill(int type)
    {
        List<CData_TriggerSkill_Element> lValList = GetParamsByType(type);
        CData_TriggerSkill_Element lVal = null;

        if (lValList == null)
        {
            return;
        }
        for (int j = 0; j < lValList.Count; ++j)
        {
			lVal = lValList[j];
            if (lVal != null)
            {
                m_rangeValue = lVal.m_Percent;
                float trigerRandom = GameRandom.Random(0, 100) / 100f;
				
				if (IsTrigerAttackBase (lVal.m_TriggerSkillID) != null) 
				{
					if (IsHaveSaveId(lVal.m_TriggerSkillID))
                    {
                        continue;
                    }

					int type_s = lVal.m_Value0;   //类型
					int count = lVal.m_Value1;                    
					if (m_SkillIdCnt.ContainsKey (type_s) && m_SkillIdCnt[type_s] == count) {
						if (trigerRandom <= m_rangeValue) {
							TrigerBase trs = new TrigerBase ();
							trs.skillid = lVal.m_TriggerSkillID;
							CData_Skill_Element lval = CData_Skill.GetInstance().GetValue_BySkillID(lVal.m_TriggerSkillID);				
							if (!lval.GetError())
							{
	                            trs.timeAll = lval.m_SkillCD / 1000f;
							}
							trigerSkillIdList.Add(trs);								
	                        DoTrigerSkillEffect(trs, baseAttack.m_Actions_triger);
                            
						} else {
							m_SkillIdCnt [type_s] = 0;													
						}
					}
				}
            }
        }
    }
}
