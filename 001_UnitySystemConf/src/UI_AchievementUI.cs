/*
 * Binds the achievement screen's widgets. InitView looks up each named node in the prefab
 * hierarchy under this object and stores it in a public field, either as a GameObject or as its
 * UISprite component. Each lookup uses a slash-separated path from the root, so every lookup is
 * independent of the others. Fields read before InitView has run hold nothing useful from it. The
 * order of the assignments only matters when a lookup fails.
 */
using UnityEngine;

public class UI_AchievementUI : UIScriptInfo
{
    public GameObject m_uipos;
	public GameObject m_TopTitle;
	public UISprite m_Sprite_TopBG;
	public GameObject m_Back_Achievement;
	public GameObject m_Panel;
	public GameObject m_ScrollBar;
	public UISprite m_Foreground;
	public UISprite m_Sprite_bg;
	public UISprite m_Sprite_AchievementPoint;
	public GameObject m_EquipsButtonSelBG;
	public UISprite m_Sprite_bg1;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_bg4;
	public UISprite m_Sprite_bgblack;
	public UISprite m_Sprite_bgc2;
	public UISprite m_Sprite_bgc1;
	public GameObject m_Button_Task;
	public UISprite m_Background_Task;
	public UISprite m_Sprite_TaskPoint;
	public GameObject m_EquipsButtonNotSelBG;
	public GameObject m_GameObject_EffTextTaskDone;

    public override void InitView()
    {
		// Unity's overloaded == also treats a destroyed object as null, so this early return
		// covers a torn-down view as well and leaves every field unchanged.
		if (gameObject == null)
		{
			return ;
		}

		// A missing path makes FindChild return null, and the following .gameObject or
		// GetComponent then throws. The assignments after it never run, and those fields keep
		// their previous values. A node that exists but has no UISprite does not throw; its sprite
		// field just compares equal to null.
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		m_Back_Achievement = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Back_Achievement").gameObject;
		m_Panel = gameObject.transform.FindChild("m_uipos/DragBox/m_Panel").gameObject;
		m_ScrollBar = gameObject.transform.FindChild("m_uipos/m_ScrollBar").gameObject;
		m_Foreground = gameObject.transform.FindChild("m_uipos/m_ScrollBar/m_Foreground").GetComponent<UISprite>();
		m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		// m_Sprite_AchievementPoint and m_EquipsButtonSelBG sit under Sprite_bg3, a grouping node
		// that the paths walk through but that is never stored.
		m_Sprite_AchievementPoint = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/Sprite_bg3/m_Sprite_AchievementPoint").GetComponent<UISprite>();
		m_EquipsButtonSelBG = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/Sprite_bg3/m_EquipsButtonSelBG").gameObject;
		m_Sprite_bg1 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bg1").GetComponent<UISprite>();
		m_Sprite_bg2 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bg2").GetComponent<UISprite>();
		m_Sprite_bg4 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bg4").GetComponent<UISprite>();
		m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Sprite_bgc2 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bgc2").GetComponent<UISprite>();
		m_Sprite_bgc1 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bgc1").GetComponent<UISprite>();
		m_Button_Task = gameObject.transform.FindChild("m_uipos/m_Button_Task").gameObject;
		m_Background_Task = gameObject.transform.FindChild("m_uipos/m_Button_Task/m_Background_Task").GetComponent<UISprite>();
		m_Sprite_TaskPoint = gameObject.transform.FindChild("m_uipos/m_Button_Task/m_Sprite_TaskPoint").GetComponent<UISprite>();
		// m_EquipsButtonNotSelBG is a child of m_Button_Task, whereas m_EquipsButtonSelBG sits
		// under m_Sprite_bg/Sprite_bg3.
		m_EquipsButtonNotSelBG = gameObject.transform.FindChild("m_uipos/m_Button_Task/m_EquipsButtonNotSelBG").gameObject;
		m_GameObject_EffTextTaskDone = gameObject.transform.FindChild("m_uipos/m_GameObject_EffTextTaskDone").gameObject;

    }
}
