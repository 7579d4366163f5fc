/*
 * Drives the first loading screen, which runs in one of two modes that share one
 * UI_FirstLoadingUI: LoadProcess animates resource loading and UpdateProcess shows patch download
 * progress. UIPreLoading is a lazily built singleton frame. InitPreLoading starts load mode and
 * registers a static loader callback that feeds asset names into LoadProcess. ActiveUpdateLoading
 * uses the reinstall and update flags, network type and download size to decide whether to prompt
 * the player or start the patch at once. Each frame, Update advances only the active mode's bar;
 * when the patch bar reaches 1, UpdateLoadEnd returns to load mode, and when the load bar reaches
 * 1 the frame is deactivated.
 */
using System;
using UnityEngine;

class UIPreLoading : BaseFrame {
    UI_FirstLoadingUI m_UIScripte;
	
    GameObject m_objBarEff;

    LoadProcess loadProcess;
    UpdateProcess updateProcess;

    public void InitPreLoading()
    {
        //进入登陆场景前先给主相机清除颜色
        Camera camera = GUIRoot.Instance.ui_2D_Camera.GetComponent<Camera>();
        if (camera != null)
            camera.clearFlags = CameraClearFlags.Depth;

        Active();

        m_UIScripte = frameObj.GetComponent<UI_FirstLoadingUI>();
        m_UIScripte.m_ProgressBar_loading.value = 0;
        m_objBarEff = m_UIScripte.m_common_ui_xingdian;
        ChangeRenderQueue.SetTargetRenderQueue(m_objBarEff, 31000);

        // Both helpers hold the same UI script, so they write to the same main bar and labels, and
        // only the mode flags set in ActiveLoading decide which one moves it.
        loadProcess = new LoadProcess(m_UIScripte);
        updateProcess = new UpdateProcess(m_UIScripte);

        // Called with no arguments, this starts load mode.
        ActiveLoading();

        // Static hook on the resource loader: every report goes through resLoadProcessCallBack,
        // which drops it while a scene-loading screen has a scene type set.
        ResMgr.Resource.UFLoaderTask.g_resLoadProcessCallback = resLoadProcessCallBack;
    }

    bool isLoadStart = false;
    bool isUpdateStart = false;

    public override void Update()
    {
        if (!Actived)
            return;

        // ActiveLoading always sets the two flags as opposites, so at most one branch runs per
        // frame.
        if (isLoadStart)
        {
            loadProcess.Update();
            return;
        }

        if (isUpdateStart)
        {
            updateProcess.Update();
            return;
        }
    }

    void resLoadProcessCallBack(string strType, string strLoad)
    {
        // Forwards only when UISceneLoading reports no scene type (none or the value 0), so loader
        // messages during a later scene load never reach this screen.
        if (UISceneLoading.Instance.m_SceneType == SceneType.none || (int)UISceneLoading.Instance.m_SceneType == 0)
        {
            Instance.LoadProcessInfo(strType, strLoad);
        }
    }

    public void LoadProcessInfo(string type, string strLoad)
    {
        if (isLoadStart)
            loadProcess.LoadProcessInfo(type, strLoad);
    }

    /// <summary>
    /// Float overload: moves the LoadProcess target and is ignored outside load mode.
    /// </summary>
    public void UpdateLoadPrecessStep(float value)
    {
        if (isLoadStart)
            loadProcess.UpdatePrecessStep(value);
    }

    public float LoadPrecessStep
    {
        get
        {
            return loadProcess.LoadPrecessStep;
        }
    }

    /// <summary>
    /// Long overload: despite its name, it adds size bytes to UpdateProcess's download total and is
    /// ignored outside update mode.
    /// </summary>
    public void UpdateLoadPrecessStep(long size)
    {
        if (isUpdateStart)
            updateProcess.LoadProcessInfo(size);
    }

    /// <summary>
    /// Reports a file still downloading: size is its byte count and process is the fraction of it
    /// completed.
    /// </summary>
    public void UpdateProcessInfo(long size, float process)
    {
        if (isUpdateStart)
            updateProcess.UpdateProcessInfo(size, process);
    }

