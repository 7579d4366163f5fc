/*
 * Panel that loads the heijin_guiji resource through ResourceManager on every RefreshView call
 * and, once it arrives, instantiates it on the m_Sprite_juhua sprite held by the UI_GetGemEffPosUI
 * component. InitView must have set m_UIInfo before the load callback runs, since PlayEff reads it
 * without a check. Each further refresh requests another load and spawns another instance.
 */
using UnityEngine;
using Game;

public class UI_GetGemEffPos_Dlg : UIBasePanel
{
	public UI_GetGemEffPosUI m_UIInfo;

	public UI_GetGemEffPos_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		: base(id, resName, impower)
	{
		
	}
	
	public override void Active (object arg)
	{
		base.Active (arg);
	}	
	
	public override void DeActive()
	{
		base.DeActive();		
	}
	
	protected override void ActiveComplete ()
	{
		base.ActiveComplete ();
	}
	
	public override void RefreshView ()
	{
		base.RefreshView ();

		ShowUI();
	}
	
	public override void Update ()
	{
		base.Update ();
	}
	
	public override void SetScreenAdapt()
	{
		base.SetScreenAdapt();
	}
	
	protected override void InitView ()
	{
		base.InitView ();
		
		m_UIInfo = FrameObj.GetComponent<UI_GetGemEffPosUI>();
		
		SetScreenAdapt();
	}

	public string _Effect_heijin_guiji = "heijin_guiji";
	public UISprite _EffectPos;
	private void ShowUI()
	{
		ResourceManager.Instance.AddTaskLoad(_Effect_heijin_guiji, PlayEff);
	}
	
	private void PlayEff(UnityEngine.Object obj)
	{
		// A failed load delivers null, and then nothing is spawned.
		if(obj == null)
			return;
		_EffectPos = m_UIInfo.m_Sprite_juhua;
		if (_EffectPos == null)
			return;
		GameObject go = UnityEngine.Object.Instantiate(obj, _EffectPos.transform.position, Quaternion.identity) as GameObject;
		// Render queue 5000 is applied to the whole spawned object through ChangeRenderQueue.
		ChangeRenderQueue.SetTargetRenderQueue(go, 5000);
		// The object is first placed at the sprite's world position and then parented to it, so it
		// sits on the sprite and follows its transform.
		go.transform.parent = _EffectPos.transform;
	}
}
