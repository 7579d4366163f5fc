/// <summary>
/// Finds m_Pos and the text label under it through the GameObject_pos node, which keeps no field,
/// and does nothing when the script has no gameObject.
/// </summary>
public class UI_EctypeHelpHeroLogoUI : UIScriptInfo
{
    public UnityEngine.GameObject m_Pos;
    public UILabel m_Label_text;
    public override void InitView()
    {
        if (this.gameObject == null)
            return;
        this.m_Pos = this.gameObject.transform.FindChild("GameObject_pos/m_Pos").gameObject;
        this.m_Label_text = this.gameObject.transform.FindChild("GameObject_pos/m_Pos/m_Label_text").GetComponent<UILabel>();
    }
}
