/*
 * Runs a step-by-step newcomer tutorial as one static state machine. The state is the current
 * guide ID, its step sub-ID and the loaded config row s_cfg from CData_Tutorial; the saved
 * progress is UnitySystemConf.SystemData.m_ucRookieStep, the highest guide counted as done. Begin
 * or StartGuide loads a row, CheckGuideNext runs it through NextStep, and the player's action
 * (button click, talk end, battle click, wait timeout) calls DoneCurStep. CheckGuide then loads
 * the next row and CheckGuideNext runs it again. Progress goes to the server in ReqSaveRookieStep
 * messages, and FrameUpdate must be called every frame for the delayed and timed steps.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CTutorial
{
    /// <summary>
    /// Current guide ID. When it equals the saved rookie step, that guide is done and most entry
    /// points move it on by one, to sub-step 1.
    /// </summary>
    static int s_TurtorID;
    /// <summary>
    /// Current step inside the guide, counted from 1. It is the second key for
    /// GetValue_ByIDAndsubID.
    /// </summary>
    static int s_TurtorSubID;
    /// <summary>
    /// Set by Begin and StartGuide and cleared by Quit. FrameUpdate, OnTalkFinish and
    /// OnButtonClickEvent do nothing while it is false.
    /// </summary>
    public static bool s_IsActive = false;
    /// <summary>
    /// The row for the step being run. CheckGuide, Begin and StartGuide replace it only when the
    /// lookup succeeds, so after a failed lookup it still holds the last good row.
    /// </summary>
    static CData_Tutorial_Element s_cfg = null;
    /// <summary>
    /// Battle object whose screen lock is turned on for steps with m_pause &gt; 0 and off again
    /// when the step ends. It is null when a guide starts outside battle.
    /// </summary>
    static BetterMain s_bm = null;
    /// <summary>
    /// Seconds left on a wait step (m_fnshop 3). FrameUpdate finishes the step once this drops
    /// below zero.
    /// </summary>
    static float s_fWaitSec = 0.0f;
    /// <summary>
    /// Milliseconds until FrameUpdate calls CheckGuide and CheckGuideNext again. A positive value
    /// puts off starting the next step by a few frames.
    /// </summary>
    static int s_NextStepWaitMs = 0;
    static Dictionary<string, int> kk;
    /// <summary>
    /// ...前面界面的步骤
    /// </summary>
    public static string mapFrameSpecial = "MapFrame;Flag";   
    /// <summary>
    /// 上方资源条 YPivot右下方
    /// </summary>
    public static int barid = 101;
    public static int signid = 105; //领取签到
    /// <summary>
    /// Comma-separated panel names. IsShowMapOrCity tests the current step's first argument against
    /// each of them.
    /// </summary>
    public static string guideOnMapOrCity = "UI_AchievementLvUp,UI_TreasureDrop";
    /// <summary>
    /// 引导打开主城
    /// </summary>
    public static string guidecityPanel = "UI_CityMain";
    /// <summary>
    /// Matched against s_cfg.m_args[0] in IsGuideInMap.
    /// </summary>
    public static string guidemapPanel = "MapFrame";
    /// <summary>
    /// 引导打开奖池
    /// </summary>
    public static string guidePoster = "UI_Poster";  

    /// <summary>
    /// Compared with m_args[1] in CheckGuideNext. A step aimed at this control is finished at once
    /// when the hero-select frame cannot guide a hero.
    /// </summary>
    public static string guideHerohead = "UI_SelHeroHead"; 
    /// <summary>
    /// Once the saved rookie step reaches this value, IsFinishGuide reports the tutorial finished.
    /// Guide IDs at or above it are never written to the server.
    /// </summary>
    static readonly byte cMaxTutorialID = 240;
    /// <summary>
    /// 获取引导ID
    /// </summary>
    /// <returns></returns>
    public static int GetGuideId()
    {
        // Returns the in-memory guide ID, which may already be one past the saved rookie step.
        return s_TurtorID;
    }

    /// <summary>
    /// 获取引导步骤
    /// </summary>
    /// <returns></returns>
    public static int GetStepId()
    {
        // The step number inside the current guide, starting at 1.
        return s_TurtorSubID;
    }
    
    /// <summary>
    /// 判断调用界面
    /// </summary>
    /// <param name="guideid"></param>
    /// <returns></returns>
    public static bool InNeedGuide(int guideid)
    {
        // A plain equality test against the current guide ID. The step number is not checked.
        if (guideid == s_TurtorID)
        {
            return true;
        }
        return false;       
    }

    public static bool IsRefreshHeroList()
    {
        // True only when the current row has more than two arguments and its first argument is the
        // hero list panel name.
        if (s_cfg != null && s_cfg.m_args.Length > 2 && s_cfg.m_args[0].Equals("UI_herolist"))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 主角技能升级成功后可以去引导技能
    /// </summary>
    /// <returns></returns>
    public static bool IsCanGuideSkillButtonUp()
    {
        // Needs at least two arguments and the hero-skills panel as the first one. Then the main
        // hero's first skill level must be above 1, so the guide waits until that skill has been
        // upgraded once.
        if (s_cfg != null && s_cfg.m_args.Length > 1 && s_cfg.m_args[0].Equals("UI_HeroSkills"))
        {
            return UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroSkills[0] > 1;
        }
        return false;
    }

    public static bool IsCanGuideSign()
    {
        // Asks the business-activity panel whether today's sign-in is done. NextStep's open-panel
        // branch treats a false result as enough to finish the step.
        return Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).CheckIsSigned();
    }

    /// <summary>
    /// 第一次进入战斗
    /// </summary>
    /// <returns></returns>
    public static int BattleCanGuide()
    {
        // Searches every row of every guide for a stage-entry condition ("TC_GamePart", current
        // world-map pass ID, flag 1). It returns the first match's m_ID, or -1 if there is none.
        var all = CData_Tutorial.GetInstance().GetAll();
        foreach (var kv in all)
        {
            var sdic = kv.Value;
            foreach(var cfgkv in sdic)
            {
                var cfg = cfgkv.Value;
                // The length check guards all three int.Parse calls. A non-numeric condition entry
                // here throws instead of being skipped.
                if (cfg.m_condition.Length > 2 && int.Parse(cfg.m_condition[0]) == (int)OnTutorCondition.TC_GamePart &&
                    int.Parse(cfg.m_condition[1]) == Mgr.Prop.WorldMap.m_passID
                    && int.Parse(cfg.m_condition[2]) == 1)
                {
                    return cfg.m_ID;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// 判断是否能引导打开主城或奖池
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static bool IsShowMapOrCity(string name)
    {
        // Loads the current step directly, without the rookie-step advance that CheckGuide does.
        // The name parameter is not used; only the step's own first argument is compared.
        CData_Tutorial_Element mgrData = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (!mgrData.GetError() && mgrData.m_args.Length > 0)
        {
            // For example, with "UI_AchievementLvUp,UI_TreasureDrop" the split gives two names,
            // and a step whose first argument is "UI_TreasureDrop" returns true.
            string[] ary = guideOnMapOrCity.Split(',');
            foreach (string str in ary)
            {
                if (mgrData.m_args[0].Equals(str))
                {
                    return true; ;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 开始界面引导，且当前界面与步骤界面相等
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static bool IsEqucalGuideName(string name)
    {
        // Moves the in-memory guide on when the saved step shows it done. When no guide has been
        // picked yet (ID 0), the ID is taken from the saved rookie step itself.
        if (UnitySystemConf.SystemData.m_ucRookieStep == s_TurtorID)
        {//该引导已完成，推到下一阶段
            s_TurtorID++;
            s_TurtorSubID = 1;
        }
        else if (s_TurtorID == 0)
        {
            // This takes the finished guide's ID. CheckGuide, called further down, then sees the
            // IDs match and moves on to the next guide.
            s_TurtorID = UnitySystemConf.SystemData.m_ucRookieStep;
        }

        CData_Tutorial_Element mgrData = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (!mgrData.GetError() && mgrData.m_args.Length > 0)
        {
            // Open-panel steps (m_fnshop 4) are started through MapOrCityFrameOpenPanel and
            // StartTalkOrOpenPanelGuide, so a panel-name match never starts them here.
            if (mgrData.m_fnshop == 4)
            {
                return false;
            }
            // The panel must be the step's target and must already be found by CTutorialFocus.
            // Only then do the step's conditions decide the result.
            if (mgrData.m_args[0].Equals(name) && CTutorialFocus.findBaseFrame(name))
            {
                return CheckGuide();
            }
        }
        return false;
    }

    /// <summary>
    /// 检测该升级是否能回到主城
    /// </summary>
    /// <returns></returns>
    public static bool CheckNeedToCity()
    {
        // True if any row is a level-up condition for the player's current level with m_showcity
        // 2. LvlupToCityGuide runs the same search for an arbitrary level with m_showcity 1.
        var all = CData_Tutorial.GetInstance().GetAll();
        foreach (var kv in all)
        {
            var sdic = kv.Value;
            foreach(var cfgkv in sdic)
            {
                var cfg = cfgkv.Value;
                if (cfg.m_condition.Length > 1 && int.Parse(cfg.m_condition[0]) == (int)OnTutorCondition.TC_LevelUP &&
                    int.Parse(cfg.m_condition[1]) == UnitySystemConf.SystemData.m_ucLevel &&
                    cfg.m_showcity == 2)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 检测引导是否完成
    /// </summary>
    /// <returns></returns>
    public static bool CheckGuide()
    {
        // The byte cast compares against the saved byte value. Guide IDs above 255 wrap in this
        // comparison.
        if (UnitySystemConf.SystemData.m_ucRookieStep == (byte)s_TurtorID)
        {//该引导已完成，推到下一阶段
            s_TurtorID++;
            s_TurtorSubID = 1;
        }

        // A failed lookup (no such guide or step) returns false and leaves s_cfg on the previous
        // row.
        CData_Tutorial_Element FGG = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (FGG.GetError())
        {
            return false;
        }
        // Every later check and NextStep read this row, so CheckGuide must run before
        // CheckGuideNext.
        s_cfg = FGG;

        // A row with fewer than two condition entries, or with a condition type not listed below,
        // counts as met and returns true.
        if (s_cfg != null && s_cfg.m_condition.Length > 1)
        {
            if (int.Parse(s_cfg.m_condition[0]) == (int)OnTutorCondition.TC_PreGuide)
            {//前置
                // The prerequisite guide is met if this session recorded steps for it in
                // s_TutorIDS, or if its ID is at or below the saved rookie step. Example:
                // condition "7,12" with rookie step 15 passes.
                if (SystemGlobal.s_TutorIDS.ContainsKey(int.Parse(s_cfg.m_condition[1])) ||
                    int.Parse(s_cfg.m_condition[1]) <= UnitySystemConf.SystemData.m_ucRookieStep)
                {
                    return true;
                }
                return false;
            }
            else if (int.Parse(s_cfg.m_condition[0]) == (int)OnTutorCondition.TC_GamePart)
            {
                // Passes only when the world map reports the stage in condition[1] as unlocked.
                return CheckIsDoneCondition();
            }
            else if (int.Parse(s_cfg.m_condition[0]) == (int)OnTutorCondition.TC_LevelUP)
            {//升级
                // A level-up row only passes here when m_showcity is 2. Level-up rows with other
                // values are reached through LvlupToCityGuide and GetIdByCondition instead.
                if (s_cfg.m_showcity == 2)
                {//显示主城
                    return true;
                }
                return false;
            }
            else if (int.Parse(s_cfg.m_condition[0]) == (int)OnTutorCondition.TC_MainRoleStar)
            {//主角星级
                // Main-role-star, task and battle-entry rows never pass here, so they wait to be
                // started by their own triggers, such as CheckBattleGuide.
                return false;
            }
            else if (int.Parse(s_cfg.m_condition[0]) == (int)OnTutorCondition.TC_Task)
            {//任务
                return false;
            }
            else if (s_cfg.m_condition.Length > 2 && int.Parse(s_cfg.m_condition[0]) == (int)OnTutorCondition.TC_EnterBattle)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Starts the current step right away when it is an open-panel step, or a talk step with no
    /// condition. CheckGuide is not consulted, so the step's conditions are bypassed.
    /// </summary>
    public static void StartTalkOrOpenPanelGuide()
    {//说话和开面板的
        CData_Tutorial_Element mgrData = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (!mgrData.GetError())
        {  
            if (mgrData.m_fnshop == 4 ||
                (mgrData.m_fnshop == 2 && mgrData.m_condition.Length == 0))
            {                  
                StartGuide(s_TurtorID, s_TurtorSubID, null);
            }
        }
    }

    /// <summary>
    /// 进入主城或地图界面
    /// </summary>
    /// <param name="iscity"></param>
    public static void MapOrCityFrameOpenPanel(bool iscity = false)
    {
        // Used when the map (iscity false) or the city (iscity true) comes up. For
        // achievement-level-up and city-main steps it first closes every panel outside a fixed
        // keep-list, then runs CheckGuide and starts the step.
        CData_Tutorial_Element mgrData = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (!mgrData.GetError() && mgrData != null)
        {
            if (mgrData.m_args.Length > 0)
            {
                // Decides which chat frame survives the close-all: the activity chat if it is open
                // now, otherwise the mini chat.
                bool isgetherOpen = Mgr.UI.Actived(FrameID.FRAME_CHATACT);
                switch (mgrData.m_args[0])
                {
                    case "UI_AchievementLvUp":
                        if (!iscity)
                        {
                            if(isgetherOpen)
                            {
                                // On the map the keep-list is the map frame, focus overlay,
                                // resource bar, achievement dialog, stage menu and one chat frame.
                                // Everything else is closed so the guided control is not hidden.
                                Mgr.UI.DeActiveAll(new FrameID[] { FrameID.MAP_FRAME, FrameID.FRAME_FOCUSUI,
                                FrameID.FRAME_RESOURCEBAR, FrameID.FRAME_ACHIEVEMENTLVUP, FrameID.FRAME_ECTYPEMENU,
                                FrameID.FRAME_CHATACT});
                            }
                            else
                            {
                                Mgr.UI.DeActiveAll(new FrameID[] { FrameID.MAP_FRAME, FrameID.FRAME_FOCUSUI,
                                FrameID.FRAME_RESOURCEBAR, FrameID.FRAME_ACHIEVEMENTLVUP, FrameID.FRAME_ECTYPEMENU,
                                FrameID.FRAME_CHATMININEW});
                            }                        
                        }
                        else
                        {
                            if (isgetherOpen)
                            {
                                // The city keep-list swaps the map frame and stage menu for the
                                // city main frame and notice frame.
                                Mgr.UI.DeActiveAll(new FrameID[] { FrameID.FRAME_CITYMAIN, FrameID.FRAME_FOCUSUI, 
                                FrameID.FRAME_RESOURCEBAR, FrameID.FRAME_NOTICE, FrameID.FRAME_ACHIEVEMENTLVUP, FrameID.FRAME_CHATACT});
                            }
                            else 
                            {
                                Mgr.UI.DeActiveAll(new FrameID[] { FrameID.FRAME_CITYMAIN, FrameID.FRAME_FOCUSUI, 
                                FrameID.FRAME_RESOURCEBAR, FrameID.FRAME_NOTICE, FrameID.FRAME_ACHIEVEMENTLVUP, FrameID.FRAME_CHATMININEW});
                            }                            
                        }                       
                        break;
                    case "UI_CityMain":
                        // For the city-main step, panels are only closed when the city itself is
                        // the frame being entered.
                        if (iscity)
                        {
                            if (isgetherOpen)
                            {
                                Mgr.UI.DeActiveAll(new FrameID[] { FrameID.FRAME_CITYMAIN, FrameID.FRAME_FOCUSUI, 
                                FrameID.FRAME_RESOURCEBAR, FrameID.FRAME_NOTICE , FrameID.FRAME_ACHIEVEMENTLVUP, FrameID.FRAME_CHATACT});
                            }
                            else
                            {
                                Mgr.UI.DeActiveAll(new FrameID[] { FrameID.FRAME_CITYMAIN, FrameID.FRAME_FOCUSUI, 
                                FrameID.FRAME_RESOURCEBAR, FrameID.FRAME_NOTICE , FrameID.FRAME_ACHIEVEMENTLVUP, FrameID.FRAME_CHATMININEW});
                            }
                        }
                        break;
                }
            }

            // Only open-panel (4) and talk (2) steps start from here. Other kinds wait for their
            // own triggers.
            if (mgrData.m_fnshop == 4 || mgrData.m_fnshop == 2)
            {              
                if (CheckGuide())
                {
                    StartGuide(s_TurtorID, s_TurtorSubID, null);
                }
            }
        }
    }

    /// <summary>
    /// 主城界面当前引导状态
    /// </summary>
    /// <returns></returns>
    public static bool IsGuideInCity()
    {
        // False once the tutorial is finished, or when the current row does not point at the city
        // main panel.
        if (IsFinishGuide())
        {
            return false;
        }
        if (s_cfg != null && s_cfg.m_args.Length > 0 && s_cfg.m_args[0].Equals(guidecityPanel))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 地图界面当前引导状态
    /// </summary>
    /// <returns></returns>
    public static bool IsGuideInMap()
    {
        // A null s_cfg means no step has been loaded yet. The map then counts as a guide location,
        // so callers can start the first guide from it.
        if (IsFinishGuide())
        {
            return false;
        }
        if(s_cfg == null)
        {
            return true;
        }
        if (s_cfg != null && s_cfg.m_args.Length > 0 && s_cfg.m_args[0].Equals(guidemapPanel))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 进入主城或地图界面
    /// </summary>
    public static void EnterCityFrameGuide()
    {
        // Same start rule as the tail of MapOrCityFrameOpenPanel, but no panels are closed first.
        CData_Tutorial_Element mgrData = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (!mgrData.GetError() && mgrData != null)
        {
            if (mgrData.m_fnshop == 4 || mgrData.m_fnshop == 2) 
            {  
                if (CheckGuide())
                {
                    StartGuide(s_TurtorID, s_TurtorSubID, null);
                }
            }
        }
    }

    /// <summary>
    /// 新手引导升级后回到主城
    /// </summary>
    public static bool LvlupToCityGuide(int lvl)
    {
        // Scans all rows for a level-up condition at lvl with m_showcity 1. Example: a row with
        // condition "2,5" and m_showcity 1 makes LvlupToCityGuide(5) return true.
        var all = CData_Tutorial.GetInstance().GetAll();
        foreach (var kv in all)
        {
            var sdic = kv.Value;
            foreach (var cfgkv in sdic)
            {
                var cfg = cfgkv.Value;
                if (cfg.m_condition.Length > 1 && int.Parse(cfg.m_condition[0]) == (int)OnTutorCondition.TC_LevelUP &&
                    int.Parse(cfg.m_condition[1]) == lvl &&cfg.m_showcity == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 检测当前ID是否满足下局任务条件
    /// </summary>
    /// <returns></returns>
    public static bool CheckIsDoneCondition()
    {
        // True only for a stage-entry row whose stage in condition[1] the world map reports as
        // unlocked. Any other row, or a null s_cfg, gives false.
        if (s_cfg != null && s_cfg.m_condition.Length > 1 && int.Parse(s_cfg.m_condition[0]) == (int)OnTutorCondition.TC_GamePart &&
            Mgr.Prop.WorldMap.GetEctypeBeUnlock(int.Parse(s_cfg.m_condition[1])))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 非界面内容的引导通过条件获取
    /// </summary>
    /// <param name="condition"></param>
    /// <param name="conValue"></param>
    /// <returns></returns>
    public static int GetIdByCondition(OnTutorCondition condition,int conValue)
    {
        // Unlike the other scans, this returns the outer dictionary key, which is the guide ID,
        // not the row's m_ID. The first row in enumeration order that matches both condition
        // values wins.
        var all = CData_Tutorial.GetInstance().GetAll();
        foreach (var kv in all)
        {
            var sdic = kv.Value;
            foreach (var cfgkv in sdic)
            {
                var cfg = cfgkv.Value;
                if (cfg.m_condition.Length > 1 && int.Parse(cfg.m_condition[0]) == (int)condition &&
                    int.Parse(cfg.m_condition[1]) == conValue)
                {
                    return kv.Key;
                }
            }
        }
        return -1;
    }
    public static bool IsFinishGuide()
    {     
        // Reads the saved progress, not s_TurtorID. A session running PVP guide IDs above the
        // limit does not count as finished by this test.
        if (UnitySystemConf.SystemData.m_ucRookieStep >= cMaxTutorialID)
        {
            return true;
        }
        return false;
    }

    /// <param name="tid"> 进度id</param>
    /// <param name="bm"> 战斗BetterMain类</param>
    public static bool Begin(int tid, BetterMain bm)
    {
        // Starts guide tid at step 1 for a battle or scene, and returns false when nothing could
        // be loaded. A guide the save already marks done is replaced by the next ID before
        // loading.
        if (IsFinishGuide())
        {
            return false;
        }

        s_TurtorID = tid;

        s_TurtorSubID = 1;
        s_IsActive = true;
        s_bm = bm;

        // Clears leftover wait and delay timers, so an older step's countdown cannot finish the
        // new step.
        s_fWaitSec = 0.0f;
        s_NextStepWaitMs = 0;

        if (UnitySystemConf.SystemData.m_ucRookieStep == (byte)s_TurtorID)
        {//该引导已完成，推到下一阶段
            s_TurtorID++;
            s_TurtorSubID = 1;
        }

        CData_Tutorial_Element FGG = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);

        // When the row is missing the guide is switched off and the caller gets false. StartGuide
        // instead returns with s_IsActive left set.
        if (FGG.GetError())
        {
            s_IsActive = false;
            return false;
        }

        ILog.Debug(string.Format("Begin Guide {0}_{1}", s_TurtorID, s_TurtorSubID));

        s_cfg = FGG;

        // Runs the step right away. Its conditions are not checked, because CheckGuide is not
        // called here.
        CheckGuideNext();

        return true;
    }

    public static void StartGuide(int tid, int subId, BetterMain bm)
    {
        // Like Begin but starts from the given step, where a subId of 0 means step 1. Callers such
        // as StartTalkOrOpenPanelGuide pass the current IDs and a null battle object.
        if (IsFinishGuide())
        {
            return;
        }

        s_TurtorID = tid;

        if (subId == 0)
        {
            subId = 1;
        }
        s_TurtorSubID = subId;
        s_IsActive = true;
        s_bm = bm;

        s_fWaitSec = 0.0f;
        s_NextStepWaitMs = 0;

        // If the saved step shows tid as done, subId is dropped and the next guide starts at step
        // 1.
        if (UnitySystemConf.SystemData.m_ucRookieStep == (byte)s_TurtorID)
        {//该引导已完成，推到下一阶段
            s_TurtorID++;
            s_TurtorSubID = 1;
        }

        CData_Tutorial_Element FGG = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);

        if (FGG.GetError())
        {
            return;
        }

        ILog.Debug(string.Format("StartGuide {0}_{1}", s_TurtorID, s_TurtorSubID));

        s_cfg = FGG;       
        CheckGuideNext();
    }

    /// <summary>
    /// Runs the current row according to m_fnshop: 1 focus a control in a panel, 2 play a talk, 3
    /// wait, 4 open a panel, 5 focus a control. It returns false when the step cannot start, and
    /// CheckGuideNext then calls Quit(true).
    /// </summary>
    static bool NextStep()
    {
        bool needAct = s_cfg != null && s_cfg.m_pause > 0;

        // Steps with m_pause > 0 lock the battle screen until the step ends. Pausing steps are
        // unlocked later by the click, talk-end or skip handlers.
        if (s_cfg.m_pause > 0)
        {
            if (s_bm != null)
            {
                s_bm.startTutorilLockScr();
            }
        }
        else if (s_bm != null && needAct)
        {
            s_bm.endTutorilLockScr();
        }

        if (s_cfg.m_fnshop == 1) //面板引导
        {
            // m_condition1 "1,<seconds>" marks a delayed focus. If the target frame already
            // exists, ShowGuide waits that many seconds and then focuses. If not, only the
            // progress message is sent and the step fails.
            if(s_cfg.m_condition1.Length>1 && int.Parse(s_cfg.m_condition1[0]) == 1)
            {
                if(int.Parse(s_cfg.m_condition1[0]) == 1)
                {
                    //延时引导,因为要判断否面板已加载,防止点击切换界面reactive时出错
                    if (CTutorialFocus.findBaseFrame(s_cfg.m_args[0]))
                    {
                        Mgr.Instance.StartCoroutine(ShowGuide());
                        return true;
                    }
                    SendTutorialMsg();
                    return false;
                }
            }
            else
            {
                // A direct focus needs a frame name and a control ID in m_args[0] and m_args[1].
                if (s_cfg.m_args.Length < 2)
                {
                    return false;
                }
                if (!GuideStart())
                {
                    return false;
                }               
                return true;
            }      
        }
        else if (s_cfg.m_fnshop == 2) //说话
        {
            if (s_cfg.m_args.Length < 1)
            {
                return false;
            }
            // A talk is refused while a fight is running unless the row's condition is battle
            // entry. A row with no condition is also refused mid-fight.
            if(s_cfg.m_condition.Length>0)
            {
                if (int.Parse(s_cfg.m_condition[0]) != (int)OnTutorCondition.TC_EnterBattle &&
                    GameAllEx.isStartFight)
                {//没有战斗限制时且战斗中
                    return false;
                }
            }
            else if (GameAllEx.isStartFight)
            {
                return false;
            }
            int strStartID = 0; //开始说话的StrID

            // With two or more arguments the talk ID is m_args[1]. If m_args[0] is then the city
            // panel, that frame must already exist. With one argument, the talk ID is m_args[0].
            if (s_cfg.m_args.Length > 1)
            {
                strStartID = int.Parse(s_cfg.m_args[1]);
                if(s_cfg.m_args[0].Equals(guidecityPanel))
                {
                    if (!CTutorialFocus.findBaseFrame(s_cfg.m_args[0]))
                    {
                        return false;
                    }
                }
            }
            else
            {
                strStartID = int.Parse(s_cfg.m_args[0]);
            }
            //先关黑屏，再动画
            CTutorialFocus.GetInstance().m_UIinfo.m_Sprite_BlackBG.gameObject.SetActive(false);
            // OnTalkFinish is the callback. It finishes the step only when the finished talk ID
            // equals the one parsed here.
            if (!ShowTalk.Instance.Start(strStartID, OnTalkFinish))
                return false;

            CTutorialFocus.GetInstance().PlayTalkSound(s_cfg.m_Showvoice);
            return true;
        }
        else if (s_cfg.m_fnshop == 3) //等待
        {
            if (s_cfg.m_args.Length < 1)
            {
                return false;
            }
            // Example: m_args[0] "0.2" gives 0.5, because waits are clamped to at least half a
            // second. FrameUpdate counts the time down.
            s_fWaitSec = float.Parse(s_cfg.m_args[0]);
            if (s_fWaitSec < 0.5f)
            {
                s_fWaitSec = 0.5f;
            }
            if (s_cfg.m_skip.Length > 0)
            {
                CTutorialFocus.GetInstance().ShowSkipBtn(s_cfg.m_skip[0]);
            }                     
            return true;
        }
        else if (s_cfg.m_fnshop == 4)
        {//特殊情况引导打开界面
            if (s_cfg.m_args.Length < 0)
            {
                return false;
            }
            // Open-panel steps need a stage-entry condition whose stage is unlocked. Any other
            // condition fails the step.
            if (!CheckIsDoneCondition())
            {
                return false;
            }

            // The panel counts as handled when sign-in is not yet done, or when CTutorialFocus
            // opens the named frame. The step then finishes at once and the next one is chained
            // inside this call.
            if (!IsCanGuideSign() || CTutorialFocus.TutorOpenFrame(s_cfg.m_args[0]))
            {
                CTutorialFocus.GetInstance().ShowSkipBtn(s_cfg.m_skip[0]);
                DoneCurStep();
                if (CheckGuide())
                {//引导第二步
                    // The poster panel is told to show its guide state before the next step is
                    // focused on it.
                    if(s_cfg.m_args[0].Equals(guidePoster))
                    {
                        UI_Poster mBox = Mgr.UI.GetPanel<UI_Poster>(FrameID.FRAME_POSTER);
                        mBox.GuideShow();
                    }
                    CheckGuideNext();
                }             
                return true;
            }
            return false;
        }
        else if(s_cfg.m_fnshop == 5)
        {
            if (s_cfg.m_args.Length < 1)
            {
                return false;
            }
           
            // Kind 5 focuses a control through GuideStart without the delayed path of kind 1.
            if (!GuideStart())
            {
                return false;
            }  
            return true;
        }
        return false;
    }

    /// <summary>
    /// 战斗中出现的引导（技能引导，防护引导，自动战斗引导）
    /// </summary>
    /// <param name="op"></param>
    /// <param name="skillid"></param>
    /// <returns></returns>
    public static int CheckBattleGuide(TutorialFightOp op,int heroId, int skillid=-1)
    {
        // Called from battle when the player can act. It returns the m_ID of the first
        // battle-entry row whose condition[2] equals op, or -1.
        var all = CData_Tutorial.GetInstance().GetAll();
        foreach (var kv in all)
        {
            var sdic = kv.Value;
            foreach (var cfgkv in sdic)
            {
                var cfg = cfgkv.Value;
                if (cfg.m_condition.Length > 2 && int.Parse(cfg.m_condition[0]) == (int)OnTutorCondition.TC_EnterBattle &&
                    (int)op == int.Parse(cfg.m_condition[2]))
                {                    
                    // For the current pass ID: a skill button matches only if the expected skill
                    // ID equals skillid, while auto-fight and shield match at once. Other ops fall
                    // through to the pass-0 test.
                    if (int.Parse(cfg.m_condition[1]) == Mgr.Prop.WorldMap.m_passID)
                    {
                        if(op == TutorialFightOp.FOP_SkillBtn)
                        {
                            int skillvale = 0;
                            // The expected skill comes from the row arguments. For the main hero
                            // it is m_args[0] when heroId is 1 and m_args[1] otherwise. Heroes 8,
                            // 31, 9 and 3 always use m_args[0], and any other hero keeps 0.
                            if (Data_HeroProperty.MainHeroID == heroId)
                            {
                                if (cfg.m_args.Length > 1)
                                {
                                    skillvale = heroId == 1 ? int.Parse(cfg.m_args[0]) : int.Parse(cfg.m_args[1]);
                                }                               
                            }
                            if(heroId == 8)
                            {
                                skillvale = int.Parse(cfg.m_args[0]);
                            }
                            if (heroId == 31)
                            {
                                skillvale = int.Parse(cfg.m_args[0]);
                            }
                            if (heroId == 9)
                            {
                                skillvale = int.Parse(cfg.m_args[0]);
                            }
                            if (heroId == 3)
                            {
                                skillvale = int.Parse(cfg.m_args[0]);
                            }

                            if (skillvale == skillid)
                            {
                                return cfg.m_ID;
                            }
                        }
                        else if(op == TutorialFightOp.FOP_AutoFight)
                        {
                            return cfg.m_ID;
                        }
                        else if (op == TutorialFightOp.FOP_BattleShield)
                        {
                            return cfg.m_ID;
                        }
                    }
                    // A pass ID of 0 in condition[1] makes the row match on any stage. This is
                    // checked even when the pass-ID branch above did not return.
                    if(int.Parse(cfg.m_condition[1]) == 0)
                    {
                        return cfg.m_ID;
                    }
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Prepares and runs s_cfg. It is called after Begin, StartGuide and every successful
    /// CheckGuide, and it may finish steps itself or quit the guide.
    /// </summary>
    static void CheckGuideNext()
    {
        // A step aimed at the hero-head control is finished without player input when the
        // hero-select frame reports it cannot guide a hero. The next step loaded by CheckGuide
        // then runs below.
        if(s_cfg.m_args.Length>2 && s_cfg.m_args[1].Equals(guideHerohead))
        {
            SelHeroFrame selheroframe = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
            if(!selheroframe.CanGuideHero())
            {
                DoneCurStep();
                if(!CheckGuide())
                {
                    Quit(false);
                    return;
                }
            }
        }
        // A battle-entry row for the current stage with flag 1 marks that the battle has been
        // entered. The step is finished automatically and the next one is put off 200 ms, so
        // FrameUpdate starts it on a later frame.
        if (s_cfg.m_condition.Length > 2 && int.Parse(s_cfg.m_condition[0]) == (int)OnTutorCondition.TC_EnterBattle &&
            int.Parse(s_cfg.m_condition[1]) == Mgr.Prop.WorldMap.m_passID
            && int.Parse(s_cfg.m_condition[2]) == 1)
        {
            DoneCurStep();
            if(!CheckGuide())
            {
                Quit(false);
                return;
            }
            else
            {
                s_NextStepWaitMs = 200;
                return;
            }           
        }
        
        // The focus overlay must be active before NextStep places arrows or talk on it.
        Mgr.UI.Active(FrameID.FRAME_FOCUSUI, null, true, eUIPrioType.Prio_Default);     

        if (!NextStep())
        {
            Quit(true);
            return;
        }
    }
    /// <summary>
    /// Coroutine started by NextStep for delayed focus steps. The delay in seconds comes from
    /// m_condition1[1].
    /// </summary>
    static IEnumerator ShowGuide()
    {
        yield return new  WaitForSeconds(float.Parse(s_cfg.m_condition1[1]));
        if (s_cfg.m_args.Length > 1)
        {
            string framename = s_cfg.m_args[0];
            // When the target is the city panel and its main button menu is closed, the menu is
            // opened first. The coroutine then waits for the menu's slide tween, so the control is
            // in place before focusing.
            if (framename.Equals(guidecityPanel))
            {
                if (!UI_CityMainLogic.Instance().m_bMainCityBtnOpen)
                {
                    UI_CityMainLogic.Instance().MainCity(null);
                    float waitTime = UI_CityMainLogic.Instance().m_UIinfo.m_Lead.GetComponent<TweenPosition>().duration;
                    yield return new WaitForSeconds(waitTime);
                }
            }
            if (!GuideStart())
            {
                Quit(true);
            }
        }
    }
    /// <summary>
    /// Focuses the control for s_cfg and shows the skip button, arrow and talk options. Arguments
    /// are frame path, control ID, then optional child path and item ID. It returns false when the
    /// control cannot be found.
    /// </summary>
    public static bool GuideStart()
    {
        string childpath = string.Empty;
        string framepath = s_cfg.m_args[0];
        string controlid = s_cfg.m_args[1];
        string itemid = string.Empty;
        if (s_cfg.m_args.Length > 2)
        {
            if(s_cfg.m_args.Length>3)
            {
                itemid = s_cfg.m_args[3];               
            }
            childpath = s_cfg.m_args[2];
            if (!string.IsNullOrEmpty(childpath))
            {
                // Example: "MapFrame;Flag" splits to frame "MapFrame" and control "Flag". When the
                // step's first two arguments match both, the focus helper is put into its special
                // state, which Quit clears.
                string[] specialary = mapFrameSpecial.Split(';');
                if (specialary[0].Equals(s_cfg.m_args[0]) && specialary[1].Equals(s_cfg.m_args[1]))
                {
                    CTutorialFocus.GetInstance().specialState = true;
                }
                // With a child path the control is searched inside the frame by control ID, child
                // path and optional item ID, instead of the plain frame/control Focus call.
                if (CTutorialFocus.GetInstance().findCtrlInFrame3(controlid, childpath, itemid) == null)
                {
                    return false;
                } 
                CTutorialFocus.GetInstance().ShowSkipBtn(s_cfg.m_skip[0]);
                CTutorialFocus.GetInstance().ShowTalkArrow(s_cfg.m_Showarrow > 0, s_cfg.m_Showtext, s_cfg.m_Showgirl, s_cfg.m_Showvoice);
            }
        }
        else
        {
            if (!CTutorialFocus.GetInstance().Focus(framepath, controlid))
                return false;
           
            if (s_cfg.m_skip.Length > 0)
            {
                CTutorialFocus.GetInstance().ShowSkipBtn(s_cfg.m_skip[0]);
            }
           CTutorialFocus.GetInstance().ShowTalkArrow(s_cfg.m_Showarrow > 0, s_cfg.m_Showtext, s_cfg.m_Showgirl, s_cfg.m_Showvoice);
        }
        // Called after a successful focus, so a step's m_guidestepok progress is recorded as soon
        // as it is shown, not when it is clicked.
        SendTutorialMsg();
        return true;
    }

    private static void SendTutorialMsg()
    {
        // Sends progress for the current row when it has m_guidestepok set. Guide IDs at or above
        // the limit are never reported.
        if (s_TurtorID >= cMaxTutorialID)
        {
            return;
        }
        CData_Tutorial_Element FGG = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (!FGG.GetError() && !string.IsNullOrEmpty(FGG.m_guidestepok))
        {
            int step = int.Parse(FGG.m_guidestepok);
            // Values above 100 add their last two digits to the saved step. For example "103" adds
            // 3 and "2" adds nothing. The byte cast wraps if the sum passes 255.
            if (step > 100)
            {
                UnitySystemConf.SystemData.m_ucRookieStep += (byte)(step % 100);
            }

            // Only values above 2 are sent to the server. Smaller values change nothing locally
            // either.
            if (step > 2) // 小于2的步骤前端自己跳过去
            {
                C2SReqSaveRookieStep data = new C2SReqSaveRookieStep();
                data.m_ucRookieStep = UnitySystemConf.SystemData.m_ucRookieStep;
                object[] param = { data };
                AppInvoker.CallServer((ushort)ENUM_GameServer.ReqSaveRookieStep, param);
            }
        }
    }

    /// <summary>
    /// Marks byRookieStep as the saved progress and sends it. A lower value than the current one is
    /// ignored unless isGm is set, and values at or above the limit are ignored.
    /// </summary>
    public static void sendFinishRookieStep(byte byRookieStep,bool isGm = false)
    {
        if (!isGm && UnitySystemConf.SystemData.m_ucRookieStep > byRookieStep) //发到前面去了
        {
            return;
        }
        if (byRookieStep >= cMaxTutorialID)
        {
            return;
        }

        ILog.Debug("sendFinishRookieStep " + byRookieStep);

        UnitySystemConf.SystemData.m_ucRookieStep = byRookieStep;
        C2SReqSaveRookieStep data = new C2SReqSaveRookieStep();
        data.m_ucRookieStep = UnitySystemConf.SystemData.m_ucRookieStep;
        object[] param = { data };
        AppInvoker.CallServer((ushort)ENUM_GameServer.ReqSaveRookieStep, param);
    }

    /// <summary>
    /// Marks the whole current guide done without running its remaining steps. The guide's step
    /// count is recorded in s_TutorIDS and the sub-ID is set to that count.
    /// </summary>
    static void DoneCurGuideId()
    {
        Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);
        if (s_TurtorID >= cMaxTutorialID)
        {
            return;
        }

        var elementList = CData_Tutorial.GetInstance().GetValue_ByID(s_TurtorID);
        // s_TutorIDS is what CheckGuide's prerequisite test reads, so writing the step count here
        // satisfies later guides that depend on this one.
        if (elementList.Count > 0)
        {
            if (SystemGlobal.s_TutorIDS.ContainsKey(s_TurtorID))
            {
                SystemGlobal.s_TutorIDS[s_TurtorID] = elementList.Count;
            }
            else
            {
                SystemGlobal.s_TutorIDS.Add(s_TurtorID, elementList.Count);
            }
        }

        s_TurtorSubID = elementList.Count;
        // Saving the guide ID as the rookie step makes the next CheckGuide move on to ID + 1.
        UnitySystemConf.SystemData.m_ucRookieStep = (byte)s_TurtorID;
        C2SReqSaveRookieStep data = new C2SReqSaveRookieStep();
        data.m_ucRookieStep = UnitySystemConf.SystemData.m_ucRookieStep;
        object[] param = { data };
        AppInvoker.CallServer((ushort)ENUM_GameServer.ReqSaveRookieStep, param);
    }

    /// <summary>
    /// Ends the current step and moves the sub-ID forward. If the step or guide carried a progress
    /// marker, the guide ID is saved to the server. Callers then run CheckGuide to load what comes
    /// next.
    /// </summary>
    static void DoneCurStep()
    {
        bool isStepFinish = false;
        byte stepID = 0;
        Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);
        // IDs at or above the limit (the PVP guides) only step forward in memory. When the next
        // step does not exist the guide quits, and nothing is recorded or saved.
        if (s_TurtorID >= cMaxTutorialID)
        {
            s_TurtorSubID++;
            CData_Tutorial_Element FGG2 = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
            if (FGG2.GetError())
            {
                Quit(false);
            }
            return;
        }
        // Records the step just finished, so prerequisite checks in CheckGuide can see this guide
        // was reached.
        if (SystemGlobal.s_TutorIDS.ContainsKey(s_TurtorID))
        {
            SystemGlobal.s_TutorIDS[s_TurtorID] = s_TurtorSubID;
        }
        else
        {
            SystemGlobal.s_TutorIDS.Add(s_TurtorID, s_TurtorSubID);
        }

        CData_Tutorial_Element FGG = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        // Guide 101 step 2 also reports an event to the SDK connector.
        if (s_TurtorID == 101 && s_TurtorSubID == 2)
        {
            SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken132);
        }

        if (!FGG.GetError())
        {
            // A step with m_guidestepok saves the guide ID. On the last step the rookie step is
            // set and the sub-ID wraps to 1. Example: on step 3 of a 3-step guide 5, the rookie
            // step becomes 5, and CheckGuide then moves to guide 6.
            if (!string.IsNullOrEmpty(FGG.m_guidestepok))
            {
                stepID = (byte)s_TurtorID;//进度的ID
                isStepFinish = true;
                var elementList = CData_Tutorial.GetInstance().GetValue_ByID(s_TurtorID);
                if (elementList.Count > 0)
                {
                    if (elementList.Count == s_TurtorSubID)
                    {
                        UnitySystemConf.SystemData.m_ucRookieStep = (byte)s_TurtorID;
                        s_TurtorSubID = 1;
                    }
                    else
                    {
                        s_TurtorSubID++;
                    }
                }
            }
            else
            {
                // Without a marker the sub-ID moves on. If no such step exists the guide is over:
                // the rookie step becomes the guide ID and the sub-ID goes back to 1.
                s_TurtorSubID++;
                FGG = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
                if (FGG.GetError())
                {
                    stepID = UnitySystemConf.SystemData.m_ucRookieStep = (byte)s_TurtorID;
                    isStepFinish = true;
                    s_TurtorSubID = 1;
                }
            }
        }

        if (isStepFinish)
        {
            C2SReqSaveRookieStep data = new C2SReqSaveRookieStep();
            data.m_ucRookieStep = stepID;
            object[] param = { data };
            AppInvoker.CallServer((ushort)ENUM_GameServer.ReqSaveRookieStep, param);
        }
    }
    /// <summary>
    /// 跳到指定引导ID
    /// </summary>
    /// <param name="guideid"></param>
    static void DoneAllStepById(int guideid)
    {
        // Records guideid as fully done and saved, whatever guide was running. Reached from
        // SkipCurStep when m_skip[0] is 3, with the target taken from m_skip[1].
        s_TurtorID = guideid;
        Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);
        if (s_TurtorID >= cMaxTutorialID)
        {
            return;
        }

        var elementList = CData_Tutorial.GetInstance().GetValue_ByID(s_TurtorID);
        if (elementList.Count > 0)
        {
            if (SystemGlobal.s_TutorIDS.ContainsKey(s_TurtorID))
            {
                SystemGlobal.s_TutorIDS[s_TurtorID] = elementList.Count;
            }
            else
            {
                SystemGlobal.s_TutorIDS.Add(s_TurtorID, elementList.Count);
            }            
        }

        // Unlike DoneCurGuideId, the sub-ID goes back to 1. The next CheckGuide therefore starts
        // guide guideid + 1 at its first step.
        s_TurtorSubID = 1;
        UnitySystemConf.SystemData.m_ucRookieStep = (byte)s_TurtorID;
        C2SReqSaveRookieStep data = new C2SReqSaveRookieStep();
        data.m_ucRookieStep = UnitySystemConf.SystemData.m_ucRookieStep;
        object[] param = { data };
        AppInvoker.CallServer((ushort)ENUM_GameServer.ReqSaveRookieStep, param);
    }

    public static void SkipCurStep()
    {
        // Handles the skip button. m_skip[0] picks what is skipped: 0 the step, 3 everything up to
        // m_skip[1], and 2 or any other value the whole current guide.
        CData_Tutorial_Element FGG = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID); 
        if (!FGG.GetError())
        {
            // The screen lock is released before the step finishes, because DoneCurStep does not
            // touch it.
            if (FGG != null && FGG.m_pause > 0 && s_bm != null)
            {
                s_bm.endTutorilLockScr();
            }

            if (FGG.m_skip.Length > 0)
            {
                if (FGG.m_skip[0] == 0)
                {
                    DoneCurStep();
                }
                else if(FGG.m_skip[0] == 2)
                {
                    DoneCurGuideId();
                }
                else if(FGG.m_skip[0] == 3)
                {
                    DoneAllStepById(FGG.m_skip[1]);
                }
                else
                {
                    DoneCurGuideId();
                }
            }
        }

        // Runs even when the current row could not be loaded, so skip always tries to carry on
        // with whatever CheckGuide finds next.
        if (CheckGuide())
        {
            CheckGuideNext();
        }
        
    }

    /// <summary>
    /// Stops the running guide and resets the overlay, screen lock and focus view. Guide and step
    /// IDs stay as they are, so a later CheckGuide or StartGuide resumes from them. isFinish is
    /// only passed in, not read.
    /// </summary>
    public static void Quit(bool isFinish)
    {
        ILog.Debug("Tut Quit:" + s_TurtorID + " subID:" + s_TurtorSubID);
        s_IsActive = false;
        CTutorialFocus.GetInstance().specialState = false;
        Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);

        if (s_cfg != null && s_cfg.m_pause > 0 && s_bm != null)
        {
            s_bm.endTutorilLockScr();
        }
        CTutorialFocus.GetInstance().ResetView();
    }

    /// <summary>
    /// Per-frame driver, which does nothing while no guide is active. The delay and the wait are
    /// independent counters and can both fire in one frame.
    /// </summary>
    public static void FrameUpdate()
    {
        if (!s_IsActive)
        {
            return;
        }

        if (s_NextStepWaitMs > 0)
        {
            // Example: after a button click sets 100 ms, at 60 fps each frame takes about 16 ms,
            // so the next step is loaded after roughly seven frames.
            s_NextStepWaitMs -= (int)(Time.deltaTime * 1000);
            if (s_NextStepWaitMs <= 0)
            {
                if (CheckGuide())
                {
                    CheckGuideNext();
                }
                else
                {
                    Quit(false);
                }
            }
        }
        if (s_fWaitSec > 0)
        {
            s_fWaitSec -= Time.deltaTime;
            // Fires only once the counter goes strictly below zero. It finishes the step only when
            // the current row is still a wait step.
            if (s_fWaitSec < 0.0f)
            {
                if (s_cfg.m_fnshop == 3) //等待
                {
                    DoneCurStep();
                    if (CheckGuide())
                    {
                        CheckGuideNext();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Position index of stage nPassID, used by checkJmpRookie to compare with the player's current
    /// stage index.
    /// </summary>
    static int GetDeductionByEctypeID(int nPassID)
    {
        CData_EctypeCfg_Element eleData = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(nPassID);
        return eleData.m_index;
    }

    /// <summary>
    /// Marks guides as done without playing them when the save already shows their conditions met.
    /// It starts at the guide after the saved rookie step and looks at up to ten guides in order.
    /// </summary>
    public static void checkJmpRookie()
    {
        if(IsFinishGuide())
        {
            return;
        }
        // While a guide is running, skipping ahead happens only if the current step is a
        // battle-entry step.
        if (s_IsActive)
        {
            CData_Tutorial_Element FGG = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
            if (!FGG.GetError())
            {
                int[] condition_ary = new int[4];
                parseConditions(FGG, ref condition_ary);
                // 背景层会将退出战斗引导来跳入游戏
                if (condition_ary[0] != (int)OnTutorCondition.TC_EnterBattle)
                {
                    return;
                }
            }
        }

        if (IsFinishGuide())
        {
            return;
        }
        // The first candidate is the guide right after the saved step. Each guide is judged by its
        // first step's condition.
        byte stepID = (byte)(UnitySystemConf.SystemData.m_ucRookieStep + 1);
        for (byte i = 0; i < 10; i++)
        {
            if (IsFinishGuide())
            {
                break;
            }
            CData_Tutorial_Element FGG = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(stepID, 1);
            if (FGG.GetError())
            {
                break;
            }
            bool canJmp = false;
            // A first step with no condition is jumped only when a following guide exists.
            if (FGG.GetError() || FGG.m_condition.Length < 1)
            {
                CData_Tutorial_Element subData = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(stepID + 1, 1);
                if (!subData.GetError())
                {
                    canJmp = true; //当前步骤是最后一个;
                }
            }
            else
            {
                int[] condition_ary = new int[4];
                parseConditions(FGG, ref condition_ary);
                switch ((OnTutorCondition)condition_ary[0])
                {
                    // A stage-entry guide is jumped once the player is past map 1, or past that
                    // stage's index.
                    case OnTutorCondition.TC_GamePart: //想玩某关
                        if (FGG.m_condition.Length >= 2)
                        {
                            int passID = condition_ary[1];
                            int ectypeIdx = GetDeductionByEctypeID(passID);
                            int nowEctypeIdx = UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex;
                            if (UnitySystemConf.SystemData.m_ucNowOrdinaryMapID > 1 || nowEctypeIdx > ectypeIdx)
                            {//过某关
                                canJmp = true;
                            }
                        }
                        break;
                    case OnTutorCondition.TC_EnterBattle: //进入战斗，考虑进入引导
                        int passID1 = condition_ary[1];
                        int ectypeIdx1 = GetDeductionByEctypeID(passID1);
                        // For battle entry the current index is raised by one, so simply reaching
                        // the stage already counts. Example: at current index 4 and stage index 5,
                        // 5 > 5 is false and the guide stays.
                        int nowEctypeIdx1 = UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1;
                        if (UnitySystemConf.SystemData.m_ucNowOrdinaryMapID > 1 || nowEctypeIdx1 > ectypeIdx1)
                        {//过某关
                            canJmp = true;
                        }
                        break;
                    case OnTutorCondition.TC_LevelUP: //过某级
                        int level = condition_ary[1];
                        // Jumped only when the player's level is strictly above the row's level.
                        if (level < UnitySystemConf.SystemData.m_ucLevel)
                        {
                            canJmp = true;
                        }
                        break;
                    case OnTutorCondition.TC_MapFrame: //打开过地图 
                        // The map-frame guide is jumped once any stage progress exists or the
                        // level is above 1.
                        if (UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex > 0)
                        {//过某关
                            canJmp = true;
                        }
                        else if (UnitySystemConf.SystemData.m_ucLevel > 1)
                        {
                            canJmp = true;
                        }
                        break;
                    default:
                        break;
                }
            }
            if (canJmp)
            {
                if (s_IsActive)
                {
                    Quit(true);
                }
                ILog.Debug("jmp tut:" + stepID);
                // The guide is saved as done and the loop tests the next ID. The first guide not
                // yet met stops the loop.
                sendFinishRookieStep(stepID);
                stepID++;
            }
            else //找到没有完成的
            {
                break;
            }
        }
    }

    /// <summary>
    /// Callback from ShowTalk. The step finishes only when the finished talk has the ID this step
    /// started, and an ID that does not match is ignored.
    /// </summary>
    public static void OnTalkFinish(int fnshid)
    {
        if (!s_IsActive)
        {
            return;
        }
        if (s_cfg.m_fnshop != 2)
        {
            return;
        }
        if (s_cfg.m_args.Length < 1)
        {
            return;
        }
        if (s_cfg != null && s_cfg.m_pause > 0 && s_bm != null)
        {
            s_bm.endTutorilLockScr();
        }

        // The talk ID is chosen the same way as in NextStep's talk branch, so both sides agree.
        int talkID = 0;
        if (s_cfg.m_args.Length > 1)
        {
            talkID = int.Parse(s_cfg.m_args[1]);
        }
        else
        {
            talkID = int.Parse(s_cfg.m_args[0]);
        }

        if (talkID == fnshid)
        {
            DoneCurStep();
            if (CheckGuide())
            {
                CheckGuideNext();
            }
            else
            {
                Quit(false);
            }
        }
    }

    /// <summary>
    /// Finishes the current battle step when the player clicks in battle, then moves on. Unlike
    /// OnTalkFinish, it does not quit when CheckGuide finds nothing.
    /// </summary>
    public static void OnBattleGuideClick()
    {
        if (s_cfg != null && s_cfg.m_pause > 0 && s_bm != null)
        {
            s_bm.endTutorilLockScr();
        }

        DoneCurStep();
        if (CheckGuide())
        {
            CheckGuideNext();
        }
    }

    /// <summary>
    /// Called for button clicks while a guide is active. It returns true when the click is the one
    /// the current panel step (m_fnshop 1) waits for.
    /// </summary>
    public static bool OnButtonClickEvent(GameObject btn)
    {
        bool bRes = false;
        if (btn == null || !s_IsActive)
        {
            return false;
        }


        if (s_cfg.m_args.Length < 2)
        {
            return false;
        }

        if (s_cfg != null && s_cfg.m_pause > 0 && s_bm != null)
        {
            s_bm.endTutorilLockScr();
        }

        // Instantiated objects carry a "(Clone)" suffix, which is cut off at the first '(' so the
        // name matches the config. The GameObject itself is renamed.
        if (btn.name.Contains("(Clone)"))
        {
            string[] strAry = btn.name.Split('(');
            btn.name = strAry[0];
        }

        if (s_cfg.m_fnshop == 1)
        {
            // With four or more arguments the expected name is the item ID in m_args[3]. Otherwise
            // it is the control ID in m_args[1].
            if (s_cfg.m_args.Length > 3)
            {
                if (s_cfg.m_args[3] == btn.name)
                {
                    bRes = true;
                }
            }
            else if (s_cfg.m_args.Length > 1 && s_cfg.m_args[1] == btn.name)
            {
                bRes = true;
            }
            if (bRes)
            {
                DoneCurStep();
                // The next step is not loaded here. FrameUpdate loads it after 100 ms, letting the
                // click's own handler run first.
                s_NextStepWaitMs = 100;
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// Fills a four-slot array with the first three condition values, where any missing or
    /// unparsable value is 0. The fourth slot always stays 0, and an array shorter than 4 is left
    /// untouched.
    /// </summary>
    private static void parseConditions(CData_Tutorial_Element e, ref int[] ary)
    {
        if (ary == null || ary.Length < 4) return;

        for (byte i = 0; i < 4; i++)
        {
            ary[i] = 0;
        }

        if (e == null || e.GetError()) return;

        if (e.m_condition.Length > 0)
        {
            int.TryParse(e.m_condition[0], out ary[0]);
        }
        if (e.m_condition.Length > 1)
        {
            int.TryParse(e.m_condition[1], out ary[1]);
        }
        if (e.m_condition.Length > 2)
        {
            int.TryParse(e.m_condition[2], out ary[2]);
        }        
    }

    /// <summary>
    /// Picks which PVP guide ID to show at a given point, returning 0 for none. It applies only at
    /// stage index 10, with the season still running, at most 3 wins and the rookie step at least
    /// 115.
    /// </summary>
    public static byte checkPvpHardGuide(ePvpHartGuidePoint ePoint)
    {
        if (UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex != 10)
        {
            return 0;
        }
        if (s_IsActive && s_TurtorID >= cMaxTutorialID)
        {
            return 0;
        }
        if (CTools.Instance().IsSeasonTimeEnd(UnitySystemConf.SystemData.m_PVPMatchInfo.m_usSeasonNo)) 
        {
            return 0;
        }
        if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiWinNum > 3)
        {
            return 0;
        }
        if (UnitySystemConf.SystemData.m_ucRookieStep < 115) 
        {
            return 0;
        }
        // At exactly 3 wins a guide is offered only at the end of a PVP match, and only while the
        // ladder dialog has a mystery reward not yet opened.
        if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiWinNum == 3)
        {
            if (ePoint == ePvpHartGuidePoint.ePoint_PvpEnd)
            {
                UI_PVPLadding_Dlg mBox = Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding);
                if (mBox.m_MysteryListData.m_aucMysteryIDs.Count > 0 &&
                mBox.m_MysteryListData.m_aucMysteryIDs[0] > 0 &&
                mBox.m_MysteryListData.m_ucOpenIndex == 0xff) //神秘功勋窗口
                {
                    return 254;
                }
            }                
        }
        else
        {
            //未成功降级引导
            if(ePoint == ePvpHartGuidePoint.ePoint_MainCity)
            {
                return 251;
            }
            //成功降级引导
            if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiWinNum == 1)
            {
                return 252;
            }
            if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiWinNum == 2)
            {
                return 253;
            }
            if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiWinNum == 0)
            {
                return 250;
            }
        }
        return 0;
    }

    /// <summary>
    /// Numeric codes for a row's first condition entry, m_condition[0]. m_condition[1] then holds
    /// the value, such as a level, stage or prerequisite guide.
    /// </summary>
    public enum OnTutorCondition
    {
        TC_MainCity = 1,
        TC_LevelUP = 2,     
        TC_GamePart = 3,
        TC_FirstGameOver = 4,
        TC_PhysicalPower = 5,    
        TC_GuideFight = 6,       
        TC_PreGuide = 7,
        TC_MainRoleStar = 8,
        TC_EnterBattle = 9,
        TC_MapFrame = 10,
        TC_Task = 11,
    }

    public enum ShowCondition
    {
        SC_Time = 1,
    }

    /// <summary>
    /// Matched against m_condition[2] of battle-entry rows in CheckBattleGuide.
    /// </summary>
    public enum TutorialFightOp
    {
        FOP_SkillBtn = 1,
        FOP_BattleShield = 2,
        FOP_AutoFight = 3,
        FOP_GunSkill = 4,
    }
        
    /// <summary>
    /// Where checkPvpHardGuide is being asked from.
    /// </summary>
    public enum ePvpHartGuidePoint
    {
        ePoint_MainCity = 1,
        ePoint_PvpEnd = 2,
    }
}
