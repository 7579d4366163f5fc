/*
 * Downloads a resource patch zip over HTTP and unpacks it into the persistent asset folder, and
 * provides static checks that gate scenes, audio and hero models on whether the patched resources
 * are present. At most one instance is kept in s_Instacne; startSilencePatch or awakePatch creates
 * it, and Start calls reset, which begins the download. OnHttpResponse only marks the state.
 * Update polls every half second, and OnTimerCheck moves CompleteDownLoad to UnZip and starts
 * __unZip, which ends in OnPatchFinished and disables the component. A failed download schedules a
 * retry through m_fStartRetry. Most validity checks pass outright while s_bEnableLitt is false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MisaVia
{
    public class LittlePackage : MonoBehaviour
    {
        /// <summary>
        /// Seconds between progress polls in Update.
        /// </summary>
        const float c_fTimeCheckInterv = 0.5f;
        UI_ObbDownLoader_Dlg m_frmPatchDownLoader = null;
        HttpDownLoadTask m_stHttpDownLoadTask = null;
        /// <summary>
        /// Stays 0 until the task reports a size, and getPatchPercent and OnTimerCheck both treat 0
        /// as "size unknown".
        /// </summary>
        long m_lTotalDlBytes = 0;
        long m_lDownledBytes = 0;
        float m_fTimeAcc = 0.0f;
        /// <summary>
        /// Countdown in seconds to the next download attempt. A value of 0 or below means no retry
        /// is pending.
        /// </summary>
        float m_fStartRetry = 0.0f;
        ePatchState m_ePatchSt = ePatchState.ePatchSt_Downloading;
        /// <summary>
        /// Retries still allowed. Update decrements it on each expired countdown and restarts only
        /// while it is above 0, so up to five retries follow the first attempt.
        /// </summary>
        int m_nRetryCount = 5;

        /// <summary>
        /// Master switch for the patch system. While it is false, the checks treat all resources as
        /// present and isDownloading returns false.
        /// </summary>
        public static bool s_bEnableLitt = false;
        /// <summary>
        /// Indexed by eResFolderType minus one, so the order here has to follow that enum.
        /// </summary>
        static string[] s_aryFolderVerifyResNames = { "zzzzz_Art.unity3d", "zzzzz_Scene.unity3d", "zzzzz_Audio.unity3d" };    //验证资源存在性
        static LittlePackage s_Instacne = null;

        #region Statc interface
        /// <summary>
        /// True only when the patch system is on and an instance exists and is still enabled.
        /// OnPatchFinished disables the component, which ends the download state.
        /// </summary>
        public static bool isDownloading()
        {
            if (!s_bEnableLitt)
                return false;
            if ((null == s_Instacne) || (!s_Instacne.enabled))
                return false;
            return true;
        }
        /// <summary>
        /// The multiplication comes before the division to keep integer precision: 512 of 2048
        /// bytes gives 51200/2048 = 25.
        /// </summary>
        public static int getPatchPercent()
        {
            if (null == s_Instacne)
                return 0;
            if (0 == s_Instacne.m_lTotalDlBytes)
                return 0;
            return (int)(s_Instacne.m_lDownledBytes * 100 / s_Instacne.m_lTotalDlBytes);
        }

        /// <summary>
        /// Reads the SFSS_LittlePachSuccess bit of the shared flag byte. When the system is off, it
        /// reports the reward as already taken.
        /// </summary>
        public static bool isPatchPrizeGot()
        {
            if (!s_bEnableLitt)
                return true;

            bool bRst = CTools.Instance().GetFlagStateForByte(UnitySystemConf.SystemData.m_ucShareFlag, SystemFunctionStarState.SFSS_LittlePachSuccess);
            return bRst;
        }
        #endregion

        void Start()
        {
                reset();
        }
        /// <summary>
        /// Also used by awakePatch to restart a disabled instance. The frame lookup can return
        /// null, and every later use checks for that.
        /// </summary>
        void reset()
        {
            m_nRetryCount = 5;
            m_ePatchSt = ePatchState.ePatchSt_Downloading;
            startDownload();
            m_frmPatchDownLoader = Mgr.UI.GetFrame(FrameID.UI_ObbDownLoader) as UI_ObbDownLoader_Dlg;
        }
        /// <summary>
        /// Closes any HTTP task when the component goes away, and logs separately when the download
        /// had not finished yet.
        /// </summary>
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

        //////////////////////////////////////////////////////////////////////////
        #region 补丁接口
        void OnTimerCheck(float dt)
        {
            // Runs once per completed download: the state moves to UnZip right away, so the next
            // tick does not start a second __unZip coroutine.
            if (ePatchState.ePatchSt_CompleteDownLoad == m_ePatchSt)
            {
                m_ePatchSt = ePatchState.ePatchSt_UnZip;
                StartCoroutine(__unZip());
                if (null != m_frmPatchDownLoader)   //将下载的字节数设置为总量
                {
                    m_frmPatchDownLoader.updateDownPercent(m_lTotalDlBytes, m_lTotalDlBytes, 0, dt);
                }
            }
            // While unzipping, the bar is held at 100% and the byte counting below is skipped.
            if (ePatchState.ePatchSt_UnZip == m_ePatchSt)
            {
                if (null != m_frmPatchDownLoader)   
                {
                    m_frmPatchDownLoader.updateDownPercent(m_lTotalDlBytes, m_lTotalDlBytes, 0, dt);
                }
                return;
            }
            if (null == m_stHttpDownLoadTask)
                return;
            // The total is taken from the task the first time it is non-zero. Until then no
            // progress is reported.
            if (0 == m_lTotalDlBytes)
                m_lTotalDlBytes = (long)m_stHttpDownLoadTask.TaskTotalSize;
            if (0 == m_lTotalDlBytes)
                return;
            long lDownledBytes = m_stHttpDownLoadTask.TaskCompleteSize;

            // The delta is clamped to 0 when the completed size shrinks, for example after a
            // restarted task. A move from 1000 to 1500 bytes reports 500 over dt.
            long lDeltaBytes = (lDownledBytes > m_lDownledBytes) ? lDownledBytes - m_lDownledBytes : 0;
            m_lDownledBytes = lDownledBytes;

            if (null != m_frmPatchDownLoader)
                m_frmPatchDownLoader.updateDownPercent(lDownledBytes, m_lTotalDlBytes, lDeltaBytes, dt);
        }

        void Update()
        {
            // dt passed to OnTimerCheck is the real elapsed time, which is at least 0.5 s, not a
            // fixed interval.
            m_fTimeAcc += Time.deltaTime;
            if (m_fTimeAcc >= c_fTimeCheckInterv)
            {
                OnTimerCheck(m_fTimeAcc);
                m_fTimeAcc = 0;
            }
            // The retry countdown runs every frame, separately from the progress poll.
            if (m_fStartRetry > 0.0f)
            {
                m_fStartRetry -= Time.deltaTime;
                if (m_fStartRetry <= 0.0f)
                {
                    if (m_nRetryCount > 0)
                    {
                        startDownload();
                    }
                    m_nRetryCount--;
                }
            }
        }
        /// <summary>
        /// With a build version such as 1.2.3 the name becomes datapatch_1.2.3.zip. Without one,
        /// the default name from CLittlePkPatchInfo is used.
        /// </summary>
        static string getPatchZipFileName()
        {
            string strPatchPkName = CLittlePkPatchInfo.m_strPatchPkName;
            if (!string.IsNullOrEmpty(InitServerConfig.BuildAppVersion))
            {
                strPatchPkName = "datapatch_" + InitServerConfig.BuildAppVersion + ".zip";
            }
            return strPatchPkName;
        }

        //开始下载
        void startDownload()
        {
            // Any earlier task is closed first, so a retry never leaves two downloads running.
            if (null != m_stHttpDownLoadTask)
                m_stHttpDownLoadTask.Close();
            m_stHttpDownLoadTask = new HttpDownLoadTask();

            string strPlatFormDir = string.Empty;
            strPlatFormDir = "android/";
            string strPatchZipFName = getPatchZipFileName();
            //小包补丁服务器：参数表 LittlePatchUrl 有值时用它
            CData_ParameterConfig_Element urlSetting = CData_ParameterConfig.GetInstance().GetValue_ByIndex("LittlePatchUrl");
            // Falls back to the built-in patch URL when the LittlePatchUrl parameter lookup
            // reports an error.
            string strResUrl = urlSetting.GetError() ? CLittlePkPatchInfo.m_strPatchResUrl : urlSetting.m_Value;
            string strUrl = strResUrl + strPlatFormDir + strPatchZipFName;
            // The current UTC tick count is appended, so every attempt requests a distinct URL.
            strUrl += "?ot="
                + DateTime.Now.ToUniversalTime().Ticks;
            LanraTra.SAY("LittlePack_StartDownLoad:" + strUrl);
            m_stHttpDownLoadTask.DownLoad(strUrl, strPatchZipFName, OnHttpResponse);
        }

        void OnUpdateUnZip(string strCurFileName)
        {
            if (null == m_frmPatchDownLoader)
                return;
            m_frmPatchDownLoader.setTipMessage(strCurFileName);
        }
        /// <summary>
        /// Disabling the component stops Update and makes isDownloading return false. The
        /// SFSS_LittlePachSuccess bit decides which message is shown and whether SendShareMsg is
        /// sent.
        /// </summary>
        void OnPatchFinished()  //执行补丁
        {
            enabled = false;
            if (null != m_frmPatchDownLoader && m_frmPatchDownLoader.actived)
                Mgr.UI.DeActive(FrameID.UI_ObbDownLoader);
            LanraTra.SAY("LittlePack_PatchComplete");
            m_ePatchSt = ePatchState.ePatchSt_Completed;

            bool bPrize = CTools.Instance().GetFlagStateForByte(UnitySystemConf.SystemData.m_ucShareFlag, SystemFunctionStarState.SFSS_LittlePachSuccess);
            if (!bPrize)
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 13025);
                GameAllEx.Instance.SendShareMsg(1);
            }
            else
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 13024);
            }
        }
        IEnumerator unZipPatchPk()
        {
            yield return new WaitForSeconds(1.5f);
            LanraTra.SAY("LittlePack_StartUnzip");

            ZipFile unZip = new ZipFile();

            string strPatchZipFileName = getPatchZipFileName();
            // The zip path and destination are the same ones __unZip uses, and on success this
            // path also ends in OnPatchFinished.
            if (!unZip.UnZipFile(ResPathMgr.m_LocalPersistentPath + strPatchZipFileName, ResPathMgr.m_LocalPersistentAssetPath, OnUpdateUnZip))
            {
                LanraTra.SAY("UnZipFile Failed");
            }
            else
            {
                OnPatchFinished();
                yield return null;
            }
        }
        #endregion
        /// <summary>
        /// __unZip yields one frame after every this many extracted files, so a large patch is
        /// spread across several frames.
        /// </summary>
        const int k_nUnZip_Max_Once = 5;

        /// <summary>
        /// Resolves both paths and requires the entry to start with the folder plus a separator. An
        /// entry such as ../x is rejected, and /data/asset does not match /data/assets2.
        /// </summary>
        static bool isPathInFolder(string strFolder, string strPath)
        {
            string strFullFolder = System.IO.Path.GetFullPath(strFolder);
            if (!strFullFolder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                strFullFolder += System.IO.Path.DirectorySeparatorChar;
            string strFullPath = System.IO.Path.GetFullPath(strPath);
            return strFullPath.StartsWith(strFullFolder, StringComparison.Ordinal);
        }

        /// <summary>
        /// Extracts the downloaded zip entry by entry into the persistent asset path, then deletes
        /// the zip and finishes the patch. If the zip is missing or the destination is empty it
        /// stops early, and the state stays at UnZip.
        /// </summary>
        IEnumerator __unZip() {
			string strPatchZipFileName = getPatchZipFileName();
            string zipFilePath = ResPathMgr.m_LocalPersistentPath + strPatchZipFileName;
			string unZipDestPath = ResPathMgr.m_LocalPersistentAssetPath;
            if (!System.IO.File.Exists(zipFilePath))
            {
                ILog.Debug("找不到资源包：" + zipFilePath);
                yield break;
            }
			
            int unZipDstPathLen = unZipDestPath.Length;
            if (unZipDstPathLen < 1)
			{
				ILog.Debug("目标目录错误");
                yield break;
            }
            if (!System.IO.Directory.Exists(unZipDestPath))
			{
				System.IO.Directory.CreateDirectory(unZipDestPath);
			}
            // The trailing slash is needed so that destination + entry name forms a valid path.
            if (unZipDestPath[unZipDstPathLen - 1] != '/')
				unZipDestPath += '/';

            using (ICSharpCode.SharpZipLib.Zip.ZipInputStream zipStream
				  = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(System.IO.File.OpenRead(zipFilePath)))
            {
                ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;
                int nUnzipCount = 0;
                while ((theEntry = zipStream.GetNextEntry()) != null)
                {
                    // Backslashes are turned into slashes before the split, so
                    // ZipFile.GetDirectoryName and GetFileName see one separator style.
                    string strEntryName = theEntry.Name.Replace('\\', '/');
					string directoryName = ZipFile.GetDirectoryName(strEntryName);
					string fileName = ZipFile.GetFileName(strEntryName);
					if (!isPathInFolder(unZipDestPath, unZipDestPath + strEntryName))
					{
						ILog.Debug("资源包条目路径错误：" + strEntryName);
						continue;
					}
					
					if (directoryName.Length > 0)
					{
						System.IO.Directory.CreateDirectory(unZipDestPath + directoryName);
					}
                    // Directory entries have an empty file name and only create folders.
                    if (fileName != string.Empty)
					{
                        OnUpdateUnZip(strEntryName);
                        nUnzipCount += 1;
                        // The counter resets at each multiple of five, so the yield happens before
                        // the 5th, 10th, 15th file and so on.
                        if (nUnzipCount % k_nUnZip_Max_Once == 0)
                        {
                            nUnzipCount = 0;
                            yield return null;
                        }

                        using (System.IO.FileStream streamWriter = System.IO.File.Create(unZipDestPath + strEntryName))
						{
							int size = 2048;
							byte[] data = new byte[2048];
							// Copies the current entry in 2048-byte chunks. Read returns 0 at the
							// end of the entry.
							while (true)
							{
								size = zipStream.Read(data, 0, data.Length);
								if (size > 0)
								{
									streamWriter.Write(data, 0, size);
								}
								else
								{
									break;
								}
							}
						}
					}
                }
                zipStream.Close();
                // The zip is deleted only after every entry has been read, and the patch is marked
                // finished after that.
                System.IO.File.Delete(zipFilePath);
                OnPatchFinished();
                yield return null;
            }
        }


        /// <summary>
        /// A non-zero result code is treated as a failure and starts the 10-second retry countdown.
        /// On success only the counters and state are set, and the next OnTimerCheck, within about
        /// 0.5 s, starts the unzip.
        /// </summary>
        void OnHttpResponse(byte byResult)
        {
            LanraTra.SAY("LittlePack_OnHttpResponse:" + byResult);
            if (0 != byResult)
            {
                LanraTra.SAY("LittlePack_LastError:" + m_stHttpDownLoadTask.getLastError());
                m_fStartRetry = 10.0f;    //10秒后重试
                return;
            }

            if (0 == m_lTotalDlBytes)
                m_lTotalDlBytes = (long)m_stHttpDownLoadTask.TaskTotalSize;

            // Forces the progress to 100%, even if the last poll saw fewer bytes.
            m_lDownledBytes = m_lTotalDlBytes;

            OnUpdateUnZip(DataHelper.GetValue_ByIndex_AttributeName2("LittPatchDled_Unzip"));
            m_ePatchSt = ePatchState.ePatchSt_CompleteDownLoad;
        }
        ////////////////////////////////////////////////////////////
        #region 静态API: 在UI处校验资源有效性 资源收费化处校验资源有效性，以及处理冲突显示
        static bool isResArtValidate()
        {
            if (!s_bEnableLitt)
                return true;

			return isResSceneValidate();
        }
        static bool isResSceneValidate()
        {
            if (!s_bEnableLitt)
                return true;
            // Reports the scene folder as present when its marker bundle exists in the persistent
            // assets.
            return ResPathMgr.CheckLocalPersistentAssetFile(ResPathMgr.m_ScenesPath, s_aryFolderVerifyResNames[(int)eResFolderType.eResFolder_Scene - 1]);
        }
        static bool isResAudioValidate()
        {
            if (!s_bEnableLitt)
                return true;

			return isResSceneValidate();
        }
        /// <summary>
        /// Any folder type not handled in the switch counts as valid.
        /// </summary>
        public static bool isResFolderValidate(eResFolderType eType)
        {
            switch (eType)
            {
                case eResFolderType.eResFolder_Art:
                    return isResArtValidate();
                case eResFolderType.eResFolder_Audio:
                    return isResAudioValidate();
                case eResFolderType.eResFolder_Scene:
                    return isResSceneValidate();
            }
            return true;
        }

        /// <summary>
        /// Once the scene marker exists, every unit name passes. Otherwise, a null or empty name
        /// and any name listed in the patch's hero list fail.
        /// </summary>
        public static bool isArtHeroUnitNameValidate(string strUnitName)
        {
            if (isResSceneValidate())   //当前的确没有缺失资源
                return true;
            
            if (string.IsNullOrEmpty(strUnitName))
            {
                return false;
            }

            if (CLittlePkPatchInfo.m_lstPatchArtHeroUnitNames.Contains(strUnitName))
                return false;
            return true;
        }
        public static bool isArtHeroUnitNameValidate(int heroid)
        {
            CData_Hero_Element cHeroData = CData_Hero.GetInstance().GetValue_ByID(heroid);
            // An unknown hero ID counts as invalid.
            if (cHeroData.GetError())
            {
                return false;
            }
            
            return isArtHeroUnitNameValidate(cHeroData.m_UnitName);
        }
        
        /// <summary>
        /// Starts a background download only when the scene resources are missing, the device is
        /// reachable over a local area network, and no instance exists yet. The component is
        /// attached to the GameAllEx object.
        /// </summary>
        public static void startSilencePatch()
        {
            if (isResSceneValidate())   //当前的确没有缺失资源
                return;
            bool bNetworkConnect = (NetworkReachability.ReachableViaLocalAreaNetwork == Application.internetReachability);
            if (!bNetworkConnect)
                return;
            if (null != s_Instacne)
                return;
            s_Instacne = GameAllEx.Instance.gameObject.AddComponent<LittlePackage>();   //创建静默下载对象
        }
        /// <summary>
        /// Creates the instance on a new GameObject, or re-enables and resets one that has finished
        /// or been disabled, and always shows the downloader frame.
        /// </summary>
        public static void awakePatch()
        {
            if (null == s_Instacne)
            {
                GameObject objPatch = new GameObject("PatchObject");
                s_Instacne = objPatch.AddComponent<LittlePackage>();
            }
            else if (!s_Instacne.enabled)
            {
                s_Instacne.enabled = true;
                s_Instacne.reset();
            }
            Mgr.UI.Active(FrameID.UI_ObbDownLoader);
        }
        /// <summary>
        /// A missing stage config or scene record counts as invalid. Otherwise the scene name
        /// decides through preLoadScene.
        /// </summary>
        public static bool isResSceneValidateByEctypeID(int nEctypeID)
        {
            if (!s_bEnableLitt)
                return true;

            CData_EctypeCfg_Element pCfgData = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(nEctypeID);
            if (pCfgData.GetError())
            {
                return false;
            }

            CData_EctypeScene_Element pEctypeSceneData =
                CData_EctypeScene.GetInstance().GetValue_ByID(pCfgData.m_SceneID);

            if (pEctypeSceneData.GetError())
            {
                return false;
            }
            return preLoadScene(pEctypeSceneData.m_SceneName);
        }
        /// <summary>
        /// Blocks playback only when the system is on, the scene marker is missing, and the audio
        /// name is one that the patch supplies.
        /// </summary>
        public static bool prePlayAudio(string strAudioName)
        {
            if (!s_bEnableLitt)
                return true;

            if (isResSceneValidate())   //当前的确没有缺失资是完好的
                return true;

            if (!CLittlePkPatchInfo.m_lstPatchAudioNames.Contains(strAudioName))
                return true;

            return false;
        }
        //预加载场景
        public static bool preLoadScene(string strSceneName)
        {
            if (!s_bEnableLitt)
                return true;

            if (!CLittlePkPatchInfo.m_lstPatchSceneNames.Contains(strSceneName))
                return true;
            bool bResValidate = isResSceneValidate();
            if (bResValidate)
            {
                //验证当前场景资源
                bResValidate = ResPathMgr.CheckLocalPersistentAssetFile(ResPathMgr.m_ScenesPath, strSceneName + ".unity3d");
                if (!bResValidate)
                    LanraTra.SAY("Scene_Res_Miss");
            }

            if (!bResValidate)
            {
                bool bNetworkNotReachable = (NetworkReachability.NotReachable == Application.internetReachability);
                //显示下载框，提示下载
                if (isDownloading())
                {
                    awakePatch();     //静默下载跳转
                }
                else
                {
                    Mgr.UI.Active(FrameID.UI_MessageConfirmDownload);
                }
            }
            return bResValidate;
        }

        //获取主英雄静态模型资源
        public static string getMainHeroModelResName(byte byMainHeroID, byte byFashionID,bool bTipPathch = false)
        {
            CData_Hero_Element pHeroData = CData_Hero.GetInstance().GetValue_ByID(byMainHeroID);
            if (pHeroData.GetError())
            {
                return string.Empty;
            }
            if (byFashionID > 0)
            {
                CData_Suit_Element pSuitData = CData_Suit.GetInstance().GetValue_BySuitID(byFashionID);
                if (!pSuitData.GetError())
                {
                    if (pSuitData.m_UnitName.Length > 1)
                    {
                        if (pSuitData.m_UnitName.CompareTo(pHeroData.m_UnitName) == 0)
                            return pHeroData.m_UnitName;
                        else
                        {
                            if (s_bEnableLitt)
                            {
                                if (isResArtValidate())
                                    return pSuitData.m_UnitName;
                                else 
                                {
                                    if(bTipPathch)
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
                                    return pHeroData.m_UnitName;
                                }
                                    
                            }
                            else
                                return pSuitData.m_UnitName;
                        }
                    }
                }
            }

            return pHeroData.m_UnitName;
        }
        //必须吗
        public static bool IsNeedPatch(bool bAbsolutely = true)
        {
            bool bValid = isResFolderValidate(eResFolderType.eResFolder_Scene);  //默认场景资源无缺失
            if (bValid)
                return false;

            if (!bAbsolutely)
            {
                if (UnitySystemConf.SystemData.m_ucNowOrdinaryMapID > 1 || UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex > 10)
                    return true;
                else
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Returns true when the user was shown the download confirmation or the downloader.
        /// </summary>
        public static bool CheckTipLitPatch(bool bAbsolutely = true)
        {
            if(IsNeedPatch(bAbsolutely))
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
        #endregion
    }
}
