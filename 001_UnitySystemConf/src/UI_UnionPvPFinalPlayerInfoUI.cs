/*
 * Binds nine controls by name under m_uipos: four GameObjects and five UILabel components. All the
 * work is done in InitView, and the fields are valid only after it has run to the end.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that CUnionPvpFinalPlayerList uses, by path under m_uipos.
/// </summary>
public class UI_UnionPvPFinalPlayerInfoUI : UIScriptInfo
{
	public GameObject m_Button_Dispatch;
	/// <summary>
	/// The three power containers pair up by suffix with m_Label_PowerNum1 to m_Label_PowerNum3.
	/// Both groups are numbered 1 to 3, not from 0.
	/// </summary>
	public GameObject m_GameObject_Power1;
	public GameObject m_GameObject_Power2;
	public GameObject m_GameObject_Power3;
	public UILabel m_Label_PlayerLv;
	public UILabel m_Label_PlayerName;
	public UILabel m_Label_PowerNum1;
	public UILabel m_Label_PowerNum2;
	public UILabel m_Label_PowerNum3;

	public override void InitView()
	{
		if (null == base.gameObject)
		{
			// A null gameObject ends the method before any field is assigned.
			return;
		}
		// An unknown path makes FindChild return null, and the .gameObject read then throws. The
		// fields after that point stay unassigned.
		m_Button_Dispatch = base.gameObject.transform.FindChild("m_uipos/m_Button_Dispatch").gameObject;
		m_GameObject_Power1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Power1").gameObject;
		m_GameObject_Power2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Power2").gameObject;
		m_GameObject_Power3 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Power3").gameObject;
		m_Label_PlayerLv = base.gameObject.transform.FindChild("m_uipos/m_Label_PlayerLv").GetComponent<UILabel>();
		m_Label_PlayerName = base.gameObject.transform.FindChild("m_uipos/m_Label_PlayerName").GetComponent<UILabel>();
		m_Label_PowerNum1 = base.gameObject.transform.FindChild("m_uipos/m_Label_PowerNum1").GetComponent<UILabel>();
		m_Label_PowerNum2 = base.gameObject.transform.FindChild("m_uipos/m_Label_PowerNum2").GetComponent<UILabel>();
		// The last label lookup. A child without a UILabel leaves the field null rather than
		// throwing.
		m_Label_PowerNum3 = base.gameObject.transform.FindChild("m_uipos/m_Label_PowerNum3").GetComponent<UILabel>();
	}
}
