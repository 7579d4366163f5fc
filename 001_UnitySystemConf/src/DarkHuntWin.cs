/*
 * Plays a staged result sequence after a battle, driven by a timer in Update. Show sets the first
 * stage, and RefreshShow loads that stage's delay. When the delay runs out, Update calls the
 * stage's method, which moves to the next stage and reloads the delay. The stages reveal the title
 * banner, then the damage total with a progress bar that Update animates, then a letter grade, and
 * finally reward icons chosen by damage percentage for the pass ID given to Active.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

class DarkHuntWin : UIBasePanel
{
	public GameObject mUI_BlackHuntWin = null;
	public UI_BlackHuntWinUI m_BlackHuntWinInfo = null;
	float m_fFinalTriggDelayTm = 0;
	EnumShowWinType m_EnumShowWinType;
	
	/// <summary>
	/// Delay before each stage, indexed in RefreshShow in the order title, damage, grade, items; a
	/// full run takes about 0.2 + 1.2 + 1.8 + 0.5 = 3.7 s.
	/// </summary>
	float[] m_showTime = new float[]
	{
		0.2f,
		1.2f,
		1.8f,
		0.5f,
	};

	public BetterMain m_BetterMain = null;
	
	public int m_PassID = 0;
	public float m_Progress = 0f;
	public float m_ProgressAdd = 0.01f;
	public float m_EnemyBeatedHpAdd = 0;
	public float m_EnemyBeatedHp = 0;
	Dictionary<int, int> m_GoldDic = new Dictionary<int, int>();

	public DarkHuntWin(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
	{
		bHistory = false;
	}

	public override void Active(object arg)
	{
		// arg must be a boxed int; any other type throws InvalidCastException before base.Active
		// runs.
		m_PassID = (int)arg;
		base.Active(arg);
	}

	protected override void ActiveComplete()
	{
		Creat();
		base.ActiveComplete();
		Show();
	}

	public override void DeInitView()
	{
		base.DeInitView();
	}

	public void Creat()
	{
		// Binds the view only once; GoNext destroys it and sets the field to null so the next
		// activation binds the new frame object.
		if( mUI_BlackHuntWin )
		{
			return;
		}
		
		mUI_BlackHuntWin = FrameObj;
		mUI_BlackHuntWin.SetActive(true);
		m_BlackHuntWinInfo = mUI_BlackHuntWin.GetComponent<UI_BlackHuntWinUI>();
	}

	public void Show()
	{
		m_EnumShowWinType = EnumShowWinType.ShowTitle;
		m_BetterMain = BetterMain.s_BattleInst;
		
		m_BlackHuntWinInfo.m_WinHeadBG.SetActive(false);
		m_BlackHuntWinInfo.m_TotalDamage.gameObject.SetActive(false);
		m_BlackHuntWinInfo.m_Label_Destory.gameObject.SetActive(false);
		m_BlackHuntWinInfo.m_DestoryNum.gameObject.SetActive(false);
		m_BlackHuntWinInfo.m_DestoryLine.gameObject.SetActive(false);
		
		m_BlackHuntWinInfo.m_Evaluation.gameObject.SetActive(false);
		UIEventListener.Get(m_BlackHuntWinInfo.m_ButtoneNext).onClick = GoNext;
		UIEventListener.Get(m_BlackHuntWinInfo.m_Button_GoBackCityMain).onClick = GoBackMainCity;
		UIEventListener.Get(m_BlackHuntWinInfo.m_Button_BattleData).onClick = ClickBattleData;
		m_EnemyBeatedHpAdd = 0;
		RefreshShow();
	}

	private void ClickBattleData(GameObject go)
	{
		Mgr.UI.Active(FrameID.FRAME_BATTLEDATA);
	}

	private void GoBackMainCity(GameObject go)
	{
		DeInited();
		DeActive();
		UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true);
	}

	void RefreshShow()
	{
		// Looks up the delay for the stage just set; Null matches no case and leaves the timer
		// expired, so nothing further runs.
		switch(m_EnumShowWinType)
		{
		case EnumShowWinType.ShowTitle:
			m_fFinalTriggDelayTm = m_showTime[0];
			break;
		case EnumShowWinType.ShowDestory:
			m_fFinalTriggDelayTm = m_showTime[1];
			break;
		case EnumShowWinType.ShowEvaluation:
			m_fFinalTriggDelayTm = m_showTime[2];
			break;
		case EnumShowWinType.ShowItem:
			m_fFinalTriggDelayTm = m_showTime[3];
			break;
		default:
			break;
		}
	}

	public void ShowTitle()
	{
		// Each stage method sets the next stage before RefreshShow, so the chain advances one step
		// per expired delay.
		m_EnumShowWinType = EnumShowWinType.ShowDestory;
		m_BlackHuntWinInfo.m_WinHeadBG.SetActive(true);
		UITweener[] TweenComps = m_BlackHuntWinInfo.m_WinHeadBG.GetComponents<UITweener>();
		foreach(UITweener tempUITweener in TweenComps)
		{
			tempUITweener.ignoreTimeScale = false;
			tempUITweener.ResetToBeginning();
			tempUITweener.PlayForward();
		}
		RefreshShow();
	}

	public void ShowDestory()
	{
		m_EnumShowWinType = EnumShowWinType.ShowEvaluation;
		byte allEnemyHpHurtPercent = m_BetterMain.GetAllEnemyHpHurtPercent();
		List<float> list = m_BetterMain.GetAllEnemyHpStatus();
		float maxHp = list[0];
		m_EnemyBeatedHp = list[0];
		
		// Converts the 0–100 percentage to the bar's 0–1 range, e.g. 45 becomes 0.45, which Update
		// fills toward and ShowItem maps back to a percentage.
		m_Progress = 1.0f * allEnemyHpHurtPercent / 100;
		m_BlackHuntWinInfo.m_TotalDamage.gameObject.SetActive(true);
		m_BlackHuntWinInfo.m_Label_Destory.gameObject.SetActive(true);
		m_BlackHuntWinInfo.m_Label_Destory.text = maxHp.ToString();
		
		m_BlackHuntWinInfo.m_DestoryNum.gameObject.SetActive(true);
		m_BlackHuntWinInfo.m_DestoryNum.text = allEnemyHpHurtPercent.ToString()+"%";
		
		m_BlackHuntWinInfo.m_DestoryLine.gameObject.SetActive(true);
		m_BlackHuntWinInfo.m_DestoryLine.value = 0.0f;
		RefreshShow();
	}

	public void ShowEvaluation()
	{
		m_EnumShowWinType = EnumShowWinType.ShowItem;
		
		byte curRewardGrade = UIBattleMain.Instance().m_curRewardGrade;
		string curRewardGradeStr = "";
		// Grades 1 to 5 map to D through S; any other value leaves the suffix empty.
		switch(curRewardGrade)
		{
		case 1:
			curRewardGradeStr = "D";
			break;
		case 2:
			curRewardGradeStr = "C";
			break;
		case 3:
			curRewardGradeStr = "B";
			break;
		case 4:
			curRewardGradeStr = "A";
			break;
		case 5:
			curRewardGradeStr = "S";
			break;
		}
		m_BlackHuntWinInfo.m_Evaluation.gameObject.SetActive(true);
		m_BlackHuntWinInfo.m_Sprite_Evaluation.spriteName = "Evaluate_"+curRewardGradeStr;
		RefreshShow();
	}
	
	public void IconPress(GameObject go,bool bIsPress)
	{
		if(bIsPress)
		{
			ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID,DescTipType.Item,go.transform,false);
		}
		else ShowTip.Instance.Close();	
	}

	public void ShowItem()
	{
		// Last stage: Null stops the timer chain, also when the lookup below fails.
		m_EnumShowWinType = EnumShowWinType.Null;
		CData_EctypeActIndex_Element eea = CData_EctypeActIndex.GetInstance().GetValue_ByEctypeID(m_PassID);
		if( eea.GetError())
		{
			ILog.WarnFormat("m_PassID=<{0}>,error", m_PassID);
			return;
		}

		int percent = (int)(m_Progress*100);
		int[][] itemInfoList = null;
		// Picks the first tier whose region upper bound is at least the percentage; with bounds
		// 20, 40, 60 and 80, a percent of 45 selects m_ShowReward3.
		if( percent <= eea.m_HitRegion1[1])			itemInfoList = eea.m_ShowReward1;
		else if( percent <= eea.m_HitRegion2[1])	itemInfoList = eea.m_ShowReward2;
		else if( percent <= eea.m_HitRegion3[1])	itemInfoList = eea.m_ShowReward3;
		else if( percent <= eea.m_HitRegion4[1])	itemInfoList = eea.m_ShowReward4;
		else										itemInfoList = eea.m_ShowReward5;

		//生物掉落加成判断
		CData_ActiveDouble_Element instance = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(1);
		var isdoubleDay = false;
		var day = GameUtility.GetInstance().GetWeekDayToday();
		if (!instance.GetError())
		{
			for (var i = 0; i < instance.m_Week.Length; i++)
			{
				// Counts double only when today is listed and the configured multiple is not 1;
				// the multiplier used is then always 2, not m_Multiple.
				isdoubleDay |= instance.m_Week[i] == day && instance.m_Multiple != 1;
			}
		}
		int multiple = isdoubleDay?2:1;


		//打包怪物掉落
		foreach (int[] temp in itemInfoList)
		{
			if( !m_GoldDic.ContainsKey(temp[0]) )
			{
				m_GoldDic.Add( temp[0], temp[1]*multiple );
			}
		}

		int p = 0;
		foreach(KeyValuePair<int,int> tempNODE in m_GoldDic)
		{
			GameObject curGold = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon,m_BlackHuntWinInfo.m_ItemGroup) as GameObject;
			// Icons line up 100 units apart along x and scale in 0.1 s apart, e.g. the third sits
			// at x = 200 and starts after 0.2 s.
			curGold.transform.localPosition = new Vector3(p*100,0,0.0f);
			
			curGold.transform.localScale = Vector3.zero;
			curGold.name = tempNODE.Key.ToString();
			
			UIEquipPro curEquipPro = curGold.AddComponent<UIEquipPro>();
			curEquipPro.SetItemPro(tempNODE.Key);
			curEquipPro.ShowNum(tempNODE.Value,true);
			curEquipPro.itemNumber = tempNODE.Value;
			UIEventListener.Get(curGold).onPress = IconPress;
			
			TweenScale TweenScaleGoodIcon = curGold.AddComponent<TweenScale>();
			TweenScaleGoodIcon.from = Vector3.zero;
			TweenScaleGoodIcon.to = Vector3.one;
			TweenScaleGoodIcon.duration = 0.2f;
			TweenScaleGoodIcon.delay = 0.1f*p;
			
			p++;
		}
	}

	public void GoNext(GameObject go)
	{
		DeInited();
		
		UnityEngine.Object.Destroy(mUI_BlackHuntWin);
		// Clearing the reference stops Update's stage timer and lets Creat bind a fresh view next
		// time.
		mUI_BlackHuntWin = null;
		
		BattleWinFrame tempActiveFrame = Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME);
		tempActiveFrame.GoNext();
	}

	private void DeInited()
	{
		m_GoldDic.Clear();
		m_EnemyBeatedHpAdd = 0;
	}

	public override void Update()
	{
		base.Update();

		if( m_BlackHuntWinInfo != null && 
		   m_BlackHuntWinInfo.m_DestoryLine != null &&
		   m_BlackHuntWinInfo.m_DestoryLine.enabled )
		{			
			if(m_EnemyBeatedHpAdd <= m_EnemyBeatedHp)
			{	
				m_BlackHuntWinInfo.m_Label_Destory.text = m_EnemyBeatedHpAdd.ToString();
				// Adds the target times the frame time, truncated to a whole number, so the label
				// counts up to the total in about one second.
				m_EnemyBeatedHpAdd += (int)(m_EnemyBeatedHp * Time.deltaTime);
			}
			else
			{
				m_BlackHuntWinInfo.m_Label_Destory.text = m_EnemyBeatedHp.ToString();
			}
			
			if(m_BlackHuntWinInfo.m_DestoryLine.value < m_Progress ) 
			{
				// Grows by m_Progress per second, so the bar reaches its target in about one
				// second whatever the percentage; the last step can pass it slightly.
				m_BlackHuntWinInfo.m_DestoryLine.value += m_Progress*Time.deltaTime;
				m_BlackHuntWinInfo.m_Label_DestoryPercent.text = (int)(m_BlackHuntWinInfo.m_DestoryLine.value*100)+"%";
			}
		}

		if( mUI_BlackHuntWin && m_fFinalTriggDelayTm > 0)
		{
			m_fFinalTriggDelayTm -= Time.deltaTime;
			
			if(m_fFinalTriggDelayTm <= 0)
			{
				switch(m_EnumShowWinType)
				{
				case EnumShowWinType.ShowTitle:
					ShowTitle();
					break;
				case EnumShowWinType.ShowDestory:
					ShowDestory();
					break;
				case EnumShowWinType.ShowEvaluation:
					ShowEvaluation();
					break;
				case EnumShowWinType.ShowItem:
					ShowItem();
					break;
				default:
					break;
				}
			}
		}
	}
}
