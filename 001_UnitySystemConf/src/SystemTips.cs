/*
 * A modal tip panel with confirm and optionally cancel buttons. Instance creates it on first use
 * and registers it with Mgr.UI. Active stores a SystemTipData, and ActiveComplete lays out the
 * buttons and labels from it. Each button calls its delegate with the data's payload and then
 * deactivates the panel.
 */
using UnityEngine;

class CSystemTip:UIBasePanel {

    public override void Active(object arg)
    {
        // A null argument is ignored completely, so base activation never runs and nothing shows.
        if(arg == null)
        {
            return;
        }
        data = arg as SystemTipData;
        base.Active(arg);
    }

    private UI_SystemTipUI uiScripte;
    private SystemTipData data;
    /// <summary>
    /// Fallback button height, replaced in InitView by the confirm button's height in the prefab.
    /// </summary>
    private float fBtnY = -135;
    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        if(data == null)
        {
            return;
        }
        UpdateView();
        // The frame is moved to z -2000 after every activation.
        frameObj.transform.localPosition = new Vector3(0, 0, -2000);
    }

    /// <summary>
    /// Confirm-only hides cancel and centers confirm; confirm-and-cancel puts them at x -100 and
    /// 100. Any other type returns before any label is set.
    /// </summary>
    private void UpdateView()
    {
        switch(data.type)
        {
            case eSystemTipType.SimpleTxt_Confirm:
                {
                    uiScripte.m_Button_cancel.SetActive(false);
                    uiScripte.m_Button_confirm.transform.localPosition = new Vector3(0, fBtnY);
                }
            break;
        case eSystemTipType.SimpleTxt_ConfirmAndCancel:
            {
                uiScripte.m_Button_cancel.SetActive(true);
                uiScripte.m_Button_confirm.transform.localPosition = new Vector3(-100, fBtnY);
                uiScripte.m_Button_cancel.transform.localPosition = new Vector3(100, fBtnY);
            }
            break;
        default:
            return;
        }
        // Empty button texts keep the prefab's labels.
        if (data.strCmd != "")
            uiScripte.m_Label_confirm.text = data.strCmd;

        if (data.type == eSystemTipType.SimpleTxt_ConfirmAndCancel && data.strCancel != "")
            uiScripte.m_Label_cancel.text = data.strCancel;
        uiScripte.m_Label_Tip.text = data.strTip;
        
    }

    protected override void InitView()
    {
        uiScripte = frameObj.GetComponent<UI_SystemTipUI>();
        UIEventListener.Get(uiScripte.m_Button_confirm).onClick = OnBtnConfirm;
        UIEventListener.Get(uiScripte.m_Button_cancel).onClick = OnBtnCancel;
        fBtnY = uiScripte.m_Button_confirm.transform.localPosition.y;
    }

    void OnBtnConfirm(GameObject obj)
    {
        if(data.m_Confirmback != null)
        {
            // Called through reflection with data.data as the only argument, so the delegate must
            // take exactly one parameter; a different count throws.
            data.m_Confirmback.Method.Invoke(data.m_Confirmback.Target, new object[1]{data.data});
        }

        DeActive();
    }

    void OnBtnCancel(GameObject obj)
    {
        if(data.m_Cancerback != null)
        {
            data.m_Cancerback.Method.Invoke(data.m_Cancerback.Target, new object[1] { data.data });
        }
        DeActive();
    }

    private static CSystemTip _install;
    /// <summary>
    /// The first access creates the panel, preloads its resources and registers it under
    /// FRAME_SYSTEMTIP; later accesses return the same object.
    /// </summary>
    public static CSystemTip Instance
    {
        get
        {
            if(_install == null)
            {
                _install = new CSystemTip(FrameID.FRAME_SYSTEMTIP, Enum_PrefabName.UI_SystemTip, eUIPrioType.Prio_Default);
                _install.PreLoadRes();
                Mgr.UI.AddFrame(FrameID.FRAME_SYSTEMTIP, _install);
            }
            return _install;
        }
    }


    public CSystemTip(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower = eUIPrioType.Prio_Default)
        :base(id, _resName, _impower)
    {

    }
}


class SystemTipData
{
    /// <summary>
    /// strCmd, strCancel and data keep their defaults; callers set them after this returns.
    /// </summary>
    public static SystemTipData ParseData(eSystemTipType type,string strTip,OnLogicDelegate confirmBack = null, OnLogicDelegate cancelBack = null)
    {
        SystemTipData data = new SystemTipData();
        data.strTip = strTip;
        data.type = type;
        data.m_Confirmback = confirmBack;
        data.m_Cancerback = cancelBack;

        return data;
    }

    public eSystemTipType type;

    /// <summary>
    /// Called with data when confirm is clicked; m_Cancerback does the same for cancel.
    /// </summary>
    public System.Delegate m_Confirmback;

    public System.Delegate m_Cancerback;

    public string strTip = "";
    public string strCmd = "";
    public string strCancel = "";
    public System.Object data;

}
