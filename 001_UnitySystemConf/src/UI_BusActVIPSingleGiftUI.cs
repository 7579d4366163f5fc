/*
 * Binds a single gift panel. InitView fetches a number label, a button, and a reward box with an
 * inner panel under m_uipos. It then fetches a background sprite, found directly under the root,
 * along with its label and three sprites.
 */
using UnityEngine;

public class UI_BusActVIPSingleGiftUI : UIScriptInfo 
{
	public GameObject m_uipos;	// Auto Generated
	public UILabel m_Label_Vipnum;	// Auto Generated
	public GameObject m_Button_vip;	// Auto Generated
	public GameObject m_RewardBox;	// Auto Generated
	public GameObject m_Panel;	// Auto Generated
	public UISprite m_Sprite_bg;	// Auto Generated
	public UILabel m_Label_bg1;	// Auto Generated
	public UISprite m_Sprite_bg2;	// Auto Generated
	public UISprite m_Sprite_bg4;	// Auto Generated
	public UISprite m_Sprite_bgblack;	// Auto Generated

	public override  void InitView ()
	{
		// Leaves all fields untouched when gameObject is null.
		if (null == gameObject) 
		{
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Label_Vipnum = gameObject.transform.FindChild("m_uipos/m_Label_Vipnum").GetComponent<UILabel>();
		m_Button_vip = gameObject.transform.FindChild("m_uipos/m_Button_vip").gameObject;
		m_RewardBox = gameObject.transform.FindChild("m_uipos/m_RewardBox").gameObject;
		// m_Panel is a child of m_RewardBox, so both must exist for this lookup. A missing node
		// makes FindChild return null and the .gameObject access throw.
		m_Panel = gameObject.transform.FindChild("m_uipos/m_RewardBox/m_Panel").gameObject;
		m_Sprite_bg = gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
		m_Label_bg1 = gameObject.transform.FindChild("m_Sprite_bg/m_Label_bg1").GetComponent<UILabel>();
		m_Sprite_bg2 = gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg2").GetComponent<UISprite>();
		m_Sprite_bg4 = gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg4").GetComponent<UISprite>();
		m_Sprite_bgblack = gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bgblack").GetComponent<UISprite>();
	}
}
