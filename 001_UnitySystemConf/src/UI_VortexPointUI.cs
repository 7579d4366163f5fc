/*
 * Binds this view's widget fields by looking up child objects by name under its own transform,
 * overwriting any references already in the public fields; InitView must run before the fields are
 * read.
 */
using UnityEngine;

public class UI_VortexPointUI : UIScriptInfo
{
    public UISprite m_Sprite_PointBg;
    public UISprite m_Sprite_PointBgWin;
    public GameObject m_GameObject_star;
    public UISprite m_Sprite_star1;
    public UISprite m_Sprite_star2;
    public UISprite m_Sprite_star3;
    public UILabel m_Label_EnterCondition;
    public GameObject m_BossHerdPos;
    public UISprite m_Sprite_BossPointBg;
    public UISprite m_Sprite_BossPointBgWin;

    public override void InitView()
    {
        // With no gameObject the lookups are skipped and every field keeps its previous value.
        if (gameObject == null)
        {
            return;
        }

        // A missing child makes FindChild return null, so the chained GetComponent call throws and
        // the later fields stay unassigned.
        m_Sprite_PointBg = gameObject.transform.FindChild("m_Sprite_PointBg").GetComponent<UISprite>();
        m_Sprite_PointBgWin = gameObject.transform.FindChild("m_Sprite_PointBgWin").GetComponent<UISprite>();
        // This node and m_BossHerdPos keep the GameObject itself rather than a component.
        m_GameObject_star = gameObject.transform.FindChild("m_GameObject_star").gameObject;
        // Slash-separated paths reach the star sprites nested inside m_GameObject_star.
        m_Sprite_star1 = gameObject.transform.FindChild("m_GameObject_star/m_Sprite_star1").GetComponent<UISprite>();
        m_Sprite_star2 = gameObject.transform.FindChild("m_GameObject_star/m_Sprite_star2").GetComponent<UISprite>();
        m_Sprite_star3 = gameObject.transform.FindChild("m_GameObject_star/m_Sprite_star3").GetComponent<UISprite>();
        m_Label_EnterCondition = gameObject.transform.FindChild("m_Label_EnterCondition").GetComponent<UILabel>();
        m_BossHerdPos = gameObject.transform.FindChild("m_BossHerdPos").gameObject;
        m_Sprite_BossPointBg = gameObject.transform.FindChild("m_Sprite_BossPointBg").GetComponent<UISprite>();
        m_Sprite_BossPointBgWin = gameObject.transform.FindChild("m_Sprite_BossPointBgWin").GetComponent<UISprite>();
    }
}
