/*
 * Server packet handlers for the partial GameAllEx class. Most handlers turn the Packet into its
 * message type with PackUtil.Unpack, update shared static state in SystemData, SystemGlobal or
 * Mgr.Prop, and then refresh whichever UI panel is active. Many handlers pass the unpacked wrapper
 * straight on to Mgr.RPC.Client; others, such as the dark hunt, world random and sign verification
 * handlers, carry their own logic. Scene switching has two steps: SwitchSceneStart resets the time
 * scale, and SwitchSceneComplete opens the frames and coroutines each scene needs. The Lua section
 * adds a LuaGameMain component, keeps it in the static s_Lua, and binds the Lua state once it
 * reports ready.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnitySystemConf;

using System.Collections;
using System.Security.Cryptography;

/// <summary>
/// all类功能合并到此类里。增加自定义功能。
/// </summary>

public partial class GameAllEx : GameBaseAll
{

    #region Romte Protocol

    /// <summary>
    /// 暗牢添加地图
    /// </summary>
    /// <param name="stPacket"></param>
    public void AddDarkHuntEctype(Packet stPacket)
    {
        // The message can carry two ectype IDs, and 0 in either means "none". Slots in
        // SystemData.m_vecDarkHunt are picked from the ectype's difficulty: difficulties 14 to 17
        // map to base index difficulty-14. The first ID uses the base slot, and the second ID uses
        // the slot after it.
        S2CMsgAddDrakTuntRandEctype msg = (S2CMsgAddDrakTuntRandEctype)PackUtil.Unpack(typeof(S2CMsgAddDrakTuntRandEctype), stPacket);
        if (msg.m_uiEctypeID1 != 0)
        {
            // A new entry always starts with flag 0, whatever the slot held before.
            SystemData.DarkHunt hunt;
            hunt.ucFlag = 0;
            hunt.uiEctypeID = msg.m_uiEctypeID1;
            CData_EctypeCfg_Element ele = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID((int)hunt.uiEctypeID);
            // A failed config lookup returns from the whole handler, so the second ID is not
            // processed and the guide flag at the end is not set.
            if (ele.GetError())
            {
                return;
            }
            // Difficulties outside 14..17 are ignored and nothing is stored.
            if (ele.m_EctypeDifficulty >= 14 && ele.m_EctypeDifficulty <= 17)
            {
                // For difficulty 16 or 17, an occupied base slot pushes the entry one slot
                // further. Example: difficulty 16 with slot 2 already filled writes to slot 3.
                if (ele.m_EctypeDifficulty >= 16)
                {
                    if (SystemData.m_vecDarkHunt[ele.m_EctypeDifficulty - 14].uiEctypeID != 0)
                    {
                        SystemData.m_vecDarkHunt[ele.m_EctypeDifficulty - 14 + 1] = hunt;
                    }
                    else
                    {
                        SystemData.m_vecDarkHunt[ele.m_EctypeDifficulty - 14] = hunt;
                    }
                }
                else
                {
                    SystemData.m_vecDarkHunt[ele.m_EctypeDifficulty - 14] = hunt;
                }
            }
        }


        // The first ID is stored before this check, so its write counts here. Example: if both IDs
        // are difficulty 16 and slot 2 was empty, the first goes to slot 2, and the second then
        // sees slot 2 filled and goes to slot 4.
        if (msg.m_uiEctypeID2 != 0)
        {
            SystemData.DarkHunt hunt;
            hunt.ucFlag = 0;
            hunt.uiEctypeID = msg.m_uiEctypeID2;
            CData_EctypeCfg_Element ele = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID((int)hunt.uiEctypeID);
            if (ele.GetError())
            {
                return;
            }
            if (ele.m_EctypeDifficulty >= 14 && ele.m_EctypeDifficulty <= 17)
            {
                // Same difficulty rules as the first ID, each slot shifted up by one. Difficulty
                // 14 goes to slot 1, and 15 goes to slot 2.
                if (ele.m_EctypeDifficulty >= 16)
                {
                    if (SystemData.m_vecDarkHunt[ele.m_EctypeDifficulty - 14].uiEctypeID != 0)
                    {
                        SystemData.m_vecDarkHunt[ele.m_EctypeDifficulty - 14 + 2] = hunt;
                    }
                    else
                    {
                        SystemData.m_vecDarkHunt[ele.m_EctypeDifficulty - 14 + 1] = hunt;
                    }
                }
                else
                {
                    SystemData.m_vecDarkHunt[ele.m_EctypeDifficulty - 14 + 1] = hunt;
                }
            }

        }


        // Runs only if neither config lookup failed. It marks that a guide talk is pending, if the
        // GuideTalk panel exists.
        GuideTalk _guide = Mgr.UI.GetPanel<GuideTalk>(FrameID.FRAME_GUIDETALK);
        if (_guide != null)
        {
            _guide.m_IsHaveGuildTalk = true;
        }

    }

    /// <summary>
    /// 新技能解锁
    /// </summary>
    /// <param name="stPacket"></param>
    private void UnlockNewSkill(Packet stPacket)
    {
        S2CMsgUnlockNewSkill msg = (S2CMsgUnlockNewSkill)PackUtil.Unpack(typeof(S2CMsgUnlockNewSkill), stPacket);
        // The unpacked message goes unchanged to the hero evolution UI singleton, which does all
        // the unlock work.
        UIHeroEvolutionNew.Instance().UnlockNewSkill(msg);
    }

    /// <summary>
    /// 领取体力
    /// </summary>
    /// <param name="stPacket"></param>
    private void AddPower(Packet stPacket)
    {
        S2CMsgReceiveFatigue_Ret msg = (S2CMsgReceiveFatigue_Ret)PackUtil.Unpack(typeof(S2CMsgReceiveFatigue_Ret), stPacket);
        // Only a success result updates state. Any other result leaves the flag byte and the task
        // frame unchanged.
        if (msg.m_ucRet != (byte)S2CMsgReceiveFatigue_Ret.ActRes.AR_Sucess)
        {
            return;
        }
        // Records the reward ID in the daily fatigue flag byte through CTools, so the same ID is
        // marked as received.
        SystemGlobal.m_activity.m_ucReceiveFatigueFlag = CTools.Instance().SetFlagStateForByte(SystemGlobal.m_activity.m_ucReceiveFatigueFlag, msg.m_ucID);
        // The task frame may not exist yet, so the effect plays only when the frame is found.
        TaskFrame frame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if (frame != null)
        {
            frame.CompleteAddPowerEffect(msg.m_ucID);
        }
    }

    /// <summary>
    /// 收到新邮件
    /// </summary>
    /// <param name="stPacket"></param>
    private void OnReceiveNewMail(Packet stPacket)
    {
        CSMsgNotifyNewMail msg = (CSMsgNotifyNewMail)PackUtil.Unpack(typeof(CSMsgNotifyNewMail), stPacket);
        // Sets ReqFlag on the mail panel whether or not that panel is open.
        Mgr.UI.GetPanel<UIEmailPanel>(FrameID.FRAME_SYSMAIL).ReqFlag = true;
        // The city main UI info exists only after the city UI has been built, so the mail dot is
        // shown only then.
        if (null != UI_CityMainLogic.Instance().m_UIinfo)
        {
            UI_CityMainLogic.Instance().m_UIinfo.m_Sprite_MailPoint.gameObject.SetActive(true);
        }
        JsonMgr.Init();


    }

    /// <summary>
    /// 检测地图是否有剧情
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool IsEctypeHaveStoryLine(int id)
    {
        // Returns true only when the ectype config and the config of its first monster entry both
        // exist and that monster entry has a non-zero m_ScriptDelay. Any lookup error counts as no
        // story line.
        CData_EctypeCfg_Element ele = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(id);
        if (ele.GetError())
        {
            return false;
        }
        // Only element 0 of m_MonsterCfg is checked, so later monster entries never affect the
        // result.
        CData_EctypeMonster_Element msg = CData_EctypeMonster.GetInstance().GetValue_ByIndex(ele.m_MonsterCfg[0]);
        if (msg.GetError())
        {
            return false;
        }
        if (msg.m_ScriptDelay == 0)
        {
            return false;
        }

        return true;

    }


    /// <summary>
    /// 检查角色
    /// </summary>
    public void GoToCreatePlayer()
    {
        //是新用户
        CLuaFightStoryLine.GetInstance().StoryLineWillPause = true;
        // Pass ID 3 is the same ectype that ShowMsg2_ReceiveEvent checks for a story line before
        // choosing the create-role path.
        Mgr.Prop.WorldMap.SetPassID(3);
        // The StartGame coroutine runs after the story line pause flag above is set.
        StartCoroutine(StartGame());
        LanraTra.SAY("GoToCreatePlayer");
    }

    /// <summary>
    /// Handles the server's show-message notice. Result 1 starts the new-account create-role flow,
    /// and every other result is shown as a confirm tip taken from the ShowMessage table.
    /// </summary>
    private void ShowMsg2_ReceiveEvent(Packet stPacket)
    {
        CSMsgNotifyShowMsg msg = (CSMsgNotifyShowMsg)PackUtil.Unpack(typeof(CSMsgNotifyShowMsg), stPacket);
        switch (msg.m_usResultID) // 1创建角色   0提示
        {
            case 1: // 进入创建角色
                    // 注册事件点
                SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken138);
                // These flags put the client into the not-created-player state before any scene or
                // frame changes. The create-player flow that follows reads the state from them.
                UISceneLoading.Instance.bInitLoadingEnd = false;
                firstLogIn = 0; //如果已经黑屏就取消黑屏让创建角色能够场景
                IsNewAccount = true;
                bStartSendHelloOK = false;
                SystemData.m_curGameState = GameState.NotCreatePlayer;
                bCreateRole = true;

                // If ectype 3 has a story line, the game start frame opens and the camera login
                // animation plays in the current scene. Otherwise the create-player scene is
                // loaded directly.
                if (IsEctypeHaveStoryLine(3))
                {
                    Mgr.UI.Active(FrameID.FRAME_GAMESTART, null, true);
                    Mgr.UI.DeActive(FrameID.FRAME_LOGINSERVER);
                    Camera _cam1 = StaticMethod.GetMain3DCamera();
                    if (null != _cam1)
                    {
                        GameObject camObject = _cam1.gameObject;
                        // Checking the camera, its animation component and the clip in turn means
                        // a missing clip just skips the animation instead of failing.
                        if (camObject && camObject.animation)
                        {
                            if (camObject.animation["Login_animation"])
                            {
                                // WrapMode.Once plays the clip a single time, and PlayMode.StopAll
                                // stops any other clips on the camera first.
                                camObject.animation["Login_animation"].wrapMode = WrapMode.Once;
                                camObject.animation.Play("Login_animation", PlayMode.StopAll);
                            }
                        }
                    }
                }
                else
                {
                    // 注册事件点
                    SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken139);
                    UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.CreatPlayerSceneName);

                    LanraTra.SAY("Notf CreateNew");
                }

                break;
            case 0:// 这个协议字段有个提示码，由客户端显示
                break;
        }

        // The tip text ID is 11000 plus the result code. For example, result 5 looks up message
        // 11005, and result 0 looks up 11000.
        uint uiEctypeMsgID = (uint)(11000 + msg.m_usResultID);
        // Result 1 has already been handled as create-role, so it returns here. The tip block
        // below runs only for other results.
        if (1 == msg.m_usResultID) return;
        {
            // 注册事件点
            SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken140);

            CSystemTip.Instance.ResetView();
            string strUiShowMessage = string.Empty;
            CData_ShowMessage_Element ele = CData_ShowMessage.GetInstance().GetValue_ByID((int)uiEctypeMsgID);
            // If the message ID is not in the table, no tip is shown. The system tip view has
            // still been reset at that point.
            if (!ele.GetError())
            {
                strUiShowMessage = ele.m_Message;
                // The tip is a simple text confirm whose confirm callback is OnExitSystemTip.
                SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, strUiShowMessage, OnExitSystemTip);
                Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data, true);
            }
        }

    }

    /// <summary>
    /// 切换场景后子线程操作(非UI线程)
    /// </summary>
    public void SwitchSceneStart(SceneType type)
    {
        // Time.timeScale is global in Unity, so this sets the game back to normal speed before the
        // next scene runs.
        Time.timeScale = 1.0f;
    }

    /// <summary>
    /// 切换场景并加载完成后的回调(主UI线程)
    /// </summary>
    /// <param name="type"></param>
    public void SwitchSceneComplete(SceneType type)
    {
        // The mini chat frame is closed for every scene. Only the main city and map cases open it
        // again below.
        Mgr.UI.DeActive(FrameID.FRAME_CHATMININEW);
        switch (type)
        {
            case SceneType.CreatPlayer:
                // The create-player scene closes the login server panel and then opens the
                // create-player frame.
                Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).Close();
                Mgr.UI.Active(FrameID.FRAME_CREATEPLAYER, null, true);
                break;
            case SceneType.mainCity:
                Mgr.UI.Active(FrameID.FRAME_CHATMININEW, null, true);
                UI_CityMainLogic.Instance().GuideStart();
                // cameraAnima is optional, so it is activated only when it is set.
                if (cameraAnima != null)
                    cameraAnima.Active();
                // The pop-up sequence runs as a coroutine, so it starts half a second after this
                // callback returns.
                StartCoroutine(PopOutStep());
                //聊天动画的显示
                Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).RefreshChatIconShow();
                // The private chat prompt opens on any scene here while unread private messages
                // remain, on the newest line's sender.
                if (SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum != 0)
                {
                    // Indexing Count-1 needs m_ChatMsg to hold at least one entry whenever the
                    // unread count is non-zero. The newest sender's account ID is passed as the
                    // frame's argument.
                    Mgr.UI.Active(FrameID.FRAME_CHATSOLEACT, SystemData.m_lPrivateChatInfo.m_ChatMsg[SystemData.m_lPrivateChatInfo.m_ChatMsg.Count - 1].m_uiSrcAccountID, true);
                }
                break;
            case SceneType.map:
                Mgr.UI.Active(FrameID.FRAME_CHATMININEW, null, true);
                // On the map scene the map frame's guide starts, not the city guide.
                Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).GuideStart();
                //聊天动画的显示
                Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).RefreshChatIconShow();
                // Same unread private chat check as the main city. The newest sender's ID is taken
                // from the last entry in m_ChatMsg.
                if (SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum != 0)
                {
                    Mgr.UI.Active(FrameID.FRAME_CHATSOLEACT, SystemData.m_lPrivateChatInfo.m_ChatMsg[SystemData.m_lPrivateChatInfo.m_ChatMsg.Count - 1].m_uiSrcAccountID, true);
                }
                break;
            // The bar scene refreshes the chat icon and checks for unread private chat, but does
            // not open the mini chat frame.
            case SceneType.BarScene:
                //聊天动画的显示
                Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).RefreshChatIconShow();
                if (SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum != 0)
                {
                    Mgr.UI.Active(FrameID.FRAME_CHATSOLEACT, SystemData.m_lPrivateChatInfo.m_ChatMsg[SystemData.m_lPrivateChatInfo.m_ChatMsg.Count - 1].m_uiSrcAccountID, true);
                }
                break;
            // Battle scenes only check for unread private chat. No chat icon refresh or mini chat
            // frame happens here.
            case SceneType.battle: //进战斗场景
                if (SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum != 0)
                {
                    Mgr.UI.Active(FrameID.FRAME_CHATSOLEACT, SystemData.m_lPrivateChatInfo.m_ChatMsg[SystemData.m_lPrivateChatInfo.m_ChatMsg.Count - 1].m_uiSrcAccountID, true);
                }
                break;
            // These scene types need no extra work after loading.
            case SceneType.initBattle:
                break;
            case SceneType.newbieBattle: //进新手战斗场景
                break;
            case SceneType.ShopScene:
                break;
        }
    }

    /// <summary>
    /// Coroutine started from SwitchSceneComplete when the main city loads.
    /// </summary>
    public System.Collections.IEnumerator PopOutStep()
    {
        // Below level 15, the month reward, growth fund and seven-day activity flags are set to
        // true before the city pop-up step runs.
        if (SystemData.m_ucLevel < 15)
        {
            SystemData.m_bHasGetMonthReward = true;
            SystemData.m_bHasBuyGrowFound = true;
            SystemData.m_bPop7DayAct = true;
        }
        // Waits 0.5 s before the first pop-up step, so the city UI has a moment after the scene
        // change.
        yield return new WaitForSeconds(0.5f);
        // Step 0 starts the city panel's pop-up sequence.
        Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).PopOutStep(0);
    }

    /// <summary>
    /// 随机名字回应
    /// </summary>
    /// <param name="stPacket"></param>
    private void RegistName_ReceiveEvent(Packet stPacket)
    {
        // The create panel is unlocked first for every result, so the player can act again after
        // both success and failure.
        CSMsgResponseRegister msg = (CSMsgResponseRegister)PackUtil.Unpack(typeof(CSMsgResponseRegister), stPacket);
        Mgr.UI.GetPanel<CreatePlayer>(FrameID.FRAME_CREATEPLAYER).Unlock();
        // Result codes: 0 is success, 1, 2 and 1000 to 1004 map to specific tips, and any other
        // code shows no tip but is still logged below.
        switch (msg.m_usResultID)
        {
            case 0: //成功关闭创建界面
                CreatePlayer.GetInstance().DeActive();
                break;
            case 1: //1-10也可以是2-12个字符
                MessageTip.Instance().Creat(Enum_MessageTipType.NameLengthWrong, 0);
                break;

            case 2: // 2元宝不足
                // Result 2 opens the message confirm frame with the not-enough-money reminder
                // instead of a short tip.
                Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney);
                break;
            case 1000:
                MessageTip.Instance().Creat(Enum_MessageTipType.NameExist, 0);
                break;
            case 1001:
                MessageTip.Instance().Creat(Enum_MessageTipType.NameInvalid, 0);
                break;
            case 1002:
                MessageTip.Instance().Creat(Enum_MessageTipType.SystemError, 0); //系统内部错误
                break;
            case 1003:
                MessageTip.Instance().Creat(Enum_MessageTipType.OutOfTime, 0); //超时错误
                break;
            case 1004:
                MessageTip.Instance().Creat(Enum_MessageTipType.NameLengthNotEnough, 0); //名字不符合规则
                break;
        }
        // Any non-zero result is logged as a failure with its numeric code.
        if (msg.m_usResultID == 0)
        {
            LanraTra.SAY("RegistName_ReceiveEvent Succ");
        }
        else
        {
            LanraTra.SAY("RegistName_ReceiveEvent Failed " + msg.m_usResultID.ToString());
        }

    }

    /// <summary>
    /// 返回购买PVP挑战次数
    /// </summary>
    /// <param name="stPacket"></param>
    private void BuyPVPCount(Packet stPacket)
    {
        S2CMsgBuyPVPCount msg = (S2CMsgBuyPVPCount)PackUtil.Unpack(typeof(S2CMsgBuyPVPCount), stPacket);
        // A successful purchase raises today's buy count by one and sets SystemData.m_ucPVPCount
        // back to 0. The message body is not read.
        SystemGlobal.m_activity.m_ucBuyPvpCount++;
        SystemData.m_ucPVPCount = 0;
    }

    #region luainterface

    /// <summary>
    /// Adds LuaGameMain to this GameObject and stores it in the static s_Lua, so getLuaGameMain
    /// returns it. The load-progress and ready callbacks are wired before anything can trigger
    /// them.
    /// </summary>
    bool initLuaGameMain()
    {
        GameAllEx.s_Lua = gameObject.AddComponent<LuaGameMain>();
        GameAllEx.s_Lua.m_luaResLoadProcessCallback = luaResLoadProcessCallback;
        GameAllEx.s_Lua.m_luaReadyCallback = luaReadyCallback;
        return true;
    }

    /// <summary>
    /// Called by LuaGameMain when the Lua state is ready. It binds the generated C# bindings onto
    /// that raw state pointer.
    /// </summary>
    void luaReadyCallback()
    {
        IntPtr L = GameAllEx.s_Lua.m_uluaMgr.lua.L;
        LuaBinder.Bind(L);

    }

    /// <summary>
    /// Forwards each Lua resource load step, given as a type and a name, to the preloading UI.
    /// </summary>
    void luaResLoadProcessCallback(string strType, string strLoad)
    {
        UIPreLoading.Instance.LoadProcessInfo(strType, strLoad);
    }


    /// <summary>
    /// Returns the static LuaGameMain, which stays null until initLuaGameMain has run.
    /// </summary>
    public static LuaGameMain getLuaGameMain()
    {
        return s_Lua;
    }
    #endregion


    /// <summary>
    /// Enters the world map.
    /// </summary>
    /// <param name="stPacket">ST packet.</param>
    public void Enter_WorldMap(Packet stPacket)
    {
        CCSMsgResponseWorld msg = (CCSMsgResponseWorld)PackUtil.Unpack(typeof(CCSMsgResponseWorld), stPacket);
        // The world map data is stored first, so every branch below sees the new state.
        Mgr.Prop.WorldMap.SetWorldMapWrap(msg);
        // BeEnterMap records where the player asked to enter from and selects the follow-up
        // action.
        MapSource enterType = Mgr.Prop.WorldMap.BeEnterMap;
        switch (enterType)
        {
            case MapSource.mainCity:
                {
                    StaticMethod.BattleMapEnter();
                }
                break;
            case MapSource.map:
                {
                    StaticMethod.BattleMapEnter();
                }
                break;
            case MapSource.task:
                {
                    TaskFrame frame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
                    // From a task, the pass view opens only if the task frame is still active.
                    // Otherwise the response only updates world map data.
                    if (frame.Actived)
                    {
                        frame.OpenEctypePassView();
                    }
                }
                break;
            case MapSource.item:
                {
                    UIItemFrom frame = Mgr.UI.GetPanel<UIItemFrom>(FrameID.FRAME_ITEMFROM);
                    // From an item, the ectype view opens for the pass ID that the item-source
                    // panel holds.
                    StaticMethod.OpenEctypeView(frame.m_PassID);
                }
                break;
        }

    }


    /// <summary>
    /// 世界随机探险地
    /// </summary>
    /// <param name="stPacket">ST packet.</param>
    private void WorldRand(Packet stPacket)
    {
        // If the player is at ectype index 0 on any map other than 1, the previous map is used.
        // For example, map 4 index 0 uses map 3, while map 1 index 0 stays 1.
        int curMapID = SystemData.m_ucNowOrdinaryMapID;
        if (curMapID != 1 && SystemData.m_ucNowOrdinaryEctypeIndex == 0)
        {
            curMapID--;
        }
        MapFrame map = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
        CSMsgResponseWorldRand msg = (CSMsgResponseWorldRand)PackUtil.Unpack(typeof(CSMsgResponseWorldRand), stPacket);
        //同一地图同一npc，防止服务器重复发送.
        int[] curRandomPos = map.GetRandPos(JsonHashIDs.BloodPartyPos);
        if (curRandomPos != null && curRandomPos[0] == msg.m_uiBloodParty)
        {
            curRandomPos = map.GetRandPos(JsonHashIDs.WorldBoxPos);
            // If the blood party ID and the first two box IDs all match what was stored, the
            // message repeats data already in use and is dropped, so no new positions are rolled.
            if (curRandomPos != null && curRandomPos[0] == msg.m_uiBoxID[0] && curRandomPos[3] == msg.m_uiBoxID[1])
            {
                return;
            }
        }

        SystemData.m_WorldRand = msg;

        List<int> tempList = new List<int>();
        // Candidate positions are the world ectype keys with ability 100 in chapter curMapID. At
        // least one must exist for the indexing below.
        Dictionary<int, CData_EctypeWorldCfg_Element> allWorldInfo = CData_EctypeWorldCfg.GetInstance().GetAll();
        foreach (var item in allWorldInfo)
        {
            if (item.Value.m_EctypeAbility == 100 && item.Value.m_ChapterID == curMapID)
            {
                tempList.Add(item.Key);
            }
        }

        // Random.Range with int arguments excludes the upper bound, so the index is in 0..Count-1.
        int randIndex = UnityEngine.Random.Range(0, tempList.Count);

        // The blood party entry uses the rolled position. Its string is the party ID, the ectype
        // key and the map ID, each followed by a slash.
        string val = SystemData.m_WorldRand.m_uiBloodParty + "/" + tempList[randIndex] + "/" + curMapID + "/";
        {
            string key = JsonHashIDs.BloodPartyPos;
            // Keys get the user ID appended, so each account keeps its own saved positions in
            // PlayerPrefs.
            key += SystemData.uID;
            PlayerPrefs.SetString(key, val);

            uint[] kk = SystemData.m_WorldRand.m_uiBoxID;
            string vv = string.Empty;

            foreach (uint item in kk)
            {
                int _ID = (int)item;
                // Each box takes the next candidate after the previous one, wrapping around. With
                // 4 candidates and a roll of 2, the party uses index 2 and three boxes use 3, 0
                // and 1.
                randIndex++;
                int _pos = randIndex % tempList.Count;
                vv += _ID + "/" + tempList[_pos] + "/" + curMapID + "/";
            }
            key = JsonHashIDs.WorldBoxPos;
            key += SystemData.uID;
            PlayerPrefs.SetString(key, vv);
            // The map redraws the random markers only if it is active. Otherwise it can read the
            // saved PlayerPrefs strings later.
            if (map.Actived)
            {
                map.UpgradeRandomInfo();
            }
        }


    }

    private void Battle_Begin(Packet stPacket)
    {
        BattleBeginWrap wrap = (BattleBeginWrap)PackUtil.Unpack(typeof(BattleBeginWrap), stPacket);
        // All battle-begin handling is done by the RPC client.
        Mgr.RPC.Client.BattleBegin(wrap);
    }

    /// <summary>
    /// 战斗结束。
    /// </summary>
    /// <param name="stPacket">包数据</param>
    private void Battle_Over(Packet stPacket)
    {
        // PVP sweep state is cleared before the result is handled, and the rookie jump check runs
        // after the RPC client has processed the result.
        CPVPEnter.Instance().Clear(); ///Pvp扫荡
        BattleOverWrap wrap = (BattleOverWrap)PackUtil.Unpack(typeof(BattleOverWrap), stPacket);
        Mgr.RPC.Client.BattleOver(wrap);
        CTutorial.checkJmpRookie();
    }

    /// <summary>
    /// 星星奖励领取添加
    /// </summary>
    /// <param name="stPacket">包数据</param>
    private void StarAwardAddOrUpdate(Packet stPacket)
    {
        // C# evaluates arguments left to right, so the byte is read from the packet before the
        // uint. This order must match the server's field order.
        Mgr.RPC.Client.StarAwardAddOrUpdate(stPacket.GetByte(), stPacket.GetUInt());
    }

    /// <summary>
    /// 成就奖励领取添加
    /// </summary>
    /// <param name="stPacket">包数据</param>
    private void AchieveAwardAddOrUpdate(Packet stPacket)
    {
        // Reads two bytes in order. The first argument takes the first byte in the packet.
        Mgr.RPC.Client.AchieveAwardAddOrUpdate(stPacket.GetByte(), stPacket.GetByte());
    }

    /// <summary>
    /// 完成任务添加
    /// </summary>
    /// <param name="stPacket">包数据</param>
    private void ComleteTaskAddOrUpdate(Packet stPacket)
    {
        // Reads a byte and then an int, in packet order, and passes them to the RPC client.
        Mgr.RPC.Client.ComleteTaskAddOrUpdate(stPacket.GetByte(), stPacket.GetInt());
    }

    /// <summary>
    /// 接收任务数据添加
    /// </summary>
    /// <param name="stPacket">包数据</param>
    private void AcceptTaskAddOrUpdate(Packet stPacket)
    {
        AcceptTaskWrap wrap = (AcceptTaskWrap)PackUtil.Unpack(typeof(AcceptTaskWrap), stPacket);
        // The whole unpacked wrapper is passed on, and the RPC client does the update.
        Mgr.RPC.Client.AcceptTaskAddOrUpdate(wrap);
    }

    /// <summary>
    /// 开箱物品添加或更新
    /// </summary>
    /// <param name="stPacket">包数据</param>
    private void OpenDrapItemAddOrUpdate(Packet stPacket)
    {
        OpenDropItemWrap wrap = (OpenDropItemWrap)PackUtil.Unpack(typeof(OpenDropItemWrap), stPacket);
        // Dropped-item updates are passed unchanged to the RPC client.
        Mgr.RPC.Client.OpenDrapItemAddOrUpdate(wrap);
    }

    /// <summary>
    /// 大活动接收次数添加或更新
    /// </summary>
    /// <param name="stPacket">包数据</param>
    private void ActivityAddOrUpdate(Packet stPacket)
    {
        ActivityWrap wrap = (ActivityWrap)PackUtil.Unpack(typeof(ActivityWrap), stPacket);
        // Activity count updates are passed unchanged to the RPC client.
        Mgr.RPC.Client.ActivityAddOrUpdate(wrap);
    }

    /// <summary>
    /// 解锁BOSS塔。
    /// </summary>
    /// <param name="stPacket">包数据</param>
    private void UnlockBossTowerUpdate(Packet stPacket)
    {
        UnlockBossTowerWrap wrap = (UnlockBossTowerWrap)PackUtil.Unpack(typeof(UnlockBossTowerWrap), stPacket);
        // Boss tower unlock data goes to the RPC client without local changes.
        Mgr.RPC.Client.UnlockBossTowerUpdate(wrap);
    }

    /// <summary>
    /// 领取BOSS塔奖励。
    /// </summary>
    /// <param name="stPacket">包数据</param>
    private void ReceiveBossTowerAwardUpdate(Packet stPacket)
    {
        BossTowerAwardWrap wrap = (BossTowerAwardWrap)PackUtil.Unpack(typeof(BossTowerAwardWrap), stPacket);
        // Boss tower reward data goes to the RPC client without local changes.
        Mgr.RPC.Client.ReceiveBossTowerAwardUpdate(wrap);
    }

    /// <summary>
    /// 重置BOSS塔。
    /// </summary>
    /// <param name="stPacket">包数据</param>
    private void ResetBossTowerUpdate(Packet stPacket)
    {
        ResetBossTowerWrap wrap = (ResetBossTowerWrap)PackUtil.Unpack(typeof(ResetBossTowerWrap), stPacket);
        // Boss tower reset data goes to the RPC client without local changes.
        Mgr.RPC.Client.ResetBossTowerUpdate(wrap);
    }

    /// <summary>
    /// 扫荡结果返回
    /// </summary>
    /// <param name="stPacket">包数据</param>
    private void RetSweep(Packet stPacket)
    {
        SweepWrap wrap = (SweepWrap)PackUtil.Unpack(typeof(SweepWrap), stPacket);
        // Sweep results are handled entirely by the RPC client.
        Mgr.RPC.Client.RetSweep(wrap);
    }

    /// <summary>
    /// 购买精英副本次数返回
    /// </summary>
    /// <param name="stPacket">包数据</param>
    private void RetBuEctypeCount(Packet stPacket)
    {
        // The packet is not read. The purchase applies to the current PassID, so the buy count for
        // that pass goes up by one and its enter count is reset to 0.
        int id = Mgr.Prop.WorldMap.PassID;
        int count = Mgr.Prop.WorldMap.GetEliteBuyCount(id);
        Mgr.Prop.WorldMap.SetEctypeBuyCount(id, count + 1);
        Mgr.Prop.WorldMap.SetEctypeEnterCount(id, 0);

        EctypePassFrame frame = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
        // The pass frame is refreshed only if it is open, and the confirm dialog is closed only if
        // it is showing.
        if (frame.Actived)
            frame.AddOrUpdateInfo(id);
        MessageConfirm messageConfirm = Mgr.UI.GetPanel<MessageConfirm>(FrameID.FRFRAME_MESSAGECONFIRM);
        if (messageConfirm.Actived)
            Mgr.UI.DeActive(FrameID.FRFRAME_MESSAGECONFIRM);
    }

    /// <summary>
    /// 请求无人之地返回
    /// </summary>
    /// <param name="stPacket">包数据</param>
    private void RetNomanLandInfo(Packet stPacket)
    {
        S2CMsgResNomanlandInfo msg = (S2CMsgResNomanlandInfo)PackUtil.Unpack(typeof(S2CMsgResNomanlandInfo), stPacket);
        // The message body is not stored. The no-man's-land panel just redraws if it is active.
        if (Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).actived)
        {
            Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).ShowUI();
        }
    }

    /// <summary>
    /// 请求刷新无人之地返回
    /// </summary>
    /// <param name="stPacket">包数据</param>
    private void RetNomanLandRefresh(Packet stPacket)
    {
        S2CMsgResNomanlandRefresh msg = (S2CMsgResNomanlandRefresh)PackUtil.Unpack(typeof(S2CMsgResNomanlandRefresh), stPacket);
        // Each successful refresh response adds one to the local refresh counter, before the panel
        // redraws.
        SystemData.m_uiNoManLandRefreshTimes += 1;
        if (Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).actived)
        {
            Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).ShowUI();
        }
    }

    /// <summary>
    /// 请求排行榜基础信息返回
    /// </summary>
    /// <param name="stPacket">包数据</param>
    private void RetNomanLandRankBase(Packet stPacket)
    {
        CC2SMsgResMomanlandRankBase msg = (CC2SMsgResMomanlandRankBase)PackUtil.Unpack(typeof(CC2SMsgResMomanlandRankBase), stPacket);
        // The base rank info is stored on the panel even when it is closed, and the rank list is
        // rebuilt only when the panel is active.
        Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).m_NomanlandScoreBaseInfos = msg.m_Infos;
        if (Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).actived)
        {
            Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).CreateNomanlandRankInfo();
        }
    }

    /// <summary>
    /// 请求排行榜具体信息返回
    /// </summary>
    /// <param name="stPacket">包数据</param>
    private void RetNomanLandRankDetail(Packet stPacket)
    {
        CC2SMsgResMomanlandRankDetail msg = (CC2SMsgResMomanlandRankDetail)PackUtil.Unpack(typeof(CC2SMsgResMomanlandRankDetail), stPacket);
        // The detail list is stored on the CNoManLand panel, but the panel refreshed is the rank
        // reward panel, which builds its list when active.
        Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).m_NomanlandScoreTopInfos = msg.m_Infos;
        if (Mgr.UI.GetPanel<CNoManLandRankReward>(FrameID.FRAME_ECTYPENOMANLANDRANKREWARD).actived)
        {
            Mgr.UI.GetPanel<CNoManLandRankReward>(FrameID.FRAME_ECTYPENOMANLANDRANKREWARD).CreateUnionPersonRank();
        }
    }

    /// <summary>
    /// 请求购买挑战次数返回
    /// </summary>
    /// <param name="stPacket">包数据</param>
    private void RetNomanLandBuyTimes(Packet stPacket)
    {
        // The buy counter goes up before the message is unpacked. It counts the response itself,
        // not any field in it.
        SystemData.m_ucNoManLandBuyTime += 1;
        S2CMsgResNomanlandBuyTimes msg = (S2CMsgResNomanlandBuyTimes)PackUtil.Unpack(typeof(S2CMsgResNomanlandBuyTimes), stPacket);
        if (Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).actived)
        {
            Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).RefNumUI();
            // After refreshing the counts, the price popup is closed through its button handler,
            // with null as the argument.
            Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).OnBtnClosePrice(null);
        }
    }

    /// <summary>
    /// 返回购买体力
    /// </summary>
    /// <param name="stPacket">包数据</param>
    private void RetBuyFatigue(Packet stPacket)
    {
        // The count changes only while the fatigue buy UI reference on BuyConfirm is set.
        // Otherwise the response is ignored.
        if (BuyConfirm.Instance().mUI_BuyFatigueBrush)
        {
            SystemGlobal.m_activity.m_ucBuyFatigueCount++;
            Mgr.UI.GetPanel<BuyConfirm>(FrameID.FRFRAME_BUYCONFIRM).RefBuyFatigueCount();
            TaskFrame taskFream = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
            if (taskFream != null)
            {
                // Passes the task ID array {11} with today's fatigue buy count as its progress
                // value.
                taskFream.RefreshTask(new int[] { 11 }, new int[] { SystemGlobal.m_activity.m_ucBuyFatigueCount });
            }
        }
    }

    // 随机抽取======
    void ReceiveBarInfo(Packet stPacket)
    {
        S2CMsgResLuckDrawInfo stMsg = (S2CMsgResLuckDrawInfo)PackUtil.Unpack(typeof(S2CMsgResLuckDrawInfo), stPacket);
        // Bar draw info is passed unchanged to the hero luck draw singleton.
        UI_HeroLuckDraw.GetInstance().S2CBarInfo(stMsg);
    }

    void ReceiveLuckDraw(Packet stPacket)
    {
        S2CMsgResLuckDraw stMsg = (S2CMsgResLuckDraw)PackUtil.Unpack(typeof(S2CMsgResLuckDraw), stPacket);
        // A result of 0 counts as a successful draw. The second argument is always false from this
        // handler.
        UI_HeroLuckDraw.GetInstance().S2CluckDraw((0 == stMsg.m_ucResult), false);
    }

    void ReceiveHelloRet(Packet stPacket)
    {
        CSMsgResponseHello msg = (CSMsgResponseHello)PackUtil.Unpack(typeof(CSMsgResponseHello), stPacket);

        switch ((CSMsgResponseHello.RetType)msg.m_usResultID)
        {
            case CSMsgResponseHello.RetType.eCR_Success:
                break;
            case CSMsgResponseHello.RetType.eCR_Error:
                break;
        }


    }
    void ReceiveNotifySign(Packet stPacket)
    {
        CSMsgNotifySign msg = (CSMsgNotifySign)PackUtil.Unpack(typeof(CSMsgNotifySign), stPacket);
        // The sign and its timing fields are kept on the singleton. ReceiveVerifySign clears
        // m_szSign when verification fails.
        Instance.m_szSign = msg.m_szSign;
        Instance.m_uiTimeOut = msg.m_uiTimeOut;
        Instance.m_uiValidTime = msg.m_uiValidTime;
    }
    void ReceiveVerifySign(Packet stPacket)
    {
        // Both flags are set before the result is checked, so they change on success and on
        // failure alike.
        IsSignCD = false;
        SystemData.isLogin = true;
        CSMsgResponseVerifySign msg = (CSMsgResponseVerifySign)PackUtil.Unpack(typeof(CSMsgResponseVerifySign), stPacket);
        switch ((CSMsgResponseVerifySign.RetType)msg.m_usResultID)
        {
            case CSMsgResponseVerifySign.RetType.eCR_Success:
                {


                    CReconnection frame = Mgr.UI.GetPanel<CReconnection>(FrameID.FRAME_RECONNECTION);
                    // On success the reconnection panel is told the link is back before any cached
                    // message is resent.
                    frame.ReconnectionOK();

                    int nID = Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW).nSendMsgID;
                    Packet pkPacket = Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW).stSendMsgData;
                    // A cached message is resent only when both its ID is non-zero and its packet
                    // exists.
                    if ((0 != nID) && (null != pkPacket))
                    {
                        if (UISceneLoading.Instance.m_SceneType == SceneType.battle)// Server没有把战斗数据保存在内存里所以不能重连
                        {
                            SendData((MessageKind)nID, pkPacket, null);
                        }

                    }

                    // The account info is requested after the possible resend.
                    requstAccountInfo();
                }
                break;
            case CSMsgResponseVerifySign.RetType.eCR_Error:
                {

                    // On failure the stored sign is cleared and the dialog ID is set to -1 before
                    // going back to the login scene.
                    Instance.m_szSign = string.Empty;
                    SystemData.shDialogID = -1;

                    GotoLoginScene();
                }
                break;
        }
    }

    void OpenPet(Packet stPacket)
    {
        Debug.Log("圣徒激活成功");
        UISummon frame = Mgr.UI.GetPanel<UISummon>(FrameID.FRAME_SUMMON);
        // The packet is not read. The pet that was activated is the one currently selected in the
        // summon panel.
        int nPetId = frame.m_CurSummonInfo.m_PetID;
        // A new pet is added only once, at level 1 with 0 experience, so an entry that is already
        // known is never reset.
        if (!LeadSummon.Instance().m_SummonInfo.ContainsKey(nPetId))
        {
            CCSMsgResponsePetInfo.PetInfo stInfo = new CCSMsgResponsePetInfo.PetInfo();
            stInfo.m_ucPetID = (byte)nPetId;
            stInfo.m_ucPetLevel = (byte)1;
            stInfo.m_uiPetExp = (uint)0;
            LeadSummon.Instance().m_SummonInfo.Add(nPetId, stInfo);
        }

        if (frame.Actived)
            frame.CallSummonSucceed();
        // If no pet is currently active (ID 0), the new one is requested as the active pet.
        if (StaticMethod.GetCurPetID() == 0)
            LeadSummon.Instance().SendChangeSummon(nPetId);
        UI_CityMainLogic _city = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        // The city summon marker is refreshed only while the city panel is active.
        if (_city.Actived)
            _city.RefreshRedSummon();
    }

    void BuyPVPCDPet(Packet stPacket)
    {
    }

    void ChangeSummon(Packet stPacket)
    {
        ILog.Debug("change pet");
        S2CMsgNotifyPetInfo msg = (S2CMsgNotifyPetInfo)PackUtil.Unpack(typeof(S2CMsgNotifyPetInfo), stPacket);
        // The server's pet is applied first. The level lookup below then reads the current pet ID
        // and needs an entry for it in m_SummonInfo.
        LeadSummon.Instance().OnSelectSummon(msg.m_ucPetID, true);
        SystemData.m_ucPetLv = LeadSummon.Instance().m_SummonInfo[(int)StaticMethod.GetCurPetID()].m_ucPetLevel;

        SelHeroFrame frame = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
        // The hero selection frame is updated only if it is open.
        if (frame.Actived)
        {
            frame.ChangeSummonRe();
        }
    }

    void TurnCardRet(Packet stPacket)
    {
        S2CMsgResTurnCard msg = (S2CMsgResTurnCard)PackUtil.Unpack(typeof(S2CMsgResTurnCard), stPacket);
        // Both the success and failed results end the handler without any further action.
        switch ((S2CMsgResTurnCard.RetType)msg.ucResult)
        {
            case S2CMsgResTurnCard.RetType.Rt_Sucess:
                break;
            case S2CMsgResTurnCard.RetType.RT_Failed:
                break;
        }
    }
    #endregion


}
