/*
 * Runs the login and server-selection panel. It splits the configured game server list into areas
 * of ten, builds one button per area and one per server in the chosen area, and keeps the chosen
 * server and a recently played list in PlayerPrefs. Test, third-party and guest login paths each
 * hand an account to GameAllEx.LoginEX and then disable the login buttons for a few seconds. A
 * countdown in Update, or an explicit Unlock, re-enables them. ActiveComplete must run Creat
 * before anything touches m_UIInfo, because Initialization is the only place that field is filled.
 */
using System.Collections.Generic;
using UnityEngine;
using Game;
using System.Linq;


class LoginServer : UIBasePanel
{
    #region 成员变量
    /// <summary>
    /// Seconds the login buttons stay disabled after any login attempt, unless OnFinishVerify
    /// shortens it or Unlock is called.
    /// </summary>
    private const float c_fLockDur = 6.0f;
    /// <summary>
    /// Singleton slot, written both by the constructor and by Instance, so each new construction
    /// replaces it.
    /// </summary>
    static LoginServer _Script;
    /// <summary>
    /// Servers per area page. SaveMyServerList also uses it as the cap on the recent list. The area
    /// labels in AddAreaBtn compute their range with a literal 10, not this field.
    /// </summary>
    private int m_nOneAreaServerNum = 10;
    /// <summary>
    /// 0 means no server chosen yet, which makes RefServerList resolve one from PlayerPrefs or the
    /// recommended server.
    /// </summary>
    private int m_nCurServerID = 0;
    /// <summary>
    /// 1-based area index: area n holds servers at 1-based list positions (n-1)*10+1 through n*10.
    /// </summary>
    private int m_nCurAreaNo = 1;
    private int m_nAreaInfoNum = 0;
    private int m_nServerInfoNum = 0;
    private bool isStartGame = false;
    public GameObject m_UIView;
    public UI_LoginServerUI m_UIInfo = null;
    /// <summary>
    /// Maps each cloned area button to its 1-based area number, for click lookup and for
    /// destruction on rebuild.
    /// </summary>
    public Dictionary<GameObject, int> m_GetAreaBtnInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each cloned server button to its server id, for click lookup and for destruction on
    /// rebuild.
    /// </summary>
    public Dictionary<GameObject, int> m_GetServerBtnInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Id of the first server whose ser_recommend has bit 1 set.
    /// </summary>
    public int nRecommendID = 0;
    /// <summary>
    /// Bit 2 of the current server's ser_recommend. OnBtnLoginIn shows a tip when it is set.
    /// </summary>
    bool m_bIsMaintenance = false;
    int nMaxAreaNum = 0;
    int nCurMaxServerNum = 0;
    /// <summary>
    /// A value above 0 means the buttons are locked; Update counts it down.
    /// </summary>
    float m_fLockCtrlTm = 0;            // 锁定游戏操作时间
    bool bInitArea = false;
    public string _keepeffSelSvr = "common_ui_buttonflash";
    public List<int> MyServerList = new List<int>();
    /// <summary>
    /// Flash effect instances. Slot 0 is on the login button, slot 1 on the third-party button and
    /// slot 2 on the guest button; each slot is filled only once.
    /// </summary>
    GameObject[] m_aryButFlashEffects = new GameObject[3];
    #endregion

    #region 构造和初始化
    /// <summary>
    /// Registers the new panel as the singleton and sets bHistory to false.
    /// </summary>
    public LoginServer(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default): base(id, resName, impower)
    {
        _Script = this;
        bHistory = false;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    /// <summary>
    /// Creat runs before base.ActiveComplete so m_UIInfo exists first. The notice frame then opens
    /// on top, and any stale lock is cleared.
    /// </summary>
    protected override void ActiveComplete()
    {
        Creat();
        base.ActiveComplete();
        Mgr.UI.Active(FrameID.FRAME_NOTICE, null, true, eUIPrioType.Prio_Default);

        Unlock();

        LanraTra.SAY("LoginServerUI Actived");
    }
    /// <summary>
    /// Unlocks on deactivation so the buttons are not left disabled the next time the panel opens.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        Unlock();
    }

    public int GetServerID()
    {
        return m_nCurServerID;
    }

