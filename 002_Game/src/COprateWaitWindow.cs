/*
 * Shows a blocking wait overlay using the UI_ReLoadingUI layout. On first creation it hides the
 * exit, waiting, tip and retry parts; on every activation it shows the black background and
 * spinner. Each use of m_UIinfo is guarded, so a frame without that component just shows nothing
 * extra.
 */
using UnityEngine;
class COprateWaitWindow : UIBasePanel
{
    public UI_ReLoadingUI m_UIinfo;
    public COprateWaitWindow(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }
    public override void Active(object arg)
    {
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        Creat();
        base.ActiveComplete();
        // m_UIinfo stays null when FrameObj has no UI_ReLoadingUI, so the overlay parts are only
        // shown when it exists.
        if (null != m_UIinfo)
        {
            m_UIinfo.m_Sprite_BlackBG.gameObject.SetActive(true);
            m_UIinfo.m_Sprite_juhua.gameObject.SetActive(true);
        }
    }
    public void Creat()
    {
        if (!BeCreate)
        {
            Initialization();
        }
    }

    void Initialization()
    {
        m_UIinfo = FrameObj.GetComponent<UI_ReLoadingUI>();
        frameObj.transform.localPosition = new Vector3(0.0f, 0.0f, -2000.0f);
        if (null != m_UIinfo)
        {
            m_UIinfo.m_Button_Exit.SetActive(false);
            m_UIinfo.m_Exit.SetActive(false);
            m_UIinfo.m_Waiting.SetActive(false);

            m_UIinfo.m_Label_Tips.gameObject.SetActive(false);
            m_UIinfo.m_Retry.SetActive(false);
        }
    }
    public override void DeActive()
    {
        base.DeActive();
    }

    public void Close()
    {
        DeActive();
    }


}
