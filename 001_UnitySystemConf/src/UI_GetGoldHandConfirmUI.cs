/*
 * Binds a confirm dialog's two buttons, two value labels and a backing sprite. The buttons are
 * kept as plain GameObjects, so any click handling must be attached elsewhere through these
 * references.
 */
using UnityEngine;

public class UI_GetGoldHandConfirmUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_Button_BuyGold;
	public GameObject m_Button_BuyGoldCancel;
	public UILabel m_Label_ConsumeDiamon;
	public UILabel m_Label_GetGold;
	public UISprite m_Sprite_bgblack;
    public override void InitView()
    {
        if( this.gameObject == null )
        {
        	return;
        }
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_Button_BuyGold = this.gameObject.transform.FindChild("m_uipos/m_Button_BuyGold").gameObject;
		m_Button_BuyGoldCancel = this.gameObject.transform.FindChild("m_uipos/m_Button_BuyGoldCancel").gameObject;
		// Both labels sit three levels below m_uipos, inside a parent label and sprite that have
		// no fields of their own.
		m_Label_ConsumeDiamon = this.gameObject.transform.FindChild("m_uipos/Label_BuyGoldConsume/Sprite_ConsumeDiamon/m_Label_ConsumeDiamon").GetComponent<UILabel>();
		m_Label_GetGold = this.gameObject.transform.FindChild("m_uipos/Label_BuyGoldLeastGet/Sprite_GetGold/m_Label_GetGold").GetComponent<UILabel>();
		// This sprite lives under GameObject_bgm at the root, outside m_uipos.
		m_Sprite_bgblack = this.gameObject.transform.FindChild("GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>();
	}
}
