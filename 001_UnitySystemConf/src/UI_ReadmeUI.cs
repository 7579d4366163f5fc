/*
 * Binds the readme popup's widgets by path under its own GameObject: a close object, title and
 * text labels, and two background sprites.
 */
using UnityEngine;

public class UI_ReadmeUI : UIScriptInfo  {
    public GameObject m_uipos;
    public GameObject m_Close_Readme;
	public UILabel m_Label_ReadmeTitle;
	public UISprite m_Sprite_bg1;
	public UISprite m_Sprite_bg2;
	public UILabel m_Label_ReadmeText;

    public override void InitView() {
		if(this.gameObject == null){
			return;
		}
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_Close_Readme = this.gameObject.transform.FindChild("m_uipos/m_Close_Readme").gameObject;
		m_Label_ReadmeTitle = this.gameObject.transform.FindChild("m_uipos/m_Label_ReadmeTitle").GetComponent<UILabel>();
		m_Sprite_bg1 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg1").GetComponent<UISprite>();
		m_Sprite_bg2 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg2").GetComponent<UISprite>();
		// GameObject_TextPanel has no field, but the text label must sit directly under it for
		// this lookup to resolve.
		m_Label_ReadmeText = this.gameObject.transform.FindChild("m_uipos/GameObject_TextPanel/m_Label_ReadmeText").GetComponent<UILabel>();
	}
}
