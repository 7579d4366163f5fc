/*
 * Loads the game's configuration tables in a fixed order at startup and then frees the raw config
 * data. ConfFact.ReqConf turns a config file name into a remote asset path and requests its bytes
 * under the ConfigBytes use type. ConfigMgr.Init empties the attribute-name table and starts the
 * OnInitData coroutine. That coroutine calls Init on each CData_ singleton and, for selected
 * tables, yields one frame at a time until GetAll() reports at least one row. Callers poll
 * bComplete, which turns true once the last awaited tables have rows; world-map setup and resource
 * release follow in the same step.
 */
using System;
using System.Collections;
using Game;

internal class ConfFact
{
    /// <summary>
    /// Resolves fileName under ResPathMgr.ConfigPath to a remote asset path and hands it to
    /// UFResource.ReqBytes, with onConfLoaded as the completion callback. OnInitData later passes
    /// the same ConfigBytes use type to ClearUnusedResourceObject, so requests made here fall under
    /// that cleanup.
    /// </summary>
    public static void ReqConf(string fileName, ResMgr.Resource.OnReqBytesCallback onConfLoaded)
    {
        string path = "";
        path = ResPathMgr.GetRemoteAssetPath(ResPathMgr.ConfigPath, fileName);
        ResMgr.Resource.UFResource.ReqBytes(path, onConfLoaded, null, true, ResMgr.Resource.UFResUseType.ConfigBytes);
    }
}


internal class ConfigMgr
{
    /// <summary>
    /// Set only at the end of OnInitData, after every polled table holds rows; it stays false while
    /// any awaited table is empty.
    /// </summary>
    public bool bComplete = false;
    /// <summary>
    /// Empties the attribute-name table before the coroutine starts, so its Init call later in
    /// OnInitData begins from an empty collection.
    /// </summary>
    public void Init()
    {
        CData_AttributeName.GetInstance().GetAll().Clear();
        MonoMethodUtil.Instance.StartCoroutine(OnInitData());
    }

    public void Update()
    {
    }


