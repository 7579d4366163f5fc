/*
 * Runs the loading screen that covers scene switches, as one shared object reached through
 * Instance. StartLoadScene sorts the target name into a SceneType with SetSceneName and activates
 * the panel. ActiveComplete then calls ShowOnEffect, which either plays an intro (an Animator clip
 * for battle, a TweenAlpha fade for fast switches and for leaving the shop or bar) or starts
 * loading at once through OnLoadAsset and SceneLoadingShow. After LoadEnd reports the finished
 * load, the panel closes directly or after an outro: fades end in OnAlphaFinished, and the
 * Animator path moves on only while OnUpdate is polled. playState, loadingState, bShowOff and
 * bLoadEnd decide when DeActive runs and fires the callbacks; the same object also swaps
 * background music per scene type and picks random loading tips and background pictures.
 */
using System.Collections.Generic;
using System;
using System.Security.Cryptography;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.Zip;


//=========================
// Desc  : 屏幕加载读取界面
//=========================


class UISceneLoading : UIBasePanel
{
    /// <summary>
    /// These five names are matched exactly in SetSceneName; other names are sorted by substring.
    /// </summary>
    public readonly string MainCitySceneName = "8_zhucheng";
    public readonly string LoginSceneName = "User_Login";
    public readonly string CreatPlayerSceneName = "8_dl_map";
    public readonly string ShopScene = "8_shop_map";
    public readonly string BarScene = "8_cj02_map";
    public SceneType m_SceneType = SceneType.none;
    /// <summary>
    /// SetSceneName copies the previous type into both this field and m_PreSceneType.
    /// bFastSwitchScene reads this one, while ShowOnEffect, ShowOffEffect and LoadEnd read
    /// m_PreSceneType.
    /// </summary>
    public SceneType m_SceneTypeLast = SceneType.none;
    public string m_LoadingSceneName = "Loading";
    public string m_SceneName = string.Empty;
    public string m_PreSceneName = string.Empty;
    public float fMusicVolume = 0.6f;
    /// <summary>
    /// Map ID whose track MapBGMusic holds; PalyBGMusic restarts the track when the world map's
    /// current MapID differs from it.
    /// </summary>
    private int nCurMapBGMusicID = 1;
    public bool bChangSceneComplete = false;
    public bool bShowOnEffect = false;


    public UI_ScenesLoadingUI m_UIInfo = null;
    public SceneLoadingShow m_UIShow = null;
    public Animator effAnima = null;
    public SceneType m_PreSceneType = SceneType.none;
    /// <summary>
    /// -1 means no intro effect, so LoadEnd closes the panel at once. 1 means an intro effect runs
    /// before loading starts. 2 is set for initBattle and for the battle outro, and OnEndAnimation
    /// closes the panel for any value other than 1.
    /// </summary>
    private int playState = -1;
    private enum LoadingState
    {
        none = -1,
        ShowOn,     //入
        ShowOff,    //出
        LoadingCompelte, //加载完成
    }
    /// <summary>
    /// Tells OnAlphaFinished whether the fade that just ended was the intro (start loading) or the
    /// outro (the panel may close).
    /// </summary>
    private LoadingState loadingState = LoadingState.none;
    /// <summary>
    /// StartLoadScene clears this and OnAlphaFinished sets it when a fade ends; the fade paths
    /// close only when it and bLoadEnd are both true.
    /// </summary>
    private bool bShowOff = true;
    public bool bInitLoadingEnd = false;
    public bool bPreLoadCommonRes = false;
    public bool bSceneChange = true;

    public GameObject LoginBGMusic = null;
    public bool bCityLoaded = false;
    public bool bLoadEmptyScene = false;
    private GameObject MainCityBGMusic = null;
    private GameObject MapBGMusic = null;
    private GameObject battleMusic = null;
    private GameObject BeatMusic = null;
    private OnSwitchComplete switchComplete = null;
    private OnSwitchComplete switchInst = null;
    private TweenAlpha[] effTAList = null;

