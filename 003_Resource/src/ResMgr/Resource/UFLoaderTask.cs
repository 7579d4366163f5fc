/*
 * Loads the data for one resource object in a coroutine on the shared root script and reports the
 * outcome to the owning UFLoadMgr. StartLoad marks the object Loading and then picks a path by use
 * type: editor prefabs, a server download into the persistent art folder, or a WWW request to the
 * URL that GetResUrl builds through ResPathMgr. CorotineWWW retries once by calling StartLoad
 * again before it reports failure. The manager reference also serves as a liveness flag: DeInit
 * nulls it and releases the request, so a coroutine that resumes afterwards logs a warning and
 * ends without a callback.
 */
namespace ResMgr.Resource
{
    using UnityEngine;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;


    public class UFLoaderTask : UFResourceTask
    {
        /// <summary>
        /// The base constructor receives the object and the script that runs the coroutines; the
        /// key is the name that GetResUrl turns into a URL.
        /// </summary>
        public UFLoaderTask(UFResourceObject resObj, UFResRootScript script, string strKey, UFLoadMgr loadMgr)
            : base(resObj, script)
        {
            m_strKey = strKey;
            m_loadMgr = loadMgr;
        }


        /// <summary>
        /// Holds the most recent request, which LoadedWWW exposes to the load callbacks and
        /// SafeReleaseWWW disposes.
        /// </summary>
        WWW m_www;

        /// <summary>
        /// 需要被加载的Key
        /// </summary>
        public string m_strKey;

        private UFLoadMgr m_loadMgr;

        /// <summary>
        /// 不在安装包内、需要从服务器下载的美术资源
        /// </summary>
        private static List<string> s_lstArtNameNotInPackage = new List<string>
        {
            "boss_baomingtoumu01",
            "boss_bolamusi01",
            "boss_bolamusi02",
            "boss_diguobing01",
            "boss_dujiaoshou",
            "boss_hunluanjushou01",
            "boss_molong01",
            "boss_nanguaqishi_01",
            "boss_seaturtle01",
            "boss_sheshouzuo01",
            "boss_shizizuo01",
            "boss_tianpingzuo01",
            "boss_tianshe",
            "boss_yanqiu01",
            "boss_yanqiuwuqi01",
            "hero_lead_female_sz04",
            "hero_lead_female_sz05",
            "hero_lead_male_sz04",
            "hero_lead_male_sz05",
            "monster_qiangdao01",
            "monster_qiangdao02",
            "mon_anyingxiongboss",
            "mon_barricade",
            "mon_bolamusi_01",
            "mon_bolamusi_02",
            "mon_bolamusi_03",
            "mon_bolamusi_04",
            "mon_chuxuguai01",
            "mon_cike01",
            "mon_cike02",
            "mon_crystal01",
            "mon_diguobing01",
            "mon_diyuquan",
            "mon_emoboss01",
            "mon_gate",
            "mon_jingshixiyi_01",
            "mon_jinzhanbing",
            "mon_judunbing",
            "mon_kuloufash01",
            "mon_kulougongjianshou_01",
            "mon_kulouzhanshi_01",
            "mon_langren_jingyingjinzhan01",
            "mon_langren_jingyingyuancheng01",
            "mon_langren_jingzhan",
            "mon_langren_yuancheng",
            "mon_lang_01",
            "mon_laoshuren_cike01",
            "mon_laoshuren_cike02",
            "mon_laoshuren_daoke",
            "mon_laoshuren_fashi",
            "mon_lixiaolong02",
            "mon_madai_big",
            "mon_mine",
            "mon_sanli_juzhuang",
            "mon_shenjiachong01",
            "mon_shenjiachong_xiaoguai01",
            "mon_shenjiachong_xiaoguai02",
            "mon_tiejiazongxiong_01",
            "mon_toushiche",
            "mon_xiongmaoluohan01",
            "mon_xixiebojue01",
            "mon_xuenu_human01",
            "mon_xuenu_human02",
            "mon_xuezujianshi",
            "mon_xuezuqiangshou02",
            "mon_xuezuqiangshou06",
            "mon_zhenlongdoushi01",
        };

