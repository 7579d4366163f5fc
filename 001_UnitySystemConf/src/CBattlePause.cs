/*
 * Pause panel for a battle: when it opens it freezes the game by setting Time.timeScale to 0 and
 * remembers the previous scale, and the leaving buttons put that scale back. ActiveComplete sets
 * the order: Creat binds the view and button handlers, then ShowUI freezes time, takes the current
 * battle instance and hides the back-to-city button in tutorial battles. Continue only resumes;
 * the other two buttons may also save the rookie step to the server, leave the battle and report
 * it as over through SendMsgOverBattle.
 */
using UnityEngine;

class CBattlePause : UIBasePanel
{
	//--------------------------------------------------------------------------------------------------------------------------------------
	public static CBattlePause _Script;
	
	private BetterMain m_bm = null;
	private float m_fOldTimeScale;	// 为了停止战斗而设置的0，记录之前的timeScale
	
	public UnityEngine.GameObject m_UIView;
	public UI_BattlePauseUI m_UIinfo;
	
	//----------------------------------------------
	public CBattlePause(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		:base(id, resName, impower)
	{
		// Each construction overwrites the static reference, so _Script points at the pause panel
		// built last.
		_Script = this;
	}
	
	/// <summary>
    /// 激活窗体，在激活窗体前调用
    /// </summary>
	public override void Active(object arg)
    {
        base.Active(arg);
    }
	
	// 当窗口激活完成时调用，Active最后加载完毕的时候调用。
    protected override void ActiveComplete()
    {
        // Creat must run before ShowUI, which reads m_UIinfo that Initialization fills in.
        Creat();
        base.ActiveComplete();

        ShowUI();
    }
	
	//---------------------------------------------------------------------------------
	//当窗体创建完毕时调用 模拟 根据构造函数创建窗体

	public void Creat()
	{
		if(BeCreate == false)
		{
			m_UIView = FrameObj;
			Initialization();
		}
	}
	
	//---------------------------------------------------------------------------------
	//初始化
	void Initialization()
	{
		m_UIinfo = m_UIView.GetComponent<UI_BattlePauseUI>();
		
		UIEventListener.Get(m_UIinfo.m_Button_BackCity).onClick = OnClkButton_BackCity;
		UIEventListener.Get(m_UIinfo.m_Button_Continue).onClick = OnClkm_Button_Continue;
		UIEventListener.Get(m_UIinfo.m_Button_Exit).onClick = OnClkButton_Exit;
		
		// This is the fallback kept when ShowUI finds time already stopped on the first opening,
		// so a later restore returns to normal speed.
		m_fOldTimeScale = 1.0f;
	}
	
	
	void OnClkButton_BackCity(UnityEngine.GameObject btn)
	{
		// Leaving after the rookie mission is done advances the step to End locally first, then
		// sends that same value in a save request.
		if (UnitySystemConf.SystemData.m_ucRookieStep == (int)em_RookieStep.RookieStep_MissionDone)
		{
			UnitySystemConf.SystemData.m_ucRookieStep = (int)em_RookieStep.RookieStep_End;
			C2SReqSaveRookieStep SendInfo = new C2SReqSaveRookieStep();
			SendInfo.m_ucRookieStep = UnitySystemConf.SystemData.m_ucRookieStep;
			object[] _params = {SendInfo};
			AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SAVE_ROOKIE_STEP, _params);
		}
		
		// Restore the time scale saved by ShowUI; the check skips the restore when ShowUI found the
		// game already paused and the saved value is still the 1.0 set in Initialization, or was never above
		// zero.
		if (m_fOldTimeScale > float.Epsilon)
		{
			Time.timeScale = m_fOldTimeScale;
		}
		DeActive ();

		if (null != m_bm)
		{
			m_bm.Directback2Hall();
		}
		
		UISceneLoading.Instance.BeatMusicTime(false);
		UISceneLoading.Instance.StopbattleBGMusic();
		
		SendMsgOverBattle();
	}
	
	void OnClkm_Button_Continue(UnityEngine.GameObject btn)
	{
		if (m_fOldTimeScale > float.Epsilon)
		{
			Time.timeScale = m_fOldTimeScale;
		}
		DeActive ();
	}
	
	void OnClkButton_Exit(UnityEngine.GameObject btn)
	{
		// In a tutorial battle Exit clears cached heroes, opens the mission screen and handles the
		// rookie step, without the world-map return, win-frame step or battle-over report of the
		// other branch.
		if (SystemGlobal.s_BattleType == BattleType.BaType_TUTORIAL)
		{
			Data_HeroProperty.GetData().ClearCacheHero();
			UI_CityMainLogic.Instance().OpenMissionScreen(null);
			
			if (UnitySystemConf.SystemData.m_ucRookieStep == (int)em_RookieStep.RookieStep_MissionDone)
			{
				UnitySystemConf.SystemData.m_ucRookieStep = (int)em_RookieStep.RookieStep_End;
				C2SReqSaveRookieStep SendInfo = new C2SReqSaveRookieStep();
				SendInfo.m_ucRookieStep = UnitySystemConf.SystemData.m_ucRookieStep;
				object[] _params = {SendInfo};
				AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SAVE_ROOKIE_STEP, _params);
			}
		}
		else
		{
			if (m_fOldTimeScale > float.Epsilon)
			{
				Time.timeScale = m_fOldTimeScale;
			}
			DeActive ();
			if (null != m_bm)
			{
				m_bm.Directback2Worldmap();
			}
			
			BattleWinFrame win = Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME);
			win.GoNext();
			UISceneLoading.Instance.BeatMusicTime(false);
			UISceneLoading.Instance.StopbattleBGMusic();
			
			SendMsgOverBattle();
			
		}
	}
	
	
	void ShowUI()
	{
		// 已经暂停（多在回放）
		if (Time.timeScale > float.Epsilon)
		{
			m_fOldTimeScale = Time.timeScale;
			Time.timeScale = 0;
		}
		
		m_bm = BetterMain.s_BattleInst;
		
		// 设置新手战斗的按扭
		bool bRookie = (SystemGlobal.s_BattleType == BattleType.BaType_TUTORIAL);
		// The button is shown outside tutorials and hidden in them; SetActive is called only when
		// the state differs, e.g. a tutorial with the button active hides it.
		if (m_UIinfo.m_Button_BackCity.activeSelf == bRookie)
		{
			m_UIinfo.m_Button_BackCity.SetActive(!bRookie);
		}
	}
	
	public override void DeActive()
	{
		base.DeActive();
	}
	
	public void Close()
    {
        DeActive();
    }
	
	//向服务器发送战斗结束
	public void SendMsgOverBattle()
	{
		// The pass ID comes from the world map state and the other arguments are fixed; afterwards
		// the battle type becomes BaType_Err, so a later Exit click takes the non-tutorial branch.
		Mgr.RPC.Remote.battleOver(Mgr.Prop.WorldMap.PassID, 2, 4, 0, null);
		
		SystemGlobal.s_BattleType = BattleType.BaType_Err;
	}
	//--------------------------------------------------------------------------------------------------------------------------------------
}
