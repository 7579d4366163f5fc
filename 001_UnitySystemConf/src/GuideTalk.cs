/*
 * Shows a prompt that offers to go to the dark hunting activity. When activation completes, Create
 * either defers to a sweep info panel that is being created, by flagging it and hiding itself, or
 * wires the buttons. Cancel closes the prompt. Ok closes it, opens the dark hunting frame and
 * closes the ectype pass frame.
 */
using UnityEngine;

class GuideTalk : UIBasePanel
{
    GameObject m_guideTalk;
    UI_GuideTalkUI m_uiGuideTalk;
    public bool m_IsHaveGuildTalk = false;

    public GuideTalk(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        Create();
    }

    public void Create()
    {
        SweepInfo sweepInfo = Mgr.UI.GetPanel<SweepInfo>(FrameID.FRAME_ECTYPESWEEPINFO);
        // While the sweep info panel is being created, that panel records that a guide talk is
        // pending. This frame is then hidden and its buttons are left unwired.
        if (null != sweepInfo && sweepInfo.CreateFlag == true )
        {
            sweepInfo.HaveGuideTalk = true;
            this.FrameObj.SetActive(false);
            return;
        }
        
        m_guideTalk = FrameObj;
        if (null == m_guideTalk)
            return;

        m_uiGuideTalk = m_guideTalk.GetComponent<UI_GuideTalkUI>();
        if (null == m_uiGuideTalk)
            return;

        UIEventListener.Get(m_uiGuideTalk.m_Button_Cancel).onClick = CloseGuideTalk;
        UIEventListener.Get(m_uiGuideTalk.m_Button_Ok).onClick = OpenWarHunting;
    }

    public void CloseGuideTalk(GameObject go)
    {
        DeActive();
        m_IsHaveGuildTalk = false;
    }

    public void OpenWarHunting(GameObject go)
    {
        // Closing first deactivates this panel and clears m_IsHaveGuildTalk before the next frame
        // is activated.
        CloseGuideTalk(null);
        Mgr.UI.Active(FrameID.FRAME_WARACTDARKHUNTING, null, true, eUIPrioType.Prio_Default);
        Mgr.UI.DeActive(FrameID.ECTYPEPASS_FRAME);
    }
}
