/*
 * Caches the nodes of an item detail view: a gold readout, a shop group, a bag group of three
 * action buttons, four numbered buttons, a close button, item display parts and an achievement
 * group with two price icon and label pairs. InitView finds each node from this object's transform
 * by a fixed path, in declaration order. Buttons and containers are kept as GameObjects; text and
 * images are kept as UILabel or UISprite components. Group nodes are cached along with their
 * children, so a whole section can be toggled through one field.
 */
using UnityEngine;

public  class UI_ItemInfoUI : UIScriptInfo
{                                             public UILabel  m_itemGold; 
               public UISprite m_Sprite_gold;          public UILabel  m_itemGoldbg; 
    public UnityEngine.GameObject   m_ShopGroup; 
    public UnityEngine.GameObject   m_Buttonbuy; 
               public UILabel  m_itemBuyNum; 
               public UISprite m_MoneyType; 
               public UILabel  m_Price; 
    public UnityEngine.GameObject   m_BagGroup; 
    /// <summary>
    /// ButtonQuarry, ButtonUse and ButtonDecompose sit inside m_BagGroup. m_Button0 to m_Button3
    /// and m_Button_close sit directly under the root.
    /// </summary>
    public UnityEngine.GameObject   m_ButtonQuarry;          public UnityEngine.GameObject   m_ButtonUse;          public UnityEngine.GameObject   m_ButtonDecompose;          public UnityEngine.GameObject   m_Button0;          public UnityEngine.GameObject   m_Button1;          public UnityEngine.GameObject   m_Button2;          public UnityEngine.GameObject   m_Button3;          public UnityEngine.GameObject   m_Button_close; 
    public UnityEngine.GameObject   m_compoundPos; 
               public UISprite m_corner; 
               public UILabel  m_itemDes; 
               public UISprite m_ItemIcon; 
               public UILabel  m_itemNum;          public UILabel  m_itemLevelTitle;          public UILabel  m_itemLevel;          public UILabel  m_itemName; 
               public UILabel  m_ProLabel; 
               public UISprite m_quality; 
    public UnityEngine.GameObject   m_GameObject_ShopAchievement; 
    public UnityEngine.GameObject   m_Button_BuyAchievement; 
                    public UISprite m_Sprite_Priceicon1; 
               public UILabel  m_Label_PriceNum1; 
                    public UISprite m_Sprite_Priceicon2; 
               public UILabel  m_Label_PriceNum2; 
               public UILabel  m_Label_ShopAchievementNum; 

