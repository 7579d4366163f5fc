using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The task screen (UI_Task): the player's tasks kept in SystemData.m_vecTasks, one UI_TaskInfo row
/// each with claimable tasks first, and the four daily activity boxes. The other screens report
/// progress through RefreshTask and BattleWin; the red dots of the city and the achievement screen
/// ask the IsHas... checks.
/// </summary>
public class TaskFrame : UIBasePanel
{
	/// <summary>
	/// What a task counts (the table's m_TaskCloseType); the other screens pass the same numbers.
	/// </summary>
	public enum TaskCloseType
	{
		None = 0,
		equipIntensify = 3,
	}

	/// <summary>The close type of tasks that count won battles.</summary>
	private const int CloseTypeBattleWin = 1;
	/// <summary>Daily tasks (m_TaskType 1) start again every day.</summary>
	private const int TaskTypeDaily = 1;
	private const int DailyBoxCount = 4;
	private const float RowHeight = 110f;

	/// <summary>Stamina rewards (C2SMsgReceiveFatigue_Req ids) and the server hours they are given in.</summary>
	private const int PowerNoonID = 1;
	private const int PowerNightID = 2;
	private const int PowerNoonStart = 12, PowerNoonEnd = 14;
	private const int PowerNightStart = 18, PowerNightEnd = 20;

	/// <summary>Set while a task reward is asked for; AppImpl.completeTask drops further asks until the answer.</summary>
	public bool m_bGetRewardCD = false;

	private UI_TaskUI m_UIInfo;
	private List<GameObject> m_TaskRows = new List<GameObject>();
	private Dictionary<GameObject, int> m_RowTaskID = new Dictionary<GameObject, int>();

	public TaskFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		: base(id, resName, impower)
	{
	}

