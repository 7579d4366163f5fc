using UnityEngine;

/// <summary>
/// Binds the controls that AIOfCharacter uses, by path under m_uipos.
/// </summary>
public class UI_CharPoint_AllUI : UIScriptInfo
{
	public UILabel m_Label_CharName;

	public override void InitView()
	{
		if (null == base.gameObject)
		{
			return;
		}
		m_Label_CharName = base.gameObject.transform.FindChild("m_uipos/m_Label_CharName").GetComponent<UILabel>();
	}
}
