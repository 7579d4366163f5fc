/*
 * Shows one C2DTalk as a single "name: text" line taken from stage 1 of its talk, and closes the
 * frame after the talk's duration. An empty label marks a bubble that has not been filled yet:
 * Active clears the label, and Update fills it and then counts time until startTm + durTm is
 * passed.
 */
using UnityEngine;
using UnitySystemConf;

internal class TalkAnimation:UIBasePanel
{
    private C2DTalk m_talkData;
    private UI_TalkAnimationUI m_uiTalkData;
    private float m_curTm;
    public TalkAnimation(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }

    public override void Active(object arg)
    {
        if (arg != null)
        {
            // A null arg keeps the previous data.
            m_talkData = (C2DTalk)arg;
        }
        base.Active(arg);
        if (null != m_uiTalkData)
        {
            m_uiTalkData.m_Label_talk.text = "";
        }
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }

    protected override void InitView()
    {
        base.InitView();
        m_uiTalkData = FrameObj.GetComponent<UI_TalkAnimationUI>();
    }

    public override void Update()
    {
        if (!m_uiTalkData)
        {
            DeActive();
            return;
        }

        if (null == m_talkData)
            return;
        m_curTm += Time.deltaTime;
        if ("" == m_uiTalkData.m_Label_talk.text)
        {
            CData_Talk_Element TK = CData_Talk.GetInstance().GetValue_ByTalkIDAndTalkStage(m_talkData.talkID, 1);
            // On a failed lookup the label stays empty, so the lookup is retried on the next
            // frame.
            if (TK.GetError())
                return;
            string name = TK.m_Name;
            // Every "player" in the speaker name is replaced with the trimmed player name.
            if (name.Contains("player"))
            {
                name = CTools.Instance().GetStrTextTrim(SystemData.m_strName);
                name = TK.m_Name.Replace("player", name);
            }
            string msg = name + ": " +TK.m_TalkString;
            m_uiTalkData.m_Label_talk.text = msg;
            FrameObj.SetActive(true);    
            // The clock restarts at startTm when the text appears, so the bubble stays up for
            // about durTm seconds: a start of 10 and a duration of 3 close it once the clock
            // passes 13.
            m_curTm =  m_talkData.startTm;
        }

        if (m_talkData.durTm + m_talkData.startTm < m_curTm)
        {
            DeActive();
            m_uiTalkData.m_Label_talk.text = "";
            m_talkData = null;
            m_curTm = 0;
        }
    }

}
