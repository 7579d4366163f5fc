/*
 * Resolves the slider, two bar sprites and the level and name labels from fixed child paths into
 * public fields.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that HpBarShow uses, by path under m_uipos.
/// </summary>
public class UI_HPBarUI : UIScriptInfo
{
	public UISprite m_Background_HPBar;
	public UISprite m_Foreground_HPBar;
	public UISlider m_HPBar;
	public UILabel m_Label_lv;
	public UILabel m_Label_name;

	public override void InitView()
	{
		if (null == base.gameObject)
		{
			return;
		}
		// Both bar sprites are looked up as siblings of m_HPBar under m_uipos, not as its
		// children, so moving them inside the slider node breaks these paths.
		m_Background_HPBar = base.gameObject.transform.FindChild("m_uipos/m_Background_HPBar").GetComponent<UISprite>();
		m_Foreground_HPBar = base.gameObject.transform.FindChild("m_uipos/m_Foreground_HPBar").GetComponent<UISprite>();
		m_HPBar = base.gameObject.transform.FindChild("m_uipos/m_HPBar").GetComponent<UISlider>();
		m_Label_lv = base.gameObject.transform.FindChild("m_uipos/m_Label_lv").GetComponent<UILabel>();
		m_Label_name = base.gameObject.transform.FindChild("m_uipos/m_Label_name").GetComponent<UILabel>();
	}
}
