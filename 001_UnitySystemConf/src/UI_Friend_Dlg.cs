/*
 * Runs the friends dialog: three tabs (friend list, add friend, nearby contacts), a chat pane for
 * the selected contact, and red-dot markers. Opening the panel sets the start tab in Active.
 * ActiveComplete then asks CFriendSystem for the friend and nearby lists and draws the start tab
 * through ChangePage and RefreshCurPage. Each page draws from the lists cached on CFriendSystem,
 * CFriendChatSystem and CRedPointSystem into pooled row objects that are reused between refreshes.
 * Selecting a row stores its account id in m_curSeleAccId, which the chat, delete and send
 * handlers then act on. Anchor positions are cached once so that screen adaptation always offsets
 * from the prefab's original layout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Panel controller for the friends dialog; row GameObjects are kept in per-kind lists and reused
/// across refreshes, with surplus rows hidden rather than destroyed, except chat rows.
/// </summary>
public class UI_Friend_Dlg : UIBasePanel
{
    /// <summary>
    /// Component on the panel's root object holding every widget reference; assigned in InitView
    /// and null before it.
    /// </summary>
    public UI_FriendUI m_UIInfo;

    /// <summary>
    /// Tab being shown; its int value is used as an index into m_Button_List, m_Sprite_ListOn and
    /// m_Sprite_ListSpot, so enum order must match widget order.
    /// </summary>
    public UI_Friend_Dlg.PageBtnEnum m_curPage;

    /// <summary>
    /// Account id of the contact whose chat is open; set only by RefreshChatView and read by the
    /// send, delete and RefreshCurChat paths.
    /// </summary>
    public uint m_curSeleAccId;

    /// <summary>
    /// Pooled contact rows shared by the friend list and nearby tabs; each row stores its account
    /// id in the row component's m_arg.
    /// </summary>
    private List<GameObject> _friendObjList;

    /// <summary>
    /// Chat bubbles for the other side's messages; destroyed and rebuilt on every RefreshChatList
    /// call.
    /// </summary>
    private List<GameObject> _chatOppoList;

    /// <summary>
    /// Chat bubbles for the local player's messages, handled the same way as _chatOppoList.
    /// </summary>
    private List<GameObject> _chatMineList;

    /// <summary>
    /// Pooled rows for recommended players on the add-friend tab.
    /// </summary>
    private List<GameObject> _recomList;

    /// <summary>
    /// Pooled rows for incoming friend requests on the add-friend tab.
    /// </summary>
    private List<GameObject> _addList;

    /// <summary>
    /// Set after the first SetScreenAdapt pass that gets past the early returns; guards the
    /// one-time capture of the anchors' original local positions.
    /// </summary>
    private bool bInitScreenAdapt;

    /// <summary>
    /// Original local position of the top anchor, captured once; the other seven anchor fields
    /// below follow the same rule so offsets never stack across calls.
    /// </summary>
    private Vector3 m_TopVec3;

    private Vector3 m_TopLeftVec3;

    private Vector3 m_TopRightVec3;

    private Vector3 m_BottomVec3;

    private Vector3 m_BottomLeftVec3;

    private Vector3 m_BottomRightVec3;

    private Vector3 m_LeftVec3;

    private Vector3 m_RightVec3;
    

    /// <summary>
    /// Allocates the empty row pools; no widgets exist yet, since m_UIInfo is only looked up in
    /// InitView.
    /// </summary>
    public UI_Friend_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default): base(id, resName, impower)
    {
        _friendObjList = new List<GameObject>();
        _chatOppoList = new List<GameObject>();
        _chatMineList = new List<GameObject>();
        _recomList = new List<GameObject>();
        _addList = new List<GameObject>();
    }

    /// <summary>
    /// Chooses the tab to open before base activation runs. A null arg opens the friend list;
    /// otherwise arg is unboxed to PageBtnEnum, so a boxed value of an unrelated type makes the
    /// cast throw.
    /// </summary>
    public override void Active(object arg)
    {
        this.m_curPage = UI_Friend_Dlg.PageBtnEnum.FriendList;
        if (arg != null)
        {
            this.m_curPage = (UI_Friend_Dlg.PageBtnEnum)arg;
        }
        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    /// <summary>
    /// Sends the friend-list and nearby-list requests, then draws the start tab at once from
    /// whatever CFriendSystem already holds; nothing here waits for the replies.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        CFriendSystem.Instance.SendMsgGetFriendList();
        CFriendSystem.Instance.SendMsgNearFriendList();

        this.InitOpenView();
    }

    public override void RefreshView()
    {
        base.RefreshView();
    }

    public override void Update()
    {
        base.Update();
    }
    // 屏幕适配位置
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();

        if (this.m_UIInfo == null)
            return;

        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();

        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
            return;

        // The original positions are captured only on the first pass, so calling this again
        // re-applies the current deltas to the same base instead of adding to positions already
        // moved.
        if (!this.bInitScreenAdapt)
        {
            this.bInitScreenAdapt = true;

            this.m_TopVec3 = this.m_UIInfo.m_Anchor_Top.transform.localPosition;
            this.m_TopLeftVec3 = this.m_UIInfo.m_Anchor_TopLeft.transform.localPosition;
            this.m_TopRightVec3 = this.m_UIInfo.m_Anchor_TopRight.transform.localPosition;
            this.m_BottomVec3 = this.m_UIInfo.m_Anchor_Bottom.transform.localPosition;
            this.m_BottomLeftVec3 = this.m_UIInfo.m_Anchor_BottomLeft.transform.localPosition;
            this.m_BottomRightVec3 = this.m_UIInfo.m_Anchor_BottomRight.transform.localPosition;
            this.m_LeftVec3 = this.m_UIInfo.m_Anchor_Left.transform.localPosition;
            this.m_RightVec3 = this.m_UIInfo.m_Anchor_Right.transform.localPosition;
        }

        // Each anchor moves along its own edge direction: for example with deltaX 40 and deltaY
        // 20, top-left moves by (-40, 20), bottom-right by (40, -20), left by (-40, 0) and top by
        // (0, 20).
        this.m_UIInfo.m_Anchor_Top.transform.localPosition = this.m_TopVec3 + new Vector3(0, screenAdapt.m_fAdaptDeltaY, 0);
        this.m_UIInfo.m_Anchor_TopLeft.transform.localPosition = this.m_TopLeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, screenAdapt.m_fAdaptDeltaY, 0);
        this.m_UIInfo.m_Anchor_TopRight.transform.localPosition = this.m_TopRightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, screenAdapt.m_fAdaptDeltaY, 0);
        this.m_UIInfo.m_Anchor_Bottom.transform.localPosition = this.m_BottomVec3 + new Vector3(0, -screenAdapt.m_fAdaptDeltaY, 0);
        this.m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = this.m_BottomLeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, -screenAdapt.m_fAdaptDeltaY, 0);
        this.m_UIInfo.m_Anchor_BottomRight.transform.localPosition = this.m_BottomRightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, -screenAdapt.m_fAdaptDeltaY, 0);
        this.m_UIInfo.m_Anchor_Left.transform.localPosition = this.m_LeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, 0, 0);
        this.m_UIInfo.m_Anchor_Right.transform.localPosition = this.m_RightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, 0, 0);
    }
    
    /// <summary>
    /// Looks up the widget component, wires every fixed button to its handler, and applies screen
    /// adaptation. This must run before any refresh method, since they all dereference m_UIInfo.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        this.m_UIInfo = base.FrameObj.GetComponent<UI_FriendUI>();

        UIEventListener.Get(this.m_UIInfo.m_Button_GivePower.gameObject).onClick = UI_Friend_OnClick_Button_GivePower;
        UIEventListener.Get(this.m_UIInfo.m_Button_GetPower.gameObject).onClick = UI_Friend_OnClick_Button_GetPower;
        UIEventListener.Get(this.m_UIInfo.m_Button_Qiecuo.gameObject).onClick = UI_Friend_OnClick_Button_Qiecuo;
        UIEventListener.Get(this.m_UIInfo.m_Button_More.gameObject).onClick = UI_Friend_OnClick_Button_More;
        UIEventListener.Get(this.m_UIInfo.m_Button_Delete.gameObject).onClick = UI_Friend_OnClick_Button_Delete;
        UIEventListener.Get(this.m_UIInfo.m_Button_EnterChat.gameObject).onClick = UI_Friend_OnClick_Button_EnterChat;
        UIEventListener.Get(this.m_UIInfo.m_Button_Emotion.gameObject).onClick = UI_Friend_OnClick_Button_Emotion;
        UIEventListener.Get(this.m_UIInfo.m_Button_Close.gameObject).onClick = UI_Friend_OnClick_Button_Close;
        UIEventListener.Get(this.m_UIInfo.m_Button_Seek.gameObject).onClick = UI_Friend_OnClick_Button_Seek;
        UIEventListener.Get(this.m_UIInfo.m_Button_FriendAdd.gameObject).onClick = UI_Friend_OnClick_Button_FriendAdd;
        UIEventListener.Get(this.m_UIInfo.m_Button_Yes.gameObject).onClick = UI_Friend_OnClick_Button_Yes;
        UIEventListener.Get(this.m_UIInfo.m_Button_No.gameObject).onClick = UI_Friend_OnClick_Button_No;
        UIEventListener.Get(this.m_UIInfo.m_Button_Replace.gameObject).onClick = UI_Friend_OnClick_Button_Replace;
        UIEventListener.Get(this.m_UIInfo.m_Button_chat.gameObject).onClick = UI_Friend_OnClick_Button_chat;
        UIEventListener.Get(this.m_UIInfo.m_Button_LatelyFriendAdd.gameObject).onClick = UI_Friend_OnClick_Button_LatelyFriendAdd;

        // Every tab button shares one handler, which finds the tab from the button's position in
        // m_Button_List.
        foreach (GameObject go in this.m_UIInfo.m_Button_List)
        {
            UIEventListener.Get(go).onClick = OnBtnClickChangePage;
        }

        this.SetScreenAdapt();
    }

    private void UI_Friend_OnClick_Button_LatelyFriendAdd(GameObject go)
    {
    }

    private void UI_Friend_OnClick_Button_chat(GameObject go)
    {
    }

    /// <summary>
    /// Asks the server for a new batch of recommended players and resets the add tab's labels to
    /// the refresh state, hiding any search error tip.
    /// </summary>
    private void UI_Friend_OnClick_Button_Replace(GameObject go)
    {
        this.ShowRefreshBtn(true);
        this.ShowSearchTips(false);
        CFriendSystem.Instance.SendMsgRecomNewFriends();
    }

    /// <summary>
    /// Sends a search only when the field has text that differs from the placeholder string stored
    /// under the "ChatInputbg" attribute key; an empty or placeholder field does nothing.
    /// </summary>
    private void UI_Friend_OnClick_Button_Seek(GameObject go)
    {
        string searchTxt = this.m_UIInfo.m_Label_Seek.text;
        CData_AttributeName_Element searchSrt = CData_AttributeName.GetInstance().GetValue_ByIndex("ChatInputbg");
        if (!string.IsNullOrEmpty(searchTxt) && searchTxt != searchSrt.m_Name)
        {
            List<string> searchNameList = new List<string>();
            searchNameList.Add(searchTxt);
            CFriendSystem.Instance.SendMsgSearchFriend(searchNameList);
        }
    }

    private void UI_Friend_OnClick_Button_FriendAdd(GameObject go)
    {
    }

    private void UI_Friend_OnClick_Button_Yes(GameObject go)
    {
    }

    private void UI_Friend_OnClick_Button_No(GameObject go)
    {
    }

    /// <summary>
    /// Close button just deactivates this panel through the normal DeActive path.
    /// </summary>
    private void UI_Friend_OnClick_Button_Close(GameObject go)
    {
        this.DeActive();
    }

    private void UI_Friend_OnClick_Button_GivePower(GameObject go)
    {
    }

    private void UI_Friend_OnClick_Button_GetPower(GameObject go)
    {
    }

    private void UI_Friend_OnClick_Button_Qiecuo(GameObject go)
    {
    }

    /// <summary>
    /// Toggles the extra-actions panel by flipping its current active state.
    /// </summary>
    private void UI_Friend_OnClick_Button_More(GameObject go)
    {
        bool beShowView = this.m_UIInfo.m_GameObject_More.activeSelf;
        this.ShowMoreBtnView(!beShowView);
    }

    /// <summary>
    /// Opens the confirm dialog through the UI manager and hands it the selected account id; that
    /// dialog performs the deletion.
    /// </summary>
    private void UI_Friend_OnClick_Button_Delete(GameObject go)
    {
        MessageConfirm msPanelScript = Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.BackLogin, true, eUIPrioType.Prio_Default) as MessageConfirm;

        msPanelScript.ShowDeleteFriend(m_curSeleAccId);
    }

    /// <summary>
    /// Sends the chat text to the selected contact when it is non-empty and not the placeholder,
    /// otherwise shows tip 10013. The input is reset in both cases.
    /// </summary>
    private void UI_Friend_OnClick_Button_EnterChat(GameObject go)
    {
        string txt = this.m_UIInfo.m_Label_ChatInputbg.text;
        string defaultTxt = DataHelper.GetValue_ByIndex_AttributeName("ChatInputbg").m_Name;
        if (!string.IsNullOrEmpty(txt) && txt != defaultTxt)
        {
            CFriendSystem.Instance.SendMsgToFriendMsg(this.m_curSeleAccId, txt);
        }
        else
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10013);
        }
        this.InitChatInput();
    }

    /// <summary>
    /// Toggles the emoji panel: it is closed when its frame object exists and is active, and opened
    /// in every other case.
    /// </summary>
    private void UI_Friend_OnClick_Button_Emotion(GameObject go)
    {
        if (Mgr.UI.GetPanel<Emoj>(FrameID.FRAME_EMOJ).FrameObj && Mgr.UI.GetPanel<Emoj>(FrameID.FRAME_EMOJ).FrameObj.activeSelf)
            Mgr.UI.DeActive(FrameID.FRAME_EMOJ);
        else
            Mgr.UI.Active(FrameID.FRAME_EMOJ, null);
    }

    /// <summary>
    /// Redraws the friend list tab. It shows the count label as current over
    /// CFriendSystem.MaxFriendCount, sorts friends into three priority groups, fills pooled rows in
    /// that order and hides unused rows.
    /// </summary>
    public void RefreshFriendsList()
    {
        Dictionary<uint, FriendClient> vecFriends = CFriendSystem.Instance.m_friendsInfo.m_vecFriends;
        this.ShowFriendCount(true);
        this.m_UIInfo.m_Label_FriendNumber.text = vecFriends.Count + "/" + CFriendSystem.Instance.MaxFriendCount;

        // Group 0 holds friends with offline messages or an unread chat entry, group 1 holds
        // online friends, and group 2 holds the rest. Example: A offline with 2 offline messages,
        // B online with none, C offline with none gives the order A, B, C. Within a group the
        // order follows dictionary enumeration.
        int groupCount = 3;
        List<uint>[] friendsGroup = new List<uint>[groupCount];
        for (int gi = 0; gi < groupCount; ++gi)
        {
            friendsGroup[gi] = new List<uint>();
        }
        Dictionary<uint, CFriendChatSystem.CPlayerTalkMsg> offlineMsg = CFriendChatSystem.Instance.m_friendMsg;
        foreach (var friend in vecFriends)
        {
            uint friendId = friend.Key;
            if (friend.Value.m_ucOfflineMsgCount > 0 || (offlineMsg.ContainsKey(friendId) && offlineMsg[friendId].m_beNewMsg))
            {
                friendsGroup[0].Add(friendId);
            }
            else if (friend.Value.m_stCache.m_bIsOnline != 0)
            {
                friendsGroup[1].Add(friendId);
            }
            else
            {
                friendsGroup[2].Add(friendId);
            }
        }
        List<uint> friendList = new List<uint>();
        foreach (List<uint> friends in friendsGroup)
        {
            foreach (uint friendId in friends)
            {
                friendList.Add(friendId);
            }
        }
        // Rows are created only when the pool is short and get their vertical slot of -100 per
        // index at creation; reused rows keep the slot they were made with.
        int index = 0;
        foreach (uint friendId in friendList)
        {
            if (index >= _friendObjList.Count)
            {
                GameObject friendObj = UnityEngine.Object.Instantiate(this.m_UIInfo.m_GameObject_Friendxx) as GameObject;
                friendObj.transform.SetParent(this.m_UIInfo.m_GameObject_FriendPos.transform);
                friendObj.transform.localScale = Vector3.one;
                friendObj.transform.localPosition = new Vector3(0, -100 * index, 0);

                _friendObjList.Add(friendObj);
            }
            RefreshFriendInfo(_friendObjList[index], vecFriends[friendId]);
            ++index;
        }
        // Only the first vecFriends.Count rows stay active; rows left from a longer list or from
        // the nearby tab are hidden.
        for (int i = 0; i < _friendObjList.Count; i++)
        {
            bool beactive = i < vecFriends.Count;

            if (_friendObjList[i].activeSelf != beactive)
            {
                _friendObjList[i].SetActive(beactive);
            }
        }
    }
    /// <summary>
    /// Fills one friend row and rebinds its handlers. m_arg is set first, because selection,
    /// RefreshFriendInfoByID and SeleOnFriend(uint) identify rows by it.
    /// </summary>
    private void RefreshFriendInfo(GameObject go, FriendClient accData)
    {

        UI_FriendUI.UI_FriendGameObject_Friend curFriend = go.GetComponent<UI_FriendUI.UI_FriendGameObject_Friend>();
        uint accId = accData.m_stCache.m_uiAccountID;
        curFriend.m_arg = accId;

        this.InitPlayerHead(curFriend.m_GameObject_PlayerIconPos, accData.m_stCache);
        curFriend.m_Label_FriendName.text = accData.m_stCache.m_strName;

        // The on and off labels are kept opposite: exactly one of them is active after these two
        // checks.
        bool beOnline = accData.m_stCache.m_bIsOnline != 0;
        GameObject stateView = curFriend.m_Label_FriendStateOn.gameObject;
        if (stateView.activeSelf != beOnline)
        {
            stateView.SetActive(beOnline);
        }
        stateView = curFriend.m_Label_FriendStateOff.gameObject;
        if (stateView.activeSelf == beOnline)
        {
            stateView.SetActive(!beOnline);
        }
        this.RefreshRedFriendMsg(accId, go);

        // onClick is assigned rather than added, so each refresh replaces the previous handler
        // instead of stacking another.
        UIEventListener.Get(curFriend.m_Sprite_BG.gameObject).onClick = OnBtnClickSeleOnFriend;

        // Friend rows show the give/get power group and hide the nearby "add" button;
        // RefreshNearFriendInfo does the reverse on the same pooled rows, which is why both set
        // these states explicitly.
        if (!curFriend.m_GameObject_GiveGetPower.activeSelf)
        {
            curFriend.m_GameObject_GiveGetPower.SetActive(true);
        }
        if (curFriend.m_Button_LatelyFriendAdd.activeSelf)
        {
            curFriend.m_Button_LatelyFriendAdd.SetActive(false);
        }

        // Giving power sends the fatigue request and, if the "FriendText1" attribute entry exists,
        // also sends its text as a chat message. Each lambda captures this row's accId.
        UIEventListener.Get(curFriend.m_Button_GivePower.gameObject).onClick = (GameObject o) =>
        {
            CFriendSystem.Instance.SendMsgSendFriendFatigue(accId);

            CData_AttributeName_Element given = CData_AttributeName.GetInstance().GetValue_ByIndex("FriendText1");
            if (!given.GetError())
            {
                CFriendSystem.Instance.SendMsgToFriendMsg(accId, given.m_Name);
            }
        };
        UIEventListener.Get(curFriend.m_Button_GetPower.gameObject).onClick = (GameObject o) =>
        {
            CFriendSystem.Instance.SendMsgGetFriendFatigue(accId);

            CData_AttributeName_Element get = CData_AttributeName.GetInstance().GetValue_ByIndex("FriendText2");
            if (!get.GetError())
            {
                CFriendSystem.Instance.SendMsgToFriendMsg(accId, get.m_Name);
            }
        };
        // After giving, the give button is hidden and the "given" marker is shown, based on
        // membership in m_vecFatigueGave.
        List<uint> friendsGave = CFriendSystem.Instance.m_friendsInfo.m_vecFatigueGave;
        bool bhavegive = friendsGave.Contains(accId);
        if (curFriend.m_Button_GivePower.activeSelf == bhavegive)
        {
            curFriend.m_Button_GivePower.SetActive(!bhavegive);
        }
        if (curFriend.m_GivePowerOver.activeSelf != bhavegive)
        {
            curFriend.m_GivePowerOver.SetActive(bhavegive);
        }

        // The get button shows only when the friend is in m_vecFatigueGot and m_ucRecv is 0. When
        // m_ucRecv is nonzero the "received" marker shows instead, and when the friend is not in
        // the list neither is shown.
        bool bShowButtonGet = false;
        bool bhaveget = false;
        List<uint> friendsGot = CFriendSystem.Instance.m_friendsInfo.m_vecFatigueGot;
        if (friendsGot.Contains(accId))
        {
            bhaveget = accData.m_ucRecv != 0;
            bShowButtonGet = !bhaveget;
        }
        if (curFriend.m_Button_GetPower.activeSelf != bShowButtonGet)
        {
            curFriend.m_Button_GetPower.SetActive(bShowButtonGet);
        }
        if (curFriend.m_GetPowerOver.activeSelf != bhaveget)
        {
            curFriend.m_GetPowerOver.SetActive(bhaveget);
        }
    }

    /// <summary>
    /// Sets the row's unread dot from CRedPointSystem's per-friend check; also called on selection
    /// so the dot clears after the chat is marked read.
    /// </summary>
    private void RefreshRedFriendMsg(uint accId, GameObject go)
    {
        UI_FriendUI.UI_FriendGameObject_Friend curFriend = go.GetComponent<UI_FriendUI.UI_FriendGameObject_Friend>();
        bool beRed = CRedPointSystem.BeRedByFriendMsg(accId);
        GameObject redFriendMsg = curFriend.m_Sprite_FriendSpot.gameObject;
        if (redFriendMsg.activeSelf != beRed)
        {
            redFriendMsg.SetActive(beRed);
        }
    }
    /// <summary>
    /// Refreshes the first active row whose m_arg matches accId. Data is read through the
    /// dictionary indexer, which throws if accId is not a current friend.
    /// </summary>
    public void RefreshFriendInfoByID(uint accId)
    {
        Dictionary<uint, FriendClient> vecFriends = CFriendSystem.Instance.m_friendsInfo.m_vecFriends;
        foreach (GameObject child in _friendObjList)
        {
            if (child.activeSelf)
            {
                var texttest = child.GetComponent<UI_FriendUI.UI_FriendGameObject_Friend>();
                if ((((uint)texttest.m_arg)) == accId)
                {
                    RefreshFriendInfo(child, vecFriends[accId]);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Fills or creates the player-icon widget under parent. A child named "PlayerHead" is reused
    /// if present; otherwise one is taken from the prefab pool and given that name so later calls
    /// find it.
    /// </summary>
    private void InitPlayerHead(GameObject parent, AccountCacheClient accData)
    {
        string childName = "PlayerHead";
        Transform head = parent.transform.FindChild(childName);
        if (head == null)
        {
            GameObject headObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerIcon, parent);
            headObj.name = childName;
            head = headObj.transform;
        }
        UI_PlayerIconUI playerinfo = head.GetComponent<UI_PlayerIconUI>();
        StaticMethod.SetPlayHeadPic(playerinfo.m_Sprite_PlayerHead, accData.m_ucHeadID);
        // Frame sprite comes from the head table using head type 2 and the account's frame id.
        playerinfo.m_Sprite_Baner1.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, accData.m_ucFrameID).m_HeadIcon;
        playerinfo.m_Label_LvNum.text = accData.m_ucLevel.ToString();
        // VIP badge shows only with positive VIP experience and when the iOS review flag is off.
        bool beShowVip = accData.m_uiVipExp > 0 && !InitServerConfig.bIosReview ;
        GameObject vipView = playerinfo.m_Sprite_Vip.gameObject;
        if (vipView.activeSelf != beShowVip)
        {
            vipView.SetActive(beShowVip);
        }
    }
    #region 显示对话内容
    //显示第一个好友信息
    private void InitSeleFriend()
    {
        this.m_UIInfo.m_Sprite_BGOn.transform.localScale = Vector3.zero;
        for (int index = 0; index < _friendObjList.Count; ++index)
        {
            if (!_friendObjList[0].activeSelf)
            {
                break;
            }
            this.SeleOnFriend(_friendObjList[0]);
            break;
         }
    }
    /// <summary>
    /// Selects the row for accId. The scan stops at the first inactive row, relying on active rows
    /// forming a prefix of _friendObjList, as the list refreshers keep them.
    /// </summary>
    public void SeleOnFriend(uint accId)
    {
        foreach(GameObject child in _friendObjList)
        {
            if(!child.activeSelf)
            { 
                break;
            }
            UI_FriendUI.UI_FriendGameObject_Friend cur = child.GetComponent<UI_FriendUI.UI_FriendGameObject_Friend>();
            if((uint)cur.m_arg == accId)
            {
                SeleOnFriend(child);
                break;
            }
        }
    }

    /// <summary>
    /// Row background clicks arrive on a child object, so the row component is found by walking up
    /// the parents.
    /// </summary>
    private void OnBtnClickSeleOnFriend(GameObject go)
    {
        UI_FriendUI.UI_FriendGameObject_Friend curFriend = go.GetComponentInParent<UI_FriendUI.UI_FriendGameObject_Friend>();
        this.SeleOnFriend(curFriend.gameObject);
    }

    /// <summary>
    /// Moves the highlight onto the row in world space, opens that contact's chat, and refreshes
    /// the row's dot plus every tab and main-city dot.
    /// </summary>
    private void SeleOnFriend(GameObject go)
    {
        UI_FriendUI.UI_FriendGameObject_Friend curFriend = go.GetComponent<UI_FriendUI.UI_FriendGameObject_Friend>();
        uint accId = (uint)curFriend.m_arg;
        this.m_UIInfo.m_Sprite_BGOn.transform.localScale = Vector3.one;
        this.m_UIInfo.m_Sprite_BGOn.transform.position = curFriend.transform.position;

        this.RefreshChatView(accId);
        this.RefreshRedFriendMsg(accId, go);
        this.RefreshRedPoint();
    }

    /// <summary>
    /// Acts only on the friend list and nearby tabs; on the add tab it returns without changing
    /// m_curSeleAccId. Otherwise it records the selection, clears the input box and redraws the
    /// chat pane.
    /// </summary>
    private void RefreshChatView(uint accId)
    {
        if (m_curPage != UI_Friend_Dlg.PageBtnEnum.FriendList && m_curPage != UI_Friend_Dlg.PageBtnEnum.Near)
            return;
        m_curSeleAccId = accId;
        AccountCacheClient accData = CFriendSystem.Instance.GetPlayerInfo(accId);

        this.InitChatInput();
        this.RefreshFriendChatView(accData);
    }
    /// <summary>
    /// Called from outside when a contact's chat changes; it redraws only when that contact is the
    /// one currently open.
    /// </summary>
    public void RefreshCurChat(uint accId)
    {
        if (accId != m_curSeleAccId)
        { 
            return;
        }
        this.RefreshChatView(accId);
    }
    /// <summary>
    /// Marks the contact's messages read before drawing, so red-dot checks made afterwards see them
    /// as read.
    /// </summary>
    public void RefreshFriendChatView(AccountCacheClient accData)
    {
        CFriendSystem.Instance.SetIsReadMsg(accData.m_uiAccountID);
        InitPlayerHead(this.m_UIInfo.m_GameObject_PlayerIconOnPos, accData);

        this.m_UIInfo.m_Label_PlayerNameOn.text = accData.m_strName;
        this.m_UIInfo.m_Label_PlayerUnionTitle.text = accData.m_strGuildName;

        this.RefreshChatList(accData.m_uiAccountID);
    }
    //初始化聊天框
    private void InitChatInput()
    {
        this.m_UIInfo.m_Input_ChatInputbg.GetComponent<UIInput>().value = "";
        this.m_UIInfo.m_Label_ChatInputbg.text = DataHelper.GetValue_ByIndex_AttributeName("ChatInputbg").m_Name;
    }
    //显示聊天内容
    private void RefreshChatList(uint accId)
    {
        foreach (GameObject chatInfo in _chatMineList)
        {
            if (chatInfo != null)
            {
                UnityEngine.Object.Destroy(chatInfo);
            }
        }
        _chatMineList.Clear();

        foreach (GameObject chatInfo in _chatOppoList)
        {
            if (chatInfo != null)
            {
                UnityEngine.Object.Destroy(chatInfo);
            }
        }
        _chatOppoList.Clear();

        // History is fetched with a flag saying whether accId is a friend, so nearby contacts and
        // friends can be read from different stores.
        bool beFriendChat = CFriendSystem.Instance.BeFriend(accId);
        CFriendChatSystem.CPlayerTalkMsg data = CFriendChatSystem.Instance.GetHistoryChat(accId, beFriendChat);

        // offsetY is shared through both builders by ref, so mine and other-side bubbles stack in
        // one column in message order, while mineIndex and oppoIndex count each kind separately.
        int offsetY = 0;
        int mineIndex = 0;
        int oppoIndex = 0;
        for (int index = 0; index < data.m_vecOfflineMsgs.Count; index++)
        {
            // m_ucChatFrom equal to 0 marks a message sent by the local player.
            bool beMineMsg = data.m_vecOfflineMsgs[index].m_ucChatFrom == 0;
            if (beMineMsg)
            {
                this.RefreshMineChat(data, index, mineIndex, ref offsetY);
                ++mineIndex;
            }
            else
            {
                this.RefreshOppoChat(data, index, oppoIndex, ref offsetY);
                ++oppoIndex;
            }
        }
        for (int i = 0; i < _chatMineList.Count; i++)
        {
            bool beShow = i < mineIndex;
            if (_chatMineList[i].activeSelf != beShow)
            {
                _chatMineList[i].SetActive(beShow);
            }
        }
        for (int i = 0; i < _chatOppoList.Count; i++)
        {
            bool beShow = i < oppoIndex;
            if (_chatOppoList[i].activeSelf != beShow)
            {
                _chatOppoList[i].SetActive(beShow);
            }
        }
        // Repositioning is deferred one frame through a coroutine run on the UI component, so
        // label sizes and bubble positions are settled before the scroll view resets.
        this.m_UIInfo.StartCoroutine(EnumeratorResetPos());
    }
    IEnumerator EnumeratorResetPos()
    {
        yield return null;
        
        ResetChatPos();
    }
    /// <summary>
    /// Pins the scroll content to its bottom-left pivot and resets the view, keeping the last
    /// messages in view.
    /// </summary>
    void ResetChatPos()
    {
        UIScrollView view = this.m_UIInfo.m_GameObject_ChatPanel.GetComponent<UIScrollView>();
        view.contentPivot = UIWidget.Pivot.BottomLeft;
        view.ResetPosition();
    }

    /// <summary>
    /// Builds one local-player bubble at slot index, using the player's own cached account for the
    /// head and the system name for the label, then advances offsetY by the bubble height.
    /// </summary>
    private void RefreshMineChat(CFriendChatSystem.CPlayerTalkMsg data, int dataIndex, int index, ref int offsetY)
    {
        GameObject xx;
        if (index >= _chatMineList.Count)
        {
            xx = UnityEngine.Object.Instantiate(this.m_UIInfo.m_GameObject_MyChatInfosxx) as GameObject;
            xx.transform.SetParent(this.m_UIInfo.m_GameObject_ChatMainPos.transform);
            xx.transform.localScale = Vector3.one;

            _chatMineList.Add(xx);
        }
        UI_FriendUI.UI_FriendGameObject_MyChatInfos curChat = _chatMineList[index].GetComponent<UI_FriendUI.UI_FriendGameObject_MyChatInfos>();

        AccountCacheClient accData = CFriendSystem.Instance.GetPlayerInfo(UnitySystemConf.SystemData.uID);
        this.InitPlayerHead(curChat.m_ChatInfo_MyHeadIconPos, accData);
        curChat.m_Label_Myplayername.text = UnitySystemConf.SystemData.m_strName;

        CFriendChatSystem.CTalkMsgInfo msg = data.m_vecOfflineMsgs[dataIndex];
        string innChatMsg = this.EmojText(msg.m_szChatMsg);
        // The label is rebuilt only when its text changes: the emoji callback is set, old emoji
        // child objects are removed, and NGUI text is regenerated so the height below is current.
        if (innChatMsg != curChat.m_Label_MyChatInfo.text)
        {
            curChat.m_Label_MyChatInfo.onAddEmoj = GameUtility.GetInstance().SetEmojAtlas;
            this.ClearEmoj(curChat.m_Label_MyChatInfo);
            curChat.m_Label_MyChatInfo.text = innChatMsg;
            curChat.m_Label_MyChatInfo.UpdateNGUIText();
        }
        curChat.m_Label_Myplayertime.text = CTools.Instance().GetTimeTextEx(msg.m_uiTimeStamp, "yyyy/MM/dd HH:mm:ss");
        // Bubble height is time label plus message label, with a floor of 135. Example: 30 + 60 =
        // 90 becomes 135, so two such bubbles end at offsetY 270 and sit at -135 and -270, each
        // placed at its bottom edge.
        int height = curChat.m_Label_Myplayertime.height + curChat.m_Label_MyChatInfo.height;
        height = height > 135 ? height : 135;
        offsetY += height;
        curChat.transform.localPosition = new Vector3(0, -offsetY, 0);
    }
    /// <summary>
    /// Rewrites each "##" to "#e" and then runs the result through GameUtility's word check before
    /// display.
    /// </summary>
    private string EmojText(string msg)
    {
        msg = msg.Replace("##", "#e");
        return GameUtility.GetInstance().CheckUndueWord(msg);
    }
    /// <summary>
    /// GetComponentsInChildren includes the label's own transform at index 0, so the loop starts at
    /// 1 to destroy only child objects and keep the label.
    /// </summary>
    private void ClearEmoj(UILabel text)
    {
        Transform[] children = text.transform.GetComponentsInChildren<Transform>();
        for (int index = 1; index < children.Length; ++index)
        {
            UnityEngine.Object.Destroy(children[index].gameObject);
        }
    }
    /// <summary>
    /// Mirror of RefreshMineChat for the other side's messages; the head and name come from the
    /// cached account of data.m_accId.
    /// </summary>
    private void RefreshOppoChat(CFriendChatSystem.CPlayerTalkMsg data, int dataIndex, int index, ref int offsetY)
    {
        GameObject xx;
        if (index >= _chatOppoList.Count)
        {
            xx = UnityEngine.Object.Instantiate(this.m_UIInfo.m_GameObject_ChatInfosxx) as GameObject;
            xx.transform.SetParent(this.m_UIInfo.m_GameObject_ChatMainPos.transform);
            xx.transform.localScale = Vector3.one;

            _chatOppoList.Add(xx);
        }
        UI_FriendUI.UI_FriendGameObject_ChatInfos curChat = _chatOppoList[index].GetComponent<UI_FriendUI.UI_FriendGameObject_ChatInfos>();

        AccountCacheClient accData = CFriendSystem.Instance.GetPlayerInfo(data.m_accId);
        this.InitPlayerHead(curChat.m_ChatInfo_HeadIconPos, accData);
        curChat.m_Label_playername.text = accData.m_strName;

        CFriendChatSystem.CTalkMsgInfo msg = data.m_vecOfflineMsgs[dataIndex];
        string innChatMsg = this.EmojText(msg.m_szChatMsg);
        if (innChatMsg != curChat.m_Label_ChatInfo.text)
        {
            curChat.m_Label_ChatInfo.onAddEmoj = GameUtility.GetInstance().SetEmojAtlas;
            this.ClearEmoj(curChat.m_Label_ChatInfo);
            curChat.m_Label_ChatInfo.text = innChatMsg;
            curChat.m_Label_ChatInfo.UpdateNGUIText();
        }
        curChat.m_Label_playertime.text = CTools.Instance().GetTimeTextEx(msg.m_uiTimeStamp, "yyyy/MM/dd HH:mm:ss");
        int height = curChat.m_Label_playertime.height + curChat.m_Label_ChatInfo.height;
        height = height > 135 ? height : 135;
        offsetY += height;
        curChat.transform.localPosition = new Vector3(0, -offsetY, 0);
    }
    #endregion

    #region 分页
    /// <summary>
    /// Draws the tab chosen in Active as a non-click change, so an empty list falls through to the
    /// add tab instead of showing a tip, then refreshes the red dots.
    /// </summary>
    public void InitOpenView()
    {
        this.ChangePage((int)this.m_curPage, false);
        this.RefreshRedPoint();
    }

    /// <summary>
    /// Maps the clicked object to its index in m_Button_List and treats that index as the tab; an
    /// unknown object is ignored.
    /// </summary>
    private void OnBtnClickChangePage(GameObject go)
    {
        int btnIndex = -1;
        for (int index = 0; index < this.m_UIInfo.m_Button_List.Length; index++)
        {
            if (go == this.m_UIInfo.m_Button_List[index])
            {
                btnIndex = index;
                break;
            }
        }
        if (btnIndex < 0)
        {
            return;
        }
        this.ChangePage(btnIndex, true);
    }
    /// <summary>
    /// Switches tabs. nextPage keeps the tab that was current on entry so a refused click can
    /// restore it. An empty friend or nearby list refuses a click with tip 14000 or 14004, and a
    /// non-click falls back to AddFriend. Example: opening on FriendList with zero friends draws
    /// the AddFriend tab.
    /// </summary>
    public void ChangePage(int tagPage, bool beClick)
    {
        PageBtnEnum nextPage = this.m_curPage;
        this.m_curPage = (UI_Friend_Dlg.PageBtnEnum)tagPage;
        switch (tagPage)
        { 
            case (int)UI_Friend_Dlg.PageBtnEnum.FriendList:
                var friends = CFriendSystem.Instance.m_friendsInfo.m_vecFriends;
                if (friends.Count <= 0)
                {
                    if (beClick)
                    {
                        this.m_curPage = nextPage;
                        MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 14000);
                        return;
                    }
                    else
                    {
                        this.m_curPage = UI_Friend_Dlg.PageBtnEnum.AddFriend;
                        tagPage = (int)this.m_curPage;
                    }
                }
                break;
            case (int)UI_Friend_Dlg.PageBtnEnum.Near:
                var near = CFriendSystem.Instance.m_nearFriendsList;
                if (near.Count <= 0)
                {
                    if (beClick)
                    {
                        this.m_curPage = nextPage;
                        MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 14004);
                        return;
                    }
                    else
                    {
                        this.m_curPage = UI_Friend_Dlg.PageBtnEnum.AddFriend;
                        tagPage = (int)this.m_curPage;
                    }
                }
                break;
        }
        // Marks only the chosen tab's "on" sprite active; tagPage has already been replaced by the
        // fallback tab when needed.
        for (int index = 0; index < this.m_UIInfo.m_Button_List.Length; index++)
        {
            bool beActive = (index == tagPage);
            GameObject onView = this.m_UIInfo.m_Sprite_ListOn[index].gameObject;
            if (onView.activeSelf != beActive)
            {
                onView.SetActive(beActive);
            }
        }
        // The friend list and nearby tabs share the list container; only AddFriend swaps it for
        // the add container.
        bool beAddView = tagPage == (int)UI_Friend_Dlg.PageBtnEnum.AddFriend;
        if (this.m_UIInfo.m_GameObject_FriendList.activeSelf == beAddView)
        {
            this.m_UIInfo.m_GameObject_FriendList.SetActive(!beAddView);
        }
        if (this.m_UIInfo.m_GameObject_FriendAdd.activeSelf != beAddView)
        {
            this.m_UIInfo.m_GameObject_FriendAdd.SetActive(beAddView);
        }
        this.RefreshCurPage();
    }
    /// <summary>
    /// Draws the content for m_curPage and then sets the plus button for that tab.
    /// </summary>
    private void RefreshCurPage()
    {
        switch (this.m_curPage)
        { 
            case UI_Friend_Dlg.PageBtnEnum.FriendList:
                this.RefreshFriendListView();
                break;
            case UI_Friend_Dlg.PageBtnEnum.AddFriend:
                this.RefreshAddView();
                break;
            case UI_Friend_Dlg.PageBtnEnum.Near:
                this.RefreshNearView();
                break;
        }
        this.ShowMoreBtn(this.m_curPage);
    }
    #endregion

    #region 红点提示
    /// <summary>
    /// Refreshes the dot on each tab, casting 0..count-1 to PageBtnEnum, so the enum values must
    /// stay contiguous from 0. It then updates the main-city dot.
    /// </summary>
    public void RefreshRedPoint()
    {
        int count = Enum.GetNames(typeof(UI_Friend_Dlg.PageBtnEnum)).Length;
        for (int index = 0; index < count; index++)
        {
            this.RefreshRedPageBtn((UI_Friend_Dlg.PageBtnEnum)index);
        }
        CFriendSystem.Instance.RefreshRedPointMainCity();
    }
    #endregion

    #region 好友
    /// <summary>
    /// Rebuilds the rows and then selects the first one, so the chat pane follows the sorted top
    /// entry.
    /// </summary>
    private void RefreshFriendListView()
    {
        this.RefreshFriendsList();

        this.InitSeleFriend();
    }
    #endregion
    
    #region 搜索好友
    /// <summary>
    /// Requests recommendations only when none are cached, then draws the cached recommendations
    /// and incoming requests; newly arriving data needs another refresh call to show.
    /// </summary>
    private void RefreshAddView()
    {
        List<AccountCacheClient> recomList = CFriendSystem.Instance.m_recomFriendsList;
        if (recomList.Count <= 0)
        {
            CFriendSystem.Instance.SendMsgRecomNewFriends();
        }

        //过程推荐好友(这个功能也属于搜索推荐)
        this.RefreshRecomFriendList();
        //到访好友（过程中好友，后台的申请好友）
        this.RefreshApplyFriendList();

        this.ShowRefreshBtn(true);
        this.ShowSearchTips(false);
    }
    /// <summary>
    /// Keeps the search-result label and the refresh label opposite: showing the refresh label
    /// hides the result label.
    /// </summary>
    public void ShowRefreshBtn(bool beShow)
    {
        GameObject successTips = this.m_UIInfo.m_Label_SeekResult.gameObject;
        if (successTips.activeSelf == beShow)
        {
            successTips.SetActive(!beShow);
        }
        GameObject refreshView = this.m_UIInfo.m_Label_FriendReplace.gameObject;
        if (refreshView.activeSelf != beShow)
        {
            refreshView.SetActive(beShow);
        }
    }
    public void ShowSearchTips(bool beShow)
    {
        GameObject errorTips = this.m_UIInfo.m_Label_PlayerTips.gameObject;
        if (errorTips.activeSelf != beShow)
        {
            errorTips.SetActive(beShow);
        }
    }
    //过程中好友
    public void RefreshRecomFriendList()
    {
        List<AccountCacheClient> recomList = CFriendSystem.Instance.m_recomFriendsList;
        for (int index = 0; index < recomList.Count; index++)
        {
            if (index >= _recomList.Count)
            {
                GameObject xx = UnityEngine.Object.Instantiate(this.m_UIInfo.m_GameObject_Playerxx) as GameObject;
                xx.transform.SetParent(this.m_UIInfo.m_GameObject_PlayerPos.transform);
                xx.transform.localScale = Vector3.one;
                xx.transform.localPosition = new Vector3(0, -100 * index, 0);

                _recomList.Add(xx);
            }
            UI_FriendUI.UI_FriendGameObject_Player curAdd = _recomList[index].GetComponent<UI_FriendUI.UI_FriendGameObject_Player>();
            AccountCacheClient curAccInfo = recomList[index];
            uint accId = recomList[index].m_uiAccountID;

            this.InitPlayerHead(curAdd.m_GameObject_PlayerHeadPos, recomList[index]);
            curAdd.m_Label_AddPlayerName.text = recomList[index].m_strName;
            curAdd.m_Label_AddPlayerUnionTitle.text = recomList[index].m_strGuildName;
            UIEventListener.Get(curAdd.m_Button_FriendAdd).onClick = (GameObject o) => 
            {
                // Before sending the add request, the handler compares the recommendation list's
                // length with MaxFriendCount and shows tip 14003 instead when it is at or above
                // it.
                if (recomList.Count >= CFriendSystem.Instance.MaxFriendCount)
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 14003);
                    return;
                }
                CFriendSystem.Instance.SendMsgAddFriend(accId); 
            };
            UIEventListener.Get(curAdd.m_Button_chat).onClick = (GameObject o) => { CFriendSystem.Instance.OpenViewToTalk(curAccInfo); };
         }
        for (int i = 0; i < _recomList.Count; i++)
        {
            bool beactive = i < recomList.Count;

            if (_recomList[i].activeSelf != beactive)
            {
                _recomList[i].SetActive(beactive);
            }
        }
    }
    //收到过程中好友请求
    public void RefreshApplyFriendList()
    {
        Dictionary<uint, CAddFriendApplication> addFriendsList = CFriendSystem.Instance.m_addFriendsList;

        bool beEmpty = addFriendsList.Count <= 0;
        GameObject emptyView = this.m_UIInfo.m_Label_FriendPleaseTips.gameObject;
        if (emptyView.activeSelf != beEmpty)
        {
            emptyView.SetActive(beEmpty);
        }
        int index = 0;
        foreach (var addFiend in addFriendsList)
        {
            if (index >= _addList.Count)
            {
                GameObject xx = UnityEngine.Object.Instantiate(this.m_UIInfo.m_GameObject_FriendPleasexx) as GameObject;
                xx.transform.SetParent(this.m_UIInfo.m_GameObject_FriendPleasePos.transform);
                xx.transform.localScale = Vector3.one;
                xx.transform.localPosition = new Vector3(0, -100 * index, 0);

                _addList.Add(xx);
            }
            UI_FriendUI.UI_FriendGameObject_FriendPlease curAdd = _addList[index].GetComponent<UI_FriendUI.UI_FriendGameObject_FriendPlease>();
            this.InitPlayerHead(curAdd.m_GameObject_FriendPleaseHeadPos, addFiend.Value.m_stCache);
            curAdd.m_Label_FriendPleaseName.text = addFiend.Value.m_stCache.m_strName;
            curAdd.m_Label_FriendPleaseUnionTitle.text = addFiend.Value.m_stCache.m_strGuildName;
            uint accId = addFiend.Value.m_stCache.m_uiAccountID;
            // Accept and deny each send a one-element id list for this row's account; the row
            // itself is not changed here.
            UIEventListener.Get(curAdd.m_Button_Yes).onClick = (GameObject o) => 
            {
                List<uint> accepts = new List<uint>();
                accepts.Add(accId);
                CFriendSystem.Instance.SendMsgAcceptAddFriend(accepts);
            };
            UIEventListener.Get(curAdd.m_Button_No).onClick = (GameObject o) => 
            {
                List<uint> noes = new List<uint>();
                noes.Add(accId);
                CFriendSystem.Instance.SendMsgDenyAddFriend(noes);
            };
            ++index;
        }
        for (int i = 0; i < _addList.Count; i++)
        {
            bool beactive = i < addFriendsList.Count;

            if (_addList[i].activeSelf != beactive)
            {
                _addList[i].SetActive(beactive);
            }
        }
    }
    #endregion

    #region 每个标签界面共有的东西：加号
    /// <summary>
    /// Shows the plus button only on the friend list tab, and closes the extra-actions panel on
    /// every tab change.
    /// </summary>
    public void ShowMoreBtn(UI_Friend_Dlg.PageBtnEnum page)
    {
        bool beAdd = page == UI_Friend_Dlg.PageBtnEnum.FriendList;
        if (this.m_UIInfo.m_Button_More.activeSelf != beAdd)
        {
            this.m_UIInfo.m_Button_More.SetActive(beAdd);
        }
        this.ShowMoreBtnView(false);
    }
    public void ShowMoreBtnView(bool beshow)
    {
        if (this.m_UIInfo.m_GameObject_More.activeSelf != beshow)
        {
            this.m_UIInfo.m_GameObject_More.SetActive(beshow);
        }
    }
    #endregion

    #region 过程中好友
    /// <summary>
    /// Same flow as the friend list tab, but drawn from the nearby contacts.
    /// </summary>
    private void RefreshNearView()
    {
        this.RefreshNearFriendsList();

        this.InitSeleFriend();
    }

    private void ShowFriendCount(bool beShow)
    {
        GameObject labelCountView = this.m_UIInfo.m_Label_FriendNumber.gameObject;
        if (labelCountView.activeSelf != beShow)
        {
            labelCountView.SetActive(beShow);
        }
    }
    /// <summary>
    /// Redraws the nearby tab into the same pooled rows as the friend list, with the count label
    /// hidden. It sorts with the same three groups, checking m_nearMsg for unread entries.
    /// </summary>
    public void RefreshNearFriendsList()
    {
        Dictionary<uint, ContacterClient> near = CFriendSystem.Instance.m_nearFriendsList;
        this.ShowFriendCount(false);
        
        int groupCount = 3;
        List<uint>[] friendsGroup = new List<uint>[groupCount];
        for (int gi = 0; gi < groupCount; ++gi)
        {
            friendsGroup[gi] = new List<uint>();
        }
        Dictionary<uint, CFriendChatSystem.CPlayerTalkMsg> offlineMsg = CFriendChatSystem.Instance.m_nearMsg;
        foreach (var friend in near)
        {
            uint friendId = friend.Key;
            if (friend.Value.m_ucOfflineMsgCount > 0 || (offlineMsg.ContainsKey(friendId) && offlineMsg[friendId].m_beNewMsg))
            {
                friendsGroup[0].Add(friendId);
            }
            else if (friend.Value.m_stCache.m_bIsOnline != 0)
            {
                friendsGroup[1].Add(friendId);
            }
            else
            {
                friendsGroup[2].Add(friendId);
            }
        }
        List<uint> friendList = new List<uint>();
        foreach (List<uint> friends in friendsGroup)
        {
            foreach (uint friendId in friends)
            {
                friendList.Add(friendId);
            }
        }
        for (int index = 0; index < friendList.Count; index++)
        {
            if (index >= this._friendObjList.Count)
            {
                GameObject friendObj = UnityEngine.Object.Instantiate(this.m_UIInfo.m_GameObject_Friendxx) as GameObject;
                friendObj.transform.SetParent(this.m_UIInfo.m_GameObject_FriendPos.transform);
                friendObj.transform.localScale = Vector3.one;
                friendObj.transform.localPosition = new Vector3(0, -100 * index, 0);

                this._friendObjList.Add(friendObj);
            }
            this.RefreshNearFriendInfo(this._friendObjList[index], friendList[index]);
        }
        // Rows past the number of nearby contacts are hidden, including rows left over from a
        // longer friend list.
        for (int i = 0; i < _friendObjList.Count; i++)
        {
            bool beactive = i < near.Count;

            if (_friendObjList[i].activeSelf != beactive)
            {
                _friendObjList[i].SetActive(beactive);
            }
        }
    }
    /// <summary>
    /// Fills a pooled row as a nearby contact: player data comes from CFriendSystem.GetPlayerInfo,
    /// the dot from the nearby check, and the power group is swapped for an "add friend" button
    /// bound to this accId.
    /// </summary>
    private void RefreshNearFriendInfo(GameObject go, uint accId)
    {

        UI_FriendUI.UI_FriendGameObject_Friend curFriend = go.GetComponent<UI_FriendUI.UI_FriendGameObject_Friend>();
        curFriend.m_arg = accId;
        AccountCacheClient accData = CFriendSystem.Instance.GetPlayerInfo(accId);

        this.InitPlayerHead(curFriend.m_GameObject_PlayerIconPos, accData);
        curFriend.m_Label_FriendName.text = accData.m_strName;

        bool beOnline = accData.m_bIsOnline != 0;
        GameObject stateView = curFriend.m_Label_FriendStateOn.gameObject;
        if (stateView.activeSelf != beOnline)
        {
            stateView.SetActive(beOnline);
        }
        stateView = curFriend.m_Label_FriendStateOff.gameObject;
        if (stateView.activeSelf == beOnline)
        {
            stateView.SetActive(!beOnline);
        }

        bool beRed = CRedPointSystem.BeRedByNearFriendMsg(accId);
        GameObject redFriendMsg = curFriend.m_Sprite_FriendSpot.gameObject;
        if (redFriendMsg.activeSelf != beRed)
        {
            redFriendMsg.SetActive(beRed);
        }

        UIEventListener.Get(curFriend.m_Sprite_BG.gameObject).onClick = OnBtnClickSeleOnFriend;

        if (!curFriend.m_Button_LatelyFriendAdd.activeSelf)
        {
           curFriend.m_Button_LatelyFriendAdd.SetActive(true);
        }
        if (curFriend.m_GameObject_GiveGetPower.activeSelf)
        {
            curFriend.m_GameObject_GiveGetPower.SetActive(false);
        }
        UIEventListener.Get(curFriend.m_Button_LatelyFriendAdd.gameObject).onClick = (GameObject o) => { CFriendSystem.Instance.SendMsgAddFriend(accId); };
    }
    #endregion

    #region 红点刷新
    /// <summary>
    /// Sets one tab's dot from the matching CRedPointSystem check; a page outside the three cases
    /// keeps its dot off, and the dot sprite is found by the page's int value.
    /// </summary>
    private void RefreshRedPageBtn(UI_Friend_Dlg.PageBtnEnum page)
    {
        bool beRed = false;
        GameObject redView;
        switch (page)
        {
            case UI_Friend_Dlg.PageBtnEnum.FriendList:
                beRed = CRedPointSystem.BeRedByFriendMsg();
                break;
            case UI_Friend_Dlg.PageBtnEnum.AddFriend:
                beRed = CRedPointSystem.BeRedByAddFriend();
                break;
            case UI_Friend_Dlg.PageBtnEnum.Near:
                beRed = CRedPointSystem.BeRedByNearFriendMsg();
                break;
        }
        redView = this.m_UIInfo.m_Sprite_ListSpot[(int)page].gameObject;
        if (redView.activeSelf != beRed)
        {
            redView.SetActive(beRed);
        }
    }
    /// <summary>
    /// Sets the friend list tab's dot through its dedicated sprite field, using the same check as
    /// RefreshRedPageBtn.
    /// </summary>
    private void RefreshRedFriendBtn()
    {
        bool beRed = CRedPointSystem.BeRedByFriendMsg();
        GameObject redView = this.m_UIInfo.m_Sprite_ListSpot1.gameObject;
        if (redView.activeSelf != beRed)
        {
            redView.SetActive(beRed);
        }
    }
    private void RefreshRedAddFriendBtn()
    {
        bool beRed = CRedPointSystem.BeRedByAddFriend();
        GameObject redView = this.m_UIInfo.m_Sprite_ListSpot2.gameObject;
        if (redView.activeSelf != beRed)
        {
            redView.SetActive(beRed);
        }
    }
    private void RefreshRedNearFriendBtn()
    {
        bool beRed = CRedPointSystem.BeRedByNearFriendMsg();
        GameObject redView = this.m_UIInfo.m_Sprite_ListSpot3.gameObject;
        if (redView.activeSelf != beRed)
        {
            redView.SetActive(beRed);
        }
    }
    #endregion
    /// <summary>
    /// Tab identifiers; their values 0, 1 and 2 double as indexes into the tab button, highlight
    /// and dot arrays.
    /// </summary>
    public enum PageBtnEnum
    {
        FriendList,
        AddFriend,
        Near
    }
}
