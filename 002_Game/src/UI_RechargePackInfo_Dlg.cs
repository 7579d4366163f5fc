/*
 * Panel for a single recharge pack card. InitView fetches the card's UI_RechargePackInfoUI
 * component from the frame object, attaches the choose-button click handler and then applies
 * screen adaptation. Every other override only passes the call on to UIBasePanel.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public class UI_RechargePackInfo_Dlg : UIBasePanel
{
    public UI_RechargePackInfoUI m_UIInfo; 

    public UI_RechargePackInfo_Dlg( FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default ) : base( id , resName, impower) 
    {
}
          
    public override void Active( System.Object arg )
    {
        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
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
        // The component must be fetched first, because the next line reads the button through
        // m_UIInfo.
        m_UIInfo = FrameObj.GetComponent<UI_RechargePackInfoUI>();
        UIEventListener.Get(m_UIInfo.m_Button_choose.gameObject).onClick = UI_RechargePackInfo_OnClick_Button_choose;
        SetScreenAdapt();
    }
    //UI_RechargePackInfo.prefab:Button_choose
    void UI_RechargePackInfo_OnClick_Button_choose(GameObject go)
    {

    }
}
