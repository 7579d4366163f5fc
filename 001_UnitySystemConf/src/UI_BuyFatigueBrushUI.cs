/*
 * Binds the buy confirmation view: InitView finds each widget by its full path under m_uipos,
 * starting from the script's own GameObject, and caches it in a public field. The three buttons
 * are stored as their UISprite component, not as GameObject.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that BuyConfirm uses, by path under m_uipos.
/// </summary>
public class UI_BuyFatigueBrushUI : UIScriptInfo
{
	public UISprite m_Button_BuyClose;
	public UISprite m_Button_BuyConfirm;
	public UISprite m_Button_Use;
	public UILabel m_Labell_BuyDocument;
	public UILabel m_Labell_DiamondNums;
	public UILabel m_Labell_ItemLeft;
	public UISprite m_Sprite_bgblack;

	public override void InitView()
	{
		// A destroyed object compares equal to null under Unity's ==; then all fields stay null.
		if (null == base.gameObject)
		{
			return;
		}
		// If a button child has no UISprite, GetComponent returns null and the field stays null.
		m_Button_BuyClose = base.gameObject.transform.FindChild("m_uipos/m_Button_BuyClose").GetComponent<UISprite>();
		m_Button_BuyConfirm = base.gameObject.transform.FindChild("m_uipos/m_Button_BuyConfirm").GetComponent<UISprite>();
		m_Button_Use = base.gameObject.transform.FindChild("m_uipos/m_Button_Use").GetComponent<UISprite>();
		m_Labell_BuyDocument = base.gameObject.transform.FindChild("m_uipos/m_Labell_BuyDocument").GetComponent<UILabel>();
		m_Labell_DiamondNums = base.gameObject.transform.FindChild("m_uipos/m_Labell_DiamondNums").GetComponent<UILabel>();
		m_Labell_ItemLeft = base.gameObject.transform.FindChild("m_uipos/m_Labell_ItemLeft").GetComponent<UILabel>();
		m_Sprite_bgblack = base.gameObject.transform.FindChild("m_uipos/m_Sprite_bgblack").GetComponent<UISprite>();
	}
}
