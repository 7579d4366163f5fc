/*
 * Binds the shop window's prefab hierarchy to public fields so other code can reach its title bar,
 * three shop buttons with their red-point sprites, the goods panel anchors, the refresh banner,
 * three currency readouts, and the refresh-purchase and go-to-charge tip popups. InitView is the
 * only method. It walks fixed slash-separated paths from the root transform and stores either the
 * found GameObject or its UISprite or UILabel component. Nothing is cached between calls, so
 * calling InitView again re-resolves every field from the current hierarchy. Until InitView runs
 * on a non-null root, the fields keep whatever values they already had.
 */
using UnityEngine;

public class UI_ShopUI : UIScriptInfo
{
    public GameObject m_TopTitle;
    public UISprite m_Sprite_ShopTitlebg;
    public UILabel m_Label_ShopName;
    public GameObject m_Button_Closeshop;
    public GameObject m_UI_pos;
    public UISprite m_Sprite_bg;
    public UISprite m_Sprite_bg4;
    public UISprite m_Sprite_bgblack;
    public UISprite m_Sprite_ShopBefore;
    public GameObject m_GameObject_ModelPos;
    public GameObject m_Button_shop1;
    public UISprite m_Sprite_RedPoint_shop1;
    public GameObject m_Button_shop2;
    public UISprite m_Sprite_RedPoint_shop2;
    public GameObject m_Button_shop3;
    public UISprite m_Sprite_RedPoint_shop3;
    /// <summary>
    /// Parent of both item anchors below and of the refresh sprite. It is reached through GoodsBox,
    /// an intermediate node that has no field of its own.
    /// </summary>
    public GameObject m_GoodsPanel;
    public GameObject m_ShopItemBigPos;
    public GameObject m_ShopItemCommonPos;
    public UISprite m_Sprite_ShopReFresh;
    public UISprite m_Sprite_bgm8left;
    public UISprite m_Sprite_bgm8right;
    public GameObject m_GameObject_ShopBanner;
    public UILabel m_Label_RefreshTime;
    public GameObject m_Button_Refresh;
    public UISprite m_Background_Refresh;
    public GameObject m_Button_FreeRefresh;
    public GameObject m_GameObject_WarCoin;
    public UILabel m_Label_pvpcurrencyNum;
    public GameObject m_GameObject_SpringHuntCoin;
    public UILabel m_Label_SHNum;
    public GameObject m_GameObject_BadgeCoin;
    public UILabel m_Label_BgNum;
    public GameObject m_NPCPos;
    /// <summary>
    /// Root of the refresh-purchase popup. It sits under GameObject_Tips rather than m_UI_pos, so
    /// deactivating m_UI_pos does not hide this popup.
    /// </summary>
    public GameObject m_UI_BuyShopRefresh;
    public GameObject m_button_BuyShopRefresh;
    public GameObject m_Button_BuyConfirm;
    public UISprite m_Background_BuyConfirm;
    public UILabel m_Label_BuyConfirmText;
    public UILabel m_Label_BuyConfirmnums;
    public GameObject m_Button_BuyClose;
    /// <summary>
    /// Second panel of the same popup as m_button_BuyShopRefresh. Both live under
    /// m_UI_BuyShopRefresh, so deactivating that root hides both.
    /// </summary>
    public GameObject m_GameObject_charge;
    public UILabel m_Label_BuyConfirmText2;
    public UILabel m_Label_BuyConfirmnums2;
    public GameObject m_Button_BuyConfirm2;
    /// <summary>
    /// Separate popup, a sibling of m_UI_BuyShopRefresh under GameObject_Tips, so it can be active
    /// while the refresh popup is hidden.
    /// </summary>
    public GameObject m_GameObject_GoToCharge;
    public GameObject m_Button_GoToCharge;
    public GameObject m_Button_GoToChargeClose;



