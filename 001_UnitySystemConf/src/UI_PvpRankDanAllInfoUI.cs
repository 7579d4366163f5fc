/*
 * Binds a large ranking info panel's widgets to public fields by resolving fixed child paths under
 * the panel root in InitView. The panel is laid out as a title bar with a close button, a group
 * with three level rows, five position markers, start and end labels, and three reward areas, with
 * the last one nested four levels deep. Fields hold nothing useful until InitView has run, and
 * each path string must match the prefab hierarchy exactly. A missing node makes the lookup throw
 * part way, so later fields in the order stay unset.
 */
using UnityEngine;

public class UI_PvpRankDanAllInfoUI : UIScriptInfo
{
	/// <summary>
	/// Root of every lookup path below; all widgets are found as descendants of it.
	/// </summary>
	public GameObject m_uipos;

	public GameObject m_TopTitle;

	/// <summary>
	/// Its path puts it inside the top title object, so hiding the title also hides this button.
	/// </summary>
	public GameObject m_Close;

	/// <summary>
	/// Holds a label, a sprite and three level rows, each row being a group object with its own
	/// level and number labels.
	/// </summary>
	public GameObject m_GameObject_DanGroupxx;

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

	/// <summary>
	/// These five markers are direct children of the root, not of the group above, so moving that
	/// group does not move them.
	/// </summary>
	public GameObject m_GameObject_DanPos1;

	public GameObject m_GameObject_DanPos2;

	public GameObject m_GameObject_DanPos3;

	public GameObject m_GameObject_DanPos4;

	public GameObject m_GameObject_DanPos5;

	/// <summary>
	/// The start and end labels sit under "GameObject_DanGroupStart" and "GameObject_DanGroupEnd",
	/// which are path steps only and are not stored.
	/// </summary>
	public UILabel m_Label_DanStart;

	public UILabel m_Label_DanNumStart;

	public UILabel m_Label_DanEnd;

	public UILabel m_Label_DanNumEnd;

	/// <summary>
	/// This area holds one position object and three labels; only the position with suffix 1 is
	/// looked up.
	/// </summary>
	public GameObject m_PVPRankReward;

	public UILabel m_Label_RankNum;

	public GameObject m_GameObject_PVPRankRewardPos1;

	public UILabel m_Label_RankNumHistory;

	public UILabel m_Label_PVPRankRewardInfo;

	/// <summary>
	/// Like the area above, it binds a single position object with suffix 1 plus four labels as its
	/// direct children.
	/// </summary>
	public GameObject m_PVPDanReward;

	public GameObject m_GameObject_PVPDanRewardPos1;

	public UILabel m_Label_PVPDanRewardOutInDanInfo;

	public UILabel m_Label_NowDan;

	public UILabel m_Label_NowDanScoreNum;

	public UILabel m_Label_No;

	/// <summary>
	/// These five fields form one chain: group, then position, then reward object, then view, with
	/// the item position and count label both inside the view.
	/// </summary>
	public GameObject m_GameObject_TopRewardGroup;

	public GameObject m_GameObject_TopRewardPos;

	public GameObject m_GameObject_TopRewardRewardxx;

	public GameObject m_GameObject_TopRewardView;

	public GameObject m_GameObject_TopRewardItemPos1;

	public UILabel m_Label_TopRewardNum;

