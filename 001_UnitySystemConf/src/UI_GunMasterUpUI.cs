/*
 * Binds the widgets of a mastery level-up dialog to public fields: a confirm button, a title,
 * current and next values, and three effect anchors. InitView does this by looking up fixed child
 * paths under this.gameObject.
 */
using UnityEngine;

public class UI_GunMasterUpUI : UIScriptInfo 
{
	public GameObject m_Button_Confirm;
	public UISprite m_Background_Confirm;
	public UILabel m_Label_Confirm;
	public GameObject m_uipos;
	/// <summary>
	/// m_Sprite_Titlebg2 is found as a child of this label's node.
	/// </summary>
	public UILabel m_Label_Title1;
	public UISprite m_Sprite_Titlebg2;
	public GameObject m_CurPro;
	public UILabel m_Label_CurProTitle;
	public UILabel m_Label_CurProNum;
	public UILabel m_Label_NextProTitle;
	public UILabel m_Label_NextProNum;
	public GameObject m_effectpos1;
	public GameObject m_effectpos2;
	public GameObject m_effectpostitle;

		/// <summary>
		/// Skips all binding when this.gameObject compares equal to null.
		/// </summary>
		public override void InitView (){
		// bind every UNGUI
		if(this.gameObject == null) return;

						// The confirm button sits at the root, outside m_uipos, so its paths have
						// no m_uipos/ prefix.
						m_Button_Confirm =  this.gameObject.transform.FindChild ("m_Button_Confirm").gameObject;
			m_Background_Confirm =  this.gameObject.transform.FindChild ("m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
			m_Label_Confirm =  this.gameObject.transform.FindChild ("m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
			m_uipos =  this.gameObject.transform.FindChild ("m_uipos").gameObject;
			m_Label_Title1 =  this.gameObject.transform.FindChild ("m_uipos/m_Label_Title1").GetComponent<UILabel>();
			m_Sprite_Titlebg2 =  this.gameObject.transform.FindChild ("m_uipos/m_Label_Title1/m_Sprite_Titlebg2").GetComponent<UISprite>();
			m_CurPro =  this.gameObject.transform.FindChild ("m_uipos/m_CurPro").gameObject;
			m_Label_CurProTitle =  this.gameObject.transform.FindChild ("m_uipos/m_CurPro/m_Label_CurProTitle").GetComponent<UILabel>();
			m_Label_CurProNum =  this.gameObject.transform.FindChild ("m_uipos/m_CurPro/m_Label_CurProNum").GetComponent<UILabel>();
			// NextPro and uiposbg appear only as path segments and get no field.
			m_Label_NextProTitle =  this.gameObject.transform.FindChild ("m_uipos/NextPro/m_Label_NextProTitle").GetComponent<UILabel>();
			m_Label_NextProNum =  this.gameObject.transform.FindChild ("m_uipos/NextPro/m_Label_NextProNum").GetComponent<UILabel>();
			// These three anchors are plain GameObjects, bound without fetching any component.
			m_effectpos1 =  this.gameObject.transform.FindChild ("m_uipos/uiposbg/m_effectpos1").gameObject;
			m_effectpos2 =  this.gameObject.transform.FindChild ("m_uipos/uiposbg/m_effectpos2").gameObject;
			m_effectpostitle =  this.gameObject.transform.FindChild ("m_uipos/uiposbg/m_effectpostitle").gameObject;
			}
	
}
