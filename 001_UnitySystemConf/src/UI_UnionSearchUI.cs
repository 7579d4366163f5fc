/*
 * Finds the search button, the input and search labels, and the union list container under the
 * m_uipos child. InitView sets all four, and leaves them untouched when gameObject is null.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that CUnionSearch uses, by path under m_uipos.
/// </summary>
public class UI_UnionSearchUI : UIScriptInfo
{
	public GameObject m_Button_Search;
	public UILabel m_Label_InputUnionName;
	public UILabel m_Label_Search;
	public GameObject m_UnionList;

	public override void InitView()
	{
		if (null == base.gameObject)
		{
			return;
		}
		m_Button_Search = base.gameObject.transform.FindChild("m_uipos/m_Button_Search").gameObject;
		m_Label_InputUnionName = base.gameObject.transform.FindChild("m_uipos/m_Label_InputUnionName").GetComponent<UILabel>();
		m_Label_Search = base.gameObject.transform.FindChild("m_uipos/m_Label_Search").GetComponent<UILabel>();
		m_UnionList = base.gameObject.transform.FindChild("m_uipos/m_UnionList").gameObject;
	}
}
