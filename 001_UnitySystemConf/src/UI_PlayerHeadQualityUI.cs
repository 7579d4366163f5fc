/*
 * Caches a player head's quality frame button, quality sprite and text label, each found by its
 * path under m_uipos, a node this class never stores; any path missing from the hierarchy throws
 * inside InitView.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that PlayerHead uses, by path under m_uipos.
/// </summary>
public class UI_PlayerHeadQualityUI : UIScriptInfo
{
	public GameObject m_Button_QualityWide;
	public UILabel m_Label_Qualitydoc;
	public UISprite m_Sprite_QualityWide;

	public override void InitView()
	{
		if (null == base.gameObject)
		{
			return;
		}
		m_Button_QualityWide = base.gameObject.transform.FindChild("m_uipos/m_Button_QualityWide").gameObject;
		m_Label_Qualitydoc = base.gameObject.transform.FindChild("m_uipos/m_Label_Qualitydoc").GetComponent<UILabel>();
		m_Sprite_QualityWide = base.gameObject.transform.FindChild("m_uipos/m_Sprite_QualityWide").GetComponent<UISprite>();
	}
}
