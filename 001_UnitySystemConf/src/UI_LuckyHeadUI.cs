/*
 * InitView binds a title sprite and a hero-name label, both found under the m_uipos child; a
 * renamed node makes the chained lookup throw.
 */
using UnityEngine;

public class UI_LuckyHeadUI : UIScriptInfo 
{   
    public GameObject m_uipos;
    public UISprite m_Sprite_Title;
    public UILabel m_Label_heroname;

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject as GameObject; 
        m_Sprite_Title = (UISprite)gameObject.transform.FindChild("m_uipos/m_Sprite_Title").GetComponent<UISprite>(); 
        m_Label_heroname = (UILabel)gameObject.transform.FindChild("m_uipos/m_Label_heroname").GetComponent<UILabel>(); 
    } 
}
