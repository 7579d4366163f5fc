/*
 * Drives a three-page friends window: a friend list with chat, an add-friend page with
 * recommendations and pending applications, and a recent-contacts page. Opening the panel requests
 * fresh lists from CFriendSystem, then ChangePage picks the page, falls back to AddFriend when the
 * chosen list is empty, and routes to a page-specific refresher. The friend and recent-contact
 * pages share one pool of row objects (_friendObjList). Selecting a row moves the highlight,
 * rebuilds the chat history for that account and refreshes the red dots. Chat bubbles are
 * destroyed and rebuilt on every chat refresh, and the scroll view is reset one frame later
 * through a coroutine.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using ProtoTable;
using System.Collections;


/// <summary>
/// Panel logic for the friends window. Every refresher reads shared state from CFriendSystem,
/// CFriendChatSystem and CRedPointSystem, and writes into the widgets held by m_UIInfo.
/// </summary>
public class UI_Friend_Dlg : UIBasePanel
{
    /// <summary>
    /// Assigned in InitView from FrameObj. Every refresher and click handler dereferences it
    /// without checking, so InitView must have run first; only SetScreenAdapt guards against null.
    /// </summary>
    public UI_FriendUI m_UIInfo;
  

    /// <summary>
    /// The values double as indices into m_Button_List, m_Sprite_ListOn and m_Sprite_ListSpot, so
    /// their order must match the order of the tab buttons.
    /// </summary>
    public enum PageBtnEnum	// 好友界面打开的页面枚举
	{
        FriendList,         // 好友列表
        AddFriend,          // 添加好友
        Near,               //最近
	}
    /// <summary>
    /// Set by Active from its argument, but ChangePage may overwrite it with AddFriend when the
    /// requested list is empty.
    /// </summary>
    public PageBtnEnum m_curPage = PageBtnEnum.FriendList;
    /// <summary>
    /// Account whose chat is shown, written only by RefreshChatView on the FriendList and Near
    /// pages. It is the target of the send-message and delete buttons and the filter used by
    /// RefreshCurChat, and it stays 0 until a row has been selected.
    /// </summary>
    public uint m_curSeleAccId = 0;

	//go列表
	List<GameObject> _friendObjList = new List<GameObject>();
	/// <summary>
	/// Chat bubble pools for the other party and for the player. RefreshChatList destroys and
	/// clears both before rebuilding, so they never carry rows across chats.
	/// </summary>
	List<GameObject> _chatOppoList = new List<GameObject>();
	List<GameObject> _chatMineList = new List<GameObject>();
	/// <summary>
	/// Recommendation rows. They are created on demand and then reused; rows past the current list
	/// length are only hidden.
	/// </summary>
	List<GameObject> _recomList = new List<GameObject>();
	/// <summary>
	/// Friend-application rows, pooled the same way as _recomList.
	/// </summary>
	List<GameObject> _addList = new List<GameObject>();
	
    /// <summary>
    /// Makes the anchor base positions be captured only on the first call, so repeated
    /// SetScreenAdapt calls add the delta to the original position instead of stacking offsets.
    /// </summary>
    private bool bInitScreenAdapt = false;
    /// <summary>
    /// Base local positions of the eight edge anchors, recorded before any adaptation offset is
    /// applied.
    /// </summary>
    Vector3 m_TopVec3;
    Vector3 m_TopLeftVec3;
    Vector3 m_TopRightVec3;
    Vector3 m_BottomVec3;
    Vector3 m_BottomLeftVec3;
    Vector3 m_BottomRightVec3;
    Vector3 m_LeftVec3;
    Vector3 m_RightVec3;

    public UI_Friend_Dlg(FrameID id,
        Enum_PrefabName resName,
        eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

	#region 重载
    /// <summary>
    /// The argument is unboxed as an int page index, and a null argument opens the friend list. The
    /// page is stored before base.Active is called.
    /// </summary>
    public override void Active(object arg)
    {
        m_curPage = PageBtnEnum.FriendList;
        if (arg != null)
        {
            m_curPage = (PageBtnEnum)(int)arg;
        }

        // Base activation comes after m_curPage is set, so the chosen page is already in place for
        // anything base.Active triggers.
        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();
    }
    //打开界面
	protected override void ActiveComplete()
	{
		// Sends requests for the friend list and the recent-contact list, then builds the page
		// straight away from whatever CFriendSystem has cached, without waiting for the replies.
		base.ActiveComplete();
        CFriendSystem.Instance.SendMsgGetFriendList();
        CFriendSystem.Instance.SendMsgNearFriendList();
        InitOpenView();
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
    /// Pushes each edge anchor outward by the adapt deltas. For example, with m_fAdaptDeltaX = 20
    /// and m_fAdaptDeltaY = 10, a TopLeft base of (-400, 300, 0) becomes (-420, 310, 0), and Bottom
    /// moves down by 10 only.
    /// </summary>
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
        // InitView calls this only after assigning m_UIInfo, but the base class may call it
        // earlier, hence the guard.
        if (m_UIInfo == null)
        {
            return;
        }
        //-----------设置适配-----------
        ScreenAdapt sa = GUIRoot.Instance.GetScreenAdapt();
        // When not in full-screen mode and camera FOV adaptation is in use, the anchors are left
        // at their authored positions.
        if (sa.m_bUseFullScreen == false && sa.m_bUseCameraFov == true)
        {
            return;
        }

        if (bInitScreenAdapt == false)
        {
            //初始化存储NGUI控件的初始坐标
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

        //设置需要适配的坐标
        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0.0f, sa.m_fAdaptDeltaY, 0.0f);
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-sa.m_fAdaptDeltaX, sa.m_fAdaptDeltaY, 0.0f);
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(sa.m_fAdaptDeltaX, sa.m_fAdaptDeltaY, 0.0f);
        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0.0f, -sa.m_fAdaptDeltaY, 0.0f);	
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-sa.m_fAdaptDeltaX, -sa.m_fAdaptDeltaY, 0.0f);
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(sa.m_fAdaptDeltaX, -sa.m_fAdaptDeltaY, 0.0f);
        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-sa.m_fAdaptDeltaX, 0.0f, 0.0f);
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(sa.m_fAdaptDeltaX, 0.0f, 0.0f);
    }
    //初始化
    protected override void InitView()
    {
        base.InitView();
		
        // Must come before the listener setup below and before SetScreenAdapt, because both read
        // its fields.
        m_UIInfo = FrameObj.GetComponent<UI_FriendUI>();
       
		#region UIEventListener	
		//赠送体力
        UIEventListener.Get(m_UIInfo.m_Button_GivePower.gameObject).onClick = UI_Friend_OnClick_Button_GivePower;
        //领取体力
        UIEventListener.Get(m_UIInfo.m_Button_GetPower.gameObject).onClick = UI_Friend_OnClick_Button_GetPower;
        //切磋
        UIEventListener.Get(m_UIInfo.m_Button_Qiecuo.gameObject).onClick = UI_Friend_OnClick_Button_Qiecuo;
        //弹出菜单
        UIEventListener.Get(m_UIInfo.m_Button_More.gameObject).onClick = UI_Friend_OnClick_Button_More;
        //删除好友
        UIEventListener.Get(m_UIInfo.m_Button_Delete.gameObject).onClick = UI_Friend_OnClick_Button_Delete;
        //进入聊天
        UIEventListener.Get(m_UIInfo.m_Button_EnterChat.gameObject).onClick = UI_Friend_OnClick_Button_EnterChat;
        //聊天表情
        UIEventListener.Get(m_UIInfo.m_Button_Emotion.gameObject).onClick = UI_Friend_OnClick_Button_Emotion;
        //关闭界面按钮
        UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick = UI_Friend_OnClick_Button_Close;

        //搜索
        UIEventListener.Get(m_UIInfo.m_Button_Seek.gameObject).onClick = UI_Friend_OnClick_Button_Seek;
        //添加好友
        UIEventListener.Get(m_UIInfo.m_Button_FriendAdd.gameObject).onClick = UI_Friend_OnClick_Button_FriendAdd;

        //同意
        UIEventListener.Get(m_UIInfo.m_Button_Yes.gameObject).onClick = UI_Friend_OnClick_Button_Yes;
        //拒绝
        UIEventListener.Get(m_UIInfo.m_Button_No.gameObject).onClick = UI_Friend_OnClick_Button_No;
        //换一批
        UIEventListener.Get(m_UIInfo.m_Button_Replace.gameObject).onClick = UI_Friend_OnClick_Button_Replace;

        //聊天
        UIEventListener.Get(m_UIInfo.m_Button_chat.gameObject).onClick = UI_Friend_OnClick_Button_chat;
        //最近添加
        UIEventListener.Get(m_UIInfo.m_Button_LatelyFriendAdd.gameObject).onClick = UI_Friend_OnClick_Button_LatelyFriendAdd;

        // All tab buttons share one handler, which finds the page from the button's position in
        // m_Button_List.
        foreach (GameObject btn in m_UIInfo.m_Button_List)
        {
            UIEventListener.Get(btn).onClick = OnBtnClickChangePage;
        }
		#endregion		

        // Runs once m_UIInfo exists, so the anchor base positions come from the freshly loaded
        // prefab.
        SetScreenAdapt();
    }

    #endregion
    #region 控件响应
    //最近添加
    private void UI_Friend_OnClick_Button_LatelyFriendAdd(GameObject go)
    {
    }
    //聊天
    private void UI_Friend_OnClick_Button_chat(GameObject go)
    {
      
    }
    //换一批
    private void UI_Friend_OnClick_Button_Replace(GameObject go)
    {
        //换一批推荐的新好友
        ShowRefreshBtn(true);
        // Puts the panel back into recommendation mode, with the replace label shown and the
        // search-result texts hidden, before asking for a new batch.
        ShowSearchTips(false);
        CFriendSystem.Instance.SendMsgRecomNewFriends();
    }
    //搜索
    private void UI_Friend_OnClick_Button_Seek(GameObject go)
    {
        // The label shows the placeholder text from the attribute table under "ChatInputbg" when
        // nothing is typed. A name is sent, as a one-element list, only if it is non-empty and
        // differs from that placeholder.
        string name = m_UIInfo.m_Label_Seek.text;
        CData_AttributeName_Element data = CData_AttributeName.GetInstance().GetValue_ByIndex("ChatInputbg");
        if (!string.IsNullOrEmpty(name) && name != data.m_Name)
        {
            List<string> friendsNameList = new List<string>();
            friendsNameList.Add(name);
            CFriendSystem.Instance.SendMsgSearchFriend(friendsNameList);
        }
    }
    //添加好友
    private void UI_Friend_OnClick_Button_FriendAdd(GameObject go)
    {

    }
    //同意
    private void UI_Friend_OnClick_Button_Yes(GameObject go)
    {

    }
    //拒绝
    private void UI_Friend_OnClick_Button_No(GameObject go)
    {

    }
    //关闭界面
    private void UI_Friend_OnClick_Button_Close(GameObject go)
    {
        // Closes the panel through the same deactivate path as any external close.
        DeActive();
    }
    //赠送体力
    private void UI_Friend_OnClick_Button_GivePower(GameObject go)
    {

    }
    //领取体力
    private void UI_Friend_OnClick_Button_GetPower(GameObject go)
    {

    }
    //切磋
    private void UI_Friend_OnClick_Button_Qiecuo(GameObject go)
    {

    }
    //弹出菜单
    private void UI_Friend_OnClick_Button_More(GameObject go)
    {
        // Toggles the pop-up menu based on its current active state.
        bool beShow = m_UIInfo.m_GameObject_More.activeSelf;
        ShowMoreBtnView(!beShow);
    }
    //删除好友
    private void UI_Friend_OnClick_Button_Delete(GameObject go)
    {
        // Opens the shared confirm dialog and hands it the selected account. With no selection
        // yet, this passes 0.
        MessageConfirm msgDialog = (MessageConfirm)Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.BackLogin);
        msgDialog.ShowDeleteFriend(m_curSeleAccId);
    }
    //进入聊天
    private void UI_Friend_OnClick_Button_EnterChat(GameObject go)
    {
        // The text is sent only when it is non-empty and not the placeholder; otherwise a message
        // tip is shown. Either way, the input box is reset afterwards.
        string input = m_UIInfo.m_Label_ChatInputbg.text;
        CData_AttributeName_Element empty = DataHelper.GetValue_ByIndex_AttributeName("ChatInputbg");
        if (!string.IsNullOrEmpty(input) && input != empty.m_Name)
        {
            CFriendSystem.Instance.SendMsgToFriendMsg(m_curSeleAccId, input);
        }
        else
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10013);
        }
        InitChatInput();
    }
    //聊天表情
    private void UI_Friend_OnClick_Button_Emotion(GameObject go)
    {
        // Toggles the emoji panel: it closes only if the panel's FrameObj exists and is active,
        // and otherwise opens it.
        if (Mgr.UI.GetPanel<Emoj>(FrameID.FRAME_EMOJ).FrameObj &&
            Mgr.UI.GetPanel<Emoj>(FrameID.FRAME_EMOJ).FrameObj.activeSelf)
        {
            Mgr.UI.DeActive(FrameID.FRAME_EMOJ);
        }
        else
        {
            Mgr.UI.Active(FrameID.FRAME_EMOJ);
        }
    }
    #endregion
    #region 内部功能
    /// <summary>
    /// Orders friends into three groups: those with unread messages, then online, then offline.
    /// Order within a group follows dictionary enumeration. For example, A (offline, 2 offline
    /// messages), B (online) and C (offline) come out as A, B, C.
    /// </summary>
    public void RefreshFriendsList()
    {
        Dictionary<uint, FriendClient> friends = CFriendSystem.Instance.m_friendsInfo.m_vecFriends;
        ShowFriendCount(true);
        // Shows the friend count against the cap, such as "12/50".
        m_UIInfo.m_Label_FriendNumber.text = friends.Count + "/" + CFriendSystem.Instance.MaxFriendCount;
        int classCount = 3;
        List<uint>[] groupAccIds = new List<uint>[classCount];
        for (int index = 0; index < classCount; index++)
        {
            groupAccIds[index] = new List<uint>();
        }
        Dictionary<uint, CFriendChatSystem.CPlayerTalkMsg> friendMsg = CFriendChatSystem.Instance.m_friendMsg;
        foreach (KeyValuePair<uint, FriendClient> curKp in friends)
        {
            uint accId = curKp.Key;
            // A friend counts as unread either through the server offline-message count or through
            // a chat entry flagged m_beNewMsg.
            if (curKp.Value.m_ucOfflineMsgCount > 0 || ((friendMsg.ContainsKey(accId) && friendMsg[accId].m_beNewMsg)))
            {
                groupAccIds[0].Add(accId);
            }
            else if (curKp.Value.m_stCache.m_bIsOnline != 0)
            {
                groupAccIds[1].Add(accId);
            }
            else
            {
                groupAccIds[2].Add(accId);
            }
        }
        List<uint> sortAccIds = new List<uint>();
        foreach (List<uint> group in groupAccIds)
        {
            foreach (uint accId in group)
            {
                sortAccIds.Add(accId);
            }
        }
        int index1 = 0;
        foreach (uint accId in sortAccIds)
        {
			// New rows are cloned only when the pool is shorter than the list, and each is placed
			// 100 units below the previous one at creation. Reused rows keep their original
			// position.
			if (index1 >= _friendObjList.Count)
			{
				GameObject objTemp = UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_Friendxx) as GameObject;          
				objTemp.transform.SetParent(m_UIInfo.m_GameObject_FriendPos.transform);
                objTemp.transform.localScale = Vector3.one;
				objTemp.transform.localPosition = new Vector3(0.0f, -100 * index1, 0.0f);
				_friendObjList.Add(objTemp);
			}
			
            // The indexer cannot miss here, because every accId comes from the keys of friends.
            RefreshFriendInfo(_friendObjList[index1], friends[accId]);
			
			++index1;
        }
		// sortAccIds has exactly friends.Count entries, so the first Count rows stay active and
		// the rest are hidden; active rows are always contiguous at the front.
		for (int i = 0; i < _friendObjList.Count; i++)
		{
			bool beActive = (i < friends.Count);
			if (_friendObjList[i].activeSelf != beActive)
			{
				_friendObjList[i].SetActive(beActive);
			}
		}
    }
    /// <summary>
    /// Binds one pooled row to a friend. The account id stored in link.m_arg is what selection and
    /// RefreshFriendInfoByID later read back.
    /// </summary>
    private void RefreshFriendInfo(GameObject go, FriendClient accData)
    {
		UI_FriendUI.UI_FriendGameObject_Friend link = go.GetComponent<UI_FriendUI.UI_FriendGameObject_Friend>();

        uint accId = accData.m_stCache.m_uiAccountID;
        link.m_arg = accId;
        //玩家头像信息
        InitPlayerHead(link.m_GameObject_PlayerIconPos, accData.m_stCache);
        //姓名
        link.m_Label_FriendName.text = accData.m_stCache.m_strName;
        //在线
        bool beOnLine = (accData.m_stCache.m_bIsOnline != 0);
        GameObject beOnLineGo = link.m_Label_FriendStateOn.gameObject;
        if (beOnLineGo.activeSelf != beOnLine)
        {
            beOnLineGo.SetActive(beOnLine);
        }
        //不在线
        beOnLineGo = link.m_Label_FriendStateOff.gameObject;
        // The offline label is always kept in the opposite state to the online label.
        if (beOnLineGo.activeSelf == beOnLine)
        {
            beOnLineGo.SetActive(!beOnLine);
        }
        //消息红点
        RefreshRedFriendMsg(accId, go);
        //点击
        UIEventListener.Get(link.m_Sprite_BG.gameObject).onClick = OnBtnClickSeleOnFriend;

        //赠送领取
        if (!link.m_GameObject_GiveGetPower.activeSelf)
        {
            // Rows are shared with the recent-contact page, so this restores the give/get group
            // and hides the add button that RefreshNearFriendInfo turns on.
            link.m_GameObject_GiveGetPower.SetActive(true);
        }
        //最近添加删掉
        if (link.m_Button_LatelyFriendAdd.activeSelf)
        {
            link.m_Button_LatelyFriendAdd.SetActive(false);
        }

        // onClick is assigned, not added to, so rebinding a reused row replaces its old handler.
        // Each closure captures this call's accId, so a row's buttons act on its current friend.
        UIEventListener.Get(link.m_Button_GivePower.gameObject).onClick =
            delegate(GameObject o)
            {
                // After sending stamina, a chat line with the text under "FriendText1" is also
                // sent, but only when that table lookup reports no error.
                CFriendSystem.Instance.SendMsgSendFriendFatigue(accId);
                //替代
                CData_AttributeName_Element data = CData_AttributeName.GetInstance().GetValue_ByIndex("FriendText1");
                if (!data.GetError())
                {
                    CFriendSystem.Instance.SendMsgToFriendMsg(accId, data.m_Name);
                }
            };
        UIEventListener.Get(link.m_Button_GetPower.gameObject).onClick =
            delegate(GameObject o)
            {
                CFriendSystem.Instance.SendMsgGetFriendFatigue(accId);
                //替代
                CData_AttributeName_Element data = CData_AttributeName.GetInstance().GetValue_ByIndex("FriendText2");
                if (!data.GetError())
                {
                    CFriendSystem.Instance.SendMsgToFriendMsg(accId, data.m_Name);
                }
            };
        // If the account is in the given list, the give button is hidden and the "given" marker is
        // shown instead.
        List<uint> friendsGaveList = CFriendSystem.Instance.m_friendsInfo.m_vecFatigueGave;
        bool isGave = friendsGaveList.Contains(accId);
        if (link.m_Button_GivePower.activeSelf == isGave)
        {
            link.m_Button_GivePower.SetActive(!isGave);
        }
        if (link.m_GivePowerOver.activeSelf != isGave)
        {
            link.m_GivePowerOver.SetActive(isGave);
        }

        // The get button and marker both stay hidden unless the account is in the got list. In
        // that case, a nonzero m_ucRecv shows the "received" marker, and zero shows the button.
        bool beGot = false;   // 按钮能否显示
        bool beReceiveOver = false;  // 是否已领取，文字显示
        List<uint> friendsGotList = CFriendSystem.Instance.m_friendsInfo.m_vecFatigueGot;
        bool isGot = friendsGotList.Contains(accId);
        if (isGot)
        {
            beReceiveOver = (accData.m_ucRecv != 0);
            beGot = !beReceiveOver;
        }
        if (link.m_Button_GetPower.activeSelf != beGot)
        {
            link.m_Button_GetPower.SetActive(beGot);
        }
        if (link.m_GetPowerOver.activeSelf != beReceiveOver)
        {
            link.m_GetPowerOver.SetActive(beReceiveOver);
        }
    }
   
    //刷新单个好友红点
    void RefreshRedFriendMsg(uint accId, GameObject go)
    {
        // Shows the row's red dot when CRedPointSystem reports unread messages for that account.
        UI_FriendUI.UI_FriendGameObject_Friend link = go.GetComponent<UI_FriendUI.UI_FriendGameObject_Friend>();
        //消息红点
        bool beRed = CRedPointSystem.BeRedByFriendMsg(accId);
        GameObject redGo = link.m_Sprite_FriendSpot.gameObject;
        if (redGo.activeSelf != beRed)
        {
            redGo.SetActive(beRed);
        }
    }
    //刷新某个好友信息
    public void RefreshFriendInfoByID(uint accId)
    {
        // Refreshes only the active row holding accId, and stops at the first match. The id must
        // still be a key of m_vecFriends, or the indexer throws.
        Dictionary<uint, FriendClient> friends = CFriendSystem.Instance.m_friendsInfo.m_vecFriends;
        foreach (GameObject go in _friendObjList)
        {
            if (!go.activeSelf) continue;

			UI_FriendUI.UI_FriendGameObject_Friend link = go.GetComponent<UI_FriendUI.UI_FriendGameObject_Friend>();
			// m_arg holds a boxed uint written by RefreshFriendInfo or RefreshNearFriendInfo, so
			// the unboxing cast matches.
			uint curAccId = (uint)link.m_arg;
			if (curAccId == accId)
			{
				RefreshFriendInfo(go, friends[accId]);
				break;
			}
        }
    }

    //头像
    private void InitPlayerHead(GameObject parent, AccountCacheClient accData)
    {
        // Reuses the child named "PlayerHead" if it exists and otherwise spawns one from the
        // prefab pool under that name, so repeated calls on the same parent never stack icons.
        string defaultName = "PlayerHead";
        Transform showPlayerTransf = parent.transform.FindChild(defaultName);
        if (showPlayerTransf == null)
        {
            GameObject goTemp = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerIcon, parent);
            goTemp.name = defaultName;
            showPlayerTransf = goTemp.transform;
        }
        UI_PlayerIconUI playerUI = showPlayerTransf.GetComponent<UI_PlayerIconUI>();
        //头像
        StaticMethod.SetPlayHeadPic(playerUI.m_Sprite_PlayerHead, accData.m_ucHeadID);
        // The head frame row is looked up by type 2 and the account's frame id, and its icon name
        // is applied to the frame sprite.
        CData_PlayerHead_Element headData = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, accData.m_ucFrameID);
        //头饰
        playerUI.m_Sprite_Baner1.spriteName = headData.m_HeadIcon;
        //等级
        playerUI.m_Label_LvNum.text = accData.m_ucLevel.ToString();
       
        //VIP
        bool beShow = accData.m_uiVipExp > 0 && !InitServerConfig.bIosReview;
        // The VIP badge shows only when m_uiVipExp is above 0 and InitServerConfig.bIosReview is
        // false.
        GameObject vipGo = playerUI.m_Sprite_Vip.gameObject;
        if (vipGo.activeSelf != beShow)
        {
            vipGo.SetActive(beShow);
        }
    }
    
    //初始化被选中的好友
    private void InitSeleFriend()
    {
        // Hides the selection highlight by scaling it to zero, then selects the first row if it is
        // active. The loop body runs at most once and only looks at element 0.
        m_UIInfo.m_Sprite_BGOn.transform.localScale = Vector3.zero;
        //选中
        for (int i = 0; i < _friendObjList.Count; i++)
        {
            if (_friendObjList[0].activeSelf)
            {
                SeleOnFriend(_friendObjList[0]);
            }
            break;
        }
    }
    /// <summary>
    /// Walking stops at the first inactive row, since active rows always sit at the front of the
    /// pool.
    /// </summary>
    public void SeleOnFriend(uint accId)
    {
        foreach (GameObject go in _friendObjList)
        {
            if (!go.activeSelf) break;
            UI_FriendUI.UI_FriendGameObject_Friend link = go.GetComponent<UI_FriendUI.UI_FriendGameObject_Friend>();
            if (accId == (uint)link.m_arg)
            {
                SeleOnFriend(go);
                break;
            }
        }
    }

    /// <summary>
    /// The click arrives on the row's background sprite, and GetComponentInParent climbs to the row
    /// component that holds m_arg.
    /// </summary>
    private void OnBtnClickSeleOnFriend(GameObject go)
    {
        UI_FriendUI.UI_FriendGameObject_Friend link = go.GetComponentInParent<UI_FriendUI.UI_FriendGameObject_Friend>();
        SeleOnFriend(link.gameObject);
    }
    /// <summary>
    /// Shows the highlight by restoring its scale, moves it to the row's world position, then
    /// rebuilds the chat view and refreshes the row red dot and the tab red dots.
    /// </summary>
    private void SeleOnFriend(GameObject go)
    {
        UI_FriendUI.UI_FriendGameObject_Friend link = go.GetComponent<UI_FriendUI.UI_FriendGameObject_Friend>();
        uint accId = (uint)link.m_arg;
        m_UIInfo.m_Sprite_BGOn.transform.localScale = Vector3.one;
        m_UIInfo.m_Sprite_BGOn.transform.position = link.transform.position;
        RefreshChatView(accId);
        RefreshRedFriendMsg(accId, link.gameObject);
        RefreshRedPoint();
    }
    //刷新选中好友的聊天界面
    private void RefreshChatView(uint accId)
    {
        // Only the FriendList and Near pages have a chat view. On AddFriend, m_curSeleAccId and
        // the chat stay as they were.
        switch (m_curPage)
        {
            case PageBtnEnum.FriendList:
            case PageBtnEnum.Near:
                m_curSeleAccId = accId;
                AccountCacheClient accData = CFriendSystem.Instance.GetPlayerInfo(accId);
                InitChatInput();
                RefreshFriendChatView(accData);
                break;
            case PageBtnEnum.AddFriend:
                break;
            default:
                break;
        }
    }
    //刷新当前聊天框信息
    public void RefreshCurChat(uint accId)
    {
        // Incoming chat updates for any account other than the one on screen are ignored.
        if (accId != m_curSeleAccId)
        {
            return;
        }
        RefreshChatView(accId);
    }
    public void RefreshFriendChatView(AccountCacheClient accData)
    {
        // Marks the messages as read before the chat is rebuilt, so the red-dot refresh that
        // SeleOnFriend runs next sees the cleared state.
        CFriendSystem.Instance.SetIsReadMsg(accData.m_uiAccountID);

        InitPlayerHead(m_UIInfo.m_GameObject_PlayerIconOnPos, accData);
        //玩家名字
        m_UIInfo.m_Label_PlayerNameOn.text = accData.m_strName;
        //军团名字
        m_UIInfo.m_Label_PlayerUnionTitle.text = accData.m_strGuildName;
        RefreshChatList(accData.m_uiAccountID);
    }
    /// <summary>
    /// Clears the UIInput value and writes the "ChatInputbg" placeholder into the label, which is
    /// the text the send and search handlers compare against.
    /// </summary>
    private void InitChatInput()
    {
        //聊天输入框
        m_UIInfo.m_Input_ChatInputbg.GetComponent<UIInput>().value = string.Empty;
        m_UIInfo.m_Label_ChatInputbg.text = DataHelper.GetValue_ByIndex_AttributeName("ChatInputbg").m_Name;
    }
    /// <summary>
    /// Destroys every existing bubble and clears both pools, so each call rebuilds the history from
    /// scratch. offsetY accumulates bubble heights down the panel.
    /// </summary>
    private void RefreshChatList(uint accId)
    {
        foreach (GameObject go in _chatMineList)
        {
            if (go != null)
            {
                UnityEngine.Object.Destroy(go);
            }
        }
        _chatMineList.Clear();
        foreach (GameObject go in _chatOppoList)
        {
            if (go != null)
            {
                UnityEngine.Object.Destroy(go);
            }
        }
        _chatOppoList.Clear();
        // Friends and non-friends keep separate chat histories, so friend status picks which one
        // GetHistoryChat returns.
        bool beFriend = CFriendSystem.Instance.BeFriend(accId);
        CFriendChatSystem.CPlayerTalkMsg talkMsg = CFriendChatSystem.Instance.GetHistoryChat(accId, beFriend);
        int offsetY = 0;
        int indexMine = 0;
        int indexOppo = 0;
        for (int i = 0; i < talkMsg.m_vecOfflineMsgs.Count; ++i)
        {
            // Messages flagged ECBF_Me go to the player's own bubble type, and all other messages
            // to the other party's bubble type.
            bool beMine = talkMsg.m_vecOfflineMsgs[i].m_ucChatFrom == (byte)(EChatBoxFrom.ECBF_Me);
            if (beMine)
            {
                RefreshMineChat(talkMsg, i, indexMine, ref offsetY);
                ++indexMine;
            }
            else
            {
                RefreshOppoChat(talkMsg, i, indexOppo, ref offsetY);
                ++indexOppo;
            }
        }
        
		// The pools were emptied above, so each one now holds exactly indexMine or indexOppo rows,
		// and these loops leave every row active.
		for (int i = 0; i < _chatMineList.Count; i++)
		{
			bool beActive = (i < indexMine);
			if (_chatMineList[i].activeSelf != beActive)
			{
				_chatMineList[i].SetActive(beActive);
			}
		}
		for (int i = 0; i < _chatOppoList.Count; i++)
		{
			bool beActive = (i < indexOppo);
			if (_chatOppoList[i].activeSelf != beActive)
			{
				_chatOppoList[i].SetActive(beActive);
			}
		}
		// The coroutine runs on the m_UIInfo component and resets the scroll view one frame later,
		// after the destroyed bubbles are gone and the new labels have been laid out.
		m_UIInfo.StartCoroutine(EnumeratorResetPos());
    }
    //刷新聊天占位
    IEnumerator EnumeratorResetPos()
    {
        yield return null;
        ResetChatPos();
    }
    private void ResetChatPos()
    {
        //聊天记录滚动条
        UIScrollView scrollView = m_UIInfo.m_GameObject_ChatPanel.GetComponent<UIScrollView>();
        // A bottom-left content pivot makes ResetPosition align the history to the bottom, where
        // the newest messages are.
        scrollView.contentPivot = UIWidget.Pivot.BottomLeft;
        scrollView.ResetPosition();
    }

    //我发送
    private void RefreshMineChat(CFriendChatSystem.CPlayerTalkMsg data, int dataIndex, int index, ref int offsetY)
    {
        // Because RefreshChatList clears the pool first, index always equals Count here, so a new
        // bubble is cloned on every call.
        if (index >= _chatMineList.Count)
        {
            GameObject objTemp = UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_MyChatInfosxx) as GameObject;
            objTemp.transform.SetParent(m_UIInfo.m_GameObject_ChatMainPos.transform);
            objTemp.transform.localScale = Vector3.one;
            _chatMineList.Add(objTemp);
        }
        UI_FriendUI.UI_FriendGameObject_MyChatInfos link = _chatMineList[index].GetComponent<UI_FriendUI.UI_FriendGameObject_MyChatInfos>();
       
        //玩家信息
        AccountCacheClient accData = CFriendSystem.Instance.GetPlayerInfo(UnitySystemConf.SystemData.uID);
        // The player's own head comes from the cache entry for UnitySystemConf.SystemData.uID,
        // while the name comes from SystemData directly.
        InitPlayerHead(link.m_ChatInfo_MyHeadIconPos, accData);
        link.m_Label_Myplayername.text = UnitySystemConf.SystemData.m_strName;

        //聊天内容
        CFriendChatSystem.CTalkMsgInfo curInfo = data.m_vecOfflineMsgs[dataIndex];
        // The label is rewritten only when the text changes. ClearEmoj first removes emoji
        // children left from the old text, and UpdateNGUIText then lets the label's height reflect
        // the new content.
        string msg = EmojText(curInfo.m_szChatMsg);
        if (msg != link.m_Label_MyChatInfo.text)
        {
			link.m_Label_MyChatInfo.onAddEmoj = GameUtility.GetInstance().SetEmojAtlas;
			ClearEmoj(link.m_Label_MyChatInfo);
            link.m_Label_MyChatInfo.text = msg;
            link.m_Label_MyChatInfo.UpdateNGUIText();
        }
        //聊天时间
        link.m_Label_Myplayertime.text = CTools.Instance().GetTimeTextEx(curInfo.m_uiTimeStamp, "yyyy/MM/dd HH:mm:ss");

        //设置位置和信息面板尺寸
        int height = link.m_Label_Myplayertime.height + link.m_Label_MyChatInfo.height;
        // Each bubble is at least 135 units tall. For example, with a 30-unit time label and a
        // 60-unit message, the sum of 90 is raised to 135, so offsetY goes from 0 to 135 and the
        // bubble sits at y = -135. A following 40 + 120 bubble brings offsetY to 295.
        height = height > 135 ? height : 135;
        offsetY += height;
        link.transform.localPosition = new Vector3(0.0f, -offsetY, 0.0f);
    }

	private string EmojText(string msg)
	{
        // Turns every "##" into "#e", then passes the text through CheckUndueWord, whose result is
        // what the label displays.
        msg = msg.Replace("##", "#e");
		return GameUtility.GetInstance().CheckUndueWord(msg);
	}

    private void ClearEmoj(UILabel text)
	{
		Transform[] tfTemp = text.transform.GetComponentsInChildren<Transform>();
		// GetComponentsInChildren includes the label's own transform first, so starting at index 1
		// destroys only the child objects.
		for (int i = 1; i < tfTemp.Length; i++)
		{
			GameObject.Destroy(tfTemp[i].gameObject);
		}
	}

    //我接收
    private void RefreshOppoChat(CFriendChatSystem.CPlayerTalkMsg data, int dataIndex, int index, ref int offsetY)
    {
        // Same layout as RefreshMineChat, but the sender's head and name come from the cache entry
        // for data.m_accId.
        if (index >= _chatOppoList.Count)
        {
            GameObject objTemp = UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_ChatInfosxx) as GameObject;
            objTemp.transform.SetParent(m_UIInfo.m_GameObject_ChatMainPos.transform);
            objTemp.transform.localScale = Vector3.one;
            _chatOppoList.Add(objTemp);
        }
        UI_FriendUI.UI_FriendGameObject_ChatInfos link = _chatOppoList[index].GetComponent<UI_FriendUI.UI_FriendGameObject_ChatInfos>();
        //玩家信息
        AccountCacheClient accData = CFriendSystem.Instance.GetPlayerInfo(data.m_accId);
        InitPlayerHead(link.m_ChatInfo_HeadIconPos, accData);
        link.m_Label_playername.text = accData.m_strName;

        //聊天内容
        CFriendChatSystem.CTalkMsgInfo curInfo = data.m_vecOfflineMsgs[dataIndex];
        string msg = EmojText(curInfo.m_szChatMsg);
        if (msg != link.m_Label_ChatInfo.text)
        {
			link.m_Label_ChatInfo.onAddEmoj = GameUtility.GetInstance().SetEmojAtlas;
			ClearEmoj(link.m_Label_ChatInfo);
            link.m_Label_ChatInfo.text = msg;
            link.m_Label_ChatInfo.UpdateNGUIText();
        }
        //聊天时间
        link.m_Label_playertime.text = CTools.Instance().GetTimeTextEx(curInfo.m_uiTimeStamp, "yyyy/MM/dd HH:mm:ss");

        //设置位置和信息面板尺寸
        int height = link.m_Label_playertime.height + link.m_Label_ChatInfo.height;
        height = height > 135 ? height : 135;
        offsetY += height;
        link.transform.localPosition = new Vector3(0.0f, -offsetY, 0.0f);
    }
    //打开界面设置内容
    public void InitOpenView()
    {
        //界面页面，以及刷新
        ChangePage((int)m_curPage, false);
        //刷新页签
        RefreshRedPoint();
    }
    //刷新页面和响应按钮
    private void OnBtnClickChangePage(GameObject go)
    {
        // Maps the clicked tab object to its index in m_Button_List. A click from an object that
        // is not in the list is ignored.
        int curPage = -1;
        for (int i = 0; i < m_UIInfo.m_Button_List.Length; i++)
        {
            if (go == m_UIInfo.m_Button_List[i])
            {
                curPage = i;
                break;
            }
        }
        if (curPage < 0)
        {
            return;
        }
        ChangePage(curPage, true);
    }
    /// <summary>
    /// beClick separates a user tab click from panel opening. If the friend or recent list is
    /// empty, a click keeps the previous page and shows a message tip, while opening falls back to
    /// AddFriend. For example, opening on Near with no recent contacts shows AddFriend.
    /// </summary>
    public void ChangePage(int tagPage, bool beClick)
    {
        // The page before the change, restored when a click hits an empty list.
        PageBtnEnum curPage = m_curPage;
        m_curPage = (PageBtnEnum)tagPage;
        switch ((PageBtnEnum)tagPage)
        {
            case PageBtnEnum.FriendList:
                Dictionary<uint, FriendClient> friends = CFriendSystem.Instance.m_friendsInfo.m_vecFriends;
                if (friends.Count <= 0)
                {
                    if (beClick)
                    {
                        m_curPage = curPage;
                        MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 14000);
                        return;
                    }
                    m_curPage = PageBtnEnum.AddFriend;
                    tagPage = (int)m_curPage;
                }
                break;
            case PageBtnEnum.AddFriend:
                break;
            case PageBtnEnum.Near:
                Dictionary<uint, ContacterClient> nearFriends = CFriendSystem.Instance.m_nearFriendsList;
                if (nearFriends.Count <= 0)
                {
                    if (beClick)
                    {
                        m_curPage = curPage;
                        MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 14004);
                        return;
                    }
                    m_curPage = PageBtnEnum.AddFriend;
                    tagPage = (int)m_curPage;
                }
            break;
            default:
                break;
        }

        //页签
        for (int i = 0; i < m_UIInfo.m_Button_List.Length; i++)
        {
            // tagPage is the page after any fallback, so the highlighted tab matches the page
            // actually shown.
            bool beShow = (i == tagPage);
            GameObject goTemp = m_UIInfo.m_Sprite_ListOn[i].gameObject;
            if (goTemp.activeSelf != beShow)
            {
                goTemp.SetActive(beShow);
            }
        }
        //两页内容
        bool beListShow = (tagPage == (int)PageBtnEnum.AddFriend);
        // FriendList and Near share the m_GameObject_FriendList container, and only AddFriend
        // switches to m_GameObject_FriendAdd.
        if (m_UIInfo.m_GameObject_FriendList.activeSelf == beListShow)
        {
            m_UIInfo.m_GameObject_FriendList.SetActive(!beListShow);
        }
        if (m_UIInfo.m_GameObject_FriendAdd.activeSelf != beListShow)
        {
            m_UIInfo.m_GameObject_FriendAdd.SetActive(beListShow);
        }
        // Dispatches on m_curPage, which already reflects any fallback applied above.
        RefreshCurPage();
    }
    //不同页面刷新
    private void RefreshCurPage()
    {
        // Each page fills its own widgets, and afterwards the More button is shown or hidden for
        // the new page.
        switch (m_curPage)
        {
            case PageBtnEnum.FriendList:
                RefreshFriendListView();
                break;
            case PageBtnEnum.AddFriend:
                RefreshAddView();
                break;
            case PageBtnEnum.Near:
                RefreshNearView();
                break;
            default:
                break;
        }
        //弹出菜单
        ShowMoreBtn(m_curPage);
    }
    //刷新红点
    public void RefreshRedPoint()
    {
        //按钮页签
        int size = Enum.GetNames(typeof(PageBtnEnum)).Length;
        // Counts the enum names (three) and refreshes the red dot of each tab index.
        for (int i = 0; i < size; ++i)
        {
            RefreshRedPageBtn((PageBtnEnum)i);
        }

        //主界面
        CFriendSystem.Instance.RefreshRedPointMainCity();
    }
    //刷新好友界面
    private void RefreshFriendListView()
    {
        // The list is rebuilt first, so InitSeleFriend can select its first active row.
        RefreshFriendsList();
        InitSeleFriend();
    }
    //刷新添加好友界面
    private void RefreshAddView()
    {
        // When no recommendations are cached, a new batch is requested, but the current (possibly
        // empty) list is still drawn right away.
        List<AccountCacheClient> recomList = CFriendSystem.Instance.m_recomFriendsList;
        if (recomList.Count <= 0)
        {
            CFriendSystem.Instance.SendMsgRecomNewFriends();
        }
        RefreshRecomFriendList();
        RefreshApplyFriendList();
        ShowRefreshBtn(true);
        ShowSearchTips(false);
    }
    //显示刷新按钮和搜索结果文本切换 beShow==true,显示换一批
    public void ShowRefreshBtn(bool beShow)
    {
        // true shows the replace label and hides the search-result label, and false does the
        // reverse.
        GameObject goTemp = m_UIInfo.m_Label_SeekResult.gameObject;
        if (goTemp.activeSelf == beShow)
        {
            goTemp.SetActive(!beShow);
        }
        goTemp = m_UIInfo.m_Label_FriendReplace.gameObject;
        if (goTemp.activeSelf != beShow)
        {
            goTemp.SetActive(beShow);
        }
    }
    //显示搜索结果文字，刷新
    public void ShowSearchTips(bool beShow)
    {
        // Shows or hides the tip label above the search results.
        GameObject goTemp = m_UIInfo.m_Label_PlayerTips.gameObject;
        if (goTemp.activeSelf != beShow)
        {
            goTemp.SetActive(beShow);
        }
    }
	//刷新推荐好友
	public void RefreshRecomFriendList()
	{
		List<AccountCacheClient> recomList = CFriendSystem.Instance.m_recomFriendsList;
		// Reuses pooled rows, cloning one only when the pool is short and placing it 100 units
		// below the previous one.
		for (int i = 0; i < recomList.Count; i++)
		{
			if (i >= _recomList.Count)
			{
				GameObject objTemp = UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_Playerxx) as GameObject;
				objTemp.transform.SetParent(m_UIInfo.m_GameObject_PlayerPos.transform);
				objTemp.transform.localScale = Vector3.one;
				objTemp.transform.localPosition = new Vector3(0.0f, -100 * i, 0.0f);
				_recomList.Add(objTemp);
			}
			UI_FriendUI.UI_FriendGameObject_Player link = _recomList[i].GetComponent<UI_FriendUI.UI_FriendGameObject_Player>();
			AccountCacheClient curAccInfo = recomList[i];
			uint accId = recomList[i].m_uiAccountID;
			//玩家头像信息
			InitPlayerHead(link.m_GameObject_PlayerHeadPos, recomList[i]);
			//姓名
			link.m_Label_AddPlayerName.text = recomList[i].m_strName;
			//军团名字
			link.m_Label_AddPlayerUnionTitle.text = recomList[i].m_strGuildName;
			
			// Refuses to send an add request once the friend count has reached MaxFriendCount, and
			// shows a message tip instead.
			UIEventListener.Get(link.m_Button_FriendAdd).onClick = delegate(GameObject o)
			{
				if (CFriendSystem.Instance.m_friendsInfo.m_vecFriends.Count >= CFriendSystem.Instance.MaxFriendCount)
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 14003);
				}
				else
				{
					CFriendSystem.Instance.SendMsgAddFriend(accId);
				}
			};
			// Opens a chat with this recommended player using the cached account info captured by
			// the closure.
			UIEventListener.Get(link.m_Button_chat).onClick = delegate(GameObject o)
			{
				CFriendSystem.Instance.OpenViewToTalk(curAccInfo);
			};
		}
		// Hides any pooled rows beyond the current number of recommendations.
		for (int i = 0; i < _recomList.Count; i++)
		{
			bool beActive = (i < recomList.Count);
			if (_recomList[i].activeSelf != beActive)
			{
				_recomList[i].SetActive(beActive);
			}
		}
	}

    //刷新好友申请列表信息
    public void RefreshApplyFriendList()
    {
        // Here beOnLine is true when there are no applications, and it controls the empty-list
        // tip.
        Dictionary<uint, CAddFriendApplication> addList = CFriendSystem.Instance.m_addFriendsList;
        bool beOnLine = (addList.Count <= 0);
        GameObject beOnLineGo = m_UIInfo.m_Label_FriendPleaseTips.gameObject;
        if (beOnLineGo.activeSelf != beOnLine)
        {
            beOnLineGo.SetActive(beOnLine);
        }
        int index = 0;
        foreach (KeyValuePair<uint, CAddFriendApplication> data in addList)
        {
            if (index >= _addList.Count)
            {
                GameObject objTemp = UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_FriendPleasexx) as GameObject;
                objTemp.transform.SetParent(m_UIInfo.m_GameObject_FriendPleasePos.transform);
                objTemp.transform.localScale = Vector3.one;
                objTemp.transform.localPosition = new Vector3(0.0f, -100*index, 0.0f);
                _addList.Add(objTemp);
            }
            UI_FriendUI.UI_FriendGameObject_FriendPlease link = _addList[index].GetComponent<UI_FriendUI.UI_FriendGameObject_FriendPlease>();
            //头像信息
            InitPlayerHead(link.m_GameObject_FriendPleaseHeadPos, data.Value.m_stCache);
            //玩家名字
            link.m_Label_FriendPleaseName.text = data.Value.m_stCache.m_strName;
            //军团名字
            link.m_Label_FriendPleaseUnionTitle.text = data.Value.m_stCache.m_strGuildName;
            //单个按钮
            uint accId = data.Value.m_stCache.m_uiAccountID;
            // Accept and deny each send a one-element id list for this row's applicant.
            UIEventListener.Get(link.m_Button_Yes).onClick = delegate(GameObject o)
            {
                List<uint> accIdsList = new List<uint>();
                accIdsList.Add(accId);
                CFriendSystem.Instance.SendMsgAcceptAddFriend(accIdsList);
            };
            UIEventListener.Get(link.m_Button_No).onClick = delegate(GameObject o)
            {
                List<uint> accIdsList = new List<uint>();
                accIdsList.Add(accId);
                CFriendSystem.Instance.SendMsgDenyAddFriend(accIdsList);
            };
            ++index;
        }
		// Hides the application rows beyond the current number of applications.
		for (int i = 0; i < _addList.Count; i++)
		{
			bool beActive = (i < addList.Count);
			if (_addList[i].activeSelf != beActive)
			{
				_addList[i].SetActive(beActive);
			}
		}
    }
    //控制“更多”菜单按钮的显隐
    public void ShowMoreBtn(PageBtnEnum page)
    {
        // The More button exists only on the friend list, and its menu is always collapsed after a
        // page change.
        bool beShow = (page == PageBtnEnum.FriendList);
        if (m_UIInfo.m_Button_More.activeSelf != beShow)
        {
            m_UIInfo.m_Button_More.SetActive(beShow);
        }
        ShowMoreBtnView(false);
    }
    //控制菜单显示的
    public void ShowMoreBtnView(bool beshow)
    {
        // Shows or hides the pop-up menu, touching SetActive only when the state actually changes.
        if (m_UIInfo.m_GameObject_More.activeSelf != beshow)
        {
            m_UIInfo.m_GameObject_More.SetActive(beshow);
        }
    }
    

    //刷新近期服务的玩家页面
    private void RefreshNearView()
    {
        // Same sequence as the friend list: rebuild the rows, then select the first one.
        RefreshNearFriendsList();
        InitSeleFriend();
    }
    //显示好友数量
    void ShowFriendCount(bool beShow) 
    {
        GameObject goTemp = m_UIInfo.m_Label_FriendNumber.gameObject;
        if (goTemp.activeSelf != beShow)
        {
            goTemp.SetActive(beShow);
        }
    }
    //刷新近期服务的好友
    public void RefreshNearFriendsList()
    {
        // Sorts recent contacts into the same three groups as RefreshFriendsList, but uses
        // m_nearMsg for the unread test. It fills the shared _friendObjList pool and hides the
        // friend-count label.
        Dictionary<uint, ContacterClient> friends = CFriendSystem.Instance.m_nearFriendsList;
        ShowFriendCount(false);
        int classCount = 3;
        List<uint>[] groupAccIds = new List<uint>[classCount];
        
        for (int index = 0; index < classCount; index++) 
        {
            groupAccIds[index] = new List<uint>();
        }
        Dictionary<uint, CFriendChatSystem.CPlayerTalkMsg> nearMsg = CFriendChatSystem.Instance.m_nearMsg;
        foreach (KeyValuePair<uint, ContacterClient> curKp in friends)
        {
            uint accId = curKp.Key;
            if (curKp.Value.m_ucOfflineMsgCount > 0 || ((nearMsg.ContainsKey(accId) && nearMsg[accId].m_beNewMsg)))
            {
                groupAccIds[0].Add(accId);
            }
            else if (curKp.Value.m_stCache.m_bIsOnline != 0)
            {
                groupAccIds[1].Add(accId);
            }
            else 
            {
                groupAccIds[2].Add(accId);
            }
        }
        List<uint> sortAccIds = new List<uint>();
        foreach (List<uint> group in groupAccIds) 
        {
            foreach (uint accId in group) 
            {
                sortAccIds.Add(accId);
            }
        }
        for (int index = 0; index < sortAccIds.Count; index++)
        {
            if (index >= _friendObjList.Count)
            {
				GameObject objTemp = UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_Friendxx) as GameObject;
				objTemp.transform.SetParent(m_UIInfo.m_GameObject_FriendPos.transform);
				objTemp.transform.localScale = Vector3.one;
				objTemp.transform.localPosition = new Vector3(0.0f, -100 * index, 0.0f);
                _friendObjList.Add(objTemp);
            }
            // Rows are bound by account id, and display data is read through GetPlayerInfo rather
            // than from the ContacterClient entry.
            RefreshNearFriendInfo(_friendObjList[index], sortAccIds[index]);
        }
		for (int i = 0; i < _friendObjList.Count; i++)
		{
			bool beActive = (i < friends.Count);
			if (_friendObjList[i].activeSelf != beActive)
			{
				_friendObjList[i].SetActive(beActive);
			}
		}
    }
    /// <summary>
    /// Reuses a friend row for a recent contact: it stores the id in m_arg, sets the red dot from
    /// recent-contact messages, shows the add button and hides the give/get group.
    /// </summary>
    private void RefreshNearFriendInfo(GameObject go, uint accId)
    {
		UI_FriendUI.UI_FriendGameObject_Friend link = go.GetComponent<UI_FriendUI.UI_FriendGameObject_Friend>();
		link.m_arg = accId;
        AccountCacheClient accData = CFriendSystem.Instance.GetPlayerInfo(accId);
        //玩家头像信息
        InitPlayerHead(link.m_GameObject_PlayerIconPos, accData);
        //姓名
        link.m_Label_FriendName.text = accData.m_strName;
        //在线
        bool beOnLine = (accData.m_bIsOnline != 0);
        GameObject beOnLineGo = link.m_Label_FriendStateOn.gameObject;
        if (beOnLineGo.activeSelf != beOnLine)
        {
            beOnLineGo.SetActive(beOnLine);
        }
        //不在线
        beOnLineGo = link.m_Label_FriendStateOff.gameObject;
        if (beOnLineGo.activeSelf == beOnLine)
        {
            beOnLineGo.SetActive(!beOnLine);
        }
        bool beRed = CRedPointSystem.BeRedByNearFriendMsg(accId);
        beOnLineGo = link.m_Sprite_FriendSpot.gameObject;
        if (beOnLineGo.activeSelf != beRed)
        {
            beOnLineGo.SetActive(beRed);
        }
		//点击
		UIEventListener.Get(link.m_Sprite_BG.gameObject).onClick = OnBtnClickSeleOnFriend;

        //赠送领取
        if (!link.m_Button_LatelyFriendAdd.activeSelf)
        {
            link.m_Button_LatelyFriendAdd.SetActive(true);	
        }
        if (link.m_GameObject_GiveGetPower.activeSelf)
        {
            link.m_GameObject_GiveGetPower.SetActive(false);
        }
        // Reassigned on each bind, so the button always sends an add request for the account
        // currently in this row.
        UIEventListener.Get(link.m_Button_LatelyFriendAdd.gameObject).onClick =
            delegate(GameObject o)
            {
                CFriendSystem.Instance.SendMsgAddFriend(accId);
            };
    }
    //刷新页签红点
    private void RefreshRedPageBtn(PageBtnEnum page)
    {
        // Asks CRedPointSystem whether the page's category has anything pending, then shows or
        // hides the dot at the page's index in m_Sprite_ListSpot.
        bool beRed = false;
        switch (page)
        {
            case PageBtnEnum.FriendList:
                beRed = CRedPointSystem.BeRedByFriendMsg();
                break;
            case PageBtnEnum.AddFriend:
                beRed = CRedPointSystem.BeRedByAddFriend();
                break;
            case PageBtnEnum.Near:
                beRed = CRedPointSystem.BeRedByNearFriendMsg();
                break;
            default:
                break;
        }
        // The enum value indexes the red-dot array, matching the tab order.
        GameObject redGo = m_UIInfo.m_Sprite_ListSpot[(int)page].gameObject;
        if (redGo.activeSelf != beRed)
        {
            redGo.SetActive(beRed);
        }
    }
    //刷新好友红点
    private void RefreshRedFriendBtn()
    {
        // Single-tab variant for the friend list, writing to m_Sprite_ListSpot1 instead of the
        // indexed array.
        bool beRed = CRedPointSystem.BeRedByFriendMsg();
        GameObject redGo = m_UIInfo.m_Sprite_ListSpot1.gameObject;
        if (redGo.activeSelf != beRed)
        {
            redGo.SetActive(beRed);
        }
    }
    //刷新添加好友
    private void RefreshRedAddFriendBtn()
    {
        // Single-tab variant for applications, writing to m_Sprite_ListSpot2.
        bool beRed = CRedPointSystem.BeRedByAddFriend();
        GameObject redGo = m_UIInfo.m_Sprite_ListSpot2.gameObject;
        if (redGo.activeSelf != beRed)
        {
            redGo.SetActive(beRed);
        }
    }
    //刷新近期服务的玩家
    private void RefreshRedNearFriendBtn()
    {
        // Single-tab variant for recent contacts, writing to m_Sprite_ListSpot3.
        bool beRed = CRedPointSystem.BeRedByNearFriendMsg();
        GameObject redGo = m_UIInfo.m_Sprite_ListSpot3.gameObject;
        if (redGo.activeSelf != beRed)
        {
            redGo.SetActive(beRed);
        }
    }

    #endregion
}
