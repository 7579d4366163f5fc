using System;
using System.Collections.Generic;
using System.Text;

using UnityEngine;

internal class CUnionCreate : UIBasePanel
{
    /// <summary>
    /// Size of the declaration buffer sent to the server; OnCreateUnion accepts at most 60 UTF-8
    /// bytes, so at least the last byte of the 61-byte buffer stays zero.
    /// </summary>
    public static int MAX_GROUP_DECLARE_LENGTH = 61;
    public static int MAX_GROUP_NOTICE_LENGTH = 121;

    private CUnion m_Union;

    /// <summary>
    /// Logo id currently previewed and later sent with the create request; it starts at 1, and the
    /// back and next buttons keep it between 1 and maxValue.
    /// </summary>
    public int iconIndex = 1;

    /// <summary>
    /// Maps each logo config key to its instantiated list cell; OnChangeIcon fills it,
    /// ClearIconData destroys and empties it, and OnSelectIcon searches it to turn a clicked cell
    /// back into a key.
    /// </summary>
    private Dictionary<int, GameObject> m_iconDic = new Dictionary<int, GameObject>();

    public CUnionCreate(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        this.bFullScreenUI = true;
    }

    UI_UnionCreateUI UnionCreateInfo
    {
        get
        {
            // Yields null while the frame object is missing, which is why DeActive tests it before
            // touching the inputs.
            if (this.FrameObj == null)
            {
                return null;
            }
            return this.FrameObj.GetComponent<UI_UnionCreateUI>();
        }
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Runs after the base activation so FrameObj and its UI_UnionCreateUI component are
        // available to InitData.
        this.InitData();
    }

    //最大图标数量
    private int maxValue = CData_UnionLogoCfg.GetInstance().GetAll().Count;

    public override void DeActive()
    {
        if (UnionCreateInfo)
        {
            // Both inputs are emptied on close, so the next activation starts with blank fields.
            UnionCreateInfo.m_Label_InputUnionName.GetComponent<UIInput>().value = "";
            UnionCreateInfo.m_Label_InputUnionIntDec.GetComponent<UIInput>().value = "";
        }
        base.DeActive();
    }

    private void InitData()
    {
        m_Union = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
        
        UnionCreateInfo.m_GameObject_ChangeLogoPicMain.gameObject.SetActive(false);
        UnionCreateInfo.m_GameObject_CreateUnion.gameObject.SetActive(true);
        // Handlers are assigned with = rather than +=, so activating the panel again replaces them
        // instead of stacking duplicate calls.
        UIEventListener.Get(UnionCreateInfo.m_Button_CreateUnion).onClick = this.OnCreateUnion;
        UIEventListener.Get(UnionCreateInfo.m_Button_ChangeLogo).onClick = this.OnChangeIcon;
        UIEventListener.Get(UnionCreateInfo.m_Button_ChangeBack).onClick = this.OnChangeBackIcon;
        UIEventListener.Get(UnionCreateInfo.m_Button_ChangeNext).onClick = this.OnChangeNextIcon;
        UIEventListener.Get(UnionCreateInfo.m_Button_Close).onClick = this.OnClosePanel;

        if (m_Union != null)
        {
            m_Union.SetUnionLogo(iconIndex, UnionCreateInfo.m_Sprite_UnionIcon);
        }
        UnionCreateInfo.m_Label_CreateUnionVipLimit.gameObject.SetActive(false);
        // The VIP label stays hidden unless GroupVipLimit is found and parses to a non-zero value;
        // for example "3" shows the label with %d replaced by 3, if the UnionCreateVipLimit text
        // exists.
        var iGroupVipLimit_Element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("GroupVipLimit");
        if (iGroupVipLimit_Element.GetError() == false)
        {
            var viplimit = int.Parse(iGroupVipLimit_Element.m_Value);
            var _element = DataHelper.GetValue_ByIndex_AttributeName("UnionCreateVipLimit");
            if (!_element.GetError())
            {
                UnionCreateInfo.m_Label_CreateUnionVipLimit.text = SystemTextManager.ModifyString(_element.m_Name, "%d", new object[] { viplimit });
            }
            
            UnionCreateInfo.m_Label_CreateUnionVipLimit.gameObject.SetActive(viplimit != 0);
        }
    }

    void OnChangeIcon(GameObject go)
    {
        // Returns early if the picker is already open, so cells are not cloned twice and
        // m_iconDic.Add does not hit keys that are already present.
        if (UnionCreateInfo.m_GameObject_ChangeLogoPicMain.activeSelf) return;
        UnionCreateInfo.m_GameObject_ChangeLogoPicMain.gameObject.SetActive(true);
        // The template cell is hidden; only its clones are shown.
        UnionCreateInfo.m_UnionIconListIcon.gameObject.SetActive(false);
        UIEventListener.Get(UnionCreateInfo.m_Button_CloseChangeLogo).onClick = this.OnCloseIcon;

        Dictionary<int, CData_UnionLogoCfg_Element> _lsitData = CData_UnionLogoCfg.GetInstance().GetAll();

        int listIndex = 0;

        foreach (KeyValuePair<int, CData_UnionLogoCfg_Element> kvp in _lsitData)
        {
            GameObject iconObj = MonoBehaviour.Instantiate(UnionCreateInfo.m_UnionIconListIcon) as GameObject;
            iconObj.SetActive(true);
            iconObj.transform.parent = UnionCreateInfo.m_GameObject_UnionIconList.transform;
            iconObj.transform.localScale = Vector3.one;
            // Lays cells out in a 4-column grid, with 150 units between columns and 140 between
            // rows; listIndex 5 gives column 1 and row 1, at (-122, -43).
            iconObj.transform.localPosition = new Vector3(-272 + 150 * (listIndex % 4), 97 - (140 * (listIndex / 4)), 0);

            iconObj.transform.FindChild("Sprite_UnionIconList").GetComponent<UISprite>().spriteName = kvp.Value.m_FileName;
            UIEventListener.Get(iconObj).onClick = OnSelectIcon;
            m_iconDic.Add(kvp.Key, iconObj);
            listIndex++;
        }
    }

