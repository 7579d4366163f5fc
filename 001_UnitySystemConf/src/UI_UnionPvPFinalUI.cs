/*
 * Gathers references to the widgets of the main final-stage screen into fields. InitView starts
 * from the component's own GameObject and resolves every widget by a slash-separated path with
 * FindChild. It keeps the GameObject for containers and buttons, and the UISprite or UILabel
 * component for the rest. The paths follow the prefab's layout: a top title bar, a background, a
 * top anchor with score and progress display, a center anchor with map slots and three process
 * groups, a tip dialog and an accounting overlay. Other code reads these fields only after
 * InitView has filled them, and any change to the prefab's node names or nesting has to be matched
 * here.
 */
using UnityEngine;

/// <summary>
/// Auto generated code by UIParser, please don't modify it directly.
/// </summary>
public class UI_UnionPvPFinalUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public UISprite m_Sprite_TopBG;
	public GameObject m_CloseButton;
	public UISprite m_Sprite_Bg;
	public GameObject m_Anchor_Top;
	public UILabel m_Label_UnionNum0;
	public UILabel m_Label_UnionNum1;
	public UILabel m_Label_UnionName0;
	public UILabel m_Label_UnionName1;
	public GameObject m_GameObject_PVPResult;
	public UILabel m_Label_PVPResultText;
	public UILabel m_Label_PVPResultWinName;
	public GameObject m_GameObject_NextTarget;
	public UILabel m_Label_NextTargetText;
	public UILabel m_Label_NextTargetNameMy;
	public UILabel m_Label_NextTargetNameEnemy;
	public UILabel m_Label_PvPFinalType;
	public GameObject m_GameObject_PrMain;
	/// <summary>
	/// The four progress entries each pair one sprite with one label that share the same index, 0
	/// to 3; each pair lives under its own GameObject_Pr node.
	/// </summary>
	public UISprite m_Sprite_PrOn0;
	public UILabel m_Label_PrLastTime0;
	public UISprite m_Sprite_PrOn1;
	public UILabel m_Label_PrLastTime1;
	public UISprite m_Sprite_PrOn2;
	public UILabel m_Label_PrLastTime2;
	public UISprite m_Sprite_PrOn3;
	public UILabel m_Label_PrLastTime3;
	public GameObject m_Button_Readme;
	public GameObject m_Anchor_Center;
	/// <summary>
	/// Three map slots, numbered 0 to 2, all placed directly under m_Anchor_Center.
	/// </summary>
	public GameObject m_GameObject_WarMapPos0;
	public GameObject m_GameObject_WarMapPos1;
	public GameObject m_GameObject_WarMapPos2;
	public GameObject m_GameObject_ProcessFirst;
	public GameObject m_Button_EditTeam;
	public GameObject m_Button_OneAddTeam;
	public GameObject m_GameObject_ProcessSceond;
	public GameObject m_GameObject_ProcessThird;
	public GameObject m_Button_UnionHostile;
	public GameObject m_Button_MyUnion;
	public UILabel m_Label_MyUnionDec;
	public UILabel m_Label_UnionHostileDec;
	public GameObject m_GameObject_Tip;
	public UILabel m_Label_TipDec;
	/// <summary>
	/// These confirm and cancel buttons belong to the tip dialog; they are separate objects from
	/// the same-named fields in the team list class.
	/// </summary>
	public GameObject m_Button_Confirm;
	public GameObject m_Button_Canel;
	public GameObject m_GameObject_Accounting;
	public GameObject m_GameObject_Waiting;
	public UISprite m_Sprite_Waiting;
	
	public override void InitView()
	{
		// If there is no GameObject, the method stops before any lookup and every field stays as
		// it was.
		if(this.gameObject == null)
		return;
		// A missing path makes FindChild return null, and reading .gameObject on it throws and
		// ends InitView early. A missing UISprite or UILabel instead leaves that one field null
		// without an error.
		this.m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		this.m_TopTitle = this.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		this.m_Sprite_TopBG = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		this.m_CloseButton = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_CloseButton").gameObject;
		// The background sprite lives under GameObject_bg, a node that has no field of its own, so
		// only the full path from the root reaches it.
		this.m_Sprite_Bg = this.gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_Bg").GetComponent<UISprite>();
		this.m_Anchor_Top = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top").gameObject;
		// These labels sit under GameObject_Process inside the top anchor; that node has no field,
		// yet most of the top display, including the result and progress groups, hangs beneath it.
		this.m_Label_UnionNum0 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_Label_UnionNum0").GetComponent<UILabel>();
		this.m_Label_UnionNum1 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_Label_UnionNum1").GetComponent<UILabel>();
		this.m_Label_UnionName0 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_Label_UnionName0").GetComponent<UILabel>();
		this.m_Label_UnionName1 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_Label_UnionName1").GetComponent<UILabel>();
		// m_GameObject_PVPResult is an ancestor of m_GameObject_NextTarget, so deactivating the
		// result group in Unity also hides the next-target group and its three labels.
		this.m_GameObject_PVPResult = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PVPResult").gameObject;
		this.m_Label_PVPResultText = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PVPResult/m_Label_PVPResultText").GetComponent<UILabel>();
		this.m_Label_PVPResultWinName = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PVPResult/m_Label_PVPResultWinName").GetComponent<UILabel>();
		this.m_GameObject_NextTarget = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PVPResult/m_GameObject_NextTarget").gameObject;
		this.m_Label_NextTargetText = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PVPResult/m_GameObject_NextTarget/m_Label_NextTargetText").GetComponent<UILabel>();
		this.m_Label_NextTargetNameMy = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PVPResult/m_GameObject_NextTarget/m_Label_NextTargetNameMy").GetComponent<UILabel>();
		// This label is five levels below m_uipos, and renaming any node along that path breaks
		// this lookup together with each sibling lookup that shares the path.
		this.m_Label_NextTargetNameEnemy = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PVPResult/m_GameObject_NextTarget/m_Label_NextTargetNameEnemy").GetComponent<UILabel>();
		this.m_Label_PvPFinalType = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_Label_PvPFinalType").GetComponent<UILabel>();
		this.m_GameObject_PrMain = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PrMain").gameObject;
		// For index 2, for example, both m_Sprite_PrOn2 and m_Label_PrLastTime2 resolve under
		// m_GameObject_PrMain/GameObject_Pr2, so a fifth entry would need its own GameObject_Pr4
		// node and two more lookups.
		this.m_Sprite_PrOn0 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PrMain/GameObject_Pr0/m_Sprite_PrOn0").GetComponent<UISprite>();
		this.m_Label_PrLastTime0 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PrMain/GameObject_Pr0/m_Label_PrLastTime0").GetComponent<UILabel>();
		this.m_Sprite_PrOn1 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PrMain/GameObject_Pr1/m_Sprite_PrOn1").GetComponent<UISprite>();
		this.m_Label_PrLastTime1 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PrMain/GameObject_Pr1/m_Label_PrLastTime1").GetComponent<UILabel>();
		this.m_Sprite_PrOn2 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PrMain/GameObject_Pr2/m_Sprite_PrOn2").GetComponent<UISprite>();
		this.m_Label_PrLastTime2 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PrMain/GameObject_Pr2/m_Label_PrLastTime2").GetComponent<UILabel>();
		this.m_Sprite_PrOn3 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PrMain/GameObject_Pr3/m_Sprite_PrOn3").GetComponent<UISprite>();
		this.m_Label_PrLastTime3 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PrMain/GameObject_Pr3/m_Label_PrLastTime3").GetComponent<UILabel>();
		// The readme button hangs directly under the top anchor, outside GameObject_Process.
		this.m_Button_Readme = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Top/m_Button_Readme").gameObject;
		this.m_Anchor_Center = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Center").gameObject;
		this.m_GameObject_WarMapPos0 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_WarMapPos0").gameObject;
		this.m_GameObject_WarMapPos1 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_WarMapPos1").gameObject;
		this.m_GameObject_WarMapPos2 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_WarMapPos2").gameObject;
		// The three process containers sit side by side under the center anchor; only the first
		// and third have children that are looked up here.
		this.m_GameObject_ProcessFirst = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ProcessFirst").gameObject;
		this.m_Button_EditTeam = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ProcessFirst/m_Button_EditTeam").gameObject;
		this.m_Button_OneAddTeam = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ProcessFirst/m_Button_OneAddTeam").gameObject;
		this.m_GameObject_ProcessSceond = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ProcessSceond").gameObject;
		this.m_GameObject_ProcessThird = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ProcessThird").gameObject;
		this.m_Button_UnionHostile = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ProcessThird/m_Button_UnionHostile").gameObject;
		this.m_Button_MyUnion = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ProcessThird/m_Button_MyUnion").gameObject;
		this.m_Label_MyUnionDec = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ProcessThird/m_Label_MyUnionDec").GetComponent<UILabel>();
		this.m_Label_UnionHostileDec = this.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ProcessThird/m_Label_UnionHostileDec").GetComponent<UILabel>();
		// The tip dialog is a direct child of m_uipos, separate from both anchors, and it holds
		// its own description label and two buttons.
		this.m_GameObject_Tip = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Tip").gameObject;
		this.m_Label_TipDec = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Tip/m_Label_TipDec").GetComponent<UILabel>();
		this.m_Button_Confirm = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Tip/m_Button_Confirm").gameObject;
		this.m_Button_Canel = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Tip/m_Button_Canel").gameObject;
		// The waiting sprite is reached through m_GameObject_Accounting and then
		// m_GameObject_Waiting, and both of those are also kept as fields.
		this.m_GameObject_Accounting = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Accounting").gameObject;
		this.m_GameObject_Waiting = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Accounting/m_GameObject_Waiting").gameObject;
		this.m_Sprite_Waiting = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Accounting/m_GameObject_Waiting/m_Sprite_Waiting").GetComponent<UISprite>();
	}
}
