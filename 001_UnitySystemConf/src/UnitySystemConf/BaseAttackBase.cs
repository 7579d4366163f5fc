/*
 * Keeps per-unit attack timers as integer tick counters and steps them down by one per call. Start
 * counts m_ActionsList and runs InitAttCd on each entry. The Init methods fill each *_temp counter
 * from its configured value scaled by att_cd_xi/1000, and the group timer is also scaled by the
 * HeroProperty attack speed factor. The UpdateAtCd_Att methods then lower the group, sing and
 * attack counters of the current sub-action, and count down channel time once singing is over.
 * There are three parallel paths: indexed entries of m_ActionsList, the single CurActSkillAction,
 * and indexed entries of m_GunActionsList; the last two also reach a scene-wide BetterMainBase.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UnitySystemConf
{
[System.Serializable]
public class BaseAttackBase : MonoBehaviour {
    public int currentBeha;
    /// <summary>
    /// Start sets this to the size of m_ActionsList, and it does not follow later changes to the
    /// list.
    /// </summary>
    public int allBeha;
    public GameObject attack_type;
    public byte m_byPvpGunIndx;
    public enum POINT
    {
        UT_HAED = 0,
        UT_BODY,
        UT_LEFT_H,
        UT_RIGHT_H,
        UT_FOOT,
    }
    public float all_time_xi = 1.0f;
    /// <summary>
    /// Each entry's currentSk picks which of its m_Actions is being timed, so it must stay within
    /// that list's range.
    /// </summary>
    public List<UnitSkillBase> m_ActionsList = new List<UnitSkillBase>();
    /// <summary>
    /// Every *_sk method reads this, so it must be assigned before any of them runs.
    /// </summary>
    public UnitSkillBase CurActSkillAction
    {
        get;
        set;
    }
    public List<RoleAttackBase> m_Actions = new List<RoleAttackBase>();
    /// <summary>
    /// Starts with one default-constructed RoleAttackBase rather than empty.
    /// </summary>
    public List<RoleAttackBase> m_Actions_pt = new List<RoleAttackBase> { 
        new RoleAttackBase()
    };
    public List<RoleAttackBase> m_Actions_triger = new List<RoleAttackBase>();
    public UnitSkillBase kill_action = new UnitSkillBase();

    /// <summary>
    /// Time scale in thousandths, applied with integer division: with 50, a configured 600 becomes
    /// 30 and anything below 20 becomes 0.
    /// </summary>
    public int att_cd_xi=50;
    // Use this for initialization
    public void Start () 
    {
        // The count is cached before the loop, so each entry present at startup is initialised
        // once.
        allBeha = m_ActionsList.Count;
        for(int i=0;i<allBeha;i++)
        {
            InitAttCd(i);
        }
    }

    /// <summary>
    /// Remaining group countdown for entry currt, as set by InitAttCd and lowered by
    /// UpdateAtCd_Att.
    /// </summary>
    public int GetAttackCd(int currt)
    {
        return m_ActionsList[currt].grouptime_temp;
    }
    public int GetAttackCd_sk(int currt)
    {
        return CurActSkillAction.grouptime_temp;
    }
    /// <summary>
    /// Full scaled group time without the attack speed factor, so it can differ from the stored
    /// counter: grouptime 600 and m_AttSpeed 500 give 30 here but 15 in grouptime_temp.
    /// </summary>
    public int GetAttCdXi(int currt)
    {
        return m_ActionsList[currt].grouptime * att_cd_xi / 1000;
    }
    public int GetAttCdXi_sk(int currt)
    {
        return CurActSkillAction.grouptime * att_cd_xi / 1000;
    }
    /// <summary>
    /// Remaining sing countdown of the sub-action that currentSk selects.
    /// </summary>
    public int GetSingTime(int currt)
    {
        return m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].sing_time_temp;
    }
    public int GetSingTime_sk(int currt)
    {
        return CurActSkillAction.m_Actions[CurActSkillAction.currentSk].sing_time_temp;
    }
    public int GetSingTimeXi(int currt)
    {
        return m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].sing_time * att_cd_xi / 1000;
    }
    public int GetSingTimeXi_sk(int currt)
    {
        return CurActSkillAction.m_Actions[CurActSkillAction.currentSk].sing_time * att_cd_xi / 1000;
    }
    public void BK_UpdateAtCd()
    {
    }

    /// <summary>
    /// UpdateAtCd_Att tests for &gt;= 0, so a zeroed total still drops to -1 on the next tick after
    /// singing ends.
    /// </summary>
    public void ResetAtCd(int currt)
    {
        m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].totalChanTime_temp = 0;
    }
    /// <summary>
    /// Each call lowers the group, sing and attack counters by one with no floor, so they go on
    /// below zero if calls continue.
    /// </summary>
    public void UpdateAtCd_Att(int currt)
    {
            m_ActionsList[currt].grouptime_temp = m_ActionsList[currt].grouptime_temp - 1;
            m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].sing_time_temp = m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].sing_time_temp - 1;
            m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].attack_cd_temp = m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].attack_cd_temp - 1;
     
            if (m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].sing_time_temp <= 0)
            {
                // This test is >= 0, so a zero channel total is still decremented; the skill and
                // gun variants test > 0 and stop at zero.
                if (m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].totalChanTime_temp >= 0)
                {
                    m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].totalChanTime_temp = m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].totalChanTime_temp - 1;
                    if (m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].chanTime_temp > 0)
                    {
                        m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].chanTime_temp = m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].chanTime_temp - 1;
                    }
                }

                // This runs whenever singing is over, in addition to the guarded decrement above:
                // with chanTime_temp 3 and totalChanTime_temp 5, one tick leaves 1 and 4.
                m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].chanTime_temp = m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].chanTime_temp - 1;
            }
    }
    public void UpdateAtCd_Att_sk(int currt, BetterMainBase bm)
    {
        // While bm.isLocked is true the group countdown holds, but the sing, attack and channel
        // counters still advance.
        if (!bm.isLocked)
            CurActSkillAction.grouptime_temp = CurActSkillAction.grouptime_temp - 1;
        CurActSkillAction.m_Actions[CurActSkillAction.currentSk].sing_time_temp = CurActSkillAction.m_Actions[CurActSkillAction.currentSk].sing_time_temp - 1;

        CurActSkillAction.m_Actions[CurActSkillAction.currentSk].attack_cd_temp = CurActSkillAction.m_Actions[CurActSkillAction.currentSk].attack_cd_temp - 1;

        if (CurActSkillAction.m_Actions[CurActSkillAction.currentSk].sing_time_temp <= 0)
        {
            if (CurActSkillAction.m_Actions[CurActSkillAction.currentSk].totalChanTime_temp > 0)
            {
                CurActSkillAction.m_Actions[CurActSkillAction.currentSk].totalChanTime_temp = CurActSkillAction.m_Actions[CurActSkillAction.currentSk].totalChanTime_temp - 1;
                if (CurActSkillAction.m_Actions[CurActSkillAction.currentSk].chanTime_temp > 0)
                {
                    CurActSkillAction.m_Actions[CurActSkillAction.currentSk].chanTime_temp = CurActSkillAction.m_Actions[CurActSkillAction.currentSk].chanTime_temp - 1;
                }
            }

            CurActSkillAction.m_Actions[CurActSkillAction.currentSk].chanTime_temp = CurActSkillAction.m_Actions[CurActSkillAction.currentSk].chanTime_temp - 1;
        }
    }
    /// <summary>
    /// Steps entry currt of m_GunActionsList the same way UpdateAtCd_Att_sk steps
    /// CurActSkillAction.
    /// </summary>
    public void UpdateAtCd_Att_gunsk(int currt, BetterMainBase bm)
    {
        UnitSkillBase actionIndex = m_GunActionsList[currt];
        if (!bm.isLocked)
        {

            actionIndex.grouptime_temp--;
        }
        actionIndex.m_Actions[actionIndex.currentSk].sing_time_temp = actionIndex.m_Actions[actionIndex.currentSk].sing_time_temp - 1;

        actionIndex.m_Actions[actionIndex.currentSk].attack_cd_temp = actionIndex.m_Actions[actionIndex.currentSk].attack_cd_temp - 1;

        if (actionIndex.m_Actions[actionIndex.currentSk].sing_time_temp <= 0)
        {
            if (actionIndex.m_Actions[actionIndex.currentSk].totalChanTime_temp > 0)
            {
                actionIndex.m_Actions[actionIndex.currentSk].totalChanTime_temp = actionIndex.m_Actions[actionIndex.currentSk].totalChanTime_temp - 1;
                if (actionIndex.m_Actions[actionIndex.currentSk].chanTime_temp > 0)
                {
                    actionIndex.m_Actions[actionIndex.currentSk].chanTime_temp = actionIndex.m_Actions[actionIndex.currentSk].chanTime_temp - 1;
                }
            }

            actionIndex.m_Actions[actionIndex.currentSk].chanTime_temp = actionIndex.m_Actions[actionIndex.currentSk].chanTime_temp - 1;
        }
    }
    public void BK_InitAttCd()
    {
    }

    public void InitAttCd(int currt)
    {
        // With a HeroProperty whose m_AttSpeed is above 100, xi becomes m_AttSpeed/1000, so 500
        // gives 0.5; otherwise xi stays 1.
        HeroProperty hp = this.gameObject.GetComponent<HeroProperty>();
       
            float xi = 1.0f;
            if (hp != null && hp.m_AttSpeed > 100)
            {
                xi = hp.m_AttSpeed / 1000.0f;
            }
        // Integer scaling comes first, then the float factor, then truncation: grouptime 600
        // becomes 30, then 15.0, then 15 with m_AttSpeed 500.
        m_ActionsList[currt].grouptime_temp = m_ActionsList[currt].grouptime * att_cd_xi / 1000;
        float old_xi= m_ActionsList[currt].grouptime_temp * xi;
        m_ActionsList[currt].grouptime_temp = (int)old_xi;
        // Restarts the group at its first sub-action.
        m_ActionsList[currt].currentSk = 0;
        foreach (RoleAttackBase item2 in m_ActionsList[currt].m_Actions)
        {
            // Sing and attack counters get only the att_cd_xi scaling, not the attack speed
            // factor.
            item2.sing_time_temp = item2.sing_time * att_cd_xi / 1000;
            item2.attack_cd_temp = item2.attack_cd * att_cd_xi / 1000;
            item2.isDaduan = false;
        }
    }
    /// <summary>
    /// Applies InitAttCd's reset to every entry of m_ActionsList, reading HeroProperty once.
    /// </summary>
    public void AllInitAttCd()
    {
        HeroProperty hp = this.gameObject.GetComponent<HeroProperty>();
        float xi = 1.0f;
        if (hp != null && hp.m_AttSpeed > 100)
        {
            xi = hp.m_AttSpeed / 1000.0f;
        }
        foreach (UnitSkillBase item in m_ActionsList)
        {
            item.grouptime_temp = item.grouptime * att_cd_xi / 1000;
            float old_xi = item.grouptime_temp * xi;
            item.grouptime_temp = (int)old_xi;
            item.currentSk = 0;
            foreach (RoleAttackBase item2 in item.m_Actions)
            {
                item2.sing_time_temp = item2.sing_time * att_cd_xi / 1000;
                item2.attack_cd_temp = item2.attack_cd * att_cd_xi / 1000;
                item2.isDaduan = false;
            }
        }
    }
    /// <summary>
    /// Resets CurActSkillAction like InitAttCd but leaves isDaduan flags as they are, then resets
    /// the scene-wide skill timer.
    /// </summary>
    public void InitAttCd_sk()
    {
        HeroProperty hp = this.gameObject.GetComponent<HeroProperty>();
        float xi = 1.0f;
        if (hp != null && hp.m_AttSpeed > 100)
        {
            xi = hp.m_AttSpeed / 1000.0f;
        }
            CurActSkillAction.grouptime_temp = CurActSkillAction.grouptime * att_cd_xi / 1000;
           float old_xi = CurActSkillAction.grouptime_temp * xi;
        CurActSkillAction.grouptime_temp = (int)old_xi;
			CurActSkillAction.currentSk = 0;
			foreach (RoleAttackBase item2 in CurActSkillAction.m_Actions) {
				item2.sing_time_temp = item2.sing_time * att_cd_xi / 1000;
				item2.attack_cd_temp = item2.attack_cd * att_cd_xi / 1000;
			}
            // Needs an object tagged GameController that carries a BetterMainBase;
            // FindGameObjectWithTag returns null when there is none, and the next access then
            // throws.
            BetterMainBase bm = GameObject.FindGameObjectWithTag("GameController").GetComponent<BetterMainBase>();
            // skilltime gets only the att_cd_xi scaling, with no attack speed factor.
            bm.skilltime_temp = bm.skilltime * att_cd_xi / 1000;
    }
    /// <summary>
    /// Resets entry currt of m_GunActionsList and the shared skill timer, following InitAttCd_sk.
    /// </summary>
    public void InitAttCd_gunsk(int currt)
    {
        HeroProperty hp = this.gameObject.GetComponent<HeroProperty>();
        float xi = 1.0f;
        if (hp != null && hp.m_AttSpeed > 100)
        {
            xi = hp.m_AttSpeed / 1000.0f;
        }
            UnitSkillBase actionIndex = m_GunActionsList[currt];
            actionIndex.grouptime_temp = actionIndex.grouptime * att_cd_xi / 1000;
            float old_xi = actionIndex.grouptime_temp * xi;
            actionIndex.grouptime_temp = (int)old_xi;
            actionIndex.currentSk = 0;
			foreach (RoleAttackBase item2 in actionIndex.m_Actions) {
				item2.sing_time_temp = item2.sing_time * att_cd_xi / 1000;
				item2.attack_cd_temp = item2.attack_cd * att_cd_xi / 1000;
			}

            BetterMainBase bm = GameObject.FindGameObjectWithTag("GameController").GetComponent<BetterMainBase>();
            bm.skilltime_temp = bm.skilltime * att_cd_xi / 1000;
    }

    /// <summary>
    /// Public but hidden in the Inspector; the gun methods index it by currt, which must be in
    /// range.
    /// </summary>
    [HideInInspector]
    public List<UnitSkillBase> m_GunActionsList = new List<UnitSkillBase>();
}
}
