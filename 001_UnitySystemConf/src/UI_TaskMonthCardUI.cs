/*
 * Binds a month-card task entry's widgets under m_uipos into public fields when InitView runs. It
 * stores claim and go buttons, a remaining-time label, two title-and-description pairs, status
 * sprites, an icon and a reward label. Lookups run in order, and a missing node throws, leaving
 * later fields unset.
 */
using UnityEngine;

public class UI_TaskMonthCardUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_ButtonGet;
	public UISprite m_Background_ButtonGet;
	public UILabel m_Label_ButtonGet;
	public GameObject m_ButtonGo;
	public UILabel m_Label_TimeLeft;
	public UISprite m_Sprite_BgDaily;
	public UILabel m_Label_DailyTitle25;
	public UILabel m_Label_Describe1;
	public UILabel m_Label_DailyTitle50;
	public UILabel m_Label_Describe2;
	public UISprite m_Sprite_BgDailyTitle;
	public UISprite m_Sprite_BgDailyOK;
	public UILabel m_Label_tormmollq;
	public UISprite m_Sprite_Icon;
	public UISprite m_Sprite_Iconquality;
	public UILabel m_Label_Reward;
	
	public override void InitView()
	{
		if(gameObject == null)
			return ;
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_ButtonGet = gameObject.transform.FindChild("m_uipos/m_ButtonGet").gameObject;
		m_Background_ButtonGet = gameObject.transform.FindChild("m_uipos/m_ButtonGet/m_Background_ButtonGet").GetComponent<UISprite>();
		m_Label_ButtonGet = gameObject.transform.FindChild("m_uipos/m_ButtonGet/m_Label_ButtonGet").GetComponent<UILabel>();
		m_ButtonGo = gameObject.transform.FindChild("m_uipos/m_ButtonGo").gameObject;
		m_Label_TimeLeft = gameObject.transform.FindChild("m_uipos/m_Label_TimeLeft").GetComponent<UILabel>();
		m_Sprite_BgDaily = gameObject.transform.FindChild("m_uipos/m_Sprite_BgDaily").GetComponent<UISprite>();
		m_Label_DailyTitle25 = gameObject.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Label_DailyTitle25").GetComponent<UILabel>();
		// Each description label is nested inside its own title label, DailyTitle25 or
		// DailyTitle50, so the two pairs follow the same depth and pattern.
		m_Label_Describe1 = gameObject.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Label_DailyTitle25/m_Label_Describe1").GetComponent<UILabel>();
		m_Label_DailyTitle50 = gameObject.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Label_DailyTitle50").GetComponent<UILabel>();
		m_Label_Describe2 = gameObject.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Label_DailyTitle50/m_Label_Describe2").GetComponent<UILabel>();
		m_Sprite_BgDailyTitle = gameObject.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Sprite_BgDailyTitle").GetComponent<UISprite>();
		m_Sprite_BgDailyOK = gameObject.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Sprite_BgDailyOK").GetComponent<UISprite>();
		// m_Label_tormmollq is a direct child of m_Sprite_BgDaily, alongside the two status
		// sprites.
		m_Label_tormmollq = gameObject.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Label_tormmollq").GetComponent<UILabel>();
		m_Sprite_Icon = gameObject.transform.FindChild("m_uipos/m_Sprite_Icon").GetComponent<UISprite>();
		m_Sprite_Iconquality = gameObject.transform.FindChild("m_uipos/m_Sprite_Iconquality").GetComponent<UISprite>();
		// This path runs through Label_taskinfobg, the same parent node UI_TaskAddPowerUI uses for
		// its reward label.
		m_Label_Reward = gameObject.transform.FindChild("m_uipos/Label_taskinfobg/m_Label_Reward").GetComponent<UILabel>();
	}
}
