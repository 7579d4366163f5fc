/*
 * Runs a battle's once-a-second clock and the scripted dialogue for the current stage.
 * Initialization copies per-wave talk IDs and delays from the stage's story config. FixedUpdate
 * then calls ShowTime about once a second; ShowTime refreshes the battle timer, checks timed goal
 * conditions, and ends the battle as a win or a loss when time runs out. A wave dialogue started
 * by checkBattleTalk pauses the battle until OnTalkFinish resumes it. The last array entry is kept
 * for an end-of-battle talk, which runs once the delay armed by startBattleOverTalkDelay has been
 * counted down in Update.
 */
using UnityEngine;

public class HeroSkillButton : MonoBehaviour
{
    public UI_BattleUIMainUI m_uiInfo;
    public StateController gameController;
    public BetterMain betterMain;
    private float m_fDTmSum;
    /// <summary>
    /// Talk IDs are indexed by wave minus one, and the last entry belongs to the end-of-battle
    /// talk. An entry is zeroed once used, so each talk fires at most once.
    /// </summary>
    private int[] m_aryTalkTrigger;
    private int[] m_aryTriggerTm;
    private float m_fFinalTriggDelayTm;
    private bool m_bFinaDTmStarted;
    private bool m_bPauseBattleTm;
    private bool m_bIsRun;

    public void Initialization()
    {
        betterMain = BetterMain.s_BattleInst;
        m_fDTmSum = 0f;
        m_fFinalTriggDelayTm = 0f;
        m_bFinaDTmStarted = false;
        CData_EctypeStoryCfg_Element Element = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
        if ((!Element.GetError()) && (Element.m_TalkTrigger.Length > 0))
        {
            m_aryTalkTrigger = new int[Element.m_TalkTrigger.Length];
            m_aryTriggerTm = new int[Element.m_TalkDelayTime.Length];
            Element.m_TalkTrigger.CopyTo(m_aryTalkTrigger, 0);
            Element.m_TalkDelayTime.CopyTo(m_aryTriggerTm, 0);
            // When there are more delays than talk IDs, every talk is disabled by zeroing its ID.
            if (m_aryTalkTrigger.Length < m_aryTriggerTm.Length)
            {
                for (int a = 0; a < m_aryTalkTrigger.Length; a++)
                {
                    m_aryTalkTrigger[a] = 0;
                }
            }
            // A negative final delay is clamped to zero, which startBattleOverTalkDelay treats as
            // having no delay.
            if (m_aryTriggerTm[(m_aryTriggerTm.Length - 1)] < 1)
            {
                m_aryTriggerTm[(m_aryTriggerTm.Length - 1)] = 0;
            }
        }
        m_bPauseBattleTm = false;
        m_bIsRun = false;
    }
    void Start()
    {
    }
    void FixedUpdate()
    {
        m_fDTmSum += Time.deltaTime;
        if (UIBattleMain.Instance().fTotorialEndTime > 0f)
            UIBattleMain.Instance().fTotorialEndTime -= Time.deltaTime;
        if (m_fDTmSum > 1)
        {
            ShowTime();
            // Only the fractional part is kept, so leftover time carries forward and ticks don't
            // drift. For example, 1.02 becomes 0.02. The test is strictly greater than one.
            m_fDTmSum -= Mathf.FloorToInt(m_fDTmSum);
        }

    }
    void Update()
    {
        if (m_fFinalTriggDelayTm > 0f)
        {
            // Dividing by timeScale counts the final delay in unscaled seconds, so a sped-up or
            // slowed battle waits the same real time; the countdown holds while timeScale is zero.
            if (Time.timeScale > 0f)
                m_fFinalTriggDelayTm -= Time.deltaTime / Time.timeScale;
            if ((m_fFinalTriggDelayTm <= 0f) && (!checkBattleOverTalk()))
            {
                OnBattleOverTalkFnsh(0);
            }
        }

        // While this flag is set, enemies are told every frame to run off screen.
        // OnBattleOverTalkFnsh sets it, and ShowTime can clear it.
        if ( m_bIsRun )
        {
            BetterMain mainBatterInfo = GameObject.FindObjectOfType<BetterMain>();
            if (mainBatterInfo != null)
            {
                mainBatterInfo.EnmeyRunOutofScreen();
            }
        }
    }
    public void ShowTime()
    {
        // No second is counted while dialogue pauses the battle, while fighting is off, or while
        // the screen is locked.
        if (m_bPauseBattleTm)
        {
            return;
        }
        else if (betterMain && !betterMain.m_Fighting)
        {
            return;
        }
        else if (betterMain && betterMain.isLockScr())
        {
            return;
        }
        UIBattleMain.Instance().RefreshTime();

        if ( EctypeCondition.s_DeadMonsID > 0)
        {
            // Elapsed seconds are the wave length minus the remaining time. For example, 180 and
            // 150 give 30.
            int iSecPassed = (int)(UIBattleMain.Instance().WaveTime - UIBattleMain.Instance().m_time);
            EctypeCondition.s_SecPassed = (uint)iSecPassed;
            EctypeCondition.freshView(EctypeConditionType.GoalCondBegin);

            //时间到了
            if (iSecPassed >= EctypeCondition.s_SecFromBeginBattle)
            {
                //战斗失败 停止战斗 弹出失败提示
                if(EctypeCondition.OnEcCondReched(Mgr.Prop.WorldMap.Config.m_Condition, EctypeConditionType.GoalCondBegin))
                    betterMain.ForceTerminate(SituationType.Req_Failure);
            }
        }

        // fTotorialEndTime is decremented only while it is positive, so this test fires once a
        // running tutorial timer crosses zero.
        if (UIBattleMain.Instance().m_time <= 0 || UIBattleMain.Instance().fTotorialEndTime < 0f)
        {
            BetterMain mainBatterInfo = betterMain;
            if (mainBatterInfo != null)
            {
                CData_EctypeCfg_Element EctypeObj = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
                //判断是否时间结束即胜利 时间到了判断胜利或者失败
                if (EctypeObj.m_IsTimeLimitWin != 1)
                {
                    m_bIsRun = false;
                } 
                
                SituationType eSituation_Type = SituationType.Req_Failure;
                // The result is a loss unless the stage wins on time, or has goal conditions that
                // are all met.
                if ((1 == EctypeObj.m_IsTimeLimitWin) || (EctypeCondition.s_HasGoalCond && EctypeCondition.IsAllGoalReached()))
                { 
                    eSituation_Type = SituationType.Req_Win;
                }

                mainBatterInfo.ForceTerminate(eSituation_Type);
            }

        }

    }

