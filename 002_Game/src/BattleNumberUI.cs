/*
 * Binds the battle-number view: InitView takes the root label from the view's own object and the
 * other label and sprites from child objects found by name.
 */
using UnityEngine;
using Account.UserData;

public class BattleNumberUI : UIScriptInfo
{
    public UILabel m_BattleNumber;
    public UILabel m_Label;
    public UISprite m_Sprite_double_own;
    public UISprite m_Sprite_double_enemy;
    #region 界面初始化
    public override void InitView()
    {
        if (gameObject == null) { return; }
        m_BattleNumber = gameObject.GetComponent<UILabel>();
        // FindChild searches only direct children, so each named child must sit directly under
        // this object.
        m_Label = gameObject.transform.FindChild("m_Label").GetComponent<UILabel>();
        m_Sprite_double_own = gameObject.transform.FindChild("m_Sprite_double_own").GetComponent<UISprite>();
        m_Sprite_double_enemy = gameObject.transform.FindChild("m_Sprite_double_enemy").GetComponent<UISprite>();
    }
    #endregion
}
