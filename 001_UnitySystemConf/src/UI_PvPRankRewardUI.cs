/*
 * Binds a reward panel's widgets to public fields by looking up fixed child paths under the
 * panel's root object, so other code can use them without searching the hierarchy. Besides a close
 * button, a refresh button and background sprites and a title label, it wires four reward slots
 * numbered 0 to 3, each with the same five widgets. InitView must run before any field is read,
 * because the fields stay unset until then. If any path is renamed in the prefab, the matching
 * string here must change with it.
 */
using UnityEngine;

public class UI_PvPRankRewardUI : UIScriptInfo
{
	/// <summary>
	/// Every other lookup path starts with "m_uipos/", so this node is the common parent of all
	/// bound widgets.
	/// </summary>
	public GameObject m_uipos;

	public UISprite m_Sprite_bgblack;

	public GameObject m_Button_Close;

	public GameObject m_Button_Refresh;

	/// <summary>
	/// The sprite's path puts it inside the refresh button, so it moves and hides together with
	/// that button.
	/// </summary>
	public UISprite m_Background_Refresh;

	/// <summary>
	/// These sprites and the title label sit under a "GameObject_bg" node that is used only as a
	/// path step and is not kept in a field.
	/// </summary>
	public UISprite m_Sprite_bgc1;

	public UISprite m_Sprite_bgc2;

	public UISprite m_Sprite_bgc5;

	public UILabel m_Label_Title;

	/// <summary>
	/// Slots 0 to 3 repeat one layout: cover sprite, icon object, background sprite, pay button and
	/// money label, each ending in its slot number.
	/// </summary>
	public UISprite m_Sprite_RewardCover0;

	public GameObject m_GameObject_RewardIcon0;

	public UISprite m_Sprite_RewardBg0;

	public GameObject m_Button_pay0;

	public UILabel m_Label_NeedMoney0;

	public UISprite m_Sprite_RewardCover1;

	public GameObject m_GameObject_RewardIcon1;

	public UISprite m_Sprite_RewardBg1;

	public GameObject m_Button_pay1;

	public UILabel m_Label_NeedMoney1;

	public UISprite m_Sprite_RewardCover2;

	public GameObject m_GameObject_RewardIcon2;

	public UISprite m_Sprite_RewardBg2;

	public GameObject m_Button_pay2;

	public UILabel m_Label_NeedMoney2;

	public UISprite m_Sprite_RewardCover3;

	public GameObject m_GameObject_RewardIcon3;

	public UISprite m_Sprite_RewardBg3;

	public GameObject m_Button_pay3;

	public UILabel m_Label_NeedMoney3;

	/// <summary>
	/// Fills every field by one FindChild call per widget. Each call walks a slash-separated path
	/// from this object's transform, then takes either the GameObject or its UISprite or UILabel
	/// component.
	/// </summary>
	public override void InitView()
	{
		// Unity's == also treats a destroyed object as null, so a missing or destroyed root skips
		// all lookups and leaves the fields as they were.
		if (!(gameObject == null))
		{
			// FindChild returns null for a path that does not exist, and reading .gameObject or
			// calling GetComponent on it then throws, which stops the rest of the fields from
			// being set.
			m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
			m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/m_Sprite_bgblack").GetComponent<UISprite>();
			m_Button_Close = gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
			m_Button_Refresh = gameObject.transform.FindChild("m_uipos/m_Button_Refresh").gameObject;
			m_Background_Refresh = gameObject.transform.FindChild("m_uipos/m_Button_Refresh/m_Background_Refresh").GetComponent<UISprite>();
			m_Sprite_bgc1 = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bgc1").GetComponent<UISprite>();
			m_Sprite_bgc2 = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bgc2").GetComponent<UISprite>();
			m_Sprite_bgc5 = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bgc5").GetComponent<UISprite>();
			m_Label_Title = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Label_Title").GetComponent<UILabel>();
			// Slot paths follow one pattern: for slot 2, "GameObject_LuckReward2" holds the cover
			// under "GameObject_RewardCover2" and the icon, button and label directly.
			m_Sprite_RewardCover0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/GameObject_RewardCover0/m_Sprite_RewardCover0").GetComponent<UISprite>();
			m_GameObject_RewardIcon0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/m_GameObject_RewardIcon0").gameObject;
			// The background sprite is a child of the icon object, so turning the icon off also
			// hides its background.
			m_Sprite_RewardBg0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/m_GameObject_RewardIcon0/m_Sprite_RewardBg0").GetComponent<UISprite>();
			m_Button_pay0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/m_Button_pay0").gameObject;
			m_Label_NeedMoney0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/m_Label_NeedMoney0").GetComponent<UILabel>();
			m_Sprite_RewardCover1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/GameObject_RewardCover1/m_Sprite_RewardCover1").GetComponent<UISprite>();
			m_GameObject_RewardIcon1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/m_GameObject_RewardIcon1").gameObject;
			m_Sprite_RewardBg1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/m_GameObject_RewardIcon1/m_Sprite_RewardBg1").GetComponent<UISprite>();
			m_Button_pay1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/m_Button_pay1").gameObject;
			m_Label_NeedMoney1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/m_Label_NeedMoney1").GetComponent<UILabel>();
			m_Sprite_RewardCover2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/GameObject_RewardCover2/m_Sprite_RewardCover2").GetComponent<UISprite>();
			m_GameObject_RewardIcon2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/m_GameObject_RewardIcon2").gameObject;
			m_Sprite_RewardBg2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/m_GameObject_RewardIcon2/m_Sprite_RewardBg2").GetComponent<UISprite>();
			m_Button_pay2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/m_Button_pay2").gameObject;
			m_Label_NeedMoney2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/m_Label_NeedMoney2").GetComponent<UILabel>();
			m_Sprite_RewardCover3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/GameObject_RewardCover3/m_Sprite_RewardCover3").GetComponent<UISprite>();
			m_GameObject_RewardIcon3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/m_GameObject_RewardIcon3").gameObject;
			m_Sprite_RewardBg3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/m_GameObject_RewardIcon3/m_Sprite_RewardBg3").GetComponent<UISprite>();
			m_Button_pay3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/m_Button_pay3").gameObject;
			m_Label_NeedMoney3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/m_Label_NeedMoney3").GetComponent<UILabel>();
		}
	}
}
