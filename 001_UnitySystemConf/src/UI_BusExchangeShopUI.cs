/*
 * Caches the nodes of an exchange shop screen in InitView, all reached through m_uipos. They are a
 * reward box and its inner panel, remaining-time and description labels, a title bar, and a model
 * position node. The title bar holds the title sprite, the shop name label and the close button.
 */
using UnityEngine;

public class UI_BusExchangeShopUI : UIScriptInfo 
{
	public GameObject m_uipos;	// Auto Generated
	public GameObject m_RewardBox;	// Auto Generated
	public GameObject m_Panel;	// Auto Generated
	public UILabel m_Label_LastTimeNum;	// Auto Generated
	public UILabel m_Label_LastTime;	// Auto Generated
	public UILabel m_Label_ShopDec;	// Auto Generated
	public GameObject m_TopTitle;	// Auto Generated
	public UISprite m_Sprite_ShopTitlebg;	// Auto Generated
	public UILabel m_Label_ShopName;	// Auto Generated
	public GameObject m_Button_Closeshop;	// Auto Generated
	public GameObject m_GameObject_ModelPos;	// Auto Generated

	public override  void InitView ()
	{
		// A null gameObject skips every lookup.
		if (null == gameObject) 
		{
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_RewardBox = gameObject.transform.FindChild("m_uipos/m_RewardBox").gameObject;
		// The panel is looked up by its full path through m_RewardBox, and each lookup starts
		// again from the root. The order of these two lines is therefore not needed for
		// correctness.
		m_Panel = gameObject.transform.FindChild("m_uipos/m_RewardBox/m_Panel").gameObject;
		m_Label_LastTimeNum = gameObject.transform.FindChild("m_uipos/m_Label_LastTimeNum").GetComponent<UILabel>();
		m_Label_LastTime = gameObject.transform.FindChild("m_uipos/m_Label_LastTime").GetComponent<UILabel>();
		m_Label_ShopDec = gameObject.transform.FindChild("m_uipos/m_Label_ShopDec").GetComponent<UILabel>();
		m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_Sprite_ShopTitlebg = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_ShopTitlebg").GetComponent<UISprite>();
		m_Label_ShopName = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_ShopName").GetComponent<UILabel>();
		m_Button_Closeshop = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_Closeshop").gameObject;
		m_GameObject_ModelPos = gameObject.transform.FindChild("m_uipos/m_GameObject_ModelPos").gameObject;
	}
}
