/*
 * Drives the main city screen. It binds the city buttons, keeps the player header, red-point
 * badges, countdown labels and activity-entry tiles up to date, and opens other frames when the
 * player clicks. InitView wires the click handlers and loads config once. RefreshView and
 * ActiveComplete recompute visible state when the screen is shown. Update ticks roughly once a
 * second to drive the countdowns. PopOutStep chains the daily pop-up windows one index at a time.
 * Most state comes from the shared UnitySystemConf.SystemData and from sibling panels fetched
 * through Mgr.UI.GetPanel, and all widget access goes through the lazily resolved m_UIinfo.
 */
using UnityEngine;
using System.Collections.Generic;
using Game;

internal class UI_CityMainLogic : UIBasePanel
{
    /// <summary>
    /// Singleton slot. The constructor also writes it, so the last constructed instance is the one
    /// Instance() returns.
    /// </summary>
    static UI_CityMainLogic _script;
    public bool m_bOpenFromLead = false;

    /// <summary>
    /// Unscaled countdown in seconds. CreatEffect(9) sets it to 0.5, and Update subtracts deltaTime
    /// / timeScale while it is above zero.
    /// </summary>
    float mAnimationWaitTime = 0f;

	public GameObject m_ui;

    /// <summary>
    /// The day-task effect instance. CreateTaskEffect refuses to make a second one while this is
    /// non-null, and DestroyTaskEffect clears it when the panel deactivates.
    /// </summary>
    GameObject m_TaskEffect = null;

    /// <summary>
    /// End time of the shoot/turntable offer. RefreshView sets it from CTools.GetTimeCreate(2), and
    /// CalTime1s counts down to it.
    /// </summary>
    System.DateTime dt_End;
    /// <summary>
    /// Number of shoots already used, read from PlayerPrefs in RefreshView. Six or more hides the
    /// turntable button, and the value plus one selects the next CData_EctypeShoot row in
    /// PopShootPush.
    /// </summary>
    public int nCurShootTime;
    /// <summary>
    /// Set only by CalTime1s while the turntable countdown is running. PopShootPush will not show
    /// the push window unless it is true.
    /// </summary>
    bool bShowTurnTable = false;
    /// <summary>
    /// Time.time of the last once-per-second tick in Update. ActiveComplete resets it so the first
    /// tick comes about a second after activation.
    /// </summary>
    float fTimeTemp = 0f;
    GameObject roleSound = null;
    /// <summary>
    /// False until SetScreenAdapt has captured the original local positions below. Later calls
    /// offset from those captured values, so repeated adapts do not accumulate.
    /// </summary>
    bool bInitScreenAdapt = false;
    /// <summary>
    /// Original local positions of the widgets moved by SetScreenAdapt, captured once and used as
    /// the base for every later offset.
    /// </summary>
    Vector3 m_AvatarVec3;
    Vector3 m_ActivityposVec3;
    Vector3 m_ButtonallposVec3;
    Vector3 m_ConsumePosVec3;
    Vector3 m_Button_chatintoVec3;
    Vector3 m_Background_blackbgVec3;
    Vector3 m_Sprite_BlackEdgVec3;
    Vector3 m_Button_FestivalActivityVec3;

    /// <summary>
    /// Starts an async load of a UI effect prefab for the given slot. The matching EffectCallBack
    /// instantiates it when the load finishes. InitView calls this for IDs 1 to 12, but only 3, 5,
    /// 7, 9, 11 and 12 do anything. ID 9 loads nothing and just starts the 0.5 s wait timer.
    /// </summary>
    private void CreatEffect(int ID)
    {
        switch (ID)
        {
            case 3:
                (ResourceManager.Instance as ResourceManager).AddTaskLoad("common_ui_shouchong", EffectCallBack3);
                break;
            case 5:
                (ResourceManager.Instance as ResourceManager).AddTaskLoad("common_ui_vip", EffectCallBack5);
                break;
            case 7:
                (ResourceManager.Instance as ResourceManager).AddTaskLoad("common_ui_shouchong_shanguang", EffectCallBack7);
                break;
            case 9:
                mAnimationWaitTime = 0.5f;
                break;
            case 11:
                (ResourceManager.Instance as ResourceManager).AddTaskLoad("common_ui_shouchong", EffectCallBack11);
                break;
            case 12:
                (ResourceManager.Instance as ResourceManager).AddTaskLoad("common_ui_valuepackage", EffectCallBack12);
                break;
        }
    }

    /// <summary>
    /// Re-colours the player name label by the main hero's quality. Quality falls back to 0 when
    /// hero data or the main hero entry is missing. The closing "[-]" ends the colour tag that
    /// StaticMethod.QualityColor opens.
    /// </summary>
    public void RefreshAvatName()
    {
        if (Instance().m_UIinfo != null)
        {
            int quality = 0;
            if(UnitySystemConf.SystemData.m_heroInfos != null && UnitySystemConf.SystemData.m_heroInfos.ContainsKey(Data_HeroProperty.MainHeroID))
            {
                quality = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroQuality;
            }
            string strColor = StaticMethod.QualityColor(quality);
            m_UIinfo.m_Label_AvatarName.text = strColor + UnitySystemConf.SystemData.m_strName + "[-]";
        }
    }

    /// <summary>
    /// Load callback for slot 3. It instantiates the first-recharge effect under its anchor, resets
    /// local position and scale, then orders it to render behind the first-recharge background. A
    /// null asset means the load failed, so nothing is created.
    /// </summary>
    void EffectCallBack3(Object obj)
    {
        if (obj == null)
        {
            return;
        }

        common_ui_shouchong1 = Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        common_ui_shouchong1.transform.parent = this.m_UIinfo.m_FirstRechargeEffPos.transform;
        common_ui_shouchong1.transform.localPosition = Vector3.zero;
        common_ui_shouchong1.transform.localScale = Vector3.one;
        if (m_UIinfo && m_UIinfo.m_Background_FirstRecharge)
        {
            ChangeRenderQueue.SetGoBehindTarget(common_ui_shouchong1, m_UIinfo.m_Background_FirstRecharge);
        }
    }
    /// <summary>
    /// Load callback for slot 5. It places the VIP effect under its anchor and, when the VIP level
    /// background exists, makes it render in front of it. The instance is not kept in a field.
    /// </summary>
    void EffectCallBack5(Object obj)
    {
        if (obj == null)
        {
            return;
        }

        GameObject InterObj = Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        InterObj.transform.parent = this.m_UIinfo.m_VipEffPos.transform;
        InterObj.transform.localPosition = Vector3.zero;
        InterObj.transform.localScale = Vector3.one;

        if (m_UIinfo.m_VipLevel_BG)
        {
            ChangeRenderQueue.SetGoBeforeTarget(InterObj, m_UIinfo.m_VipLevel_BG);
        }
    }

    /// <summary>
    /// Effect instances kept in fields so SetScreenAdapt can pass them to
    /// ResourceManager.FilterGameObject on later adapts.
    /// </summary>
    GameObject common_ui_shouchong_shanguang;
    GameObject common_ui_shouchong1;
    GameObject common_ui_shouchong2;
    GameObject common_ui_valuepackage;

    /// <summary>
    /// Load callback for slot 7. It places the first-recharge flash effect under the second anchor,
    /// in front of the first-recharge background.
    /// </summary>
    void EffectCallBack7(Object obj)
    {
        if (obj == null)
        {
            return;
        }

        common_ui_shouchong_shanguang = Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        common_ui_shouchong_shanguang.transform.parent = this.m_UIinfo.m_FirstRechargeEffPos2.transform;
        common_ui_shouchong_shanguang.transform.localPosition = Vector3.zero;
        common_ui_shouchong_shanguang.transform.localScale = Vector3.one;

        if (m_UIinfo.m_Background_FirstRecharge)
        {
            ChangeRenderQueue.SetGoBeforeTarget(common_ui_shouchong_shanguang, m_UIinfo.m_Background_FirstRecharge);
        }
    }

    /// <summary>
    /// Same pattern for the new-server effect, except the local scale is set to 400 on every axis
    /// instead of one.
    /// </summary>
    void EffectCallBack10(Object obj)
    {
        if (obj == null)
        {
            return;
        }
        GameObject InterObj = Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        InterObj.transform.parent = this.m_UIinfo.m_NewSeverEffPos.transform;
        InterObj.transform.localPosition = Vector3.zero;
        InterObj.transform.localScale = new Vector3(400, 400, 400);

        if (m_UIinfo.m_Background_NewSever)
        {
            ChangeRenderQueue.SetGoBeforeTarget(InterObj, m_UIinfo.m_Background_NewSever);
        }
    }

    /// <summary>
    /// Load callback for slot 11. It reuses the first-recharge effect asset under the new-server
    /// anchor and orders it behind the new-server background.
    /// </summary>
    void EffectCallBack11(Object obj)
    {
        if (obj == null)
        {
            return;
        }

        common_ui_shouchong2 = Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        common_ui_shouchong2.transform.parent = this.m_UIinfo.m_NewSeverEffPos2.transform;
        common_ui_shouchong2.transform.localPosition = Vector3.zero;
        common_ui_shouchong2.transform.localScale = Vector3.one;

        if (m_UIinfo.m_Background_NewSever)
        {
            ChangeRenderQueue.SetGoBehindTarget(common_ui_shouchong2, m_UIinfo.m_Background_NewSever);
        }
    }

    /// <summary>
    /// Load callback for slot 12. It places the value-package effect under the recharge-pack anchor
    /// and orders it relative to that anchor.
    /// </summary>
    void EffectCallBack12(Object obj)
    {
        if (obj == null)
        {
            return;
        }

        common_ui_valuepackage = Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        common_ui_valuepackage.transform.parent = this.m_UIinfo.m_Background_RechargePackEffPos.transform;
        common_ui_valuepackage.transform.localPosition = Vector3.zero;
        common_ui_valuepackage.transform.localScale = Vector3.one;

		if (m_UIinfo.m_Background_NewSever)
		{
			ChangeRenderQueue.SetGoBeforeTarget(common_ui_valuepackage, m_UIinfo.m_Background_RechargePackEffPos);
		}
    }

    /// <summary>
    /// Registers this instance as the singleton. bHistory is set to false on this panel.
    /// </summary>
    public UI_CityMainLogic(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        _script = this;
        bHistory = false;
    }

    /// <summary>
    /// Lazily creates the main city panel with its fixed frame ID, prefab and default priority if
    /// no instance exists yet.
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
    /// Resolves the view component on first access by casting m_UIScriptComponent, then caches it.
    /// It returns null until that component exists, which is why many methods guard on m_UIinfo
    /// before touching widgets.
    /// </summary>
    public UI_CityMainUI m_UIinfo
    {
        get
        {
            if(null == _UIScript)
            {
                Component comScript = m_UIScriptComponent;
                if(null != comScript)
                {
                    _UIScript = comScript as UI_CityMainUI;
                }
            }
            return _UIScript;
        }

    }
    UI_CityMainUI _UIScript = null;

    /// <summary>
    /// One-time view setup. It seeds the hero-pack red point to on, shows the 2D camera, starts
    /// every effect load, binds all button handlers, resets badges and layout, builds the activity
    /// tiles, and pushes union day-match config to the CUnionPVP panel.
    /// </summary>
    protected override void InitView()
    {
        m_bRechargeHeroPackRed = true;
        GameAllEx.isStartFight = false;
        Mgr.UI.Root.ui_2D_Camera.SetActive(true);
        m_ui = FrameObj;

        // Loops i = 0..11, so CreatEffect receives 1..12.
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
        UIEventListener.Get(m_UIinfo.m_Button_AvatarMain).onClick = OpenPlayerHead;
        UIEventListener.Get(m_UIinfo.m_FirstRecharge).onClick = OpenFirstRecharge;
        UIEventListener.Get(m_UIinfo.m_Lead).onClick = OpenLead;
        UIEventListener.Get(m_UIinfo.m_Button_NewSever).onClick = OpenNewSever;
        UIEventListener.Get(m_UIinfo.m_HardChallenge).onClick = OpenHardChallenge;
        UIEventListener.Get(m_UIinfo.m_Button_MainCity).bPlayBtnMusic = false;
        UIEventListener.Get(m_UIinfo.m_Button_MainCity).onClick = MainCity;
        UIEventListener.Get(m_UIinfo.m_Button_MainCityAcitivity).onClick = MainCityAcitivity;
        UIEventListener.Get(m_UIinfo.m_Button_Bar).onClick = OpenBar;
        UIEventListener.Get(m_UIinfo.m_Button_ArmyGroup).onClick = OpenArmayGroup;
        UIEventListener.Get(m_UIinfo.m_VipLevel_Avatar.gameObject).onClick = OpenVipPrivilege;
        UIEventListener.Get(m_UIinfo.m_Button_TurnTable).onClick = OpenTurnTable;
        UIEventListener.Get(m_UIinfo.m_Button_Rank).onClick = OpenRank;
        UIEventListener.Get(m_UIinfo.m_ActShopID3).onClick = OpenActShop;
        UIEventListener.Get(m_UIinfo.m_ActShopID4).onClick = OpenActShop;
        UIEventListener.Get(m_UIinfo.m_ActShopID5).onClick = OpenActShop;
        UIEventListener.Get(m_UIinfo.m_Button_FestivalActivity).onClick = OpenFestivalActivity;
        UIEventListener.Get(m_UIinfo.m_Button_NewServerActivity).onClick = OpenNewServerActivity;
        UIEventListener.Get(m_UIinfo.m_Button_RechargeGift).onClick = OpenRechargeGift;
        UIEventListener.Get(m_UIinfo.m_Button_LevelGift).onClick = OpenRechargeLvGift;
        UIEventListener.Get(m_UIinfo.m_Button_MonthCard).onClick = OpenMonthCard;
        UIEventListener.Get(m_UIinfo.m_Button_RechargePack).onClick = OnBtnRechargePack;
        UIEventListener.Get(m_UIinfo.m_Button_RechargheroPack).onClick = OnBtnRechargheroePack;
        UIEventListener.Get(m_UIinfo.m_Button_Activity).onClick = OpenActivity;

        m_bOpenFromLead = false;
        m_UIinfo.m_Sprite_TaskPoint.gameObject.SetActive(false);
        SetPointVisible(false);
        SetHotHeroPointVisible(false);
        SetScreenAdapt();
        SetChatPoint(false);
        ShowVIPForIOS();
        RefreshActivity();

        // The welcome music plays once per account. The PlayerPrefs key is the user ID joined with
        // JsonHashIDs.WelcomeSound, and only players above level 1 trigger it. The stored value is
        // the account's creation day number.
        string welcomeKey = string.Concat(UnitySystemConf.SystemData.uID, JsonHashIDs.WelcomeSound);
        if (!PlayerPrefs.HasKey(welcomeKey) && UnitySystemConf.SystemData.m_ucLevel > 1)
        {
            PlayerPrefs.SetInt(welcomeKey, UnitySystemConf.SystemData.m_iCreateDayNum);
            MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_ENTERCITY_LEVEL1);
        }

