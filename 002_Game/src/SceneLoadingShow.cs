/*
 * Drives the loading screen for a scene switch. LoadScene starts a coroutine that frees the
 * previous scene bundle and waits for the loading UI and resource manager. It may then download
 * and save the scene archive, load the scene bundle, and load the level asynchronously. Meanwhile,
 * every second frame, Update turns counts of finished resource and UI-prefab loads into a target
 * ratio, and ShowProgress moves the bar toward it by a fixed step. Active must run before
 * LoadScene to reset progress, the prefab baseline and the expected count. Once progress reaches 1
 * after the coroutine clears bStartLoad, the loading UI is told the load ended.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneLoadingShow : MonoBehaviour
{
    AsyncOperation async;		// Reference of async to track the loading progress
    bool bStartLoad = false;	// flag to start progress loading
    bool bEndLoad = false;		// flag to end progress loading
    /// <summary>
    /// Added to LoadCount but never to LoadNum, so counted loads alone cannot bring the target to
    /// 1. For example, 10 loads plus 5 gives 15, and with all 10 done the ratio is 10/15 ≈ 0.67.
    /// </summary>
    int delayFrame = 5;		// 延迟帧数 不让 加载的速度太快

    float stepRatio = 0f;		// ratio for each step
    float progress = 0f;		// actual progress value

    int LoadCount = 0;
    int rate = 0;

    private float stepAddRatio = 0.03f;
    private bool m_bProcess = true;
    eSceneDownLoadState m_eSDlSt = eSceneDownLoadState.eSDLSt_Complete;

    /// <summary>
    /// UI-prefab count taken in Active and subtracted from both LoadCount and LoadNum, so prefabs
    /// pooled before this load are not counted.
    /// </summary>
    int exceptNum = 0;

    /// <summary>
    /// Scenes in this list are never fetched through the dynamic download path.
    /// </summary>
    private static List<string> m_lstSceneNameInPackage = new List<string>() { "TheFirstScene", "User_Login", "Loading", "5_firstbattle", "5_jiedao_d", "8_zhucheng", "worldmap_1",
    "5_adrzy_boss","5_long_boss","5_mudi_boss","5_pingyuan_a","8_cj02_map"}; //分别对应序幕，登入界面，loading界面，一二五六，第一个的boss战，自己主城，世界地图，五的三个boss战，五的平原A，罗宾的基地模式boss关卡

    /// <summary>
    /// Kept after the load so DisposAssetBundle can unload it at the next scene switch.
    /// </summary>
    private WWW sceneAssetBundle;

    void Update()
    {
        if (bStartLoad)
        {
            rate++;
            // The target and the bar only move every second frame.
            if (rate >= 2)
            {
                rate = 0;
                stepRatio = (float)LoadNum / LoadCount;
                // Keeps the target from falling below the bar, so the bar never moves backwards.
                if (stepRatio < progress)
                {
                    stepRatio = progress;
                }
                ShowProgress();
                // A failed download or bundle load is retried by restarting the whole coroutine,
                // but only while loading and with dynamic download enabled.
                if(SdkConector.g_bUseDynamicDownLoadRes && m_eSDlSt == eSceneDownLoadState.eSDLSt_Failed)
                {
                   ILog.Debug("yyjw try again LoadScene");
                   StartCoroutine(LoadScene());
                }
            }
        }
        else if (stepRatio == 1f)
        {
            ShowProgress();
        }

        UISceneLoading.Instance.OnUpdate();
    }

    /// <summary>
    /// 开启场景加载
    /// </summary>
    /// <param name="sceneName"></param>
    public void LoadScene(string sceneName, bool bProcess = true)
    {
        m_bProcess = bProcess;

        // With no progress shown, the bar starts full and finishes as soon as the coroutine clears
        // bStartLoad.
        if (!bProcess)
            progress = 1f;

        bStartLoad = true;

        this.StartCoroutine(LoadScene());
    }

    // 重设 加载的值
    public void ResetLoadCount( int dValue = 0 )
    { 
        // dValue 加载的个数
        if (dValue != 0)
        {
            LoadCount = dValue;
        }
        else
        {
            // The default count is pooled prefabs above the baseline, plus resource manager loads,
            // plus delayFrame padding.
            LoadCount = UIPrefabPool.Instance().m_count - exceptNum;
            LoadCount += Game.ResourceManager.Instance.LoadCount + delayFrame;
        }
    }

    /// <summary>
    /// 异步加载
    /// </summary>
    IEnumerator LoadScene()
    {
        DisposAssetBundle();
        //切换地图之前，删除上一张地图的特效和场景对象
        SceneType preSceneType = UISceneLoading.Instance.m_PreSceneType;
        // After a battle scene, one frame is yielded before and after unloading unused assets and
        // collecting garbage.
        if(preSceneType == SceneType.battle )
        {
            yield return null;
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
            yield return null;
        }

        // A fast switch skips waiting for the loading UI and for map resources.
        if (!UISceneLoading.Instance.bFastSwitchScene)
        {
            while ( !UISceneLoading.Instance.bInitLoadingEnd)
            {
                yield return null;
            }

            while(!Game.ResourceManager.Instance.ChangemapReloadResourceReady())
            {
                yield return null;
            }
        }

        WWW wwwDownLoad = null;
        m_eSDlSt = eSceneDownLoadState.eSDLSt_Complete;
        string strSceneRemotePath = ResPathMgr.GetRemoteAssetPath(ResPathMgr.m_ScenesPath, UISceneLoading.Instance.m_SceneName + ".unity3d", false);
        // Downloads only when dynamic download is on, no local copy exists and the scene is not in
        // the package list.
        if(SdkConector.g_bUseDynamicDownLoadRes && !ResPathMgr.CheckLocalPersistentAssetFile( ResPathMgr.m_ScenesPath, UISceneLoading.Instance.m_SceneName + ".unity3d") && !m_lstSceneNameInPackage.Contains(UISceneLoading.Instance.m_SceneName)) //这里如果在包里面的就不应该从动态下载的地方下载了
        {
            string strUrl = "http://vp-resource.example/android/v10501/" + ResPathMgr.m_ScenesPath;
            strUrl += UISceneLoading.Instance.m_SceneName + ".zip";
            ILog.Debug("yyjw try download " + strUrl);
            m_eSDlSt = eSceneDownLoadState.eSDLSt_Start;
            wwwDownLoad = new WWW(strUrl);
            yield return wwwDownLoad;
            if (wwwDownLoad.isDone && string.IsNullOrEmpty(wwwDownLoad.error))
            {
                string strSceneSavePath = ResPathMgr.GetLocalPersistentAssetPath(ResPathMgr.m_ScenesPath, UISceneLoading.Instance.m_SceneName + ".unity3d");
                // The archive bytes are saved under the scene's .unity3d local persistent path,
                // and the remote path is then rebuilt.
                Downloader.CreateFileSynch(strSceneSavePath, wwwDownLoad.bytes);
                strSceneRemotePath = ResPathMgr.GetRemoteAssetPath(ResPathMgr.m_ScenesPath, UISceneLoading.Instance.m_SceneName + ".unity3d", false);
                m_eSDlSt = eSceneDownLoadState.eSDLSt_Complete;
            }
            else
            {
                ILog.Warn("yyjw use default scene " + wwwDownLoad.error);
                wwwDownLoad.Dispose();  //		修复释放WWW对象
                m_eSDlSt = eSceneDownLoadState.eSDLSt_Failed;
                // bStartLoad stays true here, so Update keeps running and retries.
                yield break;
            }
            yield return new WaitForSeconds(0.3f);
            wwwDownLoad.Dispose();
            wwwDownLoad = null;
        }

        // Only User_Login skips bundle loading here; it is also never unloaded in
        // DisposAssetBundle.
        if (!IsSceneBuildInPk(UISceneLoading.Instance.m_SceneName))
        {
            // Cached per version number, so a new version fetches the bundle again.
            sceneAssetBundle = WWW.LoadFromCacheOrDownload(strSceneRemotePath, InitServerConfig.m_nLastVersion);

            //加载该场景之前要先加载 
            yield return sceneAssetBundle;
            if (!string.IsNullOrEmpty(sceneAssetBundle.error))
            {
                LanraTra.SAY("LoadFromCacheOrDownload Scene failed:" + UISceneLoading.Instance.m_SceneName + " error:" + sceneAssetBundle.error);
                m_eSDlSt = eSceneDownLoadState.eSDLSt_Failed;
                yield break;
            }
        }

        async = Application.LoadLevelAsync(UISceneLoading.Instance.m_SceneName);
        yield return async;
        SceneType curSceneType = UISceneLoading.Instance.m_SceneType;

        // Main city loads and loads with no progress shown skip this unload and collection.
        if (m_bProcess && curSceneType != SceneType.mainCity)
        {
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }

        // Clearing bStartLoad and setting stepRatio to 1 moves Update to its else branch, so the
        // bar can finish.
        bStartLoad = false;

        UISceneLoading.Instance.ShowOffEffect();

        stepRatio = 1f;
    }



    void ShowProgress()
    {
        if (bEndLoad)
            return;

        // For example, with a step of 0.03, progress 0.50 and target 0.67, progress becomes 0.53.
        // Progress may pass 1 slightly, as in 0.99 + 0.03.
        if (stepRatio > progress && progress < 1f)
            progress = progress + stepAddRatio;

        UISceneLoading.Instance.m_UIInfo.m_ProgressBar_loading.value = progress;

        if (progress >= 1f && bStartLoad == false)
        {
            // bEndLoad makes LoadEnd fire once per Active call.
            bEndLoad = true;
            UISceneLoading.Instance.LoadEnd();
        }
    }

    //加载数量
    int LoadNum
    {
        get
        {
            // Finished loads are the resource manager total minus its remaining tasks, plus
            // finished prefabs above the baseline.
            int num = (Game.ResourceManager.Instance.LoadCount - Game.ResourceManager.Instance.m_CurrentAllTaskCount) +
                            (UIPrefabPool.Instance().m_LoadCompleteCount - exceptNum);
            return num;
        }
    }

    public float GetProgress()
    {
        return progress;
    }

    private bool IsSceneBuildInPk(string strSceneName)
    {
        // True only for User_Login.
        return 0 == strSceneName.CompareTo("User_Login"); 
    }

    public void DisposAssetBundle()
    {
        SceneType ePreType = UISceneLoading.Instance.m_PreSceneType;
        // A built-in previous scene leaves the bundle field untouched.
        if (IsSceneBuildInPk(UISceneLoading.Instance.m_PreSceneName))
            return;

        if (null != sceneAssetBundle)
        {
            ILog.Debug("Unload Scene " + UISceneLoading.Instance.m_PreSceneName);

            if (null != sceneAssetBundle.assetBundle)
                sceneAssetBundle.assetBundle.Unload(false);

            sceneAssetBundle.Dispose();
            sceneAssetBundle = null;
        }
    }

    public void Active()
    {
        progress = 0f;
        stepRatio = 0f;

        exceptNum = UIPrefabPool.Instance().m_count;
        ResetLoadCount();
        bEndLoad = false;

        delayFrame = GetDelayFrame();

        stepAddRatio = GetStepAddRatio();
    }

    //根据不同的场景需要，设置不同的DelayFrame
    private int GetDelayFrame()
    {
        // 5 frames on the first main city load, 0 for a fast switch, 2 otherwise.
        if (UISceneLoading.Instance.m_SceneType == SceneType.mainCity && !UISceneLoading.Instance.bCityLoaded)
        {
            return 5;
        }
        else if(UISceneLoading.Instance.bFastSwitchScene)
        {
            return 0;
        }

        return 2;
    }

    //场景进度条加载速度 增加的 步调
    private float GetStepAddRatio()
    {
        // At the default 0.03 per update, going from 0 to 1 takes 34 updates, or about 68 frames.
        switch (UISceneLoading.Instance.m_SceneType)
        {
            case SceneType.mainCity:
                return 0.05f;
            case SceneType.CreatPlayer:
                return 0.05f;
            default:
                if (UISceneLoading.Instance.bFastSwitchScene)
                {
                    return 0.2f;
                }
                break;
        }

        return 0.03f;
    }
}