    /// <summary>
    /// bUpdate false selects load mode and activates LoadProcess; true selects update mode and
    /// passes totalSize in bytes to UpdateProcess.Active.
    /// </summary>
    void ActiveLoading(bool bUpdate = false, long totalSize = 0)
    {
        isLoadStart = !bUpdate;
        isUpdateStart = bUpdate;

        if (isLoadStart)
            loadProcess.Active();
        else
            updateProcess.Active(totalSize);
    }

	/// <summary>
	/// Called by UpdateProcess when its bar reaches 1: logs completion in update mode, switches
	/// back to load mode and hides the loading line that was shown when the update started.
	/// </summary>
	public void UpdateLoadEnd()
	{
        if (isUpdateStart)
        {
        	LanraTra.SAY("Complete_Patch");
        }
        

        if (isLoadStart != true)
        	ActiveLoading();
        m_UIScripte.m_Sprite_loadingLine.gameObject.SetActive(false);
	}

    /// <summary>
    /// Reinstall offers the install package URL, or continues if there is none. Otherwise, LAN or
    /// at most 10 MiB (10,485,760 bytes) starts the patch directly, bReUpdate shows a
    /// download-or-exit prompt, and any other case lets the player continue without downloading.
    /// </summary>
    public void ActiveUpdateLoading(bool bReInstall, bool bReUpdate, bool bChangVersion, long totalSize = 0)
    {
        if (totalSize > 0)
        {
        	LanraTra.SAY("Start_Patch " + totalSize);
        }
			

        PlayerPrefs.SetInt(JsonHashIDs.NotifyScheduled2, 0);

	    //清除提示
	    CSystemTip.Instance.ResetView();

        string strTipText;
       
		string strNewVer = InitServerConfig.LastVersion;
		// Formats the version as first character, middle part and last two characters, so "10203"
		// becomes "ver 1.02.03". The string needs at least three characters, or Substring throws,
		// and nothing in this method catches that.
		strNewVer = "ver " + strNewVer.Substring(0, 1) + "." + strNewVer.Substring(1, strNewVer.Length-3) + "." + strNewVer.Substring(strNewVer.Length-2, 2);
		strTipText = DataHelper.LanguageFormat("Downloadinfo3", strNewVer);

		if (bReInstall)
		{
			// An empty URL means no package is offered, and the game continues without the
			// reinstall.
			bool bNull = InitServerConfig.g_InstallPackageUrl == "";
            bool bNull1 = InitServerConfig.g_InstallPackageUrl_sanxing == "";
            // The galaxy channel uses its own package URL and download handler.
            if (SdkConector.g_strChannel == "galaxy")
            {
                ILog.Warn("ActiveUpdateLoading g_strChannel == galaxy..." + "InitServerConfig.g_InstallPackageUrl_sanxing" +  InitServerConfig.g_InstallPackageUrl_sanxing);
                if (bNull1 == false)
                {
                    SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_ConfirmAndCancel, strTipText,
                        OnLoadPackage_sanxing, ExitGame);
                    data.strCmd = DataHelper.LanguageFormat("DownloadImm");
                    data.strCancel = DataHelper.LanguageFormat("Downloadinfo6");
                    Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data);

                    // Hides the bar while the prompt is up; ContinueGame and the update path show
                    // it again.
                    m_UIScripte.m_LoadingBarPos.SetActive(false);
                }
                else
                {
                    ContinueGame(null);
                }
            }
            else
            {
                if (bNull == false)
                {
                    SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_ConfirmAndCancel, strTipText,
                        OnLoadPackage, ExitGame);
                    data.strCmd = DataHelper.LanguageFormat("DownloadImm");
                    data.strCancel = DataHelper.LanguageFormat("Downloadinfo6");
                    Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data);

