/*
 * Binds the sweep-result view's widgets by looking up fixed child paths under its own transform
 * and storing each in a public field. InitView must run before the fields are read. This code only
 * resolves references: it writes no text, sets no sprite and toggles no visibility.
 */
using UnityEngine;

public class UI_SweepInfoUI : UIScriptInfo
{
	public GameObject m_GameObject_SweepFinishNew;
	public GameObject m_GameObject_SweepList;
	public UILabel m_Label_GoldReward;
	public UILabel m_Label_text1;
	public UILabel m_Label_SweepRound;
	public UILabel m_Label_text2;
	public GameObject m_GameObject_ItemRewardPos;
	public GameObject m_GameObject_ItemPos1;
	public GameObject m_GameObject_ItemPos2;
	public GameObject m_GameObject_ItemPos3;
	public GameObject m_GameObject_ItemPos4;
	public GameObject m_GameObject_ItemPos5;
	public UILabel m_Label_text3;
	
	public override void InitView()
	{
		// With no gameObject there is nothing to search, so every field keeps whatever value it
		// already had.
		if(gameObject == null)
			return ;
		// Each path is resolved from this object's transform, and each '/' steps down one level,
		// so 'm_GameObject_SweepList/GameObject_SweepInfoTitle/m_Label_GoldReward' descends three
		// levels. If a child is missing, FindChild returns null and the following .gameObject or
		// GetComponent call throws.
		m_GameObject_SweepFinishNew = gameObject.transform.FindChild("m_GameObject_SweepFinishNew").gameObject;
		m_GameObject_SweepList = gameObject.transform.FindChild("m_GameObject_SweepList").gameObject;
		m_Label_GoldReward = gameObject.transform.FindChild("m_GameObject_SweepList/GameObject_SweepInfoTitle/m_Label_GoldReward").GetComponent<UILabel>();
		m_Label_text1 = gameObject.transform.FindChild("m_GameObject_SweepList/GameObject_SweepInfoTitle/m_Label_text1").GetComponent<UILabel>();
		m_Label_SweepRound = gameObject.transform.FindChild("m_GameObject_SweepList/GameObject_SweepInfoTitle/m_Label_SweepRound").GetComponent<UILabel>();
		m_Label_text2 = gameObject.transform.FindChild("m_GameObject_SweepList/GameObject_SweepInfoTitle/m_Label_text2").GetComponent<UILabel>();
		m_GameObject_ItemRewardPos = gameObject.transform.FindChild("m_GameObject_SweepList/m_GameObject_ItemRewardPos").gameObject;
		// The five slot lookups sit under the m_GameObject_ItemRewardPos container found just
		// above. Each path still starts from the root, so renaming that container means editing
		// all six lines.
		m_GameObject_ItemPos1 = gameObject.transform.FindChild("m_GameObject_SweepList/m_GameObject_ItemRewardPos/m_GameObject_ItemPos1").gameObject;
		m_GameObject_ItemPos2 = gameObject.transform.FindChild("m_GameObject_SweepList/m_GameObject_ItemRewardPos/m_GameObject_ItemPos2").gameObject;
		m_GameObject_ItemPos3 = gameObject.transform.FindChild("m_GameObject_SweepList/m_GameObject_ItemRewardPos/m_GameObject_ItemPos3").gameObject;
		m_GameObject_ItemPos4 = gameObject.transform.FindChild("m_GameObject_SweepList/m_GameObject_ItemRewardPos/m_GameObject_ItemPos4").gameObject;
		m_GameObject_ItemPos5 = gameObject.transform.FindChild("m_GameObject_SweepList/m_GameObject_ItemRewardPos/m_GameObject_ItemPos5").gameObject;
		m_Label_text3 = gameObject.transform.FindChild("m_GameObject_SweepList/m_Label_text3").GetComponent<UILabel>();
	}
}