        // Union day-match start and end are handed to CUnionPVP as parsed integers. int.Parse
        // throws if a config value is not numeric.
        CData_ParameterConfig_Element tParam = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchStartTime");
        if (!tParam.GetError())
        {
            Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).SetActStarTime(int.Parse(tParam.m_Value));
        }
        tParam = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchEndTime");
        if (!tParam.GetError())
        {
            Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).SetActEndTime(int.Parse(tParam.m_Value));
        }
        // The day-match weekdays are stored as a ';'-separated list, e.g. "1;3;5" becomes [1, 3,
        // 5] before being passed to CUnionPVP.
        tParam = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchStartDate");
        if (!tParam.GetError())
        {
            List<int> lstWeekDays = new List<int>();
            string[] arrDays = tParam.m_Value.Split(';');
            for (int i = 0; i < arrDays.Length; i++)
            {
                lstWeekDays.Add(int.Parse(arrDays[i]));
            }
            Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).SetActWeekTime(lstWeekDays);
        }

        // Caches the localized "Day" word that CalTime1sEx uses in shop countdowns longer than a
        // day.
        CData_AttributeName_Element tDayName = DataHelper.GetValue_ByIndex_AttributeName("Day");
        if (!tDayName.GetError())
        {
            strDay = tDayName.m_Name;
        }
    }

    /// <summary>
    /// Opens the exchange shop for whichever activity shop RefActShop last recorded, and asks that
    /// panel to request its info.
    /// </summary>
    private void OpenActShop(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_BUSEXCHANGESHOP, m_CurActShopID);
		Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).SendGetActShopInfo(m_CurActShopID);
    }
    int m_CurActShopID = 0;
    /// <summary>
    /// Rebuilds the activity-shop entry. All three shop buttons are hidden first, then each listed
    /// shop with a config row is shown or hidden by CTools.IsActShopOpen. Shop IDs of 100 and above
    /// are skipped. The name label and m_CurActShopID are overwritten on every qualifying entry, so
    /// the last one in the list wins. Only types 3, 4 and 5 have buttons.
    /// </summary>
    public void RefActShop()
    {
        if (m_UIinfo == null)
            return;
        m_UIinfo.m_ActShopID3.SetActive(false);
        m_UIinfo.m_ActShopID4.SetActive(false);
        m_UIinfo.m_ActShopID5.SetActive(false);
        for (int i = 0; i < UnitySystemConf.SystemData.m_ActShopListInfo.Count; i++)
        {
            int nShopType = UnitySystemConf.SystemData.m_ActShopListInfo[i].m_ucShopID;
            CData_ShopActiveOpenTime_Element element = CData_ShopActiveOpenTime.GetInstance().GetValue_ByShopType(nShopType);

            if (element.GetError() == false)
            {
                if (UnitySystemConf.SystemData.m_ActShopListInfo[i].m_ucShopID >= 100)
                {
                	continue;
                }
                m_UIinfo.m_Label_ActShopName.text = element.m_ShopName;
                bool bActive = CTools.Instance().IsActShopOpen(nShopType);
                m_CurActShopID = nShopType;
                switch (nShopType)
                {
                    case 3:
                        m_UIinfo.m_ActShopID3.SetActive(bActive);
                        break;
                    case 4:
                        m_UIinfo.m_ActShopID4.SetActive(bActive);
                        break;
                    case 5:
                        m_UIinfo.m_ActShopID5.SetActive(bActive);
                        break;
                }
            }
            
        }
    }

    //玩家数据信息
    public override void RefreshView()
    {
        // Full refresh of the visible screen. The order matters: nCurShootTime is read before
        // CalTime1s, which uses it, and RefActShop runs before CalTime1sEx, which reads
        // m_CurActShopID.
        ShowShootTip(false);

		// Recharge-gift totals are recomputed first so later badge checks see current numbers.
		Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).InitRechargeTimes();
        Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).SetAllRechargeTimes();

        ShowUserInfo();

        ShowRecharpeBtn();
        
        //点击按钮获取奖励显示红点
        ShowCanGetReward();
        // The activity area is hidden while InitServerConfig.bIosReview is set.
        m_UIinfo.m_Activitypos.SetActive(!InitServerConfig.bIosReview);

        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
        //判断是否显示“开服任务”按钮
        m_UIinfo.m_Button_NewSever.SetActive(UnitySystemConf.SystemData.m_iCreateDayNum <= 30);

        
        // Each Refresh call below updates one badge or effect. RefreshCityRed comes after the lead
        // and hero-list refreshes because it reads their sprite states.
        RefreshRedHeroList();
        RefreshRedLead();
        RefreshGunRedPoint();
        RefreshTaskEffect();
      
        RefreshRedSummon();
        RefreshCityRed();
        RefreshHallFrameRed();
        RefreshShopRed();
        SetMailPointState();
        ShowTerritoryInfo();

        ShowFestivalActivity();

        nCurShootTime = 0;
        // Shoot count key is JsonHashIDs.HasShootNum followed by the user ID. A missing key leaves
        // the count at 0.
        string key = JsonHashIDs.HasShootNum;
        key += UnitySystemConf.SystemData.uID;
        if (PlayerPrefs.HasKey(key))
        {
            nCurShootTime = PlayerPrefs.GetInt(key);
        }

        dt_End = CTools.Instance().GetTimeCreate(2);
        CalTime1s();

        RefActShop();

        CalTime1sEx();
        RefRechargeHeroPackRed();
        RefActiveAch();

        // 返回运动会首页需要刷新数据
        if(Mgr.UI.GetPanel<UI_Activity_Dlg>(FrameID.UI_Activity).m_UIInfo == null)
        {
            Mgr.UI.Active(FrameID.UI_Activity);
            Mgr.UI.DeActive(FrameID.UI_Activity);
        }
        Mgr.UI.GetPanel<UI_Activity_Dlg>(FrameID.UI_Activity).LoadRankUI();
        Mgr.UI.GetPanel<UI_Activity_Dlg>(FrameID.UI_Activity).GetEndTime();
        Mgr.UI.GetPanel<UI_RechargeHeroPack_Dlg>(FrameID.UI_RechargeHeroPack).CalEndTime(CTools.Instance().GetResetHour());
    }
    /// <summary>
    /// Whether the hero-pack button shows its red point. InitView sets it true, and clicking the
    /// button clears it.
    /// </summary>
    public bool m_bRechargeHeroPackRed = false;
    void RefRechargeHeroPackRed()
    {
        m_UIinfo.m_Sprite_RechargeHeroPackPoint.gameObject.SetActive(m_bRechargeHeroPackRed);
    }

    /// <summary>
    /// Shows the activity red point exactly when the activity dialog reports a completed
    /// achievement. It does nothing before the view is resolved.
    /// </summary>
    void RefActiveAch()
    {
        if (m_UIinfo == null)
        {
            return;
        }

        if (Mgr.UI.GetPanel<UI_Activity_Dlg>(FrameID.UI_Activity).IsHasAchieveComplete())
        {
            m_UIinfo.m_Sprite_ActivityPoint.gameObject.SetActive(true);
        }
        else
        {
            m_UIinfo.m_Sprite_ActivityPoint.gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// nFlag -> 0:表示 该弹窗当天弹出过了，不需要再弹出;  1:表示可以弹出
	/// </summary>
	public void RestPopOutFlag(int nIndex, int nFlag)
	{
		// Stores "<server day of month>;<flag>" under "PopIndex<n>". For example, index 1 on the
		// 15th with flag 1 writes "PopIndex1" = "15;1".
		string key = "PopIndex" + nIndex;

		//是否存在当天的日期数据
		System.DateTime tTime = CTools.Instance().GetServerTm();
		string strValue = tTime.Day + ";" + nFlag;
		
		PlayerPrefs.SetString(key, strValue);
	}

	/// <summary>
	/// Decides whether pop-up n may show today and rewrites its record. No record, or a record from
	/// another day of the month, yields true and stores flag 1. The same day returns the stored
	/// flag and stores it again. For example, "14;0" read on the 14th returns false, and read on
	/// the 15th returns true and becomes "15;1".
	/// </summary>
	public bool GetPopOutFlag(int nIndex)
	{
		bool bFlag = true;
		string key = "PopIndex" + nIndex;

		//首先判断格式是否满足
		string strValue = PlayerPrefs.GetString(key);

		if (!string.IsNullOrEmpty(strValue))
		{
			int nDay = 0;
			string[] strValueArr = strValue.Split(';');

			// Values without a ';' separator leave the default true and write nothing back.
			if (strValueArr.Length > 1)
			{
				nDay = int.Parse(strValueArr[0]);

				//是否存在当天的日期数据
				System.DateTime tTime = CTools.Instance().GetServerTm();

				if (tTime.Day != nDay)
				{
					bFlag = true;
					RestPopOutFlag(nIndex, 1);
				}
				else
				{
					bFlag = (int.Parse(strValueArr[1]) == 1);
					RestPopOutFlag(nIndex, (bFlag == true ? 1 : 0));
				}
			}
		}
		else
		{
			RestPopOutFlag(nIndex, 1);
		}

		return bFlag;
	}

	/// <summary>
	/// Walks the daily pop-ups in index order, calling itself with nIndex + 1 after each step that
	/// opens nothing. The chain stops when a step opens a window, when the index passes 4, or while
	/// the tutorial focus frame is active. iOS review skips everything.
	/// </summary>
	public void PopOutStep(int nIndex)
	{
		if (InitServerConfig.bIosReview)
		{
			return;
		}

		//首先判断弹出界面有没有标志
		bool bPopOut = GetPopOutFlag(nIndex);

		// The day-interval result is not stored or read by this method.
		CTools.Instance().GetDayInterval(UnitySystemConf.SystemData.m_uiCreateTime, CTools.Instance().GetSeverTime(), 18000);

        if (nIndex > 4 || Mgr.UI.GetPanel<CTutorialFocus>(FrameID.FRAME_FOCUSUI).actived)
        {
            // 弹出结束
            return;
        }

		switch (nIndex)
		{
            //领取奖励（月签到活动）
            case 0:
		        // Step 0, monthly sign-in. The session flag is set before checking, so later
		        // passes skip this step even if nothing opened. The sign-in window opens only when
		        // today's pop-up flag allows it and the player has not signed.
		        if (!UnitySystemConf.SystemData.m_bHasGetMonthReward)
		        {
					UnitySystemConf.SystemData.m_bHasGetMonthReward = true;
					
					if (bPopOut == true && SystemGlobal.m_activity.m_ucIsSign == 0)
		            {
						OpenMonthSignin(null);
						return;
		            }
		        }
		        break;

            //充值弹窗
            case 1:
		        // Step 1, recharge pack. It runs while the first-recharge prompt has not been
		        // shown or the lose flag is set. It opens only when NearRechargePackTime returns a
		        // non-empty text, and only then are both flags cleared.
		        if (!UnitySystemConf.SystemData.m_bHasGetRechargeFirst || UnitySystemConf.SystemData.m_bLoseFlag)
		        {
					if (!string.IsNullOrEmpty(StaticMethod.NearRechargePackTime()))
					{
						UnitySystemConf.SystemData.m_bHasGetRechargeFirst = true;
						UnitySystemConf.SystemData.m_bLoseFlag = false;

						Mgr.UI.Active(FrameID.UI_RechargePack);
						return;
					}
		        }
		        break;



			// Step 3, the seven-day event for accounts 30 days old or newer. Step 2 has no case
			// and falls through to the next index. The event opens on the day index returned by
			// RefRedPointShowDay, and a negative result means there is nothing to show.
			case 3:
				//新服活动弹窗
				if (UnitySystemConf.SystemData.m_iCreateDayNum <= 30 && !UnitySystemConf.SystemData.m_bPop7DayAct)
		        {
					UnitySystemConf.SystemData.m_bPop7DayAct = true;
		
					//新手六天乐/热血第七天
		            if (bPopOut == true)
		            {
						int nOpenIndex = Mgr.UI.GetPanel<CSevenDayAct>(FrameID.FRAME_SEVENDAYACT).RefRedPointShowDay(UnitySystemConf.SystemData.m_iCreateDayNum);
                        
						if (nOpenIndex >= 0)
						{
		                   Mgr.UI.Active(FrameID.FRAME_SEVENDAYACT, nOpenIndex );
		                   return;
						}
		            }
				}
		        break;
			
			// Step 4 tries the shoot push. Afterwards the index becomes 5, and the recursion ends
			// at the bound check.
			case 4:
				//爆表活动情况下需要优先处理
				PopShootPush();
		        break;
		}

		nIndex += 1;

		PopOutStep(nIndex);

	}

    /// <summary>
    /// Returns true when the next shoot (nCurShootTime + 1) has a config row, the player meets its
    /// diamond and VIP requirements, and the turntable countdown is live. The push window and tip
    /// open only when UISceneLoading.bSceneChange is true, so the result can be true without
    /// anything being shown.
    /// </summary>
    public bool PopShootPush()
    {
		bool bShow = false;
        bool bPush = false;

        CData_EctypeShoot_Element element = CData_EctypeShoot.GetInstance().GetValue_ByNumber(nCurShootTime + 1);
        if (element.GetError() == false)
        {
            if (UnitySystemConf.SystemData.m_uiDamond >= element.m_NeedDiamond && UnitySystemConf.SystemData.m_ucVipLv >= element.m_VipLv)
            {
                bPush = true;
            }
        }

        if (bShowTurnTable)
        {
            if (bPush)
            {
                bShow = true;

                if (UISceneLoading.Instance.bSceneChange == true)
                {
                    Mgr.UI.Active(FrameID.UI_ShotTurntable_Push);

                    ShowShootTip(true);
                }
            }
        }

		return bShow;
    }

    public void ShowShootTip(bool bShow)
    {
        if (m_UIinfo)
        {
            m_UIinfo.m_GameObject_TurnTablePushPop.SetActive(bShow);
        }
    }

    public void RefreshHallFrameRed()
    {
    }
   
    /// <summary>
    /// Red-point state for these lives in OpenRoleFrame, and this only forwards the refresh.
    /// </summary>
    public void RefreshGunRedPoint()
    {
        Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME).RefreshRed_Gun();
    }

  
    public void RefreshRedHeroList()
    {
        //红点显示
        m_UIinfo.m_Sprite_HeroListPoint.enabled = StaticMethod.BeRedHeroList();
    }


    public void RefreshRedLead()
    {
        m_UIinfo.m_Sprite_LeadPoint.enabled = StaticMethod.BeRedMainHero();
    }
    
    /// <summary>
    /// Requests the day-task effect only when a day task exists. CreateTaskEffect guards against
    /// duplicates, so repeated refreshes do not stack effects.
    /// </summary>
    public void RefreshTaskEffect()
    {
        bool bShow = StaticMethod.IsHasDayTask();
		if (bShow)
        {
            (ResourceManager.Instance as ResourceManager).AddTaskLoad(MapEctypeMenu.m_HaveDayTaskEffectName, CreateTaskEffect);
        }
    }

    public void RefreshShopRed()
    {
		m_UIinfo.m_Sprite_ShopGroupPoint.gameObject.SetActive(StaticMethod.IsShopRed());
    }

    public void RefreshRedSummon()
    {
        Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME).RefreshRed_Summon();
    }

    /// <summary>
    /// Skips a null asset, a hidden task button, or an existing effect. Otherwise it parents the
    /// effect under the task button and renders it in front of the task background.
    /// </summary>
    void CreateTaskEffect(Object obj)
    {
        if (!obj || !m_UIinfo.m_Task.activeSelf || m_TaskEffect != null)
        {
            return;
        }

        m_TaskEffect = Object.Instantiate(obj) as GameObject;
        m_TaskEffect.transform.parent = m_UIinfo.m_Task.transform;
        m_TaskEffect.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(m_TaskEffect, m_UIinfo.m_Background_Task);
    }

    void DestroyTaskEffect()
    {
        if (m_TaskEffect)
        {
            GameObject.Destroy(m_TaskEffect);
            m_TaskEffect = null;
        }
    }

    /// <summary>
    /// Besides base deactivation, drops the task effect, closes any bar tip focus, and clears
    /// repeat timers in GameTimeMgr, which includes the union tip poll started in ReqUnionRedData.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        DestroyTaskEffect();
        CloseBarTip();
        GameTimeMgr.Instance.ClearRepeatTime();
    }

    //主城活动按钮
    public void MainCityAcitivity(GameObject go)
    {
        foreach (UIPlayTween playTweenActiveShow in m_UIinfo.m_Button_MainCityAcitivity.GetComponents<UIPlayTween>())
        {
            playTweenActiveShow.Play(true);
        }
    }

	//主城按钮
	public bool m_bMainCityBtnOpen = true;
    /// <summary>
    /// Toggles the collapsible city menu. When open, it plays the back sound, collapses the menu
    /// and marks it closed. Otherwise it plays the press sound and expands it. The aggregated red
    /// point is recomputed afterwards because it only shows while collapsed.
    /// </summary>
    public void MainCity(GameObject go)
    {
	    if(m_bMainCityBtnOpen == true)
	    {
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false);
	        m_bMainCityBtnOpen = false;

            SetButtonPostion(true);
	    }
	    else
	    {
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_Press), false);
	        m_bMainCityBtnOpen = true;
            SetButtonPostion(false);
		}
        RefreshCityRed();
    }

    // 更新主界面隐藏按钮小红点
    void RefreshCityRed()
    {
        bool isShow = !m_bMainCityBtnOpen;
        if(isShow)
        {
            bool isLeadRed = m_UIinfo.m_Sprite_LeadPoint.enabled;
            bool isHeroListRed = m_UIinfo.m_Sprite_HeroListPoint.enabled;
            bool isActivityRed = false;
            bool isHallFameRed = false;
            bool isTaskRed = m_UIinfo.m_Sprite_TaskPoint.gameObject.activeSelf;
            bool isBarRed = m_UIinfo.m_Sprite_BarPoint.gameObject.activeSelf;
            isShow = isLeadRed || isHeroListRed || isActivityRed || isHallFameRed || isTaskRed || isBarRed;
        }

        if (m_UIinfo.m_Sprite_MainCityRed.gameObject.activeSelf != isShow)
        {
            m_UIinfo.m_Sprite_MainCityRed.gameObject.SetActive(isShow);
        }
    }

    /// <summary>
    /// true plays the consume-area tweens forward and shows the plus sprite while hiding the city
    /// background. false plays them in reverse and restores both.
    /// </summary>
    private void SetButtonPostion(bool isMove)
    {

        UITweener[] twBtnConsume = m_UIinfo.m_ConsumePos.GetComponentsInChildren<UITweener>();
        foreach (UITweener tw in twBtnConsume)
        {
            tw.Play(isMove);
        }
        
        m_UIinfo.m_Sprite_plus.gameObject.SetActive(isMove);

        m_UIinfo.m_Background_MainCity.gameObject.SetActive(!isMove);
    }
	
    /// <summary>
    /// 刷新主城红点显示
    /// </summary>
    public void ShowCanGetReward()
    {
        //成就系统里有可领奖的成就
        bool bHasComplete = false;
        //日常、签到、等级、VIP奖励
        bool bHasTips = false;
        TaskFrame panelTask = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if (panelTask != null)
        {
            //日常活动奖励||日常、签到、等级、VIP奖励
            bHasTips = panelTask.IsHasTaskComplete() || panelTask.IsHasMonthCardComplete() || panelTask.IsHasPowerComplete() || panelTask.GetAddPower2Flag() || panelTask.IsHasDailyBoxComplete();
        }
        AchievementFrame panel = Mgr.UI.GetFrame(FrameID.ACHIEVEMENT_FRAME) as AchievementFrame;
        if (panel != null)
        { 
            for (int i = 0; i < UnitySystemConf.SystemData.achievesInfo.Length; i++)
            {
                int achieveID = i + 1;
                AchievementFrame.ClientSetAchieveData(achieveID);
            }
            bHasComplete = panel.IsHasAchieveComplete();
        }

        if (m_UIinfo)
        {
            // The task badge is suppressed until the player is past stage index 9 of map 1, the
            // same gate OpenTask uses. For example, map 1 index 9 hides it, and map 1 index 10 or
            // map 2 allows it.
            bool isShow = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID != 1 || !(UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex < 10);
            m_UIinfo.m_Sprite_TaskPoint.gameObject.SetActive(isShow && (bHasTips || bHasComplete));
            m_UIinfo.m_Sprite_SeverPoint.gameObject.SetActive(Mgr.UI.GetPanel<CSevenDayAct>(FrameID.FRAME_SEVENDAYACT).RefRedPoint(UnitySystemConf.SystemData.m_iCreateDayNum));
            m_UIinfo.m_Sprite_NewServerActivity.gameObject.SetActive(Mgr.UI.GetPanel<CNewServerActivity>(FrameID.FRAME_NEWSERVERACTIVITY).IsRedAllAct());
            ShowGrowPoint();

            //是否有每日礼包可领取,
            //点击活动图标的时候刷新显示
            if (SystemGlobal.bHasGetActivityPack)
            {
                CheckCanGetReward();
            }

            // The basic PvP badge needs remaining attempts, fewer than 7 reward claims, level 18
            // or higher, and a server hour other than 5. The first-win badge needs an openable
            // mystery box or no daily first win yet, at level 9 or higher. Either one lights the
            // badge.
            bool isPVPBasic = UnitySystemConf.SystemData.m_PVPInfo.ucRestNum > 0 && UnitySystemConf.SystemData.m_ucGetRewardRecord < 7 &&
                UnitySystemConf.SystemData.m_ucLevel >= 18 && !(CTools.Instance().GetServerTm().Hour == 5);
            bool isCaseOpen = Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).bGetFlagCanOpenMysteryBox();
            bool isPVPFirst = (isCaseOpen || UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiFirstWinDaily == 0) && !(UnitySystemConf.SystemData.m_ucLevel < 9);
            m_UIinfo.m_Sprite_PvPPoint.gameObject.SetActive(isPVPFirst || isPVPBasic);

            m_UIinfo.m_Sprite_RedPointMonthCard.gameObject.SetActive(Mgr.UI.GetPanel<UI_MonthCard_Dlg>(FrameID.UI_MonthCard).IsMonthCardRed());
        }
    }
    public void ShowGrowPoint()
    {
        if (!m_UIinfo)
        {
            return;
        }
    }
    void OpenWar(GameObject go)
    {
    }

    public void ShowWar()
    {
        Mgr.UI.Active(FrameID.FRAME_WARENTER);
    }

    /// <summary>
    /// Every frame it counts down the animation wait. About once a second it checks the 18:00 PvP
    /// reset, updates countdown labels here and in three sibling dialogs, and updates the
    /// mystery-box timer. It also runs the PvP hard-mode guide check once per activation when a
    /// season number exists.
    /// </summary>
    public override void Update()
    {
        base.Update();
				
        if (mAnimationWaitTime > 0f)
        {
            mAnimationWaitTime -= Time.deltaTime / Time.timeScale;
        }

        if (Time.time - fTimeTemp > 1f)
        {
            // Server time minus 15 seconds is compared with 18:00:00 in the server zone. The match
            // happens on the tick that lands 15 seconds after 18:00.
            int nTimeNow = (int)CTools.Instance().GetSeverTime() - 15;
            System.DateTime tTimeNow = CTools.Instance().TransTimeToServerZone(nTimeNow);
            if (tTimeNow.Hour == 18 && tTimeNow.Minute == 0 && tTimeNow.Second == 0)
            {
                //红点显示
                m_UIinfo.m_Sprite_PvPPoint.gameObject.SetActive(true);
                GameAllEx.Instance.SendGetPvpInfoMsg();
            }

            CalTime1s();

            // fTimeTemp is reset after CalTime1s, so each interval is measured from after that
            // work.
            fTimeTemp = Time.time;

			//时间控制数据.
			CalTime1sEx();

            Mgr.UI.GetPanel<UI_Activity_Dlg>(FrameID.UI_Activity).CalTime1s();
            Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).CalTime1s();
            Mgr.UI.GetPanel<UI_RechargeHeroPack_Dlg>(FrameID.UI_RechargeHeroPack).CalTime1s();
			
            S2CMsgResGetMysteryList tMySteryData = Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).m_MysteryListData;
            uint uiOpenTime = tMySteryData.m_uiOpenTime;
            // While the box's open time has not passed, the label shows an HH:mm:ss countdown.
            // Otherwise it shows a fixed localized text. The label stays visible when the open
            // mask is non-zero, or else only while the countdown runs.
            bool bCanOpen = uiOpenTime >= CTools.Instance().GetSeverTime();
            if (bCanOpen)
            {
                m_UIinfo.m_Label_CaseTime.text = (CTools.Instance().GetCalTimeTextEx(uiOpenTime, "HH:mm:ss"));
            }
            else
            {
                m_UIinfo.m_Label_CaseTime.text = CData_AttributeName.GetInstance().GetValue_ByIndex("AchievementLvUp2").m_Name;
            }
            bool bShow = tMySteryData.m_ucOpenMask > 0;
            m_UIinfo.m_Label_CaseTime.gameObject.SetActive(bShow ? bShow : bCanOpen);
        }

        if (!m_bCheckedPvpHardGuid && UnitySystemConf.SystemData.m_PVPMatchInfo.m_usSeasonNo > 0)
        {
            m_bCheckedPvpHardGuid = true;
            byte tResult = CTutorial.checkPvpHardGuide(CTutorial.ePvpHartGuidePoint.ePoint_MainCity);
            if(tResult > 0)
            {
                CTutorial.StartGuide(tResult);
            }
        }
    }
    /// <summary>
    /// Set once the hard-mode guide check has run. ActiveComplete clears it so the check repeats on
    /// each activation.
    /// </summary>
    bool m_bCheckedPvpHardGuid = false;

    /// <summary>
    /// Shows the activity-rank countdown text. The string "0" hides the label and asks the activity
    /// dialog to fetch a new end time.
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
    /// Updates the festival, new-server, recharge-gift and level-gift entries. The recharge-gift
    /// button shows when special act 6 or 7 is active, the same holiday types CalTime1sEx uses for
    /// its countdown.
    /// </summary>
    public void ShowFestivalActivity()
    {
        CData_HolidayDate_Element element = CData_HolidayDate.GetInstance().GetValue_ByType(0);
        if (element.GetError() == false)
        {
            m_UIinfo.m_Label_FestivalActivity.text = element.m_HolidayTitle;
        }

        bool bIfActive = CTools.Instance().IsSpecialAct(0);
        m_UIinfo.m_Button_FestivalActivity.SetActive(bIfActive);

            CData_NewServerDate_Element newServerElement = CData_NewServerDate.GetInstance().GetValue_ByWeekendAndType(0, 0);
            if (newServerElement.GetError() == false)
            {
                m_UIinfo.m_Label_NewServerActivity.text = newServerElement.m_LableName;
                m_UIinfo.m_Background_NewServerActivity.spriteName = newServerElement.m_PicLogo;
                
            }
        

       bIfActive = Mgr.UI.GetPanel<CNewServerActivity>(FrameID.FRAME_NEWSERVERACTIVITY).IsInWeek();
       m_UIinfo.m_Button_NewServerActivity.SetActive(bIfActive);

        bIfActive = CTools.Instance().IsSpecialAct(6) || CTools.Instance().IsSpecialAct(7);
        m_UIinfo.m_Button_RechargeGift.SetActive(bIfActive);

        bool IfOpenLvGift = Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).IsShowLvGift() != 0;

        m_UIinfo.m_Button_LevelGift.SetActive(IfOpenLvGift);
    }

    public void ShowRecharpeBtn()
    {
        // Falls back to a byte array of length FID_MAX when no activity data has arrived.
        byte[] tBitType = new byte[(int)BitFlagIDEnmu.FID_MAX];
        byte[] tBitState;

        tBitState = tBitType;
        if (SystemGlobal.m_activity != null)
        {
            tBitState = SystemGlobal.m_activity.m_ucForever;
        }

        CTools.Instance().GetFlagStateForByteArray(tBitState, (ulong)activityType.ACTIVITY_EveryRecharge);

        if (m_UIinfo)
        {
            Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).bCanGetReward();
            Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).bHasGotReward();
            

            // The first-recharge button is hidden unless the current well entry has ID 1. Its red
            // sprite follows IsGanGetReward.
            m_UIinfo.m_FirstRecharge.SetActive(false);

            CData_BusActWell_Element element = Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).GetCurBusActWell();
            if (element.GetError() == false)
            {
                m_UIinfo.m_FirstRecharge.SetActive(element.m_WellID == 1);
            }

            bool bHASGot = Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).IsGanGetReward();

            m_UIinfo.m_Sprite_FirstRecharge.gameObject.SetActive(bHASGot);
        }
    }

    /// <summary>
    /// Updates the territory tile's pending-reward count and state text. It does nothing until
    /// RefreshActivity has created that tile. The state text label is enabled only when no reward
    /// is waiting.
    /// </summary>
    public void ShowTerritoryInfo()
    {
        UI_WarChoiceUI tTerritoryUI = null;
        if(m_dicWarChoiceUIs.ContainsKey((int)ActiveID.Act_PlunderCastle))
        {
            tTerritoryUI = m_dicWarChoiceUIs[(int)ActiveID.Act_PlunderCastle];
        }
        
        if( null == tTerritoryUI)
        {
            return;
        }
        
        int nRebateNum = TerritoryData.GetInstance().GetTerritoryRewardNum();
        tTerritoryUI.m_Label_HeveRewardNum.text = nRebateNum.ToString();
        tTerritoryUI.m_GameObject_HeveReward.SetActive(nRebateNum > 0);
        tTerritoryUI.m_Label_TimeLast.text = TerritoryData.GetInstance().GetTerritoryState();

        UILabel tLabel = tTerritoryUI.m_Label_TimeLast.gameObject.GetComponent<UILabel>();
        if (tLabel != null)
        {
            tLabel.enabled = nRebateNum == 0;
        }
    }

    void OpenPlayerHead(GameObject go)
    {
        //打开玩家头像界面窗口.
        Mgr.UI.Active(FrameID.FRFRAME_PlAYERHEAD);
    }

    void OpenGrowFounds(GameObject go)
    {
        //打开成长基金界面.
        Mgr.UI.Active(FrameID.FRFRAME_GROWFUND);

        //释放资源
        UILinkMgr.Instance.Clear();

    }

    /// <summary>
    /// With uses left, opens the buy-fatigue confirm with 50. At the cap, players under VIP 12 get
    /// the recharge prompt and VIP 12 and above get a "max reached" tip. A count above the cap
    /// matches neither branch and opens nothing.
    /// </summary>
    public void OpenbuyFoot(GameObject go)
    {
        //获取VIP的累积使用次数
        int ncount = SystemGlobal.m_activity.m_ucBuyFatigueCount;

        //获取VIP最大的累积使用次数
        int MAXUsecount = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_Fatigue;

        if (UnitySystemConf.SystemData.m_ucVipLv >= 0 && ncount < MAXUsecount)
        {
            int FATIGUE = 50;
            Mgr.UI.Active(FrameID.FRFRAME_BUYCONFIRM, FATIGUE);
        }
        else
        {
            if (ncount == MAXUsecount && UnitySystemConf.SystemData.m_ucVipLv < 12)
            {
                Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.BuyConfirmFull);
            }
            else if (ncount == MAXUsecount && UnitySystemConf.SystemData.m_ucVipLv >= 12)
            {
                //玩家已经达到贵宾等级的最高次数
                MessageTip.Instance().Creat(Enum_MessageTipType.BuyConfirmCountFull);
            }
        }
    }

    /// <summary>
    /// Same pattern as fatigue buying, but the cap is the VIP row's m_GetGoldTime times 15. For
    /// example, 2 gives 30 uses.
    /// </summary>
    public void OpenGoldHand(GameObject go)
    {
        //获取VIP的累积使用次数
        int ncount = SystemGlobal.m_activity.m_ucHandGoldCount;

        //获取VIP最大的累积使用次数
        int MAXUsecount = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_GetGoldTime * 15;

        if (UnitySystemConf.SystemData.m_ucVipLv >= 0 && ncount < MAXUsecount)
        {
            Mgr.UI.Active(FrameID.FRAME_GOLDHAND);
        }
        else
        {
            if (ncount == MAXUsecount && UnitySystemConf.SystemData.m_ucVipLv < 12)
            {
                Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.GoldHand_NotEnougVIP);
            }
            else if (ncount == MAXUsecount && UnitySystemConf.SystemData.m_ucVipLv >= 12)
            {
                //玩家已经达到贵宾等级的最高次数
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_HandGold_Count_Full);
            }
        }

    }

    void OpenRecharpeVip(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP);
    }

    void OpenDaliyRecharge(GameObject go)
    {
    }

    void OpenFirstRecharge(GameObject go)
    {
        LanraTra.SAY("MainCityButton#FirstRecharge");
        //释放资源
        UILinkMgr.Instance.Clear();

        //点开具体福利页面
        Mgr.UI.Active(FrameID.FRAME_RECHARGEFIRST);
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken117);
    }

    void OpenNewSever(GameObject go)
    {
        LanraTra.SAY("MainCityButton#NewSever");

        //释放资源
        UILinkMgr.Instance.Clear();

        //点开具体福利页面
        Mgr.UI.Active(FrameID.FRAME_SEVENDAYACT);

        //点开时显示海报
        Mgr.UI.GetPanel<UI_Poster>(FrameID.FRAME_POSTER).ShowPosterUI();
    }

    void OpenRechargeAddReward(GameObject go)
    {
        //释放资源
        UILinkMgr.Instance.Clear();

        Mgr.UI.Active(FrameID.UI_RechargeAddReward);

        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken119);
    }

    /// <summary>
    /// Below level 10 it shows a message tip and stops. Otherwise it requests rank list type 7 from
    /// the common rank panel, and that panel handles the response.
    /// </summary>
    void OpenRank(GameObject go)
    {
        LanraTra.SAY("MainCityButton#Rank");

        if (UnitySystemConf.SystemData.m_ucLevel < 10)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 11017);
            return;
        }

        //释放资源
        UILinkMgr.Instance.Clear();

        byte nRankType = 7;
        Mgr.UI.GetPanel<CCommonRankList>(FrameID.FRAME_COMMONRANKLIST).SendGetRankInfoMsg(nRankType);
    }

    void OpenRanklist(GameObject go)
    {
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken145);
        
        if (UnitySystemConf.SystemData.m_ucLevel < 10)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 11017);
            return;
        }

        //释放资源
        UILinkMgr.Instance.Clear();

		Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).SendGetHallFameInfoMsg();
    }

    void OpenShop(GameObject go)
    {
        LanraTra.SAY("MainCityButton#Shop");
        //释放资源
        UILinkMgr.Instance.Clear();

        Mgr.UI.Active(FrameID.FRAME_SHOPMGR);
    }

    /// <summary>
    /// Stops if MisaVia.LittlePackage.CheckTipLitPatch(true) returns true. Otherwise it requests
    /// lucky-draw info when that function is open and loads the bar scene.
    /// </summary>
    void OpenBar(GameObject go)
    {
        LanraTra.SAY("MainCityButton#Bar");

		if(MisaVia.LittlePackage.CheckTipLitPatch(true))
		{
			return;
		}
        //释放资源
        UILinkMgr.Instance.Clear();
        //判断是否活动开启
        bool bShow = CTools.Instance().IsOpenFunction(ActiveType.AT_LUCKY_DRAW);

        if (bShow)
        {
            GameAllEx.Instance.SendLuckDrawHotInfo();
        }
        ShowBar();
    }

    void OpenVipPrivilege(GameObject go)
    {
		Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, false);
		Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).ShowPage(true);
    }

    /// <summary>
    /// Returns early when FunctionOpenLvl reports the army group locked. It requests fresh union
    /// data, then opens the union build frame if the cached union info exists, or the union frame
    /// if not.
    /// </summary>
    void OpenArmayGroup(GameObject go)
    {
        LanraTra.SAY("MainCityButton#ArmayGroup");

        if (!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_ArmyGroup))
        {
            return;
        }
        
        Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION).SendReqUnionData();
        if (UnitySystemConf.SystemData.m_UnionInfo != null)
        {
            Mgr.UI.Active(FrameID.FRAME_UNIONBUILD);
        
        }
        else
        {
            Mgr.UI.Active(FrameID.FRAME_UNION);
        }
	
    }

    public void ShowBar()
    {
        UISceneLoading.Instance.StartLoadScene(
            UISceneLoading.Instance.BarScene,
            true,
            OnSwitchComplete
        );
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
    /// Enters the world map from the city. It finds the highest camera entry the player's level
    /// unlocks and clamps the current map to 1..that ID. Elite progress is used instead when the
    /// pass type is not General. It then sets pass, grid and map IDs from config before calling the
    /// remote worldMap.
    /// </summary>
    public void OpenMissionScreen(GameObject go)
    {
        LanraTra.SAY("MainCityButton#Mission");
        //释放资源
        UILinkMgr.Instance.Clear();

        Mgr.Prop.WorldMap.BeEnterMap = MapSource.mainCity;

        System.Collections.Generic.Dictionary<int, CData_WorldCamera_Element> data = CData_WorldCamera.GetInstance().GetAll();
        int rMaxId = 0;
        // Entries are read in dictionary order and the loop stops at the first one locked by
        // level. For example, limits 1, 10, 20 on IDs 1, 2, 3 at level 15 give rMaxId 2, so a
        // current map 3 is clamped to 2.
        foreach (CData_WorldCamera_Element element in data.Values)
        {
            if (UnitySystemConf.SystemData.m_ucLevel < element.m_EnterLimit)
            {
                break;
            }
            rMaxId = element.m_ID;
        }

        //获取当前进度信息
        int curordinaryMapID = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID;

        if (Mgr.Prop.WorldMap.PassType != PassTypeEnmu.General)
        {

            curordinaryMapID = UnitySystemConf.SystemData.m_ucNowEliteMapID;
        }
        
        int CurMapID = Mathf.Clamp(curordinaryMapID, 1, rMaxId);

        CData_EctypeCfg_Element config = Mgr.Prop.WorldMap.GetShowPass(CurMapID, (int)Mgr.Prop.WorldMap.PassType);
        CData_EctypeStoryCfg_Element dateStory = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(config.m_EctypeID);

        Mgr.Prop.WorldMap.SetPassID(config.m_EctypeID);
        Mgr.Prop.WorldMap.SetGridID(dateStory.m_EctypeGID);
        Mgr.Prop.WorldMap.SetMapID(dateStory.m_ChapterID);

        Mgr.RPC.Remote.worldMap(CurMapID);

        GameAllEx.Instance.SetFromMapOrMaincity(false, true);

        MapFrame panelMap = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
        if (panelMap != null)
        {
            // 进入冒险时，需要删掉主城背景音乐 , 防止进入冒险后加载后音乐又重新加载了
            panelMap.DestoryMusic();
        }
    }

    public void SetHotHeroPointVisible(bool isvisble)
    {
        if (m_UIinfo)
        {
            m_UIinfo.m_HotHeroNotice.gameObject.SetActive(isvisble);
        }
    }

    public void SetPointVisible(bool isvisble)
    {
        if (m_UIinfo)
        {
            m_UIinfo.m_Sprite_BarPoint.gameObject.SetActive(isvisble);
        }
    }

    public void OpenMonthSignin(GameObject go)
    {
        LanraTra.SAY("MainCityButton#Signin");
        //释放资源
        UILinkMgr.Instance.Clear();

        Mgr.UI.Active(FrameID.FRAME_BUSINESSACT);
    }

    public void OpenBag(GameObject go)
    {
    }

    public void OpenHeroList(GameObject go)
    {
		//释放资源
		UILinkMgr.Instance.Clear();

		LinkHeroList(null);
    }

    public void LinkHeroList(GameObject go)
    {
        //清空二位触控
        SystemGlobal.m_CollegeTouchMove = false;

        Mgr.UI.Active(FrameID.FRAME_HEROLIST);
    }

    /// <summary>
    /// Blocked with a tip until past index 9 of map 1, matching the task badge gate in
    /// ShowCanGetReward.
    /// </summary>
    public void OpenTask(GameObject go)
    {
        LanraTra.SAY("MainCityButton#Task");
        if (UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == 1 && UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex < 10)
        {
			//等级不够开启功能
			MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10084);
            return;
        }
        //释放资源
        UILinkMgr.Instance.Clear();

        Mgr.UI.Active(FrameID.TASK_FRAME);
    }
    /// <summary>
    /// 刷新签到的小红点显示，在点击活动大厅的时刷新
    /// </summary>
    public void CheckCanGetReward()
    {
        // Non-short-circuit '|' makes all four checks run even after one returns true.
        bool bMonth = CBusActChallenge.Instance().IsCanGetReward() | CBusActFestival.Instance().IsCanGetReward() | CBusAct.Instance().CheckMonthRewardRedPoint() | CBusAct.CheckShareFlagRedPoint();
        m_UIinfo.m_Sprite_SigninPoint.gameObject.SetActive(bMonth);
    }
    
    /// <summary>
    /// 主界面显示玩家基本信息
    /// </summary>
    public void ShowUserInfo()
    {
		int quality = 0;
        if(UnitySystemConf.SystemData.m_heroInfos != null && UnitySystemConf.SystemData.m_heroInfos.ContainsKey(Data_HeroProperty.MainHeroID))
        {
            quality = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroQuality;
        }

        string strColor = StaticMethod.QualityColor(quality);
        m_UIinfo.m_Label_AvatarName.text = strColor + UnitySystemConf.SystemData.m_strName + "[-]";
        

        StaticMethod.SetPlayHeadPic(m_UIinfo.m_Head_Avatar, UnitySystemConf.SystemData.m_ucHeadID);
        m_UIinfo.m_Label_VipLevel.text = UnitySystemConf.SystemData.m_ucVipLv.ToString();
        CData_Lords_Element element = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv);

        m_UIinfo.m_Label_AvatarTitle.text = element.m_LordName;
        m_UIinfo.m_Sprite_Duke.spriteName = element.m_LordNamePic;
        
        //头像品质框
        string spriteName = string.Empty;
        // Frame ID 1 uses the quality rim sprite. Any other frame ID takes the frame icon from the
        // player-head table.
        if(UnitySystemConf.SystemData.m_ucFrameID == 1)
        {
            spriteName = StaticMethod.QualityRimName(quality);
        }
        else
        {
            spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(HeadTypeEnmu.Type_Frame, UnitySystemConf.SystemData.m_ucFrameID).m_HeadIcon;
        }

        m_UIinfo.m_HeadQuality_Avatar.spriteName = spriteName;

        //等级
        m_UIinfo.m_Label_AvatarLevel.text = UnitySystemConf.SystemData.m_ucLevel.ToString();


        RefreshTotalPower();

        UIButton automatic = m_UIinfo.m_Lead.GetComponent<UIButton>();
        if (automatic != null)
        {
            string fengaozhuo = "";
            // The lead button and background use one sprite set when the main hero ID is 1, and
            // the other set for any other ID.
            if (Data_HeroProperty.MainHeroID == 1)
            {
                fengaozhuo = "maincity_10003";
                automatic.normalSprite = fengaozhuo;
                automatic.hoverSprite = fengaozhuo;
                automatic.pressedSprite = fengaozhuo;
                automatic.disabledSprite = fengaozhuo;

                m_UIinfo.m_Background_Lead.spriteName = "maincity_10003";
            }
            else
            {
                fengaozhuo = "maincity_10003a";
                automatic.normalSprite = fengaozhuo;
                automatic.hoverSprite = fengaozhuo;
                automatic.pressedSprite = fengaozhuo;
                automatic.disabledSprite = fengaozhuo;

                m_UIinfo.m_Background_Lead.spriteName = "maincity_10003a";
            }
        }
    }

    public void RefreshTotalPower()
    {
        if (m_UIinfo)
        {
            m_UIinfo.m_Label_PowerNum.text = Data_HeroProperty.GetData().TotalAbility().ToString();
        }
    }

    /// <summary>
    /// Refreshes only the lord title and its sprite from the command level. Unlike ShowUserInfo, it
    /// writes m_Sprite_AvatarTitle.
    /// </summary>
    public void RefreshLordInfo()
    {
        CData_Lords_Element element = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv);
        m_UIinfo.m_Label_AvatarTitle.text = element.m_LordName;
        m_UIinfo.m_Sprite_AvatarTitle.spriteName = element.m_LordNamePic;
    }

    void OpenChat(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_CREATEPLAERCHAT, CreatePlayerChat.ChatType.Armychat);
    }

    /// <summary>
    /// Opens the role frame on its suit sub-page and plays the suit button's tweens forward.
    /// </summary>
    public void OpenLead(GameObject go)
    {
        //释放资源
        UILinkMgr.Instance.Clear();

        Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, eRoleFrameSubType.Type_Suit);
        OpenRoleFrame Menu = Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME);
        UIPlayTween[] twSkillButton = Menu.m_RoleFrameInfo.m_SuitButton.GetComponents<UIPlayTween>();
        foreach (UIPlayTween tw in twSkillButton)
        {
            tw.Play(true);
        }
    }

    public void HideButton()
    {
        m_UIinfo.m_Buttonallpos.SetActive(false);
    }

    /// <summary>
    /// Re-checks sign-in rewards before showing the button group, but only after activity pack data
    /// has been received.
    /// </summary>
    public void ShowButton()
    {
        if (SystemGlobal.bHasGetActivityPack)
        {
            CheckCanGetReward();
        }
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
        //释放资源
        UILinkMgr.Instance.Clear();

        Mgr.UI.Active(FrameID.FRAME_SYSMAIL);
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken124);
    }

    void OpenFightPlace(GameObject go)
    {
        //释放资源
        UILinkMgr.Instance.Clear();
        ShowFightPlace();
    }
    
    public void ShowFightPlace()
    {
        if (!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_PVP))
        {
            return;
        }
		Mgr.UI.Active(FrameID.FRAME_PVPENTER);
    }

    public void OpenSummonView(GameObject go)
    {
        //释放资源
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
    /// 军团红点显示
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowUnionRedPoint(bool isShow)
    {
        //判断是否今天是每日任务活动  且挑战次数>0
        int MaxCount = 0;
        CData_ParameterConfig_Element tEle = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchNum");
        if (!tEle.GetError())
            MaxCount = int.Parse(tEle.m_Value);
        int ChallengeCount = MaxCount - UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucBattleNum;
        bool DayMatch = (ChallengeCount > 0 || StaticMethod.BeRedUnionPvpReward()) && Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).IsInActTime();
        //判断是否科技研究
        bool Tech = false;
        if (UnitySystemConf.SystemData.m_UnionInfo != null)
            Tech = Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).IsAchievementRedPointShow();

        isCanShowUnionRedPoint = (isShow || Tech || DayMatch) && !(UnitySystemConf.SystemData.m_ucLevel < 30);
        if (m_UIinfo)
        {
            m_UIinfo.m_Sprite_ArmyGroupPoint.gameObject.SetActive(isCanShowUnionRedPoint);
        }
    }

    /// <summary>
    /// Shows the army-group badge from union shop tech alone, gated to level 30.
    /// </summary>
    public void RefreshUnionShopRedPoint()
    {
        bool Tech = Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).IsAchievementRedPointShow();
        m_UIinfo.m_Sprite_ArmyGroupPoint.gameObject.SetActive(Tech && !(UnitySystemConf.SystemData.m_ucLevel < 30));
    }
    /// <summary>
    /// Last computed army-group badge state. ActiveComplete clears it when the player has no union.
    /// </summary>
    bool isCanShowUnionRedPoint = false;
    //在此类中懒得声明System.Random类型，特生成以下引用类型对象
    public System.Random ro = new System.Random();

    #region 活动入口切换
    string strDay = string.Empty;
    float m_fTimeUpdateInterV = 1.0f;
    /// <summary>
    /// Activity tiles keyed by activity ID, filled once by RefreshActivity and reused on every
    /// later refresh.
    /// </summary>
    private Dictionary<int, UI_WarChoiceUI> m_dicWarChoiceUIs = new Dictionary<int, UI_WarChoiceUI>();
	private List<CData_ActiveID_Element> m_lstActiveCfgs = new List<CData_ActiveID_Element>();

    /// <summary>
    /// Format for the locked-activity tip, loaded by InitActiveCfgs and filled with the unlock
    /// level in IsAcitityLimitByLevel.
    /// </summary>
    string m_strActEnterOpenLevelFmt = string.Empty;
    public List<Transform> m_MoneyLastPos = new List<Transform>();
    #endregion

    public bool IsHaveGunUp()
    {
        return StaticMethod.BeRedGun();
    }

    public void OpenNewServerActivity(GameObject go)
    {
        LanraTra.SAY("MainCityButton#NewServerActivity");
        Mgr.UI.Active(FrameID.FRAME_NEWSERVERACTIVITY);
    }

    public void OpenRechargeGift(GameObject go)
    {
        LanraTra.SAY("MainCityButton#RechargeGift");
        Mgr.UI.Active(FrameID.UI_RechargeGiftNew);
    }

    public void OpenMonthCard(GameObject go)
    {
        LanraTra.SAY("MainCityButton#MonthCard");
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken104);
        Mgr.UI.Active(FrameID.UI_MonthCard);
    }

    public void OpenGoToTerritory(GameObject go)
    {
        Mgr.UI.GetPanel<WarEnter>(FrameID.FRAME_WARENTER).OpenTerritory(null);
    }

    public void OpenActivity(GameObject go)
    {
        LanraTra.SAY("MainCityButton#Activity");
        Mgr.UI.Active(FrameID.UI_Activity);
    }

    public void OnBtnRechargePack(GameObject go)
    {
        LanraTra.SAY("MainCityButton#RechargePack");
        Mgr.UI.Active(FrameID.UI_RechargePack);
    }

    /// <summary>
    /// Opens the hero pack and clears its red point for the rest of this view's life, until
    /// InitView sets it again.
    /// </summary>
    public void OnBtnRechargheroePack(GameObject go)
    {
        Mgr.UI.Active(FrameID.UI_RechargeHeroPack);
        m_bRechargeHeroPackRed = false;
        RefRechargeHeroPackRed();
    }

    /// <summary>
    /// If the single-chat panel is active, the click is forwarded to it instead of opening the
    /// friend view.
    /// </summary>
    public void OnBtnClickOpenFriendView(GameObject go)
    {
        //释放资源
        UILinkMgr.Instance.Clear();

        ChatSoleAct chatSoleAct = Mgr.UI.GetPanel<ChatSoleAct>(FrameID.FRAME_CHATSOLEACT);
        if (chatSoleAct.actived)
        {
            chatSoleAct.OnChatSoleActClicked(null);
            return;
        }
        Mgr.UI.Active(FrameID.UI_Friend);
    }

    public void OpenRechargeLvGift(GameObject go)
    {
        LanraTra.SAY("MainCityButton#RechargeLvGift");
        Mgr.UI.Active(FrameID.UI_RechargeGiftNew, true);
    }

    public void OpenFestivalActivity(GameObject go)
    {
        LanraTra.SAY("MainCityButton#FestivalActivity");
        Mgr.UI.Active(FrameID.FRAME_FESTIVALACTIVITY);
    }

    public void OpenTurnTable(GameObject go)
    {
        LanraTra.SAY("MainCityButton#TurnTable");
        //释放资源
        UILinkMgr.Instance.Clear();

        Mgr.UI.Active(FrameID.FRAME_BUSINESSACT);
        Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).ClooseShoot();
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken116);
    }

    /// <summary>
    /// Per-second updates for time-based labels. The shop badge is recomputed at the exact second
    /// of each refresh hour (0, 9, 12, 15, 18, 21). The activity-shop countdown, recharge-gift
    /// countdown, level-gift button and recharge-pack time are all rewritten.
    /// </summary>
    private void CalTime1sEx()
    {
        System.DateTime tNow = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        bool bShopRefreshHour = tNow.Hour == 0 || tNow.Hour == 9 || tNow.Hour == 12 || tNow.Hour == 15 || tNow.Hour == 18 || tNow.Hour == 21;
        if (bShopRefreshHour && tNow.Minute == 0 && tNow.Second == 0)
        {
            RefreshShopRed();
        }

        //活动商店倒计时
        string strShopTime = string.Empty;
        // ActShopEndTime is negative while the shop is still open, so each part is negated. For
        // example, -(1 day 2:03:04) shows "1 <Day> 02:03:04". Hours comes from the component, not
        // the total, so the days prefix carries the remainder. A positive span leaves the label
        // empty.
        System.TimeSpan tShopSpan = CTools.Instance().ActShopEndTime(m_CurActShopID);
        int nHours = -tShopSpan.Hours;
        int nMinutes = -tShopSpan.Minutes;
        int nSeconds = -tShopSpan.Seconds;
        if (-tShopSpan.TotalSeconds >= 0d)
        {
            if (-tShopSpan.Days > 0)
            {
                strShopTime = -tShopSpan.Days + " " + strDay + " ";
            }
            strShopTime += (nHours < 10 ? "0" : "") + nHours + ":";
            strShopTime += (nMinutes < 10 ? "0" : "") + nMinutes + ":";
            strShopTime += (nSeconds < 10 ? "0" : "") + nSeconds;
        }
        m_UIinfo.m_Label_ActShopTime.text = strShopTime;

        //充值礼包倒计时
        int nEndDate6 = 0;
        int nEndDate7 = 0;
        CData_HolidayDate_Element tHoliday = CData_HolidayDate.GetInstance().GetValue_ByType(6);
        if (!tHoliday.GetError())
        {
            nEndDate6 = tHoliday.m_EndDate;
        }
        tHoliday = CData_HolidayDate.GetInstance().GetValue_ByType(7);
        if (!tHoliday.GetError())
        {
            nEndDate7 = tHoliday.m_EndDate;
        }
        // The recharge-gift countdown ends at the later of the type 6 and type 7 holiday end
        // dates. A missing row counts as 0.
        int nEndDate = nEndDate6 > nEndDate7 ? nEndDate6 : nEndDate7;
        m_UIinfo.m_Label_RechargeGiftTime.text = CTools.Instance().GetCountDownText(nEndDate);

        // A non-zero level-gift time both shows the button and feeds its countdown text. Zero
        // hides it.
        uint uiLvGiftTime = Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).IsShowLvGift();
        if (uiLvGiftTime > 0)
        {
            m_UIinfo.m_Button_LevelGift.SetActive(true);
            m_UIinfo.m_Label_LevelGiftTime.text = CTools.Instance().GetCalTimeText(uiLvGiftTime, false);
        }
        else
        {
            m_UIinfo.m_Button_LevelGift.SetActive(false);
        }

        m_UIinfo.m_Label_RechargePackTime.text = StaticMethod.NearRechargePackTime();
    }

    /// <summary>
    /// Turntable countdown to dt_End. tSpan is negative before the end. For example, 1h 5m 30s
    /// remaining gives TotalHours -1.09, which truncates and negates to 1, and the label reads
    /// "1:05:30". Reaching zero, passing the end (negative parts), or six or more shoots hides the
    /// button and clears bShowTurnTable.
    /// </summary>
    private void CalTime1s()
    {
        if (nCurShootTime >= 6)
        {
            m_UIinfo.m_Button_TurnTable.SetActive(false);
            bShowTurnTable = false;
            return;
        }

        System.TimeSpan tSpan = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime()).Subtract(dt_End);
        int nHours = (int)(-tSpan.TotalHours);
        int nMinutes = -tSpan.Minutes;
        int nSeconds = -tSpan.Seconds;

        string strTime = nHours + ":";
        strTime += (nMinutes < 10 ? "0" : "") + nMinutes + ":";
        strTime += (nSeconds < 10 ? "0" : "") + nSeconds;
        m_UIinfo.m_Label_TurnTableTime.text = strTime;

        bool bTimeOver = nHours == 0 && nMinutes == 0 && nSeconds == 0;
        if (bTimeOver || nHours < 0 || nMinutes < 0 || nSeconds < 0)
        {
            m_UIinfo.m_Button_TurnTable.SetActive(false);
            bShowTurnTable = false;
            return;
        }

        m_UIinfo.m_Button_TurnTable.SetActive(true);
        bShowTurnTable = true;
    }

    public void OpenGunSkill(GameObject go)
    {
        //释放资源
        UILinkMgr.Instance.Clear();

        Mgr.UI.Active(FrameID.FRAME_GUNSKILLMAIN);
    }

    /// <summary>
    /// Hides the VIP badge, background and label while InitServerConfig.bIosReview is set.
    /// </summary>
    private void ShowVIPForIOS()
    {
        bool bReview = InitServerConfig.bIosReview;
        m_UIinfo.m_VipLevel_Avatar.gameObject.SetActive(!bReview);
        m_UIinfo.m_VipLevel_BG.gameObject.SetActive(!bReview);
        m_UIinfo.m_Label_VipLevel.gameObject.SetActive(!bReview);
    }

    /// <summary>
    /// Shows the unread army-chat count and hides it at 0. The text always comes from SystemData.
    /// </summary>
    public void SetChatPoint(bool bVisible)
    {
        if (!m_UIinfo)
        {
            return;
        }
        m_UIinfo.m_Label_unionchatPointNum.text = UnitySystemConf.SystemData.m_lArmyChatInfo.m_unReadChatMsgNum.ToString();
        m_UIinfo.m_Label_unionchatPointNum.gameObject.SetActive(0 != UnitySystemConf.SystemData.m_lArmyChatInfo.m_unReadChatMsgNum);
    }

    public void SetWarPointState()
    {
        RefreshActivity();
    }

    /// <summary>
    /// Mail badge lights when a mail still holds attachments or the mail panel's ReqFlag is set.
    /// </summary>
    public void SetMailPointState()
    {
        if (null != Instance().m_UIinfo)
        {
            bool bShow = Mgr.UI.GetPanel<UIEmailPanel>(FrameID.FRAME_SYSMAIL).StillHaveAttchmentMail() || Mgr.UI.GetPanel<UIEmailPanel>(FrameID.FRAME_SYSMAIL).ReqFlag;
            Instance().m_UIinfo.m_Sprite_MailPoint.gameObject.SetActive(bShow);
        }
    }

    /// <summary>
    /// Picks a random voice from the hero's ';'-separated list. Random.Range with ints excludes the
    /// upper bound, so every index is valid. A new sound starts only when roleSound is null.
    /// </summary>
    public void PlayRoleMusic(int heroid)
    {
        CData_HeroShowPos_Element tShowPos = CData_HeroShowPos.GetInstance().GetValue_ByID(heroid);
        if (!tShowPos.GetError() && tShowPos.m_HeroSound.Length > 0)
        {
            string[] arrSounds = tShowPos.m_HeroSound.Split(';');
            int nIndex = UnityEngine.Random.Range(0, arrSounds.Length);
            if (roleSound == null)
            {
                roleSound = MusicPlayer.StartPlayMusic(StaticMethod.AdjustSoundResName(arrSounds[nIndex]), false);
            }
        }
    }

    public void DestoryMusic()
    {
        if (roleSound != null)
        {
            MusicPlayer.DestoryMusic(roleSound);
        }
    }

    /// <summary>
    /// Runs after each activation. It resets the guide check and tick baseline, refreshes lord
    /// info, recomputes the army-group badge, starts city tutorials when due, starts union polling,
    /// and rebuilds activity tiles.
    /// </summary>
    protected override void ActiveComplete()
    {
        m_bCheckedPvpHardGuid = false;
        DataHelper.SetNewTime();
        fTimeTemp = Time.time;
        base.ActiveComplete();
        RefreshLordInfo();

        int MaxCount = 0;
        CData_ParameterConfig_Element tEle = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchNum");
        if (!tEle.GetError())
            MaxCount = int.Parse(tEle.m_Value);
        int ChallengeCount = MaxCount - UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucBattleNum;
        bool DayMatch = (ChallengeCount > 0 || StaticMethod.BeRedUnionPvpReward()) && Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).IsInActTime();

        // City tutorials start when the rookie step is at least 1, or when a guide ID exists but
        // no guide is running.
        if (UnitySystemConf.SystemData.m_ucRookieStep >= 1 || (CTutorial.GetGuideId() > 0 && !CTutorial.s_IsActive))
        {
            CTutorial.EnterCityFrameGuide();
        }

        if (UnitySystemConf.SystemData.m_UnionInfo == null)
        {
            isCanShowUnionRedPoint = false;
        }
        m_UIinfo.m_Sprite_ArmyGroupPoint.gameObject.SetActive((isCanShowUnionRedPoint || DayMatch) && !(UnitySystemConf.SystemData.m_ucLevel < 30));

        SetWarPointState();
        Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).RefreshChatIconShow();
        ReqUnionRedData();
        RefreshActivity();

        // Lead and bar buttons appear only past map 1 or past stage index 10. For example, map 1
        // index 10 still hides them. The rank button appears from level 10, the same level
        // OpenRank requires.
        bool bShowFunction = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID > 1 || UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex > 10;
        if (null != m_UIinfo.m_Lead)
        {
            m_UIinfo.m_Lead.SetActive(bShowFunction);
        }
        if (null != m_UIinfo.m_Button_Bar)
        {
            m_UIinfo.m_Button_Bar.SetActive(bShowFunction);
        }
        if (null != m_UIinfo.m_Button_Rank)
        {
            m_UIinfo.m_Button_Rank.SetActive(UnitySystemConf.SystemData.m_ucLevel >= 10);
        }
    }

    /// <summary>
    /// Starts a 600-second repeating timer on the frame object only when the army group is open
    /// (checked quietly with false) and the player has a union. Each cycle calls Timeover. DeActive
    /// clears repeat timers.
    /// </summary>
    private void ReqUnionRedData()
    {
        if (!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_ArmyGroup, false))
        {
            return;
        }
        if (UnitySystemConf.SystemData.m_UnionInfo != null)
        {
            GameTimeMgr.Instance.SetTimeBase(frameObj, OnTime, Timeover, "repeat", 600f, GameTimeMgr.TimeCircle.TC_Repeat);
        }
    }

    private void OnTime(object arg)
    {
    }

    /// <summary>
    /// Sends the group-tip request each timer cycle.
    /// </summary>
    private void Timeover(object arg)
    {
        CSMsgReqGetGroupTip tMsg = new CSMsgReqGetGroupTip();
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_TIP, new object[] { tMsg });
    }

    /// <summary>
    /// Points the tutorial focus at the bar button once the player holds 2600 or more diamonds and
    /// the per-account BarTip key is absent. It does not do this while the current tutorial step
    /// already targets UI_CityMain.
    /// </summary>
    private void ShowBarTalk()
    {
        if (UnitySystemConf.SystemData.m_uiDamond >= 2600 && !PlayerPrefs.HasKey(string.Concat(UnitySystemConf.SystemData.uID, JsonHashIDs.BarTip)))
        {
            CData_Tutorial_Element tStep = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(CTutorial.GetGuideId(), CTutorial.GetStepId());
            if (!tStep.GetError() && tStep.m_args.Length > 0 && tStep.m_args[0].Equals("UI_CityMain"))
            {
                return;
            }
            SetTutorialData();
        }
    }

    /// <summary>
    /// Setting s_Tip marks the focus frame as owned by this tip, so CloseBarTip closes it only in
    /// that case.
    /// </summary>
    private void SetTutorialData()
    {
        CTutorialFocus.GetInstance().s_Tip = true;
        CTutorialFocus.m_target = m_UIinfo.m_Button_Bar;
        Mgr.UI.Active(FrameID.FRAME_FOCUSUI);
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
    /// Begins the main-city tutorial while the rookie step is at most 1, and only when the found
    /// guide ID is higher than the current step.
    /// </summary>
    public void GuideStart()
    {
        if (UnitySystemConf.SystemData.m_ucRookieStep <= 1)
        {
            int nGuideId = CTutorial.GetIdByCondition(CTutorial.OnTutorCondition.TC_MainCity, 0);
            if (nGuideId > 0 && UnitySystemConf.SystemData.m_ucRookieStep < nGuideId)
            {
                CTutorial.Begin(nGuideId, null);
            }
        }
    }

    /// <summary>
    /// Orders activity configs by unlock level ascending. List.Sort is not stable, so configs with
    /// the same level have no guaranteed order.
    /// </summary>
    private int SortActiveCfgsList(CData_ActiveID_Element left, CData_ActiveID_Element right)
    {
        if (left.m_Limitelevel > right.m_Limitelevel)
        {
            return 1;
        }
        if (left.m_Limitelevel != right.m_Limitelevel)
        {
            return -1;
        }
        return 0;
    }

    #region 金币武装进入的自定义脚本
    /// <summary>
    /// Like the other tile handlers, it stops on a level lock or CheckTipLitPatch. Unlike them, it
    /// deactivates this city panel before opening spring hunting.
    /// </summary>
    public void OpenSpringHunt(GameObject go)
    {

        //释放资源
        UILinkMgr.Instance.Clear();

        LanraTra.SAY("MainCityButton#SpringHunt");

        if (IsAcitityLimitByLevel(ActiveID.Act_springhunt))
        {
            return;
        }

		if(MisaVia.LittlePackage.CheckTipLitPatch(true))
		{
			return;
		}
        DeActive();
        Mgr.UI.Active(FrameID.FRAME_SPRINGHUNTING, false);

        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken113);
    }

    /// <summary>
    /// Returns false when the player's level meets the activity's limit. Otherwise it shows a tip
    /// built from the stored format and the activity name, logs any format exception, and returns
    /// true.
    /// </summary>
    bool IsAcitityLimitByLevel(ActiveID activeid)
    {
        CData_ActiveID_Element element = CData_ActiveID.GetInstance().GetValue_ByActiveID((int)activeid);
        if (UnitySystemConf.SystemData.m_ucLevel >= element.m_Limitelevel)
        {
            return false;
        }
        try
        {
            string str = string.Format(m_strActEnterOpenLevelFmt, element.m_Limitelevel);
            str += (" " + element.m_ActiveName);
            MessageTip.Instance().Creat(Enum_MessageTipType.AcitityLevelLimit, 0, str);
        }
        catch (System.Exception e)
        {
            ILog.Warn(e.Message);
        }
        return true; 
    }

    public void OpenWarActDarkHunting(GameObject go)
    {
        //释放资源
        UILinkMgr.Instance.Clear();

        LanraTra.SAY("MainCityButton#DarkHunt");

        if (IsAcitityLimitByLevel(ActiveID.Act_DarkHurt))
        {
            return;
        }

		if(MisaVia.LittlePackage.CheckTipLitPatch(true))
		{
			return;
		}

       Mgr.UI.Active(FrameID.FRAME_WARACTDARKHUNTING);
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken111);

    }

    public void OpenHardChallenge(GameObject go)
    {
        //释放资源
        UILinkMgr.Instance.Clear();

        LanraTra.SAY("MainCityButton#HardChallenge");

        if (IsAcitityLimitByLevel(ActiveID.Act_HeroSkill))
        {
            return;
        }

		if(MisaVia.LittlePackage.CheckTipLitPatch(true))
		{
			return;
		}

       Mgr.UI.Active(FrameID.FRAME_HARDCHALLENGEMAIN);
      
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken110);

    }

    public void OpenHuntHome(GameObject go)
    {
        //释放资源
        UILinkMgr.Instance.Clear();

        LanraTra.SAY("MainCityButton#HuntHome");

        if (IsAcitityLimitByLevel(ActiveID.Act_HunterHome))
        {
            return;
        }

		if(MisaVia.LittlePackage.CheckTipLitPatch(true))
		{
			return;
		}

        // 委托猎人
        Mgr.UI.Active(FrameID.FRAME_HUNTERHOME,1);
    }
    public void OpenVortex(GameObject go)
    {
        //释放资源
        UILinkMgr.Instance.Clear();

        LanraTra.SAY("MainCityButton#Vortex");

        if (IsAcitityLimitByLevel(ActiveID.Act_Vortex))
        {
            return;
        }

        if(MisaVia.LittlePackage.CheckTipLitPatch(true))
        {
            return;
        }

        // 虚空
        Mgr.UI.Active(FrameID.FRAME_VORTEX);
    }

    public void OpenNoManLand(GameObject go)
    {
        //释放资源
        UILinkMgr.Instance.Clear();

        LanraTra.SAY("MainCityButton#NoManLand");

        if (IsAcitityLimitByLevel(ActiveID.Act_NoManLand))
        {
            return;
        }

        if (MisaVia.LittlePackage.CheckTipLitPatch(true))
        {
            return;
        }
        // 禁地
       Mgr.UI.Active(FrameID.FRAME_ECTYPENOMANLAND);
    }

    /// <summary>
    /// Territory does not open a frame here. It requests territory info from TerritoryData and
    /// stops on a level lock, without the patch check.
    /// </summary>
    public void OpenTerritory(GameObject go)
    {
        //释放资源
        UILinkMgr.Instance.Clear();

        LanraTra.SAY("MainCityButton#Territory");

        if (IsAcitityLimitByLevel(ActiveID.Act_PlunderCastle))
        {
            return;
        }

        // 领土
        TerritoryData.GetInstance().ReqForTerritoryInfo();

        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken112);
    }

    /// <summary>
    /// Loads the seven activity configs once. While loading, it publishes each unlock level to
    /// TerritoryData or WarEnter statics, sorts by level, and loads the locked-tip format. The
    /// Count guard makes every later call return immediately.
    /// </summary>
    private void InitActiveCfgs()
    {
        if (m_lstActiveCfgs.Count > 0)
        {
            return;
        }
        List<int> lst = new List<int>
        {
            (int)ActiveID.Act_DarkHurt,
            (int)ActiveID.Act_springhunt,
            (int)ActiveID.Act_HeroSkill,
            (int)ActiveID.Act_HunterHome,
            (int)ActiveID.Act_PlunderCastle,
            (int)ActiveID.Act_Vortex,
            (int)ActiveID.Act_NoManLand,
        };

        m_lstActiveCfgs.Clear();
        foreach (int i in lst)
        {
            CData_ActiveID_Element cfg = CData_ActiveID.GetInstance().GetValue_ByActiveID(i);
            m_lstActiveCfgs.Add(cfg);
            if (i == (int)ActiveID.Act_PlunderCastle)
            {
                TerritoryData.GetInstance().m_nTerritoryOpenLv = cfg.m_Limitelevel;
            }
            else if (i == (int)ActiveID.Act_springhunt)
            {
                WarEnter.m_iSpringHuntingOpenLV = cfg.m_Limitelevel;
            }
            else if (i == (int)ActiveID.Act_HunterHome)
            {
                WarEnter.m_iHunterOpenLV = cfg.m_Limitelevel;
            }
            else if (i == (int)ActiveID.Act_DarkHurt)
            {
                WarEnter.m_iDarkHuntingOpenLV = cfg.m_Limitelevel;
            }
            else if (i == (int)ActiveID.Act_Vortex)
            {
                WarEnter.m_vortexLvLimit = cfg.m_Limitelevel;
            }
            else if (i == (int)ActiveID.Act_NoManLand)
            {
                WarEnter.m_NoManLandLvLimit = cfg.m_Limitelevel;
            }
        }
        m_lstActiveCfgs.Sort(SortActiveCfgsList);
        CData_AttributeName_Element tAttNector = DataHelper.GetValue_ByIndex_AttributeName("ActEnterOpenLevel");
        {
            m_strActEnterOpenLevelFmt = tAttNector.m_Name;
        }

    }

	/// <summary>
	/// Builds or updates one tile per activity in unlock-level order. New tiles come from the
	/// prefab pool and get a fixed picture, titles and "Lv N" lock text. Every tile gets its click
	/// handler, locked/unlocked state, badges and texts refreshed.
	/// </summary>
	public void RefreshActivity()
	{
        InitActiveCfgs();

        int weekDay = GameUtility.GetInstance().GetWeekDayToday();
        var nBornOffset = 0;
        foreach (CData_ActiveID_Element cfg in m_lstActiveCfgs)
        {
            int id = cfg.m_ActiveID;// 活动id

            UnityEngine.GameObject checkObj = null;
            UI_WarChoiceUI WarChoiceUI = null;
            if (m_dicWarChoiceUIs.ContainsKey(id))
            {
                WarChoiceUI = m_dicWarChoiceUIs[id];
                checkObj =m_dicWarChoiceUIs[id].gameObject;
            }
            else
            {
                // New tiles are placed 160 units apart by list position. For example, the third
                // config sits at x = 320. nBornOffset also advances for cached tiles, so positions
                // stay aligned.
                checkObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_WarChoice);
                checkObj.transform.parent = m_UIinfo.m_GameObject_WarChoicePos.transform;
                float scale = 1;
                checkObj.transform.localScale = new UnityEngine.Vector3(scale, scale, scale);
                checkObj.transform.localPosition = new UnityEngine.Vector3(nBornOffset * 160, 0, 0);
                WarChoiceUI = checkObj.GetComponent<UI_WarChoiceUI>();
                // A tile missing any of its background sprites ends the whole refresh. That tile
                // is never cached and later activities are not processed.
                if (null == WarChoiceUI.m_Sprite_warbg
                    || null == WarChoiceUI.m_Sprite_warbg_Locked
                    || null == WarChoiceUI.m_Sprite_LockedShadow)
                {
                    return;
                }
                WarChoiceUI.m_Sprite_warbg.spriteName = cfg.m_picture;
                WarChoiceUI.m_Sprite_warbg_Locked.spriteName = cfg.m_picture;
                WarChoiceUI.m_Sprite_LockedShadow.spriteName = cfg.m_picture;
                m_dicWarChoiceUIs.Add(id, WarChoiceUI);


                try
                {
                    string strTemp = "Lv "+cfg.m_Limitelevel;
                    WarChoiceUI.m_Label_LockedText.text = strTemp;
                }
                catch (System.Exception e)
                {
                    ILog.Warn(e.Message);
                }
                WarChoiceUI.m_Label_Title.text = cfg.m_ActiveName;
                WarChoiceUI.m_Label_TitleShadow.text = cfg.m_ActiveName;
                WarChoiceUI.m_Label_Title_Locked.text = cfg.m_ActiveName;
                WarChoiceUI.m_Label_TitleShadow_Locked.text = cfg.m_ActiveName;
			}
			nBornOffset += 1;

            checkObj.SetActive(true);
            if (null == WarChoiceUI)
            {
                continue;
            }
			WarChoiceUI.m_GameObject_HeveReward.SetActive(false);
			WarChoiceUI.m_Label_TimeLast.gameObject.SetActive(false);  
            
			string LeftTimeText = string.Empty;
			int nCanEnterTimes = 0;
            string strResetTime = string.Empty;
            bool bIsHaveElite = false;
           
			// A tile is locked while the player's level is below the config's limit. The locked
			// and info panels are mutually exclusive.
			bool bIsLocked = UnitySystemConf.SystemData.m_ucLevel < cfg.m_Limitelevel;
            WarChoiceUI.m_ActLocked.SetActive(bIsLocked);
            WarChoiceUI.m_ActInfo.SetActive(!bIsLocked);

			switch ((ActiveID)id)
			{
				case ActiveID.Act_DarkHurt:
                    bool bNeedRed = Mgr.UI.GetPanel<WarActDarkHunting>(FrameID.FRAME_WARACTDARKHUNTING).IsRedPoingtNeedShow();
					bIsHaveElite = Mgr.UI.GetPanel<WarActDarkHunting>(FrameID.FRAME_WARACTDARKHUNTING).IsHaveEliteEctype();
                    strResetTime = "ActEnterDarkHuntingResetTime";
                    LeftTimeText = "ActEnterDarkHuntingLeftTimeText";
					nCanEnterTimes = Mgr.UI.GetPanel<WarActDarkHunting>(FrameID.FRAME_WARACTDARKHUNTING).GetCommonEctype();
					WarChoiceUI.m_Sprite_EventMark.gameObject.SetActive(bNeedRed);
					UIEventListener.Get(WarChoiceUI.m_Button_war).onClick = OpenWarActDarkHunting;

					// The double-reward mark shows when today matches any weekday in the row and
					// the multiplier is not 1. For example, Week [6, 7] with today 6 and Multiple
					// 2 shows it. Locked tiles never show it.
					CData_ActiveDouble_Element element = CData_ActiveDouble.GetInstance().GetValue_ByActiveID((int)ActiveID.Act_DarkHurt);
					bool bshow = false;
					if (element.GetError() == false)
					{
						for (int i = 0; i < element.m_Week.Length; i++)
						{
							bshow |= element.m_Week[i] == weekDay && element.m_Multiple != 1f;
						}
					}
					WarChoiceUI.m_GameObject_DoubleMark.SetActive(bshow && !bIsLocked);
					break;

				case ActiveID.Act_springhunt:
                    // 判断状态.
					bIsHaveElite = false;
                    strResetTime = "ActEnterSpringHuntingResetTime";
					nCanEnterTimes = Mgr.UI.GetPanel<SpringHunting>(FrameID.FRAME_SPRINGHUNTING).StillHaveHerotoFight();
                    LeftTimeText = "ActEnterSpringHuntingLeftTimeText";
					UIEventListener.Get(WarChoiceUI.m_Button_war).onClick = OpenSpringHunt;
					// 到这里红点出来.
					bool bSPringRedNeedShow = Mgr.UI.GetPanel<SpringHunting>(FrameID.FRAME_SPRINGHUNTING).IsNeedRedPointShow();
					WarChoiceUI.m_Sprite_EventMark.gameObject.SetActive(bSPringRedNeedShow);

					CData_ActiveDouble_Element springElement = CData_ActiveDouble.GetInstance().GetValue_ByActiveID((int)ActiveID.Act_springhunt);
					bool bResult = false;
					if (springElement.GetError() == false)
					{
						for (int i = 0; i < springElement.m_Week.Length; i++)
						{
							bResult |= springElement.m_Week[i] == weekDay && springElement.m_Multiple != 1f;
						}
					}
					WarChoiceUI.m_GameObject_DoubleMark.SetActive(bResult && !bIsLocked);
					break;
				case ActiveID.Act_HeroSkill:
					WarChoiceUI.m_Sprite_EventMark.gameObject.SetActive(CanHardChallenge());
                    bIsHaveElite = false;
					UIEventListener.Get(WarChoiceUI.m_Button_war).onClick = OpenHardChallenge;
					WarChoiceUI.m_GameObject_DoubleMark.SetActive(false);
					break;
                case ActiveID.Act_HunterHome:
                    UIEventListener.Get(WarChoiceUI.m_Button_war).onClick = OpenHuntHome;
                    WarChoiceUI.m_Sprite_EventMark.gameObject.SetActive(false);

                    // Hunter home is badged while refreshes used stay below the level row's
                    // m_Number, and only when unlocked.
                    CData_EctypeHunterExp_Element elementHunterExp = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(UnitySystemConf.SystemData.m_HunterLv);
                    if (!elementHunterExp.GetError() && UnitySystemConf.SystemData.m_HunterRefreshTime < elementHunterExp.m_Number)
                    {
                        WarChoiceUI.m_Sprite_EventMark.gameObject.SetActive(!bIsLocked);
                    }
                    CData_ActiveDouble_Element elementDouble = CData_ActiveDouble.GetInstance().GetValue_ByActiveID((int)ActiveID.Act_HunterHome);
                    bool bDoubleShow = false;
                    if (elementDouble.GetError() == false)
                    {
                        for (int i = 0; i < elementDouble.m_Week.Length; i++)
                        {
                            bDoubleShow |= elementDouble.m_Week[i] == weekDay && elementDouble.m_Multiple != 1f;
                        }
                    }
                    WarChoiceUI.m_GameObject_DoubleMark.SetActive(bDoubleShow && !bIsLocked);
                    break;
                case ActiveID.Act_PlunderCastle:
                    UIEventListener.Get(WarChoiceUI.m_Button_war).onClick = OpenTerritory;
                    WarChoiceUI.m_ActLocked.SetActive(bIsLocked);
                    WarChoiceUI.m_ActInfo.SetActive(!WarChoiceUI.m_ActLocked.activeSelf);
                    WarChoiceUI.m_Sprite_EventMark.gameObject.SetActive(TerritoryData.GetInstance().IsNowCanExploreTerritory());

                    int nRebateNum = TerritoryData.GetInstance().GetTerritoryRewardNum();
                    WarChoiceUI.m_Label_HeveRewardNum.text = nRebateNum.ToString();
                    WarChoiceUI.m_GameObject_HeveReward.SetActive(nRebateNum > 0);
                    WarChoiceUI.m_GameObject_DoubleMark.SetActive(false);
                    WarChoiceUI.m_Label_TimeLast.gameObject.SetActive(true);

                    UILabel tLabel = WarChoiceUI.m_Label_TimeLast.gameObject.GetComponent<UILabel>();
                    if (tLabel != null)
                    {
                        tLabel.enabled = nRebateNum == 0;
                    }
                    break;
                case ActiveID.Act_Vortex:
                    UIEventListener.Get(WarChoiceUI.m_Button_war).onClick = OpenVortex;
                    WarChoiceUI.m_GameObject_DoubleMark.SetActive(false);
                    bool bVortex = CanVortex();
                    // SetActive is skipped when the badge is already in the wanted state.
                    if (WarChoiceUI.m_Sprite_EventMark.gameObject.activeSelf != bVortex)
                    {
                        WarChoiceUI.m_Sprite_EventMark.gameObject.SetActive(bVortex);
                    }

                    break;
                case ActiveID.Act_NoManLand:
                    UIEventListener.Get(WarChoiceUI.m_Button_war).onClick = OpenNoManLand;
                   WarChoiceUI.m_GameObject_DoubleMark.SetActive(false);
                    bool bNoManLand = CanNoManLand();
                    if (WarChoiceUI.m_Sprite_EventMark.gameObject.activeSelf != bNoManLand)
                    {
                        WarChoiceUI.m_Sprite_EventMark.gameObject.SetActive(bNoManLand);
                    }
                    break;
			}

			WarChoiceUI.m_Label_RewardItem.gameObject.SetActive(false);

			WarChoiceUI.m_EliteComming.SetActive(bIsHaveElite);
            // The reset and left-time labels are written only when the attribute lookup succeeds.
            // Only the dark and spring hunting cases set these keys, and left-time text gets
            // nCanEnterTimes as its {0}.
            CData_AttributeName_Element tAttNectorResetTime = DataHelper.GetValue_ByIndex_AttributeName(strResetTime);
            if(!tAttNectorResetTime.GetError())
            {
                WarChoiceUI.m_Label_ResetTime.text = tAttNectorResetTime.m_Name;
            }


            CData_AttributeName_Element tAttNectorLeftTime = DataHelper.GetValue_ByIndex_AttributeName(LeftTimeText);
            if(!tAttNectorLeftTime.GetError())
            {
                string strLeftTimes = string.Format(tAttNectorLeftTime.m_Name, nCanEnterTimes);
                WarChoiceUI.m_Label_LeftTime.text = strLeftTimes;
            }

        }
    }

    /// <summary>
    /// Lets tutorials find a tile by activity ID. int.TryParse sets actid to 0 when the text is not
    /// a number, and an unknown ID returns null. Before any tile exists, the lookup goes to the
    /// base class.
    /// </summary>
    public override Component GetGuideComponent(string id, string name)
    {
        if (m_dicWarChoiceUIs.Count > 0)
        {
            int actid = 255;
            int.TryParse(id, out actid);

            if (!m_dicWarChoiceUIs.ContainsKey(actid))
            {
                return null;
            }

            UI_WarChoiceUI warchoice = m_dicWarChoiceUIs[actid];
            return warchoice;
        }
        else
        {
            return base.GetGuideComponent(id, name);
        }

    }

    /// <summary>
    /// True when the level meets the hero-skill limit and fewer than 5 resource-ectype buys have
    /// been used.
    /// </summary>
    public bool CanHardChallenge()
    {
        CData_ActiveID_Element ele = CData_ActiveID.GetInstance().GetValue_ByActiveID((int)ActiveID.Act_HeroSkill);
        bool bcan = true;
        if (UnitySystemConf.SystemData.m_ucLevel < ele.m_Limitelevel)
        {
            bcan = false;
        }
        if (SystemGlobal.m_activity.m_ucBuyResEctypeCount >= 5)
        {
            bcan=false;
        }
        return bcan;
    }

    /// <summary>
    /// True only when unlocked by level and the vortex panel reports at least one battle left.
    /// </summary>
    public bool CanVortex()
    {
        CData_ActiveID_Element ele = CData_ActiveID.GetInstance().GetValue_ByActiveID((int)ActiveID.Act_Vortex);
        bool bcan = false;
        if (ele.m_Limitelevel <= UnitySystemConf.SystemData.m_ucLevel)
        {
            CVortex cVortex = Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX);
            bcan = cVortex.GetCanBattleCount() > 0;
        }
        return bcan;
    }

    public bool CanNoManLand()
    {
        CData_ActiveID_Element ele = CData_ActiveID.GetInstance().GetValue_ByActiveID((int)ActiveID.Act_NoManLand);
        bool bcan = false;
        if (ele.m_Limitelevel <= UnitySystemConf.SystemData.m_ucLevel)
        {
            bcan = Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).IsCanNoManLand();
        }
        return bcan;
    }
    #endregion
    #region 主城界面调整
    /// <summary>
    /// Shifts edge widgets by the adapter's deltas from their captured original positions. For
    /// example, delta (20, 10) moves an avatar at (100, 50) to (120, 60). It returns before any
    /// move when the layout is not full-screen and uses camera FOV. On later calls it first passes
    /// three effect objects to FilterGameObject.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (m_UIinfo == null)
        {
            return;
        }

        ScreenAdapt tAdapt = GUIRoot.Instance.GetScreenAdapt();
        
        if(bInitScreenAdapt)
        {
            (Game.ResourceManager.Instance as Game.ResourceManager).FilterGameObject(common_ui_shouchong_shanguang);
            (Game.ResourceManager.Instance as Game.ResourceManager).FilterGameObject(common_ui_shouchong1);
            (Game.ResourceManager.Instance as Game.ResourceManager).FilterGameObject(common_ui_shouchong2);
        }

        if (!tAdapt.m_bUseFullScreen && tAdapt.m_bUseCameraFov)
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

        float x = m_AvatarVec3.x + tAdapt.m_fAdaptDeltaX;
        float y = m_AvatarVec3.y + tAdapt.m_fAdaptDeltaY;
        float z = m_AvatarVec3.z;
        m_UIinfo.m_Avatar.transform.localPosition = new Vector3(x, y, z);

        x = m_ActivityposVec3.x;
        y = m_ActivityposVec3.y + tAdapt.m_fAdaptDeltaY;
        z = m_ActivityposVec3.z;
        m_UIinfo.m_Activitypos.transform.localPosition = new Vector3(x, y, z);

        x = m_ButtonallposVec3.x + tAdapt.m_fAdaptDeltaX;
        y = m_ButtonallposVec3.y - tAdapt.m_fAdaptDeltaY;
        z = m_ButtonallposVec3.z;
        m_UIinfo.m_Buttonallpos.transform.localPosition = new Vector3(x, y, z);

        x = m_Button_FestivalActivityVec3.x + tAdapt.m_fAdaptDeltaX;
        y = m_Button_FestivalActivityVec3.y - tAdapt.m_fAdaptDeltaY;
        z = m_Button_FestivalActivityVec3.z;
        m_UIinfo.m_Button_FestivalActivity.transform.localPosition = new Vector3(x, y, z);

        // The consume area moves opposite to the avatar on both axes, and the chat button moves
        // only horizontally.
        x = m_ConsumePosVec3.x - tAdapt.m_fAdaptDeltaX;
        y = m_ConsumePosVec3.y - tAdapt.m_fAdaptDeltaY;
        z = m_ConsumePosVec3.z;
        m_UIinfo.m_ConsumePos.transform.localPosition = new Vector3(x, y, z);

        x = m_Button_chatintoVec3.x + tAdapt.m_fAdaptDeltaX;
        y = m_Button_chatintoVec3.y;
        z = m_Button_chatintoVec3.z;
        m_UIinfo.m_Button_chatinto.transform.localPosition = new Vector3(x, y, z);

        x = m_Background_blackbgVec3.x;
        y = m_Background_blackbgVec3.y - tAdapt.m_fAdaptDeltaY;
        z = m_Background_blackbgVec3.z;
        m_UIinfo.m_Background_blackbg.transform.localPosition = new Vector3(x, y, z);

        x = m_Sprite_BlackEdgVec3.x;
        y = m_Sprite_BlackEdgVec3.y + tAdapt.m_fAdaptDeltaY;
        z = m_Sprite_BlackEdgVec3.z;
        m_UIinfo.m_Sprite_BlackEdg.transform.localPosition = new Vector3(x, y, z);
    }
    #endregion
}
