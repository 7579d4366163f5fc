/*
 * Caches the widgets of a gift detail panel in InitView. Background sprites and a label are found
 * under m_Sprite_bg at the root. The rest live under m_uipos, split between
 * GameObject_GiftInfoSelect and GameObject_BagSelect. GameObject_GiftInfoSelect holds the title,
 * six item slots, prices, remaining time and the buy, recharge and bought buttons, and
 * GameObject_BagSelect holds m_Panel_Bag. The intermediate groups are path steps only and have no
 * fields of their own.
 */
using UnityEngine;

public class UI_BusActVIPGiftUI : UIScriptInfo 
{
	public UISprite m_Sprite_bg;	// Auto Generated
	public UILabel m_Label_bg1;	// Auto Generated
	public UISprite m_Sprite_bg2;	// Auto Generated
	public UISprite m_Sprite_bg4;	// Auto Generated
	public UISprite m_Sprite_bgblack;	// Auto Generated
	public GameObject m_uipos;	// Auto Generated
	public UILabel m_Label_GiftInfoTitle1;	// Auto Generated
	/// <summary>
	/// The six item anchors are named 1, 21, 22, 31, 32 and 33 and share one parent,
	/// GameObject_GiftInfoItem.
	/// </summary>
	public GameObject m_GameObject_GiftInfoItem1;	// Auto Generated
	public GameObject m_GameObject_GiftInfoItem21;	// Auto Generated
	public GameObject m_GameObject_GiftInfoItem22;	// Auto Generated
	public GameObject m_GameObject_GiftInfoItem31;	// Auto Generated
	public GameObject m_GameObject_GiftInfoItem32;	// Auto Generated
	public GameObject m_GameObject_GiftInfoItem33;	// Auto Generated
	public UILabel m_Label_GiftVIPPriceNum;	// Auto Generated
	public UILabel m_Label_GiftOriPriceNum;	// Auto Generated
	public UILabel m_Label_GiftLeftTime;	// Auto Generated
	public GameObject m_Button_GiftBuy;	// Auto Generated
	public GameObject m_Button_GiftRecharge;	// Auto Generated
	public UILabel m_Label_VIPNotEnought;	// Auto Generated
	public GameObject m_Button_GiftBought;	// Auto Generated
	public GameObject m_Panel_Bag;	// Auto Generated

	public override  void InitView ()
	{
		// Returns with no field assigned when gameObject is null.
		if (null == gameObject) 
		{
			return;
		}
		m_Sprite_bg = gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
		m_Label_bg1 = gameObject.transform.FindChild("m_Sprite_bg/m_Label_bg1").GetComponent<UILabel>();
		m_Sprite_bg2 = gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg2").GetComponent<UISprite>();
		m_Sprite_bg4 = gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg4").GetComponent<UISprite>();
		// Here the black backdrop is a child of m_Sprite_bg, while in UI_BusActUI it sits under
		// m_uipos, so each class's paths fit only its own hierarchy.
		m_Sprite_bgblack = gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bgblack").GetComponent<UISprite>();
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		// Each of these paths passes through GameObject_GiftInfoSelect and a named subgroup.
		// Renaming either group makes FindChild return null and the dereference throw, leaving
		// this field and every later one unassigned.
		m_Label_GiftInfoTitle1 = gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/GameObject_GiftInfoTitle/m_Label_GiftInfoTitle1").GetComponent<UILabel>();
		m_GameObject_GiftInfoItem1 = gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/GameObject_GiftInfoItem/m_GameObject_GiftInfoItem1").gameObject;
		m_GameObject_GiftInfoItem21 = gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/GameObject_GiftInfoItem/m_GameObject_GiftInfoItem21").gameObject;
		m_GameObject_GiftInfoItem22 = gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/GameObject_GiftInfoItem/m_GameObject_GiftInfoItem22").gameObject;
		m_GameObject_GiftInfoItem31 = gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/GameObject_GiftInfoItem/m_GameObject_GiftInfoItem31").gameObject;
		m_GameObject_GiftInfoItem32 = gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/GameObject_GiftInfoItem/m_GameObject_GiftInfoItem32").gameObject;
		m_GameObject_GiftInfoItem33 = gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/GameObject_GiftInfoItem/m_GameObject_GiftInfoItem33").gameObject;
		m_Label_GiftVIPPriceNum = gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/GameObject_GiftPrice/m_Label_GiftVIPPriceNum").GetComponent<UILabel>();
		m_Label_GiftOriPriceNum = gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/GameObject_GiftPrice/m_Label_GiftOriPriceNum").GetComponent<UILabel>();
		m_Label_GiftLeftTime = gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/GameObject_GiftLeftTime/m_Label_GiftLeftTime").GetComponent<UILabel>();
		m_Button_GiftBuy = gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/m_Button_GiftBuy").gameObject;
		m_Button_GiftRecharge = gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/m_Button_GiftRecharge").gameObject;
		// The not-enough label is nested inside the recharge button, so it moves with that button
		// and becomes inactive when the button's object is deactivated.
		m_Label_VIPNotEnought = gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/m_Button_GiftRecharge/m_Label_VIPNotEnought").GetComponent<UILabel>();
		m_Button_GiftBought = gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/m_Button_GiftBought").gameObject;
		// m_Panel_Bag is the only node taken from GameObject_BagSelect.
		m_Panel_Bag = gameObject.transform.FindChild("m_uipos/GameObject_BagSelect/m_Panel_Bag").gameObject;
	}
}
