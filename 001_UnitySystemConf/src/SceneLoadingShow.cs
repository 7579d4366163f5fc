/*
 * Drives the loading screen for a scene switch and moves its progress bar at a steady pace. Active
 * resets the counters, then LoadScene starts a coroutine that frees the previous scene bundle and
 * waits for the loading UI. It can fetch a missing scene archive and opens the scene bundle before
 * loading the level asynchronously. While that runs, Update reads loaded and expected asset counts
 * and nudges the bar a fixed step toward their ratio every second frame. Once the coroutine sets
 * stepRatio to 1, the bar keeps stepping each frame until it is full and LoadEnd fires once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class SceneLoadingShow : MonoBehaviour {
	AsyncOperation async;

	bool bStartLoad = false;
	bool bEndLoad = false;
	/// <summary>
	/// Target fraction the bar moves toward; it is never allowed below the shown progress, so the
	/// bar cannot go backwards.
	/// </summary>
	float stepRatio = 0;
	float progress = 0;

	int LoadCount = 0;

	int rate = 0;

	void Update() {
		if (bStartLoad) {
			// Progress is sampled only on every second frame while the coroutine runs.
			rate++;
			if (rate >= 2) {
                rate = 0;
				//显示进度				
				stepRatio = LoadNum / (float)LoadCount;
				
				if (stepRatio < progress) {
					stepRatio = progress;
				}
				
				ShowProgress();
				
				
				// A failed download or bundle load sets the state to Failed and ends the
				// coroutine, so this restarts the whole load while the dynamic-download flag is
				// set.
				if(SdkConector.g_bUseDynamicDownLoadRes == true && m_eSDlSt == eSceneDownLoadState.eSDLSt_Failed)
				{
					ILog.Debug("vallanor try again LoadScene");
				
					m_eSDlSt = eSceneDownLoadState.eSDLSt_Start;
					StartCoroutine(LoadScene());
				}
			}
			
		} else {
			//两个小阶段之间
			if (stepRatio == 1) {
				ShowProgress();
			}
		}
		
		//计算进度条的部分
		UISceneLoading.Instance.OnUpdate();
	}
	
	public void Active() {
		progress = 0;
		stepRatio = 0;
        exceptNum = UIPrefabPool.Instance().m_count;//预加载后不用变换它了，大厅里所有预加载资源固定刚好对应场景的背景图那一部分
		// This runs before delayFrame is refreshed below, so the count uses the delay chosen on
		// the previous Active call (5 on the first).
		ResetLoadCount();
		//新场景开始加载
		bEndLoad = false;


        //根据进场景场景技术步长尽可能保持进度条匀速增长 注意： hardcode delayFrame 与 stepAdRadio
        delayFrame = GetDelayFrame();
		stepAddRatio = GetStepAddRatio();
	}

	private int delayFrame = 5;
	private float stepAddRatio = 0.03f;
	
	//等待Loading界面创建后，开启后场景加载
	public void LoadScene(string sceneName, bool bProcess = true) {
		m_bProcess = bProcess;
		if (!bProcess) {
			// With processing off the bar starts full, so ShowProgress never steps it and only
			// waits for loading to finish.
			progress = 1;
		}
		
		bStartLoad = true;
		StartCoroutine(LoadScene());
	}

	/// <summary>
	/// Pool instance count taken at Active; it is removed from both the total and the loaded count
	/// so earlier pooled UI doesn't skew the ratio.
	/// </summary>
	int exceptNum = 0;

	//reload after reload
	public void ResetLoadCount(int dValue = 0) {
		if (dValue != 0) {
			LoadCount = dValue;
			return;
		}
		
        // Example: pool count 10, exceptNum 4, resource count 20, delayFrame 2 gives 6 + 20 + 2 =
        // 28. The extra frames keep the ratio below 1 even when every asset is done, so only the
        // coroutine can finish the bar.
        LoadCount = UIPrefabPool.Instance().m_count - exceptNum;
        LoadCount += Game.ResourceManager.Instance.LoadCount + delayFrame; //imp:add delayframe to avoid 100% while calcuting progress,加5帧时间，防止进度条合成阶段超过100%
	}

	int LoadNum {
		get {
			//UI加载个数 - 场景ui不计入加载个数，等待异步合并后统一计算
			
			//Unity2D 已经自动把图集包含的小图 做了_child_assetPath映射 Game finish == Refsount finish == pool finish
			int LoadedSum = Game.ResourceManager.Instance.LoadCount - Game.ResourceManager.Instance.m_CurrentAllTaskCount;
			
			LoadedSum += UIPrefabPool.Instance().m_LoadCompleteCount - exceptNum;//异步加载的实例化ui ：Pool UI需要初始化后才能加入引用计数pool
			return LoadedSum;
		}
	}

    private eSceneDownLoadState m_eSDlSt = eSceneDownLoadState.eSDLSt_Complete;

    private bool m_bProcess = true;

    /// <summary>
    /// Scenes listed here are never downloaded, even when no local copy exists.
    /// </summary>
    static List<string> m_lstSceneNameInPackage = new List<string>() { 
        "TheFirstScene", 
        "User_Login", 
        "Loading",
        "5_firstbattle",
        "5_jiedao_d",
        "8_zhucheng",
        "worldmap_1",
        "5_adrzy_boss",
        "5_long_boss",
        "5_mudi_boss",
        "5_pingyuan_a",
        "8_cj02_map"
    };

	bool IsSceneBuildInPk(string strSceneName)
	{
        return strSceneName.CompareTo("User_Login") == 0;
	}
	
	IEnumerator LoadScene() {
        // The previous scene's bundle is kept until the next switch and released here.
        DisposAssetBundle();

		SceneType preSceneType = UISceneLoading.Instance.m_PreSceneType;
		if (preSceneType == SceneType.battle) {
			yield return null;
			// Leaving a battle frees unused assets first, with a frame on each side of the
			// cleanup.
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
			yield return null;
		}
		
		if (!UISceneLoading.Instance.bFastSwitchScene) {
			while (!UISceneLoading.Instance.bInitLoadingEnd) {
				yield return null;
			}
		
			//城市切换 需要 等待200帧，防止城市是红色
			while (!Game.ResourceManager.Instance.ChangemapReloadResourceReady()) {
				yield return null;
			}
		}

		m_eSDlSt = eSceneDownLoadState.eSDLSt_Complete;
		string strSceneFilePath = ResPathMgr.GetRemoteAssetPath(ResPathMgr.m_ScenesPath, UISceneLoading.Instance.m_SceneName + ".unity3d",false);
		
		// The download is tried only when dynamic download is on, the scene file is not stored
		// locally and the scene is not in the package list.
		if(SdkConector.g_bUseDynamicDownLoadRes == true && ResPathMgr.CheckLocalPersistentAssetFile(ResPathMgr.m_ScenesPath, UISceneLoading.Instance.m_SceneName + ".unity3d") == false
			&& m_lstSceneNameInPackage.Contains(UISceneLoading.Instance.m_SceneName) == false)
		{
			string strDownLoadFilePath = "http://vp-resource.example/android/v10501/";
			
			strDownLoadFilePath += ResPathMgr.m_ScenesPath;
            strDownLoadFilePath += UISceneLoading.Instance.m_SceneName + ".zip";

			ILog.Debug("vallanor try download " + strDownLoadFilePath);

			m_eSDlSt = eSceneDownLoadState.eSDLSt_Start;

            WWW wwwExtLoader = new WWW(strDownLoadFilePath);
			yield return wwwExtLoader;
			
			if(wwwExtLoader.isDone && string.IsNullOrEmpty(wwwExtLoader.error))
			{
				string strFile = ResPathMgr.GetLocalPersistentAssetPath(ResPathMgr.m_ScenesPath, UISceneLoading.Instance.m_SceneName + ".unity3d");
                Downloader.CreateFileSynch(strFile, wwwExtLoader.bytes);
				// The path is rebuilt after the file is written.
				strSceneFilePath = ResPathMgr.GetRemoteAssetPath(ResPathMgr.m_ScenesPath, UISceneLoading.Instance.m_SceneName + ".unity3d",false); 
				
				m_eSDlSt = eSceneDownLoadState.eSDLSt_Complete;
				
				yield return new WaitForSeconds(0.3f);
				
			}else{
				ILog.Warn("vallanor use default scene " + wwwExtLoader.error);
				wwwExtLoader.Dispose();
				
				m_eSDlSt = eSceneDownLoadState.eSDLSt_Failed;
				yield break;
			}
			
			wwwExtLoader.Dispose();
		}
			
		//3.异步加载下一个场景
		if(!IsSceneBuildInPk(UISceneLoading.Instance.m_SceneName)) {
            // The scene bundle must be loaded and kept in the field so LoadLevelAsync can find the
            // scene by name; the last server version is the cache key.
            sceneAssetBundle = WWW.LoadFromCacheOrDownload(strSceneFilePath, InitServerConfig.m_nLastVersion);
            yield return sceneAssetBundle;
            if (!string.IsNullOrEmpty(sceneAssetBundle.error)) {
                LanraTra.SAY("LoadFromCacheOrDownload Scene failed:" + UISceneLoading.Instance.m_SceneName + " error:" + sceneAssetBundle.error);
                m_eSDlSt = eSceneDownLoadState.eSDLSt_Failed;
                yield break;
            }
		}

        async = Application.LoadLevelAsync(UISceneLoading.Instance.m_SceneName);
        yield return async;
		
		
		SceneType sceneType = UISceneLoading.Instance.m_SceneType;
		if (m_bProcess == true && sceneType != SceneType.mainCity) {
			//切换到非大厅，需要gc下
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
		}

		// Clearing this flag stops the sampling in Update; stepRatio = 1 then lets the bar run to
		// full.
		bStartLoad = false;
		
		//show effect do unload unuse resource, minimumn scale loading resource
        UISceneLoading.Instance.ShowOffEffect();

        stepRatio = 1;
	}

    public void DisposAssetBundle()
    {
        if(IsSceneBuildInPk(UISceneLoading.Instance.m_PreSceneName))
            return;

        if (sceneAssetBundle != null)
        {
            ILog.Debug("Unload Scene " + UISceneLoading.Instance.m_PreSceneName);
            if (null != sceneAssetBundle.assetBundle)
                sceneAssetBundle.assetBundle.Unload(false);

            sceneAssetBundle.Dispose();
            sceneAssetBundle = null;
        }
    }

    void ShowProgress() {
		if (bEndLoad) {
			return;
		}
		
		// Example: with a step of 0.03 from 0, the bar passes 1 on the 34th call (0.99 after 33,
		// 1.02 after 34).
		if (stepRatio > progress && progress < 1) {
			progress += stepAddRatio;
		}

		UISceneLoading.Instance.m_UIInfo.m_ProgressBar_loading.value = progress;
		
		//加载结束
		if (progress >= 1 && !bStartLoad) {
			bEndLoad = true;
			UISceneLoading.Instance.LoadEnd();
		
		}
	}
	
	WWW sceneAssetBundle = null;

	int GetDelayFrame() {
		//根据进场景场景技术步长尽可能保持进度条匀速增长
		if (SceneType.mainCity == UISceneLoading.Instance.m_SceneType &&
			!UISceneLoading.Instance.bCityLoaded) {
			return 5;
		}

		if (UISceneLoading.Instance.bFastSwitchScene) {
			return 0;
		}

		return 2;
	}

	float GetStepAddRatio() {
		//根据进场景场景技术步长尽可能保持进度条匀速增长
		if (SceneType.mainCity == UISceneLoading.Instance.m_SceneType) {
			return 0.05f;
		}

		if (SceneType.CreatPlayer == UISceneLoading.Instance.m_SceneType)
		{
			return 0.05f;
		}

		if (UISceneLoading.Instance.bFastSwitchScene) {
			return 0.2f;
		}

		return 0.03f;
	}
}
