/*
 * Coroutine that fills the UI prefab pool and then the resource manager before play, moving the
 * preload progress bar forward as it goes. PreLoadCommonRes first loads three common atlases
 * strictly one after another. It then sends the remaining prefab requests in batches, and after
 * each batch it yields frames until the pool's m_count and m_LoadCompleteCount are equal. The
 * shared flag UISceneLoading.Instance.bPreLoadCommonRes makes any call that starts after a pass
 * has set it return at once. The last stage hands over to Game.ResourceManager, which preloads UI
 * resources and, unless the memory tier is low, fight resources, polling
 * ChangemapReloadResourceReady after each.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Game;
using UnitySystemConf;
using ResMgr;

public partial class GameAllEx : GameBaseAll
{
    /// <summary>
    /// Being an iterator, this body runs only when a coroutine runner steps it; calling the method
    /// on its own returns the enumerator and executes nothing. It returns no value and takes no
    /// callback, so the caller learns of completion only when the coroutine ends. Along the way it
    /// sends rising progress values: 0.65, 0.7, 0.8, 0.95 and 0.97.
    /// </summary>
    public IEnumerator PreLoadCommonRes()
    {
        // Repeat-pass guard. The flag is set only near the end of this method, so a call made
        // after a pass has reached that point returns on its first step without requesting
        // anything. Nothing marks a pass as in progress, so two calls started before that point
        // both get past this check.
        if (UISceneLoading.Instance.bPreLoadCommonRes)
        {
            UISceneLoading.Instance.bPreLoadCommonRes = true;
            // yield break ends the iterator at once, so none of the loading below runs on this
            // path.
            yield break;
        }

        // The wait loops compare two counters on this shared pool instance, not a count kept by
        // this method. Anything else that changes those counters while this runs also changes how
        // long each loop waits.
        UIPrefabPool m_UIPrefabPool = UIPrefabPool.Instance();

        // Only this first atlas request passes a completion handler, OnCommAtlasLoad. This call
        // and the next two use the three-argument overload with false, while every later prefab
        // uses the two-argument overload with true.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_CommonAtlas, OnCommAtlasLoad, false);
        // Each atlas is awaited alone before the next is requested, so the three load strictly in
        // sequence. WaitForEndOfFrame resumes after the current frame has rendered, not at the
        // next Update. The loop has no timeout, so the coroutine stays here for as long as the two
        // counters differ.
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return new WaitForEndOfFrame();
        }
        // The second atlas is requested only after the first has been counted as complete; no
        // handler is passed.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_CommonAtlas2, null, false);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return new WaitForEndOfFrame();
        }
        // The third atlas follows the same pattern, and no prefab batch below starts until all
        // three atlases have finished.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_CommonAtlas3, 
                                    null, false);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return new WaitForEndOfFrame();
        }
        // From here requests are batched: several are sent back to back and then awaited together,
        // so they can be in flight at the same time. This first batch holds four requests.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Gamestart, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_CityMain, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ReLoading, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_WorldNotice, true);

        // This is the last loop that waits with WaitForEndOfFrame; every later loop yields null,
        // which resumes once per frame after Update.
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return new WaitForEndOfFrame();
        }
        // This batch sends nine requests in a row with no wait between them, and the loop below
        // holds the coroutine until all nine, plus anything else counted by the pool, have
        // completed.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemIcon, true);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Shop, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopNew, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopAllListInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopAllList, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopItemCommonNew, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemBuyInfo, true);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroCard, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroEquips, true);
        // Yielding null checks the counters once per frame, so a batch that finishes partway
        // through a frame is seen on the following frame.
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        // Progress reaches 0.65 only after the atlases and the first two prefab batches are done.
        // This method sends no other value until 0.7, several batches later.
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.65f);
        // From here up to the batch at 0.8 and beyond, most batches hold three to six requests,
        // and each one ends in a wait loop before the next batch is sent.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopSells, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MessageConfirm, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PlayerHeadMail, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeSweepInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_StarReward, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_StarRewardInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroRelShip, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroRelShipInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Suit, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Treasure, true);
        // The exit test is strict equality, so a loop ends only when the completion counter has
        // caught up exactly with the request counter, never while it lags behind.
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SuitInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Talk, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.HardTypePassFrame, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PassItem, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MonthRewardItem, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MonthReward, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HardChallengeWin, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BlackHuntWin, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Levelup, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HerolistInfo, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_herolist, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroDetailInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PvPRankWarDate, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PvPRankWarDateInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RankList, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RankListInfo_SpringHunting, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.BossBornCamera, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BossBornBlackLine, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TaskInfo, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        // 0.7 is sent after the batch that ends with the task info prefab; the six batches since
        // 0.65 did not move the bar.
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.7f);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeromainShowText, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.GetItemSimple, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShowSkillName, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TaskAddPower, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TaskMonthCard, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        // This batch has six requests, one of the two largest before the ten-request batches
        // further down.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusAct, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusPresentCode, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActChallenge, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActDayWell, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActFestival, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusAchievement, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PlayerIcon, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActRewardInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActVIPGift, true);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActVIPSingleGift, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActVIPGiftBagInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusExchangeShop, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusShotTurntable, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusExchangeShopInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BuyFatigueBrush, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GetGoldHandEx, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GoldHandInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeVip, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GrowFund, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GrowFundInfo, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeFirst, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TaskDailyAward, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PVPEnter, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PVPChoice, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        // At three requests, this is the smallest batch after the atlases. The size of a batch
        // changes only how many loads are in flight at once, not the order in which batches start.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PVPPlayerInt, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Introduction, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_IntroductionInfo, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_IntroductionReward, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GoldHandMessageBox, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_AchievementInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MessageConfirm, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SystemEMail, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EmailInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EMailContent, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GetItem, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemDrop, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        // Batches keep the same shape: requests first, then one counter wait, so a prefab in a
        // later batch is never requested before every earlier batch has completed.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PlayerLoderUp, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BattleMain, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SelHeroHead, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MapPoint_All, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BossWarning, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroAttribute, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RoleFrame, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MonsterHead, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemMonSampleTip, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PlayerChat, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_LordRank, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroSkills, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroHead2, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MonthRewardVIPGet, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PlayerHeadQuality, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_FightShow, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_FightEffectText, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_battleNumber, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_WarChoice, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_WarActDarkHunting, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GuideTalk, true);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ActSpringHunting, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopItemCommon, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemInfo, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopItemBig, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopItemPackage, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemInfoNew, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_DiscountBuyConfirm, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_heroAddExp, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_heroAddExpHead, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroEvolutionNew, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroEquipIntensifyInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeromainShowTextFailure, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroEquipUpInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_LearnSkillInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroEquipOnebuttonInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EvolutionSucceed, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UIHeroEvolutionCurAllInfo, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        // 0.8 is sent after the batch that ends with UIHeroEvolutionCurAllInfo, once all batches
        // since 0.7 have been counted complete.
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.8f);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroSkillDesTip, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_CompoundTip, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemFromList, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemCompound, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemSellInfo, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemFromInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.MapFrame, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Achievement, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Bag, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeromainShowCrit2, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypePass, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SelHero, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeInfoGeneral, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeResultWin, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeResultLose, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }        
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BaoXiangGetInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Battle_breakdown_combo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Battle_crane_combo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_StoryLineTalk, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_herolistRecommend, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShowBossName, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PackageView, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_AnduyaBox, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Task, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Summon, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RandomReward, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_AchievementLvUp, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_7day, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_7dayInfo, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        // This batch of five follows the same request-then-wait order; the next progress step,
        // 0.95, comes only after the larger batches further down.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HPBar, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TotalPower, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GameRun, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ResourceBar, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BarPrefab, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PlayerChatEmotionSelection, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_LuckyHead, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BattlePause, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Tutorial, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroGet, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SweepInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Readme, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SelSummon, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HunterHome, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TreasureDrop, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ActSpringHuntingBattleInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Point_All, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_StoryLineTalk_city, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SummonList, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BlackLine, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_LevelUpUnlock, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Poster, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PvPWin, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ChatPlayerInfo, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ActSpringHuntingSweep, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HerolistInt, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TalkAnimation, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_OpenGift, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BattleData, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HardChallengeReward, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HardChallengeMain, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BloodFeastWin, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GunUp, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GunMasterUp, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SummonLevelup, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Charm, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SelGun, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SummonHaloLvUp, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GunMain, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PvPMoreHero, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        // This is the first ten-request batch. Larger batches put more loads in flight between
        // checks, and the loop below still waits for every one of them.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SelHeroMorePvP, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HallFame, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeActUnlockShow, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GetItemNew, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Territory, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TerritoryPoint, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_AchievementItemInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PvPMoreHeroCheckList, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PvPMoreHeroNewHeroIn, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeHelpHeroLogo, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        // The next batch also sends ten requests before its single wait.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TerritoryHeroHead, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Union, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionCreate, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionBuild, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPlayerList, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPlayerInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPlayerInformation, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_FestivalActivity, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_FestivalActivityInfo, true);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        // Fourteen requests are sent before the next counter check.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPReward, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPVP, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ChatAct, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionShop, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPRank, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeMenu, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_LanguageChoice, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionLevelUp, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionSacred, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionSacredSkill, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionSacredFeedList, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPointPvPWin, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPFinal, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPFinalMapInfo, true);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        // Thirteen requests, written as two groups, share one wait loop; the blank line between
        // the groups has no effect on timing.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPFinalMap, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPFinalInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPFinalShowTeam, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPFinalEditTeam, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPFinalTeamList, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPFinalTeamInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPFinalPlayerList, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPFinalPlayerInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPFinalWin, true);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPWarDateInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusLimitCharge, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ChatSoloAct, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Vortex, true);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        // 0.95 is sent before the last and largest batch, so that whole batch loads while the bar
        // already shows 0.95.
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.95f);
        // The final prefab batch sends forty-seven requests, in several groups, with no wait
        // between them. All of them are awaited by the single loop after the last request.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_VortexPoint, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_VortexBattleInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Vortex_GetReward, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_VortexWin, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroCheats, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TreasureTip, true);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeNoManLand, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeNoManLandInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeNoManLandRankReward, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ChatInfoMini, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PlayerChatBlackList, true);      
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PVPShopNew, true);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActShare, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeGift, true);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_NewServerActivity, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_NewServerActivityInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeGiftNew, true);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.CLuckyDrawIns, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MonthCard, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GetGemEffPos, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BatiActiveText, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Friend, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_AchievementComplete, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeAddReward, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShotTurntable_Push, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeGiftInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeVIPExpAddShow, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PVPLadding, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PVPFightHistory, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PVPRankUp, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PVPCase, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PVPCaseGet, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PvPDefendWin, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PVPLaddingMatch, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PvPPointUP, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PvPResualt, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PvPRankInstruction, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Rank, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargePack, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargePackInfo, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PVPRewardList, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Activity, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ObbDownLoader, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MessageConfirmDownload, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActDownload, true);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeHeroPack, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeHeroPackInfo, true);
        // This is the last counter wait on the prefab pool; nothing after it requests prefabs from
        // the pool.
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
   
        // One more frame passes after the counters match, before the 0.97 step is sent and the
        // flag is set.
        yield return null;

        // 0.97 is the last progress value sent from here; the resource-manager stage that follows
        // reports no progress of its own.
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.97f);
        // The flag is set before the resource-manager stage, not at the very end. A call that
        // starts after this line hits the early return at the top even while UI or fight resources
        // are still being prepared below.
        UISceneLoading.Instance.bPreLoadCommonRes = true;

        // This starts the resource manager's UI preload. From here on, readiness is polled through
        // ChangemapReloadResourceReady, not through the prefab pool counters.
        Game.ResourceManager.Instance.InitPreLoadUIRes();

        // The check runs once per frame until it reports ready; like the earlier loops, it has no
        // timeout.
        while (!Game.ResourceManager.Instance.ChangemapReloadResourceReady())
        {
            yield return null;
        }

        // Fight resources are preloaded only when the memory performance level is anything other
        // than low. On the low tier the coroutine ends as soon as the UI preload reports ready.
        if (PreformanceStrategy.Instance.memoryPreformanceLv != ePreformanceLv.low)
        {
            // The fight preload is polled through the same readiness check as the UI preload, so
            // the loop below waits for whatever the resource manager reports as ready.
            Game.ResourceManager.Instance.InitPreLoadFightRes();

            while (!Game.ResourceManager.Instance.ChangemapReloadResourceReady())
            {
                yield return null;
            }
            // One extra frame passes after the fight resources report ready before the coroutine
            // ends; the low tier skips this frame along with the fight preload.
            yield return null;
        }
    }
}
