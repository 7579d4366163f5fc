/*
 * Applies incoming results to client state and screens: star and achievement rewards, dropped
 * chests, accepted and completed tasks, activity data, sweep results and bought resource-dungeon
 * counts. Each handler writes to shared globals such as UnitySystemConf.SystemData.m_vecTasks or
 * SystemGlobal.m_activity. It then asks Mgr.UI for the frames concerned and refreshes them, in
 * most cases only when they exist or are active. The handlers do not call one another, so they run
 * in whatever order the results arrive.
 */
using System;
using UnityEngine;

public class AddOrUpdateCmd
{
    /// <summary>
    /// Only reqcode 0 does anything, and the reward row for index decides which panel is told;
    /// codes 1, 3, 4 and any other value are ignored.
    /// </summary>
    internal void StarAwardAddOrUpdate(byte reqcode, int index)
    {
        if (0 == reqcode)
        {
            CData_EctypeStarReward_Element reward = CData_EctypeStarReward.GetInstance().GetValue_ByID(index);
            // Rewards whose map difficulty equals MapDifficulty.MapMin go to the vortex reward
            // panel; every other difficulty goes to the star reward panel. Either panel is told
            // which index was received.
            if ((int)MapDifficulty.MapMin == reward.m_MapDifficulty)
            {
                Mgr.UI.GetPanel<CVortexReward>(FrameID.FRAME_VORTEXGETREWARD).ReceiveMsgGetReward(index);
            }
            else
            {
                Mgr.UI.GetPanel<OpenStarReward>(FrameID.STARREWARD_FRAME).RewardComplete(index);
            }
        }
        else if (3 == reqcode)
        {
        }
        else if (1 == reqcode)
        {
        }
        else if (4 == reqcode)
        {
        }
    }

    private void CreateEffect(UnityEngine.Object obj)
    {
        // A null object means the model failed to load, so the failure is logged and no effect or
        // sound is produced.
        if (null == obj)
        {
            ILog.Debug("Load Model common_ui_dachengchengjiu failed!");
            return;
        }

        // The effect is spawned at the UI root's position and given render queue 4000, so it draws
        // after lower queues; then the clear sound is played.
        GameObject pop = GameObject.Instantiate(obj, Mgr.UI.Root.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetTargetRenderQueue(pop, 4000);
        MusicPlayer.StartPlayMusic("taskclear", false);
    }

    internal void AchieveAwardUpdate(byte reqcode, byte type)
    {
        // Only reqcode 0 is handled. The static achievement data for this type is refreshed first,
        // so the frame's cue and the city screen's reward marker read updated data.
        if (0 == reqcode)
        {
            AchievementFrame.UpdateData(type);

            AchievementFrame panel = Mgr.UI.GetFrame(FrameID.ACHIEVEMENT_FRAME) as AchievementFrame;
            // The achievement frame may not exist yet, so the cue is shown only when GetFrame
            // returns one.
            if (null != panel)
            {
                panel.ShowTaskFnshCue(2);
            }
            UI_CityMainLogic.Instance().ShowCanGetReward();
        }
        else if (1 == reqcode)
        {

        }
        else if (3 == reqcode)
        {
        }
    }

    internal void DropItemUpdate(OpenDropItemWrap dropItem)
    {
        MapFrame frame = Mgr.UI.GetActiveFrame(FrameID.MAP_FRAME) as MapFrame;
        // When the map frame is not active, the drop is shown in the chest reward window;
        // otherwise the map frame takes the drop itself through BoxAward.
        if (null == frame)
        {
            ChestInfoFrame itemFrame = Mgr.UI.GetPanel<ChestInfoFrame>(FrameID.CHESTSREWARD_FRAME);
            itemFrame.SetItemData(dropItem);
            Mgr.UI.Active(FrameID.CHESTSREWARD_FRAME, null, true, eUIPrioType.Prio_Default);

            // While SpringHunting's chest flag is set, each drop shown this way adds one to the
            // activity's crusade award counter.
            if (SpringHunting.GetInstance().GetChestFlag)
            {
                SystemGlobal.m_activity.m_ucCrusadeEctypeAwardFlag++;
            }

        }
        else
        {
            frame.BoxAward(dropItem);
        }
    }

    internal void AcceptTaskUpdate(AcceptTaskWrap acceptTask)
    {
        // An empty m_vecTasks array skips the loop, and only the daily task effect is refreshed.
        for (int i = 0; i < acceptTask.m_vecTasks.Length; i++)
        {
            TaskInfoWrap taskData = acceptTask.m_vecTasks[i];
            UnitySystemConf.SystemData.TaskInfo task;
            task = new UnitySystemConf.SystemData.TaskInfo();
            task.uiTaskID = taskData.uiTaskID;
            task.uiConditionsNum = taskData.uiConditionsNum;
            // A task ID that is already stored keeps its existing entry, but the task frame is
            // still told about the newly built copy.
            if (!UnitySystemConf.SystemData.m_vecTasks.ContainsKey(task.uiTaskID))
            {
                UnitySystemConf.SystemData.m_vecTasks.Add(task.uiTaskID, task);
            }

            // The frame is looked up for each task, and only an active task frame is updated.
            TaskFrame mainTaskFrame = Mgr.UI.GetActiveFrame(FrameID.TASK_FRAME) as TaskFrame;

            if (mainTaskFrame != null)
            {
                mainTaskFrame.AcceptTask(task);
            }
        }

        StaticMethod.RefreshDayTaskEffect();
    }

    internal void ComleteTaskUpdate(byte ucRet, int uiTaskID)
    {
        // The task is dropped from the stored list whatever ucRet is; only a result of 0 plays the
        // completion effect.
        UnitySystemConf.SystemData.m_vecTasks.Remove(uiTaskID);
        if (0 == ucRet)
        {
            TaskFrame mainTaskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
            if (mainTaskFrame != null)
            {
                mainTaskFrame.CompleteTaskEffect(uiTaskID);
            }
        }
        StaticMethod.RefreshDayTaskEffect();
    }

    internal void ActivityAdd(ActivityWrap activity)
    {
        // The whole activity object is replaced, so counters the other handlers change, such as
        // m_ucBuyResEctypeCount, now come from this new value.
        SystemGlobal.m_activity = activity;
        SystemGlobal.bHasGetActivityPack = true;

        UI_CityMainLogic.Instance().ShowRecharpeBtn();
        UI_CityMainLogic.Instance().ShowCanGetReward();

        UIHardChallengeMain hardChallengeFrame = Mgr.UI.GetFrame(FrameID.FRAME_HARDCHALLENGEMAIN) as UIHardChallengeMain;
        // Counts are pushed only to a hard challenge frame that exists and is active.
        if (hardChallengeFrame != null && hardChallengeFrame.Actived)
        {
            hardChallengeFrame.SetChallengeNum();
        }

        // The city screen's red dots, war point state and activity list are refreshed only while
        // that screen is active.
        if (Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).actived)
        {
            Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshHallFrameRed();
            UI_CityMainLogic.Instance().SetWarPointState();
            UI_CityMainLogic.Instance().RefreshActivity();
        }

        //每次刷新主界面的时候对pvp的红点进行测试
        CPVPEnter.Instance().RefreshHallFrameRed();
    }

