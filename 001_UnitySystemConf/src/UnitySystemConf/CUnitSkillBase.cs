/*
 * Skill timing data for a unit: a list of attack actions and a countdown. InitAttCd sets the
 * countdown, and UpdateAtCd lowers it by one per call and refills it at zero. UnitSkill adds
 * nothing to this.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


namespace UnitySystemConf
{
    [Serializable]
    public class UnitSkillBase
    {
        void Start()
        {
            allSk = m_Actions.Count;
            InitAttCd(); 
        }
        public float all_time_xi = 1.0f;
        public int grouptime = 10000;
        private int att_cd_xi = 75;
        public int grouptime_temp = -10000;
        public int currentSk;
        public int allSk;
        public List<RoleAttackBase> m_Actions = new List<RoleAttackBase>();
        public int skilltime_uk;

        public Vector3 pos1;
        public Vector3 pos2;

        public void  InitAttCd()
        {
            // Integer math scales the group time by att_cd_xi per thousand. With the defaults,
            // 10000 * 75 / 1000 gives 750.
            grouptime_temp = grouptime * att_cd_xi / 1000;   //所有技能的CD x att_cd_xi 等于攻速类型的CD 
        }
        public void UpdateAtCd()
        {
            grouptime_temp--;
            if (grouptime_temp<=0)
            {
                //属性改变会改变这里
                InitAttCd(); 
            }
        }
        
    }
}

[Serializable]
public class UnitSkill : UnitySystemConf.UnitSkillBase
{

    public UnitSkill()
    {

    }
}
