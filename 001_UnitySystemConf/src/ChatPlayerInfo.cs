/*
 * Pops up a card for another chat player, whose playerInfo is passed through Active, showing name,
 * union, level, head icon, frame and VIP badge. Create runs after activation completes; it wires
 * the four buttons and fills the labels. Each button closes the card first. Private chat opens a
 * talk view and closes the main chat panel if it is open. Block and close forward to
 * CreatePlayerChat, and add-friend sends a request with the player's account ID.
 */
using UnityEngine;
internal class ChatPlayerInfo : UIBasePanel
{
    private UI_ChatPlayerInfoUI m_uiChatPlayInfo;
    playerInfo m_PlayerInfo;

    public override void Active(object arg) 
    { 
        // The argument is cast before base.Active, so m_PlayerInfo is set by the time Create runs;
        // an argument of another type throws here.
        m_PlayerInfo = (playerInfo)arg;
        base.Active(arg);
    }
    
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        Create();
    }

    public ChatPlayerInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public void Create()
    {
        m_uiChatPlayInfo = FrameObj.GetComponent<UI_ChatPlayerInfoUI>();

        UIEventListener.Get(m_uiChatPlayInfo.m_Button_siliao).onClick = OnSiLiaoClicked;
        UIEventListener.Get(m_uiChatPlayInfo.m_Button_lahei).onClick = OnLaHeiClicked;
        UIEventListener.Get(m_uiChatPlayInfo.m_Button_close).onClick = OnOtherPlayerInfoCloseClicked;
        
        UIEventListener.Get(m_uiChatPlayInfo.m_Button_FriendAdd).onClick = OnBtnClickAddFriend;

        FrameObj.transform.parent = Mgr.UI.Root.transform;
        FrameObj.transform.localScale = Vector3.one;

        m_uiChatPlayInfo.m_Label_theplayername.text = m_PlayerInfo.mName;
        
        if (m_PlayerInfo.mUnionID > 0)
        {
            m_uiChatPlayInfo.m_Label_theplayerjuntuan.text = m_PlayerInfo.mUnionName;    
        }
        else
        {
            // Players without a union get a configured placeholder text. If that lookup reports an
            // error, the label keeps whatever text it had.
            var dataCAN = DataHelper.GetValue_ByIndex_AttributeName("chatplayerNOjuntuan");
            if (!dataCAN.GetError())
            {
                m_uiChatPlayInfo.m_Label_theplayerjuntuan.text = dataCAN.m_Name;    
            }    
        }
        
        m_uiChatPlayInfo.m_Label_theplayerlevel.text = m_PlayerInfo.mLevel.ToString();
        StaticMethod.SetPlayHeadPic((m_uiChatPlayInfo.m_Playerinfo_HeadIcon).GetComponent<UISprite>(), m_PlayerInfo.mIconID);
        
        m_uiChatPlayInfo.m_Playerinfo_HeadWide.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, m_PlayerInfo.mWide).m_HeadIcon;

        // The VIP badge shows only when the VIP level is above 0 and iOS review mode is off.
        m_uiChatPlayInfo.m_Playerinfo_Vippos.gameObject.SetActive(m_PlayerInfo.mVipLv > 0 && !InitServerConfig.bIosReview);

        int nServerID = Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).GetServerID();
        // Private chat and add-friend appear only for players with no source server or on the
        // local server. With login server 5, a source of 7 hides both buttons and a source of 0
        // shows them.
        bool bAid = (m_PlayerInfo.m_iSrcServerID == 0 || nServerID == m_PlayerInfo.m_iSrcServerID);
        m_uiChatPlayInfo.m_Button_siliao.gameObject.SetActive(bAid);
        m_uiChatPlayInfo.m_Button_FriendAdd.gameObject.SetActive(bAid);
    }

    public void OnSiLiaoClicked(GameObject go)
    {
        DeActive();

        CFriendSystem.Instance.OpenViewToTalk(m_PlayerInfo);

        CreatePlayerChat chatUI = Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);
        if (chatUI.actived)
        {
            Mgr.UI.DeActive(FrameID.FRAME_CREATEPLAERCHAT);
        }
    }

    public void OnLaHeiClicked(GameObject go)
    {
        DeActive();

        Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT).OnLaHeiClicked(null);
    }

    public void OnOtherPlayerInfoCloseClicked(GameObject go)
    {
        DeActive();
        
        Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT).OnOtherPlayerInfoCloseClicked(null);
    }
    
    public void OnBtnClickAddFriend(GameObject go)
    {
        DeActive();
        
        CFriendSystem.Instance.SendMsgAddFriend(m_PlayerInfo.m_accId);

    }
}
