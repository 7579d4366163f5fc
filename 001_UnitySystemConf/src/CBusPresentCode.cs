/*
 * Runs the gift-code redemption panel: the player types a code, it is sent to the server, and a
 * success or failure popup is shown. Creat sets up the view only once, when BeCreate is false, and
 * refreshes the input placeholder on every activation. The public methods ShowSuccessRet and
 * ShowErrorRet display results: the first lists the gift's items from the present table, and the
 * second replays the failure tweens. bViewShow marks whether the success popup is open; it is set
 * by ShowSuccessRet and cleared by OnCodeOk.
 */
using System.Collections.Generic;
using UnityEngine;

class CBusPresentCode : UIBasePanel
{
    /// <summary>
    /// Reassigned by each constructor call, so it refers to the most recently constructed instance.
    /// </summary>
    public static CBusPresentCode _Script;
    public GameObject m_UIView;
    public UI_BusPresentCodeUI m_UIInfo;

    public bool bViewShow;

    /// <summary>
    /// Item id to count for the gift being shown; it is cleared and refilled on every success.
    /// </summary>
    public Dictionary<int, int> m_ItemInfos = new Dictionary<int, int>();
    public CBusPresentCode(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        _Script = this;
    }
    //界面显示时初始化要显示的数据
    public override void Active(object arg)
    {
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        // Creat runs before the base completion step, so the view and its handlers exist by the
        // time activation finishes.
        Creat();
        base.ActiveComplete();
    }

    public void Creat()
    {
        // One-time setup: the frame offset, the component lookup, the button bindings and the
        // effect load happen only while BeCreate is false.
        if (!BeCreate)
        {
            m_UIView = FrameObj;
            m_UIView.transform.localPosition = new Vector3(32, 0, 0);
            m_UIInfo = m_UIView.GetComponent<UI_BusPresentCodeUI>();

            Initialization();
        }

        ShowUI();
    }

    //初始添加主界面特效
    void CreatEffect(int ID)
    {
        switch (ID)
        {
            // Only id 1 loads an effect; 0 and any other value do nothing.
            case 0:
                break;
            case 1:
                Game.ResourceManager.Instance.AddTaskLoad("common_ui_guangquan_vertical", EffectCallBack1);
                break;

            default:
                break;
        }
    }

    void EffectCallBack1(Object obj)
    {
        if (obj == null)
            return;
        // The effect is instantiated asynchronously when loading finishes, then parented under the
        // effect anchor and reset to its local origin.
        GameObject InEffect = Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        InEffect.transform.parent = m_UIInfo.m_Effpos.transform;
        InEffect.transform.localPosition = Vector3.zero;
        InEffect.transform.localScale = Vector3.one;

        // Puts the effect's render order in front of the background sprite so that it is not
        // hidden behind it.
        if (m_UIInfo && m_UIInfo.m_Sprite_bg)
        {
            ChangeRenderQueue.SetGoBeforeTarget(InEffect, m_UIInfo.m_Sprite_bg);
        }
    }

