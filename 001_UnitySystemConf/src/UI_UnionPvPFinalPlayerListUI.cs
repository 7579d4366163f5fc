using UnityEngine;

/// <summary>
/// Binds the controls that CUnionPvpFinalPlayerList uses, by path under m_uipos.
/// </summary>
public class UI_UnionPvPFinalPlayerListUI : UIScriptInfo
{
	public GameObject m_Button_Close;
	public GameObject m_PlayerListPos;

	public override void InitView()
	{
		if (null == base.gameObject)
		{
			return;
		}
		m_Button_Close = base.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		m_PlayerListPos = base.gameObject.transform.FindChild("m_uipos/m_PlayerListPos").gameObject;
	}
}