    public void SetServerID(int ServerID)
    {
        m_nCurServerID = ServerID;
    }

    public override void Update()
    {
        base.Update();
        //更新时间
        if (m_fLockCtrlTm > 0)
        {
            // Unlock fires only on the frame the timer crosses zero; after that the timer sits at
            // or below 0 and nothing more happens.
            m_fLockCtrlTm -= Time.deltaTime;
            if (m_fLockCtrlTm <= 0)
            {
                Unlock();
            }
        }
    }

    //锁定
    private void Lock(float tm)
    {
        // Lock only extends a lock. With 4s remaining, Lock(6) sets 6, while Lock(3) or any value
        // under 0.01 is ignored.
        if (tm < m_fLockCtrlTm || tm < 0.01f)
            return;

        m_fLockCtrlTm = tm;
        // Lock does not open UI_OprateWait, even though Unlock closes it.
        enableFBButton(false);
    }
    //解锁
    public void Unlock()
    {
        // Unlock does not reset m_fLockCtrlTm. If time remains, Update keeps counting and calls
        // Unlock again when it runs out.
        enableFBButton(true);
        Mgr.UI.DeActive(FrameID.UI_OprateWait);
    }
    /// <summary>
    /// Caps the remaining lock at 2 seconds: 5.3 becomes 2.0, while 1.5 or an expired timer is left
    /// alone.
    /// </summary>
    public void OnFinishVerify()
    {
        if (m_fLockCtrlTm > 2.0f)
        {
            m_fLockCtrlTm = 2.0f;
        }
    }

    /// <summary>
    /// Toggles colliders, not visibility, so the shown or hidden state set by showFBButton
    /// survives. Before Initialization, m_UIInfo is null and this does nothing.
    /// </summary>
    private void enableFBButton(bool enable)
    {
        if( null == m_UIInfo)
            return;
        if (null != m_UIInfo.m_Button_LoginIn)
        {
            m_UIInfo.m_Button_LoginIn.collider.enabled = enable;
        }
        if (null != m_UIInfo.m_Button_Cancel)
        {
            m_UIInfo.m_Button_Cancel.collider.enabled = enable;
        }
        if (null != m_UIInfo.m_Button_FaceBook)
        {
            m_UIInfo.m_Button_FaceBook.collider.enabled = enable;
        }
        if (null != m_UIInfo.m_Button_Guest)
        {
            m_UIInfo.m_Button_Guest.collider.enabled = enable;
        }
    }

    /// <summary>
    /// Lazily creates the panel on first call; later calls return the existing instance.
    /// </summary>
    public static LoginServer Instance()
    {
        if (_Script == null)
        {
            _Script = new LoginServer(FrameID.FRAME_LOGINSERVER, Enum_PrefabName.UI_LoginServer, eUIPrioType.Prio_Default);
        }

        return _Script;
    }

    public void Creat()
    {
        // Button wiring happens once per frame object. The recent list reload and the button mode
        // below run on every activation.
        if (!BeCreate)
        {
            m_UIView = this.FrameObj;
            Initialization();
        }
        GetMyServerList();
        // Shows the three account buttons and hides the plain login button.
        showFBButton(true);
    }

    //界面初始化
    private void Initialization()
    {
        m_UIInfo = m_UIView.GetComponent<UI_LoginServerUI>();
        // Handlers are assigned with =, so each call replaces the previous handler instead of
        // adding another.
        UIEventListener.Get(m_UIInfo.m_Button_ChangeID).onClick = OnBtnChangeID;
        UIEventListener.Get(m_UIInfo.m_Button_ChangeServer).onClick = OnBtnChangeServer;
        UIEventListener.Get(m_UIInfo.m_Button_LoginIn).onClick = OnBtnLoginIn;
        UIEventListener.Get(m_UIInfo.m_Button_Notice).onClick = OnBtnNotice;
        UIEventListener.Get(m_UIInfo.m_Button_MyServer).onClick = OnBtnMyServer;
        UIEventListener.Get(m_UIInfo.m_Button_FaceBook).onClick = OnBtnFaceBook;
        UIEventListener.Get(m_UIInfo.m_Button_Guest).onClick = OnBtnGuest;
        UIEventListener.Get(m_UIInfo.m_Button_Cancel).onClick = OnBtnFBCancel;
        // The two templates stay hidden; AddServerBtn and AddAreaBtn clone them and activate the
        // clones.
        m_UIInfo.m_Button_Server.SetActive(false);
        m_UIInfo.m_Button_ServerBig.SetActive(false);
        // The account input field is visible only when Mgr.Instance.bIntranet is true.
        m_UIInfo.m_Input1.gameObject.SetActive(Mgr.Instance.bIntranet);
        m_UIInfo.m_Button_ChangeID.SetActive(false);
        //不可见外网账号按钮暂时屏蔽外网体验
        RefServerList(true);
    }