    internal void ReceiveBossTowerAwardUpdate(BossTowerAwardWrap towerAward)
    {
    }

    internal void UnlockBossTowerUpdate(UnlockBossTowerWrap bossTower)
    {
    }

    internal void ResetBossTowerUpdate(ResetBossTowerWrap resetBossTower)
    {
    }

    internal void RetSweep(SweepWrap sweep)
    {
        // The sweep is routed by the configured difficulty of sweep.m_uiPassID; types other than
        // Flag and Vortex are ignored.
        CData_EctypeCfg_Element currentData = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(sweep.m_uiPassID);
        switch ((EctypeType)currentData.m_EctypeDifficulty)
        {
            case EctypeType.Flag:
            {
                Mgr.Prop.WorldMap.Sweep = sweep;
                // The enter count for the world map's current PassID grows by WorldMap.SweepCount.
                // For example, 2 earlier entries plus a sweep count of 3 stores 5.
                int data = Mgr.Prop.WorldMap.GetEctypeEnterCount(Mgr.Prop.WorldMap.PassID);
                data += Mgr.Prop.WorldMap.SweepCount;
                Mgr.Prop.WorldMap.SetEctypeEnterCount(Mgr.Prop.WorldMap.PassID, data);
                EctypePassFrame panel = ((EctypePassFrame)Mgr.UI.GetFrame(FrameID.ECTYPEPASS_FRAME));
                if (panel.Actived)
                {
                    panel.AddOrUpdateInfo(Mgr.Prop.WorldMap.PassID);
                }
                Mgr.UI.Active(FrameID.FRAME_ECTYPESWEEPINFO, sweep, true, eUIPrioType.Prio_Default);

                CData_EctypeStoryCfg_Element mapData = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
                // The story-config follow-ups run only when a row exists for the pass.
                if (!mapData.GetError())
                {
                    // A hard challenge sweep raises the activity's m_ucBuyResEctypeCount by one,
                    // then refreshes the challenge count and the city activity list.
                    if ((int)ActivityType.HardChallenge == mapData.m_EctypeAbility)
                    {
                        SystemGlobal.m_activity.m_ucBuyResEctypeCount++;
                        UIHardChallengeMain hardChallengeFrame = Mgr.UI.GetFrame(FrameID.FRAME_HARDCHALLENGEMAIN) as UIHardChallengeMain;
                        if (hardChallengeFrame != null && hardChallengeFrame.Actived)
                        {
                            hardChallengeFrame.SetChallengeNum();
                        }
                        UI_CityMainLogic.Instance().RefreshActivity();
                    }
                    TaskFrame mainTaskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
                    if (mainTaskFrame != null)
                    {
                        mainTaskFrame.BattleWin(Mgr.Prop.WorldMap.PassID);
                    }
                }
                break;
            }
            case EctypeType.Vortex:
                CVortex vortexPanel = (CVortex)Mgr.UI.GetFrame(FrameID.FRAME_VORTEX);
                // The vortex panel always gets the sweep count. Its timer and the battle info
                // stars are refreshed only on panels that are active.
                vortexPanel.SetSweepChange(Mgr.Prop.WorldMap.SweepCount);
                if (vortexPanel.Actived)
                {
                    vortexPanel.RefresTimeNum();
                }
                CVortexPass panelBattle = (CVortexPass)Mgr.UI.GetFrame(FrameID.FRAME_VORTEXBATTLEINFO);
                if (panelBattle.Actived)
                {
                    panelBattle.RefreshStar();
                }
                Mgr.UI.Active(FrameID.FRAME_ECTYPESWEEPINFO, sweep, true, eUIPrioType.Prio_Default);
                break;
        }
    }

    internal void BuyResEctypeCount()
    {
        // Lowers m_ucBuyResEctypeCount by one, the counter RetSweep raises for hard challenge
        // sweeps. It then refreshes the pass frame for the world map's current PassID without
        // checking whether that frame is active.
        SystemGlobal.m_activity.m_ucBuyResEctypeCount--;
        EctypePassFrame panel = ((EctypePassFrame)Mgr.UI.GetFrame(FrameID.ECTYPEPASS_FRAME));
        panel.AddOrUpdateInfo(Mgr.Prop.WorldMap.PassID);
      
    }
}
