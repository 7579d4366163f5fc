/*
 * Builds a PvP ranking panel that shows the player's history, current rank and dan standing, the
 * reward packs those standings earn, a grid of dan tiers and a list of top-rank reward packs.
 * InitView runs first: it attaches the two nested holder components to hidden template objects and
 * fills the dan grid once, by cloning the dan template into up to five position slots. Each
 * ActiveComplete then writes the player's labels, lays out reward icons and rebuilds the
 * top-reward rows from pack type 3. Reward icons are tracked in RewardList and destroyed by Clear,
 * while top-reward rows are tracked in TopRewardUIList and destroyed by DeActive.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal class CPvpRankDanAllInfo : UIBasePanel
{
	/// <summary>
	/// Holds the widgets of one dan group. InitView fills it on the template, and Instantiate
	/// copies the component with its field values, so references to objects inside the template
	/// point at each clone's own copies.
	/// </summary>
	public class UIPvpRankDanAllInfo : MonoBehaviour
	{
		public UILabel m_Label_Dan1;

		public UISprite m_Sprite_DanPic;

		public GameObject m_GameObject_LvGroup1;

		public UILabel m_Label_DanLv1;

		public UILabel m_Label_DanNum1;

		public GameObject m_GameObject_LvGroup2;

		public UILabel m_Label_DanLv2;

		public UILabel m_Label_DanNum2;

		public GameObject m_GameObject_LvGroup3;

		public UILabel m_Label_DanLv3;

		public UILabel m_Label_DanNum3;
	}

	/// <summary>
	/// Holds the widgets of one top-reward row, filled on the template the same way so each clone
	/// can reach its own item slot and label.
	/// </summary>
	public class UIPvpRankDanTopRewardInfo : MonoBehaviour
	{
		public GameObject m_GameObject_TopRewardItemPos1;

		public UILabel m_Label_TopRewardNum;
	}

	public UI_PvpRankDanAllInfoUI m_UIInfo;

	/// <summary>
	/// The five dan slots, in order; group index n is placed in slot n, and any groups past the
	/// fifth are not shown.
	/// </summary>
	private GameObject[] pos;

	/// <summary>
	/// Row counter for the top-reward list; each row sits 85 units below the previous one.
	/// </summary>
	private int m_nListNum;

	/// <summary>
	/// Item icons made by AddReward and AddPvpRankTopRewardInfo; only Clear destroys these.
	/// </summary>
	private List<GameObject> RewardList = new List<GameObject>();

	/// <summary>
	/// Cloned top-reward rows, destroyed and emptied by DeActive so the next activation starts from
	/// none.
	/// </summary>
	private List<GameObject> TopRewardUIList = new List<GameObject>();

	public CPvpRankDanAllInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		: base(id, resName, impower)
	{
	}

	public override void Active(object arg)
	{
		base.Active(arg);
	}

	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		ShowMyInfo();
		// Pack type 1 rewards are always laid out; type 5 only when m_ucRankMatch is above zero,
		// and m_Label_No is shown exactly when it is not.
		AddReward(1);
		if (UnitySystemConf.SystemData.m_ucRankMatch > 0)
		{
			AddReward(5);
		}
		m_UIInfo.m_Label_No.gameObject.SetActive(UnitySystemConf.SystemData.m_ucRankMatch <= 0);
		// The argument is ignored by OpenTopReward, so null is passed.
		OpenTopReward(null);
	}

	public override void DeActive()
	{
		base.DeActive();
		foreach (GameObject topRewardUI in TopRewardUIList)
		{
			UnityEngine.Object.Destroy(topRewardUI);
		}
		TopRewardUIList.Clear();
	}

	public void Clear()
	{
		foreach (GameObject reward in RewardList)
		{
			UnityEngine.Object.Destroy(reward);
		}
		RewardList.Clear();
	}

	protected override void InitView()
	{
		base.InitView();
		m_UIInfo = base.FrameObj.GetComponent<UI_PvpRankDanAllInfoUI>();
		UIEventListener.Get(m_UIInfo.m_Close).onClick = OnBtnClose;
		// Array order matters: AddPvpRankDanInfo puts group 0 in DanPos1, group 1 in DanPos2 and
		// so on.
		pos = new GameObject[5] { m_UIInfo.m_GameObject_DanPos1, m_UIInfo.m_GameObject_DanPos2, m_UIInfo.m_GameObject_DanPos3, m_UIInfo.m_GameObject_DanPos4, m_UIInfo.m_GameObject_DanPos5 };
		UIPvpRankDanAllInfo danGroupTemplate = m_UIInfo.m_GameObject_DanGroupxx.AddComponent<UIPvpRankDanAllInfo>();
		danGroupTemplate.m_Label_Dan1 = m_UIInfo.m_Label_Dan1;
		danGroupTemplate.m_Sprite_DanPic = m_UIInfo.m_Sprite_DanPic;
		danGroupTemplate.m_GameObject_LvGroup1 = m_UIInfo.m_GameObject_LvGroup1;
		danGroupTemplate.m_Label_DanLv1 = m_UIInfo.m_Label_DanLv1;
		danGroupTemplate.m_Label_DanNum1 = m_UIInfo.m_Label_DanNum1;
		danGroupTemplate.m_GameObject_LvGroup2 = m_UIInfo.m_GameObject_LvGroup2;
		danGroupTemplate.m_Label_DanLv2 = m_UIInfo.m_Label_DanLv2;
		danGroupTemplate.m_Label_DanNum2 = m_UIInfo.m_Label_DanNum2;
		danGroupTemplate.m_GameObject_LvGroup3 = m_UIInfo.m_GameObject_LvGroup3;
		danGroupTemplate.m_Label_DanLv3 = m_UIInfo.m_Label_DanLv3;
		danGroupTemplate.m_Label_DanNum3 = m_UIInfo.m_Label_DanNum3;
		// The templates are hidden so only the activated clones appear; each clone is switched on
		// with SetActive(true) after Instantiate.
		if (danGroupTemplate.gameObject.activeSelf)
		{
			danGroupTemplate.gameObject.SetActive(false);
		}
		UIPvpRankDanTopRewardInfo topRewardTemplate = m_UIInfo.m_GameObject_TopRewardRewardxx.AddComponent<UIPvpRankDanTopRewardInfo>();
		topRewardTemplate.m_GameObject_TopRewardItemPos1 = m_UIInfo.m_GameObject_TopRewardItemPos1;
		topRewardTemplate.m_Label_TopRewardNum = m_UIInfo.m_Label_TopRewardNum;
		if (topRewardTemplate.gameObject.activeSelf)
		{
			topRewardTemplate.gameObject.SetActive(false);
		}
		// The dan grid is built once here, not on every activation.
		AddPvpRankDanInfo();
	}

	private void OpenTopReward(GameObject go)
	{
		// Resetting the counter puts the first row at y 0 again.
		m_nListNum = 0;
		AddPvpRankTopRewardInfo();
	}

	/// <summary>
	/// Hides the top-reward group without destroying its rows.
	/// </summary>
	private void CloseTopReward(GameObject go)
	{
		m_UIInfo.m_GameObject_TopRewardGroup.SetActive(false);
	}

	private void AddPvpRankTopRewardInfo()
	{
		// One row per pack-type-3 entry, in the order the dictionary enumerates them.
		Dictionary<int, CData_PvpRankReward_Element> topRewards = CData_PvpRankReward.GetInstance().GetValue_ByPackType(3);
		foreach (CData_PvpRankReward_Element value in topRewards.Values)
		{
			GameObject rewardObj = (GameObject)UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_TopRewardRewardxx);
			rewardObj.transform.parent = m_UIInfo.m_GameObject_TopRewardPos.transform;
			rewardObj.transform.localScale = Vector3.one;
			// For example the third row has m_nListNum 2 and sits at y -170.
			rewardObj.transform.localPosition = new Vector3(0f, -85 * m_nListNum, 0f);
			rewardObj.SetActive(true);
			UIPvpRankDanTopRewardInfo rewardInfo = rewardObj.GetComponent<UIPvpRankDanTopRewardInfo>();
			m_nListNum++;
			TopRewardUIList.Add(rewardObj);
			string rewardNumText = string.Empty;
			CData_AttributeName_Element rewardNumCfg = DataHelper.GetValue_ByIndex_AttributeName("UnionText126");
			// Pack ids strictly between 10 and 100 are shown as the ten-wide range ending at that
			// id, so 20 gives "11-20"; any other id, such as 5 or 100, is shown alone.
			if (value.m_PackId > 10 && value.m_PackId < 100)
			{
				string strText = (value.m_PackId - 9).ToString() + "-" + value.m_PackId;
				rewardNumText = SystemTextManager.ModifyString(rewardNumCfg.m_Name, "%d", strText);
			}
			else
			{
				rewardNumText = SystemTextManager.ModifyString(rewardNumCfg.m_Name, "%d", value.m_PackId);
			}
			rewardInfo.m_Label_TopRewardNum.text = rewardNumText;
			// Three fixed keys are added first (the first only when positive); an item id is added
			// only when positive and not already a key, so a repeated id keeps the earlier amount
			// instead of throwing.
			Dictionary<int, int> rewardItems = new Dictionary<int, int>();
			if (value.m_DiamondReward > 0)
			{
				rewardItems.Add(50, (int)value.m_DiamondReward);
			}
			rewardItems.Add(51, (int)value.m_CoinReward);
			rewardItems.Add(53, (int)value.m_BattleReward);
			if (value.m_ItemID1 > 0 && !rewardItems.ContainsKey(value.m_ItemID1))
			{
				rewardItems.Add(value.m_ItemID1, (int)value.m_ItemNums1);
			}
			if (value.m_ItemID2 > 0 && !rewardItems.ContainsKey(value.m_ItemID2))
			{
				rewardItems.Add(value.m_ItemID2, (int)value.m_ItemNums2);
			}
			if (value.m_ItemID3 > 0 && !rewardItems.ContainsKey(value.m_ItemID3))
			{
				rewardItems.Add(value.m_ItemID3, (int)value.m_ItemNums3);
			}
			int iconIndex = 0;
			foreach (KeyValuePair<int, int> itemEntry in rewardItems)
			{
				// Entries with a zero amount are skipped without advancing iconIndex, so icons
				// stay packed: with a zero coin reward the next icon takes the freed spot.
				if (itemEntry.Key != 0 && itemEntry.Value != 0)
				{
					GameObject itemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
					itemIcon.transform.parent = rewardInfo.m_GameObject_TopRewardItemPos1.transform;
					RewardList.Add(itemIcon);
					float iconScale = 0.9f;
					itemIcon.transform.localScale = new Vector3(iconScale, iconScale, iconScale);
					itemIcon.transform.localPosition = new Vector3(100 * iconIndex, 0f, 0f);
					itemIcon.SetActive(true);
					itemIcon.AddComponent<UIEquipPro>().SetItemPro(itemEntry.Key);
					itemIcon.GetComponent<UIEquipPro>().ShowNum(itemEntry.Value);
					UIEventListener.Get(itemIcon).onPress = IconPress;
					iconIndex++;
				}
			}
		}
		// Called after all rows are added so the scroll view measures the new content and returns
		// to its start.
		UIScrollView scrollView = m_UIInfo.m_GameObject_TopRewardPos.GetComponent<UIScrollView>();
		if (scrollView != null)
		{
			scrollView.ResetPosition();
		}
	}

	private void AddPvpRankDanInfo()
	{
		// Groups pack-type-4 entries, in enumeration order, into threes keyed by index / 3. The
		// last entry only sets m_Label_DanEnd and is left out of the groups, while the first
		// entry's name and the second-to-last entry's pack id fill the start and end labels. With
		// 10 entries, entries 0-8 form groups 0, 1 and 2, entry 8 supplies m_Label_DanNumEnd and
		// entry 9 supplies m_Label_DanEnd.
		Dictionary<int, List<CData_PvpRankReward_Element>> danGroups = new Dictionary<int, List<CData_PvpRankReward_Element>>();
		Dictionary<int, CData_PvpRankReward_Element> danRewards = CData_PvpRankReward.GetInstance().GetValue_ByPackType(4);
		int count = danRewards.Count;
		int rewardIndex = 0;
		foreach (KeyValuePair<int, CData_PvpRankReward_Element> item in danRewards)
		{
			if (rewardIndex == count - 1)
			{
				m_UIInfo.m_Label_DanEnd.text = item.Value.m_ShowName;
				break;
			}
			if (rewardIndex == 0)
			{
				m_UIInfo.m_Label_DanStart.text = item.Value.m_ShowName;
			}
			if (rewardIndex == count - 2)
			{
				m_UIInfo.m_Label_DanNumEnd.text = item.Value.m_PackId.ToString();
			}
			// A new list is created at every multiple of three, so Add never meets an existing
			// key.
			if (rewardIndex % 3 == 0)
			{
				List<CData_PvpRankReward_Element> value = new List<CData_PvpRankReward_Element>();
				danGroups.Add(rewardIndex / 3, value);
			}
			danGroups[rewardIndex / 3].Add(item.Value);
			rewardIndex++;
		}
		int posIndex = 0;
		foreach (KeyValuePair<int, List<CData_PvpRankReward_Element>> danGroup in danGroups)
		{
			if (posIndex >= pos.Length)
			{
				break;
			}
			GameObject danGroupObj = (GameObject)UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_DanGroupxx);
			danGroupObj.transform.parent = pos[posIndex].transform;
			danGroupObj.transform.localScale = Vector3.one;
			danGroupObj.transform.localPosition = Vector3.zero;
			danGroupObj.SetActive(true);
			UIPvpRankDanAllInfo danInfo = danGroupObj.GetComponent<UIPvpRankDanAllInfo>();
			// The group's picture and name come from its middle entry.
			danInfo.m_Sprite_DanPic.spriteName = danGroup.Value[1].m_icon;
			danInfo.m_Label_Dan1.text = DanName(danGroup.Value[1].m_ShowName);
			// Pack ids are listed in reverse, so the first number label shows the third entry; a
			// group of fewer than three keeps the numbers cloned from the template.
			if (danGroup.Value.Count >= 3)
			{
				danInfo.m_Label_DanNum1.text = danGroup.Value[2].m_PackId.ToString();
				danInfo.m_Label_DanNum2.text = danGroup.Value[1].m_PackId.ToString();
				danInfo.m_Label_DanNum3.text = danGroup.Value[0].m_PackId.ToString();
			}
			posIndex++;
		}
	}

	/// <summary>
	/// Returns the text before the first '+', such as "A" for "A+2", or an empty string when there
	/// is no '+'.
	/// </summary>
	private string DanName(string strText)
	{
		string result = string.Empty;
		string[] parts = strText.Split('+');
		if (parts.Length >= 2)
		{
			result = parts[0];
		}
		return result;
	}

	private void OnBtnClose(GameObject go)
	{
		// DeActive removes the top-reward rows and Clear removes the icons, so both lists are
		// emptied on close.
		DeActive();
		Clear();
	}

	private void ShowMyInfo()
	{
		// Starts from the history best when positive, then takes nMyRank if it is nonzero and
		// smaller: history 120 with nMyRank 80 gives 80, and nMyRank 0 keeps 120. A zero history
		// keeps rank 0 whatever nMyRank is.
		int rank = 0;
		if (UnitySystemConf.SystemData.m_usPVPHistoryMaxRank > 0)
		{
			rank = UnitySystemConf.SystemData.m_usPVPHistoryMaxRank;
		}
		if (UnitySystemConf.SystemData.m_usPVPHistoryMaxRank > CPVPRankAct.Instance().nMyRank && CPVPRankAct.Instance().nMyRank != 0)
		{
			rank = CPVPRankAct.Instance().nMyRank;
		}
		CData_AttributeName_Element labelCfg = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction0");
		// Every label in this block is left as it was if this entry is missing; its text stands in
		// wherever a value below is zero.
		if (!labelCfg.GetError())
		{
			string labelText = labelCfg.m_Name;
			if (rank != 0)
			{
				labelText = rank.ToString();
			}
			m_UIInfo.m_Label_RankNumHistory.text = labelText;
			labelText = labelCfg.m_Name;
			if (UnitySystemConf.SystemData.m_PVPInfo.usRank != 0)
			{
				labelText = UnitySystemConf.SystemData.m_PVPInfo.usRank.ToString();
			}
			m_UIInfo.m_Label_RankNum.text = labelText;
			labelText = DataHelper.GetValue_ByIndex_AttributeName("Pvp5v5ShowRewardInfo").m_Name;
			if (UnitySystemConf.SystemData.m_PVPInfo.usRank == 0)
			{
				labelText = DataHelper.GetValue_ByIndex_AttributeName("Pvp5v5ShowRewardInfoOutRank").m_Name;
			}
			m_UIInfo.m_Label_PVPRankRewardInfo.text = labelText;
			int ucRankMatch = UnitySystemConf.SystemData.m_ucRankMatch;
			labelText = labelCfg.m_Name;
			if (ucRankMatch != 0)
			{
				labelText = ucRankMatch.ToString();
			}
			m_UIInfo.m_Label_NowDanScoreNum.text = labelText;
			string value = "0";
			CData_ParameterConfig_Element pvpPointsParam = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PvpPoints");
			if (!pvpPointsParam.GetError())
			{
				value = pvpPointsParam.m_Value;
			}
			// The score label shows only when the player's points reach the PvpPoints parameter,
			// which defaults to "0" when absent; a non-numeric value makes int.Parse throw.
			m_UIInfo.m_Label_NowDanScoreNum.gameObject.SetActive(UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint >= int.Parse(value));
			labelCfg = DataHelper.GetValue_ByIndex_AttributeName("Pvp5v5ShowDanRewardOutTop");
			if (!labelCfg.GetError())
			{
				labelText = labelCfg.m_Name;
				if (ucRankMatch != 0)
				{
					labelText = DataHelper.GetValue_ByIndex_AttributeName("Pvp5v5ShowDanRewardInTop").m_Name;
				}
				m_UIInfo.m_Label_PVPDanRewardOutInDanInfo.text = labelText;
			}
		}
		// The current dan is found by asking CIntroduction for the pack-type-4 id that matches the
		// player's points; the name is written only when that pack exists.
		int curRankRewardIndex = Mgr.UI.GetPanel<CIntroduction>(FrameID.FRAME_INTRODUCTION).GetCurRankRewardIndex(0, 4, (int)UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint);
		CData_PvpRankReward_Element curDanReward = CData_PvpRankReward.GetInstance().GetValue_ByPackTypeAndPackId(4, curRankRewardIndex);
		if (!curDanReward.GetError())
		{
			m_UIInfo.m_Label_NowDan.text = curDanReward.m_ShowName;
		}
	}

	private void AddReward(int type)
	{
		// Type 1 maps the current rank to a pack id, treating a rank of 0, or a mapped id of 0, as
		// 10000; other types map m_ucRankMatch together with the player's points. If no pack
		// matches, no icons are added.
		int num = 0;
		if (type == 1)
		{
			num = UnitySystemConf.SystemData.m_PVPInfo.usRank;
			if (num == 0)
			{
				num = 10000;
			}
			num = Mgr.UI.GetPanel<CIntroduction>(FrameID.FRAME_INTRODUCTION).GetCurRankRewardIndex(num, type, 0);
			if (num == 0)
			{
				num = 10000;
			}
		}
		else
		{
			num = Mgr.UI.GetPanel<CIntroduction>(FrameID.FRAME_INTRODUCTION).GetCurRankRewardIndex(UnitySystemConf.SystemData.m_ucRankMatch, type, (int)UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint);
		}
		CData_PvpRankReward_Element rewardPack = CData_PvpRankReward.GetInstance().GetValue_ByPackTypeAndPackId(type, num);
		if (rewardPack.GetError())
		{
			return;
		}
		Dictionary<int, int> rewardItems = new Dictionary<int, int>();
		if (rewardPack.m_DiamondReward > 0)
		{
			rewardItems.Add(50, (int)rewardPack.m_DiamondReward);
		}
		rewardItems.Add(51, (int)rewardPack.m_CoinReward);
		rewardItems.Add(53, (int)rewardPack.m_BattleReward);
		if (rewardPack.m_ItemID1 > 0 && !rewardItems.ContainsKey(rewardPack.m_ItemID1))
		{
			rewardItems.Add(rewardPack.m_ItemID1, (int)rewardPack.m_ItemNums1);
		}
		if (rewardPack.m_ItemID2 > 0 && !rewardItems.ContainsKey(rewardPack.m_ItemID2))
		{
			rewardItems.Add(rewardPack.m_ItemID2, (int)rewardPack.m_ItemNums2);
		}
		if (rewardPack.m_ItemID3 > 0 && !rewardItems.ContainsKey(rewardPack.m_ItemID3))
		{
			rewardItems.Add(rewardPack.m_ItemID3, (int)rewardPack.m_ItemNums3);
		}
		// Type 1 icons go under the rank reward slot, every other type under the dan reward slot.
		Transform rewardPos = ((type != 1) ? m_UIInfo.m_GameObject_PVPDanRewardPos1.transform : m_UIInfo.m_GameObject_PVPRankRewardPos1.transform);
		int iconIndex = 0;
		foreach (KeyValuePair<int, int> item in rewardItems)
		{
			if (item.Key != 0 && item.Value != 0)
			{
				GameObject itemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
				itemIcon.transform.parent = rewardPos;
				RewardList.Add(itemIcon);
				float iconScale = 0.9f;
				itemIcon.transform.localScale = new Vector3(iconScale, iconScale, iconScale);
				itemIcon.transform.localPosition = new Vector3(100 * iconIndex, 0f, 0f);
				itemIcon.SetActive(true);
				itemIcon.AddComponent<UIEquipPro>().SetItemPro(item.Key);
				itemIcon.GetComponent<UIEquipPro>().ShowNum(item.Value);
				UIEventListener.Get(itemIcon).onPress = IconPress;
				iconIndex++;
			}
		}
	}

	/// <summary>
	/// While an icon is held, shows the tip for its item anchored at the icon; on release, closes
	/// the tip.
	/// </summary>
	public void IconPress(GameObject go, bool bIsPress)
	{
		if (bIsPress)
		{
			ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform);
		}
		else
		{
			ShowTip.Instance.Close();
		}
	}
}