    public void showFBButton(bool active)
    {
        // active=true hides the plain login button and shows cancel, guest and third-party; false
        // does the reverse.
        m_UIInfo.m_Button_LoginIn.SetActive(!active);
        m_UIInfo.m_Button_Cancel.SetActive(active);
        m_UIInfo.m_Button_Guest.SetActive(active);
        m_UIInfo.m_Button_FaceBook.SetActive(active);
    }
    //刷新服务器列表
    public void RefServerList(bool bInit = false)
    {
        InitRecommendID();
        m_nAreaInfoNum = 0;
        int nServerID = 0;
        // Resolution order is saved id, then recommended id. A saved id of 15 that the config no
        // longer knows becomes 0 and falls back to nRecommendID. If that is also 0, ShowCurServer
        // displays the last server in the list.
        if (m_nCurServerID == 0)
        {
            if (PlayerPrefs.HasKey(JsonHashIDs.ServerID))
            {
                nServerID = PlayerPrefs.GetInt(JsonHashIDs.ServerID);
            }

            if (nServerID > 0 && Mgr.Instance.initServer.serverConfig.getServerBySvrID(nServerID) == null)
            {
                nServerID = 0;
            }

            if (nServerID == 0)
            {
                nServerID = nRecommendID;
            }
            m_nCurServerID = nServerID;
        }
        ShowCurServer(m_nCurServerID);
        // Initialization passes true, so area and server buttons are built only once the
        // change-server button calls this without arguments.
        if (!bInit)
        {
            ShowArea();
            ShowUI();
        }
        ShowVer();
        // Queues the flash effect load on every refresh. PlayEffSelSvr fills only empty slots, so
        // repeats add no duplicates.
        Game.ResourceManager.Instance.AddTaskLoad(_keepeffSelSvr, PlayEffSelSvr);
    }

