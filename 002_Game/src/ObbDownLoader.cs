/*
 * Downloads a large Android expansion file as numbered parts, verifies each part by MD5, joins
 * them and restarts once the joined file matches its expected MD5. The static checkObbState entry
 * builds one CObbDLoadTask per part and starts up to four at a time. The tasks, save path,
 * completion flag and total elapsed time are static and shared with the MonoBehaviour instance.
 * Every 0.3 s, Update calls onTimeIntv, which polls the tasks, reschedules after a finished write
 * and refreshes the progress, speed and remaining-time strings. OnGUI draws those strings at
 * screen positions taken from the labels of the UI attached by setDownLoaderUI; until both
 * checkObbState and setDownLoaderUI have run, onTimeIntv does nothing.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

public class ObbDownLoader : MonoBehaviour
{
    private void Start()
    {
        // Static timing and completion values survive across instances, so Start resets them; the
        // three shared styles differ only in alignment (centred, right and left).
        m_fTotalCostTm = 0;
        m_lPreDownLoadSize = 0;
        s_guiStyle.alignment = TextAnchor.MiddleCenter;
        s_guiStyle.fontSize = 20;
        s_guiStyle.normal.textColor = Color.white;
        s_guiStyleRight.alignment = TextAnchor.MiddleRight;
        s_guiStyleRight.fontSize = 20;
        s_guiStyleRight.normal.textColor = Color.white;
        s_guiStyleLeft.alignment = TextAnchor.MiddleLeft;
        s_guiStyleLeft.fontSize = 20;
        s_guiStyleLeft.normal.textColor = Color.white;
        m_bAllCompleted = false;

    }

    static readonly private string s_strObbDownLoadUrl = "http://obb-cdn.example/obb/";

    /// <summary>
    /// Seconds between onTimeIntv polls; Update passes the real accumulated time, so a 0.35 s gap
    /// is reported as 0.35, not 0.3.
    /// </summary>
    private const float c_fTimeCheckInterv = 0.3f;
    /// <summary>
    /// Seconds between the progress log reports written by onTimeIntv.
    /// </summary>
    private const float c_fTimeReportInterv = 30;

    private float m_fPreCompletePer = 0;
    // a four download tasksystem use to download subpk
    static ObbDownLoader.CObbDLoadTask[] m_aryDLoadTasks = null;
    private float m_fTimeAcc = 0;
    /// <summary>
    /// Set by checkObbState with a trailing separator; isObbExistAndOk and mergeSubPk build the obb
    /// path from it.
    /// </summary>
    static string s_strObbSavePath = string.Empty;
    private float m_fTimeReportAcc = 0;
    static float m_fTotalCostTm = 0;

    /// <summary>
    /// Upper bound on tasks in the Start state at once, enforced by checkStartTask.
    /// </summary>
    static readonly int s_nTaskSameTime = 4;
    /// <summary>
    /// Total bytes counted at the previous poll; the difference to the current total gives the
    /// speed.
    /// </summary>
    private long m_lPreDownLoadSize = 0;

    /// <summary>
    /// Round-robin cursor kept across checkStartTask calls, so each scan resumes after the last
    /// task probed instead of always starting from index 0.
    /// </summary>
    static int s_nTaskStartIndex = 0;
    /// <summary>
    /// Raised by onTaskCompleted from a task's write callback and consumed on the next poll, so
    /// rescheduling happens inside Update rather than inside the callback.
    /// </summary>
    static bool s_bCheckStartTask = false;

    private UI_ObbDownLoaderUI m_uiInfo = null;

    // GUI 所在位置相关属性
	private bool m_bInitGUI = false;
    static GUIStyle s_guiStyle = new GUIStyle();
    static GUIContent s_guiContent = new GUIContent();
    static GUIStyle s_guiStyleRight = new GUIStyle();
    static GUIStyle s_guiStyleLeft = new GUIStyle();
    /// <summary>
    /// Each text and rect pair below is drawn by OnGUI; the NGUI labels are emptied and only supply
    /// positions and a font.
    /// </summary>
    private string m_strPercent = string.Empty;
	private Rect m_v2Percent = new Rect();
    private string m_strPatchinfo2 = string.Empty;
    private Rect m_v2Patchinfo2 = new Rect();
    private string m_strDownlSpeed = string.Empty;
    private Rect m_v2DownlSpeed = new Rect();
    private string m_strRemainTime = string.Empty;
    private Rect m_v2RemainTime = new Rect();
    private string m_strDownlTips = string.Empty;
    private Rect m_v2DownlTips = new Rect();
    /// <summary>
    /// Seconds Update waits before calling InitUIBg and InitGUIPos once; OnGUI draws nothing until
    /// that has happened.
    /// </summary>
    private float m_fInitAdapt = 0.2f;
    /// <summary>
    /// Screen size at the last layout; OnGUI recomputes positions when it changes.
    /// </summary>
    private Vector2 m_vScreenSize = new Vector2(Screen.width, Screen.height);

    /// <summary>
    /// Set once the merged file is in place; stops all further work in Update.
    /// </summary>
    static bool m_bAllCompleted = false;
    /// <summary>
    /// Ignores a null object. Otherwise it activates the object, attaches the UI component under
    /// the GUI root and seeds the display; only after this does onTimeIntv have a UI to update.
    /// </summary>
    public void setDownLoaderUI(GameObject uiObbDownLoader)
    {
        if(null == uiObbDownLoader)
        {
            return;
        }

        uiObbDownLoader.SetActive(true);

		UI_ObbDownLoaderUI modeledUI = uiObbDownLoader.AddComponent<UI_ObbDownLoaderUI>();
        if (modeledUI == null)
		{
			return;
		}
		
        // Parented to the GUI root with identity local position and scale, so its labels have
        // world positions that InitGUIPos can project.
        modeledUI.transform.parent = GUIRoot.Instance.gameObject.transform;
        modeledUI.transform.localPosition = Vector3.zero;
		modeledUI.transform.localScale = Vector3.one;
			
		// After InitView the bar is set to 0.05 rather than zero, so it looks non-empty before the
		// first poll.
		modeledUI.InitView();

        ((UIProgressBar)modeledUI.m_ProgressBar_loading).value = 0.05f;
        m_uiInfo = modeledUI;

        if (null != m_uiInfo.m_patchinfo2)
        {
            m_uiInfo.m_patchinfo2.color = Color.white;
			// Dividing bytes by 1048576 (1024 × 1024) gives MB, so a 524288000-byte obb shows as
			// 0.00MB/500.00MB.
			m_strPatchinfo2 = string.Format("0.00MB/{0:N2}MB", (float)(CSplitObbInfo.m_lOrgObbFileSize / 1048576.0f));
            // The NGUI label text is cleared because OnGUI draws the value from m_strPatchinfo2
            // instead.
            m_uiInfo.m_patchinfo2.text = string.Empty;
        }

		if (null != m_uiInfo && null != m_uiInfo.m_patchpercent)
		{
			m_uiInfo.m_patchpercent.color = Color.white;
			m_uiInfo.m_patchpercent.text = string.Empty;
		}

        if (null != m_uiInfo.m_Label_Patcholdnum)
        {
            m_uiInfo.m_Label_Patcholdnum.color = Color.white;
            m_uiInfo.m_Label_Patcholdnum.text = string.Empty;
            m_strDownlSpeed = string.Empty;

            if(null != m_uiInfo.m_ratioLab.trueTypeFont)
            {
                // The three shared IMGUI styles take the NGUI label's font, so the OnGUI text
                // matches the prefab.
                ObbDownLoader.s_guiStyleRight.font = m_uiInfo.m_ratioLab.trueTypeFont;
                ObbDownLoader.s_guiStyleLeft.font = m_uiInfo.m_ratioLab.trueTypeFont;
                ObbDownLoader.s_guiStyle.font = m_uiInfo.m_ratioLab.trueTypeFont;
            }
        }

        if (null != m_uiInfo.m_Label_Patchnewnum)
        {
            m_uiInfo.m_Label_Patchnewnum.color = Color.white;
            m_uiInfo.m_Label_Patchnewnum.text = string.Empty;
            m_strRemainTime = string.Empty;
        }

        if (null != m_uiInfo.m_ratioLab)
        {
            m_strDownlTips = m_uiInfo.m_ratioLab.text;
            m_uiInfo.m_ratioLab.text = string.Empty;
         }

        m_strDownlTips = "Download Resources...";
        // Seeding this with the bytes already counted, where parts complete on disk count in full,
        // keeps the first speed sample from treating them as just downloaded.
        m_lPreDownLoadSize = getTotalDownloadSize();
    }

    // tools func
    private static string adjustDirectoryPath(string s)
    {
        // Appends '/' unless the path already ends in '/' or '\\', so "data/obb" becomes
        // "data/obb/". An empty string comes back unchanged, because both LastIndexOf calls return
        // -1, which equals Length - 1.
        if (s.LastIndexOf('/') != s.Length - 1 &&
            s.LastIndexOf('\\') != s.Length - 1)
        {
            s += "/";
        }

        return s;
    }

    /// <summary>
    /// Deletes the part files in the temp folder; its only caller runs it after the merged obb has
    /// passed its MD5 check.
    /// </summary>
    private static void rmvTempDirector()
    {
        InitServerConfig.RemoveAllFiles(ObbDownLoader.CObbDLoadTask.getTempSavePath());
    }

    /// <summary>
    /// True only when the merged obb exists and its MD5 is 32 characters long and equals the
    /// expected value; a missing directory is created and counts as absent. A mismatched file is
    /// logged but left in place, and mergeSubPk deletes it before rebuilding.
    /// </summary>
    private static bool isObbExistAndOk(string strObbSavePath)
    {
        if (false == System.IO.Directory.Exists(strObbSavePath))
        {
            ILog.Debug("obbdl obb path does not exist!");
            System.IO.Directory.CreateDirectory(strObbSavePath);
            return false;
        }
        
        if (System.IO.File.Exists(strObbSavePath + CSplitObbInfo.m_strOrgObbFileName))
        {
            string strObbFileMd5 = Util.md5file(strObbSavePath + CSplitObbInfo.m_strOrgObbFileName);
            bool bMd5Size = (strObbFileMd5.Length == 32);
            if (bMd5Size && strObbFileMd5.CompareTo(CSplitObbInfo.m_strOrgObbMd5) == 0)
            {
                rmvTempDirector();
                return true;
            }
            else
            {
                LanraTra.SAY("1204_obb md5 unequal rmt[" + CSplitObbInfo.m_strOrgObbMd5 + "] local[" + strObbFileMd5 + "]");
            }

            return false;
        }

        return false;
    }

    // public
    public static bool checkObbState(string strObbSavePath)
    {
        // Returns true when the obb is already valid, when the part info is unusable, or when
        // every part is already complete, and false when parts still need downloading. The path is
        // normalized and stored first because mergeSubPk later reads it from s_strObbSavePath.
        strObbSavePath = adjustDirectoryPath(strObbSavePath);
        s_strObbSavePath = strObbSavePath;
        ILog.Debug(string.Format("obbdl checkObbState obbname:{0} path:{1}", CSplitObbInfo.m_strOrgObbFileName, strObbSavePath));

        if (isObbExistAndOk(strObbSavePath))
        {
            ILog.Debug("obbdl obb existed!");
            return true;
        }

        int nTaskCount = CSplitObbInfo.m_nSplitedPkCount;
        if (nTaskCount < 1)
        {
            LanraTra.SAY("1204_m_nSplitedPkCount < 1");
            return true;
        }
        // The size and MD5 arrays must cover every part; otherwise no download starts and the
        // caller gets true.
        if (CSplitObbInfo.m_arySplitPkSize.Length < nTaskCount ||
            CSplitObbInfo.m_arySplitPkMd5.Length < nTaskCount)
        {
            LanraTra.SAY("1204_CSplitObbInfo.m_arySplitPkSize || CSplitObbInfo.m_arySplitPkMd5 error!");
            return true;
        }
        m_aryDLoadTasks = new ObbDownLoader.CObbDLoadTask[nTaskCount];
        int nExistCount = 0;
        for (int i = 0; i < nTaskCount; ++i)
        {
            // Part i is named after the obb file with i + 1 appended, so index 0 gets the obb name
            // plus "1". The constructor already checks any matching temp file, so parts finished
            // in an earlier run start as Complete.
            m_aryDLoadTasks[i] = new ObbDownLoader.CObbDLoadTask(CSplitObbInfo.m_strOrgObbFileName + (i + 1).ToString(), CSplitObbInfo.m_arySplitPkSize[i], CSplitObbInfo.m_arySplitPkMd5[i], new OnDownloadBack(onTaskCompleted));
        }
        // When every part is already verified on disk, the parts are merged straight away and no
        // download starts.
        nExistCount = checkTaskState();
        if (nExistCount < 1 && mergeSubPk())
        {
            reStartGame();
            return true;
        }

        LanraTra.SAY("1204_OBB_DownLoad_Start");

        try
        {
            bool bInWifi = (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork);
            if (bInWifi == false)
            {
                LanraTra.SAY("1204_Not_In_Wifi");
            }

            bInWifi = true;

            if (bInWifi)
            {
                checkStartTask();
            }
            else
            {
                LanraTra.SAY("1204_Not_In_Wifi");
                if (false == ShowNoWifiDialog())
                {
                    checkStartTask();
                }
            }
        }
        catch (Exception)
        {
            // An exception while checking the network still falls through to scheduling the
            // downloads.
            checkStartTask();
        }

        return nExistCount == 0;
    }

    private static void reStartGame()
    {
        // Asks the Android activity to handle success through ObbDownLoadSucc and uses the plugin
        // restart only when that call cannot be made. Setting m_bAllCompleted afterwards stops
        // Update from polling.
        ILog.Debug("obbdl reStartGame");
        if(!ShowObbDownLoadSucc())
        {
            ComFunc.PluginReStart();
        }

        m_bAllCompleted = true;
    }

    /// <summary>
    /// A task calls this after a write finishes or fails; it only raises s_bCheckStartTask, leaving
    /// checkStartTask to run on the next onTimeIntv.
    /// </summary>
    private static void onTaskCompleted(object obj)
    {
        s_bCheckStartTask = true;
    }

    /// <summary>
    /// Counts tasks not yet Complete, skipping null slots; before any tasks exist it reports every
    /// part as outstanding. Zero means every part is verified and merging may start.
    /// </summary>
    private static int checkTaskState()
    {
        if (m_aryDLoadTasks == null)
        {
            return CSplitObbInfo.m_nSplitedPkCount;
        }

        int nExistCount = 0;
        for (int i = 0; i < m_aryDLoadTasks.Length; ++i)
        {
            if(m_aryDLoadTasks[i] == null)
            {
                continue;
            }

            if (m_aryDLoadTasks[i].getState() != ObbDownLoader.eDownLoadState.eSDLSt_Complete)
            {
                ++nExistCount;
            }
        }

        return nExistCount;
    }

    // internal
    private static void checkStartTask()
    {
        // Fills free download slots up to s_nTaskSameTime, then tries to merge. Example: with 10
        // parts and 2 in Start, it makes 2 new starts, probing at most 10 indices from
        // s_nTaskStartIndex. Only Init or Failed tasks whose startDownload succeeds are counted,
        // so Complete and WriteFile tasks are passed over.
        int nTotalTask = m_aryDLoadTasks.Length;
        if (nTotalTask < 1)
        {
            return;
        }

        int nStartCount = 0;
        for (int i = 0; i < nTotalTask; ++i )
        {
            if(m_aryDLoadTasks[i] == null)
            {
                continue;
            }

            if(m_aryDLoadTasks[i].getState() == ObbDownLoader.eDownLoadState.eSDLSt_Start)
            {
                ++nStartCount;
            }
        }

        if (nStartCount < s_nTaskSameTime)
        {
            int nStartNew = s_nTaskSameTime - nStartCount;
            int nTrySt = nTotalTask;
            while (nTrySt > 0 && nStartNew > 0)
            {
                int ii = s_nTaskStartIndex % nTotalTask;
                if (m_aryDLoadTasks[ii].getState() == ObbDownLoader.eDownLoadState.eSDLSt_Init ||
                    m_aryDLoadTasks[ii].getState() == ObbDownLoader.eDownLoadState.eSDLSt_Failed)
                {
                    if (m_aryDLoadTasks[ii].startDownload())
                    {
                        --nStartNew;
                    }
                }

                --nTrySt;
                ++s_nTaskStartIndex;
            }
        }

        // This runs after every scheduling pass, so the last completed part triggers the merge and
        // restart without a separate check.
        if (checkTaskState() < 1 && mergeSubPk())
        {
            reStartGame();
        }
    }

    // internal
    private static long getFileSize(string strFilePath, out byte[] bytes)
    {
        // Reads the whole file into bytes and returns its length; a missing file returns 0 and
        // leaves bytes null, and mergeSubPk skips such a part.
        bytes = null;
        long nFileSz = 0;
        if (false == System.IO.File.Exists(strFilePath))
        {
            return 0;
        }
        System.IO.FileStream dest = new System.IO.FileStream(strFilePath, System.IO.FileMode.Open);

        if (dest != null)
        {
            dest.Seek(0, System.IO.SeekOrigin.End);
            nFileSz = dest.Position;
            dest.Seek(0, System.IO.SeekOrigin.Begin);
            bytes = new Byte[nFileSz];
            dest.Read(bytes, 0, (int)nFileSz);
            dest.Close();
        }

        return nFileSz;
    }

    // internal
    private static string md5code(byte[] bytes)
    {
        // Hex-encodes the 16-byte MD5 digest as two lowercase digits per byte, giving a
        // 32-character string.
        System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();

        byte[] retVal = md5.ComputeHash(bytes);
        System.Text.StringBuilder sb = new System.Text.StringBuilder(33);
        for (int i = 0; i < retVal.Length; i++)
        {
            sb.Append(retVal[i].ToString("x2"));
        }

        return sb.ToString();
    }

    // internal 
    private static bool mergeSubPk()
    {
        // Builds the obb only when every part is Complete: deletes any old obb, appends the part
        // files in index order, then re-verifies the result's MD5. Returns false on an I/O
        // exception or a mismatch, and the part files stay in the temp folder.
        if (isObbExistAndOk(s_strObbSavePath))
        {
            return true;
        }

        int nExistCount = checkTaskState();
        if (nExistCount > 0)
        {
            return false;
        }

        LanraTra.SAY("1204_TryMergeSubPk");

        try
        {
            string sfilename = s_strObbSavePath + CSplitObbInfo.m_strOrgObbFileName;

            // Deleting first matters because OpenOrCreate on an existing longer file would keep
            // the old bytes past the end of what is written.
            if (System.IO.File.Exists(sfilename))
            {
                System.IO.File.Delete(sfilename);
            }

            System.IO.FileStream dest = new System.IO.FileStream(sfilename, System.IO.FileMode.OpenOrCreate);
            int nSzSub = CSplitObbInfo.m_nSplitedPkCount;
            for (int i = 0; i < nSzSub; ++i)
            {
                byte[] bytes = null;
                // Missing or empty parts are skipped, so only the MD5 check below catches an
                // incomplete merge.
                if (getFileSize(m_aryDLoadTasks[i].getTempSaveFileName(), out bytes) > 0)
                {
                    dest.Write(bytes, 0, bytes.Length);
                    if (bytes != null)
                    {
                        bytes = null;
                    }
                }
            }
            
            dest.Flush();
            dest.Close();
        }
        catch (Exception ee)
        {
            LanraTra.SAY("1204_mergeSubPk Exception:" + ee.Message);
            return false;
        }

        //验证
        if (!isObbExistAndOk(s_strObbSavePath))
        {
            return false;
        }

        // m_fTotalCostTm is the seconds Update has accumulated since Start.
        LanraTra.SAY("1204_OBB_DownLoad_Completed, Cost " + m_fTotalCostTm + " sc");

        return true;

    }

    // internal
    private long getTotalDownloadSize()
    {
        // Sums each task's dload_size; returns 0 until both the UI and the task array exist.
        long lTotal = 0;
        if (null == m_uiInfo || m_aryDLoadTasks == null)
        {
            return lTotal;
        }

        int nSzSub = m_aryDLoadTasks.Length;
        for (int i = 0; i < nSzSub; ++i)
        {
            lTotal += m_aryDLoadTasks[i].dload_size();
        }

        return lTotal;
    }

    // internal
    private void onTimeIntv(float dt)
    {
        // Reschedules if a task finished, advances each task's state, then turns the byte total
        // into progress, speed and remaining-time text.
        long lTotal = 0;
        if (null == m_uiInfo || m_aryDLoadTasks == null)
        {
            return;
        }

        if (s_bCheckStartTask)
        {
            s_bCheckStartTask = false;
            checkStartTask();
        }
        
        int nSzSub = m_aryDLoadTasks.Length;
        for (int i = 0; i < nSzSub; ++i)
        {
            m_aryDLoadTasks[i].update(dt);
            lTotal += m_aryDLoadTasks[i].dload_size();
        }

        // Speed in K/S is the byte increase over dt: 307200 more bytes in 0.3 s gives 307200 /
        // (0.3 × 1024) = 1000 K/S. A zero or negative change is floored at 0.01 bytes, so the
        // remaining-time division below never divides by zero.
        double kbSpeed = lTotal - m_lPreDownLoadSize;
		m_lPreDownLoadSize = lTotal;
        if (kbSpeed < 0.01f)
        {
            kbSpeed = 0.01f; // no less then 0.01f
        }
        kbSpeed /= (dt * 1024.0f);

        try
        {

            // Progress is counted bytes over the original obb size, so a total of half that size
            // gives 0.5 on the bar and 50.00% as text.
            if (null != m_uiInfo && null != m_uiInfo.m_ProgressBar_loading)
            {
                ((UIProgressBar)m_uiInfo.m_ProgressBar_loading).value = lTotal * 1.0f / CSplitObbInfo.m_lOrgObbFileSize;
            }
            if (null != m_uiInfo && null != m_uiInfo.m_patchpercent)
            {
                m_strPercent = string.Format("{0:N2}%", lTotal * 100.0f / CSplitObbInfo.m_lOrgObbFileSize);
                m_uiInfo.m_patchpercent.text = string.Empty;
            }
            if (null != m_uiInfo.m_patchinfo2)
            {
                m_strPatchinfo2 = string.Format("{0:N2}MB/{1:N2}MB", (float)(lTotal / 1048576.0f), (float)(CSplitObbInfo.m_lOrgObbFileSize / 1048576.0f));
                m_uiInfo.m_patchinfo2.text = string.Empty;
            }
            if (null != m_uiInfo.m_Label_Patcholdnum)
            {
                // At 1024 K/S or above the speed switches to M/S, so 2048 K/S shows as 2.00M/S.
                if (kbSpeed >= 1024.0f)
                {
                    m_strDownlSpeed = string.Format("{0:N2}M/S", kbSpeed / 1024.0f);
                }
                else
                {
                    m_strDownlSpeed = string.Format("{0:N2}K/S", kbSpeed);
                }
            }
            if (null != m_uiInfo.m_Label_Patchnewnum)
            {
                // Remaining seconds are remaining KB divided by K/S, capped at one hour. Example:
                // 10485760 bytes left is 10240 KB, which at 1000 K/S takes 10.24 s and shows as
                // 00:10; the cap shows as 60:00.
                double remTimeSc = CSplitObbInfo.m_lOrgObbFileSize - lTotal;
                if (remTimeSc < 0)
                {
                    remTimeSc = 0;
                }
                remTimeSc = remTimeSc / 1024.0f;
                remTimeSc = remTimeSc / kbSpeed;
                if (remTimeSc > 3600)
                {
                    remTimeSc = 3600;
                }
                m_strRemainTime = string.Format("Time remaining {0:D2}:{1:D2}", (int)(Math.Floor(remTimeSc / 60.0)), (int)(Math.Floor(remTimeSc % 60.0)));
            }
        }
        catch (Exception ee)
        {
            ILog.Warn(ee.Message);
        }

        // Every 30 s this logs counted MB over total MB, both found by integer division, plus the
        // elapsed seconds.
        m_fTimeReportAcc += dt;
        if (m_fTimeReportAcc >= c_fTimeReportInterv)
        {
            m_fTimeReportAcc = 0;
            LanraTra.SAY("1204_DLObb_ReportProcess :" + m_lPreDownLoadSize / 1048576 + "/" + CSplitObbInfo.m_lOrgObbFileSize / 1048576 + " costtm:" + m_fTotalCostTm);
        }
    }

    // internal
    private void InitGUIPos()
    {
        // The flag is set before the camera check, so OnGUI starts drawing even if projection is
        // skipped, using whatever the rects already hold.
        m_bInitGUI = true;

        Camera cm = GUIRoot.Instance.ui_2D_Camera.GetComponent<Camera>();
        if (null == cm)
        {
            return;
        }
		
		if (null != m_uiInfo.m_patchpercent)
		{
			// Each label's world position is projected through the UI camera. IMGUI measures y
			// from the top while screen points measure from the bottom, hence Screen.height minus
			// y.
			Vector3 s1 = cm.WorldToScreenPoint(m_uiInfo.m_patchpercent.transform.position);
	        s1.z = 1f;
	        m_v2Percent.x = s1.x;
	        m_v2Percent.y = (Screen.height - s1.y);
		}

        if (null != m_uiInfo.m_patchinfo2)
        {
            Vector3 s = cm.WorldToScreenPoint(m_uiInfo.m_patchinfo2.transform.position);
            s.z = 1;
            m_v2Patchinfo2.x = s.x;
            m_v2Patchinfo2.y = (Screen.height - s.y);
        }

        if (null != m_uiInfo.m_Label_Patcholdnum)
        {
            Vector3 s = cm.WorldToScreenPoint(m_uiInfo.m_Label_Patcholdnum.transform.position);
            s.z = 1;
            m_v2DownlSpeed.x = s.x;
            m_v2DownlSpeed.y = (Screen.height - s.y);
        }

        if (null != m_uiInfo.m_Label_Patchnewnum)
        {
            Vector3 s = cm.WorldToScreenPoint(m_uiInfo.m_Label_Patchnewnum.transform.position);
            s.z = 1;
            m_v2RemainTime.x = s.x;
            m_v2RemainTime.y = (Screen.height - s.y);
        }

        if (null != m_uiInfo.m_ratioLab)
        {
            Vector3 s = cm.WorldToScreenPoint(m_uiInfo.m_ratioLab.transform.position);
            s.z = 1;
            m_v2DownlTips.position = new Vector2(s.x, (Screen.height - s.y));
        }
    }
    
    /// <summary>
    /// Stops once m_bAllCompleted is set. Otherwise it adds frame time to the poll timer and the
    /// static total, and after the initial 0.2 s delay it lays out the GUI once.
    /// </summary>
    private void Update()
    {
        if (m_bAllCompleted == true)
        {
            return;
        }

        m_fTimeAcc += Time.deltaTime;
        m_fTotalCostTm += Time.deltaTime;
        if (m_fTimeAcc >= c_fTimeCheckInterv)
        {
            // The dt passed on is the full accumulated time, which can exceed 0.3 s on slow
            // frames, so speed figures stay per real second.
            onTimeIntv(m_fTimeAcc);
            m_fTimeAcc = 0;
        }

        if (m_fInitAdapt > 0)
        {
            m_fInitAdapt -= Time.deltaTime;
            if (m_fInitAdapt <= 0)
            {
                GUIRoot.Instance.InitUIBg();
                InitGUIPos();
            }
        }
    }

    /// <summary>
    /// Part lifecycle: Init, then Start while the request runs, WriteFile while bytes are written
    /// asynchronously, and Complete after the MD5 check passes. checkStartTask restarts Failed
    /// parts the same way as Init ones.
    /// </summary>
    private enum eDownLoadState
    {
        eSDLSt_Init = 0,
        eSDLSt_Start,
        eSDLSt_Failed,
        eSDLSt_WriteFile,
        eSDLSt_Complete,
    }

    // used as sub obb task download
    private class CObbDLoadTask
    {
        /// <summary>
        /// The constructor, startDownload and EndWriteCallback all re-derive this from the temp
        /// file through checkState.
        /// </summary>
        private eDownLoadState state = ObbDownLoader.eDownLoadState.eSDLSt_Init;
        private WWW www = null;
        private long filesize = 0;
        private string strSaveName = string.Empty;
        private string strMd5 = string.Empty;
        private short sernum = 0;
        /// <summary>
        /// Seconds without a progress change of at least 0.001; reaching 120 marks the task Failed.
        /// </summary>
        private float time_used = 0;
        /// <summary>
        /// Last progress value seen, compared on each update to detect a stall.
        /// </summary>
        private float preProcess = 0;

        /// <summary>
        /// checkObbState sets this to onTaskCompleted; it is invoked after a write finishes or
        /// fails.
        /// </summary>
        private OnDownloadBack call_back = null;
        // not thread safe
        public CObbDLoadTask(string key, long lSize, string strMd5, OnDownloadBack callback)
        {
            // checkState runs immediately, so a matching temp file from a previous run makes the
            // part Complete, and a mismatched one makes it Failed, before any download.
            strSaveName = key;
            filesize = lSize;
            this.strMd5 = strMd5;
            call_back = callback;

            setState(ObbDownLoader.eDownLoadState.eSDLSt_Init);
            checkState();
        }

        /// <summary>
        /// Advances a running download. A missing request reverts to Init, an error or a 120 s
        /// stall gives Failed, and a finished request moves to WriteFile and starts the async
        /// write. For a Complete task it releases the request.
        /// </summary>
        public void update(float t)
        {
            if (state == ObbDownLoader.eDownLoadState.eSDLSt_Start)
            {
                if (null == www)
                {
                    setState(ObbDownLoader.eDownLoadState.eSDLSt_Init);
                    return;
                }

                if (!string.IsNullOrEmpty(www.error))
                {
                    LanraTra.SAY("1204_CObbDLoadTask " + www.error);
                    setState(ObbDownLoader.eDownLoadState.eSDLSt_Failed);
                    return;
                }

                // The async write ends in EndWriteCallback, which decides between Complete and
                // Failed.
                if (www.isDone && www.progress >= 1)
                {
                    setState(ObbDownLoader.eDownLoadState.eSDLSt_WriteFile);
                    LanraTra.SAY("1204_SubObbDownLoaded_" + strSaveName);
                    CreateFileAsync(getTempSaveFileName(), www.bytes);
                }

                if (System.Math.Abs(preProcess - www.progress) >= 0.001f)
                {
                    time_used = 0;
                    preProcess = www.progress;
                }
                else
                {
                    time_used += t;
                    if (time_used >= 120)
                    {
                        LanraTra.SAY("1204_yyjw wait too long".Replace("yyjw", "obbdl"));
                        setState(ObbDownLoader.eDownLoadState.eSDLSt_Failed);
                    }
                }
            }
            else if (state == ObbDownLoader.eDownLoadState.eSDLSt_Complete)
            {
                if (www != null)
                {
                    www.Dispose();
                }
                www = null;
            }
        }

        // no thread safe
        private void setState(eDownLoadState st)
        {
            state = st;
            ILog.Debug(string.Format("obbdl {0} setState {1}", strSaveName, state));
        }

        public eDownLoadState getState()
        {
            return state;
        }
        // check state by temp file
        private void checkState()
        {
            // A missing temp file leaves the state unchanged. An existing file becomes Complete
            // only when its MD5 is 32 characters long and matches strMd5; otherwise it becomes
            // Failed.
            string strFilePath = getTempSavePath();
            strFilePath += strSaveName;
            if (System.IO.File.Exists(strFilePath))
            {
                string srcMd5 = Util.md5file(strFilePath);
                bool bBytes = (srcMd5.Length == 32);
                if (bBytes == false)
                {
                    LanraTra.SAY("1204_checkState calmd5 failed:" + srcMd5);
                }


                if (bBytes
                    && srcMd5.CompareTo(strMd5) == 0)
                {
                    setState(ObbDownLoader.eDownLoadState.eSDLSt_Complete);
                }
                else
                {
                    LanraTra.SAY("1204_obbdl md5 verify failed,rmt[strMd5" + strMd5 + "] calmd5[" + srcMd5 + "]");
                    setState(ObbDownLoader.eDownLoadState.eSDLSt_Failed);
                }
            }
        }

        /// <summary>
        /// Returns the temp folder under the persistent path and creates it if needed; part files
        /// and rmvTempDirector both use it.
        /// </summary>
        public static string getTempSavePath()
        {
            string tpath = ResPathMgr.m_LocalPersistentPath;

            tpath = ObbDownLoader.adjustDirectoryPath(tpath);
            tpath += "/temp/";
            if (!System.IO.Directory.Exists(tpath))
            {
                System.IO.Directory.CreateDirectory(tpath);
            }

            return tpath;
        }
        public string getTempSaveFileName()
        {
            return getTempSavePath() + strSaveName;
        }

        // not thread safe
        public bool startDownload()
        {
            // Re-checks the temp file first, so a part already written is not fetched again and
            // the method returns false. Otherwise it resets the stall timer and requests base URL
            // + obb version + "/" + part name + ".zip".
            checkState();
            if (state == ObbDownLoader.eDownLoadState.eSDLSt_Complete)
            {
                return false;
            }

            time_used = 0;
            setState(ObbDownLoader.eDownLoadState.eSDLSt_Start);
            www = new WWW(s_strObbDownLoadUrl + CSplitObbInfo.m_strObbVersion + "/" + strSaveName + ".zip");
            www.threadPriority = ThreadPriority.Normal;
            return true;
        }

        // not thread safe
        // 因为写文件流程是异步的，所以在未complete之前都用旧有的记录量计算
        public long dload_size()
        {
            // Example: filesize 2000000 at progress 0.5 counts 1000000 bytes. Init and Failed
            // count 0, so a failed part's earlier progress drops out of the total.
            if (state == eDownLoadState.eSDLSt_Complete ||
                state == eDownLoadState.eSDLSt_WriteFile)
            {
                return filesize;
            }
            
            if(state == eDownLoadState.eSDLSt_Start)
            {
                if(null == www)
                {
                    return 0;
                }
                else
                {
                    return (int)(www.progress * filesize);
                }
            }

            return 0;
        }

        /// <summary>
        /// Creates the folder of path, meaning the text before its last '/', and starts an
        /// overlapped write with a buffer the size of the data; EndWriteCallback receives the
        /// stream through AsyncState. Access and I/O errors at this stage go to WriteFileError,
        /// which marks the part Failed.
        /// </summary>
        public void CreateFileAsync(string path, byte[] bytes, Delegate reback = null, DownLoadData _data = null)
        {
            int pos = path.LastIndexOf("/");
            try
            {
                Directory.CreateDirectory(path.Substring(0, pos));
                FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.None, bytes.Length, true);
                AsyncState _state = new AsyncState()
                {
                    fs = fs,
                    buffer = bytes,
                    callback = reback,
                    data = _data
                };
                fs.BeginWrite(bytes, 0, bytes.Length, new System.AsyncCallback(EndWriteCallback), _state);
            }
            catch (System.UnauthorizedAccessException e)
            {
                WriteFileError(string.Empty);
                ILog.Warn(e.Message);
            }
            catch (System.IO.IOException e)
            {
                WriteFileError(e.Message);
                ILog.Warn(e.Message);
            }
        }

        /// <summary>
        /// Marks the part Failed, releases the request and calls back, so the next poll's
        /// scheduling pass can restart it.
        /// </summary>
        private void WriteFileError(string err)
        {
            ILog.Warn("obbdl WriteFileError:"+err);
            setState(ObbDownLoader.eDownLoadState.eSDLSt_Failed);
            if (www != null)
            {
                www.Dispose();
            }

            if (call_back != null)
            {
                call_back(null);
            }
        }

        /// <summary>
        /// Finishes the write and closes the stream even when EndWrite or Flush throws, then
        /// re-verifies the written file with checkState. A missing file leaves the state at
        /// WriteFile, so anything other than Complete is forced to Failed before the callback
        /// fires.
        /// </summary>
        private void EndWriteCallback(IAsyncResult asyncResult)
        {
            AsyncState _state = (AsyncState)asyncResult.AsyncState;
            try
            {
                _state.fs.EndWrite(asyncResult);
                _state.fs.Flush();
            }
            catch (Exception e)
            {
                ILog.Warn("obbdl EndWriteCallback:" + e.Message);
            }
            finally
            {
                try
                {
                    _state.fs.Close();
                }
                catch (Exception e)
                {
                    ILog.Warn("obbdl EndWriteCallback close:" + e.Message);
                }
            }

            checkState();
            if (state != eDownLoadState.eSDLSt_Complete)
            {
                LanraTra.SAY("1204_EndWriteCallback sth error!");
                setState(ObbDownLoader.eDownLoadState.eSDLSt_Failed);
            }

            if (call_back != null)
            {
                call_back(null);
            }
        }
    }

    /// <summary>
    /// Public static entry that logs and runs a scheduling pass; checkObbState must have created
    /// the tasks first.
    /// </summary>
    public static void OnNotWifiUserComfirmDl()
    {
        LanraTra.SAY("1204_OBB_DownLoad_NotWifiUserComfirmDl");
        checkStartTask();
    }

    /// <summary>
    /// Draws the stored strings with IMGUI at the rects from InitGUIPos, and only after the initial
    /// layout. A size change of more than one pixel in either dimension, such as a rotation,
    /// recomputes the rects first.
    /// </summary>
    void OnGUI()
    {
        if (m_bInitGUI == false)
        {
            return;
        }
        if (Math.Abs(m_vScreenSize.x - Screen.width) > 1 || Math.Abs(m_vScreenSize.y - Screen.height) > 1)
        {
            m_vScreenSize.x = Screen.width;
            m_vScreenSize.y = Screen.height;
            InitGUIPos();
        }


        GUI.Label(new Rect(-100, 0, 200, 50), "1234567890./%");

        GUI.Label(m_v2DownlTips, m_strDownlTips, s_guiStyle);
        GUI.Label(m_v2DownlTips, " ");
        GUI.Label(m_v2Percent, m_strPercent, s_guiStyle);
        GUI.Label(m_v2DownlTips, " ");
        GUI.Label(m_v2Patchinfo2, m_strPatchinfo2, s_guiStyleLeft);
        GUI.Label(m_v2DownlTips, " ");
        GUI.Label(m_v2DownlSpeed, m_strDownlSpeed, s_guiStyleLeft);
        GUI.Label(m_v2DownlTips, " ");
        GUI.Label(m_v2RemainTime, m_strRemainTime, s_guiStyleRight);
    }

    /// <summary>
    /// Calls NetworkNoWifi on the current Android activity's UI thread; returns false when the
    /// activity is null or the Java call throws.
    /// </summary>
    private static bool ShowNoWifiDialog()
    {
        try {
            AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                if (jo == null)
                    return false;
                jo.Call("runOnUiThread", new AndroidJavaRunnable(() => {
                    jo.Call("NetworkNoWifi");
                }));
        } catch (Exception) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Uses the same pattern to call ObbDownLoadSucc; reStartGame falls back to a plugin restart
    /// only when this returns false.
    /// </summary>
    private static bool ShowObbDownLoadSucc()
    {
        try {
            AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                if (jo == null)
                    return false;
                jo.Call("runOnUiThread", new AndroidJavaRunnable(() => {
                    jo.Call("ObbDownLoadSucc");
                }));
        } catch (Exception) {
            return false;
        }
        return true;
    }
}
