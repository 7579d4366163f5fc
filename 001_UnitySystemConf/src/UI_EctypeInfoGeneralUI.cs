/// <summary>
/// Binds a top background, close and enter nodes, description and title labels, and two holder
/// nodes for the enemy lineup and reward items when InitView runs. Most lookups pass through
/// grouping nodes such as BGs, Introduce, EnemyTitle and RewardTitle that keep no field. m_Close,
/// m_Enter and m_Label_Title hang directly under the root.
/// </summary>
public class UI_EctypeInfoGeneralUI : UIScriptInfo
{
    public UISprite m_Sprite_TopBG;
    public UnityEngine.GameObject m_Close;
    public UILabel m_Label_Descript;
    public UnityEngine.GameObject m_EnemyLineup;
    public UnityEngine.GameObject m_RewardItem;
    public UnityEngine.GameObject m_Enter;
    public UILabel m_Label_Title;
    public override void InitView()
    {
        if (this.gameObject == null)
            return;
        this.m_Sprite_TopBG = this.gameObject.transform.FindChild("BGs/m_Sprite_TopBG").GetComponent<UISprite>();
        this.m_Close = this.gameObject.transform.FindChild("m_Close").gameObject;
        this.m_Label_Descript = this.gameObject.transform.FindChild("Introduce/m_Label_Descript").GetComponent<UILabel>();
        this.m_EnemyLineup = this.gameObject.transform.FindChild("EnemyTitle/m_EnemyLineup").gameObject;
        this.m_RewardItem = this.gameObject.transform.FindChild("RewardTitle/m_RewardItem").gameObject;
        this.m_Enter = this.gameObject.transform.FindChild("m_Enter").gameObject;
        this.m_Label_Title = this.gameObject.transform.FindChild("m_Label_Title").GetComponent<UILabel>();
    }
}
