/*
 * Blocking wait panel that shows a black background and spinner while an operation runs. On first
 * creation it hides the exit, retry, waiting and tip elements, and each activation turns the
 * background and spinner on. If the prefab lacks UI_ReLoadingUI, the null checks leave the panel
 * showing none of these parts.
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

    private void Initialization()
    {
        m_UIinfo = FrameObj.GetComponent<UI_ReLoadingUI>();
        // Pushed to z -2000 so it draws in front of other UI.
        frameObj.transform.localPosition = new Vector3(0, 0, -2000);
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
