/*
 * Shows a single chat button for one account, placed over the chat indicator; clicking it opens
 * the friends dialog on that account. Active stores the account ID passed as its argument.
 * ActiveComplete moves the button to the ChatAct panel's position, or to the mini chat's button
 * when that panel's UI is missing. A click closes this panel and selects the account in the
 * friends dialog.
 */
using UnityEngine;

class ChatSoleAct : UIBasePanel
{
    private UI_ChatSoloActUI m_uiChatSoleAct;
    public bool m_bIsDrag = false;
    private Vector2 m_vIconPos;
    private uint _accId = 0;

    public ChatSoleAct(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }

    protected override void InitView()
    {
        base.InitView();
        m_uiChatSoleAct = this.FrameObj.GetComponent<UI_ChatSoloActUI>();
        UIEventListener.Get(m_uiChatSoleAct.m_Button_ChatSoloAct).onClick = OnChatSoleActClicked;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        RefreshPos();
    }

    private void RefreshPos()
    {
        ChatAct actPanel = Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT);
        // ChatAct's UI is used first; if neither panel's UI exists, the button keeps its current
        // position.
        if (actPanel.m_uiChatAct != null)
        {
            m_uiChatSoleAct.m_uipos.transform.position = actPanel.m_uiChatAct.m_uipos.transform.position;
        }
        else
        {
            CChatMiniNew miniPanel = Mgr.UI.GetPanel<CChatMiniNew>(FrameID.FRAME_CHATMININEW);
            if(miniPanel.m_UIInfo != null)
            {
                m_uiChatSoleAct.m_uipos.transform.position = miniPanel.m_UIInfo.m_Button_ChatAct.transform.position;
            }
        }
    }

    public override void Active(object arg)
    {
        // The argument must be a boxed uint; any other type throws InvalidCastException at this
        // cast.
        _accId = (uint)arg;
        base.Active(arg);
    }

    public void OnChatSoleActClicked(GameObject go)
    {
        DeActive();
        bool beFriend = CFriendSystem.Instance.BeFriend(_accId);
        // Friends open on the friend list page; other accounts open on the recent contacts.
        UI_Friend_Dlg.PageBtnEnum stage = beFriend ? 
            UI_Friend_Dlg.PageBtnEnum.FriendList : UI_Friend_Dlg.PageBtnEnum.Near;
        var frame = Mgr.UI.Active(FrameID.UI_Friend, stage, true, eUIPrioType.Prio_Default) as UI_Friend_Dlg;
        frame.SeleOnFriend(_accId);
    }
}
