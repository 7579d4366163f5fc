/*
 * Binds named nodes of eight UI prefab hierarchies to typed fields. Each class derives from
 * UIScriptInfo and overrides InitView, which returns early when its gameObject compares equal to
 * null. Otherwise it resolves every field by a slash-separated path under
 * this.gameObject.transform. Every path is walked from the root, so no lookup depends on an
 * earlier one, and path steps such as GameObject_bg or tog are passed through without being
 * stored. GameObject fields take the found node itself, while UISprite, UILabel, UITexture and
 * UISlider fields take that node's component through GetComponent. This code assigns no field
 * until InitView has run.
 */
using System;

/// <summary>
/// Holds 22 bound widgets. m_Label_bg1, m_Sprite_bg2 and m_Sprite_bg4 sit under GameObject_bg,
/// which gets no field of its own.
/// </summary>
public class UI_NewServerActivityUI : UIScriptInfo
{
	public UnityEngine.GameObject m_uipos;
	public UnityEngine.GameObject m_TopTitle;
	public UnityEngine.GameObject m_Button_close;
	public UISprite m_Sprite_TopBG;
	public UILabel m_Label_bg1;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_bg4;
	public UnityEngine.GameObject m_RewardBox;
	public UnityEngine.GameObject m_Panel;
	public UISprite m_Sprite_bg;
	public UILabel m_Label_Dec1;
	public UnityEngine.GameObject m_GameObject_ButtonPos;
	public UnityEngine.GameObject m_Panel_Label;
	public UnityEngine.GameObject m_Button_ActInfo;
	public UISprite m_Background_ActInfo;
	public UILabel m_Label_ActInfo;
	public UISprite m_Sprite_Point;
	public UISprite m_Sprite_SelOn;
	public UILabel m_Label_Countdown;
	public UILabel m_Label_count;
	public UILabel m_Label_num;
	public UISprite m_Sprite_diamond1;
	
	/// <summary>
	/// 初始化试图元素
	/// </summary>
	public override void InitView()
	{
		// Casting to UnityEngine.Object makes == use Unity's overloaded operator, so a destroyed
		// object also counts as null. In that case InitView leaves every field as it was instead
		// of throwing on the first lookup.
		if((UnityEngine.Object)this.gameObject == null) {
			return;
		}
		
		// If no child matches a path, FindChild returns null and the .gameObject access throws
		// NullReferenceException. Fields assigned on earlier lines of the call keep their values
		// and later ones stay unset, so prefab node names must match these strings exactly,
		// including case.
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = this.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_Button_close = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_close").gameObject;
		// If a node exists but lacks the requested component, GetComponent yields null without an
		// exception, so a wrong component type only shows up when the field is used.
		m_Sprite_TopBG = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		m_Label_bg1 = this.gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Label_bg1").GetComponent<UILabel>();
		m_Sprite_bg2 = this.gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bg2").GetComponent<UISprite>();
		m_Sprite_bg4 = this.gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bg4").GetComponent<UISprite>();
		m_RewardBox = this.gameObject.transform.FindChild("m_uipos/m_RewardBox").gameObject;
		m_Panel = this.gameObject.transform.FindChild("m_uipos/m_RewardBox/m_Panel").gameObject;
		m_Sprite_bg = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		m_Label_Dec1 = this.gameObject.transform.FindChild("m_uipos/m_Label_Dec1").GetComponent<UILabel>();
		m_GameObject_ButtonPos = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonPos").gameObject;
		m_Panel_Label = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonPos/m_Panel_Label").gameObject;
		// Example: this path descends four levels, m_uipos, m_GameObject_ButtonPos, m_Panel_Label,
		// m_Button_ActInfo. The next four lines bind that button's children by repeating the full
		// prefix rather than searching from the stored m_Button_ActInfo.
		m_Button_ActInfo = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonPos/m_Panel_Label/m_Button_ActInfo").gameObject;
		m_Background_ActInfo = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonPos/m_Panel_Label/m_Button_ActInfo/m_Background_ActInfo").GetComponent<UISprite>();
		m_Label_ActInfo = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonPos/m_Panel_Label/m_Button_ActInfo/m_Label_ActInfo").GetComponent<UILabel>();
		m_Sprite_Point = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonPos/m_Panel_Label/m_Button_ActInfo/m_Sprite_Point").GetComponent<UISprite>();
		m_Sprite_SelOn = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonPos/m_Panel_Label/m_Button_ActInfo/m_Sprite_SelOn").GetComponent<UISprite>();
		// The last four lookups go back to direct children of m_uipos, so they do not depend on
		// the button group above.
		m_Label_Countdown = this.gameObject.transform.FindChild("m_uipos/m_Label_Countdown").GetComponent<UILabel>();
		m_Label_count = this.gameObject.transform.FindChild("m_uipos/m_Label_count").GetComponent<UILabel>();
		m_Label_num = this.gameObject.transform.FindChild("m_uipos/m_Label_num").GetComponent<UILabel>();
		m_Sprite_diamond1 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_diamond1").GetComponent<UISprite>();
	}

}

