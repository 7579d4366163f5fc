/*
 * Binds a VIP reward claim dialog. Under m_uipos it caches an item group whose ItemPos child
 * serves as an anchor, and a confirm button with its label; under a sibling uibgpos node it caches
 * four background sprites.
 */
using UnityEngine;

public class UI_MonthRewardVIPGetUI : UIScriptInfo 
{   
    public GameObject m_uipos;
    public GameObject m_GameObject_GetItem;
    public GameObject m_GameObject_ItemPos;
    public GameObject m_Button_Confirm;
    public UILabel m_Label;
    public UISprite m_Sprite_bg1;
    public UISprite m_Sprite_bg2;
    public UISprite m_Sprite_bg4;
    public UISprite m_Sprite_bgblack;

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject as GameObject; 
        m_GameObject_GetItem = gameObject.transform.FindChild("m_uipos/m_GameObject_GetItem").gameObject as GameObject; 
        // The item anchor is two levels deep, inside m_GameObject_GetItem, and both levels are
        // cached.
        m_GameObject_ItemPos = gameObject.transform.FindChild("m_uipos/m_GameObject_GetItem/m_GameObject_ItemPos").gameObject as GameObject; 
        m_Button_Confirm = gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject as GameObject; 
        m_Label = (UILabel)gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Label").GetComponent<UILabel>(); 
        // The backgrounds live under uibgpos, a sibling of m_uipos that gets no field, so moving
        // or hiding m_uipos does not move or hide them.
        m_Sprite_bg1 = (UISprite)gameObject.transform.FindChild("uibgpos/m_Sprite_bg1").GetComponent<UISprite>(); 
        m_Sprite_bg2 = (UISprite)gameObject.transform.FindChild("uibgpos/m_Sprite_bg2").GetComponent<UISprite>(); 
        m_Sprite_bg4 = (UISprite)gameObject.transform.FindChild("uibgpos/m_Sprite_bg4").GetComponent<UISprite>(); 
        m_Sprite_bgblack = (UISprite)gameObject.transform.FindChild("uibgpos/m_Sprite_bgblack").GetComponent<UISprite>(); 
    } 
}
