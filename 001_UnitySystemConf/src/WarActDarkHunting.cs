/*
 * A full-screen dark-hunt panel that lays out six hunt slots from
 * UnitySystemConf.SystemData.m_vecDarkHunt, lets the player pick one, lists its rewards and starts
 * the battle through EctypePassFrame and the hero-selection frame. InitView binds the buttons and
 * fills m_vecEctype in a fixed slot order. ActiveComplete then runs UpdateView to show or hide
 * slots, binds sprites to the act atlas and starts music. OnEctypeButtonClicked uses a slot's
 * position in m_vecEctype as its index into m_vecDarkHunt and stores the chosen ectype ID in
 * m_iCurSelEctypeId, which OnBattleButtonClicked checks and ResetView clears. The static helpers
 * for counts and red points read the same hunt list without needing the view.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A singleton panel: the constructor stores itself in m_Instance, and GetInstance builds one on
/// demand.
/// </summary>
class WarActDarkHunting : UIBasePanel
{
    public UI_ActDarkHuntingUI m_uiWarActDarkHunting;
    public GameObject m_warActDarkHunting;
    /// <summary>
    /// The selected ectype ID. Zero means nothing is selected, and OnBattleButtonClicked then does
    /// nothing.
    /// </summary>
    private int m_iCurSelEctypeId;
    /// <summary>
    /// This field and m_iPreSelGridId hold the world map's pass and grid IDs, captured before
    /// OnBattleButtonClicked overwrites the pass ID.
    /// </summary>
    public int m_iPreSelEctypeId;
    public int m_iPreSelGridId;
    public bool m_AutoLoad;
    public GameObject m_musicGo;
    /// <summary>
    /// Every constructor call assigns this, so the most recently constructed panel is the one
    /// GetInstance returns.
    /// </summary>
    private static WarActDarkHunting m_Instance;
    /// <summary>
    /// Together with m_TopBGVec3 this caches the top background's original position on the first
    /// adapt. Later calls then offset from that origin instead of stacking offsets.
    /// </summary>
    private bool bInitScreenAdapt;
    private Vector3 m_TopBGVec3;
    /// <summary>
    /// Slot order set by InitView is 0 GoldDaily, 1 ExpDaily, 2 GoldRand1, 3 GoldRand2, 4 ExpRand1,
    /// 5 ExpRand2. Each index is also read as an index into m_vecDarkHunt.
    /// </summary>
    public List<GameObject> m_vecEctype = new List<GameObject>();
    /// <summary>
    /// Four reward icons, created the first time a slot is selected and then reused for every later
    /// selection.
    /// </summary>
    public List<GameObject> m_vecRewardItem = new List<GameObject>();
    /// <summary>
    /// Level gate used only for the red point. UpdateView uses WarEnter.m_iDarkHuntingOpenLV
    /// instead.
    /// </summary>
    private int m_iHunterOpenLV = 15;

    public WarActDarkHunting(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
        m_Instance = this;
        bHistory = true;
        bFullScreenUI = true;
        return;
    }

    /// <summary>
    /// Needs InitView to have set m_uiWarActDarkHunting, because UpdateView and the atlas setup
    /// touch its widgets. Music starts only while m_musicGo is null, so a stored handle prevents a
    /// second track.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        this.UpdateView();
        this.m_warActDarkHunting.SetActive(true);
        // Paired with ResetMoneyInfo in ResetView, which undoes this move when the panel closes or
        // a battle starts.
        UI_CityMainLogic.Instance().MoveMoneyInfo(this.m_uiWarActDarkHunting.m_uipos.transform);
        // DeActive sets this back to none.
        BetterMain.m_viewFrom = ViewFrom.darkHunt;
        this.InitDyAtlas();
        if (this.m_musicGo == null)
        {
            this.m_musicGo = MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_DARKHUNTING);
        }
        return;
    }

    /// <summary>
    /// A null go means a call from code, so no sound plays. A click passes the close button and
    /// plays the back sound here, because InitView turned off that button's default click music.
    /// </summary>
    public void CloseActDarkHunting(GameObject go)
    {
        if (go != null)
        {
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1f, true);
        }
        this.ResetView();
        Mgr.UI.ShowLastLinkAndClosePanel(this.frameID, string.Empty);
        return;
    }

    /// <summary>
    /// The act atlas is released only if the panel was active, which matches the InitDyAtlas call
    /// made in ActiveComplete.
    /// </summary>
    public override void DeActive()
    {
        if (base.actived)
        {
            UIDyAtlas.Instance.DeactiveAtlas(Enum_PrefabName.UI_Atlas_Act, null, true);
        }
        base.DeActive();
        BetterMain.m_viewFrom = ViewFrom.none;
        return;
    }

    /// <summary>
    /// Counts hunt entries whose difficulty is 14 or 15 (the two daily slots in UpdateView) and
    /// whose ucFlag is 0. Entries whose config lookup errors are skipped. Example: difficulty 14
    /// with flag 0 and difficulty 15 with flag 1 gives 1. An empty list gives 0.
    /// </summary>
    public int GetCommonEctype()
    {
        int unfinishedCount = 0;
        for (int i = 0; i < UnitySystemConf.SystemData.m_vecDarkHunt.Count; i++)
        {
            CData_EctypeCfg_Element element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID((int) UnitySystemConf.SystemData.m_vecDarkHunt[i].uiEctypeID);
            if (element.GetError())
            {
                continue;
            }
            if (element.m_EctypeDifficulty == 14 && UnitySystemConf.SystemData.m_vecDarkHunt[i].ucFlag == 0)
            {
                unfinishedCount++;
            }
            if (element.m_EctypeDifficulty == 15 && UnitySystemConf.SystemData.m_vecDarkHunt[i].ucFlag == 0)
            {
                unfinishedCount++;
            }
        }
        return unfinishedCount;
    }

    public static WarActDarkHunting GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new WarActDarkHunting(FrameID.FRAME_WARACTDARKHUNTING, Enum_PrefabName.UI_WarActDarkHunting, eUIPrioType.Prio_Default);
        }
        return m_Instance;
    }

    /// <summary>
    /// Returns true at the first entry with a nonzero ID, a valid config and a flag below 1. ID 0
    /// is skipped before the config lookup. Returns false for an empty list or when every entry is
    /// done.
    /// </summary>
    public bool IsHaveEctypeToFight()
    {
        for (int i = 0; i < UnitySystemConf.SystemData.m_vecDarkHunt.Count; i++)
        {
            if (UnitySystemConf.SystemData.m_vecDarkHunt[i].uiEctypeID == 0)
            {
                continue;
            }
            CData_EctypeCfg_Element element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID((int) UnitySystemConf.SystemData.m_vecDarkHunt[i].uiEctypeID);
            if (!element.GetError() && UnitySystemConf.SystemData.m_vecDarkHunt[i].ucFlag < 1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Matches only difficulties above 15 (the random slots 16 and 17). Here any flag other than 1
    /// counts as open, so a flag of 2 still returns true.
    /// </summary>
    public bool IsHaveEliteEctype()
    {
        for (int i = 0; i < UnitySystemConf.SystemData.m_vecDarkHunt.Count; i++)
        {
            CData_EctypeCfg_Element element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID((int) UnitySystemConf.SystemData.m_vecDarkHunt[i].uiEctypeID);
            if (!element.GetError()
                && UnitySystemConf.SystemData.m_vecDarkHunt[i].uiEctypeID != 0
                && UnitySystemConf.SystemData.m_vecDarkHunt[i].ucFlag != 1
                && element.m_EctypeDifficulty > 15)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Pressing shows a tip for the item ID held by the icon's UIEquipPro, and releasing closes it.
    /// The reward icons built in OnEctypeButtonClicked get that component when they are created.
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, false);
            return;
        }
        ShowTip.Instance.Close();
        return;
    }

    /// <summary>
    /// Binds all nineteen slot sprites to the UI_Atlas_Act atlas, which DeActive releases again.
    /// </summary>
    private void InitDyAtlas()
    {
        UIDyAtlas.Instance.SetAtlas(this.m_uiWarActDarkHunting.m_Sprite_GoldDailyIcon, Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_uiWarActDarkHunting.m_Sprite_GoldRandIcon1, Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_uiWarActDarkHunting.m_Sprite_GoldRandIcon2, Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_uiWarActDarkHunting.m_Sprite_ExpDailyIcon, Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_uiWarActDarkHunting.m_Sprite_ExpRandIcon1, Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_uiWarActDarkHunting.m_Sprite_ExpRandIcon2, Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_uiWarActDarkHunting.m_Sprite_NPCHead, Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_uiWarActDarkHunting.m_Sprite_GoldDailyIconBG, Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_uiWarActDarkHunting.m_Sprite_GoldDailyFinish, Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_uiWarActDarkHunting.m_Sprite_GoldRandIconBG1, Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_uiWarActDarkHunting.m_Sprite_GoldRandFinish1, Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_uiWarActDarkHunting.m_Sprite_GoldRandIconBG2, Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_uiWarActDarkHunting.m_Sprite_GoldRandFinish2, Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_uiWarActDarkHunting.m_Sprite_ExpDailyIconBG, Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_uiWarActDarkHunting.m_Sprite_ExpDailyFinish, Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_uiWarActDarkHunting.m_Sprite_ExpRandIconBG1, Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_uiWarActDarkHunting.m_Sprite_ExpRandFinish1, Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_uiWarActDarkHunting.m_Sprite_ExpRandIconBG2, Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_uiWarActDarkHunting.m_Sprite_ExpRandFinish2, Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        return;
    }

    /// <summary>
    /// If the frame object or its UI_ActDarkHuntingUI component is missing, the method returns
    /// early and no handlers, slots or screen adaptation are set up.
    /// </summary>
    protected override void InitView()
    {
        this.m_warActDarkHunting = this.FrameObj;
        if (null == this.m_warActDarkHunting)
        {
            return;
        }
        this.m_uiWarActDarkHunting = this.m_warActDarkHunting.GetComponent<UI_ActDarkHuntingUI>();
        if (null == this.m_uiWarActDarkHunting)
        {
            return;
        }
        this.m_warActDarkHunting.transform.parent = Mgr.UI.Root.transform;
        this.m_warActDarkHunting.transform.localScale = Vector3.one;
        // Turns off the default click sound, because CloseActDarkHunting plays the back sound
        // itself.
        UIEventListener.Get(this.m_uiWarActDarkHunting.m_Button_close).bPlayBtnMusic = false;
        UIEventListener.Get(this.m_uiWarActDarkHunting.m_Button_close).onClick = new UIEventListener.VoidDelegate(this.CloseActDarkHunting);
        UIEventListener.Get(this.m_uiWarActDarkHunting.m_Button_Help).onClick = new UIEventListener.VoidDelegate(this.ShowReadme);
        // All six slots share one handler, which finds the clicked slot by its position in
        // m_vecEctype rather than by which button it is.
        UIEventListener.Get(this.m_uiWarActDarkHunting.m_GameObject_GoldRand2).onClick = new UIEventListener.VoidDelegate(this.OnEctypeButtonClicked);
        UIEventListener.Get(this.m_uiWarActDarkHunting.m_GameObject_GoldRand1).onClick = new UIEventListener.VoidDelegate(this.OnEctypeButtonClicked);
        UIEventListener.Get(this.m_uiWarActDarkHunting.m_GameObject_GoldDaily).onClick = new UIEventListener.VoidDelegate(this.OnEctypeButtonClicked);
        UIEventListener.Get(this.m_uiWarActDarkHunting.m_GameObject_ExpRand2).onClick = new UIEventListener.VoidDelegate(this.OnEctypeButtonClicked);
        UIEventListener.Get(this.m_uiWarActDarkHunting.m_GameObject_ExpRand1).onClick = new UIEventListener.VoidDelegate(this.OnEctypeButtonClicked);
        UIEventListener.Get(this.m_uiWarActDarkHunting.m_GameObject_ExpDaily).onClick = new UIEventListener.VoidDelegate(this.OnEctypeButtonClicked);
        UIEventListener.Get(this.m_uiWarActDarkHunting.m_Button_Battle).onClick = new UIEventListener.VoidDelegate(this.OnBattleButtonClicked);
        // The add order differs from the binding order above, and only this order matters: it must
        // line up with the entry order in m_vecDarkHunt.
        this.m_vecEctype.Add(this.m_uiWarActDarkHunting.m_GameObject_GoldDaily);
        this.m_vecEctype.Add(this.m_uiWarActDarkHunting.m_GameObject_ExpDaily);
        this.m_vecEctype.Add(this.m_uiWarActDarkHunting.m_GameObject_GoldRand1);
        this.m_vecEctype.Add(this.m_uiWarActDarkHunting.m_GameObject_GoldRand2);
        this.m_vecEctype.Add(this.m_uiWarActDarkHunting.m_GameObject_ExpRand1);
        this.m_vecEctype.Add(this.m_uiWarActDarkHunting.m_GameObject_ExpRand2);
        // Runs after the component lookup, because SetScreenAdapt returns at once while
        // m_uiWarActDarkHunting is null.
        this.SetScreenAdapt();
        int weekDay = GameUtility.GetInstance().GetWeekDayToday();
        // The double marker shows only if today's weekday is in active entry 1's m_Week and its
        // multiplier is not 1. Example: m_Week holds today and m_Multiple is 2, so it shows. On a
        // config error it stays hidden.
        CData_ActiveDouble_Element activeDouble = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(1);
        bool bShowDouble = false;
        if (!activeDouble.GetError())
        {
            this.m_uiWarActDarkHunting.m_Label_DoubleMarkDec.text = activeDouble.m_ActiveDes;
            for (int i = 0; i < activeDouble.m_Week.Length; i++)
            {
                if (activeDouble.m_Week[i] == weekDay && activeDouble.m_Multiple != 1f)
                {
                    bShowDouble = true;
                }
            }
        }
        this.m_uiWarActDarkHunting.m_Label_DoubleMarkDec.gameObject.SetActive(bShowDouble);
        return;
    }

    /// <summary>
    /// Both conditions must hold. At level 14 this is false even when a hunt is open, and at level
    /// 15 it follows IsHaveEctypeToFight.
    /// </summary>
    public bool IsRedPoingtNeedShow()
    {
        bool bShow = this.IsHaveEctypeToFight();
        bShow &= UnitySystemConf.SystemData.m_ucLevel >= this.m_iHunterOpenLV;
        return bShow;
    }

    /// <summary>
    /// Needs a selection whose ID matches a hunt entry with flag 0. It then saves the world map
    /// position, validates the resource scene and sets the pass ID, and leaves for hero selection
    /// only if EctypePassFrame is ready.
    /// </summary>
    public void OnBattleButtonClicked(GameObject go)
    {
        if (this.m_iCurSelEctypeId == 0)
        {
            return;
        }
        bool isAvailable = false;
        for (int huntIndex = 0; huntIndex < UnitySystemConf.SystemData.m_vecDarkHunt.Count; huntIndex++)
        {
            if (this.m_iCurSelEctypeId == (long) UnitySystemConf.SystemData.m_vecDarkHunt[huntIndex].uiEctypeID
                && UnitySystemConf.SystemData.m_vecDarkHunt[huntIndex].ucFlag == 0)
            {
                isAvailable = true;
                break;
            }
        }
        if (!isAvailable)
        {
            return;
        }
        // These are saved before the scene check, so they are already overwritten even if that
        // check or the ready check later fails.
        this.m_iPreSelEctypeId = Mgr.Prop.WorldMap.PassID;
        this.m_iPreSelGridId = Mgr.Prop.WorldMap.GridID;
        if (!MisaVia.LittlePackage.isResSceneValidateByEctypeID(this.m_iCurSelEctypeId))
        {
            return;
        }
        // The pass ID stays set even when IsReadyToEctype returns false, and the panel then stays
        // open with its selection kept.
        Mgr.Prop.WorldMap.SetPassID(this.m_iCurSelEctypeId);
        EctypePassFrame passFrame = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
        passFrame.PassID = this.m_iCurSelEctypeId;
        if (passFrame.IsReadyToEctype())
        {
            this.ResetView();
            // This calls base.DeActive directly, so the override's atlas release and its reset of
            // m_viewFrom do not run on this path.
            base.DeActive();
            Mgr.UI.DeActive(FrameID.FRAME_WARENTER);
            Mgr.UI.Active(FrameID.SELHERO_FRAME, null, true, eUIPrioType.Prio_Default);
        }
        return;
    }

    /// <summary>
    /// The slot index found here indexes m_vecDarkHunt directly, so that list needs at least slot+1
    /// entries, in the order InitView used.
    /// </summary>
    public void OnEctypeButtonClicked(GameObject go)
    {
        for (int slot = 0; slot < this.m_vecEctype.Count; slot++)
        {
            if (go != this.m_vecEctype[slot])
            {
                continue;
            }
            CData_EctypeCfg_Element element = new CData_EctypeCfg_Element();
            switch (slot)
            {
                case 0:
                    this.m_uiWarActDarkHunting.m_Sprite_GoldDailyIcon.transform.localScale = new Vector3(1.5f, 1.5f, 0f);
                    break;
                case 1:
                    this.m_uiWarActDarkHunting.m_Sprite_ExpDailyIcon.transform.localScale = new Vector3(1.5f, 1.5f, 0f);
                    break;
                case 2:
                    this.m_uiWarActDarkHunting.m_Sprite_ExpRandIcon1.transform.localScale = new Vector3(1.5f, 1.5f, 0f);
                    break;
                case 3:
                    this.m_uiWarActDarkHunting.m_Sprite_ExpRandIcon2.transform.localScale = new Vector3(1.5f, 1.5f, 0f);
                    break;
                case 4:
                    this.m_uiWarActDarkHunting.m_Sprite_GoldRandIcon1.transform.localScale = new Vector3(1.5f, 1.5f, 0f);
                    break;
                case 5:
                    this.m_uiWarActDarkHunting.m_Sprite_GoldRandIcon2.transform.localScale = new Vector3(1.5f, 1.5f, 0f);
                    break;
            }
            // The selection is stored before the config check. On a config error the ID stays
            // selected, but the buttons, rewards and text are left unchanged.
            this.m_iCurSelEctypeId = (int) UnitySystemConf.SystemData.m_vecDarkHunt[slot].uiEctypeID;
            element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(this.m_iCurSelEctypeId);
            // Flag 0 shows the battle button. Any other value shows the finished label instead.
            bool canBattle = UnitySystemConf.SystemData.m_vecDarkHunt[slot].ucFlag == 0;
            if (element.GetError())
            {
                return;
            }
            this.m_uiWarActDarkHunting.m_Button_Battle.SetActive(canBattle);
            this.m_uiWarActDarkHunting.m_Label_BattleFinished.gameObject.SetActive(!canBattle);
            string str = element.m_EctypeGroupDescript;
            // Four icons are placed to the right of m_RewardPos1 at x + 60 + 80·i and y + 20,
            // scaled to 0.7. For example, i = 2 sits at x + 220.
            if (this.m_vecRewardItem.Count == 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    GameObject rewardObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, this.m_uiWarActDarkHunting.m_RewardPos1);
                    rewardObj.AddComponent<UIEquipPro>();
                    if (null == rewardObj)
                    {
                        return;
                    }
                    rewardObj.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
                    rewardObj.transform.localPosition = new Vector3(
                        this.m_uiWarActDarkHunting.m_RewardPos1.transform.localPosition.x + 60f + 80 * i,
                        this.m_uiWarActDarkHunting.m_RewardPos1.transform.localPosition.y + 20f,
                        0f);
                    this.m_vecRewardItem.Add(rewardObj);
                }
            }
            // All four are hidden first, so icons from a previous selection with more rewards do
            // not stay visible.
            for (int i = 0; i < 4; i++)
            {
                this.m_vecRewardItem[i].SetActive(false);
            }
            // m_EctypeAward is read as triples of item ID, minimum and maximum. With integer
            // division, a length of 7 gives two rewards and the trailing value is ignored.
            for (int i = 0; i < element.m_EctypeAward.Length / 3; i++)
            {
                UIEquipPro pro = this.m_vecRewardItem[i].GetComponent<UIEquipPro>();
                pro.SetItemPro(element.m_EctypeAward[i * 3]);
                int minNum = element.m_EctypeAward[(i * 3) + 1];
                int maxNum = element.m_EctypeAward[(i * 3) + 2];
                // Example: 3 and 5 shows a random range, while 4 and 4 shows a fixed count of 4.
                if (minNum != maxNum)
                {
                    pro.ShowRandomNum(minNum, maxNum);
                }
                else
                {
                    pro.ShowNum(minNum, true);
                }
                // Assigning with = replaces the previous press handler, so reusing an icon does
                // not stack handlers.
                UIEventListener.Get(this.m_vecRewardItem[i]).onPress = new UIEventListener.BoolDelegate(this.IconPress);
                this.m_vecRewardItem[i].SetActive(true);
            }
            this.m_uiWarActDarkHunting.m_GameObject_Introduce.SetActive(false);
            this.m_uiWarActDarkHunting.m_GameObject_BattleIntro.SetActive(true);
            this.m_uiWarActDarkHunting.m_Label_BattleText.text = str;
            // All six icons return to scale 1. SetIconState then disables the chosen slot's button
            // and enables the other slots.
            this.ResetIconScale();
            this.SetIconState(go);
        }
        return;
    }

    public void ResetIconScale()
    {
        this.m_uiWarActDarkHunting.m_Sprite_GoldDailyIcon.transform.localScale = new Vector3(1f, 1f, 0f);
        this.m_uiWarActDarkHunting.m_Sprite_ExpDailyIcon.transform.localScale = new Vector3(1f, 1f, 0f);
        this.m_uiWarActDarkHunting.m_Sprite_ExpRandIcon1.transform.localScale = new Vector3(1f, 1f, 0f);
        this.m_uiWarActDarkHunting.m_Sprite_ExpRandIcon2.transform.localScale = new Vector3(1f, 1f, 0f);
        this.m_uiWarActDarkHunting.m_Sprite_GoldRandIcon1.transform.localScale = new Vector3(1f, 1f, 0f);
        this.m_uiWarActDarkHunting.m_Sprite_GoldRandIcon2.transform.localScale = new Vector3(1f, 1f, 0f);
        return;
    }

    /// <summary>
    /// Clearing the selection makes the battle button do nothing until a slot is chosen again.
    /// </summary>
    public override void ResetView()
    {
        UI_CityMainLogic.Instance().ResetMoneyInfo();
        this.m_iCurSelEctypeId = 0;
        return;
    }

    /// <summary>
    /// The button matching go is disabled and every other button is enabled, so passing null
    /// enables all of them. Slots without a UIButton are skipped.
    /// </summary>
    public void SetIconState(GameObject go)
    {
        foreach (GameObject icon in this.m_vecEctype)
        {
            UIButton button = icon.GetComponent<UIButton>();
            if (button != null)
            {
                button.isEnabled = go != icon;
            }
        }
        return;
    }

    /// <summary>
    /// Does nothing when full screen is off and camera-FOV adaptation is on. Otherwise it sets the
    /// top background's y to the cached original plus m_fAdaptDeltaY. Example: an original y of 300
    /// with a delta of 20 gives 320 on every call.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (this.m_uiWarActDarkHunting == null)
        {
            return;
        }
        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
        if (!adapt.m_bUseFullScreen && adapt.m_bUseCameraFov)
        {
            return;
        }
        if (!this.bInitScreenAdapt)
        {
            this.bInitScreenAdapt = true;
            this.m_TopBGVec3 = this.m_uiWarActDarkHunting.m_TopBG.transform.localPosition;
        }
        float posX = this.m_TopBGVec3.x;
        float posY = this.m_TopBGVec3.y + adapt.m_fAdaptDeltaY;
        float posZ = this.m_TopBGVec3.z;
        this.m_uiWarActDarkHunting.m_TopBG.transform.localPosition = new Vector3(posX, posY, posZ);
        return;
    }

    /// <summary>
    /// Opens the readme frame with 1 as its parameter.
    /// </summary>
    public void ShowReadme(GameObject go)
    {
        int readmeIndex = 1;
        Mgr.UI.Active(FrameID.FRAME_README, (object) readmeIndex, true, eUIPrioType.Prio_Default);
        return;
    }

    private void Update()
    {
        return;
    }

    /// <summary>
    /// Resets to the intro view, hides all six slots and clears icon state, then shows slots by
    /// each entry's difficulty: 14 shows slot 0, 15 slot 1, 16 slots 2 or 3, and 17 slots 4 or 5.
    /// Entries whose config lookup errors are skipped.
    /// </summary>
    public void UpdateView()
    {
        this.SetIconState(null);
        this.m_uiWarActDarkHunting.m_GameObject_Introduce.SetActive(true);
        this.m_uiWarActDarkHunting.m_GameObject_BattleIntro.SetActive(false);
        for (int slot = 0; slot < this.m_vecEctype.Count; slot++)
        {
            this.m_vecEctype[slot].SetActive(false);
        }
        this.ResetIconScale();
        // Below the open level every slot stays hidden and only the intro is shown.
        if (UnitySystemConf.SystemData.m_ucLevel < WarEnter.m_iDarkHuntingOpenLV)
        {
            return;
        }
        int expRandCount = 0;
        int goldRandCount = 0;
        for (int huntIndex = 0; huntIndex < UnitySystemConf.SystemData.m_vecDarkHunt.Count; huntIndex++)
        {
            CData_EctypeCfg_Element element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID((int) UnitySystemConf.SystemData.m_vecDarkHunt[huntIndex].uiEctypeID);
            if (element.GetError())
            {
                continue;
            }
            UILabel label = null;
            switch (element.m_EctypeDifficulty)
            {
                case 14:
                    if (this.m_vecEctype.Count < 0)
                    {
                        return;
                    }
                    this.m_vecEctype[0].SetActive(true);
                    // The finish mark reads entry 0 here and entry 1 in the next case, whatever
                    // huntIndex the daily entry sits at.
                    this.m_uiWarActDarkHunting.m_Sprite_GoldDailyFinish.gameObject.SetActive(UnitySystemConf.SystemData.m_vecDarkHunt[0].ucFlag != 0);
                    label = this.m_uiWarActDarkHunting.m_Label_GoldDailyName;
                    break;

                case 15:
                    if (this.m_vecEctype.Count < 1)
                    {
                        return;
                    }
                    this.m_vecEctype[1].SetActive(true);
                    this.m_uiWarActDarkHunting.m_Sprite_ExpDailyFinish.gameObject.SetActive(UnitySystemConf.SystemData.m_vecDarkHunt[1].ucFlag != 0);
                    label = this.m_uiWarActDarkHunting.m_Label_ExpDailyName;
                    break;

                case 17:
                    if (this.m_vecEctype.Count < 6)
                    {
                        return;
                    }
                    // The first difficulty-17 entry takes slot 4 and any later one takes slot 5.
                    // Each slot shows only if the entry sits at that same index. Example: entries
                    // at indices 4 and 5 show both slots, but a first entry at index 3 leaves slot
                    // 4 hidden.
                    if (expRandCount == 0)
                    {
                        this.m_vecEctype[4].SetActive(huntIndex == 4);
                        this.m_uiWarActDarkHunting.m_Sprite_ExpRandFinish1.gameObject.SetActive(UnitySystemConf.SystemData.m_vecDarkHunt[4].ucFlag != 0);
                        label = this.m_uiWarActDarkHunting.m_Label_ExpRandName1;
                        this.m_uiWarActDarkHunting.m_Label_ExpRandName1.gameObject.SetActive(huntIndex == 4);
                        expRandCount++;
                    }
                    else
                    {
                        this.m_vecEctype[5].SetActive(huntIndex == 5);
                        this.m_uiWarActDarkHunting.m_Sprite_ExpRandFinish2.gameObject.SetActive(UnitySystemConf.SystemData.m_vecDarkHunt[5].ucFlag != 0);
                        label = this.m_uiWarActDarkHunting.m_Label_ExpRandName2;
                        this.m_uiWarActDarkHunting.m_Label_ExpRandName2.gameObject.SetActive(huntIndex == 5);
                    }
                    break;

                case 16:
                    if (this.m_vecEctype.Count < 4)
                    {
                        return;
                    }
                    // The same rule as for difficulty 17, applied to slots 2 and 3. A first
                    // difficulty-16 entry at index 2 shows slot 2.
                    if (goldRandCount == 0)
                    {
                        this.m_vecEctype[2].SetActive(huntIndex == 2);
                        this.m_uiWarActDarkHunting.m_Sprite_GoldRandFinish1.gameObject.SetActive(UnitySystemConf.SystemData.m_vecDarkHunt[2].ucFlag != 0);
                        label = this.m_uiWarActDarkHunting.m_Label_GoldRandName1;
                        this.m_uiWarActDarkHunting.m_Label_GoldRandName1.gameObject.SetActive(huntIndex == 2);
                        goldRandCount++;
                    }
                    else
                    {
                        this.m_vecEctype[3].SetActive(huntIndex == 3);
                        this.m_uiWarActDarkHunting.m_Sprite_GoldRandFinish2.gameObject.SetActive(UnitySystemConf.SystemData.m_vecDarkHunt[3].ucFlag != 0);
                        label = this.m_uiWarActDarkHunting.m_Label_GoldRandName2;
                        this.m_uiWarActDarkHunting.m_Label_GoldRandName2.gameObject.SetActive(huntIndex == 3);
                    }
                    break;
            }
            if (label != null)
            {
                // Example: a level limit of 30 gives "Lv.30 " followed by the ectype name.
                label.text = "Lv." + element.m_EctypeLvLimit.ToString() + " " + element.m_EctypName;
            }
        }
        return;
    }
}
