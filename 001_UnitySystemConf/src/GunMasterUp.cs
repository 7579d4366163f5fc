/*
 * Shows the gun-master level-up popup. ActiveComplete replays the scale tween and fills the
 * current and next master-level labels. Update accumulates elapsed time, so Confirm closes the
 * panel only after 2 seconds since Active.
 */
using UnityEngine;
class GunMasterUp : UIBasePanel
{
    UI_GunMasterUpUI m_uiGunMasterUp;

    /// <summary>
    /// Seconds since the last Active, accumulated in Update. m_gapTm is the wait before Confirm
    /// works.
    /// </summary>
    float m_gapStartTm = 0;
    float m_gapTm = 2.0f;
    public GunMasterUp(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName,impower)
    {

    }

    public override void Active(object arg)
    {
        base.Active(arg);
        // Guarded because the view component may not be assigned yet, and the confirm label is
        // hidden on each activation.
        if (m_uiGunMasterUp)
            m_uiGunMasterUp.m_Label_Confirm.gameObject.SetActive(false);
        m_gapStartTm = 0;
    }
    public override void DeActive()
    {
        base.DeActive();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        RefreshAnimation();
        Refresh();
    }

    protected override void InitView()
    {
        base.InitView();

        m_uiGunMasterUp = FrameObj.GetComponent<UI_GunMasterUpUI>();

        UIEventListener.Get(m_uiGunMasterUp.m_Button_Confirm).onClick = OnConfirmClicked;
    }

    public void OnConfirmClicked(GameObject go)
    {
        // Clicks within m_gapTm seconds of activation are ignored. A click at 1.5 s does nothing,
        // and one at 2.1 s closes the panel.
        if (m_gapTm > m_gapStartTm)
        {
            return;
        }
        m_gapStartTm = 0;

        DeActive();
    }

    public void RefreshAnimation()
    {
        TweenScale _ts = m_uiGunMasterUp.m_uipos.GetComponent<TweenScale>();
        if (_ts)
        {
            _ts.enabled = true;
            _ts.ResetToBeginning();
            _ts.PlayForward();
        }
    }
    public void Refresh()
    {
        if (!m_uiGunMasterUp)
        {
            return;
        }

        CData_AttributeName_Element txfmtt = DataHelper.GetValue_ByIndex_AttributeName("GunMainMasterLvl");
        if (txfmtt.GetError() == false)
        {
            string _txt = txfmtt.m_Name;

            // The same template formats the previous level (current minus 1) and the current
            // level, giving before and after titles.
            _txt = string.Format(_txt, GunSkillData.GetInstance().GetCurMasterLv() - 1);
            m_uiGunMasterUp.m_Label_CurProTitle.text = _txt;
            m_uiGunMasterUp.m_Label_CurProNum.text = GunSkillData.GetInstance().GetMasterPromotion(true, true);

            string _txt1 = txfmtt.m_Name;
            _txt1 = string.Format(_txt1, GunSkillData.GetInstance().GetCurMasterLv());
            m_uiGunMasterUp.m_Label_NextProTitle.text = _txt1;
            m_uiGunMasterUp.m_Label_NextProNum.text = GunSkillData.GetInstance().GetMasterPromotion(false, true);
        }
    }

    public override void Update()
    {
        base.Update();

        m_gapStartTm += Time.deltaTime;
    }
}
