/*
 * Caches the 37 controls of the summon level-up panel in public fields, from the three item slots
 * to the experience slider and the next-skill texts. InitView fetches each by its full path from
 * this object's transform through m_uipos. No lookup depends on another, and m_uipos itself is not
 * kept. Callers must let InitView finish before using the fields, and a destroyed game object
 * makes it return with none assigned.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that UISummonLvUp uses, by path under m_uipos.
/// </summary>
public class UI_SummonLevelupUI : UIScriptInfo
{
	/// <summary>
	/// Five groups of fields come in threes numbered 0 to 2: the LevelFlyPic and LevelItem
	/// backgrounds, the LevelItem buttons and labels, and the AddexpValue labels. They are plain
	/// separate fields, not arrays, so code cannot loop over them by index. A fourth of each would
	/// need five new fields, five lookups and five nodes in the hierarchy.
	/// </summary>
	public UISprite m_Background_LevelFlyPic0;
	public UISprite m_Background_LevelFlyPic1;
	public UISprite m_Background_LevelFlyPic2;
	public UISprite m_Background_LevelItem0;
	public UISprite m_Background_LevelItem1;
	public UISprite m_Background_LevelItem2;
	public GameObject m_Button_Close;
	public GameObject m_Button_LevelItem0;
	public GameObject m_Button_LevelItem1;
	public GameObject m_Button_LevelItem2;
	public GameObject m_GameObject_EffectPosBGStar;
	public GameObject m_GameObject_FlyPicEndPos;
	public GameObject m_GameObject_NextSkill;
	public GameObject m_GameObject_NextSummonAtt;
	public GameObject m_GameObject_SummonLvUpEffPos;
	public GameObject m_GameObject_SummonModel;
	public UILabel m_Label_AddexpValue0;
	public UILabel m_Label_AddexpValue1;
	public UILabel m_Label_AddexpValue2;
	public UILabel m_Label_AttName1;
	public UILabel m_Label_AttNum1;
	public UILabel m_Label_LevelItem0;
	public UILabel m_Label_LevelItem1;
	public UILabel m_Label_LevelItem2;
	public UILabel m_Label_NextAttNum1;
	public UILabel m_Label_NextSkillAttNum;
	public UILabel m_Label_SummonExp;
	public UILabel m_Label_SummonLevelNum;
	public UILabel m_Label_SummonLvUpEff;
	public UILabel m_Label_SummonName;
	public UILabel m_Label_SummonNextExp;
	public UILabel m_Label_SummonSkillDec;
	public UILabel m_Label_SummonSkillName;
	public UISprite m_Sprite_bgc5;
	public UISprite m_Sprite_SummonSkillIcon;
	/// <summary>
	/// This is the only UISlider in the panel. It is fetched with GetComponent&lt;UISlider&gt;, so
	/// its node must carry that component or the field is null.
	/// </summary>
	public UISlider m_SummonExp;
	/// <summary>
	/// Found by its own path directly under m_uipos, not below m_SummonExp, so the expected
	/// hierarchy has it as a sibling of the slider node. Moving it into the slider would need its
	/// path changed to match.
	/// </summary>
	public UISprite m_SummonExp_Background;

	/// <summary>
	/// Path strings decide each lookup and must match the child names in the hierarchy exactly;
	/// renaming a field changes nothing here.
	/// </summary>
	public override void InitView()
	{
		// Unity's overloaded == makes a destroyed game object compare equal to null, so no lookup
		// runs then.
		if (null == base.gameObject)
		{
			return;
		}
		// FindChild returns null for an absent path, and the .gameObject or GetComponent call
		// after it then throws. That ends InitView with this field and every later one unassigned.
		m_Background_LevelFlyPic0 = base.gameObject.transform.FindChild("m_uipos/m_Background_LevelFlyPic0").GetComponent<UISprite>();
		m_Background_LevelFlyPic1 = base.gameObject.transform.FindChild("m_uipos/m_Background_LevelFlyPic1").GetComponent<UISprite>();
		m_Background_LevelFlyPic2 = base.gameObject.transform.FindChild("m_uipos/m_Background_LevelFlyPic2").GetComponent<UISprite>();
		m_Background_LevelItem0 = base.gameObject.transform.FindChild("m_uipos/m_Background_LevelItem0").GetComponent<UISprite>();
		m_Background_LevelItem1 = base.gameObject.transform.FindChild("m_uipos/m_Background_LevelItem1").GetComponent<UISprite>();
		m_Background_LevelItem2 = base.gameObject.transform.FindChild("m_uipos/m_Background_LevelItem2").GetComponent<UISprite>();
		m_Button_Close = base.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		m_Button_LevelItem0 = base.gameObject.transform.FindChild("m_uipos/m_Button_LevelItem0").gameObject;
		m_Button_LevelItem1 = base.gameObject.transform.FindChild("m_uipos/m_Button_LevelItem1").gameObject;
		m_Button_LevelItem2 = base.gameObject.transform.FindChild("m_uipos/m_Button_LevelItem2").gameObject;
		m_GameObject_EffectPosBGStar = base.gameObject.transform.FindChild("m_uipos/m_GameObject_EffectPosBGStar").gameObject;
		m_GameObject_FlyPicEndPos = base.gameObject.transform.FindChild("m_uipos/m_GameObject_FlyPicEndPos").gameObject;
		m_GameObject_NextSkill = base.gameObject.transform.FindChild("m_uipos/m_GameObject_NextSkill").gameObject;
		m_GameObject_NextSummonAtt = base.gameObject.transform.FindChild("m_uipos/m_GameObject_NextSummonAtt").gameObject;
		m_GameObject_SummonLvUpEffPos = base.gameObject.transform.FindChild("m_uipos/m_GameObject_SummonLvUpEffPos").gameObject;
		m_GameObject_SummonModel = base.gameObject.transform.FindChild("m_uipos/m_GameObject_SummonModel").gameObject;
		m_Label_AddexpValue0 = base.gameObject.transform.FindChild("m_uipos/m_Label_AddexpValue0").GetComponent<UILabel>();
		m_Label_AddexpValue1 = base.gameObject.transform.FindChild("m_uipos/m_Label_AddexpValue1").GetComponent<UILabel>();
		m_Label_AddexpValue2 = base.gameObject.transform.FindChild("m_uipos/m_Label_AddexpValue2").GetComponent<UILabel>();
		m_Label_AttName1 = base.gameObject.transform.FindChild("m_uipos/m_Label_AttName1").GetComponent<UILabel>();
		m_Label_AttNum1 = base.gameObject.transform.FindChild("m_uipos/m_Label_AttNum1").GetComponent<UILabel>();
		m_Label_LevelItem0 = base.gameObject.transform.FindChild("m_uipos/m_Label_LevelItem0").GetComponent<UILabel>();
		m_Label_LevelItem1 = base.gameObject.transform.FindChild("m_uipos/m_Label_LevelItem1").GetComponent<UILabel>();
		m_Label_LevelItem2 = base.gameObject.transform.FindChild("m_uipos/m_Label_LevelItem2").GetComponent<UILabel>();
		m_Label_NextAttNum1 = base.gameObject.transform.FindChild("m_uipos/m_Label_NextAttNum1").GetComponent<UILabel>();
		m_Label_NextSkillAttNum = base.gameObject.transform.FindChild("m_uipos/m_Label_NextSkillAttNum").GetComponent<UILabel>();
		m_Label_SummonExp = base.gameObject.transform.FindChild("m_uipos/m_Label_SummonExp").GetComponent<UILabel>();
		m_Label_SummonLevelNum = base.gameObject.transform.FindChild("m_uipos/m_Label_SummonLevelNum").GetComponent<UILabel>();
		m_Label_SummonLvUpEff = base.gameObject.transform.FindChild("m_uipos/m_Label_SummonLvUpEff").GetComponent<UILabel>();
		m_Label_SummonName = base.gameObject.transform.FindChild("m_uipos/m_Label_SummonName").GetComponent<UILabel>();
		m_Label_SummonNextExp = base.gameObject.transform.FindChild("m_uipos/m_Label_SummonNextExp").GetComponent<UILabel>();
		m_Label_SummonSkillDec = base.gameObject.transform.FindChild("m_uipos/m_Label_SummonSkillDec").GetComponent<UILabel>();
		m_Label_SummonSkillName = base.gameObject.transform.FindChild("m_uipos/m_Label_SummonSkillName").GetComponent<UILabel>();
		m_Sprite_bgc5 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_bgc5").GetComponent<UISprite>();
		m_Sprite_SummonSkillIcon = base.gameObject.transform.FindChild("m_uipos/m_Sprite_SummonSkillIcon").GetComponent<UISprite>();
		// Lookups follow the declaration order and carry no dependency on each other;
		// m_SummonExp_Background, after this one, is the last field set.
		m_SummonExp = base.gameObject.transform.FindChild("m_uipos/m_SummonExp").GetComponent<UISlider>();
		m_SummonExp_Background = base.gameObject.transform.FindChild("m_uipos/m_SummonExp_Background").GetComponent<UISprite>();
	}
}
