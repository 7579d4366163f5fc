/*
 * Resolves and caches the root node and gem-count label of the turntable push prefab by path. The
 * fields stay null if there is no gameObject.
 */
using UnityEngine;

public class UI_ShotTurntable_PushUI:UIScriptInfo
{
	public GameObject m_uipos;
	public UILabel m_Label_HaveGem;

	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Label_HaveGem = gameObject.transform.FindChild("m_uipos/m_Label_HaveGem").GetComponent<UILabel>();

		InitArray();
		InitCloneObj();
	}
	
	private void InitArray()
	{
		InitArray2();
	}
	private void InitArray2()
	{
	}

	private void InitCloneObj()
	{
	}
}
