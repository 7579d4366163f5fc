/********************************************************************
生成代码,请不要修改
filepath:	UIScript/UI_RechargePackInfo_Dlg.cs
********************************************************************/

using UnityEngine;

/// <summary>
/// Panel wrapper for the recharge-pack info view. InitView fetches the UI_RechargePackInfoUI
/// component from the frame object and wires its choose button, while every other override only
/// forwards to UIBasePanel.
/// </summary>
public class UI_RechargePackInfo_Dlg : UIBasePanel
{
	public UI_RechargePackInfoUI m_UIInfo = null;

	public UI_RechargePackInfo_Dlg(FrameID id, Enum_PrefabName resName,
		eUIPrioType impower = eUIPrioType.Prio_Default)
		: base(id, resName, impower)
	{
	}

	///弹出界面
	public override void Active(object arg)
	{
		base.Active(arg);
	}

	///回收界面
	public override void DeActive()
	{
		base.DeActive();
	}

	protected override void ActiveComplete()
	{
		base.ActiveComplete();
	}

	/// <summary>
	/// 数据刷新函数
	/// </summary>
	public override void RefreshView()
	{
		base.RefreshView();
	}

	public override void Update()
	{
		base.Update();
	}

	/// <summary>
	/// 分辨率适配
	/// </summary>
	public override void SetScreenAdapt()
	{
		base.SetScreenAdapt();
	}

	protected override void InitView()
	{
		base.InitView();

		// Needs the component to be on FrameObj and its m_Button_choose to be set already; a null
		// at either step throws on the next line.
		m_UIInfo = FrameObj.GetComponent<UI_RechargePackInfoUI>();
		// Plain assignment replaces any click delegate already on this listener, and the handler
		// has an empty body.
		UIEventListener.Get(m_UIInfo.m_Button_choose.gameObject).onClick = UI_RechargePackInfo_OnClick_Button_choose;

		SetScreenAdapt();
	}

	private void UI_RechargePackInfo_OnClick_Button_choose(GameObject go)
	{
	}

}
