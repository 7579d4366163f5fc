/*
 * Binds the scene objects of an activity info panel to typed fields. InitView resolves
 * slash-separated paths from this object's transform and stores either each GameObject or its
 * UISprite, UILabel or UISlider component in a public field. Under m_uipos the children fall into
 * three group objects, m_GameObject_FestivalA1, A2 and A3, plus m_InfoName and m_Sprite_Discount,
 * and each group's fields sit below that group in the scene. The class has no other logic, and
 * InitView is the only code here that fills the fields.
 */
using UnityEngine;

/// <summary>
/// Overrides UIScriptInfo's InitView and reads gameObject through that base type.
/// </summary>
public class UI_FestivalActivityInfoUI : UIScriptInfo
{
	public GameObject m_uipos ;
	public UISprite m_Sprite_Bg ;
	/// <summary>
	/// Group one: m_RewardItemPos and m_GetItemGroup hang off it, and the get, recharge and goto
	/// buttons, the complete sprite and two labels sit one level further down in m_GetItemGroup.
	/// </summary>
	public GameObject m_GameObject_FestivalA1 ;
	public GameObject m_RewardItemPos ;
	public GameObject m_GetItemGroup ;
	public UISprite m_Sprite_Complete ;
	public GameObject m_ButtonGet ;
	public UISprite m_Background_ButtonGet ;
	public UILabel m_Label_ButtonGet ;
	public GameObject m_ButtonRecharge ;
	public GameObject m_ButtonGoto ;
	public UILabel m_Label_LastTime ;
	public UILabel m_Label_RewardPrice ;
	public GameObject m_GameObject_FestivalA2 ;
	public GameObject m_ExchangeItem ;
	public GameObject m_Item ;
	public GameObject m_Button_exhausted ;
	public GameObject m_Button_exchange ;
	public UILabel m_Label_lackNum ;
	public UILabel m_Label_Rewardlack ;
	public UILabel m_Label_ConditionNum ;
	public UILabel m_Label_RewardCondition ;
	public GameObject m_InfoName ;
	public UILabel m_Label_InfoName1 ;
	public UISprite m_Sprite_Discount ;
	public UILabel m_Label_Discount ;
	public UILabel m_Label_DiscountNum ;
	public GameObject m_GameObject_FestivalA3 ;
	public GameObject m_Button_get ;
	public GameObject m_Button_got ;
	public GameObject m_Button_noget ;
	public GameObject m_Button_charge ;
	public GameObject m_Reward ;
	public GameObject m_GameObject_AchievementInfo ;
	/// <summary>
	/// The only field typed UISlider; it is fetched from the m_AchievementBar child inside the A3
	/// achievement group.
	/// </summary>
	public UISlider m_AchievementBar ;
	public UILabel m_Label_AchievementProgress ;
	public UILabel m_Label_AchievementTarget ;
	/// <summary>
	/// The lookups do not depend on each other, so their order has no effect on the result. A path
	/// that does not exist makes FindChild return null and the chained call throw, which stops the
	/// method and leaves the remaining fields unassigned.
	/// </summary>
	public override void InitView()
	{
		// A null gameObject returns early, so no field is touched.
		if(gameObject == null){
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject; ;
		m_Sprite_Bg = gameObject.transform.FindChild("m_uipos/m_Sprite_Bg").GetComponent<UISprite>() ;
		m_GameObject_FestivalA1 = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA1").gameObject; ;
		m_RewardItemPos = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA1/m_RewardItemPos").gameObject; ;
		m_GetItemGroup = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA1/m_GetItemGroup").gameObject; ;
		m_Sprite_Complete = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA1/m_GetItemGroup/m_Sprite_Complete").GetComponent<UISprite>() ;
		m_ButtonGet = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA1/m_GetItemGroup/m_ButtonGet").gameObject; ;
		// The background sprite and label are children of m_ButtonGet's object, so they move and
		// hide with that button.
		m_Background_ButtonGet = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA1/m_GetItemGroup/m_ButtonGet/m_Background_ButtonGet").GetComponent<UISprite>() ;
		m_Label_ButtonGet = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA1/m_GetItemGroup/m_ButtonGet/m_Label_ButtonGet").GetComponent<UILabel>() ;
		m_ButtonRecharge = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA1/m_GetItemGroup/m_ButtonRecharge").gameObject; ;
		m_ButtonGoto = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA1/m_GetItemGroup/m_ButtonGoto").gameObject; ;
		m_Label_LastTime = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA1/m_GetItemGroup/m_Label_LastTime").GetComponent<UILabel>() ;
		m_Label_RewardPrice = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA1/m_GetItemGroup/m_Label_RewardPrice").GetComponent<UILabel>() ;
		// Group two holds its item objects, two buttons and four labels all as direct children,
		// with no deeper nesting.
		m_GameObject_FestivalA2 = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA2").gameObject; ;
		m_ExchangeItem = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA2/m_ExchangeItem").gameObject; ;
		m_Item = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA2/m_Item").gameObject; ;
		m_Button_exhausted = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA2/m_Button_exhausted").gameObject; ;
		m_Button_exchange = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA2/m_Button_exchange").gameObject; ;
		m_Label_lackNum = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA2/m_Label_lackNum").GetComponent<UILabel>() ;
		m_Label_Rewardlack = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA2/m_Label_Rewardlack").GetComponent<UILabel>() ;
		m_Label_ConditionNum = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA2/m_Label_ConditionNum").GetComponent<UILabel>() ;
		m_Label_RewardCondition = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA2/m_Label_RewardCondition").GetComponent<UILabel>() ;
		m_InfoName = gameObject.transform.FindChild("m_uipos/m_InfoName").gameObject; ;
		m_Label_InfoName1 = gameObject.transform.FindChild("m_uipos/m_InfoName/m_Label_InfoName1").GetComponent<UILabel>() ;
		// m_Sprite_Discount is both a field and the parent of the two discount labels, so hiding
		// its GameObject hides them too.
		m_Sprite_Discount = gameObject.transform.FindChild("m_uipos/m_Sprite_Discount").GetComponent<UISprite>() ;
		m_Label_Discount = gameObject.transform.FindChild("m_uipos/m_Sprite_Discount/m_Label_Discount").GetComponent<UILabel>() ;
		m_Label_DiscountNum = gameObject.transform.FindChild("m_uipos/m_Sprite_Discount/m_Label_DiscountNum").GetComponent<UILabel>() ;
		m_GameObject_FestivalA3 = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA3").gameObject; ;
		// The four A3 buttons are stored as GameObjects; no component is fetched from them.
		m_Button_get = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA3/m_Button_get").gameObject; ;
		m_Button_got = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA3/m_Button_got").gameObject; ;
		m_Button_noget = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA3/m_Button_noget").gameObject; ;
		m_Button_charge = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA3/m_Button_charge").gameObject; ;
		m_Reward = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA3/m_Reward").gameObject; ;
		m_GameObject_AchievementInfo = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA3/m_GameObject_AchievementInfo").gameObject; ;
		m_AchievementBar = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA3/m_GameObject_AchievementInfo/m_AchievementBar").GetComponent<UISlider>() ;
		// The progress label is a child of the slider's own object, while the target label below
		// is a sibling of the slider under m_GameObject_AchievementInfo.
		m_Label_AchievementProgress = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA3/m_GameObject_AchievementInfo/m_AchievementBar/m_Label_AchievementProgress").GetComponent<UILabel>() ;
		m_Label_AchievementTarget = gameObject.transform.FindChild("m_uipos/m_GameObject_FestivalA3/m_GameObject_AchievementInfo/m_Label_AchievementTarget").GetComponent<UILabel>() ;
	}
}
