/*
 * Caches references to the labels, sprites and buttons of a shop dialog prefab in public fields,
 * so other code can fill in text and hook up buttons without searching the hierarchy again.
 * InitView resolves every field by walking slash-separated paths down from this object's
 * transform. The fields are therefore only meaningful after InitView has run on an instance whose
 * gameObject is set.
 */
using UnityEngine;

public class UI_ShopGetItemUI : UIScriptInfo
{
	public UISprite m_Sprite_title;
	public UISprite m_Sprite_bgblack;
	public UILabel m_Label_text;
	public GameObject m_uipos;
	public GameObject m_Button_Confirm;
	public UISprite m_Background_Confirm;
	public UILabel m_Label_Confirm;
	public UILabel m_Label_ItemName;
	public UILabel m_Label_ItemDec;
	public GameObject m_GameObject_ItemPos;
	public GameObject m_Button_Close;
	public GameObject m_Price;
	public GameObject m_Buy1;
	public UILabel m_Label_Buy;
	public UISprite m_Sprite_Buy;
	public GameObject m_Buy2;
	public UILabel m_Label_Buy2;
	public UISprite m_Sprite_Buy2;
	/// <summary>
	/// Returning early on a null gameObject leaves every field untouched, so callers must not
	/// assume the references exist after a call made before the object is attached.
	/// </summary>
	public override void InitView() {
		if (gameObject == null) {
			return;
		}
		// Each path is relative to this transform and every '/' steps one level down, so
		// 'GameObject_bgm/m_Sprite_title' is a grandchild. If a node is missing, FindChild returns
		// null and the chained call throws, so the later lookups in this method never run.
		m_Sprite_title = gameObject.transform.FindChild("GameObject_bgm/m_Sprite_title").GetComponent<UISprite>();
		m_Sprite_bgblack = gameObject.transform.FindChild("GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Label_text = gameObject.transform.FindChild("GameObject_bgm/m_Label_text").GetComponent<UILabel>();
		// Descendants of m_uipos are found by full path from the root rather than through this
		// cached object. Each line therefore stands alone, and reordering the lines only changes
		// which fields are already set when a lookup fails.
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Button_Confirm = gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
		m_Background_Confirm = gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
		m_Label_Confirm = gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
		m_Label_ItemName = gameObject.transform.FindChild("m_uipos/m_Label_ItemName").GetComponent<UILabel>();
		m_Label_ItemDec = gameObject.transform.FindChild("m_uipos/m_Label_ItemDec").GetComponent<UILabel>();
		m_GameObject_ItemPos = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos").gameObject;
		m_Button_Close = gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		m_Price = gameObject.transform.FindChild("m_uipos/m_Price").gameObject;
		// m_Buy1 and m_Buy2 share the m_Price parent, and each one holds its own label and sprite
		// pair.
		m_Buy1 = gameObject.transform.FindChild("m_uipos/m_Price/m_Buy1").gameObject;
		m_Label_Buy = gameObject.transform.FindChild("m_uipos/m_Price/m_Buy1/m_Label_Buy").GetComponent<UILabel>();
		m_Sprite_Buy = gameObject.transform.FindChild("m_uipos/m_Price/m_Buy1/m_Sprite_Buy").GetComponent<UISprite>();
		m_Buy2 = gameObject.transform.FindChild("m_uipos/m_Price/m_Buy2").gameObject;
		m_Label_Buy2 = gameObject.transform.FindChild("m_uipos/m_Price/m_Buy2/m_Label_Buy2").GetComponent<UILabel>();
		m_Sprite_Buy2 = gameObject.transform.FindChild("m_uipos/m_Price/m_Buy2/m_Sprite_Buy2").GetComponent<UISprite>();
	}
}
