/*
 * Resolves, under the m_uipos child, the sixteen controls of one sacred skill view. These are the
 * upgrade button, effect and property holders kept as plain GameObjects, and labels and sprites
 * for the skill's name, level, properties, upgrade materials, max-level and unlock texts, icon,
 * lock mark and upgrade point. InitView sets every field from a fixed path. Until it runs, and
 * whenever gameObject is null, the fields keep whatever they held before.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that CunionSacred uses, by path under m_uipos.
/// </summary>
public class UI_UnionSacredSkillUI : UIScriptInfo
{
	public GameObject m_Button_SacredSkillUp;
	public GameObject m_GameObject_SacredSkillLvUpEffect;
	public GameObject m_GameObject_SacredSkillProperty;
	public UISprite m_GameObject_skillupstufficon;
	public UILabel m_Label_SacredskillBuffName;
	public UILabel m_Label_SacredSkillLevelNum;
	public UILabel m_Label_SacredSkillProp1;
	public UILabel m_Label_SacredSkillProp2;
	public UILabel m_Label_SacredSkillProp4;
	public UILabel m_Label_SacredSkillUpStuffNu1;
	public UILabel m_Label_SacredSkillUpStuffNu2;
	public UILabel m_Lable_Sacredskilllvmax;
	public UILabel m_Lable_Ssunlocklv;
	public UISprite m_Sprite_SacredskillIcon;
	public UISprite m_sprite_Sacredskilllocked;
	public UISprite m_Sprite_SacredSkillUpPoint;

	/// <summary>
	/// The button and effect holders are stored as the child GameObject itself. Every other field
	/// takes the UILabel or UISprite component on its child, which is null if the child lacks that
	/// component. A missing child makes its line throw and stops the remaining assignments.
	/// </summary>
	public override void InitView()
	{
		if (null == base.gameObject)
		{
			return;
		}
		m_Button_SacredSkillUp = base.gameObject.transform.FindChild("m_uipos/m_Button_SacredSkillUp").gameObject;
		m_GameObject_SacredSkillLvUpEffect = base.gameObject.transform.FindChild("m_uipos/m_GameObject_SacredSkillLvUpEffect").gameObject;
		m_GameObject_SacredSkillProperty = base.gameObject.transform.FindChild("m_uipos/m_GameObject_SacredSkillProperty").gameObject;
		// Although its name reads as a GameObject, this field holds the UISprite component of that
		// child, as its declared type requires.
		m_GameObject_skillupstufficon = base.gameObject.transform.FindChild("m_uipos/m_GameObject_skillupstufficon").GetComponent<UISprite>();
		m_Label_SacredskillBuffName = base.gameObject.transform.FindChild("m_uipos/m_Label_SacredskillBuffName").GetComponent<UILabel>();
		m_Label_SacredSkillLevelNum = base.gameObject.transform.FindChild("m_uipos/m_Label_SacredSkillLevelNum").GetComponent<UILabel>();
		m_Label_SacredSkillProp1 = base.gameObject.transform.FindChild("m_uipos/m_Label_SacredSkillProp1").GetComponent<UILabel>();
		m_Label_SacredSkillProp2 = base.gameObject.transform.FindChild("m_uipos/m_Label_SacredSkillProp2").GetComponent<UILabel>();
		m_Label_SacredSkillProp4 = base.gameObject.transform.FindChild("m_uipos/m_Label_SacredSkillProp4").GetComponent<UILabel>();
		m_Label_SacredSkillUpStuffNu1 = base.gameObject.transform.FindChild("m_uipos/m_Label_SacredSkillUpStuffNu1").GetComponent<UILabel>();
		m_Label_SacredSkillUpStuffNu2 = base.gameObject.transform.FindChild("m_uipos/m_Label_SacredSkillUpStuffNu2").GetComponent<UILabel>();
		m_Lable_Sacredskilllvmax = base.gameObject.transform.FindChild("m_uipos/m_Lable_Sacredskilllvmax").GetComponent<UILabel>();
		m_Lable_Ssunlocklv = base.gameObject.transform.FindChild("m_uipos/m_Lable_Ssunlocklv").GetComponent<UILabel>();
		m_Sprite_SacredskillIcon = base.gameObject.transform.FindChild("m_uipos/m_Sprite_SacredskillIcon").GetComponent<UISprite>();
		m_sprite_Sacredskilllocked = base.gameObject.transform.FindChild("m_uipos/m_sprite_Sacredskilllocked").GetComponent<UISprite>();
		m_Sprite_SacredSkillUpPoint = base.gameObject.transform.FindChild("m_uipos/m_Sprite_SacredSkillUpPoint").GetComponent<UISprite>();
	}
}
