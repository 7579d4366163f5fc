/*
 * Binds a union shop screen built from NGUI widgets. InitView walks the screen's hierarchy once,
 * resolves each fixed child path from the root, and stores either the node's GameObject or its
 * UISprite or UILabel component in a public field. Other code then reads these fields to switch
 * between the two shop lists, drive the refresh controls and show the purchase and charge dialogs.
 * No field is filled until InitView runs, and each lookup stands alone, so the order of the
 * assignments matters only when one of them fails.
 */
using UnityEngine;

public class UI_UnionShopUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public UISprite m_Sprite_TopBG;
	public GameObject m_CloseButton;
	public GameObject m_GameObject_Bg;
	public UISprite m_Sprite_Bg3;
	public UISprite m_Sprite_Bg6;
	public GameObject m_Button_Shop1;
	public UILabel m_Label_Shop1;
	public GameObject m_Button_Shop2;
	public UILabel m_Label_Shop2;
	public UISprite m_Sprite_ShopRed2;
	public GameObject m_GameObject_ShopList1;
	public GameObject m_ItemList1;
	public UISprite m_Sprite_ReFresh;
	public UISprite m_Sprite_DragBg1;
	public UILabel  m_Label_RefreshTime;
	public GameObject m_Button_Refresh;
	public UISprite m_Background_Refresh;
	public GameObject m_GameObject_ShopList2;
	public GameObject m_ItemList2;
	public UISprite m_Sprite_DragBg2;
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
	#region InitView
	/// <summary>
	/// Every lookup starts at the root transform with a slash-separated path, so renaming or moving
	/// any node along a path breaks it, not just renaming or moving the last node. FindChild
	/// returns null for a missing path, and the chained .gameObject or GetComponent call then
	/// throws, so this field and every later one keep their previous values.
	/// </summary>
	public override void InitView()
	{
		// Unity's overloaded equality also treats a destroyed object as null, so a destroyed root
		// skips every lookup and leaves all fields as they were.
		if(gameObject == null)
		{
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		m_CloseButton = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_CloseButton").gameObject;
		m_GameObject_Bg = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg").gameObject;
		m_Sprite_Bg3 = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Bg3").GetComponent<UISprite>();
		m_Sprite_Bg6 = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Bg6").GetComponent<UISprite>();
		// The two shop tab buttons sit under GameObject_ButtomList, which has no field of its own;
		// only the tabs, their labels and the sprite on the second tab are cached.
		m_Button_Shop1 = gameObject.transform.FindChild("m_uipos/GameObject_ButtomList/m_Button_Shop1").gameObject;
		m_Label_Shop1 = gameObject.transform.FindChild("m_uipos/GameObject_ButtomList/m_Button_Shop1/m_Label_Shop1").GetComponent<UILabel>();
		m_Button_Shop2 = gameObject.transform.FindChild("m_uipos/GameObject_ButtomList/m_Button_Shop2").gameObject;
		m_Label_Shop2 = gameObject.transform.FindChild("m_uipos/GameObject_ButtomList/m_Button_Shop2/m_Label_Shop2").GetComponent<UILabel>();
		m_Sprite_ShopRed2 = gameObject.transform.FindChild("m_uipos/GameObject_ButtomList/m_Button_Shop2/m_Sprite_ShopRed2").GetComponent<UISprite>();
		m_GameObject_ShopList1 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList1").gameObject;
		m_ItemList1 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList1/m_ItemList1").gameObject;
		// The refresh sprite and the first drag background are children of m_ItemList1. The
		// refresh time label and the refresh button are siblings of that list under
		// m_GameObject_ShopList1, so hiding the item list does not hide the refresh controls.
		m_Sprite_ReFresh = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList1/m_ItemList1/m_Sprite_ReFresh").GetComponent<UISprite>();
		m_Sprite_DragBg1 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList1/m_ItemList1/m_Sprite_DragBg1").GetComponent<UISprite>();
		m_Label_RefreshTime = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList1/m_Label_RefreshTime").GetComponent<UILabel>();
		m_Button_Refresh = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList1/m_Button_Refresh").gameObject;
		m_Background_Refresh = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList1/m_Button_Refresh/m_Background_Refresh").GetComponent<UISprite>();
		m_GameObject_ShopList2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList2").gameObject;
		m_ItemList2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList2/m_ItemList2").gameObject;
		m_Sprite_DragBg2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList2/m_ItemList2/m_Sprite_DragBg2").GetComponent<UISprite>();
		m_GameObject_ShopTips = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips").gameObject;
		m_UI_BuyShopRefresh = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh").gameObject;
		m_button_BuyShopRefresh = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh").gameObject;
		// m_Button_BuyConfirm, its background, both confirm labels and m_Button_BuyClose all live
		// beneath m_button_BuyShopRefresh, so deactivating that node hides the whole confirm group
		// at once.
		m_Button_BuyConfirm = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyConfirm").gameObject;
		m_Background_BuyConfirm = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyConfirm/m_Background_BuyConfirm").GetComponent<UISprite>();
		m_Label_BuyConfirmText = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Label_BuyConfirmText").GetComponent<UILabel>();
		m_Label_BuyConfirmnums = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Label_BuyConfirmnums").GetComponent<UILabel>();
		m_Button_BuyClose = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyClose").gameObject;
		// The charge group is a sibling of m_button_BuyShopRefresh inside m_UI_BuyShopRefresh and
		// carries its own text label, number label and second confirm button.
		m_GameObject_charge = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge").gameObject;
		m_Label_BuyConfirmText2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Label_BuyConfirmText2").GetComponent<UILabel>();
		m_Label_BuyConfirmnums2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Label_BuyConfirmnums2").GetComponent<UILabel>();
		m_Button_BuyConfirm2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Button_BuyConfirm2").gameObject;
		m_GameObject_GoToCharge = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_GameObject_GoToCharge").gameObject;
		// This path passes through GameObject__GoToChargeDec, which has no field. The go-to-charge
		// button is the only cached node below it, and the close button sits one level higher.
		m_Button_GoToCharge = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_GameObject_GoToCharge/GameObject__GoToChargeDec/m_Button_GoToCharge").gameObject;
		m_Button_GoToChargeClose = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_GameObject_GoToCharge/m_Button_GoToChargeClose").gameObject;
	}
	#endregion
}
