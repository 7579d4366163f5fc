/*
 * Runs the startup patch process as a per-frame state machine driven from Update. Init builds the
 * downloader, notice data and server config and enters File_Init; there the update-info zip is
 * downloaded and unpacked. Its XML files supply the limit version, latest version, patch servers
 * and login servers. version.xml and saved PlayerPrefs versions then decide whether to clear local
 * packages and which revision zips are needed. After an outside call to StartUpdate, each zip is
 * downloaded, unpacked, checked by size and MD5, and copied into the persistent folder, one
 * package at a time. The static version fields and flags are shared with other code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using ResMgr.Resource;

public class InitServerConfig : MonoBehaviour
{
    public NoticeData noticeData;
    public Downloader m_downLoader = null;
    public ServerConfig serverConfig = null;
    /// <summary>
    /// Once true, Update returns at once and the state machine stops. ReInit and ReUpdateVersion
    /// set it back to false.
    /// </summary>
    public bool bUpdatePackageCompte = false;

    /// <summary>
    /// Filled from LimitVersion text and later read with int.Parse by LoadVersionCompelte and
    /// ReVersion, so it must be numeric by then.
    /// </summary>
    public string limitVersion                  = "";
    /// <summary>
    /// Paths from filelist entries that passed the size and MD5 checks; each path is added at most
    /// once.
    /// </summary>
    public List<string> persistentFiles         = new List<string>();
    /// <summary>
    /// URLs from the PatchServer nodes of the first Area. The downloader receives this list for
    /// every revision zip.
    /// </summary>
    public List<string> patchServers            = new List<string>();
    private string updateVersion                = "";
    /// <summary>
    /// A non-empty value is a one-shot signal. UpdateDownLoadEndOne sets it, and Update starts
    /// UpdateAssetPackage. The coroutine clears it before its first yield, so it starts once per
    /// package.
    /// </summary>
    private string downloadPath                 = "";
    public static string g_InstallPackageUrl    = "";
    public static string g_InstallPackageUrl_sanxing = "";

    /// <summary>
    /// Static, so every instance shares one current state.
    /// </summary>
    private static eFileSystemState m_state     = eFileSystemState.File_Unknow;
    /// <summary>
    /// Set by ReVersion when the local version is below the limit version.
    /// </summary>
    public static bool bReInstall               = false;
    public static bool bReUpdate                = false;
    public static bool bChangVersion            = false;
    public static bool bIosReview               = false;           //ios 审核开关
    public static string StartVersion           = "";
    public static string LastVersion            = "";
    public static int m_nLastVersion            = 0;

    /// <summary>
    /// First holds the app version from version.xml. It is then replaced by the saved version or by
    /// each applied package's version.
    /// </summary>
    public static string LocalVersion = "";

    /// <summary>
    /// The version from version.xml; applying packages does not change it.
    /// </summary>
    public static string BuildAppVersion = string.Empty;

    Revision revision;
    List<RevisionData> revisionFiles = null;

    private bool bInit              = false;
    private bool bUpdateConfig      = false;
    private bool bCheckVersion      = false;
    public bool bReCheckVersion     = false;
    private bool m_bClearAllPackage = false;
    /// <summary>
    /// Stored by ReUpdateVersion and invoked once the re-check finishes.
    /// </summary>
    private System.Delegate reUpdateReversionDelegate = null;
    public static bool bUpdateAsset = true;
    private bool bUpdateGameConfig = false;
    /// <summary>
    /// Size of the package most recently unpacked, passed to the progress bar as that package is
    /// applied.
    /// </summary>
    private long revisionFileSize = 0;

    /// <summary>
    /// Normal order is Init, UpdateConfig, CheckVersion, Download, LoadGameData, OK. ReCheckVersion
    /// follows UpdateConfig only on the ReUpdateVersion path.
    /// </summary>
    public enum eFileSystemState
    {
        File_Unknow = -1,
        File_Init,
        File_UpdateConfig,
        File_CheckVersion,
        File_Download,
        File_LoadGameData,
        File_OK,
        File_ReCheckVersion,
    }

    /// <summary>
    /// Resets shared statics and flags, then calls Init, which replaces the downloader, notice data
    /// and server config with new objects.
    /// </summary>
    public void ReInit()
    {
        bReInstall = false;
        bReUpdate = false;
        bChangVersion = false;
        bIosReview = false;

        StartVersion = "";
        LastVersion = "";
        m_nLastVersion = 0;

        LocalVersion = "";
        bUpdateAsset = true;
        bUpdatePackageCompte = false;
        limitVersion = "";
        persistentFiles.Clear();
        patchServers.Clear();
        updateVersion = "";
        downloadPath = "";
        bInit = false;
        bUpdateConfig = false;
        bCheckVersion = false;
        bReCheckVersion = false;
        g_InstallPackageUrl = "";
        reUpdateReversionDelegate = null;
        Init();
    }

    /// <summary>
    /// Reruns the update-info download with the existing objects. Setting bUpdateInfoConfig lets
    /// File_Init start on the next frame. bReCheckVersion makes InitUpdateConfig go to
    /// File_ReCheckVersion instead of the version check.
    /// </summary>
    public void ReUpdateVersion(OnMsgDelegate msgDelegate = null)
    {
        Mgr.UI.Active(FrameID.FRAME_MSGCDWINDOW, "", true, eUIPrioType.Prio_Default);
        bUpdatePackageCompte = false;
        downloadPath = "";
        bInit = false;

        serverConfig.bUpdateInfoConfig = true;
        bUpdateConfig = false;
        bReCheckVersion = true;

        serverConfig.ReUpdateVersion();
        reUpdateReversionDelegate = msgDelegate;
        m_downLoader.ContinueDownload();
        GotoState(eFileSystemState.File_Init);
    }

    void OnReCheckVersionComplete()
    {
        Mgr.UI.DeActive(FrameID.FRAME_MSGCDWINDOW);
        if(reUpdateReversionDelegate != null)
        {
            // Called through reflection with a single null argument, so the stored delegate's
            // method must take exactly one parameter.
            reUpdateReversionDelegate.Method.Invoke(reUpdateReversionDelegate.Target, new object[] { null });
        }

        GotoState(eFileSystemState.File_OK);
    }

    public virtual void Init()
    {
        m_downLoader = new Downloader();
        m_downLoader.Init();

        noticeData = new NoticeData();
        noticeData.Init();


        serverConfig = new ServerConfig();
        serverConfig.Init();
        GotoState(eFileSystemState.File_Init);
    }

    //m_fCurProcess 每0.05要更新
    float m_fCurProcess = 0f;
    public virtual void Update()
    {
        if (bUpdatePackageCompte == true)
            return;

        // Checked before the state switch, so an unpacked package is applied in whatever state the
        // machine is in.
        if (downloadPath != "")
        {
            UIPreLoading.Instance.UpdateLoadPrecessStep(revisionFileSize);
            StartCoroutine(UpdateAssetPackage(downloadPath));
        }
        switch (m_state)
        {
            case eFileSystemState.File_Init:
                // OnInit runs once per pass through File_Init, and only after the server config
                // reports its update info is ready. Later frames pump the downloader until a
                // callback changes state.
                if (bInit == false && serverConfig.bUpdateInfoConfig == true)
                {
                    bInit = true;
                    OnInit();
                }
                else if (bInit == true)
                {
                    m_downLoader.UpdateDownload();
                }

                break;
            case eFileSystemState.File_UpdateConfig:
                if (bUpdateConfig == false)
                {
                    bUpdateConfig = true;
                    InitUpdateConfig();
                }
                break;
            case eFileSystemState.File_CheckVersion:
                // With bUpdateAsset off, no revisions are fetched and loading goes straight to
                // game data.
                if (bUpdateAsset == false)
                {
                    GotoState(eFileSystemState.File_LoadGameData);
                    break;
                }
                if (bCheckVersion == false)
                {
                    bCheckVersion = true;
                    CheckVersion();
                }
                break;
            case eFileSystemState.File_Download:
                UpdateDownload();
                break;
            case eFileSystemState.File_LoadGameData:
                // A package that changed the game config or client bundle needs a restart: the
                // prompt is shown and the state parks at File_OK. Otherwise bUpdatePackageCompte
                // stops Update. Either way UpdateLoadEnd below runs only once.
                if (bUpdateGameConfig == true)
                {
                    CSystemTip.Instance.ResetView();
                    string restartTip = DataHelper.LanguageFormat("ReStartGame", "");
                    SystemTipData data_1 = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, restartTip, OnRestartApp);
                    data_1.strCmd = DataHelper.LanguageFormat("RestartGame", "");
                    Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data_1, true, eUIPrioType.Prio_Default);
                    GotoState(eFileSystemState.File_OK);
                }
                else
                    bUpdatePackageCompte = true;
                UIPreLoading.Instance.UpdateLoadEnd();
                break;
            case eFileSystemState.File_ReCheckVersion:
                OnReCheckVersionComplete();
                break;
            case eFileSystemState.File_OK:
                break;
        }
    }

    void OnInit()
    {
        // Every platform except the two web players takes the same path. Web players start no
        // download and only pump the downloader.
        if (Application.platform == RuntimePlatform.Android)
        {
            InitPhone();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            InitPhone();
        }
        else if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer)
        {
            InitWeb();
        }
        else
            InitPhone();
    }

    void InitDev()
    {
        string dir = ResPathMgr.m_LocalPersistentAssetPath;
        m_downLoader.StartDownload(serverConfig.updateInfoList, dir, serverConfig.strUpdateInfoName, null
            , eDownloadType.Type_Zip, OnLoadUpdateZipComplete, OnLoadFaile, true);
    }

    void InitPhone()
    {
        string dir = ResPathMgr.m_LocalPersistentAssetPath;
        m_downLoader.StartDownload(serverConfig.updateInfoList, dir, serverConfig.strUpdateInfoName, null
            , eDownloadType.Type_Zip, OnLoadUpdateZipComplete, OnLoadFaile, true);
        
    }

    void InitWeb()
    {
    }

    public void OnLoadUpdateZipComplete(object data)
    {
        // The 0.21 step here and 0.22 in OnUpdateVersion are fixed progress-bar positions.
        UIPreLoading.Instance.LoadProcessInfo(serverConfig.strUpdateInfoName, "");
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.21f);
        
        // The zip unpacks into a folder named after it without ".zip"; for "info.zip", the later
        // reads use persistent path + "info/".
        string strPath = ResPathMgr.m_LocalPersistentAssetPath + serverConfig.strUpdateInfoName;
        ZipFile.UnZipFile(strPath, true);
        GotoState(eFileSystemState.File_UpdateConfig);
    }

    void OnLoadFaile(object data)
    {
        ILog.Warn("DownLoadFail:" + serverConfig.strUpdateInfoName);
        // Retries by method name after 5 seconds and keeps retrying until a download succeeds.
        Invoke("InitPhone", 5.0f);
    }

    void InitUpdateConfig()
    {
        // Server data is parsed before InitVersion, so limitVersion and LastVersion are set before
        // LoadVersionCompelte uses them.
        InitNotice();
        InitServerData();
        if (bReCheckVersion == false)
        {
            InitVersion();
        }
        else
        {
            GotoState(eFileSystemState.File_ReCheckVersion);
        }
    }

    void InitNotice()
    {
        string info = serverConfig.strUpdateInfoName.Replace(".zip", "");
        string path = ResPathMgr.m_LocalPersistentAssetPath + info + @"/bulletin.xml";
        string externalPath = m_downLoader.LoadFile(path);
        noticeData.ParseData(externalPath);
    }

    void InitVersion()
    {
        string url = ResPathMgr.GetRemoteAssetPath(ResPathMgr.VersionPath, "version.xml", false);
        UFResource.ReqText(url, LoadVersionCompelte);
    }

    void LoadVersionCompelte(string strXml)
    {
        ParseLocalVersion(strXml);
        string localVersion = PlayerPrefs.GetString(JsonHashIDs.LocalVersion);
        // No saved version means a first run. The app version is saved as both the saved version
        // and the stream version, and all packages are cleared.
        if (localVersion == "" || localVersion == null)
        {
            CreateStreamVersion(int.Parse(LocalVersion));
            m_bClearAllPackage = true;
            CreateLocalVersion(LocalVersion);
        }
        else
        {

            string _localversion = LocalVersion;
            int limitversion = int.Parse(this.limitVersion);
            int _localVersion = int.Parse(localVersion);
            int appVersion = int.Parse(_localversion);
            int streamAppVersion = PlayerPrefs.GetInt(JsonHashIDs.appPreStreamVersion);
            // Example: limit 105, saved 100, app 110: the app has reached the limit but the saved
            // data has not, so the saved data is reset to 110. A stream version that differs from
            // the app version means a new app build, which also triggers a reset.
            if( (appVersion >= limitversion && _localVersion < limitversion )
                || streamAppVersion != appVersion)
            {
                CreateStreamVersion(appVersion);
                m_bClearAllPackage = true;
                CreateLocalVersion(_localversion);
            }
            else
            {
                // Otherwise the saved patched version stands, so patching resumes from it.
                LocalVersion = localVersion;
                m_bClearAllPackage = false;
            }
        }

        OnUpdateVersion();
    }

    void OnUpdateVersion()
    {
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.22f);
        string info = serverConfig.strUpdateInfoName.Replace(".zip", "");
        ReVersion();

        // On reinstall no revision list is built, so CheckVersion later goes straight to game
        // data.
        if (bReInstall)
        {
            ILog.Debug("ClearPackage1");
            ClearPackage(false);
            UIPreLoading.Instance.ActiveUpdateLoading(bReInstall, bReUpdate, bChangVersion, 0);
        }
        else
        {
            if (int.Parse(LastVersion) > int.Parse(LocalVersion))
            {
                revision = new Revision();
                string path = ResPathMgr.m_LocalPersistentAssetPath + info + "/" + "Revision.xml";
                // Revision.xml sits in the update-info folder. It must be read before ClearPackage
                // deletes that folder below.
                revision.Init(path);

                string curLocalVersion = LocalVersion;
                // Example: local 100, start 105, last 110: revisions are requested from 105 to
                // 110, skipping those below StartVersion.
                if (StartVersion != "" && int.Parse(StartVersion) > int.Parse(LocalVersion))
                {
                    curLocalVersion = StartVersion;
                }

                revisionFiles = revision.GetUpdateVersionFiles(curLocalVersion, LastVersion);
                if (m_bClearAllPackage)
                {
                    ILog.Debug("ClearPackage2");
                    ClearPackage(true);
                } 
                else
                {
                    ILog.Debug("ClearPackage3");
                    ClearPackage(false);
                }

                if (revisionFiles == null || revisionFiles.Count == 0)
                {
                    ILog.Warn("update failed, not blocked");
                    GotoState(eFileSystemState.File_LoadGameData);
                    return;
                }

                // Total bytes of all revision zips, passed to the loading UI as the download size.
                long sum = 0;
                for (int i = 0; i < revisionFiles.Count; i++)
                {
                    sum += revisionFiles[i].revisionFile.size;
                }
                UIPreLoading.Instance.ActiveUpdateLoading(bReInstall, bReUpdate, bCheckVersion, sum);
            }
            else
            {
                ILog.Debug("GameClient Ver: " + LastVersion);
                if (m_bClearAllPackage)
                {
                    ILog.Debug("ClearPackage4");
                    ClearPackage(true);
                }
                else
                {
                    ILog.Debug("ClearPackage5");
                    ClearPackage(false);
                }

                GotoState(eFileSystemState.File_LoadGameData);
            }
        }
    }

    /// <summary>
    /// After OnUpdateVersion finds updates, the state stays at File_UpdateConfig with bUpdateConfig
    /// set, so Update does nothing until this call.
    /// </summary>
    public void StartUpdate()
    {
        m_downLoader.ContinueDownload();
        GotoState(eFileSystemState.File_CheckVersion);
    }

    void CheckVersion()
    {
        ILog.Debug("CheckVersion Start");
        if (revisionFiles != null && revisionFiles.Count > 0)
        {
            ILog.Debug("Update Package Count =" + revisionFiles.Count);
            string url = "";
            string dir = ResPathMgr.m_LocalPersistentAssetPath;

            // Every package is queued at once with UpdateDownLoadEndOne as completion handler and
            // no failure handler.
            foreach (RevisionData item in revisionFiles)
            {
                url = item.fileName;
                m_downLoader.StartDownload(patchServers, dir, url, item
                    , eDownloadType.Type_Zip, UpdateDownLoadEndOne, null, true);
            }
            GotoState(eFileSystemState.File_Download);
        }
        else
            GotoState(eFileSystemState.File_LoadGameData);
    }

    void InitServerData()
    {
        string info = serverConfig.strUpdateInfoName.Replace(".zip", "");
        string path = ResPathMgr.m_LocalPersistentAssetPath + info + @"/NewUpdateInfo.xml";
        string externalPath = m_downLoader.LoadFile(path);
        ParseServerData(externalPath);
    }

    public void ParseServerData(string strXmlData)
    {
        XMLParser parser = new XMLParser();
        XMLNode node = parser.Parse(strXmlData);
        // Paths use the parser's "Name>index" form; ">0" takes the first matching child.
        XMLNode nodeRoot = node.GetNode("Root>0");
        XMLNode child = nodeRoot.GetNode("LimitVersion>0");
        if (child != null)
        {
            limitVersion = child.GetValue("_text").Trim();
        }

        string node_attr = "";
        child = nodeRoot.GetNode("LatestVersion>0");
        if (child != null)
        {
            node_attr = child.GetValue("@isIosReview");
            // Any value other than "1", including a missing attribute, turns review mode off.
            if (node_attr == "1")
                bIosReview = true;
            else
                bIosReview = false;

            node_attr = child.GetValue("@startVersion");
            // When the attribute is absent, StartVersion keeps its earlier value.
            if (node_attr != null && node_attr != "")
            {
                StartVersion = node_attr;
            }

            LastVersion = child.GetValue("_text").Trim();
            m_nLastVersion = int.Parse(LastVersion);
        }

        // Only the first Area is read; any later areas are ignored.
        string childName = "AreaList>0>Area>0";
        child = nodeRoot.GetNode(childName);
        if(child != null)
        {
            XMLNodeList list = child.GetNodeList("PatchServer");
            string value;
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                XMLNode patchNode = list[i] as XMLNode;
                if (patchNode != null)
                {
                    value = patchNode.GetValue("@url");
                    patchServers.Add(value);
                }
            }

            list = child.GetNodeList("Recommend");
            if(list != null)
            {
                count = list.Count;
                for (int i = 0; i < count; i++)
                {
                    XMLNode patchNode = list[i] as XMLNode;		//推荐服的配置的info
                    if (patchNode != null)
                    {
                        serverConfig.AddRecommendDesc(patchNode);
                    }
                }
            }
            
            list = child.GetNodeList("Loginserver");
            count = list.Count;
            for (int i = 0; i < count; i++)
            {
                XMLNode patchNode = list[i] as XMLNode;
                if (patchNode != null)
                {
                    serverConfig.AddServer(patchNode);
                }
            }

            // Called after every recommend and login-server entry has been added.
            serverConfig.UpdateServerData();
        }

        childName = "InstallPackage>0";
        child = nodeRoot.GetNode(childName);
        if (child != null)
        {
            string platform = "";
            string url = "";

            XMLNodeList list = child.GetNodeList("item");
            int count = list.Count;
            for(int i = 0; i < count; i++)
            {
                XMLNode plfNode = list[i] as XMLNode;
                if (plfNode == null)
                    continue;

                platform = plfNode.GetValue("@platform");
                url = plfNode.GetValue("@url");

                // Only these two platform values are kept, and a later item with the same value
                // overwrites an earlier one.
                if (platform == "laohuap")
                {
                    g_InstallPackageUrl = url;
                }
                else if (platform == "sanxing")
                {
                    g_InstallPackageUrl_sanxing = url;
                }
            }
        }
    }

    void UpdateDownload()
    {
        m_downLoader.UpdateDownload();

        // Progress is reported only after a rise of at least 0.05. For example, after reporting
        // 0.30 the next report comes at 0.35 or more.
        if (m_downLoader.m_fCurProcess >= m_fCurProcess + 0.05F)
        {
            m_fCurProcess = m_downLoader.m_fCurProcess;
            UIPreLoading.Instance.UpdateProcessInfo(m_downLoader.m_CurFileSize, m_downLoader.m_fCurProcess);
        }
          
        // Download is complete when the finished count equals the total count.
        if (m_downLoader.m_nCurCount == m_downLoader.m_nTotalCount)
        {
            ILog.Debug("Update Package is Complete!");
            GotoState(eFileSystemState.File_LoadGameData);
        }
    }

    public void UpdateDownLoadEndOne(object data)
    {
        // Resets the progress baseline so the next package reports from zero.
        m_fCurProcess = 0f;
        DownLoadData _data = data as DownLoadData;
        // For zips the downloader is not resumed here. UpdateAssetPackage resumes it after
        // applying the package, so packages are applied one at a time.
        if (_data != null && _data.type == eDownloadType.Type_Zip)
        {
            ZipFile.UnZipFile(_data.strPersistentPath, true);

            ILog.Debug("One assetPackage complete:");
            ILog.Debug(_data.strPersistentPath);

            // The RevisionData that CheckVersion passed when queuing this file.
            RevisionData info = _data.data as RevisionData;
            revisionFileSize = info.revisionFile.size;
            // For example, "p1.zip" becomes persistent path + "p1", the unpacked folder.
            downloadPath = ResPathMgr.m_LocalPersistentAssetPath + _data.strFile.Replace(".zip", "");
        }
        else
        {
            m_downLoader.ContinueDownload();
        }

    }

    IEnumerator UpdateAssetPackage(string path)
    {
        ILog.Debug("path:" + path);
        downloadPath = "";
        int index = path.LastIndexOf("/") + 1;
        // The last path segment plus a slash. For example, ".../p1" gives "p1/", used to find each
        // listed file inside the unpacked folder.
        string strFold = path.Substring(index, path.Length - index) + "/";

        string filelistPath = path + "/" + "filelist.xml";
        string strVersion = m_downLoader.LoadFile(filelistPath);
        yield return null;

        bool bUpdate = UpdteLocalVersion(strVersion, strFold);       //解析包里filelist.xml，保存持久化文件persistentfiles及其校验信息，将解压包里的version写入本地保存文件，下载下一个包
        if (bUpdate == false)
        {
            // If any file fails its check, the app restarts and the downloader stays paused.
            OnRestartApp();
        }
        else
        {
            ILog.Debug("UnZip MoveToPersistent");
            MoveToPersistent(path + "/", ResPathMgr.m_LocalPersistentAssetPath);
            // The short waits spread copying, saving and deleting across frames.
            yield return new WaitForSeconds(0.1f);

            CreateLocalVersion(updateVersion);
            LocalVersion = updateVersion;
            yield return new WaitForSeconds(0.1f);

            DeleteDir(path);
            yield return new WaitForSeconds(0.1f);
            
            ILog.Debug("UnZip Complete:" + path);
            m_downLoader.ContinueDownload();
        }
    }

    void OnRestartApp(object obj = null)
    {
        ComFunc.PluginReStart();
    }

    void DeleteDir(string path)
    {
        ILog.Debug("RemoveAllFiles2:" + path);
        if (Directory.Exists(path))
        {
            Directory.Delete(path, true);
        }

        // Also removes the ".meta" file that sits beside the folder.
        path += ".meta";
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }

    /// <summary>
    /// Deletes files at every depth but leaves the directories in place.
    /// </summary>
    public static void RemoveAllFiles(string path)
    {
        ILog.Debug("RemoveAllFiles:" + path);
        if (Directory.Exists(path) == false) return;

        string[] paths = Directory.GetFiles(path);
        for (int i = 0; i < paths.Length; i++)
        {
            if (File.Exists(paths[i]))
            {
                File.Delete(paths[i]);
            }
        }

        string[] dirs = Directory.GetDirectories(path);
        foreach (string _path in dirs)
        {
            RemoveAllFiles(_path);
        }
    }

    /// <summary>
    /// Copies rather than moves, replacing existing files of the same name. filelist.xml and .meta
    /// files are skipped, and DeleteDir removes the source afterwards.
    /// </summary>
    void MoveToPersistent(string sourcePath, string tagetPath)
    {
        if (!Directory.Exists(tagetPath))
        {
            Directory.CreateDirectory(tagetPath);
        }
        DirectoryInfo dinfo = new DirectoryInfo(sourcePath);
        FileInfo[] fs = dinfo.GetFiles();

        foreach (FileInfo f in fs)
        {
            if (f.Name == "filelist.xml" || f.Extension == ".meta")
                continue;

            string fileName = Path.Combine(tagetPath, f.Name);
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            f.CopyTo(fileName);
        }

        DirectoryInfo[] dirs = dinfo.GetDirectories();
        foreach (DirectoryInfo dir in dirs)
        {
            MoveToPersistent(Path.Combine(sourcePath, dir.Name), Path.Combine(tagetPath, dir.Name));
        }
    }

    public bool UpdteLocalVersion(string strXmlData, string strFold)
    {
        XMLParser parser = new XMLParser();
        XMLNode node = parser.Parse(strXmlData);
        XMLNode nodeRoot = node.GetNode("root>0");
        XMLNode child = nodeRoot.GetNode("Version>0");

        if (child != null)
        {
            updateVersion = child.GetValue("@public");
        }

        child = nodeRoot.GetNode("filelist>0");
        if (child != null)
        {
            XMLNodeList list = child.GetNodeList("add");
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                child = list[i] as XMLNode;
                RevisionFile _data = RevisionFile.ParseData(child);

                // These file names set reload flags for dependencies, atlases and language files,
                // or mark that a restart is needed.
                if (_data.filename == "BaseDepend.unity3d")
                {
                    InitDependencies.bReloadDependRes = true;
                }
                else if (_data.filename == "game_config.xml" || _data.filename == "DragonClient.unity3d")
                {
                    bUpdateGameConfig = true;
                }
                else if(_data.filename == "UI_PreAtlas.unity3d" || _data.filename == "CommonAtlas.unity3d"
                    || _data.filename == "CommonAtlas2.unity3d" || _data.filename == "CommonAtlas3.unity3d")
                {
                    InitDependencies.bReloadCommAtlas = true;
                }
                else if (_data.filename == "transedchstr-en.xml" || _data.filename == "transedchstr-gat.xml"
                    || _data.filename == "transedchstr-gm.xml")
                {
                    InitDependencies.bReloadtransedchstr = true;
                }

                // Backslashes in listed paths become forward slashes before being joined with the
                // package folder.
                string path = ResPathMgr.m_LocalPersistentAssetPath + strFold + _data.path.Replace(@"\", @"/");

                FileStream file = new FileStream(path, FileMode.Open);
                // Size is compared first, so the hash runs only on files of the right length.
                if (file.Length != _data.size)
                {
                    file.Close();
                    ILog.Warn("版本更新文件大小未匹配：" + _data.path);
                    return false;
                }
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] hash = md5.ComputeHash(file);
                file.Close();

                StringBuilder sBuilder = new StringBuilder();
                for (int _k = 0; _k < hash.Length; _k++)
                {
                    // Lowercase two-digit hex per byte. The comparison below is case-sensitive, so
                    // checksums must be lowercase hex.
                    sBuilder.Append(hash[_k].ToString("x2"));
                }
                string md5Str = sBuilder.ToString();
                if (md5Str != _data.checksum)
                {
                    ILog.Warn("版本更新文件Md5未匹配：" + _data.path);
                    // Returns on the first mismatch; entries after it are left unchecked.
                    return false;
                }

                if (persistentFiles.IndexOf(_data.path) == -1)
                {
                    persistentFiles.Add(_data.path);
                }
            }
        }

        return true;
    }

    public void ParseLocalVersion(string strXmlData)
    {
        XMLParser parser = new XMLParser();
        XMLNode node = parser.Parse(strXmlData);
        XMLNode nodeRoot = node.GetNode("root>0");
        // Read from the root element's version attribute.
        LocalVersion = nodeRoot.GetValue("@version");
        BuildAppVersion = LocalVersion;
    }

    void CreateLocalVersion(string version)
    {
        PlayerPrefs.SetString(JsonHashIDs.LocalVersion, version);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Records which app build last reset the saved data, so LoadVersionCompelte can detect a new
    /// build.
    /// </summary>
    void CreateStreamVersion(int version)
    {
        PlayerPrefs.SetInt(JsonHashIDs.appPreStreamVersion, version);
        PlayerPrefs.Save();
    }

    void GotoState(eFileSystemState state)
    {
        m_state = state;
    }

    void ReVersion()
    {
        // True when the local version already matches the latest version.
        bChangVersion = LastVersion.Equals(LocalVersion);

        int limitVersion = int.Parse(this.limitVersion);
        int localVersion = int.Parse(LocalVersion);
        // Below the limit version, patches cannot be applied and a reinstall is required.
        if (localVersion < limitVersion)
        {
            bReInstall = true;
            bReUpdate = true;
        }
        else
        {
            bReInstall = false;
            string _lastverion = LastVersion.Substring(0, 3);
            string _localVerion = LocalVersion.Substring(0, 3);
            bReUpdate = true;
        }
    }

    /// <summary>
    /// The parameter hides the static field of the same name. True wipes files under the whole
    /// persistent folder; false deletes only the unpacked update-info folder.
    /// </summary>
    void ClearPackage(bool bReInstall)
    {
        if (bReInstall)
        {
            string path = ResPathMgr.m_LocalPersistentAssetPath;
            // Drops the last character, taken to be a trailing separator. For example,
            // ".../persistent/" becomes ".../persistent".
            path = path.Substring(0, path.Length - 1);
            RemoveAllFiles(path);
        }
        else
        {
            string info = serverConfig.strUpdateInfoName.Replace(".zip", "");
            DeleteDir(ResPathMgr.m_LocalPersistentAssetPath + info);
        }
    }

}
