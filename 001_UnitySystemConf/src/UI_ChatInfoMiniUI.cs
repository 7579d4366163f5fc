/*
 * Binds widgets of a chat info bar to public fields: the InitView override finds each one by a
 * slash-separated path under this object's transform. Other code should read the fields only after
 * InitView has run.
 */
using UnityEngine;

public class UI_ChatInfoMiniUI : UIScriptInfo
{

	public GameObject m_uipos;
	public GameObject  m_GameObject_ChatInfoMini;
	public GameObject  m_ChatInfoMinixx;
	public UILabel  m_ChatInfoMini;
	public UISprite  m_Sprite_ChannelBG;
	public UILabel  m_ChatChannel;
	public GameObject  m_Button_Friend;
	public UILabel  m_Label_Friend;
	public UISprite  m_Sprite_Friend;
	public GameObject  m_Button_ChatAct;

	public override void InitView ()
	{
		// Without a game object nothing is searched, and all fields keep their prior values.
		if (this.gameObject == null)
			return;
		// A missing node makes FindChild return null, so the .gameObject access throws and the
		// later lookups are skipped.
		m_uipos = this.gameObject.transform.FindChild ("m_uipos").gameObject;
		m_GameObject_ChatInfoMini = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_ChatInfoMini").gameObject;
		m_ChatInfoMinixx = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_ChatInfoMini/m_ChatInfoMinixx").gameObject;
		// GetComponent gives null if the node has no UILabel.
		m_ChatInfoMini = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_ChatInfoMini/m_ChatInfoMinixx/m_ChatInfoMini").GetComponent<UILabel> ();
		m_Sprite_ChannelBG = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_ChatInfoMini/m_ChatInfoMinixx/m_Sprite_ChannelBG").GetComponent<UISprite> ();
		m_ChatChannel = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_ChatInfoMini/m_ChatInfoMinixx/m_Sprite_ChannelBG/m_ChatChannel").GetComponent<UILabel> ();
		m_Button_Friend = this.gameObject.transform.FindChild ("m_uipos/m_Button_Friend").gameObject;
		m_Label_Friend = this.gameObject.transform.FindChild ("m_uipos/m_Button_Friend/m_Label_Friend").GetComponent<UILabel> ();
		m_Sprite_Friend = this.gameObject.transform.FindChild ("m_uipos/m_Button_Friend/m_Sprite_Friend").GetComponent<UISprite> ();
		m_Button_ChatAct = this.gameObject.transform.FindChild ("m_uipos/m_Button_ChatAct").gameObject;
	}
}
