/*
 * Binds a task entry's widgets when InitView runs: a claim button, a daily-title area, an icon
 * with its quality frame, and a FillGet group, each stored in a public field. Every path starts at
 * m_uipos. Lookups run top to bottom, so the first missing child throws and leaves every later
 * field unassigned. Nothing here sets text or state.
 */
using UnityEngine;

public class UI_TaskAddPowerUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UILabel m_Label_Reward;
	public GameObject m_ButtonGet;
	public UISprite m_Background_ButtonGet;
	public UILabel m_Label_ButtonGet;
	public UILabel m_Label_Describe1;
	public UILabel m_Label_Describe2;
	public UISprite m_Sprite_BgDaily;
	public UILabel m_Label_DailyTitle1;
	public UILabel m_Label_DailyTitle2;
	public UISprite m_Sprite_BgDailyTitle;
	public UISprite m_Sprite_BgDailyOK;
	public UILabel m_Label_DailyTitle3;
	public UISprite m_Sprite_Icon;
	public UISprite m_Sprite_Iconquality;
	public GameObject m_GameObject_FillGet;
	public GameObject m_ButtonFillGet;
	public UILabel m_Label_FillGetNeedDimon;
	public UILabel m_Label_GetPowerNotInTime;
	public UILabel m_Label_Describe3;
	
	public override void InitView()
	{
		if(gameObject == null)
			return ;
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		// The reward label's parent, Label_taskinfobg, has no field, so only this path depends on
		// that node's name.
		m_Label_Reward = gameObject.transform.FindChild("m_uipos/Label_taskinfobg/m_Label_Reward").GetComponent<UILabel>();
		m_ButtonGet = gameObject.transform.FindChild("m_uipos/m_ButtonGet").gameObject;
		// The button's background sprite and label are children of m_ButtonGet, so both lookups
		// rely on that button keeping its name.
		m_Background_ButtonGet = gameObject.transform.FindChild("m_uipos/m_ButtonGet/m_Background_ButtonGet").GetComponent<UISprite>();
		m_Label_ButtonGet = gameObject.transform.FindChild("m_uipos/m_ButtonGet/m_Label_ButtonGet").GetComponent<UILabel>();
		m_Label_Describe1 = gameObject.transform.FindChild("m_uipos/m_Label_Describe1").GetComponent<UILabel>();
		m_Label_Describe2 = gameObject.transform.FindChild("m_uipos/m_Label_Describe2").GetComponent<UILabel>();
		m_Sprite_BgDaily = gameObject.transform.FindChild("m_uipos/m_Sprite_BgDaily").GetComponent<UISprite>();
		// Three title labels and two sprites share the m_Sprite_BgDaily parent, which is itself
		// stored above as a UISprite.
		m_Label_DailyTitle1 = gameObject.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Label_DailyTitle1").GetComponent<UILabel>();
		m_Label_DailyTitle2 = gameObject.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Label_DailyTitle2").GetComponent<UILabel>();
		m_Sprite_BgDailyTitle = gameObject.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Sprite_BgDailyTitle").GetComponent<UISprite>();
		m_Sprite_BgDailyOK = gameObject.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Sprite_BgDailyOK").GetComponent<UISprite>();
		m_Label_DailyTitle3 = gameObject.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Label_DailyTitle3").GetComponent<UILabel>();
		m_Sprite_Icon = gameObject.transform.FindChild("m_uipos/m_Sprite_Icon").GetComponent<UISprite>();
		m_Sprite_Iconquality = gameObject.transform.FindChild("m_uipos/m_Sprite_Iconquality").GetComponent<UISprite>();
		m_GameObject_FillGet = gameObject.transform.FindChild("m_uipos/m_GameObject_FillGet").gameObject;
		// The FillGet button and its cost label are read from inside m_GameObject_FillGet, the
		// container stored on the line above.
		m_ButtonFillGet = gameObject.transform.FindChild("m_uipos/m_GameObject_FillGet/m_ButtonFillGet").gameObject;
		m_Label_FillGetNeedDimon = gameObject.transform.FindChild("m_uipos/m_GameObject_FillGet/m_Label_FillGetNeedDimon").GetComponent<UILabel>();
		m_Label_GetPowerNotInTime = gameObject.transform.FindChild("m_uipos/m_Label_GetPowerNotInTime").GetComponent<UILabel>();
		m_Label_Describe3 = gameObject.transform.FindChild("m_uipos/m_Label_Describe3").GetComponent<UILabel>();
	}
}
