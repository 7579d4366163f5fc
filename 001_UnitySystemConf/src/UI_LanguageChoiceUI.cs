/*
 * Caches the nodes of a screen under m_uipos: a background node, a button container, one
 * m_Button_CountryName with three child sprites, and a back node. InitView finds each one by a
 * fixed path from this object's transform, and leaves all of them null if no GameObject is
 * attached.
 */
using UnityEngine;

public  class UI_LanguageChoiceUI : UIScriptInfo
{                                   public UnityEngine.GameObject   m_uipos; 
          public UnityEngine.GameObject   m_LanguageMainbgm; 
    public UnityEngine.GameObject   m_Buttonpos; 
          /// <summary>
          /// Only this single country button is looked up; any others added under m_Buttonpos are
          /// not referenced by these fields.
          /// </summary>
          public UnityEngine.GameObject   m_Button_CountryName; 
               public UISprite m_Sprite_CountryName;          public UISprite m_Background_CountryName;          public UISprite m_Background_Select; 
    public UnityEngine.GameObject   m_Back; 

    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject as UnityEngine.GameObject;
        m_LanguageMainbgm = this.gameObject.transform.FindChild("m_uipos/m_LanguageMainbgm").gameObject as UnityEngine.GameObject;
        m_Buttonpos = this.gameObject.transform.FindChild("m_uipos/m_Buttonpos").gameObject as UnityEngine.GameObject;
        m_Button_CountryName = this.gameObject.transform.FindChild("m_uipos/m_Buttonpos/m_Button_CountryName").gameObject as UnityEngine.GameObject;
        m_Sprite_CountryName = this.gameObject.transform.FindChild("m_uipos/m_Buttonpos/m_Button_CountryName/m_Sprite_CountryName").GetComponent<UISprite>() as UISprite;
        m_Background_CountryName = this.gameObject.transform.FindChild("m_uipos/m_Buttonpos/m_Button_CountryName/m_Background_CountryName").GetComponent<UISprite>() as UISprite;
        m_Background_Select = this.gameObject.transform.FindChild("m_uipos/m_Buttonpos/m_Button_CountryName/m_Background_Select").GetComponent<UISprite>() as UISprite;
        // m_Back is kept as a bare GameObject, a sibling of m_Buttonpos rather than a child of it.
        m_Back = this.gameObject.transform.FindChild("m_uipos/m_Back").gameObject as UnityEngine.GameObject;
    }
}
