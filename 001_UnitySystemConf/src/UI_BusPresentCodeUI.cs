/*
 * Looks up the code-entry view's widgets once, when InitView runs, and stores them in public
 * fields for the screen logic to read. Every lookup starts from the script's own GameObject with a
 * full path below m_uipos. Plain objects are kept as GameObject, and labels and sprites as their
 * NGUI component.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that CBusPresentCode uses, by path under m_uipos.
/// </summary>
public class UI_BusPresentCodeUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_Button_Enter;
	public GameObject m_CodeFail;
	public GameObject m_CodeItemPos;
	public GameObject m_CodeOk;
	public GameObject m_Effpos;
	public UILabel m_Label_CloseCodeFail;
	public UILabel m_Label_CodeFail;
	public UILabel m_Label_CodeInput;
	public UISprite m_Sprite_bg;
	public UISprite m_Sprite_CodeFailBack;
	public UISprite m_Sprite_CodeFailBg;
	public UISprite m_Sprite_CodeOkBack;

	public override void InitView()
	{
		// Unity's == reports a destroyed object as null; then no field is set and all of them stay
		// null.
		if (null == base.gameObject)
		{
			return;
		}
		m_uipos = base.gameObject.transform.FindChild("m_uipos").gameObject;
		// FindChild returns null for a missing path, so a renamed or moved child makes .gameObject
		// throw and stops the binding of every later field.
		m_Button_Enter = base.gameObject.transform.FindChild("m_uipos/m_Button_Enter").gameObject;
		m_CodeFail = base.gameObject.transform.FindChild("m_uipos/m_CodeFail").gameObject;
		m_CodeItemPos = base.gameObject.transform.FindChild("m_uipos/m_CodeItemPos").gameObject;
		m_CodeOk = base.gameObject.transform.FindChild("m_uipos/m_CodeOk").gameObject;
		m_Effpos = base.gameObject.transform.FindChild("m_uipos/m_Effpos").gameObject;
		// GetComponent yields null, without throwing, if the child exists but has no UILabel.
		m_Label_CloseCodeFail = base.gameObject.transform.FindChild("m_uipos/m_Label_CloseCodeFail").GetComponent<UILabel>();
		m_Label_CodeFail = base.gameObject.transform.FindChild("m_uipos/m_Label_CodeFail").GetComponent<UILabel>();
		m_Label_CodeInput = base.gameObject.transform.FindChild("m_uipos/m_Label_CodeInput").GetComponent<UILabel>();
		m_Sprite_bg = base.gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		m_Sprite_CodeFailBack = base.gameObject.transform.FindChild("m_uipos/m_Sprite_CodeFailBack").GetComponent<UISprite>();
		m_Sprite_CodeFailBg = base.gameObject.transform.FindChild("m_uipos/m_Sprite_CodeFailBg").GetComponent<UISprite>();
		m_Sprite_CodeOkBack = base.gameObject.transform.FindChild("m_uipos/m_Sprite_CodeOkBack").GetComponent<UISprite>();
	}
}
