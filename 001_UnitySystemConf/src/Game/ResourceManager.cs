/*
 * Singleton that turns game configuration (heroes, skills, effects, monsters, guns, story lines)
 * into asset load requests for UFResource, and tracks how many requests are still outstanding.
 * Most preload paths do not queue loads directly. They walk skill and effect configuration and
 * collect asset names into two deduplicated lists via AddLoadResName, and
 * ReqLoadGameObject_ChangeMap then hands every collected name to AddArtPrefab and clears the
 * lists. Each AddArtPrefab call raises m_CurrentAllTaskCount, which LoadComplete and LoadFail
 * lower again, so ChangemapReloadResourceReady turns true once every queued load has reported
 * back. Effect dependency bundles recorded by OnABDependComplete are unloaded when that count
 * returns to zero, and Release resets the counters only when nothing is pending.
 */
using System;
using System.Collections.Generic;

using ResMgr.Resource;
using UnitySystemConf;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Single shared instance reached through Instance. All counters and name lists below are
    /// shared by every caller, so preloads for one screen or battle accumulate into the same
    /// pending-task count.
    /// </summary>
    sealed class ResourceManager
    {
        /// <summary>
        /// Created once by the static field initializer and returned unchanged by Instance.
        /// </summary>
        private static readonly ResourceManager m_Instance = new ResourceManager();

        /// <summary>
        /// Counts every AddArtPrefab call since the last reset. Unlike m_CurrentAllTaskCount it is
        /// never decremented here, and Release sets it back to 0 only when no task is pending.
        /// </summary>
        public int LoadCount = 0;
        /// <summary>
        /// Incremented by AddArtPrefab and decremented by LoadComplete and LoadFail. Reaching
        /// exactly 0 in either of those triggers the dependency unload.
        /// </summary>
        public int m_CurrentAllTaskCount = 0;//每个界面或战斗逻辑里当前需要加载的任务总数
        /// <summary>
        /// Reset to 0 whenever a load finishes or fails, and when a map-change preload starts.
        /// </summary>
        private float m_fLoadAcc = 0;

        /// <summary>
        /// Level-scoped asset names collected by AddLoadResName during a map-change preload. They
        /// are flushed into AddArtPrefab at the end of ReqLoadGameObject_ChangeMap.
        /// </summary>
        List<string> m_LoadResNameList = new List<string>();
        /// <summary>
        /// Persist-scoped counterpart of m_LoadResNameList. A name lives in at most one of the two
        /// lists because AddLoadResName checks both before adding.
        /// </summary>
        List<string> m_PersistantLoadResNameList = new List<string>();
        /// <summary>
        /// Names of loaded effect dependency bundles, each stored once with the depend_ prefix, so
        /// they match the names OnABDependencies queues.
        /// </summary>
        List<string> m_EffDependList = new List<string>();
        /// <summary>
        /// Names of hero prefabs queued as persistent, used to unload those that drop out of the
        /// battle roster. UpdateHerosCached replaces this list object outright.
        /// </summary>
        List<string> heroCached = new List<string>(); 
        /// <summary>
        /// Unit name of the current main hero. It starts empty, so the first UpdateMainHero call
        /// with a non-empty name always sees a change.
        /// </summary>
        string mainHeroName = "";

       


        /// <summary>
        /// True when nothing queued through AddArtPrefab is still outstanding. The &lt;= test also
        /// treats a count pushed below zero by extra completions as ready.
        /// </summary>
        public bool ChangemapReloadResourceReady()//切地图时判断是否创建实体的条件
        {
            if (m_CurrentAllTaskCount <= 0)
                return true;
            return false;
        }

        public static ResourceManager Instance
        {
            get
            {
                return m_Instance;
            }
        }

        /// <summary>
        /// One-shot guards. The fight guard applies only on machines below the high-performance
        /// level; the UI guard applies always.
        /// </summary>
        bool bInitPreResFight = false;
        bool bInitPreResUI = false;

        /// <summary>
        /// Queues every ResData.preUIRes entry as a persistent load once per process. Later calls
        /// return immediately because bInitPreResUI is never cleared here.
        /// </summary>
        public void InitPreLoadUIRes()
        {
            if (bInitPreResUI)
                return;

            bInitPreResUI = true;

            // bAutoDestory true and bDepend false are passed explicitly. AddArtPrefab forwards
            // bAutoDestory to ResourceLoadTask.ParseData, so each entry still adds one pending
            // task.
            for (int i = 0; i < ResData.preUIRes.Count; i++)
                ResourceManager.Instance.AddArtPrefab(ResData.preUIRes[i], UFResUseType.UFResUseType_Persist, null, null, true, false);   // 预加载常驻脚本
        }

        /// <summary>
        /// Swaps the persistent main-hero prefab when Data_HeroProperty.MainHeroName differs from
        /// the cached name. The old name is unloaded and dropped from heroCached; the new one is
        /// recorded and queued. An unchanged name does nothing and adds no task.
        /// </summary>
        public void UpdateMainHero()
        {
            string newmain = Data_HeroProperty.MainHeroName;
            if (mainHeroName != newmain)
            {
                // The unload must run before mainHeroName is overwritten, since the field is the
                // only record of the old name.
                ResMgr.Resource.UFResource.UnLoadPersistantRes(mainHeroName);
                // The IndexOf test is only a membership check; Remove then takes out the first
                // matching entry.
                if (heroCached.IndexOf(mainHeroName) != -1)
                    heroCached.Remove(mainHeroName);

                mainHeroName = newmain;
                // Recorded in heroCached so UpdateHerosCached can unload it later if the main hero
                // is absent from the next roster.
                heroCached.Add(mainHeroName);
                this.AddArtPrefab(mainHeroName, UFResUseType.UFResUseType_Persist, null, null, true, false); 
            }
        }

       
        /// <summary>
        /// Queues fight assets meant to stay loaded: effect names returned by the global Lua
        /// function LuaLineEffects, each ResData.preFightRes entry, and gun skills. On
        /// high-performance machines the guard is bypassed, so every call queues everything again
        /// and raises the task count each time.
        /// </summary>
        public void InitPreLoadFightRes()
        {
            if ((PreformanceStrategy.Instance.memoryPreformanceLv != ePreformanceLv.forHighPerformanceMachine) && bInitPreResFight)
                return;

            bInitPreResFight = true;

            // The Lua step is skipped when getLuaGameMain yields a value that tests false; the
            // table and gun preloads still run.
            LuaGameMain luaGameMain = GameAllEx.getLuaGameMain();
            if(luaGameMain)
            {
                object[] ret = luaGameMain.ExcuGlobalLuaFunc("LuaLineEffects");
                // A null result queues nothing. Each returned element is converted with ToString
                // and trimmed, and blank names are skipped, so " fx " becomes "fx" while "  " is
                // dropped.
                if (ret != null)
                {
                    string name;
                    foreach (object it in ret)
                    {
                        name = it.ToString();
                        name = name.Trim();
                        if (!string.IsNullOrEmpty(name))
                        {
                            this.AddArtPrefab(name, UFResUseType.UFResUseType_Persist, null, null);
                        }
                    }
                }
            }
             
            
            
            for (int i = 0; i < ResData.preFightRes.Count; i++)
                ResourceManager.Instance.AddArtPrefab(ResData.preFightRes[i], UFResUseType.UFResUseType_Persist, null, null);


            // ReqLoadGameObject_ChangeMap also calls PreloadGunSkill right after this method. On
            // high-performance machines the gun models are therefore queued twice per map change.
            PreloadGunSkill();
           
        }

        /// <summary>
        /// Queues every ResData.mapList entry with Level scope. There is no one-time guard, so each
        /// call adds mapList.Count pending tasks.
        /// </summary>
        public void LoadMapLoadRes()
        {
            for (int i = 0; i < ResData.mapList.Count; i++)
                ResourceManager.Instance.AddArtPrefab(ResData.mapList[i], UFResUseType.UFResUseType_Level, null, null);   // 地图
        }


        /// <summary>
        /// Music is fetched through UFResource directly rather than AddArtPrefab, so it never
        /// changes m_CurrentAllTaskCount. The returned object is discarded; results reach the
        /// caller only through action or failback.
        /// </summary>
        public void LoadAudioAsset(string file, Action<UnityEngine.Object> action = null, Action<UnityEngine.Object> failback = null)
        {
            // The name "0" and the empty string mean no asset. If failback is given, it is invoked
            // synchronously with null before returning.
            if (file == "0" || file == "")
            {
                if (failback != null)
                    ResCallback(null, failback);
                return;
            }

            object obj = ResMgr.Resource.UFResource.GetResObj(UFResUseType.UFResUseType_Music, UFResourceObjectType.UFResourceObjectType_Extended, file, action, failback, true, true); 
        }

        /// <summary>
        /// Queues each effect dependency of file as depend_&lt;name&gt;, with EffDepend scope and
        /// bAutoDestory false, and returns how many were queued. A file with no dependency array
        /// returns 0, and so does an empty array. Each queued dependency adds one to
        /// m_CurrentAllTaskCount.
        /// </summary>
        public int OnABDependencies(string file, System.Action<UnityEngine.Object> action = null, System.Action<UnityEngine.Object> failback = null)
        {
            //没依赖资源就跳过
            string[] dependList = InitDependencies.Instance.GetEffDepends(file);
            if (dependList == null )
            {
                return 0;
            }


            for (int i = 0; i < dependList.Length; i++)
            {
                    // The depend_ prefix matches the key OnABDependComplete records, so
                    // OnRemoveABDependencies and Release later unload under the same name.
                    this.AddArtPrefab("depend_" + dependList[i], UFResUseType.UFResUseType_EffDepend, action, failback, false, true);
            }
            return dependList.Length;
        }

        /// <summary>
        /// Unloads every recorded dependency bundle via UnLoadEffDependArt but leaves
        /// m_EffDependList intact. A later Release therefore still finds the names and unloads the
        /// objects with UnLoadEffDependArtObj.
        /// </summary>
        void OnRemoveABDependencies()
        {
            for (int i = 0; i < m_EffDependList.Count; i++)
            {
                ResMgr.Resource.UFResource.UnLoadEffDependArt(m_EffDependList[i]);
            }
        }

        /// <summary>
        /// Records the prefixed dependency name once, so a dependency completing twice does not
        /// produce duplicate unload calls. go must be non-null because its name is read.
        /// </summary>
        public void OnABDependComplete(UnityEngine.Object go)
        {
            string cacheName = "depend_" + go.name;
            if( m_EffDependList.IndexOf(cacheName) == -1 )
                m_EffDependList.Add(cacheName);
        }

        /// <summary>
        /// Marks one queued task as done. Only the exact transition to 0 unloads dependency
        /// bundles. If the count was already 0 or below, it goes negative and nothing is unloaded.
        /// </summary>
        public void LoadComplete(UnityEngine.Object go)
        {
            m_fLoadAcc = 0;
            m_CurrentAllTaskCount--;
            if (m_CurrentAllTaskCount == 0)
            {
                OnRemoveABDependencies();
            }
        }

        /// <summary>
        /// A failed load decrements the same counter as a successful one, so a failure still lets
        /// ChangemapReloadResourceReady turn true. The argument is not inspected.
        /// </summary>
        public void LoadFail(object go)
        {
            m_fLoadAcc = 0;
            m_CurrentAllTaskCount--;
            if (m_CurrentAllTaskCount == 0)
            {
                OnRemoveABDependencies();
            }
        }

        /// <summary>
        /// Invokes action with go cast to UnityEngine.Object. A null action is ignored, and a null
        /// go is passed through as null.
        /// </summary>
        void ResCallback(object go, Action<UnityEngine.Object> action = null)
        {
            if (action == null)
                return;
            action((UnityEngine.Object)go);
        }

        /// <summary>
        /// Drops the collected names and asks UFResource to unload general art unconditionally. The
        /// dependency objects and both counters are reset only when no task is pending. While tasks
        /// are still in flight they stay as they are, so outstanding completions can still bring
        /// the count to 0.
        /// </summary>
        public void Release()
        {
            m_LoadResNameList.Clear();
            m_PersistantLoadResNameList.Clear();
            ResMgr.Resource.UFResource.UnLoadGeneralArt();

            if (m_CurrentAllTaskCount == 0)
            {
                for (int i = 0; i < m_EffDependList.Count; i++)
                {
                    ResMgr.Resource.UFResource.UnLoadEffDependArtObj(m_EffDependList[i]);
                }
                m_EffDependList.Clear();
                // Goes through Instance, which is this same object, so these writes reset this
                // manager's own counters.
                ResourceManager.Instance.LoadCount = 0;
                ResourceManager.Instance.m_CurrentAllTaskCount = 0;
            }
        }

        public void UnLoadPersistantRes(string name)
        {
            ResMgr.Resource.UFResource.UnLoadPersistantRes(name);
        }

        public void UnLoadGeneralArtRes(string name)
        {
            ResMgr.Resource.UFResource.UnLoadGeneralArtRes(name);
        }

        /// <summary>
        /// Queues persistent prefabs for each roster hero that has a config and is not dynamically
        /// loaded: its crane prefab, plus either the main-hero prefab via UpdateMainHero or the
        /// hero's unit prefab. Assets already in the persistent cache are not queued again. The
        /// names used this time become the new heroCached set.
        /// </summary>
        private void preLoadHeros()
        {
            string heroResName;
            List<string> useList = new List<string>();

            UnityEngine.Object heropres;
            List<SystemGlobal.stBattleHero> heroList = SystemGlobal.GetInstance().m_BattleHero;
            for (int i = 0; i < heroList.Count; i++)
            {
                // Dynamically loaded heroes are skipped entirely and kept out of useList, so a
                // prefab cached for them earlier gets unloaded by UpdateHerosCached.
                if (isHeroUseDynmicLoad(heroList[i].nHeroId, BaseUnitAIBase.TeamType.PlayerTeam))
                    continue;

                CData_Hero_Element cfgHeroEle = CData_Hero.GetInstance().GetValue_ByID(heroList[i].nHeroId);
                if (cfgHeroEle.GetError())
                    continue;

                // GetResourcePersistant passes bAutoLoad false, so this is only a cache probe; a
                // miss is what triggers the queued load.
                heropres = GetResourcePersistant(cfgHeroEle.m_CraneProfeb) as GameObject;
                if (heropres == null )
                   this.AddArtPrefab(cfgHeroEle.m_CraneProfeb, UFResUseType.UFResUseType_Persist, null, null);

                
                if( heroList[i].nHeroId == Data_HeroProperty.MainHeroID )
                {
                    UpdateMainHero();
                    heroResName = mainHeroName;
                }
                else
                {
                    // Non-main heroes are keyed by m_UnitName, the same name that is queued on a
                    // cache miss.
                    heroResName = cfgHeroEle.m_UnitName;
                    if(heroCached.IndexOf(heroResName) == -1)
                        heroCached.Add(heroResName);
                    heropres = GetResourcePersistant(heroResName) as GameObject;
                    if (heropres == null)
                        this.AddArtPrefab(cfgHeroEle.m_UnitName, UFResUseType.UFResUseType_Persist, null, null);
                }
                useList.Add(heroResName);
            }

            // Runs after the loop so that useList holds every hero kept for this battle.
            UpdateHerosCached(useList);
        }

        /// <summary>
        /// Unloads each cached persistent hero that is absent from useList, then adopts useList
        /// itself as the cache. Example: cached {A, B} and useList {B, C} unloads A and leaves {B,
        /// C}.
        /// </summary>
        private void UpdateHerosCached(List<string> useList)
        {
            for (int i = 0; i < heroCached.Count; i++)
            {
                if (useList.IndexOf(heroCached[i]) == -1)
                {
                    ResMgr.Resource.UFResource.UnLoadPersistantRes(heroCached[i]);
                }
            }
            // The old list is emptied before the field is pointed at useList, which the caller
            // does not touch again.
            heroCached.Clear();
            heroCached = useList;
        }

        /// <summary>
        /// preload gun and its skill
        /// </summary>
        private void PreloadGunSkill()
        {
            // For each gun entry, collects its skill and the chain of follow-up skills as Persist
            // names at level 1, then queues the gun model looked up by position. Skill names only
            // enter the lists and are queued when ReqLoadGameObject_ChangeMap flushes them; the
            // gun model is queued at once.
            List<GunInfo> gunData = GunSkillData.GetInstance().gunData;
            for (int i = 0; i < gunData.Count; ++i)
            {
                int skillid = (int)gunData[i].m_uiSkillID;
                LoadSkillResByID(skillid, 1, false, -1, UFResUseType.UFResUseType_Persist);

                CData_Skill_Element cfgSkillEle = CData_Skill.GetInstance().GetValue_BySkillID(skillid);
                // Follows m_SkillActive[0] from skill to skill until the config is missing, the
                // array is empty or the next ID is below 1. Example: 100 -> 101 -> 0 collects 100
                // (above the loop) and 101.
                while (!cfgSkillEle.GetError())
                {
                    int[] skillActives = cfgSkillEle.m_SkillActive;
                    if (skillActives.Length <= 0 || skillActives[0] < 1)
                        break;
                    LoadSkillResByID(skillActives[0], 1, false, -1, UFResUseType.UFResUseType_Persist);
                    cfgSkillEle = CData_Skill.GetInstance().GetValue_BySkillID(skillActives[0]);
                }

                
                // The gun ID is the entry's list position plus one (index 0 -> gun 1), so the
                // order of gunData decides which model is queued.
                CData_Gunskill_Element cfgGunEle = CData_Gunskill.GetInstance().GetValue_ByGunID(i + 1);
                if (!cfgGunEle.GetError())
                {
                    this.AddArtPrefab(cfgGunEle.m_GunModel, UFResUseType.UFResUseType_Persist, null, null);
                }
           }
        }

        /// <summary>
        /// return the cached resource, or queue it for loading when it is missing
        /// </summary>
        public UnityEngine.Object TryGetResObj(string szName, Action<UnityEngine.Object> action = null, Action<UnityEngine.Object> failback = null, bool bAutoDestory = true, bool bAutoLoad = true, UFResUseType resUseType = UFResUseType.UFResUseType_Level)
        {
            // With the performance switch on, any name that IsLoadUIEff rejects returns null at
            // once, with no lookup, no queued load and no callback.
            bool bLoad;
            if (PreformanceStrategy.Instance.bChangPreformance)
            {
                bLoad = IsLoadUIEff(szName);
                if (!bLoad)
                    return null;
            }

            // The persistent cache is consulted before the level cache, so a name present in both
            // returns the persistent object.
            UnityEngine.Object resObj = GetResourcePersistant(szName);
            if (resObj == null)
                resObj = GetResourceObj(szName);
                
            if (resObj == null)
            {
                // On a miss, only Persist and Level requests are queued, and both are queued with
                // Level scope. The Level path goes through AddTaskLoad, which passes action but
                // not failback. Any other use type queues nothing and returns null.
                if(bAutoLoad)
                {
                    if( resUseType == UFResUseType.UFResUseType_Persist )
                         this.AddArtPrefab(szName, UFResUseType.UFResUseType_Level, action, failback );
                    else if(resUseType == UFResUseType.UFResUseType_Level )
                        AddTaskLoad(szName, action );
                }
            }
            // A hit is passed through EffUtil.TryFilterNode and handed to action synchronously. On
            // a miss, action is only carried into the queued load.
            if(resObj != null)
            {
                EffUtil.TryFilterNode(resObj as UnityEngine.GameObject);
                if (action != null)
                    action(resObj);
            }
            return resObj;
        }

        /// <summary>
        /// Cache probe of the Persist prefab pool. With the default bAutoLoad false, a missing name
        /// yields null instead of starting a load.
        /// </summary>
        private UnityEngine.Object GetResourcePersistant(string szName, Action<UnityEngine.Object> callback = null, Action<UnityEngine.Object> failback = null, bool bAutoLoad = false, bool bAutoDestory = true)
        {
            object resObj = UFResource.GetResObj(UFResUseType.UFResUseType_Persist, UFResourceObjectType.UFResourceObjectType_Prefab, szName, callback, failback, bAutoDestory, bAutoLoad);
            return resObj as UnityEngine.Object;
        }

        /// <summary>
        /// Same cache probe against the Level prefab pool.
        /// </summary>
        private UnityEngine.Object GetResourceObj(string szName, Action<UnityEngine.Object> callback = null, Action<UnityEngine.Object> failback = null, bool bAutoLoad = false, bool bAutoDestory = true)
        {
            object resObj = UFResource.GetResObj(UFResUseType.UFResUseType_Level, UFResourceObjectType.UFResourceObjectType_Prefab, szName, callback, failback, bAutoDestory, bAutoLoad);
            return resObj as UnityEngine.Object;
        }


        /// <summary>
        /// Queues one art load (its effect dependencies first); it is counted in
        /// m_CurrentAllTaskCount until LoadComplete or LoadFail reports back.
        /// </summary>
        public void AddArtPrefab(string file, UFResUseType resUseType, Action<UnityEngine.Object> action = null, Action<UnityEngine.Object> failback = null, bool bAutoDestory = true, bool bDepend = false)
        {
            // Both counters rise before ParseData runs, so the pending count is already positive
            // if the loader reports back from within that call.
            LoadCount++;
            m_CurrentAllTaskCount++;
            ResourceLoadTask.ParseData(file, resUseType, action, failback, bAutoDestory);
        }

        /// <summary>
        /// Level-scoped shortcut used by TryGetResObj on a cache miss. failback is left null and
        /// bAutoDestory takes its default of true.
        /// </summary>
        public  void AddTaskLoad(string file, System.Action<UnityEngine.Object> action)
        {
            this.AddArtPrefab(file, UFResUseType.UFResUseType_Level, action );  // 在战斗还需要用时，最好把战斗用到的都预加载一遍
        }

        /// <summary>
        /// Builds the full preload for a map change. It covers hero, skill, pet and gun assets,
        /// then monsters for PVE or the opposing team for PVP, then story-line monsters and
        /// effects. Everything is collected into the name lists, which are flushed into
        /// AddArtPrefab and cleared at the end. ChangemapReloadResourceReady stays false until
        /// every task queued here has reported back.
        /// </summary>
        public void ReqLoadGameObject_ChangeMap()
        {
            m_fLoadAcc = 0;

            // Only high-performance machines redo the fight preload here; for them its own guard
            // lets it run on every call.
            if (PreformanceStrategy.Instance.memoryPreformanceLv == ePreformanceLv.forHighPerformanceMachine)
                InitPreLoadFightRes();
            // preLoadHeros queues persistent hero prefabs directly. PreloadGunSkill adds skill
            // names to the lists flushed below and queues gun models at once.
            preLoadHeros();
            PreloadGunSkill();

            #region   预加载将个技能的资源
            List<SystemGlobal.stBattleHero> heroList = SystemGlobal.GetInstance().m_BattleHero;
            for (int i = 0; i < heroList.Count; i++)
            {
                CData_Hero_Element cfgHeroEle = CData_Hero.GetInstance().GetValue_ByID(heroList[i].nHeroId);
                if (cfgHeroEle.GetError())
                    continue;

                // Main-hero skills are collected as Persist, all others as Level. resUseType is
                // set once per hero, so after a skill with m_SpellEffType 3 forces Level, the rest
                // of that hero's skills also stay Level.
                UFResUseType resUseType = (Data_HeroProperty.MainHeroID == cfgHeroEle.m_ID) ? UFResUseType.UFResUseType_Persist : UFResUseType.UFResUseType_Level;

                for (int j = 0; j < heroList[i].listSkil.Count; ++j)
                {
                    int nSkillID = heroList[i].listSkil[j].nSkillId;
                    CData_Skill_Element cfgSkillEle = CData_Skill.GetInstance().GetValue_BySkillID(nSkillID);
                    if( cfgSkillEle.GetError() )
                        continue;

                    // For dynamically loaded heroes, LoadSkillResByID still collects bullet and
                    // summon assets but skips every visual effect.
                    bool dynload = isHeroUseDynmicLoad(heroList[i].nHeroId, BaseUnitAIBase.TeamType.PlayerTeam);

                    if (cfgSkillEle.m_SpellEffType == 3)
                        resUseType = UFResUseType.UFResUseType_Level;

                    int skillLv = heroList[i].listSkil[j].nSkillLevel;
                    LoadSkillResByID(nSkillID , skillLv , false, -1, resUseType , dynload);
                    // Same follow-up chain walk as in PreloadGunSkill, using the parent skill's
                    // level for every linked skill.
                    while (true)
                    {
                        if (cfgSkillEle.GetError())
                            break;
                        int[] skillActives = cfgSkillEle.m_SkillActive;
                        if (skillActives.Length <= 0 || skillActives[0] < 1)
                            break;
                        LoadSkillResByID(skillActives[0], skillLv, false, -1, resUseType , dynload);
                        cfgSkillEle = CData_Skill.GetInstance().GetValue_BySkillID(skillActives[0]);
                    }

                    if( heroList[i].nHeroId == Data_HeroProperty.MainHeroID  )
                    {
                        // For the main hero, the second skill slot (j == 1) also pulls in the aura
                        // skill granted by the current pet, at the pet's level, when a pet is
                        // equipped.
                        if( j == 1)
                        {
                            if (StaticMethod.GetCurPetID() > 0)
                            {
                                // m_SummonInfo is indexed by the pet ID itself.
                                int nPetLv = LeadSummon.Instance().m_SummonInfo[(int)StaticMethod.GetCurPetID()].m_ucPetLevel;

                                CData_Pet_Element cfgPet = LeadSummon.Instance().Pet((int)StaticMethod.GetCurPetID());
                                if (!cfgPet.GetError())
                                {
                                    int addAuraSkill = cfgPet.m_AddHeroSkill;
                                    LoadSkillResByID(addAuraSkill, nPetLv, false, -1, resUseType, dynload);
                                }

                            }
                        }
                    }
                }
            }
            #endregion

            // PVE collects monsters from the map config. PVP instead collects the opposing team's
            // heroes, skills, pet aura and gun skill, plus the first configured monster.
            if (SystemGlobal.s_BattleType != BattleType.BaType_PVP)
            {
                #region   预加载怪物的资源
                // Each entry indexes a monster-group row. Its six monster slots use 0 for empty,
                // and backup IDs below 1 are skipped.
                int[] monsArr = Mgr.Prop.WorldMap.Config.m_MonsterCfg;
                for (int i = 0; i < monsArr.Length; ++i)
                {
                    CData_EctypeMonster_Element cfgMonstrEle = CData_EctypeMonster.GetInstance().GetValue_ByIndex(monsArr[i]);
                    List<int> trueMsList = new List<int>();
                    if (cfgMonstrEle.m_MonsterID1 != 0)
                        trueMsList.Add(cfgMonstrEle.m_MonsterID1);
                    if (cfgMonstrEle.m_MonsterID2 != 0)
                        trueMsList.Add(cfgMonstrEle.m_MonsterID2);
                    if (cfgMonstrEle.m_MonsterID3 != 0)
                        trueMsList.Add(cfgMonstrEle.m_MonsterID3);
                    if (cfgMonstrEle.m_MonsterID4 != 0)
                        trueMsList.Add(cfgMonstrEle.m_MonsterID4);
                    if (cfgMonstrEle.m_MonsterID5 != 0)
                        trueMsList.Add(cfgMonstrEle.m_MonsterID5);
                    if (cfgMonstrEle.m_MonsterID6 != 0)
                        trueMsList.Add(cfgMonstrEle.m_MonsterID6);
                    for (int j = 0; j < trueMsList.Count; ++j)
                        subLoadGameObject_ChangeMapMonster(trueMsList[j], UFResUseType.UFResUseType_Level);
                    if (cfgMonstrEle.m_BackUp != null && cfgMonstrEle.m_BackUp.Length > 0)
                    {
                        foreach (int id in cfgMonstrEle.m_BackUp)
                        {
                            if (id >= 1)
                                subLoadGameObject_ChangeMapMonster(id, UFResUseType.UFResUseType_Level);
                        }
                    }
                }
                //护送任务特殊逻辑
                if (Mgr.Prop.WorldMap.Config.m_EctypeID == 3)
                {
                    // These two fixed monster IDs are collected in addition to the configured
                    // groups, with the same Level scope.
                    subLoadGameObject_ChangeMapMonster(101, UFResUseType.UFResUseType_Level);
                    subLoadGameObject_ChangeMapMonster(102, UFResUseType.UFResUseType_Level);
                }
                #endregion
            }
            else
            {
                #region 带玩家

                // Multi-hero PVP reads a single competitor record; otherwise the record is looked
                // up by enemy rank. A rank missing from the dictionary leaves pvpItem null, which
                // skips the hero and gun preload.
                PoolHeroDataDB pvpItem = null;
                if (SystemGlobal.s_IsMorePvp)
                    pvpItem = CPVPEnter.Instance().m_CompetitorInfo_MoreHero;
                else if (CPVPEnter.Instance().m_CompetitorInfos.ContainsKey((int)SystemGlobal.s_PvpEnemyRank))
                    pvpItem = CPVPEnter.Instance().m_CompetitorInfos[(int)SystemGlobal.s_PvpEnemyRank];

                if (pvpItem != null)
                {
                    foreach (UnitySystemConf.SystemData.HeroKeyInfo itemHeroInfo in pvpItem.m_heroInfos.Values)
                    {
                        int nHeroID = itemHeroInfo.m_heroID;
                        // Hero IDs 1 and 2 count as player characters, the only ones that receive
                        // the pet aura skill below.
                        bool isPlayer = nHeroID == 1 || nHeroID == 2;

                        CData_Hero_Element cfgHeroEle = CData_Hero.GetInstance().GetValue_ByID(nHeroID);
                        if (cfgHeroEle.GetError())
                            continue;

                        // Enemies that are not dynamically loaded get their unit and crane prefabs
                        // collected. Dynamic ones still get skills, but without visual effects.
                        bool dynload = isHeroUseDynmicLoad(nHeroID, BaseUnitAIBase.TeamType.EmenyTeam);
                        if(!isHeroUseDynmicLoad(nHeroID, BaseUnitAIBase.TeamType.EmenyTeam))
                        {
                             AddLoadResName(cfgHeroEle.m_UnitName, UFResUseType.UFResUseType_Level);
                             AddLoadResName(cfgHeroEle.m_CraneProfeb, UFResUseType.UFResUseType_Level);
                        }
                        
                        // Picks a skill ID and level for each born-skill slot. Slot 0 is level 1.
                        // Slot 1 prefers the record's m_uiSkillID when it is 1 or more. Slot i (i
                        // >= 1) takes its level from m_heroSkills[i - 1] if present. A level below
                        // 1 becomes 1 for slot 1, while later slots fall back to m_NormalSkill[0]
                        // at level 1. Example: born {10, 20, 30}, m_heroSkills {3} and m_uiSkillID
                        // 0 give 10 at 1, 20 at 3, then the normal skill at 1.
                        for (int i = 0; i < cfgHeroEle.m_BornSkill.Length; i++)
                        {
                            int skillid = cfgHeroEle.m_BornSkill[i];
                            if (i == 1)
                            {
                                skillid = (int)itemHeroInfo.m_uiSkillID;
                                if (skillid < 1)
                                    skillid = cfgHeroEle.m_BornSkill[i];
                            }
                            int level = 0;
                            if (i == 0)
                            {
                                level = 1;
                            }
                            else
                            {
                                if (itemHeroInfo.m_heroSkills.Count > i - 1)
                                    level = itemHeroInfo.m_heroSkills[i - 1];
                            }

                            if (level < 1)
                            {
                                if (i == 1)
                                {
                                    level = 1;
                                }
                                else
                                {
                                    skillid = cfgHeroEle.m_NormalSkill[0];
                                    level = 1;
                                }
                            }

                            CData_Skill_Element cfgSkillEle = CData_Skill.GetInstance().GetValue_BySkillID(skillid);
                            if (cfgSkillEle.GetError())
                                continue;
                            LoadSkillResByID(skillid, level, false, -1, UFResUseType.UFResUseType_Level, dynload);

                            while (true)
                            {
                                if (cfgSkillEle.GetError())
                                    break;
                                int[] skillActives = cfgSkillEle.m_SkillActive;
                                if (skillActives.Length <= 0 || skillActives[0] < 1)
                                    break;
                                LoadSkillResByID(skillActives[0], level, false, -1, UFResUseType.UFResUseType_Level, dynload);
                                cfgSkillEle = CData_Skill.GetInstance().GetValue_BySkillID(skillActives[0]);
                            }

                            // The pet aura is looked up by pet ID and aura level and loaded at the
                            // pet's level. This happens only in slot 1 of a player hero, and only
                            // when the record has a pet.
                            if (isPlayer && pvpItem.m_ucPetID != 0 && i == 1)
                            {
                                CData_Pet_Element cfgPet = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(pvpItem.m_ucPetID, pvpItem.m_ucPetAuraLv);
                                if (!cfgPet.GetError())
                                {
                                    int addAuraSkill = cfgPet.m_AddHeroSkill;
                                    LoadSkillResByID(addAuraSkill, pvpItem.m_ucPetLv, false, -1, UFResUseType.UFResUseType_Level, dynload);
                                }
                            }
                        }
                    }

                    // The gun skill ID comes from the gun config and switches to the evolved skill
                    // once gunLv reaches m_EvolutionLv. Example: m_EvolutionLv 5 and gunLv 5 picks
                    // m_EvolutionKillID. A gun ID of 0 or a missing config leaves 0, which skips
                    // the skill.
                    int gunId = pvpItem.m_ucGunID;
                    int gunLv = pvpItem.m_ucGunLv;

                    int gunskillId = 0;
                    if (gunId > 0)
                    {
                        CData_Gunskill_Element cfgGunEle = CData_Gunskill.GetInstance().GetValue_ByGunID(gunId);
                        if (!cfgGunEle.GetError())
                        {
                            gunskillId = cfgGunEle.m_GunskillID;
                            if (gunLv >= cfgGunEle.m_EvolutionLv)
                                gunskillId = cfgGunEle.m_EvolutionKillID;
                        }
                    }

                    if (gunskillId > 0)
                    {
                        CData_Skill_Element cfgSkillEle = CData_Skill.GetInstance().GetValue_BySkillID(gunskillId);
                        if (!cfgSkillEle.GetError())
                        {
                            // Gun skills are passed dynLoad false, so their visual effects are
                            // always collected.
                            LoadSkillResByID(gunskillId, gunLv, false, -1, UFResUseType.UFResUseType_Level, false);
                            while (true)
                            {
                                if (cfgSkillEle.GetError())
                                    break;
                                int[] skillActives = cfgSkillEle.m_SkillActive;
                                if (skillActives.Length <= 0 || skillActives[0] < 1)
                                    break;
                                LoadSkillResByID(skillActives[0], gunLv, false, -1, UFResUseType.UFResUseType_Level, false);
                                cfgSkillEle = CData_Skill.GetInstance().GetValue_BySkillID(skillActives[0]);
                            }
                        }
                    }
                }

                #endregion 带玩家
                // Only the first monster entry is used in PVP, and only when it is positive. The
                // boom effect name is collected alongside it, as a Level name by default.
                int[] monsArr = Mgr.Prop.WorldMap.Config.m_MonsterCfg;
                if (monsArr != null && monsArr.Length > 0)
                {
                    int firstMonster = monsArr[0];
                    if (firstMonster > 0)
                    {
                        subLoadGameObject_ChangeMapMonster(firstMonster, UFResUseType.UFResUseType_Level);
                        //公会战需要加载boom特效
                        AddLoadResName("UnionBattle_EndBoom");
                    }
                }

            }

            #region 剧情上的怪
            //剧情沿路怪也要加载，否则出现时会有一瞬黑块
            foreach (KeyValuePair<int, CMonsterList> pair in CLuaFightStoryLine.GetInstance().GetMonsterList())
            {
                // Both lookups run before the error check. A story monster is skipped when either
                // its monster config or its model config is missing.
                CData_Monster_Element cfgMons = CData_Monster.GetInstance().GetValue_ByID(pair.Value.m_iMonsterID);
                CData_MonsterModle_Element cfgMonsterModelEle = CData_MonsterModle.GetInstance().GetValue_ByModleID(cfgMons.m_ModleID);
                if (cfgMons.GetError() || cfgMonsterModelEle.GetError())
                    continue;

                AddLoadResName(cfgMonsterModelEle.m_UnitName, UFResUseType.UFResUseType_Level);
            }
            // A second pass over the same story monsters collects the names of their timed
            // effects. These are not subject to the config checks above.
            foreach (KeyValuePair<int, CMonsterList> pair in CLuaFightStoryLine.GetInstance().GetMonsterList())
            {
                foreach (KeyValuePair<float, CEffect> item in pair.Value.GetEffect())
                {
                    AddLoadResName(item.Value.Name, UFResUseType.UFResUseType_Level);
                }
            }
            #endregion 

            // Persistent names are queued before level names. "0" is filtered here; empty strings
            // were already rejected by AddLoadResName.
            foreach (string resname in m_PersistantLoadResNameList)
            {
                if (resname == "0" || resname == "")
                    continue;
                this.AddArtPrefab(resname, UFResUseType.UFResUseType_Persist, null, null);
            }
            foreach (string resname in m_LoadResNameList)
            {
                if (resname == "0" || resname == "")
                    continue;
                this.AddArtPrefab(resname, UFResUseType.UFResUseType_Level, null, null);
            }
            //特殊处理  光圈
            {
                string showname = "common_guangquan";
                // Queues five ring effects with suffixes 1 to 5, common_guangquan1 through
                // common_guangquan5.
                for (int i = 0; i < 5; i++)
                {
                    ResourceManager.Instance.AddArtPrefab(showname + (i + 1), UFResUseType.UFResUseType_Level, null, null);
                }

                //连击特殊处理
                ResourceManager.Instance.AddArtPrefab(Combo.m_comboHurtEffect, UFResUseType.UFResUseType_Level, null, null);

                // Clearing only after both flushes lets the next map change start from empty
                // lists.
                m_PersistantLoadResNameList.Clear();
                m_LoadResNameList.Clear();
            }

        }

        /// <summary>
        /// Collects a monster's unit and crane prefabs, its normal skill at level 1, each extra
        /// skill and its follow-up chain at the monster's level, and its first foot effect, all as
        /// Level names. IDs below 1 and missing monster configs are ignored.
        /// </summary>
        private void subLoadGameObject_ChangeMapMonster(int monsid, UFResUseType resType = UFResUseType.UFResUseType_Level)
        {
            if (monsid < 1)
                return;

            CData_Monster_Element cfgMonstrEle = CData_Monster.GetInstance().GetValue_ByID(monsid);
            if (cfgMonstrEle.GetError())
            {
              
                return;
            }


            CData_MonsterModle_Element cfgMonsterModelEle = CData_MonsterModle.GetInstance().GetValue_ByModleID(cfgMonstrEle.m_ModleID);
            if (!cfgMonstrEle.GetError() && !cfgMonsterModelEle.GetError())
            {
                AddLoadResName(cfgMonsterModelEle.m_UnitName, UFResUseType.UFResUseType_Level);
                AddLoadResName(cfgMonsterModelEle.m_CraneProfeb, UFResUseType.UFResUseType_Level);
                // Monster skills pass isMonsSkill true. That keeps summon IDs from being offset by
                // level and exempts start effects from the performance filter.
                LoadSkillResByID(cfgMonstrEle.m_NormalSkill, 1, true, cfgMonstrEle.m_MonsterType, UFResUseType.UFResUseType_Level );

                for (int j = 0; j < cfgMonstrEle.m_Skill.Length; ++j)
                {
                    CData_Skill_Element cfgSkillEle = CData_Skill.GetInstance().GetValue_BySkillID(cfgMonstrEle.m_Skill[j]);
                    if (cfgSkillEle.GetError())
                        continue;

                    LoadSkillResByID(cfgMonstrEle.m_Skill[j], cfgMonstrEle.m_Level, true, cfgMonstrEle.m_MonsterType, UFResUseType.UFResUseType_Level );
                    while (true)
                    {
                        int[] skillActives = cfgSkillEle.m_SkillActive;
                        if (skillActives.Length <= 0 || skillActives[0] < 1)
                            break;
                        LoadSkillResByID(skillActives[0], cfgMonstrEle.m_Level, true, cfgMonstrEle.m_MonsterType, UFResUseType.UFResUseType_Level );
                        cfgSkillEle = CData_Skill.GetInstance().GetValue_BySkillID(skillActives[0]);
                        if (cfgSkillEle.GetError())
                            break;
                    }
                }
                // Only the first foot effect is used, and "0" means none.
                if(cfgMonsterModelEle.m_FootEffect != null && cfgMonsterModelEle.m_FootEffect.Length > 0 && cfgMonsterModelEle.m_FootEffect[0] != "0" )
                    AddLoadResName(cfgMonsterModelEle.m_FootEffect[0], UFResUseType.UFResUseType_Level );
            }
        }

        /// <summary>
        /// Collects the first-column name of each hit effect and keep effect. Layered keep effects
        /// (m_LayerEff 1 or more) are collected once per stack level with a numeric suffix: "burn"
        /// with m_OverMax 3 gives burn1, burn2 and burn3. When m_OperEnum is 14, m_Value0 is
        /// treated as another effect ID and collected recursively.
        /// </summary>
        void loadEffectResByID(int effid, bool isMonsSkill = false, int monsterType = -1, UFResUseType resType = UFResUseType.UFResUseType_Level )
        {
            if (effid < 1)
                return;

            CData_effect_Element cfgEffEle = CData_effect.GetInstance().GetValue_ByEffectID(effid);
            if (cfgEffEle.GetError())
            {
                return;
            }

            string effname;
            for (int j = 0; j < cfgEffEle.m_HitEff.Length; ++j)
            {
                effname = cfgEffEle.m_HitEff[j][0];
                if (ComFunc.isStringValued(effname))
                    AddLoadResName(effname, resType);
            }
            for (int j = 0; j < cfgEffEle.m_KeepEff.Length; ++j)
            {
                effname = cfgEffEle.m_KeepEff[j][0];
                if (ComFunc.isStringValued(effname))
                {
                    if (cfgEffEle.m_LayerEff < 1)
                    {
                        AddLoadResName(effname, resType);
                    }
                    else
                    {
                        // The counter runs from 1 to m_OverMax inclusive, so an m_OverMax of 0
                        // collects nothing for this entry.
                        for (byte i = 1; i <= cfgEffEle.m_OverMax; ++i)
                        {
                            string effnameMax = effname + i.ToString();
                            AddLoadResName(effnameMax, resType);
                        }
                    }
                }
            }

            if (cfgEffEle.m_OperEnum == 14)
                loadEffectResByID((int)cfgEffEle.m_Value0, isMonsSkill, monsterType, resType);
        }

        /// <summary>
        /// Mirror of loadEffectResByID that releases instead of collecting. For each name it
        /// returns pooled instances through EffectsPool.FreeEffect when the entry has a second
        /// column, then unloads the general art. The second column is parsed as a float with the
        /// invariant culture, so "1.5" reads as 1.5 on any locale.
        /// </summary>
        void unloadEffectResByID(int effid, UFResUseType resType = UFResUseType.UFResUseType_Level )
        {
            if (effid < 1)
                return;
            CData_effect_Element cfgEffEle = CData_effect.GetInstance().GetValue_ByEffectID(effid);
            if (cfgEffEle.GetError())
            {
                return;
            }
            string effname;
            for (int j = 0; j < cfgEffEle.m_HitEff.Length; ++j)
            {

                effname = cfgEffEle.m_HitEff[j][0];
                if (ComFunc.isStringValued(effname))
                {
                    if (cfgEffEle.m_HitEff[j].Length >= 2)
                        EffectsPool.FreeEffect(cfgEffEle.m_HitEff[j][0], float.Parse(cfgEffEle.m_HitEff[j][1], System.Globalization.CultureInfo.InvariantCulture));
                    UnLoadGeneralArtRes(effname);
                }
            }
            for (int j = 0; j < cfgEffEle.m_KeepEff.Length; ++j)
            {
                effname = cfgEffEle.m_KeepEff[j][0];
                if (ComFunc.isStringValued(effname))
                {
                    if (cfgEffEle.m_LayerEff < 1)
                    {
                        if (cfgEffEle.m_KeepEff[j].Length >= 2)
                            EffectsPool.FreeEffect(cfgEffEle.m_KeepEff[j][0], float.Parse(cfgEffEle.m_KeepEff[j][1], System.Globalization.CultureInfo.InvariantCulture));
                        UnLoadGeneralArtRes(effname);
                    }
                    else
                    {
                        // Each suffixed variant is freed and unloaded under the same suffixed name
                        // that loadEffectResByID collected.
                        for (byte i = 1; i <= cfgEffEle.m_OverMax; ++i)
                        {
                            string effnameMax = effname + i.ToString();
                            if (cfgEffEle.m_KeepEff[j].Length >= 2)
                                EffectsPool.FreeEffect(effnameMax, float.Parse(cfgEffEle.m_KeepEff[j][1], System.Globalization.CultureInfo.InvariantCulture));
                            UnLoadGeneralArtRes(effnameMax);
                        }
                    }
                }
            }

            // Follows the same m_OperEnum 14 link as the loader, so chained effects are released
            // too.
            if (cfgEffEle.m_OperEnum == 14)
                unloadEffectResByID((int)cfgEffEle.m_Value0, resType);
        }

        /// <summary>
        /// Returns false only when the custom performance level is below 2 and the name contains
        /// _bg. Every other name is allowed, including _bg names on level 2 and above.
        /// </summary>
        bool bPreformanceUSkillBgEffLoad(string effName)//	必杀技 buff  large 加载 2
        {
            if ((int)PreformanceStrategy.Instance.customPreformanceLv < 2 && effName.Contains("_bg"))
                return false;
            return true;
        }

        //功能：根据资源名字判断是否可以加载
        bool FilterLoadByPreformance(ePreformanceLv preformanceLv)
        {
            // Compares numeric levels: an asset is allowed only when the given level is below the
            // custom level. Example: a custom level of 3 allows rule levels up to 2 and rejects 3
            // or higher.
            if ((int)preformanceLv >= (int)PreformanceStrategy.Instance.customPreformanceLv)//根据自定义的档次
                return false;
            return true;
        }

        //功能：UI特效的资源加载
        public bool IsLoadUIEff(string name)
        {
            // null and empty names are rejected. Names without a CData_UIEffRemove row are always
            // allowed. Listed names go through FilterLoadByPreformance, with m_RemoveRule as the
            // level.
            if (name == "" || name == null)
                return false;

            CData_UIEffRemove_Element element = null;
            Dictionary<string, CData_UIEffRemove_Element> values = CData_UIEffRemove.GetInstance().GetAll();
            values.TryGetValue(name, out element);
            if(element == null)
            {
                return true;
            }

            bool ok = FilterLoadByPreformance((ePreformanceLv)element.m_RemoveRule);

            return ok;
        }

        public bool FilterGameObject(GameObject go, string name = "")
        {
            // Does nothing and returns false when effect filtering is off or go is null. Otherwise
            // go is activated or deactivated to match the result.
            if (!EffUtil.m_bFilterEff || go == null)
                return false;

            // Instantiated objects carry a (Clone) suffix, which is stripped so the name matches
            // the config key.
            if (name == "")
                name = go.name.Replace("(Clone)", "");

            bool ok = IsLoadUIEff(name);
            go.SetActive(ok);
            return ok;
        }

        void AddLoadResName(string file, UFResUseType resType = UFResUseType.UFResUseType_Level)
        {
            // Adds a name to one of the two pending lists. A name already in either list is
            // ignored, so a name first collected as Level stays Level even if later requested as
            // Persist. Use types other than Persist and Level are dropped.
            if (file == "")
                return;

            if (m_LoadResNameList.Contains(file) || m_PersistantLoadResNameList.Contains(file))
                return;

            if (resType == UFResUseType.UFResUseType_Persist )
                m_PersistantLoadResNameList.Add(file);
            else if( resType == UFResUseType.UFResUseType_Level )
                m_LoadResNameList.Add(file);
        }

        /// <summary>
        /// Collects every asset a skill needs into the pending lists: bullets, the summoned
        /// monster, then start, loop, attack, loop-attack, bind-target and summon-position effects,
        /// and finally the three linked effect IDs. IDs below 1 and missing configs are ignored.
        /// </summary>
        private void LoadSkillResByID(int nSkillID, int lv = 1, bool isMonsSkill = false, int monsterType = -1 , UFResUseType resType = UFResUseType.UFResUseType_Level , bool dynLoad = false)
        {
            if (nSkillID < 1)
                return;

            CData_Skill_Element cfgSkillEle = CData_Skill.GetInstance().GetValue_BySkillID(nSkillID);
            if (cfgSkillEle.GetError())
                return;
            bool bDontPreformanceLoad;
            string effname = "";
            string[][] ftStartEffect = cfgSkillEle.m_SkillStartEffect;
            for (int j = 0; j < cfgSkillEle.m_Bullet.Length; ++j)
            {
                effname = cfgSkillEle.m_Bullet[j][0];
                AddLoadResName(effname, resType);
               
            }

            // For hero skills, the summoned monster ID is offset by the skill level minus one,
            // falling back to the base ID if that row does not exist. Example: m_SummonSkill 500
            // at level 3 tries 502, then 500.
            if (cfgSkillEle.m_SummonSkill > 0)
            {
                int monsid = cfgSkillEle.m_SummonSkill;
                if (monsid > 0
                    && !isMonsSkill)//玩家英雄， 非怪物
                {
                    monsid += (lv - 1);//召的怪的级别是 英雄级别
                    CData_Monster_Element cfgMonster = CData_Monster.GetInstance().GetValue_ByID(monsid);
                    if (cfgMonster.GetError())
                        monsid = cfgSkillEle.m_SummonSkill;
                }
                // Summoned monsters always go to the Level list and have their own skills
                // collected as monster skills.
                subLoadGameObject_ChangeMapMonster(monsid , UFResUseType.UFResUseType_Level);
            }

            // Dynamic loading keeps bullets and summons but stops before every visual effect.
            if (dynLoad)
                return;

            // Only hero skills are filtered by bPreformanceUSkillBgEffLoad; monster start effects
            // are always collected.
            for (int j = 0; j < ftStartEffect.Length; ++j)
            {
                effname = ftStartEffect[j][0];
                if (!isMonsSkill)
                {
                    bDontPreformanceLoad = bPreformanceUSkillBgEffLoad(effname);
                    if (!bDontPreformanceLoad)
                    {
                        ILog.Debug("No permission to load:" + effname);
                        continue;
                    }
                }
                
                AddLoadResName(effname, resType);
            }
            for (int j = 0; j < cfgSkillEle.m_SkillLoopEffect.Length; ++j)
            {
                effname = cfgSkillEle.m_SkillLoopEffect[j][0];
                AddLoadResName(effname, resType);
            }
            string[][] ftEffect = cfgSkillEle.m_SkillAttackEffect;
            for (int j = 0; j < ftEffect.Length; ++j)
            {
                effname = ftEffect[j][0];
                AddLoadResName(effname, resType);
            }
            for (int j = 0; j < cfgSkillEle.m_SkillLoopAttackEffect.Length; ++j)
            {
                effname = cfgSkillEle.m_SkillLoopAttackEffect[j][0];
                AddLoadResName(effname, resType);
            }
            string[][] ftBindEffect = cfgSkillEle.m_BindTargetEffect;
            for (int j = 0; j < ftBindEffect.Length; ++j)
            {
                effname = ftBindEffect[j][0];
                AddLoadResName(effname, resType);
            }

            for (int j = 0; j < cfgSkillEle.m_SummonPosEffect.Length; ++j)
            {
                 effname = cfgSkillEle.m_SummonPosEffect[j][0];
                 AddLoadResName(effname, resType);
            }

            // Linked effect IDs of 0 or below are ignored inside loadEffectResByID.
            loadEffectResByID(cfgSkillEle.m_EffectID1, isMonsSkill, monsterType, resType);
            loadEffectResByID(cfgSkillEle.m_EffectID2, isMonsSkill, monsterType, resType);
            loadEffectResByID(cfgSkillEle.m_EffectID3, isMonsSkill, monsterType, resType);
        }

        /// <summary>
        /// Releases a skill's visual effects with the same free-then-unload pattern as
        /// unloadEffectResByID, using the second column as the float passed to FreeEffect. A
        /// missing skill config returns early.
        /// </summary>
        public void unLoadSkillResByID(int skillid)
        {
            UFResUseType resType = UFResUseType.UFResUseType_Level;
            CData_Skill_Element cfgSkillEle = CData_Skill.GetInstance().GetValue_BySkillID(skillid);
            if (cfgSkillEle.GetError())
                return;

            string[][] ftStartEffect = cfgSkillEle.m_SkillStartEffect;
            for (int j = 0; j < ftStartEffect.Length; ++j)
            {
                if (ftStartEffect[j].Length >= 2)
                    EffectsPool.FreeEffect(ftStartEffect[j][0], float.Parse(ftStartEffect[j][1], System.Globalization.CultureInfo.InvariantCulture));
                UnLoadGeneralArtRes(ftStartEffect[j][0]);
            }
            for (int j = 0; j < cfgSkillEle.m_SkillLoopEffect.Length; ++j)
            {
                if (cfgSkillEle.m_SkillLoopEffect[j].Length >= 2)
                    EffectsPool.FreeEffect(cfgSkillEle.m_SkillLoopEffect[j][0], float.Parse(cfgSkillEle.m_SkillLoopEffect[j][1], System.Globalization.CultureInfo.InvariantCulture));
                UnLoadGeneralArtRes(cfgSkillEle.m_SkillLoopEffect[j][0]);
            }
            string[][] ftEffect = cfgSkillEle.m_SkillAttackEffect;
            for (int j = 0; j < ftEffect.Length; ++j)
            {
                if (ftEffect[j].Length >= 2)
                    EffectsPool.FreeEffect(ftEffect[j][0], float.Parse(ftEffect[j][1], System.Globalization.CultureInfo.InvariantCulture));
                UnLoadGeneralArtRes(ftEffect[j][0]);
            }
            for (int j = 0; j < cfgSkillEle.m_SkillLoopAttackEffect.Length; ++j)
            {
                if (cfgSkillEle.m_SkillLoopAttackEffect[j].Length >= 2)
                    EffectsPool.FreeEffect(cfgSkillEle.m_SkillLoopAttackEffect[j][0], float.Parse(cfgSkillEle.m_SkillLoopAttackEffect[j][1], System.Globalization.CultureInfo.InvariantCulture));
                UnLoadGeneralArtRes(cfgSkillEle.m_SkillLoopAttackEffect[j][0]);
            }
            string[][] ftBindEffect = cfgSkillEle.m_BindTargetEffect;
            for (int j = 0; j < ftBindEffect.Length; ++j)
            {
                if (ftBindEffect[j].Length >= 2)
                    EffectsPool.FreeEffect(ftBindEffect[j][0], float.Parse(ftBindEffect[j][1], System.Globalization.CultureInfo.InvariantCulture));
                UnLoadGeneralArtRes(ftBindEffect[j][0]);
            }

            for (int j = 0; j < cfgSkillEle.m_SummonPosEffect.Length; ++j)
            {
                UnLoadGeneralArtRes(cfgSkillEle.m_SummonPosEffect[j][0]);
            }

            unloadEffectResByID(cfgSkillEle.m_EffectID1, resType);
            unloadEffectResByID(cfgSkillEle.m_EffectID2, resType);
            unloadEffectResByID(cfgSkillEle.m_EffectID3, resType);
        
        }

        //是否英雄动态加载：队伍中排在第5个之后的英雄动态加载
        private bool isHeroUseDynmicLoad(int heroid, BaseUnitAIBase.TeamType team)
        {
            // Player heroes are looked up in the battle roster; enemies are looked up in the
            // multi-hero PVP first-team list. The zero-based position decides, so the hero at
            // index 5 (the sixth) is the first dynamic one. A hero not found in the list is not
            // dynamic.
            if (team == BaseUnitAIBase.TeamType.PlayerTeam)
            {
                List<SystemGlobal.stBattleHero> heroList = SystemGlobal.GetInstance().m_BattleHero;
                int cnt = heroList.Count;
                for (int j = 0; j < cnt; j++)
                {
                    if (heroList[j].nHeroId == heroid)
                        return j >= 5;
                }
            }
            else
            {
                List<int> heroList = CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy;
                int cnt = heroList.Count;
                for (int j = 0; j < cnt; j++)
                {
                    if (heroList[j] == heroid)
                        return j >= 5;
                }
            }

            return false;
        }

        //-----------------------------------------------------------------
        //直接加载资源,没有任何异步加载的流程    
        public void DirectLoadSkillResByID(int nSkillID, int lv = 1, bool isMonsSkill = false, int monsterType = -1, UFResUseType resType = UFResUseType.UFResUseType_Level)
        {
            // Unlike LoadSkillResByID, each effect goes through TryGetResObj. A cached asset is
            // filtered and returned at once, and a missing one is queued immediately as a Level
            // task through AddTaskLoad. That adds to m_CurrentAllTaskCount without waiting for a
            // list flush.
            CData_Skill_Element cfgSkillEle = CData_Skill.GetInstance().GetValue_BySkillID(nSkillID);
            if (cfgSkillEle.GetError())
                return;

            bool bDontPreformanceLoad;
            string effname = "";
            string[][] ftStartEffect = cfgSkillEle.m_SkillStartEffect;
            for (int j = 0; j < ftStartEffect.Length; ++j)
            {
                effname = ftStartEffect[j][0];
                if (!isMonsSkill)
                {
                    bDontPreformanceLoad = bPreformanceUSkillBgEffLoad(effname);
                    if (!bDontPreformanceLoad)
                    {
                        ILog.Debug("No permission to load:" + effname);
                        continue;
                    }
                }
                
                // TryGetResObj may also return null without queuing anything when the performance
                // switch rejects the name.
                if (!string.IsNullOrEmpty(effname))
                {
                    //加载特效资源，战斗结束后立刻释放
                    TryGetResObj(effname, null , null, true, true, UFResUseType.UFResUseType_Level);
                }
            }
            for (int j = 0; j < cfgSkillEle.m_SkillLoopEffect.Length; ++j)
            {
                effname = cfgSkillEle.m_SkillLoopEffect[j][0];
                if (!string.IsNullOrEmpty(effname))
                {
                    //加载特效资源，战斗结束后立刻释放
                    TryGetResObj(effname, null, null, true, true, UFResUseType.UFResUseType_Level);
                }
            }

            string[][] ftEffect = cfgSkillEle.m_SkillAttackEffect;
            for (int j = 0; j < ftEffect.Length; ++j)
            {
                effname = ftEffect[j][0];
                if (!string.IsNullOrEmpty(effname))
                {
                    //加载特效资源，战斗结束后立刻释放
                    TryGetResObj(effname, null, null, true, true, UFResUseType.UFResUseType_Level);
                }
            }
            for (int j = 0; j < cfgSkillEle.m_SkillLoopAttackEffect.Length; ++j)
            {
                effname = cfgSkillEle.m_SkillLoopAttackEffect[j][0];
                if (!string.IsNullOrEmpty(effname))
                {
                    //加载特效资源，战斗结束后立刻释放
                    TryGetResObj(effname, null, null, true, true, UFResUseType.UFResUseType_Level);
                }
            }
            string[][] ftBindEffect = cfgSkillEle.m_BindTargetEffect;
            for (int j = 0; j < ftBindEffect.Length; ++j)
            {
                effname = ftBindEffect[j][0];
                if (!string.IsNullOrEmpty(effname))
                {
                    //加载特效资源，战斗结束后立刻释放
                    TryGetResObj(effname, null, null, true, true, UFResUseType.UFResUseType_Level);
                }
            }

            DirectLoadEffectResByID(cfgSkillEle.m_EffectID1, isMonsSkill, monsterType, resType);
            DirectLoadEffectResByID(cfgSkillEle.m_EffectID2, isMonsSkill, monsterType, resType);
            DirectLoadEffectResByID(cfgSkillEle.m_EffectID3, isMonsSkill, monsterType, resType);
        }
    
        /// <summary>
        /// Direct counterpart of loadEffectResByID: hit and keep effects, including suffixed layer
        /// variants, are requested through TryGetResObj. Hit effects of a large-monster skill
        /// (isMonsSkill with monsterType 1) are requested only when FilterLoadByPreformance allows
        /// the large-machine level. Unlike the list version, it does not follow the m_OperEnum 14
        /// link.
        /// </summary>
        void DirectLoadEffectResByID(int effid, bool isMonsSkill = false, int monsterType = -1, UFResUseType resType = UFResUseType.UFResUseType_Level)
        {
            if (effid < 1)
                return;

            CData_effect_Element cfgEffEle = CData_effect.GetInstance().GetValue_ByEffectID(effid);
            if (cfgEffEle.GetError())
                return;

            string effname;
            for (int j = 0; j < cfgEffEle.m_HitEff.Length; ++j)
            {
                effname = cfgEffEle.m_HitEff[j][0];
                if (ComFunc.isStringValued(effname))
                {
                    //大怪技能 buff 特效至少要加载到 large
                    if (isMonsSkill && monsterType == 1)
                    {
                        // A rejected hit effect is skipped, but the keep effects below are still
                        // requested regardless of this check.
                        bool ok = FilterLoadByPreformance(ePreformanceLv.forLargeMachine);
                        if (!ok)
                        {
                            continue;
                        }
                    }

                    if (!string.IsNullOrEmpty(effname))
                    {
                        //加载特效资源，战斗结束后立刻释放
                        TryGetResObj(effname, null, null, true, true, UFResUseType.UFResUseType_Level);
                    }
                }
            }
            for (int j = 0; j < cfgEffEle.m_KeepEff.Length; ++j)
            {
                effname = cfgEffEle.m_KeepEff[j][0];
                if (ComFunc.isStringValued(effname))
                {
                    if (cfgEffEle.m_LayerEff < 1)
                    {
                        if (!string.IsNullOrEmpty(effname))
                        {
                            //加载特效资源，战斗结束后立刻释放
                            TryGetResObj(effname, null, null, true, true, UFResUseType.UFResUseType_Level);
                        }
                    }
                    else
                    {
                        // Same 1 to m_OverMax suffix scheme as the list loader, so both paths
                        // request identical names.
                        for (byte i = 1; i <= cfgEffEle.m_OverMax; ++i)
                        {
                            string effnameMax = effname + i.ToString();
                            if (!string.IsNullOrEmpty(effnameMax))
                            {
                                //加载特效资源，战斗结束后立刻释放
                                TryGetResObj(effnameMax, null, null, true, true, UFResUseType.UFResUseType_Level);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the dictionary itself rather than a copy, so changes made by callers are visible
        /// through this manager.
        /// </summary>
        public Dictionary<string, int> getPreInstanceEffectsName()
        {
            return m_lstPreInstanceEffect;
        }

        /// <summary>
        /// Keyed by effect name with an int per entry; created with the manager and exposed through
        /// getPreInstanceEffectsName.
        /// </summary>
        Dictionary<string, int> m_lstPreInstanceEffect = new Dictionary<string, int>();
    }
}
