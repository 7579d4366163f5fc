/*
 * Binds a large panel's widgets to public fields by walking a fixed child hierarchy under this
 * component's GameObject. InitView resolves each field from a slash-separated path rooted at
 * m_uipos and stores either the node's GameObject or its UISprite, UILabel or UISlider component,
 * ready for other code to read and drive. The hierarchy falls into a title bar, a title and
 * experience strip, a detail section with two sets of labels, a level-up section with an unlock
 * part, a refresh purchase dialog and three task slots built to one pattern. Every path must match
 * the prefab exactly, because a missing node stops the binding partway.
 */
using UnityEngine;
	
public class UI_HunterHomeUI : UIScriptInfo 
{
	/// <summary>
	/// Root container under this GameObject; every path in InitView starts with this segment, so
	/// renaming it in the prefab breaks every lookup.
	/// </summary>
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public GameObject m_CloseButton;
	public UISprite m_Sprite_topbg;
	public UILabel m_Label_Title;
	public GameObject m_Button_HunterHelp;
	public UISprite m_Sprite_bg;
	public GameObject m_Button_Refresh;
	public UISprite m_Background_Refresh;
	public GameObject m_Button_HunterShop;
	/// <summary>
	/// Child of m_Button_HunterShop, so it is found inside the shop button's node rather than
	/// beside it.
	/// </summary>
	public UISprite m_Sprite_HShopRedPoint;
	public GameObject m_Button_HunterTitlePic;
	public UISprite m_Background_HunterTitlePic;
	public UILabel m_Label_HunterLevelNum;
	public UILabel m_Label_HunterTitle;
	public UILabel m_Label_DoubleMarkDec;
	public UILabel m_Label_HunterTaskTimeNum;
	/// <summary>
	/// The two experience labels that follow are found as children of this slider's node, not as
	/// its siblings.
	/// </summary>
	public UISlider m_HunterTitleEXP;
	public UILabel m_Label_HunterExpNum1;
	public UILabel m_Label_HunterExpNum2;
	public UISprite m_Sprite_Titlebg2;
	public GameObject m_GameObject_HunterDec;
	public UISprite m_Sprite_HunterTitleD;
	public UILabel m_Label_HunterExpNumD;
	public UILabel m_Label_HunterTitleD;
	public UISprite m_Hero_HeadIcon;
	public UISprite m_Sprite_quality;
	public UILabel m_Label_PlayerName;
	public UISlider m_HunterEXP;
	public GameObject m_Button_CloseDec;
	public UILabel m_Label_HunterDecLevelNum;
	public UILabel m_Label_HunterPowerNum1;
	public UILabel m_Label_HunterPowerNum2;
	public UILabel m_Label_HunterPowerNum3;
	public UILabel m_Label_HunterPowerNum4;
	public UILabel m_Label_HunterPowerNum5;
	public UILabel m_Label_HunterPowerNum6;
	public GameObject m_GameObject_Dec2;
	public UILabel m_Label_HunterPowerNDecNum;
	public UILabel m_Label_HunterPowerNumN6;
	public UILabel m_Label_HunterPowerNumN5;
	public UILabel m_Label_HunterPowerNumN4;
	public UILabel m_Label_HunterPowerNumN3;
	public UILabel m_Label_HunterPowerNumN2;
	public UILabel m_Label_HunterPowerNumN1;
	public GameObject m_GameObject_HunterLevelup;
	public GameObject m_Button_HLConfirm;
	public UISprite m_Sprite_HLUP;
	public UILabel m_Label_CongratsName;
	public UILabel m_Label_Congrats1Name;
	public UILabel m_Label_Congrats2Num;
	public GameObject m_GameObject_Unlock;
	public GameObject m_Button_GotoReward;
	public GameObject m_GameObject_RewardPos;
	public UILabel m_Label_RewardName;
	public UILabel m_Label_HunterExpNum;
	public GameObject m_UI_BuyTaskRefresh;
	public GameObject m_Button_BuyConfirm;
	public UISprite m_Background_BuyConfirm;
	public UILabel m_Label_BuyConfirmText;
	public UILabel m_Label_BuyConfirmnums;
	public GameObject m_Button_BuyClose;
	public UISprite m_Sprite_ShopReFresh;
	/// <summary>
	/// Despite the GameObject prefix this field holds the UISprite on the task container node, so
	/// code that needs the node itself must go through its gameObject property.
	/// </summary>
	public UISprite m_GameObject_HunterTask;
	/// <summary>
	/// Each of the three task slots, 0 to 2, has the same eight members: accept button, background,
	/// name, description, reward anchor, the first star holder and its sprite, and the completed
	/// label; only star index 0 of each slot is bound.
	/// </summary>
	public GameObject m_Button_AcceptTask0;
	public UISprite m_Sprite_HBg0;
	public UILabel m_Label_HunterTaskNam0;
	public UILabel m_Label_HunterTaskDec0;
	public GameObject m_RewardPos0;
	public GameObject m_GameObject_TaskStar0_0;
	public UISprite m_Sprite_TaskStar0_0;
	public UILabel m_Label_TaskComplited0;
	public GameObject m_Button_AcceptTask1;
	public UISprite m_Sprite_HBg1;
	public UILabel m_Label_HunterTaskNam1;
	public UILabel m_Label_HunterTaskDec1;
	public GameObject m_RewardPos1;
	public GameObject m_GameObject_TaskStar1_0;
	public UISprite m_Sprite_TaskStar1_0;
	public UILabel m_Label_TaskComplited1;
	public GameObject m_Button_AcceptTask2;
	public UISprite m_Sprite_HBg2;
	public UILabel m_Label_HunterTaskNam2;
	public UILabel m_Label_HunterTaskDec2;
	public GameObject m_RewardPos2;
	public GameObject m_GameObject_TaskStar2_0;
	public UISprite m_Sprite_TaskStar2_0;
	public UILabel m_Label_TaskComplited2;
	public UISprite m_Sprite_box1;

