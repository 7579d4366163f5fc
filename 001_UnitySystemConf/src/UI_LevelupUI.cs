/*
 * Binds the level-up panel's widgets. InitView walks fixed slash-separated paths under this
 * object's transform and stores each node it finds, or that node's UILabel or UISprite component,
 * in a public field. Every path runs through the m_uipos child. Under it sit a level-up block with
 * paired level, max-HP and HP labels, a title group and background sprites, then two parallel
 * function blocks and two buttons. The fields stay unset until InitView runs, and each call
 * overwrites whatever they held, so other code should read them only afterwards.
 */
using UnityEngine;
public class UI_LevelupUI : UIScriptInfo
{
	/// <summary>
	/// Root container for all the other lookups, since every path in InitView starts with its name.
	/// </summary>
	public GameObject m_uipos;
	/// <summary>
	/// Labels with 1 and 2 suffixes come in pairs under GameObject_Levelup: Level, MaxHplup and Hp
	/// each get two.
	/// </summary>
	public UILabel m_Label_Level1;
	public UILabel m_Label_Level2;
	public UILabel m_Label_MaxHplup1;
	public UILabel m_Label_MaxHplup2;
	public UILabel m_Label_Hp1;
	public UILabel m_Label_Hp2;
	public GameObject m_GameObject_Title;
	public UISprite m_Sprite_Title1;
	public UISprite m_Sprite_Levelup;
	public UILabel m_Label_LevelNum;
	public UISprite m_Sprite_Title2;
	public UISprite m_Sprite_bgc1;
	public UISprite m_Sprite_bgc2;
	public UISprite m_Sprite_Line3;
	public UISprite m_Sprite_Line2;
	public UISprite m_Sprite_Line1;
	/// <summary>
	/// The FunctionInt1 and FunctionInt2 groups hold nearly matching children but not the same set:
	/// only group 1 has m_Sprite_LevelLimit1ef, and only group 2 has m_Label_FunctionOpen2.
	/// </summary>
	public GameObject m_GameObject_FunctionInt1;
	public UILabel m_Label_FunctionInt1;
	public UISprite m_Sprite_LevelLimit1ef;
	public UILabel m_Label_LevelNum1;
	public UISprite m_Sprite_lock1;
	public UISprite m_Sprite_New1;
	public UILabel m_Label_FunctionTitle1;
	public UISprite m_Sprite_FunctionIcon1;
	public GameObject m_GameObject_FunctionInt2;
	public UILabel m_Label_FunctionInt2;
	public UISprite m_Sprite_lock2;
	public UILabel m_Label_LevelNum2;
	public UISprite m_Sprite_New2;
	public UISprite m_Sprite_FunctionIcon2;
	public UILabel m_Label_FunctionTitle2;
	public UILabel m_Label_FunctionOpen2;
	public GameObject m_Button_Close;
	public GameObject m_Button_Share;
	/// <summary>
	/// Each path is resolved from the root transform rather than from the previously found node, so
	/// these lines can run in any order. Intermediate nodes such as GameObject_Levelup and
	/// GameObject_bg appear only inside paths, so renaming them in the hierarchy breaks every
	/// lookup beneath them.
	/// </summary>
	public override void InitView()
	{
		// With no root object there is nothing to search, so the method returns and leaves every
		// field unchanged.
		if (base.gameObject == null)
		{
			return;
		}
		// A path that matches no child makes FindChild return null, and the .gameObject or
		// GetComponent call after it then throws, which stops the remaining bindings. A node that
		// exists but lacks the requested component gives a null field instead.
		this.m_uipos = base.gameObject.transform.FindChild("m_uipos").gameObject;
		this.m_Label_Level1 = base.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Label_Level1").GetComponent<UILabel>();
		this.m_Label_Level2 = base.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Label_Level2").GetComponent<UILabel>();
		this.m_Label_MaxHplup1 = base.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Label_MaxHplup1").GetComponent<UILabel>();
		this.m_Label_MaxHplup2 = base.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Label_MaxHplup2").GetComponent<UILabel>();
		this.m_Label_Hp1 = base.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Label_Hp1").GetComponent<UILabel>();
		this.m_Label_Hp2 = base.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Label_Hp2").GetComponent<UILabel>();
		this.m_GameObject_Title = base.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_GameObject_Title").gameObject;
		// The title group's children are reached through their full path again, not through
		// m_GameObject_Title.
		this.m_Sprite_Title1 = base.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_GameObject_Title/m_Sprite_Title1").GetComponent<UISprite>();
		this.m_Sprite_Levelup = base.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_GameObject_Title/m_Sprite_Levelup").GetComponent<UISprite>();
		this.m_Label_LevelNum = base.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_GameObject_Title/m_Label_LevelNum").GetComponent<UILabel>();
		this.m_Sprite_Title2 = base.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_GameObject_Title/m_Sprite_Title2").GetComponent<UISprite>();
		this.m_Sprite_bgc1 = base.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/GameObject_bg/m_Sprite_bgc1").GetComponent<UISprite>();
		this.m_Sprite_bgc2 = base.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/GameObject_bg/m_Sprite_bgc2").GetComponent<UISprite>();
		this.m_Sprite_Line3 = base.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/GameObject_bg/m_Sprite_Line3").GetComponent<UISprite>();
		this.m_Sprite_Line2 = base.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/GameObject_bg/m_Sprite_Line2").GetComponent<UISprite>();
		this.m_Sprite_Line1 = base.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/GameObject_bg/m_Sprite_Line1").GetComponent<UISprite>();
		// The function blocks sit directly under m_uipos, beside GameObject_Levelup rather than
		// inside it.
		this.m_GameObject_FunctionInt1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt1").gameObject;
		this.m_Label_FunctionInt1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt1/m_Label_FunctionInt1").GetComponent<UILabel>();
		this.m_Sprite_LevelLimit1ef = base.gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt1/m_Sprite_LevelLimit1ef").GetComponent<UISprite>();
		this.m_Label_LevelNum1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt1/m_Label_LevelNum1").GetComponent<UILabel>();
		this.m_Sprite_lock1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt1/m_Sprite_lock1").GetComponent<UISprite>();
		this.m_Sprite_New1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt1/m_Sprite_New1").GetComponent<UISprite>();
		this.m_Label_FunctionTitle1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt1/m_Label_FunctionTitle1").GetComponent<UILabel>();
		this.m_Sprite_FunctionIcon1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt1/m_Sprite_FunctionIcon1").GetComponent<UISprite>();
		this.m_GameObject_FunctionInt2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt2").gameObject;
		this.m_Label_FunctionInt2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt2/m_Label_FunctionInt2").GetComponent<UILabel>();
		this.m_Sprite_lock2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt2/m_Sprite_lock2").GetComponent<UISprite>();
		this.m_Label_LevelNum2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt2/m_Label_LevelNum2").GetComponent<UILabel>();
		this.m_Sprite_New2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt2/m_Sprite_New2").GetComponent<UISprite>();
		this.m_Sprite_FunctionIcon2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt2/m_Sprite_FunctionIcon2").GetComponent<UISprite>();
		this.m_Label_FunctionTitle2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt2/m_Label_FunctionTitle2").GetComponent<UILabel>();
		this.m_Label_FunctionOpen2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt2/m_Label_FunctionOpen2").GetComponent<UILabel>();
		// Both buttons are stored as plain GameObjects, not as components.
		this.m_Button_Close = base.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		this.m_Button_Share = base.gameObject.transform.FindChild("m_uipos/m_Button_Share").gameObject;
	}
}
