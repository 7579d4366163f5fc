/*
 * Manages one UI window built from a pooled prefab. The constructor records the frame ID, display
 * priority and prefab name, and instantiates the prefab under the UI root when the pool already
 * holds it. Active either shows the instance at once or loads the prefab through the pool and
 * shows it in the completion callback. Showing sets depth and Z by priority, then ActiveComplete
 * refreshes the view and may start a tutorial guide. DeActive hides the object and reports the
 * frame to Mgr.UI. UIBasePanel adds child attachment and hides or restores the main 3D camera and
 * the city or map frames around full-screen panels.
 */
using System;
using UnityEngine;
using Game;
using ResMgr.Resource;



public class BaseFrame : IFrame {
	
	public virtual UnityEngine.Component GetGuideComponent(string id, string name)
	{
		return null;
	}

	public virtual UnityEngine.GameObject GetGuideObj(string id, string name)
	{
		return null;
	}


	public bool Actived {
		get {
			return actived;
		}
	}
	
	public GameObject FrameObj {
		get {
			return frameObj;
		}
	}
	
	public string Name {
		get {
			return name;
		}
	}
	
	public int depth {
		get {
			return _depth;
		}
		set {
			_depth = value;
		}
	}
	
	public bool BeCreate {
		get {
			return _bCreate;
		}
	}
	public eUIPrioType impower {
		get {
			return _impower;
		}
		set {
			_impower = value;
			//按照显示优先级设置深度值
			InitDepth();
		}
	}
	/// <summary>
	/// Maps the priority to an NGUI depth and a local Z, keeping X and Y, then pushes the depth to
	/// the root UIPanel and to the scroll view panels below it; does nothing until the prefab has
	/// been instantiated.
	/// </summary>
	public virtual void InitDepth()
	{
		if (frameObj == null)
			return;
		Transform frameTransform = frameObj.transform;
		Vector3 strVec = frameTransform.localPosition;
		switch (_impower)
		{
		case eUIPrioType.Prio_Default:
			// Default priority sets the depth field and returns, so the root panel, the Z position
			// and the scroll view panels are left untouched.
			depth = 1500;
			return;
		case eUIPrioType.Prio_MainUI:
			depth = 1550;
			break;
		case eUIPrioType.Prio_Window:
			depth = 1600;
			frameTransform.localPosition = new Vector3(strVec.x, strVec.y, 1000f);
			break;
		case eUIPrioType.Prio_Panel:
			// Panels add a dynamic offset from Mgr.UI to 1700, capped at 1800, and Z is the
			// negated depth: an offset of 30 gives depth 1730 and Z -1730, while an offset of 150
			// is capped to depth 1800 and Z -1800.
			int dyDepth = DyPanelDepth(frameID, 1700);
			depth = 1700 + dyDepth;
			if(depth>1800)
				depth = 1800;
			//Z 加上深度的负数值
			frameTransform.localPosition = new Vector3(strVec.x, strVec.y, -depth);
			break;
		case eUIPrioType.Prio_Dialog:
			depth = 1800;
			frameTransform.localPosition = new Vector3(strVec.x, strVec.y, -11500f);
			break;
		case eUIPrioType.Prio_Prompt:
			depth = 1900;
			frameTransform.localPosition = new Vector3(strVec.x, strVec.y, -11800f);
			break;
		case eUIPrioType.Prio_Effect:
			depth = 2000;
			frameTransform.localPosition = new  Vector3(strVec.x, strVec.y, -12000f);
			break;
		case eUIPrioType.Prio_TopLayer:
			depth = 2100;
			frameTransform.localPosition = new  Vector3(strVec.x, strVec.y, -12500f);
			break;
		default:
			return;
		}
		if (panel!=null)
		{
			panel.depth = depth;
			panel.gameObject.SetActive(true);
		}

		//UIScrollView子组件,子组件Panel也要设置跟随depth
		if(frameObj!=null)
		{
			// Inactive children are included; with a root panel present, the scroll views' own
			// panels get depth+1, depth+2 and so on in the order found, so they sit above the
			// frame's root panel.
			UIScrollView[] scrllPanels = frameObj.GetComponentsInChildren<UIScrollView>(true);
			int 插入层 = 1;
			for (int i = 0; i < scrllPanels.Length; ++i)
			{
				UIPanel cPanel = scrllPanels[i].gameObject.GetComponent<UIPanel>();
				if(panel!=null)
				{
					cPanel.depth = depth + 插入层;
					插入层++;
				}
			}
		}
	}
	//建筑， 排行榜等 根据优先级自动分配
	int DyPanelDepth(FrameID _frameID, int baseDepth)
	{
	  return Mgr.UI.DyPanelDepth(_frameID, baseDepth);
	}
	
	
	public BaseFrame(FrameID id, Enum_PrefabName resName, eUIPrioType _impower = eUIPrioType.Prio_Default)
	{
		frameID = id;
		// Setting the property runs InitDepth, but frameObj is still null here, so depth is only
		// applied later when Show calls InitDepth.
		impower = _impower;
		prefabName = resName;
		name = UIPrefabPool.Instance().ResName(resName);
		init();
	}
	/// <summary>
	/// Instantiates only when the pool already has the prefab; otherwise frameObj stays null and
	/// Active goes through OnLoad. The copy keeps the prefab's name because component lookups and
	/// the guide check use that name.
	/// </summary>
	internal virtual void init()
	{
		GameObject resObj = UIPrefabPool.Instance().GetResObj(name);
		if(resObj == null) return;
		
        frameObj = UnityEngine.Object.Instantiate(resObj) as GameObject;
		frameObj.name = resObj.name;
        if (ComFunc.UseEditorPrefab(UFResUseType.OnlyEditor))
        {
            UIPrefabPool.InitUIScript(frameObj);
        }
        else
        {
            Mgr.UI.ReplacementLabel(frameObj, true);
        }
		

		panel = frameObj.GetComponent<UIPanel>();
		
		frameObj.transform.parent = Mgr.UI.Root.transform;
		frameObj.transform.localScale = Vector3.one;
		frameObj.transform.localPosition = Vector3.zero;

		InitView();
	}
	
