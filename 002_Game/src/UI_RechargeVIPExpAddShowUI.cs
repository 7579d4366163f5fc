/*
 * Resolves and caches the root node and the description label of the VIP-exp gain popup prefab by
 * path. The fields stay null if there is no gameObject.
 */
using UnityEngine;

public class UI_RechargeVIPExpAddShowUI:UIScriptInfo
{
	public GameObject m_uipos;
	public UILabel m_Label_Describe;

	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Label_Describe = gameObject.transform.FindChild("m_uipos/m_Label_Describe").GetComponent<UILabel>();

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
