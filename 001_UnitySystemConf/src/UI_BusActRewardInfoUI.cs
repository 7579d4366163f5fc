/*
 * Binds a reward-entry view to its widgets. InitView walks fixed child paths under this object's
 * transform and stores each node either as a GameObject or as its NGUI UISprite, UILabel or
 * UISlider component in the public fields. Every path starts at m_uipos. The nodes are grouped
 * under three containers, m_GameObject_CommonInfo, m_GameObject_AchievementInfo and
 * m_GameObject_LimintCharge, plus buttons and labels placed directly under m_uipos. The fields
 * hold whatever they held before until InitView runs, so other code should read them only after
 * it.
 */
using UnityEngine;

public class UI_BusActRewardInfoUI : UIScriptInfo 
{
	public GameObject m_uipos;	// Auto Generated
	public UISprite m_Sprite_bg;	// Auto Generated
	public GameObject m_Button_get;	// Auto Generated
	public GameObject m_Button_got;	// Auto Generated
	public GameObject m_Button_buy;	// Auto Generated
	public GameObject m_Button_bought;	// Auto Generated
	public GameObject m_Button_noget;	// Auto Generated
	public GameObject m_Button_charge;	// Auto Generated
	public GameObject m_Button_goplay;	// Auto Generated
	public GameObject m_Reward;	// Auto Generated
	public UILabel m_Label_vipyuanjia;	// Auto Generated
	public UILabel m_Label_vipyuanjianum;	// Auto Generated
	public GameObject m_GameObject_CommonInfo;	// Auto Generated
	public UISprite m_Sprite_RewardLevel;	// Auto Generated
	public UILabel m_Label_VipNeedText;	// Auto Generated
	public UILabel m_Label_RewardLevel;	// Auto Generated
	public UILabel m_Label_RewardCondition;	// Auto Generated
	public UISprite m_Sprite_vipyuanjia3;	// Auto Generated
	public UILabel m_Label_ConditionNum;	// Auto Generated
	public UILabel m_Label_Rewardlack;	// Auto Generated
	public UILabel m_Label_lackNum;	// Auto Generated
	public GameObject m_GameObject_AchievementInfo;	// Auto Generated
	public UISlider m_AchievementBar;	// Auto Generated
	public UILabel m_Label_AchievementProgress;	// Auto Generated
	public UILabel m_Label_AchievementTarget;	// Auto Generated
	public GameObject m_GameObject_LimintCharge;	// Auto Generated
	public UILabel m_Label_LClackNum;	// Auto Generated
	public UILabel m_Label_LCRewardlack;	// Auto Generated
	public UILabel m_Label_LimitNum;	// Auto Generated
	public UISprite m_Sprite_vipyuanjia5;	// Auto Generated
	public UILabel m_Label_LCDec1;	// Auto Generated

