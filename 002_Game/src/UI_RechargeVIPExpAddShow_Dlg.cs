/*
 * Popup that shows the VIP exp gained. Active stores an int argument, and ActiveComplete writes it
 * into the description label using a format string from the attribute-name table, then plays the
 * UI tweeners.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public class UI_RechargeVIPExpAddShow_Dlg : UIBasePanel
{
    public UI_RechargeVIPExpAddShowUI m_UIInfo;
    private int nVIPExp = 0;

    public UI_RechargeVIPExpAddShow_Dlg( FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default ) : base( id , resName, impower) 
    {
}
          
    public override void Active( System.Object arg )
    {
        // The argument must be a boxed int, or the unboxing cast throws. A null argument keeps the
        // previous value.
        if (null != arg)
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
        // Runs after activation completes, so the label is written with the nVIPExp stored by
        // Active.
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
        CData_AttributeName_Element AttributeNameInfo = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechargeVIPExpAddVaule");
        if (!AttributeNameInfo.GetError())
        {
            m_UIInfo.m_Label_Describe.text = string.Format(AttributeNameInfo.m_Name, nVIPExp);
        }

        // The tweeners are started only after the text has been set.
        StaticMethod.SafePlayUITweener(m_UIInfo.transform, true);
    }
}