	public virtual void Active(object arg = null)
	{
		// An already active frame only reruns ActiveComplete, refreshing the view and the guide
		// check without resetting depth or visibility.
		if (actived)
		{
			ActiveComplete();
			return;
		}

		if (frameObj != null && IsComponentLoadOk(frameObj))
		{
			Show();
		}
		else
		{
			OnLoad();
		}
	}

	/// <summary>
	/// A prefab carrying a GUIMark with Open set counts as loaded only once a component named after
	/// the object plus "UI" is attached; without such a mark any existing object passes, and a null
	/// object fails.
	/// </summary>
	public bool IsComponentLoadOk(GameObject frameObj)
	{
		bool bFlag = false;
		if (frameObj != null)
		{
			string name = frameObj.name + "UI";
			GUIMark gUIMark = frameObj.GetComponent<GUIMark>();
			if (gUIMark != null && gUIMark.Open)
			{
				Component script = frameObj.GetComponent(name);
				if (script)
				{
					bFlag = true;
				}
			}
			else
			{
				bFlag = true;
			}                    
		}
		return bFlag;
	}

	/// <summary>
	/// Loads the prefab without showing it: OnLoad(false) clears bPreLoadAndActive, so
	/// OnLoadComplete only instantiates.
	/// </summary>
	protected void PreLoadRes()
	{
		if (frameObj != null)
		{
			return;
		}

		OnLoad(false);
	}
	
	void Show()
	{
		actived = true;
		NGUITools.SetActive(FrameObj, true);
		InitDepth();
		ActiveComplete();
	}

	protected virtual void ActiveComplete()
	{
		_bCreate = true;
		RefreshView();
		
#region 是否需要自动启动引导界面
		if((UISceneLoading.Instance.m_SceneType == SceneType.none)||(CTutorial.IsFinishGuide()))
		{
			return;
		}

		if(UnitySystemConf.SystemData.m_ucRookieStep >= 1 || (CTutorial.GetGuideId() > 0 && !CTutorial.s_IsActive)){
			if(frameObj != null && CTutorial.IsEqucalGuideName(frameObj.name))
			{
				int id;
				if(CTutorial.GetGuideId() <= 0)
				{   //新账号进行引导 进行下一步主界面按钮引导
					// With no guide running, the rookie step is advanced and used as the guide ID,
					// so step 2 becomes 3 and StartGuide(3, 0) runs; a guide ID above zero resumes
					// at its current step.
					id = ++UnitySystemConf.SystemData.m_ucRookieStep;
				}
				else
				{
					//其他界面引导任务
					id = CTutorial.GetGuideId();
				}
				CTutorial.StartGuide(id,CTutorial.GetGuideId()>0?CTutorial.GetStepId():0);
			}
		}
#endregion
	}

