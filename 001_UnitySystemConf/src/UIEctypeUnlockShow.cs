/*
 * Shows an act-unlock banner at a given object's position, holds it for five seconds, then plays a
 * closing animation and tears itself down. Active takes the anchor GameObject. RefreshView fills
 * the labels from the world map's current pass id, plays the tweens of the "show" group and
 * requests a background effect. Update counts time, and past _keepTime it plays the "off" group,
 * re-enables the 2D UI camera and clears the leader's title. The finish callback of the longest
 * "off" tween destroys the anchor, deactivates the panel and turns the map trigger back on.
 */
using System.Collections.Generic;

class UIEctypeUnlockShow : UIBasePanel
{
    /// <summary>
    /// Cast to int and compared with each UITweener's tweenGroup: show is 0, off is 1.
    /// </summary>
    private enum Onoff
    {
        show,
        off,
    }

    public UI_EctypeActUnlockShowUI m_UIInfo;
    /// <summary>
    /// Seconds the banner stays before closing.
    /// </summary>
    float _keepTime = 5.0f;
    bool _beShow = false;
    float _curTime;
    /// <summary>
    /// Anchor passed to Active: supplies the banner position and is destroyed at the end. Set to
    /// null in DestroyTempGo.
    /// </summary>
    UnityEngine.GameObject _tempGo;
    UITweener[] _tweens;
    string _effectNameBg = "EctypeActUnlockBG";
    List<UnityEngine.GameObject> _effectPool = new List<UnityEngine.GameObject>();

    public UIEctypeUnlockShow(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower) { }

    public override void Active(object arg)
    {
        _tempGo = (UnityEngine.GameObject)arg;
        base.Active(arg);

    }

    public override void DeActive()
    {
        base.DeActive();
        foreach (UnityEngine.GameObject _go in _effectPool)
        {
            UnityEngine.Object.Destroy(_go);
        }
        _effectPool.Clear();
    }

    protected override void InitView()
    {
        m_UIInfo = FrameObj.GetComponent<UI_EctypeActUnlockShowUI>();
        // Includes inactive children; all tweens are disabled so none plays until PlayAnimation
        // selects a group.
        _tweens = m_UIInfo.GetComponentsInChildren<UITweener>(true);
        foreach (UITweener _tween in _tweens)
        {
            _tween.enabled = false;
        }
        base.InitView();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }

    public override void RefreshView()
    {
        base.RefreshView();
        InitShowData();
        PlayAnimation((int)Onoff.show);
        ShowBgEffect();
    }

    public override void Update()
    {
        base.Update();
        RefreshTime();
    }

    void InitShowData()
    {
        _beShow = true;
        _curTime = 0;
        // Unity's bool conversion skips repositioning when the anchor is null or already
        // destroyed.
        if (_tempGo)
        {
            m_UIInfo.transform.position = _tempGo.transform.position;
        }
        int passID = Mgr.Prop.WorldMap.m_passID;
        CData_EctypeStoryCfg_Element eletype = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passID);
        // Labels come from two lookups: pass id to story row, then that row's m_EctypeGID to the
        // world row.
        CData_EctypeWorldCfg_Element actData = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(eletype.m_EctypeGID);

        m_UIInfo.m_Label_ActNum.text = actData.m_EctypeFlagName;
        m_UIInfo.m_Label_ActName.text = actData.m_EctypeActOpenShow;
    }


    void ShowBgEffect()
    {
        Game.ResourceManager.Instance.TryGetResObj(_effectNameBg, new System.Action<UnityEngine.Object>(CreateBgEffect), resUseType: ResMgr.Resource.UFResUseType.None);
    }

    void CreateBgEffect(UnityEngine.Object obj)
    {
        // An effect that loads after the panel closed is not created, since DeActive has already
        // emptied the pool that would destroy it.
        if (!obj || !this.Actived)
        {
            return;
        }
        UnityEngine.GameObject _go = UnityEngine.Object.Instantiate(obj, m_UIInfo.transform.position, UnityEngine.Quaternion.identity) as UnityEngine.GameObject;

        // Renders the effect in front of the black backdrop.
        ChangeRenderQueue.SetGoBeforeTarget(_go, m_UIInfo.m_bg_black);

        _effectPool.Add(_go);
    }

    /// <summary>
    /// Restarts every tween in the group from its current value and disables running tweens of
    /// other groups. Only for the off group it finds the tween with the largest duration plus
    /// delay; with 0.3+0 and 0.2+0.2 the second (0.4 s) wins and gets DestroyTempGo as its finish
    /// callback. If the off group has no tweens, no callback is set.
    /// </summary>
    void PlayAnimation(int animGroup)
    {
        float _maxTime = 0;
        UITweener _lastTween = null;
        foreach (UITweener _tween in _tweens)
        {
            if (_tween.tweenGroup == animGroup)
            {
                _tween.SetStartToCurrentValue();
                _tween.ResetToBeginning();
                _tween.PlayForward();
                if (animGroup == (int)Onoff.off && _maxTime < (_tween.duration + _tween.delay))
                {
                    _maxTime = _tween.duration + _tween.delay;
                    _lastTween = _tween;
                }
            }
            else if (_tween.enabled)
            {
                _tween.enabled = false;
            }
        }
        if (_lastTween)
        {
            _lastTween.SetOnFinished(DestroyTempGo);
        }
    }

    void RefreshTime()
    {
        if (!_beShow)
        {
            return;
        }
        _curTime += UnityEngine.Time.deltaTime;
        // Strict comparison; clearing _beShow makes this closing branch run once per refresh.
        if (_curTime > _keepTime)
        {
            _beShow = false;
            PlayAnimation((int)Onoff.off);
            Mgr.UI.Root.ui_2D_Camera.SetActive(true);
            MapFrame mapFrame = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
            mapFrame.m_Leader.DeleteTitleObj();
        }
    }

    void DestroyTempGo()
    {
        // The null check lets the teardown run only once for a given anchor.
        if (_tempGo)
        {
            UnityEngine.Object.Destroy(_tempGo);
            _tempGo = null;
            DeActive();

            MapFrame mapFrame = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
            mapFrame.OnSetTrigger(true);
            
        }
    }


}
