/*
 * Drives the main city screen as a singleton UIBasePanel. It wires its buttons to handlers that
 * open other frames, loads button effects asynchronously, and keeps red-dot markers, countdown
 * labels and a row of activity tiles in step with the shared player data in
 * UnitySystemConf.SystemData. InitView binds the handlers and builds the tiles. ActiveComplete
 * handles union markers, tutorial entry and guide-stage visibility. RefreshView repaints user
 * info, recharge buttons and red dots, then sets the turntable end time. Update runs a roughly
 * once-per-second tick, and the startup popups chain through PopOutStep, which keeps per-day flags
 * in PlayerPrefs. Nearly every member reads m_UIinfo, which resolves lazily from the panel's UI
 * component, so the view must be loaded first.
 */
using Game;
using System;
using System.Collections.Generic;
using UnityEngine;

internal class UI_CityMainLogic : UIBasePanel
{
    /// <summary>
    /// Singleton reference. The constructor overwrites it and Instance() creates it on demand, so
    /// the most recently constructed panel is the one every static caller sees.
    /// </summary>
    private static UI_CityMainLogic _script;
    public bool m_bOpenFromLead;
    /// <summary>
    /// Seconds left on an animation wait. CreatEffect(9) sets it to 0.5, and Update drains it by
    /// deltaTime divided by timeScale, so the wait runs in unscaled time.
    /// </summary>
    private float mAnimationWaitTime;
    public GameObject m_ui;
    /// <summary>
    /// Toggle for the main city button. MainCity flips it, and RefreshCityRed only gathers the
    /// child red dots into the main city marker while it is false.
    /// </summary>
    public bool m_bMainCityBtnOpen = true;
    /// <summary>
    /// The one task-highlight effect instance. CreateTaskEffect refuses to make a second while this
    /// is set, and DestroyTaskEffect clears it on DeActive.
    /// </summary>
    private GameObject m_TaskEffect;
    /// <summary>
    /// End moment of the turntable offer. RefreshView sets it from GetTimeCreate(2), and CalTime1s
    /// counts down to it every tick.
    /// </summary>
    private DateTime dt_End;
    /// <summary>
    /// Turntable shots already used, read from PlayerPrefs under HasShootNum plus the user id. At 6
    /// or more CalTime1s hides the turntable, and PopShootPush looks up the config row for shot
    /// nCurShootTime + 1.
    /// </summary>
    public int nCurShootTime;
    public System.Random ro = new System.Random();
    /// <summary>
    /// Localized word placed between the day count and the clock in the activity shop countdown. It
    /// stays empty until InitView finds the "Day" attribute entry.
    /// </summary>
    private string strDay = string.Empty;
    /// <summary>
    /// Effect instances kept after their load callbacks so that SetScreenAdapt can pass them to
    /// FilterGameObject on later adapt calls. Each stays null until its load finishes.
    /// </summary>
    private GameObject common_ui_shouchong_shanguang = null;
    private GameObject common_ui_shouchong1;
    private GameObject common_ui_shouchong2 = null;
    private GameObject common_ui_valuepackage = null;            //充值送英雄礼包//  8.主界面价值礼包特效
    /// <summary>
    /// Written only by CalTime1s. PopShootPush offers the turntable push only while this is true.
    /// </summary>
    private bool bShowTurnTable;
    /// <summary>
    /// Union button marker state computed by ShowUnionRedPoint. ActiveComplete clears it when the
    /// player has no union and ORs it with the union battle state.
    /// </summary>
    private bool isCanShowUnionRedPoint;
    /// <summary>
    /// Time.time at the last one-second tick. ActiveComplete resets it, so the first tick after
    /// activation waits a full second.
    /// </summary>
    private float fTimeTemp;
    /// <summary>
    /// Shop id of the last entry RefActShop processed. OpenActShop opens this shop, and CalTime1sEx
    /// counts down to its end, so with several qualifying shops the last one in the list wins.
    /// </summary>
    private int m_CurActShopID;
    private float m_fTimeUpdateInterV = 1f;
    /// <summary>
    /// Activity tile scripts keyed by activity id. RefreshActivity fills it, ShowTerritoryInfo
    /// reads key 5, and GetGuideComponent returns tiles from it.
    /// </summary>
    private Dictionary<int, UI_WarChoiceUI> m_dicWarChoiceUIs = new Dictionary<int, UI_WarChoiceUI>();
    /// <summary>
    /// Activity configs loaded once by InitActiveCfgs and sorted by ascending level limit. That
    /// order also fixes each tile's horizontal slot.
    /// </summary>
    private List<CData_ActiveID_Element> m_lstActiveCfgs = new List<CData_ActiveID_Element>();
    /// <summary>
    /// Format for the level-lock tip. IsAcitityLimitByLevel fills {0} with the required level and
    /// appends the activity name.
    /// </summary>
    private string m_strActEnterOpenLevelFmt = string.Empty;
    /// <summary>
    /// Red marker on the recharge hero pack button. InitView sets it true and OnBtnRechargheroePack
    /// clears it, so it shows until the first click after each InitView.
    /// </summary>
    public bool m_bRechargeHeroPackRed;      //充值英雄礼包红点标记
    public List<Transform> m_MoneyLastPos = new List<Transform>();
    /// <summary>
    /// Makes the PvP guide check in Update run once per activation. ActiveComplete resets it to
    /// false.
    /// </summary>
    private bool m_bCheckedPvpHardGuid;
    /// <summary>
    /// Cache behind the m_UIinfo property.
    /// </summary>
    private UI_CityMainUI _UIScript;     //主UI脚本
    /// <summary>
    /// Voice clip handle from PlayRoleMusic. A new role voice starts only while this is null.
    /// </summary>
    private GameObject roleSound = null;//点击角色声音播放
    /// <summary>
    /// Set on the first SetScreenAdapt call that gets past the early return, once the original
    /// positions below are captured. After that, offsets are applied to the stored originals, so
    /// repeated calls do not stack deltas.
    /// </summary>
    private bool bInitScreenAdapt;
    /// <summary>
    /// Original local positions of the adapted widgets, captured once and used as the base for
    /// every screen adaptation.
    /// </summary>
    private Vector3 m_AvatarVec3;
    private Vector3 m_ActivityposVec3;
    private Vector3 m_ButtonallposVec3;
    private Vector3 m_ConsumePosVec3;
    private Vector3 m_Button_chatintoVec3;
    private Vector3 m_Background_blackbgVec3;
    private Vector3 m_Sprite_BlackEdgVec3;
    private Vector3 m_Button_FestivalActivityVec3;

    public UI_CityMainLogic(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Registers this panel as the singleton returned by Instance() and sets bHistory to false.
        _script = this;
        bHistory = false;
    }

