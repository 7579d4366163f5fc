/*
 * Caches a title label and four background sprites, plus a back button, a picture anchor and a
 * list container from a nested ui_ItemFromPanel, all in public fields. InitView finds each one by
 * a path from this object's transform, and leaves all of them null if no GameObject is attached.
 */
using UnityEngine;

public  class UI_ItemFromInfoUI : UIScriptInfo
{                                   public UnityEngine.GameObject   m_uipos; 
               public UILabel  m_Label_ItemName; 
               public UISprite m_Sprite_bg1;          public UISprite m_Sprite_bg2;          public UISprite m_Sprite_bg4;          public UISprite m_Sprite_bgblack; 
    public UnityEngine.GameObject   m_Button_FromBack; 
    public UnityEngine.GameObject   m_View_ItemPicPos; 
    public UnityEngine.GameObject   m_panel_ItemFrom; 

    /// <summary>
    /// If a path no longer exists, FindChild returns null and the next member access throws, which
    /// stops InitView with the later fields unassigned.
    /// </summary>
    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject as UnityEngine.GameObject;
        m_Label_ItemName = this.gameObject.transform.FindChild("m_uipos/m_Label_ItemName").GetComponent<UILabel>() as UILabel;
        m_Sprite_bg1 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg1").GetComponent<UISprite>() as UISprite;
        m_Sprite_bg2 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg2").GetComponent<UISprite>() as UISprite;
        m_Sprite_bg4 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg4").GetComponent<UISprite>() as UISprite;
        m_Sprite_bgblack = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bgblack").GetComponent<UISprite>() as UISprite;
        m_Button_FromBack = this.gameObject.transform.FindChild("m_uipos/ui_ItemFromPanel/m_Button_FromBack").gameObject as UnityEngine.GameObject;
        m_View_ItemPicPos = this.gameObject.transform.FindChild("m_uipos/ui_ItemFromPanel/m_View_ItemPicPos").gameObject as UnityEngine.GameObject;
        // Two levels that are not stored, ui_ItemFromPanel and GameObject_ItemFromPanel, lie
        // between m_uipos and this node, so renaming either one breaks the lookup.
        m_panel_ItemFrom = this.gameObject.transform.FindChild("m_uipos/ui_ItemFromPanel/GameObject_ItemFromPanel/m_panel_ItemFrom").gameObject as UnityEngine.GameObject;
    }
}
