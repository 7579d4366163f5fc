/*
 * Looks up and stores the parts of a large shop entry prefab: lock and sold-out overlays, a
 * two-price block, a single-price block, an icon anchor, descriptive labels and a choose button.
 * InitView walks fixed paths from this object's transform and stores each node either as a
 * GameObject or as its UILabel or UISprite component. The shown code sets no visibility or text.
 * Every path must exist in the prefab exactly as written.
 */
using UnityEngine;

public class UI_ShopItemBigUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UISprite m_Sprite_SellLock;
	public UILabel m_Label_SummonNoPet;
	public UISprite m_Sprite_SellOut;
	public UILabel m_Label_ItemName;
	public GameObject m_Price;
	public GameObject m_Buy1;
	public UILabel m_Label_Buy;
	public UISprite m_Sprite_Buy;
	public GameObject m_Buy2;
	public UILabel m_Label_Buy2;
	public UISprite m_Sprite_Buy2;
	public GameObject m_PriceOne;
	public UILabel m_Label_BuyOne;
	public UISprite m_Sprite_BuyOne;
	public UISprite m_Sprite_BG;
	public GameObject m_ItemIconPos;
	public UILabel m_Label_ItemNum;
	public UILabel m_Label_Desc;
	public UILabel m_Label_DescTip;
	public GameObject m_Button_choose;
	/// <summary>
	/// Does nothing when gameObject is null. Otherwise each lookup runs in sequence, and the first
	/// missing node throws and leaves the remaining fields unassigned.
	/// </summary>
	public override void InitView() {
		if (gameObject == null) {
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		// GetComponent on a node that exists but lacks the requested component raises no error
		// here; the field simply compares equal to null.
		m_Sprite_SellLock = gameObject.transform.FindChild("m_uipos/m_Sprite_SellLock").GetComponent<UISprite>();
		// This label is a child of the lock sprite, so deactivating that sprite's GameObject also
		// hides the label.
		m_Label_SummonNoPet = gameObject.transform.FindChild("m_uipos/m_Sprite_SellLock/m_Label_SummonNoPet").GetComponent<UILabel>();
		m_Sprite_SellOut = gameObject.transform.FindChild("m_uipos/m_Sprite_SellOut").GetComponent<UISprite>();
		m_Label_ItemName = gameObject.transform.FindChild("m_uipos/m_Label_ItemName").GetComponent<UILabel>();
		m_Price = gameObject.transform.FindChild("m_uipos/m_Price").gameObject;
		m_Buy1 = gameObject.transform.FindChild("m_uipos/m_Price/m_Buy1").gameObject;
		m_Label_Buy = gameObject.transform.FindChild("m_uipos/m_Price/m_Buy1/m_Label_Buy").GetComponent<UILabel>();
		m_Sprite_Buy = gameObject.transform.FindChild("m_uipos/m_Price/m_Buy1/m_Sprite_Buy").GetComponent<UISprite>();
		m_Buy2 = gameObject.transform.FindChild("m_uipos/m_Price/m_Buy2").gameObject;
		m_Label_Buy2 = gameObject.transform.FindChild("m_uipos/m_Price/m_Buy2/m_Label_Buy2").GetComponent<UILabel>();
		m_Sprite_Buy2 = gameObject.transform.FindChild("m_uipos/m_Price/m_Buy2/m_Sprite_Buy2").GetComponent<UISprite>();
		// m_PriceOne sits beside m_Price under m_uipos, so the two price layouts can be toggled
		// independently.
		m_PriceOne = gameObject.transform.FindChild("m_uipos/m_PriceOne").gameObject;
		// Unlike the m_Price branch, the single-price label and sprite sit under an intermediate
		// node named BuyOne, which has no field of its own.
		m_Label_BuyOne = gameObject.transform.FindChild("m_uipos/m_PriceOne/BuyOne/m_Label_BuyOne").GetComponent<UILabel>();
		m_Sprite_BuyOne = gameObject.transform.FindChild("m_uipos/m_PriceOne/BuyOne/m_Sprite_BuyOne").GetComponent<UISprite>();
		// The background sprite is reached through GameObject_ShopItemBg, which is not stored.
		m_Sprite_BG = gameObject.transform.FindChild("m_uipos/GameObject_ShopItemBg/m_Sprite_BG").GetComponent<UISprite>();
		m_ItemIconPos = gameObject.transform.FindChild("m_uipos/m_ItemIconPos").gameObject;
		m_Label_ItemNum = gameObject.transform.FindChild("m_uipos/m_Label_ItemNum").GetComponent<UILabel>();
		m_Label_Desc = gameObject.transform.FindChild("m_uipos/m_Label_Desc").GetComponent<UILabel>();
		m_Label_DescTip = gameObject.transform.FindChild("m_uipos/m_Label_DescTip").GetComponent<UILabel>();
		m_Button_choose = gameObject.transform.FindChild("m_uipos/m_Button_choose").gameObject;
	}
}
