/*
 * Keeps a registry of UI frames keyed by FrameID, filled by InitPreUI and InitUI, and routes the
 * opening, closing, teardown and per-frame ticking of those frames through it. Opening goes
 * through Active. It settles the frame's priority, reports the frame to UILinkMgr as a history
 * entry or as a plain shown panel, activates it, and appends it to an ordered back list that
 * GetCurOpenFrame and IsHasFrameBack read. Going back asks UILinkMgr for a stored history entry
 * and replays it through ShowHistoryView, which reactivates the frame with its saved data. Root
 * and common-atlas load callbacks fill GUIRoot fields and atlasScript, which ReplacementLabel and
 * CommAtlas read later, and Update and LateUpdate must be pumped by the owner for active frames to
 * tick.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds two pieces of shared state. The frame registry keeps each frame object from registration
/// until DeInit clears it. The back list holds only FrameIDs, each at most once, with the most
/// recently opened qualifying frame last.
/// </summary>
internal class UIMgr
{
    //登录页面的atlas信息
    CommonAtlas atlasScript = null;
    /// <summary>
    /// Backing flag for RootLoaded. It stays false until OnRootLoadComplete has wired the root
    /// atlas, and outside code can also set it through the property.
    /// </summary>
    bool _RootLoaded = false;
    /// <summary>
    /// Registry of every known frame. Entries go in through Dictionary.Add, so registering a
    /// FrameID twice throws ArgumentException, for example calling InitUI again without DeInit, or
    /// AddFrame with an id InitUI already used. Lookups below that miss return null rather than
    /// throwing.
    /// </summary>
    private Dictionary<FrameID, IFrame> m_frameDic = new Dictionary<FrameID, IFrame>();
    /// <summary>
    /// Ordered back list filled by AddFrameList from Active and ShowHistoryView, and trimmed by
    /// MoveFrameList from DeActive. The last element is the top. An id is never stored twice,
    /// because AddFrameList removes an earlier copy before appending.
    /// </summary>
    List<FrameID> m_frameList = new List<FrameID>();
    //---------------commonAtlas-------------------------------
    //得到commonAtlas
    public CommonAtlas CommAtlas
    {
        // Returns atlasScript as is, so it stays null until OnCommonAtlasLoadComplete has run with
        // a non-null prefab; callers must cope with null before that.
        get
        {
            return atlasScript;
        }
    }
    //---------------RootAtlas------------------------
    //得到Root
    public GUIRoot Root
    {
        get
        {
            // Reads the GUIRoot singleton on every access instead of caching it, so every Root use
            // in this class, including the fields OnRootLoadComplete writes, touches the same
            // shared instance.
            return GUIRoot.Instance;
        }
    }
    public bool RootLoaded
    {
        get
        {
            return _RootLoaded;
        }
        set
        {
            _RootLoaded = value;
        }
    }
    /// <summary>
    /// 把界面放在可以回退的界面列表里（有后退跳转的界面才需要）
    /// </summary>
    /// <param name="frameid"></param>
    public void AddFrameList(FrameID frameid)
    {
        // Starts false because only frames named in the close-button config table join the back
        // list; any other id leaves the list untouched, so GetCurOpenFrame never reports such a
        // frame.
        bool bInFrameList = false;
        //判断是否是可以回退的界面
        Dictionary<string, CData_UIButtonCloseList_Element> retDic = CData_UIButtonCloseList.GetInstance().GetAll();
        // Each config row names a frame. GetOpenFrame resolves that name whether or not the
        // frame's view object exists yet, so a config row matches even before its prefab is
        // loaded. A name with no registered frame yields null and the row is skipped.
        foreach (KeyValuePair<string, CData_UIButtonCloseList_Element> kvp in retDic)
        {
            // The lookup goes through the Mgr.UI instance rather than this object. The `as
            // BaseFrame` yields null for a non-BaseFrame, so the outer cast never throws.
            BaseFrame frame = (BaseFrame)(Mgr.UI.GetOpenFrame(kvp.Value.m_FramName) as BaseFrame);
            if (null != frame)
            {
                // The scan stops at the first row whose frame carries the requested id; later rows
                // are not checked.
                if (frame.frameID == frameid)
                {
                    bInFrameList = true;
                    break;
                }
            }
        }
        //把该界面放进回退的界面列表里
        if (bInFrameList)
        {
            //从界面列表中删除该界面
            for (int i = 0; i < m_frameList.Count; ++i)
            {
                if (m_frameList[i] == frameid)
                {
                    m_frameList.RemoveAt(i);
                    break;
                }
            }
            m_frameList.Add(frameid);
        }
    }
    /// <summary>
    /// 透过子界面返回父界面
    /// </summary>
    /// <returns></returns>
    public FrameID GetCurOpenFrame()
    {
        // UNKNOWN is the sentinel for an empty back list; callers that need to tell that case
        // apart can check IsHasFrameBack first.
        FrameID curframeId = FrameID.UNKNOWN;
        if (m_frameList.Count > 0)
        {
            // Peeks at the top without popping it; entries leave the list only through
            // MoveFrameList or through AddFrameList moving them, so repeated calls return the same
            // id.
            return m_frameList[m_frameList.Count - 1];
        }
        return curframeId;
    }
    /// <summary>
    /// 判断界面列表是否为空
    /// </summary>
    /// <returns></returns>
    public bool IsHasFrameBack()
    {
        // True as soon as at least one qualifying frame has been opened and not yet closed through
        // DeActive(FrameID).
        return (m_frameList.Count > 0);
    }
    /// <summary>
    /// 从界面列表中删除该界面
    /// </summary>
    /// <param name="id"></param>
    public void MoveFrameList(FrameID id)
    {
        // Removes only the first match, which is enough since AddFrameList keeps ids unique. An id
        // that is not in the list is ignored without error, so calling this for any frame is
        // harmless.
        for (int i = 0; i < m_frameList.Count; ++i)
        {
            if (m_frameList[i] == id)
            {
                m_frameList.RemoveAt(i);
                break;
            }
        }
    }
    /// <summary>
    /// Uses a direct cast on the registry result. An unknown id gives null, which casts to null for
    /// the class type T, while a registered frame that is not a T throws InvalidCastException.
    /// </summary>
    public virtual T GetPanel<T>(FrameID id) where T : UIBasePanel
    {
        T ret = (T)GetFrame(id);
        return ret;
    }
    public IFrame GetFrame(FrameID id)
    {
        // The key check comes first because the Dictionary indexer throws KeyNotFoundException on
        // a missing key; this method turns that case into a null return that all the id-based
        // methods below test for.
        if (!m_frameDic.ContainsKey(id))
        {
            return null;
        }
        return m_frameDic[id];
    }
    public IFrame GetFrame(string framename)
    {
        // Linear scan comparing frame names. Only a frame whose frameObj has been created counts,
        // so a registered frame whose view is not loaded returns null here. Each registered value
        // is cast directly to BaseFrame, which throws if a registered frame is not one.
        foreach (IFrame iframe in m_frameDic.Values)
        {
            BaseFrame friframe = (BaseFrame)iframe;
            if (friframe.Name == framename && friframe.frameObj != null)
            {
                return iframe;
            }
        }

        return null;
    }

    public IFrame GetOpenFrame(string framename)
    {
        // Same name scan as GetFrame(string) without the frameObj check, so this also finds frames
        // whose view has not been created; AddFrameList depends on that to match config rows for
        // frames not yet loaded.
        foreach (IFrame iframe in m_frameDic.Values)
        {
            BaseFrame friframe = (BaseFrame)iframe;
            if (friframe.Name == framename)
            {
                return iframe;
            }
        }
        return null;
    }
    public IFrame GetActiveFrame(FrameID id)
    {
        // Folds two cases into one null result: an id that is not registered, and a registered
        // frame whose Actived flag is false.
        IFrame frame = GetFrame(id);
        if (frame == null || !frame.Actived)
        {
            return null;
        }
        return frame;
    }

    public bool Actived(FrameID id)
    {
        // GetActiveFrame already filters out inactive frames, so any non-null result here has
        // Actived true. The method therefore returns false for unknown or hidden frames and true
        // for shown ones.
        IFrame frame = GetActiveFrame(id);
        if (frame == null)
        {
            return false;
        }
        return frame.Actived;
    }

    public void Init()
    {
        // Registers only the main frame set. The loading and tip frames come from InitPreUI, so
        // both calls are needed, each once per DeInit cycle, for the full set to exist.
        InitUI();
    }

    public void AddFrame(FrameID frameId, IFrame fame)
    {
        // Lets other code register a frame outside the fixed lists, under the same duplicate-key
        // rule as the registry: a second Add with the same id throws.
        m_frameDic.Add(frameId, fame);
    }

    public void InitPreUI()
    {
        // None of the three ids registered here appears in InitUI, so running both methods once
        // does not collide on a key.
        m_frameDic.Add(FrameID.FRAME_PRELOADING, new UIPreLoading(FrameID.FRAME_PRELOADING, Enum_PrefabName.UI_PreLoading, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_SCENESLOADING, new UISceneLoading(FrameID.FRAME_SCENESLOADING, Enum_PrefabName.UI_ScenesLoading, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_SYSTEMTIP, new UISceneLoading(FrameID.FRAME_SYSTEMTIP, Enum_PrefabName.UI_SystemTip, eUIPrioType.Prio_Default));
    }

    public void InitUI()
    {
        // Each entry builds one frame object from its FrameID, the prefab name it loads and its
        // priority layer. Adding a frame means adding a FrameID and a prefab name and one line
        // here. A repeated id anywhere in this list throws on the Add and stops registration of
        // the entries after it.
        m_frameDic.Add(FrameID.ACHIEVEMENT_FRAME, new AchievementFrame(FrameID.ACHIEVEMENT_FRAME, Enum_PrefabName.UI_Achievement, eUIPrioType.Prio_Window));
        m_frameDic.Add(FrameID.ECTYPEINFOGENERAL_FRAME, new EctypeInfoGeneralFrame(FrameID.ECTYPEINFOGENERAL_FRAME, Enum_PrefabName.UI_EctypeInfoGeneral, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.ECTYPEPASS_FRAME, new EctypePassFrame(FrameID.ECTYPEPASS_FRAME, Enum_PrefabName.UI_EctypePass, eUIPrioType.Prio_Window));
        m_frameDic.Add(FrameID.MAP_FRAME, new MapFrame(FrameID.MAP_FRAME, Enum_PrefabName.MapFrame, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.SELHERO_FRAME, new SelHeroFrame(FrameID.SELHERO_FRAME, Enum_PrefabName.UI_SelHero, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.BATTLEWIN_FRAME, new BattleWinFrame(FrameID.BATTLEWIN_FRAME, Enum_PrefabName.UI_EctypeResultWin, eUIPrioType.Prio_Window));
        m_frameDic.Add(FrameID.BATTLELOSE_FRAME, new BattleLoseFrame(FrameID.BATTLELOSE_FRAME, Enum_PrefabName.UI_EctypeResultLose, eUIPrioType.Prio_Window));
        m_frameDic.Add(FrameID.CHESTSREWARD_FRAME, new ChestInfoFrame(FrameID.CHESTSREWARD_FRAME, Enum_PrefabName.UI_BaoXiangGetInfo, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.TASK_FRAME, new TaskFrame(FrameID.TASK_FRAME, Enum_PrefabName.UI_Task, eUIPrioType.Prio_Window));
        m_frameDic.Add(FrameID.FRAME_BAG, new UIBagPanel(FrameID.FRAME_BAG, Enum_PrefabName.UI_Bag, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_HEROATTRIBUTE, new UIHeroAttribute(FrameID.FRAME_HEROATTRIBUTE, Enum_PrefabName.UI_HeroAttribute, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_HEROEQUIPS, new UIHeroEquips(FrameID.FRAME_HEROEQUIPS, Enum_PrefabName.UI_HeroEquips, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_HEROSKILLS, new UIHeroSkills(FrameID.FRAME_HEROSKILLS, Enum_PrefabName.UI_HeroSkills, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_HEROEVOLUTIONSUCCEED, new UIEvolutionSucceed(FrameID.FRAME_HEROEVOLUTIONSUCCEED, Enum_PrefabName.UI_EvolutionSucceed, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_CITYMAIN, new UI_CityMainLogic(FrameID.FRAME_CITYMAIN, Enum_PrefabName.UI_CityMain, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_FIGHTEFFECTTEXT, new FightEffectText(FrameID.FRAME_FIGHTEFFECTTEXT, Enum_PrefabName.UI_FightEffectText, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_HEROCARD, new UIHeroCard(FrameID.FRAME_HEROCARD, Enum_PrefabName.UI_HeroCard, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_HEROEQUIPONEKEY, new UIHeroEquipOneKey(FrameID.FRAME_HEROEQUIPONEKEY, Enum_PrefabName.UI_HeroEquipOnebuttonInfo, eUIPrioType.Prio_Dialog));
        m_frameDic.Add(FrameID.FRAME_HEROEVOLUTIONNEW, new UIHeroEvolutionNew(FrameID.FRAME_HEROEVOLUTIONNEW, Enum_PrefabName.UI_HeroEvolutionNew, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_HEROLIST, new UIheroList(FrameID.FRAME_HEROLIST, Enum_PrefabName.UI_herolist, eUIPrioType.Prio_Window));
        m_frameDic.Add(FrameID.FRAME_RECHARGEFIRST, new CRechargeFirst(FrameID.FRAME_RECHARGEFIRST, Enum_PrefabName.UI_RechargeFirst, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_RECHARGEVIP, new CRechargeVip(FrameID.FRAME_RECHARGEVIP, Enum_PrefabName.UI_RechargeVip, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_HEROEQUIPINTENSIFYINFO, new UIHeroEquipIntensifyInfo(FrameID.FRAME_HEROEQUIPINTENSIFYINFO, Enum_PrefabName.UI_HeroEquipIntensifyInfo, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_HERODETAILINFO, new UIHeroDetailInfo(FrameID.FRAME_HERODETAILINFO, Enum_PrefabName.UI_HeroDetailInfo, eUIPrioType.Prio_Window));
        m_frameDic.Add(FrameID.FRAME_HEROEQUIPUPINFO, new UIHeroEquipUpInfo(FrameID.FRAME_HEROEQUIPUPINFO, Enum_PrefabName.UI_HeroEquipUpInfo, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_ITEMCOMPOUND, new UIItemCompound(FrameID.FRAME_ITEMCOMPOUND, Enum_PrefabName.UI_ItemCompound, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_GOLDHAND, new GoldHand(FrameID.FRAME_GOLDHAND, Enum_PrefabName.UI_GetGoldHandEx, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_BUSINESSACT, new CBusAct(FrameID.FRAME_BUSINESSACT, Enum_PrefabName.UI_BusAct, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_BUSPRESENTCODE, new CBusPresentCode(FrameID.FRAME_BUSPRESENTCODE, Enum_PrefabName.UI_BusPresentCode, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_BUSINESSACTCHALLENGE, new CBusActChallenge(FrameID.FRAME_BUSINESSACTCHALLENGE, Enum_PrefabName.UI_BusActChallenge, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_BUSINESSACTFESTIVAL, new CBusActFestival(FrameID.FRAME_BUSINESSACTFESTIVAL, Enum_PrefabName.UI_BusActFestival, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_BUSINESSACTVIP, new CBusActVIP(FrameID.FRAME_BUSINESSACTVIP, Enum_PrefabName.UI_BusActVIPGift, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_BUSLIMITCHARGE, new CBusLimitCharge(FrameID.FRAME_BUSLIMITCHARGE, Enum_PrefabName.UI_BusLimitCharge, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_BUSACHIEVEMENT, new CBusAchievement(FrameID.FRAME_BUSACHIEVEMENT, Enum_PrefabName.UI_BusAchievement, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_BUSINESSACTSINGLEGIFT, new CBusActVIPSingleGift(FrameID.FRAME_BUSINESSACTSINGLEGIFT, Enum_PrefabName.UI_BusActVIPSingleGift, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_BUSEXCHANGESHOP, new CBusExchangeShop(FrameID.FRAME_BUSEXCHANGESHOP, Enum_PrefabName.UI_BusExchangeShop, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_BUSSHOTTURNTABLE, new CBusShotTurntable(FrameID.FRAME_BUSSHOTTURNTABLE, Enum_PrefabName.UI_BusShotTurntable, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_BUSINESSACTDAYWELL, new CBusActWell(FrameID.FRAME_BUSINESSACTDAYWELL, Enum_PrefabName.UI_BusActDayWell, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FEAME_LEARNSKILL, new UILearnSkill(FrameID.FEAME_LEARNSKILL, Enum_PrefabName.UI_LearnSkillInfo, eUIPrioType.Prio_Prompt));
        m_frameDic.Add(FrameID.FRAME_WARACTDARKHUNTING, new WarActDarkHunting(FrameID.FRAME_WARACTDARKHUNTING, Enum_PrefabName.UI_WarActDarkHunting, eUIPrioType.Prio_Window));
        m_frameDic.Add(FrameID.FRAME_SPRINGHUNTING, new SpringHunting(FrameID.FRAME_SPRINGHUNTING, Enum_PrefabName.UI_ActSpringHunting, eUIPrioType.Prio_Window));
        m_frameDic.Add(FrameID.FRAME_WARENTER, new WarEnter(FrameID.FRAME_WARENTER, Enum_PrefabName.UI_WarEnter, eUIPrioType.Prio_Window));
        m_frameDic.Add(FrameID.FRAME_CREATEPLAERCHAT, new CreatePlayerChat(FrameID.FRAME_CREATEPLAERCHAT, Enum_PrefabName.UI_PlayerChat, eUIPrioType.Prio_Effect));
        m_frameDic.Add(FrameID.FRAME_CREATEPLAYER, new CreatePlayer(FrameID.FRAME_CREATEPLAYER, Enum_PrefabName.UI_CreatePlayer, eUIPrioType.Prio_Window));
        m_frameDic.Add(FrameID.FRAME_TREASURE, new Treasure(FrameID.FRAME_TREASURE, Enum_PrefabName.UI_Treasure, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_LORDRANK, new LordRank(FrameID.FRAME_LORDRANK, Enum_PrefabName.UI_LordRank, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_ITEMINFO, new UIItemInfo(FrameID.FRAME_ITEMINFO, Enum_PrefabName.UI_ItemInfo, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_PVPENTER, new CPVPEnter(FrameID.FRAME_PVPENTER, Enum_PrefabName.UI_PVPEnter, eUIPrioType.Prio_Window));
        m_frameDic.Add(FrameID.FRAME_ROlEFRAME, new OpenRoleFrame(FrameID.FRAME_ROlEFRAME, Enum_PrefabName.UI_RoleFrame, eUIPrioType.Prio_Window));
        m_frameDic.Add(FrameID.FRAME_PVPRANKACT, new CPVPRankAct(FrameID.FRAME_PVPRANKACT, Enum_PrefabName.UI_PVPRank, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_INTRODUCTION, new CIntroduction(FrameID.FRAME_INTRODUCTION, Enum_PrefabName.UI_Introduction, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_PLAYERINFO, new CPlayerInfo(FrameID.FRAME_PLAYERINFO, Enum_PrefabName.UI_PVPPlayerInt, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_SUIT, new OpenHeroSuit(FrameID.FRAME_SUIT, Enum_PrefabName.UI_Suit, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_HERORELSHIP, new HeroRelShip(FrameID.FRAME_HERORELSHIP, Enum_PrefabName.UI_HeroRelShip, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_LOGINSERVER, new LoginServer(FrameID.FRAME_LOGINSERVER, Enum_PrefabName.UI_LoginServer, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_DARKHUNTWIN, new DarkHuntWin(FrameID.FRAME_DARKHUNTWIN, Enum_PrefabName.UI_BlackHuntWin, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_ECTYPEELITEACHIEVE, new EctypeEliteAchieve(FrameID.FRAME_ECTYPEELITEACHIEVE, Enum_PrefabName.HardTypePassFrame, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRFRAME_BUYCONFIRM, new BuyConfirm(FrameID.FRFRAME_BUYCONFIRM, Enum_PrefabName.UI_BuyFatigueBrush, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRFRAME_LEVEUP, new OpenLevelup(FrameID.FRFRAME_LEVEUP, Enum_PrefabName.UI_Levelup, eUIPrioType.Prio_Effect));
        m_frameDic.Add(FrameID.FRAME_SYSMAIL, new UIEmailPanel(FrameID.FRAME_SYSMAIL, Enum_PrefabName.UI_SystemEMail, eUIPrioType.Prio_Window));
        m_frameDic.Add(FrameID.FRFRAME_MESSAGECONFIRM, new MessageConfirm(FrameID.FRFRAME_MESSAGECONFIRM, Enum_PrefabName.UI_MessageConfirm, eUIPrioType.Prio_TopLayer));
        m_frameDic.Add(FrameID.FRFRAME_PlAYERHEAD, new PlayerHead(FrameID.FRFRAME_PlAYERHEAD, Enum_PrefabName.UI_PlayerHeadMail, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRFRAME_SHOPSELL, new ShopSell(FrameID.FRFRAME_SHOPSELL, Enum_PrefabName.UI_ShopSells, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRFRAME_ITEMSELL, new ShowSell(FrameID.FRFRAME_ITEMSELL, Enum_PrefabName.UI_ItemSellInfo, eUIPrioType.Prio_Prompt));
        m_frameDic.Add(FrameID.STARREWARD_FRAME, new OpenStarReward(FrameID.STARREWARD_FRAME, Enum_PrefabName.UI_StarReward, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRFRAME_MONTHREWARD, new CreatMonthReward(FrameID.FRFRAME_MONTHREWARD, Enum_PrefabName.UI_MonthReward, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_BATTELMAIN, new UIBattleMain(FrameID.FRAME_BATTELMAIN, Enum_PrefabName.UI_BattleMain, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRFRAME_HEROEATEXP, new ShowHeroExpList(FrameID.FRFRAME_HEROEATEXP, Enum_PrefabName.UI_heroAddExp, eUIPrioType.Prio_Prompt));
        m_frameDic.Add(FrameID.FRAME_TOTALPOWER, new UITotalPower(FrameID.FRAME_TOTALPOWER, Enum_PrefabName.UI_TotalPower, eUIPrioType.Prio_Effect));
        m_frameDic.Add(FrameID.FRAME_SHOP, new UIShop(FrameID.FRAME_SHOP, Enum_PrefabName.UI_Shop, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_EQUIOSHOP, new CEquipShop(FrameID.FRAME_EQUIOSHOP, Enum_PrefabName.UI_ShopNew, eUIPrioType.Prio_Window));
        m_frameDic.Add(FrameID.FRAME_SHOPMGR, new CShopMgr(FrameID.FRAME_SHOPMGR, Enum_PrefabName.UI_ShopAllList, eUIPrioType.Prio_Window));
        m_frameDic.Add(FrameID.FRAME_EQUIOSHOPITEMINFO, new CEquipShopBuyInfo(FrameID.FRAME_EQUIOSHOPITEMINFO, Enum_PrefabName.UI_ItemBuyInfo, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_ITEMFROM, new UIItemFrom(FrameID.FRAME_ITEMFROM, Enum_PrefabName.UI_ItemFromInfo, eUIPrioType.Prio_Effect));
        m_frameDic.Add(FrameID.FRFRAME_GROWFUND, new GrowFund(FrameID.FRFRAME_GROWFUND, Enum_PrefabName.UI_GrowFund, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_HERODETAILINFOPRO, new CHeroDetailInfoPro(FrameID.FRAME_HERODETAILINFOPRO, Enum_PrefabName.UI_HeroDetailInfoPro, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_TASKDAILYAWARD, new TaskDailyAward(FrameID.FRAME_TASKDAILYAWARD, Enum_PrefabName.UI_TaskDailyAward, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_NOTICE, new UINoticePanel(FrameID.FRAME_NOTICE, Enum_PrefabName.UI_Notice, eUIPrioType.Prio_Dialog));
        m_frameDic.Add(FrameID.FRAME_CHATPLAYERINFO, new ChatPlayerInfo(FrameID.FRAME_CHATPLAYERINFO, Enum_PrefabName.UI_ChatPlayerInfo, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_PACKAGEVIEW, new CPackageView(FrameID.FRAME_PACKAGEVIEW, Enum_PrefabName.UI_PackageView, eUIPrioType.Prio_Prompt));
        m_frameDic.Add(FrameID.FRAME_ANDUYABOX, new CAnduyaBox(FrameID.FRAME_ANDUYABOX, Enum_PrefabName.UI_AnduyaBox, eUIPrioType.Prio_Effect));
        m_frameDic.Add(FrameID.FRAME_RESOURCEBAR, new CResourceBar(FrameID.FRAME_RESOURCEBAR, Enum_PrefabName.UI_ResourceBar, eUIPrioType.Prio_Prompt));
        m_frameDic.Add(FrameID.FRAME_SUMMON, new UISummon(FrameID.FRAME_SUMMON, Enum_PrefabName.UI_Summon, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_BAR, new UI_HeroLuckDraw(FrameID.FRAME_BAR, Enum_PrefabName.UI_BarPrefab, eUIPrioType.Prio_Window));
        m_frameDic.Add(FrameID.FRAME_ECTYPEELITEACHIEVEWIN, new EctypeEliteAchieveWin(FrameID.FRAME_ECTYPEELITEACHIEVEWIN, Enum_PrefabName.UI_HardChallengeWin, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_EMOJ, new Emoj(FrameID.FRAME_EMOJ, Enum_PrefabName.UI_PlayerChatEmotionSelection, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_BATTLEPAUSE, new CBattlePause(FrameID.FRAME_BATTLEPAUSE, Enum_PrefabName.UI_BattlePause, eUIPrioType.Prio_TopLayer));
        m_frameDic.Add(FrameID.FRAME_FOCUSUI, new CTutorialFocus(FrameID.FRAME_FOCUSUI, Enum_PrefabName.UI_Tutorial, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_COMMONRANKLIST, new CCommonRankList(FrameID.FRAME_COMMONRANKLIST, Enum_PrefabName.UI_RankList, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_RANDOMREWARD, new CRandomReward(FrameID.FRAME_RANDOMREWARD, Enum_PrefabName.UI_RandomReward, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_RECONNECTION, new CReconnection(FrameID.FRAME_RECONNECTION, Enum_PrefabName.UI_ReLoading, eUIPrioType.Prio_Default));
        // FRAME_RECONNECTION, UI_OprateWait and FRAME_MSGCDWINDOW all pass the UI_ReLoading
        // prefab. They are still separate frame objects under separate ids, so hiding one through
        // DeActive(FrameID) does not hide the others.
        m_frameDic.Add(FrameID.UI_OprateWait, new COprateWaitWindow(FrameID.UI_OprateWait, Enum_PrefabName.UI_ReLoading, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_ACHIEVEMENTLVUP, new CAchievementLvUp(FrameID.FRAME_ACHIEVEMENTLVUP, Enum_PrefabName.UI_AchievementLvUp, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_SEVENDAYACT, new CSevenDayAct(FrameID.FRAME_SEVENDAYACT, Enum_PrefabName.UI_7day, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_GETHERO, new CGetHero(FrameID.FRAME_GETHERO, Enum_PrefabName.UI_HeroGet, eUIPrioType.Prio_TopLayer));
        m_frameDic.Add(FrameID.FRAME_README, new UIReadMe(FrameID.FRAME_README, Enum_PrefabName.UI_Readme, eUIPrioType.Prio_TopLayer));
        m_frameDic.Add(FrameID.FRAME_TREASUREDROP, new TreasureDrop(FrameID.FRAME_TREASUREDROP, Enum_PrefabName.UI_TreasureDrop, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_TALK, new ShowTalk(FrameID.FRAME_TALK, Enum_PrefabName.UI_Talk, eUIPrioType.Prio_Effect));
        m_frameDic.Add(FrameID.FRAME_SUMMONLIST, new SelSummon(FrameID.FRAME_SUMMONLIST, Enum_PrefabName.UI_SummonList, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_MSGCDWINDOW, new CMsgCDWindow(FrameID.FRAME_MSGCDWINDOW, Enum_PrefabName.UI_ReLoading, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_SPRINGHUNTINGBATTLEINFO, new SpringHuntingBattleInfo(FrameID.FRAME_SPRINGHUNTINGBATTLEINFO, Enum_PrefabName.UI_ActSpringHuntingBattleInfo, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_LEVELUPUNLOCK, new LevelupUnlock(FrameID.FRAME_LEVELUPUNLOCK, Enum_PrefabName.UI_LevelUpUnlock, eUIPrioType.Prio_Effect));
        m_frameDic.Add(FrameID.FRAME_POSTER, new UI_Poster(FrameID.FRAME_POSTER, Enum_PrefabName.UI_Poster, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_PVPWIN, new CPVPWin(FrameID.FRAME_PVPWIN, Enum_PrefabName.UI_PvPWin, eUIPrioType.Prio_Prompt));
        // FRAME_SPRINGHUNTINGSWEEP and FRAME_ECTYPESWEEPINFO share the UI_EctypeSweepInfo prefab
        // but are registered on different priority layers.
        m_frameDic.Add(FrameID.FRAME_SPRINGHUNTINGSWEEP, new SpringHuntingSweep(FrameID.FRAME_SPRINGHUNTINGSWEEP, Enum_PrefabName.UI_EctypeSweepInfo, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_ECTYPESWEEPINFO, new SweepInfo(FrameID.FRAME_ECTYPESWEEPINFO, Enum_PrefabName.UI_EctypeSweepInfo, eUIPrioType.Prio_Prompt));
        m_frameDic.Add(FrameID.FRAME_GUIDETALK, new GuideTalk(FrameID.FRAME_GUIDETALK, Enum_PrefabName.UI_GuideTalk, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_TALKANIMATION, new TalkAnimation(FrameID.FRAME_TALKANIMATION, Enum_PrefabName.UI_TalkAnimation, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_HEROLISTINT, new CHerolistInt(FrameID.FRAME_HEROLISTINT, Enum_PrefabName.UI_HerolistInt, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_PVPMOREHEROCHECK, new CPvPMoreHeroCheckList(FrameID.FRAME_PVPMOREHEROCHECK, Enum_PrefabName.UI_PvPMoreHeroCheckList, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_OPENGIFT, new UIOpenGift(FrameID.FRAME_OPENGIFT, Enum_PrefabName.UI_OpenGift, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_BATTLEDATA, new UI_BattleData(FrameID.FRAME_BATTLEDATA, Enum_PrefabName.UI_BattleData, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_HARDCHALLENGEREWARD, new UIHardChallengeReward(FrameID.FRAME_HARDCHALLENGEREWARD, Enum_PrefabName.UI_HardChallengeReward, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_HARDCHALLENGEMAIN, new UIHardChallengeMain(FrameID.FRAME_HARDCHALLENGEMAIN, Enum_PrefabName.UI_HardChallengeMain, eUIPrioType.Prio_Window));
        m_frameDic.Add(FrameID.FRAME_BLOODPARTYWIN, new UIBloodPartyWin(FrameID.FRAME_BLOODPARTYWIN, Enum_PrefabName.UI_BloodFeastWin, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_GUNSKILLMAIN, new GunSkillMain(FrameID.FRAME_GUNSKILLMAIN, Enum_PrefabName.UI_GunMain, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_GUNSKILLUP, new GunSkillUp(FrameID.FRAME_GUNSKILLUP, Enum_PrefabName.UI_GunUp, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_GUNMASTERUP, new GunMasterUp(FrameID.FRAME_GUNMASTERUP, Enum_PrefabName.UI_GunMasterUp, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_ECTYPEUNLOCKSHOW, new UIEctypeUnlockShow(FrameID.FRAME_ECTYPEUNLOCKSHOW, Enum_PrefabName.UI_EctypeActUnlockShow, eUIPrioType.Prio_TopLayer));
        m_frameDic.Add(FrameID.FRAME_SUMMONLEVELUP, new UISummonLvUp(FrameID.FRAME_SUMMONLEVELUP, Enum_PrefabName.UI_SummonLevelup, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_SUITCHARM, new CSuitCharm(FrameID.FRAME_SUITCHARM, Enum_PrefabName.UI_Charm, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_SELGUN, new CSelGun(FrameID.FRAME_SELGUN, Enum_PrefabName.UI_SelGun, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_SUMMONHALOUP, new UISummonHaloUp(FrameID.FRAME_SUMMONHALOUP, Enum_PrefabName.UI_SummonHaloLvUp, eUIPrioType.Prio_Prompt));
        m_frameDic.Add(FrameID.FRAME_HUNTERHOME, new UI_HunterHome(FrameID.FRAME_HUNTERHOME, Enum_PrefabName.UI_HunterHome, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_GAMESTART, new GameStoryStart(FrameID.FRAME_GAMESTART, Enum_PrefabName.UI_Gamestart, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_HALLFAME, new CHallFame(FrameID.FRAME_HALLFAME, Enum_PrefabName.UI_HallFame, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_TREASURETIP, new TreasureTip(FrameID.FRAME_TREASURETIP, Enum_PrefabName.UI_TreasureTip, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_GETITEMNEW, new GetItemNew(FrameID.FRAME_GETITEMNEW, Enum_PrefabName.UI_GetItemNew, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_PVPMOREHERO, new CPvPMoreHero(FrameID.FRAME_PVPMOREHERO, Enum_PrefabName.UI_PvPMoreHero, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_TERRITORY, new Territory(FrameID.FRAME_TERRITORY, Enum_PrefabName.UI_Territory, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_SELHEROMOREPVP, new CSelHeroMorePvP(FrameID.FRAME_SELHEROMOREPVP, Enum_PrefabName.UI_SelHeroMorePvP, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_ACHIEVEMENTITEMINFO, new UIAchievementItemInfo(FrameID.FRAME_ACHIEVEMENTITEMINFO, Enum_PrefabName.UI_AchievementItemInfo, eUIPrioType.Prio_Dialog));
        m_frameDic.Add(FrameID.FRAME_PVPRANKWARDATE, new CPvpRankWarDate(FrameID.FRAME_PVPRANKWARDATE, Enum_PrefabName.UI_PvPRankWarDate, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_UNION, new CUnion(FrameID.FRAME_UNION, Enum_PrefabName.UI_Union, eUIPrioType.Prio_Window));
        m_frameDic.Add(FrameID.FRAME_UNIONCREATE, new CUnionCreate(FrameID.FRAME_UNIONCREATE, Enum_PrefabName.UI_UnionCreate, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_UNIONBUILD, new CUnionBuild(FrameID.FRAME_UNIONBUILD, Enum_PrefabName.UI_UnionBuild, eUIPrioType.Prio_Window));
        m_frameDic.Add(FrameID.FRAME_UNIONPLAYERLIST, new CUnionPlayerList(FrameID.FRAME_UNIONPLAYERLIST, Enum_PrefabName.UI_UnionPlayerList, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FREAME_UNIONPLAYERINFORMATION, new CUnionPlayerInformation(FrameID.FREAME_UNIONPLAYERINFORMATION, Enum_PrefabName.UI_UnionPlayerInformation, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_UNIONLEVELUP, new CUnionLevelup(FrameID.FRAME_UNIONLEVELUP, Enum_PrefabName.UI_UnionLevelUp, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_UNIONPVPFINALTEAMLIST, new CUnionPvPFinalTeamList(FrameID.FRAME_UNIONPVPFINALTEAMLIST, Enum_PrefabName.UI_UnionPvPFinalTeamList, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_FESTIVALACTIVITY, new CFestivalActivity(FrameID.FRAME_FESTIVALACTIVITY, Enum_PrefabName.UI_FestivalActivity, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_UNITIONPVPREWARD, new CUnionPvpReward(FrameID.FRAME_UNITIONPVPREWARD, Enum_PrefabName.UI_UnionPvPReward, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_UNITIONPVP, new CUnionPVP(FrameID.FRAME_UNITIONPVP, Enum_PrefabName.UI_UnionPVP, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_UNIONSACRED, new CunionSacred(FrameID.FRAME_UNIONSACRED, Enum_PrefabName.UI_UnionSacred, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_FEEDLIST, new CunionBossFeedInfo(FrameID.FRAME_FEEDLIST, Enum_PrefabName.UI_UnionSacredFeedList, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_CHATACT, new ChatAct(FrameID.FRAME_CHATACT, Enum_PrefabName.UI_ChatAct, eUIPrioType.Prio_Prompt));
        m_frameDic.Add(FrameID.FRAME_UNIONSHOP, new UnionShop(FrameID.FRAME_UNIONSHOP, Enum_PrefabName.UI_UnionShop, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_UNITIONPVPRANK, new CUnionPvpRank(FrameID.FRAME_UNITIONPVPRANK, Enum_PrefabName.UI_UnionPvPRank, eUIPrioType.Prio_TopLayer));
        m_frameDic.Add(FrameID.FRAME_LANGUAGECHOICE, new CLanguageChoice(FrameID.FRAME_LANGUAGECHOICE, Enum_PrefabName.UI_LanguageChoice, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_ECTYPEMENU, new MapEctypeMenu(FrameID.FRAME_ECTYPEMENU, Enum_PrefabName.UI_EctypeMenu, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_UNIONPOINTPVPWIN, new CUnionPointPvPWin(FrameID.FRAME_UNIONPOINTPVPWIN, Enum_PrefabName.UI_UnionPointPvPWin, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_UNIONPVPFINAL, new CUnionPvpFinal(FrameID.FRAME_UNIONPVPFINAL, Enum_PrefabName.UI_UnionPvPFinal, eUIPrioType.Prio_Window));
        m_frameDic.Add(FrameID.FRAME_UNIONPVPFINALMAP, new CUnionPvpFinalMap(FrameID.FRAME_UNIONPVPFINALMAP, Enum_PrefabName.UI_UnionPvPFinalMap, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_UNIONPVPFINALPLAYERLIST, new CUnionPvpFinalPlayerList(FrameID.FRAME_UNIONPVPFINALPLAYERLIST, Enum_PrefabName.UI_UnionPvPFinalPlayerList, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_UNIONPVPFINALSHOWTEAM, new CUnionPvpFinalShowTeam(FrameID.FRAME_UNIONPVPFINALSHOWTEAM, Enum_PrefabName.UI_UnionPvPFinalShowTeam, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_UNIONPVPFINALEDITTEAM, new CUnionPvpFinalEditTeam(FrameID.FRAME_UNIONPVPFINALEDITTEAM, Enum_PrefabName.UI_UnionPvPFinalEditTeam, eUIPrioType.Prio_Panel));
        // UI_PvPMoreHeroCheckList serves FRAME_PVPMOREHEROCHECK, this entry and
        // FRAME_UNIONPVPWARDATEINFO, each with its own frame class.
        m_frameDic.Add(FrameID.FRAME_UNIONPVPFINALDETAILINFORMATION, new CUnionPvpShowDetailInfomation(FrameID.FRAME_UNIONPVPFINALDETAILINFORMATION, Enum_PrefabName.UI_PvPMoreHeroCheckList, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_UNIONPVPFINALWIN, new CUnionPvpFinalWin(FrameID.FRAME_UNIONPVPFINALWIN, Enum_PrefabName.UI_UnionPvPFinalWin, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_UNIONPVPWARDATEINFO, new CUnionPvpWarDateInfo(FrameID.FRAME_UNIONPVPWARDATEINFO, Enum_PrefabName.UI_PvPMoreHeroCheckList, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_CHATSOLEACT, new ChatSoleAct(FrameID.FRAME_CHATSOLEACT, Enum_PrefabName.UI_ChatSoloAct, eUIPrioType.Prio_Effect));
        m_frameDic.Add(FrameID.FRAME_VORTEX, new CVortex(FrameID.FRAME_VORTEX, Enum_PrefabName.UI_Vortex, eUIPrioType.Prio_Window));
        m_frameDic.Add(FrameID.FRAME_VORTEXBATTLEINFO, new CVortexPass(FrameID.FRAME_VORTEXBATTLEINFO, Enum_PrefabName.UI_VortexBattleInfo, eUIPrioType.Prio_Dialog));
        m_frameDic.Add(FrameID.FRAME_VORTEXGETREWARD, new CVortexReward(FrameID.FRAME_VORTEXGETREWARD, Enum_PrefabName.UI_Vortex_GetReward, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_VORTEXWIN, new CvortexWin(FrameID.FRAME_VORTEXWIN, Enum_PrefabName.UI_VortexWin, eUIPrioType.Prio_Panel));
        // FRAME_WORLDNOTICECOMMON and FRAME_WORLDNOTICEGLOBAL both load UI_WorldNotice through
        // different frame classes.
        m_frameDic.Add(FrameID.FRAME_WORLDNOTICECOMMON, new WorldNoticeCommon(FrameID.FRAME_WORLDNOTICECOMMON, Enum_PrefabName.UI_WorldNotice, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_WORLDNOTICEGLOBAL, new WorldNoticeGlobal(FrameID.FRAME_WORLDNOTICEGLOBAL, Enum_PrefabName.UI_WorldNotice, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_HEROCHEATS, new CHeroCheats(FrameID.FRAME_HEROCHEATS, Enum_PrefabName.UI_HeroCheats, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_ECTYPENOMANLAND, new CNoManLand(FrameID.FRAME_ECTYPENOMANLAND, Enum_PrefabName.UI_EctypeNoManLand, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.UI_RechargeGiftNew, new CRechargeGiftNew(FrameID.UI_RechargeGiftNew, Enum_PrefabName.UI_RechargeGiftNew, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_ECTYPENOMANLANDINFO, new CNoManLandInfo(FrameID.FRAME_ECTYPENOMANLANDINFO, Enum_PrefabName.UI_EctypeNoManLandInfo, eUIPrioType.Prio_TopLayer));
        m_frameDic.Add(FrameID.FRAME_ECTYPENOMANLANDRANKREWARD, new CNoManLandRankReward(FrameID.FRAME_ECTYPENOMANLANDRANKREWARD, Enum_PrefabName.UI_EctypeNoManLandRankReward, eUIPrioType.Prio_TopLayer));
        m_frameDic.Add(FrameID.FRAME_UI_BATIACTIVETEXT, new CBatiActiveText(FrameID.FRAME_UI_BATIACTIVETEXT, Enum_PrefabName.UI_BatiActiveText, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_PVPRANKDANALLINFO, new CPvpRankDanAllInfo(FrameID.FRAME_PVPRANKDANALLINFO, Enum_PrefabName.UI_PvpRankDanAllInfo, eUIPrioType.Prio_TopLayer));
        m_frameDic.Add(FrameID.FRAME_CHATMININEW, new CChatMiniNew(FrameID.FRAME_CHATMININEW, Enum_PrefabName.UI_ChatInfoMini, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.FRAME_PVPFIRSTRANKUP, new CPVPFirstRankUp(FrameID.FRAME_PVPFIRSTRANKUP, Enum_PrefabName.UI_PVPFirstRankUp, eUIPrioType.Prio_TopLayer));
        m_frameDic.Add(FrameID.FRAME_PLAYERCHATBLACKLIST, new CPlayerChatBlackList(FrameID.FRAME_PLAYERCHATBLACKLIST, Enum_PrefabName.UI_PlayerChatBlackList, eUIPrioType.Prio_TopLayer));
        m_frameDic.Add(FrameID.FRAME_BUSACDAYRECHARGE, new CBusAcDayRecharge(FrameID.FRAME_BUSACDAYRECHARGE, Enum_PrefabName.UI_BusAcDayRecharge, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_PVPSHOPNEW, new CPVPShopNew(FrameID.FRAME_PVPSHOPNEW, Enum_PrefabName.UI_PVPShopNew, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_BUSACTSHARE, new CBusActShare(FrameID.FRAME_BUSACTSHARE, Enum_PrefabName.UI_BusActShare, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_NEWSERVERACTIVITY, new CNewServerActivity(FrameID.FRAME_NEWSERVERACTIVITY, Enum_PrefabName.UI_NewServerActivity, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.FRAME_RECHARGEGIFT, new CRechargeGift(FrameID.FRAME_RECHARGEGIFT, Enum_PrefabName.UI_RechargeGift, eUIPrioType.Prio_TopLayer));
        m_frameDic.Add(FrameID.CLuckyDrawIns, new CLuckyDrawIns(FrameID.CLuckyDrawIns, Enum_PrefabName.CLuckyDrawIns, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.UI_Friend, new UI_Friend_Dlg(FrameID.UI_Friend, Enum_PrefabName.UI_Friend, eUIPrioType.Prio_Prompt));
        m_frameDic.Add(FrameID.UI_MonthCard, new UI_MonthCard_Dlg(FrameID.UI_MonthCard, Enum_PrefabName.UI_MonthCard, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.UI_GetGemEffPos, new UI_GetGemEffPos_Dlg(FrameID.UI_GetGemEffPos, Enum_PrefabName.UI_GetGemEffPos, eUIPrioType.Prio_TopLayer));
        m_frameDic.Add(FrameID.UI_AchievementComplete, new UI_AchievementComplete_Dlg(FrameID.UI_AchievementComplete, Enum_PrefabName.UI_AchievementComplete, eUIPrioType.Prio_Default));
        m_frameDic.Add(FrameID.UI_RechargeAddReward, new UI_RechargeAddReward_Dlg(FrameID.UI_RechargeAddReward, Enum_PrefabName.UI_RechargeAddReward, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.UI_ShotTurntable_Push, new UI_ShotTurntable_Push_Dlg(FrameID.UI_ShotTurntable_Push, Enum_PrefabName.UI_ShotTurntable_Push, eUIPrioType.Prio_TopLayer));
        m_frameDic.Add(FrameID.UI_RechargeVIPExpAddShow, new UI_RechargeVIPExpAddShow_Dlg(FrameID.UI_RechargeVIPExpAddShow, Enum_PrefabName.UI_RechargeVIPExpAddShow, eUIPrioType.Prio_TopLayer));
        m_frameDic.Add(FrameID.UI_PVPLadding, new UI_PVPLadding_Dlg(FrameID.UI_PVPLadding, Enum_PrefabName.UI_PVPLadding, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.UI_PVPFightHistory, new UI_PVPFightHistory_Dlg(FrameID.UI_PVPFightHistory, Enum_PrefabName.UI_PVPFightHistory, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.UI_PVPRankUp, new UI_PVPRankUp_Dlg(FrameID.UI_PVPRankUp, Enum_PrefabName.UI_PVPRankUp, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.UI_PVPCase, new UI_PVPCase_Dlg(FrameID.UI_PVPCase, Enum_PrefabName.UI_PVPCase, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.UI_PVPCaseGet, new UI_PVPCaseGet_Dlg(FrameID.UI_PVPCaseGet, Enum_PrefabName.UI_PVPCaseGet, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.UI_PvPDefendWin, new UI_PvPDefendWin_Dlg(FrameID.UI_PvPDefendWin, Enum_PrefabName.UI_PvPDefendWin, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.UI_PVPLaddingMatch, new UI_PVPLaddingMatch_Dlg(FrameID.UI_PVPLaddingMatch, Enum_PrefabName.UI_PVPLaddingMatch, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.UI_PVPFightEnding, new UI_PVPFightEnding_Dlg(FrameID.UI_PVPFightEnding, Enum_PrefabName.UI_PVPFightEnding, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.UI_PvPPointUP, new UI_PvPPointUP_Dlg(FrameID.UI_PvPPointUP, Enum_PrefabName.UI_PvPPointUP, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.UI_PvPResualt, new UI_PvPResualt_Dlg(FrameID.UI_PvPResualt, Enum_PrefabName.UI_PvPResualt, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.UI_PvPRankInstruction, new UI_PvPRankInstruction_Dlg(FrameID.UI_PvPRankInstruction, Enum_PrefabName.UI_PvPRankInstruction, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.UI_Rank, new UI_Rank_Dlg(FrameID.UI_Rank, Enum_PrefabName.UI_Rank, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.UI_RechargePack, new UI_RechargePack_Dlg(FrameID.UI_RechargePack, Enum_PrefabName.UI_RechargePack, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.UI_PVPRewardList, new UI_PVPRewardList_Dlg(FrameID.UI_PVPRewardList, Enum_PrefabName.UI_PVPRewardList, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.UI_Activity, new UI_Activity_Dlg(FrameID.UI_Activity, Enum_PrefabName.UI_Activity, eUIPrioType.Prio_Panel));
        m_frameDic.Add( FrameID.UI_ObbDownLoader, new UI_ObbDownLoader_Dlg( FrameID.UI_ObbDownLoader, Enum_PrefabName.UI_ObbDownLoader, eUIPrioType.Prio_TopLayer ) );
        m_frameDic.Add(FrameID.UI_MessageConfirmDownload, new UI_MessageConfirmDownload_Dlg(FrameID.UI_MessageConfirmDownload, Enum_PrefabName.UI_MessageConfirmDownload, eUIPrioType.Prio_TopLayer));
        m_frameDic.Add(FrameID.UI_BusActDownload, new UI_BusActDownload_Dlg(FrameID.UI_BusActDownload, Enum_PrefabName.UI_BusActDownload, eUIPrioType.Prio_Panel));
        m_frameDic.Add(FrameID.UI_RechargeHeroPack, new UI_RechargeHeroPack_Dlg(FrameID.UI_RechargeHeroPack, Enum_PrefabName.UI_RechargeHeroPack, eUIPrioType.Prio_Panel));
    }
    public void DeInit()
    {
        // Full teardown. Every registered frame's Destory runs, then the registry is emptied so
        // InitPreUI and InitUI can register again without duplicate keys. The back list is left as
        // it is.
        foreach (KeyValuePair<FrameID, IFrame> kvp in m_frameDic)
        {
            if (kvp.Value != null)
            {
                kvp.Value.Destory();
            }
        }
        m_frameDic.Clear();
        // Unity's bool conversion on a component is false both for null and for an object already
        // destroyed, so the atlas object created in OnCommonAtlasLoadComplete is destroyed only
        // when it still exists.
        if (atlasScript)
        {
            UnityEngine.Object.Destroy(atlasScript.gameObject);
        }
    }

    /// <summary>
    /// Destory the specified frameId.
    /// </summary>
    /// <param name="frameID">Frame I.</param>
    public IFrame Destory(FrameID frameID)
    {
        // Destroys one frame but keeps it registered, so a later Active with the same id still
        // finds the object.
        IFrame frame = GetFrame(frameID);
        if (frame == null)
        {
            ILog.Warn("FrameID is null,the id = " + frameID);
            return null;
        }
        // The frame is destroyed before UILinkMgr is told to hide the id; the hide uses the
        // frame's current impower, which Active may have changed. Unlike DeActive(FrameID), the
        // back list is not updated here.
        frame.Destory();
        UILinkMgr.Instance.Hide(frameID, frame.impower);
        return frame;
    }
    /// <summary>
    /// Des the active.
    /// </summary>
    /// <returns>The active.</returns>
    /// <param name="frameID">Frame I.Ds.</param>
    public IFrame DeActive(FrameID frameID)
    {
        // The full close path. It hides the frame, tells UILinkMgr with the frame's priority, and
        // removes the id from the back list so GetCurOpenFrame stops returning it. An unknown id
        // returns null without a warning, unlike Destory.
        IFrame frame = GetFrame(frameID);
        if (frame == null)
        {
            return null;
        }
        frame.DeActive();
        UILinkMgr.Instance.Hide(frameID, frame.impower);
        //删除记录的界面打开顺序
        Mgr.UI.MoveFrameList(frameID);

        return frame;
    }

    /// <summary>
    /// 隐藏除了当前界面的所有界面
    /// </summary>
    /// <param name="excludeFrameID"></param>
    public void DeActiveAll(params FrameID[] excludeFrameID)
    {
        // Frames whose key appears in excludeFrameID are skipped; called with no arguments, every
        // active frame is hidden. Only the frame's own DeActive runs, so UILinkMgr and the back
        // list are not updated as DeActive(FrameID) would do.
        foreach (KeyValuePair<FrameID, IFrame> info in m_frameDic)
        {
            // True means the frame is not excluded; the inner loop flips it on the first matching
            // id.
            bool excludeInit = true;
            for (int i = 0; i < excludeFrameID.Length; ++i)
            {
                if (info.Key == excludeFrameID[i])
                {
                    excludeInit = false;
                    break;
                }
            }
            if (excludeInit)
            {
                if (info.Value.Actived)
                    info.Value.DeActive();
            }
        }
    }

    /// <summary>
    /// Sets the screen adapt.
    /// </summary>
    public void ResetScreenAdapt()
    {
        // Reapplies screen adaptation only where a view object exists; frames whose prefab is not
        // loaded are skipped.
        foreach (KeyValuePair<FrameID, IFrame> info in m_frameDic)
        {
            BaseFrame frame = info.Value as BaseFrame;
            if (frame != null && frame.frameObj != null)
            {
                frame.SetScreenAdapt();
            }
        }
    }

    /// <summary>
    /// Des the init.
    /// </summary>
    /// <returns>The init.</returns>
    /// <param name="frameID">Frame I.Ds.</param>
    public IFrame DeInit(FrameID frameID)
    {
        // Tears down one frame's view through DeInitView but keeps it registered. UILinkMgr and
        // the back list are not touched, so this is separate from closing it.
        IFrame frame = GetFrame(frameID);
        if (frame == null)
        {
            ILog.Warn("FrameID is null,the id = " + frameID);
            return null;
        }
        frame.DeInitView();

        return frame;
    }

    /// <summary>
    /// de初始化除了当前界面的所有界面
    /// </summary>
    /// <param name="excludeFrameID"></param>
    public void DeInitAll(params FrameID[] excludeFrameID)
    {
        // Same exclusion rule as DeActiveAll, but it ignores the Actived flag, so hidden frames
        // also get DeInitView.
        foreach (KeyValuePair<FrameID, IFrame> info in m_frameDic)
        {
            bool excludeInit = true;
            for (int i = 0; i < excludeFrameID.Length; ++i)
            {
                if (info.Key == excludeFrameID[i])
                {
                    excludeInit = false;
                    break;
                }
            }
            if (excludeInit)
            {
                info.Value.DeInitView();
            }
        }
    }
    //内存回收
    public void GCMemory()
    {
    }
    /// <summary>
    /// Update this instance.
    /// </summary>
    public void Update()
    {
        // One loop with two passes per frame. Update runs only for active frames, while UpdateAll
        // runs for every registered non-null frame whether shown or hidden.
        foreach (KeyValuePair<FrameID, IFrame> info in m_frameDic)
        {
            if (info.Value != null)
            {
                if (info.Value.Actived)
                {
                    info.Value.Update();
                }
            }
            if (info.Value != null)
            {
                info.Value.UpdateAll();
            }
        }

        // These three singletons tick once per call after every frame has updated, so they see the
        // frames' state from this same tick.
        ChapterHeroTalK.Instance().Update();
        CLuaFightStoryLine.GetInstance().Update();
        LorderUp.Instance().Update();
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    public void LateUpdate()
    {
        // Only active frames get LateUpdate; there is no always-run counterpart to UpdateAll here.
        foreach (KeyValuePair<FrameID, IFrame> info in m_frameDic)
        {
            if (info.Value != null)
            {
                if (info.Value.Actived)
                {
                    info.Value.LateUpdate();
                }
            }
        }
    }

    /// <summary>
    /// 隐藏当前界面跳转到上个界面
    /// </summary>
    public void ShowLastLinkAndClosePanel(FrameID id = FrameID.UNKNOWN, string strTargetSceneName = "")
    {
        //如果明确关闭某个界面，就需要找到那个area栈将其关闭
        if (id != FrameID.UNKNOWN)
        {
            // With an explicit id, the frame is hidden only through its own DeActive and only if
            // it is active. That path does not reach UILinkMgr.Hide or the back list, unlike
            // DeActive(FrameID).
            IFrame ifram = GetFrame(id);
            if (ifram != null && ifram.Actived)
            {
                ifram.DeActive();
            }
        }
        else
        {
            // With no id given, the history entry is looked up using UNKNOWN as the key. If
            // UILinkMgr returns one, the frame it names goes through the full DeActive(FrameID)
            // path, including the back list.
            UIHistoryData data = UILinkMgr.Instance.GetHistoryDataById(id);
            if (data != null)
                DeActive(data.key);
        }

        // Runs in both branches after the close, so the previous panel is restored once the
        // closing frame is already inactive.
        ShowLastLinkPanel(strTargetSceneName);
    }

    /// <summary>
    /// 隐藏当前界面跳转到上个界面
    /// </summary>
    public void ShowLastLinkPanel(string strTargetSceneName = "")
    {
        // UILinkMgr decides which history entry comes back for the given target scene name; a null
        // result means nothing is restored and the call returns without changes.
        UIHistoryData historyData = UILinkMgr.Instance.ShowLastLinkPanel(strTargetSceneName);
        if (historyData != null)
        {
            ShowHistoryView(historyData);
        }
    }

    /// <summary>
    /// 隐藏当前界面跳转到上个界面
    /// </summary>
    public void ShowLastPanelAndClosePanel(FrameID id = FrameID.UNKNOWN, string strTargetSceneName = "")
    {
        //如果明确关闭某个界面，就需要找到那个area栈将其关闭
        if (id != FrameID.UNKNOWN)
        {
            // Same explicit-id handling as ShowLastLinkAndClosePanel, but with no fallback when id
            // is UNKNOWN, and the restore goes through ShowLastPanel instead of ShowLastLinkPanel.
            IFrame ifram = GetFrame(id);
            if (ifram != null && ifram.Actived)
            {
                ifram.DeActive();
            }
        }

        ShowLastPanel(strTargetSceneName);
    }


    /// <summary>
    /// 隐藏当前界面跳转到上个界面
    /// </summary>
    public void ShowLastPanel(string strTargetSceneName = "")
    {
        // Same pattern as ShowLastLinkPanel, using UILinkMgr's ShowLastPanel to pick the entry;
        // the scene name is passed through unchanged.
        UIHistoryData historyData = UILinkMgr.Instance.ShowLastPanel(strTargetSceneName);
        if (historyData != null)
        {
            ShowHistoryView(historyData);
        }
    }

    //跳转到某个界面
    private void ShowHistoryView(UIHistoryData historyData)
    {
        //如果处在战斗加载的过程中
        if (UISceneLoading.Instance.m_SceneType == UISceneInfo.UISceneType.UI_Type_Battle) return;
        // Both guards return before any frame changes: the scene-loader check drops the restore
        // entirely during battle loading even with valid history data, and a null entry does
        // nothing.
        if (historyData == null) return;
        BaseFrame friframe = GetFrame(historyData.key) as BaseFrame;
        if (friframe != null)
        {
            // Clears bEffect, the same flag Active(FrameID) sets from its bEff argument, so a
            // restored frame is always activated with bEffect false.
            friframe.bEffect = false;
            //最后打开的界面，是找到的所有数据（插入data.stack）当中最后一个
            friframe.Active(historyData.data);
            // winFrameId is copied from the stored entry after activation, so UILinkMgr's window
            // id matches the entry that was just replayed. This path does not call UILinkMgr.Show,
            // because the history entry came from UILinkMgr already.
            UILinkMgr.Instance.winFrameId = historyData.winFrameId;
            //控制mask自动化
            friframe.ShowLinkView();

            //压入记录显现顺序的数据
            AddFrameList(friframe.frameID);
        }
    }

    /// <summary>
    /// Holds the on.
    /// </summary>
    public void HoldOnLastPanel()
    {
        // Same replay pattern as ShowLastPanel; UILinkMgr's HoldOnLastPanel picks the entry and
        // ShowHistoryView applies it.
        UIHistoryData historyData = UILinkMgr.Instance.HoldOnLastPanel();
        if (historyData != null)
        {
            ShowHistoryView(historyData);
        }
    }

    /// <summary>
    /// Hides the last panel.
    /// </summary>
    public void HideLastView(FrameID key)
    {
        // UNKNOWN is treated as nothing to hide, and no linked frames are touched either.
        if (key == FrameID.UNKNOWN)
        {
            return;
        }
        BaseFrame friframe = GetFrame(key) as BaseFrame;
        if (friframe != null)
        {
            // Frames are hidden with bEffect cleared and through their own DeActive, so
            // UILinkMgr.Hide and the back list are not updated here.
            friframe.bEffect = false;
            friframe.DeActive();
        }

        UIHistoryData historyData;
        //关联的界面也关闭
        Dictionary<FrameID, UIHistoryData> historyDict = UILinkMgr.Instance.GetPanelHistoryDict(key);
        if (historyDict == null)
        {
            return;
        }
        foreach (KeyValuePair<FrameID, UIHistoryData> kvp in historyDict)
        {
            historyData = kvp.Value;
            friframe = GetFrame(historyData.key) as BaseFrame;
            if (friframe != null)
            {
                friframe.bEffect = false;
                friframe.DeActive();
            }
        }
    }

    /// <summary>
    /// 被动激活界面，不移动界面历史额栈，与最主要的区别，该方法多用于普通界面，不受界面栈排序影响
    /// </summary>
    /// <param name="frameID"></param>
    /// <param name="args"></param>
    public BaseFrame Active(FrameID frameID, object arg = null, bool bEff = true, eUIPrioType prioType = eUIPrioType.Prio_Default)
    {
        // Opens a frame and returns it, or warns and returns null for an unknown id. The steps run
        // in a fixed order: priority settles first, then UILinkMgr bookkeeping, then special
        // links, then the frame's own Active, and last the back list.
        BaseFrame frame = GetFrame(frameID) as BaseFrame;
        //以防View还没有被生成
        if (frame == null)
        {
            ILog.Warn("frame is null,frame is " + frameID);
            return null;
        }
        frame.bEffect = bEff;

        // A Prio_Default argument means keep the frame's own priority. Example: a frame with
        // impower Prio_Window opened with the default keeps Prio_Window. An explicit Prio_Panel
        // overwrites impower, and that value persists for later calls, including Destory and
        // DeActive, which hide using it.
        if (prioType == eUIPrioType.Prio_Default && frame.impower != eUIPrioType.Prio_Default)
        {
            prioType = frame.impower;
        }
        frame.impower = prioType;

        // Frames with history go into UILinkMgr's history with arg and priority, so ShowLastPanel
        // can later replay them with that data.
        if (frame.bHistory)
        {
            UILinkMgr.Instance.Show(frameID, arg, prioType);
        }
        else
        {
            //激活没有历史链的界面，继续判断激活的界面是否是窗口（以防从历史链当中移动到无历史链中)
            if (frame.impower == eUIPrioType.Prio_Window)
            {
                UILinkMgr.Instance.winFrameId = frameID;
            }

            UILinkMgr.Instance.AddShowList(frameID);
        }
        // The special links are refreshed before the frame itself becomes active.
        UISpecialLink.ReUpdateLink(frameID);

        frame.Active(arg);

        //压入记录显现顺序的数据
        AddFrameList(frameID);

        return frame;
    }

    /// <summary>
    /// 添加界面子物体。界面物体有许多子物体的时候会用到。比如说界面攻防属性的加法计算
    /// </summary>
    /// <param name="frameID"></param>
    public void AddFrameChild(FrameID frameID, GameObject obj)
    {
        // Only frames that are UIBasePanel instances accept children; unknown ids or other frame
        // types are ignored silently.
        UIBasePanel frame = GetFrame(frameID) as UIBasePanel;
        if (frame == null)
        {
            return;
        }

        frame.AddChild(obj);
    }

    public void InitUIRoot()
    {
        // Delegates to the GUIRoot singleton; the root object itself reaches this class later
        // through OnRootLoadComplete.
        GUIRoot.Instance.InitUIRoot();
    }

    /// <summary>
    /// Raises the root load complete event.
    /// </summary>
    /// <param name="obj">Loaded root object.</param>
    public void OnRootLoadComplete(GameObject obj)
    {
        // The loaded root object must carry a UIPreAtlas component; otherwise GetComponent returns
        // null and the next lines throw NullReferenceException.
        UIPreAtlas loginUI = obj.GetComponent<UIPreAtlas>();
        Root.uiPreAtlas = loginUI;
        Root.atlas = loginUI.atlas;

        Root.InitUIBg();

        // RootLoaded turns true after the atlas and background are set but before the font is
        // picked, so code that polls the flag may see Root.ambfont not yet assigned.
        RootLoaded = true;

        // ambfont[0] becomes the reference font that ReplacementLabel looks for on labels; an
        // empty array leaves Root.ambfont unchanged.
        if (loginUI.ambfont.Length > 0)
        {
            Root.ambfont = loginUI.ambfont[0];
        }
    }
    /// <summary>
    /// 加载完登录界面的atlas脚本，暂时把它挂载在Root节点上
    /// </summary>
    public void OnCommonAtlasLoadComplete(GameObject obj)
    {
        //先判断该物体是否存在
        if (obj == null)
        {
            // A null prefab returns silently, leaving atlasScript and CommAtlas null.
            return;
        }
        // Works on an instantiated copy. The name is reset because Unity appends a clone suffix on
        // Instantiate, and the copy is deactivated and parented under the root.
        GameObject commObj = UnityEngine.Object.Instantiate(obj) as GameObject;
        commObj.name = obj.name;
        commObj.SetActive(false);
        commObj.transform.parent = Root.gameObject.transform;
        // The copy must carry CommonAtlas, since InitIconAtlas is called on the result without a
        // null check; after this, CommAtlas returns it.
        atlasScript = commObj.GetComponent<CommonAtlas>();
        atlasScript.InitIconAtlas();
    }

    /// <summary>
    /// Loads the UI prefab.
    /// </summary>
    /// <param name="prefabName">Prefab name.</param>
    /// <param name="callback">Callback.</param>
    public void LoadUIPrefab(string prefabName, ResMgr.Resource.OnReqGameObejctCallback callback)
    {
        // The bundle name is the prefab name plus ".unity3d", resolved under ResPathMgr.UIFrames.
        // Example: "UI_Bag" becomes "UI_Bag.unity3d" under that folder. The callback receives the
        // loaded object, tagged with the UI-view resource use type.
        string uiframeName = prefabName + ".unity3d";
        ResMgr.Resource.UFResource.ReqGameObject(ResPathMgr.GetRemoteAssetPath(ResPathMgr.UIFrames, uiframeName), callback, null, true, ResMgr.Resource.UFResUseType.UFRes_UI_View);
    }

    /// <summary>
    /// 替换界面上的label
    /// </summary>
    /// <param name="obj"></param>
    public void ReplacementLabel(GameObject obj, bool bReplaceTime = false)
    {
        // A null object returns at once. Otherwise every UILabel under it is processed, including
        // labels on inactive children, since GetComponentsInChildren is called with true.
        if (obj == null)
        {
            return;
        }
        UILabel[] labels = obj.GetComponentsInChildren<UILabel>(true);
        string text;
        for (int i = 0; i < labels.Length; ++i)
        {
            UILabel label = labels[i];
            text = label.text;

            // The font swap applies only when the current language index is at or past Language_TW
            // and also below the length of the root's ambfont array, so indexing that array stays
            // in range.
            if ((eLanguageIndex)CLanguage.m_curFontIndex >= eLanguageIndex.Language_TW)
            {
                if (null != Mgr.UI.Root.uiPreAtlas && (eLanguageIndex)CLanguage.m_curFontIndex < (eLanguageIndex)(Mgr.UI.Root.uiPreAtlas.ambfont.Length))
                {
                    Font trueTypeFont = label.trueTypeFont;
                    //先前设置为ambfont  台湾，其他语言替换到对应trueTypeFont上
                    if (null != trueTypeFont && trueTypeFont == Mgr.UI.Root.ambfont)
                    {
                        Font curLanguageFont = Mgr.UI.Root.uiPreAtlas.ambfont[(int)CLanguage.m_curFontIndex];
                        if (null != curLanguageFont)
                        {
                            label.trueTypeFont = curLanguageFont;
                        }
                    }
                }
            }

            if (text != null)
            {
                // In time mode only texts containing ":00" are rewritten, so "10:00" passes and
                // "10:30" is left as is. In normal mode every non-null text is tried as a lookup
                // key.
                if (bReplaceTime == false || text.IndexOf(":00") >= 0)
                {
                    if (bReplaceTime)
                    {
                        label.text = DataHelper.GetValue_ByIndex_AttributeName_ChangeTime(text);
                    }
                    else
                    {
                        // The text is replaced with the looked-up name only when the lookup
                        // reports no error; unmatched texts keep their current value.
                        CData_AttributeName_Element am = DataHelper.GetValue_ByIndex_AttributeName(text);
                        if (!am.GetError())
                        {
                            label.text = am.m_Name;
                        }
                    }
                }

            }
        }

        // The whole object is deactivated after processing, whatever was replaced, so callers must
        // activate it again themselves.
        obj.SetActive(false);
    }

    //计算最合适的界面深度编号
    public int DyPanelDepth(FrameID frameID, int baseDepth)
    {
        //寻找最大深度值
        List<FrameID> list = UILinkMgr.Instance.CurPanelDict;
        // A null list from UILinkMgr gives depth 0 with no further work.
        if (list == null)
        {
            return 0;
        }
        IFrame ifram;
        int maxdepth = 0;
        int depth = 0;
        foreach (FrameID id in list)
        {
            ifram = GetFrame(id);
            //存在并显示，并且证明界面优先级为PANEL
            if (ifram != null && ifram.Actived && ifram.impower == eUIPrioType.Prio_Panel)
            {
                //判断帧id是否为传入的id，获取其depth
                if (frameID == id)
                {
                    depth = ifram.depth;
                }

                //获取最大的depth值
                maxdepth = Math.Max(ifram.depth, maxdepth);
            }
        }

        //判断帧id是否为传入的id，如果是最大depth值的界面，返回baseDepth+ maxdepth- depth
        if (depth == maxdepth)
        {
            if (depth == 0)
            {
                return 0;
            }
            int retDepth = depth - baseDepth;
            if (retDepth != 0)
            {
                return retDepth;
            }
            return 10;
        }

        //先处理下maxdepth值，让maxdepth值把basedepth排除
        maxdepth -= baseDepth;
        return maxdepth + 10;
    }
}
