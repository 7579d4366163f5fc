/*
 * Preloads, as one Unity coroutine, the common UI prefabs and then the UI and fight resources that
 * ResourceManager handles, so that later screens can open without loading first. PreLoadCommonRes
 * sends prefab requests to the shared UIPrefabPool in batches. After each batch it polls once per
 * frame until the pool's m_count equals its m_LoadCompleteCount. Between batches it reports fixed
 * progress fractions to UIPreLoading. The UISceneLoading flag bPreLoadCommonRes marks the prefab
 * phase as done, so a later run exits at once. Fight resources are preloaded only when
 * PreformanceStrategy does not rate memory as Low.
 */
using UnityEngine;
using System.Collections;
using Game;
using ResMgr;

public partial class GameAllEx : UnitySystemConf.GameBaseAll
{
    /// <summary>
    /// Iterator method: its body runs only as the enumerator is advanced, so it must be driven by
    /// StartCoroutine or something else that calls MoveNext each frame. Calling it and dropping the
    /// result does nothing. The steps run in a fixed order: three atlas prefabs, each waited on
    /// alone; then the screen prefabs in batches; then the ResourceManager UI resources; then,
    /// optionally, the fight resources. The caller learns of completion only when the enumerator
    /// ends, since there is no return value or callback.
    /// </summary>
    public IEnumerator PreLoadCommonRes()
    {
        // Once-only guard: if an earlier run has already raised the flag, the coroutine ends on
        // its first MoveNext without requesting anything or touching the progress bar. The flag is
        // raised after the last prefab wait but before the ResourceManager steps, so a second run
        // started while the first is still in those steps also exits here.
        if (UISceneLoading.Instance.bPreLoadCommonRes)
        {
            // Writes back the value just tested, so the flag stays true on this early-exit path.
            UISceneLoading.Instance.bPreLoadCommonRes = true;
            yield break;
        }
        //-------------------------------
        //用来优化进入游戏的阻塞时间
        //考虑 手机内存是否过低
        //-------------------------------

        UIPrefabPool m_UIPrefabPool = UIPrefabPool.Instance() as UIPrefabPool;
        // Atlas phase. This is the only request in the method that is given a callback
        // (OnCommAtlasLoad). The next two atlases pass null, and every screen prefab below uses
        // the overload that takes a bool.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_CommonAtlas, new Resource.OnReqGameObejctCallback(OnCommAtlasLoad));

        // Completion test repeated after every batch. It ends only on an exact match of m_count
        // and m_LoadCompleteCount. If the two are already equal, the body is skipped and no frame
        // is spent. If they never become equal, the coroutine never leaves the loop and no later
        // step runs.
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            // The three atlas waits use WaitForEndOfFrame, which resumes after rendering. The
            // screen batches later use yield return null, which resumes after Update on the next
            // frame.
            yield return new WaitForEndOfFrame();
        };

