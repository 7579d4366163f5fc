/*
 * Resolves this view's widgets into public fields from fixed paths directly under m_uipos. Most
 * fields come in parallel sets indexed 0 to 3, each set holding buttons, labels, plain objects and
 * sprites. A few unindexed fields sit beside them, such as m_Label_Title and
 * m_Label_skillNeedLevelup. The sets are flat siblings in the hierarchy, so the shared digit
 * suffix is the only link between, say, m_Button_Up2 and m_Label_skillName2. Nothing else here
 * assigns these fields, so InitView must run before any of them is read.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that UIHeroSkills uses, by path under m_uipos.
/// </summary>
public class UI_HeroSkillsUI : UIScriptInfo
{
	/// <summary>
	/// One unindexed button; the indexed buttons follow in two sets of four.
	/// </summary>
	public GameObject m_Button_OneSkillUp;
	public GameObject m_Button_skillShowDes0;
	public GameObject m_Button_skillShowDes1;
	public GameObject m_Button_skillShowDes2;
	public GameObject m_Button_skillShowDes3;
	/// <summary>
	/// m_Button_Up0 to 3 use the same node names as fields in UI_HerolistIntUI, but each class
	/// resolves them against its own gameObject.
	/// </summary>
	public GameObject m_Button_Up0;
	public GameObject m_Button_Up1;
	public GameObject m_Button_Up2;
	public GameObject m_Button_Up3;
	public GameObject m_GameObject_HeroSkillBG;
	/// <summary>
	/// Five label sets of four follow, skillDes, skillLV, skillName, skillNeed and skillNeedStar,
	/// each indexed 0 to 3. The Title and skillNeedLevelup labels sit among them.
	/// </summary>
	public UILabel m_Label_skillDes0;
	public UILabel m_Label_skillDes1;
	public UILabel m_Label_skillDes2;
	public UILabel m_Label_skillDes3;
	public UILabel m_Label_skillLV0;
	public UILabel m_Label_skillLV1;
	public UILabel m_Label_skillLV2;
	public UILabel m_Label_skillLV3;
	public UILabel m_Label_skillName0;
	public UILabel m_Label_skillName1;
	public UILabel m_Label_skillName2;
	public UILabel m_Label_skillName3;
	public UILabel m_Label_skillNeed0;
	public UILabel m_Label_skillNeed1;
	public UILabel m_Label_skillNeed2;
	public UILabel m_Label_skillNeed3;
	/// <summary>
	/// m_Label_skillNeedLevelup has no index and belongs to none of the four-slot sets.
	/// </summary>
	public UILabel m_Label_skillNeedLevelup;
	public UILabel m_Label_skillNeedStar0;
	public UILabel m_Label_skillNeedStar1;
	public UILabel m_Label_skillNeedStar2;
	public UILabel m_Label_skillNeedStar3;
	public UILabel m_Label_Title;
	/// <summary>
	/// Three GameObject sets of four, NeedStar, skill and skillUp. They are bound as plain objects;
	/// no component is fetched from them.
	/// </summary>
	public GameObject m_NeedStar0;
	public GameObject m_NeedStar1;
	public GameObject m_NeedStar2;
	public GameObject m_NeedStar3;
	public GameObject m_skill0;
	public GameObject m_skill1;
	public GameObject m_skill2;
	public GameObject m_skill3;
	public GameObject m_skillUp0;
	public GameObject m_skillUp1;
	public GameObject m_skillUp2;
	public GameObject m_skillUp3;
	/// <summary>
	/// m_Sprite_skillbutton and m_Sprite_skillbuttonF are separate nodes whose names differ only by
	/// the trailing F, and each needs its own UISprite.
	/// </summary>
	public UISprite m_Sprite_skillbutton;
	public UISprite m_Sprite_skillbuttonF;
	public UISprite m_Sprite_skillIcon0;
	public UISprite m_Sprite_skillIcon1;
	public UISprite m_Sprite_skillIcon2;
	public UISprite m_Sprite_skillIcon3;
	public UISprite m_Sprite_skilllock0;
	public UISprite m_Sprite_skilllock1;
	public UISprite m_Sprite_skilllock2;
	public UISprite m_Sprite_skilllock3;
	public UISprite m_Sprite_skillon0;
	public UISprite m_Sprite_skillon1;
	public UISprite m_Sprite_skillon2;
	public UISprite m_Sprite_skillon3;
	/// <summary>
	/// m_UI_Pos is a child inside the root m_uipos. The two names differ in case and underscore,
	/// and the path below spells both exactly as the hierarchy must.
	/// </summary>
	public GameObject m_UI_Pos;

	public override void InitView()
	{
		// If gameObject is missing or destroyed, which Unity's == counts as null, InitView returns
		// at once, and every field keeps whatever it held before.
		if (null == base.gameObject)
		{
			return;
		}
		// Lookups run in declaration order. A missing path throws and leaves every later field
		// unassigned for this call, so a renamed node near the top leaves most of the page
		// unbound.
		m_Button_OneSkillUp = base.gameObject.transform.FindChild("m_uipos/m_Button_OneSkillUp").gameObject;
		m_Button_skillShowDes0 = base.gameObject.transform.FindChild("m_uipos/m_Button_skillShowDes0").gameObject;
		m_Button_skillShowDes1 = base.gameObject.transform.FindChild("m_uipos/m_Button_skillShowDes1").gameObject;
		m_Button_skillShowDes2 = base.gameObject.transform.FindChild("m_uipos/m_Button_skillShowDes2").gameObject;
		m_Button_skillShowDes3 = base.gameObject.transform.FindChild("m_uipos/m_Button_skillShowDes3").gameObject;
		m_Button_Up0 = base.gameObject.transform.FindChild("m_uipos/m_Button_Up0").gameObject;
		m_Button_Up1 = base.gameObject.transform.FindChild("m_uipos/m_Button_Up1").gameObject;
		m_Button_Up2 = base.gameObject.transform.FindChild("m_uipos/m_Button_Up2").gameObject;
		m_Button_Up3 = base.gameObject.transform.FindChild("m_uipos/m_Button_Up3").gameObject;
		m_GameObject_HeroSkillBG = base.gameObject.transform.FindChild("m_uipos/m_GameObject_HeroSkillBG").gameObject;
		// GetComponent yields null instead of throwing if a node lacks a UILabel, so a node of the
		// wrong type is caught only when the label is used.
		m_Label_skillDes0 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillDes0").GetComponent<UILabel>();
		m_Label_skillDes1 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillDes1").GetComponent<UILabel>();
		m_Label_skillDes2 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillDes2").GetComponent<UILabel>();
		m_Label_skillDes3 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillDes3").GetComponent<UILabel>();
		m_Label_skillLV0 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillLV0").GetComponent<UILabel>();
		m_Label_skillLV1 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillLV1").GetComponent<UILabel>();
		m_Label_skillLV2 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillLV2").GetComponent<UILabel>();
		m_Label_skillLV3 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillLV3").GetComponent<UILabel>();
		m_Label_skillName0 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillName0").GetComponent<UILabel>();
		m_Label_skillName1 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillName1").GetComponent<UILabel>();
		m_Label_skillName2 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillName2").GetComponent<UILabel>();
		m_Label_skillName3 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillName3").GetComponent<UILabel>();
		m_Label_skillNeed0 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillNeed0").GetComponent<UILabel>();
		m_Label_skillNeed1 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillNeed1").GetComponent<UILabel>();
		m_Label_skillNeed2 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillNeed2").GetComponent<UILabel>();
		m_Label_skillNeed3 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillNeed3").GetComponent<UILabel>();
		m_Label_skillNeedLevelup = base.gameObject.transform.FindChild("m_uipos/m_Label_skillNeedLevelup").GetComponent<UILabel>();
		m_Label_skillNeedStar0 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillNeedStar0").GetComponent<UILabel>();
		m_Label_skillNeedStar1 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillNeedStar1").GetComponent<UILabel>();
		m_Label_skillNeedStar2 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillNeedStar2").GetComponent<UILabel>();
		m_Label_skillNeedStar3 = base.gameObject.transform.FindChild("m_uipos/m_Label_skillNeedStar3").GetComponent<UILabel>();
		m_Label_Title = base.gameObject.transform.FindChild("m_uipos/m_Label_Title").GetComponent<UILabel>();
		// NeedStar0 to 3 are GameObjects, while skillNeedStar0 to 3 are labels. They are separate
		// nodes, and each set needs its own children.
		m_NeedStar0 = base.gameObject.transform.FindChild("m_uipos/m_NeedStar0").gameObject;
		m_NeedStar1 = base.gameObject.transform.FindChild("m_uipos/m_NeedStar1").gameObject;
		m_NeedStar2 = base.gameObject.transform.FindChild("m_uipos/m_NeedStar2").gameObject;
		m_NeedStar3 = base.gameObject.transform.FindChild("m_uipos/m_NeedStar3").gameObject;
		m_skill0 = base.gameObject.transform.FindChild("m_uipos/m_skill0").gameObject;
		m_skill1 = base.gameObject.transform.FindChild("m_uipos/m_skill1").gameObject;
		m_skill2 = base.gameObject.transform.FindChild("m_uipos/m_skill2").gameObject;
		m_skill3 = base.gameObject.transform.FindChild("m_uipos/m_skill3").gameObject;
		m_skillUp0 = base.gameObject.transform.FindChild("m_uipos/m_skillUp0").gameObject;
		m_skillUp1 = base.gameObject.transform.FindChild("m_uipos/m_skillUp1").gameObject;
		m_skillUp2 = base.gameObject.transform.FindChild("m_uipos/m_skillUp2").gameObject;
		m_skillUp3 = base.gameObject.transform.FindChild("m_uipos/m_skillUp3").gameObject;
		m_Sprite_skillbutton = base.gameObject.transform.FindChild("m_uipos/m_Sprite_skillbutton").GetComponent<UISprite>();
		m_Sprite_skillbuttonF = base.gameObject.transform.FindChild("m_uipos/m_Sprite_skillbuttonF").GetComponent<UISprite>();
		// The Icon, lock and on sprite sets close the indexed fields. Each of their twelve nodes
		// must carry a UISprite, or its field stays null.
		m_Sprite_skillIcon0 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_skillIcon0").GetComponent<UISprite>();
		m_Sprite_skillIcon1 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_skillIcon1").GetComponent<UISprite>();
		m_Sprite_skillIcon2 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_skillIcon2").GetComponent<UISprite>();
		m_Sprite_skillIcon3 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_skillIcon3").GetComponent<UISprite>();
		m_Sprite_skilllock0 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_skilllock0").GetComponent<UISprite>();
		m_Sprite_skilllock1 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_skilllock1").GetComponent<UISprite>();
		m_Sprite_skilllock2 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_skilllock2").GetComponent<UISprite>();
		m_Sprite_skilllock3 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_skilllock3").GetComponent<UISprite>();
		m_Sprite_skillon0 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_skillon0").GetComponent<UISprite>();
		m_Sprite_skillon1 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_skillon1").GetComponent<UISprite>();
		m_Sprite_skillon2 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_skillon2").GetComponent<UISprite>();
		m_Sprite_skillon3 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_skillon3").GetComponent<UISprite>();
		// Last lookup. Reaching it means every earlier path in this method resolved, though any
		// GetComponent result may still be null.
		m_UI_Pos = base.gameObject.transform.FindChild("m_uipos/m_UI_Pos").gameObject;
	}
}