    /// <summary>
    /// Resolves each field by a path relative to this object's transform. If a path is missing,
    /// FindChild returns null and the following .gameObject or GetComponent call throws. That ends
    /// the method and leaves every later field unassigned. A node that exists but lacks the
    /// requested component gives a null field instead.
    /// </summary>
    public override void InitView() 
    {
        // When gameObject is null, no lookup is attempted and every field keeps its current value.
        if(gameObject == null){
            return;
        }
        // Paths are matched segment by segment as written, so renaming or reparenting any prefab
        // node means updating the matching string here.
        m_TopTitle = gameObject.transform.FindChild("m_TopTitle").gameObject;
        m_Sprite_ShopTitlebg = gameObject.transform.FindChild("m_TopTitle/m_Sprite_ShopTitlebg").GetComponent<UISprite>();
        m_Label_ShopName = gameObject.transform.FindChild("m_TopTitle/m_Label_ShopName").GetComponent<UILabel>();
        m_Button_Closeshop = gameObject.transform.FindChild("m_TopTitle/m_Button_Closeshop").gameObject;
        m_UI_pos = gameObject.transform.FindChild("m_UI_pos").gameObject;
        m_Sprite_bg = gameObject.transform.FindChild("m_UI_pos/GameObject_bg/m_Sprite_bg").GetComponent<UISprite>();
        m_Sprite_bg4 = gameObject.transform.FindChild("m_UI_pos/GameObject_bg/m_Sprite_bg4").GetComponent<UISprite>();
        m_Sprite_bgblack = gameObject.transform.FindChild("m_UI_pos/GameObject_bg/m_Sprite_bgblack").GetComponent<UISprite>();
        m_Sprite_ShopBefore = gameObject.transform.FindChild("m_UI_pos/GameObject_bg/m_Sprite_ShopBefore").GetComponent<UISprite>();
        m_GameObject_ModelPos = gameObject.transform.FindChild("m_UI_pos/m_GameObject_ModelPos").gameObject;
        // Each shop button is stored as a bare GameObject. Its red-point is fetched as a UISprite
        // from a child of that button, so the dot moves and hides with its button.
        m_Button_shop1 = gameObject.transform.FindChild("m_UI_pos/UI_buttons/m_Button_shop1").gameObject;
        m_Sprite_RedPoint_shop1 = gameObject.transform.FindChild("m_UI_pos/UI_buttons/m_Button_shop1/m_Sprite_RedPoint_shop1").GetComponent<UISprite>();
        m_Button_shop2 = gameObject.transform.FindChild("m_UI_pos/UI_buttons/m_Button_shop2").gameObject;
        m_Sprite_RedPoint_shop2 = gameObject.transform.FindChild("m_UI_pos/UI_buttons/m_Button_shop2/m_Sprite_RedPoint_shop2").GetComponent<UISprite>();
        m_Button_shop3 = gameObject.transform.FindChild("m_UI_pos/UI_buttons/m_Button_shop3").gameObject;
        m_Sprite_RedPoint_shop3 = gameObject.transform.FindChild("m_UI_pos/UI_buttons/m_Button_shop3/m_Sprite_RedPoint_shop3").GetComponent<UISprite>();
        m_GoodsPanel = gameObject.transform.FindChild("m_UI_pos/GoodsBox/m_GoodsPanel").gameObject;
        m_ShopItemBigPos = gameObject.transform.FindChild("m_UI_pos/GoodsBox/m_GoodsPanel/m_ShopItemBigPos").gameObject;
        m_ShopItemCommonPos = gameObject.transform.FindChild("m_UI_pos/GoodsBox/m_GoodsPanel/m_ShopItemCommonPos").gameObject;
        m_Sprite_ShopReFresh = gameObject.transform.FindChild("m_UI_pos/GoodsBox/m_GoodsPanel/m_Sprite_ShopReFresh").GetComponent<UISprite>();
        m_Sprite_bgm8left = gameObject.transform.FindChild("m_UI_pos/m_Sprite_bgm8left").GetComponent<UISprite>();
        m_Sprite_bgm8right = gameObject.transform.FindChild("m_UI_pos/m_Sprite_bgm8right").GetComponent<UISprite>();
        m_GameObject_ShopBanner = gameObject.transform.FindChild("m_UI_pos/m_GameObject_ShopBanner").gameObject;
        // The refresh time label and both refresh buttons are children of the banner, so toggling
        // m_GameObject_ShopBanner shows or hides all three together.
        m_Label_RefreshTime = gameObject.transform.FindChild("m_UI_pos/m_GameObject_ShopBanner/m_Label_RefreshTime").GetComponent<UILabel>();
        m_Button_Refresh = gameObject.transform.FindChild("m_UI_pos/m_GameObject_ShopBanner/m_Button_Refresh").gameObject;
        m_Background_Refresh = gameObject.transform.FindChild("m_UI_pos/m_GameObject_ShopBanner/m_Button_Refresh/m_Background_Refresh").GetComponent<UISprite>();
        m_Button_FreeRefresh = gameObject.transform.FindChild("m_UI_pos/m_GameObject_ShopBanner/m_Button_FreeRefresh").gameObject;
        // Each currency block pairs a container GameObject with the UILabel holding its amount,
        // and the label path depends on the container's name.
        m_GameObject_WarCoin = gameObject.transform.FindChild("m_UI_pos/m_GameObject_WarCoin").gameObject;
        m_Label_pvpcurrencyNum = gameObject.transform.FindChild("m_UI_pos/m_GameObject_WarCoin/m_Label_pvpcurrencyNum").GetComponent<UILabel>();
        m_GameObject_SpringHuntCoin = gameObject.transform.FindChild("m_UI_pos/m_GameObject_SpringHuntCoin").gameObject;
        m_Label_SHNum = gameObject.transform.FindChild("m_UI_pos/m_GameObject_SpringHuntCoin/m_Label_SHNum").GetComponent<UILabel>();
        m_GameObject_BadgeCoin = gameObject.transform.FindChild("m_UI_pos/m_GameObject_BadgeCoin").gameObject;
        m_Label_BgNum = gameObject.transform.FindChild("m_UI_pos/m_GameObject_BadgeCoin/m_Label_BgNum").GetComponent<UILabel>();
        m_NPCPos = gameObject.transform.FindChild("m_UI_pos/m_NPCPos").gameObject;
        m_UI_BuyShopRefresh = gameObject.transform.FindChild("GameObject_Tips/m_UI_BuyShopRefresh").gameObject;
        m_button_BuyShopRefresh = gameObject.transform.FindChild("GameObject_Tips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh").gameObject;
        // This path passes through m_button_BuyShopRefresh, spelled with a lowercase "button" as
        // the node is named. The string must match the hierarchy exactly.
        m_Button_BuyConfirm = gameObject.transform.FindChild("GameObject_Tips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyConfirm").gameObject;
        m_Background_BuyConfirm = gameObject.transform.FindChild("GameObject_Tips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyConfirm/m_Background_BuyConfirm").GetComponent<UISprite>();
        m_Label_BuyConfirmText = gameObject.transform.FindChild("GameObject_Tips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Label_BuyConfirmText").GetComponent<UILabel>();
        m_Label_BuyConfirmnums = gameObject.transform.FindChild("GameObject_Tips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Label_BuyConfirmnums").GetComponent<UILabel>();
        m_Button_BuyClose = gameObject.transform.FindChild("GameObject_Tips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyClose").gameObject;
        m_GameObject_charge = gameObject.transform.FindChild("GameObject_Tips/m_UI_BuyShopRefresh/m_GameObject_charge").gameObject;
        m_Label_BuyConfirmText2 = gameObject.transform.FindChild("GameObject_Tips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Label_BuyConfirmText2").GetComponent<UILabel>();
        m_Label_BuyConfirmnums2 = gameObject.transform.FindChild("GameObject_Tips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Label_BuyConfirmnums2").GetComponent<UILabel>();
        m_Button_BuyConfirm2 = gameObject.transform.FindChild("GameObject_Tips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Button_BuyConfirm2").gameObject;
        m_GameObject_GoToCharge = gameObject.transform.FindChild("GameObject_Tips/m_GameObject_GoToCharge").gameObject;
        // Reached through GameObject__GoToChargeDec, an unstored intermediate node whose name,
        // double underscore included, must appear exactly as written.
        m_Button_GoToCharge = gameObject.transform.FindChild("GameObject_Tips/m_GameObject_GoToCharge/GameObject__GoToChargeDec/m_Button_GoToCharge").gameObject;
        m_Button_GoToChargeClose = gameObject.transform.FindChild("GameObject_Tips/m_GameObject_GoToCharge/m_Button_GoToChargeClose").gameObject;
    }
}
