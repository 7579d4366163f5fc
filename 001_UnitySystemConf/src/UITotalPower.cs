/*
 * Panel that pops up to count the shown power number from the value passed to Active up to the
 * hero's current total ability. Active stores the start value and the start times. ActiveComplete
 * then reads the UI component, starts the count and the tweens, and loads the effect. Update steps
 * the count every 0.04 seconds and closes the panel two seconds after Active. DeActive asks the
 * city main panel to refresh its own power display.
 */
using System;
using UnityEngine;
using Game;

class UITotalPower : UIBasePanel
{
    private float _bornTime;
    //传入的当前战力值
    private int _Num;
    private int nOldPower = 0;
    private int nNewPower = 0;
    private float fTimeTemp = 0;
    private int nAddVaule = 0;
    private UI_TotalPowerUI m_UIInfo;
    private bool bTimeStart = false;

    private GameObject effectObj;
    private string effectName = "common_ui_totalpower";

    public UITotalPower(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower) { }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        RefreshShow();
        //低配置显示星星闪烁特效关闭
        EffUtil.FilterLowPerfomanceObj(m_UIInfo.m_AllStar);
    }

    public override void Active(object arg)
    {
        _Num = (int)arg;
        base.Active(arg);
        _bornTime = Time.time;
        fTimeTemp = Time.time;
    }

    public override void DeActive()
    {
        base.DeActive();
        Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshTotalPower();
    }

    private void RefreshShow()
    {
        m_UIInfo = FrameObj.GetComponent<UI_TotalPowerUI>();

        nOldPower = _Num;
        m_UIInfo.m_Label_TotalPowerNum1.text = nOldPower.ToString();
        m_UIInfo.m_Label_TotalPowerNum2.text = nOldPower.ToString();
        nNewPower = Data_HeroProperty.GetData().TotalAbility();
        // The gain is spread over about 25 ticks: going from 1000 to 1500 gives 20 per tick. A
        // gain below 25 divides to 0, which is raised to 1 so the count still moves.
        nAddVaule = (nNewPower - nOldPower) / 25;
        if (nAddVaule == 0)
        {
            nAddVaule = 1;
        }
        bTimeStart = true;
        PlayTween();

        // Any effect left from an earlier showing is removed before a new one loads. PlayEffStart
        // then places the loaded object under the effect sprite.
        UnityEngine.Object.Destroy(effectObj);
        ResourceManager.Instance.AddTaskLoad(effectName, PlayEffStart);
    }

    /// <summary>
    /// 播放主体tween动作
    /// </summary>
    private void PlayTween()
    {
        UITweener[] tweens = m_UIInfo.m_uipos.GetComponents<UITweener>();
        foreach (UITweener tween in tweens)
        {
            tween.ignoreTimeScale = false;
            tween.ResetToBeginning();
            tween.PlayForward();
        }
    }

    private void PlayEffStart(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            return;
        }
        effectObj = UnityEngine.Object.Instantiate(obj, m_UIInfo.m_Sprite_Effect1.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effectObj, m_UIInfo.m_Sprite_Effect1);
        effectObj.transform.parent = m_UIInfo.m_Sprite_Effect1.transform;
        effectObj.transform.localScale = Vector3.one * 100;
    }

    public override void Update()
    {
        if (bTimeStart && Time.time - fTimeTemp > 0.04f)
        {
            // Once the count has reached or passed the target, it is pinned to the target and
            // counting stops.
            if (nOldPower >= nNewPower)
            {
                nOldPower = nNewPower;
                bTimeStart = false;
            }
            if (bTimeStart)
            {
                nOldPower += nAddVaule;
            }
            m_UIInfo.m_Label_TotalPowerNum1.text = nOldPower.ToString();
            m_UIInfo.m_Label_TotalPowerNum2.text = nOldPower.ToString();
            fTimeTemp = Time.time;
        }
        base.Update();
        //2s
        if (Time.time - _bornTime >= 2f)
        {
            DeActive();
        }
    }
}
