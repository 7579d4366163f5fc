/*
 * Handles the account side of the client: chest-item, turn-card, bind-account and iOS order
 * packets, the exit prompt, account verification, local caching of account data, and the batch of
 * requests sent after login. LoginEX and ReqBindAccount both start VerifyAccountInfo. It builds a
 * URL from a ParameterConfig template and takes a verified token either from a PlayerPrefs cache
 * or from an HTTP request. It then either calls StartLogin or asks PlayerHead to send the bind
 * request. When the server confirms a bind, ReceiveMsgBindAccount promotes the pending SdkConector
 * bind values to the active account and saves them through saveLocalAccount and saveLocalToken.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnitySystemConf;
using System;

public partial class GameAllEx : GameBaseAll
{
    // 宝箱物品通知(服务器主动推送)
    private void RecvNotifyChestItem(Packet stPacket)
    {
        // The package is unpacked every time, but it is only applied while the Anduya box panel is
        // active; otherwise the items are dropped without any effect here.
        CCSMsgNotifyChestItem stPackage = (CCSMsgNotifyChestItem)PackUtil.Unpack(typeof(CCSMsgNotifyChestItem), stPacket);
        bool hasHero = false;
        if (Mgr.UI.GetPanel<CAnduyaBox>(FrameID.FRAME_ANDUYABOX).actived)
        {
            Dictionary<int, int> rewards = new Dictionary<int, int>();
            // Counts are summed per item ID. For example, entries (5,2) and (5,3) give rewards
            // {5:5}. Hero items are counted in rewards too, so the panel shows them alongside the
            // other items.
            for (int i = 0; i < stPackage.m_vecItem.Count; i++)
            {
                if (!rewards.ContainsKey((int)stPackage.m_vecItem[i].uiItemID))
                {
                    rewards.Add((int)stPackage.m_vecItem[i].uiItemID, (int)stPackage.m_vecItem[i].uiItemNum);
                }
                else
                {
                    rewards[(int)stPackage.m_vecItem[i].uiItemID] = rewards[(int)stPackage.m_vecItem[i].uiItemID] + (int)stPackage.m_vecItem[i].uiItemNum;
                }
                CData_Item_Element currentItem = CData_Item.GetInstance().GetValue_ByItemID((int)stPackage.m_vecItem[i].uiItemID);
                // Type 7 items are heroes. They go through SendUseHero at level 0 and are never
                // added to the bag.
                if (currentItem.m_Type == 7)//新增英雄
                {
                    int nHeroLevel = 0;
                    int nHeroID = (int)stPackage.m_vecItem[i].uiItemID;
                    SendUseHero(nHeroID, nHeroLevel);
                    hasHero = true;
                    //弹 出狩猎者获得提示
                    int nIndex = nHeroID - 1000;
                    if (SystemData.m_heroInfos.ContainsKey(nIndex))
                    {
                        CData_Hero_Element currentHero = CData_Hero.GetInstance().GetValue_ByID(nIndex);
                        if (!currentHero.GetError())
                        {
                            HeroGetInfo heroGetInfo = new HeroGetInfo();
                            heroGetInfo.m_nHeroID = nIndex;
                            heroGetInfo.m_bIsNewHero = false;
                            Mgr.UI.Active(FrameID.FRAME_GETHERO, heroGetInfo, true, eUIPrioType.Prio_Default);
                            Mgr.UI.GetPanel<CGetHero>(FrameID.FRAME_GETHERO).BlackScreen(true);
                        }
                    }
                }
                else
                {
                    BagMgr.GetInstance().AddItem(stPackage.m_vecItem[i], true);
                }
            }
            Mgr.UI.GetPanel<CAnduyaBox>(FrameID.FRAME_ANDUYABOX).AddAnduyareward(rewards, hasHero);
        }
    }

    //刷新转牌
    private void NotifyTurnCard(Packet stPacket)
    {
        // The unpacked message is not used; the packet's arrival alone resets the turn-card
        // cooldown start to the current server time.
        PackUtil.Unpack(typeof(S2CMsgNotifyTurnCard), stPacket);
        SystemData.m_uiTurnCardCDServerTime = CTools.Instance().GetSeverTime();
    }

    // 绑定账号
    public void ReceiveMsgBindAccount(Packet stPacket)
    {
        CSMsgResponseBindAccount rsp = PackUtil.Unpack(typeof(CSMsgResponseBindAccount), stPacket) as CSMsgResponseBindAccount;

        // A result of 0 means success: the pending bind uid and token become the active
        // 3rd-platform account and are persisted. Any other result is shown directly as a
        // message-tip ID.
        if (rsp.m_usResult == 0)
        {
            SdkConector.g_AccountType = eAccountType.eAccount_3rdPlat;
            SdkConector.g_strGameUid = SdkConector.g_strReqBindGameUid;
            SdkConector.g_strToken = SdkConector.g_strReqBindToken;
            saveLocalAccount(SdkConector.g_strGameUid, eAccountType.eAccount_3rdPlat);
            saveLocalToken(SdkConector.g_strToken, eAccountType.eAccount_3rdPlat);
            PlayerHead head = Mgr.UI.GetFrame(FrameID.FRFRAME_PlAYERHEAD) as PlayerHead;
            if (head != null)
            {
                head.freshBindBtnState();
            }
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 1005, null);
            sdkSetUserInfo();
        }
        else
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, rsp.m_usResult, null);
        }
        // The binding flag is cleared on both success and failure.
        SdkConector.g_IsBindAccount = false;
    }

    //IOS 校验订单协议.
    private void ReceiveMsgVerifyReceiptResult(Packet stPacket)
    {
        // The whole reply is one byte, which is passed straight on to ReceiptVerify.
        byte bResult = stPacket.GetByte();
        ReceiptVerify.OnNetMsgAckVerifyReceipt(bResult);
    }

    //iOS 通知订单已提交成功/失败
    private void ReceiveMsgNtfOrderCompleted(Packet stPacket)
    {
        ILog.Warn("dbg ReceiveMsgNtfOrderCompleted0");
        ReceiptVerify.OnNetMsgNtfOrderCompleted(stPacket);
    }

    //弹出退出游戏框
    private void ExitGame()
    {
        CSystemTip.Instance.ResetView();
        string strMsg = DataHelper.LanguageFormat("ExitSupport", "");
        // Only confirming the dialog calls OnExitGame, which quits the application.
        SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, strMsg, new OnLogicDelegate(OnExitGame), null);
        data.strCmd = DataHelper.LanguageFormat("Downloadinfo6", "");
        Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data, true, eUIPrioType.Prio_Default);
    }

    //退出游戏
    private void OnExitGame(object obj)
    {
        Application.Quit();
    }

    public static bool isStartFight = false;
    static private LuaGameMain s_Lua = null;
    //开始请求验证账户
    public void LoginEX()
    {
        StartCoroutine(VerifyAccountInfo(1));
    }
    //开始请求绑定账户
    public void ReqBindAccount()
    {
        StartCoroutine(VerifyAccountInfo(2));
    }

    /// <summary>
    /// nVerifyType 1 is a login and 2 is a bind. A bind always verifies against the 3rd-platform
    /// config, using the pending bind token or uid instead of the active ones.
    /// </summary>
    IEnumerator VerifyAccountInfo(int nVerifyType)
    {

        LanraTra.SAY("VerifyAccountInfo0");

        string strAccountKey = string.Empty;
        eAccountType eAccType = SdkConector.g_AccountType;
        if (2 == nVerifyType)
        {
            eAccType = eAccountType.eAccount_3rdPlat;//绑定走 从第三方验证  token/gameuid 验证
        }
        string strTockenKey = string.Empty;
        switch (eAccType)
        {
            case eAccountType.eAccount_3rdPlat:
                {
                    CData_ParameterConfig_Element currElement = CData_ParameterConfig.GetInstance().GetValue_ByIndex("FBLoginServerAdd");

                    // If the config entry is missing, the coroutine ends after a warning, with no
                    // UI shown and no callback made.
                    if (currElement.GetError())
                    {
                        ILog.Warn("FBLoginServerAdd does not exist!");
                        yield break;
                    }
                    else
                    {
                        if (2 == nVerifyType)
                        {
                            strAccountKey = string.Format(currElement.m_Value, SdkConector.g_strReqBindToken, SdkConector.g_channelID);
                            // The cache key joins the token, the channel ID and the enum name. For
                            // example, token abc on channel 7 gives abc7_eAccount_3rdPlat.
                            strTockenKey = SdkConector.g_strReqBindToken + SdkConector.g_channelID + "_" + eAccType;
                        }
                        else
                        {

                            strAccountKey = string.Format(currElement.m_Value, SdkConector.g_strOgrToken, SdkConector.g_channelID);
                            strTockenKey = SdkConector.g_strOgrToken + SdkConector.g_channelID + "_" + eAccType;
                        }

                    }
                }
                break;
            case eAccountType.eAccount_Test:
            case eAccountType.eAccount_Guest:
                {
                    CData_ParameterConfig_Element currElement = CData_ParameterConfig.GetInstance().GetValue_ByIndex("GuestLoginServerAdd");
                    if (currElement.GetError())
                    {
                        ILog.Warn("GuestLoginServerAdd does not exist!");
                        yield break;
                    }
                    else
                    {
                        if (2 == nVerifyType)
                        {
                            strAccountKey = string.Format(currElement.m_Value, SdkConector.g_strReqBindGameUid, SdkConector.g_channelID);
                            strTockenKey = SdkConector.g_strReqBindGameUid + SdkConector.g_channelID + "_" + eAccType;
                        }
                        else
                        {
                            strAccountKey = string.Format(currElement.m_Value, SdkConector.g_strGameUid, SdkConector.g_channelID);
                            strTockenKey = SdkConector.g_strGameUid + SdkConector.g_channelID + "_" + eAccType;
                        }

                        ILog.Debug("verify " + strAccountKey);
                    }
                }
                break;
            default:
                break;
        }

        // Account types with no case here leave the URL empty, so verification is skipped. A bind
        // then needs a pending bind uid and sends the request directly; a login calls StartLogin
        // directly.
        if (string.IsNullOrEmpty(strAccountKey))
        {
            //规定 正常情况下 第三方平台登陆时  必须保证有gameuid
            if (2 == nVerifyType)
            {
                if (string.IsNullOrEmpty(SdkConector.g_strReqBindGameUid))
                {
                    yield break;
                }

                PlayerHead head = Mgr.UI.GetFrame(FrameID.FRFRAME_PlAYERHEAD) as PlayerHead;
                if (head != null)
                {
                    head.SendRequestBindAccount(SdkConector.g_strReqBindGameUid);
                }
            }
            else
            {
                GameAllEx.Instance.StartLogin();
            }
            yield break;
        }
        ILog.Debug("dbg verify request");

        Mgr.UI.Active(FrameID.UI_OprateWait, null, true, eUIPrioType.Prio_Default);
        CTools.LoginModel loginModel = null;

        string strLoginModel = String.Empty;

        // A non-empty cached result under strTockenKey is treated as a successful reply with code
        // 0, and no HTTP request is made.
        if (PlayerPrefs.HasKey(strTockenKey))
        {
            strLoginModel = PlayerPrefs.GetString(strTockenKey);
        }

        if (!String.IsNullOrEmpty(strLoginModel))
        {
            ILog.Warn("use catch result to verify");
            loginModel = new CTools.LoginModel();
            loginModel.code = 0;
            loginModel.msg = strLoginModel;
        }
        else
        {
            // Only spaces are trimmed from the URL; other whitespace stays.
            strAccountKey = strAccountKey.TrimStart(' ');
            strAccountKey = strAccountKey.TrimEnd(' ');

            SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken141);
            WWW sdk = new WWW(strAccountKey);
            // The coroutine waits here until the WWW request finishes.
            yield return sdk;
            if (string.IsNullOrEmpty(sdk.error))
            {
                loginModel = CTools.Instance().GetLoginInfo(sdk.text);
                SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken142);
            }
            else
            {
                if (sdk.error != null)
                {
                    ILog.Warn("dbg http verify error:" + sdk.error);
                }
                SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken100);
            }
            sdk.Dispose();
        }

        // The wait UI is hidden, and LoginServer is notified, on every path that reaches this
        // point, whether the outcome is success or failure.
        Mgr.UI.DeActive(FrameID.UI_OprateWait);

        LoginServer login = Mgr.UI.GetFrame(FrameID.FRAME_LOGINSERVER) as LoginServer;
        if (login != null)
        {
            login.OnFinishVerify();
        }

        // A success with an empty msg ends here without login or bind.
        if (loginModel != null && loginModel.code == 0)
        {
            LanraTra.SAY("VerifyAccountInfo succ");

            if (!string.IsNullOrEmpty(loginModel.msg))
            {
                if (!String.IsNullOrEmpty(strTockenKey))
                {
                    // The token is cached under strTockenKey, so later verifications with the same
                    // token, channel and account type skip HTTP.
                    PlayerPrefs.SetString(strTockenKey, loginModel.msg);
                }
                if (2 == nVerifyType)
                {
                    SdkConector.g_strReqBindToken = loginModel.msg;
                    PlayerHead head = Mgr.UI.GetFrame(FrameID.FRFRAME_PlAYERHEAD) as PlayerHead;
                    if (head != null)
                    {
                        head.SendRequestBindAccount(SdkConector.g_strReqBindGameUid);
                    }
                }
                else
                {
                    SdkConector.g_strToken = loginModel.msg;
                    GameAllEx.Instance.StartLogin();
                }
            }

        }
        else
        {
            // 999 is logged when no login model exists, as after an HTTP error. Only a model with
            // a non-zero code shows tip 13022.
            Int32 verify_err_code = 999;
            if (loginModel != null)
            {
                verify_err_code = loginModel.code;
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 13022, new object[] { verify_err_code });
            }

            LanraTra.SAY("VerifyAccountInfo error " + verify_err_code);
            ILog.Warn("dbg http verify failed!");
        }
    }

    public bool m_bCanSendGetRechargeData = true;
    public int m_nCurAddPowerType = -1;

    #region 获取本地缓存账号
    /// <summary>
    /// The key is JsonHashIDs.AccoundID followed by the enum name; the token key inserts _token
    /// between the two.
    /// </summary>
    string localAccountKey(eAccountType eAccType)
    {
        return JsonHashIDs.AccoundID + eAccType;
    }
    string localAccountTokenKey(eAccountType eAccType)
    {
        return JsonHashIDs.AccoundID + "_token" + eAccType;
    }
    /// <summary>
    /// PlayerPrefs is checked first. Only guest accounts fall back to a file, first HyperHunter/key
    /// and then key.txt under the persistent path, and only the file's first line is read. The
    /// HyperHunter folder is created even when only reading.
    /// </summary>
    public string getLocalCatchAccount(eAccountType eAccType)
    {
        string key = localAccountKey(eAccType);
        if (PlayerPrefs.HasKey(key))
        {
            string strAccount = PlayerPrefs.GetString(key);
            if (!String.IsNullOrEmpty(strAccount) && strAccount.Length > 0)
            {
                return strAccount;
            }
        }

        if (eAccType == eAccountType.eAccount_Guest)
        {
            if (string.IsNullOrEmpty(SdkConector.g_strLocalPerssistPath))
            {
                ILog.Warn("dbg SdkConector.g_strLocalPerssistPath is null");
            }
            else
            {
                try
                {
                    string folderPath = SdkConector.g_strLocalPerssistPath + "/HyperHunter/";
                    if (!Directory.Exists(folderPath))
                    {
                        ILog.Debug("dbg read create catch dir " + folderPath);
                        Directory.CreateDirectory(folderPath);
                    }
                    string strLocalPath = folderPath + key;
                    if (!File.Exists(strLocalPath))
                    {
                        strLocalPath = SdkConector.g_strLocalPerssistPath + "/" + key + ".txt";
                    }

                    if (!File.Exists(strLocalPath))
                    {
                        ILog.Warn("dbg catch path not exist " + strLocalPath);
                    }
                    else
                    {
                        ILog.Warn("dbg local catch file exist " + strLocalPath);

                        FileStream fs = new FileStream(strLocalPath, FileMode.Open, FileAccess.Read, FileShare.None);
                        if (fs == null)
                        {
                            ILog.Warn("dbg catch file open failed");
                        }
                        else
                        {
                            StreamReader read = new StreamReader(fs);
                            if (read != null)
                            {
                                String line = read.ReadLine();
                                read.Close();
                                read.Dispose();
                                read = null;
                                if (!string.IsNullOrEmpty(line))
                                {
                                    ILog.Warn("dbg read catch acc " + line);
                                    return line;
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any IO exception is logged, and the method falls through to return an empty
                    // string.
                    ILog.Warn(e.Message);
                }
            }

        }
        return string.Empty;
    }
    /// <summary>
    /// Unlike the account lookup, the token is read only from PlayerPrefs. A stored empty string is
    /// returned as it is.
    /// </summary>
    public string getLocalCatchToken(eAccountType eAccType)
    {
        string key = localAccountTokenKey(eAccType);
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        return string.Empty;
    }
    /// <summary>
    /// Every account type is written to PlayerPrefs. Guest accounts are also written to
    /// HyperHunter/key, replacing any earlier contents, which is the first file path
    /// getLocalCatchAccount reads back.
    /// </summary>
    public void saveLocalAccount(string strAccount, eAccountType eAccType)
    {
        string key = localAccountKey(eAccType);
        PlayerPrefs.SetString(key, strAccount);

        if (eAccType != eAccountType.eAccount_Guest)
        {
            return;
        }

        ILog.Debug("dbg try save local guest account to " + SdkConector.g_strLocalPerssistPath);

        if (string.IsNullOrEmpty(SdkConector.g_strLocalPerssistPath))
        {
            return;
        }
        try
        {
            string folderPath = SdkConector.g_strLocalPerssistPath + "/HyperHunter/";
            if (!Directory.Exists(folderPath))
            {
                ILog.Debug("dbg create catch dir " + folderPath);
                Directory.CreateDirectory(folderPath);
            }

            string strLocalPath = folderPath + key;

            StreamWriter write = new StreamWriter(strLocalPath);
            if (null == write)
            {
                return;
            }
            write.WriteLine(strAccount);
            write.Flush();
            write.Close();
            write.Dispose();
        }
        catch (Exception e)
        {
            ILog.Debug("dbg try save local guest Exception " + e.Message);
            ILog.Warn(e.Message);
        }



    }
    public void saveLocalToken(string strToken, eAccountType eAccType)
    {
        string key = localAccountTokenKey(eAccType);
        PlayerPrefs.SetString(key, strToken);

    }
    /// <summary>
    /// Only the PlayerPrefs entry is removed. A guest file written by saveLocalAccount stays, so
    /// getLocalCatchAccount can still return that value.
    /// </summary>
    public void clearLocalCatchAccount(eAccountType eAccType)
    {
        string key = localAccountKey(eAccType);
        if (PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.DeleteKey(key);
        }
    }
    #endregion

    #region 登陆完成后请求
    /// <summary>
    /// Each request is sent in turn without waiting for any reply.
    /// </summary>
    void requstAccountInfo()
    {
        Mgr.RPC.Remote.activity();

        SendGetPvpInfoMsg();

        SendGetGroupBattleInfoMsg();

        Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).ReqForUnionMoney();

        SendBarInfoMsg();
        SendRequestHunterInfo();
        SendUnionInfoMsg();
        SendGetEquipMoney();
        SendGetWorldRand();
        SendOpenFunctionInfo();
        Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).SendGetNomanlandInfoMsg();

        SendGetRankMatchNum();
        SendGetShareFlag();

        CPVPEnter.Instance().SendGetPVPMsg(1, 0);

        Mgr.RPC.Remote.reqHeroList();
    }
    #endregion

    public Dictionary<int, int> m_ItemIDAndItemNumInfos = new Dictionary<int, int>();
    public Dictionary<int, int> m_ItemIDAndItemNumInfos_New = new Dictionary<int, int>();

    float fSendHelloTime = 60;
    float fCDTime = 300;
    public Dictionary<int, List<int>> MsgIDMap = new Dictionary<int, List<int>>();
}
