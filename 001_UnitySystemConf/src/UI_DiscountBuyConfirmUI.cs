/// <summary>
/// Binds the nodes of a discount purchase confirmation panel: a black backdrop, a title, an item
/// slot and name, a tip, original and current price icons with their numbers, and buy and close
/// buttons. InitView resolves them from the script's gameObject in declaration order and returns
/// early, changing nothing, when that object is null.
/// </summary>
public class UI_DiscountBuyConfirmUI : UIScriptInfo
{
    public UISprite m_Sprite_bgblack;
    public UnityEngine.GameObject m_uipos;
    public UnityEngine.GameObject m_Title;
    public UILabel m_Label_Title;
    public UISprite m_DiscountBuyItemPos;
    public UILabel m_Label_DiscountBuyItemName;
    public UILabel m_Label_Tip;
    public UISprite m_Sprite_OriPriceIcon;
    public UILabel m_Label_OriPriceNum;
    public UISprite m_Sprite_CurPriceIcon;
    public UILabel m_Label_CurPriceNum;
    public UnityEngine.GameObject m_Button_DiscountBuy;
    public UnityEngine.GameObject m_Button_close;
    public override void InitView()
    {
        if (this.gameObject == null)
            return;
        // The backdrop hangs directly under the root rather than under m_uipos, so it sits outside
        // the container that holds the rest of the content.
        this.m_Sprite_bgblack = this.gameObject.transform.FindChild("m_Sprite_bgblack").GetComponent<UISprite>();
        this.m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        this.m_Title = this.gameObject.transform.FindChild("m_uipos/m_Title").gameObject;
        this.m_Label_Title = this.gameObject.transform.FindChild("m_uipos/m_Title/m_Label_Title").GetComponent<UILabel>();
        // The item slot is stored as a UISprite rather than a bare GameObject, so callers reach
        // its node through the sprite component.
        this.m_DiscountBuyItemPos = this.gameObject.transform.FindChild("m_uipos/m_DiscountBuyItemPos").GetComponent<UISprite>();
        this.m_Label_DiscountBuyItemName = this.gameObject.transform.FindChild("m_uipos/m_Label_DiscountBuyItemName").GetComponent<UILabel>();
        this.m_Label_Tip = this.gameObject.transform.FindChild("m_uipos/m_Label_Tip").GetComponent<UILabel>();
        // RewardPrice and the two price background nodes appear only as path steps and have no
        // field of their own. Renaming any of them means changing these four strings together.
        this.m_Sprite_OriPriceIcon = this.gameObject.transform.FindChild("m_uipos/RewardPrice/Sprite_OriPriceBG/m_Sprite_OriPriceIcon").GetComponent<UISprite>();
        this.m_Label_OriPriceNum = this.gameObject.transform.FindChild("m_uipos/RewardPrice/Sprite_OriPriceBG/m_Label_OriPriceNum").GetComponent<UILabel>();
        this.m_Sprite_CurPriceIcon = this.gameObject.transform.FindChild("m_uipos/RewardPrice/Sprite_CurPriceBG/m_Sprite_CurPriceIcon").GetComponent<UISprite>();
        this.m_Label_CurPriceNum = this.gameObject.transform.FindChild("m_uipos/RewardPrice/Sprite_CurPriceBG/m_Label_CurPriceNum").GetComponent<UILabel>();
        this.m_Button_DiscountBuy = this.gameObject.transform.FindChild("m_uipos/m_Button_DiscountBuy").gameObject;
        this.m_Button_close = this.gameObject.transform.FindChild("m_uipos/m_Button_close").gameObject;
    }
}