        /// <summary>
        /// Null before the first request is made and again after DeInit.
        /// </summary>
        public WWW LoadedWWW
        {
            get
            {
                return m_www;
            }
        }
        /// <summary>
        /// 开始加载
        /// </summary>
        public void StartLoad()
        {
            // Exceptions are logged and not rethrown, so if one occurs after the status is set,
            // the object stays Loading and the manager gets no callback.
            try
            {
                m_resObj.Status = Status.Loading;
                // Each branch only starts a coroutine on m_script, so StartLoad returns at once
                // and any result reaches the manager later.
                if (ComFunc.UseEditorPrefab(m_resObj.UFLoaderResUseType))
                {
                    m_script.StartCoroutine(LoadAsset(m_strKey));
                }
                else if (!IsResIncludeInPackage(m_strKey))
                {
                    m_script.StartCoroutine(DownLoadResFromSvr(m_strKey));
                }
                else
                {
                    m_script.StartCoroutine(CorotineWWW(m_strKey));
                }
            }
            catch (System.Exception e)
            {
                ILog.Error("kqzt Exception :" + e.Message + " key:" + m_strKey);
            }
        }


        /// <summary>
        /// A static hook shared by every task; after a request finishes it is called with an empty
        /// type string and the request URL, before success or failure is decided.
        /// </summary>
        public static OnResLoadProcessCallback g_resLoadProcessCallback = null;
        public string strResObj;
        public Object objPrefab;

        public delegate void OnResLoadProcessCallback(string strType, string strLoad);

        private IEnumerator LoadAsset(string strKey)
        {
            yield return null;
        }

        /// <summary>
        /// Writes the bytes to path after creating the parent directory from everything before the
        /// last '/', so for a/b/c.unity3d the folder a/b is created first; the path must contain a
        /// '/'. Null bytes do nothing, and access or IO errors are only logged as warnings, so the
        /// caller cannot tell whether the write succeeded.
        /// </summary>
        public static void CreateFileSynch(string path, byte[] bytes)
        {
            if (bytes == null)
                return;

            int index = path.LastIndexOf("/");
            try
            {
                Directory.CreateDirectory(path.Substring(0, index));
                // FileMode.Create overwrites an existing file, and the buffer size equals the data
                // length.
                FileStream stream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.None, bytes.Length, true);
                stream.Write(bytes, 0, bytes.Length);
                stream.Flush();
                stream.Close();
            }
            catch (System.UnauthorizedAccessException e)
            {
                ILog.Warn(e.Message);
            }
            catch (IOException e)
            {
                ILog.Warn(e.Message);
            }
        }

        private bool IsResIncludeInPackage(string strKey)
        {
            return true;
        }

        private void OnDownLoadComplete(string strKey)
        {
            m_script.StartCoroutine(CorotineWWW(m_strKey));
        }

        /// <summary>
        /// UI keys resolve through GetResPath, the three art types through GetArtBundlePath and
        /// audio through GetBunderPath; any other use type returns the key unchanged, so the key
        /// itself is used as the URL.
        /// </summary>
        private string GetResUrl(string strKey)
        {
            switch (m_resObj.UFLoaderResUseType)
            {
                case UFResUseType.Prefab_UI:
                    return ResPathMgr.GetResPath(strKey);
                case UFResUseType.Prefab_PersistantArt:
                case UFResUseType.Prefab_GeneralArt:
                case UFResUseType.Prefab_EffDepend:
                    return ResPathMgr.GetArtBundlePath(strKey, m_resObj.UFLoaderResUseType);
                case UFResUseType.Prefab_Audio:
                    return ResPathMgr.GetBunderPath(strKey, m_resObj.UFLoaderResUseType);
                default:
                    return strKey;
            }
        }