    void ShowUI()
    {
        string strCodeInput = string.Empty;
        // The placeholder comes from the attribute-name table, and the label is set to empty when
        // the entry is missing.
        CData_AttributeName_Element dataAttributeName_Info = DataHelper.GetValue_ByIndex_AttributeName("BusPresentCodeInput");
        if (!dataAttributeName_Info.GetError())
        {
            strCodeInput = dataAttributeName_Info.m_Name;
        }
        m_UIInfo.m_Label_CodeInput.text = strCodeInput;
    }
    //界面被关闭时清除界面数据
    public override void DeActive()
    {
        base.DeActive();
    }
    public void Close()
    {
        this.DeActive();
    }
    void Initialization()
    {
        //添加主界面特效
        for (int index = 0; index < 1; index++)
            CreatEffect(index + 1);

        UIEventListener.Get(m_UIInfo.m_Button_Enter).onClick = OnBtnEnter;
        UIEventListener.Get(m_UIInfo.m_Sprite_CodeOkBack.gameObject).onClick = OnCodeOk;
        UIEventListener.Get(m_UIInfo.m_Sprite_CodeFailBack.gameObject).onClick = OnCodeFail;
        // Both result popups start hidden and are only shown by ShowSuccessRet or ShowErrorRet.
        m_UIInfo.m_CodeOk.SetActive(false);
        m_UIInfo.m_CodeFail.SetActive(false);

        string strQQInfo = string.Empty;
        string strQQ = string.Empty;
        CData_AttributeName_Element dataAttributeName_Info = DataHelper.GetValue_ByIndex_AttributeName("QQInfo");
        if (!dataAttributeName_Info.GetError())
        {
            strQQInfo = dataAttributeName_Info.m_Name;
        }
        UILabel modelName = m_UIInfo.m_uipos.transform.FindChild("Label_CodeQQGet").GetComponent<UILabel>();
        if (modelName != null && strQQ != string.Empty)
        {
            modelName.text = SystemTextManager.ModifyString(strQQInfo, "{0}", new object[] { strQQ });
        }
    }
    void OnBtnEnter(GameObject go)
    {
        string strCode = m_UIInfo.m_Label_CodeInput.text;
        // Codes longer than 17 characters are dropped without sending anything or showing any
        // message.
        if (strCode.Length > 17)
        {
            return;
        }
        C2SMsgReqCardVerify msg = new C2SMsgReqCardVerify();
        // Encodes with the platform default encoding, so the bytes sent depend on that encoding;
        // the cloned array is placed in the message.
        byte[] arrayStrEncrypted = System.Text.Encoding.Default.GetBytes(strCode);
        msg.m_szCardNumber = (byte[])arrayStrEncrypted.Clone();
        AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_CARD_VERIFY, msg);
    }
    void OnCodeOk(GameObject go)
    {
        bViewShow = false;
        GameAllEx.Instance.PlayItemNumEffect();
        m_UIInfo.m_CodeOk.SetActive(false);
    }
    void OnCodeFail(GameObject go)
    {
        // 关闭界面
        m_UIInfo.m_CodeFail.SetActive(false);
    }
    public void ShowSuccessRet(int nPresentID)
    {
        // The popup is shown even if the present lookup then fails, in which case it keeps the
        // previous item icons.
        bViewShow = true;
        m_UIInfo.m_CodeOk.SetActive(true);

        CData_Present_Element dataArrGift = CData_Present.GetInstance().GetValue_ByItemId(nPresentID);
        if (dataArrGift.GetError())
        {
            return;
        }
        m_ItemInfos.Clear();
        // After the clear the first item is added without a check. Later items are skipped when
        // their id is already present, so for a repeated id the first count wins.
        m_ItemInfos.Add(dataArrGift.m_ItemID1, dataArrGift.m_ItemNums1);
        if (!m_ItemInfos.ContainsKey(dataArrGift.m_ItemID2))
            m_ItemInfos.Add(dataArrGift.m_ItemID2, dataArrGift.m_ItemNums2);
        if (!m_ItemInfos.ContainsKey(dataArrGift.m_ItemID3))
            m_ItemInfos.Add(dataArrGift.m_ItemID3, dataArrGift.m_ItemNums3);
        if (!m_ItemInfos.ContainsKey(dataArrGift.m_ItemID4))
            m_ItemInfos.Add(dataArrGift.m_ItemID4, dataArrGift.m_ItemNums4);
        if (!m_ItemInfos.ContainsKey(dataArrGift.m_ItemID5))
            m_ItemInfos.Add(dataArrGift.m_ItemID5, dataArrGift.m_ItemNums5);

        Transform itemPos = m_UIInfo.m_CodeItemPos.transform;
        // Iterates backwards so that destroying children does not shift the indices still to
        // visit; only children carrying UIEquipPro are removed.
        for (int i = itemPos.childCount - 1; i >= 0; i--)
        {
            Transform child = itemPos.GetChild(i);
            if (child.GetComponent<UIEquipPro>() != null)
                Object.Destroy(child.gameObject);
        }

        int nIndex = 0;
        foreach (KeyValuePair<int, int> _Item in m_ItemInfos)
        {
            // Zero ids are empty slots and are skipped without advancing nIndex. The first icon
            // sits at x -20, the second at 80, and so on.
            if (_Item.Key != 0)
            {
                GameObject guiItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
                guiItem.transform.parent = m_UIInfo.m_CodeItemPos.transform;
                guiItem.transform.localScale = Vector3.one;
                guiItem.transform.localPosition = new Vector3(-20 + 100 * nIndex, 0, 0);
                guiItem.transform.FindChild("m_name").gameObject.SetActive(true);
                guiItem.transform.FindChild("qualityeffect").gameObject.SetActive(true);
                guiItem.SetActive(true);
                guiItem.AddComponent<UIEquipPro>().ShowAwardItem(_Item.Key, _Item.Value);
                guiItem.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(_Item.Key).m_ItemName;
                // The quality frame sprite is chosen by appending the item's quality number to a
                // fixed prefix.
                guiItem.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(_Item.Key).m_Quality.ToString();
                UIEventListener.Get(guiItem).onPress = IconPress;

                ++nIndex;
            }
        }
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            Transform trans = go.transform;
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, trans, false);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    public void ShowErrorRet()
    {
        // Each tween is reset before playing so that it replays from the start on repeated
        // failures; missing tweens are skipped.
        TweenScale ts = m_UIInfo.m_Sprite_CodeFailBg.GetComponent<TweenScale>();
        if (ts != null)
        {
            ts.ResetToBeginning();
            ts.PlayForward();
        }

        TweenAlpha ta = m_UIInfo.m_Label_CodeFail.GetComponent<TweenAlpha>();
        if (ta != null)
        {
            ta.ResetToBeginning();
            ta.PlayForward();
        }

        TweenAlpha ta2 = m_UIInfo.m_Label_CloseCodeFail.GetComponent<TweenAlpha>();
        if (ta2 != null)
        {
            ta2.ResetToBeginning();
            ta2.PlayForward();
        }

        m_UIInfo.m_CodeFail.SetActive(true);
    }
}