                    m_UIScripte.m_LoadingBarPos.SetActive(false);
                }
                else
                {
                    ContinueGame(null);
                }
            }
			// Reinstall never falls through to the patch-size checks below.
			return;
		}

		// Only LAN reachability counts as wifi, so carrier data goes on to the size check.
		bool bWifi = Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
        // Example: 8 MiB on mobile data starts at once, while 12 MiB on mobile data reaches a
        // prompt.
        if(bWifi == true || totalSize <= 10 * 1024 * 1024)
        {
            OnUpdateVersion(totalSize);
            return;
        }

        if (bReUpdate)
        {
            // Downloadinfo8 gets the size in whole MiB by integer division, so 25,165,824 bytes
            // gives 24. If the entry is missing or formatting throws, the extra line stays empty.
            string strBig = string.Empty;
            CData_AttributeName_Element tmpData_1 = DataHelper.GetValue_ByIndex_AttributeName("Downloadinfo8");
            if (!tmpData_1.GetError())
            {
                try
                {
                    strBig = string.Format(tmpData_1.m_Name, totalSize / 1024 / 1024);
                }
                catch (Exception e)
                {	
                }	
            }   

            strTipText = strTipText + "\n" + strBig;
            // Mandatory update: confirm starts the patch and cancel quits the app.
            SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_ConfirmAndCancel, strTipText,
                OnUpdateVersion, ExitGame);
            // OnUpdateVersion casts its argument to long, so the size stored here has to stay a
            // long.
            data.data = totalSize;
            data.strCmd = DataHelper.LanguageFormat("DownloadImm");
            data.strCancel = DataHelper.LanguageFormat("Downloadinfo6");
            Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data);

            m_UIScripte.m_LoadingBarPos.SetActive(false);
        }
        else
        {

            // This branch uses the raw LastVersion string instead of the formatted one.
            strTipText = DataHelper.LanguageFormat("Downloadinfo3", InitServerConfig.LastVersion); //重新定义
            string strBig = string.Empty;
            CData_AttributeName_Element tmpData_2 = DataHelper.GetValue_ByIndex_AttributeName("Downloadinfo8");
            if (!tmpData_2.GetError())
            {
                try
                {
                    strBig = string.Format(tmpData_2.m_Name, totalSize / 1024 / 1024);
                }
                catch (Exception e)
                {	
                }	
            }
            
            strTipText = strTipText + "\n" + strBig; //重新定义
            // Optional update: the handlers are swapped, so confirm (loginlb6 text) continues
            // without patching and cancel (DownloadImm text) starts the patch.
            SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_ConfirmAndCancel, strTipText,
                ContinueGame, OnUpdateVersion);
            data.data = totalSize;
            data.strCmd = DataHelper.LanguageFormat("loginlb6");
            data.strCancel = DataHelper.LanguageFormat("DownloadImm");
            Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data);

            m_UIScripte.m_LoadingBarPos.SetActive(false);
        }
    }

    /// <summary>
    /// obj must be a boxed long byte count, passed either directly from ActiveUpdateLoading or
    /// stored in the tip data.
    /// </summary>
    void OnUpdateVersion(object obj)
    {
        long totalSize = (long)obj; //下载量

        bool bWifi = true;
        if (bWifi) //wifi
        {
            ILog.Debug("Update BigPackage, ShowNotice！");
            // Update mode is entered before StartUpdate, so any size reports that follow are
            // accepted by UpdateProcess.
            ActiveLoading(true, totalSize);
            Mgr.Instance.initServer.StartUpdate();

            m_UIScripte.m_Sprite_loadingLine.gameObject.SetActive(true);
        }
        else
        {
            m_UIScripte.m_LoadingBarPos.SetActive(true);
            Mgr.Instance.initServer.StartUpdate();

            m_UIScripte.m_Sprite_loadingLine.gameObject.SetActive(true);
        }
    }

    void OnLoadPackage(object obj)
    {
        Application.OpenURL(InitServerConfig.g_InstallPackageUrl);
    }

    void OnLoadPackage_sanxing(object obj)
    {
        ILog.Warn("OnLoadPackage_sanxing.." + "InitServerConfig.g_InstallPackageUrl_sanxing" + InitServerConfig.g_InstallPackageUrl_sanxing);
        Application.OpenURL(InitServerConfig.g_InstallPackageUrl_sanxing);
    }

    void ExitGame(object obj)
    {
        Application.Quit();
    }

    /// <summary>
    /// Skips the asset patch: bUpdateAsset is cleared first so StartUpdate runs with it false, and
    /// the bar stays in load mode.
    /// </summary>
    void ContinueGame(object obj)
    {
        InitServerConfig.bUpdateAsset = false;

        m_UIScripte.m_LoadingBarPos.SetActive(true);
        Mgr.Instance.initServer.StartUpdate();

        m_UIScripte.m_Sprite_loadingLine.gameObject.SetActive(true);
    }

    public override void DeActive()
    {
        base.DeActive();
    }

	/// <summary>
	/// Only deactivates the frame; the singleton and its helpers stay alive.
	/// </summary>
	public void Destory()
	{
        DeActive();
	}

    /// <summary>
    /// ui框架
    /// </summary>
    /// <param name="id"></param>
    /// <param name="_resName"></param>
    /// <param name="_impower"></param>
    public UIPreLoading(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower = eUIPrioType.Prio_Default) : base(id, _resName, _impower) { }

    static UIPreLoading _install;
    /// <summary>
    /// Created on first access, when it builds the frame, preloads its resources and registers it
    /// with the UI manager; every later call returns the same frame.
    /// </summary>
    public static UIPreLoading Instance
    {
        get
        {
            if (_install == null)
            {
                _install = new UIPreLoading(FrameID.FRAME_PRELOADING, Enum_PrefabName.UI_PreLoading);
                _install.PreLoadRes();
                //frame load
                Mgr.UI.AddFrame(FrameID.FRAME_PRELOADING, _install);
            }
            return _install;
        }
    }
}