/// <summary>
/// Binds two parallel branches, Activity and Updata, each with a text label inside its own panel
/// node and a UITexture beside it. It also binds the two toggle nodes under tog, stored as plain
/// GameObjects.
/// </summary>
public class UI_NoticeUI : UIScriptInfo
{
	public UnityEngine.GameObject m_uipos;
	public UISprite m_Sprite_BlackBG;
	public UILabel m_Label_ActText;
	public UITexture m_actTxture;
	public UILabel m_Label_UpdataText;
	public UITexture m_updateTxture;
	public UnityEngine.GameObject m_Button_Close;
	public UnityEngine.GameObject m_tog_Act;
	public UnityEngine.GameObject m_tog_Updata;
	
	/// <summary>
	/// 初始化试图元素
	/// </summary>
	public override void InitView()
	{
		if((UnityEngine.Object)this.gameObject == null) {
			return;
		}
		
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		// NoticeBG is only a path step. UI_PatchNoticeUI uses the same
		// m_uipos/NoticeBG/m_Sprite_BlackBG path, but each class resolves it against its own
		// gameObject.
		m_Sprite_BlackBG = this.gameObject.transform.FindChild("m_uipos/NoticeBG/m_Sprite_BlackBG").GetComponent<UISprite>();
		m_Label_ActText = this.gameObject.transform.FindChild("m_uipos/Activity/ActTextPanel/m_Label_ActText").GetComponent<UILabel>();
		m_actTxture = this.gameObject.transform.FindChild("m_uipos/Activity/m_actTxture").GetComponent<UITexture>();
		m_Label_UpdataText = this.gameObject.transform.FindChild("m_uipos/Updata/UpdataTextPanel/m_Label_UpdataText").GetComponent<UILabel>();
		m_updateTxture = this.gameObject.transform.FindChild("m_uipos/Updata/m_updateTxture").GetComponent<UITexture>();
		m_Button_Close = this.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		m_tog_Act = this.gameObject.transform.FindChild("m_uipos/tog/m_tog_Act").gameObject;
		m_tog_Updata = this.gameObject.transform.FindChild("m_uipos/tog/m_tog_Updata").gameObject;
	}

}

/// <summary>
/// All nine fields are m_uipos itself or its direct children, so renaming or moving m_uipos breaks
/// every lookup in this method.
/// </summary>
public class UI_OpenGiftUI : UIScriptInfo
{
	public UnityEngine.GameObject m_uipos;
	public UnityEngine.GameObject m_Button_OpenGift;
	public UISprite m_Sprite_bg;
	public UILabel m_Label_GiftNum;
	public UILabel m_Label_GiftName;
	public UISprite m_Sprite_Giftqualiity;
	public UISprite m_Sprite_GiftIcon;
	public UnityEngine.GameObject m_Button_Close;
	public UnityEngine.GameObject m_GameObject_GiftTipsPos;
	
