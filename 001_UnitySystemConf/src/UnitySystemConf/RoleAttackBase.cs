using UnityEngine;
using System;
using System.Collections.Generic;

namespace UnitySystemConf
{
    /// <summary>
    /// One action of a skill, with the values of its skill table row (BetterCreater.initRoleAtt):
    /// timers, clips, effects, bullets, targeting and summons. Times are in milliseconds; the *_temp
    /// fields are the running countdowns of BaseAttackBase.
    /// </summary>
    [Serializable]
    public class RoleAttackBase
    {
        public int skill_id;
        public int skill_lv = 1;
        public int m_ParentSkillID;
        /// <summary>
        /// 1 spell, 2 physical, 3 long weapon, 4 melee.
        /// </summary>
        public int spellEffType;
        public int attack;
        public int addpow;
        public string bulletType = "0";
        public Vector3 bulletHight = Vector3.zero;
        public string shakeid = "0";
        /// <summary>
        /// "1" chains the next action of the group.
        /// </summary>
        public string skill_type_tg = "0";

        public string firstAnimiName = "";
        public float firstAnimiSpeed = 1f;
        public string singAnimiName = "";
        public float singAnimiSpeed = 1f;
        public string attackAnimiName = "";
        public float attackAnimiSpeed = 1f;
        public string skillLoopAttack = "";
        public float skillLoopAttackSpeed = 1f;
        public string se1;
        public string se2;
        public string strBindTargetSE;

        // Effects: each entry is [resource name, scale ...].
        public List<string[]> firstEffs;
        public List<string[]> singEffFst;
        public Transform singEffFst_pos;
        public List<string[]> eff_attack_hits;
        public List<string[]> eff_bindtargets;
        public List<string[]> skillLoopAttackEffect;
        public string[][] m_StartBindTargetEffect;
        public byte eff_attack_hit_isloop;
        public byte eff_hit_isloop;
        /// <summary>
        /// The bullets: each entry is [resource name, ...].
        /// </summary>
        public List<string[]> attack_type = new List<string[]>();
        public GameObject objatttypeins;
        public float flyspeed;

        public int attack_cd;
        public int sing_time;
        public int totalChanTime;
        public int chanTime;
        public int attack_cd_temp;
        public int sing_time_temp;
        public int totalChanTime_temp;
        public int chanTime_temp;
        /// <summary>
        /// Scale of the channel timers, as BaseAttackBase.att_cd_xi: value * att_cd_xi / 1000.
        /// </summary>
        public int att_cd_xi = 50;
        public bool isDaduan;
        /// <summary>
        /// The interrupt types that break the sing and the channel, as text; "0" for none.
        /// </summary>
        public string singBrackType = "0";
        public string chanBrackType = "0";

        public int target_tp;
        /// <summary>
        /// Fire range in grids.
        /// </summary>
        public float att_far;
        public byte skill_type;
        public byte pramcan1;
        public byte pramcan2;
        /// <summary>
        /// The reach of the skill's area behind and before the target, in grids.
        /// </summary>
        public int off_x;
        public int off_y;
        public string pramcan4 = "0";
        public int eff1;
        public int efflv1 = 1;
        public int eff2;
        public int effid3;

        public int HoldTarget;
        public int DisablePowerSkill;
        public int CastCauseAfterImage;
        public float[] AfterImageInfo = new float[0];
        public float[] AfterImageColor = new float[0];
        /// <summary>
        /// PosEff values of the bullet's start and of where it hits.
        /// </summary>
        public int BulFirePos;
        public int BulHitTargetPos;
        public byte LuaSurpport;
        public string[] LuaCon;
        public byte ChannCount;
        public byte ShowSkillName;
        public string SkillName;
        public int CamEffectID;
        public bool needSaveTarget;

        public int SummonID;
        public Vector3 SummonPos;
        public int SummonLifeTime;
        public byte SummonProType;
        public byte SummonBornType;
        public List<string[]> SummonBornEff;

        /// <summary>
        /// The close-up camera of the skill: x its time in milliseconds (above 200), y and z its
        /// distance and height.
        /// </summary>
        protected Vector3 m_CloseCamera = Vector3.zero;
        /// <summary>
        /// The slow motion of the skill: how long after the cast it starts and how long it lasts,
        /// in milliseconds.
        /// </summary>
        protected int m_SlowCameraDelay;
        protected int m_SlowCameraTime;

        public Vector3 GetCloseCamera()
        {
            return m_CloseCamera;
        }

        /// <summary>
        /// Returns the delay of the slow motion; dtime gets its length.
        /// </summary>
        public int GetSlowCamera(out int dtime)
        {
            dtime = m_SlowCameraTime;
            return m_SlowCameraDelay;
        }
    }
}
