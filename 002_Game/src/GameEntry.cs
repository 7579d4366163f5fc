/*
 * Boots the game. Awake prepares resource paths first. Start then sets up the UI root, performance
 * settings and a loading circle, asks the current Android activity to run ToolsInit on its UI
 * thread, and starts a coroutine. That coroutine downloads a bundle, loads an assembly from a text
 * asset inside it and calls StartUp on that assembly's GameMain type by reflection. When that
 * chain fails, it starts the built-in GameMain instead. RequestPermissionsResult moves the
 * persistent paths in ResPathMgr under a directory it is handed.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class GameEntry : MonoBehaviour {
    /// <summary>
    /// Runs before Start, so the ResPathMgr paths exist by the time LoadGameAll builds the remote
    /// bundle URL.
    /// </summary>
    private void Awake()
    {
        ResPathMgr.Init();
    }

    void Start()
    {
        ILog.Warn("yyjw GameEntry Start---------------");
        GUIRoot.Instance.InitUIRoot();
        PreformanceStrategy.Instance.Init();
        UICircle.Instance.ShowCircle();

        StartTools();
        LanraTra.Init();
        StartCoroutine(LoadGameAll());

    }



    void DestroyObbDownLoader()
    {
    }

    IEnumerator LoadGameAll()
    {
        yield return new WaitForSeconds(0.05f);
        UICircle.Instance.ShowCircleLateForAndroid();
        string strUrl = ResPathMgr.GetRemoteAssetPath("Any/android/", "DragonClient.unity3d", false);

        WWW www = new WWW(strUrl);
        yield return www;
        // A download error ends the coroutine before the fallback, so in that case no GameMain is
        // started at all.
        if (null == www || string.IsNullOrEmpty(www.error) == false)
        {
            LanraTra.SAY("LoadGameAll failed0");
            yield break;
        }

        // False means a step of the reflection chain returned null or threw before StartUp ran,
        // and the compiled-in GameMain starts instead.
        bool bInitOk = createGameMain(www);
        if (!bInitOk)
        {
            GameMain gameMain = new GameMain();
            gameMain.StartUp();
        }

        LanraTra.SAY("LoadGameAll finished");
    }

    /// <summary>
    /// 代码反射实例化GameMain
    /// </summary>
    /// <param name="www"></param>
    /// <returns></returns>
    bool createGameMain(WWW www)
    {
        LanraTra.SAY("createGameMain 0");
        bool bInitOk = false;
        try
        {
            TextAsset binary = www.assetBundle.Load("DragonClient", typeof(TextAsset)) as TextAsset;
            if (null == binary)
            {
                LanraTra.SAY("LoadGameAll failed1");
            }
            else
            {
                Assembly initerAss = Assembly.Load(binary.bytes);
                if (null == initerAss)
                {
                    LanraTra.SAY("LoadGameAll failed2");
                }
                else
                {
                    Type type = initerAss.GetType("GameMain");
                    if (null == type)
                    {
                        LanraTra.SAY("LoadGameAll failed3");
                    }
                    else
                    {
                        object initerObj = Activator.CreateInstance(type);
                        if (null == initerObj)
                        {
                            LanraTra.SAY("LoadGameAll failed4");
                        }
                        else
                        {
                            MethodInfo startMethod = type.GetMethod("StartUp");
                            if (null == startMethod)
                            {
                                LanraTra.SAY("LoadGameAll failed5");
                            }
                            else
                            {
                                // Set before Invoke, so an exception thrown inside StartUp is
                                // caught below but still returns true and skips the fallback.
                                bInitOk = true;
                                startMethod.Invoke(initerObj, null);
                                // Unload(false) releases the bundle's data but keeps objects
                                // already loaded from it, such as the TextAsset.
                                www.assetBundle.Unload(false);
                                www.Dispose();
                            }
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            LanraTra.SAY("createGameMaini Exception:" + e.Message);
        }
        LanraTra.SAY("createGameMain 1");
        return bInitOk;
    }
    private void GameEnterSetLocalPerssistDir(string msg)
    {
        // Only logs the message and leaves the ResPathMgr paths unchanged.
        ILog.Warn("SDK GameEnterSetLocalPerssistDirh: " + msg);
    }

    void StartTools()
    {
        // Gets the running activity through UnityPlayer's static currentActivity and returns
        // quietly when there is none.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//Activity
        if (null == jo)
        {
            return;
        }
        //调用此方法以保证jar包中调用的代码是在UI线程中
        jo.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            jo.Call("ToolsInit");
        }));
    }

    void RequestPermissionsResult(string msg)
    {
        // An empty or null msg leaves the paths as they are.
        if (string.IsNullOrEmpty(msg))
        {
            return;
        }
        ILog.Warn("RequestPermissionsResult:" + msg);

        // IndexOf is a substring test, so nothing changes when msg already occurs anywhere in the
        // path. Otherwise, msg "/sdcard/" gives "/sdcard/dragon/" and "/sdcard/dragon/assets/".
        if (ResPathMgr.m_LocalPersistentPath.IndexOf(msg) < 0)
        {
            string old = ResPathMgr.m_LocalPersistentPath;
            ResPathMgr.m_LocalPersistentPath = msg + "dragon/";
            ResPathMgr.m_LocalPersistentAssetPath = ResPathMgr.m_LocalPersistentPath + "assets/";

            ILog.Warn(string.Format("Verify PersistentPath {0}-->{1}", old, ResPathMgr.m_LocalPersistentPath));

        }
    }

    void StartDownloadObb()
    {
        // Only forwards to ObbDownLoader and does no checks of its own.
        ObbDownLoader.OnNotWifiUserComfirmDl();
    }
}
