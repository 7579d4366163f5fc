/*
 * Looks up four controls of the summon list panel by their names one level below the m_uipos child
 * and keeps them in public fields, which hold the lookup results only once InitView has run.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that SelSummon uses, by path under m_uipos.
/// </summary>
public class UI_SummonListUI : UIScriptInfo
{
	public GameObject m_Button_CloseSummon;
	public UISprite m_Sprite_SelOn;
	public GameObject m_SummonIcon;
	public GameObject m_UIpos;

	public override void InitView()
	{
		if (null == base.gameObject)
		{
			return;
		}
		m_Button_CloseSummon = base.gameObject.transform.FindChild("m_uipos/m_Button_CloseSummon").gameObject;
		m_Sprite_SelOn = base.gameObject.transform.FindChild("m_uipos/m_Sprite_SelOn").GetComponent<UISprite>();
		m_SummonIcon = base.gameObject.transform.FindChild("m_uipos/m_SummonIcon").gameObject;
		// This path points to a child named m_UIpos inside m_uipos. The two names differ only in
		// letter case, and this field binds the inner child, not m_uipos itself.
		m_UIpos = base.gameObject.transform.FindChild("m_uipos/m_UIpos").gameObject;
	}
}
