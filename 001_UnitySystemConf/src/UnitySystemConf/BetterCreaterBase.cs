/*
 * Sets up a battle scene: it lays out the hero slot positions, places the 3D camera, builds player
 * and monster characters, and drives the loading bar animation. AwakeEnd shifts the player
 * positions for maps whose start position is 2 and then calls PosInit, which fills GameRunOption's
 * six formations of five slots from those positions. ZhengDuiPos later moves the five pos markers
 * to one of those formations. StartEnd repositions the camera using the same scene record.
 * Characters built by SetPlayerSt start inactive, and StartFinght switches every built unit on at
 * once.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace UnitySystemConf
{
    // 处理战斗初始化
    public class BetterCreaterBase : MonoBehaviour
    {
        /// <summary>
        /// A serializable list of float values, so Unity can store and edit it in the inspector.
        /// </summary>
        [Serializable]
        public class PosZ
        {
            public List<float> pz;
        }

        public GameObject startft;      // 开场特效
        public float startft_time = 0;

        /// <summary>
        /// Horizontal offset for subclasses; nothing shown here reads it.
        /// </summary>
        protected float x_offset = 0.6f;

        /// <summary>
        /// Stays null until AwakeEnd takes the parent's Animator, so the loading methods check for
        /// null first.
        /// </summary>
        private Animator amini;        // 进度条动画
        public GameObject backgpourdbar;
        public GameObject skillUI;

        // -------- 摄像机 ---------
        public GameObject cm3d;
        // -------- 摄像机 ---------

        public GameObject monsterBorn3d;            // 怪物出生特效
        public GameObject gamerun;                  // 场景，挂脚本的gameobject
        [HideInInspector]
        public GameObject linzhu1;                  // 领主
        public GameObject zhaohuanshi;              // 召唤师

        /// <summary>
        /// AwakeEnd adds 10 to this when the map starts at position 2, matching the shift applied
        /// to the player slots.
        /// </summary>
        public float xpos = 3.6f;                  // 动画开始的偏移
        public int sysUser = -1;

        public void AwakeEnd()
        {
            // Looks up the current scene's record by the world map's scene ID; StartEnd reads the
            // same record again.
            CData_EctypeScene_Element myEctypeSceneDataElement = CData_EctypeScene.GetInstance().GetValue_ByID(Mgr.Prop.WorldMap.GetSceneID());
            GameRunOption grop_2 = GetComponent<GameRunOption>();

            // 修改地图的  
            if (myEctypeSceneDataElement.m_MapStartPos == 2)
            {
                // Moves the first five player slots 10 units along x, e.g. x 1.5 becomes 11.5;
                // this needs at least five entries in plyer_poslist.
                for (int i = 0; i < 5; i++)
                {
                    grop_2.plyer_poslist[i] = new Vector3(grop_2.plyer_poslist[i].x + 10, grop_2.plyer_poslist[i].y, grop_2.plyer_poslist[i].z);
                }
                xpos += 10;
            }
            // Must run after the shift, because PosInit copies the x values from plyer_poslist.
            PosInit();
            amini = (Animator)transform.parent.GetComponent<Animator>();
        }


        /// <summary>
        /// Replaces allListpos1 with six lists of five zeroed slots, then fills each slot from the
        /// player slot x, y = 0 and a z from all_pos1[i].pz[j]. Requires all_pos1 to have six
        /// entries, each with at least five z values.
        /// </summary>
        public void PosInit()
        {
            GameRunOption tempGor = GetComponent<GameRunOption>();
            tempGor.allListpos1 = new List<GameRunOption.Vec3List>();
            GameRunOption.Vec3List tempV3List = InitListPos(5);
            tempGor.allListpos1.Add(tempV3List);

            GameRunOption.Vec3List tempV3List1 = InitListPos(5);
            tempGor.allListpos1.Add(tempV3List1);

            GameRunOption.Vec3List tempV3List2 = InitListPos(5);
            tempGor.allListpos1.Add(tempV3List2);

            GameRunOption.Vec3List tempV3List3 = InitListPos(5);
            tempGor.allListpos1.Add(tempV3List3);

            GameRunOption.Vec3List tempV3List4 = InitListPos(5);
            tempGor.allListpos1.Add(tempV3List4);

            GameRunOption.Vec3List tempV3List5 = InitListPos(5);
            tempGor.allListpos1.Add(tempV3List5);

            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    tempGor.allListpos1[i].listPos[j] = new Vector3(tempGor.plyer_poslist[j].x, 0, tempGor.all_pos1[i].pz[j]);
                }
            }
        }

        /// <summary>
        /// Returns a new list of the given count of Vector3.zero entries, so later code can assign
        /// by index without Add.
        /// </summary>
        public GameRunOption.Vec3List InitListPos(int idex)
        {
            GameRunOption.Vec3List tempV3List = new GameRunOption.Vec3List();
            tempV3List.listPos = new List<Vector3>();
            for (int i = 0; i < idex; i++)
            {
                tempV3List.listPos.Add(Vector3.zero);
            }

            return tempV3List;
        }

        /// <summary>
        /// Moves the five pos markers to formation i, with any index at or past Count clamped to
        /// the last one (with six formations, 9 becomes 5). Each x is slot x + 3 -
        /// BetterMainBase.s_fBattleStartPos; for example, 2 + 3 - 1 gives 4. y and z are copied
        /// unchanged.
        /// </summary>
        public void ZhengDuiPos(int i)
        {
            GameRunOption grob = GetComponent<GameRunOption>();
            if (i >= grob.allListpos1.Count)
            {
                i = grob.allListpos1.Count - 1;
            }
            GameRunOption.Vec3List tempV3List = grob.allListpos1[i];
            grob.pos1.transform.localPosition = new Vector3(tempV3List.listPos[0].x + 3 - BetterMainBase.s_fBattleStartPos, tempV3List.listPos[0].y, tempV3List.listPos[0].z);
            grob.pos2.transform.localPosition = new Vector3(tempV3List.listPos[1].x + 3 - BetterMainBase.s_fBattleStartPos, tempV3List.listPos[1].y, tempV3List.listPos[1].z);
            grob.pos3.transform.localPosition = new Vector3(tempV3List.listPos[2].x + 3 - BetterMainBase.s_fBattleStartPos, tempV3List.listPos[2].y, tempV3List.listPos[2].z);
            grob.pos4.transform.localPosition = new Vector3(tempV3List.listPos[3].x + 3 - BetterMainBase.s_fBattleStartPos, tempV3List.listPos[3].y, tempV3List.listPos[3].z);
            grob.pos5.transform.localPosition = new Vector3(tempV3List.listPos[4].x + 3 - BetterMainBase.s_fBattleStartPos, tempV3List.listPos[4].y, tempV3List.listPos[4].z);
        }


        /// <summary>
        /// Finds the main 3D camera and parents it under the GameController-tagged object, so later
        /// placement is relative to the battle scene root.
        /// </summary>
        public void StartEnd()
        {
            Camera cma = StaticMethod.GetMain3DCamera();
            if (null != cma)
            {
                cm3d = cma.gameObject;
            }

            gamerun = GameObject.FindGameObjectWithTag("GameController");
            cm3d.transform.parent = gamerun.transform;

            CData_EctypeScene_Element myEctypeSceneDataElement = CData_EctypeScene.GetInstance().GetValue_ByID(Mgr.Prop.WorldMap.GetSceneID());
            // A value below 1 keeps the camera's position and only sets a fixed 24 degree pitch,
            // taking yaw and roll from the scene root. Otherwise m_3dcamera supplies an absolute
            // pose, with indices 0 to 2 as position and 3 to 5 as Euler angles.
            if (myEctypeSceneDataElement.m_StaticCamera < 1)
            {
                // 摄像机的旋转角度
                cm3d.transform.rotation = Quaternion.Euler(new Vector3(24, gamerun.transform.rotation.eulerAngles.y, gamerun.transform.rotation.eulerAngles.z));
                if (myEctypeSceneDataElement.m_MapStartPos == 2)
                {
                    // The same +10 x shift that AwakeEnd applies to the player slots, so the view
                    // follows them.
                    cm3d.transform.position = new Vector3(cm3d.transform.position.x + 10, cm3d.transform.position.y, cm3d.transform.position.z);
                }
            }
            else
            {
                cm3d.transform.position = new Vector3(myEctypeSceneDataElement.m_3dcamera[0], myEctypeSceneDataElement.m_3dcamera[1], myEctypeSceneDataElement.m_3dcamera[2]);
                cm3d.transform.rotation = Quaternion.Euler(new Vector3(myEctypeSceneDataElement.m_3dcamera[3], myEctypeSceneDataElement.m_3dcamera[4], myEctypeSceneDataElement.m_3dcamera[5]));
            }

            // The bitwise OR adds the monster layer while keeping every layer the camera already
            // renders.
            int monsterLayerMask = 1 << LayerMask.NameToLayer("monster");
            int mCameraMask = cm3d.camera.cullingMask;
            mCameraMask |= monsterLayerMask;

            cm3d.camera.cullingMask = mCameraMask;

            // For mirrored scenes, negates the shadow light's local yaw (30 becomes -30) so
            // shadows flip with the scene.
            if ( myEctypeSceneDataElement.m_EctypeMirror == 1 )
            {
                GameObject go = GameObject.Find("PlayerShadowLight");
                if (go)
                {
                    Quaternion q = go.transform.localRotation;
                    Vector3 vt = q.eulerAngles;
                    vt.y = vt.y * -1;
                    q.eulerAngles = vt;
                    go.transform.localRotation = q;
                }
            }

        }

        /// <summary>
        /// If the object already has RoleStates, this returns without adding anything, so
        /// components are never added twice. Otherwise it adds the team's AI plus role, attack,
        /// property and state components, then initialises the AI with this object's BetterMain.
        /// The result is true in both cases.
        /// </summary>
        protected bool bindScript2Character(GameObject acter, BaseUnitAIBase.TeamType team)
        {
            RoleStates rs = acter.GetComponent<RoleStates>();
            if (rs != null)
            {
                return true;
            }

            BaseUnitAI uaiComp = null;
            if (team == BaseUnitAIBase.TeamType.PlayerTeam)
            {
                uaiComp = acter.AddComponent<PlayerTeamAI>();
            }
            else
            {
                uaiComp = acter.AddComponent<EmenyTeamAI>();
            }

            acter.AddComponent<BaseRole>();
            acter.AddComponent<BaseAttack>();

            acter.AddComponent<HeroProperty>();
            acter.AddComponent<RoleStates>();

            if (uaiComp != null)
            {

                uaiComp.Init(GetComponent<BetterMain>());
            }

            return true;
        }

        // 初始化角色
        public GameObject SetPlayerSt(string name, Vector3 pos, string rolese, int index, int frontNum, int player_pos, string gunsound)
        {
            // The object is created at pos with no mesh; changeUnit is called with the name,
            // presumably to load the unit's content.
            GameObject acter = new GameObject(name);
            acter.transform.position = pos;

            bindScript2Character(acter, BaseUnitAIBase.TeamType.PlayerTeam);

            BaseUnitAI pta = acter.GetComponent<BaseUnitAI>();
            pta.baseRs = acter.GetComponent<RoleStates>();
            pta.baseRs.isplayer = true;
            if (pta != null)
            {
                pta.changeUnit(name, 1);
                if (!string.IsNullOrEmpty(rolese))
                {
                    // Splits the ';'-separated list and picks one entry at random; Random.Range
                    // with ints excludes the upper bound, so the index is 0 to Length-1. A single
                    // entry is used directly.
                    string[] rses = rolese.Split(';');
                    if (rses.Length > 1)
                    {
                        int idex = Mathf.FloorToInt(UnityEngine.Random.Range(0, rses.Length));
                        pta.role_se = rses[idex];
                    }
                    else if (rses.Length > 0)
                    {
                        pta.role_se = rses[0];
                    }
                }

                if (!string.IsNullOrEmpty(gunsound))
                {
                    string[] gunses = gunsound.Split(';');
                    if (gunses.Length > 1)
                    {
                        int idex = Mathf.FloorToInt(UnityEngine.Random.Range(0, gunses.Length));
                        pta.rolegunsound = gunses[idex];
                    }
                    else if (gunses.Length > 0)
                    {
                        pta.rolegunsound = gunses[0];
                    }
                }
                // Runs even when the input strings were empty, so the current role_se and
                // rolegunsound values still pass through AdjustSoundResName.
                pta.role_se = StaticMethod.AdjustSoundResName(pta.role_se);
                pta.rolegunsound = StaticMethod.AdjustSoundResName(pta.rolegunsound);
                pta.player_pos = player_pos;
                // Stored as 1-based, e.g. index 0 becomes slot 1.
                pta.posNum = index + 1;
                pta.UnitName = name;
                pta.isFightSt = true;
                pta.switch2IdleAction();
            }

            // Players stay hidden until StartFinght activates them.
            acter.SetActive(false);
            return acter;
        }

        // 初始化 怪物
        public GameObject SetMonsterSt(string name, Vector3 pos, int offt, int frontNum, float office_sce, int posindex)
        {
            // Unlike SetPlayerSt, this does not deactivate the monster.
            GameObject acter = new GameObject(name);
            acter.transform.position = pos;
            bindScript2Character(acter, BaseUnitAIBase.TeamType.EmenyTeam);
            BaseUnitAI emta = acter.GetComponent<BaseUnitAI>();
            if (emta != null)
            {
                emta.UnitName = name;
                emta.changeUnit(name, 1);
                emta.player_pos = posindex;
                emta.switch2IdleAction();
            }

            return acter;
        }

        /// <summary>
        /// Copies the hero's close-up camera position, rotation and background from the hero table
        /// into the unit's AI.
        /// </summary>
        public void SetPlayerMid(int nHeroId, GameObject player)
        {
            CData_Hero_Element currCR = CData_Hero.GetInstance().GetValue_ByID(nHeroId);

            BaseUnitAIBase baseuai = player.GetComponent<BaseUnitAIBase>();
            baseuai.closeCameraPX = currCR.m_CloseCameraPX;
            baseuai.closeCameraPY = currCR.m_CloseCameraPY;
            baseuai.closeCameraPZ = currCR.m_CloseCameraPZ;
            baseuai.closeCameraRX = currCR.m_CloseCameraRX;
            baseuai.closeCameraRY = currCR.m_CloseCameraRY;
            baseuai.closeCameraRZ = currCR.m_CloseCameraRZ;
            baseuai.cameraBk = currCR.m_CloseCameraBG.ToString();
        }


        /// <summary>
        /// Maps "0" to an empty string and passes any other value through.
        /// </summary>
        public string CheckAmini(string animi)
        {
            string aniStr;
            if (animi == "0")
            {
                aniStr = "";
            }
            else
            {
                aniStr = animi;
            }

            return aniStr;
        }


        /// <summary>
        /// Returns the default pair when items is null or its first entry is "0" or empty;
        /// otherwise it returns the same array it was given. A non-null array needs at least one
        /// element.
        /// </summary>
        public string[] CheckBullet(string[] items = null)
        {
            if (items == null)
            {
                return new string[] { "Bullet_attack_aoe", "" };
            }
            else
            {
                string val = items[0];
                if (val == "0" || val == "")
                {
                    return new string[] { "Bullet_attack_aoe", "" };
                }
                else
                {
                    return items;
                }
            }
        }

        /// <summary>
        /// Turns 0 into 1, so 0 yields 1 and 1.5 stays 1.5.
        /// </summary>
        public float CheckSpeed(float speed)
        {
            float retNum;
            if (speed == 0)
            {
                retNum = 1;
            }
            else
            {
                retNum = speed;
            }

            return retNum;
        }

        /// <summary>
        /// Counts the entries whose MonsterPose is "1". Every dictionary must contain that key, or
        /// the indexer throws KeyNotFoundException.
        /// </summary>
        public int GetFrontPosM(List<Dictionary<string, string>> m_HeroAttribute)
        {
            int frontNum = 0;
            for (int j = 0; j < m_HeroAttribute.Count; j++)
            {
                if (m_HeroAttribute[j]["MonsterPose"] == "1")
                {
                    frontNum++;
                }
            }

            return frontNum;
        }


        // 开始战斗
        public void StartFinght(List<BaseUnitAI> playerlist, List<EmenyTeams> em1, List<EmenyTeams> em2, GameObject linzhu)
        {
            // Null units and units with missing objects are skipped, so gaps in the lists are
            // allowed.
            foreach (BaseUnitAI player in playerlist)
            {
                if (null != player && player.gameObject != null) player.gameObject.SetActive(true);
            }

            foreach (EmenyTeams emts in em1)
            {
                foreach (BaseUnitAI emen in emts.emenyList)
                {
                    if (null != emen && emen.gameObject != null) emen.gameObject.SetActive(true);
                }
            }

            foreach (EmenyTeams emts in em2)
            {
                foreach (BaseUnitAI emen in emts.emenyList)
                {
                    if (null != emen && emen.gameObject != null) emen.gameObject.SetActive(true);
                }
            }

            // 领主
            if (linzhu != null)
            {
                linzhu.SetActive(true);
            }
        }

        public void load_end()
        {
            if (amini != null)
            {
                amini.Play("fight_loading_end");
            }
        }

        /// <summary>
        /// Seeks the legacy "loading" clip to curredpos and plays it, but only while the bar's x
        /// scale is at or below curredpos. The Animation component is read from the object that
        /// holds the Animator.
        /// </summary>
        public void playFalm(float curredpos)
        {
            if (amini == null)
            {
                return;
            }
            if (getXsal() <= curredpos)
            {
                amini.gameObject.GetComponent<Animation>()["loading"].time = curredpos;
                amini.gameObject.GetComponent<Animation>().Play("loading");
            }
        }

        public void playStopFalm()
        {
            if (amini == null)
            {
                return;
            }
            amini.gameObject.GetComponent<Animation>().Stop("loading");
        }


        /// <summary>
        /// The bar's current x scale, which playFalm compares with the requested position.
        /// </summary>
        public float getXsal()
        {
            return backgpourdbar.transform.localScale.x;
        }
    }
}
