/*
 * Drives the move from login into the game and holds the client's outgoing request helpers and its
 * scene hooks. ChangeScenes starts the StartGame coroutine. StartGame picks a tutorial battle or a
 * main-city load, waits on resource and hero-data flags, builds the main-city UI once, and on the
 * first login after role creation sends a batch of info requests. The Send methods wrap a request
 * object in an object array and pass it to AppInvoker.CallServer with its message ID.
 * OnLevelWasLoaded runs Inst, which loads the battle prefab that FightStart later instantiates,
 * and SetMsgIDLockMap and IsCanUnLock pair sent and received message IDs to close the message wait
 * window.
 */
using UnityEngine;
using UnitySystemConf;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class GameAllEx : GameBaseAll
{
    public IEnumerator StartGame()
    {
        Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).Close();

        // IsNewAccount is read once into a local, so clearing it further down does not change
        // which branch this run takes.
        bool tutorial = IsNewAccount;

        if (!tutorial)
        {
            // Polls once per frame until hero property data has at least one entry. There is no
            // timeout, so the coroutine keeps yielding until that data arrives.
            while (Data_HeroProperty.GetData().m_Data.Count == 0)
            {
                yield return null;
            }
            UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, false);
            UISceneLoading.Instance.StartProgress(500);
        }
        else
        {
            // The first tutorial entry starts the tutorial battle; a role made on the create-role
            // scene goes on to the main city.
            if (firstLogIn == 0)
            {
                SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken102);
                //新手场景 第一场战斗
                SystemGlobal.s_BattleType = BattleType.BaType_TUTORIAL;
                // If the hero selection panel is null, no battle or scene load is started in this
                // branch.
                SelHeroFrame hero = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
                if (hero != null)
                {
                    //开始进入新手战斗直接开始副本
                    if (Mgr.Prop.WorldMap.m_passID == 1)
                    {
                        // Writes the main hero ID into the last slot of tutorial hero arrays 1, 2
                        // and 4, then starts the pass-1 battle with array 2. The byte cast keeps
                        // only the low 8 bits of the ID.
                        SystemGlobal.s_Tutor1Heros[SystemGlobal.s_Tutor1Heros.Length - 1] = (byte)Data_HeroProperty.MainHeroID;
                        SystemGlobal.s_Tutor2Heros[SystemGlobal.s_Tutor2Heros.Length - 1] = (byte)Data_HeroProperty.MainHeroID;
                        SystemGlobal.s_Tutor4Heros[SystemGlobal.s_Tutor4Heros.Length - 1] = (byte)Data_HeroProperty.MainHeroID;
                        hero.directSetSelHeros( SystemGlobal.s_Tutor2Heros);
                        // Waits 0.2 seconds between setting the selected heroes and starting the
                        // battle.
                        yield return new WaitForSeconds(0.2f);
                        hero.OnBattleBegin(false);
                        UISceneLoading.Instance.StartProgress(300);
                        // Only the pass-1 path clears IsNewAccount. Pass 3 leaves it set.
                        IsNewAccount = false;
                    }
                    else if (Mgr.Prop.WorldMap.m_passID == 3)
                    {
                        hero.directSetSelHeros(SystemGlobal.s_Tutor3Heros);
                        yield return new WaitForSeconds(0.2f);
                        hero.OnBattleBegin(false);
                        UISceneLoading.Instance.StartProgress(300);
                    }
                    else
                    {
                        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, false);
                        UISceneLoading.Instance.StartProgress(400);
                    }
                }
            }
            else if (UISceneLoading.Instance.m_SceneType == SceneType.CreatPlayer)
            {
                // If firstLogIn is not 0 and the scene type is not CreatPlayer, neither branch
                // starts a scene load here.
                UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, false);
                UISceneLoading.Instance.StartProgress(400);
            }
        }

        // bLoadedAsset is set true below, so the resource wait, the UI creation and the atlas
        // unloads run only on the first call. Later calls only mark loading as ended.
        if (!bLoadedAsset)
        {
            while (UISceneLoading.Instance.bPreLoadCommonRes == false)
            {
                yield return null;
            }
            // Runs only after common resources are preloaded. It then polls each frame until the
            // change-map reload reports ready.
            Game.ResourceManager.Instance.UpdateMainHero();
            UISceneLoading.Instance.StartProgress(0);
            while (!Game.ResourceManager.Instance.ChangemapReloadResourceReady())
            {
                yield return null;
            }

            // Yields one more frame before flagging the initial load as ended.
            yield return null;

            UISceneLoading.Instance.bInitLoadingEnd = true;
            
            while (UIPrefabPool.Instance().bInternational == false)
            {
                yield return null;
            }

            // CreatMainCityUI returns at once if mainCity already exists, so this cannot create a
            // second main-city object.
            CreatMainCityUI(null);

            bLoadedAsset = true;

            // Yields a frame after creating the main-city UI and before unloading the four atlas
            // prefabs.
            yield return null;

            UIPrefabPool.Instance().UnLoadUIPrefab(Enum_PrefabName.UI_PreAtlas);
            UIPrefabPool.Instance().UnLoadUIPrefab(Enum_PrefabName.UI_CommonAtlas);
            UIPrefabPool.Instance().UnLoadUIPrefab(Enum_PrefabName.UI_CommonAtlas2);
            UIPrefabPool.Instance().UnLoadUIPrefab(Enum_PrefabName.UI_CommonAtlas3);

            // Forces a GC before UnloadUnusedAssets. Assets still held by managed objects that are
            // now unreachable are then also eligible for unloading.
            System.GC.Collect();
            Resources.UnloadUnusedAssets();
        }
        else
        {
            UISceneLoading.Instance.bInitLoadingEnd = true;
        }

        // Waits for hero data again. The tutorial path did not wait earlier, so this wait also
        // covers it before the requests below.
        while (Data_HeroProperty.GetData().m_Data.Count == 0)
        {
            yield return null;
        }

        // Both flags are reset first, so a later StartGame run skips this batch of one-time
        // requests.
        if (1 == firstLogIn)
        {
            //创建英雄界面结束要初始化下第一次转服自动弹出公告信息
            IsNewAccount = false;
            firstLogIn = 0;

            Mgr.RPC.Remote.activity();

            SendGetPvpInfoMsg();

            SendGetGroupBattleInfoMsg();

            Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).SendGetHolidayInfo();          

            Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).ReqForUnionMoney();

            SendBarInfoMsg();

            SendRequestHunterInfo();

            SendUnionInfoMsg();
            
            SendGetEquipMoney();

            SendGetWorldRand();

            SendGetsGetChargeListMsg();

            SendOpenFunctionInfo();

            Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).SendGetNomanlandInfoMsg();

            SendGetRankMatchNum();

            SendGetShareFlag();

            CFriendSystem.Instance.Init();
         	CPVPEnter.Instance().SendGetPVPMsg(1, 0);
            Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX).SendMsgGetPassData();

            Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).SendGetActShopInfo(0); //兑换商店第一套

            TerritoryData.GetInstance().ReqAndNotOpenTerritory();
            
            CreatePlayerChat.GetInstance().InitShow();
            CreatePlayerChat.GetInstance().ReadForbittenAccountFromClient();

            Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).SendMsgLaddingInfo();
            Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).SendGetMysteryListInfo();
           
        }
    }

    //获取骑士兵团数据
    public void SendRequestHunterInfo()
    {
        // The request object is built empty, and its message ID alone selects the server handler.
        CSMsgRequestHunterInfo sdata = new CSMsgRequestHunterInfo();
        object[] @params = new object[] { sdata };
        AppInvoker.CallServer( (int)MessageKind.ID_C2S_REQ_HUNTER_INFO, @params );
    }

    //获取热点的数据(包含抢购商城，双刃剑，疯狂摇奖，个人Buff)
    private void SendBarInfoMsg()
    {
        CSMsgReqDrawInfo sdata = new CSMsgReqDrawInfo();
        object[] @params = new object[] { sdata };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_DRAWINFO, @params);
    }

    //获取兵团技能信息
    private void SendUnionBossInSkillfo()
    {
        CSMsgReqGroupSkillInfo sdata = new CSMsgReqGroupSkillInfo();
        object[] @params = new object[] { sdata };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GROUP_SKILL_INFO, @params);
    }

    //获取功能开放信息
    private void SendOpenFunctionInfo()
    {
        CSMsgReqOpenFunctionInfo sdata = new CSMsgReqOpenFunctionInfo();
        object[] @params = new object[] { sdata };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_OPEN_FUNCTION_INFO, @params);
    }
    //获取疯狂摇奖活动数据
    public void SendLuckDrawHotInfo()
    {
        CSMsgReqLuckDrawHotInfo sdata = new CSMsgReqLuckDrawHotInfo();
        object[] @params = new object[] { sdata };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_LUCK_DRAW_HOT_INFO, @params);
    }

    //武器货币获取
    public void SendGetEquipMoney()
    {
        CSMsgReqEquipMoneys sdata = new CSMsgReqEquipMoneys();
        object[] @params = new object[] { sdata };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_EQUIP_MONEYS, @params);
    }

    //reload version info
    public void SendGetReloadVerMsg()
    {
        C2SMsgReqGetReloadVer sdata = new C2SMsgReqGetReloadVer();
        object[] @params = new object[] { sdata };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_RELOAD_VER, @params);
    }

    public void SendGetActiveDataMsg()
    {
        // Acts as a one-shot gate. The flag drops to false before sending, so a later call returns
        // without a request unless the flag has been set true again.
        if (m_bCanSendGetRechargeData == false)
        {
            return;
        }
        m_bCanSendGetRechargeData = false;

        C2SMsgReqRechargeGetActiveData sdata = new C2SMsgReqRechargeGetActiveData();
        object[] @params = new object[] { sdata };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_RECHARGE_GET_ACTIVE_DATA, @params);
    }

    public void SendGetsGetChargeListMsg()
    {
        C2SMsgReqRechargeGetAllInfo sdata = new C2SMsgReqRechargeGetAllInfo();
        object[] @params = new object[] { sdata };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_RECHARGE_GET_ALL_INFO, @params);
    }

    public void SendGetLadderDefenceInfo()
    {
        C2SReqLadderDefenceInfo sdata = new C2SReqLadderDefenceInfo();
        object[] @params = new object[] { sdata };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_LADDER_DEFENCE_INFO, @params);
    }

    public void SendGetLadderSeasonReward()
    {
        C2SMsgReqLadderSeasonReward sdata = new C2SMsgReqLadderSeasonReward( );
        object[] @params = new object[] { sdata };
        AppInvoker.CallServer( (int)MessageKind.ID_C2S_REQ_LADDER_SEASON_REWARD, @params );
    }

    public void SendGetShareFlag()
    {
        // Sends share type 3 with no other payload.
        SendShareMsg(3);
    }

    /// <summary>
    /// Builds share text from message nID. nV1 is both the hero ID and the quality source: nV1 / 10
    /// picks the colour, so 25 gives "HeroQuality2". Missing table entries leave empty strings in
    /// the format arguments. The text goes to the device's share.
    /// </summary>
    public void GetShareText(int nID, int nV1 = 0, int nV2 = 0)
    {
        string strText = string.Empty;
        // If message nID is missing, strText stays empty, and formatting an empty string yields an
        // empty string.
        CData_ShowMessage_Element _data = CData_ShowMessage.GetInstance().GetValue_ByID(nID);
        if (_data.GetError() == false)
        {
            strText = _data.m_Message;
        }

        // 颜色
        string strColor = string.Empty;
        CData_AttributeName_Element colorData = DataHelper.GetValue_ByIndex_AttributeName("HeroQuality" + nV1 / 10);
        if (colorData.GetError() == false)
        {
            strColor = colorData.m_Name;
        }

        // 武将
        string heroname = string.Empty;
        CData_Hero_Element heroData = CData_Hero.GetInstance().GetValue_ByID(nV1);
        if (heroData.GetError() == false)
        {
            heroname = heroData.m_Name;   
        }

        // Only IDs 30002 to 30007 are formatted. Any other ID is shared with its raw table text.
        switch (nID)
        {
            case 30002:
                strText = String.Format(strText, nV1);
                break;
            case 30003:
                strText = String.Format(strText, heroname, strColor);
                break;
            case 30004:
                strText = String.Format(strText, heroname, nV2);
                break;            
            case 30005:
                strText = String.Format(strText, heroname);
                break;
            case 30006:
                strText = String.Format(strText, nV1);
                break;
            case 30007:
                // Looks up the reward tier for the player's current normal PvP points. If no
                // reward element matches, the text keeps its placeholders unfilled.
                int index = Mgr.UI.GetPanel<CIntroduction>(FrameID.FRAME_INTRODUCTION).GetCurRankRewardIndex((int)(UnitySystemConf.PvpGameModeType.PvpGameModeType_Normal), (int)PackType.PACK_PVP_NORMAL, (int)SystemData.m_PVPInfo.uiPvpPoint);

                CData_PvpRankReward_Element _PvpRankRewardElement = CData_PvpRankReward.GetInstance().GetValue_ByPackTypeAndPackId((int)PackType.PACK_PVP_NORMAL, index);
                if (_PvpRankRewardElement.GetError() == false)
                {
                    strText = String.Format(strText, _PvpRankRewardElement.m_ShowName);
                }
                break;
        }
        SdkConector.SdkShareToSNS(strText);
    }
    //请求分享
    public void SendShareMsg( byte ucType )
    {
        ILog.Warn("-------------------Unity SendShareMsg");

        CSMsgRequestShare sdata = new CSMsgRequestShare();
        // ucType is the only field set on the request.
        sdata.m_ucType = ucType;
        object[] @params = new object[] { sdata };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SHARE, @params);
    }

    //随机数接口
    public void SendGetWorldRand()
    {
        // Sends the message with an empty parameter array, so no request object is passed.
        object[] @params = new object[] { };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_WORLD_RAND, @params);
    }

    //新手期请求排名赛轮次  非新手期已不用此接口
    public void SendGetRankMatchNum() {
        object[] @params = new object[] { };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_RANK_MATCH_NUM, @params);
    }

    //请求兵团信息 在开启时间时才请求
    public void SendUnionInfoMsg()
    {
        // When the army group function is not open, it runs the local notification check and
        // returns without contacting the server.
        if (FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_ArmyGroup) == false)
        {
            CheckLocalNotifications();
            return;
        }

        CSMsgRequestGetGroupInfo sdata = new CSMsgRequestGetGroupInfo();
        // Requests type 0, page 0.
        sdata.ucType = 0;
        sdata.ucPage = 0;
        object[] @params = new object[] { sdata };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_INFO, @params);
    }

    //请求兵团最后阶段进入flag
    public void SendUnionFinalFlag()
    {
        CSMsgReqFinalOpenFlag stData = new CSMsgReqFinalOpenFlag();

        object[] @params = new object[] { stData };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_OPEN_FLAG, @params);
    }
   
    
    public void OnCommAtlasLoad(GameObject obj)
    {
        Mgr.UI.OnCommonAtlasLoadComplete(obj);      
    }

    void CreatMainCityUI(GameObject go)
    {
        if (mainCity != null)
        {
            return;
        }
        // Parents the logic object under the UI root, then names and tags it. The UIMainCity
        // component is stored in mainCity, which is what makes later calls return early.
        GameObject MainUILogic = NGUITools.AddChild(Mgr.UI.Root.gameObject, new GameObject());
        MainUILogic.name = "HeroMainUILogic";
        MainUILogic.tag = "MainCityLogic";
        mainCity = MainUILogic.AddComponent<UIMainCity>();
    }

    void LoadMap()
    {
        // Asks the server for the world map of the current MapID.
        Mgr.RPC.Remote.worldMap(Mgr.Prop.WorldMap.MapID);
    }

    /// <summary>
    /// Unity calls this after a scene loads. It sets the camera FOV, lets mainCity react to the
    /// load, and then runs Inst.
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
        // A scene whose loaded name contains "5_" counts as a battle scene unless a fight is
        // already flagged. On the first such scene the battle prefab is fetched from the pool. On
        // later ones the previous fight logic instance is destroyed.
        if (Application.loadedLevelName.Contains("5_")  && !isStartFight)
        {
            //创建战斗逻辑
            if (gamerun == null)
            {
                gamerun = UIPrefabPool.Instance().GetResObj(Enum_PrefabName.UI_GameRun);
            }
            else
            {
                if (fightLogicObj != null)
                {
                    GameObject.Destroy(fightLogicObj);
                    fightLogicObj = null;
                }
            }
            isStartFight = true;
        }
        else
        {
            // Any other scene, or a second call while isStartFight is true, clears isStartFight.
            isStartFight = false;
        }

        // Switches to and starts music for the scene type already stored on UISceneLoading, not
        // one derived from the loaded scene name.
        UISceneLoading.Instance.ChangeScene(UISceneLoading.Instance.m_SceneType);


        UISceneLoading.Instance.PalyBGMusic(UISceneLoading.Instance.m_SceneType);
        
        // In every scene except the main city, objects under the "VFX" object are filtered for
        // low-performance devices.
        if( UISceneLoading.Instance.m_SceneType != SceneType.mainCity )
        {
            GameObject VFX = GameObject.Find( "VFX" );
            EffUtil.FilterLowPerfomanceObj( VFX );
        }
    }

    public void FightStart()
    {
        isStartFight = true;
        // Instantiates the gamerun prefab that Inst loaded. If Inst has not loaded it yet, Unity's
        // Instantiate throws on the null original.
        fightLogicObj = Instantiate(gamerun) as GameObject;
        fightLogicObj.SetActive(true);
        // On the "BetterControl" child, adds any of the four control components that are missing,
        // so each exists once whether or not the prefab already had it.
        Transform _control = fightLogicObj.transform.FindChild("BetterControl");
        if (null != _control)
        {
            GameObject _control_gameObject = _control.gameObject;
            BetterMain _betterMain = _control_gameObject.GetComponent<BetterMain>();
            if (null == _betterMain)
            {
                _betterMain = _control_gameObject.AddComponent<BetterMain>();
            }
            ShakeCamera _shakeCamera = _control_gameObject.GetComponent<ShakeCamera>();
            if (null == _shakeCamera)
            {
                _shakeCamera = _control_gameObject.AddComponent<ShakeCamera>();
            }
            StateController _stateController = _control_gameObject.GetComponent<StateController>();
            if (null == _stateController)
            {
                _stateController = _control_gameObject.AddComponent<StateController>();
            }
            BetterCreater _betterCreater = _control_gameObject.GetComponent<BetterCreater>();
            if (null == _betterCreater)
            {
                _betterCreater = _control_gameObject.AddComponent<BetterCreater>();
            }
        }
        // Tells the server the current pet ID once the fight logic is set up.
        LeadSummon.Instance().SendChangeSummon(StaticMethod.GetCurPetID());
    }
  
    public override void ChangeScenes(int indexss)
    {
        // The scene index is ignored, and every call starts a new StartGame coroutine.
        StartCoroutine(StartGame());
    }

    // 消息解锁相关
    public void SetMsgIDLockMap(MessageKind iSendMsgID, MessageKind iRevMsgID)
    {
        // Maps a sent message ID to the list of reply IDs that unlock it. Repeated calls append,
        // so (A, B) then (A, C) gives A → [B, C], and duplicates are kept.
        int _iSendMsgID = (int)iSendMsgID;
        int _iRevMsgID = (int)iRevMsgID;
        if (MsgIDMap.ContainsKey(_iSendMsgID))
        {
            MsgIDMap[_iSendMsgID].Add(_iRevMsgID);
        }
        else
        {
            List<int> ListMsgID = new List<int>();
            ListMsgID.Add(_iRevMsgID);
            MsgIDMap.Add(_iSendMsgID, ListMsgID);
        }        
    }

    // 消息解锁相关
    public bool IsCanUnLock( MessageKind iRevMsgID )
    {
        bool IsSearch = false;
        // A show-message reply unlocks the window no matter which request is pending.
        if (MessageKind.ID_S2C_SHOWMSG == iRevMsgID)
        {//是否弹出提示
            IsSearch = true;
        }
        else
        {
            // Otherwise the pending request ID is read from the message wait window. The reply
            // unlocks only if it appears in that ID's list, and an unmapped send ID never matches.
            int _iSendMsgID = Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW).nSendMsgID;
            int _iRevMsgID = (int)iRevMsgID;

            if (MsgIDMap.ContainsKey(_iSendMsgID))
            {
                for( int i=0; i<MsgIDMap[_iSendMsgID].Count; i++ )
                {
                    if( MsgIDMap[_iSendMsgID][i] == _iRevMsgID )
                    {
                        IsSearch = true;
                        break;
                    }
                }             
            }          
        }
        if (IsSearch)
        {
            // On a match, the wait window is closed and its messages cleared before returning
            // true.
            Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW).Close();
            Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW).ClearMsg(true);
        }      
        return IsSearch;
    }
		
}
