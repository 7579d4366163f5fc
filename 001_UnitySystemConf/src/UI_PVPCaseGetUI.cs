/*
 * Binds the named children of a PVP case-reward prefab to public fields, so that a dialog can
 * drive them without searching the hierarchy itself. InitView resolves each single field by a
 * slash-separated path below the root. It takes the GameObject for containers and the UISprite or
 * UILabel component for visuals, then gathers the victory title label into an array. The dialog
 * reads these fields after this binding has run.
 */
using UnityEngine;
public class UI_PVPCaseGetUI : UIScriptInfo
{	
	// ----------gameobject
	public GameObject m_UI_Pos;
	public GameObject m_Anchor_Top;
	public GameObject m_uiWinPos;
	public GameObject m_WinHeadBG;
	// ----------sprite
	public UISprite m_Sprite_lightBG;
	// ----------label
	public UILabel m_Label_VictoryTitle1;
	// ----------gameobject
	public GameObject m_Anchor_TopLeft;
	public GameObject m_Anchor_TopRight;
	public GameObject m_Anchor_Middle;
	public GameObject m_GameObject_IconGet;
	public GameObject m_GameObject_Shake;
	// ----------label
	public UILabel m_Label_CaseName;
	public UILabel m_Label_DanName;
	// ----------sprite
	public UISprite m_Effect_IconGetPos;
	public UISprite m_Effect_CaseGetPos;
	public UISprite m_Sprite_CaseGetIcon;
	public UISprite m_Sprite_MapBG;
	// ----------gameobject
	public GameObject m_GameObject_CaseGetPos;
	public GameObject m_Anchor_Left;
	public GameObject m_Anchor_Right;
	public GameObject m_Anchor_Bottom;
	public GameObject m_Anchor_BottomLeft;
	public GameObject m_Anchor_BottomRight;
	
	/// <summary>
	/// Filled by InitArray with the one label m_Label_VictoryTitle1, so its length is 1.
	/// </summary>
	public UILabel[] m_Label_VictoryTitle;

	
	public override void InitView()
	{
		// Without a root object the method returns before any lookup, and the array is not built.
		if(gameObject == null)
		{
			return;
		}
		// ----------gameobject
		m_UI_Pos = gameObject.transform.FindChild("m_UI_Pos").gameObject;
		m_Anchor_Top = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top").gameObject;
		// Nested under m_Anchor_Top, so when SetScreenAdapt in the dialog moves that anchor, the
		// win header and its title move with it.
		m_uiWinPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_uiWinPos").gameObject;
		m_WinHeadBG = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_uiWinPos/m_WinHeadBG").gameObject;
		// ----------sprite
		m_Sprite_lightBG = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_uiWinPos/m_WinHeadBG/m_Sprite_lightBG").GetComponent<UISprite>();
		// ----------label
		m_Label_VictoryTitle1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_uiWinPos/m_WinHeadBG/m_Label_VictoryTitle1").GetComponent<UILabel>();
		// ----------gameobject
		m_Anchor_TopLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopLeft").gameObject;
		m_Anchor_TopRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight").gameObject;
		m_Anchor_Middle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle").gameObject;
		// IconGet and Shake are siblings under the middle anchor, and the dialog's ShowUI makes
		// exactly one of them active depending on its mode flag.
		m_GameObject_IconGet = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_IconGet").gameObject;
		m_GameObject_Shake = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Shake").gameObject;
		// ----------label
		m_Label_CaseName = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Shake/m_Label_CaseName").GetComponent<UILabel>();
		m_Label_DanName = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Shake/m_Label_DanName").GetComponent<UILabel>();
		// ----------sprite
		m_Effect_IconGetPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Shake/m_Effect_IconGetPos").GetComponent<UISprite>();
		m_Effect_CaseGetPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Shake/m_Effect_CaseGetPos").GetComponent<UISprite>();
		m_Sprite_CaseGetIcon = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Shake/m_Sprite_CaseGetIcon").GetComponent<UISprite>();
		// The dialog registers this sprite as the tap target that advances or closes the popup.
		m_Sprite_MapBG = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Sprite_MapBG").GetComponent<UISprite>();
		// ----------gameobject
		m_GameObject_CaseGetPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/GameObject_Case/m_GameObject_CaseGetPos").gameObject;
		m_Anchor_Left = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left").gameObject;
		m_Anchor_Right = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right").gameObject;
		m_Anchor_Bottom = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Bottom").gameObject;
		m_Anchor_BottomLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomLeft").gameObject;
		m_Anchor_BottomRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomRight").gameObject;
		
		// Must run after all lookups, because InitArray copies the label field into an array;
		// called earlier, it would store null.
		InitArray();
		InitCloneObj();
	}
	
	private void InitArray()
	{
		m_Label_VictoryTitle = new UILabel[]{m_Label_VictoryTitle1};
		InitArray2();
	}
	
	private void InitArray2()
	{
	}
	
	private void InitCloneObj()
	{
	}
}
