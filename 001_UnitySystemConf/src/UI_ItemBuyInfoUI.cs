/*
 * Binds the nodes of a dialog to public fields: confirm, cancel and close buttons, four quantity
 * buttons with a count label, an item icon with its overlays, two price groups and name and bag
 * labels. InitView walks fixed paths from this object's transform. Every path past the first
 * starts with m_uipos, so the whole dialog hangs off that node. Buttons and groups are kept as
 * bare GameObjects, and text and images as their UILabel or UISprite components. No handlers or
 * values are set here.
 */
using UnityEngine;

public  class UI_ItemBuyInfoUI : UIScriptInfo
{                                                   public UnityEngine.GameObject   m_uipos; 
          public UnityEngine.GameObject   m_Button_confirm; 
          public UnityEngine.GameObject   m_Button_cancel; 
                                   public UnityEngine.GameObject   m_GameObject_ChangeNum; 
          public UnityEngine.GameObject   m_Button_reduce;          public UnityEngine.GameObject   m_Button_add;          public UnityEngine.GameObject   m_Button_add10;          public UnityEngine.GameObject   m_Button_reduce10; 
               public UILabel  m_Label_BuyNum; 
                                   public UnityEngine.GameObject   m_GameObject_ItemPos; 
                   public UISprite m_ItemIcon; 
                   /// <summary>
                   /// These four belong to nodes nested inside m_ItemIcon, so deactivating the
                   /// icon's GameObject also deactivates them.
                   /// </summary>
                   public UILabel  m_name;          public UILabel  m_num;          public UISprite m_quality;          public UISprite m_corner; 
                                   public UnityEngine.GameObject   m_GameObject_Price1; 
                    public UISprite m_Sprite_moneybg1; 
               public UILabel  m_Label_BuyPrice1; 
                                   public UnityEngine.GameObject   m_GameObject_Price2; 
                    public UISprite m_Sprite_moneybg2; 
               public UILabel  m_Label_BuyPrice2; 
                                   public UnityEngine.GameObject   m_GameObject_ItemName; 
               public UILabel  m_Label_ItemName; 
               public UILabel  m_Label_ItemBagNum; 
    public UnityEngine.GameObject   m_Button_close; 

    /// <summary>
    /// The lookups run top to bottom. If a renamed or moved node makes FindChild return null, the
    /// access that follows throws, and every field after it stays unassigned.
    /// </summary>
    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject as UnityEngine.GameObject;
        m_Button_confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_confirm").gameObject as UnityEngine.GameObject;
        m_Button_cancel = this.gameObject.transform.FindChild("m_uipos/m_Button_cancel").gameObject as UnityEngine.GameObject;
        // The group node is cached along with its children, so the whole quantity row can be
        // toggled through one field while each button stays reachable on its own.
        m_GameObject_ChangeNum = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ChangeNum").gameObject as UnityEngine.GameObject;
        m_Button_reduce = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ChangeNum/m_Button_reduce").gameObject as UnityEngine.GameObject;
        m_Button_add = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ChangeNum/m_Button_add").gameObject as UnityEngine.GameObject;
        m_Button_add10 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ChangeNum/m_Button_add10").gameObject as UnityEngine.GameObject;
        m_Button_reduce10 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ChangeNum/m_Button_reduce10").gameObject as UnityEngine.GameObject;
        // GetComponent returns null instead of throwing when the node exists but has no UILabel,
        // so this field can be null even after InitView finishes.
        m_Label_BuyNum = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ChangeNum/m_Label_BuyNum").GetComponent<UILabel>() as UILabel;
        m_GameObject_ItemPos = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos").gameObject as UnityEngine.GameObject;
        m_ItemIcon = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos/m_ItemIcon").GetComponent<UISprite>() as UISprite;
        // These paths go one level deeper than the icon; the nodes sit inside m_ItemIcon, not
        // beside it.
        m_name = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos/m_ItemIcon/m_name").GetComponent<UILabel>() as UILabel;
        m_num = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos/m_ItemIcon/m_num").GetComponent<UILabel>() as UILabel;
        m_quality = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos/m_ItemIcon/m_quality").GetComponent<UISprite>() as UISprite;
        m_corner = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos/m_ItemIcon/m_corner").GetComponent<UISprite>() as UISprite;
        // Price1 and Price2 have the same shape, a money background sprite plus a price label.
        // Each group's GameObject can be toggled on its own.
        m_GameObject_Price1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Price1").gameObject as UnityEngine.GameObject;
        m_Sprite_moneybg1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Price1/m_Sprite_moneybg1").GetComponent<UISprite>() as UISprite;
        m_Label_BuyPrice1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Price1/m_Label_BuyPrice1").GetComponent<UILabel>() as UILabel;
        m_GameObject_Price2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Price2").gameObject as UnityEngine.GameObject;
        m_Sprite_moneybg2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Price2/m_Sprite_moneybg2").GetComponent<UISprite>() as UISprite;
        m_Label_BuyPrice2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Price2/m_Label_BuyPrice2").GetComponent<UILabel>() as UILabel;
        m_GameObject_ItemName = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemName").gameObject as UnityEngine.GameObject;
        m_Label_ItemName = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemName/m_Label_ItemName").GetComponent<UILabel>() as UILabel;
        // The bag count label sits directly under m_uipos, outside the item name group.
        m_Label_ItemBagNum = this.gameObject.transform.FindChild("m_uipos/m_Label_ItemBagNum").GetComponent<UILabel>() as UILabel;
        // This close button is cached separately from m_Button_cancel, and neither is wired to
        // anything here.
        m_Button_close = this.gameObject.transform.FindChild("m_uipos/m_Button_close").gameObject as UnityEngine.GameObject;
    }
}