    public UISceneLoading(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Storing itself here lets Instance hand back this object even when it was built directly
        // rather than through Instance.
        _install = this;
        base.DeActive();
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_ScenesLoadingUI>();
        // The progress driver is added at runtime rather than read from the prefab; StartProgress,
        // ActiveComplete, OnLoadAsset and the effect paths all go through it.
        m_UIShow = FrameObj.AddComponent<SceneLoadingShow>();
        effAnima = FrameObj.GetComponent<Animator>();
        effAnima.enabled = true;
        effTAList = m_UIInfo.m_Sprite_ShotChange.GetComponents<TweenAlpha>();//第一个是入场 第二个是出场 入场动画不带播放 需要代码手动触发
        for (int i = 0; i < effTAList.Length; i++)
        {
            effTAList[i].enabled = false;
            effTAList[i].enabled = false;
        }
        // Both fades share one handler, and loadingState at the moment a tween ends tells which
        // fade finished.
        EventDelegate.Add(effTAList[0].onFinished, OnAlphaFinished);
        EventDelegate.Add(effTAList[1].onFinished, OnAlphaFinished);

        m_UIInfo.m_effectUI.SetActive(false);
        m_UIInfo.m_GameObject_StarStar.SetActive(false);
        // The panel starts with the progress bar, black backdrop, background texture and star
        // object hidden.
        OnDisabledView(false);
    }

    #region public

    /// <summary>
    /// If MisaVia.LittlePackage.preLoadScene refuses the scene, nothing is reset and the panel stays
    /// as it was. _bGoOn, stored as bInitLoadingEnd, decides whether ActiveComplete releases
    /// resources. callBack runs from DeActive and switchInstBack runs from ChangeScene.
    /// </summary>
    public void StartLoadScene(string _sceneName, bool _bGoOn = true, OnSwitchComplete callBack = null, OnSwitchComplete switchInstBack = null)
    {
		if (!MisaVia.LittlePackage.preLoadScene(_sceneName))
		{
			return;
		}
        // These flags are reset so that values left by the previous load cannot satisfy the close
        // checks in LoadEnd and OnAlphaFinished for this one.
        bShowOff = false;
        bLoadEnd = false;
        loadingState = LoadingState.none;
        switchComplete = callBack;
        switchInst = switchInstBack;
        // SetSceneName moves the current type into m_SceneTypeLast and m_PreSceneType before it
        // sorts the new name, so the checks below compare the old scene with the new one.
        SetSceneName(_sceneName);
        bInitLoadingEnd = _bGoOn;
        Active(null);
        // This is true only when entering the main city with no earlier scene type recorded, as on
        // the first switch after startup.
        bool showUpdateMapBgd = (SceneType.none == m_SceneTypeLast || m_SceneTypeLast == SceneType.none)
            && (SceneType.mainCity == m_SceneType);

        // A new random background is fetched for map and battle loads and for that first main-city
        // entry; other loads keep the previous picture.
        if (SceneType.map == m_SceneType || SceneType.initBattle == m_SceneType || SceneType.battle == m_SceneType
            || showUpdateMapBgd)
        {
			UpdateLoadingBg();
        }

        if (m_SceneTypeLast == SceneType.mainCity && SceneType.map == m_SceneType)
        {
            StaticMethod.IsMustPopRechargePack();
        }
    }


    /// <summary>
    /// 开始进度加载
    /// </summary>
    public void StartProgress(int dValue = 0)
    {
        // This does nothing until InitView has created m_UIShow.
        if (null == m_UIShow) return;
        m_UIShow.ResetLoadCount(dValue);
    }


    /// <summary>
    /// 当打开界面的时候会触发
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        frameObj.transform.localPosition = new Vector3(0, 0, -2000.0f);
        m_UIShow.Active();
        // When bInitLoadingEnd is false, the resources already loaded are kept across this switch.
        if (bInitLoadingEnd)
        {
            Game.ResourceManager.Instance.Release();
        }
        bChangSceneComplete = false;
        // The fade sprite stays hidden unless ShowOnEffect picks a fade path and shows it.
        m_UIInfo.m_Sprite_ShotChange.gameObject.SetActive(false);
        ShowOnEffect();