	/// <summary>
	/// Assigns each field with one FindChild call per widget, walking slash-separated paths from
	/// this object's transform and then taking the GameObject or its UILabel or UISprite component.
	/// </summary>
	public override void InitView()
	{
		// The Unity == overload counts a destroyed object as null, so in that case no lookup runs
		// and every field keeps its previous value.
		if (!(gameObject == null))
		{
			m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
			m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
			m_Close = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Close").gameObject;
			m_GameObject_DanGroupxx = gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx").gameObject;
			m_Label_Dan1 = gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx/m_Label_Dan1").GetComponent<UILabel>();
			m_Sprite_DanPic = gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx/m_Sprite_DanPic").GetComponent<UISprite>();
			m_GameObject_LvGroup1 = gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx/m_GameObject_LvGroup1").gameObject;
			// The level and number labels of each row are looked up through the row's own group,
			// so row 1 uses ".../m_GameObject_LvGroup1/m_Label_DanLv1".
			m_Label_DanLv1 = gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx/m_GameObject_LvGroup1/m_Label_DanLv1").GetComponent<UILabel>();
			m_Label_DanNum1 = gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx/m_GameObject_LvGroup1/m_Label_DanNum1").GetComponent<UILabel>();
			m_GameObject_LvGroup2 = gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx/m_GameObject_LvGroup2").gameObject;
			m_Label_DanLv2 = gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx/m_GameObject_LvGroup2/m_Label_DanLv2").GetComponent<UILabel>();
			m_Label_DanNum2 = gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx/m_GameObject_LvGroup2/m_Label_DanNum2").GetComponent<UILabel>();
			m_GameObject_LvGroup3 = gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx/m_GameObject_LvGroup3").gameObject;
			m_Label_DanLv3 = gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx/m_GameObject_LvGroup3/m_Label_DanLv3").GetComponent<UILabel>();
			m_Label_DanNum3 = gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx/m_GameObject_LvGroup3/m_Label_DanNum3").GetComponent<UILabel>();
			// A wrong name here makes FindChild return null and .gameObject throw, so fields
			// assigned after this point would stay unset.
			m_GameObject_DanPos1 = gameObject.transform.FindChild("m_uipos/m_GameObject_DanPos1").gameObject;
			m_GameObject_DanPos2 = gameObject.transform.FindChild("m_uipos/m_GameObject_DanPos2").gameObject;
			m_GameObject_DanPos3 = gameObject.transform.FindChild("m_uipos/m_GameObject_DanPos3").gameObject;
			m_GameObject_DanPos4 = gameObject.transform.FindChild("m_uipos/m_GameObject_DanPos4").gameObject;
			m_GameObject_DanPos5 = gameObject.transform.FindChild("m_uipos/m_GameObject_DanPos5").gameObject;
			m_Label_DanStart = gameObject.transform.FindChild("m_uipos/GameObject_DanGroupStart/m_Label_DanStart").GetComponent<UILabel>();
			m_Label_DanNumStart = gameObject.transform.FindChild("m_uipos/GameObject_DanGroupStart/m_Label_DanNumStart").GetComponent<UILabel>();
			m_Label_DanEnd = gameObject.transform.FindChild("m_uipos/GameObject_DanGroupEnd/m_Label_DanEnd").GetComponent<UILabel>();
			m_Label_DanNumEnd = gameObject.transform.FindChild("m_uipos/GameObject_DanGroupEnd/m_Label_DanNumEnd").GetComponent<UILabel>();
			m_PVPRankReward = gameObject.transform.FindChild("m_uipos/m_PVPRankReward").gameObject;
			m_Label_RankNum = gameObject.transform.FindChild("m_uipos/m_PVPRankReward/m_Label_RankNum").GetComponent<UILabel>();
			m_GameObject_PVPRankRewardPos1 = gameObject.transform.FindChild("m_uipos/m_PVPRankReward/m_GameObject_PVPRankRewardPos1").gameObject;
			m_Label_RankNumHistory = gameObject.transform.FindChild("m_uipos/m_PVPRankReward/m_Label_RankNumHistory").GetComponent<UILabel>();
			m_Label_PVPRankRewardInfo = gameObject.transform.FindChild("m_uipos/m_PVPRankReward/m_Label_PVPRankRewardInfo").GetComponent<UILabel>();
			m_PVPDanReward = gameObject.transform.FindChild("m_uipos/m_PVPDanReward").gameObject;
			m_GameObject_PVPDanRewardPos1 = gameObject.transform.FindChild("m_uipos/m_PVPDanReward/m_GameObject_PVPDanRewardPos1").gameObject;
			m_Label_PVPDanRewardOutInDanInfo = gameObject.transform.FindChild("m_uipos/m_PVPDanReward/m_Label_PVPDanRewardOutInDanInfo").GetComponent<UILabel>();
			m_Label_NowDan = gameObject.transform.FindChild("m_uipos/m_PVPDanReward/m_Label_NowDan").GetComponent<UILabel>();
			m_Label_NowDanScoreNum = gameObject.transform.FindChild("m_uipos/m_PVPDanReward/m_Label_NowDanScoreNum").GetComponent<UILabel>();
			m_Label_No = gameObject.transform.FindChild("m_uipos/m_PVPDanReward/m_Label_No").GetComponent<UILabel>();
			m_GameObject_TopRewardGroup = gameObject.transform.FindChild("m_uipos/m_GameObject_TopRewardGroup").gameObject;
			m_GameObject_TopRewardPos = gameObject.transform.FindChild("m_uipos/m_GameObject_TopRewardGroup/m_GameObject_TopRewardPos").gameObject;
			m_GameObject_TopRewardRewardxx = gameObject.transform.FindChild("m_uipos/m_GameObject_TopRewardGroup/m_GameObject_TopRewardPos/m_GameObject_TopRewardRewardxx").gameObject;
			m_GameObject_TopRewardView = gameObject.transform.FindChild("m_uipos/m_GameObject_TopRewardGroup/m_GameObject_TopRewardPos/m_GameObject_TopRewardRewardxx/m_GameObject_TopRewardView").gameObject;
			// The deepest path, five levels below the root, and it must list every parent in
			// order; renaming any one of them breaks both this line and the next.
			m_GameObject_TopRewardItemPos1 = gameObject.transform.FindChild("m_uipos/m_GameObject_TopRewardGroup/m_GameObject_TopRewardPos/m_GameObject_TopRewardRewardxx/m_GameObject_TopRewardView/m_GameObject_TopRewardItemPos1").gameObject;
			// This label is a sibling of the item position inside the view, not its child, so it
			// is not moved when the item position is.
			m_Label_TopRewardNum = gameObject.transform.FindChild("m_uipos/m_GameObject_TopRewardGroup/m_GameObject_TopRewardPos/m_GameObject_TopRewardRewardxx/m_GameObject_TopRewardView/m_Label_TopRewardNum").GetComponent<UILabel>();
		}
	}
}
