/*
 * Caches the nodes of a dialog under m_uipos in public fields: confirm and close buttons, a
 * quantity block with reduce, add and max buttons and three count labels, an item icon with its
 * overlays, more item labels and two background sprites. InitView walks fixed paths from this
 * object's transform. The quantity block and the backgrounds sit under GameObject_changenum and
 * GameObject_bgm, which are passed through but not stored. So these fields reach only the
 * individual controls, not those groups.
 */
using UnityEngine;

public  class UI_ItemSellInfoUI : UIScriptInfo
{                                   public UnityEngine.GameObject   m_uipos; 
          public UnityEngine.GameObject   m_Button_confirm; 
               /// <summary>
               /// Nested inside the confirm button's node, so it is found through that button's
               /// path.
               /// </summary>
               public UILabel  m_Label_confirm; 
    public UnityEngine.GameObject   m_Button_close; 
                                   /// <summary>
                                   /// These three buttons, and the labels and sprite below them,
                                   /// share the GameObject_changenum parent, which is not cached.
                                   /// </summary>
                                   public UnityEngine.GameObject   m_Button_reduce;          public UnityEngine.GameObject   m_Button_add;          public UnityEngine.GameObject   m_Button_max; 
               public UILabel  m_Label_sellnum;          public UILabel  m_Label_sellmynum;          public UILabel  m_Label_sellnummax; 
                    /// <summary>
                    /// This money sprite lives inside the quantity block, not next to the sell
                    /// price label.
                    /// </summary>
                    public UISprite m_Sprite_moneybg2; 
                                   public UnityEngine.GameObject   m_GameObject_ItemPos; 
                   public UISprite m_ItemIcon; 
                   public UILabel  m_name;          public UILabel  m_num;          public UISprite m_quality;          public UISprite m_corner; 
               public UILabel  m_Label_ItemName;          public UILabel  m_Label_HaveNum;          public UILabel  m_Label_SellPrice; 
                    public UISprite m_Sprite_bg2;          public UISprite m_Sprite_bgblack; 

    /// <summary>
    /// Leaves every field null when no GameObject is attached. A missing path makes the access
    /// after FindChild throw, and the fields after it stay unassigned.
    /// </summary>
    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject as UnityEngine.GameObject;
        m_Button_confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_confirm").gameObject as UnityEngine.GameObject;
        m_Label_confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_confirm/m_Label_confirm").GetComponent<UILabel>() as UILabel;
        m_Button_close = this.gameObject.transform.FindChild("m_uipos/m_Button_close").gameObject as UnityEngine.GameObject;
        m_Button_reduce = this.gameObject.transform.FindChild("m_uipos/GameObject_changenum/m_Button_reduce").gameObject as UnityEngine.GameObject;
        m_Button_add = this.gameObject.transform.FindChild("m_uipos/GameObject_changenum/m_Button_add").gameObject as UnityEngine.GameObject;
        m_Button_max = this.gameObject.transform.FindChild("m_uipos/GameObject_changenum/m_Button_max").gameObject as UnityEngine.GameObject;
        m_Label_sellnum = this.gameObject.transform.FindChild("m_uipos/GameObject_changenum/m_Label_sellnum").GetComponent<UILabel>() as UILabel;
        m_Label_sellmynum = this.gameObject.transform.FindChild("m_uipos/GameObject_changenum/m_Label_sellmynum").GetComponent<UILabel>() as UILabel;
        m_Label_sellnummax = this.gameObject.transform.FindChild("m_uipos/GameObject_changenum/m_Label_sellnummax").GetComponent<UILabel>() as UILabel;
        m_Sprite_moneybg2 = this.gameObject.transform.FindChild("m_uipos/GameObject_changenum/m_Sprite_moneybg2").GetComponent<UISprite>() as UISprite;
        m_GameObject_ItemPos = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos").gameObject as UnityEngine.GameObject;
        m_ItemIcon = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos/m_ItemIcon").GetComponent<UISprite>() as UISprite;
        // These four sit one level under m_ItemIcon, not beside it.
        m_name = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos/m_ItemIcon/m_name").GetComponent<UILabel>() as UILabel;
        m_num = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos/m_ItemIcon/m_num").GetComponent<UILabel>() as UILabel;
        m_quality = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos/m_ItemIcon/m_quality").GetComponent<UISprite>() as UISprite;
        m_corner = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos/m_ItemIcon/m_corner").GetComponent<UISprite>() as UISprite;
        m_Label_ItemName = this.gameObject.transform.FindChild("m_uipos/m_Label_ItemName").GetComponent<UILabel>() as UILabel;
        m_Label_HaveNum = this.gameObject.transform.FindChild("m_uipos/m_Label_HaveNum").GetComponent<UILabel>() as UILabel;
        m_Label_SellPrice = this.gameObject.transform.FindChild("m_uipos/m_Label_SellPrice").GetComponent<UILabel>() as UILabel;
        // Both backgrounds are reached through GameObject_bgm, so renaming that node breaks both
        // lookups.
        m_Sprite_bg2 = this.gameObject.transform.FindChild("m_uipos/GameObject_bgm/m_Sprite_bg2").GetComponent<UISprite>() as UISprite;
        m_Sprite_bgblack = this.gameObject.transform.FindChild("m_uipos/GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>() as UISprite;
    }
}