	/// <summary>
	/// 初始化试图元素
	/// </summary>
	public override void InitView()
	{
		if((UnityEngine.Object)this.gameObject == null) {
			return;
		}
		
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_Button_OpenGift = this.gameObject.transform.FindChild("m_uipos/m_Button_OpenGift").gameObject;
		m_Sprite_bg = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		m_Label_GiftNum = this.gameObject.transform.FindChild("m_uipos/m_Label_GiftNum").GetComponent<UILabel>();
		m_Label_GiftName = this.gameObject.transform.FindChild("m_uipos/m_Label_GiftName").GetComponent<UILabel>();
		m_Sprite_Giftqualiity = this.gameObject.transform.FindChild("m_uipos/m_Sprite_Giftqualiity").GetComponent<UISprite>();
		m_Sprite_GiftIcon = this.gameObject.transform.FindChild("m_uipos/m_Sprite_GiftIcon").GetComponent<UISprite>();
		m_Button_Close = this.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		m_GameObject_GiftTipsPos = this.gameObject.transform.FindChild("m_uipos/m_GameObject_GiftTipsPos").gameObject;
	}

}

/// <summary>
/// Unlike most views here, part of this hierarchy lives outside m_uipos.
/// </summary>
public class UI_PackageViewUI : UIScriptInfo
{
	public UnityEngine.GameObject m_uipos;
	public UnityEngine.GameObject m_GameObject_GetItem;
	public UnityEngine.GameObject m_GameObject_ItemPos;
	public UnityEngine.GameObject m_Button_Close;
	public UnityEngine.GameObject m_Button_Confirm;
	public UISprite m_Background_Confirm;
	public UILabel m_Label_Confirm;
	public UISprite m_Sprite_title;
	public UISprite m_Sprite_bgblack;
	public UILabel m_Label_Title;
	
	/// <summary>
	/// 初始化试图元素
	/// </summary>
	public override void InitView()
	{
		if((UnityEngine.Object)this.gameObject == null) {
			return;
		}
		
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_GameObject_GetItem = this.gameObject.transform.FindChild("m_uipos/m_GameObject_GetItem").gameObject;
		// m_GameObject_ItemPos is nested under m_GameObject_GetItem, and both are stored, so
		// either node can be reached without another lookup.
		m_GameObject_ItemPos = this.gameObject.transform.FindChild("m_uipos/m_GameObject_GetItem/m_GameObject_ItemPos").gameObject;
		m_Button_Close = this.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		m_Button_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
		m_Background_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
		m_Label_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
		// These three paths start at GameObject_bgm, a sibling of m_uipos under the root. They
		// resolve even if m_uipos is renamed, but moving GameObject_bgm under m_uipos would break
		// them.
		m_Sprite_title = this.gameObject.transform.FindChild("GameObject_bgm/m_Sprite_title").GetComponent<UISprite>();
		m_Sprite_bgblack = this.gameObject.transform.FindChild("GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Label_Title = this.gameObject.transform.FindChild("GameObject_bgm/m_Label_Title").GetComponent<UILabel>();
	}

}

/// <summary>
/// Binds m_uipos plus five sprites and one label, all of them direct children of m_uipos.
/// </summary>
public class UI_PassItemUI : UIScriptInfo
{
	public UnityEngine.GameObject m_uipos;
	public UISprite m_Sprite_EctypeHead;
	public UISprite m_Sprite_lock;
	public UISprite m_Sprite_EctypeOn;
	public UISprite m_Sprite_EctypeBG;
	public UISprite m_Sprite_Finish;
	public UILabel m_Title;
	
