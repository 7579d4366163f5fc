/*
 * Gives the code that fills the PvP war-date entry typed handles to its five labels and five
 * sprites, each found by a fixed path under the m_uipos child of this object. InitView is the one
 * step that sets these fields, so any code that reads them has to run after it.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that CPvpRankWarDate uses, by path under m_uipos.
/// </summary>
public class UI_UnionPvPWarDateInfoUI : UIScriptInfo
{
	public UILabel m_Label_Dec3;
	public UILabel m_Label_PlayerName;
	public UILabel m_Label_RockNum;
	public UILabel m_Label_UnionName;
	public UILabel m_Label_WarTime1;
	public UISprite m_Sprite_bg1;
	public UISprite m_Sprite_lose;
	public UISprite m_Sprite_PlayerIcon;
	public UISprite m_Sprite_PlayerQuility;
	public UISprite m_Sprite_Win;

	/// <summary>
	/// Each path is looked up once, in field order. If a child is renamed or moved in the prefab,
	/// FindChild returns null and the chained call throws, so these paths must match the prefab.
	/// </summary>
	public override void InitView()
	{
		if (null == base.gameObject)
		{
			return;
		}
		m_Label_Dec3 = base.gameObject.transform.FindChild("m_uipos/m_Label_Dec3").GetComponent<UILabel>();
		m_Label_PlayerName = base.gameObject.transform.FindChild("m_uipos/m_Label_PlayerName").GetComponent<UILabel>();
		m_Label_RockNum = base.gameObject.transform.FindChild("m_uipos/m_Label_RockNum").GetComponent<UILabel>();
		m_Label_UnionName = base.gameObject.transform.FindChild("m_uipos/m_Label_UnionName").GetComponent<UILabel>();
		m_Label_WarTime1 = base.gameObject.transform.FindChild("m_uipos/m_Label_WarTime1").GetComponent<UILabel>();
		m_Sprite_bg1 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_bg1").GetComponent<UISprite>();
		m_Sprite_lose = base.gameObject.transform.FindChild("m_uipos/m_Sprite_lose").GetComponent<UISprite>();
		m_Sprite_PlayerIcon = base.gameObject.transform.FindChild("m_uipos/m_Sprite_PlayerIcon").GetComponent<UISprite>();
		m_Sprite_PlayerQuility = base.gameObject.transform.FindChild("m_uipos/m_Sprite_PlayerQuility").GetComponent<UISprite>();
		m_Sprite_Win = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Win").GetComponent<UISprite>();
	}
}
