/*
 * Wires a dialog made of a container, an item group with a position object, a confirm button with
 * its background and label, a text label, and title and backing sprites. The lookups split across
 * three root-level branches: m_uipos, bgpos and GameObject_bgm.
 */
using UnityEngine;

public class UI_GetItemUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_GameObject_GetItem;
	public GameObject m_GameObject_ItemPos;
	public GameObject m_Button_Confirm;
	public UISprite m_Background_Confirm;
	public UILabel m_Label_Confirm;
	public UILabel m_Label_text;
	public UISprite m_Sprite_title;
	public UISprite m_Sprite_bgblack;
    public override void InitView()
    {
        if( this.gameObject == null )
        {
        	return;
        }
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_GameObject_GetItem = this.gameObject.transform.FindChild("m_uipos/m_GameObject_GetItem").gameObject;
		// m_GameObject_ItemPos is nested inside m_GameObject_GetItem, so it shares that group's
		// active state.
		m_GameObject_ItemPos = this.gameObject.transform.FindChild("m_uipos/m_GameObject_GetItem/m_GameObject_ItemPos").gameObject;
		m_Button_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
		m_Background_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
		m_Label_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
		// This label is under bgpos, not m_uipos, so moving or hiding m_uipos leaves it untouched.
		m_Label_text = this.gameObject.transform.FindChild("bgpos/m_Label_text").GetComponent<UILabel>();
		// The title and the backing sprite both come from GameObject_bgm, a sibling of m_uipos at
		// the root.
		m_Sprite_title = this.gameObject.transform.FindChild("GameObject_bgm/m_Sprite_title").GetComponent<UISprite>();
		m_Sprite_bgblack = this.gameObject.transform.FindChild("GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>();
	}
}
