/*
 * InitView finds the m_uipos node and the button under it by path, then stores both in public
 * fields.
 */
using UnityEngine;

public class UI_ChatSoloActUI : UIScriptInfo
{

	public GameObject m_uipos;
	public GameObject  m_Button_ChatSoloAct;

	public override void InitView ()
	{
		if (this.gameObject == null)
			return;
		m_uipos = this.gameObject.transform.FindChild ("m_uipos").gameObject;
		m_Button_ChatSoloAct = this.gameObject.transform.FindChild ("m_uipos/m_Button_ChatSoloAct").gameObject;
	}
}
