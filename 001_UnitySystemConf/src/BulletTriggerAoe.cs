/*
 * Moves an area-effect bullet from launch to impact and applies its hit. reset must run first: it
 * sets the logic start point, the destination, which way the bullet faces and its visual speed.
 * After that, myUpdate runs once per frame and picks one of the ControlBt methods from skill_type.
 * Those methods advance the logic point m_vLogicPt and the visible transform separately, and
 * IsReachDst decides arrival by x alone. On arrival they play hit effects, damage the target or
 * each unit in demList through onBulletHited, and may spawn a summon. The bullet then deactivates
 * at once, or sets isDestroyed and deactivates after destroyDelayTm runs out.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class BulletTriggerAoe : BulletHurt
{
    /// <summary>
    /// Shared by every instance. isIngoreHit calls it without a null check, so it must be assigned
    /// before any bullet resolves a hit that reaches that check.
    /// </summary>
    public static StateLogic m_StateLogic;
    //子弹攻击触发器
    private bool isDestroyed = false;
    /// <summary>
    /// Taken from this object right after ParabolaMove in reset, and handed the battle manager.
    /// </summary>
    public CParabolaMove m_comPara;
    /// <summary>
    /// Starts as the raw move speed. The end of reset rescales it so the visible transform covers
    /// its own distance in the same time the logic point covers the logic distance.
    /// </summary>
    private float fViewSpeed;                                                           //!< 视觉上子弹的速度
    /// <summary>
    /// Must be called before myUpdate. If no attack config is found, it returns early and
    /// fViewSpeed stays at the raw move speed. The target, direction, destination and bullet type
    /// are set only when selfObject exists.
    /// </summary>
    public void reset(BetterMain bm, Vector3 ptLogic0)
    {      
        // Re-arms the countdown myUpdate uses after isDestroyed is set.
        destroyDelayTm = 0.1f;
        isDestroyed = false;
        baseBt = bm;

        fViewSpeed = bullet.bulletAttribute.m_MoveSpeed;
      
        m_vLogicPt = ptLogic0;

        UnitySystemConf.RoleAttackBase ratt = GetAttBase();
        if (ratt == null)
        {
            return;
        }
        if (null != selfObject)
        {
            target = GetTheOneTg(isStartSkill);

            if (target)
            {
                // True only when the target is strictly to the right; for example, shooter x 2 and
                // target x 5 gives true. IsReachDst and BulletMove2 use it to decide which side of
                // the destination counts as passed.
                m_bulDir2Right = (float)target.transform.position.x > selfObject.transform.position.x;
            }            
        }

        //技能类型为直接投射
        if (skill_type == 0 || skill_type == (int)UnitySystemConf.SkillType.direct2 || skill_type == (int)UnitySystemConf.SkillType.calltrap)
        {
            if (null != selfObject)
            {
                if (ratt.pramcan1 == 2 || ratt.pramcan1 == 4
                    || ratt.pramcan1 == 1
                    || ratt.pramcan1 == 3
                    )//友方
                {
                    if (target)
                    {
                        // For these four values, the destination is a point on the target chosen
                        // by BulHitTargetPos rather than the target's origin.
                        UnitySystemConf.PosEff hittargetPOS = (UnitySystemConf.PosEff)ratt.BulHitTargetPos;
                        Vector3 setPos = BaseUnitAI.PosDef2Pos(hittargetPOS, target.GetComponent<BaseUnitAI>(), Vector3.zero);
                        setTargetPos(setPos, target.transform.position);
                    }
                }
                 // A calltrap bullet overrides any point set above with a fixed ground point at
                 // BattleMidZ, passing the same point as both arguments.
                 if (skill_type == (int)UnitySystemConf.SkillType.calltrap)
                {
                     // Starts as pramcan1 only to pick the branch; both branches replace it with
                     // pramcan2.
                     int offsetX=ratt.pramcan1;
                     float fOffsetRemainderX = 0;
                     
                     if (offsetX==1)     //计算位置的时候加入地图偏移策划写的参数 自己队伍-敌方为负  敌方1-友方
                     {
                        offsetX=ratt.pramcan2;
                        if( (int)selfObject.GetComponent<BaseUnitAI>().myTeam == (int)UnitySystemConf.BaseUnitAIBase.TeamType.FriendTeam)
                        {
                            // Friend team: shooter x 4, pramcan2 10, wave 2 gives 4 + 3 - 0 + 10 =
                            // 17. The enemy branch below subtracts the offset instead.
                            setTargetPos(new Vector3((float)(selfObject.transform.position.x + offsetX * 0.3f - fOffsetRemainderX + (float)((baseBt.curreWave - 1) * 10)), 0, baseBt.BattleMidZ), new Vector3((float)(selfObject.transform.position.x + offsetX * 0.3f - fOffsetRemainderX + (float)((baseBt.curreWave - 1) * 10)), 0, baseBt.BattleMidZ));
                        }
                        else
                        {
                            setTargetPos(new Vector3((float)(selfObject.transform.position.x - offsetX * 0.3f - fOffsetRemainderX + (float)((baseBt.curreWave - 1) * 10)), 0, baseBt.BattleMidZ), new Vector3((float)(selfObject.transform.position.x - offsetX * 0.3f - fOffsetRemainderX + (float)((baseBt.curreWave - 1) * 10)), 0, baseBt.BattleMidZ));
                        }
                     }
                     else  //计算位置的时候加入地图偏移策划写的参数 方向转
                     {
                        offsetX=ratt.pramcan2;
                        // Adding shooter x plus 3.6 here cancels the shooter's x in the sum below.
                        // With pramcan2 10 and wave 1, the destination x is 3 - 3.6 + 0 = -0.6
                        // wherever the shooter stands.
                        fOffsetRemainderX = selfObject.transform.position.x + 3.6f;
                        setTargetPos(new Vector3((float)(selfObject.transform.position.x + offsetX * 0.3f - fOffsetRemainderX + (float)((baseBt.curreWave - 1) * 10)), 0, baseBt.BattleMidZ), new Vector3((float)(selfObject.transform.position.x + offsetX * 0.3f - fOffsetRemainderX + (float)((baseBt.curreWave - 1) * 10)), 0, baseBt.BattleMidZ));
                     }
                }
                // Zeroing y keeps the distance math and arrival checks on the ground plane.
                m_vLogicDest.y = 0;
                m_vLogicPt.y = 0;
                m_BulType = 0;
                if (ratt.bulletType != null)
                {
                    // Parsed with the invariant culture, so "0.5" reads the same on every locale.
                    // Text that is not a number throws here. A value above 0.05 selects parabolic
                    // flight.
                    m_BulType = float.Parse(ratt.bulletType, System.Globalization.CultureInfo.InvariantCulture);
                }

                //子弹逻辑上的朝向              
                if (m_BulType > 0.05f)
                {
                    // Despite its name, this is travel time: a distance of 6 at move speed 3 gives
                    // 2. That duration is what ParabolaMove receives.
                    float speed = Vector3.Distance(m_vLogicPt, m_vLogicDest) / bullet.bulletAttribute.m_MoveSpeed;
                    ParabolaMove(this.gameObject, bullet_tg_type, float.Parse(ratt.bulletType, System.Globalization.CultureInfo.InvariantCulture), speed, selfObject.GetComponent<BaseUnitAI>().myTeam);
                    m_comPara = GetComponent<CParabolaMove>();
                    if (m_comPara != null)
                    {
                        m_comPara.m_bm = baseBt;
                    }
                }
            }

        }


        // Runs for every skill type, using whatever logic destination is set at this point.
        float fDis_1 = Vector3.Distance(m_vLogicPt, m_vLogicDest);
        float tm_bm = bullet.bulletAttribute.m_MoveSpeed;
        // Clamping the speed to at least 1, and the time below to at least 0.001, keeps the
        // divisions finite when the speed is zero or the start equals the destination.
        if (tm_bm < 1.0f)
            tm_bm = 1.0f;
        float fAliveTm = fDis_1 / tm_bm;
        if (fAliveTm < 0.001f)
            fAliveTm = 0.001f;
        // Example: logic distance 6 at speed 2 gives 3 s. A visual distance of 9 then gives
        // fViewSpeed 3, so both positions arrive together.
        fViewSpeed = Vector3.Distance(gameObject.transform.position, bullet_tg_type) / fAliveTm;
    }
  // 判断是否到达目的地
	private bool IsReachDst(int caseInt)
    {
        // With no target, the bullet counts as arrived, so the caller resolves it on the next
        // frame.
        if (target == null) return true;

        Vector3 tgPos = target.transform.position;

        // Only caseInt 3 switches to the fixed logic destination. Every other value compares
        // against the target's live position.
        if (caseInt == 3)  //catrap  作为陷阱一定是直接投射到指定位置
        {
            tgPos = m_vLogicDest;
        }

        // Arrival means reaching or passing the destination in the travel direction, so a bullet
        // that overshoots in one frame still lands. The 0.005 test below also catches an exact
        // meeting from either side.
        if (m_bulDir2Right && m_vLogicPt.x >= tgPos.x)
            return true;
        if (!m_bulDir2Right && m_vLogicPt.x <= tgPos.x)
            return true;
        if (Mathf.Abs(m_vLogicPt.x - tgPos.x) < 0.005f)
            return true;

        return false;
    }

    public void myUpdate(float dt)
    {
        // Nothing moves while the battle manager is missing, the screen is locked (isLockScr) or
        // isStart is false.
        if (!baseBt || baseBt.isLockScr() || !isStart)
        {
            return;
        }

        if (isDestroyed)
        {
            // Counts down in seconds of the caller's dt; with the 0.1 s delay, the object lingers
            // that long after its hit.
            destroyDelayTm -= dt;
            if (destroyDelayTm <= 0)
            {
                this.gameObject.SetActive(false);
            }
            return;
        }
      
        // A skill_type with no branch below, or a missing shooter, leaves the bullet in place
        // every frame.
        if (null != selfObject)
        {
            if (skill_type == (int)UnitySystemConf.SkillType.normal && null != selfObject)        //播放技能
            {
                ControlBt(dt);
            }
            else if (skill_type == (int)UnitySystemConf.SkillType.direct)       //直接指向
            {
                ControlBt1(dt);
            }
            else if (skill_type == (int)UnitySystemConf.SkillType.direct2)       //调用技能
            {
                ControlBt2(dt);
            }
            else if (skill_type == (int)UnitySystemConf.SkillType.calltrap)       //呼唤一个敌人过来
            {
                ControlBt3(dt);
            }
            else if (skill_type == (int)UnitySystemConf.SkillType.selffire)   //自身发射 48度
            {
                ControlBt5(dt);
            }
            else if (skill_type == (int)UnitySystemConf.SkillType.handplaneB)
            {
                ControlBt6(dt);
            }

        }
    }
    /// <summary>
    /// Spawns ratt.SummonID near dst. An id below 1 spawns nothing.
    /// </summary>
    private void createSummon(UnitySystemConf.RoleAttackBase ratt, Vector3 dst)
    {
        if (ratt.SummonID < 1) return;
        // Truncated to a whole number before scaling by 0.3, so a SummonPos.x of 2.7 gives an
        // offset of 0.6.
        float xOff = (int)ratt.SummonPos.x;
        BaseUnitAI btAI = selfObject.GetComponent<BaseUnitAI>();
        // The side starts from the team, but if the shooter has a tagob, the side becomes
        // whichever way that object lies.
        bool b2right = btAI.myTeam == UnitySystemConf.BaseUnitAIBase.TeamType.EmenyTeam;
       
        
        if(btAI.tagob != null) //放波浪状横向波纹技术 以根据怪物朝向为准 加允许有个偏移（出人意料的命中目标后-副作用）
        {
            b2right = btAI.tagob.transform.position.x < btAI.transform.position.x;
        }
 
        // Both branches reduce to x plus or minus xOff times 0.3. Facing left with xOff 5 adds
        // 1.5, and facing right subtracts 1.5; a negative xOff reverses each.
        if (!b2right)
        {
            if (xOff > 0) dst.x += Mathf.Abs(xOff)*0.3f;
            else dst.x -= Mathf.Abs(xOff)*0.3f;
        }
        else
        {
            if (xOff > 0) dst.x -= Mathf.Abs(xOff)*0.3f;
            else dst.x += Mathf.Abs(xOff)*0.3f;
        }

        dst.y = 0;
        // SummonPos.y supplies the z coordinate. A value of zero falls back to the shooter's own
        // z.
        dst.z = ratt.SummonPos.y;

        if (Mathf.Abs(dst.z) < Mathf.Epsilon)
        {
            dst.z = btAI.transform.position.z; 
            
        }
          
        
        int lv = 0;
        lv = ratt.skill_lv;
    
        GameObject summonObj = baseBt.createSummon(ratt.SummonID,dst,selfObject,lv);
        if (summonObj != null)
        {
            BaseUnitAI btAI2 = summonObj.GetComponent<BaseUnitAI>();
            if (btAI2 != null)
            {
                btAI2.SummonOwner = selfObject;
                btAI2.calSummonProperty(selfObject, ratt.SummonProType);
                // The configured life time is divided by 1000, so 2500 becomes 2.5.
                btAI2.AutoDeadTm = (float)ratt.SummonLifeTime *1.0f / 1000.0f;

                if (ratt.SummonBornEff != null)// 此字段放召唤物特效
                {
                    // Only the first entry is read: element 0 names the effect, and an optional
                    // element 1 gives its scale, defaulting to 1.
                    btAI2.SummonBornEff = Game.ResourceManager.Instance.TryGetResObj(ratt.SummonBornEff[0][0], null, null, true, true, ResMgr.Resource.UFResUseType.Effect) as GameObject;
                    if (btAI2.SummonBornEff != null)
                    {
                        float szt = 1;
                        if (ratt.SummonBornEff[0].Length >= 2)
                        {
                            szt = float.Parse(ratt.SummonBornEff[0][1], System.Globalization.CultureInfo.InvariantCulture);
                        }
                        btAI2.SummonBornEffSc = szt;
                        GameObject bornEffect = (GameObject)GameObject.Instantiate(btAI2.SummonBornEff, dst, Quaternion.identity);
                        
                        if( null != bornEffect )
                        {
                            EffectScaler.Instance.UpdateScaler(bornEffect, szt);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Applies one hit from ratt to hitobj. Units with no BaseUnitAI or HeroProperty are skipped.
    /// </summary>
    private void onBulletHited(GameObject hitobj, UnitySystemConf.RoleAttackBase ratt)
    {
        if (hitobj == null || ratt == null)
        {
            return;
        }
        // eff1 逻辑表现
        // efflv1 取值  >0 攻击数值    <=0   0.1 表示1级  外边要除以10
        // eff2 固定伤害
        // addpow 特殊加成
        // spellEffType  对结果的影响

        BaseUnitAI btAI = hitobj.GetComponent<BaseUnitAI>();

        if( null == btAI )
        {
            return;
        }

        int effid = ratt.eff1;
        int efflv = ratt.efflv1;

        // A summoning attack never deals damage here. It either spawns at the hit unit or does
        // nothing, leaving the landing-point spawn to the ControlBt methods.
        if (ratt.SummonID > 0)
        {
            if (ratt.SummonBornType != 0 || (skill_type >= 1 && skill_type <= 3))  //技能  召唤单位的时候为塔上需要召唤单位的索引
            {
                createSummon(ratt, hitobj.transform.position);
            }
            return;
        }


        HeroProperty bonusAdj = hitobj.GetComponent<HeroProperty>();
        if (null == bonusAdj )
        {
            return;
        }

        // curHP0 keeps the HP from before this attack, so later code can compare it with the value
        // after damage.
        bonusAdj.curHP0 = bonusAdj.curHP;
        baseBt.BaseAttackUnit(bonusAdj, selfObject.GetComponent<HeroProperty>(), effid, efflv, ratt.eff2,ratt.effid3, ratt.skill_id, ratt.addpow);

        RoleStates states = hitobj.GetComponent<RoleStates>();
        TrigerSkillBase skillTri = hitobj.GetComponent<TrigerSkillBase>();
        // The trigger-skill calls depend on a RoleStates being present, but they call
        // TrigerSkillBase.
        if (states)
        {
            skillTri.SetBeAttackCnt(ratt.spellEffType);
            skillTri.GetTrigerSkillAttri(TrigerSkillBase.TrigerType.TT_1, hitobj, true);
        }

        // 致死攻击
        bool bIngoreHit = isIngoreHit(effid, efflv);                    // 无敌状态 
        BaseUnitAI attaAI = selfObject.GetComponent<BaseUnitAI>();
        bool isSameTeam = false;
        if (null != attaAI)
        {
            isSameTeam = attaAI.myTeam == btAI.myTeam;
        }
        // A unit left at 0 HP or less plays its hit reaction only when DeadMe(0, selfObject)
        // returns false. Same-team hits and ignore-hit states never play it.
        if (bonusAdj.curHP <= 0)
        {
            if (!bIngoreHit && !btAI.DeadMe(0,selfObject) && !isSameTeam )
            {
                btAI.Hitme(GetComponent<Bullet_tg>());
            }
        }
        else                                                            //击打攻击
        {
            if( !bIngoreHit && !isSameTeam)
            {
                btAI.Hitme(GetComponent<Bullet_tg>());
            }
        }       
    }
    /// <summary>
    /// Returns true only when the state found for effid and efflv is Unbeatable with value
    /// ingoreHit. No state found means the hit is not ignored.
    /// </summary>
    private bool isIngoreHit(int effid, int efflv)
    {
        StateBase ssta = m_StateLogic.GetStateAcc(effid, efflv);
        if (ssta == null)
        {
            return false;
        }
        else
        {
            if (ssta.m_effectInfo.m_OperEnum == (int)RState.Unbeatable && ssta.m_effectInfo.m_Value0 == (int)RolePowerType.ingoreHit)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Handles the normal skill type by pramcan1. Value 1 chases the live target, 0 applies to the
    /// shooter at once, and 2 to 4 re-aim at the target's current x and z every frame.
    /// </summary>
    private void ControlBt(float dt)
    {
        UnitySystemConf.RoleAttackBase ratt = GetAttBase();
        if (ratt == null || isDestroyed)
        {
            return;
        }


        if (ratt.pramcan1 == 1) //友方
        {
            if (IsReachDst(0) == true)
            {
                isDestroyed = true;

                if (target != null) //友方到达目的地可能已经被打死了
                {
                    OnHitEffect(GetComponent<Bullet_tg>());
                    onBulletHited(target, ratt);
                }
            }
            else
            {
                BulletMove2(0, dt);
            }
        }
        else if (ratt.pramcan1 == 0)      //自身作为中心发射        
        {
            // Deactivating does not stop this method, so the effect and hit on the shooter below
            // still run in this frame.
            this.gameObject.SetActive(false);
            // A shooter already marked DEAD deactivates the bullet but receives no hit.
            if (selfObject != null && selfObject.GetComponent<BaseUnitAI>().unit_statues != (int)(UnitySystemConf.Unit_Statues.DEAD))
            {
                OnHitEffect(GetComponent<Bullet_tg>());
                onBulletHited(selfObject, ratt);
            }
        }
        else if (ratt.pramcan1 == 2 ||
                 ratt.pramcan1 == 3 ||
                 ratt.pramcan1 == 4
            )
        {

           if( null != target )
           {
               // Keeps bullet_tg_type's height, so only the ground position follows the moving
               // target.
               Vector3 disTg = new Vector3(target.transform.position.x, bullet_tg_type.y, target.transform.position.z);
               setTargetPos(disTg, disTg);
           }

            if (IsReachDst(3) == true)
            {
                    isDestroyed = true;
                    if (target != null) //友方到达目的地可能已经被打死了
                    {
                        OnHitEffect(GetComponent<Bullet_tg>());
                        onBulletHited(target, ratt);                       
                    }
            }
            else
            {
                BulletMove2(3, dt);
            }
        }
    }


    /// <summary>
    /// On arrival, each unit in demList gets its own hit effect and damage. When ratt is missing,
    /// the bullet is still marked destroyed but hits nothing.
    /// </summary>
    private void ControlBt1(float dt)
    {
        if (isDestroyed)
        {

            return;
        }

        if (IsReachDst((int)UnitySystemConf.SkillType.direct) == true)
        {
            isDestroyed = true;

            UnitySystemConf.RoleAttackBase ratt = GetAttBase();
            if (ratt == null)
            {
                return;
            }

            if (demList != null)
            {
                foreach (var hitObj in demList)
                {
                    OnHitEffect(GetComponent<Bullet_tg>(),hitObj);
                    onBulletHited(hitObj, ratt);
                }
            }


            // SummonBornType 0 spawns once at the logic landing point. Other values leave spawning
            // to onBulletHited for each hit unit.
            if (ratt.SummonBornType == 0)
            {
                createSummon(ratt, m_vLogicPt);
            }
           
        }
        else
        {
            BulletMove2((int)UnitySystemConf.SkillType.direct, dt);           
        }
    }

    /// <summary>
    /// Re-acquires a target if the current one is lost, since movement and arrival depend on it.
    /// </summary>
    private void ControlBt2(float dt)
    {
        if (target == null)
        {
            target = GetTheOneTg(isStartSkill);
        }

        if (IsReachDst((int)UnitySystemConf.SkillType.direct2) == true)        //行走到目标处发射
        {
            UnitySystemConf.RoleAttackBase ratt = GetAttBase();
            if (ratt == null)
            {
                return;
            }

            // The impact point is snapped to the battle's middle lane at ground level. One shared
            // effect plays there, rather than one on each unit.
            Vector3 pTg = m_vLogicPt;
            pTg.z = baseBt.BattleMidZ;
            pTg.y = 0;
            this.gameObject.SetActive(false);
            if( null != demList )
            {
                OnHitEffect(GetComponent<Bullet_tg>(), pTg);
                foreach (var hitObj in demList)
                {
                    onBulletHited(hitObj, ratt);
                }
            }
            
            if( ratt.SummonBornType == 0)
            {
                createSummon(ratt, pTg);
            }
        }
        else
        {
            BulletMove2((int)UnitySystemConf.SkillType.direct2, dt);
        }
    }

    /// <summary>
    /// The destination is recomputed from the shooter's map position every frame before arrival is
    /// checked, so it follows the shooter.
    /// </summary>
    void ControlBt3(float dt)
    {
        UnitySystemConf.RoleAttackBase ratt = GetAttBase();
        int offsetX = ratt.pramcan1;
        float fOffsetRemainderX = 0;
        BaseUnitAI selfuai = selfObject.GetComponent<BaseUnitAI>();
        Vector3 vMeMap = selfuai.getPostion();

        Vector3 dstPos;
        if( ratt.pramcan1 == 1)
        {
            offsetX=ratt.pramcan2;
            if( (int)selfuai.myTeam == (int)UnitySystemConf.BaseUnitAIBase.TeamType.FriendTeam)
            {
                dstPos =  new Vector3( (float)(vMeMap.x + offsetX * 0.3f - fOffsetRemainderX) , vMeMap.y, baseBt.BattleMidZ);
            }
            else
            {
                dstPos =  new Vector3( (float)(vMeMap.x - offsetX * 0.3f - fOffsetRemainderX) , vMeMap.y, baseBt.BattleMidZ);
            }
        }
        else
        {
            offsetX=ratt.pramcan2;
            fOffsetRemainderX = vMeMap.x + 3.6f;
            // As in reset, adding vMeMap.x plus 3.6 cancels the shooter's x, giving pramcan2 * 0.3
            // - 3.6 + (wave - 1) * 10.
            dstPos =  new Vector3((float)(vMeMap.x + offsetX * 0.3f - fOffsetRemainderX + (float)((baseBt.curreWave - 1) * 10)),  vMeMap.y, baseBt.BattleMidZ);
        }
        setTargetPos(dstPos, dstPos);


        // The bullet also ends when isPaoEnd is set, so a parabolic flight can finish by time
        // rather than by position.
        if (IsReachDst(3) == true || isPaoEnd) //到达目的地或者抛物体飞行时间用完
        {
            this.gameObject.SetActive(false);

            // The effect plays at bullet_tg_type, the visual destination, rather than at the logic
            // point.
            OnHitEffect(GetComponent<Bullet_tg>(), bullet_tg_type);
            if (demList != null)
            {
                foreach (var hitObj in demList)
                {
                    if( null != selfuai )
                    {
                        onBulletHited(hitObj, ratt);
                    }
                }
            }

            if (ratt.SummonBornType == 0)
            {
                createSummon(ratt, m_vLogicPt);
            }
        }
        else
        {
            BulletMove2(3, dt);
        }
    }

    /// <summary>
    /// On arrival, each unit in demList gets its own effect and damage. There is no summon step.
    /// </summary>
    void ControlBt5(float dt)
    {
        if (isDestroyed)
        {
            return;
        }

        if (IsReachDst(5) == false)
        {
            BulletMove2(5, dt);
        }
        else
        {
            isDestroyed = true;

            UnitySystemConf.RoleAttackBase ratt = GetAttBase();

            if (demList != null)
            {
                for (int i = 0; i < demList.Count; i++)
                {
                    OnHitEffect(GetComponent<Bullet_tg>(), demList[i]);
                    onBulletHited(demList[i], ratt);
                }

            }
        }
    }

    /// <summary>
    /// Sweeps along x, hitting units as the logic point passes them instead of all at once on
    /// arrival. It ends when the logic point reaches the logic destination; units it never came
    /// within 0.6 of take no hit.
    /// </summary>
    void ControlBt6(float dt)
    {
        float fDieDis = 0.6f;

        if (!IsReachDst(3))
        {
            UnitySystemConf.RoleAttackBase ratt = GetAttBase();

            // The logic step for this frame; for example, speed 4 at dt 0.05 moves 0.2.
            float yThisFrm = bullet.bulletAttribute.m_MoveSpeed * dt;

            //逻辑位置与制作反馈
            Vector3 tmPos = this.transform.position;
            // Only x changes on both points, so the sweep keeps its height and lane.
            tmPos = Vector3.MoveTowards(tmPos, new Vector3(bullet_tg_type.x, this.transform.position.y, this.transform.position.z), fViewSpeed*dt);
            base.transform.position = tmPos;
            m_vLogicPt = Vector3.MoveTowards(m_vLogicPt, new Vector3(m_vLogicDest.x, m_vLogicPt.y, m_vLogicPt.z), yThisFrm);

            // 如果距离小于一定像素，表示这与选中目标的子弹已经到达目的地并伤害了boss或者靠近了  
            if (demList != null)
            {
                for (int i = 0; i < demList.Count; i++)
                {
                    // For example, with the logic x at 2.5 and a unit at 3.0, the distance of 0.5
                    // is within 0.6, so that unit is hit.
                    if (Mathf.Abs(m_vLogicPt.x - demList[i].transform.position.x) <= fDieDis)
                    {
                        OnHitEffect(GetComponent<Bullet_tg>(), demList[i]);
                        onBulletHited(demList[i], ratt);
                        // Removing the unit means it is hit only once. i-- re-checks the index
                        // that the next unit shifts into.
                        demList.Remove(demList[i]);
                        i--;
                    }
                }
            }
            
        }
        else
        {
            this.gameObject.SetActive(false);		// 需要删除该gameobject了
        }
    }


    /// <summary>
    /// Plays the bound sound, then every listed effect, placed on the current target. It reads
    /// target and selfObject without checks, so callers must pass a live target.
    /// </summary>
    private void OnHitEffect(Bullet_tg eff)
    {
        if (eff.bot_eff == null || eff.bot_eff.Count == 0)
            return ;
        if (!string.IsNullOrEmpty(eff.bindTargetSE))
        {
            MusicPlayer.StartPlayMusic(eff.bindTargetSE, false, 1, true);
        }

        for (int i = 0; i < eff.bot_eff.Count; i++)
        {
            // Each bot_eff entry is read as a name at index 0 and a number at index 1. The names
            // "" and "0" are skipped as empty slots.
            string efffilename = eff.bot_eff[i][0];
            if (efffilename == "" || efffilename == "0")
                continue;
            GameObject effPrefab = Game.ResourceManager.Instance.TryGetResObj(efffilename, null, null, true, true, ResMgr.Resource.UFResUseType.Effect) as GameObject;

            if (effPrefab == null)
            {
                continue;
            }
            PartoceSystemManager pfx = effPrefab.GetComponent<PartoceSystemManager>();
            if (pfx == null)
            {
                continue;
            }
            
            // Parsed with the invariant culture. A missing or non-numeric entry throws and stops
            // the remaining effects.
            float ttmlf = float.Parse(eff.bot_eff[i][1], System.Globalization.CultureInfo.InvariantCulture);
                          
            UnitySystemConf.PosEff hitPos = ((UnitySystemConf.PartoceSystemManagerBase)pfx).EffPosSet;
            Vector3 tgEffPos = BaseUnitAI.PosDef2Pos(hitPos, target.GetComponent<BaseUnitAI>(), Vector3.zero);

            // A flying target has its effect dropped to ground height.
            if (target.GetComponent<BaseUnitAI>().baseRs.isFlight)
            {
                tgEffPos.y = 0;
            }

            BaseUnitAI sfAI = selfObject.GetComponent<BaseUnitAI>();
            // Copies the shooter's facing from RotTform's yaw, turned by -90 degrees.
            Quaternion quat = Quaternion.Euler(new Vector3(0, sfAI.RotTform.rotation.eulerAngles.y - 90 , 0));

            GameObject ef = EffectsPool.newEffect(effPrefab.name, ttmlf, tgEffPos);
            if (null != ef)
            {
                ef.transform.position = tgEffPos;
                ef.transform.rotation = quat;
                // Registered with the battle manager along with its other hit effects.
                baseBt.addGlobalHitEffs(ef);
            }
        }
    }


    /// <summary>
    /// Places every effect at a fixed point. Unlike the target overload, the prefab needs no
    /// PartoceSystemManager.
    /// </summary>
    private void OnHitEffect(Bullet_tg eff, Vector3 v3pos)
    {
        if (eff.bot_eff == null || eff.bot_eff.Count == 0)
            return;
        if (!string.IsNullOrEmpty(eff.bindTargetSE))
        {
            MusicPlayer.StartPlayMusic(eff.bindTargetSE, false, 1, true);
        }
        for (int i = 0; i < eff.bot_eff.Count; i++)
        {
            string efffilename = eff.bot_eff[i][0];
            if (efffilename == "" || efffilename =="0")
                continue;
            GameObject effPrefab = Game.ResourceManager.Instance.TryGetResObj(efffilename, null, null, true, true, ResMgr.Resource.UFResUseType.Effect) as GameObject;

            if (effPrefab == null)
            {
                continue;
            }

            float ttmlf = float.Parse(eff.bot_eff[i][1], System.Globalization.CultureInfo.InvariantCulture);

            Quaternion quat = Quaternion.identity;
            BaseUnitAI sfAI = selfObject.GetComponent<BaseUnitAI>();
            // The effect is mirrored by 180 degrees when the shooter stands to the right of the
            // point, so it faces away from the shooter.
            if(sfAI != null && sfAI.transform.position.x > v3pos.x)
            {
                quat = Quaternion.Euler(new Vector3(0, 180, 0));
            }

            GameObject ef = EffectsPool.newEffect(effPrefab.name, ttmlf, v3pos);
            if (null != ef)
            {
                ef.transform.position = v3pos;
                ef.transform.rotation = quat;
                baseBt.addGlobalHitEffs(ef);
            }
        }
    }

    /// <summary>
    /// Used for each unit in demList. Rotation is always identity here, independent of the shooter.
    /// </summary>
    private void OnHitEffect(Bullet_tg eff, GameObject tg)
    {
        if (eff.bot_eff == null || eff.bot_eff.Count == 0)
            return;
        if (!string.IsNullOrEmpty(eff.bindTargetSE))
        {
            MusicPlayer.StartPlayMusic(eff.bindTargetSE, false, 1, true);
        }
        for (int i = 0; i < eff.bot_eff.Count; i++)
        {
            string efffilename = eff.bot_eff[i][0];
            if (efffilename == "" || efffilename == "0")
                continue;
            GameObject effPrefab = Game.ResourceManager.Instance.TryGetResObj(efffilename, null, null, true, true, ResMgr.Resource.UFResUseType.Effect) as GameObject;

            if (effPrefab == null)
            {
                continue;
            }

            PartoceSystemManager pfx = effPrefab.GetComponent<PartoceSystemManager>();
            if (pfx == null)
            {
                continue;
            }

            float ttmlf = float.Parse(eff.bot_eff[i][1], System.Globalization.CultureInfo.InvariantCulture);

            UnitySystemConf.PosEff hitPos = ((UnitySystemConf.PartoceSystemManagerBase)pfx).EffPosSet;
            // The position comes from tg, so every unit in the list gets its effect at its own
            // position.
            Vector3 tgEffPos = BaseUnitAI.PosDef2Pos(hitPos, tg.GetComponent<BaseUnitAI>(), Vector3.zero);
            GameObject ef = EffectsPool.newEffect(effPrefab.name, ttmlf, tgEffPos);
            if (null != ef)
            {
                ef.transform.position = tgEffPos;
                ef.transform.rotation = Quaternion.identity;
                baseBt.addGlobalHitEffs(ef);
            }
        }
    }

    /// <summary>
    /// Advances the logic point, then, for non-parabolic bullets, points the transform at the
    /// target's fire bone and moves it there at fViewSpeed. MoveTowards keeps it from overshooting.
    /// </summary>
    private void BulletMove(int caseInt, float dt)
    {
        //基类子弹飞行 父类
        logicMove(dt, caseInt);

        //如果是抛物线不需要飞向目标位置
        if (m_BulType > 0.05f)
        {
            return;
        }

        if (null != target.gameObject)
        {
            // 方向寻
            Vector3 destPos = target.GetComponent<BaseUnitAI>().getOrgBonePos((UnitySystemConf.PosEff)FireTargetPos) + target.transform.position;
            base.transform.LookAt(destPos);
            // LookAt aims the forward axis; the -90 degree yaw turns the model so that it points
            // along the flight line.
            base.transform.rotation = Quaternion.Euler(new Vector3(base.transform.rotation.eulerAngles.x, base.transform.rotation.eulerAngles.y -90, base.transform.rotation.eulerAngles.z));
            

            // 位寻
            base.transform.position = Vector3.MoveTowards(base.transform.position, destPos, fViewSpeed * dt);
        }
    }


    /// <summary>
    /// Advances the logic point first, then moves the visible transform toward its destination. A
    /// parabolic bullet returns before the transform is touched here.
    /// </summary>
    private void BulletMove2(int caseInt, float dt)
    {
        //基类子弹飞行 父类
        logicMove(dt, caseInt);

        //如果是抛物线不需要飞向目标位置
        if (m_BulType > 0.05f)
        {
            return;
        }

        if (null != target.gameObject)
        {

            // 方向寻 位置固定
            Vector3 destPos = target.GetComponent<BaseUnitAI>().getOrgBonePos((UnitySystemConf.PosEff)FireTargetPos) + target.transform.position;

            // A calltrap bullet aims at the fixed point bullet_tg_type instead of the moving
            // target.
            if (caseInt == (int)UnitySystemConf.SkillType.calltrap)
            {
                destPos = bullet_tg_type;
            }

            float yyy = (float)(destPos.y) - base.transform.position.y;
            float yxx = (float)(destPos.x) - base.transform.position.x;
            float yzz = (float)(destPos.z) - base.transform.position.z;
            float angle, yw;
            // Rotation is skipped when the x gap is within 0.05, because the slopes below divide
            // by it; the previous facing stays.
            if (Mathf.Abs(yxx) > 0.05f)
            {


                angle = Mathf.Atan(Mathf.Abs(yyy / yxx));
                // 57.29578 is 180 divided by pi, converting radians to degrees. For example, dx 4
                // and dy -4 gives a tilt of -45.
                angle *= 57.29578f;

                if (yyy < 0)
                {

                    angle = -angle;
                }


                // The yaw is taken from the z and x gaps, then moved into its quadrant. For
                // example, dx -4 and dz 4 gives 45 + 180 = 225, while dx 4 and dz 4 gives -45.
                yw = Mathf.Atan(Mathf.Abs(yzz / yxx));
                yw *= 57.29578f;
                if (yxx < 0)
                {
                    if (yzz < 0)
                        yw = -yw;
                    yw += 180;
                }
                else if (yzz > 0)
                {
                    yw = -yw;
                }

                base.transform.rotation = Quaternion.Euler(new Vector3(0, yw, angle));
            }
            // 位置寻
            Vector3 forward;

            forward = destPos - base.transform.position;

            // Normalizing leaves only the direction, so speed comes from fViewSpeed alone.
            forward = Vector3.Normalize(forward);
            
            base.transform.position = base.transform.position + forward * fViewSpeed * dt;
 

            // If this frame's step passes the destination in the travel direction, the bullet
            // snaps onto it, so it never lands beyond it.
            if (m_bulDir2Right )
            {
                if (base.transform.position.x > destPos.x)
                {
                    base.transform.position = destPos;
                }
            }
            else if (!m_bulDir2Right)
            {
                if (base.transform.position.x < destPos.x)
                {
                    base.transform.position = destPos;
                }
            }

        }
    }


    // 逻辑时间轴：目标移动到指定位置
    private void logicMove(float dt, int caseInt)
    {
        // Without a target, the logic point stays put. IsReachDst then treats the bullet as
        // arrived.
        if (null == target) return;
        //基类方法
        Vector3 tgPos = target.transform.position;
        if (caseInt == 3) //陷阱需要结束为止
        {
            tgPos = m_vLogicDest;
        }
        // MoveTowards stops exactly at the destination, so a large dt cannot carry the logic point
        // past it.
        m_vLogicPt = Vector3.MoveTowards(m_vLogicPt, tgPos, bullet.bulletAttribute.m_MoveSpeed * dt);
    }

    /// <summary>
    /// The countdown in seconds between isDestroyed being set and deactivation. reset restores it
    /// to 0.1.
    /// </summary>
    private float destroyDelayTm = 0.1f;        
}
