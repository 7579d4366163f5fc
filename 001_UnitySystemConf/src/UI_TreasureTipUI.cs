/*
 * Looks up the tip panel's root and label by child path when InitView runs.
 */
using UnityEngine;

public class UI_TreasureTipUI : UIScriptInfo {
	
	public GameObject		m_uipos;
	public UILabel			m_Label_TreasureAddDec;


	public override void InitView()
	{
		if(gameObject == null)
		{
			return ;
		}

		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		// A missing child path makes this throw.
		m_Label_TreasureAddDec = gameObject.transform.FindChild("m_uipos/m_Label_TreasureAddDec").GetComponent<UILabel>();
	}
	
}
