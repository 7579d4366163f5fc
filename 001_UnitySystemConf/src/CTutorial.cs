/*
 * Runs a step-by-step tutorial whose steps are rows in CData_Tutorial, keyed by a guide ID and a
 * 1-based sub-step ID. All methods share static state: the current IDs, the cached row s_cfg, the
 * active flag, two countdown timers and the screen-lock owner s_bm. Begin or StartGuide loads a
 * row and calls CheckGuideNext, which hands the row to NextStep; NextStep carries out the row's
 * finish op (focus a button, play a talk, wait, open a panel, or end). A step completes through
 * OnButtonClickEvent, OnTalkFinish, OnBattleGuideClick, FrameUpdate or SkipCurStep, which call
 * DoneCurStep and then CheckGuide and CheckGuideNext for the next row. Progress lives in
 * UnitySystemConf.SystemData.m_ucRookieStep and SystemGlobal.s_TutorIDS, and it is sent to the
 * server as a C2SReqSaveRookieStep message.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

public class CTutorial
{
    /// <summary>
    /// Current guide ID. CheckGuide, Begin, StartGuide and IsEqucalGuideName add one to it when it
    /// equals the saved rookie step, so a guide recorded as done is not started again from those
    /// paths.
    /// </summary>
    private static int s_TurtorID = 0;
    /// <summary>
    /// 1-based step within the current guide. It is reset to 1 whenever a guide starts or the guide
    /// ID is advanced.
    /// </summary>
    private static int s_TurtorSubID = 0;
    /// <summary>
    /// Guards FrameUpdate, OnButtonClickEvent and OnTalkFinish. Begin and StartGuide set it, and
    /// Quit clears it.
    /// </summary>
    public static bool s_IsActive = false;
    /// <summary>
    /// Row of the step being run, cached by CheckGuide, Begin and StartGuide. Many methods read it
    /// without a fresh lookup, so after DoneCurStep moves the IDs it still holds the old row until
    /// CheckGuide runs again.
    /// </summary>
    static CData_Tutorial_Element s_cfg = null;
    /// <summary>
    /// Owner of the screen lock that pausing steps (m_pause &gt; 0) start and end. When it is null,
    /// every lock call is skipped.
    /// </summary>
    private static BetterMain s_bm = null;
    /// <summary>
    /// Seconds left for a TFO_Wait step. FrameUpdate completes the step once this drops below zero.
    /// </summary>
    private static float s_fWaitSec = 0;
    /// <summary>
    /// Whether the previous step started a screen lock, so that NextStep knows to release it.
    /// </summary>
    private static bool s_lastStepLocked = false;

    /// <summary>
    /// "frame;control" pair that GuideStart splits on ';'. A step aimed at exactly this pair turns
    /// on CTutorialFocus.specialState, and Quit turns it off again.
    /// </summary>
    public static string mapFrameSpecial = "MapFrame;Flag";
    public static int barid = 101;
    public static int signid = 105;
    /// <summary>
    /// Comma-separated panel names that IsShowMapOrCity compares with the current step's first
    /// argument.
    /// </summary>
    public static string guideOnMapOrCity = "UI_AchievementLvUp,UI_TreasureDrop";
    /// <summary>
    /// Frame name checked in IsGuideInCity, NextStep and ShowGuide. A step aimed at it needs the
    /// city menu to be found or opened first.
    /// </summary>
    public static string guidecityPanel = "UI_CityMain";
    public static string guidemapPanel = "MapFrame";
    public static string guidePoster = "UI_Poster";
    /// <summary>
    /// When m_args[1] holds this name, CheckGuideNext asks the hero-select frame whether the step
    /// can be shown.
    /// </summary>
    public static string guideHerohead = "UI_SelHeroHead";

	//===============================
	// 外部可调用
	//===============================

	//获得当前引导的ID
	public static int GetGuideId()
	{
		return s_TurtorID;
	}

	//============================================
	//	获得当前进度
	//============================================
	public static int GetStepId()
	{
		return s_TurtorSubID;
	}

    //============================================
    //	某引导需不需要
    //============================================
    public static Boolean InNeedGuide(int guideid)
    {
        // Only the guide ID is compared, so this is true at any sub-step of that guide.
        if (guideid == s_TurtorID)
            return true;

        return false;
    }

    public static bool IsRefreshHeroList()
    {
        // Reads the cached s_cfg. It needs at least three arguments with the first equal to
        // "UI_herolist".
        if (s_cfg != null && s_cfg.m_args.Length > 2 && s_cfg.m_args[0].Equals("UI_herolist"))
            return true;

        return false;
    }

    public static bool IsCanGuideSkillButtonUp()
    {
        // Requires a cached step aimed at "UI_HeroSkills" with two or more arguments, and the main
        // hero's first skill entry greater than 1.
        return (s_cfg != null && s_cfg.m_args.Length > 1 && s_cfg.m_args[0].Equals("UI_HeroSkills") && UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroSkills[0] > 1);
    }

    public static bool IsCanGuideSign()
    {
        // NextStep uses the negation of this: when the activity panel reports not signed, an
        // OpenPanel step completes without opening its frame.
        return Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).CheckIsSigned();
    }

    public static int BattleCanGuide()
    {
        // Scans every row of every guide for a TC_GamePart condition whose pass equals the current
        // world-map pass and whose third value is 1. It returns that row's m_ID for the first
        // match in dictionary order, or -1. Conditions are read with Int32.Parse, so a non-numeric
        // entry throws here.
        foreach (KeyValuePair<int, Dictionary<int, CData_Tutorial_Element>> kvp in CData_Tutorial.GetInstance().GetAll())
        {
            foreach (KeyValuePair<int, CData_Tutorial_Element> npcKvp in kvp.Value)
            {
                if (npcKvp.Value.m_condition.Length > 2 && Int32.Parse(npcKvp.Value.m_condition[0]) == (int)OnTutorCondition.TC_GamePart
                   && Int32.Parse(npcKvp.Value.m_condition[1]) == Mgr.Prop.WorldMap.m_passID && Int32.Parse(npcKvp.Value.m_condition[2]) == 1)
                    return npcKvp.Value.m_ID;
            }
        }

        return -1;
    }

    public static bool IsShowMapOrCity(string name)
    {
        // Looks up the current step afresh instead of using s_cfg. The result is true when the
        // step's first argument is one of the guideOnMapOrCity entries.
        CData_Tutorial_Element cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (!cfg.GetError() && cfg.m_args.Length > 0)
        {
            string[] frames = guideOnMapOrCity.Split(',');
            foreach (string f in frames)
            {
                if (cfg.m_args[0].Equals(f))
                    return true;
            }
        }

        return false;
    }

    public static bool IsEqucalGuideName(string name)
    {
        // This changes state before the lookup. When the saved rookie step equals the current
        // guide, the guide moves on; when no guide is set (ID 0), the saved step is taken as the
        // guide. Example: saved step 5 and ID 0 make the ID 5, and a later call or CheckGuide then
        // moves it to guide 6, step 1.
        if (UnitySystemConf.SystemData.m_ucRookieStep == s_TurtorID)
        {
            s_TurtorID++;
            s_TurtorSubID = 1;
        }
        else if (s_TurtorID == 0)
            s_TurtorID = UnitySystemConf.SystemData.m_ucRookieStep;

        CData_Tutorial_Element cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (!cfg.GetError() && cfg.m_args.Length > 0)
        {
            // OpenPanel steps do not start from this path; StartTalkOrOpenPanelGuide and
            // MapOrCityFrameOpenPanel start them.
            if (cfg.m_fnshop == (int)CData_Tutorial.OnTutorFnshOp.TFO_OpenPanel)
                return false;

            // Only a step aimed at this panel, with its base frame found by CTutorialFocus, goes
            // on to the trigger test in CheckGuide.
            if (cfg.m_args[0].Equals(name) && CTutorialFocus.findBaseFrame(name))
                return CheckGuide();
        }

        return false;
    }

    public static bool CheckNeedToCity()
    {
        // True when any row is a TC_LevelUP trigger for the player's current level and is marked
        // SC_CityOn.
        foreach (KeyValuePair<int, Dictionary<int, CData_Tutorial_Element>> kvp in CData_Tutorial.GetInstance().GetAll())
        {
            foreach (KeyValuePair<int, CData_Tutorial_Element> npcKvp in kvp.Value)
            {
                if (npcKvp.Value.m_condition.Length > 1 && Int32.Parse(npcKvp.Value.m_condition[0]) == (int)OnTutorCondition.TC_LevelUP
                   && Int32.Parse(npcKvp.Value.m_condition[1]) == UnitySystemConf.SystemData.m_ucLevel
                    && npcKvp.Value.m_showcity == (int)CData_Tutorial.ShowCity.SC_CityOn)
                   return true;
            }
        }

        return false;
    }

	public static bool CheckGuide()
	{
        // Skips a guide the saved step marks as done: saved step 5 with current guide 5 becomes
        // guide 6, step 1. The byte cast means only the low byte of the guide ID is compared.
        if (UnitySystemConf.SystemData.m_ucRookieStep == (byte)s_TurtorID)
        {
            s_TurtorID++;
            s_TurtorSubID = 1;
        }

		// When no row exists for the IDs, nothing is cached and the step is reported as not ready.
		CData_Tutorial_Element cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
		if (cfg.GetError())
        {		
			return false;
		}

        // The row is cached even when the trigger test below fails, so callers that read s_cfg
        // afterwards see this row.
        s_cfg = cfg;
        // Rows with fewer than two condition entries skip every branch and return true, so they
        // run without a trigger. Each branch parses condition[0] again and compares it with one
        // OnTutorCondition value.
        if (s_cfg != null && s_cfg.m_condition.Length > 1)
        {
            if (Int32.Parse(s_cfg.m_condition[0]) == (int)OnTutorCondition.TC_PreGuide)
            {
                // Example: condition {"7","12"} fails only when guide 12 has no entry in
                // s_TutorIDS and 12 is above the saved rookie step.
                if (!SystemGlobal.s_TutorIDS.ContainsKey(Int32.Parse(s_cfg.m_condition[1])) && Int32.Parse(s_cfg.m_condition[1]) > UnitySystemConf.SystemData.m_ucRookieStep)
                    return false;
                return true;
            }
            else if (Int32.Parse(s_cfg.m_condition[0]) == (int)OnTutorCondition.TC_GamePart)
            {
                return CheckIsDoneCondition();
            }
            else if (Int32.Parse(s_cfg.m_condition[0]) == (int)OnTutorCondition.TC_LevelUP)
            {
                // A level-up trigger passes here only for rows marked to show the city.
                if (s_cfg.m_showcity == (int)CData_Tutorial.ShowCity.SC_CityOn)
                   return true;

                return false;
            }
            else if (Int32.Parse(s_cfg.m_condition[0]) == (int)OnTutorCondition.TC_MainRoleStar)
            {
                return false;
            }
            else if (Int32.Parse(s_cfg.m_condition[0]) == (int)OnTutorCondition.TC_Task)
            {
                return false;
            }
            else if (s_cfg.m_condition.Length > 2 && Int32.Parse(s_cfg.m_condition[0]) == (int)OnTutorCondition.TC_EnterBattle)
            {
                return false;
            }
        }

        // Condition types not listed above, and EnterBattle rows with only two entries, let the
        // step run.
        return true;
	}

    /// <summary>
    /// 在主场景，打开面板等待动画结束开始引导
    /// </summary>
    public static void StartTalkOrOpenPanelGuide() 
    {
        // Reads the row for the current IDs without calling CheckGuide, so the trigger condition
        // is not tested on this path.
        CData_Tutorial_Element cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (!cfg.GetError()) 
        {
            if (cfg.m_fnshop == (int)CData_Tutorial.OnTutorFnshOp.TFO_OpenPanel)
            {
                StartGuide(s_TurtorID, s_TurtorSubID, null);
            }
            else if (cfg.m_fnshop == (int)CData_Tutorial.OnTutorFnshOp.TFO_TalkB4Win)
            {
                if (cfg.m_condition.Length == 0)//参数一为空时说明需求改变了
                    StartGuide(s_TurtorID, s_TurtorSubID, null);
            }
        }
    }
    /// <summary>
    /// 地图界面,城镇界面打开面板后开启引导
    /// </summary>
    /// <param name="iscity">true为主城界面,反之为地图/></param>
    public static void MapOrCityFrameOpenPanel(bool iscity = false)
    {
        // Before resuming, certain steps pass DeActiveAll a frame set for the map or the city. The
        // set also includes whichever chat frame applies: FRAME_CHATACT when it is active,
        // otherwise FRAME_CHATMININEW.
        CData_Tutorial_Element cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (!cfg.GetError() && cfg != null)
        {
            if (cfg.m_args.Length > 0)
            {
                bool isopen = Mgr.UI.Actived(FrameID.FRAME_CHATACT);
                switch (cfg.m_args[0])
                {
                    case "UI_AchievementLvUp":
                        {
                            // "UI_AchievementLvUp" uses the map frame set when iscity is false and
                            // the city set otherwise. "UI_CityMain" below acts only in the city.
                            if (!iscity)
                                if (isopen)
                                    Mgr.UI.DeActiveAll(FrameID.MAP_FRAME, FrameID.FRAME_FOCUSUI, FrameID.FRAME_RESOURCEBAR, FrameID.FRAME_ACHIEVEMENTLVUP, FrameID.FRAME_ECTYPEMENU, FrameID.FRAME_CHATACT);
                                else
                                    Mgr.UI.DeActiveAll(FrameID.MAP_FRAME, FrameID.FRAME_FOCUSUI, FrameID.FRAME_RESOURCEBAR, FrameID.FRAME_ACHIEVEMENTLVUP, FrameID.FRAME_ECTYPEMENU, FrameID.FRAME_CHATMININEW);
                            else
                                if (isopen)
                                    Mgr.UI.DeActiveAll(FrameID.FRAME_CITYMAIN, FrameID.FRAME_FOCUSUI, FrameID.FRAME_RESOURCEBAR, FrameID.FRAME_NOTICE, FrameID.FRAME_ACHIEVEMENTLVUP, FrameID.FRAME_CHATACT);
                                else
                                    Mgr.UI.DeActiveAll(FrameID.FRAME_CITYMAIN, FrameID.FRAME_FOCUSUI, FrameID.FRAME_RESOURCEBAR, FrameID.FRAME_NOTICE, FrameID.FRAME_ACHIEVEMENTLVUP, FrameID.FRAME_CHATMININEW);
                        }
                        break;
                    case "UI_CityMain":
                        {
                            if (iscity)
                            {
                                if (isopen)
                                    Mgr.UI.DeActiveAll(FrameID.FRAME_CITYMAIN, FrameID.FRAME_FOCUSUI, FrameID.FRAME_RESOURCEBAR, FrameID.FRAME_NOTICE, FrameID.FRAME_ACHIEVEMENTLVUP, FrameID.FRAME_CHATACT);
                                else
                                    Mgr.UI.DeActiveAll(FrameID.FRAME_CITYMAIN, FrameID.FRAME_FOCUSUI, FrameID.FRAME_RESOURCEBAR, FrameID.FRAME_NOTICE, FrameID.FRAME_ACHIEVEMENTLVUP, FrameID.FRAME_CHATMININEW);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            // Only OpenPanel and TalkB4Win steps resume here. They go through CheckGuide, which
            // can also advance the guide and refresh s_cfg.
            if (cfg.m_fnshop == (int)CData_Tutorial.OnTutorFnshOp.TFO_OpenPanel || cfg.m_fnshop == (int)CData_Tutorial.OnTutorFnshOp.TFO_TalkB4Win)
            {
                if (CheckGuide())
                {
                    StartGuide(s_TurtorID, s_TurtorSubID, null);
                }
            }
        }
    }

    public static bool IsGuideInCity()
    {
        // Reads the cached s_cfg rather than looking up the current IDs.
        if (IsFinishGuide())
            return false;
        
        if (s_cfg != null && s_cfg.m_args.Length > 0 && s_cfg.m_args[0].Equals(guidecityPanel))
           return true;

        return false;
    }

    public static bool IsGuideInMap()
    {
        if (IsFinishGuide())
            return false;

        // With no step cached yet, this reports true, so the map is the default place for a guide.
        if (s_cfg == null)
            return true;

        if (s_cfg != null && s_cfg.m_args.Length > 0 && s_cfg.m_args[0].Equals(guidemapPanel))
            return true;

        return false;
    }

    public static void EnterCityFrameGuide()
    {
       // Same resume rule as the end of MapOrCityFrameOpenPanel, without hiding any frames.
       CData_Tutorial_Element cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
       if (!cfg.GetError() && cfg != null)
       {
           if (cfg.m_fnshop == (int)CData_Tutorial.OnTutorFnshOp.TFO_OpenPanel || cfg.m_fnshop == (int)CData_Tutorial.OnTutorFnshOp.TFO_TalkB4Win)
           {
                if (CheckGuide())
                    StartGuide(s_TurtorID, s_TurtorSubID, null);
            }
        }
    }

    public static bool LvlupToCityGuide(int lvl)
    {
        // Counterpart of CheckNeedToCity for a given level: it looks for level-up rows marked
        // SC_CityOff.
        foreach (KeyValuePair<int, Dictionary<int, CData_Tutorial_Element>> kvp in CData_Tutorial.GetInstance().GetAll())
        {
            foreach (KeyValuePair<int, CData_Tutorial_Element> npcKvp in kvp.Value)
            {
                if (npcKvp.Value.m_condition.Length > 1 && Int32.Parse(npcKvp.Value.m_condition[0]) == (int)OnTutorCondition.TC_LevelUP
                    && Int32.Parse(npcKvp.Value.m_condition[1]) == lvl && npcKvp.Value.m_showcity == (int)CData_Tutorial.ShowCity.SC_CityOff)
                    return true;
            }
        }

        return false;
    }
	
    public static bool CheckIsDoneCondition()
    {
        // True only when the cached step has a TC_GamePart trigger and the world map reports the
        // ectype in condition[1] as unlocked. Any other trigger type returns false, which also
        // blocks OpenPanel steps in NextStep.
        if (s_cfg != null && s_cfg.m_condition.Length > 1 && Int32.Parse(s_cfg.m_condition[0]) == (int)OnTutorCondition.TC_GamePart 
            && Mgr.Prop.WorldMap.GetEctypeBeUnlock(Int32.Parse(s_cfg.m_condition[1])))
           return true;
        
        return false;
    }

    //仅用于找非前置引导
    public static int GetIdByCondition(OnTutorCondition condition, int conValue)
    {
        // Returns the outer guide ID, not the row's m_ID, for the first row in dictionary order
        // whose first two condition values match. It returns -1 when none match.
        foreach (KeyValuePair<int, Dictionary<int, CData_Tutorial_Element>> kvp in CData_Tutorial.GetInstance().GetAll())
        {
            foreach (KeyValuePair<int, CData_Tutorial_Element> npcKvp in kvp.Value)
            {
                if (npcKvp.Value.m_condition.Length > 1 && Int32.Parse(npcKvp.Value.m_condition[0]) == (int)condition
                    && Int32.Parse(npcKvp.Value.m_condition[1]) == conValue)
                    return kvp.Key;
            }
        }

        return -1;
    }

    public static Boolean IsFinishGuide()
    {
        // A saved rookie step at or above cMaxTutorialID means the sequence is done, and most
        // entry points return early on it.
        if (UnitySystemConf.SystemData.m_ucRookieStep >= cMaxTutorialID)
        {
            return true;
        } 
        
        return false;
    }

    /// <summary>
    /// Guide IDs at or above this value are not saved by SendTutorialMsg, sendFinishRookieStep,
    /// DoneCurGuideId or DoneAllStepById. DoneCurStep only walks their sub-steps.
    /// </summary>
    private readonly static byte cMaxTutorialID = 240;

	// 开始对局
	public static bool Begin(int tid, BetterMain bm = null)
	{
		// Resets all per-run state. If the row lookup fails, it also clears s_IsActive and returns
		// false.
		if (IsFinishGuide())
			return false;
	
		s_TurtorID = tid;
		s_TurtorSubID = 1;

		s_IsActive = true;
		s_bm = bm;
		s_fWaitSec = 0;
        s_NextStepWaitMs = 0;
        s_lastStepLocked = false;

        // Example: Begin(3) with saved rookie step 3 runs guide 4 from step 1.
        if (UnitySystemConf.SystemData.m_ucRookieStep == (byte)s_TurtorID)
        {
            s_TurtorID++;
            s_TurtorSubID = 1;
        }

		CData_Tutorial_Element cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
		if(cfg.GetError())
		{
			s_IsActive = false;
			return false;
		}
		
		ILog.Debug("Begin Guide " + s_TurtorID + "_" + s_TurtorSubID);
		s_cfg = cfg;
		
		// The row is run at once. CheckGuide is not called, so its trigger condition is not tested
		// here.
		CheckGuideNext();

		return true; 
	}

    //启动引导
    public static void StartGuide(int tid, int subId = 0, BetterMain bm = null)
    {
        if (IsFinishGuide())
            return;

        s_TurtorID = tid;

        // subId 0, the default, means the guide starts at its first step.
        if (subId == 0)
            subId = 1;

        s_TurtorSubID = subId;
        s_IsActive = true;
        s_bm = bm;
        s_fWaitSec = 0;
        s_NextStepWaitMs = 0;
        s_lastStepLocked = false;

        if (UnitySystemConf.SystemData.m_ucRookieStep == (byte)s_TurtorID)
        {
            s_TurtorID++;
            s_TurtorSubID = 1;
        }

        CData_Tutorial_Element cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        // On a failed lookup s_IsActive stays true but s_cfg keeps its previous value.
        if (cfg.GetError())
            return;

        ILog.Debug("StartGuide " + s_TurtorID + "_" + s_TurtorSubID);

        s_cfg = cfg;
        CheckGuideNext();
    }

    // 下一步
    private static bool NextStep()
    {
        // This flag comes from the step that ran before, so a lock it left is released when the
        // step about to run does not pause.
        bool lastStepHasLocked = s_lastStepLocked;
        // Runs the cached step's finish op. A false result makes CheckGuideNext call Quit(true),
        // and some branches call DoneCurStep and CheckGuideNext themselves.
        s_lastStepLocked = (s_cfg != null && s_cfg.m_pause > 0);

        // A pausing step locks the screen through s_bm. Click, talk, skip, battle-click and quit
        // handlers release the lock.
        if (s_cfg.m_pause > 0)
        {
            if (s_bm != null)
                s_bm.startTutorilLockScr();
        }
        else
        {
            if (s_bm != null)
            {
                if (lastStepHasLocked)
                    s_bm.endTutorilLockScr();
            }
        }

        //点击按钮引导
        if (s_cfg.m_fnshop == (int)CData_Tutorial.OnTutorFnshOp.TFO_Btn)
        {
            // Timed button step: condition1 is {SC_Time, seconds}. Example: {"1","0.5"} focuses
            // the control 0.5 s later through the ShowGuide coroutine, if the base frame in
            // m_args[0] is found. When the frame is missing, only the progress message is sent and
            // false is returned, so the guide quits.
            if (s_cfg.m_condition1.Length > 1 && Int32.Parse(s_cfg.m_condition1[0]) == (int)ShowCondition.SC_Time)
            {
                if (Int32.Parse(s_cfg.m_condition1[0]) == (int)ShowCondition.SC_Time)
                {
                    if (CTutorialFocus.findBaseFrame(s_cfg.m_args[0]))
                    {
                        Mgr.Instance.StartCoroutine(ShowGuide());
                        return true;
                    }
                    else
                        SendTutorialMsg();
                }
                return false;
            }
            else
            {
                // An untimed button step needs a frame name and a control name in m_args[0] and
                // m_args[1], and GuideStart focuses it straight away.
                if (s_cfg.m_args.Length < 2)
                    return false;
                if (!GuideStart())
                    return false;
            }
            return true;
        }
        else if (s_cfg.m_fnshop == (int)CData_Tutorial.OnTutorFnshOp.TFO_TalkB4Win)
        {
            // The talk ID comes from m_args[1] when there are two or more arguments, and m_args[0]
            // then names a frame; otherwise it comes from m_args[0]. Example: {"UI_CityMain","30"}
            // plays talk 30 only if the city base frame is found. While a fight has started, only
            // rows with an EnterBattle trigger may talk.
            if (s_cfg.m_args.Length < 1)
                return false;
            if (s_cfg.m_condition.Length > 0)
            {
                if (Int32.Parse(s_cfg.m_condition[0]) != (int)CTutorial.OnTutorCondition.TC_EnterBattle && GameAllEx.isStartFight)
                    return false;
            }
            else
                if (GameAllEx.isStartFight)
                    return false;
            int talkID = 0;
            if (s_cfg.m_args.Length > 1)
            {
                talkID = Int32.Parse(s_cfg.m_args[1]);
                if (s_cfg.m_args[0].Equals(guidecityPanel) && !CTutorialFocus.findBaseFrame(s_cfg.m_args[0]))
                    return false;
            }
            else
                talkID = Int32.Parse(s_cfg.m_args[0]);
             // The black background is hidden before the talk. OnTalkFinish gets the finished talk
             // ID and completes the step when it matches.
             CTutorialFocus.GetInstance().m_UIinfo.m_Sprite_BlackBG.gameObject.SetActive(false);
            if (!ShowTalk.Instance.Start(talkID, OnTalkFinish))
                return false;
            CTutorialFocus.GetInstance().PlayTalkSound(s_cfg.m_Showvoice);
            return true;
        }
        else if (s_cfg.m_fnshop == (int)CData_Tutorial.OnTutorFnshOp.TFO_Wait)
        {
            if (s_cfg.m_args.Length < 1)
                return false;
            // The wait time is parsed with the invariant culture and raised to at least 0.5 s, so
            // "0.2" waits 0.5 s. FrameUpdate counts it down.
            s_fWaitSec = Single.Parse(s_cfg.m_args[0], System.Globalization.CultureInfo.InvariantCulture);
            if (s_fWaitSec < 0.5f)
                s_fWaitSec = 0.5f;
            if (s_cfg.m_skip.Length > 0)
                CTutorialFocus.GetInstance().ShowSkipBtn(s_cfg.m_skip[0]);
            return true;
        }
        //点击按钮且打开面板
        else if (s_cfg.m_fnshop == (int)CData_Tutorial.OnTutorFnshOp.TFO_OpenPanel)
        {
            // An OpenPanel step needs an unlocked GamePart trigger.
            if (s_cfg.m_args.Length < 1)
                return false;
            if (!CheckIsDoneCondition())
                return false;

            // When the activity panel reports not signed, or the frame opens, the step is marked
            // done and the next row is checked. A poster target is then shown in guide mode, and
            // CheckGuideNext runs the next step recursively. The method returns true even when
            // CheckGuide fails.
            if (!IsCanGuideSign() || CTutorialFocus.TutorOpenFrame(s_cfg.m_args[0]))
            {
                CTutorialFocus.GetInstance().ShowSkipBtn(s_cfg.m_skip[0]);
                DoneCurStep();
                if (CheckGuide())
                {
                    if (s_cfg.m_args[0].Equals(guidePoster)) 
                    {
                        UI_Poster poster = Mgr.UI.GetPanel<UI_Poster>(FrameID.FRAME_POSTER);
                        poster.GuideShow();
                    }
                        
                    CheckGuideNext();
                }
                return true;
            }
            return false;
        }
        //开始战斗引导
        else if (s_cfg.m_fnshop == (int)CData_Tutorial.OnTutorFnshOp.TFO_End)
        {
            // An end step focuses its control through GuideStart, the same way as a button step.
            if (s_cfg.m_args.Length < 1)
                return false;
            if (!GuideStart())
                return false;

            return true;
        }
        // Any other finish op ends the guide through Quit(true).
        return false;
    }

    //战斗内检查
    public static int CheckBattleGuide(TutorialFightOp op, int heroId, int skillid = -1)
    { 
        // Searches rows with an EnterBattle trigger whose third condition value equals op. For
        // rows on the current pass, a skill-button row matches when its skill index equals
        // skillid, and auto-fight or shield rows match at once. It returns the row's m_ID, or -1.
        foreach (KeyValuePair<int, Dictionary<int, CData_Tutorial_Element>> kvp in CData_Tutorial.GetInstance().GetAll())
        {
            foreach (KeyValuePair<int, CData_Tutorial_Element> npcKvp in kvp.Value)
            {
                if (npcKvp.Value.m_condition.Length > 2 && Int32.Parse(npcKvp.Value.m_condition[0]) == (int)CTutorial.OnTutorCondition.TC_EnterBattle
                    && (int)op == Int32.Parse(npcKvp.Value.m_condition[2])) 
                {                    
                    if (Int32.Parse(npcKvp.Value.m_condition[1]) == Mgr.Prop.WorldMap.m_passID)
                    {
                        if (op == CTutorial.TutorialFightOp.FOP_SkillBtn)
                        {
                            int sklidx = 0;
                            // For the main hero, m_args[0] is used when the hero ID is 1 and
                            // m_args[1] otherwise. The listed hero IDs use m_args[0]. Any other
                            // hero keeps 0, so it matches only skillid 0. Example: main hero 1
                            // with args {"2","3"} gives index 2.
                            if (heroId == Data_HeroProperty.MainHeroID && npcKvp.Value.m_args.Length > 1)
                                sklidx = heroId == 1 ? Int32.Parse(npcKvp.Value.m_args[0]) : Int32.Parse(npcKvp.Value.m_args[1]);
                            if (heroId == 8)
                                sklidx = Int32.Parse(npcKvp.Value.m_args[0]);
                            if (heroId == 31)
                                sklidx = Int32.Parse(npcKvp.Value.m_args[0]);
                            if (heroId == 9)
                                sklidx = Int32.Parse(npcKvp.Value.m_args[0]);
                            if (heroId == 3)
                                sklidx = Int32.Parse(npcKvp.Value.m_args[0]);

                            if (sklidx == skillid)
                                return npcKvp.Value.m_ID;
                        }
                        else if (op == CTutorial.TutorialFightOp.FOP_AutoFight
                            || op == CTutorial.TutorialFightOp.FOP_BattleShield)
                            return npcKvp.Value.m_ID;
                    }

                    // Reached both for rows on another pass and for current-pass rows that did not
                    // match above. A row whose pass is 0 matches on any pass.
                    if (Int32.Parse(npcKvp.Value.m_condition[1]) == 0)
                        return npcKvp.Value.m_ID;
                }
            }
        }

        return -1;
    }
	
	// 检查引导
	private static void CheckGuideNext()
	{
        // A hero-head step that the hero-select frame cannot show is marked done. If the next row
        // passes CheckGuide, the code continues with the refreshed s_cfg; otherwise the guide
        // quits.
        if (s_cfg.m_args.Length > 2 && s_cfg.m_args[1].Equals(guideHerohead))
        {
            SelHeroFrame frame = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
            if (!frame.CanGuideHero())
            {
                DoneCurStep();
                if (!CheckGuide())
                {
                    Quit(false);
                    return;
                }
            }
        }

        //第一次遇敌引导 进入关卡
        if (s_cfg.m_condition.Length > 2 && Int32.Parse(s_cfg.m_condition[0]) == (int)OnTutorCondition.TC_EnterBattle
            && Int32.Parse(s_cfg.m_condition[1]) == Mgr.Prop.WorldMap.m_passID
            && Int32.Parse(s_cfg.m_condition[2]) == 1)
        {
            // A first-encounter row for the current pass is completed without showing anything.
            // FrameUpdate checks and runs the next row 200 ms later.
            DoneCurStep();
            if (!CheckGuide())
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
        // The focus panel is opened before every shown step. DoneCurStep, DoneCurGuideId and Quit
        // close it.
        Mgr.UI.Active(FrameID.FRAME_FOCUSUI);

		if( !NextStep() )
		{
			Quit(true);
		}
	}

    private static IEnumerator ShowGuide()
    {
        // The delay in m_condition1[1] is parsed with the invariant culture.
        yield return new WaitForSeconds(Single.Parse(s_cfg.m_condition1[1], System.Globalization.CultureInfo.InvariantCulture));

        if (s_cfg.m_args.Length > 1)
        {
            string framename = s_cfg.m_args[0];
            // If the city main menu is closed, it is opened first and the code waits the lead
            // tween's duration, so the control is in place before it is focused.
            if (framename.Equals(guidecityPanel) && !UI_CityMainLogic.Instance().m_bMainCityBtnOpen)
            {
                UI_CityMainLogic.Instance().MainCity(null);
                float waitTime = UI_CityMainLogic.Instance().m_UIinfo.m_Lead.GetComponent<TweenPosition>().duration;
                yield return new WaitForSeconds(waitTime);
            }

            if(!GuideStart())
            	Quit(true);
        }
    }

    public static Boolean GuideStart()
    {
        // Argument layout: [0] frame, [1] control, [2] optional search path, [3] optional
        // scroll-view name. With two arguments, Focus(frame, control) is used; with three or more
        // and a non-empty path, findCtrlInFrame3 is used. A false result means the control was not
        // found.
        string path = "";
        string frameName = s_cfg.m_args[0];
        string ctrlName = s_cfg.m_args[1];
        string scroviewname = "";
        if (s_cfg.m_args.Length > 2)
        {
            if (s_cfg.m_args.Length > 3)
                scroviewname = s_cfg.m_args[3];

            path = s_cfg.m_args[2];
            if (!string.IsNullOrEmpty(path))
            {
                // "MapFrame;Flag" splits into "MapFrame" and "Flag", and both must equal the
                // step's frame and control names.
                string[] table = mapFrameSpecial.Split(';');
                if (table[0].Equals(s_cfg.m_args[0]) && table[1].Equals(s_cfg.m_args[1]))
                    CTutorialFocus.GetInstance().specialState = true;

                if (CTutorialFocus.GetInstance().findCtrlInFrame3(ctrlName, path, scroviewname) == null)
                    return false;

                // m_skip[0] is read only when skip entries exist, as on the plain focus path
                // below.
                if (s_cfg.m_skip.Length > 0)
                    CTutorialFocus.GetInstance().ShowSkipBtn(s_cfg.m_skip[0]);
                CTutorialFocus.GetInstance().ShowTalkArrow(s_cfg.m_Showarrow > 0, s_cfg.m_Showtext, s_cfg.m_Showgirl, s_cfg.m_Showvoice);
            }
        }
        else
        {
            if (!CTutorialFocus.GetInstance().Focus(frameName, ctrlName))
                return false;

            if (s_cfg.m_skip.Length > 0)
                CTutorialFocus.GetInstance().ShowSkipBtn(s_cfg.m_skip[0]);

            CTutorialFocus.GetInstance().ShowTalkArrow(s_cfg.m_Showarrow > 0, s_cfg.m_Showtext, s_cfg.m_Showgirl, s_cfg.m_Showvoice);
        }

        // Progress is sent only after a focus succeeds, and also when the path argument is empty
        // and no focus is done.
        SendTutorialMsg();

        return true;
    }

    private static void SendTutorialMsg()
    {
        // m_guidestepok holds a number. Above 100, its value modulo 100 is added to the byte
        // rookie step. Above 2, the rookie step is sent to the server. Example: "103" adds 3 and
        // sends it; "50" sends the step unchanged; "2" does nothing.
        if (s_TurtorID >= cMaxTutorialID)
            return;
        CData_Tutorial_Element cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (!cfg.GetError() && !string.IsNullOrEmpty(cfg.m_guidestepok))
        {
            int guide = Int32.Parse(cfg.m_guidestepok);
            if (guide > 100)
                UnitySystemConf.SystemData.m_ucRookieStep += (byte)(guide % 100);

            if (guide > 2)
            {
                C2SReqSaveRookieStep msg = new C2SReqSaveRookieStep();
                msg.m_ucRookieStep = UnitySystemConf.SystemData.m_ucRookieStep;
                object[] param = new object[] { msg };
                AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SAVE_ROOKIE_STEP, param);
            }
        }
    }

    ///< 根据步骤发送数据库存储
    public static void sendFinishRookieStep(byte byRookieStep, bool isGm = false)
    {
        // Unless isGm is set, the saved step only moves forward: saved 10 with a request of 8 is
        // ignored. Values at or above cMaxTutorialID are refused even with isGm.
        if (!isGm && UnitySystemConf.SystemData.m_ucRookieStep > byRookieStep)
            return;
        if (byRookieStep >= cMaxTutorialID)
            return;

        ILog.Debug("sendFinishRookieStep " + byRookieStep);
        UnitySystemConf.SystemData.m_ucRookieStep = byRookieStep;
        C2SReqSaveRookieStep msg = new C2SReqSaveRookieStep();
        msg.m_ucRookieStep = UnitySystemConf.SystemData.m_ucRookieStep;
        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SAVE_ROOKIE_STEP, param);
    }

    ///< 结束当前的新手引导ID，结束
    private static void DoneCurGuideId()
    {
        // Marks the whole current guide as done. It stores the guide's step count in s_TutorIDS,
        // sets the sub-step to that count, and saves and sends the guide ID as the rookie step.
        // For a guide with no rows, the sub-step becomes 0 and s_TutorIDS is left unchanged.
        Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);
        
        if (s_TurtorID >= cMaxTutorialID)
            return;
        
        Dictionary<int, CData_Tutorial_Element> dicTutorial = CData_Tutorial.GetInstance().GetValue_ByID(s_TurtorID);
        if (dicTutorial.Count > 0)
        {
            if (SystemGlobal.s_TutorIDS.ContainsKey(s_TurtorID))
                SystemGlobal.s_TutorIDS[s_TurtorID] = dicTutorial.Count;
            else
                SystemGlobal.s_TutorIDS.Add(s_TurtorID, dicTutorial.Count);
        }
        s_TurtorSubID = dicTutorial.Count;
        
        UnitySystemConf.SystemData.m_ucRookieStep = (byte)s_TurtorID;

        C2SReqSaveRookieStep msg = new C2SReqSaveRookieStep();
        msg.m_ucRookieStep = UnitySystemConf.SystemData.m_ucRookieStep;
        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SAVE_ROOKIE_STEP, param);
    }
    //结束当前步骤
    private static void DoneCurStep()
    {
        // Finishes one step and moves the sub-step on. The guide ID is not advanced here;
        // CheckGuide does that once the saved rookie step equals it. The server is notified only
        // when bNotice is set.
        Boolean bNotice = false;
        byte byNewRookieId = 0;

        Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);
        
        // Guides at or above the limit just move to the next sub-step and quit when there is none.
        // Nothing is recorded or saved for them.
        if (s_TurtorID >= cMaxTutorialID)
        {
            s_TurtorSubID++;
            CData_Tutorial_Element del = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
            if (del.GetError())
                Quit(false);
            return;
        }

        // Records the sub-step just finished, which the TC_PreGuide test in CheckGuide reads.
        if (SystemGlobal.s_TutorIDS.ContainsKey(s_TurtorID))
            SystemGlobal.s_TutorIDS[s_TurtorID] = s_TurtorSubID;
        else
            SystemGlobal.s_TutorIDS.Add(s_TurtorID, s_TurtorSubID);
        
        CData_Tutorial_Element cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (s_TurtorID == 101 && s_TurtorSubID == 2)
        { 
            SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken132);
        }
        if (!cfg.GetError())
        {
            // A row with m_guidestepok sends the guide ID to the server, even for a middle step.
            // On the last row (count equals sub-step), the rookie step is also set locally and the
            // sub-step goes back to 1.
            if(!string.IsNullOrEmpty(cfg.m_guidestepok))
            {
                byNewRookieId = (byte)(s_TurtorID);
                bNotice = true;
                Dictionary<int, CData_Tutorial_Element> dicTutorial = CData_Tutorial.GetInstance().GetValue_ByID(s_TurtorID);
                if (dicTutorial.Count > 0)
                {
                    if (dicTutorial.Count == s_TurtorSubID)
                    {
                        UnitySystemConf.SystemData.m_ucRookieStep = (byte)s_TurtorID;
                        s_TurtorSubID = 1;
                    }
                    else
                        s_TurtorSubID++;
                }
            }
            else
            {
                // Without m_guidestepok, a missing next row means the guide is over. Example:
                // guide 7 has 3 rows; finishing row 3 finds no row 4, so the rookie step becomes 7
                // and the sub-step 1, and the next CheckGuide moves to guide 8.
                s_TurtorSubID++;
                cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
                if(cfg.GetError())
                {
                    byNewRookieId = UnitySystemConf.SystemData.m_ucRookieStep = (byte)s_TurtorID;
                    bNotice = true;

                    s_TurtorSubID = 1;
                }
            }
        }

        if (bNotice)
        {
            C2SReqSaveRookieStep msg = new C2SReqSaveRookieStep();
            msg.m_ucRookieStep = byNewRookieId;
            object[] param = new object[] { msg };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SAVE_ROOKIE_STEP, param);
        }
    }

    private static void DoneAllStepById(int guideid)
    {
        // Marks the guide given by the skip row's m_skip[1] as done, like DoneCurGuideId, except
        // that the sub-step is reset to 1. The current guide ID is replaced by it.
        s_TurtorID = guideid;
        
        Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);

        if (s_TurtorID >= cMaxTutorialID)
            return;

        Dictionary<int, CData_Tutorial_Element> dicTutorial = CData_Tutorial.GetInstance().GetValue_ByID(s_TurtorID);
        if (dicTutorial.Count > 0)
        {
            if (SystemGlobal.s_TutorIDS.ContainsKey(s_TurtorID))
                SystemGlobal.s_TutorIDS[s_TurtorID] = dicTutorial.Count;
            else
                SystemGlobal.s_TutorIDS.Add(s_TurtorID, dicTutorial.Count);
        }
        s_TurtorSubID = 1;

        UnitySystemConf.SystemData.m_ucRookieStep = (byte)s_TurtorID;

        C2SReqSaveRookieStep msg = new C2SReqSaveRookieStep();
        msg.m_ucRookieStep = UnitySystemConf.SystemData.m_ucRookieStep;
        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SAVE_ROOKIE_STEP, param);
    }
    
    public static void SkipCurStep()
    {
        // The skip op in m_skip[0] decides what is finished: TKO_NextStep completes one step;
        // TKO_SkipOne or an unknown op completes the current guide; TKO_SkipByID completes the
        // guide in m_skip[1]. CheckGuide runs afterwards even when the row lookup failed.
        CData_Tutorial_Element cfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
        if (!cfg.GetError())
        {
            if (cfg != null && cfg.m_pause > 0)
            {
                if (s_bm != null)
                    s_bm.endTutorilLockScr();
            }

            if (cfg.m_skip.Length > 0)
            {
                if (cfg.m_skip[0] == (int)CData_Tutorial.OnTutorSkipOp.TKO_NextStep)
                {
                    DoneCurStep();
                }
                else if (cfg.m_skip[0] == (int)CData_Tutorial.OnTutorSkipOp.TKO_SkipOne)
                {
                    DoneCurGuideId();
                }
                else if (cfg.m_skip[0] == (int)CData_Tutorial.OnTutorSkipOp.TKO_SkipByID)
                {
                    DoneAllStepById(cfg.m_skip[1]);
                }
                else
                {
                    DoneCurGuideId();
                }
            }
        }

        if (CheckGuide())
            CheckGuideNext();
    }

	//退出引导
	public static void Quit(bool isFinish)
	{
        // Clears the active flag and the focus view, and releases a pause lock. The guide and
        // sub-step IDs are kept, so a later resume starts where this one stopped.
        ILog.Debug("Tut Quit:" + s_TurtorID + " subID:" + s_TurtorSubID);

		s_IsActive = false;
		CTutorialFocus.GetInstance().specialState = false;
        Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);
        if (s_cfg != null && s_cfg.m_pause > 0)
        {
            if (s_bm != null)
                s_bm.endTutorilLockScr();
        }
        CTutorialFocus.GetInstance().ResetView();
	}

    /// <summary>
    /// Milliseconds before the next row is checked: 100 after a matching button click, 200 after an
    /// auto-completed first-battle step.
    /// </summary>
    static int s_NextStepWaitMs = 0;
    
	// 更新
	public static void FrameUpdate()
	{
		// Both timers are processed in the same frame when both are running.
		if( !s_IsActive)
			return;

		if (s_NextStepWaitMs > 0)
		{
			// Frame time is converted to whole milliseconds. At about 16 ms a frame, a 100 ms wait
			// lasts about 7 frames.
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
            // Fires once, when the countdown goes below zero on a Wait step. After that the value
            // stays negative, so the step is not completed again. Example: 0.5 s at 60 fps takes
            // about 31 frames.
            if (s_fWaitSec < 0 && (int)CData_Tutorial.OnTutorFnshOp.TFO_Wait == s_cfg.m_fnshop)
			{
				DoneCurStep();
				if (CheckGuide())
					CheckGuideNext();
			}
        }
	}


	// ==============================
	// 事件
	// ==============================

	// battleH阶段的主角技能点击事件,强制引导点击
	public static void OnBattleGuideClick()
	{
        // Completes the current step without checking which control was pressed.
        if (s_cfg != null && s_cfg.m_pause > 0)
        {
            if (s_bm != null)
                s_bm.endTutorilLockScr();
        }

		DoneCurStep();
		if(CheckGuide())
			CheckGuideNext();
	}

	// 按钮点击事件
	public static bool OnButtonClickEvent(GameObject btn)
	{
        Boolean IsFind = false;
		if( btn == null || !s_IsActive)
			return false;

		if (s_cfg.m_args.Length < 2)
			return false;
        
        // A pausing step's lock is released for any click while a guide is active, whether the
        // click matches or not.
        if (s_cfg != null && s_cfg.m_pause > 0)
        {
            if (s_bm != null)
                s_bm.endTutorilLockScr();
        }

        // Keeps the text before the first '(' and renames the GameObject itself. Example:
        // "BtnOk(Clone)" becomes "BtnOk".
        if (btn.name.Contains("(Clone)"))
        {
            string[] table = btn.name.Split('(');
            btn.name = table[0];
        }

        // With four or more arguments, the click must match m_args[3], the scroll-view item name
        // that GuideStart also receives. Otherwise it must match m_args[1].
        if (s_cfg.m_fnshop == (int)CData_Tutorial.OnTutorFnshOp.TFO_Btn)
		{
			if (s_cfg.m_args.Length > 3)
			{
				if (s_cfg.m_args[3] == btn.name)
				{
                    IsFind = true;
				}
			}
			else if (s_cfg.m_args.Length > 1)
			{
				if (s_cfg.m_args[1] == btn.name)
				{
                    IsFind = true;
				}
			}

            if (IsFind)
            {
                // The step is done at once, but the next row is checked after 100 ms in
                // FrameUpdate. The true result tells the caller that the click matched the guide.
                DoneCurStep();
                s_NextStepWaitMs = 100;
                return true;
            }
        }

		return false;
	}

	// 解析当前步骤的前置条件
	private static void parseConditions(CData_Tutorial_Element e, ref int[] ary)
	{
		// Sets slots 0-2 from the first three condition entries with TryParse, leaving 0 for
		// missing or non-numeric entries. Slot 3 stays 0. An array shorter than 4 is left
		// untouched.
		if( ary == null || ary.Length < 4 )
			return;
		for (byte i = 0; i < 4; ++i)
			ary[i] = 0;

		if (e == null || e.GetError())
			return;
		if (e.m_condition.Length > 0)
			Int32.TryParse(e.m_condition[0], out ary[0]);
		if (e.m_condition.Length > 1)
			Int32.TryParse(e.m_condition[1], out ary[1]);
		if (e.m_condition.Length > 2)
			Int32.TryParse(e.m_condition[2], out ary[2]);
	}

    static private int GetDeductionByEctypeID(int nPassID)
    {
        // Looks up the m_index field of the ectype config row for the given pass.
        CData_EctypeCfg_Element element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(nPassID);
        return element.m_index;
    }

    /// 检查未开放的模块是否跳引导
    public static void checkJmpRookie()
    {
        // Skips guides whose trigger the player has already passed. Starting from the saved step
        // plus one, it checks up to 10 guides, saves each skipped one, and stops at the first
        // guide that is missing or still needed.
        if (IsFinishGuide())
            return;

        if (s_IsActive)
        {
            // While a guide is running, skipping goes ahead only if its current step has an
            // EnterBattle trigger.
            CData_Tutorial_Element curStepDel = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_TurtorID, s_TurtorSubID);
            if (!curStepDel.GetError())
            {
                int[] conditions = new int[4];
                parseConditions(curStepDel, ref conditions);

                if (conditions[0] != (int)CTutorial.OnTutorCondition.TC_EnterBattle)
                    return;
            }
        }

        //judge
        if (IsFinishGuide())
           return;
        
        // Byte arithmetic: the next candidate is the saved step plus one, stored as a byte.
        byte ruki = ((byte)(UnitySystemConf.SystemData.m_ucRookieStep+1));
        for(byte i=0;i<10;++i)
        {
            if (IsFinishGuide())
                return;
            CData_Tutorial_Element del = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(ruki, 1);
            if (del.GetError())
            {
                break;
            }
            //no considition ,turorial play over
            bool bJmp = false;
            // A guide with no trigger condition is skipped only when the guide after it exists.
            if(del.GetError()
            || del.m_condition.Length < 1)
            {
                CData_Tutorial_Element nextGoel = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID((ushort)(ruki + 1), 1);
                if (!nextGoel.GetError())
                {
                    bJmp = true;        
                }
            }
            else
            {
                int[] conditions = new int[4];
                parseConditions(del, ref conditions);

                switch((CTutorial.OnTutorCondition)conditions[0])
                {
                    // A GamePart guide is kept while the player is on map 1 or lower and the
                    // current ectype index is at or below the pass's index. Example: pass index 5
                    // with map 1 and index 3 is kept; map 2 is skipped.
                    case CTutorial.OnTutorCondition.TC_GamePart:
                        {
                            if (del.m_condition.Length < 2)
                                break;
                            int nPassId = conditions[1];
                            int nMaxIndex = GetDeductionByEctypeID(nPassId);
                            int nCountIndex = UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex;
                            if (1 >= UnitySystemConf.SystemData.m_ucNowOrdinaryMapID && nCountIndex <= nMaxIndex)
                                break;
                            bJmp= true;
                        }
                        break;
                    case CTutorial.OnTutorCondition.TC_EnterBattle:
                        {
                            int nPassId = conditions[1];
                            int nMaxIndex = GetDeductionByEctypeID(nPassId);
                            // Same test as GamePart but with the current index plus one. Example:
                            // pass index 4 and current index 4 give 5 > 4, so the guide is
                            // skipped.
                            int nCountIndex = UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1;
                            if(1 >= UnitySystemConf.SystemData.m_ucNowOrdinaryMapID && nCountIndex <= nMaxIndex)
                                break;
                            bJmp= true;
                        }
                        break;
                    case CTutorial.OnTutorCondition.TC_LevelUP:
                        {
                            int nlvl = conditions[1];
                            // Skipped only when the required level is below the player's level.
                            // Example: required 5 and level 6 skip; level 5 keeps.
                            if (nlvl >= UnitySystemConf.SystemData.m_ucLevel)
                               break;
                            bJmp = true;
                        }
                        break;
                    case CTutorial.OnTutorCondition.TC_MapFrame:
                        // Skipped once any ectype index above 0 or any level above 1 is reached.
                        if (UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex > 0)
                            bJmp = true;
                        else if (UnitySystemConf.SystemData.m_ucLevel > 1)
                            bJmp = true;

                        break;
                    default:
                        break;
                }
            }

            if (!bJmp)
                break;

            //当前正在运行，引导可能设置为未开，这时不允许跳
            if (s_IsActive)
                Quit(true);

            // sendFinishRookieStep also raises the saved step, so each loop pass begins from a
            // higher saved step.
            ILog.Debug("jmp tut:" + ruki);
            sendFinishRookieStep( ruki);
            ++ruki;
        }
    }

    public static void OnTalkFinish(int fnshid)
    {
        // The expected talk ID is chosen as in NextStep. Talk finishes with another ID are
        // ignored.
        if (!s_IsActive)
            return;

        if (s_cfg.m_fnshop != (int)CData_Tutorial.OnTutorFnshOp.TFO_TalkB4Win)
            return;

        if (s_cfg.m_args.Length < 1)
            return;

        if (s_cfg != null && s_cfg.m_pause > 0)
        {
            if (s_bm != null)
                s_bm.endTutorilLockScr();
        }

        int index = 0;
        if (s_cfg.m_args.Length > 1)
            index = Int32.Parse(s_cfg.m_args[1]);
        else
            index = Int32.Parse(s_cfg.m_args[0]);

        // A matching finish completes the step and runs the next row, or quits when CheckGuide
        // rejects it.
        if (index == fnshid)
		{
			DoneCurStep();
			if (CheckGuide())
				CheckGuideNext();
			else
				Quit(false);
		}
    }

    /*经过节点和胜利节点类型
     * PVP困难引导,遍历下玩家pvp数据列表
     * 玩家胜利 1：可能3连胜，也可不是
     * 3连胜时，弹框点击，点首个物品 254
     * 
     */
    public enum ePvpHartGuidePoint
    {
        ePoint_MainCity = 1,
        ePoint_PvpEnd,
    }

    public static byte checkPvpHardGuide(ePvpHartGuidePoint ePoint)
    {
        // Returns a PvP guide number or 0. A result needs ectype index 10, no running guide at or
        // above cMaxTutorialID, an unfinished season, at most 3 wins, and a saved rookie step of
        // at least 115.
        if(UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex != 10)
            return 0;

        if (s_IsActive && s_TurtorID >= cMaxTutorialID)
            return 0;

        if(CTools.Instance().IsSeasonTimeEnd(UnitySystemConf.SystemData.m_PVPMatchInfo.m_usSeasonNo))
            return 0;

        if(UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiWinNum > 3)
            return 0;

        if (UnitySystemConf.SystemData.m_ucRookieStep < 115)
           return 0;

        // With exactly 3 wins, only the PvP-end point can return 254. That needs a positive first
        // mystery ID and an open index of 0xff.
        if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiWinNum == 3) {
            if(ePoint == ePvpHartGuidePoint.ePoint_PvpEnd) {
                UI_PVPLadding_Dlg pvpFrame = (Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding));
                if(pvpFrame.m_MysteryListData.m_aucMysteryIDs.Count >0 && pvpFrame.m_MysteryListData.m_aucMysteryIDs[0] >0 &&
                   pvpFrame.m_MysteryListData.m_ucOpenIndex == 0xff) {
                        return 254;
                }
            }

            return 0;
        }

        // The main-city point is tested before the win count, so it returns 251 for 0, 1 or 2
        // wins. At the PvP-end point, 1 win gives 252, 2 wins 253 and 0 wins 250.
        if (ePoint == ePvpHartGuidePoint.ePoint_MainCity)
            return 251;

        if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiWinNum == 1)
            return 252;

        if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiWinNum == 2)
            return 253;

        if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiWinNum == 0)
            return 250;



        return 0;
    }

	/// <summary>
	/// 战斗副本战法引导
	/// </summary>
	public enum OnTutorCondition
	{
		TC_MainCity = 1,                    //城市界面
		TC_LevelUP = 2,                     //玩家升级
		TC_GamePart = 3,                    //进入地图
		TC_FirstGameOver = 4,               //第一次主角死亡
		TC_PhysicalPower = 5,               //体力不足
		TC_GuideFight = 6,                  //引导座位召唤英雄
        TC_PreGuide = 7,                    //前一个引导是否完成 必须前置传送id
        TC_MainRoleStar = 8,                //主角选择了星座,后接星座ID
        TC_EnterBattle = 9,                 //地图引导
        TC_MapFrame = 10,                   //条件，进入地图框
        TC_Task = 11,                       //条件，完成任务
	}

    /// <summary>
    /// Value read from m_condition1[0]. SC_Time makes a button step wait m_condition1[1] seconds
    /// before focusing.
    /// </summary>
    public enum ShowCondition
    {
        SC_Time = 1,
    }

	/// <summary>
	/// Compared with the third condition value of EnterBattle rows in CheckBattleGuide.
	/// FOP_SkillBtn rows also match on a skill index.
	/// </summary>
	public enum TutorialFightOp
	{
		FOP_SkillBtn = 1,
		FOP_BattleShield = 2,
		FOP_AutoFight = 3,
		FOP_GunSkill = 4,
	}
	
}