/// <summary>
/// Eases the load bar toward a target: stepRatio is how far loading has reached, progress is what
/// is drawn, and each Update adds 0.01 to progress until it catches up or reaches 1.
/// </summary>
class LoadProcess
{
    UI_FirstLoadingUI m_UIScripte;

    string strAssetType;
    string strAssetName;

    int fpsCount = 0;

    public LoadProcess(UI_FirstLoadingUI value)
    {
        m_UIScripte = value;
        // The target starts at 0.01, so the bar begins to move before any step is reported.
        stepRatio = 0.01f;
    }

    public void Active()
    {
        m_UIScripte.m_ratioLab.gameObject.SetActive(true);
        m_UIScripte.m_UpdateObj.SetActive(false);
        m_UIScripte.m_LoadingBarPos.SetActive(true);

        actived = true;
    }

    public void Update()
    {
        if (!actived)
            return;

        ShowProgress();

        UpdateShowTip();
    }

    float stepRatio;
    /// <summary>
    /// Raises the target without letting the bar move back: progress first jumps to the old target,
    /// then the new target is clamped to at least that. Example: with progress 0.3 and target 0.5,
    /// a call with 0.4 sets progress to 0.5 and keeps the target at 0.5.
    /// </summary>
    public void UpdatePrecessStep(float value)
    {
        if (stepRatio > progress)
        {
            progress = stepRatio;
        }

        stepRatio = value;

        if (stepRatio < progress)
        {
            stepRatio = progress;
        }
    }

    public float LoadPrecessStep
    {
        get
        {
            return stepRatio;
        }
    }

    public void LoadProcessInfo(string type, string strLoad)
    {
        //自定义加载进度提示
        strAssetType = type;
        strAssetName = strLoad;
    }

    /// <summary>
    /// Refreshes the label only on every second call, resetting the counter each time it does.
    /// </summary>
    void UpdateShowTip()
    {
        //帧率控制在25左右
        fpsCount++;
        if (fpsCount < 2)
            return;

        fpsCount = 0;

        OnShowTip(strAssetType, strAssetName);
    }

    /// <summary>
    /// A non-empty type is shown as given, followed by strLoad. Otherwise strLoad is read as a
    /// path: a case-sensitive match picks the prefix and only the file name without extension is
    /// kept, so "Art/Role/hero.prefab" gives "Loading Model: hero".
    /// </summary>
    void OnShowTip(string type, string strLoad)
    {
        string strShowInfo = "";

        if (type != "")
        {
            strShowInfo = type;
        }
        else
        {
            strShowInfo = "Loading ";
            if (strLoad.Contains("UI"))
            {
                strShowInfo += "UI: ";
            }
            else if (strLoad.Contains("Document"))
            {
                strShowInfo += "Setting: ";
            }
            else if (strLoad.Contains("Art"))
            {
                strShowInfo += "Model: ";
            }
            else
            {
                strShowInfo += "Res: ";
            }

            // The path needs a dot after its last slash, or Substring gets a negative length and
            // throws.
            int iend = strLoad.LastIndexOf("/") + 1;
            int istart = strLoad.LastIndexOf(".");
            strLoad = strLoad.Substring(iend, istart - iend);
        }

        m_UIScripte.m_ratioLab.text = strShowInfo + strLoad;
    }