	/// <summary>
	/// 初始化试图元素
	/// </summary>
	public override void InitView()
	{
		if((UnityEngine.Object)this.gameObject == null) {
			return;
		}
		
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_EctypeHead = this.gameObject.transform.FindChild("m_uipos/m_Sprite_EctypeHead").GetComponent<UISprite>();
		m_Sprite_lock = this.gameObject.transform.FindChild("m_uipos/m_Sprite_lock").GetComponent<UISprite>();
		m_Sprite_EctypeOn = this.gameObject.transform.FindChild("m_uipos/m_Sprite_EctypeOn").GetComponent<UISprite>();
		m_Sprite_EctypeBG = this.gameObject.transform.FindChild("m_uipos/m_Sprite_EctypeBG").GetComponent<UISprite>();
		m_Sprite_Finish = this.gameObject.transform.FindChild("m_uipos/m_Sprite_Finish").GetComponent<UISprite>();
		m_Title = this.gameObject.transform.FindChild("m_uipos/m_Title").GetComponent<UILabel>();
	}

}

/// <summary>
/// Groups the loading widgets under m_LoadingBarPos: a UISlider with a node beneath it, two labels,
/// and five star sprites under m_GameObject_StarStar.
/// </summary>
public class UI_PatchNoticeUI : UIScriptInfo
{
	public UnityEngine.GameObject m_uipos;
	public UISprite m_Sprite_BlackBG;
	public UILabel m_Label_Patcholdnum;
	public UILabel m_Label_Patchnewnum;
	public UILabel m_Label_UpdataText;
	public UnityEngine.GameObject m_LoadingBarPos;
	public UISlider m_ProgressBar_loading;
	public UnityEngine.GameObject m_common_ui_xingdian;
	public UILabel m_ratioLab;
	public UILabel m_patchpercent;
	public UnityEngine.GameObject m_GameObject_StarStar;
	public UISprite m_Sprite_Star1;
	public UISprite m_Sprite_Star2;
	public UISprite m_Sprite_Star3;
	public UISprite m_Sprite_Star4;
	public UISprite m_Sprite_Star5;
	
	/// <summary>
	/// 初始化试图元素
	/// </summary>
	public override void InitView()
	{
		if((UnityEngine.Object)this.gameObject == null) {
			return;
		}
		
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_BlackBG = this.gameObject.transform.FindChild("m_uipos/NoticeBG/m_Sprite_BlackBG").GetComponent<UISprite>();
		m_Label_Patcholdnum = this.gameObject.transform.FindChild("m_uipos/m_Label_Patcholdnum").GetComponent<UILabel>();
		m_Label_Patchnewnum = this.gameObject.transform.FindChild("m_uipos/m_Label_Patchnewnum").GetComponent<UILabel>();
		m_Label_UpdataText = this.gameObject.transform.FindChild("m_uipos/Updata/UpdataTextPanel/m_Label_UpdataText").GetComponent<UILabel>();
		m_LoadingBarPos = this.gameObject.transform.FindChild("m_uipos/m_LoadingBarPos").gameObject;
		m_ProgressBar_loading = this.gameObject.transform.FindChild("m_uipos/m_LoadingBarPos/m_ProgressBar_loading").GetComponent<UISlider>();
		// This node is six levels deep, passing through GameObject_light and GameObject_lightpos1
		// under the slider node. Those two steps have no fields, so renaming either one breaks
		// only this lookup.
		m_common_ui_xingdian = this.gameObject.transform.FindChild("m_uipos/m_LoadingBarPos/m_ProgressBar_loading/GameObject_light/GameObject_lightpos1/m_common_ui_xingdian").gameObject;
		m_ratioLab = this.gameObject.transform.FindChild("m_uipos/m_LoadingBarPos/m_ratioLab").GetComponent<UILabel>();
		m_patchpercent = this.gameObject.transform.FindChild("m_uipos/m_LoadingBarPos/m_patchpercent").GetComponent<UILabel>();
		m_GameObject_StarStar = this.gameObject.transform.FindChild("m_uipos/m_LoadingBarPos/m_GameObject_StarStar").gameObject;
		// The five star lookups differ only in the trailing digit 1 to 5. Each star is a separate
		// field rather than an array element, so adding a star needs a new field and a new line
		// here.
		m_Sprite_Star1 = this.gameObject.transform.FindChild("m_uipos/m_LoadingBarPos/m_GameObject_StarStar/m_Sprite_Star1").GetComponent<UISprite>();
		m_Sprite_Star2 = this.gameObject.transform.FindChild("m_uipos/m_LoadingBarPos/m_GameObject_StarStar/m_Sprite_Star2").GetComponent<UISprite>();
		m_Sprite_Star3 = this.gameObject.transform.FindChild("m_uipos/m_LoadingBarPos/m_GameObject_StarStar/m_Sprite_Star3").GetComponent<UISprite>();
		m_Sprite_Star4 = this.gameObject.transform.FindChild("m_uipos/m_LoadingBarPos/m_GameObject_StarStar/m_Sprite_Star4").GetComponent<UISprite>();
		m_Sprite_Star5 = this.gameObject.transform.FindChild("m_uipos/m_LoadingBarPos/m_GameObject_StarStar/m_Sprite_Star5").GetComponent<UISprite>();
	}

}

/// <summary>
/// Binds m_BlackListGroup and its child m_BlackListSamplexx, plus that child's m_Button_Cancal and
/// m_Label_PlayerName.
/// </summary>
public class UI_PlayerChatBlackListUI : UIScriptInfo
{
	public UnityEngine.GameObject m_uipos;
	public UISprite m_Sprite_Bg3;
	public UnityEngine.GameObject m_Button_Close;
	public UnityEngine.GameObject m_BlackListGroup;
	public UnityEngine.GameObject m_BlackListSamplexx;
	public UnityEngine.GameObject m_Button_Cancal;
	public UILabel m_Label_PlayerName;
	