    /// <summary>
    /// Each "Init, then wait while GetAll().Count == 0" pair finishes one table before the next
    /// starts, checking once per frame. A table that never produces a row keeps the coroutine in
    /// its loop indefinitely, so nothing after it runs and bComplete stays false. Tables whose Init
    /// has no loop after it are only started; their readiness is not checked here.
    /// </summary>
    private IEnumerator OnInitData()
    {
        CData_Monster.GetInstance().Init();
        while (CData_Monster.GetInstance().GetAll().Count == 0)
        {
            yield return null;
        }



        CData_EctypeCfg.GetInstance().Init();
        while (CData_EctypeCfg.GetInstance().GetAll().Count == 0)
        {
            yield return null;
        }

        CData_EctypeStoryCfg.GetInstance().Init();
        while (CData_EctypeStoryCfg.GetInstance().GetAll().Count == 0)
        {
            yield return null;
        }

        CData_EctypeWorldCfg.GetInstance().Init();
        while (CData_EctypeWorldCfg.GetInstance().GetAll().Count == 0)
        {
            yield return null;
        }

        CData_Skill.GetInstance().Init();
        while (CData_Skill.GetInstance().GetAll().Count == 0)
        {
            yield return null;
        }

        CData_HeroQuality.GetInstance().Init();
        while (CData_HeroQuality.GetInstance().GetAll().Count == 0)
        {
            yield return null;
        }

        CData_effect.GetInstance().Init();
        while (CData_effect.GetInstance().GetAll().Count == 0)
        {
            yield return null;
        }

        CData_Talk.GetInstance().Init();
        while (CData_Talk.GetInstance().GetAll().Count == 0)
        {
            yield return null;
        }

        CData_PlayerName.GetInstance().Init();
        while (CData_PlayerName.GetInstance().GetAll().Count == 0)
        {
            yield return null;
        }

        CData_Item.GetInstance().Init();
        while (CData_Item.GetInstance().GetAll().Count == 0)
        {
            yield return null;
        }

        CData_Equip.GetInstance().Init();
        while (CData_Equip.GetInstance().GetAll().Count == 0)
        {
            yield return null;
        }

        CData_EctypeMonster.GetInstance().Init();
        while (CData_EctypeMonster.GetInstance().GetAll().Count == 0)
        {
            yield return null;
        }

        // EquipIntensify and HeroEquip are started without a wait; only RelationShip's row count
        // gates the next step.
        CData_EquipIntensify.GetInstance().Init();
        CData_HeroEquip.GetInstance().Init();
        CData_RelationShip.GetInstance().Init();     

        while (CData_RelationShip.GetInstance().GetAll().Count == 0)
        {
            yield return null;
        }

        //过滤重复数据
        CData_AttributeName.GetInstance().Init(); 


        CData_SuitCharm.GetInstance().Init(); 
        CData_Hero.GetInstance().Init(); 

        //读取怪物模型数据
        CData_EctypeComHero.GetInstance().Init();
        // The monster model table must hold rows before the lords, flop, treasure and later tables
        // are started.
        CData_MonsterModle.GetInstance().Init();
        while (CData_MonsterModle.GetInstance().GetAll().Count == 0)
        {
            yield return null;
        }

        CData_Lords.GetInstance().Init(); 
        CData_DrawTheFlop.GetInstance().Init(); 
        CData_Treasure.GetInstance().Init(); 
        CData_Undueword.GetInstance().Init(); 

        CData_Achievement.GetInstance().Init(); 
        while (CData_Achievement.GetInstance().GetAll().Count == 0)
        {
            yield return null;
        }

        // This long run of Init calls is issued back to back without yielding. Afterwards only
        // ParameterConfig, TerritoryEvent and PVPMoreHeroMain are polled, in that order.
        CData_EctypeCondition.GetInstance().Init(); 
        CData_PvpRankReward.GetInstance().Init(); 
        CData_Exp.GetInstance().Init(); 
        CData_Pet.GetInstance().Init(); 
        CData_PetExp.GetInstance().Init(); 
        CData_task.GetInstance().Init(); 
        CData_Tutorial.GetInstance().Init(); 
        CData_BuyPrice.GetInstance().Init(); 
        CData_HeroShowPos.GetInstance().Init(); 
        CData_Vip.GetInstance().Init(); 
        CData_HolidayDate.GetInstance().Init(); 
        CData_HolidayReward.GetInstance().Init(); 
        CData_SevenDayAchievement.GetInstance().Init(); 
        CData_NoticeText.GetInstance().Init(); 
        CData_EctypeActIndex.GetInstance().Init(); 
        CData_Compose.GetInstance().Init(); 
        CData_EctypeStarReward.GetInstance().Init(); 
        CData_ShowMessage.GetInstance().Init();
        CData_SpringHuntingMapCfg.GetInstance().Init();
        CData_Present.GetInstance().Init();
        CData_SkillCameraEffect.GetInstance().Init();
        CData_EctypeCrusadeReward.GetInstance().Init();
        CData_PlayerHead.GetInstance().Init(); 
        CData_ShopBrush.GetInstance().Init();
        CData_BusActWell.GetInstance().Init();
        CData_ShopActiveOpenTime.GetInstance().Init();
        CData_ShopActiveItem.GetInstance().Init();
        CData_Suit.GetInstance().Init();
        CData_EctypeShoot.GetInstance().Init();
        CData_SevenDayCfg.GetInstance().Init();
        CData_GetGold.GetInstance().Init();
        CData_HeroAdd.GetInstance().Init();
        CData_MonstermMurgalized.GetInstance().Init();
        CData_MonthReward.GetInstance().Init();
        CData_Growfund.GetInstance().Init();
        CData_BusAct.GetInstance().Init();
        CData_DailyTask.GetInstance().Init();
        CData_EctypeCrusade.GetInstance().Init();
        CData_Gunskill.GetInstance().Init();
        CData_CityLine.GetInstance().Init();
        CData_BossBornCamera.GetInstance().Init();
        CData_MonsterShader.GetInstance().Init();
        CData_TriggerSkill.GetInstance().Init();
        CData_BattlePosCfg.GetInstance().Init();
        CData_HeroTeam.GetInstance().Init();
        CData_WorldCamera.GetInstance().Init();
        CData_Luckdraw.GetInstance().Init();
        CData_LeadHero.GetInstance().Init();
        CData_UIEffRemove.GetInstance().Init();
        CData_PVPIntegralReward.GetInstance().Init();
        CData_SpringHuntingRoadGroup.GetInstance().Init();
        CData_Readme.GetInstance().Init();
        CData_EctypeScene.GetInstance().Init();
        CData_ShopAchevement.GetInstance().Init();
        CData_Poster.GetInstance().Init();
        CData_ParameterConfig.GetInstance().Init();
        CData_SystemCall.GetInstance().Init();
        CData_HardChallengeCfg.GetInstance().Init();
        CData_GunsMaster.GetInstance().Init();
        CData_GunSkillLevel.GetInstance().Init();
        CData_WarEnterCfg.GetInstance().Init(); 
        CData_EctypeHunterExp.GetInstance().Init(); 
        CData_EctypeHunterReward.GetInstance().Init(); 
        CData_ActiveID.GetInstance().Init(); 
        CData_TerritoryReward.GetInstance().Init(); 
        CData_TerritoryEvent.GetInstance().Init(); 
        CData_PVPMoreHeroMain.GetInstance().Init(); 
        CData_UnionExp.GetInstance().Init();
        CData_UnionAddExp.GetInstance().Init(); 
        CData_UnionMatchNum.GetInstance().Init();
        CData_UnionBattlePointReward.GetInstance().Init();
        CData_UnionLogoCfg.GetInstance().Init();
        CData_UnionFinalMatchMain.GetInstance().Init();
        CData_ActiveDouble.GetInstance().Init();
        CData_RechargeConduit.GetInstance().Init();
        CData_ShopGoods.GetInstance().Init();
        CData_NoticeCfg.GetInstance().Init();
        CData_NoticeClient.GetInstance().Init();
		CData_UnionSacred.GetInstance().Init();
        CData_UnionSkill.GetInstance().Init();
        CData_HeroCheats.GetInstance().Init();
        CData_HeroCheatsOder.GetInstance().Init();
        CData_UnionMatchReward.GetInstance().Init();
        CData_EctypeNoManLandAddValueCfg.GetInstance().Init();
        CData_EctypeNoManLandReward.GetInstance().Init();
        CData_UIButtonCloseList.GetInstance().Init();
        CData_ComposeSoul.GetInstance().Init();
        CData_Box.GetInstance().Init();
        CData_NewServerDate.GetInstance().Init();
        CData_RechargeText.GetInstance().Init();
        CData_PVPArenaSetting.GetInstance().Init();
        CData_PVPAneraSeasonTime.GetInstance().Init();
        CData_PVPArenaReward.GetInstance().Init();
        CData_MysteryBoxType.GetInstance().Init();
        CData_MysteryTimeDiamond.GetInstance().Init();
        CData_ActivityRank.GetInstance().Init();
        // The three waits run one after another, but all three tables were started above, so their
        // loading is not serialised by these loops; the coroutine moves on once all three are
        // non-empty.
        while (CData_ParameterConfig.GetInstance().GetAll().Count == 0)
        {
            yield return null;
        }

        while (CData_TerritoryEvent.GetInstance().GetAll().Count == 0)
        {
            yield return null;
        }

        while (CData_PVPMoreHeroMain.GetInstance().GetAll().Count == 0)
        {
            yield return null;
        }
        
        
        // The flag flips before WorldMap.Init and the cleanup below, but all of them run in the
        // same coroutine step, so no later frame sees bComplete true without them.
        bComplete = true;

        Mgr.Prop.WorldMap.Init();
        // Releases resources tagged ConfigBytes, the use type ReqConf requests under. It then asks
        // Unity to unload assets that are no longer referenced and the runtime to collect garbage,
        // once the loading sequence is over.
        ResMgr.Resource.UFResource.ClearUnusedResourceObject(ResMgr.Resource.UFResUseType.ConfigBytes); 
        UnityEngine.Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    public virtual void DeInit()
    {

    }



}
