/*
 * Stores a dialog's container, its title sprite, a confirm button with its background sprite, and
 * the m_RewardPos object, all reached through m_uipos.
 */
using UnityEngine;

public class UI_GetItemNewUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UISprite m_Sprite_Titlebg2;
	public GameObject m_Button_Confirm;
	public UISprite m_Background_BuyConfirm;
	public GameObject m_RewardPos;
    public override void InitView()
    {
        if( this.gameObject == null )
        {
        	return;
        }
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_Titlebg2 = this.gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_Titlebg2").GetComponent<UISprite>();
		m_Button_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
		// The background is a child of the button, so it moves and activates together with
		// m_Button_Confirm.
		m_Background_BuyConfirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Background_BuyConfirm").GetComponent<UISprite>();
		m_RewardPos = this.gameObject.transform.FindChild("m_uipos/m_RewardPos").gameObject;
	}
}
