/*
 * Caches the nodes of an item detail view. A shop group holds a buy label, a count, a money
 * sprite, a price and a dark background. The item icon, name, level, count, description, quality,
 * corner and close button sit directly under the root. InitView looks each one up by path from
 * this object's transform. Only the shop group's children use nested paths, so toggling
 * m_ShopGroup shows or hides all of them together.
 */
using UnityEngine;

public  class UI_ItemInfoNewUI : UIScriptInfo
{                                   public UnityEngine.GameObject   m_ShopGroup; 
               public UILabel  m_Label_Buy; 
               public UILabel  m_itemBuyNum; 
               public UISprite m_MoneyType; 
               public UILabel  m_Price; 
               public UISprite m_Sprite_bgblack; 
               public UnityEngine.GameObject   m_Button_close; 
               public UISprite m_corner; 
               public UILabel  m_itemDes; 
               public UISprite m_ItemIcon; 
               public UILabel  m_itemLevel;          public UILabel  m_itemName;          public UILabel  m_itemNum; 
               public UILabel  m_ProLabel; 
               public UISprite m_quality; 

    /// <summary>
    /// Leaves every field null when no GameObject is attached. Otherwise a missing node makes the
    /// access after FindChild throw, and the fields after it stay unassigned.
    /// </summary>
    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        m_ShopGroup = this.gameObject.transform.FindChild("m_ShopGroup").gameObject as UnityEngine.GameObject;
        // Button_Buy itself is not stored; only its label is kept, one level below it.
        m_Label_Buy = this.gameObject.transform.FindChild("m_ShopGroup/Button_Buy/m_Label_Buy").GetComponent<UILabel>() as UILabel;
        m_itemBuyNum = this.gameObject.transform.FindChild("m_ShopGroup/m_itemBuyNum").GetComponent<UILabel>() as UILabel;
        m_MoneyType = this.gameObject.transform.FindChild("m_ShopGroup/m_MoneyType").GetComponent<UISprite>() as UISprite;
        m_Price = this.gameObject.transform.FindChild("m_ShopGroup/m_Price").GetComponent<UILabel>() as UILabel;
        // Here the dark background belongs to the shop group, not to the root, so it hides with
        // that group.
        m_Sprite_bgblack = this.gameObject.transform.FindChild("m_ShopGroup/m_Sprite_bgblack").GetComponent<UISprite>() as UISprite;
        // Declared among the label and sprite fields, but it is a GameObject found directly under
        // the root.
        m_Button_close = this.gameObject.transform.FindChild("m_Button_close").gameObject as UnityEngine.GameObject;
        m_corner = this.gameObject.transform.FindChild("m_corner").GetComponent<UISprite>() as UISprite;
        m_itemDes = this.gameObject.transform.FindChild("m_itemDes").GetComponent<UILabel>() as UILabel;
        m_ItemIcon = this.gameObject.transform.FindChild("m_ItemIcon").GetComponent<UISprite>() as UISprite;
        m_itemLevel = this.gameObject.transform.FindChild("m_itemLevel").GetComponent<UILabel>() as UILabel;
        m_itemName = this.gameObject.transform.FindChild("m_itemName").GetComponent<UILabel>() as UILabel;
        m_itemNum = this.gameObject.transform.FindChild("m_itemNum").GetComponent<UILabel>() as UILabel;
        m_ProLabel = this.gameObject.transform.FindChild("m_ProLabel").GetComponent<UILabel>() as UILabel;
        m_quality = this.gameObject.transform.FindChild("m_quality").GetComponent<UISprite>() as UISprite;
    }
}
