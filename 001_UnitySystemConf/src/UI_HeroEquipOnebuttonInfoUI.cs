/*
 * Resolves two buttons, a list holder, three labels and a sprite from fixed child paths under
 * m_uipos into public fields, in one pass.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that UIHeroEquipOneKey uses, by path under m_uipos.
/// </summary>
public class UI_HeroEquipOnebuttonInfoUI : UIScriptInfo
{
	public GameObject m_Button_close;
	public GameObject m_Button_Confirm;
	public GameObject m_ItemIcon_List;
	public UILabel m_Label_textbg1;
	public UILabel m_Label_titletext;
	public UILabel m_Labell_NeedGold;
	public UISprite m_Sprite_SellGold;

	public override void InitView()
	{
		if (null == base.gameObject)
		{
			return;
		}
		m_Button_close = base.gameObject.transform.FindChild("m_uipos/m_Button_close").gameObject;
		m_Button_Confirm = base.gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
		// m_ItemIcon_List is kept as a plain GameObject; no component is fetched from it.
		m_ItemIcon_List = base.gameObject.transform.FindChild("m_uipos/m_ItemIcon_List").gameObject;
		m_Label_textbg1 = base.gameObject.transform.FindChild("m_uipos/m_Label_textbg1").GetComponent<UILabel>();
		m_Label_titletext = base.gameObject.transform.FindChild("m_uipos/m_Label_titletext").GetComponent<UILabel>();
		// The doubled l is part of the node name in this path, so the field and the node must be
		// renamed together.
		m_Labell_NeedGold = base.gameObject.transform.FindChild("m_uipos/m_Labell_NeedGold").GetComponent<UILabel>();
		m_Sprite_SellGold = base.gameObject.transform.FindChild("m_uipos/m_Sprite_SellGold").GetComponent<UISprite>();
	}
}