    //进度条变化
    float progress;
    bool actived = false;
    bool bEndLoad = false;

    /// <summary>
    /// Once the bar reaches 1, bEndLoad freezes it and the preloading frame is deactivated a single
    /// time.
    /// </summary>
    void ShowProgress()
    {
        if (bEndLoad)
        {
            return;
        }

        if (stepRatio > progress && progress < 1)
        {
            progress += 0.01f;
        }

        m_UIScripte.m_ProgressBar_loading.value = progress;

        //加载结束
        if (progress >= 1)
        {
            bEndLoad = true;
            Mgr.UI.DeActive(FrameID.FRAME_PRELOADING);
        }
    }
}

/// <summary>
/// Tracks a patch download in bytes. Finished reports accumulate in loadSize and a file in progress
/// is added on top. The patch bar follows megabytes directly, while the main bar uses the same
/// target and progress easing as LoadProcess.
/// </summary>
class UpdateProcess
{
    UI_FirstLoadingUI m_UIScripte;

    bool actived = false;

    float initRatio;
    long totalSize;
    float totalMb;
    long loadSize = 0;

    float stepRatio;
    float progress;

    bool bEndLoad = false;

    /// <summary>
    /// Static, so the last sample for the speed reading is shared by all instances; Active resets
    /// both.
    /// </summary>
    static float lastMb = 0;
    static float lastTime = 0;


    public UpdateProcess(UI_FirstLoadingUI value)
    {
        m_UIScripte = value;
    }

    public void Active(long value)
    {
        try
        {
            actived = true;

            totalSize = value;
            // Megabytes to two decimals by integer math: 5,242,880 bytes gives 500, then 5.00.
            // ToInt32 throws above int.MaxValue hundredths, and the catch logs it.
            long lLeft = (100 * totalSize) / (1024 * 1024);
            int byteTmp = System.Convert.ToInt32(lLeft);
            totalMb = byteTmp / 100.0f;

            lastMb = 0;
            lastTime = Time.time;

            m_UIScripte.m_ratioLab.gameObject.SetActive(false);
            m_UIScripte.m_UpdateObj.SetActive(true);
            m_UIScripte.m_LoadingBarPos.SetActive(true);
            m_UIScripte.m_ProgressBar_patchDL.gameObject.SetActive(true);

            // The main bar continues from wherever load mode left it, and initRatio marks that
            // starting point.
            progress = stepRatio = initRatio = m_UIScripte.m_ProgressBar_loading.value;

            m_UIScripte.m_Label_UpdataText.text = Mgr.Instance.initServer.noticeData.strBulletinContent;
            string strLocVer = InitServerConfig.LocalVersion;
            strLocVer = "ver " + strLocVer.Substring(0, 1) + "." + strLocVer.Substring(1, strLocVer.Length - 3) + "." + strLocVer.Substring(strLocVer.Length - 2, 2);
            m_UIScripte.m_Label_Patchnewnum.text = DataHelper.LanguageFormat("Downloadinfo9", strLocVer);
            string strNewVer = InitServerConfig.LastVersion;
            strNewVer = "ver " + strNewVer.Substring(0, 1) + "." + strNewVer.Substring(1, strNewVer.Length - 3) + "." + strNewVer.Substring(strNewVer.Length - 2, 2);
            m_UIScripte.m_Label_Patcholdnum.text = DataHelper.LanguageFormat("Downloadinfo10", strNewVer);

            CData_AttributeName_Element tmpData_1 = DataHelper.GetValue_ByIndex_AttributeName("Downloadinfo2");
            if (!tmpData_1.GetError())
            {
                // Initial text shows 0 loaded and a fixed 50 as the speed argument.
                m_UIScripte.m_patchinfo2.text = string.Format(tmpData_1.m_Name, 0, totalMb, 50);
            }
        }
        catch (Exception e)
        {
            ILog.Warn(JsonHashIDs.LOG_TAG + e.Message);
        }
    }

