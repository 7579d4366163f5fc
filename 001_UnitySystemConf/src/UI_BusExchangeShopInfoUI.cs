/*
 * Resolves the parts of one exchange-shop entry, all of them direct or second-level children of
 * m_uipos. These are a background, a discount badge with two labels, condition and lack label
 * pairs, exchange and exhausted buttons, and two item anchors. InitView stores containers and
 * buttons as GameObjects and text or images as NGUI components.
 */
using UnityEngine;

public class UI_BusExchangeShopInfoUI : UIScriptInfo 
{
	public GameObject m_uipos;	// Auto Generated
	public UISprite m_Sprite_bg;	// Auto Generated
	public UISprite m_Sprite_Discount;	// Auto Generated
	public UILabel m_Label_Discount;	// Auto Generated
	public UILabel m_Label_DiscountNum;	// Auto Generated
	public UILabel m_Label_RewardCondition;	// Auto Generated
	public UILabel m_Label_ConditionNum;	// Auto Generated
	public UILabel m_Label_Rewardlack;	// Auto Generated
	public UILabel m_Label_lackNum;	// Auto Generated
	public GameObject m_Button_exchange;	// Auto Generated
	public GameObject m_Button_exhausted;	// Auto Generated
	public GameObject m_Item;	// Auto Generated
	public GameObject m_ExchangeItem;	// Auto Generated

	public override  void InitView ()
	{
		// With a null gameObject nothing is looked up and the fields keep their previous values.
		if (null == gameObject) 
		{
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		m_Sprite_Discount = gameObject.transform.FindChild("m_uipos/m_Sprite_Discount").GetComponent<UISprite>();
		// Both discount labels are children of the discount sprite rather than of m_uipos.
		m_Label_Discount = gameObject.transform.FindChild("m_uipos/m_Sprite_Discount/m_Label_Discount").GetComponent<UILabel>();
		m_Label_DiscountNum = gameObject.transform.FindChild("m_uipos/m_Sprite_Discount/m_Label_DiscountNum").GetComponent<UILabel>();
		// The condition and lack labels sit directly under m_uipos here, whereas
		// UI_BusActRewardInfoUI finds labels of the same names inside m_GameObject_CommonInfo.
		m_Label_RewardCondition = gameObject.transform.FindChild("m_uipos/m_Label_RewardCondition").GetComponent<UILabel>();
		m_Label_ConditionNum = gameObject.transform.FindChild("m_uipos/m_Label_ConditionNum").GetComponent<UILabel>();
		m_Label_Rewardlack = gameObject.transform.FindChild("m_uipos/m_Label_Rewardlack").GetComponent<UILabel>();
		m_Label_lackNum = gameObject.transform.FindChild("m_uipos/m_Label_lackNum").GetComponent<UILabel>();
		m_Button_exchange = gameObject.transform.FindChild("m_uipos/m_Button_exchange").gameObject;
		m_Button_exhausted = gameObject.transform.FindChild("m_uipos/m_Button_exhausted").gameObject;
		m_Item = gameObject.transform.FindChild("m_uipos/m_Item").gameObject;
		m_ExchangeItem = gameObject.transform.FindChild("m_uipos/m_ExchangeItem").gameObject;
	}
}