	/// <summary>
	/// 初始化试图元素
	/// </summary>
	public override void InitView()
	{
		if((UnityEngine.Object)this.gameObject == null) {
			return;
		}
		
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_Bg3 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_Bg3").GetComponent<UISprite>();
		m_Button_Close = this.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		m_BlackListGroup = this.gameObject.transform.FindChild("m_uipos/m_BlackListGroup").gameObject;
		m_BlackListSamplexx = this.gameObject.transform.FindChild("m_uipos/m_BlackListGroup/m_BlackListSamplexx").gameObject;
		// These two lookups reach into m_BlackListSamplexx only, so they bind that one child's
		// widgets and no other children of m_BlackListGroup.
		m_Button_Cancal = this.gameObject.transform.FindChild("m_uipos/m_BlackListGroup/m_BlackListSamplexx/m_Button_Cancal").gameObject;
		m_Label_PlayerName = this.gameObject.transform.FindChild("m_uipos/m_BlackListGroup/m_BlackListSamplexx/m_Label_PlayerName").GetComponent<UILabel>();
	}

}

/// <summary>
/// The only view here without an m_uipos root: m_EmotionPanel and m_Sprite_TuchClose are both
/// direct children of the root object.
/// </summary>
public class UI_PlayerChatEmotionSelectionUI : UIScriptInfo
{
	public UnityEngine.GameObject m_EmotionPanel;
	public UnityEngine.GameObject m_Button_EmotionIcon;
	public UISprite m_Sprite_TuchClose;
	
	/// <summary>
	/// 初始化试图元素
	/// </summary>
	public override void InitView()
	{
		if((UnityEngine.Object)this.gameObject == null) {
			return;
		}
		
		m_EmotionPanel = this.gameObject.transform.FindChild("m_EmotionPanel").gameObject;
		m_Button_EmotionIcon = this.gameObject.transform.FindChild("m_EmotionPanel/m_Button_EmotionIcon").gameObject;
		// m_Sprite_TuchClose is looked up from the root, not under m_EmotionPanel, so it resolves
		// independently of the panel branch.
		m_Sprite_TuchClose = this.gameObject.transform.FindChild("m_Sprite_TuchClose").GetComponent<UISprite>();
	}

}
