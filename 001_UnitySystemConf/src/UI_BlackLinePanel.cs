//=========================
// Desc  : 黑边界面
//=========================
using UnityEngine;



class UI_BlackLinePanel : UIBasePanel
{
    UI_BlackLineUI uiScripte;
    TweenPosition[] posArryUp;
    TweenPosition[] posArryDown;
    BlackLineTweenGroup tweenGroup;

    private static UI_BlackLinePanel _install = null;
    public static UI_BlackLinePanel Instance
    {
        get
        {
            if (_install == null)
            {
                // The panel is created on first use and registered with Mgr.UI under
                // FRAME_BLACKLINE at prompt priority.
                _install = new UI_BlackLinePanel(FrameID.FRAME_BLACKLINE, Enum_PrefabName.UI_BlackLine, eUIPrioType.Prio_Prompt);
                Mgr.UI.AddFrame(FrameID.FRAME_BLACKLINE, _install);
            }
            return _install;
        }
    }

    public UI_BlackLinePanel(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        
    }

    protected override void InitView()
    {
        base.InitView();
        uiScripte = frameObj.GetComponent<UI_BlackLineUI>();
        posArryDown = uiScripte.m_Sprite_downbg.GetComponents<TweenPosition>();
        posArryUp = uiScripte.m_Sprite_topbg.GetComponents<TweenPosition>();
        for (int i = 0; i < posArryUp.Length; i++)
        {
            posArryUp[i].enabled = false;
        }
        for (int i = 0; i < posArryDown.Length; i++)
        {
            posArryDown[i].enabled = false;
            // Tweens start disabled. Only bottom-bar tweens with a non-zero delay get Close as
            // their finish handler, so the panel closes when such a tween ends.
            if (posArryDown[i].delay != 0)
            {
                EventDelegate.Add(posArryDown[i].onFinished, Close);
            }
        }
    }

    public override void Active(object arg)
    {
        // arg has to be a boxed BlackLineTweenGroup, or this cast throws.
        tweenGroup = (BlackLineTweenGroup)arg;
        // The full background is hidden on each activation and shown again only for BgScreen.
        uiScripte.m_Sprite_bg.gameObject.SetActive(false);
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {  
        base.ActiveComplete();
        // BgScreen plays no tweens, so no delayed tween calls Close, and the panel stays open
        // until something else deactivates it.
        if (tweenGroup == BlackLineTweenGroup.BgScreen)
        {
            uiScripte.m_Sprite_bg.gameObject.SetActive(true);
            return;
        }
        SetPosPlay(tweenGroup);
    }

    private void SetPosPlay(BlackLineTweenGroup tweenGroup = BlackLineTweenGroup.Sequence1)
    {
        if (posArryDown == null || posArryUp == null)
            return;
        for (int i = 0; i < posArryDown.Length; i++)
        {
            // Every top and bottom tween whose tweenGroup number matches is restarted; setting
            // ignoreTimeScale to false makes it follow Time.timeScale.
            if (tweenGroup == (BlackLineTweenGroup)posArryDown[i].tweenGroup)
            {
                posArryDown[i].ignoreTimeScale = false;
                posArryDown[i].ResetToBeginning();
                posArryDown[i].PlayForward();
            }
        }
        for (int i = 0; i < posArryUp.Length; i++)
        {
            if (tweenGroup == (BlackLineTweenGroup)posArryUp[i].tweenGroup)
            {
                posArryUp[i].ignoreTimeScale = false;
                posArryUp[i].ResetToBeginning();
                posArryUp[i].PlayForward();
            }
        }
    }

    public void Close()
    {
        DeActive();
    }
}
