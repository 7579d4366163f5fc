/*
 * StartAtt picks the RoleAttackBase for the caster's current action and spawns and orients the
 * bullet according to skill_type. It then activates the bullet and sets up its BulletTriggerAoe,
 * Bullet_tg and BulletHurt components, and may call a per-skill Lua function. BulletHurtBase holds
 * per-bullet state and finds its RoleAttackBase again from selfObject through isStartSkill,
 * curr_bo and action_id, so StartAtt must copy those onto BulletHurt before calling InitBullet.
 * InitBullet fills demList with targetable units whose currentGrid falls in a window set by
 * seltype, off_x, off_y and the attack's pramcan values.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnitySystemConf;

public class BulletBase : BulletBaseObject
{

    /// <summary>
    /// Set through setBetterM. StartAtt does nothing while this is null, and DaZhaoChuLi reads it.
    /// </summary>
    public BetterMain baseBt;

    public void setBetterM(BetterMain bm)
    {
        baseBt = bm;
    }
    /// <summary>
    /// channel 0 gets the full behaviour. On other channels Lua runs only when LuaSurpport is 2,
    /// and bind effects are copied only on channel 1 with eff_hit_isloop set to 1.
    /// </summary>
    public void StartAtt(int channel = 0)
    {
            if (null == baseBt)
        {
            return ;
        }
        RoleAttackBase att = null;
        // isStSkill must be 1, 2 or 3 here; any other value leaves att null before it is read.
        if (isStSkill == 3)
        {
            BaseAttack bs = selfUnit.GetComponent<BaseAttack>();
            att = bs.CurActSkillAction.m_Actions[bs.CurActSkillAction.currentSk];
        }
        else if (isStSkill == 2)
            att = selfUnit.GetComponent<BaseAttack>().m_ActionsList[curr_bo].m_Actions[action_id];
        else if (isStSkill == 1)
            att = selfUnit.GetComponent<BaseAttack>().m_Actions_pt[0];
        // attack_type[0][0] is the resource name and [0][1] its scale. An empty scale or "0" keeps
        // 1.0; "1.5" parses to 1.5 in any culture.
        string resName = att.attack_type[0][0];
        float sc = 1.0f;
        if (!string.IsNullOrEmpty(att.attack_type[0][1]) && att.attack_type[0][1] != "0")
        {
            sc = float.Parse(att.attack_type[0][1], System.Globalization.CultureInfo.InvariantCulture);
        }
        // Logic origin later passed to InitBullet and btA.reset. It is the spawn point in the
        // pramcan1 == 2 branches and selfUnit's position in all others.
        Vector3 bulletBornLogicPt = Vector3.zero;
        GameObject beffs = null;
        if (att.skill_type == 5)
        {//静音天麒经特殊处理
            // This path calls newBullet directly, so createBullet's aiming and DaZhaoChuLi are
            // skipped. The bullet starts at baseBt.beStart for the player team and at beEnd
            // otherwise.
            if (att.pramcan1 == 2)
            {
                if (selfUnit.GetComponent<BaseUnitAI>().myTeam == BaseUnitAIBase.TeamType.PlayerTeam)
                {
                    beffs = newBullet(att.attack_type[0][0], sc);
                    if (beffs == null)
                    {
                        return;
                    }
                    beffs.transform.position = this.baseBt.beStart.transform.position;
                    beffs.transform.rotation = Quaternion.Euler(beffs.transform.rotation.x, 0, beffs.transform.rotation.z);
                }
                else
                {
                    beffs = newBullet(att.attack_type[0][0], sc);
                    if (beffs == null)
                    {
                        return;
                    }
                    beffs.transform.position = this.baseBt.beEnd.transform.position;
                    beffs.transform.rotation = new Quaternion(beffs.transform.rotation.x, 0, beffs.transform.rotation.z ,beffs.transform.rotation.w);
                }
                bulletBornLogicPt = beffs.transform.position;
            }
            else
            {
                // Other pramcan1 values use StartBullet3, which only sets a fixed yaw for the
                // team.
                if (selfUnit.GetComponent<BaseUnitAI>().myTeam == BaseUnitAIBase.TeamType.PlayerTeam)
                {
                    beffs = StartBullet3(resName, selfUnit, true, sc);
                }
                else
                {
                    beffs = StartBullet3(resName, selfUnit, false, sc);
                }
                bulletBornLogicPt = selfUnit.transform.position;
            }
        }
        else if (att.skill_type == 6)
        {
            // Same layout as skill_type 5 but with different rotation handling; the spawn point is
            // still beStart or beEnd by team.
            if (att.pramcan1 == 2)
            {
                if (selfUnit.GetComponent<BaseUnitAI>().myTeam == BaseUnitAIBase.TeamType.PlayerTeam)
                {
                    beffs = newBullet(att.attack_type[0][0], sc);
                    if (beffs == null)
                    {
                        return;
                    }
                    beffs.transform.position = this.baseBt.beStart.transform.position;
                    beffs.transform.rotation = Quaternion.Euler(beffs.transform.rotation.x, beffs.transform.rotation.y, beffs.transform.rotation.z);
                }
                else
                {
                    beffs = newBullet(att.attack_type[0][0], sc);
                    if (beffs == null)
                    {
                        return;
                    }
                    beffs.transform.position = this.baseBt.beEnd.transform.position;
                    beffs.transform.rotation = new Quaternion(beffs.transform.rotation.x, 180, beffs.transform.rotation.z, beffs.transform.rotation.w);
                }
                bulletBornLogicPt = beffs.transform.position;
            }
            else
            {
                if (selfUnit.GetComponent<BaseUnitAI>().myTeam == BaseUnitAIBase.TeamType.PlayerTeam)
                {
                    beffs = StartBullet3(resName, selfUnit, true, sc);
                }
                else
                {
                    beffs = StartBullet3(resName, selfUnit, false, sc);
                }
                bulletBornLogicPt = selfUnit.transform.position;
            }
        }
        else if (att.skill_type == 0)
        {
            // skill_type 0 uses StartBullet1 for either team.
            if (selfUnit.GetComponent<BaseUnitAI>().myTeam == BaseUnitAIBase.TeamType.PlayerTeam)
            {
                beffs = StartBullet1(resName, selfUnit, sc);
            }
            else
            {
                beffs = StartBullet1(resName, selfUnit, sc);
            }
            bulletBornLogicPt = selfUnit.transform.position;
        }
        else
        {
            // Every remaining skill_type uses StartBullet2.
            if (selfUnit.GetComponent<BaseUnitAI>().myTeam == BaseUnitAIBase.TeamType.PlayerTeam)
            {
                beffs = StartBullet2(resName, selfUnit, sc);
            }
            else
            {
                beffs = StartBullet2(resName, selfUnit, sc);
            }
            bulletBornLogicPt = selfUnit.transform.position;
        }
        // Null here means tagtUnit was missing in a StartBullet call, or newBullet returned
        // nothing.
        if (beffs == null)
        {
			return ;
		}
        // Pooled bullets come back inactive, so activation is needed before the components are set
        // up.
        beffs.SetActive(true);

        if (null != tagtUnit && beffs != null)
        {
            Vector3 bulletMoveTargetPos = tagtUnit.transform.position;
            PosEff posDef = (PosEff)roleAtt.BulHitTargetPos;
            BaseUnitAI unitAis = tagtUnit.GetComponent<BaseUnitAI>();
            // The earlier assignment is replaced by the hit point that roleAtt.BulHitTargetPos
            // selects on tagtUnit.
            bulletMoveTargetPos = BaseUnitAI.PosDef2Pos(posDef, unitAis, Vector3.zero);

            BulletTriggerAoe btA = beffs.GetComponent<BulletTriggerAoe>();
            if (null == btA)
                btA = beffs.AddComponent<BulletTriggerAoe>();

            PartoceSystemManager pst = beffs.GetComponent<PartoceSystemManager>();
            Bullet_tg btg;
            if (null != pst)
                ((PartoceSystemManagerBase)pst).DelayTime = 0;

            btg = beffs.GetComponent<Bullet_tg>();

            if (null == btg)
                btg = beffs.AddComponent<Bullet_tg>();

            // Reset on each launch, because a reused bullet keeps its old Bullet_tg state.
            btg.reset();


            // BulletHurt is not added when missing, so the bullet prefab must already carry it.
            BulletHurt bt = beffs.GetComponent<BulletHurt>();
            // Chooses the single target with the same att fields that BulletHurt.GetTheOneTg later
            // uses.
            bt.target = baseBt.GetSkillTarget(selfUnit, att.target_tp, att.pramcan1, att.pramcan2, att.pramcan4);
            bt.selfObject = selfUnit;
            bt.setTargetPos(bulletMoveTargetPos, tagtUnit.transform.position);
            bt.isStart = true;
            bt.skill_type = roleAtt.skill_type;
            bt.off_x = roleAtt.off_x;
            bt.off_y = roleAtt.off_y;
            bt.curr_bo = curr_bo;
            bt.action_id = action_id;
            // These fields must be set before InitBullet, because its GetAttBase reads
            // isStartSkill, curr_bo and action_id to find att again.
            bt.isStartSkill = isStSkill;
            // InitBullet receives roleAtt.skill_type, the value on this component, while the spawn
            // branches above switched on att.skill_type.
            bt.InitBullet(roleAtt.skill_type, this.baseBt, bulletBornLogicPt);
            // Set after InitBullet, on the Bullet object that InitBullet does not replace.
            bt.bullet.bulletAttribute.m_MoveSpeed = att.flyspeed;
            bt.FireTargetPos = roleAtt.BulHitTargetPos;

            // LuaSurpport 0 never runs Lua, 1 runs it only on channel 0, and 2 runs it on every
            // channel.
            bool bDoLuaSk = (att.LuaSurpport > 0) && (channel == 0 || att.LuaSurpport == 2);
            if (bDoLuaSk)
            {
                LuaGameMain lgmLua = GameAllEx.getLuaGameMain();
                if (lgmLua)
                {
                    // For example, skill_id 1001 calls the global "funcOnSkillCast1001".
                    String sFunStr = "funcOnSkillCast" + att.skill_id;
                    byte udbListL = 1;//第一个参数是施法者
                    // The array is sized as 1 plus the demList count, or 2 when demList is empty
                    // but a target exists, or else 1. Three hit units give 4 slots.
                    if (bt.demList.Count > 0)
                    {
                        udbListL += (byte)bt.demList.Count;
                    }
                    else if (bt.target != null)
                    {
                        udbListL += 1;
                    }

                    // Slots for skipped units stay null at the end. For three units with one dead,
                    // the array is [caster, a, b, null].
                    object[] param = new object[udbListL];
                    param[0] = selfUnit;
                    int itIdx = 1;

                    if (bt.demList.Count > 0)
                    {
                        for (int hurtI = 0; hurtI < bt.demList.Count; ++hurtI)
                        {
                            GameObject item = bt.demList[hurtI];
                            if (!item) continue;


                            BaseUnitAI am = item.GetComponent<BaseUnitAI>();
                            BaseUnitAI pm = item.GetComponent<BaseUnitAI>();

                            // Only entries with a BaseUnitAI that is not dead are passed to Lua.
                            if ((null != am && am.isDead() == false) && (null != pm && pm.isDead() == false))
                            {
                                param[itIdx] = item;
                                itIdx += 1;
                            }
                        }
                    }
                    else if (bt.target != null)
                    {
                        param[itIdx] = bt.target;
                        itIdx += 1;
                    }
                    lgmLua.ExcuGlobalLuaFunc(sFunStr, param);
                }
            }
            Bullet_tg btp = beffs.GetComponent<Bullet_tg>();
            if (btp != null)
            {

                if (null != att.eff_bindtargets && att.eff_bindtargets.Count > 0)
                {
                    int naLength = att.eff_bindtargets.Count;

                    if (null != btp)
                    {
                        if (null == btp.bot_eff)
                        {
                            btp.bot_eff = new List<string[]>();
                        }
                        // Cleared before copying, so a reused bullet does not keep the previous
                        // launch's bind effects. It stays empty when the channel check fails.
                        btp.bot_eff.Clear();
                        List<string[]> botDB = btp.bot_eff;
                        if (channel == 0 || (channel == 1 && att.eff_hit_isloop == 1))
                        {
                            for (int ni = 0; ni < naLength; ++ni)
                            {
                                botDB.Add(att.eff_bindtargets[ni]);
                            }
                        }
                    }
                }
            }

            Bullet_tg btbt = beffs.GetComponent<Bullet_tg>();
            if (null != btbt)
            {
                btbt.bindTargetSE = att.strBindTargetSE;
            }

            btp.m_Att = att.attack;

            // Run last, once the other components have been set up, with the same logic origin
            // given to InitBullet.
            btA.reset(baseBt,bulletBornLogicPt);
            
        }
    }

    protected override void DaZhaoChuLi(GameObject effbt)
    {
        // Changes the layer of the effect's objects only while baseBt.isLocked is set. baseBt is
        // non-null here because StartAtt returns early otherwise.
        if (baseBt.isLocked)//如果是锁定状态，就在这里做一下层的修改
            ObjectManager.OnModificationLayer(effbt, 19, -1);
    }
    
}

namespace UnitySystemConf
{
    /// <summary>
    /// Per-bullet state read by the hit logic. selfObject plus isStartSkill, curr_bo and action_id
    /// must match the caster's action so that GetAttBase resolves the right attack.
    /// </summary>
    public class BulletHurtBase : MonoBehaviour
    {
        public GameObject target;
        public GameObject selfObject;
        public GameObject Effect;

        public int action_id;
        public int curr_bo;
        public byte skill_type;
        public int off_x;
        public int off_y;

        /// <summary>
        /// Units hit by this bullet, refilled by each InitBullet call and read by StartAtt to build
        /// the Lua arguments.
        /// </summary>
        public List<GameObject> demList = new List<GameObject>();
        public bool isStart = false;
        /// <summary>
        /// The default of 1 makes GetAttBase return the caster's m_Actions_pt[0].
        /// </summary>
        public int isStartSkill = 1;
        public bool isPaoEnd = false;
        public Vector3 bullet_tg_type = new Vector3();
        public GameObject bullet_tg;
        protected float m_BulType = 0;
        protected float destroyTime = 0.1f;
        public Vector3 m_vLogicPt = Vector3.zero;
        public Vector3 m_vLogicDest = Vector3.zero;

        /// <summary>
        /// Returns null without selfObject or BaseAttack. Case 3 bounds-checks action_id against
        /// CurActSkillAction, cases 2 and 6 index without checks, and every other value falls back
        /// to m_Actions_pt[0].
        /// </summary>
        public RoleAttackBase GetAttBase()
        {
            if (selfObject == null)
                return null;

            BaseAttack bat = selfObject.GetComponent<BaseAttack>();

            if (bat == null)
                return null;


            if(isStartSkill == 3)
            {
                if (action_id < 0 || action_id >=  bat.CurActSkillAction.m_Actions.Count)
                        return null;
                return bat.CurActSkillAction.m_Actions[action_id];
            }
            else if (isStartSkill == 2)
                return bat.m_ActionsList[curr_bo].m_Actions[action_id];
            else if (isStartSkill == 6)
                return bat.m_Actions_triger[action_id];
            else
                return bat.m_Actions_pt[0];
        }

        public int FireTargetPos
        {
            get;
            set;
        }

        /// <summary>
        /// v is the visual target. logic is stored with y cleared, so (3, 1.2, 5) becomes (3, 0,
        /// 5).
        /// </summary>
        public void setTargetPos(Vector3 v,Vector3 logic)
        {
            bullet_tg_type = v;
            m_vLogicDest = logic;
            m_vLogicDest.y = 0;
        }
    }
}

/// <summary>
/// Adds the target selection step run when a bullet starts. It stores its own BetterMain, separate
/// from BulletBase.baseBt, and sets it in InitBullet.
/// </summary>
public class BulletHurt : BulletHurtBase
{
    public Bullet bullet = new Bullet();

    //初始化当前子弹的释放方式，注意，这里这里1-7和数值表无关
    protected BetterMain baseBt;
   
    protected bool m_bulDir2Right = true;
    /// <summary>
    /// demList is cleared first so a reused bullet starts empty. bRight is the negation of
    /// isSkillFilterRight and decides which side off_x and off_y apply to. With grid 10, off_x 1
    /// and off_y 2, bRight gives [9,12] and otherwise [8,11]. Both ends are inclusive.
    /// </summary>
    public void InitBullet(byte seltype, BetterMain bm, Vector3 bulletBornLogicPt)
    {
        demList.Clear();
        baseBt = bm;

        RoleAttackBase att = GetAttBase();
        BaseUnitAI ubase = selfObject.GetComponent<BaseUnitAI>();
        bool bRight = !ubase.isSkillFilterRight();
        // seltype 0 leaves demList empty and keeps the target position that StartAtt set.
        if (seltype == 0)
        {
            DebugPrint("st0");
            return;
        }
        else if (seltype == 1)
        {
            // The window is centred on the caster's own grid. target_tp 1 searches enemies and any
            // other value searches teammates.
            int wupinMin = 0;
            int wupinMax = 0;
            if (bRight)
            {
                wupinMin = (int)ubase.currentGrid - off_x ;
                wupinMax = (int)ubase.currentGrid + off_y ;
            }
            else
            {
                wupinMin = (int)ubase.currentGrid - off_y ;
                wupinMax = (int)ubase.currentGrid + off_x ;
            }

            // The visual target becomes the bullet's current position, and the logic destination
            // becomes the born point.
            setTargetPos(this.transform.position, bulletBornLogicPt);

            List<BaseUnitAI> tlist = null;
            if (att.target_tp == 1)
            {
                tlist = ubase.getEnemyList();
            }
            else
                tlist = ubase.getTeamateList();

            if (null != tlist)
            {

                foreach (BaseUnitAI ai in tlist)
                {

                    if (ai == null) continue;
                    BaseUnitAI cb = ai;
                    // Units for which canBeTarget is false are never added, even inside the
                    // window.
                    if (null == cb || !cb.canBeTarget())
                    {
                        continue;
                    }
                    int gridBai = (int)cb.currentGrid;
                    if (gridBai >= wupinMin && gridBai <= wupinMax)
                    {
                        demList.Add(ai.gameObject);
                    }
                }
            }
        }
        else if (seltype == 2)
        {
            int wupin2 = 0;
            Vector3 baseVect = selfObject.transform.position;
            // For pramcan1 2, 3 or 4, the centre comes from GetTheOneTg. If that finds nothing,
            // the method returns with demList empty.
            if (att.pramcan1 == 2 || att.pramcan1 == 3 || att.pramcan1 == 4)
            {
                target = GetTheOneTg(isStartSkill);
                if (target == null)
                    return;
                setTargetPos(target.transform.position, target.transform.position);
                wupin2 = (int)target.GetComponent<BaseUnitAI>().currentGrid;
                baseVect = target.transform.position;
            }
            else if (att.pramcan1 == 1)
            {
                // pramcan1 1 centres on the target that StartAtt already assigned. Other values
                // keep grid 0 and the caster's position as the centre.
                wupin2 = (int)target.GetComponent<BaseUnitAI>().currentGrid;
                baseVect = target.transform.position;
            }
            int wupin2Min = 0;
            int wupin2Max = 0;


            if (bRight)
            {
                wupin2Min = wupin2 - off_x ;
                wupin2Max = wupin2 + off_y ;
            }
            else
            {
                wupin2Min = wupin2 - off_y ;
                wupin2Max = wupin2 + off_x ;
            }
            List<BaseUnitAI> slist = null;
            if (att.target_tp == 1)
            {
                slist = ubase.getEnemyList();
            }
            else
                slist = ubase.getTeamateList();
            foreach (BaseUnitAI ai in slist)
            {
                if (ai == null) continue;
                BaseUnitAI cb = ai;
                if (null == cb || !cb.canBeTarget())
                {
                    continue;
                }
                int dd = (int)ai.GetComponent<BaseUnitAI>().currentGrid;

                if (dd >= wupin2Min && dd <= wupin2Max)
                {
                    demList.Add(ai.gameObject);
                }
            }
            // Both target positions end at the centre used for the search.
            setTargetPos(baseVect, baseVect);
            return;
        }
        else if (seltype == 3)
        {
            int ipramcan1 = att.pramcan1;
            int ipramcan2 = att.pramcan2;

            int lineMin = 0;
            int lineMax = 0;

            int baseWpIdx = (int)ubase.currentGrid;
            // pramcan1 1 shifts the window pramcan2 grids from the caster, down when bRight and up
            // otherwise. Other values treat pramcan2 as an absolute grid. With caster grid 10,
            // pramcan2 3 and off_x = off_y = 1, bRight gives [6,8] and otherwise [12,14].
            if (ipramcan1 == 1)
            {
                if (bRight == true)
                {
                    lineMin = baseWpIdx - ipramcan2 - off_x;
                    lineMax = baseWpIdx - ipramcan2 + off_y ;
                }
                else
                {
                    lineMin = baseWpIdx + ipramcan2 - off_y ;
                    lineMax = baseWpIdx + ipramcan2 + off_x ;
                }
            }
            else
            {
                if (bRight)
                {
                    lineMin = ipramcan2 - off_x ;
                    lineMax = ipramcan2 + off_y ;
                }
                else
                {
                    lineMin = ipramcan2 - off_y ;
                    lineMax = ipramcan2 + off_x ;
                }
            }

            List<BaseUnitAI> tempList = null;

            if (att.target_tp == 1)
            {
                tempList = ubase.getEnemyList();
            }
            else
                tempList = ubase.getTeamateList();

            if (null != tempList)
            {
                foreach (BaseUnitAI ai in tempList)
                {
                    if (ai == null) continue;
                    BaseUnitAI cb = ai;
                    if (null == cb || !cb.canBeTarget())
                    {
                        continue;
                    }
                    int dd = (int)ai.GetComponent<BaseUnitAI>().currentGrid;


                    if (dd >= lineMin && dd <= lineMax)
                    {
                        demList.Add(ai.gameObject);
                    }
                }
            }
            // The end point is the caster's position moved pramcan1 * 0.3 along x; pramcan1 2
            // gives +0.6.
            Vector3 tv3 = new Vector3(selfObject.transform.position.x + att.pramcan1 * 0.3f, selfObject.transform.position.y, selfObject.transform.position.z); 
            setTargetPos(tv3, tv3);
        
        }
        else if (seltype == 5)
        {
            int ipramcan2 = att.pramcan2;
            int enemyMin = 0;
            int enemyMax = 0;
            // Both pramcan2 branches aim at baseBt.beStart.
            if (ipramcan2 == 1)
            {
                setTargetPos(baseBt.beStart.transform.position, baseBt.beStart.transform.position);
            }
            else
            {
                setTargetPos(baseBt.beStart.transform.position, baseBt.beStart.transform.position);
            }
            if (bRight)
            {
                enemyMin = (int)ubase.currentGrid - off_x ;
                enemyMax = (int)ubase.currentGrid + off_y ;
            }
            else
            {
                enemyMin = (int)ubase.currentGrid - off_y ;
                enemyMax = (int)ubase.currentGrid + off_x ;
            }
            // This case ignores target_tp: the player team searches the current wave's enemies and
            // any other team searches baseBt.playerList. curreWave is used 1-based, so it must be
            // at least 1.
            if (ubase.myTeam == BaseUnitAIBase.TeamType.PlayerTeam)
            {
                EmenyTeams mt = baseBt.emenyAllList[baseBt.curreWave - 1];

                foreach (BaseUnitAI ai in mt.emenyList)
                {

                    if (ai == null) continue;
                    BaseUnitAI cb = ai;
                    if (null == cb || !cb.canBeTarget())
                    {
                        continue;
                    }
                    int dd = (int)cb.currentGrid;
                    if (dd >= enemyMin && dd <= enemyMax)
                    {

                        demList.Add(ai.gameObject);
                    }
                }

            }
            else
            {
                foreach (BaseUnitAI ai in baseBt.playerList)
                {
                    if (ai == null) continue;
                    BaseUnitAI cb = ai;
                    if (null == cb || !cb.canBeTarget())
                    {
                        continue;
                    }
                    int dd = (int)cb.currentGrid;
                    if (dd >= enemyMin && dd <= enemyMax)
                    {
                        demList.Add(ai.gameObject);
                    }
                }

            }
        }
        else if (seltype == 6)
        {
            int ipramcan2 = att.pramcan2;
            if (ubase.myTeam == BaseUnitAIBase.TeamType.PlayerTeam)
            {

                EmenyTeams mt = baseBt.emenyAllList[baseBt.curreWave - 1];
                // x moves pramcan2 * 0.3 from the bullet's position, while y and z keep the visual
                // target that StartAtt set. The logic point moves the same distance from the born
                // point.
                Vector3 tgP = new Vector3(base.transform.position.x + ipramcan2 * 0.3f, bullet_tg_type.y, bullet_tg_type.z);
                Vector3 logicVecT = new Vector3(bulletBornLogicPt.x + ipramcan2 * 0.3f, 0, bulletBornLogicPt.z);
                setTargetPos(tgP, logicVecT);
                if (att.pramcan1 == 1)
                {
                    foreach (BaseUnitAI bi in mt.emenyList)
                    {
                        BaseUnitAI ai = bi;
                        if (ai == null) continue;
                        BaseUnitAI cb = ai;
                        if (null == cb || !cb.canBeTarget())
                        {
                            continue;
                        }


                        // Enemies strictly ahead of the caster, up to pramcan2 grids. With caster
                        // grid 5 and pramcan2 3, grids 6, 7 and 8 qualify.
                        if (bi.currentGrid <= ubase.currentGrid + ipramcan2 && bi.currentGrid > ubase.currentGrid)
                        {
                            demList.Add(bi.gameObject);
                        }
                    }
                }
                else
                {
                    foreach (BaseUnitAI bi in mt.emenyList)
                    {
                        BaseUnitAI ai = bi;
                        if (ai == null) continue;
                        BaseUnitAI cb = ai;
                        if (null == cb || !cb.canBeTarget())
                        {
                            continue;
                        }
                        // For pramcan1 values other than 1, this matches every enemy on grid
                        // pramcan2 or lower, wherever the caster stands.
                        if (bi.GetComponent<BaseUnitAI>().currentGrid <= ipramcan2)
                        {
                            demList.Add(bi.gameObject);
                        }
                    }
                }

            }
            else
            {
                Vector3 tgP = new Vector3(base.transform.position.x - ipramcan2 * 0.3f, bullet_tg_type.y, bullet_tg_type.z);
                Vector3 logicVecT = new Vector3(bulletBornLogicPt.x - ipramcan2 * 0.3f, 0, bulletBornLogicPt.z);
                setTargetPos(tgP, logicVecT);
                if (att.pramcan1 == 1)
                {
                    foreach (BaseUnitAI bi in baseBt.playerList)
                    {
                        BaseUnitAI ai = bi;
                        if (ai == null) continue;
                        BaseUnitAI cb = ai;
                        if (null == cb || !cb.canBeTarget())
                        {
                            continue;
                        }

                        // Mirror of the player-team rule: players strictly behind the caster, down
                        // to pramcan2 grids back. With caster grid 10 and pramcan2 3, grids 7, 8
                        // and 9 qualify.
                        if (bi.currentGrid >= ubase.currentGrid - ipramcan2 && bi.currentGrid < ubase.currentGrid)
                        {
                            demList.Add(bi.gameObject);
                        }
                    }
                }
                else
                {
                    foreach (BaseUnitAI bi in baseBt.playerList)
                    {
                        BaseUnitAI ai = bi;
                        if (ai == null) continue;
                        BaseUnitAI cb = ai;
                        if (null == cb || !cb.canBeTarget())
                        {
                            continue;
                        }
                        // For example, pramcan2 4 selects players on grid 20 or higher.
                        if (bi.GetComponent<BaseUnitAI>().currentGrid >= 24 - ipramcan2)
                        {
                            demList.Add(bi.gameObject);
                        }
                    }
                }

            }

        }
    }

    /// <summary>
    /// Finds att again and asks baseBt for a single target with the same fields StartAtt used. It
    /// returns null when att cannot be found, and needs baseBt set by InitBullet first.
    /// </summary>
    public GameObject GetTheOneTg(int isisStartSkill2)
    {
        RoleAttackBase att = GetAttBase();
        if (att == null)
            return null;
        return baseBt.GetSkillTarget(selfObject, att.target_tp, att.pramcan1, att.pramcan2, att.pramcan4);
    }

    public void ParabolaMove(GameObject moveTarget, Vector3 targetPoint, float height, float moveTime, BaseUnitAIBase.TeamType teams)
    {
        // Enemy-team movers are reset to identity rotation before the parabola starts; others keep
        // their rotation.
        if (teams == BaseUnitAIBase.TeamType.EmenyTeam)
            moveTarget.transform.rotation = Quaternion.Euler(0, 0, 0);
        GameObject go = moveTarget;
        CParabolaMove.createAction(go, targetPoint, height, moveTime, true);
    }

    private void DebugPrint(string s)
    {
    }

}
