/*
 * Binds one gift-bag entry, and every node is reached through m_uipos/m_Button_BagIcon. InitView
 * stores the button, its sprites and labels, a selection group m_selectuipos with a flash sprite,
 * and a second group m_yigouuipos with its own labels. Each lookup resolves its full path from
 * this object's transform, so line order matters only in that a failing lookup throws and leaves
 * the lines after it unrun.
 */
using UnityEngine;

public class UI_BusActVIPGiftBagInfoUI : UIScriptInfo 
{
	public GameObject m_uipos;	// Auto Generated
	public GameObject m_Button_BagIcon;	// Auto Generated
	public UISprite m_Sprite_BagIconBG;	// Auto Generated
	public UISprite m_Sprite_BagIconOpen;	// Auto Generated
	public UILabel m_Label_BagIcon;	// Auto Generated
	public UILabel m_Label_BagIcon2;	// Auto Generated
	public GameObject m_selectuipos;	// Auto Generated
	public UISprite m_VipFlash2;	// Auto Generated
	public GameObject m_yigouuipos;	// Auto Generated
	public UILabel m_Label_BagIconyigou;	// Auto Generated
	public UILabel m_Label_BagIconyigou2;	// Auto Generated

	public override  void InitView ()
	{
		if (null == gameObject) 
		{
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Button_BagIcon = gameObject.transform.FindChild("m_uipos/m_Button_BagIcon").gameObject;
		m_Sprite_BagIconBG = gameObject.transform.FindChild("m_uipos/m_Button_BagIcon/m_Sprite_BagIconBG").GetComponent<UISprite>();
		m_Sprite_BagIconOpen = gameObject.transform.FindChild("m_uipos/m_Button_BagIcon/m_Sprite_BagIconOpen").GetComponent<UISprite>();
		m_Label_BagIcon = gameObject.transform.FindChild("m_uipos/m_Button_BagIcon/m_Label_BagIcon").GetComponent<UILabel>();
		m_Label_BagIcon2 = gameObject.transform.FindChild("m_uipos/m_Button_BagIcon/m_Label_BagIcon/m_Label_BagIcon2").GetComponent<UILabel>();
		m_selectuipos = gameObject.transform.FindChild("m_uipos/m_Button_BagIcon/m_selectuipos").gameObject;
		// Sprite_bggiftinfo8 lies between m_selectuipos and the flash sprite and is not stored,
		// but the path must still name it.
		m_VipFlash2 = gameObject.transform.FindChild("m_uipos/m_Button_BagIcon/m_selectuipos/Sprite_bggiftinfo8/m_VipFlash2").GetComponent<UISprite>();
		m_yigouuipos = gameObject.transform.FindChild("m_uipos/m_Button_BagIcon/m_yigouuipos").gameObject;
		m_Label_BagIconyigou = gameObject.transform.FindChild("m_uipos/m_Button_BagIcon/m_yigouuipos/m_Label_BagIconyigou").GetComponent<UILabel>();
		// The second label is a child of the first, mirroring m_Label_BagIcon2 under
		// m_Label_BagIcon.
		m_Label_BagIconyigou2 = gameObject.transform.FindChild("m_uipos/m_Button_BagIcon/m_yigouuipos/m_Label_BagIconyigou/m_Label_BagIconyigou2").GetComponent<UILabel>();
	}
}
