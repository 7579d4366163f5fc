/*
 * Caches references to the nodes of a shop window's hierarchy in public fields. InitView overrides
 * the UIScriptInfo hook and walks fixed slash-separated paths from the root transform. It keeps
 * the GameObject for containers and buttons and the NGUI UILabel or UISprite component for text
 * and image nodes. Every path starts at m_uipos, so the lookups mirror the prefab layout: a title
 * bar, a list area, a tips group with nested confirm and charge nodes, and an icon area.
 */
using UnityEngine;

public class UI_PVPShopNewUI : UIScriptInfo
{
    /// <summary>
    /// This class fills these fields only in InitView; each holds either a node or one component of
    /// it, matching its lookup below.
    /// </summary>
    public GameObject m_uipos;
    public GameObject m_TopTitle;
    public UILabel m_Label_TopTitle;
    public UISprite m_Sprite_TopBG;
    public GameObject m_CloseButton;
    public GameObject m_GameObject_Bg;
    public UISprite m_Sprite_Bg6;
    public GameObject m_GameObject_ItemList;
    public GameObject m_ItemListPos;
    public UISprite m_Sprite_DragBg;
    public GameObject m_GameObject_ShopTips;
    public GameObject m_UI_BuyShopRefresh;
    public GameObject m_button_BuyShopRefresh;
    public GameObject m_Button_BuyConfirm;
    public UISprite m_Background_BuyConfirm;
    public UILabel m_Label_BuyConfirmText;
    public UILabel m_Label_BuyConfirmnums;
    public GameObject m_Button_BuyClose;
    public GameObject m_GameObject_charge;
    public UILabel m_Label_BuyConfirmText2;
    public UILabel m_Label_BuyConfirmnums2;
    public GameObject m_Button_BuyConfirm2;
    public GameObject m_GameObject_GoToCharge;
    public GameObject m_Button_GoToCharge;
    public GameObject m_Button_GoToChargeClose;
    public GameObject m_GameObject_IconPos;
    public GameObject m_Item;
    public UILabel m_Label_Gold;
    public UISprite m_Sprite_Icon;
    public UILabel m_Label_OwnCurrent;

    /// <summary>
    /// Returns early when gameObject is null, leaving every field as it was. Each lookup searches
    /// from the root rather than from a previously found parent, so paths are spelled in full and
    /// renaming a node means editing every path through it.
    /// </summary>
    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        // If a path is absent, FindChild returns null and reading .gameObject throws, so the
        // fields after it stay unset; GetComponent on a found node lacking that component yields
        // null instead.
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
        m_Label_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_TopTitle").GetComponent<UILabel>();
        m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
        m_CloseButton = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_CloseButton").gameObject;
        m_GameObject_Bg = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg").gameObject;
        m_Sprite_Bg6 = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Bg6").GetComponent<UISprite>();
        m_GameObject_ItemList = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemList").gameObject;
        m_ItemListPos = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemList/m_ItemListPos").gameObject;
        m_Sprite_DragBg = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemList/m_Sprite_DragBg").GetComponent<UISprite>();
        m_GameObject_ShopTips = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips").gameObject;
        m_UI_BuyShopRefresh = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh").gameObject;
        m_button_BuyShopRefresh = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh").gameObject;
        m_Button_BuyConfirm = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyConfirm").gameObject;
        // This sprite is a child of m_Button_BuyConfirm, while the two labels and
        // m_Button_BuyClose below are that button's siblings under m_button_BuyShopRefresh.
        m_Background_BuyConfirm = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyConfirm/m_Background_BuyConfirm").GetComponent<UISprite>();
        m_Label_BuyConfirmText = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Label_BuyConfirmText").GetComponent<UILabel>();
        m_Label_BuyConfirmnums = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Label_BuyConfirmnums").GetComponent<UILabel>();
        m_Button_BuyClose = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyClose").gameObject;
        // m_GameObject_charge is a sibling of m_button_BuyShopRefresh under m_UI_BuyShopRefresh
        // and holds its own text, number and button set, the fields ending in 2.
        m_GameObject_charge = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge").gameObject;
        m_Label_BuyConfirmText2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Label_BuyConfirmText2").GetComponent<UILabel>();
        m_Label_BuyConfirmnums2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Label_BuyConfirmnums2").GetComponent<UILabel>();
        m_Button_BuyConfirm2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Button_BuyConfirm2").gameObject;
        m_GameObject_GoToCharge = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_GameObject_GoToCharge").gameObject;
        // The path passes through GameObject__GoToChargeDec, which has no field, so this button
        // sits two levels below m_GameObject_GoToCharge while the close button sits one.
        m_Button_GoToCharge = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_GameObject_GoToCharge/GameObject__GoToChargeDec/m_Button_GoToCharge").gameObject;
        m_Button_GoToChargeClose = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_GameObject_GoToCharge/m_Button_GoToChargeClose").gameObject;
        m_GameObject_IconPos = gameObject.transform.FindChild("m_uipos/m_GameObject_IconPos").gameObject;
        m_Item = gameObject.transform.FindChild("m_uipos/m_GameObject_IconPos/m_Item").gameObject;
        // m_Label_Gold and m_Sprite_Icon live inside m_Item, whereas m_Label_OwnCurrent is a
        // direct child of m_GameObject_IconPos beside m_Item.
        m_Label_Gold = gameObject.transform.FindChild("m_uipos/m_GameObject_IconPos/m_Item/m_Label_Gold").GetComponent<UILabel>();
        m_Sprite_Icon = gameObject.transform.FindChild("m_uipos/m_GameObject_IconPos/m_Item/m_Sprite_Icon").GetComponent<UISprite>();
        m_Label_OwnCurrent = gameObject.transform.FindChild("m_uipos/m_GameObject_IconPos/m_Label_OwnCurrent").GetComponent<UILabel>();
    }
}
