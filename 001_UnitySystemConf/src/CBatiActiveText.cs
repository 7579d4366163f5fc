/*
 * Shows a UI label anchored to a world position. Active takes that position, projects a point half
 * a unit below it through the main camera into the UI camera's space, places the frame there and
 * replays its tweens. Update then repeats the projection every frame, so the label follows camera
 * movement.
 */
using UnityEngine;

internal class CBatiActiveText : UIBasePanel
{
    private Camera m_uiCamera;

    private Vector3 m_orgPos;

    public CBatiActiveText(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        base.Active(arg);

        // The argument is unboxed as a Vector3, so null or any other type throws here.
        Vector3 arg1 = (Vector3)arg;
        this.m_orgPos = arg1;
        Vector3 pos = Camera.main.WorldToScreenPoint(arg1 + new Vector3(0, -0.5f, 0));

        if (!this.m_uiCamera)
        {
            this.m_uiCamera = StaticMethod.GetUICamera();
        }

        Vector3 uiPos = this.m_uiCamera.ScreenToWorldPoint(pos);
        //设置战报位置
        this.frameObj.transform.position = uiPos;
        this.playTween();

    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }

    private void updatePos()
    {
        if (null != this.m_uiCamera && Camera.main != null)
        {
            Vector3 pos = Camera.main.WorldToScreenPoint(m_orgPos + new Vector3(0f, -0.5f, 0));
            Vector3 uiPos = this.m_uiCamera.ScreenToWorldPoint(pos);
            this.frameObj.transform.position = uiPos;
        }
    }

    public override void Update()
    {
        this.updatePos();
    }

    private void playTween()
    {
        if (null == FrameObj)
        {
            return;
        }
        UITweener[] tws = FrameObj.GetComponentsInChildren<UITweener>();
        foreach (UITweener item in tws)
        {
            // Each tween is reset first, so a reused panel replays from its start values.
            item.ResetToBeginning();
            item.PlayForward();
        }
    }

}