        // Requested only after the first atlas wait has ended, so the three atlases never load at
        // the same time.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_CommonAtlas2, null);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return new WaitForEndOfFrame();
        };

        // Same one-at-a-time pattern as the second atlas. Each atlas costs its own wait before any
        // screen prefab is requested.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_CommonAtlas3, null);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return new WaitForEndOfFrame();
        };

        // First screen batch: four requests sent back to back before a single wait, so they can be
        // in flight together. Every later batch has this shape: several requests, then one wait.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Gamestart,true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_CityMain,true);
        //预先加载游戏中退至登录界面加载界面
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ReLoading, true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_WorldNotice,true);

        // The check reads counters that belong to the whole pool, not to this batch. It ends only
        // when the pool as a whole reports them equal, and it says nothing about which request
        // finished.
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return new WaitForEndOfFrame();
        };

            // Nine requests, the largest batch before the first progress report. Its wait is the
            // first to use yield return null.
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemIcon,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Shop,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopNew, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopAllListInfo, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopAllList,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopItemCommonNew,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemBuyInfo,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroCard,true);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroEquips,true);
            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };

        // First progress report in the method. Nothing is sent during the atlas phase or the first
        // two screen batches. The values sent rise 0.65, 0.7, 0.8, 0.95, 0.97, and each is sent
        // only after a wait has ended.
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.65f);

            // Six batches of four or five requests each follow before the 0.7 report.
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopSells,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MessageConfirm,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PlayerHeadMail,true);

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeSweepInfo,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_StarReward,true);
            // Each pass of this loop that finds the counters unequal costs exactly one frame. For
            // example, if they match only on the third check, the batch adds three frames to the
            // total.
            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_StarRewardInfo,true);

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroRelShip,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroRelShipInfo,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Suit,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Treasure,true);
            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SuitInfo,true);

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Talk, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.HardTypePassFrame, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PassItem, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MonthRewardItem,true);
            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MonthReward,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HardChallengeWin,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BlackHuntWin,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Levelup, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HerolistInfo,true);

            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_herolist,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroDetailInfo,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PvPRankWarDate,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PvPRankWarDateInfo,true);

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RankList,true);
            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };

            // Progress calls sit only between a finished wait and the next batch, never inside a
            // batch. A report therefore always means that every request above it has been counted.
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RankListInfo_SpringHunting,true);

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.BossBornCamera,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BossBornBlackLine,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TaskInfo,true);
            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };

        // Second report. Seventeen more batches run before 0.8, so the bar stays at 0.7 through a
        // large part of the screen list.
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.7f);

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeromainShowText,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.GetItemSimple,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShowSkillName,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TaskAddPower,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TaskMonthCard,true);
            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };
            // Six requests here, one more than most nearby batches. Batch size changes only how
            // many loads are outstanding at once, because the wait still runs until the counters
            // match.
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusAct,true);

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusPresentCode,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActChallenge,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActDayWell,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActFestival,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusAchievement,true);

            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActInfo,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PlayerIcon,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActRewardInfo,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActVIPGift,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActVIPSingleGift,true);

            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActVIPGiftBagInfo,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusExchangeShop,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusShotTurntable,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusExchangeShopInfo,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BuyFatigueBrush,true);

            // Batches never overlap: the next group of requests is sent only after this loop sees
            // the counters equal.
            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GetGoldHandEx,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GoldHandInfo,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeVip,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GrowFund,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GrowFundInfo,true);

            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeFirst,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TaskDailyAward,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeInfo,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PVPEnter,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PVPChoice,true);

            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };

            // Smallest screen batch in the method: three requests before the wait.
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PVPPlayerInt,true);

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Introduction,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_IntroductionInfo,true);

            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_IntroductionReward,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GoldHandMessageBox,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_AchievementInfo,true);
            // UI_MessageConfirm was already requested in an earlier batch. This repeat goes to
            // LoadUIPrefab like any other request, and the batch wait still depends only on the
            // pool's counters.
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MessageConfirm,true);

            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SystemEMail,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EmailInfo,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EMailContent,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GetItem,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemDrop,true);
            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PlayerLoderUp,true);

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BattleMain,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SelHeroHead,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MapPoint_All,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BossWarning,true);

            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroAttribute,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RoleFrame,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MonsterHead,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemMonSampleTip,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PlayerChat,true);

            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_LordRank,true);

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroSkills,true);

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroHead2,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MonthRewardVIPGet,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PlayerHeadQuality,true);

            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };
            // Four requests. Adding or removing a name inside a batch does not shift the progress
            // values, which are tied to fixed points in the sequence and not to a request count.
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_FightShow,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_FightEffectText,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_battleNumber,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_WarChoice,true);

            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_WarActDarkHunting,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GuideTalk,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ActSpringHunting,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopItemCommon,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemInfo,true);

            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopItemBig,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopItemPackage,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemInfoNew,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_DiscountBuyConfirm, true);

            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_heroAddExp,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_heroAddExpHead,true);

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroEvolutionNew,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroEquipIntensifyInfo,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeromainShowTextFailure, true);

            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroEquipUpInfo,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_LearnSkillInfo,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroEquipOnebuttonInfo, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EvolutionSucceed, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UIHeroEvolutionCurAllInfo, true);
            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };
            // Third report. Eighteen batches follow before 0.95, the longest stretch without an
            // update. That stretch includes batches of ten, ten, fourteen and thirteen requests.
            UIPreLoading.Instance.UpdateLoadPrecessStep(0.8f);

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroSkillDesTip,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_CompoundTip, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemFromList,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemCompound, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemSellInfo, true);

            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemFromInfo,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.MapFrame,true);
                    m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Achievement,true);
                        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Bag,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeromainShowCrit2,true);

            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypePass,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SelHero,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeInfoGeneral,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeResultWin,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeResultLose,true);

            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BaoXiangGetInfo,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Battle_breakdown_combo,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Battle_crane_combo,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_StoryLineTalk,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_herolistRecommend,true);

            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShowBossName,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PackageView,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_AnduyaBox,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Task,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Summon,true);

            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RandomReward,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_AchievementLvUp,true);

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_7day,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_7dayInfo,true);
            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HPBar,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TotalPower,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GameRun,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ResourceBar,true);

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BarPrefab,true);
            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PlayerChatEmotionSelection,true);

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_LuckyHead,true);

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BattlePause,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Tutorial,true);
            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroGet,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SweepInfo,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Readme,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SelSummon,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HunterHome,true);
            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TreasureDrop,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ActSpringHuntingBattleInfo,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Point_All,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_StoryLineTalk_city,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SummonList,true);
            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BlackLine,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_LevelUpUnlock,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Poster,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PvPWin,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ChatPlayerInfo,true);
            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ActSpringHuntingSweep,true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HerolistInt,true);

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TalkAnimation, true);

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_OpenGift, true);

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BattleData, true);
            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HardChallengeReward, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HardChallengeMain, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BloodFeastWin, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GunUp, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GunMasterUp, true);
            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };

            // Six requests. The method relies on no order inside a batch, since it waits only
            // after the whole group has been sent.
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SummonLevelup, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Charm, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SelGun, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SummonHaloLvUp, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GunMain, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PvPMoreHero, true);

            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };
			// Ten requests sent in one frame before the wait below. Indentation changes here, but
			// the structure is the same as in the batches above.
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
			};
            // Another batch of ten. It contains no progress report, so the bar keeps showing 0.8
            // while these load.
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
            };
            // Fourteen requests before the next wait. Larger batches mean fewer waits but more
            // loads in flight together.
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
            
            // When this wait ends, the pool counters match again; only then is the
            // thirteen-request batch below sent.
            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };
            // Thirteen requests. The 0.95 report after them is sent only when these and every
            // earlier request have been counted complete.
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
            };

            // Fourth report. Only one prefab batch remains, so the bar goes straight from here to
            // 0.97.
            UIPreLoading.Instance.UpdateLoadPrecessStep(0.95f);

            // Final and largest batch: 47 requests sent in one frame before a single wait, unlike
            // the groups of three to fourteen above.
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

            //充值选择
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeGift, true);
            //新服活动
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_NewServerActivity, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_NewServerActivityInfo, true);
            //登录活动
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeGiftNew, true);

            //幸运招募
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.CLuckyDrawIns, true);
            //月卡
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MonthCard, true);

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GetGemEffPos, true);

            //锻造系统
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BatiActiveText, true);

            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Friend, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_AchievementComplete, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeAddReward, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShotTurntable_Push, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeGiftInfo, true);
            m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeVIPExpAddShow, true);
            //pvp活动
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

        //活动-资源文件下载
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActDownload, true);

			//信物
			m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeHeroPack, true);
			// Any request added to this method must sit above a wait. One placed after the final
			// prefab wait would still be in flight when the flag is raised.
			m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeHeroPackInfo, true);

            // Last prefab wait. After it the flag is raised, so every prefab request has to be
            // counted by now.
            while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
            {
                yield return null;
            };

            // One unconditional extra frame, taken after the counters already match, before
            // progress moves to 0.97.
            yield return null;

        // Last value this method reports. No higher value is sent here, even after the
        // ResourceManager steps below finish.
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.97f);

        //等预加载文件全部完成，进行提示
        UISceneLoading.Instance.bPreLoadCommonRes = true;

        // The flag raised just above marks the prefab phase as done before this step, so a run
        // started during the steps below exits at the guard. The UI resources requested here are
        // waited on through ChangemapReloadResourceReady.
        ResourceManager.Instance.InitPreLoadUIRes();

        // Polls once per frame. The same readiness check serves both Init calls, so the UI wait
        // ends before fight resources are requested, and the two loads never overlap in this
        // method.
        while (!ResourceManager.Instance.ChangemapReloadResourceReady ())
            yield return null;

        // On a Low memory rating the coroutine ends as soon as the UI resources are ready and
        // skips fight resources entirely. Every other rating runs the block.
        if (PreformanceStrategy.Instance.memoryPreformanceLv != ePreformanceLv.Low)
        {
            ResourceManager.Instance.InitPreLoadFightRes();

            // Same once-per-frame readiness poll, now covering the fight resources requested just
            // above.
            while (!ResourceManager.Instance.ChangemapReloadResourceReady())
                yield return null;

            // A trailing frame before the coroutine ends. It is taken only on the non-Low path,
            // after the fight resources report ready.
            yield return null;
        }
    }
}
