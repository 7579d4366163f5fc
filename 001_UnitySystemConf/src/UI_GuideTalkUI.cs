/*
 * Binds a dialogue layout made of two model position objects at the root, a background, a name
 * label inside SpeakerName, a text label, and two buttons under ButtonTween.
 */
using UnityEngine;

public class UI_GuideTalkUI : UIScriptInfo
{
	public GameObject m_LeftModelOutPos;
	public GameObject m_RightModelOutPos;
	public UISprite m_Sprite_bg;
	public UILabel m_Label_name;
	public UILabel m_Label_text;
	public GameObject m_Button_Ok;
	public GameObject m_Button_Cancel;
    public override void InitView()
    {
        if( this.gameObject == null )
        {
        	return;
        }
		m_LeftModelOutPos = this.gameObject.transform.FindChild("m_LeftModelOutPos").gameObject;
		m_RightModelOutPos = this.gameObject.transform.FindChild("m_RightModelOutPos").gameObject;
		m_Sprite_bg = this.gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
		m_Label_name = this.gameObject.transform.FindChild("SpeakerName/m_Label_name").GetComponent<UILabel>();
		m_Label_text = this.gameObject.transform.FindChild("m_Label_text").GetComponent<UILabel>();
		// Both buttons share the ButtonTween parent and are stored as GameObjects, not button
		// components.
		m_Button_Ok = this.gameObject.transform.FindChild("ButtonTween/m_Button_Ok").gameObject;
		m_Button_Cancel = this.gameObject.transform.FindChild("ButtonTween/m_Button_Cancel").gameObject;
	}
}
