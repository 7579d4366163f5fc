/*
 * Runs the battle HUD panel: hero skill buttons, the gun-skill selector, the wave timer and pass
 * counter, boss bars, speed and auto toggles, bench-hero picking and the multi-hero PvP head
 * banners. Init binds the widgets of UI_BattleUIMainUI into parallel per-slot arrays and wires
 * listeners once. RefreshView then resets all of it for a new battle, and each Update refreshes
 * the combo fade, boss HP, hero MP/HP bars and timed tips. Battle code calls back through public
 * methods such as LifeChange, ShowNextPass/StartNextPass, RefreshTime, ShowButtonEffect and the
 * bench calls, which keep m_heroIndex, wave counters and bench counts in step. m_heroIndex maps
 * each hero button to its index in BetterMain.playerList, and a button's position among its keys
 * is used as its slot in every per-slot array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

internal class UIBattleMain : UIBasePanel
{
    /// <summary>
    /// Resource names passed to Game.ResourceManager.TryGetResObj. The first is the one-off burst
    /// ShowButtonEffect plays the first time a hero's rage fills, the second is the lasting ready
    /// glow it parents to the button, and the third is the press effect SkillEffect spawns on a
    /// button.
    /// </summary>
    public static string m_effect_nuqi1 = "common_ui_nuqi_new01";
    public static string m_effect_nuqi2 = "common_ui_nuqi_new02";
    public static string m_effect_nuqi3 = "common_ui_nuqi_press";
    /// <summary>
    /// Gun-skill ready effects loaded on first use by ShowMingQiangEffect; only the first is kept
    /// in _mingqiangEffect, so only that one can be hidden and shown again.
    /// </summary>
    public static string _mingqiangEffectName = "common_ui_gunskillready";
    public static string _mingqiangEffectName2 = "Gunskill_nuqi_full";
    /// <summary>
    /// Static, so it outlives the panel object. InitAutoAnSpeed reloads it from PlayerPrefs, and
    /// setAutoFight writes it only outside PvP, so PvP's forced auto never changes the stored
    /// choice.
    /// </summary>
    public static bool s_IsAuto;
    /// <summary>
    /// Speed index 0..2 into m_SpeedBtns; setGameSpeedIdx turns 0, 1 and 2 into 1.3, 1.6 and 2.0.
    /// The PvP copy below is kept apart so the forced maximum in PvP does not touch the PvE choice.
    /// </summary>
    public static int s_GameSpeedIdx;
    public static int s_GameSpeedPvPIdx;
    /// <summary>
    /// True while the pause button is shifted down by 80 units for the layout used at difficulty
    /// 26. Being static, the shift is applied and undone only on changes of layout, never twice.
    /// </summary>
    private static bool s_bVortexUIFlag = false;
    /// <summary>
    /// Singleton slot. Every constructor overwrites it, so the newest panel built is the one
    /// Instance() returns.
    /// </summary>
    private static UIBattleMain _script;
    /// <summary>
    /// Player level below which auto battle stays locked in single-player modes; used by
    /// RefreshView for the lock icon and by ONClickAutoBtn for the refusal tip.
    /// </summary>
    private const int SINGLEMOD_AUTO_LEVEL_THRESHOLD = 3;
    public GameObject m_UIView;
    /// <summary>
    /// Widget holder on the panel root, fetched in Init; nearly every method reads through it, so
    /// none of them may run before InitView.
    /// </summary>
    public UI_BattleUIMainUI m_UIInfo;
    public HeroSkillButton m_HeroSkillButton;
    public BetterMain m_BetterMain;
    /// <summary>
    /// These arrays are filled in Init and are parallel: element k of each belongs to hero button
    /// slot k of five. m_enemyPerson has six markers, the gun arrays four slots, m_rewardIcon five
    /// grade icons and m_SpeedBtns three speeds.
    /// </summary>
    public GameObject[] m_heroButton;
    private UISprite[] m_heroLBuff;
    private UISprite[] m_heroPic;
    private UISprite[] m_heroLeader;
    private UISprite[] m_heroMPCharge;
    private UISprite[] m_heroQuality;
    private UISprite[] m_heroPic2;
    private UISprite[] m_heroQuality2;
    private UISlider[] m_heroHpBar;
    private UISprite[] m_heroSkillType;
    private UILabel[] m_heroSkillTypeText;
    private UISprite[] m_heroStar;
    private UISprite[] m_heroPerson;
    private UISprite[] m_enemyPerson;
    private GameObject[] m_effPos;
    private UISprite[] m_gunList;
    private UISprite[] m_gunLock;
    private UISprite[] m_SkillReadyLQ;
    private GameObject[] m_rewardIcon;
    private GameObject[] m_SpeedBtns;
    private GameObject[] m_AutoBtns;
    /// <summary>
    /// Seconds left in the current wave. StartNextPass sets it from the wave's time limit, and
    /// RefreshTime counts it down by one per call and stops at zero.
    /// </summary>
    public int m_time;
    public float fTotorialEndTime;
    /// <summary>
    /// Running total shown by ShowMoney; InitData resets it to zero for each battle.
    /// </summary>
    private int m_moneyNum;
    /// <summary>
    /// Heroes still shown as alive. HeroDeath decrements it and hides the person marker at the new
    /// count, so markers vanish from the highest index down, whichever slot died.
    /// </summary>
    private int m_heroNum;
    /// <summary>
    /// Enemy markers still lit, counted by ShowPassInfo from the first wave's monster ids and
    /// decremented by EnemyDeath in the same top-down way.
    /// </summary>
    private int m_enemyNum;
    private GameObject m_music;
    private GameObject _mingqiangEffect;
    /// <summary>
    /// One-based wave number. ShowNextPass raises it only while it is below BetterMain.totleWave,
    /// and ShowEnemyBar reads emenyAllList[m_passCur - 1].
    /// </summary>
    private int m_passCur = 1;
    /// <summary>
    /// Alternates on each click that tries to reach the locked top speed: one click shows the tip,
    /// the next falls back to speed 0.
    /// </summary>
    private bool m_bSwitch;
    /// <summary>
    /// Hero whose active skill checkFireCatched may fire automatically once its rage is full; Skill
    /// and checkFireCatched clear it.
    /// </summary>
    private GameObject m_CatchActSkillObj;
    /// <summary>
    /// Reward icons spawned while the reward button is held; OnRewardIconPress destroys them on
    /// release.
    /// </summary>
    private readonly List<GameObject> m_curRewardItem = new List<GameObject>();
    private readonly List<GameObject> m_nextRewardItem = new List<GameObject>();
    /// <summary>
    /// Current grade 1..5, shown as D, C, B, A and S. RefreshDarkHuntingAppearance updates it and
    /// OnRewardIconPress picks its reward rows from it.
    /// </summary>
    public byte m_curRewardGrade = 1;
    private Vector3 _btnGroupPos = Vector3.zero;
    /// <summary>
    /// Every ready-glow instance ShowButtonEffect creates. DeActive destroys them all, and
    /// resetHeroButtons searches them to find the glow already parented to a button.
    /// </summary>
    private readonly List<GameObject> m_SkillEffect = new List<GameObject>();
    /// <summary>
    /// Bench picks still owed. catcheBench adds one, beginSelBench takes one for each panel it
    /// opens, and checkContinueBench resets it when no bench hero is left.
    /// </summary>
    private int m_nBenchReqCatchn;
    /// <summary>
    /// Index of the grade icon now shown in m_rewardIcon, so the grade refresh only swaps icons
    /// when the index moves.
    /// </summary>
    private int m_preRewardIcon;
    /// <summary>
    /// Live kill banners per side, out of three slots. CreateMorePvpHead raises these and
    /// MorePvpHeadUI.DestroyObj lowers them when a banner's fade-out ends.
    /// </summary>
    public int m_curMorePvpHeadCount;
    public int m_curMorePvpHeadCountEnemy;
    /// <summary>
    /// Backup heroes left per side. RefreshView sets these from the bench lists and
    /// OnOneBench2Battle lowers them, never below zero.
    /// </summary>
    private int m_nBenchCountMy;
    private int m_nBenchCountEnemy;
    /// <summary>
    /// The bati tip opens on its own at most once per battle; RefreshView clears this flag.
    /// </summary>
    private bool m_bHasShowedBatiTip;
    /// <summary>
    /// Set when the gun button is pressed. GunSkillDrag uses the first drag after a press to step
    /// the gun once, then clears it.
    /// </summary>
    private bool bDarg;
    /// <summary>
    /// Monster id of the wave's boss, or 0 for none; InitBossHP sets it and RefreshBossHP reads it.
    /// </summary>
    public int bossId;
    /// <summary>
    /// Cached HeroProperty of the boss. InitBossHP clears it and RefreshBossHP finds it on its
    /// first call after that.
    /// </summary>
    private HeroProperty m_boss;

    /// <summary>
    /// Bench heroes listed in the pick panel, keyed by hero id; rebuilt by initBenchHeroList each
    /// time the panel opens.
    /// </summary>
    private readonly Dictionary<int, HeroIconProp> m_TotalBenchHeros = new Dictionary<int, HeroIconProp>();
    /// <summary>
    /// Pool of bench icon objects. They are deactivated rather than destroyed, and newBenchHeroUI
    /// reuses any inactive one first.
    /// </summary>
    private readonly List<GameObject> m_uiBenchCreated = new List<GameObject>();

    /// <summary>
    /// Three fixed slots for kill banners per side. A slot counts as free when it holds null or a
    /// destroyed object.
    /// </summary>
    private readonly GameObject[] m_MorePVPHead = new GameObject[3];
    private readonly GameObject[] m_MorePVPHeadEnemy = new GameObject[3];
    /// <summary>
    /// Backup roster heads built by InitMorePvpHeadUI, keyed by hero id for
    /// RemoveMovePvpHeadUIMy/Enemy; destroyed by CleadMorePvpHeadUI.
    /// </summary>
    private readonly Dictionary<int, GameObject> m_MorePvpMyHead = new Dictionary<int, GameObject>();
    private readonly Dictionary<int, GameObject> m_MorePvpEnemyHead = new Dictionary<int, GameObject>();
    /// <summary>
    /// Vertical gap between kill banner slots: slot n sits at y = -n × 74.
    /// </summary>
    private float _morePvpHeadOff = 74f;
    /// <summary>
    /// Seconds the bati tip stays open after its opening tween ends; Update counts it down and
    /// hides the tip at zero, and values of zero or below mean no countdown.
    /// </summary>
    private float m_fBatiTipKeepTm = -0f;

    /// <summary>
    /// The first SetScreenAdapt call stores the original anchor positions below. Every later call
    /// offsets from these stored values, so repeated calls do not add up.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_Anchor_TopLeftVec3 = new Vector3();
    private Vector3 m_Anchor_BottomLeftVec3 = new Vector3();
    private Vector3 m_Anchor_BottomRightVec3 = new Vector3();
    private Vector3 m_Label_EctypePassVec3 = new Vector3();
    private Vector3 m_GameObject_ActiveTopGroupVec3 = new Vector3();
    private Vector3 m_BossBeatGameVec3 = new Vector3();
    private Vector3 m_BossInfoVec3 = new Vector3();
    /// <summary>
    /// Milliseconds left on the resistance notice. showSpecStateRes sets 4000 and
    /// updateSpecStateRes counts it down.
    /// </summary>
    private int m_nSpecStateResDur;


    /// <summary>
    /// Registers the panel with the framework base and makes it the singleton at once.
    /// </summary>
    public UIBattleMain(FrameID id, Enum_PrefabName resName,
        eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        _script = this;
    }

    public int WaveTime { get; set; }

    /// <summary>
    /// Creates the panel lazily with the battle frame id and prefab if none exists yet.
    /// </summary>
    public static UIBattleMain Instance()
    {
        if (_script == null)
        {
            _script = new UIBattleMain(FrameID.FRAME_BATTELMAIN, Enum_PrefabName.UI_BattleMain);
        }

        return _script;
    }

    /// <summary>
    /// Shows or hides the boss bar group. Opening it also shows the shield foreground and hides the
    /// broken bar, so a new boss fight starts shielded.
    /// </summary>
    public void SetBossView(bool isOpen)
    {
        m_UIInfo.m_BossBeatGame.SetActive(isOpen);
        if (isOpen)
        {
            m_UIInfo.m_Foreground_BossShield.gameObject.SetActive(true);
            SetBossShieldBrokenView(false);
        }
    }

    public void SetBossShieldBrokenView(bool open)
    {
        m_UIInfo.m_BossBrokenBar.gameObject.SetActive(open);
    }

    /// <summary>
    /// Fills the shield bar as a ratio, e.g. 30 of 120 gives 0.25. The foreground is hidden only
    /// when the value is exactly zero.
    /// </summary>
    public void SetBossSafeValue(float safeValue, float safeValueMax)
    {
        m_UIInfo.m_BossShield.value = safeValue/safeValueMax;
        if (safeValue == 0)
        {
            m_UIInfo.m_Foreground_BossShield.gameObject.SetActive(false);
        }
        else
        {
            m_UIInfo.m_Foreground_BossShield.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Broken bar as a ratio of current to maximum, e.g. 15 of 60 gives 0.25.
    /// </summary>
    public void SetBossBrokenValue(float bValue, float bValueMax)
    {
        m_UIInfo.m_BossBrokenBar.value = bValue/bValueMax;
    }

    /// <summary>
    /// Refills both boss bars; RefreshView calls it so a new battle does not show the last fight's
    /// values.
    /// </summary>
    public void Clear()
    {
        m_UIInfo.m_BossShield.value = 1;
        m_UIInfo.m_BossBrokenBar.value = 1;
    }

    public static bool hasInstance()
    {
        return !(_script == null);
    }

    public void ClosedView()
    {
        DeActive();
    }

    /// <summary>
    /// Destroys each living player's ready glow. The glows stay in m_SkillEffect, which DeActive
    /// empties right after this call.
    /// </summary>
    private void ClearHeroSkillEffect()
    {
        foreach (var player in m_BetterMain.playerList)
        {
            if (player)
            {
                var roleStates = player.GetComponent<RoleStates>();
                Object.Destroy(roleStates.m_effect_2);
            }
        }
    }

    /// <summary>
    /// The early return covers a panel whose view was never built. Pools, text and glows are
    /// cleared before the combo reset and the PvP head cleanup, and base.DeActive runs last so all
    /// of it happens while the widgets still exist.
    /// </summary>
    public override void DeActive()
    {
        if (!m_UIView)
        {
            return;
        }

        BattleNumberPool.Instance().ClearBattleNum();
        FightEffectText.Instance().ClearText();
        ClearHeroSkillEffect();
        foreach (GameObject go in m_SkillEffect)
        {
            Object.Destroy(go);
        }
        m_SkillEffect.Clear();
        var combo = m_UIInfo.m_Combo.GetComponent<Combo>();
        combo.OnInit();
        ClearMorePvpHead();
        ClearMorePvpHeadEnemy();
        CleadMorePvpHeadUI();
        base.DeActive();
    }

    /// <summary>
    /// Removes the skill-button component and slides both HUD bands off screen; unlike DeActive it
    /// leaves the panel active.
    /// </summary>
    public void DisableView()
    {
        Object.Destroy(m_HeroSkillButton);
        m_HeroSkillButton = null;
        TopViewExit();
        LowerViewExit();
    }

    /// <summary>
    /// FrameObj is the instantiated prefab root from the base class; Init needs m_UIView to find
    /// every widget.
    /// </summary>
    protected override void InitView()
    {
        m_UIView = FrameObj;

        Init();
    }

    /// <summary>
    /// BeCreate is false the first time, so the Combo component is added only once per view. The
    /// effect filter runs again on each activation.
    /// </summary>
    protected override void ActiveComplete()
    {
        if (!BeCreate)
        {
            Combo combo = m_UIInfo.m_Combo.AddComponent<Combo>();
            combo.OnInit();
        }
        base.ActiveComplete();
        /////////// boss战界面
        m_UIInfo.m_BossBeatGame.SetActive(false);
        m_UIInfo.m_Combo.GetComponent<Combo>().RefreshComboHurt();
        m_UIInfo.m_GameObject_ButtonGroup.SetActive(true);
        m_UIInfo.m_Anchor_BottomLeft.SetActive(true);
        if (null != _mingqiangEffect)
        {
            EffUtil.FilterNode(_mingqiangEffect);
        }
    }

    /// <summary>
    /// Runs once per built view: it fetches the widget holder, adds HeroSkillButton, fills the slot
    /// arrays and wires the fixed listeners.
    /// </summary>
    private void Init()
    {
        m_UIInfo = m_UIView.GetComponent<UI_BattleUIMainUI>();

        // HeroSkillButton gets the same widget holder; RefreshView later calls its Initialization.
        m_HeroSkillButton = m_UIView.AddComponent<HeroSkillButton>();
        m_HeroSkillButton.m_uiInfo = m_UIInfo;

        //id 1~5
        m_heroButton = new[] {
            m_UIInfo.m_SkillButton1,
            m_UIInfo.m_SkillButton2,
            m_UIInfo.m_SkillButton3,
            m_UIInfo.m_SkillButton4,
            m_UIInfo.m_SkillButton5
        };
        m_heroLBuff = new[]
        {
            m_UIInfo.m_Sprite_LBuff1,
            m_UIInfo.m_Sprite_LBuff2,
            m_UIInfo.m_Sprite_LBuff3,
            m_UIInfo.m_Sprite_LBuff4,
            m_UIInfo.m_Sprite_LBuff5
        };
        m_heroPic = new[]
        {
            m_UIInfo.m_heroPic1,
            m_UIInfo.m_heroPic2,
            m_UIInfo.m_heroPic3,
            m_UIInfo.m_heroPic4,
            m_UIInfo.m_heroPic5
        };
        m_heroLeader = new[]
        {
            m_UIInfo.m_heroleader1,
            m_UIInfo.m_heroleader2,
            m_UIInfo.m_heroleader3,
            m_UIInfo.m_heroleader4,
            m_UIInfo.m_heroleader5
        };
        m_heroMPCharge = new[]
        {
            m_UIInfo.m_heroMPCharge1,
            m_UIInfo.m_heroMPCharge2,
            m_UIInfo.m_heroMPCharge3,
            m_UIInfo.m_heroMPCharge4,
            m_UIInfo.m_heroMPCharge5
        };
        m_heroQuality = new[]
        {
            m_UIInfo.m_heroQuality1,
            m_UIInfo.m_heroQuality2,
            m_UIInfo.m_heroQuality3,
            m_UIInfo.m_heroQuality4,
            m_UIInfo.m_heroQuality5
        };
        m_heroPic2 = new[]
        {
            m_UIInfo.m_herotransparentPic1,
            m_UIInfo.m_herotransparentPic2,
            m_UIInfo.m_herotransparentPic3,
            m_UIInfo.m_herotransparentPic4,
            m_UIInfo.m_herotransparentPic5
        };
        m_heroQuality2 = new[]
        {
            m_UIInfo.m_herotransparentQuality1,
            m_UIInfo.m_herotransparentQuality2,
            m_UIInfo.m_herotransparentQuality3,
            m_UIInfo.m_herotransparentQuality4,
            m_UIInfo.m_herotransparentQuality5
        };
        m_heroHpBar = new[]
        {
            m_UIInfo.m_HeroHP1,
            m_UIInfo.m_HeroHP2,
            m_UIInfo.m_HeroHP3,
            m_UIInfo.m_HeroHP4,
            m_UIInfo.m_HeroHP5
        };

        m_heroSkillType = new[]
        {
            m_UIInfo.m_heroskilltype1,
            m_UIInfo.m_heroskilltype2,
            m_UIInfo.m_heroskilltype3,
            m_UIInfo.m_heroskilltype4,
            m_UIInfo.m_heroskilltype5
        };

        m_heroSkillTypeText = new[]
        {
            m_UIInfo.m_Label_PowerSkillInfoText1,
            m_UIInfo.m_Label_PowerSkillInfoText2,
            m_UIInfo.m_Label_PowerSkillInfoText3,
            m_UIInfo.m_Label_PowerSkillInfoText4,
            m_UIInfo.m_Label_PowerSkillInfoText5
        };

        m_heroStar = new[]
        {
            m_UIInfo.m_heroStar1,
            m_UIInfo.m_heroStar2,
            m_UIInfo.m_heroStar3,
            m_UIInfo.m_heroStar4,
            m_UIInfo.m_heroStar5
        };
        m_heroPerson = new[]
        {
            m_UIInfo.m_Sprite_OwnerPerson1,
            m_UIInfo.m_Sprite_OwnerPerson2,
            m_UIInfo.m_Sprite_OwnerPerson3,
            m_UIInfo.m_Sprite_OwnerPerson4,
            m_UIInfo.m_Sprite_OwnerPerson5
        };
        m_enemyPerson = new[]
        {
            m_UIInfo.m_Sprite_EnemyPerson1,
            m_UIInfo.m_Sprite_EnemyPerson2,
            m_UIInfo.m_Sprite_EnemyPerson3,
            m_UIInfo.m_Sprite_EnemyPerson4,
            m_UIInfo.m_Sprite_EnemyPerson5,
            m_UIInfo.m_Sprite_EnemyPerson6
        };
        m_effPos = new[]
        {
            m_UIInfo.m_SkillButtonEffPos1,
            m_UIInfo.m_SkillButtonEffPos2,
            m_UIInfo.m_SkillButtonEffPos3,
            m_UIInfo.m_SkillButtonEffPos4,
            m_UIInfo.m_SkillButtonEffPos5
        };

        m_gunList = new UISprite[4]
        {
            m_UIInfo.m_Sprite_GunlistPoint1,
            m_UIInfo.m_Sprite_GunlistPoint2,
            m_UIInfo.m_Sprite_GunlistPoint3,
            m_UIInfo.m_Sprite_GunlistPoint4
        };
        m_gunLock = new UISprite[4]
        {
            m_UIInfo.m_Sprite_GunlistPointLock1,
            m_UIInfo.m_Sprite_GunlistPointLock2,
            m_UIInfo.m_Sprite_GunlistPointLock3,
            m_UIInfo.m_Sprite_GunlistPointLock4
        };

        //ui
        m_rewardIcon = new[]
        {
            m_UIInfo.m_Sprite_NextRewardIcon.gameObject,
            m_UIInfo.m_Sprite_NextRewardIconC.gameObject,
            m_UIInfo.m_Sprite_NextRewardIconB.gameObject,
            m_UIInfo.m_Sprite_NextRewardIconA.gameObject,
            m_UIInfo.m_Sprite_NextRewardIconS.gameObject
        };
#region 必杀激活后的图标
        // Low-quality ready icons per slot. RefreshHeroMp toggles them only when the performance
        // level is LEVEL_1.
        m_SkillReadyLQ = new[]
        {
            m_UIInfo.m_SkillReady_LQ1,
            m_UIInfo.m_SkillReady_LQ2,
            m_UIInfo.m_SkillReady_LQ3,
            m_UIInfo.m_SkillReady_LQ4,
            m_UIInfo.m_SkillReady_LQ5
            
        };
#endregion
        // Holding the reward icon shows the reward preview, and releasing it hides the preview
        // again.
        UIEventListener.Get(m_UIInfo.m_Button_NextRewardIcon).onPress = OnRewardIconPress;

        m_SpeedBtns = new[]
        {
            m_UIInfo.m_Button_speed1,
            m_UIInfo.m_Button_speed2,
            m_UIInfo.m_Button_speed3
        };
        // Only the button of the current speed is active. In PvP the PvP index is used instead of
        // the PvE one.
        int sp = s_GameSpeedIdx;
        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            sp = s_GameSpeedPvPIdx;
        }
        // Every speed button shares one handler, which tells them apart by GameObject name.
        for (int i = 0; i < m_SpeedBtns.Length; i++)
        {
            UIEventListener.Get(m_SpeedBtns[i]).onClick = ONClickSpeedBtn;
            m_SpeedBtns[i].SetActive(i == sp);
        }
        // Index 0 is the Auto button and index 1 the Manual button; setAutoFight later shows
        // exactly one of them.
        m_AutoBtns = new[]
        {
            m_UIInfo.m_Button_Auto,
            m_UIInfo.m_Button_Manual
        };
        // Starts with only the Auto button visible; RefreshView then calls setAutoFight to match
        // the saved state.
        for (int i = 0; i < m_AutoBtns.Length; i++)
        {
            UIEventListener.Get(m_AutoBtns[i]).onClick = ONClickAutoBtn;
            m_AutoBtns[i].SetActive(i == 0);
        }

        UIEventListener.Get(m_UIInfo.m_Button_pause).onClick = ONClickPauseBtn;

        // Applies the screen offsets now that m_UIInfo exists; before that SetScreenAdapt returns
        // at once.
        SetScreenAdapt();

        m_UIInfo.m_GameObject_SummonInfo.SetActive(false);

        // The summon tooltip follows press state, open while held and closed on release.
        UIEventListener.Get(m_UIInfo.m_SummonHeadPicBG.gameObject).onPress = ShowSummonInfo;
        
        // Wraps each banner template in an anchor object that carries MorePvpHeadUI;
        // CreateMorePvpHead clones that anchor.
        InitMorePVPHead();
        InitMorePVPHeadEnemy();
    }

    /// <summary>
    /// While pressed, fills the summon tooltip from the current pet; a pet id of 0 leaves the old
    /// text. The panel is shown or hidden to match bePress.
    /// </summary>
    private void ShowSummonInfo(GameObject go, bool bePress)
    {
        if (bePress)
        {
            // Pet id 0 means no pet, so no data is read and the tooltip keeps its old text.
            int petId = StaticMethod.GetCurPetID();
            if (petId != 0)
            {
                CData_Pet_Element data = LeadSummon.Instance().Pet((int)petId);
                m_UIInfo.m_Label_SummonInfoTipNameLv.text = data.m_Name;
                // Level shown as current/maximum, e.g. "7/20".
                m_UIInfo.m_Label_UpBuffLevelNumNow.text = data.m_AttLv + "/" + StaticMethod.GetPetMaxLv( (int)petId );
                m_UIInfo.m_Label_UpBuffLevelNameNow.text = data.m_HaloSkillName;
                // Each halo position type maps to a "BattlePos" + type name. Names join with "/"
                // and keep a trailing "/", e.g. "Front/Middle/".
                string strArea = String.Empty;
                foreach (int posType in data.m_HaloPosType)
                {
                    CData_AttributeName_Element myData = CData_AttributeName.GetInstance().GetValue_ByIndex("BattlePos" + posType);
                    strArea += myData.m_Name + "/";
                }
                m_UIInfo.m_Label_UpBuffLevelArea.text = strArea;

                string nameBuf = String.Empty;
                string numBuf = String.Empty;
                // m_EnumAttr is read as pairs (attribute id, bonus), so it steps by two; id 0
                // marks an unused pair. Pairs (5, 30) and (0, 0) give one line for the name of
                // attribute 5 and "+30".
                for (int i = 0; i < data.m_EnumAttr.Length; i += 2)
                {
                    int attr = data.m_EnumAttr[i];
                    if (attr != 0)
                    {
                        // The first three characters of the enum member name are cut off to build
                        // the lookup key for its display name.
                        string propName = ((CData_Hero_Element.emAttr)attr).ToString().Remove(0, 3);
                        CData_AttributeName_Element strName = DataHelper.GetValue_ByIndex_AttributeName(propName);
                        if (strName.GetError())
                        {
                            // A missing display name ends the handler here, before the visibility
                            // toggle below, so that press opens nothing.
                            return;
                        }
                        nameBuf += strName.m_Name + "\n";
                        numBuf += "+" + data.m_EnumAttr[i + 1] + "\n";
                    }
                }
                m_UIInfo.m_Label_AttName1.text = nameBuf;
                m_UIInfo.m_Label_AttNum1.text = numBuf;
            }
        }

        // SetActive is called only when the state differs, so holding the press does not toggle it
        // each call.
        if (m_UIInfo.m_GameObject_SummonInfo.activeSelf != bePress)
        {
            m_UIInfo.m_GameObject_SummonInfo.SetActive(bePress);
        }
    }

    /// <summary>
    /// 初始化自动战斗与加速信息
    /// </summary>
    public void InitAutoAnSpeed()
    {
        //自动战斗设置
        int fuck = PlayerPrefs.GetInt(JsonHashIDs.AutoFuck + UnitySystemConf.SystemData.uID);
        // Both preferences are keyed per user id. A stored 0 or a missing key means manual, any
        // other value means auto.
        s_IsAuto = fuck == 0 ? false : true;
        //加速设置
        int fuck2 = PlayerPrefs.GetInt(JsonHashIDs.SpeedFuck + UnitySystemConf.SystemData.uID);
        // The same stored speed seeds both the PvE and the PvP index.
        s_GameSpeedIdx = fuck2;
        s_GameSpeedPvPIdx = fuck2;
    }

    /// <summary>
    /// 打开关闭免疫状态
    /// </summary>
    /// <param name="stateid">State id.</param>
    /// <param name="isShow">If set to <c>true</c> is show.</param>
    public void SetBossStateUI(StateLogic.Enum_Special stateid, bool isShow)
    {
        // A shown state draws at full alpha and a hidden one at 0.2; other states leave the icons
        // alone.
        switch (stateid)
        {
            case StateLogic.Enum_Special.flight:
                m_UIInfo.m_Sprite_FloatRes.alpha = isShow ? 1.0f : 0.2f;
                break;
            case StateLogic.Enum_Special.down:
                m_UIInfo.m_Sprite_KickOffRes.alpha = isShow ? 1.0f : 0.2f;
                break;
            case StateLogic.Enum_Special.crane:
                m_UIInfo.m_Sprite_BitOffRes.alpha = isShow ? 1.0f : 0.2f;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 打开boss抗性图标
    /// </summary>
    /// <param name="bossid"></param>
    private void SetBossData(int bossid)
    {
        // All three resistance icons start dimmed; InitBossHP brightens them per boss after this
        // call.
        m_UIInfo.m_Sprite_FloatRes.alpha = 0.2f;
        m_UIInfo.m_Sprite_KickOffRes.alpha = 0.2f;
        m_UIInfo.m_Sprite_BitOffRes.alpha = 0.2f;
        // Holding the resistance picture opens a tooltip copy of the three icons.
        UIEventListener.Get(m_UIInfo.m_GameObject_BuffResPic.gameObject).onPress = ClickShowRes;
        var monsterData = CData_Monster.GetInstance().GetValue_ByID(bossid);
        // Name and level are filled only when the monster row exists.
        if (!monsterData.GetError())
        {
            m_UIInfo.m_Label_BossName.text = monsterData.m_Name;
            m_UIInfo.m_Label_BossLv.text = monsterData.m_Level.ToString();
        }

        string atlasName = string.Empty;
        var monsterModelData = CData_MonsterModle.GetInstance().GetValue_ByModleID(monsterData.m_ModleID);
        if (monsterModelData.GetError())
        {
            return;
        }
        // Head pictures containing "mon_" use one icon atlas and those containing "HeroHead" use
        // another. Any other name matches no atlas and keeps the sprite's current atlas.
        if (monsterModelData.m_HeadPic.Contains("mon_"))
        {
            //怪物头像
            atlasName = "newUIsource_Icon6";
        }
        else if (monsterModelData.m_HeadPic.Contains("HeroHead")) //主角头像
        {
            atlasName = "newUIsource_Icon4";
        }
        // Picks the atlas by name from the shared icon atlases; null entries are skipped.
        foreach (UIAtlas atlas in Mgr.UI.CommAtlas.m_IconAtlas.Values)
        {
            if (atlas && atlas.name == atlasName)
            {
                m_UIInfo.m_Sprite_BossHeadIcon.atlas = atlas;
                break;
            }
        }
        m_UIInfo.m_Sprite_BossHeadIcon.spriteName = monsterModelData.m_HeadPic;
    }

    /// <summary>
    /// 打开关闭boss抗性图标时间
    /// </summary>
    /// <param name="go"></param>
    /// <param name="isPress"></param>
    private void ClickShowRes(GameObject go, bool isPress)
    {
        // Replays the scale tween from the start and copies the live icon alphas, so the tooltip
        // shows the boss's current immunities.
        if (isPress)
        {
            var tween = m_UIInfo.m_GameObject_BuffResTip.GetComponent<TweenScale>();
            tween.ResetToBeginning();
            tween.PlayForward();
            m_UIInfo.m_GameObject_BuffResTip.SetActive(true);
            m_UIInfo.m_Sprite_FloatRestip.alpha = m_UIInfo.m_Sprite_FloatRes.alpha;
            m_UIInfo.m_Sprite_KickOffRestip.alpha = m_UIInfo.m_Sprite_KickOffRes.alpha;
            m_UIInfo.m_Sprite_BitOffRestip.alpha = m_UIInfo.m_Sprite_BitOffRes.alpha;
        }
        else
        {
            m_UIInfo.m_GameObject_BuffResTip.SetActive(false);
        }
    }

    /// <summary>
    /// Moves anchored groups outward by the adapt deltas. Left anchors take -dx, right anchors +dx,
    /// top ones +dy and bottom ones -dy, e.g. a stored x of -400 with dx 30 gives -430.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (m_UIInfo == null)
        {
            return;
        }
        ScreenAdapt sa = GUIRoot.Instance.GetScreenAdapt();
        // Nothing moves when the camera field of view handles a screen that is not full screen.
        if ((sa.m_bUseFullScreen == false) && (sa.m_bUseCameraFov == true))
        {
            return;
        }
        // The first call stores the unshifted positions. Later calls only filter the gun effect
        // again, because the offsets are always computed from these stored values.
        if (bInitScreenAdapt == false)
        {
            bInitScreenAdapt = true;
            m_Anchor_TopLeftVec3 = m_UIInfo.m_Anchor_TopLeft.transform.localPosition;
            m_Anchor_BottomLeftVec3 = m_UIInfo.m_Anchor_BottomLeft.transform.localPosition;
            m_Anchor_BottomRightVec3 = m_UIInfo.m_Anchor_BottomRight.transform.localPosition;
            m_Label_EctypePassVec3 = m_UIInfo.m_Label_EctypePass.transform.localPosition;
            m_GameObject_ActiveTopGroupVec3 = m_UIInfo.m_GameObject_ActiveTopGroup.transform.localPosition;
            m_BossBeatGameVec3 = m_UIInfo.m_BossBeatGame.transform.localPosition;
            m_BossInfoVec3 = m_UIInfo.m_BossInfo.transform.localPosition;
        }
        else
        {
            EffUtil.FilterNode(_mingqiangEffect);
        }

        {   //m_Anchor_TopLeft
            // Each block below rebuilds one position from its stored original; z never changes.
            float newPosX = m_Anchor_TopLeftVec3.x - sa.m_fAdaptDeltaX;
            float newPosY = m_Anchor_TopLeftVec3.y + sa.m_fAdaptDeltaY;
            float newPosZ = m_Anchor_TopLeftVec3.z;
            m_UIInfo.m_Anchor_TopLeft.transform.localPosition = new UnityEngine.Vector3(newPosX, newPosY, newPosZ);
        }
        {   //m_Anchor_BottomLeft
            float newPosX = m_Anchor_BottomLeftVec3.x - sa.m_fAdaptDeltaX;
            float newPosY = m_Anchor_BottomLeftVec3.y - sa.m_fAdaptDeltaY;
            float newPosZ = m_Anchor_BottomLeftVec3.z;
            m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = new UnityEngine.Vector3(newPosX, newPosY, newPosZ);
        }
        {   //m_Anchor_BottomRight
            float newPosX = m_Anchor_BottomRightVec3.x + sa.m_fAdaptDeltaX;
            float newPosY = m_Anchor_BottomRightVec3.y - sa.m_fAdaptDeltaY;
            float newPosZ = m_Anchor_BottomRightVec3.z;
            m_UIInfo.m_Anchor_BottomRight.transform.localPosition = new UnityEngine.Vector3(newPosX, newPosY, newPosZ);
        }
        {   //m_Label_EctypePass
            float newPosX = m_Label_EctypePassVec3.x;
            float newPosY = m_Label_EctypePassVec3.y + sa.m_fAdaptDeltaY;
            float newPosZ = m_Label_EctypePassVec3.z;
            m_UIInfo.m_Label_EctypePass.transform.localPosition = new UnityEngine.Vector3(newPosX, newPosY, newPosZ);
        }
        {   //m_GameObject_ActiveTopGroup
            float newPosX = m_GameObject_ActiveTopGroupVec3.x - sa.m_fAdaptDeltaX;
            float newPosY = m_GameObject_ActiveTopGroupVec3.y + sa.m_fAdaptDeltaY;
            float newPosZ = m_GameObject_ActiveTopGroupVec3.z;
            m_UIInfo.m_GameObject_ActiveTopGroup.transform.localPosition = new UnityEngine.Vector3(newPosX, newPosY, newPosZ);
        }
        {   //m_BossBeatGame
            float newPosX = m_BossBeatGameVec3.x + sa.m_fAdaptDeltaX;
            float newPosY = m_BossBeatGameVec3.y;
            float newPosZ = m_BossBeatGameVec3.z;
            m_UIInfo.m_BossBeatGame.transform.localPosition = new UnityEngine.Vector3(newPosX, newPosY, newPosZ);
        }
        {   //m_BossInfo
            float newPosX = m_BossInfoVec3.x + sa.m_fAdaptDeltaX;
            float newPosY = m_BossInfoVec3.y;
            float newPosZ = m_BossInfoVec3.z;
            m_UIInfo.m_BossInfo.transform.localPosition = new UnityEngine.Vector3(newPosX, newPosY, newPosZ);
        }
    }

    /// <summary>
    /// Gun skills the player owns, packed from index 0: entry n is the nth owned gun's skill, and
    /// unused entries stay null.
    /// </summary>
    private CData_Skill_Element[] m_gunSkillCfg = new CData_Skill_Element[4];
    /// <summary>
    /// Maps a packed index to the gun's raw slot 0..3, which picks its lock and selection dots and,
    /// plus one, its gun id.
    /// </summary>
    private Dictionary<int, int> m_gunSkillIndex = new Dictionary<int, int>();
    /// <summary>
    /// Selected gun, used modulo the owned-gun count. It may grow past that count after repeated
    /// next clicks; only ChangeProGun and GunSkillDrag wrap it when it drops below zero.
    /// </summary>
    int m_curGunSkillIndex;
    
    /// <summary>
    /// Builds the packed gun list and the selection for the mode. It locks every slot whose gun
    /// level is 0, and with no gun owned it greys the button and returns before any listener is
    /// wired.
    /// </summary>
    private void InitGunSkill()
    {
        bool isPvp = SystemGlobal.s_BattleType == BattleType.BaType_PVP;
        GunSkillData data = GunSkillData.GetInstance();

        bool beHaveGun = data.GetBeHaveGun();
        if (!beHaveGun)
        {
            m_UIInfo.m_Sprite_gunskillLock.enabled = true;
            m_UIInfo.m_Sprite_GunSkillPic.spriteName = string.Empty;
            if (m_UIInfo.m_Label_GunSkillLevel.gameObject.activeSelf)
            {
                m_UIInfo.m_Label_GunSkillLevel.gameObject.SetActive(false);
            }
            if (m_UIInfo.m_Sprite_gunskillHighType.gameObject.activeSelf)
            {
                m_UIInfo.m_Sprite_gunskillHighType.gameObject.SetActive(false);
            }
            return;
        }
        // Fire, drag and press all use one button: tap fires, and press, drag and release steps
        // the gun.
        UIEventListener.Get(m_UIInfo.m_Button_GunSkillFire).onClick = OnGunBtnClick;
        UIEventListener.Get(m_UIInfo.m_Button_GunSkillFire).onDrag = GunSkillDrag;
        UIEventListener.Get(m_UIInfo.m_Button_GunSkillFire).onPress = GunSkillPass;
        UIEventListener.Get(m_UIInfo.m_Button_NextGun).onClick = ChangeNextGun;
        UIEventListener.Get(m_UIInfo.m_Button_BackGun).onClick = ChangeProGun;
        m_UIInfo.m_Sprite_gunskillLock.enabled = false;

        if (m_UIInfo.m_GunSkill.activeSelf == false)
        {
            m_UIInfo.m_GunSkill.SetActive(true);
        }
        if (m_UIInfo.m_Label_GunSkillLevel.gameObject.activeSelf == false)
        {
            m_UIInfo.m_Label_GunSkillLevel.gameObject.SetActive(true);
        }
        // Both tables are rebuilt so guns from an earlier battle do not remain.
        m_gunSkillCfg = new CData_Skill_Element[4];
        m_gunSkillIndex = new Dictionary<int, int>();
        int count = 0;

        // Starts from the gun kept from the last PvE battle; the mode rules below may replace it.
        m_curGunSkillIndex = UnitySystemConf.SystemData.m_TempSelGun;

        List<GunInfo> gunList = data.gunData;
        // Example: levels [2, 0, 3, 1] lock slot 1, pack slots 0, 2 and 3 as entries 0, 1 and 2,
        // and map {0:0, 1:2, 2:3}.
        for (int i = 0; i < gunList.Count; ++i)
        {
            if (gunList[i].m_ucGunLv == 0)
            {
                m_gunLock[i].enabled = true;
                continue;
            }
            // A missing skill row stops the whole setup here, before the icon, dots and drag state
            // are set.
            CData_Skill_Element element = CData_Skill.GetInstance().GetValue_BySkillID((int)gunList[i].m_uiSkillID);
            if (element.GetError())
            {
                return;
            }
            ////选择目前火铳
            int curGun = 0;
            // PvP modes, and difficulty 26, take the chosen gun from their own one-based gun id;
            // other PvE keeps m_TempSelGun.
            bool needCmp = true;
            if (SystemGlobal.isNormalPVP())
            {
                curGun = UnitySystemConf.SystemData.m_GurPVPSelGun;
            }
            else if(SystemGlobal.isMorePVP())
            {
                switch(SystemGlobal.s_morePvpBattleType)
                {
                case subMorePvpBattleType.BaType_NONE:
                    break;
                case subMorePvpBattleType.BaType_MOREPVP:
                    curGun = UnitySystemConf.SystemData.m_PVPMoreHeroGunID;
                    break;
                case subMorePvpBattleType.BaType_GroupBattle:
                    curGun = UnitySystemConf.SystemData.m_CurUnionPVPAttGunID;
                    break;
                case subMorePvpBattleType.BaType_GroupFinal:
                    curGun = UnitySystemConf.SystemData.m_CurFinalAttGunID;
                    break;
                default:
                    break;
                }
            }
            else
            {
                if (26 == Mgr.Prop.WorldMap.Config.m_EctypeDifficulty)
                {
                    curGun = UnitySystemConf.SystemData.m_CurVortexGunID;
                }
                else
                {
                    needCmp = false;
                }
            }
            // The gun id is one-based, so id 3 matches raw slot 2 and selects that gun's packed
            // index.
            if (needCmp && curGun == (i + 1))
            {
                m_curGunSkillIndex = count;
            }
            m_gunSkillCfg[count] = element;
            m_gunSkillIndex.Add(count, i);
            m_gunLock[i].enabled = false;
            ++count;
        }

        string icon = string.Empty;

        // The array always has four entries, so only the null check decides whether an icon is
        // shown.
        if (m_gunSkillCfg.Length > 0 && m_gunSkillCfg[m_curGunSkillIndex] != null)
        {
            icon = m_gunSkillCfg[m_curGunSkillIndex].m_SkillIcon;
        }
        m_UIInfo.m_Sprite_GunSkillPic.spriteName = icon;

        // Draws the selected gun's icon, level, evolution mark and selection dots.
        SetDragOverEvent();


        // The gun dots are hidden in PvP, where the gun cannot be changed.
        if (m_UIInfo.m_GameObject_GunlistPoint.activeSelf == isPvp)
        {
            m_UIInfo.m_GameObject_GunlistPoint.SetActive(!isPvp);
        }
    }

    /// <summary>
    /// Resets per-battle data: it links m_BetterMain and the Combo, sets the first wave's timer,
    /// money and rage bar, and hides the low-quality ready icons. Callers that need m_BetterMain
    /// run after it.
    /// </summary>
    private void InitData()
    {
        ChangeData.DeInit();
        m_UIInfo.m_GameObject_TopGroup.transform.localPosition = Vector3.zero;
        m_UIInfo.m_GameObject_ButtonGroup.transform.localPosition = _btnGroupPos;

        // BetterMain.s_BattleInst is taken fresh for each battle; most of the panel uses it from
        // here on.
        m_BetterMain = BetterMain.s_BattleInst;

        StateLogic.Instance().m_Combo = m_UIInfo.m_Combo.GetComponent<Combo>();

        var ectypeInfo = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
        // The time limits are in milliseconds, e.g. 90000 gives 90 seconds; integer division drops
        // any remainder.
        WaveTime = ectypeInfo.m_TimeLimit[0]/1000;

        m_time = WaveTime;
        ShowTime();
        m_passCur = 1;
        m_moneyNum = 0;

        RefreshDarkHuntingAppearance();
        m_UIInfo.m_GameObject_ShowReward.SetActive(false);

        m_UIInfo.m_ProgressBar_A2S.value = 1f;

        // The rage effect flies to the gun's rage anchor, and the charge bar starts at current
        // rage over maximum, e.g. 40 of 100 gives 0.4.
        var stateController = m_BetterMain.GetComponent<StateController>();
        stateController.m_RageEffectTargetPos = m_UIInfo.m_GunskillNuqiPos.transform.position;
        
        m_UIInfo.m_Foreground_ChargeBar.fillAmount = stateController.PlayerRage/(float)stateController.m_RageMax;
        
        foreach(var tmpSprite in m_SkillReadyLQ)
        {
            if(tmpSprite.gameObject.activeSelf == true)
            {
                tmpSprite.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Gold rounds (Activity14 to 17) show the active top group instead of the pass label, PvP
    /// shows neither, and a running fight story hides the pass label too.
    /// </summary>
    public void RefreshEctypePass()
    {
        bool isHuangJinRound = Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity14
                                || Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity15
                                || Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity16
                                || Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity17;
        bool isPvp = SystemGlobal.s_BattleType == BattleType.BaType_PVP;
        
        //cs,active topGroup
        m_UIInfo.m_GameObject_ActiveTopGroup.SetActive(isHuangJinRound);
        //pass
        m_UIInfo.m_Label_EctypePass.gameObject.SetActive(!isHuangJinRound && !isPvp);
        // This only ever hides: the label is hidden when it is visible and the story is running.
        bool isTutorial = CLuaFightStoryLine.GetInstance().UpdateRun;
        if (m_UIInfo.m_Label_EctypePass.gameObject.activeSelf == isTutorial)
        {
            if (isTutorial)
            {
                m_UIInfo.m_Label_EctypePass.gameObject.SetActive(!isTutorial);
            }
        }
    }

    /// <summary>
    /// Reassigns hero buttons after the team changes. Players who are null, dead, summons or lack
    /// HeroProperty are skipped, and the rest fill slots from 0, so slot k may map to player index
    /// i &gt; k.
    /// </summary>
    public void resetHeroButtons()
    {
        m_heroIndex.Clear();
        var playerSize = m_BetterMain.playerList.Count;
        int index = 0;
        for (int i = 0; i < playerSize; ++i)
        {
            if (index >= m_heroButton.Length)
            {
                break;
            }
            var playerAI = m_BetterMain.playerList[i];
            // A skipped player takes no slot, which is why m_heroIndex stores i and not index.
            if (!playerAI || playerAI.isDead() || playerAI.IsSummon)
            {
                continue;
            }
            var hp = playerAI.GetComponent<HeroProperty>();
            if (!hp)
            {
                continue;
            }
            var heroButton = m_heroButton[index];
            // Adding in slot order keeps each key's position equal to its slot, which
            // skillbtn2UIIdx depends on.
            m_heroIndex.Add(heroButton, i);

            heroButton.SetActive(true);
            m_heroPerson[index].enabled = true;
            UIEventListener.Get(heroButton).onClick = OnSkillBtnClick;
            var uiBtn = heroButton.GetComponent<UIButton>();
            var heroID = hp.heroID;
            var heroInfo = CData_Hero.GetInstance().GetValue_ByID(heroID);
            bool isLead = heroID == Data_HeroProperty.MainHeroID;
            m_heroLeader[index].gameObject.SetActive(isLead);

            // The summon head background moves onto the main hero's button at a fixed offset.
            if (isLead)
            {
                var iconBG = m_UIInfo.m_SummonHeadPicBG;
                var tran = iconBG.transform;
                tran.parent = m_heroButton[index].transform;                
                tran.localPosition = new Vector3(-100, 20, 0);
            }
            string fileName = m_heroPic[index].spriteName = heroInfo.m_HeadPic;
            m_heroPic2[index].spriteName = fileName;
            uiBtn.normalSprite = fileName;
            uiBtn.hoverSprite = fileName;
            uiBtn.disabledSprite = fileName;
            uiBtn.pressedSprite = fileName;
            // The collider stays off until CheckSkillBtnState below enables it for a hero that can
            // use a skill.
            heroButton.collider.enabled = false;
            int quality = 1;
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroID))
            {
                quality = UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroQuality;
            }
            var spriteName = StaticMethod.QualityRimName(quality);
            m_heroQuality[index].spriteName = spriteName;
            m_heroQuality2[index].spriteName = spriteName;

            {
                m_heroSkillType[index].spriteName = heroInfo.m_PowerSkillTypePic;
                m_heroSkillTypeText[index].text = heroInfo.m_PowerSkillTypeText;

                m_heroSkillTypeText[index].applyGradient = true;
                var powerSkillTypeColorData = heroInfo.m_PowerSkillTypeColar;
                // Same six-byte rule as in RefreshView. A bad row only skips this hero's gradient.
                if (powerSkillTypeColorData.Length != 6)
                {
                    ILog.WarnFormat("color error,heroId={0}", heroID);
                }
                else
                {
                    m_heroSkillTypeText[index].gradientTop = new Color(powerSkillTypeColorData[0]/255f,
                        powerSkillTypeColorData[1]/255f, powerSkillTypeColorData[2]/255f);
                    m_heroSkillTypeText[index].gradientBottom = new Color(powerSkillTypeColorData[3]/255f,
                        powerSkillTypeColorData[4]/255f, powerSkillTypeColorData[5]/255f);
                }

                m_heroSkillType[index].alpha = m_heroPic2[index].alpha;
            }

            // Stars come from the hero's stage, and heroes missing from m_heroInfos count as stage
            // 1. Stage 3 gives "battleUI_star_2".
            int heroStar = 1;
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroID))
            {
                heroStar = UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroStage;
            }
            m_heroStar[index].spriteName = "battleUI_star_" + (heroStar - 1);
            m_heroButton[index].GetComponent<UIProgressBar>().value = 0f;

            // Bars start empty; the RefreshHeroMp call at the end fills them.
            m_heroQuality[index].fillAmount = 0f;
            m_heroHpBar[index].value = 0f;

            // Turns back on each widget that HeroDeath may have hidden in this slot, calling
            // SetActive only when needed.
            bool isShow = false;
            if (m_heroPic[index].gameObject.activeSelf == isShow)
            {
                m_heroPic[index].gameObject.SetActive(!isShow);
            }
            if (m_heroQuality[index].gameObject.activeSelf == isShow)
            {
                m_heroQuality[index].gameObject.SetActive(!isShow);
            }
            if (m_heroHpBar[index].gameObject.activeSelf == isShow)
            {
                m_heroHpBar[index].gameObject.SetActive(!isShow);
            }
            if (m_heroSkillType[index].gameObject.activeSelf == isShow)
            {
                m_heroSkillType[index].gameObject.SetActive(!isShow);
            }
            if (m_heroSkillTypeText[index].gameObject.activeSelf == isShow)
            {
                m_heroSkillTypeText[index].gameObject.SetActive(!isShow);
            }
            if (m_heroMPCharge[index].gameObject.activeSelf == isShow)
            {
                m_heroMPCharge[index].gameObject.SetActive(!isShow);
            }
            // RoleStates is told its new button and effect anchor, and it runs only while MP is
            // below maximum.
            var roleState = playerAI.GetComponent<RoleStates>();
            roleState.m_UIButton = m_heroButton[index];
            roleState.enabled = hp.curMP < hp.m_Mp;
            roleState.m_effPos = m_effPos[index].transform;

            //checkSkillBtn state
            CheckSkillBtnState(roleState.m_UIButton);

            // Old effects are dropped and the MP timer is restarted at 0 for the reassigned hero.
            roleState.DistroyEffect();
            roleState.AddMPTimer(0);

            // A burst effect still playing moves with the button and draws in front of the
            // portrait.
            if (roleState.m_effect_1 != null)
            {
                roleState.m_effect_1.transform.position = roleState.m_UIButton.transform.position;
                roleState.m_effect_1.transform.parent = roleState.m_UIButton.transform;
                ChangeRenderQueue.SetGoBeforeTarget(roleState.m_effect_1, m_heroPic[index]);
            }

            // A glow is already parented to this slot's button, so it is handed to whichever hero
            // now holds the slot.
            int effectCount = m_SkillEffect.Count;
            for (int k = 0; k < effectCount; ++k)
            {
                if (m_SkillEffect[k] != null && m_SkillEffect[k].transform.parent == roleState.m_UIButton.transform)
                {
                    roleState.m_effect_2 = m_SkillEffect[k];
                }
            }
            if (roleState.m_effect_2 != null)
            {
                roleState.m_effect_2.transform.position = roleState.m_UIButton.transform.position;
                roleState.m_effect_2.transform.parent = roleState.m_UIButton.transform;
                ChangeRenderQueue.SetGoBeforeTarget(roleState.m_effect_2, m_heroPic[index]);
            }
            ++index;
        }

        // Slots past the last living hero are hidden along with their person markers.
        for (int i = index; i < m_heroButton.Length; ++i)
        {
            m_heroButton[i].SetActive(false);
            m_heroPerson[i].enabled = false;
        }
        // Fills the new slots' bars at once instead of waiting for the next Update.
        RefreshHeroMp();
    }

    /// <summary>
    /// Hides the red resistance overlays and the notice, and stops the countdown.
    /// </summary>
    private void resetSpecStateRes()
    {
        if (null != m_UIInfo.m_Sprite_FloatResRed)
        {
            m_UIInfo.m_Sprite_FloatResRed.gameObject.SetActive(false);
        }
        if (null != m_UIInfo.m_Sprite_KickOffResRed)
        {
            m_UIInfo.m_Sprite_KickOffResRed.gameObject.SetActive(false);
        }
        if (null != m_UIInfo.m_Sprite_BitOffResRed)
        {
            m_UIInfo.m_Sprite_BitOffResRed.gameObject.SetActive(false);
        }
        if (null != m_UIInfo.m_GameObject_ResistanceNotice)
        {
            m_UIInfo.m_GameObject_ResistanceNotice.gameObject.SetActive(false);
        }

        m_nSpecStateResDur = 0;
    }

    /// <summary>
    /// Lights the red overlay only when the base resistance icon is active, shows the notice with
    /// text for the state, and starts a 4000 ms countdown.
    /// </summary>
    public void showSpecStateRes(StateLogic.Enum_Special stateid)
    {
        GameObject targetResTip = null;
        string id = string.Empty;
        switch (stateid)
        {
            case StateLogic.Enum_Special.flight:
                if (null != m_UIInfo.m_Sprite_FloatResRed &&
                    null != m_UIInfo.m_Sprite_FloatRes &&
                    m_UIInfo.m_Sprite_FloatRes.gameObject.activeSelf)
                {
                    targetResTip = m_UIInfo.m_Sprite_FloatResRed.gameObject;
                }
                id = "BattleFloatResTip";
                break;
            case StateLogic.Enum_Special.down:
                if (null != m_UIInfo.m_Sprite_KickOffResRed &&
                    null != m_UIInfo.m_Sprite_KickOffRes &&
                    m_UIInfo.m_Sprite_KickOffRes.gameObject.activeSelf)
                {
                    targetResTip = m_UIInfo.m_Sprite_KickOffResRed.gameObject;
                }
                id = "BattleKickOffResTip";
                break;
            case StateLogic.Enum_Special.crane:
                if (null != m_UIInfo.m_Sprite_BitOffResRed &&
                    null != m_UIInfo.m_Sprite_BitOffRes &&
                    m_UIInfo.m_Sprite_BitOffRes.gameObject.activeSelf)
                {
                    targetResTip = m_UIInfo.m_Sprite_BitOffResRed.gameObject;
                }
                id = "BattleBitOffRestip";
                break;
        }
        // With no overlay found, the notice text is still shown.
        if (null != targetResTip)
        {
            targetResTip.SetActive(true);
        }
        if (null != m_UIInfo.m_GameObject_ResistanceNotice)
        {
            m_UIInfo.m_GameObject_ResistanceNotice.gameObject.SetActive(true);
        }
        if (null != m_UIInfo.m_Label_ResNotice)
        {
            var noticeData = CData_AttributeName.GetInstance().GetValue_ByIndex(id);
            m_UIInfo.m_Label_ResNotice.text = noticeData.m_Name;
        }
        m_nSpecStateResDur = 4000;
    }

    /// <summary>
    /// dt in seconds is turned into whole milliseconds, e.g. 0.016 removes 16 from 4000, so about
    /// 250 such frames clear the notice.
    /// </summary>
    private void updateSpecStateRes(float dt)
    {
        if (m_nSpecStateResDur <= 0)
        {
            return;
        }
        m_nSpecStateResDur -= (int)(1000 * dt);
        if (m_nSpecStateResDur <= 0)
        {
            resetSpecStateRes();
        }
    }

    /// <summary>
    /// Full reset for a new battle, in dependency order. Saved settings and the gun list come
    /// first, InitData links m_BetterMain, and hero slots, speed, auto, bench and head banners
    /// follow, since several of them use m_BetterMain.
    /// </summary>
    public override void RefreshView()
    {
        ////自动战斗与加速信息初始化
        InitAutoAnSpeed();
        // The pause button starts enabled; ButtonPauseEnable can turn it off later.
        ButtonPauseEnable(true);

        //初始化配置数据
        InitGunSkill();
        // Must come before setGameSpeedIdx and setAutoFight below, which write into m_BetterMain.
        InitData();
        m_UIInfo.m_Label_MasterName.text = UnitySystemConf.SystemData.m_strName;
        m_UIInfo.m_Label_MasterRank.text = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv).m_LordName;

        List<SystemGlobal.stBattleHero> battleHero = SystemGlobal.GetInstance().m_BattleHero;
        // Battle heroes minus bench heroes gives the starting team. The first m_heroNum entries of
        // the list are treated as on the field, so slot i maps to player index i.
        m_heroNum = battleHero.Count - SystemGlobal.s_PvpBenchHeros.Count;
        m_heroIndex.Clear();
        resetSpecStateRes();
        int i;
        // At most five heroes get buttons; any beyond that are left out.
        for (i = 0; i < m_heroNum; ++i)
        {
            if (i >= m_heroButton.Length)
            {
                break;
            }
            var heroId = battleHero[i].nHeroId;
            // Here slot and player index match, unlike the packing in resetHeroButtons.
            m_heroIndex.Add(m_heroButton[i], i);
            m_heroButton[i].SetActive(true);
            m_heroPerson[i].enabled = true;
            // The L-buff marker follows CTools.IsHasLBuff for each hero.
            m_heroLBuff[i].gameObject.SetActive(CTools.Instance().IsHasLBuff(heroId));
            UIEventListener.Get(m_heroButton[i]).onClick = OnSkillBtnClick;
            var uiBtn = m_heroButton[i].GetComponent<UIButton>();
            var heroInfo = CData_Hero.GetInstance().GetValue_ByID(heroId);
            bool isLead = heroId == Data_HeroProperty.MainHeroID;
            m_heroLeader[i].gameObject.SetActive(isLead);

            // Only the main hero's button carries the summon head, and its sprite is the current
            // pet's head picture.
            if (isLead)
            {
                var iconBG = m_UIInfo.m_SummonHeadPicBG;
                var tran = iconBG.transform;
                tran.parent = m_heroButton[i].transform;
                tran.localPosition = new Vector3(-100, 20, 0);

                var petId = StaticMethod.GetCurPetID();
                var petInfo = LeadSummon.Instance().Pet((int) petId);
                m_UIInfo.m_SummonHeadPic.spriteName = petInfo.m_PetHeadPic;
            }
            string headPicSpriteName = m_heroPic[i].spriteName = heroInfo.m_HeadPic;
            m_heroPic2[i].spriteName = headPicSpriteName;
            uiBtn.normalSprite = headPicSpriteName;
            uiBtn.hoverSprite = headPicSpriteName;
            uiBtn.disabledSprite = headPicSpriteName;
            uiBtn.pressedSprite = headPicSpriteName;
            m_heroButton[i].collider.enabled = false;
            int quality = 1;
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
            {
                quality = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroQuality;
            }
            var spriteName = StaticMethod.QualityRimName(quality);
            m_heroQuality[i].spriteName = spriteName;
            m_heroQuality2[i].spriteName = spriteName;

            {
                m_heroSkillType[i].spriteName = heroInfo.m_PowerSkillTypePic;
                m_heroSkillTypeText[i].text = heroInfo.m_PowerSkillTypeText;

                m_heroSkillTypeText[i].applyGradient = true;
                var powerSkillTypeColorData = heroInfo.m_PowerSkillTypeColar;
                // A gradient needs exactly six bytes (top RGB, then bottom RGB). Each byte is
                // divided by 255, so 255 → 1.0. A bad row only skips this hero's gradient.
                if (powerSkillTypeColorData.Length != 6)
                {
                    ILog.WarnFormat("color error,heroId={0}", heroId);
                }
                else
                {
                    m_heroSkillTypeText[i].gradientTop = new Color(powerSkillTypeColorData[0]/255f,
                        powerSkillTypeColorData[1]/255f, powerSkillTypeColorData[2]/255f);
                    m_heroSkillTypeText[i].gradientBottom = new Color(powerSkillTypeColorData[3]/255f,
                        powerSkillTypeColorData[4]/255f, powerSkillTypeColorData[5]/255f);
                }

                m_heroSkillType[i].alpha = m_heroPic2[i].alpha;
            }
            // Clears low-quality ready icons left from the last battle.
            if(m_SkillReadyLQ[i].gameObject.activeSelf == true)
            {
                m_SkillReadyLQ[i].gameObject.SetActive(false);
            }

            int heroStar = 1;
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
            {
                heroStar = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroStage;
            }
            m_heroStar[i].spriteName = "battleUI_star_" + (heroStar - 1);
            m_heroButton[i].GetComponent<UIProgressBar>().value = 0f;
            m_heroQuality[i].fillAmount = 0f;
            m_heroHpBar[i].value = 0f;

            bool isShow = false;
            if (m_heroPic[i].gameObject.activeSelf == isShow)
            {
                m_heroPic[i].gameObject.SetActive(!isShow);
            }
            if (m_heroQuality[i].gameObject.activeSelf == isShow)
            {
                m_heroQuality[i].gameObject.SetActive(!isShow);
            }
            if (m_heroHpBar[i].gameObject.activeSelf == isShow)
            {
                m_heroHpBar[i].gameObject.SetActive(!isShow);
            }
            if (m_heroSkillType[i].gameObject.activeSelf == isShow)
            {
                m_heroSkillType[i].gameObject.SetActive(!isShow);
            }
            if (m_heroSkillTypeText[i].gameObject.activeSelf == isShow)
            {
                m_heroSkillTypeText[i].gameObject.SetActive(!isShow);
            }
            if (m_heroMPCharge[i].gameObject.activeSelf == isShow)
            {
                m_heroMPCharge[i].gameObject.SetActive(!isShow);
            }
        }

        // Unused slots are hidden and their L-buff markers cleared.
        for (; i < m_heroButton.Length; ++i)
        {
            m_heroButton[i].SetActive(false);
            m_heroPerson[i].enabled = false;
            m_heroLBuff[i].gameObject.SetActive(false);
        }

        //相关战斗方式的界面信息
        ShowPassInfo();
        // HeroSkillButton is initialized only after the slots are set up.
        m_HeroSkillButton.Initialization();

        // The gun-ready effect starts hidden until rage fills again.
        HideMingQiangEffect();
        int speedClicki = s_GameSpeedIdx;
        bool isPvp = SystemGlobal.s_BattleType == BattleType.BaType_PVP;
        bool isVortexTrial = (26 == Mgr.Prop.WorldMap.Config.m_EctypeDifficulty);
        // PvP hides the pause button. At difficulty 18 (isHunt) the button stays visible but its
        // collider is off, so it cannot be pressed.
        bool isHunt = (18 == Mgr.Prop.WorldMap.Config.m_EctypeDifficulty);
        if (null != m_UIInfo.m_Button_pause)
        {
            m_UIInfo.m_Button_pause.SetActive(!isPvp);
            var pauseBtnCollider = m_UIInfo.m_Button_pause.GetComponent<Collider>();
            if (null != pauseBtnCollider)
            {
                pauseBtnCollider.enabled = !isHunt;
            }
        }
        // The drop-box counter is hidden in PvP and at difficulty 26 and shown in every other
        // battle.
        if (m_UIInfo.m_GameObject_BaoXiangDrop.activeSelf == isPvp || isVortexTrial)
        {
            m_UIInfo.m_GameObject_BaoXiangDrop.SetActive(!isPvp && !isVortexTrial);
        }
        if (isPvp)
        {
            speedClicki = s_GameSpeedPvPIdx;
        }
        // Shows only the button of the mode's speed.
        for (i = 0; i < m_SpeedBtns.Length; i++)
        {
            bool isShow = (i == speedClicki);
            m_SpeedBtns[i].SetActive(isShow);
        }

        // The base time scale returns to 1, for example after a bench pick set it to 0, and the
        // chosen speed then goes to BetterMain.
        Time.timeScale = 1f;
        setGameSpeedIdx(speedClicki);
        m_AutoBtns = new[]
        {
            m_UIInfo.m_Button_Auto,
            m_UIInfo.m_Button_Manual
        };
        // suo1 locks auto below level 3 and in PvP; suo2 is always hidden.
        if (m_UIInfo.m_Background_suo2 != null)
        {
            m_UIInfo.m_Background_suo2.gameObject.SetActive(false);
        }
        if (m_UIInfo.m_Background_suo1 != null)
        {
            m_UIInfo.m_Background_suo1.gameObject.SetActive(UnitySystemConf.SystemData.m_ucLevel < SINGLEMOD_AUTO_LEVEL_THRESHOLD || isPvp);
        }
        // PvP is always automatic at the highest speed the player has unlocked; other modes
        // restore the saved choice.
        if (isPvp)
        {
            setAutoFight(true);
            switch2MaxGameSpeed();
        }
        else
        {
            setAutoFight(s_IsAuto);
        }

        // Snaps both HUD bands off screen; StartNextPass slides them in for the first wave.
        InitTopLowerUI();

        EctypeCondition.initView(m_UIInfo);

        fTotorialEndTime = 0f;

        m_UIInfo.m_SummonHeadPicBG.gameObject.SetActive(StaticMethod.GetCurPetID() != 0);

        setCollectedDropitem(0);
        Clear();

        // Bench state is cleared and pooled icons deactivated before any list is rebuilt.
        m_TotalBenchHeros.Clear();
        m_nBenchReqCatchn = 0;
        for (int da = m_uiBenchCreated.Count, da_0 = 0; da_0 < da; da_0++)
        {
            if (null != m_uiBenchCreated[da_0])
            {
                m_uiBenchCreated[da_0].SetActive(false);
            }
        }
        showBenchHeroPanel(false);
        // Multi-hero modes list the bench and fill both backup counters; the enemy count comes
        // from CPVPEnter's second-team list.
        if (SystemGlobal.isMorePVP() || SystemGlobal.isMorePVE())
        {
            initBenchHeroList();
            m_nBenchCountMy = SystemGlobal.s_PvpBenchHeros.Count;
            freshBenchCount(m_nBenchCountMy, UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam);
            m_nBenchCountEnemy = CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Count;
            freshBenchCount(m_nBenchCountEnemy, UnitySystemConf.BaseUnitAIBase.TeamType.EmenyTeam);
        }

        if (m_UIInfo.m_GameObject_BackupHeroNum != null)
        {
            m_UIInfo.m_GameObject_BackupHeroNum.SetActive(false);
        }

        // The reward grade restarts at D.
        InitDarkHuntingReward();
        // The pass label starts invisible; ShowPassChange's tweens reveal it.
        m_UIInfo.m_Label_EctypePass.alpha = 0f;

        // The parents of the backup show templates are the anchors from InitMorePVPHead, hidden
        // until a banner is cloned from them.
        GameObject tmHide = m_UIInfo.m_GameObject_BackupHeroShow.transform.parent.gameObject;
        if (tmHide.activeSelf)
        {
            tmHide.SetActive(false);
        }
        GameObject tmHideEnemy = m_UIInfo.m_GameObject_BackupHeroShowEnemy.transform.parent.gameObject;
        if (tmHideEnemy.activeSelf)
        {
            tmHideEnemy.SetActive(false);
        }
        if (m_UIInfo.m_GameObject_BackupHeroList.activeSelf)
        {
            m_UIInfo.m_GameObject_BackupHeroList.SetActive(false);
        }

        // The PvP timer label is shown only in PvP.
        if (m_UIInfo.m_GameObject_PVPTime.activeSelf != isPvp)
        {
            m_UIInfo.m_GameObject_PVPTime.SetActive(isPvp);
        }
        InitMorePvpHeadUI();
        // Arms the once-per-battle tip again; config text writes "/n" for a line break, which is
        // replaced with a real newline here.
        m_bHasShowedBatiTip = false;
        m_fBatiTipKeepTm = -0f;
        if (null != m_UIInfo.m_Label_BatiTipTextInfo)
        {
            m_UIInfo.m_Label_BatiTipTextInfo.text =
                DataHelper.GetValue_ByIndex_AttributeName("BattleBatiTip").m_Name.Replace("/n", "\n");
        }
        if (null != m_UIInfo.m_GameObject_BatiTip)
        {
            m_UIInfo.m_GameObject_BatiTip.SetActive(false);
        }
        // Shifts the pause button at difficulty 26 and restores it elsewhere.
        vortexUIPos(26 == Mgr.Prop.WorldMap.Config.m_EctypeDifficulty);
        if (null != m_UIInfo.m_BeatgameStart)
        {
            m_UIInfo.m_BeatgameStart.SetActive(false);
        }
    }


    //! 挪动养成界面的图标，因为兵法界面占用了黄金位置及大小空间.
    private void vortexUIPos(bool isVotex)
    {
        // The flag records whether the 80-unit shift is in effect, so the button only moves when
        // the layout changes.
        if (null != m_UIInfo.m_Button_pause)
        {
            if (isVotex && !s_bVortexUIFlag)
            {
                Vector3 oriPausePos = m_UIInfo.m_Button_pause.transform.localPosition;
                oriPausePos.y -= 80f;
                m_UIInfo.m_Button_pause.transform.localPosition = oriPausePos;
            }

            if (!isVotex && s_bVortexUIFlag)
            {
                Vector3 oriPausePos = m_UIInfo.m_Button_pause.transform.localPosition;
                oriPausePos.y += 80f;
                m_UIInfo.m_Button_pause.transform.localPosition = oriPausePos;
            }
        }
        s_bVortexUIFlag = isVotex;
    }


    /// <summary>
    /// Destroys every backup roster head on both sides and empties their maps.
    /// </summary>
    private void CleadMorePvpHeadUI()
    {
        foreach (KeyValuePair<int, GameObject> kv in m_MorePvpMyHead)
        {
            Object.Destroy(kv.Value);
        }
        m_MorePvpMyHead.Clear();
        foreach (KeyValuePair<int, GameObject> kv in m_MorePvpEnemyHead)
        {
            Object.Destroy(kv.Value);
        }
        m_MorePvpEnemyHead.Clear();
    }

    /// <summary>
    /// In multi-hero modes, builds the two backup rosters by cloning hidden templates. The player's
    /// heads run rightward at +50 per hero and the enemy's leftward at -50.
    /// </summary>
    private void InitMorePvpHeadUI()
    {
        bool isShow = SystemGlobal.isMorePVP() || SystemGlobal.isMorePVE();
        if (m_UIInfo.m_GameObject_BackupHeroNum.activeSelf != isShow)
        {
            m_UIInfo.m_GameObject_BackupHeroNum.SetActive(isShow);
        }
        List<int> enemyTeam2 = CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy;
        if (!isShow)
        {
            return;
        }

        if (m_UIInfo.m_GameObject_BackupHeroNum != null)
        {
            m_UIInfo.m_GameObject_BackupHeroNum.SetActive(true);
        }

        // show my team
        Transform showMy = (Transform)m_UIInfo.m_GameObject_BackupHeroHeadMy.transform;
        Transform showEnemy = (Transform)m_UIInfo.m_GameObject_BackupHeroHeadTarget.transform;
        // The head component is added to both templates only the first time; each template is then
        // hidden and serves only as a clone source.
        MorePVPHeroHeadUI boxScrp = showMy.GetComponent<MorePVPHeroHeadUI>();
        if (!boxScrp)
        {
            boxScrp = showMy.gameObject.AddComponent<MorePVPHeroHeadUI>();
            boxScrp.m_heroHead = (UISprite)m_UIInfo.m_Hero_HeadIconMy;
            boxScrp.m_heroQuality = (UISprite)m_UIInfo.m_Sprite_BackupHeroHeadQualityMy;
            showMy.gameObject.SetActive(false);

            boxScrp = showEnemy.gameObject.AddComponent<MorePVPHeroHeadUI>();
            boxScrp.m_heroHead = (UISprite)m_UIInfo.m_Hero_HeadIconTarget;
            boxScrp.m_heroQuality = (UISprite)m_UIInfo.m_Sprite_BackupHeroHeadQualityTarget;
            showEnemy.gameObject.SetActive(false);
        }

        // Both titles append the same team suffix to the trimmed owner name.
        string teamName = string.Empty;
        CData_AttributeName_Element temAttr = CData_AttributeName.GetInstance().GetValue_ByIndex("PvPMoreHeroTargetName");
        teamName = temAttr.m_Name;
        string myName = CTools.Instance().GetStrTextTrim(UnitySystemConf.SystemData.m_strName);
        m_UIInfo.m_Label_BackupHeroMyName.text = myName + teamName;
        List<int> teamHeroIDMy = CPVPEnter.Instance().m_listMoreHeroSecondTeam;
        // Every id here must be in m_heroInfos, because the indexer reads it without a check; ids
        // must also be unique, as Dictionary.Add throws on a repeat.
        for (int i = 0; i < teamHeroIDMy.Count; ++i)
        {
            GameObject showHead = UnityEngine.Object.Instantiate(showMy.gameObject) as GameObject;

            showHead.SetActive(true);
            showHead.transform.parent = m_UIInfo.m_GameObject_BackupHeroNum.transform;
            // Example: the third head (i = 2) sits 100 units right of the template.
            showHead.transform.localPosition = showMy.localPosition + new Vector3(50*i, 0, 0);
            showHead.transform.localScale = showMy.localScale;
            boxScrp = showHead.GetComponent<MorePVPHeroHeadUI>();
            CData_Hero_Element cfgHero = CData_Hero.GetInstance().GetValue_ByID(teamHeroIDMy[i]);
            boxScrp.m_heroHead.spriteName = cfgHero.m_HeadPic;
            boxScrp.m_heroQuality.spriteName =
                StaticMethod.QualityRimName( UnitySystemConf.SystemData.m_heroInfos[teamHeroIDMy[i]].m_heroQuality);
            m_MorePvpMyHead.Add(teamHeroIDMy[i], showHead);
        }

        //! sprEnemyHeadIcons
        PoolHeroDataDB enemyInfo = CPVPEnter.Instance().m_CompetitorInfo_MoreHero;
        string enemyName = CTools.Instance().GetStrTextTrim(enemyInfo.m_szSrcName);
        m_UIInfo.m_Label_BackupHeroTargetName.text = enemyName + teamName;
        // Enemy head sprites and atlases come from the enemy team config, and quality falls back
        // to 0 when the competitor data has no entry.
        for (int i = 0; i < enemyTeam2.Count; ++i)
        {
            GameObject showHead = UnityEngine.Object.Instantiate(showEnemy.gameObject) as GameObject;

            showHead.SetActive(true);
            showHead.transform.parent = m_UIInfo.m_GameObject_BackupHeroNum.transform;
            showHead.transform.localPosition = showEnemy.localPosition + new Vector3(-50*i, 0, 0);
            showHead.transform.localScale = showEnemy.localScale;
            boxScrp = showHead.GetComponent<MorePVPHeroHeadUI>();
            string headIconImg = StaticMethod.getEnemyTeamCfgHeadSpr(enemyTeam2[i]);
            boxScrp.m_heroHead.spriteName = headIconImg;
            boxScrp.m_heroHead.atlas = StaticMethod.GetHeadAtlas(headIconImg);
            int heroQuality = 0;
            if (enemyInfo.m_heroInfos.ContainsKey(enemyTeam2[i]))
            {
                heroQuality = enemyInfo.m_heroInfos[enemyTeam2[i]].m_heroQuality;
            }
            boxScrp.m_heroQuality.spriteName = StaticMethod.QualityRimName((int)heroQuality);
            m_MorePvpEnemyHead.Add(enemyTeam2[i], showHead);
        }

        // The "next" arrow shows while the enemy has backups; RemoveMovePvpHeadUIEnemy hides it
        // when none remain.
        if (enemyTeam2.Count != 0 && !m_UIInfo.m_Sprite_BackupHeroNext.gameObject.activeSelf)
        {
            m_UIInfo.m_Sprite_BackupHeroNext.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the head of a hero who entered battle and closes the gap. Visible heads are re-placed
    /// in map order from the template, so heads A, B, C at 0, 50, 100 become A at 0 and C at 50
    /// once B is removed.
    /// </summary>
    public void RemoveMovePvpHeadUIMy(int heroId)
    {
        int childCount = 0;
        foreach (KeyValuePair<int, GameObject> kv in m_MorePvpMyHead)
        {
            if (!kv.Value.activeSelf)
            {
                continue;
            }
            // Hidden heads are skipped first, so a head removed earlier takes no position.
            if (kv.Key == heroId)
            {
                kv.Value.SetActive(false);
            }
            else
            {
                kv.Value.transform.localPosition =
                    m_UIInfo.m_GameObject_BackupHeroHeadMy.transform.localPosition +
                    new Vector3(50*childCount, 0, 0);
                childCount++;
            }
        }
    }

    /// <summary>
    /// Mirror of RemoveMovePvpHeadUIMy with leftward spacing; it also hides the next arrow once no
    /// enemy head is visible.
    /// </summary>
    public void RemoveMovePvpHeadUIEnemy(int heroId)
    {
        int childCount = 0;
        foreach (KeyValuePair<int, GameObject> kv in m_MorePvpEnemyHead)
        {
            if (!kv.Value.activeSelf)
            {
                continue;
            }
            if (kv.Key == heroId)
            {
                kv.Value.SetActive(false);
            }
            else
            {
                kv.Value.transform.localPosition =
                    m_UIInfo.m_GameObject_BackupHeroHeadTarget.transform.localPosition +
                    new Vector3(-50*childCount, 0, 0);
                childCount++;
            }
        }
        if (0 == childCount && m_UIInfo.m_Sprite_BackupHeroNext.gameObject.activeSelf)
        {
            m_UIInfo.m_Sprite_BackupHeroNext.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Fills the backup title from a template that splits into two pieces around "%s" markers, with
    /// empty pieces dropped. "%sP%sQ" gives position name + P + hero name + Q; a missing row leaves
    /// the old title.
    /// </summary>
    public void RefreshMorePvpBackUpTitle(int deadHeroId)
    {
        CData_Hero_Element curHero = CData_Hero.GetInstance().GetValue_ByID(deadHeroId);
        CData_AttributeName_Element HeroTitleDesc = CData_AttributeName.GetInstance().GetValue_ByIndex("BattleBackupHeroListTitle");
        CData_AttributeName_Element HeroPos = CData_AttributeName.GetInstance().GetValue_ByIndex("BattlePos" + curHero.m_Pose);
        if (HeroTitleDesc.GetError() || HeroPos.GetError())
        {
            return;
        }
        string[] tilteContent = HeroTitleDesc.m_Name.Split(new string[] {"%s"}, StringSplitOptions.RemoveEmptyEntries);
        m_UIInfo.m_Label_backupTitleText.text = HeroPos.m_Name + tilteContent[0] + curHero.m_Name + tilteContent[1];
    }

    /// <summary>
    /// Inserts an anchor object between the banner template and its parent and puts MorePvpHeadUI
    /// on it. CreateMorePvpHead clones that anchor, so each clone has its own component.
    /// </summary>
    private void InitMorePVPHead()
    {
        var uiBoxScrp = m_UIInfo.m_GameObject_BackupHeroShow.GetComponent<MorePvpHeadUI>();
        if (uiBoxScrp)
        {
            return;
        }
        // The anchor has scale one at the origin, so the template keeps its place on screen.
        var orginHeadPos = new GameObject();
        orginHeadPos.transform.parent = m_UIInfo.m_GameObject_BackupHeroShow.transform.parent;
        orginHeadPos.transform.localScale = Vector3.one;
        orginHeadPos.transform.localPosition = Vector3.zero;
        m_UIInfo.m_GameObject_BackupHeroShow.transform.parent = orginHeadPos.transform;

        uiBoxScrp = orginHeadPos.AddComponent<MorePvpHeadUI>();
        uiBoxScrp.m_Label_BackupHeroTitleText = m_UIInfo.m_Label_BackupHeroTitleText;
        uiBoxScrp.m_Sprite_FightShowHeroHead = m_UIInfo.m_Sprite_FightShowHeroHead;
        uiBoxScrp.m_Label_BackupHeroName = m_UIInfo.m_Label_BackupHeroName;
        uiBoxScrp.m_Sprite_FightShowBG = m_UIInfo.m_Sprite_FightShowBG;
    }

    /// <summary>
    /// Enemy-side twin of InitMorePVPHead, wired to the enemy banner widgets.
    /// </summary>
    private void InitMorePVPHeadEnemy()
    {
        var uiBoxScrp = m_UIInfo.m_GameObject_BackupHeroShowEnemy.GetComponent<MorePvpHeadUI>();
        if (uiBoxScrp)
        {
            return;
        }
        var orginHeadPos = new GameObject();
        orginHeadPos.transform.parent = m_UIInfo.m_GameObject_BackupHeroShowEnemy.transform.parent;
        orginHeadPos.transform.localScale = Vector3.one;
        orginHeadPos.transform.localPosition = Vector3.zero;
        m_UIInfo.m_GameObject_BackupHeroShowEnemy.transform.parent = orginHeadPos.transform;

        uiBoxScrp = orginHeadPos.AddComponent<MorePvpHeadUI>();
        uiBoxScrp.m_Label_BackupHeroTitleText = m_UIInfo.m_Label_BackupHeroTitleTextEnemy;
        uiBoxScrp.m_Sprite_FightShowHeroHead = m_UIInfo.m_Sprite_FightShowHeroHeadEnemy;
        uiBoxScrp.m_Label_BackupHeroName = m_UIInfo.m_Label_BackupHeroNameEnemy;
        uiBoxScrp.m_Sprite_FightShowBG = m_UIInfo.m_Sprite_FightShowBGEnemy;
    }

    /// <summary>
    /// Destroys the player's live banners and resets the count. The slots keep destroyed
    /// references, which Unity's null check then treats as empty.
    /// </summary>
    private void ClearMorePvpHead()
    {
        for (int i = 0; i < m_MorePVPHead.Length; ++i)
        {
            if (null != m_MorePVPHead[i])
            {
                Object.Destroy(m_MorePVPHead[i]);
            }
        }
        m_curMorePvpHeadCount = 0;
    }

    private void ClearMorePvpHeadEnemy()
    {
        for (int i = 0; i < m_MorePVPHeadEnemy.Length; ++i)
        {
            if (null != m_MorePVPHeadEnemy[i])
            {
                Object.Destroy(m_MorePVPHeadEnemy[i]);
            }
        }
        m_curMorePvpHeadCountEnemy = 0;
    }

    /// <summary>
    /// Adds an enemy kill banner in the first free of three slots; at three live banners the call
    /// is ignored.
    /// </summary>
    public void CreateMorePvpHeadEnemy(int heroId, string name)
    {
        if (m_curMorePvpHeadCountEnemy >= m_MorePVPHeadEnemy.Length)
        {
            return;
        }

        // Unity's overloaded null check also matches destroyed banners, so their slots are reused.
        int insertPos = 0;
        for (int i = 0; i < m_MorePVPHeadEnemy.Length; ++i)
        {
            if (null == m_MorePVPHeadEnemy[i])
            {
                insertPos = i;
                break;
            }
        }

        // The template's parent is the anchor carrying MorePvpHeadUI.
        GameObject preObj = m_UIInfo.m_GameObject_BackupHeroShowEnemy.transform.parent.gameObject;
        var headBox = CreateMorePvpHead(preObj, heroId, insertPos, name);
        m_MorePVPHeadEnemy[insertPos] = headBox;
        // Only a created banner is counted; DestroyObj lowers the count once its fade ends.
        if (null != headBox)
        {
            m_curMorePvpHeadCountEnemy++;
        }
    }

    /// <summary>
    /// Player-side twin of CreateMorePvpHeadEnemy, using the player's slots and count.
    /// </summary>
    public void CreateMorePvpHead(int heroId, string name)
    {
        if (m_curMorePvpHeadCount >= m_MorePVPHead.Length)
        {
            return;
        }

        int insertPos = 0;
        for (int i = 0; i < m_MorePVPHead.Length; ++i)
        {
            if (null == m_MorePVPHead[i])
            {
                insertPos = i;
                break;
            }
        }

        GameObject preObj = m_UIInfo.m_GameObject_BackupHeroShow.transform.parent.gameObject;
        var headBox = CreateMorePvpHead(preObj, heroId, insertPos, name);
        m_MorePVPHead[insertPos] = headBox;
        if (null != headBox)
        {
            m_curMorePvpHeadCount++;
        }
    }

    /// <summary>
    /// Clones the anchor under the panel root at y = -slot × 74, so slot 2 sits at -148. It sets
    /// the head and name and starts the show-wait-fade cycle; a null anchor returns null.
    /// </summary>
    private GameObject CreateMorePvpHead(GameObject preObj, int heroId, int posIndex, string name)
    {
        if (null == preObj)
        {
            return null;
        }


        var honorPos = (GameObject) UnityEngine.Object.Instantiate(preObj);
        honorPos.SetActive(true);
        honorPos.transform.parent = m_UIInfo.transform;
        honorPos.transform.localScale = Vector3.one;
        honorPos.transform.localPosition = new Vector3(0, -posIndex*_morePvpHeadOff, 0);

        var uiBoxScrp = honorPos.GetComponent<MorePvpHeadUI>();
        // The head sprite name is built from the hero id, e.g. 12 gives "battlehead_12".
        uiBoxScrp.m_Sprite_FightShowHeroHead.spriteName = "battlehead_" + heroId;
        uiBoxScrp.m_Label_BackupHeroName.text = name;
        uiBoxScrp.InitPlayAnim();

        return honorPos;
    }

    /// <summary>
    /// Hides all grade icons and shows only the D icon at index 0.
    /// </summary>
    public void InitDarkHuntingReward()
    {
        for (int i = 0; i < m_rewardIcon.Length; ++i)
        {
            m_rewardIcon[i].SetActive(false);
        }

        m_preRewardIcon = 0;
        m_rewardIcon[0].SetActive(true);
    }

    /// <summary>
    /// Counts the enemy markers to light and refreshes the pass label, timer, enemy bar and boss
    /// panel for the current wave.
    /// </summary>
    private void ShowPassInfo()
    {
        //流程显示
        int[] passCfg = Mgr.Prop.WorldMap.Config.m_MonsterCfg;
        // Only the first wave's entry is read; its six monster id fields count one marker each
        // when nonzero.
        for (int i = 0; i < passCfg.Length; i++)
        {
            if (i == 0)
            {
                m_enemyNum = 0;
                var data = CData_EctypeMonster.GetInstance().GetValue_ByIndex(passCfg[i]);
                if (data.m_MonsterID1 != 0)
                {
                    m_enemyNum++;
                }
                if (data.m_MonsterID2 != 0)
                {
                    m_enemyNum++;
                }
                if (data.m_MonsterID3 != 0)
                {
                    m_enemyNum++;
                }
                if (data.m_MonsterID4 != 0)
                {
                    m_enemyNum++;
                }
                if (data.m_MonsterID5 != 0)
                {
                    m_enemyNum++;
                }
                if (data.m_MonsterID6 != 0)
                {
                    m_enemyNum++;
                }
            }
        }

        RefreshEctypePass();
        bool isTutorial = CLuaFightStoryLine.GetInstance().UpdateRun;
        // During a fight story the label text is not updated. Otherwise it reads current/total,
        // e.g. "2/5".
        if (!isTutorial)
        {
            m_UIInfo.m_Label_EctypePass.text = m_passCur + "/" + passCfg.Length;
        }
        ShowTime();
        // Lights the first m_enemyNum of the six markers and turns off the rest.
        for (int i = 0; i < m_enemyNum; i++)
        {
            if (m_enemyPerson[i])
            {
                m_enemyPerson[i].enabled = true;
            }
        }
        for (int i = m_enemyNum; i < m_enemyPerson.Length; i++)
        {
            if (m_enemyPerson[i])
            {
                m_enemyPerson[i].enabled = false;
            }
        }

        m_UIInfo.m_ProgressBar_EnemyHP.value = 1;

        // Sets up the boss panel for the wave in BetterMain.curreWave.
        InitBossHP();
    }

    /// <summary>
    /// The coroutine runs on the pass label's component, so Unity stops it if that label's
    /// GameObject is deactivated.
    /// </summary>
    private void ShowPassChangeOut()
    {
        m_UIInfo.m_Label_EctypePass.StartCoroutine(PassChangeOut());
    }

    /// <summary>
    /// Waits 3 seconds of scaled time after the intro ends, then plays the outro group.
    /// </summary>
    private IEnumerator PassChangeOut()
    {
        yield return new WaitForSeconds(3);
        ShowPassChange(1);
    }

    /// <summary>
    /// Plays the pass label's tweens in the given group and turns off tweens in other groups. Group
    /// 0 also finds its longest tween, counting delay plus duration, and chains the outro after it,
    /// e.g. 0.2 + 0.5 beats 0.4.
    /// </summary>
    private void ShowPassChange(int group)
    {
        UITweener[] tweens = m_UIInfo.m_Label_EctypePass.GetComponentsInChildren<UITweener>();
        float delay = 0;
        UITweener last = null;
        foreach (UITweener tween in tweens)
        {
            if (group == tween.tweenGroup)
            {
                // If a tween of the group is still running the call stops here, so a repeat call
                // does not restart the animation; tweens earlier in the list may already have been
                // reset.
                if (tween.enabled)
                {
                    return;
                }
                tween.ResetToBeginning();
                tween.PlayForward();
                if (group == 0)
                {
                    if (delay < tween.duration + tween.delay)
                    {
                        delay = tween.duration + tween.delay;
                        last = tween;
                    }
                }
            }
            else if (tween.enabled)
            {
                tween.enabled = false;
            }
        }
        if (last)
        {
            last.SetOnFinished(ShowPassChangeOut);
        }
    }

    /// <summary>
    /// The arguments are unused. The bar is the sum of living HP over the sum of maximum HP, with
    /// negative HP counted as 0: 80/100 and -5/200 give 80/300 ≈ 0.27.
    /// </summary>
    public void ShowPlayerBar(float curHp, int hurt)
    {
        float maxHp = 0, curHp4Display = 0;
        for (int i = 0; i < m_BetterMain.playerList.Count; i++)
        {
            var hp = m_BetterMain.playerList[i].GetComponent<HeroProperty>();
            maxHp += hp.maxHp;
            if (hp.curHP > 0)
            {
                curHp4Display += hp.curHP;
            }
        }
        m_UIInfo.m_ProgressBar_OwnerHP.value = curHp4Display/maxHp;
    }

    /// <summary>
    /// Same ratio over the current wave's enemy list, picked by m_passCur.
    /// </summary>
    public void ShowEnemyBar(float curHp, int hurt)
    {
        float maxHp = 0, curHp4Display = 0;
        var emenyList = m_BetterMain.emenyAllList[m_passCur - 1].emenyList;
        for (int i = 0; i < emenyList.Count; i++)
        {
            var hp = emenyList[i].GetComponent<HeroProperty>();
            maxHp += hp.maxHp;
            if (hp.curHP > 0)
            {
                curHp4Display += hp.curHP;
            }
        }
        m_UIInfo.m_ProgressBar_EnemyHP.value = curHp4Display/maxHp;
    }

    /// <summary>
    /// Advances to the next wave when one remains. It stops MP gain, disables the hero buttons and
    /// slides the HUD away before BetterMain.TheNextWave.
    /// </summary>
    public void ShowNextPass()
    {
        if (m_passCur < m_BetterMain.totleWave)
        {
            m_passCur++;
            m_BetterMain.GetComponent<StateController>().StopMPTimer();
            foreach (var button in m_heroButton)
            {
                button.collider.enabled = false;
            }
            TopViewExit();
            LowerViewExit();
            m_BetterMain.TheNextWave();
        }
    }

    /// <summary>
    /// Starts a wave: it plays the pass intro, refreshes the pass info, slides the HUD in, resets
    /// the timer, restarts MP gain, applies PassAddAtt and enables the buttons.
    /// </summary>
    public void StartNextPass()
    {
        // For the first wave the bands slide in before the intro, since InitTopLowerUI left them
        // off screen.
        if (m_passCur == 1)
        {
            TopViewEnter();
            LowerViewEnter();
        }
        ShowPassChange(0);

        // Past the configured waves only the intro plays; nothing is reset and the buttons stay as
        // they were.
        if (m_passCur > Mgr.Prop.WorldMap.Config.m_MonsterCfg.Length)
        {
            return;
        }
        ShowPassInfo();
        TopViewEnter();
        LowerViewEnter();
        var ectypeData = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
        // A missing config row or too few time limits falls back to 180 seconds with a warning.
        // Otherwise the wave's limit in milliseconds is divided by 1000.
        if (ectypeData.GetError() || ectypeData.m_TimeLimit.Length < m_BetterMain.curreWave)
        {
            WaveTime = 180;
            ILog.WarnFormat("ectype cfg err id=< {0} >Summon", Mgr.Prop.WorldMap.PassID);
        }
        else
        {
            WaveTime = ectypeData.m_TimeLimit[m_BetterMain.curreWave - 1]/1000;
        }
        m_time = WaveTime;

        m_BetterMain.GetComponent<StateController>().RestartMPTimer();
        m_BetterMain.GetComponent<StateController>().PassAddAtt();
        foreach (var button in m_heroButton)
        {
            button.collider.enabled = true;
        }
        // Gun picture back to white, undoing the black that HeroDeath sets when hero id 1 dies.
        m_UIInfo.m_Sprite_GunSkillPic.color = Color.white;
    }

    /// <summary>
    /// Adds to the running total and shows it with group separators, e.g. 12345 as "12,345" under
    /// an English culture.
    /// </summary>
    public void ShowMoney(int addMoney)
    {
        m_moneyNum += addMoney;
        m_UIInfo.m_Label_GetMoney.text = m_moneyNum.ToString("n0");
    }

    /// <summary>
    /// One tick of the wave timer. It does nothing at zero, updates the time-limit condition and
    /// redraws the clock.
    /// </summary>
    public void RefreshTime()
    {
        if (m_time <= 0)
        {
            return;
        }
        m_time--;
        if (m_time < 0)
        {
            m_time = 0;
        }

        EctypeCondition.s_EcPassTm = m_time;
        EctypeCondition.freshView(EctypeConditionType.PassLimitTime);

        ShowTime();
    }

    /// <summary>
    ///     情报入口按下事件
    /// </summary>
    /// <param name="go"></param>
    /// <param name="Pressed"></param>
    public void OnRewardIconPress(GameObject go, bool Pressed)
    {
        // On press, fills the preview with the current grade's rewards and the next grade's; on
        // release, destroys the spawned icons. Each reward row is [item id, count].
        if (Pressed)
        {
            var ectypeData = CData_EctypeActIndex.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
            if (ectypeData.GetError())
            {
                return;
            }
            m_UIInfo.m_GameObject_NextReward.SetActive(true);

            m_UIInfo.m_GameObject_NextRewardIcon1.SetActive(false);
            m_UIInfo.m_GameObject_NextRewardIcon2.SetActive(false);
            m_UIInfo.m_GameObject_NextRewardIcon3.SetActive(false);

            m_UIInfo.m_GameObject_CurRewardIcon1.SetActive(false);
            m_UIInfo.m_GameObject_CurRewardIcon2.SetActive(false);
            m_UIInfo.m_GameObject_CurRewardIcon3.SetActive(false);

            // Example: grade 2 labels "C" now and "B" next, using ShowReward2 for the current
            // rewards and ShowReward3 for the next.
            switch (m_curRewardGrade)
            {
                case 1:
                    m_UIInfo.m_Label_CurValue.text = "D";
                    m_UIInfo.m_Label_NextValue.text = "C";

                    for (int i = 0; i < ectypeData.m_ShowReward1.Length; i++)
                    {
                        SetItemInfo(ectypeData.m_ShowReward1[i][0], ectypeData.m_ShowReward1[i][1], true, i);
                    }

                    for (int i = 0; i < ectypeData.m_ShowReward2.Length; i++)
                    {
                        SetItemInfo(ectypeData.m_ShowReward2[i][0], ectypeData.m_ShowReward2[i][1], false, i);
                    }
                    break;

                case 2:
                    m_UIInfo.m_Label_CurValue.text = "C";
                    m_UIInfo.m_Label_NextValue.text = "B";

                    for (int i = 0; i < ectypeData.m_ShowReward2.Length; i++)
                    {
                        SetItemInfo(ectypeData.m_ShowReward2[i][0], ectypeData.m_ShowReward2[i][1], true, i);
                    }

                    for (int i = 0; i < ectypeData.m_ShowReward3.Length; i++)
                    {
                        SetItemInfo(ectypeData.m_ShowReward3[i][0], ectypeData.m_ShowReward3[i][1], false, i);
                    }
                    break;

                case 3:
                    m_UIInfo.m_Label_CurValue.text = "B";
                    m_UIInfo.m_Label_NextValue.text = "A";

                    for (int i = 0; i < ectypeData.m_ShowReward3.Length; i++)
                    {
                        SetItemInfo(ectypeData.m_ShowReward3[i][0], ectypeData.m_ShowReward3[i][1], true, i);
                    }

                    for (int i = 0; i < ectypeData.m_ShowReward4.Length; i++)
                    {
                        SetItemInfo(ectypeData.m_ShowReward4[i][0], ectypeData.m_ShowReward4[i][1], false, i);
                    }
                    break;

                case 4:
                    m_UIInfo.m_Label_CurValue.text = "A";
                    m_UIInfo.m_Label_NextValue.text = "S";

                    for (int i = 0; i < ectypeData.m_ShowReward4.Length; i++)
                    {
                        SetItemInfo(ectypeData.m_ShowReward4[i][0], ectypeData.m_ShowReward4[i][1], true, i);
                    }

                    for (int i = 0; i < ectypeData.m_ShowReward5.Length; i++)
                    {
                        SetItemInfo(ectypeData.m_ShowReward5[i][0], ectypeData.m_ShowReward5[i][1], false, i);
                    }
                    break;

                // Grade S has no next tier, so the next panel is closed and only the current
                // rewards show.
                case 5:
                    m_UIInfo.m_Label_CurValue.text = "S";
                    m_UIInfo.m_GameObject_NextReward.SetActive(false);

                    for (int i = 0; i < ectypeData.m_ShowReward5.Length; i++)
                    {
                        SetItemInfo(ectypeData.m_ShowReward5[i][0], ectypeData.m_ShowReward5[i][1], true, i);
                    }
                    for (int i = 0; i < ectypeData.m_ShowReward5.Length; i++)
                    {
                        SetItemInfo(ectypeData.m_ShowReward5[i][0], ectypeData.m_ShowReward5[i][1], false, i);
                    }
                    break;
            }
        }
        else
        {
            // Releasing destroys the spawned icons.
            for (int i = 0; i < m_curRewardItem.Count; ++i)
            {
                Object.Destroy(m_curRewardItem[i]);
            }
            for (int i = 0; i < m_nextRewardItem.Count; ++i)
            {
                Object.Destroy(m_nextRewardItem[i]);
            }
        }

        // The preview root follows the press state.
        m_UIInfo.m_GameObject_ShowReward.SetActive(Pressed);
    }

    /// <summary>
    /// Spawns a pooled item icon and places it in current or next slot i. Only slots 0 to 2 have
    /// positions and count labels.
    /// </summary>
    public void SetItemInfo(int id, int itemCount, bool curReward, int i)
    {
        // The pool may return null, and then nothing is shown for that row.
        GameObject itemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
        if (null == itemIcon)
        {
            return;
        }

        itemIcon.AddComponent<UIEquipPro>().SetItemPro(id);
        itemIcon.GetComponent<UIEquipPro>().ShowNum(itemCount, true);
        itemIcon.SetActive(true);
                
        if (curReward)
        {
            switch (i)
            {
                case 0:
                    m_UIInfo.m_GameObject_CurRewardIcon1.SetActive(true);
                    itemIcon.transform.parent = m_UIInfo.m_CurRewardIconPos1.transform;
                    m_UIInfo.m_Label_CurRewardNum1.text = "X" + itemCount;
                    break;

                case 1:
                    m_UIInfo.m_GameObject_CurRewardIcon2.SetActive(true);
                    itemIcon.transform.parent = m_UIInfo.m_CurRewardIconPos2.transform;
                    m_UIInfo.m_Label_CurRewardNum2.text = "X" + itemCount;
                    break;

                case 2:
                    m_UIInfo.m_GameObject_CurRewardIcon3.SetActive(true);
                    itemIcon.transform.parent = m_UIInfo.m_CurRewardIconPos3.transform;
                    m_UIInfo.m_Label_CurRewardNum3.text = "X" + itemCount;
                    break;
            }

            m_curRewardItem.Add(itemIcon);
        }
        else
        {
            switch (i)
            {
                case 0:
                    m_UIInfo.m_GameObject_NextRewardIcon1.SetActive(true);
                    itemIcon.transform.parent = m_UIInfo.m_NextRewardIconPos1.transform;
                    m_UIInfo.m_Label_NextRewardNum1.text = "X" + itemCount;
                    break;

                case 1:
                    m_UIInfo.m_GameObject_NextRewardIcon2.SetActive(true);
                    itemIcon.transform.parent = m_UIInfo.m_NextRewardIconPos2.transform;
                    m_UIInfo.m_Label_NextRewardNum2.text = "X" + itemCount;
                    break;

                case 2:
                    m_UIInfo.m_GameObject_NextRewardIcon3.SetActive(true);
                    itemIcon.transform.parent = m_UIInfo.m_NextRewardIconPos3.transform;
                    m_UIInfo.m_Label_NextRewardNum3.text = "X" + itemCount;
                    break;
            }

            m_nextRewardItem.Add(itemIcon);
        }

        // Local position (1, 1, 1) at 0.6 scale inside the slot anchor.
        itemIcon.transform.localPosition = Vector3.one;
        itemIcon.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
    }

    /// <summary>
    /// Only for gold rounds: turns the percentage of total enemy HP lost into a grade and fills the
    /// band bars. It shows a text when the grade rises and swaps the grade icon.
    /// </summary>
    public void RefreshDarkHuntingAppearance()
    {
        if (Mgr.Prop.WorldMap.Difficulty != EctypeType.Activity14
            && Mgr.Prop.WorldMap.Difficulty != EctypeType.Activity15
            && Mgr.Prop.WorldMap.Difficulty != EctypeType.Activity16
            && Mgr.Prop.WorldMap.Difficulty != EctypeType.Activity17)
        {
            return;
        }

        // All band bars start empty. The current band then shows its remaining part and the next
        // band is set full.
        m_UIInfo.m_ProgressBar_A2S.value = 0;
        m_UIInfo.m_ProgressBar_B2A.value = 0;
        m_UIInfo.m_ProgressBar_C2B.value = 0;
        m_UIInfo.m_ProgressBar_D2C.value = 0;

        if (null != m_BetterMain)
        {
            var ectypeData = CData_EctypeActIndex.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
            if (ectypeData.GetError())
            {
                return;
            }
            byte allEnemyHpHurtPercent = m_BetterMain.GetAllEnemyHpHurtPercent();
            // Each hit region must be [min, max]; a shorter row stops the update.
            if (ectypeData.m_HitRegion1.Length < 2 || ectypeData.m_HitRegion2.Length < 2 || ectypeData.m_HitRegion3.Length < 2 || ectypeData.m_HitRegion4.Length < 2 || ectypeData.m_HitRegion5.Length < 2)
            {
                return;
            }

            // The first region containing the percentage wins, checked from D upward.
            int iIconIndex = 0;
            if (ectypeData.m_HitRegion1[0] <= allEnemyHpHurtPercent &&
                ectypeData.m_HitRegion1[1] >= allEnemyHpHurtPercent)
            {
                m_curRewardGrade = 1;
                // 100/(max-min) is integer division. Region [0, 20] at 10% gives 10 × 5 / 100 =
                // 0.5, so the bar shows 0.5.
                m_UIInfo.m_ProgressBar_D2C.value = 1f -
                                                   allEnemyHpHurtPercent*(100/
                                                                          (ectypeData.m_HitRegion1[1] -
                                                                           ectypeData.m_HitRegion1[0]))/100f;
                m_UIInfo.m_ProgressBar_C2B.value = 1f;

                iIconIndex = 0;
            }
            else if (ectypeData.m_HitRegion2[0] <= allEnemyHpHurtPercent &&
                     ectypeData.m_HitRegion2[1] >= allEnemyHpHurtPercent)
            {
                // The grade text shows only when the grade rises, i.e. when the previous grade was
                // lower.
                if (1 >= m_curRewardGrade)
                {
                    var elem = DataHelper.GetValue_ByIndex_AttributeName("BattleHuntingDamageC");
                    if (false == elem.GetError())
                    {
                        ShowHurtText(elem.m_Name);
                    }
                }

                m_curRewardGrade = 2;
                // Progress is measured from the top of the band below. Region2 [21, 40] at 30%
                // gives (30 - 20) × (100/19 = 5) / 100 = 0.5.
                m_UIInfo.m_ProgressBar_C2B.value = 1f -
                                                   (allEnemyHpHurtPercent - ectypeData.m_HitRegion1[1])*(100/
                                                                                                         (ectypeData.m_HitRegion2
                                                                                                              [1] -
                                                                                                          ectypeData.m_HitRegion2
                                                                                                              [0]))/100f;
                m_UIInfo.m_ProgressBar_B2A.value = 1f;

                iIconIndex = 1;
            }
            else if (ectypeData.m_HitRegion3[0] <= allEnemyHpHurtPercent &&
                     ectypeData.m_HitRegion3[1] >= allEnemyHpHurtPercent)
            {
                if (2 >= m_curRewardGrade)
                {
                    var elem = DataHelper.GetValue_ByIndex_AttributeName("BattleHuntingDamageB");
                    if (false == elem.GetError())
                    {
                        ShowHurtText(elem.m_Name);
                    }
                }

                m_curRewardGrade = 3;
                m_UIInfo.m_ProgressBar_B2A.value = 1f -
                                                   (allEnemyHpHurtPercent - ectypeData.m_HitRegion2[1])*(100/
                                                                                                         (ectypeData.m_HitRegion3
                                                                                                              [1] -
                                                                                                          ectypeData.m_HitRegion3
                                                                                                              [0]))/100f;
                m_UIInfo.m_ProgressBar_A2S.value = 1f;

                iIconIndex = 2;
            }
            else if (ectypeData.m_HitRegion4[0] <= allEnemyHpHurtPercent &&
                     ectypeData.m_HitRegion4[1] >= allEnemyHpHurtPercent)
            {
                if (3 >= m_curRewardGrade)
                {
                    var elem = DataHelper.GetValue_ByIndex_AttributeName("BattleHuntingDamageA");
                    if (false == elem.GetError())
                    {
                        ShowHurtText(elem.m_Name);
                    }
                }

                m_curRewardGrade = 4;
                m_UIInfo.m_ProgressBar_A2S.value = 1f -
                                                   (allEnemyHpHurtPercent - ectypeData.m_HitRegion3[1])*(100/
                                                                                                         (ectypeData.m_HitRegion4
                                                                                                              [1] -
                                                                                                          ectypeData.m_HitRegion4
                                                                                                              [0]))/100f;
                iIconIndex = 3;
            }
            else if (ectypeData.m_HitRegion5[0] <= allEnemyHpHurtPercent &&
                     ectypeData.m_HitRegion5[1] >= allEnemyHpHurtPercent)
            {
                if (4 >= m_curRewardGrade)
                {
                    var elem = DataHelper.GetValue_ByIndex_AttributeName("BattleHuntingDamageS");
                    if (false == elem.GetError())
                    {
                        ShowHurtText(elem.m_Name);
                    }
                }
                m_curRewardGrade = 5;
                iIconIndex = 4;
            }

            // On a grade change, icons from the previous index up to the new one are hidden and
            // the new icon shown.
            if (m_preRewardIcon != iIconIndex)
            {
                for (int i = m_preRewardIcon; i < iIconIndex; ++i)
                {
                    m_rewardIcon[i].SetActive(false);
                }
                m_rewardIcon[iIconIndex].SetActive(true);
                m_preRewardIcon = iIconIndex;
            }
        }

        // The damage label shows the first status value when at least two are returned, and 0
        // otherwise.
        float curHp = 0f;
        var sm = m_BetterMain.GetAllEnemyHpStatus();
        if (sm.Count >= 2)
        {
            curHp = sm[0];
        }
        m_UIInfo.m_Label_CurDamage.text = curHp.ToString();
    }

    /// <summary>
    /// Sets the text and replays its fade and move tweens from the start.
    /// </summary>
    private void ShowHurtText(string st)
    {
        m_UIInfo.m_Label_DynamicDamage.text = st;
        var ta = m_UIInfo.m_Label_DynamicDamage.gameObject.GetComponent<TweenAlpha>();
        ta.ResetToBeginning();
        ta.PlayForward();
        var tp = m_UIInfo.m_Label_DynamicDamage.gameObject.GetComponent<TweenPosition>();
        tp.ResetToBeginning();
        tp.PlayForward();
    }

    /// <summary>
    /// Redraws both clocks as mm:ss and blinks them for the final 20 seconds. The shared static
    /// StringBuilder is emptied before use, so other users of it must not hold its contents.
    /// </summary>
    private void ShowTime()
    {
        try
        {
            if (defineconst.s_sbComFmt.Length > 0)
            {
                defineconst.s_sbComFmt.Remove(0, defineconst.s_sbComFmt.Length);
            }
            // Example: 125 seconds gives "02:05".
            defineconst.s_sbComFmt.AppendFormat("{0:D2}:{1:D2}", m_time/60, m_time%60);
            m_UIInfo.m_Label_EctypeTime.text = defineconst.s_sbComFmt.ToString();
        }
        catch (Exception ex)
        {
            ILog.Warn(ex.Message);
        }
        m_UIInfo.m_Label_PVPTime.text = m_UIInfo.m_Label_EctypeTime.text;
        m_UIInfo.m_Label_EctypeTime.color = Color.white;
        m_UIInfo.m_Label_PVPTime.color = Color.white;
        var tweenEC = m_UIInfo.m_Label_EctypeTime.GetComponent<UITweener>();
        var tweenPVP = m_UIInfo.m_Label_PVPTime.GetComponent<UITweener>();
        // At 20 seconds or less the blink tweens start if idle; above that they are turned off.
        if (m_time <= 20)
        {
            if (!tweenEC.enabled)
            {
                tweenEC.PlayForward();
            }
            if (!tweenPVP.enabled)
            {
                tweenPVP.PlayForward();
            }
        }
        else
        {
            if (tweenEC.enabled)
            {
                tweenEC.enabled = false;
            }
            if (tweenPVP.enabled)
            {
                tweenPVP.enabled = false;
            }
        }
    }

    /// <summary>
    /// Greys out a dead hero's slot. It is found by the position of the hero's button among
    /// m_heroIndex keys, and the call returns early when the view, RoleStates or button is missing.
    /// </summary>
    public void HeroDeath(GameObject go)
    {
        if (!m_UIView)
        {
            return;
        }
        var roleStates = go.GetComponent<RoleStates>();
        if (roleStates == null)
        {
            return;
        }
        if (roleStates.m_UIButton == null)
        {
            return;
        }
        // The slot is the button's position among m_heroIndex keys, not the player-list index.
        int index = skillbtn2UIIdx(roleStates.m_UIButton);
        if (index >= m_heroButton.Length)
        {
            return;
        }
        m_heroButton[index].collider.enabled = false;
        // The reverse of the check in RefreshView: each widget still active is hidden.
        bool isShow = true;
        if (m_heroPic[index].gameObject.activeSelf == isShow)
        {
            m_heroPic[index].gameObject.SetActive(!isShow);
        }
        if (m_heroQuality[index].gameObject.activeSelf == isShow)
        {
            m_heroQuality[index].gameObject.SetActive(!isShow);
        }
        if (m_heroHpBar[index].gameObject.activeSelf == isShow)
        {
            m_heroHpBar[index].gameObject.SetActive(!isShow);
        }
        if (m_heroSkillType[index].gameObject.activeSelf == isShow)
        {
            m_heroSkillType[index].gameObject.SetActive(!isShow);
        }
        if (m_heroSkillTypeText[index].gameObject.activeSelf == isShow)
        {
            m_heroSkillTypeText[index].gameObject.SetActive(!isShow);
        }
        if (m_heroMPCharge[index].gameObject.activeSelf == isShow)
        {
            m_heroMPCharge[index].gameObject.SetActive(!isShow);
        }
        if(m_SkillReadyLQ[index].gameObject.activeSelf == isShow)
        {
            m_SkillReadyLQ[index].gameObject.SetActive(!isShow);
        }
        // Markers disappear from the highest index down: five heroes and one death hide marker 4.
        m_heroNum--;
        if (m_heroNum >= 0)
        {
            m_heroPerson[m_heroNum].enabled = false;
        }

        //Gun Skill
        var hp = go.GetComponent<HeroProperty>();
        // The death of hero id 1 also blackens the gun picture.
        if (hp.heroID == 1)
        {
            m_UIInfo.m_Sprite_GunSkillPic.color = Color.black;
        }
    }

    /// <summary>
    /// Same top-down marker count as HeroDeath, for the enemy markers.
    /// </summary>
    public void EnemyDeath(GameObject go)
    {
        m_enemyNum--;

        if (m_enemyNum >= 0)
        {
            m_enemyPerson[m_enemyNum].enabled = false;
        }
    }

    //! add a effect whom you just pressed the skill button.
    public void SkillEffect(GameObject pos)
    {
        var path = m_effect_nuqi3;
        UnityEngine.Object effectObj = Game.ResourceManager.Instance.TryGetResObj(path, null, null, true, true);
        if (!effectObj)
        {
            ILog.Debug("assets---" + path + "---miss");
            return;
        }

        var effect = (GameObject) UnityEngine.Object.Instantiate(effectObj, pos.transform.position, Quaternion.identity);
        effect.transform.parent = pos.transform;

        // A button that is not a hero button falls back to slot 0 for the sort order.
        int index = 0;
        for (int i = 0; i < m_heroButton.Length; i++)
        {
            if (pos == m_heroButton[i])
            {
                index = i;
                break;
            }
        }

        // Draws the press effect in front of the slot's quality frame.
        ChangeRenderQueue.SetGoBeforeTarget(effect, m_heroQuality[index]);
    }


    /// <summary>
    /// Button → player-list index. Only RefreshView and resetHeroButtons fill it, each after Clear,
    /// adding in slot order; the code reads a key's position as the button's slot.
    /// </summary>
    private readonly Dictionary<GameObject, int> m_heroIndex = new Dictionary<GameObject, int>();


    /// <summary>
    ///     使用技能
    /// </summary>
    /// <param name="go">GameObject: the button that he presses</param>
    /// <returns></returns>
    public bool Skill(GameObject go)
    {
        // Outside a fight it returns true without acting. During a fight it needs a mapped button,
        // a hero who can act and full MP.
        if (m_BetterMain.m_Fighting)
        {
            if (null == go)
            {
                return false;
            }

            if (!m_heroIndex.ContainsKey(go))
            {
                return false;
            }
            // The stored value is the player-list index, which can differ from the slot after
            // resetHeroButtons.
            int iIndex = m_heroIndex[go];
            var baseAI = m_BetterMain.playerList[iIndex];
            if (!baseAI.canUseActiveSkill())
            {
                return false;
            }
            var hp = baseAI.m_Pro;
            // Rage must be full; the MP check is skipped when m_Pro is null.
            if (hp != null && hp.curMP < hp.m_Mp)
            {
                return false;
            }

            baseAI.isGunSkill = false;
            // A hero firing by hand drops the pending auto-fire.
            if (m_CatchActSkillObj == baseAI.gameObject)
            {
                m_CatchActSkillObj = null;
            }

            // The slot's MP charge sprite goes to SkillStart, and -1 marks it as a hero skill, not
            // a gun.
            int index = skillbtn2UIIdx(go);
            return baseAI.SkillStart(m_heroMPCharge[index], go,-1);
        }
        return true;
    }

    /// <summary>
    /// Player tap on a hero: in PvE, during a fight, with full MP, it queues the skill in
    /// BetterMain by hero id rather than firing here.
    /// </summary>
    public void OnSkillBtnClick(GameObject btn)
    {
        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            return;
        }
        if (null == m_BetterMain || !m_BetterMain.m_Fighting)
        {
            return;
        }
        if (!m_heroIndex.ContainsKey(btn))
        {
            return;
        }
        int iIndex = m_heroIndex[btn];
        var baseAI = m_BetterMain.playerList[iIndex];
        if (!baseAI.canUseActiveSkill())
        {
            return;
        }

        var hp = baseAI.m_Pro;
        if (hp != null && hp.curMP < hp.m_Mp)
        {
            return;
        }
        m_BetterMain.setTryAcSklID((byte) hp.heroID);
    }

    /// <summary>
    /// Fires the caught hero's skill once it is ready, unless the screen is locked or the hero
    /// cannot act. A hero found short of MP is released from the catch.
    /// </summary>
    public void checkFireCatched(GameObject hero)
    {
        if (null == m_CatchActSkillObj || m_CatchActSkillObj != hero)
        {
            return;
        }

        if (m_BetterMain.isLockScr())
        {
            return;
        }

        var baseAI = hero.GetComponent<BaseUnitAI>();
        if (!baseAI.canUseActiveSkill())
        {
            return;
        }

        var hp = hero.GetComponent<HeroProperty>();
        if (hp.curMP < hp.m_Mp)
        {
            m_CatchActSkillObj = null;
            return;
        }

        var roleStates = hero.GetComponent<RoleStates>();
        Skill(roleStates.m_UIButton);
    }

    /// <summary>
    /// Tap on the gun button. It needs an owned gun, a full charge bar, full rage and a fight in
    /// progress. With a null btn it fires at once; otherwise it queues the skill in BetterMain with
    /// the gun index.
    /// </summary>
    public void OnGunBtnClick(GameObject btn)
    {
        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            return;
        }
        GunSkillData data = GunSkillData.GetInstance();
        // With no gun owned it shows message 10029 and stops.
        bool allGunDoNotHave = data.GetBeHaveGun() == false;
        if (allGunDoNotHave)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10029);
            return;
        }

        int usefulGunCount = data.GetHaveGunCount();

        // Both the UI charge bar and the controller's rage must report full.
        if (!m_UIInfo || !m_UIInfo.m_Foreground_ChargeBar || m_UIInfo.m_Foreground_ChargeBar.fillAmount < 1)
        {
            return;
        }
        if (null == m_BetterMain || !m_BetterMain.scller.isRageFull())
        {
            return;
        }
        if (null == m_BetterMain || !m_BetterMain.m_Fighting)
        {
            return;
        }
        var gunSkillCfgCount = m_gunSkillCfg != null ? m_gunSkillCfg.Length : 0;
        // Example: index 7 with three owned guns picks packed gun 1.
        var gunSkillIndex = m_curGunSkillIndex % usefulGunCount;
        if (gunSkillIndex >= gunSkillCfgCount)
        {
            return;
        }
        if (null == m_gunSkillCfg[gunSkillIndex])
        {
            return;
        }
        var gunHero = m_BetterMain.gunHero;
        if (!gunHero)
        {
            return;
        }
        var baseAI = gunHero.GetComponent<BaseUnitAI>();
        if (!baseAI.canUseActiveSkill())
        {
            return;
        }
        int gunId = 0;
        gunId = m_curGunSkillIndex%usefulGunCount;
        if (null == btn)
        {
            gunSkill(gunId);
        }
        else
        {
            m_BetterMain.setTryAcSklID(baseAI.m_Pro.heroID, gunId);
        }
    }

    /// <summary>
    /// Fires gun gunIdx through the gun hero, with -1 meaning the selected gun. A missing gun hero
    /// or PlayerTeamAI returns true; a blocked or failed start returns false; a successful start
    /// resets rage.
    /// </summary>
    public bool gunSkill(int gunIdx)
    {
        GunSkillData data = GunSkillData.GetInstance();
        int usefulGunCount = data.GetHaveGunCount();
        if (usefulGunCount < 1)
        {
            return false;
        }
        // Example: -1 with index 5 and two owned guns gives gun 1.
        if (gunIdx < 0)
        {
            gunIdx = m_curGunSkillIndex % usefulGunCount;
        }
        if (m_BetterMain && m_BetterMain.m_Fighting)
        {
            var gunHero = m_BetterMain.gunHero;
            // With no gun hero there is nothing to fire, which counts as handled.
            if (!gunHero)
            {
                return true;
            }
            var baseAI = gunHero.GetComponent<PlayerTeamAI>();
            if (null == baseAI)
            {
                return true;
            }
            if (!baseAI.canUseActiveSkill())
            {
                return false;
            }
            baseAI.isGunSkill = true;
            var roleStates = gunHero.GetComponent<RoleStates>();
            if (null == roleStates || null == roleStates.m_UIButton)
            {
                return false;
            }
            var index = skillbtn2UIIdx(roleStates.m_UIButton);
            if (index < 0 || index >= m_heroMPCharge.Length)
            {
                return false;
            }
            // A null button tells SkillStart this is a gun skill, with the MP sprite of the gun
            // hero's slot.
            if (baseAI.SkillStart(m_heroMPCharge[index], null,gunIdx))
            {
                m_BetterMain.GetComponent<StateController>().RageReset();
                return true;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// Binds a player's RoleStates to button i and effect anchor i, where i is the raw player-list
    /// index. Summons, players past the fifth and unknown objects return -1.
    /// </summary>
    public int GetButton(GameObject go)
    {
        if (go == null)
        {
            return -1;
        }

        var baseUnit = go.GetComponent<BaseUnitAI>();
        if (baseUnit.IsSummon)
        {
            return -1;
        }

        for (int i = 0; i < m_BetterMain.playerList.Count; i++)
        {
            if (i >= m_heroButton.Length)
            {
                break;
            }
            if (m_BetterMain.playerList[i].gameObject == go)
            {
                var roleState = go.GetComponent<RoleStates>();
                roleState.m_UIButton = m_heroButton[i];
                roleState.m_effPos = m_effPos[i].transform;
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Called on HP changes. At 0 HP or below it stops RoleStates and routes to HeroDeath or
    /// EnemyDeath by side, and it always refreshes the gold-round grade.
    /// </summary>
    public void LifeChange(HeroProperty heroProperty)
    {
        if (heroProperty.curHP <= 0)
        {
            var roleState = heroProperty.GetComponent<RoleStates>();
            roleState.enabled = false;
            if (roleState.isplayer)
            {
                HeroDeath(heroProperty.gameObject);
            }
            else
            {
                EnemyDeath(heroProperty.gameObject);
            }
        }
        // Runs on every HP change so damage grades stay current; it returns at once outside gold
        // rounds.
        RefreshDarkHuntingAppearance();
    }

    /// <summary>
    /// Destroys the previous ready sound so only one plays.
    /// </summary>
    public void PlaySkillMusic()
    {
        if (m_music)
        {
            Object.Destroy(m_music);
        }
        m_music = MusicPlayer.StartPlayMusic("HeroPowerRedy", false);
    }

    /// <summary>
    /// Needs two TweenPosition components on the object and plays both forward; the reverse plays
    /// only the first.
    /// </summary>
    public void ButtonAnimForward(GameObject go)
    {
        var tweens = go.GetComponents<TweenPosition>();
        tweens[0].PlayForward();
        tweens[1].PlayForward();
    }

    public void ButtonAnimReverse(GameObject go)
    {
        var tweens = go.GetComponents<TweenPosition>();
        tweens[0].PlayReverse();
    }

    /// <summary>
    ///     根据button返回角色对象
    /// </summary>
    /// <param name="btn"></param>
    /// <returns></returns>
    public GameObject PlayerFromSkillButton(GameObject btn)
    {
        // Returns the player for a mapped button, or null when the button is unknown or its index
        // is past the current list.
        if (btn == null || !m_heroIndex.ContainsKey(btn))
        {
            return null;
        }
        int index = m_heroIndex[btn];
        if (m_BetterMain.playerList.Count <= index)
        {
            return null;
        }
        return m_BetterMain.playerList[index].gameObject;
    }

    /// <summary>
    /// Syncs one button with its hero: it enables the collider while the hero can act and shows the
    /// glow only at full MP. It brightens the skill-type icon, tints the gun picture for the main
    /// hero and may auto-fire a caught skill.
    /// </summary>
    public void CheckSkillBtnState(GameObject btn)
    {
        if (btn == null)
        {
            return;
        }

        if (!m_heroIndex.ContainsKey(btn))
        {
            return;
        }
        int index = m_heroIndex[btn];
        int UIIdx = skillbtn2UIIdx(btn);
        if (UIIdx >= m_heroButton.Length)
        {
            return;
        }

        var go = m_BetterMain.playerList[index].gameObject;
        var baseAI = go.GetComponent<BaseUnitAI>();

        bool canUseSkill = baseAI.canUseActiveSkill();
        // A button only takes taps while the hero can use an active skill.
        btn.collider.enabled = canUseSkill;

        var roleStates = go.GetComponent<RoleStates>();
        var hp = go.GetComponent<HeroProperty>();

        bool isNuqiFull = canUseSkill && hp.curMP >= hp.m_Mp;
        if (roleStates.m_effect_2 != null)
        {
            roleStates.m_effect_2.SetActive(isNuqiFull);
        }


        // The skill-type icon copies the bright portrait's alpha when ready and the faded one's
        // otherwise.
        float alpha = isNuqiFull ? m_heroPic[UIIdx].alpha : m_heroPic2[UIIdx].alpha;
        m_heroSkillType[UIIdx].alpha = alpha;

        // The main hero holds the gun, so the gun picture goes black while the hero cannot act.
        if (hp.heroID == Data_HeroProperty.MainHeroID)
        {
            m_UIInfo.m_Sprite_GunSkillPic.color = canUseSkill ? Color.white : Color.black;
        }

        // Only a ready hero is passed on; checkFireCatched fires it only if it is the caught hero.
        if (isNuqiFull)
        {
            checkFireCatched(go);
        }
    }

    /// <summary>
    /// Player-list index for a button, or -1 when unmapped.
    /// </summary>
    public int skillbtn2PlayerIdx(GameObject btn)
    {
        if (!m_heroIndex.ContainsKey(btn))
        {
            return -1;
        }
        int index = m_heroIndex[btn];
        return index;
    }

    /// <summary>
    /// Slot of a button as its position among m_heroIndex keys. An unmapped button returns the key
    /// count, which callers compare with m_heroButton.Length.
    /// </summary>
    private int skillbtn2UIIdx(GameObject btn)
    {
        int index = 0;
        foreach (GameObject key in m_heroIndex.Keys)
        {
            if (key == btn)
            {
                return index;
            }
            index++;
        }
        return index;
    }

    #region UI drag op

    /// <summary>
    /// Slides the top band back to its base position in 0.5 s.
    /// </summary>
    public void TopViewEnter()
    {
        if (!m_UIInfo)
        {
            return;
        }
        TweenPosition.Begin(m_UIInfo.m_GameObject_TopGroup, 0.5f, Vector3.zero).PlayForward();
    }

    /// <summary>
    /// Slides the top band 200 units up, off screen.
    /// </summary>
    public void TopViewExit()
    {
        if (!m_UIInfo)
        {
            return;
        }
        TweenPosition.Begin(m_UIInfo.m_GameObject_TopGroup, 0.5f, new Vector3(0, 200, 0)).PlayForward();
    }

    public void LowerViewEnter()
    {
        if (!m_UIInfo)
        {
            return;
        }
        TweenPosition.Begin(m_UIInfo.m_GameObject_ButtonGroup, 0.5f, Vector3.zero).PlayForward();
        TweenPosition.Begin(m_UIInfo.m_GunSkill, 0.5f, Vector3.zero).PlayForward();
    }

    public void LowerViewExit()
    {
        if (!m_UIInfo)
        {
            return;
        }
        TweenPosition.Begin(m_UIInfo.m_GameObject_ButtonGroup, 0.5f, new Vector3(0, -200, 0)).PlayForward();
        TweenPosition.Begin(m_UIInfo.m_GunSkill, 0.5f, new Vector3(0, -200, 0)).PlayForward();
    }

    /// <summary>
    /// Same positions as the exit tweens but with zero duration, so the bands start off screen
    /// without animating.
    /// </summary>
    private void InitTopLowerUI()
    {
        if (!m_UIInfo)
        {
            return;
        }
        TweenPosition.Begin(m_UIInfo.m_GameObject_TopGroup, 0f, new Vector3(0, 200, 0)).PlayForward();
        TweenPosition.Begin(m_UIInfo.m_GameObject_ButtonGroup, 0f, new Vector3(0, -200, 0)).PlayForward();
        TweenPosition.Begin(m_UIInfo.m_GunSkill, 0f, new Vector3(0, -200, 0)).PlayForward();
    }

    #endregion

    /// <summary>
    /// Shows the ready effects on a hero's button. The first time per RoleStates it plays the burst
    /// and the ready sound; the lasting glow is created once and shown again after that.
    /// </summary>
    public void ShowButtonEffect(RoleStates go)
    {
        if (!m_UIInfo.m_GameObject_ButtonGroup.activeSelf)
        {
            return;
        }

        int index = skillbtn2UIIdx(go.m_UIButton);
        if (index < 0)
        {
            return;
        }
        Vector3 btnWorldPosition = go.m_UIButton.transform.position;

        // effectIsFirst is cleared at once, so the burst and sound play only once per RoleStates.
        if (go.effectIsFirst)
        {
            go.effectIsFirst = false;
            UnityEngine.Object effectPrefab = Game.ResourceManager.Instance
                .TryGetResObj(m_effect_nuqi1, null, null, true, true);
            if (effectPrefab != null)
            {
                go.m_effect_1 = (GameObject)UnityEngine.Object.Instantiate(effectPrefab, go.m_effPos.position,
                    Quaternion.identity);
                ChangeRenderQueue.SetGoBeforeTarget(go.m_effect_1, m_heroPic[index]);
            }

            Instance().PlaySkillMusic();
        }
        // The glow is parented to the button so it follows that slot, and it is recorded for
        // DeActive to destroy.
        if (go.m_effect_2 == null)
        {
            UnityEngine.Object effectPrefab = Game.ResourceManager.Instance.TryGetResObj(m_effect_nuqi2, null, null, true, true);
            if (effectPrefab != null)
            {
                go.m_effect_2 = (GameObject) UnityEngine.Object.Instantiate(effectPrefab, btnWorldPosition, Quaternion.identity);
                go.m_effect_2.transform.parent = go.m_UIButton.transform;
                ChangeRenderQueue.SetGoBeforeTarget(go.m_effect_2, m_heroPic[index]);
                m_SkillEffect.Add(go.m_effect_2);
            }
        }
        else if (null != go.m_effect_2)
        {
            go.m_effect_2.SetActive(true);
        }
    }

    /// <summary>
    /// Press arms one gun step from dragging; release redraws the selection and disarms it. Ignored
    /// in PvP.
    /// </summary>
    private void GunSkillPass(GameObject go, bool isPressed)
    {
        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            return;
        }
        if (isPressed)
        {
            bDarg = true;
        }
        else
        {
            SetDragOverEvent();
            bDarg = false;
        }
    }

    /// <summary>
    /// Draws the selected gun. The packed index is taken modulo the owned count, mapped to its raw
    /// slot, and the slot plus one gives the gun id for level and evolution data. Example: index 5
    /// with three owned → packed 2 → raw slot 3 → gun 4.
    /// </summary>
    private void SetDragOverEvent()
    {
        int gunId = 0;
        GunSkillData data = GunSkillData.GetInstance();
        if (data.GetBeHaveGun())
        {
            // With no gun owned the packed index stays 0, and the map check below ends the call
            // when nothing is packed.
            gunId = m_curGunSkillIndex%data.GetHaveGunCount();
        }
        if (!m_gunSkillIndex.ContainsKey(gunId))
        {
            return;
        }
        int iIndex = m_gunSkillIndex[gunId] + 1;
        string iconName = string.Empty;
        if (m_gunSkillCfg[gunId] != null)
        {
            iconName = m_gunSkillCfg[gunId].m_SkillIcon;
        }
        CData_Gunskill_Element myData = CData_Gunskill.GetInstance().GetValue_ByGunID(iIndex);
        m_UIInfo.m_Sprite_GunSkillPic.spriteName = iconName;
        int iLv = data.GetGunLvByID(iIndex);
        m_UIInfo.m_Label_GunSkillLevel.text = iLv.ToString();

        // The evolved mark shows once the gun's level reaches the configured evolution level.
        bool isShow = iLv >= myData.m_EvolutionLv;
        if (m_UIInfo.m_Sprite_gunskillHighType.gameObject.activeSelf != isShow)
        {
            m_UIInfo.m_Sprite_gunskillHighType.gameObject.SetActive(isShow);
        }

        // The dot of the raw slot is marked selected and the others not.
        for (int i = 0; i < m_gunList.Length; ++i)
        {
            string temSpriteName = "Gun_NoSel";
            if (i == m_gunSkillIndex[gunId])
            {
                temSpriteName = "Gun_Sel";
            }
            m_gunList[i].spriteName = temSpriteName;
        }
        // Outside PvP the choice is kept for the next battle, taken modulo 4.
        if (SystemGlobal.s_BattleType != BattleType.BaType_PVP)
        {
            UnitySystemConf.SystemData.m_TempSelGun = m_curGunSkillIndex % 4;
        }
    }

    /// <summary>
    /// Steps back one gun, wrapping below zero to the last owned gun.
    /// </summary>
    private void ChangeProGun(GameObject go)
    {
        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            return;
        }
        m_curGunSkillIndex--;
        if (m_curGunSkillIndex < 0)
        {
            m_curGunSkillIndex = GunSkillData.GetInstance().GetHaveGunCount() - 1;
        }
        SetDragOverEvent();
    }

    /// <summary>
    /// Steps forward without wrapping; every reader takes the index modulo the owned count.
    /// </summary>
    private void ChangeNextGun(GameObject go)
    {
        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            return;
        }
        m_curGunSkillIndex++;
        SetDragOverEvent();
    }

    /// <summary>
    /// The first drag after a press moves one gun: down goes to the next and up to the previous,
    /// wrapping. The icon updates on release via GunSkillPass.
    /// </summary>
    private void GunSkillDrag(GameObject go, Vector2 delta)
    {
        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            return;
        }
        if (bDarg)
        {
            if (delta.y < 0f)
            {
                m_curGunSkillIndex++;                
            }
            else if(delta.y > 0f)
            {
                m_curGunSkillIndex--;
                if (m_curGunSkillIndex < 0)
                {
                    m_curGunSkillIndex = GunSkillData.GetInstance().GetHaveGunCount() - 1;
                }
            }
            bDarg = false;
        }
    }

    /// <summary>
    /// The visible button shows the current speed, and a click moves to the next speed, wrapping
    /// after the last.
    /// </summary>
    private void ONClickSpeedBtn(GameObject btn)
    {
        if (SystemGlobal.s_BattleType == BattleType.BaType_TUTORIAL)
        {
            return;
        }
        int speedIdx = 0;
        for (int i = 0; i < m_SpeedBtns.Length; i++)
        {
            m_SpeedBtns[i].SetActive(false);
            if (m_SpeedBtns[i].name == btn.name)
            {
                speedIdx = i;
            }
        }
        // Example: clicking button 1 gives speed 2 and clicking button 2 gives 0.
        speedIdx++;
        speedIdx = speedIdx%m_SpeedBtns.Length;
        // Speed 2 needs level 12 or VIP. Otherwise the first try shows tip 10017 and keeps button
        // 1, and the next try falls back to speed 0.
        if (speedIdx == 2 && UnitySystemConf.SystemData.m_ucLevel < 12 && UnitySystemConf.SystemData.m_ucVipLv < 1)
        {
            if (m_bSwitch)
            {
                speedIdx = 0;
                m_bSwitch = !m_bSwitch;
            }
            else
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10017);
                m_bSwitch = !m_bSwitch;
                m_SpeedBtns[1].SetActive(true);
                return;
            }
        }
        m_SpeedBtns[speedIdx].SetActive(true);
        setGameSpeedIdx(speedIdx);
        // The new speed is saved per user id.
        PlayerPrefs.SetInt(JsonHashIDs.SpeedFuck + UnitySystemConf.SystemData.uID, speedIdx);
    }

    /// <summary>
    /// Sets BetterMain's time scale for the index: 0, 1 and 2 give 1.3, 1.6 and 2.0, and anything
    /// else stays at 1.3. The index is stored for the current mode.
    /// </summary>
    public void setGameSpeedIdx(int clicki)
    {
        m_BetterMain.SetTimeScale = 1.3f;
        if (clicki == 0)
        {
            m_BetterMain.SetTimeScale = 1.3f;
        }
        else if (clicki == 1)
        {
            m_BetterMain.SetTimeScale = 1.6f;
        }
        else if (clicki == 2)
        {
            m_BetterMain.SetTimeScale = 2.0f;
        }

        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            s_GameSpeedPvPIdx = clicki;
        }
        else
        {
            s_GameSpeedIdx = clicki;
        }
    }

    /// <summary>
    /// The visible button is the mode you can switch to: clicking Auto (index 0) turns auto on and
    /// clicking Manual (index 1) turns it off. It is ignored in tutorials, refused with a tip in
    /// PvP and locked below level 3.
    /// </summary>
    private void ONClickAutoBtn(GameObject btn)
    {
        if (SystemGlobal.s_BattleType == BattleType.BaType_TUTORIAL)
        {
            return;
        }
        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10026);
            return;
        }
        if (UnitySystemConf.SystemData.m_ucLevel < SINGLEMOD_AUTO_LEVEL_THRESHOLD)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10016);
            return;
        }
        int autoIdx = 0;
        // The search starts at 1, so any button other than Manual counts as Auto.
        for (int i = 1; i < m_AutoBtns.Length; i++)
        {
            if (m_AutoBtns[i].name == btn.name)
            {
                autoIdx = i;
                break;
            }
        }
        // The preference stores 1 for auto and 0 for manual.
        setAutoFight(autoIdx == 0);
        PlayerPrefs.SetInt(JsonHashIDs.AutoFuck + UnitySystemConf.SystemData.uID, autoIdx == 0 ? 1 : 0);
        // Turning auto on in PvE also raises the speed to the player's highest unlocked step.
        if (SystemGlobal.s_BattleType == BattleType.BaType_PVE && autoIdx == 0)
        {
            switch2MaxGameSpeed();
        }
    }

    /// <summary>
    /// Raises speed to 2 with level 12 or VIP, otherwise to 1, by clicking the button one step
    /// below. The click handler then advances one step to reach it.
    /// </summary>
    private void switch2MaxGameSpeed()
    {
        int maxLevel = 1;
        if (UnitySystemConf.SystemData.m_ucLevel >= 12 || UnitySystemConf.SystemData.m_ucVipLv >= 1)
        {
            maxLevel = 2;
        }
        // Acts only when the saved PvE speed is below the maximum.
        if (maxLevel > 0 && s_GameSpeedIdx < maxLevel && maxLevel < m_SpeedBtns.Length)
        {
            ONClickSpeedBtn(m_SpeedBtns[maxLevel-1]);
        }
    }

    /// <summary>
    /// Pushes the mode to BetterMain and shows the button for switching back: Manual while auto,
    /// Auto while manual.
    /// </summary>
    private void setAutoFight(bool auto)
    {
        m_BetterMain.AutoFight = auto;
        // PvP forces auto without saving it as the player's choice.
        if (SystemGlobal.s_BattleType != BattleType.BaType_PVP)
        {
            s_IsAuto = auto;
        }
        m_AutoBtns[0].SetActive(!auto);
        m_AutoBtns[1].SetActive(auto);
    }

    private void ONClickPauseBtn(GameObject btn)
    {
        Mgr.UI.Active(FrameID.FRAME_BATTLEPAUSE);
    }

    /// <summary>
    /// Finds the wave's boss. The first nonzero monster id whose model has m_IsShowBlood set to 1
    /// becomes the boss, and then the boss panel, head, name and immunities are shown.
    /// </summary>
    private void InitBossHP()
    {
        m_UIInfo.m_GameObject_BuffResPic.gameObject.SetActive(false);
        m_UIInfo.m_GameObject_BuffResTip.SetActive(false);
        m_UIInfo.m_BossInfo.SetActive(false);
        m_boss = null;
        int[] passCfg = Mgr.Prop.WorldMap.Config.m_MonsterCfg;

        // A wave group id of 0 means no boss data for this wave.
        int monsterId = passCfg[m_BetterMain.curreWave - 1];
        if (monsterId == 0)
        {
            return;
        }
        var data = CData_EctypeMonster.GetInstance().GetValue_ByIndex(monsterId);
        if (data.GetError())
        {
            ILog.Debug("EctypeMonster.CSV cannot find MonsterCfg, monsterid: " + monsterId + "--------ectypeId=" + Mgr.Prop.WorldMap.MapID);
            return;
        }

        bossId = 0;
        // A missing monster or model row ends the scan, and the boss panel stays hidden.
        foreach (int id in data.m_EnumAttr)
        {
            if (id != 0)
            {
                CData_Monster_Element element = CData_Monster.GetInstance().GetValue_ByID(id);
                if (element.GetError())
                {
                    ILog.WarnFormat("monster csv error,monsterId={0}", id);
                    return;
                }
                if (element.m_ModleID != 0)
                {
                    CData_MonsterModle_Element mdata = CData_MonsterModle.GetInstance().GetValue_ByModleID(element.m_ModleID);
                    if (mdata.GetError())
                    {
                        ILog.Debug("miss---CData_MonsterModle_Element.csv----ModleID=" + element.m_ModleID);
                        return;
                    }

                    if (mdata.m_IsShowBlood == 1)
                    {
                        bossId = id;
                        break;
                    }
                }
            }
        }

        if (bossId != 0)
        {
            m_UIInfo.m_BossInfo.SetActive(true);
            m_UIInfo.m_GameObject_BuffResPic.gameObject.SetActive(true);
            SetBossData(bossId);

            HeroProperty heroProperty;

            // Immunities come from the boss unit in this wave. A resistance of 1000 or more shows
            // the icon at full alpha; anything lower dims it.
            List<BaseUnitAI> emenyList = m_BetterMain.emenyAllList[m_BetterMain.curreWave - 1].emenyList;
            foreach (BaseUnitAI emeny in emenyList)
            {
                if (null == emeny)
                {
                    continue;
                }
                heroProperty = emeny.m_Pro;
                if (heroProperty == null || heroProperty.heroID != bossId)
                {
                    continue;
                }

                SetBossStateUI(StateLogic.Enum_Special.flight, (1000 - heroProperty.m_FloatRes) > 0 ? false : true);
                SetBossStateUI(StateLogic.Enum_Special.down, (1000 - heroProperty.KickOffRes) > 0 ? false : true);
                SetBossStateUI(StateLogic.Enum_Special.crane, (1000 - heroProperty.BitOffRes) > 0 ? false : true);
            }
        }
    }

    /// <summary>
    /// Each update refreshes the combo fade and boss HP and, during active unpaused combat, the
    /// hero bars. It also runs the bati tip countdown and the resistance notice timer.
    /// </summary>
    public override void Update()
    {
        base.Update();
        RefreshFadeCombo();
        RefreshBossHP();
        if (m_BetterMain && m_BetterMain.m_Fighting && !m_BetterMain.isLocked && !m_BetterMain.m_bAllPauseAI)
        {
            RefreshHeroMp();
        }
        // When the countdown ends the tip plays in reverse; OnBatiTipPlayRvrFnsh hides it.
        if (m_fBatiTipKeepTm > 0f)
        {
            m_fBatiTipKeepTm -= Time.deltaTime;
            if (m_fBatiTipKeepTm <= 0f)
            {
                showBatiTip(false);
            }
        }
        updateSpecStateRes(Time.deltaTime);
    }

    /// <summary>
    /// Combo fade-out is held while the screen is locked.
    /// </summary>
    private void RefreshFadeCombo()
    {
        if (m_BetterMain.isLockScr())
        {
            return;
        }
        var combo = m_UIInfo.m_Combo.GetComponent<Combo>();
        combo.RefreshFadeOut();
    }

    /// <summary>
    /// Fills each slot's MP and HP bars by walking m_heroIndex values in slot order. Entries past
    /// the player list or without a GameObject still use up a slot.
    /// </summary>
    public void RefreshHeroMp()
    {
        if (!m_UIInfo.m_GameObject_ButtonGroup.activeSelf)
        {
            return;
        }
        int heroSlot = 0;
        foreach (int value in m_heroIndex.Values)
        {
            if (value >= m_BetterMain.playerList.Count)
            {
                heroSlot++;
                continue;
            }
            GameObject go = m_BetterMain.playerList[value].gameObject;
            if (go == null)
            {
                heroSlot++;
                continue;
            }
            HeroProperty component = go.GetComponent<HeroProperty>();
            // Ratios from HeroProperty, e.g. MP 45 of 60 gives 0.75.
            float value2 = component.curHP/component.maxHp;
            float value3 = component.curMP/component.m_Mp;

            m_heroButton[heroSlot].GetComponent<UIProgressBar>().value = value3;
            m_heroQuality[heroSlot].fillAmount = value3;
            bool isShow = value3 >= 1.0f;

            // The charge sprite is hidden when MP is full and shown otherwise, and it is only set
            // when the state changes. At performance LEVEL_1 the low-quality ready icon follows.
            if (m_heroMPCharge[heroSlot].enabled == isShow)
            {
                m_heroMPCharge[heroSlot].enabled = !isShow;

                bool isMidPre = PreformanceStrategy.Instance.customPreformanceLv == ePreformanceLv.LEVEL_1;
                if (isMidPre)
                {
                    m_SkillReadyLQ[heroSlot].gameObject.SetActive(isShow);
                }
            }
            m_heroHpBar[heroSlot].value = value2;
            heroSlot++;
        }
    }

    /// <summary>
    /// With a boss, the first call after InitBossHP finds and caches its HeroProperty and returns
    /// without drawing. Later calls draw the ratio and "cur/max", with HP below 0 shown as 0.
    /// </summary>
    private void RefreshBossHP()
    {
        if (bossId != 0)
        {
            HeroProperty hp;
            if (!m_boss)
            {
                List<BaseUnitAI> emenyList = m_BetterMain.emenyAllList[m_BetterMain.curreWave - 1].emenyList;
                foreach (BaseUnitAI emeny in emenyList)
                {
                    if (null == emeny)
                    {
                        continue;
                    }
                    hp = emeny.m_Pro;
                    if (hp.heroID == bossId)
                    {
                        m_boss = hp;
                        break;
                    }
                }
                return;
            }
            // Example: -12 of 5000 draws "0/5000".
            m_UIInfo.m_BossHP.value = m_boss.curHP/m_boss.maxHp;
            int curHp = Mathf.Clamp((int) (m_boss.curHP), 0, int.MaxValue);
            try
            {
                if (defineconst.s_sbComFmt.Length > 0)
                {
                    defineconst.s_sbComFmt.Remove(0, defineconst.s_sbComFmt.Length);
                }
                defineconst.s_sbComFmt.AppendFormat("{0}/{1}", curHp, m_boss.maxHp);
                m_UIInfo.m_Label_BossHP.text = defineconst.s_sbComFmt.ToString();
            }
            catch (Exception ex)
            {
                ILog.Warn(ex.Message);
            }
        }
    }

    /// <summary>
    /// Shows the gun-ready effect and may start the gun tutorial. The first call loads both effects
    /// through callbacks and returns; later calls just show the kept one.
    /// </summary>
    public void ShowMingQiangEffect()
    {
        if (!GunSkillData.GetInstance().GetBeHaveGun())
        {
            return;
        }
        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            return;
        }

        // A guide for the gun op starts only if the current guide id has not passed it.
        int guideId = CTutorial.CheckBattleGuide(CTutorial.TutorialFightOp.FOP_GunSkill,
            Data_HeroProperty.MainHeroID);
        if (guideId > 0 && CTutorial.GetGuideId() <= guideId)
        {
            CTutorial.Begin(guideId, m_BetterMain);
        }

        // Loading is asynchronous, so a later call may come before the callback and request the
        // resources again.
        if (null == _mingqiangEffect)
        {
            Game.ResourceManager.Instance.TryGetResObj(_mingqiangEffectName, CreatMingQiangEffect, null, true, true);
            Game.ResourceManager.Instance.TryGetResObj(_mingqiangEffectName2, CreateMingQiangEffect2, null, true, true);
            return;
        }
        if (!_mingqiangEffect.activeSelf)
        {
            _mingqiangEffect.SetActive(true);
        }
    }

    /// <summary>
    /// Only the first effect is kept in a field, so only it can be hidden.
    /// </summary>
    public void HideMingQiangEffect()
    {
        if (null != _mingqiangEffect && _mingqiangEffect.activeSelf)
        {
            _mingqiangEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Callback for the first effect. It is parented to the fire button's background and drawn
    /// behind the gun picture.
    /// </summary>
    private void CreatMingQiangEffect(UnityEngine.Object effectPrefab)
    {
        if (!effectPrefab)
        {
            return;
        }
        _mingqiangEffect = (GameObject)UnityEngine.Object.Instantiate(effectPrefab, m_UIInfo.m_Background_GunSkillFire.transform.position, Quaternion.identity);
        if (_mingqiangEffect)
        {
            _mingqiangEffect.transform.parent = m_UIInfo.m_Background_GunSkillFire.transform;
            _mingqiangEffect.transform.localPosition = Vector3.zero;
            ChangeRenderQueue.SetGoBehindTarget(_mingqiangEffect, m_UIInfo.m_Sprite_GunSkillPic);
        }
    }

    /// <summary>
    /// Callback for the second effect, skipped at performance LEVEL_1 and not kept in any field.
    /// </summary>
    private void CreateMingQiangEffect2(UnityEngine.Object effectPrefab)
    {
        if (PreformanceStrategy.Instance.customPreformanceLv == ePreformanceLv.LEVEL_1)
        {
            return;
        }
        if (!effectPrefab)
        {
            return;
        }

        GameObject tmpEffect = (GameObject)UnityEngine.Object.Instantiate(effectPrefab, m_UIInfo.m_Background_GunSkillFire.transform.position, Quaternion.identity);
        if (tmpEffect)
        {
            tmpEffect.transform.parent = m_UIInfo.m_Background_GunSkillFire.transform;
            tmpEffect.transform.localPosition = Vector3.zero;
            ChangeRenderQueue.SetGoBehindTarget(tmpEffect, m_UIInfo.m_Sprite_GunSkillPic);
        }
    }

    /// <summary>
    /// Shows "+hurt" for a nonzero combo gain and clears the label for zero.
    /// </summary>
    public void RefreshComboHurt(int hurt)
    {
        if (hurt != 0)
        {
            m_UIInfo.m_Label_comboAddValue.text = "+" + hurt;
        }
        else
        {
            m_UIInfo.m_Label_comboAddValue.text = "";
        }
    }

    /// <summary>
    /// Turns the pause button's UIButton on or off; RefreshView enables it.
    /// </summary>
    public void ButtonPauseEnable(bool enable)
    {
        m_UIInfo.m_Button_pause.GetComponent<UIButton>().isEnabled = enable;
    }

    /// <summary>
    /// Writes the drop count to the box counter when the label exists.
    /// </summary>
    public void setCollectedDropitem(int dropCount)
    {
        if (null != m_UIInfo.m_Label_BoxNum)
        {
            m_UIInfo.m_Label_BoxNum.text = dropCount.ToString();
        }
    }

    /// <summary>
    /// Showing the bench list replays its tween from the start.
    /// </summary>
    public void showBenchHeroPanel(bool show)
    {
        if (null == m_UIInfo.m_GameObject_BackupHeroList)
        {
            return;
        }
        m_UIInfo.m_GameObject_BackupHeroList.SetActive(show);
        if (show)
        {
            UITweener tw = m_UIInfo.m_GameObject_BackupHeroList.gameObject.GetComponent<UITweener>();
            if (null != tw)
            {
                tw.ResetToBeginning();
                tw.PlayForward();
            }
        }
    }

    /// <summary>
    /// Selection counts as open while the bench list is active.
    /// </summary>
    public bool isBenchHeroSelecting()
    {
        if (null == m_UIInfo.m_GameObject_BackupHeroList)
        {
            return false;
        }
        return m_UIInfo.m_GameObject_BackupHeroList.activeSelf;
    }

    /// <summary>
    /// Returns the first inactive pooled icon, or spawns one under the list anchor and adds it to
    /// the pool.
    /// </summary>
    private GameObject newBenchHeroUI()
    {
        for (int da = m_uiBenchCreated.Count, da_0 = 0; da_0 < da; da_0++)
        {
            if (!m_uiBenchCreated[da_0].activeSelf)
            {
                return m_uiBenchCreated[da_0];
            }
        }
        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_SelHeroHead, m_UIInfo.m_BackupHeroListHeadPos);
        m_uiBenchCreated.Add(go);
        return go;
    }

    /// <summary>
    /// Lists bench heroes not yet in battle, 100 per row on a 163 × 190 grid. Every listed hero
    /// must be in m_heroInfos and in Data_HeroProperty. A bad colour row skips only its gradient.
    /// </summary>
    private void initBenchHeroList()
    {
        int herosCount = SystemGlobal.s_PvpBenchHeros.Count;
        int countX = 0;
        int countY = 0;
        int heroId = 0;
        Vector2 offset = new Vector2(163f, 190f);
        //refresh hero list.
        for (int loop = 0; loop < herosCount; ++loop)
        {
            heroId = SystemGlobal.s_PvpBenchHeros[loop];
            // Heroes already fighting for the player are left out.
            if (m_BetterMain.isHeroInBattle(heroId, UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam))
            {
                continue;
            }

            GameObject benchHero = null;
            Vector3 pos = new Vector3(-1000, 0, 0);
            // Example: the 101st listed hero wraps to row 1 at (0, -190).
            if (countX >= 100)
            {
                countX = 0;
                countY++;
            }
            pos = new Vector3(countX*offset.x, -countY*offset.y, 0);
            countX++;
            benchHero = newBenchHeroUI();
            if (null == benchHero)
            {
                return;
            }
            benchHero.SetActive(true);
            benchHero.transform.localPosition = pos;
            HeroIconProp heroScript = new HeroIconProp();
            heroScript.Config = CData_Hero.GetInstance().GetValue_ByID(heroId);
            heroScript.Object = benchHero;
            heroScript.HeroIconFrame = benchHero.GetComponent<UI_SelHeroHeadUI>();
            heroScript.HeroIconFrame.m_HP.gameObject.SetActive(false);
            heroScript.HeroIconFrame.m_Hero_HeadIcon.spriteName = heroScript.Config.m_HeadPic;
            // Stage 3 gives "battleUI_star_2", as on the hero buttons.
            heroScript.HeroIconFrame.m_Sprite_StarLv.spriteName = "battleUI_star_" +
                                                                  (UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroStage - 1);

            heroScript.HeroIconFrame.m_Sprite_quality.spriteName =
                StaticMethod.QualityRimName(UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroQuality);

            heroScript.HeroIconFrame.m_Label_lv.text = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroLevel.ToString();

            string heroC = StaticMethod.QualityColor(UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroQuality);
            heroScript.HeroIconFrame.m_Label_HeroName.text = heroC + heroScript.Config.m_Name + "[-]";
            heroScript.HeroIconFrame.m_Label_HeroPower.text =
                Data_HeroProperty.GetData().m_Data[heroId].GetFinalAbility().ToString();
            heroScript.HeroIconFrame.m_heroskilltype.spriteName = heroScript.Config.m_PowerSkillTypePic;

            CData_Hero_Element myData = CData_Hero.GetInstance().GetValue_ByID(heroId);
            heroScript.HeroIconFrame.m_Sprite_LvS.spriteName = "HeroLogoStar" + myData.m_StarHeroLogo;
            bool isMain = heroId == Data_HeroProperty.MainHeroID;

            heroScript.HeroIconFrame.m_Sprite_LvMain.gameObject.SetActive(isMain);
            heroScript.HeroIconFrame.m_Sprite_LvS.gameObject.SetActive(!isMain);

            UILabel roScript = heroScript.HeroIconFrame.m_Label_PowerSkillInfoText;
            roScript.text = heroScript.Config.m_PowerSkillTypeText;

            roScript.applyGradient = true;
            var colorData = heroScript.Config.m_PowerSkillTypeColar;
            if (colorData.Length != 6)
            {
                ILog.WarnFormat("color error,heroId={0}", heroId);
            }
            else
            {
                roScript.gradientTop = new Color(colorData[0]/255f, colorData[1]/255f, colorData[2]/255f);
                roScript.gradientBottom = new Color(colorData[3]/255f, colorData[4]/255f, colorData[5]/255f);
            }

            heroScript.HeroIconFrame.m_heroskilltype.enabled = true;
            // Camp type 1 uses the dark logo prefix and any other camp the light one.
            string sing = (1 != heroScript.Config.m_CampType ? "herologolight_" : "herologodark_") +
                          heroScript.Config.m_HeroSing;
            heroScript.HeroIconFrame.m_Sprite_HeroSing.spriteName = sing;

            UIEventListener iNListener = UIEventListener.Get(heroScript.HeroIconFrame.gameObject);
            iNListener.bEnableBtnCD = false;
            iNListener.onClick = SelHero;

            heroScript.HeroIconFrame.m_HeroDead.SetActive(false);
            heroScript.HeroIconFrame.m_HPv.gameObject.SetActive(false);

            // Keyed by hero id, so each bench id may appear only once; Dictionary.Add throws on a
            // repeat.
            m_TotalBenchHeros.Add(heroId, heroScript);
        }
    }
    /// <summary>
    /// Rebuilds the bench list, then greys any hero whose position already has three fighters.
    /// </summary>
    private void freshBenchHerosState()
    {
        m_TotalBenchHeros.Clear();
        for (int da = m_uiBenchCreated.Count, da_0 = 0; da_0 < da; da_0++)
        {
            if (null != m_uiBenchCreated[da_0])
            {
                m_uiBenchCreated[da_0].SetActive(false);
            }
        }
        initBenchHeroList();
        // Fighters per position 1..3, e.g. [3, 1, 0] greys every bench hero of position 1.
        int[] posNums={0,0,0};
        for(int da=3,da_0=0;da_0<da;da_0++){
            posNums[da_0]=m_BetterMain.getInBattlePosNum(da_0+1, UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam);
        }
        foreach (HeroIconProp play in m_TotalBenchHeros.Values)
        {
            // Positions outside 1..3 are never greyed.
            if (play.Config.m_Pose >= 1 && play.Config.m_Pose <= 3 && posNums[play.Config.m_Pose-1]>=3)
            {
                play.HeroIconFrame.m_Hero_HeadIcon.color = Color.grey;
                play.HeroIconFrame.m_Sprite_BeSel.gameObject.SetActive(false);
            }
            else
            {
                play.HeroIconFrame.m_Hero_HeadIcon.color = Color.white;

                play.HeroIconFrame.m_Sprite_BeSel.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Handles a tap on a bench icon or its background. An unknown tap closes selection, while a
    /// full position or an already fighting hero keeps the panel open.
    /// </summary>
    private void SelHero(GameObject go)
    {
        HeroIconProp selHero = null;
        foreach (HeroIconProp play in m_TotalBenchHeros.Values)
        {
            // Both the icon root and its background sprite count as the hero.
            if (play.Object == go || (play.HeroIconFrame && play.HeroIconFrame.m_Sprite_BG.gameObject == go))
            {
                selHero = play;
            }
        }
        // A tap matching no bench hero ends the bench timer without a pick.
        if (null == selHero)
        {
            m_BetterMain.endBenchTm();
            return;
        }
        if (m_BetterMain.isHeroInBattle(selHero.Config.m_ID, UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam))
        {
            return;
        }
        // A full position shows the SelHeroPosMax tip and keeps the panel open.
        int posNum = m_BetterMain.getInBattlePosNum(selHero.Config.m_Pose, UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam);
        if (posNum >= 3) 
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.SelHeroPosMax, 0);
            return;
        }
        // BetterMain reads the id from m_nTrySendBenchHeroID once the bench timer ends.
        m_BetterMain.m_nTrySendBenchHeroID = selHero.Config.m_ID;
        showBenchHeroPanel(false);
        m_BetterMain.endBenchTm();
    }

    /// <summary>
    /// After a pick, opens the next one if any are owed, and otherwise ends the bench phase.
    /// </summary>
    public void checkContinueBench()
    {
        if (m_nBenchReqCatchn > 0)//如果还有待挑选的封印武将，继续挑选
        {
            if (!beginSelBench())
            {
                m_BetterMain.endBenchTm();
                m_nBenchReqCatchn = 0;
            }
            else
            {
                // Time.timeScale 0 freezes scaled time during the pick; RefreshView sets it back
                // to 1 at the next battle start.
                Time.timeScale = 0.0f; //挑选时暂停
            }
        }
        else
        {
            m_BetterMain.endBenchTm();
        }
    }

    /// <summary>
    /// Adds one owed pick for checkContinueBench to serve.
    /// </summary>
    public void catcheBench()
    {
        m_nBenchReqCatchn++;
    }

    /// <summary>
    /// Opens the pick panel if BetterMain has another bench hero and uses up one owed pick;
    /// otherwise it returns false and leaves the count alone.
    /// </summary>
    public bool beginSelBench()
    {
        int nNext = m_BetterMain.getNextBenchHero(UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam);
        if (nNext < 0)
        {
            return false;
        }
        m_nBenchReqCatchn--;
        showBenchHeroPanel(true);
        freshBenchHerosState();
        return true;
    }

    /// <summary>
    /// Writes the backup count into the side's template by replacing "%d", or just the number when
    /// the row is missing.
    /// </summary>
    private void freshBenchCount(int count, UnitySystemConf.BaseUnitAIBase.TeamType team)
    {
        if (team == UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam)
        {
            if (m_UIInfo.m_Label_BackupHeroNumMy != null)
            {
                //形如  拖拽上阵后备武将xxx  字符串
                CData_AttributeName_Element temStr = DataHelper.GetValue_ByIndex_AttributeName("PvPMoreHeroBackupNumMy");
                if (temStr.GetError())
                {
                    m_UIInfo.m_Label_BackupHeroNumMy.text = count.ToString();
                }
                else
                {
                    m_UIInfo.m_Label_BackupHeroNumMy.text = SystemTextManager.ModifyString(temStr.m_Name, "%d", count);
                }
            }
        }
        else
        {
            if (m_UIInfo.m_Label_BackupHeroNumTarget != null)
            {
                //形如  第x回合  字符串
                CData_AttributeName_Element temStr = DataHelper.GetValue_ByIndex_AttributeName("PvPMoreHeroBackupNumTarget");
                if (temStr.GetError())
                {
                    m_UIInfo.m_Label_BackupHeroNumTarget.text = count.ToString();
                }
                else
                {
                    m_UIInfo.m_Label_BackupHeroNumTarget.text = SystemTextManager.ModifyString(temStr.m_Name, "%d", count);
                }
            }
        }
    }

    /// <summary>
    /// One backup of the side entered battle: the count drops, never below zero, and the label is
    /// redrawn.
    /// </summary>
    public void OnOneBench2Battle(UnitySystemConf.BaseUnitAIBase.TeamType team)
    {
        if (team == UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam)
        {
            m_nBenchCountMy--;
            if (m_nBenchCountMy < 0)
            {
                m_nBenchCountMy = 0;
            }
            freshBenchCount(m_nBenchCountMy, team);
        }
        else
        {
            m_nBenchCountEnemy--;
            if (m_nBenchCountEnemy < 0)
            {
                m_nBenchCountEnemy = 0;
            }
            freshBenchCount(m_nBenchCountEnemy, team);
        }
    }

    /// <summary>
    /// Plays the new-hero entrance marker over a unit, only when memory performance is LEVEL_3.
    /// </summary>
    public void ShowMoreHeroNewHeroIn(GameObject hero, bool bePlayer)
    {
        if (null == hero)
        {
            return;
        }
        if (ePreformanceLv.LEVEL_3 != PreformanceStrategy.Instance.memoryPreformanceLv)
        {
            return;
        }

        BaseUnitAI script = hero.GetComponent<BaseUnitAI>();
        GameObject parentObj;
        Transform headBox = null;
        if (null != script && null != script.m_HpRoot)
        {
            headBox = script.m_HpRoot.transform;
        }
        // It hangs on the unit's HP root when one exists, or else on a new small UIPanel, scale
        // 0.003 and depth -10, under the unit.
        if (headBox)
        {
            parentObj = headBox.gameObject;
        }
        else
        {
            parentObj = new GameObject("UIPanel");
            parentObj.transform.localScale = Vector3.one*0.003f;
            parentObj.transform.parent = hero.transform;
            parentObj.transform.localPosition = Vector3.zero;
            UIPanel uiBoxScrp = parentObj.AddComponent<UIPanel>();
            uiBoxScrp.depth = -10;
        }

        GameObject showHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PvPMoreHeroNewHeroIn, parentObj);

        UI_PvPMoreHeroNewHeroInUI pvpPanel = showHead.GetComponent<UI_PvPMoreHeroNewHeroInUI>();
        // The side flag hides the other side's marker.
        if (bePlayer)
        {
            pvpPanel.m_TargetPos.SetActive(false);
        }
        else
        {
            pvpPanel.m_Pos.SetActive(false);
        }

        // The parent and all children, inactive ones included, move to the "hurtEffect" layer.
        int layer = LayerMask.NameToLayer("hurtEffect");
        parentObj.layer = layer;
        var transforms = parentObj.GetComponentsInChildren<Transform>(true);
        foreach (var tmpTran in transforms)
        {
            tmpTran.gameObject.layer = layer;
        }

        PVPNewHeroIn effScript = showHead.AddComponent<PVPNewHeroIn>();
        effScript.Init(hero, 0);
    }

    /// <summary>
    /// forward opens the tip at most once per battle and below level 30. The end of its tweens
    /// starts the hold countdown. forward = false plays the tweens in reverse, and their end hides
    /// the tip.
    /// </summary>
    public void showBatiTip(bool forward = true)
    {
        if (null == m_UIInfo.m_GameObject_BatiTip)
        {
            return;
        }
        if (UnitySystemConf.SystemData.m_ucLevel >= 30)
        {
            return; //等级>=30，无垂死鏖战
        }
        // Closing (forward = false) bypasses the once-per-battle flag.
        if (forward && m_bHasShowedBatiTip)
        {
            return;
        }
        m_UIInfo.m_GameObject_BatiTip.SetActive(true);
        m_bHasShowedBatiTip = true;
        var tipRoot = m_UIInfo.m_GameObject_BatiTip.gameObject;
        var allTweens = tipRoot.GetComponentsInChildren<UITweener>();
        // Each tween gets the finish callback, so the handler runs once per child tween.
        foreach (var tw in allTweens)
        {
            if (forward)
            {
                tw.PlayForward();
                tw.ResetToBeginning();
                tw.SetOnFinished(OnBatiTipPlayFnsh);
            }
            else
            {
                tw.PlayReverse();
                tw.ResetToBeginning();
                tw.SetOnFinished(OnBatiTipPlayRvrFnsh);
            }
        }
    }

    /// <summary>
    /// Shows the beat-game start banner and replays all its child tweens from the start.
    /// </summary>
    public void showBeating()
    {
        if (null == m_UIInfo.m_BeatgameStart)
        {
            return;
        }
        m_UIInfo.m_BeatgameStart.SetActive(true);
        var tipRoot = m_UIInfo.m_BeatgameStart.gameObject;
        var allTweens = tipRoot.GetComponentsInChildren<UITweener>();
        foreach (var tw in allTweens)
        {
            tw.ResetToBeginning();
            tw.PlayForward();
        }
    }

    private void OnBatiTipPlayFnsh()
    {
        m_fBatiTipKeepTm = 6f; //播放结束开始计时.
    }

    /// <summary>
    /// Hides the tip root once the closing tweens finish.
    /// </summary>
    private void OnBatiTipPlayRvrFnsh()
    {
        if (null == m_UIInfo.m_GameObject_BatiTip)
        {
            return;
        }
        m_UIInfo.m_GameObject_BatiTip.SetActive(false);
    }

    /// <summary>
    /// Holds the head and quality sprites of one backup roster head; InitMorePvpHeadUI wires the
    /// templates and the clones copy those links.
    /// </summary>
    public class MorePVPHeroHeadUI : MonoBehaviour
    {
        public UISprite m_heroHead;
        public UISprite m_heroQuality;
    }

    /// <summary>
    /// Runs one kill banner's life: forward tweens, a hold of m_KeepTime seconds, reverse tweens,
    /// then destroy and a lower side count.
    /// </summary>
    public class MorePvpHeadUI : MonoBehaviour
    {
        public UILabel m_Label_BackupHeroTitleText;
        public UISprite m_Sprite_FightShowHeroHead;
        public UILabel m_Label_BackupHeroName;
        public UISprite m_Sprite_FightShowBG;
        public int m_curIndex;
        /// <summary>
        /// Seconds the banner holds between its show and fade tweens.
        /// </summary>
        public float m_KeepTime = 4f;

        /// <summary>
        /// Starts the show tweens; CreateMorePvpHead calls it once per banner.
        /// </summary>
        public void InitPlayAnim()
        {
            MorePvpHeadAnim(true);
        }

        /// <summary>
        /// Reactivates the banner if needed and sends every child tween one way, with the hold step
        /// after the forward run and destruction after the reverse run.
        /// </summary>
        private void MorePvpHeadAnim(bool forward)
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
            var allTweens = gameObject.GetComponentsInChildren<UITweener>();
            foreach (var tw in allTweens)
            {
                if (forward)
                {
                    tw.PlayForward();
                    tw.ResetToBeginning();
                    tw.SetOnFinished(PvpHeadAnimBack);
                }
                else
                {
                    tw.PlayReverse();
                    tw.ResetToBeginning();
                    tw.SetOnFinished(DestroyObj);
                }
            }
        }

        /// <summary>
        /// The hold runs as a coroutine on the banner, so destroying the banner stops it.
        /// </summary>
        private void PvpHeadAnimBack()
        {
            StartCoroutine(MorePvpHeadAnimBack());
        }

        private IEnumerator MorePvpHeadAnimBack()
        {
            yield return new WaitForSeconds(m_KeepTime);
            MorePvpHeadAnim(false);
        }

        /// <summary>
        /// Called when the reverse tweens end. Unity defers Destroy to the end of the frame, so
        /// gameObject can still be looked up in the enemy slots afterward.
        /// </summary>
        private void DestroyObj()
        {
            // The count of the side owning this head drops here when the fade-out ends.
            Destroy(gameObject);
            UIBattleMain battleMain = Mgr.UI.GetPanel<UIBattleMain>(FrameID.FRAME_BATTELMAIN);
            // A banner found among the enemy slots lowers the enemy count; any other lowers the
            // player count.
            if (Array.IndexOf(battleMain.m_MorePVPHeadEnemy, gameObject) >= 0)
            {
                battleMain.m_curMorePvpHeadCountEnemy--;
            }
            else
            {
                battleMain.m_curMorePvpHeadCount--;
            }
        }
    }

    private enum InOut
    {
        In = 0,
        Out = 1,
    }
}
