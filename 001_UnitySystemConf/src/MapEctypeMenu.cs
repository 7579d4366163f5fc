/*
 * A collapsible shortcut menu panel. InitView wires the buttons, resets the tweens and sets a
 * screen-adapted position; ActiveComplete then refreshes the per-button red dots, the daily task
 * effect and the reward marker. If the main list is open at that point, ActiveComplete hands its
 * own depth to SetShortcutsParent. Each shortcut button closes ECTYPEPASS_FRAME, restarts link
 * history from it and opens its own target. The per-button dots feed RefreshRed, which lights the
 * aggregate dot on the main list button only while the list is collapsed. The task effect is
 * loaded asynchronously and destroyed in DeActive.
 */
using System;
using UnityEngine;
using Game;

class MapEctypeMenu : UIBasePanel
{
    /// <summary>
    /// Resource name passed to ResourceManager when a daily task exists; the loaded object becomes
    /// m_TaskEffect.
    /// </summary>
    public static string m_HaveDayTaskEffectName = "common_ui_task_havedaliytask";

    public UI_EctypeMenuUI m_UIInfo ;

    /// <summary>
    /// True while the main list is expanded. mainlistButton toggles it and SetShortcutsParent
    /// forces it false. While it is true, RefreshRed keeps the aggregate dot off.
    /// </summary>
    public bool            m_mainlistOpend;
    /// <summary>
    /// Effect instance parented under the task button, or null when none exists; CreateTaskEffect
    /// checks it so only one exists at a time.
    /// </summary>
    GameObject             m_TaskEffect;

	//是否执行过BUG屏幕自适应，fix M版本为设计适配，而N版本中
	//处理了两个面板问题，一个是加入了2FPSSelect面板一个是加入了sweep面板
	//一方面可以多传一个参数，但是其他地方也要更改不推荐，一方面可以在
	//每种FramePanel里面都调一次也不推荐用户使用fix方便，也不推荐，所以
	//折中处理，在NPanel里面用Bool判断，如果后面有新版加入2FPSSelect和
	//sweepings面板类似的也不受影响
	private bool bInitScreenAdapt = false;
	//原始位置Vec3信息
	private Vector3 m_PosVec3;

