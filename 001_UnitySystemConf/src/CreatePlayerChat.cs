/*
 * Runs a chat panel with world, army and private channels. It binds the prefab's widgets once,
 * builds one row GameObject for each incoming message, and sends typed text either as a
 * CSMsgRequestTalk server call or through CChatNew. Message data lives in the shared
 * UnitySystemConf.SystemData channel lists and the row objects live in the three m_l*Chat lists
 * here; most lookups rely on row i matching message i in the same channel. Opening goes Active,
 * then ActiveComplete, then Create, which runs InitShow and then picks a tab through
 * OnChatClicked. Sending goes SendMsg, then SendMsgWithString, which screens client commands,
 * empty text, the level limit and a world-chat cooldown that a coroutine advances and Update
 * clears, while account IDs in m_DicLaHei filter world messages and are persisted per account in
 * PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.Zip;


/// <summary>
///此界面为聊天界面的逻辑
/// </summary>
class CreatePlayerChat : UIBasePanel
{
    /// <summary>
    /// Per-channel flags that each AddChatMsg call flips, so consecutive rows in a channel
    /// alternate between the Sprite_Chat_BG1 and Sprite_Chat_BG2 backgrounds.
    /// </summary>
    public bool m_bShowWorldBG = false;
    public bool m_bShowArmyBG = false;
    public bool m_bShowPrivateBG = false;
    GameObject m_goPlayerChat;
    /// <summary>
    /// Widget holder taken from the frame object in InitShow; it stays null until InitShow has
    /// bound the frame.
    /// </summary>
    UI_PlayerChatUI m_uiPlayerChat;
    bool m_bChatShow = false;
    /// <summary>
    /// Currently selected channel. OnChatClicked writes it, and so does OnHeroHeadIconClicked. It
    /// decides which rows are visible, which red dot is raised and where Enter sends.
    /// </summary>
    ChatType m_ctCurChatType = ChatType.WorldChat;
   
    /// <summary>
    /// Index, within the current channel, of the row whose head icon was last clicked, or -1 before
    /// any click; OnLaHeiClicked reads the message at this index.
    /// </summary>
    int m_curSelHeroHead = -1;
    /// <summary>
    /// Whisper target, taken from the selected sender. A destination server of 0 makes
    /// SendMsgWithString use the CSMsgRequestTalk path instead of CChatNew.
    /// </summary>
    uint m_uicurChatID = 0;
    uint m_uiDestServerID = 0;
    /// <summary>
    /// Sender name of the selected row; IsHavePrivateChat requires it to be non-null and non-empty
    /// before a private message can be sent.
    /// </summary>
    string m_sCurChatName = null;
    /// <summary>
    /// Message object of the last clicked head; SetPrivateChatInfo overwrites it with the local
    /// player's data and shows it as the player's own private line.
    /// </summary>
    UnitySystemConf.SystemData.ChatMesasge m_curPrivateChatInfo = null;
    /// <summary>
    /// Count shown on the new-message bar. It rises when a row arrives below the visible area of
    /// the current tab and drops to 0 once the list bottom is in view.
    /// </summary>
    int m_curChatUnreadNum = 0;
    /// <summary>
    /// Vertical distance between rows: row i sits at the template's y minus i × 90, so the fourth
    /// row (i = 3) is 270 units below the template.
    /// </summary>
    float m_ITEMSPACE = 90f;
    int m_NOCOOLDOWNCHAT = 10;

    /// <summary>
    /// Cooldown length in seconds, and time elapsed since the last world send; -1 in
    /// m_curWorldChatCD means no cooldown is running.
    /// </summary>
    float m_worldChatCD = 0;
    float m_curWorldChatCD = -1f;

    /// <summary>
    /// Row caps per channel. DelExtraChat drops the oldest row and the oldest message once a
    /// channel holds more than this, for example at 201 rows with the default 200.
    /// </summary>
    public int m_WORLDCHATMAXCHATNUM = 200;
    public int m_ARMYCHATMAXCHATNUM = 200;
    public int m_PRIVATECHATMAXCHATNUM = 200;
    int m_MINCHATVIPLV = 1;


    /// <summary>
    /// Row GameObjects per channel in arrival order. Index i pairs with m_ChatMsg[i] of the same
    /// channel in UnitySystemConf.SystemData. DestroyLaHei, OnHeroHeadIconClicked and the
    /// block-button code all look messages up by that index.
    /// </summary>
    List<GameObject> m_lWorldChat = new List<GameObject>();
    List<GameObject> m_lPrivateChat = new List<GameObject>();
    List<GameObject> m_lArmyChat = new List<GameObject>();

    /// <summary>
    /// Registers itself as the singleton and reads the world-chat cooldown from the ChatCD
    /// parameter, parsed with the invariant culture plus one second; ChatCD 10 gives m_worldChatCD
    /// = 11. When the entry reports an error the cooldown stays 0, so world sends never wait.
    /// </summary>
    public CreatePlayerChat(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower) {
        m_Instance = this;
        bHistory = false;

        CData_ParameterConfig_Element value = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChatCD");
        if (!value.GetError())
        {
            m_worldChatCD = float.Parse(value.m_Value, System.Globalization.CultureInfo.InvariantCulture)+1f;
        }
        m_curWorldChatCD = -1f;
    }
    private static CreatePlayerChat m_Instance = null;
    public static CreatePlayerChat GetInstance()
    {
        // Creates the panel lazily. The constructor also writes m_Instance, so any later
        // construction replaces the instance returned here.
        if (null == m_Instance)
        {
            m_Instance = new CreatePlayerChat(FrameID.FRAME_CREATEPLAERCHAT, Enum_PrefabName.UI_PlayerChat);
        }
        return m_Instance;
    }
    List<uint> m_lLaHei = new List<uint>();
    //黑名单，Key：accountid，value：名字
    Dictionary<uint, string> m_DicLaHei = new Dictionary<uint, string>();
    bool m_bStartVoiceRec = false;
    List<UnitySystemConf.SystemData.ChatMesasge> m_lPrivateChatInfo = new List<UnitySystemConf.SystemData.ChatMesasge>();
    /// <summary>
    /// Tab requested by the last Active call; Create reads it to choose the starting tab.
    /// </summary>
    ChatType m_openChat = ChatType.WorldChat;
    //标示 聊天界面 打开时 默认聊天类型的类型
    bool bFirstOpen = true;

    public override void Active(object arg) {
        // A non-null arg is read as the ChatType to open. WorldChat is replaced by the currently
        // selected tab, so asking for world chat reopens whichever tab was last selected. A null
        // arg keeps the previous request.
        if ( null != arg )
        {
            m_openChat = (ChatType)arg ;
            if (m_openChat == ChatType.WorldChat)
            {
                m_openChat = m_ctCurChatType;
            }
        }
        base.Active(arg);
    }

    protected override void ActiveComplete() {
        base.ActiveComplete();
        // Builds and shows the panel once base activation has finished.
        Create();
    }

    //表示聊天的类型的枚举
    public enum ChatType
    {
        NULL = 0,
        PrivateChat,
        Armychat = 7,
        WorldChat = 3,
        /// <summary>
        /// Implicit values continue from WorldChat = 3, so StartReceiveChat is 4, DoNotReceiveChat
        /// 5 and GM 6. SendMsgWithString casts the type to a byte for CSMsgRequestTalk.m_ucType, so
        /// these numbers are what the server receives.
        /// </summary>
        StartReceiveChat,
        DoNotReceiveChat,
        GM,
        NewGet = 8,
    }
    //聊天内容有语音和文字之分
    public enum ChatState
    {
        Text,
        Voice,
    }
    //说话的人有三种可能
    public enum ChatOwner
    {
        /// <summary>
        /// Numbering starts at 1, so MyChat is 2 and SystemChat is 3.
        /// </summary>
        OtherPeopleChat = 1,
        MyChat,
        SystemChat,
    }
    //判断是不是黑名单
    public bool IsLaHei(uint AccID)
    {
        // Membership test against m_DicLaHei by account ID.
        return m_DicLaHei.ContainsKey(AccID);
    }
    //删除黑名单
    public void RemoveLaHei(uint AccID)
    {
        if (m_DicLaHei.ContainsKey(AccID))
        {
            m_DicLaHei.Remove(AccID);
        }
        // The list is written to PlayerPrefs even when the ID was not present.
        SaveForbittenAccountToClient();
    }
    //黑名单
    public List<uint> GetLaHei()
    {
        return m_lLaHei;
    }
    //取得黑名单
    public Dictionary<uint, string> GetLaiHeiNew()
    {
        return m_DicLaHei;
    }
    /// <summary>
    /// 关闭界面，别人点一键关闭的时候不用显示动画效果
    /// </summary>
    public void CloseChatView()
    {
        // Hides the panel object without a tween, clears the shown flag, then runs the base
        // deactivation. InitShow also hooks this method to the end of the close button's tween.
        m_goPlayerChat.SetActive(false);
        m_bChatShow = false;
        base.DeActive();
    }
    //获取是否可以显示
    public bool ChatIsShow
    {
        get
        {
            return m_bChatShow;
        }
        set
        {
            this.m_bChatShow = value;
        }
    }
    /// <summary>
    /// 按下回车按钮
    /// </summary>
    /// <param name="go"></param>
    
    public void OnEnterChatMsgClicked(GameObject go)
    {
        //当发送聊天的时候记得把表情界面关掉
        Mgr.UI.DeActive(FrameID.FRAME_EMOJ);
        // Sends on the current tab; SendMsg reads the text from the input label itself.
        SendMsg(m_ctCurChatType);
    }
    /// <summary>
    /// 当emojview中选中表情时，添加表情到聊天输入，并发送
    /// </summary>
    /// <param name="emoj"></param>
    public void AddEmojToStr(string emoj)
    {
        // Only appends the code to the end of the input's current value; no message is sent here.
        m_uiPlayerChat.m_Input_ChatInputbg.GetComponent<UIInput>().value += emoj;
    }
    //显示界面
    public void ShowChatCtl()
    {
        // Resets the static parts of the panel: hides the money sprite and all three tab red dots,
        // fills the Enter label from the chatenter text, and syncs the floating-window background.
        // AddChatMsg calls this for each row and raises the dot it needs afterwards.
        m_uiPlayerChat.m_Sprite_ChatMoney2.gameObject.SetActive(false);
        
        m_uiPlayerChat.m_Label_EnterChat.GetComponent<UILabel>().text = DataHelper.GetValue_ByIndex_AttributeName("chatenter").m_Name;
        
        m_uiPlayerChat.m_Sprite_chatPoint1.gameObject.SetActive(false);
        m_uiPlayerChat.m_Sprite_chatPoint2.gameObject.SetActive(false);
        m_uiPlayerChat.m_Sprite_chatPoint3.gameObject.SetActive(false);
        ShowFloatWindowBackground();

    }
    /// <summary>
    /// 初始化界面
    /// </summary>
    /// <returns></returns>
    public bool InitShow()
    {
        //判断这个及各界面是否为空，如果为空则
        if (!m_goPlayerChat)
        {   
            // 由于备份fight中未能及时处理数据，导致已经删除Battle数据，此时需要重检数据
            if (null == frameObj)
            {
                // With no frame object yet, the panel requests activation again, deactivates right
                // away and returns false, so Create stops.
                Active (null);
                Mgr.UI.DeActive(FrameID.FRAME_CREATEPLAERCHAT);
                return false;
            }

            // Runs only on the first successful call. Later calls skip this block because
            // m_goPlayerChat is set, so every listener below is bound exactly once.
            m_goPlayerChat = FrameObj ;
            m_uiPlayerChat = m_goPlayerChat.GetComponent<UI_PlayerChatUI>();
            //给按钮加监听
            UIEventListener.Get(m_uiPlayerChat.m_Button_EnterChat).onClick = OnEnterChatMsgClicked;
            UIEventListener.Get(m_uiPlayerChat.m_Button_ArmyChatRoom).onClick = OnChatClicked;
            UIEventListener.Get(m_uiPlayerChat.m_Button_PlayerChatRoom).onClick = OnChatClicked;
            UIEventListener.Get(m_uiPlayerChat.m_Button_WorldChatRoom).onClick = OnChatClicked;
            //表情
            UIEventListener.Get(m_uiPlayerChat.m_Button_Emotion).onClick = OnButtonEmotionClicked;
            //关闭按扭
            UIEventListener.Get(m_uiPlayerChat.m_Button_Chat).onClick = OnCloseClicked;
            //切换语音局
            UIEventListener.Get(m_uiPlayerChat.m_Button_VoiceChat).onClick = OnVoiceClicked;
            //切换文字
            UIEventListener.Get(m_uiPlayerChat.m_Button_WordChat).onClick = OnWordClicked;
            //语音按扭
            UIEventListener.Get(m_uiPlayerChat.m_Button_InputVoice).onPress = GetInstance().OnPressVoice;
            //点击听自己的聊天记录
            UIEventListener.Get(m_uiPlayerChat.m_Button_ListenMyChat).onClick = OnListenMyChatClicked;
            //点击听别人的
            UIEventListener.Get(m_uiPlayerChat.m_Button_ListenChat).onClick = OnListenMyChatClicked;
            //监听系统语音按钮
            UIEventListener.Get(m_uiPlayerChat.m_Button_ListenSystemChat).onClick = OnListenMyChatClicked;
            //浮动窗口显示隐藏按钮
            UIEventListener.Get(m_uiPlayerChat.m_Button_FloatingWindow1).onClick = OnFloatingWindowClicked;
            //显示新消息
            UIEventListener.Get(m_uiPlayerChat.m_Button_NewMessegeBar).onClick = OnNewMessageBarClicked;
            //点击黑名单
            UIEventListener.Get(m_uiPlayerChat.m_Button_BlackList).onClick = OnBtnBlackList;

            UIPlayTween kBt = m_uiPlayerChat.m_Button_Chat.GetComponent<UIPlayTween>();
            // The close button's UIPlayTween calls CloseChatView when it finishes, so the panel is
            // hidden only after the close tween.
            EventDelegate.Add(kBt.onFinished, CloseChatView);
            
            //设置界面
            m_goPlayerChat.transform.parent = Mgr.UI.Root.transform;
            // Sits under the UI root at unit scale. The world tab then starts disabled, which is
            // the state OnChatClicked gives to the selected tab.
            m_goPlayerChat.transform.localScale = Vector3.one;

            ((UIButton)m_uiPlayerChat.m_Button_ArmyChatRoom.GetComponent<UIButton>()).isEnabled = true;
            ((UIButton)m_uiPlayerChat.m_Button_PlayerChatRoom.GetComponent<UIButton>()).isEnabled = true;
            ((UIButton)m_uiPlayerChat.m_Button_WorldChatRoom.GetComponent<UIButton>()).isEnabled = false;
            
            // The row template stays hidden; every AddChatMsg clones it and places the clone
            // relative to it.
            m_uiPlayerChat.m_GameChatMain.SetActive(false);
            SetScreenAdapt();
        }
        return true;
    }

    private void OnBtnBlackList(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_PLAYERCHATBLACKLIST);
    }
    public void OnNewMessageBarClicked(GameObject go)
    {
        // Zeroing the counter also hides the bar; the list then snaps back to its reset position.
        SetUnreadChatNum(0);
        m_uiPlayerChat.m_uipos.GetComponent<UIScrollView>().UpdateScrollbars();
        m_uiPlayerChat.m_uipos.GetComponent<UIScrollView>().ResetPosition();
    }

    public void ShowFloatWindowBackground()
    {
        // Shows background 1 when ChatAct reports its icon as shown, and background 2 otherwise.
        bool bShowAngle = Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).IsChatIconShow();
        m_uiPlayerChat.m_Background_FloatingWindow1.gameObject.SetActive(bShowAngle);
        m_uiPlayerChat.m_Background_FloatingWindow2.gameObject.SetActive(!bShowAngle);
    }
    public void OnFloatingWindowClicked(GameObject go)
    {   
        // Inverts the ChatAct icon setting: saves 1 when the icon currently reports hidden and 0
        // when it is shown, then lets ChatAct refresh.
        bool bShowAngle = Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).IsChatIconShow();
        int angle = 0;
        if (bShowAngle == false)
        {
            angle = 1;
        }
        Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).SaveChatIconShowInfo(angle);
        Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).RefreshChatIconShow();

            //从true~false  关闭聊天界面
        if (angle == 1)
        {   
            // Saving 1 also closes this chat panel and has ChatAct show its opening tip.
            Mgr.UI.DeActive(FrameID.FRAME_CREATEPLAERCHAT);
            Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).ShowOpenTip();

        }

        //显示按钮 false-->显示 
        ShowFloatWindowBackground();

    }
    /// <summary>
    /// 屏幕适配
    /// </summary>
    private Vector3 frameObjVec3;
    /// <summary>
    /// Set once the frame's original local position has been cached.
    /// </summary>
    private bool bInitScreenAdapt = false;
    public override void SetScreenAdapt()
    {
        // Skipped when the screen adapt uses the camera field of view without full screen.
        // Otherwise the first call caches the frame's local position, and every call sets x to the
        // cached x minus m_fAdaptDeltaX, so calls never accumulate: cached x 100 with delta 20
        // always gives 80.
        ScreenAdapt stScreenApadt = GUIRoot.Instance.GetScreenAdapt();
        if (!stScreenApadt.m_bUseFullScreen && stScreenApadt.m_bUseCameraFov)
        {
            return;
        }
        if (!this.bInitScreenAdapt)
        {
            this.bInitScreenAdapt = true;
            this.frameObjVec3 = this.frameObj.transform.localPosition;
        }

        float x = this.frameObjVec3.x - stScreenApadt.m_fAdaptDeltaX;
        float y = this.frameObjVec3.y;
        float z = this.frameObjVec3.z;
        this.frameObj.transform.localPosition = new Vector3(x, y, z);
    }
    /// <summary>
    /// 按下语音聊天按钮
    /// </summary>
    /// <param name="go"></param>
    public void OnVoiceClicked(GameObject go)
    {
        // Only shows a message tip; the input mode is left unchanged.
        MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10093);
    }
    /// <summary>
    /// 按下文字聊天按钮
    /// </summary>
    /// <param name="go"></param>
    public void OnWordClicked(GameObject go)
    {
        // Switches to text input: hides the voice-press button, shows the text field, hides the
        // clicked word button and shows the voice toggle in its place.
        m_uiPlayerChat.m_Button_InputVoice.SetActive(false);
        m_uiPlayerChat.m_Input_ChatInputbg.SetActive(true);
        go.SetActive(false);
        m_uiPlayerChat.m_Button_VoiceChat.SetActive(true);
    }
    /// <summary>
    /// 一键关闭
    /// </summary>
    /// <param name="go"></param>
    public void OnCloseClicked(GameObject go)
    {
        // Closes the emoji and player-info panels. The chat panel itself is hidden by
        // CloseChatView when this button's tween ends.
        Mgr.UI.DeActive(FrameID.FRAME_EMOJ);
        Mgr.UI.DeActive(FrameID.FRAME_CHATPLAYERINFO);
    }
    /// <summary>
    /// 关闭聊天界面时、清空聊天界面的数据
    /// </summary>
    public void ResetData()
    {
        // Empties the shared message lists and destroys the rows of all three channels together,
        // so the row/message pairing holds with both sides empty.
        UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg.Clear();
        UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg.Clear();
        UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg.Clear();
        ResetObj(m_lWorldChat);
        ResetObj(m_lArmyChat);
        ResetObj(m_lPrivateChat);
        m_lPrivateChatInfo.Clear();
    }

    public void ResetObj(List<GameObject> lObj)
    {
        // Destroys every GameObject in the list, then empties the list.
        foreach (GameObject obj in lObj)
        {
            GameObject.Destroy(obj);
        }

        lObj.Clear();
    }
    /// <summary>
    /// 听自己的按钮
    /// </summary>
    /// <param name="go"></param>
    public void OnListenMyChatClicked(GameObject go)
    {

    }
    /// <summary>
    /// 按下语音按钮
    /// </summary>
    /// <param name="go"></param>
    /// <param name="pressed"></param>
    public void OnPressVoice(GameObject go, bool pressed)
    {
       
    }
    /// <summary>
    /// 按下表情按钮
    /// </summary>
    /// <param name="go"></param>
    public void OnButtonEmotionClicked(GameObject go)
    {
        // Toggles the emoji panel: closes it when its frame object exists and is active, and opens
        // it otherwise.
        if (Mgr.UI.GetPanel<Emoj>(FrameID.FRAME_EMOJ).FrameObj && Mgr.UI.GetPanel<Emoj>(FrameID.FRAME_EMOJ).FrameObj.activeSelf)// 如果有打开，就进行关闭
        {
            Mgr.UI.DeActive(FrameID.FRAME_EMOJ);
        }
        else
        {
            Mgr.UI.Active(FrameID.FRAME_EMOJ);
        }
    }
    /// <summary>
    /// 按下私聊按钮
    /// </summary>
    /// <param name="go"></param>
    public void OnSiLiaoClicked(GameObject go)
    {
        //使私聊按钮处于按下状态 
        OnChatClicked(m_uiPlayerChat.m_Button_PlayerChatRoom);
        // Switches to the private tab first. Then, if the input has a UIInput, it builds the
        // whisper label from the chatWhisperTo text and the selected name, focuses the input and
        // shows the label. A non-empty label is what makes SendMsgWithString address
        // m_uicurChatID.
        if (m_uiPlayerChat.m_Input_ChatInputbg.GetComponent<UIInput>())
        {
            string str = string.Empty;

            CData_AttributeName_Element value = DataHelper.GetValue_ByIndex_AttributeName("chatWhisperTo");
            if (!value.GetError())
            {
                str = value.m_Name;
                // Formats the name without its final character, so m_sCurChatName needs at least
                // one character here. If the text entry reports an error, the label is set to an
                // empty string.
                string sName =  m_sCurChatName.Substring(0,m_sCurChatName.Length - 1);
                str = string.Format(str, sName);
            }
            m_uiPlayerChat.m_Input_ChatInputbg.GetComponent<UIInput>().isSelected = true;
            m_uiPlayerChat.m_Label_SiLiaoPlayerName.text = str;
            m_uiPlayerChat.m_Label_SiLiaoPlayerName.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 私聊同一个军团的人
    /// </summary>
    /// <param name="go"></param>
    public void WisperToArmyMember(string dstName, uint dstAccountID)
    {
        // Server ID 0 sends the whisper through CSMsgRequestTalk; OnSiLiaoClicked then prepares
        // the private tab and the whisper label.
        m_uicurChatID = dstAccountID;
        m_uiDestServerID = 0;
        m_sCurChatName = dstName;
        OnSiLiaoClicked(null);
    }
    /// <summary>
    /// 比较蛋疼。。插入黑名单
    /// </summary>
    /// <param name="go"></param>
    public void OnLaHeiClicked(GameObject go)
    {
        // Adds the sender of the row last chosen in OnHeroHeadIconClicked (m_curSelHeroHead) in
        // the current channel, then shows a tip. OnHeroHeadIconClicked also sets m_ctCurChatType,
        // so the channel here matches the clicked row.
        if (m_ctCurChatType == ChatType.WorldChat)
        {
            if (UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg.Count < m_curSelHeroHead)
                return;

            SaveLahei(UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[m_curSelHeroHead].m_uiSrcAccountID,
                UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[m_curSelHeroHead].m_szSrcName);
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 13019);
            return;
        }
        else if (m_ctCurChatType == ChatType.Armychat)
        {
            SaveLahei(UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[m_curSelHeroHead].m_uiSrcAccountID,
                UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[m_curSelHeroHead].m_szSrcName);
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 13019);
            return;
        }
        else if (m_ctCurChatType == ChatType.PrivateChat)
        {
            SaveLahei(UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[m_curSelHeroHead].m_uiSrcAccountID,
                UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[m_curSelHeroHead].m_szSrcName);
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 13019);
        }
    }
    /// <summary>
    /// 屏蔽消息
    /// </summary>
    public void DestroyLaHei(ChatType ct)
    {
        //冗余数据
        List<UnitySystemConf.SystemData.ChatMesasge> delChat = new List<UnitySystemConf.SystemData.ChatMesasge>();
        //消息的GO
        List<GameObject> tempGO = new List<GameObject>();

        // Works in two passes. The first collects the rows and messages whose sender is listed and
        // destroys those rows; the second removes them by reference. Removing only after the scan
        // keeps index i valid for both paired lists while looping.
        switch (ct)
        {
            case ChatType.WorldChat:
                for (int i = 0; i < UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg.Count; i++)
                {
                    if (m_DicLaHei.ContainsKey(UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[i].m_uiSrcAccountID))
                    {

                        // GameObject.Destroy takes effect at the end of the frame, so the
                        // reference is still usable for the Remove calls below.
                        GameObject.Destroy(m_lWorldChat[i]);
                        tempGO.Add(m_lWorldChat[i]);
                        delChat.Add(UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[i]);

                    }
                }

                foreach (UnitySystemConf.SystemData.ChatMesasge cm in delChat)
                {
                    UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg.Remove(cm);
                }
                foreach (GameObject go in tempGO)
                {
                    m_lWorldChat.Remove(go);
                }
                break;
            case ChatType.Armychat:
                for (int i = 0; i < UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg.Count; i++)
                {
                    if (m_DicLaHei.ContainsKey(UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[i].m_uiSrcAccountID))
                    {
                        GameObject.Destroy(m_lArmyChat[i]);
                        tempGO.Add(m_lArmyChat[i]);
                        delChat.Add(UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[i]);
                    }
                }

                foreach (UnitySystemConf.SystemData.ChatMesasge cm in delChat)
                {
                    UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg.Remove(cm);
                }
                foreach (GameObject go in tempGO)
                {
                    m_lArmyChat.Remove(go);
                }
                break;
            case ChatType.PrivateChat:
                for (int i = 0; i < UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg.Count; i++)
                {
                    if (m_DicLaHei.ContainsKey(UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[i].m_uiSrcAccountID))
                    {


                        GameObject.Destroy(m_lPrivateChat[i]);
                        tempGO.Add(m_lPrivateChat[i]);
                        delChat.Add(UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[i]);
                    }
                }

                foreach (UnitySystemConf.SystemData.ChatMesasge cm in delChat)
                {
                    UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg.Remove(cm);
                }
                foreach (GameObject go in tempGO)
                {
                    m_lPrivateChat.Remove(go);
                }
                break;
        }

    }

    /// <summary>
    /// 如果在Login服务器登录的话要从本地获取黑名单
    /// </summary>
    public void SaveForbittenAccountToClient()
    {
        // Serialises m_DicLaHei as "id,name/" per entry in dictionary order, so IDs 12 and 7 named
        // p1 and p2 give "12,p1/7,p2/". The text is URL-escaped and stored in PlayerPrefs under
        // ForbittenAccount plus the player's uID, so each account keeps its own list;
        // PlayerPrefs.Save writes it out at once.
        string a = null;
        string s = null;

        foreach (KeyValuePair<uint, string> de in m_DicLaHei)
        {
            a += de.Key + "," + de.Value + "/";
        }
        a = WWW.EscapeURL(a);
        s = JsonHashIDs.ForbittenAccount + UnitySystemConf.SystemData.uID;
        PlayerPrefs.SetString(s, a);

        PlayerPrefs.Save();
    }
    public void ReadForbittenAccountFromClient()
    {
        // Replaces the in-memory list with the stored one: unescape, split on '/', then split each
        // piece on ','. The empty piece after the final '/' has a single field and is skipped, and
        // uint.Parse throws on a non-numeric ID.
        m_DicLaHei.Clear();

        string strId = PlayerPrefs.GetString(JsonHashIDs.ForbittenAccount +
            UnitySystemConf.SystemData.uID);
        strId = WWW.UnEscapeURL(strId);

        foreach (string fmt in strId.Split('/'))
        {
           var m =fmt.Split(',');
            if (m.Length  > 1)
            {
                m_DicLaHei.Add(uint.Parse(m[0]), m[1]);
            }
            
        }
    }
    /// <summary>
    /// 别人资料界面的关闭按钮
    /// </summary>
    /// <param name="go"></param>
    public void OnOtherPlayerInfoCloseClicked(GameObject go)
    {

    }
    /// <summary>
    /// 显示聊天的界面
    /// </summary>
    /// <param name="ct"></param>
    public void ShowChat(ChatType ct)
    {
        // Shows only the rows of the given channel and hides the rest, then refreshes the scroll
        // bars and snaps the list to its reset position.
        foreach (GameObject go in m_lWorldChat)
        {
            go.SetActive(ct == ChatType.WorldChat);
        }
        foreach (GameObject go in m_lArmyChat)
        {
            go.SetActive(ct == ChatType.Armychat);
        }
        foreach (GameObject go in m_lPrivateChat)
        {
            go.SetActive(ct == ChatType.PrivateChat);
        }

        m_uiPlayerChat.m_uipos.GetComponent<UIScrollView>().UpdateScrollbars();
        m_uiPlayerChat.m_uipos.GetComponent<UIScrollView>().ResetPosition();

        return;
    }

    /// <summary>
    /// 按下聊天按钮切换界面
    /// </summary>
    /// <param name="go"></param>
    public void OnChatClicked(GameObject go)
    {
        //保证WWW.class的聊天值无值  避免里面还有一些文字
        m_uiPlayerChat.m_Input_ChatInputbg.GetComponent<UIInput>().value = "";
        //聊天背包默认的字符串
        m_uiPlayerChat.m_Label_ChatInputbg.text = DataHelper.GetValue_ByIndex_AttributeName("ChatInputbg").m_Name;
        //执行着点击动画
        ((UIButton)m_uiPlayerChat.m_Button_ArmyChatRoom.GetComponent<UIButton>()).isEnabled = (go != m_uiPlayerChat.m_Button_ArmyChatRoom);
        ((UIButton)m_uiPlayerChat.m_Button_PlayerChatRoom.GetComponent<UIButton>()).isEnabled = (go != m_uiPlayerChat.m_Button_PlayerChatRoom);
        ((UIButton)m_uiPlayerChat.m_Button_WorldChatRoom.GetComponent<UIButton>()).isEnabled = (go != m_uiPlayerChat.m_Button_WorldChatRoom);

        // The clicked tab was disabled above so it looks selected. Each branch sets the current
        // channel, shows its rows and lowers its red dot: point1 for world, point3 for army,
        // point2 for private. Any other object leaves the channel unchanged.
        if (go == m_uiPlayerChat.m_Button_WorldChatRoom)
        {
            m_ctCurChatType = ChatType.WorldChat;
            ShowChat(ChatType.WorldChat);
            //当前显示世界聊天，关掉当前小红点
            m_uiPlayerChat.m_Sprite_chatPoint1.gameObject.SetActive(false);
        }
        else if (go == m_uiPlayerChat.m_Button_ArmyChatRoom)
        {
            m_ctCurChatType = ChatType.Armychat;
            ShowChat(ChatType.Armychat);
            m_uiPlayerChat.m_Sprite_chatPoint3.gameObject.SetActive(false);
        }
        else if (go == m_uiPlayerChat.m_Button_PlayerChatRoom)
        {
            m_ctCurChatType = ChatType.PrivateChat;
            ShowChat(ChatType.PrivateChat);
            m_uiPlayerChat.m_Sprite_chatPoint2.gameObject.SetActive(false);
        }

        //私聊界面里的字符串
        if (m_uiPlayerChat.m_Label_SiLiaoPlayerName.text != "")
        {
            // The whisper label appears only on the private tab, and only once it has text.
            m_uiPlayerChat.m_Label_SiLiaoPlayerName.gameObject.SetActive(m_ctCurChatType == ChatType.PrivateChat);
        }
       
        // Every click except the very first clears the stored unread count of the selected channel
        // through ClearUnreadChatNum.
        if (bFirstOpen == false)
        {
            ClearUnreadChatNum(m_ctCurChatType);
        }
        bFirstOpen = false;
        // The new-message bar is reset on every tab switch.
        SetUnreadChatNum(0);
       
        m_uiPlayerChat.m_uipos.GetComponent<UIScrollView>().UpdateScrollbars();
        m_uiPlayerChat.m_uipos.GetComponent<UIScrollView>().ResetPosition();
    }
	/// <summary>
    /// 界面创建时、数据的初始化
	/// </summary>
    public void Create()
    {
        // Does nothing if InitShow could not bind the frame. Otherwise it resets the static
        // widgets, plays the open tween, shows the panel and picks the starting tab from
        // m_openChat.
        if (!InitShow())
            return;
        ShowChatCtl();
        ShowAnimation();
        m_goPlayerChat.SetActive(true);
        
        
        switch (m_openChat)
        {
            case ChatType.NULL:
                {
                    // With no requested type, the army tab opens.
                    OnChatClicked(m_uiPlayerChat.m_Button_ArmyChatRoom);
                }
                break;
            case ChatType.PrivateChat:
                // When private messages are unread and a private row exists, the newest row's
                // sender becomes the whisper target. Its head click is replayed, which opens the
                // player-info panel that is closed again at once. The whisper label is then
                // prepared and the input unfocused before the private tab is selected.
                if (0 < UnitySystemConf.SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum
                    && 0 != m_lPrivateChat.Count)
                {
                    Transform t = m_lPrivateChat[m_lPrivateChat.Count - 1].transform.FindChild("GameObject_ChatInfos");
                    Transform head = t.FindChild("m_ChatInfo_HeadIcon");
                    OnHeroHeadIconClicked(head.gameObject);
                    Mgr.UI.DeActive(FrameID.FRAME_CHATPLAYERINFO);
                    OnSiLiaoClicked(null);
                    m_uiPlayerChat.m_Input_ChatInputbg.GetComponent<UIInput>().isSelected = false;
                }

                OnChatClicked(m_uiPlayerChat.m_Button_PlayerChatRoom);
                break;
            case ChatType.Armychat:
                // Without a union, an army request falls back to the world tab.
                if (UnitySystemConf.SystemData.m_UnionInfo == null)
                {
                    OnChatClicked(m_uiPlayerChat.m_Button_WorldChatRoom);
                }
                else
                {
                    OnChatClicked(m_uiPlayerChat.m_Button_ArmyChatRoom);
                }
                break;
            case ChatType.WorldChat:
                OnChatClicked(m_uiPlayerChat.m_Button_WorldChatRoom);
                break;
            // These values, like GM and NewGet, select no tab here.
            case ChatType.StartReceiveChat:
                break;
            case ChatType.DoNotReceiveChat:
                break;
        }
        m_bChatShow = true;
    }

    public void ShowAnimation()
    {
        //播tween动画
        TweenScale ts1 = this.frameObj.GetComponent<TweenScale>();
        // Restarts the frame's TweenScale from its beginning and plays it forward each time the
        // panel opens.
        ts1.Toggle();
        ts1.ResetToBeginning();
        ts1.PlayForward();
        //重置聊天滑动条的位置
        m_uiPlayerChat.m_uipos.SetActive(false);
        m_uiPlayerChat.m_uipos.SetActive(true);
    }
    /// <summary>
    /// 添加聊天信息、包括别人、自己、系统
    /// </summary>
    /// <param name="ChatMsg"></param>
    /// <param name="co"></param>
    public void AddChatMsg(UnitySystemConf.SystemData.ChatMesasge ChatMsg, ChatOwner co, ChatType chatType = ChatType.NULL)
    {
        //显示界的的聊天内容
        Int32 LoginServerID = Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).GetServerID();
        // Builds one row for ChatMsg in the chatType channel. It unwraps an optional "#v#" marker,
        // drops world messages from listed senders, clones and places the template and fills the
        // sub-tree for the owner. It then registers the row, trims the channel to its cap, updates
        // red dots, scrolling or the unread count, and refreshes the block buttons.
        string strFrom = "";
        bool isVip = false;
        Match match;
        // A body of the form "#v##from#text#" sets isVip, keeps "from" as the listen button's name
        // and replaces the message text with "text"; "#v##abc#hello#" leaves m_szContent =
        // "hello". The passed object itself is modified.
        if (ChatMsg.m_szContent.Contains("#v#"))
        {
            match = Regex.Match(ChatMsg.m_szContent, @"#v##(.*)#(.*)#");
            if (match.Success)
            {
                isVip = true;
                strFrom = match.Groups[1].Value;
                ChatMsg.m_szContent = match.Groups[2].Value;
            }
        }
        // Binds the widgets on first use.
        InitShow();
        
        // Only world messages are filtered here. The message is taken out of the world data list
        // so rows and messages stay paired, and no row is built.
        if (chatType == ChatType.WorldChat && m_DicLaHei.ContainsKey(ChatMsg.m_uiSrcAccountID))
        {
            UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg.Remove(ChatMsg);
            return;
        }

        //克隆并设置位置信息
        GameObject go = (GameObject)GameObject.Instantiate(m_uiPlayerChat.m_GameChatMain);
        UIPanel panel = m_uiPlayerChat.m_uipos.GetComponent<UIPanel>();
        UIPanel panelUI = m_uiPlayerChat.m_uipos.GetComponent<UIPanel>();
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(panelUI.transform, panelUI.transform);
        float fDst = bounds.min.y;
        float _transform = GetPanelTransformMatrix(panel);

        go.transform.parent = m_uiPlayerChat.m_GameChatMain.transform.parent;
        go.transform.localScale = new Vector3(1, 1, 1);
        int iChatNums = 0;
        switch (chatType)
        {
            case ChatType.WorldChat:
                iChatNums = m_lWorldChat.Count;
                break;
            case ChatType.Armychat:
                iChatNums = m_lArmyChat.Count;
                break;
            case ChatType.PrivateChat:
                iChatNums = m_lPrivateChat.Count;
                break;
            default:
                break;
        }
       
        // Row y is the template y minus 90 × the rows already in the channel; with 5 world rows
        // the new row sits 450 below the template. Other channel types get an offset of 0.
        go.transform.localPosition =
            new Vector3(m_uiPlayerChat.m_GameChatMain.transform.localPosition.x, m_uiPlayerChat.m_GameChatMain.transform.localPosition.y - m_ITEMSPACE * iChatNums, 0);
        UILabel labelChatMinLv = null;
        UILabel labelChatInfo = null;
        UILabel labelPlayerName = null;
        GameObject spritePlayerHeadIcon = null;
        GameObject spritePlayerHeadWide = null;
        GameObject spritePlayerVIP = null;
        GameObject spritePlayerListenChat = null;
        GameObject spriteChatChannelSameAreaInfo = null;//我当前所在的服信道
        if (go.transform.FindChild("m_Label_ChatChannelThisArea") != null)
        {
            spriteChatChannelSameAreaInfo = go.transform.FindChild("m_Label_ChatChannelThisArea").gameObject;
        }
        // The same-server label is used when the source server is 0 or the login server's ID; the
        // cross-server label is used otherwise.
        bool bSameChatChannel = (ChatMsg.m_iSrcServerID == 0 || ChatMsg.m_iSrcServerID == LoginServerID);
        spriteChatChannelSameAreaInfo.SetActive(bSameChatChannel);
        GameObject spriteChatChannelThisAreaInfo = null;//跨服信道
        if (go.transform.FindChild("m_Label_ChatChannelCross") != null)
        {
            spriteChatChannelThisAreaInfo = go.transform.FindChild("m_Label_ChatChannelCross").gameObject;
        }
        spriteChatChannelThisAreaInfo.SetActive(!bSameChatChannel);
        // Each owner fills its own sub-tree: GameObject_ChatInfos for others,
        // GameObject_MyChatInfos for the player, GameObject_SystemInfos for system lines. Only
        // other players' heads are clickable, and the listen button stays visible only for "#v#"
        // messages.
        if (ChatOwner.OtherPeopleChat == co)
        {
            Transform ochatinfos = go.transform.FindChild("GameObject_ChatInfos");
            labelChatMinLv = ochatinfos.FindChild("Label_playerlevel").GetComponent<UILabel>();
            labelChatInfo = ochatinfos.FindChild("Label_ChatInfo").GetComponent<UILabel>();
            labelPlayerName = ochatinfos.FindChild("Label_playername").GetComponent<UILabel>();
            Transform head = ochatinfos.FindChild("m_ChatInfo_HeadIcon");
            spritePlayerHeadIcon = head.gameObject;
			UIEventListener.Get(spritePlayerHeadIcon).onClick = OnHeroHeadIconClicked;
            spritePlayerListenChat = ochatinfos.FindChild("m_Button_ListenChat").gameObject;
            if (isVip)
            {
                UIEventListener.Get(spritePlayerListenChat).onClick = OnListenMyChatClicked;
                spritePlayerListenChat.name = strFrom;
            }
            else
            {
                spritePlayerListenChat.SetActive(false);
            }
            spritePlayerHeadWide = head.FindChild("m_ChatInfo_HeadWide").gameObject;
            spritePlayerVIP = head.FindChild("ChatInfo_HeadVip").gameObject;

            head.FindChild("ChatInfo_HeadVip").FindChild("m_VipFlash2").gameObject.SetActive(false);
            head.FindChild("ChatInfo_HeadVip").FindChild("m_Sprite_diamondbg2").gameObject.SetActive(false);

        }
        else if (ChatOwner.MyChat == co)
        {
            Transform mychatinfos = go.transform.FindChild("GameObject_MyChatInfos");
            labelChatMinLv = mychatinfos.FindChild("Label_Myplayerlevel").GetComponent<UILabel>();
            labelChatInfo = mychatinfos.FindChild("Label_MyChatInfo").GetComponent<UILabel>();
            labelPlayerName = mychatinfos.FindChild("Label_Myplayername").GetComponent<UILabel>();
            Transform head = mychatinfos.FindChild("MyChatInfo_HeadIcon");
            spritePlayerHeadIcon = head.gameObject;
            spritePlayerHeadWide = head.FindChild("m_MyChatInfo_HeadWide").gameObject;
            spritePlayerListenChat = mychatinfos.FindChild("m_Button_ListenMyChat").gameObject;
            if (isVip)
            {
                UIEventListener.Get(spritePlayerListenChat).onClick = OnListenMyChatClicked;
                spritePlayerListenChat.name = strFrom;
            }
            else
            {
                spritePlayerListenChat.SetActive(false);
            }
            spritePlayerVIP = head.FindChild("MyChatInfo_HeadVip").gameObject;

            head.FindChild("MyChatInfo_HeadVip").FindChild("m_VipFlash1").gameObject.SetActive(false);
            head.FindChild("MyChatInfo_HeadVip").FindChild("m_Sprite_diamondbg1").gameObject.SetActive(false);

        }
        else if (ChatOwner.SystemChat == co)
        {
            Transform systemChatInfos = go.transform.FindChild("GameObject_SystemInfos");
            labelChatMinLv = systemChatInfos.FindChild("Label_Systemlevel").GetComponent<UILabel>();
            labelChatInfo = systemChatInfos.FindChild("Label_SystemChatInfo").GetComponent<UILabel>();
            labelPlayerName = systemChatInfos.FindChild("Label_Systemname").GetComponent<UILabel>();
            spritePlayerListenChat = systemChatInfos.FindChild("m_Button_ListenSystemChat").gameObject;
            if (isVip)
            {
                UIEventListener.Get(spritePlayerListenChat).onClick = OnListenMyChatClicked;
                spritePlayerListenChat.name = strFrom;
            }
            else
            {
                spritePlayerListenChat.SetActive(false);
            }
        }

        // Sets the level, then the text after CheckUndueWord; the emoji callback is attached to
        // the label before the text is assigned.
        labelChatMinLv.text = ChatMsg.m_ucSrcLvl.ToString();
        //聊天是替换表情
        labelChatInfo.onAddEmoj = GameUtility.GetInstance().SetEmojAtlas;
        labelChatInfo.text = GameUtility.GetInstance().CheckUndueWord(ChatMsg.m_szContent);



        //是聊天里的英语代码改名字
        labelPlayerName.text = ChatMsg.m_szSrcName;
        // In world and army chat, the player's own name is replaced by the "My" text when that
        // entry exists.
        if (chatType == ChatType.WorldChat || chatType == ChatType.Armychat)
        {
            if (co == ChatOwner.MyChat)
            {
                CData_AttributeName_Element value = CData_AttributeName.GetInstance().GetValue_ByIndex("My");
                if (!value.GetError())
                {
                    labelPlayerName.text = value.m_Name;
                }
            }
        }

        if (spritePlayerVIP)
        {
            // The VIP badge shows when the VIP level is above 0, and is always hidden while the
            // iOS review flag is set.
            spritePlayerVIP.SetActive(ChatMsg.m_ucSrcVIP > 0 && !InitServerConfig.bIosReview);//ios evn 下屏蔽vip标签
        }

        if (spritePlayerHeadIcon)
        {
            // The player's own head uses the stored head ID; other players' heads use m_ucFlag1 of
            // the message. Frames use the frame ID or m_ucFlag2, looked up in CData_PlayerHead
            // with head type 2.
            if (ChatOwner.MyChat == co)
            {
                StaticMethod.SetPlayHeadPic(spritePlayerHeadIcon.GetComponent<UISprite>(), UnitySystemConf.SystemData.m_ucHeadID);
            }
            else if (ChatOwner.OtherPeopleChat == co)
            {
                StaticMethod.SetPlayHeadPic(spritePlayerHeadIcon.GetComponent<UISprite>(), ChatMsg.m_ucFlag1);
            }
        }

        if (spritePlayerHeadWide)
        {
            if (ChatOwner.MyChat == co)
            {
                spritePlayerHeadWide.GetComponent<UISprite>().spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, (int)UnitySystemConf.SystemData.m_ucFrameID).m_HeadIcon;
            }
            else if (ChatOwner.OtherPeopleChat == co)
            {
                spritePlayerHeadWide.GetComponent<UISprite>().spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, (int)ChatMsg.m_ucFlag2).m_HeadIcon;
            }
        }


        go.transform.FindChild("Label_playertime").GetComponent<UILabel>().text = ChatMsg.m_Time;
        bool bShow = false;
        // Flips the channel flag so alternating rows get BG1 and BG2. In an empty world channel
        // the first row turns the flag from false to true and gets BG1; the second row gets BG2.
        if (chatType == ChatType.WorldChat)
        {
            m_bShowWorldBG = !m_bShowWorldBG;
            bShow = m_bShowWorldBG;
        }
        else if (chatType == ChatType.Armychat)
        {
            m_bShowArmyBG = !m_bShowArmyBG;
            bShow = m_bShowArmyBG;
        }
        else if (chatType == ChatType.PrivateChat)
        {
            m_bShowPrivateBG = !m_bShowPrivateBG;
            bShow = m_bShowPrivateBG;
        }
        go.transform.FindChild("Sprite_Chat_BG1").gameObject.SetActive(bShow);
        go.transform.FindChild("Sprite_Chat_BG2").gameObject.SetActive(!bShow);

        go.SetActive(m_ctCurChatType == chatType|| (m_ctCurChatType == ChatType.WorldChat && co == ChatOwner.SystemChat));
        ShowChatCtl();
        go.transform.FindChild("GameObject_ChatInfos").gameObject.SetActive(ChatOwner.OtherPeopleChat == co);
        go.transform.FindChild("GameObject_MyChatInfos").gameObject.SetActive(ChatOwner.MyChat == co);
        go.transform.FindChild("GameObject_SystemInfos").gameObject.SetActive(ChatOwner.SystemChat == co);
        m_uiPlayerChat.m_GameChatMain.SetActive(false);

        // Appending places the row at the same index as its message. DelExtraChat then trims the
        // channel if it is over its cap.
        switch (chatType)
        {
            case ChatType.WorldChat:
                m_lWorldChat.Add(go);
                DelExtraChat(m_lWorldChat, UnitySystemConf.SystemData.m_lWorldChatInfo,ChatType.WorldChat);
                break;
            case ChatType.Armychat:
                m_lArmyChat.Add(go);
                DelExtraChat(m_lArmyChat, UnitySystemConf.SystemData.m_lArmyChatInfo, ChatType.Armychat);
                break;
            case ChatType.PrivateChat:
                // Private rows get a rebuilt name label. The player's own lines show the current
                // whisper label text; other lines show the chatWhisperFrom text with the sender
                // name minus its final character, so that name needs at least one character.
                if (ChatMsg.m_szSrcName == UnitySystemConf.SystemData.m_strName)
                {//put my name
                    labelPlayerName.text = m_uiPlayerChat.m_Label_SiLiaoPlayerName.text;
                }
                else
                {
                    string strTarget = string.Empty;

                    CData_AttributeName_Element value = DataHelper.GetValue_ByIndex_AttributeName("chatWhisperFrom");
                    if (!value.GetError())
                    {
                        strTarget = value.m_Name;
                        string sName = ChatMsg.m_szSrcName.Substring(0,ChatMsg.m_szSrcName.Length - 1);
                        strTarget = string.Format(strTarget, sName);
                    }

                    labelPlayerName.text = strTarget;
                }
                m_lPrivateChat.Add(go);
                DelExtraChat(m_lPrivateChat, UnitySystemConf.SystemData.m_lPrivateChatInfo, ChatType.PrivateChat);
                break;
            default:
                break;
        }

        // Each new message sets all three dots. Only its own channel's dot can be raised, and only
        // when that channel is not the current tab; the other two dots are lowered.
        m_uiPlayerChat.m_Sprite_chatPoint1.gameObject.SetActive((chatType == ChatType.WorldChat) && (chatType != m_ctCurChatType));
        m_uiPlayerChat.m_Sprite_chatPoint2.gameObject.SetActive((chatType == ChatType.PrivateChat) && (chatType != m_ctCurChatType));
        m_uiPlayerChat.m_Sprite_chatPoint3.gameObject.SetActive((chatType == ChatType.Armychat) && (chatType != m_ctCurChatType));

        // If the content bottom was above the clip bottom before this row, or the player sent it,
        // the list snaps to its reset position. Otherwise, while the panel is active and the row
        // is in the current tab, the unread count goes up by one. With a clip bottom of -200,
        // content ending at -150 snaps and content ending at -500 counts as unread.
        if (fDst > _transform || ChatOwner.MyChat == co)
        {
            m_uiPlayerChat.m_uipos.GetComponent<UIScrollView>().UpdateScrollbars();
            m_uiPlayerChat.m_uipos.GetComponent<UIScrollView>().ResetPosition();
        }
        else
        {
            if (Mgr.UI.Actived(FrameID.FRAME_CREATEPLAERCHAT))
            {
                if (chatType == m_ctCurChatType)
                    SetUnreadChatNum(m_curChatUnreadNum + 1);
            }
        }
        // Every row's block button is bound to OnWorldLaHeiClicked and hidden; SetLaHei shows it
        // again for repeat senders after another player's world message.
        UIEventListener.Get(go.transform.FindChild("GameObject_ChatInfos").FindChild("m_Button_AddBlack").gameObject).onClick = OnWorldLaHeiClicked;
        go.transform.FindChild("GameObject_ChatInfos").FindChild("m_Button_AddBlack").gameObject.SetActive(false);
        if (co == ChatOwner.OtherPeopleChat && chatType == ChatType.WorldChat)
        {
            SetLaHei();
        }
        // Final visibility: a row shows only when its channel is the current tab, which overrides
        // the earlier SetActive.
        go.SetActive(chatType == m_ctCurChatType);


    }

    public void OnWorldLaHeiClicked(GameObject go)
    {
        // Finds the world row whose block button was clicked and adds the sender of the message at
        // the same index, relying on the row/message pairing.
        for (int i = 0; i < m_lWorldChat.Count; i++)
        {
            GameObject gm = m_lWorldChat[i].transform.FindChild("GameObject_ChatInfos").FindChild("m_Button_AddBlack").gameObject;
            if (gm == go)
            {
                if (UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg.Count >= i)
                {
                    SaveLahei(UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[i].m_uiSrcAccountID, UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[i].m_szSrcName);
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 13019);
                }
            }
        }
    }

    /// <summary>
    /// 保存黑名单
    /// </summary>
    /// <param name="id"></param>
    /// <param name="strName"></param>
    public void SaveLahei(uint id, string strName)
    {
        string str =CTools.Instance().GetStrTextTrim(strName) ;
        // A new ID is added and the whole list is saved at once. An ID already present keeps its
        // stored name, and nothing is saved.
        if (!m_DicLaHei.ContainsKey(id))
        {
            m_DicLaHei.Add(id, strName);
            SaveForbittenAccountToClient();
        }
    }
    /// <summary>
    /// 更新未读信息，设置到按钮上
    /// </summary>
    /// <param name="num"></param>
    void SetUnreadChatNum(int num)
    {
        // Stores the count, writes it into the ChatGetInfo text when that entry exists, and shows
        // the bar only for a non-zero count.
        m_curChatUnreadNum = num;

        CData_AttributeName_Element value = CData_AttributeName.GetInstance().GetValue_ByIndex("ChatGetInfo");
        if (!value.GetError()) { m_uiPlayerChat.m_NewMessegeNumLabel.text = String.Format(value.m_Name, m_curChatUnreadNum); }

        m_uiPlayerChat.m_Button_NewMessegeBar.SetActive(!(0 == m_curChatUnreadNum));
    }

    /// <summary>
    /// 获取滑动范围
    /// </summary>
    /// <param name="panel"></param>
    /// <returns></returns>
    public float GetPanelTransformMatrix(UIPanel panel)
    {
        // Returns the bottom edge of the panel's clip region in panel space, which is the centre y
        // minus half the view height: centre 50 with view height 300 gives -100.
        Vector2 vHalf = panel.GetViewSize() * 0.5f;
        float fBottom = panel.finalClipRegion.y;
        return fBottom - vHalf.y;
    }
    /// <summary>
    /// 按下玩家头像
    /// </summary>
    /// <param name="go"></param>
    public void OnHeroHeadIconClicked(GameObject go)
    {
        // Finds the row that owns the clicked head by scanning world, then army, then private
        // rows. On a match it records the row index and channel, fills the panel's head and frame
        // sprites and stores the sender as the whisper target. It then opens ChatPlayerInfo with a
        // playerInfo built from the message and keeps the message for SetPrivateChatInfo. If
        // nothing matches, nothing changes.
        int index = -1;
        //如果是世界聊天
        for (int i = 0; i < m_lWorldChat.Count; ++i)
        {
            Transform tempGo = m_lWorldChat[i].transform.FindChild("GameObject_ChatInfos");
            Transform tempHead = tempGo.FindChild("m_ChatInfo_HeadIcon");

            // World rows are also checked against the message count before indexing.
            if (i < UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg.Count && tempHead.gameObject == go)
            {
                index = i;
                m_curSelHeroHead = i;
                m_ctCurChatType = ChatType.WorldChat;
                StaticMethod.SetPlayHeadPic(m_uiPlayerChat.m_ChatInfo_HeadIcon, UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[index].m_ucFlag1);
                m_uiPlayerChat.m_ChatInfo_HeadWide.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, (int)UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[index].m_ucFlag2).m_HeadIcon;
                m_uicurChatID = UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[index].m_uiSrcAccountID;
                m_uiDestServerID = UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[index].m_iSrcServerID;
                m_sCurChatName = UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[index].m_szSrcName;
                playerInfo tempInfo;
                tempInfo.m_accId = UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[index].m_uiSrcAccountID;
                tempInfo.mName = m_sCurChatName;
                tempInfo.mWide = UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[index].m_ucFlag2;
                tempInfo.mIconID = UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[index].m_ucFlag1;
                tempInfo.mLevel = UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[index].m_ucSrcLvl;
                tempInfo.mVipLv = UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[index].m_ucSrcVIP;
                tempInfo.mUnionName = UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[index].m_unionName;
                tempInfo.mUnionID = UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[index].m_uiUnionID;
                tempInfo.m_iSrcServerID = UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[index].m_iSrcServerID;
                Mgr.UI.GetPanel<ChatPlayerInfo>(FrameID.FRAME_CHATPLAYERINFO).Active(tempInfo);
                m_curPrivateChatInfo = UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[index];
                return;
            }
        }
        //如果是军团聊天
        for (int i = 0; i < m_lArmyChat.Count; ++i)
        {
            Transform tempGo = m_lArmyChat[i].transform.FindChild("GameObject_ChatInfos");
            Transform tempHead = tempGo.FindChild("m_ChatInfo_HeadIcon");

            if (tempHead.gameObject == go)
            {
                index = i;
                m_curSelHeroHead = i;
                // Selecting a head also switches m_ctCurChatType to that row's channel, which
                // OnLaHeiClicked relies on.
                m_ctCurChatType = ChatType.Armychat;
                StaticMethod.SetPlayHeadPic(m_uiPlayerChat.m_ChatInfo_HeadIcon, UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[index].m_ucFlag1);
                m_uiPlayerChat.m_ChatInfo_HeadWide.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, (int)UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[index].m_ucFlag2).m_HeadIcon;
                m_uicurChatID = UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[index].m_uiSrcAccountID;
                m_uiDestServerID = UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[index].m_iSrcServerID;
                m_sCurChatName = UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[index].m_szSrcName;
                playerInfo tempInfo;
                tempInfo.m_accId = UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[index].m_uiSrcAccountID;
                tempInfo.mName = m_sCurChatName;
                tempInfo.mWide = UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[index].m_ucFlag2;
                tempInfo.mIconID = UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[index].m_ucFlag1;
                tempInfo.mLevel = UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[index].m_ucSrcLvl;
                tempInfo.mVipLv = UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[index].m_ucSrcVIP;
                tempInfo.mUnionName = UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[index].m_unionName;
                tempInfo.mUnionID = UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[index].m_uiUnionID;
                tempInfo.m_iSrcServerID = UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[index].m_iSrcServerID;
                Mgr.UI.GetPanel<ChatPlayerInfo>(FrameID.FRAME_CHATPLAYERINFO).Active(tempInfo);
                m_curPrivateChatInfo = UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[index];
                return;
            }
        }
        //私聊
        for (int i = 0; i < m_lPrivateChat.Count; ++i)
        {

            Transform tempGo = m_lPrivateChat[i].transform.FindChild("GameObject_ChatInfos");
            Transform tempHead = tempGo.FindChild("m_ChatInfo_HeadIcon");
            if (tempHead.gameObject == go)
            {
                index = i;
                m_curSelHeroHead = i;
                m_ctCurChatType = ChatType.PrivateChat;
                StaticMethod.SetPlayHeadPic(m_uiPlayerChat.m_ChatInfo_HeadIcon, UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[index].m_ucFlag1);
                m_uiPlayerChat.m_ChatInfo_HeadWide.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, (int)UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[index].m_ucFlag2).m_HeadIcon;
                m_uicurChatID = UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[index].m_uiSrcAccountID;
                m_uiDestServerID = UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[index].m_iSrcServerID;
                m_sCurChatName = UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[index].m_szSrcName;
                playerInfo tempInfo;
                tempInfo.m_accId = UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[index].m_uiSrcAccountID;
                tempInfo.mName = m_sCurChatName;
                tempInfo.mWide = UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[index].m_ucFlag2;
                tempInfo.mIconID = UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[index].m_ucFlag1;
                tempInfo.mLevel = UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[index].m_ucSrcLvl;
                tempInfo.mVipLv = UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[index].m_ucSrcVIP;
                tempInfo.mUnionName = UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[index].m_unionName;
                tempInfo.mUnionID = UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[index].m_uiUnionID;
                tempInfo.m_iSrcServerID = UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[index].m_iSrcServerID;
                Mgr.UI.GetPanel<ChatPlayerInfo>(FrameID.FRAME_CHATPLAYERINFO).Active(tempInfo);
                m_curPrivateChatInfo = UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[index];
                return;
            }
        }
    }

    /// <summary>
    /// 删掉超出数目的聊天信息
    /// </summary>
    /// <param name="chat"></param>
    /// <param name="cm"></param>
    private void DelExtraChat(List<GameObject> chat, UnitySystemConf.SystemData.ChatInfo cm,ChatType chatType)
    {
        // Picks the cap for the channel; unknown types use the world cap. It runs once per added
        // row, so at most one row goes per call: at 201 rows with cap 200, the oldest row and
        // message are removed and all rows are re-spaced.
        int MAXCHATNUM = m_WORLDCHATMAXCHATNUM;

        switch (chatType)
        {
            case ChatType.PrivateChat:
                MAXCHATNUM = m_PRIVATECHATMAXCHATNUM;
                break;
            case ChatType.Armychat:
                MAXCHATNUM = m_ARMYCHATMAXCHATNUM;
                break;
            case ChatType.WorldChat:
                MAXCHATNUM = m_WORLDCHATMAXCHATNUM;
                break;
            default:
                break;
        }
        
        if (chat.Count > MAXCHATNUM)
        {
			GameObject.Destroy(chat[0]);
            chat.RemoveAt(0);
			cm.m_ChatMsg.RemoveAt(0);
            ResetChatPos(chat);
        }
    }
    /// <summary>
    /// 重置label坐标
    /// </summary>
    /// <param name="chat"></param>
    public void ResetChatPos(List<GameObject> chat)
    {
        // Re-spaces rows by index from the template's y and keeps each row's x and z; row 0 lands
        // on the template's y.
        for (int i = 0; i < chat.Count; ++i)
        {
            Vector3 tempPos = chat[i].transform.localPosition;
            chat[i].transform.localPosition = new Vector3(tempPos.x, m_uiPlayerChat.m_GameChatMain.transform.localPosition.y - i * m_ITEMSPACE, tempPos.z);
        }
    }
    public bool IsHaveArmy()
    {
        // Army chat is allowed only when union info exists.
        return null != UnitySystemConf.SystemData.m_UnionInfo;
    }
    public string GetPrivateChatPlayerName()
    {
        return m_sCurChatName;
    }
    public bool IsHavePrivateChat()
    {
        return m_sCurChatName != string.Empty && null != m_sCurChatName;
    }
    /// <summary>
    /// 向服务器发送聊天信息头文件
    /// </summary>
    /// <param name="strMsg"></param>
    public void SendMsgWithString(ChatType cs, string str)
    {
        // Checks run in order, and each failure returns, at most showing a tip: army chat needs a
        // union, and private chat needs a selected name.
        if (ChatType.Armychat == cs && !IsHaveArmy())
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 108);
            return;
        }
        if (ChatType.PrivateChat == cs && !IsHavePrivateChat())
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 13016);
            return;
        }
        
        //获取字符串，进行判断
        string strChatText = str;
        // NewGet text skips command handling. For other types, client commands are consumed here
        // and never sent, and text starting with '/' is sent as the GM type.
        if(ChatType.NewGet != cs)
        {
            if (OnClientStoryLineGM(strChatText)) return;
            if (OnClientGM(strChatText)) return;              
            if (IsGM(strChatText))
            {
                cs = ChatType.GM;                        
            }
        }

        // For the three player channels, text that is empty, or whose trimmed form equals the
        // ChatInputbg placeholder, is refused with a tip.
        if (ChatType.Armychat == cs || ChatType.PrivateChat == cs || ChatType.WorldChat == cs)
        {
            string str_Text = CTools.Instance().GetStrTextTrim(strChatText);

            bool bChatEmpty = ((str_Text == DataHelper.GetValue_ByIndex_AttributeName("ChatInputbg").m_Name) ||
                (strChatText == ""));

            if (bChatEmpty)
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10013);
                return;
            }
        }

        // World chat also needs the ChatLimitLv level; an erroring entry blocks sending without a
        // tip. It also needs no cooldown running. Passing these checks starts a new cooldown at 0,
        // advanced by UpdateCurWorldChatCd, before the message is routed.
        if (ChatType.WorldChat == cs)
        {
            CData_ParameterConfig_Element value = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChatLimitLv");
            if (value.GetError())
            {
                return;
            }

            int chatLvLimit = int.Parse(value.m_Value);
            if (UnitySystemConf.SystemData.m_ucLevel < chatLvLimit)
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.WorldChatLvLimit, 0, chatLvLimit);
                return;
            }

            if (-1f != m_curWorldChatCD && m_curWorldChatCD < m_worldChatCD)
            {
                return;
            }
            m_curWorldChatCD = 0f;
            Mgr.Instance.StartCoroutine(UpdateCurWorldChatCd());
        }

        // Army, GM and same-server private messages (m_uiDestServerID 0) go out as
        // CSMsgRequestTalk. Cross-server private, world and NewGet messages go through CChatNew.
        if (ChatType.Armychat == cs || ChatType.GM == cs || (ChatType.PrivateChat == cs && 0 == m_uiDestServerID))
        {
            //私聊信息
            CSMsgRequestTalk tempMsg = new CSMsgRequestTalk();
            // The ChatType value is the wire type, for example 7 for army and 6 for GM. The
            // destination is 0 unless a private message has a whisper label, in which case it is
            // the selected account.
            tempMsg.m_ucType = (byte)cs;
            tempMsg.m_uiDstAccID = 0;

            if (ChatType.PrivateChat == cs && m_uiPlayerChat.m_Label_SiLiaoPlayerName.text != "")
            {
                //如果目的ID或者目的跨服ID为0，则是军团信息
                tempMsg.m_uiDstAccID = m_uicurChatID;
            }
            //字符串发送时为byte类型，2字节为单位存储，服务器收到后会把2字节byte解析为1字节char类型
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(strChatText);
            // The length is the UTF-8 byte count, for example 6 for two CJK characters of 3 bytes
            // each; the cast to UInt16 wraps counts above 65535.
            UInt16 iCount = (UInt16)System.Text.Encoding.UTF8.GetByteCount(strChatText);
            tempMsg.m_usContentLen = iCount;
            tempMsg.m_szContent = System.Text.Encoding.UTF8.GetString(bytes);
            object[] param = { tempMsg };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQUESTTALK, param);
            // The input is cleared after sending except for NewGet, which leaves the typed text in
            // place.
            if(ChatType.NewGet != cs)
            {
                m_uiPlayerChat.m_Label_ChatInputbg.text = "";
                //这里从WW.class里获取值
                m_uiPlayerChat.m_Input_ChatInputbg.GetComponent<UIInput>().value = "";
            }
            
        }
        else
        {
            uint dstID = 0;
            uint serverid = 0;
            ChatInfoType tempType = ChatInfoType.WorldChat;
            // The private type, with server and account, is used only when the whisper label has
            // text; otherwise the message goes as world chat.
            if (ChatType.PrivateChat == cs && m_uiPlayerChat.m_Label_SiLiaoPlayerName.text != "")
            {
                dstID = m_uicurChatID;
                serverid = m_uiDestServerID;
                tempType = ChatInfoType.PrivateChat;
            }
            CChatNew.Instance().SendMsgWithString(tempType, str, serverid, dstID);
            if(ChatType.NewGet != cs)
            {
                m_uiPlayerChat.m_Label_ChatInputbg.text = "";
                //这里从WW.class里获取值
                m_uiPlayerChat.m_Input_ChatInputbg.GetComponent<UIInput>().value = "";
            }
        }
    }
    public void SendMsg(ChatType cs)
    {
        // Reads the label text rather than UIInput.value, keeps at most three lines, and rewrites
        // "##" pairs before sending on the given channel.
        string str = m_uiPlayerChat.m_Label_ChatInputbg.text;
        str = RemoveExtraLine(str);
        str = ChangeSymbol(str);
        SendMsgWithString(cs, str);
            
    }

    public string RemoveExtraLine(string chatText)
    {
        // Keeps everything before the third '\n': "a\nb\nc\nd" becomes "a\nb\nc". Text with fewer
        // than three newlines is returned unchanged.
        string rTrunStr = chatText;
        int newLine = 0;
        int newLength = 0;
        foreach (char fmt in chatText)
        {
            if (fmt == '\n')
                ++newLine;
            if (3 == newLine)
                break;
            ++newLength;
        }
        if (newLength < chatText.Length)
            rTrunStr = chatText.Substring(0, newLength);
        
        return rTrunStr;
    }
    /// <summary>
    /// 收消息以后在自己的界面上显示
    /// </summary>
    /// <param name="content"></param>
    public void SetPrivateChatInfo(string content)
    {
        // Does nothing when no message has been selected. Otherwise it overwrites that message
        // object in place with the given text and the local player's name, account, head, frame,
        // level and VIP, then shows it as the player's own private line.
        if (null == m_curPrivateChatInfo)
            return;
        m_curPrivateChatInfo.m_szContent = content;
        m_curPrivateChatInfo.m_szSrcName = UnitySystemConf.SystemData.m_strName;
        m_curPrivateChatInfo.m_uiSrcAccountID = UnitySystemConf.SystemData.uID;
        m_curPrivateChatInfo.m_ucFlag1 = (byte)UnitySystemConf.SystemData.m_ucHeadID;
        m_curPrivateChatInfo.m_ucFlag2 = (byte)UnitySystemConf.SystemData.m_ucFrameID;
        m_curPrivateChatInfo.m_ucSrcLvl = (byte)UnitySystemConf.SystemData.m_ucLevel;
        m_curPrivateChatInfo.m_ucSrcVIP = (byte)UnitySystemConf.SystemData.m_ucVipLv;
        AddChatMsg(m_curPrivateChatInfo, ChatOwner.MyChat,ChatType.PrivateChat);
    }

    /// <summary>
    /// 客户端GM命令Story-去掉去掉skip剧情
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public bool OnClientStoryLineGM(string text)
    {
        // Exact match only: logs the story-line record and reports the text as handled.
        if (text == "@storyline")
        {
            ILog.Warn(UnitySystemConf.SystemData.m_StoryLineLog);
            return true;
        }
        return false;
    }
    /// <summary>
    /// 客户端GM命令
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public bool OnClientGM(string text)
    {
        // Returns true when the text was a client command, so SendMsgWithString sends nothing.
        // Plain commands need an exact match. "@verpay", "@setTut", "@pack" and "@heropack" match
        // anywhere in the text and take space-separated arguments. Anything else is passed to
        // CGMCmd.ProcCmd.
        if (text == "@debugon")
        {
            GameAllEx.Instance.m_bShowBugList = true;
            PlayerPrefs.SetString(JsonHashIDs.DebugLog,"1");
            ILog.Info("DebugLog is Start!");
            return true;
        }
        else if (text == "@debugoff")
        {
            GameAllEx.Instance.m_bShowBugList = false;
            PlayerPrefs.SetString(JsonHashIDs.DebugLog, "0");
            return true;
        }
        else if (text == "@debugclear")
        {
            UnitySystemConf.GameBaseAll.mline.Clear();
            return true;
        }
        else if (text == "@clearVersion")
        {
            PlayerPrefs.SetString(JsonHashIDs.LocalVersion, "");
            return true;
        }
        else if (text == "@testui")
        {
            Mgr.UI.Active(FrameID.UI_RechargeGiftNew);
            return true;
        }
        else if (text == "@changelanguage0")
        {
            // Stores the language ID, then asks for a restart through a confirm tip whose confirm
            // action calls OnRestartApp.
            PlayerPrefs.SetInt(JsonHashIDs.languageid, 0);
            CSystemTip.Instance.ResetView();
            string str = DataHelper.LanguageFormat("ReStartGame","");
            SystemTipData tipData = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, str, OnRestartApp, null);
            tipData.strCmd = DataHelper.LanguageFormat("Confirm", "");
            Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, tipData);
            //重登服务器会变成0，所以不用重登，
            return true;
        }
        else if (text == "@changelanguage1")
        {
            PlayerPrefs.SetInt(JsonHashIDs.languageid, 1);
            CSystemTip.Instance.ResetView();
            string str = DataHelper.LanguageFormat("ReStartGame", "");
            SystemTipData tipData = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, str, OnRestartApp, null);
            tipData.strCmd = DataHelper.LanguageFormat("Confirm", "");
            Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, tipData);
            return true;
        }
        else if (text == "@testmove")
        {
            MapFrame frame = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
            if (frame != null && frame.actived && null != frame.m_Leader)
            {
                WMapLeadCtrl leadctrl = frame.m_Leader.GetComponent<WMapLeadCtrl>();
                if (null != leadctrl)
                {
                    leadctrl.testMove();
                    return true;
                }
                
            }            
            // Counts as handled even when no map leader is available.
            return true;            
        }
        else if (text == "@clearacc")
        {
            GameAllEx.Instance.clearLocalCatchAccount(eAccountType.eAccount_Test);
            return true;
        }
        else if (text == "@test")
        {
            return true;
        }
        else if (text == "@clearguest")
        {
            GameAllEx.Instance.clearLocalCatchAccount(eAccountType.eAccount_Guest);
            return true;
        }
        else if (text.IndexOf("@verpay") >= 0)
        {
            // Needs at least five tokens: "@verpay a b c d" passes a to d on. Fewer tokens do
            // nothing but still count as handled.
            string[] tokens = text.Split(' ');
            if (tokens.Length >= 5)
            {
                ReceiptVerify.pushReceiptInfo(tokens[1], tokens[2], tokens[3], tokens[4]);
            }
            return true;
        }
        else if (text.IndexOf("@setTut") >= 0)
        {
            // "@setTut 5" finishes tutorial step 5 and starts guide 5. A non-number gives 0, and
            // the byte cast wraps values above 255.
            string[] tokens = text.Split(' ');
            if (tokens.Length >= 2)
            {
                int nTut = 0;
                int.TryParse(tokens[1],out nTut);
                CTutorial.sendFinishRookieStep((byte)nTut, true);
                CTutorial.StartGuide(nTut, 1);
            }
            return true;
        }
        else if (text.IndexOf("@pack") >= 0)
        {
            // Collects every numeric token after the command, skips the others, and hands the list
            // to the recharge-pack panel; "@pack" on its own changes nothing.
            string[] tokens = text.Split(' ');
            List<int> packList = new List<int>();
            if (tokens.Length >= 2)
            {
                for (int i = 1; i < tokens.Length; i++)
                {
                    int nId;
                    if (int.TryParse(tokens[i], out nId))
                    {
                        packList.Add(nId);
                    }
                }
                Mgr.UI.GetPanel<UI_RechargePack_Dlg>(FrameID.UI_RechargePack)._ChargeIdList = packList;
            }
            return true;
        }
        else if (text.IndexOf("@heropack") >= 0)
        {
            // Rebuilds the hero-pack map from at most five numeric IDs. IDs are cast to byte, so a
            // repeated key, such as 1 and 257, makes Dictionary.Add throw.
            string[] tokens = text.Split(' ');
            List<int> packList = new List<int>();
            if (tokens.Length >= 2)
            {
                UnitySystemConf.SystemData.m_DicHeroPackData.Clear();

                for (int i = 1; i < tokens.Length; i++)
                {
                    int nId;
                    if (int.TryParse(tokens[i], out nId))
                    {
                        if (UnitySystemConf.SystemData.m_DicHeroPackData.Count >= 5)
                        {
                            break;
                        }

                        UnitySystemConf.SystemData.RechargeData stData = new UnitySystemConf.SystemData.RechargeData();
                        stData.m_ucChargeID = (byte)nId;
                        UnitySystemConf.SystemData.m_DicHeroPackData.Add(stData.m_ucChargeID, stData);                        
                    }
                }
            }
            return true;
        }
        else if (CGMCmd.ProcCmd(text))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 客户端GM命令：语言设置
    /// </summary>
    /// <param name="obj"></param>
    private void OnRestartApp(object obj)
    {
        ComFunc.PluginReStart();
    }

    /// <summary>
    /// 是否GM
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public bool IsGM(string text)
    {
        // A leading '/' marks GM text; empty text is never GM.
        bool bGM = false;
        if (text.Length > 0
                && text[0] == '/')
        {
            bGM = true;
        }
        return bGM;
    }
    /// <summary>
    /// 替换特殊符号（于或，输入回车则不能发送，通过替换掉面表情的#，发送控制符）
    /// 如果这个符号是#的话
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public string ChangeSymbol(string text)
    {

        // Replaces the second '#' of each "##" with 'e' when at least two characters follow the
        // pair: "##ab" becomes "#eab", while "##a" stays unchanged. Each edit keeps the length, so
        // index i stays valid.
        for (int i = 0; i < text.Length; ++i)
        {
            if (text[i] == '#' && i + 3 < text.Length && text[i + 1] == '#') //#le1
            {
                text = text.Remove(i + 1, 1);
                text = text.Insert(i + 1, "e");
            }
        }
        return text;
    }
    /// <summary>
    /// 处理聊天信息中的实体ID
    /// [4802555239556622315L]
    /// </summary>
    /// <returns></returns>
    public string DeleteExtraString(string s)
    {
        // If the text starts with '[' and has a ']' after it, everything through the ']' is
        // dropped: "[123]hi" gives "hi". Null is returned when either bracket is absent; other
        // bracket placements return the text unchanged.
        int score = s.IndexOf("[");
        int low = s.IndexOf("]");
        if (score == 0 && low > 0 && score < low && low <= s.Length)
        {
            s = s.Substring(low + 1);
        }
        if (-1 == score || -1 == low)
        {
            return null;
        }
        return s;
    }
    public bool IsChatOpen(ChatType chatType)
    {
        // True only for the three player channels, when that channel is the current tab and the
        // chat frame is active.
        bool IsOpen = false;

        switch (chatType)
        {
            case ChatType.PrivateChat:
                IsOpen |= (m_ctCurChatType == ChatType.PrivateChat);
                break;
            case ChatType.Armychat:
                IsOpen |= (m_ctCurChatType == ChatType.Armychat);
                break;
            case ChatType.WorldChat:
                IsOpen |= (m_ctCurChatType == ChatType.WorldChat);
                break;
        }

        IsOpen &= Mgr.UI.Actived(FrameID.FRAME_CREATEPLAERCHAT);

        return IsOpen;
    }

    public void SetArmyChat(bool bVisible)
    {
        // Pushes the army red-dot state to the city main UI, ChatAct and the union build panel.
        UI_CityMainLogic.Instance().SetChatPoint(bVisible);
        Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).SetChatPoint(bVisible);
        Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD).SetUnionChat(bVisible);
    }

    public void ClearUnreadChatNum(ChatType chatType)
    {
        // Resets the stored unread count of the channel. Private also closes FRAME_CHATSOLEACT,
        // and army lowers the red dots through SetArmyChat(false); other types do nothing.
        switch (chatType)
        {
            case ChatType.PrivateChat:
                {
                    UnitySystemConf.SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum = 0;
                    Mgr.UI.DeActive(FrameID.FRAME_CHATSOLEACT);
                }
                break;
            case ChatType.Armychat:
                {
                    UnitySystemConf.SystemData.m_lArmyChatInfo.m_unReadChatMsgNum = 0;
                    SetArmyChat(false);
                }
                break;
            case ChatType.WorldChat:
                {
                    UnitySystemConf.SystemData.m_lWorldChatInfo.m_unReadChatMsgNum = 0;
                }
                break;
        }
    }

    /// <summary>
    /// 更新世界聊天cd
    /// </summary>
    /// <returns></returns>
    IEnumerator UpdateCurWorldChatCd()
    {
        // Adds the frame time each frame until the elapsed time reaches the cooldown, then ends;
        // Update turns a finished cooldown back into -1. A cooldown of 11 runs for about 11
        // seconds of frames.
        while (m_curWorldChatCD < m_worldChatCD)
        {
            m_curWorldChatCD += UnityEngine.Time.deltaTime;

            if (m_curWorldChatCD >= m_worldChatCD)
            {
                break;
            }
            yield return null;
        }
    }

    public override void Update()
    {
        base.Update();

        // While a cooldown runs or has just finished, the world tab's Enter button is disabled and
        // shows the whole seconds left: cooldown 11 with 3.4 elapsed shows 7. On other tabs Enter
        // stays usable.
        if (-1f != m_curWorldChatCD)
        {
            if (m_curWorldChatCD >= m_worldChatCD)
            {
                // A finished cooldown is marked idle here; the next frame takes the idle branch
                // and restores the Enter label.
                m_curWorldChatCD = -1f;
            }

            if (m_ctCurChatType == ChatType.WorldChat)
            {
                m_uiPlayerChat.m_Label_EnterChat.gameObject.SetActive(false);
                m_uiPlayerChat.m_Label_ChatCD.gameObject.SetActive(true);
                ((UIButton)m_uiPlayerChat.m_Button_EnterChat.GetComponent<UIButton>()).isEnabled = false;
                CData_AttributeName_Element value = CData_AttributeName.GetInstance().GetValue_ByIndex("ChatWorldLimitCD");
                if (!value.GetError())
                {
                    m_uiPlayerChat.m_Label_ChatCD.text = string.Format(value.m_Name, (int)(m_worldChatCD - m_curWorldChatCD));
                }
            }
            else
            {
                m_uiPlayerChat.m_Label_EnterChat.gameObject.SetActive(true);
                m_uiPlayerChat.m_Label_ChatCD.gameObject.SetActive(false);
                ((UIButton)m_uiPlayerChat.m_Button_EnterChat.GetComponent<UIButton>()).isEnabled = true;
            }
        }
        else if (null != m_uiPlayerChat)
        {
            m_uiPlayerChat.m_Label_EnterChat.gameObject.SetActive(true);
            m_uiPlayerChat.m_Label_ChatCD.gameObject.SetActive(false);
            ((UIButton)m_uiPlayerChat.m_Button_EnterChat.GetComponent<UIButton>()).isEnabled = true;
        }

        /* 消息按钮逻辑：到最新消息自动隐藏 */
        if (0 == m_curChatUnreadNum)
        {
            return;
        }

        // While unread rows are pending, the count clears once the content bottom rises above the
        // clip bottom, that is, once the newest row is in view.
        UIPanel panel = m_uiPlayerChat.m_uipos.GetComponent<UIPanel>();
        UIPanel panelUI = m_uiPlayerChat.m_uipos.GetComponent<UIPanel>();
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(panelUI.transform, panelUI.transform);
        float fDst = bounds.min.y;
        float _transform = GetPanelTransformMatrix(panel);

        if (fDst > _transform)
        {
            SetUnreadChatNum(0);
        }
    }
    /// <summary>
    /// 显示屏蔽按钮
    /// </summary>
    public void SetLaHei()
    {
        // Re-checks every world message, so one call makes a pass over the world list for each
        // message.
        foreach (UnitySystemConf.SystemData.ChatMesasge c in UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg)
        {
            IsNeedShowLaHei(c);
        }
    }

    //如果信息被刷过N条就被屏蔽的话
    public bool IsNeedShowLaHei(UnitySystemConf.SystemData.ChatMesasge ChatMsg)
    {
        // Walks the world list in order, counting the sender's messages whose trimmed text equals
        // ChatMsg's, and resets the count on any different text from that sender. When the count
        // reaches ChatDisableActNum + 1 and the sender's level is below 40 or VIP below 1, the
        // block buttons are shown and true is returned. With a setting of 3, four identical lines
        // from a level-10 sender, with no different line from that sender between them, trigger
        // it.
        int count = 0;
        CData_ParameterConfig_Element value = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChatDisableActNum");
        int chatCount = int.Parse(value.m_Value);
        foreach (UnitySystemConf.SystemData.ChatMesasge c in UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg)
        {
            if (c.m_uiSrcAccountID == ChatMsg.m_uiSrcAccountID)
            {
                if (CTools.Instance().GetStrTextTrim(c.m_szContent) == CTools.Instance().GetStrTextTrim(ChatMsg.m_szContent))
                {
                    count++;
                    if (count >= chatCount + 1)
                    {
                        if (ChatMsg.m_ucSrcLvl < 40 || ChatMsg.m_ucSrcVIP < 1)
                        {
                            ShowLaHeiButton(ChatMsg);
                            return true;
                        }
                    }
                }
                else
                {
                    count = 0;
                }
            }

        }
        return false;
    }
    public void ShowLaHeiButton(UnitySystemConf.SystemData.ChatMesasge ChatMsg)
    {
        // Walks the world messages by index and shows the block button on the row at each index
        // whose message comes from that sender; indexes beyond the row list are skipped.
        int count = 0;
        foreach (UnitySystemConf.SystemData.ChatMesasge c in UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg)
        {
            if (c.m_uiSrcAccountID == ChatMsg.m_uiSrcAccountID && count < m_lWorldChat.Count)
            {
                GameObject gmo = m_lWorldChat[count].transform.FindChild("GameObject_ChatInfos").FindChild("m_Button_AddBlack").gameObject;
                gmo.SetActive(true);
            }
            count++;
        }
    }
}
