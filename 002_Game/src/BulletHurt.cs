/*
 * Chooses which units a skill bullet will hit and where it flies, based on a selection type and
 * the caster's attack settings. InitBullet clears demList, reads the caster's BaseUnitAI and
 * attack base, then, per selection type, sets the aim through setTargetPos and adds every
 * targetable unit whose currentGrid falls in a computed range to demList. Ranges are built around
 * the caster, a chosen target or a fixed grid, and widened by off_x and off_y, which swap sides
 * with the caster's facing. GetTheOneTg asks the battle object for a single target, and
 * ParabolaMove launches an object on an arc.
 */
using System.Collections.Generic;
using UnityEngine;



public class BulletHurt : UnitySystemConf.BulletHurtBase
{
    /// <summary>
    /// Battle object supplying unit lists, the current wave, the spawn anchor and the single-target
    /// lookup; set by InitBullet and read by GetTheOneTg.
    /// </summary>
    protected BetterMain baseBt;
    public Bullet bullet = new Bullet();
    protected bool m_bulDir2Right = true;
    /// <summary>
    /// seltype picks the area rule: 1 around the caster, 2 around a target, 3 at an offset or fixed
    /// grid, 5 around the caster using wave lists, 6 a straight reach. 0 and any other value add no
    /// targets. Results replace demList's previous contents.
    /// </summary>
    public void InitBullet(byte seltype, BetterMain bm, Vector3 bulletBornLogicPt)
    {
        demList.Clear();

        baseBt = bm;
        UnitySystemConf.RoleAttackBase aa = GetAttBase();
        BaseUnitAI baiunit = selfObject.GetComponent<BaseUnitAI>();

        // Facing decides which offset extends which way: facing right the range is [grid - off_y,
        // grid + off_x], facing left [grid - off_x, grid + off_y].
        bool m_bulDir2Right = baiunit.isSkillFilterRight() ? true : false;

        if (seltype == 0)
        {
            DebugPrint("st0");

        }
        else if (seltype == 1)
        {
            // Example: caster on grid 10, off_x 2, off_y 1; facing right gives grids 9 to 12,
            // facing left 8 to 11. Both bounds are inclusive.
            int a = 0; int b = 0;
            if (m_bulDir2Right == false)
            {
                a = baiunit.currentGrid - off_x;
                b = baiunit.currentGrid + off_y;
            }
            else
            {
                a = baiunit.currentGrid - off_y;
                b = baiunit.currentGrid + off_x;
            }
            setTargetPos(base.transform.position, bulletBornLogicPt);
            List<BaseUnitAI> li = null;
            // target_tp 1 picks from the enemy list, any other value from teammates.
            if (aa.target_tp == 1)
            {
                li = baiunit.getEnemyList();
            }
            else
            {
                li = baiunit.getTeamateList();
            }
            if (li != null)
            {
                foreach (var t in li)
                {
                    if (t == null)
                    {
                        continue;
                    }
                    BaseUnitAI bu = t as BaseUnitAI;
                    if (bu == null)
                    {
                        continue;
                    }
                    if (bu.canBeTarget() == false)
                    {
                        continue;
                    }
                    // Null entries and units whose canBeTarget is false are skipped before the
                    // range test; every branch below repeats this filter.
                    if (bu.currentGrid >= a && bu.currentGrid <= b)
                    {
                        demList.Add(t.gameObject);
                    }
                }
            }
        }
        else if (seltype == 2)
        {
            int cicleCentrePt = 0;
            Vector3 pta = selfObject.transform.position;
            // pramcan1 2, 3 or 4 fetches a new target and aims at it; 1 reuses the existing
            // target; any other value leaves the centre on grid 0 with the caster's position as
            // the aim point.
            if (aa.pramcan1 == 2 || aa.pramcan1 == 3 || aa.pramcan1 == 4)
            {
                target = GetTheOneTg(isStartSkill);
                setTargetPos(target.transform.position, target.transform.position);
                cicleCentrePt = target.GetComponent<BaseUnitAI>().currentGrid;
                pta = target.transform.position;
            }
            else if (aa.pramcan1 == 1)
            {
                cicleCentrePt = target.GetComponent<BaseUnitAI>().currentGrid;
                pta = target.transform.position;
            }
            int cd = 0; int ce = 0;

            if (m_bulDir2Right == false)
            {
                cd = cicleCentrePt - off_x;
                ce = cicleCentrePt + off_y;
            }
            else
            {
                cd = cicleCentrePt - off_y;
                ce = cicleCentrePt + off_x;
            }

            List<BaseUnitAI> li = null;
            if (aa.target_tp == 1)
            {
                li = baiunit.getEnemyList();
            }
            else
            {
                li = baiunit.getTeamateList();
            }
            foreach (var t in li)
            {
                if (t == null)
                {
                    continue;
                }
                BaseUnitAI bu = t as BaseUnitAI;
                if (bu == null)
                {
                    continue;
                }
                if (bu.canBeTarget() == false)
                {
                    continue;
                }
                int a2 = ((BaseUnitAI)t).GetComponent<BaseUnitAI>().currentGrid;
                if (a2 >= cd && a2 <= ce)
                {
                    demList.Add(t.gameObject);
                }
            }
            setTargetPos(pta, pta);
        }
        else if (seltype == 3)
        {
            int secondAttbase_pramcan1 = aa.pramcan1;
            int secondAttbase_pramcan2 = aa.pramcan2;
            int attc = 0; int attd = 0; int me = baiunit.currentGrid;

            // pramcan1 1 shifts the range pramcan2 grids from the caster in the facing direction;
            // otherwise pramcan2 is an absolute grid. Example: caster on 5, pramcan2 3, off_x 2,
            // off_y 1, facing right gives grids 7 to 10.
            if (secondAttbase_pramcan1 == 1)
            {
                if (m_bulDir2Right == false)
                {
                    attc = me - secondAttbase_pramcan2 - off_x;
                    attd = me - secondAttbase_pramcan2 + off_y;
                }
                else
                {
                    attc = me + secondAttbase_pramcan2 - off_y;
                    attd = me + secondAttbase_pramcan2 + off_x;
                }
            }
            else
            {
                if (m_bulDir2Right == false)
                {
                    attc = secondAttbase_pramcan2 - off_x;
                    attd = secondAttbase_pramcan2 + off_y;
                }
                else
                {
                    attc = secondAttbase_pramcan2 - off_y;
                    attd = secondAttbase_pramcan2 + off_x;                    
                }
            }
            List<BaseUnitAI> li = null;
            if (aa.target_tp == 1)
            {
                li = baiunit.getEnemyList();
            }
            else
            {
                li = baiunit.getTeamateList();
            }
            if (li != null)
            {
                foreach (var t in li)
                {
                    if (t == null)
                    {
                        continue;
                    }
                    BaseUnitAI bu = t as BaseUnitAI;
                    if (bu == null)
                    {
                        continue;
                    }
                    if (bu.canBeTarget() == false)
                    {
                        continue;
                    }
                    int ce = bu.currentGrid;
                    if (ce >= attc && ce <= attd)
                    {
                        demList.Add(t.gameObject);
                    }

                }
            }
            // The aim point lies pramcan1 * 0.3 units along x from the caster, keeping its y and
            // z.
            Vector3 targetPoint = new Vector3(selfObject.transform.position.x + (aa.pramcan1) * 0.3f, selfObject.transform.position.y, selfObject.transform.position.z);
            setTargetPos(targetPoint, targetPoint);
        }
        else if (seltype == 5)
        {
            // Both values of pramcan2 aim at baseBt.beStart, so this type always targets that
            // anchor's position.
            int targetType = aa.pramcan2;
            int hurta = 0; int hurtb = 0;
            {
                if (targetType == 1)
                {
                    setTargetPos(baseBt.beStart.transform.position, baseBt.beStart.transform.position);
                }
                else
                {
                    setTargetPos(baseBt.beStart.transform.position, baseBt.beStart.transform.position);
                }

            }
            if (m_bulDir2Right == false)
            {
                hurta = baiunit.currentGrid - off_x;
                hurtb = baiunit.currentGrid + off_y;
            }
            else
            {
                hurta = baiunit.currentGrid - off_y;
                hurtb = baiunit.currentGrid + off_x;
            }
            // Casters on the player team hit the enemy list of the current wave; curreWave is
            // 1-based, so wave 1 reads index 0. Other casters hit the player list.
            if (baiunit.myTeam == UnitySystemConf.BaseUnitAIBase.TeamType.MyTram)
            {
                UnitySystemConf.EmenyTeams emt = baseBt.emenyAllList[baseBt.curreWave - 1];

                foreach (var t in emt.emenyList)
                {
                    if (t == null)
                    {
                        continue;
                    }
                    BaseUnitAI bu = t as BaseUnitAI;
                    if (bu == null)
                    {
                        continue;
                    }
                    if (bu.canBeTarget() == false)
                    {
                        continue;
                    }
                    int ce = bu.currentGrid;
                    if (ce >= hurta && ce <= hurtb)
                    {
                        demList.Add(t.gameObject);
                    }
                }
            }
            else
            {
                foreach (var t in baseBt.playerList)
                {
                    if (t == null)
                    {
                        continue;
                    }
                    BaseUnitAI bu = t as BaseUnitAI;
                    if (bu == null)
                    {
                        continue;
                    }
                    if (bu.canBeTarget() == false)
                    {
                        continue;
                    }
                    int ce = bu.currentGrid;
                    if (ce >= hurta && ce <= hurtb)
                    {
                        demList.Add(t.gameObject);
                    }
                }
            }
        }
        else if (seltype == 6)
        {
            // pramcan2 is a reach in grids; each grid maps to 0.3 world units for the aim point,
            // which keeps bullet_tg_type's y and z, while the logic point gets y 0.
            int distance = aa.pramcan2;
            if (baiunit.myTeam == UnitySystemConf.BaseUnitAIBase.TeamType.MyTram)
            {
                UnitySystemConf.EmenyTeams emt = baseBt.emenyAllList[baseBt.curreWave - 1];
                Vector3 ddd = new Vector3(base.transform.position.x + distance * 0.3f, bullet_tg_type.y, bullet_tg_type.z);
                Vector3 ddd1 = new Vector3(bulletBornLogicPt.x + distance * 0.3f, 0, bulletBornLogicPt.z);
                setTargetPos(ddd, ddd1);
                // pramcan1 1 takes enemies strictly beyond the caster's grid and at most distance
                // grids away, e.g. caster on 4 with distance 3 takes grids 5 to 7. Other values
                // take every enemy whose grid is at most distance.
                if (aa.pramcan1 == 1)
                {
                    foreach (var t in emt.emenyList)
                    {
                        if (t == null)
                        {
                            continue;
                        }
                        BaseUnitAI bu = t as BaseUnitAI;
                        if (bu == null)
                        {
                            continue;
                        }
                        if (bu.canBeTarget() == false)
                        {
                            continue;
                        }
                        if ((t.currentGrid <= baiunit.currentGrid + distance) && (t.currentGrid > baiunit.currentGrid))
                        {
                            demList.Add(t.gameObject);
                        }
                    }
                }
                else
                {
                    foreach (var t in emt.emenyList)
                    {
                        if (t == null)
                        {
                            continue;
                        }
                        BaseUnitAI bu = t as BaseUnitAI;
                        if (bu == null)
                        {
                            continue;
                        }
                        if (bu.canBeTarget() == false)
                        {
                            continue;
                        }
                        BaseUnitAI bai = t.GetComponent<BaseUnitAI>();
                        if (bai.currentGrid <= distance)
                        {
                            demList.Add(t.gameObject);
                        }
                    }
                }
            }
            else
            {
                // Enemy casters mirror the rule towards lower grids, so the aim moves left by
                // distance * 0.3.
                Vector3 ddd = new Vector3(base.transform.position.x - distance * 0.3f, bullet_tg_type.y, bullet_tg_type.z);
                Vector3 ddd1 = new Vector3(bulletBornLogicPt.x - distance * 0.3f, 0, bulletBornLogicPt.z);
                setTargetPos(ddd, ddd1);
                // pramcan1 1 takes players on grids from own - distance up to but not including
                // the caster's grid; other values take players on grid 24 - distance or higher,
                // e.g. distance 3 takes grids 21 and up.
                if (aa.pramcan1 == 1)
                {
                    foreach (var t in baseBt.playerList)
                    {
                        if (t == null)
                        {
                            continue;
                        }
                        BaseUnitAI bu = t as BaseUnitAI;
                        if (bu == null)
                        {
                            continue;
                        }
                        if (bu.canBeTarget() == false)
                        {
                            continue;
                        }
                        if ((t.currentGrid >= baiunit.currentGrid - distance) && (t.currentGrid < baiunit.currentGrid))
                        {
                            demList.Add(t.gameObject);
                        }
                    }
                }
                else
                {
                    foreach (var t in baseBt.playerList)
                    {
                        if (t == null)
                        {
                            continue;
                        }
                        BaseUnitAI bu = t as BaseUnitAI;
                        if (bu == null)
                        {
                            continue;
                        }
                        if (bu.canBeTarget() == false)
                        {
                            continue;
                        }
                        BaseUnitAI bai = t.GetComponent<BaseUnitAI>();
                        if (bai.currentGrid >= 24 - distance)
                        {
                            demList.Add(t.gameObject);
                        }
                    }
                }
            }

        }
    }

    /// <summary>
    /// Returns null when the caster has no attack base; otherwise passes target_tp, pramcan1,
    /// pramcan2 and pramcan4 to the battle object's target lookup.
    /// </summary>
    public GameObject GetTheOneTg(int isisStartSkill2)
    {
        UnitySystemConf.RoleAttackBase aa = GetAttBase();
        if (aa == null)
        {
            return null;
        }
        return baseBt.GetSkillTarget(selfObject, aa.target_tp, aa.pramcan1, aa.pramcan2, aa.pramcan4);
    }

    /// <summary>
    /// Enemy-team objects have their rotation reset to identity first; the arc itself is delegated
    /// to CParabolaMove with the given peak height and duration.
    /// </summary>
    public void ParabolaMove(GameObject moveTarget, Vector3 targetPoint, float height, float moveTime, UnitySystemConf.BaseUnitAIBase.TeamType teams)
    {
        if (teams == UnitySystemConf.BaseUnitAIBase.TeamType.EmenyTeam)
        {
            moveTarget.transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        GameObject go = moveTarget;
        CParabolaMove.createAction(go, targetPoint, height, moveTime, true, float.Epsilon);
    }

    void DebugPrint(string s)
    {
    }
}
