/*
 * Shows a scrolling list of tiered achievements and keeps each row's progress, reward and buttons
 * in step with the shared per-type records in UnitySystemConf.SystemData.achievesInfo, where an
 * achievement type N lives at slot N-1. InitView builds one row per slot into the static
 * m_achieveInfo array, and AchieveItemUpdate fills each row. AchieveItemUpdate first calls
 * ClientSetAchieveData to raise the stored count from local game state, then picks the current
 * tier from CData_Achievement. After any row changes, ShowCanGetReward refreshes the notice
 * markers and AchievementSort re-stacks the rows so claimable ones come first. UpdateData and
 * ReqAchieveAwardData are static entry points that change the shared records from outside and
 * refresh whichever panels are open; types 19 and 20 are kept in the records but never get a row
 * here.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Full-screen achievement panel; its row array and the row-update logic are static so that
/// UpdateData can refresh rows without holding a frame instance.
/// </summary>
class AchievementFrame : UIBasePanel
{
    //成就的类型枚举
    public enum AchType
    {
        none                  = 0,
        m_ucLevel             = 1,        //玩家提升等级1次
        m_ucCommandLv         = 2,        //队长等级提升1次 
        PlunderCastleCount    = 3,        //抢领地成公击次数1次
        HeroCount             = 4,        //将领数量提升1个   
        cityLv                = 5,        //城池等级提升1级
        comboCount            = 6,        //连击结算次数1次 
        counterCount          = 7,        //反击结算次数1次 
        DragonLarCount        = 8,        //击败地下城（挖宝）1次   
        ZhanHeroQuality       = 9,        //战斗中将领品质提升到紫将
        arenaStar             = 10,       //竞技场的段位提升一个小段   
        payNum                = 11,       //累计充值金额达到1000元   
        SuitCharmLv           = 12,       //魅力套装提升10级  //废弃
        YuanLiZhiDian         = 13,       //战斗中将领的能量装备强化总等级达到10级  
        WangZheZhiShi         = 14,       //任意将领的综合战力达到100
        GunKing               = 15,       //炮弹等级提升5级
        StarGod               = 16,       //星神等级提升到2级
        TianTi                = 18,       //拥有天梯积分
        Ectype_op             = 19,       //副本2等奖
        TianTi_op             = 20,       //天梯2等奖
    };

    /// <summary>
    /// One entry per achievesInfo slot, indexed by type-1; slots for types 19 and 20 are left null
    /// because InitView skips them.
    /// </summary>
    private static UI_AchievementInfoUI[] m_achieveInfo;
    /// <summary>
    /// Guards InitView so rows are created only once per opening; DeActive clears it so the next
    /// opening builds them again.
    /// </summary>
    bool isRefresh = false;
    /// <summary>
    /// Starts at int.MinValue so the first SaveAttackHeroAbilityMaxValue call always stores its
    /// sum, even a sum of 0.
    /// </summary>
    public static int m_AttackHeroAbilityMax = int.MinValue;

    /// <summary>
    /// Set once the title's original position has been cached, so later adapt calls offset from
    /// that base instead of adding the delta again and again.
    /// </summary>
    bool bInitScreenAdapt = false;
    Vector3 m_TopTitleVec3;

    //
    public AchievementFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = true;
        bFullScreenUI = true;


    }

    /// <summary>
    /// Looks the view component up on every access and yields null while the frame object is not
    /// loaded, so callers that may run early check it first.
    /// </summary>
    private UI_AchievementUI Script
    {
        get
        {
            return FrameObj ? FrameObj.GetComponent<UI_AchievementUI>() : null;
        }
    }
    //资源加载完成
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        RefreshShow();
        Script.m_ScrollBar.GetComponent<UIScrollBar>().value = 0.0f;

        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR,null, true, eUIPrioType.Prio_Default);
    }

    protected override void InitView()
    {
        // The array is rebuilt on every InitView, so row references from an earlier opening are
        // dropped even when the build loop below is skipped.
        m_achieveInfo = new UI_AchievementInfoUI[UnitySystemConf.SystemData.achievesInfo.Length];
        if (!isRefresh)
        {
            isRefresh = true;
            for (int i = 0; i < UnitySystemConf.SystemData.achievesInfo.Length; i++)
            {
                // Loop index i maps to type i+1, so the row is stored at m_achieveInfo[i] =
                // [type-1], which is where AchieveItemUpdate looks it up.
                int type = i + 1;
                if (type == 19 || type == 20)
                    continue;
                GameObject achievementInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_AchievementInfo, Script.m_Panel);
                achievementInfo.SetActive(true);
                // This starting position is temporary; AchieveItemUpdate ends by calling
                // ShowCanGetReward, which re-stacks the visible rows through AchievementSort.
                achievementInfo.transform.localPosition = new Vector3(0, i * 120, 0);
                UI_AchievementInfoUI achieveInfoUI = achievementInfo.GetComponent<UI_AchievementInfoUI>();
                m_achieveInfo[i] = achieveInfoUI;
                AchieveItemUpdate(type);

                // type is declared inside the loop body, so each button's handler keeps its own
                // type value; the claim request sends it as a byte.
                UIEventListener.Get(achieveInfoUI.m_ButtonGet).onClick = (go =>
                    {
                        Mgr.RPC.Remote.achieveAward((byte)type);
                    });

                UIEventListener.Get(achieveInfoUI.m_ButtonGo).onClick = (go =>
                {
                    GoToAchieve(type);
                });
            }
        }

        UIEventListener.Get(Script.m_Back_Achievement).bPlayBtnMusic = false;
        // Button sound is turned off above so that this handler can play the dedicated back sound
        // before it returns to the previous linked panel.
        UIEventListener.Get(Script.m_Back_Achievement).onClick = (o =>
            {
                MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1, true);
                Mgr.UI.ShowLastLinkAndClosePanel(frameID, string.Empty);
            });

        Script.m_ScrollBar.GetComponent<UIScrollBar>().value = 0.0f;
        SetScreenAdapt();
    }

    /// <summary>
    /// Moves the top title down or up by the adapter's vertical delta, but leaves it alone when the
    /// camera-FOV mode is used without full screen.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (Script == null)
        {
            return;
        }
        ScreenAdapt sa = GUIRoot.Instance.GetScreenAdapt();
        if (!sa.m_bUseFullScreen && sa.m_bUseCameraFov)   //摄像头修改FOV  平板
        {
            return;
        }

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = Script.m_TopTitle.transform.localPosition;
        }
        float x = m_TopTitleVec3.x;
        float y = m_TopTitleVec3.y + sa.m_fAdaptDeltaY;
        float z = m_TopTitleVec3.z;
        Script.m_TopTitle.transform.localPosition = new Vector3(x, y, z);
    }

    /// <summary>
    /// 设置活动，任务，成就参加UI主界面
    /// </summary>
    public void ShowCanGetReward()
    {
        bool isHasTaskButtonComplete = false;
        // The task marker is lit if the task frame reports any one of its completable states; with
        // no task frame it stays off.
        TaskFrame taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if (taskFrame != null)
        {
            isHasTaskButtonComplete = taskFrame.IsHasTaskComplete() || taskFrame.IsHasMonthCardComplete() ||
                taskFrame.IsHasPowerComplete() || taskFrame.GetAddPower2Flag() || taskFrame.IsHasDailyBoxComplete();
        }

        // Markers and sorting are only touched while the view object is active.
        if (Script.gameObject.activeSelf)
        {
            Script.m_Sprite_AchievementPoint.gameObject.SetActive(this.IsHasAchieveComplete());
            Script.m_Sprite_TaskPoint.gameObject.SetActive(isHasTaskButtonComplete);
            AchievementSort();
        }
    }
    public override void DeInitView()
    {
        base.DeInitView();
    }



    //显示
    public void RefreshShow()
    {
        if (Script != null)
        {
            if (!isRefresh)
            {
                for (int i = 0; i < m_achieveInfo.Length; i++)
                {
                    AchieveItemUpdate(i + 1);
                }
            }
        }

        if (Script)
        {
            UIEventListener.Get(Script.m_Button_Task).onClick = OnBtnTask;
            Script.m_ScrollBar.GetComponent<UIScrollBar>().value = 0f;
        }

        // Script is dereferenced here without the null checks used above.
        UI_CityMainLogic.Instance().MoveMoneyInfo(Script.m_uipos.transform);

        ShowCanGetReward();
        // Passing 0 hides the task-done effect.
        ShowTaskFnshCue(0);
    }

    /// <summary>
    /// Leaves this panel and starts a fresh navigation history rooted at the task frame before
    /// opening it.
    /// </summary>
    public void OnBtnTask(GameObject go)
    {
        this.DeActive();

        UILinkMgr.Instance.ReStartHistory(FrameID.TASK_FRAME);
        Mgr.UI.Active(FrameID.TASK_FRAME, null, true, eUIPrioType.Prio_Default);   
    }

    /// <summary>
    /// Returns true as soon as one type's current tier (key ucIndex+1) has its target reached but
    /// its reward not yet received; types 19 and 20 and tiers the table reports as errors are
    /// skipped. For example, uiNowNum 12 against m_Value 10 with ucIsReceive 0 counts as
    /// completable.
    /// </summary>
    public bool IsHasAchieveComplete()
    {
        bool isHasComplete = false;
        for (int i = 1; i <= UnitySystemConf.SystemData.achievesInfo.Length; i++)
        {
            int type = i;
            if (type == 19 || type == 20)
                continue;
            UnitySystemConf.SystemData.AchievesInfo achieveInfo = UnitySystemConf.SystemData.achievesInfo[i - 1];
            CData_Achievement_Element achieve_Data = CData_Achievement.GetInstance().GetValue_ByTypeAndIndex(i, achieveInfo.ucIndex + 1);
            if (!achieve_Data.GetError())
            {
                if (achieveInfo.uiNowNum >= achieve_Data.m_Value && achieveInfo.ucIsReceive != 1)
                {
                    isHasComplete = true;
                    break;
                }
            }
        }

        return isHasComplete;
    }

    public override void DeActive()
    {
        base.DeActive();
        // Clearing the flag makes the next InitView create the rows again.
        isRefresh = false;
        // The dungeon menu recomputes its own reward marker, since claims made here can change it.
        MapEctypeMenu map_info = Mgr.UI.GetPanel<MapEctypeMenu>(FrameID.FRAME_ECTYPEMENU);
        if (map_info.Actived)
        {
            map_info.ShowCanGetReward();
        }

        // Outside the main city the resource bar opened by ActiveComplete is closed again, unless
        // the map's main list still needs it.
        if (UISceneLoading.Instance.m_SceneType != SceneType.mainCity)
        {
            MapFrame mapFrame = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
            if (!mapFrame.m_mainlistOpend) Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();

        }
    }

    //成就条目更新
    private static void AchieveItemUpdate(int type)
    {
        if (type == 19 || type == 20)
            return;

        ClientSetAchieveData(type);
        UnitySystemConf.SystemData.AchievesInfo data = UnitySystemConf.SystemData.achievesInfo[type - 1];
        Dictionary<int, CData_Achievement_Element> list = CData_Achievement.GetInstance().GetValue_ByType(type);
        // A type with no tiers in the table has its row hidden.
        if (list.Count == 0)
        {
            m_achieveInfo[type - 1].gameObject.SetActive(false);
            return;
        }
        UI_AchievementInfoUI achieveUI = m_achieveInfo[type - 1];

        // When the index is past the last tier there is nothing to show, so the row is hidden.
        if (data.ucIndex + 1 > list.Count)
        {
            if (achieveUI != null)
                achieveUI.gameObject.SetActive(false);
            return;
        }
        // 当玩家等级达到上限时，将不显示“玩家提升等级”的成就，甚至于完成后的成就
        CData_Achievement_Element achieveInfo = list[data.ucIndex + 1];
        CData_ParameterConfig_Element param = CData_ParameterConfig.GetInstance().GetValue_ByIndex("MaxLordLevel");
        // Type 1 rows are hidden once the current tier's target exceeds the MaxLordLevel
        // parameter, and the list is then re-sorted to close the gap.
        if ( type == 1 && achieveInfo.m_Value > int.Parse(param.m_Value) && achieveUI != null)
        {
            achieveUI.gameObject.SetActive(false);
            AchievementFrame achieveFrame = Mgr.UI.GetFrame(FrameID.ACHIEVEMENT_FRAME) as AchievementFrame;
            if (achieveFrame != null)
                achieveFrame.AchievementSort();
            return;
        }

        int count = list.Count;
        // A received tier that is not the last one moves the row on to the next tier with the
        // received flag cleared; the local data and the shared array entry are both updated so
        // this method and later readers agree.
        if (data.ucIsReceive == 1 && data.ucIndex + 1 < count)
        {
            data.ucIsReceive = 0;
            data.ucIndex++;
            UnitySystemConf.SystemData.achievesInfo[type - 1].ucIsReceive = 0;
            UnitySystemConf.SystemData.achievesInfo[type - 1].ucIndex++;
        }

        // Still received at this point means the last tier was claimed: the row shows the complete
        // mark with no claim or go button. The else case, a claimed tier that is not last, appears
        // only when the advance above did not happen.
        if (data.ucIsReceive == 1)
        {
            if (data.ucIndex + 1 >= count)
            {
                achieveUI.m_Sprite_Complete.gameObject.SetActive(true);
                achieveUI.m_ButtonGet.gameObject.SetActive(false);
                achieveUI.m_ButtonGo.SetActive(false);
            }
            else
            {
                achieveUI.m_Sprite_Complete.gameObject.SetActive(false);
                achieveUI.m_ButtonGet.gameObject.SetActive(false);
            }
            achieveUI.m_Achievemening.gameObject.SetActive(false);
            achieveUI.m_Label_value.gameObject.SetActive(false);
            achieveUI.m_Label_valuebg.gameObject.SetActive(false);
        }
        else
        {
            // An unclaimed tier shows the claim button once the count reaches the target;
            // otherwise it shows progress and, only if the scene resources are available, the go
            // button.
            bool isComplete = false;
            isComplete = data.uiNowNum >= achieveInfo.m_Value ? true : false;
            achieveUI.m_Achievemening.gameObject.SetActive(!isComplete);
            achieveUI.m_Label_value.gameObject.SetActive(!isComplete);
            achieveUI.m_Label_valuebg.gameObject.SetActive(!isComplete);
            achieveUI.m_ButtonGet.gameObject.SetActive(isComplete);
            achieveUI.m_Sprite_BgOk.gameObject.SetActive(isComplete);
            achieveUI.m_Sprite_Complete.gameObject.SetActive(false);
            achieveUI.m_ButtonGo.SetActive(!isComplete && MisaVia.LittlePackage.isResFolderValidate(eResFolderType.eResFolder_Scene));
        }
        achieveUI.m_Label_name.text = achieveInfo.m_Name;
        achieveUI.m_Label_Describe.text = achieveInfo.m_Describe;
        // dis is always 0, so the targets below are shown unchanged.
        float dis = 0;
        if (type == 11)
        {
            achieveUI.m_Label_value.text = data.uiNowNum + "/" + (achieveInfo.m_Value + dis);
        }
        else if (type == 9)
        {
            // Type 9 shows both numbers minus 10, e.g. count 13 and target 15 display as "3/5",
            // while the bar below still uses the raw ratio 13/15.
            achieveUI.m_Label_value.text = (data.uiNowNum - 10) + "/" + (achieveInfo.m_Value + dis - 10);
        }
        else
            achieveUI.m_Label_value.text = data.uiNowNum + "/" + (achieveInfo.m_Value + dis);
        if (type == 9)
        {
            achieveUI.m_Achievemening.value = (float)data.uiNowNum / (float)achieveInfo.m_Value;
        }
        else
        {
            // Both branches compute the same ratio; a count above the target gives a value above
            // 1.
            achieveUI.m_Achievemening.value = (float)data.uiNowNum / (float)achieveInfo.m_Value;
        }

        int imageID = achieveInfo.m_AchievePic;
        CData_Item_Element item = CData_Item.GetInstance().GetValue_ByItemID(imageID);

        // The atlas is swapped only when the item's atlas is known; otherwise the current atlas
        // stays and only the sprite name changes.
        if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(item.m_atlas))
        {
            achieveUI.m_RewardItemPos.atlas = Mgr.UI.CommAtlas.m_IconAtlas[item.m_atlas];
        }
        achieveUI.m_RewardItemPos.spriteName = item.m_Icon;
        achieveUI.m_Sprite_Iconquality.spriteName = "iconquality_" + item.m_Quality;
        // Items of type 5 get the "nopicture" frame instead of a quality frame.
        if (item.m_Type == 5)
            achieveUI.m_Sprite_Iconquality.spriteName = "nopicture";

        // Builds "name×count，" for each non-zero reward, using item 50's name for the diamond
        // amount, then cuts the final separator.
        string tmp = string.Empty;
        if (achieveInfo.m_RewardItem != 0)
        {
            CData_Item_Element item1 = CData_Item.GetInstance().GetValue_ByItemID(achieveInfo.m_RewardItem);
            tmp = tmp + item1.m_ItemName + "×" + achieveInfo.m_RewardItemNum + "，";
        }
        if (achieveInfo.m_RewardDiamond != 0)
        {
            CData_Item_Element item2 = CData_Item.GetInstance().GetValue_ByItemID(50);
            tmp = tmp + item2.m_ItemName + "×" + achieveInfo.m_RewardDiamond + "，";
        }
        achieveUI.m_Label_RewardVolue.text = tmp.Substring(0, tmp.Length - 1);

        // Looked up by frame id because this method is static; this refreshes markers and row
        // order after every row update.
        AchievementFrame achieveFrame = Mgr.UI.GetFrame(FrameID.ACHIEVEMENT_FRAME) as AchievementFrame;
        if (achieveFrame != null)
            achieveFrame.ShowCanGetReward();
    }

    //修改客户端成就数
    public static void ClientSetAchieveData(int type)
    {
        if (UnitySystemConf.SystemData.m_heroInfos == null)
            return;
        // Guards the type-1 index used below; out-of-range types are only logged.
        if (type <= 0 || type > UnitySystemConf.SystemData.achievesInfo.Length)
        {
            ILog.Warn("msg error,type=" + type);
            return;
        }
        int dateNum = UnitySystemConf.SystemData.achievesInfo[type - 1].uiNowNum;
        switch ((AchType)type)
        {
            case AchType.none:
                break;
            case AchType.m_ucLevel:
                dateNum = UnitySystemConf.SystemData.m_ucLevel;      //玩家提升等级1次
                break;
            case AchType.m_ucCommandLv:
                dateNum = UnitySystemConf.SystemData.m_ucCommandLv;       //队长等级提升1次
                break;
            case AchType.PlunderCastleCount:
                break;              //抢领地成公击次数1次
            case AchType.HeroCount:
                if (UnitySystemConf.SystemData.m_heroInfos == null)
                    ILog.Warn("Error---SystemData.m_heroInfos = null");
                else
                    dateNum = UnitySystemConf.SystemData.m_heroInfos.Count;
                break;              //将领数量提升1个   
            case AchType.cityLv:
                break;                //城池等级提升1级
            case AchType.comboCount:
                break;                //连击结算次数1次
            case AchType.counterCount:
                break;               //反击结算次数1次   
            case AchType.DragonLarCount:
                break;                  //击败地下城（挖宝）1次
            case AchType.ZhanHeroQuality:
                // The main hero's quality and equipment level are read only when that hero is in
                // the hero table, otherwise the stored count stays.
                if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(Data_HeroProperty.m_MainHeroID))
                {
                    dateNum = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.m_MainHeroID].m_heroQuality;    //战斗中将领品质提升到紫将
                }
                break;
            case AchType.arenaStar:
                dateNum = (int)UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint;   //竞技场的段位提升一个小段
                break;
            case AchType.payNum:
                dateNum = (int)UnitySystemConf.SystemData.m_uiTotalCashAdd;  //累计充值金额达到1000元
                break;
            case AchType.SuitCharmLv:
                // This type always yields 0, which the max rule below never stores over a positive
                // count.
                int value = 0;
                dateNum = value;
                break;
            case AchType.YuanLiZhiDian:
                if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(Data_HeroProperty.m_MainHeroID))
                {
                    dateNum = UnitySystemConf.SystemData.GetEquipIntensifyMinLv(Data_HeroProperty.m_MainHeroID);
                }
                break;
            case AchType.WangZheZhiShi:
                dateNum = Data_HeroProperty.GetData().TotalAbility();
                break;
            case AchType.GunKing:
                dateNum = GunSkillData.GetInstance().GetAllGunLV();
                break;
            case AchType.StarGod:
                dateNum = LeadSummon.Instance().SummonMaxLv();  //星神等级最大值
                break;
            case AchType.TianTi:
                dateNum = UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex;
                break;
            case AchType.Ectype_op:
                // Combines the map id and the dungeon index, so map 3 index 7 gives 307.
                dateNum = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 100 +  UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex;
                break;
            case AchType.TianTi_op:
                dateNum = UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucHistoryLadderIndex;
                break;
            default:
                break;
        }
        if (dateNum > UnitySystemConf.SystemData.achievesInfo[type - 1].uiNowNum)
        {
            UnitySystemConf.SystemData.achievesInfo[type - 1].uiNowNum = dateNum;
        }
    }

    /// <summary>
    /// Sends the player to the screen where progress for the type is made; some cases close this
    /// panel first. none, SuitCharmLv and unlisted types such as 19 and 20 do nothing.
    /// </summary>
    void GoToAchieve(int typeg)
    {
        switch ((AchType)typeg)
        {
            case AchType.none:
                break;
            case AchType.m_ucLevel:  //到任务界面
            {
                this.OnBtnTask(null);
            } break;
            case AchType.m_ucCommandLv:  //打开主角信息界面
                {
                    // The lord screen opens only if the feature-open check passes.
                    if (FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_LordButton, true))
                    {
                        Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, eRoleFrameSubType.Type_Lord, true, eUIPrioType.Prio_Default);

                    }
                }  break;
            case AchType.PlunderCastleCount:  //打开掠夺界面
                {
                    Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                    UI_CityMainLogic.Instance().ShowFightPlace();
                } break;
            case AchType.HeroCount:
                {
                    UI_CityMainLogic.Instance().ShowBar();
                }   break;           //打开单将界面
            case AchType.cityLv:  //打开国家战界面
                {
                    Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                    Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).GotoBloodPos(null);
                } break;
            case AchType.comboCount:
                {
                    UI_CityMainLogic.Instance().OpenMissionScreen(null);
                }   break;      //打开挑战地下城界面 
            case AchType.counterCount:
                {
                    UI_CityMainLogic.Instance().OpenMissionScreen(null);
                }   break;
            case AchType.DragonLarCount:
                {
                    Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                    Mgr.UI.Active(FrameID.FRAME_WARACTDARKHUNTING, null, true, eUIPrioType.Prio_Default);
                }   break;
            case AchType.ZhanHeroQuality:  //打开品质显示界面 
                {
                    Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                    {
                        OpenHeroInfo.Instance().OpenHeroView(Data_HeroProperty.MainHeroID);
                        UIHeroDetailInfo.GetInstance().OpenHeroEvolution(false);
                    }
                }   break;
            case AchType.arenaStar:
                {
                    Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                    UI_CityMainLogic.Instance().ShowFightPlace();
                }   break;               //竞技场的段位提升一个小段   
            case AchType.payNum:
                {
                    Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true, eUIPrioType.Prio_Default);
                }
                //充值界面
             break;       //累计充值金额达到1000元   
            case AchType.SuitCharmLv:
                break;       //魅力套装提升10级    
            case AchType.YuanLiZhiDian:
                {
                    OpenHeroInfo.Instance().OpenHeroView(Data_HeroProperty.MainHeroID);
                    UIHeroDetailInfo.GetInstance().OpenHeroIntensify();
                }
                break;               //战斗中将领的能量装备强化总等级达到10级  
            case AchType.WangZheZhiShi:
                {
                    Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                    UI_CityMainLogic.Instance().LinkHeroList(null);
                }                break;               //任意将领的综合战力达到100
            case AchType.GunKing:
                {
                    Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                    Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, eRoleFrameSubType.Type_Gun, true, eUIPrioType.Prio_Default);
                }       break;          //炮弹等级提升5级
            case AchType.StarGod:
                {
                    // Unlike the other cases, the target screen is opened before this panel is
                    // closed.
                    Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, eRoleFrameSubType.Type_Summon, true, eUIPrioType.Prio_Default);
                    Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                }       break;          //星神等级提升到2级成就
            case AchType.TianTi:
                UI_CityMainLogic.Instance().ShowFightPlace();
                Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Visible rows with a visible claim button are placed first, then all other visible rows, each
    /// 120 units below the previous one starting at y 0. With 2 claimable rows they sit at 0 and
    /// -120, and the next row starts at -240; hidden and null rows are skipped.
    /// </summary>
    public void AchievementSort()
    {
        List<UI_AchievementInfoUI> goListA = new List<UI_AchievementInfoUI>(); // Yellow
        List<UI_AchievementInfoUI> goListB = new List<UI_AchievementInfoUI>(); // Other
        for (int i = 0; i < m_achieveInfo.Length; ++i)
        {
            UI_AchievementInfoUI achieveInfoUI = m_achieveInfo[i];
            if (achieveInfoUI == null || !achieveInfoUI.gameObject.activeSelf)
            {
                continue;
            }
            if (achieveInfoUI.m_ButtonGet.activeSelf)
            {
                goListA.Add(achieveInfoUI);
            }
            else
            {
                goListB.Add(achieveInfoUI);
            }
        }
        


        // 排序
        int indexA = 0;
        foreach (UI_AchievementInfoUI achieveInfoUIA in goListA)
        {
            achieveInfoUIA.transform.localPosition = new Vector3(3, -indexA * 120, 0f);
            ++indexA;
        }
        foreach (UI_AchievementInfoUI achieveInfoUIB in goListB)
        {
            achieveInfoUIB.transform.localPosition = new Vector3(3, -indexA * 120, 0f);
            ++indexA;
        }
    }

    /// <summary>
    /// Adds up Att for each given hero id and keeps the largest sum seen across calls.
    /// </summary>
    public static void SaveAttackHeroAbilityMaxValue(int[] curAttackHero)
    {
        int _AttackHeroAbility = 0;
        for (int i = 0; i < curAttackHero.Length; i++)
        {
            _AttackHeroAbility += (int)Class_HeroProperty.Att(curAttackHero[i]);
        }

        if (_AttackHeroAbility > m_AttackHeroAbilityMax)
        {
            m_AttackHeroAbilityMax = _AttackHeroAbility;
        }
    }

    /// <summary>
    /// Acts only when the stored count is below number: it sets the count, advances a claimed
    /// non-final tier, and sends the type and the new count to the server.
    /// </summary>
    public static void ReqAchieveAwardData(int type, int number)
    {
        if (UnitySystemConf.SystemData.achievesInfo[type - 1].uiNowNum < number)
        {
            Dictionary<int, CData_Achievement_Element> list = CData_Achievement.GetInstance().GetValue_ByType(type);
            // Reads the last tier's target, since tiers are keyed 1..Count.
            int d = list[list.Count].m_Value;
            UnitySystemConf.SystemData.AchievesInfo data = UnitySystemConf.SystemData.achievesInfo[type - 1];
            data.uiNowNum = number >= d ? number : d;

            if (data.ucIsReceive == 1 && data.ucIndex + 1 < list.Count)
            {
                data.ucIndex++;
                data.ucIsReceive = 0;
            }
            Mgr.RPC.Remote.achieveAwardData((byte)type, UnitySystemConf.SystemData.achievesInfo[type - 1].uiNowNum);
        }
    }

    /// <summary>
    /// Marks the current tier of a type as received, moves to the next tier if there is one, and
    /// then refreshes every open panel that shows this type: the achievement list, the type 1
    /// level-up popup, the type 11 recharge view, and the activity dialog for types 19 and 20.
    /// </summary>
    public static void UpdateData(int type)
    {
        int index = type - 1;
        UnitySystemConf.SystemData.achievesInfo[index].ucIsReceive = 1;
        Dictionary<int, CData_Achievement_Element> list = CData_Achievement.GetInstance().GetValue_ByType(type);
        if (UnitySystemConf.SystemData.achievesInfo[index].ucIndex + 1 < list.Count)
        {
            UnitySystemConf.SystemData.achievesInfo[index].ucIndex++;
            UnitySystemConf.SystemData.achievesInfo[index].ucIsReceive = 0;
        }

        if (Mgr.UI.GetPanel<AchievementFrame>(FrameID.ACHIEVEMENT_FRAME).actived)
        {
            // AchieveItemUpdate indexes m_achieveInfo, so the row refresh runs only while this
            // panel is active.
            AchieveItemUpdate(type);
        }
        if (Mgr.UI.GetPanel<CAchievementLvUp>(FrameID.FRAME_ACHIEVEMENTLVUP).actived && type == 1)
        {
            Mgr.UI.GetPanel<CAchievementLvUp>(FrameID.FRAME_ACHIEVEMENTLVUP).PlayAchieveLvUp();
        }
        if (Mgr.UI.GetPanel<CBusAchievement>(FrameID.FRAME_BUSACHIEVEMENT).actived && type == 11)
        {
            Mgr.UI.GetPanel<CBusAchievement>(FrameID.FRAME_BUSACHIEVEMENT).ShowUI();
        }
        if (Mgr.UI.GetPanel<UI_Activity_Dlg>(FrameID.UI_Activity).actived && type == 20 || Mgr.UI.GetPanel<UI_Activity_Dlg>(FrameID.UI_Activity).actived && type == 19)
        {
            Mgr.UI.GetPanel<UI_Activity_Dlg>(FrameID.UI_Activity).RefreshView();
        }
    }

    /// <summary>
    /// A positive value shows the task-done effect and replays each of its tweens from the start; 0
    /// hides it.
    /// </summary>
    public void ShowTaskFnshCue(byte con)
    {
        if (null == Script)
            return;

        if (null != Script.m_GameObject_EffTextTaskDone)
        {
            Script.m_GameObject_EffTextTaskDone.SetActive(con > 0);
            if (con > 0)
            {
                GameObject go = Script.m_GameObject_EffTextTaskDone.gameObject;
                UITweener[] ts = go.GetComponentsInChildren<UITweener>();
                foreach (UITweener t in ts)
                {
                    t.ResetToBeginning();
                    t.PlayForward();
                }
            }
        }
    }
}
