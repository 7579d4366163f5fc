/*
 * Connects the game to a native platform SDK through one MonoBehaviour whose static fields hold
 * the session state: account uid, tokens, channel, server and role ids, and the per-account Adjust
 * milestone flags. Native code reports back by calling the single-string handler methods on this
 * object by name. Those handlers split colon-, '@'- or '+'-delimited text into the static fields
 * and then drive logout, login-scene or bind-account flows. Outgoing requests go through public
 * static Sdk* wrappers into private Ls* methods, which either post a named Java activity call onto
 * the Android UI thread or return fixed values. The milestone flags are kept in PlayerPrefs under
 * a key built from g_strGameUid, so they must be loaded and saved after that uid is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using MisaVia;

/// <summary>
/// Must sit on a GameObject, since Start passes that object's name to SetUnityReceiver as the
/// receiver for native callbacks.
/// </summary>
public class SdkConector : MonoBehaviour
{
   	/// <summary>
   	/// Holds the raw text of the most recent LoginResultSuccess message, stored after parsing.
   	/// </summary>
   	public static string g_strMsg;
    /// <summary>
    /// During a bind, the account id from the login message is stored here instead of in
    /// g_strGameUid. Every LoginResultSuccess empties it first.
    /// </summary>
    public static string g_strReqBindGameUid;
   	
    /// <summary>
    /// Null until the first setPrice call; each call replaces the whole map.
    /// </summary>
    public static Dictionary<string, string> g_priceMap;

    //用于记录最后一次收到内存警告的时间
    private float m_fTimeOfLastMemoryWarning;

    public static string g_strChannel = "";
    /// <summary>
    /// Starts as the test account type and becomes eAccount_3rdPlat after a non-bind
    /// LoginResultSuccess that has at least four fields.
    /// </summary>
    public static eAccountType g_AccountType = eAccountType.eAccount_Test;
    /// <summary>
    /// Holds -1 until a login message supplies a number in its fourth field; LogoutSuccess resets
    /// it to -1.
    /// </summary>
    public static int g_nSDKType = -1;
    public static int g_channelID = -1;
    public static string g_strToken = "";
    /// <summary>
    /// A copy of g_strToken taken at login.
    /// </summary>
    public static string g_strOgrToken = "";
    public static string g_ServerID = "";
    public static string g_RoleID = "";
    public static string g_strGameUid = "";
    public static bool ArcSDKShowGuest = false;
    /// <summary>
    /// Milestone flags, one string per milestone, start as "1" until LoadAdjustStatePrefs
    /// overwrites them. Their order here matches the '+' order in SaveAdjustStatePrefs and the 1 to
    /// 12 indexes of SetAdustState and GetAdustState.
    /// </summary>
    public static string g_adjustCharacterCreate = "1";
    public static string g_adjustFirstFight = "1";
    public static string g_adjustLvevl10 = "1";
    public static string g_adjustSecondFight = "1";
    public static string g_adjustGetFirstHero = "1";
    public static string g_adjustTwoHeroFight = "1";
    public static string g_adjustLvevl40 = "1";
    public static string g_adjustLvevl20 = "1";
    public static string g_adjustTutorialFinish = "1";
    public static string g_adjustLvevl30 = "1";
    public static string g_adjustGrowFund = "1";
    public static string g_adjustLvevl50 = "1";
    public static bool g_useAndroidAndIos = true;
    public static string g_UUID = "";
    /// <summary>
    /// When true, the next LoginResultSuccess is handled as a bind: ids go into the g_strReqBind*
    /// fields, the flag is cleared and ReqBindAccount runs instead of the login flow.
    /// </summary>
    public static bool g_IsBindAccount = false;
    public static string g_strReqBindToken = "";
    public static string g_obbPath = "";
    /// <summary>
    /// Filled only by the SetLocalPerssistDir callback.
    /// </summary>
    public static string g_strLocalPerssistPath = string.Empty;
    public static string g_ChineseType = "0";
    /// <summary>
    /// Set to true by SetUseDynamicDownLoadRes; nothing in this class sets it back to false.
    /// </summary>
    public static bool g_bUseDynamicDownLoadRes = false;

    /// <summary>
    /// Each token is a string forwarded unchanged as the first '+'-separated field of the Adjust
    /// message built in LsSdkAdjustKeyEvent. SdkAdjustKeyEvent sends nothing for a zero-length
    /// token.
    /// </summary>
    public static string adjustToken1 = "ADJUST_EVENT_TOKEN_1";
    public static string adjustToken2 = "ADJUST_EVENT_TOKEN_2";
    public static string adjustToken3 = "ADJUST_EVENT_TOKEN_3";
    public static string adjustToken4 = "ADJUST_EVENT_TOKEN_4";
    public static string adjustToken5 = "ADJUST_EVENT_TOKEN_5";
    public static string adjustToken6 = "ADJUST_EVENT_TOKEN_6";
    public static string adjustToken7 = "ADJUST_EVENT_TOKEN_7";
    public static string adjustToken8 = "ADJUST_EVENT_TOKEN_8";
    public static string adjustToken9 = "ADJUST_EVENT_TOKEN_9";
    public static string adjustToken10 = "ADJUST_EVENT_TOKEN_10";
    public static string adjustToken11 = "ADJUST_EVENT_TOKEN_11";
    public static string adjustToken12 = "ADJUST_EVENT_TOKEN_12";
    public static string adjustToken100 = "ADJUST_EVENT_TOKEN_100";
    public static string adjustToken101 = "ADJUST_EVENT_TOKEN_101";
    public static string adjustToken102 = "ADJUST_EVENT_TOKEN_102";
    public static string adjustToken103 = "ADJUST_EVENT_TOKEN_103";
    public static string adjustToken104 = "ADJUST_EVENT_TOKEN_104";
    public static string adjustToken105 = "ADJUST_EVENT_TOKEN_105";
    public static string adjustToken106 = "ADJUST_EVENT_TOKEN_106";
    public static string adjustToken107 = "ADJUST_EVENT_TOKEN_107";
    public static string adjustToken108 = "ADJUST_EVENT_TOKEN_108";
    public static string adjustToken109 = "ADJUST_EVENT_TOKEN_109";
    public static string adjustToken110 = "ADJUST_EVENT_TOKEN_110";
    public static string adjustToken111 = "ADJUST_EVENT_TOKEN_111";
    public static string adjustToken112 = "ADJUST_EVENT_TOKEN_112";
    public static string adjustToken113 = "ADJUST_EVENT_TOKEN_113";
    public static string adjustToken114 = "ADJUST_EVENT_TOKEN_114";
    public static string adjustToken115 = "ADJUST_EVENT_TOKEN_115";
    public static string adjustToken116 = "ADJUST_EVENT_TOKEN_116";
    public static string adjustToken117 = "ADJUST_EVENT_TOKEN_117";
    public static string adjustToken118 = "ADJUST_EVENT_TOKEN_118";
    public static string adjustToken119 = "ADJUST_EVENT_TOKEN_119";
    public static string adjustToken120 = "ADJUST_EVENT_TOKEN_120";
    public static string adjustToken121 = "ADJUST_EVENT_TOKEN_121";
    public static string adjustToken122 = "ADJUST_EVENT_TOKEN_122";
    public static string adjustToken123 = "ADJUST_EVENT_TOKEN_123";
    public static string adjustToken124 = "ADJUST_EVENT_TOKEN_124";
    public static string adjustToken125 = "";
    public static string adjustToken126 = "ADJUST_EVENT_TOKEN_126";
    public static string adjustToken127 = "ADJUST_EVENT_TOKEN_127";
    public static string adjustToken128 = "ADJUST_EVENT_TOKEN_128";
    public static string adjustToken129 = "ADJUST_EVENT_TOKEN_129";
    public static string adjustToken130 = "ADJUST_EVENT_TOKEN_130";
    public static string adjustToken131 = "";
    public static string adjustToken132 = "ADJUST_EVENT_TOKEN_132";
    public static string adjustToken133 = "ADJUST_EVENT_TOKEN_133";
    public static string adjustToken134 = "ADJUST_EVENT_TOKEN_134";
    public static string adjustToken135 = "ADJUST_EVENT_TOKEN_135";
    public static string adjustToken136 = "ADJUST_EVENT_TOKEN_136";
    public static string adjustToken137 = "ADJUST_EVENT_TOKEN_137";
    public static string adjustToken138 = "ADJUST_EVENT_TOKEN_138";
    public static string adjustToken139 = "ADJUST_EVENT_TOKEN_139";
    public static string adjustToken140 = "ADJUST_EVENT_TOKEN_140";
    public static string adjustToken141 = "ADJUST_EVENT_TOKEN_141";
    public static string adjustToken142 = "ADJUST_EVENT_TOKEN_142";
    public static string adjustToken143 = "ADJUST_EVENT_TOKEN_143";
    public static string adjustToken144 = "ADJUST_EVENT_TOKEN_144";
    public static string adjustToken145 = "ADJUST_EVENT_TOKEN_145";
    public static string adjustToken201 = "ADJUST_EVENT_TOKEN_201";
    public static string adjustToken202 = "ADJUST_EVENT_TOKEN_202";
    public static string adjustToken203 = "ADJUST_EVENT_TOKEN_203";
    public static string adjustToken204 = "ADJUST_EVENT_TOKEN_204";
    public static string adjustToken205 = "ADJUST_EVENT_TOKEN_205";
    public static string adjustToken206 = "ADJUST_EVENT_TOKEN_206";
    public static string adjustToken207 = "ADJUST_EVENT_TOKEN_207";
    public static string adjustToken208 = "ADJUST_EVENT_TOKEN_208";
    public static string adjustToken209 = "ADJUST_EVENT_TOKEN_209";
    public static string adjustToken210 = "ADJUST_EVENT_TOKEN_210";
    public static string adjustToken211 = "ADJUST_EVENT_TOKEN_211";
    public static string adjustToken212 = "ADJUST_EVENT_TOKEN_212";
    public static string adjustToken213 = "ADJUST_EVENT_TOKEN_213";
    public static string adjustToken214 = "ADJUST_EVENT_TOKEN_214";
    public static string adjustToken215 = "ADJUST_EVENT_TOKEN_215";
    public static string adjustToken216 = "ADJUST_EVENT_TOKEN_216";
    public static string adjustToken217 = "ADJUST_EVENT_TOKEN_217";
    public static string adjustToken218 = "ADJUST_EVENT_TOKEN_218";
    public static string adjustToken219 = "ADJUST_EVENT_TOKEN_219";
    public static string adjustToken220 = "ADJUST_EVENT_TOKEN_220";
    public static string adjustToken221 = "ADJUST_EVENT_TOKEN_221";
    public static string adjustToken222 = "ADJUST_EVENT_TOKEN_222";
    public static string adjustToken223 = "ADJUST_EVENT_TOKEN_223";
    public static string adjustToken224 = "ADJUST_EVENT_TOKEN_224";
    public static string adjustToken225 = "ADJUST_EVENT_TOKEN_225";
    public static string adjustToken301 = "ADJUST_EVENT_TOKEN_301";
    public static string adjustToken302 = "ADJUST_EVENT_TOKEN_302";
    public static string adjustToken303 = "ADJUST_EVENT_TOKEN_303";
    public static string adjustToken304 = "ADJUST_EVENT_TOKEN_304";
    public static string adjustToken305 = "ADJUST_EVENT_TOKEN_305";
    public static string adjustToken306 = "ADJUST_EVENT_TOKEN_306";
    public static string adjustToken307 = "ADJUST_EVENT_TOKEN_307";
    public static string adjustToken308 = "ADJUST_EVENT_TOKEN_308";
    public static string adjustToken309 = "ADJUST_EVENT_TOKEN_309";

    /// <summary>
    /// SdkSetEvent maps each value to one or more native event calls; a value outside these six
    /// does nothing there.
    /// </summary>
    public enum SDKEvent
    {
        VALIDE_USER = 1,
        SENIOR_USER = 2,
        CREATE_ROLE = 3,
        FB_LV5 = 4,
        FB_LV30 = 5,
        FB_LV50 = 6,
    }

    //============================================================

    void Start()
    {
        // The receiver name is registered first so the native side knows which object to call back
        // before the persist-directory and language requests can reply.
        SetUnityReceiver(this.transform.name);
        SdkLocalPerssistDir();
        SetIOSAdjustData();
        SdkSetZHLanguageType();
    }

    void SetIOSAdjustData()
    {
    }


    // 设置安装包路径和文件夹
    void SetLocalPerssistDir(string msg)
    {
        // Reached only as a callback from native code after LsSdkLocalPerssistDir asked the Java
        // activity for the path.
        g_strLocalPerssistPath = msg;
        ILog.Warn("SDK SetObbDir g_strLocalPerssistPath: " + g_strLocalPerssistPath);
    }

    void SetUseDynamicDownLoadRes()
    {
        SdkConector.g_bUseDynamicDownLoadRes = true;
    }

    void SetUseLittleDataPk()
    {
        // Sets a flag in another class; this object only flips it and does not read it.
        MisaVia.LittlePackage.s_bEnableLitt = true; 
        ILog.Warn("Enable Little Data Pk");
    }

    /// <summary>
    /// Expects a message of at least five colon-separated fields: package name, product id, device
    /// type, order number and price. With fewer, indexing Strs throws before anything is recorded.
    /// A value containing ':' shifts every later field.
    /// </summary>
    void PaySuccess(string msg)
    {
        string strPkName = "";
        string strProductId = "";
        string strDeviceType = "";
        string strOrderNo = "";
        string strProductPrice = "";
        string[] Strs = msg.Split(':');
        strPkName = Strs[0];
        strProductId = Strs[1];
        strDeviceType = Strs[2];
        strOrderNo = Strs[3];
        strProductPrice = Strs[4];

        ILog.Warn("SDK PaySuccess pkName: " + strPkName
                                       + " deviceType: " + strDeviceType
                                       + " productId: " + strProductId + "ext: " + strOrderNo);
        // The price string is passed on unchanged. Verification is left to ReceiptVerify, and
        // nothing here waits for its result.
        ReceiptVerify.pushReceiptInfo(strPkName, strProductId, strProductPrice, strOrderNo);
    }

	/// <summary>
	/// Expects "account:token:x:sdkType"; index 2 is not read here. The outcome is decided in
	/// order: parse the ids, then handle a bind with an early return, then check whether the login
	/// server frame is active.
	/// </summary>
	void LoginResultSuccess(string msg)
    {
    	ILog.Warn("LoginResultSuccess");

        // Cleared before parsing, so a short message never leaves the previous account's ids
        // behind. A bind request keeps the current game uid.
        if (!g_IsBindAccount)
        {
            g_strGameUid = string.Empty;
        }
        g_strReqBindGameUid = string.Empty;
        g_strReqBindToken = string.Empty;

        string[] iNfo = msg.Split(':');
        string strAccount = string.Empty;
        // With fewer than four fields no ids, token or SDK type are set. Because of the clearing
        // above, a short message then leaves the game uid empty unless this is a bind.
        if (iNfo.Length >= 4)
        {
            strAccount = iNfo[0];
            if (SdkConector.g_IsBindAccount)
            {
                g_strReqBindGameUid = strAccount;
                g_strReqBindToken = iNfo[1];
            }
            else
            {
                g_strGameUid = strAccount;
                g_strToken = iNfo[1];
                g_strOgrToken = g_strToken;
                g_AccountType = eAccountType.eAccount_3rdPlat;
            }
            // Convert.ToInt32 throws FormatException on non-numeric text, which aborts the handler
            // before g_strMsg is stored and before any scene change.
            g_nSDKType = Convert.ToInt32(iNfo[3]);
        }

        ILog.Warn("SDK strAccount: " + strAccount + " g_userType: " + g_AccountType +
            " g_nSDKType: " + g_nSDKType + "g_channelID: " + g_channelID);
        
        // Stored after parsing, so it is the raw message even when parsing found too few fields.
        g_strMsg = msg;

        if (g_IsBindAccount)
        {
            // The flag is cleared before ReqBindAccount runs, so a later login result is treated
            // as a normal login again.
            g_IsBindAccount = false;
            GameAllEx.Instance.ReqBindAccount();
            return;
        }

        LoginServer loginServer = Mgr.UI.GetFrame(FrameID.FRAME_LOGINSERVER) as LoginServer;
        // A missing frame counts as inactive. The player is then logged out of the game server and
        // sent back to the login scene; with the frame active, the fresh SDK login continues
        // through LoginEX.
        if (loginServer == null || (loginServer != null && !loginServer.Actived))
        {
            //发送登出消息
            C2SMsgReqLogout reqMsg = new C2SMsgReqLogout();
            object[] objs = new object[1] { reqMsg };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQUESTLOGOUT, objs);
            // Resets the loading scene type only when it is still login, so GotoLoginScene does
            // not see a pending login-scene load. Any other value is left as it is.
            if (UISceneLoading.Instance.m_SceneType == SceneType.login)
            {
                UISceneLoading.Instance.m_SceneType = SceneType.none;
            }
            GameAllEx.Instance.GotoLoginScene();
        }
        else
        {
            GameAllEx.Instance.LoginEX();
        }
    }
	
	void setDeviceUUID(string msg)
	{
		ILog.Warn("SDK setDevice: " + msg);
        // Stored as a prefix for getDeviceUUID; it only affects ids computed after this callback
        // arrives.
        g_UUID = msg;
	    LanraTra.SAY("setDeviceUUID " + msg);
	}

    /// <summary>
    /// Joins the SDK device id and Unity's deviceUniqueIdentifier, pads the result to 32 characters
    /// with random lowercase letters, and returns its MD5 via Util.md5. For example, an empty
    /// g_UUID and a 20-character Unity id get 12 random letters appended.
    /// </summary>
    public static string getDeviceUUID()
    {
        string strUUid = SdkConector.g_UUID;
        strUUid += SystemInfo.deviceUniqueIdentifier;
        int nUuidLen = 0;
        if (!string.IsNullOrEmpty(strUUid))
        {
            nUuidLen = strUUid.Length;
        }        
        if (nUuidLen < 32)
        {
            // A new Random is created on every call, so whenever padding is needed the hashed
            // value differs from call to call. Inputs of 32 or more characters always give the
            // same hash.
            System.Random rdm = new System.Random();
            StringBuilder sb = new StringBuilder(32);
            for (int i = nUuidLen; i < 32; i++)
            {
                sb.Append((char)('a' + rdm.Next(26)));
            }
            strUUid += sb.ToString();
        }
        ILog.Debug("getDeviceUUID " + strUUid);
        return Util.md5(strUUid);
    }
	
	/// <summary>
	/// Filled only by this native callback. SetChannelName's Android path posts an empty runnable,
	/// so nothing in this class triggers it.
	/// </summary>
	void setChannel(string msg)
	{
        ILog.Warn("SDK setChannel: " + msg);
        g_strChannel = msg;
	}
	
	void CloseApp()
	{		
        Application.Quit();
	}
	
	/// <summary>
	/// Clears main-city data when such an object exists, tells the game server to log out, marks
	/// the game as not in game, and returns to the login scene. Unlike LogoutSuccess, it does not
	/// check whether the login server frame is active.
	/// </summary>
	void ForcedLogout()
	{
        // FindGameObjectWithTag returns null when no object has the tag, and no main city data is
        // then cleared.
        GameObject mainCityObj = GameObject.FindGameObjectWithTag("MainCityLogic");
        UIMainCity uiMainCity = mainCityObj != null ? mainCityObj.GetComponent<UIMainCity>() : null;
        if (uiMainCity != null)
        {
            uiMainCity.ClearData();
        }
		 //发送登出消息
        C2SMsgReqLogout reqMsg = new C2SMsgReqLogout();
        object[] objs = new object[1] { reqMsg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQUESTLOGOUT, objs);
        
        // The state is set before GotoLoginScene, so code run by the scene change already sees
        // NotInGame.
        UnitySystemConf.SystemData.m_curGameState = GameState.NotInGame;
        GameAllEx.Instance.GotoLoginScene();
	}

    void ShareToSNS()
    {
        GameAllEx.Instance.SendShareMsg(1);
    }

    /// <summary>
    /// Expects entries like "productId+price" separated by '@', for example "a+0.99@b+1.99", which
    /// gives two map entries. The old map is dropped before parsing.
    /// </summary>
    void setPrice(string msg)
    {
        string[] iNfo = msg.Split('@');
        g_priceMap = new Dictionary<string, string>();
        for (int i = 0; i < iNfo.Length; i++)
        {
            string[] item = iNfo[i].Split('+');
            // An entry without '+' throws IndexOutOfRangeException, and a repeated product id
            // throws ArgumentException from Add. Either way the map keeps only the entries added
            // before the failure.
            g_priceMap.Add(item[0], item[1]);
        }
    }

    /// <summary>
    /// Returns the field as last set by setShowGuestStete.
    /// </summary>
    public static bool getShowGuestState()
    {
        return ArcSDKShowGuest;
    }

    void setChineseType(string type)
    {
        g_ChineseType = type;
        ILog.Warn("SDK setChineseType: " + g_ChineseType);
    }
    void setShowGuestStete(string state)
    {
        if (state.Equals("1"))
        {
            ArcSDKShowGuest = false;
        }
        else
        {
            ArcSDKShowGuest = false;
        }
	}

    void LoginResultChangeOk(string uin)
    {
    }

    void LoginResultFail()
    {
    }

    //登出成功
    void LogoutSuccess()
    {
        // The SDK type is reset on every logout callback, whether or not the login frame is
        // active.
        g_nSDKType = -1;
        // An active login server frame means the player is already at login, so no server logout
        // or scene change is needed.
        LoginServer loginServer = Mgr.UI.GetFrame(FrameID.FRAME_LOGINSERVER) as LoginServer;
        if (loginServer == null || (loginServer != null && !loginServer.Actived))
        {
            //发送登出消息
            C2SMsgReqLogout reqMsg = new C2SMsgReqLogout();
            object[] objs = new object[1] { reqMsg };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQUESTLOGOUT, objs);
            if (UISceneLoading.Instance.m_SceneType == SceneType.login)
            {
                UISceneLoading.Instance.m_SceneType = SceneType.none;
            }
            GameAllEx.Instance.GotoLoginScene();
        }
    }
    /// <summary>
    /// Does the same server logout and return to login as LogoutSuccess, but leaves
    /// UISceneLoading's scene type unchanged.
    /// </summary>
    void ChangeSubNOSucceedNotification(string msg)
    {
        LoginServer loginServer = Mgr.UI.GetFrame(FrameID.FRAME_LOGINSERVER) as LoginServer;
        // A missing frame is treated as inactive, as in LoginResultSuccess and LogoutSuccess.
        if (loginServer == null || !loginServer.Actived)
        {
            //发送登出消息
            C2SMsgReqLogout reqMsg = new C2SMsgReqLogout();
            object[] objs = new object[1] { reqMsg };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQUESTLOGOUT, objs);
            GameAllEx.Instance.GotoLoginScene();
        }
    }

    void PauseExit()
    {
    }

    void PayResultUserCancel(String result)
    {
    }

    void PayResultNetworkFail(String result)
    {
    }

    void PayResultServerReturnError(String result)
    {
    }

    void PayResultOrderSerialSubmitted(String result)
    {
    }

    void PayResultOtherError(String result)
    {
    }

    void PayResultSuccess(String result)
    {
    }

    void SessionInvalid(String result)
    {
    }

    void ShowLog(string tmsg)
    {
        // Forwards native log text into the game's warning log only.
        ILog.Warn("-------------------SDKShowLog:" + tmsg);
    }


    // 接收到内存警告的消息
    void MemoryWarning()
    {
        // Unscaled time since startup is used so that a paused or slowed game clock cannot stretch
        // or shrink the 15-second window.
        float time = Time.realtimeSinceStartup;

        //GC.Collect 比 Resources.UnloadUnusedAssets(); 更耗时
        //如果内存警告较频繁，则会多次排队启动GC,单次GC时间其实还好，
        //但是排队启动多次GC则导致较卡顿。
        //15s 内多个GC请求只处理一次GC
        if (time - m_fTimeOfLastMemoryWarning > 15)
        {
            // The timestamp starts at 0, so a warning in the first 15 seconds after startup is
            // ignored. With warnings at 20 s, 30 s and 36 s, cleanup runs at 20 s (20 > 15), is
            // skipped at 30 s (10) and runs again at 36 s (16).
            m_fTimeOfLastMemoryWarning = time;
            Resources.UnloadUnusedAssets();
            GC.Collect();
        }
    }
	



#region SDK接口调用
    #region 获取设备平台
    //返回值:1为IOS、2为Android、7为PC
    public static int GetDevicePlatform()
    {
        // Always 2 here, because CurDevicePlatform returns a fixed value.
        return CurDevicePlatform();
    }
    #endregion

    #region 保存adjust状态
    /// <summary>
    /// Writes all twelve flags into one PlayerPrefs string, so one account's progress does not
    /// overwrite another's. Call it only after g_strGameUid holds the account, or the flags land
    /// under the bare prefix key.
    /// </summary>
    public static void SaveAdjustStatePrefs()
    {
        String strKey = JsonHashIDs.ArcSdkAdjustKey;
        strKey += g_strGameUid;
        // Each + '+' appends a char to the string, giving, for example, "1+0+1+1+0+0+0+0+1+0+0+0".
        String strAdjustData = g_adjustCharacterCreate + '+' +
                                g_adjustFirstFight + '+' +
                                g_adjustLvevl10 + '+' +
                                g_adjustSecondFight + '+' +
                                g_adjustGetFirstHero + '+' +
                                g_adjustTwoHeroFight + '+' +
                                g_adjustLvevl40 + '+' +
                                g_adjustLvevl20 + '+' +
                                g_adjustTutorialFinish + '+' +
                                g_adjustLvevl30 + '+' +
                                g_adjustGrowFund + '+' +
                                g_adjustLvevl50;
        // PlayerPrefs.SetString does not write to disk itself; persistence depends on
        // PlayerPrefs.Save or a normal application quit.
        PlayerPrefs.SetString(strKey, strAdjustData);

    }
    #endregion

    #region 加载adjust状态
    /// <summary>
    /// Reads the flags for the current g_strGameUid. The first ten are set together and the
    /// eleventh and twelfth one by one, so a stored string with only ten fields still loads and
    /// defaults the newer two to "0".
    /// </summary>
    public static void LoadAdjustStatePrefs()
    {
        String strKey = JsonHashIDs.ArcSdkAdjustKey;
        strKey += g_strGameUid;
        String strAdjustData = "";

        if (PlayerPrefs.HasKey(strKey))
        {
            strAdjustData = PlayerPrefs.GetString(strKey);
        }
        // With no stored key the string is empty, and Split returns one empty element. That length
        // of 1 fails every check below, so all twelve flags become "0".
        string[] adjustTokens = strAdjustData.Split('+');
        if (adjustTokens.Length >= 10)
        {
            g_adjustCharacterCreate = adjustTokens[0];
            g_adjustFirstFight      = adjustTokens[1];
            g_adjustLvevl10         = adjustTokens[2];
            g_adjustSecondFight     = adjustTokens[3];
            g_adjustGetFirstHero    = adjustTokens[4];
            g_adjustTwoHeroFight    = adjustTokens[5];
            g_adjustLvevl40         = adjustTokens[6];
            g_adjustLvevl20         = adjustTokens[7];
            g_adjustTutorialFinish  = adjustTokens[8];
            g_adjustLvevl30         = adjustTokens[9];
        }
        else
        {
            g_adjustCharacterCreate = "0";
            g_adjustFirstFight = "0";
            g_adjustLvevl10 = "0";
            g_adjustSecondFight = "0";
            g_adjustGetFirstHero = "0";
            g_adjustTwoHeroFight = "0";
            g_adjustLvevl40 = "0";
            g_adjustLvevl20 = "0";
            g_adjustTutorialFinish = "0";
            g_adjustLvevl30 = "0";
        }
        // With exactly ten fields, indexes 10 and 11 do not exist, so both newer flags fall back
        // to "0".
        if (adjustTokens.Length >= 11)
        {
            g_adjustGrowFund = adjustTokens[10];
        }
        else
        {
            g_adjustGrowFund = "0";
        }
        if (adjustTokens.Length >= 12)
        {
            g_adjustLvevl50 = adjustTokens[11];
        }
        else
        {
            g_adjustLvevl50 = "0";
        }
    }
    #endregion

    #region 设置adjust状态
    /// <summary>
    /// Index 1 to 12 follows the field order in SaveAdjustStatePrefs. Any other index changes
    /// nothing but still rewrites the current flags to PlayerPrefs.
    /// </summary>
    public static void SetAdustState(int index, string state)
    {
        switch (index)
        {
            case 1:
                g_adjustCharacterCreate = state;
                break;
            case 2:
                g_adjustFirstFight = state;
                break;
            case 3:
                g_adjustLvevl10 = state;
                break;
            case 4:
                g_adjustSecondFight = state;
                break;
            case 5:
                g_adjustGetFirstHero = state;
                break;
            case 6:
                g_adjustTwoHeroFight = state;
                break;
            case 7:
                g_adjustLvevl40 = state;
                break;
            case 8:
                g_adjustLvevl20 = state;
                break;
            case 9:
                g_adjustTutorialFinish = state;
                break;
            case 10:
                g_adjustLvevl30 = state;
                break;
            case 11:
                g_adjustGrowFund = state;
                break;
            case 12:
                g_adjustLvevl50 = state;
                break;
        }
        // Saving on every set keeps PlayerPrefs in line with memory, which GetAdustState depends
        // on because it reloads before reading.
        SaveAdjustStatePrefs();
    }
    #endregion

    #region 获取adjust状态
    public static string GetAdustState(int index)
    {
        // Reloading first means the in-memory flags are replaced with the stored ones for the
        // current uid on every read.
        LoadAdjustStatePrefs();
        switch (index)
        {
            case 1:
                {
                    return g_adjustCharacterCreate;
                }
            case 2:
                {
                    return g_adjustFirstFight;
                }
            case 3:
                {
                    return g_adjustLvevl10;
                }
            case 4:
                {
                    return g_adjustSecondFight;
                }
            case 5:
                {
                    return g_adjustGetFirstHero;
                }
            case 6:
                {
                    return g_adjustTwoHeroFight;
                }
            case 7:
                {
                    return g_adjustLvevl40;
                }
            case 8:
                {
                    return g_adjustLvevl20;
                }
            case 9:
                {
                    return g_adjustTutorialFinish;
                }
            case 10:
                {
                    return g_adjustLvevl30;
                }
            case 11:
                {
                    return g_adjustGrowFund;
                }
            case 12:
                {
                    return g_adjustLvevl50;
                }
        }
        // Indexes outside 1 to 12 read as "0", the same as a milestone not yet recorded.
        return "0";
    }
    #endregion


    #region 设置安装包路径和文件夹

    public static void SdkLocalPerssistDir()
    {
        // Only asks the native side; the path arrives later through the SetLocalPerssistDir
        // callback.
        LsSdkLocalPerssistDir();
    }

    #endregion

    #region 设置语言拼音首字母
	public static void SdkSetZHLanguageType()
	{
		LsSdkSetZHLanguageType();
	}
	#endregion
	
	#region 设置工具类初始化
	public static void SdkLocalToolsInit()
	{
		LsSdkLocalToolsInit();
	}

    #endregion

    #region 设置渠道名

    /// <summary>
    /// Skipped on an intranet server, so g_strChannel keeps whatever value it already had.
    /// </summary>
    public static void SetChannelName()
    {
        if (ServerConfig.bIntranet)
            return;

        LsSdkGetChannel();
    }
    #endregion

    #region 设置Unity接收消息的对象名

    public static void SetUnityReceiver(string gbName)
    {
        // The Android code path for this is LsSetUnityReceiver, which returns without doing
        // anything.
        LsSetUnityReceiver(gbName);
    }

    public static void SetUpdateInstallPackage(string url)
    {
        UpdateInstallPackage(url);
    }

    #endregion

    #region 初始化SDK
    public static void SdkInit()
    {
        LsSdkInit();
    }

    public static void SdkInitSec()
    {
        LsSdkInitSec();
    }
    #endregion

    #region 登陆
    public static void SdkLogin()
    {
        // Starts a native login; the result comes back later through the LoginResultSuccess
        // callback.
        LsSdkLogin();
    }

    public static void SdkBindLogin()
    {
        // Calls a different Java method from SdkLogin. LoginResultSuccess handles the reply as a
        // bind only if g_IsBindAccount is already true when the reply arrives.
        LsSdkBindLogin();
    }

    public static void SdkLoginEx()
    {
        LsSdkLoginEx();
    }

    #endregion

    #region 登出
    public static void SdkLogout()
    {
        LsSdkLogout();
    }
    #endregion

    #region 上传玩家等级
    /// <summary>
    /// Skipped on an intranet server, as are channel lookup and Adjust events.
    /// </summary>
    public static void SdkSetLevel(string level)
    {
        if (ServerConfig.bIntranet)
            return;

        LsSdkSetLevel(level);
    }
    #endregion

    #region Adjust打点
    /// <summary>
    /// The token is logged before the checks, so skipped events still appear in the log. Both the
    /// zero-length check and the intranet check return before any native call.
    /// </summary>
    public static void SdkAdjustKeyEvent(string token)
    {
        ILog.Warn("-------------------SdkAdjustKeyEvent:" + token);
        if(token.Length <= 0)
        {
            return;
        }
        if(ServerConfig.bIntranet)
            return;

        // Only exceptions thrown while posting to the activity are caught and logged, so a failed
        // event does not break the caller.
        try
        {
            LsSdkAdjustKeyEvent(token, "UserID", g_strGameUid);
        }
        catch (Exception e)
        {
            ILog.Warn( e.Message);            
        }

    }
    #endregion
    
    #region Helpshift
    /// <summary>
    /// Looks up the display name of the selected server from the server config, falling back to the
    /// numeric id, then opens FAQs with player and account details.
    /// </summary>
    public static void SdkHelpshiftShowFAQs()
    {
            string vipSerStr = "";
            // Needs the login server panel, and relies on GetPanel returning it; the id comes from
            // that panel rather than from g_ServerID.
            int serverId = Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).GetServerID();

            Dictionary<int, GameServerObj> gameServerDic = Mgr.Instance.initServer.serverConfig.GetGameServerDic();
            // For example, server id 12 with no entry in the dictionary sends "12" as the server
            // name.
            if(gameServerDic.ContainsKey(serverId))
                vipSerStr = gameServerDic[serverId].ser_name;
            else
			    vipSerStr = serverId.ToString();
            
            LsSdkHelpshiftShowFAQs(""+UnitySystemConf.SystemData.uID, ""+UnitySystemConf.SystemData.m_ucLevel, ""+UnitySystemConf.SystemData.m_ucVipLv, vipSerStr,
            SdkConector.g_strGameUid, UnitySystemConf.SystemData.m_strName);
    }
    #endregion

    #region GooglePlay支付
    /// <summary>
    /// Logs and then forwards a purchase. All numbers are turned into strings here because LsSdkPay
    /// joins them with '+'.
    /// </summary>
    public static void SdkPay(ulong orderID, String productId, int inPrice, int virtualCurrencyAmount, String productName)
    {
        int serverId = Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).GetServerID();
        ILog.Warn("SDK productId: " + productId + " orderID: " + orderID.ToString()
                  + " inPrice: " + inPrice.ToString()
                  + " virtualCurrencyAmount: " + virtualCurrencyAmount.ToString()
                  + " productName: " + productName
                  + " nServerID: " + serverId.ToString());
        
        // The order of arguments here must match the field order that LsSdkPay joins into payInfo.
        LsSdkPay(productId, UnitySystemConf.SystemData.uID.ToString(), serverId.ToString(), SdkConector.g_strGameUid, orderID.ToString(), inPrice.ToString(), virtualCurrencyAmount.ToString(), productName, SdkConector.g_channelID.ToString());
    }

    
    #endregion

    #region 设置GooglePlay商品ID和价格
    public static void SetSdkProductid(string msg)
    {      
        LsSetSdkProductid(msg);
    }
    #endregion

    #region GooglePlay支付Acceknowledge
    public static void SdkGPPayconsumeAsync(string msg)
    {
        LsSdkGPPayconsumeAsync(msg);
    }
	#endregion
    
    #region Facebook分享
    public static void SdkShareToSNS(string content)
    {
        LsSdkShare(content);
    }
    #endregion

    #region 设置事件
    /// <summary>
    /// SENIOR_USER also fires the level-50 event, so both native events are sent for one call.
    /// </summary>
    public static void SdkSetEvent(SDKEvent inEvent)
    {
        switch (inEvent)
        {
            case SDKEvent.VALIDE_USER:
                {
                    LsSdkValideUser();
                }
                break;
            case SDKEvent.SENIOR_USER:
                {
                    LsSdkSeniorUser();
                    LsSdkFBLV50();
                }
                break;
            case SDKEvent.CREATE_ROLE:
                {
                    LsSdkCreateRole();
                }
                break;
            case SDKEvent.FB_LV5:
                {
                    LsSdkFBLV5();
                }
                break;
            case SDKEvent.FB_LV30:
                {
                    LsSdkFBLV30();
                }
                break;
            case SDKEvent.FB_LV50:
                {
                    LsSdkFBLV50();
                }
                break;
            default:
                break;
        }
    }
	#endregion

    #region 工具栏
    public static void SdkShowToolBar(int point)
    {
        LsSdkShowToolBar(point);
    }

    public static void SdkHideToolBar()
    {
        LsSdkHideToolBar();
    }
    #endregion
    
    #region 恢复
    public static void SdkPause()
    {
        LsSdkPause();
    }
    #endregion

    #region 是否已登录
    public static bool IsLogined()
    {
        // On this build the answer comes from LsisLogined, which is fixed at true.
        return LsisLogined();
    }
	#endregion
	
	#region 获取当前登录状态
	public static int getCurrentLoginState()
	{
        return LsgetCurrentLoginState();
	}
	#endregion

    #region 获取当前登录的UIN
    public static string loginUin()
    {
        return LsloginUin();
    }
    #endregion

    #region 获取当前SessionID
    public static string sessionId()
    {
        return LssessionId();
    }
    #endregion
    #region 获取当前昵称
    public static string nickName()
    {
        return LsnickName();
    }
    #endregion
    #region SDK UniPay
    /// <summary>
    /// Has an empty body. SdkUniPay takes the same arguments and forwards them.
    /// </summary>
    public static void SdkPay(string cooOrderSerial, string productId, string productName, float productPrice, int productCount, string payDescription)
    {
    }
    public static int SdkUniPay(string cooOrderSerial, string productId, string productName, float productPrice, int productCount, string payDescription)
    {
        return LSSdkUniPay(cooOrderSerial, productId, productName, productPrice, productCount, payDescription);
    }
    #endregion

    #region SDK UniPayAsyc
    public static int SdkUniPayAsyn(string cooOrderSerial, string productId, string productName, float productPrice, int productCount, string payDescription, uint uiUserID)
    {
        return LsSdkUniPayAsyn(cooOrderSerial, productId, productName, productPrice, productCount, payDescription, uiUserID);
    }
    #endregion

    #region SDK 游戏币支付
    public static int SdkUniPayForCoin(string cooOrderSerial, int needPayCoins, string payDescription)
    {
        return LsSdkUniPayForCoin(cooOrderSerial, needPayCoins, payDescription);
    }
    #endregion

    #region SDK 支付宝支付
    public static int SdkUniPlayForGat(string cooOrderSerial, string productId, uint uiUserID, uint uiUserLevel)
    {
        // Fills in the game uid from g_strGameUid rather than taking it as a parameter.
        return LsSdkUniPayForGat(cooOrderSerial, productId, g_strGameUid, uiUserID, uiUserLevel);
    }
    #endregion

    #region 获取IPV6
    public static string GetIPv6(string szIp, string szPort)
    {
        return LsGetIPv6(szIp, szPort);
    }
    #endregion

    #region 退出SDK
    public static void ExitSDK()
    {
        LsSdkExitSDK();
    }
    #endregion

    #region 发送玩家信息
    /// <summary>
    /// Keeps zone and role ids as strings in g_ServerID and g_RoleID before forwarding, so they
    /// stay set even though LSSdkSendUserInfo returns early without an activity.
    /// </summary>
    public static void SendUserInfo(uint roleID, string roleName, int roleLv, int zoneID, string zoneName)
    {
        g_ServerID = "" + zoneID;
        g_RoleID = "" + roleID;
        LSSdkSendUserInfo(roleID, roleName, roleLv, zoneID, zoneName);
    }
    #endregion

    #region 发送充值信息
    public static void SendRevenue(ulong orderId, int inPrice)
    {
        // Converts a price in hundredths to units, for example 499 to 4.99. The Adjust message
        // becomes "4.99+orderId", formatted by the current culture's float-to-string rules.
        float dollorPrice = inPrice / 100.0f;
        String output = "" + dollorPrice + "+" + orderId;
        ILog.Warn("SDK SendRevenue: " + output);

        LSSdkSendRevenue(output);
    }
    #endregion

    #region 发送角色创建信息
    public static void SendCreateRoleInfo(uint roleID, string roleName, int roleLv, int zoneID, string zoneName)
    {
        LSSdkSendCreateRoleInfo(roleID, roleName, roleLv, zoneID, zoneName);
    }
    #endregion

    #region 发送等级改变信息
    public static void SendRoleLevelChangeInfo(uint roleID, string roleName, int roleLv, int zoneID, string zoneName)
    {
        LSSdkSendRoleLevelChangeInfo(roleID, roleName, roleLv, zoneID, zoneName);
    }
    #endregion

    #region 发送服务器编号
    public static void SendServerID(int zoneID)
    {
        // The zone id is sent as text.
        string strZoneID = "" + zoneID;
        LSSdkSendServerID(strZoneID);
    }

    public static string GetSelvitiaUid()
    {
        return LsGetSelvitiaUid();
    }

    public static string GetgameToken()
    {
        return LsGetgameToken();
    }

    public static string GetgameUserEmail()
    {
        return LsGetgameUserEmail();
    }
    #endregion
#endregion

#region Android

    #region Android_登陆
    /// <summary>
    /// Each Android method below follows the same pattern: return silently when there is no
    /// activity, otherwise post a call to the named Java method onto the Android UI thread through
    /// runOnUiThread.
    /// </summary>
    private static void LsSdkLogin()
    {
        if (null == ComFunc.InstanceActivity)
        {
            return;
        }
        // The call runs later on the UI thread, so this method returns before the Java login
        // starts.
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("FacebookLogin");
        }));
    }

    private static void LsSdkBindLogin()
    {
        if (null == ComFunc.InstanceActivity)
        {
            return;
        }
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("BindFacebookLogin");
        }));
    }

    private static void LsSdkLoginEx()
    {
        if (null == ComFunc.InstanceActivity)
        {
            return;
        }
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("QuickLogin");
        }));
    }

    #endregion

    #region Android_Adjust打点
    private static void LsSdkAdjustKeyEvent(string inToken, string key, string value)
    {
        if (null == ComFunc.InstanceActivity)
        {
            return;
        }
        // Builds "token+UserID+uid". A value containing '+' would shift the fields that the Java
        // side splits.
        string strOutput = inToken + '+' + key + '+' + value;
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("AdjustKeyEvent", strOutput);
        }));
    }
    #endregion

    #region Android_上传玩家等级
    private static void LsSdkSetLevel(string level)
    {
        if (null == ComFunc.InstanceActivity)
        {
            return;
        }
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("SetLevel", level);
        }));
    }
    #endregion

    #region Android_获取IPV6
    private static string LsGetIPv6(string szIp, string szPort)
    {
        // Always returns an empty string here, without a native call.
        return "";
    }
    #endregion

    #region Android_Helpshift
    private static void LsSdkHelpshiftShowFAQs(string uID, string ucLevel, string ucVipLv, string serverName, string strArcUid, string strName)
    { 
        if (null == ComFunc.InstanceActivity)
        {
            return;
        }
        // Builds six '+'-separated fields in order: uid, level, VIP level, serverName, game uid
        // and name. Apart from serverName, the values are read from SystemData and g_strGameUid at
        // this point.
        string strOutput = "" + UnitySystemConf.SystemData.uID + '+'
                         + UnitySystemConf.SystemData.m_ucLevel + '+'
                         + UnitySystemConf.SystemData.m_ucVipLv;
        strOutput += ('+' + serverName + '+' + SdkConector.g_strGameUid + '+' + UnitySystemConf.SystemData.m_strName);

        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
            {
                ComFunc.InstanceActivity.Call("arcHelpshiftShowFAQs", strOutput);
            }));
    }
    #endregion

    #region Android_GooglePlay支付
    private static void LsSdkPay(string productId, string uID, string nServerID, string gameUid, 
        string orderID, string inPrice, string virtualCurrencyAmount, string productName, string channelID)
    {
        if (null == ComFunc.InstanceActivity)
        {
            return;
        }

        // Nine fields in order: product, uid, server, game uid, order, price, currency amount,
        // product name and channel. A '+' inside productName would break the field positions.
        string payInfo = productId + '+' + uID + '+' + nServerID + '+' + gameUid;
        payInfo += ('+' + orderID + '+' + inPrice + '+' + virtualCurrencyAmount + '+' + productName + '+' + channelID);

        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("payment", payInfo);
        }));
    }
    #endregion

    #region Android_设置GooglePlay商品ID和价格
    private static void LsSetSdkProductid(string msg)
    {
        if (null == ComFunc.InstanceActivity)
        {
            return;
        }
        ILog.Warn("LsSetSdkProductid:" + msg);
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            // The inventory text is passed through unchanged; its format is set by the caller of
            // SetSdkProductid.
            ComFunc.InstanceActivity.Call("GotInventoryListener", msg);
        }));
    }
    #endregion

    #region Android_GooglePlay支付Acceknowledge
    private static void LsSdkGPPayconsumeAsync(string content)
    {
        if (null == ComFunc.InstanceActivity)
        {
            return;
        }
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("GPPayconsumeAsync", content);
        }));
    }
	#endregion
    
    #region Android_Facebook分享
    private static void LsSdkShare(string content)
    {
        if (null == ComFunc.InstanceActivity)
        {
            return;
        }
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("FacebookShare", content);
        }));
    }
    #endregion

    #region Android_获取渠道名
    private static void LsSdkGetChannel()
    {
        if (null == ComFunc.InstanceActivity)
        {
            return;
        }
        // The posted runnable has an empty body, so no Java method is called and the setChannel
        // callback is not triggered from here.
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
        }));
    }
    #endregion

    #region Android_设置安装包路径和文件夹
    private static void LsSdkLocalPerssistDir()
    {
        if (null == ComFunc.InstanceActivity)
        {
            return;
        }
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            // Replies arrive through the SetLocalPerssistDir handler above, which stores the path.
            ComFunc.InstanceActivity.Call("SetLocalPerssistDir");
        }));
    }
    #endregion
	
	#region Android_设置语言拼音首字母
	
	private static void LsSdkSetZHLanguageType()
	{
		if (null == ComFunc.InstanceActivity)
        {
            return;
        }
		ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("setZHLanguageType");
        }));
	}
	#endregion
	
	#region Android_工具类初始化
	
	private static void LsSdkLocalToolsInit()
	{
		if (null == ComFunc.InstanceActivity)
        {
            return;
        }
		ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("ToolsInit");
        }));
	}
	#endregion

    #region Android_设置事件

    /// <summary>
    /// The event methods below each post one fixed Java event name with no arguments.
    /// </summary>
    private static void LsSdkValideUser()
    {
        if (null == ComFunc.InstanceActivity)
        {
            return;
        }
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("sdkValideUserEvent");
        }));
    }

    private static void LsSdkSeniorUser()
    {
        if (null == ComFunc.InstanceActivity)
        {
            return;
        }
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("sdkSeniorUserEvent");
        }));
    }

    private static void LsSdkCreateRole()
    {
        if (null == ComFunc.InstanceActivity)
        {
            return;
        }
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("sdkCreateRoleEvent");
        }));
    }

    private static void LsSdkFBLV5()
    {
        if (null == ComFunc.InstanceActivity)
        {
            return;
        }
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("sdkFBLV5Event");
        }));
    }

    private static void LsSdkFBLV30()
    {
        if (null == ComFunc.InstanceActivity)
        {
            return;
        }
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("sdkFBLV30Event");
        }));
    }

    private static void LsSdkFBLV50()
    {
        if (null == ComFunc.InstanceActivity)
        {
            return;
        }
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("sdkFBLV50Event");
        }));
    }

    #endregion

    #region Android_登出
    private static void LsSdkLogout()
    {
        if (null == ComFunc.InstanceActivity)
        {
            return;
        }
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            // The logout result is expected back through LogoutSuccess, which resets g_nSDKType
            // and may return to login.
            ComFunc.InstanceActivity.Call("QuickLogout");
        }));
    }
    #endregion
    

    #region Android_发送玩家信息
    private static void LSSdkSendUserInfo(uint roleID, string roleName, int roleLv, int zoneID, string zoneName)
    {
        if (null == ComFunc.InstanceActivity)
        {
            return;
        }

        // g_AccountType is written out by its enum name, so the Java side receives text such as
        // "eAccount_3rdPlat" rather than a number.
        string strInfo = g_strGameUid + '+' + g_AccountType + '+' + roleID + '+' +
                         roleLv + '+' + zoneID + '+' + zoneName + '+' + roleName;
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("sendUserInfo", strInfo);
        }));
    }
    #endregion

    #region Android_发送充值信息
    private static void LSSdkSendRevenue(string strText)
    {
        if (null == ComFunc.InstanceActivity)
        {
            return;
        }

        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            // The same Java method receives the revenue string built by SendRevenue.
            ComFunc.InstanceActivity.Call("AdjustRevenue", strText);
        }));
    }
    #endregion

#endregion

#region IOS
    /// <summary>
    /// The methods below return fixed values or nothing, without any native call.
    /// </summary>
    private static int CurDevicePlatform()
    {
        // 2 matches Android in the code list noted above GetDevicePlatform.
        return 2;
    }
    private static void LsSetUnityReceiver(string gbName)
    {
        return;
    }

    private static void UpdateInstallPackage(string url)
    {
        return;
    }

    private static void LsSdkInit()
    {
        return;
    }

    private static void LsSdkInitSec()
    {
        return;
    }

    private static void LsSdkShowToolBar(int point)
    {
        return;
    }

    private static void LsSdkHideToolBar()
    {
        return;
    }

    private static void LsSdkPause()
    {
        return;
    }

    private static bool LsisLogined()
    {
        // Fixed at true, so IsLogined reports a login even before any SDK login.
        return true;
    }

    private static int LsgetCurrentLoginState()
    {
        return 0;
    }

    private static string LsloginUin()
    {
        return "";
    }

    private static string LssessionId()
    {
        return "";
    }

    private static string LsnickName()
    {
        return "";
    }

    private static int LSSdkUniPay(string cooOrderSerial, string productId, string productName, float productPrice, int productCount, string payDescription)
    {
        return 0;
    }

    private static int LsSdkUniPayAsyn(string cooOrderSerial, string productId, string productName, float productPrice, int productCount, string payDescription, uint uiUserID)
    {
        return 0;
    }

    private static int LsSdkUniPayForCoin(string cooOrderSerial, int needPayCoins, string payDescription)
    {
        return 0;
    }

    private static int LsSdkUniPayForGat(string cooOrderSerial, string productId, string userId, uint roleId, uint roleLevel)
    {
        // Returns 0 for every call; SdkUniPlayForGat passes that straight back to its caller.
        return 0;
    }

    private static void LsSdkExitSDK()
    {
        return;
    }

    private static void LSSdkSendCreateRoleInfo(uint roleID, string roleName, int roleLv, int zoneID, string zoneName)
    {
        return;
    }

    private static void LSSdkSendRoleLevelChangeInfo(uint roleID, string roleName, int roleLv, int zoneID, string zoneName)
    {
        return;
    }

    private static void LSSdkSendServerID(string serverID)
    {
        return;
    }

    private static string LsGetSelvitiaUid()
    {
        return "";
    }

    private static string LsGetgameToken()
    {
        return "";
    }

    private static string LsGetgameUserEmail()
    {
        return "";
    }
#endregion
}