	protected override void InitView()
	{
		base.InitView();
		m_UIInfo = frameObj.GetComponent<UI_TaskUI>();
		UIEventListener.Get(m_UIInfo.m_Close_Task).onClick = OnBtnClose;
		UIEventListener.Get(m_UIInfo.m_Button_Achievement).onClick = OnBtnAchievement;
		UIEventListener.Get(m_UIInfo.m_Button_box1).onClick = OnBtnDailyBox;
		UIEventListener.Get(m_UIInfo.m_Button_box2).onClick = OnBtnDailyBox;
		UIEventListener.Get(m_UIInfo.m_Button_box3).onClick = OnBtnDailyBox;
		UIEventListener.Get(m_UIInfo.m_Button_box4).onClick = OnBtnDailyBox;
	}

	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		ShowTaskFnshCue(0);
		RefreshShow();
	}

	public override void DeActive()
	{
		ClearRows();
		base.DeActive();
	}

	public void RefreshShow()
	{
		TaskSort();
		RefreshDailyBoxUI();
		ShowCanGetReward();
	}

	/// <summary>
	/// Moves the progress of every task that counts one of closeTypes: bAdd adds values[i],
	/// otherwise values[i] is the new count.
	/// </summary>
	public void RefreshTask(int[] closeTypes, int[] values, bool bAdd = false)
	{
		List<int> ids = new List<int>(UnitySystemConf.SystemData.m_vecTasks.Keys);
		foreach (int id in ids)
		{
			CData_task_Element row = CData_task.GetInstance().GetValue_ByTaskID(id);
			if (row.GetError())
			{
				continue;
			}
			for (int i = 0; i < closeTypes.Length && i < values.Length; ++i)
			{
				if (row.m_TaskCloseType != closeTypes[i])
				{
					continue;
				}
				UnitySystemConf.SystemData.TaskInfo task = UnitySystemConf.SystemData.m_vecTasks[id];
				task.uiConditionsNum = bAdd ? task.uiConditionsNum + values[i] : values[i];
				UnitySystemConf.SystemData.m_vecTasks[id] = task;
			}
		}
		if (actived)
		{
			TaskSort();
		}
		ShowCanGetReward();
	}

	/// <summary>
	/// A battle was won (passId is the ectype, 0 for a fight that is no ectype).
	/// </summary>
	public void BattleWin(int passId)
	{
		RefreshTask(new int[] { CloseTypeBattleWin }, new int[] { 1 }, true);
	}

	/// <summary>
	/// The server handed out a new task; the open screen shows it.
	/// </summary>
	public void AcceptTask(UnitySystemConf.SystemData.TaskInfo task)
	{
		if (actived)
		{
			TaskSort();
		}
	}

	/// <summary>
	/// The reward of a task was given: the task is gone from the list.
	/// </summary>
	public void CompleteTaskEffect(int taskID)
	{
		m_bGetRewardCD = false;
		if (actived)
		{
			TaskSort();
			RefreshDailyBoxUI();
			ShowTaskFnshCue(1);
		}
		ShowCanGetReward();
	}

	public void CompleteMonthCardEffect(bool bSmallCard)
	{
		if (actived)
		{
			TaskSort();
		}
		ShowCanGetReward();
	}

	public void CompleteAddPowerEffect(byte id)
	{
		if (actived)
		{
			TaskSort();
		}
		ShowCanGetReward();
	}

	/// <summary>
	/// Back on the map that a task's Go button asked for: the task screen gives way to the ectype
	/// screen of the chosen pass.
	/// </summary>
	public void OpenEctypePassView()
	{
		// the stage the player's progress has reached
		CData_EctypeCfg_Element pass = Mgr.Prop.WorldMap.GetShowPass(UnitySystemConf.SystemData.m_ucNowOrdinaryMapID, 1);
		Mgr.UI.DeActive(FrameID.TASK_FRAME);
		StaticMethod.OpenEctypeView(pass.m_EctypeID);
	}

	/// <summary>
	/// Lays the task rows out again: claimable tasks first, then by task id.
	/// </summary>
	public void TaskSort()
	{
		if (m_UIInfo == null)
		{
			return;
		}
		ClearRows();
		List<UnitySystemConf.SystemData.TaskInfo> tasks = new List<UnitySystemConf.SystemData.TaskInfo>();
		foreach (UnitySystemConf.SystemData.TaskInfo task in UnitySystemConf.SystemData.m_vecTasks.Values)
		{
			if (!CData_task.GetInstance().GetValue_ByTaskID(task.uiTaskID).GetError())
			{
				tasks.Add(task);
			}
		}
		tasks.Sort(delegate(UnitySystemConf.SystemData.TaskInfo a, UnitySystemConf.SystemData.TaskInfo b)
		{
			bool doneA = IsTaskComplete(a), doneB = IsTaskComplete(b);
			if (doneA != doneB)
			{
				return doneA ? -1 : 1;
			}
			return a.uiTaskID.CompareTo(b.uiTaskID);
		});
		GameObject powerRow = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_TaskAddPower, m_UIInfo.m_Panel);
		if (powerRow != null)
		{
			ShowPowerRow(powerRow);
			m_TaskRows.Add(powerRow);
		}
		for (int i = 0; i < tasks.Count; ++i)
		{
			GameObject row = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_TaskInfo, m_UIInfo.m_Panel);
			if (row == null)
			{
				break;
			}
			row.transform.localPosition = new Vector3(0f, -(i + 1) * RowHeight, 0f);
			ShowTaskRow(row, tasks[i]);
			m_TaskRows.Add(row);
		}
	}

	private void ShowTaskRow(GameObject row, UnitySystemConf.SystemData.TaskInfo task)
	{
		UI_TaskInfoUI info = row.GetComponent<UI_TaskInfoUI>();
		CData_task_Element data = CData_task.GetInstance().GetValue_ByTaskID(task.uiTaskID);
		bool bDaily = data.m_TaskType == TaskTypeDaily;
		bool bDone = IsTaskComplete(task);

		info.m_Sprite_BgDaily.gameObject.SetActive(bDaily);
		info.m_Label_DailyTitle.gameObject.SetActive(bDaily);
		info.m_Sprite_BgStory.gameObject.SetActive(!bDaily);
		info.m_Label_StoryTitle.gameObject.SetActive(!bDaily);
		info.m_Label_DailyTitle.text = data.m_TaskName;
		info.m_Label_StoryTitle.text = data.m_TaskName;
		info.m_Label_Describe.text = data.m_TaskDepict;
		info.m_Label_value.text = Math.Min(task.uiConditionsNum, data.m_TaskCloseNums) + "/" + data.m_TaskCloseNums;
		info.m_Sprite_BgDailyOK.gameObject.SetActive(bDone);

		string reward = string.Empty;
		if (data.m_TaskRewardGold > 0) reward += " " + data.m_TaskRewardGold;
		if (data.m_TaskRewardDiamod > 0) reward += " " + data.m_TaskRewardDiamod;
		if (data.m_TaskRewardExp > 0) reward += " " + data.m_TaskRewardExp;
		if (data.m_TaskRewardItem > 0) reward += " x" + data.m_TaskRewardItemNum;
		info.m_Label_Reward.text = reward.Trim();
		CData_Item_Element item = CData_Item.GetInstance().GetValue_ByItemID(data.m_TaskRewardItem);
		if (data.m_TaskRewardItem > 0 && !item.GetError())
		{
			if (Mgr.UI.CommAtlas != null && Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(item.m_atlas))
			{
				info.m_Sprite_Icon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[item.m_atlas];
			}
			info.m_Sprite_Icon.spriteName = item.m_Icon;
			info.m_Sprite_Iconquality.spriteName = "iconquality_" + item.m_Quality;
		}

		info.m_ButtonGet.SetActive(bDone);
		info.m_ButtonGo.SetActive(!bDone);
		m_RowTaskID[info.m_ButtonGet] = task.uiTaskID;
		m_RowTaskID[info.m_ButtonGo] = task.uiTaskID;
		UIEventListener.Get(info.m_ButtonGet).onClick = OnBtnGetReward;
		UIEventListener.Get(info.m_ButtonGo).onClick = OnBtnGo;
	}

	/// <summary>
	/// The daily stamina row: its button takes the stamina of the hours the server is in (noon or
	/// evening) while it is not taken yet.
	/// </summary>
	private void ShowPowerRow(GameObject row)
	{
		UI_TaskAddPowerUI info = row.GetComponent<UI_TaskAddPowerUI>();
		int id = IsHasPowerComplete() ? PowerNoonID : (GetAddPower2Flag() ? PowerNightID : 0);
		info.m_ButtonGet.SetActive(id != 0);
		info.m_Label_GetPowerNotInTime.gameObject.SetActive(id == 0);
		info.m_GameObject_FillGet.SetActive(false);
		m_RowTaskID[info.m_ButtonGet] = id;
		UIEventListener.Get(info.m_ButtonGet).onClick = OnBtnGetPower;
	}

	/// <summary>
	/// The task-done text plays (con &gt; 0) or hides.
	/// </summary>
	public void ShowTaskFnshCue(byte con)
	{
		if (m_UIInfo == null)
		{
			return;
		}
		m_UIInfo.m_GameObject_EffTextTaskDone.SetActive(con > 0);
		if (con > 0)
		{
			foreach (UITweener tween in m_UIInfo.m_GameObject_EffTextTaskDone.GetComponentsInChildren<UITweener>())
			{
				tween.ResetToBeginning();
				tween.PlayForward();
			}
		}
	}

	private void ClearRows()
	{
		for (int i = 0; i < m_TaskRows.Count; ++i)
		{
			UnityEngine.Object.Destroy(m_TaskRows[i]);
		}
		m_TaskRows.Clear();
		m_RowTaskID.Clear();
	}

	/// <summary>
	/// The daily boxes: the progress bar counts the tasks done today against the last box's need; a
	/// box lights when it can be opened.
	/// </summary>
	public void RefreshDailyBoxUI()
	{
		if (m_UIInfo == null)
		{
			return;
		}
		int done = SystemGlobal.m_activity.m_ucCompleteTaskCount;
		int max = 0;
		UISprite[] boxes = { m_UIInfo.m_Background_box1, m_UIInfo.m_Background_box2, m_UIInfo.m_Background_box3, m_UIInfo.m_Background_box4 };
		for (int i = 1; i <= DailyBoxCount; ++i)
		{
			CData_DailyTask_Element box = GetDailyBox(i);
			if (box.GetError())
			{
				continue;
			}
			max = Math.Max(max, box.m_Schedule);
			boxes[i - 1].gameObject.SetActive(IsDailyBoxOpen(i));
		}
		m_UIInfo.m_Label_schedule.text = done.ToString();
		m_UIInfo.m_dailytaskschedulebar.value = max > 0 ? Math.Min(1f, (float)done / max) : 0f;
	}

	/// <summary>
	/// The red dots of the task and the achievement tabs.
	/// </summary>
	public void ShowCanGetReward()
	{
		if (m_UIInfo == null)
		{
			return;
		}
		m_UIInfo.m_Sprite_TaskPoint.gameObject.SetActive(IsHasTaskComplete() || IsHasMonthCardComplete() || IsHasPowerComplete() || GetAddPower2Flag() || IsHasDailyBoxComplete());
		AchievementFrame achievement = Mgr.UI.GetFrame(FrameID.ACHIEVEMENT_FRAME) as AchievementFrame;
		m_UIInfo.m_Sprite_AchievementPoint.gameObject.SetActive(achievement != null && achievement.IsHasAchieveComplete());
	}

	public bool IsHasTaskComplete()
	{
		foreach (UnitySystemConf.SystemData.TaskInfo task in UnitySystemConf.SystemData.m_vecTasks.Values)
		{
			if (IsTaskComplete(task))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// A month card is owned and today's reward is not taken (m_ucEveryday bit 0: the small card, 1:
	/// the big card).
	/// </summary>
	public bool IsHasMonthCardComplete()
	{
		uint now = CTools.Instance().GetSeverTime();
		bool small = UnitySystemConf.SystemData.m_uiSMCTime > now && !CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, 0);
		bool big = UnitySystemConf.SystemData.m_uiBMCTime > now && !CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, 1);
		return small || big;
	}

	/// <summary>The noon stamina can be taken now.</summary>
	public bool IsHasPowerComplete()
	{
		return IsPowerOpen(PowerNoonID, PowerNoonStart, PowerNoonEnd);
	}

	/// <summary>The evening stamina can be taken now.</summary>
	public bool GetAddPower2Flag()
	{
		return IsPowerOpen(PowerNightID, PowerNightStart, PowerNightEnd);
	}

	public bool IsHasDailyBoxComplete()
	{
		for (int i = 1; i <= DailyBoxCount; ++i)
		{
			if (IsDailyBoxOpen(i))
			{
				return true;
			}
		}
		return false;
	}

	private bool IsTaskComplete(UnitySystemConf.SystemData.TaskInfo task)
	{
		CData_task_Element data = CData_task.GetInstance().GetValue_ByTaskID(task.uiTaskID);
		return !data.GetError() && task.uiConditionsNum >= data.m_TaskCloseNums;
	}

	private bool IsPowerOpen(int id, int startHour, int endHour)
	{
		if (CTools.Instance().GetFlagStateForByte(SystemGlobal.m_activity.m_ucReceiveFatigueFlag, (ulong)id))
		{
			return false;
		}
		int hour = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime()).Hour;
		return hour >= startHour && hour < endHour;
	}

	/// <summary>
	/// Box nums 1 to 3 are the same every day, the last one depends on the weekday (1 Monday ... 7
	/// Sunday), as TaskDailyAward reads them.
	/// </summary>
	private CData_DailyTask_Element GetDailyBox(int nums)
	{
		int week = (int)DateTime.Now.DayOfWeek;
		if (week == 0) week = 7;
		if (nums < DailyBoxCount) week = 0;
		return CData_DailyTask.GetInstance().GetValue_ByWeekNeedAndNums(week, nums);
	}

	private bool IsDailyBoxOpen(int nums)
	{
		CData_DailyTask_Element box = GetDailyBox(nums);
		return !box.GetError()
			&& box.m_Schedule <= SystemGlobal.m_activity.m_ucCompleteTaskCount
			&& !CTools.Instance().GetFlagStateForByte(SystemGlobal.m_activity.m_ucTaskActivityAwardFlag, (ulong)nums);
	}

	private void OnBtnClose(GameObject go)
	{
		Mgr.UI.DeActive(FrameID.TASK_FRAME);
	}

	private void OnBtnAchievement(GameObject go)
	{
		DeActive();
		UILinkMgr.Instance.ReStartHistory(FrameID.ACHIEVEMENT_FRAME);
		Mgr.UI.Active(FrameID.ACHIEVEMENT_FRAME, null, true, eUIPrioType.Prio_Default);
	}

	private void OnBtnGetPower(GameObject go)
	{
		C2SMsgReceiveFatigue_Req msg = new C2SMsgReceiveFatigue_Req();
		msg.m_ucID = (byte)m_RowTaskID[go];
		AppInvoker.CallServer((short)MessageKind.ID_C2S_RECEIVE_FATIGUE_REQ, msg);
	}

	private void OnBtnDailyBox(GameObject go)
	{
		TaskDailyAward.TaskData data;
		data.aType = TaskDailyAward.AwardType.AT_TASK;
		data.index = 1;
		if (go == m_UIInfo.m_Button_box2) data.index = 2;
		else if (go == m_UIInfo.m_Button_box3) data.index = 3;
		else if (go == m_UIInfo.m_Button_box4) data.index = 4;
		Mgr.UI.Active(FrameID.FRAME_TASKDAILYAWARD, data);
	}

	private void OnBtnGetReward(GameObject go)
	{
		int taskID;
		if (!m_RowTaskID.TryGetValue(go, out taskID))
		{
			return;
		}
		Mgr.RPC.Remote.completeTask(taskID);
		m_bGetRewardCD = true;
	}

	/// <summary>
	/// Goes to the world map to do the task; the screen stays until the map is there (Enter_WorldMap
	/// opens the ectype screen only from an open task screen).
	/// </summary>
	private void OnBtnGo(GameObject go)
	{
		Mgr.Prop.WorldMap.BeEnterMap = MapSource.task;
		Mgr.RPC.Remote.worldMap(Mgr.Prop.WorldMap.MapID);
	}
}
