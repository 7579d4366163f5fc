using System.Collections.Generic;
using UnityEngine;

public class BetterMain : UnitySystemConf.BetterMainBase
{
    public static ViewFrom m_viewFrom = ViewFrom.none;
    /// <summary>
    /// Grid span along x, stored divided by 0.3 (c_fCoverFadeOutTm) and moved 2 units inward on
    /// each side. The pair (-1000, 1000) is the unset value written by unvalueGridBound. Readers
    /// multiply by 0.3 to get a world x back.
    /// </summary>
    public static Vector2 s_vGridBound = Vector2.zero;
    /// <summary>
    /// Set in Awake to the newest instance so other code can reach the running battle without a
    /// scene search.
    /// </summary>
    public static BetterMain s_BattleInst = null;
    /// <summary>
    /// Base speed multiplier that every slow-motion scale is multiplied by. The setter rescales the
    /// live Time.timeScale so that a slow motion already running keeps its ratio: at timeScale 0.5
    /// with a base of 1, setting 2 gives 0.5 / 1 * 2 = 1.0.
    /// </summary>
    public float SetTimeScale
    {
        get
        {
            return m_fSetTimeScale;
        }
        set
        {
            // Divides out the old base first, which leaves only the slow-motion ratio before the
            // new base is applied.
            float scale = Time.timeScale / m_fSetTimeScale;
            m_fSetTimeScale = value;
            Time.timeScale = scale * m_fSetTimeScale;
        }
    }

    /// <summary>
    /// Starts at 1; RestoreTimeScale and endBenchTm return timeScale to this base.
    /// </summary>
    private float m_fSetTimeScale = 1.0f;
    /// <summary>
    /// Peak alpha of the black cover sprite. Fades in updateFillScr always clamp between 0 and this
    /// value.
    /// </summary>
    private const float m_fCoverOgrAlpha = 0.88235295f;
    /// <summary>
    /// 0.3 s fade-out time for the cover. The same 0.3 also scales s_vGridBound and sets the wait
    /// after an automatic pickup.
    /// </summary>
    private const float c_fCoverFadeOutTm = 0.3f;
    /// <summary>
    /// Cover fade speed in alpha per second: positive fades in and negative fades out.
    /// float.Epsilon means no fade, because updateFillScr acts only when the magnitude is above
    /// float.Epsilon.
    /// </summary>
    private float m_fBlackCoverFadeV = float.Epsilon;
    /// <summary>
    /// True until the first PVP auto skill succeeds; pvpCheckAutoSkill uses it to break a tie on
    /// that first cast.
    /// </summary>
    private bool m_bPvpFirstActSkl = true;
    /// <summary>
    /// Default verification version. getClientVeriyInfo writes it into a key frame and then
    /// overwrites it with the parsed client version.
    /// </summary>
    public const ushort s_verifyVer = 1703;
    public GameObject gunHero { get; set; }
    public GameObject gunHeroEnemy { get; set; }
    public BetterCreater RoleCreater { get; set; }
    public float BossBornTotalTime { get; set; }
    /// <summary>
    /// Gun-skill focus time left, in scaled seconds. startGunSkillFoucs refuses a new focus while
    /// this is above float.Epsilon.
    /// </summary>
    private float m_fGunFocusTm = float.Epsilon;
    /// <summary>
    /// Countdown in fixed-step seconds after an automatic pickup; when it runs out, updatePickTm
    /// ends the battle or starts the next wave. -1 means idle.
    /// </summary>
    private float m_fAutopickTmr = -1;
    /// <summary>
    /// Short delay set by OnBattleOver when chests are still on the floor; when it runs out, all
    /// chests are picked automatically. -1 means idle.
    /// </summary>
    private float m_fAutopickDlytm = -1f;
    /// <summary>
    /// Bench-selection slowdown time left, in real seconds; -1 means idle.
    /// </summary>
    private float m_fBenchSelTm = -1;
    /// <summary>
    /// Rate, in scale units per real second, at which updateBenchSelTm lowers timeScale.
    /// </summary>
    private float m_fBenchSelTmV = 0.5f;
    /// <summary>
    /// Req_Err counts as "not forced". ForceTerminate writes Req_Win or Req_Failure, and later
    /// checks then treat the battle as decided.
    /// </summary>
    public SituationType ForceTerminateType { get; set; }
    /// <summary>
    /// Starts true only in PVP.
    /// </summary>
    public bool AutoFight { get; set; }
    /// <summary>
    /// Seconds since the last screen lock ended, advanced once per fixed step while it is not
    /// negative. PVP auto skills wait until it reaches 0.7. Start sets float.MaxValue, and EndLock
    /// resets it to 0.
    /// </summary>
    public float AutoFtAckSklTm { get; set; }

    /// <summary>
    /// Real-time delay before the slow motion described by m_CamDelay is applied; Update counts it
    /// down.
    /// </summary>
    public float StoryLineMonDelay
    {
        get
        {
            return m_fStoryLineMonDelay;
        }
        set
        {
            m_fStoryLineMonDelay = value;
        }
    }

    /// <summary>
    /// Ramp-down time for slow motion. Apart from updateSlomo's own countdown, this setter is the
    /// only writer of m_fSlomoCostTm, and while that value is positive updateSlomo lowers timeScale
    /// gradually instead of at once.
    /// </summary>
    public float StoryLineScaleCost
    {
        get
        {
            return m_fSlomoCostTm;
        }
        set
        {
            m_fSlomoCostTm = value;
        }
    }
    /// <summary>
    /// Plain auto-properties describing battle state, read and written by other components.
    /// </summary>
    public float BattleMidZ { get; set; }
    public bool IsBattleOver { get; set; }
    public bool beatingMode { get; set; }
    public AccountBase accountBase;
    public StateController scller;
    public UISprite nuqi;

    /// <summary>
    /// Slow-motion state shared by slomo and updateSlomo: hold time, start delay, target scale,
    /// restore time, restore speed, ramp-down time and ramp-down speed. Every timer here counts
    /// real seconds, Time.deltaTime divided by Time.timeScale.
    /// </summary>
    private float m_fSlomoTm;
    private float m_fSlomoDelayTm;
    private float m_fSlomoScale;
    private float m_fSlomoRestoreCostTm;
    private float m_fRestSpeed;
    private float m_fSlomoCostTm;
    private float m_fScaleSpeed;

    /// <summary>
    /// Camera motions are created lazily on first use and then reused: one locks onto a position,
    /// one fades to a target, and one applies a move immediately.
    /// </summary>
    private CameraMotion m_cmLockPos;
    private CameraMotion m_cmLockTarget;
    private CameraMotion m_cmRealApply;
    public FightCamera m_FightCamera;
    public static ShakeCamera m_comShakeCamera;

    /// <summary>
    /// Scene root found by tag in Start. darkAllStatics walks it, and the gun focus hides it.
    /// </summary>
    private GameObject m_pSceneRoot;
    /// <summary>
    /// Seconds the screen stays filled with a flat color. fillScreenColor sets it and updateFillScr
    /// counts it down.
    /// </summary>
    private float m_fFillScrTm;
    private GameObject m_sceneBG;

    /// <summary>
    /// Delay before the final-kill effect plays, and the dead unit it is centred on. onSomeoneDead
    /// sets both when the last wave is cleared.
    /// </summary>
    private float m_fTerminateDelay;
    private GameObject m_TerminateObj;
    /// <summary>
    /// Static meshes dimmed by darkAllExcept, kept with their original shader and color so
    /// restoreDark can put them back.
    /// </summary>
    private List<stDarkObjInfo> m_listDarkeds;
    private List<stDarkObjInfo> m_listDarkChars;

    /// <summary>
    /// Screen-lock time left in fixed-step seconds. Above zero means locked, which is what
    /// isLockScr reports.
    /// </summary>
    private float m_fLockScrTime;

    /// <summary>
    /// Target position of the battle root. FlowTgb moves the root toward it while m_bSwitchScene is
    /// set.
    /// </summary>
    private Vector3 m_vDestPos;
    /// <summary>
    /// Rest x of the root for the current wave. adjustBattlePos can shift m_vDestPos by at most 0.4
    /// either way from it.
    /// </summary>
    private float m_finalDestX;
    private bool m_bSwitchScene;
    /// <summary>
    /// Camera background color saved by saveCamBkgndColor and put back after a color fill.
    /// </summary>
    public Color m_camBkColor;

    /// <summary>
    /// Boss-born data copied from config by BeginBossBorn and read later by the asynchronous
    /// CreatModel and CreateEffect callbacks.
    /// </summary>
    private GameObject m_HeroModel;
    private Vector3 m_MosterBornPos;
    private string m_MonsterName;
    private float m_MonsterRotateVal;
    private string m_MonsterBornEffect;
    private float m_MonsterBornScale;

    /// <summary>
    /// Countdown in scaled seconds before Update runs the Lua story function named in
    /// m_StoryLineFucName.
    /// </summary>
    private float m_fStoryLineDelay;
    private string m_StoryLineFucName;
    private float m_fStoryLineMonDelay;

    /// <summary>
    /// Slow-motion settings that Update applies when StoryLineMonDelay runs out. All of durTime and
    /// restoreTm must be nonzero for anything to happen.
    /// </summary>
    public stStoryLineCamDelay m_CamDelay;
    public GameObject goMusic;
    public BossFightBase bossFight;

    /// <summary>
    /// Set once the end-of-dungeon story has started. OnBattleOver is called again when the story
    /// finishes, and this flag keeps it from starting the story a second time.
    /// </summary>
    private bool m_bEndStoryLineRun;

    /// <summary>
    /// Extra camera that renders only the SkillCamera layer, plus the black cover in front of the
    /// 3D camera. Both are built once by initSkillCamera.
    /// </summary>
    public GameObject m_SkillCamera;
    public GameObject m_BlackCover;
    private UISprite m_BlackCoverSpr;
    /// <summary>
    /// Gun-focus state: the hero being focused, the sight UI, the temporary hero clone, the saved
    /// camera rotation, and the start, end and duration of the clone's slide.
    /// </summary>
    private GameObject m_gunHero;
    private Transform m_FoucsSight;
    private GameObject m_FocusClone;
    private Quaternion m_camQuat;
    private Vector3 m_shakeSrc;
    private Vector3 m_shakeDst;
    private float m_fShakeDur;

    /// <summary>
    /// One byte per dropped chest, holding the value stored on that chest (1 for a single item, or
    /// a count of up to 10). distrDropitems fills it.
    /// </summary>
    private byte[] m_aryDropPacks;
    /// <summary>
    /// Number of entries of m_aryDropPacks in use.
    /// </summary>
    private ushort m_usDropPackCount;
    /// <summary>
    /// Chests still lying on the floor. Picking one removes it from this list.
    /// </summary>
    private List<GameObject> m_aryItemDroped;
    /// <summary>
    /// True while the left mouse button is held. Picking works during the hold, so dragging the
    /// pointer over chests collects them one by one.
    /// </summary>
    private bool m_mouseD = false;

    /// <summary>
    /// Skill and time totals copied into ClientVerifyInfo by getClientVeriyInfo.
    /// </summary>
    public int m_uiTeamPlayerTotalSklCnt;
    public int m_uiTeamEnemyTotalSklCnt;
    /// <summary>
    /// Battle time in fixed-step seconds. It advances only while fighting, not paused and not
    /// screen-locked.
    /// </summary>
    public float m_uiBattleTime;
    /// <summary>
    /// Time since the fight started, including locked periods. addKeyFrame stamps frames with it in
    /// microseconds.
    /// </summary>
    public float m_fTmSinceFight;
    /// <summary>
    /// Enemy HP total recorded by onBattleInitFinished; it is the baseline for the damage reported
    /// at verification.
    /// </summary>
    private int m_nEnemyHpOgrTotal = 0;

    /// <summary>
    /// Fixed-step accumulator. Update adds each frame's Time.deltaTime and runs one simulation step
    /// for every 0.02 s it holds.
    /// </summary>
    private float m_fTmSum = 0;
    private float m_fFrameDt = 0.02f;

    /// <summary>
    /// When set, m_uiBattleTime stops advancing while the other timers keep running.
    /// </summary>
    public bool m_bPasueBattleTm;

    /// <summary>
    /// Set by setReady2NextWave. Update handles it once, after the fixed steps of that frame.
    /// </summary>
    private bool m_bReady2NextWave = false;
    /// <summary>
    /// Cached from GunSkillData in Start; the player's gun skill is auto-fired in PVP only when
    /// this is true.
    /// </summary>
    private bool m_bSelfHaveGun = false;
    /// <summary>
    /// PVP turn order built once by initPvpPlayerQueue. Bench heroes sent in later are appended to
    /// it.
    /// </summary>
    private List<BaseUnitAI> m_lstPvpPlayerQueue = null;
    /// <summary>
    /// Hero and gun index of a pending active-skill request. procPveActSkills clears them when an
    /// automatic skill fires.
    /// </summary>
    public int m_nTryGunSklIdx = -1;
    public int m_nTryAcSklHeroID;
    private bool m_bWaitAckBattleOver = false;
    /// <summary>
    /// Bench hero requested by the UI. procSendBenchHero handles it at the next fixed step and then
    /// resets it to 0.
    /// </summary>
    public int m_nTrySendBenchHeroID;
    /// <summary>
    /// Enemy deaths waiting for a bench replacement. At most 24 are kept, and further deaths are
    /// dropped until procDeadQueueSendBench empties the queue.
    /// </summary>
    private const short c_sDeadQueueCapticy = 24;
    private short m_sDeadQueueNum = 0;
    private UnitySystemConf.BaseUnitAIBase.TeamType[] m_aryDeadQueue = new UnitySystemConf.BaseUnitAIBase.TeamType[c_sDeadQueueCapticy];
    private GameObject s_testEffect;
    private bool isFirstFight = true;

    /// <summary>
    /// Operation log sent for verification. addKeyFrame appends to it, and getClientVeriyInfo
    /// appends two summary frames to the same list.
    /// </summary>
    public List<stBattleKeyFrame> m_bframes = new List<stBattleKeyFrame>();

