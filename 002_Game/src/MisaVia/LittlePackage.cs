/*
 * Downloads, unpacks and checks a resource patch zip, and answers whether the patched art, audio
 * and scenes are present. The static entry points startSilencePatch and awakePatch create a single
 * LittlePackage component held in s_Instacne; its Start calls reset, which begins an HTTP
 * download. Update runs OnTimerCheck about every half second to push progress to the downloader
 * dialog, and it counts down retries after a failed response. OnHttpResponse sets
 * CompleteDownLoad, the next timer check switches to UnZip and runs __unZip, and OnPatchFinished
 * disables the component and reports completion.
 */
using MisaVia;
using LitJson;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace MisaVia
{
    public class LittlePackage : MonoBehaviour
    {
        /// <summary>
        /// While false, the resource checks below report resources as present and isDownloading
        /// returns false.
        /// </summary>
        public static bool s_bEnableLitt = false;
        private const float c_fTimeCheckInterv = 0.5f;

        private UI_ObbDownLoader_Dlg m_frmPatchDownLoader;
        private HttpDownLoadTask m_stHttpDownLoadTask;

        /// <summary>
        /// Total archive size, read from the download task only once it is non-zero, because it
        /// stays 0 until the task reports it.
        /// </summary>
        private long m_lTotalDlBytes;
        private long m_lDownledBytes;

        private float m_fTimeAcc;
        /// <summary>
        /// Retries left after failed responses; starting at 5, a download is restarted at most five
        /// more times.
        /// </summary>
        private int m_nRetryCount = 5;
        /// <summary>
        /// Seconds until the next retry; a failed response sets it to 10 and Update counts it down.
        /// </summary>
        private float m_fStartRetry;
        private ePatchState m_ePatchSt;
        /// <summary>
        /// Only the Scene entry (index 1) is consulted, by isResSceneValidate.
        /// </summary>
        private static string[] s_aryFolderVerifyResNames = {
            "zzzzz_Art.unity3d",
            "zzzzz_Scene.unity3d",
            "zzzzz_Audio.unity3d"
        };
        private static LittlePackage s_Instacne = null;

        /// <summary>
        /// True only while the feature is on and a LittlePackage exists and is enabled;
        /// OnPatchFinished disables it, so a finished patch reads as not downloading.
        /// </summary>
        public static bool isDownloading()
        {
            if (!s_bEnableLitt)
            {
                return false;
            }
            if (null == s_Instacne || !s_Instacne.enabled)
            {
                return false;
            }
            return true;
        }

        public static int getPatchPercent()
        {
            if (null == s_Instacne)
            {
                return 0;
            }
            if (s_Instacne.m_lTotalDlBytes <= 0)
            {
                return 0;
            }
            // Integer percentage, e.g. 30 of 120 bytes gives 25; returns 0 until the total size is
            // known.
            return (int)(s_Instacne.m_lDownledBytes * 100 / s_Instacne.m_lTotalDlBytes);
        }

        public static bool isPatchPrizeGot()
        {
            if (!s_bEnableLitt)
            {
                return true;
            }
            // The result is bit 1 of the m_ucShareFlag byte, the same bit that OnPatchFinished
            // tests before sending a share message.
            bool bSended = CTools.Instance().GetFlagStateForByte(UnitySystemConf.SystemData.m_ucShareFlag, 1ul);
            return bSended;
        }

        void Start()
        {
            reset();
        }

        /// <summary>
        /// Restores five retries and the downloading state, then starts a fresh download;
        /// awakePatch also calls it to restart a disabled instance.
        /// </summary>
        void reset()
        {
            m_nRetryCount = 5;
            m_ePatchSt = ePatchState.ePatchSt_Downloading;

            startDownload();
            m_frmPatchDownLoader = Mgr.UI.GetFrame(FrameID.UI_ObbDownLoader) as UI_ObbDownLoader_Dlg;
        }

        void OnDestroy()
        {
            if (null != m_stHttpDownLoadTask)
            {
                if (!m_stHttpDownLoadTask.isDone)
                {
                    LanraTra.SAY("LitPatch_ManulQuit");
                }
                m_stHttpDownLoadTask.Close();
            }
        }

        private void OnTimerCheck(float dt)
        {
            // Download finished: switch to unzipping, start the coroutine once, and fall through
            // to the unzip branch in the same tick.
            if (ePatchState.ePatchSt_CompleteDownLoad == m_ePatchSt)
            {
                m_ePatchSt = ePatchState.ePatchSt_UnZip;
                StartCoroutine(__unZip());
                if (null != m_frmPatchDownLoader)
                {
                    m_frmPatchDownLoader.updateDownPercent(m_lTotalDlBytes, m_lTotalDlBytes, 0, dt);
                }
            }

            // While unzipping, the dialog is held at 100% with zero speed, and no download
            // bookkeeping runs.
            if (ePatchState.ePatchSt_UnZip == m_ePatchSt)
            {
                if (null != m_frmPatchDownLoader)
                {
                    m_frmPatchDownLoader.updateDownPercent(m_lTotalDlBytes, m_lTotalDlBytes, 0, dt);
                }

                return;
            }

            if (null == m_stHttpDownLoadTask)
            {
                return;
            }

            // The total size is taken from the task the first time it is non-zero; until then
            // nothing is reported.
            if (0 == m_lTotalDlBytes)
            {
                m_lTotalDlBytes = m_stHttpDownLoadTask.TaskTotalSize;
            }
            if (0 == m_lTotalDlBytes)
            {
                return;
            }
            long lTaskCompleSize = m_stHttpDownLoadTask.TaskCompleteSize;
            // Speed is the bytes gained since the last check, never negative, and is paired with
            // dt, the seconds since that check; e.g. going from 4000 to 6000 bytes over 0.5 s
            // reports 2000 and 0.5.
            long lSpeed = lTaskCompleSize > m_lDownledBytes ? lTaskCompleSize - m_lDownledBytes : 0;
            m_lDownledBytes = lTaskCompleSize;

            if (null != m_frmPatchDownLoader)
            {
                m_frmPatchDownLoader.updateDownPercent(lTaskCompleSize, m_lTotalDlBytes, lSpeed, dt);
            }
        }

        void Update()
        {
            // Time accumulates across frames, and the actual elapsed amount (at least 0.5 s) is
            // passed to OnTimerCheck.
            m_fTimeAcc += Time.deltaTime;
            if (m_fTimeAcc >= c_fTimeCheckInterv) 
            {
                OnTimerCheck(m_fTimeAcc);
                m_fTimeAcc = 0;
            }

            // Retry countdown: when it expires, a new download starts if retries remain; the
            // counter drops either way, so it ends below zero once the retries are used up.
            if (m_fStartRetry > 0)
            {
                m_fStartRetry -= Time.deltaTime;
                if (m_fStartRetry <= 0)
                {
                    if (m_nRetryCount > 0)
                    {
                        startDownload();
                    }
                    m_nRetryCount--;
                }
            }
        }

        static string getPatchZipFileName()
        {
            // The name follows the build version, e.g. version 1.2.3 gives datapatch_1.2.3.zip;
            // with no version, the name from CLittlePkPatchInfo is used.
            string strPatchNameExt = InitServerConfig.BuildAppVersion;
            string strZipName = "datapatch_" + strPatchNameExt + ".zip";
            if (string.IsNullOrEmpty(strPatchNameExt))
            {
                strZipName = CLittlePkPatchInfo.m_strPatchPkName;
            }
            return strZipName;
        }

        void startDownload()
        {
            // Any earlier task is closed before it is replaced on a retry.
            if (null != m_stHttpDownLoadTask)
            {
                m_stHttpDownLoadTask.Close();
            }

            m_stHttpDownLoadTask = new HttpDownLoadTask();
            string strBuildName = string.Empty;
            strBuildName = "android/";
            string strDlFileName = getPatchZipFileName();
            string strUrl = CLittlePkPatchInfo.m_strPatchResUrl + strBuildName + strDlFileName;
            // The UTC tick count appended as a query parameter makes every request URL different.
            strUrl += "?ot=" + System.DateTime.Now.ToUniversalTime().Ticks.ToString();
            LanraTra.SAY("LittlePack_StartDownLoad:" + strUrl);

            m_stHttpDownLoadTask.DownLoad(strUrl, strDlFileName, OnHttpResponse);
        }

        /// <summary>
        /// Forwards a file name or status text to the dialog's tip line; it also serves as the
        /// unzip progress callback.
        /// </summary>
        void OnUpdateUnZip(string strCurFileName)
        {
            if (null != m_frmPatchDownLoader)
            {
                m_frmPatchDownLoader.setTipMessage(strCurFileName);
            }
        }

        void OnPatchFinished()
        {
            // Disabling the component stops Update and makes isDownloading false; awakePatch can
            // re-enable it later.
            enabled = false;
            if (null != m_frmPatchDownLoader && m_frmPatchDownLoader.actived)
            {
                Mgr.UI.DeActive(FrameID.UI_ObbDownLoader);
            }
            LanraTra.SAY("LittlePack_PatchComplete");
            m_ePatchSt = ePatchState.ePatchSt_Completed;
            bool bSended = CTools.Instance().GetFlagStateForByte(UnitySystemConf.SystemData.m_ucShareFlag, 1ul);
            // If the share bit is not yet set, message 13025 is shown and share message 1 is sent;
            // otherwise message 13024 is shown.
            if (!bSended)
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 13025);
                GameAllEx.Instance.SendShareMsg(1);
            }
            else
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 13024);
        }

        /// <summary>
        /// Waits 1.5 s, then extracts through ZipFile.UnZipFile with OnUpdateUnZip as the progress
        /// callback; on failure it logs and stops without calling OnPatchFinished.
        /// </summary>
        IEnumerator unZipPatchPk()
        {
            yield return new WaitForSeconds(1.5f);
            LanraTra.SAY("LittlePack_StartUnzip");
            ZipFile unZip = new ZipFile();
            string strPatchZipFileName = getPatchZipFileName();
            if (!unZip.UnZipFile(
                    ResPathMgr.m_LocalPersistentPath + strPatchZipFileName,
                    ResPathMgr.m_LocalPersistentAssetPath,
                     OnUpdateUnZip))
            {
                LanraTra.SAY("UnZipFile Failed");
                yield break;
            }
            OnPatchFinished();
            yield return null;
        }

        IEnumerator __unZip() //解压到资源下载目录下面 
        {
            // Extracts into the persistent asset folder, spreading the work over several frames,
            // then deletes the archive and finishes the patch.
            string strZipName = getPatchZipFileName();
            string zipFilePath = ResPathMgr.m_LocalPersistentPath + strZipName;
            string unZipDestPath = ResPathMgr.m_LocalPersistentAssetPath;
            // A missing archive or an empty destination ends the coroutine without calling
            // OnPatchFinished.
            if (!File.Exists(zipFilePath))
            {
                Debug.Log("找不到资源包：" + zipFilePath);
                yield break;
            }

            int nPath1Len = unZipDestPath.Length;
            if (nPath1Len < 1)
            {
                Debug.Log("目标目录错误");
                yield break;
            }
            if (!Directory.Exists(unZipDestPath))
            {
                Directory.CreateDirectory(unZipDestPath);
            }
            if (unZipDestPath[nPath1Len - 1] != '/')
            {
                unZipDestPath += '/';
            }

            ICSharpCode.SharpZipLib.Zip.ZipInputStream inputStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipFilePath));
            ICSharpCode.SharpZipLib.Zip.ZipEntry entry;
            #region
            int count = 0;//解压计数 每读5次卡一下 因为情况下解压速度很快 客户端完全无感知
            while ((entry = inputStream.GetNextEntry()) != null)
            {
                string fileName = entry.Name.Replace('\\', '/');
                // Entries whose path resolves outside the destination, such as ../x, are skipped.
                if (!IsUnderFolder(unZipDestPath, unZipDestPath + fileName))
                {
                    Debug.Log("跳过目录外的条目：" + fileName);
                    continue;
                }
                string filePath = ZipFile.GetDirectoryName(fileName);
                string resName = ZipFile.GetFileName(fileName);

                if (filePath.Length > 0)
                {
                    Directory.CreateDirectory(unZipDestPath + filePath);
                }

                if (resName != string.Empty)
                {
                    OnUpdateUnZip(fileName);
                    count++;
                    // Yields one frame after every fifth file, so a large archive is not extracted
                    // inside a single frame.
                    if (count % 5 == 0)
                    {
                        count = 0;
                        yield return null;
                    }
                    FileStream stream = File.Create(unZipDestPath + fileName);
                    int len = 2048;
                    byte[] buf = new byte[2048];
                    while (true)
                    {
                        // Read returns 0 at the end of the current entry, which ends this loop;
                        // data is copied 2048 bytes at a time.
                        len = inputStream.Read(buf, 0, buf.Length);
                        if (len > 0)
                        {
                            stream.Write(buf, 0, len);
                        }
                        else
                        {
                            break;
                        }
                    }
                    stream.Close();
                }
            }
            #endregion
            inputStream.Close();
            // The archive is deleted only after every entry has been processed.
            File.Delete(zipFilePath);
            OnPatchFinished();
            yield return null;
        }

        /// <summary>
        /// Both paths become absolute with forward slashes, and the base gets a trailing slash, so
        /// /data/ab is not treated as inside /data/a.
        /// </summary>
        private static bool IsUnderFolder(string strBaseDir, string strTargetPath)
        {
            string strBase = Path.GetFullPath(strBaseDir).Replace('\\', '/');
            if (!strBase.EndsWith("/"))
            {
                strBase += "/";
            }
            string strTarget = Path.GetFullPath(strTargetPath).Replace('\\', '/');
            return strTarget.StartsWith(strBase, System.StringComparison.Ordinal);
        }

        void OnHttpResponse(byte byResult)
        {
            LanraTra.SAY("LittlePack_OnHttpResponse:" + byResult);
            // A non-zero result schedules a retry in 10 seconds through Update; zero marks the
            // download complete, and the next timer check picks that up and starts unzipping.
            if (byResult != 0)
            {
                LanraTra.SAY("LittlePack_LastError:" + m_stHttpDownLoadTask.getLastError());
                m_fStartRetry = 10f;
            }
            else
            {
                if (m_lTotalDlBytes == 0)
                {
                    m_lTotalDlBytes = m_stHttpDownLoadTask.TaskTotalSize;
                }
                m_lDownledBytes = m_lTotalDlBytes;
                OnUpdateUnZip(DataHelper.GetValue_ByIndex_AttributeName2("LittPatchDled_Unzip"));
                m_ePatchSt = ePatchState.ePatchSt_CompleteDownLoad;
            }
        }

        private static bool isResArtValidate()
        {
            if (!s_bEnableLitt)
            {
                return true;
            }
            // Art, like audio, is judged by the same scene archive check.
            return isResSceneValidate();
        }

        static bool isResSceneValidate()
        {
            if (!s_bEnableLitt)
            {
                return true;
            }
            // Checks that the scene archive named in s_aryFolderVerifyResNames exists under the
            // scenes path of the persistent asset folder.
            return ResPathMgr.CheckLocalPersistentAssetFile(ResPathMgr.m_ScenesPath, s_aryFolderVerifyResNames[1]);
        }

        private static bool isResAudioValidate()
        {
            if (!s_bEnableLitt)
            {
                return true;
            }
            return isResSceneValidate();
        }

        public static bool isResFolderValidate(eResFolderType eType)
        {
            switch (eType)
            {
                case eResFolderType.eResFolder_Art:
                    {
                        return isResArtValidate();
                    }
                case eResFolderType.eResFolder_Audio:
                    {
                        return isResAudioValidate();
                    }
                case eResFolderType.eResFolder_Scene:
                    {
                        return isResSceneValidate();
                    }
            }
            // Any other folder type counts as valid.
            return true;
        }

        /// <summary>
        /// Returns true once scene resources are present; otherwise an empty name is false, a name
        /// listed among the patched hero units is false, and any other name is true.
        /// </summary>
        public static bool isArtHeroUnitNameValidate(string strUnitName)
        {
            if (isResSceneValidate())
            {
                return true;
            }
            if (string.IsNullOrEmpty(strUnitName))
            {
                return false;
            }
            if (CLittlePkPatchInfo.m_lstPatchArtHeroUnitNames.Contains(strUnitName)) 
            {
                return false;
            }
            return true;
            
        }

        public static bool isArtHeroUnitNameValidate(int heroid)
        {
            // An unknown hero id counts as not available.
            CData_Hero_Element heroElem = CData_Hero.GetInstance().GetValue_ByID(heroid);
            if (heroElem.GetError())
            {
                return false;
            }
            return isArtHeroUnitNameValidate(heroElem.m_UnitName);
        }

        /// <summary>
        /// Starts a background download with no dialog, but only when resources are missing, the
        /// device is on a local area network, and no instance exists yet; the component is added to
        /// the GameAllEx object, and its Start begins the download.
        /// </summary>
        public static void startSilencePatch()
        {
            if (isResSceneValidate())
            {
                return;
            }
            bool bNetConnected = Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
            if (!bNetConnected)
            {
                return;
            }
            if (null != s_Instacne) 
            {
                return;
            }
            s_Instacne = GameAllEx.Instance.gameObject.AddComponent<LittlePackage>();
        }

        /// <summary>
        /// Creates a dedicated PatchObject if no instance exists, restarts a disabled one via
        /// reset, leaves a running one alone, and in every case shows the downloader dialog.
        /// </summary>
        public static void awakePatch()
        {
            if (null == s_Instacne)
            {
                GameObject go = new GameObject("PatchObject");
                s_Instacne = go.AddComponent<LittlePackage>();
            }
            else if (!s_Instacne.enabled) 
            {
                s_Instacne.enabled = true;
                s_Instacne.reset();
            }
           Mgr.UI.Active(FrameID.UI_ObbDownLoader, null, true);
        }

        public static bool isResSceneValidateByEctypeID(int nEctypeID)
        {
            if (!s_bEnableLitt)
            {
                return true;
            }
            // Resolves the ectype to a scene id and then to a scene name; a missing row at either
            // step returns false, otherwise preLoadScene decides.
            CData_EctypeCfg_Element ectypeElem =  CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(nEctypeID);
            if (ectypeElem.GetError())
            {
                return false;
            }
            CData_EctypeScene_Element sceneElem = CData_EctypeScene.GetInstance().GetValue_ByID(ectypeElem.m_SceneID);
            if (sceneElem.GetError())
            {
                return false;
            }
            return preLoadScene(sceneElem.m_SceneName);
        }

        /// <summary>
        /// Playback is refused only when the feature is on, scene resources are missing and the
        /// name is in the patched audio list.
        /// </summary>
        public static bool prePlayAudio(string strAudioName)
        {
            if (!s_bEnableLitt)
            {
                return true;
            }
            if (isResSceneValidate())
            {
                return true;
            }
            if (!CLittlePkPatchInfo.m_lstPatchAudioNames.Contains(strAudioName))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Scenes outside the patch list always pass; a listed scene needs both the scene archive
        /// and its own bundle, e.g. Town needs Town.unity3d.
        /// </summary>
        public static bool preLoadScene(string strSceneName)
        {
            if (!s_bEnableLitt)
            {
                return true;
            }
            if (!CLittlePkPatchInfo.m_lstPatchSceneNames.Contains(strSceneName)) 
            {
                return true;
            }
            bool sceneFolderValidate = isResSceneValidate();
            if (sceneFolderValidate) 
            {
                sceneFolderValidate = ResPathMgr.CheckLocalPersistentAssetFile(ResPathMgr.m_ScenesPath, strSceneName + ".unity3d");
                if (!sceneFolderValidate)
                {
                    LanraTra.SAY("Scene_Res_Miss");
                }
            }
            // When the scene is missing, the running download's dialog is brought up, or else a
            // download confirmation is shown.
            if (!sceneFolderValidate)
            {
                bool bNetConnected = Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
                if (isDownloading())
                {
                    awakePatch();
                }
                else
                {
                    Mgr.UI.Active(FrameID.UI_MessageConfirmDownload);
                }
            }
            return sceneFolderValidate;
        }

        /// <summary>
        /// Returns the suit's unit name when a fashion id is set, the suit row exists with a name
        /// longer than one character, and either the feature is off or the art is present;
        /// otherwise it returns the hero's own name, or an empty string for an unknown hero.
        /// </summary>
        public static string getMainHeroModelResName(byte byMainHeroID, byte byFashionID, bool bTipPathch = false)
        {
            CData_Hero_Element heroElem = CData_Hero.GetInstance().GetValue_ByID(byMainHeroID);
            if (heroElem.GetError())
            {
                return string.Empty;
            }
            if (byFashionID > 0)
            {
                CData_Suit_Element suitElem = CData_Suit.GetInstance().GetValue_BySuitID(byFashionID);
                if (!suitElem.GetError() && suitElem.m_UnitName.Length > 1)
                {
                    if (suitElem.m_UnitName.CompareTo(heroElem.m_UnitName) == 0)
                    {
                        return heroElem.m_UnitName;
                    }
                    if (s_bEnableLitt)
                    {
                        if (isResArtValidate())
                        {
                            return suitElem.m_UnitName;
                        }
                        else
                        {
                            // With bTipPathch set, missing art also prompts a download or shows
                            // the running one, but the hero's default model is still returned.
                            if (bTipPathch)
                            {
                                if (!isDownloading())
                                {
                                    Mgr.UI.Active(FrameID.UI_MessageConfirmDownload);
                                }
                                else
                                {
                                    awakePatch();
                                }
                            }
                        }
                    }
                    else 
                    {
                        return suitElem.m_UnitName;
                    }
                }
            }
            return heroElem.m_UnitName;
        }

        /// true : 需要补丁 【true表示热更过接口补丁未完成，false表示热更接口补丁已完成】
        public static bool IsNeedPatch(bool bAbsolutely = true)
        {
            // Present scene resources mean no patch is needed in either mode.
            bool bValidateFolder = isResFolderValidate(eResFolderType.eResFolder_Scene);
            if (bValidateFolder)
            {
                return false;
            }
            if (!bAbsolutely) //设置bAbsolutely false 表示在程序启动首次进入游戏PreMap的时候不弹出检测热更接口补丁是否完成的弹窗，因为会弹出热更新失败两个重试和退出游戏的弹窗。
            {
                // In lenient mode a patch is required only after progress past map 1 or past
                // ectype index 10, e.g. map 1 with index 11 returns true.
                if (UnitySystemConf.SystemData.m_ucNowOrdinaryMapID > 1 || UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex > 10)
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when a patch is needed, after either showing a download confirmation or
        /// waking the running download's dialog.
        /// </summary>
        public static bool CheckTipLitPatch(bool bAbsolutely = true)
        {
            if (IsNeedPatch(bAbsolutely))
            {
                if (!isDownloading())
                {
                    Mgr.UI.Active(FrameID.UI_MessageConfirmDownload);
                }
                else
                {
                    awakePatch();
                }
                return true;
            }
            return false;
        }
    }
}
