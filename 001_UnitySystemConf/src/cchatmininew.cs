/*
 * Drives the small chat ticker on the main screen. Each incoming line is cloned from a hidden
 * template, filtered, sized and stacked from the bottom of a clipped panel, and the oldest line is
 * dropped when the stack outgrows the view. Clicking the ticker or its button opens the full chat
 * panel on world chat. The friend button opens the friend view, or hands off to an open
 * ChatSoleAct panel. The panel's y comes from a config pair chosen by scene type, and its position
 * also gets screen-adapt offsets from the first recorded position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
class CChatMiniNew : UIBasePanel
{
    public UI_ChatInfoMiniUI m_UIInfo;
    
    /// <summary>
    /// Lines in arrival order, oldest at index 0; ChatListSort trims from the front.
    /// </summary>
    public List<GameObject> chatListInfos = new List<GameObject>();
    /// <summary>
    /// Label height of each line, summed to test for overflow and to stack the lines.
    /// </summary>
    public Dictionary<GameObject, int> chatHInfos = new Dictionary<GameObject, int>();
    
    public CChatMiniNew(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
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
        ChangePos();
    }
    
    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_ChatInfoMiniUI>();
        
        UIEventListener.Get(m_UIInfo.m_GameObject_ChatInfoMini).onClick = OpenChatUI;
        UIEventListener.Get(m_UIInfo.m_Button_ChatAct).onClick = OpenChatUI;
        
        UIEventListener.Get(m_UIInfo.m_Button_Friend).onClick = OnBtnClickOpenFriendView;

        var info = m_UIInfo.m_ChatInfoMinixx.AddComponent<UIChatInfoMiniInfo>();
        info.m_ChatChannel = m_UIInfo.m_ChatChannel;
        info.m_ChatInfoMini = m_UIInfo.m_ChatInfoMini;
        info.m_Sprite_ChannelBG = m_UIInfo.m_Sprite_ChannelBG;
        
        if (info.gameObject.activeSelf)
        {
            info.gameObject.SetActive(false);
        }

        // The value is expected as two integers split by ';'. For example, "120;80" gives a
        // main-city y of 120 and a map y of 80. With fewer parts both stay 0, and a part that is
        // not a number makes int.Parse throw.
        CData_ParameterConfig_Element cPara = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChatMiniMapPos");
        if (!cPara.GetError())
        {
            string[] strs = cPara.m_Value.Split(';');
            if (strs.Length >= 2)
            {
                nY_maincity = int.Parse(strs[0]);
                nY_map = int.Parse(strs[1]);
            }
        }

        SetScreenAdapt();
    }

    int nY_maincity;
    int nY_map;

    bool bInitScreenAdapt;
    Vector3 frameObjVec3;
    public override void SetScreenAdapt()
    {
        ScreenAdapt cInfo = GUIRoot.Instance.GetScreenAdapt();
        if (!cInfo.m_bUseFullScreen && cInfo.m_bUseCameraFov)
        {
            return;
        }

        // The original position is cached once, so later calls offset from it instead of adding
        // the deltas again.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            frameObjVec3 = frameObj.transform.localPosition;
        }


        // x moves right by the adapt delta, while y moves down by its delta.
        float x = frameObjVec3.x + cInfo.m_fAdaptDeltaX;
        float y = frameObjVec3.y - cInfo.m_fAdaptDeltaY;
        float z = frameObjVec3.z;

        frameObj.transform.localPosition = new Vector3(x, y, z);
    }    

    public override void DeActive()
    {
        base.DeActive();
    }
    
    public override void RefreshView()
    {
        RefreshRedFriends();
    }

    public void RefreshRedFriends()
    {
        bool hasRedFriends = CRedPointSystem.BeRedByFriends();
        GameObject go = m_UIInfo.m_Sprite_Friend.gameObject;
        // Toggles only when the state differs, so repeated refreshes leave the badge alone.
        if ( go.activeSelf != hasRedFriends)
        {
            go.SetActive(hasRedFriends);
        }
    }

    public void OnBtnClickOpenFriendView(GameObject go)
    {
        LanraTra.SAY("MainCityButton#Friend");
        UILinkMgr.Instance.Clear();
        ChatSoleAct cAct = Mgr.UI.GetPanel<ChatSoleAct>(FrameID.FRAME_CHATSOLEACT);
        // When the ChatSoleAct panel is open, the click goes to it instead of opening the friend
        // UI.
        if (cAct.actived)
        {
            cAct.OnChatSoleActClicked(null);
        }
        else
        {
            Mgr.UI.Active(FrameID.UI_Friend);
        }
    }

    private void OpenChatUI(GameObject go)
    {
        LanraTra.SAY("MainCityButton#Chat");
        Mgr.UI.Active(FrameID.FRAME_CREATEPLAERCHAT, CreatePlayerChat.ChatType.WorldChat);
    }
    
    public void ChangePos()
    {
        int nY = (UISceneLoading.Instance.m_SceneType == SceneType.mainCity ? nY_maincity : nY_map);
        var pos = frameObj.transform.localPosition;
        frameObj.transform.localPosition = new Vector3(pos.x,nY, pos.z);
    }
    
    
    public void AddchatinfoMiniui(string strChannel, string strText)
    {
        // Lines that arrive before InitView has run are dropped.
        if (m_UIInfo == null) return;
        
        string strSuii = GameUtility.GetInstance().CheckUndueWord(strText);

        GameObject go = UnityEngine.Object.Instantiate(m_UIInfo.m_ChatInfoMinixx) as GameObject;
        UIChatInfoMiniInfo info = go.GetComponent<UIChatInfoMiniInfo>();
        go.transform.parent = m_UIInfo.m_GameObject_ChatInfoMini.transform;
        go.transform.localScale = Vector3.one;
        go.SetActive(true);

        info.m_ChatChannel.text = strChannel;

        info.m_ChatInfoMini.onAddEmoj = GameUtility.GetInstance().SetEmojAtlas;
        info.m_ChatInfoMini.text = strSuii;
        // The height is read after the text is set, so it reflects the filled label.
        int nH = (int)info.m_ChatInfoMini.localSize.y;

        chatListInfos.Add(go);
        chatHInfos.Add(go, nH);

        ChatListSort();
    }
    
    public void ClearInfo()
    {
        foreach (var info in chatHInfos)
        {
            UnityEngine.Object.Destroy(info.Key);
        }
        chatHInfos.Clear();
        chatListInfos.Clear();
    }
    
    private void ChatListSort()
    {
        float fViewSizeY = 0;
        UIPanel cPane = m_UIInfo.m_GameObject_ChatInfoMini.GetComponent<UIPanel>();
        if (cPane != null)
        {
            fViewSizeY = cPane.GetViewSize().y;
        }

        // The sum starts at 10 above the line heights. With a 180-high view and three 60-high
        // lines, 10 + 180 = 190 >= 180, so the oldest line is destroyed; at most one line goes per
        // call.
        float fH = 10f;
        foreach (var info in chatHInfos)
        {
            fH += info.Value;
        }

        if (fH >= fViewSizeY)
        {
            if (chatHInfos.ContainsKey(chatListInfos[0]))
            {
                UnityEngine.Object.Destroy(chatListInfos[0]);
                chatHInfos.Remove(chatListInfos[0]);
            }
            chatListInfos.RemoveAt(0);
        }
        
        // Lines are stacked from the newest upward, each at the running height minus half the
        // view. In a 200-high view, the newest 30-high line goes to y -70, and a 40-high line
        // before it goes to -30.
        fH = 0;
        for (int i = chatListInfos.Count - 1; i >= 0; i--)
        {
            if (chatHInfos.ContainsKey(chatListInfos[i]))
            {
                fH += chatHInfos[chatListInfos[i]];
                chatListInfos[i].transform.localPosition = new Vector3(m_UIInfo.m_ChatInfoMinixx.transform.localPosition.x,
                                                                  fH - fViewSizeY / 2, 0);
            }
            
        }
    }

    public class UIChatInfoMiniInfo : MonoBehaviour
    {
        public UILabel m_ChatInfoMini;

        public UISprite m_Sprite_ChannelBG;
        public UILabel m_ChatChannel;
    }
}
