/*
 * Resolves four widgets from this object's hierarchy into public fields. m_uipos itself is kept as
 * a field, and the other three are found as its direct children.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that ChatAct and ChatSoleAct use, by path under m_uipos.
/// </summary>
public class UI_ChatActUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_Button_ChatAct;
	public GameObject m_GameObject_opentip;
	public UILabel m_Label_unionchatPointNum;

	public override void InitView()
	{
		// Unity's == also reports a destroyed object as null, so in that case the fields stay
		// unset.
		if (null == base.gameObject)
		{
			return;
		}
		m_uipos = base.gameObject.transform.FindChild("m_uipos").gameObject;
		m_Button_ChatAct = base.gameObject.transform.FindChild("m_uipos/m_Button_ChatAct").gameObject;
		m_GameObject_opentip = base.gameObject.transform.FindChild("m_uipos/m_GameObject_opentip").gameObject;
		m_Label_unionchatPointNum = base.gameObject.transform.FindChild("m_uipos/m_Label_unionchatPointNum").GetComponent<UILabel>();
	}
}
