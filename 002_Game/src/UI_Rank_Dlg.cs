/*
 * Drives a ladder ranking panel with three tabs: friends, a server ranking, and the current ladder
 * pool. Active stores the starting tab, and ActiveComplete opens it, plays the entry tweens and
 * hides the resource bar; DeActive brings the bar back. Every tab click goes through RefBtnState,
 * which first destroys the rows built so far and then sets the tab buttons and titles. The friend
 * tab builds its rows at once from local friend data. The pool tab asks the server, and
 * ReceiveMsgLadderRankInPool builds reward bands with players between them. The server tab hands
 * the work to the CCommonRankList panel. Rows are cloned from template objects under m_Playerpos
 * and tracked in m_RankListUI.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ASpeedGame.Data.GameMode;

//排行
public class UI_Rank_Dlg : UIBasePanel
{
    /// <summary>
    /// A value of this enum is passed boxed to Active, and ActiveComplete reads it to choose a tab;
    /// RT_Null opens no tab at all.
    /// </summary>
    public enum RankType
    {
        RT_Null = 0,//竞技场排行
        RT_TapFriend,//好友排行
        RT_TapServer,//服务器排行
        RT_RankNow,//即时排行
    }

    public UI_Rank_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {}

    /// <summary>
    /// Filled in InitView from the frame object; SetScreenAdapt returns early while it is still
    /// null.
    /// </summary>
    public UI_RankUI m_UIInfo;

    /// <summary>
    /// Pool players keyed by their rank position. Each ReceiveMsgLadderRankInPool replaces the
    /// whole dictionary, and ShowRankInPool checks each key against the rank range of each reward
    /// band.
    /// </summary>
    public Dictionary<int, PoolHeroDataDB_Simple> m_PlayerInfos = new Dictionary<int, PoolHeroDataDB_Simple>();
    /// <summary>
    /// Every cloned row (players, the own row and reward bands) keyed by its GameObject, with an
    /// account id or reward ID as the value. ClearUI destroys every key, so a clone that never gets
    /// added here stays on screen after a tab switch.
    /// </summary>
    public Dictionary<GameObject, uint> m_RankListUI = new Dictionary<GameObject, uint>();
    public Dictionary<GameObject, uint> m_RankRewardListUI = new Dictionary<GameObject, uint>();
    private int nRankRewardIndex = 0;

    private RankType m_CurRankType = RankType.RT_Null;
    // 活动事件处理
    public override void Active(object arg)
    {
        // Reset first so that a null argument always means no tab, even if an earlier activation
        // chose one.
        m_CurRankType = RankType.RT_Null;

        if (arg != null)
        {
            // The argument must unbox to int (a boxed int or RankType); a value of any other type
            // makes this cast throw InvalidCastException.
            m_CurRankType = (RankType)(int)arg;
        }

        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();

        // Brings back the resource bar that ActiveComplete switched off, and sets it to show the
        // PVP coin again.
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_PVP);

        ClearBGPic();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        // Runs before the tweens, so rows and button states are already in place while the panel
        // slides in.
        SelButton(m_CurRankType);

        ShowBGPic();

        //Play动画
        playAA();

        // Hidden while the panel is open; DeActive shows it again.
        Mgr.UI.DeActive(FrameID.FRAME_RESOURCEBAR);
    }


    /// <summary>
    /// Set by the first SetScreenAdapt call that gets past the early returns. The vectors below
    /// then hold the anchors' original local positions, so later calls offset from those originals
    /// and the shifts do not add up.
    /// </summary>
    bool bInitScreenAdapt = false;
    Vector3 m_TopVec3 = Vector3.zero;
    Vector3 m_TopLeftVec3 = Vector3.zero;
    Vector3 m_TopRightVec3 = Vector3.zero;
    Vector3 m_BottomVec3 = Vector3.zero;
    Vector3 m_BottomLeftVec3 = Vector3.zero;
    Vector3 m_BottomRightVec3 = Vector3.zero;
    Vector3 m_LeftVec3 = Vector3.zero;
    Vector3 m_RightVec3 = Vector3.zero;


    public void SelButton(RankType rt)
    {
        // A tab is opened by calling its own click handler with its own button, so clearing,
        // button state and data loading take the same path as a real click. RT_Null builds
        // nothing, and a value outside the enum falls back to the rank-now tab.
        switch (rt)
        {
            case RankType.RT_Null:
                break;
            case RankType.RT_TapFriend:
                UI_Rank_OnClick_Button_TapFriend(m_UIInfo.m_Button_TapFriend);
                break;
            case RankType.RT_TapServer:
                UI_Rank_OnClick_Button_TapServer(m_UIInfo.m_Button_TapServer);
                break;
            case RankType.RT_RankNow:
                UI_Rank_OnClick_Button_RankNow(m_UIInfo.m_Button_RankNow);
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

    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();

        // The adjustment needs the anchor objects found in InitView.
        if (m_UIInfo == null)
        {
            return;
        }
        ScreenAdapt sa = GUIRoot.Instance.GetScreenAdapt();

        // No shifting when the screen is not full-screen and camera FOV adaptation is used.
        if (!sa.m_bUseFullScreen && sa.m_bUseCameraFov)
        {
            return;
        }

        if (!bInitScreenAdapt)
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

        // Each anchor moves outward from its stored original by the adapt deltas: the top goes up,
        // the bottom down, the left by -X and the right by +X. With deltaX 20 and deltaY 10, for
        // example, TopLeft moves by (-20, 10) and Right by (20, 0).
        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0, sa.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-sa.m_fAdaptDeltaX, sa.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(sa.m_fAdaptDeltaX, sa.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0, -sa.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-sa.m_fAdaptDeltaX, -sa.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(sa.m_fAdaptDeltaX, -sa.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-sa.m_fAdaptDeltaX, 0, 0);
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(sa.m_fAdaptDeltaX, 0, 0);
    }

    protected override void InitView()
    {
        base.InitView();
        //找到组建

        m_UIInfo = FrameObj.GetComponent<UI_RankUI>();

        // Handlers are wired once here, when the view is built, and SelButton calls the same
        // handlers directly.
        UIEventListener.Get(m_UIInfo.m_Button_TapServer.gameObject).onClick = UI_Rank_OnClick_Button_TapServer;
        UIEventListener.Get(m_UIInfo.m_Button_TapFriend.gameObject).onClick = UI_Rank_OnClick_Button_TapFriend;
        UIEventListener.Get(m_UIInfo.m_Button_RankList.gameObject).onClick = UI_Rank_OnClick_Button_RankList;
        UIEventListener.Get(m_UIInfo.m_Button_get.gameObject).onClick = UI_Rank_OnClick_Button_get;
        UIEventListener.Get(m_UIInfo.m_Button_Myget.gameObject).onClick = UI_Rank_OnClick_Button_Myget;
        UIEventListener.Get(m_UIInfo.m_Button_RankNow.gameObject).onClick = UI_Rank_OnClick_Button_RankNow;
        UIEventListener.Get(m_UIInfo.m_Button_Instruction.gameObject).onClick = UI_Rank_OnClick_Button_Instruction;

        // Called again here because m_UIInfo now exists, so the anchors get their first offset.
        SetScreenAdapt();

        // The instruction popup starts hidden; ShowInstruction shows a copy of it only while a
        // reward row's instruction button is pressed.
        m_UIInfo.m_GameObject_Ins.SetActive(false);
    }

    private void UI_Rank_OnClick_Button_Instruction(GameObject go)
    {

    }

    private void UI_Rank_OnClick_Button_RankNow(GameObject go)
    {
        // Clears the old rows and sets the tab state before the request goes out. The pool rows
        // appear later, when the response reaches ReceiveMsgLadderRankInPool.
        RefBtnState(go);

        C2SReqLadderRankInPool msg = new C2SReqLadderRankInPool();
        object[] args = new object[] { msg };
        // Sends an empty pool request under call id 1359; the handler does not wait for the reply.
        AppInvoker.CallServer(1359, args);

        UIScrollView uisv = m_UIInfo.m_Panel.GetComponent<UIScrollView>();
        if (uisv != null)
        {
            uisv.ResetPosition();
        }
    }

    private void UI_Rank_OnClick_Button_Myget(GameObject go)
    {
    }

    private void playAA()
    {
        // Each of the three tweens is restarted from its beginning, so the entry animation replays
        // on every activation; an object without a TweenPosition is skipped.
        TweenPosition rankpanelTP = m_UIInfo.m_RankPanel.GetComponent<TweenPosition>();
        if (rankpanelTP != null)
        {
            rankpanelTP.ResetToBeginning();
            rankpanelTP.PlayForward();
        }

        rankpanelTP = m_UIInfo.m_Anchor_Top.GetComponent<TweenPosition>();
        if (rankpanelTP != null)
        {
            rankpanelTP.ResetToBeginning();
            rankpanelTP.PlayForward();
        }

        rankpanelTP = m_UIInfo.m_RankInfoMySelf.GetComponent<TweenPosition>();
        if (rankpanelTP != null)
        {
            rankpanelTP.ResetToBeginning();
            rankpanelTP.PlayForward();
        }
    }

    private void UI_Rank_OnClick_Button_TapServer(GameObject go)
    {
        // Scroll position is reset before the list is cleared. This panel builds no rows for this
        // tab itself; the request goes to the common rank list panel.
        UIScrollView uisv = m_UIInfo.m_Panel.GetComponent<UIScrollView>();
        if (uisv != null)
        {
            uisv.ResetPosition();
        }

        RefBtnState(go);//刷新按钮的状态

        uint Ar_id = 7;//刷新竞技场Solo排行刷新协议

        Mgr.UI.GetPanel<CCommonRankList>(FrameID.FRAME_COMMONRANKLIST).SendGetRankInfoMsg((byte)Ar_id, 0);
    }

    private void UI_Rank_OnClick_Button_TapFriend(GameObject go)
    {
        // Unlike the pool tab, the friend tab needs no server round trip, so its rows exist as
        // soon as this handler returns.
        UIScrollView uisv = m_UIInfo.m_Panel.GetComponent<UIScrollView>();
        if (uisv != null)
        {
            uisv.ResetPosition();
        }
        
        RefBtnState(go);//刷新按钮的状态

        ShowFriendRankList(1);//好友友情值
     
    }

    private void UI_Rank_OnClick_Button_RankList(GameObject go)
    {
        // Closes this panel, which runs DeActive and so brings the resource bar back.
        DeActive();//退出
    }

    private void UI_Rank_OnClick_Button_get(GameObject go)
    {
  
    }
    private void RefBtnState(GameObject go)
    {
        // Must run first, because every tab handler builds its new rows after this call and would
        // otherwise stack them on top of the old ones.
        ClearUI();//先刷新就界面，清除列表，再刷新

        UIButton uib = m_UIInfo.m_Button_TapFriend.GetComponent<UIButton>();
        if (uib != null)
        {
            // The button of the active tab is disabled, which marks it as selected and stops it
            // from being clicked again; the other tab buttons are enabled.
            uib.isEnabled = !(go == m_UIInfo.m_Button_TapFriend);
        }
        m_UIInfo.m_Label_TitleServer.gameObject.SetActive((go == m_UIInfo.m_Button_TapServer));
        uib = m_UIInfo.m_Button_TapServer.GetComponent<UIButton>();
        if (uib != null)
        {
            uib.isEnabled = !(go == m_UIInfo.m_Button_TapServer);
        }
    
        uib = m_UIInfo.m_Button_RankNow.GetComponent<UIButton>();
        if (uib != null)
        {
            uib.isEnabled = !(go == m_UIInfo.m_Button_RankNow);
        }
        m_UIInfo.m_Label_TitleFriend.gameObject.SetActive((go == m_UIInfo.m_Button_TapFriend));

        // Hidden on every tab switch; ShowRankInPool hides it again after building the pool rows.
        m_UIInfo.m_Label_NoInRank.gameObject.SetActive(false);
        m_UIInfo.m_Label_RankNow.gameObject.SetActive((go == m_UIInfo.m_Button_RankNow));
        // The rank-now title fills the "RankName" format string with the local player's ladder
        // rank name; when the settings row or the format string is missing, the label keeps its
        // old text.
        CData_PVPArenaSetting_Element pas = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID((int)UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        if (!pas.GetError())
        {
            CData_AttributeName_Element cad = CData_AttributeName.GetInstance().GetValue_ByIndex("RankName");
            if (!cad.GetError())
            {
                m_UIInfo.m_Label_RankNow.text = string.Format(cad.m_Name, pas.m_PVPRankName);
            }
        }
    }

    //服务器返回的处理函数
    public void ReceiveMsgLadderRankInPool(Packet stPacket)
    {
        // The new players are collected in a temporary dictionary and stored only after the loop
        // completes, so an exception while converting leaves m_PlayerInfos unchanged.
        CCSMsgResLadderRankInPool stMsg = (CCSMsgResLadderRankInPool)PackUtil.Unpack(typeof(CCSMsgResLadderRankInPool), stPacket);
        Dictionary<int, PoolHeroDataDB_Simple> templd = new Dictionary<int, PoolHeroDataDB_Simple>();
        foreach (var item in stMsg.m_vecPlayers)
        {
            templd.Add(item.Key, StaticMethod.ToPoolHeroDataDB_Simple(item.Value));
        }
        m_PlayerInfos = templd;

        // A ladder index of 0 is shown as arena 1 when reward bands are looked up.
        int ArenaID = UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex;

        if (ArenaID == 0)
        {
            ArenaID = 1;
        }
        ShowRankInPool(ArenaID);
    }


    private void AddRankRewardInfo(GameObject go, int nPackType, int ArenaID, int ID)
    {
        // Builds one reward-band row: item icons, a rank text and an instruction text. The row is
        // registered in m_RankListUI even when the reward lookup fails, so ClearUI still removes
        // it.
        UI_RankUI.UI_RankRankReward rankListInfo = go.GetComponent<UI_RankUI.UI_RankRankReward>();
        CData_PVPArenaReward_Element temp = CData_PVPArenaReward.GetInstance().GetValue_ByPackTypeAndArenaIDAndID(nPackType, ArenaID, ID);
        if (!temp.GetError())
        {
            Dictionary<int, int> ItemID_Num = new Dictionary<int, int>();
            if (temp.m_DiamondReward > 0)
            {
                // The diamond amount is added first under item id 50, so an item slot that also
                // uses id 50 is dropped instead of added to it.
                ItemID_Num.Add(50, (int)temp.m_DiamondReward);
            }

            // Duplicate item ids keep only the first amount. The first slot with id 0 also gets an
            // entry, and the icon loop skips it.
            if (!ItemID_Num.ContainsKey(temp.m_ItemID1))
            {
                ItemID_Num.Add(temp.m_ItemID1, temp.m_ItemNums1);
            }

            if (!ItemID_Num.ContainsKey(temp.m_ItemID2))
            {
                ItemID_Num.Add(temp.m_ItemID2, temp.m_ItemNums2);
            }

            if (!ItemID_Num.ContainsKey(temp.m_ItemID3))
            {
                ItemID_Num.Add(temp.m_ItemID3, temp.m_ItemNums3);
            }

            int nn = 0;
            // Icons are spaced 100 units apart, and skipped zero ids use up no slot. With diamonds
            // 100, item1 0 and item3 7, for example, the id 50 and id 7 icons take two slots and
            // the zero entry takes none.
            foreach (var item in ItemID_Num)
            {
                if (item.Key == 0)
                {
                    continue;
                }
                Vector3 vp = new Vector3(nn * 100, 0, 0);
                GameObject go1 = StaticMethod.CreateItemIcon(item.Key, item.Value, rankListInfo.m_GameObject_ItemPos, vp, 1f, true);
                nn++;
            }


            string Rank = temp.m_ArenaRankPre.ToString();
            // A band of one rank shows a single number, and a wider band shows "pre-rank", for
            // example 4 and 10 give "4-10". When the upper bound is 99999, the "RankReward1"
            // format with only the lower bound replaces the range.
            if (temp.m_ArenaRank != temp.m_ArenaRankPre)
            {
                Rank = temp.m_ArenaRankPre + "-" + temp.m_ArenaRank;
                if (temp.m_ArenaRank == 99999)
                {
                    CData_AttributeName_Element cad1 = CData_AttributeName.GetInstance().GetValue_ByIndex("RankReward1");
                    if (!cad1.GetError())
                    {
                        Rank = string.Format(cad1.m_Name, temp.m_ArenaRankPre);
                    }
                }
            }
            CData_AttributeName_Element cad = CData_AttributeName.GetInstance().GetValue_ByIndex("RankReward");
            if (!cad.GetError())
            {
                rankListInfo.m_Label_RankReward.text = string.Format(cad.m_Name, Rank);
            }
            cad = CData_AttributeName.GetInstance().GetValue_ByIndex("RankInstruction");
            if (!cad.GetError())
            {
                rankListInfo.m_Label_Ins2.text = string.Format(cad.m_Name, temp.m_NeedPoints, Rank);
            }
            // Wired to onPress, not onClick, so the instruction popup follows the press state.
            UIEventListener.Get(rankListInfo.m_Button_Instruction).onPress = ShowInstruction;
        }
        m_RankListUI.Add(go, (uint)ID);
    }
    private void ShowInstruction(GameObject go, bool bonPress)
    {
        // Searches the button's parent for a child named m_GameObject_Ins. FindChild returns null
        // when that child is missing, and reading .gameObject then throws.
        GameObject InsObj = go.transform.parent.FindChild("m_GameObject_Ins").gameObject;
        InsObj.SetActive(bonPress);
    }

    private void ShowRankInPool(int ArenaID)
    {
        // Reward rows and player rows share one column that is built top to bottom; y is the
        // running vertical offset.
        nRankRewardIndex = 0;
        int y = 0;
        // Reward bands of pack type 1 for this arena; each band is placed at the current y.
        Dictionary<int, CData_PVPArenaReward_Element> temp = CData_PVPArenaReward.GetInstance().GetValue_ByPackTypeAndArenaID(1, ArenaID);
        foreach (var item in temp)
        {
            GameObject go = UnityEngine.Object.Instantiate(m_UIInfo.m_RankRewardxx.gameObject) as GameObject;
            go.transform.parent = m_UIInfo.m_Playerpos.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(0, y, 0);
            if (!go.activeSelf)
            {
                go.SetActive(true);
            }

            AddRankRewardInfo(go, 1, ArenaID, item.Value.m_ID);

            bool bcd = true;
            // Every band checks all pool players, and a player appears under each band whose range
            // [m_ArenaRankPre, m_ArenaRank] contains their rank key.
            foreach (var item2 in m_PlayerInfos)
            {
                if (item2.Key >= item.Value.m_ArenaRankPre && item2.Key <= item.Value.m_ArenaRank)
                {
                    GameObject go1 = UnityEngine.Object.Instantiate(m_UIInfo.m_RankInfoxx.gameObject) as GameObject;
                    go1.transform.parent = m_UIInfo.m_Playerpos.transform;
                    go1.transform.localScale = Vector3.one;

                    if (!go1.activeSelf)
                    {
                        go1.SetActive(true);
                    }
                    AddRankListInfo(go1, item2.Key);

                    // The first player under a band sits 69 below the band row, and each further
                    // player 86 below the one before it.
                    if (bcd)
                    {
                        y += -69;
                        bcd = false;
                    }
                    else
                    {
                        y += -86;
                    }
                    go1.transform.localPosition = new Vector3(0, y, 0);
                }
            }

            // The next band sits 52 below an empty band, or 69 below its last player. A band at 0
            // holding two players therefore puts them at -69 and -155, and the next band at -224.
            if (bcd)
            {
                y += -52;
            }
            else
            {
                y += -69;
            }
        }


        m_UIInfo.m_Label_NoInRank.gameObject.SetActive(false);
        // The own summary here uses the stored temporary rank number and not a position found in
        // the pool list.
        ShowMyInfo((int)UnitySystemConf.SystemData.m_iRankTempNO, false);

    }

    private void ShowFriendRankList(byte bType)
    {
        List<FriendClient> lstRanks = new List<FriendClient>(CFriendSystem.Instance.m_friendsInfo.m_vecFriends.Values);
        //copy出一份 避免引起循环
        List<FriendClient> lstRanksCopy = new List<FriendClient>(lstRanks);

        // Friends are sorted by their sort key from highest to lowest.
        lstRanksCopy.Sort((FriendClient s1, FriendClient s2) =>
        {
            return s2.m_uiLadderScoreSort.CompareTo(s1.m_uiLadderScoreSort);
        });

        // Builds the player's own sort key as ladder index × 10000 + score; ladder index 3 with
        // score 1520, for example, gives 31520.
        uint uiMyScoreSort = UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex * 10000u + UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore;
        int iRank = 0;
        bool bInList = false;
        int iMyRank = 0;
        foreach (var item in lstRanksCopy)
        {
            GameObject go = UnityEngine.Object.Instantiate(m_UIInfo.m_RankInfoxx.gameObject) as GameObject;
            go.transform.parent = m_UIInfo.m_Playerpos.transform;
            go.transform.localScale = Vector3.one;

            if (!go.activeSelf)
            {
                go.SetActive(true);
            }

            //是否插入我的排名
            if (uiMyScoreSort >= item.m_uiLadderScoreSort && !bInList)
            {
                // The own slot goes in front of the first friend whose key is less than or equal
                // to the player's, so a tie ranks the player first; iRank moves on by one to keep
                // that slot free.
                iRank++;
                iMyRank = iRank;
                bInList = true;
            }

            // Position is taken before the increment and the label after it. With friend keys
            // 40000, 30000 and 20000 and an own key of 31520, the friends get labels 1, 3 and 4 at
            // 0, -172 and -258, and the own row gets rank 2.
            go.transform.localPosition = new Vector3(0, -iRank * 86, 0);
            iRank++;
            AddRankListInfoEx(go, iRank, item);
        }
       
        // When no friend has a lower or equal key, the player comes last, one rank past the friend
        // count.
        if (lstRanksCopy.Count == 0 || !bInList)
        {
            iMyRank = lstRanksCopy.Count + 1;
        }
        AddMyInRank(iMyRank);
    }

    private void AddMyInRank(int nRank)
    {
        GameObject go = UnityEngine.Object.Instantiate(m_UIInfo.m_RankInfoxx.gameObject) as GameObject;
        go.transform.parent = m_UIInfo.m_Playerpos.transform;
        go.transform.localScale = Vector3.one;
        // Placed at (rank - 1) × 86, which is the gap ShowFriendRankList left free; rank 2, for
        // example, goes to -86.
        go.transform.localPosition = new Vector3(0, -(nRank - 1) * 86, 0);
        if (!go.activeSelf)
        {
            go.SetActive(true);
        }

        UI_RankUI.UI_RankRankInfo rankListInfo = go.GetComponent<UI_RankUI.UI_RankRankInfo>();
        rankListInfo.m_Rank1st.SetActive(nRank == 1);
        rankListInfo.m_Rank2nd.SetActive(nRank == 2);
        rankListInfo.m_Rank3rd.SetActive(nRank == 3);
        rankListInfo.m_RankNomal.SetActive((nRank > 3));
        rankListInfo.m_Label_Place.text = nRank.ToString();
        rankListInfo.m_Label_PlayerName.text = UnitySystemConf.SystemData.m_strName;
        rankListInfo.m_Label_LvNumb.text = UnitySystemConf.SystemData.m_ucLevel.ToString();
        rankListInfo.m_Sprite_RankBgMyself.gameObject.SetActive(true);
        StaticMethod.SetPlayHeadPic(rankListInfo.m_Sprite_PlayerHead, UnitySystemConf.SystemData.m_ucHeadID);
        StaticMethod.SetPlayHeadBoxPic(rankListInfo.m_Sprite_Baner, UnitySystemConf.SystemData.m_ucFrameID);
        CData_PVPArenaSetting_Element pas = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID((int)UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        if (!pas.GetError())
        {
            rankListInfo.m_Label_Rank.text = pas.m_PVPRankName;
            rankListInfo.m_Sprite_RankIcon.spriteName = pas.m_RankSmallPic;
        }

        // Keyed under the local player's id so that ClearUI destroys this row too.
        m_RankListUI.Add(go, UnitySystemConf.SystemData.uID);
      
        //右下角的我的信息
        ShowMyInfo(nRank, true);
        rankListInfo.m_Label_RankPoint.text = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore.ToString();
    }

    //清除UI
    private void ClearUI()
    {
        // Objects are destroyed inside the loop and the dictionary is cleared only afterwards,
        // because changing a dictionary while enumerating it throws. Unity's Destroy takes effect
        // at the end of the frame.
        foreach (var item in m_RankListUI)
        {
            UnityEngine.Object.Destroy(item.Key);
        }
        m_RankListUI.Clear();
    }
    //刷新UI
    public void ShowUI()
    {
        // Builds a plain column with no reward bands: one row every 86 units, in the enumeration
        // order of m_PlayerInfos.
        int y = 0;
        foreach (var item in m_PlayerInfos)
        {
            GameObject go = UnityEngine.Object.Instantiate(m_UIInfo.m_RankInfoxx.gameObject) as GameObject;
            go.transform.parent = m_UIInfo.m_Playerpos.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(0, -y * 86, 0);
            if (!go.activeSelf)
            {
                go.SetActive(true);
            }
            AddRankListInfo(go, item.Key);
            y++;
        }
        ShowMyInfo((int)UnitySystemConf.SystemData.m_iRankTempNO, false);
    }


    private void ShowMyInfo(int RankIndex, bool bFirendRank = true)
    {
        // Rank 0 means no place: the number label is hidden and the "not in place" label shown.
        // Ranks 1 to 3 show their medal objects, and any higher rank shows the normal marker.
        m_UIInfo.m_Label_MyPlace.text = RankIndex.ToString();
        m_UIInfo.m_MyRank1st.SetActive(RankIndex == 1);
        m_UIInfo.m_MyRank2nd.SetActive(RankIndex == 2);
        m_UIInfo.m_MyRank3rd.SetActive(RankIndex == 3);
        m_UIInfo.m_MyRankNormal.SetActive((RankIndex > 3));
        m_UIInfo.m_Label_MyPlace.gameObject.SetActive(!(RankIndex == 0));
        m_UIInfo.m_Label_UnInPlace.gameObject.SetActive((RankIndex == 0));
        m_UIInfo.m_Label_MyName.text = UnitySystemConf.SystemData.m_strName;
        CData_PVPArenaSetting_Element pas = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID((int)UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        if (!pas.GetError())
        {
            m_UIInfo.m_Label_MyRank.text = pas.m_PVPRankName;
        }
        m_UIInfo.m_Label_MyLvNumb.text = UnitySystemConf.SystemData.m_ucLevel.ToString();
        m_UIInfo.m_Label_MyRankPoint.text = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore.ToString();
        m_UIInfo.m_Sprite_MyRankIcon.spriteName = pas.m_RankSmallPic;
        StaticMethod.SetPlayHeadPic(m_UIInfo.m_Sprite_PlayerHead,UnitySystemConf.SystemData.m_ucHeadID);
        StaticMethod.SetPlayHeadBoxPic(m_UIInfo.m_Sprite_Baner, UnitySystemConf.SystemData.m_ucFrameID);
    }

    private void AddRankListInfoEx(GameObject go, int nRank, FriendClient info)
    {
        // Fills a friend row. The rank comes from the caller's count and not from the friend data.
        UI_RankUI.UI_RankRankInfo rankListInfo = go.GetComponent<UI_RankUI.UI_RankRankInfo>();
        rankListInfo.m_Rank1st.SetActive(nRank == 1);
        rankListInfo.m_Rank2nd.SetActive(nRank == 2);
        rankListInfo.m_Rank3rd.SetActive(nRank == 3);
        rankListInfo.m_RankNomal.SetActive((nRank > 3));
        rankListInfo.m_Label_Place.text = nRank.ToString();
        rankListInfo.m_Label_PlayerName.text = info.m_stCache.m_strName;
        rankListInfo.m_Label_LvNumb.text = info.m_stCache.m_ucLevel.ToString();


        UnitySystemConf.SystemData.PlayerHeadInfo p = new UnitySystemConf.SystemData.PlayerHeadInfo();
        p.m_uiAccountID = info.m_stCache.m_uiAccountID;
        p.m_szName = info.m_stCache.m_strName;
        p.m_ucLevel = info.m_stCache.m_ucLevel;
        p.m_ucHeadID = info.m_stCache.m_ucHeadID;
        p.m_ucFrameID = info.m_stCache.m_ucFrameID;
        p.m_uiGuildID = info.m_stCache.m_uiGuildID;
        p.m_szGuildName = info.m_stCache.m_strGuildName;

        StaticMethod.SetPlayHeadPic(rankListInfo.m_Sprite_PlayerHead, info.m_stCache.m_ucHeadID);
        StaticMethod.SetPlayHeadBoxPic(rankListInfo.m_Sprite_Baner, info.m_stCache.m_ucFrameID);

        CData_PVPArenaSetting_Element pas = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(info.m_ucLadderRankIndex);

        // A friend whose ladder index has no settings row is shown with the settings of rank id 1;
        // when that is missing too, the rank fields keep their template values.
        if (pas.GetError())
        {
            pas = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(1);
        }
        if (!pas.GetError())
        {
            rankListInfo.m_Label_Rank.text = pas.m_PVPRankName;
            rankListInfo.m_Sprite_RankIcon.spriteName = pas.m_RankSmallPic;
        }
        rankListInfo.m_Label_RankPoint.text = info.m_uiLadderScore.ToString();

        // Keyed by the friend's account id; the key is the fresh clone, so Add cannot hit a
        // duplicate.
        m_RankListUI.Add(go, info.m_stCache.m_uiAccountID);
    }

    private void AddRankListInfo(GameObject go, int nRank)
    {
        // Both callers pass keys taken from m_PlayerInfos, so this guard does not trigger for
        // them. When it does trigger, the row is never registered and ClearUI will not remove it.
        if (!m_PlayerInfos.ContainsKey(nRank))
        {
            return;
        }
        PoolHeroDataDB_Simple info = m_PlayerInfos[nRank];
        UI_RankUI.UI_RankRankInfo rankListInfo = go.GetComponent<UI_RankUI.UI_RankRankInfo>();
        rankListInfo.m_Rank1st.SetActive(nRank == 1);
        rankListInfo.m_Rank2nd.SetActive(nRank == 2);
        rankListInfo.m_Rank3rd.SetActive(nRank == 3);
        rankListInfo.m_RankNomal.SetActive((nRank > 3));
        rankListInfo.m_Label_Place.text = nRank.ToString();
        rankListInfo.m_Label_PlayerName.text = info.m_szSrcName;
        rankListInfo.m_Label_LvNumb.text = info.m_ucLevel.ToString();
        // The highlight background appears only on the row whose account id matches the local
        // player.
        rankListInfo.m_Sprite_RankBgMyself.gameObject.SetActive(info.m_uiAccountID == UnitySystemConf.SystemData.uID);


        UnitySystemConf.SystemData.PlayerHeadInfo p = new UnitySystemConf.SystemData.PlayerHeadInfo();
        p.m_uiAccountID = info.m_uiAccountID;
        p.m_szName = info.m_szSrcName;
        p.m_ucLevel = info.m_ucLevel;
        p.m_ucHeadID = info.m_ucHeadID;
        p.m_ucFrameID = info.m_ucFrameID;
        p.m_uiGuildID = info.m_uiGroupID;
        p.m_szGuildName = info.m_strGroupName;

   
        StaticMethod.SetPlayHeadPic(rankListInfo.m_Sprite_PlayerHead, info.m_ucHeadID);
        StaticMethod.SetPlayHeadBoxPic(rankListInfo.m_Sprite_Baner, info.m_ucFrameID);
   
        CData_PVPArenaSetting_Element pas = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(info.m_ucLadderRankIndex);
        if (!pas.GetError())
        {
            rankListInfo.m_Label_Rank.text = pas.m_PVPRankName;
            rankListInfo.m_Sprite_RankIcon.spriteName = pas.m_RankSmallPic;
        }
        m_RankListUI.Add(go, info.m_uiAccountID);

        rankListInfo.m_Label_RankPoint.text = info.m_uiLadderScore.ToString();

        //玩家信息
        UIEventListener.Get(rankListInfo.m_Sprite_RankBg.gameObject).onClick = delegate(GameObject o)
        {
            // The click opens the player info panel for the player in this row, passing that
            // player's pool rank and data.
            Mgr.UI.Active(FrameID.FRAME_PLAYERINFO, null, true, eUIPrioType.Prio_Default);
            CPlayerInfo.Instance().InitData((int)info.m_uiRankInPool, info, true);
        };

    }

    void ShowBGPic()
    {
        //是否为空
        if (null == m_UIInfo || null == m_UIInfo.m_Sprite_bg)
        {
            return;
        }
    }

    //清理背景图信息
    void ClearBGPic()
    {
        if (null == m_UIInfo || null == m_UIInfo.m_Sprite_bg)
        {
            return;
        }
    }
}
