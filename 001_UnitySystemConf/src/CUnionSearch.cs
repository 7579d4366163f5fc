/*
 * Drives a union search panel. Activation loads the normal and countdown button texts from the
 * attribute-name table and wires the search button. A click sends the trimmed name to the server
 * and starts a ten-second cooldown, which Update shows on the button label. SearchUnionList takes
 * the results and keeps only the first. It creates one info row if none exists, lets the panel at
 * FRAME_UNION fill it if that panel is open, and wires the row's apply button to a join request.
 * DeActive empties the input and destroys the row.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
/// <summary>
/// 工会搜索界面
/// </summary>
class CUnionSearch : UIBasePanel
{
    public GroupSimpleInfo groupInfo = null;
    public GameObject unionInfo = null;
    private bool isBtnWorking = false;
    public string searchTxt = "";
    public string searchTxtTM = "";
    /// <summary>
    /// Seconds left in the search cooldown; Update counts it down and sets it back to 10 when it
    /// reaches zero.
    /// </summary>
    private float timeSpan = 10.0f;
    public CUnionSearch(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = true;
        bFullScreenUI = true;
    }
    /// <summary>
    /// Looked up on every access, and null while the frame object does not exist.
    /// </summary>
    UI_UnionSearchUI UnionSearchInfo
    {
        get
        {
            if (FrameObj == null)
            {
                return null;
            }

            return FrameObj.GetComponent<UI_UnionSearchUI>();
        }
    }
    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        if (UnionSearchInfo)
        {

            searchTxt = GetAttributeName("Search");
            // Used below as a format string whose argument is the remaining cooldown rounded up to
            // whole seconds.
            searchTxtTM = GetAttributeName("SearchCD");
			UIEventListener.Get(UnionSearchInfo.m_Button_Search).onClick = SearchUnion;
            UnionSearchInfo.m_Button_Search.GetComponent<BoxCollider>().enabled = true;
			UnionSearchInfo.m_Label_Search.text = searchTxt;
           
        }
    }
    /// <summary>
    /// Returns the m_Name of the entry keyed by ss, or an empty string when the lookup reports an
    /// error, so labels show blank rather than failing.
    /// </summary>
    private string GetAttributeName(string ss)
    {
        CData_AttributeName_Element element = CData_AttributeName.GetInstance().GetValue_ByIndex(ss);
        if (!element.GetError())
        {
            return element.m_Name;
        }
        else
        {
            return "";
        }
    }
    public override void DeActive()
    {
        if (UnionSearchInfo)
        {
            UnionSearchInfo.m_Label_InputUnionName.GetComponent<UIInput>().value = "";
           
        }
        
        base.DeActive();
        // Runs after the base deactivation and destroys the result row, so a reopened panel starts
        // with no stale result.
        ClearData();
    }

    private void ClearData()
    {
        if (unionInfo != null)
        {
            UnityEngine.Object.Destroy(unionInfo);
        }
        unionInfo = null;
        if (groupInfo != null)
        {
            groupInfo = null;
        }
    }
    public override void Update()
    {
        if (isBtnWorking)
        {
            // Disabling the collider every frame while the cooldown runs blocks further clicks
            // until the reset below turns it back on.
            UnionSearchInfo.m_Button_Search.GetComponent<BoxCollider>().enabled = false;
            timeSpan -= Time.deltaTime;

            // For example, with 9.3 seconds left CeilToInt gives 10, so the label counts 10 down
            // to 1 rather than showing 0 before the reset.
            UnionSearchInfo.m_Label_Search.text = string.Format(searchTxtTM, Mathf.CeilToInt(timeSpan));
            if (timeSpan <= 0)
            {
                timeSpan = 10;
                isBtnWorking = false;
                UnionSearchInfo.m_Button_Search.GetComponent<BoxCollider>().enabled = true;
                UnionSearchInfo.m_Label_Search.text = searchTxt;
            }
        }
        base.Update();
    }
    public void SearchUnionList(List<GroupSimpleInfo> groupInfo)
    {
        // An empty result removes the previous row and clears the stored entry.
        if (groupInfo.Count == 0)
        {
            ClearData();
            return;
        }
        this.groupInfo = groupInfo[0];
        if (unionInfo == null)
        {
            // The row is created only once and then reused for later results.
            unionInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_UnionInfo, null);
            unionInfo.SetActive(true);
            unionInfo.transform.parent = UnionSearchInfo.m_UnionList.transform;
            // The row is placed 160 units up inside the list, and its scale is reset after
            // reparenting.
            unionInfo.transform.localPosition = new Vector3(0, 160, 0);
            unionInfo.transform.localScale = Vector3.one;
        }

        if (unionInfo)
        {
            UI_UnionInfoUI UnionInfo = unionInfo.GetComponent<UI_UnionInfoUI>();
            CUnion unionUI = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
            if (unionUI != null)
            {
                unionUI.SetUnionListItem(this.groupInfo, UnionInfo);
            }
			// ApplyJoin reads the groupInfo field when clicked, so it always joins the entry
			// stored by the latest search.
			UIEventListener.Get(UnionInfo.m_Button_Apply).onClick = ApplyJoin;
           
        }
    }
    
    private void SearchUnion(GameObject go)
    {
        // Input that is empty or only whitespace is ignored, and no cooldown starts.
        if (string.IsNullOrEmpty(UnionSearchInfo.m_Label_InputUnionName.GetComponent<UIInput>().value.Trim()))
        {
            return;
        }

        byte[] byts = System.Text.Encoding.UTF8.GetBytes(UnionSearchInfo.m_Label_InputUnionName.GetComponent<UIInput>().value.Trim());
        // The limit is on UTF-8 bytes, not characters, so a name of multi-byte characters hits it
        // sooner.
        if (byts.Length > ClientComm.m_MAXNAMELENGTH)
        {
            return;
        }
        CSMsgRequestSearchGroup MsgInfo = new CSMsgRequestSearchGroup();
        // The name goes into a buffer of the fixed maximum length, and the bytes after the copied
        // name stay zero.
        MsgInfo.m_szName = new byte[ClientComm.m_MAXNAMELENGTH];
        byts.CopyTo(MsgInfo.m_szName, 0);
        object[] paramarr = new object[1] { MsgInfo };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SEARCH_GROUP, paramarr);       
        // The cooldown starts only after the request has been sent, never for rejected input.
        isBtnWorking = true;
    }

    private void ApplyJoin(GameObject go)
    {
        CSMsgRequestJoinGroup MsgInfo = new CSMsgRequestJoinGroup();
        MsgInfo.m_usID = groupInfo.m_usID;
        object[] paramarr = new object[1] { MsgInfo };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_JOIN_GROUP, paramarr);
    }
}