    private void PlayEffSelSvr(Object obj)
    {
        // A failed load delivers null and no effect is created.
        if (obj == null) { return; }
        GameObject effTemp = null;

        if (null == m_aryButFlashEffects[0])
        {
            effTemp = GameObject.Instantiate(obj, m_UIInfo.m_Button_LoginIn.transform.position, Quaternion.identity) as GameObject;
            // Orders the effect's rendering relative to the button label, then parents it under
            // the button so it moves and hides with it.
            ChangeRenderQueue.SetGoBeforeTarget(effTemp, m_UIInfo.m_Label_LoginIn);
            effTemp.transform.parent = m_UIInfo.m_Button_LoginIn.transform;
            effTemp.transform.localScale = new Vector3(0.95F, 1.1F, 1);
            m_aryButFlashEffects[0] = effTemp;
        }

        if (null == m_aryButFlashEffects[1])
        {
            effTemp = GameObject.Instantiate(obj, m_UIInfo.m_Button_FaceBook.transform.position, Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetGoBeforeTarget(effTemp, m_UIInfo.m_Label_FaceBook);
            effTemp.transform.parent = m_UIInfo.m_Button_FaceBook.transform;
            effTemp.transform.localScale = new Vector3(0.95F, 1.1F, 1);
            m_aryButFlashEffects[1] = effTemp;
        }

        if (null == m_aryButFlashEffects[2])
        {
            effTemp = GameObject.Instantiate(obj, m_UIInfo.m_Button_Guest.transform.position, Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetGoBeforeTarget(effTemp, m_UIInfo.m_Label_Guest);
            effTemp.transform.parent = m_UIInfo.m_Button_Guest.transform;
            effTemp.transform.localScale = new Vector3(0.95F, 1.1F, 1);
            m_aryButFlashEffects[2] = effTemp;
        }
    }

    private void ShowVer()
    {
        // Formats the local version string by taking the first character, the middle part and the
        // last two characters. "10203" gives "1.02.03" and "1234" gives "1.2.34". A string of
        // three or fewer characters gives "..".
        string test = InitServerConfig.LocalVersion;
        string result = "";
        string first = "";
        string mid = "";
        string end = "";
        if (test.Length > 3)
        {
            first = test.Substring(0, 1);
            mid = test.Substring(1, test.Length - 3);
            end = test.Substring(test.Length - 2, 2);
        }
        result = first + "." + mid + "." + end;
        m_UIInfo.m_Label_Version.text = result;
    }

    #region 保存服务器列表
    private void SaveMyServerList()
    {
        // Moves the current id to the end of the list as most recent. With [3,5,7] and current 5
        // the result is [3,7,5].
        PlayerPrefs.SetInt(JsonHashIDs.ServerID, m_nCurServerID);
        for (int i = 0; i < this.MyServerList.Count; i++)
        {
            if (this.MyServerList[i] == m_nCurServerID)
            {
                this.MyServerList.Remove(this.MyServerList[i]);
                break;
            }
        }
        // Runs after the current id is removed, so when ten ids remain the oldest (index 0) is
        // dropped and the list stays at ten.
        if (this.MyServerList.Count >= m_nOneAreaServerNum)
        {
            this.MyServerList.Remove(this.MyServerList[0]);
        }
        this.MyServerList.Add(m_nCurServerID);

        // The dictionary drops duplicate ids before they are joined.
        Dictionary<int, int> DicMyServerList = new Dictionary<int, int>();

        for (int i = 0; i < this.MyServerList.Count; i++)
        {
            if (!(DicMyServerList.ContainsKey(this.MyServerList[i])))
                DicMyServerList.Add(this.MyServerList[i], this.MyServerList[i]);
        }
        string totalStr = string.Empty;
        foreach (var key in DicMyServerList.Keys)
        {
            // The result is stored as "3/7/5/", with a trailing slash that GetMyServerList skips.
            totalStr += key + "/";
        }
        string strMyServerID = JsonHashIDs.MyServerID;
        PlayerPrefs.SetString(strMyServerID, totalStr);
    }

    //取出本地服务器数据
    private void GetMyServerList()
    {
        // Rebuilds the list from PlayerPrefs. Empty pieces, including the one after the trailing
        // slash, are skipped. A non-numeric piece makes int.Parse throw a FormatException.
        MyServerList.Clear();
        string strMyServerID = JsonHashIDs.MyServerID;
        string myServerID = PlayerPrefs.GetString(strMyServerID);
        string[] myServerIDs = myServerID.Split('/');
        for (int i = 0; i < myServerIDs.Length; i++)
        {
            if (!string.IsNullOrEmpty(myServerIDs[i]))
                MyServerList.Add(int.Parse(myServerIDs[i]));
        }
    }
#endregion

    public void Close()
    {
        // Saves before destroying, so the chosen server and recent list persist even though the
        // panel's UI is torn down.
        SaveMyServerList();
        this.Destory();
        Mgr.UI.Destory(FrameID.FRAME_NOTICE);
        Unlock();
    }

    //刷新专区列表
    private void ShowArea()
    {
        // Re-enables the my-server button because it may have been disabled by OnBtnMyServer.
        UIButton MyServer = m_UIInfo.m_Button_MyServer.GetComponent<UIButton>();
        if (MyServer != null)
        {
            MyServer.isEnabled = true;
        }

        List<GameObject> DelList = m_GetAreaBtnInfos.Keys.ToList();
        foreach (GameObject item in DelList)
        {
            if (item != null)
                GameObject.Destroy(item);
        }
        m_GetAreaBtnInfos.Clear();
        int nCount = Mgr.Instance.initServer.serverConfig.GetGameServerList().Count;
        // Area count is the ceiling of servers divided by ten: 23 servers give 2 + 1 = 3 areas,
        // and 0 servers give none.
        nMaxAreaNum = nCount / m_nOneAreaServerNum + (nCount % m_nOneAreaServerNum > 0 ? 1 : 0);

        for (int i = 0; i < nMaxAreaNum; i++)
        {
            AddAreaBtn(i);
        }

    }

    //添加专区按钮
    private void AddAreaBtn(int nIndex)
    {
        GameObject Button_Area = (GameObject)(UnityEngine.Object.Instantiate(m_UIInfo.m_Button_ServerBig));
        Button_Area.transform.parent = m_UIInfo.m_Panel2.transform;
        Button_Area.transform.localScale = Vector3.one;
        // m_nAreaInfoNum still equals nIndex here, so with 3 areas the buttons land at y -35, 40
        // and 115. Area 1 is lowest.
        Button_Area.transform.localPosition = new Vector3(0, 115 - (nMaxAreaNum - m_nAreaInfoNum - 1) * 75, 0);
        Button_Area.SetActive(true);

        // Incremented before use, so the stored area number is 1-based. The current area's button
        // is disabled to mark it selected.
        m_nAreaInfoNum++;
        UIButton Button = Button_Area.GetComponent<UIButton>();
        if (Button != null)
        {
            Button.isEnabled = !(m_nAreaInfoNum == m_nCurAreaNo);
        }
        m_GetAreaBtnInfos.Add(Button_Area, m_nAreaInfoNum);
        UILabel label_IDName = Button_Area.transform.FindChild("Label_ServerBig").GetComponent<UILabel>();
        // Area 2 produces "11 - 20", which replaces "%d" in the "loginnum" attribute text.
        string stItem = (m_nAreaInfoNum*10-9).ToString() + " - " + (m_nAreaInfoNum*10);
        CData_AttributeName_Element mAttributeData = DataHelper.GetValue_ByIndex_AttributeName("loginnum");
        if (label_IDName != null)
        {
            label_IDName.text = SystemTextManager.ModifyString(mAttributeData.m_Name, "%d", stItem);
        }
        UIEventListener.Get(Button_Area).onClick = OnAreaBtnCloose;

    }

    //点击专区按钮
    public void OnAreaBtnCloose(GameObject go)
    {
        // A click from an unregistered object falls back to area 1.
        int nBtnIndex = 1;
        if (m_GetAreaBtnInfos.ContainsKey(go))
        {
            nBtnIndex = m_GetAreaBtnInfos[go];
        }
        m_nCurAreaNo = nBtnIndex;
        foreach (GameObject item in m_GetAreaBtnInfos.Keys)
        {
            UIButton Button = item.GetComponent<UIButton>();
            if (Button != null)
            {
                // Disables only the clicked area button to mark it selected; every other area
                // button is enabled.
                Button.isEnabled = (item != go);
            }
        }

        ShowUI();

        UIButton MyServer = m_UIInfo.m_Button_MyServer.GetComponent<UIButton>();
        if (MyServer != null)
        {
            MyServer.isEnabled = true;
        }
    }

    public void ShowCurServer(int nServerID)
    {
        // Needs both the list, for position, and the dictionary, for lookup by id.
        List<GameServerObj> serverList = Mgr.Instance.initServer.serverConfig.GetGameServerList();
        int nSeverMaxCount = serverList.Count;
        // Stays 0 if the dictionary knows the id but the list does not, which puts the server in
        // area 1.
        int nIndex = 0;
        Dictionary<int, GameServerObj> dicGameServerList = Mgr.Instance.initServer.serverConfig.GetGameServerDic();
        if (dicGameServerList.ContainsKey(nServerID))
        {
            for (int i = 0; i < nSeverMaxCount; i++)
            {
                if (serverList[i].ser_id == nServerID)
                {
                    nIndex = i;
                    break;
                }
            }
            // Position 23 (0-based) gives area 23/10 + 1 = 3.
            m_nCurAreaNo = nIndex / m_nOneAreaServerNum + 1;
            m_UIInfo.m_Label_ServerName.text = dicGameServerList[nServerID].ser_name;
            int nRecommend = dicGameServerList[nServerID].ser_recommend;
            bool bIsMaintenance = (nRecommend & 2) > 0;
            m_bIsMaintenance = bIsMaintenance;
            // Preparing the socket here means every server selection targets that server for the
            // next login.
            GameAllEx.Instance.InitSocket(nServerID);
        }
        else
        {
            if (serverList.Count > 0)
            {
                // An unknown id falls back to the last listed server for label, maintenance flag
                // and socket, but m_nCurServerID is not changed. An empty list changes nothing.
                int myindex = nSeverMaxCount - 1;
                m_UIInfo.m_Label_ServerName.text = serverList[myindex].ser_name;
                int nServerId = serverList[myindex].ser_id;
                if (dicGameServerList.ContainsKey(nServerId))
                {
                    int nRecommend = dicGameServerList[nServerId].ser_recommend;
                    bool bIsMaintenance = (nRecommend & 2) > 0;
                    m_bIsMaintenance = bIsMaintenance;
                }
                GameAllEx.Instance.InitSocket(serverList[myindex].ser_id);
            }
        }
    }

    //刷新界面

    private void ShowUI()
    {
        List<GameObject> DelList = m_GetServerBtnInfos.Keys.ToList();
        foreach (GameObject item in DelList)
        {
            if (item != null)
                GameObject.Destroy(item);
        }
        m_GetServerBtnInfos.Clear();
        m_nServerInfoNum = 0;

        // A 1-based counter: area 2 keeps positions 11 through 20.
        int i = 1;
        foreach (GameServerObj item in Mgr.Instance.initServer.serverConfig.GetGameServerList())
        {
            if ((i) <= (m_nCurAreaNo * m_nOneAreaServerNum) && (i) > ((m_nCurAreaNo - 1) * m_nOneAreaServerNum ))
            {
                AddServerBtn(item);
            }
            i++;
        }
        nCurMaxServerNum = m_GetServerBtnInfos.Count;

        SortServerBtn();
        // ShowUserName overwrites the name label, so a typed name is replaced on every rebuild.
        ShowUserName();
        Unlock();
    }

    void InitRecommendID()
    {
        // Picks the first server with bit 1 set. If none has it, nRecommendID keeps its previous
        // value.
        foreach (GameServerObj item in Mgr.Instance.initServer.serverConfig.GetGameServerList())
        {
            int nRecommend = item.ser_recommend;
            bool bRecommend = (nRecommend & 1) > 0;
            if (bRecommend)
            {
                nRecommendID = item.ser_id;
                break;
            }
        }
    }

    void SortServerBtn()
    {
        int nIndex = 1;
        foreach (GameObject item in m_GetServerBtnInfos.Keys)
        {
            // k = count - nIndex sets the x to -180 or 170 by k%2 and the y to 200 - (k/2)*75.
            // With three buttons the positions are (-180,125), (170,200), (-180,200). Placement
            // follows the dictionary's key enumeration order.
            item.transform.localPosition = new Vector3(-180 + (nCurMaxServerNum - nIndex) % 2 * 350, 200 - (nCurMaxServerNum - nIndex) / 2 * 75, 0);
            nIndex++;
        }
    }

    //添加区服按钮
    private void AddServerBtn(GameServerObj item)
    {
        // Bit 1 of ser_recommend marks a recommended server and bit 2 marks maintenance. Both are
        // read below to toggle the button's sprites.
        int nRecommend = item.ser_recommend;
        GameObject Button_Server = (GameObject)(UnityEngine.Object.Instantiate(m_UIInfo.m_Button_Server));
        Button_Server.transform.parent = m_UIInfo.m_Panel1.transform;
        Button_Server.transform.localScale = Vector3.one;
        Button_Server.transform.localPosition = Vector3.zero;
        Button_Server.SetActive(true);
        UILabel label_IDName = Button_Server.transform.FindChild("Label_ServerNameC").GetComponent<UILabel>();
        if (label_IDName != null)
        {
            label_IDName.text = item.ser_name;
        }
        UISprite sprite_checkon = Button_Server.transform.FindChild("Sprite_checkon").GetComponent<UISprite>();
        if (sprite_checkon != null)
        {
            // The check mark and the Sprite_Recently marker both show only on the current server.
            sprite_checkon.gameObject.SetActive(item.ser_id == m_nCurServerID);
        }
        bool bRecommend = (nRecommend & 1) > 0;
        UISprite sprite_HotServer = Button_Server.transform.FindChild("Sprite_HotServer").GetComponent<UISprite>();
        if (sprite_HotServer != null)
        {
            // A recommended server shows the new and recommended sprites and hides the hot one;
            // any other server shows only the hot sprite.
            sprite_HotServer.gameObject.SetActive(!bRecommend);
        }
        UISprite sprite_newServer = Button_Server.transform.FindChild("Sprite_newServer").GetComponent<UISprite>();
        if (sprite_newServer != null)
        {
            sprite_newServer.gameObject.SetActive(bRecommend);
        }
        UISprite sprite_Recommend = Button_Server.transform.FindChild("Sprite_Recommend").GetComponent<UISprite>();
        if (sprite_Recommend != null)
        {
            sprite_Recommend.gameObject.SetActive(bRecommend);
        }

        bool bIsMaintenance = (nRecommend & 2) > 0;
        UISprite sprite_maintenance = Button_Server.transform.FindChild("Sprite_maintenance").GetComponent<UISprite>();
        if (sprite_maintenance != null)
        {
            sprite_maintenance.gameObject.SetActive(bIsMaintenance);
        }
        UISprite sprite_haveplayer = Button_Server.transform.FindChild("Sprite_haveplayer").GetComponent<UISprite>();
        if (sprite_haveplayer != null)
        {
            sprite_haveplayer.gameObject.SetActive(false);
        }

        UISprite newserver = Button_Server.transform.FindChild("Sprite_Recently").GetComponent<UISprite>();
        if (newserver != null)
        {
            newserver.gameObject.SetActive(item.ser_id == m_nCurServerID);
        }

        // Registering the id is what lets OnServerBtnCloose map a click back to a server.
        m_GetServerBtnInfos.Add(Button_Server, item.ser_id);
        m_nServerInfoNum++;

        UIEventListener.Get(Button_Server).onClick = OnServerBtnCloose;
    }

    public void OnServerBtnCloose(GameObject go)
    {
        // An unregistered object yields id 0, so ShowCurServer takes its fallback path while
        // m_nCurServerID stays 0.
        int nServerID = 0;
        if (m_GetServerBtnInfos.ContainsKey(go))
        {
            nServerID = m_GetServerBtnInfos[go];
        }
        m_nCurServerID = nServerID;
        // The server list is not rebuilt, so check marks keep pointing at the previous server
        // until ShowUI runs again.
        ShowCurServer(m_nCurServerID);
        //进入游戏清除登陆地图缓存，保证登陆时第一次加载都是异步加载
        UnitySystemConf.SystemData.isLogin = false;
        UnitySystemConf.SystemData.shDialogID = -1;
    }
    #endregion


    #region 登陆界面操作
    //切换服务器
    private void OnBtnChangeServer(GameObject go)
    {
        // Calling without arguments builds the area and server buttons that Initialization
        // skipped.
        bInitArea = true;
        RefServerList();
    }

    private void OnCheckVersionComplete(System.Object obj)
    {
        RefServerList();
    }

    //账号变更
    private void OnBtnChangeID(GameObject go)
    {


    }

    //点击登入游戏
    private void OnBtnLoginIn(GameObject go)
    {
        // The maintenance tip does not stop the login; the flow continues either way.
        SdkConector.g_AccountType = eAccountType.eAccount_Test;
        if (m_bIsMaintenance)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10092);
        }

        // The music starts only on the first login press for this panel instance.
        if (!isStartGame)
        {
            MusicPlayer.StartPlayMusic("enterbattle", false, 1, true);
            isStartGame = true;
        }
        //创建角色
        string strName = GetName();
        if (string.IsNullOrEmpty(strName))
        {
            System.Random ran = new System.Random();
            // With no typed or cached name, a random number from 0 to 999999998 becomes the uid.
            strName= ran.Next(0, 999999999).ToString();
        }

        SdkConector.g_strGameUid = strName;
        GameAllEx.Instance.LoginEX();

        // Locks for six seconds; OnFinishVerify can shorten it and Unlock clears it.
        Lock(c_fLockDur);
    }