    public void LoadProcessInfo(long size)
    {
        try
        {
            // The float argument picks the float overload, which only moves LoadProcess's target
            // and only in load mode.
            UIPreLoading.Instance.UpdateLoadPrecessStep(UIPreLoading.Instance.LoadPrecessStep + 0.02f);

            loadSize += size;

            /////////////进度提示
            long lLeft = (100 * loadSize) / (1024 * 1024);
            int byteTmp = System.Convert.ToInt32(lLeft);
            float loadMb = byteTmp / 100.0f;

            // Speed is the megabytes since the previous report times 1024, divided by the elapsed
            // seconds and truncated to two decimals: 0.5 MB in 0.25 s gives 2048.00.
            float mb = loadMb - lastMb;
            float time = Time.time - lastTime;
            float speed = (mb * 1024) / time;

            int i = (int)(speed * 100);
            speed = i / 100.0f;

            lastMb = loadMb;
            lastTime = Time.time;

            CData_AttributeName_Element tmpData_1 = DataHelper.GetValue_ByIndex_AttributeName("Downloadinfo2");
            if (!tmpData_1.GetError())
            {
                m_UIScripte.m_patchinfo2.text = string.Format(tmpData_1.m_Name, loadMb, totalMb, speed);
            }		

            // Maps the downloaded share into the part of the main bar left after initRatio: with
            // initRatio 0.2 and half downloaded, 0.5*0.8+0.2 gives 0.6. The same no-going-back
            // clamp as in LoadProcess follows.
            float ratio = (float)loadSize / totalSize;
            ratio *= (1 - initRatio);
            ratio += initRatio;

            if (stepRatio > progress)
            {
                progress = stepRatio;
            }

            stepRatio = ratio;

            if (stepRatio < progress)
            {
                stepRatio = progress;
            }

            m_UIScripte.m_ProgressBar_patchDL.value = loadMb / totalMb;
        }
        catch (Exception e)
        {
            ILog.Warn(JsonHashIDs.LOG_TAG + e.Message);
        }
    }

    public void UpdateProcessInfo(long size, float process)
    {
        try
        {
            UIPreLoading.Instance.UpdateLoadPrecessStep(UIPreLoading.Instance.LoadPrecessStep + 0.01f);
            // The partial bytes are added only in a local and loadSize is not changed, so repeated
            // partial reports for the same file do not accumulate.
            long loadSizeTmp = (long)(size * process);
            loadSizeTmp += loadSize;

            /////////////进度提示
            long lLeft = (100 * loadSizeTmp) / (1024 * 1024);
            int byteTmp = System.Convert.ToInt32(lLeft);
            float loadMb = byteTmp / 100.0f;

            float mb = loadMb - lastMb;
            float time = Time.time - lastTime;
            float speed = (mb * 1024) / time;
			

            int i = (int)(speed * 100);
            speed = i / 100.0f;

            lastMb = loadMb;
            lastTime = Time.time;

            CData_AttributeName_Element tmpData_1 = DataHelper.GetValue_ByIndex_AttributeName("Downloadinfo2");
            if (!tmpData_1.GetError())
            {
                m_UIScripte.m_patchinfo2.text = string.Format(tmpData_1.m_Name, loadMb, totalMb, speed);
            }
            // Unlike LoadProcessInfo, this leaves the main bar's target unchanged.
            m_UIScripte.m_ProgressBar_patchDL.value = loadMb / totalMb;
            
        }
        catch (Exception e)
        {
            ILog.Warn(JsonHashIDs.LOG_TAG + e.Message);
        }
    }

    public void Update()
    {
        if (!actived)
            return;

        ShowProgress();


    }

    /// <summary>
    /// Uses the same easing as LoadProcess, plus a whole-percent label. Reaching 1 stops this mode
    /// and calls UIPreLoading.UpdateLoadEnd, which returns to load mode.
    /// </summary>
    void ShowProgress()
    {
        if (bEndLoad)
        {
            return;
        }

        if (stepRatio > progress && progress < 1)
        {
            progress += 0.01f;
        }

        m_UIScripte.m_ProgressBar_loading.value = progress;
        m_UIScripte.m_patchpercent.text = (int)(progress * 100) + "%";
        //加载结束
        if (progress >= 1)
        {
            bEndLoad = true;
            actived = false;
            UIPreLoading.Instance.UpdateLoadEnd();
        }
    }
}
