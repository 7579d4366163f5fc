/*
 * Drives the opening story panel on a timed schedule. InitView fetches the UI_GamestartUI
 * component. ActiveComplete reads LoginSceneEffDelay and LoginSceneDuration from the parameter
 * config, restarts the fade tweens and hides the pre-act group. Update then counts both timers
 * down by frame time. When the duration runs out it moves on to player creation and reveals the
 * pre-act labels. When the delay runs out it requests the start effect, which CreateEffect
 * instantiates in the load callback.
 */
using UnityEngine;


class GameStoryStart : UIBasePanel
{
    /// <summary>
    /// Seconds left before player creation; a value of 0 or less means inactive, so each countdown
    /// fires once.
    /// </summary>
    private float m_storyShowTm = 0;
    private GameObject m_startEffect;
    private UI_GamestartUI m_uiGameStaoryStart;
    private string startEffect ="EctypeActUnlockBG_GameStart";
    private float m_effectDelay = 0;
    public GameStoryStart(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower = eUIPrioType.Prio_Default)
            : base(id, _resName, _impower)
    {

    }
    public override void Active(object arg)
    {
        base.Active(arg);

    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        CData_ParameterConfig_Element tm1= CData_ParameterConfig.GetInstance().GetValue_ByIndex("LoginSceneEffDelay");
        if (tm1.GetError())
        {
            // Returning here leaves both timers at 0, so Update never triggers player creation or
            // the effect.
            return;
        }
        // The invariant culture keeps a value such as 1.5 parseable whatever the device locale.
        m_effectDelay = float.Parse(tm1.m_Value, System.Globalization.CultureInfo.InvariantCulture);
        CData_ParameterConfig_Element tm2 = CData_ParameterConfig.GetInstance().GetValue_ByIndex("LoginSceneDuration");
        if (tm2.GetError())
        {
            return;
        }
        m_storyShowTm = float.Parse(tm2.m_Value, System.Globalization.CultureInfo.InvariantCulture);
        m_uiGameStaoryStart.m_GameObject_PreAct.SetActive(false);

        PlayShowNumberEffect();
        m_uiGameStaoryStart.m_gamestart1.alpha = 0;
        m_uiGameStaoryStart.m_gamestart2.alpha = 0;
        m_uiGameStaoryStart.m_gamestart3.alpha = 0;
        m_uiGameStaoryStart.m_gamestart4.alpha = 0;

        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken128);
        
    }
    protected override void InitView()
    {
        base.InitView();
        m_uiGameStaoryStart = FrameObj.GetComponent<UI_GamestartUI>();
        m_uiGameStaoryStart.m_GameObject_PreAct.SetActive(false);
    }
    private void CreateEffect(UnityEngine.Object obj)
    {
        // Reuses the instance from an earlier load instead of creating a second copy.
        if (m_startEffect)
        {
            m_startEffect.SetActive(true);
            return;
        }
            
        if (obj == null)
            return;

        m_startEffect = UnityEngine.Object.Instantiate(obj, UnityEngine.Vector3.zero, Quaternion.identity) as GameObject;
        // Orders the effect's rendering ahead of the black overlay widget.
        ChangeRenderQueue.SetGoBeforeTarget(m_startEffect, m_uiGameStaoryStart.m_black);
        m_startEffect.SetActive(true);
        m_startEffect.transform.localScale = Vector3.one;
    }
    public override void DeActive()
    {
        UI_BlackLinePanel.Instance.ResetView();
        // The black-line panel is reset and shown before this panel closes.
        Mgr.UI.Active(FrameID.FRAME_BLACKLINE, BlackLineTweenGroup.AutoPlay, true);
        base.DeActive();
    }
    public void PlayPreActEffect()
    {
        TweenAlpha ac = m_uiGameStaoryStart.m_Label_PreActName.GetComponent<TweenAlpha>();
        if (ac)
        {
            ac.ResetToBeginning();
            ac.PlayForward();
        }
        TweenAlpha acc = m_uiGameStaoryStart.m_Label_PreActNum.GetComponent<TweenAlpha>();
        if (acc)
        {
            acc.ResetToBeginning();
            acc.PlayForward();
        }
    }
    /// <summary>
    /// Restarts every TweenAlpha on the four labels and on the black overlay from its beginning.
    /// </summary>
    public void PlayShowNumberEffect()
    {
        TweenAlpha[] Tweens = m_uiGameStaoryStart.m_gamestart1.GetComponents<TweenAlpha>();

        for (int i = 0; i < Tweens.Length; i++)
        {
           
           Tweens[i].ResetToBeginning();
           Tweens[i].PlayForward();
        }

        Tweens = m_uiGameStaoryStart.m_gamestart2.GetComponents<TweenAlpha>();
        for (int i = 0; i < Tweens.Length; i++)
        {
          
            Tweens[i].ResetToBeginning();
            Tweens[i].PlayForward();
        }

        Tweens = m_uiGameStaoryStart.m_gamestart3.GetComponents<TweenAlpha>();
        for (int i = 0; i < Tweens.Length; i++)
        {
          
            Tweens[i].ResetToBeginning();
            Tweens[i].PlayForward();
        }

        Tweens = m_uiGameStaoryStart.m_gamestart4.GetComponents<TweenAlpha>();
        for (int i = 0; i < Tweens.Length; i++)
        {
          
            Tweens[i].ResetToBeginning();
            Tweens[i].PlayForward();
        }

        Tweens = m_uiGameStaoryStart.m_black.GetComponents<TweenAlpha>();
        for (int i = 0; i < Tweens.Length; i++)
        {
            
            Tweens[i].ResetToBeginning();
            Tweens[i].PlayForward();
        }
    }
    public override void Update()
    {
        base.Update();
        if (!FrameObj)
            return;

        if (m_storyShowTm > 0)
        {

            m_storyShowTm -= Time.deltaTime;
            // Example: a duration of 3 at 60 frames per second reaches zero after about 180
            // frames. The timer then stays at or below 0 and is not checked again.
            if (m_storyShowTm <= 0)
            {
                GameAllEx.Instance.GoToCreatePlayer();
                m_uiGameStaoryStart.m_GameObject_PreAct.SetActive(true);
                PlayPreActEffect();
            }
        }
        if (m_effectDelay > 0)
        {

            m_effectDelay -= Time.deltaTime;
            if (m_effectDelay <= 0)
            {
                // Loading is asynchronous: CreateEffect receives the loaded object, and it ignores
                // a null one.
                Game.ResourceManager.Instance.AddTaskLoad(startEffect, CreateEffect);
            } 
        }

    }
}
