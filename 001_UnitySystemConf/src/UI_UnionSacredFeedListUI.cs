using UnityEngine;

/// <summary>
/// Binds the controls that CunionBossFeedInfo uses, by path under m_uipos.
/// </summary>
public class UI_UnionSacredFeedListUI : UIScriptInfo
{
	public GameObject m_Button_CloseSFL;
	public UILabel m_Label_SFDec;
	public GameObject m_SFList;

	public override void InitView()
	{
		if (null == base.gameObject)
		{
			return;
		}
		m_Button_CloseSFL = base.gameObject.transform.FindChild("m_uipos/m_Button_CloseSFL").gameObject;
		m_Label_SFDec = base.gameObject.transform.FindChild("m_uipos/m_Label_SFDec").GetComponent<UILabel>();
		m_SFList = base.gameObject.transform.FindChild("m_uipos/m_SFList").gameObject;
	}
}