    //点击公告
    private void OnBtnNotice(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_NOTICE, null);
    }

    //点击我的常玩
    private void OnBtnMyServer(GameObject go)
    {
        // Every area button is enabled and the my-server button is disabled, marking the recent
        // list as the active view.
        foreach (GameObject item in m_GetAreaBtnInfos.Keys)
        {
            UIButton Button = item.GetComponent<UIButton>();
            if (Button != null)
            {
                Button.isEnabled = true;
            }
        }

        UIButton Btn_MyServer = go.GetComponent<UIButton>();
        if (Btn_MyServer != null)
        {
            Btn_MyServer.isEnabled = false;
        }

        List<GameObject> DelList = m_GetServerBtnInfos.Keys.ToList();
        foreach (GameObject item in DelList)
        {
            if (item != null)
                GameObject.Destroy(item);
        }
        m_GetServerBtnInfos.Clear();
        m_nServerInfoNum = 0;

        // With no recent ids the panel is left empty and nCurMaxServerNum keeps its old value.
        if (MyServerList.Count <= 0) { return; }

        Dictionary<int, GameServerObj> dicGameServerList = Mgr.Instance.initServer.serverConfig.GetGameServerDic();
        for (int i = 0; i < MyServerList.Count; i++)
        {
            // Recent ids are shown in saved order, oldest first; ids the config no longer has are
            // skipped.
            if (dicGameServerList.ContainsKey(MyServerList[i]))
            {
                AddServerBtn(dicGameServerList[MyServerList[i]]);
            }
        }
        nCurMaxServerNum = m_GetServerBtnInfos.Count;
        SortServerBtn();
    }

    //点击FaceBook登录
    private void OnBtnFaceBook(GameObject go)
    {

        LanraTra.SAY("OnBtnFaceBook ");

        SdkConector.g_AccountType = eAccountType.eAccount_3rdPlat;

        string strAccount = GameAllEx.Instance.getLocalCatchAccount(eAccountType.eAccount_3rdPlat);
        string ouathtoken = GameAllEx.Instance.getLocalCatchToken(eAccountType.eAccount_3rdPlat);
        // Only a cached account and token together allow a direct login; otherwise the SDK login
        // flow starts.
        if (string.IsNullOrEmpty(strAccount) || string.IsNullOrEmpty(ouathtoken))
        {
            //没有存储过本地账户信息.
            SdkConector.SdkLogin();
        }
        else
        {
            SdkConector.g_strOgrToken = ouathtoken;
            SdkConector.g_strGameUid = strAccount;
            GameAllEx.Instance.LoginEX();
        }

        // Locks in both branches, whether the SDK flow started or the direct login was sent.
        Lock(c_fLockDur);
    }

    //点击游客登陆 
    private void OnBtnGuest(GameObject go)
    {
        LanraTra.SAY("OnBtnGuest ");

        SdkConector.g_AccountType = eAccountType.eAccount_Guest;
        string strAccount = GameAllEx.Instance.getLocalCatchAccount(eAccountType.eAccount_Guest);
        // A guest with no cached account gets a generated random account.
        if (string.IsNullOrEmpty(strAccount))
        {
            strAccount = GameAllEx.Instance.randGuestAccount();
        }
        SdkConector.g_strGameUid = strAccount;
        GameAllEx.Instance.LoginEX();

        Lock(c_fLockDur);
    }

    private void OnBtnFBCancel(GameObject go)
    {
        // Logs out of the SDK and clears the cached third-party account. It does not lock the
        // buttons or change which ones are shown.
        SdkConector.SdkLogout();
        GameAllEx.Instance.clearLocalCatchAccount(eAccountType.eAccount_3rdPlat);

    }

    #endregion
    #region 输入账户名相关
    public string GetName()
    {
        string strName = string.Empty;
        // Typed text wins. Otherwise the cached test account is also written into the label, and
        // if both are empty the result is empty.
        if (m_UIInfo.m_Label1.text != string.Empty)
        {
            strName = m_UIInfo.m_Label1.text;
        }
        else
        {
            string test = GameAllEx.Instance.getLocalCatchAccount(eAccountType.eAccount_Test);
            if (test != string.Empty)
            {
                m_UIInfo.m_Label1.text = test;
                strName = test;
            }
        }
        return strName;
    }
    #endregion

    public void ShowUserName()
    {
        // Clears first so a previous user's name does not remain when nothing is cached.
        m_UIInfo.m_Label1.text = string.Empty;
        string test = GameAllEx.Instance.getLocalCatchAccount(eAccountType.eAccount_Test);
        if (test != string.Empty)
        {
            m_UIInfo.m_Label1.text = test;
        }
    }
}
