/*
 * Caches a background sprite and three buttons under "m_uipos" into public fields when InitView,
 * the UIScriptInfo override, runs.
 */
using UnityEngine;

public class UI_BattlePauseUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UISprite m_Sprite_BlackBG;
	public GameObject m_Button_Continue;
	public GameObject m_Button_Exit;
	public GameObject m_Button_BackCity;

public override void InitView () 
{
	if(gameObject == null)
	{
		return;
	}
	// If a path is missing, this line or a later one throws, and InitView stops at that point.
	m_uipos = gameObject.transform.FindChild ("m_uipos").gameObject;
	m_Sprite_BlackBG = gameObject.transform.FindChild ("m_uipos/m_Sprite_BlackBG").GetComponent<UISprite>();
	m_Button_Continue = gameObject.transform.FindChild ("m_uipos/m_Button_Continue").gameObject;
	m_Button_Exit = gameObject.transform.FindChild ("m_uipos/m_Button_Exit").gameObject;
	m_Button_BackCity = gameObject.transform.FindChild ("m_uipos/m_Button_BackCity").gameObject;

	}

}
