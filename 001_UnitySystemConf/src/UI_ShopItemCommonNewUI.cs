/*
 * Stores references to the nodes of a shop list entry in this layout: name label, two separate
 * price groups, a choose button, a sale badge with its number, an item block holding the icon and
 * sold-out sprite, and a requirement label. InitView fills the fields from fixed paths under this
 * object's transform.
 */
using UnityEngine;

public class UI_ShopItemCommonNewUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UILabel m_Label_ItemName;
	public GameObject m_Price1;
	public UILabel m_Label_Buy1;
	public UISprite m_Sprite_Buy1;
	public GameObject m_Price2;
	public UILabel m_Label_Buy2;
	public UISprite m_Sprite_Buy2;
	public GameObject m_Button_choose;
	public GameObject m_GameObject_Sale;
	public UILabel m_Label_SaleNum;
	public GameObject m_GameObject_Item;
	public UISprite m_ItemIconPos;
	public UISprite m_Sprite_SellOut;
	public UILabel m_Label_Need;
	/// <summary>
	/// Skips all lookups when gameObject is null. A missing path throws at its own line and stops
	/// the lookups after it.
	/// </summary>
	public override void InitView() {
		if (gameObject == null) {
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Label_ItemName = gameObject.transform.FindChild("m_uipos/m_Label_ItemName").GetComponent<UILabel>();
		// m_Price1 and m_Price2 are siblings directly under m_uipos, each with its own label and
		// sprite, rather than sharing one price parent.
		m_Price1 = gameObject.transform.FindChild("m_uipos/m_Price1").gameObject;
		m_Label_Buy1 = gameObject.transform.FindChild("m_uipos/m_Price1/m_Label_Buy1").GetComponent<UILabel>();
		m_Sprite_Buy1 = gameObject.transform.FindChild("m_uipos/m_Price1/m_Sprite_Buy1").GetComponent<UISprite>();
		m_Price2 = gameObject.transform.FindChild("m_uipos/m_Price2").gameObject;
		m_Label_Buy2 = gameObject.transform.FindChild("m_uipos/m_Price2/m_Label_Buy2").GetComponent<UILabel>();
		m_Sprite_Buy2 = gameObject.transform.FindChild("m_uipos/m_Price2/m_Sprite_Buy2").GetComponent<UISprite>();
		m_Button_choose = gameObject.transform.FindChild("m_uipos/m_Button_choose").gameObject;
		m_GameObject_Sale = gameObject.transform.FindChild("m_uipos/m_GameObject_Sale").gameObject;
		m_Label_SaleNum = gameObject.transform.FindChild("m_uipos/m_GameObject_Sale/m_Label_SaleNum").GetComponent<UILabel>();
		m_GameObject_Item = gameObject.transform.FindChild("m_uipos/m_GameObject_Item").gameObject;
		// Here the icon anchor is read as a UISprite, so the node at this path must carry that
		// component or the field compares equal to null.
		m_ItemIconPos = gameObject.transform.FindChild("m_uipos/m_GameObject_Item/m_ItemIconPos").GetComponent<UISprite>();
		m_Sprite_SellOut = gameObject.transform.FindChild("m_uipos/m_GameObject_Item/m_Sprite_SellOut").GetComponent<UISprite>();
		m_Label_Need = gameObject.transform.FindChild("m_uipos/m_Label_Need").GetComponent<UILabel>();
	}
}
