/*
 * Builds and maintains an achievement list panel, with one row per achievement type, reading the
 * shared array UnitySystemConf.SystemData.achievesInfo and the static tier configuration from
 * CData_Achievement. For each type, ClientSetAchieveData first raises the stored progress from
 * live player data. AchieveItemUpdate then picks the row's state (claimed, claimable or in
 * progress), fills its labels, reward text and icon, and calls ShowCanGetReward, which sets the
 * red dots and re-sorts rows through AchievementSort. Each row's claim button sends an award
 * request and its jump button opens the related panel. Server replies go through UpdateData and
 * ReqAchieveAwardData, which advance the per-type tier index ucIndex and the received flag
 * ucIsReceive. Rows live in a static array indexed by type minus one, and types 19 and 20 get no
 * row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class AchievementFrame : UIBasePanel
{
    /// <summary>
    /// Sets the base-panel flags bHistory and bFullScreenUI before any view exists.
    /// </summary>
    public AchievementFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = true;
        bFullScreenUI = true;
    }

    /// <summary>
    /// Row widgets indexed by achievement type minus one; the array is static so the static
    /// AchieveItemUpdate can reach it. The slots for types 19 and 20 stay null because InitView
    /// skips them, and InitView reallocates the array on each call.
    /// </summary>
    static UI_AchievementInfoUI[] m_achieveInfo;

    /// <summary>
    /// Looks the component up on every access and returns null until FrameObj exists, so code that
    /// may run before the frame loads checks it first.
    /// </summary>
    UI_AchievementUI Script
    {
        get
        {
            if (FrameObj == null)
            {
                return null;
            }
            return FrameObj.GetComponent<UI_AchievementUI>();
        }
    }

    /// <summary>
    /// Refreshes the rows, puts the list back at the top and opens the resource bar panel; DeActive
    /// closes that bar again outside the main city.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
		
        RefreshShow();

        Script.m_ScrollBar.GetComponent<UIScrollBar>().value = 0.0f;

        //创建右上角UI
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
    }

    /// <summary>
    /// Set once InitView has created the rows and cleared in DeActive, so the next InitView builds
    /// them again; RefreshShow only runs its per-row update while this is false.
    /// </summary>
    bool isRefresh = false;
    //刷新初始界面
    protected override void InitView()
    {
        m_achieveInfo = new UI_AchievementInfoUI[UnitySystemConf.SystemData.achievesInfo.Length];
		
       if(isRefresh == false)
       {
        isRefresh = true;
        // Loop index i maps to type i+1, and each row starts i*120 units up: i=0 is type 1 at y=0
        // and i=2 is type 3 at y=240. AchievementSort later overwrites these positions with
        // downward offsets.
        for(int i=0;i<UnitySystemConf.SystemData.achievesInfo.Length;i++)
        {
            int type = i+1;
            // Types 19 and 20 (Ectype_op, TianTi_op) get no row, so their array slots stay null.
            if (19 == type || 20 == type)
            {
                continue;
            }
            
            GameObject frame = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_AchievementInfo, Script.m_Panel);
            frame.SetActive(true);
            frame.transform.localPosition = new Vector3(0.0f, i * 120, 0.0f);

            UI_AchievementInfoUI viewFrame = frame.GetComponent<UI_AchievementInfoUI>();
            // Stored before AchieveItemUpdate runs, because that method reads the row back through
            // m_achieveInfo[type-1].
            m_achieveInfo[i] = viewFrame;

            //刷新成就数据
            AchieveItemUpdate(type);
            //单个领取按钮响应
            UIEventListener.Get(viewFrame.m_ButtonGet).onClick = delegate(GameObject o)
            {
                // type is declared inside the loop, so each closure captures its own value and
                // each button requests its own type; the byte cast holds because types only go up
                // to 20.
                Mgr.RPC.Remote.achieveAward((byte)type);
            };

            //跳转按钮 响应
            UIEventListener.Get(viewFrame.m_ButtonGo).onClick = delegate(GameObject o)
            {
                GoToAchieve(type);
            };


        }
       }

        // Turns off the default click sound, because the handler below plays the back sound itself
        // before returning to the previously linked panel.
        UIEventListener.Get(Script.m_Back_Achievement).bPlayBtnMusic = false;
        //关闭按钮添加响应
       UIEventListener.Get(Script.m_Back_Achievement).onClick = delegate(GameObject o)
       {
           MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1, true);
           Mgr.UI.ShowLastLinkAndClosePanel(frameID, "");
       };

        Script.m_ScrollBar.GetComponent<UIScrollBar>().value = 0.0f;

        SetScreenAdapt();
    }

    bool bInitScreenAdapt = false;
    Vector3 m_TopTitleVec3;
    public override void SetScreenAdapt()
    {
        if (Script == null)
            return;

        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // Adaptation is skipped when the screen is not in full-screen mode and the camera-FOV mode
        // is in use.
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
            return;

        // The title's original position is cached on the first call, so each later call offsets
        // from that original rather than stacking. Example: original y=300 and m_fAdaptDeltaY=40
        // give 340 on every call, not 380 on the second.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = Script.m_TopTitle.transform.localPosition;
        }

        float fNewX = m_TopTitleVec3.x;
        float fNewY = m_TopTitleVec3.y + screenAdapt.m_fAdaptDeltaY;
        float fNewZ = m_TopTitleVec3.z;

        Script.m_TopTitle.transform.localPosition = new Vector3(fNewX, fNewY, fNewZ);
    }

    public void ShowCanGetReward()
    {
        bool bHasTask = false;
        // With no task frame, bHasTask stays false and the task red dot is hidden.
        TaskFrame recorder = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if (recorder != null)
        {
            bHasTask = recorder.IsHasTaskComplete() || recorder.IsHasMonthCardComplete() || recorder.IsHasPowerComplete() || recorder.GetAddPower2Flag() || recorder.IsHasDailyBoxComplete();
        }

        // The red dots and the sort are only touched while the panel object is active.
        if (Script.gameObject.activeSelf)
        {
            //成就
            Script.m_Sprite_AchievementPoint.gameObject.SetActive(IsHasAchieveComplete());

            //任务
            Script.m_Sprite_TaskPoint.gameObject.SetActive(bHasTask);

            AchievementSort();
        }
    }

    public override void DeInitView()
    {
        base.DeInitView();
    }

    /// <summary>
    /// The per-row update runs only while isRefresh is false. It passes i+1 for every slot,
    /// including 19 and 20, and AchieveItemUpdate returns early for those two.
    /// </summary>
    public void RefreshShow()
    {
        if (Script != null && isRefresh == false)
        {
            for (int i = 0; i < m_achieveInfo.Length; i++)
            {
                AchieveItemUpdate(i + 1);
            }
        }
         
		// Uses UnityEngine.Object's bool conversion, which is false for a null or destroyed
		// component.
		if(Script) {
		        //返回任务界面
        UIEventListener.Get(Script.m_Button_Task).onClick = OnBtnTask;

        Script.m_ScrollBar.GetComponent<UIScrollBar>().value = 0.0f;
		}

        //钱币
        UI_CityMainLogic.Instance().MoveMoneyInfo(Script.m_uipos.transform);

        //小红点
        ShowCanGetReward();

        // Passing 0 hides the task-done text effect.
        ShowTaskFnshCue(0);
    }

    //返回任务界面
    public void OnBtnTask(GameObject go)
    {
        // The panel is deactivated first, then navigation history is restarted at the task frame,
        // and then the task frame is opened. GoToAchieve also calls this with null for the level
        // type.
        DeActive();  

        UILinkMgr.Instance.ReStartHistory(FrameID.TASK_FRAME);
        Mgr.UI.Active(FrameID.TASK_FRAME, null, true, eUIPrioType.Prio_Default);
    }

    /// <summary> 
    /// 是否存在成就可以领取
    /// </summary>
    /// <returns></returns>
    public bool IsHasAchieveComplete()
    {
        bool bHasComplete = false;

        // Scans types 1..Length and skips 19 and 20. The config keys tiers from 1, so the current
        // tier is ucIndex+1. Example: ucIndex 2 looks up tier 3, and with uiNowNum 50, m_Value 50
        // and ucIsReceive 0 the method returns true.
        for (int i = 1; i <= UnitySystemConf.SystemData.achievesInfo.Length; i++)
        {
            int type = i;
            if (19 == type || 20 == type)
            {
                continue;
            }

            UnitySystemConf.SystemData.AchievesInfo info = UnitySystemConf.SystemData.achievesInfo[i - 1];
            CData_Achievement_Element element = CData_Achievement.GetInstance().GetValue_ByTypeAndIndex(i, info.ucIndex + 1);
            // Entries whose config lookup reports an error are skipped instead of compared.
            if (!element.GetError() && (info.uiNowNum >= element.m_Value) && info.ucIsReceive != 1)
            {
                bHasComplete = true;
                break;
            }
        }

        return bHasComplete;
    }

    
    public override void DeActive()
    {
        base.DeActive();

        // Cleared here so the next InitView rebuilds the rows.
        isRefresh = false;

        //关闭地图界面的小红点
        MapEctypeMenu Frame_MapEctypeMenu = Mgr.UI.GetPanel<MapEctypeMenu>(FrameID.FRAME_ECTYPEMENU);
        if (Frame_MapEctypeMenu.Actived == true)
        {
            Frame_MapEctypeMenu.ShowCanGetReward();
        }

        //关闭右上角UI
        if (UISceneLoading.Instance.m_SceneType != SceneType.mainCity &&
            Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).m_mainlistOpend == false)
        {
            Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
        }
    }

    /// <summary>
    /// 刷新成就条目
    /// </summary>
    /// <param name="type"></param>
    static void AchieveItemUpdate(int type) {

        //活动成就单独处理
        if (19 == type || 20 == type)
        {
            return;
        }

        //获取成就实际数据		
	    ClientSetAchieveData(type);
        // Read after ClientSetAchieveData, so uiNowNum already includes live values. The tier
        // advance below writes both AchInfo and the array slot.
        UnitySystemConf.SystemData.AchievesInfo AchInfo = UnitySystemConf.SystemData.achievesInfo[type-1];//成就实际信息
        Dictionary<int, CData_Achievement_Element> valueDic = CData_Achievement.GetInstance().GetValue_ByType(type);//成就静态数据
	
        // A type with no configured tiers hides its row.
        if(valueDic.Count == 0)
        {
            m_achieveInfo[type-1].gameObject.SetActive(false);
            return;
        }
        UI_AchievementInfoUI achieveInfo = m_achieveInfo[type-1];

        // Hides the row once ucIndex points past the last tier. Example: with 3 tiers, ucIndex 3
        // gives 4 > 3 and the row is hidden.
        if (AchInfo.ucIndex + 1 > valueDic.Count)
        {
            if (achieveInfo != null)
            {
                achieveInfo.gameObject.SetActive(false);
            }
            return;
        }

        // Config tiers are keyed from 1, so ucIndex 0 maps to key 1.
        CData_Achievement_Element element = valueDic[AchInfo.ucIndex+1];//成就静态变量

        // For the level type, a tier whose target exceeds the configured MaxLordLevel (parsed from
        // text) hides the row. The open frame is then re-sorted because the set of visible rows
        // changed.
        CData_ParameterConfig_Element valuemaxLv = CData_ParameterConfig.GetInstance().GetValue_ByIndex("MaxLordLevel");
        if (type == (int)AchType.m_ucLevel && element.m_Value > int.Parse(valuemaxLv.m_Value) && achieveInfo != null)
        {
            achieveInfo.gameObject.SetActive(false);
            AchievementFrame achieveframe = Mgr.UI.GetFrame(FrameID.ACHIEVEMENT_FRAME) as AchievementFrame;
            if (achieveframe != null)
                achieveframe.AchievementSort();

            return;
        }

        int countcount = valueDic.Count;

        // A claimed tier with further tiers after it moves on to the next tier as unclaimed.
        // Example: with 5 tiers, ucIndex 1 claimed becomes ucIndex 2 unclaimed. Only the last tier
        // keeps the claimed state.
        if (AchInfo.ucIsReceive == 1 && (AchInfo.ucIndex + 1) < (countcount))
        {
            AchInfo.ucIsReceive = 0;
            AchInfo.ucIndex = AchInfo.ucIndex + 1;
            UnitySystemConf.SystemData.achievesInfo[type - 1].ucIsReceive = 0;
            UnitySystemConf.SystemData.achievesInfo[type - 1].ucIndex = UnitySystemConf.SystemData.achievesInfo[type - 1].ucIndex + 1;
        }

        // On the last tier, a claimed row shows the complete badge and hides both buttons. In
        // every claimed case the progress bar and value labels are hidden.
        if (AchInfo.ucIsReceive == 1) //已领取
        {
            if (AchInfo.ucIndex + 1 >= countcount)
            {
                achieveInfo.m_Sprite_Complete.gameObject.SetActive(true);
                achieveInfo.m_ButtonGet.gameObject.SetActive(false);
                achieveInfo.m_ButtonGo.SetActive(false);
            }
            else
            {
                achieveInfo.m_Sprite_Complete.gameObject.SetActive(false);
                achieveInfo.m_ButtonGet.gameObject.SetActive(false);
            }
                achieveInfo.m_Achievemening.gameObject.SetActive(false);
                achieveInfo.m_Label_value.gameObject.SetActive(false);
                achieveInfo.m_Label_valuebg.gameObject.SetActive(false);

        }
        else //进行中
        {

            bool isOk = false;

            // isOk means progress has reached the tier target. It switches the row between claim
            // button plus OK background and progress bar plus labels.
            if (AchInfo.uiNowNum < element.m_Value)
                isOk = false;
            else
                isOk = true;

            achieveInfo.m_Achievemening.gameObject.SetActive(!isOk);
            achieveInfo.m_Label_value.gameObject.SetActive(!isOk);
            achieveInfo.m_Label_valuebg.gameObject.SetActive(!isOk);

            achieveInfo.m_ButtonGet.gameObject.SetActive(isOk);

            achieveInfo.m_Sprite_BgOk.gameObject.SetActive(isOk);

            achieveInfo.m_Sprite_Complete.gameObject.SetActive(false);

            UI_AchievementInfoUI mnA_AchievementInfoUI = m_achieveInfo[type - 1];

            // The jump button also needs the scene resource folder to pass isResFolderValidate.
            mnA_AchievementInfoUI.m_ButtonGo.SetActive(!isOk && MisaVia.LittlePackage.isResFolderValidate(eResFolderType.eResFolder_Scene));
                
        }

        achieveInfo.m_Label_name.text = element.m_Name;
        achieveInfo.m_Label_Describe.text = element.m_Describe;

		
        // enhance stays 0, so the target is only shown through float formatting.
        float enhance = 0;
		
        // payNum and the default branch produce the same text. ZhanHeroQuality subtracts 10 from
        // both sides so the display starts at 10 stars: quality 12 with target 15 shows "2/5".
        if(type == (int)AchType.payNum)
        {
            achieveInfo.m_Label_value.text = AchInfo.uiNowNum + "/" + ((float)(element.m_Value) + enhance);

        }
        else if (type == (int)AchType.ZhanHeroQuality)
        {//进度从10星开始显示

            achieveInfo.m_Label_value.text = (AchInfo.uiNowNum - 10) + "/" + ((float)(element.m_Value) + enhance - 10);; 
            
        }
	else
	{
            achieveInfo.m_Label_value.text = AchInfo.uiNowNum + "/" + ((float)(element.m_Value) + enhance);
	}

        // Both branches compute the raw ratio, so for ZhanHeroQuality the bar shows 12/15 = 0.8
        // while the label shows 2/5.
        if (type == (int)AchType.ZhanHeroQuality)
        {
            achieveInfo.m_Achievemening.value = ((float)(AchInfo.uiNowNum)) / ((float)(element.m_Value));
        }
        else
        {
            achieveInfo.m_Achievemening.value = ((float)(AchInfo.uiNowNum)) / ((float)(element.m_Value));
        }


        //奖励物品图标和边框
        int achievePic = element.m_AchievePic;
        // The reward icon comes from item config. The atlas is swapped only when CommAtlas knows
        // its name, and the quality frame sprite is built from the item's quality unless the item
        // type is 5.
        CData_Item_Element itemCD = CData_Item.GetInstance().GetValue_ByItemID(achievePic);
        if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(itemCD.m_atlas))
        {
            achieveInfo.m_RewardItemPos.atlas = Mgr.UI.CommAtlas.m_IconAtlas[itemCD.m_atlas];
        }
        achieveInfo.m_RewardItemPos.spriteName = itemCD.m_Icon;
        achieveInfo.m_Sprite_Iconquality.spriteName = "iconquality_" + itemCD.m_Quality;
        if (5 == itemCD.m_Type)
        {
            achieveInfo.m_Sprite_Iconquality.spriteName = "nopicture";
        }
        string rewardString = string.Empty;
        //奖励描述
        //奖励部分的处理
        //奖励物品
        if (element.m_RewardItem != 0)
        {
            CData_Item_Element rewardItem = CData_Item.GetInstance().GetValue_ByItemID(element.m_RewardItem);

            rewardString += rewardItem.m_ItemName + "×" + element.m_RewardItemNum + "，";
        }

        //奖励钻石

        //钻石
        if (element.m_RewardDiamond != 0)
        {
            // Diamond rewards take their display name from item ID 50.
            CData_Item_Element diamondItem = CData_Item.GetInstance().GetValue_ByItemID(50);

            rewardString += diamondItem.m_ItemName + "×" + element.m_RewardDiamond + "，";
        }

        //去最后一个逗号
        achieveInfo.m_Label_RewardVolue.text = rewardString.Length > 0 ? rewardString.Substring(0, rewardString.Length - 1) : rewardString;


        // After each row update the open frame recomputes its red dots and re-sorts the rows.
        AchievementFrame achieveframe2 = Mgr.UI.GetFrame(FrameID.ACHIEVEMENT_FRAME) as AchievementFrame;
        if (achieveframe2 != null)
            achieveframe2.ShowCanGetReward();
    }


	
    /// <summary>
    /// 根据类型设置数据
    /// </summary>
    /// <param name="type"></param>
    public static void ClientSetAchieveData(int type)
    {
		
        // Returns when hero info is not loaded, and logs and returns when the type is outside
        // 1..achievesInfo.Length.
        if (UnitySystemConf.SystemData.m_heroInfos==null) {
		  return;
		  }
        if (type <= 0 || type > UnitySystemConf.SystemData.achievesInfo.Length)
        {
            ILog.Warn("msg error,type="+type);
            return;
        }        
        // Starts from the stored progress; the switch replaces it with a live value only for types
        // the client can compute, and other types keep what is stored.
        int val = UnitySystemConf.SystemData.achievesInfo[type - 1].uiNowNum;
        switch ((AchType)type)
        {
            case AchType.m_ucLevel:
                val = UnitySystemConf.SystemData.m_ucLevel;
                break;
            case AchType.m_ucCommandLv:
                val = UnitySystemConf.SystemData.m_ucCommandLv;
                break;
            case AchType.HeroCount:
                {
                    if (UnitySystemConf.SystemData.m_heroInfos == null)
                    {
                        ILog.Warn("Error---SystemData.m_heroInfos = null");
                    }
                    else
                    {
                        val = UnitySystemConf.SystemData.m_heroInfos.Count;
                    }
                }
                break;
            case AchType.ZhanHeroQuality:
                if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(Data_HeroProperty.m_MainHeroID))
                {
                    val = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.m_MainHeroID].m_heroQuality;
                }
                break;
            case AchType.arenaStar:
                val = (int)UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint;
                break;
            case AchType.payNum:
                val = (int)UnitySystemConf.SystemData.m_uiTotalCashAdd;
                break;
            // SuitCharmLv always yields 0, so it never raises the stored value.
            case AchType.SuitCharmLv:
                int lv = 0;
                val = lv;
                break;

            case AchType.YuanLiZhiDian:
                if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(Data_HeroProperty.m_MainHeroID))
                {//当前英雄已激活
                    val = UnitySystemConf.SystemData.GetEquipIntensifyMinLv(Data_HeroProperty.m_MainHeroID);
                }
                break;

            case AchType.WangZheZhiShi:
                val = Data_HeroProperty.GetData().TotalAbility();
                break;

            case AchType.GunKing:
                val = GunSkillData.GetInstance().GetAllGunLV();
                break;

            case AchType.StarGod:
                val = LeadSummon.Instance().SummonMaxLv();
                break;

            case AchType.TianTi:
                val = UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex;
                break;
            case AchType.Ectype_op:
                // Combines map and stage into one number: map 3, stage 7 gives 307.
                val = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 100 + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex;
                break;
            case AchType.TianTi_op:
                val = UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucHistoryLadderIndex;
                break;
            default:
                break;
        }
        // Progress is only ever raised here, never lowered.
        if (val > UnitySystemConf.SystemData.achievesInfo[type - 1].uiNowNum)
        {
            UnitySystemConf.SystemData.achievesInfo[type - 1].uiNowNum = val;
        }

    }

    /// <summary>
    /// Starts at int.MinValue so the first call to SaveAttackHeroAbilityMaxValue always replaces
    /// it.
    /// </summary>
    static public int m_AttackHeroAbilityMax = int.MinValue;//记录历史出战英雄最高战斗力

    /// <summary>
    /// Values act as achievement types and index achievesInfo as type minus one. 17 is left out,
    /// and TianTi is pinned to 18 so the last two members are 19 and 20.
    /// </summary>
    public enum AchType
    {
        none = 0,
        m_ucLevel,	// 1
        m_ucCommandLv,	// 2
        PlunderCastleCount,	// 3
        HeroCount,	// 4
        cityLv,	// 5
        comboCount,	// 6
        counterCount,	// 7
        DragonLarCount,	// 8
        ZhanHeroQuality,	// 9
        arenaStar,	// 10
        payNum,	// 11
        SuitCharmLv,	// 12
        YuanLiZhiDian,//13
        WangZheZhiShi,//14
        GunKing,//15
        StarGod,//16
        TianTi = 18,//18
        Ectype_op,//19
        TianTi_op,//20
    }

    //跳转按钮
    void GoToAchieve(int typeg)
    {
        // Opens the panel related to each type. Some branches close this panel first, some close
        // it afterwards and some leave it open. Types without a case (SuitCharmLv, 19, 20) do
        // nothing.
        switch ((AchType)typeg)
        {
            case AchType.m_ucLevel:
                {
                    OnBtnTask(null);
                    break;
                }
            case AchType.m_ucCommandLv:
                {
                    if (FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_LordButton, true))
                    {
                        Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, eRoleFrameSubType.Type_Lord, true);
                    }
                    break;
                }
            case AchType.PlunderCastleCount://掠夺城堡
                {
                    Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                    UI_CityMainLogic.Instance().ShowFightPlace();
                    break;
                }
            case AchType.HeroCount:
                {
                    UI_CityMainLogic.Instance().ShowBar();
                    break;
                }
            case AchType.cityLv:
                {
                    Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                    Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).GotoBloodPos(null);
                    break;
                }
            case AchType.comboCount:
                {
                    UI_CityMainLogic.Instance().OpenMissionScreen(null);
                    break;
                }
            case AchType.counterCount:
                {
                    UI_CityMainLogic.Instance().OpenMissionScreen(null);
                    break;
                }
            case AchType.DragonLarCount:
                {
                    Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                    Mgr.UI.Active(FrameID.FRAME_WARACTDARKHUNTING, null, true, eUIPrioType.Prio_Default);
                    break;
                }
            case AchType.ZhanHeroQuality:
                {
                    Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                    OpenHeroInfo.Instance().OpenHeroView(Data_HeroProperty.MainHeroID);
                    UIHeroDetailInfo.GetInstance().OpenHeroEvolution(false);
                    break;
                }
            case AchType.arenaStar:
                {
                    Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                    UI_CityMainLogic.Instance().ShowFightPlace();
                    break;
                }
            case AchType.payNum:
                {
                    Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true, eUIPrioType.Prio_Default);
                    break;
                }
            case AchType.YuanLiZhiDian:
                {//强化
                    OpenHeroInfo.Instance().OpenHeroView(Data_HeroProperty.MainHeroID);
                    UIHeroDetailInfo.GetInstance().OpenHeroIntensify();
                    break;
                }
            case AchType.WangZheZhiShi:
                {//战斗力
                    Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                    UI_CityMainLogic.Instance().LinkHeroList(null);
                    break;
                }
            case AchType.GunKing:
                {//军权
                    Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                    Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, eRoleFrameSubType.Type_Gun, true);
                    break;
                }
            case AchType.StarGod:
                {
                    Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, eRoleFrameSubType.Type_Summon, true);
                    Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                    break;
                }
            case AchType.TianTi:
                {//天梯
                    UI_CityMainLogic.Instance().ShowFightPlace();
                    Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                    break;
                }
            default:
                {
                    break;
                }
        }
    }

    public void AchievementSort()
    {
        // Null and hidden rows are skipped. Rows with an active claim button come first, then the
        // rest, each group in array order, stacked 120 units down from y=0 at x=3. Example:
        // claimable types 4 and 9 plus type 1 give type 4 at 0, type 9 at -120 and type 1 at -240.
        List<UI_AchievementInfoUI> m_CanGetAchieveList = new List<UI_AchievementInfoUI>();
        List<UI_AchievementInfoUI> m_NoGetAchieveList = new List<UI_AchievementInfoUI>();

        for (int i = 0; i < m_achieveInfo.Length; i++)
        {
            UI_AchievementInfoUI m_ItemAchieve = m_achieveInfo[i];
            if (m_ItemAchieve == null)
                continue;

            if(!m_ItemAchieve.gameObject.activeSelf)
                continue;

            if (m_ItemAchieve.m_ButtonGet.activeSelf)
                m_CanGetAchieveList.Add(m_ItemAchieve);
            else
                m_NoGetAchieveList.Add(m_ItemAchieve);
        }

        int i2 = 0;
        foreach (UI_AchievementInfoUI item in m_CanGetAchieveList)
        {
            item.transform.localPosition = new Vector3(3, -i2 * 120, 0.0f);
            i2++;
        }
        foreach (UI_AchievementInfoUI item in m_NoGetAchieveList)
        {
            item.transform.localPosition = new Vector3(3, -i2 * 120, 0.0f);
            i2++;
        }
    }

    /// <summary>
    /// 记录出战英雄最高的战斗力
    /// </summary>
    public static void SaveAttackHeroAbilityMaxValue(int[] curAttackHero)
    {
        // Sums Class_HeroProperty.Att over the given heroes and keeps the sum when it beats the
        // record. An empty array sums to 0.
        int nCurHeroPower = 0;

        for (int i = 0; i < curAttackHero.Length; i++)
        {
            nCurHeroPower += (int)Class_HeroProperty.Att(curAttackHero[i]);
        }

        if (nCurHeroPower > m_AttackHeroAbilityMax)
        {
            m_AttackHeroAbilityMax = nCurHeroPower;
        }
    }

    //赋值最强需要更改
    public static void ReqAchieveAwardData(int type, int number)
    {
        // Acts only when stored progress is below number. The last tier's target comes from key
        // Count, since keys start at 1, and progress is set to the larger of number and that
        // target. Example: number 30 with a last target of 100 stores 100.
        if (UnitySystemConf.SystemData.achievesInfo[type - 1].uiNowNum < number)
        {
            Dictionary<int, CData_Achievement_Element> valueDic = CData_Achievement.GetInstance().GetValue_ByType(type);

            int dev = valueDic[valueDic.Count].m_Value;
            UnitySystemConf.SystemData.AchievesInfo AchInfo = UnitySystemConf.SystemData.achievesInfo[type - 1];//成就实际信息
            AchInfo.uiNowNum = number >= dev ?number : dev;
            // Advances a claimed tier the same way AchieveItemUpdate does, then sends the stored
            // progress to the server.
            if (AchInfo.ucIsReceive == 1 && (AchInfo.ucIndex + 1) < (valueDic.Count))
            {
                AchInfo.ucIndex = AchInfo.ucIndex + 1;
                AchInfo.ucIsReceive = 0;
            }
            Mgr.RPC.Remote.achieveAwardData((byte)type, UnitySystemConf.SystemData.achievesInfo[type - 1].uiNowNum);
        }
    }

    /// <summary>
    /// 服务器发送过来的成就完成
    /// </summary>
    /// <param name="type"></param>
    public static void UpdateData(int type)
    {
         int index = type - 1;

        // Marks the current tier received. If another tier follows, the index advances and the
        // flag resets; on the last tier it stays received. Example: with 3 tiers, ucIndex 2 stays
        // at 2, received.
        UnitySystemConf.SystemData.achievesInfo[index].ucIsReceive = 1;//当前索引数据变为已领取

        Dictionary<int, CData_Achievement_Element> countkey = CData_Achievement.GetInstance().GetValue_ByType(type);
        if ((UnitySystemConf.SystemData.achievesInfo[index].ucIndex + 1) < (countkey.Count))
        {
            UnitySystemConf.SystemData.achievesInfo[index].ucIndex = UnitySystemConf.SystemData.achievesInfo[index].ucIndex + 1;
            UnitySystemConf.SystemData.achievesInfo[index].ucIsReceive = 0;//当前索引数据变为进行中
        }


        // Refreshes whichever related panels are open: this panel's row, the level-up panel for
        // the level type and the recharge-related panel for payNum.
        if (Mgr.UI.GetPanel<AchievementFrame>(FrameID.ACHIEVEMENT_FRAME).actived)
        {
            AchieveItemUpdate(type);
        }

        if (Mgr.UI.GetPanel<CAchievementLvUp>(FrameID.FRAME_ACHIEVEMENTLVUP).actived && type == (int)(AchType.m_ucLevel))
        {
            Mgr.UI.GetPanel<CAchievementLvUp>(FrameID.FRAME_ACHIEVEMENTLVUP).PlayAchieveLvUp();
        }

        if (Mgr.UI.GetPanel<CBusAchievement>(FrameID.FRAME_BUSACHIEVEMENT).actived && type == (int)(AchType.payNum))
        {
            Mgr.UI.GetPanel<CBusAchievement>(FrameID.FRAME_BUSACHIEVEMENT).ShowUI();
        }
 
		// && binds tighter than ||, so this means "activity dialog active and type is 19 or 20".
		if(Mgr.UI.GetPanel<UI_Activity_Dlg>(FrameID.UI_Activity).actived && type==20 || Mgr.UI.GetPanel<UI_Activity_Dlg>(FrameID.UI_Activity).actived && type==19) 
		{
            Mgr.UI.GetPanel<UI_Activity_Dlg>(FrameID.UI_Activity).RefreshView();
		}
    }

    //任务界面显示
    
    public void ShowTaskFnshCue(byte con)
    {
        // A positive con shows the effect and restarts each of its tweeners from the beginning,
        // and 0 hides it.
        if (null == Script)
        {
            return;
        }
        
        if (null != Script.m_GameObject_EffTextTaskDone)
        {
            Script.m_GameObject_EffTextTaskDone.SetActive(con > 0);
            if (con > 0) {
              GameObject efftext = Script.m_GameObject_EffTextTaskDone.gameObject;

              UITweener[] effs = efftext.GetComponentsInChildren<UITweener>();
              foreach (UITweener mt in effs)
              {
                  mt.ResetToBeginning();
                  mt.PlayForward();
              }
            }
        }
    }
}