	void OnLoad(bool bflag = true)
	{
		bPreLoadAndActive = bflag;

		GameObject objCreate = UIPrefabPool.Instance().GetResObj(name);
		// The check is passed the frameObj field, so while no instance exists it fails and the
		// pool loads the prefab asynchronously even when GetResObj returned it.
		if (objCreate != null && IsComponentLoadOk(frameObj))
		{
			OnLoadComplete(objCreate);
		}
		else
		{
			UIPrefabPool.Instance().LoadUIPrefab(prefabName, OnLoadComplete);
		}
	}
	
	void OnLoadComplete(GameObject go)
	{
		if(go == null) return;
		// The loaded object is only null-checked; init fetches the prefab from the pool by name
		// again.
		init();
		if (bPreLoadAndActive)
		{
			Show();
		}
	}
	
	public virtual void ShowLinkView()
	{
		
	}

	protected virtual void InitView()
	{
		
	}
	
	public virtual void ResetView()
	{
		
	}
	
	public virtual void RefreshView()
	{
		
	}

	public virtual void SetScreenAdapt()
	{

	}

	public virtual void LateUpdate()
	{

	}
    /// <summary>
    /// 每帧更新
    /// </summary>
	public virtual void Update ()
	{
		if(needFresh)
		{
			needFresh = false;
		}	
	}
	
	public virtual void UpdateAll()
	{
		
	}
	

	public virtual void DeActive()
	{
		// Clearing depth and actived means the next Active shows the frame again and reassigns its
		// depth.
		_depth = 0;
		actived = false;
		if(FrameObj)
			NGUITools.SetActive(FrameObj, false);

		Mgr.UI.MoveFrameList(this.frameID);
	}
	
	public virtual void DeInitView()
	{
		UnityEngine.Object.Destroy(frameObj);
		frameObj = null;
		_bCreate = false;
	}
	public virtual void Destory()
	{
		if (frameObj)
		{
			DeInitView();
			
			Resources.UnloadUnusedAssets();
		}
	}
	
	public GameObject frameObj;
	public  UIPanel	panel;

	
	public bool bFullScreenUI = false;
	
	public bool bHistory;
	
	public bool actived = false;
	public FrameID frameID;
	
	private Enum_PrefabName prefabName;
	internal string name;
	
	private bool needFresh;
	public bool bEffect;
	
	private int _depth = 0;
	private eUIPrioType _impower;
	//bCreate为结合界面预制体和界面脚本而设置，用于区别only显示预制体与预制体完全加载完成
	private bool _bCreate = false;
	//处理防止预制体加载失败卡在等待界面
	private bool bPreLoadAndActive = false;
}

public class UIBasePanel:BaseFrame
{
	/// <summary>
	/// Shared by every panel: the last main 3D camera found, reused when the lookup returns none.
	/// </summary>
	public static GameObject cameraObj;
	/// <summary>
	/// Shared flag for whether the main camera is shown, so only a shown camera is hidden and only
	/// a hidden one is restored.
	/// </summary>
	public  static  bool bActiveMainCamera = true;
	
	public UIBasePanel(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower = eUIPrioType.Prio_Default)
		:base(id, _resName,  _impower)
	{
	}

	bool		IsChangChild = false;
	/// <summary>
	/// Reparents the child under the frame and flags it, so the next Update reruns InitDepth and
	/// any scroll view panels in the child get their depth; ignored while the frame has no
	/// instance.
	/// </summary>
	public void AddChild(GameObject child)
	{
		if (null == frameObj)
		{
			return;
		}
		child.transform.parent = frameObj.transform;
		IsChangChild = true;
	}

	/// <summary>
	/// The panel comes to the front, or goes behind another; a panel that reacts overrides these.
	/// </summary>
	protected virtual void PanelFocus()
	{
	}

	protected virtual void PanelBlur()
	{
	}