    /// <summary>
    /// Leaves every field null when no GameObject is attached. Each FindChild searches only its
    /// exact path, so a renamed or moved node throws here and leaves the fields after it
    /// unassigned.
    /// </summary>
    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        m_itemGold = this.gameObject.transform.FindChild("m_itemGold").GetComponent<UILabel>() as UILabel;
        // This node is a child of the m_itemGold label node, not a sibling of it.
        m_Sprite_gold = this.gameObject.transform.FindChild("m_itemGold/m_Sprite_gold").GetComponent<UISprite>() as UISprite;
        m_itemGoldbg = this.gameObject.transform.FindChild("m_itemGold/m_itemGoldbg").GetComponent<UILabel>() as UILabel;
        m_ShopGroup = this.gameObject.transform.FindChild("m_ShopGroup").gameObject as UnityEngine.GameObject;
        m_Buttonbuy = this.gameObject.transform.FindChild("m_ShopGroup/m_Buttonbuy").gameObject as UnityEngine.GameObject;
        m_itemBuyNum = this.gameObject.transform.FindChild("m_ShopGroup/m_itemBuyNum").GetComponent<UILabel>() as UILabel;
        m_MoneyType = this.gameObject.transform.FindChild("m_ShopGroup/m_MoneyType").GetComponent<UISprite>() as UISprite;
        m_Price = this.gameObject.transform.FindChild("m_ShopGroup/m_Price").GetComponent<UILabel>() as UILabel;
        m_BagGroup = this.gameObject.transform.FindChild("m_BagGroup").gameObject as UnityEngine.GameObject;
        m_ButtonQuarry = this.gameObject.transform.FindChild("m_BagGroup/m_ButtonQuarry").gameObject as UnityEngine.GameObject;
        m_ButtonUse = this.gameObject.transform.FindChild("m_BagGroup/m_ButtonUse").gameObject as UnityEngine.GameObject;
        m_ButtonDecompose = this.gameObject.transform.FindChild("m_BagGroup/m_ButtonDecompose").gameObject as UnityEngine.GameObject;
        // Buttons 0 to 3 sit outside both groups, so toggling m_ShopGroup or m_BagGroup does not
        // affect them.
        m_Button0 = this.gameObject.transform.FindChild("m_Button0").gameObject as UnityEngine.GameObject;
        m_Button1 = this.gameObject.transform.FindChild("m_Button1").gameObject as UnityEngine.GameObject;
        m_Button2 = this.gameObject.transform.FindChild("m_Button2").gameObject as UnityEngine.GameObject;
        m_Button3 = this.gameObject.transform.FindChild("m_Button3").gameObject as UnityEngine.GameObject;
        m_Button_close = this.gameObject.transform.FindChild("m_Button_close").gameObject as UnityEngine.GameObject;
        // Kept as a bare GameObject; no component is fetched from this node.
        m_compoundPos = this.gameObject.transform.FindChild("m_compoundPos").gameObject as UnityEngine.GameObject;
        m_corner = this.gameObject.transform.FindChild("m_corner").GetComponent<UISprite>() as UISprite;
        m_itemDes = this.gameObject.transform.FindChild("m_itemDes").GetComponent<UILabel>() as UILabel;
        m_ItemIcon = this.gameObject.transform.FindChild("m_ItemIcon").GetComponent<UISprite>() as UISprite;
        m_itemNum = this.gameObject.transform.FindChild("m_itemNum").GetComponent<UILabel>() as UILabel;
        m_itemLevelTitle = this.gameObject.transform.FindChild("m_itemLevelTitle").GetComponent<UILabel>() as UILabel;
        m_itemLevel = this.gameObject.transform.FindChild("m_itemLevel").GetComponent<UILabel>() as UILabel;
        m_itemName = this.gameObject.transform.FindChild("m_itemName").GetComponent<UILabel>() as UILabel;
        m_ProLabel = this.gameObject.transform.FindChild("m_ProLabel").GetComponent<UILabel>() as UILabel;
        m_quality = this.gameObject.transform.FindChild("m_quality").GetComponent<UISprite>() as UISprite;
        m_GameObject_ShopAchievement = this.gameObject.transform.FindChild("m_GameObject_ShopAchievement").gameObject as UnityEngine.GameObject;
        m_Button_BuyAchievement = this.gameObject.transform.FindChild("m_GameObject_ShopAchievement/m_Button_BuyAchievement").gameObject as UnityEngine.GameObject;
        // GameObject_AchievementPrice1 and GameObject_AchievementPrice2 are intermediate nodes
        // that are not stored. Each icon and label pair is reached through its own one.
        m_Sprite_Priceicon1 = this.gameObject.transform.FindChild("m_GameObject_ShopAchievement/GameObject_AchievementPrice1/m_Sprite_Priceicon1").GetComponent<UISprite>() as UISprite;
        m_Label_PriceNum1 = this.gameObject.transform.FindChild("m_GameObject_ShopAchievement/GameObject_AchievementPrice1/m_Label_PriceNum1").GetComponent<UILabel>() as UILabel;
        m_Sprite_Priceicon2 = this.gameObject.transform.FindChild("m_GameObject_ShopAchievement/GameObject_AchievementPrice2/m_Sprite_Priceicon2").GetComponent<UISprite>() as UISprite;
        m_Label_PriceNum2 = this.gameObject.transform.FindChild("m_GameObject_ShopAchievement/GameObject_AchievementPrice2/m_Label_PriceNum2").GetComponent<UILabel>() as UILabel;
        // The achievement count label sits directly in the achievement group, beside the buy
        // button.
        m_Label_ShopAchievementNum = this.gameObject.transform.FindChild("m_GameObject_ShopAchievement/m_Label_ShopAchievementNum").GetComponent<UILabel>() as UILabel;
    }
}
