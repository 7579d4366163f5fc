/*
 * Binds a shop list entry prefab to fields: name, icon sprite, count label, a single price pair, a
 * sold-out sprite with its label, a choose button, a sale group with two labels, and a requirement
 * label. InitView resolves them once from fixed paths below this transform.
 */
using UnityEngine;

public class UI_ShopItemCommonUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UILabel m_Label_ItemName;
	public UISprite m_ItemIconPos;
	public UILabel m_Label_ItemNum;
	public GameObject m_Price;
	public UILabel m_Label_Buy;
	public UISprite m_Sprite_Buy;
	public UISprite m_Sprite_SellOut;
	public UILabel m_Label_SoldOut;
	public GameObject m_Button_choose;
	public GameObject m_GameObject_Sale;
	public UILabel m_Label_Sale;
	public UILabel m_Label_SaleNum;
	public UILabel m_Label_Need;
	/// <summary>
	/// Nothing is assigned when gameObject is null. Any path absent from the prefab makes the
	/// chained call throw, and the fields after it stay unset.
	/// </summary>
	public override void InitView() {
		if (gameObject == null) {
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Label_ItemName = gameObject.transform.FindChild("m_uipos/m_Label_ItemName").GetComponent<UILabel>();
		m_ItemIconPos = gameObject.transform.FindChild("m_uipos/m_ItemIconPos").GetComponent<UISprite>();
		m_Label_ItemNum = gameObject.transform.FindChild("m_uipos/m_Label_ItemNum").GetComponent<UILabel>();
		m_Price = gameObject.transform.FindChild("m_uipos/m_Price").gameObject;
		// The price label and sprite are direct children of m_Price here, with no Buy1 or Buy2
		// level in between.
		m_Label_Buy = gameObject.transform.FindChild("m_uipos/m_Price/m_Label_Buy").GetComponent<UILabel>();
		m_Sprite_Buy = gameObject.transform.FindChild("m_uipos/m_Price/m_Sprite_Buy").GetComponent<UISprite>();
		m_Sprite_SellOut = gameObject.transform.FindChild("m_uipos/m_Sprite_SellOut").GetComponent<UISprite>();
		// The sold-out label lives under the sold-out sprite, so the two show and hide together.
		m_Label_SoldOut = gameObject.transform.FindChild("m_uipos/m_Sprite_SellOut/m_Label_SoldOut").GetComponent<UILabel>();
		m_Button_choose = gameObject.transform.FindChild("m_uipos/m_Button_choose").gameObject;
		// The sale group holds two labels; only their references are stored here.
		m_GameObject_Sale = gameObject.transform.FindChild("m_uipos/m_GameObject_Sale").gameObject;
		m_Label_Sale = gameObject.transform.FindChild("m_uipos/m_GameObject_Sale/m_Label_Sale").GetComponent<UILabel>();
		m_Label_SaleNum = gameObject.transform.FindChild("m_uipos/m_GameObject_Sale/m_Label_SaleNum").GetComponent<UILabel>();
		m_Label_Need = gameObject.transform.FindChild("m_uipos/m_Label_Need").GetComponent<UILabel>();
	}
}
