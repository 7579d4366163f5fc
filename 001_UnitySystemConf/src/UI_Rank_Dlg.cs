/*
 * Drives a ranking dialog with three tabs: the player's ladder pool, a server-wide ladder list and
 * a friends list. InitView caches the UI_RankUI component and wires the buttons, Active records
 * which tab to open, and ActiveComplete selects that tab, replays the entry tweens and hides the
 * resource bar, which DeActive shows again. Selecting a tab goes through RefBtnState, which
 * destroys every row tracked in m_RankListUI before new rows are built. The pool tab sends a
 * server request and builds its rows only when ReceiveMsgLadderRankInPool runs, while the friends
 * tab builds its rows at once from the local friend cache.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Rank_Dlg : UIBasePanel
{


    public UI_RankUI m_UIInfo;

    /// <summary>
    /// Pool players from the last ladder response, keyed by their rank in the pool; it is replaced
    /// as a whole on each response and read by ShowRankInPool and AddRankListInfo.
    /// </summary>
    public Dictionary<int, PoolHeroDataDB_Simple> m_PlayerInfos = new Dictionary<int, PoolHeroDataDB_Simple>();

    /// <summary>
    /// Every row object this panel has created, mapped to an account ID for player rows or to a
    /// reward table ID for reward headers, so ClearUI can destroy them all when the tab changes.
    /// </summary>
    public Dictionary<GameObject, uint> m_RankListUI = new Dictionary<GameObject, uint>();

    public Dictionary<GameObject, uint> m_RankRewardListUI = new Dictionary<GameObject, uint>();


    //当前循环级别位置
    private int nRankRewardIndex = 0;

    /// <summary>
    /// Tab to open when activation completes; reset to RT_Null on each Active call so a missing
    /// argument opens no tab.
    /// </summary>
    private RankType m_CurRankType = RankType.RT_Null;

    //当前的类型
    public enum RankType
    {
        RT_Null = 0,
        RT_TapFriend,
        RT_TapServer,
        RT_RankNow
    };

    public UI_Rank_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        
    }

    /// <summary>
    /// The argument must be a boxed RankType or a boxed value of its underlying int type, since any
    /// other boxed type makes the unboxing cast throw. The value is stored before base.Active so it
    /// is ready when ActiveComplete runs.
    /// </summary>
    public override void Active(object arg)
    {
        m_CurRankType = RankType.RT_Null;
        if (arg != null)
        {
            m_CurRankType = (RankType)arg;
        }
        base.Active(arg);


    }
    /// <summary>
    /// Undoes the hiding done in ActiveComplete by bringing the resource bar back and switching it
    /// to show the PVP coin.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();

        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true);
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_PVP);
        ClearBGPic();
    }

    /// <summary>
    /// The tab is chosen after the base completion step, so the view is already set up when a tab
    /// handler clears and rebuilds rows.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        SelButton(m_CurRankType);

        ShowBGPic();
        playAA();

        //隐藏金币钻石显示
        Mgr.UI.DeActive(FrameID.FRAME_RESOURCEBAR);
    }

    /// <summary>
    /// Routes a tab value to the matching click handler as if its button were pressed. RT_Null
    /// opens nothing, and any value outside the enum falls back to the pool tab.
    /// </summary>
    public void SelButton(RankType rt)
    {
        RankType rankType = rt;
        switch (rankType)
        {
            case RankType.RT_TapFriend:
                UI_Rank_OnClick_Button_TapFriend(m_UIInfo.m_Button_TapFriend);
                break;
            case RankType.RT_TapServer:
                UI_Rank_OnClick_Button_TapServer(m_UIInfo.m_Button_TapServer);
                break;
            case RankType.RT_RankNow:
                UI_Rank_OnClick_Button_RankNow(m_UIInfo.m_Button_RankNow);
                break;
            case RankType.RT_Null:
                break;
            default:
                UI_Rank_OnClick_Button_RankNow(m_UIInfo.m_Button_RankNow);
                break;
        }
    }


    public override void RefreshView()
    {
        base.RefreshView();

    }

    public override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Moves the eight edge anchors outward by the adapt deltas. It returns early when the screen
    /// is not full screen but uses camera FOV, because no offset is wanted then.
    /// </summary>
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();

        if (m_UIInfo == null) return;

        ScreenAdapt kSA = GUIRoot.Instance.GetScreenAdapt();

        if (kSA.m_bUseFullScreen == false && kSA.m_bUseCameraFov == true) return;

        // 应用..
        if (bInitScreenAdapt == false)
        {
            bInitScreenAdapt = true;

            m_TopVec3 = m_UIInfo.m_Anchor_Top.transform.localPosition;
            m_TopLeftVec3 = m_UIInfo.m_Anchor_TopLeft.transform.localPosition;
            m_TopRightVec3 = m_UIInfo.m_Anchor_TopRight.transform.localPosition;
            m_BottomVec3 = m_UIInfo.m_Anchor_Bottom.transform.localPosition;
            m_BottomLeftVec3 = m_UIInfo.m_Anchor_BottomLeft.transform.localPosition;
            m_BottomRightVec3 = m_UIInfo.m_Anchor_BottomRight.transform.localPosition;
            m_LeftVec3 = m_UIInfo.m_Anchor_Left.transform.localPosition;
            m_RightVec3 = m_UIInfo.m_Anchor_Right.transform.localPosition;
        }


        // 全屏时才调整
        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0, kSA.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-kSA.m_fAdaptDeltaX, kSA.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(kSA.m_fAdaptDeltaX, kSA.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0, -kSA.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-kSA.m_fAdaptDeltaX, -kSA.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(kSA.m_fAdaptDeltaX, -kSA.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-kSA.m_fAdaptDeltaX, 0, 0);
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(kSA.m_fAdaptDeltaX, 0, 0);

    }


    /// <summary>
    /// The UI_RankUI component must be fetched before the listeners are bound and before
    /// SetScreenAdapt, because both read its fields.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_RankUI>();


        UIEventListener.Get(m_UIInfo.m_Button_TapServer.gameObject).onClick = UI_Rank_OnClick_Button_TapServer;
        UIEventListener.Get(m_UIInfo.m_Button_TapFriend.gameObject).onClick = UI_Rank_OnClick_Button_TapFriend;
        UIEventListener.Get(m_UIInfo.m_Button_RankList.gameObject).onClick = UI_Rank_OnClick_Button_RankList;
        UIEventListener.Get(m_UIInfo.m_Button_get.gameObject).onClick = UI_Rank_OnClick_Button_get;
        UIEventListener.Get(m_UIInfo.m_Button_Myget.gameObject).onClick = UI_Rank_OnClick_Button_Myget;
        UIEventListener.Get(m_UIInfo.m_Button_RankNow.gameObject).onClick = UI_Rank_OnClick_Button_RankNow;

        UIEventListener.Get(m_UIInfo.m_Button_Instruction.gameObject).onClick = UI_Rank_OnClick_Button_Instruction;

        SetScreenAdapt();

        // The instruction panel starts hidden; reward headers show their own copy only while their
        // instruction button is held, through ShowInstruction.
        m_UIInfo.m_GameObject_Ins.SetActive(false);
    }


    void UI_Rank_OnClick_Button_Instruction(GameObject go)
    {
    }

    /// <summary>
    /// Requests the ladder pool ranking from the server. No rows are built here, because they
    /// appear when ReceiveMsgLadderRankInPool handles the response.
    /// </summary>
    void UI_Rank_OnClick_Button_RankNow(GameObject go)
    {
        RefBtnState(go);

        C2SReqLadderRankInPool Msg = new C2SReqLadderRankInPool();

        object[] param = { Msg };

        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_LADDER_RANKINPOOL, param);

        UIScrollView UV = m_UIInfo.m_Panel.GetComponent<UIScrollView>();
        if (UV != null)
        {
            UV.ResetPosition();
        }
        

    }
    void UI_Rank_OnClick_Button_Myget(GameObject go)
    {
    }

    /// <summary>
    /// Restarts the position tweens of the rank panel, the top anchor and the self-info block from
    /// their start, so the entry animation plays again on every activation. Any part without a
    /// tween is skipped.
    /// </summary>
    void playAA()
    {
        TweenPosition TP = m_UIInfo.m_RankPanel.GetComponent<TweenPosition>();
        if (TP != null)
        {
            TP.ResetToBeginning();
            TP.PlayForward();
        }

        TP = m_UIInfo.m_Anchor_Top.GetComponent<TweenPosition>();
        if (TP != null)
        {
            TP.ResetToBeginning();
            TP.PlayForward();
        }

        TP = m_UIInfo.m_RankInfoMySelf.GetComponent<TweenPosition>();
        if (TP != null)
        {
            TP.ResetToBeginning();
            TP.PlayForward();
        }
    }
    /// <summary>
    /// Only resets the shared list and sends a ladder rank request through the CCommonRankList
    /// panel, and this panel builds no rows for this tab.
    /// </summary>
    void UI_Rank_OnClick_Button_TapServer(GameObject go)
    {
        UIScrollView UV = m_UIInfo.m_Panel.GetComponent<UIScrollView>();
        if (UV != null)
        {
            UV.ResetPosition();
        }

        RefBtnState(go);
        byte ucType = (byte)CCommonRankList.RankType.RT_PVPLadding;
        Mgr.UI.GetPanel<CCommonRankList>(FrameID.FRAME_COMMONRANKLIST).SendGetRankInfoMsg(ucType);
    }
    /// <summary>
    /// Unlike the pool tab, the friend list is built at once from cached friend data, with no
    /// server round trip.
    /// </summary>
    void UI_Rank_OnClick_Button_TapFriend(GameObject go)
    {

        UIScrollView UV = m_UIInfo.m_Panel.GetComponent<UIScrollView>();
        if (UV != null)
        {
            UV.ResetPosition();
        }

        RefBtnState(go);
        ShowFriendRankList(1);
    }
    /// <summary>
    /// This button closes the dialog, and DeActive restores the resource bar.
    /// </summary>
    void UI_Rank_OnClick_Button_RankList(GameObject go)
    {


        DeActive();
    }
    void UI_Rank_OnClick_Button_get(GameObject go)
    {
    }

    /// <summary>
    /// Destroys the old rows first, then disables the button of the chosen tab so it cannot be
    /// clicked again, and enables the other two. The title labels follow the chosen button. The
    /// current-rank label text comes from the "RankName" format filled with the PVP rank name of
    /// the player's ladder index, and it stays unchanged when either table lookup fails.
    /// </summary>
    void RefBtnState(GameObject go)
    {
        ClearUI();

        UIButton btn = m_UIInfo.m_Button_TapFriend.GetComponent<UIButton>();
        if (btn != null)
        {
            btn.isEnabled = (go == m_UIInfo.m_Button_TapFriend ? false : true);
        }



        m_UIInfo.m_Label_TitleServer.gameObject.SetActive(go == m_UIInfo.m_Button_TapServer);
        btn = m_UIInfo.m_Button_TapServer.GetComponent<UIButton>();
        if (btn != null)
        {
            btn.isEnabled = (go == m_UIInfo.m_Button_TapServer ? false : true);
        }

        btn = m_UIInfo.m_Button_RankNow.GetComponent<UIButton>();
        if (btn != null)
        {
            btn.isEnabled = (go == m_UIInfo.m_Button_RankNow ? false : true);
        }



        m_UIInfo.m_Label_TitleFriend.gameObject.SetActive(go == m_UIInfo.m_Button_TapFriend);
        m_UIInfo.m_Label_NoInRank.gameObject.SetActive(false);
        m_UIInfo.m_Label_RankNow.gameObject.SetActive(go == m_UIInfo.m_Button_RankNow);

        CData_PVPArenaSetting_Element Element = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID((int)UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);

        if (!Element.GetError())
        {
            CData_AttributeName_Element eu = CData_AttributeName.GetInstance().GetValue_ByIndex("RankName");
            if (!eu.GetError())
            {
                m_UIInfo.m_Label_RankNow.text = String.Format(eu.m_Name, Element.m_PVPRankName);
            }
        }
    }




    /// <summary>
    /// Turns each ranked player in the response into simple pool data keyed by rank. The stored map
    /// is replaced only after the whole conversion is done.
    /// </summary>
    public void ReceiveMsgLadderRankInPool(Packet stPacket)
    {
        CCSMsgResLadderRankInPool msg = (CCSMsgResLadderRankInPool)PackUtil.Unpack(typeof(CCSMsgResLadderRankInPool), stPacket);

        Dictionary<int, PoolHeroDataDB_Simple> simpleInfos = new Dictionary<int, PoolHeroDataDB_Simple>();
        foreach(KeyValuePair<int,UnitySystemConf.SystemData.PlayerRankInfo> elemTmp in msg.m_vecPlayers)
        {
        	simpleInfos.Add(elemTmp.Key,StaticMethod.ToPoolHeroDataDB_Simple(elemTmp.Value));
        }
        m_PlayerInfos = simpleInfos;

        
        // A ladder index of 0 is shown as arena 1, so the reward bands of the first arena are
        // listed.
        int ArenaID = UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex;
        if (ArenaID == 0)
        {
            ArenaID = 1;
        }
        ShowRankInPool(ArenaID);
    }


    /// <summary>
    /// Fills a reward header row from the reward table entry picked by pack type, arena and ID. The
    /// diamond reward goes in first when it is positive. Each item ID is added only if it is not
    /// already present, so a repeated ID keeps the first count. Icons are drawn only for non-zero
    /// keys, 100 units apart along x.
    /// </summary>
    void AddRankRewardInfo(GameObject go, int nPackType, int ArenaID, int ID)
    {
        UI_RankUI.UI_RankRankReward info = go.GetComponent<UI_RankUI.UI_RankRankReward>();

        CData_PVPArenaReward_Element element = CData_PVPArenaReward.GetInstance().GetValue_ByPackTypeAndArenaIDAndID(nPackType, ArenaID, ID);

        if (!element.GetError())
        {
            Dictionary<int, int> ii = new Dictionary<int, int>();
            if (element.m_DiamondReward > 0f)
            {
                ii.Add((int)UnitySystemConf.EItemType.ItemType_Diamond, (int)element.m_DiamondReward);
            }

            if (!ii.ContainsKey(element.m_ItemID1))
            {
                ii.Add(element.m_ItemID1, element.m_ItemNums1);
            }
            if (!ii.ContainsKey(element.m_ItemID2))
            {
                ii.Add(element.m_ItemID2, element.m_ItemNums2);
            }
            if (!ii.ContainsKey(element.m_ItemID3))
            {
                ii.Add(element.m_ItemID3, element.m_ItemNums3);
            }

            int index = 0;
            foreach (KeyValuePair<int, int> kv in ii)
            {
                if (kv.Key != 0)
                {
                    Vector3 vPos = new Vector3(index * 100, 0f);
                    StaticMethod.CreateItemIcon(kv.Key, kv.Value, info.m_GameObject_ItemPos, vPos);
                    index++;
                }
            }

            // Builds the rank text of the band: a single number when both bounds are equal, such
            // as "5", or a range such as "4-10". When the upper bound is 99999, the "RankReward1"
            // text formatted with the lower bound is used instead.
            string RankStr = element.m_ArenaRankPre.ToString();
            if (element.m_ArenaRankPre != element.m_ArenaRank)
            {
                RankStr = element.m_ArenaRankPre + "-" + element.m_ArenaRank;
                if (element.m_ArenaRank == 99999)
                {
                    CData_AttributeName_Element et = CData_AttributeName.GetInstance().GetValue_ByIndex("RankReward1");
                    if (!et.GetError())
                    {
                        RankStr = String.Format(et.m_Name, element.m_ArenaRankPre);
                    }
                }
            }

            {
                CData_AttributeName_Element et = CData_AttributeName.GetInstance().GetValue_ByIndex("RankReward");
                if (!et.GetError())
                {
                    info.m_Label_RankReward.text = String.Format(et.m_Name, RankStr);
                }

                et = CData_AttributeName.GetInstance().GetValue_ByIndex("RankInstruction");
                if (!et.GetError())
                {
                    info.m_Label_Ins2.text = String.Format(et.m_Name, element.m_NeedPoints, RankStr);
                }

                // The reward header is tracked in m_RankListUI under its table ID, so ClearUI
                // destroys it together with the player rows. This happens even when the table
                // lookup fails and the row stays empty.
                UIEventListener.Get(info.m_Button_Instruction).onPress = ShowInstruction;
            }
        }
        m_RankListUI.Add(go, (uint)ID);

    }


    /// <summary>
    /// Bound as an NGUI onPress handler, so it receives true on press and false on release. The
    /// sibling "m_GameObject_Ins" object is therefore visible only while the button is held.
    /// </summary>
    void ShowInstruction(GameObject go, bool bonpress)
    {
        GameObject parent = go.transform.parent.FindChild("m_GameObject_Ins").gameObject;
        parent.SetActive(bonpress);
    }

    /// <summary>
    /// Lays the list out top to bottom by lowering AddpH: each reward band gets a header, followed
    /// by the pool players whose rank falls inside that band. For example, a band with two players
    /// puts its header at 0, the players at -69 and -155, and the next header at -224. A band with
    /// no players puts the next header at -52.
    /// </summary>
    void ShowRankInPool(int ArenaID)
    {
        nRankRewardIndex = 0;
        int AddpH = 0;
        Dictionary<int, CData_PVPArenaReward_Element> kv = CData_PVPArenaReward.GetInstance().GetValue_ByPackTypeAndArenaID((int)EMPackType.EMPT_Ladder, ArenaID);
        foreach (KeyValuePair<int, CData_PVPArenaReward_Element> elemTmp in kv)
        {
            GameObject rankRewardObj = (GameObject)GameObject.Instantiate(m_UIInfo.m_RankRewardxx.gameObject);
            rankRewardObj.transform.parent = m_UIInfo.m_Playerpos.transform;
            rankRewardObj.transform.localScale = Vector3.one;
            rankRewardObj.transform.localPosition = new Vector3(0, AddpH, 0);
            if (!rankRewardObj.activeSelf)
            {
                rankRewardObj.SetActive(true);
            }

            AddRankRewardInfo(rankRewardObj, (int)EMPackType.EMPT_Ladder, ArenaID, elemTmp.Value.m_ID);

            bool bfirst = true;
            // Every reward band scans the whole player map, so a player whose rank falls inside
            // two overlapping bands gets a row in each.
            foreach (KeyValuePair<int, PoolHeroDataDB_Simple> kvTemp in m_PlayerInfos)
            {
                if (kvTemp.Key >= elemTmp.Value.m_ArenaRankPre && kvTemp.Key <= elemTmp.Value.m_ArenaRank)
                {
                    //创建排行对象
                    GameObject rankInfoObj = (GameObject)GameObject.Instantiate(m_UIInfo.m_RankInfoxx.gameObject);
                    rankInfoObj.transform.parent = m_UIInfo.m_Playerpos.transform;
                    rankInfoObj.transform.localScale = Vector3.one;
                    if (!rankInfoObj.activeSelf)
                    {
                        rankInfoObj.SetActive(true);
                    }

                    AddRankListInfo(rankInfoObj, kvTemp.Key);

                    if (bfirst)
                    {
                        AddpH += -69;
                        bfirst = false;
                    }
                    else
                    {
                        AddpH += -86;
                    }

                    rankInfoObj.transform.localPosition = new Vector3(0, AddpH, 0);

                 }

            }
            if (bfirst == true)
            {
                AddpH += -52;
            }
            else
            {
                AddpH += -69;
            }
        }


        m_UIInfo.m_Label_NoInRank.gameObject.SetActive(false);
        // Shows the player's own block using the stored m_iRankTempNO rank; a value of 0 shows the
        // not-ranked label in place of a number.
        ShowMyInfo(UnitySystemConf.SystemData.m_iRankTempNO, false);
    }



    /// <summary>
    /// Sorts the friends by m_uiLadderScoreSort from highest to lowest and leaves one free slot for
    /// the player. The player's score is the ladder index times 10000 plus the score, so ladder 2
    /// with 150 points gives 20150.
    /// </summary>
    void ShowFriendRankList(byte bType)
    {
        List<FriendClient> vecTemp = new List<FriendClient>(CFriendSystem.Instance.m_friendsInfo.m_vecFriends.Values);
        List<FriendClient> vec = new List<FriendClient>(vecTemp);
        vec.Sort((FriendClient s1, FriendClient s2) =>
        {
            return s2.m_uiLadderScoreSort.CompareTo(s1.m_uiLadderScoreSort);
        }
    );

        uint nMyScore = UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex * 10000u + UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore;
        int i = 0;

        bool CanAdd = false;
        int nMyIndex = 0;
        foreach (FriendClient elemTmp in vec)
        {

            //创建排行对象
            GameObject rankInfoObj = (GameObject)GameObject.Instantiate(m_UIInfo.m_RankInfoxx.gameObject);
            rankInfoObj.transform.parent = m_UIInfo.m_Playerpos.transform;
            rankInfoObj.transform.localScale = Vector3.one;
            if (!rankInfoObj.activeSelf)
            {
                rankInfoObj.SetActive(true);
            }

            // The first friend whose sort score is at or below the player's makes i skip one slot,
            // which the player takes. For example, with friends at 30500, 20100 and 10400 and the
            // player at 20150, the friends get ranks 1, 3 and 4 at y 0, -172 and -258, and the
            // player gets rank 2 at -86. A tie puts the player ahead of that friend.
            if (nMyScore >= elemTmp.m_uiLadderScoreSort && CanAdd == false)
            {
                i++;


                nMyIndex = i;
                CanAdd = true;
            }
            rankInfoObj.transform.localPosition = new Vector3(0, -i * 86, 0);
            i++;
            AddRankListInfoEx(rankInfoObj, i, elemTmp);
        }



        // When no friend scores at or below the player, the player is placed after the last
        // friend, and with no friends the player is rank 1.
        if (vec.Count == 0 || CanAdd == false)
        {
            nMyIndex = vec.Count + 1;
        }

        AddMyInRank(nMyIndex);
    }



    /// <summary>
    /// Builds the player's own row at y = -(nRank - 1) * 86, so rank 1 sits at 0, matching the
    /// 86-unit spacing of the friend rows. The row is tracked under the player's own account ID and
    /// always gets the self highlight.
    /// </summary>
    void AddMyInRank(int nRank)
    {
        //创建排行对象

        GameObject myRankInfoObj = (GameObject)GameObject.Instantiate(m_UIInfo.m_RankInfoxx.gameObject);
        myRankInfoObj.transform.parent = m_UIInfo.m_Playerpos.transform;
        myRankInfoObj.transform.localScale = Vector3.one;
        myRankInfoObj.transform.localPosition = new Vector3(0, -(nRank - 1) * 86, 0);
        if (!myRankInfoObj.activeSelf)
        {
            myRankInfoObj.SetActive(true);
        }

        UI_RankUI.UI_RankRankInfo info = myRankInfoObj.GetComponent<UI_RankUI.UI_RankRankInfo>();
        info.m_Rank1st.SetActive(nRank == 1);
        info.m_Rank2nd.SetActive(nRank == 2);
        info.m_Rank3rd.SetActive(nRank == 3);
        info.m_RankNomal.SetActive((nRank > 3));

        info.m_Label_Place.text = nRank.ToString();
        info.m_Label_PlayerName.text = UnitySystemConf.SystemData.m_strName;
        info.m_Label_LvNumb.text = UnitySystemConf.SystemData.m_ucLevel.ToString();

        info.m_Sprite_RankBgMyself.gameObject.SetActive(true);  //自己

        StaticMethod.SetPlayHeadPic(info.m_Sprite_PlayerHead, UnitySystemConf.SystemData.m_ucHeadID);
        StaticMethod.SetPlayHeadBoxPic(info.m_Sprite_Baner, UnitySystemConf.SystemData.m_ucFrameID);

        CData_PVPArenaSetting_Element Element = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID((int)UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);

        if (!Element.GetError())
        {
            info.m_Label_Rank.text = Element.m_PVPRankName;
            info.m_Sprite_RankIcon.spriteName = Element.m_RankSmallPic;
        }

        m_RankListUI.Add(myRankInfoObj, UnitySystemConf.SystemData.uID);

        ShowMyInfo(nRank, true);
        info.m_Label_RankPoint.text = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore.ToString();
    }


    /// <summary>
    /// Unity destroys these objects at the end of the frame, but the map is cleared at once, so new
    /// rows added in the same call are not destroyed by mistake.
    /// </summary>
    void ClearUI()
    {
        foreach (KeyValuePair<GameObject, uint> element in m_RankListUI)
        {
            UnityEngine.Object.Destroy(element.Key);
        }
        m_RankListUI.Clear();
    }

    /// <summary>
    /// Builds plain player rows in map order at 86-unit steps, with no reward headers, and then
    /// shows the player's own block.
    /// </summary>
    public void ShowUI()
    {

        int idex = 0;

        foreach (KeyValuePair<int, PoolHeroDataDB_Simple> kv in m_PlayerInfos)
        {
            //创建排行对象
            GameObject rankInfoObj = (GameObject)GameObject.Instantiate(m_UIInfo.m_RankInfoxx.gameObject);
            rankInfoObj.transform.parent = m_UIInfo.m_Playerpos.transform;
            rankInfoObj.transform.localScale = Vector3.one;
            rankInfoObj.transform.localPosition = new Vector3(0, -idex * 86, 0);
            if (!rankInfoObj.activeSelf)
            {
                rankInfoObj.SetActive(true);
            }
            AddRankListInfo(rankInfoObj, kv.Key);

            idex++;
        }
        ShowMyInfo(UnitySystemConf.SystemData.m_iRankTempNO, false);
    }


    /// <summary>
    /// Rank 1 to 3 turn on the matching medal and higher ranks turn on the normal badge. Rank 0
    /// turns none of these on and shows the not-ranked label instead of the number. The rank name
    /// label is set only when the table lookup works.
    /// </summary>
    void ShowMyInfo(int RankIndex, bool bFirendRank = true)
    {
        m_UIInfo.m_Label_MyPlace.text = RankIndex.ToString();
        m_UIInfo.m_MyRank1st.SetActive(RankIndex == 1);
        m_UIInfo.m_MyRank2nd.SetActive(RankIndex == 2);
        m_UIInfo.m_MyRank3rd.SetActive(RankIndex == 3);
        m_UIInfo.m_MyRankNormal.SetActive((RankIndex > 3));
        m_UIInfo.m_Label_MyPlace.gameObject.SetActive(!(RankIndex == 0));
        m_UIInfo.m_Label_UnInPlace.gameObject.SetActive(RankIndex == 0);
        m_UIInfo.m_Label_MyName.text = UnitySystemConf.SystemData.m_strName;



        CData_PVPArenaSetting_Element Element = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID((int)UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);

        if (!Element.GetError())
        {
            m_UIInfo.m_Label_MyRank.text = Element.m_PVPRankName;
        }

        m_UIInfo.m_Label_MyLvNumb.text = UnitySystemConf.SystemData.m_ucLevel.ToString();
        m_UIInfo.m_Label_MyRankPoint.text = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore.ToString();
        m_UIInfo.m_Sprite_MyRankIcon.spriteName = Element.m_RankSmallPic;
        StaticMethod.SetPlayHeadPic(m_UIInfo.m_Sprite_PlayerHead, UnitySystemConf.SystemData.m_ucHeadID);
        StaticMethod.SetPlayHeadBoxPic(m_UIInfo.m_Sprite_Baner, UnitySystemConf.SystemData.m_ucFrameID);

    }

    /// <summary>
    /// Fills a friend row from the friend's cached profile. When the friend's ladder rank ID is not
    /// in the arena settings, it falls back to rank ID 1 for the name and icon. The row is tracked
    /// under the friend's account ID.
    /// </summary>
    void AddRankListInfoEx(GameObject go, int nRank, FriendClient info)
    {

        UI_RankUI.UI_RankRankInfo rankRow = go.GetComponent<UI_RankUI.UI_RankRankInfo>();

        rankRow.m_Rank1st.SetActive(nRank == 1);
        rankRow.m_Rank2nd.SetActive(nRank == 2);
        rankRow.m_Rank3rd.SetActive(nRank == 3);
        rankRow.m_RankNomal.SetActive((nRank > 3));


        rankRow.m_Label_Place.text = nRank.ToString();
        rankRow.m_Label_PlayerName.text = info.m_stCache.m_strName;
        rankRow.m_Label_LvNumb.text = info.m_stCache.m_ucLevel.ToString();

        UnitySystemConf.SystemData.PlayerHeadInfo player = new UnitySystemConf.SystemData.PlayerHeadInfo();

        player.m_uiAccountID = info.m_stCache.m_uiAccountID;
        player.m_szName = info.m_stCache.m_strName;
        player.m_ucLevel = info.m_stCache.m_ucLevel;
        player.m_ucHeadID = info.m_stCache.m_ucHeadID;
        player.m_ucFrameID = info.m_stCache.m_ucFrameID;
        player.m_uiGuildID = info.m_stCache.m_uiGuildID;
        player.m_szGuildName = info.m_stCache.m_strGuildName;

        StaticMethod.SetPlayHeadPic(rankRow.m_Sprite_PlayerHead, info.m_stCache.m_ucHeadID);
        StaticMethod.SetPlayHeadBoxPic(rankRow.m_Sprite_Baner, info.m_stCache.m_ucFrameID);

        CData_PVPArenaSetting_Element Element = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(info.m_ucLadderRankIndex);
        if (Element.GetError())
        {
            Element = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(1);
        }
        if (!Element.GetError())
        {
            rankRow.m_Label_Rank.text = Element.m_PVPRankName;
            rankRow.m_Sprite_RankIcon.spriteName = Element.m_RankSmallPic;
        }

        rankRow.m_Label_RankPoint.text = info.m_uiLadderScore.ToString();


        m_RankListUI.Add(go, info.m_stCache.m_uiAccountID);
    }

    /// <summary>
    /// Fills a pool row from m_PlayerInfos and returns early when the rank has no entry. The row
    /// gets the self highlight when its account ID matches the player's own.
    /// </summary>
    void AddRankListInfo(GameObject go, int nRank)
    {
        if (!m_PlayerInfos.ContainsKey(nRank))
        {
            return;
        }
        PoolHeroDataDB_Simple info = m_PlayerInfos[nRank];

        UI_RankUI.UI_RankRankInfo rankRow = go.GetComponent<UI_RankUI.UI_RankRankInfo>();

        rankRow.m_Rank1st.SetActive(nRank == 1);
        rankRow.m_Rank2nd.SetActive(nRank == 2);
        rankRow.m_Rank3rd.SetActive(nRank == 3);
        rankRow.m_RankNomal.SetActive((nRank > 3));

        rankRow.m_Label_Place.text = nRank.ToString();
        rankRow.m_Label_PlayerName.text = info.m_szSrcName;
        rankRow.m_Label_LvNumb.text = info.m_ucLevel.ToString();

        rankRow.m_Sprite_RankBgMyself.gameObject.SetActive(info.m_uiAccountID == UnitySystemConf.SystemData.uID);

        UnitySystemConf.SystemData.PlayerHeadInfo player = new UnitySystemConf.SystemData.PlayerHeadInfo();

        player.m_uiAccountID = info.m_uiAccountID;
        player.m_szName = info.m_szSrcName;
        player.m_ucLevel = info.m_ucLevel;
        player.m_ucHeadID = info.m_ucHeadID;
        player.m_ucFrameID = info.m_ucFrameID;
        player.m_uiGuildID = info.m_uiGroupID;
        player.m_szGuildName = info.m_strGroupName;

        StaticMethod.SetPlayHeadPic(rankRow.m_Sprite_PlayerHead, info.m_ucHeadID);
        StaticMethod.SetPlayHeadBoxPic(rankRow.m_Sprite_Baner, info.m_ucFrameID);

        CData_PVPArenaSetting_Element Element = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(info.m_ucLadderRankIndex);

        if (!Element.GetError())
        {
            rankRow.m_Label_Rank.text = Element.m_PVPRankName;
            rankRow.m_Sprite_RankIcon.spriteName = Element.m_RankSmallPic;
        }

        m_RankListUI.Add(go, info.m_uiAccountID);
        rankRow.m_Label_RankPoint.text = info.m_uiLadderScore.ToString();

        // The click handler captures this row's pool data and opens the player info panel with it,
        // together with its rank in the pool.
        UIEventListener.Get(rankRow.m_Sprite_RankBg.gameObject).onClick = delegate(GameObject o)
        {
            Mgr.UI.Active(FrameID.FRAME_PLAYERINFO, null, true);
            CPlayerInfo.Instance().InitData((int)info.m_uiRankInPool, info,true);
        };
    }


    void ShowBGPic()
    {
        if (null == m_UIInfo)
            return;

        if (null == m_UIInfo.m_Sprite_bg)
            return;
    }

    void ClearBGPic()
    {
        if (null == m_UIInfo)
            return;

        if (null == m_UIInfo.m_Sprite_bg)
            return;
    }


    /// <summary>
    /// Set on the first SetScreenAdapt call once the base anchor positions below have been
    /// captured.
    /// </summary>
    bool bInitScreenAdapt = false;

    /// <summary>
    /// Base local positions of the eight anchors, used as the fixed origin for each screen-adapt
    /// offset.
    /// </summary>
    Vector3 m_TopVec3, m_TopLeftVec3, m_TopRightVec3;
    Vector3 m_BottomVec3, m_BottomLeftVec3, m_BottomRightVec3;
    Vector3 m_LeftVec3, m_RightVec3;

}
