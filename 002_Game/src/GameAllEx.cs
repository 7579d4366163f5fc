/*
 * Drives the game's persistent root object: on Start it survives scene loads and runs a coroutine
 * that brings up managers, logging, the Lua main object, config, the SDK and the UI in a fixed
 * order. Each stage waits on a readiness flag before the next starts, and the last step shows the
 * login-server frame. Each frame, Update processes received network messages, handles the Escape
 * key and acts once on the inherited isFirstSw value. About once a second it runs timed tasks such
 * as the keep-alive hello, PVP point accrual and recharge expiry checks. GotoLoginScene resets
 * client state and reloads the login scene; the remaining methods build server requests or answer
 * time-window questions from server time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Threading;
using UnityEngine;
using LitJson;
using ProtoMsgBattle;
using ProtoMsg;
using UnitySystemConf;
using Sdk;

public partial class GameAllEx : GameBaseAll
{
    #region Static Value
    #endregion

    #region Value
    #region Public
    public bool isTest;
    public bool VerifyBattle;
    public Font font;
    public static bool isStartFight;
    public CameraAnim cameraAnima;

    #region 界面相关属性
    /// <summary>
    /// Recomputed every second by CalTime1s from IsCanAddPower.
    /// </summary>
    public bool m_bCanAddPower;
    /// <summary>
    /// Stays -1 until a power window is first entered; IsCanAddPower sets 1, 2 or 4 for the 11–14,
    /// 18–21 and 21–24 windows and leaves the last value in place outside them.
    /// </summary>
    public int m_nCurAddPowerType = -1;
    public bool m_bCanSendGetRechargeData = true;
    /// <summary>
    /// While true, CalTime1s requests territory info every second; ReSetClient clears it.
    /// </summary>
    public bool m_bHasTerritoryData;

    /// <summary>
    /// While true, CalTime1s scans recharge entries for expiry every second; ReSetClient clears it.
    /// </summary>
    public bool m_bHasRechargeList;
    /// <summary>
    /// Pending item gains, passed to playItemNumEffect by GetItemTime and PlayItemNumEffect.
    /// </summary>
    public Dictionary<int, int> m_ItemIDAndItemNumInfos = new Dictionary<int, int>();
    public Dictionary<int, int> m_ItemIDAndItemNumInfos_New = new Dictionary<int, int>();
    #endregion 界面相关

    public bool bGetItemStart = false;
    public bool bGetItemStart_New = false;

    public Dictionary<int, List<int>> MsgIDMap = new Dictionary<int, List<int>>();

    #region AudioClip
    public GameObject AddGoldMusic;
    public GameObject AdddiamondMusic;
    public GameObject AdddpowerMusic;
    public GameObject playerlevelupMusic;
    #endregion
    #endregion Public

    #region Private
    [SerializeField]
    private GameObject gamerun;
    [SerializeField]
    private GameObject fightLogicObj;
    private bool bLoadedAsset;
    /// <summary>
    /// Seconds of real time between keep-alive hellos sent from CalTime1s.
    /// </summary>
    private float fSendHelloTime = 60f;
    /// <summary>
    /// PVP accrual period in scaled game seconds; an elapsed gap of more than twice this value
    /// triggers a server refresh instead of a local add.
    /// </summary>
    private float fCDTime = 300f;

    #region Singleton Lua VM
    private static LuaGameMain s_Lua;
    #endregion

    #region Proxy-NetReceiver
    private ReceiveMessage m_ReceiveMessage;
    #endregion

    #region Time
    /// <summary>
    /// 计时器T1
    /// </summary>
    private float fTime;
    /// <summary>
    /// Gate for the hello keep-alive in CalTime1s; GotoLoginScene clears it, so no hellos go out
    /// while returning to login.
    /// </summary>
    private bool bStartSendHelloOK = false;
    /// <summary>
    /// 计时器T2
    /// </summary>
    private float fHelloTime;
    /// <summary>
    /// Gate for PVP point accrual in CalTime1s, which measures elapsed time from fTime.
    /// </summary>
    private bool bStartTimeOK = false;
    #endregion
    #endregion Private
    #endregion  Value


    #region Property
    public bool IsNewAccount { get; set; }

    /// <summary>
    /// Server-zone hour at which IsMustUpdataPVPMoreHero fires; 0 means not yet loaded from the
    /// PvpMoreHeroAddRefreshTime parameter, so a configured 0 is re-read on every call.
    /// </summary>
    public int m_nPVPMoreHeroUpdataTime = 0;
    #endregion  Property
    #region Variable
    #endregion  Variable
    #region Constructor
    #endregion  Constructor

    /// <summary>
    /// Set in Start; other code reaches the single root object through this field.
    /// </summary>
    public static GameAllEx Instance = null;
   
    public bool mapToMaincity = false;
    public bool maincityToMap = false;
    private UIMainCity mainCity = null;
    #region Function

    /// <summary>
    /// 设置从街景过来还是从地图过来的(在进入战斗前调用)
    /// </summary>
    /// <param name="isfrommap"></param>
    public void SetFromMapOrMaincity(bool isfrommap, bool isfromcity)
    {
        mapToMaincity = isfrommap;
        maincityToMap = isfromcity;
    }

    void Start()
    {
        Instance = this;
        isTest = false;

        PreformanceStrategy.Instance.setFrameRate();
       
        // Keeps this object, and with it the message processing in Update, alive through every
        // scene load.
        DontDestroyOnLoad(this);
        // Low background loading priority favours frame rate over the speed of asynchronous loads.
        Application.backgroundLoadingPriority = UnityEngine.ThreadPriority.Low;

        // Must exist before the first Update, which calls Resg on it every frame.
        m_ReceiveMessage = new ReceiveMessage();
        gameObject.AddComponent<SdkConector>();

        IsNewAccount = false;
        // Routes every UIEventListener click to a shared click sound.
        UIEventListener.onClickEvent = onClickEvent4UIEventListener;

        Init();
		
    }

    public static string strVoiceMessage;
    public uint uiYuLiaoState = 0;
    public void Init()
    {
        // Start returns right away; all loading continues in the coroutine over later frames.
        StartCoroutine(AsyncPreLoadScene());
        
    }

    void onClickEvent4UIEventListener(GameObject go)
    {
        MusicPlayer.StartPlayMusic("uiclick",false,1f,true);
    }


    /// <summary>
    /// Each stage starts a subsystem and then yields frames until that subsystem's ready flag
    /// flips, so later stages can rely on earlier ones; the preloading bar is advanced between
    /// stages.
    /// </summary>
    IEnumerator AsyncPreLoadScene()
    {
        ResPathMgr.InitPrefabInfo();
        yield return null;
        Mgr.Instance.Init();
        yield return null;
        Mgr.Instance.LoadPreAtlas();

        while (!Mgr.Instance.bPreLoading)
        {
            yield return null;
        }

        UIPreLoading.Instance.UpdateLoadPrecessStep(0.2f);

        // 销毁圈圈
        UICircle.Instance.Destory();

        yield return null;

        //init log
        int nLogServerPort = 65500;
        string strLogServerIP = "203.0.113.10";
        strLogServerIP = "203.0.113.10";
        // The LogSvrAddr attribute replaces the built-in log address only when its lookup reports
        // no error; the port is fixed.
        CData_AttributeName_Element attN = CData_AttributeName.GetInstance().GetValue_ByIndex("LogSvrAddr");
        if (attN.GetError() == false)
        {
            strLogServerIP = attN.m_Name;
        }
        ILog.InitLog(strLogServerIP, nLogServerPort);

        // On unsupported devices the game exits and the coroutine stops, so no later stage runs.
        if (!PreformanceStrategy.Instance.bSupport)
        {
            ExitGame();
            yield break;
        }

        Mgr.Instance.initServer.Init();

        while (!Mgr.Instance.initServer.bUpdatePackageCompte)
        {
            yield return null;
        }

        // Later progress values are offsets from this captured value: if it reads 0.2, the bar
        // moves to 0.21, then to 0.4 if the common atlas reloads, then to 0.3 if strings reload.
        float precessStep = UIPreLoading.Instance.LoadPrecessStep;
        UIPreLoading.Instance.UpdateLoadPrecessStep(precessStep + 0.01f);

        InitDependencies.Instance.Init();

        // Unlike the other waits, this one loops while the flag is true, until dependency
        // configuration clears it.
        while (InitDependencies.Instance.bDependConfig)
        {
            yield return null;
        }

        // The atlas and language data are reloaded only when dependency init marked them for
        // reload.
        if (InitDependencies.bReloadCommAtlas)
        {
            Mgr.Instance.LoadPreAtlas();
            UIPreLoading.Instance.UpdateLoadPrecessStep(precessStep + 0.2f);
        }

        if (InitDependencies.bReloadtransedchstr)
        {
            CLanguage.initLanguage();
            UIPreLoading.Instance.UpdateLoadPrecessStep(precessStep + 0.1f);
        }

        initLuaGameMain();
        CreatEvent();
        // Config init below waits until the Lua side has extracted its resources.
        while (!s_Lua.bExtractRes)
        {
            yield return null;
        }
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.6f);

        Mgr.Config.Init();

        while (!Mgr.Config.bComplete)
        {
            yield return null;
        }

        UIPreLoading.Instance.UpdateLoadPrecessStep(0.6f);
        // uint.Parse throws if the YuLiaoState parameter is not a non-negative integer, which
        // would end this coroutine at this point.
        uiYuLiaoState = uint.Parse(CData_ParameterConfig.GetInstance().GetValue_ByIndex("YuLiaoState").m_Value);
        VoiceManager.m_uiYuLiaoState = uiYuLiaoState;
        // The second SDK init runs only when Android/iOS SDK use is enabled.
        if (SdkConector.g_useAndroidAndIos)
        {
            SdkConector.SdkInitSec();
            yield return null;
        }
        Mgr.Instance.LoadInitGameUI();

        SdkConector.g_channelID = StaticMethod.getChannelID();

        while (!Mgr.Instance.bSceneLoading)
        {
            yield return null;
        }

        OnPreLoadCommonRes();

        while (!UISceneLoading.Instance.bPreLoadCommonRes)
        {
            yield return null;
        }
       
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.98f);
        yield return null;
        // The preloading screen is removed only after common resources are loaded; then the
        // login-server frame opens.
        UIPreLoading.Instance.Destory();
        
        Mgr.UI.Active(FrameID.FRAME_LOGINSERVER);
        GUIRoot.Instance.InitAdapt();

        yield return null;
    }

    public void OnPreLoadCommonRes()
    {
        StartCoroutine(PreLoadCommonRes());
    }

    /// <summary>
    /// isForce is true when the game is already in the login scene; data is still reset, but the
    /// scene is not reloaded.
    /// </summary>
    public void GotoLoginScene()
    {
        bStartSendHelloOK = false;

        bool isForce = false;
        if(UISceneLoading.Instance.m_SceneType == SceneType.login)
        {
            isForce = true;
        }

        UISceneLoading.Instance.m_SceneType = SceneType.login;

        CUnionPvpFinalData.Instance().Init();

        Instance.IsNewAccount = false;

        Mgr.Instance.InitData();

        if (CLuaFightStoryLine.GetInstance().UpdateRun)
        {
            CLuaFightStoryLine.GetInstance().SetHaveAction = false;
            Mgr.UI.DeActive(FrameID.FRAME_CREATEPLAYER);
            BossBornBlackLine.GetInstance().SkipAnim = true;
        }

        Mgr.UI.DeActive(FrameID.FRAME_GAMESTART);

        // Panels and global data are reset before any scene reload, so the next login starts from
        // reset data.
        ReSetClient();

        if (!isForce)
        {
            StartCoroutine(ReLoginScene());
        }
      Mgr.UI.GetPanel<CChatMiniNew>(FrameID.FRAME_CHATMININEW).ClearInfo();
    }

    /// <summary>
    /// Clears per-account state held by panels, managers and global data, and turns off the flags
    /// that drive the territory and recharge checks in CalTime1s until they are set again.
    /// </summary>
    private void ReSetClient()
    {
        Mgr.UI.GetPanel<CreatMonthReward>(FrameID.FRFRAME_MONTHREWARD).ClearmonthRewardItemUI();

        Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT).ResetData();
        SystemGlobal.Init();
        UnitySystemConf.SystemData.Init();

        GameTimeMgr.Instance.ClearAll();
        Mgr.UI.GetPanel<UI_HeroLuckDraw>(FrameID.FRAME_BAR).ClearData();

        Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX).InitPassData();

        UIheroList.Instance.InitHeroList();

        Mgr.UI.GetPanel<UIEmailPanel>(FrameID.FRAME_SYSMAIL).DelAllMail();
        CMailMgr.GetInstance().DelAllMail();

        Mgr.UI.GetPanel<WorldNoticeGlobal>(FrameID.FRAME_WORLDNOTICEGLOBAL).ResetView();
        Mgr.UI.GetPanel<WorldNoticeCommon>(FrameID.FRAME_WORLDNOTICECOMMON).ResetView();

        
        Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).Clear();
        Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).ClearUIData();

        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
        LeadSummon.Instance().Reset();
        DataHelper.timeListNew.Clear();
        m_bHasTerritoryData = false;
        m_bHasRechargeList = false;

        Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).m_bRechargeHeroPackRed = true;
    }

    /// <summary>
    /// Clears hero data, waits one frame, then loads the login scene with OnSwitchComplete as the
    /// completion callback.
    /// </summary>
    private IEnumerator ReLoginScene()
    {
        SystemGlobal.GetInstance().m_BattleHero.Clear();
        UnitySystemConf.SystemData.m_heroInfos.Clear();
        Data_HeroProperty.GetData().Clear();
        yield return null;
        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.LoginSceneName, true, null, this.OnSwitchComplete);
    }

    public void OnSwitchComplete(SceneType type)
    {
        Mgr.UI.Active(FrameID.FRAME_LOGINSERVER);

        // CancelInvoke with no arguments cancels every pending Invoke on this component.
        CancelInvoke();
    }


    void Update()
    {
        // Received messages are processed first each frame, before any of the state checks below.
        m_ReceiveMessage.Resg();

        // Escape returns early from Update, so that frame skips the isFirstSw handling and the
        // timed updates.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // 在ios&android，战斗场景阻断返回
            if (SdkConector.g_useAndroidAndIos)
            {

                // Outside the login and none scenes, Escape acts as a back action instead of
                // offering to quit.
                if (UISceneLoading.Instance.m_SceneType != SceneType.login
                    && UISceneLoading.Instance.m_SceneType != SceneType.none
                    )
                {
                    CTools.Instance().Back();
                    return;
                }
                // Escape is ignored until Lua has extracted its resources.
                if (s_Lua == null || s_Lua.bExtractRes == false)
                {
                    return;
                }
            }

            // If the SystemMessage2 text is missing, no exit prompt is shown.
            CData_AttributeName_Element dataInfo = DataHelper.GetValue_ByIndex_AttributeName("SystemMessage2");
            if (dataInfo.GetError() == true)
            {
                return;
            }

            // The configured text uses a literal "/n" for line breaks.
            string strTips = dataInfo.m_Name.Replace("/n", "\n");
            // Confirming the tip calls OnExitGame.
            SystemTipData tipdata = SystemTipData.ParseData(eSystemTipType.SimpleTxt_ConfirmAndCancel, strTips, OnExitGame);
            tipdata.strCmd = DataHelper.LanguageFormat("Confirm", string.Empty);
            tipdata.strCancel = DataHelper.LanguageFormat("Cancel", string.Empty);
            Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, tipdata);
            return;
        }
        else
        if (isFirstSw == GameBaseAll.BLOGIC_LGOUT)
        {
            // Each branch sets isFirstSw to -1, so each requested transition runs only once.
            isFirstSw = -1;
            GotoLoginScene();
        }
        else
        if (isFirstSw == 1)
        {
            // Requests the hero list before starting the StartGame coroutine.
            Mgr.RPC.Remote.reqHeroList();
            isFirstSw = -1;
            StartCoroutine(StartGame());
        }
        else
        if (isFirstSw == 5014)
        {
            isFirstSw = -1;
            Data_HeroProperty.GetData().Init();
        }
        else
        if (isFirstSw == 5024)
        {
            // 5024 only resets the value.
            isFirstSw = -1;
        }

        #region 每秒调用一次的方法
        // Runs CalTime1s once more than one real second has passed since the last run, regardless
        // of time scale.
        if (Time.realtimeSinceStartup - fTimeTemp > 1.0f)
        {
            CalTime1s();
            fTimeTemp = Time.realtimeSinceStartup;
        }
        #endregion

        #region CTutorial Run Update
        if (CTutorial.s_IsActive)
        {
            CTutorial.FrameUpdate();
        }
        #endregion

        // iap 收据验证算法执行
        ReceiptVerify.update(Time.deltaTime);

        // Achievement tips and dynamic picture loading update only when no battle instance exists.
        if (null == BetterMain.s_BattleInst)
        {
            CAchievementCompleteTipMgr.Update(Time.deltaTime);
            DynamicLoadPicRes.Update(Time.deltaTime);
        }
    }

    private bool bCreateRole = false;
    private float fTimeTemp = 0;

    /// <summary>
    /// Each tick runs in this order: power window, PVP accrual, hello, daily PVP refresh, territory
    /// request, recharge expiry.
    /// </summary>
    private void CalTime1s()
    {
        if (IsCanAddPower())
            m_bCanAddPower = true;
        else
            m_bCanAddPower = false;

        // With fCDTime 300, a gap of 350 s adds points locally, and a gap of 700 s (over 600) asks
        // the server for PVP info instead. fTime resets only inside the 8–24 window, so outside it
        // the gap keeps growing.
        if (bStartTimeOK && (Time.time - fTime) > fCDTime)
        {
            if (IsCanAddPoint() == true)
            {
                if ((Time.time - fTime) > fCDTime * 2)
                {
                    SendGetPvpInfoMsg();
                }
                else
                {
                    CalPVPRankPoint();
                }
                fTime = Time.time;	
            }

        }
        // Uses real time, so the hello interval holds even if the time scale changes.
        if (bStartSendHelloOK && (Time.realtimeSinceStartup - fHelloTime) > fSendHelloTime)
        {
            SendHello();

            fHelloTime = Time.realtimeSinceStartup;
        }
        if (IsMustUpdataPVPMoreHero())
        {
            SendGetPvpInfoMsg();
        }

        // 如果有领地信息, 那么请求领地信息数据
        if (m_bHasTerritoryData)
        {
            // Sent every second while the territory flag is set.
            TerritoryData.GetInstance().SendForTerritoryInfoMsg();
        }
        if (m_bHasRechargeList)
        {
            CalRechargePackTime();
        }

    }

    /// <summary>
    /// Every entry with a nonzero expiry at or before the current server time triggers its own
    /// active-data request; an expiry of 0 means the entry is skipped.
    /// </summary>
    private void CalRechargePackTime()
    {
        foreach (SystemData.RechargeData data in SystemData.m_DicChargedata.Values)
        {
            if (data.m_uiExpiredTime == 0)
            {
                continue;
            }
            uint uiCurTime = CTools.Instance().GetSeverTime();
            if (data.m_uiExpiredTime <= uiCurTime)
            {
                SendGetActiveDataMsg();
            }
        }
    }

    /// <summary>
    /// Returns true only during the single second HH:01:00 server time, where HH is the configured
    /// hour; with hour 5 it fires at 05:01:00.
    /// </summary>
    private bool IsMustUpdataPVPMoreHero()
    {
        bool bSign = false;
        DateTime curTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        if (m_nPVPMoreHeroUpdataTime == 0)
        {
            CData_ParameterConfig_Element elemParaMore = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PvpMoreHeroAddRefreshTime");
            if (!elemParaMore.GetError())
            {
                m_nPVPMoreHeroUpdataTime = int.Parse(elemParaMore.m_Value);
            }
        }
        if (curTime.Hour == m_nPVPMoreHeroUpdataTime && curTime.Minute == 1 && curTime.Second == 0)
        {
            bSign = true;
        }
        return bSign;
    }

    /// <summary>
    /// Ranks of 0 or above 10000 earn nothing.
    /// </summary>
    public void CalPVPRankPoint()
    {
        //累计PVP积分，每次积分，客户端自行计算与表现。
        if (SystemData.m_PVPInfo.usRank == 0 || SystemData.m_PVPInfo.usRank > 10000)
        {
            return;
        }
        // Looks up the reward band for the rank, reports the old and new totals to achievement
        // tracking, then adds the band's reward to the stored points.
        int nRewardId = GetCurRankRewardIndex(SystemData.m_PVPInfo.usRank);
        CData_PVPIntegralReward_Element rewardData = CData_PVPIntegralReward.GetInstance().GetValue_ByPackId(nRewardId);
        if (!rewardData.GetError())
        {
            CAchievementCompleteTipMgr.onAchievementValueChanged(10, (int)(SystemData.m_PVPInfo.uiPvpPoint),
                (int)(SystemData.m_PVPInfo.uiPvpPoint + rewardData.m_IntergralReward));
            //如果该排名段没有奖励（表格无数据），则0累计。
            SystemData.m_PVPInfo.uiPvpPoint += (uint)rewardData.m_IntergralReward;
        }
    }

    public void SendGetPvpInfoMsg()
    {
        C2SMsgReqPvpInfo msg = new C2SMsgReqPvpInfo();
        object[] param = new object[]{ msg };
        AppInvoker.CallServer(1179, param);
    }

    public void SendGetGroupBattleInfoMsg()
    {
        CSMsgReqGroupBattleInfo msg = new CSMsgReqGroupBattleInfo();
        object[] param = new object[] { msg };
        AppInvoker.CallServer(1238, param);
    }


    /// <summary>
    /// 从表CData_PVPIntegralReward获取排名所在的奖励段
    /// </summary>
    public int GetCurRankRewardIndex(int nRank)
    {
        // Returns the first PackId, in dictionary enumeration order, that is at least the rank:
        // with PackIds 10, 50 and 100, rank 37 gives 50. A rank above every PackId gives 0.
        Dictionary<int, CData_PVPIntegralReward_Element> dic = CData_PVPIntegralReward.GetInstance().GetAll();
        foreach (var pair in dic)
        {
            CData_PVPIntegralReward_Element element = pair.Value;
            if (element.m_PackId >= nRank)
            {
                return element.m_PackId;
            }
        }
        return 0;
    }

    /// <summary>
    /// 判断是否超时 true为过期
    /// </summary>
    /// <returns></returns>
    public bool IsOverTime()
    {
        // Returns true when now minus CurOutTime exceeds m_uiValidTime; for example, a difference
        // of 120 with m_uiValidTime 100 returns true.
        UInt32 nTime = CTools.Instance().GenerateTimeStamp_Int64(System.DateTime.Now);
        if (nTime - CurOutTime > m_uiValidTime)
        {
            return true;
        }
        return false;
    }

    public void SendSignMsg()
    {
        // IsSignCD is false while the request is built and becomes true once it has been sent.
        IsSignCD = false;
        CSMsgRequestVerifySign req = new CSMsgRequestVerifySign();
        // Encoding.Default uses the platform's default code page to turn the sign string into
        // bytes.
        byte[] content = System.Text.Encoding.Default.GetBytes(m_szSign);
        req.m_szSign = (byte[])content.Clone();
        object[] param = new object[] { req };
        AppInvoker.CallServer(1009, param);
        IsSignCD = true;
    }

    /// <summary>
    /// Waits half a second, plays the effect for whatever items are pending by then, and clears
    /// bGetItemStart even when nothing was pending.
    /// </summary>
    public IEnumerator GetItemTime()
    {
        yield return new WaitForSeconds(0.5f);
        if (m_ItemIDAndItemNumInfos.Count != 0)
        {
            playItemNumEffect(m_ItemIDAndItemNumInfos, false);
        }
        bGetItemStart = false;
    }

    /// <summary>
    /// Returns true when any checked panel condition holds; some conditions count for any item,
    /// while the two sweep panels count only for item 51 and union level-up only for item 62.
    /// </summary>
    bool IsSpecialUI(int nItemID)
    {
        bool bIsFlag = false;
        bIsFlag = Mgr.UI.GetPanel<CBusPresentCode>(FrameID.FRAME_BUSPRESENTCODE).bViewShow;

        SweepInfo infoBusinessOpen = Mgr.UI.GetPanel<SweepInfo>(FrameID.FRAME_ECTYPESWEEPINFO);
        if (infoBusinessOpen != null)
            bIsFlag |= infoBusinessOpen.GetItemFlag && (nItemID == 51);

        SpringHuntingSweep infoSpringHania = Mgr.UI.GetPanel<SpringHuntingSweep>(FrameID.FRAME_SPRINGHUNTINGSWEEP);
        if (infoSpringHania != null)
        {
            bool bSpringHuntingSweepStart = infoSpringHania.springHuntingSweepStart;
            bIsFlag |= bSpringHuntingSweepStart && (nItemID == 51); ;
        }
        bIsFlag |= Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).actived;
        bIsFlag |= Mgr.UI.GetPanel<CUnionLevelup>(FrameID.FRAME_UNIONLEVELUP).actived && (nItemID == 62);

        bIsFlag |= Mgr.UI.GetPanel<CVortexPass>(FrameID.FRAME_VORTEXBATTLEINFO).actived;

        return bIsFlag;
    }

    /// <summary>
    /// Immediate version of GetItemTime: clears the flag first, then plays any pending items.
    /// </summary>
    public void PlayItemNumEffect()
    {
        bGetItemStart = false;
        if (m_ItemIDAndItemNumInfos.Count != 0)
        {
            playItemNumEffect(m_ItemIDAndItemNumInfos, false);
        }
    }

    /// <summary>
    /// 是否可以增加PVP积分
    /// </summary>
    /// <returns></returns>
    public bool IsCanAddPoint()
    {
        bool bSign = false;
        DateTime curTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        // Server hours 8 through 23 allow points; hours 0 through 7 do not.
        if (curTime.Hour >= 8 && curTime.Hour < 24)
        {
            bSign = true;
        }
        return bSign;
    }

    /// <summary>
    /// 是否可以增加体力
    /// </summary>
    /// <returns></returns>
    public bool IsCanAddPower()
    {
        bool bSign = false;
        // The windows do not overlap; at 19:30 server time only the second one matches, giving
        // type 2 and true. Outside all windows the result is false and m_nCurAddPowerType keeps
        // its previous value.
        DateTime curTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        //中午11:00-14:00
        if (curTime.Hour >= 11 && curTime.Hour < 14)
        {
            m_nCurAddPowerType = 1;
            bSign = true;
        }
        //下午6:00-9:00
        if (curTime.Hour >= 18 && curTime.Hour < 21)
        {
            m_nCurAddPowerType = 2;
            bSign = true;
        }
        //晚上9:00-12:00
        if (curTime.Hour >= 21 && curTime.Hour < 24)
        {
            m_nCurAddPowerType = 4;
            bSign = true;
        }
        return bSign;
    }

    #endregion  Function
}
