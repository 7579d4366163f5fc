/*
 * Binds the UI_ActSpringHuntingSweepUI widgets. InitView resolves fixed paths from the root and
 * caches each node, or its UILabel, in a public field. Unlike the other screens bound this way, no
 * path passes through m_uipos. m_GameObject_SweepFinishNew sits directly under the root, and
 * everything else sits under the unstored Sweepuipos node.
 */
using UnityEngine;

public class UI_ActSpringHuntingSweepUI : UIScriptInfo
{
    public GameObject m_GameObject_SweepFinishNew;
	public GameObject m_GameObject_SweepListPanel;
	public GameObject m_GameObject_SweepList;
	public GameObject m_SpringCoinReward;
	public UILabel m_Label_PowerCrystalReward;
	public GameObject m_GoldReward;
	public UILabel m_Label_GoldReward;
	public GameObject m_GameObject_ItemRewardPos;
	public GameObject m_GameObject_ItemRewardGap;
	public UILabel m_Label_SweepRound;
	public UILabel m_Label_text3;

    public override void InitView()
    {
		// When the root object is null or destroyed, the early return leaves all eleven fields as
		// they were.
		if (gameObject == null)
		{
			return ;
		}

		m_GameObject_SweepFinishNew = gameObject.transform.FindChild("m_GameObject_SweepFinishNew").gameObject;
		m_GameObject_SweepListPanel = gameObject.transform.FindChild("Sweepuipos/m_GameObject_SweepListPanel").gameObject;
		m_GameObject_SweepList = gameObject.transform.FindChild("Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList").gameObject;
		// The spring coin reward, gold reward, item reward widgets and round label all hang under
		// m_GameObject_SweepList, which is itself inside m_GameObject_SweepListPanel.
		m_SpringCoinReward = gameObject.transform.FindChild("Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_SpringCoinReward").gameObject;
		// m_Label_PowerCrystalReward is the label inside the m_SpringCoinReward node, named as it
		// stands in the prefab path.
		m_Label_PowerCrystalReward = gameObject.transform.FindChild("Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_SpringCoinReward/m_Label_PowerCrystalReward").GetComponent<UILabel>();
		m_GoldReward = gameObject.transform.FindChild("Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_GoldReward").gameObject;
		m_Label_GoldReward = gameObject.transform.FindChild("Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_GoldReward/m_Label_GoldReward").GetComponent<UILabel>();
		m_GameObject_ItemRewardPos = gameObject.transform.FindChild("Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_GameObject_ItemRewardPos").gameObject;
		m_GameObject_ItemRewardGap = gameObject.transform.FindChild("Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_GameObject_ItemRewardGap").gameObject;
		m_Label_SweepRound = gameObject.transform.FindChild("Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_Label_SweepRound").GetComponent<UILabel>();
		// m_Label_text3 is the final lookup. A missing node earlier in the list throws before this
		// line is reached and leaves the field unset.
		m_Label_text3 = gameObject.transform.FindChild("Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_Label_text3").GetComponent<UILabel>();

    }
}
