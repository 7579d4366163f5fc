/*
 * Schedules and plays a timed scripted sequence over a battle scene from one shared instance.
 * Callers register events through the Set methods. Per-model spawn, effect, move, animation,
 * rotation and sound events are keyed by a caller-chosen unique ID and a start time, while camera,
 * music, shake, talk, boss-name, background and slow-down events go to helper managers. SetCamera
 * must come first: it calls EndStoryLine, which clears the model table and the other queues, then
 * takes control from the BetterMain controller and starts the clock. Update then advances m_Time
 * by Time.deltaTime each frame, acts on entries whose time has passed, and ends the sequence once
 * the total time is exceeded. The per-model Do methods pass keys to delete through the shared
 * m_lNeedDelList and m_bIsNeedDel, so removals happen after each loop rather than inside it.
 */
using System.Collections.Generic;
using UnityEngine;
using Game;

public class CLuaFightStoryLine
{
    /// <summary>
    /// Created lazily by GetInstance, with no locking.
    /// </summary>
    private static CLuaFightStoryLine m_Instance;

    //0为只播一次，1为循环播放，2播完转fight_idle，3播完转默认动作
    public enum PlayType
    {
        /// <summary>
        /// Stored by SetAnim as an int; DoAnim's switch reads the same numbers, and for 0 it sets
        /// PingPong wrap mode.
        /// </summary>
        PlayNone = 0,
        Loop = 1,
        PlayDefault = 2,
        PlayWithSepcEnds = 3,
    }

    /// <summary>
    /// Sequence clock in seconds, reset to 0 by SetCamera and advanced in Update. Every scheduled
    /// time is compared with a strict greater-than, so an event at t fires on the first frame after
    /// m_Time passes t.
    /// </summary>
    private float m_Time;

    /// <summary>
    /// Spawn data and per-model event queues, keyed by the unique ID callers pass to
    /// SetMonsterModel rather than by monster table ID. The per-model Set methods drop events for
    /// IDs not yet added.
    /// </summary>
    private Dictionary<int, CMonsterList> m_MonsterList = new Dictionary<int, CMonsterList>();

    /// <summary>
    /// Name of the effect most recently started by DoEffect.
    /// </summary>
    private string m_sEffectName;

    /// <summary>
    /// Scratch list of schedule keys (times) that the Do methods collect while enumerating a queue
    /// and remove afterwards, so the queue is not changed during its own foreach. It is shared
    /// across the Do methods, so a leftover key would be deleted from the next queue processed.
    /// </summary>
    private List<float> m_lNeedDelList = new List<float>();

    /// <summary>
    /// Set together with additions to m_lNeedDelList; the removal passes only run when it is true.
    /// </summary>
    private bool m_bIsNeedDel;

    /// <summary>
    /// Gate for Update. SetCamera sets it once battle control is taken, and EndStoryLine clears it
    /// first thing.
    /// </summary>
    private bool m_bIsNeedUpdate;

    /// <summary>
    /// Cleared at the start of each processed frame. It is set again by any Do method that still
    /// sees a queued entry, by a model still loading, or while m_Time is below m_fTotalTime. If it
    /// is false when Update next runs, the sequence ends.
    /// </summary>
    private bool m_bStillHaveAction = true;

    /// <summary>
    /// Pending slow-down events, consumed by DoCamerDelay.
    /// </summary>
    private List<CameraDelay> mCamerDelayLst = new List<CameraDelay>();

    private StoryLineMusicMgr mSTMusic = new StoryLineMusicMgr();

    private StoryLineCamera mSTCam = new StoryLineCamera();

    /// <summary>
    /// Duration passed as t to SetCamera; Update ends the sequence on the first frame where m_Time
    /// exceeds it.
    /// </summary>
    private float m_fTotalTime;

    /// <summary>
    /// Placeholder object that SetCamera creates when absent and EndStoryLine destroys.
    /// </summary>
    public GameObject talkGB = null;

    /// <summary>
    /// Battle controller found by SetBattleControl; used for time scale, AI, slow-down and
    /// end-of-sequence calls.
    /// </summary>
    private BetterMain mBM = null;
    /// <summary>
    /// Time at which the black-line tween is played; 0 means none is pending.
    /// </summary>
    private float mBlackLinePlayTm = 0;

    /// <summary>
    /// Arguments of a SetCamera call that could not find the battle controller; this class only
    /// writes them.
    /// </summary>
    public string mCameraAnim = null;
    public float mX = 0.0f;
    public float mT = 0.0f;

    private GameObject m_sceneRoot = null;//相机背景暂控制

    /// <summary>
    /// Background-close events keyed by time; a second event at the same time is ignored.
    /// </summary>
    private Dictionary<float, Color> m_dicSceneBgClose = new Dictionary<float, Color>();
    /// <summary>
    /// Background-restore times, kept without duplicates.
    /// </summary>
    private List<float> m_lSceneBgOpen = new List<float>();

    private StoryLineShakeMgr mShakeMgr = new StoryLineShakeMgr();

    //故事线游戏加速
    private int mgameSpeed = 1;

    /// <summary>
    /// Queue of timed 2D talk animations, cleared on end and when jumping to the pause time.
    /// </summary>
    TalkAnimMgr m_talk2DMgr = new TalkAnimMgr();

    ShowBossNameMgr m_showBossNameMgr = new ShowBossNameMgr();

    //创角色
    private int m_uniqueMaleID = 1;

    /// <summary>
    /// Unique IDs (1 and 20) that the create-player methods look up in m_MonsterList. Models for
    /// those scenes must be registered under these IDs with SetMonsterModel.
    /// </summary>
    private int m_uniqueFemaleID = 20;

    /// <summary>
    /// Animation names used by the create-player scenes. PlayQueuedAnimByUniqueID loops only
    /// city_attack_idle and city_attack_stand_idle and plays the others once.
    /// </summary>
    private string cityAttactIdle = "city_attack_idle";

    private string cityAttactStandEnd = "city_attack_stand_end";

    private string cityAttactStandIdle = "city_attack_stand_idle";

    private string cityAttactStandStar = "city_attack_stand_star";

    /// <summary>
    /// Returns the shared instance, creating it on the first call.
    /// </summary>
    public static CLuaFightStoryLine GetInstance()
    {

        if (m_Instance == null)
        {
            m_Instance = new CLuaFightStoryLine();
        }

        return m_Instance;
    }


    /// <summary>
    /// Set through StoryLineWillPause.
    /// </summary>
    private bool m_bIsStoryLinePause;

    /// <summary>
    /// Time set by SetStoryLinePause at which Update branches to the create-player step; 0 means
    /// there is no such step.
    /// </summary>
    private float m_StoryLinePauseTm;

    /// <summary>
    /// When true, once m_Time passes the pause time, Update stops the clock and opens the
    /// create-player panel. When false, the clock keeps running and Update hides the model whose
    /// monster ID belongs to the hero not chosen.
    /// </summary>
    public bool StoryLineWillPause
    {
        get
        {
            return m_bIsStoryLinePause;
        }

        set
        {
            m_bIsStoryLinePause = value;
        }
    }

