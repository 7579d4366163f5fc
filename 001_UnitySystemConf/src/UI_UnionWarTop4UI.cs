/*
 * Binds the screen that shows four top-ranked unions. InitView resolves paths under the root and
 * caches the title, close and rank buttons. For each of the four slots it also caches the
 * container, the union name label, the leader name label and an information button. The slots
 * repeat one layout whose node names differ only in the trailing digit 1 to 4.
 */
using UnityEngine;

public class UI_UnionWarTop4UI : UIScriptInfo
{
	public GameObject m_TopTitle;
	public GameObject m_CloseButton;
	public GameObject m_Button_GotoRank;
	public GameObject m_GameObject_No1;
	public UILabel m_Label_UnionName1;
	public UILabel m_Label_UnionLeaderName1;
	public GameObject m_Button_UnionInformation1;
	public GameObject m_GameObject_No2;
	public UILabel m_Label_UnionName2;
	public UILabel m_Label_UnionLeaderName2;
	public GameObject m_Button_UnionInformation2;
	public GameObject m_GameObject_No3;
	public UILabel m_Label_UnionName3;
	public UILabel m_Label_UnionLeaderName3;
	public GameObject m_Button_UnionInformation3;
	public GameObject m_GameObject_No4;
	public UILabel m_Label_UnionName4;
	public UILabel m_Label_UnionLeaderName4;
	public GameObject m_Button_UnionInformation4;
	#region InitView
	/// <summary>
	/// Each assignment looks up its path on its own, starting from the root. A missing node makes
	/// FindChild return null and the chained access throw, so the remaining fields keep their
	/// previous values.
	/// </summary>
	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		// These paths begin at "uipos" without the m_ prefix, and no field holds that node itself;
		// only its descendants are cached.
		m_TopTitle = gameObject.transform.FindChild("uipos/m_TopTitle").gameObject;
		m_CloseButton = gameObject.transform.FindChild("uipos/m_TopTitle/m_CloseButton").gameObject;
		m_Button_GotoRank = gameObject.transform.FindChild("uipos/m_Button_GotoRank").gameObject;
		// The four slot containers sit under GameObject_Top4, which is not cached. Each slot's
		// labels and button are its direct children, so hiding m_GameObject_No1 to
		// m_GameObject_No4 hides that slot's name, leader and information button together.
		m_GameObject_No1 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No1").gameObject;
		m_Label_UnionName1 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No1/m_Label_UnionName1").GetComponent<UILabel>();
		m_Label_UnionLeaderName1 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No1/m_Label_UnionLeaderName1").GetComponent<UILabel>();
		m_Button_UnionInformation1 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No1/m_Button_UnionInformation1").gameObject;
		m_GameObject_No2 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No2").gameObject;
		m_Label_UnionName2 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No2/m_Label_UnionName2").GetComponent<UILabel>();
		m_Label_UnionLeaderName2 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No2/m_Label_UnionLeaderName2").GetComponent<UILabel>();
		m_Button_UnionInformation2 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No2/m_Button_UnionInformation2").gameObject;
		m_GameObject_No3 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No3").gameObject;
		m_Label_UnionName3 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No3/m_Label_UnionName3").GetComponent<UILabel>();
		m_Label_UnionLeaderName3 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No3/m_Label_UnionLeaderName3").GetComponent<UILabel>();
		m_Button_UnionInformation3 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No3/m_Button_UnionInformation3").gameObject;
		m_GameObject_No4 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No4").gameObject;
		m_Label_UnionName4 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No4/m_Label_UnionName4").GetComponent<UILabel>();
		m_Label_UnionLeaderName4 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No4/m_Label_UnionLeaderName4").GetComponent<UILabel>();
		m_Button_UnionInformation4 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No4/m_Button_UnionInformation4").gameObject;
	}
	#endregion
}
