/*
 * Shows a popup with an amount of VIP experience. Active stores the number passed in before base
 * activation. ActiveComplete then formats it into the description using the
 * "UIRechargeVIPExpAddVaule" text entry and plays the root's tweens.
 */
using System;
using UnityEngine;

public class UI_RechargeVIPExpAddShow_Dlg : UIBasePanel
{
	public UI_RechargeVIPExpAddShowUI m_UIInfo;
	private int nVIPExp;
	public UI_RechargeVIPExpAddShow_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		: base(id, resName, impower)
	{

	}

	public override void Active(System.Object arg)
    {
		// A null argument keeps the value from the previous activation. Any other argument must be
		// a boxed int.
		if(arg != null )
		{
			nVIPExp = (int)arg;
		}

        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
		ShowUI();
    }

    public override void RefreshView()
    {
        base.RefreshView();
    }

    public override void Update()
    {
        base.Update();
    }

    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_RechargeVIPExpAddShowUI>();
        SetScreenAdapt();
    }

    private void ShowUI()
    {
        CData_AttributeName_Element attrElement = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechargeVIPExpAddVaule");
        //数值显示
        if (attrElement.GetError() == false)
        {
            m_UIInfo.m_Label_Describe.text = String.Format(attrElement.m_Name, nVIPExp);
        }
        // Plays the popup's tweens after the text is set.
        StaticMethod.SafePlayUITweener(m_UIInfo.transform, true);

    }
}