    public void TestRemovePlayer()
    {
        BetterCreater creater = base.gameObject.GetComponent<BetterCreater>();
        creater.TestRemovePlayer();
    }
    /// <summary>
    /// Queues only enemy deaths, and none beyond the capacity. The team is stored, but the consumer
    /// reads only the count.
    /// </summary>
    private void addDeadQueue(UnitySystemConf.BaseUnitAIBase.TeamType team)
    {
        if (team != UnitySystemConf.BaseUnitAIBase.TeamType.EmenyTeam)
        {
            return;
        }
        if (m_sDeadQueueNum >= c_sDeadQueueCapticy)
        {
            return;
        }
        m_aryDeadQueue[m_sDeadQueueNum++] = team;
    }
    /// <summary>
    /// Runs every fixed step. For each queued death it picks the next eligible enemy bench hero and
    /// sends it in at a free slot of that hero's configured position. On success it logs a type 1
    /// key frame; in PVE the hero's index in the bench list is logged instead of its ID.
    /// </summary>
    private void procDeadQueueSendBench()
    {
        if (m_sDeadQueueNum < 1)
        {
            return;
        }
        UnitySystemConf.BaseUnitAIBase.TeamType team = UnitySystemConf.BaseUnitAIBase.TeamType.EmenyTeam;
        // Each pass can choose a different hero, because sendBenchInBattle puts the last one into
        // the battle and isHeroInBattle then excludes it.
        for (short i = 0; i < m_sDeadQueueNum; ++i)
        {
            int heroid = getNextBenchHero(team);
            if (heroid > 0)
            {
                int posidx = StaticMethod.getEnemyTeamCfgPos(heroid);
                Vector3 bornpos = calBenchBornPos(posidx, team);
                if (sendBenchInBattle(team, bornpos, heroid))
                {
                    if (SystemGlobal.isPVE())
                    {
                        heroid = getBenchHeroIdx(heroid, team);
                    }
                    addKeyFrame(1, (uint)heroid, (ushort)team);
                }
            }
        }
        // The queue is emptied even when no hero could be sent, so a death that got no replacement
        // is not retried.
        m_sDeadQueueNum = 0;
    }
	//===========================================================================
    void Awake()
    {
        // Static hand-off: later instances replace earlier ones.
        s_BattleInst = this;
		// Camera tagged BattleNumCamera. EndLock turns it back on when a lock ends.
		blood_camar = GameObject.FindGameObjectWithTag ("BattleNumCamera");
    }
    void Start()
    {
        // Registers the battle-end replies that Update waits for after GoToMain, each with the
        // time-out handler.
        addBattleOverMsgWait();

        m_bWaitAckBattleOver = false;
        // Pass ID 3 skips pre-filling the battle-number pool.
        if (3 != Mgr.Prop.WorldMap.m_passID)
        {
            BattleNumberPool.Instance().preInitPool();
        }

        beatingMode = false;
        SystemGlobal.m_SceneTypeID = (ushort)SceneType.ST_BATTLE_ECTYPE;
        // Clears the shared grid bound before calGridBound, which otherwise keeps whatever an
        // earlier battle left in the static field.
        unvalueGridBound();
        tggb = transform.FindChild("tggb").gameObject;
        // totleWave is the number of enemy wave lists; curreWave indexes them starting from 1.
        totleWave = emenyAllList.Count;
        accountBase = AccountBase.Instance();
        scller = GetComponent<StateController>();

        m_fSlomoTm = 0;

        if (null == m_comShakeCamera)
        {
            m_comShakeCamera = GameObject.FindGameObjectWithTag("GameController").GetComponent<ShakeCamera>();
        }
        
        m_pSceneRoot = GameObject.FindGameObjectWithTag("SceneRoot");
        m_sceneBG = GameObject.FindGameObjectWithTag("SceneBG");

        CData_EctypeScene_Element sce = CData_EctypeScene.GetInstance().GetValue_ByID(Mgr.Prop.WorldMap.GetSceneID());
        // s_fBattleStartPos is the x offset FightStart adds when it checks whether the lead player
        // has reached the fight line.
        s_fBattleStartPos = 0;
        // A map start position of 2 places the root one office_sce to the right of the tggb marker
        // and stores the marker as the destination and rest x.
        if (sce.m_MapStartPos == 2)
        {
            Vector3 pos = new Vector3(tggb.transform.position.x + office_sce, tggb.transform.position.y, tggb.transform.position.z);
            transform.position = pos;
            s_fBattleStartPos = office_sce;
            m_vDestPos = tggb.transform.position;
            m_finalDestX = m_vDestPos.x;
        }

        calGridBound();

        m_camBkColor = Color.white;
        m_fLockScrTime = -1;
        IsBattleOver = false;

        if (null == bossFight)
        {
            bossFight = base.gameObject.AddComponent<BossFightBase>();
        }

        // Req_Err marks the battle as not yet decided.
        ForceTerminateType = SituationType.Req_Err;

        // Gives EctypeCondition a static reference back to this battle.
        EctypeCondition.s_bm = this;

        AutoFight = SystemGlobal.s_BattleType == BattleType.BaType_PVP;
        // float.MaxValue means the 0.7 s wait of the PVP auto skill is already met before the
        // first lock.
        AutoFtAckSklTm = float.MaxValue;

        m_bEndStoryLineRun = false;
        m_fAutopickTmr = -1;
        m_mouseD = false;

        m_fAutopickDlytm = -1f;

        m_bPvpFirstActSkl = true;

        m_fTmSum = 0;

        SystemGlobal.s_BattleState = BattleState.BaType_Start;
        m_bReady2NextWave = false;
        GunSkillData gunSkillData = GunSkillData.GetInstance();
        m_bSelfHaveGun = gunSkillData.GetBeHaveGun();
    }
    /// <summary>
    /// Call once all units exist. The enemy HP recorded here is what getClientVeriyInfo subtracts
    /// from to report damage dealt.
    /// </summary>
    public void onBattleInitFinished()
    {
        m_nEnemyHpOgrTotal = calEnemyTotalHP();
    }
    /// <summary>
    /// Builds the skill camera and black cover only once. Both are parented to the main 3D camera
    /// so they follow it.
    /// </summary>
    private void initSkillCamera()
    {
        if (m_SkillCamera != null)
            return;
        GameObject cm3d = GetComponent<BetterCreater>().cm3d;
        if ((GameObject)null == cm3d)
        {
            ILog.Warn("cm3d is null");
            return;
        }
        // The new camera copies the main camera's field of view and viewport and sits at its
        // origin, so the two views line up exactly.
        GameObject g = new GameObject();
        g.AddComponent<Camera>();
        g.tag = "";
        g.transform.parent = cm3d.transform;
        g.name = "camskill";
        g.camera.fieldOfView = cm3d.camera.fieldOfView;
        g.camera.rect = cm3d.camera.rect;
        g.transform.localPosition = Vector3.zero;
        g.transform.localRotation = Quaternion.identity;
        g.gameObject.layer = LayerMask.NameToLayer("SkillCamera");
        // Renders only the SkillCamera layer and clears only depth, so units moved to that layer
        // are drawn over the dimmed main view.
        int mask = 1 << LayerMask.NameToLayer("SkillCamera");
        g.camera.cullingMask = mask;
        for (int i = g.transform.childCount - 1; i >= 0; --i)
        {
            Destroy(g.transform.GetChild(i).gameObject);
        }
        // Depth-only clearing keeps the main camera's picture underneath.
        g.camera.clearFlags = CameraClearFlags.Depth;
        m_SkillCamera = g;
        // Starts hidden; darkAllExcept turns it on and restoreDark turns it off.
        m_SkillCamera.camera.gameObject.SetActive(false);
        g.AddComponent<FogSetting>();

        // The cover is an NGUI panel placed 1.5 units in front of the camera, turned 180 degrees
        // around y and scaled by 300 so one sprite covers the view.
        GameObject cover = new GameObject();
        cover.AddComponent<UIPanel>();
        cover.transform.parent = cm3d.transform;
        cover.name = "FullScrCover";
        cover.layer = LayerMask.NameToLayer("environment");

        // Without the preload atlas the cover object stays unassigned, and every user of
        // m_BlackCover checks for null.
        UIAtlas preload = Mgr.UI.Root.GetAtlas("newUIsource_PreLoading");
        if ((UIAtlas)null == preload)
            return;
        m_BlackCoverSpr = NGUITools.AddSprite(cover, preload, "Pre_BlackBlock");
        cover.transform.localPosition = new Vector3(0.0f, 0.0f, 1.5f);
        cover.transform.localRotation = Quaternion.Euler(new Vector3(-2.0f, 180.0f, 0.0f));
        cover.transform.localScale = new Vector3(300, 300, 300);
        m_BlackCover = cover;
        m_BlackCover.SetActive(false);
    }
    /// <summary>
    /// False when the skill camera has not been built yet.
    /// </summary>
    public bool isSkillCameraActive()
    {
        if ((GameObject)null == m_SkillCamera)
            return false;
        return m_SkillCamera.gameObject.activeSelf;
    }
    /// <summary>
    /// Pauses or resumes AI for the current wave only; curreWave of 1 reads list 0.
    /// </summary>
    public void turnBossAI(bool on)
    {
        if (curreWave - 1 < emenyAllList.Count)
        {
            foreach (BaseUnitAI sc in emenyAllList[curreWave - 1].emenyList)
            {
                BaseUnitAI be = sc;
                if (on)
                {
                    be.OnPlayAI();
                }
                else
                {
                    be.OnPausedAI();
                }
            }
        }
    }
    /// <summary>
    /// Also shows or hides each player's render while its AI is switched.
    /// </summary>
    public void turnPlayerAI(bool on)
    {
        for (int i = 0; i < playerList.Count; ++i)
        {
            BaseUnitAI be = playerList[i];
            be.showRender(on);
            if (on)
            {
                be.OnPlayAI();
            }
            else
            {
                be.OnPausedAI();
            }
        }
    }
    public void checkBornCamEffect()
    {
        float scale;
        string unitname;
        int BornEffeID = getCurWaveBornEffID(curreWave, out scale, out unitname);
    }
    /// <summary>
    /// End delegate for the Lua story; it goes back into OnBattleOver with the win code 0.
    /// </summary>
    public void OnStoryLineFinished()
    {
        OnBattleOver(0);
    }
    /// <summary>
    /// Reads the current wave's monster config. With endOfEctype false it schedules the wave's
    /// story script after its delay. With true it starts the end-of-dungeon script once and opens
    /// the black-line frame. Returns true when a script was scheduled, which callers use to hold
    /// back the normal flow.
    /// </summary>
    public bool checkStoryLine(bool endOfEctype = false)
    {
        // A pass with no config entry schedules nothing.
        CData_EctypeCfg_Element ectype = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
        if (ectype.GetError())
        {
            return false;
        }
        // Waves beyond the configured monster list schedule nothing.
        if (curreWave - 1 >= ectype.m_MonsterCfg.Length)
        {
            return false;
        }
        CData_EctypeMonster_Element monster = CData_EctypeMonster.GetInstance().GetValue_ByIndex(ectype.m_MonsterCfg[curreWave - 1]);
        if (endOfEctype)
        {
            // A script name of "0" means no end script, and m_bEndStoryLineRun keeps the second
            // OnBattleOver from starting it again, so that call then falls through to the result
            // screens.
            if (!monster.GetError() && !System.String.Equals(monster.m_ScriptPathEnd, "0")
                && !m_bEndStoryLineRun)
            {
                m_bEndStoryLineRun = true;
                // A tiny positive delay makes Update run the script on its next frame.
                m_fStoryLineDelay = 0.001f;
                m_StoryLineFucName = monster.m_ScriptPathEnd;
                // When the script finishes, OnStoryLineFinished calls OnBattleOver(0) again.
                CLuaFightStoryLine.GetInstance().SetEndDelegate(this.OnStoryLineFinished);
                UI_BlackLinePanel.Instance.ResetView();
                Mgr.UI.Active(FrameID.FRAME_BLACKLINE, BlackLineTweenGroup.AutoPlay);
                UIBattleMain battlemain = Mgr.UI.GetPanel<UIBattleMain>(FrameID.FRAME_BATTELMAIN);
                // Resets the combo display so it shows nothing during the story.
                if (battlemain.Actived)
                {
                    Combo c = battlemain.m_UIInfo.m_Combo.GetComponent<Combo>();
                    c.InitCombo();
                    c.beFade = false;
                }
                return true;
            }
        }
        else
        {
            // A delay of 0 means this wave has no opening script.
            if (!monster.GetError() && 0 != monster.m_ScriptDelay)
            {
                // Config delays are in milliseconds: 1500 becomes 1.5 s, counted in scaled time by
                // Update.
                m_fStoryLineDelay = monster.m_ScriptDelay / 1000.0f;
                m_StoryLineFucName = monster.m_ScriptPath;
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Writes the unset value that calGridBound and adjustBattlePos test for with -999.
    /// </summary>
    private void unvalueGridBound()
    {
        s_vGridBound.x = -1000f;
        s_vGridBound.y = 1000f;
    }
    /// <summary>
    /// Runs only while the bound is unset. It reads the GridBase and GridBaseend markers under
    /// Gthepic and keeps the sentinel for any marker that is missing.
    /// </summary>
    private void calGridBound()
    {
        if (s_vGridBound.x > -999f)
            return;
        Transform gthe = transform.FindChild("Gthepic");
        if (null == gthe)
        {
            return;
        }
        Transform grid = gthe.FindChild("GridBase");
        if (null != grid)
        {
            // Stored in 0.3 units and moved 2 units inward. A GridBase at world x 3 gives 3 / 0.3
            // + 2 = 12, and users multiply by 0.3 again to get 3.6.
            s_vGridBound.x = (grid.position.x / c_fCoverFadeOutTm) + 2;
        }
        Transform gridend = gthe.FindChild("GridBaseend");
        if (null != gridend)
        {
            // Same scaling as the left edge, moved 2 units inward from the right.
            s_vGridBound.y = (gridend.position.x / c_fCoverFadeOutTm) - 2;
        }
    }
    /// <summary>
    /// Saves the background color so updateFillScr can put it back after a color fill.
    /// </summary>
    public void saveCamBkgndColor()
    {
        GameObject cm3d = GetComponent<BetterCreater>().cm3d;
        if ((bool)cm3d)
        {
            Camera temp = cm3d.camera;
            m_camBkColor = temp.backgroundColor;
        }
    }

    /// <summary>
    /// Runs once per frame as a sequence of phases: start delay, optional ramp down to the target
    /// scale, hold, then a gradual return to the base scale. Each timer is lowered by real time
    /// (deltaTime / timeScale). For example, slomo(0.02, 0, 0, 2.2) sets the scale to 0.02, skips
    /// the hold, raises the scale by 0.98 / 2.2 ≈ 0.445 per scaled second for 2.2 real seconds, and
    /// then snaps to the base.
    /// </summary>
    private void updateSlomo()
    {
        // With time stopped this does nothing, so whatever set timeScale to 0 has to restore it.
        if (Time.timeScale <= float.Epsilon)
            return;

        // Delay phase. It ends by applying the target at once through slomo, unless a ramp-down
        // time is set.
        if (m_fSlomoDelayTm > 0)
        {
            // Dividing by timeScale turns the scaled frame time back into real time.
            m_fSlomoDelayTm -= Time.deltaTime / Time.timeScale;
            if (m_fSlomoDelayTm <= 0)
            {
                // slomo is called with a delay of 0, which writes the target scale immediately and
                // restarts the hold and restore timers.
                if (m_fSlomoCostTm <= 0)
                {
                    slomo(m_fSlomoScale, m_fSlomoTm, 0, m_fSlomoRestoreCostTm);
                }
            }
            // Ramp speed is chosen so the scale drops from 1 to the target over the ramp time,
            // e.g. (1 - 0.2) / 0.5 = 1.6 per second.
            if (m_fSlomoCostTm > 0)
            {
                m_fScaleSpeed = (1 - m_fSlomoScale) / m_fSlomoCostTm;
            }
        }
        else
        {
            // Ramp phase. The scale is lowered gradually, and the target is applied exactly when
            // the ramp time runs out.
            if (m_fSlomoCostTm > 0)
            {
                m_fSlomoCostTm -= Time.deltaTime / Time.timeScale;
                // The ramp stops lowering once timeScale is at or below the target; it never goes
                // below 0.
                if (m_fScaleSpeed > 0 && Time.timeScale > m_fSlomoScale)
                {
                    float nextscale = Time.timeScale - m_fScaleSpeed * m_fSetTimeScale * Time.deltaTime;
                    if (nextscale < 0)
                    {
                        nextscale = 0;
                    }
                    Time.timeScale = nextscale;
                }
                // slomo with a delay of 0 fixes the scale at the target and arms the hold and
                // restore timers. m_fSlomoCostTm is now at or below 0, so later frames take the
                // hold branch.
                if (m_fSlomoCostTm <= 0)
                {
                    slomo(m_fSlomoScale, m_fSlomoTm, 0, m_fSlomoRestoreCostTm);
                }
            }
            else if (m_fSlomoTm > 0)
            {
                // Hold phase, counted in real seconds.
                float deltatm = Time.deltaTime / Time.timeScale;
                m_fSlomoTm -= deltatm;
                if (m_fSlomoTm <= 0)
                {
                    // With no restore time the scale jumps straight back to the base. Otherwise it
                    // takes a first restore step, and the restore branch carries on in later
                    // frames.
                    if (m_fSlomoRestoreCostTm < 0.01f)
                    {
                        slomo(1, 0, 0, 0);
                    }
                    else
                    {
                        Time.timeScale += (m_fRestSpeed * Time.deltaTime);
                        Time.timeScale *= m_fSetTimeScale;
                    }
                }
            }
            else if (m_fSlomoRestoreCostTm > 0)
            {
                // Restore phase, counted in real seconds. The scale climbs toward the base, and
                // slomo(1, 0, 0, 0) fixes it exactly when the timer runs out.
                float deltatm = Time.deltaTime / Time.timeScale;
                m_fSlomoRestoreCostTm -= deltatm;
                if (m_fSlomoRestoreCostTm <= 0)
                {
                    slomo(1, 0, 0, 0);
                }
                else
                {
                    // Works on the ratio to the base scale so the base multiplier stays out of the
                    // climb. The ratio is capped at 1.
                    float restSpeed = m_fRestSpeed;
                    float nowscale = Time.timeScale / m_fSetTimeScale;
                    nowscale += restSpeed * Time.deltaTime;
                    if (nowscale > 1)
                    {
                        nowscale = 1;
                    }

                    Time.timeScale = (nowscale) * m_fSetTimeScale;
                }
            }
        }
    }
    /// <summary>
    /// Runs once per frame. It moves the cover alpha toward its fade direction and counts down the
    /// color fill, starting the fade-out in the last 0.3 s and restoring the scene when the fill
    /// ends.
    /// </summary>
    private void updateFillScr()
    {
        // Frozen time also freezes the cover fade.
        if (Time.timeScale <= float.Epsilon)
            return;

        // In beating mode the cover stays hidden and the fill timer is not advanced.
        if (beatingMode)
        {
            if (m_BlackCover != null && m_BlackCover.activeSelf)
                m_BlackCover.SetActive(false);
            return;
        }
        // Fades only while a direction is set and the cover exists, is active and has its sprite.
        if (Mathf.Abs(m_fBlackCoverFadeV) > float.Epsilon
            && m_BlackCover != null && m_BlackCover.activeSelf && (UISprite)null != m_BlackCoverSpr)
        {
            Color sctemp = m_BlackCoverSpr.color;
            // Fading in: alpha rises by about 2.94 per second (0.882 / 0.3) until it reaches the
            // peak, and then the fade stops.
            if (m_fBlackCoverFadeV > 0.0f)
            {
                if (sctemp.a < m_fCoverOgrAlpha)
                {
                    sctemp.a += Time.deltaTime * m_fBlackCoverFadeV;
                }
                else
                    m_fBlackCoverFadeV = float.Epsilon;
            }
            else
            {
                // Fading out: once alpha reaches 0 the fade stops and the cover is hidden.
                if (sctemp.a > 0.0f)
                {
                    sctemp.a += Time.deltaTime * m_fBlackCoverFadeV;
                }
                else
                {
                    m_fBlackCoverFadeV = float.Epsilon;
                    m_BlackCover.SetActive(false);
                }
            }
            // Clamps the step that overshoots, so alpha never leaves the range from 0 to the peak.
            if (sctemp.a > m_fCoverOgrAlpha)
            {
                sctemp.a = m_fCoverOgrAlpha;
            }
            else if (sctemp.a < 0.0f)
            {
                sctemp.a = 0.0f;
            }
            m_BlackCoverSpr.color = sctemp;
        }
        // Fill countdown. Dividing by the scale capped at 1 counts real time under slow motion but
        // plain frame time when the game runs faster than 1.
        if (m_fFillScrTm > 0)
        {
            float timeScale = Time.timeScale;
            if (timeScale > 1.0f)
                timeScale = 1.0f;
            float deltatm = Time.deltaTime / timeScale;
            m_fFillScrTm -= deltatm;
            if (m_fFillScrTm <= 0)
            {
                // Ends the fill: restores the saved background color, shows the sun again, clears
                // the timer through fillScreenColor, and undoes the dimming.
                fillScreenColor(0, m_camBkColor, true);
                restoreDark();
            }
            // In the last 0.3 s the cover fades out at the same rate it faded in. This is set
            // again every frame until the fill ends.
            if (m_fFillScrTm <= c_fCoverFadeOutTm)
            {
                m_fBlackCoverFadeV = -m_fCoverOgrAlpha / c_fCoverFadeOutTm;
            }
        }
    }
    /// <summary>
    /// Dims the scene for a skill shot. It turns on the skill camera, fades the black cover in from
    /// alpha 0, moves other units' skill effects to the effect layer, marks every unit except objex
    /// as dark and, unless justChar is set, dims the static meshes under root (the scene root when
    /// root is null). Only what the latest call recorded can be restored by restoreDark.
    /// </summary>
    public void darkAllExcept(GameObject root, GameObject objex, Shader shader0, bool justChar = false)
    {
        // Turned on first, so the excepted unit is already visible over the cover when the fade
        // starts.
        if (m_SkillCamera != null)
            m_SkillCamera.camera.gameObject.SetActive(true);
        if (m_BlackCover != null && !m_BlackCover.activeSelf)
        {
            m_BlackCover.SetActive(true);
            if ((UISprite)null != m_BlackCoverSpr)
            {
                m_BlackCoverSpr.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
            }
        }
        // Fades in over 0.3 s: 0.88235295 / 0.3 alpha per second.
        m_fBlackCoverFadeV = m_fCoverOgrAlpha / c_fCoverFadeOutTm;

        if (null == root)
        {
            root = m_pSceneRoot;
        }
        if (null == m_listDarkeds)
        {
            m_listDarkeds = new List<stDarkObjInfo>();
        }
        if (null == m_listDarkChars)
        {
            m_listDarkChars = new List<stDarkObjInfo>();
        }
        // Skill effects of all units except objex move to the effect layer; restoreDark returns
        // them to their owners' layers.
        modifyAllCharsEffectsLayerExp(objex, LayerMask.NameToLayer("effect"));
        if (null != objex)
        {
            BaseUnitAI tbaseai = objex.GetComponent<BaseUnitAI>();
            tbaseai.setDark(false);
        }
        // Dimmed statics get the Transparent/Diffuse shader.
        Shader shader = Shader.Find("Transparent/Diffuse");
        // The records are cleared before dimming, so restoreDark undoes only this call's changes.
        m_listDarkeds.Clear();
        m_listDarkChars.Clear();
        if (!justChar)
            darkAllStatics(root, shader);
        darkAllCharactersExcept(objex);
    }
    
    /// <summary>
    /// Depth-first over every descendant of root. Each MeshRenderer has its shader and color
    /// recorded and then gets the new shader and a color at a quarter of each RGB channel, alpha
    /// unchanged.
    /// </summary>
    private void darkAllStatics(GameObject root, Shader shader)
    {
        if (null != root)
        {
            foreach (Transform ttemp in root.transform)
            {
                GameObject tg = ttemp.gameObject;
                MeshRenderer mr = tg.GetComponent<MeshRenderer>();
                if (null != mr)
                {
                    stDarkObjInfo objinfo = new stDarkObjInfo();
                    objinfo.render = mr;
                    // Reading material makes Unity give the renderer its own material instance, so
                    // only this object changes.
                    objinfo.shader = mr.material.shader;
                    mr.material.shader = shader;
                    Color cmp = mr.material.color;
                    objinfo.clr = cmp;
                    // (0.8, 0.4, 0.2) becomes (0.2, 0.1, 0.05).
                    cmp.r *= 0.25f;
                    cmp.g *= 0.25f;
                    cmp.b *= 0.25f;
                    mr.material.color = cmp;
                    objinfo.obj = tg;
                    objinfo.shadowclr = Color.red;
                    m_listDarkeds.Add(objinfo);
                }
                // Recurses into every child whether or not it had a renderer.
                darkAllStatics(tg, shader);
            }
        }
    }
    private void darkACharater(GameObject obj)
    {
        if (null == obj)
            return;
        BaseUnitAI sc = obj.GetComponent<BaseUnitAI>();
        if (null == sc)
            return;
        sc.setDark(true);
    }
    /// <summary>
    /// Marks every player and current-wave enemy as dark except objex; BaseUnitAI.setDark does the
    /// actual dimming.
    /// </summary>
    private void darkAllCharactersExcept(GameObject objex)
    {
        for (int i = 0; i < playerList.Count; ++i)
        {
            GameObject tg = playerList[i].gameObject;
            if (tg != objex)
                darkACharater(tg);
        }
        foreach (BaseUnitAI sa in emenyAllList[curreWave - 1].emenyList)
        {
            if (sa.gameObject != objex)
                darkACharater(sa.gameObject);
        }
    }
    /// <summary>
    /// Moves every player and current-wave unit except objex onto one layer through ObjectManager.
    /// </summary>
    private void modifyAllCharsLayerExp(GameObject objex, int layer)
    {
        for (int i = 0; i < playerList.Count; ++i)
        {
            GameObject tg = playerList[i].gameObject;
            if (tg != objex)
                ObjectManager.OnModificationLayer(tg, layer);
        }
        foreach (BaseUnitAI sa in emenyAllList[curreWave - 1].emenyList)
        {
            if (sa.gameObject != objex)
                ObjectManager.OnModificationLayer(sa.gameObject, layer);
        }
    }
    /// <summary>
    /// Moves the skill effects of every unit except objex onto the given layer.
    /// </summary>
    private void modifyAllCharsEffectsLayerExp(GameObject objex, int layer)
    {
        for (int i = 0; i < playerList.Count; ++i)
        {
            GameObject tg = playerList[i].gameObject;
            if (tg != objex)
            {
                BaseUnitAI sc = tg.GetComponent<BaseUnitAI>();
                sc.modifySkillEffectsLayer(layer, 0);
            }
        }
        foreach (BaseUnitAI sa in emenyAllList[curreWave - 1].emenyList)
        {
            if (sa.gameObject != objex)
            {
                BaseUnitAI sc = sa.GetComponent<BaseUnitAI>();
                sc.modifySkillEffectsLayer(layer, 0);
            }
        }
    }
    /// <summary>
    /// Undoes darkAllExcept: puts back each recorded shader and color, hides the skill camera and
    /// cover, clears the dark flag and returns skill effects to their own layers for all players
    /// and current-wave enemies.
    /// </summary>
    private void restoreDark()
    {
        if (null != m_listDarkeds)
        {
            foreach (stDarkObjInfo objinfo in m_listDarkeds)
            {
                // A recorded null shader is left alone, but the color is always put back.
                if ((Shader)null != objinfo.shader)
                {
                    objinfo.render.material.shader = objinfo.shader;
                }
                objinfo.render.material.color = objinfo.clr;
            }
            m_listDarkeds.Clear();
        }

        // The skill camera and cover are hidden here whatever the fade state is.
        if (m_SkillCamera != null)
            m_SkillCamera.camera.gameObject.SetActive(false);

        if (m_BlackCover != null)
            m_BlackCover.SetActive(false);

        // Every player is restored, not only the ones darkAllExcept marked; null entries are
        // skipped.
        for (int i = 0; i < playerList.Count; ++i)
        {
            BaseUnitAI tbaseai = playerList[i];
            if (null == tbaseai)
                continue;
            tbaseai.setDark(false);
            tbaseai.restoreSkillEff2ItsOwnLayer();
        }
        foreach (BaseUnitAI sa in emenyAllList[curreWave - 1].emenyList)
        {
            if (null == sa)
                continue;
            BaseUnitAI baseai = sa;
            if ((BaseUnitAI)null == baseai)
                continue;
            baseai.setDark(false);
            baseai.restoreSkillEff2ItsOwnLayer();
        }
    }

    private void testKey()
    {
    }
    /// <summary>
    /// Called every frame. It tracks the left button, and while the button is held it raycasts the
    /// pointer against the environment layer and picks the first floor chest whose root object was
    /// hit.
    /// </summary>
    private void pickItem()
    {
        // The button state is tracked even with no chests, so a press made before chests land
        // still counts.
        if (Input.GetMouseButtonDown(0))
        {
            m_mouseD = true;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            m_mouseD = false;
        }

        // Nothing to pick when the list was never created or is empty.
        if (null == m_aryItemDroped || m_aryItemDroped.Count < 1)
            return;
        if ((Camera)null == Camera.main)
            return;
        // Picking needs a main camera for the ray.
        if (m_mouseD)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            int layerMask = LayerMask.GetMask(new string[] { "environment" });
            if (Physics.Raycast(ray, out hit, float.MaxValue, layerMask))
            {
                if (null != hit.transform)
                {
                    // Compares the root of the hit object, so a hit on any child collider of a
                    // chest counts.
                    GameObject item = hit.transform.root.gameObject;
                    for (int i = 0; i < m_aryItemDroped.Count; ++i)
                    {
                        if (m_aryItemDroped[i] == item)
                        {
                            pickedItem(item);
                            // At most one chest is picked per frame. Returning right after Remove
                            // keeps the loop from reading the changed list.
                            m_aryItemDroped.Remove(item);
                            return;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Plays the pick-up glow at the chest, has the state controller create the drop effect with
    /// the chest's pack value, and destroys the chest. Callers remove it from m_aryItemDroped.
    /// </summary>
    private void pickedItem(GameObject item)
    {
        // A chest without CParabolaMove counts as a single item.
        int dataIndex = 1;
        CParabolaMove move = item.GetComponent<CParabolaMove>();
        if ((CParabolaMove)null != move)
        {
            dataIndex = move.m_nData;
        }
        GameObject prefab = Game.ResourceManager.Instance.TryGetResObj("BaoxiangDropStartLight", null, null, true, true, ResMgr.Resource.UFResUseType.UFRes_InBattle) as GameObject;
        if ((GameObject)null != prefab)
            Instantiate(prefab, item.transform.position, Quaternion.identity);
        // The pack value from distrDropitems, 1 or up to 10, is passed to the drop effect.
        StateLogic.Instance().m_StateController.CreatDropItemEffect(item, dataIndex);
        Destroy(item);
    }
    private void timebreak()
    {
    }

	/// <summary>
	/// Per-frame driver. While time is frozen it returns at once. A running gun focus or bench
	/// selection takes the whole frame. Otherwise the fixed-step loop advances the simulation, and
	/// after it come the wave check, chest picking, slow motion, the cover fade and the end and
	/// story timers.
	/// </summary>
	void Update () 
	{
        // Nothing runs while time is stopped, including the slow-motion restore; whoever stops
        // time has to restart it.
        if (Time.timeScale <= float.Epsilon)
            return;

        // During a gun focus only the units advance, by one fixed step per frame. Timers, locks
        // and bullets wait.
        if (updateGunFoucs(Time.deltaTime))
        {
            updatePlayers(m_fFrameDt);
            return;
        }
        
        // During bench selection the rest of the frame is skipped while updateBenchSelTm slows
        // time down.
        if (updateBenchSelTm())
            return;

        // After GoToMain, a nonzero value from ReceiveMessage.UpdateWaitTm is treated as the
        // message ID whose reply timed out. The player then gets a prompt, and the wait ends.
        if (m_bWaitAckBattleOver)
        {
            ushort retMsgId = ReceiveMessage.UpdateWaitTm();
            if (retMsgId > 0)
            {
                OnBattleOverMsgTimeOut((MessageKind)retMsgId);
                m_bWaitAckBattleOver = false;
            }
        }
        // Camera motions advance once per frame, outside the fixed step.
        CameraMotion.Update();

        // Time.deltaTime is scaled, so slow motion gives fewer steps per second rather than
        // shorter ones. A 0.05 s frame runs two steps and carries 0.01 s over.
        m_fTmSum += Time.deltaTime;
        // Step order matters: timers first, then skill requests, bench sends, lock expiry, boss
        // logic, units, the deferred fight start, bullets, the state controller and the pickup
        // timers.
        while (m_fTmSum >= m_fFrameDt)
        {
            m_fTmSum -= m_fFrameDt;
            // A negative value (set nowhere in this class) would pause the count until
            // updateLockScr resets it to 0.
            if (AutoFtAckSklTm >= 0)
            {
                AutoFtAckSklTm += m_fFrameDt;
            }
            // m_fTmSinceFight keeps counting during locks, while m_uiBattleTime does not.
            if (m_Fighting)
            {
                m_fTmSinceFight += m_fFrameDt;
            }

            // Battle time stops while paused or screen-locked.
            if (!m_bPasueBattleTm && m_Fighting && !isLockScr())
            {
                m_uiBattleTime += m_fFrameDt;
            }

            timebreak();

            // Active-skill requests and bench sends are handled inside the step, so they happen at
            // fixed times that the key-frame log can record.
            procPveActSkills();
            procSendBenchHero();
            procDeadQueueSendBench();

            if (m_Fighting && !isLockScr())
            {
                UIBattleMain.Instance().m_HeroSkillButton.checkBattleTalk(m_uiBattleTime);
            }
            // While a wave change is under way, the root slides toward its new position one step
            // at a time.
            if (m_bSwitchScene)
            {
                FlowTgb(m_fFrameDt);
            }

            // The lock timer runs in fixed steps, so a lock lasts the same simulated time whatever
            // the frame rate.
            updateLockScr(m_fFrameDt);
            myFixedUpdate(m_fFrameDt);
            if ((null != bossFight))
            {
                bossFight.myUpdate(m_fFrameDt);
            }
            // Units are updated after the boss logic and before the deferred FightON, which
            // therefore sees this step's positions.
            updatePlayers(m_fFrameDt);
            // FightStart only sets this flag; the fight actually starts here, inside a step.
            if (m_bNextFStartFight)
            {
                FightON();
            }

            // Bullets move after the units they may hit.
            UnitySystemConf.BulletBaseObject.UpdateAllBullets(m_fFrameDt);
            if ((null != scller))
            {
                scller.myUpdate(m_fFrameDt);
            }
            updatePickTm(m_fFrameDt);
        }

        // Runs at most once per frame, after every step, so several deaths in one frame lead to
        // one wave check.
        if (m_bReady2NextWave)
        {
            ShowNextButton();
            m_bReady2NextWave = false;
        }
        testKey();
        // Chest picking and the per-frame effects below use frame time, not the fixed step.
        pickItem();
        updateSlomo();
        updateFillScr();
        // End-of-battle effect, counted in real seconds. When it fires it cancels beating mode and
        // camera locks. Then, unless this is PVP past the first wave, it fades the camera to the
        // last kill and drops the scale to 0.02, restoring over 2.2 s. The glow and explosion
        // effects are spawned in every case.
        if (m_fTerminateDelay > 0)
        {
            float timeScale = Time.timeScale;

            // Divides by the unclamped timeScale, so the delay counts real time.
            float deltatm = Time.deltaTime / timeScale;
            m_fTerminateDelay -= deltatm;
            if (m_fTerminateDelay <= 0)
            {
                if (beatingMode)
                    bossFight.ResetBeatingMode(false);
                if (null != m_cmLockPos)
                    m_cmLockPos.cancelMotion();
                if ((bool)m_FightCamera)
                    m_FightCamera.CancleRotateCamera();
                // In PVP only the first wave gets the camera fade and slow motion.
                if (SystemGlobal.s_BattleType != BattleType.BaType_PVP || curreWave <= 1)
                {
                    ////  in game camera end fade
                    gameCameraFadetoTarget(m_TerminateObj, 2.0f, 3.8f, 20f, false);

                    ////   time slow  end
                    slomo(0.02f, 0.0f, 0f, 2.2f);
                }

                // The glow prefab is placed at local origin after it is spawned.
                GameObject prefab = Game.ResourceManager.Instance.TryGetResObj("last_mon_kill_glow", null, null, true, true,
            ResMgr.Resource.UFResUseType.UFRes_InBattle) as GameObject;
                if (null != prefab)
                {
                    GameObject glow = Instantiate(prefab, prefab.transform.position, prefab.transform.rotation) as GameObject;
                    glow.transform.localPosition = Vector3.zero;
                }

                // The explosion sound plays only when the effect was actually created.
                if (null != BaseUnitAI.playSkillEffect(new string[] { "UnionBattle_EndBoom", "1" }, m_TerminateObj, Quaternion.identity))
                {
                    MusicPlayer.StartPlayMusic("UnionBattleEndBoom", false);
                }
            }
        }

        // Story delay counted in scaled time. When it expires the named Lua function is called
        // with the main hero's ID.
        if (m_fStoryLineDelay > 0)
        {
            // The less-than-zero test means a delay that lands exactly on 0 leaves the script
            // unrun.
            m_fStoryLineDelay -= Time.deltaTime;
            if (m_fStoryLineDelay < 0)
            {
                LuaGameMain luami = GameAllEx.getLuaGameMain();
                if ((bool)luami)
                {
                    // A null result is treated as "the script did nothing". For the end story, the
                    // battle then finishes at once instead of waiting for the end delegate.
                    if (null == luami.ExcuGlobalLuaFunc(m_StoryLineFucName, Data_HeroProperty.m_MainHeroID))
                    {
                        if (m_bEndStoryLineRun)
                            this.OnStoryLineFinished();
                    }
                }
            }
        }

        // Real-time delay before the configured slow motion starts.
        if (m_fStoryLineMonDelay > 0)
        {
            // Real time, so an earlier slow motion does not stretch this delay.
            float deltatm = Time.deltaTime / Time.timeScale;
            m_fStoryLineMonDelay -= deltatm;
            if (m_fStoryLineMonDelay <= 0)
            {
                // Both durations must be nonzero. The slow motion then starts after a 0.001 s
                // delay.
                if (m_CamDelay.durTime != 0 && m_CamDelay.restoreTm != 0)
                {
                    slomo(m_CamDelay.scale, m_CamDelay.durTime, 0.001f, m_CamDelay.restoreTm);
                }
            }
        }
    }
    /// <summary>
    /// Runs every fixed step and works in two stages. m_fAutopickDlytm, set by OnBattleOver, picks
    /// every chest when it expires and then arms m_fAutopickTmr for 0.3 s, which calls OnBattleOver
    /// again or starts the next wave. TheNextWave arms m_fAutopickTmr directly for 1.2 s.
    /// </summary>
    private void updatePickTm(float dt)
    {
        if (m_fAutopickTmr > 0)
        {
            m_fAutopickTmr -= dt;
            if (m_fAutopickTmr <= 0)
            {
                // On the last wave, or after a forced win, the battle ends. The chest list is
                // empty by now, so OnBattleOver does not defer a second time.
                if (curreWave == totleWave || ForceTerminateType == SituationType.Req_Win)
                {
                    OnBattleOver(0);
                }
                else
                {
                    TheNextWave();
                }
            }
        }
        // First stage, armed only by OnBattleOver on a win with chests still down.
        if (m_fAutopickDlytm > 0)
        {
            m_fAutopickDlytm -= dt;
            if (m_fAutopickDlytm <= 0)
            {
                // autoPickAll is false only when there were no chests left, and the battle ends at
                // once.
                bool surPick = autoPickAll();
                if (surPick)
                {
                    // Pickup done: the battle ends after another 0.3 s.
                    m_fAutopickTmr = c_fCoverFadeOutTm;
                }
                else
                {
                    OnBattleOver(0);
                }
            }
        }
    }
    /// <summary>
    /// Advances every player and every enemy of waves 1 through curreWave in both enemy lists.
    /// Units from earlier waves keep being updated so their unfinished states can complete.
    /// </summary>
    private void updatePlayers(float dt)
    {
        for (int i = 0; i < playerList.Count; ++i)
        {
            if (playerList[i] != null)
            {
                BaseUnitAI sc = playerList[i];
                sc.myUpdate(dt);
            }
        }
        BaseUnitAI baseai = null;
        // Updates nothing from a list until curreWave is at least 1 and within that list's range.
        if (curreWave >= 1 && curreWave-1 < emenyAllList.Count)
        {
            // j is the 1-based wave number, so list j - 1 is read.
            for (int j = 1; j <= curreWave; j++)
            {
                for (int i = 0; i < emenyAllList[j - 1].emenyList.Count; i++)
                {
                    baseai = emenyAllList[j - 1].emenyList[i];

                    if (baseai)
                    {
                        baseai.myUpdate(dt);
                    }
                }
            }
        }
        // emenyAllList2 is checked against its own length.
        if (curreWave >= 1 && curreWave - 1 < emenyAllList2.Count)
        {
            for (int j = 1; j <= curreWave; j++)
            {
                for (int i = 0; i < emenyAllList2[j - 1].emenyList.Count; i++)
                {
                    baseai = emenyAllList2[j - 1].emenyList[i];
                    if (baseai)
                    {
                        baseai.myUpdate(dt);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Fixed-step hook. While the battle is started it runs the PVP auto skill, which returns at
    /// once outside PVP.
    /// </summary>
    private void myFixedUpdate(float dt)
    {
        if (isStartBetter)
        {
            pvpCheckAutoSkill2();
        }
    }
    /// <summary>
    /// Slides the battle root toward m_vDestPos in fixed steps. It pauses while the camera shakes,
    /// repositions the fight camera when it arrives, and on the following step clears
    /// m_bSwitchScene and recalculates the grid bound.
    /// </summary>
    private void FlowTgb(float dt)
    {
        // 0.05 is the arrival tolerance, shared with canShake and direct2Dst.
        if (Mathf.Abs(transform.position.x - m_vDestPos.x) > 0.05f)
        {
            // Movement waits for a camera shake to finish, so the shake is not added to the slide.
            if (m_comShakeCamera.isShake)
            {
                return;
            }
            // Speed is office_sce * 0.275 per second: with office_sce 10 the root moves 2.75 units
            // a second, so one wave's 10 units take about 3.6 s.
            float TeamMeMoveSpeed = office_sce / 0.2f * 0.055f;
            transform.position = Vector3.MoveTowards(transform.position, m_vDestPos, TeamMeMoveSpeed * dt);
            // Tells the fight camera to take its position again as soon as the root is within
            // tolerance.
            if (Vector3.Distance(transform.position, m_vDestPos) <= 0.05f)
            {
                if ((bool)m_FightCamera)
                {
                    m_FightCamera.SetPos(m_FightCamera.gameObject.transform, false); 
                }
            }
        }
        else
        {
            // The grid markers move with the root, so the bound is recalculated only after the
            // root has stopped.
            m_bSwitchScene = false;
            calGridBound();
        }
    }

    /// <summary>
    /// Shaking is allowed only once the root has reached its destination.
    /// </summary>
    public bool canShake()
    {
        return Mathf.Abs(transform.position.x - m_vDestPos.x) <= 0.05f;
    }
    /// <summary>
    /// Snaps the root to its destination and places the fight camera there, so camera motions start
    /// from where the root will finally be.
    /// </summary>
    private void direct2Dst()
    {
        if (Mathf.Abs(transform.position.x - m_vDestPos.x) > 0.05f)
        {
            transform.position = m_vDestPos;
            if ((bool)m_FightCamera)
            {
                m_FightCamera.SetPos(m_FightCamera.gameObject.transform, false);
            }
        }
    }
    /// <summary>
    /// Hides or shows monster HP bars and helper-hero UI together, for example during screen locks.
    /// </summary>
    private void setAllHeadHpVisible(bool visible)
    {
        MonsterHpBar.Instance().ShowOrHideHP(visible);
        RoleCreater.ShowOrHideHelpHeroUI(visible);
        
    }
    /// <summary>
    /// Starts fighting for the current wave. It may start the auto-fight tutorial, marks every
    /// enemy as fighting, registers enemy targets with bossFight unless in beating mode, builds the
    /// skill camera once, and in PVP builds the turn queue.
    /// </summary>
    private void FightON()
    {
        m_Fighting = true;
        isOverOnec = false;
        // CheckBattleGuide returns a tutorial ID, or 0 or less when none applies.
        int n = CTutorial.CheckBattleGuide(CTutorial.TutorialFightOp.FOP_AutoFight, Data_HeroProperty.MainHeroID, -1);
        if (n > 0)
            CTutorial.Begin(n, this);
        UIBattleMain.Instance().StartNextPass();
        // Only the current wave's enemies are started; later waves start when TheNextWave makes
        // them current.
        foreach (BaseUnitAI sa in emenyAllList[curreWave - 1].emenyList)
        {
            BaseUnitAI be = sa;
            if (null != be)
            {
                be.SetFightStart();
                // Beating mode skips registering targets with bossFight.
                if (!beatingMode)
                {
                    if (be.GetComponent<BaseUnitAI>().myTeam == UnitySystemConf.BaseUnitAIBase.TeamType.EmenyTeam)
                    {
                        bossFight.SetTargetInfo(be.gameObject);
                    }
                }
                if (be.GetComponent<HeroProperty>().monsterType == (int)MonsterTypeID.MonType_Summon)
                    continue;
            }
        }
        // Built on the first fight start; later calls return at once because the camera exists.
        initSkillCamera();
        m_bNextFStartFight = false;

        // The PVP queue is built once per battle, from the first wave.
        initPvpPlayerQueue();
    }
    /// <summary>
    /// Checks whether the lead player has reached this wave's fight line. If so, FightON runs on
    /// the next fixed step; otherwise nothing changes.
    /// </summary>
    public void FightStart()
    {
        // Does nothing before the battle is started or after it is over.
        if (!isStartBetter || IsBattleOver == true)
        {
            return;
        }
        // Once fighting has begun, repeated calls do nothing.
        if (!m_Fighting)
        {
            GameObject first = GetFirstPos(UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam);
            bool firstFightFlag = false;
            if (first != null)
            {
                BaseUnitAI f_tmp = first.GetComponent<BaseUnitAI>();
                firstFightFlag = f_tmp.isTargetInRang(0);
            }
            // Fight line for wave n is (n - 1) * office_sce + s_fBattleStartPos - 3.6. With
            // office_sce 10 and start 0, wave 2 starts when the lead player passes x 6.4, or
            // earlier when its target is already in range.
            if (first != null && (first.transform.position.x >= (curreWave - 1) * office_sce + s_fBattleStartPos - 3.6f || firstFightFlag))
            {
                m_bNextFStartFight = true;
            }
            else
            {
                m_Fighting = false;
            }
        }
    }
    /// <summary>
    /// Outside PVE, this nudges the destination 0.4 toward the side a team is pushing into. It acts
    /// once per side and only while fighting, not sliding, and with a known grid bound. The player
    /// team triggers past 65% of the grid span and the enemy team below 35%.
    /// </summary>
    public void adjustBattlePos(UnitySystemConf.BaseUnitAIBase.TeamType team)
    {
        // PVE battles never shift the view.
        if (SystemGlobal.isPVE())
        {
            return;
        }
        if (m_bSwitchScene || !m_Fighting)
        {
            return;
        }
        // An unset grid bound would give meaningless thresholds.
        if (s_vGridBound.x < -999f)
            return;
        GameObject first = GetFirstPos(team);
        if ((GameObject)null == first)
            return;
        // Back to world units. With stored bounds 12 and 32 the span is 3.6 to 9.6, so the player
        // threshold is 3.6 + 6 * 0.65 = 7.5 and the enemy threshold is 3.6 + 6 * 0.35 = 5.7.
        float cmpgridx = s_vGridBound.x * c_fCoverFadeOutTm;
        float cmpgridy = s_vGridBound.y * c_fCoverFadeOutTm;
        if (team == UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam)
        {
            // Already shifted right (within 0.01 of the limit or beyond): no further shift.
            if (m_vDestPos.x > m_finalDestX + 0.4f || Mathf.Abs(m_vDestPos.x - (m_finalDestX + 0.4f)) < 0.01f)
                return;
            // The lead player is the rightmost living non-summon player.
            if (first.transform.position.x > cmpgridx + (cmpgridy - cmpgridx) * 0.65f)
            {
                m_bSwitchScene = true;
                m_vDestPos.x = m_finalDestX + 0.4f;
            }
        }
        else
        {
            // Mirror of the player case: the lead enemy is the leftmost, and the shift goes left.
            if (m_vDestPos.x < m_finalDestX - 0.4f || Mathf.Abs(m_vDestPos.x - (m_finalDestX - 0.4f)) < 0.01f)
                return;
            if (first.transform.position.x < cmpgridx + (cmpgridy - cmpgridx) * 0.35f)
            {
                m_bSwitchScene = true;
                m_vDestPos.x = m_finalDestX - 0.4f;
            }
        }
    }
    /// <summary>
    /// Applies one hit's bookkeeping. It clamps over-maximum HP, hands up to three effect IDs to
    /// the state controller, and checks the dungeon conditions, forcing a failure when too many
    /// team hits occurred or a player's HP share fell below the limit.
    /// </summary>
    public void BaseAttackUnit(HeroProperty baseUnit, HeroProperty setUnit, int attack_id1, int v1, int attack_id2, int effid3, int skillID, int rageValue)
    { 
        // Hits with no value, or outside a fight, are ignored.
        if (v1 < 1 || !m_Fighting)
            return;
        StateController mastate = GetComponent<StateController>();
        RoleStates rsta = baseUnit.GetComponent<RoleStates>();
        // Healing past the maximum is clipped, and the excess is taken off the matching team's
        // life total so totals stay equal to the sum of real HP.
        if (baseUnit.curHP > baseUnit.maxHp)
        {
            float diff = baseUnit.curHP - baseUnit.maxHp;
            baseUnit.curHP = baseUnit.maxHp;
            if (rsta.isplayer)
                mastate.curPlayerTotalLife -= (int)diff;
            else
                mastate.curMonsterTotalLife -= (int)diff;
        }
        // Each non-zero effect ID is processed separately with the same value and skill.
        if (attack_id1 != 0 && v1 != 0)
        {
            mastate.StateAccount(setUnit, baseUnit, attack_id1, v1, skillID);
        }
        if (attack_id2 != 0)
        {
            mastate.StateAccount(setUnit, baseUnit, attack_id2, v1, skillID);
        }
        if (effid3 > 0)
        {
            mastate.StateAccount(setUnit, baseUnit, effid3, v1, skillID);
        }
        // Reaching the allowed number of team hits fails the battle.
        if (EctypeCondition.s_TeamHitEffCount >= EctypeCondition.s_TeamHitEffMaxCount)
        {
            ForceTerminate(SituationType.Req_Failure);
        }
        // The HP-limit condition is active when either limit is set above 0.001.
        if (EctypeCondition.s_TeamHPLessLimit >= 0.001f || EctypeCondition.s_TeamHPLessLimit2 >= 0.001f)
        {
            if (rsta.isplayer)
            {
                BaseUnitAI baseai = baseUnit.gameObject.GetComponent<BaseUnitAI>();
                if (false == baseai.IsSummon)
                {
                    // HP share clamped to 0 to 1; for example 300 of 1000 gives 0.3.
                    float perhp = baseUnit.curHP * 1f / baseUnit.maxHp;
                    if (perhp < 0f)
                        perhp = 0f;
                    if (perhp > 1f)
                        perhp = 1f;
                    // Tracks the lowest share seen, and also follows the hero currently tracked
                    // even when its share rises, so the displayed minimum is that hero's present
                    // value.
                    if (perhp < EctypeCondition.s_TeamHPLessMin
                        || EctypeCondition.s_uHPLessID == baseai.m_Pro.heroID)
                    {
                        EctypeCondition.s_uHPLessID = (uint)baseai.m_Pro.heroID;
                        EctypeCondition.s_TeamHPLessMin = perhp;
                        EctypeCondition.freshView(EctypeConditionType.TeamHpLessLimit);
                        EctypeCondition.freshView(EctypeConditionType.TeamHpLessLimit2);
                        // Only the first limit can force failure here; the second is refreshed for
                        // display.
                        if (EctypeCondition.s_TeamHPLessMin < EctypeCondition.s_TeamHPLessLimit)
                        {
                            ForceTerminate(SituationType.Req_Failure);
                        }
                    }
                }
            }
        }
    }
    public void SetSkill()
    {
    }
    private void BackGroud(int getTime)
    {
        blackgroud.SetActive(true);
    }
    /// <summary>
    /// Ends the battle as a loss once every non-summon player is dead, or at once after a forced
    /// failure, but only when no unit is mid-attack. The isOver flag makes this happen once. Living
    /// summons are killed before GoToMain reports the failure.
    /// </summary>
    public void ShowMyDead()
    {
        // A forced failure skips the all-dead check.
        if (ForceTerminateType != SituationType.Req_Failure)
        {
            for (int i = 0; i < playerList.Count; ++i)
            {
                BaseUnitAI baseai = playerList[i].GetComponent<BaseUnitAI>();
                if (!baseai.isDead() && !baseai.IsSummon)
                {
                    return;
                }
            }
        }
        // Waits for attacks to finish; a later death or forced end calls this again.
        bool allIdle = isAllIdle();
        if (!allIdle)
            return;
        // isOver guards against reporting the failure twice.
        if (0 == isOver)
        {
            // Summons are forced to die so none survive their owners.
            if (null != m_SummonList)
            {
                foreach (GameObject ge in m_SummonList)
                {
                    BaseUnitAI baseai = ge.GetComponent<BaseUnitAI>();
                    if (null == baseai)
                        continue;
                    if (!baseai.isDead())
                        baseai.SummonForce2Die();
                }
            }
            // isOver is set after GoToMain.
            GoToMain(SituationType.Req_Failure); isOver = 1;
        }
    }
    /// <summary>
    /// A forced win counts as cleared. Otherwise every non-summon enemy of the current wave must be
    /// dead; summons are ignored.
    /// </summary>
    public bool isEnenyAllClear()
    {
        if (ForceTerminateType == SituationType.Req_Win)
        {
            return true;
        }
        // A wave with no enemies counts as cleared.
        foreach (BaseUnitAI sa in emenyAllList[curreWave - 1].emenyList)
        {
            BaseUnitAI baseai = sa;
            if (!baseai.isDead() && !baseai.IsSummon)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// False while any living non-summon unit, player or current-wave enemy, is attacking and not
    /// playing fight_idle.
    /// </summary>
    private bool isAllIdle()
    {
        bool idle = true;
        foreach (BaseUnitAI scpl in playerList)
        {
            if (null != scpl)
            {
                BaseUnitAI baseplayer = scpl;
                // A unit that is attacking but already back in fight_idle counts as idle.
                if (!baseplayer.isDead() && !baseplayer.IsSummon && baseplayer.isAttacking() && !baseplayer.isPlayingAnim("fight_idle"))
                {
                    idle = false;
                    break;
                }
            }
        }
        // The enemy list is checked only when all players were idle.
        if (!idle)
            return idle;
        foreach (BaseUnitAI sc in emenyAllList[curreWave - 1].emenyList)
        {
            if (null != sc)
            {
                BaseUnitAI baseai = sc;
                if (!baseai.isDead() && !baseai.IsSummon && baseai.isAttacking() && !baseai.isPlayingAnim("fight_idle"))
                {
                    idle = false;
                    break;
                }
            }
        }
        return idle;
    }
    /// <summary>
    /// Runs when the current wave is cleared. It stops fighting, finishes off dying and leftover
    /// units, and ends any lock. Once every unit is idle it either ends the battle (last wave or
    /// forced win) or shows the next-pass button once.
    /// </summary>
    public void ShowNextButton()
    {
        if (!isStartBetter)
        {
            return;
        }
        bool allenemydead = isEnenyAllClear();
        if (allenemydead)
        {
            // isClear makes the state controller's clear step run once per wave; TheNextWave
            // resets it.
            if (!isClear)
            {
                isClear = true;
                scller.ClearState();
            }
            m_Fighting = false;

            // emenyAllList2 units of this wave are finished: dying ones complete their death and
            // living ones are killed.
            foreach (BaseUnitAI item in emenyAllList2[curreWave - 1].emenyList)
            {
                if (null == item)
                    continue;
                BaseUnitAI baseai = item;
                if (baseai.isDead())
                {
                    if (!baseai.isRealDead())
                        baseai.real2Die();
                }
                else
                    baseai.DeadMe();
            }

            // Summons are finished the same way.
            if (null != m_SummonList)
            {
                foreach (GameObject summon in m_SummonList)
                {
                    BaseUnitAI baseai = summon.GetComponent<BaseUnitAI>();
                    if (null == baseai)
                        continue;
                    if (baseai.isDead())
                    {
                        if (!baseai.isRealDead())
                            baseai.real2Die();
                    }
                    else
                        baseai.SummonForce2Die();
                }
            }

            // Main-list enemies are all dead here, so only the ones still dying need to complete.
            foreach (BaseUnitAI item in emenyAllList[curreWave - 1].emenyList)
            {
                BaseUnitAI baseai = item;
                if (!baseai.IsSummon)
                {
                    if (baseai.isDead() && !baseai.isRealDead())
                        baseai.real2Die();
                }
            }

            // A lock still running when the wave ends is released, so units can return to idle.
            if (isLockScr())
            {
                    EndLock();
            }
            // Returns without acting while units are mid-attack; the wave check runs again on the
            // next setReady2NextWave or ForceTerminate.
            bool idle = isAllIdle();
            if (!idle)
                return;
            // The win is sent only when every dungeon goal is met; otherwise clearing the last
            // wave is reported as a failure.
            if (curreWave == totleWave || ForceTerminateType == SituationType.Req_Win)
            {
                if (EctypeCondition.IsAllGoalReached())
                {
                    // Type 1 dungeons raise the level cap and the finished dungeon ID on the client
                    // side before a win is sent.
                    if (1 == SystemGlobal.m_EctypeTypeID)
                    {
                        ++SystemGlobal.m_LvLimit;
                        ++SystemGlobal.m_FinishEctypeID;
                    }
                    GoToMain(SituationType.Req_Win);
                }
                else
                {
                    GoToMain(SituationType.Req_Failure);
                }
                // isStartBetter false makes later calls return at once and stops FightStart.
                isStartBetter = false;
                SetPlayerListSpecialIdle();   //   the mission is end
                return;
            }

            // isOverOnec makes the next-pass button show once; FightON clears it.
            if (!isOverOnec)
            {
                if (idle)
                {
                    UIBattleMain.Instance().ShowNextPass();
                    isOverOnec = true;
                    if (null != m_SummonList)
                    {
                        m_SummonList.Clear();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Deferred check: Update calls ShowNextButton after this frame's steps. Fighting stops at once
    /// when the wave is already cleared.
    /// </summary>
    public void setReady2NextWave()
    {
        m_bReady2NextWave = true;
        if (isEnenyAllClear())
        {
            m_Fighting = false;
        }
    }

    /// <summary>
    /// Starts the boss entrance for the current wave. It swaps the main 3D camera for the boss-born
    /// camera rig, plays the configured animation, hides the background and starts loading the boss
    /// model, whose callback places it. Returns false when the wave has no born effect, the config
    /// is missing or the rig prefab is unavailable.
    /// </summary>
    public bool BeginBossBorn()
    {
        float scale;
        string unitname;
        // The first current-wave enemy with a positive born effect gives the effect, its body
        // scale and its model name.
        int BornEffeID = getCurWaveBornEffID(curreWave, out scale, out unitname);
        if (BornEffeID > 0)
        {
            m_MonsterBornScale = scale;
            CData_BossBornCamera_Element cameraData = CData_BossBornCamera.GetInstance().GetValue_ByBornCameraID(BornEffeID);
            if (cameraData.GetError())
            {
                return false;
            }
            // Read by outside code to know how long the entrance lasts.
            BossBornTotalTime = cameraData.m_BornCameraKeepTime;
            // The rig is parented under gamerun and kept in BetterCreater.monsterBorn3d so
            // EndBornBossBorn can remove it.
            GameObject bcamprefab = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.BossBornCamera, null);
            if ((bool)bcamprefab)
            {
                GetComponent<BetterCreater>().monsterBorn3d = bcamprefab;
                GetComponent<BetterCreater>().monsterBorn3d.transform.parent =
                         GetComponent<BetterCreater>().gamerun.transform;
                GameObject camObj = bcamprefab.transform.FindChild("CameraAni").transform.gameObject;
                MonsterBornCameraAnim anim = camObj.GetComponent<MonsterBornCameraAnim>();
                if (null != anim)
                {
                    // Camera type 1 uses the configured x; any other type passes -1.
                    if (cameraData.m_BornCameraType == 1)
                    {
                        anim.m_fCameraPosx = cameraData.m_BornCameraPosX;
                    }
                    else
                    {
                        anim.m_fCameraPosx = -1;
                    }
                }
                // The animation plays once and only when the clip exists.
                if (camObj.animation[cameraData.m_BornCameraAni])
                {
                    camObj.animation[cameraData.m_BornCameraAni].wrapMode = WrapMode.Once;
                    camObj.animation.Play(cameraData.m_BornCameraAni);
                }
                // The rig camera copies the main camera's background color, so the sky matches
                // when the main camera is turned off.
                GetComponent<BetterCreater>().cm3d.SetActive(false);
                GetComponent<BetterCreater>().monsterBorn3d.transform.FindChild("3dcamera_BossBorn").camera.backgroundColor
                    = GetComponent<BetterCreater>().cm3d.camera.backgroundColor;
                GetComponent<BetterCreater>().monsterBorn3d.SetActive(true);

                m_MosterBornPos = new Vector3(cameraData.m_BossBornPosX, 0, cameraData.m_BossBornPosZ);
                m_MonsterName = unitname;
                m_MonsterBornEffect = cameraData.m_BornEffect;
                m_MonsterRotateVal = cameraData.m_BosssFacing;

                // The background is looked up again here and hidden for the entrance;
                // EndBornBossBorn shows it again.
                m_sceneBG = GameObject.FindGameObjectWithTag("SceneBG");
                BossBornBlackLine.GetInstance().Create();
                if (m_sceneBG)
                {
                    m_sceneBG.SetActive(false);
                }

                // The model is loaded through the resource manager and placed by CreatModel when
                // ready.
                Game.ResourceManager.Instance.AddTaskLoad(m_MonsterName, CreatModel);

                // Fighting stops during the entrance; FightStart has to trigger it again
                // afterwards.
                m_Fighting = false;

                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }
    /// <summary>
    /// Undoes BeginBossBorn: removes the rig and the preview model, shows the background and main
    /// 3D camera again, closes the black lines and leaves fighting off.
    /// </summary>
    public void EndBornBossBorn()
    {
        BossBornTotalTime = 0f;
        if (GetComponent<BetterCreater>().monsterBorn3d)
        {
            GetComponent<BetterCreater>().monsterBorn3d.SetActive(false);
            Destroy(GetComponent<BetterCreater>().monsterBorn3d);
            Destroy(GetComponent<BetterCreater>().monsterBorn3d);
        }
        if (m_HeroModel)
        {
            Destroy(m_HeroModel);
        }
        if (m_sceneBG)
        {
            m_sceneBG.SetActive(true);
        }
        BossBornBlackLine.GetInstance().Close();
        GetComponent<BetterCreater>().cm3d.SetActive(true);
        m_Fighting = false;
    }

    /// <summary>
    /// Ends a story scene. AI resumes, the rig is removed and the main camera returns. In the
    /// tutorial with ectype 3 the black lines close and the battle ends.
    /// </summary>
    public void EndStoryLine()
    {
        turnAllPlayersAI(true);
        if (GetComponent<BetterCreater>().monsterBorn3d)
        {
            GetComponent<BetterCreater>().monsterBorn3d.SetActive(false);
            Destroy(GetComponent<BetterCreater>().monsterBorn3d);
            Destroy(GetComponent<BetterCreater>().monsterBorn3d);
        }
        GetComponent<BetterCreater>().cm3d.SetActive(true);
        // Tutorial ectype 3 ends the whole battle straight after its story.
        if (SystemGlobal.s_BattleType == BattleType.BaType_TUTORIAL && Mgr.Prop.WorldMap.Config.m_EctypeID == 3)
        {
            BossBornBlackLine.GetInstance().Close();
            OnBattleOver(0);
        }
    }
    /// <summary>
    /// Load callback for the boss preview. It is ignored when a model already exists, and a null
    /// load only logs.
    /// </summary>
    void CreatModel(UnityEngine.Object obj)
    {
        // Only the first load is used, so repeated callbacks do not spawn duplicates.
        if (null == m_HeroModel)
        {
            if (null == obj)
            {
                ILog.Debug("Load Model " + m_MonsterName + " failed!");
                return;
            }
            m_HeroModel = Instantiate(obj, m_MosterBornPos, Quaternion.identity) as GameObject;
            // The enemy team AI is disabled, so the model only plays its animations.
            EmenyTeamAI eai = m_HeroModel.GetComponent<EmenyTeamAI>();
            if (eai != null)
                eai.enabled = false;
            // The configured body scale multiplies the prefab's own scale on every axis.
            float scaleX = m_HeroModel.transform.localScale.x * m_MonsterBornScale;
            float scaleY = m_HeroModel.transform.localScale.y * m_MonsterBornScale;
            float scaleZ = m_HeroModel.transform.localScale.z * m_MonsterBornScale;
            m_HeroModel.transform.localScale = new Vector3(scaleX, scaleY, scaleZ);
            m_HeroModel.transform.localPosition = m_MosterBornPos;
            m_HeroModel.transform.localRotation = new Quaternion(0, 0, 0, 0);
            // Faces the model by the configured yaw only.
            m_HeroModel.transform.eulerAngles = new Vector3(0, m_MonsterRotateVal, 0);
            //设置Layer
            Transform[] trans = m_HeroModel.GetComponentsInChildren<Transform>();
            // Every transform in the hierarchy is put on layer 23, so the whole model shares one
            // layer.
            foreach (Transform tran in trans)
            {
                //设置Layer
                tran.gameObject.layer = 23;
            }
            // born plays once and, when present, born2 is queued to cross-fade after it.
            if (null != m_HeroModel.animation["born"])
            {
                m_HeroModel.animation["born"].wrapMode = WrapMode.Once;
                m_HeroModel.animation.Play("born");
                if (null != m_HeroModel.animation["born2"])
                {
                    m_HeroModel.animation["born2"].wrapMode = WrapMode.Once;
                    m_HeroModel.animation.CrossFadeQueued("born2");
                }
            }
            // An effect name of "0" means none.
            if (m_MonsterBornEffect != "0")
            {
                Game.ResourceManager.Instance.AddTaskLoad(m_MonsterBornEffect, CreateEffect);
            }
        }
    }
    /// <summary>
    /// Spawns the born effect at the model's position on the Role layer.
    /// </summary>
    void CreateEffect(UnityEngine.Object obj)
    {
        GameObject effectObj = Instantiate(obj, m_HeroModel.transform.position, Quaternion.identity) as GameObject;
        if (!effectObj)
        {
            ILog.Debug("Load Model " + obj.name + " failed!");
            return;
        }
        //设置Layer
        effectObj.gameObject.layer = (int)Layer_Type.Role;
    }
    /// <summary>
    /// Returns living players to an out-of-fight pose. Non-summons with a specialidle clip play it
    /// once and then loop city_idle, and every living player turns toward a point 2 units down z
    /// from itself.
    /// </summary>
    public void SetPlayerListSpecialIdle()
    {
        foreach (var sc in playerList)
        {
            BaseUnitAI baseai = sc;
            if(!baseai.isDead())
            {
                baseai.isFightSt = false;
                baseai.EndSkill();
                Animation pAn = baseai.getAnimation();
                if (null != pAn && !baseai.IsSummon && null != pAn["specialidle"])
                {
                    pAn.Stop();
                    pAn["specialidle"].wrapMode = WrapMode.Default;
                    pAn.Play("specialidle");
                    if (pAn["city_idle"] != null)
                    {
                        pAn["city_idle"].wrapMode = WrapMode.Loop;
                        pAn.CrossFadeQueued("city_idle");
                    }
                }
                // The target keeps the unit's own x and y, so only the facing changes.
                baseai.faceTarget(new Vector3(baseai.transform.position.x, baseai.transform.position.y, baseai.transform.position.z - 2));
            }
        }
    }
    /// <summary>
    /// Living current-wave enemies leave the fight and loop specialidle, queued after whatever they
    /// are playing.
    /// </summary>
    public void SetEnemyListSpecialIdle()
    {
        foreach (var sc in emenyAllList[curreWave - 1].emenyList)
        {
            BaseUnitAI baseai = sc;
            if (!baseai.isDead())
            {
                baseai.isFightSt = false;
                baseai.EndSkill();
                Animation eAn = baseai.getAnimation();
                if (null != eAn && !baseai.IsSummon && null != eAn["specialidle"])
                {
                    // Loop mode plus PlayQueued starts the idle once the current clip ends.
                    eAn["specialidle"].wrapMode = WrapMode.Loop;
                    eAn.PlayQueued("specialidle");
                }
            }
        }
    }
    public void AllSpecIdle()
    {
        SetPlayerListSpecialIdle();
        SetEnemyListSpecialIdle();
    }
    /// <summary>
    /// Living current-wave enemies stop their skills, face +x and walk 10 units to the right.
    /// </summary>
    public void EnmeyRunOutofScreen()
    {
        foreach (BaseUnitAI sa in emenyAllList[curreWave - 1].emenyList)
        {
            if (null != sa && 0f < sa.GetComponent<HeroProperty>().curHP)
            {
                sa.EndSkill();
                sa.transform.LookAt(new Vector3(sa.transform.position.x + 1, sa.transform.position.y, sa.transform.position.z));
                Vector3 RunTo = sa.transform.position;
                // The run target is 10 units to the right of each enemy's own position.
                RunTo.x += 10;
                sa.setMoveDst(RunTo);
            }
        }
    }
    /// <summary>
    /// Moves on to the next wave. It first picks any chests, and in that case waits 1.2 s and comes
    /// back through updatePickTm. Otherwise it revives the main hero in PVE, sends each living
    /// player to its formation slot, raises curreWave, registers the new enemies with bossFight,
    /// schedules the boss warning, moves the root's destination one office_sce right and schedules
    /// the new wave's story.
    /// </summary>
    public void TheNextWave()
    {
        // The target camera lock is cancelled before the move.
        if (m_cmLockTarget != null)
            m_cmLockTarget.cancelMotion();

        m_FightCamera.SetDirectDestination();

        // SetTeamPos runs before the chest check, so it also runs on the call that defers.
        SetTeamPos();
        // Chests picked here mean a 1.2 s wait; the second call finds none and carries on.
        bool sureauto = autoPickAll();
        if (sureauto)
        {
            m_fAutopickTmr = 1.2f;
            return;
        }
        // Lets the next wave's clear step run once again.
        isClear = false;
        // Players are timed to reach their slot in about 0.2 s of the movement formula.
        float deltaTm = 0.2f;
        int order = 0;
        GameRunOption ops = GetComponent<GameRunOption>();
        foreach (BaseUnitAI scpl in playerList)
        {
            if (null == scpl)
                continue;
            BaseUnitAI baseplayer = scpl;
            // Dead players stay dead, except hero 1 in PVE, who is revived and joins the move.
            if (baseplayer.isDead())
            {
                HeroProperty pro = scpl.GetComponent<HeroProperty>();
                // Skips every other dead unit, and hero 1 outside PVE.
                if (pro.heroID != 1 || SystemGlobal.s_BattleType != BattleType.BaType_PVE)
                {
                    continue;
                }
                PlayerTeamAI pteamai = scpl.GetComponent<PlayerTeamAI>();
                pteamai.Revive();
            }
            // Attack cooldowns and behaviour index reset for the new wave.
            scpl.GetComponent<BaseAttack>().AllInitAttCd();
            baseplayer.isFightSt = true;
            scpl.GetComponent<BaseAttack>().currentBeha = 0;
            if (baseplayer.posNum == (int)RolePosition.RolePos_ZhuanzhiTeamPost1)   //  the first hero arrive the first pos
            {
                baseplayer.setMoveDst(ops.pos1.transform.position);
                float dis = Vector3.Distance(scpl.transform.position, ops.pos1.transform.position);
                // speedcan = distance / 0.2 * 0.04, i.e. a fifth of the distance: a slot 5 units
                // away gives 1.0.
                scpl.GetComponent<BaseRole>().speedcan = dis / deltaTm * 0.04f;
            }
            else if (baseplayer.posNum == (int)RolePosition.RolePos_ZhuanzhiTeamPost2)
            {
                baseplayer.setMoveDst(ops.pos2.transform.position);
                scpl.GetComponent<BaseRole>().speedcan = Vector3.Distance(scpl.transform.position, ops.pos2.transform.position) / deltaTm * 0.04f;
            }
            else if (baseplayer.posNum == (int)RolePosition.RolePos_ZhuanzhiTeamPost3)
            {
                baseplayer.setMoveDst(ops.pos3.transform.position);
                scpl.GetComponent<BaseRole>().speedcan = Vector3.Distance(scpl.transform.position, ops.pos3.transform.position) / deltaTm * 0.04f;
            }

            else if (baseplayer.posNum == (int)RolePosition.RolePos_ZhuanzhiTeamPost4)
            {
                baseplayer.setMoveDst(ops.pos4.transform.position);
                scpl.GetComponent<BaseRole>().speedcan = Vector3.Distance(scpl.transform.position, ops.pos4.transform.position) / deltaTm * 0.04f;

            }
            else if (baseplayer.posNum == (int)RolePosition.RolePos_ZhuanzhiTeamPost5)
            {
                baseplayer.setMoveDst(ops.pos5.transform.position);
                scpl.GetComponent<BaseRole>().speedcan = Vector3.Distance(scpl.transform.position, ops.pos5.transform.position) / deltaTm * 0.04f;
            }

            // Marks the unit as moving into formation.
            scpl.GetComponent<BaseRole>().isPaiLei = true;
            // AI restarts are staggered by one delay cell per unit in list order, so players do
            // not all act on the same frame.
            baseplayer.resetAI(BaseUnitAI.s_fAIDelayCell * order, false);
            baseplayer.enableRunEff(true);
            baseplayer.RotTform.rotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
            ++order;
        }
        // curreWave rises here, and every later emenyAllList[curreWave - 1] lookup reads the new
        // wave.
        ++curreWave;
        // New-wave enemies are registered as bossFight targets unless in beating mode.
        foreach (BaseUnitAI sa in emenyAllList[curreWave - 1].emenyList)
        {
            if (!beatingMode && sa.myTeam == UnitySystemConf.BaseUnitAIBase.TeamType.EmenyTeam)
            {
                bossFight.SetTargetInfo(sa.gameObject);
            }
        }
        // A wave with a type 3 monster gets the boss warning after Warning_bossfab_endtime
        // seconds.
        if (ScIsBoss(curreWave) != 0)
        {
            Invoke("StActiveBoss", Warning_bossfab_endtime);
        }

        // The rest x moves with the destination, so adjustBattlePos measures its 0.4 shift from
        // the new wave's position.
        m_vDestPos.x += office_sce;
        m_finalDestX = m_vDestPos.x;
        m_bSwitchScene = true;
        // The grid bound is cleared until FlowTgb arrives and reads the markers at the new
        // position.
        unvalueGridBound();

        // Checks the born effect and the wave's opening story; checkStoryLine only schedules the
        // delay.
        checkBornCamEffect();
        checkStoryLine();
    }
    /// <summary>
    /// Invoked by name from TheNextWave. It shows the boss warning under the UI root and destroys
    /// it after Warning_bossfab_time seconds.
    /// </summary>
    void StActiveBoss()
    {
        Warning_bossfab = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BossWarning, Mgr.UI.Root.gameObject);

        Warning_bossfab.SetActive(true);

        Destroy(Warning_bossfab, Warning_bossfab_time);
    }
    /// <summary>
    /// Reports the result. Fighting stops, time returns to 1 and all AI is switched off. A tutorial
    /// then ends locally; other battles compute the star value (and for some modes an HP figure)
    /// and send battleOver, after which Update waits for the reply.
    /// </summary>
    public void GoToMain(SituationType type)
    {
        m_Fighting = false;
        // Slow motion is cancelled so the result plays at normal speed.
        RestoreTimeScale();//set back game speed to 1.0f
        allQuitAI();

        // Tutorial battles skip the report and end through OnBattleOver(0) whatever the outcome.
        if (SystemGlobal.s_BattleType == BattleType.BaType_TUTORIAL)
        {
            OnBattleOver(0);
            return;
        }
        // Verification runs before the report when enabled.
        if (GameAllEx.Instance.VerifyBattle)
            BattleVerify.verfiy(this);

        // Stays 0 except in Activity14 to 17, which report the share of enemy HP removed.
        byte enemyKillHpPercent = 0;
        // Stars from dead players: 3, 2 or 1. Vortex replaces this with its condition-based count.
        int sl = calBattleStarCount();
        switch (Mgr.Prop.WorldMap.Difficulty)
        {
            case EctypeType.Activity14:
            case EctypeType.Activity15:
            case EctypeType.Activity16:
            case EctypeType.Activity17:
                enemyKillHpPercent = GetAllEnemyHpHurtPercent();
                break;

            case EctypeType.Activity18:
                sendBossTowerHP2Server(type);
                break;
            case EctypeType.Vortex:
                {
                    sl = GetVortexStarNumByPassId(Mgr.Prop.WorldMap.PassID);
                }
                break;
        }

        // Stars are sent inverted: 3 becomes 1, 2 stays 2 and 1 becomes 3, while 0 is sent as 0.
        if (sl > 0)
        {
            sl = 4 - sl;
        }
        // The reply wait starts before the call, so Update polls the timeout from the next frame
        // on.
        m_bWaitAckBattleOver = true;
        Mgr.RPC.Remote.battleOver(Mgr.Prop.WorldMap.PassID, (byte)type, (byte)sl, enemyKillHpPercent, this);
        BattleVerify.CloseLog();  
    }

    /// <summary>
    /// Starts at 3 and drops one for each star condition type from StarConditionBegin up to
    /// StarConditionEnd that the pass has not met. A missing config gives 3.
    /// </summary>
    private int GetVortexStarNumByPassId(int passId)
    {
        int starNum = 3;
        CData_EctypeCfg_Element ectCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (ectCfg.GetError())
        {
            return starNum;
        }
        for (EctypeConditionType type = EctypeConditionType.StarConditionBegin; type < EctypeConditionType.StarConditionEnd; ++type)
        {
            if (!EctypeCondition.isStarCondReached(ectCfg.m_Condition, type))
            {
                --starNum;
            }
        }

        return starNum;
    }
    /// <summary>
    /// Returns [HP removed, total max HP] over every enemy of every wave in both lists. Negative
    /// current HP is written back as 0, so this changes unit state.
    /// </summary>
    public List<float> GetAllEnemyHpStatus()
    {
        List<float> hpStatus = new List<float>();
        float ogrTotal = 0;
        float killTotal = 0;
        for (int i = 0; i < emenyAllList2.Count; i++)
        {
            for (int j = 0; j < emenyAllList2[i].emenyList.Count; ++j)
            {
                BaseUnitAI baseai = emenyAllList2[i].emenyList[j];
                if (null != baseai)
                {
                    HeroProperty hp = baseai.GetComponent<HeroProperty>();
                    // Overkill is clamped in place so it does not inflate the removed total.
                    if (0f >= hp.curHP)
                    {
                        hp.curHP = 0;
                    }
                    killTotal += hp.maxHp - hp.curHP;
                    ogrTotal += hp.maxHp;
                }
            }
        }
        for (int i = 0; i < emenyAllList.Count; i++)
        {
            for (int j = 0; j < emenyAllList[i].emenyList.Count; j++)
            {
                BaseUnitAI baseai = emenyAllList[i].emenyList[j];
                if (null != baseai)
                {
                    HeroProperty hp = baseai.GetComponent<HeroProperty>();
                    if (0f >= hp.curHP)
                    {
                        hp.curHP = 0;
                    }
                    killTotal += hp.maxHp - hp.curHP;
                    ogrTotal += hp.maxHp;
                }
            }
        }
        // Index 0 holds the removed total and index 1 the original total; callers read them by
        // position.
        hpStatus.Add(killTotal);
        hpStatus.Add(ogrTotal);
        return hpStatus;
    }
    /// <summary>
    /// Share of total enemy HP removed, as a whole percent.
    /// </summary>
    public byte GetAllEnemyHpHurtPercent()
    {
        // Starts at 1 so the division has a nonzero divisor if the list were short.
        float ogrTotal = 1;
        float killTotal = 0;
        List<float> pra = GetAllEnemyHpStatus();
        if (pra.Count >= 2)
        {
            killTotal = pra[0];
            ogrTotal = pra[1];
        }

        // 750 removed of 1000 gives 0.75 and then 75.
        byte precent = (byte)(GameUtility.GetInstance().Round(killTotal / ogrTotal, 2) * 100);

        return precent;
    }
    /// <summary>
    /// Sum of positive current HP over all enemies in both lists, each truncated to int.
    /// </summary>
    private int calEnemyTotalHP()
    {
        int hpNum = 0;
        for (int i = 0; i < emenyAllList2.Count; i++)
        {
            for (int j = 0; j < emenyAllList2[i].emenyList.Count; ++j)
            {
                BaseUnitAI tbase = emenyAllList2[i].emenyList[j];
                if (null == tbase)
                    continue;
                HeroProperty hp = tbase.m_Pro;
                if (hp.curHP > 0)
                {
                    hpNum += (int)hp.curHP;
                }
            }
        }
        for (int i = 0; i < emenyAllList.Count; i++)
        {
            for (int j = 0; j < emenyAllList[i].emenyList.Count; j++)
            {
                BaseUnitAI tbase = emenyAllList[i].emenyList[j];
                if (null == tbase)
                    continue;
                HeroProperty hp = tbase.m_Pro;
                if (hp.curHP > 0)
                {
                    hpNum += (int)hp.curHP;
                }
            }
        }
        return hpNum;
    }
    /// <summary>
    /// Shows the end of the battle. isWin 0 is the win path, and any other value is a loss. A win
    /// with chests on the floor is deferred for automatic pickup, and an end story defers
    /// everything; battle-over talks may also return early. Tutorials then move to their next step,
    /// and other battles play the result music and open the panel for their dungeon type.
    /// </summary>
    public void OnBattleOver(int isWin)
    {
        // Chests still down: pick them in 0.1 s and come back here 0.3 s after.
        if (0 == isWin)
        {
            if (null != m_aryItemDroped && m_aryItemDroped.Count > 0)
            {
                m_fAutopickDlytm = 0.1f;
                return;
            }
        }
        // The end story returns here through OnStoryLineFinished, when the run flag makes this
        // check fail.
        if (checkStoryLine(true))
            return;

        // Beating mode is reset through the BossFightBase on the bossFight object.
        if (beatingMode)
            bossFight.GetComponent<BossFightBase>().ResetBeatingMode(false);
        if (UISceneLoading.Instance != null)
            UISceneLoading.Instance.BeatMusicTime(false);
        CData_EctypeCfg_Element t = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
        CData_EctypeStoryCfg_Element r = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
        IsBattleOver = true;
        m_Fighting = false;
        // The lose flag is true for any nonzero isWin.
        UnitySystemConf.SystemData.m_bLoseFlag = !(0 == isWin);
        // On a win, pending talks can take over before any result screen is opened.
        if (0 == isWin)
        {
            if (UIBattleMain.Instance().m_HeroSkillButton.startBattleOverTalkDelay())
            {
                return;
            }
            if (UIBattleMain.Instance().m_HeroSkillButton.checkBattleOverTalk())
            {
                return;
            }
        }
        // Tutorial ectypes each have a fixed next step: 1 goes into pass 2 with the preset heroes
        // plus the main hero, 2 and 3 open the mission screen, 4 loads the main city, and any
        // other loads the character-creation scene.
        if (SystemGlobal.s_BattleType == BattleType.BaType_TUTORIAL)
        {
            if (Mgr.Prop.WorldMap.Config.m_EctypeID == 1)
            {
                GameAllEx.isStartFight = false;
                Mgr.Prop.WorldMap.SetPassID(2);
                SystemGlobal.s_BattleType = BattleType.BaType_TUTORIAL;
                SelHeroFrame selHero = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
                if (selHero != null)
                {
                    SystemGlobal.s_Tutor2Heros[SystemGlobal.s_Tutor2Heros.Length - 1] = (byte)Data_HeroProperty.MainHeroID;
                    selHero.directSetSelHeros(SystemGlobal.s_Tutor2Heros);
                    selHero.OnBattleBegin(true);
                }
            }
            else if (Mgr.Prop.WorldMap.Config.m_EctypeID == 2)
            {
                Data_HeroProperty.GetData().ClearCacheHero();
                UI_CityMainLogic.Instance().OpenMissionScreen(null);
            }
            else if (Mgr.Prop.WorldMap.Config.m_EctypeID == 3)
            {
                GameAllEx.isStartFight = false;
                Data_HeroProperty.GetData().ClearCacheHero();
                UI_CityMainLogic.Instance().OpenMissionScreen(null);
                Mgr.UI.Active(FrameID.FRAME_BLACKLINE, BlackLineTweenGroup.AutoPlay);
                SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken133);
            }
            else if (Mgr.Prop.WorldMap.Config.m_EctypeID == 4)
            {
                UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true);
            }
            else
            {
                UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.CreatPlayerSceneName, true, OnSwitchComplete);
            }
            return;
        }
        else
        {
            // Battle music stops before the result music starts.
            UISceneLoading.Instance.StopbattleBGMusic();

            if (0 == isWin)/*sucess*/
            {
                if (goMusic == null)
                {
                    // goMusic keeps one result track; Directback2Hall destroys it.
                    goMusic = MusicPlayer.StartPlayMusic("battlesucess", false, 1);
                }

                // Progress data is updated before the panels read it.
                BattleWinChangeData();
                EctypeType ectypeType = (EctypeType)t.m_EctypeDifficulty;
                // The dungeon type chooses the win panel. Boss shows nothing here, and unknown
                // types open the default win frame with stars.
                switch (ectypeType)
                {
                    case EctypeType.Boss:
                        break;

                    case EctypeType.Flag:
                        // Normal and elite stages open the standard win frame, possibly starting
                        // the first-game-over tutorial once per instance. Achievement stages count
                        // a purchase and open their own frame.
                        if (r.m_EctypeAbility == (int)PassTypeEnmu.PTE_NORMAL || r.m_EctypeAbility == (int)PassTypeEnmu.PTE_ELITE)
                        {
                            int n = CTutorial.GetIdByCondition(CTutorial.OnTutorCondition.TC_FirstGameOver, 0);
                            // The rookie tutorial starts only when its ID is beyond the player's
                            // saved step, and only once per battle object.
                            if (n > 0 && UnitySystemConf.SystemData.m_ucRookieStep < n && isFirstFight)
                            {
                                CTutorial.Begin(n, null);
                                isFirstFight = false;
                            }
                            Mgr.UI.Active(FrameID.BATTLEWIN_FRAME);
                            BattleWinFrame panel = (BattleWinFrame)Mgr.UI.GetFrame(FrameID.BATTLEWIN_FRAME);
                            panel.StarLevel = calBattleStarCount();
                        }
                        else if (r.m_EctypeAbility == (int)PassTypeEnmu.PTE_ACHIEVE)
                        {
                            SystemGlobal.m_activity.m_ucBuyResEctypeCount++;
                            Mgr.UI.Active(FrameID.FRAME_ECTYPEELITEACHIEVEWIN, true);
                            MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_ELITEACHIEVEMENT);
                        }
                        break;

                    case EctypeType.Castle:
                        MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_BLOODFEAST);
                        Mgr.UI.Active(FrameID.FRAME_BLOODPARTYWIN, Mgr.Prop.WorldMap.m_passID);
                        break;

                    case EctypeType.Activity14:
                    case EctypeType.Activity15:
                    case EctypeType.Activity16:
                    case EctypeType.Activity17:
                        MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_BLOODFEAST);
                        Mgr.UI.Active(FrameID.FRAME_DARKHUNTWIN, Mgr.Prop.WorldMap.m_passID);
                        break;

                    case EctypeType.Activity18:
                        {
                            int curpro = SystemGlobal.m_activity.m_NowProgress;
                            int passid = Mgr.Prop.WorldMap.m_passID;
                            // Crusade progress advances only when the config for the next step
                            // points at this pass, so replaying an earlier pass changes nothing.
                            // The historical maximum follows progress upward.
                            CData_EctypeCrusade_Element nextCfg = CData_EctypeCrusade.GetInstance().GetValue_ByID(curpro + 1);
                            if (nextCfg.m_EctypeID == passid)
                            {
                                ++SystemGlobal.m_activity.m_NowProgress;
                                if (SystemGlobal.m_activity.m_HistoryMaxProgress < SystemGlobal.m_activity.m_NowProgress)
                                {
                                    SystemGlobal.m_activity.m_HistoryMaxProgress = SystemGlobal.m_activity.m_NowProgress;
                                }
                                SpringHunting hunt = Mgr.UI.GetPanel<SpringHunting>(FrameID.FRAME_SPRINGHUNTING);
                                if (null != hunt)
                                {
                                    hunt.bIsNeedPlayAnim = true;
                                }
                            }

                            Mgr.UI.Active(FrameID.BATTLEWIN_FRAME, passid);
                        }
                        break;
                    case EctypeType.Vortex:
                        {

                            int star = GetVortexStarNumByPassId(Mgr.Prop.WorldMap.PassID);
                            Mgr.UI.Active(FrameID.FRAME_VORTEXWIN, new object[] { t.m_EctypeID, star });
                        }
                        break;
                    case EctypeType.NomanLand:
                        {
                            Mgr.UI.Active(FrameID.FRAME_BLOODPARTYWIN, Mgr.Prop.WorldMap.m_passID);
                        }
                        break;
                    default:
                        {
                            BattleWinFrame winFrame = (BattleWinFrame)Mgr.UI.Active(FrameID.BATTLEWIN_FRAME);
                            winFrame.StarLevel = calBattleStarCount();
                        }
                        break;
                }
            }
            else/*lose*/
            {
                if (goMusic == null)
                {
                    goMusic = MusicPlayer.StartPlayMusic("battleover", false, 1);
                }

                // Difficulties 14 to 17 pass the pass ID to the lose frame. Achievement stages
                // open their frame with false, and everything else opens the plain lose frame.
                if(t.m_EctypeDifficulty >= 14 && t.m_EctypeDifficulty <= 17) //黑市
                {
                    Mgr.UI.Active(FrameID.BATTLELOSE_FRAME, Mgr.Prop.WorldMap.m_passID);
                }
                else if(r.m_EctypeAbility != (int)PassTypeEnmu.PTE_ACHIEVE)
                {
                    Mgr.UI.Active(FrameID.BATTLELOSE_FRAME);
                }
                else
                {
                    Mgr.UI.Active(FrameID.FRAME_ECTYPEELITEACHIEVEWIN, false);
                }
            }
        }
        // The battle HUD closes for every non-tutorial outcome.
        UIBattleMain.Instance().ClosedView();
    }
    /// <summary>
    /// Scene-load callback for the creation scene: closes the server panel and opens character
    /// creation.
    /// </summary>
    private void OnSwitchComplete(SceneType type)
    {
        Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).Close();
        Mgr.UI.Active(FrameID.FRAME_CREATEPLAYER);
    }
    /// <summary>
    /// Updates local campaign progress after a win. Normal and elite stages move the saved stage
    /// forward when this pass is at or beyond it, moving to the next chapter after the chapter's
    /// last stage. Elite entries are counted, and first achievement clears are recorded. When the
    /// stage moved forward inside a chapter, the map is told a new pass (and possibly a flag) is
    /// unlocked.
    /// </summary>
    private void BattleWinChangeData()
    {
        int passId = Mgr.Prop.WorldMap.PassID;

        CData_EctypeStoryCfg_Element storyCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        PassTypeEnmu type = (PassTypeEnmu)storyCfg.m_EctypeAbility;
        int chapterId = storyCfg.m_ChapterID;
        Dictionary<int, CData_EctypeStoryCfg_Element> storys = CData_EctypeStoryCfg.GetInstance().GetAll();
        List<CData_EctypeStoryCfg_Element> currentStory = new List<CData_EctypeStoryCfg_Element>();
        // Collects the stages of this chapter with the same ability; their count is the chapter
        // length.
        foreach (CData_EctypeStoryCfg_Element i in storys.Values)
        {
            if (chapterId == i.m_ChapterID && (int)type == i.m_EctypeAbility)
            {
                currentStory.Add(i);
            }
        }
        CData_EctypeCfg_Element ectypeCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);

        MapFrame mapFrame = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
        mapFrame.m_bUnlockFlag = false;
        mapFrame.m_lastPassInMap = false;
        mapFrame.m_beUnlockNewPass = false;
        bool founded = false;

        // Passes are compared as chapter * 1000 + index. Chapter 2, stage 5 is 2005, and saved map
        // 2 with index 4 gives 2 * 1000 + 4 + 1 = 2005, so that pass advances progress; replaying
        // stage 3 (2003) does not.
        if (storyCfg.m_EctypeAbility == (int)PassTypeEnmu.PTE_NORMAL)
        {
            if (storyCfg.m_ChapterID * 1000 + ectypeCfg.m_index >= UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 1000 + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1)
            {
                // Last stage of the chapter: progress moves to stage 0 of the next chapter, but
                // only while the chapter number is below the number of map load buttons.
                if (ectypeCfg.m_index == currentStory.Count)
                {
                    int count = mapFrame.m_loadButton.Count;
                    if (storyCfg.m_ChapterID < count)
                    {
                        UnitySystemConf.SystemData.m_ucNowOrdinaryMapID = (byte)(storyCfg.m_ChapterID + 1);
                        UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex = 0;
                        mapFrame.m_lastPassInMap = true;
                    }
                }
                else
                {
					// Not the last stage, so the saved index moves forward and the unlock checks
					// below run.
					UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex++;
					founded = true;
                }
                // Progress is reported in the same chapter * 1000 + index + 1 form, together with
                // the hero count.
                int data = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 1000 + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1;
                int data1 = UnitySystemConf.SystemData.m_heroInfos.Count;
                LanraTra.SAY("Report_OrdinaryEctypeIndex#" + data + "#" + data1);
            }
        }
        else if (storyCfg.m_EctypeAbility == (int)PassTypeEnmu.PTE_ELITE)
        {
            if (storyCfg.m_ChapterID * 1000 + ectypeCfg.m_index >= UnitySystemConf.SystemData.m_ucNowEliteMapID * 1000 + UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex + 1)
            {
                if (ectypeCfg.m_index == currentStory.Count)
                {
                    int count = mapFrame.m_loadButton.Count;
                    if (storyCfg.m_ChapterID < count)
                    {
                        UnitySystemConf.SystemData.m_ucNowEliteMapID = (byte)(storyCfg.m_ChapterID + 1);
                        UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex = 0;
                        mapFrame.m_lastPassInMap = true;
                    }
                }
                else
                {
					UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex++;
					founded = true;
                }
                int data = UnitySystemConf.SystemData.m_ucNowEliteMapID * 1000 + UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex + 1;
                int data1 = UnitySystemConf.SystemData.m_heroInfos.Count;
                LanraTra.SAY("Report_EliteEctypeIndex#" + data + "#" + data1);
            }
            // Elite entries are counted after every elite win, whether or not progress moved.
            int passEnterCount = Mgr.Prop.WorldMap.GetEctypeEnterCount(Mgr.Prop.WorldMap.PassID);
            passEnterCount += 1;
            Mgr.Prop.WorldMap.SetEctypeEnterCount(Mgr.Prop.WorldMap.PassID, passEnterCount);
        }
        else if (storyCfg.m_EctypeAbility == (int)PassTypeEnmu.PTE_ACHIEVE)
        {
            MapFrame panel = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
            panel.m_bFirstEctypeAch = false;
            // First clear only: the map flag and the achievement total are set once per pass.
            if (!Mgr.Prop.WorldMap.GetEliteAchFinish(passId))
            {
                panel.m_bFirstEctypeAch = true;
                Mgr.Prop.WorldMap.SetEliteAchFinish(passId);
                UnitySystemConf.SystemData.m_ucAchieveEctpyePassNum++;
            }
        }
        // Finds this pass's position in the flag dictionary's key order. If it is the last key,
        // the whole flag is unlocked.
        if (founded)
        {
            Dictionary<int, CData_EctypeCfg_Element> flags = Mgr.Prop.WorldMap.GetFlagDictById(passId);
            int index = 0;
            foreach (int x in flags.Keys)
            {
                index++;
                if (x == passId)
                    break;
            }
            if (index != 0 && index == flags.Count)
            {
                mapFrame.m_bUnlockFlag = true;
            }
            mapFrame.m_beUnlockNewPass = true;
        }
        // The task frame is told about the win when it exists.
        TaskFrame task = (TaskFrame)Mgr.UI.GetFrame(FrameID.TASK_FRAME);
        if (task != null)
            task.BattleWin(passId);
    }
    /// <summary>
    /// Stars from dead non-summon players: none dead gives 3, one gives 2, two or more give 1.
    /// </summary>
    private int calBattleStarCount()
    {
        int failCount = 0;
        foreach (var sc in playerList)
        {
            HeroProperty pro = sc.GetComponent<HeroProperty>();
            BaseUnitAI baseai = sc;
            if (!baseai.IsSummon && null != pro && pro.curHP <= 0)
            {
                ++failCount;
            }
        }
        if (failCount >= 2)
        {
            return 1;
        }
        else if (0 == failCount)
        {
            return 3;
        }
        return 2;
    }
    public void GoToExit()
    {
        Application.Quit();
    }
    /// <summary>
    /// Counts the lock down in fixed steps and ends it when it runs out.
    /// </summary>
    private void updateLockScr(float dt)
    {
        if (m_fLockScrTime > 0)
        {
            m_fLockScrTime -= dt;
            if (m_fLockScrTime <= 0)
            {
                EndLock();
            }
        }
        // A negative auto-skill timer is brought back to 0 whenever no lock is running.
        if (m_fLockScrTime <= 0 && AutoFtAckSklTm < 0)
        {
            AutoFtAckSklTm = 0;
        }
    }
    /// <summary>
    /// Freezes the battle for locktm fixed-step seconds around triggerobj. HP bars are hidden, the
    /// state controller pauses, every other unit is locked and hit effects freeze. Returns false
    /// for locks shorter than one 0.02 s step.
    /// </summary>
    public bool startLockScr(GameObject triggerobj, float locktm)
    {
        // A lock shorter than one fixed step would expire before it could take effect.
        if (locktm < 0.02f)
            return false;

        setAllHeadHpVisible(false);
        if ((GameObject)null != triggerobj)
        {
            BaseUnitAI baseai = triggerobj.GetComponent<BaseUnitAI>();
            if ((bool)baseai)
            {
                // A trigger unit with a camera type is unlocked, so it keeps acting.
                if ((int)baseai.eLockType != (int)RoleCamType.RoleCam_Nocam)
                {
                    baseai.Unlock();
                }
            }
        }
        m_fLockScrTime = locktm;
        // States are paused for everyone except the trigger.
        StatesPasueStart(triggerobj);
        lockAllCharsExcept(triggerobj);
        // Hit effects freeze: animations stop, animators go to speed 0 and particles pause.
        // EndLock resumes them.
        for (int i = 0; i < m_ListHitEffects.Count; i++)
        {
            if (m_ListHitEffects[i])
            {
                foreach (Animation item1 in m_ListHitEffects[i].GetComponentsInChildren<Animation>())
                {
                    item1.Stop();
                }
                foreach (Animator item2 in m_ListHitEffects[i].GetComponentsInChildren<Animator>())
                {
                    item2.speed = 0f;
                }
                foreach (ParticleSystem item3 in m_ListHitEffects[i].GetComponentsInChildren<ParticleSystem>())
                {
                    item3.Pause();
                }
            }
        }
        return true;
    }
    /// <summary>
    /// Locks every player and current-wave enemy except exp.
    /// </summary>
    private void lockAllCharsExcept(GameObject exp)
    {
        foreach (BaseUnitAI sa in playerList)
        {
            if (sa.gameObject != exp)
            {
                BaseUnitAI baseai = sa;
                baseai.Lock();
            }
        }
        foreach (BaseUnitAI be in emenyAllList[curreWave - 1].emenyList)
        {
            if (be.gameObject != exp)
            {
                BaseUnitAI baseai = be;
                baseai.Lock();
            }
        }
    }
    /// <summary>
    /// Unlocks every player and current-wave enemy, including the one lockAllCharsExcept skipped.
    /// </summary>
    private void unlockAllChars()
    {
        foreach (BaseUnitAI be in playerList)
        {
            be.Unlock();
        }
        foreach (BaseUnitAI be in emenyAllList[curreWave - 1].emenyList)
        {
            be.Unlock();
        }
    }
    public bool isLockScr()
    {
        return m_fLockScrTime > 0;
    }
    /// <summary>
    /// Ends any lock at once: it shows the battle-number camera and HP bars, resets lock-related
    /// fields, resumes the paused states and units, and restarts the frozen hit effects.
    /// </summary>
    public void EndLock()
    {

        if(blood_camar&&!blood_camar.activeSelf)
        {blood_camar.SetActive(true);}
        setAllHeadHpVisible(true);
        isLocked = false;
        // skilltime_temp is reset to -1000 together with the lock flag.
        skilltime_temp=-1000;
        m_fLockScrTime = 0;
        AutoFtAckSklTm = 0;
        // The state controller resumes, excluding the current attacker.
        StatesPasueEnd(RoleActionEvent.getAttackObj());
        unlockAllChars();
        if (null != m_ListHitEffects)
        {
            for (int i = 0; i < m_ListHitEffects.Count; i++)
            {
                if (m_ListHitEffects[i])
                {
                    foreach (Animation item1 in m_ListHitEffects[i].GetComponentsInChildren<Animation>())
                    {
                        item1.Play();
                    }
                    foreach (Animator item2 in m_ListHitEffects[i].GetComponentsInChildren<Animator>())
                    {
                        item2.speed = 1f;
                    }
                    foreach (ParticleSystem item3 in m_ListHitEffects[i].GetComponentsInChildren<ParticleSystem>())
                    {
                        item3.Play();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Tutorial lock with no time limit: adding float.MaxValue keeps isLockScr true until
    /// endTutorilLockScr clears it.
    /// </summary>
    public void startTutorilLockScr()
    {
        // The step countdown cannot visibly shrink this value, so it never expires on its own.
        m_fLockScrTime += float.MaxValue;
        StatesPasueStart(null);
        lockAllCharsExcept(null);
    }
    /// <summary>
    /// Releases the tutorial lock in the reverse order: units, then states, then the timers.
    /// </summary>
    public void endTutorilLockScr()
    {
        unlockAllChars();
        StatesPasueEnd(RoleActionEvent.getAttackObj());
        m_fLockScrTime = 0;
        AutoFtAckSklTm = 0;
    }
    /// <summary>
    /// Moves every player onto the Companion layer.
    /// </summary>
    public void ModifAll()
    {
        foreach (BaseUnitAI sa in playerList)
        {
            ObjectManager.OnModificationLayer(sa.gameObject, (int)Layer_Type.Companion);
        }
    }
    /// <summary>
    /// Both pause helpers forward to the state controller found in Start.
    /// </summary>
    public void StatesPasueStart(GameObject excludeObj = null)
    {
        scller.StatesPasueStart(excludeObj);
    }
    public void StatesPasueEnd(GameObject excludeObj = null)
    {
        scller.StatesPasueEnd(excludeObj);
    }
    /// <summary>
    /// Front unit of a team among living non-summons: for players the largest x, for current-wave
    /// enemies the smallest x. Returns null when none is alive.
    /// </summary>
    public GameObject GetFirstPos(UnitySystemConf.BaseUnitAIBase.TeamType team = UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam)
    {
        GameObject first = null;
        if ((int)team == (int)UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam)
        {
            foreach (BaseUnitAI scpl in playerList)
            {
                if (null == scpl)
                    continue;
                BaseUnitAI baseplayer = scpl;
                if (null == baseplayer || baseplayer.IsSummon || baseplayer.isDead())
                    continue;
                // Players advance toward +x, so the largest x is the front.
                if (null == first || scpl.transform.position.x > first.transform.position.x)
                {
                    first = scpl.gameObject;
                }
            }
        }
        else
        {
            foreach (BaseUnitAI sc in emenyAllList[curreWave - 1].emenyList)
            {
                if (null == sc)
                    continue;
                BaseUnitAI baseai = sc;
                if (null == baseai || baseai.IsSummon || baseai.isDead())
                    continue;
                // Enemies face the other way, so the smallest x is their front.
                if (null == first || sc.transform.position.x < first.transform.position.x)
                {
                    first = sc.gameObject;
                }
            }
        }
        return first;
    }
    /// <summary>
    /// Shows the interrupt popup over a unit's body and removes it after 5 s.
    /// </summary>
    public void ShowDaDuan(GameObject tg)
    {
        BaseUnitAI baseai = tg.GetComponent<BaseUnitAI>();
        ObjectOption op = baseai.getOOption();
        if ((ObjectOption)null == op)
            return;
        // World point to screen through the main camera, then to the 2D UI camera's world. z is
        // flattened so the popup sits on the UI plane.
        Vector3 destpos = Mgr.UI.Root.ui_2D_Camera.camera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(op.pos_Body.position));
        destpos.z = 0;
        GameObject tf = (GameObject)Instantiate(UIBattleMain.Instance().m_UIInfo.m_daduan.gameObject, destpos, Quaternion.identity);
        tf.transform.parent = Mgr.UI.Root.ui_2D_Camera.transform.parent;
        tf.transform.localScale = new Vector3(1f, 1f, 1f);
        tf.SetActive(true);

        // The copy is destroyed after 5 s.
        Destroy(tf, 5f);
    }
    /// <summary>
    /// Hero ID of the first monster of type 3 in the given 1-based wave, or 0 when there is none.
    /// </summary>
    public int ScIsBoss(int wave)
    {
        foreach (BaseUnitAI sa in emenyAllList[wave - 1].emenyList)
        {
            if (null != sa && sa.GetComponent<HeroProperty>().monsterType == 3)
            {
                return sa.GetComponent<HeroProperty>().heroID;
            }
        }
        return 0;
    }
    /// <summary>
    /// Returns the first positive born effect ID in the wave with that unit's body scale and unit
    /// name, or 0 with scale 1 and an empty name.
    /// </summary>
    protected int getCurWaveBornEffID(int wave, out float bodyscale, out string unitname)
    {
        bodyscale = 1.0f;
        unitname = "";
        // Uses the same 1-based wave index as elsewhere; waves past the list report no born
        // effect.
        if (wave > emenyAllList.Count)
            return 0;
        // Null entries are skipped.
        foreach (BaseUnitAI sa in emenyAllList[wave - 1].emenyList)
        {
            if (null != sa)
            {
                BaseUnitAI baseai = sa;
                if ((BaseUnitAI)null == baseai)
                    continue;
                int BornEffeID = baseai.BornEffectID;
                if (BornEffeID > 0)
                {
                    bodyscale = baseai.BodyScale;
                    unitname = baseai.UnitName;
                    return BornEffeID;
                }
            }
        }
        return 0;
    }
    private void UnActiveBoss()
    {
        Warning_bossfab.SetActive(false);
    }
    /// <summary>
    /// Starts a slow motion: scale is the target ratio of the base speed, slomotm the hold time,
    /// delay the real wait before starting, and restoretm the gradual return time. updateSlomo runs
    /// it. A delay under 0.0001 applies the scale at once, e.g. slomo(0.2, 1, 0, 0.5) gives
    /// timeScale 0.2, a 1 s hold and a climb of 1.6 per second.
    /// </summary>
    public void slomo(float scale, float slomotm, float delay, float restoretm = 0f)
    {
        // Inactive objects and frozen time ignore requests.
        if (!gameObject.activeSelf)
            return;

        if (Time.timeScale <= float.Epsilon)
            return;
        
        if (!gameObject.activeSelf)
            return;
        // A new call replaces any slow motion already running.
        m_fSlomoDelayTm = delay;
        m_fSlomoScale = scale;
        // With a delay, updateSlomo applies the scale when the delay ends.
        if (delay < 0.0001f)
        {
            Time.timeScale = scale * m_fSetTimeScale;
        }
        m_fSlomoTm = slomotm;
        m_fSlomoRestoreCostTm = restoretm;
        // The restore speed changes only when the restore time is above 0.01; a shorter one keeps
        // the previous speed but leaves the timer near 0, so the restore branch ends almost at
        // once.
        if (restoretm > 0.01f)
        {
            m_fRestSpeed = (1 - scale) / restoretm;
        }
    }
    /// <summary>
    /// Shows or hides the whole scene root.
    /// </summary>
    public void CloseScene(bool visible)
    {
        if ((bool)m_pSceneRoot)
        {
            m_pSceneRoot.SetActive(visible);
        }
    }
    /// <summary>
    /// Resets both the base multiplier and the live scale to 1, ending any slow motion's effect on
    /// speed.
    /// </summary>
    public void RestoreTimeScale()
    {
        m_fSetTimeScale = 1.0f;
        Time.timeScale = 1.0f;
    }
    /// <summary>
    /// Fills the 3D view with one color. The camera background becomes fillc, the sun follows
    /// scenevisible, and a hidden scene keeps the fill for fstaytm seconds; updateFillScr then
    /// restores the saved color. A visible scene clears the timer.
    /// </summary>
    public void fillScreenColor(float fstaytm, Color fillc, bool scenevisible)
    {
        GameObject cm3d = GetComponent<BetterCreater>().cm3d;
        if (cm3d != null)
        {
            Camera temp = cm3d.camera;
            // Only the camera background changes here; hiding objects is left to the caller.
            temp.backgroundColor = fillc;
            Transform trans = cm3d.transform.FindChild("Sun");
            if (trans != null)
            {
                GameObject go = trans.gameObject;
                go.SetActive(scenevisible);
            }
        }
        if (null != m_pSceneRoot)
        {
            bool shadowon = PreformanceStrategy.Instance.bShadowOn;
        }
        // The timer counts only when the scene is hidden.
        if (!scenevisible)
        {
            m_fFillScrTm = fstaytm;
        }
        else
        {
            m_fFillScrTm = 0;
        }
    }
    /// <summary>
    /// Marks every player and current-wave enemy as off, without pausing them through OnPausedAI.
    /// </summary>
    public void allQuitAI()
    {
        for (int i = 0; i < playerList.Count; ++i)
        {
            if (playerList[i] != null)
            {
                BaseUnitAI sc = playerList[i];
                sc.isON = false;
            }
        }
        if (curreWave - 1 < emenyAllList.Count)
        {
            foreach (BaseUnitAI sa in emenyAllList[curreWave - 1].emenyList)
            {
                if (null == sa)
                    continue;
                BaseUnitAI baseai = sa;
                baseai.isON = false;
            }
        }
    }
    /// <summary>
    /// Pauses or resumes AI for every player and current-wave enemy and records the state in
    /// m_bAllPauseAI.
    /// </summary>
    public void turnAllPlayersAI(bool on)
    {
        for (int i = 0; i < playerList.Count; ++i)
        {
            if (playerList[i] != null)
            {
                BaseUnitAI sc = playerList[i];
                if (on)
                {
                    sc.OnPlayAI();
                }
                else
                {
                    sc.OnPausedAI();
                }
            }
        }
        if (curreWave - 1 < emenyAllList.Count)
        {
            foreach (BaseUnitAI sa in emenyAllList[curreWave - 1].emenyList)
            {
                BaseUnitAI baseai = sa;
                if (null == baseai)
                    continue;
                if (on)
                {
                    baseai.OnPlayAI();
                }
                else
                {
                    baseai.OnPausedAI();
                }
            }
        }
        // The flag records pause, the opposite of on.
        m_bAllPauseAI = !on;
    }

    /// <summary>
    /// Shows or hides the shadow object of every player and current-wave enemy.
    /// </summary>
    public void turnAllPlayerShadow(bool on)
    {
        for (int i = 0; i < playerList.Count; ++i)
        {
            if (playerList[i] != null)
            {
                BaseUnitAI sc = playerList[i].GetComponent<BaseUnitAI>();
                if ((bool)sc.shadow)
                {
                    sc.shadow.gameObject.SetActive(on);
                }
            }
        }
        if (curreWave - 1 < emenyAllList.Count)
        {
            foreach (BaseUnitAI sa in emenyAllList[curreWave - 1].emenyList)
            {
                if (null == sa)
                    continue;
                BaseUnitAI baseai = sa;
                if ((BaseUnitAI)null == baseai)
                    continue;
                if ((bool)baseai.shadow)
                {
                    baseai.shadow.gameObject.SetActive(on);
                }
            }
        }
    }
    /// <summary>
    /// True once every living player and current-wave enemy reports that it can move to the next
    /// wave.
    /// </summary>
    public bool isAllSkillFinished()
    {
        for (int i = 0; i < playerList.Count; ++i)
        {
            if (playerList[i] != null)
            {
                BaseUnitAI sc = playerList[i].GetComponent<BaseUnitAI>();
                if (!sc.isDead() && !sc.isCanNextWave())
                {
                    return false;
                }
            }
        }
        if (curreWave - 1 < emenyAllList.Count)
        {
            foreach (BaseUnitAI sa in emenyAllList[curreWave - 1].emenyList)
            {
                if (null == sa)
                    continue;
                BaseUnitAI baseai = sa;
                if (!baseai.isDead() && !baseai.isCanNextWave())
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Fades the camera toward obj and holds. The root is snapped to its destination first, and
    /// holdtarget false aims at the unit's off anchor instead of the object itself. When the motion
    /// starts, the camera shake stops. Returns false for objects hasPlayerObj rejects.
    /// </summary>
    public bool gameCameraFadetoTarget(GameObject obj, float holdtm, float fromdis = 4.5f, float movev = 15f, bool holdtarget = true)
    {
        // Every camera helper here refuses objects that hasPlayerObj does not accept.
        if (!hasPlayerObj(obj))
            return false;
        // The root and fight camera are snapped first, so the motion starts from the final battle
        // position.
        direct2Dst();
        m_FightCamera.SetDirectDestination();
        // One motion object is built on first use and reused.
        if (null == m_cmLockTarget)
        {
            m_cmLockTarget = new CameraMotion(GetComponent<BetterCreater>().cm3d, (int)CameraMotionType.CMT_FADETOTARGET);
        }
        m_cmLockTarget.m_bm = this;
        // A zero hold position passes no explicit anchor to the motion.
        if (holdtarget)
        {
            m_cmLockTarget.vHoldPos = Vector3.zero;
        }
        else
        {
            BaseUnitAI baseai = obj.GetComponent<BaseUnitAI>();
            if ((null != baseai))
            {
                m_cmLockTarget.vHoldPos = baseai.PosDef2Transform(UnitySystemConf.PosEff.PosEff_Off).position;
            }
            else
                m_cmLockTarget.vHoldPos = Vector3.zero;
        }
        // The shake stops only when the fade really started.
        if ((bool)m_cmLockTarget.FadetoTarget(obj, holdtm, fromdis, movev))
        {
            m_comShakeCamera.stopShake();
        }
        return true;
    }

    /// <summary>
    /// Moves the camera to a position relative to obj at the given angle, distance and height.
    /// isForward picks +x or -x as the facing used for the offset.
    /// </summary>
    public bool gameCameraFadetoPos(GameObject obj, float holdtm, float degree0 = 30.0f, float distance0 = 2.3f, float hei0 = 0, bool follow = true, bool isForward = true)
    {
        if (!hasPlayerObj(obj))
            return false;
        direct2Dst();
        m_FightCamera.SetDirectDestination();
        if (null == m_cmLockPos)
        {
            m_cmLockPos = new CameraMotion(GetComponent<BetterCreater>().cm3d, (int)CameraMotionType.CMT_FADETOPOS);
        }
        m_cmLockPos.m_bm = this;
        // Facing vector along x; the angle and distance are measured from it.
        Vector3 forwardVec = new Vector3(1.0f, 0f, 0f);
        if(!isForward)
        {
            forwardVec = new Vector3(-1.0f, 0f, 0f);
        }
        return m_cmLockPos.FadetoPos(obj, holdtm, forwardVec, degree0, distance0, hei0, follow);
    }
    /// <summary>
    /// Immediate camera move with a -x facing, built with motion type 3. It does not snap the root
    /// first.
    /// </summary>
    public bool gameCameraReal2Pos(GameObject obj, float degree0 = 30.0f, float holdtm = 0f, float distance0 = 2.3f, float hei0 = 0f)
    {
        if (!hasPlayerObj(obj))
            return false;
        if (null == m_cmRealApply)
        {
            m_cmRealApply = new CameraMotion(GetComponent<BetterCreater>().cm3d, 3);
        }
        m_cmRealApply.m_bm = this;
        return m_cmRealApply.FadetoPos(obj, holdtm, new Vector3(-1.0f, 0f, 0f), degree0, distance0, hei0);
    }
    /// <summary>
    /// Hands a skill shot to the fight camera on the main 3D camera. Returns true whenever that
    /// camera exists, even when it has no FightCamera component.
    /// </summary>
    public bool gameCameraEffectPos(GameObject obj, float holdtm, float degree0, float fieldOfView, float hei0, float speed)
    {
        if (!hasPlayerObj(obj))
            return false;
        direct2Dst();
        m_FightCamera.SetDirectDestination();
        GameObject cm3d = GetComponent<BetterCreater>().cm3d;
        if (cm3d != null)
        {
            // The fight camera reference is looked up again from the main 3D camera.
            m_FightCamera = cm3d.GetComponent<FightCamera>();
            if ((bool)m_FightCamera)
                m_FightCamera.SetFightCame(obj, degree0, cm3d.transform.localPosition, cm3d.transform.localRotation, holdtm, hei0, fieldOfView, speed);
            return true;
        }
        return false;
    }
    /// <summary>
    /// True when no target fade was ever started, or the last one has finished restoring.
    /// </summary>
    public bool isGameCameraRestored()
    {
        return (null == m_cmLockTarget || m_cmLockTarget.isRestored());
    }

    /// <summary>
    /// Handles a unit's death. Enemy deaths are queued for bench replacement. The last enemy of the
    /// last wave arms the final effect and disables pause. Units that were targeting the dead unit
    /// pick a new target. Finally the wave check or the loss check runs.
    /// </summary>
    public void onSomeoneDead(GameObject deadman, bool isenemy)
    {
        // Queued first, so a replacement can arrive in the next fixed step.
        if (isenemy)
        {
            addDeadQueue(UnitySystemConf.BaseUnitAIBase.TeamType.EmenyTeam);
        }
        // Last wave cleared: the final effect runs 0.1 s later, and the pause button is disabled.
        if (isenemy && curreWave == totleWave && isEnenyAllClear())
        {
            m_fTerminateDelay = 0.1f;
            m_TerminateObj = deadman;
            Mgr.UI.GetPanel<UIBattleMain>(FrameID.FRAME_BATTELMAIN).ButtonPauseEnable(false);
        }
        // Units on the dead unit's enemy side that targeted it and are free to switch search
        // again, unless their next attack holds its target or they have no other enemies.
        if (null != deadman)
        {
            BaseUnitAI baseai = deadman.GetComponent<BaseUnitAI>();
            List<BaseUnitAI> enemys = baseai.getEnemyList();
            for (int j = 0; j < enemys.Count; j++)
            {
                BaseUnitAI tg = enemys[j];

                if (tg == null)
                    continue;
                if (!tg.isDead() && tg.isCanNextWave() && tg.tagob == deadman)
                {
                    UnitySystemConf.RoleAttackBase roleatt = tg.getNextRoleAtt();
                    if (tg.hasMoreEnemy())
                    {
                        // HoldTarget non-zero keeps the current target through the death.
                        if ((null == roleatt || 0 == roleatt.HoldTarget))
                        {
                            tg.tagob = null;
                            tg.FindNearestEmy(curreWave);
                        }
                    }
                }
            }
        }
        // Enemy deaths lead to the deferred wave check and player deaths to the loss check.
        if (isenemy)
        {
            setReady2NextWave();
        }
        else
        {
            ShowMyDead();
        }
    }
    /// <summary>
    /// Picks a skill target for source. value1 0 means source itself; 2 chooses the lowest value of
    /// attribute pro, 3 the highest, and 4 the lowest HP share. targetType 1 searches the source's
    /// enemies, 2 its teammates, and 3 every current-wave enemy plus every player. value2 0 accepts
    /// any nonzero PoseType; otherwise PoseType must equal value2. Dead units are skipped.
    /// </summary>
    public GameObject GetSkillTarget(GameObject source, int targetType, int value1, int value2, string pro)
    {
        // value1 0 targets the caster.
        if (value1 == 0)
        {
            return source;
        }

        // An unknown targetType returns null.
        List<BaseUnitAI> targets = null;
        if (targetType == 1)
        {
            BaseUnitAI be = source.GetComponent<BaseUnitAI>();
            if (null != be)
                targets = be.getEnemyList();
        }
        else if (targetType == 2)
        {
            BaseUnitAI sc = source.GetComponent<BaseUnitAI>();
            if (null != sc)
                targets = sc.getTeamateList();
        }
        else if (targetType == 3)
        {
            // A new list is built so adding players does not change the wave list.
            targets = new List<BaseUnitAI>(emenyAllList[curreWave - 1].emenyList);
            foreach (BaseUnitAI baseai in playerList)
            {
                targets.Add(baseai);
            }
        }
        else
        {
            targets = null;
        }

        if (null == targets)
            return null;

        // Three running bests, one per rule. Strict comparisons keep the first of equal
        // candidates.
        int targetSel = -1;
        float targetDps = float.MaxValue;
        float targetDps2 = float.MinValue;
        float targetPerHP = float.MaxValue;

        for (int i = 0; i < targets.Count; i++)
        {
            HeroProperty tPro = targets[i].GetComponent<HeroProperty>();
            if (tPro == null || tPro.curHP <= 0)
                continue;
            float dipsatt = 0;

            // pro picks the compared value: curHP, curMP, a named attribute read through the EA_
            // enum, or 0 when pro is empty or "0".
            if (pro == "curHP")
            {
                dipsatt = tPro.curHP;
            }
            else if (pro == "curMP")
            {
                dipsatt = tPro.curMP;
            }
            else if (pro != string.Empty)
            {
                if ("0" != pro)
                {
                    // Enum.Parse throws when EA_ plus pro is not an emAttr name.
                    int idx = (int)System.Enum.Parse(typeof(CData_Hero_Element.emAttr), "EA_" + pro);
                    dipsatt = tPro.m_CurPro[idx];
                }
            }

            // With value2 0, units whose PoseType is 0 are never chosen.
            if (value2 == 0)
            {
                if (tPro.PoseType != 0)
                {
                    if (value1 == 2)
                    {
                        if (dipsatt < targetDps)
                        {
                            targetSel = i;
                            targetDps = dipsatt;
                        }
                    }
                    else if (value1 == 3)
                    {
                        if (dipsatt > targetDps2)
                        {
                            targetSel = i;
                            targetDps2 = dipsatt;
                        }
                    }
                    else if (value1 == 4)
                    {
                        // HP share, e.g. 300 of 1000 is 0.3; the lowest share wins.
                        dipsatt = tPro.curHP / tPro.maxHp;
                        if (dipsatt < targetPerHP)
                        {
                            targetSel = i;
                            targetPerHP = dipsatt;
                        }
                    }
                }
            }
            else
            {
                // Otherwise only units whose PoseType equals value2 qualify.
                if (value2 == tPro.PoseType)
                {
                    if (value1 == 2)
                    {
                        if (dipsatt < targetDps)
                        {
                            targetSel = i;
                            targetDps = dipsatt;
                        }
                    }
                    else if (value1 == 3)
                    {
                        if (dipsatt > targetDps2)
                        {
                            targetSel = i;
                            targetDps2 = dipsatt;
                        }
                    }
                    else if (value1 == 4)
                    {
                        dipsatt = tPro.curHP / tPro.maxHp;
                        if (dipsatt < targetPerHP)
                        {
                            targetSel = i;
                            targetPerHP = dipsatt;
                        }
                    }
                }
            }
        }
        // The chosen unit is returned when one qualified.
        if (targetSel >= 0 && targets.Count > targetSel)
        {
            return targets[targetSel].gameObject;
        }
        // No match: teammate searches fall back to the caster, and every other search to the
        // caster's current target.
        if (targetType == 2)
        {
            return source;
        }
        // Can be null when the caster has no target.
        return source.GetComponent<BaseUnitAI>().tagob;
    }

    /// <summary>
    /// Spawns a summon for owner at bornpos. A level of 0 means the owner's level. The summon joins
    /// the owner's team list and m_SummonList. On the enemy side the living enemy count is checked
    /// against the dungeon limit and can force a failure.
    /// </summary>
    public GameObject createSummon(int monsid, Vector3 bornpos, GameObject owner, int moslevel = 0)
    {
        if (null == owner)
            return null;
        BaseUnitAI ownAI = owner.GetComponent<BaseUnitAI>();
        HeroProperty prop = owner.GetComponent<HeroProperty>();
        // 0 means the owner's hero level.
        if (0 == moslevel)
            moslevel = (int)prop.heroLevel;
        GameObject smob = RoleCreater.createSummon(monsid, bornpos, ownAI.myTeam, moslevel);
        if (null == smob)
            return null;
        RoleStates sr = smob.GetComponent<RoleStates>();
        // The summon's state counts as a player when its owner is on the player team.
        if (null != sr)
            sr.isplayer = (ownAI.myTeam != UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam) ? (false) : (true);
        // Team value 0 is treated as the player side.
        if ((int)ownAI.myTeam == 0)
        {
            playerList.Add(smob.GetComponent<BaseUnitAI>());
        }
        else
        {
            emenyAllList[curreWave - 1].emenyList.Add(smob.GetComponent<BaseUnitAI>());
            // Enemy summons count toward the enemy limit; going over it fails the battle.
            EctypeCondition.s_EnemyCount = countEnemy();
            EctypeCondition.freshView(EctypeConditionType.EnemyMaxCount);
            if (EctypeCondition.s_EnemyCount > EctypeCondition.s_EnemyMaxCount)
            {
                ForceTerminate(SituationType.Req_Failure);
            }
        }
        // m_SummonList is created on first use. ShowNextButton and ShowMyDead kill what it holds.
        if (null == m_SummonList)
        {
            m_SummonList = new List<GameObject>();
        }
        if ((bool)smob)
        {
            m_SummonList.Add(smob);
        }
        return smob;
    }
    /// <summary>
    /// Living units in the current wave's list, summons included.
    /// </summary>
    public ushort countEnemy()
    {
        ushort nCount = 0;
        foreach (BaseUnitAI sa in emenyAllList[curreWave - 1].emenyList)
        {
            if (null == sa)
                continue;
            if (!(sa.isDead()))
            {
                ++nCount;
            }
        }
        return nCount;
    }
    /// <summary>
    /// Records a forced outcome and runs the matching check: a win goes through the deferred wave
    /// check and a failure through ShowMyDead.
    /// </summary>
    public void ForceTerminate(SituationType stype)
    {
        ForceTerminateType = stype;
        if (stype == SituationType.Req_Win)
        {
            setReady2NextWave();
        }
        else if (stype == SituationType.Req_Failure)
        {
            ShowMyDead();
        }
    }
    /// <summary>
    /// Leaves the battle for the main city. Music and time scale are reset, the HUD and talk panel
    /// close, the city scene starts loading, AI stops, and this object is deactivated.
    /// </summary>
    public void Directback2Hall()
    {
        // Unity's overloaded comparison makes a destroyed component compare equal to null.
        if ((BetterMain)null == this)
            return;
        MusicPlayer.DestoryMusic(goMusic);
        RestoreTimeScale();
        if (UIBattleMain.hasInstance())
            UIBattleMain.Instance().ClosedView();
        CLuaFightStoryLine.GetInstance().SetHaveAction = false;
        Mgr.UI.DeActive(FrameID.FRAME_TALK);
        //return from battle
        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName);
        Time.timeScale = 1.0f;
        allQuitAI();
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Same teardown as Directback2Hall, but it loads no scene and leaves the music alone.
    /// </summary>
    public void Directback2Worldmap()
    {
        RestoreTimeScale();
        if (UIBattleMain.hasInstance())
            UIBattleMain.Instance().ClosedView();
        CLuaFightStoryLine.GetInstance().SetHaveAction = false;
        Mgr.UI.DeActive(FrameID.FRAME_TALK);
        allQuitAI();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Starts a gun-skill close-up lasting tm scaled seconds. The battle is locked and the sight UI
    /// shown. A clone of srcatt's model is placed in front of the main camera, which is tilted 90
    /// degrees, and slides in from the side. The HUD and scene root are hidden. updateGunFoucs
    /// undoes all of this when the time runs out.
    /// </summary>
    public void startGunSkillFoucs(float tm, GameObject obj, GameObject srcatt)
    {
        // Ignored while a focus is already running or when any argument is missing or
        // non-positive.
        if (tm < float.Epsilon || m_fGunFocusTm > float.Epsilon || (GameObject)null == obj || (GameObject)null == srcatt)
            return;
        m_fGunFocusTm = tm;
        m_gunHero = obj;
        // A lock with no trigger freezes every unit for the focus length.
        startLockScr(null, tm);
        // The sight UI is created once under the 2D UI camera and reused.
        if ((Transform)null == m_FoucsSight)
        {
            UnityEngine.Object prefab = Game.ResourceManager.Instance.TryGetResObj("UI_Gunskill_yinji", null, null, true, true,
            ResMgr.Resource.UFResUseType.UFRes_InBattle);
            if (null != prefab)
            {
                GameObject sight = GameObject.Instantiate(prefab) as GameObject;
                m_FoucsSight = sight.transform;
                m_FoucsSight.parent = GUIRoot.Instance.ui_2D_Camera.transform;
                m_FoucsSight.localScale = new Vector3(1f, 1f, 1f);
            }
        }
        if ((Transform)null != m_FoucsSight)
        {
            m_FoucsSight.gameObject.SetActive(true);
            UITweener[] uia = m_FoucsSight.GetComponentsInChildren<UITweener>();
            foreach (UITweener ut in uia)
            {
                // Tweens follow the game's time scale and restart from the beginning on every
                // focus.
                ut.ignoreTimeScale = false;
                ut.ResetToBeginning();
                ut.PlayForward();
            }
        }

        // No clone is made when srcatt has no BaseUnitAI.
        BaseUnitAI baseai = srcatt.GetComponent<BaseUnitAI>();
        if ((BaseUnitAI)null != baseai)
        {
            UnityEngine.Object preheroobj = Game.ResourceManager.Instance.TryGetResObj(baseai.UnitName, null, null, true, true,
                ResMgr.Resource.UFResUseType.UFRes_InBattle);
            if ((UnityEngine.Object)null != preheroobj)
            {
                GameObject heroobj = Instantiate(preheroobj) as GameObject;
                heroobj.transform.localScale = heroobj.transform.localScale * baseai.BodyScale;
                GameObject cm3d = GetComponent<BetterCreater>().cm3d;
                if ((GameObject)null == cm3d)
                {
                    Object.Destroy(heroobj);
                    return;
                }
                m_camQuat = cm3d.transform.rotation;
                // The camera pitch drops by 90 degrees; updateGunFoucs puts the saved rotation
                // back.
                cm3d.transform.rotation = Quaternion.Euler(new Vector3(m_camQuat.eulerAngles.x - 90, m_camQuat.eulerAngles.y, m_camQuat.eulerAngles.z));
                Vector3 vforward = cm3d.transform.forward;
                vforward.Normalize();
                // The clone sits 4.5 units in front of the tilted camera by default.
                Vector3 newpos = cm3d.transform.position + vforward * 4.5f;
                ObjectOption oop = heroobj.GetComponent<ObjectOption>();
                if ((bool)oop)
                {
                    if ((Transform)null != oop.pos_Head)
                    {
                        // Taller models are placed further away in proportion to head height: a
                        // head at y 1.8 gives 4.5 * 1.8 / 0.9 = 9 units. Heads at 1.4 or lower
                        // keep 4.5.
                        Vector3 hdp = oop.pos_Head.position;
                        if (hdp.y > 1.4f)
                        {
                            float newdis = 4.5f * hdp.y / 0.9f;
                            newpos = cm3d.transform.position + vforward * newdis;
                        }
                    }
                    Vector3 vup = cm3d.transform.up;
                    vup.Normalize();
                    // Lowered along the camera's up axis by the body anchor height, which centres
                    // the body in view.
                    newpos -= vup * oop.pos_Body.position.y;
                }
                heroobj.transform.position = newpos;
                if (null != heroobj.animation["fight_idle"])
                {
                    heroobj.animation["fight_idle"].wrapMode = WrapMode.Loop;
                    heroobj.animation.Play("fight_idle");
                }
                m_FocusClone = heroobj;

                // The clone faces the camera and then tips 10 degrees further around x.
                heroobj.transform.LookAt(cm3d.transform);
                Vector3 saveEuler = heroobj.transform.rotation.eulerAngles;
                saveEuler.x += 10;
                heroobj.transform.rotation = Quaternion.Euler(saveEuler);
                // The slide lasts as long as the focus.
                m_fShakeDur = tm * 1.0f;
                m_shakeSrc = heroobj.transform.position;
                float offdis = Random.Range(1.5f, 1.5f);
                Vector3 vright = cm3d.transform.right;
                vright.Normalize();
                m_shakeDst = m_shakeSrc;
                // The clone starts 1.5 units to the left of its final spot along the camera's
                // right axis.
                m_shakeSrc -= vright * offdis;
                heroobj.transform.position = m_shakeSrc;
                // The HUD and scene root are hidden, so only the clone and sight show.
                UIBattleMain.Instance().m_UIInfo.gameObject.SetActive(false);
                if ((GameObject)null != m_pSceneRoot)
                {
                    m_pSceneRoot.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Runs while a gun focus is active and returns true while it lasts. Update then skips
    /// everything except unit updates. At the end it hides the sight, unlocks, removes the clone,
    /// restores the camera rotation and shows the HUD and scene again.
    /// </summary>
    private bool updateGunFoucs(float dt)
    {
        // No focus running.
        if ((GameObject)null == m_gunHero)
            return false;
        m_fGunFocusTm -= dt;
        // On expiry the lock is released before the camera is restored.
        if (m_fGunFocusTm <= 0)
        {
            if ((Transform)null != m_FoucsSight)
            {
                m_FoucsSight.gameObject.SetActive(false);
            }
            m_gunHero = null;
            EndLock();
            if ((GameObject)null != m_FocusClone)
            {
                Destroy(m_FocusClone);
            }
            GameObject cm3d = GetComponent<BetterCreater>().cm3d;
            // The rotation saved by startGunSkillFoucs is put back.
            cm3d.transform.rotation = m_camQuat;
            UIBattleMain.Instance().m_UIInfo.gameObject.SetActive(true);
            // In beating mode the scene root stays hidden.
            if ((GameObject)null != m_pSceneRoot
                && !beatingMode)
            {
                m_pSceneRoot.SetActive(true);
            }
        }
        // The clone eases toward its final spot, covering 3.5 * dt of the remaining gap each
        // frame, and snaps exactly there when the slide time ends.
        if (m_fShakeDur > float.Epsilon && (GameObject)null != m_FocusClone)
        {
            float resdis = Vector3.Distance(m_FocusClone.transform.position, m_shakeDst);
            m_FocusClone.transform.position = Vector3.Lerp(m_FocusClone.transform.position , m_shakeDst, dt * 3.5f);

            m_fShakeDur -= dt;
            if (m_fShakeDur < float.Epsilon)
            {
                m_FocusClone.transform.position = m_shakeDst;
            }
        }
        // m_gunHero was cleared on expiry, so the next frame returns false straight away.
        return (m_fGunFocusTm > 0f);
    }
    /// <summary>
    /// PVP auto skill that scans living players and then current-wave enemies. The unit with full
    /// MP and the highest MpFullSum casts, then the player's gun is tried, then the enemy's gun.
    /// pvpCheckAutoSkill2 is the queue-based form.
    /// </summary>
    void pvpCheckAutoSkill()
    {
        if (SystemGlobal.s_BattleType != BattleType.BaType_PVP)
            return;
        if (isLockScr() || AutoFtAckSklTm < 0.7f)
            return;
        if (!m_Fighting)
            return;
        BaseUnitAI maxSkillai = null;
        HeroProperty hprop = null;
        foreach (BaseUnitAI baseai in playerList)
        {
            if (!baseai.isDead() && baseai.canUseActiveSkill() && baseai.isON && !baseai.IsSummon)
            {
                HeroProperty cur = baseai.m_Pro;
                if ((HeroProperty)null == cur)
                    continue;
                if (cur.curMP < cur.m_Mp)
                    continue;

                if ((HeroProperty)null == hprop)
                {
                    maxSkillai = baseai;
                    hprop = cur;
                    continue;
                }

                if (cur.MpFullSum > hprop.MpFullSum)
                {
                    maxSkillai = baseai;
                    hprop = cur;
                }
            }
        }
        bool enemyfind = (HeroProperty)null != hprop;
        foreach (BaseUnitAI baseai in emenyAllList[curreWave - 1].emenyList)
        {
            BaseUnitAI cur = baseai;
            if (!cur.isDead() && cur.canUseActiveSkill() && cur.isON && !cur.IsSummon)
            {
                HeroProperty curp = cur.m_Pro;
                if ((HeroProperty)null == curp)
                    continue;
                if (curp.curMP < curp.m_Mp)
                    continue;
                // On the first activation only, an enemy whose MpFullSum equals the best player's
                // decides the tie by random draw.
                if(m_bPvpFirstActSkl)
                {
                    if(enemyfind && Mathf.Abs(curp.MpFullSum- hprop.MpFullSum) < 0.0001f)
                    {
                        // A draw of 5 or more keeps the player; otherwise this enemy is chosen.
                        // Either way the enemy scan stops.
                        if(GameRandom.Random(1,10) >= 5)
                        {
                            break;
                        }
                        maxSkillai = cur;
                        hprop = curp;
                        break;
                    }
                }
                // Otherwise the higher MpFullSum wins, with ties kept by the earlier unit.
                if ((HeroProperty)null == hprop || curp.MpFullSum > hprop.MpFullSum)
                {
                    maxSkillai = cur;
                    hprop = curp;
                }
            }
        }
        if ((BaseUnitAI)null != maxSkillai)
        {
            if (maxSkillai.myTeam == UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam)
            {
                RoleStates rs = maxSkillai.gameObject.GetComponent<RoleStates>();
                if (!UIBattleMain.Instance().Skill(rs.m_UIButton))
                {
                    // A refused cast lowers MpFullSum by 0.5, so the next check can choose someone
                    // else.
                    hprop.MpFullSum -= 0.5f;
                }
                else
                {
                    m_bPvpFirstActSkl = false;
                    return;
                }
            }
            else
            {
                maxSkillai.isGunSkill = false;
                if (!maxSkillai.SkillStart(null))
                {
                    hprop.MpFullSum -= 0.5f;
                }
                else
                {
                    m_bPvpFirstActSkl = false;
                    return;
                }
            }
        }
        // When a skill has already fired, the code returns before this point. After a failed cast
        // or with no candidate, the player's gun fires when rage is full, the hero owns a gun and
        // the gun hero can act.
        if (StateController.Instance.isRageFull() && null != gunHero && m_bSelfHaveGun)
        {
            BaseUnitAI baseai = gunHero.GetComponent<BaseUnitAI>();
            if (baseai.canUseActiveSkill())
            {
                BaseAttack batt = gunHero.GetComponent<BaseAttack>();
                UIBattleMain.Instance().gunSkill(batt.m_byPvpGunIndx);
                return;
            }
        }
        // The enemy gun empties enemy rage only when its cast starts.
        if (StateController.Instance.isRageFullEnemy() && null != gunHeroEnemy)
        {
            BaseUnitAI baseai = gunHeroEnemy.GetComponent<BaseUnitAI>();
            baseai.isGunSkill = true;
            BaseAttack batt = gunHeroEnemy.GetComponent<BaseAttack>();
            if (batt.m_byPvpGunIndx < batt.m_GunActionsList.Count && baseai.canUseActiveSkill() && baseai.SkillStart(null, null, batt.m_byPvpGunIndx))
            {
                StateController.Instance.enemyRage = 0;
            }
        }
    }
    /// <summary>
    /// Landing callback for a chest: plays land when the clip exists.
    /// </summary>
    void dropItemHitFloor(GameObject obj)
    {
        if ((GameObject)null == obj)
            return;
        Animation an = obj.GetComponentInChildren<Animation>();
        if (null != an && null != an["land"])
        {
            an.Play("land");
        }
    }
    /// <summary>
    /// Throws count chests from dropfrom. Each chest flies to a random floor spot near the unit,
    /// starts 0.01 s after the previous one, spins, and stores the pack value at
    /// m_aryDropPacks[startidx + i] (or 1 past the end). The chests are then added to the floor
    /// list.
    /// </summary>
    public void perDropitem(GameObject dropfrom, byte count, int startidx)
    {
        GameObject itemobj = Game.ResourceManager.Instance.TryGetResObj("BattleDrop_baoxiang", null, null, true, true,
            ResMgr.Resource.UFResUseType.UFRes_InBattle) as GameObject;
        if ((UnityEngine.Object)null == itemobj)
            return;

        Vector3 dropPos = dropfrom.transform.position;
        BaseUnitAI dropAI = dropfrom.GetComponent<BaseUnitAI>();
        if ((BaseUnitAI)null != dropAI)
        {
            dropPos = dropAI.PosDef2Transform(UnitySystemConf.PosEff.PosEff_Off).position;
        }
        // Throws are spread over count * 0.01 s, which is 0.01 s between chests.
        float createTm = count * 0.01f;
        // Spread in x is 0.5 per chest, capped at 1.5: 2 chests land within ±1.0, and 4 or more
        // within ±1.5.
        float snowH = count * 0.5f;
        if (snowH > 1.5f)
            snowH = 1.5f;
        float delayTm = 0.0f;
        // World x of the right grid edge. Chests are kept left of it so they do not land past the
        // battle area.
        float mgx = s_vGridBound.y * c_fCoverFadeOutTm;
        for (int i = 0; i < count; ++i)
        {
            // x spreads by ±snowH and z by ±1 around the drop point, and y is the floor at 0.
            Vector3 fallPos = dropPos + new Vector3(Random.Range(-snowH, snowH),
                0f, Random.Range(-1f, 1f));
            fallPos.y = 0;

            if (fallPos.x > mgx)
                fallPos.x = mgx;
            GameObject item = Instantiate(itemobj) as GameObject;
            item.transform.position = dropPos;
            // Flight lasts 1.0 with a 0.7 arc parameter, and dropItemHitFloor runs on landing.
            CParabolaMove.createAction(item, fallPos, 1.0f, 0.7f, false, delayTm, dropItemHitFloor);
            CParabolaMove move = item.GetComponent<CParabolaMove>();
            if ((CParabolaMove)null != move)
            {
                // Indices beyond the pack array fall back to a single-item chest.
                if (startidx + i < m_aryDropPacks.Length)
                {
                    move.m_nData = m_aryDropPacks[startidx + i];
                }
                else
                {
                    move.m_nData = 1;
                }
            }
            Animation an = item.GetComponentInChildren<Animation>();
            if (null != an && null != an["rotate"])
            {
                an["rotate"].wrapMode = WrapMode.Loop;
                an.Play("rotate");
            }
            // createTm / count is 0.01, so delays run 0, 0.01, 0.02 and so on.
            delayTm += (createTm / count);
            if (null == m_aryItemDroped)
            {
                m_aryItemDroped = new List<GameObject>();
            }
            m_aryItemDroped.Add(item);
        }
    }
    /// <summary>
    /// Picks every chest still on the floor. Returns false when there were none, which callers read
    /// as "proceed now".
    /// </summary>
    bool autoPickAll()
    {
        if (null == m_aryItemDroped || m_aryItemDroped.Count < 1)
            return false;
        for (int i = 0; i < m_aryItemDroped.Count; ++i)
        {
            pickedItem(m_aryItemDroped[i]);
        }
        m_aryItemDroped.Clear();
        return true;
    }
    /// <summary>
    /// Turns the items granted at battle start into chests and splits them among enemies as index
    /// ranges. World bosses take 60 to 80% of the packs, middle bosses 40 to 60%, and other enemies
    /// 0 to 20% each. Ranges are handed out from the top index down, and when only one enemy is
    /// left it takes everything that remains.
    /// </summary>
    public void distrDropitems()
    {
        // No item info, no chests.
        if ((SystemGlobal.m_battleAtt == null || SystemGlobal.m_battleAtt.m_BattleBeginWrap == null
            || SystemGlobal.m_battleAtt.m_BattleBeginWrap.m_itemInfo == null))
        {
            return;
        }
        AwardItemInfoWrap[] itemwrap = SystemGlobal.m_battleAtt.m_BattleBeginWrap.m_itemInfo;
        int dropcount = itemwrap.Length;
        if (dropcount < 1)
            return;
        // Sized by the raw item count; merging below can only shorten the used part.
        m_aryDropPacks = new byte[dropcount];
        dropcount = 0;
        for (int i = 0; i < itemwrap.Length; ++i)
        {
            // Each item except ID 51 becomes one single-item pack.
            if (itemwrap[i].m_uiItemID != 51)
            {
                m_aryDropPacks[dropcount++] = 1;
            }

        }
        // Only the first 22 packs stay single. The rest are merged into packs of up to 10.
        const int over20 = 22;

        // 47 packs become 22 singles plus 10, 10 and 5, i.e. 25 packs.
        if (dropcount > over20)
        {
            int d10 = dropcount - over20;
            dropcount = over20;
            while (d10 > 10)
            {
                m_aryDropPacks[dropcount++] = 10;
                d10 -= 10;
            }
            if (d10 > 0)
            {
                m_aryDropPacks[dropcount++] = (byte)d10;
            }
        }
        // The used length after merging; with 0 the split is skipped.
        m_usDropPackCount = (ushort)dropcount;
        if (m_usDropPackCount < 1)
            return;

        List<GameObject> enemyList = new List<GameObject>();

        // Ranges are taken from the top index down, so the highest indices go first.
        int dropIdx = m_usDropPackCount - 1;
        //rule 1. a BossTeam drops 60%
        //rule 2. a middleBossTeam drops 40%
        for (int i = totleWave - 1; i >= 0; --i)
        {
            // Enemies are collected from the last wave back to the first, and last-to-first within
            // each wave.
            int nCount = emenyAllList[i].emenyList.Count;

            for (int j = nCount - 1; j >= 0; --j)
            {
                enemyList.Add(emenyAllList[i].emenyList[j].gameObject);
            }
        }
        // A battle with a single enemy gives it every pack.
        if (enemyList.Count == 1)
        {
            GameObject go = enemyList[0];
            BaseUnitAI ai = go.GetComponent<BaseUnitAI>();
            if ((BaseUnitAI)null == ai)
            {
                return;
            }
            ai.setDropitemIdx(0, (byte)dropIdx);
            return;
        }

        // First pass: world bosses. Each one takes its share, and is removed from the list after
        // it is handled.
        for (int i = 0; i < enemyList.Count;)
        {
            // When one enemy is left it gets indices 0 through dropIdx, whatever its type.
            if (enemyList.Count == 1)
            {
                GameObject go = enemyList[0];
                BaseUnitAI ai = go.GetComponent<BaseUnitAI>();
                if ((BaseUnitAI)null == ai)
                {
                    return;
                }
                ai.setDropitemIdx(0, (byte)dropIdx);
                return;
            }
            GameObject targetgo = enemyList[i];
            BaseUnitAI baseai = targetgo.GetComponent<BaseUnitAI>();
            if ((BaseUnitAI)null != baseai)
            {
                HeroProperty hprop = targetgo.GetComponent<HeroProperty>();
                if (hprop.monsterType == (int)MonsterTypeID.MonType_WorldBoss)//WorldBoss
                {
                    // Share is 60% plus up to 20%, rounded: 10 packs at 0.66 gives 6.6, which
                    // becomes 7, so indices 3 to 9 and dropIdx becomes 2.
                    float rate = 0.6f + Random.Range(0f, 0.2f);
                    float f = rate * m_usDropPackCount;
                    int cnt = (int)f;
                    // Rounds up only above .5.
                    if (f - cnt > 0.5f)
                        cnt++;
                    if (cnt > 0)
                    {
                        // The unit keeps the inclusive range from dropIdx - cnt + 1 to dropIdx.
                        baseai.setDropitemIdx((byte)(dropIdx - cnt + 1), (byte)dropIdx);
                        dropIdx -= cnt;
                        if (dropIdx < 0)
                            return;
                    }
                    // Removed before continuing, so i now points at the next enemy without being
                    // increased.
                    enemyList.Remove(targetgo);
                    continue;
                }
            }
            ++i;
        }
        // Stops once every pack is assigned.
        if (dropIdx < 0)
            return;
        for (int i = 0; i < enemyList.Count;)
        {
            if (enemyList.Count == 1)
            {
                GameObject go = enemyList[0];
                BaseUnitAI ai = go.GetComponent<BaseUnitAI>();
                if ((BaseUnitAI)null == ai)
                {
                    return;
                }
                ai.setDropitemIdx(0, (byte)dropIdx);
                return;
            }
            GameObject targetgo = enemyList[i];
            BaseUnitAI baseai = targetgo.GetComponent<BaseUnitAI>();
            if ((BaseUnitAI)null != baseai)
            {
                HeroProperty hprop = targetgo.GetComponent<HeroProperty>();
                // Second pass: middle bosses, with shares of 40% plus up to 20%, rounded the same
                // way.
                if (hprop.monsterType == (int)MonsterTypeID.MonType_MiddleBoss)//MiddleBoss
                {
                    float rate = 0.4f + Random.Range(0f, 0.2f);
                    float f = rate * m_usDropPackCount;
                    int cnt = (int)f;
                    if (f - cnt > 0.5f)
                        cnt++;
                    if (cnt > 0)
                    {
                        baseai.setDropitemIdx((byte)(dropIdx - cnt + 1), (byte)dropIdx);
                        dropIdx -= cnt;
                        if (dropIdx < 0)
                            return;
                    }
                    enemyList.Remove(targetgo);
                    continue;
                }
            }
            ++i;
        }
        if (dropIdx < 0)
            return;
        // Last pass: every remaining enemy takes up to 20% of the packs, truncated, so small
        // totals often give 0. The final enemy takes all that is left.
        for (int i = 0; i < enemyList.Count;)
        {
            if (enemyList.Count == 1)
            {
                GameObject go = enemyList[0];
                BaseUnitAI ai = go.GetComponent<BaseUnitAI>();
                if ((BaseUnitAI)null == ai)
                {
                    return;
                }
                ai.setDropitemIdx(0, (byte)dropIdx);
                return;
            }
            GameObject targetgo = enemyList[i];
            BaseUnitAI baseai = targetgo.GetComponent<BaseUnitAI>();
            if ((BaseUnitAI)null != baseai)
            {
                // Truncation: 10 packs at 0.15 gives 1.
                float rate = Random.Range(0f, 0.2f);
                int cnt = (int)(rate * m_usDropPackCount);
                if (cnt > 0)
                {
                    baseai.setDropitemIdx((byte)(dropIdx - cnt + 1), (byte)dropIdx);
                    dropIdx -= cnt;
                    if (dropIdx < 0)
                        return;
                }
                enemyList.Remove(targetgo);
                continue;
            }
            ++i;
        }
    }

    /// <summary>
    /// True when a unit with this hero ID is on the given side. Players are checked in playerList;
    /// enemies across waves 1 through curreWave.
    /// </summary>
    public bool isHeroInBattle(int heroid, UnitySystemConf.BaseUnitAIBase.TeamType team)
    {
        if ((int)team == (int)UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam)
        {
            for (int i = 0; i < playerList.Count; ++i)
            {
                if (playerList[i] != null)
                {
                    HeroProperty prop = playerList[i].GetComponent<HeroProperty>();
                    if ((HeroProperty)null == prop)
                        continue;
                    if (prop.heroID == heroid)
                        return true;
                }
            }
        }
        else
        {
            // Earlier waves count too, so a hero who fought before is not sent again.
            for (int k = 0; k < curreWave; ++k)
            {
                foreach (BaseUnitAI hero in emenyAllList[k].emenyList)
                {
                    if (null == hero)
                        continue;
                    HeroProperty prop = hero.GetComponent<HeroProperty>();
                    if ((HeroProperty)null == prop)
                        continue;
                    if (prop.heroID == heroid)
                        return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Brings a bench hero into the fight at bornpos. heroid -1 takes the next eligible one. No
    /// more than 5 living non-summons are allowed per side, and a hero already present is refused.
    /// The new unit is set up from PVE monster or PVP hero data, inserted in sort order, registered
    /// with the state controller and PVP queue, announced in the UI, and has its skill resources
    /// preloaded.
    /// </summary>
    public bool sendBenchInBattle(UnitySystemConf.BaseUnitAIBase.TeamType team, Vector3 bornpos, int heroid = -1)
    {
        // Five living non-summons on the side is the limit.
        int nowcount = calInBattleNum(team);
        if (nowcount >= 5)
            return false;
        // Enemy side draws from the enemy bench list.
        if (team == UnitySystemConf.BaseUnitAIBase.TeamType.EmenyTeam)
        {
            List<int> bench = CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy;
            int count = bench.Count;
            if (count < 1)
                return false;
            if (heroid == -1)
            {
                heroid = getNextBenchHero(team);
            }

            // No eligible bench hero.
            if (heroid < 0)
                return false;
            // An enemy already present is refused.
            if (!isHeroInBattle(heroid, team))
            {
                float bodyscale = 1.0f;
                int bodyflip = 1;
                int monstertype = 1;
                string unitname = StaticMethod.getEnemyTeamCfgUnitName(heroid, out bodyscale, out monstertype, out bodyflip);

                if (string.IsNullOrEmpty(unitname))
                    return false;
                BetterCreater creater = gameObject.GetComponent<BetterCreater>();
                GameObject newHero = creater.SetMonsterSt(unitname, bornpos, 0, 0, 0, bodyflip);
                if ((GameObject)null == newHero)
                    return false;
                newHero.SetActive(true);

                BaseUnitAI newbaseai = null;
                HeroProperty hpro = null;
                // In PVE the bench unit is a monster set up from monster config with its bench
                // body scale and type.
                if (SystemGlobal.isPVE())
                {
                    creater.SetMonster(heroid, newHero, 1);
                    newbaseai = newHero.GetComponent<BaseUnitAI>();
                    hpro = newbaseai.GetComponent<HeroProperty>();
                    newbaseai.BodyScale = bodyscale;
                    newbaseai.monstertype = monstertype;
                }
                else
                {
                    CData_Hero_Element hero = CData_Hero.GetInstance().GetValue_ByID(heroid);
                    if (hero.GetError())
                        return false;

                    // In PVP the enemy hero uses the cached opponent data, with slot 1 replaced by
                    // slot 2 when slot 1 is missing from the cached heroes.
                    int petId = 1;
                    PoolHeroDataDB pvpcache = creater.getPvpHeroDataDB();
                    if ((PoolHeroDataDB)null == pvpcache)
                        return false;

                    if (!pvpcache.m_heroInfos.ContainsKey(petId))
                    {
                        petId = 2;
                    }

                    creater.SetPlayer(heroid, newHero, creater.getPvpHeroInfo(heroid), petId, false, pvpcache.m_ucPetID, pvpcache.m_ucPetLv, null);
                    newbaseai = newHero.GetComponent<BaseUnitAI>();
                    newbaseai.player_sort = hero.m_Sort;
                    hpro = newbaseai.GetComponent<HeroProperty>();
                    if (null != hpro)
                    {
                        hpro.curMP = hero.m_HelperBaseMp;
                    }
                }

                // Inserted before the first unit with a larger player_sort, keeping the list
                // ordered.
                int newposidx = getPlayerInsertIdx(newHero, team);
                if (newposidx == emenyAllList[curreWave - 1].emenyList.Count)
                {
                    emenyAllList[curreWave - 1].emenyList.Add(newbaseai);
                }
                else
                {
                    emenyAllList[curreWave - 1].emenyList.Insert(newposidx, newbaseai);
                }
                StateController statecon = gameObject.GetComponent<StateController>();
                RoleStates rstate = newHero.GetComponent<RoleStates>();
                statecon.m_RoleStates.Add(rstate);
                newbaseai.setTeamType(UnitySystemConf.BaseUnitAIBase.TeamType.EmenyTeam);
                statecon.m_EnemyCamp.Add(newHero);
                creater.SetHeroHalo(rstate);
                // The AI restarts after 0.6 s and the unit is marked as a bench arrival.
                newbaseai.resetAI(0.6f, true);
                newbaseai.IsBench = true;
                newbaseai.SetFightStart();

                // In PVP the newcomer joins the end of the turn queue.
                if (null != m_lstPvpPlayerQueue
                    && SystemGlobal.s_BattleType == BattleType.BaType_PVP)
                {
                    m_lstPvpPlayerQueue.Add(newbaseai);
                }
                GameObject effCloud = EffectsPool.newEffect("Battle_TiBuChuChang", 1.0f, bornpos);
                if ((GameObject)null != effCloud)
                {
                    effCloud.transform.position = bornpos;
                }
                UIBattleMain.Instance().CreateMorePvpHeadEnemy(heroid, hpro.name);
                UIBattleMain.Instance().ShowMoreHeroNewHeroIn(newHero, false);
                UIBattleMain.Instance().RemoveMovePvpHeadUIEnemy(heroid);
                UIBattleMain.Instance().OnOneBench2Battle(team);
        
                // Skills are preloaded at the monster's level for PVE monsters and at stored skill
                // levels for heroes.
                loadBenchRes(heroid, team, SystemGlobal.isPVE(), (int)hpro.heroLevel);
                return true;
            }
        }
        else
        {
            // Player side draws from the player bench list.
            int count = SystemGlobal.s_PvpBenchHeros.Count;
            if (count < 1)
                return false;
            if (heroid == -1)
            {
                heroid = getNextBenchHero(team);
            }

            if (heroid < 0)
                return false;

            // A hero already in the player list is refused.
            if (!isHeroInBattle(heroid, UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam))
            {
                CData_Hero_Element hero = CData_Hero.GetInstance().GetValue_ByID(heroid);
                if (hero.GetError())
                    return false;
                BetterCreater creater = gameObject.GetComponent<BetterCreater>();
                GameObject newHero = creater.SetPlayerSt(hero.m_UnitName, bornpos, hero.m_HeroSound, 0, 0, hero.m_Pose, hero.m_MingqiangSound);
                if ((GameObject)null == newHero)
                    return false;
                newHero.SetActive(true);
                int petId = StaticMethod.GetCurPetID();
                int petLv = LeadSummon.Instance().GetSummonLv(petId);
                // Player heroes use the player's own hero info, main hero ID and current pet.
                creater.SetPlayer(heroid, newHero, UnitySystemConf.SystemData.m_heroInfos[heroid], Data_HeroProperty.MainHeroID, true, petId, petLv, null);
                BaseUnitAI newbaseai = newHero.GetComponent<BaseUnitAI>();
                newbaseai.player_sort = hero.m_Sort;
                HeroProperty hpro = newbaseai.GetComponent<HeroProperty>();
                if (null != hpro)
                {
                    hpro.curMP = hero.m_HelperBaseMp;
                }
                // Same sorted insert as the enemy side.
                int newposidx = getPlayerInsertIdx(newHero, team);
                if (newposidx == playerList.Count)
                {
                    playerList.Add(newbaseai);
                }
                else
                {
                    playerList.Insert(newposidx, newbaseai);
                }
                StateController statecon = gameObject.GetComponent<StateController>();
                RoleStates rstate = newHero.GetComponent<RoleStates>();
                statecon.m_RoleStates.Add(rstate);

                creater.SetHeroHalo(rstate);
                newbaseai.resetAI(0.6f, true);
                newbaseai.IsBench = true;

                if (null != m_lstPvpPlayerQueue
                    && SystemGlobal.s_BattleType == BattleType.BaType_PVP)
                {
                    m_lstPvpPlayerQueue.Add(newbaseai);
                }
                GameObject effCloud = EffectsPool.newEffect("Battle_TiBuChuChang", 1.0f, bornpos);
                if ((GameObject)null != effCloud)
                {
                    effCloud.transform.position = bornpos;
                }
                UIBattleMain.Instance().CreateMorePvpHead(heroid, hpro.name);
                UIBattleMain.Instance().ShowMoreHeroNewHeroIn(newHero, true);
                UIBattleMain.Instance().RemoveMovePvpHeadUIMy(heroid);
                UIBattleMain.Instance().OnOneBench2Battle(team);
                loadBenchRes(heroid, team);
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Preloads the born skills of a bench unit. PVE monsters use the given level, players their
    /// own skill levels and PVP enemies the opponent's levels.
    /// </summary>
    void loadBenchRes(int heroid, UnitySystemConf.BaseUnitAIBase.TeamType team, bool isPveMonster = false, int monsterlv = 1)
    {
        // Monster config for PVE units, with every skill at monsterlv.
        if (isPveMonster)
        {
            CData_Monster_Element monster = CData_Monster.GetInstance().GetValue_ByID(heroid);
            if (monster.GetError())
                return;

            int MaxSkillCount = monster.m_BornSkill.Length;
            for (int i = 0; i < MaxSkillCount; i++)
            {
                Game.ResourceManager.Instance.DirectLoadSkillResByID(monster.m_BornSkill[i], monsterlv, false, -1, ResMgr.Resource.UFResUseType.UFRes_InBattle);
            }
        }
        else
        {
            CData_Hero_Element hero = CData_Hero.GetInstance().GetValue_ByID(heroid);
            if (!hero.GetError())
            {
                int MaxSkillCount = hero.m_BornSkill.Length;
                int sklLv = 1;
                for (int i = 0; i < MaxSkillCount; i++)
                {
                    // Player skill levels come from the player's data, enemy levels from the PVP
                    // opponent's.
                    if ((int)team == (int)UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam)
                    {
                        sklLv = SystemGlobal.GetInstance().getMySkillLv(heroid, hero.m_BornSkill[i]);
                    }
                    else
                    {
                        sklLv = SystemGlobal.GetInstance().getPvpEnemySklLv(hero.m_BornSkill[i]);
                    }
                    Game.ResourceManager.Instance.DirectLoadSkillResByID(hero.m_BornSkill[i], sklLv, false, -1, ResMgr.Resource.UFResUseType.UFRes_InBattle);
                }
            }
        }
    }
    /// <summary>
    /// First bench hero, in list order, who is not yet in battle and whose position holds fewer
    /// than 3 living non-summons on that side. Returns -1 when none qualifies.
    /// </summary>
    public int getNextBenchHero(UnitySystemConf.BaseUnitAIBase.TeamType team)
    {
        // Enemy positions come from the enemy team config and must be above 0.
        if (team == UnitySystemConf.BaseUnitAIBase.TeamType.EmenyTeam)
        {
            int heroid = -1;
            int count = CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Count;
            if (count < 1)
                return heroid;
            for (int i = 0; i < count; ++i)
            {
                heroid = CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy[i];
                if (!isHeroInBattle(heroid, team))
                {
                    int posidx = StaticMethod.getEnemyTeamCfgPos(heroid);
                    if (posidx > 0)
                    {
                        int inbattlenum = getInBattlePosNum(posidx, team);
                        // Each position holds at most 3 units.
                        if (inbattlenum < 3)
                        {
                            return heroid;
                        }
                    }
                }
            }
        }
        else
        {
            int heroid = -1;
            int count = SystemGlobal.s_PvpBenchHeros.Count;
            if (count < 1)
                return heroid;
            for (int i = 0; i < count; ++i)
            {
                heroid = SystemGlobal.s_PvpBenchHeros[i];
                if (!isHeroInBattle(heroid, team))
                {
                    CData_Hero_Element hero = CData_Hero.GetInstance().GetValue_ByID(heroid);
                    if (!hero.GetError())
                    {
                        int inbattlenum = getInBattlePosNum(hero.m_Pose, team);
                        if (inbattlenum < 3)
                        {
                            return heroid;
                        }
                    }
                }
            }
        }
        return -1;
    }
    /// <summary>
    /// Index of slkid in the side's bench list, or -1. procDeadQueueSendBench logs this index in
    /// PVE.
    /// </summary>
    public int getBenchHeroIdx(int slkid, UnitySystemConf.BaseUnitAIBase.TeamType team)
    {
        if (team == UnitySystemConf.BaseUnitAIBase.TeamType.EmenyTeam)
        {
            int rvidx = -1;
            int count = CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Count;
            if (count < 1)
                return rvidx;
            for (int i = 0; i < count; ++i)
            {
                int heroid = CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy[i];
                if (heroid == slkid)
                {
                    return i;
                }
            }
        }
        else
        {
            int count = SystemGlobal.s_PvpBenchHeros.Count;
            if (count < 1)
                return -1;
            for (int i = 0; i < count; ++i)
            {
                int heroid = SystemGlobal.s_PvpBenchHeros[i];
                if (heroid == slkid)
                {
                    return i;
                }
            }
        }
        return -1;
    }
    /// <summary>
    /// List index where obj should go, keeping units ordered by player_sort. Returns 0 for a null
    /// object or one without BaseUnitAI.
    /// </summary>
    int getPlayerInsertIdx(GameObject obj, UnitySystemConf.BaseUnitAIBase.TeamType team)
    {
        if ((GameObject)null == obj)
            return 0;
        BaseUnitAI baseai = obj.GetComponent<BaseUnitAI>();
        if ((BaseUnitAI)null == baseai)
            return 0;
        if (team == UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam)
        {
            int pCount = playerList.Count;
            for (int i = 0; i < pCount; ++i)
            {
                if (playerList[i] != null)
                {
                    BaseUnitAI sc = playerList[i].GetComponent<BaseUnitAI>();
                    if ((BaseUnitAI)null == sc)
                        continue;
                    // Strictly greater, so a new unit goes after equal sorts: sorts [1, 3, 5] with
                    // a new 3 give index 2.
                    if (sc.player_sort > baseai.player_sort)
                    {
                        return i;
                    }
                }
            }
            // Nothing larger: append at the end.
            return pCount;
        }
        int eCount = emenyAllList[curreWave - 1].emenyList.Count;
        for (int i = 0; i < eCount; ++i)
        {
            if (emenyAllList[curreWave - 1].emenyList[i] != null)
            {
                BaseUnitAI sc = emenyAllList[curreWave - 1].emenyList[i].GetComponent<BaseUnitAI>();
                if ((BaseUnitAI)null == sc)
                    continue;
                if (sc.player_sort > baseai.player_sort)
                {
                    return i;
                }
            }
        }
        return eCount;
    }
    /// <summary>
    /// Spawn point for a bench unit at position posidx. x is the left grid edge for players and the
    /// right edge less 2 for enemies, both in world units, with a scene offset in difficulty 26. z
    /// is the first of four configured lanes not already taken by a living unit at that position.
    /// </summary>
    public Vector3 calBenchBornPos(int posidx, UnitySystemConf.BaseUnitAIBase.TeamType team)
    {
        Vector3 rv;
        rv = new Vector3();
        float[] aryZ = { 1f, 1f, 1f, 1f };
        CData_BattlePosCfg_Element posdef = CData_BattlePosCfg.GetInstance().GetValue_ByPosID(1);
        if (!posdef.GetError() && posdef.m_UnitPos.Length >= 4)
        {
            //this posid is {1,1,1},{1,2,1},{1,3,1},{2,1,1},{2,2,1},{2,3,1}
            //           1   3   4                6   5   2
            aryZ[0] = posdef.m_UnitPos[1];//2
            aryZ[1] = posdef.m_UnitPos[2];//3
            aryZ[2] = posdef.m_UnitPos[0];//1
            aryZ[3] = posdef.m_UnitPos[3];//4
        }
        List<BaseUnitAI> teamList = null;
        if (team == UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam)
        {
            // The left edge in world units.
            rv.x = s_vGridBound.x * c_fCoverFadeOutTm;
            if (26 == Mgr.Prop.WorldMap.Config.m_EctypeDifficulty)
            {
                CData_EctypeScene_Element escene = CData_EctypeScene.GetInstance().GetValue_ByID(Mgr.Prop.WorldMap.GetSceneID());
                rv.x = (s_vGridBound.x + escene.m_HelperPos.x) * c_fCoverFadeOutTm;
            }
            rv.y = 0;
            teamList = playerList;
        }
        else
        {
            // For enemies, the stored right bound less 2, times 0.3: a bound of 30 gives 8.4.
            rv.x = (s_vGridBound.y - 2) * c_fCoverFadeOutTm;
            if (26 == Mgr.Prop.WorldMap.Config.m_EctypeDifficulty)
            {
                CData_EctypeScene_Element escene = CData_EctypeScene.GetInstance().GetValue_ByID(Mgr.Prop.WorldMap.GetSceneID());
                rv.x = (s_vGridBound.y + escene.m_HelperPos.y) * c_fCoverFadeOutTm;
            }
            rv.y = 0;
            teamList = emenyAllList[curreWave - 1].emenyList;
        }

        // A lane counts as taken only when a living unit of the same position sits exactly on that
        // z.
        int nTotal = teamList.Count;
        for (int i = 0; i < nTotal; ++i)
        {
            if (teamList[i] != null)
            {
                BaseUnitAI bai = teamList[i];
                if (null == bai || bai.player_pos != posidx
                    || bai.isDead())
                    continue;
                // A taken lane is marked float.Epsilon; the scan below skips marked lanes.
                for (int j = 0; j < 4; ++j)
                {
                    if (Mathf.Abs(aryZ[j] - bai.transform.position.z) < float.Epsilon)
                    {
                        aryZ[j] = float.Epsilon;
                        break;
                    }
                }
            }
        }
        // The first free lane wins. When all four are taken, z stays 0.
        for (int i = 0; i < 4; ++i)
        {
            if (Mathf.Abs(aryZ[i]) > float.Epsilon)
            {
                rv.z = aryZ[i];
                break;
            }
        }
        return rv;
    }
    /// <summary>
    /// Living non-summons on the side standing at position posidx.
    /// </summary>
    public int getInBattlePosNum(int posidx, UnitySystemConf.BaseUnitAIBase.TeamType team)
    {
        List<BaseUnitAI> teamList = null;
        if (team == UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam)
        {
            teamList = playerList;
        }
        else
        {
            teamList = emenyAllList[curreWave - 1].emenyList;
        }

        int rvCount = 0;
        int nTotal = teamList.Count;
        for (int i = 0; i < nTotal; ++i)
        {
            if (teamList[i] != null)
            {
                BaseUnitAI bai = teamList[i];
                if (null == bai || bai.IsSummon || bai.player_pos != posidx
                    || bai.isDead())
                    continue;
                ++rvCount;
            }
        }
        return rvCount;
    }
    /// <summary>
    /// Living non-summons on the side; sendBenchInBattle caps it at 5.
    /// </summary>
    int calInBattleNum(UnitySystemConf.BaseUnitAIBase.TeamType team)
    {
        List<BaseUnitAI> teamList = null;
        if (team == UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam)
        {
            teamList = playerList;
        }
        else
        {
            teamList = emenyAllList[curreWave - 1].emenyList;
        }

        int rvCount = 0;
        int nTotal = teamList.Count;
        for (int i = 0; i < nTotal; ++i)
        {
            if (teamList[i] != null)
            {
                BaseUnitAI bai = teamList[i];
                if (null == bai || bai.IsSummon || bai.isDead())
                    continue;
                ++rvCount;
            }
        }
        return rvCount;
    }
    /// <summary>
    /// Runs while bench selection is slowing the battle. timeScale falls by 0.5 per real second;
    /// when it would go below 0 it is set to 0 and the UI begins selection, or, if the UI declines,
    /// normal speed returns. Returns true to make Update skip the rest of the frame.
    /// </summary>
    bool updateBenchSelTm()
    {
        if (m_fBenchSelTm > 0)
        {
            // Real time, so the slowdown does not stretch as time slows.
            float deltatm = Time.deltaTime / Time.timeScale;
            m_fBenchSelTm -= deltatm;
            if (Time.timeScale > 0)
            {
                // From startBenchTm's 0.5 it reaches 0 after about one real second.
                float nextscale = Time.timeScale - (m_fBenchSelTmV * deltatm);
                if (nextscale < 0)
                {
                    nextscale = 0;
                    m_fBenchSelTm = -1f;
                    // If the UI cannot start selection, speed returns at once and this frame
                    // proceeds normally.
                    if (!UIBattleMain.Instance().beginSelBench())
                    {
                        endBenchTm();
                        return false;
                    }
                }
                Time.timeScale = nextscale;
            }
            // Keeps Update from running the simulation during the slowdown.
            return true;
        }
        return false;
    }
    /// <summary>
    /// Starts the slowdown at half speed for 1 s. Returns false when one is already running.
    /// </summary>
    public bool startBenchTm()
    {
        if (m_fBenchSelTm > 0)
            return false;
        m_fBenchSelTm = 1.0f;
        // Set directly, not multiplied by the base scale.
        Time.timeScale = 0.5f;
        return true;
    }
    /// <summary>
    /// Returns to the base speed and stops the slowdown.
    /// </summary>
    public void endBenchTm()
    {
        Time.timeScale = m_fSetTimeScale;
        m_fBenchSelTm = -1f;
    }

    /// <summary>
    /// Builds the verification record: battle time in hundredths, skill counts, summed hit values
    /// per side, the random seed and the key-frame log. Two summary frames are appended to
    /// m_bframes itself: the pet and its level, and the HP removed since onBattleInitFinished
    /// together with scene ID and client version. Calling it again adds them again.
    /// </summary>
    public ClientVerifyInfo getClientVeriyInfo()
    {
        ClientVerifyInfo cv;
        // Hundredths of a second, truncated: 83.456 s becomes 8345.
        cv.m_usBattleTime = (ushort)(m_uiBattleTime * 100);
        cv.m_usEnemyTotalSkillCnt = (ushort)m_uiTeamEnemyTotalSklCnt;
        cv.m_usPlayerTotalSkillCnt = (ushort)m_uiTeamPlayerTotalSklCnt;
        uint hitPlayerTotalValue = 0;
        uint hitMonsterTotalValue = 0;
        for (int i = 0; i < playerList.Count; ++i)
        {
            if (playerList[i] != null)
            {
                RoleStates cur = playerList[i].GetComponent<RoleStates>();
                if ((RoleStates)null != cur)
                {
                    // Hit values summed over every player and over all waves' enemies.
                    hitPlayerTotalValue += (uint)cur.hitTotalValue;
                }
            }
        }
        for (int j = 1; j <= totleWave; j++)
        {
            foreach (BaseUnitAI baseai in emenyAllList[j - 1].emenyList)
            {
                RoleStates cur = baseai.GetComponent<RoleStates>();
                if ((RoleStates)null != cur)
                {
                    hitMonsterTotalValue += (uint)cur.hitTotalValue;
                }
            }
        }
        cv.m_uiRandSeed = GameRandom.GetSeed();
        cv.m_uiEnemyHurts = hitMonsterTotalValue;
        cv.m_uiPlayerHurts = hitPlayerTotalValue;
        // The log is shared, not copied, so the frames added below also stay in m_bframes.
        cv.m_vecClientOperation = m_bframes;
        stBattleKeyFrame frame;
        if(null != cv.m_vecClientOperation)
        {
            frame = new stBattleKeyFrame();
            frame.type = (byte)BattleFrameType.BFT_ClientInfo;    //4宠物
            frame.data2 = (ushort)StaticMethod.GetCurPetID();
            // Pet level is stored in tm when a pet is selected.
            if (frame.data2 > 0)
            {
                CData_Pet_Element pet = LeadSummon.Instance().Pet((int)frame.data2);
                frame.tm = (ushort)pet.m_AttLv;
            }
            cv.m_vecClientOperation.Add(frame);
            frame = new stBattleKeyFrame();
            frame.type = (byte)BattleFrameType.BFT_EnemyOrgTotalHP;    //3击杀boss计算当前血量
            // HP removed is the baseline minus the current total, or 0 when the total has not
            // dropped.
            int enemyHpNum = calEnemyTotalHP();
            int killTotal = 0;
            if(m_nEnemyHpOgrTotal > enemyHpNum)
            {
                killTotal = (m_nEnemyHpOgrTotal - enemyHpNum);
            }
            frame.data1 = (uint)killTotal;
            frame.tm = (ushort)Mgr.Prop.WorldMap.GetSceneID();
            frame.data2 = s_verifyVer;
            ushort clientVer = s_verifyVer;
            // ushort.TryParse writes 0 on failure, so data2 ends up holding the parsed client
            // version or 0, not s_verifyVer.
            ushort.TryParse(InitServerConfig.LastVersion, out clientVer);
            frame.data2 = clientVer;
            cv.m_vecClientOperation.Add(frame);
        }

        return cv;
    }
    /// <summary>
    /// Appends a key frame. d1 goes into tm cut to 16 bits, and data1 is the time since the fight
    /// started in microseconds: 12.5 s becomes 12,500,000.
    /// </summary>
    public void addKeyFrame(byte type, uint d1, ushort d2)
    {
        stBattleKeyFrame frame = new stBattleKeyFrame();
        frame.tm = (ushort)d1;
        frame.type = type;
        frame.data1 = (uint)(m_fTmSinceFight * 1000000);
        frame.data2 = d2;
        m_bframes.Add(frame);
    }
    void logAllCharsInfos()
    {
    }
    /// <summary>
    /// Dead non-summons on the side, for players or the current wave.
    /// </summary>
    public int countDeadChars(UnitySystemConf.BaseUnitAIBase.TeamType team)
    {
        int nCount = 0;
        if ((int)team == (int)UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam)
        {
            foreach (BaseUnitAI sa in playerList)
            {
                if (null == sa)
                    continue;
                BaseUnitAI baseai = sa;
                if ((BaseUnitAI)null == baseai || baseai.IsSummon || !baseai.isDead())
                    continue;
                ++nCount;
            }
        }
        else
        {
            foreach (BaseUnitAI sa in emenyAllList[curreWave - 1].emenyList)
            {
                if (null == sa)
                    continue;
                BaseUnitAI baseai = sa;
                if ((BaseUnitAI)null == baseai || baseai.IsSummon || !baseai.isDead())
                    continue;
                ++nCount;
            }
        }
        return nCount;
    }
    /// <summary>
    /// Sends boss-tower damage. For each boss ID shown for the pass it reports the share of HP
    /// removed, scaled by ClientComm.m_PercentBase, for matching units in the first wave of both
    /// enemy lists. A win or an empty ID reports 0. Each non-main player's HP loss is reported too,
    /// and counts as total when UIBattleMain's time is up. Values are mirrored into local activity
    /// and hero data.
    /// </summary>
    private void sendBossTowerHP2Server(SituationType type)
    {
        C2SMsgCrusadeHurtMonsterBoold msg = new C2SMsgCrusadeHurtMonsterBoold();

        // Slot order follows this list, and the message slots use the same index.
        List<int> bossHeroIdList = GameUtility.GetInstance().GetPVEClientShowMonsterByPassID(Mgr.Prop.WorldMap.PassID);
        if (bossHeroIdList != null)
        {
            for (int i = 0; i < bossHeroIdList.Count; ++i)
            {
                // An empty slot reports 0.
                if (bossHeroIdList[i] == 0)
                {
                    msg.m_uiHurtMonsterBlood[i] = 0;
                    SystemGlobal.m_activity.m_vecHurtBlood[i] = 0;
                }
                else
                {
                    // Only the first wave is scanned, and j is also bounded by the number of boss
                    // IDs.
                    for (int j = 0; j < emenyAllList[0].emenyList.Count && j < bossHeroIdList.Count; ++j)
                    {
                        HeroProperty hp = emenyAllList[0].emenyList[j].GetComponent<HeroProperty>();
                        if (hp.GetComponent<BaseUnitAI>().IsSummon == true)
                        {
                            continue;
                        }
                        if (hp.heroID == bossHeroIdList[i])
                        {
                            float leftHp = hp.curHP;
                            if (leftHp < 0)
                            {
                                leftHp = 0;
                            }
                            else if (leftHp > (float)hp.maxHp)
                            {
                                leftHp = (float)hp.maxHp;
                            }
                            // Share removed with HP clamped to 0 to max: 250 left of 1000 gives
                            // 0.75.
                            float ret = ((float)hp.maxHp - leftHp) / ((float)hp.maxHp);
                            msg.m_uiHurtMonsterBlood[i] = (uint)(ClientComm.m_PercentBase * ret);
                            SystemGlobal.m_activity.m_vecHurtBlood[i] = msg.m_uiHurtMonsterBlood[i];

                            // A win reports 0, as does the local copy.
                            if (type == SituationType.Req_Win)
                            {
                                msg.m_uiHurtMonsterBlood[i] = 0;
                                SystemGlobal.m_activity.m_vecHurtBlood[i] = 0;
                            }
                        }
                    }

                    // Same scan over the second enemy list.
                    for (int j = 0; j < emenyAllList2[0].emenyList.Count && j < bossHeroIdList.Count; ++j)
                    {
                        HeroProperty hp = emenyAllList2[0].emenyList[j].GetComponent<HeroProperty>();
                        if (hp.GetComponent<BaseUnitAI>().IsSummon == true)
                        {
                            continue;
                        }
                        if (hp.heroID == bossHeroIdList[i])
                        {
                            float leftHp = hp.curHP;
                            if (leftHp < 0)
                            {
                                leftHp = 0;
                            }
                            else if (leftHp > (float)hp.maxHp)
                            {
                                leftHp = (float)hp.maxHp;
                            }
                            float ret = ((float)hp.maxHp - leftHp) / ((float)hp.maxHp);
                            msg.m_uiHurtMonsterBlood[i] = (uint)(ClientComm.m_PercentBase * ret);
                            SystemGlobal.m_activity.m_vecHurtBlood[i] = msg.m_uiHurtMonsterBlood[i];

                            if (type == SituationType.Req_Win)
                            {
                                msg.m_uiHurtMonsterBlood[i] = 0;
                                SystemGlobal.m_activity.m_vecHurtBlood[i] = 0;
                            }
                        }
                    }
                }
            }
        }
        int index = 0;
        for (int i = 0; i < msg.m_stHeroHurt.Length; ++i)
        {
            msg.m_stHeroHurt[i] = new C2SMsgCrusadeHurtMonsterBoold.CrusadeHeroHurtBlood();
        }
        // Players other than the main hero and summons fill hero slots in order.
        foreach (BaseUnitAI item in playerList)
        {
            HeroProperty hp = item.m_Pro;
            if (item.IsSummon == true)
            {
                continue;
            }
            // The main hero is not reported.
            if (null != hp && Data_HeroProperty.MainHeroID != hp.heroID)
            {
                float leftHp = hp.curHP;
                if (leftHp <= 0)
                {
                    leftHp = 0;
                }
                else if (leftHp > (float)hp.maxHp)
                {
                    leftHp = (float)hp.maxHp;
                }
                msg.m_stHeroHurt[index].ucHeroID = (byte)hp.heroID;
                float ret = ((float)hp.maxHp - leftHp) / ((float)hp.maxHp);
                // When the timer has run out, every hero counts as fully hurt.
                if (UIBattleMain.Instance().m_time <= 0)
                {
                    ret = 1f;
                }
                msg.m_stHeroHurt[index].uiHurtBlood = (uint)(ret *  ClientComm.m_PercentBase);
                UnitySystemConf.SystemData.m_heroInfos[hp.heroID].m_uiBossTowerHurtHP = (int)(ret * ClientComm.m_PercentBase);

                ++index;
            }
        }

        {
            // The message goes to the server through AppInvoker.
            object[] param = { msg };
            AppInvoker.CallServer((short)MessageKind.ID_C2S_CRUSADE_HURT_MONSTER_BLOOD, param);
        }
    }
    /// <summary>
    /// Records a requested active skill; procPveActSkills clears it with (0, -1).
    /// </summary>
    public void setTryAcSklID(int heroid, int gunidx = -1)
    {
        m_nTryAcSklHeroID = heroid;
        m_nTryGunSklIdx = gunidx;
    }
    /// <summary>
    /// Appends a player by index when it exists; putEnemy2Queue does the same for the first wave.
    /// </summary>
    void putPlayer2Queue(int idx, int maxidx)
    {
        if (idx >= maxidx)
            return;
        m_lstPvpPlayerQueue.Add(playerList[idx]);
    }
    void putEnemy2Queue(int idx, int maxidx)
    {
        if (idx >= maxidx)
            return;
        m_lstPvpPlayerQueue.Add(emenyAllList[0].emenyList[idx]);
    }
    /// <summary>
    /// Builds the PVP turn queue once by alternating players and first-wave enemies, starting with
    /// whichever side the draw picks, and then appending the rest of the longer side. With 3
    /// players and 5 enemies, starting with players, the order is P0 E0 P1 E1 P2 E2 E3 E4.
    /// </summary>
    void initPvpPlayerQueue()
    {
        if (SystemGlobal.s_BattleType != BattleType.BaType_PVP)
            return;
        // Built once; later FightON calls keep the existing order.
        if (null != m_lstPvpPlayerQueue)
            return;
        m_lstPvpPlayerQueue = new List<BaseUnitAI>();
        bool plyfirst = true;
        // The player side goes first when GameRandom.Random(1, 11) returns 6 or less.
        plyfirst = (GameRandom.Random(1, 11) <= 6);
        int player = playerList.Count;
        int enemy = emenyAllList[0].emenyList.Count;
        int pidx = 0;
        int eidx = 0;
        // Alternation stops when either side runs out.
        while (pidx < player && eidx < enemy)
        {
            if (plyfirst)
            {
                putPlayer2Queue(pidx++, player);
                putEnemy2Queue(eidx++, enemy);
            }
            else
            {
                putEnemy2Queue(eidx++, enemy);
                putPlayer2Queue(pidx++, player);
            }
        }
        // Remaining units of the longer side follow in order.
        for (int i = pidx; i < player; ++i)
        {
            putPlayer2Queue(i, player);
        }
        for (int i = eidx; i < enemy; ++i)
        {
            putEnemy2Queue(i, enemy);
        }
    }
    /// <summary>
    /// PVP auto skill: every 0.7 s outside a lock, the ready unit with the highest MpFullSum casts,
    /// ties going to the one earlier in the queue. Failing that, the player's gun is tried, then
    /// the enemy's gun, which empties enemy rage if it fires. Like stopMoveToFight, it starts no
    /// skill while a forced end (the time-out's failure) waits for everyone to be idle.
    /// </summary>
    void pvpCheckAutoSkill2()
    {
        if (SystemGlobal.s_BattleType != BattleType.BaType_PVP)
            return;
        if (isLockScr() || AutoFtAckSklTm < 0.7f)
            return;
        // Req_Err is the not-forced value; once ForceTerminate records an outcome no new skills
        // start.
        if (!m_Fighting || ForceTerminateType != SituationType.Req_Err)
            return;
        if (null == m_lstPvpPlayerQueue)
            return;
        int nTotal = m_lstPvpPlayerQueue.Count;
        BaseUnitAI maxSkillai = null;
        HeroProperty hprop = null;
        for (int i = 0; i < nTotal; ++i)
        {
            BaseUnitAI cur = m_lstPvpPlayerQueue[i];
            if (!cur.isDead() && cur.canUseActiveSkill() && cur.isON && !cur.IsSummon)
            {
                HeroProperty curp = cur.m_Pro;
                if ((HeroProperty)null == curp)
                    continue;
                // Only units with full MP (curMP at least m_Mp) are candidates.
                if (curp.curMP < curp.m_Mp)
                    continue;
                // Strictly greater, so on equal sums the unit earlier in the queue keeps its
                // place.
                if ((HeroProperty)null == hprop || curp.MpFullSum > hprop.MpFullSum)
                {
                    maxSkillai = cur;
                    hprop = curp;
                }
            }
        }
        if ((BaseUnitAI)null != maxSkillai)
        {
            if (maxSkillai.myTeam == UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam)
            {
                RoleStates rs = maxSkillai.gameObject.GetComponent<RoleStates>();
                if (!UIBattleMain.Instance().Skill(rs.m_UIButton))
                {
                    // A refused cast lowers this unit's MpFullSum by 0.5, so on the next check a
                    // unit less than 0.5 behind it wins.
                    hprop.MpFullSum -= 0.5f;
                }
                else
                {
                    m_bPvpFirstActSkl = false;
                    return;
                }
            }
            else
            {
                maxSkillai.isGunSkill = false;
                if (!maxSkillai.SkillStart(null))
                {
                    hprop.MpFullSum -= 0.5f;
                }
                else
                {
                    m_bPvpFirstActSkl = false;
                    return;
                }
            }
        }
        // With no cast made, the player's gun fires when rage is full, the hero owns a gun and the
        // gun hero can act.
        if (StateController.Instance.isRageFull() && null != gunHero && m_bSelfHaveGun)
        {
            BaseUnitAI baseai = gunHero.GetComponent<BaseUnitAI>();
            if (baseai.canUseActiveSkill())
            {
                BaseAttack batt = gunHero.GetComponent<BaseAttack>();
                // Returns only when the gun actually fired, so the enemy gun can still be tried
                // after a refusal.
                if (UIBattleMain.Instance().gunSkill(batt.m_byPvpGunIndx))
                {
                    return;
                }
            }
        }
        // The enemy gun needs a valid gun index; enemy rage empties only when the cast starts.
        if (StateController.Instance.isRageFullEnemy() && null != gunHeroEnemy)
        {
            BaseUnitAI baseai = gunHeroEnemy.GetComponent<BaseUnitAI>();
            baseai.isGunSkill = true;
            BaseAttack batt = gunHeroEnemy.GetComponent<BaseAttack>();
            if (batt.m_byPvpGunIndx < batt.m_GunActionsList.Count && baseai.canUseActiveSkill() && baseai.SkillStart(null, null, batt.m_byPvpGunIndx))
            {
                StateController.Instance.enemyRage = 0;
            }
        }
    }
    /// <summary>
    /// Each fixed step, the first living player able to use an active skill whose automatic cast
    /// succeeds ends the check, so at most one automatic skill starts per step.
    /// </summary>
    void procPveActSkills()
    {
        if (!m_Fighting)
            return;
        for (int i = 0; i < playerList.Count; ++i)
        {
            if (playerList[i] != null)
            {
                BaseUnitAI sc = playerList[i].GetComponent<BaseUnitAI>();
                if (sc.isDead() || !sc.canUseActiveSkill())
                    continue;
                // A successful automatic cast clears any pending manual request.
                if (sc.autoActiveSkill())
                {
                    setTryAcSklID(0, -1);
                    return;
                }
            }
        }
    }
    /// <summary>
    /// Handles the bench hero requested through m_nTrySendBenchHeroID at this step. It spawns the
    /// hero at a free lane of its pose position, logs a type 1 key frame on success, and clears the
    /// request either way.
    /// </summary>
    void procSendBenchHero()
    {
        // IDs below 1 mean no request.
        if (m_nTrySendBenchHeroID < 1)
            return;
        CData_Hero_Element hero = CData_Hero.GetInstance().GetValue_ByID(m_nTrySendBenchHeroID);
        if (!hero.GetError())
        {
            Vector3 bpos = calBenchBornPos(hero.m_Pose, UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam);
            if (sendBenchInBattle(UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam, bpos, m_nTrySendBenchHeroID))
            {
                UIBattleMain.Instance().resetHeroButtons();
                addKeyFrame(1, (uint)m_nTrySendBenchHeroID, (ushort)UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam);
            }
        }
        // The request is used up even on failure, and the UI then checks whether another bench
        // send should follow.
        m_nTrySendBenchHeroID = 0;
        UIBattleMain.Instance().checkContinueBench();
    }

    /// <summary>
    /// Registers every battle-end reply this client waits for, all sharing one time-out handler.
    /// </summary>
    private void addBattleOverMsgWait()
    {
        ReceiveMessage.AddMsgWaitAck(MessageKind.ID_S2C_BATTLE_OVER, OnBattleOverMsgTimeOut);
        ReceiveMessage.AddMsgWaitAck(MessageKind.ID_S2C_PVPEnd, OnBattleOverMsgTimeOut);
        ReceiveMessage.AddMsgWaitAck(MessageKind.ID_S2C_RES_MULTIPVP_END, OnBattleOverMsgTimeOut);
        ReceiveMessage.AddMsgWaitAck(MessageKind.ID_S2C_RES_GROUP_BATTLE_END, OnBattleOverMsgTimeOut);
        ReceiveMessage.AddMsgWaitAck(MessageKind.ID_S2C_RES_FINAL_END, OnBattleOverMsgTimeOut);
        ReceiveMessage.AddMsgWaitAck(MessageKind.ID_S2C_RES_LADDER_BATTLE_END, OnBattleOverMsgTimeOut);
    }

    private void OnClickSysTip(object obj)
    {
        if ((BetterMain)null == this)
            return;
        Directback2Hall();
    }

    /// <summary>
    /// Reply time-out: logs a warning and shows a confirm tip; clicking it returns to the main city
    /// through Directback2Hall.
    /// </summary>
    public void OnBattleOverMsgTimeOut(MessageKind msgid)
    {
        // Skips the prompt when the component's object is already gone.
        if ((GameObject)null == this.gameObject)
        {
            return;
        }
        ILog.Warn("OnBattleOverMsgTimeOut " + msgid);
        // The tip text and button label come from the language table.
        string buyTipStr = DataHelper.LanguageFormat("WaitAckMsgTimeOut", "");
        SystemTipData tipData = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, buyTipStr, OnClickSysTip);
        tipData.strCmd = DataHelper.LanguageFormat("Confirm", "");
        Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, tipData);
    }
}
