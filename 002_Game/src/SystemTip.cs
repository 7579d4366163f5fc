/*
 * Shows a modal text prompt with one or two buttons. Instance creates the panel on first use,
 * preloads it and registers it with the UI manager. Active stores the SystemTipData argument; on
 * completion the buttons are laid out for the tip type and the frame is pushed to z -2000. Each
 * button invokes its stored callback with data.data and then closes the panel.
 */
using UnityEngine;


/// <summary>
/// 系统提示
/// </summary>
class CSystemTip : UIBasePanel
{
	SystemTipData data;
	private static CSystemTip _install;
	public static CSystemTip Instance
	{
		get
		{
			if(_install == null)
			{
				_install = new CSystemTip(FrameID.FRAME_SYSTEMTIP, Enum_PrefabName.UI_SystemTip);
				_install.PreLoadRes();
				Mgr.UI.AddFrame(FrameID.FRAME_SYSTEMTIP, _install);
			}
			return _install;
		}
	}
	
	public CSystemTip(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower = eUIPrioType.Prio_Default)
        : base(id, _resName, _impower)
	{

    }
	
	public override void Active(object arg)
	{
		// A null argument returns before base.Active, so the panel is not shown.
		if(arg == null) return;
		
		data = arg as SystemTipData;
		
		base.Active(arg);
	}

    /// <summary>
    /// A confirm-only tip centres the confirm button at x 0; a two-button tip places confirm at x
    /// -100 and cancel at x 100. An empty strCmd or strCancel leaves that label's current text in
    /// place. Other tip types change nothing.
    /// </summary>
    void UpdateView()
	{
        switch (data.type)
        {
            case eSystemTipType.SimpleTxt_Confirm:
                uiScripte.m_Button_cancel.SetActive(false);
                uiScripte.m_Button_confirm.transform.localPosition = new Vector3(0, fBtnY, 0);
                if(data.strCmd!= string.Empty)
                {
                    uiScripte.m_Label_confirm.text = data.strCmd;
                }
                uiScripte.m_Label_Tip.text = data.strTip;
                break;

            case eSystemTipType.SimpleTxt_ConfirmAndCancel:
                uiScripte.m_Button_cancel.SetActive(true);
                uiScripte.m_Button_confirm.transform.localPosition = new Vector3(-100, fBtnY, 0);
                uiScripte.m_Button_cancel.transform.localPosition = new Vector3(100, fBtnY, 0);
                if(data.strCmd!= string.Empty)
                {
                    uiScripte.m_Label_confirm.text = data.strCmd;
                }
                if(data.strCancel!= string.Empty)
                {
                    uiScripte.m_Label_cancel.text = data.strCancel;
                }
                uiScripte.m_Label_Tip.text = data.strTip;
                break;

            default:
                break;
        }
}
	
	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		
		if (null == data) return;
		
		UpdateView();
		
		// A z of -2000 is applied after each activation.
		frameObj.transform.localPosition = new Vector3(0, 0, -2000.0f);
	}

	private UI_SystemTipUI uiScripte;
    /// <summary>
    /// The starting value is replaced in InitView by the confirm button's y from the prefab.
    /// </summary>
    private float fBtnY = -135;
	protected override void InitView()
	{
		uiScripte = frameObj.GetComponent<UI_SystemTipUI>();
		
        UIEventListener.Get(uiScripte.m_Button_confirm).onClick = OnBtnConfirm;
        UIEventListener.Get(uiScripte.m_Button_cancel).onClick = OnBtnCancel;
        fBtnY = uiScripte.m_Button_confirm.transform.localPosition.y;
	}

    private void OnBtnConfirm(GameObject obj)
    {
        if (null != data.m_Confirmback)
        {
            // Invoked through reflection with a single argument array, so the stored delegate must
            // take exactly one parameter. data.data may be null.
            data.m_Confirmback.Method.Invoke(data.m_Confirmback.Target, new object[] { data.data });
        }
        this.DeActive();
    }

    private void OnBtnCancel(GameObject obj)
    {
        if (null != data.m_Cancerback)
        {
            data.m_Cancerback.Method.Invoke(data.m_Cancerback.Target, new object[] { data.data });
        }
        
        this.DeActive();
    }
}

/// <summary>
/// 系统弹出窗口的数据
/// </summary>
class SystemTipData
{
    public eSystemTipType type;
    public string strTip = string.Empty;
    public string strCmd = string.Empty;
    public string strCancel = string.Empty;
    /// <summary>
    /// 额外的数据
    /// </summary>
    public object data;
    /// <summary>
    /// Typed as System.Delegate, so any one-parameter delegate can be stored even though ParseData
    /// accepts OnLogicDelegate.
    /// </summary>
    public System.Delegate m_Confirmback;
    public System.Delegate m_Cancerback;

    /// <summary>
    /// Leaves strCmd, strCancel and data at their defaults, so the prefab's button labels are shown
    /// and the callbacks receive null.
    /// </summary>
    public static SystemTipData ParseData(eSystemTipType type, string strTip, OnLogicDelegate confirmBack = null, OnLogicDelegate cancelBack = null)
    {
        return new SystemTipData() { strTip = strTip, type = type, m_Confirmback = confirmBack, m_Cancerback = cancelBack };
    }
}
