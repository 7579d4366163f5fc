/*
 * Turns a formula id plus a CAccountArg bundle into an integer damage, heal or mana amount for a
 * battle between an acting unit (m_player) and a target (m_enemy). GetAccountFun picks a PhyMin_
 * method by m_id. Each method reads HeroProperty stats from both units and combines them with the
 * per-skill coefficients in the argument. The helpers Sub, SubAtt, Min and MycritAdd do the
 * clamping and the crit scaling, and Mathf.RoundToInt turns the result into an int. Some formulas
 * also check the RoleStates effect list or the AI's saved target to apply conditional multipliers.
 * The only state the class keeps is its own shared instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class AccountBase
{
    static AccountBase _Script;
    
    /// <summary>
    /// Returns the shared instance, creating it with new on the first call and returning that same
    /// object on every later call.
    /// </summary>
    public static AccountBase Instance()
    {
        if (_Script == null)
        {
            _Script = new AccountBase();
        }
        return _Script;
    }
    
    /// <summary>
    /// 敌人身上是否有某个效果
    /// </summary>
    /// <param name="enemy"></param>
    /// <param name="effKind"></param>
    /// <returns></returns>
    public int HaveTargetState(HeroProperty enemy, int effKind)
    {
        RoleStates rs = enemy.GetComponent<RoleStates>();
        List<StateBase> stateList = rs.stateList; ;

        int iResult = 0;

        for (int i = 0; i < stateList.Count; i++)
        {
            if ((stateList[i].m_effectInfo.m_OperEnum == 9) && (stateList[i].m_effectInfo.m_Value0 == effKind ))
            {
                iResult = 1;
                break;
            }
        }


        return iResult;
    }
    /// <summary>
    /// 敌人身上是否有某个效果，获取层数
    /// </summary>
    /// <param name="enemy"></param>
    /// <param name="effID"></param>
    /// <returns></returns>
    public int HaveTargetStateGetLayer(HeroProperty enemy, int effID)
    {
        RoleStates rs = enemy.GetComponent<RoleStates>();
        List<StateBase> stateList = rs.stateList; ;

        int iResult = 0;

        for (int i = 0; i < stateList.Count; i++)
        {
            if (stateList[i].effectID == effID)
            {
                iResult = stateList[i].curEffLayer; // 获取当前层数
                break;
            }
        }

        return iResult;
    }

    /// <summary>
    /// 敌人身上是否有某个类型的效果
    /// </summary>
    /// <param name="enemy"></param>
    /// <param name="effType"></param>
    /// <returns></returns>
    public int HaveTargetStateByType(HeroProperty enemy, int effType)
    {
        RoleStates rs = enemy.GetComponent<RoleStates>();
        List<StateBase> stateList = rs.stateList; ;

        int iResult = 0;

        for (int i = 0; i < stateList.Count; i++)
        {
            if (stateList[i].m_effectInfo.m_EffType == effType)
            {
                iResult = 1;
                break;
            }
        }       

        return iResult;
    }

    /// <summary>
    /// 获取指定目标 --ition 3 伤害是 敌方站位 没箭头 友方 选下一个敌方站位
    /// </summary>
    /// <param name="enemy"></param>
    /// <returns></returns>
    public HeroProperty GetSaveTarget(HeroProperty enemy)
    {
        HeroProperty emSave = null;
        BaseUnitAI unitAI = enemy.GetComponent<BaseUnitAI>();
        if (unitAI.m_savedTarget != null)
        {
            emSave = unitAI.m_savedTarget.GetComponent<HeroProperty>();
        }

        return emSave;
    }

    //函数
    //	Sub(n,n) => n-n
    public float Sub(float fA, float fB)
    {
        if (fA >= fB)
        {
            return fA - fB;
        }
        return 0.0f;
    }

    //	SubAtt(n,n) => sub(attA,attB)
    public float SubAtt(HeroProperty player, float fA, float fB)
    {
        float playerLevel = player.heroLevel;

        if (fA > fB)
        {
            return fA - fB;
        }
        else
        {
            return playerLevel;
        }
    }

    //	Real(n) => n%5
    public float Real(float fA)
    {
        float value = fA * 0.01f + 5;

        float negativeValue = 0.0f - value;

        float valueExtra = UnityEngine.Random.Range(negativeValue, value);

        return valueExtra + fA;
    }

    //	Min(n,n2) => (n,n2)
    public float Min(float fA, float fB)
    {
        if (fA < fB)
        {
            return fA;
        }
        return fB;
    }

    //	CritAdd(n,n2) => (n-n2)/1000
    public float MycritAdd(HeroProperty player, HeroProperty enemy)
    {
        float playerCritRate = player.m_CritMultAdd;
        float enemyCritRate = enemy.m_CritMultSub;

        float resultValue = 0.5f + (playerCritRate - enemyCritRate) / 1000.0f;

        if (resultValue < 0)
        {
            return 0.0f;
        }

        return resultValue;
    }

    //	Dist(n,n2) 这个是计算两边的距离 从obj取到。
    public float Distance(HeroProperty player, HeroProperty enemy)
    {
        float iPlayerPosX = player.gameObject.transform.position.x;
        float iEnemyPosX = enemy.gameObject.transform.position.x;
        float iDistance = Mathf.Abs(iPlayerPosX - iEnemyPosX);

        return iDistance;
    }

    //计算 物理类
    public int PhyMin_1(CAccountArg arg)//伤害_物理系数
    {
        float playerAtt = arg.m_player.maxAtt;
        float playerRealDamage = arg.m_player.m_RealDamage;
        float playerBeDef = arg.m_player.m_LightThrough;
        // Hurt add and hurt sub stats are stored in thousandths, so 100 becomes 0.1 here.
        float playerCritRate = arg.m_player.m_LightHurtAdd * 0.001f;
        //enemy
        float enemyBeAtt = arg.m_enemy.maxLightDef;
        float enemyCritRate = arg.m_enemy.m_LightHurtSub * 0.001f;

        // m_v2 divides the whole result, so it must be nonzero for the damage to be a finite
        // number.
        float fDamage = (SubAtt(arg.m_player, playerAtt, enemyBeAtt - playerBeDef) * arg.m_v1 * Sub(1 + playerCritRate, enemyCritRate) * (1 + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + playerRealDamage) / arg.m_v2 * (1 - arg.m_enemy.TotalHurtSub);

        return Mathf.RoundToInt(fDamage);
    }

    /// <summary>
    /// Same as PhyMin_1, but the flat m_baseNum and the per-level growth m_lvup * m_level are added
    /// to the attack term before the multipliers, so they scale with hurt add and crit too.
    /// </summary>
    public int PhyMin_2(CAccountArg arg)    //伤害_物理系数_基础值 
    {
        float playerAtt = arg.m_player.maxAtt;
        float playerRealDamage = arg.m_player.m_RealDamage;
        float playerBeDef = arg.m_player.m_LightThrough;
        float playerCritRate = arg.m_player.m_LightHurtAdd * 0.001f;

        //enemy
        float enemyBeAtt = arg.m_enemy.maxLightDef;
        float enemyCritRate = arg.m_enemy.m_LightHurtSub * 0.001f;

        float fDamage = ((SubAtt(arg.m_player, playerAtt, enemyBeAtt - playerBeDef) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * Sub(1 + playerCritRate, enemyCritRate) * (1 + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + playerRealDamage) / arg.m_v2 * (1 - arg.m_enemy.TotalHurtSub);

        return Mathf.RoundToInt(fDamage);
    }

    /// <summary>
    /// Adds the attacker's maxHp times m_v3 to the pre-multiplier sum of PhyMin_2.
    /// </summary>
    public int PhyMin_3(CAccountArg arg)             //伤害_物理系数_基础值_HP
    {

        //参数处理
        float playerHp = arg.m_player.maxHp;
        float playerAtt = arg.m_player.maxAtt;
        float playerRealDamage = arg.m_player.m_RealDamage;
        float playerBeDef = arg.m_player.m_LightThrough;
        float playerCritRate = arg.m_player.m_LightHurtAdd * 0.001f;

        //enemy
        float enemyBeAtt = arg.m_enemy.maxLightDef;
        float enemyCritRate = arg.m_enemy.m_LightHurtSub * 0.001f;



        float fDamage = ((SubAtt(arg.m_player, playerAtt, enemyBeAtt - playerBeDef) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level + playerHp * arg.m_v3) * Sub(1 + playerCritRate, enemyCritRate) * (1 + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + playerRealDamage) / arg.m_v2 * (1 - arg.m_enemy.TotalHurtSub);

        return Mathf.RoundToInt(fDamage);
    }




    /// <summary>
    /// Adds m_saveHurt times m_v3 to the pre-multiplier sum, so whoever builds the argument has to
    /// fill m_saveHurt beforehand.
    /// </summary>
    public int PhyMin_4(CAccountArg arg)             //伤害_物理系数_基础值_当前系数
    {

        //参数处理
        float playerAtt = arg.m_player.maxAtt;
        float playerRealDamage = arg.m_player.m_RealDamage;
        float playerBeDef = arg.m_player.m_LightThrough;
        float playerCritRate = arg.m_player.m_LightHurtAdd * 0.001f;

        //enemy
        float enemyBeAtt = arg.m_enemy.maxLightDef;
        float enemyCritRate = arg.m_enemy.m_LightHurtSub * 0.001f;



        float fDamage = ((SubAtt(arg.m_player, playerAtt, enemyBeAtt - playerBeDef) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level + arg.m_saveHurt * arg.m_v3) * Sub(1 + playerCritRate, enemyCritRate) * (1 + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + playerRealDamage) / arg.m_v2 * (1 - arg.m_enemy.TotalHurtSub);
        return Mathf.RoundToInt(fDamage);

    }
    /// <summary>
    /// Ignores the target's defense and uses no SubAtt. The sum is attack * m_v1 plus the
    /// attacker's own maxLightDef * m_v3, plus the base and level terms.
    /// </summary>
    public int PhyMin_5(CAccountArg arg)              //伤害_攻击_防御_物理系数
    {

        //参数处理
        float playerAtt = arg.m_player.maxAtt;
        float playerDef = arg.m_player.maxLightDef;
        float playerRealDamage = arg.m_player.m_RealDamage;
        float playerCritRate = arg.m_player.m_LightHurtAdd * 0.001f;

        //enemy
        float enemyCritRate = arg.m_enemy.m_LightHurtSub * 0.001f;

        float fDamage = ((playerAtt * arg.m_v1 + playerDef * arg.m_v3 + arg.m_baseNum + arg.m_lvup * arg.m_level) * Sub(1 + playerCritRate, enemyCritRate) * (1 + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + playerRealDamage) / arg.m_v2 * (1 - arg.m_enemy.TotalHurtSub);

        return Mathf.RoundToInt(fDamage);
    }
    /// <summary>
    /// Like PhyMin_2 but with the raw attack times m_v1, so target defense, penetration and the
    /// heroLevel floor do not apply.
    /// </summary>
    public int PhyMin_6(CAccountArg arg)             //伤害_攻击_基础值_物理系数
    {

        //参数处理
        float playerAtt = arg.m_player.maxAtt;
        float playerRealDamage = arg.m_player.m_RealDamage;
        float playerCritRate = arg.m_player.m_LightHurtAdd * 0.001f;

        //enemy
        float enemyCritRate = arg.m_enemy.m_LightHurtSub * 0.001f;

        float fDamage = ((playerAtt * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * Sub(1 + playerCritRate, enemyCritRate) * (1 + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + playerRealDamage) / arg.m_v2 * (1 - arg.m_enemy.TotalHurtSub);

        return Mathf.RoundToInt(fDamage);
    }

    public int PhyMin_7(CAccountArg arg)             //伤害_政治_钢筋铁骨
    {
        // The layer count of that effect on the acting unit scales the final damage by (1 + layers
        // * m_v3). With no such effect, Buff is 0 and the factor is 1.
        float Buff = HaveTargetStateGetLayer(arg.m_player, 15600);         //判断自身是否有效果钢筋铁骨，如果有则按层数加成

        float playerAtt = arg.m_player.maxAtt;
        float playerRealDamage = arg.m_player.m_RealDamage;
        float playerBeDef = arg.m_player.m_LightThrough;
        float playerCritRate = arg.m_player.m_LightHurtAdd * 0.001f;

        //enemy
        float enemyBeAtt = arg.m_enemy.maxLightDef;
        float enemyCritRate = arg.m_enemy.m_LightHurtSub * 0.001f;

        float fDamage = ((SubAtt(arg.m_player, playerAtt, enemyBeAtt - playerBeDef) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * Sub(1 + playerCritRate, enemyCritRate) * (1 + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + playerRealDamage) / arg.m_v2 * (1 + Buff * arg.m_v3) * (1 - arg.m_enemy.TotalHurtSub);

        return Mathf.RoundToInt(fDamage);
    }
    /// <summary>
    /// Adds the target's maxHp, capped at 400000 by Min, times m_v3 to the sum. For example, a
    /// target with 1000000 max HP contributes 400000 * m_v3.
    /// </summary>
    public int PhyMin_8(CAccountArg arg)             //伤害_军事_冲啊兄弟们
    {
        float mHp = arg.m_enemy.maxHp;
        float playerAtt = arg.m_player.maxAtt;
        float playerRealDamage = arg.m_player.m_RealDamage;
        float playerBeDef = arg.m_player.m_LightThrough;
        float playerCritRate = arg.m_player.m_LightHurtAdd * 0.001f;

        //enemy
        float enemyBeAtt = arg.m_enemy.maxLightDef;
        float enemyCritRate = arg.m_enemy.m_LightHurtSub * 0.001f;

        float fDamage = ((SubAtt(arg.m_player, playerAtt, enemyBeAtt - playerBeDef) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level + Min(mHp, 400000f) * arg.m_v3) * Sub(1 + playerCritRate, enemyCritRate) * (1 + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + playerRealDamage) / arg.m_v2 * (1 - arg.m_enemy.TotalHurtSub);

        return Mathf.RoundToInt(fDamage);
    }

    /// <summary>
    /// Uses the target's current m_LightDef rather than maxLightDef, and leaves out both the crit
    /// factor and the (1 - TotalHurtSub) reduction.
    /// </summary>
    public int PhyMin_10(CAccountArg arg)             //伤害_物理
    {

        //参数处理
        float playerAtt = arg.m_player.maxAtt;
        float playerRealDamage = arg.m_player.m_RealDamage;
        float playerBeDef = arg.m_player.m_LightThrough;
        float playerCritRate = arg.m_player.m_LightHurtAdd * 0.001f;

        //enemy
        float enemyBeDef = arg.m_enemy.m_LightDef;
        float enemyCritRate = arg.m_enemy.m_LightHurtSub * 0.001f;

        float fDamage = ((SubAtt(arg.m_player, playerAtt, enemyBeDef - playerBeDef) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * Sub(1 + playerCritRate, enemyCritRate) + playerRealDamage) / arg.m_v2;

        return Mathf.RoundToInt(fDamage);
    }

    /// <summary>
    /// Dark counterpart of PhyMin_1: it uses maxDarkDef, m_DarkThrough, m_DarkHurtAdd and
    /// m_DarkHurtSub in place of the light stats, with the same structure otherwise.
    /// </summary>
    public int PhyMin_21(CAccountArg arg)            //伤害_魔法_物理系数
    {

        //参数处理
        float playerAtt = arg.m_player.maxAtt;
        float playerRealDamage = arg.m_player.m_RealDamage;
        float playerBeDef = arg.m_player.m_DarkThrough;
        float playerCritRate = arg.m_player.m_DarkHurtAdd * 0.001f;

        //enemy
        float enemyBeDef = arg.m_enemy.maxDarkDef;
        float enemyCritRate = arg.m_enemy.m_DarkHurtSub * 0.001f;

        float fDamage = (SubAtt(arg.m_player, playerAtt, enemyBeDef - playerBeDef) * arg.m_v1 * Sub(1 + playerCritRate, enemyCritRate) * (1 + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + playerRealDamage) / arg.m_v2 * (1 - arg.m_enemy.TotalHurtSub);

        return Mathf.RoundToInt(fDamage);
    }

    /// <summary>
    /// Dark counterpart of PhyMin_2, with the base and level terms added before the multipliers.
    /// </summary>
    public int PhyMin_22(CAccountArg arg)             //伤害_魔法_物理系数_基础值
    {

        //参数处理
        float playerAtt = arg.m_player.maxAtt;
        float playerRealDamage = arg.m_player.m_RealDamage;
        float playerBeDef = arg.m_player.m_DarkThrough;
        float playerCritRate = arg.m_player.m_DarkHurtAdd * 0.001f;

        //enemy
        float enemyBeDef = arg.m_enemy.maxDarkDef;
        float enemyCritRate = arg.m_enemy.m_DarkHurtSub * 0.001f;

        float fDamage = ((SubAtt(arg.m_player, playerAtt, enemyBeDef - playerBeDef) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * Sub(1 + playerCritRate, enemyCritRate) * (1 + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + playerRealDamage) / arg.m_v2 * (1 - arg.m_enemy.TotalHurtSub);

        return Mathf.RoundToInt(fDamage);
    }

    /// <summary>
    /// Dark counterpart of PhyMin_3, with the attacker's maxHp times m_v3 added to the sum.
    /// </summary>
    public int PhyMin_23(CAccountArg arg)             //伤害_魔法_物理系数_基础值_HP
    {

        //参数处理
        float playerHp = arg.m_player.maxHp;
        float playerAtt = arg.m_player.maxAtt;
        float playerRealDamage = arg.m_player.m_RealDamage;
        float playerBeDef = arg.m_player.m_DarkThrough;
        float playerCritRate = arg.m_player.m_DarkHurtAdd * 0.001f;

        //enemy
        float enemyBeDef = arg.m_enemy.maxDarkDef;
        float enemyCritRate = arg.m_enemy.m_DarkHurtSub * 0.001f;

        float fDamage = ((SubAtt(arg.m_player, playerAtt, enemyBeDef - playerBeDef) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level + playerHp * arg.m_v3) * Sub(1 + playerCritRate, enemyCritRate) * (1 + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + playerRealDamage) / arg.m_v2 * (1 - arg.m_enemy.TotalHurtSub);

        return Mathf.RoundToInt(fDamage);
    }

    /// <summary>
    /// Dark counterpart of PhyMin_8, adding the target's maxHp capped at 400000, times m_v3.
    /// </summary>
    public int PhyMin_24(CAccountArg arg)             //伤害_魔法_物理系数_基础值_HP c_k冲啊 执政
    {
        float mHp = arg.m_enemy.maxHp;
        float playerAtt = arg.m_player.maxAtt;
        float playerRealDamage = arg.m_player.m_RealDamage;
        float playerBeDef = arg.m_player.m_DarkThrough;
        float playerCritRate = arg.m_player.m_DarkHurtAdd * 0.001f;

        //enemy
        float enemyBeDef = arg.m_enemy.maxDarkDef;
        float enemyCritRate = arg.m_enemy.m_DarkHurtSub * 0.001f;

        float fDamage = ((SubAtt(arg.m_player, playerAtt, enemyBeDef - playerBeDef) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level + Min(mHp, 400000f) * arg.m_v3) * Sub(1 + playerCritRate, enemyCritRate) * (1 + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + playerRealDamage) / arg.m_v2 * (1 - arg.m_enemy.TotalHurtSub);

        return Mathf.RoundToInt(fDamage);
    }

    /// <summary>
    /// Dark version of the m_saveHurt formula. Unlike its neighbours it reads the target's current
    /// m_DarkDef instead of maxDarkDef.
    /// </summary>
    public int PhyMin_25(CAccountArg arg)             //伤害_魔法_物理系数_基础值_CurHP  自律 倒戈一击
    {
        float playerAtt = arg.m_player.maxAtt;
        float playerRealDamage = arg.m_player.m_RealDamage;
        float playerBeDef = arg.m_player.m_DarkThrough;
        float playerCritRate = arg.m_player.m_DarkHurtAdd * 0.001f;

        //enemy
        float enemyBeDef = arg.m_enemy.m_DarkDef;
        float enemyCritRate = arg.m_enemy.m_DarkHurtSub * 0.001f;

        float fDamage = ((SubAtt(arg.m_player, playerAtt, enemyBeDef - playerBeDef) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level + arg.m_saveHurt * arg.m_v3) * Sub(1 + playerCritRate, enemyCritRate) * (1 + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + playerRealDamage) / arg.m_v2 * (1 - arg.m_enemy.TotalHurtSub);

        return Mathf.RoundToInt(fDamage);
    }

    /// <summary>
    /// Dark counterpart of PhyMin_6: raw attack times m_v1, with no defense step.
    /// </summary>
    public int PhyMin_26(CAccountArg arg)            //伤害_魔法_攻击_基础值_物理系数
    {

        //参数处理
        float playerAtt = arg.m_player.maxAtt;
        float playerRealDamage = arg.m_player.m_RealDamage;
        float playerCritRate = arg.m_player.m_DarkHurtAdd * 0.001f;

        //enemy
        float enemyCritRate = arg.m_enemy.m_DarkHurtSub * 0.001f;

        float fDamage = ((playerAtt * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * Sub(1 + playerCritRate, enemyCritRate) * (1 + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + playerRealDamage) / arg.m_v2 * (1 - arg.m_enemy.TotalHurtSub);

        return Mathf.RoundToInt(fDamage);
    }

    /// <summary>
    /// Normal dark damage unless the target's HP ratio is below 0.2. In that case the result is the
    /// target's current HP, capped at 80000. For example, with maxHp 100000 and curHP 15000 the
    /// ratio is 0.15, so the result is 15000.
    /// </summary>
    public int PhyMin_27(CAccountArg arg)            //伤害_魔法_物理系数_基础值  --0.2 判定---hp
    {

        //参数处理
        float playerAtt = arg.m_player.maxAtt;
        float playerRealDamage = arg.m_player.m_RealDamage;
        float playerBeDef = arg.m_player.m_DarkThrough;
        float playerCritRate = arg.m_player.m_DarkHurtAdd * 0.001f;

        //enemy
        float enemyBeDef = arg.m_enemy.maxDarkDef;
        float enemyCritRate = arg.m_enemy.m_DarkHurtSub * 0.001f;
        float maxHp = arg.m_enemy.maxHp;
        float hp = arg.m_enemy.curHP;
        // The ratio divides by the target's maxHp, so this relies on maxHp being nonzero.
        float hpRate = hp / maxHp;

        float fDamage = ((SubAtt(arg.m_player, playerAtt, enemyBeDef - playerBeDef) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * Sub(1 + playerCritRate, enemyCritRate) * (1 + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + playerRealDamage) / arg.m_v2 * (1 - arg.m_enemy.TotalHurtSub);
        float fDamage2 = Min(hp, 80000f);
        if (hpRate < 0.2f)
        {
            return Mathf.RoundToInt(fDamage2);
        }
        else
        {
            return Mathf.RoundToInt(fDamage);
        }
    }

    /// <summary>
    /// Multiplies the normal dark damage by (1 + m_v3) only when the target's CampType equals 2.
    /// For example, with m_v3 0.3, 1000 becomes 1300.
    /// </summary>
    public int PhyMin_28(CAccountArg arg)             //伤害_魔法_物理系数_--拥军系数
    {
        float playerAtt = arg.m_player.maxAtt;
        float playerRealDamage = arg.m_player.m_RealDamage;
        float playerBeDef = arg.m_player.m_DarkThrough;
        float playerCritRate = arg.m_player.m_DarkHurtAdd * 0.001f;

        //enemy
        float enemyBeDef = arg.m_enemy.maxDarkDef;
        float enemyCritRate = arg.m_enemy.m_DarkHurtSub * 0.001f;

        float enemyCampType = arg.m_enemy.CampType;

        float fDamage = ((SubAtt(arg.m_player, playerAtt, enemyBeDef - playerBeDef) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * Sub(1 + playerCritRate, enemyCritRate) * (1 + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + playerRealDamage) / arg.m_v2 * (1 - arg.m_enemy.TotalHurtSub);
        float hurtOtherOver = fDamage * (1 + arg.m_v3);

        if (enemyCampType == 2.0f)
        {
            return Mathf.RoundToInt(hurtOtherOver);
        }
        else
        {
            return Mathf.RoundToInt(fDamage);
        }
    }

    /// <summary>
    /// Doubles the normal dark damage when HaveTargetStateByType finds an effect of type 5 on the
    /// target.
    /// </summary>
    public int PhyMin_29(CAccountArg arg)             //伤害_魔法_物理系数_流血判定
    {

        //参数处理
        float playerAtt = arg.m_player.maxAtt;
        float playerRealDamage = arg.m_player.m_RealDamage;
        float playerBeDef = arg.m_player.m_DarkThrough;
        float playerCritRate = arg.m_player.m_DarkHurtAdd * 0.001f;

        //enemy
        float enemyBeDef = arg.m_enemy.maxDarkDef;
        float enemyCritRate = arg.m_enemy.m_DarkHurtSub * 0.001f;

        float fDamage = ((SubAtt(arg.m_player, playerAtt, enemyBeDef - playerBeDef) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * Sub(1 + playerCritRate, enemyCritRate) * (1 + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + playerRealDamage) / arg.m_v2 * (1 - arg.m_enemy.TotalHurtSub);
        float hurtOtherOver = fDamage * 2.0f;

        int dotHurt = HaveTargetStateByType(arg.m_enemy, 5);

        if (dotHurt == 1)
        {
            return Mathf.RoundToInt(hurtOtherOver);
        }
        else
        {
            return Mathf.RoundToInt(fDamage);
        }
    }

    /// <summary>
    /// The hurt-add factor here multiplies only the attack term. The base and level terms are added
    /// after it, so they skip that multiplier but still get the crit factor.
    /// </summary>
    public int PhyMin_30(CAccountArg arg)             //伤害_魔法_政治
    {

        //参数处理
        float playerAtt = arg.m_player.maxAtt;
        float playerRealDamage = arg.m_player.m_RealDamage;
        float playerBeDef = arg.m_player.m_DarkThrough;
        float playerCritRate = arg.m_player.m_DarkHurtAdd * 0.001f;

        //enemy
        float enemyBeDef = arg.m_enemy.maxDarkDef;
        float enemyCritRate = arg.m_enemy.m_DarkHurtSub * 0.001f;

        float fDamage = ((SubAtt(arg.m_player, playerAtt, enemyBeDef - playerBeDef) * arg.m_v1 * Sub(1 + playerCritRate, enemyCritRate) + arg.m_baseNum + arg.m_lvup * arg.m_level) * (1 + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + playerRealDamage) / arg.m_v2 * (1 - arg.m_enemy.TotalHurtSub);

        return Mathf.RoundToInt(fDamage);
    }

    /// <summary>
    /// Flat damage: (m_baseNum + m_lvup * m_level) * m_v1. No unit stats are read, so m_player and
    /// m_enemy are not used.
    /// </summary>
    public int PhyMin_41(CAccountArg arg)            //伤害_基础
    {

        float fDamage = (arg.m_baseNum + arg.m_lvup * arg.m_level) * arg.m_v1;

        return Mathf.RoundToInt(fDamage);
    }

    /// <summary>
    /// m_v2 multiplies the attack here instead of dividing the result, and m_v1 scales the whole
    /// sum.
    /// </summary>
    public int PhyMin_42(CAccountArg arg)            //伤害_基础_攻击
    {

         float playerAtt = arg.m_player.maxAtt;

         float fDamage = (playerAtt * arg.m_v2 + arg.m_baseNum + arg.m_lvup * arg.m_level) * arg.m_v1;

        return Mathf.RoundToInt(fDamage);
    }

    //治疗


    public int PhyMin_61(CAccountArg arg)             //治疗自己
    {
        float enemyHp = arg.m_enemy.maxHp;
        float fValue = (arg.m_v1 * enemyHp + arg.m_baseNum + arg.m_lvup * arg.m_level) / arg.m_v2;
        return Mathf.RoundToInt(fValue);
    }

    //治疗_基础值
    public int PhyMin_62(CAccountArg arg)            //治疗_政治
    {
        float playerAtt = arg.m_player.maxAtt;
        float fTreatAdd = arg.m_player.m_TreatAdd * 0.001f;
        float fBeTreat = arg.m_enemy.m_BeTreatAdd * 0.001f;

        float fValue = (playerAtt * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * (1 + fTreatAdd + fBeTreat) * (1 + 0.5f * arg.m_beCrit) / arg.m_v2;

        return Mathf.RoundToInt(fValue);
    }

    /// <summary>
    /// Unscaled heal: attack * m_v1 plus the base and level terms. It is not divided by m_v2.
    /// </summary>
    public int PhyMin_63(CAccountArg arg)             //治疗_攻击时
    {
        float playerAtt = arg.m_player.maxAtt;

        float fValue = playerAtt * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level;

        return Mathf.RoundToInt(fValue);
    }

    /// <summary>
    /// Heal based on the acting unit's current m_LightDef, scaled by (1 - its current HP ratio) *
    /// 2. That factor is 0 at full HP, 1 at half HP and 2 at zero HP.
    /// </summary>
    public int PhyMin_64(CAccountArg arg)            //治疗回血时
    {

        //参数处理
        float playerHp = arg.m_player.maxHp;
        float playerCurHp = arg.m_player.curHP;
        float curHpRate = playerCurHp / playerHp;
        float playerDef = arg.m_player.m_LightDef;
        float fTreatAdd = arg.m_player.m_TreatAdd * 0.001f;
        float fBeTreat = arg.m_enemy.m_BeTreatAdd * 0.001f;

        //参数处理
        float fValue = (playerDef * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * (1 + fTreatAdd + fBeTreat) * (1 + 0.5f * arg.m_beCrit) * (1 - curHpRate) * 2 / arg.m_v2;

        return Mathf.RoundToInt(fValue);
    }

    /// <summary>
    /// Sum of attack * m_v1, maxLightDef * m_v3 and the base and level terms. It has no multipliers
    /// and no divisor.
    /// </summary>
    public int PhyMin_65(CAccountArg arg)            //治疗_攻击_防御
    {
        float playerAtt = arg.m_player.maxAtt;
        float playerDef = arg.m_player.maxLightDef;


        float fValue = playerAtt * arg.m_v1 + playerDef * arg.m_v3 + arg.m_baseNum + arg.m_lvup * arg.m_level;
        return Mathf.RoundToInt(fValue);
    }

    /// <summary>
    /// Heal with the bonus factor clamped by Sub instead of a plain sum. The result is doubled when
    /// the AI saved target of m_enemy has an effect of type 5. A missing saved target counts as no
    /// effect.
    /// </summary>
    public int PhyMin_66(CAccountArg arg)            //治疗_政治_优先击杀君主
    {

        //参数处理
        float playerAtt = arg.m_player.maxAtt;
        float playerTreatAdd = arg.m_player.m_TreatAdd * 0.001f;
        float enemyBeTreatAdd = arg.m_enemy.m_BeTreatAdd * 0.001f;


        float fValue = ((playerAtt * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * Sub(1 + playerTreatAdd, enemyBeTreatAdd) * (1 + 0.5f * arg.m_beCrit)) / arg.m_v2;
        float fValue2 = fValue * 2.0f;
        HeroProperty enemSave = GetSaveTarget(arg.m_enemy);
        int treatState = enemSave != null ? HaveTargetStateByType(enemSave, 5) : 0;
        if (treatState == 1)
        {
            return Mathf.RoundToInt(fValue2);
        }
        else
        {
            return Mathf.RoundToInt(fValue);
        }
    }

    //回蓝
    public int PhyMin_81(CAccountArg arg)            //回蓝_敌方HP  --神农
    {
        float enemyHp = arg.m_enemy.maxHp;

        float fValue = enemyHp * arg.m_v1 / arg.m_v2;
        return Mathf.RoundToInt(fValue);
    }

    /// <summary>
    /// Dispatches on m_id to the matching formula. Any id without a case, such as 9 or 50, yields
    /// 0, so an unknown id silently means no effect rather than an error.
    /// </summary>
    public int GetAccountFun(CAccountArg arg)
    {
        switch (arg.m_id)
        {
            case 1:
                return PhyMin_1(arg);

            case 2:
                return PhyMin_2(arg);

            case 3:
                return PhyMin_3(arg);

            case 4:
                return PhyMin_4(arg);

            case 5:
                return PhyMin_5(arg);

            case 6:
                return PhyMin_6(arg);

            case 7:
                return PhyMin_7(arg);

            case 8:
                return PhyMin_8(arg);

            case 10:
                return PhyMin_10(arg);

            case 21:
                return PhyMin_21(arg);

            case 22:
                return PhyMin_22(arg);

            case 23:
                return PhyMin_23(arg);

            case 24:
                return PhyMin_24(arg);

            case 25:
                return PhyMin_25(arg);

            case 26:
                return PhyMin_26(arg);

            case 27:
                return PhyMin_27(arg);

            case 28:
                return PhyMin_28(arg);

            case 29:
                return PhyMin_29(arg);

            case 30:
                return PhyMin_30(arg);

            case 41:
                return PhyMin_41(arg);

            case 42:
                return PhyMin_42(arg);
            //治疗	

            case 61:
                return PhyMin_61(arg);

            case 62:
                return PhyMin_62(arg);

            case 63:
                return PhyMin_63(arg);

            case 64:
                return PhyMin_64(arg);

            case 65:
                return PhyMin_65(arg);

            case 66:
                return PhyMin_66(arg);

            //奇门 
            case 81:
                return PhyMin_81(arg);
	
	        default:
		        return 0;
        }
    }

    void Start()
    {

    }
    
    /// <summary>
    /// Argument bundle for every formula. m_player is the acting unit and m_enemy the target. m_v1,
    /// m_v2 and m_v3 are per-skill coefficients whose roles differ by formula. m_baseNum plus
    /// m_lvup * m_level is the flat part that grows with level.
    /// </summary>
    public class CAccountArg
    {
        public HeroProperty m_player;
        public HeroProperty m_enemy;
        public int m_id;
        public float m_v1;
        public float m_v2;
        public float m_v3;
        public float m_baseNum;

        public float m_lvup;
        public float m_level;
        public float m_effHurt;
        /// <summary>
        /// Extra input that only PhyMin_4 and PhyMin_25 read; they multiply it by m_v3.
        /// </summary>
        public float m_saveHurt;

        public int m_beCrit;                        // 0不暴击  1暴击

        /// <summary>
        /// Counts units with PoseType equal to pose and curHP above 0 on one side of the battle, or
        /// returns 0 if StateLogic has no state controller. The side depends on the acting unit:
        /// beMy 1 picks its own side and beMy 2 the opposite one.
        /// </summary>
        public int GetCurPoseNum(int pose, int beMy)
        {
            List<HeroProperty> hpList = new List<HeroProperty>();
            bool player = m_player.GetComponent<RoleStates>().isplayer;
            if (StateLogic.Instance().m_StateController == null)
            {
                return 0;
            }
            BetterMain betterMain = StateLogic.Instance().m_StateController.GetComponent<BetterMain>();
            //判断作用在谁身上
            if (player && beMy == 1 || player == false && beMy == 2)
            {
                foreach (BaseUnitAI hero in betterMain.playerList)
                {
                    HeroProperty hp = hero.GetComponent<HeroProperty>();
                    hpList.Add(hp);
                }
            }
            else
            {
                // curreWave is treated as 1-based, so wave 1 reads index 0 of emenyAllList.
                List<BaseUnitAI> em = betterMain.emenyAllList[betterMain.curreWave - 1].emenyList;
                foreach (BaseUnitAI monster in em)
                {
                    HeroProperty hp = monster.GetComponent<HeroProperty>();
                    hpList.Add(hp);
                }
            }
            int curPoseNum = 0;
            foreach (HeroProperty heroP in hpList)
            {
                if (heroP.PoseType == pose && heroP.curHP > 0)
                {
                    curPoseNum++;
                }
            }
            return curPoseNum;
        }

        /// <summary>
        /// Names the two beMy values that GetCurPoseNum compares against.
        /// </summary>
        enum beMyList
        {
            beMy = 1,
            beOppo = 2
        }
    }
    
}
