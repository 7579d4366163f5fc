/*
 * Caches six sprite and label parts of a player icon in public fields. InitView fetches each by
 * its own full path under m_uipos, and no field holds m_uipos itself.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that CCommonRankList, CPVPEnter, CPVPRankAct, CPVPWin, CPlayerInfo,
/// CPvPMoreHero, StaticMethod and UI_Friend_Dlg use, by path under m_uipos.
/// </summary>
public class UI_PlayerIconUI : UIScriptInfo
{
	public UILabel m_Label_LvNum;
	public UISprite m_Sprite_Baner1;
	public UISprite m_Sprite_diamondbg2;
	public UISprite m_Sprite_PlayerHead;
	public UISprite m_Sprite_Vip;
	public UISprite m_VipFlash2;

	/// <summary>
	/// With the game object destroyed, nothing is assigned. If one path is missing, the exception
	/// stops InitView and the later fields stay unassigned.
	/// </summary>
	public override void InitView()
	{
		if (null == base.gameObject)
		{
			return;
		}
		m_Label_LvNum = base.gameObject.transform.FindChild("m_uipos/m_Label_LvNum").GetComponent<UILabel>();
		m_Sprite_Baner1 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Baner1").GetComponent<UISprite>();
		m_Sprite_diamondbg2 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_diamondbg2").GetComponent<UISprite>();
		m_Sprite_PlayerHead = base.gameObject.transform.FindChild("m_uipos/m_Sprite_PlayerHead").GetComponent<UISprite>();
		m_Sprite_Vip = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Vip").GetComponent<UISprite>();
		m_VipFlash2 = base.gameObject.transform.FindChild("m_uipos/m_VipFlash2").GetComponent<UISprite>();
	}
}
