/*
 * Holds references to a package-style shop entry, namely its background, tip label, buy label and
 * sprite, and sold-out sprite. InitView resolves these from fixed paths under this transform.
 */
using UnityEngine;

public class UI_ShopItemPackageUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UISprite m_Sprite_BG;
	public UILabel m_Label_Tip;
	public UILabel m_Label_Buy;
	public UISprite m_Sprite_Buy;
	public UISprite m_Sprite_SellOut;
	public override void InitView() {
		if (gameObject == null) {
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_BG = gameObject.transform.FindChild("m_uipos/m_Sprite_BG").GetComponent<UISprite>();
		// TipPos and Button_Buy are intermediate nodes with no fields; only their children are
		// stored.
		m_Label_Tip = gameObject.transform.FindChild("m_uipos/TipPos/m_Label_Tip").GetComponent<UILabel>();
		m_Label_Buy = gameObject.transform.FindChild("m_uipos/Button_Buy/m_Label_Buy").GetComponent<UILabel>();
		m_Sprite_Buy = gameObject.transform.FindChild("m_uipos/Button_Buy/m_Sprite_Buy").GetComponent<UISprite>();
		m_Sprite_SellOut = gameObject.transform.FindChild("m_uipos/m_Sprite_SellOut").GetComponent<UISprite>();
	}
}