	/// <summary>
	/// Lookups use Transform.FindChild with slash-separated paths relative to this object. If a
	/// node is missing, FindChild returns null and the following .gameObject or GetComponent call
	/// throws, which stops the method and leaves every later field unassigned. If a node exists but
	/// lacks the requested component, GetComponent yields null and the field is set to null without
	/// an error.
	/// </summary>
	public override  void InitView ()
	{
		// When gameObject is null the method returns with every field left unchanged, since each
		// lookup below dereferences it.
		if (null == gameObject) 
		{
			return;
		}
		// Containers and buttons are stored as GameObjects, while leaf widgets keep their
		// component so callers can set text, sprites or slider values directly.
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		m_Button_get = gameObject.transform.FindChild("m_uipos/m_Button_get").gameObject;
		m_Button_got = gameObject.transform.FindChild("m_uipos/m_Button_got").gameObject;
		m_Button_buy = gameObject.transform.FindChild("m_uipos/m_Button_buy").gameObject;
		m_Button_bought = gameObject.transform.FindChild("m_uipos/m_Button_bought").gameObject;
		m_Button_noget = gameObject.transform.FindChild("m_uipos/m_Button_noget").gameObject;
		m_Button_charge = gameObject.transform.FindChild("m_uipos/m_Button_charge").gameObject;
		m_Button_goplay = gameObject.transform.FindChild("m_uipos/m_Button_goplay").gameObject;
		m_Reward = gameObject.transform.FindChild("m_uipos/m_Reward").gameObject;
		m_Label_vipyuanjia = gameObject.transform.FindChild("m_uipos/m_Label_vipyuanjia").GetComponent<UILabel>();
		// The amount label sits inside m_Label_vipyuanjia, so moving the outer label in the
		// hierarchy changes both paths.
		m_Label_vipyuanjianum = gameObject.transform.FindChild("m_uipos/m_Label_vipyuanjia/m_Label_vipyuanjianum").GetComponent<UILabel>();
		m_GameObject_CommonInfo = gameObject.transform.FindChild("m_uipos/m_GameObject_CommonInfo").gameObject;
		m_Sprite_RewardLevel = gameObject.transform.FindChild("m_uipos/m_GameObject_CommonInfo/m_Sprite_RewardLevel").GetComponent<UISprite>();
		// Both labels are children of the m_Sprite_RewardLevel sprite, two levels below
		// m_GameObject_CommonInfo, and the path must list every intermediate node.
		m_Label_VipNeedText = gameObject.transform.FindChild("m_uipos/m_GameObject_CommonInfo/m_Sprite_RewardLevel/m_Label_VipNeedText").GetComponent<UILabel>();
		m_Label_RewardLevel = gameObject.transform.FindChild("m_uipos/m_GameObject_CommonInfo/m_Sprite_RewardLevel/m_Label_RewardLevel").GetComponent<UILabel>();
		m_Label_RewardCondition = gameObject.transform.FindChild("m_uipos/m_GameObject_CommonInfo/m_Label_RewardCondition").GetComponent<UILabel>();
		m_Sprite_vipyuanjia3 = gameObject.transform.FindChild("m_uipos/m_GameObject_CommonInfo/m_Sprite_vipyuanjia3").GetComponent<UISprite>();
		m_Label_ConditionNum = gameObject.transform.FindChild("m_uipos/m_GameObject_CommonInfo/m_Label_ConditionNum").GetComponent<UILabel>();
		m_Label_Rewardlack = gameObject.transform.FindChild("m_uipos/m_GameObject_CommonInfo/m_Label_Rewardlack").GetComponent<UILabel>();
		m_Label_lackNum = gameObject.transform.FindChild("m_uipos/m_GameObject_CommonInfo/m_Label_lackNum").GetComponent<UILabel>();
		m_GameObject_AchievementInfo = gameObject.transform.FindChild("m_uipos/m_GameObject_AchievementInfo").gameObject;
		// The progress bar is held as a UISlider, and its progress label is nested under the bar
		// itself rather than beside it.
		m_AchievementBar = gameObject.transform.FindChild("m_uipos/m_GameObject_AchievementInfo/m_AchievementBar").GetComponent<UISlider>();
		m_Label_AchievementProgress = gameObject.transform.FindChild("m_uipos/m_GameObject_AchievementInfo/m_AchievementBar/m_Label_AchievementProgress").GetComponent<UILabel>();
		m_Label_AchievementTarget = gameObject.transform.FindChild("m_uipos/m_GameObject_AchievementInfo/m_Label_AchievementTarget").GetComponent<UILabel>();
		// Path segments are compared to node names exactly, so renaming m_GameObject_LimintCharge
		// in the hierarchy breaks all six lookups from here down.
		m_GameObject_LimintCharge = gameObject.transform.FindChild("m_uipos/m_GameObject_LimintCharge").gameObject;
		m_Label_LClackNum = gameObject.transform.FindChild("m_uipos/m_GameObject_LimintCharge/m_Label_LClackNum").GetComponent<UILabel>();
		m_Label_LCRewardlack = gameObject.transform.FindChild("m_uipos/m_GameObject_LimintCharge/m_Label_LCRewardlack").GetComponent<UILabel>();
		m_Label_LimitNum = gameObject.transform.FindChild("m_uipos/m_GameObject_LimintCharge/m_Label_LimitNum").GetComponent<UILabel>();
		m_Sprite_vipyuanjia5 = gameObject.transform.FindChild("m_uipos/m_GameObject_LimintCharge/m_Sprite_vipyuanjia5").GetComponent<UISprite>();
		m_Label_LCDec1 = gameObject.transform.FindChild("m_uipos/m_GameObject_LimintCharge/m_Label_LCDec1").GetComponent<UILabel>();
	}
}
