using UnityEngine;

/// <summary>
/// The screen of a lost battle (UI_EctypeResultLose). Its Next button leaves the battle the way the
/// win screen does (BattleWinFrame.GoNext); a lost castle (blood) ectype leaves m_bBloodFail set, so
/// the stage info opens again once the map is back.
/// </summary>
public class BattleLoseFrame : UIBasePanel
{
	public bool m_bBloodFail = false;

	private GameObject m_ButtonNext;

	public BattleLoseFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		: base(id, resName, impower)
	{
	}

	protected override void InitView()
	{
		base.InitView();
		m_ButtonNext = frameObj.transform.FindChild("m_uipos/m_ButtoneNext").gameObject;
		UIEventListener.Get(m_ButtonNext).onClick = GoNext;
	}

	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		CData_EctypeCfg_Element cfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
		m_bBloodFail = !cfg.GetError() && cfg.m_EctypeDifficulty == (int)EctypeType.Castle;
	}

	private void GoNext(GameObject go)
	{
		DeActive();
		Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME).GoNext();
	}
}
