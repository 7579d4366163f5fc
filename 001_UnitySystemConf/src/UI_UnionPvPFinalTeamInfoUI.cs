/*
 * Collects references to the widgets of a single team entry so that other code can reach them
 * through fields. InitView walks down from the component's own GameObject and resolves each
 * slash-separated path with FindChild. For each path it stores either the found GameObject or that
 * node's UISprite or UILabel component. The fields are usable only after InitView has run, and
 * every path mirrors the prefab's hierarchy, so renaming or moving a node breaks each lookup that
 * passes through it.
 */
using UnityEngine;

/// <summary>
/// Auto generated code by UIParser, please don't modify it directly.
/// </summary>
public class UI_UnionPvPFinalTeamInfoUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UISprite m_Sprite_Bg;
	public UISprite m_Sprite_BgOn;
	public UISprite m_Sprite_BgOnGreen;
	public UISprite m_Sprite_BgOff;
	public GameObject m_GameObject_Common;
	public UILabel m_Label_PowerNum;
	public UILabel m_Label_PlayerName;
	public GameObject m_GameObject_HeroPos;
	public UILabel m_Label_TeamNum;
	public GameObject m_GameObject_FirstLeader;
	public GameObject m_Button_AddTeam;
	public GameObject m_Button_DelTeam;
	public GameObject m_Button_ShowTeam;
	public UILabel m_Label_Selected;
	/// <summary>
	/// The three ready-area sprites are numbered 0 to 2, and each sits directly under m_uipos.
	/// </summary>
	public UISprite m_Sprite_ReadyArea0;
	public UISprite m_Sprite_ReadyArea1;
	public UISprite m_Sprite_ReadyArea2;
	
	public override void InitView()
	{
		// With no GameObject there is nothing to search, so the method returns at once and leaves
		// every field as it was.
		if(this.gameObject == null)
		return;
		// FindChild returns null for a path that does not exist, so reading .gameObject throws and
		// the lookups after it never run; each path here must exist in the prefab.
		this.m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		// GetComponent returns null rather than throwing when the node lacks a UISprite, so a
		// mismatch of that kind only shows up when the field is first used.
		this.m_Sprite_Bg = this.gameObject.transform.FindChild("m_uipos/m_Sprite_Bg").GetComponent<UISprite>();
		this.m_Sprite_BgOn = this.gameObject.transform.FindChild("m_uipos/m_Sprite_BgOn").GetComponent<UISprite>();
		this.m_Sprite_BgOnGreen = this.gameObject.transform.FindChild("m_uipos/m_Sprite_BgOn/m_Sprite_BgOnGreen").GetComponent<UISprite>();
		this.m_Sprite_BgOff = this.gameObject.transform.FindChild("m_uipos/m_Sprite_BgOff").GetComponent<UISprite>();
		this.m_GameObject_Common = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Common").gameObject;
		this.m_Label_PowerNum = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Common/m_Label_PowerNum").GetComponent<UILabel>();
		this.m_Label_PlayerName = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Common/m_Label_PlayerName").GetComponent<UILabel>();
		this.m_GameObject_HeroPos = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Common/m_GameObject_HeroPos").gameObject;
		this.m_Label_TeamNum = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Common/m_Label_TeamNum").GetComponent<UILabel>();
		this.m_GameObject_FirstLeader = this.gameObject.transform.FindChild("m_uipos/m_GameObject_FirstLeader").gameObject;
		this.m_Button_AddTeam = this.gameObject.transform.FindChild("m_uipos/m_GameObject_FirstLeader/m_Button_AddTeam").gameObject;
		this.m_Button_DelTeam = this.gameObject.transform.FindChild("m_uipos/m_GameObject_FirstLeader/m_Button_DelTeam").gameObject;
		this.m_Button_ShowTeam = this.gameObject.transform.FindChild("m_uipos/m_GameObject_FirstLeader/m_Button_ShowTeam").gameObject;
		this.m_Label_Selected = this.gameObject.transform.FindChild("m_uipos/m_Label_Selected").GetComponent<UILabel>();
		this.m_Sprite_ReadyArea0 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_ReadyArea0").GetComponent<UISprite>();
		this.m_Sprite_ReadyArea1 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_ReadyArea1").GetComponent<UISprite>();
		this.m_Sprite_ReadyArea2 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_ReadyArea2").GetComponent<UISprite>();
	}
}