    void OnCloseIcon(GameObject go)
    {
        ClearIconData();
        UnionCreateInfo.m_GameObject_ChangeLogoPicMain.gameObject.SetActive(false);
    }

    void OnClosePanel(GameObject go)
    {
        // Destroys any open picker cells before the panel deactivates.
        OnCloseIcon(null);
        DeActive();
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
    }

    void ClearIconData()
    {
        foreach (KeyValuePair<int, GameObject> kvp in m_iconDic)
        {
            MonoBehaviour.Destroy(kvp.Value);
        }
        m_iconDic.Clear();
    }

    void OnSelectIcon(GameObject go)
    {
        // Matches the clicked object by reference to recover its logo key.
        foreach (KeyValuePair<int, GameObject> kvp in m_iconDic)
        {
            if (kvp.Value == go)
            {
                iconIndex = kvp.Key;
                m_Union.SetUnionLogo(kvp.Key, UnionCreateInfo.m_Sprite_UnionIcon);
            }
        }
        OnCloseIcon(null);
    }

    void OnChangeBackIcon(GameObject go)
    {
        // Steps back one logo and wraps from the first to the last; with maxValue 8, index 5
        // becomes 4 and index 1 becomes 8.
        if (iconIndex >= 1)
        {
            iconIndex -= 1;
            if (iconIndex == 0)
            {
                iconIndex = maxValue;
            }
            if (m_Union != null)
            {
                m_Union.SetUnionLogo(iconIndex, UnionCreateInfo.m_Sprite_UnionIcon);
            }
        }
    }

    void OnChangeNextIcon(GameObject go)
    {
        // Steps forward one logo and wraps past the last; with maxValue 8, index 8 becomes 9 and
        // is then reset to 1.
        if (iconIndex <= maxValue)
        {
            iconIndex += 1;
            if (iconIndex == (maxValue + 1))
            {
                iconIndex = 1;
            }
            if (m_Union != null)
            {
                m_Union.SetUnionLogo(iconIndex, UnionCreateInfo.m_Sprite_UnionIcon);
            }
        }
    }

    void OnCreateUnion(GameObject go)
    {
        // Length is measured in UTF-8 bytes after trimming, so multibyte characters count several
        // times; two 3-byte characters give 6 bytes and pass the minimum of 4.
        byte[] s_szName = Encoding.UTF8.GetBytes(UnionCreateInfo.m_Label_InputUnionName.GetComponent<UIInput>().value.Trim());

        if (s_szName.Length < 4 || s_szName.Length > ClientComm.m_MAXNAMELENGTH)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.NameLengthWrong, 0);
            return;
        }

        byte[] s_szDeclare = Encoding.UTF8.GetBytes(UnionCreateInfo.m_Label_InputUnionIntDec.GetComponent<UIInput>().value.Trim());

        // Allows up to 60 bytes, which fits the 61-byte buffer filled further down.
        if (s_szDeclare.Length > (MAX_GROUP_DECLARE_LENGTH - 1))
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12016);
            return;
        }
        //钱够么？如果不够弹文框
        if (UnitySystemConf.SystemData.m_uiDamond < int.Parse(UnionCreateInfo.m_Label_CreatePriceNum.text))
        {
            // The price is read from the label text, and int.Parse throws if that text is not an
            // integer.
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney, true, eUIPrioType.Prio_Default);
            return;
        }

        CSMsgRequestCreateGroup s_CSMsgRequestCreateGroup = new CSMsgRequestCreateGroup();
        // The buffer is freshly zeroed and the name was length-checked above, so CopyTo at offset
        // 0 fits and leaves any remaining bytes zero.
        s_CSMsgRequestCreateGroup.m_szName = new byte[ClientComm.m_MAXNAMELENGTH];
        s_szName.CopyTo(s_CSMsgRequestCreateGroup.m_szName, 0);

        s_CSMsgRequestCreateGroup.m_szDeclare = new byte[MAX_GROUP_DECLARE_LENGTH];
        s_szDeclare.CopyTo(s_CSMsgRequestCreateGroup.m_szDeclare, 0);

        // The cast keeps only the low byte, so a logo id above 255 would wrap.
        s_CSMsgRequestCreateGroup.m_ucIcon = (byte)iconIndex;

        object[] parameter = new object[] { s_CSMsgRequestCreateGroup };
        // The request is only sent here; this method changes no local state for the result.
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_CREATE_GROUP, parameter);
    }
}
