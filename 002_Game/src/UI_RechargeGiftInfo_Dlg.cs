/*
 * Controls the gift info panel. InitView takes the UI_RechargeGiftInfoUI component from FrameObj
 * and hooks up its choose and show-item buttons, whose handlers are empty. The lifecycle overrides
 * only call the base class.
 */
using Games.GlobeDefine;
using Games.Item;
using Games.LogicObj;
using UnityEngine;
using TelneTro.Data.GameMode;

public class UI_RechargeGiftInfo_Dlg : UIBasePanel
{
	public UI_RechargeGiftInfoUI m_UIInfo;


	public UI_RechargeGiftInfo_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Static) : base(id, resName, impower)
	{
		
	}

	public override void Active(object arg)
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

    public override void Update ()
    {
        base.Update ();
    }

    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
    }

    protected override void InitView()
    {
        base.InitView();

        // The button fields are read at once, so the UI_RechargeGiftInfoUI on FrameObj must
        // already have them filled.
        m_UIInfo = FrameObj.GetComponent<UI_RechargeGiftInfoUI>();
        UIEventListener.Get(m_UIInfo.m_Button_choose.gameObject).onClick = UI_RechargeGiftInfo_OnClick_Button_choose;
        UIEventListener.Get(m_UIInfo.m_Button_ShowItem.gameObject).onClick = UI_RechargeGiftInfo_OnClick_Button_ShowItem;
        SetScreenAdapt();
    }

    private void UI_RechargeGiftInfo_OnClick_Button_ShowItem(GameObject go)
    {
       
    }

    private void UI_RechargeGiftInfo_OnClick_Button_choose(GameObject go)
    {
		

    }

}