    public void OnTalkFinish(int talkid)
    {
        resumeBattle();
    }
    public void OnBattleOverTalkFnsh(int talkid)
    {
        // The battle is closed before the config lookup, so it ends even if that lookup reports an
        // error.
        betterMain.OnBattleOver(0);

        CData_EctypeCfg_Element EctypeObj = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
        if (EctypeObj.GetError() == true)
        {
            return;
        }
        BetterMain mainBatterInfo = GameObject.FindObjectOfType<BetterMain>();
        if (null != mainBatterInfo && 1 == EctypeObj.m_IsTimeLimitWin)
        {
            mainBatterInfo.EnmeyRunOutofScreen();
            m_bIsRun = true;
        }        
    }

    public void checkBattleTalk(float battletm)
    {
        if (!betterMain)
            return;

        int nBattleTm = (int)battletm;
        // curreWave is read as 1-based, so wave 2 uses index 1. The upper bound leaves out the
        // last entry, which is reserved for the end-of-battle talk.
        int curwv = betterMain.curreWave - 1;
        if ((curwv >= 0) && (null != m_aryTalkTrigger) && (null != m_aryTriggerTm) && (curwv < m_aryTalkTrigger.Length - 1))
        {
            // Whole seconds are compared. For example, 12.7 becomes 12, which meets a delay of 10.
            if ((m_aryTalkTrigger[curwv] > 0) && (m_aryTriggerTm[curwv] <= nBattleTm))
            {
                if (ShowTalk.Instance.Start(m_aryTalkTrigger[curwv], OnTalkFinish))
                {
                    // The battle pauses only if the dialogue actually started, because only then
                    // will OnTalkFinish be called to resume it.
                    pauseBattle();
                }
                // The entry is cleared whether or not the talk started, so a talk that fails is
                // not retried on every tick.
                m_aryTalkTrigger[curwv] = 0;
            }
        }
    }

    public bool checkBattleOverTalk()
    {
        if (null == m_aryTalkTrigger)
            return false;

        if (m_aryTalkTrigger.Length < 1)
            return false;

        int[] monstercfg = Mgr.Prop.WorldMap.Config.m_MonsterCfg;
        // The end talk is considered only when there is at least one trigger for each entry of the
        // monster config.
        if (m_aryTalkTrigger.Length < monstercfg.Length)
            return false;

        //最后一波 的触发器
        int last = m_aryTalkTrigger.Length - 1;
        int nTalkId = m_aryTalkTrigger[last];
        // The entry is cleared before starting, so the end talk is attempted only once.
        m_aryTalkTrigger[last] = 0;

        if ((nTalkId > 0) && (ShowTalk.Instance.Start(nTalkId, OnBattleOverTalkFnsh)))
            return true;

        // If the dialogue would not start, the finish handler runs directly so the battle still
        // ends; it returns true, so Update does not call the handler a second time.
        if (nTalkId > 0)
        {
            OnBattleOverTalkFnsh(0);
            return true;
        }

        return false;
    }

    public bool startBattleOverTalkDelay()
    {
        // This works once: any later call returns false, even after the countdown has expired.
        if (m_bFinaDTmStarted)
            return false;

        if (null == m_aryTriggerTm)
            return false;

        int ntmCount = m_aryTriggerTm.Length;
        if (ntmCount < 1)
            return false;

        int delayTm = m_aryTriggerTm[m_aryTriggerTm.Length - 1];
        // A zero delay returns false and arms nothing.
        if (delayTm < 1)
            return false;

        m_fFinalTriggDelayTm = (float)delayTm;
        m_bFinaDTmStarted = true;
        return true;
    }

    private void pauseBattle()
    {
        // The flag lets repeated pause or resume calls change the AI state only once.
        if ( !m_bPauseBattleTm )
        {
            m_bPauseBattleTm = true;
            betterMain.m_bPasueBattleTm = true;
            betterMain.turnAllPlayersAI(false);
        }
    }

    private void resumeBattle()
    {
        if (m_bPauseBattleTm)
        {
            m_bPauseBattleTm = false;
            if (betterMain.BossBornTotalTime <= 0f && !CLuaFightStoryLine.GetInstance().UpdateRun)//BOSS在出生的时候是不会有动的，其他时间0是肯定不能有动的
                betterMain.turnAllPlayersAI(true);
            betterMain.m_bPasueBattleTm = false;
        }
    }
}
