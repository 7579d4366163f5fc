/*
 * Binds a hero detail panel's widgets by looking each one up by slash-separated path under the
 * script's root object and storing the found object or its NGUI UISprite/UILabel component.
 * InitView is the only method: it does nothing when there is no root object, and otherwise fills
 * all 26 public fields from lookups that do not depend on one another. The path strings must match
 * the prefab hierarchy exactly, so renaming or moving a node there means editing every path that
 * passes through it.
 */
using UnityEngine;

public class UI_HeroDetailInfoProUI : UIScriptInfo
{
    /// <summary>
    /// InitView overwrites all of these fields; until it runs, or when it returns early, they keep
    /// whatever value they held before, which is null for an unassigned field.
    /// </summary>
    public UnityEngine.GameObject m_UI_pos;
    public UISprite m_Sprite_bg1;
    public UISprite m_Sprite_bgm8right;
    public UnityEngine.GameObject m_Back;
    public UILabel m_Label_Back;
    public UnityEngine.GameObject m_Title;
    public UISprite m_Sprite_Title1;
    public UISprite m_Sprite_Title2;
    public UISprite m_Sprite_Title3;
    public UILabel m_Label_Title;
    public UnityEngine.GameObject m_ScrollBar;
    public UISprite m_Foreground;
    public UnityEngine.GameObject m_Panel;
    public UnityEngine.GameObject m_GameObject_Title;
    public UnityEngine.GameObject m_HeroIconPos;
    public UISprite m_Sprite_Lord;
    public UILabel m_Label_HeroName;
    public UILabel m_Label_lv;
    public UILabel m_Label_levelNum;
    public UILabel m_Label_Ability;
    public UILabel m_Label_BlackDefense;
    public UILabel m_Label_LightDefense;
    public UILabel m_Label_AT;
    public UnityEngine.GameObject m_HeroHP;
    public UILabel m_Label_HP;
    public UnityEngine.GameObject m_GameObject_SecAtr;

    public override void InitView()
    {
	// Without a root object there is nothing to search, so the method returns and leaves every
	// field untouched.
	if (gameObject == null) {
	    return;
	}

	// Transform.FindChild returns null for a path that does not exist, and reading .gameObject
	// from that null throws NullReferenceException; fields assigned above the failing line keep
	// their new values while the rest are never set.
	m_UI_pos = gameObject.transform.FindChild("m_UI_pos").gameObject;
	// GetComponent returns null rather than throwing when the node exists but lacks the component,
	// so a missing sprite or label only fails later, when the field is used.
	m_Sprite_bg1 = gameObject.transform.FindChild("m_UI_pos/GameObject_bg/m_Sprite_bg1").GetComponent<UISprite>();
	m_Sprite_bgm8right = gameObject.transform.FindChild("m_UI_pos/GameObject_bg/m_Sprite_bgm8right").GetComponent<UISprite>();
	m_Back = gameObject.transform.FindChild("m_UI_pos/m_Back").gameObject;
	m_Label_Back = gameObject.transform.FindChild("m_UI_pos/m_Back/m_Label_Back").GetComponent<UILabel>();
	m_Title = gameObject.transform.FindChild("m_UI_pos/m_Title").gameObject;
	m_Sprite_Title1 = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Sprite_Title1").GetComponent<UISprite>();
	m_Sprite_Title2 = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Sprite_Title2").GetComponent<UISprite>();
	m_Sprite_Title3 = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Sprite_Title3").GetComponent<UISprite>();
	m_Label_Title = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Label_Title").GetComponent<UILabel>();
	m_ScrollBar = gameObject.transform.FindChild("m_UI_pos/m_ScrollBar").gameObject;
	m_Foreground = gameObject.transform.FindChild("m_UI_pos/m_ScrollBar/m_Foreground").GetComponent<UISprite>();
	// The DragBox node is only walked through, never stored; renaming m_Panel would break the 14
	// lookups from here to the end of the method.
	m_Panel = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel").gameObject;
	m_GameObject_Title = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/m_GameObject_Title").gameObject;
	m_HeroIconPos = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/m_GameObject_Title/m_HeroIconPos").gameObject;
	m_Sprite_Lord = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/m_GameObject_Title/m_Sprite_Lord").GetComponent<UISprite>();
	m_Label_HeroName = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/m_GameObject_Title/m_Label_HeroName").GetComponent<UILabel>();
	m_Label_lv = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/m_GameObject_Title/m_Label_lv").GetComponent<UILabel>();
	m_Label_levelNum = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/m_GameObject_Title/m_Label_levelNum").GetComponent<UILabel>();
	m_Label_Ability = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/m_GameObject_Title/m_Label_Ability").GetComponent<UILabel>();
	// These three labels sit one level below their own group nodes inside GameObject_MainAtr, and
	// those group nodes are not kept as fields.
	m_Label_BlackDefense = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/GameObject_MainAtr/HeroBlackDefense/m_Label_BlackDefense").GetComponent<UILabel>();
	m_Label_LightDefense = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/GameObject_MainAtr/HeroLightDefense/m_Label_LightDefense").GetComponent<UILabel>();
	m_Label_AT = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/GameObject_MainAtr/HeroAT/m_Label_AT").GetComponent<UILabel>();
	m_HeroHP = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/GameObject_MainAtr/m_HeroHP").gameObject;
	m_Label_HP = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/GameObject_MainAtr/m_HeroHP/m_Label_HP").GetComponent<UILabel>();
	m_GameObject_SecAtr = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/m_GameObject_SecAtr").gameObject;
    }
}
