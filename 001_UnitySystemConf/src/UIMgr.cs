/*
 * Provides a persistent manager set in Awake that gives static access to the UI, property, config
 * and RPC helpers. Startup UI loads in two coroutine stages: each prefab load is started and the
 * coroutine waits frame by frame until its callback sets a flag, so the steps run strictly one
 * after another. Saved player settings are read into the system settings, and each frame is
 * forwarded to the UI manager. PropMgr groups property objects, and RPCMgr builds packets from a
 * code and arguments and sends them with the current reply callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

internal class Mgr : MonoBehaviour 
{
	public bool bPreLoading = false;
	private bool bPreAtlas = false;
	private bool bSystemTip = false;
	private bool bLoginServerRes = false;
	public bool bNotice = false;
	public bool bSceneLoading = false;
	
	private static Mgr m_Instatnce;
	private RPCMgr m_rpc = new RPCMgr();
	/// <summary>
	/// Instance is null before Awake and after OnDestroy, and the static accessors below
	/// dereference it.
	/// </summary>
	public static Mgr Instance { get { return m_Instatnce; } }
	public static RPCMgr RPC {get {return Instance.m_rpc;}}
	
	private UIMgr m_UI = new UIMgr();
	public static UIMgr UI {get {return Instance.m_UI;}}

	private PropMgr m_Prop = new PropMgr();
	public static PropMgr Prop {get {return Instance.m_Prop;}}

	private ConfigMgr m_configMgr = new ConfigMgr();
	public static ConfigMgr Config { get { return Instance.m_configMgr; } }
	
	
	//是否是内网地址
	public bool bIntranet
	{
		get
		{
			return ServerConfig.bIntranet;
		}
	}
	

	//登录服务器信息
	private InitServerConfig _initServer=null;
	/// <summary>
	/// Adds InitServerConfig to the GameAllEx object on first access and returns that same
	/// component later; if the object is null it returns null without caching.
	/// </summary>
	public InitServerConfig initServer
	{
		get
		{
			if(null==_initServer)
			{
				GameObject gameAllObject = GameAllEx.Instance.gameObject;
				if(null==gameAllObject)
				{
					return null;
				}
				else
				{
					_initServer = gameAllObject.AddComponent<InitServerConfig>();
				}
			}
			return _initServer;
		}
	}
	


	private void Awake()
	{
		m_Instatnce = this;
		// Keeps the manager and its coroutines alive across scene loads such as User_Login.
		DontDestroyOnLoad(this);
	}
	
	
	

	
	public void Init()
	{
		ResMgr.Resource.UFResource.Init();
		GUIRoot.OnResetScreenAdpt = UI.ResetScreenAdapt;
		InitSystemSetting();
		
	}
	
	public void InitData()
	{
		// Replaces the whole PropMgr, dropping earlier property state, then initializes its world
		// map.
		m_Prop = new PropMgr();
		m_Prop.WorldMap.Init();
	}
	
	
	
	public void LoadPreAtlas()
	{
		StartCoroutine(StartLoadPreAtlas());
	}
	/// <summary>
	/// 加载预图集
	/// </summary>
	/// <returns></returns>
	IEnumerator StartLoadPreAtlas()
	{
		CData_LanguageChange.GetInstance().Init();
		// Each table is polled once per frame until it has entries, and language init waits on its
		// own ready check, before the prefab loads begin.
		while(CData_LanguageChange.GetInstance().GetAll().Count==0)
		{
			yield return null;
		}
		CLanguage.initLanguage();
		while(!CLanguage.isInitOk())
		{
			yield return null;
		}

		CData_AttributeName.GetInstance().Init();
		while(CData_AttributeName.GetInstance().GetAll().Count==0)
		{
			yield return null;
		}
		
		UIPrefabPool m_UIPrefabPool = UIPrefabPool.Instance();
		// Each prefab load is followed by a wait on the flag its callback sets, so the pre-atlas,
		// system tip and pre-loading prefabs load in that order.
		m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PreAtlas, OnLoadPreAtlas, false);
		while(!bPreAtlas)
		{
			yield return null;
		}
		m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SystemTip, OnSystemTip, true);
		while(!bSystemTip)
		{
			yield return null;
		}
		//必须在全局UIRoot被实例化的时候记载
		m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PreLoading, OnLoadPreLoading, true);
		while(!bPreLoading)
		{
			yield return null;
		}
	}
	
	public void LoadInitGameUI()
	{
		StartCoroutine(StartLoadInitGameUI());
	}
	////预加载图集资源成功后,加载游戏初始化资源
	IEnumerator StartLoadInitGameUI()
	{
		UIPrefabPool.Instance().LoadUIPrefab(Enum_PrefabName.UI_LoginServer, OnLoginServer, true);
		while(!bLoginServerRes)
		{
			yield return null;
		}
		UIPrefabPool.Instance().LoadUIPrefab(Enum_PrefabName.UI_Notice, OnNotice, true);
		while(!bNotice)
		{
			yield return null;
		}
		// The login scene loads only after the login server and notice prefabs are ready; the
		// coroutine resumes when the async load completes.
		AsyncOperation request = Application.LoadLevelAsync("User_Login");
    	yield return request;
	
		UIPreLoading.Instance.UpdateLoadPrecessStep(0.4f);

		//加载场景转换UI
		UIPrefabPool.Instance().LoadUIPrefab(Enum_PrefabName.UI_ScenesLoading, OnLoadingLoadComplete, true);
		while(!bSceneLoading)
		{
			yield return null;
		}
		
		// UI.Init runs only after the scene-loading prefab is in place; the three following prefab
		// loads are not waited on.
		UI.Init();
		
		UIPrefabPool.Instance().LoadUIPrefab(Enum_PrefabName.UI_CreatePlayer, true);
		UIPrefabPool.Instance().LoadUIPrefab(Enum_PrefabName.UI_BlackLine, true);
		UIPrefabPool.Instance().LoadUIPrefab(Enum_PrefabName.UI_MessageTip, true);
		
		UISceneLoading.Instance.LoginBGMusic = MusicPlayer.StartPlayMusic("track_login", true, UISceneLoading.Instance.fMusicVolume, true);
	}

	private void InitSystemSetting()
	{
		// Each setting defaults to 1 (on) when no saved key exists, and only a stored 1 turns it
		// on, e.g. stored 0 or 2 both mean off.
		int play_music = 1;
		if(PlayerPrefs.HasKey(JsonHashIDs.PlayMusic))
		{
			play_music = PlayerPrefs.GetInt(JsonHashIDs.PlayMusic);
		}
		
		UnitySystemConf.SystemData.m_SystemSetting.m_bPlayMusic = (1 == play_music);
		
		int play_sound = 1;
		if(PlayerPrefs.HasKey(JsonHashIDs.PlaySound))
		{
			play_sound = PlayerPrefs.GetInt(JsonHashIDs.PlaySound);
		}	
		UnitySystemConf.SystemData.m_SystemSetting.m_bPlaySound = (1 == play_sound);
		
		int push_msg = 1;
		if(PlayerPrefs.HasKey(JsonHashIDs.PushMsg))
		{
			push_msg = PlayerPrefs.GetInt(JsonHashIDs.PushMsg);		
		}
		UnitySystemConf.SystemData.m_SystemSetting.m_bPushMsg = (1 == push_msg);

		// Run effect defaults to the performance strategy's custom level as an int, and a saved
		// value replaces it.
		int effect = (int)PreformanceStrategy.Instance.customPreformanceLv;
		if(PlayerPrefs.HasKey(JsonHashIDs.RunEffect))
		{
			effect = PlayerPrefs.GetInt(JsonHashIDs.RunEffect);		
		}
		UnitySystemConf.SystemData.m_SystemSetting.m_nRunEffect =effect;
	}
	
	/// <summary>
	/// Load callbacks set the flags the startup coroutines poll, and some also finish setup of the
	/// loaded prefab.
	/// </summary>
	void OnLoadPreLoading(GameObject obj) { bPreLoading = true; UIPreLoading.Instance.InitPreLoading(); }
	void OnLoadPreAtlas(GameObject obj) { bPreAtlas = true; UI.OnRootLoadComplete(obj); }
	void OnLoginServer(GameObject go) { bLoginServerRes = true; }
	void OnSystemTip(GameObject obj) { bSystemTip = true; CSystemTip.Instance.ResetView(); }
	void OnNotice(GameObject go) { bNotice = true; }
	void OnLoadingLoadComplete(GameObject go){ bSceneLoading = true; }
	
	
	private void DeInit()
	{
		ResMgr.Resource.UFResource.DeInit();
	}
	private void Update()
	{
		if(Mgr.Instance == null)
			return;
		
		// Runs every frame, after the Instance check, for the UI manager and then the
		// item-compound effect.
		UI.Update();
		
		UIItemCompoundEffect.GetInit().Update();
	}
	private void OnDestroy()
	{
		m_Instatnce = null;
	}
}

internal class PropMgr
{
	private BossTowerTeamProp m_bossTeamProp = new BossTowerTeamProp();
	public BossTowerTeamProp BossTeamProp { get { return m_bossTeamProp; } }

	private WorldMapProp m_worldMapProp = new WorldMapProp();
	public WorldMapProp WorldMap { get { return m_worldMapProp; } }
}

internal class RPCMgr
{
	public AppInterface Remote { get { return _appImpl; } }
	public ClientInterface Client {get { return _clientImpl; } }

	private AppInterface _appImpl = new AppImpl();
	private ClientInterface _clientImpl = new ClientImpl();
	
	public delegate void VoidDelegate();


	private OnMsgRetCallback m_onMsgCallback = null;
	
	/// <summary>
	/// Write-only; each CallServer passes whatever callback was assigned last.
	/// </summary>
	public OnMsgRetCallback MsgCallback
	{
		set
		{
			m_onMsgCallback = value;
		}
	}

	public void CallServer(short code, object[] args)
	{
		// The short code both builds the packet and is cast to MessageKind to pick the message
		// being sent.
		Packet send = PackUtil.CreatePacket(code, args);
		UnitySystemConf.GameBaseAll.SendData((MessageKind)code, send, m_onMsgCallback);
	}
}
