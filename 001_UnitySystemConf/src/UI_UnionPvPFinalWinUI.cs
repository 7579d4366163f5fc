/*
 * Gathers the widgets of a win result panel into fields. InitView resolves each one by a
 * slash-separated path from the component's own GameObject and keeps either the GameObject or its
 * UISprite or UILabel component.
 */
using UnityEngine;

/// <summary>
/// Auto generated code by UIParser, please don't modify it directly.
/// </summary>
public class UI_UnionPvPFinalWinUI : UIScriptInfo
{
	public GameObject m_uiposWin;
	public UILabel m_Label_PlayerName1;
	public UILabel m_Label_PlayerName2;
	public UILabel m_Label_PointScoreNum;
	public GameObject m_WinHeadBG;
	public UILabel m_Label_VictoryTitle1;
	public GameObject m_ButtoneOK;
	public UISprite m_Sprite_BG;
	public GameObject m_RewardPos;
	
	public override void InitView()
	{
		// Without a GameObject, the method returns before any lookup.
		if(this.gameObject == null)
		return;
		// Paths here start at a node named uipos, which has no field of its own. m_uiposWin, the
		// OK button, the background and the reward slot are all children of uipos, so if uipos is
		// missing, this first lookup throws.
		this.m_uiposWin = this.gameObject.transform.FindChild("uipos/m_uiposWin").gameObject;
		this.m_Label_PlayerName1 = this.gameObject.transform.FindChild("uipos/m_uiposWin/m_Label_PlayerName1").GetComponent<UILabel>();
		this.m_Label_PlayerName2 = this.gameObject.transform.FindChild("uipos/m_uiposWin/m_Label_PlayerName2").GetComponent<UILabel>();
		this.m_Label_PointScoreNum = this.gameObject.transform.FindChild("uipos/m_uiposWin/m_Label_PointScoreNum").GetComponent<UILabel>();
		this.m_WinHeadBG = this.gameObject.transform.FindChild("uipos/m_uiposWin/m_WinHeadBG").gameObject;
		this.m_Label_VictoryTitle1 = this.gameObject.transform.FindChild("uipos/m_uiposWin/m_WinHeadBG/m_Label_VictoryTitle1").GetComponent<UILabel>();
		this.m_ButtoneOK = this.gameObject.transform.FindChild("uipos/m_ButtoneOK").gameObject;
		this.m_Sprite_BG = this.gameObject.transform.FindChild("uipos/m_Sprite_BG").GetComponent<UISprite>();
		this.m_RewardPos = this.gameObject.transform.FindChild("uipos/m_RewardPos").gameObject;
	}
}
