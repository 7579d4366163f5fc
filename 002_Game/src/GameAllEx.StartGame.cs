/*
 * Moves the client from the server-login panel into either the main city or a tutorial battle,
 * then sends the one-time burst of server requests that fill the game's systems with data.
 * StartGame is a Unity coroutine started by ChangeScenes. It polls shared flags with yield return
 * null until each is ready: hero data, common-resource preload and UIPrefabPool readiness. The
 * shared fields bLoadedAsset, IsNewAccount and firstLogIn decide which stages run, so the heavy
 * asset load and main-city UI creation happen once. The small Send methods each wrap one message
 * in an object array for AppInvoker.CallServer. After a scene loads, OnLevelWasLoaded calls Inst,
 * which prepares the fight prefab that FightStart later instantiates, while SetMsgIDLockMap and
 * IsCanUnLock pair sent and received message IDs to close the CMsgCDWindow wait panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Game;
using calrivan.stub;
using UnityEngine;
using UnitySystemConf;

public partial class GameAllEx : GameBaseAll
{
    /// <summary>
    /// Stages run in a fixed order: pick the first scene by account state, load shared assets once,
    /// wait for hero data, then send the initial requests when firstLogIn is 1. Each wait loop
    /// checks its condition once per frame, so a condition that never becomes true keeps the
    /// coroutine alive indefinitely.
    /// </summary>
    public IEnumerator StartGame()
    {
        // The login-server panel is closed first, before any branch is taken.
        Mgr.UI.GetPanel<LoginServer>(UnitySystemConf.FrameID.FRAME_LOGINSERVER).Close();
        bool notNewAccount = IsNewAccount;
        // When IsNewAccount is false, this path waits until the hero property data holds at least
        // one entry and then loads the main city scene. When it is true, the tutorial handling
        // below runs instead.
        if (!notNewAccount)
        {
            while (Data_HeroProperty.GetData().m_Data.Count==0)
            {
                yield return null;
            }
            UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName);
            UISceneLoading.Instance.StartProgress(500);       
        }
        else
        {
            // Tutorial setup runs only when firstLogIn is 0; with any other value this branch
            // starts no scene load or battle.
            if (GameAllEx.firstLogIn == 0)
            {
                SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken102);
                // The battle type is set to tutorial before the hero panel is checked, so it is
                // set for every passID case.
                SystemGlobal.s_BattleType = BattleType.BaType_TUTORIAL;
                SelHeroFrame hero = Mgr.UI.GetPanel<SelHeroFrame>(UnitySystemConf.FrameID.SELHERO_FRAME);
                // If the SelHeroFrame panel is null, nothing more happens in this branch and
                // control falls through to the asset stage.
                if (hero!=null)
                {
                    if (Mgr.Prop.WorldMap.m_passID == 1)
                    {
                        // The last slot of each tutorial hero array is overwritten with the main
                        // hero ID cast to byte, so IDs above 255 wrap. Arrays 1 and 4 are only
                        // patched here; array 2 is the one used right away.
                        SystemGlobal.s_Tutor1Heros[SystemGlobal.s_Tutor1Heros.Length - 1] = (byte)Data_HeroProperty.MainHeroID;
                        SystemGlobal.s_Tutor2Heros[SystemGlobal.s_Tutor2Heros.Length - 1] = (byte)Data_HeroProperty.MainHeroID;
                        SystemGlobal.s_Tutor4Heros[SystemGlobal.s_Tutor4Heros.Length - 1] = (byte)Data_HeroProperty.MainHeroID;
                        hero.directSetSelHeros(SystemGlobal.s_Tutor2Heros);
                        // WaitForSeconds uses scaled game time, so the 0.2 second pause before
                        // OnBattleBegin stretches if the time scale is lowered.
                        yield return new WaitForSeconds(0.2f);
                        hero.OnBattleBegin();
                        UISceneLoading.Instance.StartProgress(300);
                        // IsNewAccount is cleared only on the passID 1 path; the passID 3 path
                        // leaves it set.
                        IsNewAccount = false;
                    }
                    else if (Mgr.Prop.WorldMap.m_passID == 3)
                    {
                        hero.directSetSelHeros(SystemGlobal.s_Tutor3Heros);
                        yield return new WaitForSeconds(0.2f);
                        hero.OnBattleBegin();
                        UISceneLoading.Instance.StartProgress(300);
                    }
                    else
                    {
                        // Any passID other than 1 or 3 skips the tutorial battle and loads the
                        // main city scene.
                        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName);
                        UISceneLoading.Instance.StartProgress(400);
                    }
                }
            }
        }

        // The shared asset stage runs once, because bLoadedAsset is set true at its end. Later
        // StartGame runs only mark initial loading as finished.
        if (!bLoadedAsset)
        {
            while (!UISceneLoading.Instance.bPreLoadCommonRes)
            {
                yield return null;
            }
            // The main hero is updated only after common resources are preloaded, and the next
            // loop waits for map reload resources before loading is flagged as ended.
            Game.ResourceManager.Instance.UpdateMainHero();
            UISceneLoading.Instance.StartProgress(0);
            while (!Game.ResourceManager.Instance.ChangemapReloadResourceReady())
            {
                yield return null;
            }
            // One extra frame passes between resource readiness and setting bInitLoadingEnd.
            yield return null;
            UISceneLoading.Instance.bInitLoadingEnd = true;
            // Main city UI creation waits for UIPrefabPool's bInternational flag to become true.
            while (!UIPrefabPool.Instance().bInternational)
            {
                yield return null;
            }

            CreatMainCityUI(null);

            bLoadedAsset = true;
            yield return null;
            // Once the main city UI exists, four atlas prefabs are released. A forced garbage
            // collection and Resources.UnloadUnusedAssets follow; both are costly and run only
            // inside this once-only stage.
            UIPrefabPool.Instance().UnLoadUIPrefab(Enum_PrefabName.UI_PreAtlas, false);
            UIPrefabPool.Instance().UnLoadUIPrefab(Enum_PrefabName.UI_CommonAtlas, false);
            UIPrefabPool.Instance().UnLoadUIPrefab(Enum_PrefabName.UI_CommonAtlas2, false);
            UIPrefabPool.Instance().UnLoadUIPrefab(Enum_PrefabName.UI_CommonAtlas3, false);
            System.GC.Collect();
            Resources.UnloadUnusedAssets();
        }
        else
        {
            UISceneLoading.Instance.bInitLoadingEnd = true;
        }

        // On the tutorial path no earlier step waited for hero data, so both paths wait for it
        // here before any request is sent.
        while (Data_HeroProperty.GetData().m_Data.Count==0)
        {
            //请求基本数据
            yield return null;
        }
        //请求系统数据
        if (GameAllEx.firstLogIn == 1)
        {
            // Setting firstLogIn to 0 and clearing IsNewAccount makes the request burst below run
            // once. A later StartGame then takes the main-city branch and skips this block.
            IsNewAccount = false;
            GameAllEx.firstLogIn = 0;
            // These requests go out back to back without waiting for replies. Several are sent
            // through UI panels fetched by FrameID and cast to their type, so those panels must be
            // obtainable at this point.
            Mgr.RPC.Remote.activity();
            SendGetPvpInfoMsg();
            SendGetGroupBattleInfoMsg();
            // 假日时间
            ((CFestivalActivity)Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY)).SendGetHolidayInfo();
            // 发送联盟钱的命令
            ((UnionShop)Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP)).ReqForUnionMoney();
            // 注冊者线的信息
            SendBarInfoMsg();
            // 访问猎人黑市的数据
            SendRequestHunterInfo();
            //查询联盟信息
            SendUnionInfoMsg();
            //请求装备金币数据
            SendGetEquipMoney();
            //世界等级参数：
            SendGetWorldRand();
            SendGetsGetChargeListMsg();
            // 发送功能开启信息
            SendOpenFunctionInfo();
            //无魔之境
            Mgr.UI.GetPanel<CNoManLand>(UnitySystemConf.FrameID.FRAME_ECTYPENOMANLAND).SendGetNomanlandInfoMsg();
            //请求排位个数
            SendGetRankMatchNum();
            //请求分享标记
            SendGetShareFlag();
            // Friend-system setup and a PVP message with argument 1 belong to the same first-login
            // burst.
            CFriendSystem.Instance.Init();
            CPVPEnter.Instance().SendGetPVPMsg(1);
            // 发送冒险活动数据
            ((CVortex)Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX)).SendMsgGetPassData();
            // 发送首次体力活动数据
            Mgr.UI.GetPanel<CBusExchangeShop>(UnitySystemConf.FrameID.FRAME_BUSEXCHANGESHOP).SendGetActShopInfo(0);
            //最佳领地数据
            TerritoryData.GetInstance().ReqAndNotOpenTerritory();
            // Chat display is set up, and the forbidden-account list is read from the client side
            // before the ladder requests.
            CreatePlayerChat.GetInstance().InitShow();
            CreatePlayerChat.GetInstance().ReadForbittenAccountFromClient();
            Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).SendMsgLaddingInfo();
            //请求获得神秘对手数据
            Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).SendGetMysteryListInfo();
        }
        yield break;
    }

    public void SendRequestHunterInfo()
    {
        // Each Send method follows this pattern: build the request object, wrap it in a
        // one-element object array and pass it to AppInvoker.CallServer with the message ID cast
        // to int. Replies are not handled in these methods.
        CSMsgRequestHunterInfo msg = new CSMsgRequestHunterInfo();
        object[] oo = { msg };
        AppInvoker.CallServer((int)MessageKind.ID_CSMsgRequestHunterInfo, oo);
    }

    private void SendBarInfoMsg()
    {
        CSMsgReqDrawInfo msg = new CSMsgReqDrawInfo();
        object[] oo = { msg };
        AppInvoker.CallServer((int)MessageKind.ID_CSMsgReqDrawInfo, oo);
    }

    // 发送联盟boss祝福信息
    private  void SendUnionBossInSkillfo()
    {
        CSMsgReqGroupSkillInfo msg = new CSMsgReqGroupSkillInfo();
        object[] oo = { msg };
        AppInvoker.CallServer((int)MessageKind.ID_CSMsgReqGroupSkillInfo, oo);
    }

    // 发送功能开启信息
    private  void SendOpenFunctionInfo()
    {
        Net.CSMsgReqOpenFunctionInfo msg = new Net.CSMsgReqOpenFunctionInfo();
        object[] oo = { msg };
        AppInvoker.CallServer((int)MessageKind.ID_CSMsgReqOpenFunctionInfo, oo);
    }

    // 发送收集的信息
    public void SendLuckDrawHotInfo()
    {
        Net.CSMsgReqLuckDrawHotInfo msg = new Net.CSMsgReqLuckDrawHotInfo();
        object[] oo = { msg };
        AppInvoker.CallServer((int)MessageKind.ID_CSMsgReqLuckDrawHotInfo, oo);
    }

    // 金币装备信息
    public  void SendGetEquipMoney()
    {
        Net.CSMsgReqEquipMoneys msg = new Net.CSMsgReqEquipMoneys();
        object[] oo = { msg };
        AppInvoker.CallServer((int)MessageKind.ID_CSMsgReqEquipMoneys, oo);
    }

    public void SendGetReloadVerMsg()
    {
        Net.C2SMsgReqGetReloadVer msg = new Net.C2SMsgReqGetReloadVer();
        object[] oo = { msg };
        AppInvoker.CallServer((int)Net.MessageKind.ID_C2SMsgReqGetReloadVer, oo);
    }

    /// <summary>
    /// 发送获取领取票数据
    /// </summary>
    public  void SendGetActiveDataMsg()
    {
        // The flag is cleared before the message goes out, so repeat calls send nothing until
        // m_bCanSendGetRechargeData is set true again.
        if (m_bCanSendGetRechargeData == false)
            return;
        m_bCanSendGetRechargeData = false;
        Net.C2SMsgReqRechargeGetActiveData msg = new Net.C2SMsgReqRechargeGetActiveData();
        object[] oo = { msg };
        AppInvoker.CallServer((int)Net.MessageKind.ID_C2SMsgReqRechargeGetActiveData, oo);
    }

    /// <summary>
    /// 发送获得充值界面数据
    /// </summary>
    public  void SendGetsGetChargeListMsg()
    {
        Net.C2SMsgReqRechargeGetAllInfo msg = new Net.C2SMsgReqRechargeGetAllInfo();
        object[] oo = { msg };
        AppInvoker.CallServer((int)Net.MessageKind.ID_C2SMsgReqRechargeGetAllInfo, oo);
    }

   
    public void SendGetLadderDefenceInfo()
    {
        Net.C2SReqLadderDefenceInfo msg = new Net.C2SReqLadderDefenceInfo();
        object[] oo = { msg };
        AppInvoker.CallServer((int)Net.MessageKind.ID_C2SReqLadderDefenceInfo, oo);
    }
    public void SendGetLadderSeasonReward()
    {
        Net.C2SMsgReqLadderSeasonReward msg = new Net.C2SMsgReqLadderSeasonReward();
        object[] oo = { msg };
        AppInvoker.CallServer((int)Net.MessageKind.ID_C2SMsgReqLadderSeasonReward, oo);
    }

    // 发送分享获得的标记
    public  void SendGetShareFlag()
    {
        // Querying the share flag is a share request of type 3.
        SendShareMsg(3);
    }

    public  void GetShareText(int nID, int nV1 = 0, int nV2 = 0)
    {
        // The share text starts from a ShowMessage template chosen by nID. Each lookup that
        // reports an error leaves its string empty rather than stopping the share.
        string strInfo = "";
        CData_ShowMessage_Element Info = CData_ShowMessage.GetInstance().GetValue_ByID(nID);
        if (!Info.GetError())
        {
            strInfo = Info.m_Message;
        }
        string strQuality = "";
        // The quality key comes from integer division: nV1 = 25 gives "HeroQuality2". The same nV1
        // is also looked up as a hero ID for the hero name.
        CData_AttributeName_Element DataQuaility = DataHelper.GetValue_ByIndex_AttributeName("HeroQuality" + nV1 / 10);
        if (!DataQuaility.GetError())
        {
                strQuality = DataQuaility.m_Name;
        }
        string strHeroName = "";
        CData_Hero_Element DataHero = CData_Hero.GetInstance().GetValue_ByID(nV1);
        if (!DataHero.GetError())
        {
           strHeroName = DataHero.m_Name;
        }
        // Only the listed IDs fill the template's placeholders; any other nID shares the template
        // text unchanged. A missing template stays an empty string, and formatting an empty string
        // returns an empty string.
        switch (nID)
        {
            case 30002:
                strInfo = string.Format(strInfo, nV1);
                break;
            case 30003:
                strInfo = string.Format(strInfo, strHeroName, strQuality);
                break;
            case 30004:
                strInfo = string.Format(strInfo, strHeroName, nV2);
                break;
            case 30005:
                strInfo = string.Format(strInfo, strHeroName);
                break;
            case 30006:
                strInfo = string.Format(strInfo, nV1);
                break;
            case 30007:
                // For 30007, the reward index comes from the player's current PVP points. If no
                // reward row is found, the template is shared without formatting.
                int nLv = Mgr.UI.GetPanel<CIntroduction>(FrameID.FRAME_INTRODUCTION).GetCurRankRewardIndex(0, PVPRankTypes.PVP_Rank_DEFAULT, (int)UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint);
                CData_PvpRankReward_Element des = CData_PvpRankReward.GetInstance().GetValue_ByPackTypeAndPackId(PVPRankTypes.PVP_Rank_DEFAULT, nLv);
                if (!des.GetError())
                    strInfo = string.Format(strInfo, des.m_ShowName);
                break;
        }
        SdkConector.SdkShareToSNS(strInfo);
    }

    // 发送分享
    public  void SendShareMsg(byte ucType)
    {
        ILog.Warn( "-------------------Unity SendShareMsg");
        Net.CSMsgRequestShare msg = new Net.CSMsgRequestShare();
        // m_ucType selects the kind of share request; SendGetShareFlag passes 3.
        msg.m_ucType = ucType;
        object[] oo = { msg };
        AppInvoker.CallServer((int)Net.MessageKind.ID_CSMsgRequestShare, oo);
    }

    public  void SendGetWorldRand()
    {
        // These two requests carry no message object, only an empty argument array.
        AppInvoker.CallServer((int)UnitySystemConf.MessageKind.ID_C2SMsgReqWorldRank, new object[] { });
    }

    public  void SendGetRankMatchNum()
    {
        AppInvoker.CallServer((int)UnitySystemConf.MessageKind.ID_C2SMsgReqMatchRankPlayerNum, new object[] { });
    }

    // 发送联盟信息
    public  void SendUnionInfoMsg()
    {
        // When the army-group function is not open, no group request is sent and
        // CheckLocalNotifications runs instead.
        if (!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_ArmyGroup, false))
        {
            CheckLocalNotifications();
            return;
        }
        CSMsgRequestGetGroupInfo msg = new CSMsgRequestGetGroupInfo();
        // Type 0 and page 0 request the first page of group info.
        msg.ucType = 0;
        msg.ucPage = 0;
        object[] oo = { msg };
        AppInvoker.CallServer((int)MessageKind.ID_CSMsgRequestGetGroupInfo, oo);
    }

    // 发送跨服联盟战的信息
    public  void SendUnionFinalFlag()
    {
        Net.CSMsgReqFinalOpenFlag msg = new Net.CSMsgReqFinalOpenFlag();
        object[] oo = { msg };
        AppInvoker.CallServer((int)Net.MessageKind.ID_CSMsgReqFinalOpenFlag, oo);
    }

    public void OnCommAtlasLoad(GameObject obj)
    {
        Mgr.UI.OnCommonAtlasLoadComplete(obj);
    }

    void CreatMainCityUI(GameObject go)
    {
        // The guard keeps a single UIMainCity, so repeat calls return early.
        if (mainCity != null)
        {
            return;
        }
        // NGUITools.AddChild parents the new object under the UI root. Unity throws when assigning
        // a tag that is not defined in the project's tag list.
        GameObject Logic = NGUITools.AddChild(Mgr.UI.Root.gameObject, new GameObject());
        Logic.name = "HeroMainUILogic";
        Logic.tag = "MainCityLogic";

        mainCity = Logic.AddComponent<UIMainCity>();
    }

    void LoadMap()
    {
        // Requests the world map for the map ID stored in Mgr.Prop.WorldMap.
        Mgr.RPC.Remote.worldMap(Mgr.Prop.WorldMap.MapID);
    }

    /// <summary>
    /// Unity calls this after a scene loads. It resets the camera field of view, notifies the main
    /// city, then runs Inst.
    /// </summary>
    void OnLevelWasLoaded()
    {
        Mgr.UI.Root.SetCameraFov();
        if (mainCity != null)
        {
            mainCity.LevelWasLoaded();
        }
        Inst();
    }

    public void Inst()
    {
        // A loaded scene name containing "5_" is treated as a fight scene here. The isStartFight
        // check stops the setup from running again while it is already set.
        if (Application.loadedLevelName.Contains("5_") && !isStartFight)
        {
            // The fight prefab is fetched from the pool the first time. On later passes, a fight
            // object left over from an earlier battle is destroyed before FightStart creates a new
            // one.
            if (gamerun == null)
            {
                gamerun = UIPrefabPool.Instance().GetResObj(Enum_PrefabName.UI_GameRun);
            }
            else if (fightLogicObj != null)
            {
                Destroy(fightLogicObj);
                fightLogicObj = null;
            }
            isStartFight = true;
        }
        else
        {
            // Any other scene clears isStartFight, so the next fight scene runs the setup again.
            isStartFight = false;
        }

        UISceneLoading.Instance.ChangeScene(UISceneLoading.Instance.m_SceneType);
        UISceneLoading.Instance.PalyBGMusic(UISceneLoading.Instance.m_SceneType);

        // VFX filtering runs only outside the main city. GameObject.Find returns null when no
        // object named VFX exists.
        if (UISceneLoading.Instance.m_SceneType != SceneType.mainCity)
        {
            GameObject rootObj = GameObject.Find("VFX");
            EffUtil.FilterLowPerfomanceObj(rootObj);
        }
    }

    public void FightStart()
    {
        isStartFight = true;
        // gamerun must already have been set by Inst, or there is nothing to instantiate. The copy
        // is activated before the battle components are attached.
        fightLogicObj = Instantiate(gamerun) as GameObject;
        fightLogicObj.SetActive(true);

        // 战斗的初始化工作
        Transform battleControl = fightLogicObj.transform.FindChild("BetterControl");
        // Each battle component is added only if missing, so a prefab that already carries them
        // gets no duplicates. If the BetterControl child is absent, no components are added, but
        // the guide summon is still sent.
        if (null != battleControl)
        {
            // ai 初始化
            GameObject battleNode = battleControl.gameObject;
            BetterMain battleMain = battleNode.GetComponent<BetterMain>();
            if (null == battleMain)
            {
                battleMain = battleNode.AddComponent<BetterMain>();
            }

            // 震动相机
            ShakeCamera shake = battleNode.GetComponent<ShakeCamera>();
            if (null == shake)
            {
                shake = battleNode.AddComponent<ShakeCamera>();
            }

            // 战斗状态控制
            StateController stateControl = battleNode.GetComponent<StateController>();
            if (null == stateControl)
            {
                stateControl = battleNode.AddComponent<StateController>();
            }

            // create brain monster
            BetterCreater creater = battleNode.GetComponent<BetterCreater>();
            if (null == creater)
            {
                creater = battleNode.AddComponent<BetterCreater>();
            }
        }

        // 放一个引导宠物
        LeadSummon.Instance().SendChangeSummon(StaticMethod.GetCurPetID());
    }

    public override void ChangeScenes(int indexss)
    {
        // Each scene-change request starts StartGame as a new coroutine, so its stages check
        // bLoadedAsset and firstLogIn afresh every time.
        StartCoroutine(StartGame());
    }

    public void SetMsgIDLockMap(MessageKind iSendMsgID, MessageKind iRevMsgID)
    {
        int nSendMsgID = (int)iSendMsgID;
        int nRevMsgID = (int)iRevMsgID;

        // A sent ID can map to several reply IDs, which accumulate in its list. Registering the
        // same pair twice stores it twice, and lookup still matches.
        if (MsgIDMap.ContainsKey(nSendMsgID))
        {
            MsgIDMap[nSendMsgID].Add(nRevMsgID);
        }
        else
        {
            List<int> pList = new List<int>();
            pList.Add(nRevMsgID);

            MsgIDMap.Add(nSendMsgID, pList);
        }
    }

    public bool IsCanUnLock(MessageKind iRevMsgID)
    {
        bool bIsCan = false;
        // A server show-message reply unlocks regardless of which request is pending.
        if (iRevMsgID == MessageKind.ID_S2C_SHOWMSG)        // 服务器错误信息
        {
            bIsCan = true;
        }
        else
        {
            // The pending send ID is read from the wait window. Example: with the pair (A, B)
            // registered and the window waiting on A, receiving B returns true, while receiving C
            // returns false and leaves the window open.
            int nSendMsgID = Mgr.UI.GetPanel<CMsgCDWindow>(UnitySystemConf.FrameID.FRAME_MSGCDWINDOW).nSendMsgID;
            int nRevMsgID = (int)iRevMsgID;
            if (MsgIDMap.ContainsKey(nSendMsgID))
            {
                for (int i = 0; i < MsgIDMap[nSendMsgID].Count; i++)
                {
                    if (MsgIDMap[nSendMsgID][i] == nRevMsgID)
                    {
                        bIsCan = true;
                        break;
                    }
                }
            }
        }

        if (bIsCan)
        {
            // When unlocking, the wait window is closed and its stored messages are cleared.
            Mgr.UI.GetPanel<CMsgCDWindow>(UnitySystemConf.FrameID.FRAME_MSGCDWINDOW).Close();
            Mgr.UI.GetPanel<CMsgCDWindow>(UnitySystemConf.FrameID.FRAME_MSGCDWINDOW).ClearMsg(true);
        }

        return bIsCan;
    }
}
