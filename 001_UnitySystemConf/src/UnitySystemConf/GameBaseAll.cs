/*
 * Manages the client's game-server connection and login handshake, and also counts runtime errors
 * and shows recent log lines on screen. InitSocket looks up the chosen server and creates the
 * socket, StartLogin connects it, and OnConnectCallBackRet sends a verify-token request whose
 * fields depend on the account type. The socket, server address, zone and sign/reconnect flags are
 * static, so SendData and the reconnect callback work without an instance. Awake hooks the Unity
 * log. HandleLog counts errors toward a configured limit that brings up a restart prompt, and
 * passes other lines to BeLog, whose static list OnGUI draws. InitSocket must run before
 * StartLogin or SendReconnection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using UnityEngine;

namespace UnitySystemConf
{
	public class GameBaseAll : MonoBehaviour
	{
        public int isFirstSw = -1;
		public string strPws = String.Empty;

        public uint m_uiTimeOut = 300;
        public uint m_uiValidTime = 3600;

        public static short BLOGIC_LGOUT = -999;

        /// <summary>
        /// Static ring of recent debug lines shared by every instance; BeLog appends and OnGUI
        /// draws it.
        /// </summary>
        public static List<string> mline = new List<string>();
		/// <summary>
		/// When true, HandleLog counts every log type, not only errors, and OnGUI shows the overlay
		/// regardless of m_bShowBugList.
		/// </summary>
		public static bool m_bDebug = false;

        /// <summary>
        /// The single game-server socket, created by InitSocket and used by StartLogin, SendData
        /// and SendReconnection.
        /// </summary>
        public static UnitySocket mjfSorket;

		/// <summary>
		/// While true, SendData drops every outgoing message; the socket close callback clears it.
		/// </summary>
		public static bool IsSignCD = false;

        /// <summary>
        /// Set by the socket close callback; nothing in this class clears it.
        /// </summary>
        public static bool m_bStartReconnect = false;
        /// <summary>
        /// Raised by SendReconnection and cleared only when the reconnect succeeds, so it stays
        /// true after a failed attempt.
        /// </summary>
        public static bool m_bIsReconnect = false;

        /// <summary>
        /// Address of the server chosen in InitSocket; it keeps the previous value if InitSocket is
        /// given an unknown id.
        /// </summary>
        public static string g_strIP = String.Empty;
        public static int g_nPort = 0;

		public int firstLogIn = 1;

		public int m_curServerID = 0;
		
		/// <summary>
		/// Zone id of the chosen server, also folded into the client version by
		/// GetNewClientVersion.
		/// </summary>
		public static int g_nServerZoneID = 0;

		public string m_szSign = string.Empty;

        public virtual void ChangeScenes(int indexss){}

        public uint CurOutTime = 0;

        public bool m_bShowBugList = false;
        /// <summary>
        /// Dirty flag telling OnGUI to rebuild strBugInfo, so the lines are joined once per change
        /// instead of on every GUI event.
        /// </summary>
        public bool m_bChangBugList = false;
        private Vector2 bScrollPt;
        private string strBugInfo = "";

        /// <summary>
        /// A saved DebugLog preference wins over the default: "1" shows the overlay and any other
        /// stored value hides it. Only when no preference is saved does bIntranet decide.
        /// </summary>
        public void UpdateShowBugList(bool bIntranet = true)
        {
            if (PlayerPrefs.HasKey(JsonHashIDs.DebugLog))
            {
                if (PlayerPrefs.GetString(JsonHashIDs.DebugLog) == "1")
                {
                    m_bShowBugList = true;
                }
                else
                {
                    m_bShowBugList = false;
                }
            }
            else
            {
                if (bIntranet)
                {
                    m_bShowBugList = true;
                }
                else
                {
                    m_bShowBugList = false;
                }
            }
        }

        public int m_ErrorCount = 0;
        /// <summary>
        /// Zero means not yet loaded; HandleLog reads it from config on first use.
        /// </summary>
        private int m_ErrorLimit = 0;

        void Awake()
        {
            // Without a saved preference, the overlay is on only when running in the Windows
            // editor.
            UpdateShowBugList(Application.platform == RuntimePlatform.WindowsEditor);
            Application.RegisterLogCallback(HandleLog);
        }

        /// <summary>
        /// Non-debug builds count only Error and Exception entries. Each counted entry increments
        /// m_ErrorCount. Reaching the limit resets the count and shows the restart prompt instead
        /// of logging that entry. With the default limit of 15, entries 1 to 14 are logged and the
        /// 15th brings up the prompt.
        /// </summary>
        void HandleLog(string logstring, string stackTrace, LogType type)
        {
            if (m_bDebug)
            {
            }
            else
            {
                if (type == LogType.Error || type == LogType.Exception)
                {
                }
                else
                {
                    return;
                }
            }
            {
                //如果错误超过一定次数 弹窗提示重启
                m_ErrorCount++;
                // A configured value of 0 leaves the limit unloaded, so it is read again on the
                // next entry, and every counted entry then meets it.
                if (m_ErrorLimit == 0)
                {
                    CData_ParameterConfig_Element dataElement = CData_ParameterConfig.GetInstance().GetValue_ByIndex("CodeErrorLimit");
                    if (dataElement.GetError())
                    {
                        // Fallback used when the CodeErrorLimit entry reports an error.
                        m_ErrorLimit = 15;
                    }
                    else
                    {
                        m_ErrorLimit = int.Parse(dataElement.m_Value);
                    }
                }
                if (m_ErrorCount >= m_ErrorLimit)
                {
                    m_ErrorCount = 0;
                    //弹窗提示
                    OnReportError();
                }
                else
                {
                    // Entries go to the on-screen list only when the overlay is enabled, but they
                    // are always forwarded to ILog.
                    if (m_bDebug || m_bShowBugList)
                    {
                        BeLog(logstring);
                        BeLog(stackTrace);
                        m_bChangBugList = true;
                    }

                    ILog.Warn("UnityEngine Log->" + logstring);
                    ILog.Warn("UnityEngine Stack->" + stackTrace);
                }
            }
        }

        void OnReportError()
        {
            string strTitle = DataHelper.LanguageFormat("CodeError", "");
            // The confirm button restarts the app through OnRestartApp; cancel has no callback and
            // only closes the tip.
            SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_ConfirmAndCancel, strTitle, this.OnRestartApp, null);
            data.strCmd = DataHelper.LanguageFormat("Confirm", "");
            data.strCancel = DataHelper.LanguageFormat("Cancel", "");
            Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data, true);
        }

        void OnRestartApp(object obj)
        {
            ComFunc.PluginReStart();
        }

        void FilterException(string logstring)
        {
            if (logstring.Contains("Disk full"))
            {
                SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, "警告：磁盘空间已满，请清理磁盘后重新启动游戏，确认将退出游戏", this.OnExitSystemTip, null);
                CSystemTip.Instance.ResetView();
                Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data, true);
            }
        }

        void OnExitSystemTip(object obj)
        {
            Application.Quit();
        }

		/// <summary>
		/// Joins the arguments with commas into one line. Outside play mode it builds the text but
		/// stores nothing.
		/// </summary>
		public static void BeLog(params object[] objs)
		{
			string content = "";
			for (int i = 0; i < objs.Length; i++)
			{
				if (i == 0)
				{
					content += objs[i].ToString ();
				}
				else
				{
                    content = content +"," + objs[i].ToString ();
				}
			}
            if (!Application.isPlaying)
            {
                return;
            }
            // Removing before adding when more than 20 lines are held keeps the list at no more
            // than 21 entries.
            if (mline.Count > 20)
            {
                mline.RemoveAt (0);
            }
            mline.Add (content);
		}

        void OnGUI()
        {
            if (!m_bShowBugList && !m_bDebug)
            {
                return;
            }
            if (mline.Count == 0)
            {
                return;
            }
            int btnCount = mline.Count;
            GUIStyle gcStyle = new GUIStyle();
            gcStyle.normal.background = null;
            gcStyle.normal.textColor = new Color(255, 255, 255);
            gcStyle.fontSize = 20;
            bool bViewGroup = btnCount > 0;
            if (bViewGroup)
            {
                // The scroll view covers the whole screen so long logs can be scrolled instead of
                // clipped.
                bScrollPt = GUILayout.BeginScrollView(bScrollPt, false, false, GUILayout.Width(Screen.width), GUILayout.Height(Screen.height));
            }
            if (m_bChangBugList)
            {
                m_bChangBugList = false;
                // Lines are joined with newlines in insertion order, oldest first.
                System.Text.StringBuilder content = new System.Text.StringBuilder();
                for (int j = 0; j < btnCount; j++)
                {
                    if (content.Length > 0)
                    {
                        content.Append("\n");
                    }
                    content.Append(mline[j]);
                }
                strBugInfo = content.ToString();
            }
            GUILayout.Label(strBugInfo, gcStyle);
            if (bViewGroup)
            {
                GUILayout.EndScrollView();
            }
        }

		/// <summary>
		/// The login panel receives the id before it is validated, so an unknown id still updates
		/// the panel but leaves the old socket and address in place.
		/// </summary>
		public void InitSocket(int iServerID)
		{
			m_curServerID = iServerID;
			Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).SetServerID(iServerID);

			var dicConfig = Mgr.Instance.initServer.serverConfig.GetGameServerDic();
			if (!dicConfig.ContainsKey(iServerID) || dicConfig[iServerID] == null)
			{
				ILog.Warn("no such server id: " + iServerID);
				return;
			}

			var objSerConfig = dicConfig[iServerID];
			g_strIP = objSerConfig.ser_ip;
			g_nPort = objSerConfig.ser_port;
			g_nServerZoneID = objSerConfig.ser_id;
			// The socket is created here but not connected; StartLogin or SendReconnection
			// connects it.
			mjfSorket = UnitySocket.GetSocket(g_strIP, g_nPort);
            // On close the client is marked as needing reconnection and not logged in, and the
            // sign cooldown is lifted so SendData stops discarding messages.
            mjfSorket.SetCloseCallback(OnCloseCallBackRet);
        }

        void OnCloseCallBackRet()
        {
            m_bStartReconnect = true;
			SystemData.isLogin = false;
			GameBaseAll.IsSignCD = false;
        }

		public void StartLogin()
		{
            SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken101);
            SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken144);
            LanraTra.SAY("StartLogin");
            ILog.Warn("SDK StartLogin");
            // Reconnects when not logged in or when the socket is down. A live socket without a
            // login is dropped first so the handshake starts on a fresh connection. If logged in
            // and connected, nothing happens.
            bool bConnected = ((mjfSorket != null) && (mjfSorket.IsConnet()));
			if (!SystemData.isLogin || !bConnected)
			{
				if (bConnected)
				{
					mjfSorket.Disconnect();
				}
				mjfSorket.ConnectServer(OnConnectCallBackRet);
			}
        }
        /// <summary>
        /// Returns the device UUID unchanged as the guest account name.
        /// </summary>
        public string randGuestAccount()
        {
            string uuid = string.Empty;

            string deviceid = SdkConector.getDeviceUUID();

            uuid = deviceid;
            string count = uuid;

            ILog.Debug("dev randGuestAccount:" + count);
            LanraTra.SAY("randGuestAccount:" + count);
            return count;
        }

        void SDKLogin(string strSDKName, string strToken, uint uiPlatformID)
        {
            ILog.Warn("SDKLogin Beg");
            ILog.Warn("SDKLogin strSDKName: " + strSDKName + " uiPlatformID: " + uiPlatformID);

            CCSMsgRequestVerifyToken pkgLogin = new CCSMsgRequestVerifyToken();
            pkgLogin.m_uiClientVersion = GetNewClientVersion();
            pkgLogin.m_strPlatformAccName = strSDKName;
            pkgLogin.m_strToken = strToken;
            // Third-party logins send account id 1, guests send 0, and Login leaves it at its
            // default.
            pkgLogin.m_ullPlatformAccID = 1;

            // OS, machine description, platform id and extra info are filled only on mobile
            // builds; otherwise the packet's defaults are sent.
            if (SdkConector.g_useAndroidAndIos)
            {
                pkgLogin.m_uiOS = (uint)2;
                pkgLogin.m_strMachineDesc = PreformanceStrategy.Instance.deviceUniqueIdentifier + "-" + SystemInfo.deviceModel;
                pkgLogin.m_uiPlatformID = uiPlatformID;

                pkgLogin.m_strExtInfo = "";
            }
            object[] param = new object[] { pkgLogin };

            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQUESTVERIFYTOKEN, param);
            ILog.Warn("SDKLogin End: " + pkgLogin);

        }
        void LoginGuest(string strSDKName, string strToken, uint uiPlatformID)
        {
            ILog.Warn("send msg to server!");
            CCSMsgRequestVerifyToken pkgLogin = new CCSMsgRequestVerifyToken();
            pkgLogin.m_uiClientVersion = GetNewClientVersion();
            pkgLogin.m_strPlatformAccName = strSDKName;
            pkgLogin.m_strToken = strToken;
            pkgLogin.m_uiPlatformID = uiPlatformID;
            pkgLogin.m_ullPlatformAccID = 0;
            pkgLogin.m_uiOS = 2;	// IOS 1; Android 2
            pkgLogin.m_strMachineDesc = "";
            pkgLogin.m_strExtInfo = "";

            object[] param = new object[] { pkgLogin };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQUESTVERIFYTOKEN, param);
        }

        /// <summary>
        /// Packs the local version and the zone together, for example version "12" in zone 3 gives
        /// 12 * 10000 + 3 = 120003. Zones of 10000 or more would carry into the version digits.
        /// </summary>
        uint GetNewClientVersion()
        {
            int iver = int.Parse(InitServerConfig.LocalVersion);
            return (uint)(iver * 10000 + g_nServerZoneID);
        }

        /// <summary>
        /// Default login path: it uses the game uid with strPws as the token, OS 1 and platform id
        /// 9.
        /// </summary>
        void Login()
        {
            ILog.Warn("send msg to server!");
            CCSMsgRequestVerifyToken pkgLogin = new CCSMsgRequestVerifyToken();
            pkgLogin.m_uiClientVersion = GetNewClientVersion();
            pkgLogin.m_strPlatformAccName = SdkConector.g_strGameUid;
            pkgLogin.m_strToken = this.strPws;
            pkgLogin.m_uiOS = 1;
            pkgLogin.m_strMachineDesc = "";
            pkgLogin.m_uiPlatformID = 9;
            pkgLogin.m_strExtInfo = "";

            object[] param = new object[] { pkgLogin };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQUESTVERIFYTOKEN, param);

        }

        public void SendHello()
        {
            CSMsgRequestHello svrHello = new CSMsgRequestHello();
            object[] param = new object[] { svrHello };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQUESTHELLO, param);
        }

        void OnConnectCallBackRet(bool bSuccess)
        {
            ILog.Warn("SDK OnConnectCallBackRet 1");
            LanraTra.SAY("OnConnectCallBackRet " + (bSuccess ? "Succ " : "Failed"));
            if (!bSuccess)
            {
                return;
            }
            // A dialog id other than -1 stops the login request from being sent after a successful
            // connect.
            if (SystemData.shDialogID != -1)
            {
                return;
            }
            ILog.Warn("SDK OnConnectCallBackRet 2");
            // The third-party platform goes through SDKLogin, test and guest accounts through
            // LoginGuest, and any other type through Login; all three send the same verify-token
            // message.
            switch (SdkConector.g_AccountType)
            {
                case eAccountType.eAccount_3rdPlat:
                    ILog.Warn("SDK OnConnectCallBackRet 3_1");
                    SDKLogin(SdkConector.g_strGameUid, SdkConector.g_strToken, (uint)SdkConector.g_channelID);
					break;
				case eAccountType.eAccount_Test:
				case eAccountType.eAccount_Guest:
                    LoginGuest(SdkConector.g_strGameUid, SdkConector.g_strToken, (uint)SdkConector.g_channelID);
                    break;
                default:
                    Login();
                    break;
            }
        }

        /// <summary>
        /// After a successful reconnect, it re-sends the sign message through GameAllEx instead of
        /// repeating the full login.
        /// </summary>
        static void OnReConnectCallBackRet(bool bSuccess)
        {
            if (!bSuccess)
            {
                return;
            }
            m_bIsReconnect = false;
            GameAllEx.Instance.SendSignMsg ();
		}

        public static void SendData(MessageKind iMsgID, Packet stMsg, OnMsgRetCallback retCallback)
        {
            // Message ids in MsgIDMap open the cooldown window before the send checks below, so
            // the window appears even when the message is then dropped.
            if (GameAllEx.Instance.MsgIDMap.ContainsKey((int)iMsgID))
            {
                Mgr.UI.Active(FrameID.FRAME_MSGCDWINDOW, (int)iMsgID, true);
                Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW).InitMsgData(stMsg);
            }
			if (IsSignCD)
			{
				return;
			}
            // Messages sent while disconnected are discarded with a warning, not queued.
            if (mjfSorket == null || !mjfSorket.IsConnet())
            {
                ILog.Warn("Network is disconnected");
                return;
            }
            mjfSorket.SendData(iMsgID, stMsg);
        }

        public void SendReconnection()
        {
            m_bIsReconnect = true;
			mjfSorket.ConnectServer(OnReConnectCallBackRet);
		}

        /// <summary>
        /// Clearing the login flag lets the next StartLogin connect and log in again.
        /// </summary>
        public void StartLoginFiled()
        {
            //错误码已经提示
            SystemData.isLogin = false;
        }

        /// <summary>
        /// Reports false when InitSocket has not yet created a socket.
        /// </summary>
        public bool IsConnetServer()
        {
            if (mjfSorket == null)
            {
                return false;
            }
            return mjfSorket.IsConnet();
        }
	}
}
