/*
 * Dialog for a recharge gift entry. Its lifecycle overrides only forward to the base panel.
 * InitView takes the view component from FrameObj and connects the choose and show-item buttons to
 * this dialog's click handlers.
 */
using UnityEngine;

public class UI_RechargeGiftInfo_Dlg : UIBasePanel	
{
	public UI_RechargeGiftInfoUI m_UIInfo;
	public UI_RechargeGiftInfo_Dlg(FrameID id,Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		:base(id,resName, impower)
	{
		
	}
	public override void Active(object arg)
	{
		base.Active (arg);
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
		// FrameObj has to carry UI_RechargeGiftInfoUI with its button fields already set, or the
		// listener lookups below fail.
		m_UIInfo = FrameObj.GetComponent<UI_RechargeGiftInfoUI>();
		UIEventListener.Get(m_UIInfo.m_Button_choose.gameObject).onClick = UI_RechargeGiftInfo_OnClick_Button_choose;
		UIEventListener.Get(m_UIInfo.m_Button_ShowItem.gameObject).onClick = UI_RechargeGiftInfo_OnClick_Button_ShowItem;
		SetScreenAdapt();
	}

	void UI_RechargeGiftInfo_OnClick_Button_ShowItem(GameObject go)
	{
	}
	
	void UI_RechargeGiftInfo_OnClick_Button_choose(GameObject go)
	{
	}
}