    /// <summary>
    /// Completion callback, invoked only on a real end and cleared before the call so it fires
    /// once. SetEndDelegate with no argument removes it.
    /// </summary>
    private System.Delegate storyLineComplete;
    public void SetEndDelegate(OnStoryLineComplete de=null)
    {
        storyLineComplete = de;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy, so callers' changes affect playback.
    /// </summary>
    public Dictionary<int, CMonsterList> GetMonsterList()
    {
        return m_MonsterList;
    }

    /// <summary>
    /// Reads or writes m_bIsNeedUpdate directly. Setting it true without SetCamera runs Update
    /// without taking battle control.
    /// </summary>
    public bool UpdateRun
    {
        get
        {
            return m_bIsNeedUpdate;
        }

        set
        {
            m_bIsNeedUpdate = value;
        }
    }

    /// <summary>
    /// Writing false makes the next Update end the sequence as a real end; SetMonsterModel does
    /// this when table data is missing.
    /// </summary>
    public bool SetHaveAction
    {
        get
        {
            return m_bStillHaveAction;
        }

        set
        {
            m_bStillHaveAction = value;
        }
    }

    /// <summary>
    /// Records spawn data for a model under uniID; DoModel loads the object later, once m_Time
    /// passes t. A second call with the same uniID is ignored. The monster row is looked up by
    /// monsterID and its model row by the row's model ID. If either reports an error, a message tip
    /// is shown, the entry is not added, and SetHaveAction is cleared, so a running sequence ends
    /// on its next Update.
    /// </summary>
    public void SetMonsterModel(int uniID, float t, int monsterID, float px, float py, float pz, float rx, float ry, float rz, float scale, string anim)
    {
        if (!m_MonsterList.ContainsKey(uniID))
        {
            CMonsterList aML = new CMonsterList();
            aML.m_delayBornTm = t;
            aML.m_vBornPos = new Vector3(px, py, pz);
            aML.m_vRotatePos = new Vector3(rx, ry, rz);
            aML.m_MonsterBornScale = scale;
            aML.m_defaultAnim = anim;
            aML.m_iMonsterID = monsterID;

            CData_Monster_Element monsterData = CData_Monster.GetInstance().GetValue_ByID(monsterID);
            CData_MonsterModle_Element monsterModel = CData_MonsterModle.GetInstance().GetValue_ByModleID(monsterData.m_ModleID);

            if (monsterData.GetError() || monsterModel.GetError())
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10014, null);

                GetInstance().SetHaveAction = false;
                return;
            }

            aML.m_sUnitName = monsterModel.m_UnitName;
            m_MonsterList.Add(uniID, aML);
        }
    }

    /// <summary>
    /// Finds the GameController-tagged object and its BetterMain, turns off player AI, stops
    /// fighting and hides the top and lower battle UI. Returns false when either is missing; mBM
    /// may then hold null or an earlier controller.
    /// </summary>
    public bool SetBattleControl()
    {
        GameObject goGameController = GameObject.FindGameObjectWithTag("GameController");
     
        if (goGameController)
        {
            mBM = goGameController.GetComponent<BetterMain>();

            if (mBM)
            {
                mBM.turnAllPlayersAI(false);
                mBM.m_Fighting = false;

                UIBattleMain.Instance().TopViewExit();
                UIBattleMain.Instance().LowerViewExit();
            }
            else
            {

                return false;
            }
        }

        else
        {

            return false;
        }

        return true;
    }

    /// <summary>
    /// Starts a new sequence lasting t seconds. The running state is read before EndStoryLine,
    /// which clears it. That end is not a real end, so no completion callback fires and game speed
    /// is not restored. Every queue is cleared here, so events must be registered after this call.
    /// If battle control cannot be taken, the arguments are stored and playback does not start.
    /// </summary>
    public void SetCamera(string camerAnim, float x, float t, int aimPic = 0 /*基准图*/)
    {


        bool bWasRunning = m_bIsNeedUpdate;

        EndStoryLine();

        if (!SetBattleControl())
        {
            mCameraAnim = camerAnim;
            mX = x;
            mT = t;
            return;
        }

        UpdateRun = true;

        if (null == talkGB)
        {
            talkGB = new GameObject();
           
        }

        talkGB.name = "TalkGB";

        BossBornBlackLine.GetInstance().Create();

        m_fTotalTime = t;
        m_Time = 0.0f;
        SetHaveAction = true;
    
        mSTCam.Create(camerAnim, x, t, aimPic);
        m_sceneRoot = GameObject.FindGameObjectWithTag("SceneRoot");

        // Must follow mSTCam.Create, which supplies the object the shake manager drives.
        mShakeMgr.SetGameObject(mSTCam.MonBorn);

        Mgr.UI.Root.SetCameraFov();

        //刷新ectype显示
        UIBattleMain.Instance().RefreshEctypePass();

        
        // Saves the player's game speed, unless a story line was already running, so that the real
        // end can restore it, then forces speed 0 while the story line plays.
        if (!bWasRunning)
            mgameSpeed = UIBattleMain.s_GameSpeedIdx;
        UIBattleMain.s_GameSpeedIdx = 0;//速度0

        // Playback always starts at normal time scale.
        mBM.SetTimeScale = 1.0f;

        // Closes the game-start panel if it is showing.
        if (Mgr.UI.GetPanel<GameStoryStart>(FrameID.FRAME_GAMESTART).Actived)
        {
            Mgr.UI.DeActive(FrameID.FRAME_GAMESTART);
        }

    }

    public void SetGlobalFogShow(float t, float durTm, float distance, float density, float scale, float height)
    {
        mSTCam.AddGlobalFogShow(t, durTm, distance, density, scale, height);
    }


    /// <summary>
    /// Attaches an effect to a model at time t with zero rotation and position; ignored for unknown
    /// IDs.
    /// </summary>
    public void SetEffect(int uniID, float t, string effectname)
    {
        if (m_MonsterList.ContainsKey(uniID))
        {
            CEffect ce = new CEffect(effectname, Vector3.zero, Vector3.zero);
            m_MonsterList[uniID].AddEffect(t, ce);
        }
    }
    /// <summary>
    /// Same as SetEffect, with a rotation (x, y, z) and a position (px, py, pz).
    /// </summary>
    public void SetEffectWithRot(int uniID, float t, string effectname, float x, float y, float z, float px, float py, float pz)
    {
        if (m_MonsterList.ContainsKey(uniID))
        {
            CEffect ce = new CEffect(effectname, new Vector3(x, y, z), new Vector3(px, py, pz));
            m_MonsterList[uniID].AddEffect(t, ce);
        }
    }

    /// <summary>
    /// Queues an animation at t. num is the play count used by modes 2 and 3, and playDefaultAnim
    /// is stored as its int value for DoAnim's switch.
    /// </summary>
    public void SetAnim(int uniID, float t, string anim, int num, PlayType playDefaultAnim)   
    {
        if (m_MonsterList.ContainsKey(uniID))
        {
            CMonsterAnim ci = new CMonsterAnim();
            ci.m_sAnimName = anim;
            ci.m_iAnimPlayCurTimes = 0;
            ci.m_iAnimPlayTotalTimes = num;
            ci.m_iPlayDefaultAnim = (int)playDefaultAnim;
            ci.m_time = t;
            m_MonsterList[uniID].AddAnim(t, ci);
        }
    }

    /// <summary>
    /// Adds a sound to the model's queue; ignored for unknown IDs.
    /// </summary>
    public void SetMusic(int uniID, float t, string musicN)
    {
        if (m_MonsterList.ContainsKey(uniID))
        {
            m_MonsterList[uniID].AddMusic(t, musicN);
        }
    }


    /// <summary>
    /// The SetMVTg variants queue a move to (x, y, z) at time t. DoMoveTg moves by duration when
    /// the duration is non-zero, by speed otherwise, and drops a move that has neither. The
    /// variants differ in the speed, rotation, arrival animation and look-at arguments passed to
    /// CMonsterMove.
    /// </summary>
    public void SetMVTg(int uniID, float t, float speed, float x, float y, float z)
    {
        if (m_MonsterList.ContainsKey(uniID))
        {
            CMonsterMove cm = new CMonsterMove(speed, new Vector3(x, y, z), Vector3.zero, string.Empty, 0.0f, 0, 1);
            m_MonsterList[uniID].AddMVTg(t, cm);
        }
    }
    public void SetMVTgWithRot(int uniID, float t, float speed, float x, float y, float z, float rx, float ry, float rz, string anim)
    {
        if (m_MonsterList.ContainsKey(uniID))
        {
            CMonsterMove cm = new CMonsterMove(speed, new Vector3(x, y, z), new Vector3(rx, ry, rz), anim, 0.0f, 0, 1);
            m_MonsterList[uniID].AddMVTg(t, cm);
        }
    }
    public void SetMVTgByTime(int uniID, float t, float x, float y, float z, float mvTm)
    {
        if (m_MonsterList.ContainsKey(uniID))
        {
            CMonsterMove cm = new CMonsterMove(0.0f, new Vector3(x, y, z), Vector3.zero, string.Empty, mvTm, 0, 1);
            m_MonsterList[uniID].AddMVTg(t, cm);
        }
    }
    public void SetMVTgWithNoRot(int uniID, float t, float x, float y, float z, float mvTm, int iLookAt)
    {
        if (m_MonsterList.ContainsKey(uniID))
        {
            CMonsterMove cm = new CMonsterMove(0.0f, new Vector3(x, y, z), Vector3.zero, string.Empty, mvTm, 2, iLookAt);
            m_MonsterList[uniID].AddMVTg(t, cm);
        }
    }

    public void SetMVTgWithSpecEnd(int uniID, float t, float x, float y, float z, float mvTm, int defaultAnim)
    {
        if (m_MonsterList.ContainsKey(uniID))
        {
            CMonsterMove cm = new CMonsterMove(0.0f, new Vector3(x, y, z), Vector3.zero, string.Empty, mvTm, defaultAnim, 1);
            m_MonsterList[uniID].AddMVTg(t, cm);
        }
    }

    /// <summary>
    /// RotTime becomes moveTime, which DoRot uses as the maximum turn in degrees per second: 90
    /// turns a model 90 degrees in one second. DoRot treats (x, y, z) as a point to face, not as
    /// angles.
    /// </summary>
    public void SetRotation(int uniID, float t, float RotTime, float x, float y, float z)
    {
        if (m_MonsterList.ContainsKey(uniID))
        {

            CMonsterRotation cmR = new CMonsterRotation();

            cmR.targetRot = new Vector3(x, y, z);


            cmR.moveTime = RotTime;

            m_MonsterList[uniID].AddRot(t, cmR);
        }
    }

    /// <summary>
    /// Queues a boss name display that lasts durTime seconds from t.
    /// </summary>
    public void SetMonsterShowUI(float t, float durTime, int monsterID, string eff1, string eff2)
    {

        BossName a = new BossName(t, durTime, monsterID, eff1, eff2);

        m_showBossNameMgr.AddBossName(a);
    }

    public void SetCamAnim(float t, string anim)
    {
        mSTCam.AddCamerAnim(t, anim);
    }

    /// <summary>
    /// Scene-wide music, not tied to a model.
    /// </summary>
    public void SetMusic(float t, string music, bool loop, float durTm, bool stopBgMusic,float volume)
    {
        mSTMusic.AddMusic(new StoryLineMusic(music, durTm, loop, stopBgMusic,volume, t));
    }

    /// <summary>
    /// Queues a slow-down that DoCamerDelay hands to the battle controller once m_Time passes t.
    /// </summary>
    public void SetCameraDelay(float t, float scale, float enterTm, float durTm, float restoreTm)
    {
        mCamerDelayLst.Add(new CameraDelay(t, scale, enterTm, durTm,restoreTm));
    }
    
    /// <summary>
    /// Only one black-line time is kept: a later call replaces it, and 0 disables it.
    /// </summary>
    public void SetBlackLineAnimPlay(float t)
    {
        mBlackLinePlayTm = t;
    }

    public void SetGrayscaleEffect(float t, float durTm, float rampOffset /*负为灰度正为红*/)
    {
        mSTCam.AddGrayscaleOffset(t, durTm, rampOffset);
    }
    public void SetNoParamScript(string name, float t, float durTm)
    {
        mSTCam.AddNoParamScpShow(name, t, durTm);
    }

    /// <summary>
    /// Colour components arrive as 0–255 and are scaled to Unity's 0–1 range, so (255, 128, 0)
    /// becomes (1, about 0.502, 0).
    /// </summary>
    public void SetSceneBgClose(float t, float r, float g, float b)
    {
        Color c = new Color(r / 255.0f, g / 255.0f, b / 255.0f);
        if (!m_dicSceneBgClose.ContainsKey(t))
        {
            m_dicSceneBgClose.Add(t, c);
        }
    }

    public void SetSceneBgOpen(float t)
    {
        if (!m_lSceneBgOpen.Contains(t))
        {
            m_lSceneBgOpen.Add(t);
        }
    }

    /// <summary>
    /// Passed straight to the shake manager.
    /// </summary>
    public void SetShake(float startTm, float valve, float durTm, float delay, float speed)
    {
        mShakeMgr.AddShake(startTm, valve, durTm, delay, speed);
    }


    public void SetCamPicCtl(float t, int state)
    {
        if (mSTCam != null)
            mSTCam.AddCamPicCtl(t, state);
    }

    public void Set2DTalk(float startTm, float durTm, int talkID)
    {
        C2DTalk lTalk = new C2DTalk(startTm, durTm, talkID);
        m_talk2DMgr.AddTalkAnim(lTalk);
    }

    /// <summary>
    /// 0 disables the create-player pause branch in Update.
    /// </summary>
    public void SetStoryLinePause(float startTm)
    {
        m_StoryLinePauseTm = startTm;
    }

    /// <summary>
    /// Removes the first slow-down whose time equals delayTm exactly; does nothing if none matches.
    /// </summary>
    public void DeleteCamDelay(float delayTm)
    {
        int iLen = mCamerDelayLst.Count;
        int i = 0;
        for (; i < iLen; ++i)
        {
            if (mCamerDelayLst[i].DelayTime == delayTm)
            {
                break;
            }
        }

        if (i < iLen)
        {
            mCamerDelayLst.RemoveAt(i);
        }
    }

    /// <summary>
    /// Stops playback and clears every queue and spawned model. SetCamera calls it with false to
    /// reset, and Update calls it with true when the sequence is over. A real end also tells the
    /// battle controller, restores the saved game speed and resets the slow-down cost. If a
    /// create-player pause was scheduled, it also hides and removes the unchosen hero. The
    /// completion callback is read and cleared early but invoked last, after all state is reset.
    /// </summary>
    public void EndStoryLine(bool RealEnd = false)
    {
        m_bIsNeedUpdate = false;
        System.Delegate onComplete = null;

        EndSceneBg();

        if (mBM)
        {
            if (RealEnd)
            {
                mBM.EndStoryLine();
            }
        }

        foreach (var item in m_MonsterList)
        {
            // Destroys each spawned model before the table is cleared.
            Object.Destroy(item.Value.m_goMonster);
            item.Value.m_goMonster = null;//释放monster
        }

        Object.Destroy(talkGB);
        m_MonsterList.Clear();

        m_bStillHaveAction = true;

        // Battle UI hidden by SetBattleControl is shown again.
        UIBattleMain.Instance().TopViewEnter();
        UIBattleMain.Instance().LowerViewEnter();

        ///清除特效
        mSTMusic.RemoveAll();
        mSTCam.RemoveAll();

        ///talkMgrClear
        m_talk2DMgr.RemoveAll();
        m_showBossNameMgr.RemoveAll();

        //消除故事线音乐
        UISceneLoading.Instance.StoryLineMusicTime("", false, false);

        if (RealEnd)
        {
            onComplete = storyLineComplete;
            storyLineComplete = null;
            // Restores the speed saved by the first SetCamera of the run.
            UIBattleMain.s_GameSpeedIdx = mgameSpeed;
            UIBattleMain.Instance().setGameSpeedIdx(UIBattleMain.s_GameSpeedIdx);

            mBM.StoryLineScaleCost = 0.0f;

            if (m_StoryLinePauseTm != 0.0f)
            {
                // Hero IDs 1 and 2: the player whose heroID differs from the main hero's is
                // disabled, along with parts of the battle UI, and removed from playerList.
                foreach (var item in mBM.playerList)
                {

                    var hp = item.GetComponent<HeroProperty>();
                    if (hp)
                    {
                        //战士和法师
                        if (hp.heroID == 1 && Data_HeroProperty.MainHeroID == 2 || hp.heroID == 2 && Data_HeroProperty.MainHeroID == 1)
                        {
                            item.gameObject.SetActive(false);

                            var panelMain = Mgr.UI.GetPanel<UIBattleMain>(FrameID.FRAME_BATTELMAIN);

                            if (panelMain != null)
                            {
                                panelMain.m_UIInfo.m_GameObject_ButtonGroup.SetActive(false);
                                panelMain.m_UIInfo.m_Anchor_BottomLeft.SetActive(false);
                                panelMain.m_UIInfo.m_Button_pause.SetActive(false);
                                panelMain.m_UIInfo.m_GameObject_BaoXiangDrop.SetActive(false);
                            }

                            mBM.playerList.Remove(item);
                            // The skill buttons index the player list: they follow the removal.
                            UIBattleMain.Instance().resetHeroButtons();

                            // Ends the loop right after the removal, so the modified collection is
                            // not enumerated further.
                            break;
                        }
                    }
                }
            }

        }

        mShakeMgr.RemoveAll();

        ///清除延时
        mCamerDelayLst.Clear();

        // A pending skip request forces the black-line tween once and clears the flag.
        if (BossBornBlackLine.GetInstance().SkipAnim)
        {
            BossBornBlackLine.GetInstance().SkipAnim = false;
            ForcePlayBlackLine();
        }

        // Cleared after the real-end branch above, since that branch reads it.
        m_StoryLinePauseTm = 0.0f;

        if (onComplete != null)
        {
            onComplete.DynamicInvoke();
        }
    }

    /// <summary>
    /// For each slow-down whose time has passed, the battle controller gets a near-zero monster
    /// delay and a new stStoryLineCamDelay with duration, restore time and scale, plus the enter
    /// time as scale cost. When several fall due in one frame, the last one's values remain. Due
    /// entries are removed after the loop through DeleteCamDelay.
    /// </summary>
    public void DoCamerDelay()
    {
        //延时
        foreach (CameraDelay item in mCamerDelayLst)
        {
            if (ShouldShowCameraDelay(item.DelayTime))
            {
                mBM.StoryLineMonDelay = 0.0001f;//暂停
                mBM.m_CamDelay = new global::stStoryLineCamDelay();
                mBM.m_CamDelay.durTime = item.DelayDurTm;

                mBM.m_CamDelay.restoreTm = item.DelayRestoreTm;

                mBM.m_CamDelay.scale = item.DelayScale;

                mBM.StoryLineScaleCost = item.DelayEnterTm;
                m_lNeedDelList.Add(item.DelayTime);
                m_bIsNeedDel = true;
            }
        }

        if (m_bIsNeedDel)
        {
            foreach (float item in m_lNeedDelList)
            {
                float fItem = (float)item;
                DeleteCamDelay(fItem);
            }
            m_lNeedDelList.Clear();
            m_bIsNeedDel = false;
        }
    }


    /// <summary>
    /// Starts each due effect: its name, rotation and position are stored on the model entry, and
    /// an asynchronous load is queued with the entry's SetEffect as callback. Every entry seen, due
    /// or not, keeps the sequence alive. Started effects are removed by their time key after the
    /// loop.
    /// </summary>
    public void DoEffect(KeyValuePair<int, CMonsterList> item)
    {
        foreach (KeyValuePair<float, CEffect> item1 in item.Value.GetEffect())
        {
            m_bStillHaveAction = true;
      
            if (m_Time > item1.Key)
            {
                m_sEffectName = item1.Value.Name;
                item.Value.m_sCurEffectName = m_sEffectName;
                item.Value.m_sCurEffRot = item1.Value.Rot;
                item.Value.m_sCurEffPos = item1.Value.Pos;
                Game.ResourceManager.Instance.AddTaskLoad(m_sEffectName, item.Value.SetEffect);
                m_lNeedDelList.Add(item1.Key);
                m_bIsNeedDel = true;

            }
        }

        if (m_bIsNeedDel)
        {
            foreach (float item1 in m_lNeedDelList)
            {
                float fItem1 = (float)item1;
                item.Value.DelEffect(fItem1);
            }
            m_lNeedDelList.Clear();
            m_bIsNeedDel = false;
        }
    }


    /// <summary>
    /// Drives a model's queued moves. A due move first marks every earlier-keyed move for removal,
    /// so the latest due move wins. On arrival it may queue a rotation, picks an arrival animation,
    /// then removes itself. Moves with a duration get their speed on the first due frame. Moves
    /// with only a speed use MoveTowards, and moves with neither are removed without moving.
    /// </summary>
    public void DoMoveTg(KeyValuePair<int, CMonsterList> item)
    {
        foreach (KeyValuePair<float, CMonsterMove> item1 in item.Value.GetMvTg())
        {
            m_bStillHaveAction = true;
            if (m_Time > item1.Key)
            {
                foreach (KeyValuePair<float, CMonsterMove> item2 in item.Value.GetMvTg())
                {
                    if (item2.Key < item1.Key)
                    {
                        m_bIsNeedDel = true;
                        if (!m_lNeedDelList.Contains(item2.Key))
                            m_lNeedDelList.Add(item2.Key);
                    }
                }

                // Unity's Vector3 equality is approximate, so arrival holds once the model is
                // within a very small distance of the target; the snap below makes it exact.
                if (item.Value.m_goMonster.transform.position == item1.Value.m_MVTG)
                {
                    // GetDelAnim and DelSpecAnim below share and clear m_lNeedDelList, so the move
                    // keys collected so far are copied out and added back afterwards.
                    List<float> lMoveDel = new List<float>(m_lNeedDelList);
                    m_lNeedDelList.Clear();
                    if (Vector3.zero != item1.Value.m_Rot)
                    {
                        Vector3 v3Rot = item1.Value.m_Rot;
                        // Queued at the current time, so DoRot starts it on a later frame once
                        // m_Time moves past it; 250 is the turn rate in degrees per second.
                        SetRotation(item.Key, m_Time, 250, v3Rot.x, v3Rot.y, v3Rot.z);
                    }
                    // The arrival animation is the move's own animation if set. Otherwise it is
                    // fight_idle, or the model's default when miDefalutAnim is 1, and with
                    // miDefalutAnim 2 nothing is played. The chosen clip loops, and earlier queued
                    // animations are removed.
                    string anim = "fight_idle";
                    if (string.Empty != item1.Value.m_Anim)
                    {
                        anim = item1.Value.m_Anim;

                        //特殊循环动作
                        if (item.Value.m_goMonster.animation != null && null != item.Value.m_goMonster.animation[anim])
                        {
                            GetDelAnim(item, m_Time);
                            DelSpecAnim(item);

                            item.Value.m_goMonster.animation[anim].wrapMode = WrapMode.Loop;
                            item.Value.m_goMonster.animation.Play(anim, PlayMode.StopSameLayer);
                        }
                    }
                    else
                    {
                        if (1 == item1.Value.miDefalutAnim)
                        {
                            anim = item.Value.m_defaultAnim;
                        }

                        if (2 != item1.Value.miDefalutAnim && item.Value.m_goMonster.animation != null && null != item.Value.m_goMonster.animation[anim])
                        {
                            GetDelAnim(item, m_Time);
                            DelSpecAnim(item);

                            item.Value.m_goMonster.animation[anim].wrapMode = WrapMode.Loop;
                            item.Value.m_goMonster.animation.Play(anim, PlayMode.StopSameLayer);
                        }
                    }
                    m_bIsNeedDel = true;
                    m_lNeedDelList.AddRange(lMoveDel);
                    m_lNeedDelList.Add(item1.Key);
                }

                // On the first due frame of a timed move, speed is distance over duration: 10
                // units in 2 seconds gives 5 units per second. The model turns to face the target
                // at its own height only when the look-at flag is non-zero.
                if (item1.Value.mFirstReach && item1.Value.mMvTm != 0.0f)
                {
                    item1.Value.mFirstReach = false;
                    Vector3 v3LookAtPos = new Vector3(item1.Value.m_MVTG.x, item.Value.m_goMonster.transform.position.y, item1.Value.m_MVTG.z);
                    if (item1.Value.miIsNeedLookAtTarget != 0)
                    {
                        item.Value.m_goMonster.transform.LookAt(v3LookAtPos);
                    }
                    item1.Value.mFormard = item1.Value.m_MVTG - item.Value.m_goMonster.transform.position;
                    item1.Value.mDsitance = Vector3.Distance(item1.Value.m_MVTG, item.Value.m_goMonster.transform.position);
                    item1.Value.m_fMoveSpeed = item1.Value.mDsitance / item1.Value.mMvTm;
                    item1.Value.mFormard.Normalize();
                }

                if (0.0f != item1.Value.mMvTm)//持续时间
                {
                    Vector3 v3Move = item1.Value.mFormard * Time.deltaTime * item1.Value.m_fMoveSpeed;
                    float fDis2Target = Vector3.Distance(item1.Value.m_MVTG, item.Value.m_goMonster.transform.position);
                    if (fDis2Target < Time.deltaTime * item1.Value.m_fMoveSpeed)//下一次则过界，这次就移动到目标点
                    {
                        item.Value.m_goMonster.transform.position = item1.Value.m_MVTG;
                        v3Move = Vector3.zero;//这次的移动设置为0
                    }
                    item.Value.m_goMonster.transform.position += v3Move;
                }
                else if (0.0f != item1.Value.m_fMoveSpeed)//速度移动
                {
                    // Speed-only moves face the target every frame and step with MoveTowards,
                    // clamped to the remaining distance.
                    item.Value.m_goMonster.transform.LookAt(item1.Value.m_MVTG);
                    float sDistance = Vector3.Distance(item.Value.m_goMonster.transform.position, item1.Value.m_MVTG);
                    float sMoveFactor = item1.Value.m_fMoveSpeed * Time.deltaTime;
                    if (sDistance < sMoveFactor)
                        sMoveFactor = sDistance;
                    Vector3 v = item1.Value.m_MVTG;
                    item.Value.m_goMonster.transform.position = Vector3.MoveTowards(item.Value.m_goMonster.transform.position, v, sMoveFactor);
                }
                else
                {
                    // A move with neither duration nor speed is discarded.
                    m_bIsNeedDel = true;
                    m_lNeedDelList.Add(item1.Key);
                }
            }
        }

        if (m_bIsNeedDel)
        {
            foreach (var item1 in m_lNeedDelList)
            {
                float fItem1 = (float)item1;
                item.Value.DelMVTg(fItem1);
            }
            m_lNeedDelList.Clear();
            m_bIsNeedDel = false;
        }
    }

    /// <summary>
    /// Plays a model's due animations by index, leaving alone any animation already playing. Mode 1
    /// loops and mode 0 uses PingPong. Modes 2 and 3 play once per pass, counting passes until
    /// IsPlayAllAnim returns true, then loop fight_idle or the model's default. Each started or
    /// missing animation marks entries scheduled strictly before it for removal, so the current
    /// entry stays until a later one supersedes it. If the model has no Animation component, the
    /// method returns before the removal pass.
    /// </summary>
    public void DoAnim(KeyValuePair<int, CMonsterList> item)
    {
        List<CMonsterAnim> lMosAnimList = item.Value.GetAnim();
        for (int i = 0; i < lMosAnimList.Count; ++i)
        {
            m_bStillHaveAction = true;
            if (m_Time > lMosAnimList[i].m_time)
            {
                if (item.Value.m_goMonster.animation == null)
                    return;
                if (null != item.Value.m_goMonster.animation[lMosAnimList[i].m_sAnimName])
                {
                    if (!item.Value.m_goMonster.animation.IsPlaying(lMosAnimList[i].m_sAnimName))//保证动作完整播一遍
                    {
                        switch (lMosAnimList[i].m_iPlayDefaultAnim)
                        {
                            case 1://马上播放默认的动作,动作会挤掉
                                item.Value.m_goMonster.animation[lMosAnimList[i].m_sAnimName].wrapMode = WrapMode.Loop;
                                item.Value.m_goMonster.animation.Play(lMosAnimList[i].m_sAnimName);
                                GetDelAnim(item, lMosAnimList[i].m_time);
                                break;
                            case 2:
                            case 3:
                                if (!lMosAnimList[i].IsPlayAllAnim() && !item.Value.m_goMonster.animation.IsPlaying(lMosAnimList[i].m_sAnimName))
                                {
                                    item.Value.m_goMonster.animation[lMosAnimList[i].m_sAnimName].wrapMode = WrapMode.Once;
                                    item.Value.m_goMonster.animation.Play(lMosAnimList[i].m_sAnimName, PlayMode.StopSameLayer); //播放第一次,合适
                                    lMosAnimList[i].m_iAnimPlayCurTimes += 1;
                                }

                                if (lMosAnimList[i].IsPlayAllAnim() && !item.Value.m_goMonster.animation.IsPlaying(lMosAnimList[i].m_sAnimName))
                                {

                                    //播放默认的也要合适
                                    if (2 == lMosAnimList[i].m_iPlayDefaultAnim)//播放fight_idle
                                    {
                                        item.Value.m_goMonster.animation["fight_idle"].wrapMode = WrapMode.Loop;
                                        item.Value.m_goMonster.animation.Play("fight_idle",PlayMode.StopSameLayer);
                                        
                                    }
                                    else if (3 == lMosAnimList[i].m_iPlayDefaultAnim)
                                    {
                                        item.Value.m_goMonster.animation[item.Value.m_defaultAnim].wrapMode = WrapMode.Loop;
                                        item.Value.m_goMonster.animation.Play(item.Value.m_defaultAnim, PlayMode.StopSameLayer);
                                    }
                                }

                                GetDelAnim(item, lMosAnimList[i].m_time);
                                break;
                            case 0://只播一次
                                item.Value.m_goMonster.animation[lMosAnimList[i].m_sAnimName].wrapMode = WrapMode.PingPong;
                                item.Value.m_goMonster.animation.Play(lMosAnimList[i].m_sAnimName);
                                GetDelAnim(item, lMosAnimList[i].m_time);
                                break;
                        }
                    }
                }
                else
                {
                    GetDelAnim(item, lMosAnimList[i].m_time); 
                }
                
            }
        }
        DelSpecAnim(item);//每次播完一个动作，将其删除，或不删除
    }


    /// <summary>
    /// Marks every queued animation scheduled strictly before animT; equal times are kept. For
    /// example, with a queue at 1, 3 and 5 and animT 3, only 1 is marked.
    /// </summary>
    public void GetDelAnim(KeyValuePair<int, CMonsterList> item, float animT)
    {
        List<CMonsterAnim> lMosAnimList = item.Value.GetAnim();
        for (int i = 0; i < lMosAnimList.Count; ++i)
        {
            if (animT > lMosAnimList[i].m_time)
            {
                m_lNeedDelList.Add(lMosAnimList[i].m_time);
                m_bIsNeedDel = true;
            }
        }
    }

    /// <summary>
    /// For each marked time, removes the first queued animation with that exact time, then clears
    /// the shared list and flag.
    /// </summary>
    public void DelSpecAnim(KeyValuePair<int, CMonsterList> item)
    {
        if (m_bIsNeedDel)
        {
            CMonsterAnim cT = new CMonsterAnim();
            foreach (float item1 in m_lNeedDelList)
            {
                float fItem1 = (float)item1;
                foreach (CMonsterAnim item2 in item.Value.GetAnim())
                {
                    if (item2.m_time == fItem1)
                    {
                        cT = item2;
                        break;
                    }
                }
                item.Value.DelAnim(cT);
            }

            m_lNeedDelList.Clear();
            m_bIsNeedDel = false;
        }
    }

    /// <summary>
    /// Turns a model toward its due rotations. On the first due frame, the target rotation is
    /// computed once from the direction between the model's position and targetRot, with the yaw of
    /// the current facing added; FirstTime then records that this is done. Each frame turns at most
    /// moveTime degrees per second. An entry is removed on the frame after the rotation matches,
    /// since the match check runs before the turn.
    /// </summary>
    public void DoRot(KeyValuePair<int, CMonsterList> item)
    {
        foreach (KeyValuePair<float, CMonsterRotation> item1 in item.Value.GetRot())
        {

            m_bStillHaveAction = true;
            if (m_Time > item1.Key)
            {
                if (!item1.Value.FirstTime)
                {
                    Vector3 vGogalRot = item1.Value.targetRot;
                    Vector3 vObjCurPos = item.Value.m_goMonster.transform.position;

                    Vector3 v1 = new Vector3(vGogalRot.x - vObjCurPos.x, vGogalRot.y - vObjCurPos.y, vGogalRot.z - vObjCurPos.z);
                    item1.Value.lookRot = Quaternion.FromToRotation(item.Value.m_goMonster.transform.forward, v1);
                    // 计算前怪物朝向
                    Quaternion qObjForwardRot = Quaternion.FromToRotation(new Vector3(0, 0, 1), item.Value.m_goMonster.transform.forward);

                    // 计算需要转多少 X ，0 ， Z
                    Quaternion qResult = item1.Value.lookRot;
                    Vector3 eulerAngle = new Vector3(qResult.eulerAngles.x, item1.Value.lookRot.eulerAngles.y + qObjForwardRot.eulerAngles.y, item1.Value.lookRot.eulerAngles.z);
                    item1.Value.lookRot = Quaternion.Euler(eulerAngle);
                    item1.Value.FirstTime = true;
                }

                // Quaternion equality in Unity is approximate, so a near match counts as reached.
                if (item.Value.m_goMonster.transform.rotation == item1.Value.lookRot)
                {

                    m_bIsNeedDel = true;
                    m_lNeedDelList.Add(item1.Key);
                }

                item.Value.m_goMonster.transform.rotation = Quaternion.RotateTowards(item.Value.m_goMonster.transform.rotation, item1.Value.lookRot, item1.Value.moveTime * Time.deltaTime);//看向这点
            }
        }

        if (m_bIsNeedDel)
        {
            m_bIsNeedDel = false;

            foreach (var item1 in m_lNeedDelList)
            {
                float fItem1 = (float)item1;
                item.Value.DelRot(fItem1);
            }
            m_lNeedDelList.Clear();
        }
    }



    /// <summary>
    /// Queues the model load once m_Time passes the spawn time; -1 marks the load as requested so
    /// it is not repeated. Until m_goMonster is set, Update skips the entry and keeps the sequence
    /// alive.
    /// </summary>
    public void DoModel(KeyValuePair<int, CMonsterList> item)
    {
        if (m_Time > item.Value.m_delayBornTm && item.Value.m_delayBornTm != -1)
        {
            Game.ResourceManager.Instance.AddTaskLoad(item.Value.m_sUnitName, item.Value.CreateModel);
            item.Value.m_delayBornTm = -1;
        }
    }

    /// <summary>
    /// Strict comparison: a delay at 2.0 fires on the first frame after m_Time exceeds 2.0.
    /// </summary>
    public bool ShouldShowCameraDelay(float t)
    {
        if (m_Time > t)
        {
            
            return true;
        }

        return false;
    }

    /// <summary>
    /// Plays the first black-line tween once when due, then clears the time and stops story music.
    /// </summary>
    public void PlayBlackLine()
    {
        if (m_Time > mBlackLinePlayTm && mBlackLinePlayTm != 0.0f)
        {
            BossBornBlackLine.GetInstance().SetPosPlay(BossBornBlackLine.TweenGroup.Sequence1);

            mBlackLinePlayTm = 0;

            mSTMusic.RemoveAll();
        }
    }

    /// <summary>
    /// Plays the tween without a time check and leaves the music running.
    /// </summary>
    public void ForcePlayBlackLine()
    {
        BossBornBlackLine.GetInstance().SetPosPlay(BossBornBlackLine.TweenGroup.Sequence1);

        mBlackLinePlayTm = 0;
    }

    //屏幕背景色控制
    public void DoSceneBgClose(float t)
    {
        // Each due entry hides the scene root and sets the camera background colour; when several
        // fall due together, the last one iterated is applied. Entries are removed even when the
        // scene root is missing.
        foreach (KeyValuePair<float, Color> item in m_dicSceneBgClose)
        {
            if (t > item.Key)
            {
                if(m_sceneRoot)
                {
                    //设置相机背景色
                    m_sceneRoot.SetActive(false);
                    mSTCam.SetCamBgColor(item.Value);
                }
                
                m_lNeedDelList.Add(item.Key);
                m_bIsNeedDel = true;
            }
        }
        if (m_bIsNeedDel)
        {
            m_bIsNeedDel = false;
            foreach (var item1 in m_lNeedDelList)
            {
                float fItem1 = (float)item1;
                if (m_dicSceneBgClose.ContainsKey(fItem1))
                {
                    m_dicSceneBgClose.Remove(fItem1);
                }
            }

            m_lNeedDelList.Clear();
        }
    }

    /// <summary>
    /// Each due time shows the scene root again and resets the camera background, then is removed.
    /// </summary>
    public void DoSceneBgOpen(float t)
    {
        foreach (var item in m_lSceneBgOpen)
        {
            float fItem = (float)item;
            if (t > fItem)
            {
                if (m_sceneRoot)
                {
                    //恢复背景相机颜色
                    m_sceneRoot.SetActive(true);
                    mSTCam.ResetCamBgColor();
                }
                m_lNeedDelList.Add(fItem);
                m_bIsNeedDel = true;
            }
        }

        if (m_bIsNeedDel)
        {
            m_bIsNeedDel = false;
            foreach (var item1 in m_lNeedDelList)
            {
                float fItem1 = (float)item1;

                if (m_lSceneBgOpen.Contains(fItem1))
                {
                    m_lSceneBgOpen.Remove(fItem1);
                }

            }

            m_lNeedDelList.Clear();
        }
    }


    /// <summary>
    /// Drops all background events and restores the scene root and camera background; called at the
    /// start of EndStoryLine.
    /// </summary>
    public void EndSceneBg()
    {
        if (m_lSceneBgOpen != null)
        {
            m_lSceneBgOpen.Clear();
        }

        if (m_dicSceneBgClose != null)
        {
            m_dicSceneBgClose.Clear();
        }

        if (m_sceneRoot)
        {
            m_sceneRoot.SetActive(true);
        }

        if (mSTCam != null)
        {
            mSTCam.ResetCamBgColor();
        }
    }

    /// <summary>
    /// Plays anim1 on the model registered as id, replacing clips on the same layer; the two city
    /// idle names loop and any other clip plays once. anim2, when the model has a clip by that
    /// name, is queued to follow and loops. Logs a warning when the model is not loaded yet; an
    /// unknown id does nothing.
    /// </summary>
    public void PlayQueuedAnimByUniqueID(int id, string anim1, string anim2 = "")
    {
        if (m_MonsterList.ContainsKey(id))
        {
            GameObject m_objEff = m_MonsterList[id].m_goMonster;
            if (m_objEff)
            {
                if (m_objEff.animation[anim1])
                {
                    if (anim1 == cityAttactIdle || anim1 == cityAttactStandIdle)
                    {
                        m_objEff.animation[anim1].wrapMode = WrapMode.Loop;
                    }
                    else
                    {
                        m_objEff.animation[anim1].wrapMode = WrapMode.Once;
                    }
                    m_objEff.animation.Play(anim1, PlayMode.StopSameLayer);

                    //播anim2动作
                    if (m_objEff.animation[anim2])
                    {
                        if (m_objEff.animation[anim2])
                        {
                            m_objEff.animation[anim2].wrapMode = WrapMode.Loop;
                            m_objEff.animation.PlayQueued(anim2);
                        }


                    }

                }
            }
            else
            {
                ILog.Warn(string.Format("{0} model does not prepaired!", id));
            }

        }

    }


    /// <summary>
    /// Opening view of the create-player scene: the male and female models play their idle loops
    /// under a camera animation.
    /// </summary>
    public void FirstInCreatePlayer()
    {
        //相机参数
        mSTCam.PlayAnim("BossCamera_lookatnanzhu");
        //动作+音效
        PlayQueuedAnimByUniqueID(m_uniqueMaleID, cityAttactIdle);
        PlayQueuedAnimByUniqueID(m_uniqueFemaleID, cityAttactStandIdle);
    }

    /// <summary>
    /// The male model plays its start clip then its idle, the female model her end clip then her
    /// standing idle, and a voice track plays once.
    /// </summary>
    public void OnMaleClicked()
    {
      
       
        //相机参数
        mSTCam.PlayAnim("BossCamera_nvzhu_nanzhu");
        //动作+音效
        PlayQueuedAnimByUniqueID(m_uniqueMaleID, cityAttactStandStar, cityAttactIdle);
        PlayQueuedAnimByUniqueID(m_uniqueFemaleID, cityAttactStandEnd, cityAttactStandIdle);

        MusicPlayer.StartPlayMusic("001_nanzhu_v4", false, 1, true);
    }

    /// <summary>
    /// Mirror of OnMaleClicked, with the roles swapped.
    /// </summary>
    public void OnFemaleClicked()
    {
       
      
        //相机参数
        mSTCam.PlayAnim("BossCamera_nanzhu_nvzhu");
        //动作+音效
        PlayQueuedAnimByUniqueID(m_uniqueMaleID, cityAttactStandEnd, cityAttactStandIdle);
        PlayQueuedAnimByUniqueID(m_uniqueFemaleID, cityAttactStandStar, cityAttactIdle);

        MusicPlayer.StartPlayMusic("002_nvzhu_v3", false, 1, true); 
    }
   
    /// <summary>
    /// Calls gamestar_woman when mainHeroID is 2 and gamestar_man otherwise, passing
    /// Data_HeroProperty.m_MainHeroID rather than the parameter. The call is skipped if no
    /// LuaGameMain is found. Normal time scale and auto fight are then set.
    /// </summary>
    public void PlayNextStoryLine(int mainHeroID)
    {
        string func ="gamestar_man";
        if (2 == mainHeroID)
        {
            func = "gamestar_woman";
        }
        global::LuaGameMain pLuaFightMain = global::GameAllEx.getLuaGameMain();

        if (pLuaFightMain)
        {
            pLuaFightMain.ExcuGlobalLuaFunc(func, new object[] { Data_HeroProperty.m_MainHeroID });
        }


        mBM.SetTimeScale = 1.0f;
        mBM.AutoFight = true;
    }

    /// <summary>
    /// Clears the queued animations of both create-player models, so DoAnim no longer plays
    /// scheduled animations over the clicked scenes.
    /// </summary>
    public void DelFemaleFormerAnim()
    {

        if (m_MonsterList.ContainsKey(m_uniqueFemaleID))
        {
            m_MonsterList[m_uniqueFemaleID].DelAllAnim();

        }

        if (m_MonsterList.ContainsKey(m_uniqueMaleID))
        {
            m_MonsterList[m_uniqueMaleID].DelAllAnim();

        }
    }


    /// <summary>
    /// True only while a pause time is set and not yet reached. With a pause at 12 and m_Time at 5
    /// it returns true; at 12.5, or with no pause, it returns false.
    /// </summary>
    public bool IsSkipToCraetePlayer()
    {
        bool ret = false;

        if (m_StoryLinePauseTm != 0.0f)
        {
            if (m_StoryLinePauseTm > m_Time)
            {
                ret = true;
            }


        }



        return ret;
    }

    /// <summary>
    /// Jumps the clock to 0.2 seconds before the pause time, so Update crosses it within a few
    /// frames. Music, talk and boss-name queues are cleared; other queued entries dated before the
    /// new time all become due on the next Update.
    /// </summary>
    public void SetStoryLineToPauseTm()
    {
        m_Time = m_StoryLinePauseTm - 0.2f;
        
        //消除故事线音乐
        mSTMusic.RemoveAll();

        m_talk2DMgr.RemoveAll();

        m_showBossNameMgr.RemoveAll();

    }

    /// <summary>
    /// Per-frame driver. A real end comes first when nothing is pending or the total time is
    /// exceeded. Past the pause time with pausing on, the clock stops: the create-player panel
    /// opens once with the second black-line tween, and every later call returns there. Otherwise
    /// the clock advances, and the helper managers, background events, black line and slow-downs
    /// run before each model's spawn, effect, move, animation and rotation steps.
    /// </summary>
    public void Update()
    {
        if (!m_bIsNeedUpdate) return;

        if (!m_bStillHaveAction || m_Time > m_fTotalTime)
        {

            EndStoryLine(true);

            return;
        }


        if (0.0f != m_StoryLinePauseTm && m_StoryLinePauseTm < m_Time && m_bIsStoryLinePause)
        {

            var panelCreatePlayer = Mgr.UI.GetPanel<CreatePlayer>(FrameID.FRAME_CREATEPLAYER);

            // The Actived check opens the panel only on the first paused frame.
            if (panelCreatePlayer != null && !panelCreatePlayer.Actived)
            {
                Mgr.UI.Active(FrameID.FRAME_CREATEPLAYER, null, true, eUIPrioType.Prio_Default);

                Mgr.UI.GetPanel<CreatePlayer>(FrameID.FRAME_CREATEPLAYER).ChoseMale(null);

                BossBornBlackLine.GetInstance().SetPosPlay(BossBornBlackLine.TweenGroup.Sequence2);
                BossBornBlackLine.GetInstance().SetSkipButtonVisible(false);

                Mgr.UI.DeActive(FrameID.FRAME_BATTELMAIN);
            }

            return;
        }

        // Cleared before the steps below, so only pending work or the time check at the end keeps
        // the sequence running.
        m_bStillHaveAction = false;

        m_Time += Time.deltaTime;

        //震动效果
        if (mShakeMgr != null)
        {
            mShakeMgr.Update(m_Time);
        }



        //音乐

        mSTMusic.Update(m_Time);

        //talkAnimMgr
        m_talk2DMgr.Update(m_Time);

        //屏幕其他处理
        DoSceneBgClose(m_Time);
        DoSceneBgOpen(m_Time);

        //角色UI
        m_showBossNameMgr.Update(m_Time);

        //特效 动作集
        mSTCam.Update(m_Time);
        //黑边
        PlayBlackLine();
        //延时删除
        DoCamerDelay();


        foreach (KeyValuePair<int, CMonsterList> item in m_MonsterList)
        {

            // After the pause time with pausing off, the model with monster ID 702 is hidden when
            // the main hero is 1, and 701 when it is 2; that entry gets no further steps.
            if (0.0f != m_StoryLinePauseTm && m_StoryLinePauseTm < m_Time && !m_bIsStoryLinePause)
            {
                if ((Data_HeroProperty.MainHeroID == 1 && item.Value.m_iMonsterID == 702) || (Data_HeroProperty.MainHeroID == 2 && item.Value.m_iMonsterID == 701))
                {
                    item.Value.m_goMonster.SetActive(false);
                    continue;
                }
            }

            DoModel(item);

            // A model still loading keeps the sequence alive and skips the per-model steps, which
            // all use m_goMonster.
            if (null == item.Value.m_goMonster)
            {
                m_bStillHaveAction = true;
                continue;
            }

            //特效
            DoEffect(item);

            //移动
            DoMoveTg(item);

            DoAnim(item);
            DoRot(item);
        }

        // Keeps the sequence running until the total time, so it ends on that time rather than
        // when the queues empty, unless SetHaveAction is cleared between frames. For example, with
        // a total of 30 seconds, the end comes on the first Update after m_Time passes 30.
        if (m_Time < m_fTotalTime)
        {
            m_bStillHaveAction = true;
        }
    }
}
