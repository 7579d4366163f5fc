/*
 * Binds the child objects of a prefab to fields, so other code can drive the panel without
 * searching the hierarchy itself. InitView overrides the UIScriptInfo hook. It follows fixed
 * slash-separated paths from this object's transform and stores either the GameObject found or its
 * UISprite, UILabel or UISlider component. Lookups start from two separate roots, m_uipos and
 * dailytaskuipos, so the prefab must keep both names. The fields stay unset until InitView runs,
 * and each run overwrites whatever they held before.
 */
using UnityEngine;

public class UI_TaskUI : UIScriptInfo {

	/// <summary>
	/// Each field below is filled by InitView from the path ending in its own name, and the
	/// declarations follow the order of the lookups.
	/// </summary>
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public UISprite m_Sprite_TopBG;
	public GameObject m_Close_Task;
	public UISprite m_Background_Task;
	public GameObject m_Panel;
	public GameObject m_ScrollBar;
	public UISprite m_Sprite_bg;
	public UISprite m_Sprite_bgblack;
	public UISprite m_Sprite_bg4;
	public UISprite m_Sprite_bgc1;
	public UISprite m_Sprite_bgc2;
	public UISprite m_Sprite_bg2;
	public GameObject m_Button_Achievement;
	public UISprite m_Sprite_AchievementPoint;
	public GameObject m_EquipsButtonNotSelBG;
	public GameObject m_Button_Task;
	public UISprite m_Sprite_TaskPoint;
	public GameObject m_EquipsButtonSelBG;
	public GameObject m_GameObject_EffTextTaskDone;
	public UILabel m_Label_schedule;
	/// <summary>
	/// The four box groups share one layout: each button object holds a background sprite and a
	/// line sprite with the same index. Adding a fifth group therefore needs three new fields and
	/// three new lookups.
	/// </summary>
	public GameObject m_Button_box1;
	public UISprite m_Background_box1;
	public UISprite m_Sprite_Line1;
	public GameObject m_Button_box2;
	public UISprite m_Background_box2;
	public UISprite m_Sprite_Line2;
	public GameObject m_Button_box3;
	public UISprite m_Background_box3;
	public UISprite m_Sprite_Line3;
	public GameObject m_Button_box4;
	public UISprite m_Background_box4;
	public UISprite m_Sprite_Line4;
	public UISlider m_dailytaskschedulebar;

	// Use this for initialization
	public override void InitView () 
	{

		// Unity's overloaded comparison makes this true for a destroyed object too, and the early
		// return leaves every field as it was.
		if(null == gameObject)return;
		// Each lookup uses the FindChild result directly with no check. A renamed or moved node
		// therefore stops InitView at that line and leaves the later fields unassigned.
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		// Each path is relative to this object's transform and names every ancestor. Renaming
		// m_TopTitle, for example, breaks this line and the next two.
		m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		m_Close_Task = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Close_Task").gameObject;
		m_Background_Task = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Close_Task/m_Background_Task").GetComponent<UISprite>();
		// DragBox sits between m_uipos and m_Panel and gets no field of its own, but it must still
		// exist for this path to resolve.
		m_Panel = gameObject.transform.FindChild("m_uipos/DragBox/m_Panel").gameObject;
		m_ScrollBar = gameObject.transform.FindChild("m_uipos/m_ScrollBar").gameObject;
		m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Sprite_bg4 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bg4").GetComponent<UISprite>();
		m_Sprite_bgc1 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bgc1").GetComponent<UISprite>();
		m_Sprite_bgc2 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bgc2").GetComponent<UISprite>();
		m_Sprite_bg2 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bg2").GetComponent<UISprite>();
		m_Button_Achievement = gameObject.transform.FindChild("m_uipos/m_Button_Achievement").gameObject;
		m_Sprite_AchievementPoint = gameObject.transform.FindChild("m_uipos/m_Button_Achievement/m_Sprite_AchievementPoint").GetComponent<UISprite>();
		// The unselected background hangs under the achievement button, while the selected one
		// below hangs under the task button, so each belongs to a different button subtree.
		m_EquipsButtonNotSelBG = gameObject.transform.FindChild("m_uipos/m_Button_Achievement/m_EquipsButtonNotSelBG").gameObject;
		m_Button_Task = gameObject.transform.FindChild("m_uipos/m_Button_Task").gameObject;
		m_Sprite_TaskPoint = gameObject.transform.FindChild("m_uipos/m_Button_Task/m_Sprite_TaskPoint").GetComponent<UISprite>();
		m_EquipsButtonSelBG = gameObject.transform.FindChild("m_uipos/m_Button_Task/m_EquipsButtonSelBG").gameObject;
		m_GameObject_EffTextTaskDone = gameObject.transform.FindChild("m_uipos/m_GameObject_EffTextTaskDone").gameObject;
		// From here on, paths start at dailytaskuipos, a sibling of m_uipos directly under this
		// object rather than a child of it.
		m_Label_schedule = gameObject.transform.FindChild("dailytaskuipos/m_Label_schedule").GetComponent<UILabel>();
		m_Button_box1 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box1").gameObject;
		m_Background_box1 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box1/m_Background_box1").GetComponent<UISprite>();
		m_Sprite_Line1 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box1/m_Sprite_Line1").GetComponent<UISprite>();
		m_Button_box2 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box2").gameObject;
		m_Background_box2 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box2/m_Background_box2").GetComponent<UISprite>();
		m_Sprite_Line2 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box2/m_Sprite_Line2").GetComponent<UISprite>();
		m_Button_box3 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box3").gameObject;
		m_Background_box3 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box3/m_Background_box3").GetComponent<UISprite>();
		m_Sprite_Line3 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box3/m_Sprite_Line3").GetComponent<UISprite>();
		m_Button_box4 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box4").gameObject;
		m_Background_box4 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box4/m_Background_box4").GetComponent<UISprite>();
		m_Sprite_Line4 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box4/m_Sprite_Line4").GetComponent<UISprite>();
		// The slider is fetched as a component, so the node needs a UISlider attached, not just
		// the right name.
		m_dailytaskschedulebar = gameObject.transform.FindChild("dailytaskuipos/m_dailytaskschedulebar").GetComponent<UISlider>();
	}
}
