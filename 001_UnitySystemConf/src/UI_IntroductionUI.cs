/*
 * Caches references to named nodes of a panel hierarchy in public fields, so other code can reach
 * them without searching again. InitView finds each field by a slash-separated path that starts at
 * this object's own transform, and every field stays null until InitView runs.
 */
using UnityEngine;

public  class UI_IntroductionUI : UIScriptInfo
{                                   public UnityEngine.GameObject   m_uipos; 
               public UISprite m_Sprite_bg1;          public UISprite m_Sprite_bg2;          public UISprite m_Sprite_bg4; 
                                             public UnityEngine.GameObject  m_Panel; 
    public UnityEngine.GameObject   m_Button_Close; 
          public UnityEngine.GameObject   m_Button_Rule1;          public UnityEngine.GameObject   m_Button_Rule2; 
    public UnityEngine.GameObject   m_ScrollBar; 

    /// <summary>
    /// Returns early and leaves every field null when no GameObject is attached. Unity's overloaded
    /// == also counts a destroyed object as null. If a path is missing, FindChild returns null and
    /// the .gameObject or GetComponent call that follows throws.
    /// </summary>
    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject as UnityEngine.GameObject;
        m_Sprite_bg1 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg1").GetComponent<UISprite>() as UISprite;
        m_Sprite_bg2 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg2").GetComponent<UISprite>() as UISprite;
        m_Sprite_bg4 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg4").GetComponent<UISprite>() as UISprite;
        // The path passes through DragBox, but that node is not stored in a field.
        m_Panel = this.gameObject.transform.FindChild("m_uipos/DragBox/m_Panel").gameObject as UnityEngine.GameObject;
        m_Button_Close = this.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject as UnityEngine.GameObject;
        m_Button_Rule1 = this.gameObject.transform.FindChild("m_uipos/m_Button_Rule1").gameObject as UnityEngine.GameObject;
        m_Button_Rule2 = this.gameObject.transform.FindChild("m_uipos/m_Button_Rule2").gameObject as UnityEngine.GameObject;
        // Unlike the other nodes, the scroll bar is looked up beside m_uipos, not under it.
        m_ScrollBar = this.gameObject.transform.FindChild("m_ScrollBar").gameObject as UnityEngine.GameObject;
    }
}
