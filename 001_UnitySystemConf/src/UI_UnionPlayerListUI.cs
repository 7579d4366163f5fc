/*
 * Caches references to the parts of a list screen. InitView resolves child paths under this
 * component's GameObject into public GameObject, UISprite and UILabel fields that other code fills
 * in or wires to handlers. Each assignment is independent of the others, and every path must exist
 * in the hierarchy.
 */
using UnityEngine;


public class UI_UnionPlayerListUI : UIScriptInfo
{
   public  GameObject m_uipos;
   public  GameObject m_PlayerListPos;
   public  UILabel m_Label_PlayrerNum1;
   public  UILabel m_Label_PlayrerNum2;
   public  UISprite m_Sprite_Bg3;
   public  GameObject m_TopTitle;
   public  UISprite m_Sprite_TopBG;
   public  UILabel m_Label_Title;
   public  GameObject m_Button_Close;
   public  GameObject m_Button_AbilityRank;
   public  GameObject m_Button_ContriRank;

   /// <summary>
   /// Returns without touching any field when gameObject is null, so code that reads the fields
   /// afterwards can meet null values.
   /// </summary>
   public override void InitView( )
   {
       if (this.gameObject == null) { return;}
        m_uipos = ((Transform)this.gameObject.transform.FindChild("m_uipos")).gameObject;
        m_PlayerListPos = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_PlayerListPos")).gameObject;
        // Both count labels hang under GameObject_OnlineNum, a node that is only a path segment
        // and is not kept in a field.
        m_Label_PlayrerNum1 = ((Transform)this.gameObject.transform.FindChild("m_uipos/GameObject_OnlineNum/m_Label_PlayrerNum1")).GetComponent<UILabel>();
        m_Label_PlayrerNum2 = ((Transform)this.gameObject.transform.FindChild("m_uipos/GameObject_OnlineNum/m_Label_PlayrerNum2")).GetComponent<UILabel>();
        m_Sprite_Bg3 = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_Sprite_Bg3")).GetComponent<UISprite>();
        m_TopTitle = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_TopTitle")).gameObject;
        m_Sprite_TopBG = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG")).GetComponent<UISprite>();
        m_Label_Title = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_Title")).GetComponent<UILabel>();
        // The close button is nested inside m_TopTitle, two levels below m_uipos. The two rank
        // buttons sit directly under m_uipos.
        m_Button_Close = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_Close")).gameObject;
        m_Button_AbilityRank = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_Button_AbilityRank")).gameObject;
        m_Button_ContriRank = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_Button_ContriRank")).gameObject;

   }
}
