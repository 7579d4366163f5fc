/// <summary>
/// Resolves a container, a black background sprite inside it, and two labels under
/// GameObject_ActName when InitView runs. That intermediate node has no field of its own, so both
/// label paths depend on its name.
/// </summary>
public class UI_EctypeActUnlockShowUI : UIScriptInfo
{
    public UnityEngine.GameObject m_uipos;
    public UISprite m_bg_black;
    public UILabel m_Label_ActNum;
    public UILabel m_Label_ActName;
    public override void InitView()
    {
        if (this.gameObject == null)
            return;
        this.m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        this.m_bg_black = this.gameObject.transform.FindChild("m_uipos/m_bg_black").GetComponent<UISprite>();
        this.m_Label_ActNum = this.gameObject.transform.FindChild("m_uipos/GameObject_ActName/m_Label_ActNum").GetComponent<UILabel>();
        this.m_Label_ActName = this.gameObject.transform.FindChild("m_uipos/GameObject_ActName/m_Label_ActName").GetComponent<UILabel>();
    }
}
