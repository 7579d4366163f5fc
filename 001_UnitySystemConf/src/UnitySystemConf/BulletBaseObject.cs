/*
 * Bullets are pooled in one static list shared by every instance and subclass. newBullet reuses an
 * inactive pooled object whose name matches the prefab name plus scale, or else creates one and
 * adds it to the pool. createBullet places a bullet at a fire point and aims it at the hit point
 * on tagtUnit; each StartBullet variant then sets its own rotation. UpdateAllBullets ticks the AOE
 * components of active pooled bullets, and onEnterBattle empties the list without destroying
 * anything in it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UnitySystemConf
{
    public class BulletBaseObject : MonoBehaviour
    {
        public GameObject selfUnit;
        public GameObject tagtUnit;
        public bool isLoop1;
        public bool isloop2;
        /// <summary>
        /// Chooses which action list BulletBase.StartAtt reads: 3, 2 or 1.
        /// </summary>
        public int isStSkill;
        /// <summary>
        /// Starts at -10. StartAtt uses it as an index only when isStSkill is 2, so it must be set
        /// before that call.
        /// </summary>
        public int action_id = -10;
        public int curr_bo = -10;
        public RoleAttackBase roleAtt = new RoleAttackBase();

        /// <summary>
        /// Entries are added by newBullet and removed only by onEnterBattle's Clear, so the list
        /// grows for the whole battle.
        /// </summary>
        private static List<GameObject> s_bulletPool;

        protected static GameObject newBullet(string prefname, float sc = 1.0f)
        {
            // This is the reuse key. For example, "fx" with sc 1.0f gives "fx1(clone)", because
            // 1.0f prints as "1".
            string poolName = prefname + sc.ToString() + "(clone)";
            if (s_bulletPool != null)
            {
                int count = s_bulletPool.Count;
                for (int i = 0; i < count; ++i)
                {
                    GameObject pooled = s_bulletPool[i];
                    // Active objects are skipped as still in use. A match needs the exact name, so
                    // each prefab-and-scale pair has its own entries.
                    if (pooled != null && !pooled.activeSelf && pooled.name.CompareTo(poolName) == 0)
                    {
                        return pooled;
                    }
                }
            }

            GameObject bullet = null;
            GameObject res = null;
            // Loading runs only while CGMCmd.s_BulletRes is true; otherwise res stays null and an
            // empty object is made.
            if (CGMCmd.s_BulletRes)
            {
                res = Game.ResourceManager.Instance.TryGetResObj(prefname, null, null, true, true, ResMgr.Resource.UFResUseType.Effect) as GameObject;
            }

            if (res == null)
            {
                // The "null" suffix keeps this name from ever equalling poolName, so the reuse
                // loop never picks these placeholders.
                bullet = new GameObject(poolName + "null");
            }
            else
            {
                bullet = Object.Instantiate(res) as GameObject;
                EffectScaler.Instance.UpdateScaler(bullet, sc);
                // Renamed to poolName so later lookups can match it once it has been deactivated.
                bullet.name = poolName;
            }

            if (s_bulletPool == null)
            {
                s_bulletPool = new List<GameObject>();
            }
            s_bulletPool.Add(bullet);
            return bullet;
        }

        public static void UpdateAllBullets(float dt)
        {
            if (s_bulletPool == null)
                return;

            // The count is read once, so bullets added during this loop are not updated until the
            // next call.
            int count = s_bulletPool.Count;
            for (int i = 0; i < count; ++i)
            {
                GameObject pooled = s_bulletPool[i];
                if (pooled == null || !pooled.activeSelf)
                    continue;

                // Only pooled bullets that carry a BulletTriggerAoe are ticked; the component's
                // m_comPara is ticked after it.
                BulletTriggerAoe aoe = pooled.GetComponent<BulletTriggerAoe>();
                if (null != aoe)
                {
                    aoe.myUpdate(dt);
                    if (aoe.m_comPara != null)
                    {
                        aoe.m_comPara.myUpdate(dt);
                    }
                }
            }
        }

        public static void onEnterBattle()
        {
            if (s_bulletPool == null)
                return;
            // This drops references only; the GameObjects stay in the scene.
            s_bulletPool.Clear();
        }

        /// <summary>
        /// Hook run by StartBullet1 and StartBullet2 after they rotate the bullet; StartBullet3
        /// does not call it. The base version does nothing.
        /// </summary>
        protected virtual void DaZhaoChuLi(GameObject effbt)
        {
        }

        private GameObject createBullet(string resBullet, GameObject tagob, float sc = 1.0f)
        {
            PosEff firePos = (PosEff)roleAtt.BulFirePos;
            BaseUnitAI selfAi = selfUnit.GetComponent<BaseUnitAI>();
            // The spawn point comes from tagob's BaseUnitAI, not tagtUnit. Callers pass selfUnit,
            // raised by roleAtt.bulletHight.
            Vector3 bornPos = BaseUnitAI.PosDef2Pos(firePos, tagob.GetComponent<BaseUnitAI>(), roleAtt.bulletHight);

            GameObject bullet = newBullet(resBullet, sc);
            if (bullet == null)
            {
                return null;
            }
            bullet.transform.position = bornPos;

            Vector3 selfEuler = selfAi.RotTform.rotation.eulerAngles;
            float rollZ = 0f;
            if (firePos == PosEff.Origin)
            {
                rollZ = selfEuler.y;
            }
            else if (firePos == PosEff.Hand)
            {
                rollZ = selfEuler.z;
            }
            // Yaw is the caster's yaw minus 90. Roll copies the caster's yaw for Origin, its z for
            // Hand, and 0 otherwise.
            bullet.transform.rotation = Quaternion.Euler(new Vector3(0f, selfEuler.y - 90f, rollZ));

            PosEff hitPos = (PosEff)roleAtt.BulHitTargetPos;
            BaseUnitAI targetAi = tagtUnit.GetComponent<BaseUnitAI>();
            targetAi.calOrgBonePos();
            Vector3 lookPos = BaseUnitAI.PosDef2Pos(hitPos, tagtUnit.GetComponent<BaseUnitAI>(), Vector3.zero);
            // LookAt sets the whole rotation so that forward points at the hit point on tagtUnit.
            bullet.transform.LookAt(lookPos);
            return bullet;
        }

        protected GameObject StartBullet1(string resBullet, GameObject tagob, float sc = 1.0f)
        {
            GameObject bullet = null;
            if (null != tagtUnit)
            {
                bullet = createBullet(resBullet, tagob, sc);
                if (bullet)
                {
                    Vector3 euler = bullet.transform.rotation.eulerAngles;
                    // Keeps pitch, turns yaw a further 90 degrees and sets roll to minus the
                    // pitch. For example, (10, 45, 0) becomes (10, -45, -10).
                    bullet.transform.rotation = Quaternion.Euler(new Vector3(euler.x, euler.y - 90f, -euler.x));
                    DaZhaoChuLi(bullet);
                }
            }
            return bullet;
        }

        public GameObject StartBullet2(string resBullet, GameObject tagob, float sc = 1.0f)
        {
            GameObject bullet = null;
            if (null != tagtUnit)
            {
                bullet = createBullet(resBullet, tagob, sc);
                if (bullet)
                {
                    // Keeps the aimed pitch, takes yaw from selfUnit's root transform minus 90 and
                    // clears roll. For example, a caster yaw of 90 gives yaw 0.
                    bullet.transform.rotation = Quaternion.Euler(new Vector3(bullet.transform.rotation.eulerAngles.x, selfUnit.transform.rotation.eulerAngles.y - 90f, 0f));
                    DaZhaoChuLi(bullet);
                }
            }
            return bullet;
        }

        public GameObject StartBullet3(string resBullet, GameObject tagob, bool bPlayerTeam, float sc = 1.0f)
        {
            GameObject bullet = null;
            if (null != tagtUnit)
            {
                bullet = createBullet(resBullet, tagob, sc);
                if (bullet)
                {
                    // Fixed facing with no DaZhaoChuLi call: yaw is 0 for the player team and 180
                    // otherwise, and roll is 0.
                    float yaw = bPlayerTeam ? 0f : 180f;
                    bullet.transform.rotation = Quaternion.Euler(new Vector3(bullet.transform.rotation.eulerAngles.x, yaw, 0f));
                }
            }
            return bullet;
        }
    }
}
