/*
 * Builds the chat conversation view from two hidden templates, one for other players' messages and
 * one for the local player's. One clone is made per message, filled with level, name, text, head
 * icon and frame. Each new message is appended to chatListInfos with its text height in
 * chatHInfos. ChatListSort then caps the list at 80 rows and restacks every row from the newest
 * upward. InitView must run before either add method, since the clones rely on the components it
 * adds to the templates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
class CPlayerChatNew : UIBasePanel
{
    public UI_PlayerChatNewUI m_UIInfo;

    /// <summary>
    /// Message rows in arrival order, oldest first.
    /// </summary>
    public List<GameObject> chatListInfos = new List<GameObject>();
    public Dictionary<GameObject, int> chatHInfos = new Dictionary<GameObject, int>();
    
    /// <summary>
    /// Checked after each add; once the count passes this, the oldest row is dropped.
    /// </summary>
    private int nMaxListNum = 80;

    public CPlayerChatNew(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
                : base(id, resName, impower)
    {
    }
    
    public override void Active(object arg) 
    {  
        base.Active(arg);      
    }
    
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_PlayerChatNewUI>();

        // The component is attached to the template before it is hidden, so each Instantiate copy
        // carries it and the add methods can fetch it with GetComponent.
        var chatInfoOther = m_UIInfo.m_GameObject_ChatOther.AddComponent<UIChatInfoOther>();
        chatInfoOther.m_ChatOtherBG = m_UIInfo.m_ChatOtherBG;
        chatInfoOther.m_Label_playerlevel = m_UIInfo.m_Label_playerlevel;
        chatInfoOther.m_Label_playername = m_UIInfo.m_Label_playername;
        chatInfoOther.m_Label_ChatInfo = m_UIInfo.m_Label_ChatInfo;
        chatInfoOther.m_ChatInfo_HeadIcon = m_UIInfo.m_ChatInfo_HeadIcon;
        chatInfoOther.m_ChatInfo_HeadWide = m_UIInfo.m_ChatInfo_HeadWide;
        
        if (chatInfoOther.gameObject.activeSelf)
        {
            chatInfoOther.gameObject.SetActive(false);
        }
        
        var chatInfoMy = m_UIInfo.m_GameObject_ChatMy.AddComponent<UIChatInfoMy>();
        chatInfoMy.m_ChatMyBG = m_UIInfo.m_ChatMyBG;
        chatInfoMy.m_Label_Mylevel = m_UIInfo.m_Label_Mylevel;
        chatInfoMy.m_Label_Myname = m_UIInfo.m_Label_Myname;
        chatInfoMy.m_Label_ChatMyInfo = m_UIInfo.m_Label_ChatMyInfo;
        chatInfoMy.m_ChatMy_HeadIcon = m_UIInfo.m_ChatMy_HeadIcon;
        chatInfoMy.m_ChatMy_HeadWide = m_UIInfo.m_ChatMy_HeadWide;
        if (chatInfoMy.gameObject.activeSelf)
        {
            chatInfoMy.gameObject.SetActive(false);
        }
    }

    public void Addchatinfoui_Other(ChatInfo ci)
    {
        GameObject go = UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_ChatOther) as GameObject;
        UIChatInfoOther info = go.GetComponent<UIChatInfoOther>();
        go.transform.parent = m_UIInfo.m_uipos.transform;
        go.transform.localScale = Vector3.one;
        go.SetActive(true);

        info.m_Label_playerlevel.text = ci.m_ucSrcLvl.ToString();
        info.m_Label_playername.text = ci.m_szSrcName;
        info.m_Label_ChatInfo.text = ci.m_szContent;

        // The first flag byte picks the head picture, and the second picks the frame entry.
        int iHeadCount = ci.m_ucFlag1;
        int iWide = ci.m_ucFlag2;
        StaticMethod.SetPlayHeadPic(info.m_ChatInfo_HeadIcon, iHeadCount);

        info.m_ChatInfo_HeadWide.spriteName =
            CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, iWide).m_HeadIcon;

        // The bubble background takes the label's width so it fits the text, and the label's
        // height is stored for stacking.
        int nH = (int)info.m_Label_ChatInfo.localSize.y;
        info.m_ChatOtherBG.width = (int)info.m_Label_ChatInfo.localSize.x;
        chatListInfos.Add(go);
        chatHInfos.Add(go, nH);
        ChatListSort();
    }

    /// <summary>
    /// Same steps as Addchatinfoui_Other, but with the local player's template and fields.
    /// </summary>
    public void Addchatinfoui_My(ChatInfo ci)
    {
        GameObject go = UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_ChatMy) as GameObject;
        UIChatInfoMy info = go.GetComponent<UIChatInfoMy>();
        go.transform.parent = m_UIInfo.m_uipos.transform;
        go.transform.localScale = Vector3.one;
        go.SetActive(true);

        info.m_Label_Mylevel.text = ci.m_ucSrcLvl.ToString();
        info.m_Label_Myname.text = ci.m_szSrcName;
        info.m_Label_ChatMyInfo.text = ci.m_szContent;

        int iHeadCount = ci.m_ucFlag1;
        int iWide = ci.m_ucFlag2;
        StaticMethod.SetPlayHeadPic(info.m_ChatMy_HeadIcon, iHeadCount);

        info.m_ChatMy_HeadWide.spriteName =
            CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, iWide).m_HeadIcon;

        int nH = (int)info.m_Label_ChatMyInfo.localSize.y;
        info.m_ChatMyBG.width = (int) info.m_Label_ChatMyInfo.localSize.x;
        chatListInfos.Add(go);
        chatHInfos.Add(go, nH);
        ChatListSort();
    }

    private void ChatListSort()
    {
        // Only the single oldest row is destroyed and removed when the count passes 80, so the
        // 81st add drops the first row.
        if (chatListInfos.Count > nMaxListNum)
        {
            if (chatHInfos.ContainsKey(chatListInfos[0]))
            {
                UnityEngine.Object.Destroy(chatListInfos[0]);
                chatHInfos.Remove(chatListInfos[0]);
            }
            chatListInfos.RemoveAt(0);
        }

        int nH = 0;
        // Rows stack upward from the newest. If the newest is 40 high and the one before is 30,
        // they land at y 40 and 70. A row missing from chatHInfos takes the height reached so far.
        for (int i = chatListInfos.Count - 1; i >= 0; i--)
        {
            if (chatHInfos.ContainsKey(chatListInfos[i]))
            {
                nH += chatHInfos[chatListInfos[i]];
            }
            chatListInfos[i].transform.localPosition = new Vector3(0, nH, 0);
        }
    }

    public class UIChatInfoOther : MonoBehaviour
    {
        public UISprite m_ChatOtherBG;

        public UILabel m_Label_playerlevel;
        public UILabel m_Label_playername;
        public UILabel m_Label_ChatInfo;
        public UISprite m_ChatInfo_HeadIcon;
        public UISprite m_ChatInfo_HeadWide;
    }

    public class UIChatInfoMy : MonoBehaviour
    {
        public UISprite m_ChatMyBG;

        public UILabel m_Label_Mylevel;
        public UILabel m_Label_Myname;
        public UILabel m_Label_ChatMyInfo;
        public UISprite m_ChatMy_HeadIcon;
        public UISprite m_ChatMy_HeadWide;
    }
}
