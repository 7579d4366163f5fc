/*
 * Shows the player's hunter level, experience bar and up to three hunter tasks, and routes the
 * panel's buttons to refresh, fight, shop and info handlers. Activation stores where the player
 * came from. ActiveComplete then binds the buttons and asks the server for hunter info. HunterHome
 * is the public redraw entry: it reads UnitySystemConf.SystemData and either rebuilds the task
 * cards or, after a won battle, plays the task-complete animation before refreshing. Task cards
 * spawn star clones, 5-star effects and reward icons. These are tracked in lists that Clear
 * destroys on deactivation and before every rebuild.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Game;
using UnityEngine;
using Object = UnityEngine.Object;
using UnitySystemConf;
using MisaVia;
using System.Linq;

internal class UI_HunterHome : UIBasePanel
{
    /// <summary>
    /// Holds one List&lt;GameObject&gt; per SetInfo call, which is the reward icons returned by
    /// BaseGenerate.LoadGoods. Clear casts each entry back to a list and destroys its objects.
    /// </summary>
    private ArrayList itemItemList = new ArrayList();
    /// <summary>
    /// Looks up the UI_HunterHomeUI component on FrameObj each time it is read, and yields null
    /// while FrameObj is null. SetScreenAdapt returns early in that case.
    /// </summary>
    private UI_HunterHomeUI hunterInfo
    {
        get
        {
            if (null == FrameObj)
            {
                return null;
            }
            return FrameObj.GetComponent<UI_HunterHomeUI>();
        }
    }

	/// <summary>
	/// When true, SetHunterHomeInfo opens the level-up popup. DeActive and CloseLvlInfoPanel set it
	/// back to false.
	/// </summary>
	public bool IsLvlUp = false;
    /// <summary>
    /// Extra star sprites cloned by SetInfo beyond the one star already in the card prefab.
    /// </summary>
    List<GameObject> starSpriteList = new List<GameObject>();
    /// <summary>
    /// Background of the most recent 5-star card SetInfo handled. EffectCallBack parents the effect
    /// under whatever this holds when the load finishes.
    /// </summary>
    private GameObject EffectParentObj = null;
    /// <summary>
    /// While non-null, SetInfo requests no further effect load. Clear resets it so the next rebuild
    /// can load the effect again.
    /// </summary>
    private GameObject starEffect = null;
	List<GameObject> starEffectList = new List<GameObject>();

	List<GameObject> LvlRewardGoodsList = new List<GameObject>();

	/// <summary>
	/// TaskComplete searches copyData for this id. Fight sets it from the pressed button, and
	/// OnRefreshTask resets it to 0.
	/// </summary>
	public int completeTaskId = 0;							// 结算界面 - 完成任务id
	private UILabel  taskComplited;
	/// <summary>
	/// In HunterHome this chooses between replaying the completion animation and the normal card
	/// redraw.
	/// </summary>
	public bool isWin = false;

    /// <summary>
    /// Set from the Active argument. Only Battle combined with isWin triggers the completion path.
    /// </summary>
    private BackView backView = BackView.Normal;
    enum BackView 
	{
		Normal = 1,
		Battle,
	}

	/// <summary>
	/// Snapshot of the task list last drawn by UpdateNewHunterInfo, so TaskComplete can map
	/// completeTaskId to a card slot.
	/// </summary>
	List<UnitySystemConf.SystemData.HunterEctypeInfo> copyData = new List<UnitySystemConf.SystemData.HunterEctypeInfo>();
	
	public UI_HunterHome(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
	{
        bHistory = true;
		bFullScreenUI = true;
	}

    public override void Active(object arg)
    {
        // The cast unboxes arg, so callers must pass a BackView or its underlying int; a null arg
        // throws here before base.Active runs.
        this.backView = (BackView)arg;
        base.Active(arg);
    }

	protected override void ActiveComplete ()
	{
		base.ActiveComplete ();
        // Buttons are bound before the server request goes out.
        SetHunterInfo();
        SendReqInfo();
	}
	
	public override void DeActive()
	{
		// Only IsLvlUp is reset here; isWin, completeTaskId and backView keep their values for the
		// next activation.
		base.DeActive();
		IsLvlUp = false;
		this.Clear();
	}
	
	//初始化
    protected override void InitView()
    {
        base.InitView();
		SetScreenAdapt();

        // The double-reward label is shown only when today's weekday appears in m_Week and the
        // multiplier is not 1. Example: m_Week {6,7}, today 6, m_Multiple 2 shows it; the same
        // week with m_Multiple 1 hides it. If row 3 reports an error, the label's visibility is
        // left untouched.
        int todayWeekDay = GameUtility.GetInstance().GetWeekDayToday();
        CData_ActiveDouble_Element activeDouble = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(3);
        if (!activeDouble.GetError())
        {
            hunterInfo.m_Label_DoubleMarkDec.text = activeDouble.m_ActiveDes;

            bool isOpen = false;
            if(!activeDouble.GetError())
            {
                for(int i=0; i< activeDouble.m_Week.Length; ++i)
                {
                    isOpen |= (activeDouble.m_Week[i] == todayWeekDay && activeDouble.m_Multiple != 1);
                }
            }

            hunterInfo.m_Label_DoubleMarkDec.gameObject.SetActive(isOpen);
        }
    }
	
	/// <summary>
	/// The title's original position is cached on the first adaptation, so each later call adds
	/// m_fAdaptDeltaY to that original and the offset never accumulates.
	/// </summary>
	bool bInitScreenAdapt = false;
	Vector3 m_TopTitleVec3;
	public override void SetScreenAdapt()
	{
		if(hunterInfo == null)
		{
			return ;
		}
		
        ScreenAdapt sa = GUIRoot.Instance.GetScreenAdapt();
		// When the screen uses camera FOV rather than full screen, the title keeps its prefab
		// position.
		if(!sa.m_bUseFullScreen && sa.m_bUseCameraFov)
		{

			return ;
		}
		
		
		if(!bInitScreenAdapt)
		{
			bInitScreenAdapt = true;
			m_TopTitleVec3 = hunterInfo.m_TopTitle.transform.localPosition;
		}
		
		float x = m_TopTitleVec3.x;
		// Example: an original y of 300 with a delta of 40 gives 340 on every call.
		float y = m_TopTitleVec3.y+sa.m_fAdaptDeltaY;
		float z = m_TopTitleVec3.z;
		hunterInfo.m_TopTitle.transform.localPosition = new Vector3(x,y,z);
	}

	/// <summary>
	/// Hides both popups, zeroes both bars and binds the handlers. Each onClick is assigned with =,
	/// so activating again replaces the handlers instead of adding more.
	/// </summary>
	private void SetHunterInfo()
    {
		hunterInfo.m_GameObject_HunterDec.SetActive(false);                                     // 赞助商信息
		hunterInfo.m_GameObject_HunterLevelup.SetActive(false);								    // 赞助商升级

		hunterInfo.m_HunterEXP.value = 0;
		hunterInfo.m_HunterTitleEXP.value = 0;
		// 按钮事件
		UIEventListener.Get(hunterInfo.m_CloseButton).onClick = ReturnBeforePanel;             // 返回上一界面
        UIEventListener.Get(hunterInfo.m_Button_HunterShop).onClick = OpenHunterShop;           // 赞助商商店
		UIEventListener.Get(hunterInfo.m_Button_Refresh).onClick = RefreshTask;					// 刷新任务
		UIEventListener.Get(hunterInfo.m_Button_HunterTitlePic).onClick = OpenInfoPanel;        // 赞助商头像
		UIEventListener.Get(hunterInfo.m_Button_CloseDec).onClick = CloseInfoPanel;             // 关闭赞助商说明
		UIEventListener.Get(hunterInfo.m_Button_HLConfirm).onClick = CloseLvlInfoPanel;			// 关闭赞助商升级面板
		// 任务
		hunterInfo.m_Label_HunterTaskTimeNum.text = "";											// 任务次数
		// All three accept buttons share Fight. SetInfo writes each task's ectype id into its
		// button's name, and Fight parses that name back.
		UIEventListener.Get(hunterInfo.m_Button_AcceptTask0).onClick = Fight;					// 挑战
		UIEventListener.Get(hunterInfo.m_Button_AcceptTask1).onClick = Fight;
		UIEventListener.Get(hunterInfo.m_Button_AcceptTask2).onClick = Fight;
		// 升级商店界面
		UIEventListener.Get(hunterInfo.m_Button_GotoReward).onClick = ToRewardShop;				// 前往商店
		UIEventListener.Get(hunterInfo.m_Button_BuyConfirm).onClick = OnSureRefresh;            // 购买刷新确认
		UIEventListener.Get(hunterInfo.m_Button_BuyClose).onClick = OnCloseRefresh;             // 购买刷新取消
		// 赞助商帮助按钮
		UIEventListener.Get(hunterInfo.m_Button_HunterHelp).onClick = OnClickHunterHelp;
		// 商店金币
        CResourceBar bar = Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR);
		bar.ShowSpecialCoin(CResourceBar.CoinType.CT_HunterShop);

        hunterInfo.m_Sprite_HShopRedPoint.gameObject.SetActive(UIShop.RedPointShow(UIShop.ShopSource.HunterShop));
	}
	/// <summary>
	/// Fills card slot index (0 to 2) from the ectype config, then adds star clones and reward
	/// icons. If the config lookup fails, it logs and returns. Any other index leaves statLabelObj
	/// null and returns at the null check, so nothing is drawn.
	/// </summary>
	private void SetInfo(UnitySystemConf.SystemData.HunterEctypeInfo hInfo , int index)
	{
		GameObject starObj = null;
		GameObject statLabelObj = null;
		GameObject rewardObj = null;
		CData_EctypeCfg_Element ectypeCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID((int)hInfo.uiEctypeId);
		if (!ectypeCfg.GetError())
		{
			switch (index)
			{
				case 0 :
		            starObj = hunterInfo.m_Sprite_TaskStar0_0.gameObject;				// 星级
				    statLabelObj = hunterInfo.m_GameObject_TaskStar0_0.gameObject;
					rewardObj = hunterInfo.m_RewardPos0.gameObject;						// 奖励
                    hunterInfo.m_Button_AcceptTask0.name = hInfo.uiEctypeId.ToString();	// 任务Id
					hunterInfo.m_Label_HunterTaskNam0.text = ectypeCfg.m_EctypName;
					hunterInfo.m_Label_HunterTaskDec0.text = ectypeCfg.m_EctypeGroupDescript;
				break;
				case 1 :
					starObj = hunterInfo.m_Sprite_TaskStar1_0.gameObject;
				    statLabelObj = hunterInfo.m_GameObject_TaskStar1_0.gameObject;
					rewardObj = hunterInfo.m_RewardPos1.gameObject;
                    hunterInfo.m_Button_AcceptTask1.name = hInfo.uiEctypeId.ToString();
					hunterInfo.m_Label_HunterTaskNam1.text = ectypeCfg.m_EctypName;
					hunterInfo.m_Label_HunterTaskDec1.text = ectypeCfg.m_EctypeGroupDescript;
				break;
				case 2 :
					starObj = hunterInfo.m_Sprite_TaskStar2_0.gameObject;
				    statLabelObj = hunterInfo.m_GameObject_TaskStar2_0.gameObject;
					rewardObj = hunterInfo.m_RewardPos2.gameObject;
                    hunterInfo.m_Button_AcceptTask2.name = hInfo.uiEctypeId.ToString();
					hunterInfo.m_Label_HunterTaskNam2.text = ectypeCfg.m_EctypName;
					hunterInfo.m_Label_HunterTaskDec2.text = ectypeCfg.m_EctypeGroupDescript;
				break;
			}
		}
		else
		{
			ILog.Warn("WarnException SetInfo"+hInfo.uiEctypeId);
			return;
		}
		if (statLabelObj == null)
		{
			return;
		}
		// The star label is reused across refreshes, so its x is reset to 0 before this task's
		// star count offsets it.
		statLabelObj.transform.localPosition = new Vector3(0,statLabelObj.transform.localPosition.y,statLabelObj.transform.localPosition.z);
		CData_EctypeHunterReward_Element hunterReward = CData_EctypeHunterReward.GetInstance().GetValue_ByID((int)hInfo.uiRewardIndex);
		if (!hunterReward.GetError())
		{
			// The card prefab already holds one star, so m_Star - 1 clones are placed 40 units
			// apart. Example: m_Star 3 puts clones at x+40 and x+80, and the label moves to
			// (3-1)*-20 = -40 to stay centred.
			if (hunterReward.m_Star > 1)
			{
				if(hunterReward.m_Star == 5)
				{
					if (index == 0)
					{
						EffectParentObj = hunterInfo.m_Sprite_HBg0.gameObject;
					}
					else if(index == 1)
					{
						EffectParentObj = hunterInfo.m_Sprite_HBg1.gameObject;
					}
					else if(index == 2)
					{
						EffectParentObj = hunterInfo.m_Sprite_HBg2.gameObject;
					}

					// The effect load is requested only while no effect instance exists. The load
					// is asynchronous, and EffectCallBack handles the result.
					if(starEffect == null)
					{
						Game.ResourceManager.Instance.AddTaskLoad("common_ui_hunter5star", EffectCallBack);
					}
				}

				for (int i = 0; i < hunterReward.m_Star - 1; i++)
				{
					
					if (starObj != null)
					{
						GameObject star = Object.Instantiate(starObj) as GameObject;
						star.transform.parent = starObj.transform.parent;
						star.transform.localPosition = new Vector3(starObj.transform.localPosition.x + (i + 1) * 40, starObj.transform.localPosition.y, starObj.transform.localPosition.z);
						star.transform.localScale = Vector3.one * 0.5f;
						starSpriteList.Add(star);
					}	
				}
				statLabelObj.transform.localPosition = new Vector3((hunterReward.m_Star - 1) * (-20), statLabelObj.transform.localPosition.y, statLabelObj.transform.localPosition.z);
			}
			
			// A pooled item icon serves as the template for LoadGoods and is destroyed once the
			// icons are built.
			GameObject itemTemplate = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
            List<GameObject> item = BaseGenerate.LoadGoods(hunterReward.m_ShowReward, null, 100f, rewardObj.transform, itemTemplate, DescTipType.Item);
			Object.Destroy(itemTemplate);
			// Tracked so that Clear can destroy these icons on the next rebuild or on
			// deactivation.
			itemItemList.Add(item);
		}
	}
	
	/// <summary>
	/// Runs when the completion scale tween finishes. It clears the win state so later HunterHome
	/// calls take the normal path, then plays the refresh animation.
	/// </summary>
	private void OnRefreshTask()
	{
        this.isWin = false;
		this.completeTaskId = 0;
        this.backView = BackView.Normal;
		MonoMethodUtil.Instance.StartCoroutine(HunterNewInfo());
	}

    /// <summary>
    /// Hides the buy-refresh popup and restarts the position and alpha tweens from their beginning.
    /// After 0.5 seconds it hides the completion label and rebuilds the cards from the current
    /// server list.
    /// </summary>
    IEnumerator HunterNewInfo()
    {
        hunterInfo.m_UI_BuyTaskRefresh.SetActive(false);
        TweenPosition[] ts = hunterInfo.m_Sprite_ShopReFresh.GetComponents<TweenPosition>();
        TweenAlpha t = hunterInfo.m_Sprite_ShopReFresh.GetComponent<TweenAlpha>();
        TweenAlpha taskAlpha = hunterInfo.m_GameObject_HunterTask.GetComponent<TweenAlpha>();

        hunterInfo.m_Sprite_box1.gameObject.SetActive(true);
        if (ts.Length > 0)
        {
            for (int i = 0; i < ts.Length; i++)
            {
                ts[i].enabled = true;
                ts[i].ResetToBeginning();
                ts[i].PlayForward();
            }
        }

        if (t)
        {
            t.enabled = true;
            t.ResetToBeginning();
            t.PlayForward();
        }

        if (taskAlpha)
        {
            taskAlpha.enabled = true;
            taskAlpha.ResetToBeginning();
            taskAlpha.PlayForward();
        }

        yield return new WaitForSeconds(0.5f);

        if (taskComplited)
        {
            taskComplited.gameObject.SetActive(false);
        }
        UpdateNewHunterInfo();
    }

	/// <summary>
	/// A null resource is ignored. The instance stays inactive while it is reparented under
	/// EffectParentObj, is drawn behind that card's background sprite, and is recorded in
	/// starEffectList for Clear.
	/// </summary>
	private void EffectCallBack(Object effectRes)
	{
		if(effectRes == null)
		{
			return;
		}
		starEffect = GameObject.Instantiate(effectRes,Vector3.zero,Quaternion.identity) as GameObject;
		starEffect.transform.parent = hunterInfo.m_uipos.transform;
		starEffect.SetActive(false);
		starEffect.transform.parent = EffectParentObj.transform;
		starEffect.transform.localPosition = Vector3.zero;
		starEffect.transform.localScale = new Vector3(1,1,1);
		ChangeRenderQueue.SetGoBehindTarget(starEffect,EffectParentObj.GetComponent<UISprite>());
		starEffect.SetActive(true);
		starEffectList.Add(starEffect);
	}
		
	private void SetHunterHomeInfo()
    {
		// nowEXP is the current level row's m_Exp threshold, and nextEXP is read from the row
		// chosen below. The exp bar and the two number labels are derived from these two values.
		int nowLvl = UnitySystemConf.SystemData.m_HunterLv;
		int nowEXP = 0;
		int nextEXP = 0;

		CData_EctypeHunterExp_Element hunterExp = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(nowLvl);

		if (!hunterExp.GetError())
		{
			nowEXP = (int)hunterExp.m_Exp;
			hunterInfo.m_Label_HunterTitle.text = hunterExp.m_Name;
			
			// Remaining attempts are m_Number minus m_HunterRefreshTime. Example: 5 - 5 = 0 turns
			// the text red, and Fight refuses to start a task at the same equality.
			hunterInfo.m_Label_HunterTaskTimeNum.text = (hunterExp.m_Number - UnitySystemConf.SystemData.m_HunterRefreshTime).ToString();

			if(hunterExp.m_Number - UnitySystemConf.SystemData.m_HunterRefreshTime == 0)
			{
				hunterInfo.m_Label_HunterTaskTimeNum.color = Color.red;
			}
			else
			{
				hunterInfo.m_Label_HunterTaskTimeNum.color = Color.white;
			}
			// 赞助商图标
			UIDyAtlas.Instance.SetAtlas(hunterInfo.m_Background_HunterTitlePic, Enum_PrefabName.UI_Atlas_Act, null);
			hunterInfo.m_Background_HunterTitlePic.spriteName = hunterExp.m_HunterBadgeName;

			// The level only advances for the "next" lookup once exp has reached the current row's
			// m_Exp. Otherwise the same row is read twice, nextEXP equals nowEXP, and the bar is
			// drawn full.
			if (UnitySystemConf.SystemData.m_HunterExp >= hunterExp.m_Exp)
			{
				nowLvl += 1;
			}

			hunterExp = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(nowLvl);

			if (!hunterExp.GetError())
			{
				nextEXP = (int)hunterExp.m_Exp;
				// Progress is measured from the current level's threshold to the next one.
				// Example: threshold 100, next 300, exp 160 gives 60/200 = 0.3. If both thresholds
				// are equal, the bar is drawn full.
				hunterInfo.m_HunterTitleEXP.value = nextEXP > nowEXP ? (float)(UnitySystemConf.SystemData.m_HunterExp - nowEXP)/(float)(nextEXP - nowEXP) : 1f;
				// The two labels show the experience gained within this level and the span up to
				// the next threshold, matching the bar's numerator and denominator.
				hunterInfo.m_Label_HunterExpNum1.text = ((object)(UnitySystemConf.SystemData.m_HunterExp - nowEXP)).ToString();
				hunterInfo.m_Label_HunterExpNum2.text = ((object)(nextEXP - nowEXP)).ToString();
			}
			// IsMaxLvl compares the level to the table's row count, so at the last level the bar
			// is forced full whatever the rows give.
			if (IsMaxLvl(UnitySystemConf.SystemData.m_HunterLv))
			{
				hunterInfo.m_HunterTitleEXP.value = 1f;
			}
			
		}
		// Money and level labels are written only for a level above 0; otherwise they keep their
		// previous text.
		if (UnitySystemConf.SystemData.m_HunterLv > 0)
		{
			hunterInfo.m_Label_HunterExpNum.text = ((object)UnitySystemConf.SystemData.m_HunterMoney).ToString();
			hunterInfo.m_Label_HunterLevelNum.text = ((object)UnitySystemConf.SystemData.m_HunterLv).ToString();
		}
		if (IsLvlUp)
		{
			HunterLvlPanel ();
		}
	}

	// 刷新界面
	public void HunterHome(bool isRefresh = false)
	{
		// The header is redrawn on every path. With isWin and backView Battle, the cards come from
		// copyData and the completion animation plays. With isWin and backView Normal, the cards
		// are left as they are.
		SetHunterHomeInfo();

        if (isWin)
		{
            if (backView == BackView.Battle)
            {
                // Drawing from copyData instead of the live server list keeps the slots identical
                // to the list TaskComplete searches.
                for (int i = 0; i < copyData.Count; i++)
                {
                    SetInfo(copyData[i], i);
                }
                MonoMethodUtil.Instance.StartCoroutine(TaskComplete());
            }
		}
		else
		{
			// A refresh plays the slide and fade animation before rebuilding; otherwise the cards
			// are rebuilt at once.
			if (isRefresh)
			{
                MonoMethodUtil.Instance.StartCoroutine(HunterNewInfo());
			}
			else
			{
                UpdateNewHunterInfo();
			}
		}
    }

	#region 刷新任务
    /// <summary>
    /// Destroys the previous clones first, then snapshots and draws each server task. An entry
    /// beyond the third gets an index SetInfo cannot place, so it is recorded in copyData but not
    /// drawn.
    /// </summary>
    private void UpdateNewHunterInfo()
	{
		this.Clear();
        this.copyData.Clear();
        hunterInfo.m_Sprite_box1.gameObject.SetActive(false);
		for (int i = 0; i < UnitySystemConf.SystemData.m_HunterEctypeInfo.Count; i++)
		{
			this.copyData.Add(UnitySystemConf.SystemData.m_HunterEctypeInfo[i]);
			SetInfo(UnitySystemConf.SystemData.m_HunterEctypeInfo[i], i);
		}
	}

    /// <summary>
    /// Waits 0.5 seconds, then finds the slot whose task id equals completeTaskId. Slots 0 and 1
    /// use their own labels, and any later slot uses label 2. The scale tween plays, and
    /// OnRefreshTask is registered on its onFinished. If no slot matches, nothing plays and no
    /// refresh follows.
    /// </summary>
    IEnumerator TaskComplete()
	{
		yield return new WaitForSeconds(0.5f);
		for (int i = 0; i < copyData.Count; i++)
		{
			if (copyData[i].uiEctypeId == this.completeTaskId)
			{
				if (i == 0)
				{
					this.taskComplited = hunterInfo.m_Label_TaskComplited0;
				}
				else if (i == 1)
				{
					this.taskComplited = hunterInfo.m_Label_TaskComplited1;
				}
				else
				{
					this.taskComplited = hunterInfo.m_Label_TaskComplited2;
				}
                TweenScale ts = taskComplited.GetComponent<TweenScale>();
				ts.ResetToBeginning();
				ts.PlayForward();
				taskComplited.gameObject.SetActive(true);
				EventDelegate.Add(ts.onFinished, new EventDelegate.Callback(this.OnRefreshTask));
			}
		}
	}
	#endregion
	
	/// <summary>
	/// Assumes levels run from 1 up to the row count with no gaps.
	/// </summary>
	private bool IsMaxLvl(int lvl)
	{
		return lvl == CData_EctypeHunterExp.GetInstance().GetAll().Count;
	}

	// 赞助商信息
	private void HuntInfoPanel()
	{ 
		// Task chances are stored in hundredths of a percent; for example, 2550 / 100f displays as
		// 25.5%.
		hunterInfo.m_GameObject_HunterDec.SetActive (true);
		hunterInfo.m_Label_PlayerName.text = UnitySystemConf.SystemData.m_strName;

		int nowLvl = UnitySystemConf.SystemData.m_HunterLv;

		if (nowLvl > 0)
		{
			hunterInfo.m_Label_HunterExpNumD.text = ((object)UnitySystemConf.SystemData.m_HunterMoney).ToString();
			hunterInfo.m_Label_HunterDecLevelNum.text = ((object)nowLvl).ToString();
		}
		CData_EctypeHunterExp_Element hunterExp = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(nowLvl);
		
		if (!hunterExp.GetError())
		{
			hunterInfo.m_Label_HunterPowerNum1.text = ((object)hunterExp.m_Number).ToString();
			hunterInfo.m_Label_HunterPowerNum2.text = string.Concat((object)((hunterExp.m_TaskChance1 / 100f)), "%");
			hunterInfo.m_Label_HunterPowerNum3.text = string.Concat((object)((hunterExp.m_TaskChance2 / 100f)), "%");
			hunterInfo.m_Label_HunterPowerNum4.text = string.Concat((object)((hunterExp.m_TaskChance3 / 100f)), "%");
			hunterInfo.m_Label_HunterPowerNum5.text = string.Concat((object)((hunterExp.m_TaskChance4 / 100f)), "%");
			hunterInfo.m_Label_HunterPowerNum6.text = string.Concat((object)((hunterExp.m_TaskChance5 / 100f)), "%");

			hunterInfo.m_Label_HunterTitleD.text = hunterExp.m_Name;

			UIDyAtlas.Instance.SetAtlas(hunterInfo.m_Sprite_HunterTitleD, Enum_PrefabName.UI_Atlas_Act, null);
			hunterInfo.m_Sprite_HunterTitleD.spriteName = hunterExp.m_HunterBadgeName;

			// m_ShowNextName is used as a level number, and that level's row fills the preview
			// column.
			CData_EctypeHunterExp_Element nextHunterExp = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(hunterExp.m_ShowNextName);

			if (!nextHunterExp.GetError())
			{
				hunterInfo.m_GameObject_Dec2.SetActive(true);

                var unattrName = CData_AttributeName.GetInstance().GetValue_ByIndex("HunterHomeText17");
			    if (unattrName.GetError())
			    {
			        // Without the localized template, only the number of levels left is shown.
			        // With it, string.Format fills the template, and a malformed template is
			        // logged while the label keeps its old text.
			        hunterInfo.m_Label_HunterPowerNDecNum.text = (hunterExp.m_ShowNextName - nowLvl).ToString();			        
				}
			    else
			    {
			        try
			        {
			            hunterInfo.m_Label_HunterPowerNDecNum.text = string.Format(unattrName.m_Name,
			                hunterExp.m_ShowNextName - nowLvl);
			        }
			        catch (Exception e)
			        {
			            ILog.Warn(e.Message);
			        }
			    }

			    hunterInfo.m_Label_HunterPowerNumN1.text = ((object)nextHunterExp.m_Number).ToString();
			    hunterInfo.m_Label_HunterPowerNumN2.text = string.Concat((object)((nextHunterExp.m_TaskChance1 / 100f)), "%");
			    hunterInfo.m_Label_HunterPowerNumN3.text = string.Concat((object)((nextHunterExp.m_TaskChance2 / 100f)), "%");
			    hunterInfo.m_Label_HunterPowerNumN4.text = string.Concat((object)((nextHunterExp.m_TaskChance3 / 100f)), "%");
			    hunterInfo.m_Label_HunterPowerNumN5.text = string.Concat((object)((nextHunterExp.m_TaskChance4 / 100f)), "%");
			    hunterInfo.m_Label_HunterPowerNumN6.text = string.Concat((object)((nextHunterExp.m_TaskChance5 / 100f)), "%");
            }
		}
		// Copies the header bar computed in SetHunterHomeInfo, so this bar is only as current as
		// the last header redraw.
		hunterInfo.m_HunterEXP.value = hunterInfo.m_HunterTitleEXP.value;
		CData_Hero_Element chv = CData_Hero.GetInstance().GetValue_ByID(Data_HeroProperty.MainHeroID);
		if (!chv.GetError())
		{
			StaticMethod.SetPlayHeadPic(hunterInfo.m_Hero_HeadIcon,UnitySystemConf.SystemData.m_ucHeadID);
		}
	}
	
	// 赞助商升级
	public void HunterLvlPanel()
	{
		// Shows the new level's name, badge and, when m_UnlockAch is above 0, the unlocked shop
		// reward. When the level row fails to load, the popup is shown without being filled.
		hunterInfo.m_GameObject_HunterLevelup.SetActive (true);

		// 当前赞助商等级
		int nowLvl = UnitySystemConf.SystemData.m_HunterLv;
		hunterInfo.m_Label_Congrats2Num.text = ((object)nowLvl).ToString();

		CData_EctypeHunterExp_Element hunterExp = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(nowLvl);

		if (!hunterExp.GetError())
		{
			hunterInfo.m_Label_Congrats1Name.text = hunterExp.m_Name;
			// 升级时的赞助商图标
			UIDyAtlas.Instance.SetAtlas(hunterInfo.m_Sprite_HLUP, Enum_PrefabName.UI_Atlas_Act, null);
			hunterInfo.m_Sprite_HLUP.spriteName = hunterExp.m_HunterBadgeName;

			// 升级奖励
			if (hunterExp.m_UnlockAch > 0)
			{
				hunterInfo.m_GameObject_Unlock.SetActive (true);
				// The unlocked reward is looked up in the shop achievement table by type 3 and
				// goods id m_UnlockAch.
				CData_ShopAchevement_Element ach = CData_ShopAchevement.GetInstance().GetValue_ByTypeAndGoodsID(3, hunterExp.m_UnlockAch);
				
				hunterInfo.m_Label_RewardName.text = ((object)ach.m_GoodsName).ToString();

				if (!ach.GetError())
				{
					// The icon is tracked in LvlRewardGoodsList so that Clear or ToRewardShop
					// destroys it. A diamond reward takes precedence over an item reward.
					GameObject itemObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, hunterInfo.m_GameObject_RewardPos);
					if (null == itemObj)
					{
						return;
					}

					UIEquipPro itemPro = itemObj.AddComponent<UIEquipPro>();
					if (null == itemPro)
					{
						return;
					}
					if (ach.m_RewardDiamond > 0)
					{
						itemPro.SetItemPro(50);
						itemPro.ShowNum(ach.m_RewardDiamond, true);
					}
					else if (ach.m_RewardItem > 0 )
					{
						CData_Item_Element item = CData_Item.GetInstance().GetValue_ByItemID(ach.m_RewardItem);
						if (!item.GetError())
						{
							itemPro.SetItemPro(ach.m_RewardItem);
							itemPro.ShowNum(ach.m_RewardItemNum, true);
						}
					}
					LvlRewardGoodsList.Add(itemObj);
				}
			}
			else
			{
				hunterInfo.m_GameObject_Unlock.SetActive (false);
			}
		}
		else
		{
			return;
		}
	}

	// 刷新 判断
    void RefreshTask(GameObject go)
    {
		// With at least 20 diamonds and any current task at 5 stars, a confirmation popup opens
		// instead of refreshing. Otherwise SendRefresh runs directly.
		if (UnitySystemConf.SystemData.m_uiDamond >= 20)            // 刷新花费
		{
			for (int i = 0; i < UnitySystemConf.SystemData.m_HunterEctypeInfo.Count; i++)
			{
				CData_EctypeHunterReward_Element hunterReward = CData_EctypeHunterReward.GetInstance().GetValue_ByID((int)UnitySystemConf.SystemData.m_HunterEctypeInfo[i].uiRewardIndex);
				if (!hunterReward.GetError())
				{
					if (hunterReward.m_Star > 1)
					{
						if (hunterReward.m_Star == 5)
						{
							hunterInfo.m_UI_BuyTaskRefresh.SetActive (true);
							return;
						}
					}
				}
			}
		}
		SendRefresh();
    }

	void OnSureRefresh(GameObject go)
	{
		SendRefresh();
	}
	
	void OnCloseRefresh(GameObject go)
	{
		hunterInfo.m_UI_BuyTaskRefresh.SetActive (false);
	}

	void SendRefresh()
	{
		// This check covers both the direct path and the confirm button; below 20 diamonds, the
		// recharge panel opens and no request is sent.
		if (UnitySystemConf.SystemData.m_uiDamond < 20)
		{
			Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP);
			return;
		}

		var msg = new CSMsgRequestHunterRefresh();
		AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_HUNTER_REFRESH, msg);
	}

    void OnClickHunterHelp(GameObject go)
    {
        int type = 9;
        Mgr.UI.Active(FrameID.FRAME_README, type);
    }
    void OpenHunterShop(GameObject go)
    {
        // The shop source is set before Active so it is already in place when the shop panel
        // activates.
        Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.HunterShop;
        Mgr.UI.Active(FrameID.FRAME_SHOP);

		CShopMgr shopMgr = Mgr.UI.GetPanel<CShopMgr>(FrameID.FRAME_SHOPMGR);
		shopMgr.ShowRed(6,true);
    }
	
	void ReturnBeforePanel(GameObject go)
	{
        CResourceBar bar = Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR);
		bar.ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);

		// The panel deactivates itself before the UI manager returns to the previous panel in its
		// history.
		this.DeActive();
        Mgr.UI.ShowLastLinkAndClosePanel(frameID);
	}

	void OpenInfoPanel(GameObject go)
	{
		HuntInfoPanel();
	}
	
	void CloseInfoPanel(GameObject go)
	{
		hunterInfo.m_GameObject_HunterDec.SetActive (false);
	}
	
	void CloseLvlInfoPanel(GameObject go)
	{
		// Both flags are cleared so that the next header redraw neither reopens this popup nor
		// repeats the win path.
		this.isWin = false;
		this.IsLvlUp = false;
		hunterInfo.m_GameObject_HunterLevelup.SetActive (false);
		// The confirm button passes itself and replays the completion animation. ToRewardShop
		// passes null to skip it.
		if (go)
		{
			MonoMethodUtil.Instance.StartCoroutine(TaskComplete());
		}
	}
	
	// 前往战斗
    void Fight(GameObject go)
    {
		// The id comes from the button name written by SetInfo. A non-numeric name is logged, and
		// both that case and an id of 0 abort.
		int ectypeID = 0;
		try
        {
			ectypeID = int.Parse(go.name);
		}
        catch (FormatException e)
        {
            ILog.Warn("WarnException UI_HunterHome:Fight " + e.Message + ":" + go.name);
			ectypeID = 0;
		}
		if (ectypeID == 0)
		{
			return;
		}

		CData_EctypeHunterExp_Element hunterExp = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(UnitySystemConf.SystemData.m_HunterLv);
		if (!hunterExp.GetError())
        {
			// With no attempts left, a message tip is shown and no battle starts.
			if (hunterExp.m_Number == UnitySystemConf.SystemData.m_HunterRefreshTime)
			{
				MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 31);
				return;
			}
		}
		// completeTaskId is recorded before scene validation, so it holds this id even when the
		// later checks stop the battle.
		completeTaskId = ectypeID;

        if(!MisaVia.LittlePackage.isResSceneValidateByEctypeID(ectypeID))
        {
            return;
        }

		Mgr.Prop.WorldMap.SetPassID(ectypeID);
		// 选英雄
		EctypePassFrame ectypePassFrameUI = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
		ectypePassFrameUI.PassID = ectypeID;
        
		// The hunter panel closes and hero selection opens only when the pass frame reports it is
		// ready.
		if (ectypePassFrameUI.IsReadyToEctype())
        {
			DeActive();
			Mgr.UI.DeActive(FrameID.FRAME_WARENTER);
            Mgr.UI.Active(FrameID.SELHERO_FRAME);
        }
	}
	
	// 前往商店
    void ToRewardShop(GameObject go)
    {
		// Passing null closes the popup without replaying the completion animation.
		CloseLvlInfoPanel(null);
		for(int i = 0;i < LvlRewardGoodsList.Count;i++)
		{
			GameObject.Destroy(LvlRewardGoodsList[i]);
		}
		LvlRewardGoodsList.Clear();
        Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.HunterShop;
		Mgr.UI.Active(FrameID.FRAME_SHOP, 103);
    }

	// 请求赞助商服务器信息
	private void SendReqInfo()
	{
		var msg = new CSMsgRequestHunterInfo();
		
		AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_HUNTER_INFO, msg);
	}
	
	// 清空界面
    void Clear()
	{
		MonoMethodUtil.Instance.StopCoroutine(HunterNewInfo());
		MonoMethodUtil.Instance.StopCoroutine(TaskComplete());
		// Destroys every object the panel spawned: reward icons, star clones, star effects and
		// level-up reward icons.
		for (int i = 0; i< itemItemList.Count; i++)
		{
			List<GameObject> itemObjs = itemItemList[i] as List<GameObject>;
			foreach (GameObject itemIcon in itemObjs)
			{
				Object.Destroy(itemIcon);
			}
		}
		itemItemList.Clear();
		foreach(GameObject starSprite in starSpriteList)
		{
			Object.Destroy(starSprite);
		}
		starSpriteList.Clear();
		
		foreach(GameObject effectObj in starEffectList)
		{
			Object.Destroy(effectObj); 
		}
		starEffectList.Clear();
		// Resetting starEffect lets the next 5-star card request the effect again.
		starEffect = null;
		for(int i = 0 ;i < LvlRewardGoodsList.Count;i++)
		{
			Object.Destroy(LvlRewardGoodsList[i]);
		}
		LvlRewardGoodsList.Clear();
	}
}
