/*
 * Binds one task entry's widgets under m_uipos into public fields when InitView runs. These are
 * the claim and go buttons, reward and description labels, daily and story title backgrounds, and
 * an icon with its quality frame. It only resolves references: it writes no text and toggles
 * nothing.
 */
using UnityEngine;

public class UI_TaskInfoUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_ButtonGet;
	public UISprite m_Background_ButtonGet;
	public UILabel m_Label_ButtonGet;
	public GameObject m_ButtonGo;
	public UILabel m_Label_value;
	public GameObject m_Reward;
	public UILabel m_Label_Reward;
	public UILabel m_Label_Describe;
	public UISprite m_Sprite_BgDaily;
	public UILabel m_Label_DailyTitle;
	public UISprite m_Sprite_BgDailyTitle;
	public UISprite m_Sprite_BgDailyOK;
	public UISprite m_Sprite_BgStory;
	public UILabel m_Label_StoryTitle;
	public UISprite m_Sprite_Icon;
	public UISprite m_Sprite_Iconquality;
	
	public override void InitView()
	{
		if(gameObject == null)
			return ;
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_ButtonGet = gameObject.transform.FindChild("m_uipos/m_ButtonGet").gameObject;
		m_Background_ButtonGet = gameObject.transform.FindChild("m_uipos/m_ButtonGet/m_Background_ButtonGet").GetComponent<UISprite>();
		m_Label_ButtonGet = gameObject.transform.FindChild("m_uipos/m_ButtonGet/m_Label_ButtonGet").GetComponent<UILabel>();
		m_ButtonGo = gameObject.transform.FindChild("m_uipos/m_ButtonGo").gameObject;
		// m_Label_value is looked up as a child of m_ButtonGo, not of m_uipos, so its path breaks
		// if that button is renamed.
		m_Label_value = gameObject.transform.FindChild("m_uipos/m_ButtonGo/m_Label_value").GetComponent<UILabel>();
		m_Reward = gameObject.transform.FindChild("m_uipos/m_Reward").gameObject;
		m_Label_Reward = gameObject.transform.FindChild("m_uipos/m_Reward/m_Label_Reward").GetComponent<UILabel>();
		m_Label_Describe = gameObject.transform.FindChild("m_uipos/m_Label_Describe").GetComponent<UILabel>();
		// The daily and story entries have separate background sprites, and each holds its own
		// title label as a child.
		m_Sprite_BgDaily = gameObject.transform.FindChild("m_uipos/m_Sprite_BgDaily").GetComponent<UISprite>();
		m_Label_DailyTitle = gameObject.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Label_DailyTitle").GetComponent<UILabel>();
		m_Sprite_BgDailyTitle = gameObject.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Sprite_BgDailyTitle").GetComponent<UISprite>();
		m_Sprite_BgDailyOK = gameObject.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Sprite_BgDailyOK").GetComponent<UISprite>();
		m_Sprite_BgStory = gameObject.transform.FindChild("m_uipos/m_Sprite_BgStory").GetComponent<UISprite>();
		m_Label_StoryTitle = gameObject.transform.FindChild("m_uipos/m_Sprite_BgStory/m_Label_StoryTitle").GetComponent<UILabel>();
		// The icon and its quality frame are direct children of m_uipos, not of either background.
		m_Sprite_Icon = gameObject.transform.FindChild("m_uipos/m_Sprite_Icon").GetComponent<UISprite>();
		m_Sprite_Iconquality = gameObject.transform.FindChild("m_uipos/m_Sprite_Iconquality").GetComponent<UISprite>();
	}
}
