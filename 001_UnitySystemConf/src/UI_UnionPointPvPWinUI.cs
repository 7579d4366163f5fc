/*
 * Looks up the widgets of a result panel when InitView runs. It stores child GameObjects, sprites
 * and labels of this component's GameObject in public fields. The lookups run in source order and
 * none depends on another. A missing path throws at its line and leaves the fields after it unset,
 * while a null gameObject leaves all of them untouched.
 */
using UnityEngine;


public class UI_UnionPointPvPWinUI : UIScriptInfo
{
   public  GameObject m_uipos;
   public  UISprite m_Sprite_BG;
   public  GameObject m_ButtoneOK;
   public  UILabel m_Label_UnionPointPvPWinText2;
   public  UILabel m_Label_UnionPointPvPGetNumRegular;
   public  UISprite m_Background_UnionPointPvPGetNumRegular;
   public  UILabel m_Label_UnionPointPvPGetNum;
   public  UISprite m_Background_UnionPointPvPGetNumGetNum;
   public  GameObject m_WinHeadBG;
   public  UILabel m_Label_VictoryTitle1;

   public override void InitView( )
   {
       if (this.gameObject == null) { return;}
        m_uipos = ((Transform)this.gameObject.transform.FindChild("m_uipos")).gameObject;
        m_Sprite_BG = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_Sprite_BG")).GetComponent<UISprite>();
        m_ButtoneOK = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_ButtoneOK")).gameObject;
        m_Label_UnionPointPvPWinText2 = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_Label_UnionPointPvPWinText2")).GetComponent<UILabel>();
        m_Label_UnionPointPvPGetNumRegular = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_Label_UnionPointPvPGetNumRegular")).GetComponent<UILabel>();
        // Each background sprite is a child of its label, so its path is the label's path plus one
        // segment. Moving a label in the hierarchy means changing both lines.
        m_Background_UnionPointPvPGetNumRegular = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_Label_UnionPointPvPGetNumRegular/m_Background_UnionPointPvPGetNumRegular")).GetComponent<UISprite>();
        m_Label_UnionPointPvPGetNum = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_Label_UnionPointPvPGetNum")).GetComponent<UILabel>();
        m_Background_UnionPointPvPGetNumGetNum = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_Label_UnionPointPvPGetNum/m_Background_UnionPointPvPGetNumGetNum")).GetComponent<UISprite>();
        // m_WinHeadBG and its title label are resolved from the root rather than under m_uipos, so
        // they are siblings of m_uipos. Moving them under m_uipos would break these two lookups.
        m_WinHeadBG = ((Transform)this.gameObject.transform.FindChild("m_WinHeadBG")).gameObject;
        m_Label_VictoryTitle1 = ((Transform)this.gameObject.transform.FindChild("m_WinHeadBG/m_Label_VictoryTitle1")).GetComponent<UILabel>();
   }
}
