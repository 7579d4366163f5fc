/// <summary>
/// Binds a menu's nodes: four entries under Buttonpos inside a panel, some with background and
/// point sprites, and a toggle button under OpenStatus carrying plus, black background and red
/// marker sprites. InitView resolves them in declaration order from the script's gameObject. A
/// missing parent node makes the first path that needs it throw, which stops all the lookups after
/// it.
/// </summary>
public class UI_EctypeMenuUI : UIScriptInfo
{
    public UnityEngine.GameObject m_uipos;
    public UnityEngine.GameObject m_Panel;
    public UnityEngine.GameObject m_Lead;
    public UISprite m_Background_Lead;
    public UISprite m_Sprite_LeadPoint;
    public UnityEngine.GameObject m_HeroList;
    public UISprite m_Sprite_HeroListPoint;
    public UnityEngine.GameObject m_bag;
    public UnityEngine.GameObject m_Task;
    public UISprite m_Background_Task;
    public UISprite m_Sprite_TaskPoint;
    public UnityEngine.GameObject m_Button_mainlistOpend;
    public UISprite m_Sprite_plus;
    public UISprite m_Sprite_bgblack;
    public UISprite m_Sprite_mainlistRed;
    public override void InitView()
    {
        if (this.gameObject == null)
            return;
        this.m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        this.m_Panel = this.gameObject.transform.FindChild("m_uipos/m_Panel").gameObject;
        // Each entry under Buttonpos is fetched as a node and its sprites as components. m_Lead
        // and m_Task each have a background and a point sprite, m_HeroList has only a point
        // sprite, and m_bag has none, so the entries do not share one child layout.
        this.m_Lead = this.gameObject.transform.FindChild("m_uipos/m_Panel/Buttonpos/m_Lead").gameObject;
        this.m_Background_Lead = this.gameObject.transform.FindChild("m_uipos/m_Panel/Buttonpos/m_Lead/m_Background_Lead").GetComponent<UISprite>();
        this.m_Sprite_LeadPoint = this.gameObject.transform.FindChild("m_uipos/m_Panel/Buttonpos/m_Lead/m_Sprite_LeadPoint").GetComponent<UISprite>();
        this.m_HeroList = this.gameObject.transform.FindChild("m_uipos/m_Panel/Buttonpos/m_HeroList").gameObject;
        this.m_Sprite_HeroListPoint = this.gameObject.transform.FindChild("m_uipos/m_Panel/Buttonpos/m_HeroList/m_Sprite_HeroListPoint").GetComponent<UISprite>();
        this.m_bag = this.gameObject.transform.FindChild("m_uipos/m_Panel/Buttonpos/m_bag").gameObject;
        this.m_Task = this.gameObject.transform.FindChild("m_uipos/m_Panel/Buttonpos/m_Task").gameObject;
        this.m_Background_Task = this.gameObject.transform.FindChild("m_uipos/m_Panel/Buttonpos/m_Task/m_Background_Task").GetComponent<UISprite>();
        this.m_Sprite_TaskPoint = this.gameObject.transform.FindChild("m_uipos/m_Panel/Buttonpos/m_Task/m_Sprite_TaskPoint").GetComponent<UISprite>();
        // OpenStatus is a sibling of m_Panel rather than a child of it, so these four paths stay
        // the same if the panel subtree is restructured.
        this.m_Button_mainlistOpend = this.gameObject.transform.FindChild("m_uipos/OpenStatus/m_Button_mainlistOpend").gameObject;
        this.m_Sprite_plus = this.gameObject.transform.FindChild("m_uipos/OpenStatus/m_Button_mainlistOpend/m_Sprite_plus").GetComponent<UISprite>();
        this.m_Sprite_bgblack = this.gameObject.transform.FindChild("m_uipos/OpenStatus/m_Button_mainlistOpend/m_Sprite_bgblack").GetComponent<UISprite>();
        this.m_Sprite_mainlistRed = this.gameObject.transform.FindChild("m_uipos/OpenStatus/m_Button_mainlistOpend/m_Sprite_mainlistRed").GetComponent<UISprite>();
    }
}
