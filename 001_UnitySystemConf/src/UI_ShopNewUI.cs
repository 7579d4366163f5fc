/*
 * Binds the many nodes of a shop window in one pass. These cover the title bar and its close
 * button, background, bottom tab button with its red marker, item list area, and a tips panel. The
 * tips panel holds two nested confirmation groups and a go-to-charge group. InitView walks fixed,
 * deeply nested paths from this transform and stores each node or its UILabel or UISprite
 * component. Code that shows or hides these groups depends on every field having been assigned
 * first, so InitView must complete before that code runs.
 */
using UnityEngine;

public class UI_ShopNewUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public UILabel m_Label_TopTitle;
	public UISprite m_Sprite_TopBG;
	public GameObject m_CloseButton;
	public GameObject m_GameObject_Bg;
	public UISprite m_Sprite_Bg6;
	public GameObject m_GameObject_ButtomList;
	public GameObject m_Button_Item;
	public UILabel m_Label_Item;
	public UISprite m_Sprite_ItemRed0;
	public GameObject m_GameObject_ItemList;
	public GameObject m_ItemList;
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
	/// <summary>
	/// When gameObject is null no field is assigned. Otherwise lookups run top to bottom, and a
	/// missing node throws at its line, leaving every later field unset.
	/// </summary>
	public override void InitView() {
		if (gameObject == null) {
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_Label_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_TopTitle").GetComponent<UILabel>();
		m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		m_CloseButton = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_CloseButton").gameObject;
		m_GameObject_Bg = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg").gameObject;
		m_Sprite_Bg6 = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Bg6").GetComponent<UISprite>();
		// The bottom list currently yields one button, whose label and red-marker sprite are its
		// direct children.
		m_GameObject_ButtomList = gameObject.transform.FindChild("m_uipos/m_GameObject_ButtomList").gameObject;
		m_Button_Item = gameObject.transform.FindChild("m_uipos/m_GameObject_ButtomList/m_Button_Item").gameObject;
		m_Label_Item = gameObject.transform.FindChild("m_uipos/m_GameObject_ButtomList/m_Button_Item/m_Label_Item").GetComponent<UILabel>();
		m_Sprite_ItemRed0 = gameObject.transform.FindChild("m_uipos/m_GameObject_ButtomList/m_Button_Item/m_Sprite_ItemRed0").GetComponent<UISprite>();
		// m_ItemList and the drag background are siblings under m_GameObject_ItemList.
		m_GameObject_ItemList = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemList").gameObject;
		m_ItemList = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemList/m_ItemList").gameObject;
		m_Sprite_DragBg = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemList/m_Sprite_DragBg").GetComponent<UISprite>();
		// Every field from here to the end of the method lives under m_GameObject_ShopTips, so
		// deactivating that node hides all the dialogs below it at once.
		m_GameObject_ShopTips = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips").gameObject;
		m_UI_BuyShopRefresh = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh").gameObject;
		m_button_BuyShopRefresh = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh").gameObject;
		// The confirm button is nested inside m_button_BuyShopRefresh, and its background sprite
		// one level deeper. Each segment of these long paths must match the prefab's node names
		// exactly.
		m_Button_BuyConfirm = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyConfirm").gameObject;
		m_Background_BuyConfirm = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyConfirm/m_Background_BuyConfirm").GetComponent<UISprite>();
		// The text and number labels are siblings of the confirm button, not its children.
		m_Label_BuyConfirmText = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Label_BuyConfirmText").GetComponent<UILabel>();
		m_Label_BuyConfirmnums = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Label_BuyConfirmnums").GetComponent<UILabel>();
		m_Button_BuyClose = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyClose").gameObject;
		// m_GameObject_charge is a second group beside m_button_BuyShopRefresh, holding its own
		// text label, number label and confirm button with the '2' suffix.
		m_GameObject_charge = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge").gameObject;
		m_Label_BuyConfirmText2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Label_BuyConfirmText2").GetComponent<UILabel>();
		m_Label_BuyConfirmnums2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Label_BuyConfirmnums2").GetComponent<UILabel>();
		m_Button_BuyConfirm2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Button_BuyConfirm2").gameObject;
		// The go-to-charge group is a sibling of m_UI_BuyShopRefresh, so it can be shown without
		// the refresh dialog.
		m_GameObject_GoToCharge = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_GameObject_GoToCharge").gameObject;
		// The button sits under GameObject__GoToChargeDec, which gets no field; the close button
		// is a direct child of the group instead.
		m_Button_GoToCharge = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_GameObject_GoToCharge/GameObject__GoToChargeDec/m_Button_GoToCharge").gameObject;
		m_Button_GoToChargeClose = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_GameObject_GoToCharge/m_Button_GoToChargeClose").gameObject;
	}
}
