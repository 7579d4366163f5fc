/*
 * Controls the hero pack info panel. InitView takes the UI_RechargeHeroPackInfoUI component from
 * FrameObj and hooks its choose button to an empty handler. The other overrides only call the base
 * class.
 */
using Games.GlobeDefine;
using TelneTro.Data.GameMode;
using UnityEngine;

public class UI_RechargeHeroPackInfo_Dlg : UIBasePanel
{
	public UI_RechargeHeroPackInfoUI m_UIInfo;

	

	public UI_RechargeHeroPackInfo_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Static) : base(id, resName, impower)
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

        m_UIInfo = FrameObj.GetComponent<UI_RechargeHeroPackInfoUI>();
        // m_Button_choose is read at once, so the component's fields must already be filled.
        UIEventListener.Get(m_UIInfo.m_Button_choose.gameObject).onClick = UI_RechargeHeroPackInfo_OnClick_Button_choose;
        SetScreenAdapt();
    }


    private void UI_RechargeHeroPackInfo_OnClick_Button_choose(GameObject go)
    {
		

    }

}
