/*
 * Runs a full-screen panel that lists unions page by page and lets the player search for one by
 * name, apply to join one, or open the create-union panel. Server replies come back through
 * UpdateUnionData (a page of unions), SearchUnionList (a search result) and ApplySuccess (an
 * accepted application). Pages are cached in m_PageList by page number, so going back rebuilds
 * rows from the cache, while going forward asks the server when the next page is not cached. Row
 * objects are tracked in dictionaries keyed by union id, which Clear and ClearSearchInfo destroy.
 * ActiveComplete must run InitViewData to wire the buttons, and Update drives a 10-second cooldown
 * on the search button.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

internal class CUnion : UIBasePanel
{
    #region 属性
    public enum UNION_POSITION
    {
        UP_Member = 0,
        UP_Deputy = 5,
        UP_Legatus = 10,
    }
    /// <summary>
    /// True from the moment a search request is sent until the player returns to the list or the
    /// panel is deactivated.
    /// </summary>
    public bool   isSearch = false;
    /// <summary>
    /// Guards the one-time capture of m_TopBGVec3, so repeated adapt calls offset from the original
    /// position instead of stacking offsets.
    /// </summary>
    private bool   bInitScreenAdapt = false;
    private Vector3 m_TopBGVec3;
    /// <summary>
    /// Limit on pending join applications; InitViewData replaces it with the "UnionJoinApplyNum"
    /// config value, and int.Parse throws if that lookup returns an empty string.
    /// </summary>
    public int     applyNum = 10;
    /// <summary>
    /// Zero-based index of the page currently shown; UpdateUnionData sets it to the page number of
    /// each reply.
    /// </summary>
    private byte   pageNum = 0;

    /// <summary>
    /// Matches the m_ucRelation byte the server sends for each union, relative to the local player.
    /// </summary>
    private enum UnionMemRelation
    {
        UMR_NoRelation  = 0,
        UMR_JoinApply   = 1,
        UMR_Member      = 2,
    };

    public List<GroupSimpleInfo>                 m_UnionGroupInfo = new List<GroupSimpleInfo>();
    /// <summary>
    /// Union id to row GameObject for the page currently displayed; rebuilt on every page change.
    /// </summary>
    public Dictionary<uint, GameObject>          m_UnionList = new Dictionary<uint, GameObject>();
    /// <summary>
    /// Cache of received pages keyed by page number; an empty list marks the end of the data for
    /// OnNextPage.
    /// </summary>
    private Dictionary<byte, List<GroupSimpleInfo>> m_PageList = new Dictionary<byte, List<GroupSimpleInfo>>();
    /// <summary>
    /// Union id to that row's apply button, so a button click can be mapped back to its union id.
    /// </summary>
    private Dictionary<uint, GameObject>         m_ApplyBtnList = new Dictionary<uint, GameObject>();
    public Dictionary<uint,GameObject>           m_searchDic = new Dictionary<uint,GameObject>();
    public Dictionary<uint, GameObject>           m_searchList = new Dictionary<uint,GameObject>();
    /// <summary>
    /// Unions with a pending application from this player; it persists across page changes and is
    /// cleared only in DeActive, and its count is checked against applyNum.
    /// </summary>
    private Dictionary<uint, GameObject>         m_ApplyingList = new Dictionary<uint,GameObject>();
    /// <summary>
    /// Local position of the list container, captured at activation and restored by Clear so each
    /// new page starts unscrolled.
    /// </summary>
    private Vector3 origPos = Vector3.zero;        //UI列表原始坐标

    public static int  MaxDeputyNum = 2;
    /// <summary>
    /// While true, Update counts timeSpan down from 10 seconds with the search button disabled.
    /// </summary>
    private bool isBtnWorking = false;
    private float timeSpan = 10.0f;

    public string searchTxt = "";
    /// <summary>
    /// Format string whose {0} receives the remaining whole seconds of the search cooldown.
    /// </summary>
    public string searchTxtTM = "";
    #endregion
    public CUnion(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = true;
        bFullScreenUI = true;
    }

    public UI_UnionUI UnionInfo
    {
        get
        {
            // FrameObj converts to false when the prefab is not loaded or has been destroyed, so
            // callers must handle a null result.
            if (!FrameObj)
            {
                return null;
            }
            return FrameObj.GetComponent<UI_UnionUI>();
        }
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        InitViewData();
    }

    /// <summary>
    /// Moves the top title vertically by the screen adapter's delta Y. It does nothing when
    /// camera-FOV adaptation is used without full screen.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (UnionInfo == null)
        {
            return;
        }
        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
        {
            return;
        }
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            // Example: a captured y of 300 with a delta of 40 always gives 340, even if the method
            // runs several times.
            m_TopBGVec3 = UnionInfo.m_TopTitle.transform.localPosition;
        }
        float _x = m_TopBGVec3.x;
        float _y = (m_TopBGVec3.y + screenAdapt.m_fAdaptDeltaY);
        float _z = m_TopBGVec3.z;
        UnionInfo.m_TopTitle.transform.localPosition = new Vector3(_x, _y, _z);
    }

    protected override void InitView()
    {
        base.InitView();
        SetScreenAdapt();   //设置适配.
    }

    /// <summary>
    /// Resets paging, the page cache, the search state, the input text and pending applications, so
    /// the next activation starts from page 0 with nothing cached.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        pageNum = 0;
        Clear();
        m_PageList.Clear();
        isBtnWorking = false;
        isSearch = false;
        ClearSearchInfo();
        if (UnionInfo)
        {
            UnionInfo.m_Label_InputUnionName.GetComponent<UIInput>().value = "";
        }
        m_ApplyingList.Clear();
    }

    /// <summary>
    /// Destroys the current page's rows and empties both page dictionaries. It then resets the
    /// list's position and its UIPanel clip offset so that scrolling does not carry over.
    /// </summary>
    private void Clear()
    {
        foreach (KeyValuePair<uint, GameObject> _val in m_UnionList)
        {
            if (_val.Value)
            {
                GameObject.Destroy(_val.Value);
            }
        }

        m_UnionList.Clear();
        m_ApplyBtnList.Clear();

        if (UnionInfo)
        {
            UnionInfo.m_UnionList.transform.localPosition = origPos;
            UnionInfo.m_UnionList.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        }
    }

    /// <summary>
    /// Loads the localized texts and the application limit, records the list's original position,
    /// resets which containers are visible, and binds the button handlers.
    /// </summary>
    public void InitViewData()
    {
        searchTxt = GetAttributeName("Search");
        searchTxtTM = GetAttributeName("SearchCD");
        applyNum = int.Parse(GetParameterConfig("UnionJoinApplyNum"));

        if (UnionInfo)
        {
            origPos = UnionInfo.m_UnionList.transform.localPosition;
            UnionInfo.m_Button_SearchUnion.GetComponent<BoxCollider>().enabled = true;
            UnionInfo.m_Label_SearchUnion.text = searchTxt;
            UnionInfo.m_SearchUnionList.SetActive(false);
            UnionInfo.m_GameObject_UnionList.SetActive(true);
            UnionInfo.m_GameObject_UnionJoinSuccess.SetActive(false);
            UIEventListener.Get(UnionInfo.m_CloseButton).onClick            = ReturnToMaincity;
            UIEventListener.Get(UnionInfo.m_Button_CreateUnion).onClick     = CreateUnion;
            UIEventListener.Get(UnionInfo.m_Button_SearchUnion).onClick     = SearchUnion;
            UIEventListener.Get(UnionInfo.m_Button_BackPage).onClick        = OnBackPage;
            UIEventListener.Get(UnionInfo.m_Button_NextPage).onClick        = OnNextPage;
            UIEventListener.Get(UnionInfo.m_Button_SuccessConfirm).onClick  = OnApplySuccess;

            // The player already belongs to a union, so this panel closes itself and opens the
            // union-build panel instead.
            if (UnitySystemConf.SystemData.m_UnionInfo != null)
            {
                DeActive();
                Mgr.UI.Active(FrameID.FRAME_UNIONBUILD, null, true);
                return;
            }

            // Since DeActive empties the cache, page 0 exists here only if UpdateUnionData stored
            // it while FrameObj was not yet available.
            if (m_PageList.Count > 0)
            {
                SetUniondata(m_PageList[0]);
            }
        }
    }

    /// <summary>
    /// Returns the localized name for a key, or an empty string if the table lookup reports an
    /// error.
    /// </summary>
    private string GetAttributeName(string ss)
    {
        CData_AttributeName_Element _Element = CData_AttributeName.GetInstance().GetValue_ByIndex(ss);
        if (!_Element.GetError())
        {
            return _Element.m_Name;
        }
        return "";
    }

    private string GetParameterConfig(string ss)
    {
        CData_ParameterConfig_Element _Element = CData_ParameterConfig.GetInstance().GetValue_ByIndex(ss);
        if (!_Element.GetError())
        {
            return _Element.m_Value;
        }
        return "";
    }

    /// <summary>
    /// Stores the page even when it is empty or the frame is missing, so it can be shown later. An
    /// empty page leaves the previous rows on screen.
    /// </summary>
    public void UpdateUnionData(List<GroupSimpleInfo> groupList, byte page)
    {
        pageNum = page;
        if (!m_PageList.ContainsKey(page))
        {
            m_PageList.Add(page, groupList);
        }
        else
        {
            m_PageList[page] = groupList;
        }

        if (groupList.Count == 0)
        {
            return;
        }
        if (UnionInfo == null)
        {
            return;
        }
        SetUniondata(groupList);
    }

    /// <summary>
    /// Rebuilds the visible rows from a list. Rows are stacked downward from y=183 in steps of 106:
    /// for example i=0 is placed at 183 and i=2 at -29. Dictionary.Add throws if a union id appears
    /// twice in one list.
    /// </summary>
    public void SetUniondata(List<GroupSimpleInfo> groupList)
    {
        Clear();
        for (int i = 0; i < groupList.Count; i++)
        {
            GroupSimpleInfo simpleInfo = groupList[i];

            GameObject unionTemplate = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_UnionInfo);
            unionTemplate.SetActive(true);
            unionTemplate.transform.parent = UnionInfo.m_UnionList.transform;
            unionTemplate.transform.localPosition = new Vector3(0, 183-i*106, 0);
            unionTemplate.transform.localScale = Vector3.one;
            UI_UnionInfoUI itemInfo = unionTemplate.GetComponent<UI_UnionInfoUI>();

            SetUnionListItem(simpleInfo, itemInfo);
            UIEventListener.Get(itemInfo.m_Button_Apply).onClick = ApplyJoin;
            m_ApplyBtnList.Add(simpleInfo.m_usID, itemInfo.m_Button_Apply);
            m_UnionList.Add(simpleInfo.m_usID, unionTemplate);
        }
    }

    /// <summary>
    /// Chooses which of the Applying label, the Full label and the Apply button is visible for the
    /// row, then fills in its text and icons. A relation of UMR_Member leaves visibility as the
    /// prefab had it.
    /// </summary>
    public void SetUnionListItem(GroupSimpleInfo simpleInfo, UI_UnionInfoUI itemInfo)
    {
        if (simpleInfo.m_ucRelation == (byte)UnionMemRelation.UMR_JoinApply)
        {
            // Pending applications reported by the server count toward the applyNum limit, even if
            // they were not sent in this session.
            if (!m_ApplyingList.ContainsKey(simpleInfo.m_usID))
            {
                m_ApplyingList.Add(simpleInfo.m_usID, itemInfo.gameObject);
            }
            itemInfo.m_Label_Applying.gameObject.SetActive(true);
            itemInfo.m_Button_Apply.gameObject.SetActive(false);
            itemInfo.m_Label_Full.gameObject.SetActive(false);
        }
        else if (simpleInfo.m_ucRelation == (byte)UnionMemRelation.UMR_NoRelation)
        {
            // A union is full only when the counts are exactly equal, for example 30 of 30
            // members.
            if (simpleInfo.m_usMemNum == simpleInfo.m_usMaxMemNum)
            {
                itemInfo.m_Label_Full.gameObject.SetActive(true);
                itemInfo.m_Label_Applying.gameObject.SetActive(false);
                itemInfo.m_Button_Apply.gameObject.SetActive(false);
            }
            else
            {
                itemInfo.m_Label_Full.gameObject.SetActive(false);
                itemInfo.m_Label_Applying.gameObject.SetActive(false);
                itemInfo.m_Button_Apply.gameObject.SetActive(true);
            }
        }
        itemInfo.m_Label_UnionName.text = simpleInfo.m_szName;
        itemInfo.m_Label_UnionLvNum.text = simpleInfo.m_ucLevel.ToString();
        itemInfo.m_Label_UnionDec.text = simpleInfo.m_szDeclare;
        itemInfo.m_Label_UnionPlayerNum1.text = simpleInfo.m_usMemNum.ToString();
        itemInfo.m_Label_UnionPlayerNum2.text = simpleInfo.m_usMaxMemNum.ToString();

        SetUnionLogo(simpleInfo.m_ucIcon, itemInfo.m_Sprite_UnionIcon);
        SetUnionLogoFrame(simpleInfo.m_ucLevel, itemInfo.m_Sprite_UnionFrame);
    }

    /// <summary>
    /// Sets the union icon from the logo config. If the atlas already matches, only the sprite name
    /// changes; otherwise the atlas is looked up by name in the shared icon atlases. An unknown
    /// atlas or a config error leaves the sprite unchanged.
    /// </summary>
    public void SetUnionLogo(int iconIndex, UISprite icon)
    {
        CData_UnionLogoCfg_Element _Element = CData_UnionLogoCfg.GetInstance().GetValue_ByIndex(iconIndex);
        if (!_Element.GetError())
        {
            if (icon.atlas.Equals(_Element.m_AtlasName))
            {
                icon.spriteName = _Element.m_FileName;
                return;
            }

            if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(_Element.m_AtlasName))
            {
                icon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[_Element.m_AtlasName];
                icon.spriteName = _Element.m_FileName;
            }
        }
    }

    /// <summary>
    /// The frame sprite around the icon depends on the union level, read from the union experience
    /// table.
    /// </summary>
    public void SetUnionLogoFrame(int level, UISprite iconFrame)
    {
        CData_UnionExp_Element _Element = CData_UnionExp.GetInstance().GetValue_ByUnionLevel(level);
        if (!_Element.GetError())
        {
            iconFrame.spriteName = _Element.m_LogoFrame;
        }
    }

    /// <summary>
    /// Linear search by value that returns the key of the matching button, or 0 if the object is
    /// not found.
    /// </summary>
    private uint GetUnionIdByApply(GameObject go, Dictionary<uint, GameObject> dicList)
    {
        foreach (KeyValuePair<uint, GameObject> _pair in dicList)
        {
            if (_pair.Value == go)
            {
                return _pair.Key;
            }
        }

        return 0;
    }

    #region UIBTN回调
    /// <summary>
    /// Opens the create panel only if it is not already active, and hides the resource bar while it
    /// is shown.
    /// </summary>
    private void CreateUnion(GameObject go)
    {
        if (Mgr.UI.GetPanel<CUnionCreate>(FrameID.FRAME_UNIONCREATE).actived == false)
        {
            Mgr.UI.Active(FrameID.FRAME_UNIONCREATE, null, true);
            Mgr.UI.DeActive(FrameID.FRAME_RESOURCEBAR);
        }
    }

    /// <summary>
    /// Ignores blank input after trimming. A name longer than m_MAXNAMELENGTH in UTF-8 bytes shows
    /// tip 12015. Otherwise the name is copied into a zero-filled fixed-size buffer, sent, and the
    /// cooldown starts.
    /// </summary>
    private void SearchUnion(GameObject go)
    {
        if (string.IsNullOrEmpty(UnionInfo.m_Label_InputUnionName.GetComponent<UIInput>().value.Trim()))
        {
            return;
        }
        byte[] bNameByte_GBK = Encoding.UTF8.GetBytes(UnionInfo.m_Label_InputUnionName.GetComponent<UIInput>().value.Trim());

        if (bNameByte_GBK.Length >ClientComm.m_MAXNAMELENGTH)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12015);
            return;
        }

        CSMsgRequestSearchGroup msg = new CSMsgRequestSearchGroup();
        msg.m_szName = new byte[(int)ClientComm.m_MAXNAMELENGTH];
        bNameByte_GBK.CopyTo(msg.m_szName, 0);
        object[] args = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SEARCH_GROUP, args);
        isBtnWorking = true;
        isSearch = true;
    }

    /// <summary>
    /// Leaves search mode: it clears the search row and input, asks the server for page 0 again,
    /// and shows the list container.
    /// </summary>
    private void OnUnionList(GameObject go)
    {
        isSearch = false;
        ClearSearchInfo();
        if (UnionInfo)
        {
            UnionInfo.m_Label_InputUnionName.GetComponent<UIInput>().value = "";
        }
        SendReqUnionData();
        UnionInfo.m_GameObject_UnionList.SetActive(true);
        UnionInfo.m_SearchUnionList.SetActive(false);
        Mgr.UI.DeActive(FrameID.FRAME_UNIONCREATE);
    }

    /// <summary>
    /// While the cooldown runs, the label shows the remaining seconds rounded up, for example 9.3
    /// shows 10 and 0.2 shows 1. At zero or below, the timer resets to 10 and the button becomes
    /// usable again.
    /// </summary>
    public override void Update()
    {
        if (isBtnWorking)
        {
            UnionInfo.m_Button_SearchUnion.GetComponent<BoxCollider>().enabled = false;
            timeSpan -= Time.deltaTime;
            UnionInfo.m_Label_SearchUnion.text = string.Format(searchTxtTM, (Mathf.CeilToInt(timeSpan)));
            if (timeSpan <= 0)
            {
                timeSpan = 10.0f;
                isBtnWorking = false;
                UnionInfo.m_Button_SearchUnion.GetComponent<BoxCollider>().enabled = true;
                UnionInfo.m_Label_SearchUnion.text = searchTxt;
            }
        }

        
        base.Update();
    }

    /// <summary>
    /// Uses only cached pages and never calls the server. If the previous page is not cached,
    /// pageNum still decreases but the rows stay the same.
    /// </summary>
    private void OnBackPage(GameObject go)
    {
        if (pageNum > 0)
        {
            --pageNum;
            if (m_PageList.ContainsKey(pageNum))
            {
                SetUniondata(m_PageList[pageNum]);
            }
        }
    }

    /// <summary>
    /// Stops if the current page is cached as empty. Otherwise it moves forward, showing the next
    /// page from the cache if that page has rows, or requesting it with ucType 1. Example: on page
    /// 0, with page 1 not cached, it requests page 1, and UpdateUnionData shows the reply.
    /// </summary>
    private void OnNextPage(GameObject go)
    {
        if (pageNum >= 0)
        {
            if (m_PageList.ContainsKey(pageNum) && m_PageList[pageNum].Count == 0)
            {
                return;
            }
            ++pageNum;
            if (m_PageList.ContainsKey(pageNum) && m_PageList[pageNum].Count > 0)
            {
                SetUniondata(m_PageList[pageNum]);
                return;
            }

            CSMsgRequestGetGroupInfo msg = new CSMsgRequestGetGroupInfo();
            msg.ucType = 1;
            msg.ucPage = pageNum;
            object[] args = new object[] { msg };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_INFO, args);
        }
    }

    /// <summary>
    /// Handles Apply on a list row, using the list's button map to find the union id.
    /// </summary>
    private void ApplyJoin(GameObject go)
    {
        uint unionid = GetUnionIdByApply(go, m_ApplyBtnList);
        sendApplyInfo(unionid);
    }

    /// <summary>
    /// Handles Apply on the search row, using the search button map.
    /// </summary>
    private void ApplyJoin2(GameObject go)
    {
         uint unionid = GetUnionIdByApply(go, m_searchDic);
         sendApplyInfo(unionid);
    }

    /// <summary>
    /// Rejects the request with tip 119 if SystemData lists the union as full, and with tip 12019
    /// if the pending count has reached applyNum; otherwise it sends the join request. The row is
    /// changed only later, through ApplySuccess.
    /// </summary>
    private void sendApplyInfo(uint id)
    {
        for (int i = 0; i < UnitySystemConf.SystemData.m_UnionGroupInfo.Count;i++ )
        {
            GroupSimpleInfo simpleInfo = UnitySystemConf.SystemData.m_UnionGroupInfo[i];

            if (simpleInfo.m_usID.Equals(id) && simpleInfo.m_usMemNum==simpleInfo.m_usMaxMemNum)
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 119);
                return;
            }
        }
        // Equality test: with applyNum 10, the tenth pending application blocks any further ones.
        if (m_ApplyingList.Count==applyNum)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12019);
            return;
        }
        
        CSMsgRequestJoinGroup msg = new CSMsgRequestJoinGroup();
        msg.m_usID = id;
        object[] args = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_JOIN_GROUP, args);
    }

    /// <summary>
    /// Expects the row object carrying UI_UnionInfoUI, not the button itself. It switches the row
    /// to Applying and records the union as pending.
    /// </summary>
    public void ApplySuccess(GameObject applyObj, uint unionid)
    {
        if (applyObj == null)
        {
            return;
        }
        UI_UnionInfoUI itemInfo = applyObj.GetComponent<UI_UnionInfoUI>();
        itemInfo.m_Button_Apply.gameObject.SetActive(false);
        itemInfo.m_Label_Applying.gameObject.SetActive(true);
        if (!m_ApplyingList.ContainsKey(unionid))
        {
            m_ApplyingList.Add(unionid, applyObj);
        }
    }

    private void ReturnToMaincity(GameObject go)
    {
        DeActive();
        Mgr.UI.DeActive(FrameID.FRAME_UNIONCREATE);
    }

    /// <summary>
    /// Closes the join-success popup and requests page 0 again.
    /// </summary>
    private void OnApplySuccess(GameObject go)
    {
        UnionInfo.m_GameObject_UnionJoinSuccess.SetActive(false);
        SendReqUnionData();
    }
    #endregion

    /// <summary>
    /// Requests the first page with ucType 0, whereas OnNextPage uses ucType 1 for later pages.
    /// </summary>
    public void SendReqUnionData()
    {
        CSMsgRequestGetGroupInfo msg = new CSMsgRequestGetGroupInfo();
        msg.ucType = 0;
        msg.ucPage = 0;
        object[] args = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_INFO, args);
    }

    /// <summary>
    /// An empty result shows tip 12015 and leaves the current view in place. Otherwise it switches
    /// to the search container and builds a single row at y=160, only for the first result.
    /// </summary>
    public void SearchUnionList(List<GroupSimpleInfo> groupInfo)
    {
        if (groupInfo.Count == 0)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12015);
            return;
        }

        UIEventListener.Get(UnionInfo.m_Button_UnionList).onClick = OnUnionList;
        ClearSearchInfo();
        UnionInfo.m_GameObject_UnionList.SetActive(false);
        UnionInfo.m_SearchUnionList.SetActive(true);

        GameObject unionTemplate = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_UnionInfo);
        unionTemplate.SetActive(true);
        unionTemplate.transform.parent = UnionInfo.m_SearchUnionList.transform;
        unionTemplate.transform.localPosition = new Vector3(0, 160, 0);
        unionTemplate.transform.localScale = Vector3.one;

        UI_UnionInfoUI itemInfo = unionTemplate.GetComponent<UI_UnionInfoUI>();
        GroupSimpleInfo simpleInfo = groupInfo[0];

        SetUnionListItem(simpleInfo, itemInfo);
        UIEventListener.Get(itemInfo.m_Button_Apply).onClick = ApplyJoin2;
        m_searchDic.Add(simpleInfo.m_usID, itemInfo.m_Button_Apply);
        m_searchList.Add(simpleInfo.m_usID, unionTemplate);
    }

    /// <summary>
    /// Destroys the tracked search buttons and then the search rows. Each button is a child of its
    /// row, so both dictionaries are emptied.
    /// </summary>
    private void ClearSearchInfo()
    {
        foreach (KeyValuePair<uint, GameObject> _val in m_searchDic)
        {
            GameObject.Destroy(_val.Value);
        }
        m_searchDic.Clear();

        foreach (KeyValuePair<uint, GameObject> _val in m_searchList)
        {
            GameObject.Destroy(_val.Value);
        }
        m_searchList.Clear();
    }
}
