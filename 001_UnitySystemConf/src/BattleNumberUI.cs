/// <summary>
/// Binds the combo display's widgets at runtime: InitView does nothing when gameObject is null,
/// takes the number label from this object itself and finds the child label and the own and enemy
/// combo sprites by their child names.
/// </summary>
public class BattleNumberUI : UIScriptInfo
{
    public UILabel m_BattleNumber; // combo number
    public UILabel m_Label; // combo 
    //连招积分UI
    public UISprite m_Sprite_double_own; //己方的连招
    public UISprite m_Sprite_double_enemy; // 敌方的连招

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }

        m_BattleNumber = gameObject.GetComponent<UILabel>();
        m_Label = gameObject.transform.FindChild("m_Label").GetComponent<UILabel>();
        m_Sprite_double_own = gameObject.transform.FindChild("m_Sprite_double_own").GetComponent<UISprite>();
        m_Sprite_double_enemy = gameObject.transform.FindChild("m_Sprite_double_enemy").GetComponent<UISprite>();
    }
}
