/// <summary>
/// Looks up a container node and the tips label beneath it when InitView runs, and skips both
/// lookups if the script has no gameObject.
/// </summary>
public class UI_DailyTaskTipUI : UIScriptInfo
{
    public UnityEngine.GameObject m_uipos;
    public UILabel m_Label_Tips;
    public override void InitView()
    {
        if (this.gameObject == null)
            return;
        this.m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        this.m_Label_Tips = this.gameObject.transform.FindChild("m_uipos/m_Label_Tips").GetComponent<UILabel>();
    }
}
