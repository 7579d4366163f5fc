/*
 * Sets up a battle: it spawns the player's heroes and then either PvE monster waves or a PvP enemy
 * team, fills each unit's stats and skill lists from config tables, and registers every unit with
 * the BetterMain and StateController components on the same GameObject. Start must run first,
 * because it caches btmain and stateCon, which every other method reads, before it calls LoadInIt.
 * Spawn points come from calBornPos, which reads x from a per-unit position row and z from a row
 * chosen by pose and front-row count. initRoleAtt turns one skill row into a RoleAttack, and
 * SetPlayerSkill, SetPlayerSkill_sk and SetMonsterSkill put it into the normal slot, the
 * kill_action group, a gun group or an m_ActionsList group. Summons and crystal monsters reuse the
 * same monster setup path as wave monsters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using UnitySystemConf;

/// <summary>
/// LoadInIt, SetPlayer, getPvpHeroDataDB and getHurtBloods are virtual, so a subclass can change
/// hero placement, PvP opponent data or the hurt list without touching the rest of the creation
/// chain.
/// </summary>
public class BetterCreater : BetterCreaterBase
{
	/// <summary>
	/// BetterMain from the same GameObject, cached in Start. It holds the player list, the per-wave
	/// enemy team lists and the wave count that the creation methods fill.
	/// </summary>
	protected BetterMain btmain;
    /// <summary>
    /// StateController from the same GameObject, cached in Start. It collects RoleStates, the enemy
    /// camp, halo owners and the life totals as units are created.
    /// </summary>
    protected StateController stateCon;

	/// <summary>
	/// Calls freeRes on every non-null unit in the player list and in both enemy wave lists. It
	/// then clears only playerList, so the enemy lists keep their entries, and asks Unity to unload
	/// unused assets and run a garbage collection.
	/// </summary>
	public void TestRemovePlayer()
	{
		foreach (BaseUnitAI item in btmain.playerList)
		{
			if(item == null)
			{
				continue;
			}
			BaseUnitAI tempComp = item.GetComponent<BaseUnitAI>();
			tempComp.freeRes();
			tempComp = null;
		}
		foreach(EmenyTeams etms in btmain.emenyAllList)
		{
			foreach (BaseUnitAI item in etms.emenyList)
			{
				if(item == null)
				{
					continue;
				}
				BaseUnitAI tempComp = item.GetComponent<BaseUnitAI>();
				tempComp.freeRes();
				tempComp = null;
			}
		}
		foreach(EmenyTeams etms in btmain.emenyAllList2)
		{
			foreach (BaseUnitAI item in etms.emenyList)
			{
				if(item == null)
				{
					continue;
				}
				BaseUnitAI tempComp = item.GetComponent<BaseUnitAI>();
				tempComp.freeRes();
				tempComp = null;
			}
		}
		btmain.playerList.Clear();
		Resources.UnloadUnusedAssets();
		GC.Collect();
	}

    /// <summary>
    /// When true, a skill the hero has not learned (level below 1) is replaced by the first normal
    /// attack. Start clears it when GameAllEx reports a test run, and LoadInIt then also gives
    /// every unit huge HP and an MP cap of 1.
    /// </summary>
    private bool limitSkillByLv = true;
    /// <summary>
    /// Holds every logo object created by ShowHelpHeroLogo so that ShowOrHideHelpHeroUI can move
    /// them later. Entries are only added here; logos destroyed elsewhere are skipped as null.
    /// </summary>
    public List<GameObject> m_helpHeroUI = new List<GameObject>();

    /// <summary>
    /// Runs before Start, so AwakeEnd cannot rely on btmain or stateCon, which are cached only in
    /// Start.
    /// </summary>
    void Awake()
    {
        AwakeEnd();
    }

    void Start()
    {
        // GameAllEx may be absent. The implicit bool test then keeps the default value true.
        GameAllEx tmpobj = GameAllEx.Instance;
        if (tmpobj)
        {
            limitSkillByLv = !tmpobj.isTest;
        }

        // Both components must be cached before LoadInIt, because every spawn helper writes
        // through btmain and stateCon.
        btmain = GetComponent<BetterMain>();
        btmain.RoleCreater = this;
        stateCon = GetComponent<StateController>();
        // beHaveGunEnemy is true only in PvP when the opponent record has a gun id. The opponent
        // record is read here, before any enemy is spawned.
        stateCon.beHaveGunEnemy = false;
        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            stateCon.beHaveGunEnemy = getPvpHeroDataDB().m_ucGunID != 0;
        }

		// LoadInIt runs before the main battle frame is shown and before StartEnd, so every unit
		// exists when they run.
		LoadInIt ();

        Mgr.UI.Active(FrameID.FRAME_BATTELMAIN, null, true);
		StartEnd ();

		// The fight camera component is added to the cm3d camera object and positioned from that
		// object's own transform. The background colour, born effect and story line checks run
		// after it.
		btmain.m_FightCamera = cm3d.transform.gameObject.AddComponent<FightCamera>();
		btmain.m_FightCamera.SetPos(cm3d.transform);
		btmain.saveCamBkgndColor();
		btmain.checkBornCamEffect();
		btmain.checkStoryLine();

        // BattleMidZ is the mean z of the first five player spawn slots in GameRunOption. For
        // example, z values 1, 2, 3, 4 and 5 give 15 / 5 = 3. plyer_poslist must hold at least
        // five entries.
        float mid = 0;
        GameRunOption option = GetComponent<GameRunOption>();
        for (int i = 0; i < 5; ++i)
        {
            mid += option.plyer_poslist[i].z;
        }

        btmain.BattleMidZ = mid/5;
		
		logCharInitInfos();
		
        // The HP bar, floating text and fight number pools are pre-filled in every pass except the
        // one whose id is 3.
        if (Mgr.Prop.WorldMap.m_passID != 3)
        {
            // A wave holds up to six monsters.
            MonsterHpBar.Instance().preInstance(6);
            FightEffectText.Instance().preInstance(10);
            UINumber.preInstanceFightNumber();
        }

        // Called last, after the units, the camera and the pools all exist.
        btmain.onBattleInitFinished();
    }

    /// <summary>
    /// Frees the HP bar and fight number pools that Start pre-filled. They are released even when
    /// the pass skipped pre-filling them.
    /// </summary>
    void OnDestroy()
    {
        MonsterHpBar.Instance().freeAll();
        UINumber.destroyFightNumber();
    }

	/// <summary>
	/// Computes a spawn point with y always 0. x is xpos.m_UnitPos[totidx], left at 0 when the
	/// index is out of range or the row has an error. z comes from the row numbered
	/// pos1num*10+posidx, at index curposidx. For example, pose 2 with three front-row units reads
	/// row 32, and the second unit of pose 2 (curposidx 1) takes its z from element 1.
	/// </summary>
	protected Vector3 calBornPos(byte posidx, byte pos1num, byte totidx, byte curposidx, CData_BattlePosCfg_Element xpos, bool isAdjusted=false)
	{
		Vector3 ret = new Vector3();
		//因为九宫格只用到PosIndex的个位和十位，这里不用处理大于11的情况
		int pos1index = pos1num * 10 + posidx;
		if(totidx < xpos.m_UnitPos.Length && !xpos.GetError())
		{
			ret.x = xpos.m_UnitPos[totidx];
		}

		CData_EctypeScene_Element scene = CData_EctypeScene.GetInstance ().GetValue_ByID (Mgr.Prop.WorldMap.GetSceneID ());
		// Only callers that pass isAdjusted false get this shift of 10. The enemy paths pass true
		// because they already choose the next position row (scenePos+1) in such scenes.
		if (!isAdjusted&&scene.m_MapStartPos == 2) 
		{
			ret.x += 10;
		}
		
		// A missing row, or a rank past the end of the row, leaves z at 0, so the unit stands on
		// the row's baseline.
		CData_BattlePosCfg_Element position2 = CData_BattlePosCfg.GetInstance().GetValue_ByPosID(pos1index);
		if(!position2.GetError() && curposidx < position2.m_UnitPos.Length)
		{
			ret.z = position2.m_UnitPos[curposidx];
		}
		return ret;
	}

	/// <summary>
	/// Resets the bullet and effect pools and builds key info for each field hero, then spawns the
	/// heroes and the PvP or PvE enemies. After that it applies halos, sets starting HP, starts the
	/// fight, applies test and tutorial overrides and distributes drops. Halos need both sides
	/// spawned, and StartFinght needs complete lists, so this order must hold.
	/// </summary>
	protected virtual void LoadInIt()
    {
        BulletBaseObject.onEnterBattle();  //特效代码回收
		EffectsPool.Reset();
        List<SystemGlobal.stBattleHero> Heros = SystemGlobal.GetInstance().m_BattleHero;
		//预先支援的英雄数量
		int member_num = 0;

        //计算每个点上有几个英雄
        byte[] posidx = { 0, 0, 0 };
        // pos2[p-1] counts the heroes of pose p in the first pass. member_num counts only the
        // pose-1 heroes. posidx counts the heroes already placed for each pose in the second pass.
        // Only pos2[0] reaches calBornPos, as the front-row count.
        byte[] pos2 = { 0, 0, 0 };
		// Key info built locally for heroes that may have no SystemData entry, namely helper
		// heroes in a ComHero pass and tutorial lead heroes. It also becomes m_heroInfos of the
		// PoolHeroDataDB used for ComHero stat setup.
		Dictionary<int, SystemData.HeroKeyInfo> pveStaticHeroInfo = new Dictionary<int, SystemData.HeroKeyInfo>();
        CData_EctypeCfg_Element ectype = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
        // This default element stands in when the pass has no ComHero id. Every read of its fields
        // is guarded by m_ComHeroID != 0.
        CData_EctypeComHero_Element comHeroData = new CData_EctypeComHero_Element();
        if (ectype.m_ComHeroID != 0)
        {
            comHeroData = CData_EctypeComHero.GetInstance().GetValue_ByComHeroID(ectype.m_ComHeroID);
        }
        // Bench heroes take up the end of m_BattleHero, so only the first fieldHeroCount entries are placed
        // on the field.
        int fieldHeroCount = Heros.Count - SystemGlobal.s_PvpBenchHeros.Count;
        // First pass: it counts poses and builds key info without creating any objects, so pos2 is
        // complete before any spawn position is computed.
        for (int i = 0; i < fieldHeroCount; ++i)
        {
            CData_Hero_Element herocfg = CData_Hero.GetInstance().GetValue_ByID(Heros[i].nHeroId);
            // A pose outside 1..3 is only logged and is not counted in pos2 or member_num.
            if (herocfg.m_Pose >= 1 && herocfg.m_Pose <= 3)
            {
                if (herocfg.m_Pose == 1)
                {
                    ++member_num;
                }
                pos2[herocfg.m_Pose-1]++;
            }
            else
            {
                ILog.Warn("hero " + herocfg.m_ID + "pos cfg error");
            }
			int heroid = Heros[i].nHeroId;
			SystemData.HeroKeyInfo keyInfo = null;
            // In a ComHero pass, a hero the player owns is recorded under its id. A hero listed in
            // the ComHero row gets key info built from that row instead.
            if (ectype.m_ComHeroID != 0)
            {
                List<int> heroIDList = new List<int>(comHeroData.m_HeroID);
				if (SystemData.m_heroInfos.ContainsKey(heroid))
				{
                    if (!pveStaticHeroInfo.ContainsKey(heroid))
                    {
                        pveStaticHeroInfo.Add(heroid, keyInfo);
                    }
                    else
                    {
                        pveStaticHeroInfo[heroid] = keyInfo;
                    }
				}
                else if (heroIDList.Contains(heroid))
                {
                    // Linear search for the helper's column. Level, quality, stage and equips come
                    // from that column, while grid levels, the m_heroSkills list (filled from the
                    // whole m_HeroLevel array) and relations are copied whole for every helper.
                    int heroIndex = -1;
                    for (int x = 0; x < comHeroData.m_HeroID.Length; ++x)
                    {
                        if (comHeroData.m_HeroID[x] == heroid)
                        {
                            heroIndex = x;
                            break;
                        }
                    }
                    if (heroIndex >= 0)
                    {
                        List<int> equipIntensify = new List<int>();
                        foreach (int gridLevel in comHeroData.m_GridLevel)
                        {
                            equipIntensify.Add(gridLevel);
                        }
                        List<int> heroSkills = new List<int>();
                        foreach (int temp in comHeroData.m_HeroLevel)
                        {
                            heroSkills.Add(temp);
                        }

                        byte[] relations = new byte[comHeroData.m_Relation.Length];
                        for (int x = 0; x < comHeroData.m_Relation.Length; ++x)
                        {
                            // Each relation value is narrowed to byte.
                            relations[x] = (byte)comHeroData.m_Relation[x];
                        }
                        keyInfo = new SystemData.HeroKeyInfo();
                        keyInfo.Init();
                        keyInfo.m_heroID = heroid;
                        keyInfo.m_heroLevel = comHeroData.m_HeroLevel[heroIndex];
                        keyInfo.m_heroQuality = comHeroData.m_HeroQuality[heroIndex];
                        keyInfo.m_heroStage = comHeroData.m_HeroState[heroIndex];
                        keyInfo.m_heroEquips = comHeroData.m_Equip[heroIndex];
                        keyInfo.m_heroEquipIntensify = equipIntensify;
                        keyInfo.m_heroSkills = heroSkills;
                        keyInfo.m_ucRelationLevel = relations;
                        keyInfo.m_uiSkillID = (uint)herocfg.m_UseSkill;
                        // A hero id that appears twice in Heros overwrites the earlier entry, so
                        // Add is never called with a duplicate key here.
                        if (!pveStaticHeroInfo.ContainsKey(heroid))
                        {
                            pveStaticHeroInfo.Add(heroid, keyInfo);
                        }
                        else
                        {
                            pveStaticHeroInfo[heroid] = keyInfo;
                        }
                    }
                }
            }
            else
            {
                // Outside ComHero passes an owned hero uses its SystemData info. Only tutorial
                // battles build info for heroes the player does not have.
                if (SystemData.m_heroInfos.ContainsKey(heroid))
                {
                    keyInfo = SystemData.m_heroInfos[heroid];
                }
                if (keyInfo == null && SystemGlobal.s_BattleType == BattleType.BaType_TUTORIAL)
                {
                    // In tutorials the main hero's stored level is set to s_TutorialMainHeroLv,
                    // and its property object is refreshed as a level-up before any hero is
                    // spawned.
                    if (SystemData.m_heroInfos.ContainsKey(Data_HeroProperty.MainHeroID))
                    {
                        SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroLevel = SystemGlobal.s_TutorialMainHeroLv;
                        if (Data_HeroProperty.GetData().m_Data.ContainsKey(Data_HeroProperty.MainHeroID))
                        {
                            Data_HeroProperty.GetData().m_Data[Data_HeroProperty.MainHeroID].RefreshData(Class_HeroProperty.Enum_RefreshType.LevelUp);
                        }
                    }
                    // Tutorial key info is copied from the hero's CData_LeadHero row. It is stored
                    // in pveStaticHeroInfo only when that row exists.
                    keyInfo = new SystemData.HeroKeyInfo();
                    keyInfo.Init();
                    keyInfo.m_heroID = heroid;
                    CData_LeadHero_Element cfgLeadHero = CData_LeadHero.GetInstance().GetValue_ByheroID(heroid);
                    if (!cfgLeadHero.GetError())
                    {
                        keyInfo.m_heroLevel = cfgLeadHero.m_heroLevel;
                        keyInfo.m_heroQuality = cfgLeadHero.m_heroQuality;
                        keyInfo.m_heroStage = cfgLeadHero.m_heroStage;
                        keyInfo.m_heroEquips = cfgLeadHero.m_heroEquips;
                        keyInfo.m_uiSkillID = (uint)cfgLeadHero.m_uiSkillID;
                        keyInfo.m_heroSkills = new List<int>();
                        for (int x = 0; x < cfgLeadHero.m_heroSkills.Length; ++x)
                        {
                            keyInfo.m_heroSkills.Add(cfgLeadHero.m_heroSkills[x]);
                        }

                        keyInfo.m_heroEquipIntensify = new List<int>();
                        for (int x = 0; x < cfgLeadHero.m_heroEquipIntensify.Length; ++x)
                        {
                            keyInfo.m_heroEquipIntensify.Add(cfgLeadHero.m_heroEquipIntensify[x]);
                        }

                        pveStaticHeroInfo.Add(heroid, keyInfo);
                    }
                }
            }
        }

		// Stays null outside ComHero passes, so SetPlayer then receives null hero data for stat
		// setup.
		PoolHeroDataDB tmpPoolHeroData = null;

        if (ectype.m_ComHeroID != 0)
        {
			// Stays 0 when the current pet has no config row.
			int curPetAuraLv = 0;
			CData_Pet_Element cfgPet = LeadSummon.Instance().Pet(StaticMethod.GetCurPetID());
			if (cfgPet != null)
			{
				curPetAuraLv = cfgPet.m_AttLv;
			}
			// Built from the player's own account fields plus pveStaticHeroInfo. Gun, head, grade
			// and account fields are zero, and the gun skill list is empty.
			tmpPoolHeroData = new PoolHeroDataDB(){
					m_heroInfos = pveStaticHeroInfo,
					m_stFashion = SystemData.m_stFashion,
					m_szSrcName = SystemData.m_strName,
					m_ucCommandLv = (byte)SystemData.m_ucCommandLv,
					m_ucFrameID = SystemData.m_ucFrameID,
					m_ucGrade = 0,
					m_ucGunID = 0,
					m_ucGunLv = 0,
					m_ucGunMasterLv = (byte)GunSkillData.GetInstance().GetCurMasterLv(),
					m_ucHeadID = 0,
					m_ucLevel = (byte)SystemData.m_ucLevel,
					m_ucPetAuraLv = (byte)curPetAuraLv,
					m_ucPetID = StaticMethod.GetCurPetID(),
					m_ucPetLv = (byte)LeadSummon.Instance().GetSummonLv(StaticMethod.GetCurPetID()),
					m_uiAccountID = 0,
					m_vecGunSkill = new List<uint>(),
					m_vecTreasure = SystemData.m_vecTreasure
				};
        }

		// Cleared here so that only a hero spawned during this load can become the gun holder.
		btmain.gunHero = null;
		btmain.gunHeroEnemy = null;
		// Row 1000 supplies each hero's x coordinate, looked up by the hero's index in Heros.
		CData_BattlePosCfg_Element position1 = CData_BattlePosCfg.GetInstance().GetValue_ByPosID(1000);
		// Second pass: it resolves key info for each hero, creates the object and registers it.
		for (int i = 0; i < fieldHeroCount; i++)
        {
			CData_Hero_Element heroOrg = CData_Hero.GetInstance().GetValue_ByID(Heros[i].nHeroId);
            string heroModelName = heroOrg.m_UnitName;
			
			int heroID = Heros[i].nHeroId;
			// The main hero uses a fashion-specific model only when a fashion id is set.
			if(heroID == Data_HeroProperty.MainHeroID && SystemData.m_stFashion.m_ucFashionID > 0)
			{
				heroModelName = MisaVia.LittlePackage.getMainHeroModelResName((byte)heroID,SystemData.m_stFashion.m_ucFashionID);
			}
			SystemData.HeroKeyInfo keyInfo = null;
            // SystemData info takes precedence over locally built info. keyInfo stays null when
            // neither source has the hero.
            if (ectype.m_ComHeroID != 0)
            {
                if (SystemData.m_heroInfos.ContainsKey(heroID))
                {
                    keyInfo = SystemData.m_heroInfos[heroID];
                }
				else if(pveStaticHeroInfo.ContainsKey(heroID))
				{
					keyInfo = pveStaticHeroInfo[heroID];
				}
            }
            else
            {
                if (SystemData.m_heroInfos.ContainsKey(heroID))
                {
                    keyInfo = SystemData.m_heroInfos[heroID];
                }

                // Outside tutorials a hero without key info is skipped completely. It gets no
                // object, no posidx rank and no place in the player list.
                if (keyInfo == null)
                {
                    if (SystemGlobal.s_BattleType != BattleType.BaType_TUTORIAL)
                    {
                        continue;
                    }
                    // A tutorial hero without a property object gets one built from
                    // pveStaticHeroInfo and a default fashion. The object is registered in both
                    // m_Data and m_cacheHero, and the hero's key info is then read back from it.
                    if (!Data_HeroProperty.GetData().m_Data.ContainsKey(heroID))
                    {
                        Class_HeroProperty item = new Class_HeroProperty();
                        item.Init(heroID, //英雄ID
                            new PoolHeroDataDB(){
								m_heroInfos = pveStaticHeroInfo, 
								m_stFashion = new SystemData.FashionInfo() {m_vecRandAttr = new ushort[4] }, //英雄的时装；注意！如果英雄本来没有时装，要默认生成一个，场景选择时要判断
								m_vecGunSkill = new List<uint>(){0,0,0,0}
							});
                        Data_HeroProperty.GetData().m_Data.Add(heroID, item);
                        Dictionary<int, Class_HeroProperty> cacheData = Data_HeroProperty.GetData().m_cacheHero;
                        if (cacheData.ContainsKey(heroID))
                        {
                            cacheData[heroID] = item;
                        }
                        else
                        {
                            cacheData.Add(heroID, item);
                        }
                    }
                    keyInfo = Data_HeroProperty.GetData().m_Data[heroID].m_HeroInfos[heroID];
                }
            }

			// totidx is the hero's index in Heros, so a skipped hero leaves its x slot unused.
			// curposidx is the hero's rank within its pose. posidx advances after the call, so the
			// first hero of a pose gets rank 0.
			Vector3 calpos = calBornPos((byte)heroOrg.m_Pose, pos2[0], (byte)i, posidx[heroOrg.m_Pose-1], position1);
			posidx[heroOrg.m_Pose-1] ++;

			// SetPlayerSt creates the hero object at calpos. The code below assumes a null result
			// means the hero is not in the battle.
			GameObject player = SetPlayerSt(heroModelName, calpos, heroOrg.m_HeroSound, i, member_num, heroOrg.m_Pose, heroOrg.m_MingqiangSound);
			
			if (player != null)
			{
				//客户端
				int petId = StaticMethod.GetCurPetID();
				int summonlv = LeadSummon.Instance().GetSummonLv(petId);
				// The current pet and its summon level are passed for every hero. SetPlayer uses
				// them only for the main hero.
				SetPlayer(Heros[i].nHeroId, player, keyInfo, Data_HeroProperty.MainHeroID, true, petId, summonlv, tmpPoolHeroData);

                // Only heroes listed in m_comBattleHero get the helper logo, and only in ComHero
                // passes.
                if (ectype.m_ComHeroID != 0 && SystemGlobal.GetInstance().m_comBattleHero.Contains(heroID))
                {
                    ShowHelpHeroLogo(player, true);
                }
				btmain.playerList.Add(player.GetComponent<BaseUnitAI>());
                // Outside ComHero passes, a hero with locally built info takes MP time growth from
                // its LeadHero row. Both m_MpTimeGrowth and index 6 of m_originalPro are written.
                if (ectype.m_ComHeroID == 0)
                {
				    if (pveStaticHeroInfo.ContainsKey(heroOrg.m_ID))
				    {
					    CData_LeadHero_Element leadData = CData_LeadHero.GetInstance().GetValue_ByheroID(heroOrg.m_ID);
					    HeroProperty pro = player.GetComponent<HeroProperty>();
					    pro.m_originalPro[6] = leadData.m_MpTimeGrowth;
					    pro.m_MpTimeGrowth = leadData.m_MpTimeGrowth;
				    }
                }

				stateCon.m_RoleStates.Add(player.GetComponent<RoleStates>());
				
				PlayerTeamAI pai = player.GetComponent<PlayerTeamAI>();
				// AI start is staggered by list index: hero i waits i * s_fAIDelayCell, so hero 2
				// waits twice the cell.
				pai.resetAI(i * BaseUnitAI.s_fAIDelayCell, true);
				pai.player_sort = heroOrg.m_Sort;

				// The main hero becomes gunHero. It stays null when the main hero is not spawned.
				if (heroID == Data_HeroProperty.MainHeroID)
				{
					btmain.gunHero = player;
				}
			}
        }
		// Enemies are created only after every hero exists.
		if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
		{
			createPvpEnemy();
		}
		else
		{
			createPveEnemy();
		}

		// Halos run after both sides exist, because their targets come from btmain.playerList and
		// stateCon.m_EnemyCamp.
		SetAllheroHalo();

		//start the battler
		{
			// In passes with difficulty 18, every hero except the main hero starts with HP reduced
			// by its stored m_uiBossTowerHurtHP share of m_PercentBase.
			bool bCheckBoss = Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == 18;
			foreach (BaseUnitAI player in btmain.playerList)
			{
				HeroProperty heroPro = player.GetComponent<HeroProperty>();
				int heroid = heroPro.heroID;
				if (Data_HeroProperty.MainHeroID != heroid && bCheckBoss != false) 
				{
					// For example, if the base is 10000 and the stored value is 2500, a hero with
					// 1000 max HP starts at 750. The lookup requires the hero to have a SystemData
					// entry.
					heroPro.curHP = heroPro.maxHp * (1 - (SystemData.m_heroInfos [heroid].m_uiBossTowerHurtHP / ClientComm.m_PercentBase));
				} 
				else 
				{
					heroPro.curHP = heroPro.maxHp;
				}
			}
			// StartFinght receives the player list, both enemy wave lists and zhaohuanshi, so all
			// three lists must already be filled.
			StartFinght (btmain.playerList, btmain.emenyAllList, btmain.emenyAllList2, zhaohuanshi);
			btmain.isStartBetter = true;

			// Tutorial scripts start only for ectype 1 or 2.
			if(SystemGlobal.s_BattleType == BattleType.BaType_TUTORIAL)
			{
                if (Mgr.Prop.WorldMap.Config.m_EctypeID == 1)
                {
                    CTutorial.Begin(1, btmain);
                }
                else if (Mgr.Prop.WorldMap.Config.m_EctypeID == 2)
                {
                    CTutorial.Begin(2, btmain);
                }
			}

			// Fire ranges are evened out after load_end, for each wave in emenyAllList and for the
			// players. Units in emenyAllList2 are not passed here.
			load_end();
			for(int ei=0; ei<btmain.emenyAllList.Count; ++ei)
			{
				resetFireRange(btmain.emenyAllList[ei].emenyList);
			}
			resetFireRange(btmain.playerList);
			// s_EnemyCount is taken after every enemy has been added.
			EctypeCondition.s_EnemyCount = btmain.countEnemy();

			// In test runs every player and emenyAllList unit gets float.MaxValue HP and an MP cap
			// of 1, also written to index 5 of m_originalPro.
			if (!limitSkillByLv)
			{
				foreach (BaseUnitAI player in btmain.playerList)
				{
					HeroProperty heroPro = player.GetComponent<HeroProperty>();
					heroPro.m_originalPro[5] = 1;
					heroPro.m_Mp = 1;
					heroPro.m_Hp = float.MaxValue;
					heroPro.maxHp = float.MaxValue;
					heroPro.curHP = heroPro.maxHp;
				}
				for (int ei=0; ei<btmain.emenyAllList.Count; ++ei)
				{
					foreach (BaseUnitAI player in btmain.emenyAllList[ei].emenyList)
					{
						HeroProperty heroPro = player.GetComponent<HeroProperty>();
						heroPro.m_originalPro[5] = 1;
						heroPro.m_Mp = 1;
						heroPro.m_Hp = float.MaxValue;
						heroPro.maxHp = float.MaxValue;
						heroPro.curHP = heroPro.maxHp;
					}
				}
			}

			//教学关卡设置MP为80%
			if (SystemGlobal.s_BattleType == BattleType.BaType_TUTORIAL)
			{
				// This runs after the test overrides, so in a tutorial test run MP ends at 0.8 of
				// the cap of 1.
				foreach (BaseUnitAI player in btmain.playerList)
				{
					HeroProperty heroPro = player.GetComponent<HeroProperty>();
					if (null!=heroPro)
					{
						heroPro.curMP = heroPro.m_Mp * 0.8f;
					}
				}
			}

            // Drop items are distributed only outside PvP.
            if (SystemGlobal.s_BattleType != BattleType.BaType_PVP)
            {
                btmain.distrDropitems();
            }
		}
    }

    /// <summary>
    /// Attaches a helper-hero logo to the hero. When the unit has an HP root it reuses that as the
    /// panel; otherwise it creates a UIPanel child scaled to 0.003 at the hero's origin with depth
    /// -10. The panel, the logo and all the logo's children go on layer 12. Each call adds a new
    /// logo, even when the hero already has one.
    /// </summary>
    public void ShowHelpHeroLogo(GameObject hero, bool beShow)
    {
        if (null == hero)
        {
            return;
        }
        GameObject uiPanel = null;
		BaseUnitAI heroBaseComp = hero.GetComponent<BaseUnitAI>();
		Transform hpRootTransform = null;
		if (null != heroBaseComp && null != heroBaseComp.m_HpRoot)
		{
			hpRootTransform = heroBaseComp.m_HpRoot.transform;
		}
		//do not create panel every time
		if (hpRootTransform)
		{
			uiPanel = hpRootTransform.gameObject;
		}
		else
		{
	        //create panel
	        uiPanel = new GameObject("UIPanel");
	        uiPanel.transform.localScale = Vector3.one * 0.003f;
	        uiPanel.transform.parent = hero.transform;
	        uiPanel.transform.localPosition = Vector3.zero;
	        UIPanel uiComp = uiPanel.AddComponent<UIPanel>();
	        uiComp.depth = -10;
		}
        uiPanel.layer = 12;

        //create UI
        GameObject oUIPrefb = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_EctypeHelpHeroLogo, uiPanel);
        // Passing true includes inactive children, so hidden parts are put on the layer as well.
        Transform[] transArry = oUIPrefb.GetComponentsInChildren<Transform>(true);
        foreach (Transform tt in transArry)
        {
            tt.gameObject.layer = 12;
        }
        m_helpHeroUI.Add(oUIPrefb);

        //set show
        if (oUIPrefb.activeSelf != beShow)
        {
            oUIPrefb.SetActive(beShow);
        }
        if (beShow)
        {
            // A new PVPNewHeroIn is added on every call that shows the logo, with the hero as its
            // target.
            PVPNewHeroIn script = oUIPrefb.AddComponent<PVPNewHeroIn>();
            script.Init(hero, 0);
        }
    }

    /// <summary>
    /// Hides logos by moving them to local y 10000 rather than deactivating them, and sets
    /// m_beRefresh on their PVPNewHeroIn. Showing moves them back to the local origin. Every logo
    /// needs a PVPNewHeroIn, which ShowHelpHeroLogo adds only when beShow is true.
    /// </summary>
    public void ShowOrHideHelpHeroUI(bool beShow)
    {
        foreach (GameObject hhuiItem in m_helpHeroUI)
        {
            if (hhuiItem == null)
            {
                continue;
            }
            PVPNewHeroIn dott = hhuiItem.GetComponent<PVPNewHeroIn>();
            dott.m_beRefresh = beShow;
            Vector3 tempV3 = Vector3.zero;
            if (!beShow)
            {
                tempV3.y = 10000;
            }
            if (hhuiItem.transform.localPosition != tempV3)
            {
                hhuiItem.transform.localPosition = tempV3;
            }
        }
    }
	private void logCharInitInfos() {
	}
	/// <summary>
	/// Picks halo targets by the skill's m_Target: 1 is the side opposite the caster, 2 is the
	/// caster's own side, 3 is both sides, and any other value gives none. From that side it keeps
	/// the units whose PoseType appears in m_HaloSkillArea. For example, a player caster with
	/// target 2 and area {1,3} gets every player unit with pose 1 or 3.
	/// </summary>
	private List<HeroProperty> GetHaloTargetBySkill(int skillId, bool bePlayer,List<GameObject> playerList, List<GameObject> enemyList)
	{
		CData_Skill_Element skillcon = CData_Skill.GetInstance().GetValue_BySkillID(skillId);
		bool bIsPlayer = bePlayer;
		List<GameObject> playerSide = new List<GameObject>();
		// For targets 1 and 2 playerSide refers to the caller's list itself; only target 3 builds
		// a new combined list.
		if(skillcon.m_Target == 1) 
		{
			if(bIsPlayer)
			{
				playerSide = enemyList;
			}
			else
			{
				playerSide = playerList;
			}
		}
		else if(skillcon.m_Target == 2)
		{
			if(!bIsPlayer)
			{
				playerSide = enemyList;
			}
			else
			{
				playerSide = playerList;
			}
		}
		else if(skillcon.m_Target == 3)
		{
			foreach (GameObject item in playerList)
			{
				playerSide.Add(item);
			}
			foreach(GameObject item in enemyList)
			{
				playerSide.Add(item);
			}
		}
		//遍历获取出应该获取的对象
		List<HeroProperty> targetIDs = new List<HeroProperty>();
		// Each unit is added at most once, because the inner loop breaks at the first area id that
		// matches.
		foreach(GameObject item in playerSide)
		{
			HeroProperty heroPro = item.GetComponent<HeroProperty>();
			foreach(int id in skillcon.m_HaloSkillArea)
			{
				if(id == heroPro.PoseType)
				{
					targetIDs.Add(heroPro);
					break;
				}
			}
		}
		return targetIDs;
	}
	/// <summary>
	/// Rebuilds the player GameObject list from btmain.playerList on each call, skipping destroyed
	/// units. Each haveHalo vector holds the effect id in x, the skill id in y and the skill level
	/// in z, as SetPlayer writes them.
	/// </summary>
	public void SetHeroHalo(RoleStates role)
	{
		//pve 和 pvp 是重用的一个场景，所以需要处理下 ，这里需要注意
		//把玩家和敌人分开，逻辑可以更加清晰
		List<GameObject> playList = new List<GameObject>();
		foreach(BaseUnitAI item in btmain.playerList)
		{
			if(null == item)
				continue;
			if(null == item.gameObject)
				continue;
			playList.Add(item.gameObject);
		}
		if(role.haveHalo.Count > 0)
		{
			for(int i = 0; i < role.haveHalo.Count; i++)
			{
				Vector3 haloItem = role.haveHalo[i];
				bool isplayer = role.isplayer;
				List<HeroProperty> target = GetHaloTargetBySkill((int)haloItem.y,isplayer,playList,stateCon.m_EnemyCamp);
				//光环不需要加CD了
				StateLogic.Instance().AddHaloSkill(role.GetComponent<HeroProperty>(),target,(int)haloItem.x,(int)haloItem.z);
			}
		}
	}
	/// <summary>
	/// Calls SetHeroHalo for each entry in haveHaloRoleList. SetPlayer adds an entry for each
	/// qualifying halo skill.
	/// </summary>
	protected void SetAllheroHalo()
	{
		for(int i = 0; i < stateCon.haveHaloRoleList.Count; i++)
		{
			RoleStates haloRole = stateCon.haveHaloRoleList[i].GetComponent<RoleStates>();
			SetHeroHalo(haloRole);
		}
	}

	/// <summary>
	/// Sets each attack's att_far to its skill's m_FireRange plus a margin: 0.5 when the range is 8
	/// or more, otherwise 0.1. For example, ranges 2, 5 and 9 become 2.1, 5.1 and 9.5. A null list
	/// is ignored, and an attack whose skill row is missing keeps its value.
	/// </summary>
	private void resetFireRange(List<RoleAttackBase> lstRatBase)
	{
		if(lstRatBase == null)
			return ;
		foreach(RoleAttackBase it in lstRatBase)
		{
			CData_Skill_Element skillcon = CData_Skill.GetInstance().GetValue_BySkillID((int)it.skill_id);
			if(!skillcon.GetError())
			{
				float fAdds = 0.1f;
				if(skillcon.m_FireRange >= 8)
				{
					fAdds = 0.5f;
				}
				else if(skillcon.m_FireRange <= 3)
				{
					fAdds = 0.1f;
				}
				it.att_far = skillcon.m_FireRange + fAdds;
			}
		}
	}
	/// <summary>
	/// For each unit j, finds the last later unit k whose first normal attack range is within 0.1
	/// of j's. It then resets k's normal attack, its matching m_Actions, the first action of each
	/// m_ActionsList group, kill_action and the gun groups from config, using the same margin rule.
	/// Units without a BaseAttack or a normal action are skipped on both sides.
	/// </summary>
	protected void resetFireRange(List<BaseUnitAI> objarry)
	{
		// i holds the count once, and j walks the list.
		for (int i = objarry.Count, j = 0; j < i; ++j)
		{
			BaseUnitAI atObj = null;
			BaseUnitAI objj = objarry[j];
			BaseAttack attackj = objj.GetComponent<BaseAttack>();
			if(attackj == null || attackj.m_Actions_pt.Count < 1)
			{
				continue;
			}
			RoleAttackBase rataj = attackj.m_Actions_pt[0];
			// Only units after j are compared, so each pair is checked once.
			for (int k = j + 1; k < i; ++k) 
			{
				BaseUnitAI objk = objarry[k];
				BaseAttack attackk = objk.GetComponent<BaseAttack>();
				if(attackk == null || attackk.m_Actions_pt.Count < 1)
				{
					continue;
				}
				RoleAttackBase razk = attackk.m_Actions_pt[0];
				if(Mathf.Abs(razk.att_far - rataj.att_far) < 0.1f)
				{
					atObj = objk;
				}
			}
			// Only the matched unit k is reset; unit j keeps its ranges.
			if(atObj != null && atObj != objj)
			{
				BaseAttack aaAtk = atObj.GetComponent<BaseAttack>();
				RoleAttackBase atf = aaAtk.m_Actions_pt[0];
				CData_Skill_Element skillatf = CData_Skill.GetInstance().GetValue_BySkillID((int)atf.skill_id);
				if(!skillatf.GetError())
				{
					float fAdds = 0.1f;
					if(skillatf.m_FireRange >= 8)
					{
						fAdds = 0.5f;
					}
					else if(skillatf.m_FireRange <= 3)
					{
						fAdds = 0.1f;
					}
					atf.att_far = skillatf.m_FireRange + fAdds;
					foreach(RoleAttackBase it in aaAtk.m_Actions)
					{
						if(it.skill_id == atf.skill_id)
						{
							it.att_far = skillatf.m_FireRange + fAdds;
						}
					}
				}
				List<UnitSkillBase> skillbaseList = aaAtk.m_ActionsList;
				for(int p = 0, m = skillbaseList.Count; p < m; ++p)
				{
					UnitSkillBase usbItem = skillbaseList[p];
					if(usbItem != null && usbItem.m_Actions.Count > 0)
					{
						RoleAttackBase atfak = usbItem.m_Actions[0];
						skillatf = CData_Skill.GetInstance().GetValue_BySkillID((int)atfak.skill_id);
						if(!skillatf.GetError())
						{
							float fAdds = 0.1f;
							if(skillatf.m_FireRange >= 8)
							{
								fAdds = 0.5f;
							}
							else if(skillatf.m_FireRange <= 3)
							{
								fAdds = 0.1f;
							}
							atfak.att_far = skillatf.m_FireRange + fAdds;
						}
					}
				}
				// kill_action and every gun group are passed to the list overload, which resets
				// every action in them.
				UnitSkillBase domeo = aaAtk.kill_action;
				resetFireRange(domeo.m_Actions);
				foreach(UnitSkillBase skillbaseItem in aaAtk.m_GunActionsList)
				{
					resetFireRange(skillbaseItem.m_Actions);
				}
			}
		}
	}
	/// <summary>
	/// Swaps the shader on each non-null render object of a unit to the one named in the monster
	/// shader row. The objects come from BaseUnitAI, or from ObjectOption as a fallback. Nothing
	/// changes when the row or the shader is missing, or when neither component is present.
	/// </summary>
	public static void resetShaderByCfg(GameObject obj, int shadertype)
	{
		if(obj == null)
			return ;
		BaseUnitAI biai = obj.GetComponent<BaseUnitAI>();
		List <GameObject> renderObject = null;
		if(biai != null)
		{
			renderObject = biai.renderObject;
		}
		else
		{
			ObjectOption opt = obj.GetComponent<ObjectOption>();
			if(opt == null)
				return ;
			renderObject = opt.renderObject;
		}

		if(renderObject == null)
			return ;
		CData_MonsterShader_Element monsterShader = CData_MonsterShader.GetInstance().GetValue_ByShaderID(shadertype);
		if(!monsterShader.GetError())
		{
			// Shader.Find returns null for a name it cannot find, which keeps the unit's current
			// look.
			Shader newShader = Shader.Find(monsterShader.m_ShaderName);
			if(newShader != null)
			{
				//set new shader
				foreach(GameObject item in renderObject)
				{
					if (item != null)
					{
						// Reading renderer.material gives each object its own material instance,
						// so other units that share the material keep their look. Colour
						// components in the row are on a 0-255 scale and are divided by 255; for
						// example, 255, 128, 0 gives 1, about 0.5, 0.
						item.renderer.material.shader = newShader;
						item.renderer.material.color = new Color(monsterShader.m_MainColor.x/255f,monsterShader.m_MainColor.y/255f,monsterShader.m_MainColor.z/255f);
						item.renderer.material.SetColor("_RimColor", new Color(monsterShader.m_RimColor.x/255f,monsterShader.m_RimColor.y/255f,monsterShader.m_RimColor.z/255f));
						item.renderer.material.SetFloat("_RimWidth", monsterShader.m_RimWidth);
					}
				}
			}
		}
	}
	/// <summary>
	/// 创建怪物
	/// </summary>
	protected void createPveEnemy()
	{
		// Creates one wave for each entry in the pass's m_MonsterCfg.
		int[] wavelist = Mgr.Prop.WorldMap.Config.m_MonsterCfg;
		btmain.totleWave = wavelist.Length;
		
		for (int i = 0; i < btmain.totleWave; ++i) 
		{
			// Both team lists get one EmenyTeams per wave before any monster is created, so index
			// n is valid in either list.
			btmain.emenyAllList.Add(new EmenyTeams());
			btmain.emenyAllList2.Add(new EmenyTeams());
		}
		// The second enemy team list is cleared once and then filled from every wave's m_BackUp.
		CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Clear();
		for (int n = 0; n < wavelist.Length; n++)
		{
			CData_EctypeMonster_Element emelselect = CData_EctypeMonster.GetInstance().GetValue_ByIndex(wavelist[n]);
			//********************怪物是分几波出来的*********************
			int monsterteamid = 0;
			// A wave has five slots, or six when m_MonsterID6 is non-zero.
			int iMonsterNum = 5;
			if( emelselect.m_MonsterID6 != 0)
			{
				iMonsterNum += 1;
			}
			int[] monsterid = new int[iMonsterNum] ;
			int iIndex = 0;
			monsterid[iIndex]=emelselect.m_MonsterID1;
			iIndex++;
			monsterid[iIndex]=emelselect.m_MonsterID2;
			iIndex++;
			monsterid[iIndex]=emelselect.m_MonsterID3;
			iIndex++;
			monsterid[iIndex]=emelselect.m_MonsterID4;
			iIndex++;
			monsterid[iIndex]=emelselect.m_MonsterID5;
			iIndex++;
			if( emelselect.m_MonsterID6 != 0)
			{
				monsterid[iIndex]=emelselect.m_MonsterID6;
				iIndex++;
			}
			
			// A six-slot wave is kept only when at least one of its monsters has type 2. Otherwise
			// the method returns, which ends enemy creation at this wave.
			if( iMonsterNum == 6)
			{
				bool bNeed = false;
				for( int x = 0 ; x < monsterid.Length ; x++ )
				{
					CData_Monster_Element monsterEl3 = CData_Monster.GetInstance().GetValue_ByID(monsterid[x]); 
					if( monsterEl3.m_MonsterType == 2 )
					{
						bNeed = true;
					}
				}
				
				if( bNeed == false )
				{
					return;
				}
			}
			
			//pve与pvp使用的是同一套场景
			if( emelselect.m_BackUp != null)
			{
				// Only positive backup ids are added. Any non-empty backup array names the second
				// team after the pass.
				int count = emelselect.m_BackUp.Length;
				for( int iTemp = 0 ; iTemp < count ; iTemp++ )
				{
					if( emelselect.m_BackUp[iTemp] > 0 )
					{
						CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Add( emelselect.m_BackUp[iTemp] );
					}
				}
				
				if( count > 0 )
				{
					CPVPEnter.Instance().m_CompetitorInfo_MoreHero.m_szSrcName = Mgr.Prop.WorldMap.Config.m_EctypName;
				}
			}
			
			// The first pass over the wave counts monsters per model pose, with monsterteamid
			// counting pose 1, so pos2[0] is known before any position is computed.
			byte[] posidx = { 0, 0, 0 };
			byte[] pos2 = { 0, 0, 0 };
			for(int i = 0; i < iMonsterNum ; i++)
			{
				if(monsterid[i] >= 1)
				{
					CData_Monster_Element monsterEl = CData_Monster.GetInstance().GetValue_ByID(monsterid[i]); 
					if(!monsterEl.GetError())
					{
						CData_MonsterModle_Element monsterModel = CData_MonsterModle.GetInstance().GetValue_ByModleID(monsterEl.m_ModleID);
						if(!monsterModel.GetError())
						{
							if(monsterModel.m_MonsterPose >= 1 && monsterModel.m_MonsterPose <= 3)
							{
								if(monsterModel.m_MonsterPose == 1)
								{
									++monsterteamid;
								}
								pos2[monsterModel.m_MonsterPose-1]++;
							}
						}
					}
				}
			}

			//关卡场景
			int scenePos = 2000 + n + 1;
			// The position row is 2000 plus the 1-based wave number, plus 1 when the scene's start
			// position is 2. For example, the second wave reads row 2002, or row 2003 in such a
			// scene.
			CData_EctypeScene_Element scene = CData_EctypeScene.GetInstance ().GetValue_ByID (Mgr.Prop.WorldMap.GetSceneID ());
			if(scene.m_MapStartPos == 2)
			{
				scenePos++;
			}
			CData_BattlePosCfg_Element position2 = CData_BattlePosCfg.GetInstance().GetValue_ByPosID(scenePos);
			int curOnScreen = 0;
			// Second pass: each valid slot gets its position, its object and its stats.
			for(int i = 0; i < iMonsterNum ; i++)
			{
				if(monsterid[i] >= 1)
				{
					CData_Monster_Element monsterEl = CData_Monster.GetInstance().GetValue_ByID(monsterid[i]); 
					if(!monsterEl.GetError())
					{
						CData_MonsterModle_Element monsterModel = CData_MonsterModle.GetInstance().GetValue_ByModleID(monsterEl.m_ModleID);
						if(!monsterModel.GetError())
						{
							//计算位置
							Vector3 vBornPos = calBornPos((byte)monsterModel.m_MonsterPose, pos2[0], (byte)i, posidx[monsterModel.m_MonsterPose-1], position2, true);
							// A type-2 monster does not advance the pose rank, because it is moved
							// to its own m_BirthPos below. The position calculation above uses the
							// slot index i, so empty slots leave gaps.
							if(monsterEl.m_MonsterType != 2)
							{
								posidx[monsterModel.m_MonsterPose-1]++;
							}

							// SetMonsterSt creates the object with the front-row count and the
							// office_sce offset. A null result skips the slot.
							GameObject enemy = SetMonsterSt(monsterModel.m_UnitName,vBornPos,i,monsterteamid,btmain.office_sce,monsterModel.m_MonsterPose);
							
							if (enemy != null)
							{
								SetMonster(monsterid[i], enemy);
								// bossPass ends as the index of the wave that holds the last
								// monster with monsterType 3.
								if (enemy.GetComponent<HeroProperty>().monsterType == 3) //为判断条件加的参数：怪物类型是BOSS
								{
									stateCon.bossPass = n;
								}

								BaseUnitAI player = enemy.GetComponent<BaseUnitAI>();

                                //设置特效
                                if (monsterModel.m_ShaderType > 0)
                                {
                                    resetShaderByCfg(enemy, monsterModel.m_ShaderType);
                                }

                                player.BodyScale = monsterModel.m_Scale;
                                player.BornEffectID = 0;
                                player.monstertype = monsterEl.m_MonsterType;
                                player.setTeamType(BaseUnitAI.TeamType.EmenyTeam);
                                player.resetAI(default(float), true);

								// A type-2 monster is fixed in place and already fighting.
								// m_Control 1 also sets controlNulity.
								if (monsterEl.m_MonsterType == 2)
								{
									player.isFightSt = true;
									enemy.GetComponent<RoleStates>().canotMoving = true;
									if (monsterEl.m_Control == 1)
									{
										enemy.GetComponent<RoleStates>().controlNulity = true;
									}
									float[] posxz = monsterEl.m_BirthPos;
									// x = n*10 - 3.6 + birthX*0.3 + s_fBattleStartPos and z =
									// birthZ. For example, wave 1 with birthX 2 gives 10 - 3.6 +
									// 0.6 = 7.0 plus the start offset.
									float x = (n * 10 - 3.6f + posxz[0] * 0.3f) + BetterMain.s_fBattleStartPos;
									enemy.transform.position = new Vector3(x,0,posxz[1]);
									// Type-2 monsters with m_MonsterSelected 1 go to
									// emenyAllList2; every other monster of the wave goes to
									// emenyAllList.
									if (monsterEl.m_MonsterSelected == 1)
									{
										btmain.emenyAllList2[n].emenyList.Add(player);
									}
									else
									{
										btmain.emenyAllList[n].emenyList.Add(player);
									}
								}
								else
								{
									++curOnScreen;
									btmain.emenyAllList[n].emenyList.Add(player);
								}
								if (monsterEl.m_Disposable == 1)
								{
									player.isOnceLife = true;
								}
								stateCon.m_RoleStates.Add(enemy.GetComponent<RoleStates>());
								stateCon.m_EnemyCamp.Add(enemy);
							}
						}
					}
				}
			}
            // This runs inside the wave loop. In difficulty-18 passes, when any stored hurt value
            // is non-zero, listed monsters in wave 0 of both lists start with reduced HP.
            // hurtBlooms[i] pairs with monsterShowForHP[i], so hurtBlooms must be at least as long
            // as the show list.
            if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == 18)
            {
				List<UInt32> hurtBlooms = getHurtBloods();
				bool bHaveShow = false;
				for(int i=0; i<hurtBlooms.Count; ++i)
				{
					if(hurtBlooms[i] != 0)
					{
						bHaveShow = true;
						break;
					}
				}
				if(bHaveShow)
				{
					List<int> monsterShowForHP = GameUtility.GetInstance().GetPVEClientShowMonsterByPassID(Mgr.Prop.WorldMap.PassID);
					if (null!=monsterShowForHP)
					{
						for (int i=0;i<monsterShowForHP.Count;++i)
						{
							if(monsterShowForHP[i] != 0)
							{
                                // The scan stops at the smaller of the wave size and the show list
                                // length, so only that many leading monsters are checked. Summons
                                // are never matched.
                                for (int k = 0; k < btmain.emenyAllList[0].emenyList.Count && k < monsterShowForHP.Count; ++k)
                                {
									HeroProperty hPro = btmain.emenyAllList[0].emenyList[k].GetComponent<HeroProperty>();
									if (!hPro.GetComponent<BaseUnitAI>().IsSummon && hPro.heroID == monsterShowForHP[i])
                                    {
										// The float cast keeps the fraction. For example, if the
										// base is 10000, a hurt value of 3000 puts a 2000-HP
										// monster at 1400.
										hPro.curHP = hPro.maxHp * (1 - (float)hurtBlooms[i] / ClientComm.m_PercentBase);
									}
								}
								for (int k = 0; k < btmain.emenyAllList2[0].emenyList.Count && k < monsterShowForHP.Count; ++k)
                                {
									HeroProperty hPro = btmain.emenyAllList2[0].emenyList[k].GetComponent<HeroProperty>();
									if (!hPro.GetComponent<BaseUnitAI>().IsSummon && hPro.heroID == monsterShowForHP[i])
                                    {
                                        hPro.curHP = hPro.maxHp * (1 - (float)hurtBlooms[i] / ClientComm.m_PercentBase);
                                    }
								}
							}
						}
					}
				}
			}
        }
    }

	/// <summary>
	/// Returns the activity's m_vecHurtBlood. A subclass can override this to supply another list.
	/// </summary>
	protected virtual List<UInt32> getHurtBloods()
	{
		return SystemGlobal.m_activity.m_vecHurtBlood;
	}
	/// <summary>
	/// 召唤怪物
	/// </summary>
	/// <returns>The summon.</returns>
	/// <param name="monsid">Monsid.</param>
	public GameObject createSummon(int monsid,Vector3 bornpos, BaseUnitAI.TeamType team, int level)
	{
		// Creates a summoned monster at runtime. It makes an empty GameObject named after the
		// model, binds the team scripts, switches the unit to the model, and applies stats at the
		// given level through SetMonster, where a level of 1 or less falls back to the config
		// level. Shader, scale and AI follow, and the RoleStates is registered. It returns null
		// when the monster or model row is missing, and it adds the monster to no team list or
		// enemy camp here.
		CData_Monster_Element monsterEl = CData_Monster.GetInstance().GetValue_ByID(monsid); 
		if(monsterEl.GetError())
		{
			return null;
		}
		CData_MonsterModle_Element monsterModel = CData_MonsterModle.GetInstance().GetValue_ByModleID(monsterEl.m_ModleID);
		if(monsterModel.GetError())
		{
			return null;
		}
		//创建object
		GameObject child = new GameObject(monsterModel.m_UnitName);
		child.transform.position = bornpos;
		bindScript2Character(child, team);
		BaseUnitAI ai = child.GetComponent<BaseUnitAI>();
		if(ai != null)
		{
			ai.changeUnit(monsterModel.m_UnitName);
			ai.UnitName = monsterModel.m_UnitName;
			ai.isFightSt = true;
			ai.UnitName = monsterModel.m_UnitName;
		}
		ai.IsSummon = true;
		ai.isFightSt = true;

		// SetMonster also adds the summon's max HP to the monster life totals.
		SetMonster(monsid, child, level);
        if (monsterModel.m_ShaderType > 0)
        {
            resetShaderByCfg(child, monsterModel.m_ShaderType);
        }
        
        ai.BodyScale = monsterModel.m_Scale;
        ai.BornEffectID = 0;
        ai.monstertype = monsterEl.m_MonsterType;
        ai.resetAI(0, true);

		stateCon.m_RoleStates.Add(child.GetComponent<RoleStates>());
		ai.setTeamType(team);
		return child;
	}
	
	/// <summary>
	/// Searches the opponent's hero infos linearly by m_heroID rather than by dictionary key.
	/// Returns null outside PvP, when there is no opponent data, or when no hero matches.
	/// </summary>
	public SystemData.HeroKeyInfo getPvpHeroInfo(int heroid)
	{
		if(SystemGlobal.s_BattleType != BattleType.BaType_PVP)
		{
			return null;
		}
		PoolHeroDataDB pvpInfo = getPvpHeroDataDB();
		if(pvpInfo == null)
		{
			return null;
		}
		SystemData.HeroKeyInfo keyInfo = null;
		foreach(SystemData.HeroKeyInfo heroInfo in pvpInfo.m_heroInfos.Values)
		{
			if(heroInfo.m_heroID == heroid)
			{
				keyInfo = heroInfo;
				break;
			}
		}
		return keyInfo;
	}
	/// <summary>
	/// Returns the multi-hero record in multi-team PvP, otherwise the competitor stored under
	/// s_PvpEnemyRank. Returns null outside PvP or when no entry exists for that rank.
	/// </summary>
	public virtual PoolHeroDataDB getPvpHeroDataDB()
	{
		if(SystemGlobal.s_BattleType != BattleType.BaType_PVP)
		{
			return null;
		}
		PoolHeroDataDB pvpInfo = null;
		if(SystemGlobal.s_IsMorePvp)
		{
			pvpInfo = CPVPEnter.Instance().m_CompetitorInfo_MoreHero;
		}
		else if(CPVPEnter.Instance().m_CompetitorInfos.ContainsKey((int)SystemGlobal.s_PvpEnemyRank))
		{
			pvpInfo = CPVPEnter.Instance().m_CompetitorInfos[(int)SystemGlobal.s_PvpEnemyRank];
		}
		return pvpInfo;
	}

	/// <summary>
	/// Chooses the team the same way as createPvpEnemy but does not sort it. In multi-team PvP it
	/// returns CPVPEnter's own list; otherwise it returns a new list in dictionary order.
	/// </summary>
	public List<int> getPvpEnemyTeam1()
	{
		if(SystemGlobal.s_BattleType != BattleType.BaType_PVP)
		{
			return null;
		}
		PoolHeroDataDB pvpInfo = getPvpHeroDataDB();
		if(pvpInfo == null)
		{
			return null;
		}
		List<int> ret = null;
		if (SystemGlobal.s_IsMorePvp) {
			ret = CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy;
		} else {
			ret = new List<int>();
			foreach(SystemData.HeroKeyInfo heroinfoItem in pvpInfo.m_heroInfos.Values)
			{
                ret.Add(heroinfoItem.m_heroID);
			}
		}
		return ret;
	}

	/// <summary>
	/// Orders hero ids by their config m_Sort in ascending order and keeps only the first hero for
	/// each sort value. For example, ids A, B and C with sorts 3, 1 and 3 give [B, A], and C is
	/// dropped.
	/// </summary>
	protected List<int> SortHeroList(List<int> heroList)
	{
		List<int> retHeroList = new List<int>();
		ArrayList tempSortList = new ArrayList();
		Dictionary<int, int> tempDict = new Dictionary<int, int>();
		foreach(int heroid in heroList)
		{
			CData_Hero_Element herodata = CData_Hero.GetInstance().GetValue_ByID(heroid);
			if(!tempSortList.Contains(herodata.m_Sort))
			{
				tempSortList.Add(herodata.m_Sort);
			}
			if(!tempDict.ContainsKey(herodata.m_Sort))
			{
				tempDict.Add(herodata.m_Sort, heroid);
			}
		}
		tempSortList.Sort();
		for(int i = 0; i < tempSortList.Count; ++i)
		{
			int heroid = tempDict[(int)tempSortList[i]];
			retHeroList.Add(heroid);
		}
		return retHeroList;
	}

    /// <summary>
    /// Builds the PvP enemy team. It picks the opponent's hero ids, sorts them by m_Sort, loads
    /// their skill levels, and makes one wave, or two when the pass names a crystal monster. Each
    /// hero is spawned in enemy mode with SetPlayer into wave 0. It returns without spawning
    /// anything when there is no opponent data.
    /// </summary>
    void createPvpEnemy()
    {
		PoolHeroDataDB pvpInfo = getPvpHeroDataDB();
		if (pvpInfo == null)
		{
			return;
		}
		List<int> pvpTeam1 = null;
        if (SystemGlobal.s_IsMorePvp)
        {
            pvpTeam1 = CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy;
        }
        else
        {
            pvpTeam1 = new List<int>();
            foreach (SystemData.HeroKeyInfo heroinfoItem in pvpInfo.m_heroInfos.Values)
            {
                 pvpTeam1.Add(heroinfoItem.m_heroID);
            }
        }
		pvpTeam1 = SortHeroList(pvpTeam1);

		SystemGlobal.GetInstance().initPvpEnemySkills(pvpInfo.m_heroInfos);
		btmain.totleWave = 1;
		//首关中将怪物的出生地往前偏移
		int skillCrystal = 0;
        // An empty m_MonsterCfg leaves skillCrystal at 0, so no crystal is made.
        if (Mgr.Prop.WorldMap.Config.m_MonsterCfg.Length > 0)
        {
            skillCrystal = Mgr.Prop.WorldMap.Config.m_MonsterCfg[0];
        }

        // A positive first m_MonsterCfg entry is used as a crystal monster id. office_sce shrinks
        // to 75%, and a second wave is added, because createEenmyCrystal writes into wave index 1.
        if (skillCrystal > 0)
        {
			btmain.office_sce *= 0.75f;
			btmain.totleWave += 1;
		}

		for (int i = 0; i < btmain.totleWave; ++i) 
		{
			btmain.emenyAllList.Add(new EmenyTeams());
			btmain.emenyAllList2.Add(new EmenyTeams());
		}

        byte[] pos2 = { 0, 0, 0 };
		int posck = 0;
		// Counting pass: posck ends as the pose-1 count and pos2 holds the count for each pose,
		// both ready before any position is computed.
		for(int i = 0; i < pvpTeam1.Count; ++i)
		{
			int monsid = pvpTeam1[i];
			CData_Hero_Element monsterEl = CData_Hero.GetInstance().GetValue_ByID(monsid); 
			if(monsterEl.GetError())
			{
				continue;
			}
			//动态计算出生点
			if(monsterEl.m_Pose >= 1 && monsterEl.m_Pose <= 3)
			{
				if(monsterEl.m_Pose == 1)
				{
					++posck;
				}
				pos2[monsterEl.m_Pose-1]++;
			}
			else
			{
				ILog.Warn("hero " + monsterEl.m_ID + "pos cfg error");
			}
		}
		
		// Uses row 2001, or row 2002 in scenes whose start position is 2, the same rule as PvE
		// wave 1.
		int scenePos = 2001;
		CData_EctypeScene_Element scene = CData_EctypeScene.GetInstance ().GetValue_ByID (Mgr.Prop.WorldMap.GetSceneID ());
		if (scene.m_MapStartPos == 2)
		{
			scenePos++;
		}
        CData_BattlePosCfg_Element position1 = CData_BattlePosCfg.GetInstance().GetValue_ByPosID(scenePos);

		// curBornx counts only spawned enemies, so a skipped hero leaves no gap in the x row,
		// unlike on the player side.
		byte curBornx = 0;
		byte[] posidx = {0,0,0};
		for(int i = 0; i < pvpTeam1.Count; i++)
		{
			int monsid = pvpTeam1[i];
			SystemData.HeroKeyInfo tmpHero = getPvpHeroInfo(monsid);
			if(tmpHero == null)
			{
				continue;
			}
			CData_Hero_Element monsterEl = CData_Hero.GetInstance().GetValue_ByID(tmpHero.m_heroID); 
			if(monsterEl.GetError())
			{
				continue;
			}
            string modelResName = monsterEl.m_UnitName;
            // Hero ids 1 and 2 use a model chosen by the opponent's fashion id.
            if (tmpHero.m_heroID == 1 || tmpHero.m_heroID == 2)
            {
                modelResName = MisaVia.LittlePackage.getMainHeroModelResName((byte)tmpHero.m_heroID, pvpInfo.m_stFashion.m_ucFashionID);
            }
			//位置
			Vector3 vBornPos = calBornPos((byte)monsterEl.m_Pose, pos2[0], curBornx, posidx[monsterEl.m_Pose-1], position1, true);
			GameObject enemy = SetMonsterSt(modelResName, vBornPos, curBornx, posck, btmain.office_sce, monsterEl.m_Pose); //这个函数创建了显示出来的实际进入战斗的敌人
			
			if (enemy != null)
			{
				// The pose rank advances only after a successful spawn.
				posidx[monsterEl.m_Pose-1]++;
				// The opponent's main hero is id 1 when their hero infos contain it, otherwise id
				// 2. That id is passed as MainHeroID, and the matching object becomes
				// gunHeroEnemy.
				int pScaleid = 1;
				if (!pvpInfo.m_heroInfos.ContainsKey(pScaleid))
				{
					pScaleid = 2;
				}
				SetPlayer(tmpHero.m_heroID, enemy, tmpHero, pScaleid, false, pvpInfo.m_ucPetID, pvpInfo.m_ucPetLv);
				if (tmpHero.m_heroID == pScaleid)
				{
					btmain.gunHeroEnemy = enemy;
				}
				
				BaseUnitAI player = enemy.GetComponent<BaseUnitAI>();
				player.setTeamType(BaseUnitAI.TeamType.EmenyTeam);
				// AI start is staggered by team index, as on the player side.
				player.resetAI(i * BaseUnitAI.s_fAIDelayCell, true);
                player.player_pos = monsterEl.m_Pose;
                player.player_sort = monsterEl.m_Sort;
				btmain.emenyAllList[0].emenyList.Add(player);
				
				stateCon.m_RoleStates.Add(enemy.GetComponent<RoleStates>());
				stateCon.m_EnemyCamp.Add(enemy);
				++curBornx;
			}
		}
		
		// The crystal is created after the team, in the extra wave.
		if (skillCrystal > 0)
		{
			createEenmyCrystal(skillCrystal);
		}
    }

	/// <summary>
	/// 绑定数据,设定人物属性;
	/// </summary>
	/// <param name="nHeroId">创建的英雄ID.</param>
	protected void setMyHeroProperty(GameObject player, int nHeroId, PoolHeroDataDB heroData = null)
	{
		// Sets up stats from heroData, which is null outside ComHero passes, computes them, fills
		// HP to max and MP to base. The max HP, truncated to int, is added to playerTotalLife, and
		// the sum is copied into curPlayerTotalLife; for example, heroes with 1000.7 and 800 give
		// 1800.
		HeroProperty pro = player.GetComponent<HeroProperty>();
		pro.InitPro(nHeroId, heroData);
		pro.Count();
		pro.curHP = pro.maxHp;
		pro.curMP = pro.m_BaseMp;
		stateCon.curPlayerTotalLife = stateCon.playerTotalLife += (int)pro.maxHp;
	}


	/// <summary>
	/// Works like setMyHeroProperty but uses the opponent's data and leaves the player life totals
	/// unchanged. Does nothing when there is no opponent data.
	/// </summary>
	protected void setPvpHeroProperty(GameObject player, int nHeroId)
	{
        PoolHeroDataDB pvpInfo = getPvpHeroDataDB();
        if (pvpInfo == null)
        {
            return;
        }
		HeroProperty pro = player.GetComponent<HeroProperty>();
		pro.InitPro(nHeroId, pvpInfo);
		pro.Count();
		pro.curHP = pro.maxHp;
		pro.curMP = pro.m_BaseMp;
	}
	/// <summary>
	/// 初始化人物;
	/// </summary>
	/// <param name="nHeroId">创建的英雄ID.</param>
	public virtual void SetPlayer(int nHeroId, GameObject player, SystemData.HeroKeyInfo heroinfo, int MainHeroID, bool isSelf, int petId, int petLv, PoolHeroDataDB heroData = null)
	{
		// Sets up one hero object in this order: model via SetPlayerMid, main-hero quality ring,
		// name and scale, stats, halo entries, normal attack, ultimate chain, pet skill, regular
		// skills, triggered passives, gun skills and run effect. isSelf selects the player's own
		// stats and skill levels; otherwise the PvP opponent's are used. MainHeroID names the hero
		// id treated as the main hero.
		SetPlayerMid(nHeroId, player);
		if (nHeroId == MainHeroID)
		{
			//如果是主角则加上外面那个光效；
			int nQualityTax = heroinfo.m_heroQuality / 10 ;
			// Quality is divided by 10 with integer division to pick the ring prefab; for example,
			// quality 43 loads common_guangquan4.
			string szName = "common_guangquan" + nQualityTax;
			UnityEngine.Object oMainHeroFlag = Game.ResourceManager.Instance.TryGetResObj(szName, null, null, true, true, ResMgr.Resource.UFResUseType.Character);
			if (oMainHeroFlag) 
			{
				GameObject objHeroFlag = Instantiate(oMainHeroFlag) as GameObject;
				Transform[] transArry = objHeroFlag.GetComponentsInChildren<Transform>();
				foreach (Transform tt in transArry)
				{
					// The ring and all its children are put on layer 9 before being parented to
					// the hero.
					tt.gameObject.layer = 9;
				}
                objHeroFlag.transform.parent = player.transform;
                objHeroFlag.transform.localPosition = Vector3.zero;
			}
		}
		CData_Hero_Element heroOrg = CData_Hero.GetInstance().GetValue_ByID(nHeroId);
		HeroProperty pro =  player.GetComponent<HeroProperty>();
		player.name = heroOrg.m_Name;
		// The scale is multiplied rather than set, so each call scales the object again.
		float x = pro.transform.localScale.x * heroOrg.m_HeroScale;
		float y = pro.transform.localScale.y * heroOrg.m_HeroScale;
		float z = pro.transform.localScale.z * heroOrg.m_HeroScale;
		pro.transform.localScale = new Vector3(x,y,z);
		BaseUnitAI biai = player.GetComponent<BaseUnitAI>();
		if(biai)
		{
			biai.BodyScale = heroOrg.m_HeroScale;
		}
		if (isSelf)
		{
			setMyHeroProperty(player, nHeroId, heroData);
		}
		else
		{
			setPvpHeroProperty(player, nHeroId);
		}
		
        // nSkkkl and nGunSkillIndex count the entries added to the kill_action and m_ActionsList
        // groups.
        int nSkkkl = 0;
        int nGunSkillIndex = 0;

        //光环技能
        int[] heroSkillLvs = heroinfo.m_heroSkills.ToArray();
        // m_heroSkills[i] is the level of the halo candidate m_BornSkill[i+1], so at most
        // m_BornSkill.Length-1 entries are checked. For example, 4 levels with 3 born skills
        // checks 2.
        int haloCount = heroSkillLvs.Length;
        if (haloCount > heroOrg.m_BornSkill.Length - 1)
        {
            haloCount = heroOrg.m_BornSkill.Length - 1;
        }
        for (int i = 0; i < haloCount; i++)
        {
            if (heroSkillLvs[i] > 0)
            {
                CData_Skill_Element haloSkill = CData_Skill.GetInstance().GetValue_BySkillID(heroOrg.m_BornSkill[i + 1]);
                // Spell type 5 marks a halo. The hero is added to haveHaloRoleList once per such
                // skill, and each non-zero effect id adds an (effect, skill, level) vector.
                if (!haloSkill.GetError() && haloSkill.m_SpellEffType == 5)
                {
                    stateCon.haveHaloRoleList.Add(pro);
                    int[] haloEffects = new int[] { haloSkill.m_EffectID1, haloSkill.m_EffectID2, haloSkill.m_EffectID3 };
                    for (int k = 0; k < haloEffects.Length; k++)
                    {
                        if (haloEffects[k] != 0)
                        {
                            Vector3 haloItem = new Vector3(haloEffects[k], haloSkill.m_SkillID, heroSkillLvs[i]);
                            player.GetComponent<RoleStates>().haveHalo.Add(haloItem);
                        }
                    }
                }
            }
        }

        //普通攻击的添加
        SetPlayerSkill(heroOrg.m_NormalSkill[0], player, -1);
        //必杀技
        int skilllv = 1;
        // Non-main heroes with quality 40 or more use the ultimate id plus 40; for example, skill
        // 1200 becomes 1240.
        int useSkill = heroOrg.m_UseSkill;
        if (heroinfo.m_heroID != MainHeroID && heroinfo.m_heroQuality >= 40)
        {
            useSkill = heroOrg.m_UseSkill + 40;
        }
        // The skill level comes from the player's own data or from the opponent's and is raised to
        // at least 1.
        if (useSkill > 0)
        {
            if (isSelf)
            {
                skilllv = SystemGlobal.GetInstance().getMySkillLv(nHeroId, useSkill);
            }
            else
            {
                skilllv = SystemGlobal.GetInstance().getPvpEnemySklLv(useSkill);
            }
            if (skilllv < 1)
            {
                skilllv = 1;
            }
            // The ultimate is appended to kill_action. SetPlayerSkill_sk ignores the index for
            // non-gun skills.
            SetPlayerSkill_sk(useSkill, player, 1, false, skilllv);
            ++nSkkkl;
        }

        BaseAttack atp = player.GetComponent<BaseAttack>();
		atp.kill_action.allSk ++ ;

        // skilltime_uk takes the ultimate's lock. The walk follows m_SkillActive[0] links, adding
        // each linked skill to kill_action at the same level and counting it in allSk. It stops at
        // a missing row or a link that is absent or below 1.
        CData_Skill_Element necessarySkill = CData_Skill.GetInstance().GetValue_BySkillID(useSkill);
        atp.kill_action.skilltime_uk = necessarySkill.m_SkillLock;
        while (!necessarySkill.GetError())
        {
            int[] skillActArr = necessarySkill.m_SkillActive;
            if (skillActArr.Length <= 0 || skillActArr[0] < 1)
            {
                break;
            }
            SetPlayerSkill_sk(skillActArr[0], player, 1, false, skilllv);
            atp.kill_action.allSk++;	//必杀技添加
            necessarySkill = CData_Skill.GetInstance().GetValue_BySkillID(skillActArr[0]);
        }

		//宠物技能
		if(nHeroId == MainHeroID && petId > 0 && petLv > 0)
		{
			// Only the main hero with a positive pet id and level gets the pet skill. The last
			// action already in kill_action gets skill_type_tg "1" before the pet skill is
			// appended at the pet's level.
			CData_Pet_Element petdata = LeadSummon.Instance().Pet(petId);
			if (!petdata.GetError())
			{
				BaseAttack sacc = atp;
				
				//添加
				int cDMActionsSize = sacc.kill_action.m_Actions.Count;
				if(cDMActionsSize > 0)
				{
					RoleAttackBase attb = sacc.kill_action.m_Actions[cDMActionsSize - 1];
					attb.skill_type_tg = "1";
				}
				
				int skills  = petdata.m_AddHeroSkill;
				SetPlayerSkill_sk(skills, player, 1, false, petLv);//设置技能ID
				atp.kill_action.allSk++;
			}
		}
        //技能添加
		int normalSkillCount = heroOrg.m_NormalSkill.Length;
        int[] skillsarry = heroOrg.m_Skill;
        // When the hero has several normal attacks, every m_Skill entry equal to one of them is
        // replaced by a randomly chosen normal attack.
        if (normalSkillCount > 1)
        {
            for (int i = 0; i < heroOrg.m_Skill.Length; i++)
            {
                bool isexit = false;
                for (int j = 0; j < normalSkillCount; j++)
                {
                    if (heroOrg.m_Skill[i] == heroOrg.m_NormalSkill[j])
                    {
                        isexit = true;
                        break;
                    }
                }
                if (isexit)
                {
                    int skillIndex = GameRandom.Random(0, normalSkillCount);
                    skillsarry[i] = heroOrg.m_NormalSkill[skillIndex];
                }
            }
        }
		
        //技能添加
        for (int j = 0; j < skillsarry.Length; j++)
        {
            int skillid = skillsarry[j];

            if (isSelf)
            {
                skilllv = SystemGlobal.GetInstance().getMySkillLv(nHeroId, skillid);
            }
            else
            {
                skilllv = SystemGlobal.GetInstance().getPvpEnemySklLv(skillid);
            }

            // An unlearned skill (level below 1) becomes the first normal attack when
            // limitSkillByLv is true, and is built at level 1 in either case.
            if (skilllv < 1)
            {
                if (limitSkillByLv)
                {
                    skillid = heroOrg.m_NormalSkill[0];
                }
                skilllv = 1;
            }

            CData_Skill_Element skillInfo = CData_Skill.GetInstance().GetValue_BySkillID(skillid);
            if (skillInfo.GetError())
            {
                continue;
            }

            //技能处理
            if (skillInfo.m_SpellEffType == 3)
            {
				// Spell type 3 goes into the kill_action group, which takes the skill's cooldown
				// and lock. Each link in the skill's chain updates the lock as well.
				atp.kill_action.grouptime = skillInfo.m_SkillCD;
				SetPlayerSkill_sk(skillid, player,nSkkkl,false,skilllv);
				atp.kill_action.skilltime_uk = skillInfo.m_SkillLock;
				atp.kill_action.allSk ++ ;
				
				while(true)
				{
					int[] skillActive = skillInfo.m_SkillActive;
					if (skillActive.Length <= 0 || skillActive[0] < 1)
					{
						break;
					}
					SetPlayerSkill_sk(skillActive[0], player, nSkkkl, false, skilllv);
					//被动技能添加
					skillInfo = CData_Skill.GetInstance().GetValue_BySkillID(skillActive[0]);
					atp.kill_action.allSk ++ ;
					atp.kill_action.skilltime_uk = skillInfo.m_SkillLock;
				}
                nSkkkl++;
            }
            else
            {
                // Every other skill gets its own new m_ActionsList group. nGunSkillIndex matches
                // the new group only while m_ActionsList was empty when SetPlayer started for this
                // hero.
                atp.m_ActionsList.Add(new UnitSkill());
                atp.m_ActionsList[nGunSkillIndex].grouptime = skillInfo.m_SkillCD;
                SetPlayerSkill(skillid, player,nGunSkillIndex,skilllv);
				atp.m_ActionsList[nGunSkillIndex].allSk ++ ;
				while(true)
				{
					int[] skillActive = skillInfo.m_SkillActive;
					if (skillActive.Length <= 0 || skillActive[0] < 1)
					{
						break;
					}
					SetPlayerSkill(skillActive[0], player, nGunSkillIndex, skilllv);
					skillInfo = CData_Skill.GetInstance().GetValue_BySkillID(skillActive[0]);
					atp.m_ActionsList[nGunSkillIndex].allSk ++ ;
				}
                nGunSkillIndex++;
            }
        }

        // Born skills with spell type 6 are triggered passives.
        CData_Hero_Element cDHElem = CData_Hero.GetInstance().GetValue_ByID(nHeroId);
        //被动技能
        for(int n = 0; n < cDHElem.m_BornSkill.Length; n++)
		{
			CData_Skill_Element skillElem = CData_Skill.GetInstance().GetValue_BySkillID(cDHElem.m_BornSkill[n]);
			CData_TriggerSkill_Element trigerEle = CData_TriggerSkill.GetInstance().GetValue_ByTriggerSkillID(cDHElem.m_BornSkill[n]);
			if(skillElem.m_SpellEffType == 6)
			{
                // A passive is active only when the skill named by its trigger row's m_NeedSkill
                // has a level above 0. That level becomes the level of every RoleAttack in its
                // chain.
                int isactive = IsSkillActive(nHeroId, trigerEle.m_NeedSkill, isSelf);	//被动技能ID
				if (isactive <= 0)
					continue;
				BaseAttack atk = atp;
                RoleAttack robj = initRoleAtt(skillElem.m_SkillID, isactive);
                if (robj == null)
                {
                    return;
                }
                atk.m_Actions_triger.Add(robj);
                while (true)
                {
                    int[] skillActive = skillElem.m_SkillActive;
                    if (skillActive.Length <= 0 || skillActive[0] < 1)
                    {
                        break;
                    }
                    RoleAttack ratk = initRoleAtt(skillActive[0], isactive);
                    // The passive chain stops at a missing link or at a link whose spell type
                    // differs from the current skill's.
                    if (ratk == null || ratk.spellEffType != skillElem.m_SpellEffType)
						break;
					ratk.m_ParentSkillID = skillElem.m_SkillID;
					atk.m_Actions_triger.Add(ratk);
					skillElem = CData_Skill.GetInstance().GetValue_BySkillID(skillActive[0]);
				}
			}
		}

		// m_byPvpGunIndx stays 0 unless a gun group's skill belongs to the current gun, either
		// plain or evolved.
		atp.m_byPvpGunIndx = 0;
		if(nHeroId == MainHeroID)
		{
			//枪支技能
            List<GunInfo> vGunList = GunSkillData.GetInstance().gunData;
            // In the player's own battles every gun in GunSkillData gets a group. The opponent
            // gets one group built from their gun id, which uses the evolved skill once the gun
            // level reaches m_EvolutionLv; for example, evolution level 5 and gun level 6 picks
            // m_EvolutionKillID.
            int curGun = StaticMethod.getBattleCurGunID();
			if (!isSelf)
			{
                vGunList = new List<GunInfo>();
                PoolHeroDataDB pvpInfo = getPvpHeroDataDB();
				if (pvpInfo != null && pvpInfo.m_ucGunID > 0)
				{
                    curGun = pvpInfo.m_ucGunID;
					CData_Gunskill_Element gunElem = CData_Gunskill.GetInstance().GetValue_ByGunID(pvpInfo.m_ucGunID);
					if (!gunElem.GetError())
					{
                        GunInfo gunInfo;
                        gunInfo.m_ucGunLv = pvpInfo.m_ucGunLv;
                        gunInfo.m_uiSkillID = (uint)gunElem.m_GunskillID;
						if (pvpInfo.m_ucGunLv >= gunElem.m_EvolutionLv)
						{
							gunInfo.m_uiSkillID = (uint)gunElem.m_EvolutionKillID;
						}
                        vGunList.Add(gunInfo);
					}
				}
			}

            // The gun level is used as the skill level for the gun's whole chain.
            for (int i = 0; i < vGunList.Count; i++)
            {
				int tCurGunSkillId = (int)vGunList[i].m_uiSkillID;
                skilllv = vGunList[i].m_ucGunLv;
                CData_Skill_Element skillInfo = CData_Skill.GetInstance().GetValue_BySkillID(tCurGunSkillId);
                if (skillInfo.GetError())
                {
                    continue;
                }

                //添加技能数据
                atp.m_GunActionsList.Add(new UnitSkill());
                int nGunIndex = atp.m_GunActionsList.Count - 1;
                atp.m_GunActionsList[nGunIndex].grouptime = skillInfo.m_SkillCD;

                SetPlayerSkill_sk(tCurGunSkillId, player, nGunIndex, true, skilllv);
                atp.m_GunActionsList[nGunIndex].allSk++;

                atp.m_GunActionsList[nGunIndex].skilltime_uk = skillInfo.m_SkillLock;

				CData_Gunskill_Element gunElem = CData_Gunskill.GetInstance().GetValue_ByGunID(curGun);
				// When several groups match the current gun, the last one wins.
				if (gunElem.m_GunskillID == tCurGunSkillId || gunElem.m_EvolutionKillID == tCurGunSkillId)
				{
					atp.m_byPvpGunIndx = (byte)nGunIndex;
				}
                while (true)
                {
                    int[] skillActive = skillInfo.m_SkillActive;
                    if (skillActive.Length <= 0 || skillActive[0] < 1)
                    {
                        break;
                    }
                    SetPlayerSkill_sk(skillActive[0], player, nGunIndex, true, skilllv);
                    skillInfo = CData_Skill.GetInstance().GetValue_BySkillID(skillActive[0]);
                    atp.m_GunActionsList[nGunIndex].allSk++;	//被动技能
                }
            }
		}

		// The run effect is attached only when it loads and the unit has a BaseUnitAI.
		GameObject gunEffectObj = Game.ResourceManager.Instance.TryGetResObj("common_yanchen",null,null,true,true,ResMgr.Resource.UFResUseType.Character) as GameObject;
		if(gunEffectObj != null && biai != null)
		{
			biai.setRunEffect(gunEffectObj);
		}
	}
	
	/// <summary>
	/// Returns the skill level from the player's own data or from the opponent's. Callers treat a
	/// value above 0 as active and use it as the level.
	/// </summary>
	private int IsSkillActive(int nHeroId, int sklid, bool isSelf=true)
	{
		//判断技能是否激活
		int hasExist = 0;
		if (isSelf)
		{
			hasExist = SystemGlobal.GetInstance().getMySkillLv(nHeroId, sklid);
		}
		else
		{
			hasExist = SystemGlobal.GetInstance().getPvpEnemySklLv(sklid);
		}
		return hasExist;
	}
	
	/// <summary>
	/// Copies a monster row and its model row into HeroProperty: identity, pose, camp, combat
	/// stats, race and element modifiers, scale, and base HP, attack and defence. It then applies
	/// the pass bonus for difficulty 27, fills HP and MP, adds to the monster life totals, builds
	/// the normal and skill actions, and attaches the first foot effect. It returns early when a
	/// row is missing or a modifier array has the wrong length.
	/// </summary>
	public void SetMonster(int nMonsterId, GameObject player, int level = 1)
	{
		CData_Monster_Element monsterOrg = CData_Monster.GetInstance().GetValue_ByID(nMonsterId);
		if(monsterOrg.GetError())
		{
			return ;
		}
		CData_MonsterModle_Element monsterModel = CData_MonsterModle.GetInstance().GetValue_ByModleID(monsterOrg.m_ModleID);
		if(monsterModel.GetError())
		{
			return;
		}
        HeroProperty pro = player.GetComponent<HeroProperty>();
		player.name = monsterOrg.m_Name;
		pro.heroName = monsterOrg.m_Name;
        // A level of 1 or less uses the config level, so passing 1 behaves like the default; for
        // example, createSummon with level 5 keeps 5.
        if (level <= 1)
        {
            level = monsterOrg.m_Level;
        }
		pro.heroLevel = level;
		pro.heroID = monsterOrg.m_ID;
		pro.monsterType = monsterOrg.m_MonsterType;
		pro.PoseType = monsterModel.m_MonsterPose;
		pro.heroUnitName = monsterModel.m_UnitName;
		pro.m_CraneProfeb = monsterModel.m_CraneProfeb;
		pro.m_CraneScale = monsterModel.m_CraneScale;
		
		pro.CampType = monsterModel.m_CampType;
		pro.Nation  = monsterModel.m_Nation;
		pro.Family = monsterModel.m_Family;
		pro.Element  = monsterModel.m_Element;
		pro.Weapon = monsterModel.m_Weapon;
		
		pro.m_beHurtType = monsterOrg.m_BeHurtType;
		pro.m_AttSpeed = monsterOrg.m_AttSpeed; //攻速
		pro.m_LightThrough = monsterOrg.m_LightThrough; //光属性穿透
		pro.m_DarkThrough = monsterOrg.m_DarkThrough; //暗属性穿透
		pro.m_HitOdds = monsterOrg.m_HitOdds;  //命中几率
		pro.m_Dodge = monsterOrg.m_Dodge; //闪避
		pro.m_Sorb = monsterOrg.m_Sorb;  //吸收
		pro.m_Crit = monsterOrg.m_Crit; //暴击率
		pro.m_CritSub = monsterOrg.m_CritSub; //状态抵抗
		pro.m_CritMultAdd = monsterOrg.m_CritMultAdd; //暴击伤害
		pro.m_CritMultSub = monsterOrg.m_CritMultSub; //暴击减免
		pro.m_TreatAdd = monsterOrg.m_TreatAdd; //治疗加成
		pro.m_BeTreatAdd = monsterOrg.m_BeTreatAdd; //被治疗加成
		pro.m_HpPer = 0;			//最大Hp加成比
		pro.m_AttPer = 0;			//攻击力比
		pro.m_LightDefPer = monsterOrg.m_LightDefPer;		//光减伤比
		pro.m_DarkDefPer = monsterOrg.m_DarkDefPer;		//暗减伤比
		pro.m_LightHurtAdd = 0;		//光伤害加成比
		pro.m_DarkHurtAdd = 0;		//暗伤害加成比
		pro.m_LightHurtSub = monsterOrg.m_LightHurtSub;		//受光属性法术伤害减免
		pro.m_DarkHurtSub = monsterOrg.m_DarkHurtSub;		//受暗属性法术伤害减免
		
		pro.m_FloatRes = monsterOrg.m_FloatRes;		//浮空抵抗
		pro.m_SilenceRes = monsterOrg.m_SilenceRes;		//沉默抵抗
		pro.m_DizzyRes =  monsterOrg.m_DizzyRes;		//眩晕抵抗
		pro.m_PushRes = monsterOrg.m_PushRes;		//击退抵抗
		pro.m_Block = monsterOrg.m_Block;		//格档
		pro.m_RealDamage = monsterOrg.m_RealDamage;		//真实伤害
		// Monsters have zero base MP, so curMP starts at 0.
		pro.m_BaseMp = 0;
		pro.m_HpPassGrowth = 0;
		pro.m_MpPassGrowth = 0;

		// The race arrays need exactly 4 entries and the element arrays exactly 6. Otherwise a
		// warning is logged and the rest of the setup is not done.
		if(monsterOrg.m_RaceHurtAdd.Length != 4)
		{
			ILog.WarnFormat("Monster csv error:id={0}", nMonsterId);
			return;
		}
		pro.m_HumanHurtAdd = monsterOrg.m_RaceHurtAdd[0];		//对人的伤害
		pro.m_BloodHurtAdd = monsterOrg.m_RaceHurtAdd[1];		//对血的伤害
		pro.m_WolfHurtAdd = monsterOrg.m_RaceHurtAdd[2];		//对狼的伤害
		pro.m_DevilHurtAdd = monsterOrg.m_RaceHurtAdd[3];		//对魔的伤害
		if(monsterOrg.m_RaceHurtSub.Length != 4)
		{
			ILog.WarnFormat("Monster csv error:id={0}", nMonsterId);
			return;
		}
		pro.m_HumanHurtSub = monsterOrg.m_RaceHurtSub[0];		//受人的伤害
		pro.m_BloodHurtSub = monsterOrg.m_RaceHurtSub[1];		//受血的伤害
		pro.m_WolfHurtSub = monsterOrg.m_RaceHurtSub[2];		//受狼的伤害
		pro.m_DevilHurtSub = monsterOrg.m_RaceHurtSub[3];		//受魔的伤害

		pro.BodyRetain = monsterOrg.m_BodyRetain > 0 ? true:false;
		pro.heroType = monsterOrg.m_MonsterType;
		pro.KickOffRes = monsterOrg.m_KickOffRes;///击飞抵抗
		pro.BitOffRes = monsterOrg.m_BitOffRes; //击倒抵抗
		pro.ComboSuss = monsterOrg.m_ComboSuss; ///combo成功率
		pro.ComboRes = monsterOrg.m_ComboRes;///combo抵抗
		pro.TotalHurtSub = monsterOrg.m_TotalHurtSub;  //总伤害减免
		
		if(monsterOrg.m_ElementAdd.Length != 6)
		{
			ILog.WarnFormat("Monster csv error:id={0}", nMonsterId);
			return;
		}
		pro.ElementAdd1 = monsterOrg.m_ElementAdd[0];//增加*对*属性的输出
		pro.ElementAdd2 = monsterOrg.m_ElementAdd[1];//增加*对*属性的输出
		pro.ElementAdd3 = monsterOrg.m_ElementAdd[2];//增加*对*属性的输出
		pro.ElementAdd4 = monsterOrg.m_ElementAdd[3];//增加*对*属性的输出
		pro.ElementAdd5 = monsterOrg.m_ElementAdd[4];//增加*对*属性的输出
		pro.ElementAdd6 = monsterOrg.m_ElementAdd[5];//增加*对*属性的输出

		if(monsterOrg.m_ElementSub.Length != 6)
		{
			ILog.WarnFormat("Monster csv error:id={0}", nMonsterId);
			return;
		}
		pro.ElementSub1 = monsterOrg.m_ElementSub[0];///减少*对*属性的输出
		pro.ElementSub2 = monsterOrg.m_ElementSub[1];///减少*对*属性的输出
		pro.ElementSub3 = monsterOrg.m_ElementSub[2];///减少*对*属性的输出
		pro.ElementSub4 = monsterOrg.m_ElementSub[3];///减少*对*属性的输出
		pro.ElementSub5 = monsterOrg.m_ElementSub[4];///减少*对*属性的输出
		pro.ElementSub6 = monsterOrg.m_ElementSub[5];///减少*对*属性的输出

		float x = pro.transform.localScale.x * monsterModel.m_Scale;
		float y = pro.transform.localScale.y * monsterModel.m_Scale;
		float z = pro.transform.localScale.z * monsterModel.m_Scale;
		pro.transform.localScale = new Vector3(x,y,z);

		// m_originalPro is copied from m_CurPro before the base HP, attack and defences are
		// written, and Count then derives the final values.
		pro.m_originalPro = (float[])pro.m_CurPro.Clone();
		pro.m_Hp = monsterOrg.m_Hp;
		pro.m_Att = monsterOrg.m_Att;
		pro.m_LightDef = monsterOrg.m_LightDef;
		pro.m_DarkDef = monsterOrg.m_DarkDef;
		pro.Count();

		CData_EctypeCfg_Element ectypeEl = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
		// For difficulty 27, the add-value row chosen by the CNoManLandInfo panel is put in front
		// of the monster's name, and it scales the attributes.
		if (ectypeEl.m_EctypeDifficulty == 27)
		{
			int AddValueID = Mgr.UI.GetPanel<CNoManLandInfo>(FrameID.FRAME_ECTYPENOMANLANDINFO).GetAddVaLueID();
			CData_EctypeNoManLandAddValueCfg_Element addValue = CData_EctypeNoManLandAddValueCfg.GetInstance().GetValue_ByAddValueID(AddValueID);

			string name = addValue.m_AddValueText + monsterOrg.m_Name;
			player.name = name;
			pro.heroName = name;

			// Each non-zero m_EnumAttr[j] is a per-mille factor applied to the attribute whose
			// emAttr name matches enum value j of the add-value table; for example, 1500
			// multiplies it by 1.5.
			for (int j=0; j<addValue.m_EnumAttr.Length; j++)
			{
				if (addValue.m_EnumAttr[j] != 0)
				{
					string EnumAttr= ((CData_EctypeNoManLandAddValueCfg_Element.emAttr)j).ToString();
					// Every emAttr name of the add-value table must also exist in
					// CData_Hero_Element.emAttr, or Enum.Parse throws.
					int intEnumAttr = (int)Enum.Parse(typeof(CData_Hero_Element.emAttr), EnumAttr) ;
					pro.m_CurPro[intEnumAttr] = pro.m_CurPro[intEnumAttr] * (addValue.m_EnumAttr[j] / 1000f) ;
				}
			}
			// The snapshot is taken again after scaling, and Count recomputes from the scaled
			// values.
			pro.m_originalPro = (float[])pro.m_CurPro.Clone();
			pro.Count();
		}
		
		pro.curHP = pro.maxHp;
		pro.curMP = pro.m_BaseMp;
		// Adds the max HP, truncated to int, to monsterTotalLife and copies the sum into
		// curMonsterTotalLife.
		stateCon.curMonsterTotalLife = stateCon.monsterTotalLife += (int)pro.maxHp;

        // Monster skills are built with isMonsSkill true, so their summon ids are not shifted by
        // level.
        SetMonsterSkill(player, -1, monsterOrg.m_NormalSkill);
		BaseAttack atp = player.GetComponent<BaseAttack>();
		//技能添加
		for (int j = 0; j < monsterOrg.m_Skill.Length; j++)
		{
			CData_Skill_Element skillInfo = CData_Skill.GetInstance().GetValue_BySkillID(monsterOrg.m_Skill[j]);

			//技能处理
            if (skillInfo.m_SpellEffType == 3)
			{
				// Spell type 3 goes to kill_action; other skills get their own m_ActionsList
				// group. The do-while follows m_SkillActive links at the monster's level and stops
				// at a missing link or a missing row.
				atp.kill_action.grouptime = skillInfo.m_SkillCD;
				SetMonsterSkill(player, -2, monsterOrg.m_Skill[j], (int)(pro.heroLevel));
                atp.kill_action.allSk++;
                do
                {
                    int[] skillActive = skillInfo.m_SkillActive;
                    if (skillActive == null || skillActive.Length <= 0 || skillActive[0] < 1)
                    {
                        break;
                    }
                    SetMonsterSkill(player, -2, skillActive[0], (int)(pro.heroLevel));
                    atp.kill_action.allSk++;
                    skillInfo = CData_Skill.GetInstance().GetValue_BySkillID(skillActive[0]);
				}while(!skillInfo.GetError());
			}
            else
            {
				// The group index is taken from the list's count, so it stays correct even when
				// the list already had entries.
				atp.m_ActionsList.Add(new UnitSkill());
				int nGunIndex = atp.m_ActionsList.Count - 1;
				atp.m_ActionsList[nGunIndex].grouptime = skillInfo.m_SkillCD;
				SetMonsterSkill(player, nGunIndex, monsterOrg.m_Skill[j], (int)(pro.heroLevel));
				atp.m_ActionsList[nGunIndex].allSk++;
                do
                {
                    int[] skillActive = skillInfo.m_SkillActive;
                    if (skillActive == null || skillActive.Length <= 0 || skillActive[0] < 1)
                    {
                        break;
                    }
                    SetMonsterSkill(player, nGunIndex, skillActive[0], (int)(pro.heroLevel));
                    atp.m_ActionsList[nGunIndex].allSk++;
                    skillInfo = CData_Skill.GetInstance().GetValue_BySkillID(skillActive[0]);
				}while(!skillInfo.GetError());
			}
		}

        // m_FootEffect[0] is the resource name. The effect is parented to the monster and placed
        // at the local position of FollowEffBind.
        if (monsterModel.m_FootEffect != null && monsterModel.m_FootEffect.Length > 0)
        {
            UnityEngine.Object objEft = Game.ResourceManager.Instance.TryGetResObj(monsterModel.m_FootEffect[0], null, null, true, true, ResMgr.Resource.UFResUseType.Character);
            GameObject effectobj = objEft as GameObject;
            if (effectobj != null)
            {
                GameObject instEft = BaseUnitAI.playSkillEffect(effectobj, player, Quaternion.identity, false);
                if (instEft != null)
                {
                    instEft.transform.parent = player.transform;
					BaseUnitAI bui = player.GetComponent<BaseUnitAI>();
					if(bui != null)
					{
						Transform point = bui.FollowEffBind;
						instEft.transform.localPosition = point.transform.localPosition;
					}
                    if (monsterModel.m_FootEffect.Length >= 2)
                    {
                        // The optional scale in m_FootEffect[1] is parsed with the invariant
                        // culture, so "1.5" reads the same under any system locale.
                        EffectScaler.Instance.UpdateScaler(instEft, float.Parse(monsterModel.m_FootEffect[1], System.Globalization.CultureInfo.InvariantCulture));
                    }
                }
            }
        }
    }
	
	/// <summary>
	/// 实例化一个技能模板
	/// </summary>
	/// <returns>The rolea tt.</returns>
	/// <param name="nSkillId">技能ID.</param>
	/// <param name="skllv">技能等级.</param>
	/// <param name="isMonsSkill">是不是怪物技能，怪物技能并不进行技能ID的计算.</param>
	protected RoleAttack initRoleAtt(int nSkillId, int skllv = 1, bool isMonsSkill = false)
	{
		// Turns one skill row into a RoleAttack: animation names and speeds, sounds, effect lists,
		// timings, targeting, bullets, parameters, camera flags, after-image and summon data. Logs
		// and returns null when the row is missing. Effect lists keep only entries whose first
		// string is neither "0" nor empty.
		CData_Skill_Element skillOrg = CData_Skill.GetInstance().GetValue_BySkillID(nSkillId);
		if (skillOrg.GetError())
		{
			ILog.Warn("skillId" + nSkillId + "---miss");
			return null;
		}
		RoleAttack ak = new RoleAttack();
		ak.skill_id = skillOrg.m_SkillID;
		ak.skill_lv = skllv;
		ak.spellEffType = skillOrg.m_SpellEffType;
		ak.attack = 98;
		ak.addpow = skillOrg.m_AddPower;
		ak.bulletType = skillOrg.m_BulletType.ToString();
		ak.bulletHight = skillOrg.m_FireBulletHight;
		ak.shakeid = skillOrg.m_Shake.ToString();
		ak.skill_type_tg = skillOrg.m_SkillActiveCon.ToString();
		ak.firstAnimiName = CheckAmini(skillOrg.m_SkillStart);
        ak.firstAnimiSpeed = CheckSpeed(skillOrg.m_SkillStartSpeed);
		ak.singAnimiName = CheckAmini(skillOrg.m_SkillLoop);
        ak.singAnimiSpeed = CheckSpeed(skillOrg.m_SkillLoopSpeed);
		ak.attackAnimiName = CheckAmini(skillOrg.m_SkillAttack);
        ak.attackAnimiSpeed = CheckSpeed(skillOrg.m_SkillAttackSpeed);
        ak.se1 = StaticMethod.AdjustSoundResName(skillOrg.m_SkillSE1);
        ak.se2 = StaticMethod.AdjustSoundResName(skillOrg.m_SkillSE2);

		string[][] arry_firstEffs = skillOrg.m_SkillStartEffect;

		// An effect list stays unset when its config array is null or empty. The loop-attack
		// effects are the exception and are always at least an empty list.
		if (arry_firstEffs != null && arry_firstEffs.Length > 0)
		{
			ak.firstEffs = new List<string[]>(arry_firstEffs.Length);
            for (int i = 0; i < arry_firstEffs.Length; i++)
            {
				string[] item = arry_firstEffs[i];
				if (item != null && item[0] != "0" && item[0] != "")
                {
                    ak.firstEffs.Add(item);
                }
            }
        }

        arry_firstEffs = skillOrg.m_SkillLoopEffect;
        if (arry_firstEffs != null && arry_firstEffs.Length > 0)
        {
            ak.singEffFst = new List<string[]>(arry_firstEffs.Length);
            for (int i = 0; i < arry_firstEffs.Length; i++)
            {
				string[] persearray = arry_firstEffs[i];
				if(persearray != null && persearray[0] != "0" && persearray[0] != "")
				{
					ak.singEffFst.Add(persearray);
				}
            }
        }

        arry_firstEffs = skillOrg.m_SkillAttackEffect;
        if (arry_firstEffs != null && arry_firstEffs.Length > 0)
        {
            ak.eff_attack_hits = new List<string[]>(arry_firstEffs.Length);
            for (int i = 0; i < arry_firstEffs.Length; i++)
            {
				string[] persearray = arry_firstEffs[i];
				if(persearray != null && persearray[0] != "0" && persearray[0] != "")
				{
                ak.eff_attack_hits.Add(persearray);
            }
        }
        }

        arry_firstEffs = skillOrg.m_BindTargetEffect;
        if (arry_firstEffs != null && arry_firstEffs.Length > 0)
        {
            ak.eff_bindtargets = new List<string[]>(arry_firstEffs.Length);
            for (int i = 0; i < arry_firstEffs.Length; i++)
            {
				string[] persearray = arry_firstEffs[i];
				if(persearray != null && persearray[0] != "0" && persearray[0] != "")
				{
                ak.eff_bindtargets.Add(persearray);
            }
        }
        }

        ak.strBindTargetSE = StaticMethod.AdjustSoundResName(skillOrg.m_SkillSEBindTarget);

        ak.eff_attack_hit_isloop = (byte)skillOrg.m_AttackEffectLoop;
        ak.eff_hit_isloop = (byte)skillOrg.m_BindTargetEffectLoop;

        ak.attack_cd = skillOrg.m_SkillCD;
        ak.sing_time = skillOrg.m_SingTime;
        ak.totalChanTime = skillOrg.m_TotalChanTime;
        ak.chanTime = skillOrg.m_ChanTime;

        ak.target_tp = skillOrg.m_Target;
        arry_firstEffs = skillOrg.m_Bullet;
        // Without bullets a single entry from CheckBullet(null) is stored, so attack_type always
        // has at least one entry.
        int nEftSize = arry_firstEffs.Length;
        if(nEftSize < 1)
        {
            ak.attack_type = new List<string[]>(1) ;
            ak.attack_type.Add(CheckBullet(null));
        }
        else
        {
            ak.attack_type = new List<string[]>(nEftSize);
            for(int i =0;i<arry_firstEffs.Length;i++)
            {
				string[] persearray = arry_firstEffs[i];
				
				ak.attack_type.Add(CheckBullet(persearray));

            }
        }
        ak.flyspeed = skillOrg.m_FlySpeed;
        ak.singBrackType = StaticMethod.AttayToString(skillOrg.m_SingBrackType);
        ak.chanBrackType = StaticMethod.AttayToString(skillOrg.m_ChanBrackType);
        ak.att_far = skillOrg.m_FireRange;
        ak.skill_type = (byte)skillOrg.m_TagSelType;

        // These two parameters are narrowed to byte.
        ak.pramcan1 = (byte)skillOrg.m_Value0;
        ak.pramcan2 = (byte)skillOrg.m_Value1;
        ak.off_x = skillOrg.m_Value2;
        ak.off_y = skillOrg.m_Value3;
        ak.pramcan4 = skillOrg.m_Value4;
        ak.eff1 = skillOrg.m_EffectID1;
		ak.efflv1 = skllv;
        ak.eff2 = skillOrg.m_EffectID2;
        ak.effid3 = skillOrg.m_EffectID3;


        ak.skillLoopAttack = CheckAmini(skillOrg.m_SkillLoopAttack);
        ak.skillLoopAttackSpeed = CheckSpeed(skillOrg.m_SkillLoopAttackSpeed);
        string[][] aSklAttEfs = skillOrg.m_SkillLoopAttackEffect;
        if (aSklAttEfs.Length == 0)
        {
            ak.skillLoopAttackEffect = new List<string[]>(0);
        }
        else
        {
            ak.skillLoopAttackEffect = new List<string[]>(aSklAttEfs.Length);
            for (int i = 0; i < aSklAttEfs.Length; i++)
            {
				string[] persearray = aSklAttEfs[i];
				if(persearray != null && persearray[0] != "0" && persearray[0] != "")
				{
                ak.skillLoopAttackEffect.Add(persearray);
            }
        }
        }

		ak.SetCloseCamera(skillOrg.m_CloseCamera);
		ak.SetSlowCamera(skillOrg.m_SlowCamera);
		
		ak.HoldTarget = skillOrg.m_HoldTarget;
		ak.DisablePowerSkill = skillOrg.m_DisablePowerSkill;
		ak.CastCauseAfterImage = skillOrg.m_Afterimage;
		
		ak.BulFirePos = skillOrg.m_FireBulletPos;
		ak.BulHitTargetPos = skillOrg.m_BulletHitTargetPos;
        ak.LuaSurpport = (byte)skillOrg.m_UseLua;
        ak.ChannCount = (byte)skillOrg.m_ChanCount;
        
        ak.ShowSkillName = (byte)skillOrg.m_ShowSkillName;
        ak.SkillName = skillOrg.m_SkillName;
        ak.CamEffectID = skillOrg.m_SkillCameraEffectID;
		if (ak.CastCauseAfterImage > 0) 
		{
			ak.AfterImageInfo = skillOrg.m_AfterimageInfo;
			ak.AfterImageColor = skillOrg.m_AfterimageColor;
		}
		
		int nSummonMonID = skillOrg.m_SummonSkill;
		// For non-monster skills the summon id is shifted by level - 1 when that monster exists.
		// For example, summon 500 at level 3 tries 502 and falls back to 500 when 502 is not in
		// the monster table.
		if (nSummonMonID > 0 && !isMonsSkill)
		{
			nSummonMonID += skllv - 1;
			CData_Monster_Element cDMCheck = CData_Monster.GetInstance().GetValue_ByID(nSummonMonID);
			if(cDMCheck.GetError())
			{
				nSummonMonID = skillOrg.m_SummonSkill;
			}
		}
		ak.SummonID = nSummonMonID;
		ak.SummonPos = skillOrg.m_SummonPos;
        ak.SummonLifeTime = skillOrg.m_SummonLifeTime;
        ak.SummonProType = (byte)skillOrg.m_CreateAtt;
        arry_firstEffs = skillOrg.m_SummonPosEffect;
        if (arry_firstEffs != null && arry_firstEffs.Length > 0)
        {
            ak.SummonBornEff = new List<string[]>(arry_firstEffs.Length);
            for (int i = 0; i < arry_firstEffs.Length; i++)
            {
				string[] persearray = arry_firstEffs[i];
				if(persearray != null && persearray[0] != "0" && persearray[0] != "")
				{
                ak.SummonBornEff.Add(persearray);
            }
        }
        }

        ak.SummonBornType = (byte)skillOrg.m_SummonBornType;
		ak.LuaCon = skillOrg.m_LuaCon;
		ak.needSaveTarget = skillOrg.m_SaveTaget > 0 ? true : false;
		ak.m_StartBindTargetEffect = skillOrg.m_StartBindTargetEffect;
		return ak;
	}
	/// <summary>
	/// 初始化人物技能
	/// </summary>
	/// <param name="nSkillId">技能Id.</param>
	/// <param name="player">Player.</param>
	/// <param name="index">对应技能索引非怪物的技能号在外面新增加传-1进来，最大不超过4;</param>
	protected void SetPlayerSkill(int nSkillId, GameObject player, int index, int skllv = 1)
	{
		// Builds the attack and either puts it in the normal slot, where index -1 replaces
		// m_Actions_pt[0], or appends it to m_ActionsList[index], which must already exist. A
		// missing skill row adds nothing.
		BaseAttack atp = player.GetComponent<BaseAttack>();
		RoleAttack ak = initRoleAtt(nSkillId, skllv);
		if (ak == null)
		{
			return;
		}
		if(SystemGlobal.s_BattleType != BattleType.BaType_PVP)
		{
			// Outside PvP, battles with at most three heroes take 1800 off the cooldown and
			// battles with four take 1200. For example, a cooldown of 5000 becomes 3200 with three
			// heroes.
			if(SystemGlobal.GetInstance().m_BattleHero.Count <= 3)
			{
				ak.attack_cd -= 1800;
			}
			else if(SystemGlobal.GetInstance().m_BattleHero.Count <= 4)
			{
				ak.attack_cd -= 1200;
			}
		}

        if (index == -1)
        {
            atp.m_Actions_pt[0] = ak;
        }
        else
        {
            atp.m_ActionsList[index].m_Actions.Add(ak);
        }
    }

    /// <summary>
    /// Returns true when any triggered action already uses this skill id.
    /// </summary>
    private bool IsHaveId(BaseAttack platt, int nSkillId)
    {
        if (platt.m_Actions_triger.Count > 0)
        {
            for(int i =0;i<platt.m_Actions_triger.Count;i++)
            {
                if(platt.m_Actions_triger[i].skill_id == nSkillId)
                {
                    return true;
                }
            }
        }
        return false;
    }

    protected void SetPlayerSkill_sk(int nSkillId, GameObject player, int index, bool gunskl = false, int skllv=1)
	{
		BaseAttack atp = player.GetComponent<BaseAttack>();
		RoleAttack ak = initRoleAtt(nSkillId, skllv);
		// A gun skill with a non-negative index goes to that gun group. Every other call appends
		// to kill_action, whatever the index.
		if(gunskl && index >= 0)
		{
			atp.m_GunActionsList[index].m_Actions.Add(ak);
		}
		else
		{
        atp.kill_action.m_Actions.Add(ak);
    }
	}

    protected void SetMonsterSkill(GameObject player, int index, int nSkillId, int skllv = 1)
    {
        BaseAttack atp = player.GetComponent<BaseAttack>();
        RoleAttack ak = initRoleAtt(nSkillId, skllv, true);
        if (ak == null)
        {
            return;
        }
        // Index -1 replaces the normal attack, -2 appends to kill_action, and any other index
        // appends to that m_ActionsList group. A missing skill row adds nothing.
        if (index == -1)
        {
            atp.m_Actions_pt[0] = ak;
        }
        else if (index == -2)
        {
            atp.kill_action.m_Actions.Add(ak);
        }
        else
        {
            atp.m_ActionsList[index].m_Actions.Add(ak);
        }
    }

    /// <summary>
    /// pve创建水晶怪;
    /// </summary>
    /// <param name="monsid">配置文件中的怪物模型ID.</param>
    protected void createEenmyCrystal(int monsid)
    {
		// Spawns the crystal monster into wave index 1, the extra wave that createPvpEnemy adds.
		// Apart from its position and the missing birth-position move, the setup mirrors a PvE
		// wave monster.
		if(monsid < 1)
		{
			return;
		}
        int n = 1;
		// Uses row 2002, or row 2003 in scenes whose start position is 2.
		int teamid = 2000 + n + 1;
        CData_EctypeScene_Element scene = CData_EctypeScene.GetInstance().GetValue_ByID(Mgr.Prop.WorldMap.GetSceneID());
        if (scene.m_MapStartPos == 2)
        {
            teamid++;
        }
        CData_BattlePosCfg_Element position1 = CData_BattlePosCfg.GetInstance().GetValue_ByPosID(teamid);

        int posq = 0;

		CData_Monster_Element monsterEl = CData_Monster.GetInstance().GetValue_ByID(monsid);
		//防止意外
		if(monsterEl.GetError())
		{
			return ;
		}
		CData_MonsterModle_Element monsterModel = CData_MonsterModle.GetInstance().GetValue_ByModleID(monsterEl.m_ModleID);
		//报错
		if(monsterModel.GetError())
		{
			return;
		}

        // With a front-row count of 1 and rank 0, z comes from row 10 plus the pose at element 0;
        // for example, pose 2 reads row 12.
        Vector3 vBornPos = calBornPos((byte)monsterModel.m_MonsterPose, 1, 0, 0, position1, true);
        // x is pulled back by 0.7 of office_sce from the row's value.
        vBornPos.x = vBornPos.x - btmain.office_sce * 0.7f;
        GameObject enemy = SetMonsterSt(monsterModel.m_UnitName, vBornPos, 0, 0, btmain.office_sce, monsterModel.m_MonsterPose); 

        if (enemy == null)
        {
            return;
        }
        SetMonster(monsid, enemy);
		
		BaseUnitAI player = enemy.GetComponent<BaseUnitAI>();

        //设置特效
        if (monsterModel.m_ShaderType > 0)
        {
            resetShaderByCfg(enemy, monsterModel.m_ShaderType);
        }

        player.BodyScale = monsterModel.m_Scale;
        player.BornEffectID = 0;
        player.monstertype = monsterEl.m_MonsterType;
        player.setTeamType(BaseUnitAI.TeamType.EmenyTeam);
        player.resetAI(default(float), true);

		// A type-2 crystal is fixed in place like a wave monster, but it keeps the computed spawn
		// point instead of m_BirthPos.
		if (monsterEl.m_MonsterType == 2)
		{
			player.isFightSt = true;
			enemy.GetComponent<RoleStates>().canotMoving = true;
			if (monsterEl.m_Control == 1)
			{
				enemy.GetComponent<RoleStates>().controlNulity = true;
			}
			if (monsterEl.m_MonsterSelected == 1)
			{
				btmain.emenyAllList2[n].emenyList.Add(player);
			}
			else
			{
				btmain.emenyAllList[n].emenyList.Add(player);
			}
		}
		else
		{
			++posq;
			btmain.emenyAllList[n].emenyList.Add(player);
		}
		if (monsterEl.m_Disposable == 1)
		{
			player.isOnceLife = true;
		}
		stateCon.m_RoleStates.Add(enemy.GetComponent<RoleStates>());
		stateCon.m_EnemyCamp.Add(enemy);
    }
}
