/*
 * A persistent singleton component drives the client's startup, its per-frame loop and its return
 * to the login screen. Start keeps the object across scene loads and runs AsyncPreLoadScene, which
 * waits on each loading stage's completion flag in turn, advances the preload progress bar and
 * finally opens the server-login frame. Update polls incoming messages, handles Escape, acts once
 * on the isFirstSw switch value and, about once a second, runs CalTime1s. CalTime1s drives timed
 * work such as local PVP point gains, the hello heartbeat and refresh requests. GotoLoginScene
 * clears per-account state through ReSetClient and reloads the login scene unless the init scene
 * is still showing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;

public partial class GameAllEx : GameBaseAll
{
    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static GameAllEx Instance;

    public bool isTest;
    public bool VerifyBattle;

    public Font font;

    //为了驱动Effect侧边遮黑，需要此相机参数
    public CameraAnim cameraAnima;

    private bool bLoadedAsset = false;

    public bool IsNewAccount { get; set; }

    /// <summary>
    /// Created in Start and polled once per frame in Update through Resg.
    /// </summary>
    private ReceiveMessage m_ReceiveMessage;
    /// <summary>
    /// IOS 15体力消费反馈
    /// </summary> 
    public bool m_bCanAddPower = false;

    /// <summary>
    /// While true, CalTime1s sends a territory-info request every second; ReSetClient clears it.
    /// </summary>
    public bool m_bHasTerritoryData = false;

    /// <summary>
    /// While true, CalTime1s checks recharge-pack expiry every second; ReSetClient clears it.
    /// </summary>
    public bool m_bHasRechargeList = false;

    /// <summary>
    /// Cleared by GetItemTime after its half-second delay and by PlayItemNumEffect.
    /// </summary>
    public bool bGetItemStart = false;
    public bool bGetItemStart_New = false;

    //道具获得一号模式，添加获得道具音效
    public GameObject AddGoldMusic;
    public GameObject AdddiamondMusic;

    //体力道具获得音效
    public GameObject AdddpowerMusic;

    //玩家等级提升音效
    public GameObject playerlevelupMusic;

    //奔跑的logo
    private GameObject gamerun;

    private GameObject fightLogicObj;

    /// <summary>
    /// Time.time of the last PVP point tick, compared against fCDTime in CalTime1s.
    /// </summary>
    private float fTime = 0;

    /// <summary>
    /// Gates the heartbeat in CalTime1s; GotoLoginScene turns it off.
    /// </summary>
    private bool bStartSendHelloOK = false;

    /// <summary>
    /// Measured with realtimeSinceStartup, so, unlike fTime, it is not affected by time scale.
    /// </summary>
    private float fHelloTime = 0;

    /// <summary>
    /// Gates the PVP point accrual in CalTime1s.
    /// </summary>
    private bool bStartTimeOK = false;

    /// <summary>
    /// Hour of day in the server zone; 0 means not yet read, so IsMustUpdataPVPMoreHero reads it
    /// from config on every call while it stays 0.
    /// </summary>
    public int m_nPVPMoreHeroUpdataTime = 0;

    public bool mapToMaincity = false;

    public bool maincityToMap = false;

    private UIMainCity mainCity;

    public static string strVoiceMessage;
    public uint uiYuLiaoState = 0;

    /// <summary>
    /// Realtime of the last CalTime1s run.
    /// </summary>
    private float fTimeTemp;

    private bool bCreateRole;

    /// <summary>
    /// Sets both flags at once, so a call with only the first argument also clears maincityToMap.
    /// </summary>
    public void SetFromMapOrMaincity(bool isfrommap, bool isfromcity = false)
    {
        mapToMaincity = isfrommap;
        maincityToMap = isfromcity;
    }

    void Start()
    {
        // Set first so that code reached from Init can use Instance.
        Instance = this;

        isTest = false;

        PreformanceStrategy.Instance.setFrameRate();
        // Keeps this object, and the coroutines it runs, alive across the scene loads started
        // later.
        DontDestroyOnLoad(this);

        // Low priority makes async loading take less time from each frame.
        Application.backgroundLoadingPriority = ThreadPriority.Low;
        m_ReceiveMessage = new ReceiveMessage();

        gameObject.AddComponent<SdkConector>();

        IsNewAccount = false;
        // Static hook, so every UIEventListener click plays the uiclick sound.
        UIEventListener.onClickEvent = this.onClickEvent4UIEventListener;
        Init();

        ILog.Warn("yyjw ver:201711061410");
    }

    public void Init()
    {
        StartCoroutine(AsyncPreLoadScene());
    }

    void onClickEvent4UIEventListener(GameObject go)
    {
        MusicPlayer.StartPlayMusic("uiclick", false, 1.0f, true);
    }

    /// <summary>
    /// Progress trace with the bar at 0.2 after the atlas stage: precessStep is read before the
    /// +0.01 update, so the bar shows 0.21, then 0.4 after an atlas reload and 0.3 after a language
    /// reload, the later call winning. It then shows 0.6 after Lua extraction and 0.98 before the
    /// preloader is destroyed.
    /// </summary>
    IEnumerator AsyncPreLoadScene()
    {
        ResPathMgr.InitPrefabInfo();
        
        yield return null;
        Mgr.Instance.Init();
            
        yield return null;
        Mgr.Instance.LoadPreAtlas();
        // Each of these loops yields one frame at a time until the stage sets its completion flag.
        while (!Mgr.Instance.bPreLoading)
        {
            yield return null;
        }
       
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.2f);
        UICircle.Instance.Destory();
        
        yield return null;
        int nLogServerPort = 65500;
        string strLogServerIP = "203.0.113.52";
        strLogServerIP = "203.0.113.52";
        // The loop body runs once; the default log server address is kept unless the LogSvrAddr
        // entry exists.
        do
        {
            CData_AttributeName_Element attN = CData_AttributeName.GetInstance().GetValue_ByIndex("LogSvrAddr");
            if (!attN.GetError())
            {
                strLogServerIP = attN.m_Name;
            }
        } while (false);
            
        ILog.InitLog(strLogServerIP, nLogServerPort);
        bool bSwitch = PreformanceStrategy.Instance.bSupport;
        // When the performance strategy reports no support, no loading happens and the game exits.
        if(bSwitch)
        {
            Mgr.Instance.initServer.Init();
            while (!Mgr.Instance.initServer.bUpdatePackageCompte)
            {
                yield return null;
            }
            float precessStep = UIPreLoading.Instance.LoadPrecessStep;
            UIPreLoading.Instance.UpdateLoadPrecessStep(precessStep + 0.01f);


            InitDependencies.Instance.Init();
            // Unlike the other waits, this one runs while the flag is true and stops once it
            // becomes false.
            while (InitDependencies.Instance.bDependConfig)
            {
                yield return null;
            }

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

            // Lua setup and event creation must run before the wait on s_Lua.bExtractRes, which
            // they lead to.
            initLuaGameMain();
            CreatEvent();
            while (!s_Lua.bExtractRes)
            {
                yield return null;
            }
            UIPreLoading.Instance.UpdateLoadPrecessStep(0.6f);
            Mgr.Config.Init();
            while (!Mgr.Config.bComplete)
            {
                yield return null;
            };

            UIPreLoading.Instance.UpdateLoadPrecessStep(0.6f);
            // uint.Parse throws if the config value is not an unsigned integer, which would end
            // this coroutine.
            uiYuLiaoState = uint.Parse(CData_ParameterConfig.GetInstance().GetValue_ByIndex("YuLiaoState").m_Value);
            VoiceManager.m_uiYuLiaoState = uiYuLiaoState;

            // The second SDK init only runs on Android and iOS builds.
            if (SdkConector.g_useAndroidAndIos)
            {
                SdkConector.SdkInitSec();
                yield return null;
            }

            Mgr.Instance.LoadInitGameUI();
            SdkConector.g_channelID = StaticMethod.getChannelID();

            // Waits for the scene load started by LoadInitGameUI before common resources are
            // preloaded.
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
            // The preloader is destroyed before the login frame opens, and InitAdapt runs after
            // that frame is active.
            UIPreLoading.Instance.Destory();
            Mgr.UI.Active(FrameID.FRAME_LOGINSERVER, null, true, eUIPrioType.Prio_Default);
            GUIRoot.Instance.InitAdapt();
            yield return null;
        }
        else
        {
            ExitGame();
        }
    }

    #region GotoLogin
    
    public void OnPreLoadCommonRes()
    {
        StartCoroutine(PreLoadCommonRes());
    }

    /// <summary>
    /// The scene type is read before it is overwritten with login, so a call made while still in
    /// the init scene resets data without reloading any scene.
    /// </summary>
    public void GotoLoginScene()
    {
        bStartSendHelloOK = false;
        bool bInInitScene = false;
        if (UISceneLoading.Instance.m_SceneType == SceneType.initGame)
        {
            bInInitScene = true;
        }
        UISceneLoading.Instance.m_SceneType = SceneType.login;
        CUnionPvpFinalData.Instance().Init();
        GameAllEx.Instance.IsNewAccount = false;
        Mgr.Instance.InitData();
        // If a story line is running, it is stopped, the create-player frame is closed and the
        // boss intro animation is skipped, so nothing from it continues into login.
        if (CLuaFightStoryLine.GetInstance().UpdateRun)
        {
            CLuaFightStoryLine.GetInstance().SetHaveAction = false;
            Mgr.UI.DeActive(FrameID.FRAME_CREATEPLAYER);
            BossBornBlackLine.GetInstance().SkipAnim = true;
        }
        Mgr.UI.DeActive(FrameID.FRAME_GAMESTART);

        ReSetClient();
        if (!bInInitScene)
        {
            StartCoroutine(ReLoginScene());
        }

        // Runs whether or not a reload was started.
        Mgr.UI.GetPanel<CChatMiniNew>(FrameID.FRAME_CHATMININEW).ClearInfo();
    }

    /// <summary>
    /// Clears per-account data held by panels and singletons so the next login starts from empty
    /// state; the two flags set false stop the per-second territory and recharge work.
    /// </summary>
    private void ReSetClient()
    {
        Mgr.UI.GetPanel<CreatMonthReward>(FrameID.FRFRAME_MONTHREWARD).ClearmonthRewardItemUI();
        Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT).ResetData();
        SystemGlobal.Init();
        SystemData.Init();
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
    /// Hero data is cleared, then one frame passes before the login scene load starts;
    /// OnSwitchComplete runs when it finishes.
    /// </summary>
    private IEnumerator ReLoginScene()
    {
        
        SystemGlobal.GetInstance().m_BattleHero.Clear();

        SystemData.m_heroInfos.Clear();
        Data_HeroProperty.GetData().Clear();
        yield return null;
        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.LoginSceneName, true, null, OnSwitchComplete);
        
    }

    public void OnSwitchComplete(SceneType type)
    {
        Mgr.UI.Active(FrameID.FRAME_LOGINSERVER, null, true, eUIPrioType.Prio_Default);
        // Cancels every pending Invoke on this component.
        CancelInvoke();
    }

    #endregion
    /// <summary>
    /// Order per frame: message pump, Escape handling, the isFirstSw switch, the one-second timer,
    /// tutorial, receipt verification, then updates that only run outside battle.
    /// </summary>
    void Update()
    {
        m_ReceiveMessage.Resg();
                
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // On devices, Escape outside the init and none scenes means Back. In those scenes it
            // is ignored until Lua resources are extracted. Other builds always get the exit
            // dialog.
            if (SdkConector.g_useAndroidAndIos)
            {
                if (UISceneLoading.Instance.m_SceneType != SceneType.initGame &&
                    UISceneLoading.Instance.m_SceneType != SceneType.none)
                {
                    CTools.Instance().Back();
                    return;
                }
                else if (null == s_Lua || false == s_Lua.bExtractRes)
                {
                    return;
                }
            }

            CData_AttributeName_Element exitNotice = DataHelper.GetValue_ByIndex_AttributeName("SystemMessage2");
            if (exitNotice.GetError())
                return;

            // The config text marks line breaks with a literal "/n".
            string szExitNotice = exitNotice.m_Name.Replace("/n", "\n");
            SystemTipData sysData = SystemTipData.ParseData(eSystemTipType.SimpleTxt_ConfirmAndCancel, szExitNotice, OnExitGame, null);
            sysData.strCmd = DataHelper.LanguageFormat("Confirm", "");
            sysData.strCancel = DataHelper.LanguageFormat("Cancel", "");
            Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, sysData, true, eUIPrioType.Prio_Default);
            return;
        }

        // Each switch value is handled once and then reset to -1, so its action runs in a single
        // frame; 5024 is only consumed.
        if (isFirstSw == BLOGIC_LGOUT)
        {
            isFirstSw = -1;
            GotoLoginScene();             
        }
        else if (isFirstSw == 1)
        {
            Mgr.RPC.Remote.reqHeroList();
            isFirstSw = -1;
            
            StartCoroutine(StartGame());
        }
        else if (isFirstSw == 5014)
        {
            isFirstSw = -1;
            Data_HeroProperty.GetData().Init();
        }
        else if(isFirstSw == 5024)
        {
            isFirstSw = -1;
        }

        // Uses real time, so it ignores time scale; after a long frame it still runs only once.
        if ((Time.realtimeSinceStartup - fTimeTemp) > 1.0f)
        {
            CalTime1s();
            fTimeTemp = Time.realtimeSinceStartup;
        }

        //引导触发
        if (CTutorial.s_IsActive)
        {
            CTutorial.FrameUpdate();
        }
        
        ReceiptVerify.update(Time.deltaTime);

        if(null == BetterMain.s_BattleInst)
        {
            CAchievementCompleteTipMgr.Update(Time.deltaTime);
            DynamicLoadPicRes.Update(Time.deltaTime);
        }
    }
       
    private void CalTime1s()
    {
        if (IsCanAddPower())
        {
            m_bCanAddPower = true;
        }
        else
        {
            m_bCanAddPower = false;
        }

        // Example with fCDTime of 60: after 70 seconds points are added locally, after 130 seconds
        // fresh PVP info is requested instead. fTime only resets inside the allowed-hours branch.
        if (bStartTimeOK && (Time.time - fTime) > fCDTime)
        {
            if (IsCanAddPoint())
            {
                if ((Time.time - fTime) > (fCDTime * 2))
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

        // Heartbeat: SendHello runs when more than fSendHelloTime real seconds have passed since
        // the last one.
        if (bStartSendHelloOK)
        {
            if ((Time.realtimeSinceStartup - fHelloTime) > fSendHelloTime)
            {
                SendHello();
                fHelloTime = Time.realtimeSinceStartup;
            }
        }

        // Fires when the one-second check lands exactly on HH:01:00 server time.
        if (IsMustUpdataPVPMoreHero())
        {
            SendGetPvpInfoMsg();
        }

        if (m_bHasTerritoryData)
        {
            TerritoryData.GetInstance().SendForTerritoryInfoMsg();
        }

        if (m_bHasRechargeList)
        {
            CalRechargePackTime();
        }
    }

    /// <summary>
    /// An expiry of 0 means no expiry; each expired entry sends its own request, every second,
    /// until the data changes.
    /// </summary>
    private void CalRechargePackTime()
    {
        foreach (SystemData.RechargeData data in SystemData.m_DicChargedata.Values)
        {
            if (data.m_uiExpiredTime != 0)
            {
                uint uiServerTime = CTools.Instance().GetSeverTime();
                if (data.m_uiExpiredTime <= uiServerTime)
                {
                    SendGetActiveDataMsg();
                }
            }
        }
    }

    private bool IsMustUpdataPVPMoreHero()
    {
        bool bSucceed = false;
        DateTime dt = CTools.Instance().TransTimeToServerZone((int)(CTools.Instance().GetSeverTime()));
        // A config value of 0 leaves this at 0, so the lookup repeats on every call.
        if (0 == m_nPVPMoreHeroUpdataTime)
        {
            CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PvpMoreHeroAddRefreshTime");
            if (!element.GetError())
                m_nPVPMoreHeroUpdataTime = Int32.Parse(element.m_Value);
        }

        if (dt.Hour == m_nPVPMoreHeroUpdataTime && dt.Minute == 1 && dt.Second == 0)
        {
            bSucceed = true;
        }
        return bSucceed;
    }

    /// <summary>
    /// Ranks 0 and above 10000 gain nothing; the achievement tracker (id 10) is given the old and
    /// new totals before the points are added.
    /// </summary>
    public void CalPVPRankPoint()
    {
        if (SystemData.m_PVPInfo.usRank == 0 || SystemData.m_PVPInfo.usRank > 10000) //排名10000以后的无加积分
            return;

        int index = GetCurRankRewardIndex(SystemData.m_PVPInfo.usRank);

        CData_PVPIntegralReward_Element element = CData_PVPIntegralReward.GetInstance().GetValue_ByPackId(index);
        if (!element.GetError())
        {
            CAchievementCompleteTipMgr.onAchievementValueChanged(10, (int)SystemData.m_PVPInfo.uiPvpPoint, (int)(SystemData.m_PVPInfo.uiPvpPoint + element.m_IntergralReward));            
            SystemData.m_PVPInfo.uiPvpPoint += (uint)element.m_IntergralReward;
        }
    }

    public void SendGetPvpInfoMsg()
    {
        C2SMsgReqPvpInfo msg = new C2SMsgReqPvpInfo();
        object[] t_parms = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_PVP_INFO, t_parms);
    }

    public void SendGetGroupBattleInfoMsg()
    {
        CSMsgReqGroupBattleInfo msg = new CSMsgReqGroupBattleInfo();
        object[] t_parms = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GROUP_BATTLE_INFO, t_parms);
    }

    /// <summary>
    /// Returns the PackId of the first entry, in dictionary order, that is at least nRank, or 0
    /// when none is. Example: packs 10, 50 and 100 with rank 37 give 50.
    /// </summary>
    public int GetCurRankRewardIndex(int nRank)
    {
        Dictionary<int, CData_PVPIntegralReward_Element> all = CData_PVPIntegralReward.GetInstance().GetAll();
        int nRankRewardIndex = 0;
        foreach (CData_PVPIntegralReward_Element ele in all.Values)
        {
            if (ele.m_PackId >= nRank)
            {
                //根据排名获取当前增加积分的信息
                nRankRewardIndex = ele.m_PackId;
                break;
            }
        }
        return nRankRewardIndex;
    }

    /// <summary>
    /// True once more than m_uiValidTime seconds have passed since CurOutTime, using local time.
    /// </summary>
    public bool IsOverTime()
    {
        UInt32 uiNow = CTools.Instance().GenerateTimeStamp_Int64(DateTime.Now);
        if (uiNow - CurOutTime > m_uiValidTime)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The sign string is encoded with Encoding.Default, which depends on the platform; IsSignCD is
    /// true again once the request is sent.
    /// </summary>
    public void SendSignMsg()
    {
        UnitySystemConf.GameBaseAll.IsSignCD = false;
        CSMsgRequestVerifySign msg = new CSMsgRequestVerifySign();
        byte[] bytes = System.Text.Encoding.Default.GetBytes(m_szSign);
        msg.m_szSign = (byte[])bytes.Clone();
        object[] t_param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQUESTVERIFYSIGN, t_param);

        UnitySystemConf.GameBaseAll.IsSignCD = true;
    }

    /// <summary>
    /// Lets item gains build up for half a second, then plays them as one effect.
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
    /// ORs together panel states; item 51 only matters during a sweep or spring-hunting sweep, and
    /// item 62 only during the union level-up panel. Only those two sweep panels are null-checked.
    /// </summary>
    private bool IsSpecialUI(int nItemID)
    {
        bool bResBarSpecialUI = false;
        bResBarSpecialUI = Mgr.UI.GetPanel<CBusPresentCode>(FrameID.FRAME_BUSPRESENTCODE).bViewShow;
       
        SweepInfo sweepinfo = Mgr.UI.GetPanel<SweepInfo>(FrameID.FRAME_ECTYPESWEEPINFO);
        if (null != sweepinfo)
        {
            bResBarSpecialUI |= sweepinfo.GetItemFlag && (nItemID == 51);
        }

        SpringHuntingSweep springsweep = Mgr.UI.GetPanel<SpringHuntingSweep>(FrameID.FRAME_SPRINGHUNTINGSWEEP);
        if (null != springsweep)
        {
            bool bSweepStart = springsweep.springHuntingSweepStart;
            bResBarSpecialUI |= bSweepStart && (nItemID == 51);
        }
        bResBarSpecialUI |= Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).actived;
        bResBarSpecialUI |= Mgr.UI.GetPanel<CUnionLevelup>(FrameID.FRAME_UNIONLEVELUP).actived && (nItemID == 62);
        bResBarSpecialUI |= Mgr.UI.GetPanel<CVortexPass>(FrameID.FRAME_VORTEXBATTLEINFO).actived;

        return bResBarSpecialUI;
    }

    public void PlayItemNumEffect()
    {
        bGetItemStart = false;
        if (m_ItemIDAndItemNumInfos.Count != 0)
        {
            playItemNumEffect(m_ItemIDAndItemNumInfos, false);
        }
    }

    /// <summary>
    /// True for server-zone hours 8 through 23.
    /// </summary>
    public bool IsCanAddPoint()
    {
        bool bSucceed = false;
        DateTime dt = CTools.Instance().TransTimeToServerZone((int)(CTools.Instance().GetSeverTime()));
        if (dt.Hour >= 8 && dt.Hour < 24)
        {
            bSucceed = true;
        }
        return bSucceed;
    }

    /// <summary>
    /// Windows in server time: 11-13 gives type 1, 18-20 gives type 2, 21-23 gives type 4; for
    /// example 19:30 gives 2. Outside the windows it returns false and m_nCurAddPowerType keeps its
    /// last value.
    /// </summary>
    public bool IsCanAddPower()
    {
        bool bSucceed = false;
        DateTime dt = CTools.Instance().TransTimeToServerZone((int)(CTools.Instance().GetSeverTime()));
        if (dt.Hour >= 11 && dt.Hour < 14)
        {
            m_nCurAddPowerType = 1;
            bSucceed = true;
        }

        if (dt.Hour >= 18 && dt.Hour < 21)
        {
            m_nCurAddPowerType = 2;
            bSucceed = true;
        }

        if (dt.Hour >= 21 && dt.Hour < 24)
        {
            m_nCurAddPowerType = 4;
            bSucceed = true;
        }

        return bSucceed;
    }
}