	public  override void Update ()
	{
		base.Update();

		if (IsChangChild)
		{
			IsChangChild = false;
			InitDepth();
		}
	}
	
		
	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		if(bFullScreenUI && bActiveMainCamera == true)
		{
			DisplayMainCamera(false);
		}
	}

	//获取界面UI脚本
	public Component m_UIScriptComponent
	{
		get
		{
			// Instantiates the prefab on first access when possible, then returns the component
			// named after the prefab plus "UI", or null.
			Component uiComponent = null;
			if (frameObj == null)
			{
			  init();
			}
			if (frameObj != null)
			{               
				uiComponent = frameObj.GetComponent(name+"UI");
			}           
			return uiComponent;
		}
	}
	
	
	public override void DeActive()
	{
		base.DeActive();
		if(bFullScreenUI && bActiveMainCamera == false)
		{
			DisplayMainCamera(true);
		}

	}
	//隐藏主摄像机界面
	protected virtual void DisplayMainCamera(bool bfalg)
	{
		//如果是显示，在显示之前，要判断其他界面全屏界面
		//如果有，即时显示，也不显示界面
		bool hasFullScreenPanel = UILinkMgr.Instance.HasActiveFullSceenPanel();
		// Showing is skipped while another full-screen panel is active; bActiveMainCamera then
		// stays false, so a later full-screen DeActive can try again.
		if(bfalg==true)
		{			
			if(hasFullScreenPanel==true)
			{
                return;
			}
		}
		

		GameObject firstCamera = null;
		Camera firstScript = StaticMethod.GetMain3DCamera();
		if (null != firstScript)
		{
			firstCamera = firstScript.gameObject;
		}

		if (firstCamera != null)
		{
			cameraObj = firstCamera;
		}
		if(cameraObj!=null)
		{
			cameraObj.SetActive(bfalg);
		}
		GameObject cityMainFrameObj = null;
		// On show, the city main frame or the map frame is re-enabled by scene type, and the
		// achievement frame only when CAchievementLvUp.IsShowUI allows it; other scene types
		// restore only the camera. On hide, all three frames are disabled whatever the scene.
		if(bfalg==true)
		{
			switch(UISceneLoading.Instance.m_SceneType)
			{
			case SceneType.mainCity:
				cityMainFrameObj = Mgr.UI.GetFrame(FrameID.FRAME_CITYMAIN).FrameObj;
				if (cityMainFrameObj != null)
				{
					cityMainFrameObj.SetActive(true);
				}

				cityMainFrameObj = Mgr.UI.GetFrame(FrameID.FRAME_ACHIEVEMENTLVUP).FrameObj;
				if (cityMainFrameObj != null)
				{
					cityMainFrameObj.SetActive(Mgr.UI.GetPanel<CAchievementLvUp>(FrameID.FRAME_ACHIEVEMENTLVUP).IsShowUI());
				}
				break;
				
			case SceneType.map:
				cityMainFrameObj = Mgr.UI.GetFrame(FrameID.MAP_FRAME).FrameObj;
				if (cityMainFrameObj != null)
				{
					cityMainFrameObj.SetActive(true);
				}

				cityMainFrameObj = Mgr.UI.GetFrame(FrameID.FRAME_ACHIEVEMENTLVUP).FrameObj;
				if (cityMainFrameObj != null)
				{
					cityMainFrameObj.SetActive(Mgr.UI.GetPanel<CAchievementLvUp>(FrameID.FRAME_ACHIEVEMENTLVUP).IsShowUI());
				}
				break;
			}
		}else
		{
			cityMainFrameObj = Mgr.UI.GetFrame(FrameID.FRAME_CITYMAIN).FrameObj;
			if (cityMainFrameObj != null)
			{
				cityMainFrameObj.SetActive(false);
			}

			cityMainFrameObj = Mgr.UI.GetFrame(FrameID.FRAME_ACHIEVEMENTLVUP).FrameObj;
			if (cityMainFrameObj != null)
			{
				cityMainFrameObj.SetActive(false);
			}

			cityMainFrameObj = Mgr.UI.GetFrame(FrameID.MAP_FRAME).FrameObj;
			if (cityMainFrameObj != null)
			{
				cityMainFrameObj.SetActive(false);
			}
		}
		bActiveMainCamera = bfalg;
	}
}
