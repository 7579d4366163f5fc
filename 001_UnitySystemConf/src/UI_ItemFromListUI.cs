/*
 * Caches the labels, button and sprites of one entry view in public fields for other code to fill
 * in. InitView finds each by a fixed path from this object's transform. One label is a direct
 * child of the root, and the rest sit under m_uipos. The shop name label sits under an extra
 * GameObject_ShopPos node that is not stored. If no GameObject is attached, every field stays
 * null.
 */
using UnityEngine;

public  class UI_ItemFromListUI : UIScriptInfo
{



               /// <summary>
               /// This label is declared and looked up first, but unlike the others it is a direct
               /// child of the root, not of m_uipos.
               /// </summary>
               public UILabel  m_Label_ItemFromString; 
                                   public UnityEngine.GameObject   m_uipos; 
               public UILabel  m_Label_FubenTitle;          public UILabel  m_Label_FubenLevel;          public UILabel  m_Label_Untapped;          public UILabel  m_Label_Going; 
    public UnityEngine.GameObject   m_Button_GoingBT; 
    /// <summary>
    /// The three ActivityPos sprites are separate fields, not an array, so each one is looked up by
    /// its own fixed path.
    /// </summary>
    public UnityEngine.GameObject   m_View_MonsterPicPos;          public UISprite m_Sprite_ActivityPos1;          public UISprite m_Sprite_ActivityPos2;          public UISprite m_Sprite_ActivityPos3; 
               public UILabel  m_Label_ShopName; 

    /// <summary>
    /// GetComponent yields null when a node lacks the requested component, while a missing node
    /// throws on the access that follows FindChild.
    /// </summary>
    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        m_Label_ItemFromString = this.gameObject.transform.FindChild("m_Label_ItemFromString").GetComponent<UILabel>() as UILabel;
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject as UnityEngine.GameObject;
        m_Label_FubenTitle = this.gameObject.transform.FindChild("m_uipos/m_Label_FubenTitle").GetComponent<UILabel>() as UILabel;
        m_Label_FubenLevel = this.gameObject.transform.FindChild("m_uipos/m_Label_FubenLevel").GetComponent<UILabel>() as UILabel;
        m_Label_Untapped = this.gameObject.transform.FindChild("m_uipos/m_Label_Untapped").GetComponent<UILabel>() as UILabel;
        m_Label_Going = this.gameObject.transform.FindChild("m_uipos/m_Label_Going").GetComponent<UILabel>() as UILabel;
        m_Button_GoingBT = this.gameObject.transform.FindChild("m_uipos/m_Button_GoingBT").gameObject as UnityEngine.GameObject;
        m_View_MonsterPicPos = this.gameObject.transform.FindChild("m_uipos/m_View_MonsterPicPos").gameObject as UnityEngine.GameObject;
        m_Sprite_ActivityPos1 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_ActivityPos1").GetComponent<UISprite>() as UISprite;
        m_Sprite_ActivityPos2 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_ActivityPos2").GetComponent<UISprite>() as UISprite;
        m_Sprite_ActivityPos3 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_ActivityPos3").GetComponent<UISprite>() as UISprite;
        // GameObject_ShopPos is passed through but not cached, so this class holds no reference
        // for switching that whole group.
        m_Label_ShopName = this.gameObject.transform.FindChild("m_uipos/GameObject_ShopPos/m_Label_ShopName").GetComponent<UILabel>() as UILabel;
    }
}
