/*
 * Holds references to the widgets of a single achievement entry and fills them in InitView. Each
 * field is found by its path under m_uipos and stored as a GameObject or as its NGUI UISprite,
 * UILabel or UISlider component. The fields stay null until InitView runs against a hierarchy
 * containing every path.
 */
using UnityEngine;
public   class UI_AchievementInfoUI : UIScriptInfo
{
	public UnityEngine.GameObject m_uipos; 
	/// <summary>
	/// Get button, kept as a GameObject; its background sprite and label are the two fields that
	/// follow.
	/// </summary>
	public UnityEngine.GameObject m_ButtonGet; 
	public UISprite m_Background_ButtonGet; 
	public UILabel m_Label_ButtonGet; 
	public UnityEngine.GameObject m_ButtonGo; 
	/// <summary>
	/// Progress widget, read as a UISlider component instead of a sprite or label.
	/// </summary>
	public UISlider m_Achievemening; 
	public UILabel m_Label_value; 
	public UILabel m_Label_Describe; 
	public UILabel m_Label_RewardVolue; 
	public UILabel m_Label_name; 
	public UILabel m_Label_valuebg; 
	public UISprite m_Sprite_Bg; 
	public UISprite m_Sprite_BgOk; 
	public UISprite m_Sprite_Complete; 
	public UILabel m_Label_overall; 
	public UISprite m_RewardItemPos; 
	public UISprite m_Sprite_Iconquality; 
	public override void InitView()
	{
	// With no root object the lookups are skipped and all fields keep their previous values.
	if (null == base.gameObject)
	{ 
	return; }
		// A path that FindChild cannot resolve returns null, so the .gameObject access throws and
		// later fields stay unassigned; GetComponent lookups only yield null when the component is
		// absent.
		m_uipos = base.gameObject.transform.FindChild("m_uipos").gameObject;
		m_ButtonGet = base.gameObject.transform.FindChild("m_uipos/m_ButtonGet").gameObject;
		m_Background_ButtonGet = base.gameObject.transform.FindChild("m_uipos/m_ButtonGet/m_Background_ButtonGet").GetComponent<UISprite>();
		m_Label_ButtonGet = base.gameObject.transform.FindChild("m_uipos/m_ButtonGet/m_Label_ButtonGet").GetComponent<UILabel>();
		m_ButtonGo = base.gameObject.transform.FindChild("m_uipos/m_ButtonGo").gameObject;
		m_Achievemening = base.gameObject.transform.FindChild("m_uipos/m_Achievemening").GetComponent<UISlider>();
		m_Label_value = base.gameObject.transform.FindChild("m_uipos/m_Label_value").GetComponent<UILabel>();
		m_Label_Describe = base.gameObject.transform.FindChild("m_uipos/m_Label_Describe").GetComponent<UILabel>();
		m_Label_RewardVolue = base.gameObject.transform.FindChild("m_uipos/m_Label_RewardVolue").GetComponent<UILabel>();
		m_Label_name = base.gameObject.transform.FindChild("m_uipos/m_Label_name").GetComponent<UILabel>();
		m_Label_valuebg = base.gameObject.transform.FindChild("m_uipos/m_Label_valuebg").GetComponent<UILabel>();
		m_Sprite_Bg = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Bg").GetComponent<UISprite>();
		m_Sprite_BgOk = base.gameObject.transform.FindChild("m_uipos/m_Sprite_BgOk").GetComponent<UISprite>();
		m_Sprite_Complete = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Complete").GetComponent<UISprite>();
		m_Label_overall = base.gameObject.transform.FindChild("m_uipos/m_Label_overall").GetComponent<UILabel>();
		m_RewardItemPos = base.gameObject.transform.FindChild("m_uipos/m_RewardItemPos").GetComponent<UISprite>();
		m_Sprite_Iconquality = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Iconquality").GetComponent<UISprite>();
	}

}