	/// <summary>
	/// Resolves every field from the live hierarchy, replacing whatever the fields held before,
	/// such as a value set in the Inspector. Each lookup is a Transform.FindChild path from this
	/// GameObject, so nodes are matched by name, not by position. If a path names no node,
	/// FindChild yields null and the following .gameObject or GetComponent call throws, leaving
	/// that field and all later ones unassigned.
	/// </summary>
	public override void InitView ()
	{
		// Returns before any lookup when there is no GameObject, leaving every field as it was.
		if (this.gameObject == null){
			return;
		}
		// Each GameObject field takes the gameObject of the Transform the path resolves to, so a
		// path to a missing node throws here rather than storing null.
		m_uipos = (GameObject)this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_CloseButton = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_CloseButton").gameObject;
		// Component fields use GetComponent on the found node; if the node exists but lacks that
		// component, the field ends up null with no error, and the problem only shows when the
		// field is used.
		m_Sprite_topbg = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_topbg").GetComponent<UISprite>();
		m_Label_Title = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_Title").GetComponent<UILabel>();
		m_Button_HunterHelp = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_HunterHelp").gameObject;
		m_Sprite_bg = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		m_Button_Refresh = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_Button_Refresh").gameObject;
		m_Background_Refresh = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_Button_Refresh/m_Background_Refresh").GetComponent<UISprite>();
		m_Button_HunterShop = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_Button_HunterShop").gameObject;
		m_Sprite_HShopRedPoint = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_Button_HunterShop/m_Sprite_HShopRedPoint").GetComponent<UISprite>();
		m_Button_HunterTitlePic = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_Button_HunterTitlePic").gameObject;
		m_Background_HunterTitlePic = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_Button_HunterTitlePic/m_Background_HunterTitlePic").GetComponent<UISprite>();
		// GameObject_HunterTitle has no field of its own, but the next eight fields sit under it,
		// so its name is part of each of their paths.
		m_Label_HunterLevelNum = (UILabel)this.gameObject.transform.FindChild("m_uipos/GameObject_HunterTitle/m_Label_HunterLevelNum").GetComponent<UILabel>();
		m_Label_HunterTitle = (UILabel)this.gameObject.transform.FindChild("m_uipos/GameObject_HunterTitle/m_Label_HunterTitle").GetComponent<UILabel>();
		m_Label_DoubleMarkDec = (UILabel)this.gameObject.transform.FindChild("m_uipos/GameObject_HunterTitle/m_Label_DoubleMarkDec").GetComponent<UILabel>();
		m_Label_HunterTaskTimeNum = (UILabel)this.gameObject.transform.FindChild("m_uipos/GameObject_HunterTitle/m_Label_HunterTaskTimeNum").GetComponent<UILabel>();
		m_HunterTitleEXP = (UISlider)this.gameObject.transform.FindChild("m_uipos/GameObject_HunterTitle/m_HunterTitleEXP").GetComponent<UISlider>();
		// These two labels live inside the slider node, one level deeper than the other fields
		// under GameObject_HunterTitle.
		m_Label_HunterExpNum1 = (UILabel)this.gameObject.transform.FindChild("m_uipos/GameObject_HunterTitle/m_HunterTitleEXP/m_Label_HunterExpNum1").GetComponent<UILabel>();
		m_Label_HunterExpNum2 = (UILabel)this.gameObject.transform.FindChild("m_uipos/GameObject_HunterTitle/m_HunterTitleEXP/m_Label_HunterExpNum2").GetComponent<UILabel>();
		m_Sprite_Titlebg2 = (UISprite)this.gameObject.transform.FindChild("m_uipos/GameObject_HunterTitle/m_Sprite_Titlebg2").GetComponent<UISprite>();
		// Everything down to the N1 label sits beneath this node, either directly or through
		// PlayerIconUipos, GameObject_Dec1 or m_GameObject_Dec2.
		m_GameObject_HunterDec = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec").gameObject;
		m_Sprite_HunterTitleD = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/m_Sprite_HunterTitleD").GetComponent<UISprite>();
		m_Label_HunterExpNumD = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/m_Label_HunterExpNumD").GetComponent<UILabel>();
		m_Label_HunterTitleD = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/m_Label_HunterTitleD").GetComponent<UILabel>();
		// The head icon and quality sprite are grouped under PlayerIconUipos, which has no field.
		m_Hero_HeadIcon = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/PlayerIconUipos/m_Hero_HeadIcon").GetComponent<UISprite>();
		m_Sprite_quality = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/PlayerIconUipos/m_Sprite_quality").GetComponent<UISprite>();
		m_Label_PlayerName = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/m_Label_PlayerName").GetComponent<UILabel>();
		m_HunterEXP = (UISlider)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/m_HunterEXP").GetComponent<UISlider>();
		m_Button_CloseDec = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/m_Button_CloseDec").gameObject;
		m_Label_HunterDecLevelNum = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/m_Label_HunterDecLevelNum").GetComponent<UILabel>();
		// Six labels under GameObject_Dec1, which has no field, unlike m_GameObject_Dec2 below.
		m_Label_HunterPowerNum1 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/GameObject_Dec1/m_Label_HunterPowerNum1").GetComponent<UILabel>();
		m_Label_HunterPowerNum2 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/GameObject_Dec1/m_Label_HunterPowerNum2").GetComponent<UILabel>();
		m_Label_HunterPowerNum3 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/GameObject_Dec1/m_Label_HunterPowerNum3").GetComponent<UILabel>();
		m_Label_HunterPowerNum4 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/GameObject_Dec1/m_Label_HunterPowerNum4").GetComponent<UILabel>();
		m_Label_HunterPowerNum5 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/GameObject_Dec1/m_Label_HunterPowerNum5").GetComponent<UILabel>();
		m_Label_HunterPowerNum6 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/GameObject_Dec1/m_Label_HunterPowerNum6").GetComponent<UILabel>();
		m_GameObject_Dec2 = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/m_GameObject_Dec2").gameObject;
		m_Label_HunterPowerNDecNum = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/m_GameObject_Dec2/m_Label_HunterPowerNDecNum").GetComponent<UILabel>();
		// The N series is bound from 6 down to 1; each assignment is independent, so this order
		// has no effect on the result.
		m_Label_HunterPowerNumN6 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/m_GameObject_Dec2/m_Label_HunterPowerNumN6").GetComponent<UILabel>();
		m_Label_HunterPowerNumN5 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/m_GameObject_Dec2/m_Label_HunterPowerNumN5").GetComponent<UILabel>();
		m_Label_HunterPowerNumN4 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/m_GameObject_Dec2/m_Label_HunterPowerNumN4").GetComponent<UILabel>();
		m_Label_HunterPowerNumN3 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/m_GameObject_Dec2/m_Label_HunterPowerNumN3").GetComponent<UILabel>();
		m_Label_HunterPowerNumN2 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/m_GameObject_Dec2/m_Label_HunterPowerNumN2").GetComponent<UILabel>();
		m_Label_HunterPowerNumN1 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterDec/m_GameObject_Dec2/m_Label_HunterPowerNumN1").GetComponent<UILabel>();
		// The level-up section: a confirm button, a sprite, three labels, and m_GameObject_Unlock,
		// which in turn holds the reward button, reward anchor and reward name.
		m_GameObject_HunterLevelup = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterLevelup").gameObject;
		m_Button_HLConfirm = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterLevelup/m_Button_HLConfirm").gameObject;
		m_Sprite_HLUP = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterLevelup/m_Sprite_HLUP").GetComponent<UISprite>();
		m_Label_CongratsName = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterLevelup/m_Label_CongratsName").GetComponent<UILabel>();
		m_Label_Congrats1Name = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterLevelup/m_Label_Congrats1Name").GetComponent<UILabel>();
		m_Label_Congrats2Num = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterLevelup/m_Label_Congrats2Num").GetComponent<UILabel>();
		m_GameObject_Unlock = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterLevelup/m_GameObject_Unlock").gameObject;
		m_Button_GotoReward = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterLevelup/m_GameObject_Unlock/m_Button_GotoReward").gameObject;
		m_GameObject_RewardPos = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterLevelup/m_GameObject_Unlock/m_GameObject_RewardPos").gameObject;
		m_Label_RewardName = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterLevelup/m_GameObject_Unlock/m_Label_RewardName").GetComponent<UILabel>();
		// This label comes from Sprite_HunterTitle, a different parent from GameObject_HunterTitle
		// above, so it is a separate node from m_Label_HunterExpNum1 and m_Label_HunterExpNum2.
		m_Label_HunterExpNum = (UILabel)this.gameObject.transform.FindChild("m_uipos/Sprite_HunterTitle/m_Label_HunterExpNum").GetComponent<UILabel>();
		m_UI_BuyTaskRefresh = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_UI_BuyTaskRefresh").gameObject;
		// The dialog's button and labels sit one level further down, under button_BuyTaskRefresh,
		// which has no field; the dialog root itself is m_UI_BuyTaskRefresh.
		m_Button_BuyConfirm = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_UI_BuyTaskRefresh/button_BuyTaskRefresh/m_Button_BuyConfirm").gameObject;
		m_Background_BuyConfirm = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_UI_BuyTaskRefresh/button_BuyTaskRefresh/m_Button_BuyConfirm/m_Background_BuyConfirm").GetComponent<UISprite>();
		m_Label_BuyConfirmText = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_UI_BuyTaskRefresh/button_BuyTaskRefresh/m_Label_BuyConfirmText").GetComponent<UILabel>();
		m_Label_BuyConfirmnums = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_UI_BuyTaskRefresh/button_BuyTaskRefresh/m_Label_BuyConfirmnums").GetComponent<UILabel>();
		m_Button_BuyClose = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_UI_BuyTaskRefresh/button_BuyTaskRefresh/m_Button_BuyClose").gameObject;
		// A direct child of m_uipos, not a child of m_Button_Refresh as m_Background_Refresh is.
		m_Sprite_ShopReFresh = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_Sprite_ShopReFresh").GetComponent<UISprite>();
		// GetComponent<UISprite> here means the task container node must carry a UISprite,
		// matching the field's declared type, or the field is left null.
		m_GameObject_HunterTask = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask").GetComponent<UISprite>();
		// Slot 0; slots 1 and 2 repeat these paths with the index changed in both the
		// GameObject_HunterTask parent and the field's own node name, so a new slot needs both
		// renamed.
		m_Button_AcceptTask0 = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask0/m_Button_AcceptTask0").gameObject;
		m_Sprite_HBg0 = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask0/m_Sprite_HBg0").GetComponent<UISprite>();
		m_Label_HunterTaskNam0 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask0/m_Label_HunterTaskNam0").GetComponent<UILabel>();
		m_Label_HunterTaskDec0 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask0/m_Label_HunterTaskDec0").GetComponent<UILabel>();
		m_RewardPos0 = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask0/m_RewardPos0").gameObject;
		m_GameObject_TaskStar0_0 = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask0/m_GameObject_TaskStar0_0").gameObject;
		// The star sprite is a child of the star holder, so its path repeats the holder's name.
		m_Sprite_TaskStar0_0 = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask0/m_GameObject_TaskStar0_0/m_Sprite_TaskStar0_0").GetComponent<UISprite>();
		m_Label_TaskComplited0 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask0/m_Label_TaskComplited0").GetComponent<UILabel>();
		m_Button_AcceptTask1 = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask1/m_Button_AcceptTask1").gameObject;
		m_Sprite_HBg1 = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask1/m_Sprite_HBg1").GetComponent<UISprite>();
		m_Label_HunterTaskNam1 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask1/m_Label_HunterTaskNam1").GetComponent<UILabel>();
		m_Label_HunterTaskDec1 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask1/m_Label_HunterTaskDec1").GetComponent<UILabel>();
		m_RewardPos1 = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask1/m_RewardPos1").gameObject;
		m_GameObject_TaskStar1_0 = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask1/m_GameObject_TaskStar1_0").gameObject;
		m_Sprite_TaskStar1_0 = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask1/m_GameObject_TaskStar1_0/m_Sprite_TaskStar1_0").GetComponent<UISprite>();
		m_Label_TaskComplited1 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask1/m_Label_TaskComplited1").GetComponent<UILabel>();
		m_Button_AcceptTask2 = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask2/m_Button_AcceptTask2").gameObject;
		m_Sprite_HBg2 = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask2/m_Sprite_HBg2").GetComponent<UISprite>();
		m_Label_HunterTaskNam2 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask2/m_Label_HunterTaskNam2").GetComponent<UILabel>();
		m_Label_HunterTaskDec2 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask2/m_Label_HunterTaskDec2").GetComponent<UILabel>();
		m_RewardPos2 = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask2/m_RewardPos2").gameObject;
		m_GameObject_TaskStar2_0 = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask2/m_GameObject_TaskStar2_0").gameObject;
		m_Sprite_TaskStar2_0 = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask2/m_GameObject_TaskStar2_0/m_Sprite_TaskStar2_0").GetComponent<UISprite>();
		m_Label_TaskComplited2 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask2/m_Label_TaskComplited2").GetComponent<UILabel>();
		// m_Sprite_box1 belongs to the task container itself, not to any of the three slots.
		m_Sprite_box1 = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_GameObject_HunterTask/m_Sprite_box1").GetComponent<UISprite>();
	}
	
}
