/*
 * Binds a tip dialog's title, message text, and confirm and cancel buttons with their labels, by
 * looking up child paths under m_uipos when InitView runs.
 */
using UnityEngine;

public class UI_SystemTipUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_GameObject_Bg;
	public GameObject m_GameObject_Title;
	public UILabel m_Label_Title;
	public UILabel m_Label_Tip;
	public GameObject m_Button_confirm;
	public UILabel m_Label_confirm;
	public GameObject m_Button_cancel;
	public UILabel m_Label_cancel;
	
	public override void InitView()
	{
		if(gameObject == null)
			return ;
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_GameObject_Bg = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg").gameObject;
		m_GameObject_Title = gameObject.transform.FindChild("m_uipos/m_GameObject_Title").gameObject;
		m_Label_Title = gameObject.transform.FindChild("m_uipos/m_GameObject_Title/m_Label_Title").GetComponent<UILabel>();
		// The tip label sits under GameObject_Tip, a node with no field. The title label sits
		// under m_GameObject_Title, which is stored separately.
		m_Label_Tip = gameObject.transform.FindChild("m_uipos/GameObject_Tip/m_Label_Tip").GetComponent<UILabel>();
		m_Button_confirm = gameObject.transform.FindChild("m_uipos/m_Button_confirm").gameObject;
		// Each button label is looked up as a child of its own button, so moving a label out of
		// its button breaks the lookup.
		m_Label_confirm = gameObject.transform.FindChild("m_uipos/m_Button_confirm/m_Label_confirm").GetComponent<UILabel>();
		m_Button_cancel = gameObject.transform.FindChild("m_uipos/m_Button_cancel").gameObject;
		m_Label_cancel = gameObject.transform.FindChild("m_uipos/m_Button_cancel/m_Label_cancel").GetComponent<UILabel>();
	}
}
