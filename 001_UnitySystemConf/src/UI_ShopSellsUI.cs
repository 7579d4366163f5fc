/*
 * Caches the nodes of a sell dialog prefab, which uses m_UI_pos as its root rather than m_uipos:
 * close and confirm buttons, an icon list container, title and text labels, several background
 * sprites, and a gold sprite with its amount label. InitView finds each one by fixed path under
 * this transform.
 */
using UnityEngine;

public class UI_ShopSellsUI : UIScriptInfo
{
	public GameObject m_UI_pos;
	public GameObject m_Button_BuyClose;
	public GameObject m_Button_SellConfirm;
	public GameObject m_ItemIcon_List;
	public UILabel m_Label_titletext;
	public UILabel m_Label_textbg1;
	public UISprite m_Sprite_bg1;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_bg4;
	public UISprite m_Sprite_bgblack;
	public UISprite m_Sprite_SellGold;
	public UILabel m_Labell_SellGolds;
	/// <summary>
	/// Does nothing on a null gameObject. A path that is missing throws and stops the lookups after
	/// it.
	/// </summary>
	public override void InitView() {
		if (gameObject == null) {
			return;
		}
		// The root name differs from the m_uipos used by the other shop views, so paths cannot be
		// copied between these classes unchanged.
		m_UI_pos = gameObject.transform.FindChild("m_UI_pos").gameObject;
		m_Button_BuyClose = gameObject.transform.FindChild("m_UI_pos/m_Button_BuyClose").gameObject;
		m_Button_SellConfirm = gameObject.transform.FindChild("m_UI_pos/m_Button_SellConfirm").gameObject;
		m_ItemIcon_List = gameObject.transform.FindChild("m_UI_pos/m_ItemIcon_List").gameObject;
		// Labels and sprites from here on sit under Sprite_bgpos, which has no field of its own.
		m_Label_titletext = gameObject.transform.FindChild("m_UI_pos/Sprite_bgpos/m_Label_titletext").GetComponent<UILabel>();
		m_Label_textbg1 = gameObject.transform.FindChild("m_UI_pos/Sprite_bgpos/m_Label_textbg1").GetComponent<UILabel>();
		m_Sprite_bg1 = gameObject.transform.FindChild("m_UI_pos/Sprite_bgpos/m_Sprite_bg1").GetComponent<UISprite>();
		m_Sprite_bg2 = gameObject.transform.FindChild("m_UI_pos/Sprite_bgpos/m_Sprite_bg2").GetComponent<UISprite>();
		m_Sprite_bg4 = gameObject.transform.FindChild("m_UI_pos/Sprite_bgpos/m_Sprite_bg4").GetComponent<UISprite>();
		m_Sprite_bgblack = gameObject.transform.FindChild("m_UI_pos/Sprite_bgpos/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Sprite_SellGold = gameObject.transform.FindChild("m_UI_pos/Sprite_bgpos/m_Sprite_SellGold").GetComponent<UISprite>();
		// The amount label is a child of the gold sprite, so hiding that sprite's GameObject also
		// hides the amount. The path string must match the node name character for character.
		m_Labell_SellGolds = gameObject.transform.FindChild("m_UI_pos/Sprite_bgpos/m_Sprite_SellGold/m_Labell_SellGolds").GetComponent<UILabel>();
	}
}
