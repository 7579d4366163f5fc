/*
 * Shows a popup that clears UISceneLoading's scene-change flag, replays the tweens on its root
 * object from the start, and writes the player's m_uiDamond into the have-gem label. All of this
 * happens in ActiveComplete, after the base activation has finished.
 */
using System;
using UnityEngine;

public class UI_ShotTurntable_Push_Dlg : UIBasePanel
{
    public UI_ShotTurntable_PushUI m_UIInfo;
	public UI_ShotTurntable_Push_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		: base(id, resName, impower)
	{
	}

	public override void Active(System.Object arg)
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
        m_UIInfo = FrameObj.GetComponent<UI_ShotTurntable_PushUI>();
        SetScreenAdapt();
    }

    private void ShowUI()
    {
		UISceneLoading.Instance.bSceneChange = false;       
		// GetComponents returns only the tweeners on m_uipos itself, not on its children. Each one
		// is reset before playing forward, so reopening the popup restarts the animation.
		UITweener[] array = m_UIInfo.m_uipos.GetComponents<UITweener>();
		foreach (UITweener tween in array)
		{
			if (null == tween)
				continue;
			tween.enabled = true;
			tween.gameObject.SetActive(true);
			tween.ResetToBeginning();
			tween.PlayForward();
		}

        {
            // The label is left as it is when the text entry is missing.
            CData_AttributeName_Element eleAtrribute = DataHelper.GetValue_ByIndex_AttributeName("UIShotTurntable_Have");
            if (eleAtrribute.GetError() == false)
            {
                m_UIInfo.m_Label_HaveGem.text = String.Format(eleAtrribute.m_Name, UnitySystemConf.SystemData.m_uiDamond);
            }
        }
    }
}
