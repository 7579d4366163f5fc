/*
 * Binds a member-row view. InitView walks a fixed set of slash-separated child paths under this
 * component's own GameObject. It stores the matching GameObjects, UISprites and UILabels in public
 * fields for other code to read and fill. No lookup uses another field, so the order of the
 * assignments does not change the result. Every path must be present, because the result of
 * FindChild is used without a check.
 */
using UnityEngine;


public class UI_UnionPlayerInfoUI : UIScriptInfo
{
   public  GameObject m_uipos;
   public  UISprite m_Sprite_Bg3;
   public  GameObject m_HeroIconPos;
   public  UISprite m_Sprite_lvbg;
   public  UISprite m_Hero_HeadIcon;
   public  UISprite m_Sprite_quality;
   public  UILabel m_Label_PowerNum;
   public  GameObject m_GameObject_Invite;
   public  GameObject m_Button_Agree;
   public  GameObject m_Button_Refuse;
   public  GameObject m_GameObject_UnionDec;
   public  UILabel m_Label_LastTimeNum;
   public  UILabel m_Label_ContributionNUm;
   public  UILabel m_Label_UnionPositionName;
   public  UILabel m_Label_PlayerName;
   public  GameObject m_Button_PlayerInfo;
   public  GameObject m_GameObject_NextLeaderChoice;
   public  UILabel m_Label_lv;
   public  GameObject m_Button_UnionGivePower;
   public  GameObject m_Button_UnionGetPower;

   /// <summary>
   /// When gameObject is null the method returns before any lookup, so each field keeps whatever it
   /// held before. Otherwise every field is overwritten on each call.
   /// </summary>
   public override void InitView( )
   {
       if (this.gameObject == null) { return;}
        // Paths are relative to this object's transform, and each slash goes one level down.
        // "m_uipos/m_HeroIconPos/m_Sprite_lvbg" therefore names a grandchild of m_uipos. If any
        // segment is missing, FindChild returns null and the following .gameObject or GetComponent
        // call throws, leaving the later fields unassigned.
        m_uipos = ((Transform)this.gameObject.transform.FindChild("m_uipos")).gameObject;
        m_Sprite_Bg3 = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_Sprite_Bg3")).GetComponent<UISprite>();
        m_HeroIconPos = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_HeroIconPos")).gameObject;
        m_Sprite_lvbg = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_HeroIconPos/m_Sprite_lvbg")).GetComponent<UISprite>();
        m_Hero_HeadIcon = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_HeroIconPos/m_Hero_HeadIcon")).GetComponent<UISprite>();
        m_Sprite_quality = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_HeroIconPos/m_Sprite_quality")).GetComponent<UISprite>();
        // GameObject_Power is only a path segment with no field of its own, so renaming that node
        // in the hierarchy still breaks this lookup.
        m_Label_PowerNum = ((Transform)this.gameObject.transform.FindChild("m_uipos/GameObject_Power/m_Label_PowerNum")).GetComponent<UILabel>();
        // m_Button_Agree and m_Button_Refuse are children of m_GameObject_Invite, so deactivating
        // that container also hides both buttons.
        m_GameObject_Invite = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_GameObject_Invite")).gameObject;
        m_Button_Agree = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_GameObject_Invite/m_Button_Agree")).gameObject;
        m_Button_Refuse = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_GameObject_Invite/m_Button_Refuse")).gameObject;
        // The three labels that follow sit under m_GameObject_UnionDec, so they show or hide
        // together with it.
        m_GameObject_UnionDec = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionDec")).gameObject;
        m_Label_LastTimeNum = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionDec/m_Label_LastTimeNum")).GetComponent<UILabel>();
        m_Label_ContributionNUm = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionDec/m_Label_ContributionNUm")).GetComponent<UILabel>();
        m_Label_UnionPositionName = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionDec/m_Label_UnionPositionName")).GetComponent<UILabel>();
        m_Label_PlayerName = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_Label_PlayerName")).GetComponent<UILabel>();
        m_Button_PlayerInfo = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_Button_PlayerInfo")).gameObject;
        m_GameObject_NextLeaderChoice = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_GameObject_NextLeaderChoice")).gameObject;
        m_Label_lv = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_Label_lv")).GetComponent<UILabel>();
        m_Button_UnionGivePower = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_Button_UnionGivePower")).gameObject;
        m_Button_UnionGetPower = ((Transform)this.gameObject.transform.FindChild("m_uipos/m_Button_UnionGetPower")).gameObject;
   }
}