        private IEnumerator DownLoadResFromSvr(string strKey)
        {
            string strUrl = GetResUrl(strKey);
            // A download happens only for the two art use types, only for keys in
            // s_lstArtNameNotInPackage, and only when the bundle file is not already in the
            // persistent art folder; in every other case the coroutine reaches the final yield
            // without calling the manager.
            if (m_resObj.UFLoaderResUseType == UFResUseType.Prefab_PersistantArt
                || m_resObj.UFLoaderResUseType == UFResUseType.Prefab_GeneralArt)
            {
                if (s_lstArtNameNotInPackage.Contains(strKey))
                {
                    // The local file is checked and saved under the key plus .unity3d, while the
                    // request fetches the key plus .zip.
                    string strFileName = strKey + ".unity3d";
                    bool bLocalExist = ResPathMgr.CheckLocalPersistentAssetFile(ResPathMgr.ArtPath, strFileName);
                    if (!bLocalExist)
                    {
                        string strRemtUrl = "http://assets.game.example/android/v10501/" + ResPathMgr.ArtPath;
                        strRemtUrl = strRemtUrl + strKey + ".zip";
                        strRemtUrl.TrimStart(' ');
                        strRemtUrl.TrimEnd(' ');
                        ILog.Debug("kqzt try download art " + strRemtUrl);
                        // The request is kept in m_www so that DeInit can dispose of it even while
                        // the download is still running.
                        m_www = new WWW(strRemtUrl);
                        yield return m_www;
                        ILog.Debug("kqzt download completed " + strRemtUrl);
                        // The bytes are saved only when the request finished with no error.
                        if (m_www.isDone && string.IsNullOrEmpty(m_www.error))
                        {
                            string strSceneSavePath = ResPathMgr.GetLocalPersistentAssetPath(ResPathMgr.ArtPath, strFileName);
                            CreateFileSynch(strSceneSavePath, m_www.bytes);
                        }
                        if (g_resLoadProcessCallback != null)
                        {
                            g_resLoadProcessCallback(string.Empty, strUrl);
                        }
                        if (m_loadMgr == null)
                        {
                            ILog.Warn("The loadTask already remove:" + strKey);
                            yield break;
                        }
                        if (m_www != null && string.IsNullOrEmpty(m_www.error))
                        {
                            m_loadMgr.OnLoaded(this);
                        }
                        else
                        {
                            m_loadMgr.OnLoadFaild(this);
                        }
                    }
                }
            }
            yield return null;
        }

        /// <summary>
        /// Allows one retry: the first failure in CorotineWWW lowers this to 0 and calls StartLoad
        /// again, and a second failure goes to OnLoadFaild.
        /// </summary>
        private int m_retryCount = 1;
        IEnumerator CorotineWWW(string strKey)
        {
            string strUrl = GetResUrl(strKey);
            m_www = new WWW(strUrl);
            yield return m_www;
            if (g_resLoadProcessCallback != null)
            {
                g_resLoadProcessCallback(string.Empty, strUrl);
            }
            // A null manager means DeInit ran while the request was in flight.
            if (m_loadMgr == null)
            {
                ILog.Warn("The loadTask already remove:" + strKey);
                yield break;
            }
            if (m_www != null && string.IsNullOrEmpty(m_www.error))
            {
                m_loadMgr.OnLoaded(this);
            }
            else
            {
                if (m_retryCount > 0)
                {
                    m_retryCount--;
                    // StartLoad sets the status back to Loading and starts a new coroutine; this
                    // coroutine then ends without telling the manager.
                    StartLoad();
                }
                else
                {
                    m_loadMgr.OnLoadFaild(this);
                }
            }
        }

        /// <summary>
        /// Once the manager reference is cleared here, the manager checks in the coroutines stop
        /// any callback after the task is destroyed.
        /// </summary>
        public void DeInit()
        {
            SafeReleaseWWW();
            m_strKey = null;
            m_loadMgr = null;
        }
        /// <summary>
        /// Unload(false) frees the bundle data but keeps objects already loaded from it, and then
        /// the request is disposed; any exception is logged, and m_www ends up null either way.
        /// </summary>
        private void SafeReleaseWWW()
        {
            if (m_www != null)
            {
                try
                {

                    if (string.IsNullOrEmpty(m_www.error) && m_www.assetBundle != null)
                    {
                        m_www.assetBundle.Unload(false);
                    }
                    m_www.Dispose();
                }
                catch (System.Exception e)
                {
                    ILog.Warn(e.Message);
                }

            }
            m_www = null;
        }
    }
}
