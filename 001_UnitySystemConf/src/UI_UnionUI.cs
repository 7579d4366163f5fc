/*
 * Binds the union entry screen. InitView resolves fixed paths under the root, mostly beneath
 * m_uipos/m_Anchor_Center, and stores the GameObjects, sprites and labels for the create and
 * search buttons, the paged union list, the search result list, the typed union name and the join
 * success popup. The fields stay as they were until InitView runs, and a missing path throws
 * partway through, leaving the later fields unassigned.
 */
using UnityEngine;

public class UI_UnionUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public UISprite m_Sprite_TopBG;
	public GameObject m_CloseButton;
	public GameObject m_Anchor_Center;
	public GameObject m_GameObject_Bg;
	public UISprite m_Sprite_bg1;
	public UISprite m_Sprite_bg;
	public GameObject m_Button_CreateUnion;
	public GameObject m_Button_SearchUnion;
	public UILabel m_Label_SearchUnion;
	public UISprite m_Sprite_bgc1;
	public UISprite m_Sprite_bgc2;
	public GameObject m_GameObject_UnionList;
	public GameObject m_Button_BackPage;
	public GameObject m_Button_NextPage;
	public GameObject m_UnionList;
	public GameObject m_SearchUnionList;
	public GameObject m_Button_UnionList;
	public UILabel m_Label_InputUnionName;
	public GameObject m_GameObject_UnionJoinSuccess;
	public GameObject m_GameObject_charge;
	public GameObject m_Button_SuccessConfirm;
	#region InitView
	public override void InitView()
	{
		// A null or destroyed root skips every lookup, so callers cannot count on the fields being
		// set after this early return.
		if(gameObject == null)
		{
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		m_CloseButton = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_CloseButton").gameObject;
		m_Anchor_Center = gameObject.transform.FindChild("m_uipos/m_Anchor_Center").gameObject;
		m_GameObject_Bg = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_Bg").gameObject;
		m_Sprite_bg1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_Bg/m_Sprite_bg1").GetComponent<UISprite>();
		m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_Bg/m_Sprite_bg").GetComponent<UISprite>();
		// GameObject_UnionFirstStep and its ButtonList appear in these paths but are not cached;
		// the create and search buttons and the rest of the first step hang below them.
		m_Button_CreateUnion = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/ButtonList/m_Button_CreateUnion").gameObject;
		m_Button_SearchUnion = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/ButtonList/m_Button_SearchUnion").gameObject;
		m_Label_SearchUnion = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/ButtonList/m_Button_SearchUnion/m_Label_SearchUnion").GetComponent<UILabel>();
		m_Sprite_bgc1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/GameObject_UnionListMain/m_Sprite_bgc1").GetComponent<UISprite>();
		m_Sprite_bgc2 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/GameObject_UnionListMain/m_Sprite_bgc2").GetComponent<UISprite>();
		m_GameObject_UnionList = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/GameObject_UnionListMain/m_GameObject_UnionList").gameObject;
		// The back and next page buttons are children of m_GameObject_UnionList, next to the
		// m_UnionList container, so showing or hiding the list node also shows or hides its paging
		// buttons.
		m_Button_BackPage = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/GameObject_UnionListMain/m_GameObject_UnionList/m_Button_BackPage").gameObject;
		m_Button_NextPage = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/GameObject_UnionListMain/m_GameObject_UnionList/m_Button_NextPage").gameObject;
		m_UnionList = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/GameObject_UnionListMain/m_GameObject_UnionList/m_UnionList").gameObject;
		m_SearchUnionList = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/GameObject_UnionListMain/m_SearchUnionList").gameObject;
		m_Button_UnionList = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/GameObject_UnionListMain/m_SearchUnionList/m_Button_UnionList").gameObject;
		// The name label comes from GameObject_InputSearch, a branch separate from the list nodes.
		// It is fetched as a UILabel, so that node must carry a UILabel component or the field
		// ends up null.
		m_Label_InputUnionName = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/GameObject_InputSearch/m_Label_InputUnionName").GetComponent<UILabel>();
		m_GameObject_UnionJoinSuccess = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionJoinSuccess").gameObject;
		m_GameObject_charge = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionJoinSuccess/m_GameObject_charge").gameObject;
		// The success confirm button sits two levels inside m_GameObject_UnionJoinSuccess, by way
		// of m_GameObject_charge.
		m_Button_SuccessConfirm = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionJoinSuccess/m_GameObject_charge/m_Button_SuccessConfirm").gameObject;
	}
	#endregion
}
