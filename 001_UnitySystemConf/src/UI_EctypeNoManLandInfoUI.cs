/// <summary>
/// Binds an info panel's widgets under GameObject_pos: a model rotation sprite and model position
/// node, close and enter nodes, a reward item position, and labels for the name, level, three
/// difficulty types, kill score, added property value and description. InitView fills them in
/// declaration order. A missing node throws at its own lookup and leaves the later fields,
/// including m_GameObject_ModelPos, unassigned.
/// </summary>
public class UI_EctypeNoManLandInfoUI : UIScriptInfo
{
    public UISprite m_Sprite_ModelRot;
    public UnityEngine.GameObject m_Close;
    public UILabel m_Label_AddValueProperty;
    public UnityEngine.GameObject m_RewardItemPos;
    public UnityEngine.GameObject m_Enter;
    public UILabel m_Label_EctypeName;
    public UILabel m_Label_MonsterLv;
    public UILabel m_Label_MonsterDiffType1;
    public UILabel m_Label_MonsterDiffType2;
    public UILabel m_Label_MonsterDiffType3;
    public UILabel m_Label_KillScore;
    public UILabel m_Label_Descript;
    public UnityEngine.GameObject m_GameObject_ModelPos;
    public override void InitView()
    {
        if (this.gameObject == null)
            return;
        // Every path starts at GameObject_pos, which keeps no field. If that node is renamed,
        // FindChild returns null here and the GetComponent call on it throws before any field is
        // set.
        this.m_Sprite_ModelRot = this.gameObject.transform.FindChild("GameObject_pos/m_Sprite_ModelRot").GetComponent<UISprite>();
        this.m_Close = this.gameObject.transform.FindChild("GameObject_pos/m_Close").gameObject;
        this.m_Label_AddValueProperty = this.gameObject.transform.FindChild("GameObject_pos/m_Label_AddValueProperty").GetComponent<UILabel>();
        this.m_RewardItemPos = this.gameObject.transform.FindChild("GameObject_pos/RewardTitle/m_RewardItemPos").gameObject;
        this.m_Enter = this.gameObject.transform.FindChild("GameObject_pos/m_Enter").gameObject;
        this.m_Label_EctypeName = this.gameObject.transform.FindChild("GameObject_pos/m_Label_EctypeName").GetComponent<UILabel>();
        this.m_Label_MonsterLv = this.gameObject.transform.FindChild("GameObject_pos/m_Label_MonsterLv").GetComponent<UILabel>();
        // The three difficulty labels share the GameObject_MonsterDiffType parent and are kept as
        // three fields numbered 1 to 3.
        this.m_Label_MonsterDiffType1 = this.gameObject.transform.FindChild("GameObject_pos/GameObject_MonsterDiffType/m_Label_MonsterDiffType1").GetComponent<UILabel>();
        this.m_Label_MonsterDiffType2 = this.gameObject.transform.FindChild("GameObject_pos/GameObject_MonsterDiffType/m_Label_MonsterDiffType2").GetComponent<UILabel>();
        this.m_Label_MonsterDiffType3 = this.gameObject.transform.FindChild("GameObject_pos/GameObject_MonsterDiffType/m_Label_MonsterDiffType3").GetComponent<UILabel>();
        this.m_Label_KillScore = this.gameObject.transform.FindChild("GameObject_pos/m_Label_KillScore").GetComponent<UILabel>();
        this.m_Label_Descript = this.gameObject.transform.FindChild("GameObject_pos/InfoTitle/m_Label_Descript").GetComponent<UILabel>();
        this.m_GameObject_ModelPos = this.gameObject.transform.FindChild("GameObject_pos/m_GameObject_ModelPos").gameObject;
    }
}
