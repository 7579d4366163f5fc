/*
 * Holds references to the widgets of an achievement level-up view and assigns them in InitView by
 * path lookup. Most paths start at m_uipos, but the gift tips position is found directly under the
 * view's root. The fields stay null until InitView runs.
 */
using UnityEngine;
public   class UI_AchievementLvUpUI : UIScriptInfo
{
	public UnityEngine.GameObject m_uipos; 
	public UISprite m_Sprite_Icon; 
	public UISprite m_Sprite_Iconqualiity; 
	public UILabel m_Label_Iconnums; 
	public UILabel m_Label_Iconname; 
	public UISprite m_Sprite_bg; 
	public UnityEngine.GameObject m_Button_getitem; 
	public UILabel m_Label_getitem1; 
	public UILabel m_Label_getitemtip1; 
	public UILabel m_Label_getitemtip2; 
	public UnityEngine.GameObject m_GameObject_GiftTipsPos; 
	public override void InitView()
	{
	// With no root object there is nothing to search, so InitView leaves every field untouched.
	if (null == base.gameObject)
	{ 
	return; }
		m_uipos = base.gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_Icon = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Icon").GetComponent<UISprite>();
		m_Sprite_Iconqualiity = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Iconqualiity").GetComponent<UISprite>();
		m_Label_Iconnums = base.gameObject.transform.FindChild("m_uipos/m_Label_Iconnums").GetComponent<UILabel>();
		m_Label_Iconname = base.gameObject.transform.FindChild("m_uipos/m_Label_Iconname").GetComponent<UILabel>();
		m_Sprite_bg = base.gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		m_Button_getitem = base.gameObject.transform.FindChild("m_uipos/m_Button_getitem").gameObject;
		m_Label_getitem1 = base.gameObject.transform.FindChild("m_uipos/m_Button_getitem/m_Label_getitem1").GetComponent<UILabel>();
		m_Label_getitemtip1 = base.gameObject.transform.FindChild("m_uipos/m_Button_getitem/m_Label_getitemtip1").GetComponent<UILabel>();
		// This label is nested inside the m_Label_getitemtip1 label's node, one level deeper than
		// the other button children.
		m_Label_getitemtip2 = base.gameObject.transform.FindChild("m_uipos/m_Button_getitem/m_Label_getitemtip1/m_Label_getitemtip2").GetComponent<UILabel>();
		// Resolved from the root rather than under m_uipos, so moving this node under m_uipos
		// would make FindChild return null and the .gameObject access throw.
		m_GameObject_GiftTipsPos = base.gameObject.transform.FindChild("m_GameObject_GiftTipsPos").gameObject;
	}

}