        GameObject ChantCityPowerUpLayer = m_UIInfo.m_common_ui_xingdian.gameObject;
        ChangeRenderQueue.SetTargetRenderQueue(ChantCityPowerUpLayer, 31000);
    }

    /// <summary>
    /// 开始加载资源
    /// </summary>
    private void OnLoadAsset(bool bProcess = true)
    {
        // Every panel except the loading screen and the three listed here is closed before the new
        // scene loads.
        Mgr.UI.DeActiveAll(new FrameID[] { FrameID.FRAME_SCENESLOADING,  FrameID.SELHERO_FRAME, FrameID.FRAME_BLACKLINE, FrameID.FRAME_GAMESTART, });
        m_UIInfo.m_ProgressBar_loading.value = 0;
        // Only map loads ask the resource manager for extra map resources. CreatPlayer has an
        // empty case, and other types do nothing here.
        switch( m_SceneType )
        {
            case SceneType.map:
                {
                    Game.ResourceManager.Instance.LoadMapLoadRes();
                }
                break;
            case SceneType.CreatPlayer:
                {
                }
                break;
        }

        ShowLoadingInfo();
        // The fade intro calls this with bProcess false and leaves the performance flag alone;
        // every other caller passes true.
        if (bProcess)
        {
            PreformanceStrategy.Instance.bChangPreformance = false;
        }

        m_UIShow.LoadScene(m_SceneName, bProcess);
    }

    private void OnAlphaFinished()
    {
        // Example: on a fast return to the main city, ShowOnEffect sets ShowOn and plays fade 0.
        // When that fade ends it lands here and starts loading.
        if (LoadingState.ShowOn == loadingState) //入场完成 开始进度加载
        {
            OnLoadAsset(false);
        }
        else if (LoadingState.ShowOff == loadingState || LoadingState.LoadingCompelte == loadingState)//出场完成
        {
            // The outro fade has ended, so the panel closes here only if LoadEnd already ran;
            // otherwise LoadEnd does the closing later.
            bShowOff = true;
            if (bShowOff && bLoadEnd)
            {
                DeActive();
            }
        }
    }

    public void ShowOnEffect()
    {
        // The branches are checked in order, so a battle target wins over the fast-switch and
        // shop/bar checks.
        loadingState = LoadingState.ShowOn;

        if (m_SceneType == SceneType.battle)
        {
            playState = 1;
            bShowOnEffect = true;
            m_UIInfo.m_effectUI.SetActive(true);
            OnDisabledView(false);
            isPlayAnima = true;
            effAnima.enabled = true;
            // The first clip is played from time zero, and Update(0f) applies its first frame at
            // once; OnUpdate notices when the clip ends and starts loading.
            effAnima.Play("anim_ui_baiyechuang1", 0, 0);
            effAnima.Update(0f);
            return;
        }
        else if (m_SceneType == SceneType.initBattle)
        {
            // No intro here: the loading view is shown and loading starts straight away. playState
            // 2 keeps LoadEnd off its no-effect branch.
            playState = 2;
            Mgr.UI.DeActive(FrameID.SELHERO_FRAME);
            OnDisabledView(true);
            m_UIInfo.m_effectUI.SetActive(false);
            effAnima.enabled = false;
            Game.ResourceManager.Instance.ReqLoadGameObject_ChangeMap();
            m_UIShow.ResetLoadCount(0);
            OnLoadAsset(true);
            return;
        }
        else if (m_SceneType == SceneType.newbieBattle)
        {
            // This works like initBattle, but the loading view stays hidden and playState is -1,
            // so LoadEnd closes the panel immediately.
            playState = -1;
            OnDisabledView(false);
            m_UIInfo.m_effectUI.SetActive(false);
            effAnima.enabled = false;
            Game.ResourceManager.Instance.ReqLoadGameObject_ChangeMap();
            m_UIShow.ResetLoadCount(0);
            OnLoadAsset(true);
            return;
        }
        else if (bFastSwitchScene)
        {
            // Loading does not start here; it begins in OnAlphaFinished once fade 0 has finished.
            playState = 1;
            OnDisabledView(false);
            effAnima.enabled = false;
            m_UIInfo.m_Sprite_ShotChange.gameObject.SetActive(true);
            effTAList[0].enabled = true;
            effTAList[0].ResetToBeginning();
            return;
        }
        else if (m_PreSceneType == SceneType.ShopScene || m_PreSceneType == SceneType.BarScene)
        {
            playState = 1;
            OnDisabledView(false);
            m_UIInfo.m_Sprite_ShotChange.gameObject.SetActive(true);
            effAnima.enabled = false;
            effTAList[0].enabled = true;
            effTAList[0].ResetToBeginning();
            return;
        }
        else
        {
            // By default the loading view is shown and the scene loads with no intro effect.
            playState = -1;
            OnDisabledView(true);
            m_UIInfo.m_effectUI.SetActive(false);
            OnLoadAsset(true);
            return;
        }
    }

    public void ShowOffEffect()
    {
        // The outro fade plays only on the two fade paths; on every other path this call only
        // changes loadingState.
        loadingState = LoadingState.ShowOff;
        if (playState != -1)
        {
            if (bFastSwitchScene)
            {
                effTAList[1].enabled = true;
                effTAList[1].ResetToBeginning();
            }
            else if (m_PreSceneType == SceneType.ShopScene || m_PreSceneType == SceneType.BarScene)
            {
                effTAList[1].enabled = true;
                effTAList[1].ResetToBeginning();
            }
        }
    }

    /// <summary>
    /// LoadEnd sets this and StartLoadScene clears it; together with bShowOff it decides when the
    /// fade paths may close.
    /// </summary>
    bool bLoadEnd = false;
    public void LoadEnd()
    {
        bLoadEnd = true;
        loadingState = LoadingState.LoadingCompelte;
        if (playState == -1)
        {
            DeActive();
        }
        else
        {
            // The fade paths close here only if the outro fade has already finished; otherwise
            // OnAlphaFinished closes the panel when it ends.
            if (bFastSwitchScene)
            {
                if (bShowOff && bLoadEnd)
                {
                    DeActive();
                }
            }
            else if (m_PreSceneType == SceneType.ShopScene || m_PreSceneType == SceneType.BarScene)
            {
                if (bShowOff && bLoadEnd)
                {
                    DeActive();
                }
            }
            else if (m_SceneType == SceneType.battle)
            {
                // For battle, the second clip is the outro. When it ends, OnUpdate sees playState
                // 2, poses the first clip at its start, and OnEndAnimation closes the panel.
                m_UIInfo.m_effectUI.SetActive(true);
                playState = 2;
                OnDisabledView(false);
                isPlayAnima = true;
                effAnima.Play("anim_ui_baiyechuang2", 0, 0);
                effAnima.Update(0f);
            }
            else
            {
                OnDisabledView(false);
                DeActive();
            }
        }
        // The fight start is signalled for all three battle types whatever close path ran above,
        // even while the panel still waits on a fade.
        if (m_SceneType == SceneType.initBattle || m_SceneType == SceneType.battle || m_SceneType == SceneType.newbieBattle)
        {
            GameAllEx.Instance.FightStart();
        }
        bSceneChange = true;
    }

    bool isPlayAnima = false;
    public void OnUpdate()
    {
        // Only the battle paths set isPlayAnima, so this method does nothing for other scene
        // types.
        if (!isPlayAnima) return;
        AnimatorStateInfo animatorInfo = effAnima.GetCurrentAnimatorStateInfo(0);
        // normalizedTime reaches 1 once the current clip has played through one time.
        if (animatorInfo.normalizedTime >= 1.0f)
        {
            // playState 1 means the intro clip just ended, so the second clip is posed at its
            // first frame before loading starts; otherwise the first clip is posed.
            if (playState == 1)
            {
                effAnima.Play("anim_ui_baiyechuang2", 0, 0);
                effAnima.Update(0f);
            }
            else
            {
                effAnima.Play("anim_ui_baiyechuang1", 0, 0);
                effAnima.Update(0f);
            }
            OnEndAnimation();
        }
    }

    void OnEndAnimation()
    {
        // After the intro, the loading view is shown and loading starts, the same way the
        // initBattle path does it.
        if (playState == 1)
        {
            OnDisabledView(true);
            Mgr.UI.DeActive(FrameID.SELHERO_FRAME);
            m_UIInfo.m_effectUI.SetActive(false);
            bShowOnEffect = false;
            Game.ResourceManager.Instance.ReqLoadGameObject_ChangeMap();
            m_UIShow.ResetLoadCount(0);
            OnLoadAsset(true);

        }
        else
        {
            // 加载完毕隐藏进度条
            DeActive();
        }
        // Cleared here so OnUpdate stays idle until LoadEnd starts the outro and sets the flag
        // again.
        isPlayAnima = false;
    }

    /// <summary>
    /// 当进入新地图 视图才会关闭
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        // ActiveComplete sets this false again, so it is true only between a close and the next
        // activation.
        bChangSceneComplete = true;
        m_UIInfo.m_effectUI.SetActive(false);
        Mgr.UI.DeActive(FrameID.FRAME_BLACKLINE);
        if (switchComplete != null)
        {
            // switchComplete is not cleared, so a later DeActive calls it again unless
            // StartLoadScene has replaced it.
            switchComplete(m_SceneType);
        }
        GameAllEx.Instance.SwitchSceneComplete(m_SceneType);
    }


    void UpdateShadow()
    {
        GameObject gPlayerLight = GameObject.Find("PlayerShadowLight");
        // A scene without this object is left as it is; otherwise the light follows the
        // performance shadow setting.
        if (!gPlayerLight)
        {
            return;
        }

        if (!PreformanceStrategy.Instance.bShadowOn)
        {       
            gPlayerLight.SetActive(false);
            return;
        }

        gPlayerLight.SetActive(true);
    }


    public bool bFastSwitchScene
    {
        get
        {
            // Example: going from map to main city after an earlier city visit gives true. The
            // very first city entry gives false, because bCityLoaded is only set in ChangeScene.
            if (SceneType.mainCity == m_SceneType && SceneType.none != m_SceneTypeLast && Instance.bCityLoaded)
            {
                return true;
            }
            else if (SceneType.BarScene == m_SceneType)
            {
                return true;
            }
            else if (SceneType.ShopScene == m_SceneType)
            {
                return true;
            }

            return false;
        }
    }

	public void SetSceneName(string _sceneName)
	{
		// Both previous-type fields receive the same value here.
		m_SceneTypeLast = m_SceneType;
		m_PreSceneType = m_SceneType;
		m_PreSceneName = m_SceneName;

		m_SceneName = _sceneName;
		if (m_SceneName == LoginSceneName)
		{
			m_SceneType = SceneType.login;
		}
		else if (m_SceneName == MainCitySceneName)
		{
			m_SceneType = SceneType.mainCity;
		}
		else if (m_SceneName.Contains("worldmap_"))
		{
			m_SceneType = SceneType.map;
		}
		else if (m_SceneName.Contains("5_"))
		{
			switch (m_SceneName)
			{
			case "5_firstbattle":
				m_SceneType = SceneType.newbieBattle;
				break;
			case "5_zhucheng_tut":
			case "5_long_boss":
			case "5_processScene":
				m_SceneType = SceneType.initBattle;
				break;
			default:
				m_SceneType = SceneType.battle;
				break;
			}

			// The newbie type is kept only when the world map's PassID is 3; any other value turns
			// it into a normal battle.
			if (m_SceneType == SceneType.newbieBattle && 3 != Mgr.Prop.WorldMap.PassID)
			{
				m_SceneType = SceneType.battle;
			}
		}
		else if (m_SceneName == CreatPlayerSceneName)
		{
			m_SceneType = SceneType.CreatPlayer;
		}
		else if (m_SceneName == ShopScene)
		{
			m_SceneType = SceneType.ShopScene;
		}
		else if (m_SceneName == BarScene)
		{
			m_SceneType = SceneType.BarScene;
		}

		// Listeners are told on every call, even when the type did not change.
		GameAllEx.Instance.SwitchSceneStart(m_SceneType);
	}

    public void ChangeScene(SceneType enst)
    {
        switch (enst)
        {
            case SceneType.mainCity:
                {
                    GameObject cameraAni = GameObject.Find("CameraAni");
                    if (cameraAni != null)
                    {
                        cameraAni.AddComponent<CameraAnim>();
                    }
                    // Setting this is what lets later returns to the city count as fast switches
                    // in bFastSwitchScene.
                    bCityLoaded = true;
                    Mgr.UI.Active(FrameID.FRAME_ACHIEVEMENTLVUP, null, true, eUIPrioType.Prio_Default);
                    Mgr.UI.Active(FrameID.FRAME_OPENGIFT, null, true, eUIPrioType.Prio_Default);
                }
                break;
            case SceneType.map:
                {
                    Mgr.UI.Active(FrameID.MAP_FRAME, null, true, eUIPrioType.Prio_Default);
                    Mgr.UI.Active(FrameID.FRAME_ACHIEVEMENTLVUP, null, true, eUIPrioType.Prio_Default);
                    Mgr.UI.Active(FrameID.FRAME_OPENGIFT, null, true, eUIPrioType.Prio_Default);
                }
                break;
            case SceneType.battle:
            case SceneType.initBattle:
                {
                    Mgr.UI.DeActive(FrameID.FRAME_ACHIEVEMENTLVUP);
                }
                break;
            case SceneType.BarScene:
                {
                    Mgr.UI.DeActive(FrameID.FRAME_ACHIEVEMENTLVUP);
                    Mgr.UI.Active(FrameID.FRAME_BAR, null, true, eUIPrioType.Prio_Default);
                    Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
                    Transform cameraTrans = GameObject.Find("Cj02_map_Camera").transform;
                    // Each entry into the bar shifts this camera 7 units along world z from
                    // wherever it currently is.
                    cameraTrans.position = new Vector3(cameraTrans.position.x, cameraTrans.position.y, cameraTrans.position.z + 7.0f);
                }
                break;
            case SceneType.ShopScene:
                {
                    Mgr.UI.DeActive(FrameID.FRAME_ACHIEVEMENTLVUP);
                    Mgr.UI.Active(FrameID.FRAME_SHOP, null, true, eUIPrioType.Prio_Default);
                    Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
                }
                break;
            case SceneType.none:
                break;
            case SceneType.login:
                break;
        }

        UpdateShadow();
        Mgr.UI.HoldOnLastPanel();
        if (switchInst != null)
        {
            // switchInst receives m_SceneType, not the enst argument.
            switchInst(m_SceneType);
        }
    }
    #endregion

    #region Music
    public void StopbattleBGMusic()
    {
        if (battleMusic)
        {
            MusicPlayer.DestoryMusic(battleMusic);
            battleMusic = null;
        }
    }

    public void PalyBGMusic(SceneType enst)
    {
        // Creating a player, the shop and the bar keep whatever music is already playing.
        if (SceneType.CreatPlayer == enst || enst == SceneType.ShopScene || enst == SceneType.BarScene)
        {
            return;
        }

        // Login, city and battle tracks are destroyed on each switch. The map track is only
        // paused, so a return to the same map can resume it.
        if (LoginBGMusic)
        {
            MusicPlayer.DestoryMusic(LoginBGMusic);
            LoginBGMusic = null;
        }

        if (MainCityBGMusic)
        {
            MusicPlayer.DestoryMusic(MainCityBGMusic);
            MainCityBGMusic = null;
        }

        if (MapBGMusic)
        {
            MapBGMusic.audio.Pause();
        }

        // Entering the main city drops the map track, so the next map visit starts it fresh.
        if (SceneType.mainCity == enst)
        {
            MusicPlayer.DestoryMusic(MapBGMusic);
            MapBGMusic = null;
        }

        if (battleMusic)
        {
            MusicPlayer.DestoryMusic(battleMusic);
            battleMusic = null;
        }

        switch (enst)
        {
            case SceneType.login:
                if (null == LoginBGMusic)
                {
                    LoginBGMusic = MusicPlayer.StartPlayMusic("track_login", true, fMusicVolume, false);
                }
                break;
            case SceneType.mainCity:
                if (null == MainCityBGMusic)
                {
                    MainCityBGMusic = MusicPlayer.StartPlayMusic("track_maincity", true, fMusicVolume, false);
                }
                break;
            case SceneType.map:
                if (null == MapBGMusic)
                {
                    MapBGMusic = MusicPlayer.StartPlayMusic("track_area" + Mgr.Prop.WorldMap.MapID, true, fMusicVolume, false);
                    nCurMapBGMusicID = Mgr.Prop.WorldMap.MapID;
                }
                else if (nCurMapBGMusicID != Mgr.Prop.WorldMap.MapID)
                {
                    MusicPlayer.DestoryMusic(MapBGMusic);
                    MapBGMusic = MusicPlayer.StartPlayMusic("track_area" + Mgr.Prop.WorldMap.MapID, true, fMusicVolume, false);
                    nCurMapBGMusicID = Mgr.Prop.WorldMap.MapID;
                }
                else
                {
                    // On the same map, the paused track is resumed.
                    MapBGMusic.audio.Play();
                }
                break;
            case SceneType.battle:
            case SceneType.initBattle:
            case SceneType.newbieBattle:
                if (null == battleMusic)
                {
                    battleMusic = MusicPlayer.StartPlayMusic(StaticMethod.AdjustSoundResName(Mgr.Prop.WorldMap.Config.m_Music), true, fMusicVolume, false);
                }
                break;
            case SceneType.none:
                break;
            default:
                // Scene types not listed above start the area track only when none exists, and
                // they do not update nCurMapBGMusicID.
                if (null == MapBGMusic)
                {
                    MapBGMusic = MusicPlayer.StartPlayMusic("track_area" + Mgr.Prop.WorldMap.MapID, true, fMusicVolume, false);
                }
                break;
        }
    }

    public void BeatMusicTime(bool bOpen)
    {
        if (null != battleMusic)
        {
            // The battle track receives !bOpen. Any old overlay track is then replaced, and when
            // bOpen is false the overlay is only removed.
            MusicPlayer.SetOneMusicPlay(battleMusic, !bOpen);
        }

        if (BeatMusic)
        {
            MusicPlayer.DestoryMusic(BeatMusic);
            BeatMusic = null;
        }

        if (bOpen && null == BeatMusic)
        {
            BeatMusic = MusicPlayer.StartPlayMusic("track_beatgame", true, fMusicVolume, true);
        }
    }

    public void StoryLineMusicTime(string mucic, bool loop, bool bOpen)
    {
        // This follows the same flow as BeatMusicTime, but with a named track and a loop flag; the
        // name goes through AdjustSoundResName first.
        mucic = StaticMethod.AdjustSoundResName(mucic);
        if (null != battleMusic)
        {
            MusicPlayer.SetOneMusicPlay(battleMusic, !bOpen);
        }

        if (BeatMusic)
        {
            MusicPlayer.DestoryMusic(BeatMusic);
            BeatMusic = null;
        }

        if (bOpen && null == BeatMusic)
        {
            BeatMusic = MusicPlayer.StartPlayMusic(mucic, loop, fMusicVolume, true);
        }
    }
    #endregion

	/// <summary>
	/// The object is created on the first Instance read unless the constructor already stored one.
	/// </summary>
	private static UISceneLoading _install = null;
    public static UISceneLoading Instance
    {
        get
        {
			if (_install == null)
			{
				_install = new UISceneLoading(FrameID.FRAME_SCENESLOADING, Enum_PrefabName.UI_ScenesLoading);
			}
            return _install;
        }
    }

    #region Tips
    void ShowLoadingInfo()
    {
        int iLevel = UnitySystemConf.SystemData.m_ucLevel;
        // The tip index comes from the 20-level band ending at the next multiple of ten. Example:
        // level 37 gives 40 and 20, and Random.Range(20, 40) returns 20 to 39; level 5 gives 10
        // and -10, clamped to 1, so 1 to 9.
        int iIndexBig = (iLevel / 10 + 1) * 10;
        int iIndexSmall = iIndexBig - 20;
        if (iIndexSmall < 1)
        {
            iIndexSmall = 1;
        }
        int iRandom = UnityEngine.Random.Range(iIndexSmall, iIndexBig);
        string strValue = DataHelper.GetValue_ByIndex_AttributeName("LoadingInfo" + iRandom).m_Name;
        m_UIInfo.m_Label_LoadingInfo.text = strValue;
    }
    #endregion


    void OnDisabledView(bool bflag)
    {
        // true shows the loading bar, black backdrop, background texture (when present) and star
        // object; false hides them.
        m_UIInfo.m_LoadingBarPos.SetActive(bflag);
        m_UIInfo.m_Sprite_bgblack.gameObject.SetActive(bflag);
        if (null != m_UIInfo.m_texBkgnd)
        {
            m_UIInfo.m_texBkgnd.gameObject.SetActive(bflag);

        }
        m_UIInfo.m_GameObject_StarStar.SetActive(bflag);
    }

    private int m_nBkgndIdx = -1;
    private void UpdateLoadingBg()
    {
        if (null == m_UIInfo.m_texBkgnd)
        {
            return;
        }

        // 4 is the fallback when the config entry reports an error.
        int bkgndPics = 4;
        CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("LoadingBkgndPicCount");
        if (!element.GetError())
        {
            bkgndPics = Int32.Parse(element.m_Value);
        }

        // Random.Range with ints excludes the upper bound, so 4 pictures give indexes 1 to 3. The
        // index is written as two digits, for example 3 becomes "03.unity3d".
        int nIdx = UnityEngine.Random.Range(1, bkgndPics);
        if (nIdx == m_nBkgndIdx)
        {
            return;
        }

        string url = ResPathMgr.GetRemoteAssetPath(ResPathMgr.UIFrames, "LoadingBG/" + String.Format("{0:D2}.unity3d", nIdx), false);
        if (null != m_UIInfo)
        {
            // The texture stays hidden until OnReqBytesCallback shows it, and it stays hidden when
            // the download fails or returns no bytes.
            m_UIInfo.m_texBkgnd.gameObject.SetActive(false);
            m_UIInfo.StartCoroutine(CorotineWWW(url));
        }
    }

    private void OnReqBytesCallback(byte[] bytes)
    {
        if (bytes == null || bytes.Length < 1)
        {
            return;
        }

        if (null == m_UIInfo.m_texBkgnd)
        {
            return;
        }

        // The widget size is only the starting size, since LoadImage resizes the texture to the
        // image it decodes.
        Texture2D tex = new Texture2D(m_UIInfo.m_texBkgnd.width, m_UIInfo.m_texBkgnd.height, TextureFormat.RGB24, false);
        if (null == tex)
        {
            return;
        }

        tex.LoadImage(bytes);
        // The previous texture is destroyed before the new one takes its place, so repeated
        // downloads do not pile up textures.
        if (null != m_UIInfo.m_texBkgnd && m_UIInfo.m_texBkgnd.mainTexture != null)
        {
            UnityEngine.Object.DestroyImmediate(m_UIInfo.m_texBkgnd.mainTexture);
            m_UIInfo.m_texBkgnd.mainTexture = null;
        }

        m_UIInfo.m_texBkgnd.mainTexture = tex;
        m_UIInfo.m_texBkgnd.gameObject.SetActive(true);
    }

    private System.Collections.IEnumerator CorotineWWW(string strPath)
    {
        UnityEngine.WWW www = new UnityEngine.WWW(strPath);
        yield return www;

        // Only an error-free response reaches the callback, and the WWW is disposed in either
        // case.
        if (www != null && string.IsNullOrEmpty(www.error))
        {
            OnReqBytesCallback(www.bytes);
        }
        www.Dispose();
        yield break; // 执行结束返回
    }
}
