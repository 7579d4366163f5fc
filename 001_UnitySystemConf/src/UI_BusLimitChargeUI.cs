/*
 * Binds a charge panel. InitView takes the root-level background sprite first. Then, under
 * m_uipos, it takes a number label, a diamond sprite, a charge button, a reward box with its inner
 * panel, and an introduction label.
 */
using UnityEngine;

public class UI_BusLimitChargeUI : UIScriptInfo 
{
	public UISprite m_Sprite_bg;	// Auto Generated
	public GameObject m_uipos;	// Auto Generated
	public UILabel m_Label_num;	// Auto Generated
	public UISprite m_Sprite_diamond1;	// Auto Generated
	public GameObject m_Button_charge;	// Auto Generated
	public GameObject m_RewardBox;	// Auto Generated
	public GameObject m_Panel;	// Auto Generated
	public UILabel m_Label_introduction2;	// Auto Generated

	public override  void InitView ()
	{
		if (null == gameObject) 
		{
			return;
		}
		// The background is a direct child of the root and is found before m_uipos. A missing node
		// at any step throws and leaves the later fields unassigned.
		m_Sprite_bg = gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Label_num = gameObject.transform.FindChild("m_uipos/m_Label_num").GetComponent<UILabel>();
		m_Sprite_diamond1 = gameObject.transform.FindChild("m_uipos/m_Sprite_diamond1").GetComponent<UISprite>();
		m_Button_charge = gameObject.transform.FindChild("m_uipos/m_Button_charge").gameObject;
		m_RewardBox = gameObject.transform.FindChild("m_uipos/m_RewardBox").gameObject;
		m_Panel = gameObject.transform.FindChild("m_uipos/m_RewardBox/m_Panel").gameObject;
		m_Label_introduction2 = gameObject.transform.FindChild("m_uipos/m_Label_introduction2").GetComponent<UILabel>();
	}
}
