/*
 * Caches m_uipos and three summon controls under it: the head sprite and the name and info labels.
 * Every lookup repeats the full path from this object's transform instead of starting from
 * m_uipos, and any missing path throws.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that UISummonHaloUp uses, by path under m_uipos.
/// </summary>
public class UI_SummonHaloLvUpUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UISprite m_Background_SummonHead;
	public UILabel m_Label_SummonInfo;
	public UILabel m_Label_SummonName;

	public override void InitView()
	{
		if (null == base.gameObject)
		{
			return;
		}
		m_uipos = base.gameObject.transform.FindChild("m_uipos").gameObject;
		m_Background_SummonHead = base.gameObject.transform.FindChild("m_uipos/m_Background_SummonHead").GetComponent<UISprite>();
		m_Label_SummonInfo = base.gameObject.transform.FindChild("m_uipos/m_Label_SummonInfo").GetComponent<UILabel>();
		m_Label_SummonName = base.gameObject.transform.FindChild("m_uipos/m_Label_SummonName").GetComponent<UILabel>();
	}
}
