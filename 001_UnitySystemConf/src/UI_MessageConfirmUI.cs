/*
 * InitView binds a confirmation dialog: a message label, a confirm button with its caption and a
 * cancel button, all under m_uipos.
 */
using UnityEngine;

public class UI_MessageConfirmUI : UIScriptInfo 
{   
    public GameObject m_uipos;
    public GameObject m_Button_BuyDiamond;
    public UILabel m_Label_BuyDiamond;
    public GameObject m_Button_BuyCancel;
    public UILabel m_Label_MessageConfirmText;
    public UISprite m_Sprite_bgblack;

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject as GameObject; 
        // Buttons are cached as GameObjects, not components, and this class attaches no click
        // handling to them.
        m_Button_BuyDiamond = gameObject.transform.FindChild("m_uipos/m_Button_BuyDiamond").gameObject as GameObject; 
        m_Label_BuyDiamond = (UILabel)gameObject.transform.FindChild("m_uipos/m_Button_BuyDiamond/m_Label_BuyDiamond").GetComponent<UILabel>(); 
        m_Button_BuyCancel = gameObject.transform.FindChild("m_uipos/m_Button_BuyCancel").gameObject as GameObject; 
        m_Label_MessageConfirmText = (UILabel)gameObject.transform.FindChild("m_uipos/m_Label_MessageConfirmText").GetComponent<UILabel>(); 
        // The black background is reached through GameObject_bgm, an intermediate node that gets
        // no field, so renaming it breaks this lookup.
        m_Sprite_bgblack = (UISprite)gameObject.transform.FindChild("m_uipos/GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>(); 
    } 
}