    /// <summary>
    /// 按钮特效创建
    /// </summary>
    /// <param name="ID"></param>
    private void CreatEffect(int ID)
    {
        // Maps an effect slot to an asynchronous load whose callback instantiates the effect.
        // Slots 3, 5, 7, 11 and 12 load resources, slot 9 only arms mAnimationWaitTime, and every
        // other slot does nothing. InitView calls this for slots 1 through 12, and the callbacks
        // run later, when m_UIinfo must already resolve.
        switch (ID)
        {
            case 3:
                Game.ResourceManager.Instance.AddTaskLoad("common_ui_shouchong", EffectCallBack3);
                break;
            case 5:
                Game.ResourceManager.Instance.AddTaskLoad("common_ui_vip", EffectCallBack5);
                break;
            case 7:
                Game.ResourceManager.Instance.AddTaskLoad("common_ui_shouchong_shanguang", EffectCallBack7);
                break;
            case 9:
                mAnimationWaitTime = 0.5f;
                break;
            case 10:
                break;
            case 11:
                Game.ResourceManager.Instance.AddTaskLoad("common_ui_shouchong", EffectCallBack11);
                break;
            case 12:
                Game.ResourceManager.Instance.AddTaskLoad("common_ui_valuepackage", EffectCallBack12);
                break;
            default:
                break;
        }
    }
    //刷新玩家名字
    public void RefreshAvatName()
    {
        // Recolors the avatar name from the main hero's quality, using quality 0 when the hero
        // table is missing or lacks the main hero. The "[-]" suffix closes the color tag that
        // QualityColor opens.
        if (Instance().m_UIinfo != null)
        {
            //英雄颜色品质要r根据第一个英雄的品质颜色显示
            int hero_quality = 0;
            if (UnitySystemConf.SystemData.m_heroInfos != null && UnitySystemConf.SystemData.m_heroInfos
                        .ContainsKey(Data_HeroProperty.MainHeroID))
            {
                hero_quality = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID]
                    .m_heroQuality;
            }
            string strColor = StaticMethod.QualityColor(hero_quality);
            m_UIinfo.m_Label_AvatarName.text = strColor + UnitySystemConf.SystemData.m_strName + "[-]";
        }
    }

    /// <summary>
    /// Load callback for slot 3. A null object means the load produced nothing, so no effect is
    /// made. The instance is kept in common_ui_shouchong1 for SetScreenAdapt.
    /// </summary>
    private void EffectCallBack3(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }
        common_ui_shouchong1 = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        // Assigning transform.parent keeps the world position, so the next two lines reset local
        // position and scale to seat the effect exactly on its anchor.
        common_ui_shouchong1.transform.parent = m_UIinfo.m_FirstRechargeEffPos.transform;
        common_ui_shouchong1.transform.localPosition = Vector3.zero;
        common_ui_shouchong1.transform.localScale = Vector3.one;
        
        // Sorts the effect behind the first-recharge background so it glows from underneath. The
        // guard skips this when the panel or background is gone.
        if (m_UIinfo && m_UIinfo.m_Background_FirstRecharge)
        {
            ChangeRenderQueue.SetGoBehindTarget(common_ui_shouchong1, m_UIinfo.m_Background_FirstRecharge);
        }
    }

    /// <summary>
    /// Load callback for slot 5. It places the VIP effect under its anchor and draws it in front of
    /// the VIP level background. The instance is not stored.
    /// </summary>
    private void EffectCallBack5(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }
        GameObject go = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        go.transform.parent = m_UIinfo.m_VipEffPos.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        
        if (m_UIinfo.m_VipLevel_BG)
        {
            ChangeRenderQueue.SetGoBeforeTarget(go, m_UIinfo.m_VipLevel_BG);
        }
    }

    /// <summary>
    /// Load callback for slot 7. It keeps the flash effect in common_ui_shouchong_shanguang and
    /// draws it in front of the first-recharge background.
    /// </summary>
    private void EffectCallBack7(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }
        common_ui_shouchong_shanguang = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        common_ui_shouchong_shanguang.transform.parent = m_UIinfo.m_FirstRechargeEffPos2.transform;
        common_ui_shouchong_shanguang.transform.localPosition = Vector3.zero;
        common_ui_shouchong_shanguang.transform.localScale = Vector3.one;
        
        if (m_UIinfo.m_Background_FirstRecharge)
        {
            ChangeRenderQueue.SetGoBeforeTarget(common_ui_shouchong_shanguang, m_UIinfo.m_Background_FirstRecharge);
        }
    }

    /// <summary>
    /// Places an effect under the new-server anchor in front of the new-server background. Unlike
    /// the other callbacks it uses a fixed local scale of 400.
    /// </summary>
    private void EffectCallBack10(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }
        GameObject go = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        go.transform.parent = m_UIinfo.m_NewSeverEffPos.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = new Vector3(400, 400, 400);
        
        if (m_UIinfo.m_Background_NewSever)
        {
            ChangeRenderQueue.SetGoBeforeTarget(go, m_UIinfo.m_Background_NewSever);
        }
    }

    /// <summary>
    /// Load callback for slot 11. It keeps the effect in common_ui_shouchong2 and sorts it behind
    /// the new-server background.
    /// </summary>
    private void EffectCallBack11(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }
        common_ui_shouchong2 = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        common_ui_shouchong2.transform.parent = m_UIinfo.m_NewSeverEffPos2.transform;
        common_ui_shouchong2.transform.localPosition = Vector3.zero;
        common_ui_shouchong2.transform.localScale = Vector3.one;
        
        if (m_UIinfo.m_Background_NewSever)
        {
            ChangeRenderQueue.SetGoBehindTarget(common_ui_shouchong2, m_UIinfo.m_Background_NewSever);
        }
    }

    /// <summary>
    /// Load callback for slot 12. It keeps the value-package effect and sorts it in front of its
    /// own anchor when the new-server background exists.
    /// </summary>
    private void EffectCallBack12(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        common_ui_valuepackage = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        common_ui_valuepackage.transform.parent = m_UIinfo.m_Background_RechargePackEffPos.transform;
        common_ui_valuepackage.transform.localPosition = Vector3.zero;
        common_ui_valuepackage.transform.localScale = Vector3.one;
        
        if (m_UIinfo.m_Background_NewSever)
        {
            ChangeRenderQueue.SetGoBeforeTarget(common_ui_valuepackage, m_UIinfo.m_Background_RechargePackEffPos);
        }
    }

    
 
    /// <summary>
    /// Shared click handler for all three activity shop buttons. It opens the exchange shop and
    /// requests data for m_CurActShopID rather than reading which button was clicked.
    /// </summary>
    void OpenActShop(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_BUSEXCHANGESHOP, m_CurActShopID, true, eUIPrioType.Prio_Default);

        Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).SendGetActShopInfo(m_CurActShopID);
    }

    /// <summary>
    /// 刷新活动商店
    /// </summary>
    public void RefActShop()
    {
        // Hides the three shop entry buttons, then walks the shop list. It skips entries without
        // an open-time config and ids of 100 or more. Example: a list of ids [3, 120, 5] skips 120
        // and leaves the name label and m_CurActShopID on shop 5; buttons 3 and 5 become visible
        // only if their shops are open.
        if (m_UIinfo == null)
        {
            return;
        }

        m_UIinfo.m_ActShopID3.SetActive(false);
        m_UIinfo.m_ActShopID4.SetActive(false);
        m_UIinfo.m_ActShopID5.SetActive(false);
        for (int i = 0; i < UnitySystemConf.SystemData.m_ActShopListInfo.Count; i++)
        {
            int x = UnitySystemConf.SystemData.m_ActShopListInfo[i].m_ucShopID;


            CData_ShopActiveOpenTime_Element cfgActOptime = CData_ShopActiveOpenTime.GetInstance().
                GetValue_ByShopType(x);

            if (cfgActOptime.GetError())
            {
                continue;
            }

            // Ids of 100 and above never get a main city button, so they are excluded before they
            // can overwrite the name label or the current shop id.
            if (UnitySystemConf.SystemData.m_ActShopListInfo[i].m_ucShopID >= 100)
            {
                continue;
            }

            m_UIinfo.m_Label_ActShopName.text = cfgActOptime.m_ShopName;
            bool bIsOpen = CTools.Instance().IsActShopOpen((int)x);

            // Overwritten on every qualifying entry, so the last qualifying shop decides what
            // OpenActShop and the countdown use.
            m_CurActShopID = (int)x;
            switch (x)
            {
                case 3:
                    m_UIinfo.m_ActShopID3.SetActive(bIsOpen);
                    break;
                case 4:
                    m_UIinfo.m_ActShopID4.SetActive(bIsOpen);
                    break;
                case 5:
                    m_UIinfo.m_ActShopID5.SetActive(bIsOpen);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Full repaint of the main city. The order matters: recharge times are initialised before they
    /// are totalled, nCurShootTime is reloaded before CalTime1s checks the 6-shot cap, and
    /// RefActShop picks the current shop before CalTime1sEx formats its countdown.
    /// </summary>
    public override void RefreshView()
    {
        // Hides the turntable push tip; PopShootPush shows it again when it opens the push frame.
        ShowShootTip(false);

        //晒成次数先刷新
        Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).InitRechargeTimes();

        Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).SetAllRechargeTimes();
        ShowUserInfo();

        //充值信息
        ShowRecharpeBtn();

        //显示可领取奖励信息
        ShowCanGetReward();

        //用户信息
        m_UIinfo.m_Activitypos.SetActive(InitServerConfig.bIosReview == false);

        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);

        // The new-server button shows only while m_iCreateDayNum is 30 or less.
        m_UIinfo.m_Button_NewSever.SetActive(UnitySystemConf.SystemData.m_iCreateDayNum <= 30);

        //更新主界面英雄列表小红点
        RefreshRedHeroList();
        //更新主界面阵容调整小红点
        RefreshRedLead();
        //更新装备小红点
        RefreshGunRedPoint();

        RefreshTaskEffect();


        //主界面－英雄按钮红点
        RefreshRedSummon();

        RefreshCityRed();

        RefreshHallFrameRed();

        RefreshShopRed();

        SetMailPointState();

        ShowTerritoryInfo();
        // !显示节日活动
        ShowFestivalActivity();
        // Reset first so an account without a saved shot count starts at zero shots.
        nCurShootTime = 0;
        string strKey = JsonHashIDs.HasShootNum;
        strKey += UnitySystemConf.SystemData.uID;
        if (PlayerPrefs.HasKey(strKey))
        {
            nCurShootTime = PlayerPrefs.GetInt(strKey);
        }
        // Recomputes the turntable end time and runs one countdown step immediately, so the label
        // is correct before the next Update tick.
        dt_End = CTools.Instance().GetTimeCreate(2);
        CalTime1s();

        RefActShop();
        CalTime1sEx();

        RefRechargeHeroPackRed();
        RefActiveAch();

     
        //活动红点
        if (Mgr.UI.GetPanel<UI_Activity_Dlg>(FrameID.UI_Activity).m_UIInfo == null)
        {
            Mgr.UI.Active(FrameID.UI_Activity);
            Mgr.UI.DeActive(FrameID.UI_Activity);
        }
        Mgr.UI.GetPanel<UI_Activity_Dlg>(FrameID.UI_Activity).LoadRankUI();
        Mgr.UI.GetPanel<UI_Activity_Dlg>(FrameID.UI_Activity).GetEndTime();
      

        //充值英雄礼包活动
      
        Mgr.UI.GetPanel<UI_RechargeHeroPack_Dlg>(FrameID.UI_RechargeHeroPack).CalEndTime(CTools.Instance().GetResetHour());
    }

    //充值英雄礼包单独处理
    void RefRechargeHeroPackRed()
    {
        // Mirrors m_bRechargeHeroPackRed onto the pack button's red sprite.
        m_UIinfo.m_Sprite_RechargeHeroPackPoint.gameObject.SetActive(m_bRechargeHeroPackRed);
    }

    void RefActiveAch()
    {
        if (m_UIinfo == null)
        {
            return;
        }
        // Shows the activity red dot when the activity dialog reports a completed achievement. It
        // does nothing before the view exists.
        m_UIinfo.m_Sprite_ActivityPoint.gameObject.SetActive(Mgr.UI.GetPanel<UI_Activity_Dlg>(FrameID.UI_Activity).IsHasAchieveComplete());


      
    }

    public void RestPopOutFlag(int nIndex, int nFlag)
    {
        // Stores "day;flag" under PopIndex plus the index, using the server day of month. Example:
        // on the 14th with flag 1 the stored string is "14;1".
        string buffKey = "PopIndex" + nIndex;
        DateTime severDate = CTools.Instance().GetServerTm();
        string buff = severDate.Day + ";" + nFlag;
        PlayerPrefs.SetString(buffKey, buff);
    }


    /// <summary>
    /// Returns true when popup nIndex may still show today. No record, or a record from another day
    /// of month, yields true and rewrites the flag to 1. A same-day record returns its stored flag
    /// and rewrites it unchanged. Only the day of month is compared, and a stored value without ';'
    /// leaves the result true without writing.
    /// </summary>
    public bool GetPopOutFlag(int nIndex)
    {
        // 返回true 表示今天没有弹过， 反之则弹过
        bool bRet = true;
        string buffKey = "PopIndex" + nIndex;
        // day ;flag
        string buff = PlayerPrefs.GetString(buffKey);

        if (!String.IsNullOrEmpty(buff))
        {
            int nDay = 0;
            string[] nSplitarr = buff.Split(';');
            if (nSplitarr.Length > 1)
            {
                // int.Parse throws if the stored day is not a number, so the value must come from
                // RestPopOutFlag.
                nDay = int.Parse(nSplitarr[0]);
                if (CTools.Instance().GetServerTm().Day != nDay)
                {
                    bRet = true;
                    RestPopOutFlag(nIndex, 1);
                }
                else
                {
                    bRet = int.Parse(nSplitarr[1]) == 1 ? true : false;
                    RestPopOutFlag(nIndex, bRet ? 1 : 0);
                }
            }
        }
        else
        {
            RestPopOutFlag(nIndex, 1);
        }
        return bRet;
    }
    /// <summary>
    /// 进入主界面候的弹窗步骤,现在7日活动不受弹出步骤控制
    /// 弹出转盘，月签到，月卡，64天创角弹出抽卡界面，7日活动
    /// </summary>
    /// <param name="nIndex"></param>
    public void PopOutStep(int nIndex)
    {
        if (InitServerConfig.bIosReview)
        {
            return;
        }

        // Read before the range check, so GetPopOutFlag may refresh the PlayerPrefs entry even for
        // an index that then returns.
        bool bAlready = GetPopOutFlag(nIndex);
        bool bCheckIndex2 =
            CTools.Instance().GetDayInterval(UnitySystemConf.SystemData.m_uiCreateTime,
                CTools.Instance().GetSeverTime(), 18000) == 0;
     
        if (nIndex > 4 ||
            Mgr.UI.GetPanel<CTutorialFocus>(FrameID.FRAME_FOCUSUI).actived)
        {
            return;
        }
        switch (nIndex)
        {

            case 0:
                // The session flag is set before the sign-in check, so step 0 is considered at
                // most once per session even when no window opens.
                if (!UnitySystemConf.SystemData.m_bHasGetMonthReward)
                {
                    UnitySystemConf.SystemData.m_bHasGetMonthReward = true;
                    
                    if (bAlready)
                    {
                        if (SystemGlobal.m_activity.m_ucIsSign == 0)
                        {
                            OpenMonthSignin(null);
                            return;
                        }
                    }
                }

                break;
            case 1:
                //每天弹一次
                if (!UnitySystemConf.SystemData.m_bHasGetRechargeFirst || UnitySystemConf.SystemData.m_bLoseFlag)
                {
                    if (!(String.IsNullOrEmpty(StaticMethod.NearRechargePackTime())))
                    {
                        UnitySystemConf.SystemData.m_bHasGetRechargeFirst = true;
                        UnitySystemConf.SystemData.m_bLoseFlag = false;
                        Mgr.UI.Active(FrameID.UI_RechargePack, null, true, eUIPrioType.Prio_Default);
                        return;
                    }
                }
                break;

            case 2:
                break;
            case 3:
                // Accounts past 30 creation days skip the seven-day activity entirely.
                if (UnitySystemConf.SystemData.m_iCreateDayNum > 30)
                    break;
                if (!UnitySystemConf.SystemData.m_bPop7DayAct)
                {
                    UnitySystemConf.SystemData.m_bPop7DayAct = true;
                    
                    if (bAlready)
                    {
                        // RefRedPointShowDay gives the day page to open; a negative value means
                        // nothing to show, so the chain moves on.
                        int nDay = Mgr.UI.GetPanel<CSevenDayAct>(FrameID.FRAME_SEVENDAYACT).
                                RefRedPointShowDay(UnitySystemConf.SystemData.m_iCreateDayNum);
                        if (nDay >= 0)
                        {
                            Mgr.UI.Active(FrameID.FRAME_SEVENDAYACT, nDay);
                            return;
                        }
                    }
                }
                break;
            case 4:
                // The result is not used. The chain continues to index 5 and stops there.
                PopShootPush();
                break;
            default:
                break;
        }
        nIndex++;
        PopOutStep(nIndex);
    }

    /// <summary>
    /// Reports whether the turntable push applies. The next shot's config must exist, and the
    /// player's diamonds and VIP level must meet it while the turntable is shown. The push frame
    /// and tip open only when UISceneLoading reports a scene change, so the method can return true
    /// without opening anything.
    /// </summary>
    public bool PopShootPush()
    {
        bool bRet = false;
        bool bCanShoot = false;

        CData_EctypeShoot_Element cfgEctShoot = CData_EctypeShoot.GetInstance().GetValue_ByNumber(nCurShootTime + 1);
        if (cfgEctShoot.GetError() == false)
        {
            if (UnitySystemConf.SystemData.m_uiDamond >= cfgEctShoot.m_NeedDiamond && 
                UnitySystemConf.SystemData.m_ucVipLv >= cfgEctShoot.m_VipLv)
            {
                bCanShoot = true;
            }
        }

        if (bShowTurnTable && bCanShoot)
        {
            bRet = true;

            if(UISceneLoading.Instance.bSceneChange)
            {
                Mgr.UI.Active(FrameID.UI_ShotTurntable_Push);
                ShowShootTip(true);
            }
        }

        return bRet;
    }

    public void ShowShootTip(bool bShow)
    {
        // Skipped before the view exists, so RefreshView and PopShootPush can call this at any
        // time.
        if (m_UIinfo)
        {
            m_UIinfo.m_GameObject_TurnTablePushPop.SetActive(bShow);
        }
    }
    public void RefreshHallFrameRed()
    {
    }
    public void RefreshGunRedPoint()
    {
        Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME).RefreshRed_Gun();
    }

    //更新主界面英雄列表小红点
    public void RefreshRedHeroList()
    {
        // Uses the sprite's enabled flag rather than SetActive. RefreshCityRed reads the same flag
        // back.
        m_UIinfo.m_Sprite_HeroListPoint.enabled = StaticMethod.BeRedHeroList();
    }

    //更新主界面阵容调整小红点
    public void RefreshRedLead()
    {
        m_UIinfo.m_Sprite_LeadPoint.enabled = StaticMethod.BeRedMainHero();
    }
    //更新任务红点特效
    public void RefreshTaskEffect()
    {
        // Loads the task effect only when a daily task exists. Repeated calls cannot stack effects
        // because CreateTaskEffect ignores them once m_TaskEffect is set.
        bool bIsHaveTask = StaticMethod.IsHasDayTask();

        //已有任务特效提示
        if (bIsHaveTask)
        {
            Game.ResourceManager.Instance.AddTaskLoad(MapEctypeMenu.m_HaveDayTaskEffectName, CreateTaskEffect);
        }
    }

    //更新商店小红点
    public void RefreshShopRed()
    {
        m_UIinfo.m_Sprite_ShopGroupPoint.gameObject.SetActive(StaticMethod.IsShopRed());
    }

    //更新主界面－英雄按钮红点
    public void RefreshRedSummon()
    {
        Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME).RefreshRed_Summon();
    }


    private void CreateTaskEffect(UnityEngine.Object obj)
    {
        // Stops when the load produced nothing, when the task button is hidden, or when an effect
        // already exists.
        if (!obj || !m_UIinfo.m_Task.activeSelf || null != m_TaskEffect)
        {
            return;
        }

        m_TaskEffect = GameObject.Instantiate(obj) as GameObject;
        m_TaskEffect.transform.parent = m_UIinfo.m_Task.transform;
        m_TaskEffect.transform.localPosition = Vector3.zero;

        // Draws the effect in front of the task background so it sits over the button art.
        ChangeRenderQueue.SetGoBeforeTarget(m_TaskEffect, m_UIinfo.m_Background_Task);
    }

    private void DestroyTaskEffect()
    {
        if (m_TaskEffect)
        {
            GameObject.Destroy(m_TaskEffect);
            m_TaskEffect = null;
        }
    }
    /// <summary>
    /// Base deactivation runs first, then the task effect is destroyed, the bar tutorial tip is
    /// closed, and the repeating union timer from ReqUnionRedData is cleared.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();

        DestroyTaskEffect();

        CloseBarTip();

        //删除全局10分钟计时器
        GameTimeMgr.Instance.ClearRepeatTime();

    }

    public void MainCityAcitivity(GameObject go)
    {
        // Plays every tween on the activity toggle button forward.
        UIPlayTween[] Anims = m_UIinfo.m_Button_MainCityAcitivity.GetComponents<UIPlayTween>();
        for (int i = 0; i < Anims.Length; i++)
        {
            Anims[i].Play(true);
        }
    }
    /// <summary>
    /// Flips the main city button state. Collapsing plays the back sound and moves buttons forward;
    /// expanding plays the press sound and reverses them. The combined red marker is then refreshed
    /// so it matches the new state at once.
    /// </summary>
    public void MainCity(GameObject go)
    {
        if (m_bMainCityBtnOpen)
        {
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1, true);
            m_bMainCityBtnOpen = false;
            SetButtonPostion(true);
        }
        else
        {
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_Press), false, 1, true);
            m_bMainCityBtnOpen = true;
            SetButtonPostion(false);
        }

        RefreshCityRed();
    }

    /// <summary>
    /// The main city marker is always hidden while m_bMainCityBtnOpen is true. When false, it shows
    /// if any of the lead, hero list, task or bar dots is on; summon and gun are fixed at false.
    /// SetActive is called only on a change.
    /// </summary>
    private void RefreshCityRed()
    {
        bool b = !m_bMainCityBtnOpen;

        if (b)
        {
            bool bLeadRed = m_UIinfo.m_Sprite_LeadPoint.enabled;
            bool bHeroListRed = m_UIinfo.m_Sprite_HeroListPoint.enabled;
            bool bSummonRed = false;
            bool bGunRed = false;
            bool bTaskRed = m_UIinfo.m_Sprite_TaskPoint.gameObject.activeSelf;
            bool bBarRed = m_UIinfo.m_Sprite_BarPoint.gameObject.activeSelf;

            b = bHeroListRed || bLeadRed || bSummonRed || bGunRed || bTaskRed || bBarRed;
        }

        if (m_UIinfo.m_Sprite_MainCityRed.gameObject.activeSelf != b)
        {
            m_UIinfo.m_Sprite_MainCityRed.gameObject.SetActive(b);
        }
    }

    /// <summary>
    /// Plays every tween under the consume area forward when isMove is true and in reverse
    /// otherwise. The plus sprite replaces the main city background while moved.
    /// </summary>
    void SetButtonPostion(bool isMove)
    {
        UITweener[] tweeners = m_UIinfo.m_ConsumePos.GetComponentsInChildren<UITweener>();
        foreach (UITweener tt in tweeners)
        {
            tt.Play(isMove);
        }

        m_UIinfo.m_Sprite_plus.gameObject.SetActive(isMove);
        m_UIinfo.m_Background_MainCity.gameObject.SetActive(!isMove);
    }

    /// <summary>
    /// 主界面 － 可领取奖励
    /// </summary>
    public void ShowCanGetReward()
    {
        // Recomputes the task, seven-day, new-server, growth, sign-in, PvP and month card red
        // dots. The task and achievement frames may not exist yet; in that case their flags stay
        // false.
        bool flag = false;
        bool bCanGetMonthRewardPoint = false;

        //# 刷新日常任务事件按钮红点
        TaskFrame taskframe = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;

        if (taskframe != null)
        {
            flag = taskframe.IsHasTaskComplete()
                || taskframe.IsHasMonthCardComplete()
                || taskframe.IsHasPowerComplete()
                || taskframe.GetAddPower2Flag()
                || taskframe.IsHasDailyBoxComplete();
        }

        //# 刷新成就事件按钮红点
        AchievementFrame achievementframe = Mgr.UI.GetFrame(FrameID.ACHIEVEMENT_FRAME) as AchievementFrame;

        if (achievementframe != null)
        {
            // Refreshes each achievement entry by its 1-based index before completion is read, so
            // IsHasAchieveComplete sees current data.
            for (int index = 0; index < UnitySystemConf.SystemData.achievesInfo.Length; index++)
            {
                AchievementFrame.ClientSetAchieveData(index + 1);
            }
            bCanGetMonthRewardPoint = achievementframe.IsHasAchieveComplete();
        }

        if (m_UIinfo)
        {
            //# 未完成引导不能随意点击任务按钮
            bool bActTask = !(UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == 1 && UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex < 10);

            m_UIinfo.m_Sprite_TaskPoint.gameObject.SetActive(bActTask && (flag || bCanGetMonthRewardPoint));
            m_UIinfo.m_Sprite_SeverPoint.gameObject.SetActive(Mgr.UI.GetPanel<CSevenDayAct>(FrameID.FRAME_SEVENDAYACT).
                RefRedPoint(UnitySystemConf.SystemData.m_iCreateDayNum));

            m_UIinfo.m_Sprite_NewServerActivity.gameObject.SetActive(Mgr.UI.GetPanel<CNewServerActivity>(FrameID.FRAME_NEWSERVERACTIVITY).IsRedAllAct());
            
            // 显示成长基金红点
            ShowGrowPoint();

            // The sign-in dot is refreshed only after the activity pack has arrived.
            if (SystemGlobal.bHasGetActivityPack)
                CheckCanGetReward();
            // Free PvP attempts earn a dot when fewer than 7 rewards are recorded, the level is at
            // least 18, and the server hour is not 5.
            bool isCanShowPvPRedPoint = UnitySystemConf.SystemData.m_PVPInfo.ucRestNum > 0   //有免费次数
                                        && (UnitySystemConf.SystemData.m_ucGetRewardRecord < 7)
                                        && (UnitySystemConf.SystemData.m_ucLevel >= 18)
                                        && !(CTools.Instance().GetServerTm().Hour == 5);

            bool isKnockoutRedPointShow = Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).bGetFlagCanOpenMysteryBox();

            // Shows the arena dot when a mystery box can be opened or no daily first win exists
            // yet, but only from level 9 up. The PvP dot is on if either this or the free-attempt
            // rule holds.
            bool jingjiVisible = (isKnockoutRedPointShow
                || UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiFirstWinDaily == 0)
                                 && !(UnitySystemConf.SystemData.m_ucLevel < 9);
            m_UIinfo.m_Sprite_PvPPoint.gameObject
                .SetActive(jingjiVisible || isCanShowPvPRedPoint);

            //月卡红点
            m_UIinfo.m_Sprite_RedPointMonthCard.gameObject.SetActive(Mgr.UI.GetPanel<UI_MonthCard_Dlg>(FrameID.UI_MonthCard).IsMonthCardRed());
        }
    }

    //显示成长基金红点
    public void ShowGrowPoint()
    {
        if (m_UIinfo)
        {
        }
    }

    void OpenWar(GameObject go)
    {
    }

    /// <summary>
    /// 显示活动信息
    /// </summary>
    public void ShowWar()
    {
    }

    /// <summary>
    /// Runs the panel each frame. It handles an unscaled animation wait, a roughly one-second tick
    /// that drives this panel's and other panels' countdowns, and a one-time PvP guide check per
    /// activation.
    /// </summary>
    public override void Update()
    {
        base.Update();

        if (mAnimationWaitTime > 0)
        {
            mAnimationWaitTime -= Time.deltaTime / Time.timeScale;
            if (mAnimationWaitTime <= 0)
            {
            }
        }

        // Gates the per-second work; fTimeTemp is reset after the turntable step.
        if (Time.time - fTimeTemp > 1f)
        {
            // Shifts server time back by 15 before converting it to the server zone. The PvP
            // refresh fires only when that shifted time reads exactly 18:00:00.
            int days = (int)CTools.Instance().GetSeverTime() - 15;
            DateTime visitDate = CTools.Instance().TransTimeToServerZone(days);
            if (visitDate.Hour == 18 && visitDate.Minute == 0 && visitDate.Second == 0)
            {
                  m_UIinfo.m_Sprite_PvPPoint.gameObject
                    .SetActive(true);
                  GameAllEx.Instance.SendGetPvpInfoMsg();
            }

            CalTime1s();
            fTimeTemp = Time.time;

            CalTime1sEx();

            //调用活动界面
            Mgr.UI.GetPanel<UI_Activity_Dlg>(FrameID.UI_Activity).CalTime1s();
            Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).CalTime1s();

            Mgr.UI.GetPanel<UI_RechargeHeroPack_Dlg>(FrameID.UI_RechargeHeroPack).CalTime1s();

            // The mystery case label counts down in HH:mm:ss while its open time is still ahead;
            // otherwise it shows the AchievementLvUp2 attribute text. The label is visible when
            // the open mask is nonzero or the countdown is running.
            S2CMsgResGetMysteryList mysteryList = Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).m_MysteryListData;
            UInt32 opentime = mysteryList.m_uiOpenTime;
            bool isOpen = opentime >= CTools.Instance().GetSeverTime();
            if(isOpen)
            {
                m_UIinfo.m_Label_CaseTime.text = CTools.Instance().GetCalTimeTextEx(opentime, "HH:mm:ss");
            }
            else
            {
                CData_AttributeName_Element name = CData_AttributeName.GetInstance().GetValue_ByIndex("AchievementLvUp2");
                m_UIinfo.m_Label_CaseTime.text = name.m_Name;
            }
            bool active = mysteryList.m_ucOpenMask > 0;
            m_UIinfo.m_Label_CaseTime.gameObject.SetActive(active || isOpen);
        }

        // Checked once per activation, and only after a PvP season number is known. The guide
        // starts only when checkPvpHardGuide returns a nonzero id.
        if (!m_bCheckedPvpHardGuid && UnitySystemConf.SystemData.m_PVPMatchInfo.m_usSeasonNo > 0)
        {
            m_bCheckedPvpHardGuid = true;
            byte guideId = CTutorial.checkPvpHardGuide(CTutorial.ePvpHartGuidePoint.ePoint_MainCity);
            if (guideId > 0)
            {
                CTutorial.StartGuide(guideId, 1);
            }
        }
    }



    /// <summary>
    /// Called with formatted time text. "0" means the ranking activity has ended, so the label
    /// hides and a fresh end time is requested. Nothing happens while the activity button is
    /// hidden.
    /// </summary>
    public void RefActiveRankTime(string strTime)
    {
        if (m_UIinfo.m_Button_Activity.activeSelf)
        {
            m_UIinfo.m_Label_ActivityTime.text = strTime;
            m_UIinfo.m_Label_ActivityTime.gameObject.SetActive(strTime != "0");

            if (strTime == "0")
            {
                Mgr.UI.GetPanel<UI_Activity_Dlg>(FrameID.UI_Activity).GetEndTime();
            }
        }
    }

    /// <summary>
    /// Same pattern for the recharge hero pack: "0" hides the label. Nothing happens while the
    /// button is hidden.
    /// </summary>
    public void RefRechargheroPackTime(string strTime)
    {
        if (m_UIinfo.m_Button_RechargheroPack.activeSelf)
        {
            m_UIinfo.m_Label_RechargeHeroPackTime.text = strTime;
            m_UIinfo.m_Label_RechargeHeroPackTime.gameObject.SetActive(strTime != "0");
        }
    }

    public void SetActiveRankBtn(bool bShow)
    {
        m_UIinfo.m_Button_Activity.SetActive(bShow);
    }
    /// <summary>
    /// 显示主界面节日活动的时间，对应的背景图片，文字信息
    /// </summary>
    public void ShowFestivalActivity()
    {
        CData_HolidayDate_Element cfgVal = CData_HolidayDate.GetInstance().GetValue_ByType(0);
        if (!cfgVal.GetError())
        {
            m_UIinfo.m_Label_FestivalActivity.text = cfgVal.m_HolidayTitle;
        }

        m_UIinfo.m_Button_FestivalActivity.SetActive(CTools.Instance().IsSpecialAct(0));

        //新服活动
        CData_NewServerDate_Element cfgServerVal = CData_NewServerDate.GetInstance().GetValue_ByWeekendAndType((int)ActiType.Act2_PrizeDraw, (int)HuoDongType.WaiKuang);
        if (!cfgServerVal.GetError())
        {
            m_UIinfo.m_Label_NewServerActivity.text = cfgServerVal.m_LableName;
            m_UIinfo.m_Background_NewServerActivity.spriteName = cfgServerVal.m_PicLogo;
        }

        m_UIinfo.m_Button_NewServerActivity.SetActive(Mgr.UI.GetPanel<CNewServerActivity>(FrameID.FRAME_NEWSERVERACTIVITY).IsInWeek());

        m_UIinfo.m_Button_RechargeGift.SetActive(CTools.Instance().IsSpecialAct(6) || CTools.Instance().IsSpecialAct(7));
        
        m_UIinfo.m_Button_LevelGift.SetActive(Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).IsShowLvGift() != 0);
    }

    /// <summary>
    /// 刷新充值信息
    /// </summary>
    public void ShowRecharpeBtn()
    {
        // Starts from six zero bytes so the flag lookup works even before the activity data
        // exists.
        byte[] buttonData = new byte[6];
        if (SystemGlobal.m_activity != null)
        {
            buttonData = SystemGlobal.m_activity.m_ucForever;
        }

        bool bFirstReceive = !CTools.Instance().GetFlagStateForByteArray(buttonData, 0ul);

        if (m_UIinfo)
        {
            bool finish = Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).bCanGetReward();
            bool hasGot = Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).bHasGotReward();

            // Hidden first so the first-recharge button appears only when the current well config
            // has id 1; a lookup error leaves it hidden.
            m_UIinfo.m_FirstRecharge.SetActive(false);

            var well = Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).GetCurBusActWell();
            if (well.GetError())
            {

            }
            else
            {
                m_UIinfo.m_FirstRecharge.SetActive((int)well.m_WellID == 1);
            }
            //首充红点
            bool bRecharge = Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).IsGanGetReward();

            m_UIinfo.m_Sprite_FirstRecharge.gameObject.SetActive(bRecharge);
        }
    }

    /// <summary>
    /// 显示上次该注地信息
    /// </summary>
    public void ShowTerritoryInfo()
    {
        // Works on the tile stored under key 5 and returns until RefreshActivity has created it.
        // The reward badge shows when rewards are waiting. The time label's UILabel is enabled
        // only at zero rewards, so the badge and the state text do not both show.
        UI_WarChoiceUI warChoiceHeve = null;
        if(m_dicWarChoiceUIs.ContainsKey(5))
        {
            warChoiceHeve = m_dicWarChoiceUIs[5];
        }
        if (null == warChoiceHeve)
        {
            return;
        }
        int rewardNum = TerritoryData.GetInstance().GetTerritoryRewardNum();
        warChoiceHeve.m_Label_HeveRewardNum.text = rewardNum.ToString();

        //改UI计算
        warChoiceHeve.m_GameObject_HeveReward.SetActive(rewardNum > 0);

        warChoiceHeve.m_Label_TimeLast.text = TerritoryData.GetInstance().GetTerritoryState();

        UILabel tag = warChoiceHeve.m_Label_TimeLast.gameObject.GetComponent<UILabel>();
        if (tag != null)
        {
            //改UI显示
            tag.enabled = rewardNum == 0;

        }
    }


    void OpenPlayerHead(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRFRAME_PlAYERHEAD, null, true, eUIPrioType.Prio_Default);
    }

    //登录界面成长基金初始化
    void OpenGrowFounds(GameObject go)
    {
        // Clears the UI link chain after opening the growth fund frame.
        Mgr.UI.Active(FrameID.FRFRAME_GROWFUND, null, true, eUIPrioType.Prio_Default);
        UILinkMgr.Instance.Clear();
    }

    /// <summary>
    /// 购买体力
    /// </summary>
    public void OpenbuyFoot(GameObject go)
    {
        // Compares today's stamina purchases with the VIP allowance m_Fatigue. Below the
        // allowance, a purchase confirm opens with cost 50. At the allowance, VIP below 12 gets a
        // recharge reminder and VIP 12+ gets a tip. A count above the allowance matches no branch.
        // Example: allowance 4 and 4 bought at VIP 3 opens BuyConfirmFull.
        int buyCount = SystemGlobal.m_activity.m_ucBuyFatigueCount;
        int vipAdd = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_Fatigue;

        //购买体力
        if (UnitySystemConf.SystemData.m_ucVipLv >= 0 
            && buyCount < vipAdd)
        {
            int cost = 50;
            Mgr.UI.Active(FrameID.FRFRAME_BUYCONFIRM, cost, true, eUIPrioType.Prio_Default);
        }
        else if (buyCount == vipAdd && UnitySystemConf.SystemData.m_ucVipLv < 12)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.BuyConfirmFull, true, eUIPrioType.Prio_Default);
        }
        else if (buyCount == vipAdd && UnitySystemConf.SystemData.m_ucVipLv >= 12)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.BuyConfirmCountFull,0,null);
        }
    }

    /// <summary>
    /// 购买点金手
    /// </summary>
    public void OpenGoldHand(GameObject go)
    {
        int buyCount = SystemGlobal.m_activity.m_ucHandGoldCount;
        // The gold hand allowance is the VIP row's m_GetGoldTime times 15. Example: m_GetGoldTime
        // 2 allows 30 uses; the branches then follow the same pattern as stamina.
        int vipAdd = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_GetGoldTime * 15;

        //点金手
        if (UnitySystemConf.SystemData.m_ucVipLv >= 0 && buyCount < vipAdd)
        {
            Mgr.UI.Active(FrameID.FRAME_GOLDHAND, null, true, eUIPrioType.Prio_Default);
        }
        else if (buyCount == vipAdd && UnitySystemConf.SystemData.m_ucVipLv < 12)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.GoldHand_NotEnougVIP, true, eUIPrioType.Prio_Default);
        }
        else if (buyCount == vipAdd && UnitySystemConf.SystemData.m_ucVipLv >= 12)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_HandGold_Count_Full,0,null);
        }
    }

    /// <summary>
    /// 打开VIP界面
    /// </summary>
    void OpenRecharpeVip(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true, eUIPrioType.Prio_Default);
    }

    /// <summary>
    /// 每日礼包
    /// </summary>
    void OpenDaliyRecharge(GameObject go)
    {
    }

    /// <summary>
    /// 首充
    /// </summary>
    void OpenFirstRecharge(GameObject go)
    {
        // Logs the click, clears the link chain, opens first recharge and reports an SDK key
        // event.
        LanraTra.SAY("MainCityButton#FirstRecharge");
        UILinkMgr.Instance.Clear();
        Mgr.UI.Active(FrameID.FRAME_RECHARGEFIRST, null,true,eUIPrioType.Prio_Default);

        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken117);
    }

    /// <summary>
    /// 新手活动
    /// </summary>
    void OpenNewSever(GameObject go)
    {
        // Opens the seven-day activity and then shows the poster panel over it.
        LanraTra.SAY("MainCityButton#NewSever");
        UILinkMgr.Instance.Clear();
        Mgr.UI.Active(FrameID.FRAME_SEVENDAYACT, null, true, eUIPrioType.Prio_Default);
        Mgr.UI.GetPanel<UI_Poster>(FrameID.FRAME_POSTER).ShowPosterUI();
    }
    
    /// <summary>
    /// 充值额外奖励
    /// </summary>
    void OpenRechargeAddReward(GameObject go)
    {
        UILinkMgr.Instance.Clear();
        Mgr.UI.Active(FrameID.UI_RechargeAddReward, null, true, eUIPrioType.Prio_Default);

        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken119);
    }

    /// <summary>
    /// 排行榜（限制10级以上可以看）
    /// </summary>
    void OpenRank(GameObject go)
    {
        // Below level 10 a tip is shown and nothing is requested. Otherwise the level ranking is
        // requested from the server through the rank list panel.
        LanraTra.SAY("MainCityButton#Rank");

        if (UnitySystemConf.SystemData.m_ucLevel < 10)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 11017, null);
            return;
        }
        UILinkMgr.Instance.Clear();
        byte nType = (byte)RankType.RankType_Level;

        Mgr.UI.GetPanel<CCommonRankList>(FrameID.FRAME_COMMONRANKLIST).SendGetRankInfoMsg(nType, 0);
    }


    /// <summary>
    /// 竞技场
    /// </summary>
    void OpenRanklist(GameObject go)
    {
        // Reports the SDK event even when the level gate then blocks the player.
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken145);


        if (UnitySystemConf.SystemData.m_ucLevel < 10)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 11017, null);
            return;
        }
        UILinkMgr.Instance.Clear();

        // Requests hall of fame data; the frame itself does not open here.
        Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).SendGetHallFameInfoMsg();
    }
    /// <summary>
    /// 商店新开界面
    /// </summary>
    /// <param name="go"></param>
    void OpenShop(GameObject go)
    {
        LanraTra.SAY("MainCityButton#Shop");
        UILinkMgr.Instance.Clear();
        Mgr.UI.Active(FrameID.FRAME_SHOPMGR, null, true, eUIPrioType.Prio_Default);
    }

    /// <summary>
    /// Stops if the small-package check reports missing content. Draw hot info is requested only
    /// when the draw function is open, and the bar scene loads either way.
    /// </summary>
    void OpenBar(GameObject go)
    {
        LanraTra.SAY("MainCityButton#Bar");
        if (MisaVia.LittlePackage.CheckTipLitPatch(true) == true)
        {
            return;
        }

        UILinkMgr.Instance.Clear();
        bool bOpen = CTools.Instance().IsOpenFunction((int)FunctionID.Draw);
        if (bOpen)
        {
            GameAllEx.Instance.SendLuckDrawHotInfo();
        }

        ShowBar();
    }

    /// <summary>
    /// 会员特权
    /// </summary>
    void OpenVipPrivilege(GameObject go)
    {
        // Opens the VIP frame with false as its argument and switches it to its privilege page.
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, false, true, eUIPrioType.Prio_Default);
        Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).ShowPage(true);
    }

    /// <summary>
    /// Blocked until the army group function is open. A union data request goes out, but the choice
    /// between the union build frame and the plain union frame uses the cached m_UnionInfo as it
    /// stands before any reply.
    /// </summary>
    void OpenArmayGroup(GameObject go)
    {
        LanraTra.SAY("MainCityButton#ArmayGroup");

        if(!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_ArmyGroup))
        {
            return;
        }
        //# 检查联盟人数
        Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION).SendReqUnionData();
        if (UnitySystemConf.SystemData.m_UnionInfo != null)
        {
            Mgr.UI.Active(FrameID.FRAME_UNIONBUILD, null, true, eUIPrioType.Prio_Default);
        }
        else
        {
            Mgr.UI.Active(FrameID.FRAME_UNION, null, true, eUIPrioType.Prio_Default);
        }
    }

    public void ShowBar()
    {
        // Starts an asynchronous load of the bar scene; OnSwitchComplete receives the finished
        // scene type.
        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.BarScene, true, OnSwitchComplete, null);
    }

    public void OnSwitchComplete(SceneType type)
    {
        switch (type)
        {
            case SceneType.ShopScene:
                break;

            case SceneType.BarScene:
                break;
        }
    }

    /// <summary>
    /// Opens the world map at the player's current stage. maxID becomes the id of the last camera
    /// config reached before the first one whose level limit exceeds the player, so dictionary
    /// order matters. Example: limits 1, 10, 25 on ids 1, 2, 3 at level 20 give maxID 2, and a
    /// current map of 5 clamps to 2. Elite progress replaces ordinary progress when the pass type
    /// is not General.
    /// </summary>
    public void OpenMissionScreen(GameObject go)
    {
        LanraTra.SAY("MainCityButton#Mission");
        UILinkMgr.Instance.Clear();

        Mgr.Prop.WorldMap.BeEnterMap = MapSource.mainCity;

        //如果地图大于当前开放地图，设置到开放地图
        Dictionary<int, CData_WorldCamera_Element> map = CData_WorldCamera.GetInstance().GetAll();
        int maxID = 0;
        foreach (CData_WorldCamera_Element c in map.Values)
        {
            if (UnitySystemConf.SystemData.m_ucLevel < c.m_EnterLimit)
            {
                break;
            }
            maxID = c.m_ID;
        }
        int WordMapID = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID;
        if (Mgr.Prop.WorldMap.PassType != PassTypeEnmu.General)
        {
            WordMapID = UnitySystemConf.SystemData.m_ucNowEliteMapID;
        }
        int sid = Mathf.Clamp(WordMapID, 1, maxID);
        //根据id计算获取真正的关卡ID
        CData_EctypeCfg_Element cfgShow = Mgr.Prop.WorldMap.GetShowPass(sid, (int)Mgr.Prop.WorldMap.PassType);
        // Converts the chosen map into the stage to display, then sets the pass, grid and chapter
        // so the map frame opens on it.
        CData_EctypeStoryCfg_Element cfgData = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(cfgShow.m_EctypeID);
        Mgr.Prop.WorldMap.SetPassID(cfgShow.m_EctypeID);
        Mgr.Prop.WorldMap.SetGridID(cfgData.m_EctypeGID);
        Mgr.Prop.WorldMap.SetMapID(cfgData.m_ChapterID);

        //请求获得当前选中地图的数据
        Mgr.RPC.Remote.worldMap(sid);

        //设置地图来自于主城或者主线
        GameAllEx.Instance.SetFromMapOrMaincity(false, true);
        // Stops the map frame's music if the frame exists.
        MapFrame map2D = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
        if(null!=map2D)
        {
            map2D.DestoryMusic();
        }
    }

    public void SetHotHeroPointVisible(bool isvisble)
    {
        if (m_UIinfo)
        {
            m_UIinfo.m_HotHeroNotice.gameObject.SetActive(isvisble);
        }
    }

    /// <summary>
    /// Drives the bar red dot that RefreshCityRed folds into the main city marker.
    /// </summary>
    public void SetPointVisible(bool isvisble)
    {
        if (m_UIinfo)
        {
            m_UIinfo.m_Sprite_BarPoint.gameObject.SetActive(isvisble);
        }
    }
    /// <summary>
    /// Also called by PopOutStep with a null argument to open sign-in automatically.
    /// </summary>
    public void OpenMonthSignin(GameObject go)
    {
        LanraTra.SAY("MainCityButton#Signin");
        UILinkMgr.Instance.Clear();
        Mgr.UI.Active(FrameID.FRAME_BUSINESSACT);
    }

    public void OpenBag(GameObject go)
    {
    }

    /// <summary>
    /// Clears the link chain before showing the hero list. LinkHeroList alone does not clear it, so
    /// linked navigation can reuse it.
    /// </summary>
    public void OpenHeroList(GameObject go)
    {
        UILinkMgr.Instance.Clear();
        LinkHeroList(null);
    }

    public void LinkHeroList(GameObject go)
    {
        // Resets the shared touch-move flag before the hero list opens.
        SystemGlobal.m_CollegeTouchMove = false;
        Mgr.UI.Active(FrameID.FRAME_HEROLIST, null, true, eUIPrioType.Prio_Default);
    }

    public void OpenTask(GameObject go)
    {
        LanraTra.SAY("MainCityButton#Task");
        //未完成引到阶段不能显示任务界面，做提示
        if (UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == 1 && UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex < 10)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10084, null);
            return;
        }
        UILinkMgr.Instance.Clear();
        Mgr.UI.Active(FrameID.TASK_FRAME, null, true, eUIPrioType.Prio_Default);
    }

    public void CheckCanGetReward()
    {
        // Uses non-short-circuit | so every reward check runs even when an earlier one already
        // returned true.
        bool bShow = CBusActChallenge.Instance().IsCanGetReward() | CBusActFestival.Instance().IsCanGetReward()
                    | CBusAct.Instance().CheckMonthRewardRedPoint() | CBusAct.CheckShareFlagRedPoint();

        m_UIinfo.m_Sprite_SigninPoint.gameObject.SetActive(bShow);
    }

    /// <summary>
    /// Repaints the avatar name, head, VIP level, lord title, head frame, level, total power and
    /// lead button. Frame id 1 draws the border from hero quality; any other frame id uses the
    /// player head config with type 2. The lead button sprites switch on whether MainHeroID is 1.
    /// </summary>
    public void ShowUserInfo()
    {
        //英雄颜色品质要根据第一个英雄的品质颜色显示
        int hero_quality = 0;
        if (UnitySystemConf.SystemData.m_heroInfos != null && UnitySystemConf.SystemData.m_heroInfos
                    .ContainsKey(Data_HeroProperty.MainHeroID))
        {
            hero_quality = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID]
                .m_heroQuality;
        }
        string strColor = StaticMethod.QualityColor(hero_quality);
        m_UIinfo.m_Label_AvatarName.text = strColor + UnitySystemConf.SystemData.m_strName + "[-]";
        
        StaticMethod.SetPlayHeadPic(m_UIinfo.m_Head_Avatar, UnitySystemConf.SystemData.m_ucHeadID);

        m_UIinfo.m_Label_VipLevel.text = UnitySystemConf.SystemData.m_ucVipLv.ToString();

        CData_Lords_Element cfgLordOld = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv);

        m_UIinfo.m_Label_AvatarTitle.text = cfgLordOld.m_LordName;
        m_UIinfo.m_Sprite_Duke.spriteName = cfgLordOld.m_LordNamePic;

        string haedBorder = string.Empty;

        if (UnitySystemConf.SystemData.m_ucFrameID == 1)
        {
            haedBorder = StaticMethod.QualityRimName(hero_quality);
        }
        else
        {
            // Looks up the border icon with head type 2 and the player's frame id.
            haedBorder = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, UnitySystemConf.SystemData.m_ucFrameID).m_HeadIcon;
        }
        m_UIinfo.m_HeadQuality_Avatar.spriteName = haedBorder;

        m_UIinfo.m_Label_AvatarLevel.text = UnitySystemConf.SystemData.m_ucLevel.ToString();

        RefreshTotalPower();

        //update the lead to see the effect
        UIButton leadbutton = m_UIinfo.m_Lead.GetComponent<UIButton>();
        if (leadbutton != null)
        {
            string name = string.Empty;

            if (Data_HeroProperty.MainHeroID == 1)
            {
                name = "maincity_10003";
                leadbutton.normalSprite = name;
                leadbutton.hoverSprite = name;
                leadbutton.pressedSprite = name;
                leadbutton.disabledSprite = name;

                m_UIinfo.m_Background_Lead.spriteName = "maincity_10003";
            }
            else
            {
                name = "maincity_10003a";
                leadbutton.normalSprite = name;
                leadbutton.hoverSprite = name;
                leadbutton.pressedSprite = name;
                leadbutton.disabledSprite = name;

                m_UIinfo.m_Background_Lead.spriteName = "maincity_10003a";
            }
        }
    }

    public void RefreshTotalPower()
    {
        if (m_UIinfo)
        {
            // Shows the combined ability of the hero data as the power number.
            m_UIinfo.m_Label_PowerNum.text = Data_HeroProperty.GetData().TotalAbility().ToString();
        }
    }

    public void RefreshLordInfo()
    {
        //最近爵位情况
        CData_Lords_Element cfgLordOld = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv);

        m_UIinfo.m_Label_AvatarTitle.text = cfgLordOld.m_LordName;
        m_UIinfo.m_Sprite_AvatarTitle.spriteName = cfgLordOld.m_LordNamePic;

    }

    void OpenChat(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_CREATEPLAERCHAT, CreatePlayerChat.ChatType.Armychat);
    }

    /// <summary>
    /// Opens the role frame on its suit page, then plays the suit button tweens forward. This
    /// relies on the role frame's info being ready right after Active returns.
    /// </summary>
    public void OpenLead(GameObject go)
    {

        UILinkMgr.Instance.Clear();

        Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, eRoleFrameSubType.Type_Suit, true, eUIPrioType.Prio_Default);
        OpenRoleFrame m_RoleFrame = Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME);

        UIPlayTween[] Anims = m_RoleFrame.m_RoleFrameInfo.m_SuitButton.GetComponents<UIPlayTween>();
        for (int i = 0; i < Anims.Length; i++)
        {
            Anims[i].Play(true);
        }
    }

    public void HideButton()
    {
        m_UIinfo.m_Buttonallpos.SetActive(false);
    }

    public void ShowButton()
    {
        // Refreshes the sign-in dot before the button group reappears, once the activity pack has
        // arrived.
        if (SystemGlobal.bHasGetActivityPack)
            CheckCanGetReward();

        m_UIinfo.m_Buttonallpos.SetActive(true);
    }

    public void HideMoney()
    {
    }

    public void ShowMail()
    {
        m_UIinfo.m_Button_Mail.SetActive(true);
    }

    public void ShowMoney()
    {
    }

    public void HidePlayer()
    {
    }

    public void ShowPlayer()
    {
    }

    public void HideChat()
    {
    }

    public void ShowChat()
    {
    }

    void OpenSysMail(GameObject go)
    {
        LanraTra.SAY("MainCityButton#Mail");
        UILinkMgr.Instance.Clear();
        Mgr.UI.Active(FrameID.FRAME_SYSMAIL, null, true, eUIPrioType.Prio_Default);
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken124);
    }
    
    void OpenFightPlace(GameObject go)
    {
        UILinkMgr.Instance.Clear();
        ShowFightPlace();
    }
    /// <summary>
    /// Opens PvP entry only after the function-open check passes.
    /// </summary>
    public void ShowFightPlace()
    {
        if(!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_PVP))
        {
            return ;
        }

        Mgr.UI.Active(FrameID.FRAME_PVPENTER, null, true, eUIPrioType.Prio_Default);
    }

    public void OpenSummonView(GameObject go)
    {
        UILinkMgr.Instance.Clear();

        Mgr.UI.Active(FrameID.FRAME_SUMMON);
    }

    public void MoveMoneyInfo(Transform parent)
    {
    }

    public void ResetMoneyInfo()
    {
    }
    /// <summary>
    /// The battle part of the union marker is remaining matches (configured maximum minus used)
    /// above zero, or pending PvP rewards, inside the activity window. Example: maximum 3 and 1
    /// used leaves 2, so it shows during the window. The shop part counts only when the player has
    /// a union, and nothing shows below level 30.
    /// </summary>
    public void ShowUnionRedPoint(bool isShow)
    {
        int maxBattleNum = 0;
        CData_ParameterConfig_Element dayParaElement = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchNum");
        if (!dayParaElement.GetError())
        {
            // int.Parse throws if the UnionDayMatchNum config is not numeric; a missing config
            // keeps the maximum at 0.
            maxBattleNum = int.Parse(dayParaElement.m_Value);
        }

        int restBattleNum = maxBattleNum - UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucBattleNum;
        bool isBattleShow = (restBattleNum > 0 || StaticMethod.BeRedUnionPvpReward()) && Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).IsInActTime();
		bool isShopRedShow = false;
		// 确认是否拥有军团
		if(UnitySystemConf.SystemData.m_UnionInfo != null)
		{
			// 检查军团商店红点
			isShopRedShow = Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).IsAchievementRedPointShow();
		}

        isCanShowUnionRedPoint = (isShow || isShopRedShow || isBattleShow) && !(UnitySystemConf.SystemData.m_ucLevel < 30);
      
        if (m_UIinfo)
        {
            //主界面更新军团按钮小红点
            m_UIinfo.m_Sprite_ArmyGroupPoint.gameObject.SetActive(isCanShowUnionRedPoint);
        }
       
    }
    // 刷新军团商店红点
    public void RefreshUnionShopRedPoint()
    {
        bool isShopRedShow = Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).IsAchievementRedPointShow();
        this.m_UIinfo.m_Sprite_ArmyGroupPoint.gameObject.SetActive(isShopRedShow && !(UnitySystemConf.SystemData.m_ucLevel < 30));
    }
    /// <summary>
    /// Returns the singleton, creating it with the main city frame id and prefab on first use.
    /// </summary>
    public static UI_CityMainLogic Instance()
    {
        if (_script == null)
        {
            _script = new UI_CityMainLogic(FrameID.FRAME_CITYMAIN, Enum_PrefabName.UI_CityMain, eUIPrioType.Prio_Default);
        }
        return _script;
    }


    /// <summary>
    /// Resolves lazily from m_UIScriptComponent and caches the result. It is null until the view
    /// component exists, so callers that skip the null check assume a loaded view.
    /// </summary>
    public UI_CityMainUI m_UIinfo
    {
        get
        {
            if (_UIScript == null)
            {
                Component c = m_UIScriptComponent;
                if (c != null)
                {
                    _UIScript = c as UI_CityMainUI;
                }
            }
            return _UIScript;
        }
    }

    /// <summary>
    /// Builds the view once its prefab exists. It resets the hero pack marker, turns on the 2D
    /// camera, queues effect loads for slots 1 to 12, binds every button, hides markers until data
    /// arrives, adapts to the screen and builds the activity tiles. It also loads the union PvP
    /// schedule and the day word from config.
    /// </summary>
    protected override void InitView()
    {
        m_bRechargeHeroPackRed = true;
        GameAllEx.isStartFight = false;

        Mgr.UI.Root.ui_2D_Camera.SetActive(true);

        m_ui = FrameObj;

        //按钮特效
        for (int i = 0; i < 12; i++)
        {
            CreatEffect(i + 1);
        }
        UIEventListener.Get(m_UIinfo.m_MissionEnter).onClick = OpenMissionScreen;
        UIEventListener.Get(m_UIinfo.m_Button_Mail).onClick = OpenSysMail;
        UIEventListener.Get(m_UIinfo.m_Pvp).onClick = OpenFightPlace;

        UIEventListener.Get(m_UIinfo.m_Signin).onClick = OpenMonthSignin;
        UIEventListener.Get(m_UIinfo.m_Task).onClick = OpenTask;
        UIEventListener.Get(m_UIinfo.m_HeroList).onClick = OpenHeroList;
        UIEventListener.Get(m_UIinfo.m_Button_chatinto).onClick = OpenChat;
        UIEventListener.Get(m_UIinfo.m_Button_Shop).onClick = OpenShop;

        //英雄头像
        UIEventListener.Get(m_UIinfo.m_Button_AvatarMain).onClick = OpenPlayerHead;
        //首充
        UIEventListener.Get(m_UIinfo.m_FirstRecharge).onClick = OpenFirstRecharge;
        //阵容
        UIEventListener.Get(m_UIinfo.m_Lead).onClick = OpenLead;

        UIEventListener.Get(m_UIinfo.m_Button_NewSever).onClick = OpenNewSever;


        //# 困难关卡
        UIEventListener.Get(m_UIinfo.m_HardChallenge).onClick = OpenHardChallenge;

        //扩展按钮逻辑
        UIEventListener.Get(m_UIinfo.m_Button_MainCity).bPlayBtnMusic = false;
        UIEventListener.Get(m_UIinfo.m_Button_MainCity).onClick = MainCity;
        UIEventListener.Get(m_UIinfo.m_Button_MainCityAcitivity).onClick = MainCityAcitivity;
        UIEventListener.Get(m_UIinfo.m_Button_Bar).onClick = OpenBar;
        //军团
        UIEventListener.Get(m_UIinfo.m_Button_ArmyGroup).onClick = OpenArmayGroup;
        //VIP
        UIEventListener.Get(m_UIinfo.m_VipLevel_Avatar.gameObject).onClick = OpenVipPrivilege;
        //抽奖
        UIEventListener.Get(m_UIinfo.m_Button_TurnTable).onClick = OpenTurnTable;

        //排行
        UIEventListener.Get(m_UIinfo.m_Button_Rank).onClick = OpenRank;

        //主界面活动商店入口
        UIEventListener.Get(m_UIinfo.m_ActShopID3).onClick = OpenActShop;
        UIEventListener.Get(m_UIinfo.m_ActShopID4).onClick = OpenActShop;
        UIEventListener.Get(m_UIinfo.m_ActShopID5).onClick = OpenActShop;

        //节日活动
        UIEventListener.Get(m_UIinfo.m_Button_FestivalActivity).onClick = OpenFestivalActivity;

        //新服活动
        UIEventListener.Get(m_UIinfo.m_Button_NewServerActivity).onClick = OpenNewServerActivity;

        //充值送好礼活动
        UIEventListener.Get(m_UIinfo.m_Button_RechargeGift).onClick = OpenRechargeGift;

        //等级礼包
        UIEventListener.Get(m_UIinfo.m_Button_LevelGift).onClick = OpenRechargeLvGift;
        //月卡
        UIEventListener.Get(m_UIinfo.m_Button_MonthCard).onClick = OpenMonthCard;
        //充值返利
        UIEventListener.Get(m_UIinfo.m_Button_RechargePack).onClick = OnBtnRechargePack;
        //充值气度奖励
        UIEventListener.Get(m_UIinfo.m_Button_RechargheroPack).onClick = OnBtnRechargheroePack;

        //活动
        UIEventListener.Get(m_UIinfo.m_Button_Activity).onClick = OpenActivity;

        m_bOpenFromLead = false;
        //主城任务刚开始时关闭，会有请求来决定开启不开启
        m_UIinfo.m_Sprite_TaskPoint.gameObject.SetActive(false);

        //切磋红点隐藏
        SetPointVisible(false);
        SetHotHeroPointVisible(false);

        SetScreenAdapt();
        SetChatPoint(false);
        ShowVIPForIOS();

        RefreshActivity();

        // The welcome music plays once per account, and only above level 1. The saved value
        // records the creation day number when it played.
        if (!PlayerPrefs.HasKey(UnitySystemConf.SystemData.uID + JsonHashIDs.WelcomeSound) && UnitySystemConf.SystemData.m_ucLevel > 1)
        {
            PlayerPrefs.SetInt(UnitySystemConf.SystemData.uID + JsonHashIDs.WelcomeSound, UnitySystemConf.SystemData.m_iCreateDayNum);
            
            MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_ENTERCITY_LEVEL1);
        }
        CData_ParameterConfig_Element parameter = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchStartTime");
        if (!parameter.GetError())
        {
            Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).SetActStarTime(int.Parse(parameter.m_Value));
        }
        parameter = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchEndTime");
        if (!parameter.GetError())
        {
            Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).SetActEndTime(int.Parse(parameter.m_Value));
        }
        // The start dates are a ';'-separated list of weekday numbers. For example "1;3;5" becomes
        // [1, 3, 5]; any non-numeric entry makes int.Parse throw.
        parameter = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchStartDate");
        if (!parameter.GetError())
        {
            List<int> dayList = new List<int>();
            string[] strArray = parameter.m_Value.Split(';');
            for (int i = 0; i < strArray.Length; i++)
            {
                dayList.Add(int.Parse(strArray[i]));
            }
            Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).SetActWeekTime(dayList);
        }

        CData_AttributeName_Element cfgAtb = DataHelper.GetValue_ByIndex_AttributeName("Day");
        if (!cfgAtb.GetError())
        {
            strDay = cfgAtb.m_Name;
        }
    }
    /// <summary>
    /// 是否升级强化 主界面图标
    /// </summary>
    public bool IsHaveGunUp()
    {
        return StaticMethod.BeRedGun();
    }

    public void OpenNewServerActivity(GameObject go)
    {
        LanraTra.SAY("MainCityButton#NewServerActivity");
        Mgr.UI.Active(FrameID.FRAME_NEWSERVERACTIVITY, null, true, eUIPrioType.Prio_Default);
    }

    public void OpenRechargeGift(GameObject go)
    {
        LanraTra.SAY("MainCityButton#RechargeGift");
        // Opens the recharge gift panel with a null argument; OpenRechargeLvGift opens the same
        // frame with true instead.
        Mgr.UI.Active(FrameID.UI_RechargeGiftNew, null , true , eUIPrioType.Prio_Default);
    }

    public void OpenMonthCard(GameObject go)
    {
        LanraTra.SAY("MainCityButton#MonthCard");
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken104);
        Mgr.UI.Active(FrameID.UI_MonthCard, null , true , eUIPrioType.Prio_Default);
    }

    public void OpenGoToTerritory(GameObject go)
    {
        Mgr.UI.GetPanel<WarEnter>(FrameID.FRAME_WARENTER).OpenTerritory(null);
    }

    //活动 入口
    public void OpenActivity(GameObject go)
    {
        LanraTra.SAY("MainCityButton#Activity");
        Mgr.UI.Active(FrameID.UI_Activity, null, true, eUIPrioType.Prio_Default);
    }

    //充值返利
    public void OnBtnRechargePack(GameObject go)
    {
        LanraTra.SAY("MainCityButton#RechargePack");
        Mgr.UI.Active(FrameID.UI_RechargePack, null, true, eUIPrioType.Prio_Default);
    }

    //充值豪华礼包
    public void OnBtnRechargheroePack(GameObject go)
    {
        // Opening the pack clears its red marker for the rest of the session.
        Mgr.UI.Active(FrameID.UI_RechargeHeroPack, null, true, eUIPrioType.Prio_Default);

        m_bRechargeHeroPackRed = false;
        RefRechargeHeroPackRed();
    }

    public void OnBtnClickOpenFriendView(GameObject go)
    {
        UILinkMgr.Instance.Clear();
        // If the chat panel is already active, the click is forwarded to it; otherwise the friend
        // frame opens.
        ChatSoleAct csa = Mgr.UI.GetPanel<ChatSoleAct>(FrameID.FRAME_CHATSOLEACT);

        if (csa.actived)
        {
            csa.OnChatSoleActClicked(null);
        }
        else
        {
            Mgr.UI.Active(FrameID.UI_Friend, null, true, eUIPrioType.Prio_Default);
        }
    }

    //主界面打开等级礼包
    public void OpenRechargeLvGift(GameObject go)
    {
        LanraTra.SAY("MainCityButton#RechargeLvGift");
        Mgr.UI.Active(FrameID.UI_RechargeGiftNew, true, true, eUIPrioType.Prio_Default);
    }

    //主界面打开节日活动界面
    public void OpenFestivalActivity(GameObject go)
    {
        LanraTra.SAY("MainCityButton#FestivalActivity");
        Mgr.UI.Active(FrameID.FRAME_FESTIVALACTIVITY, null, true, eUIPrioType.Prio_Default);
    }

    /// <summary>
    /// 打开充值抽奖界面
    /// </summary>
    /// <param name="go"></param>
    public void OpenTurnTable(GameObject go)
    {
        LanraTra.SAY("MainCityButton#TurnTable");
        UILinkMgr.Instance.Clear();

        //月签到界面
        Mgr.UI.Active(FrameID.FRAME_BUSINESSACT, null, true, eUIPrioType.Prio_Default);
        Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).ClooseShoot();
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken116);
    }

    /// <summary>
    /// EX计时更新
    /// </summary>
    private void CalTime1sEx()
    {
        // 时间过了时间刷新商店
            DateTime visitDate = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
            bool bHour = visitDate.Hour == 0 || visitDate.Hour == 9 || visitDate.Hour == 12 || visitDate.Hour == 15 ||
                        visitDate.Hour == 18 || 21 == visitDate.Hour;
            if (bHour)
            {
                if (visitDate.Minute == 0 && visitDate.Second == 0)
                {
                    RefreshShopRed();
                }
            }

        string strBuff = string.Empty;
        // ActShopEndTime is negated throughout, so a negative span means time remains. Example:
        // -(1 day 2 h 5 m 9 s) gives "1 " + strDay + " 02:05:09". A positive span leaves the label
        // empty.
        TimeSpan ts11 = CTools.Instance().ActShopEndTime(m_CurActShopID);

        int h = -ts11.Hours;
        int m = -ts11.Minutes;
        int s = -ts11.Seconds;

        if (-ts11.TotalSeconds >= 0)
        {
            if (-ts11.Days > 0)
            {
                strBuff = -ts11.Days + " " + strDay + " ";
            }
            if (h < 10)
                strBuff += "0" + h + ":";
            else
                strBuff += h + ":";

            if (m < 10)
                strBuff += "0" + m + ":";
            else
                strBuff += m + ":";

            if (s < 10)
                strBuff += "0" + s;
            else
                strBuff += s;
        }

        m_UIinfo.m_Label_ActShopTime.text = strBuff;

        int closeTime = 0;


        int closeTime1 = 0;
        int closeTime2 = 0;
        CData_HolidayDate_Element cfgDate = CData_HolidayDate.GetInstance().GetValue_ByType(6);
        if (!cfgDate.GetError())
        {
            closeTime1 = cfgDate.m_EndDate;
        }
        cfgDate = CData_HolidayDate.GetInstance().GetValue_ByType(7);
        if (!cfgDate.GetError())
        {
            closeTime2 = cfgDate.m_EndDate;
        }

        // The recharge gift countdown runs to the later of the two holiday end dates; a missing
        // config counts as 0.
        closeTime = closeTime1 > closeTime2 ? closeTime1 : closeTime2;

        m_UIinfo.m_Label_RechargeGiftTime.text = CTools.Instance().GetCountDownText(closeTime);

        //等级礼包时间
        uint lvCloseTime = Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).IsShowLvGift();
        // IsShowLvGift returns the level gift close time, so a nonzero value both shows the button
        // and drives its countdown.
        if (lvCloseTime > 0)
        {
            m_UIinfo.m_Button_LevelGift.SetActive(true);
            this.m_UIinfo.m_Label_LevelGiftTime.text = CTools.Instance().GetCalTimeText(lvCloseTime);
        }
        else
        {
            m_UIinfo.m_Button_LevelGift.SetActive(false);
        }

        m_UIinfo.m_Label_RechargePackTime.text = StaticMethod.NearRechargePackTime();
    }

    /// <summary>
    /// 主界面转盘显示时间倒计时
    /// </summary>
    private void CalTime1s()
    {
        if (nCurShootTime >= 6)
        {
            m_UIinfo.m_Button_TurnTable.SetActive(false);
            bShowTurnTable = false;

            return;
        }

        // Current server-zone time minus dt_End, negated below so remaining time reads positive.
        // Hours come from TotalHours, so whole days fold into the hour count. Example: 1 h 2 m 3 s
        // left gives "1:02:03".
        TimeSpan sTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime()).Subtract(dt_End);

        string strBuff = string.Empty;

        int h = (int)(-sTime.TotalHours);
        int m = -sTime.Minutes;
        int s = -sTime.Seconds;

        strBuff = h.ToString() + ":";

        if (m < 10)
        {
            strBuff += "0" + m + ":";
        }
        else
        {
            strBuff += m + ":";
        }

        if (s < 10)
        {
            strBuff += "0" + s;
        }
        else
        {
            strBuff += s;
        }

        m_UIinfo.m_Label_TurnTableTime.text = strBuff;
        // Reaching exactly 0:00:00 hides the turntable.
        if (h == 0 && m == 0 && s == 0)
        {
            m_UIinfo.m_Button_TurnTable.SetActive(false);
            bShowTurnTable = false;

            return;
        }

        // After the end time the components go negative and the else branch hides the button.
        if (h >= 0 && m >= 0 && s >= 0 && nCurShootTime < 6)
        {
            m_UIinfo.m_Button_TurnTable.SetActive(true);
            bShowTurnTable = true;
        }
        else
        {
            m_UIinfo.m_Button_TurnTable.SetActive(false);
            bShowTurnTable = false;
        }
    }

    /// <summary>
    /// 打开技能整备
    /// </summary>
    /// <param name="go"></param>
    public void OpenGunSkill(GameObject go)
    {
        UILinkMgr.Instance.Clear();
        Mgr.UI.Active(FrameID.FRAME_GUNSKILLMAIN, null, true, eUIPrioType.Prio_Default);
    }

    private void ShowVIPForIOS()
    {
        // During iOS review the VIP icon, background and level label are all hidden.
        bool bOpen = !InitServerConfig.bIosReview;
        //开关等级
        m_UIinfo.m_VipLevel_Avatar.gameObject.SetActive(bOpen);
        m_UIinfo.m_VipLevel_BG.gameObject.SetActive(bOpen);
        m_UIinfo.m_Label_VipLevel.gameObject.SetActive(bOpen);
    }

    public void SetChatPoint(bool bVisible)
    {
        if (!m_UIinfo)
        {
            return;
        }
        // Visibility follows the unread union chat count, hidden at zero; the bVisible argument is
        // not read.
        m_UIinfo.m_Label_unionchatPointNum.text = UnitySystemConf.SystemData.m_lArmyChatInfo.m_unReadChatMsgNum.ToString();

        m_UIinfo.m_Label_unionchatPointNum.gameObject.SetActive(!(0 == UnitySystemConf.SystemData.m_lArmyChatInfo.m_unReadChatMsgNum));
    }

    public void SetWarPointState()
    {
        RefreshActivity();
    }

    /// <summary>
    /// Shows the mail dot while attachment mail remains or the mail panel's request flag is set.
    /// </summary>
    public void SetMailPointState()
    {
        if (null != Instance().m_UIinfo)
        {
            bool active = Mgr.UI.GetPanel<UIEmailPanel>(FrameID.FRAME_SYSMAIL).StillHaveAttchmentMail() || Mgr.UI.GetPanel<UIEmailPanel>(FrameID.FRAME_SYSMAIL).ReqFlag;
            Instance().m_UIinfo.m_Sprite_MailPoint.gameObject.SetActive(active);
        }
    }

    /// <summary>
    /// Plays one random voice from the hero's ';'-separated sound list. The int Range overload
    /// excludes its upper bound, so the index stays within the list.
    /// </summary>
    public void PlayRoleMusic(int heroid)
    {
        CData_HeroShowPos_Element cfgPos = CData_HeroShowPos.GetInstance().GetValue_ByID(heroid);
        if (!cfgPos.GetError() && cfgPos.m_HeroSound.Length > 0)
        {
            string[] strSounds = cfgPos.m_HeroSound.Split(';');
            int index = Mathf.FloorToInt(UnityEngine.Random.Range(0, strSounds.Length));
            // A new voice starts only while no clip handle is held.
            if (null == roleSound)
            {
                roleSound = MusicPlayer.StartPlayMusic(StaticMethod.AdjustSoundResName(strSounds[index]), false, 1, true);
            }
        }
    }

    public void DestoryMusic()
    {
        if (null != roleSound)
        {
            MusicPlayer.DestoryMusic(roleSound);
        }
    }

    /// <summary>
    /// Runs after activation. It resets the per-activation PvP guide check and restarts the
    /// one-second tick before the base runs. It then refreshes lord info, enters the tutorial when
    /// needed, sets the union marker, starts the union timer, refreshes the activity tiles and
    /// applies guide-stage and level visibility.
    /// </summary>
    protected override void ActiveComplete()
    {
        m_bCheckedPvpHardGuid = false;
        DataHelper.SetNewTime();
        fTimeTemp = Time.time;
        
        base.ActiveComplete();

        RefreshLordInfo();

        int maxBattleNum = 0;
        CData_ParameterConfig_Element dayParaElement = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchNum");
        if (!dayParaElement.GetError())
        {
            maxBattleNum = int.Parse(dayParaElement.m_Value);
        }

        int restBattleNum = maxBattleNum - UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucBattleNum;
        bool isBattleShow = (restBattleNum > 0 || StaticMethod.BeRedUnionPvpReward()) && Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).IsInActTime();

        // City tutorial entry runs once the rookie step is 1 or more, or when a guide id is
        // pending but not active.
        if (UnitySystemConf.SystemData.m_ucRookieStep >= 1
            || (CTutorial.GetGuideId() > 0 && CTutorial.s_IsActive == false))
        {
            CTutorial.EnterCityFrameGuide();
        }


		if(UnitySystemConf.SystemData.m_UnionInfo == null)
		{
			isCanShowUnionRedPoint = false;
		}
        m_UIinfo.m_Sprite_ArmyGroupPoint.gameObject.SetActive((isCanShowUnionRedPoint || isBattleShow) && !(UnitySystemConf.SystemData.m_ucLevel < 30));
        SetWarPointState();
        Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).RefreshChatIconShow();
        ReqUnionRedData();

        RefreshActivity();

        //引导阶段不显示
        bool bGuide = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID > 1 || UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex > 10;
        if (null != m_UIinfo.m_Lead)
        {
            m_UIinfo.m_Lead.SetActive(bGuide);
        }

        if (null != m_UIinfo.m_Button_Bar)
        {
            m_UIinfo.m_Button_Bar.SetActive(bGuide);
        }
        //按钮等级开放
        if (null != m_UIinfo.m_Button_Rank)
        {
            // The rank button appears from level 10, matching the level gate in OpenRank and
            // OpenRanklist.
            m_UIinfo.m_Button_Rank.SetActive(UnitySystemConf.SystemData.m_ucLevel >= 10);
        }
    }

    /// <summary>
    /// Quietly stops when the army group function is not open. For players in a union it registers
    /// a repeating timer on frameObj with a 600 period, whose expiry callback asks the server for
    /// group tips; DeActive clears it.
    /// </summary>
    private void ReqUnionRedData()
    {
        if(!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_ArmyGroup, false))
        {
            return ;
        }

        if (UnitySystemConf.SystemData.m_UnionInfo != null)
        {
            GameTimeMgr.Instance.SetTimeBase(frameObj, OnTime, Timeover, "repeat",600f, GameTimeMgr.TimeCircle.TC_Repeat);
        }
    }

    private void OnTime(object arg)
    {
    }
    /// <summary>
    /// Each time the repeating timer expires, a group tip request is sent to the server.
    /// </summary>
    private void Timeover(object arg)
    {
        CSMsgReqGetGroupTip req = new CSMsgReqGetGroupTip();
        object[] param = { req };
        AppInvoker.CallServer((int) EGameMsgID.C2SReqGetGroupTip, param);
    }

    /// <summary>
    /// 月签到提示
    /// </summary>
    private void ShowBarTalk()
    {
        // Shows the bar tip only when diamonds reach 2600 and the tip has not been recorded for
        // this account. If the current tutorial step targets UI_CityMain, the tip waits.
        if (UnitySystemConf.SystemData.m_uiDamond >= 2600
            && !PlayerPrefs.HasKey(UnitySystemConf.SystemData.uID + JsonHashIDs.BarTip))
        {
            CData_Tutorial_Element cfgTutorial = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(CTutorial.GetGuideId(), CTutorial.GetStepId());
            if (!cfgTutorial.GetError())
            {
                if (cfgTutorial.m_args.Length > 0 && cfgTutorial.m_args[0].Equals("UI_CityMain"))
                {
                    return;
                }
                else
                {
                    SetTutorialData();
                }
            }
            else
            {
                SetTutorialData();
            }
        }

    }

    /// <summary>
    /// Marks the focus tip active and points the focus frame at the bar button. CloseBarTip relies
    /// on s_Tip to know the focus frame must be closed.
    /// </summary>
    void SetTutorialData()
    {
        //# 初始化一些数据
        CTutorialFocus.GetInstance().s_Tip = true;
        CTutorialFocus.m_target = m_UIinfo.m_Button_Bar;

        Mgr.UI.Active(FrameID.FRAME_FOCUSUI, null, true, eUIPrioType.Prio_Default);
        Mgr.UI.GetPanel<CTutorialFocus>(FrameID.FRAME_FOCUSUI).ShowGirlTalk2();
    }

    private void CloseBarTip()
    {
        if (CTutorialFocus.GetInstance().s_Tip)
        {
            CTutorialFocus.GetInstance().s_Tip = false;
            Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);
        }
    }

    /// <summary>
    /// While the rookie step is at most TutorialId2I, the main city guide starts when its id is
    /// above the current rookie step.
    /// </summary>
    public void GuideStart()
    {
        if (UnitySystemConf.SystemData.m_ucRookieStep <= (int)enumGuideBase.TutorialId2I // 1
            )
        {
            int geidId = CTutorial.GetIdByCondition(CTutorial.OnTutorCondition.TC_MainCity, 0);
            if (geidId > 0 && UnitySystemConf.SystemData.m_ucRookieStep < geidId)
            {
                CTutorial.Begin(geidId);
            }
        }

    }

    #region 左边三个按钮可点击状态策划。主城右下角红点处理
    /// <summary>
    /// Comparator for ascending level limit. List.Sort is not stable, so activities with equal
    /// limits may come out in any order.
    /// </summary>
    private int SortActiveCfgsList(CData_ActiveID_Element First, CData_ActiveID_Element Last)
    {
        if (First.m_Limitelevel > Last.m_Limitelevel)
        {
            return 1;
        }
        else if (First.m_Limitelevel == Last.m_Limitelevel)
        {
            return 0;
        }
        return -1;
    }
    /// <summary>
    /// Loads the seven activity configs once, since a non-empty list returns early. It publishes
    /// each config's level limit to the territory data and the war-entry statics, then sorts by
    /// limit and loads the level-lock format.
    /// </summary>
    void InitActiveCfgs()
    {
        if (m_lstActiveCfgs.Count > 0)
        {
            return;
        }

        List<int> lstActIds = new List<int>
        {
			(int)ActiveID.Act_DarkHurt,     //暗袭
			(int)ActiveID.Act_springhunt,   //春猎
			(int)ActiveID.Act_HeroSkill,    //困难关卡
			(int)ActiveID.Act_HunterHome,	//猎人之家
			(int)ActiveID.Act_PlunderCastle,//掠夺城池
            (int)ActiveID.Act_Vortex,       // 虚空幻境
            (int)ActiveID.Act_NoManLand,    // 无名之地
        };

        m_lstActiveCfgs.Clear();
        CData_ActiveID_Element cfgAct;
        foreach (int v in lstActIds)
        {
            cfgAct = CData_ActiveID.GetInstance().GetValue_ByActiveID(v);
            m_lstActiveCfgs.Add(cfgAct);

            if (v == (int)ActiveID.Act_PlunderCastle)
            {
                TerritoryData.GetInstance().m_nTerritoryOpenLv = cfgAct.m_Limitelevel;
            }
            else if (v == (int)ActiveID.Act_springhunt)
            {
                WarEnter.m_iSpringHuntingOpenLV = cfgAct.m_Limitelevel;
            }
            else if (v == (int)ActiveID.Act_HunterHome)
            {
                WarEnter.m_iHunterOpenLV = cfgAct.m_Limitelevel;
            }
            else if (v == (int)ActiveID.Act_DarkHurt)
            {
                WarEnter.m_iDarkHuntingOpenLV = cfgAct.m_Limitelevel;
            }
            else if (v == (int)ActiveID.Act_Vortex)
            {
                WarEnter.m_vortexLvLimit = cfgAct.m_Limitelevel;
            }
            else if (v == (int)ActiveID.Act_NoManLand)
            {
                WarEnter.m_NoManLandLvLimit = cfgAct.m_Limitelevel;
            }
        }
        m_lstActiveCfgs.Sort(SortActiveCfgsList);

        CData_AttributeName_Element cfgAtb = DataHelper.GetValue_ByIndex_AttributeName("ActEnterOpenLevel");
        m_strActEnterOpenLevelFmt = cfgAtb.m_Name;
    }

    /// <summary>
    /// 进入主城，刷新一次
    /// </summary>
    public void RefreshActivity()
    {
        InitActiveCfgs();
        //根据今日星期几，在活动列表中找出可以发狂的
        int nTodayWeekday = GameUtility.GetInstance().GetWeekDayToday();

        int nIndex = 0;
        foreach (CData_ActiveID_Element cfgAct in m_lstActiveCfgs)
        {
            int nAcitivityId = cfgAct.m_ActiveID;
            CData_ActiveID_Element cfgShowAct = cfgAct;

            GameObject obj = null;
            UI_WarChoiceUI warChoiceChoice = null;

            if (m_dicWarChoiceUIs.ContainsKey(nAcitivityId))
            {
                warChoiceChoice =  m_dicWarChoiceUIs[nAcitivityId];
                obj = m_dicWarChoiceUIs[nAcitivityId].gameObject;
            }
            else
            {
                // Pooled tile instance placed under the tile container at a horizontal offset of
                // nIndex times 160.
                obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_WarChoice);
                obj.transform.parent = m_UIinfo.m_GameObject_WarChoicePos.transform;

                float fScall = 1f;
                obj.transform.localScale = new Vector3(fScall, fScall, fScall);
                obj.transform.localPosition = new Vector3(nIndex * 160, 0, 0);

                warChoiceChoice = obj.GetComponent<UI_WarChoiceUI>();
                if (null == warChoiceChoice.m_Sprite_warbg || null == warChoiceChoice.m_Sprite_warbg_Locked
                    || null == warChoiceChoice.m_Sprite_LockedShadow)
                {
                    return;
                }

                warChoiceChoice.m_Sprite_warbg.spriteName = cfgShowAct.m_picture;
                warChoiceChoice.m_Sprite_warbg_Locked.spriteName = cfgShowAct.m_picture;
                warChoiceChoice.m_Sprite_LockedShadow.spriteName = cfgShowAct.m_picture;

                m_dicWarChoiceUIs.Add(nAcitivityId, warChoiceChoice);

                // A failure while setting the lock label is logged as a warning and the tile
                // continues to build.
                try
                {
                    string buff = "Lv " + cfgShowAct.m_Limitelevel;
                    warChoiceChoice.m_Label_LockedText.text = buff;
                }
                catch (Exception exc)
                {
                    ILog.Warn(exc.Message); //# 非必要异常
                }

                warChoiceChoice.m_Label_Title.text = cfgShowAct.m_ActiveName;
                warChoiceChoice.m_Label_TitleShadow.text = cfgShowAct.m_ActiveName;
                warChoiceChoice.m_Label_Title_Locked.text = cfgShowAct.m_ActiveName;
                warChoiceChoice.m_Label_TitleShadow_Locked.text = cfgShowAct.m_ActiveName;
            }

            // Incremented after placement, so the next new tile takes the following slot. Reused
            // tiles keep their existing positions.
            ++nIndex;
            obj.SetActive(true);

            if (null == warChoiceChoice)
            {
                continue;
            }


            #region 公共部分
            //# 显示挑战奖励
            warChoiceChoice.m_GameObject_HeveReward.SetActive(false);

            //# 显示占领时间
            warChoiceChoice.m_Label_TimeLast.gameObject.SetActive(false);

            string strLeft;    //左边倒计时
            string strLeftFmt = string.Empty;  //左边字符串（最下面）最大不会超过3位数
            int nLeftCount = 0;
            string strResetKey = string.Empty; //充值次数对应国际号
            bool bHasEliteAct = false;    //是否有精英活动图标显示

            // Below the activity's level limit the locked face shows instead of the info face.
            bool bIsLimit = UnitySystemConf.SystemData.m_ucLevel < cfgShowAct.m_Limitelevel;

            warChoiceChoice.m_ActLocked.SetActive(bIsLimit);
            warChoiceChoice.m_ActInfo.SetActive(!bIsLimit);

            switch ((ActiveID)nAcitivityId)
            {
                case ActiveID.Act_DarkHurt:
                    {
                        bool bShow = Mgr.UI.GetPanel<WarActDarkHunting>(FrameID.FRAME_WARACTDARKHUNTING).IsRedPoingtNeedShow();

                        bHasEliteAct = Mgr.UI.GetPanel<WarActDarkHunting>(FrameID.FRAME_WARACTDARKHUNTING).IsHaveEliteEctype();
                        strResetKey = "ActEnterDarkHuntingResetTime";
                        strLeftFmt = "ActEnterDarkHuntingLeftTimeText";
                        nLeftCount = Mgr.UI.GetPanel<WarActDarkHunting>(FrameID.FRAME_WARACTDARKHUNTING).GetCommonEctype();

                        warChoiceChoice.m_Sprite_EventMark.gameObject.SetActive(bShow);
                        UIEventListener.Get(warChoiceChoice.m_Button_war).onClick = OpenWarActDarkHunting;

                        //是否能双倍暗袭判断
                        CData_ActiveDouble_Element actDouble = CData_ActiveDouble.GetInstance()
                            .GetValue_ByActiveID(1);
                        bool bDoubleDarkHunting = false;
                        if (!actDouble.GetError())
                        {
                            for (int i = 0; i < actDouble.m_Week.Length; i++)
                            {
                                // Double rewards show when today's weekday appears in the config's
                                // week list and the multiple is not 1. Example: weeks [6, 7],
                                // multiple 2 and today 6 show the mark unless the tile is locked.
                                bDoubleDarkHunting |= (actDouble.m_Week[i] == nTodayWeekday &&
                                                        actDouble.m_Multiple != 1
                                        );
                            }
                        }
                        warChoiceChoice.m_GameObject_DoubleMark.SetActive(bDoubleDarkHunting && !bIsLimit);

                    }
                    break;
                case ActiveID.Act_springhunt:
                    {
                        bHasEliteAct = false;
                        strResetKey = "ActEnterSpringHuntingResetTime";
                        nLeftCount = Mgr.UI.GetPanel<SpringHunting>(FrameID.FRAME_SPRINGHUNTING).StillHaveHerotoFight();
                        strLeftFmt = "ActEnterSpringHuntingLeftTimeText";
                        UIEventListener.Get(warChoiceChoice.m_Button_war).onClick = OpenSpringHunt;

                        bool bSpringHunting = Mgr.UI.GetPanel<SpringHunting>(FrameID.FRAME_SPRINGHUNTING)
                                                  .IsNeedRedPointShow();
                        warChoiceChoice.m_Sprite_EventMark.gameObject.SetActive(bSpringHunting);

                        //是否能双倍春猎判断
                        CData_ActiveDouble_Element actDouble = CData_ActiveDouble.GetInstance()
                            .GetValue_ByActiveID(2);

                        bool bDoubleSpringHunting = false;
                        if (!actDouble.GetError())
                        {
                            for (int i = 0; i < actDouble.m_Week.Length; i++)
                            {
                                bDoubleSpringHunting |= (actDouble.m_Week[i] == nTodayWeekday &&
                                                        actDouble.m_Multiple != 1
                                        );
                            }
                        }
                        warChoiceChoice.m_GameObject_DoubleMark.SetActive(bDoubleSpringHunting && !bIsLimit);
                    }
                    break;
                case ActiveID.Act_HeroSkill:
                    {
                        warChoiceChoice.m_Sprite_EventMark.gameObject.SetActive(CanHardChallenge());
                        bHasEliteAct = false;

                        UIEventListener.Get(warChoiceChoice.m_Button_war).onClick = OpenHardChallenge;

                        //不能双倍困难关卡奖励判断（该值不唯一，充值类型有关）
                        warChoiceChoice.m_GameObject_DoubleMark.SetActive(false);
                    }


                    break;
                case ActiveID.Act_HunterHome:
                    {
                        UIEventListener.Get(warChoiceChoice.m_Button_war).onClick = OpenHuntHome;

                        //是否有新猎物标志
                        warChoiceChoice.m_Sprite_EventMark.gameObject.SetActive(false);

                        CData_EctypeHunterExp_Element cfgHunterExp = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(UnitySystemConf.SystemData.m_HunterLv);

                        // The new-prey mark shows when the hunter's refresh count is still below
                        // the number allowed at the hunter's level, and only while the tile is
                        // unlocked.
                        if (!cfgHunterExp.GetError() && UnitySystemConf.SystemData.m_HunterRefreshTime < cfgHunterExp.m_Number)
                        {
                            warChoiceChoice.m_Sprite_EventMark.gameObject.SetActive(!bIsLimit);
                        }

                        //是否能双倍猎人奖励判断
                        CData_ActiveDouble_Element actDouble = CData_ActiveDouble.GetInstance()
                            .GetValue_ByActiveID(3);

                        bool bDoubleHunterReward = false;
                        if (!actDouble.GetError())
                        {
                            for (int i = 0; i < actDouble.m_Week.Length; i++)
                            {
                                bDoubleHunterReward |= (actDouble.m_Week[i] == nTodayWeekday &&
                                                        actDouble.m_Multiple != 1
                                        );
                            }
                        }
                        warChoiceChoice.m_GameObject_DoubleMark.SetActive(bDoubleHunterReward && !bIsLimit);
                    }

                    break;
                case ActiveID.Act_PlunderCastle:
                    {
                        UIEventListener.Get(warChoiceChoice.m_Button_war).onClick = OpenTerritory;

                        // Lock state is applied again, and the info face is derived from the
                        // locked face's active state.
                        warChoiceChoice.m_ActLocked.SetActive(bIsLimit);
                        warChoiceChoice.m_ActInfo.SetActive(!warChoiceChoice.m_ActLocked.activeSelf);

                        //是否有新的城池可以挑战
                        warChoiceChoice.m_Sprite_EventMark.gameObject.SetActive(TerritoryData.GetInstance().IsNowCanExploreTerritory());
                        //可领取奖励数
                        int rewardNum = TerritoryData.GetInstance().GetTerritoryRewardNum();
                        warChoiceChoice.m_Label_HeveRewardNum.text = rewardNum.ToString();
                        warChoiceChoice.m_GameObject_HeveReward.SetActive(rewardNum > 0);
                        //不能双倍掠夺城池奖励判断
                        warChoiceChoice.m_GameObject_DoubleMark.SetActive(false);

                        warChoiceChoice.m_Label_TimeLast.gameObject.SetActive(true);
                        UILabel tag = warChoiceChoice.m_Label_TimeLast.gameObject.GetComponent<UILabel>();
                        if (tag != null)
                        {
                            //改UI显示
                            tag.enabled = rewardNum == 0;
                        }
                    }
                    break;

                case ActiveID.Act_Vortex:
                    UIEventListener.Get(warChoiceChoice.m_Button_war).onClick = OpenVortex;
                    warChoiceChoice.m_GameObject_DoubleMark.SetActive(false);
                    bool bVortexMark = CanVortex();
                    // The event mark is toggled only when it changes.
                    if (warChoiceChoice.m_Sprite_EventMark.gameObject.activeSelf != bVortexMark)
                    {
                        warChoiceChoice.m_Sprite_EventMark.gameObject.SetActive(bVortexMark);
                    }
                    break;

                case ActiveID.Act_NoManLand:
                    UIEventListener.Get(warChoiceChoice.m_Button_war).onClick = OpenNoManLand;
                    warChoiceChoice.m_GameObject_DoubleMark.SetActive(false);
                    bool bNoManLandMark = CanNoManLand();
                    if (warChoiceChoice.m_Sprite_EventMark.gameObject.activeSelf != bNoManLandMark)
                    {
                        warChoiceChoice.m_Sprite_EventMark.gameObject.SetActive(bNoManLandMark);
                    }
                    break;
                default:
                    break;
            }

            //# 显示奖励道具信息
            string strCenter = cfgShowAct.m_ActiveName;
            warChoiceChoice.m_Label_RewardItem.gameObject.SetActive(false);

            warChoiceChoice.m_EliteComming.SetActive(bHasEliteAct);

            // Reset and remaining-count labels are updated only when their attribute lookups
            // succeed; otherwise the tile keeps its previous text.
            CData_AttributeName_Element cfgAttributeName = DataHelper.GetValue_ByIndex_AttributeName(strResetKey);
            if (!cfgAttributeName.GetError())
            {
                warChoiceChoice.m_Label_ResetTime.text = cfgAttributeName.m_Name;
            }

            CData_AttributeName_Element cfgAttributeNameRes = DataHelper.GetValue_ByIndex_AttributeName(strLeftFmt);
            if (!cfgAttributeNameRes.GetError())
            {
                // The format's {0} receives nLeftCount. Example: with a format of "{0} left" and a
                // count of 3 the label reads "3 left".
                strLeft = string.Format(cfgAttributeNameRes.m_Name, nLeftCount);
                warChoiceChoice.m_Label_LeftTime.text = strLeft;
            }
            #endregion
        }
    }

    /// <summary>
    /// Once any tile exists, a guide id is treated as an activity id and resolves to that tile or
    /// to null. int.TryParse sets gid to 0 when parsing fails. The base lookup runs only before any
    /// tile is built.
    /// </summary>
    public override Component GetGuideComponent(string id, string name)
    {
        if (m_dicWarChoiceUIs.Count > 0)
        {
            int gid = 255;
            int.TryParse(id, out gid);
            if (!m_dicWarChoiceUIs.ContainsKey(gid))
            {
                return null;
            }
            var Com = m_dicWarChoiceUIs[gid];
            return Com;
        }
        return base.GetGuideComponent(id, name);
    }

    /// <summary>
    /// 是否可进行英雄挑战判断
    /// </summary>
    /// <returns></returns>
    public bool CanHardChallenge()
    {
        CData_ActiveID_Element cfgAct = CData_ActiveID.GetInstance().GetValue_ByActiveID((int)ActiveID.Act_HeroSkill);
        bool bCanHardChallenge = true;

        //# 等级不足
        if (UnitySystemConf.SystemData.m_ucLevel < cfgAct.m_Limitelevel)
        {
            bCanHardChallenge = false;
        }
        else if (SystemGlobal.m_activity.m_ucBuyResEctypeCount >= 5) //# 剩余次数不足
        {
            bCanHardChallenge = false;
        }

        return bCanHardChallenge;
    }

    /// <summary>
    /// 是否可虚空幻境判断
    /// </summary>
    /// <returns></returns>
    public bool CanVortex()
    {
        CData_ActiveID_Element cfgAct = CData_ActiveID.GetInstance().GetValue_ByActiveID((int)ActiveID.Act_Vortex);
        bool bCanVortex = false;
        if (cfgAct.m_Limitelevel <= UnitySystemConf.SystemData.m_ucLevel)
        {
            CVortex vortex = Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX);
            bCanVortex = vortex.GetCanBattleCount() > 0;
        }

        return bCanVortex;
    }

    /// <summary>
    /// 是否可进行无名之地远征判断
    /// </summary>
    /// <returns></returns>
    public bool CanNoManLand()
    {
        CData_ActiveID_Element cfgAct = CData_ActiveID.GetInstance().GetValue_ByActiveID((int)ActiveID.Act_NoManLand);
        bool bCanNoManLand = false;
        if (cfgAct.m_Limitelevel <= UnitySystemConf.SystemData.m_ucLevel)
        {
            bCanNoManLand = Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).IsCanNoManLand();
        }

        return bCanNoManLand;
    }

    //! 打开春猎界面
    public void OpenSpringHunt(GameObject go)
    {
        UILinkMgr.Instance.Clear();
        LanraTra.SAY("MainCityButton#SpringHunt");

        if (IsAcitityLimitByLevel(ActiveID.Act_springhunt))
        {
            return;
        }
        if (MisaVia.LittlePackage.CheckTipLitPatch(true) == true)
        {
            return;
        }

        DeActive();
        Mgr.UI.Active(FrameID.FRAME_SPRINGHUNTING, false, true, eUIPrioType.Prio_Default);
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken113);
    }

    /// <summary>
    /// Returns false when the player meets the activity's level. Otherwise it shows a tip built
    /// from m_strActEnterOpenLevelFmt and the activity name, then returns true. A format error is
    /// logged and still blocks entry.
    /// </summary>
    private bool IsAcitityLimitByLevel(ActiveID activeid)
    {
       CData_ActiveID_Element cfgAct = CData_ActiveID.GetInstance().GetValue_ByActiveID((int)activeid) ;
        if (UnitySystemConf.SystemData.m_ucLevel >= cfgAct.m_Limitelevel)
        {
            return false;
        }
        
        try
        {
            string msg = String.Format(m_strActEnterOpenLevelFmt, cfgAct.m_Limitelevel);
            msg = msg + " " + cfgAct.m_ActiveName;
            MessageTip.Instance().Creat(Enum_MessageTipType.AcitityLevelLimit, 0, msg);
        }
        catch (Exception e)
        {
            ILog.Warn(e.Message);
        }

        return true;
    }
    //! 打开暗袭界面
    public void OpenWarActDarkHunting(GameObject go)
    {
        UILinkMgr.Instance.Clear();
        LanraTra.SAY("MainCityButton#DarkHunt");

        if (IsAcitityLimitByLevel(ActiveID.Act_DarkHurt))
        {
            return;
        }

        if (MisaVia.LittlePackage.CheckTipLitPatch(true) == true)
        {
            return;
        }
        Mgr.UI.Active(FrameID.FRAME_WARACTDARKHUNTING, null, true, eUIPrioType.Prio_Default);
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken111);
    }

    //! 打开困难挑战界面
    public void OpenHardChallenge(GameObject go)
    {
        UILinkMgr.Instance.Clear();
        LanraTra.SAY("MainCityButton#HardChallenge");

        if (IsAcitityLimitByLevel(ActiveID.Act_HeroSkill))
        {
            return;
        }

        if (MisaVia.LittlePackage.CheckTipLitPatch(true) == true)
        {
            return;
        }

        Mgr.UI.Active(FrameID.FRAME_HARDCHALLENGEMAIN, null, true, eUIPrioType.Prio_Default);
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken110);
    }

    /// <summary>
    /// 打开猎人之家
    /// </summary>
    public void OpenHuntHome(GameObject go)
    {
        UILinkMgr.Instance.Clear();
        LanraTra.SAY("MainCityButton#HuntHome");
        if (IsAcitityLimitByLevel(ActiveID.Act_HunterHome))
        {
            return;
        }
        if (MisaVia.LittlePackage.CheckTipLitPatch(true) == true)
        {
            return;
        }

        Mgr.UI.Active(FrameID.FRAME_HUNTERHOME, (int)CHunterHome.OpenMark.FromMainCity, true, eUIPrioType.Prio_Default);
    }

    /// <summary>
    /// 打开虚空幻境 EX_FUNC
    /// </summary>
    public void OpenVortex(GameObject go)
    {
        UILinkMgr.Instance.Clear();
        LanraTra.SAY("MainCityButton#Vortex");
  
        if (IsAcitityLimitByLevel(ActiveID.Act_Vortex))
        {
            return;
        }
        if (MisaVia.LittlePackage.CheckTipLitPatch(true) == true)
        {
            return;
        }

        Mgr.UI.Active(FrameID.FRAME_VORTEX, null, true, eUIPrioType.Prio_Default);
    }

   /// <summary>
    /// 打开无名之地 EX_FUNC
  /// </summary>
    public void OpenNoManLand(GameObject go)
    {
        UILinkMgr.Instance.Clear();
        LanraTra.SAY("MainCityButton#NoManLand");

        if (IsAcitityLimitByLevel(ActiveID.Act_NoManLand))
        {
            return;
        }
        if (MisaVia.LittlePackage.CheckTipLitPatch(true) == true)
        {
            return;
        }

        Mgr.UI.Active(FrameID.FRAME_ECTYPENOMANLAND, null, true, eUIPrioType.Prio_Default);
    }
    //! 打开掠夺城池界面
    public void OpenTerritory(GameObject go)
    {
        UILinkMgr.Instance.Clear();
        LanraTra.SAY("MainCityButton#Territory");

        if (IsAcitityLimitByLevel(ActiveID.Act_PlunderCastle))
        {
            return;
        }

        TerritoryData.GetInstance().ReqForTerritoryInfo();

        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken112);
    }
    #endregion

    //! UGUI
    public override void SetScreenAdapt()
    {
        if (null == m_UIinfo)
        {
            return;
        }


        ScreenAdapt st = GUIRoot.Instance.GetScreenAdapt();

        if (bInitScreenAdapt)
        {
            Game.ResourceManager.Instance.FilterGameObject(common_ui_shouchong_shanguang);
            Game.ResourceManager.Instance.FilterGameObject(common_ui_shouchong1);
            Game.ResourceManager.Instance.FilterGameObject(common_ui_shouchong2);
        }

        if (!st.m_bUseFullScreen && st.m_bUseCameraFov) //# 判断是否用于调整屏幕
        {
            return;
        }

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_AvatarVec3 = m_UIinfo.m_Avatar.transform.localPosition;
            m_ActivityposVec3 = m_UIinfo.m_Activitypos.transform.localPosition;
            m_ButtonallposVec3 = m_UIinfo.m_Buttonallpos.transform.localPosition;
            m_ConsumePosVec3 = m_UIinfo.m_ConsumePos.transform.localPosition;
            m_Button_chatintoVec3 = m_UIinfo.m_Button_chatinto.transform.localPosition;
            m_Background_blackbgVec3 = m_UIinfo.m_Background_blackbg.transform.localPosition;
            m_Sprite_BlackEdgVec3 = m_UIinfo.m_Sprite_BlackEdg.transform.localPosition;
            m_Button_FestivalActivityVec3 = m_UIinfo.m_Button_FestivalActivity.transform.localPosition;
        }

        //# ---------------- 调替位置开始 -------------------
        float x = (float)m_AvatarVec3.x + st.m_fAdaptDeltaX;
        float y = (float)m_AvatarVec3.y + st.m_fAdaptDeltaY;
        float z = (float)m_AvatarVec3.z;
        m_UIinfo.m_Avatar.transform.localPosition = new Vector3(x, y, z);

        x = m_ActivityposVec3.x;
        y = m_ActivityposVec3.y + st.m_fAdaptDeltaY;
        z = m_ActivityposVec3.z;
        m_UIinfo.m_Activitypos.transform.localPosition = new Vector3(x, y, z);

        x = m_ButtonallposVec3.x + st.m_fAdaptDeltaX;
        y = m_ButtonallposVec3.y - st.m_fAdaptDeltaY;
        z = m_ButtonallposVec3.z;
        m_UIinfo.m_Buttonallpos.transform.localPosition = new Vector3(x, y, z);

        x = m_Button_FestivalActivityVec3.x + st.m_fAdaptDeltaX;
        y = m_Button_FestivalActivityVec3.y - st.m_fAdaptDeltaY;
        z = m_Button_FestivalActivityVec3.z;
        m_UIinfo.m_Button_FestivalActivity.transform.localPosition = new Vector3(x, y, z);

        x = m_UIinfo.m_ConsumePos.transform.localPosition.x - st.m_fAdaptDeltaX;
        y = m_UIinfo.m_ConsumePos.transform.localPosition.y -  st.m_fAdaptDeltaY;
        z = m_UIinfo.m_ConsumePos.transform.localPosition.z;
        x = m_ConsumePosVec3.x - st.m_fAdaptDeltaX;
        y = m_ConsumePosVec3.y -  st.m_fAdaptDeltaY;
        z = m_ConsumePosVec3.z;
        m_UIinfo.m_ConsumePos.transform.localPosition = new Vector3(x, y, z);

        x = m_Button_chatintoVec3.x + st.m_fAdaptDeltaX;
        y = m_Button_chatintoVec3.y;
        z = m_Button_chatintoVec3.z;
        m_UIinfo.m_Button_chatinto.transform.localPosition = new Vector3(x, y, z);

        x = m_Background_blackbgVec3.x;
        y = m_Background_blackbgVec3.y - st.m_fAdaptDeltaY;
        z = m_Background_blackbgVec3.z;
        m_UIinfo.m_Background_blackbg.transform.localPosition = new Vector3(x, y, z);

        x = m_Sprite_BlackEdgVec3.x;
        y = m_Sprite_BlackEdgVec3.y + st.m_fAdaptDeltaY;
        z = m_Sprite_BlackEdgVec3.z;
        m_UIinfo.m_Sprite_BlackEdg.transform.localPosition = new Vector3(x, y, z);

        //# ---------------- 调替位置结束 -------------------
    }
}
