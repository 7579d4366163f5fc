/*
 * Collects references to the widgets of a team list panel into fields for other code to use.
 * InitView resolves each child by a slash-separated path from the component's own GameObject. For
 * buttons and containers it keeps the GameObject itself, and for the rest it keeps the UISprite or
 * UILabel component. The paths mirror the prefab hierarchy, so the fields are usable only after
 * InitView has run against a matching prefab.
 */
using UnityEngine;

/// <summary>
/// Auto generated code by UIParser, please don't modify it directly.
/// </summary>
public class UI_UnionPvPFinalTeamListUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_TeamListPos;
	public UISprite m_Sprite_Bg3;
	public GameObject m_Button_Close;
	public UILabel m_Label_TeamNum0;
	public UILabel m_Label_TeamNum1;
	public UILabel m_Label_MapName;
	public GameObject m_Button_Confirm;
	public UISprite m_Background_Confirm;
	public UILabel m_Label_Confirm;
	public GameObject m_Button_Canel;
	public GameObject m_Button_Hide;
	public UISprite m_Background_Hide;
	public UISprite m_Sprite_On;
	public UILabel m_Label_TatalTeamNum;
	
	public override void InitView()
	{
		// Without a GameObject nothing can be looked up, so the method returns and every field
		// keeps its previous value.
		if(this.gameObject == null)
		return;
		this.m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		this.m_TeamListPos = this.gameObject.transform.FindChild("m_uipos/m_TeamListPos").gameObject;
		this.m_Sprite_Bg3 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_Bg3").GetComponent<UISprite>();
		this.m_Button_Close = this.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		this.m_Label_TeamNum0 = this.gameObject.transform.FindChild("m_uipos/m_Label_TeamNum0").GetComponent<UILabel>();
		this.m_Label_TeamNum1 = this.gameObject.transform.FindChild("m_uipos/m_Label_TeamNum1").GetComponent<UILabel>();
		this.m_Label_MapName = this.gameObject.transform.FindChild("m_uipos/m_Label_MapName").GetComponent<UILabel>();
		this.m_Button_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
		// The confirm button's background and label are children of the button node, so both paths
		// pass through m_Button_Confirm; moving either one out of it breaks its lookup.
		this.m_Background_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
		this.m_Label_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
		this.m_Button_Canel = this.gameObject.transform.FindChild("m_uipos/m_Button_Canel").gameObject;
		this.m_Button_Hide = this.gameObject.transform.FindChild("m_uipos/m_Button_Hide").gameObject;
		this.m_Background_Hide = this.gameObject.transform.FindChild("m_uipos/m_Button_Hide/m_Background_Hide").GetComponent<UISprite>();
		// m_Sprite_On sits under m_Button_Hide, next to that button's background.
		this.m_Sprite_On = this.gameObject.transform.FindChild("m_uipos/m_Button_Hide/m_Sprite_On").GetComponent<UISprite>();
		this.m_Label_TatalTeamNum = this.gameObject.transform.FindChild("m_uipos/m_Label_TatalTeamNum").GetComponent<UILabel>();
	}
}
