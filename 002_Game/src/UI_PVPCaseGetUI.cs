/*
 * Binds the PVP case-get panel's child objects to public fields, and UI_PVPCaseGet_Dlg reads them
 * through GetComponent. InitView resolves fixed paths below the panel's own transform. Anchors and
 * containers are stored as GameObjects, while widgets are stored as their UISprite or UILabel
 * components. InitArray then gathers the victory title label into an array.
 */
using UnityEngine;

public class UI_PVPCaseGetUI : UIScriptInfo
{
	/// <summary>
	/// Root container; every lookup path in InitView starts from this name.
	/// </summary>
	public GameObject m_UI_Pos;
	public GameObject m_Anchor_Top;
	public GameObject m_uiWinPos;
	public GameObject m_WinHeadBG;
	public UISprite m_Sprite_lightBG;
	public UILabel m_Label_VictoryTitle1;
	public GameObject m_Anchor_TopLeft;
	public GameObject m_Anchor_TopRight;
	public GameObject m_Anchor_Middle;
	public GameObject m_GameObject_IconGet;
	/// <summary>
	/// Parent of the case name, rank name, both effect anchors and the case icon, so the dialog can
	/// show or hide them as one group.
	/// </summary>
	public GameObject m_GameObject_Shake;
	public UILabel m_Label_CaseName;
	public UILabel m_Label_DanName;
	public UISprite m_Effect_IconGetPos;
	public UISprite m_Effect_CaseGetPos;
	public UISprite m_Sprite_CaseGetIcon;
	/// <summary>
	/// Background sprite; the dialog attaches its click handler here, so it is the control that
	/// advances or closes the panel.
	/// </summary>
	public UISprite m_Sprite_MapBG;
	/// <summary>
	/// Parent that the dialog's instantiated box model is attached to; its intermediate
	/// GameObject_Case node is not kept in a field.
	/// </summary>
	public GameObject m_GameObject_CaseGetPos;
	public GameObject m_Anchor_Left;
	public GameObject m_Anchor_Right;
	public GameObject m_Anchor_Bottom;
	public GameObject m_Anchor_BottomLeft;
	public GameObject m_Anchor_BottomRight;
	/// <summary>
	/// Filled by InitArray from m_Label_VictoryTitle1 alone, so index 0 is the only valid element.
	/// </summary>
	public UILabel[] m_Label_VictoryTitle;

	public override void InitView()
	{
		// Returns before any lookup if there is no GameObject to search, leaving every field at
		// its previous value.
		if(this.gameObject == null)
		{
			return;
		}
	    // Each path is relative to this panel's transform and must match the hierarchy exactly: if
	    // FindChild finds nothing it returns null, and reading .gameObject from it throws.
	    m_UI_Pos = this.gameObject.transform.FindChild("m_UI_Pos").gameObject;
	    m_Anchor_Top = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top").gameObject;
	    m_uiWinPos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_uiWinPos").gameObject;
	    m_WinHeadBG = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_uiWinPos/m_WinHeadBG").gameObject;
	    // GetComponent returns null when the node exists but has no UISprite, so the field can end
	    // up null without any error at this point.
	    m_Sprite_lightBG = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_uiWinPos/m_WinHeadBG/m_Sprite_lightBG").GetComponent<UISprite>();
	    m_Label_VictoryTitle1 = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_uiWinPos/m_WinHeadBG/m_Label_VictoryTitle1").GetComponent<UILabel>();
	    m_Anchor_TopLeft = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopLeft").gameObject;
	    m_Anchor_TopRight = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight").gameObject;
	    m_Anchor_Middle = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle").gameObject;
	    m_GameObject_IconGet = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_IconGet").gameObject;
	    m_GameObject_Shake = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Shake").gameObject;
	    m_Label_CaseName = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Shake/m_Label_CaseName").GetComponent<UILabel>();
	    m_Label_DanName = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Shake/m_Label_DanName").GetComponent<UILabel>();
	    m_Effect_IconGetPos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Shake/m_Effect_IconGetPos").GetComponent<UISprite>();
	    m_Effect_CaseGetPos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Shake/m_Effect_CaseGetPos").GetComponent<UISprite>();
	    m_Sprite_CaseGetIcon = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Shake/m_Sprite_CaseGetIcon").GetComponent<UISprite>();
	    m_Sprite_MapBG = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Sprite_MapBG").GetComponent<UISprite>();
	    m_GameObject_CaseGetPos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/GameObject_Case/m_GameObject_CaseGetPos").gameObject;
	    m_Anchor_Left = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left").gameObject;
	    m_Anchor_Right = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right").gameObject;
	    m_Anchor_Bottom = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Bottom").gameObject;
	    m_Anchor_BottomLeft = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomLeft").gameObject;
	    m_Anchor_BottomRight = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomRight").gameObject;

	    // Must run after the lookups above, because the array copies the field references as they
	    // are at this moment.
	    InitArray();
	    InitCloneObj();
	}
	
	private void InitArray()
	{
		m_Label_VictoryTitle = new UILabel[]
			{
	m_Label_VictoryTitle1,
			};
		InitArray2();
	}
	
	private void InitArray2()
	{
	}

	private void InitCloneObj()
	{
	}
}