    public MapEctypeMenu(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) 
    : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }


    public override void DeActive()
    {
        base.DeActive();

        // Clearing the reference lets a later activation create a fresh effect.
        DestroyTaskEffect();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        RefreshRedLead();
        RefreshRedHeroList();
        RefreshTaskEffect();
        ShowCanGetReward();

        if (m_mainlistOpend)
        {
            // SetShortcutsParent raises the depths and collapses the open list, so the panel
            // always becomes active with the list closed.
            SetShortcutsParent(FrameObj.GetComponent<UIPanel>().depth);

        }
    }

    protected override void InitView()
    {
        base.InitView();

        m_UIInfo = FrameObj.GetComponent<UI_EctypeMenuUI>();

        UIEventListener.Get(m_UIInfo.m_Lead).onClick = LeadButton;
        UIEventListener.Get(m_UIInfo.m_HeroList).onClick = HeroListButton;
        UIEventListener.Get(m_UIInfo.m_bag).onClick = BagButton;
        UIEventListener.Get(m_UIInfo.m_Task).onClick = TaskButton;
        UIEventListener.Get(m_UIInfo.m_Button_mainlistOpend).onClick = mainlistButton;
        UIEventListener.Get(m_UIInfo.m_Sprite_bgblack.gameObject).onClick = mainlistButton;
        // Runs after m_UIInfo is assigned; SetScreenAdapt returns early while it is null.
        SetScreenAdapt();

        // With resetOnPlay each tween starts from its initial values whenever it is played.
        UIPlayTween[] arr = m_UIInfo.m_Button_mainlistOpend.GetComponents<UIPlayTween>();
        for (int i = 0; i < arr.Length; i++)
        {
            arr[i].resetOnPlay = true;
        }
    }

	public override void SetScreenAdapt()
	{
		base.SetScreenAdapt();
		if(m_UIInfo == null)
			return;
		
		ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
		// When the camera FOV adaptation is used without full screen, the position is left as it
		// is.
		if(!screenAdapt.m_bUseFullScreen&&screenAdapt.m_bUseCameraFov)
			 return;
		// The first call stores the prefab position as the base, and later calls offset from that
		// base, so offsets never accumulate. For example, base (0, 100, 0) with DeltaX 20 and
		// DeltaY 30 gives (20, 70, 0) on every call.
		if(!bInitScreenAdapt)
		{
			bInitScreenAdapt = true;
			m_PosVec3 = m_UIInfo.m_uipos.transform.localPosition;
		}
		else
		{
			m_TaskEffect.FilterNode();
		}
		float adaptx = m_PosVec3.x + screenAdapt.m_fAdaptDeltaX;
		float adapty = m_PosVec3.y - screenAdapt.m_fAdaptDeltaY;
		float adaptz = m_PosVec3.z;
		
		m_UIInfo.m_uipos.transform.localPosition = new Vector3( adaptx,  adapty,  adaptz);
	}

    public void LeadButton(GameObject go)
    {
        // The same close, restart-history, open order is used by every shortcut button.
        Mgr.UI.DeActive(FrameID.ECTYPEPASS_FRAME);
        UILinkMgr.Instance.ReStartHistory(FrameID.ECTYPEPASS_FRAME);

        Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, eRoleFrameSubType.Type_Suit);
    }

    public void HeroListButton(GameObject go)
    {
        Mgr.UI.DeActive(FrameID.ECTYPEPASS_FRAME);
        UILinkMgr.Instance.ReStartHistory(FrameID.ECTYPEPASS_FRAME);

        Mgr.UI.Active(FrameID.FRAME_HEROLIST);
    }

    public void BagButton(GameObject go)
    {
        Mgr.UI.DeActive(FrameID.ECTYPEPASS_FRAME);
        UILinkMgr.Instance.ReStartHistory(FrameID.ECTYPEPASS_FRAME);

        StaticMethod.OpenBag();
    }

    public void TaskButton(GameObject go)
    {
        // On map 1 below index 8 a message tip is shown instead of opening the task frame. For
        // example, index 7 shows the tip and index 8 opens the frame.
        if (UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == 1 && UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex < 8 )
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success,10084);
            return;
        }

        Mgr.UI.DeActive(FrameID.ECTYPEPASS_FRAME);
        UILinkMgr.Instance.ReStartHistory(FrameID.ECTYPEPASS_FRAME);

        Mgr.UI.Active(FrameID.TASK_FRAME);
    }

    public void mainlistButton(GameObject go) //打开或者关闭主列表菜单的按钮
    {
        UIPlayTween[] arr = m_UIInfo.m_Button_mainlistOpend.GetComponents<UIPlayTween>();
        for (int i = 0; i < arr.Length; i++)
        {
            arr[i].Play(true);
        }
        // The open state lives only in this flag, so RefreshRed and the collider below must run
        // after the flip.
        m_mainlistOpend = !m_mainlistOpend; //交互一下
        RefreshRed();

		if(null != m_UIInfo.m_Sprite_bgblack)
		{
			// The background catches clicks only while the list is open, and a click on it calls
			// mainlistButton again to close the list.
			m_UIInfo.m_Sprite_bgblack.collider.enabled = m_mainlistOpend;
		}
    }

    public void ShowCanGetReward()
    {       
        bool taskFlag = false;
        bool achievementFlag = false;

        var taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if (taskFrame != null)
        {
            // True off map 1, or on map 1 from index 10. For example, map 1 at index 9 gives
            // false, which hides the task marker even when tasks are complete.
            bool IsTaskOk = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID != 1 || (UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex >= 10) ? true : false;
            taskFlag = IsTaskOk && (taskFrame.IsHasTaskComplete() || taskFrame.IsHasMonthCardComplete() || taskFrame.IsHasPowerComplete() || taskFrame.GetAddPower2Flag() || taskFrame.IsHasDailyBoxComplete());
        }

        var achievementFrame = Mgr.UI.GetFrame(FrameID.ACHIEVEMENT_FRAME) as AchievementFrame;
        if (achievementFrame != null)
        {
            // Achievement IDs are index plus one, so IDs 1 through Length are set before
            // completion is checked.
            for (int i = 0; i < UnitySystemConf.SystemData.achievesInfo.Length; ++i)
            {
                int achievesID = i + 1;
                AchievementFrame.ClientSetAchieveData(achievesID);
            }

            achievementFlag = achievementFrame.IsHasAchieveComplete();
        }

        if (m_UIInfo) 
        {
            bool show = taskFlag || achievementFlag;
            if (m_UIInfo.m_Sprite_TaskPoint.gameObject.activeSelf != show) //hot spot
            {
                m_UIInfo.m_Sprite_TaskPoint.gameObject.SetActive(show);  //注缩放对象的SetActive，pos会被重新赋值原始数据，应该为组件改变bUse
            }
            RefreshRed();
        }
    }

    public void RefreshRed()//只要SetActive子对象，就重新被赋值了Pos
    {
        // The lead and hero list dots are read from the sprite's enabled flag, and the task dot
        // from its GameObject's activeSelf.
        bool redLead = m_UIInfo.m_Sprite_LeadPoint.enabled;
        bool redHeroList = m_UIInfo.m_Sprite_HeroListPoint.enabled;
        bool redTask = m_UIInfo.m_Sprite_TaskPoint.gameObject.activeSelf;
        
        // For example, with the list closed and only the task dot on, the aggregate dot lights;
        // with the list open it is always off.
        bool redFinal = (false == m_mainlistOpend && (redLead || redHeroList || redTask)) ? true : false;
        if (m_UIInfo.m_Sprite_mainlistRed.enabled != redFinal)
        {
            m_UIInfo.m_Sprite_mainlistRed.enabled = redFinal;
        }
    }

    public void RefreshRedLead()
    {
        bool redLead = StaticMethod.BeRedMainHero();

        // RefreshRed runs only when this dot actually changes.
        if (m_UIInfo.m_Sprite_LeadPoint.enabled != redLead) // hot spot
        {
            m_UIInfo.m_Sprite_LeadPoint.enabled = redLead;
            RefreshRed(); //小红点的显示方式变了,大的就不能显示了
        }
    }
    public void RefreshRedHeroList()
    {
        bool redHeroList = StaticMethod.BeRedHeroList();
        if (m_UIInfo.m_Sprite_HeroListPoint.enabled != redHeroList) // hot spot
        {
            m_UIInfo.m_Sprite_HeroListPoint.enabled = redHeroList;
            RefreshRed();
        }
    }

    public void RefreshTaskEffect()
    {
        bool taskFlag = StaticMethod.IsHasDayTask();
        if (taskFlag)
        {
            // The load is asynchronous, and CreateTaskEffect receives the loaded object when it
            // arrives.
            ResourceManager.Instance.AddTaskLoad(m_HaveDayTaskEffectName, CreateTaskEffect);
        }
    }


    void CreateTaskEffect(UnityEngine.Object obj)
    {
        // Nothing is created if the load failed, the task button is hidden or an effect already
        // exists.
        if (!obj || !m_UIInfo.m_Task.activeSelf || m_TaskEffect) //打开了任务窗口，或者特效已经显示出一次（可能因为切换窗口缓存丢失），再也不显示主界面的任务特效了
        {
            return;
        }

        m_TaskEffect = UnityEngine.Object.Instantiate(obj) as GameObject;
        m_TaskEffect.transform.parent = m_UIInfo.m_Task.transform;
        // Placed at the task button's origin.
        m_TaskEffect.transform.localPosition = Vector3.zero;

        ChangeRenderQueue.SetGoBeforeTarget(m_TaskEffect, m_UIInfo.m_Background_Task);
    }

    void DestroyTaskEffect()
    {
        if (m_TaskEffect)
        {
            GameObject.Destroy(m_TaskEffect);
            m_TaskEffect = null;
        }
    }

    public void SetShortcutsParent(int targetDepth)  //Mainlist MustShow提升深度的规则
    {
        // For example, targetDepth 5 gives this panel 15 and the inner panel 25, so the inner
        // panel stays in front.
        frameObj.GetComponent<UIPanel>().depth = targetDepth + 10;
        m_UIInfo.m_Panel.GetComponent<UIPanel>().depth = targetDepth + 20;

        // An open list is collapsed: the background alpha is set, the tweens play in reverse and
        // the flag is cleared.
        if (m_mainlistOpend) //除了面积为null的情况，一张图片不能又显示又不显示
        {

			if(null != m_UIInfo.m_Sprite_bgblack)
			{
				m_UIInfo.m_Sprite_bgblack.alpha = m_mainlistOpend ? 1 : 0;
			}

            UIPlayTween[] arr = m_UIInfo.m_Button_mainlistOpend.GetComponents<UIPlayTween>();
            for (int i = 0; i < arr.Length; i++)
            {
                arr[i].Play(false);
            }
            m_mainlistOpend = false;
        }
       
        RefreshRed();

		// The flag is false by now, so the background collider ends up disabled.
		if(null != m_UIInfo.m_Sprite_bgblack)
		{
			m_UIInfo.m_Sprite_bgblack.collider.enabled = m_mainlistOpend;
		}
    }
}
