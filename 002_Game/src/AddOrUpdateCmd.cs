/*
 * Applies server replies about star rewards, achievement rewards, opened drops, tasks, activity
 * data, sweeps and bought ectype counts to client state and open UI frames. Each internal method
 * takes an already decoded reply and updates shared global stores such as SystemData.m_vecTasks,
 * SystemGlobal.m_activity and Mgr.Prop.WorldMap. It then refreshes whichever frames Mgr.UI reports
 * as present or active. Several handlers treat result code 0 as success and return without effect
 * on other codes. The class keeps no fields, so handlers that change SystemGlobal.m_activity
 * counters rely on that object having been set, as ActivityAdd does.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;

 public class AddOrUpdateCmd
{
	/// <summary>
	/// Only reqcode 0 does anything: it looks up the reward row for index and routes it by
	/// m_MapDifficulty. The listed nonzero codes return at once, and any other nonzero code also
	/// falls through with no effect.
	/// </summary>
	internal void StarAwardAddOrUpdate(byte reqcode, int index)
	{
		if (reqcode != 0)
		{
			if (reqcode == 3 || reqcode == 1 || reqcode == 4 || reqcode == 2)
			{
				return;
			}
		}
		else
		{
			CData_EctypeStarReward_Element value_ByID = CData_EctypeStarReward.GetInstance().GetValue_ByID(index);
			// Rows with difficulty value 26 go to the vortex reward panel, and every other value
			// goes to the star reward panel; either panel is told which index finished.
			if (value_ByID.m_MapDifficulty == 26)
			{
				CVortexReward panel = Mgr.UI.GetPanel<CVortexReward>(FrameID.FRAME_VORTEXGETREWARD);
				panel.ReceiveMsgGetReward(index);
			}
			else
			{
				OpenStarReward panel2 = Mgr.UI.GetPanel<OpenStarReward>(FrameID.STARREWARD_FRAME);
				panel2.RewardComplete(index);
			}
		}
	}

	/// <summary>
	/// Load callback for an effect asset: a null asset is logged and nothing else happens.
	/// Otherwise the asset is spawned at the UI root with identity rotation, its render queue is
	/// raised to 4000 so it draws above lower queues, and a one-shot sound plays.
	/// </summary>
	private void CreateEffect(UnityEngine.Object obj)
	{
		if (null == obj)
		{
			ILog.Debug(new object[]
			{
				"Load Model common_ui_dachengchengjiu failed!"
			});
			return;
		}
		GameObject gameObject = UnityEngine.Object.Instantiate(obj, Mgr.UI.Root.transform.position, UnityEngine.Quaternion.identity) as GameObject;
		ChangeRenderQueue.SetTargetRenderQueue(gameObject, 4000);
		MusicPlayer.StartPlayMusic("taskclear", false, 1f, true);
	}

	/// <summary>
	/// On success (0), achievement data for the type is refreshed before the frame shows its cue,
	/// so the cue reflects the new data. Codes 1 to 3 and any other nonzero code change nothing.
	/// </summary>
	internal void AchieveAwardUpdate(byte reqcode, byte type)
	{
		if (reqcode == 0)
		{
			// This static update runs even when no achievement frame exists, which keeps the data
			// current for whenever the frame is next fetched.
			AchievementFrame.UpdateData(type);
			AchievementFrame achievementFrame = Mgr.UI.GetFrame(FrameID.ACHIEVEMENT_FRAME) as AchievementFrame;
			if (achievementFrame != null)
			{
				achievementFrame.ShowTaskFnshCue(2);
			}
			UI_CityMainLogic.Instance().ShowCanGetReward();
		}
		else if (reqcode == 1 || reqcode == 3 || reqcode == 2)
		{
			return;
		}
	}

	internal void DropItemUpdate(OpenDropItemWrap dropItem)
	{
		// An active map frame takes the drop itself. Otherwise the chest reward panel is filled
		// and then activated, in that order, so it opens with the item already set.
		MapFrame mapFrame = Mgr.UI.GetActiveFrame(FrameID.MAP_FRAME) as MapFrame;
		if (mapFrame == null)
		{
			ChestInfoFrame panel = Mgr.UI.GetPanel<ChestInfoFrame>(FrameID.CHESTSREWARD_FRAME);
			panel.SetItemData(dropItem);
			Mgr.UI.Active(FrameID.CHESTSREWARD_FRAME, null, true, eUIPrioType.Prio_Default);
			// When the chest flag is set, each chest shown through the panel increments the
			// crusade award counter on the shared activity data.
			if (SpringHunting.GetInstance().GetChestFlag)
			{
				SystemGlobal.m_activity.m_ucCrusadeEctypeAwardFlag += 1;
			}
		}
		else
		{
			mapFrame.BoxAward(dropItem);
		}
	}

	internal void AcceptTaskUpdate(AcceptTaskWrap acceptTask)
	{
		// Copies each task's ID and condition count into a new TaskInfo. A task already in
		// SystemData.m_vecTasks keeps its stored entry, but the new copy is still passed to an
		// active task frame. Day task effects refresh once after the loop, even for an empty list.
		for (int i = 0; i < acceptTask.m_vecTasks.Length; i++)
		{
			TaskInfoWrap taskInfoWrap = acceptTask.m_vecTasks[i];
			SystemData.TaskInfo taskInfo = new SystemData.TaskInfo();
			taskInfo.uiTaskID = taskInfoWrap.uiTaskID;
			taskInfo.uiConditionsNum = taskInfoWrap.uiConditionsNum;
			if (!SystemData.m_vecTasks.ContainsKey(taskInfo.uiTaskID))
			{
				SystemData.m_vecTasks.Add(taskInfo.uiTaskID, taskInfo);
			}
			TaskFrame taskFrame = Mgr.UI.GetActiveFrame(FrameID.TASK_FRAME) as TaskFrame;
			if (taskFrame != null)
			{
				taskFrame.AcceptTask(taskInfo);
			}
		}
		StaticMethod.RefreshDayTaskEffect();
	}

	internal void ComleteTaskUpdate(byte ucRet, int uiTaskID)
	{
		// The task leaves the store on every result code; only code 0 plays the completion effect
		// on an existing task frame.
		SystemData.m_vecTasks.Remove(uiTaskID);
		if (ucRet == 0)
		{
			TaskFrame taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
			if (taskFrame != null)
			{
				taskFrame.CompleteTaskEffect(uiTaskID);
			}
		}
		StaticMethod.RefreshDayTaskEffect();
	}

	internal void ActivityAdd(ActivityWrap activity)
	{
		// Replaces the shared activity object wholesale and marks it as received. The refreshes
		// then follow: recharge button, reward hints, hard challenge count if that frame is
		// active, city hall red dots and activity widgets if the city panel is active, and PVP
		// entry red dots.
		SystemGlobal.m_activity = activity;
		SystemGlobal.bHasGetActivityPack = true;
		UI_CityMainLogic.Instance().ShowRecharpeBtn();
		UI_CityMainLogic.Instance().ShowCanGetReward();
		UIHardChallengeMain uihardChallengeMain = Mgr.UI.GetFrame(FrameID.FRAME_HARDCHALLENGEMAIN) as UIHardChallengeMain;
		if (uihardChallengeMain != null && uihardChallengeMain.Actived)
		{
			uihardChallengeMain.SetChallengeNum();
		}
		if (Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).actived)
		{
			Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshHallFrameRed();
            UI_CityMainLogic.Instance().SetWarPointState();
			UI_CityMainLogic.Instance().RefreshActivity();
		}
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
		CData_EctypeCfg_Element value_ByEctypeID = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(sweep.m_uiPassID);
		// Branches on the pass's configured difficulty cast to EctypeType; only Flag and Vortex do
		// work, and every other type ignores the reply.
		switch ((EctypeType)value_ByEctypeID.m_EctypeDifficulty)
		{
		case EctypeType.Unkonwn:
			break;
		case EctypeType.Flag:
		{
			// Stores the reply, then adds SweepCount to the stored enter count for
			// WorldMap.PassID. For example, 2 prior entries plus a 3-sweep reply give 5.
			Mgr.Prop.WorldMap.Sweep = sweep;
			int num = Mgr.Prop.WorldMap.GetEctypeEnterCount(Mgr.Prop.WorldMap.PassID);
			num += Mgr.Prop.WorldMap.SweepCount;
			Mgr.Prop.WorldMap.SetEctypeEnterCount(Mgr.Prop.WorldMap.PassID, num);
			EctypePassFrame ectypePassFrame = (EctypePassFrame)Mgr.UI.GetFrame(FrameID.ECTYPEPASS_FRAME);
			if (ectypePassFrame.Actived)
			{
				ectypePassFrame.AddOrUpdateInfo(Mgr.Prop.WorldMap.PassID);
			}
			Mgr.UI.Active(FrameID.FRAME_ECTYPESWEEPINFO, sweep, true, eUIPrioType.Prio_Default);
			//扫荡也计算活动
			CData_EctypeStoryCfg_Element value_ByEctypeID2 = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
			// Only passes with a story config row count toward activity and task progress. Ability
			// 3 additionally increments the bought resource ectype counter and refreshes the hard
			// challenge and city activity views.
			if (!value_ByEctypeID2.GetError())
			{
				if (value_ByEctypeID2.m_EctypeAbility == 3)
				{				
					SystemGlobal.m_activity.m_ucBuyResEctypeCount++;
					UIHardChallengeMain uihardChallengeMain = Mgr.UI.GetFrame(FrameID.FRAME_HARDCHALLENGEMAIN) as UIHardChallengeMain;
					if (uihardChallengeMain != null && uihardChallengeMain.Actived)				
					{					
						uihardChallengeMain.SetChallengeNum();				
					}								
					UI_CityMainLogic.Instance().RefreshActivity();
				}
				// 更新任务数量
				TaskFrame taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
				if (taskFrame != null)
				{
					taskFrame.BattleWin(Mgr.Prop.WorldMap.PassID);
				}
			}
			break;
		}
		case EctypeType.Boss:
			break;
		case EctypeType.Castle:
			break;
		case EctypeType.Lair:
			break;
		case EctypeType.PlunderCastle:
			break;
		case EctypeType.Dragon:
			break;
		case EctypeType.BossTower:
			break;
		case EctypeType.Devil:
			break;
		case EctypeType.RandPos:
			break;
		case EctypeType.Temple:
			break;
		case EctypeType.PlunderRandPos:
			break;
		case EctypeType.Activity14:
			break;
		case EctypeType.Activity15:
			break;
		case EctypeType.Activity16:
			break;
		case EctypeType.Activity17:
			break;
		case EctypeType.Activity18:
			break;
		case EctypeType.PVP:
			break;
		case EctypeType.Activity21:
			break;
		case EctypeType.PVPMoreHero:
			break;
		case EctypeType.UnionPVPMoreHero:
			break;
		case EctypeType.UnionPvpFinal:
			break;
		case EctypeType.Vortex:
		{
			// Vortex sweeps pass SweepCount to the vortex frame before refreshing its timers and
			// stars. They then show the same sweep info frame as Flag.
			CVortex cVortex = (CVortex)Mgr.UI.GetFrame(FrameID.FRAME_VORTEX);
			cVortex.SetSweepChange(Mgr.Prop.WorldMap.SweepCount);
			if (cVortex.Actived)
			{
				cVortex.RefresTimeNum();
			}
			CVortexPass cVortexPass = (CVortexPass)Mgr.UI.GetFrame(FrameID.FRAME_VORTEXBATTLEINFO);
			if (cVortexPass.Actived)
			{
				cVortexPass.RefreshStar();
			}
			Mgr.UI.Active(FrameID.FRAME_ECTYPESWEEPINFO, sweep, true, eUIPrioType.Prio_Default);
			break;
		}
		case EctypeType.Chests:
			break;
		default:
			break;
		}
	}

	internal void BuyResEctypeCount()
	{
		// Decrements the shared counter that RetSweep increments for ability-3 passes. It then
		// refreshes the pass frame for the current PassID whether or not that frame is active.
		SystemGlobal.m_activity.m_ucBuyResEctypeCount--;
		EctypePassFrame ectypePassFrame = (EctypePassFrame)Mgr.UI.GetFrame(FrameID.ECTYPEPASS_FRAME);
		ectypePassFrame.AddOrUpdateInfo(Mgr.Prop.WorldMap.PassID);
	}
}
